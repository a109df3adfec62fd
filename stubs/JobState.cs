// スタンドイン: ObveDex Mobile ホストのメニュー基盤と開いている現場の状態 (ObveDex.Mobile.App)。
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>メニュー項目の処理</summary>
    public delegate DialogResult AppMenuFunc(object sender);

    /// <summary>メニュー項目</summary>
    public class AppMenuItem
    {
        public AppMenuFunc ExecFunc;
    }

    /// <summary>メニューのモジュール</summary>
    public class RootModule
    {
        protected internal AppMenuItem[] AppMenu;

        public RootModule()
        {
        }
    }

    /// <summary>アプリケーションのインスタンス情報 (メニュー処理の sender)</summary>
    public class AppInstanceData
    {
        public DataCenter DataCenter;
        /// <summary>PrinterSettings.InstalledPrinters の番号 (-1: なし)</summary>
        public int PrinterNum { get; set; }
    }

    /// <summary>現場・路線の選択状態</summary>
    public class JobManagerTool
    {
        private DataCenter m_DataCenter;

        public JobManagerTool(DataCenter dc)
        {
            m_DataCenter = dc;
        }

        /// <summary>路線のある現場が選ばれているか</summary>
        public bool CheckSelected_JobRoad()
        {
            return m_DataCenter != null && !string.IsNullOrEmpty(m_DataCenter.RoadName);
        }
    }

    /// <summary>開いている現場の情報</summary>
    public static class JobInfoPrmIO
    {
        public static string JobName
        {
            get { return DataCenter.Current == null ? "" : DataCenter.Current.JobName; }
        }
    }

    /// <summary>開いている路線の情報</summary>
    public static class RoadInfoPrmIO
    {
        public static string GetRoadName()
        {
            return DataCenter.Current == null ? "" : DataCenter.Current.RoadName;
        }
    }

    /// <summary>座標の表示設定</summary>
    public class CoordinatePrmIO
    {
        private const string RegKey = "App.Stack\\Coordinate";

        /// <summary>0: X,Y  1: N,E</summary>
        public int DspLabel;
        /// <summary>0: X(N),Y(E)の順  1: Y(E),X(N)の順</summary>
        public int Order;
        /// <summary>0: X,Y,Z の列順  1: Z,X,Y の列順</summary>
        public int CoordListOrder;

        public void Read()
        {
            DspLabel = (int)RegistryMgr.GetValue(RegKey, "DspLabel", 0);
            Order = (int)RegistryMgr.GetValue(RegKey, "Order", 0);
            CoordListOrder = (int)RegistryMgr.GetValue(RegKey, "CoordListOrder", 0);
        }
    }

    /// <summary>開いている現場の横断</summary>
    public static class XSectionControlEx
    {
        public static List<XSectionData> GetGlobalXSectionDataList()
        {
            return DataCenter.Current == null ? new List<XSectionData>() : new List<XSectionData>(DataCenter.Current.XSections);
        }
    }

    /// <summary>横断の構成要素</summary>
    public static class XSectionControl
    {
        public static List<XSectionLineElement> GetXSectionLineElementList(DataCenter dc, XSection xsection)
        {
            return new List<XSectionLineElement>(xsection.Lines);
        }
    }

    /// <summary>全体図</summary>
    public static class MapAllForm
    {
        /// <summary>全体図の回転角 (度)</summary>
        public static double CadControlRotation;
    }
}
