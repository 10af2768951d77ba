/*
 * Loads recorded motor-controller logs from CSV, UART block (.dat/.udat) or CAN frame (.cdat)
 * files and plots one line per channel, so channels can be compared over sample number. A load
 * starts from SecondParent's load event. BtnLoad_Click checks file sizes and clears the previous
 * series, controls and lists, then GoLoad picks a parser that runs on a BackgroundWorker behind a
 * waiting dialog. The parsers fill the parallel lists IdList, CountList and DataList, and index i
 * in them is also the chart series and the channel checkbox; all control work is marshalled back
 * to the UI thread with Invoke. Afterwards the radio buttons for the detected CurrentMode are
 * built, the first one picks the plotted Drone property (DefaultMember), and each series is bound
 * to its DataList collection, which the cursor tool, channel checkboxes and arrow keys then read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace DataLink
{
    public partial class FrmCompareChart : Form
    {
        /// <summary>
        /// Shared logger, used here to trace the form load, UART checksum failures and changes of
        /// the plotted line type.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("MyLogger");

        private delegate void Dele_InitAxes();
        private delegate void Dele_InitControlsPanel();
        private delegate void Dele_InitTypeControls();
        private delegate void Dele_InitMember();
        private delegate void Dele_InitChannelData();
        private delegate void DelegateVoid();
        private delegate void Dele_ParseCanBuf(byte[] buf);
        private delegate void Dele_ParseUartBuf(byte[] buf);
        private delegate void DelegateGoLoad(string[] fileNames);

        /// <summary>
        /// Raised once files are chosen and carries their names; the constructor wires it to
        /// SecondParent.filenamedis, so the other form learns which records were loaded.
        /// </summary>
        private event EventHandler filenameevent;

        MyQueue queue = MyQueue.GetQueue();

        ObservableCollection<Drone> DynamicData = new ObservableCollection<Drone>();
        /// <summary>
        /// Next sample number per channel, parallel to IdList. The binary parsers pass CountList[i]
        /// as the new Drone's number and then increment it, so for those loads it always equals
        /// DataList[i].Count.
        /// </summary>
        List<int> CountList = new List<int>();
        /// <summary>
        /// Channel identifiers in discovery order. IdList.IndexOf(id) is the index into DataList,
        /// CountList, the cached CAN payload lists and chart.Series; each channel checkbox keeps
        /// its id in Tag to find that index.
        /// </summary>
        List<uint> IdList = new List<uint>();
        /// <summary>
        /// Last payload of 0x40C frames whose length is not 8, one 8-byte array per CAN channel; it
        /// is read only when a 0x40A or 0x4E52 frame builds a row.
        /// </summary>
        List<byte[]> MsgList = new List<byte[]>();
        /// <summary>
        /// Last payload of 0x40B or 0x4E53 frames per channel; its bytes 0 to 4 supply temperature,
        /// MOS and cap values for the next row of that channel.
        /// </summary>
        List<byte[]> Msg2List = new List<byte[]>();
        /// <summary>
        /// Last 8-byte payload of 0x40C, 0x41B or 0x4E54 frames per channel; its bytes 0 to 2 feed
        /// the next row built for that channel.
        /// </summary>
        List<byte[]> Msg3List = new List<byte[]>();
        /// <summary>
        /// Cached payloads of UAV frames whose first data byte is 0xD2, 0xD3 or 0xD4, one 8-byte
        /// array per channel in each list; a 0xD1 frame combines all three with its own fields into
        /// one row.
        /// </summary>
        List<byte[]> D2List = new List<byte[]>();
        List<byte[]> D3List = new List<byte[]>();
        List<byte[]> D4List = new List<byte[]>();
        /// <summary>
        /// One collection of Drone rows per channel; BindDataSource makes collection i the
        /// DataSource of chart series i, so order here must match chart.Series.
        /// </summary>
        List<ObservableCollection<Drone>> DataList = new List<ObservableCollection<Drone>>();
        /// <summary>
        /// Tag of the selected type radio button; BindDataDetail maps it to a Drone member name and
        /// CursorTool_Change maps it to the field shown in the readout.
        /// </summary>
        int CurrentLineType = 0;
        /// <summary>
        /// FrameLength value of the detected layout, set from CSV headers or from CAN frame ids; it
        /// decides the radio buttons, the member name arrays and the readout fields. It starts at 1
        /// and between loads only changes where a loader assigns it.
        /// </summary>
        int CurrentMode = 1;
        /// <summary>
        /// Together with GearRatio this divides every raw speed in the binary parsers: with 10
        /// poles and ratio 1 a raw 5000 becomes 500. Both come from FrmInput before each .dat,
        /// .udat or .cdat load.
        /// </summary>
        int MotorPloes = 10;//电机极数
        double GearRatio = 1;//电机减速比
        /// <summary>
        /// While true, ParseUartBuf and ParseCanBuf return at once and the buffer is lost.
        /// </summary>
        bool IsBusy = false;
        /// <summary>
        /// Set once GoLoad starts a load; FrmCompareChart_VisibleChanged checks it before
        /// re-sending the channel header to SecondParent.
        /// </summary>
        bool IsLoad = false;
        /// <summary>
        /// Name of the Drone property plotted on the Y axis; new series take it as
        /// YValues.DataMember and BindDataDetail replaces it on every series at once.
        /// </summary>
        string DefaultMember = "Rpm";
        /// <summary>
        /// Owner of the message boxes and of the FrmInput dialog shown during loads.
        /// </summary>
        FrmMain MainParent;
        /// <summary>
        /// Receives the readout header through ShowReal and the cursor values through its Values
        /// property.
        /// </summary>
        FrmSerial SecondParent;
        /// <summary>
        /// form2 must be an FrmSerial: otherwise the cast gives null and the event subscription
        /// below throws NullReferenceException. Loading and resetting are driven by SecondParent's
        /// This_LoadC and This_ResetC events, not by buttons on this form.
        /// </summary>
        public FrmCompareChart(Form form1,Form form2)
        {
            InitializeComponent();
            // Detaches the series created in InitializeComponent from any data source before the
            // first load.
            BindDataSource(false);
            MainParent = form1 as FrmMain;
            SecondParent = form2 as FrmSerial; 
            SecondParent.This_ResetC += BtnReset_Click;
            SecondParent.This_LoadC += BtnLoad_Click;
            //委托
            filenameevent += SecondParent.filenamedis;
        }
        private void FrmCompareChart_Load(object sender, EventArgs e)
        {
            Log.Debug("FrmCompareChart Load");
        }
         
        private void IbZoom_Click(object sender, EventArgs e)
        {
            DoZoom();
        }
        /// <summary>
        /// Undoes any zoom or scroll. Zero minimum and maximum with Automatic on let the chart
        /// recompute the bottom range from the data, the increment goes back to one sample, then
        /// InitAxes does the same for the left axis and Refresh redraws.
        /// </summary>
        void DoZoom()
        {
            chart.Axes.Bottom.Maximum = 0;
            chart.Axes.Bottom.Minimum = 0;
            chart.Axes.Bottom.MinAxisIncrement = 1;
            chart.Axes.Bottom.Increment = 1;

            chart.Axes.Bottom.Automatic = true;
            chart.Axes.Bottom.AutomaticMinimum = true;
            chart.Axes.Bottom.AutomaticMaximum = true;
            InitAxes();
            chart.Refresh();
        }
        private void BtnLoad_Click(object sender, EventArgs e)
        {
            // The handler hangs on SecondParent's load event, so it does nothing while this form
            // is hidden or already disposed.
            if (Visible && !IsDisposed)
            {
                // Cleared before the dialog opens; GoLoad sets it again once a load actually
                // starts.
                IsLoad = false;
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Filter = "All Record files (*.csv; *.dat, *.udat, *.cdat)|*.csv;*.dat;*.udat;*.cdat|Excel files (*.csv)|*.csv|DATALINK files (*.dat)|*.dat|DATALINK files (*.udat)|*.udat|DATALINK files (*.cdat)|*.cdat",
                    FilterIndex = 0,
                    RestoreDirectory = true,
                    Title = "载入数据记录",
                    Multiselect = true //选择多个文件
                };
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Sorts the chosen paths with the default string comparer, so files are parsed
                    // in name order.
                    Array.Sort(openFileDialog.FileNames);//按时间排序
                    // Total bytes of all chosen files. More than 12,000,000 is rejected before
                    // anything is cleared: three files of 5,000,000 bytes sum to 15,000,000 and
                    // nothing loads.
                    long num = 0;//文件总大小，限制10M
                    //如果大于10M，弹框提示
                    for (int i = 0; i < openFileDialog.FileNames.Length; i++)
                    {
                        // Opened with FileShare.ReadWrite so a file that another process still
                        // holds open for writing can be measured.
                        FileStream fileStream = new FileStream(openFileDialog.FileNames[i], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        num += fileStream.Length;
                        fileStream.Close();
                    }
                    if (num > 12000000)
                    {
                        MsgBox.Show(MainParent, "载入文件大于10M，请减少后重试", "温馨提示");
                        return;
                    }
                    //加载选择文件类型判断
                    if (openFileDialog.FileNames.Length == 1)
                    {
                        // A single chosen file below 1100 bytes is rejected; when several files
                        // are chosen there is no minimum per file.
                        FileStream fileStream = new FileStream(openFileDialog.FileNames[0], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        if (fileStream.Length < 1100)
                        {
                            MsgBox.Show(MainParent, "加載的1KB数据无效", "温馨提示");
                            fileStream.Close();
                            return;
                        }
                        fileStream.Close();
                    }
                    //把加载的记录传给主窗口显示
                    filenameevent?.Invoke(this, new filenameevent() { filenames = openFileDialog.FileNames, num = 3 });

                    // The previous load's series, radio buttons, channel checkboxes and lists are
                    // cleared before GoLoad. The parsers only append to IdList, DataList and
                    // chart.Series, so this keeps index 0 as the first channel of the new load.
                    DefaultMember = "Rpm";
                    //初始化
                    InitSeries();
                    InitTypeControls();
                    InitControlsPanel();
                    InitChannelData();
                    //判断加载格式是否对应
                    GoLoad(openFileDialog.FileNames);
                }
            }
        }

        /// <summary>
        /// Picks a parser from the first file's extension and runs it behind the waiting dialog.
        /// For .dat, .udat and .cdat every other file must carry exactly the same extension text;
        /// that comparison is case-sensitive, so "a.dat" with "b.DAT" is rejected. CSV selections
        /// are not cross-checked.
        /// </summary>
        void GoLoad(string[] fileNames)
        {
            // Re-enters itself on the UI thread when called from another thread, since the dialogs
            // and chart calls below need that thread.
            if (InvokeRequired)
            {
                Invoke(new DelegateGoLoad(GoLoad), fileNames);
            }
            else
            {
                //判断加载格式是否对应
                string extentionName = fileNames[0].Substring(fileNames[0].LastIndexOf(".") + 1,
                            fileNames[0].Length - fileNames[0].LastIndexOf(".") - 1);

                //是否加载相同格式文件，文件格式不对应
                if (extentionName.ToLower().Equals("cdat") || extentionName.ToLower().Equals("udat") ||
                    extentionName.ToLower().Equals("dat"))
                {
                    if (fileNames.Length != 1)
                    {
                        for (int i = 1; i < fileNames.Length; i++)
                        {
                            string extName = fileNames[i].Substring(fileNames[i].LastIndexOf(".") + 1,
                                fileNames[i].Length - fileNames[i].LastIndexOf(".") - 1);
                            if (extName != extentionName)
                            {
                                MsgBox.Show(MainParent, "文件载入格式不对，请检查载入文件", "温馨提示");
                                return;
                            }
                        }
                    }
                }
                // Both axes go back to automatic before parsing, so new data is not shown in the
                // previous zoom window.
                DoZoom();
                // Set before the type dispatch, so it stays true even when FrmInput is cancelled
                // or the extension is unknown.
                IsLoad = true;
                if (extentionName.ToLower().Equals("csv"))
                {
                    // Type 0 selects LoadFromExcel, which reads only fileNames[0].
                    ShowWaiting(0, fileNames);
                }
                else if (extentionName.ToLower().Equals("dat") || extentionName.ToLower().Equals("udat"))
                {
                    // Asks for pole count and ratio before a binary load, because they divide
                    // every speed parsed from these files; cancelling returns with nothing parsed.
                    FrmInput frmInput = new FrmInput
                    {
                        Owner = MainParent,
                        ShowInTaskbar = false,
                        StartPosition = FormStartPosition.CenterParent
                    };
                    if (frmInput.ShowDialog() == DialogResult.OK)
                    {
                        MotorPloes = frmInput.Ploes;
                        GearRatio = frmInput.Ratio;
                        // Type 1 selects LoadFromUDat for both .dat and .udat.
                        ShowWaiting(1, fileNames);
                    }
                    else
                    {
                        return;
                    }
                }
                else if (extentionName.ToLower().Equals("cdat"))
                {
                    FrmInput frmInput = new FrmInput
                    {
                        Owner = MainParent,
                        ShowInTaskbar = false,
                        StartPosition = FormStartPosition.CenterParent
                    };
                    if (frmInput.ShowDialog() == DialogResult.OK)
                    {
                        MotorPloes = frmInput.Ploes;
                        GearRatio = frmInput.Ratio;
                        // Type 2 selects LoadFromCDat.
                        ShowWaiting(2, fileNames);
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    MsgBox.Show(MainParent, "载入格式不对，请检查载入文件", "温馨提示");
                }
            }
        }

        /// <summary>
        /// Runs on SecondParent's reset event: undoes the zoom, removes all series, the dynamic
        /// radio buttons and channel checkboxes, empties the lists and recalculates the left axis
        /// inside a chart layout suspension. IsLoad keeps its value.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                DoZoom();
                //重置图表
                chart.SuspendLayout();
                InitSeries();
                InitTypeControls();
                InitControlsPanel();
                InitChannelData();

                InitAxes();
                chart.ResumeLayout();
                chart.PerformLayout();
            }
        }

        /// <summary>
        /// Runs one of the three loaders on a BackgroundWorker with obj, the path array, as its
        /// argument, and shows WaitingBox modally over the chart's top-level form. The worker
        /// starts before the dialog is created. Any dialog result other than OK shows WaitingBox's
        /// Message, or the generic failure text when Message is empty.
        /// </summary>
        void ShowWaiting(int type, object obj)
        {
            // Cancellation has to be enabled because each loader polls CancellationPending and
            // then sets e.Cancel.
            BackgroundWorker worker = new BackgroundWorker() { WorkerSupportsCancellation = true };
            // 1 and 2 are the binary loaders; every other value, including the 0 passed for CSV,
            // falls to LoadFromExcel.
            switch (type)
            {
                case 1:
                    worker.DoWork += LoadFromUDat;
                    break;
                case 2:
                    worker.DoWork += LoadFromCDat;
                    break;
                default:
                    worker.DoWork += LoadFromExcel;
                    break;
            }
            worker.RunWorkerAsync(obj);
            WaitingBox frmWait = new WaitingBox(worker,1000)
            {
                Owner = (Form)this.chart.TopLevelControl,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            };
            if (frmWait.ShowDialog(this) != DialogResult.OK)
            {
                MsgBox.Show(MainParent, frmWait.Message.Equals("") ? "加载失败" : frmWait.Message, "温馨提示");
            }
        }

        /// <summary>
        /// Runs action on the UI thread after delayms without blocking the caller: a new thread
        /// sleeps, then posts the action with BeginInvoke and ends. The form's handle must exist
        /// when the sleep ends.
        /// </summary>
        public void DelayDo(int delayms, Action action)
        {
            Thread thread = new Thread(() =>
            {
                Thread.Sleep(delayms);
                this.BeginInvoke(new DelegateVoid(action));
            });
            thread.Start();
        }

        /// <summary>
        /// Sends the readout header to SecondParent for the listed modes: a packet-number column,
        /// then one "ID n" column per IdList entry. Any other CurrentMode leaves SecondParent
        /// unchanged.
        /// </summary>
        void ShowReal()
        {
            switch (CurrentMode)
            {
                case (int)FrameLength.HW_STAND:
                case (int)FrameLength.HW_CAN:
                case (int)FrameLength.HARWAR_STAND:
                case (int)FrameLength.HW_CAN_IN_OUT:
                case (int)FrameLength.HW_M10V1:
                case (int)FrameLength.HW_CAN_BRUSH:
                    SecondParent.ShowReal(3);
                    SecondParent.DeleteAllItem();
                    SecondParent.AddItem("包号");
                    // Columns follow IdList order, the same order CursorTool_Change fills values,
                    // so column i + 1 belongs to IdList[i].
                    for (int i = 0; i < IdList.Count; i++)
                    {
                        SecondParent.AddItem("ID " + IdList[i]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the type radio buttons for CurrentMode after InitTypeControls removes the old
        /// ones. The first TablePanel row gets 90 pixels, or 45 in the two modes that check Width
        /// when the form is wider than 1385 pixels. Each button's index i goes to
        /// ChartUtils.GetRadioButton, and its CheckedChanged goes to Series_CheckedChanged. An
        /// unlisted mode leaves only the label, so callers reading TypePanel.Controls[1] would find
        /// no button there.
        /// </summary>
        void InitMember()
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_InitMember(InitMember));
            }
            else
            {
                InitTypeControls();
                switch (CurrentMode)
                {
                    case (int)FrameLength.HW_STAND:
                        TablePanel.RowStyles[0].Height = 90f;
                        for (int i = 0; i < ChartUtils.HW_STAND_NAME.Length - 1; i++)
                        {
                            RadioButton rb = ChartUtils.GetRadioButton(CurrentMode, i);
                            rb.CheckedChanged += Series_CheckedChanged;
                            TypePanel.Controls.Add(rb);
                        }
                        break;
                    case (int)FrameLength.HW_CAN:
                    case (int)FrameLength.HW_CAN_IN_OUT:
                    case (int)FrameLength.HW_M10V1:
                        TablePanel.RowStyles[0].Height = 90f;
                        for (int i = 0; i < ChartUtils.HW_CAN_NAME.Length - 1; i++)
                        {
                            RadioButton rb = ChartUtils.GetRadioButton(CurrentMode, i);
                            rb.CheckedChanged += Series_CheckedChanged;
                            TypePanel.Controls.Add(rb);
                        }
                        break;
                    case (int)FrameLength.HW_CAN_BRUSH:
                        if (Width > 1385)
                        {
                            TablePanel.RowStyles[0].Height = 45f;
                        }
                        else
                        {
                            TablePanel.RowStyles[0].Height = 90f;
                        }
                        for (int i = 0; i < ChartUtils.HW_CAN_BRUSH_NAME.Length-2; i++)
                        {
                            RadioButton rb = ChartUtils.GetRadioButton(CurrentMode, i);
                            rb.CheckedChanged += Series_CheckedChanged;
                            TypePanel.Controls.Add(rb);
                        }
                        break;
                    case (int)FrameLength.HARWAR_STAND:
                        if (Width > 1385)
                        {
                            TablePanel.RowStyles[0].Height = 45f;
                        }
                        else
                        {
                            TablePanel.RowStyles[0].Height = 90f;
                        }
                        for (int i = 0; i < ChartUtils.HARWAR_STAND_NAME.Length - 1; i++)
                        {
                            RadioButton rb = ChartUtils.GetRadioButton(CurrentMode, i);
                            rb.CheckedChanged += Series_CheckedChanged;
                            TypePanel.Controls.Add(rb);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Parses fileNames[0] as CSV into Drone rows per channel on the worker thread. Headers
        /// decide the mode; the column count divided by the channel width (10, 10, 13 or 14 by
        /// mode) gives the channel count, and leftover columns are ignored, so 25 columns in a
        /// 10-wide layout give 2 channels. Control work is done through Invoke, and binding happens
        /// 500 ms later through DelayDo.
        /// </summary>
        void LoadFromExcel(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker currentBackgroundWorker = sender as BackgroundWorker;
            // Need cast to interal object
            string[] fileNames = (string[])e.Argument;

            //包装数据用的DataTable
            DataTable dtItem;

            #region 加载已存在的csv文件
            dtItem = FileUtils.OpenCSV(fileNames[0]);
            #endregion
            // An empty table, or one without columns, only shows the load-failed message on the UI
            // thread; the lists stay empty.
            if (dtItem.Rows.Count > 0)
            {
                if (dtItem.Columns.Count > 0)
                {
                    for (int i = 0; i < dtItem.Columns.Count; i++)
                    {
                        // The first header containing PPM/输入油门, 有刷状态 or X轴加速度 decides the mode and
                        // stops the scan. 电机温度 selects HW_CAN, and the scan continues.
                        if (dtItem.Columns[i].ColumnName.ToUpper().Contains("PPM")
                            || dtItem.Columns[i].ColumnName.Contains("输入油门"))
                        {
                            CurrentMode = (int)FrameLength.HW_STAND;
                            break;
                        }
                        else if (dtItem.Columns[i].ColumnName.Contains("有刷状态"))
                        {
                            CurrentMode = (int)FrameLength.HW_CAN_BRUSH;
                            break;
                        }
                        else if (dtItem.Columns[i].ColumnName.Contains("X轴加速度"))
                        {
                            CurrentMode = (int)FrameLength.HARWAR_STAND;
                            break;
                        }
                        else if(dtItem.Columns[i].ColumnName.Contains("电机温度"))
                        {
                            // HW_CAN stays only if no later header matches one of the three names
                            // that stop the scan.
                            CurrentMode = (int)FrameLength.HW_CAN;
                        }
                    }
                    // If no header matched, CurrentMode keeps its value from the previous load or
                    // its initial 1. A value with no case below adds no channels but still goes on
                    // to the UI setup.
                    switch (CurrentMode)
                    {
                        case (int)FrameLength.HW_STAND:
                            // Column j * 10 starts each channel, and its ID is the header with
                            // every non-digit run removed: "ID3" gives 3 and "ID1-2" gives 12. A
                            // header with no digits makes uint.Parse throw FormatException on the
                            // worker.
                            for (int j = 0; j < dtItem.Columns.Count / 10; j++)
                            {
                                DataList.Add(new ObservableCollection<Drone>());
                                //获取ID
                                string val = Regex.Replace(dtItem.Columns[j * 10].ColumnName, @"[^0-9]+", "");
                                IdList.Add(uint.Parse(val));
                            }
                            // The second header of the first channel sets the column order. When
                            // it names speed, columns 1, 2 and 3 go to the Drone in order;
                            // otherwise column 3 is passed first and columns 1 and 2 follow.
                            if (dtItem.Columns[1].ColumnName.Contains("转速")
                                || dtItem.Columns[1].ColumnName.Contains("RPM"))
                            {
                                // Row j becomes each Drone's first argument, so all channels of
                                // one CSV row share the same row number.
                                for (int j = 0; j < dtItem.Rows.Count; j++)
                                {
                                    // Checked once per row; a cancel sets e.Cancel and leaves the
                                    // rows parsed so far in DataList.
                                    if (currentBackgroundWorker.CancellationPending)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    for (int i = 0; i < dtItem.Columns.Count / 10; i++)
                                    {
                                        // A channel whose first column is empty in this row is
                                        // skipped, so its collection simply gets no entry for row
                                        // j.
                                        if (GetString(dtItem.Rows[j][i * 10]) == "")
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            // Column 0 is read as an int; the nine following
                                            // columns are each rounded to one decimal by
                                            // GetDouble.
                                            Drone drone = new Drone(j,
                                            GetInt(dtItem.Rows[j][i * 10]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 1]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 2]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 3]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 4]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 5]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 6]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 7]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 8]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 9])
                                        );
                                            // Channel i here is the i-th 10-column group, the same
                                            // order in which the header loop filled IdList.
                                            DataList[i].Add(drone);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < dtItem.Rows.Count; j++)
                                {
                                    if (currentBackgroundWorker.CancellationPending)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    for (int i = 0; i < dtItem.Columns.Count / 10; i++)
                                    {
                                        if (GetString(dtItem.Rows[j][i * 10]) == "")
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            Drone drone = new Drone(j,
                                            GetInt(dtItem.Rows[j][i * 10]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 3]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 1]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 2]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 4]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 5]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 6]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 7]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 8]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 9])
                                        );
                                            DataList[i].Add(drone);
                                        }
                                    }
                                }
                            }
                            break;
                        case (int)FrameLength.HW_CAN:
                            for (int j = 0; j < dtItem.Columns.Count / 10; j++)
                            {
                                DataList.Add(new ObservableCollection<Drone>());
                                //获取ID
                                string val = Regex.Replace(dtItem.Columns[j * 10].ColumnName, @"[^0-9]+", "");
                                IdList.Add(uint.Parse(val));
                            }
                            for (int j = 0; j < dtItem.Rows.Count; j++)
                            {
                                if (currentBackgroundWorker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                for (int i = 0; i < dtItem.Columns.Count / 10; i++)
                                {
                                    // In this layout column 0 is used only for the ID header: a
                                    // row is skipped when column 1 is empty, and columns 1 to 9
                                    // are passed.
                                    if (GetString(dtItem.Rows[j][i * 10 + 1]) == "")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        Drone drone = new Drone(j,
                                            GetDouble(dtItem.Rows[j][i * 10 + 1]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 2]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 3]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 4]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 5]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 6]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 7]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 8]),
                                            GetDouble(dtItem.Rows[j][i * 10 + 9])
                                        );
                                        DataList[i].Add(drone);
                                    }
                                }
                            }
                            break;
                        case (int)FrameLength.HW_CAN_BRUSH:
                            // 13 columns per channel; column 12 is passed as text through
                            // GetString rather than as a number.
                            for (int j = 0; j < dtItem.Columns.Count / 13; j++)
                            {
                                DataList.Add(new ObservableCollection<Drone>());
                                //获取ID
                                string val = Regex.Replace(dtItem.Columns[j * 13].ColumnName, @"[^0-9]+", "");
                                IdList.Add(uint.Parse(val));
                            }
                            for (int j = 0; j < dtItem.Rows.Count; j++)
                            {
                                if (currentBackgroundWorker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                for (int i = 0; i < dtItem.Columns.Count / 13; i++)
                                {
                                    if (GetString(dtItem.Rows[j][i * 13 + 1]) == "")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        Drone drone = new Drone(j,
                                            GetDouble(dtItem.Rows[j][i * 13 + 1]),
                                            GetDouble(dtItem.Rows[j][i * 13 + 2]),
                                            GetDouble(dtItem.Rows[j][i * 13 + 3]),
                                            GetDouble(dtItem.Rows[j][i * 13 + 4]),
                                            GetDouble(dtItem.Rows[j][i * 13 + 5]),
                                            GetDouble(dtItem.Rows[j][i * 13 + 6]),
                                            GetDouble(dtItem.Rows[j][i * 13 + 7]),
                                            GetDouble(dtItem.Rows[j][i * 13 + 8]),
                                            GetDouble(dtItem.Rows[j][i * 13 + 9]),
                                            GetDouble(dtItem.Rows[j][i * 13 + 10]),
                                            GetDouble(dtItem.Rows[j][i * 13 + 11]),
                                            GetString(dtItem.Rows[j][i * 13 + 12])
                                        );
                                        DataList[i].Add(drone);
                                    }
                                }
                            }
                            break;
                        case (int)FrameLength.HARWAR_STAND:
                            // 14 columns per channel, with columns 1 to 13 all passed as numbers.
                            for (int j = 0; j < dtItem.Columns.Count / 14; j++)
                            {
                                DataList.Add(new ObservableCollection<Drone>());
                                //获取ID
                                string val = Regex.Replace(dtItem.Columns[j * 14].ColumnName, @"[^0-9]+", "");
                                IdList.Add(uint.Parse(val));
                            }
                            for (int j = 0; j < dtItem.Rows.Count; j++)
                            {
                                if (currentBackgroundWorker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                for (int i = 0; i < dtItem.Columns.Count / 14; i++)
                                {
                                    if (GetString(dtItem.Rows[j][i * 14 + 1]) == "")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        Drone drone = new Drone(j,
                                            GetDouble(dtItem.Rows[j][i * 14 + 1]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 2]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 3]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 4]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 5]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 6]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 7]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 8]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 9]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 10]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 11]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 12]),
                                            GetDouble(dtItem.Rows[j][i * 14 + 13])
                                        );
                                        DataList[i].Add(drone);
                                    }
                                }
                            }
                            break;
                    }

                    // Everything that touches controls runs on the UI thread. ShowReal sends the
                    // header, InitMember builds the radio buttons, then one FastLine and one
                    // checked channel checkbox per ID are added in IdList order, so series i,
                    // DataList[i] and the checkbox line up; ChartUtils.Colors[i] gives series and
                    // checkbox the same colour.
                    Invoke(new Action(() =>
                    {
                        //显示通道
                        ShowReal();
                        InitMember();
                        //初始化图表
                        for (int i = 0; i < IdList.Count; i++)
                        {
                            Steema.TeeChart.Styles.FastLine fastLine = new Steema.TeeChart.Styles.FastLine()
                            {
                                Title = "通道" + IdList[i],
                            };
                            fastLine.XValues.DataMember = "No";
                            fastLine.YValues.DataMember = DefaultMember;
                            fastLine.LinePen.Width = 2;
                            fastLine.Color = ChartUtils.Colors[i];
                            chart.Series.Add(fastLine);

                            //显示按钮
                            CheckBox cb = new CheckBox
                            {
                                Checked = true,
                                Text = "ID " + IdList[i],
                                Tag = IdList[i],
                                ForeColor = fastLine.Color
                            };
                            cb.CheckedChanged += Channel_CheckedChanged;
                            ControlsPanel.Controls.Add(cb);
                        }
                    }));
                    // Only suspends chart layout; binding waits for ChartEndUpdate in the delayed
                    // action below.
                    ChartBeginUpdate();
                    // Runs 500 ms later on the UI thread. The first radio button after label12, at
                    // index 1, picks the plotted member, then BindDataDetail, InitAxes and
                    // ChartEndUpdate(true) attach each DataList collection to its series.
                    DelayDo(500, new Action(() =>
                    {
                        //解决进度条遮住问题
                        TbMove.Focus();
                        //获取当前单选按钮显示图标
                        RadioButton rb = TypePanel.Controls[1] as RadioButton;
                        // Each radio button's Tag holds its line type number.
                        CurrentLineType = Convert.ToInt32(rb.Tag);

                        Log.Debug("UDAT 当前折线类型: " + CurrentLineType.ToString());
                        BindDataDetail();
                        InitAxes();
                        ChartEndUpdate(true);
                    }));
                }
                else
                {
                    Invoke(new Action(() =>
                    {
                        MsgBox.Show(MainParent, "载入失败，请检查载入文件内容是否符合载入条件", "温馨提示");
                    }));
                }
            }
            else
            {
                Invoke(new Action(() =>
                {
                    MsgBox.Show(MainParent, "载入失败，请检查载入文件内容是否符合载入条件", "温馨提示");
                }));
            }

        }

        /// <summary>
        /// Reads .dat/.udat files as fixed 160-byte blocks and passes each to ParseUartBuf. The
        /// first file above 160 bytes creates eight channels with IDs 1 to 8 in one UI call,
        /// whatever the file holds, and every block fills DataList[0..7]. Files of 160 bytes or
        /// less are skipped. CurrentMode is set to HW_STAND for the UI, while ParseUartBuf picks
        /// each block's layout from buf[2] without changing CurrentMode.
        /// </summary>
        void LoadFromUDat(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Need cast to interal object
            string[] fileNames = (string[])e.Argument;

            #region 加载已存在的udat文件
            try
            {
                // Captured by the Invoke lambda, so the eight channels are created once across all
                // files, not once per file.
                int isload = 0;
                for (int i = 0; i < fileNames.Length; i++)
                {
                    FileStream fileStream = new FileStream(fileNames[i], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    if (fileStream.Length > 160)
                    {
                        CurrentLineType = 0;
                        CurrentMode = (int)FrameLength.HW_STAND;
                        Invoke(new Action(() =>
                        {
                            //初始化电机通道
                            if (isload == 0)
                            {
                                isload = 1;
                                // IDs 1 to 8 and colours Colors[0..7] match the eight fixed record
                                // offsets that ParseUartBuf reads.
                                for (int j = 0; j < 8; j++)
                                {

                                    CountList.Add(0);
                                    IdList.Add(Convert.ToUInt32(j + 1));
                                    DataList.Add(new ObservableCollection<Drone>());

                                    Steema.TeeChart.Styles.FastLine fastLine = new Steema.TeeChart.Styles.FastLine()
                                    {
                                        Title = "通道" + (j + 1)
                                    };
                                    fastLine.XValues.DataMember = "No";
                                    fastLine.YValues.DataMember = DefaultMember;
                                    fastLine.LinePen.Width = 2;
                                    fastLine.Color = ChartUtils.Colors[j];
                                    chart.Series.Add(fastLine);

                                    CheckBox cb = new CheckBox
                                    {
                                        Checked = true,
                                        Text = "ID " + (j + 1),
                                        Tag = Convert.ToUInt32(j + 1),
                                        ForeColor = fastLine.Color
                                    };
                                    cb.CheckedChanged += Channel_CheckedChanged;
                                    ControlsPanel.Controls.Add(cb);
                                }
                                //实时值列表
                                InitMember();
                                //显示实时值列表表头
                                ShowReal();
                            }
                        }));
                        ChartBeginUpdate();
                        //搜索帧尾
                        for (int j = 0; j < fileStream.Length; j++)
                        {
                            // Scans byte by byte for the first 155. After ReadByte the position is
                            // j + 1, so Seek(j) steps back and the matched byte becomes buf[0] of
                            // the first block. With no match the stream stays at its end, and the
                            // first read below returns zero and throws.
                            if (fileStream.ReadByte() == 155)
                            {
                                fileStream.Seek(j, SeekOrigin.Begin);
                                break;
                            }
                        }

                        byte[] tempBuf = new byte[160];
                        int startIndex = 0;
                        int size = tempBuf.Length;
                        // totalSize counts the whole file, including bytes skipped by the search,
                        // and the loop stops once fewer than 160 remain: a 1000-byte file matched
                        // at byte 0 yields six blocks (960 bytes) and leaves the last 40 unread.
                        // GetInt throws OverflowException for a length above int.MaxValue.
                        int totalSize = GetInt(fileStream.Length);
                        int totalRead = 0;
                        while (totalSize > 0)
                        {
                            //等UI界面的操作完成
                            Application.DoEvents();

                            // Cancellation is polled once per block; rows already parsed stay in
                            // DataList.
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // A zero-byte read throws EndOfStreamException, which the catch below
                            // passes on to the worker.
                            int realReadSize = fileStream.Read(tempBuf, startIndex, size);
                            if (realReadSize <= 0)
                            {
                                throw new EndOfStreamException($"文件读取到{realReadSize}失败！");
                            }
                            // ParseUartBuf marshals itself with Invoke, which waits, so each block
                            // is fully parsed on the UI thread before the next is read.
                            ParseUartBuf(tempBuf);
                            totalSize -= realReadSize;
                            totalRead += realReadSize;
                            if (totalSize < 160)
                                break;
                        }
                        fileStream.Close();
                    }
                    else
                    {
                        fileStream.Close();
                    }
                }

                // After all files, back on the UI thread: rebuilds radio buttons and header, takes
                // the first radio button's line type, binds each DataList collection to its series
                // and rescales the left axis.
                Invoke(new Action(() =>
                {
                    //解决进度条遮住问题
                    TbMove.Focus();
                    InitMember();
                    //显示实时值列表表头
                    ShowReal();
                    //获取当前单选按钮显示图标
                    RadioButton rb = TypePanel.Controls[1] as RadioButton;
                    CurrentLineType = Convert.ToInt32(rb.Tag);
                    Log.Debug("UDAT 当前折线类型: " + CurrentLineType.ToString());
                    BindDataDetail();
                    InitAxes();
                    ChartEndUpdate(true);
                }));
            }
            catch (Exception)
            {
                // Rethrows unchanged, so the BackgroundWorker receives the exception and reports
                // it as the completion error.
                throw;
            }
            #endregion
        }

        /// <summary>
        /// Reads .cdat files as 16-byte CAN frames and passes each to ParseCanBuf, which discovers
        /// channels and the mode from the frames themselves; no channels exist beforehand. Files of
        /// 16 bytes or less are skipped, and CurrentMode goes back to HW_STAND at the start of each
        /// file until frames set it again.
        /// </summary>
        void LoadFromCDat(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Need cast to interal object
            string[] fileNames = (string[])e.Argument;
            #region 加载已存在的cdat文件
            try
            {
                for (int i = 0; i < fileNames.Length; i++)
                {
                    FileStream fileStream = new FileStream(fileNames[i], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    if (fileStream.Length > 16)
                    {
                        CurrentLineType = 0;
                        CurrentMode = (int)FrameLength.HW_STAND;
                        ChartBeginUpdate();
                        //搜索帧头
                        for (int j = 0; j < fileStream.Length; j++)
                        {
                            // 241 is 0xF1, the first byte ParseCanBuf requires. The scan stops at
                            // the first one, and the Seek puts it at buf[0] of the first read, so
                            // the 16-byte reads stay on frame boundaries as long as frames follow
                            // each other without gaps.
                            if (fileStream.ReadByte() == 241)
                            {
                                fileStream.Seek(j, SeekOrigin.Begin);
                                break;
                            }
                        }

                        byte[] tempBuf = new byte[16];
                        int startIndex = 0;
                        int size = tempBuf.Length;
                        // Reading stops at end of stream or once fewer than 33 bytes of the file
                        // length remain, and totalSize includes skipped bytes. A 100-byte file
                        // aligned at 0 leaves 84, 68, 52, 36 and then 20, so five frames are
                        // parsed and the last 20 bytes are skipped.
                        int totalSize = GetInt(fileStream.Length);
                        int totalRead = 0;
                        while (totalSize > 0)
                        {
                            //等UI界面的操作完成
                            Application.DoEvents();

                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // Unlike the UART loader, a zero-byte read ends the file quietly
                            // instead of throwing.
                            int realReadSize = fileStream.Read(tempBuf, startIndex, size);
                            if (realReadSize == 0)
                                break;
                            if (realReadSize < 0)
                            {
                                throw new EndOfStreamException($"文件读取到{realReadSize}失败！");
                            }
                            ParseCanBuf(tempBuf);
                            totalSize -= realReadSize;
                            totalRead += realReadSize;
                            if (totalSize < 33)
                                break;
                        }
                        fileStream.Close();
                    }
                    else
                    {
                        fileStream.Close();
                    }
                }

                // Same UI finish as the UART loader, using whatever CurrentMode the last frames
                // set.
                Invoke(new Action(() =>
                {
                    //解决进度条遮住问题
                    TbMove.Focus();
                    InitMember();
                    //显示实时值列表表头
                    ShowReal();
                    //获取当前单选按钮显示图标
                    RadioButton rb = TypePanel.Controls[1] as RadioButton;
                    CurrentLineType = Convert.ToInt32(rb.Tag);
                    Log.Debug("UDAT 当前折线类型: " + CurrentLineType.ToString());
                    BindDataDetail();
                    InitAxes();
                    ChartEndUpdate(true);
                }));
            }
            catch (Exception)
            {
                throw;
            }
            #endregion
        }

        /// <summary>
        /// DBNull, which DataTable cells hold for missing values, becomes the empty string; other
        /// values go through Convert.ToString. A null reference throws on GetType.
        /// </summary>
        string GetString(object value)
        {
            return value.GetType() == typeof(DBNull) ? "" :
                    Convert.ToString(value);
        }
        /// <summary>
        /// DBNull gives 0; any other value must convert to int, or Convert.ToInt32 throws, for
        /// instance on a long above int.MaxValue.
        /// </summary>
        int GetInt(object value)
        {
            return value.GetType() == typeof(DBNull) ? 0 :
                    Convert.ToInt32(value);
        }

        /// <summary>
        /// Rounds to one decimal by formatting with "N1" and parsing back in the current culture:
        /// 12.36 becomes "12.4" and then 12.4. Group separators such as in "1,234.6" are accepted
        /// when parsing back. DBNull gives 0. The binary parsers call it on computed doubles only
        /// for this rounding.
        /// </summary>
        double GetDouble(object value)
        {
            return value.GetType() == typeof(DBNull) ? 0 :
                Convert.ToDouble(String.Format("{0:N1}", Convert.ToDouble(value)));
        }

        /// <summary>
        /// Puts the left axis back on an automatic range and makes it recompute range and pixel
        /// positions now, so a new Y member or new data is scaled at once rather than keeping the
        /// previous range.
        /// </summary>
        void InitAxes()
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_InitAxes(InitAxes));
            }
            else
            {
                chart.Axes.Left.AutomaticMinimum = true;
                chart.Axes.Left.AutomaticMaximum = true;
                chart.Axes.Left.Automatic = true;
                chart.Axes.Left.Invalidate();
                chart.Axes.Left.InternalCalcRange();
                chart.Axes.Left.SetCalcPosValue();
            }
        }



        /// <summary>
        /// Removes every TypePanel control except index 0, the label12 caption, walking backwards
        /// so the remaining indexes stay valid while removing.
        /// </summary>
        void InitTypeControls()
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_InitTypeControls(InitTypeControls));
            }
            else
            {
                for (int i = TypePanel.Controls.Count - 1; i > 0; i--)
                {
                    TypePanel.Controls.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Removes every ControlsPanel control after the first two, TbMove and IbZoom, dropping the
        /// channel checkboxes of the last load.
        /// </summary>
        void InitControlsPanel()
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_InitControlsPanel(InitControlsPanel));
            }
            else
            {
                for (int i = ControlsPanel.Controls.Count - 1; i > 1; i--)
                {
                    ControlsPanel.Controls.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Empties the per-channel lists together, so IdList, CountList, DataList and the cached
        /// payload lists restart at index 0 in step; series are removed separately by InitSeries.
        /// </summary>
        void InitChannelData()
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_InitChannelData(InitControlsPanel));
            }
            else
            {
                MsgList.Clear();
                Msg2List.Clear();
                Msg3List.Clear();
                D2List.Clear();
                D3List.Clear();
                D4List.Clear();
                CountList.Clear();
                IdList.Clear();
                DataList.Clear();
            }
        }

        /// <summary>
        /// Removes every series, including the one from InitializeComponent that the cursor tool
        /// was set to follow.
        /// </summary>
        void InitSeries()
        {
            chart.Series.Clear();
        }

        /// <summary>
        /// Only suspends the chart's layout; ChartEndUpdate resumes it.
        /// </summary>
        void ChartBeginUpdate()
        {
            //等待列表显示数据完毕，在显示图表，防止通道多时图表显示慢
            chart.SuspendLayout();
        }

        /// <summary>
        /// With NeedBind, binds DataList to the series, or detaches them when DataList is empty,
        /// before resuming layout.
        /// </summary>
        void ChartEndUpdate(bool NeedBind)
        {
            if (NeedBind)
            {
                //正常绑定数据源
                BindDataSource(DataList.Count > 0);
            }
            chart.ResumeLayout();
        }

        /// <summary>
        /// With data, series i is linked to DataList[i] purely by position, so chart.Series and
        /// DataList must be built in the same order and counts must match. Without data every
        /// series is cast to FastLine and its source cleared.
        /// </summary>
        void BindDataSource(bool HasData)
        {
            if (HasData)
            {
                for (int i = 0; i < DataList.Count; i++)
                {
                    chart[i].DataSource = DataList[i];
                }
            }
            else
            {
                foreach (FastLine fastLine in chart.Series)
                {
                    fastLine.DataSource = null;

                }
            }
        }

        /// <summary>
        /// Maps the selected line type to a Drone member name from the ChartUtils array for
        /// CurrentMode, one position up: CurrentLineType 0 reads element 1, 3 reads element 4.
        /// Setting YValues.DataMember on every series then switches what all channels plot. An
        /// unlisted mode keeps the previous DefaultMember.
        /// </summary>
        void BindDataDetail()
        {
            switch (CurrentMode)
            {
                case (int)FrameLength.HW_STAND:
                    DefaultMember = ChartUtils.HW_STAND_MEMBER[CurrentLineType + 1];
                    break;
                case (int)FrameLength.HW_CAN:
                case (int)FrameLength.HW_CAN_IN_OUT:
                case (int)FrameLength.HW_M10V1:
                    DefaultMember = ChartUtils.HW_CAN_MEMBER[CurrentLineType + 1];
                    break;
                case (int)FrameLength.HW_CAN_BRUSH:
                    DefaultMember = ChartUtils.HW_CAN_BRUSH_MEMBER[CurrentLineType + 1];
                    break;
                case (int)FrameLength.HARWAR_STAND:
                    DefaultMember = ChartUtils.HARWAR_STAND_MEMBER[CurrentLineType + 1];
                    break;
            }
            foreach (FastLine fastLine in chart.Series)
            {
                fastLine.YValues.DataMember = DefaultMember;
            }
        }

        /// <summary>
        /// Decodes one 160-byte UART block holding eight channel records into one Drone per
        /// channel, appended to DataList[0..7]. It runs on the UI thread through Invoke, drops the
        /// block when IsBusy is set or the checksum differs, and picks the formulas by buf[2],
        /// treating unknown values like HW_STAND. An exception is shown in a message box, and
        /// records already appended for this block stay in DataList.
        /// </summary>
        void ParseUartBuf(byte[] buf)
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_ParseUartBuf(ParseUartBuf), buf);
            }
            else
            {
                if (IsBusy)
                {
                    return;
                }
                try
                {
                    #region 解析UartBuf
                    //电机信息
                    int[] pos = { 7, 26, 45, 64, 83, 102, 121, 140 };
                    // pos holds each channel record's start, 19 bytes apart: a record has a 2-byte
                    // ID at pos and fields from pos + 2 to pos + 17, so the last record ends at
                    // byte 157, just before the checksum.
                    double ppm = 0;
                    double pwm = 0;
                    double inputwork = 0;
                    double volt = 0;
                    double temp = 0;
                    double mospercent = 0;
                    double cappercent = 0;
                    double motortemp = 0;
                    double status = 0;

                    // Id is reused for all eight records and only its bytes 0 and 1 are written,
                    // so bytes 2 and 3 stay zero and BitConverter.ToInt32 yields a 16-bit value.
                    byte[] Id = new byte[0x04];

                    byte[] Ppm = new byte[0x02];
                    byte[] Pwm = new byte[0x02];
                    byte[] Ic = new byte[0x02];
                    byte[] Vc = new byte[0x02];
                    byte[] T = new byte[0x02];
                    byte[] Mospercent = new byte[0x02];
                    byte[] Cappercent = new byte[0x02];
                    byte[] motorTemp = new byte[0x02];
                    byte[] sta = new byte[0x02];

                    // The block's last two bytes are its checksum; CRC.GetKey over bytes 0 to 157
                    // must equal them, otherwise the block is logged and dropped.
                    byte[] bcrc = new byte[0x02];
                    byte[] buf_ = new byte[158];
                    Buffer.BlockCopy(buf, 158, bcrc, 0, 0x02);
                    Buffer.BlockCopy(buf, 0, buf_, 0, 158);
                    //校验码
                    byte[] crc_ = CRC.GetKey(buf_);
                    if (!CRC.ByteEquals(bcrc, crc_))
                    {
                        Log.Debug("uart校验错误");
                        return;
                    }
                    // buf[2] selects the record format; the cases differ in scaling and in whether
                    // the two temperature-ratio fields take one byte or two.
                    switch (buf[2])
                    {
                        #region 信号支持对应转速(CAN废弃)
                        case (int)FrameLength.HW_STAND:
                        default:
                            for (int i = 0; i < 8; i++)
                            {
                                //把4位长的ID转成2位长
                                byte[] bID = new byte[2];
                                // The two ID bytes are swapped before the copy: on a little-endian
                                // machine, stored bytes 01 02 become Id {02, 01, 0, 0}, which
                                // BitConverter reads as 0x0102 = 258.
                                Buffer.BlockCopy(buf, pos[i], bID, 0, 2);
                                Array.Reverse(bID);
                                Buffer.BlockCopy(bID, 0, Id, 0, 2);

                                // Field offsets within a record: +2 Ppm, +4 Pwm, +6 Ic, +8 Vc, +10
                                // T, +12 Mospercent, +14 and +15 the ratio bytes, +16 and +17
                                // status.
                                Buffer.BlockCopy(buf, pos[i] + 2, Ppm, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 4, Pwm, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 6, Ic, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 8, Vc, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 10, T, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 12, Mospercent, 0, 2);
                                // Only one byte is copied for each of these two fields, into index
                                // 1, so index 0 stays zero for the whole block.
                                Buffer.BlockCopy(buf, pos[i] + 14, Cappercent, 1, 1);
                                Buffer.BlockCopy(buf, pos[i] + 15, motorTemp, 1, 1);
                                Buffer.BlockCopy(buf, pos[i] + 16, sta, 0, 2);

                                // Speed comes from the Ic bytes read big-endian as a signed 16-bit
                                // value: Ic {01, F4} is 500, times 10 is 5000, and with 10 poles
                                // and ratio 1 this gives 500; Math.Abs drops any sign.
                                short tPpm = (short)(Ic[0] << 8 | Ic[1]);

                                // status is the two sta bytes big-endian, so {01, 02} gives 258.
                                status = sta[0] << 8 | sta[1];

                                ppm = Math.Abs(GetDouble(Math.Round(tPpm * 10.0) / (MotorPloes * GearRatio)));
                                pwm = GetDouble(Converter.BytesTofloat(Ppm) / 1024.0f * 100);
                                inputwork = GetDouble(Converter.BytesTofloat(Pwm) / 1024.0f * 100);
                                volt = GetDouble(Converter.BytesTofloat(Vc) / 10.0f);

                                // T {06, 40} is 1600 as a signed 16-bit value; 1600 / 64 = 25.0,
                                // kept at 25.0 by the round to tenths. A raw {FF, C0} is -64 and
                                // gives -1.0.
                                short tT = (short)(T[0] << 8 | T[1]);
                                //先转为double再除以64，否则整数相除结果为0
                                temp = GetDouble(Math.Round((tT / 64.0 * 10.0)) / 10.0);

                                // The MOS field uses the same 1/64 scaling and round to tenths as
                                // the temperature.
                                short tMos = (short)(Mospercent[0] << 8 | Mospercent[1]);
                                mospercent = GetDouble(Math.Round((tMos / 64.0 * 10.0)) / 10.0);

                                cappercent = GetDouble(100.0f * Converter.BytesTofloat(Cappercent) * 16 / (4096.0f - Converter.BytesTofloat(Cappercent) * 16));
                                motortemp = GetDouble(100.0f * Converter.BytesTofloat(motorTemp) * 16 / (4096.0f - Converter.BytesTofloat(motorTemp) * 16));

                                // Both loops look up a value in Tools.CL_Temperature as a falling
                                // table: the result is the last j where entry j is at least the
                                // value and entry j + 1 at most it. With entries 100, 80, 60 a
                                // value of 70 gives 1; a value outside the table gives 0. These
                                // indexes, not the ratios, go into the Drone.
                                double temp_ = 0;
                                double motortemp_ = 0;
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                {
                                    if (Tools.CL_Temperature[j] >= cappercent && Tools.CL_Temperature[j + 1] <= cappercent)
                                    {
                                        temp_ = j;
                                    }
                                }
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                {
                                    if (Tools.CL_Temperature[j] >= motortemp && Tools.CL_Temperature[j + 1] <= motortemp)
                                    {
                                        motortemp_ = j;
                                    }
                                }

                                // The Drone number is CountList[i], the rows already in this
                                // channel, and the increment after the add keeps it equal to
                                // DataList[i].Count.
                                Drone drone = new Drone(CountList[i], BitConverter.ToInt32(Id, 0), GetDouble(ppm), GetDouble(pwm), GetDouble(inputwork), GetDouble(volt),
                                    GetDouble(temp), GetDouble(mospercent), GetDouble(temp_), GetDouble(motortemp_), status);
                                DataList[i].Add(drone);
                                CountList[i]++;
                            }
                            break;
                        #endregion
                        #region M10V1
                        // M10V1 reads Ic through Converter.BytesToInt and uses 32768 instead of
                        // 1024 as the full scale of the two percentage fields; the motor
                        // temperature field goes to the Drone directly, with no table lookup.
                        case (int)FrameLength.HW_M10V1:
                            for (int i = 0; i < 8; i++)
                            {
                                //把4位长的ID转成2位长
                                byte[] bID = new byte[2];
                                Buffer.BlockCopy(buf, pos[i], bID, 0, 2);
                                Array.Reverse(bID);
                                Buffer.BlockCopy(bID, 0, Id, 0, 2);

                                Buffer.BlockCopy(buf, pos[i] + 2, Ppm, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 4, Pwm, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 6, Ic, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 8, Vc, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 10, T, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 12, Mospercent, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 14, Cappercent, 1, 1);
                                Buffer.BlockCopy(buf, pos[i] + 15, motorTemp, 1, 1);
                                Buffer.BlockCopy(buf, pos[i] + 16, sta, 0, 2);

                                status = sta[0] << 8 | sta[1];

                                ppm = GetDouble(Converter.BytesToInt(Ic) * 10) / (MotorPloes * GearRatio);
                                pwm = GetDouble(Converter.BytesTofloat(Ppm) / 32768.0f * 100.0f);
                                inputwork = GetDouble(Converter.BytesTofloat(Pwm) / 32768.0f * 100.0f);
                                volt = GetDouble(Converter.BytesTofloat(Vc) / 10.0f);

                                short tT = (short)(T[0] << 8 | T[1]);
                                temp = GetDouble(Math.Round((tT / 64.0 * 10.0)) / 10.0);

                                short tMos = (short)(Mospercent[0] << 8 | Mospercent[1]);
                                mospercent = GetDouble(Math.Round((tMos / 64.0 * 10.0)) / 10.0);

                                cappercent = GetDouble(100.0f * Converter.BytesTofloat(Cappercent) * 16 / (4096.0f - Converter.BytesTofloat(Cappercent) * 16));
                                motortemp = GetDouble(Converter.BytesToInt(motorTemp));

                                double temp_ = 0;
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                {
                                    if (Tools.CL_Temperature[j] >= cappercent && Tools.CL_Temperature[j + 1] <= cappercent)
                                    {
                                        temp_ = j;
                                    }
                                }

                                Drone drone = new Drone(CountList[i], BitConverter.ToInt32(Id, 0), GetDouble(ppm), GetDouble(pwm), GetDouble(inputwork), GetDouble(volt),
                                    GetDouble(temp), GetDouble(mospercent), GetDouble(temp_), GetDouble(motortemp), status);
                                DataList[i].Add(drone);
                                CountList[i]++;
                            }
                            break;
                        #endregion
                        #region VUAV匹配
                        // In this format each field takes two full bytes, speed is multiplied by
                        // 256 instead of 10, and voltage is scaled by 11 / 650. The temperature
                        // formula subtracts 85 and is clamped at 0 further down.
                        case (int)FrameLength.HARWAR_STAND:
                            for (int i = 0; i < 8; i++)
                            {
                                //把4位长的ID转成2位长
                                byte[] bID = new byte[2];
                                Buffer.BlockCopy(buf, pos[i], bID, 0, 2);
                                Array.Reverse(bID);
                                Buffer.BlockCopy(bID, 0, Id, 0, 2);

                                Buffer.BlockCopy(buf, pos[i] + 2, Ppm, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 4, Pwm, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 6, Ic, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 8, Vc, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 10, T, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 12, Mospercent, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 14, Cappercent, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 16, motorTemp, 0, 2);

                                status = sta[0] << 8 | sta[1];

                                ppm = GetDouble(Converter.BytesToInt(Ic) * 256) / (MotorPloes * GearRatio);
                                pwm = GetDouble(Converter.BytesTofloat(Ppm) / 10.0f);
                                inputwork = GetDouble(Converter.BytesTofloat(Pwm) / 10.0f);
                                volt = GetDouble(Converter.BytesTofloat(Vc) * 11 / 650);

                                temp = GetDouble(Converter.BytesTofloat(T) * 33 / 143 - 85);

                                mospercent = GetDouble(Converter.BytesTofloat(Mospercent));

                                cappercent = GetDouble(100.0f * Converter.BytesTofloat(Cappercent) / (4096.0f - Converter.BytesTofloat(Cappercent)));
                                motortemp = GetDouble(100.0f * Converter.BytesTofloat(motorTemp) / (4096.0f - Converter.BytesTofloat(motorTemp)));

                                double temp_ = 0;
                                double motortemp_ = 0;
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                {
                                    if (Tools.CL_Temperature[j] >= cappercent && Tools.CL_Temperature[j + 1] <= cappercent)
                                    {
                                        temp_ = j;
                                    }
                                }
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                {
                                    if (Tools.CL_Temperature[j] >= motortemp && Tools.CL_Temperature[j + 1] <= motortemp)
                                    {
                                        motortemp_ = j;
                                    }
                                }

                                // Negative temperatures are stored as 0.
                                if (temp < 0)
                                {
                                    temp = 0;
                                }
                                Drone drone = new Drone(CountList[i], BitConverter.ToInt32(Id, 0), GetDouble(ppm), GetDouble(pwm), GetDouble(inputwork), GetDouble(volt),
                                    GetDouble(temp), GetDouble(mospercent), GetDouble(temp_), GetDouble(motortemp_), status);
                                DataList[i].Add(drone);
                                CountList[i]++;
                            }
                            break;
                        #endregion
                        #region HW_CAN_IN_OUT
                        // Same field layout and speed and voltage scaling as the previous case;
                        // temperature is raw * 33 / 202 with no offset and no clamp.
                        case (int)FrameLength.HW_CAN_IN_OUT:
                            for (int i = 0; i < 8; i++)
                            {
                                //把4位长的ID转成2位长
                                byte[] bID = new byte[2];
                                Buffer.BlockCopy(buf, pos[i], bID, 0, 2);
                                Array.Reverse(bID);
                                Buffer.BlockCopy(bID, 0, Id, 0, 2);

                                Buffer.BlockCopy(buf, pos[i] + 2, Ppm, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 4, Pwm, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 6, Ic, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 8, Vc, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 10, T, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 12, Mospercent, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 14, Cappercent, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 16, motorTemp, 0, 2);

                                status = sta[0] << 8 | sta[1];

                                ppm = GetDouble(Converter.BytesToInt(Ic) * 256) / (MotorPloes * GearRatio);
                                pwm = GetDouble(Converter.BytesTofloat(Ppm) / 10.0f);
                                inputwork = GetDouble(Converter.BytesTofloat(Pwm) / 10.0f);
                                volt = GetDouble(Converter.BytesTofloat(Vc) * 11 / 650);

                                temp = GetDouble(Converter.BytesTofloat(T) * 33 / 202);

                                mospercent = GetDouble(Converter.BytesTofloat(Mospercent));

                                cappercent = GetDouble(100.0f * Converter.BytesTofloat(Cappercent) / (4096.0f - Converter.BytesTofloat(Cappercent)));
                                motortemp = GetDouble(100.0f * Converter.BytesTofloat(motorTemp) / (4096.0f - Converter.BytesTofloat(motorTemp)));

                                double temp_ = 0;
                                double motortemp_ = 0;
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                {
                                    if (Tools.CL_Temperature[j] >= cappercent && Tools.CL_Temperature[j + 1] <= cappercent)
                                    {
                                        temp_ = j;
                                    }
                                }
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                {
                                    if (Tools.CL_Temperature[j] >= motortemp && Tools.CL_Temperature[j + 1] <= motortemp)
                                    {
                                        motortemp_ = j;
                                    }
                                }
                                Drone drone = new Drone(CountList[i], BitConverter.ToInt32(Id, 0), GetDouble(ppm), GetDouble(pwm), GetDouble(inputwork), GetDouble(volt),
                                    GetDouble(temp), GetDouble(mospercent), GetDouble(temp_), GetDouble(motortemp_), status);
                                DataList[i].Add(drone);
                                CountList[i]++;
                            }
                            break;
                        #endregion
                        #region 获取CAN扫描有刷通道的状态值参数
                        // Same layout again; temperature is raw * 33 / 204 - 60, clamped at 0
                        // below.
                        case (int)FrameLength.HW_CAN_BRUSH:
                            for (int i = 0; i < 8; i++)
                            {
                                //把4位长的ID转成2位长
                                byte[] bID = new byte[2];
                                Buffer.BlockCopy(buf, pos[i], bID, 0, 2);
                                Array.Reverse(bID);
                                Buffer.BlockCopy(bID, 0, Id, 0, 2);

                                Buffer.BlockCopy(buf, pos[i] + 2, Ppm, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 4, Pwm, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 6, Ic, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 8, Vc, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 10, T, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 12, Mospercent, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 14, Cappercent, 0, 2);
                                Buffer.BlockCopy(buf, pos[i] + 16, motorTemp, 0, 2);

                                status = sta[0] << 8 | sta[1];

                                ppm = GetDouble(Converter.BytesToInt(Ic) * 256) / (MotorPloes * GearRatio);
                                pwm = GetDouble(Converter.BytesTofloat(Ppm) / 10.0f);
                                inputwork = GetDouble(Converter.BytesTofloat(Pwm) / 10.0f);
                                volt = GetDouble(Converter.BytesTofloat(Vc) * 11 / 650);

                                temp = GetDouble(Converter.BytesTofloat(T) * 33 / 204 - 60);

                                mospercent = GetDouble(Converter.BytesTofloat(Mospercent));

                                cappercent = GetDouble(100.0f * Converter.BytesTofloat(Cappercent) / (4096.0f - Converter.BytesTofloat(Cappercent)));
                                motortemp = GetDouble(100.0f * Converter.BytesTofloat(motorTemp) / (4096.0f - Converter.BytesTofloat(motorTemp)));

                                double temp_ = 0;
                                double motortemp_ = 0;
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                {
                                    if (Tools.CL_Temperature[j] >= cappercent && Tools.CL_Temperature[j + 1] <= cappercent)
                                    {
                                        temp_ = j;
                                    }
                                }
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                {
                                    if (Tools.CL_Temperature[j] >= motortemp && Tools.CL_Temperature[j + 1] <= motortemp)
                                    {
                                        motortemp_ = j;
                                    }
                                }

                                if (temp < 0)
                                {
                                    temp = 0;
                                }
                                Drone drone = new Drone(CountList[i], BitConverter.ToInt32(Id, 0), GetDouble(ppm), GetDouble(pwm), GetDouble(inputwork), GetDouble(volt),
                                    GetDouble(temp), GetDouble(mospercent), GetDouble(temp_), GetDouble(motortemp_), status);
                                DataList[i].Add(drone);
                                CountList[i]++;
                            }
                            break;
                        #endregion
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // The message box shows the exception text; the block's remaining records are
                    // not parsed.
                    MsgBox.Show(MainParent, ex.Message, "温馨提示");
                    return;
                }
            }
        }

        /// <summary>
        /// Decodes one 16-byte CAN frame: 0xF1 at byte 0, 0xEF at byte 15, CRC.CountCRC of bytes 0
        /// to 13 equal to byte 14, the identifier taken from bytes 1 to 4, the payload length in
        /// byte 5 and the payload from byte 6. A channel gets its lists, series and checkbox the
        /// first time it appears. Most frame types only cache their payload per channel; one type
        /// per family builds a Drone from its own fields plus the caches, so a row uses whatever
        /// was cached before it, or zeros.
        /// </summary>
        void ParseCanBuf(byte[] buf)
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_ParseCanBuf(ParseCanBuf), buf);
            }
            else
            {
                if (IsBusy)
                {
                    return;
                }
                // Frames failing the end-marker or CRC test are ignored without logging.
                if (buf[0] == 0xF1 && buf[15] == 0xEF)
                {
                    byte crc = CRC.CountCRC(buf.Take(14).ToArray());
                    if (crc == buf[14])
                    {
                        byte[] dwCanId = new byte[4];
                        Buffer.BlockCopy(buf, 1, dwCanId, 0, 4);
                        uint dCanId = (uint)(dwCanId[0] | (dwCanId[1] << 8) | (dwCanId[2] << 16) | (dwCanId[3] << 24 & 0x80));
                        //UAV板卡
                        if ((dCanId & 0xFFFFF800) == 0x00)
                        {
                            // Identifiers with no bit set above the low 11 are UAV board frames:
                            // they force HARWAR_STAND, and the channel key is the low 4 bits, so
                            // 0x023 gives channel 3.
                            if (CurrentMode != (int)FrameLength.HARWAR_STAND)
                            {
                                CurrentMode = (int)FrameLength.HARWAR_STAND;
                            }
                            uint index = dCanId & 0x0F;

                            // On a channel's first frame all its lists grow together and a
                            // FastLine and checkbox are added, so IdList.IndexOf(index) is also
                            // its series index, and the colour is taken by that position.
                            if (!IdList.Contains(index))
                            {
                                CountList.Add(0);
                                IdList.Add(index);
                                D2List.Add(new byte[8]);
                                D3List.Add(new byte[8]);
                                D4List.Add(new byte[8]);
                                DataList.Add(new ObservableCollection<Drone>());

                                Steema.TeeChart.Styles.FastLine fastLine = new Steema.TeeChart.Styles.FastLine()
                                {
                                    Title = "通道" + index
                                };
                                fastLine.XValues.DataMember = "No";
                                fastLine.YValues.DataMember = DefaultMember;
                                fastLine.LinePen.Width = 2;
                                fastLine.Color = ChartUtils.Colors[IdList.IndexOf(index)];
                                chart.Series.Add(fastLine);

                                CheckBox cb = new CheckBox
                                {
                                    Checked = true,
                                    Text = "ID " + index,
                                    Tag = index,
                                    ForeColor = fastLine.Color
                                };
                                cb.CheckedChanged += Channel_CheckedChanged;
                                ControlsPanel.Controls.Add(cb);
                            }

                            int curIndex = IdList.IndexOf(index);
                            // buf[6], the first payload byte, chooses the record. For 0xD2 to
                            // 0xD4, buf[5] bytes starting at byte 6 go into the channel's cache,
                            // so element 0 of the cache is the marker itself and values start at
                            // element 2. A length above 8 makes BlockCopy throw ArgumentException.
                            switch (buf[6])
                            {
                                //速度、电压、状态、电机温度
                                case 0xD1:
                                    // The 0xD1 frame's own fields are little-endian: bytes 8–9
                                    // speed, 10–11 voltage, 12–13 status. With buf[8] = 0x10 and
                                    // buf[9] = 0x27 the raw speed is 10000, and with 10 poles and
                                    // ratio 1 the row gets 1000.
                                    double rpm = (ushort)(buf[9] << 8 | buf[8]) * 1.0 / (MotorPloes * GearRatio);
                                    double volt = (ushort)(buf[11] << 8 | buf[10]) * 1.0;
                                    byte[] s = { buf[13], buf[12] };
                                    double sta = s[0] << 8 | s[1];
                                    //强转16位短整型后必须加括号，不然运算出错
                                    double temperature = ((short)(D2List[curIndex][3] << 8 | D2List[curIndex][2])) * 0.01;
                                    // From the caches: D2 bytes 2–3 signed give temperature in
                                    // 0.01 steps (bytes 28 0A are 2600, so 26.00), bytes 4–5
                                    // unsigned the MOS value, bytes 6 and 7 single-byte values; D3
                                    // and D4 give signed pairs scaled by 0.001 and 0.1.
                                    double mospercent = ((ushort)(D2List[curIndex][5] << 8 | D2List[curIndex][4])) * 0.01;
                                    double cappercent = D2List[curIndex][6] * 1.0;
                                    double motortemp = D2List[curIndex][7] * 1.0;

                                    double pwm = ((short)(D3List[curIndex][3] << 8 | D3List[curIndex][2])) * 0.001;
                                    double inpower = ((short)(D3List[curIndex][5] << 8 | D3List[curIndex][4])) * 0.001;
                                    double outpower = ((short)(D3List[curIndex][7] << 8 | D3List[curIndex][6])) * 0.001;

                                    double in_ = ((short)(D4List[curIndex][3] << 8 | D4List[curIndex][2])) * 0.1;
                                    double out_ = ((short)(D4List[curIndex][5] << 8 | D4List[curIndex][4])) * 0.1;
                                    double eff_ = ((short)(D4List[curIndex][7] << 8 | D4List[curIndex][6])) * 0.1;

                                    // The channel ID is not passed; the row's channel is given by
                                    // curIndex alone.
                                    Drone drone = new Drone(CountList[curIndex], GetDouble(rpm), GetDouble(volt), temperature, mospercent,
                                        cappercent, motortemp, pwm, inpower, outpower, in_, out_, eff_, sta);
                                    DataList[curIndex].Add(drone);
                                    CountList[curIndex]++;
                                    break;
                                case 0xD2:
                                    Buffer.BlockCopy(buf, 6, D2List[curIndex], 0, buf[5]);
                                    break;
                                case 0xD3:
                                    Buffer.BlockCopy(buf, 6, D3List[curIndex], 0, buf[5]);
                                    break;
                                case 0xD4:
                                    Buffer.BlockCopy(buf, 6, D4List[curIndex], 0, buf[5]);
                                    break;
                            }
                        }
                        else
                        {
                            // For other identifiers, frames with bit 7 set are not processed.
                            // Otherwise bits 8 to 23 give the frame type curId and the low 7 bits
                            // the channel key, so 0x40A05 gives type 0x40A on channel 5.
                            bool EndFlag = Convert.ToBoolean((dCanId >> 7) & 0x01);
                            if (!EndFlag)
                            {
                                // Any mode outside the four CAN ones becomes HW_CAN; later frame
                                // types can still move it to IN_OUT, M10V1 or BRUSH, and the last
                                // switch holds for the whole load.
                                if (CurrentMode != (int)FrameLength.HW_CAN
                                    && CurrentMode != (int)FrameLength.HW_CAN_IN_OUT
                                    && CurrentMode != (int)FrameLength.HW_M10V1
                                    && CurrentMode != (int)FrameLength.HW_CAN_BRUSH
                                    )
                                {
                                    CurrentMode = (int)FrameLength.HW_CAN;
                                }

                                uint curId = (dCanId >> 8) & 0xFFFF;
                                uint novalue = dCanId & 0x7F;
                                // A new channel key also gets its three cached payload arrays, all
                                // zero until frames fill them.
                                if (!IdList.Contains(novalue))
                                {
                                    CountList.Add(0);
                                    IdList.Add(novalue);
                                    MsgList.Add(new byte[8]);
                                    Msg2List.Add(new byte[8]);
                                    Msg3List.Add(new byte[8]);
                                    DataList.Add(new ObservableCollection<Drone>());

                                    Steema.TeeChart.Styles.FastLine fastLine = new Steema.TeeChart.Styles.FastLine()
                                    {
                                        Title = "通道" + novalue
                                    };
                                    fastLine.XValues.DataMember = "No";
                                    fastLine.YValues.DataMember = DefaultMember;
                                    fastLine.LinePen.Width = 2;
                                    fastLine.Color = ChartUtils.Colors[IdList.IndexOf(novalue)];
                                    chart.Series.Add(fastLine);

                                    CheckBox cb = new CheckBox
                                    {
                                        Checked = true,
                                        Text = "ID " + novalue,
                                        Tag = novalue,
                                        ForeColor = fastLine.Color
                                    };
                                    cb.CheckedChanged += Channel_CheckedChanged;
                                    ControlsPanel.Controls.Add(cb);
                                }

                                int curIndex = IdList.IndexOf(novalue);
                                // 0x40A and 0x4E52 build a row; 0x40B/0x4E53, 0x40C, 0x41B and
                                // 0x4E54 only cache payload and may switch the mode. 0x4E52 and
                                // 0x4E54 force M10V1; a 0x40C with 8 payload bytes forces
                                // HW_CAN_IN_OUT, and with any other length HW_CAN_BRUSH.
                                switch (curId)
                                {
                                    #region 常用相连无刷电调全部返回格式
                                    case 0x40A:
                                    case 0x4E52:
                                        if (curId == 0x4E52)
                                        {
                                            if (CurrentMode != (int)FrameLength.HW_M10V1)
                                            {
                                                CurrentMode = (int)FrameLength.HW_M10V1;
                                            }
                                        }
                                        // Speed is bytes 6–7 little-endian, times 10, over poles ×
                                        // ratio: bytes F4 01 are 500, times 10 is 5000, divided by
                                        // 10 is 500.
                                        double rpm_ = Math.Abs(buf[7] << 8 | buf[6]) * 10.0 / (MotorPloes * GearRatio);
                                        double volt_ = (ushort)(buf[9] << 8 | buf[8]) * 1.0;
                                        byte[] bs = { buf[11], buf[10] };
                                        double sta_ = bs[0] << 8 | bs[1];

                                        //%0.1*C   查看上位机电调温度只精确到0.1摄氏度
                                        ushort temperature_ = (ushort)(Msg2List[curIndex][1] << 8 | Msg2List[curIndex][0]);
                                        // The cached 0x40B payload holds temperature in 0.1 steps
                                        // in bytes 0–1. A value above 200.0 (raw above 2000) drops
                                        // the whole row and CountList is not advanced, so
                                        // numbering has no gaps; raw {D0, 07} = 2000 gives 200.0
                                        // and is kept. Before any 0x40B frame the cache is zero
                                        // and passes as 0.0.
                                        float temperature_f = (float)(temperature_ * 0.1);
                                        if (temperature_f < 0 || temperature_f > 200)
                                        {
                                            break;
                                        }

                                        ushort mospercent_ = (ushort)(Msg2List[curIndex][3] << 8 | Msg2List[curIndex][2]);
                                        float mospercent_f = (float)(mospercent_ * 0.1);

                                        // Convert.ToChar of a byte gives the char with that code,
                                        // so the int is simply the byte value 0 to 255.
                                        int cappercent_ = (int)Convert.ToChar(Msg2List[curIndex][4]);

                                        int motortemp_ = (int)Convert.ToChar(Msg3List[curIndex][0]);
                                        int drone_pwm = (int)Convert.ToChar(Msg3List[curIndex][1]);
                                        int drone_out_power = (int)Convert.ToChar(Msg3List[curIndex][2]);
                                        //%.3f  强制为符号位   查看上位机电调功率只精确到0.05瓦
                                        double drone_in_power = Math.Abs((double)(MsgList[curIndex][4] << 8 | MsgList[curIndex][3]) * 1.0);
                                        // In-power is bytes 3–4 and efficiency bytes 1–2 of the
                                        // cached non-8-byte 0x40C payload, both little-endian;
                                        // byte 0 is kept as a hex string, used only in the brush
                                        // row.
                                        double drone_eff = (ushort)(MsgList[curIndex][2] << 8 | MsgList[curIndex][1]) * 1.0;
                                        byte[] res = { MsgList[curIndex][0] };
                                        // The mode picks the Drone overload and the voltage scale:
                                        // raw 16384 becomes 50.0 with the 32768 divisor for brush
                                        // and plain CAN, and 200.0 with 8192 for IN_OUT and M10V1.
                                        // Only brush rows carry in-power, efficiency and the hex
                                        // byte.
                                        if (CurrentMode == (int)FrameLength.HW_CAN_BRUSH)
                                        {
                                            Drone drone_ = new Drone(CountList[curIndex],
                                            GetDouble(rpm_), GetDouble(volt_ / 32768.0 * 100.0), GetDouble(mospercent_f), GetDouble(temperature_f),
                                            GetDouble(cappercent_), GetDouble(motortemp_), GetDouble(drone_pwm), GetDouble(drone_out_power),
                                            GetDouble(drone_in_power), GetDouble(drone_eff / 32768.0 * 100.0), sta_, Converter.ToHexString(res, false));
                                            DataList[curIndex].Add(drone_);

                                        }
                                        else if (CurrentMode == (int)FrameLength.HW_CAN_IN_OUT)
                                        {
                                            Drone drone_ = new Drone(CountList[curIndex],
                                            GetDouble(rpm_), GetDouble(volt_ / 8192.0 * 100.0), GetDouble(mospercent_f), GetDouble(temperature_f),
                                            GetDouble(cappercent_), GetDouble(motortemp_), GetDouble(drone_pwm), GetDouble(drone_out_power), sta_);
                                            DataList[curIndex].Add(drone_);

                                        }
                                        else if (CurrentMode == (int)FrameLength.HW_M10V1)
                                        {
                                            Drone drone_ = new Drone(CountList[curIndex],
                                            GetDouble(rpm_), GetDouble(volt_ / 8192.0 * 100.0), GetDouble(mospercent_f), GetDouble(temperature_f),
                                            GetDouble(cappercent_), GetDouble(motortemp_), GetDouble(drone_pwm), GetDouble(drone_out_power), sta_);
                                            DataList[curIndex].Add(drone_);

                                        }
                                        else
                                        {
                                            Drone drone_ = new Drone(CountList[curIndex],
                                            GetDouble(rpm_), GetDouble(volt_ / 32768.0 * 100.0), GetDouble(mospercent_f), GetDouble(temperature_f),
                                            GetDouble(cappercent_), GetDouble(motortemp_), GetDouble(drone_pwm), GetDouble(drone_out_power), sta_);
                                            DataList[curIndex].Add(drone_);

                                        }
                                        // CountList[curIndex] is the index of the row just added,
                                        // because rows and the count grow together per channel.
                                        if (DataList[curIndex][CountList[curIndex]].Pwm > 100)
                                        {
                                            Console.WriteLine("");
                                        }
                                        CountList[curIndex]++;
                                        break;
                                    case 0x40B:
                                    case 0x4E53:
                                        // Copies buf[5] bytes into the 8-byte cache; a larger
                                        // length makes BlockCopy throw.
                                        Buffer.BlockCopy(buf, 6, Msg2List[curIndex], 0, buf[5]);
                                        break;
                                    case 0x40C:
                                        if (buf[5] == 8)
                                        {
                                            if (CurrentMode != (int)FrameLength.HW_CAN_IN_OUT)
                                            {
                                                CurrentMode = (int)FrameLength.HW_CAN_IN_OUT;
                                            }
                                            Buffer.BlockCopy(buf, 6, Msg3List[curIndex], 0, buf[5]);
                                        }
                                        else
                                        {
                                            if (CurrentMode != (int)FrameLength.HW_CAN_BRUSH)
                                            {
                                                CurrentMode = (int)FrameLength.HW_CAN_BRUSH;
                                            }
                                            Buffer.BlockCopy(buf, 6, MsgList[curIndex], 0, buf[5]);
                                        }
                                        break;
                                    case 0x41B:
                                        // A 0x41B frame of any other length is ignored. With 8
                                        // bytes it fills the same cache as an 8-byte 0x40C, moves
                                        // IN_OUT or M10V1 back to HW_CAN and leaves brush as it
                                        // is.
                                        if (buf[5] == 8)
                                        {
                                            if (CurrentMode != (int)FrameLength.HW_CAN
                                                && CurrentMode != (int)FrameLength.HW_CAN_BRUSH)
                                            {
                                                CurrentMode = (int)FrameLength.HW_CAN;
                                            }

                                            Buffer.BlockCopy(buf, 6, Msg3List[curIndex], 0, buf[5]);
                                        }
                                        break;
                                    case 0x4E54:
                                        if (buf[5] == 8)
                                        {
                                            if (CurrentMode != (int)FrameLength.HW_M10V1)
                                            {
                                                CurrentMode = (int)FrameLength.HW_M10V1;
                                            }
                                            Buffer.BlockCopy(buf, 6, Msg3List[curIndex], 0, buf[5]);
                                        }
                                        break;
                                        #endregion
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the series of the channel whose ID is in the checkbox Tag, found through
        /// IdList, so series order must match IdList.
        /// </summary>
        void Channel_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            chart.Series[IdList.IndexOf(Convert.ToUInt32(cb.Tag))].Visible = cb.Checked;
            var axis = chart.Series[IdList.IndexOf(Convert.ToUInt32(cb.Tag))].GetVertAxis;
            // The axis title is shown only while the axis draws labels.
            axis.Title.Visible = axis.CalcLabelStyle() != AxisLabelStyle.None;
        }

        /// <summary>
        /// Keeps a scrolled view inside series 0's data: a minimum below 0 becomes 0, and a maximum
        /// at or past its count becomes count - 1, so with 500 points a maximum of 520 becomes 499.
        /// With no series, chart.Series[0] throws.
        /// </summary>
        void Chart_Scroll(object sender, EventArgs e)
        {
            Axis bottom = chart.Axes.Bottom;
            if (bottom.Minimum < 0)
            {
                bottom.Minimum = 0;
            }
            if (bottom.Maximum >= chart.Series[0].Count)
            {
                bottom.Maximum = chart.Series[0].Count - 1;
            }
            chart.Refresh();
        }

        /// <summary>
        /// Fires for the button being unchecked as well; only the checked one changes
        /// CurrentLineType, rebinds the member name on every series and rescales the left axis.
        /// </summary>
        void Series_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                CurrentLineType = Convert.ToInt32(rb.Tag);
                Log.Debug("当前折线类型: " + CurrentLineType.ToString());
                BindDataDetail();
                InitAxes();
            }
        }

        /// <summary>
        /// Builds the readout for the sample under the cursor and hands it to SecondParent.Values.
        /// Element 0 is channel 0's sample number, element i + 1 the selected field of channel i,
        /// or "" when that channel has fewer rows. The field comes from CurrentMode and
        /// CurrentLineType, and each default case shows Rpm.
        /// </summary>
        void CursorTool_Change(object sender, CursorChangeEventArgs e)
        {
            // Convert.ToInt32 rounds to nearest with ties to even, so an X of 12.5 reads row 12
            // and 13.5 reads row 14. A negative index or an empty DataList leaves the readout
            // unchanged.
            int index = Convert.ToInt32(e.XValue);
            if (DataList.Count > 0 && index >= 0)
            {
                // With three channels values has four entries; an unlisted CurrentMode sends the
                // array with every entry null.
                string[] values = new string[DataList.Count + 1];
                switch (CurrentMode)
                {
                    case (int)FrameLength.HW_STAND:
                        // The sample number is read from channel 0; it is empty when channel 0 is
                        // shorter. Shorter channels get an empty string.
                        values[0] = DataList[0].Count > index ? DataList[0][index].No.ToString() : "";
                        // HW_STAND line types: 1 Ppm, 2 Pwm, 3 Volt, 4 Input, 5 Output, 6 Mos, 7
                        // Cap, 8 status.
                        switch (CurrentLineType)
                        {
                            case 1:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Ppm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 2:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Pwm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 3:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Volt.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 4:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Input.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 5:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Output.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 6:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Mos.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 7:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Cap.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 8:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        // Status is shown in decimal and as four hex digits: 258
                                        // becomes "258(0X0102)".
                                        values[i + 1] = DataList[i][index].Status.ToString() + "(0X"
                                            + ((int)(DataList[i][index].Status)).ToString("X4") + ")";
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            default:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Rpm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                        }
                        break;
                    case (int)FrameLength.HW_CAN:
                    case (int)FrameLength.HW_CAN_IN_OUT:
                    case (int)FrameLength.HW_M10V1:
                        // The CAN modes use their own order: 1 Pwm, 2 Input, 3 Volt, 4
                        // Temperature, 5 Mos, 6 Cap, 7 MotorTemperature, 8 status.
                        values[0] = DataList[0].Count > index ? DataList[0][index].No.ToString() : "";
                        switch (CurrentLineType)
                        {
                            case 1:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Pwm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 2:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Input.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 3:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Volt.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 4:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Temperature.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 5:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Mos.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 6:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Cap.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 7:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].MotorTemperature.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 8:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Status.ToString() + "(0X"
                                            + ((int)(DataList[i][index].Status)).ToString("X4") + ")";
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            default:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Rpm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                        }
                        break;
                    case (int)FrameLength.HW_CAN_BRUSH:
                        // Brush mode has the same first seven types, 8 and 9 for the two brush
                        // values, and status at 10.
                        values[0] = DataList[0].Count > index ? DataList[0][index].No.ToString() : "";
                        switch (CurrentLineType)
                        {
                            case 1:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Pwm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 2:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Input.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 3:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Volt.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 4:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Temperature.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 5:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Mos.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 6:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Cap.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 7:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].MotorTemperature.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 8:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].BrushRpm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 9:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].BrushPwm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 10:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Status.ToString() + "(0X"
                                            + ((int)(DataList[i][index].Status)).ToString("X4") + ")";
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            default:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Rpm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                        }
                        break;
                    case (int)FrameLength.HARWAR_STAND:
                        // HARWAR_STAND uses 4 and 5 for the two temperatures, six axis fields at
                        // types 6 to 11, and status at 12.
                        values[0] = DataList[0].Count > index ? DataList[0][index].No.ToString() : "";
                        switch (CurrentLineType)
                        {
                            case 1:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Pwm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 2:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Input.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 3:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Volt.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 4:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].EscTemperature.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 5:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].MotorTemperature.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 6:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].X_AS.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 7:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Y_AS.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 8:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Z_AS.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 9:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].X_GS.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 10:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Y_GS.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 11:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Z_GS.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            case 12:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Status.ToString() + "(0X"
                                            + ((int)(DataList[i][index].Status)).ToString("X4") + ")";
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                            default:
                                for (int i = 0; i < DataList.Count; i++)
                                {
                                    if (DataList[i].Count > index)
                                    {
                                        values[i + 1] = DataList[i][index].Rpm.ToString();
                                    }
                                    else
                                    {
                                        values[i + 1] = "";
                                    }
                                }
                                break;
                        }
                        break;
                }
                //更新数据列表
                SecondParent.Values = values;
            }
        }

        /// <summary>
        /// TbMove is a read-only box that takes the arrow keys and pages the bottom axis 100
        /// samples at a time, using series 0's point count as the limit. Left near the start pins
        /// the window to 0–100; Right near the end pins it to the last 100 points, so with 1000
        /// points and a maximum of 950 the window becomes 900–1000. Other keys pass on unhandled.
        /// </summary>
        private void TbMove_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (chart.Series.Count > 0 && chart[0] != null && chart[0].Count > 0)
                {
                    if (chart.Axes.Bottom.Minimum - 100 < 0)
                    {
                        chart.Axes.Bottom.Minimum = 0;
                        chart.Axes.Bottom.Maximum = 100;
                    }
                    else
                    {
                        // Moves both limits of the bottom axis 100 samples down together.
                        chart.Axes.Bottom.Scroll(-100, false);
                    }
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (chart.Series.Count > 0 && chart[0] != null && chart[0].Count > 0)
                {
                    if (chart.Axes.Bottom.Maximum + 100 > chart[0].Count)
                    {
                        // With fewer than 100 points the minimum goes negative: 60 points give a
                        // window from -40 to 60.
                        chart.Axes.Bottom.Minimum = chart[0].Count - 100;
                        chart.Axes.Bottom.Maximum = chart[0].Count;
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
        /// Each time the form is shown after a load, the readout header is sent again so
        /// SecondParent lists this form's channels.
        /// </summary>
        private void FrmCompareChart_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                if (IsLoad)
                {
                    //通知次窗体显示实时表头
                    ShowReal();
                }
            }
        }

        private void ControlsPanel_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
