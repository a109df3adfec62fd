/*
 * Runs a print dialog for cross-section output on top of BasePrintForm, with PrintData doing the
 * page drawing and preview work. The user picks the print item, the paper orientation and which
 * sections to print: all of them, one, or a From–To range. These choices are saved in PrinterPrmIO
 * so the next dialog restores them. Each change of item, radio button or section box goes through
 * UpdateXSectionControl, which builds m_data.XSectionNumberList and rebuilds the preview.
 * UpdateXSectionNameComboBoxView then shows or enables the matching controls.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 印刷処理（横断関連）
    /// </summary>
    internal partial class PrintFormXSection : BasePrintForm
    {
        #region デザイナー用コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrintFormXSection()
        {
            // Used by the designer only: m_data stays null here, so printDocument_PrintPage relies
            // on the design-mode check before it touches m_data.
            InitializeComponent();
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="data">印刷データクラスのインスタンス</param>
        public PrintFormXSection(PrintData data)
            : base(data)
        {
            InitializeComponent();

            // Must be set before the two initializers below, because setting a radio button's
            // Checked raises handlers that call into m_data.
            m_data = data;

            //その他初期化処理
            InitializeComboBox();//コンボボックス

            // Runs after InitializeComboBox, so handlers raised by restoring the radio state find
            // the section boxes already filled and selected.
            InitializeRadioButton();//横断指定用のラジオボタン
        }
        #endregion

        #region メンバー
        private PrintData m_data;
        #endregion


        #region 抽象メソッド継承
        #region オーバーライド メソッド
        /// <summary>
        /// 印刷時発生処理 
        /// </summary>
        private new void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // In design mode m_data.PrintPage is skipped, but UpdateControl still runs. Exceptions
            // are shown in a message and never reach the print loop.
            try
            {
                //印刷処理
                if (DesignSupport.IsDesignMode == false) m_data.PrintPage(e);

                base.UpdateControl();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        /// <summary>
        /// 印刷アイテム：選択項目に応じて変更するイベント
        /// </summary>
        private new void ComBoBox_PrintItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The order matters: the saved item is stored first, the print kind is reset,
            // direction controls are shown or hidden, and orientation is applied. Only then are
            // the target list and preview rebuilt, and the visibility update runs last so it sees
            // the PrintXSectionSelect just written.
            try
            {
                //印刷アイテムの設定
                PrinterPrmIO.PrintXSection = ComboBox_PrintItem.SelectedIndex;

                //印刷種別初期化
                m_data.SetPrintTypeKind();

                //向きボタンの設定
                m_data.SetControlVisibility(LblPrintDirection, radioBtnPortrait, radioBtnLandscape, button_Third);

                //向きの設定
                m_data.SetPaperDirection(radioBtnLandscape.Checked, xSectionCadControl, printDocument);

                //対象横断の設定よる印刷物の作成とコントロールの更新
                UpdateXSectionControl();

                //対象横断の設定によるコンボボックスの更新
                UpdateXSectionNameComboBoxView();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }


        #endregion
        #endregion

        #region イベント
        /// <summary>
        /// ラジオボタン選択変更時
        /// </summary>
        private void radioBtn_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio button in the group runs this handler, for the one being cleared as well
            // as the one being checked, so a single user click can rebuild the preview twice.
            try
            {
                //対象横断の設定よる印刷物の作成とコントロールの更新
                UpdateXSectionControl();

                //対象横断の設定によるコンボボックスの更新
                UpdateXSectionNameComboBoxView();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 対象横断ボックス変更時
        /// </summary>
        private void ComboBox_XSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //対象横断の設定よる印刷物の作成とコントロールの更新
                UpdateXSectionControl();
                //対象横断の設定によるコンボボックスの更新
                UpdateXSectionNameComboBoxView();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// 縮尺設定ボタン押下（縦）
        /// </summary>
        private void button_Third_Click(object sender, EventArgs e)
        {
            // The dialog gets the CAD control, the preview and the document, so any scale it
            // changes can be applied to them.
            try
            {
                m_data.OpenMapScaleForm(xSectionCadControl, printPreviewControlEx, printDocument);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// 用紙方向選択時
        /// </summary>
        private void radioBtnPaperDirection_CheckedChanged(object sender, EventArgs e)
        {
            // The orientation is stored as 0 or 1 through Convert.ToInt32 (true gives 1).
            // InitializeRadioButton reads it back with Convert.ToBoolean.
            try
            {
                //横断の用紙方向
                PrinterPrmIO.PrintXSectionLandscape = Convert.ToInt32(radioBtnLandscape.Checked);

                //向きの設定
                m_data.radioBtnPaperDirectionCheckedChanged(radioBtnLandscape.Checked, xSectionCadControl, printDocument);
                // Rebuilds the preview so the new orientation shows at once.
                m_data.UpdatePrintDocument(printPreviewControlEx, printDocument);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void LblTargetXSect_MouseClick(object sender, MouseEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// 対象横断の設定よる印刷物の作成とコントロールの更新
        /// </summary>
        private void UpdateXSectionControl()
        {
            //対象横断の設定
            if (radioBtn_All.Checked == true) PrinterPrmIO.PrintXSectionSelect = 0;//すべて
            // The checks run in order and a later checked button overwrites an earlier one. If
            // none is checked, PrintXSectionSelect keeps its previous value.
            if (radioBtn_Each.Checked == true) PrinterPrmIO.PrintXSectionSelect = 1;//横断毎
            if (radioBtn_Sector.Checked == true) PrinterPrmIO.PrintXSectionSelect = 2;//区間

            //対象横断の番号の設定
            if (SetXSectionTarNumber() == false) return;

            // UserScale is reset to zero whenever the target changes, before the print kind and
            // the bitmap and scale are recomputed from the new list.
            m_data.UserScale = 0;
            //印刷種別初期化
            m_data.SetPrintTypeKind();
            //その他依存プロパティ初期化
            m_data.UpdateBmpAndScale(xSectionCadControl);
            //印刷物印刷物の作成とコントロールの更新
            m_data.UpdatePrintDocument(printPreviewControlEx, printDocument);
        }

        /// <summary>
        /// 対象横断情報に基づく対象横断番号リストの作成
        /// </summary>
        private bool SetXSectionTarNumber()
        {
            //区間指定時に不適正な区間指定の訂正
            if (PrinterPrmIO.PrintXSectionSelect == 2)
            {
                //コンボボックスの未選択時は対象横断データ作成を抜ける
                if (ComboBox_XSectionFrom.SelectedIndex == -1 || ComboBox_XSectionTo.SelectedIndex == -1)
                {
                    // With an incomplete range the method returns false, so XSectionNumberList
                    // keeps its old contents and the preview is not rebuilt.
                    return false;
                }
                //区間の逆順指定の場合は訂正
                if (ComboBox_XSectionFrom.SelectedIndex > ComboBox_XSectionTo.SelectedIndex)
                {
                    // For a reversed range, such as From 5 and To 3, the user is warned and To is
                    // moved to 5, so the range shrinks to the single section 5.
                    MesBox.Show(Properties.Resources.WarningillegalXSection, MessageBoxIcon.Warning);
                    ComboBox_XSectionTo.SelectedIndex = ComboBox_XSectionFrom.SelectedIndex;
                }
            }

            //横断番号リストの作成
            m_data.XSectionNumberList.Clear();
            // The selected indices are used directly as section numbers. This works because every
            // box lists AllXSectionList in the same order.
            int targetBegin = 0, targetEnd = 0;
            switch (PrinterPrmIO.PrintXSectionSelect)
            {
                case 0://すべて
                    targetBegin = 0;
                    // With an empty AllXSectionList, targetEnd is -1, the loop adds nothing and
                    // the method still returns true.
                    targetEnd = m_data.AllXSectionList.Count - 1;
                    break;
                case 1://横断毎
                    targetBegin = ComboBox_XSectonEach.SelectedIndex;
                    targetEnd = ComboBox_XSectonEach.SelectedIndex;
                    break;
                case 2://区間
                    targetBegin = ComboBox_XSectionFrom.SelectedIndex;
                    targetEnd = ComboBox_XSectionTo.SelectedIndex;
                    break;
            }
            // The range includes both ends: From 2 and To 4 give the list {2, 3, 4}, and the
            // single-section mode gives one entry.
            for (int i = targetBegin; i <= targetEnd; i++)
            {
                m_data.XSectionNumberList.Add(i);
            }
            return true;
        }


        /// <summary>
        /// 初期化処理（コンボボックス）
        /// </summary>
        private void InitializeComboBox()
        {
            //横断リストの設定
            foreach (XSectionData item in m_data.AllXSectionList)
            {
                // All three boxes get the same names in the same order, so one index means the
                // same section in each of them.
                ComboBox_XSectonEach.Items.Add(item.XSectionName);//横断
                ComboBox_XSectionFrom.Items.Add(item.XSectionName);//区間始点
                ComboBox_XSectionTo.Items.Add(item.XSectionName);//区間終点
            }
            // Defaults are set only when there are sections. The range then starts out covering
            // the whole list, from index 0 to Count-1.
            if (ComboBox_XSectonEach.Items.Count != 0)
            {
                //各コンボボックスの初期値の設定
                ComboBox_XSectonEach.SelectedIndex = 0;
                ComboBox_XSectionFrom.SelectedIndex = 0;
                ComboBox_XSectionTo.SelectedIndex = m_data.AllXSectionList.Count - 1;
            }

            //前回値の復元（印刷項目）
            ComboBox_PrintItem.SelectedIndex = PrinterPrmIO.PrintXSection;
        }

        /// <summary>
        /// 対象横断の情報によるコンボボックスの更新
        /// </summary>
        private void UpdateXSectionNameComboBoxView()
        {
            // When the data allows choosing sections, the whole target group is visible and the
            // boxes are enabled by mode. Otherwise every target control is hidden.
            if (m_data.CanSelectEachxSect() == true)
            {

                LblTargetXSect.Visible = true;
                radioBtn_All.Visible = true;
                radioBtn_Each.Visible = true;
                ComboBox_XSectonEach.Visible = true;
                ComboBox_XSectionFrom.Visible = true;
                ComboBox_XSectionTo.Visible = true;
                radioBtn_Sector.Visible = true;
                label_Sector.Visible = true;
                // Mode 0 disables all boxes, mode 1 enables only the single box, and any other
                // value enables only the range pair.
                if (PrinterPrmIO.PrintXSectionSelect == 0)
                {
                    ComboBox_XSectonEach.Enabled = false;
                    ComboBox_XSectionFrom.Enabled = false;
                    ComboBox_XSectionTo.Enabled = false;
                }
                else if (PrinterPrmIO.PrintXSectionSelect == 1)
                {
                    ComboBox_XSectonEach.Enabled = true;
                    ComboBox_XSectionFrom.Enabled = false;
                    ComboBox_XSectionTo.Enabled = false;
                }
                else
                {
                    ComboBox_XSectonEach.Enabled = false;
                    ComboBox_XSectionFrom.Enabled = true;
                    ComboBox_XSectionTo.Enabled = true;
                }
            }
            else
            {
                LblTargetXSect.Visible = false;
                radioBtn_All.Visible = false;
                radioBtn_Each.Visible = false;
                radioBtn_Sector.Visible = false;
                label_Sector.Visible = false;

                ComboBox_XSectonEach.Visible = false;
                ComboBox_XSectionFrom.Visible = false;
                ComboBox_XSectionTo.Visible = false;
            }
        }

        /// <summary>
        /// 初期化処理（ラジオボタン）
        /// </summary>
        private void InitializeRadioButton()
        {
            //前回の用紙の方向の設定
            radioBtnLandscape.Checked = Convert.ToBoolean(PrinterPrmIO.PrintXSectionLandscape);

            //前回値からラジオボタンのチェックを選択入力
            switch (PrinterPrmIO.PrintXSectionSelect)
            {
                // Setting Checked raises radioBtn_CheckedChanged, which rebuilds the target list.
                // A saved value outside 0 to 2 leaves every button unchecked.
                case 0://すべて
                    radioBtn_All.Checked = true;
                    radioBtn_Each.Checked = false;
                    radioBtn_Sector.Checked = false;
                    break;
                case 1://横断毎
                    radioBtn_All.Checked = false;
                    radioBtn_Each.Checked = true;
                    radioBtn_Sector.Checked = false;
                    break;
                case 2://区間
                    radioBtn_All.Checked = false;
                    radioBtn_Each.Checked = false;
                    radioBtn_Sector.Checked = true;
                    break;
            }
        }
    }
}
