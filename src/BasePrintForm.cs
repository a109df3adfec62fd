/*
 * A print setup dialog that shows the pages of a PrintData in a PrintPreviewControl and prints
 * them when OK is pressed. Loading the form, or changing the print item, pushes the settings into
 * the shared PrintDocument through PrintData.UpdatePrintDocument, which regenerates the preview.
 * printDocument_PrintPage passes each page to PrintData.PrintPage and then refreshes the page
 * label and the Prev/Next buttons. On Mono, landscape preview pages get their paper dimensions
 * swapped, and real printing uses a controller that rescales the Graphics. m_Printing tells the
 * page-settings handler which kind of pass is running.
 */
namespace ObveDex.Mobile.App
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using ObveDex.Mobile.UIParts;

    //印刷設定画面の基底（左に印刷の選択、右にプレビュー）
    internal class BasePrintForm : BaseFormNextPrev
    {
        /// <summary>
        /// Starting zoom in percent, shared by the track bar, its label and the preview's Zoom,
        /// where 30 becomes 0.3.
        /// </summary>
        private const int InitialZoomPer = 30;

        private PrintData m_data;
        /// <summary>
        /// True only while printDocument.Print runs after OK, so the Mono paper swap affects
        /// preview passes only.
        /// </summary>
        private bool m_Printing = false;

        protected ComboBoxString ComboBox_PrintItem;
        protected RadioButton radioBtnPortrait;
        protected RadioButton radioBtnLandscape;
        protected Label LblPrintDirection;
        protected PrintDocument printDocument;
        protected PrintPreviewControl printPreviewControlEx;
        protected TrackBar trackBar;
        protected BaseButton buttonPrev;
        protected BaseButton buttonNext;
        protected Label LabalZoomPer;
        protected Label LabalPageNumber;
        private Panel panel_PrintDirection;
        private System.ComponentModel.IContainer baseComponents = new System.ComponentModel.Container();

        //コンストラクタ（デザイナ用）
        public BasePrintForm()
        {
            InitializeComponent();
        }
        //コンストラクタ
        public BasePrintForm(PrintData data)
        {
            InitializeComponent();
            m_data = data;
        }

        // 表示時にプレビューがまだなければ作る（印刷対象の変更で作らない画面のため）
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try {
                // The preview is built only if no document is attached yet, so an earlier
                // UpdatePrintDocument is not repeated.
                if (m_data != null && printPreviewControlEx.Document == null) {
                    m_data.UpdatePrintDocument(printPreviewControlEx, printDocument);
                }
                UpdateControl();
            }
            catch (Exception error) {
                ExceptionMessage.Show(error);
            }
        }

        // ページ番号・前後ボタンの表示を更新する
        protected void UpdateControl()
        {
            if (m_data == null) {
                return;
            }
            // The total is at least 1, so a document with no pages still reads 1/1 with both
            // buttons disabled. For example, with TotalPageNumber 3 and current page 5, the page
            // clamps to 2, the label reads 3/3 and Next is disabled.
            int total = Math.Max(m_data.TotalPageNumber, 1);
            if (m_data.PreviewCurrentPageNum >= total) {
                m_data.PreviewCurrentPageNum = total - 1;
                // The preview is moved as well, so it stays on the clamped page.
                printPreviewControlEx.StartPage = m_data.PreviewCurrentPageNum;
            }
            LabalPageNumber.Text = (m_data.PreviewCurrentPageNum + 1).ToString() + "/" + total.ToString();
            buttonPrev.Enabled = m_data.PreviewCurrentPageNum > 0;
            buttonNext.Enabled = m_data.PreviewCurrentPageNum < total - 1;
        }

        // PrintData.PrintPageを呼ぶ
        protected void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try {
                m_data.PrintPage(e);
                // The controls are refreshed after every generated page, so the counts reflect
                // whatever PrintPage has just set.
                UpdateControl();
            }
            catch (Exception error) {
                ExceptionMessage.Show(error);
            }
        }

        // 印刷対象が変更された
        protected void ComBoBox_PrintItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                // The print kind is updated first, and the document is then reapplied, which
                // resets page creation and regenerates the preview.
                m_data.SetPrintTypeKind();
                m_data.UpdatePrintDocument(printPreviewControlEx, printDocument);
            }
            catch (Exception error) {
                ExceptionMessage.Show(error);
            }
        }

        // 描画（プレビュー・印刷）の開始
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Every pass, whether preview or real printing, starts counting created pages from 0.
            m_data.CreatedPageNum = 0;
        }

        // Mono のプレビューは用紙の向きを見ないため、横向きのプレビューでは用紙の縦横を入れ替えて渡す
        private void printDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            // Type.GetType("Mono.Runtime") is non-null only on Mono. The settings are cloned so
            // the document's own settings stay untouched. For example, A4 at 827×1169 hundredths
            // of an inch becomes 1169×827 for this preview page only.
            if (!m_Printing && e.PageSettings.Landscape && Type.GetType("Mono.Runtime") != null) {
                PageSettings settings = (PageSettings)e.PageSettings.Clone();
                settings.PaperSize = new PaperSize(settings.PaperSize.PaperName, settings.PaperSize.Height, settings.PaperSize.Width);
                e.PageSettings = settings;
            }
        }

        // 描画（プレビュー・印刷）の終了：進捗ダイアログが隠した部分を描き直す
        private void printDocument_EndPrint(object sender, PrintEventArgs e)
        {
            if (IsHandleCreated) {
                // BeginInvoke defers the repaint until the current message has been handled. It
                // needs a window handle, so the repaint is skipped when none has been created.
                BeginInvoke((Action)(() => Invalidate(true)));
            }
        }

        // 前のページ
        private void buttonPrev_Click(object sender, EventArgs e)
        {
            ShowPage(m_data.PreviewCurrentPageNum - 1);
        }

        // 次のページ
        private void buttonNext_Click(object sender, EventArgs e)
        {
            ShowPage(m_data.PreviewCurrentPageNum + 1);
        }

        private void ShowPage(int page)
        {
            // Out-of-range requests are ignored. The check uses the raw TotalPageNumber, so with 0
            // pages neither button moves the preview.
            if (page < 0 || page >= m_data.TotalPageNumber) {
                return;
            }
            m_data.PreviewCurrentPageNum = page;
            printPreviewControlEx.StartPage = page;
            UpdateControl();
        }

        // 倍率の変更
        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            // The track bar range of 10–200 maps to a Zoom of 0.1–2.0.
            printPreviewControlEx.Zoom = trackBar.Value / 100.0;
            LabalZoomPer.Text = trackBar.Value.ToString() + "%";
        }

        // OK：印刷して閉じる（プリンタ・文書名・用紙の向きは UpdatePrintDocument で設定済み）
        private void BasePrintForm_ButtonOKClick(object sender, EventArgs e)
        {
            try {
                // StandardPrintController prints without the status dialog that PrintDocument
                // shows by default. On Mono, a subclass also adjusts the drawing units.
                printDocument.PrintController = Type.GetType("Mono.Runtime") != null ? new MonoPrintController() : new StandardPrintController();
                m_Printing = true;
                try {
                    printDocument.Print();
                }
                finally {
                    // This is reset in finally so that a failed print does not stop the swap on
                    // later preview passes.
                    m_Printing = false;
                }
                // The dialog closes with OK only after Print returns normally. An exception shows
                // a message and leaves the dialog open.
                CloseOK();
            }
            catch (Exception error) {
                ExceptionMessage.Show(error);
            }
        }

        // Mono のプリンタでは文字だけがポイント単位で置かれるため、ページの単位をポイントにして 1/100 インチの座標を合わせる（Graphics は全ページで同じもの）
        private class MonoPrintController : StandardPrintController
        {
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                Graphics g = base.OnStartPage(document, e);
                // A point is 1/72 inch, so scaling by 0.72 makes one drawing unit equal 1/100
                // inch. For example, x = 100 becomes 72 pt, which is 1 inch.
                g.PageUnit = GraphicsUnit.Point;
                // The transform is reset first because the same Graphics serves every page.
                // Without the reset, the 0.72 scale would compound on each page.
                g.ResetTransform();
                g.ScaleTransform(0.72f, 0.72f);
                return g;
            }
        }

        // キャンセル：閉じる
        private void BasePrintForm_ButtonCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        //後処理
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                // baseComponents is the container passed to ComboBoxString in InitializeComponent.
                baseComponents.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ComboBox_PrintItem = new ComboBoxString(this.baseComponents);
            this.panel_PrintDirection = new Panel();
            this.LblPrintDirection = new Label();
            this.radioBtnPortrait = new RadioButton();
            this.radioBtnLandscape = new RadioButton();
            this.trackBar = new TrackBar();
            this.LabalZoomPer = new Label();
            this.buttonPrev = new BaseButton();
            this.LabalPageNumber = new Label();
            this.buttonNext = new BaseButton();
            this.printPreviewControlEx = new PrintPreviewControl();
            this.printDocument = new PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.panel_PrintDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // ComboBox_PrintItem
            // 
            this.ComboBox_PrintItem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBox_PrintItem.Location = new Point(42, 20);
            this.ComboBox_PrintItem.Name = "ComboBox_PrintItem";
            this.ComboBox_PrintItem.Size = new Size(230, 20);
            // 
            // panel_PrintDirection（用紙の向きのラジオボタンを他のラジオボタンと分ける）
            // 
            this.panel_PrintDirection.Controls.Add(this.LblPrintDirection);
            this.panel_PrintDirection.Controls.Add(this.radioBtnPortrait);
            this.panel_PrintDirection.Controls.Add(this.radioBtnLandscape);
            this.panel_PrintDirection.Location = new Point(42, 55);
            this.panel_PrintDirection.Name = "panel_PrintDirection";
            this.panel_PrintDirection.Size = new Size(230, 30);
            // 
            // LblPrintDirection
            // 
            this.LblPrintDirection.Location = new Point(0, 7);
            this.LblPrintDirection.Size = new Size(85, 15);
            this.LblPrintDirection.Name = "LblPrintDirection";
            this.LblPrintDirection.Text = "用紙の向き:";
            // 
            // radioBtnPortrait
            // 
            this.radioBtnPortrait.Checked = true;
            this.radioBtnPortrait.Location = new Point(88, 5);
            this.radioBtnPortrait.Name = "radioBtnPortrait";
            this.radioBtnPortrait.Size = new Size(55, 20);
            this.radioBtnPortrait.Text = "縦";
            // 
            // radioBtnLandscape
            // 
            this.radioBtnLandscape.Location = new Point(148, 5);
            this.radioBtnLandscape.Name = "radioBtnLandscape";
            this.radioBtnLandscape.Size = new Size(55, 20);
            this.radioBtnLandscape.Text = "横";
            // 
            // trackBar
            // 
            this.trackBar.Location = new Point(42, 100);
            this.trackBar.Minimum = 10;
            this.trackBar.Maximum = 200;
            this.trackBar.TickFrequency = 10;
            this.trackBar.Value = InitialZoomPer;
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new Size(230, 45);
            this.trackBar.ValueChanged += new EventHandler(this.trackBar_ValueChanged);
            // 
            // LabalZoomPer
            // 
            this.LabalZoomPer.AutoSize = true;
            this.LabalZoomPer.Location = new Point(280, 105);
            this.LabalZoomPer.Name = "LabalZoomPer";
            this.LabalZoomPer.Text = InitialZoomPer.ToString() + "%";
            // 
            // buttonPrev
            // 
            this.buttonPrev.Location = new Point(42, 150);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new Size(75, 26);
            this.buttonPrev.Text = "前へ";
            this.buttonPrev.Click += new EventHandler(this.buttonPrev_Click);
            // 
            // LabalPageNumber
            // 
            this.LabalPageNumber.Location = new Point(117, 156);
            this.LabalPageNumber.Name = "LabalPageNumber";
            this.LabalPageNumber.Size = new Size(80, 15);
            this.LabalPageNumber.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new Point(197, 150);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(75, 26);
            this.buttonNext.Text = "次へ";
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // printPreviewControlEx
            // 
            this.printPreviewControlEx.Location = new Point(450, 5);
            this.printPreviewControlEx.Name = "printPreviewControlEx";
            this.printPreviewControlEx.Size = new Size(355, 400);
            this.printPreviewControlEx.Zoom = InitialZoomPer / 100.0;
            // 
            // printDocument
            // 
            this.printDocument.BeginPrint += new PrintEventHandler(this.printDocument_BeginPrint);
            this.printDocument.EndPrint += new PrintEventHandler(this.printDocument_EndPrint);
            this.printDocument.QueryPageSettings += new QueryPageSettingsEventHandler(this.printDocument_QueryPageSettings);
            // 
            // BasePrintForm
            // 
            this.ClientSize = new Size(810, 453);
            this.Controls.Add(this.ComboBox_PrintItem);
            this.Controls.Add(this.panel_PrintDirection);
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.LabalZoomPer);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.LabalPageNumber);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.printPreviewControlEx);
            this.ButtonOKClick += new EventHandler(this.BasePrintForm_ButtonOKClick);
            this.ButtonCancelClick += new EventHandler(this.BasePrintForm_ButtonCancelClick);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.panel_PrintDirection.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
