/*
 * Plots 32-byte telemetry frames as nine TeeChart line series, and lets the user browse, save and
 * auto-save them. The frames come live from a shared byte queue or are loaded from .dat and .csv
 * files. ParseBleBuf checks each frame's marker, header bytes and Modbus CRC, then appends a
 * BleData to slot 0 of DataList; loaded CSV columns fill slots by channel id instead. DataList,
 * IdList and CountList are parallel lists indexed by slot, and SetChannelData copies the selected
 * channel's slot into DynamicData, which every series is bound to. GoOn, OnConnectedChange and
 * DoClose move the page between live reception and browsing.
 */
using log4net;
using MetroFramework.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.OpenXmlFormats.Dml;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Themes;
using Steema.TeeChart.Tools;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DataLink
{
    public partial class FrmBleChart : Form
    {
        /// <summary>
        /// Logger used for every debug and error message of this page.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");

        /// <summary>
        /// P/Invoke bindings to winmm's millisecond clock and timer-resolution functions.
        /// </summary>
        [DllImport("winmm")]
        private static extern uint timeGetTime();
        [DllImport("winmm")]
        private static extern void timeBeginPeriod(int t);
        [DllImport("winmm")]
        private static extern void timeEndPeriod(int t);

        /// <summary>
        /// The main form, cast from the constructor's first argument; it receives ConnectEvent and
        /// supplies IsOpen, TbConnectEnabled and the menu state.
        /// </summary>
        private FrmMain MainParent;
        /// <summary>
        /// The serial panel, cast from the second argument: its buttons drive start/stop, reset,
        /// load and save here, and it shows the name list (ShowReal) and the current values
        /// (Values).
        /// </summary>
        private FrmSerial SecondParent;
        /// <summary>
        /// Created anew for each open connection in OnConnectedChange; DoClose cancels it.
        /// </summary>
        private BackgroundWorker OnOffWorker;
        
        /// <summary>
        /// Process-wide queue: OnConnectedChange enqueues received bytes and OnOff_DoWork dequeues
        /// them as 32-byte frames; GoOn empties it before a live session.
        /// </summary>
        private MyQueue queue = MyQueue.GetQueue();

        private List<CanParameter> HexLists = new List<CanParameter>();

        /// <summary>
        /// The collection every series is bound to as DataSource. SetChannelData can replace it
        /// with a new collection, after which the series must be rebound through BindDataSource.
        /// </summary>
        private ObservableCollection<BleData> DynamicData = new ObservableCollection<BleData>();

        /// <summary>
        /// One collection of samples per channel slot. Live data and binary files go to slot 0; CSV
        /// column groups pick their slot through IdList.
        /// </summary>
        private List<ObservableCollection<BleData>> DataList = new List<ObservableCollection<BleData>>();

        /// <summary>
        /// Per-slot sample counters kept beside DataList; CountList[0] becomes the next live or
        /// binary sample's No, and only InitData resets them.
        /// </summary>
        private List<int> CountList = new List<int>();
        /// <summary>
        /// Channel id of each slot: 1..8 after a file load, just 1 in a live session.
        /// IdList.IndexOf(channel) turns a channel number into its slot.
        /// </summary>
        private List<int> IdList = new List<int>();
        private List<byte[]> MsgList = new List<byte[]>();
        private List<byte[]> Msg2List = new List<byte[]>();
        private List<byte[]> Msg3List = new List<byte[]>();
        private List<byte[]> D2List = new List<byte[]>();
        private List<byte[]> D3List = new List<byte[]>();
        private List<byte[]> D4List = new List<byte[]>();

        /// <summary>
        /// Chooses the name list in ShowReal and the value layout in UpdateValue and
        /// CursorTool_Change; BtnLoad_Click sets 1, then loading and live reception both set 7.
        /// </summary>
        private int CurrentMode = 1;       //当前数据帧类型
        private int CurrentChannel = 0;    //当前ID

        /// <summary>
        /// Filled from FrmInput's answer in GoOn.
        /// </summary>
        private int MotorPloes = 10;
        private double GearRatio = 1;

        /// <summary>
        /// Set by SetChannelData while it rebuilds the live series; ParseBleBuf drops any frame
        /// that reaches it meanwhile.
        /// </summary>
        private bool IsBusy = false;
        
        /// <summary>
        /// Raised towards MainParent.OnConnectedChange: with Port, Baud and Mode to open, with
        /// IsOpen false to close.
        /// </summary>
        private event EventHandler ConnectEvent;
        /// <summary>
        /// Tells SecondParent.filenamedis which files were picked for loading.
        /// </summary>
        private event EventHandler filenameevent;
        private byte[] ThBytes1 = new byte[16];  
        private byte[] ThBytes2 = new byte[16];

        private byte CompareByte = 0x00;

        /// <summary>
        /// Wires this page to its two host forms, which must be a FrmMain and a FrmSerial since the
        /// casts throw otherwise. The FrmSerial button events are then routed to this form's
        /// handlers.
        /// </summary>
        public FrmBleChart(Form form1, Form form2)
        {
            InitializeComponent();

            // Binds the series from InitializeComponent to the still empty DynamicData before any
            // data arrives.
            BindDataSource();

            MainParent = (FrmMain)form1;
            SecondParent = (FrmSerial)form2;
            SecondParent.This_OnOffA += BtnOnOff_Click;
            SecondParent.This_ResetA += BtnReset_Click;
            SecondParent.This_LoadA += BtnLoad_Click;
            SecondParent.This_Save += BtnSave_Click;
            ConnectEvent += MainParent.OnConnectedChange;
            filenameevent += SecondParent.filenamedis;
        }

        private void FrmBleChart_Load(object sender, EventArgs e)
        {
            Log.Debug("FrmBleChart Load");
            // The first two FlowPanel controls are TbMove and IbZoom, so series i's check box sits
            // at index i + 2; ChartUtils.Colors needs one entry per series.
            for (int i = 0; i < chart.Series.Count; i++)
            {
                CheckBox CbSerie = FlowPanel.Controls[i + 2] as CheckBox;
                CbSerie.ForeColor = ChartUtils.Colors[i];
            }
        }

        private delegate void Dele_SetEnabled(object obj, bool status);
        /// <summary>
        /// Sets a Button's Enabled state, or the whole form's when obj is null, from any thread by
        /// re-entering itself on the UI thread. The type test is exact, so a Button subclass is
        /// ignored, and nothing happens while the form is hidden or disposed.
        /// </summary>
        private void SetEnabled(object obj, bool status)
        {
            if (Visible && !IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Dele_SetEnabled(SetEnabled), obj, status);
                }
                else
                {
                    try
                    {
                        if (obj != null)
                        {
                            if (obj.GetType() == typeof(Button))
                            {
                                Button button = (Button)obj;
                                button.Enabled = status;
                            }
                        }
                        else
                        {
                            this.Enabled = status;
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Reports a bus rate change from a ParameterChangeEvent on the UI thread, only while this
        /// page is shown.
        /// </summary>
        public void OnBaudChange(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                Invoke(new Action(() =>
                {
                    ParameterChangeEvent ev = e as ParameterChangeEvent;
                    if (ev.IsSuccess)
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
        /// Sends SecondParent the field names for the current mode: it switches the panel's view,
        /// clears the old items, then adds one item per name.
        /// </summary>
        private void ShowReal()
        {
            SecondParent.ShowReal(3);
            SecondParent.DeleteAllItem();
            // Mode 7, set by the loader and the live stream, has BleData's own name list.
            switch (CurrentMode)
            {
                case 7:
                    for (int i = 0; i < ChartUtils.BLE_STAND_NAME.Length; i++)
                    {
                        SecondParent.AddItem(ChartUtils.BLE_STAND_NAME[i]);
                    }
                    break;
                case 2:
                case 3:
                case 5:
                    for (int i = 0; i < ChartUtils.HW_CAN_NAME.Length; i++)
                    {
                        SecondParent.AddItem(ChartUtils.HW_CAN_NAME[i]);
                    }
                    break;
                case 6:
                    for (int i = 0; i < ChartUtils.HW_CAN_BRUSH_NAME.Length; i++)
                    {
                        SecondParent.AddItem(ChartUtils.HW_CAN_BRUSH_NAME[i]);
                    }
                    break;
                case 4:
                    for (int i = 0; i < ChartUtils.RALVELIN_STAND_NAME.Length; i++)
                    {
                        SecondParent.AddItem(ChartUtils.RALVELIN_STAND_NAME[i]);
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

        /// <summary>
        /// Lets the user undo any zoom or scroll and return to the full range.
        /// </summary>
        private void IbZoom_Click(object sender, EventArgs e)
        {
            DoZoom();
        }

        /// <summary>
        /// Returns the bottom axis to automatic scaling with an increment of one sample, after
        /// zeroing its limits. InitAxes then refits the custom axis maxima from the current channel
        /// before the redraw.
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

        /// <summary>
        /// Picks one or more record files and starts loading them after size checks. Every slot and
        /// every drawn point is cleared before GoLoad, so a load that GoLoad refuses leaves the
        /// page empty.
        /// </summary>
        private void BtnLoad_Click(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                OpenFileDialog dlg = new OpenFileDialog
                {
                    Filter = "All Record files (*.csv;*.dat;*.cdat;*.udat;*.txt)|*.csv;*.dat;*.cdat;*.udat;*.txt|Excel files (*.csv)|*.csv|DATALINK files (*.dat)|*.dat|DATALINK files (*.cdat)|*.cdat|DATALINK files (*.udat)|*.udat|TEXT files (*.txt)|*.txt",
                    FilterIndex = 0,
                    RestoreDirectory = true,
                    Title = "载入数据记录",
                    Multiselect = true
                };
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Sorting makes several files load in name order.
                    Array.Sort(dlg.FileNames);

                    long filesize = 0;
                    for (int i = 0; i < dlg.FileNames.Length; i++)
                    {
                        FileStream file = new FileStream(dlg.FileNames[i], FileMode.Open, FileAccess.Read);
                        filesize += file.Length;
                        file.Close();
                    }
                    // The total size of all selected files is measured in bytes.
                    if (filesize > 12000000)
                    {
                        MsgBox.Show(MainParent, "载入文件大于10M，请减少后重试", "温馨提示");
                        return;
                    }

                    // A single file under 1100 bytes is refused before anything is cleared.
                    if (dlg.FileNames.Length == 1)
                    {
                        FileStream file = new FileStream(dlg.FileNames[0], FileMode.Open, FileAccess.Read);
                        if (file.Length < 1100)
                        {
                            MsgBox.Show(MainParent, "加載的1KB数据无效", "温馨提示");
                            file.Close();
                            return;
                        }
                        file.Close();
                    }

                    CurrentMode = 1;
                    filenameevent?.Invoke(this, new filenameevent { filenames = dlg.FileNames, num = 1 });

                    SecondParent.SaveEnabled = true;
                    DoZoom();
                    InitSeries();
                    InitData();
                    InitDynamicData();
                    // Removes every channel button; LoadFromBle builds eight new ones.
                    InitChannelControls();
                    GoLoad(dlg.FileNames);
                }
            }
        }

        private delegate void DelegateGoLoad(string[] fileNames);

        /// <summary>
        /// Validates the picked files on the UI thread and passes accepted ones to ShowWaiting. The
        /// extension is the text after the last dot of the first name. Several files are accepted
        /// only when that extension is dat, cdat or udat, each file is at most 2000 KB, and all
        /// share the first file's extension.
        /// </summary>
        private void GoLoad(string[] fileNames)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DelegateGoLoad(GoLoad), fileNames);
            }
            else
            {

                string type = fileNames[0].Substring(fileNames[0].LastIndexOf(".") + 1, fileNames[0].Length - fileNames[0].LastIndexOf(".") - 1);
                if ((type.ToLower().Equals("cdat") || type.ToLower().Equals("udat") || type.ToLower().Equals("dat")) && fileNames.Length != 1)
                {
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        FileStream file = new FileStream(fileNames[i], FileMode.Open, FileAccess.Read);
                        // Whole-KB division: 2,049,023 bytes gives 2000 and passes, 2,049,024
                        // gives 2001 and is refused.
                        if (file.Length / 1024 > 2000)
                        {
                            MsgBox.Show(MainParent, "载入文件中有过大文件，请更换后重试", "温馨提示");
                            file.Close();
                            return;
                        }
                        file.Close();
                    }
                    for (int i = 1; i < fileNames.Length; i++)
                    {
                        string type1 = fileNames[i].Substring(fileNames[i].LastIndexOf(".") + 1, fileNames[i].Length - fileNames[i].LastIndexOf(".") - 1);
                        // Compared exactly, so "a.dat" and "b.DAT" differ here although the first
                        // test ignores case.
                        if (type1 != type)
                        {
                            MsgBox.Show(MainParent, "文件载入格式不对，请检查载入文件", "温馨提示");
                            return;
                        }
                    }
                }
                else if (fileNames.Length > 1)
                {
                    MsgBox.Show(MainParent, "文件载入数量不对，请检查载入文件", "温馨提示");
                    return;
                }

                // Only dat and csv (the page's own save), in any case, are loaded. cdat and udat
                // reach the format message.
                if (type.ToLower().Equals("dat") || type.ToLower().Equals("csv"))
                {
                    ShowWaiting(4, fileNames);
                }
                else
                {
                    MsgBox.Show(MainParent, "载入格式不对，请检查载入文件", "温馨提示");
                }
            }
        }

        /// <summary>
        /// Saves everything in DataList, not just the channel on screen.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                ExportCSV(SaveTable());
            }
        }

        /// <summary>
        /// The rows of every channel slot that holds any, live or loaded: ten columns per channel
        /// ("1-包号" .. "1-电调状态"), row j holding each channel's j-th sample, as LoadFromBle reads
        /// them back.
        /// </summary>
        private DataTable SaveTable()
        {
            string[] names = ChartUtils.BLE_STAND_NAME;
            DataTable t = new DataTable();
            for (int i = 0; i < DataList.Count; i++)
            {
                if (DataList[i].Count == 0)
                {
                    continue;
                }
                // Index of this slot's first column; each non-empty slot appends ten, so the
                // second one starts at 10.
                int first = t.Columns.Count;
                foreach (string name in names)
                {
                    t.Columns.Add(IdList[i] + "-" + name);
                }
                for (int j = 0; j < DataList[i].Count; j++)
                {
                    // Rows grow to the longest slot's length; a shorter slot's cells stay DBNull,
                    // which LoadCsv reads as empty and skips.
                    if (t.Rows.Count <= j)
                    {
                        t.Rows.Add(t.NewRow());
                    }
                    BleData d = DataList[i][j];
                    // LoadCsv reads this order back by offset within each group, and the ten names
                    // in BLE_STAND_NAME title the same positions.
                    object[] values = { d.No, d.Rpm, d.ThInput, d.ThOutput, d.Volt, d.Current, d.EscTemperature, d.BecTemperature, d.MotorTemperature, d.Status };
                    for (int k = 0; k < values.Length; k++)
                    {
                        t.Rows[j][first + k] = values[k];
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// Rows of a CSV in SaveTable's layout: each group of ten columns goes to the slot of the
        /// channel its first header names.
        /// </summary>
        private void LoadCsv(DataTable table)
        {
            // Columns after the last full group of ten are ignored.
            for (int l = 0; l < table.Columns.Count / 10; l++)
            {
                string header = table.Columns[l * 10].ColumnName;
                // The id before the dash picks the slot: header "3-…" gives slot 2 while IdList is
                // 1..8, as LoadFromBle builds it, so every header id must be one of those.
                int slot = IdList.IndexOf(int.Parse(header.Substring(0, header.IndexOf('-'))));
                foreach (DataRow row in table.Rows)
                {
                    // A channel with fewer samples than the longest leaves its last rows empty.
                    if (GetString(row[l * 10]) == "")
                    {
                        continue;
                    }
                    // Offsets 0..9 follow SaveTable's order and go to the constructor positions
                    // that ParseBleBuf fills from a frame. The second and last arguments, which a
                    // CSV does not hold, become 0.
                    DataList[slot].Add(new BleData(GetInt(row[l * 10]), 0, GetDouble(row[l * 10 + 2]), GetDouble(row[l * 10 + 3]), GetString(row[l * 10 + 9]),
                        GetDouble(row[l * 10 + 1]), GetDouble(row[l * 10 + 4]), GetDouble(row[l * 10 + 5]), GetDouble(row[l * 10 + 6]),
                        GetDouble(row[l * 10 + 7]), GetDouble(row[l * 10 + 8]), 0, 0, 0));
                    CountList[slot]++;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only when slot 0 holds samples, and continues only on Yes.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                if (DataCount() > 0)
                {
                    DialogResultNew dr = MsgBox.Show(this, "是否需要重置", "温馨提示", MessageBoxButtons.YesNoCancel);
                    if (dr.Result == DialogResult.No)
                    {
                        return;
                    }
                    else if (dr.Result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                GoReset();
            }
        }

        /// <summary>
        /// Clears what is drawn: zoom, every series' points and DynamicData, and disables Save.
        /// DataList, IdList, CountList and the channel buttons are left as they are.
        /// </summary>
        private void GoReset()
        {
            DoZoom();

            chart.SuspendLayout();

            InitSeries();
            InitData();
            InitDynamicData();

            chart.ResumeLayout();
            chart.PerformLayout();

            SecondParent.SaveEnabled = false;
        }

        /// <summary>
        /// Start/stop button from SecondParent. Starting with samples in slot 0 asks whether to
        /// save first, and goes on only on No. Stopping pins the bottom axis to the samples
        /// received, then asks MainParent through ConnectEvent to close the port.
        /// </summary>
        private void BtnOnOff_Click(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                if (!SecondParent.IsOpen)
                {
                    if (DataList.Count > 0 && DataList[0].Count > 0)
                    {
                        DialogResultNew dr = MsgBox.Show(MainParent, "已存在数据，是否需要先去保存数据", "温馨提示", MessageBoxButtons.YesNoCancel);
                        if (dr.Result == DialogResult.No)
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
                    chart.Axes.Bottom.Minimum = 0;
                    chart.Axes.Bottom.Maximum = DynamicData.Count;
                    ConnectEvent(this, new ConnectedChangeEvent { IsOpen = false });
                }
            }
        }

        /// <summary>
        /// Prepares a live session: it empties the byte queue, resets the drawing, then asks
        /// FrmInput for pole count and ratio. Only on OK does it lock the page into live mode and
        /// ask MainParent to open the port; Cancel leaves the page reset but idle.
        /// </summary>
        private void GoOn()
        {
            queue.ClearByteBuf();
            // Clears the loaded-data flag on the shared queue before live bytes start arriving.
            queue.IsLoad = false;

            GoReset();

            FrmInput dlg = new FrmInput()
            {
                Owner = MainParent,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            };

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Log.Debug("串口工作开始");
                // Removes the old channel buttons; a live session uses channel 1 alone.
                InitChannelControls();

                MotorPloes = GetInt(dlg.Ploes);
                GearRatio = GetDouble(dlg.Ratio);

                int baud = Convert.ToInt32(SecondParent.BaudA);
                SecondParent.IsOpen = true;
                // The cursor would overwrite SecondParent's live readout, so it is switched off
                // and unhooked until DoClose hooks it again.
                cursorTool1.Active = false;
                cursorTool1.Change -= CursorTool_Change;
                // AutoSave fires every 1,800,000 ms (30 minutes); each Tick writes the rows gathered
                // since the last one to a CSV under AutoSave.
                AutoSave.Start();

                TbMove.Enabled = false;
                IbZoom.Enabled = false;
                // With panning and zoom off, only UpdateValue moves the bottom axis while frames
                // arrive.
                chart.Panning.Allow = ScrollModes.None;
                chart.Zoom.Direction = ZoomDirections.None;

                MainParent.TbConnectEnabled = false;
                SecondParent.LoadEnabled = false;
                SecondParent.ResetEnabled = false;
                SecondParent.SaveEnabled = false;
                SecondParent.OnOffText = "停止";

                SecondParent.CbBaudsEnabled = false;
                SecondParent.CbSerialsEnabled = false;

                // Opening is left to MainParent; this form starts reading only when
                // OnConnectedChange later reports IsOpen true.
                ConnectEvent(this, new ConnectedChangeEvent { Port = SecondParent.PortA, Baud = baud, Mode = 3 });
            }
        }

        /// <summary>
        /// Starts the worker and blocks on a modal WaitingBox. Type 4 loads files from a string[].
        /// Type 10 saves a SaveInfo, whose FileName goes to the box.
        /// </summary>
        private void ShowWaiting(int type, object obj)
        {
            // Only types 4 and 10 attach a DoWork handler to the new worker.
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.WorkerSupportsCancellation = true;
            switch (type)
            {
                case 4:
                    bgWorker.DoWork += LoadFromBle;
                    break;
                case 10:
                    bgWorker.DoWork += FileUtils.SaveToExcel;
                    break;
            }

            // The worker is running before the box exists; WaitingBox gets the worker, 1000 and
            // the save path, which is null for loads.
            bgWorker.RunWorkerAsync(obj);
            string m_strPath = null;
            if (type == 10)
            {
                var model = (SaveInfo)obj;
                m_strPath = model.FileName;
            }

            WaitingBox waitingBox = new WaitingBox(bgWorker, 1000, m_strPath)
            {
                Owner = (Form)chart.TopLevelControl,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            };

            // Any result other than OK counts as failure. A save shows the box's message plus a
            // failure note; a load shows the message, or a generic failure text when the message
            // is empty.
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
            }
            else
            {
                if (type == 10)
                {
                    // After a successful save, Yes runs GoReset.
                    DialogResultNew dr = MsgBox.Show(MainParent, waitingBox.Message + "\n\n导保存完毕！是否需要重置所有数据", "温馨提示", MessageBoxButtons.YesNo);
                    if (dr.Result == DialogResult.Yes)
                    {
                        GoReset();
                    }
                }
            }
        }

        /// <summary>
        /// Worker body for type 4, reading each file in order and skipping files of 32 bytes or
        /// less. The first usable file sets mode 7 and channel 1, and on the UI thread creates
        /// eight slots with ids 1..8, their radio buttons, the chart and the check boxes. CSV files
        /// go through LoadCsv; other files are scanned for 32-byte frames checked as ParseBleBuf
        /// checks them.
        /// </summary>
        private void LoadFromBle(object sender, DoWorkEventArgs e)
        {
            string[] fileNames = (string[])e.Argument;

            BackgroundWorker bgWorker = (BackgroundWorker)sender;

            try
            {
                int start = 0;
                for (int k = 0; k < fileNames.Length; k++)
                {
                    FileStream file = new FileStream(fileNames[k], FileMode.Open, FileAccess.Read);
                    if (file.Length > 32)
                    {
                        // Loaded data is always shown as channel 1 in mode 7, which ShowReal and
                        // ChartUtils give BleData's own name list.
                        CurrentChannel = 1;
                        CurrentMode = 7;
                        queue.IsLoad = true;

                        Invoke(new Action(() =>
                        {
                            // start is captured by the lambda; Invoke waits for it to finish, so
                            // later files see start == 1 and skip the setup.
                            if (start == 0)
                            {
                                start = 1;
                                for (int j = 0; j < 8; j++)
                                {
                                    CountList.Add(0);
                                    IdList.Add(j + 1);
                                    DataList.Add(new ObservableCollection<BleData>());

                                    // Button j stands for channel j + 1, and channel 1's button
                                    // starts checked.
                                    RadioButton button = new RadioButton()
                                    {
                                        Size = new Size(60, 25),
                                        Text = Convert.ToString(j + 1),
                                        Margin = new Padding(3, 8, 3, 3),
                                        Checked = (j + 1) == CurrentChannel
                                    };
                                    button.CheckedChanged += Channel_CheckedChanged;
                                    ChannelPanel.Controls.Add(button);
                                }
                                InitChart();
                                InitMember();
                                ShowReal();
                            }
                        }));

                        if (fileNames[k].ToLower().EndsWith(".csv"))
                        {
                            file.Close();
                            // LoadCsv fills DataList from this worker thread; SetChannelData then
                            // shows the current channel on the UI thread.
                            LoadCsv(FileUtils.OpenCSV(fileNames[k]));
                            SetChannelData();
                            continue;
                        }

                        // Finds the first 0xFE byte and seeks back to it so the first read starts
                        // at the marker; with none, the stream stays at its end and the first read
                        // returns 0.
                        for (int m = 0; m < file.Length; m++)
                        {
                            if (file.ReadByte() == 0xFE)
                            {
                                file.Seek(m, SeekOrigin.Begin);
                                break;
                            }
                        }
                        // 每循环一次读取一个完整报文
                        byte[] fileBuf = new byte[32];
                        int offset = 0;
                        int count = fileBuf.Length;

                        // Bytes still to consume: 32 fewer per accepted frame, 1 fewer per skipped
                        // byte, and the loop stops once fewer than 32 remain. For 100 bytes of
                        // three good frames: 100 → 68 → 36 → 4, then stop.
                        int length = GetInt(file.Length);
                        int readLen = 0;

                        while (length > 0)
                        {
                            Application.DoEvents();
                            // Honours CancelAsync between frames; e.Cancel marks the run as
                            // cancelled.
                            if (bgWorker.CancellationPending == true)
                            {
                                e.Cancel = true;
                                return;
                            }

                            int readSize = file.Read(fileBuf, offset, count);
                            if (readSize < 0)
                            {
                                throw new EndOfStreamException("文件读取到" + readSize + "失败！");
                            }
                            if (readSize == 0)
                            {
                                break;
                            }
                            // A block whose CRC fails is logged and skipped whole, with length
                            // unchanged, and reading goes on 32 bytes further.
                            if (fileBuf[0] == 0xFE)
                            {
                                // 获取校验码
                                byte[] bCRC = new byte[2];
                                byte[] data1 = new byte[30];
                                Buffer.BlockCopy(fileBuf, 30, bCRC, 0, 2);
                                Buffer.BlockCopy(fileBuf, 0, data1, 0, 30);

                                // 计算发送帧的CRC
                                byte[] dcrc = CRC.Modbus(data1, data1.Length, 0);

                                // 校验
                                if (CRC.ByteEquals(bCRC, dcrc))
                                {
                                    ParseBleBuf(fileBuf);
                                    length -= readSize;
                                    readLen += readSize;
                                }
                                else
                                {
                                    Log.Debug("ble   校验错误: " + Converter.ToHexString(fileBuf, true));
                                }
                            }
                            else if (!fileBuf.Skip(1).All(b => b == 0))
                            {
                                length--;
                                file.Seek(-31, SeekOrigin.Current);
                                Log.Debug("ble 首字符错误: " + Converter.ToHexString(fileBuf, true));
                            }
                            if (length < 32)
                            {
                                break;
                            }
                        }

                        file.Close();
                        SetChannelData();
                    }
                    else
                    {
                        file.Close();
                    }
                }
            }
            catch (Exception)
            {
                // Rethrown, so the worker completes with this exception as its Error.
                throw;
            }
        }

        /// <summary>
        /// DBNull becomes "", anything else its Convert.ToString text; value must not be null,
        /// since GetType is called on it.
        /// </summary>
        private string GetString(object value)
        {
            return value.GetType() == typeof(DBNull) ? "" : Convert.ToString(value);
        }

        /// <summary>
        /// DBNull becomes 0; Convert.ToInt32 rounds doubles to even (2.5 → 2) and throws for a long
        /// beyond the Int32 range.
        /// </summary>
        private int GetInt(object value)
        {
            return value.GetType() == typeof(DBNull) ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// Rounds to one decimal by formatting with N1 and parsing back in the current culture:
        /// 12.345 → "12.3" → 12.3, and 1234.56 → "1,234.6" → 1234.6 where the comma is the group
        /// separator. DBNull gives 0.
        /// </summary>
        private double GetDouble(object value)
        {
            return value.GetType() == typeof(DBNull) ? 0 : Convert.ToDouble(string.Format("{0:N1}", Convert.ToDouble(value)));
        }

        private void ChartBeginUpdate()
        {
            chart.SuspendLayout();
        }

        /// <summary>
        /// Rebinding is needed after SetChannelData swaps in a new DynamicData, since each series
        /// keeps the collection it was given.
        /// </summary>
        private void ChartEndUpdate(bool NeedBind)
        {
            if (NeedBind)
            {
                BindDataSource();
            }
            chart.ResumeLayout();
        }

        private void BindDataSource()
        {
            // Every series must be a FastLine, as InitChart and InitializeComponent build them.
            foreach (FastLine series in chart.Series)
            {
                series.DataSource = DynamicData;
            }
        }

        /// <summary>
        /// Redraws the current channel on the UI thread. While live, it empties the drawn points
        /// and DynamicData, then rebinds. Otherwise it refits the axes, replaces DynamicData with a
        /// copy of the current channel's slot (channel 3 → slot 2 with ids 1..8), and focuses
        /// TbMove so the arrow keys page the view.
        /// </summary>
        private void SetChannelData()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(SetChannelData));
                return;
            }
            if (SecondParent.IsOpen)
            {
                IsBusy = true;

                ChartBeginUpdate();

                InitSeries();
                InitDynamicData();

                BindDataSource();

                ChartEndUpdate(true);
                IsBusy = false;
            }
            else
            {
                InitAxes(false);

                InitSeries();
                InitDynamicData();
                ChartBeginUpdate();

                if (DataList.Count > 0)
                {
                    // A new collection built from the slot's items, so later additions to DataList
                    // do not change what is drawn.
                    DynamicData = new ObservableCollection<BleData>(DataList[IdList.IndexOf(CurrentChannel)].Select(x => x));
                }

                ChartEndUpdate(true);

                TbMove.Focus();
            }
        }

        private delegate void Dele_ParseBleBuf(byte[] buf);
        /// <summary>
        /// Decodes one 32-byte frame on the UI thread and appends it to slot 0; while live, it also
        /// adds it to DynamicData, plots its nine values and scrolls. A frame is dropped while
        /// IsBusy is set, when bytes 4 and 5 differ from the expected pair, or when the Modbus CRC
        /// of bytes 0..29 differs from bytes 30..31. Any exception is logged and the frame lost.
        /// </summary>
        private void ParseBleBuf(byte[] buf)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_ParseBleBuf(ParseBleBuf), buf);
            }
            else
            {
                if (!IsBusy)
                {
                    try
                    {
                        // A frame with other values at offsets 4 and 5 is only logged as hex.
                        if (buf[4] == 0x30 && buf[5] == 0x5c)
                        {
                                // 获取校验码
                                byte[] bCRC = new byte[2];
                                byte[] data1 = new byte[30];
                                Buffer.BlockCopy(buf, 30, bCRC, 0, 2);
                                // The CRC is checked here as well because live frames from
                                // OnOff_DoWork arrive unchecked.
                                Buffer.BlockCopy(buf, 0, data1, 0, 30);
                                // 计算发送帧的CRC
                                byte[] dcrc = CRC.Modbus(data1, data1.Length, 0);

                                // 校验  
                                if(!CRC.ByteEquals(bCRC, dcrc))
                                {
                                    Log.Debug("ble校验错误: " + Converter.ToHexString(buf, true));
                                    return;
                                }

                                byte ESCTypeCode = buf[7];
                                byte ESCParameterCommunicationStatus = buf[8];
                                int ESCErrorStatus = buf[11] & 0xFF;
                                int ESCTemperatures = buf[9] & 0xFF;
                                int ESCMaximumTemperatures = buf[10] & 0xFF;

                                // Two-byte fields at offsets 11, 13, 15 and 17 go through
                                // Converter.BytesToInt; single-byte fields are masked to 0..255.
                                byte[] ESCSpeed = new byte[2];
                                Buffer.BlockCopy(buf, 11, ESCSpeed, 0, 2);

                                byte[] ESCThrottleInput = new byte[2];
                                Buffer.BlockCopy(buf, 13, ESCThrottleInput, 0, 2);

                                byte[] ESCThrottleOutput = new byte[2];
                                Buffer.BlockCopy(buf, 15, ESCThrottleOutput, 0, 2);

                                byte[] ESCVoltage = new byte[2];
                                Buffer.BlockCopy(buf, 17, ESCVoltage, 0, 2);
          
                                int ESCElectric = buf[19] & 0xFF;
                                int ESCMosTemp = buf[20] & 0xFF;
                                int ESCCapTemp = buf[21] & 0xFF;

                                int ESCMotorTemperature = buf[22] & 0xFF;
                                int ESCStatus = buf[23] & 0xFF;
                                int ESCAlarmStatus = buf[29] & 0xFF;

                                // No is CountList[0], so samples are numbered 0, 1, 2 … in arrival
                                // order until InitData. AutoSave_Tick empties the slots but leaves
                                // the counter running.
                                BleData bleData = new BleData(
                                    CountList[0],
                                    ESCErrorStatus,
                                    GetDouble(Converter.BytesToInt(ESCThrottleInput)),
                                    GetDouble(Converter.BytesToInt(ESCThrottleOutput)),
                                    GetString(ESCStatus),
                                    GetDouble(Converter.BytesToInt(ESCSpeed)),
                                    GetDouble(Converter.BytesToInt(ESCVoltage)),
                                    GetDouble(ESCElectric),
                                    GetDouble(ESCMosTemp),
                                    GetDouble(ESCCapTemp),
                                    GetDouble(ESCMotorTemperature),
                                    0,
                                    0,
                                    ESCAlarmStatus);

                                //最终结果

                                DataList[0].Add(bleData);
                                CountList[0]++;

                                if (SecondParent.IsOpen)
                                {
                                    DynamicData.Add(bleData);

                                    Invoke(new Action(() =>
                                    {
                                        // Series k takes the k-th value in SaveTable's order (Rpm
                                        // at 0 … Status at 8), matching the series indexes held in
                                        // the check boxes' Tag.
                                        chart[0].Add(bleData.Rpm);
                                        chart[0 + 1].Add(bleData.ThInput);
                                        chart[0 + 2].Add(bleData.ThOutput);
                                        chart[0 + 3].Add(bleData.Volt);
                                        chart[0 + 4].Add(bleData.Current);
                                        chart[0 + 5].Add(bleData.EscTemperature);
                                        chart[0 + 6].Add(bleData.BecTemperature);
                                        chart[0 + 7].Add(bleData.MotorTemperature);
                                        chart[0 + 8].Add(bleData.Status);
                                        
                                    }));
                                }
                            

                            // 数据画图
                            if (SecondParent.IsOpen)
                            {
                                // InitAxes refits the custom axes from slot data; UpdateValue then
                                // moves the view and SecondParent's readout.
                                InitAxes(SecondParent.IsOpen);
                                UpdateValue();
                            }
                        }
                        else
                        {
                            Log.Debug(Converter.ToHexString(buf, false));
                        }
                    }
                    catch (Exception exception)
                    {
                        Log.Error(exception.Message);
                    }
                }
            }
        }

        private delegate void Dele_UpdateValue();
        /// <summary>
        /// Keeps the live view on the newest 100 samples and shows the latest sample in
        /// SecondParent. With the bottom maximum at 250 and 250 samples, 350 &gt; 250 sets the
        /// window to 150..250; after DoZoom's zero maximum and 50 samples, it becomes -50..50.
        /// </summary>
        private void UpdateValue()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_UpdateValue(UpdateValue));
            }
            else
            {
                if (chart.Axes.Bottom.Maximum + 100 > DynamicData.Count)
                {
                    chart.Axes.Bottom.Minimum = DynamicData.Count - 100;
                    chart.Axes.Bottom.Maximum = DynamicData.Count;
                }

                if (DynamicData != null && DynamicData.Count > 0)
                {
                    switch (CurrentMode)
                    {
                        // The ten strings follow SaveTable's column order.
                        case 7:
                            SecondParent.Values = new string[]
                            {
                                DynamicData.Last().No.ToString(),
                                DynamicData.Last().Rpm.ToString(),
                                DynamicData.Last().ThInput.ToString(),
                                DynamicData.Last().ThOutput.ToString(),
                                DynamicData.Last().Volt.ToString(),
                                DynamicData.Last().Current.ToString(),
                                DynamicData.Last().EscTemperature.ToString(),
                                DynamicData.Last().BecTemperature.ToString(),
                                DynamicData.Last().MotorTemperature.ToString(),
                                DynamicData.Last().Status.ToString(),
                            };
                            break;
                    }
                    // Past 100 points in the series whose index equals the current channel's slot
                    // (series 0 for channel 1), the axis leaves automatic mode and shifts by one
                    // sample per frame.
                    if (chart[IdList.IndexOf(CurrentChannel)].Count > 100)
                    {
                        chart.Axes.Bottom.Automatic = false;
                        chart.Axes.Bottom.MinAxisIncrement = 1;
                        chart.Axes.Bottom.Scroll(1, true);
                    }
                }
            }
        }
       
        /// <summary>
        /// Live reader on OnOffWorker; runs until CancelAsync, which DoClose issues.
        /// </summary>
        private void OnOff_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                // Live frames go to slot 0 as channel 1 in mode 7, set up here as the loader sets up
                // a file's.
                if (DataList.Count == 0)
                {
                    CurrentChannel = 1;
                    CurrentMode = 7;
                    Invoke(new Action(() =>
                    {
                        CountList.Add(0);
                        IdList.Add(1);
                        DataList.Add(new ObservableCollection<BleData>());
                        InitChart();
                        InitMember();
                        ShowReal();
                    }));
                }
                // Takes 32-byte frames off the shared queue until CancelAsync: bytes before an 0xFE
                // marker are dropped, and ParseBleBuf checks the rest.
                byte[] marker = new byte[1];
                while (!OnOffWorker.CancellationPending)
                {
                    // Requiring 32 queued bytes before taking the marker guarantees that the 31
                    // bytes after a 0xFE are already there; other bytes are discarded one per
                    // pass.
                    if (queue.ByteCount() >= 32)
                    {
                        queue.DequeueByte(marker, 0, 1);
                        if (marker[0] == 0xFE)
                        {
                            byte[] buf = new byte[32];
                            buf[0] = 0xFE;
                            queue.DequeueByte(buf, 1, 31);
                            ParseBleBuf(buf);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both the button being unchecked and the one being checked raise this; only the checked
        /// one switches channel, parsing its text as the channel id.
        /// </summary>
        private void Channel_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (button.Checked)
            {
                CurrentChannel = Convert.ToInt32(button.Text);
                SetChannelData();
            }
        }

        /// <summary>
        /// Keeps panning inside the data: the bottom axis is clamped to 0..points-1 of series 0, so
        /// with 500 points a maximum of 520 becomes 499.
        /// </summary>
        private void Chart_Scroll(object sender, EventArgs e)
        {
            Axis axis = chart.Axes.Bottom;
            if (axis.Minimum < 0)
            {
                axis.Minimum = 0;
            }
            if (axis.Maximum >= chart.Series[0].Count)
            {
                axis.Maximum = chart.Series[0].Count - 1;
            }
            chart.Refresh();
        }

        #region 处理坐标和CheckBox状态，滚动条滚动时需实时变化数据

        /// <summary>
        /// Tag holds the series index as text. After a series is shown or hidden, its axis title is
        /// hidden when TeeChart computes no label style for that axis.
        /// </summary>
        private void Series_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            chart.Series[Convert.ToInt32(checkBox.Tag)].Visible = checkBox.Checked;

            Axis axis = chart.Series[Convert.ToInt32(checkBox.Tag)].GetVertAxis;
            AxisLabelStyle labelStyle = axis.CalcLabelStyle();
            axis.Title.Visible = (labelStyle != AxisLabelStyle.None);
        }

        #endregion

        /// <summary>
        /// Refuses a table with no rows or no columns, asks for a target file, then saves through
        /// ShowWaiting type 10; exceptions raised there are logged and shown.
        /// </summary>
        private void ExportCSV(DataTable dt)
        {
            if (dt.Rows.Count <= 0)
            {
                // 没有数据的话就不往下执行
                MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
                return;
            }
            if (dt.Columns.Count <= 0)
            {
                MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog()
            {
                Filter = "Excel files (*.csv)|*.csv",
                FilterIndex = 0,
                RestoreDirectory = true,
                CreatePrompt = false,
                Title = "导出为CSV文件"
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    ShowWaiting(10, new SaveInfo(dlg.FileName, dt));
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                    MsgBox.Show(MainParent, ex.Message, "温馨提示");
                }
            }
        }

        /// <summary>
        /// Shows the sample under the cursor in SecondParent while MainParent reports no open
        /// connection. The rounded X value indexes series 0's data source (3.5 → 4, 2.5 → 2). Past
        /// the end, modes 2, 3 and 5 get 10 blanks, mode 6 gets 13 and mode 4 gets 14, while mode 7
        /// keeps the last values.
        /// </summary>
        private void CursorTool_Change(object sender, CursorChangeEventArgs e)
        {
            var temp = (ObservableCollection<BleData>)chart[0].DataSource;
            if (!MainParent.IsOpen && temp != null && temp.Count > 0)
            {
                try
                {
                    int x;
                    x = Convert.ToInt32(e.XValue);
                    if (x < temp.Count)
                    {
                        switch (CurrentMode)
                        {

                            case 7:
                                SecondParent.Values = new string[]
                                {
                                temp[x].No.ToString(),
                                temp[x].Rpm.ToString(),
                                temp[x].ThInput.ToString(),
                                temp[x].ThOutput.ToString(),
                                temp[x].Volt.ToString(),
                                temp[x].Current.ToString(),
                                temp[x].EscTemperature.ToString(),
                                temp[x].BecTemperature.ToString(),
                                temp[x].MotorTemperature.ToString(),
                                temp[x].Status.ToString()
                                };
                                break;
                        }
                    }
                    else
                    {
                        switch (CurrentMode)
                        {
                            case 2:
                            case 3:
                            case 5:
                                SecondParent.Values = new string[]
                                {
                                    "", "", "", "", "", "", "", "", "", ""
                                };
                                break;
                            case 6:
                                SecondParent.Values = new string[]
                                {
                                    "", "", "", "", "", "", "", "", "", "", "", "", ""
                                };
                                break;
                            case 4:
                                SecondParent.Values = new string[]
                                {
                                    "", "", "", "", "", "", "", "", "", "", "", "", "", ""
                                };
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Handles connection events, only while the page is shown. Without IsOpen, an event
        /// carries either an error, which closes the session and reports it, or received bytes for
        /// the queue. IsOpen true starts a new OnOffWorker; IsOpen false runs DoClose.
        /// </summary>
        public void OnConnectedChange(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                ConnectedChangeEvent ev = (ConnectedChangeEvent)e;
                if (!ev.IsOpen.HasValue)
                {
                    if (ev.IsError)
                    {
                        DoClose();
                        MsgBox.Show(MainParent, ev.Msg, "串口打开失败");
                    }
                    else
                    {
                        if (ev.Data != null)
                        {
                            queue.EnqueueByte(ev.Data);
                        }
                    }
                }
                else
                {
                    if (ev.IsOpen.Value)
                    {
                        Log.Debug("串口工作正式开始");
                        OnOffWorker = new BackgroundWorker();
                        OnOffWorker.DoWork += new DoWorkEventHandler(OnOff_DoWork);
                        OnOffWorker.WorkerReportsProgress = false;
                        OnOffWorker.WorkerSupportsCancellation = true;
                        OnOffWorker.RunWorkerAsync();
                    }
                    else
                    {
                        DoClose();
                    }
                }
            }
        }

        /// <summary>
        /// Leaves live mode. It asks the worker to stop at its next CancellationPending check,
        /// stops AutoSave, and re-enables navigation, the parent controls and the cursor.
        /// SetChannelData, now seeing IsOpen false, copies the current channel into DynamicData for
        /// browsing.
        /// </summary>
        private void DoClose()
        {
            if (OnOffWorker != null)
            {
                OnOffWorker.CancelAsync();
            }
            AutoSave.Stop();
            AutoSave.Enabled = false;

            SecondParent.IsOpen = false;

            TbMove.Enabled = true;
            IbZoom.Enabled = true;
            chart.Panning.Allow = ScrollModes.Vertical;
            chart.Zoom.Direction = ZoomDirections.Horizontal;

            MainParent.TbConnectEnabled = true;
            MainParent.SetMenuEnabled(Name, true);
            SecondParent.LoadEnabled = true;
            SecondParent.ResetEnabled = true;
            SecondParent.SaveEnabled = true;
            SecondParent.OnOffText = "开始";

            SecondParent.CbBaudsEnabled = true;
            SecondParent.CbSerialsEnabled = true;

            cursorTool1.Active = true;
            // Re-hooks the handler that GoOn removed.
            cursorTool1.Change += new CursorChangeEventHandler(CursorTool_Change);

            SetChannelData();
        }

        /// <summary>
        /// Writes the rows gathered since the last tick (SaveTable) to a new CSV under AutoSave
        /// beside the exe, then empties the slots, as FrmUartChart's autosave does.
        /// </summary>
        private void AutoSave_Tick(object sender, EventArgs e)
        {
            Log.Debug("开始自动保存");
            DataTable dt = SaveTable();
            if (dt.Rows.Count <= 0)
            {
                Log.Debug("自动保存 没有数据可供导出！");
                return;
            }
            // The slots are emptied after SaveTable has copied them, so the next tick writes only
            // newer rows; DynamicData and the drawn points stay.
            foreach (ObservableCollection<BleData> list in DataList)
            {
                list.Clear();
            }
            // Named from the local time to the millisecond in yyyyMMddhhmmssfff, where hh is the
            // 12-hour clock.
            string file = AppDomain.CurrentDomain.BaseDirectory + "AutoSave\\" + DateTime.Now.ToString("yyyyMMddhhmmssfff") + ".csv";
            BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            worker.DoWork += FileUtils.SaveToExcel;
            worker.RunWorkerCompleted += AutoSave_RunWorkerCompleted;
            worker.RunWorkerAsync(new SaveInfo(file, dt));
        }

        /// <summary>
        /// Runs when the background save ends; a failure is logged and shown to the user.
        /// </summary>
        private void AutoSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Log.Error(e.Error.Message);
                MsgBox.Show(MainParent, e.Error.Message, "温馨提示");
                return;
            }
            Log.Debug("自动保存成功");
        }

        /// <summary>
        /// Pages the browsing view by 100 samples with the arrow keys while MainParent has no open
        /// connection. Left clamps to 0..100 near the start. Right shows the last 100 near the end:
        /// with 1000 samples and a 850..950 view, 1050 &gt; 1000 gives 900..1000. Other keys are
        /// left unhandled.
        /// </summary>
        private void TbMove_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (!MainParent.IsOpen && DynamicData != null && DynamicData.Count > 0)
                {
                    if (chart.Axes.Bottom.Minimum - 100 < 0)
                    {
                        chart.Axes.Bottom.Minimum = 0;
                        chart.Axes.Bottom.Maximum = 100;
                    }
                    else
                    {
                        chart.Axes.Bottom.Scroll(-100, false);
                    }
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (!MainParent.IsOpen && DynamicData != null && DynamicData.Count > 0)
                {
                    if (chart.Axes.Bottom.Maximum + 100 > DynamicData.Count)
                    {
                        chart.Axes.Bottom.Minimum = DynamicData.Count - 100;
                        chart.Axes.Bottom.Maximum = DynamicData.Count;
                    }
                    else
                    {
                        chart.Axes.Bottom.Scroll(100, false);
                    }
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Counts slot 0 only, which holds live data and binary loads.
        /// </summary>
        public int DataCount()
        {
            return DataList.Count > 0 ? DataList[0].Count : 0;
        }

        /// <summary>
        /// Refreshes SecondParent's name list each time the page is shown.
        /// </summary>
        private void FrmBleChart_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                ShowReal();
            }
        }

        private delegate void Dele_InitChart();
        /// <summary>
        /// Rebuilds the custom axes and the nine series from ChartUtils on the UI thread. Every
        /// mode falls to the default branch, so the layout is the same for all, and
        /// ChartEndUpdate(false) leaves the new series unbound.
        /// </summary>
        private void InitChart()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitChart(InitChart));
            }
            else
            {
                ChartBeginUpdate();

                chart.Axes.Custom.Clear();
                chart.Series.Clear();

                switch (CurrentMode)
                {
                    default:
                        chart.Panel.MarginBottom = 15;
                        chart.Panel.MarginLeft = 228;
                        chart.Panel.MarginRight = 220;
                        chart.Panel.MarginTop = 20;
                        chart.Panel.MarginUnits = PanelMarginUnits.Pixels;

                        // The values after range and step match InitializeComponent's axis of the
                        // same title: false, -70 and 90 equal axis1's OtherSide, RelativePosition
                        // and Title.Angle.
                        Axis axis1 = ChartUtils.GetAxis(0, 1000, 100, false, -70, "转速", 90); 
                        Axis axis2 = ChartUtils.GetAxis(-100, 100, 20, false, 0, "油门", 90); 
                        Axis axis3 = ChartUtils.GetAxis(-5, 5, 1, true, 0, "电流", 270); 
                        Axis axis4 = ChartUtils.GetAxis(0, 200, 20, true, -70, "电压", 270); 
                        Axis axis5 = ChartUtils.GetAxis(-50, 200, 25, true, -140, "温度", 270); 
                        Axis axis9 = ChartUtils.GetAxis(0, 65535, 100, false, -145, "电调状态", 90);


                        chart.Axes.Custom.Add(axis1);
                        chart.Axes.Custom.Add(axis2);
                        chart.Axes.Custom.Add(axis3);
                        chart.Axes.Custom.Add(axis4);
                        chart.Axes.Custom.Add(axis5);
                        chart.Axes.Custom.Add(axis9);

                        // Series 1 and 2 share axis2, 4 and 5 share axis3, and 6 and 7 share
                        // axis5, so hiding one of a pair leaves that axis in use.
                        FastLine fastLine11 = ChartUtils.GetFastLine(CurrentMode, 0, axis1);
                        FastLine fastLine12 = ChartUtils.GetFastLine(CurrentMode, 1, axis2);
                        FastLine fastLine13 = ChartUtils.GetFastLine(CurrentMode, 2, axis2);
                        FastLine fastLine14 = ChartUtils.GetFastLine(CurrentMode, 3, axis4);
                        FastLine fastLine15 = ChartUtils.GetFastLine(CurrentMode, 4, axis3);
                        FastLine fastLine16 = ChartUtils.GetFastLine(CurrentMode, 5, axis3);
                        FastLine fastLine17 = ChartUtils.GetFastLine(CurrentMode, 6, axis5);
                        FastLine fastLine18 = ChartUtils.GetFastLine(CurrentMode, 7, axis5);
                        FastLine fastLine19 = ChartUtils.GetFastLine(CurrentMode, 8, axis9);
                        chart.Series.Add(fastLine11);
                        chart.Series.Add(fastLine12);
                        chart.Series.Add(fastLine13);
                        chart.Series.Add(fastLine14);
                        chart.Series.Add(fastLine15);
                        chart.Series.Add(fastLine16);
                        chart.Series.Add(fastLine17);
                        chart.Series.Add(fastLine18);
                        chart.Series.Add(fastLine19);
                        break;

                }

                ChartEndUpdate(false);
            }
        }

        private delegate void Dele_InitMember();
        /// <summary>
        /// Replaces the series check boxes with one per series from ChartUtils, keeping TbMove and
        /// IbZoom at indexes 0 and 1; removal runs from the end so RemoveAt indexes stay valid.
        /// </summary>
        private void InitMember()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitMember(InitMember));
            }
            else
            {
                MainTable.RowStyles[1].Height = 45;

                for (int i = FlowPanel.Controls.Count - 1; i > 1; i--)
                {
                    FlowPanel.Controls.RemoveAt(i);
                }

                for (int i = 0; i < chart.Series.Count; i++)
                {
                    CheckBox button = ChartUtils.GetCheckBox(CurrentMode, i);
                    button.CheckedChanged += Series_CheckedChanged;
                    FlowPanel.Controls.Add(button);
                }
            }
        }

        private delegate void Dele_InitData();
        /// <summary>
        /// Empties the slot lists with their ids and counters, plus the byte-array lists, on the UI
        /// thread.
        /// </summary>
        private void InitData()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitData(InitData));
            }
            else
            {
                IdList.Clear();
                CountList.Clear();
                DataList.Clear();
                MsgList.Clear();
                Msg2List.Clear();
                Msg3List.Clear();
                D2List.Clear();
                D3List.Clear();
                D4List.Clear();
            }
        }

        private delegate void Dele_InitDynamicData();
        private void InitDynamicData()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitDynamicData(InitDynamicData));
            }
            else
            {
                DynamicData.Clear();
            }
        }

        private delegate void Dele_InitChannelControls();
        /// <summary>
        /// Removes every channel control except index 0, the "ID" label, working from the end so
        /// indexes stay valid.
        /// </summary>
        private void InitChannelControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitChannelControls(InitChannelControls));
            }
            else
            {
                for (int i = ChannelPanel.Controls.Count - 1; i > 0; i--)
                {
                    ChannelPanel.Controls.RemoveAt(i);
                }
            }
        }

        private delegate void Dele_InitSeries();
        /// <summary>
        /// Clears each series' X and Y values, leaving the series and axes in place.
        /// </summary>
        private void InitSeries()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitSeries(InitSeries));
            }
            else
            {
                foreach (FastLine series in chart.Series)
                {
                    series.XValues.Clear();
                    series.YValues.Clear();
                }
            }
        }

        private delegate void Dele_InitAxes(bool isReal);

        private void InitAxes(bool isReal)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitAxes(InitAxes), isReal);
            }
            else
            {
                // Sets maxima only when the current channel has samples: Custom[0] from the
                // largest Rpm, Custom[1] from the largest ThInput, Custom[3] from the largest
                // Volt. InitChart must have built at least four custom axes first.
                if (DataList.Count > 0 && DataList[IdList.IndexOf(CurrentChannel)].Count > 0)
                {
                    double one = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Rpm).Max();
                    double two = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.ThInput).Max();
                    double three = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Volt).Max();

                    ChartUtils.SetAxisMax(0, chart.Axes.Custom[0], one);
                    ChartUtils.SetAxisMax(1, chart.Axes.Custom[1], two);
                    ChartUtils.SetAxisMax(3, chart.Axes.Custom[3], three);
                }
            }
        }

        /// <summary>
        /// Logs the new size and sets the check box row back to 45 pixels.
        /// </summary>
        private void FrmBleChart_Resize(object sender, EventArgs e)
        {
            Log.Debug("Width: " + Width.ToString() + "    Height: " + Height.ToString());
            MainTable.RowStyles[1].Height = 45;
        }
    }
}
