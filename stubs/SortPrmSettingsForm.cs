// スタンドイン: ObveDex Mobile ホストの座標点の検索・選択画面 (ObveDex.Mobile.App)。
// Search() は現場の点を SearchPointType で絞り SortItem の順に並べる。ShowDialog() ではその一覧から点をチェックし、
// OK でチェックした点だけを ListAll に返す。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>座標点の選択</summary>
    public class CoordSelectModule
    {
        /// <summary>点の種類</summary>
        public enum Type { None, Coordinate, ALL, CTRL }
    }

    /// <summary>座標点の詳細設定 (検索・並べ替え・選択)</summary>
    public class SortPrmSettingsForm : Form
    {
        /// <summary>並べ替え条件</summary>
        public class SortItemData
        {
            /// <summary>0: 点名順  1: 登録順</summary>
            public int SortKind;

            public SortItemData()
            {
            }

            /// <summary>保存されている並べ替え条件を読む</summary>
            public void ReadSortPrmCoord(CoordSelectModule.Type type)
            {
                SortKind = (int)RegistryMgr.GetValue("App.Stack\\Sort", "Coord_" + type, 0);
            }
        }

        private DataCenter m_DataCenter;
        private CheckedListBox m_PointList;

        public SortPrmSettingsForm(DataCenter dc)
        {
            m_DataCenter = dc;
            SortItem = new SortItemData();
            ListAll = new List<SurveyCoordinate>();

            Text = "詳細設定";
            ClientSize = new Size(300, 400);
            m_PointList = new CheckedListBox { Name = "PointList", CheckOnClick = true, Dock = DockStyle.Fill };
            var ok = new Button { Name = "button_OK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            ok.Click += (s, e) => ListAll = CheckedPoints();
            var cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(m_PointList);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public SortItemData SortItem { get; set; }

        public CoordSelectModule.Type SearchPointType { private get; set; }

        public List<SurveyCoordinate> ListAll { get; private set; }

        /// <summary>条件に合う点を ListAll に並べる</summary>
        public void Search()
        {
            var list = new List<SurveyCoordinate>();
            foreach (SurveyCoordinate point in m_DataCenter.Points)
            {
                switch (SearchPointType)
                {
                    case CoordSelectModule.Type.CTRL:
                        if ((point.Type & 1) != 0) list.Add(point);
                        break;
                    case CoordSelectModule.Type.ALL:
                    case CoordSelectModule.Type.Coordinate:
                        list.Add(point);
                        break;
                }
            }
            if (SortItem.SortKind == 0)
            {
                list.Sort((a, b) => string.CompareOrdinal(a.PointName, b.PointName));
            }
            ListAll = list;
        }

        protected override void OnLoad(EventArgs e)
        {
            Search();
            m_PointList.Items.Clear();
            foreach (SurveyCoordinate point in ListAll)
            {
                m_PointList.Items.Add(point.PointName);
            }
            base.OnLoad(e);
        }

        private List<SurveyCoordinate> CheckedPoints()
        {
            var list = new List<SurveyCoordinate>();
            foreach (int index in m_PointList.CheckedIndices)
            {
                list.Add(ListAll[index]);
            }
            return list;
        }
    }
}
