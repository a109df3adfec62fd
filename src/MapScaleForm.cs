/*
 * Shows a print-scale dialog in which the user picks a scale and drags a translucent blue
 * rectangle over a preview bitmap to choose the printed region. The PrintData constructor must run
 * InitializeControls, UpdateControls and DrawPrintArea in that order, because each step relies on
 * state the one before it set. Mouse handlers on the picture box share m_Dragging and m_StartPos
 * to move m_PrintArea through PrintData.CanMovePrintAreaRect, and SetDrawImage repaints after
 * every change. Scale changes arrive from the combo box losing focus or from the reset button; OK
 * passes scale, rectangle and ratio back to PrintData.SetPrintArea.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{

    /// <summary>
    /// 印刷時の縮尺設定ダイアログ
    /// </summary>
    internal partial class MapScaleForm : BaseFormNextPrev
    {
        #region Fields

        #region Constant

        /// <summary>
        /// Alpha value (0–255) for the rectangle fill; 64 leaves the blue at roughly a quarter
        /// opacity so the map underneath stays visible.
        /// </summary>
        private const int BrushPenetrativity = 64;

        #endregion Constant

        #region 内部列挙体

        /// <summary>カーソル表示</summary>
        internal enum CursorType
        {
            /// <summary>移動しないとき</summary>
            Arrow,

            /// <summary>移動可能</summary>
            Hand,

            /// <summary>移動中</summary>
            Grab
        }

        #endregion 内部列挙体

        /// <summary>印刷用構造体</summary>
        private PrintData m_data;

        /// <summary>印刷範囲用の矩形</summary>
        private Rectangle m_PrintArea;

        /// <summary>ドラッグ中は `true`</summary>
        private bool m_Dragging;

        /// <summary>マウス選択開始時の位置</summary>
        private Point m_StartPos = new Point(0,0);
        /// <summary>
        /// Factor from PrintData.GetBitmapScale(original scale, current scale) that shrinks the
        /// preview bitmap in SetDrawImage; it stays 1 until UpdateBitmapScale runs, and MouseUp
        /// treats values below 1 as arrow-cursor only.
        /// </summary>
        private double m_BitmapviewScale = 1;

        /// <summary>PictureBoxからビットマップまでの倍率</summary>
        private float m_Ratio_PicBox2Bitmap = 1;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MapScaleForm()
        {
            // Only builds the controls; m_data stays null and none of the data-driven setup runs,
            // so this instance has no print data to show.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MapScaleForm(PrintData data)
        {
            // m_data must be assigned before InitializeControls, since every initialization step
            // reads it; UpdateControls must then set m_BitmapviewScale before DrawPrintArea draws
            // with it.
            InitializeComponent();
            m_data = data;
            InitializeControls();
            UpdateControls();
            DrawPrintArea(UpdateRectngleType.Initialize);
        }
        #endregion Constructor

        #region Events
        /// <summary>
        /// 印刷範囲を表示するピクチャボックスの
        /// マウスの移動イベントハンドラー
        /// </summary>
        private void picBoxPrintArea_MouseMove(object sender, MouseEventArgs e)
        {
            // Position is checked before drag state, so a drag only advances while the pointer is
            // still inside m_PrintArea; if the pointer outruns the rectangle, moves stop until it
            // comes back inside.
            try
            {
                //範囲内なら
                if (m_PrintArea.Contains(e.Location))
                {
                    if (m_Dragging)//Dragモード
                    {
                        MovePrintAreaRect(e.Location);
                    }
                    else
                    {
                        //縮尺が変更出来る時
                        if (comboBox_Scale.Data < m_data.OriginalScaleList[m_data.PreviewCurrentPageNum])
                        {
                            // A Hand cursor means the rectangle can be moved, which holds only
                            // when the current scale value is below the page's original scale, the
                            // same test MouseDown uses.
                            CursorUtility.ChangeCursor(this, CursorUtility.CursorType.Hand);
                        }
                        else
                        {
                            CursorUtility.ChangeCursor(this, CursorUtility.CursorType.Arrow);//ArrowCursor
                        }
                    }
                }
                else
                {
                    CursorUtility.ChangeCursor(this, CursorUtility.CursorType.Arrow);//ArrowCursor
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 印刷範囲を表示するピクチャボックスの
        /// マウスの押下イベントハンドラー
        /// </summary>
        private void picBoxPrintArea_MouseDown(object sender, MouseEventArgs e)
        {
            // Leaves before touching m_Dragging when the scale is not below the original, so the
            // rectangle stays fixed at that scale.
            try
            {
                //縮尺が変更不可能にしている場合は抜ける。
                if (comboBox_Scale.Data >= m_data.OriginalScaleList[m_data.PreviewCurrentPageNum])
                {
                    CursorUtility.ChangeCursor(this, CursorUtility.CursorType.Arrow);
                    return;
                }

                //範囲内なら
                if (m_PrintArea.Contains(e.Location))
                {
                    //Dragモード
                    m_Dragging = true;
                    CursorUtility.ChangeCursor(this, CursorUtility.CursorType.Grab);
                    // Anchor for MovePrintAreaRect, which measures each move from this point and
                    // advances it after every accepted step.
                    m_StartPos = e.Location;
                }
                else//範囲外なら
                {
                    //Dragモードではない
                    m_Dragging = false;
                    CursorUtility.ChangeCursor(this, CursorUtility.CursorType.Arrow);//ArrowCursor
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 印刷範囲を表示するピクチャボックスの
        /// マウスの上がるイベントハンドラー
        /// </summary>
        private void picBoxPrintArea_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Drag ends on any button release, wherever the pointer is.
                m_Dragging = false;
                if (m_BitmapviewScale < 1)
                {
                    CursorUtility.ChangeCursor(this, CursorUtility.CursorType.Arrow);//ArrowCursor
                    return;
                }
                //範囲内なら
                if (m_PrintArea.Contains(e.Location))
                {
                    CursorUtility.ChangeCursor(this, CursorUtility.CursorType.Hand);
                }
                else//範囲外なら
                {
                    CursorUtility.ChangeCursor(this, CursorUtility.CursorType.Arrow);//ArrowCursor
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 印刷範囲を表示するピクチャボックスの
        /// マウスが離れるイベントハンドラー
        /// </summary>
        private void picBoxPrintArea_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                CursorUtility.ChangeCursor(this, CursorUtility.CursorType.Arrow);//ArrowCursor
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// キャンセルをクリックしたイベントハンドラー
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            try
            {
                //画面を閉じる
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// OKをクリックした時のイベントハンドラー
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // The rectangle is in picture-box pixels, and the ratio lets PrintData convert it
                // to bitmap pixels; on false the thrown exception is caught below and shown, so
                // the dialog stays open and the scale is not written to the stack.
                if (!m_data.SetPrintArea(comboBox_Scale.Data, m_PrintArea, m_Ratio_PicBox2Bitmap))
                {
                    //何かがおかしい
                    throw new ArgumentOutOfRangeException();
                }
                //縮尺をスタックへ書き込み
                comboBox_Scale.WriteStack();

                //OKで閉じる
                CloseOK();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 初期値に戻すボタンイベントハンドラ
        /// </summary>
        private void button_InitialScale_Click(object sender, EventArgs e)
        {
            try
            {
                // Restores the current page's original scale; UpdateControls then disables this
                // button because the values now match, and the rectangle is rebuilt as on first
                // display.
                comboBox_Scale.Data = m_data.OriginalScaleList[m_data.PreviewCurrentPageNum];
                UpdateControls();
                DrawPrintArea(UpdateRectngleType.Initialize);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 縮尺テキストボックスのフォーカスが
        /// 外れた際のイベントハンドラー
        /// </summary>
        private void comboBox_Scale_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // Registered in InitializeEvent, this is the only place a typed or selected scale
                // takes effect; it rebuilds with OperatedByControl rather than Initialize.
                UpdateControls();
                DrawPrintArea(UpdateRectngleType.OperatedByControl);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        #endregion Events

        #region Private Methods

        #region 初期化処理

        /// <summary>
        /// InitializePictureBox must come before InitializeRatio, because the ratio divides the
        /// final picture box width.
        /// </summary>
        private void InitializeControls()
        {
            InitializeEvent();
            InitializeComboBox();
            InitializePictureBox();
            InitializeRatio();
        }

        /// <summary>
        /// Hooked up in code; the designer wires up no handler on the combo box.
        /// </summary>
        private void InitializeEvent()
        {
            //縮尺が掛け率によって
            //常に更新される際はキー入力や
            //マウスの移動イベントハンドラーとかでも良いが、
            //それは嫌だの場合はこれを使用する。
            this.comboBox_Scale.LostFocus += new EventHandler(comboBox_Scale_LostFocus);
        }

        /// <summary>
        /// ReadStack uses the key "PrintScale" and the page's original scale, then Max and Min from
        /// PrintData replace the designer's range of 1 to 100, and Data is set last to the page's
        /// current map scale.
        /// </summary>
        private void InitializeComboBox()
        {
            //敷地図・座標配置図印刷でコンボボックスの選択肢を初期化
            comboBox_Scale.ReadStack("PrintScale", m_data.OriginalScaleList[m_data.PreviewCurrentPageNum]);
            comboBox_Scale.Max = m_data.GetMaxScale(m_data.OriginalScaleList[m_data.PreviewCurrentPageNum]);
            comboBox_Scale.Min = m_data.GetMinScale(m_data.OriginalScaleList[m_data.PreviewCurrentPageNum]);
            comboBox_Scale.Data = m_data.MapScaleList[m_data.PreviewCurrentPageNum];
        }

        private void InitializePictureBox()
        {
            // Size and X come from PrintData for the current orientation; Y keeps the designer
            // value.
            picBoxPrintArea.Size = m_data.GetControlSize(m_data.Landscape, this.picBoxPrintArea.Size);
            int x = m_data.GetPictureBoxLocationX(m_data.Landscape, this.Size.Width);
            picBoxPrintArea.Location = new Point(x, picBoxPrintArea.Location.Y);
        }

        private void InitializeRatio()
        {
            // Converts picture-box pixels to bitmap pixels, e.g. a 256-pixel-wide box over a
            // 512-pixel-wide bitmap gives 0.5.
            m_Ratio_PicBox2Bitmap = (float)picBoxPrintArea.Width / (float)m_data.m_ScaleSettingBitmap.Width;
        }

        #endregion 初期化処理

        /// <summary>
        /// 画面内コントロールの表示更新
        /// </summary>
        private void UpdateControls()
        {
            // Exceptions from the three updates are swallowed, so a failure leaves labels, button
            // or scale partly updated without any message.
            try
            {
                //ラベルを更新
                UpdateLabelControl();

                //ボタンを有効／無効設定
                UpdateButtonControl();

                //Bitmapのscaleを更新
                UpdateBitmapScale();
            }
            catch (Exception)
            {
                //落ちる事はないので処理は不要
            }
        }

        /// <summary>ラベルを更新</summary>
        private void UpdateLabelControl()
        {
            //上のラベル
            UpdateTopLabelControl();

            //印刷対象ラベル
            UpdatePrintTargetLabelControl();
        }

        /// <summary>
        /// 上のラベルを更新
        /// </summary>
        private void UpdateTopLabelControl()
        {
            // Both resource strings are chosen by the same original-scale test that decides
            // whether dragging is allowed.
            if (comboBox_Scale.Data < m_data.OriginalScaleList[m_data.PreviewCurrentPageNum])
            {
                //縮小できる
                LabelTop.Text = Properties.Resources.PrintAreaCanMove;
            }
            else
            {
                //もう縮小できないよう。
                LabelTop.Text = Properties.Resources.PrintAreaCannotMove;
            }
        }

        /// <summary>
        /// 印刷対象ラベルを更新
        /// </summary>
        private void UpdatePrintTargetLabelControl()
        {
            // For cross-section maps, ":" plus the section name is appended, looked up through
            // XSectionNumberList for the previewed page.
            LabelPrintTarget.Text = m_data.m_StringTableMgr.GetPrintTypeDetailTxt(m_data.PrintTypeKind);
            if (m_data.PrintTypeKind == PrintTypeKind.XSection_Map)
            {
                LabelPrintTarget.Text += ":";
                //横断の場合はさらに名前を付与する
                LabelPrintTarget.Text += m_data.AllXSectionList[m_data.XSectionNumberList[m_data.PreviewCurrentPageNum]].XSectionName;
            }

            // Measured with the form's Font, not the label's own font, and the graphics object is
            // disposed right after use.
            Graphics g = this.CreateGraphics();
            SizeF LabelPrintTarget_TextSize = g.MeasureString(LabelPrintTarget.Text, this.Font);
            g.Dispose();
            // Centers the label over the picture box: with the box at X 361 and 256 wide and text
            // 82 wide, X = 361 + (256 − 82) / 2 = 448.
            LabelPrintTarget.Location = new Point(picBoxPrintArea.Location.X + (picBoxPrintArea.Width - (int)LabelPrintTarget_TextSize.Width) / 2, LabelPrintTarget.Location.Y);
        }

        /// <summary>
        /// ボタンを有効／無効設定
        /// </summary>
        private void UpdateButtonControl()
        {
            //初期値に戻すボタン
            BtbInitialScale.Enabled = comboBox_Scale.Data != m_data.OriginalScaleList[m_data.PreviewCurrentPageNum];
        }
        
        /// <summary>
        /// Bitmapのscaleを更新
        /// </summary>
        private void UpdateBitmapScale()
        {
            // Compares the page's original scale with the chosen one; SetDrawImage uses the result
            // to size the preview image.
            m_BitmapviewScale = m_data.GetBitmapScale(m_data.OriginalScaleList[m_data.PreviewCurrentPageNum], comboBox_Scale.Data);
        }
                
        /// <summary>
        /// 印刷範囲を動かす
        /// </summary>
        /// <param name="CursorPos"></param>
        private void MovePrintAreaRect(Point CursorPos)
        {
            Rectangle NextArea;
            // On rejection nothing changes, including the anchor, so the next move is measured
            // from the old start point.
            if (m_data.CanMovePrintAreaRect(m_StartPos, CursorPos, m_PrintArea, picBoxPrintArea, out NextArea))
            {
                m_PrintArea = NextArea;
                // Advancing the anchor makes each following move an increment from the last
                // accepted position.
                m_StartPos = CursorPos;
                SetDrawImage();
            }
        }

        /// <summary>
        /// 印刷範囲の表示を更新
        /// </summary>
        /// <param name="updateType"></param>
        private void DrawPrintArea(UpdateRectngleType updateType)
        {
            try
            {
                // Rebuilt from the current scale and box size; an empty size skips drawing, so the
                // picture box keeps its previous image.
                m_PrintArea = m_data.GetPrintAreaRectangle(updateType, comboBox_Scale.Data,picBoxPrintArea.Size,m_Ratio_PicBox2Bitmap);
                if (!m_PrintArea.Size.IsEmpty)
                {
                    SetDrawImage();
                }
            }
            catch (Exception)
            {
                //落ちる事はないので処理は不要
            }
        }

        /// <summary>
        /// 印刷範囲を表示するピクチャ ボックスに画像を設定する
        /// </summary>
        private void SetDrawImage()
        {
            // A fresh bitmap the size of the picture box is built on every redraw, so nothing from
            // the last frame remains.
            Bitmap image = new Bitmap(picBoxPrintArea.Width, picBoxPrintArea.Height);
            Graphics g = Graphics.FromImage(image);

            // 縮尺が小さくなれば画像も小さくする
            Rectangle rec = new Rectangle();
            // Image size is the source bitmap scaled by the view scale and then by the ratio; if
            // each side is multiplied, a 512×732 bitmap at 0.5 and 0.5 gives about 128×183.
            rec.Size = BasicCalc2D.MultiplyScalerToSize(m_data.m_ScaleSettingBitmap.Size, m_BitmapviewScale);
            rec.Size = BasicCalc2D.MultiplyScalerToSize(rec.Size, m_Ratio_PicBox2Bitmap);             
            // Offset is the space left in the box scaled by the ratio; with a 256×366 box and
            // 128×183 image that is about (64, 91).
            rec.Location = (Point)BasicCalc2D.MultiplyScalerToSize(Size.Subtract(picBoxPrintArea.Size, rec.Size), m_Ratio_PicBox2Bitmap);

            g.DrawImage(m_data.m_ScaleSettingBitmap, rec);
                        
            // Outline is drawn first, then the translucent fill over the same rectangle.
            Pen p = new Pen(Color.Blue, PrintData.PenBorderWidth);
            g.DrawRectangle(p, m_PrintArea);

            Brush bs = new SolidBrush(Color.FromArgb(BrushPenetrativity, Color.Blue));
            g.FillRectangle(bs, m_PrintArea);

            // Pen, brush and graphics are released here, once drawing on the bitmap is finished.
            p.Dispose();
            bs.Dispose();
            g.Dispose();

            //前の画像は破棄する
            Image oldImage = picBoxPrintArea.Image;
            // The new image is assigned before the old one is disposed, so the picture box never
            // holds a disposed image.
            picBoxPrintArea.Image = image;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }
        #endregion Private Methods
    }
}
