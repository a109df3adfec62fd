/*
 * Print settings form for the centerline. A combo box chooses one of three printouts (input list,
 * center stake calculation sheet, centerline drawing) and radio buttons choose paper orientation.
 * Both choices are saved to PrinterPrmIO and handed to the shared PrintData, which sets the
 * visible controls, paper direction, scale bitmap and preview. A hidden road CAD control is passed
 * to PrintData along the way. Printing runs through the print document's PrintPage event, which
 * hands each page to PrintData.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;

    //中心線印刷設定画面
    internal class PrintFormCenter : BasePrintForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only the PrintData constructor sets this field. The event handlers below use it, so they
        /// depend on that constructor.
        /// </summary>
        PrintData m_data;
        /// <summary>
        /// This control is created in InitializeComponent at 707x1000 with Visible false. It is
        /// never shown on the form; it is only passed to PrintData for direction and scale updates.
        /// </summary>
        private RoadCadControl roadCadControl;

        //コンストラクタ
        public PrintFormCenter()
        {
            InitializeComponent();
        }
        //コンストラクタ
        public PrintFormCenter(PrintData data) : base(data)
        {
            InitializeComponent();

            m_data = data;

            // Setting the index raises ComboBox_PrintItem_SelectedIndexChanged when it differs
            // from the current one, so layout, direction, scale and preview are built during
            // construction. A stored value outside -1..2 makes the setter throw
            // ArgumentOutOfRangeException.
            ComboBox_PrintItem.SelectedIndex = PrinterPrmIO.PrintCenter;
            // The stored setting is an int: Convert.ToBoolean maps 0 to false and any other value
            // to true. If this changes the checked state, radioBtnPaperDirection_CheckedChanged
            // runs after the combo handler.
            radioBtnLandscape.Checked = Convert.ToBoolean(PrinterPrmIO.PrintCenterLandscape);
        }

        // PrintData.PrintPageを呼ぶ
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try {
                // 印刷ページを表示する
                if (DesignSupport.IsDesignMode == false) {
                    // PrintData is skipped in the designer, but UpdateControl still runs in both
                    // cases.
                    m_data.PrintPage(e);
                }
                // WM_PRINTイベントを処理する
                UpdateControl();
            }
            catch (System.Exception error) {
                ExceptionMessage.Show(error);
            }
        }
        // 印刷対象が変更された
        private void ComboBox_PrintItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                // 印刷対象を取得する（中心線の入力リスト、中心杭計算書、または中心線形図）
                PrinterPrmIO.PrintCenter = ComboBox_PrintItem.SelectedIndex;
                // The index is saved before the PrintData calls. If a later step throws, the catch
                // only shows the message and the new selection stays stored.
                m_data.SetPrintTypeKind();
                // 画面表示のレイアウトを調整する（初回起動時にもこのタイミングで呼ぶ）
                m_data.SetControlVisibility(
                    LblPrintDirection,
                    radioBtnPortrait,
                    radioBtnLandscape,
                    button_Third);
                // 用紙の向き変更
                m_data.SetPaperDirection(
                    radioBtnLandscape.Checked,
                    roadCadControl,
                    printDocument);
                // 描画を行うBitmapを縮尺で包み、これをvisibleがtrueのCADに指定して、その実寸に対しcamera(0,0)で描けば縮尺印刷になるイメージ
                // printDocument.DefaultPageSettingsの余白指定は片方にのみ有効らしい、(x,y)にオフセットして足りない左と上の余白をBitmap印刷する
                m_data.UpdateBmpAndScale(roadCadControl);
                m_data.UpdatePrintDocument(printPreviewControlEx, printDocument);
            }
            catch (System.Exception error) {
                ExceptionMessage.Show(error);
            }
        }

        /// <summary>
        /// Opens the scale dialog through PrintData, which gets the CAD control, preview and
        /// document so it can rebuild them.
        /// </summary>
        private void button_Third_Click(object sender, EventArgs e)
        {
            try {
                //用紙の大きさが変わったら再構成する
                m_data.OpenMapScaleForm(roadCadControl, printPreviewControlEx, printDocument);
            }
            catch (System.Exception error) {
                ExceptionMessage.Show(error);
            }
        }
        //印刷方向が変更された
        private void radioBtnPaperDirection_CheckedChanged(object sender, EventArgs e)
        {
            try {
                // Both radio buttons share this handler, so one toggle raises it twice. Each call
                // reads radioBtnLandscape. Switching to portrait, for example, gives
                // Convert.ToInt32(false) = 0 both times.
                PrinterPrmIO.PrintCenterLandscape = Convert.ToInt32(radioBtnLandscape.Checked);
                // 用紙の向き変更
                m_data.radioBtnPaperDirectionCheckedChanged(
                    radioBtnLandscape.Checked,
                    roadCadControl,
                    printDocument);
                m_data.UpdatePrintDocument(printPreviewControlEx, printDocument);
            }
            catch (System.Exception error) {
                ExceptionMessage.Show(error);
            }
        }
        #region IDisposable メンバ

        //後処理
        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Form Designer generated code

        //デザイナ用
        private void InitializeComponent()
        {
            this.roadCadControl = new RoadCadControl();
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
            "中心線入力リスト",
            "中心杭計算書",
            "中心線形図"});
            this.ComboBox_PrintItem.SelectedIndexChanged += new System.EventHandler(this.ComboBox_PrintItem_SelectedIndexChanged);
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
            this.panel_Top.Location = new System.Drawing.Point(0, 297);
            this.panel_Top.Size = new System.Drawing.Size(195, 23);
            // 
            // roadCadControl
            // 
            this.roadCadControl.AzimuthLineColor = System.Drawing.Color.Black;
            this.roadCadControl.BackgroundColor = System.Drawing.Color.White;
            this.roadCadControl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.roadCadControl.Location = new System.Drawing.Point(1, 2);
            this.roadCadControl.Name = "roadCadControl";
            this.roadCadControl.ShowScale = true;
            this.roadCadControl.Size = new System.Drawing.Size(707, 1000);
            this.roadCadControl.TabIndex = 21;
            this.roadCadControl.Visible = false;
            // 
            // PrintFormCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(810, 453);
            this.Controls.Add(this.roadCadControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpContents = "Print_center";
            this.Name = "PrintFormCenter";
            this.Text = "印刷－中心線";
            this.Controls.SetChildIndex(this.roadCadControl, 0);
            this.Controls.SetChildIndex(this.panel_Button, 0);
            this.Controls.SetChildIndex(this.panel_Bottom, 0);
            this.Controls.SetChildIndex(this.panel_Top, 0);
            this.Controls.SetChildIndex(this.trackBar, 0);
            this.Controls.SetChildIndex(this.printPreviewControlEx, 0);
            this.Controls.SetChildIndex(this.ComboBox_PrintItem, 0);
            this.Controls.SetChildIndex(this.buttonPrev, 0);
            this.Controls.SetChildIndex(this.buttonNext, 0);
            this.Controls.SetChildIndex(this.LabalPageNumber, 0);
            this.Controls.SetChildIndex(this.LabalZoomPer, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
