/*
 * Registers four menu actions that print road data as coordinates, centerline, vertical profile or
 * cross section, and funnels each through PrintRoadModule into PrintRoad. PrintRoadModule needs a
 * printer number on the instance; with a selected job road any type goes on, otherwise only the
 * coordinate print does, and only when a job name is set. PrintRoad checks for installed printers,
 * loads printer parameters, prepares PrintData, opens the matching dialog, then saves parameters
 * and keeps the chosen printer number on the instance.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ObveDex.Mobile.App
{
	public class Printer : RootModule
	{
		public Printer() : base()
		{
			// Menu index 0 to 3 maps to coordinate, center, vertical and cross-section printing,
			// in that order.
			AppMenu = new AppMenuItem[4];

			AppMenu[0] = new AppMenuItem();
			AppMenu[0].ExecFunc = PrintCoord;

			AppMenu[1] = new AppMenuItem();
			AppMenu[1].ExecFunc = PrintCenter;

			AppMenu[2] = new AppMenuItem();
			AppMenu[2].ExecFunc = PrintVertical;

			AppMenu[3] = new AppMenuItem();
			AppMenu[3].ExecFunc = PrintXSection;
		}

		private System.Windows.Forms.DialogResult PrintCoord(object sender)
		{
			return PrintRoadModule(sender, PrintType.Coord);
		}

		private System.Windows.Forms.DialogResult PrintCenter(object sender)
		{
			return PrintRoadModule(sender, PrintType.Center);
		}
		private DialogResult PrintRoadModule(object sender, PrintType type)
		{
			// The sender must be an AppInstanceData, otherwise this cast throws.
			var inst = (AppInstanceData)sender;

			var data = new PrintData();
			data.DataCenter = inst.DataCenter;

			data.PrinterNum = inst.PrinterNum;
			// A printer number of -1 ends with Cancel, while the warnings in PrintRoad end with
			// OK.
			if (inst.PrinterNum == -1)
			{
				Mobile.UIParts.MesBox.Show(ObveDex.Mobile.App.Properties.Resources.WarningiNoDefaultPrinter, MessageBoxIcon.Warning);
				return System.Windows.Forms.DialogResult.Cancel;
			}

			var jobMngTool = new JobManagerTool(data.DataCenter);
			if (jobMngTool.CheckSelected_JobRoad())
			{
				return PrintRoad(data, type, inst);
			}
			else
			{
				// With no job road selected, an empty job name or any type other than Coord
				// cancels.
				if (JobInfoPrmIO.JobName == "") return DialogResult.Cancel;
				switch (type)
				{
					case PrintType.Coord:
						return PrintRoad(data, PrintType.Coord, inst);
					default:
						return DialogResult.Cancel;
				}
			}
		}

		private DialogResult PrintVertical(object sender)
		{
			return PrintRoadModule(sender, PrintType.Vertical);
		}

		private DialogResult PrintXSection(object sender)
		{
			return PrintRoadModule(sender, PrintType.XSection);
		}

		private DialogResult PrintRoad(PrintData data, PrintType type, AppInstanceData inst)
		{
			if (PrinterSettings.InstalledPrinters.Count == 0)
			{
				Mobile.UIParts.MesBox.Show(ObveDex.Mobile.App.Properties.Resources.WarningNoPrinter, MessageBoxIcon.Warning);
				return System.Windows.Forms.DialogResult.OK;
			}

			// Parameters are read before PrintData is prepared and written back only after the
			// dialog closes, through SetPrintIOItem.
			PrinterPrmIO.Read();

			data.printType = type;
			data.SetPrintTypeKind();
			data.InitializeData();
			data.DocumentName = JobInfoPrmIO.JobName;
			data.InitialiseDirectory();
			data.DrawPositionMgr = new DrawPositionMgr(data);
			data.DesktopResfor96dpi = data.GetDesktopResFor96Dpi(Common.DPITool.DPI);
			data.InitializeXSectSelectType();

			// Coord skips this check, so the coordinate dialog opens even when the main list is
			// empty.
			if (data.GetListCount(ListType.MainList) == 0 && type != PrintType.Coord)
			{
				Mobile.UIParts.MesBox.Show(ObveDex.Mobile.App.Properties.Resources.WarningNoData, MessageBoxIcon.Warning);
				return System.Windows.Forms.DialogResult.OK;
			}

			ShowPrinterForm(data, type);

			data.SetPrintIOItem();
			PrinterPrmIO.Write();
			data.FinalizeDirectory();

			// Storing the dialog's printer number lets the -1 check pass on later calls.
			inst.PrinterNum = data.PrinterNum;

			return System.Windows.Forms.DialogResult.OK;
		}
		private void ShowPrinterForm(PrintData data, PrintType type)
		{
			switch (type)
			{
				case PrintType.Coord:
					using (var frm = new PrintFormCoord(data))
					{
						frm.ShowDialog();
					}

					break;
				case PrintType.Center:
					using (var frm = new PrintFormCenter(data))
					{
						frm.ShowDialog();
					}
					break;
				case PrintType.Vertical:
					using (var frm = new PrintFormProfile(data))
					{
						frm.ShowDialog();
					}
					break;
				case PrintType.XSection:
					using (var frm = new PrintFormXSection(data))
					{
						frm.ShowDialog();
					}
					break;
			}
		}

	}
}
