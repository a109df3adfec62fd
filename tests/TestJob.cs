/*
 * Shared helpers for the print tests. Open reloads the sample job from the test output folder and
 * makes it the current job. Prepare builds a PrintData in a fixed order from the current
 * PrinterPrmIO settings. Render prints a form's PrintDocument through a preview controller while
 * DialogWatcher closes any message box and records its text. Field and Invoke use reflection to
 * reach non-public members of forms. Test parallelisation is switched off for the assembly because
 * DataCenter.Current and PrinterPrmIO are static and every test changes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObveDex.Mobile.App.Tests
{
    /// <summary>
    /// テストの共通処理: サンプル現場を開き、Printer.PrintRoad と同じ手順で印刷データを用意し、画面の印刷ドキュメントで描く
    /// </summary>
    internal static class TestJob
    {
        /// <summary>サンプル現場を読み直して開いている現場にする</summary>
        internal static DataCenter Open()
        {
            // Loading from the file each time gives every test an unmodified job, even after an
            // earlier test replaced its lists.
            DataCenter.Current = DataCenter.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleJob.xml"));
            return DataCenter.Current;
        }

        /// <summary>Printer.PrintRoad と同じ手順の印刷データ (印刷条件は PrinterPrmIO の今の値)</summary>
        internal static PrintData Prepare(PrintType type, DataCenter dc = null)
        {
            var data = new PrintData();
            data.DataCenter = dc ?? Open();
            data.PrinterNum = Program.GetDefaultPrinterNum();
            data.printType = type;
            // SetPrintTypeKind reads PrinterPrmIO, so settings must be changed before Prepare for
            // them to take effect.
            data.SetPrintTypeKind();
            data.InitializeData();
            data.DocumentName = JobInfoPrmIO.JobName;
            data.InitialiseDirectory();
            data.DrawPositionMgr = new DrawPositionMgr(data);
            data.DesktopResfor96dpi = data.GetDesktopResFor96Dpi(DPITool.DPI);
            data.InitializeXSectSelectType();
            return data;
        }

        /// <summary>印刷条件を既定 (一覧・縦向き・すべての横断) に戻す</summary>
        internal static void ResetSettings()
        {
            // Zero is the first choice of each setting: the list print, portrait, and all cross
            // sections.
            PrinterPrmIO.PrintCoord = PrinterPrmIO.PrintCenter = PrinterPrmIO.PrintProfile = PrinterPrmIO.PrintXSection = 0;
            PrinterPrmIO.PrintCoordLandscape = PrinterPrmIO.PrintCenterLandscape = PrinterPrmIO.PrintXSectionLandscape = 0;
            PrinterPrmIO.PrintXSectionSelect = 0;
        }

        /// <summary>画面の印刷ドキュメントをプレビューに描き、ページごとの表題を返す (メッセージが出たら失敗)</summary>
        internal static List<string[]> Render(Form form, PrintData data)
        {
            var document = Field<PrintDocument>(form, "printDocument");
            var titles = new List<string[]>();
            // Added after the form was built, this handler runs after the form's own PrintPage
            // handlers, so it captures the titles as they stand for the page just drawn.
            PrintPageEventHandler snapshot = (s, e) => titles.Add(data.PrintTitleList.Select(t => t.Title).ToArray());
            document.PrintPage += snapshot;
            using (var dialogs = new DialogWatcher())
            {
                // The preview controller draws pages to images instead of a printer. Print raises
                // PrintPage for each page until HasMorePages is false.
                var controller = new PreviewPrintController();
                document.PrintController = controller;
                document.Print();
                // Any message box raised while rendering fails the test, and the preview's page
                // count must match the number of snapshots.
                Assert.Empty(dialogs.Messages);
                Assert.Equal(titles.Count, controller.GetPreviewPageInfo().Length);
            }
            // Unsubscribing keeps a later Render on the same form from recording each page twice.
            document.PrintPage -= snapshot;
            return titles;
        }

        /// <summary>一覧の文字列 (列 column の各行)</summary>
        internal static string[] Column(PrintData data, int column)
        {
            // The matrix is indexed [column, row], so dimension 1 is the row count.
            string[,] matrix = data.m_StringTableMgr.CreateStringMatrix(data, ListType.MainList);
            return Enumerable.Range(0, matrix.GetLength(1)).Select(i => matrix[column, i]).ToArray();
        }

        /// <summary>非公開のフィールド (基底クラスも探す)</summary>
        internal static T Field<T>(object obj, string name)
        {
            // GetField does not return private fields declared on base classes, so the loop walks
            // up the hierarchy itself.
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(obj);
                }
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        /// <summary>非公開のメソッドを呼ぶ (基底クラスも探す)</summary>
        internal static void Invoke(object obj, string name, params object[] args)
        {
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                // DeclaredOnly with the upward walk finds the most derived declaration first. Only
                // instance non-public methods are matched, so a public method ends in
                // MissingMethodException.
                MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    method.Invoke(obj, args);
                    return;
                }
            }
            throw new MissingMethodException(obj.GetType().Name, name);
        }

        /// <summary>画面の OK ボタンを押す</summary>
        internal static void ClickOK(Form form)
        {
            ((Button)form.Controls.Find("button_OK", true).Single()).PerformClick();
        }
    }

    /// <summary>
    /// モーダルな画面 (メッセージボックスやダイアログ) を閉じる。メッセージボックスは文字列を記録して閉じ、
    /// それ以外の画面は渡された処理に任せる (処理が true を返したら済み)
    /// </summary>
    internal sealed class DialogWatcher : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, including inside a modal dialog's message
        /// loop, so it can close dialogs that would otherwise block the test.
        /// </summary>
        private readonly Timer m_Timer = new Timer { Interval = 100 };
        private readonly Func<Form, bool> m_Handler;
        /// <summary>
        /// Forms already handled are skipped on later ticks while they are still closing.
        /// </summary>
        private readonly HashSet<Form> m_Handled = new HashSet<Form>();

        /// <summary>
        /// Message box texts, in the order they appeared.
        /// </summary>
        internal readonly List<string> Messages = new List<string>();

        /// <summary>
        /// With no handler, only message boxes are dealt with.
        /// </summary>
        internal DialogWatcher(Func<Form, bool> handler = null)
        {
            m_Handler = handler;
            m_Timer.Tick += OnTick;
            m_Timer.Start();
        }

        /// <summary>T の画面が出たら act を行う</summary>
        internal static DialogWatcher For<T>(Action<T> act) where T : Form
        {
            return new DialogWatcher(form =>
            {
                if (!(form is T))
                {
                    return false;
                }
                act((T)form);
                return true;
            });
        }

        private void OnTick(object sender, EventArgs e)
        {
            // Copies the open forms first, because closing a form changes Application.OpenForms
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || m_Handled.Contains(form))
                {
                    continue;
                }
                // Message boxes are recognised by type name, and their text is read from the
                // private field msgbox_text.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    m_Handled.Add(form);
                    Messages.Add(TestJob.Field<string>(form, "msgbox_text"));
                    form.Close();
                }
                else if (m_Handler != null && m_Handler(form))
                {
                    m_Handled.Add(form);
                }
            }
        }

        public void Dispose()
        {
            // Disposing the timer stops the ticks, so no dialog is closed after the watched block
            // ends.
            m_Timer.Dispose();
        }
    }
}
