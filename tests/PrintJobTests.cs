/*
 * xUnit tests for the four print menus. Each test builds PrintData for one print type from the
 * sample job through TestJob, renders every page, and checks each page's heading strings and the
 * table columns. PrinterPrmIO settings are static and live across tests, so each test sets the
 * ones it needs after the constructor resets them. DialogWatcher answers a dialog of the given
 * type when it opens and collects the message texts shown meanwhile. The two OK tests go through
 * real printing: the default printer must write PDFs into the user's PDF folder, and pdftotext
 * reads them back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Mobile.App.Tests
{
    /// <summary>印刷メニューの各印刷 (一つの印刷に一つのテスト)</summary>
    public class PrintJobTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this reset runs before every test and
        /// static settings changed by an earlier test cannot leak into the next one.
        /// </summary>
        public PrintJobTests()
        {
            TestJob.ResetSettings();
        }

        /// <summary>
        /// The whole title must be "1/" followed by digits only. "1/500" matches; "1:500" and
        /// "1/500 m" do not.
        /// </summary>
        private static readonly Regex ScaleTitle = new Regex(@"^1/\d+$");

        /// <summary>
        /// Default settings give the coordinate list. Only control points are listed (Type bit 1,
        /// as in SortPrmSettingsForm's CTRL filter), in ordinal name order. With 56 such points the
        /// pages hold 50 and 6 rows, and the second page repeats the job, road and title headings.
        /// </summary>
        [Fact]
        public void CoordinateList_PrintsEveryControlPointOnPagesOfFifty()
        {
            PrintData data = TestJob.Prepare(PrintType.Coord);
            using (var form = new PrintFormCoord(data))
            {
                var pages = TestJob.Render(form, data);

                var controlPoints = data.DataCenter.Points.Where(p => (p.Type & 1) != 0).Select(p => p.PointName).OrderBy(n => n, StringComparer.Ordinal);
                Assert.Equal(controlPoints, TestJob.Column(data, 0));
                Assert.Equal(new[] { 50, 6 }, data.m_DataNumberInPage);
                Assert.Equal(2, pages.Count);
                Assert.Equal(new[] { "サンプル工事", "市道サンプル線", Resources.CoordinateList }, pages[1]);
                Assert.Equal("9978.787", TestJob.Column(data, 1)[0]);
                // Rendering a second time must give the same pages, so rendering must not use up
                // or change the prepared data.
                Assert.Equal(pages, TestJob.Render(form, data));
            }
        }

        /// <summary>
        /// PrintCoord = 1 turns the coordinate print into a single map page. The scale in its title
        /// must match the first entry of MapScaleList.
        /// </summary>
        [Fact]
        public void CoordinateMap_PrintsOneMapPageWithItsScale()
        {
            PrinterPrmIO.PrintCoord = 1;
            PrintData data = TestJob.Prepare(PrintType.Coord);
            using (var form = new PrintFormCoord(data))
            {
                var pages = TestJob.Render(form, data);

                Assert.Single(pages);
                Assert.Equal(Resources.CoordinateMap, pages[0][2]);
                Assert.Matches(ScaleTitle, pages[0][3]);
                Assert.Equal(pages[0][3], "1/" + data.MapScaleList[0]);
            }
        }

        /// <summary>
        /// The watcher answers the point-detail dialog by ticking rows 0 and 5 of its list and
        /// pressing OK. That dialog's OK handler replaces ListAll with the ticked points only, so
        /// the printed list shrinks to those two.
        /// </summary>
        [Fact]
        public void PointDetail_ListsOnlyThePointsTicked()
        {
            PrintData data = TestJob.Prepare(PrintType.Coord);
            using (var form = new PrintFormCoord(data))
            using (var dialogs = DialogWatcher.For<SortPrmSettingsForm>(dialog =>
            {
                var list = (CheckedListBox)dialog.Controls.Find("PointList", true).Single();
                list.SetItemChecked(0, true);
                list.SetItemChecked(5, true);
                TestJob.ClickOK(dialog);
            }))
            {
                form.Show();
                // Runs the point-detail button handler with the form as sender, the way a click on
                // the shown form would.
                TestJob.Invoke(form, "buttonPointDetail_Click", form, EventArgs.Empty);
                var pages = TestJob.Render(form, data);

                // No message box may appear while the dialog is handled.
                Assert.Empty(dialogs.Messages);
                Assert.Equal(new[] { "BM1", "K001" }, TestJob.Column(data, 0));
                Assert.Single(pages);
            }
        }

        /// <summary>
        /// For each input method, column 1 lists that method's input points. The first row shows
        /// station "No.0" in place of "BP", and the title is the method's text from StringTableMgr.
        /// For Element the six rows run BP, BC1, EC1, BC2, EC2, EP. The last row's column 0 ends
        /// with the end-point word.
        /// </summary>
        [Theory]
        [InlineData(HorizontalMethod.IpCoord, new[] { "BP", "IP1", "IP2", "EP" })]
        [InlineData(HorizontalMethod.Element, new[] { "BP", "BC1", "EC1", "BC2", "EC2", "EP" })]
        public void CenterLineInputList_ListsTheInputPointsOfTheMethod(HorizontalMethod method, string[] names)
        {
            DataCenter dc = TestJob.Open();
            dc.CenterLine.Method = method;
            PrintData data = TestJob.Prepare(PrintType.Center, dc);
            using (var form = new PrintFormCenter(data))
            {
                var pages = TestJob.Render(form, data);

                Assert.Equal(names.Skip(1), TestJob.Column(data, 1).Skip(1));
                Assert.Equal("No.0", TestJob.Column(data, 1)[0]);
                Assert.Equal(new StringTableMgr().GetCenterLineInputMethodTxt(method), pages[0][2]);
                Assert.Equal(Resources.EndPoint, TestJob.Column(data, 0).Last().Split(' ').Last());
            }
        }

        /// <summary>
        /// PrintCenter = 1 gives the center pole list: 29 rows, with the brake row inserted at
        /// index 13, right after No.12. The brake row's column 2 may be null or empty, so the ?? ""
        /// accepts both. The row after the brake must read 260.000 in column 1.
        /// </summary>
        [Fact]
        public void CenterPoleList_PrintsTheIntermediatePointsAndTheBrake()
        {
            PrinterPrmIO.PrintCenter = 1;
            PrintData data = TestJob.Prepare(PrintType.Center);
            using (var form = new PrintFormCenter(data))
            {
                var pages = TestJob.Render(form, data);

                string[] names = TestJob.Column(data, 0);
                Assert.Equal(29, names.Length);
                Assert.Equal("No.12", names[12]);
                Assert.Equal("ブレーキ 250.000 = No.12+15.000", names[13]);
                Assert.Equal("", TestJob.Column(data, 2)[13] ?? "");
                Assert.Equal("260.000", TestJob.Column(data, 1)[14]);
                Assert.Equal(Resources.CenterPoleList, pages[0][2]);
            }
        }

        /// <summary>
        /// PrintCenter = 2 gives the center line map: one page whose title carries a scale.
        /// </summary>
        [Fact]
        public void CenterLineMap_PrintsOneMapPageWithItsScale()
        {
            PrinterPrmIO.PrintCenter = 2;
            PrintData data = TestJob.Prepare(PrintType.Center);
            using (var form = new PrintFormCenter(data))
            {
                var pages = TestJob.Render(form, data);

                Assert.Single(pages);
                Assert.Equal(Resources.CenterMap, pages[0][2]);
                Assert.Matches(ScaleTitle, pages[0][3]);
            }
        }

        /// <summary>
        /// Showing the form and pumping messages lets it finish loading before the check. The check
        /// is that the preview control displays the same document object that gets printed. Column
        /// 7 is empty for BP and holds a slope value for each later PVI point.
        /// </summary>
        [Fact]
        public void ProfileList_PrintsEveryPviPoint()
        {
            PrintData data = TestJob.Prepare(PrintType.Vertical);
            using (var form = new PrintFormProfile(data))
            {
                form.Show();
                Application.DoEvents();
                var pages = TestJob.Render(form, data);

                Assert.Same(TestJob.Field<object>(form, "printDocument"), TestJob.Field<PrintPreviewControl>(form, "printPreviewControlEx").Document);
                Assert.Equal(new[] { "BP", "VIP1", "VIP2", "EP" }, TestJob.Column(data, 0));
                Assert.Equal(new[] { "", "2.000", "-1.500", "0.821" }, TestJob.Column(data, 7));
                Assert.Equal(Resources.ProfileList, pages.Single()[2]);
            }
        }

        /// <summary>
        /// One row per cross section, with its name and build form, all on one page. The heading
        /// adds the cross-section type name between the road name and the title.
        /// </summary>
        [Fact]
        public void XSectionList_PrintsEverySection()
        {
            PrintData data = TestJob.Prepare(PrintType.XSection);
            using (var form = new PrintFormXSection(data))
            {
                var pages = TestJob.Render(form, data);

                Assert.Equal(new[] { "No.3", "No.10", "No.20", "No.25" }, TestJob.Column(data, 0));
                Assert.Equal(new[] { "盛土", "切土", "盛土", "標準" }, TestJob.Column(data, 1));
                Assert.Equal(new[] { "サンプル工事", "市道サンプル線", "標準横断", Resources.XSectionAllList }, pages.Single());
            }
        }

        /// <summary>
        /// select 0 prints every section, 1 prints the one picked in the Each combo, and 2 prints
        /// the From–To range. For example, select 2 with From = 1 and To = 2 gives No.10 and No.20.
        /// Each page has 8 rows, L1–L4 then R1–R4.
        /// </summary>
        [Theory]
        [InlineData(0, -1, -1, new[] { "No.3", "No.10", "No.20", "No.25" })]
        [InlineData(1, 2, -1, new[] { "No.20" })]
        [InlineData(2, 1, 2, new[] { "No.10", "No.20" })]
        public void XSectionInputList_PrintsAPagePerSelectedSection(int select, int first, int last, string[] names)
        {
            PrinterPrmIO.PrintXSection = 1;
            PrinterPrmIO.PrintXSectionSelect = select;
            PrintData data = TestJob.Prepare(PrintType.XSection);
            using (var form = new PrintFormXSection(data))
            {
                if (select == 1)
                {
                    TestJob.Field<ComboBox>(form, "ComboBox_XSectonEach").SelectedIndex = first;
                }
                if (select == 2)
                {
                    TestJob.Field<ComboBox>(form, "ComboBox_XSectionTo").SelectedIndex = last;
                    TestJob.Field<ComboBox>(form, "ComboBox_XSectionFrom").SelectedIndex = first;
                }
                var pages = TestJob.Render(form, data);

                Assert.Equal(names, pages.Select(p => p[3]));
                Assert.All(pages, p => Assert.Equal(Resources.XSectionInputDataList, p[4]));
                Assert.Equal(Enumerable.Repeat(8, names.Length), data.m_DataNumberInPage);
                // Selects the last created page as the one whose rows the following Column calls
                // check.
                data.CreatedPageNum = names.Length - 1;
                Assert.Equal(new[] { "L1", "L2", "L3", "L4", "R1", "R2", "R3", "R4" }, TestJob.Column(data, 0));
                Assert.Equal("1:1.500", TestJob.Column(data, 5)[3]);
            }
        }

        /// <summary>
        /// PrintXSection = 2 gives one map page, and one bitmap, for each section. Index 3 of each
        /// page's strings holds the section name and index 5 holds its scale.
        /// </summary>
        [Fact]
        public void XSectionMap_PrintsAPagePerSectionWithItsScale()
        {
            PrinterPrmIO.PrintXSection = 2;
            PrintData data = TestJob.Prepare(PrintType.XSection);
            using (var form = new PrintFormXSection(data))
            {
                var pages = TestJob.Render(form, data);

                Assert.Equal(new[] { "No.3", "No.10", "No.20", "No.25" }, pages.Select(p => p[3]));
                Assert.All(pages, p => Assert.Matches(ScaleTitle, p[5]));
                Assert.Equal(4, data.m_bitmapList.Count);
            }
        }

        /// <summary>
        /// The automatic map scale must be above 1000, so a title of "1/1000" can only come from
        /// the scale typed in the dialog. The LostFocus handler is run so the typed text is taken
        /// in before OK.
        /// </summary>
        [Fact]
        public void MapScale_ChosenInTheDialogIsPrintedInTheTitle()
        {
            PrinterPrmIO.PrintCoord = 1;
            PrintData data = TestJob.Prepare(PrintType.Coord);
            System.Drawing.Image replaced = null;
            using (var form = new PrintFormCoord(data))
            using (var dialogs = DialogWatcher.For<MapScaleForm>(dialog =>
            {
                var scale = TestJob.Field<ComboBoxInt>(dialog, "comboBox_Scale");
                replaced = TestJob.Field<PictureBox>(dialog, "picBoxPrintArea").Image;
                scale.Text = "1000";
                TestJob.Invoke(dialog, "comboBox_Scale_LostFocus", scale, EventArgs.Empty);
                TestJob.ClickOK(dialog);
            }))
            {
                int original = data.MapScaleList[0];
                Assert.True(original > 1000);
                // The current page bitmap is captured before the scale dialog runs, because the
                // new scale replaces it in m_bitmapList.
                System.Drawing.Bitmap printed = data.m_bitmapList[0];
                TestJob.Invoke(form, "button_Third_Click", form, EventArgs.Empty);
                var pages = TestJob.Render(form, data);

                Assert.Empty(dialogs.Messages);
                Assert.Equal("1/1000", pages.Single()[3]);
                Assert.Equal(1000, data.UserScale);
                // A disposed System.Drawing image throws ArgumentException when Width is read.
                // These two checks therefore prove that both the dialog's preview image and the
                // old page bitmap were disposed.
                Assert.Throws<ArgumentException>(() => replaced.Width);
                Assert.Throws<ArgumentException>(() => printed.Width);
            }
        }

        /// <summary>
        /// Menu 2 is the profile (縦断) menu. pdftotext with "-" writes the PDF's text to standard
        /// output.
        /// </summary>
        [Fact]
        public void Ok_PrintsTheDocumentOnTheDefaultPrinter()
        {
            string text = PdfText(PrintWithOK(2), "-");

            Assert.Contains("VIP2", text);
            Assert.Contains(Resources.ProfileList, text);
            Assert.Contains("後方勾配", text);
            Assert.Contains("0.821", text);
        }

        /// <summary>
        /// The coordinate list prints on two pages. With "-bbox", pdftotext gives each word's box.
        /// The road-name heading must sit at the same xMin and yMin on both pages, so both pages
        /// were printed at the same scale.
        /// </summary>
        [Fact]
        public void Ok_PrintsEveryPageAtTheScaleOfTheFirst()
        {
            string words = PdfText(PrintWithOK(0), "-bbox -");

            var heads = Regex.Matches(words, "<word xMin=\"([\\d.]+)\" yMin=\"([\\d.]+)\"[^>]*>市道サンプル線<").Cast<Match>()
                .Select(m => m.Groups[1].Value + "," + m.Groups[2].Value).ToList();
            Assert.Equal(2, heads.Count);
            Assert.Equal(heads[0], heads[1]);
        }

        // メニュー menu の印刷画面で OK を押し、既定のプリンタ (CUPS-PDF) が書いた PDF を返す
        private static string PrintWithOK(int menu)
        {
            // The new PDF is looked for in the PDF folder under the user profile.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // PDFs already in the folder are recorded so that only a file created by this print
            // counts.
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
            DataCenter dc = TestJob.Open();
            var inst = new AppInstanceData { DataCenter = dc, PrinterNum = Program.GetDefaultPrinterNum() };
            DialogResult result;
            // The watcher presses OK on the print form as soon as it opens, so ExecFunc returns
            // without anyone clicking.
            using (DialogWatcher.For<BasePrintForm>(TestJob.ClickOK))
            {
                result = new Printer().AppMenu[menu].ExecFunc(inst);
            }

            Assert.Equal(DialogResult.OK, result);
            // Checks once a second, for about 60 seconds at most, for a new PDF. If several new
            // files appear, whichever GetFiles lists first is used.
            for (int wait = 0; wait < 60; wait++)
            {
                Thread.Sleep(1000);
                string pdf = Directory.Exists(folder)
                    ? Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault() : null;
                if (pdf != null)
                {
                    // Waits one more second so the printer can finish writing the file before
                    // pdftotext opens it.
                    Thread.Sleep(1000);
                    return pdf;
                }
            }
            throw new TimeoutException("no PDF in " + folder);
        }

        private static string PdfText(string pdf, string output)
        {
            // Output goes to a redirected pipe, so it is read to the end before WaitForExit.
            // Waiting first could block once the pipe buffer is full.
            var info = new ProcessStartInfo("pdftotext", "\"" + pdf + "\" " + output) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
        }

        /// <summary>
        /// Writes eight settings, resets them in memory, reads them back and compares. The last two
        /// lines reset and write again so the stored settings are back to defaults for later tests.
        /// </summary>
        [Fact]
        public void PrinterSettings_WrittenAreReadBack()
        {
            PrinterPrmIO.PrintCoord = 1;
            PrinterPrmIO.PrintCenter = 2;
            PrinterPrmIO.PrintProfile = 0;
            PrinterPrmIO.PrintXSection = 2;
            PrinterPrmIO.PrintCoordLandscape = 1;
            PrinterPrmIO.PrintCenterLandscape = 0;
            PrinterPrmIO.PrintXSectionLandscape = 1;
            PrinterPrmIO.PrintXSectionSelect = 2;
            PrinterPrmIO.Write();
            TestJob.ResetSettings();

            PrinterPrmIO.Read();

            Assert.Equal(new[] { 1, 2, 0, 2, 1, 0, 1, 2 }, new[]
            {
                PrinterPrmIO.PrintCoord, PrinterPrmIO.PrintCenter, PrinterPrmIO.PrintProfile, PrinterPrmIO.PrintXSection,
                PrinterPrmIO.PrintCoordLandscape, PrinterPrmIO.PrintCenterLandscape, PrinterPrmIO.PrintXSectionLandscape,
                PrinterPrmIO.PrintXSectionSelect,
            });
            TestJob.ResetSettings();
            PrinterPrmIO.Write();
        }

        /// <summary>
        /// Resets and writes first so the menus start from the default saved settings. Steps:
        /// without a printer, the coordinate menu returns Cancel with the no-printer warning. With
        /// a printer but no PVI points, the profile menu returns OK and warns of no data, and no
        /// form opens. With no road name, the center menu returns Cancel, shows no form and adds no
        /// message. The coordinate menu still opens its form, the only form shown. That leaves
        /// exactly 2 messages.
        /// </summary>
        [Fact]
        public void Printer_RefusesWithoutPrinterDataOrRoad()
        {
            TestJob.ResetSettings();
            PrinterPrmIO.Write();
            var printer = new Printer();
            DataCenter dc = TestJob.Open();
            var inst = new AppInstanceData { DataCenter = dc, PrinterNum = -1 };
            int formsShown = 0;
            using (var dialogs = DialogWatcher.For<BasePrintForm>(form =>
            {
                formsShown++;
                form.Close();
            }))
            {
                Assert.Equal(DialogResult.Cancel, printer.AppMenu[0].ExecFunc(inst));
                Assert.Equal(new[] { Resources.WarningiNoDefaultPrinter }, dialogs.Messages);

                inst.PrinterNum = Program.GetDefaultPrinterNum();
                dc.PVIPnts.Clear();
                Assert.Equal(DialogResult.OK, printer.AppMenu[2].ExecFunc(inst));
                Assert.Equal(Resources.WarningNoData, dialogs.Messages.Last());

                dc.RoadName = "";
                Assert.Equal(DialogResult.Cancel, printer.AppMenu[1].ExecFunc(inst));
                Assert.Equal(0, formsShown);
                Assert.Equal(DialogResult.OK, printer.AppMenu[0].ExecFunc(inst));
                Assert.Equal(1, formsShown);
                Assert.Equal(2, dialogs.Messages.Count);
            }
        }
    }
}
