/*
 * Checks the rules printing relies on by driving the print forms and the PrintData calculations
 * directly against the sample job: page breaks in the point, centre-line and cross-section lists,
 * preview paging and zoom, choosing and saving the print type, list headers, shortening text to a
 * width, scale and print-area arithmetic, and correcting a reversed cross-section range. Most
 * tests build a PrintData through TestJob.Prepare, which reads the static PrinterPrmIO settings,
 * so a test sets those before preparing. The constructor resets them to the defaults.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using Xunit;

namespace ObveDex.Mobile.App.Tests
{
    /// <summary>印刷が拠り所にする規則 (改ページ、印刷種別、見出し、文字列の短縮、縮尺と印刷範囲、横断の対象)</summary>
    public class PrintRuleTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this reset runs before each one and
        /// undoes the static PrinterPrmIO changes made by earlier tests.
        /// </summary>
        public PrintRuleTests()
        {
            TestJob.ResetSettings();
        }

        /// <summary>
        /// The page holds 50 rows: 0 rows still give one empty page, 50 rows fill one page, and 51
        /// rows spill a single row onto a second page.
        /// </summary>
        [Theory]
        [InlineData(0, new[] { 0 })]
        [InlineData(50, new[] { 50 })]
        [InlineData(51, new[] { 50, 1 })]
        public void TableList_BreaksThePageAfterFiftyRows(int rows, int[] rowsInPages)
        {
            PrintData data = TestJob.Prepare(PrintType.Coord);
            using (var form = new PrintFormCoord(data))
            {
                // Cycles through the first 50 sample points with i % 50, so the sample job must
                // hold at least 50 points.
                data.CoordinateList = Enumerable.Range(0, rows).Select(i => data.DataCenter.Points[i % 50]).ToList();
                var pages = TestJob.Render(form, data);

                // m_DataNumberInPage holds the row count of each page, and pages holds one title
                // snapshot per PrintPage event, so the two must agree.
                Assert.Equal(rowsInPages, data.m_DataNumberInPage);
                Assert.Equal(rowsInPages.Length, pages.Count);
            }
        }

        [Fact]
        public void Preview_PagesWithinTheDocumentAndZooms()
        {
            PrintData data = TestJob.Prepare(PrintType.Coord);
            using (var form = new PrintFormCoord(data))
            {
                // The unchanged sample job gives two pages, and the label is one-based while
                // PreviewCurrentPageNum is zero-based.
                TestJob.Render(form, data);
                var label = TestJob.Field<Label>(form, "LabalPageNumber");
                Assert.Equal("1/2", label.Text);

                // The handler is called directly even once the button is disabled, so the second
                // click checks that paging stops at the last index (1) and does not run past the
                // document.
                TestJob.Invoke(form, "buttonNext_Click", form, System.EventArgs.Empty);
                TestJob.Invoke(form, "buttonNext_Click", form, System.EventArgs.Empty);
                Assert.Equal(1, data.PreviewCurrentPageNum);
                Assert.Equal(1, TestJob.Field<PrintPreviewControl>(form, "printPreviewControlEx").StartPage);
                Assert.Equal("2/2", label.Text);
                Assert.False(TestJob.Field<Button>(form, "buttonNext").Enabled);
                Assert.True(TestJob.Field<Button>(form, "buttonPrev").Enabled);

                // The zoom is the track bar value as a percentage: 50 gives Zoom 0.5 and the label
                // "50%".
                TestJob.Field<TrackBar>(form, "trackBar").Value = 50;
                Assert.Equal(0.5, TestJob.Field<PrintPreviewControl>(form, "printPreviewControlEx").Zoom);
                Assert.Equal("50%", TestJob.Field<Label>(form, "LabalZoomPer").Text);
            }
        }

        [Fact]
        public void XSectionInputList_BreaksThePageAfterFortySevenRows()
        {
            DataCenter dc = TestJob.Open();
            XSection xsection = dc.XSections[0].XSection;
            // Replaces the first cross section's lines with 48 left-side lines of width 1, one
            // more than fits on a page.
            xsection.Lines = Enumerable.Range(1, 48).Select(i => new XSectionLineInfo
            {
                ComposedPoint = new ComposedPoint { Code = "L" + i },
                LocationType = LocationType.Left,
                LineNo = i,
                SlopeType = SlopeType.Width2D,
                LineWidth = (Distance)1.0,
            }).ToList();
            // Setting 1 selects the cross-section input data list (see the PrintTypeKind theory
            // below).
            PrinterPrmIO.PrintXSection = 1;
            PrinterPrmIO.PrintXSectionSelect = 1;
            PrintData data = TestJob.Prepare(PrintType.XSection, dc);

            using (var bitmap = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Calls PrintPage once by hand on a bitmap-backed Graphics, with no form or
                // preview involved.
                var e = new PrintPageEventArgs(g, new Rectangle(0, 0, 827, 1169), new Rectangle(0, 0, 827, 1169), new PageSettings());
                data.PrintPage(e);

                // After only the first page has been drawn, the split for both pages (47 and 1) is
                // already recorded, and HasMorePages asks for the second page.
                Assert.Equal(new[] { 47, 1 }, data.m_DataNumberInPage);
                Assert.True(e.HasMorePages);
            }
        }

        [Fact]
        public void CenterLineInputList_BreaksThePageBeforeAPointThatWouldPassFiftyLines()
        {
            DataCenter dc = TestJob.Open();
            IPPnt ip = dc.CenterLine.IPList[0];
            // Ten IPs copy the first IP's coordinate, R, IA and Distance, so every IP takes the
            // same number of lines.
            dc.CenterLine.IPList = Enumerable.Range(1, 10)
                .Select(i => new IPPnt { PointName = "IP" + i, CoordValue = ip.CoordValue, R = ip.R, IA = ip.IA, Distance = ip.Distance })
                .ToList();
            PrintData data = TestJob.Prepare(PrintType.Center, dc);
            using (var form = new PrintFormCenter(data))
            {
                // Adding IP6 to the first page would bring it from 50 to 59 lines, so the page
                // breaks before IP6. Each page then holds 6 points: start plus IP1–IP5, and
                // IP6–IP10 plus the end point.
                var pages = TestJob.Render(form, data);

                // 始点 5行、IP 9行、終点 4行: 始点と IP1～IP5 で 50行、IP6～IP10 と終点で 49行
                Assert.Equal(new[] { 6, 6 }, data.m_DataNumberInPage);
                Assert.Equal(2, pages.Count);
            }
        }

        /// <summary>
        /// An out-of-range setting (7) falls back to the first kind of its print type and writes 0
        /// back. The profile print has only one kind, so 7 gives Profile_List.
        /// </summary>
        [Theory]
        [InlineData((int)PrintType.Coord, 0, (int)PrintTypeKind.Coordinate_List, 0)]
        [InlineData((int)PrintType.Coord, 1, (int)PrintTypeKind.Coordinate_Map, 1)]
        [InlineData((int)PrintType.Coord, 7, (int)PrintTypeKind.Coordinate_List, 0)]
        [InlineData((int)PrintType.Center, 0, (int)PrintTypeKind.CenterLine_InputDataList, 0)]
        [InlineData((int)PrintType.Center, 1, (int)PrintTypeKind.CenterLine_IntermediatePntList, 1)]
        [InlineData((int)PrintType.Center, 2, (int)PrintTypeKind.CenterLine_Map, 2)]
        [InlineData((int)PrintType.Center, 7, (int)PrintTypeKind.CenterLine_InputDataList, 0)]
        [InlineData((int)PrintType.Vertical, 7, (int)PrintTypeKind.Profile_List, 0)]
        [InlineData((int)PrintType.XSection, 0, (int)PrintTypeKind.XSection_AllDataList, 0)]
        [InlineData((int)PrintType.XSection, 1, (int)PrintTypeKind.XSection_InputDataList, 1)]
        [InlineData((int)PrintType.XSection, 2, (int)PrintTypeKind.XSection_Map, 2)]
        [InlineData((int)PrintType.XSection, 7, (int)PrintTypeKind.XSection_AllDataList, 0)]
        public void PrintTypeKind_FollowsTheSettingAndIsWrittenBack(int type, int setting, int kind, int written)
        {
            // PrintType is cast from an int here, and settings[type] is indexed by that same
            // value, so the test relies on PrintType's values 0–3 running Coord, Center, Profile,
            // XSection.
            var data = new PrintData { printType = (PrintType)type };
            // Every setting gets the same value, so whichever print type is under test reads it.
            PrinterPrmIO.PrintCoord = PrinterPrmIO.PrintCenter = PrinterPrmIO.PrintProfile = PrinterPrmIO.PrintXSection = setting;

            data.SetPrintTypeKind();
            Assert.Equal((PrintTypeKind)kind, data.PrintTypeKind);

            // Setting -1 first means the assertion can only pass if SetPrintIOItem wrote the
            // kind's index back.
            PrinterPrmIO.PrintCoord = PrinterPrmIO.PrintCenter = PrinterPrmIO.PrintProfile = PrinterPrmIO.PrintXSection = -1;
            data.SetPrintIOItem();
            int[] settings = { PrinterPrmIO.PrintCoord, PrinterPrmIO.PrintCenter, PrinterPrmIO.PrintProfile, PrinterPrmIO.PrintXSection };
            Assert.Equal(written, settings[type]);
        }

        /// <summary>
        /// DspLabel 0 names the coordinate columns X, Y, Z and 1 names them N, E, Z. CoordListOrder
        /// 1 moves Z in front of the other two.
        /// </summary>
        [Theory]
        [InlineData(0, 0, "X", "Y", "Z")]
        [InlineData(0, 1, "Z", "X", "Y")]
        [InlineData(1, 0, "N", "E", "Z")]
        [InlineData(1, 1, "Z", "N", "E")]
        public void CoordinateListHeader_FollowsLabelAndColumnOrder(int dspLabel, int coordListOrder, string first, string second, string third)
        {
            var data = new PrintData { PrintTypeKind = PrintTypeKind.Coordinate_List, DspLabel = dspLabel, CoordListOrder = coordListOrder };

            // Reads the headers of columns 0–5 of the main list, one call per column.
            string[] headers = Enumerable.Range(0, 6).Select(i => data.m_StringTableMgr.GetHeaderText_TableStyle(data, ListType.MainList, i)).ToArray();

            Assert.Equal(new[] { Resources.PointName, first, second, third, Resources.Attribute, Resources.PointType }, headers);
        }

        [Fact]
        public void ShortString_CutsTheLeftOrRightEndToFitTheWidth()
        {
            const string text = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            var table = new StringTableMgr();
            using (var bitmap = new Bitmap(100, 100))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var font = new Font("MS Pゴシック", 10))
            {
                var e = new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, null);
                // Half the full text's width forces both cut directions to drop characters.
                int width = (int)(table.MeasureString(e, text, font).Width / 2);

                // Right keeps the start of the text and ends with the longStrExt marker, and Left
                // keeps the end and starts with the marker.
                string right = table.GetShortString(e, text, font, width, shortStrExt.Right);
                string left = table.GetShortString(e, text, font, width, shortStrExt.Left);

                Assert.StartsWith("ABC", right);
                Assert.EndsWith(Resources.longStrExt, right);
                Assert.StartsWith(Resources.longStrExt, left);
                Assert.EndsWith("789", left);
                // Allows one unit over the width for rounding in the measured result.
                Assert.True(table.MeasureString(e, right, font).Width <= width + 1);
                Assert.True(table.MeasureString(e, left, font).Width <= width + 1);
                // None returns the text unchanged even when it is too wide, and text that already
                // fits comes back without a marker.
                Assert.Equal(text, table.GetShortString(e, text, font, width, shortStrExt.None));
                Assert.Equal("ABC", table.GetShortString(e, "ABC", font, width, shortStrExt.Right));
            }
        }

        /// <summary>
        /// One page whose original scale is 1000, with the preview on that page (index 0).
        /// </summary>
        private static PrintData ScaledData()
        {
            return new PrintData { OriginalScaleList = new List<int> { 1000 }, PreviewCurrentPageNum = 0 };
        }

        /// <summary>
        /// With 1000 as the reference, scale 2000 gives a bitmap scale of 1000/2000 = 0.5 with the
        /// rectangle kept at 1.0, and scale 500 gives a rectangle scale of 500/1000 = 0.5 with the
        /// bitmap kept at 1.0. A scale of 0, or a first argument of 0 or -1, gives 0.
        /// </summary>
        [Theory]
        [InlineData(2000, 0.5, 1.0)]
        [InlineData(1000, 1.0, 1.0)]
        [InlineData(500, 1.0, 0.5)]
        [InlineData(0, 0.0, 0.0)]
        public void BitmapAndRectangleScale_ShrinkTheOneThatIsLarger(int scale, double bitmapScale, double rectangleScale)
        {
            PrintData data = ScaledData();

            Assert.Equal(bitmapScale, data.GetBitmapScale(1000, scale));
            Assert.Equal(rectangleScale, data.GetRectangleScale(1000, scale));
            Assert.Equal(0.0, data.GetBitmapScale(0, scale));
            Assert.Equal(0.0, data.GetRectangleScale(-1, scale));
        }

        [Fact]
        public void PrintAreaRectangle_FollowsTheScaleWithinItsBounds()
        {
            PrintData data = ScaledData();
            data.PrintAreaTopLeft = new Point(10, 20);
            data.PrintAreaBottomRight = new Point(60, 100);
            var box = new Size(200, 300);

            // Scale 500 halves the 200×300 box to 100×150, and the rectangle sits at (1,1) and is
            // 4 smaller each way, so 96×146. Scale 2000 gives the full box less 4, 196×296, and
            // scale 100 gives 20×30 less 4, 16×26.
            Assert.Equal(new Rectangle(1, 1, 96, 146), data.GetPrintAreaRectangle(UpdateRectngleType.OperatedByControl, 500, box, 1));
            Assert.Equal(new Rectangle(1, 1, 196, 296), data.GetPrintAreaRectangle(UpdateRectngleType.Initialize, 2000, box, 1));
            // Initialize with a last argument of 2 doubles the stored area: (10,20) becomes
            // (20,40), and 50×80 becomes 100×160.
            Assert.Equal(new Rectangle(20, 40, 100, 160), data.GetPrintAreaRectangle(UpdateRectngleType.Initialize, 500, box, 2));
            Assert.Equal(new Rectangle(1, 1, 16, 26), data.GetPrintAreaRectangle(UpdateRectngleType.OperatedByControl, 100, box, 1));
            // Scales above 2000 or below 100, a zero-width box and a negative last argument each
            // give Rectangle.Empty, so the accepted scale range is 100–2000 inclusive.
            Assert.Equal(Rectangle.Empty, data.GetPrintAreaRectangle(UpdateRectngleType.OperatedByControl, 2001, box, 1));
            Assert.Equal(Rectangle.Empty, data.GetPrintAreaRectangle(UpdateRectngleType.OperatedByControl, 99, box, 1));
            Assert.Equal(Rectangle.Empty, data.GetPrintAreaRectangle(UpdateRectngleType.OperatedByControl, 500, new Size(0, 300), 1));
            Assert.Equal(Rectangle.Empty, data.GetPrintAreaRectangle(UpdateRectngleType.OperatedByControl, 500, box, -1));
        }

        [Fact]
        public void PrintArea_IsKeptInBitmapPixelsOnlyForAValidChoice()
        {
            PrintData data = ScaledData();
            var rect = new Rectangle(10, 20, 30, 40);

            // A zero scale, zero X, zero width or zero ratio each return false and leave UserScale
            // at 0.
            Assert.False(data.SetPrintArea(0, rect, 0.5));
            Assert.False(data.SetPrintArea(500, new Rectangle(0, 20, 30, 40), 0.5));
            Assert.False(data.SetPrintArea(500, new Rectangle(10, 20, 0, 40), 0.5));
            Assert.False(data.SetPrintArea(500, rect, 0));
            Assert.Equal(0, data.UserScale);

            // The area is stored divided by the ratio: (10,20)/0.5 = (20,40), and (10+30,
            // 20+40)/0.5 = (80,120).
            Assert.True(data.SetPrintArea(500, rect, 0.5));
            Assert.Equal(new Point(20, 40), data.PrintAreaTopLeft);
            Assert.Equal(new Point(80, 120), data.PrintAreaBottomRight);
            Assert.Equal(500, data.UserScale);

            // A scale of 1000 is accepted but resets UserScale to 0.
            Assert.True(data.SetPrintArea(1000, rect, 0.5));
            Assert.Equal(0, data.UserScale);
        }

        [Fact]
        public void ControlSize_TurnsWithThePaper()
        {
            var data = new PrintData();

            // The flag picks the orientation: false gives the taller shape and true the wider one,
            // swapping the sides as needed. A zero side gives Size.Empty.
            Assert.Equal(new Size(707, 1000), data.GetControlSize(false, new Size(1000, 707)));
            Assert.Equal(new Size(1000, 707), data.GetControlSize(true, new Size(707, 1000)));
            Assert.Equal(Size.Empty, data.GetControlSize(true, new Size(0, 1000)));
        }

        [Fact]
        public void XSectionRange_GivenInReverseIsCorrectedWithAWarning()
        {
            // Setting 1 prints the cross-section input list, and selection 2 is the mode these
            // From/To combo boxes are used in here.
            PrinterPrmIO.PrintXSection = 1;
            PrinterPrmIO.PrintXSectionSelect = 2;
            PrintData data = TestJob.Prepare(PrintType.XSection);
            using (var form = new PrintFormXSection(data))
            using (var dialogs = new DialogWatcher())
            {
                // Choosing From 3 after To 1 puts the range in reverse. The form warns, moves To
                // up to 3 and keeps a list of just 3.
                TestJob.Field<ComboBox>(form, "ComboBox_XSectionTo").SelectedIndex = 1;
                TestJob.Field<ComboBox>(form, "ComboBox_XSectionFrom").SelectedIndex = 3;

                Assert.Equal(new[] { Resources.WarningillegalXSection }, dialogs.Messages);
                Assert.Equal(3, TestJob.Field<ComboBox>(form, "ComboBox_XSectionTo").SelectedIndex);
                Assert.Equal(new[] { 3 }, data.XSectionNumberList);
            }
        }
    }
}
