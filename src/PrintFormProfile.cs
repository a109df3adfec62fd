/*
 * Print settings form for the profile, offering one printout, the profile input list. It has no
 * CAD control, no orientation handler and no selection handler. The constructor lays out the
 * controls through PrintData and restores the selected item from PrinterPrmIO.PrintProfile.
 * PrintPage hands each page to PrintData.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;

    //縦断印刷設定画面
    internal class PrintFormProfile : BasePrintForm
    {
        private System.ComponentModel.IContainer components = null;
        PrintData m_data;

        //コンストラクタ
        public PrintFormProfile()
        {
            InitializeComponent();
        }
        //コンストラクタ
        public PrintFormProfile(PrintData data) : base(data)
        {
            InitializeComponent();
            // This must be assigned before the SetControlVisibility call below, which goes through
            // m_data.
            m_data = data;
            // 画面表示のレイアウトを調整する
            m_data.SetControlVisibility(
                LblPrintDirection,
                radioBtnPortrait,
                radioBtnLandscape,
                button_Third);
            // No SelectedIndexChanged handler is attached here, so this only selects the item. The
            // list holds one entry, so any stored value other than -1 or 0 makes the setter throw
            // ArgumentOutOfRangeException.
            ComboBox_PrintItem.SelectedIndex = PrinterPrmIO.PrintProfile;
        }
        // PrintData.PrintPageを呼ぶ
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try {
                // PrintData is skipped in the designer, while UpdateControl still runs.
                if (DesignSupport.IsDesignMode == false) {
                    m_data.PrintPage(e);
                }
                // WM_PRINTイベントを処理する
                UpdateControl();
            }
            catch (System.Exception error) {
                ExceptionMessage.Show(error);
            }
        }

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

        #region Windows Form Designer generated code
        //デザイナ用
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonNext
            // 
            this.buttonNext.Font = new System.Drawing.Font("MS UI Gothic", 9F);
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
            "縦断入力リスト"});
            // 
            // PrintFormProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(810, 453);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpContents = "Print_Profile";
            this.Name = "PrintFormProfile";
            this.Text = "印刷－縦断";
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
