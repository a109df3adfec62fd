// 表示文字列の作成
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.App.Properties;
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.DBManager;
    using ObveDex.Mobile.UIParts;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;

    /// <summary>
    /// 表示文字列管理クラス
    /// </summary>
    /// <remarks>表示文字列の作成を行う</remarks>
    public class StringTableMgr
    {
        #region 表定義

        /// <summary>
        /// タイトルの文字列の定義
        /// </summary>
        private string[] TitleItem =
        {
            Resources.DataCenterName,
            Resources.RoadName,
            Resources.InputWay,
            Resources.LayerName,
            Resources.XSectionNameExt,
            Resources.PrintTarget,
            Resources.ZoomPer
        };

        /// <summary>
        /// 印刷種別の文字列の定義
        /// </summary>
        private string[] PrintTypeDetail =
        {
            Resources.CoordinateList,
            Resources.CoordinateMap,
            Resources.CenterInputList,
            Resources.CenterPoleList,
            Resources.CenterMap,
            Resources.ProfileList,
            Resources.XSectionAllList,
            Resources.XSectionInputDataList,
            Resources.XSectionMap
        };

        /// <summary>
        /// 座標一覧ヘッダ（X、Y、Z指定）
        /// </summary>
        private string[] CoordinateHeaderXYZ =
        {
            Resources.PointName,
            Resources.X,
            Resources.Y,
            Resources.Z,
            Resources.Attribute,
            Resources.PointType
        };

        /// <summary>
        /// 座標一覧ヘッダ（N、E、Z指定）
        /// </summary>
        private string[] CoordinateHeaderNEZ =
        {
            Resources.PointName,
            Resources.N,
            Resources.E,
            Resources.Z,
            Resources.Attribute,
            Resources.PointType
        };

        /// <summary>
        /// 座標一覧ヘッダ（Z、X、Y指定）
        /// </summary>
        private string[] CoordinateHeaderZXY =
        {
            Resources.PointName,
            Resources.Z,
            Resources.X,
            Resources.Y,
            Resources.Attribute,
            Resources.PointType
        };

        /// <summary>
        /// 座標一覧ヘッダ（Z、N、E指定）
        /// </summary>
        private string[] CoordinateHeaderZNE =
        {
            Resources.PointName,
            Resources.Z,
            Resources.N,
            Resources.E,
            Resources.Attribute,
            Resources.PointType
        };

        /// <summary>
        /// 中心線確定間隔点リストヘッダ（X,Y指定）
        /// </summary>
        private string[] InterMediateHeaderXYZ =
        {
            Resources.PointName,
            Resources.CumulativeDist,
            Resources.X,
            Resources.Y,
            Resources.Z,
            Resources.TangentAngle
        };

        /// <summary>
        /// 中心線確定間隔点リストヘッダ（N,E指定）
        /// </summary>
        private string[] InterMediateHeaderNEZ =
        {
            Resources.PointName,
            Resources.CumulativeDist,
            Resources.N,
            Resources.E,
            Resources.Z,
            Resources.TangentAngle
        };

        /// <summary>
        /// 縦断ヘッダ
        /// </summary>
        private string[] ProfileHeader =
        {
            Resources.PointName,
            Resources.CumulativeDist,
            Resources.PVIType,
            Resources.PH,
            Resources.VCL,
            Resources.VCR,
            Resources.FrontSlope,
            Resources.RearSlope
        };

        /// <summary>
        /// 全展開横断ヘッダ
        /// </summary>
        private string[] AllxSectionHeader =
        {
            Resources.XSectionName,
            Resources.BuildForm,
            Resources.CumulativeDist
        };

        /// <summary>
        /// 横断入力データヘッダ
        /// </summary>
        private string[] xSectionAddInfoHeaderXYZ =
        {
            Resources.XSectionName,
            Resources.CumulativeDist,
            Resources.CenterlineX,
            Resources.CenterlineY,
            Resources.CenterlineZ,
            Resources.DiffXY_CL,
            Resources.DiffZ_CL,
        };

        /// <summary>
        /// Same seven columns as the XYZ add-info header, but with N/E centerline labels.
        /// GetHeaderText_TableStyle picks this array when DspLabel is nonzero. Its entries must
        /// stay aligned with the seven cells CreateStringMatrix_AddInfo fills: name, distance,
        /// three coordinates, CL length and CL height.
        /// </summary>
        private string[] xSectionAddInfoHeaderNEZ =
        {
            Resources.XSectionName,
            Resources.CumulativeDist,
            Resources.CenterlineN,
            Resources.CenterlineE,
            Resources.CenterlineZ,
            Resources.DiffXY_CL,
            Resources.DiffZ_CL,
        };

        /// <summary>
        /// 横断入力データヘッダ
        /// </summary>
        private string[] xSectionInputHeader =
        {
            Resources.ComposedPointName,
            Resources.XSectInputWay,
            Resources.Width,
            Resources.SlopePer,
            Resources.DiffHeight,
            Resources.Slope,
        };

        /// <summary>
        /// 横断待車線情報ヘッダ
        /// </summary>
        private string[] xSectionLineHeader =
        {
            Resources.LeftOrRight,
            Resources.LineNo,
            Resources.Width,
            Resources.DiffHeight,
        };

        /// <summary>
        /// Labels for the centerline input list. Each ends in " = " so a value can follow on the
        /// same line in paragraph style. Index 0 is blank because column 0 of
        /// CreateStringMatrix_InputDataList holds the row number and element type. Each position
        /// must match the column index used there, so inserting an entry shifts every later column.
        /// </summary>
        private string[] CenterLineInputHeaderXY =
        {
            "",
            Resources.PointName + " = ",     // Bp
            Resources.X + " = ",
            Resources.Y + " = ",
            Resources.Direction + " = ",
            Resources.Radius + " = ",        // R 
            Resources.StartRaduis + " = ",   // R
            Resources.A + " = ",
            Resources.EndRaduis + " = ",     // R
            Resources.Angle + " = ",
            Resources.Length + " = ",
            Resources.StartAddtionalDist + " = ",  // SubLen
            Resources.A1 + " = ",            // LS Start Parameter
            Resources.A2 + " = ",            // LS End Parameter
            Resources.IpType + " = ",        // IP Type
            Resources.AngleBp2Ip + " = ",    // Angle BpToIp
            Resources.Dist2Ip + " = ",       // Bp Dist IP
            Resources.DistBetw2Ip + " = ",   // Bp Dist IP
            Resources.IA + " = ",            // Angle IA
        };

        /// <summary>
        /// NE counterpart of the XY table. It must keep exactly the same length and order, because
        /// DspLabel alone decides which of the two arrays a header index is read from.
        /// </summary>
        private string[] CenterLineInputHeaderNE =
        {
            "",
            Resources.PointName + " = ",     // Bp
            Resources.N + " = ",
            Resources.E + " = ",
            Resources.Direction + " = ",
            Resources.Radius + " = ",        // R 
            Resources.StartRaduis + " = ",   // R
            Resources.A + " = ",
            Resources.EndRaduis + " = ",     // R
            Resources.Angle + " = ",
            Resources.Length + " = ",
            Resources.StartAddtionalDist + " = ",  // SubLen
            Resources.A1 + " = ",            // LS Start Parameter
            Resources.A2 + " = ",            // LS End Parameter
            Resources.IpType + " = ",        // IP Type
            Resources.AngleBp2Ip + " = ",    // Angle BpToIp
            Resources.Dist2Ip + " = ",       // Bp Dist IP
            Resources.DistBetw2Ip + " = ",   // Bp Dist IP
            Resources.IA + " = ",            // Angle IA
        };

        /// <summary>
        /// Indexed by the integer value of a profile point's PVILineType, so entry 0 is printed for
        /// value 0 and entry 1 for value 1.
        /// </summary>
        private string[] PVILineType =
        {
            Resources.StraightLine,
            Resources.CurveLine
        };

        /// <summary>
        /// GetxSectionInputWayTxt indexes this array by the integer value of SlopeType. The leading
        /// blank entry makes value 0 print as empty text, and the other five entries must follow
        /// the enum's order.
        /// </summary>
        private string[] xSectionInputWay =
        {
            "",
            Resources.SlopeType_PercentWidth,
            Resources.SlopeType_RateHeight,
            Resources.SlopeType_WidthHeight,
            Resources.SlopeTypeWidth2D,
            Resources.SlopeType_WidthRate
        };

        /// <summary>
        /// Indexed by HorizontalMethod in GetCenterLineInputMethodTxt, so the entry order must
        /// match the enum's integer values.
        /// </summary>
        private string[] CenterLineInputMethod =
        {
            Resources.IPCoord,
            Resources.IPAngDist,
            Resources.BearingDist,
            Resources.Element
        };

        /// <summary>
        /// Indexed by the element type of each centerline input row. The label is appended after
        /// the row counter in the first column of that list.
        /// </summary>
        private string[] CenterLineElementType =
        {
            Resources.Line,
            Resources.Curve,
            Resources.Clothoid,
            Resources.StartPoint,
            Resources.EndPoint,
            Resources.IPPoint
        };

        /// <summary>
        /// Indexed by DirectionType. A null direction never reaches this table, because
        /// GetCenterLineDirectionTypeTxt returns the undefined label first.
        /// </summary>
        private string[] CenterLineDirectionType =
        {
            Resources.DirectionRight,
            Resources.DirectionLeft
        };

        /// <summary>
        /// Indexed by IPType to fill the IP type column of the centerline input list.
        /// </summary>
        private string[] CenterLineIpType =
        {
           Resources.NormalIP,
           Resources.HearPin
        };

        /// <summary>
        /// Indexed by LocationType. The first entry is the Empty resource, so value 0 prints as
        /// that resource.
        /// </summary>
        private string[] xSectionLocationType =
        {
            Resources.Empty,
            Resources.Left,
            Resources.Center,
            Resources.Right
        };

        #endregion 表定義

        #region タイトル部

        /// <summary>
        /// タイトルアイテム文字列取得
        /// </summary>
        /// <param name="itemKind"></param>
        /// <returns></returns>
        internal string GetTitleItemTxt(TitleItemKind itemKind)
        {
            // The cast uses the TitleItemKind value directly as the index. Values must run from 0
            // to 6 in TitleItem's order, and anything outside that range throws
            // IndexOutOfRangeException.
            return TitleItem[(int)itemKind];
        }

        /// <summary>
        /// 印刷種類文字列取得
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        internal string GetPrintTypeDetailTxt(PrintTypeKind kind)
        {
            // The PrintTypeKind value is used directly as an index into PrintTypeDetail's nine
            // entries, so the enum order must match the array order.
            return PrintTypeDetail[(int)kind];
        }

        /// <summary>
        /// 中心線IP種別文字列取得
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetCenterLineIpTypeTxt(IPType type)
        {
            // Direct lookup from the enum value into CenterLineIpType; an IPType value outside the
            // array's range throws.
            return CenterLineIpType[(int)type];
        }

        /// <summary>
        /// 横断処理方法文字列取得
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetxSectionInputWayTxt(SlopeType type)
        {
            // A SlopeType of 0 returns the leading blank entry of xSectionInputWay.
            return xSectionInputWay[(int)type];
        }

        /// <summary>
        /// 横断処理方法文字列取得
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetxSectionLocationTypeTxt(LocationType type)
        {
            // Returns the location label by using the LocationType value directly as the index
            // into xSectionLocationType.
            return xSectionLocationType[(int)type];
        }

        /// <summary>
        /// 中心線入力方法文字列取得
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal string GetCenterLineInputMethodTxt(HorizontalMethod? method)
        {
            // A missing input method gives an empty string rather than a label, so callers can
            // print the result without a null check.
            if (method == null)
            {
                return string.Empty;
            }

            return CenterLineInputMethod[(int)method];
        }

        /// <summary>
        /// 中心線csv用 sl文字変換
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetCenterLineDirectionTypeTxt(DirectionType? direction)
        {
            // A null direction prints as the undefined label instead of being looked up in the
            // table.
            if (direction == null)
            {
                return Resources.Undefineded;
            }

            return CenterLineDirectionType[(int)direction];
        }

        /// <summary>
        /// 中心線要素名取得
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetCenterLineElementTypeTxt(ElementType Element)
        {
            // Direct lookup by the element type's integer value; the order of
            // CenterLineElementType must match that enum.
            return CenterLineElementType[(int)Element];
        }

        /// <summary>
        /// 一覧ヘッダ部の文字列作成
        /// </summary> 
        /// <remarks>表印刷時の1行目のヘッダ部分の文字列配列を作成する</remarks>
        /// <param name="type">印刷リスト種別</param>
        /// <param name="HeaderItem">項目No</param>
        /// <returns>ヘッダ部の文字列</returns>
        internal string GetHeaderText_TableStyle(PrintData data, ListType type, int HeaderItem)
        {
            // Starts empty so that any print kind the switch below does not handle returns an
            // empty header instead of null.
            string strResult = "";
            PrintTypeKind kind = data.PrintTypeKind;
            // The list type is checked before the print kind, so the add-info list always gets the
            // add-info headers, whatever PrintTypeKind is set to.
            if (type == ListType.AddInfoList)
            {
                // DspLabel only chooses the axis labels: 0 gives X/Y labels and any other value
                // gives N/E labels. The order in which the values fill the cells is set
                // separately, by Order, in the matrix builders.
                if (data.DspLabel == 0)
                {
                    strResult = xSectionAddInfoHeaderXYZ[HeaderItem];
                }
                else
                {
                    strResult = xSectionAddInfoHeaderNEZ[HeaderItem];
                }

                return strResult;
            }

            switch (kind)
            {
                case PrintTypeKind.Coordinate_List:
                    // Two flags combine into four coordinate headers. DspLabel chooses X/Y or N/E
                    // labels. CoordListOrder 0 puts the horizontal pair before Z, as in name, X,
                    // Y, Z; any other value puts Z first, as in name, Z, X, Y. These orders must
                    // agree with the columns written by CreateStringMatrix_CoordList.
                    if (data.DspLabel == 0)
                    {
                        if (data.CoordListOrder == 0)
                        {
                            strResult = CoordinateHeaderXYZ[HeaderItem];
                        }
                        else
                        {
                            strResult = CoordinateHeaderZXY[HeaderItem];
                        }
                    }
                    else
                    {
                        if (data.CoordListOrder == 0)
                        {
                            strResult = CoordinateHeaderNEZ[HeaderItem];
                        }
                        else
                        {
                            strResult = CoordinateHeaderZNE[HeaderItem];
                        }
                    }

                    break;

                // Both centerline input label tables have nineteen entries, one for each column
                // that CreateStringMatrix_InputDataList writes, so HeaderItem can run from 0 to
                // 18.
                case PrintTypeKind.CenterLine_InputDataList:
                    if (data.DspLabel == 0)
                    {
                        strResult = CenterLineInputHeaderXY[HeaderItem];
                    }
                    else
                    {
                        strResult = CenterLineInputHeaderNE[HeaderItem];
                    }
                    // In element input mode the point-name column is relabelled as an element
                    // point name. The test compares HeaderItem with
                    // CenterLineInputListItem.PointName, so it follows that enum's index rather
                    // than a literal number.
                    if (data.HolizontalInputMethod == HorizontalMethod.Element && HeaderItem == (int)CenterLineInputListItem.PointName)
                    {
                        strResult = Resources.ElementPointName + " = ";
                    }

                    break;

                // The intermediate-point headers have six columns: name, cumulative distance, two
                // horizontal coordinates, level and tangent angle. Only the horizontal labels
                // change with DspLabel.
                case PrintTypeKind.CenterLine_IntermediatePntList:
                    if (data.DspLabel == 0)
                    {
                        strResult = InterMediateHeaderXYZ[HeaderItem];
                    }
                    else
                    {
                        strResult = InterMediateHeaderNEZ[HeaderItem];
                    }
                    break;

                // The profile, all-section and cross-section input headers each have a single
                // label set, with no X/Y versus N/E variant.
                case PrintTypeKind.Profile_List:
                    strResult = ProfileHeader[HeaderItem];
                    break;

                case PrintTypeKind.XSection_AllDataList:
                    strResult = AllxSectionHeader[HeaderItem];
                    break;

                case PrintTypeKind.XSection_InputDataList:
                    strResult = xSectionInputHeader[HeaderItem];
                    break;
            }

            return strResult;
        }

        /// <summary>
        /// 一覧ヘッダ部の文字列作成
        /// </summary> 
        /// <remarks>パラグラフスタイルでの印刷時の文字列配列を作成する</remarks>
        /// <param name="data">印刷データ</param>
        /// <param name="DataNumber">リストの番号</param>
        /// <param name="HeaderItem">項目No</param>
        /// <returns>ヘッダ部の文字列</returns>
        internal string GetHeaderText_ParagraphStyle(PrintData data, int DataNumber, int HeaderItem)
        {
            string strResult = "";

            // Paragraph style reads from the centerline input label tables only, so it serves the
            // centerline input list whatever the print kind is.
            if (data.DspLabel == 0)
            {
                strResult = CenterLineInputHeaderXY[HeaderItem];
            }
            else
            {
                strResult = CenterLineInputHeaderNE[HeaderItem];
            }

            // Unlike the table style, this swaps in the element-point label only when DataNumber
            // is not 0. With Element input, DataNumber 0 gives the ordinary point-name label and
            // DataNumber 1 gives the ElementPointName label.
            if (data.HolizontalInputMethod == HorizontalMethod.Element && HeaderItem == (int)CenterLineInputListItem.PointName && DataNumber != 0)
            {
                strResult = Resources.ElementPointName + " = ";
            }

            return strResult;
        }

        #endregion タイトル部

        #region 一覧の文字列配列作成

        /// <summary>
        /// 文字列配列を作成
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        internal string[,] CreateStringMatrix(PrintData data, ListType type)
        {
            // The length of the header array sets the number of columns. Every matrix built here
            // is indexed as [column, row], so the header index selects the first dimension.
            System.Array HeaderArray = data.GetListItemArray(type);
            string[,] stringListMatrix = null;

            // Any list type other than AddInfoList and MainList falls through, and the method
            // returns null.
            switch (type)
            {
                case ListType.AddInfoList:
                    stringListMatrix = CreateStringMatrix_AddInfo(data, HeaderArray);
                    break;

                case ListType.MainList:
                    stringListMatrix = CreateStringMatrix_MainList(data, HeaderArray);
                    break;
            }

            return stringListMatrix;
        }

        /// <summary>
        /// 2次元目の文字列配列を作成：付加情報リスト
        /// </summary>
        /// <param name="data"></param>
        /// <param name="HeaderArray"></param>
        /// <returns></returns>
        private string[,] CreateStringMatrix_AddInfo(PrintData data, System.Array HeaderArray)
        {
            // The cross section shown is the one mapped to the page being created. CreatedPageNum
            // must therefore index a valid entry of XSectionNumberList before this is called.
            int no = data.XSectionNumberList[data.CreatedPageNum];

            // The matrix has a single row, and cells 0 to 6 of the first dimension are filled to
            // match the seven add-info header labels: name, distance, three coordinates, CL length
            // and CL height.
            string[,] stringListMatrix = new string[HeaderArray.GetLength(0), 1];

            // 横断名称
            stringListMatrix[0, 0] = data.AllXSectionList[no].XSectionName;
            // 距離標
            stringListMatrix[1, 0] = AppResources.ToString(data.AllXSectionList[no].CumulativeDist, false);

            // CL-CL長
            stringListMatrix[5, 0] = AppResources.ToString(data.AllXSectionList[no].XSection.CenterComposedPoint.CLLength, false);
            // CL-FH
            stringListMatrix[6, 0] = AppResources.ToString(data.AllXSectionList[no].XSection.CenterComposedPoint.Height, false);

            // Order decides which stored coordinate goes into the first two coordinate cells: 0
            // writes N then E, and any other value writes E then N. Z stays in the third cell in
            // both cases.
            if (data.Order == 0)
            {
                // CL X
                stringListMatrix[2, 0] = AppResources.ToString(data.AllXSectionList[no].XSection.CenterCoordinate.N, false);
                // CL Y
                stringListMatrix[3, 0] = AppResources.ToString(data.AllXSectionList[no].XSection.CenterCoordinate.E, false);
                // CL Z
                stringListMatrix[4, 0] = AppResources.ToString(data.AllXSectionList[no].XSection.CenterCoordinate.Z, false);
            }
            else
            {
                // CL N
                stringListMatrix[2, 0] = AppResources.ToString(data.AllXSectionList[no].XSection.CenterCoordinate.E, false);
                // CL E
                stringListMatrix[3, 0] = AppResources.ToString(data.AllXSectionList[no].XSection.CenterCoordinate.N, false);
                // CL Z
                stringListMatrix[4, 0] = AppResources.ToString(data.AllXSectionList[no].XSection.CenterCoordinate.Z, false);
            }

            return stringListMatrix;
        }

        /// <summary>
        /// 2次元目の文字列配列を作成
        /// </summary>
        /// <param name="data"></param>
        /// <param name="HeaderArray"></param>
        /// <returns></returns>
        private string[,] CreateStringMatrix_MainList(PrintData data, System.Array HeaderArray)
        {
            // The row count comes from the main list count. Each builder for a print kind fills
            // this matrix in place and returns the same array.
            int RowCount = data.GetListCount(ListType.MainList);
            string[,] stringListMatrix = new string[HeaderArray.GetLength(0), RowCount];

            // For a print kind not listed here, the matrix comes back at full size with every cell
            // null.
            switch (data.PrintTypeKind)
            {
                case PrintTypeKind.Coordinate_List:
                    stringListMatrix = CreateStringMatrix_CoordList(data, stringListMatrix);
                    break;

                case PrintTypeKind.CenterLine_InputDataList:
                    stringListMatrix = CreateStringMatrix_InputDataList(data, stringListMatrix);
                    break;

                case PrintTypeKind.CenterLine_IntermediatePntList:
                    stringListMatrix = CreateStringMatrix_IntermediatePntList(data, stringListMatrix);
                    break;

                case PrintTypeKind.Profile_List:
                    stringListMatrix = CreateStringMatrix_ProfileList(data, stringListMatrix);
                    break;

                case PrintTypeKind.XSection_AllDataList:
                    stringListMatrix = CreateStringMatrix_AllXSectionList(data, stringListMatrix);
                    break;

                case PrintTypeKind.XSection_InputDataList:
                    stringListMatrix = CreateStringMatrix_XSectionInputList(data, stringListMatrix);
                    break;
            }

            return stringListMatrix;
        }

        /// <summary>
        /// 2次元目の文字列配列を作成：座標リスト
        /// </summary>
        /// <param name="data"></param>
        /// <param name="stringListMatrix"></param>
        /// <returns></returns>
        private string[,] CreateStringMatrix_CoordList(PrintData data, string[,] stringListMatrix)
        {
            for (int i = 0; i < data.GetListCount(ListType.MainList); i++)
            {
                // 点名
                stringListMatrix[0, i] = data.CoordinateList[i].PointName;
                // コード
                stringListMatrix[4, i] = data.CoordinateList[i].PointCode;
                // 点種
                stringListMatrix[5, i] = GetPointTypeTxt(data.CoordinateList[i].Type);

                // The two flags give four layouts for columns 1 to 3 of each row. CoordListOrder 0
                // with Order 0 gives N, E, Z. CoordListOrder 0 with another Order gives E, N, Z.
                // Another CoordListOrder with Order 0 gives Z, N, E. Otherwise the columns are Z,
                // E, N. Columns 0, 4 and 5 are the same in all four cases.
                if (data.CoordListOrder == 0) // X,Y,Z
                {
                    if (data.Order == 0)
                    {
                        // X
                        stringListMatrix[1, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.N, false);
                        // Y
                        stringListMatrix[2, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.E, false);
                        // Z
                        stringListMatrix[3, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.Z, false);
                    }
                    else
                    {
                        // X
                        stringListMatrix[1, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.E, false);
                        // Y
                        stringListMatrix[2, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.N, false);
                        // Z
                        stringListMatrix[3, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.Z, false);
                    }
                }
                else if (data.Order == 0)
                {
                    // Z
                    stringListMatrix[1, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.Z, false);
                    // X
                    stringListMatrix[2, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.N, false);
                    // Y
                    stringListMatrix[3, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.E, false);
                }
                else
                {
                    // Z
                    stringListMatrix[1, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.Z, false);
                    // Y
                    stringListMatrix[2, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.E, false);
                    // X
                    stringListMatrix[3, i] = AppResources.ToString(data.CoordinateList[i].Coordinate.N, false);
                }
            }

            return stringListMatrix;
        }

        /// <summary>
        /// 2次元目の文字列配列を作成：中心線入力
        /// </summary>
        /// <param name="data"></param>
        /// <param name="stringListMatrix"></param>
        /// <returns></returns>
        private string[,] CreateStringMatrix_InputDataList(PrintData data, string[,] stringListMatrix)
        {
            // GetListCount is read again on each pass, and it must not exceed the length of
            // InputDataList or the matrix's row count. Column 0 joins a one-based counter to the
            // element label, so the first row reads "1:  " followed by that row's element type
            // text.
            for (int i = 0; i < data.GetListCount(ListType.MainList); i++)
            {
                // 項目番号
                stringListMatrix[0, i] = (i + 1) + ":  " + GetCenterLineElementTypeTxt(data.InputDataList[i].pntType);
                // Bp名
                stringListMatrix[1, i] = data.InputDataList[i].PointName;
                // 回転方向
                stringListMatrix[4, i] = GetCenterLineDirectionTypeTxt(data.InputDataList[i].directionType);
                // Radius
                stringListMatrix[5, i] = AppResources.ToString(data.InputDataList[i].Radius, false);
                // R始値
                stringListMatrix[6, i] = AppResources.ToString(data.InputDataList[i].Radius1, false);
                // A
                stringListMatrix[7, i] = AppResources.ToString(data.InputDataList[i].A, false);
                // R終値
                stringListMatrix[8, i] = AppResources.ToString(data.InputDataList[i].Radius2, false);
                // Angle
                stringListMatrix[9, i] = AppResources.ToString(data.InputDataList[i].TangentAngle);
                // 要素長
                stringListMatrix[10, i] = AppResources.ToString(data.InputDataList[i].Length, false);
                // 追加距離
                stringListMatrix[11, i] = AppResources.ToString(data.InputDataList[i].CumulativeDist, false);
                // A1
                stringListMatrix[12, i] = AppResources.ToString(GetNormalDistance((Distance?)data.InputDataList[i].A1), false);
                // A2
                stringListMatrix[13, i] = AppResources.ToString(GetNormalDistance((Distance?)data.InputDataList[i].A2), false);

                // IP種類
                stringListMatrix[14, i] = GetCenterLineIpTypeTxt(data.InputDataList[i].Type);
                // Angle BpToIp
                stringListMatrix[15, i] = AppResources.ToString(data.InputDataList[i].AngleBp2Ip);
                // Bp Dist IP
                stringListMatrix[16, i] = AppResources.ToString(data.InputDataList[i].Dist2Ip, false);
                // Bp Dist IP
                stringListMatrix[17, i] = AppResources.ToString(data.InputDataList[i].DistBetw2Ip, false);
                // Angle IA
                stringListMatrix[18, i] = AppResources.ToString(data.InputDataList[i].IA);

                // Order 0 writes X then Y into columns 2 and 3, and any other value swaps them.
                // The header labels above those cells are still chosen by DspLabel alone.
                if (data.Order == 0)
                {
                    // X
                    stringListMatrix[2, i] = AppResources.ToString(data.InputDataList[i].X, false);
                    // Y
                    stringListMatrix[3, i] = AppResources.ToString(data.InputDataList[i].Y, false);
                }
                else
                {
                    // Y
                    stringListMatrix[2, i] = AppResources.ToString(data.InputDataList[i].Y, false);
                    // X
                    stringListMatrix[3, i] = AppResources.ToString(data.InputDataList[i].X, false);
                }
            }

            return stringListMatrix;
        }

        /// <summary>
        /// 2次元目の文字列配列を作成：中心線確定間隔リスト
        /// </summary>
        /// <param name="data"></param>
        /// <param name="stringListMatrix"></param>
        /// <returns></returns>
        private string[,] CreateStringMatrix_IntermediatePntList(PrintData data, string[,] stringListMatrix)
        {
            // The first column is written for every row. Distance, coordinates, level and tangent
            // angle are written only when both X and Y differ from Distance.DataEmpty; otherwise
            // those cells stay null, and the row shows just its caption.
            for (int i = 0; i < data.GetListCount(ListType.MainList); i++)
            {
                // 項目名
                stringListMatrix[0, i] = CreateIntermediate1stItem(data.CenterLineIntermediatePnt[i]);

                // 距離標
                if ((data.CenterLineIntermediatePnt[i].X != Distance.DataEmpty) && (data.CenterLineIntermediatePnt[i].Y != Distance.DataEmpty))
                {
                    stringListMatrix[1, i] = AppResources.ToString(data.CenterLineIntermediatePnt[i].CumulativeDist, false);
                    // 接線角
                    stringListMatrix[5, i] = AppResources.ToString(data.CenterLineIntermediatePnt[i].TangentAngle);

                    // As in the other lists, Order swaps the X and Y cells in columns 2 and 3,
                    // while the level Z always goes in column 4.
                    if (data.Order == 0)
                    {
                        // X
                        stringListMatrix[2, i] = AppResources.ToString(data.CenterLineIntermediatePnt[i].X, false);
                        // Y
                        stringListMatrix[3, i] = AppResources.ToString(data.CenterLineIntermediatePnt[i].Y, false);
                        // レベル
                        stringListMatrix[4, i] = AppResources.ToString(data.CenterLineIntermediatePnt[i].Z, false);
                    }
                    else
                    {
                        // Y
                        stringListMatrix[2, i] = AppResources.ToString(data.CenterLineIntermediatePnt[i].Y, false);
                        // X
                        stringListMatrix[3, i] = AppResources.ToString(data.CenterLineIntermediatePnt[i].X, false);
                        // レベル
                        stringListMatrix[4, i] = AppResources.ToString(data.CenterLineIntermediatePnt[i].Z, false);
                    }
                }
            }

            return stringListMatrix;
        }

        /// <summary>
        /// 2次元目の文字列配列を作成：縦断リスト
        /// </summary>
        /// <param name="data"></param>
        /// <param name="stringListMatrix"></param>
        /// <returns></returns>
        private string[,] CreateStringMatrix_ProfileList(PrintData data, string[,] stringListMatrix)
        {
            // Each profile point fills eight columns in ProfileHeader order. The PVI type cell is
            // read from PVILineType using the integer value of the point's line type as the index.
            for (int i = 0; i < data.GetListCount(ListType.MainList); i++)
            {
                // 点名
                stringListMatrix[0, i] = data.ProfileList[i].PointName;
                // 追加距離
                stringListMatrix[1, i] = AppResources.ToString(data.ProfileList[i].CumulativeDist, false);
                // PVIType
                stringListMatrix[2, i] = PVILineType[(int)data.ProfileList[i].PVILineType];
                // PH
                stringListMatrix[3, i] = AppResources.ToString(data.ProfileList[i].PH, false);
                // VCL
                stringListMatrix[4, i] = AppResources.ToString(data.ProfileList[i].VCL, false);
                // VCR
                stringListMatrix[5, i] = AppResources.ToString(data.ProfileList[i].VCR, false);
                // FrontSlope
                stringListMatrix[6, i] = AppResources.ToString(data.ProfileList[i].FrontSlope, false);
                // RearSlope
                stringListMatrix[7, i] = AppResources.ToString(data.ProfileList[i].RearSlope, false);
            }

            return stringListMatrix;
        }


        /// <summary>
        /// 2次元目の文字列配列を作成：全展開横断リスト
        /// </summary>
        /// <param name="data"></param>
        /// <param name="stringListMatrix"></param>
        /// <returns></returns>
        private string[,] CreateStringMatrix_AllXSectionList(PrintData data, string[,] stringListMatrix)
        {
            // Each entry of the full cross-section list fills three columns: section name, build
            // form name and cumulative distance.
            for (int i = 0; i < data.GetListCount(ListType.MainList); i++)
            {
                // 横断名称
                stringListMatrix[0, i] = data.AllXSectionList[i].XSectionName;
                // 施工形
                stringListMatrix[1, i] = data.AllXSectionList[i].BuildFormName;
                // 距離標
                stringListMatrix[2, i] = AppResources.ToString(data.AllXSectionList[i].CumulativeDist, false);
            }

            return stringListMatrix;
        }

        /// <summary>
        /// 2次元目の文字列配列を作成：横断入力リスト
        /// </summary>
        /// <param name="data"></param>
        /// <param name="stringListMatrix"></param>
        /// <returns></returns>
        private string[,] CreateStringMatrix_XSectionInputList(PrintData data, string[,] stringListMatrix)
        {
            // As in the add-info list, the cross section is the one mapped to the current page.
            // Each row is one entry of that section's input list, and it is cast to
            // XSectionLineInfo before its values are read.
            int no = data.XSectionNumberList[data.CreatedPageNum];

            for (int i = 0; i < data.GetListCount(ListType.MainList); i++)
            {
                //合成点名称
                stringListMatrix[0, i] = data.XSectionInputList[no][i].ComposedPoint.Code;
                //入力方法
                stringListMatrix[1, i] = GetxSectionInputWayTxt(data.XSectionInputList[no][i].SlopeType);

                // The slope type decides which cells are filled, and the others stay null.
                // WidthRate fills width and slope ratio (columns 2 and 5). PercentWidth fills
                // width and slope (2 and 3). RateHeight fills height and the ratio with a "1:"
                // prefix (4 and 5). WidthHeight fills width and height (2 and 4). Any other type
                // fills width only.
                switch (data.XSectionInputList[no][i].SlopeType)
                {
                    case SlopeType.WidthRate:
                        // Width and slope ratio are formatted with the ToString overload that
                        // takes the extra numeric argument, while heights use the shorter
                        // overload.
                        stringListMatrix[2, i] = AppResources.ToString(((XSectionLineInfo)data.XSectionInputList[no][i]).LineWidth, 0.001, false);
                        stringListMatrix[5, i] = AppResources.ToString((Distance)((XSectionLineInfo)data.XSectionInputList[no][i]).SlopeRatio, 0.001, false);
                        break;

                    case SlopeType.PercentWidth:
                        stringListMatrix[2, i] = AppResources.ToString(((XSectionLineInfo)data.XSectionInputList[no][i]).LineWidth, 0.001, false);
                        stringListMatrix[3, i] = AppResources.ToString((Distance)((XSectionLineInfo)data.XSectionInputList[no][i]).Slope, 0.001, false);
                        break;

                    case SlopeType.RateHeight:
                        stringListMatrix[4, i] = AppResources.ToString(((XSectionLineInfo)data.XSectionInputList[no][i]).Height, false);
                        stringListMatrix[5, i] = "1:" + AppResources.ToString((Distance)((XSectionLineInfo)data.XSectionInputList[no][i]).SlopeRatio, 0.001, false);
                        break;

                    case SlopeType.WidthHeight:
                        stringListMatrix[2, i] = AppResources.ToString(((XSectionLineInfo)data.XSectionInputList[no][i]).LineWidth, 0.001, false);
                        stringListMatrix[4, i] = AppResources.ToString(((XSectionLineInfo)data.XSectionInputList[no][i]).Height, false);
                        break;

                    default:
                        stringListMatrix[2, i] = AppResources.ToString(((XSectionLineInfo)data.XSectionInputList[no][i]).LineWidth, 0.001, false);
                        break;
                }
            }

            return stringListMatrix;
        }

        /// <summary>
        /// 点種を文字列に変換する
        /// </summary> 
        /// <param name="pointTypeVal">点種の値</param>
        /// <returns>文字列</returns>
        private string GetPointTypeTxt(int pointTypeVal)
        {
            // Zero means no type bit is set, so it gets the undefined label before any bit is
            // tested.
            if (pointTypeVal == 0)
            {
                return Resources.UndefinedType;
            }

            // The bits are tested in a fixed priority, and a value with several bits set gets the
            // label of the first one found. For example, 12 (bits 4 and 8) returns the element
            // point label rather than the IP label, because 4 is tested before 8.
            if (CheckPointTypeBit(pointTypeVal, 1))
            {
                return Resources.ControlPoint;
            }

            if (CheckPointTypeBit(pointTypeVal, 2))
            {
                return Resources.BenchMarkPoint;
            }

            if (CheckPointTypeBit(pointTypeVal, 4)) //下側要素点
            {
                return Resources.ElementPoint;
            }

            // Bits 4 and 16 both map to the element point label, so either one alone gives the
            // same text.
            if (CheckPointTypeBit(pointTypeVal, 16)) //下側要素点
            {
                return Resources.ElementPoint;
            }

            if (CheckPointTypeBit(pointTypeVal, 8)) //IP点
            {
                return Resources.IPPoint;
            }

            if (CheckPointTypeBit(pointTypeVal, 32)) //計算点
            {
                return Resources.MeasurePoint;
            }

            if (CheckPointTypeBit(pointTypeVal, 64)) //杭打設点
            {
                return Resources.StakeoutPoint;
            }

            if (CheckPointTypeBit(pointTypeVal, 256))
            {
                return Resources.CalculatedPoint;
            }

            // A nonzero value whose set bits all lie outside 1, 2, 4, 8, 16, 32, 64 and 256 yields
            // an empty string. For example, 128 returns "".
            return "";
        }

        /// <summary> 
        /// 点種のビットの状態を調べる 
        /// </summary> 
        /// <param name="pointTypeVal">点種コード</param> 
        /// <param name="pointType">点種</param> 
        /// <returns>true:ビットON false:ビットOFF</returns>
        private bool CheckPointTypeBit(int pointTypeVal, int pointType)
        {
            // Masks the value with the given bit. For the single-bit masks passed here, this is
            // true exactly when that bit is set: 6 & 2 is 2, so bit 2 reports true, while 6 & 1 is
            // 0.
            return pointType == (pointTypeVal & pointType);
        }

        /// <summary> 
        /// 中心線確定間隔点リストの1項目目の文字列を作成 
        /// </summary> 
        /// <param name="pnt">中心線確定間隔点</param> 
        /// <returns>1項目目の文字列</returns>
        private string CreateIntermediate1stItem(CenterLineIntermediatePnt pnt)
        {
            string str = pnt.PointName;

            // A point that has both X and Y keeps its plain point name as the caption.
            if (pnt.X.HasValue && pnt.Y.HasValue)
            {
                return str;
            }

            // A point without both coordinates gets its caption from the BrakePntFormat resource.
            // Its _CumulativeDist_ placeholder is replaced by the formatted cumulative distance
            // and its _AfterStn_ placeholder by the point name. A placeholder missing from the
            // resource is simply left unreplaced.
            str = Resources.BrakePntFormat;

            str = str.Replace("_CumulativeDist_", AppResources.ToString(pnt.CumulativeDist));
            str = str.Replace("_AfterStn_", pnt.PointName);

            return str;
        }

        #endregion 一覧の文字列配列作成

        #region 共通処理

        /// <summary>
        /// 文字列が外枠をオーバしないように、フォントを変更
        /// </summary>
        /// <param name="e"></param>
        /// <param name="data"></param>
        /// <param name="str"></param>
        /// <returns></returns>
        internal Font GetProperTitleFont(PrintPageEventArgs e, PrintData data, string str, int nMaximamLen)
        {
            int i = 0;
            // Tries the fonts in list order from index 0, measuring str with each one. It returns
            // the first font whose measured width does not exceed nMaximamLen.
            while (MeasureString(e, str, data.m_TitleFontList[i]).Width > nMaximamLen)
            {
                i++;

                // Once the index reaches the last font, the loop stops measuring and returns that
                // font even if the text is still too wide, so the final entry serves as the
                // fallback.
                if (i == data.m_TitleFontList.Count - 1)
                {
                    return data.m_TitleFontList[data.m_TitleFontList.Count - 1];
                }
            }

            return data.m_TitleFontList[i];
        }

        /// <summary>
        /// 表示文字列がもっとも長いインデックスを求める
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal int GetMaximamHeaderIndex(PrintData data)
        {
            int TargetIndex = 0;
            // The longest composed text so far is kept here, so each row is compared against the
            // current longest rather than against its neighbour.
            string str = "";

            // Scans every title row, building the same "label title" text used in the title block.
            // Rows are compared by character count, not by printed width.
            for (int i = 0; i < data.PrintTitleList.Count; i++)
            {
                // Title row i takes its label from TitleItem[i], so PrintTitleList must not hold
                // more rows than TitleItem's seven entries.
                string reStr = GetTitleItemTxt((TitleItemKind)i) + " " + data.PrintTitleList[i].Title;

                // The strict less-than keeps the earliest row on a tie, so lengths 12, 15, 15 give
                // index 1. An empty title list returns 0.
                if (str.Length < reStr.Length)
                {
                    str = reStr;
                    TargetIndex = i;
                }
            }

            return TargetIndex;
        }

        /// <summary>
        /// 文字列の文字数が長いときに、短くする
        /// </summary>
        /// <param name="e"></param>
        /// <param name="longString"></param>
        /// <param name="calcFormat"></param>
        /// <param name="nWidth"></param>
        /// <returns></returns>
        internal string GetShortString(PrintPageEventArgs e, string longString, Font font, int nMaximamLen, shortStrExt ext)
        {
            // None turns shortening off completely, even for text wider than the limit.
            if (ext == shortStrExt.None)
            {
                return longString;
            }

            SizeF calcSize1 = MeasureString(e, longString, font);
            // Text already narrower than the limit is returned unchanged, and no marker is added.
            if (calcSize1.Width < nMaximamLen)
            {
                return longString;
            }

            // The trimming target is the limit minus the marker's width, so the marker added
            // afterwards still fits within nMaximamLen.
            SizeF extSize = MeasureString(e, Resources.longStrExt, font);

            // Each pass removes one character and measures again: from the start for Left, and
            // from the end for any other mode. For example, with a limit of 100 and a marker 10
            // wide, characters are removed until the measured width is 90 or less.
            while (calcSize1.Width > nMaximamLen - extSize.Width)
            {
                // The length is read before each removal, so in the non-Left branch the character
                // removed is always the current last one.
                int nLen = longString.Length;

                // 文字を削る
                if (ext == shortStrExt.Left)
                {
                    longString = longString.Remove(0, 1);
                }
                else
                {
                    longString = longString.Remove(nLen - 1, 1);
                }
                calcSize1 = MeasureString(e, longString, font);
            }

            // The marker goes on the side that was cut. Left produces the marker followed by the
            // remaining tail; the other modes produce the remaining head followed by the marker.
            if (ext == shortStrExt.Left)
            {
                longString = Resources.longStrExt + longString;
            }
            else
            {
                longString = longString + Resources.longStrExt;
            }
            return longString;
        }

        /// <summary>
        /// 指定した文字列の描画サイズを取得
        /// </summary>
        internal SizeF MeasureString(PrintPageEventArgs e, string str, Font font)
        {
            // Measures with the print page's Graphics, so the widths reflect the device and font
            // that the page is drawn with.
            return e.Graphics.MeasureString(str, font);
        }

        #region おまじない
        /// <summary>
        /// Distanceを返す
        /// </summary>
        /// <param name="dist"></param>
        /// <returns>読めた距離値</returns>
        private Distance GetNormalDistance(Distance? dist)
        {
            // Turns a missing value into Distance.DataEmpty so the formatting call always receives
            // a Distance. The centerline input list uses this for its A1 and A2 columns.
            if (dist == null)
            {
                return Distance.DataEmpty;
            }
            else
            {
                return (Distance)dist;
            }
        }

        #endregion おまじない

        #endregion 共通処理
    }
}
