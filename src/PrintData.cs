/*
 * Paginates and draws one print job for the print kind chosen in the stored printer settings,
 * either as a table or paragraph list or as a map image. The print loop calls PrintPage once per
 * page, which rebuilds positions and title rows, recomputes the row count of every page, draws the
 * page number and title, then draws either the list grid and cells or the map bitmap. It then sets
 * HasMorePages and advances CreatedPageNum. CreatedPageNum is the shared cursor that selects the
 * rows, title values, cross-section and bitmap for a page, so the row lists, MapScaleList and
 * m_bitmapList must be filled before printing starts. SetPrintTypeKind and SetPrintIOItem
 * translate the print kind to and from the stored numeric settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    partial class PrintData : BasePrintData
    {
        // Member Variables
        internal List<int> m_DataNumberInPage = new List<int>();

        /// <summary>
        /// Frames drawn on the picture box are inset by this offset at the top-left and by the
        /// offset plus PenBorderWidth at the bottom-right.
        /// </summary>
        private readonly Point RectangleOffset = new Point(1, 1);
        internal static int PenBorderWidth = 2;

        internal StringTableMgr m_StringTableMgr = new StringTableMgr();
        private List<PrintTitleSet> m_PrintTitleList = new List<PrintTitleSet>();

        private List<SurveyCoordinate> m_CoordinateList = new List<SurveyCoordinate>();
        private List<PVIPnt> m_ProfileList = new List<PVIPnt>();

        private List<CenterLineInputPnt> m_InputDataList = new List<CenterLineInputPnt>();
        private List<CenterLineIntermediatePnt> m_CenterLineIntermediatePnt = new List<CenterLineIntermediatePnt>();

        private List<XSectionData> m_AllXSectionList = new List<XSectionData>();
        private List<List<XSectionLineElement>> m_XSectionInputList = new List<List<XSectionLineElement>>();
        private List<int> m_XSectionNumberList = new List<int>();
        
        private List<int> m_MapScaleList = new List<int>();
        private Point m_PrintAreaTopLeft = new Point(0, 0);
        private Point m_PrintAreaBottomRight;
        private List<int> m_OriginalScaleList = new List<int>();
        private int m_UserScale;
        /// <summary>
        /// Fractions of the form width used to place the picture box, one for each orientation.
        /// </summary>
        private const double LandscapePer = 0.4;
        private const double PortraitPer = 0.565; // 横幅7.5cm = 元の画面（2*横幅13cm + 境界線(0.1cmmm)）の横幅13.1の0.5649倍
        /// <summary>
        /// A user scale may range from MinScaleRatio to MaximamScaleRatio times the automatic
        /// scale, so 50 to 1000 for an automatic scale of 500.
        /// </summary>
        private const int MaximamScaleRatio = 2;
        private const double MinScaleRatio = 0.1;

        private DrawPositionMgr m_DrawPositionMgr;
        private PrintTypeKind m_PrintTypeKind;
        private PrintType m_printType;
        private DataCenter m_DataCenter;

        /// <summary>
        /// m_DataNumberInPage holds the row count of each page, so its length is the page count.
        /// With three pages, another page follows while CreatedPageNum is 0 or 1 but not at 2.
        /// </summary>
        private bool HasNextPage()
        {
            return this.CreatedPageNum + 1 < m_DataNumberInPage.Count;
        }
        internal void SetHasMorePagesParam(PrintPageEventArgs e)
        {
            e.HasMorePages = HasNextPage();
        }

        /// <summary>
        /// Rebuilds the per-page row counts and the total page count. It runs on every page from
        /// PrintEachPage, so the counts follow the current state, including the cross-section
        /// picked by CreatedPageNum.
        /// </summary>
        private void SetPageNumberInfo()
        {
            m_DataNumberInPage.Clear();

            switch (m_PrintTypeKind)
            {
                // Single-map kinds print one page; the 0 stands for the rows of a map page, which
                // has none.
                case PrintTypeKind.Coordinate_Map:
                case PrintTypeKind.CenterLine_Map:
                    m_DataNumberInPage.Add(0);
                    break;
                // Cross-section maps print one page per selected cross-section.
                case PrintTypeKind.XSection_Map:
                    for (int i = 0; i < m_XSectionNumberList.Count; i++)
                    {
                        m_DataNumberInPage.Add(0);
                    }
                    break;
                case PrintTypeKind.CenterLine_InputDataList:
                    SetDataNumberInPageList_ParagraphStyle();
                    break;
                default:
                    SetDataNumberInPageList_TableStyle();
                    break;
            }

            // TotalPageNumber follows the count, so the printed "n/total" label and HasMorePages
            // agree.
            this.TotalPageNumber = m_DataNumberInPage.Count;
        }

        /// <summary>
        /// Splits the rows into full pages of MaximamDataNumber and one last partial page: 25 rows
        /// at 10 per page give 10, 10, 5, and 20 rows give 10, 10. An empty list still yields one
        /// page of 0 rows, so the header prints.
        /// </summary>
        private void SetDataNumberInPageList_TableStyle()
        {
            int DataNumber = GetListCount(ListType.MainList);
            int MaximamDataNumber = m_DrawPositionMgr.GetMaximamDataNumber(this);
            // Cross-section input lists repeat the split once per selected cross-section, each
            // time with the row count GetListCount returns for the current page.
            int XsectionCount = m_PrintTypeKind != PrintTypeKind.XSection_InputDataList ? 1 : m_XSectionNumberList.Count;
            
            for (int i = 0; i < XsectionCount; i++)
            {
                for (int j = 0; j < DataNumber / MaximamDataNumber; j++)
                {
                    m_DataNumberInPage.Add(MaximamDataNumber);
                }
                if (DataNumber % MaximamDataNumber > 0 || m_DataNumberInPage.Count == 0)
                {
                    m_DataNumberInPage.Add(DataNumber % MaximamDataNumber);
                }
            }
        }
        /// <summary>
        /// Fills pages by printed line count instead of row count, because a center-line row needs
        /// a different number of lines depending on its element type. When a row would push the
        /// page past its limit, the page is closed without that row and the row is tried again on
        /// the next page.
        /// </summary>
        private void SetDataNumberInPageList_ParagraphStyle()
        {
            int DataNumber = GetListCount(ListType.MainList);
            int NeedLineNumber = 0;
            int EndIndex = 0;
            int MaximamDataNumber = m_DrawPositionMgr.GetMaximamDataNumber(this);

            for (int i = 0; i < DataNumber; i++)
            {
                NeedLineNumber += m_DrawPositionMgr.GetNeedLineNumber(this, InputDataList[i].pntType);
                if (NeedLineNumber > MaximamDataNumber)
                {
                    // Worked example: with a 10-line limit and rows needing 4 lines each, rows 0
                    // and 1 reach 8 and row 2 reaches 12, so a page of 2 rows is closed. i steps
                    // back so that row 2 starts the next page, and EndIndex becomes 2.
                    m_DataNumberInPage.Add(i - EndIndex);
                    i--;
                    NeedLineNumber = 0;
                    EndIndex = i + 1;
                }
            }
            // The rows after the last break form the final page, so four rows in the example give
            // pages of 2 and 2.
            m_DataNumberInPage.Add(DataNumber - EndIndex);
        }

        /// <summary>
        /// Returns the number of rows to print for the current kind; the additional-info list
        /// always has exactly one row. Map kinds count their underlying data, and kinds with no
        /// case give 0.
        /// </summary>
        internal int GetListCount(ListType type)
        {
            if (type == ListType.AddInfoList)
            {
                return 1;
            }
            int rValue = 0;
            switch (m_PrintTypeKind)
            {
                case PrintTypeKind.Coordinate_List:
                case PrintTypeKind.Coordinate_Map:
                    rValue = m_CoordinateList.Count;
                    break;

                case PrintTypeKind.CenterLine_InputDataList:
                case PrintTypeKind.CenterLine_Map:
                    rValue = m_InputDataList.Count;
                    break;

                case PrintTypeKind.CenterLine_IntermediatePntList:
                    rValue = m_CenterLineIntermediatePnt.Count;
                    break;

                case PrintTypeKind.Profile_List:
                    rValue = m_ProfileList.Count;
                    break;

                case PrintTypeKind.XSection_AllDataList:
                case PrintTypeKind.XSection_Map:
                    rValue = m_AllXSectionList.Count;
                    break;
                case PrintTypeKind.XSection_InputDataList:
                    // Cross-section input lists count the elements of the cross-section that the
                    // current page maps to through XSectionNumberList.
                    rValue = m_XSectionInputList[m_XSectionNumberList[this.CreatedPageNum]].Count;
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Returns the index of the first row on a page by adding up the counts of earlier pages,
        /// so counts 10, 10, 5 put page 2 at 20. A page past the end gives 0.
        /// </summary>
        private int GetStartDataNumber(int nPage)
        {
            int iStartData = 0;
            if (nPage >= m_DataNumberInPage.Count)
            {
                return 0;
            }
            // Each cross-section input page lists its own cross-section's elements, so its rows
            // start at 0.
            if (m_PrintTypeKind == PrintTypeKind.XSection_InputDataList)
            {
                return 0;
            }
            
            for (int i = 0; i < nPage; i++)
            {
                iStartData += m_DataNumberInPage[i];
            }
            return iStartData;
        }
        private int GetStartDataNumber()
        {
            return GetStartDataNumber(this.CreatedPageNum);
        }
        private int GetEndDataNumber()
        {
            return GetEndDataNumber(this.CreatedPageNum);
        }
        /// <summary>
        /// Exclusive end index, the start plus the page's count, so page 2 of 10, 10, 5 ends at 25.
        /// </summary>
        private int GetEndDataNumber(int nPage)
        {
            return GetStartDataNumber(nPage) + m_DataNumberInPage[nPage];
        }
        /// <summary>
        /// Converts a row position on a page to an index in the whole list: position 3 on page 1
        /// with counts 10, 10, 5 gives 13.
        /// </summary>
        private int GetDataNumber(int nPage, int nDataNumberInPage)
        {
            return GetStartDataNumber(nPage) + nDataNumberInPage;
        }

        /// <summary>
        /// True for the six list kinds; the three map kinds return false and print a bitmap instead
        /// of a grid.
        /// </summary>
        private bool PrintTypeIsList()
        {
            bool rValue = false;
            if (this.PrintTypeKind == PrintTypeKind.Coordinate_List)
            {
                rValue = true;
            }
            if (this.PrintTypeKind == PrintTypeKind.CenterLine_InputDataList)
            {
                rValue = true;
            }
            if (this.PrintTypeKind == PrintTypeKind.CenterLine_IntermediatePntList)
            {
                rValue = true;
            }
            if (this.PrintTypeKind == PrintTypeKind.Profile_List)
            {
                rValue = true;
            }
            if (this.PrintTypeKind == PrintTypeKind.XSection_AllDataList)
            {
                rValue = true;
            }
            if (this.PrintTypeKind == PrintTypeKind.XSection_InputDataList)
            {
                rValue = true;
            }
            return rValue;
        }

        /// <summary>
        /// Only cross-section input lists print the extra one-row table above the main list.
        /// </summary>
        private bool HasAddInfoList()
        {
            bool rValue = false;
            if (this.PrintTypeKind == PrintTypeKind.XSection_InputDataList)
            {
                rValue = true;
            }
            return rValue;
        }

        /// <summary>
        /// True for the two kinds whose pages each show one selected cross-section.
        /// </summary>
        internal bool CanSelectEachxSect()
        {
            bool rValue = false;
            if (this.PrintTypeKind == PrintTypeKind.XSection_InputDataList)
            {
                rValue = true;
            }
            if (this.PrintTypeKind == PrintTypeKind.XSection_Map)
            {
                rValue = true;
            }
            return rValue;
        }
        /// <summary>
        /// Maps the stored numeric setting for the current print type to a print kind. 0, 1 and 2
        /// choose the kinds in the order below, and any other value falls back to the first list
        /// kind. The Vertical type always prints its profile list.
        /// </summary>
        internal void SetPrintTypeKind() // SettingIO→フィールドへ
        {
            switch (m_printType)
            {
                case PrintType.Coord:
                    if (PrinterPrmIO.PrintCoord == 0)
                    {
                        m_PrintTypeKind = PrintTypeKind.Coordinate_List;
                    }
                    else if (PrinterPrmIO.PrintCoord == 1)
                    {
                        m_PrintTypeKind = PrintTypeKind.Coordinate_Map;
                    }
                    else
                    {
                        m_PrintTypeKind = PrintTypeKind.Coordinate_List;
                    }
                    break;

                case PrintType.Center:
                    if (PrinterPrmIO.PrintCenter == 0)
                    {
                        m_PrintTypeKind = PrintTypeKind.CenterLine_InputDataList;
                    }
                    else if (PrinterPrmIO.PrintCenter == 1)
                    {
                        m_PrintTypeKind = PrintTypeKind.CenterLine_IntermediatePntList;
                    }
                    else if (PrinterPrmIO.PrintCenter == 2)
                    {
                        m_PrintTypeKind = PrintTypeKind.CenterLine_Map;
                    }
                    else
                    {
                        m_PrintTypeKind = PrintTypeKind.CenterLine_InputDataList;
                    }
                    break;

                case PrintType.Vertical:
                    m_PrintTypeKind = PrintTypeKind.Profile_List;
                    break;

                case PrintType.XSection:
                    if (PrinterPrmIO.PrintXSection == 0)
                    {
                        m_PrintTypeKind = PrintTypeKind.XSection_AllDataList;
                    }
                    else if (PrinterPrmIO.PrintXSection == 1)
                    {
                        m_PrintTypeKind = PrintTypeKind.XSection_InputDataList;
                    }
                    else if (PrinterPrmIO.PrintXSection == 2)
                    {
                        m_PrintTypeKind = PrintTypeKind.XSection_Map;
                    }
                    else
                    {
                        m_PrintTypeKind = PrintTypeKind.XSection_AllDataList;
                    }
                    break;
            }
        }
        /// <summary>
        /// Reverse of SetPrintTypeKind: writes the current kind back as 0, 1 or 2 under the current
        /// print type.
        /// </summary>
        internal void SetPrintIOItem() // フィールドからSettingIOへ
        {
            switch (m_printType)
            {
                case PrintType.Coord:
                    if (m_PrintTypeKind == PrintTypeKind.Coordinate_List)
                    {
                        PrinterPrmIO.PrintCoord = 0;
                    }
                    if (m_PrintTypeKind == PrintTypeKind.Coordinate_Map)
                    {
                        PrinterPrmIO.PrintCoord = 1;
                    }
                    break;
                case PrintType.Center:
                    if (m_PrintTypeKind == PrintTypeKind.CenterLine_InputDataList)
                    {
                        PrinterPrmIO.PrintCenter = 0;
                    }
                    if (m_PrintTypeKind == PrintTypeKind.CenterLine_IntermediatePntList)
                    {
                        PrinterPrmIO.PrintCenter = 1;
                    }
                    if (m_PrintTypeKind == PrintTypeKind.CenterLine_Map)
                    {
                        PrinterPrmIO.PrintCenter = 2;
                    }
                    break;
                case PrintType.Vertical:
                    if (m_PrintTypeKind == PrintTypeKind.Profile_List)
                    {
                        PrinterPrmIO.PrintProfile = 0;
                    }
                    break;
                case PrintType.XSection:
                    if (m_PrintTypeKind == PrintTypeKind.XSection_AllDataList)
                    {
                        PrinterPrmIO.PrintXSection = 0;
                    }
                    if (m_PrintTypeKind == PrintTypeKind.XSection_InputDataList)
                    {
                        PrinterPrmIO.PrintXSection = 1;
                    }
                    if (m_PrintTypeKind == PrintTypeKind.XSection_Map)
                    {
                        PrinterPrmIO.PrintXSection = 2;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the column items of a table. Their integer values index the first dimension of
        /// the string matrix and select header text and positions. Map kinds have no columns and
        /// get null.
        /// </summary>
        internal Array GetListItemArray(ListType type)
        {
            Array rValue = null;
            if (type == ListType.AddInfoList)
            {
                return Enum.GetValues(typeof(XSectionAddInfoXYZ));
            }
            switch (m_PrintTypeKind)
            {
                case PrintTypeKind.Coordinate_List:
                    rValue = Enum.GetValues(typeof(CoordinateListItemXYZ));
                    break;
                case PrintTypeKind.CenterLine_InputDataList:
                    rValue = Enum.GetValues(typeof(CenterLineInputListItem));
                    break;
                case PrintTypeKind.CenterLine_IntermediatePntList:
                    rValue = Enum.GetValues(typeof(IntermediateListItemXYZ));
                    break;
                case PrintTypeKind.Profile_List:
                    rValue = Enum.GetValues(typeof(ProfileListItem));
                    break;
                case PrintTypeKind.XSection_AllDataList:
                    rValue = Enum.GetValues(typeof(AllXSectionListItem));
                    break;
                case PrintTypeKind.XSection_InputDataList:
                    rValue = Enum.GetValues(typeof(XSectionInputListItem));
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Runs the coordinate search of the sort-settings form with the stored sort options and
        /// the control-point search type, and returns its result list. The list is taken before the
        /// using block ends and disposes the form.
        /// </summary>
        internal List<SurveyCoordinate> GetSurveyCoordinateList()
        {
            List<SurveyCoordinate> resultList = new List<SurveyCoordinate>();

            using (SortPrmSettingsForm settingsForm = new SortPrmSettingsForm(this.DataCenter))
            {
                settingsForm.SortItem = new SortPrmSettingsForm.SortItemData();
                settingsForm.SortItem.ReadSortPrmCoord(CoordSelectModule.Type.ALL);
                settingsForm.SearchPointType = CoordSelectModule.Type.CTRL;
                settingsForm.Search();
                resultList = settingsForm.ListAll;
            }

            return resultList;
        }
        
        // Properties
        public DrawPositionMgr DrawPositionMgr
        {
            get { return m_DrawPositionMgr; }
            set { m_DrawPositionMgr = value; }
        }
        public PrintTypeKind PrintTypeKind
        {
            get { return m_PrintTypeKind; }
            set { m_PrintTypeKind = value; }
        }
        public PrintType printType
        {
            get { return m_printType; }
            set { m_printType = value; }
        }
        //Flow
        public List<PrintTitleSet> PrintTitleList
        {
            get { return m_PrintTitleList; }
            set { m_PrintTitleList = value; }
        }

        //Coordinate
        public List<SurveyCoordinate> CoordinateList
        {
            get { return m_CoordinateList; }
            set { m_CoordinateList = value; }
        }
        //Profile
        public List<PVIPnt> ProfileList
        {
            get { return m_ProfileList; }
            set { m_ProfileList = value; }
        }

        //Center
        public List<CenterLineInputPnt> InputDataList
        {
            get { return m_InputDataList; }
            set { m_InputDataList = value; }
        }
        public List<CenterLineIntermediatePnt> CenterLineIntermediatePnt
        {
            get { return m_CenterLineIntermediatePnt; }
            set { m_CenterLineIntermediatePnt = value; }
        }

        //XSection
        public List<XSectionData> AllXSectionList
        {
            get { return m_AllXSectionList; }
            set { m_AllXSectionList = value; }
        }
        public List<List<XSectionLineElement>> XSectionInputList
        {
            get { return m_XSectionInputList; }
            set { m_XSectionInputList = value; }
        }
        public List<int> XSectionNumberList
        {
            get { return m_XSectionNumberList; }
            set { m_XSectionNumberList = value; }
        }

        //Map
        internal List<int> MapScaleList
        {
            get { return m_MapScaleList; }
            set { m_MapScaleList = value; }
        }
        /// <summary>
        /// The print-area corners are kept in bitmap pixels; SetPrintArea converts them from
        /// picture-box pixels.
        /// </summary>
        internal Point PrintAreaTopLeft
        {
            get { return m_PrintAreaTopLeft; }
            set { m_PrintAreaTopLeft = value; }
        }
        internal Point PrintAreaBottomRight
        {
            get { return m_PrintAreaBottomRight; }
            set { m_PrintAreaBottomRight = value; }
        }
        /// <summary>
        /// Automatic scale of each map page, recomputed by SetMapScale whenever no user scale is
        /// set. It is the reference for validating and applying a user scale.
        /// </summary>
        internal List<int> OriginalScaleList
        {
            get { return m_OriginalScaleList; }
            set { m_OriginalScaleList = value; }
        }
        /// <summary>
        /// 0 means no user scale, so maps use the automatically computed scale; any other value is
        /// a fixed scale taken from the dialog.
        /// </summary>
        internal int UserScale
        {
            get { return m_UserScale; }
            set { m_UserScale = value; }
        }

        // Constructor
        public PrintData()
        { }
        // Destructor
        ~PrintData()
        {
            // The finalizer releases the fonts, the first pen and the bitmaps this instance
            // created, including any scale-settings bitmap.
            m_ListFont.Dispose();
            m_BlackPen1.Dispose();

            if (m_ScaleSettingBitmap != null)
            {
                m_ScaleSettingBitmap.Dispose();
            }

            if (m_bitmapList != null)
            {
                for (int i = 0; i < m_bitmapList.Count; i++)
                {
                    m_bitmapList[i].Dispose();
                }
            }
            
            for (int i = 0; i < m_TitleFontList.Count; i++)
            {
                m_TitleFontList[i].Dispose();
            }
        }

        // Properties
        internal int DspLabel
        {
            get { return m_DspLabel; }
            set { m_DspLabel = value; }
        }
        internal int Order
        {
            get { return m_Order; }
            set { m_Order = value; }
        }
        internal int CoordListOrder
        {
            get { return m_CoordListOrder; }
            set { m_CoordListOrder = value; }
        }
        public DataCenter DataCenter
        {
            get { return m_DataCenter; }
            set { m_DataCenter = value; }
        }
        // MemberVariavbes
        internal List<Font> m_TitleFontList = 
            new List<Font>
            {
                new Font("MS Pゴシック", 13),
                new Font("MS Pゴシック", 12),
                new Font("MS Pゴシック", 11), 
                new Font("MS Pゴシック", 10),
                new Font("MS Pゴシック", 9)
            };
        /// <summary>
        /// The list font is used for page numbers, headers and cells, and cells are shortened to
        /// fit in it.
        /// </summary>
        internal Font m_ListFont = new Font("MS Pゴシック", 10);
        /// <summary>
        /// One print bitmap per map page, indexed by page the same way as MapScaleList.
        /// </summary>
        internal List<Bitmap> m_bitmapList = new List<Bitmap>();
        internal Pen m_BlackPen1 = new Pen(Color.Black, 0.5f);
        internal Pen m_BlackPen2 = new Pen(Color.Black, 2);
        /// <summary>
        /// Coordinate display options, copied from stored settings by InitializeCoordPrmInfo.
        /// </summary>
        private int m_DspLabel;
        private int m_Order;
        private int m_CoordListOrder;
        /// <summary>
        /// Null until the center-line input data is loaded; it is set even when that data yields no
        /// rows.
        /// </summary>
        private HorizontalMethod? m_HolizontalInputMethod = null;
        /// <summary>
        /// Display DPI divided by 96. Bitmap sizes are divided by it when placed on paper, and it
        /// is multiplied into the computed map scale.
        /// </summary>
        private float m_DesktopResfor96dpi;
        /// <summary>
        /// Bitmap for the scale-settings dialog, replaced on each SetBitmap call of that type and
        /// disposed by the finalizer.
        /// </summary>
        internal Bitmap m_ScaleSettingBitmap;
        public HorizontalMethod? HolizontalInputMethod
        {
            get { return m_HolizontalInputMethod; }
            set { m_HolizontalInputMethod = value; }
        }
        public float DesktopResfor96dpi
        {
            get { return m_DesktopResfor96dpi; }
            set { m_DesktopResfor96dpi = value; }
        }

        ///////// Operation /////////////

        internal void PrintPage(PrintPageEventArgs e)
        {
            // Handles one PrintPage event. Positions and title rows are rebuilt for the page given
            // by CreatedPageNum before drawing, and the counter advances only after HasMorePages
            // is set from it, so the next event draws the next page.
            m_DrawPositionMgr.InitPos(this);
            SetTitle();
            
            PrintEachPage(e);
            SetHasMorePagesParam(e);

            // Without this increment every event would draw the same page and HasMorePages would
            // never turn false.
            CreatedPageNum++;
        }
        protected void PrintEachPage(PrintPageEventArgs e)
        {
            // The page counts must exist before the page number is drawn, since that label shows
            // TotalPageNumber.
            SetPageNumberInfo();

            PrintPage_PageNumber(e);
            PrintPage_Title(e);
            // List kinds draw the optional extra table and then the main list; map kinds draw the
            // bitmap and then a frame around it.
            if (PrintTypeIsList())
            {
                PrintPage_AddInfo(e);
                PrintPage_MainList(e);
            }
            else
            {
                PrintPage_Map(e);
                PrintPage_DrawMapRect(e);
            }
        }

        private void PrintPage_PageNumber(PrintPageEventArgs e)
        {
            // Prints "2/5" for the second of five pages.
            string strPageNumber = (this.CreatedPageNum + 1).ToString() + "/" + this.TotalPageNumber.ToString();
            Point drawPos = m_DrawPositionMgr.GetDrawPos_PageNumber(this.Landscape);

            DrawStringAliLeft(e, strPageNumber, m_ListFont, Brushes.Black, drawPos);
        }

        private void PrintPage_Title(PrintPageEventArgs e)
        {
            // The font is chosen so the longest title row fits the maximum title width. Both the
            // header column and the title column are placed from it, so every row shares one font
            // and alignment.
            int MaxHeaderIndex = m_StringTableMgr.GetMaximamHeaderIndex(this);
            string MaxStrLength =
                m_StringTableMgr.GetTitleItemTxt((TitleItemKind)MaxHeaderIndex) +
                " " + m_PrintTitleList[MaxHeaderIndex].Title;
            Font ProperSizeFont =
                m_StringTableMgr.GetProperTitleFont(e, this, MaxStrLength, m_DrawPositionMgr.GetMaxWidth_Title());

            int titleHeaderX = m_DrawPositionMgr.GetHeaderX(e, ProperSizeFont, m_StringTableMgr, MaxStrLength);
            int titleX = m_DrawPositionMgr.GetTitleX(e, ProperSizeFont, m_StringTableMgr, titleHeaderX);

            for (int i = 0; i < m_PrintTitleList.Count; i++)
            {
                Point TitleHeaderPos = new Point(titleHeaderX, m_DrawPositionMgr.GetDrawCenterPos_Title(i).Y);
                string TitleHeaderTxt = m_StringTableMgr.GetTitleItemTxt(m_PrintTitleList[i].Header) + " ";
                DrawStringAliLeft(e, TitleHeaderTxt, ProperSizeFont, Brushes.Black, TitleHeaderPos);

                Point TitlePos = new Point(titleX, m_DrawPositionMgr.GetDrawCenterPos_Title(i).Y);
                // Title values that still do not fit are shortened from the right.
                string TitleTxt =
                    m_StringTableMgr.GetShortString(e, m_PrintTitleList[i].Title,
                        ProperSizeFont, m_DrawPositionMgr.GetMaxWidth_Title(), shortStrExt.Right);
                DrawStringAliLeft(e, TitleTxt, ProperSizeFont, Brushes.Black, TitlePos);
            }
        }
        private void PrintPage_AddInfo(PrintPageEventArgs e)
        {
            if (!HasAddInfoList())
            {
                return;
            }
            PrintPage_ListRect(e, ListType.AddInfoList);
            PrintPage_Header(e, ListType.AddInfoList);
            PrintPage_DataList(e, ListType.AddInfoList);
        }
        private void PrintPage_MainList(PrintPageEventArgs e)
        {
            if (!PrintTypeIsList())
            {
                return;
            }
            // Paragraph-style center-line lists have no grid or header row; only their text is
            // drawn.
            if (m_PrintTypeKind != PrintTypeKind.CenterLine_InputDataList)
            {
                PrintPage_ListRect(e, ListType.MainList);
                PrintPage_Header(e, ListType.MainList);
            }
            PrintPage_DataList(e, ListType.MainList);
        }
        /// <summary>
        /// Draws each column's header text centered at the column's header position.
        /// </summary>
        private void PrintPage_Header(PrintPageEventArgs e, ListType type)
        {
            foreach (int HeaderItem in GetListItemArray(type))
            {
                Point drawDataPos = m_DrawPositionMgr.GetDrawPos_HeaderTxt(HeaderItem, type);
                String DataStr = m_StringTableMgr.GetHeaderText_TableStyle(this, type, HeaderItem);
                DrawString(e, DataStr, m_ListFont, StringAlignment.Center, Brushes.Black, drawDataPos);
            }
        }
        private void PrintPage_DataList(PrintPageEventArgs e, ListType type)
        {
            // The full matrix is built for every page and then shortened. Only rows from the
            // page's start up to its exclusive end are drawn, and the extra table always draws its
            // single row 0.
            string[,] StrList = m_StringTableMgr.CreateStringMatrix(this, type);
            StrList = CreateShortStrMatrix(e, StrList, type);
            Array HeaderItemList = GetListItemArray(type);
            int StartIndex = type == ListType.MainList ? GetStartDataNumber() : 0;
            int EndIndex = type == ListType.MainList ? GetEndDataNumber() : 1;
            for (int i = StartIndex; i < EndIndex; i++)
            {
                foreach (int HeaderItem in HeaderItemList)
                {
                    if (m_PrintTypeKind == PrintTypeKind.CenterLine_InputDataList)
                    {
                        PrintPage_ParagraphStyleList(e, StrList[HeaderItem, i], i, HeaderItem);
                    }
                    else
                    {
                        PrintPage_TableStyleList(e, type, StrList[HeaderItem, i], i, HeaderItem);
                    }
                }
            }
        }

        private void PrintPage_ParagraphStyleList(PrintPageEventArgs e, string str, int i, int HeaderItem)
        {
            // Some items are skipped for rows whose element type does not use them. The
            // ElementType item is drawn without a label beside it.
            if (!m_DrawPositionMgr.ShouldBeDraw(this, InputDataList[i], (CenterLineInputListItem)HeaderItem))
            {
                return;
            }

            Point drawDataPos = m_DrawPositionMgr.GetDrawPos_ParagraphStyleTxt(this, i, (CenterLineInputListItem)HeaderItem);
            StringAlignment alignmentStyle = m_DrawPositionMgr.GetAlignmentStyle_ParagraphStyle((CenterLineInputListItem)HeaderItem);
            DrawString(e, str, m_ListFont, alignmentStyle, Brushes.Black, drawDataPos);

            if (HeaderItem == (int)CenterLineInputListItem.ElementType)
            {
                return;
            }

            String HeaderStr = m_StringTableMgr.GetHeaderText_ParagraphStyle(this, i, HeaderItem);
            Point drawHeaderPos = m_DrawPositionMgr.GetDrawPos_ParagraphStyleHeaderTxt(this, i, (CenterLineInputListItem)HeaderItem);

            DrawString(e, HeaderStr, m_ListFont, StringAlignment.Near, Brushes.Black, drawHeaderPos);
        }

        /// <summary>
        /// Table cells are aligned per column and placed by column, list index and list type.
        /// </summary>
        private void PrintPage_TableStyleList(PrintPageEventArgs e, ListType type, string str, int i, int HeaderItem)
        {
            StringAlignment alignmentStyle = m_DrawPositionMgr.GetAlignmentStyle_TableStyle(HeaderItem, type);
            Point drawDataPos = m_DrawPositionMgr.GetDrawPos_TableStyleTxt(this, HeaderItem, i, type);

            DrawString(e, str, m_ListFont, alignmentStyle, Brushes.Black, drawDataPos);
        }

        /// <summary>
        /// The header fill is drawn before the lines so the lines stay visible on top of it. The
        /// white rectangles come last so they cover grid lines inside brake rows; cell text is
        /// drawn afterwards by the caller, so it remains visible.
        /// </summary>
        private void PrintPage_ListRect(PrintPageEventArgs e, ListType type)
        {
            PrintPage_HeaderRectangle(e, type);
            // The main list uses this page's row count; the extra table has one row.
            int DataNumber = type == ListType.MainList ? m_DataNumberInPage[this.CreatedPageNum] : 1;
            PrintPage_LandscapeLine(e, DataNumber, type);
            PrintPage_PortraitLine(e, DataNumber, type);
            PrintPage_WhiteRectangle(e, DataNumber, type);
        }

        /// <summary>
        /// Fills the header row light gray, from the first header line to the bottom of the last
        /// column's header cell.
        /// </summary>
        private void PrintPage_HeaderRectangle(PrintPageEventArgs e, ListType type)
        {
            int HeaderNumber = GetListItemArray(type).GetLength(0);

            Point headerTopLeft = m_DrawPositionMgr.GetDrawPos_HeaderLine(0, type);
            Point headerBottomRight = m_DrawPositionMgr.GetDrawPos_Line(this, HeaderNumber, 0, type);

            Rectangle headerRectangle = new Rectangle(
                    headerTopLeft.X, headerTopLeft.Y, headerBottomRight.X - headerTopLeft.X, headerBottomRight.Y - headerTopLeft.Y);

            e.Graphics.FillRectangle(Brushes.LightGray, headerRectangle);
        }

        /// <summary>
        /// Draws the line across the header top, one line per data row and the bottom edge of the
        /// frame.
        /// </summary>
        private void PrintPage_LandscapeLine(PrintPageEventArgs e, int TotaldataNum, ListType type) // 横方向の線
        {
            Array HeaderItemList = GetListItemArray(type);
            Point HeaderLineStart = m_DrawPositionMgr.GetDrawPos_HeaderLine(0, type);
            Point HeaderLineEnd = m_DrawPositionMgr.GetDrawPos_HeaderLine(HeaderItemList.GetLength(0), type);
            DrawLine(e, m_BlackPen1, HeaderLineStart, HeaderLineEnd);

            //明細横線描画
            Point DataLineStart;
            Point DataLineEnd;

            for (int i = 0; i < TotaldataNum; i++)
            {
                m_DrawPositionMgr.GetLandScapeStartEndPoint(this, i, type, out DataLineStart, out DataLineEnd);
                DrawLine(e, m_BlackPen1, DataLineStart, DataLineEnd);
            }

            //枠下線描画
            Point FrameLineLeftBottomPoint = m_DrawPositionMgr.GetLeftBottomPoint(TotaldataNum, type);
            Point FrameLineRightBottomPoint = m_DrawPositionMgr.GetRightBottomPoint(this, TotaldataNum, type);
            DrawLine(e, m_BlackPen1, FrameLineLeftBottomPoint, FrameLineRightBottomPoint);
        }

        /// <summary>
        /// Draws one vertical line per column item, then a final line at the right edge from the
        /// header top down to the frame bottom.
        /// </summary>
        private void PrintPage_PortraitLine(PrintPageEventArgs e, int DataNumber, ListType type)
        {
            Point PortraitStart;
            Point PortraitEnd;

            Array HeaderItemList = GetListItemArray(type);
            foreach (int headerItem in HeaderItemList)
            {
                m_DrawPositionMgr.GetPortraitStartEndPoint(headerItem, DataNumber, type, out PortraitStart, out PortraitEnd);
                DrawLine(e, m_BlackPen1, PortraitStart, PortraitEnd);
            }

            PortraitStart = m_DrawPositionMgr.GetDrawPos_HeaderLine(HeaderItemList.GetLength(0), type);
            PortraitEnd = m_DrawPositionMgr.GetRightBottomPoint(this, DataNumber, type);
            DrawLine(e, m_BlackPen1, PortraitStart, PortraitEnd);
        }

        //WhiteRectangle画作成場所
        private void PrintPage_WhiteRectangle(PrintPageEventArgs e, int TotaldataNum, ListType type)
        {
            // Only intermediate-point lists have brake rows. For each row on this page whose X and
            // Y are both null, a white rectangle is drawn from that row's line to the next row's
            // line, inset by the margin. It covers the grid lines inside the row.
            if (m_PrintTypeKind != PrintTypeKind.CenterLine_IntermediatePntList)
            {
                return;
            }
            for (int i = 0; i < TotaldataNum; i++)
            {
                // Page positions become list indexes: position 3 on page 1 with 10 rows per page
                // reads row 13.
                int DataNumber = GetDataNumber(this.CreatedPageNum, i);
                if (CenterLineIntermediatePnt[DataNumber].X != null || CenterLineIntermediatePnt[DataNumber].Y != null)
                {
                    continue;
                }
                Point startPoint, endPoint;
                m_DrawPositionMgr.GetLandScapeStartEndPoint(this, i, type, out startPoint, out endPoint);
                Point startPoint_2, endPoint_2;
                m_DrawPositionMgr.GetLandScapeStartEndPoint(this, i + 1, type, out startPoint_2, out endPoint_2);

                startPoint.X += m_DrawPositionMgr.GetWhiteRectangleMargin();
                startPoint.Y += m_DrawPositionMgr.GetWhiteRectangleMargin();

                endPoint_2.X += -m_DrawPositionMgr.GetWhiteRectangleMargin();
                endPoint_2.Y += -m_DrawPositionMgr.GetWhiteRectangleMargin();

                Rectangle rectangle = new Rectangle(
                    startPoint.X,
                    startPoint.Y,
                    endPoint_2.X - startPoint.X,
                    endPoint_2.Y - startPoint.Y);
                e.Graphics.FillRectangle(Brushes.White, rectangle);
            }
        }
        private void PrintPage_Map(PrintPageEventArgs e)
        {
            // The bitmap is placed at the map position for the orientation and sized by the page
            // scaling factor divided by the DPI factor. An 800-pixel-wide bitmap with scaling 0.5
            // and a factor of 1.25 is drawn 320 units wide.
            Point MapTopLeftPos = m_DrawPositionMgr.GetMapPos(this.Landscape);
            float MapScaling = m_DrawPositionMgr.GetMapScaling(this.Landscape);

            //単位：p
            RectangleF drawplace = new RectangleF(MapTopLeftPos.X, MapTopLeftPos.Y,
                    MapScaling * m_bitmapList[this.CreatedPageNum].Width / DesktopResfor96dpi,
                    MapScaling * m_bitmapList[this.CreatedPageNum].Height / DesktopResfor96dpi);

            // High-quality interpolation is set because the bitmap is resampled to its size on the
            // page.
            e.Graphics.InterpolationMode = InterpolationMode.High;
            e.Graphics.DrawImage(m_bitmapList[this.CreatedPageNum], drawplace);
        }

        private void PrintPage_DrawMapRect(PrintPageEventArgs e)
        {
            // The frame is drawn after the map, so it lies on top of the bitmap's edges.
            Rectangle mapRect = m_DrawPositionMgr.GetMapRect(this.Landscape);

            e.Graphics.DrawRectangle(m_BlackPen1, mapRect);
        }
    }
}
