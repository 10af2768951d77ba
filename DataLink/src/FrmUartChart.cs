/*
 * Plots recorded serial-link data on a TeeChart and switches the window into a locked live-capture
 * state when a connection is started. FrmSerial's buttons drive it, because the constructor hooks
 * its load, reset, save and on/off handlers to that form's events, and ConnectEvent asks FrmMain
 * to open or close the port. File loads run on a BackgroundWorker behind a modal WaitingBox. The
 * CSV loader fills DataList and IdList, one collection and channel id per column group, and picks
 * CurrentMode from the headers, which then decides the name list ShowReal shows. The binary loader
 * feeds 16-byte blocks to ParseCanBuf, and both loaders end with SetChannelData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;
using MetroFramework.Forms;
using System.Threading;
using Steema.TeeChart.Tools;
using System.IO;
using Steema.TeeChart;
using System.Linq;
using System.Drawing.Text;
using log4net;
using System.Runtime.InteropServices;
using Steema.TeeChart.Tools.GalleryMath;
using Steema.TeeChart.Styles;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.ComponentModel;
using FontAwesome.Sharp;

namespace DataLink
{
	public partial class FrmUartChart : Form
	{
		/// <summary>
		/// Binds the Windows multimedia timer functions exported by winmm.
		/// </summary>
		[DllImport("winmm", EntryPoint = "timeGetTime")]
		private static extern uint timeGetTime();
		[DllImport("winmm", EntryPoint = "timeBeginPeriod")]
		private static extern void timeBeginPeriod(int t);
		[DllImport("winmm", EntryPoint = "timeEndPeriod")]
		private static extern void timeEndPeriod(int t);

		/// <summary>
		/// Logger named by Constant.Name, shared by every instance of this form.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(Constant.Name);
		/// <summary>
		/// Shared queue from MyQueue.GetQueue(). GoOn clears its byte buffer and sets IsLoad false
		/// for live capture, and LoadFromCDat sets IsLoad true before parsing a file.
		/// </summary>
		private MyQueue queue = MyQueue.GetQueue();
		List<CanParameter> HexLists = new List<CanParameter>();
		ObservableCollection<Drone> DynamicData = new ObservableCollection<Drone>();
		/// <summary>
		/// One collection of Drone samples per channel, kept parallel to IdList: DataList[k] holds
		/// the rows for channel IdList[k].
		/// </summary>
		List<ObservableCollection<Drone>> DataList = new List<ObservableCollection<Drone>>();
		List<int> CountList = new List<int>();
		List<int> IdList = new List<int>();
		List<byte[]> MsgList = new List<byte[]>();
		List<byte[]> Msg2List = new List<byte[]>();
		List<byte[]> Msg3List = new List<byte[]>();
		List<byte[]> D2List = new List<byte[]>();
		List<byte[]> D3List = new List<byte[]>();
		List<byte[]> D4List = new List<byte[]>();

		/// <summary>
		/// Decides which name list ShowReal pushes to FrmSerial. BtnLoad_Click resets it to 1, and
		/// LoadFromExcel changes it from the CSV headers (1, 2, 4 or 6).
		/// </summary>
		int CurrentMode = 1;
		/// <summary>
		/// Id of the channel being shown. LoadFromExcel sets it to the first id in IdList and
		/// checks that channel's radio button.
		/// </summary>
		int CurrentChannel = 0;
		private FrmMain MainParent;
		private FrmSerial SecondParent;
		private BackgroundWorker OnOffWorker;

		/// <summary>
		/// Motor pole count and gear ratio come from the FrmInput dialog before a .dat, .udat or
		/// .cdat load and before a live start.
		/// </summary>
		private int MotorPloes = 10;
		private Double GearRatio = 1;
		private byte CompareByte;
		bool IsBusy = false;
		byte[] ThBytes1 = new byte[16];
		byte[] ThBytes2 = new byte[16];

		/// <summary>
		/// Wired to FrmMain.OnConnectedChange in the constructor. GoOn raises it with port, baud
		/// and mode 3 to start, and BtnOnOff_Click raises it with IsOpen false to stop.
		/// </summary>
		private event EventHandler ConnectEvent;
		/// <summary>
		/// Wired to FrmSerial.filenamedis, so the parent can show the names of the files being
		/// loaded.
		/// </summary>
		private event EventHandler filenameevent;

		private TChart chart;
		private CursorTool cursorTool1;
		private System.Windows.Forms.Timer AutoSave;
		private FlowLayoutPanel FlowPanel;
		private CheckBox CbSeries1;
		private CheckBox CbSeries2;
		private CheckBox CbSeries3;
		private CheckBox CbSeries4;
		private CheckBox CbSeries5;
		private CheckBox CbSeries6;
		private CheckBox CbSeries7;
		private CheckBox CbSeries8;
		private CheckBox CbSeries9;
		private IconButton IbZoom;
		private TextBox TbMove;
		private FlowLayoutPanel ChannelPanel;
		private Label label12;
		private Axis axis1;
		private Axis axis2;
		private Axis axis3;
		private Axis axis4;
		private Axis axis5;
		private Axis axis6;
		private FastLine fastLine1;
		private FastLine fastLine2;
		private FastLine fastLine3;
		private FastLine fastLine4;
		private FastLine fastLine5;
		private FastLine fastLine6;
		private FastLine fastLine7;
		private FastLine fastLine8;
		private FastLine fastLine9;
		private RadioButton radioButton1;
		private TableLayoutPanel MainTable;
		private IContainer components = null;

		/// <summary>
		/// Both forms are cast directly, so form1 must be a FrmMain and form2 a FrmSerial, or the
		/// constructor throws InvalidCastException. After the handlers are subscribed, FrmSerial's
		/// load, reset, save and on/off buttons run the handlers in this form.
		/// </summary>
		public FrmUartChart(Form form1, Form form2)
		{
			InitializeComponent();
			BindDataSource();

			MainParent = (FrmMain)form1;
			SecondParent = (FrmSerial)form2;

			SecondParent.This_OnOffA += new FrmSerial.OnOff_HandleA(BtnOnOff_Click);
			SecondParent.This_ResetA += new FrmSerial.Reset_HandleA(BtnReset_Click);
			SecondParent.This_LoadA += new FrmSerial.Load_HandleA(BtnLoad_Click);
			SecondParent.This_Save += new FrmSerial.Save_Handle(BtnSave_Click);

			ConnectEvent += new EventHandler(MainParent.OnConnectedChange);
			filenameevent += new EventHandler(SecondParent.filenamedis);
		}

		private void FrmUartChart_Load(object sender, EventArgs e)
		{
			Log.Debug("FrmUartChart Load");
			// Pairs series i with checkbox i + 2 in FlowPanel, so the first two controls in that
			// panel must not be series checkboxes. The checkbox text then takes the series colour
			// from ChartUtils.Colors[i].
			for (int i = 0; i < chart.Series.Count; i++)
			{
				CheckBox tempCb = FlowPanel.Controls[i + 2] as CheckBox;
				tempCb.ForeColor = ChartUtils.Colors[i];
			}
		}

		#region 通用定义委托方法

		/// <summary>
		/// Does nothing once the form is hidden or disposed. Calls from other threads are
		/// re-invoked on the UI thread. A null obj sets the whole form's Enabled, and only an
		/// object whose exact type is Button is changed; subclasses and other controls are ignored.
		/// </summary>
		private void SetEnabled(Object obj, bool status)
		{
			if (Visible && !IsDisposed)
			{
				if (this.InvokeRequired)
				{
					Invoke(new Dele_SetEnabled(SetEnabled), obj, status);
					return;
				}

				try
				{
					if (obj == null)
					{
						Enabled = status;
						return;
					}

					if (obj.GetType() == typeof(Button))
					{
						Button btn = obj as Button;
						btn.Enabled = status;
						return;
					}
				}
				catch (Exception ex)
				{
					Log.Error(ex.Message);
				}

			}
		}


		#endregion

		#region 父控制子界面
		/// <summary>
		/// Invoke is synchronous, so the caller waits until the message box is shown. The event
		/// args are expected to be a ParameterChangeEvent whose IsSuccess chooses between the
		/// auto-closing success box and the plain failure box.
		/// </summary>
		public void OnBaudChange(object sender, EventArgs e)
		{
			if (Visible && !IsDisposed)
			{
				Invoke(new Action(() =>
				{
					ParameterChangeEvent parameter = e as ParameterChangeEvent;
					if (parameter.IsSuccess)
					{
						MsgBox2.Show2(MainParent, "总线速率设置成功", "温馨提示", 1500);
					}
					else
					{
						MsgBox.Show(MainParent, "总线速率设置失败", "温馨提示");
					}
				}));
			}
		}

		/// <summary>
		/// 设置实时显示界面
		/// </summary>
		private void ShowReal()
		{
			// The FrmSerial list is cleared before the names are added, so repeated calls replace
			// the entries instead of adding to them. Modes 2, 3 and 5 share the CAN feedback
			// names, mode 6 uses the brushed names, mode 4 uses its own list, and any other mode,
			// including the default 1, falls to HW_STAND_NAME.
			SecondParent.ShowReal(3);
			SecondParent.DeleteAllItem();

			switch (CurrentMode)
			{
				case 2:
				case 3:
				case 5:
					//电调反馈
					for (int i = 0; i < ChartUtils.HW_CAN_NAME.Length; i++)
					{
						SecondParent.AddItem(ChartUtils.HW_CAN_NAME[i]);
					}
					break;
				case 6:
					//有刷
					for (int i = 0; i < ChartUtils.HW_CAN_BRUSH_NAME.Length; i++)
					{
						SecondParent.AddItem(ChartUtils.HW_CAN_BRUSH_NAME[i]);
					}
					break;
				case 4:
					for (int i = 0; i < ChartUtils.HARWAR_STAND_NAME.Length; i++)
					{
						SecondParent.AddItem(ChartUtils.HARWAR_STAND_NAME[i]);
					}
					break;
				default:
					for (int i = 0; i < ChartUtils.HW_STAND_NAME.Length; i++)
					{
						SecondParent.AddItem(ChartUtils.HW_STAND_NAME[i]);
					}
					break;
			}
		}

		#endregion

		#region 图表交互逻辑

		private void IbZoom_Click(object sender, EventArgs e)
		{
			DoZoom();
		}


		/// <summary>
		/// Zeroing Minimum and Maximum first, then turning the automatic flags on, lets the bottom
		/// axis rescale to the data at the next refresh. It undoes the fixed 0..DynamicData.Count
		/// range that BtnOnOff_Click sets when capture stops.
		/// </summary>
		private void DoZoom()
		{
			chart.Axes.Bottom.Maximum = 0;
			chart.Axes.Bottom.Minimum = 0;
			chart.Axes.Bottom.MinAxisIncrement = 1;
			chart.Axes.Bottom.Increment = 1;

			chart.Axes.Bottom.Automatic = true;
			chart.Axes.Bottom.AutomaticMinimum = true;
			chart.Axes.Bottom.AutomaticMaximum = true;

			InitAxes(false);
			chart.Refresh();
		}
		private void BtnLoad_Click(object sender, EventArgs e)
		{
			if (Visible && !IsDisposed)
			{

				System.Windows.Forms.OpenFileDialog op = new System.Windows.Forms.OpenFileDialog
				{
					Filter = "All Record files (*.csv;*.dat;*.cdat;*.udat;*.txt)|*.csv;*.dat;*.cdat;*.udat;*.txt|Excel files (*.csv)|*.csv|DATALINK files (*.dat)|*.dat|DATALINK files (*.cdat)|*.cdat|DATALINK files (*.udat)|*.udat|TEXT files (*.txt)|*.txt",
					FilterIndex = 0,
					RestoreDirectory = true,
					Title = "载入数据记录",
					Multiselect = true
				};

				if (op.ShowDialog() == DialogResult.OK)
				{
					// Sorts the names so a multi-file set is processed in name order by the
					// loaders.
					Array.Sort(op.FileNames);

					// Sums the sizes of all chosen files. Any set above 12,000,000 bytes in total
					// is refused before anything is cleared.
					long length = 0;
					for (int i = 0; i < op.FileNames.Length; i++)
					{
						FileStream fs = new FileStream(op.FileNames[i], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
						length += fs.Length;
						fs.Close();
					}

					if (length > 12000000)
					{
						MsgBox.Show(MainParent, "载入文件大于10M，请减少后重试", "温馨提示");
						return;
					}

					// Only a single file gets the minimum-size check: under 1100 bytes it is
					// refused, while files inside a multi-file set are not checked here.
					if (op.FileNames.Length == 1)
					{
						FileStream fs = new FileStream(op.FileNames[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
						if (fs.Length < 1100)
						{
							MsgBox.Show(MainParent, "加載的1KB数据无效", "温馨提示");
							fs.Close();
							return;
						}
						fs.Close();
					}



					// Mode goes back to 1 and the chart, data, series and channel controls are
					// cleared before GoLoad runs, so an aborted load, such as a cancelled FrmInput
					// dialog or a bad extension, still leaves the view empty.
					CurrentMode = 1;
					filenameevent?.Invoke(this, new filenameevent { filenames = op.FileNames, num = 1 });

					SecondParent.SaveEnabled = true;

					DoZoom();
					InitSeries();
					InitData();
					InitDynamicData();
					InitChannelControls();

					GoLoad(op.FileNames);
				}
			}
		}

		public delegate void DelegateGoLoad(string[] fileNames);

		private void GoLoad(string[] fileNames)
		{
			if (this.InvokeRequired)
			{
				Invoke(new DelegateGoLoad(GoLoad), fileNames);
				return;
			}


			// The format is the text after the last dot of the first file name. Without a dot,
			// LastIndexOf gives -1 and the whole name becomes the format, which then fails every
			// extension test.
			string format = fileNames[0].Substring(fileNames[0].LastIndexOf(".") + 1, fileNames[0].Length - fileNames[0].LastIndexOf(".") - 1);

			// Only dat, cdat and udat sets may hold several files, and every file must match the
			// first file's extension exactly, case included. For example, "a.DAT" with "b.dat"
			// gives format "DAT" and subFormat "dat", so the set is refused. A csv, txt or other
			// file must be chosen alone.
			if ((format.ToLower().Equals("cdat") || format.ToLower().Equals("udat") || format.ToLower().Equals("dat")) && fileNames.Length != 1)
			{
				for (int i = 1; i < fileNames.Length; i++)
				{
					string subFormat = fileNames[i].Substring(fileNames[i].LastIndexOf(".") + 1, fileNames[i].Length - fileNames[i].LastIndexOf(".") - 1);

					if (subFormat != format)
					{
						MsgBox.Show(MainParent, "文件载入格式不对，请检查载入文件", "温馨提示");
						return;
					}
				}
			}
			else
			{
				if (fileNames.Length > 1)
				{
					MsgBox.Show(MainParent, "文件载入数量不对，请检查载入文件", "温馨提示");
					return;
				}
			}


			// The extension picks the loader code for ShowWaiting: cdat 2, udat or dat 1, csv 0,
			// txt 3. The binary formats first ask FrmInput for pole count and ratio, and closing
			// that dialog with anything but OK loads nothing.
			if (format.ToLower().Equals("cdat"))
			{
				FrmInput FrmInput = new FrmInput();
				FrmInput.Owner = MainParent;
				FrmInput.ShowInTaskbar = false;
				FrmInput.StartPosition = FormStartPosition.CenterParent;

				if (FrmInput.ShowDialog() == DialogResult.OK)
				{
					MotorPloes = FrmInput.Ploes;
					GearRatio = FrmInput.Ratio;

					ShowWaiting(2, fileNames);
				}
				return;
			}
			else if (format.ToLower().Equals("txt"))
			{
				ShowWaiting(3, fileNames);
				return;
			}
			else if (format.ToLower().Equals("csv"))
			{
				ShowWaiting(0, fileNames);
				return;
			}
			else if (format.ToLower().Equals("udat") || format.ToLower().Equals("dat"))
			{
				FrmInput FrmInput = new FrmInput();
				FrmInput.Owner = MainParent;
				FrmInput.ShowInTaskbar = false;
				FrmInput.StartPosition = FormStartPosition.CenterParent;

				if (FrmInput.ShowDialog() == DialogResult.OK)
				{
					MotorPloes = FrmInput.Ploes;
					GearRatio = FrmInput.Ratio;

					ShowWaiting(1, fileNames);
					return;
				}
				return;
			}
			else
			{
				MsgBox.Show(MainParent, "载入格式不对，请检查载入文件", "温馨提示");
				return;
			}

		}
		private void BtnSave_Click(object sender, EventArgs e)
		{
			SaveFile();
		}

		private void BtnReset_Click(object sender, EventArgs e)
		{
			if (Visible && !IsDisposed)
			{
				// Asks for confirmation only when data is present. Only Yes goes on to GoReset; No
				// and Cancel both return with the data kept.
				if (DataCount() > 0)
				{
					DialogResultNew results = MsgBox.Show(this, "是否需要重置", "温馨提示", MessageBoxButtons.YesNoCancel);
					if (results.Result == DialogResult.No)
					{
						return;
					}
					else if (results.Result == DialogResult.Cancel)
					{
						return;
					}
				}
				GoReset();
			}
		}
		private void GoReset()
		{
			DoZoom();
			// Layout is suspended while series and data are rebuilt and resumed afterwards, so the
			// chart lays out once. Save is disabled because nothing is left to save.
			chart.SuspendLayout();
			InitSeries();
			InitData();
			InitDynamicData();
			chart.ResumeLayout();
			chart.PerformLayout();

			SecondParent.SaveEnabled = false;
		}

		private void BtnOnOff_Click(object sender, EventArgs e)
		{

			if (Visible && !IsDisposed)
			{
				// When the port is closed this starts capture. If data already exists, only the No
				// answer continues into GoOn, and Yes and Cancel leave the state as it is.
				if (!SecondParent.IsOpen)
				{
					if (DataList.Count > 0 && DataList[0].Count > 0)
					{
						DialogResultNew results = MsgBox.Show(MainParent, "已存在数据，是否需要先去保存数据", "温馨提示", MessageBoxButtons.YesNoCancel);
						if (results.Result == DialogResult.No)
						{
							GoOn();
						}
					}
					else
					{
						GoOn();
					}
				}
				else
				{
					// When capture stops, the bottom axis is fixed to 0..DynamicData.Count, so the
					// whole captured run is in view before FrmMain is told to close the port.
					chart.Axes.Bottom.Minimum = 0;
					chart.Axes.Bottom.Maximum = DynamicData.Count;
					ConnectEvent(this, new ConnectedChangeEvent { IsOpen = false });
				}
			}
		}




		private void GoOn()
		{
			// Clearing the queue buffer and setting IsLoad false drops leftover bytes and marks
			// the shared queue as live input rather than a loaded file before the data is reset.
			queue.ClearByteBuf();

			queue.IsLoad = false;

			GoReset();
			FrmInput FrmInput = new FrmInput();
			FrmInput.Owner = MainParent;
			FrmInput.ShowInTaskbar = false;
			FrmInput.StartPosition = FormStartPosition.CenterParent;

			if (FrmInput.ShowDialog() == DialogResult.OK)
			{
				Log.Debug("串口工作开始");
				InitChannelControls();

				// The rest runs only after the dialog returns OK. BaudA must convert to an
				// integer, or Convert.ToInt32 throws before the port state is changed.
				MotorPloes = GetInt(FrmInput.Ploes);
				GearRatio = GetDouble(FrmInput.Ratio);
				int baud = Convert.ToInt32(SecondParent.BaudA);
				SecondParent.IsOpen = true;

				// During capture the cursor tool and its Change handler are off, zoom and panning
				// are blocked, and the parents' load, reset, save, baud and port controls are
				// disabled. The autosave timer starts, and the on/off button text changes to the
				// stop label.
				cursorTool1.Active = false;
				cursorTool1.Change -= new CursorChangeEventHandler(CursorTool_Change);

				AutoSave.Start();
				TbMove.Enabled = false;
				IbZoom.Enabled = false;
				chart.Panning.Allow = ScrollModes.None;
				chart.Zoom.Direction = ZoomDirections.None;
				MainParent.TbConnectEnabled = false;
				SecondParent.LoadEnabled = false;
				SecondParent.ResetEnabled = false;
				SecondParent.SaveEnabled = false;
				SecondParent.OnOffText = "停止";
				SecondParent.CbBaudsEnabled = false;
				SecondParent.CbSerialsEnabled = false;

				ConnectEvent(this, new ConnectedChangeEvent { Port = SecondParent.PortA, Baud = baud, Mode = 3 });
			}
		}

		/// <summary>
		/// Type codes are 0 CSV, 1 udat or dat, 2 cdat, 3 txt and 10 save to Excel, where obj must
		/// be a SaveInfo. Any other code adds no DoWork handler, so the worker runs empty. The
		/// WaitingBox is modal, so this returns only after the worker ends or the box is closed.
		/// </summary>
		private void ShowWaiting(int type, Object obj)
		{
			BackgroundWorker worker = new BackgroundWorker();
			worker.WorkerSupportsCancellation = true;
			switch (type)
			{
				case 0:
					worker.DoWork += new DoWorkEventHandler(LoadFromExcel);
					break;
				case 1:
					worker.DoWork += new DoWorkEventHandler(LoadFromUDat);
					break;
				case 2:
					worker.DoWork += new DoWorkEventHandler(LoadFromCDat);
					break;
				case 3:
					worker.DoWork += new DoWorkEventHandler(LoadFromTxt);
					break;
				case 10:
					worker.DoWork += new DoWorkEventHandler(FileUtils.SaveToExcel);
					break;
				default:
					break;
			}
			worker.RunWorkerAsync(obj);

			String temp = null;
			if (type == 10)
			{
				SaveInfo info = (SaveInfo)obj;
				temp = info.FileName;
			}

			WaitingBox waitingBox = new WaitingBox(worker, 1000, temp);
			waitingBox.Owner = (Form)chart.TopLevelControl;
			waitingBox.ShowInTaskbar = false;
			waitingBox.StartPosition = FormStartPosition.CenterParent;
			// A result other than OK reports failure. A load uses the box's message, or the
			// generic load-failed text when that message is empty.
			if (waitingBox.ShowDialog(this) != DialogResult.OK)
			{
				if (type == 10)
				{
					MsgBox.Show(MainParent, waitingBox.Message + "\n\n保存失败！", "温馨提示");
				}
				else
				{
					MsgBox.Show(MainParent, waitingBox.Message.Equals("") ? "加载失败" : waitingBox.Message, "温馨提示");
				}
				return;
			}
			else
			{
				if (type == 10)
				{
					// After a successful save the user may choose to clear everything through
					// GoReset.
					DialogResultNew results = MsgBox.Show(MainParent, waitingBox.Message + "\n\n导保存完毕！是否需要重置所有数据", "温馨提示", MessageBoxButtons.YesNo);
					if (results.Result == DialogResult.Yes)
					{
						GoReset();
					}
				}
			}
		}
		/// <summary>
		/// Runs on the worker thread, so every UI step goes through Invoke. Cancellation is checked
		/// per header column and per row, and sets e.Cancel before returning. Exceptions, such as a
		/// group header with no digits, are logged and shown, not rethrown.
		/// </summary>
		private void LoadFromExcel(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			try
			{

				String[] fileNames = (String[])e.Argument;

				DataTable myDataTable = FileUtils.OpenCSV(fileNames[0]);
				if (myDataTable.Rows.Count > 0)
				{
					if (myDataTable.Columns.Count > 0)
					{
						// The first PPM, throttle, brushed-state or X-acceleration header fixes
						// the mode and stops the scan. A motor-temperature header sets mode 2 but
						// lets the scan go on, so a later header of another kind still wins. For
						// example, temperature then brushed-state gives mode 6. With none of these
						// headers, the mode stays at its previous value.
						for (int i = 0; i < myDataTable.Columns.Count; i++)
						{
							if (worker.CancellationPending)
							{
								e.Cancel = true;
								return;
							}

							if (myDataTable.Columns[i].ColumnName.ToUpper().Contains("PPM") || myDataTable.Columns[i].ColumnName.Contains("输入油门"))
							{
								CurrentMode = 1;
								break;
							}
							else if (myDataTable.Columns[i].ColumnName.Contains("有刷状态"))
							{
								CurrentMode = 6;
								break;
							}
							else if (myDataTable.Columns[i].ColumnName.Contains("X轴加速度"))
							{
								CurrentMode = 4;
								break;
							}
							else if (myDataTable.Columns[i].ColumnName.Contains("电机温度"))
							{
								if (CurrentMode == 6 || CurrentMode == 4)
								{
									continue;
								}
								CurrentMode = 2;
							}

						}

						switch (CurrentMode)
						{
							case 1:
								// Columns come in groups of 10 per channel, and integer division
								// drops any partial group: 25 columns give 2 channels and the last
								// 5 are ignored. The digits of each group's first header become
								// the channel id, so "ID12" gives 12.
								for (int j = 0; j < myDataTable.Columns.Count / 10; j++)
								{
									DataList.Add(new ObservableCollection<Drone> { });
									String str = Regex.Replace(myDataTable.Columns[j * 10].ColumnName, "[^0-9]+", "");
									IdList.Add(int.Parse(str));
								}
								// An RPM header in column 1 means the group's columns are in
								// constructor order. Otherwise column 3 is passed first, followed
								// by columns 1 and 2. The row index j is each Drone's first
								// argument.
								if (myDataTable.Columns[1].ColumnName.Contains("转速") || myDataTable.Columns[1].ColumnName.Contains("RPM"))
								{
									for (int j = 0; j < myDataTable.Rows.Count; j++)
									{
										if (worker.CancellationPending)
										{
											e.Cancel = true;
											return;
										}

										for (int l = 0; l < myDataTable.Columns.Count / 10; l++)
										{
											// A row with an empty first cell in a group adds
											// nothing for that channel, so channels can hold
											// different numbers of samples.
											if (GetString(myDataTable.Rows[j][l * 10]) == "")
											{
												continue;
											}
											Drone drone = new Drone(j, GetInt(myDataTable.Rows[j][l * 10]), GetDouble(myDataTable.Rows[j][l * 10 + 1]), GetDouble(myDataTable.Rows[j][l * 10 + 2]), GetDouble(myDataTable.Rows[j][l * 10 + 3]), GetDouble(myDataTable.Rows[j][l * 10 + 4]), GetDouble(myDataTable.Rows[j][l * 10 + 5]), GetDouble(myDataTable.Rows[j][l * 10 + 6]), GetDouble(myDataTable.Rows[j][l * 10 + 7]), GetDouble(myDataTable.Rows[j][l * 10 + 8]), GetDouble(myDataTable.Rows[j][l * 10 + 9]));

											DataList[l].Add(drone);
										}
									}
								}
								else
								{
									for (int j = 0; j < myDataTable.Rows.Count; j++)
									{
										if (worker.CancellationPending)
										{
											e.Cancel = true;
											return;
										}
										for (int l = 0; l < myDataTable.Columns.Count / 10; l++)
										{
											if (GetString(myDataTable.Rows[j][l * 10]) == "")
											{
												continue;
											}
											Drone mDrone = new Drone(j, GetInt(myDataTable.Rows[j][l * 10]), GetDouble(myDataTable.Rows[j][l * 10 + 3]), GetDouble(myDataTable.Rows[j][l * 10 + 1]), GetDouble(myDataTable.Rows[j][l * 10 + 2]), GetDouble(myDataTable.Rows[j][l * 10 + 4]), GetDouble(myDataTable.Rows[j][l * 10 + 5]), GetDouble(myDataTable.Rows[j][l * 10 + 6]), GetDouble(myDataTable.Rows[j][l * 10 + 7]), GetDouble(myDataTable.Rows[j][l * 10 + 8]), GetDouble(myDataTable.Rows[j][l * 10 + 9]));
											DataList[l].Add(mDrone);
										}
									}
								}
								break;
							case 2:
								// Mode 2 uses groups of 10 too, but skips the group's first
								// column. Emptiness is tested on column 1, and only columns 1 to 9
								// are passed.
								for (int j = 0; j < myDataTable.Columns.Count / 10; j++)
								{
									DataList.Add(new ObservableCollection<Drone> { });
									String str = Regex.Replace(myDataTable.Columns[j * 10].ColumnName, "[^0-9]+", "");
									IdList.Add(int.Parse(str));
								}

								for (int j = 0; j < myDataTable.Rows.Count; j++)
								{
									if (worker.CancellationPending)
									{
										e.Cancel = true;
										return;
									}
									for (int l = 0; l < myDataTable.Columns.Count / 10; l++)
									{
										if (GetString(myDataTable.Rows[j][l * 10 + 1]) == "")
										{
											continue;
										}
										Drone drone = new Drone(j, GetDouble(myDataTable.Rows[j][l * 10 + 1]), GetDouble(myDataTable.Rows[j][l * 10 + 2]), GetDouble(myDataTable.Rows[j][l * 10 + 3]), GetDouble(myDataTable.Rows[j][l * 10 + 4]), GetDouble(myDataTable.Rows[j][l * 10 + 5]), GetDouble(myDataTable.Rows[j][l * 10 + 6]), GetDouble(myDataTable.Rows[j][l * 10 + 7]), GetDouble(myDataTable.Rows[j][l * 10 + 8]), GetDouble(myDataTable.Rows[j][l * 10 + 9]));

										DataList[l].Add(drone);
									}
									Log.Debug("i done ");
								}

								break;
							case 6:
								// Brushed mode uses 13-column groups, and the last column of each
								// group is passed as a string instead of a number.
								for (int j = 0; j < myDataTable.Columns.Count / 13; j++)
								{
									DataList.Add(new ObservableCollection<Drone> { });
									String str = Regex.Replace(myDataTable.Columns[j * 13].ColumnName, "[^0-9]+", "");
									IdList.Add(int.Parse(str));
								}


								for (int j = 0; j < myDataTable.Rows.Count; j++)
								{
									if (worker.CancellationPending)
									{
										e.Cancel = true;
										return;
									}
									for (int l = 0; l < myDataTable.Columns.Count / 13; l++)
									{
										if (GetString(myDataTable.Rows[j][l * 13 + 1]) == "")
										{
											continue;
										}
										Drone drone = new Drone(j, GetDouble(myDataTable.Rows[j][l * 13 + 1]), GetDouble(myDataTable.Rows[j][l * 13 + 2]), GetDouble(myDataTable.Rows[j][l * 13 + 3]), GetDouble(myDataTable.Rows[j][l * 13 + 4]), GetDouble(myDataTable.Rows[j][l * 13 + 5]), GetDouble(myDataTable.Rows[j][l * 13 + 6]), GetDouble(myDataTable.Rows[j][l * 13 + 7]), GetDouble(myDataTable.Rows[j][l * 13 + 8]), GetDouble(myDataTable.Rows[j][l * 13 + 9]), GetDouble(myDataTable.Rows[j][l * 13 + 10]), GetDouble(myDataTable.Rows[j][l * 13 + 11]), GetString(myDataTable.Rows[j][l * 13 + 12]));

										DataList[l].Add(drone);
									}
								}

								break;
							case 4:
								// Mode 4 uses 14-column groups, with columns 1 to 13 passed as
								// numbers.
								for (int j = 0; j < myDataTable.Columns.Count / 14; j++)
								{
									DataList.Add(new ObservableCollection<Drone> { });
									String str = Regex.Replace(myDataTable.Columns[j * 14].ColumnName, "[^0-9]+", "");
									IdList.Add(int.Parse(str));
								}

								for (int j = 0; j < myDataTable.Rows.Count; j++)
								{
									if (worker.CancellationPending)
									{
										e.Cancel = true;
										return;
									}
									for (int l = 0; l < myDataTable.Columns.Count / 14; l++)
									{
										if (GetString(myDataTable.Rows[j][l * 14 + 1]) == "")
										{
											continue;
										}
										Drone drone = new Drone(j, GetDouble(myDataTable.Rows[j][l * 14 + 1]), GetDouble(myDataTable.Rows[j][l * 14 + 2]), GetDouble(myDataTable.Rows[j][l * 14 + 3]), GetDouble(myDataTable.Rows[j][l * 14 + 4]), GetDouble(myDataTable.Rows[j][l * 14 + 5]), GetDouble(myDataTable.Rows[j][l * 14 + 6]), GetDouble(myDataTable.Rows[j][l * 14 + 7]), GetDouble(myDataTable.Rows[j][l * 14 + 8]), GetDouble(myDataTable.Rows[j][l * 14 + 9]), GetDouble(myDataTable.Rows[j][l * 14 + 10]), GetDouble(myDataTable.Rows[j][l * 14 + 11]), GetDouble(myDataTable.Rows[j][l * 14 + 12]), GetDouble(myDataTable.Rows[j][l * 14 + 13]));

										DataList[l].Add(drone);
									}
								}
								break;
						}
						// Throws when no complete column group was found, since IdList is then
						// empty. The catch below reports that as a failed load.
						CurrentChannel = IdList[0];

						// Chart setup, one radio button per channel id and the name list are built
						// on the UI thread. The button for CurrentChannel starts checked, and
						// SetChannelData then runs back on the worker thread.
						Invoke(new Action(() =>
						{
							InitChart();
							InitMember();
							for (int i = 0; i < IdList.Count; i++)
							{
								RadioButton radio = new RadioButton
								{
									Size = new System.Drawing.Size(60, 25),
									Text = Convert.ToString(IdList[i]),
									Margin = new Padding(3, 8, 3, 3),
									Checked = (IdList[i] == CurrentChannel)
								};
								radio.CheckedChanged += new EventHandler(Channel_CheckedChanged);
								ChannelPanel.Controls.Add(radio);
							}
							ShowReal();
						}));
						SetChannelData();
					}
					else
					{
						Invoke(new Action(() =>
						{
							MsgBox.Show(MainParent, "载入失败，请检查载入文件内容是否符合载入条件", "温馨提示");
						}));
						return;
					}
				}
				else
				{
					Invoke(new Action(() =>
					{
						MsgBox.Show(MainParent, "载入失败，请检查载入文件内容是否符合载入条件", "温馨提示");
					}));
					return;
				}

			}
			catch (Exception ex)
			{
				Log.Error(ex.Message);

				Invoke(new Action(() =>
				{
					MsgBox.Show(MainParent, ex.Message, "温馨提示");
				}));
				return;
			}
		}
		/// <summary>
		/// Each file is read in turn. Files of 16 bytes or less are closed and skipped. Exceptions
		/// are rethrown, so the BackgroundWorker reports them as its error.
		/// </summary>
		private void LoadFromCDat(object sender, DoWorkEventArgs e)
		{
			String[] fileNames = (String[])e.Argument;
			BackgroundWorker worker = sender as BackgroundWorker;

			try
			{
				for (int i = 0; i < fileNames.Length; i++)
				{


					FileStream fs = new FileStream(fileNames[i], FileMode.Open, FileAccess.Read);
					if (fs.Length > 16)
					{

						// Scans forward for the first byte equal to 241 and seeks back to it, so
						// block reading starts at that byte. If no such byte exists, the stream is
						// left at its end and the first read returns 0.
						for (int j = 0; j < fs.Length; j++)
						{
							if (fs.ReadByte() == 241)
							{
								fs.Seek(j, SeekOrigin.Begin);
								break;
							}
						}
						queue.IsLoad = true;
						byte[] buff = new byte[16];
						int offset = 0;
						int size = buff.Length;
						// The countdown starts from the full file length, not from the position of
						// the found byte. It is decremented per read and stops below 33. For
						// example, with 100 bytes and the byte found at 0, five 16-byte blocks are
						// parsed (left 84, 68, 52, 36, then 20) and the final 20 bytes are not.
						int left = GetInt(fs.Length);
						int cur = 0;

						while (left > 0)
						{
							Application.DoEvents();
							if (worker.CancellationPending)
							{
								e.Cancel = true;
								return;
							}

							int num = fs.Read(buff, offset, size);
							if (num == 0)
							{
								break;
							}
							if (num < 0)
							{
								throw new EndOfStreamException("文件读取到" + num.ToString() + "失败！");
							}
							else
							{
								// The whole 16-byte buffer is parsed after every read, whatever
								// the count the read returned.
								ParseCanBuf(buff);
								left -= num;
								cur += num;

								if (left < 33)
								{
									break;
								}
							}
						}
						fs.Close();

						// Runs once per file after its blocks are parsed.
						SetChannelData();
					}
					else
					{
						fs.Close();
					}
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
#endregion
