/*
 * Keeps the on-board drawing print settings as process-wide static integer flags and saves them to
 * and loads them from the registry through RegistryMgr. Read fills all eight properties from
 * values under one key, and Write stores them back under the same names. Callers change the
 * properties between these calls. A change lasts past the process only after Write, and values
 * already stored are seen only after Read.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    class PrinterPrmIO
    {
        //--------------------------------------------
        //--- 車載図面印刷条件の読み書き
        //--------------------------------------------
        //---定義
        private const string RegProjectKey = "App.Stack\\Print";
        private const string RegCoord = "Target_Coord";
        private const string RegCenter = "Target_Center";
        private const string RegProfile = "Target_Profile";
        private const string RegXSection = "Target_XSection";

        /// <summary>
        /// The landscape settings are stored as separate values from the portrait ones, and the
        /// station list has no landscape value.
        /// </summary>
        private const string RegCoordLandscape = "Landscape_Coord";
        private const string RegCenterLandscape = "Landscape_Center";
        private const string RegXSectionLandscape = "Landscape_XSection";

        /// <summary>
        /// Value name for the cross-section selection mode, stored beside the per-list flags.
        /// </summary>
        private const string RegXSectionSelect = "XSectionSelect";

        // 座標一覧使用フラグ
        private static int m_PrintCoord = 0;
        /// <summary>
        /// Each property only passes through to its static field, so a change is shared by every
        /// caller at once and is not persisted until Write runs.
        /// </summary>
        public static int PrintCoord
        {
            get { return m_PrintCoord; }
            set { m_PrintCoord = value; }
        }
        // 中心点一覧使用フラグ
        private static int m_PrintCenter = 0;
        public static int PrintCenter
        {
            get { return m_PrintCenter; }
            set { m_PrintCenter = value; }
        }
        // 測点一覧使用
        private static int m_PrintProfile = 0;
        public static int PrintProfile
        {
            get { return m_PrintProfile; }
            set { m_PrintProfile = value; }
        }
        // 横断図使用
        private static int m_PrintXSection = 0;
        public static int PrintXSection
        {
            get { return m_PrintXSection; }
            set { m_PrintXSection = value; }
        }
        // 座標一覧使用フラグ（横向き）
        private static int m_PrintCoordLandscape = 0;
        public static int PrintCoordLandscape
        {
            get { return m_PrintCoordLandscape; }
            set { m_PrintCoordLandscape = value; }
        }
        // 中心点一覧使用フラグ（横向き）
        private static int m_PrintCenterLandscape = 0;
        public static int PrintCenterLandscape
        {
            get { return m_PrintCenterLandscape; }
            set { m_PrintCenterLandscape = value; }
        }
        // 横断図使用（横向き）
        private static int m_PrintXSectionLandscape = 0;
        public static int PrintXSectionLandscape
        {
            get { return m_PrintXSectionLandscape; }
            set { m_PrintXSectionLandscape = value; }
        }
        // 横断図印刷選択
        //      0：印刷対象の横断図から選択する
        //      1： 全て選択する
        private static int m_PrintXSectionSelect = 0;
        /// <summary>
        /// No range check is made, so any integer set here is kept and written unchanged, not only
        /// 0 or 1.
        /// </summary>
        public static int PrintXSectionSelect
        {
            get { return m_PrintXSectionSelect; }
            set { m_PrintXSectionSelect = value; }
        }

        /// <summary>
        /// レジストリ読み込み
        /// </summary>
        internal static void Read()
        {
            // Each value is read with 0 as the fallback argument, the same value the fields start
            // with. Every property is overwritten, so edits not yet written are lost.
            PrintCoord = (int)RegistryMgr.GetValue(RegProjectKey, RegCoord, 0);
            PrintCenter = (int)RegistryMgr.GetValue(RegProjectKey, RegCenter, 0);
            PrintProfile = (int)RegistryMgr.GetValue(RegProjectKey, RegProfile, 0);
            PrintXSection = (int)RegistryMgr.GetValue(RegProjectKey, RegXSection, 0);
            PrintCoordLandscape = (int)RegistryMgr.GetValue(RegProjectKey, RegCoordLandscape, 0);
            PrintCenterLandscape = (int)RegistryMgr.GetValue(RegProjectKey, RegCenterLandscape, 0);
            PrintXSectionLandscape = (int)RegistryMgr.GetValue(RegProjectKey, RegXSectionLandscape, 0);
            PrintXSectionSelect = (int)RegistryMgr.GetValue(RegProjectKey, RegXSectionSelect, 0);
        }

        /// <summary>
        /// レジストリ書き込み
        /// </summary>
        internal static void Write()
        {
            // Uses the same key and value names as Read, so calling Write and then Read brings
            // back the same eight settings.
            RegistryMgr.SetValue(RegProjectKey, RegCoord, PrintCoord);
            RegistryMgr.SetValue(RegProjectKey, RegCenter, PrintCenter);
            RegistryMgr.SetValue(RegProjectKey, RegProfile, PrintProfile);
            RegistryMgr.SetValue(RegProjectKey, RegXSection, PrintXSection);
            RegistryMgr.SetValue(RegProjectKey, RegCoordLandscape, PrintCoordLandscape);
            RegistryMgr.SetValue(RegProjectKey, RegCenterLandscape, PrintCenterLandscape);
            RegistryMgr.SetValue(RegProjectKey, RegXSectionLandscape, PrintXSectionLandscape);
            RegistryMgr.SetValue(RegProjectKey, RegXSectionSelect, PrintXSectionSelect);
        }
    }
}
