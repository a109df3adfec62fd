/*
 * Print form for survey coordinates, shown either as a coordinate list or as a coordinate layout
 * drawing. The PrintData handed to the constructor holds the coordinates, scales and page state;
 * every handler passes it the form's controls and lets it do the work. On load the survey
 * coordinates are fetched and the preview is built. Changing the print item or detail settings
 * rebuilds the bitmap and scale before refreshing the preview. The print item and paper
 * orientation are saved to PrinterPrmIO, so the form reopens with the last choice.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 印刷－座標クラスです。
    /// </summary>
    internal class PrintFormCoord : BasePrintForm
    {
        #region フィールド

        /// <summary>印刷データ</summary>
        private PrintData m_data;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public PrintFormCoord() : base()
        {
            // Builds the controls only; m_data is left unset.
            InitializeComponent();
        }

        public PrintFormCoord(PrintData data) :
            base(data)
        {
            InitializeComponent();

            // Must come before the two lines below, because setting them can raise their change
            // handlers, and those use m_data.
            this.m_data = data;

            // The combo starts with no selection, so restoring the saved index raises
            // SelectedIndexChanged. That saves the value back and builds the preview before Load
            // runs.
            ComboBox_PrintItem.SelectedIndex = PrinterPrmIO.PrintCoord;
            // The orientation is stored as an int; any nonzero value means landscape, so 1 checks
            // the landscape button and 0 leaves it unchecked.
            radioBtnLandscape.Checked = Convert.ToBoolean(PrinterPrmIO.PrintCoordLandscape);
        }

        #endregion

        #region イベント処理

        /// <summary>
        /// 印刷イベントです。
        /// ここで印刷処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {

            try
            {
                // 印刷データを印刷する
                if (!DesignSupport.IsDesignMode)
                {
                    // In the designer there is no print data, so drawing is skipped there; the
                    // control update below still runs.
                    m_data.PrintPage(e);
                }

                // 入力コントロールの更新
                base.UpdateControl();
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 詳細設定するをクリックした時の処理です。
        /// 詳細設定画面に遷移します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPointDetail_Click(object sender, EventArgs e)
        {
            try
            {
                // 画面遷移
                using (var form = new SortPrmSettingsForm(m_data.DataCenter))
                {
                    // A fresh SortItemData is passed each time, so the dialog never receives the
                    // sort settings from an earlier opening.
                    form.SortItem = new SortPrmSettingsForm.SortItemData();
                    // Limits the dialog's point search to coordinate points.
                    form.SearchPointType = CoordSelectModule.Type.Coordinate;
                    // 詳細設定画面を表示する。
                    if (DialogResult.OK == form.ShowDialog())
                    {
                        // 座標情報を取得        
                        m_data.CoordinateList = form.ListAll;

                        // BMP作成および縮尺を算出する。
                        m_data.UpdateBmpAndScale(roadCadControl);

                        // 印刷イメージの更新
                        m_data.UpdatePrintDocument(printPreviewControlEx, printDocument);
                    }

                    // 「縮尺設定する」ボタンの表示/非表示設定
                    if (m_data != null &&
                        m_data.OriginalScaleList != null &&
                        m_data.OriginalScaleList.Count >= 1)
                    {
                        // Enabled only when the first original scale is nonzero. If the list is
                        // null or empty, the button keeps its current state.
                        button_Third.Enabled = m_data.OriginalScaleList[0] != 0;
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 座標印刷画面が表示された時の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CoordPrintForm_Load(object sender, EventArgs e)
        {
            // Load refreshes the preview without calling UpdateBmpAndScale.
            try
            {
                // 印刷データを取得する。
                m_data.CoordinateList = m_data.GetSurveyCoordinateList();

                // 印刷イメージの更新
                m_data.UpdatePrintDocument(this.printPreviewControlEx, this.printDocument);
            }
            catch (Exception exc)
            {
                // スローされた時はメッセージを表示
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 印刷項目の変更処理です。
        /// 印刷種類を保持し、印刷イメージを変更します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_PrintItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 印刷種類を保存
            PrinterPrmIO.PrintCoord = ComboBox_PrintItem.SelectedIndex;

            // 印刷種類ごとの設定
            m_data.SetPrintTypeKind();

            // コントロールの表示状態変更
            m_data.SetControlVisibility(this.LblPrintDirection,
                                        this.radioBtnPortrait,
                                        this.radioBtnLandscape,
                                        this.button_Third);

            // 用紙の向きを設定
            m_data.SetPaperDirection(this.radioBtnLandscape.Checked, roadCadControl, printDocument);

            // BMP作成および縮尺を算出する。
            m_data.UpdateBmpAndScale(roadCadControl);

            // 印刷イメージの更新
            m_data.UpdatePrintDocument(this.printPreviewControlEx, this.printDocument);

            // The && stops at an empty MapScaleList, so an empty list disables the button instead
            // of indexing it.
            button_Third.Enabled = m_data.MapScaleList.Count > 0 && m_data.MapScaleList[0] != 0;
        }

        /// <summary>
        /// 「縮尺設定する」ボタンのクリック処理です。
        /// 「縮尺選択画面」を表示し、画面から返された縮尺を変数に保持します。
        /// 印刷イメージを更新します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Third_Click(object sender, EventArgs e)
        {
            // PrintData gets the hidden CAD control, the preview and the document so it can redraw
            // after the user picks a scale.
            try
            {
                // 縮尺設定画面を開く
                m_data.OpenMapScaleForm(roadCadControl, printPreviewControlEx, printDocument);
            }
            catch (Exception exc)
            {
                // スローされた時はメッセージを表示
                ExceptionMessage.Show(exc);
            }
        }

        /// <summary>
        /// 用紙の向きの項目を変更イベントです。
        /// 用紙の向きの情報を保持し、縮尺、印刷イメージを変更します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioBtnPaperDirection_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons route to this handler. It reads only the landscape button's
            // state, whichever button raised the event.
            try
            {
                // 用紙の向きを保存
                PrinterPrmIO.PrintCoordLandscape = Convert.ToInt32(radioBtnLandscape.Checked);

                // Re-applies the orientation through PrintData before the preview is refreshed
                // below.
                m_data.radioBtnPaperDirectionCheckedChanged(radioBtnLandscape.Checked, this.roadCadControl, printDocument);

                // 印刷イメージの更新
                m_data.UpdatePrintDocument(this.printPreviewControlEx, this.printDocument);
            }
            catch (Exception exc)
            {
                // スローされた時はメッセージを表示
                ExceptionMessage.Show(exc);
            }
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// 破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Container-held components are released only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.roadCadControl = new RoadCadControl();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += printDocument_PrintPage;
            // 
            // buttonPrev
            // 
            this.buttonPrev.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            // 
            // ComboBox_PrintItem
            // 
            this.ComboBox_PrintItem.Items.AddRange(new object[] { "座標リスト", "座標配置図" });
            this.ComboBox_PrintItem.SelectedIndexChanged += ComboBox_PrintItem_SelectedIndexChanged;
            // 
            // buttonNext
            // 
            this.buttonNext.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            // 
            // radioBtnLandscape
            // 
            this.radioBtnLandscape.CheckedChanged += radioBtnPaperDirection_CheckedChanged;
            // 
            // radioBtnPortrait
            // 
            this.radioBtnPortrait.CheckedChanged += radioBtnPaperDirection_CheckedChanged;
            // 
            // button_Second
            // 
            this.button_Second.Text = "詳細設定";
            this.button_Second.Visible = true;
            this.button_Second.Click += buttonPointDetail_Click;
            // 
            // button_Third
            // 
            this.button_Third.Text = "縮尺設定";
            this.button_Third.Visible = true;
            this.button_Third.Click += button_Third_Click;
            // 
            // panel_Top
            // 
            this.panel_Top.Location = new System.Drawing.Point(201, 389);
            this.panel_Top.Size = new System.Drawing.Size(342, 23);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Location = new System.Drawing.Point(0, 389);
            this.panel_Bottom.Size = new System.Drawing.Size(260, 31);
            // 
            // panel_ButtonOK
            // 
            this.panel_ButtonOK.Location = new System.Drawing.Point(470, 438);
            this.panel_ButtonOK.Size = new System.Drawing.Size(150, 10);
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
            this.roadCadControl.TabIndex = 22;
            this.roadCadControl.Visible = false;
            // 
            // PrintFormCoord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(810, 453);
            this.Controls.Add(this.roadCadControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpContents = "Print_Coord";
            this.Name = "PrintFormCoord";
            this.Text = "印刷－座標";
            this.Load += new System.EventHandler(this.CoordPrintForm_Load);
            this.Controls.SetChildIndex(this.roadCadControl, 0);
            this.Controls.SetChildIndex(this.panel_Top, 0);
            this.Controls.SetChildIndex(this.panel_Bottom, 0);
            this.Controls.SetChildIndex(this.panel_Button, 0);
            this.Controls.SetChildIndex(this.trackBar, 0);
            this.Controls.SetChildIndex(this.LabalZoomPer, 0);
            this.Controls.SetChildIndex(this.ComboBox_PrintItem, 0);
            this.Controls.SetChildIndex(this.printPreviewControlEx, 0);
            this.Controls.SetChildIndex(this.buttonPrev, 0);
            this.Controls.SetChildIndex(this.buttonNext, 0);
            this.Controls.SetChildIndex(this.LabalPageNumber, 0);
            this.Controls.SetChildIndex(this.panel_ButtonOK, 0);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region メンバ

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Off-screen drawing surface, 707 by 1000 and hidden, that PrintData renders into when it
        /// builds the bitmap and scale.
        /// </summary>
        private RoadCadControl roadCadControl;

        #endregion
    }
}
