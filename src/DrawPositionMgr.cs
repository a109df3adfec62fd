/*
 * Supplies the page coordinates, column widths, text alignments and map scales that the print code
 * uses to lay out survey list pages, so the drawing code holds no layout numbers of its own. The
 * constructor calls InitPos, which picks per-column header tables from data.PrintTypeKind: a main
 * table for the tabular list kinds, plus an extra table for XSection_InputDataList only. Every
 * table getter reads these two arrays, so InitPos must have run for the current print kind. Table
 * rows are placed by GetY, which wraps the data index by the page row limit from
 * GetMaximamDataNumber and steps 19 units per row. The input-data list instead uses a paragraph
 * layout: each record takes one row per field, the fields come from fixed draw-order arrays chosen
 * by point type and horizontal input method, and row offsets are summed from the first record on
 * the current page. Title, page number and map placement come from fixed portrait and landscape
 * values.
 */
using System;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    class DrawPositionMgr
    {
        /// <summary>
        /// Centre of the first title line. GetDrawCenterPos_Title moves down 20 units for each
        /// further line, and GetHeaderX centres the cover title on this X of 402.
        /// </summary>
        private readonly Point Pos_1stTitle = new Point(402, 15);
        /// <summary>
        /// Page number anchors: portrait at y 1099 near the page foot, landscape at (590, 750).
        /// GetDrawPos_PageNumber picks one by orientation.
        /// </summary>
        private readonly Point Pos_PageNumberPortrait = new Point(400, 1099);
        /// <summary>
        /// Map frame and map origin for portrait pages. GetMapRect and GetMapPos return them, and
        /// GetMapScaling pairs them with the 0.9 scale.
        /// </summary>
        private readonly Rectangle MapRectPortrait = new Rectangle(40, 145, 720, 945);
        private readonly Point MapPosPortrait = new Point(80, 160);

        /// <summary>
        /// Landscape counterparts of the page number, map frame and map origin. The map scale for
        /// landscape is 0.85.
        /// </summary>
        private readonly Point Pos_PageNumberLandscape = new Point(590, 750);
        private readonly Rectangle MapRectLandscape = new Rectangle(160, 140, 860, 610);
        private readonly Point MapPosLandScape = new Point(175, 144);
        /// <summary>
        /// Rows per page for table lists. GetMaximamDataNumber returns 47 for
        /// XSection_InputDataList and 50 for any other kind, and GetY wraps the data index by that
        /// value. At 19 units per row the last row lands at 132 + 19 × 50 = 1082, or 182 + 19 × 47
        /// = 1075. Both are above the portrait page number at 1099.
        /// </summary>
        private const int MaximamDataNumberCase1 = 50;
        private const int MaximamDataNumberCase2 = 47;
        /// <summary>
        /// Text Y and line Y of every entry in the additional-info table. That table sits above the
        /// main XSection_InputDataList table, whose header line is at 180.
        /// </summary>
        private const int AddInfoHeaderY = 135;     // 行政基準点等測定成果(追加情報)
        /// <summary>
        /// Alignment for paragraph-style values. GetAlignmentStyle_ParagraphStyle reads it through
        /// the integer value of CenterLineInputListItem, so the entry order must follow the enum's
        /// member order, not any draw order. An enum value past the last entry throws
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly StringAlignment[] AlignmentInfo_ParagraphStyle = new StringAlignment[]{
            StringAlignment.Near,		// PointName
            StringAlignment.Far,		// Y
            StringAlignment.Far,		// X
            StringAlignment.Far,        // CumulativeDist
            StringAlignment.Far,        // AngleBp2Ip    
            StringAlignment.Far,        // Dist2Ip    
            StringAlignment.Far,	    // IA
            StringAlignment.Far,        // DistBetw2Ip
            StringAlignment.Far,        // A1    
            StringAlignment.Far,        // Radius    
            StringAlignment.Far,        // A2    
            StringAlignment.Far,        // Type    
            StringAlignment.Far,		// Direction
            StringAlignment.Far,		// Angle
            StringAlignment.Far,		// Length
            StringAlignment.Far,        // R1
            StringAlignment.Far,        // A 
            StringAlignment.Far,        // R2
            StringAlignment.Far,
        };

        #region "入力点 行数・描画する際の描画順序等による描画座標"
        private const int nLinesBetw2Items = 1;
        /// <summary>
        /// Draw-order tables for the paragraph layout, one per horizontal input method and point
        /// type, and GetIntermediateDrawItem picks one. A field's index in the chosen table is its
        /// row within the record, with PointName on row 0. The table's length plus one is the
        /// number of rows the record takes. Example: this table has 4 items, so a start point under
        /// IpCoord takes 5 rows.
        /// </summary>
        private readonly CenterLineInputListItem[] DrawOrder_IpCoord_StartPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.CumulativeDist,
        };
        /// <summary>
        /// IP point under IpCoord: 8 fields, so 9 rows per record. IpPoint records get a table only
        /// under IpCoord and IpAngleDist.
        /// </summary>
        private readonly CenterLineInputListItem[] DrawOrder_IpCoord_IpPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.A1,
            CenterLineInputListItem.Radius,
            CenterLineInputListItem.A2,
            CenterLineInputListItem.Type,
            CenterLineInputListItem.Direction,

        };
        /// <summary>
        /// End points list only the name and coordinates under every method, so each takes 4 rows.
        /// </summary>
        private readonly CenterLineInputListItem[] DrawOrder_IpCoord_EndPntPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
        };
        /// <summary>
        /// Under IpAngleDist the start point also prints the angle and distance to the first IP. It
        /// therefore takes 7 rows instead of the 5 it takes under the other methods.
        /// </summary>
        private readonly CenterLineInputListItem[] DrawOrder_IpAngleDist_StartPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.CumulativeDist,
            CenterLineInputListItem.AngleBp2Ip,
            CenterLineInputListItem.Dist2Ip,
        };
        /// <summary>
        /// Adds IA and DistBetw2Ip after Y and drops Direction. A1, Radius, A2 and Type therefore
        /// sit two rows lower than under IpCoord, and the record takes 10 rows.
        /// </summary>
        private readonly CenterLineInputListItem[] DrawOrder_IpAngleDist_IpPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.IA,
            CenterLineInputListItem.DistBetw2Ip,
            CenterLineInputListItem.A1,
            CenterLineInputListItem.Radius,
            CenterLineInputListItem.A2,
            CenterLineInputListItem.Type,
        };
        private readonly CenterLineInputListItem[] DrawOrder_IpAngleDist_EndPntPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
        };
        /// <summary>
        /// Element-method tables. Line, Curve and Clothoid get tables only here and under
        /// BearingDist. Curve adds Direction and Radius after the coordinates; Clothoid adds
        /// Direction, R1, A and R2.
        /// </summary>
        private readonly CenterLineInputListItem[] DrawOrder_Element_StartPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.CumulativeDist,
        };
        private readonly CenterLineInputListItem[] DrawOrder_Element_Line = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
        };
        private readonly CenterLineInputListItem[] DrawOrder_Element_Curve = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.Direction,
            CenterLineInputListItem.Radius,
        };
        private readonly CenterLineInputListItem[] DrawOrder_Element_Clothoid = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.Direction,
            CenterLineInputListItem.R1,
            CenterLineInputListItem.A,
            CenterLineInputListItem.R2,
        };
        private readonly CenterLineInputListItem[] DrawOrder_Element_EndPntPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
        };
        /// <summary>
        /// BearingDist tables put Angle right after Direction, or right after Y for lines. Radius,
        /// R1 and Length therefore land on different rows than in the Element tables. A clothoid
        /// here lists 8 fields and takes 9 rows.
        /// </summary>
        private readonly CenterLineInputListItem[] DrawOrder_BearingDist_StartPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.CumulativeDist,
        };
        private readonly CenterLineInputListItem[] DrawOrder_BearingDist_Line = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.Angle,
            CenterLineInputListItem.Length,
        };
        private readonly CenterLineInputListItem[] DrawOrder_BearingDist_Curve = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.Direction,
            CenterLineInputListItem.Angle,
            CenterLineInputListItem.Radius,
            CenterLineInputListItem.Length,
        };
        private readonly CenterLineInputListItem[] DrawOrder_BearingDist_ClothoidPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
            CenterLineInputListItem.Direction,
            CenterLineInputListItem.Angle,
            CenterLineInputListItem.R1,
            CenterLineInputListItem.A,
            CenterLineInputListItem.R2,
        };
        private readonly CenterLineInputListItem[] DrawOrder_BearingDist_EndPntPnt = {
            CenterLineInputListItem.PointName,
            CenterLineInputListItem.X,
            CenterLineInputListItem.Y,  
        };
        /// <summary>
        /// One column boundary of a table. LinePos is the top of the vertical line at the column's
        /// left edge, TxtPos is the anchor for the column's text, Alignment is how that text sits
        /// on the anchor, and TxtExt is how over-long text is shortened. Each table ends with an
        /// extra entry whose LinePos is the right edge at x 785. That entry only serves as the next
        /// line for the last column.
        /// </summary>
        internal struct HeaderItemInfo
        {
            internal Point TxtPos;
            internal StringAlignment Alignment;
            internal Point LinePos;
            internal shortStrExt TxtExt;
        };
        #endregion

        /// <summary>
        /// Additional-info table. It is built only for XSection_InputDataList and is null
        /// otherwise. It is read through ListType.AddInfoList and through any ListType other than
        /// MainList.
        /// </summary>
        private HeaderItemInfo[] m_AddInfoHeaderList = null;
        /// <summary>
        /// Main table for the current print kind, or null for kinds that InitHeaderPosInfo has no
        /// case for. Indexing a null table in any header getter throws NullReferenceException.
        /// </summary>
        private HeaderItemInfo[] m_MainHeaderList = null;
        #region "Y座標"
        // 改ページをしていない座標情報
        private const int ListHeaderNormalY = 130;     // その他のヘッダ座標値
        /// <summary>
        /// Header line Y for XSection_InputDataList. It is 50 units below the other kinds and below
        /// the additional-info header at 135.
        /// </summary>
        private const int ListHeaderExY = 180;
        private const int ListTxtMargin = 2;
        // 改ページ時も行との間隔は19
        private const int MarginListY = 19;
        /// <summary>
        /// Vertical step between title lines. Example: title index 2 is centred at y 15 + 2 × 20 =
        /// 55.
        /// </summary>
        private const int HeaderTxtMargin = 20;
        /// <summary>
        /// Paragraph-layout columns: the ElementType label goes at x 250, each field's header name
        /// at 400 and its value at 600. Rows start at y 150 and step by MarginListY.
        /// </summary>
        private const int DrawStartPntPosX = 250;
        private const int DrawHeaderItemPosX = 400;
        private const int DrawItemValuePosX = 600;
        private const int DrawItemY = 150;
        #endregion


        #region "座標値"
        /// <summary>
        /// Widest the cover title may be; GetHeaderX shortens longer titles to this width before
        /// centring them.
        /// </summary>
        private const int MaxTitleWidth = 600;
        private const int RectangleFillMargin = 1;
        /// <summary>
        /// Map scale factors returned by GetMapScaling: 0.9 for portrait and 0.85 for landscape.
        /// </summary>
        private const float MapScalingPortrait = 0.9F;
        private const float MapScalingLandScape = 0.85F;
        #endregion


        #region "Constructor"
        /// <summary>
        /// Builds both header tables at once, so the instance fits only data's PrintTypeKind.
        /// InitPos rebuilds the tables if the instance must serve another print kind.
        /// </summary>
        public DrawPositionMgr(PrintData data)
        {
            InitPos(data);
        }

        internal void InitPos(PrintData data)
        {
            // The two initialisers are independent of each other. Each overwrites only its own
            // array.
            this.InitAddInfoHeaderPosInfo(data);
            this.InitHeaderPosInfo(data);
        }
        #endregion
        #region "Internal Method"
        internal Point GetDrawPos_PageNumber(bool Lanscape)
        {
            if (!Lanscape) return this.Pos_PageNumberPortrait;
            return Pos_PageNumberLandscape;
        }
        internal Point GetDrawCenterPos_Title(int index)
        {
            return new Point(this.Pos_1stTitle.X, this.Pos_1stTitle.Y + DrawPositionMgr.HeaderTxtMargin * index);
        }
        internal int GetMaxWidth_Title()
        {
            return DrawPositionMgr.MaxTitleWidth;
        }
        internal int GetWhiteRectangleMargin()
        {
            return DrawPositionMgr.RectangleFillMargin;
        }
        #endregion


        #region "基本実装のHeader・データ"
        /// <summary>
        /// MainList maps to the main table. AddInfoList and any other value fall through to the
        /// additional-info table, which is null unless the kind is XSection_InputDataList.
        /// </summary>
        private HeaderItemInfo[] GetHeaderItemInfo(ListType type)
        {
            switch (type)
            {
                case ListType.MainList:
                    return m_MainHeaderList;
                case ListType.AddInfoList:
                default:
                    return m_AddInfoHeaderList;
            }
        }
        /// <summary>
        /// Centres the header text between the column's left line and the next line, and takes Y
        /// from TxtPos. Example, Coordinate_List column 1: lines at 280 and 380 give x 330 at y
        /// 132. HeaderIndex must be below the right-edge entry, or the HeaderIndex + 1 lookup runs
        /// past the array.
        /// </summary>
        internal Point GetDrawPos_HeaderTxt(int HeaderIndex, ListType type)
        {
            Point Line1 = this.GetDrawPos_HeaderLine(HeaderIndex, type);
            Point Line2 = this.GetDrawPos_HeaderLine(HeaderIndex + 1, type);
            var itemInfo = this.GetHeaderItemInfo(type);
            return new Point((Line1.X + Line2.X) / 2, itemInfo[HeaderIndex].TxtPos.Y);
        }
        /// <summary>
        /// Returns the column's raw text anchor. For Far columns the anchor sits 5 units left of
        /// the next line (e.g. 375 before 380), so right-aligned values end just inside the cell.
        /// </summary>
        internal Point GetDrawPos_ListTxt(int HeaderIndex, ListType type)
        {
            return this.GetHeaderItemInfo(type)[HeaderIndex].TxtPos;
        }

        /// <summary>
        /// Top of the column's left line at header height. An index equal to the column count gives
        /// the right edge at 785.
        /// </summary>
        internal Point GetDrawPos_HeaderLine(int HeaderIndex, ListType type)
        {
            return this.GetHeaderItemInfo(type)[HeaderIndex].LinePos;
        }

        /// <summary>
        /// Point on the column's left line at the bottom of row DataNumber. The row is wrapped to
        /// the current page through GetY, and GetLandScapeStartEndPoint uses these points for row
        /// separators.
        /// </summary>
        internal Point GetDrawPos_Line(PrintData data, int HeaderIndex, int DataNumber, ListType type)
        {
            Point HeaderPos = this.GetDrawPos_HeaderLine(HeaderIndex, type);
            int Y = this.GetY(data, HeaderPos, DataNumber, type);
            return new Point(HeaderPos.X, Y);
        }
        /// <summary>
        /// Cell width is the distance to the next column's line. Example: Coordinate_List column 0
        /// is 280 − 40 = 240 wide. Its last column is 785 − 700 = 85 wide, measured against the
        /// right-edge entry.
        /// </summary>
        internal int GetMaxWidth(int HeaderIndex, ListType type)
        {
            var HeaderList = this.GetHeaderItemInfo(type);
            return HeaderList[HeaderIndex + 1].LinePos.X - HeaderList[HeaderIndex].LinePos.X;
        }

        internal StringAlignment GetAlignmentStyle_TableStyle(int HeaderIndex, ListType type)
        {
            return this.GetHeaderItemInfo(type)[HeaderIndex].Alignment;
        }
        internal shortStrExt GetShortStrExt(int HeaderIndex, ListType type)
        {
            return this.GetHeaderItemInfo(type)[HeaderIndex].TxtExt;
        }
        /// <summary>
        /// Text anchor for row DataNumber in a column: TxtPos.X with the page-wrapped row Y.
        /// Example, Coordinate_List, DataNumber 52: 52 % 50 + 1 = 3, so y = 132 + 3 × 19 = 189, the
        /// third row of the second page.
        /// </summary>
        internal Point GetDrawPos_TableStyleTxt(PrintData data, int HeaderIndex, int DataNumber, ListType type)
        {
            Point HeaderPos = this.GetDrawPos_ListTxt(HeaderIndex, type);
            int Y = this.GetY(data, HeaderPos, DataNumber, type);
            return new Point(HeaderPos.X, Y);
        }



        /// <summary>
        /// Turns a list-wide data index into an offset below the header. The index modulo the page
        /// limit picks the row on the current page. The +1 moves past the header itself, so the
        /// first row of each page sits one 19-unit step below it. Page breaks are therefore
        /// expected every nMax records.
        /// </summary>
        private int GetY(PrintData data, Point HeaderPos, int DataNumber, ListType type)
        {
            int nMax = GetMaximamDataNumber(data);
            int RelativeNumber = (DataNumber % nMax) + 1;           // 現ページの何行目か
            return HeaderPos.Y + DrawPositionMgr.MarginListY * RelativeNumber;
        }
        /// <summary>
        /// Unlike GetY, this does not wrap DataNumber by the page limit, so callers pass a row
        /// number relative to the current page. The point is the bottom of that row on the first
        /// column's line. Example: header line at 130 and DataNumber 2 give y = 130 + 3 × 19 = 187.
        /// </summary>
        internal Point GetLeftBottomPoint(int DataNumber, ListType type)
        {
            Point Pnt = this.GetDrawPos_HeaderLine(0, type);
            Pnt.Y = Pnt.Y + DrawPositionMgr.MarginListY * (DataNumber + 1);
            return Pnt;
        }
        /// <summary>
        /// Same row bottom as GetLeftBottomPoint, but on the line whose index equals the list's
        /// item count. That line is the right-edge entry when the item array has one element per
        /// column, because each header table has one entry more than it has columns.
        /// </summary>
        internal Point GetRightBottomPoint(PrintData data, int DataNumber, ListType type)
        {
            int Number = data.GetListItemArray(type).GetLength(0);
            Point Pnt = this.GetDrawPos_HeaderLine(Number, type);
            Pnt.Y = Pnt.Y + DrawPositionMgr.MarginListY * (DataNumber + 1);
            return Pnt;
        }
        /// <summary>
        /// Endpoints of a full-width horizontal line under row DataNumber. It runs from the first
        /// column's line to the line at the item count, and both ends use the page-wrapped Y.
        /// </summary>
        internal void GetLandScapeStartEndPoint(PrintData data, int DataNumber, ListType type, out System.Drawing.Point startPnt, out System.Drawing.Point endPoint)
        {
            var Item = data.GetListItemArray(type);
            startPnt = this.GetDrawPos_Line(data, 0, DataNumber, type);
            endPoint = GetDrawPos_Line(data, Item.GetLength(0), DataNumber, type);
        }
        /// <summary>
        /// Vertical column line from the header top at HeaderIndex down to the bottom of row
        /// DataNumber. The bottom comes from GetLeftBottomPoint, so DataNumber is page-relative
        /// here as well.
        /// </summary>
        internal void GetPortraitStartEndPoint(int HeaderIndex, int DataNumber, ListType type, out System.Drawing.Point startPnt, out System.Drawing.Point endPoint)
        {
            endPoint = new Point();
            startPnt = GetDrawPos_HeaderLine(HeaderIndex, type);
            endPoint.X = startPnt.X;
            endPoint.Y = GetLeftBottomPoint(DataNumber, type).Y;
        }
        internal Rectangle GetMapRect(bool LandScape)
        {
            if (!LandScape) return this.MapRectPortrait;
            return this.MapRectLandscape;
        }
        internal Point GetMapPos(bool LandScape)
        {
            if (!LandScape) return this.MapPosPortrait;
            return this.MapPosLandScape;
        }
        internal float GetMapScaling(bool LandScape)
        {
            if (!LandScape) return DrawPositionMgr.MapScalingPortrait;
            return DrawPositionMgr.MapScalingLandScape;
        }

        /// <summary>
        /// 表紙タイトルのX座標を取得する
        /// </summary>
        /// <param name="e"></param>
        /// HeaderPosが中央になるように、HeaderPosの座標値にテキストの横幅の半分を引いた座標値を取得する
        /// <param name="font"></param>
        /// <param name="strTableMgr"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        internal int GetHeaderX(PrintPageEventArgs e, System.Drawing.Font font, StringTableMgr strTableMgr, string str)
        {

            // 表紙の日本語文字列はRIGHTで短縮するため、これに合わせる
            int MaxWidth = GetMaxWidth_Title();
            // Shortens the title from the right to at most 600 units first, so the measured width
            // is the width actually drawn. Example: a 200-unit title centred on x 402 starts at
            // 402 − 100 = 302.
            string str2 = strTableMgr.GetShortString(e, str, font, MaxWidth, shortStrExt.Right);
            int getTxtX = (int)strTableMgr.MeasureString(e, str2, font).Width;
            int pos1stTitleX = GetDrawCenterPos_Title(0).X;
            int headerX = pos1stTitleX - getTxtX / 2;

            return headerX;

        }

        /// <summary>
        /// 実測諸元:ヘッダーのX座標を取得
        /// </summary>
        /// 実測諸元:ヘッダーのX座標を取得
        /// <param name="e"></param>
        /// <param name="font"></param>
        /// <param name="strTableMgr"></param>
        /// <param name="HeaderPosX"></param>
        /// <returns></returns>
        internal int GetTitleX(PrintPageEventArgs e, System.Drawing.Font font, StringTableMgr strTableMgr, int HeaderPosX)
        {
            // Places the value just after the PrintTarget label. The label's measured width, with
            // a trailing space as the gap, is added to HeaderPosX.
            int titleX = (int)strTableMgr.MeasureString(e, strTableMgr.GetTitleItemTxt(TitleItemKind.PrintTarget) + " ", font).Width;

            return HeaderPosX + titleX;
        }

        #endregion

        #region "PrintData.InputDataList：測量データ入力値のリスト"
        internal StringAlignment GetAlignmentStyle_ParagraphStyle(CenterLineInputListItem HeaderItem)
        {
            return AlignmentInfo_ParagraphStyle[(int)HeaderItem];
        }


        /// <summary>
        /// 段落スタイルのテキストの位置を取得する
        /// </summary>
        /// その他のリストタイプと異なり、項目ごとに段落を変えて出力するため、
        /// 段落数に応じてリストに記載するテキスト位置を調整する
        /// <param name="data"></param>
        /// <param name="DataNumber"></param>
        /// <param name="HeaderItem"></param>
        /// <returns></returns>
        internal Point GetDrawPos_ParagraphStyleTxt(PrintData data, int DataNumber, CenterLineInputListItem HeaderItem)
        {
            // Index of the first record on the current page, found by summing the record counts of
            // every page already created. Example: pages holding 8 and 7 records put the current
            // page's first record at index 15.
            int pageHeadSheetNum = 0;
            for (int num = 0; num < data.CreatedPageNum; num++)
            {
                pageHeadSheetNum += data.m_DataNumberInPage[num];
            }
            // Rows used on this page by earlier records. Each record adds its field count plus
            // one, from GetNeedLineNumber. Counting starts at the page's first record, so Y
            // restarts at 150 after each page break.
            int kugiri = 0;
            // 改ページの際に、改ページ前の用紙だけのデータを数えた分を追加する
            for (int i = pageHeadSheetNum; i < DataNumber; i++)
            {
                kugiri += GetNeedLineNumber(data, data.InputDataList[i].pntType);
            }

            // データの順番に段落の区切りがあるため、段落番号を改ページの時中断しないよう
            // DataNumberを使用して計算をしている
            int Number = this.GetParagraphNumber(data, data.InputDataList[DataNumber].pntType, HeaderItem);
            // ElementType labels go in the left column at 250, and every field value goes at 600.
            // Example, Element method: the page starts at record 10, DataNumber is 12, and records
            // 10 and 11 are both Line (3 fields, 4 rows each). Then kugiri is 8 and field Y is
            // index 2, so y = 150 + 10 × 19 = 340.
            Point Pnt = new Point()
            {
                X = HeaderItem == CenterLineInputListItem.ElementType ? DrawStartPntPosX : DrawItemValuePosX,// 属性値
                Y = DrawItemY + (kugiri + Number) * DrawPositionMgr.MarginListY,// 段落追加分を加算する
            };
            return Pnt;
        }
        /// <summary>
        /// The header name shares the value's row but is drawn at x 400.
        /// </summary>
        internal Point GetDrawPos_ParagraphStyleHeaderTxt(PrintData data, int DataNumber, CenterLineInputListItem HeaderItem)
        {
            Point pnt = GetDrawPos_ParagraphStyleTxt(data, DataNumber, HeaderItem);
            pnt.X = DrawHeaderItemPosX;
            return pnt;
        }
        /// <summary>
        /// ElementType is drawn for every record; other fields are drawn only when the record's
        /// draw-order table lists them. The point type and input method must have a table, since
        /// Array.IndexOf throws ArgumentNullException on a null array.
        /// </summary>
        internal bool ShouldBeDraw(PrintData data, CenterLineInputPnt ElementData, CenterLineInputListItem HeaderItem)
        {
            if (HeaderItem == CenterLineInputListItem.ElementType)
            {
                return true;
            }
            CenterLineInputListItem[] list = GetIntermediateDrawItem(data, ElementData.pntType);
            return !(Array.IndexOf(list, HeaderItem) == -1);
        }
        /// <summary>
        /// Row within the record. The ElementType label gets 0, so it shares the first row with
        /// PointName. Any other field gets its index in the draw-order table, or -1 when the table
        /// does not list it.
        /// </summary>
        private int GetParagraphNumber(PrintData data, ElementType ElementType, CenterLineInputListItem HeaderItem)
        {
            if (HeaderItem == CenterLineInputListItem.ElementType)
            {
                return 0;
            }
            CenterLineInputListItem[] list = GetIntermediateDrawItem(data, ElementType);
            return Array.IndexOf(list, HeaderItem);
        }
        /// <summary>
        /// Rows one record occupies: its listed fields plus one more. The extra row stays blank
        /// after the last field, because the ElementType label shares row 0. Example: a BearingDist
        /// curve lists 7 fields and takes 8 rows. A combination with no table makes Count throw
        /// ArgumentNullException.
        /// </summary>
        internal int GetNeedLineNumber(PrintData data, ElementType ElementType)
        {
            return GetIntermediateDrawItem(data, ElementType).Count() + 1;
        }
        /// <summary>
        /// Picks the draw-order table for a point type and the data's horizontal input method. The
        /// ifs all test the same value, so at most one matches. These combinations return null:
        /// Line, Curve and Clothoid under IpCoord or IpAngleDist; IpPoint under BearingDist or
        /// Element; and any point type outside the switch.
        /// </summary>
        private CenterLineInputListItem[] GetIntermediateDrawItem(PrintData data, ElementType ElementType)
        {
            CenterLineInputListItem[] ret = null;
            switch (ElementType)
            {
                case ElementType.startPnt:
                    if (data.HolizontalInputMethod == HorizontalMethod.IpCoord)
                    {
                        ret = DrawOrder_IpCoord_StartPnt;
                    }
                    if (data.HolizontalInputMethod == HorizontalMethod.IpAngleDist)
                    {
                        ret = DrawOrder_IpAngleDist_StartPnt;
                    }
                    if (data.HolizontalInputMethod == HorizontalMethod.BearingDist)
                    {
                        ret = DrawOrder_BearingDist_StartPnt;
                    }
                    if (data.HolizontalInputMethod == HorizontalMethod.Element)
                    {
                        ret = DrawOrder_Element_StartPnt;
                    }
                    break;
                // 要素入力の場合
                case ElementType.Line:
                    if (data.HolizontalInputMethod == HorizontalMethod.BearingDist)
                    {
                        ret = DrawOrder_BearingDist_Line;
                    }
                    if (data.HolizontalInputMethod == HorizontalMethod.Element)
                    {
                        ret = DrawOrder_Element_Line;
                    }
                    break;
                case ElementType.Curve:
                    if (data.HolizontalInputMethod == HorizontalMethod.BearingDist)
                    {
                        ret = DrawOrder_BearingDist_Curve;
                    }
                    if (data.HolizontalInputMethod == HorizontalMethod.Element)
                    {
                        ret = DrawOrder_Element_Curve;
                    }
                    break;
                case ElementType.Clothoid:
                    if (data.HolizontalInputMethod == HorizontalMethod.BearingDist)
                    {
                        ret = DrawOrder_BearingDist_ClothoidPnt;
                    }
                    if (data.HolizontalInputMethod == HorizontalMethod.Element)
                    {
                        ret = DrawOrder_Element_Clothoid;
                    }
                    break;
                case ElementType.EndPnt:
                    if (data.HolizontalInputMethod == HorizontalMethod.IpCoord)
                    {
                        ret = DrawOrder_IpCoord_EndPntPnt;
                    }
                    if (data.HolizontalInputMethod == HorizontalMethod.IpAngleDist)
                    {
                        ret = DrawOrder_IpAngleDist_EndPntPnt;
                    }
                    if (data.HolizontalInputMethod == HorizontalMethod.BearingDist)
                    {
                        ret = DrawOrder_BearingDist_EndPntPnt;
                    }
                    if (data.HolizontalInputMethod == HorizontalMethod.Element)
                    {
                        ret = DrawOrder_Element_EndPntPnt;
                    }
                    break;
                case ElementType.IpPoint:
                    if (data.HolizontalInputMethod == HorizontalMethod.IpCoord)
                    {
                        ret = DrawOrder_IpCoord_IpPnt;
                    }
                    if (data.HolizontalInputMethod == HorizontalMethod.IpAngleDist)
                    {
                        ret = DrawOrder_IpAngleDist_IpPnt;
                    }
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Fills the additional-info table only for XSection_InputDataList, with y 135 for every
        /// text anchor and line. The first column's Near text sits on its own line. Each later
        /// column's Far text ends 5 units left of the next line, e.g. 245 before 250 and 780 before
        /// the 785 edge.
        /// </summary>
        private void InitAddInfoHeaderPosInfo(PrintData data)
        {
            if (data.PrintTypeKind == PrintTypeKind.XSection_InputDataList)
            {
                m_AddInfoHeaderList = new HeaderItemInfo[]
                {
                    new HeaderItemInfo()    // 行政基準点名
                    {
                        TxtPos = new Point(40, DrawPositionMgr.AddInfoHeaderY),
                        Alignment = StringAlignment.Near,
                        LinePos = new Point(40, DrawPositionMgr.AddInfoHeaderY),
                        TxtExt = shortStrExt.Right
                    },
                    new HeaderItemInfo()    // いんちょう
                    {
                        TxtPos = new Point(245, DrawPositionMgr.AddInfoHeaderY),
                        Alignment = StringAlignment.Far,
                        LinePos = new Point(150, DrawPositionMgr.AddInfoHeaderY),
                        TxtExt = shortStrExt.Right
                    },
                    new HeaderItemInfo()   // 基準日
                    {
                        TxtPos = new Point(355, DrawPositionMgr.AddInfoHeaderY),
                        Alignment = StringAlignment.Far,
                        LinePos = new Point(250, DrawPositionMgr.AddInfoHeaderY),
                        TxtExt = shortStrExt.Right
                    },
                    new HeaderItemInfo()   // 成果値
                    {
                        TxtPos = new Point(475, DrawPositionMgr.AddInfoHeaderY),
                        Alignment = StringAlignment.Far,
                        LinePos = new Point(360, DrawPositionMgr.AddInfoHeaderY),
                        TxtExt = shortStrExt.Right
                    },
                    new HeaderItemInfo()   // 精度比等
                    {
                        TxtPos = new Point(595, DrawPositionMgr.AddInfoHeaderY),
                        Alignment = StringAlignment.Far,
                        LinePos = new Point(480, DrawPositionMgr.AddInfoHeaderY),
                        TxtExt = shortStrExt.Right
                    },
                    new HeaderItemInfo()   // 作業規程名
                    {
                        TxtPos = new Point(690, DrawPositionMgr.AddInfoHeaderY),
                        Alignment = StringAlignment.Far,
                        LinePos = new Point(600, DrawPositionMgr.AddInfoHeaderY),
                        TxtExt = shortStrExt.Right
                    },
                    new HeaderItemInfo()   // 機関名
                    {
                        TxtPos = new Point(780, DrawPositionMgr.AddInfoHeaderY),
                        Alignment = StringAlignment.Far,
                        LinePos = new Point(695, DrawPositionMgr.AddInfoHeaderY),
                        TxtExt = shortStrExt.Right
                    },
                    new HeaderItemInfo()   // 右端
                    {
                        TxtPos = new Point(0000, 0000),
                        Alignment = StringAlignment.Center,
                        LinePos = new Point(785, DrawPositionMgr.AddInfoHeaderY),
                        TxtExt = shortStrExt.None
                    },

                    
                };
            }
            else
            {
                // Clearing the field keeps a re-run of InitPos for another kind from leaving the
                // previous kind's table in place.
                m_AddInfoHeaderList = null;
            }
        }
        /// <summary>
        /// Builds the main table for the print kind; kinds without a case leave it null. Text
        /// anchors sit 2 units below the header line (132 for 130, 182 for 180). Near columns put
        /// text on their own line, and Far columns end it 5 units left of the next line. The last
        /// entry in each case is the right edge at 785.
        /// </summary>
        private void InitHeaderPosInfo(PrintData data)
        {
            HeaderItemInfo[] headerList = null;
            switch (data.PrintTypeKind)
            {
                // Six columns. The first is a left column from 40 to 280. Three right-aligned
                // columns follow, each 100 wide, from 280 to 580. Then come two left-aligned
                // columns at 580 (text at 610) and at 700.
                case PrintTypeKind.Coordinate_List:
                    {
                        headerList = new HeaderItemInfo[]
                        {
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(40, 132),
                                Alignment = StringAlignment.Near,
                                LinePos = new Point(40, ListHeaderNormalY),
                                TxtExt = shortStrExt.Left
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(375, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(280, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(475, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(380, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(575, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(480, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(610, 132),
                                Alignment = StringAlignment.Near,
                                LinePos = new Point(580, ListHeaderNormalY),
                                TxtExt = shortStrExt.Left
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(700, 132),
                                Alignment = StringAlignment.Near,
                                LinePos = new Point(700, ListHeaderNormalY),
                                TxtExt = shortStrExt.Left
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(0000, 0000),
                                Alignment = StringAlignment.Center,
                                LinePos = new Point(785, ListHeaderNormalY),
                                TxtExt = shortStrExt.None
                            },
                        };
                    }
                    break;
                // Six columns. The first is not shortened (TxtExt None). Four right-aligned
                // columns follow, each 100 wide, from 250 to 650. The last column is 785 − 650 =
                // 135 wide.
                case PrintTypeKind.CenterLine_IntermediatePntList:
                    {
                        headerList = new HeaderItemInfo[]
                        {
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(40, 132),
                                Alignment = StringAlignment.Near,
                                LinePos = new Point(40, ListHeaderNormalY),
                                TxtExt = shortStrExt.None
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(345, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(250, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(445, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(350, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(545, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(450, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(645, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(550, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(780, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(650, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(0000, 0000),
                                Alignment = StringAlignment.Center,
                                LinePos = new Point(785, ListHeaderNormalY),
                                TxtExt = shortStrExt.None
                            },
                        };
                    }
                    break;
                // Eight columns. The first is 80 wide (40 to 120). Column 2 starts at 220 with
                // Near text between right-aligned neighbours, and the rest run right-aligned to
                // the 785 edge.
                case PrintTypeKind.Profile_List:
                    {
                        headerList = new HeaderItemInfo[]
                        {
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(40, 132),
                                Alignment = StringAlignment.Near,
                                LinePos = new Point(40, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(215, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(120, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(220, 132),
                                Alignment = StringAlignment.Near,
                                LinePos = new Point(220, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(410, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(320, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(510, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(415, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(610, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(515, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(695, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(615, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(780, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(700, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(0000, 0000),
                                Alignment = StringAlignment.Center,
                                LinePos = new Point(785, ListHeaderNormalY),
                                TxtExt = shortStrExt.None
                            },
                        };
                    }
                    break;
                // Three columns: a name column at 40, a wide Near column from 220 to 600, and a
                // right-aligned column whose text ends at 780.
                case PrintTypeKind.XSection_AllDataList:
                    {
                        headerList = new HeaderItemInfo[]
                        {
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(40, 132),
                                Alignment = StringAlignment.Near,
                                LinePos = new Point(40, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(220,132),
                                Alignment = StringAlignment.Near,
                                LinePos = new Point(220, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(780, 132),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(600, ListHeaderNormalY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(0000, 0000),
                                Alignment = StringAlignment.Center,
                                LinePos = new Point(785, ListHeaderNormalY),
                                TxtExt = shortStrExt.None
                            },
                        };
                    }
                    break;
                // Starts at y 180, below the additional-info header at 135 that only this kind
                // builds. Pages for this kind hold 47 rows instead of 50.
                case PrintTypeKind.XSection_InputDataList:
                    {
                        headerList = new HeaderItemInfo[]
                        {
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(40, 182),
                                Alignment = StringAlignment.Near,
                                LinePos = new Point(40, ListHeaderExY),
                                TxtExt = shortStrExt.None
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(150, 182),
                                Alignment = StringAlignment.Near,
                                LinePos = new Point(150, ListHeaderExY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(455, 182),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(320, ListHeaderExY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(575, 182),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(460, ListHeaderExY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(680, 182),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(580, ListHeaderExY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(780, 182),
                                Alignment = StringAlignment.Far,
                                LinePos = new Point(685, ListHeaderExY),
                                TxtExt = shortStrExt.Right
                            },
                            new HeaderItemInfo()
                            {
                                TxtPos = new Point(0000, 0000),
                                Alignment = StringAlignment.Center,
                                LinePos = new Point(785, ListHeaderExY),
                                TxtExt = shortStrExt.None
                            },
                        };
                    }
                    break;
            }

            m_MainHeaderList = headerList;

        }
        internal int GetMaximamDataNumber(PrintData data)
        {
            int Max;
            if (data.PrintTypeKind == PrintTypeKind.XSection_InputDataList)
                Max = DrawPositionMgr.MaximamDataNumberCase2;
            else
                Max = DrawPositionMgr.MaximamDataNumberCase1;
            return Max;
        }
        #endregion
    }
}
