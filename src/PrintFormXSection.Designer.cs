namespace ObveDex.Mobile.App
{
    partial class PrintFormXSection
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

    
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナーサポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ComboBox_XSectonEach = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.LblTargetXSect = new System.Windows.Forms.Label();
            this.xSectionCadControl = new ObveDex.Mobile.App.XSectionCadControl();
            this.radioBtn_All = new System.Windows.Forms.RadioButton();
            this.radioBtn_Each = new System.Windows.Forms.RadioButton();
            this.radioBtn_Sector = new System.Windows.Forms.RadioButton();
            this.ComboBox_XSectionFrom = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.ComboBox_XSectionTo = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
            this.label_Sector = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
            // 
            // buttonPrev
            // 
            this.buttonPrev.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            // 
            // ComboBox_PrintItem
            // 
            this.ComboBox_PrintItem.Items.AddRange(new object[] {
            "横断一覧",
            "横断面入力リスト",
            "横断図"});
            this.ComboBox_PrintItem.SelectedIndexChanged += new System.EventHandler(this.ComBoBox_PrintItem_SelectedIndexChanged);
            // 
            // buttonNext
            // 
            this.buttonNext.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            // 
            // radioBtnLandscape
            // 
            this.radioBtnLandscape.CheckedChanged += new System.EventHandler(this.radioBtnPaperDirection_CheckedChanged);
            // 
            // radioBtnPortrait
            // 
            this.radioBtnPortrait.CheckedChanged += new System.EventHandler(this.radioBtnPaperDirection_CheckedChanged);
            // 
            // button_Third
            // 
            this.button_Third.Text = "縮尺設定";
            this.button_Third.Visible = true;
            this.button_Third.Click += new System.EventHandler(this.button_Third_Click);
            // 
            // panel_Top
            // 
            this.panel_Top.Location = new System.Drawing.Point(0, 292);
            this.panel_Top.Size = new System.Drawing.Size(443, 28);
            // 
            // ComboBox_XSectonEach
            // 
            this.ComboBox_XSectonEach.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_XSectonEach.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ComboBox_XSectonEach.Location = new System.Drawing.Point(177, 220);
            this.ComboBox_XSectonEach.Name = "ComboBox_XSectonEach";
            this.ComboBox_XSectonEach.Size = new System.Drawing.Size(97, 20);
            this.ComboBox_XSectonEach.TabIndex = 21;
            this.ComboBox_XSectonEach.SelectedIndexChanged += new System.EventHandler(this.ComboBox_XSection_SelectedIndexChanged);
            // 
            // LblTargetXSect
            // 
            this.LblTargetXSect.AutoSize = true;
            this.LblTargetXSect.Location = new System.Drawing.Point(42, 203);
            this.LblTargetXSect.Name = "LblTargetXSect";
            this.LblTargetXSect.Size = new System.Drawing.Size(55, 12);
            this.LblTargetXSect.TabIndex = 22;
            this.LblTargetXSect.Text = "対象断面:";
            this.LblTargetXSect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LblTargetXSect_MouseClick);
            // 
            // xSectionCadControl
            // 
            this.xSectionCadControl.AzimuthLineColor = System.Drawing.Color.Black;
            this.xSectionCadControl.BackgroundColor = System.Drawing.Color.White;
            this.xSectionCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xSectionCadControl.InfoInterval = 0;
            this.xSectionCadControl.InfoLineLocation = new System.Drawing.Point(100, 120);
            this.xSectionCadControl.InfoLineSize = new System.Drawing.Size(114, 55);
            this.xSectionCadControl.InfoPointLocation = new System.Drawing.Point(100, 140);
            this.xSectionCadControl.LabelXSectionVisible = false;
            this.xSectionCadControl.Location = new System.Drawing.Point(2, 3);
            this.xSectionCadControl.Name = "xSectionCadControl";
            this.xSectionCadControl.ShowScale = true;
            this.xSectionCadControl.Size = new System.Drawing.Size(707, 1000);
            this.xSectionCadControl.TabIndex = 23;
            this.xSectionCadControl.Visible = false;
            // 
            // radioBtn_All
            // 
            this.radioBtn_All.AutoSize = true;
            this.radioBtn_All.Location = new System.Drawing.Point(106, 201);
            this.radioBtn_All.Name = "radioBtn_All";
            this.radioBtn_All.Size = new System.Drawing.Size(52, 16);
            this.radioBtn_All.TabIndex = 24;
            this.radioBtn_All.Text = "すべて";
            this.radioBtn_All.UseVisualStyleBackColor = true;
            this.radioBtn_All.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtn_Each
            // 
            this.radioBtn_Each.AutoSize = true;
            this.radioBtn_Each.Location = new System.Drawing.Point(106, 222);
            this.radioBtn_Each.Name = "radioBtn_Each";
            this.radioBtn_Each.Size = new System.Drawing.Size(71, 16);
            this.radioBtn_Each.TabIndex = 25;
            this.radioBtn_Each.Text = "指定横断";
            this.radioBtn_Each.UseVisualStyleBackColor = true;
            this.radioBtn_Each.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // radioBtn_Sector
            // 
            this.radioBtn_Sector.AutoSize = true;
            this.radioBtn_Sector.Location = new System.Drawing.Point(106, 245);
            this.radioBtn_Sector.Name = "radioBtn_Sector";
            this.radioBtn_Sector.Size = new System.Drawing.Size(47, 16);
            this.radioBtn_Sector.TabIndex = 26;
            this.radioBtn_Sector.Text = "区間";
            this.radioBtn_Sector.UseVisualStyleBackColor = true;
            this.radioBtn_Sector.CheckedChanged += new System.EventHandler(this.radioBtn_CheckedChanged);
            // 
            // ComboBox_XSectionFrom
            // 
            this.ComboBox_XSectionFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_XSectionFrom.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ComboBox_XSectionFrom.Location = new System.Drawing.Point(177, 243);
            this.ComboBox_XSectionFrom.Name = "ComboBox_XSectionFrom";
            this.ComboBox_XSectionFrom.Size = new System.Drawing.Size(99, 20);
            this.ComboBox_XSectionFrom.TabIndex = 27;
            this.ComboBox_XSectionFrom.SelectedIndexChanged += new System.EventHandler(this.ComboBox_XSection_SelectedIndexChanged);
            // 
            // ComboBox_XSectionTo
            // 
            this.ComboBox_XSectionTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox_XSectionTo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ComboBox_XSectionTo.Location = new System.Drawing.Point(293, 243);
            this.ComboBox_XSectionTo.Name = "ComboBox_XSectionTo";
            this.ComboBox_XSectionTo.Size = new System.Drawing.Size(99, 20);
            this.ComboBox_XSectionTo.TabIndex = 28;
            this.ComboBox_XSectionTo.SelectedIndexChanged += new System.EventHandler(this.ComboBox_XSection_SelectedIndexChanged);
            // 
            // label_Sector
            // 
            this.label_Sector.AutoSize = true;
            this.label_Sector.Location = new System.Drawing.Point(276, 247);
            this.label_Sector.Name = "label_Sector";
            this.label_Sector.Size = new System.Drawing.Size(17, 12);
            this.label_Sector.TabIndex = 29;
            this.label_Sector.Text = "～";
            // 
            // PrintFormXSection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(810, 453);
            this.Controls.Add(this.radioBtn_Sector);
            this.Controls.Add(this.radioBtn_Each);
            this.Controls.Add(this.radioBtn_All);
            this.Controls.Add(this.label_Sector);
            this.Controls.Add(this.ComboBox_XSectionTo);
            this.Controls.Add(this.ComboBox_XSectionFrom);
            this.Controls.Add(this.LblTargetXSect);
            this.Controls.Add(this.ComboBox_XSectonEach);
            this.Controls.Add(this.xSectionCadControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpContents = "Print_XSection";
            this.Name = "PrintFormXSection";
            this.Text = "印刷－横断";
            this.Controls.SetChildIndex(this.xSectionCadControl, 0);
            this.Controls.SetChildIndex(this.ComboBox_XSectonEach, 0);
            this.Controls.SetChildIndex(this.LblTargetXSect, 0);
            this.Controls.SetChildIndex(this.ComboBox_XSectionFrom, 0);
            this.Controls.SetChildIndex(this.ComboBox_XSectionTo, 0);
            this.Controls.SetChildIndex(this.label_Sector, 0);
            this.Controls.SetChildIndex(this.panel_Button, 0);
            this.Controls.SetChildIndex(this.panel_Bottom, 0);
            this.Controls.SetChildIndex(this.panel_Top, 0);
            this.Controls.SetChildIndex(this.trackBar, 0);
            this.Controls.SetChildIndex(this.printPreviewControlEx, 0);
            this.Controls.SetChildIndex(this.buttonPrev, 0);
            this.Controls.SetChildIndex(this.buttonNext, 0);
            this.Controls.SetChildIndex(this.LabalPageNumber, 0);
            this.Controls.SetChildIndex(this.LabalZoomPer, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.Controls.SetChildIndex(this.ComboBox_PrintItem, 0);
            this.Controls.SetChildIndex(this.radioBtn_All, 0);
            this.Controls.SetChildIndex(this.radioBtn_Each, 0);
            this.Controls.SetChildIndex(this.radioBtn_Sector, 0);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ObveDex.Mobile.UIParts.ComboBoxString ComboBox_XSectonEach;
        private System.Windows.Forms.Label LblTargetXSect;
        private XSectionCadControl xSectionCadControl;
        private System.Windows.Forms.RadioButton radioBtn_All;
        private System.Windows.Forms.RadioButton radioBtn_Each;
        private System.Windows.Forms.RadioButton radioBtn_Sector;
        private ObveDex.Mobile.UIParts.ComboBoxString ComboBox_XSectionFrom;
        private ObveDex.Mobile.UIParts.ComboBoxString ComboBox_XSectionTo;
        private System.Windows.Forms.Label label_Sector;
    }
}
