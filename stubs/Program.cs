// スタンドイン: ObveDex Mobile ホストの起動とメニュー (ObveDex.Mobile.App)。
// 引数の現場ファイル (なければ同梱の SampleJob.xml) を開いている現場にし、既定のプリンタの番号を持つ
// AppInstanceData を作って、印刷メニュー (Printer) の四つの項目をボタンから呼ぶ。
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleJob.xml");
            var inst = new AppInstanceData();
            inst.DataCenter = DataCenter.Current = DataCenter.Load(path);
            inst.PrinterNum = GetDefaultPrinterNum();

            Application.EnableVisualStyles();
            Application.Run(new MenuForm(new Printer(), inst));
        }

        /// <summary>既定のプリンタの InstalledPrinters での番号 (-1: なし)</summary>
        public static int GetDefaultPrinterNum()
        {
            string name = new PrinterSettings().PrinterName;
            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
            {
                if (PrinterSettings.InstalledPrinters[i] == name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>印刷メニュー</summary>
        private class MenuForm : Form
        {
            public MenuForm(RootModule module, AppInstanceData inst)
            {
                Text = "印刷 - " + JobInfoPrmIO.JobName;
                ClientSize = new Size(440, 60);
                string[] names = { "座標", "中心線", "縦断", "横断" };
                for (int i = 0; i < names.Length; i++)
                {
                    AppMenuItem item = module.AppMenu[i];
                    var button = new Button { Text = names[i], Location = new Point(10 + 105 * i, 15), Size = new Size(100, 30) };
                    button.Click += (s, e) => item.ExecFunc(inst);
                    Controls.Add(button);
                }
            }
        }
    }
}
