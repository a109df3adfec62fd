using System.Resources;
namespace ObveDex.Mobile.App
{
    partial class MapScaleForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picBoxPrintArea = new System.Windows.Forms.PictureBox();
            this.BtbInitialScale = new ObveDex.Mobile.UIParts.BaseButton();
            this.comboBox_Scale = new ObveDex.Mobile.UIParts.ComboBoxInt(this.components);
            this.LabelTop = new System.Windows.Forms.Label();
            this.LabelPrintTarget = new System.Windows.Forms.Label();
            this.LblRatio = new System.Windows.Forms.Label();
            this.panel_Button.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPrintArea)).BeginInit();
            this.SuspendLayout();
            // 
            // button_First
            // 
            this.button_First.TabIndex = 0;
            // 
            // button_Second
            // 
            this.button_Second.TabIndex = 1;
            // 
            // button_Third
            // 
            this.button_Third.TabIndex = 2;
            // 
            // button_Fourth
            // 
            this.button_Fourth.TabIndex = 3;
            // 
            // panel_Top
            // 
            this.panel_Top.Location = new System.Drawing.Point(19, 296);
            this.panel_Top.Size = new System.Drawing.Size(31, 23);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(0, 371);
            this.panel_Bottom.Size = new System.Drawing.Size(290, 11);
            this.panel_Bottom.TabIndex = 0;
            // 
            // panel_Button
            // 
            this.panel_Button.Location = new System.Drawing.Point(5, 453);
            // 
            // picBoxPrintArea
            // 
            this.picBoxPrintArea.BackColor = System.Drawing.Color.White;
            this.picBoxPrintArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picBoxPrintArea.Location = new System.Drawing.Point(361, 49);
            this.picBoxPrintArea.Name = "picBoxPrintArea";
            this.picBoxPrintArea.Size = new System.Drawing.Size(256, 366);
            this.picBoxPrintArea.TabIndex = 4;
            this.picBoxPrintArea.TabStop = false;
            this.picBoxPrintArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBoxPrintArea_MouseDown);
            this.picBoxPrintArea.MouseLeave += new System.EventHandler(this.picBoxPrintArea_MouseLeave);
            this.picBoxPrintArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBoxPrintArea_MouseMove);
            this.picBoxPrintArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBoxPrintArea_MouseUp);
            // 
            // BtbInitialScale
            // 
            this.BtbInitialScale.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.BtbInitialScale.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
            this.BtbInitialScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtbInitialScale.Location = new System.Drawing.Point(133, 199);
            this.BtbInitialScale.Name = "BtbInitialScale";
            this.BtbInitialScale.Size = new System.Drawing.Size(92, 26);
            this.BtbInitialScale.TabIndex = 2;
            this.BtbInitialScale.Text = "初期値に戻す";
            this.BtbInitialScale.Click += new System.EventHandler(this.button_InitialScale_Click);
            // 
            // comboBox_Scale
            // 
            this.comboBox_Scale.Data = 2;
            this.comboBox_Scale.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBox_Scale.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBox_Scale.JobDepend = true;
            this.comboBox_Scale.Location = new System.Drawing.Point(105, 173);
            this.comboBox_Scale.Max = 100D;
            this.comboBox_Scale.Min = 1D;
            this.comboBox_Scale.Name = "comboBox_Scale";
            this.comboBox_Scale.Size = new System.Drawing.Size(120, 20);
            this.comboBox_Scale.TabIndex = 3;
            this.comboBox_Scale.Text = "2";
            // 
            // LabelTop
            // 
            this.LabelTop.AutoSize = true;
            this.LabelTop.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTop.Location = new System.Drawing.Point(16, 7);
            this.LabelTop.Name = "LabelTop";
            this.LabelTop.Size = new System.Drawing.Size(482, 15);
            this.LabelTop.TabIndex = 5;
            this.LabelTop.Text = "縮尺を設定し、青の矩形を移動させてください。青の矩形の場所が印刷されます。";
            // 
            // LabelPrintTarget
            // 
            this.LabelPrintTarget.AutoSize = true;
            this.LabelPrintTarget.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelPrintTarget.Location = new System.Drawing.Point(449, 29);
            this.LabelPrintTarget.Name = "LabelPrintTarget";
            this.LabelPrintTarget.Size = new System.Drawing.Size(82, 15);
            this.LabelPrintTarget.TabIndex = 6;
            this.LabelPrintTarget.Text = "座標配置図";
            // 
            // LblRatio
            // 
            this.LblRatio.AutoSize = true;
            this.LblRatio.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LblRatio.Location = new System.Drawing.Point(12, 174);
            this.LblRatio.Name = "LblRatio";
            this.LblRatio.Size = new System.Drawing.Size(86, 15);
            this.LblRatio.TabIndex = 7;
            this.LblRatio.Text = "縮尺 :   1  /";
            // 
            // MapScaleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(632, 453);
            this.Controls.Add(this.LblRatio);
            this.Controls.Add(this.LabelPrintTarget);
            this.Controls.Add(this.LabelTop);
            this.Controls.Add(this.comboBox_Scale);
            this.Controls.Add(this.BtbInitialScale);
            this.Controls.Add(this.picBoxPrintArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpContents = "Print_MapScale";
            this.Name = "MapScaleForm";
            this.SIPEntType = ObveDex.Mobile.UIParts.SIPEntType.EscapeInvokeSIP;
            this.Text = "縮尺設定";
            this.ButtonOKClick += new System.EventHandler(this.button_OK_Click);
            this.ButtonCancelClick += new System.EventHandler(this.button_Cancel_Click);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            this.Controls.SetChildIndex(this.picBoxPrintArea, 0);
            this.Controls.SetChildIndex(this.panel_Top, 0);
            this.Controls.SetChildIndex(this.panel_Bottom, 0);
            this.Controls.SetChildIndex(this.panel_Button, 0);
            this.Controls.SetChildIndex(this.BtbInitialScale, 0);
            this.Controls.SetChildIndex(this.comboBox_Scale, 0);
            this.Controls.SetChildIndex(this.LabelTop, 0);
            this.Controls.SetChildIndex(this.LabelPrintTarget, 0);
            this.Controls.SetChildIndex(this.LblRatio, 0);
            this.panel_Button.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxPrintArea)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picBoxPrintArea;
        private ObveDex.Mobile.UIParts.BaseButton BtbInitialScale;
        private ObveDex.Mobile.UIParts.ComboBoxInt comboBox_Scale;
        private System.Windows.Forms.Label LabelTop;
        private System.Windows.Forms.Label LabelPrintTarget;
        private System.Windows.Forms.Label LblRatio;
    }
}
