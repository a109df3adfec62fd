/*
 * Builds the data and map images that a print job draws. It loads list rows from the data center
 * for the chosen print type, assembles the title rows for each page, and renders map pages by
 * drawing a CAD control into bitmaps. For map kinds, UpdateBmpAndScale renders one bitmap per page
 * into m_bitmapList and then derives that page's map scale from it, so MapScaleList and
 * m_bitmapList share their page indexes with CreatedPageNum. A scale and print area picked in the
 * scale dialog reach this code through SetPrintArea, are kept in UserScale and the print-area
 * corners, and are applied by SetBitmap as a zoom on the next render. The remaining helpers
 * convert between picture-box and bitmap pixels, bound scales relative to the automatic scale,
 * size the control for paper orientation and shorten table cells to their column widths.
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
    partial class PrintData
    {
        /// <summary>
        /// Rebuilds every map page from scratch. Old bitmaps are disposed before the list is
        /// cleared so their GDI resources are released. Scales are recomputed in the same loop
        /// because SetMapScale reads the bitmap of the page just rendered. List print kinds have no
        /// map and return at once, leaving both lists untouched.
        /// </summary>
        internal void UpdateBmpAndScale(BaseCadControl CadControl)
        {
            if (PrintTypeIsList())
            {
                return;
            }
            foreach (Bitmap bitmap in m_bitmapList)
            {
                bitmap.Dispose();
            }
            m_bitmapList.Clear();
            MapScaleList.Clear();

            // Cross-section maps print one page per selected cross-section and every other map
            // kind prints a single page; with three entries in m_XSectionNumberList the loop
            // renders pages 0, 1 and 2.
            int PageCount = this.PrintTypeKind == PrintTypeKind.XSection_Map ? m_XSectionNumberList.Count : 1;
            for (int Page = 0; Page < PageCount; Page ++)
            {
                // SetBitmap must run before SetMapScale for the same page, since the scale is
                // computed from m_bitmapList[Page].
                SetBitmap(CadControl, BitmapType.forPrint, Page);
                SetMapScale(CadControl, Page);
            }
        }

        /// <summary>
        /// Fills XSectionNumberList with indexes into m_AllXSectionList, so the cross-section list
        /// must be loaded first. A select setting of 1 keeps only index 0; any other value adds
        /// every index, so four cross-sections give 0, 1, 2, 3. The list is appended to, not
        /// cleared.
        /// </summary>
        internal void InitializeXSectSelectType()
        {
            if (PrinterPrmIO.PrintXSectionSelect == 1)
            {
                XSectionNumberList.Add(0);
            }
            else
            {
                for (int i = 0; i < m_AllXSectionList.Count; i++)
                {
                    XSectionNumberList.Add(i);
                }
            }
        }

        /// <summary>
        /// Loads the lists for the print type first and then the coordinate display options read
        /// from stored settings.
        /// </summary>
        internal void InitializeData()
        {
            InitializeList();
            InitializeCoordPrmInfo();
        }

        /// <summary>
        /// Rebuilds the title rows for the page numbered CreatedPageNum, in the order they are
        /// printed. Job and road names always come first, then rows that depend on the print kind,
        /// then the print target, and for map kinds a scale row last.
        /// </summary>
        internal void SetTitle()
        {
            PrintTitleList.Clear();

            PrintTitleList.Add(new PrintTitleSet {Header = TitleItemKind.DataCenterName,
                                Title = JobInfoPrmIO.JobName});

            PrintTitleList.Add(new PrintTitleSet {Header = TitleItemKind.RoadName,
                                Title = RoadInfoPrmIO.GetRoadName()});
             
            // The input-method row uses m_HolizontalInputMethod, which is set only once
            // InitializeCenterInputDataList has run.
            if (m_PrintTypeKind == PrintTypeKind.CenterLine_InputDataList)
            {
                PrintTitleList.Add(new PrintTitleSet
                                    {
                                        Header = TitleItemKind.InputWay,
                                        Title = m_StringTableMgr.GetCenterLineInputMethodTxt(m_HolizontalInputMethod)
                                    });
            }

            if(m_PrintTypeKind == PrintTypeKind.XSection_AllDataList 
                || m_PrintTypeKind == PrintTypeKind.XSection_InputDataList
                || m_PrintTypeKind == PrintTypeKind.XSection_Map)
            {
                PrintTitleList.Add(new PrintTitleSet
                                    {
                                        Header = TitleItemKind.LayerName,
                                        Title = DataCenter.XSectType.Name
                                    });
            }

            // For per-cross-section kinds the current page maps to a cross-section through
            // XSectionNumberList, so that list needs an entry for every page printed.
            if (CanSelectEachxSect())
            {
                PrintTitleList.Add(new PrintTitleSet
                                    {
                                        Header = TitleItemKind.XSectionName,
                                        Title = AllXSectionList[XSectionNumberList[this.CreatedPageNum]].XSectionName
                                    });
            }
            PrintTitleList.Add(new PrintTitleSet
                                {
                                    Header = TitleItemKind.PrintTarget,
                                    Title = m_StringTableMgr.GetPrintTypeDetailTxt(m_PrintTypeKind)
                                });

            // Map kinds read MapScaleList at the current page, so UpdateBmpAndScale must have
            // filled it before printing. A scale of 0 prints as "---", and a scale of 500 prints
            // as "1/500".
            if (!PrintTypeIsList())
            {
                string MapScaleText ="";
                if (m_MapScaleList[this.CreatedPageNum] == 0)
                {
                    MapScaleText = "---";
                }
                else
                {
                    MapScaleText = "1/" + m_MapScaleList[this.CreatedPageNum].ToString();
                }

                PrintTitleList.Add(new PrintTitleSet
                                    {
                                        Header = TitleItemKind.ZoomPer,
                                        Title = MapScaleText
                                    });
            }
        }

        /// <summary>
        /// Copies the label, order and coordinate-list order options from a freshly read settings
        /// object into this instance's fields.
        /// </summary>
        private void InitializeCoordPrmInfo()
        {
            CoordinatePrmIO PrmIO = new CoordinatePrmIO();
            PrmIO.Read();
            m_DspLabel = PrmIO.DspLabel;
            m_Order = PrmIO.Order;
            m_CoordListOrder = PrmIO.CoordListOrder;
        }

        /// <summary>
        /// Loads only the lists the current print type needs; the other lists keep whatever they
        /// held.
        /// </summary>
        private void InitializeList()
        {
            switch (m_printType)
            {
                case PrintType.Coord:
                    InitializeCoordinateList();
                    break;
                case PrintType.Center:
                    // The center-line case reads the intermediate points once and shares them. The
                    // input-data list takes its start row from the first point, and the
                    // intermediate-point list lists them all.
                    CenterLineInputData CenterLineInputData = CenterLineInputData.GetCenterLineInputData(this.DataCenter);
                    List<IntermediatePnt> IntermediatePntList = IntermediatePnt.GetIntermediatePntList(this.DataCenter);
                    List<Brake> BrakePntList = Brake.GetBrakeList(this.DataCenter);
                    InitializeCenterInputDataList(CenterLineInputData, IntermediatePntList);
                    InitializeIntermediatePntList(IntermediatePntList, BrakePntList);
                    break;
                case PrintType.Vertical:
                    InitializeProfileList();
                    break;
                case PrintType.XSection:
                    // All cross-sections are loaded before their element lists are built, because
                    // InitializeEachXSectionList iterates AllXSectionList.
                    InitializeAllXSectionList();
                    InitializeEachXSectionList();
                    break;
            }
        }

        private void InitializeCoordinateList()
        {
            CoordinateList = GetSurveyCoordinateList();
        }
        /// <summary>
        /// Produces one row per intermediate point. After each point it adds a row for every brake
        /// whose cumulative distance lies after that point and at or before the next one. For
        /// points at 0, 100 and 200 and a brake at 150, the brake row follows the 100 row.
        /// </summary>
        private void InitializeIntermediatePntList(List<IntermediatePnt> IntermediatePntList, List<Brake> BrakePntList)
        {
            for (int i = 0; i < IntermediatePntList.Count; i++)//節点
            {
                CenterLineIntermediatePnt CenterLineIntermediatePnt = new CenterLineIntermediatePnt();

                CenterLineIntermediatePnt.PointName = IntermediatePntList[i].PoinName;
                CenterLineIntermediatePnt.CumulativeDist = IntermediatePntList[i].CumulativeDist;
                // Northing is stored as X and easting as Y, the same as in the input-data rows
                // built below.
                CenterLineIntermediatePnt.X = IntermediatePntList[i].CoordValue.N;
                CenterLineIntermediatePnt.Y = IntermediatePntList[i].CoordValue.E;
                CenterLineIntermediatePnt.Z = IntermediatePntList[i].CoordValue.Z;
                // The tangent angle is normalized before it is stored, so every row prints its
                // angle in the same range.
                CenterLineIntermediatePnt.TangentAngle = Angle.Normalization(IntermediatePntList[i].TangentAngle);

                this.CenterLineIntermediatePnt.Add(CenterLineIntermediatePnt);

                foreach (Brake BrakePnt in BrakePntList)
                {
                    // The lower bound is exclusive and the upper bound inclusive, so a brake
                    // exactly at 100 with points at 0 and 100 is listed after the 0 row, not after
                    // the 100 row.
                    if ((double)IntermediatePntList[i].CumulativeDist < (double)BrakePnt.CumulativeDist && (double)BrakePnt.CumulativeDist <= (double)IntermediatePntList[i + 1].CumulativeDist)
                    {
                        // Brake rows take the brake's after-name and distance, with X, Y and the
                        // angle marked empty; Z is not reassigned here.
                        CenterLineIntermediatePnt.PointName = BrakePnt.AfterName;
                        CenterLineIntermediatePnt.CumulativeDist = BrakePnt.CumulativeDist;
                        CenterLineIntermediatePnt.X = Distance.DataEmpty;
                        CenterLineIntermediatePnt.Y = Distance.DataEmpty;
                        CenterLineIntermediatePnt.TangentAngle = Angle.DataEmpty;

                        this.CenterLineIntermediatePnt.Add(CenterLineIntermediatePnt);
                    }
                }
            }
        }

        /// <summary>
        /// Starts the input-data list with a start-point row taken from the first intermediate
        /// point, then adds rows according to the horizontal input method. The method is stored
        /// before any early return so the title can name it even when there is nothing to list.
        /// </summary>
        private void InitializeCenterInputDataList(CenterLineInputData CenterLineInputData, List<IntermediatePnt> IntermediatePntList)
        {
            List<GmElement> gmElementList = CenterLineInputData.GmElementList;
            List<IPPnt> IpPntList = CenterLineInputData.IPList;
            m_HolizontalInputMethod = CenterLineInputData.Method;
            CenterLineInputPnt InputPnt = new CenterLineInputPnt();

            // With no intermediate points the list gets no rows at all.
            if (IntermediatePntList.Count == 0)
            {
                return;
            }

            InputPnt.pntType = ElementType.startPnt;
            InputPnt.PointName = IntermediatePntList[0].PoinName;
            InputPnt.X = IntermediatePntList[0].CoordValue.N;
            InputPnt.Y = IntermediatePntList[0].CoordValue.E;
            InputPnt.CumulativeDist = IntermediatePntList[0].CumulativeDist;
            // The angle and distance from the start to the first IP come from the first geometry
            // element. With no elements both are marked empty and only the start row is kept.
            InputPnt.AngleBp2Ip =
                gmElementList.Count == 0 ? Angle.DataEmpty : gmElementList[0].TangentAngle;
            InputPnt.Dist2Ip =
                gmElementList.Count == 0 ? Distance.DataEmpty : gmElementList[0].Length;

            this.m_InputDataList.Add(InputPnt);

            if (gmElementList.Count == 0)
            {
                return;
            }

            // The two element-based methods list each geometry element by its end point; every
            // other method lists the IP points followed by an end row.
            switch (m_HolizontalInputMethod)
            {
                case HorizontalMethod.BpBcBc2Ep:
                case HorizontalMethod.StBc2Ep:
                    InitializeCenterLineInputDataElementList(gmElementList);
                    break;
                default:
                    InitializeLineInputDataIpList(gmElementList, IpPntList);
                    break;
            }
        }
        /// <summary>
        /// Adds one row per geometry element, describing it by its end point, type, direction,
        /// radii, parameter A, length and normalized tangent angle. R1 fills both Radius and
        /// Radius1 so either column can show it.
        /// </summary>
        private void InitializeCenterLineInputDataElementList(List<GmElement> gmElementList)
        {
            CenterLineInputPnt InputPnt = new CenterLineInputPnt();

            foreach (GmElement gmElement in gmElementList)
            {
                InputPnt.pntType = gmElement.LineType;
                InputPnt.PointName = gmElement.EndPnt.PointName;
                InputPnt.X = gmElement.EndPnt.Coordinate.N;
                InputPnt.Y = gmElement.EndPnt.Coordinate.E;
                InputPnt.directionType = gmElement.Direction;
                InputPnt.Radius = gmElement.R1;
                InputPnt.Radius1 = gmElement.R1;
                InputPnt.A = (Distance)gmElement.A;
                InputPnt.Radius2 = gmElement.R2;
                InputPnt.Length = gmElement.Length;
                InputPnt.TangentAngle = Angle.Normalization(gmElement.TangentAngle);
                this.m_InputDataList.Add(InputPnt);
            }
            // The last added row is read back, its type changed to the end-point type, and written
            // back, so the final element prints as the route's end point.
            InputPnt = m_InputDataList[m_InputDataList.Count - 1];
            InputPnt.pntType = ElementType.EndPnt;
            m_InputDataList[m_InputDataList.Count - 1] = InputPnt;
        }
        /// <summary>
        /// Adds one row per IP point and then an end row built from the last geometry element's end
        /// point. The caller has already returned when the element list is empty, so the
        /// last-element lookup has an entry to read.
        /// </summary>
        private void InitializeLineInputDataIpList(List<GmElement> gmElementList, List<IPPnt> IpPntList)
        {
            CenterLineInputPnt InputPnt = new CenterLineInputPnt();

            foreach (IPPnt IpPnt in IpPntList)
            {
                InputPnt.pntType = ElementType.IpPoint;
                InputPnt.PointName = IpPnt.PointName;
                InputPnt.X = IpPnt.CoordValue.N;
                InputPnt.Y = IpPnt.CoordValue.E;
                // Missing A1, R and A2 values are printed as 0 rather than left empty.
                InputPnt.A1 = (IpPnt.A1 != null) ? IpPnt.A1 : 0;
                InputPnt.Radius = (IpPnt.R != null) ? IpPnt.R : (Distance)0;
                InputPnt.A2 = (IpPnt.A2 != null) ? IpPnt.A2 : 0;
                InputPnt.Type = IpPnt.IPType;
                InputPnt.IA = IpPnt.IA;
                InputPnt.DistBetw2Ip = IpPnt.Distance;
                // The direction comes from the IP itself or, failing that, from a geometry element
                // that references it.
                InputPnt.directionType = GetDirectionTypeFromGmElement(gmElementList, IpPnt);
                this.m_InputDataList.Add(InputPnt);
            }
            InputPnt.pntType = ElementType.EndPnt;
            InputPnt.PointName = gmElementList[gmElementList.Count - 1].EndPnt.PointName;
            InputPnt.X = gmElementList[gmElementList.Count - 1].EndPnt.Coordinate.N;
            InputPnt.Y = gmElementList[gmElementList.Count - 1].EndPnt.Coordinate.E;
            this.m_InputDataList.Add(InputPnt);
        }

        private void InitializeProfileList()
        {
            // Reads the vertical-profile points for the Vertical print type.
            ProfileList = PVIPnt.GetPVIPntList(this.DataCenter);
        }

        private void InitializeAllXSectionList()
        {
            m_AllXSectionList = XSectionControlEx.GetGlobalXSectionDataList();
        }

        /// <summary>
        /// Builds one sorted element list per cross-section in the order of AllXSectionList, so
        /// XSectionInputList[k] belongs to AllXSectionList[k] and one XSectionNumberList entry
        /// indexes both. New lists are appended to whatever is already there.
        /// </summary>
        private void InitializeEachXSectionList()
        {
            foreach (XSectionData XSectionData in AllXSectionList)
            {
                List<XSectionLineElement> XSectionLineElementList = 
                    XSectionControl.GetXSectionLineElementList(this.DataCenter, XSectionData.XSection);

                XSectionLineElementList.Sort(SortElement);
                m_XSectionInputList.Add(XSectionLineElementList);
            }
        }

        private static int SortElement(XSectionLineElement Element1, XSectionLineElement Element2)
        {
            if (Element1.LocationType < Element2.LocationType)
            {
                return -1;
            }
            else if (Element1.LocationType > Element2.LocationType)
            {
                return 1;
            }
            else
            {
                if (Element1.LineNo < Element2.LineNo)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        }
        /// <summary>
        /// Returns the IP's own direction when it is set. Otherwise it returns the direction of the
        /// first geometry element whose referenced IP has the same point name, or null when none
        /// matches.
        /// </summary>
        private DirectionType? GetDirectionTypeFromGmElement(List<GmElement> gmElementList, IPPnt IpPnt)
        {
            DirectionType? ResultDirectionType = IpPnt.Direction;

            if (ResultDirectionType == null)
            {
                //IPの取得
                foreach (GmElement gmElement in gmElementList)
                {
                    if (gmElement.RefIP != null)
                    {
                        if (gmElement.RefIP.PointName == IpPnt.PointName)
                        {
                            //回旋取得
                            ResultDirectionType = gmElement.Direction;
                            break;
                        }
                    }
                }
            }
            return ResultDirectionType;
        }

        /// <summary>
        /// Prepares the CAD control for one page and renders it into a bitmap. Print bitmaps are
        /// appended to m_bitmapList in render order, so pages must be rendered as 0, 1, 2 in
        /// sequence. The scale-settings bitmap instead replaces the single m_ScaleSettingBitmap
        /// after disposing the previous one.
        /// </summary>
        internal void SetBitmap(BaseCadControl ctrl, BitmapType type, int Page)
        {
            if (this.PrintTypeKind == PrintTypeKind.XSection_Map)
            {
                // For cross-section maps the page number is mapped to an index in AllXSectionList
                // through m_XSectionNumberList.
                DrawXSectionCadControl((XSectionCadControl)ctrl, m_XSectionNumberList[Page]);
            }
            else
            {
                DrawRoadCadControl((RoadCadControl)ctrl, type);
            }
            SetCommonParameters(ctrl, type);

            // A user scale is applied only to print bitmaps and only when one is set; 0 leaves the
            // control at its automatic view. Both branches compare against the automatic scale of
            // the page shown in the preview.
            if (type == BitmapType.forPrint && UserScale > 0)
            {
                // A smaller scale number than the automatic one means a closer view, so the
                // control zooms to the print area the user marked.
                if (UserScale < OriginalScaleList[this.PreviewCurrentPageNum])
                {
                    ctrl.ZoomWindow(m_PrintAreaTopLeft, m_PrintAreaBottomRight);
                }
                else if (UserScale > OriginalScaleList[this.PreviewCurrentPageNum])
                {
                    // A larger scale means zooming out by the missing fraction: automatic 500 and
                    // user 1000 give 1 - 500/1000 = 0.5, so ZoomOut(50).
                    double ZoomOutRatio = 1 - (double)OriginalScaleList[this.PreviewCurrentPageNum] / (double)UserScale;
                    ctrl.ZoomOut((int)(100 * ZoomOutRatio));
                }
            }

            Bitmap CurrentBitmap = null;
            if (type == BitmapType.forPrint)
            {
                m_bitmapList.Add(new Bitmap(ctrl.Size.Width, ctrl.Size.Height));
                CurrentBitmap = m_bitmapList[m_bitmapList.Count - 1];
            }
            else
            {
                if (m_ScaleSettingBitmap != null)
                {
                    m_ScaleSettingBitmap.Dispose();
                }
                m_ScaleSettingBitmap = new Bitmap(ctrl.Size.Width, ctrl.Size.Height);
                CurrentBitmap = m_ScaleSettingBitmap;
            }
            // The bitmap matches the control's current size, which SetPaperDirection derives from
            // the paper orientation.
            ctrl.DrawToBitmap(CurrentBitmap, new Rectangle(0, 0, ctrl.Size.Width, ctrl.Size.Height));
        }

        /// <summary>
        /// Loads the chosen cross-section into the control and switches it to print visibility with
        /// the cross-section label hidden. The Page argument is an index into AllXSectionList, not
        /// a page number.
        /// </summary>
        private void DrawXSectionCadControl(XSectionCadControl xSectCadControl, int Page)
        {
            xSectCadControl.SetupData(AllXSectionList[Page].XSection, false, true);

            xSectCadControl.VisiblePrintFlag = true;
            xSectCadControl.LabelXSectionVisible = false;
        }

        /// <summary>
        /// Redraws the road view from the data center. It applies the map form's rotation, clears
        /// all entities and draws the center line. Coordinate maps also draw every cross-section
        /// and every survey coordinate and turn on their print visibility; the other map kinds hide
        /// them.
        /// </summary>
        private void DrawRoadCadControl(RoadCadControl roadCadControl, BitmapType type)
        {
            roadCadControl.SetRotation(MapAllForm.CadControlRotation);
            roadCadControl.DeleteEntityAll();
            roadCadControl.DrawCenterLine(this.DataCenter);
            if (this.PrintTypeKind == PrintTypeKind.Coordinate_Map)
            {
                roadCadControl.DrawXSectionAllEx(this.DataCenter);

                // Survey points are drawn on the layer named CoordinateIP; when no layer has that
                // name, the variable stays null and is passed on as it is.
                CadLayer[] layers = roadCadControl.GetCadLayers();
                CadLayer CoordinateIP = null;
                foreach (CadLayer layer in layers)
                {
                    if (layer.Name == "CoordinateIP")
                    { 
                        CoordinateIP = layer;
                        break;
                    }
                }
                foreach (SurveyCoordinate coordinate in CoordinateList)
                {
                    roadCadControl.DrawPoint_Print(coordinate.Coordinate, coordinate.PointName, -1, CoordinateIP);
                }
                roadCadControl.VisiblePrint_XSection = true;
                roadCadControl.VisiblePrint_Coord = true;
            }
            else
            {
                roadCadControl.VisiblePrint_XSection = false;
                roadCadControl.VisiblePrint_Coord = false;
            }

            roadCadControl.VisiblePrintFlag = true;
            // The azimuth mark is shown on print bitmaps but not on the scale-settings bitmap.
            roadCadControl.VisiblePrint_Azimuth = (type == BitmapType.forPrint);
            roadCadControl.VisiblePrint_CenterLine = true;
            roadCadControl.VisiblePrint_MaxCircle = false;

            roadCadControl.VisibleCenterLine = true;//おかしいと思われるが、元がこうなのでこのままにしておく
            roadCadControl.VisibleXSectionAllForPrint = true;//おかしいと思われるが、元がこうなのでこのままにしておく

            roadCadControl.AzimuthLineColor = Color.Black;
        }

        /// <summary>
        /// Sets what road and cross-section controls share: point names on, map properties hidden,
        /// no border, white background and a black scale line. The scale bar appears only on print
        /// bitmaps.
        /// </summary>
        private void SetCommonParameters(BaseCadControl baseCadControl, BitmapType type)
        {
            baseCadControl.VisiblePrint_PointName = true;
            baseCadControl.GetMapPropery().Visible = false;
            baseCadControl.BorderStyle = BorderStyle.None;
            baseCadControl.BackgroundColor = Color.White;
            baseCadControl.VisiblePrint_Scale = (type == BitmapType.forPrint);
            baseCadControl.ScaleLineColor = Color.Black;
        }

        /// <summary>
        /// Records the map scale for one page. With no user scale, the value is computed from the
        /// control's current scale and the page bitmap's resolution, which is why that bitmap must
        /// already be in m_bitmapList. Otherwise the user scale is stored as it is.
        /// </summary>
        internal void SetMapScale(BaseCadControl ctrl, int Page)
        {
            if (UserScale==0)
            {
                double ScaleRate = ctrl.GetCurrentScale();
                float DispResolution = m_bitmapList[Page].HorizontalResolution;
                // The resolution cancels out: ScreenScale * PrintScale = ScaleRate *
                // DispResolution * 100 / DispResolution = ScaleRate * 100.
                double ScreenScale = ScaleRate * DispResolution;
                float PageScaling = m_DrawPositionMgr.GetMapScaling(this.Landscape);
                double PrintScale = GetPaperScaleFromDisplay(DispResolution);

                // Worked example: ScaleRate 0.01, resolution 96, DesktopResfor96dpi 1 and
                // PageScaling 1 give 0.96 * (100 / 96) = 1.0, and 1.0 / 0.0254 rounds to 39.
                // PageScaling is the same factor PrintPage_Map uses to size the bitmap on paper.
                MapScaleList.Add((int)Math.Round(ScreenScale * PrintScale * DesktopResfor96dpi / (0.0254 * PageScaling)));

                // OriginalScaleList is replaced by a new list copied from MapScaleList after each
                // page. After the last page it holds the automatic scale of every page and no
                // longer shares a list with MapScaleList.
                OriginalScaleList = new List<int>(MapScaleList);
            }
            else
            {
                MapScaleList.Add(UserScale);
            }
        }
        /// <summary>
        /// Returns 100 divided by the display resolution, so 96 gives about 1.042.
        /// </summary>
        private double GetPaperScaleFromDisplay(float DispResolution)
        {
            return 100.0 / DispResolution;
        }
        /// <summary>
        /// Returns the display DPI as a multiple of 96: 144 gives 1.5 and 120 gives 1.25. A DPI of
        /// 0 gives 1, so later divisions by this factor stay defined.
        /// </summary>
        internal float GetDesktopResFor96Dpi(int currentDpi)
        {
            if (currentDpi == 0)
            {
                return 1;
            }
            return currentDpi / 96f;
        }
        
        /// <summary>
        /// Computes the print-area frame shown over the scale-settings picture, in picture-box
        /// pixels. An invalid size or a scale outside the allowed range gives an empty rectangle.
        /// </summary>
        internal Rectangle GetPrintAreaRectangle(UpdateRectngleType type, int CurrentScale, Size PictureBoxSize, double ratio_PicBox2Bitmap)
        {
            if (!IsValidRectParam(CurrentScale, OriginalScaleList[this.PreviewCurrentPageNum], PictureBoxSize, ratio_PicBox2Bitmap))
            {
                return new Rectangle();
            }

            Point topLeft = new Point();
            Point bottomRight = new Point();
            if (type == UpdateRectngleType.Initialize)
            {
                // On first display at or above the automatic scale, the frame covers the whole
                // picture box, inset by the 1-pixel offset and the 2-pixel pen. A 400x300 box
                // gives a frame at (1,1) sized 396x296.
                if (CurrentScale >= OriginalScaleList[this.PreviewCurrentPageNum])
                {
                    topLeft = new Point(RectangleOffset.X, RectangleOffset.Y);
                    bottomRight = new Point(
                        PictureBoxSize.Width - RectangleOffset.X - PenBorderWidth,
                        PictureBoxSize.Height - RectangleOffset.Y - PenBorderWidth);
                }
                else
                {
                    // Below the automatic scale, the frame comes from the stored print-area
                    // corners, which are in bitmap pixels and are scaled here by the
                    // picture-box-to-bitmap ratio.
                    topLeft = new Point(PrintAreaTopLeft.X, PrintAreaTopLeft.Y);
                    topLeft = BasicCalc2D.MultiplyScalerToPoint(topLeft, ratio_PicBox2Bitmap);
                    bottomRight = new Point(PrintAreaBottomRight.X, PrintAreaBottomRight.Y);
                    bottomRight = BasicCalc2D.MultiplyScalerToPoint(bottomRight, ratio_PicBox2Bitmap);
                }
            }
            else
            {
                // When the scale changes, the frame shrinks with the scale ratio, capped at 1.
                // Automatic 1000 and current 500 give 0.5, so a 400x300 box gives corners (1,1)
                // and (197,147), a 196x146 frame.
                topLeft = new Point(RectangleOffset.X, RectangleOffset.Y);

                double rectangleScale = GetRectangleScale(OriginalScaleList[this.PreviewCurrentPageNum], CurrentScale);
                bottomRight = new Point(PictureBoxSize.Width, PictureBoxSize.Height);

                bottomRight = BasicCalc2D.MultiplyScalerToPoint(bottomRight, rectangleScale);

                bottomRight = new Point(
                    bottomRight.X - RectangleOffset.X - PenBorderWidth,
                    bottomRight.Y - RectangleOffset.Y - PenBorderWidth);
            }

            Rectangle rectangle =
                new Rectangle(topLeft, new Size(bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y));

            return rectangle;
        }

        /// <summary>
        /// Moves the frame by the drag distance and reports whether it still lies wholly inside the
        /// drawable area. The moved rectangle is returned through the out parameter either way.
        /// </summary>
        internal bool CanMovePrintAreaRect(Point StartPos, Point EndPos, Rectangle PrintArea, PictureBox picBoxPrintArea, out Rectangle PrintAreaRect)
        {
            PrintAreaRect = GetPrintAreaRectangle(StartPos, EndPos, PrintArea);
            Rectangle DrawableRectangle = GetDrawableRectangle(picBoxPrintArea);

            return DrawableRectangle.Contains(PrintAreaRect);
        }

        /// <summary>
        /// Shifts the rectangle by EndPos - StartPos and keeps its size: a frame at (10,10) dragged
        /// from (50,50) to (70,40) ends at (30,0).
        /// </summary>
        internal Rectangle GetPrintAreaRectangle(Point StartPos, Point EndPos, Rectangle PrintArea)
        {
            Point distance = new Point(EndPos.X - StartPos.X, EndPos.Y - StartPos.Y);

            Rectangle rect =
                new Rectangle(new Point(PrintArea.Location.X + distance.X, PrintArea.Location.Y + distance.Y), PrintArea.Size);
            
            return rect;
        }
        /// <summary>
        /// Returns the area a frame may occupy: the picture box inset by the offset at the top-left
        /// and by the offset plus pen width at the bottom-right. A 400x300 box gives (1,1) sized
        /// 396x296, the same bounds as the initial full-size frame.
        /// </summary>
        internal Rectangle GetDrawableRectangle(PictureBox picBoxPrintArea)
        {
            if (picBoxPrintArea.Size.Width < 0)
            {
                return new Rectangle();
            }
            if (picBoxPrintArea.Size.Height < 0)
            {
                return new Rectangle();
            }
            Point PictureBoxBottomLeft = new Point(picBoxPrintArea.Size.Width, picBoxPrintArea.Size.Height);

            Point BottomRight = new Point(PictureBoxBottomLeft.X - RectangleOffset.X - PenBorderWidth,
                                PictureBoxBottomLeft.Y - RectangleOffset.Y - PenBorderWidth);
            Rectangle rect = new Rectangle(
                RectangleOffset.X,
                RectangleOffset.Y,
                BottomRight.X - RectangleOffset.X,
                BottomRight.Y - RectangleOffset.Y
                );

            return rect;
        }

        /// <summary>
        /// Accepts only a positive picture-box size, a non-negative ratio and a current scale
        /// between 0.1 and 2 times the original. With an original of 500 that range is 50 to 1000.
        /// </summary>
        private bool IsValidRectParam(int CurrentScale, int OriginalScale, Size PictureBoxSize, double ratioPicBoxWDivByBitmapW)
        {
            if (PictureBoxSize.Width <= 0)
            {
                return false;
            }
            if (PictureBoxSize.Height <= 0)
            {
                return false;
            }
            if (GetMaxScale(OriginalScale) < CurrentScale)
            {
                return false;
            }
            if (CurrentScale < GetMinScale(OriginalScale))
            {
                return false;
            }
            if (ratioPicBoxWDivByBitmapW < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Upper bound for the user scale, twice the automatic scale. A non-positive original gives
        /// 0, so every positive scale then fails validation.
        /// </summary>
        internal int GetMaxScale(int OriginalMapScale)
        {
            if (OriginalMapScale <= 0)
            {
                return 0;
            }
            return OriginalMapScale * MaximamScaleRatio;
        }
        /// <summary>
        /// Lower bound for the user scale, one tenth of the automatic scale truncated toward zero:
        /// 505 gives 50.
        /// </summary>
        internal int GetMinScale(int OriginalScale)
        {
            return (int)(OriginalScale * MinScaleRatio);
        }

        /// <summary>
        /// Returns the factor by which the bitmap is shrunk when the chosen scale exceeds the
        /// original: original 500 and current 1000 give 0.5. At or below the original scale it is
        /// 1, and invalid inputs give 0.
        /// </summary>
        internal double GetBitmapScale(int OriginalScale, int CurrentScale)
        {
            if (!IsValidScaleParam(OriginalScale, CurrentScale))
            {
                return 0;
            }

            double Ratio = (double)CurrentScale / (double)OriginalScale;

            if (Ratio > 1)
            {
                Ratio = 1 / Ratio;
            }
            else
            {
                Ratio = 1;
            }
            return Ratio;
        }
        /// <summary>
        /// Returns current / original capped at 1: original 1000 and current 250 give 0.25, while
        /// 2000 gives 1. Invalid inputs give 0.
        /// </summary>
        internal double GetRectangleScale(int OriginalScale, int CurrentScale)
        {
            if (!IsValidScaleParam(OriginalScale, CurrentScale))
            {
                return 0;
            }

            double Ratio = (double)CurrentScale / (double)OriginalScale;

            if (Ratio > 1)
            {
                Ratio = 1;
            }
            return Ratio;
        }

        /// <summary>
        /// Both scales must be positive, which also keeps the callers' division from dividing by
        /// zero.
        /// </summary>
        private bool IsValidScaleParam(int OriginalScale, int CurrentScale)
        {
            if (OriginalScale <= 0)
            {
                return false;
            }
            if (CurrentScale <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The orientation label, both radio buttons and the scale button are shown only for map
        /// kinds, since list kinds always print portrait and have no map scale.
        /// </summary>
        internal void SetControlVisibility(Label label, RadioButton radioPortrait, RadioButton radioLandScape, BaseButton button)
        {
            if (PrintTypeIsList())
            {
                label.Visible = false;
                radioPortrait.Visible = false;
                radioLandScape.Visible = false;
                button.Visible = false;
            }
            else
            {
                label.Visible = true;
                radioPortrait.Visible = true;
                radioLandScape.Visible = true;
                button.Visible = true;
            }
        }

        /// <summary>
        /// Renders the current preview page into the scale-settings bitmap and opens the scale
        /// dialog on this instance. Only when the dialog returns OK are all page bitmaps and scales
        /// rebuilt and the preview document refreshed. A null argument makes the call do nothing.
        /// </summary>
        internal void OpenMapScaleForm(BaseCadControl ctrl, PrintPreviewControl printPreviewControl, PrintDocument printDocument)
        {
            if (ctrl == null || printPreviewControl == null || printDocument == null)
            {
                return;
            }

            SetBitmap(ctrl, BitmapType.ForScaleSettings, this.PreviewCurrentPageNum);

            using (MapScaleForm MapScaleForm = new MapScaleForm(this))
            {
                if (MapScaleForm.ShowDialog() == DialogResult.OK)
                {
                    UpdateBmpAndScale(ctrl);
                    this.UpdatePrintDocument(printPreviewControl, printDocument);
                }
            }
        }

        /// <summary>
        /// Stores the print area and scale chosen in the dialog. The rectangle needs a positive
        /// position and size and the ratio must be positive; otherwise nothing changes and false is
        /// returned.
        /// </summary>
        internal bool SetPrintArea(int scale, Rectangle printAreaRect, double ratioPicBoxWDivByBitmapW)
        {
            if (scale <= 0)
            {
                return false;
            }
            if (printAreaRect.X <= 0)
            {
                return false;
            }
            if (printAreaRect.Y <= 0)
            {
                return false;
            }
            if (printAreaRect.Size.Width <= 0)
            {
                return false;
            }
            if (printAreaRect.Size.Height <= 0)
            {
                return false;
            }
            if (ratioPicBoxWDivByBitmapW <= 0)
            {
                return false;
            }

            // The frame is converted from picture-box to bitmap pixels by dividing by the ratio.
            // With ratio 0.5, a frame at (10,20) sized 100x50 gives corners (20,40) and (220,140).
            this.PrintAreaTopLeft = BasicCalc2D.MultiplyScalerToPoint(printAreaRect.Location, 1 / ratioPicBoxWDivByBitmapW);
            this.PrintAreaBottomRight =
                BasicCalc2D.MultiplyScalerToPoint(printAreaRect.Location + printAreaRect.Size, 1 / ratioPicBoxWDivByBitmapW);

            // Choosing exactly the automatic scale clears UserScale to 0, so SetBitmap skips
            // zooming and SetMapScale recomputes the scale instead of storing a fixed one.
            if (scale == OriginalScaleList[this.PreviewCurrentPageNum])
            {
                UserScale = 0;
            }
            else
            {
                UserScale = scale;
            }
            return true;
        }

        /// <summary>
        /// Changing orientation drops any user scale, applies the orientation to the document and
        /// the control size, and then rebuilds the page bitmaps at the new size.
        /// </summary>
        internal void radioBtnPaperDirectionCheckedChanged(bool LandScape, BaseCadControl ctrl, PrintDocument printdoc)
        {
            UserScale = 0;
            SetPaperDirection(LandScape, ctrl, printdoc);
            UpdateBmpAndScale(ctrl);
        }

        /// <summary>
        /// The control is resized after the document's orientation is set, so the next render
        /// produces a bitmap matching the paper direction.
        /// </summary>
        internal void SetPaperDirection(bool LandScape, BaseCadControl control, PrintDocument printdocument)
        {
            SetPaperDirectionProp(LandScape);
            printdocument.DefaultPageSettings.Landscape = this.Landscape;
            control.Size = GetControlSize(this.Landscape, control.Size);
        }
        /// <summary>
        /// Sets Landscape from the stored setting for the current print type, and list kinds are
        /// always portrait. The Vertical type has no case here; it only produces a list kind, so it
        /// never reaches the switch.
        /// </summary>
        private void SetPaperDirectionProp(bool landscape)
        {
            if (PrintTypeIsList())
            {
                this.Landscape = false;
            }
            else
            {
                switch (printType)
                {
                    case PrintType.Coord:
                        this.Landscape = Convert.ToBoolean(PrinterPrmIO.PrintCoordLandscape);
                        break;
                    case PrintType.Center:
                        this.Landscape = Convert.ToBoolean(PrinterPrmIO.PrintCenterLandscape);
                        break;
                    case PrintType.XSection:
                        this.Landscape = Convert.ToBoolean(PrinterPrmIO.PrintXSectionLandscape);
                        break;
                }
            }
        }
        /// <summary>
        /// Returns the size with its longer side as the width for landscape and as the height for
        /// portrait. 300x500 gives 500x300 in landscape and 300x500 in portrait, and a non-positive
        /// side gives an empty size.
        /// </summary>
        internal Size GetControlSize(bool LandScape, Size controlSize)
        {
            if (controlSize.Width <= 0)
            {
                return new Size();
            }
            if (controlSize.Height <= 0)
            {
                return new Size();
            }
            int width = Math.Max(controlSize.Width, controlSize.Height);
            int height = Math.Min(controlSize.Width, controlSize.Height);
            if (LandScape == false)
            {
                return new Size(height, width);
            }
            else
            {
                return new Size(width, height);
            }
        }

        /// <summary>
        /// Returns the picture box's left position as a fraction of the form width. A 1000-pixel
        /// form gives 400 in landscape and 565 in portrait, and a negative width gives 0.
        /// </summary>
        internal int GetPictureBoxLocationX(bool LandScape, int FormWidth)
        {
            if (FormWidth < 0)
            {
                return 0;
            }
            int posX = 0;
            if (LandScape)
            {
                posX = (int)(FormWidth * LandscapePer);
            }
            else
            {
                posX = (int)(FormWidth * PortraitPer);
            }
            return posX;
        }

        /// <summary>
        /// Returns a copy of the string matrix with each cell shortened to fit its column's maximum
        /// width, trimmed on the side the column's setting names. The first index is the column
        /// item and the second is the data row. Paragraph-style center-line lists are returned
        /// unchanged because they are not laid out in columns.
        /// </summary>
        internal string[,] CreateShortStrMatrix(PrintPageEventArgs e, string[,] strList, ListType type)
        {
            if (m_PrintTypeKind == PrintTypeKind.CenterLine_InputDataList)
            {
                return strList;
            }

            string[,] shortStrList = new string[strList.GetLength(0), strList.GetLength(1)];
            Array headerItemList = GetListItemArray(type);

            foreach (int HeaderIndex in headerItemList)
            {
                int maxWidth = m_DrawPositionMgr.GetMaxWidth(HeaderIndex, type);
                shortStrExt strDirKind = m_DrawPositionMgr.GetShortStrExt(HeaderIndex, type);
                for (int j = 0; j < strList.GetLength(1); j++)
                {
                    shortStrList[HeaderIndex, j] =
                        m_StringTableMgr.GetShortString(e, strList[HeaderIndex, j], m_ListFont, maxWidth, strDirKind);
                }
            }
            return shortStrList;
        }
    }
}
