/*
 * Holds the settings shared by a print dialog and its preview: document name, printer index,
 * orientation and page counters. UpdatePrintDocument copies these settings onto a PrintDocument,
 * resets the page counter and makes the preview regenerate its pages. The drawing helpers place
 * text relative to a point. InitialiseDirectory must run before FinalizeDirectory for the working
 * directory to be restored.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 印刷データの基底（ページ番号・用紙・プリンタと描画の共通処理）
    /// </summary>
    class BasePrintData
    {
        #region フィールド

        /// <summary>作成中のページ番号（描画のたびに 0 から）</summary>
        private int m_CreatedPageNum = 0;

        /// <summary>総ページ数</summary>
        private int m_TotalPageNumber = 0;

        /// <summary>プレビューに表示しているページ番号</summary>
        private int m_PreviewCurrentPageNum = 0;

        /// <summary>用紙横向き</summary>
        private bool m_Landscape = false;

        /// <summary>印刷するプリンタ（PrinterSettings.InstalledPrinters の番号、-1：なし）</summary>
        private int m_PrinterNum = -1;

        /// <summary>印刷ドキュメント名</summary>
        private string m_DocumentName = "";

        /// <summary>印刷画面を開く前のカレントディレクトリ</summary>
        private string m_SavedDirectory;

        #endregion

        #region プロパティ

        /// <summary>
        /// UpdatePrintDocument sets this back to 0, and so does the print form at the start of
        /// every preview or print pass.
        /// </summary>
        public int CreatedPageNum
        {
            get { return m_CreatedPageNum; }
            set { m_CreatedPageNum = value; }
        }
        public int TotalPageNumber
        {
            get { return m_TotalPageNumber; }
            set { m_TotalPageNumber = value; }
        }
        /// <summary>
        /// Zero-based: the print form shows it plus one and clamps it to TotalPageNumber - 1.
        /// </summary>
        public int PreviewCurrentPageNum
        {
            get { return m_PreviewCurrentPageNum; }
            set { m_PreviewCurrentPageNum = value; }
        }
        public bool Landscape
        {
            get { return m_Landscape; }
            set { m_Landscape = value; }
        }
        public int PrinterNum
        {
            get { return m_PrinterNum; }
            set { m_PrinterNum = value; }
        }
        public string DocumentName
        {
            get { return m_DocumentName; }
            set { m_DocumentName = value; }
        }

        #endregion

        #region ディレクトリ

        /// <summary>
        /// カレントディレクトリを保存する（印刷ダイアログ等で変わっても戻せるように）
        /// </summary>
        internal void InitialiseDirectory()
        {
            m_SavedDirectory = Environment.CurrentDirectory;
        }

        /// <summary>
        /// 保存したカレントディレクトリに戻す
        /// </summary>
        internal void FinalizeDirectory()
        {
            // Null means InitialiseDirectory was never called, and then the current directory is
            // left as it is.
            if (m_SavedDirectory != null)
            {
                Environment.CurrentDirectory = m_SavedDirectory;
            }
        }

        #endregion

        #region 印刷ドキュメント

        /// <summary>
        /// 印刷ドキュメントを設定し、プレビューを作り直す
        /// </summary>
        internal void UpdatePrintDocument(PrintPreviewControl preview, PrintDocument document)
        {
            document.DocumentName = m_DocumentName;
            // An index outside the installed printer list, including the initial -1, leaves the
            // document's printer setting unchanged.
            if (0 <= m_PrinterNum && m_PrinterNum < PrinterSettings.InstalledPrinters.Count)
            {
                document.PrinterSettings.PrinterName = PrinterSettings.InstalledPrinters[m_PrinterNum];
            }
            // Orientation goes into DefaultPageSettings, so it applies to every page unless a
            // QueryPageSettings handler replaces that page's settings.
            document.DefaultPageSettings.Landscape = m_Landscape;

            // This is reset before the preview is reattached so that page creation restarts at
            // page 0, and InvalidatePreview then makes the control generate the pages again
            // through the document's print events.
            m_CreatedPageNum = 0;
            preview.Document = document;
            preview.InvalidatePreview();
        }

        #endregion

        #region 描画

        /// <summary>
        /// 文字列を描く（alignment は point に対する横の位置：Near 左端、Center 中央、Far 右端。point.Y は文字の上端）
        /// </summary>
        internal void DrawString(PrintPageEventArgs e, string str, Font font, StringAlignment alignment, Brush brush, Point point)
        {
            // Null or empty text draws nothing and is never measured.
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            float x = point.X;
            // Near draws at point.X unchanged, while the other alignments move the start left by
            // the measured width. For example, with width 60 at X 200, Center starts at 170 and
            // Far starts at 140.
            if (alignment != StringAlignment.Near)
            {
                float width = e.Graphics.MeasureString(str, font).Width;
                x -= alignment == StringAlignment.Center ? width / 2 : width;
            }
            e.Graphics.DrawString(str, font, brush, x, point.Y);
        }

        /// <summary>
        /// 文字列を左詰めで描く
        /// </summary>
        internal void DrawStringAliLeft(PrintPageEventArgs e, string str, Font font, Brush brush, Point point)
        {
            DrawString(e, str, font, StringAlignment.Near, brush, point);
        }

        /// <summary>
        /// 線を描く
        /// </summary>
        internal void DrawLine(PrintPageEventArgs e, Pen pen, Point start, Point end)
        {
            e.Graphics.DrawLine(pen, start, end);
        }

        #endregion
    }
}
