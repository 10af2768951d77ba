/*
 * Shows controller telemetry as multi-axis line charts, one controller id at a time, from CAN
 * frames or from saved .cdat and .csv captures. Frames reach ParseCanBuf as 16-byte buffers
 * (LoadFromCDat feeds it from a file) and are decoded into Drone samples kept per id in DataList;
 * IdList, CountList and the byte caches share its indexes. CSV rows go through LoadFromExcel into
 * the same lists. CurrentMode is set by the frame kinds or CSV headers seen, and it drives
 * InitChart, InitMember, ShowReal, UpdateValue and the cursor readout, which must agree on series
 * order and entry counts. SetChannelData fills DynamicData, the collection every series is bound
 * to, and all control access is marshalled to the UI thread with Invoke.
 */
namespace DataLink
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using log4net;
    using Steema.TeeChart.Drawing;
    using Steema.TeeChart.Styles;
    using Steema.TeeChart.Tools;
    using Label = System.Windows.Forms.Label;

    /// <summary>
    /// A borderless chart page. The two parent forms passed to the constructor supply the
    /// message-box owner, the readout list, the save flag and the IsOpen states that choose between
    /// live drawing and offline browsing.
    /// </summary>
    public class FrmCanChart : Form
    {
        /// <summary>
        /// Owner of every message box and dialog this form opens. Its IsOpen flag blocks the cursor
        /// readout and arrow-key paging while it is true.
        /// </summary>
        private FrmMain MainParent;
        /// <summary>
        /// Holds the readout list (ShowReal, DeleteAllItem, AddItem, Values) and the SaveEnabled
        /// flag. Its IsOpen flag makes ParseCanBuf draw each new sample at once and makes
        /// SetChannelData start an empty live view instead of copying stored data.
        /// </summary>
        private FrmSerial SecondParent;

        private Steema.TeeChart.TChart chart;
        private Steema.TeeChart.Tools.CursorTool cursorTool1;
        /// <summary>
        /// Its first two children are TbMove and IbZoom. FrmCanChart_Load and InitMember both count
        /// the series checkboxes from index 2.
        /// </summary>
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
        private FontAwesome.Sharp.IconButton IbZoom;
        /// <summary>
        /// A read-only box that is only there to take focus and receive Left and Right for paging.
        /// SetChannelData moves focus to it.
        /// </summary>
        private TextBox TbMove;
        /// <summary>
        /// Holds the "ID" label at index 0, followed by one radio button per id in first-seen
        /// order. InitChannelControls removes every button and keeps only the label.
        /// </summary>
        private FlowLayoutPanel ChannelPanel;
        private Label label12;
        private Steema.TeeChart.Axis axis1;
        private Steema.TeeChart.Axis axis2;
        private Steema.TeeChart.Axis axis3;
        private Steema.TeeChart.Axis axis4;
        private Steema.TeeChart.Axis axis5;
        private Steema.TeeChart.Axis axis6;
        private Steema.TeeChart.Styles.FastLine fastLine1;
        private Steema.TeeChart.Styles.FastLine fastLine2;
        private Steema.TeeChart.Styles.FastLine fastLine3;
        private Steema.TeeChart.Styles.FastLine fastLine4;
        private Steema.TeeChart.Styles.FastLine fastLine5;
        private Steema.TeeChart.Styles.FastLine fastLine6;
        private Steema.TeeChart.Styles.FastLine fastLine7;
        private Steema.TeeChart.Styles.FastLine fastLine8;
        private Steema.TeeChart.Styles.FastLine fastLine9;
        private RadioButton radioButton1;
         
        /// <summary>
        /// Taken from MyQueue.GetQueue() when the form is created. No member shown here reads it.
        /// </summary>
        private MyQueue queue = MyQueue.GetQueue();

        /// <summary>
        /// Every failure in this form that is only logged goes through this logger, so nothing else
        /// reports it.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");

        //高精度计时器
        [DllImport("winmm")]
        private static extern uint timeGetTime();
        [DllImport("winmm")]
        private static extern void timeBeginPeriod(int t);
        [DllImport("winmm")]
        private static extern void timeEndPeriod(int t);

        /// <summary>
        /// A list of CanParameter entries. No member shown here reads or fills it.
        /// </summary>
        private List<CanParameter> HexLists = new List<CanParameter>();

        /// <summary>
        /// The collection every series is bound to. It holds the shown channel's samples.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<Drone> DynamicData = new System.Collections.ObjectModel.ObservableCollection<Drone>();
        /// <summary>
        /// Every stored sample, one collection per id, at the same index as IdList.
        /// </summary>
        private List<System.Collections.ObjectModel.ObservableCollection<Drone>> DataList = new List<System.Collections.ObjectModel.ObservableCollection<Drone>>();
        /// <summary>
        /// Next No value for each id, at the same index as IdList.
        /// </summary>
        private List<int> CountList = new List<int>();
        /// <summary>
        /// Ids in first-seen order. An id's position here is also its index into DataList,
        /// CountList and every byte cache. Entries are only ever appended, and InitData clears all
        /// these lists together, so the indexes never drift apart.
        /// </summary>
        private List<int> IdList = new List<int>();

        /// <summary>
        /// The per-id CAN caches. MsgList takes a 0x040C frame whose length is not 8 (status,
        /// voltage and input bytes). Msg2List takes 0x040B and 0x4E53 (power and temperatures).
        /// Msg3List takes the 8-byte payload of 0x040C, 0x041B or 0x4E54. Each cache entry is 8
        /// bytes and keeps its last copy until the next frame of that kind arrives.
        /// </summary>
        private List<byte[]> MsgList = new List<byte[]>();
        private List<byte[]> Msg2List = new List<byte[]>();
        private List<byte[]> Msg3List = new List<byte[]>();
        /// <summary>
        /// The per-id debug caches for the D2, D3 and D4 payloads. Each is 8 bytes, and the message
        /// type byte sits at index 0.
        /// </summary>
        private List<byte[]> D2List = new List<byte[]>();
        private List<byte[]> D3List = new List<byte[]>();
        private List<byte[]> D4List = new List<byte[]>();
        /// <summary>
        /// Selects the axis layout, series set and readout names. 4 is the debug-frame layout and 6
        /// the brushed one. ParseCanBuf and the CSV loader switch it as data arrives.
        /// </summary>
        private int CurrentMode = 2;
        /// <summary>
        /// The id whose samples are shown. It is set from the first id seen, from IdList[0] after a
        /// CSV load, or from the checked radio button. Whenever DataList has entries this id must
        /// be in IdList, because SetChannelData and InitAxes look up its position with
        /// IdList.IndexOf.
        /// </summary>
        private int CurrentChannel = 0;
        /// <summary>
        /// Row 0 holds ChannelPanel, row 1 holds FlowPanel and row 2 holds the chart. Only the
        /// height of row 1 changes, set by mode and width in InitMember and FrmDebugChart_Resize.
        /// </summary>
        private TableLayoutPanel MainTable;

        //电机极数
        private int MotorPloes = 10;
        //减速比
        private double GearRatio = 1;
        /// <summary>
        /// True only while SetChannelData rebuilds the live view. ParseCanBuf checks it and drops
        /// frames while it is set.
        /// </summary>
        private bool IsBusy = false;

        private byte[] ThBytes1 = new byte[16];
        private byte[] ThBytes2 = new byte[16];

        #region 初始化
        /// <summary>
        /// Owns the six designer axes, which are created with this container, and is disposed with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// form1 must be a FrmMain and form2 a FrmSerial, or the casts throw. SecondParent's reset
        /// and load requests are routed to this form's handlers.
        /// </summary>
        public FrmCanChart(Form form1, Form form2)
        {
            // InitializeComponent must come first, because BindDataSource walks chart.Series, and
            // the nine designer series exist only after it runs.
            this.InitializeComponent();
            //形成默认数据源
            this.BindDataSource();
            // The parents are stored only after the chart is bound. No handler that reads them can
            // run before the constructor ends, because the events are attached last.
            this.MainParent = (FrmMain)form1;
            this.SecondParent = (FrmSerial)form2;
            // Reset and load requests raised by SecondParent land in these handlers. Both do
            // nothing while this form is hidden or disposed.
            this.SecondParent.This_ResetC += BtnReset_Click;
            this.SecondParent.This_LoadC += BtnLoad_Click;
        }

        private void FrmCanChart_Load(object sender, EventArgs e)
        {
            // Runs once, when the form first loads. The checkbox colours set below come from
            // ChartUtils.Colors by series index.
            Log.Debug("FrmCanChart Load"); 
            // In the designer layout the series checkboxes come right after TbMove and IbZoom, so
            // checkbox i sits at i + 2. This needs at least as many checkboxes as series.
            for (int i = 0; i < this.chart.Series.Count; i++)
            {
                // The `as` cast gives null if the control at that position is not a CheckBox, and
                // the next line then throws.
                CheckBox checkBox = (this.FlowPanel.Controls[i + 2] as CheckBox); 
                // ChartUtils.Colors needs at least as many entries as there are series. Colour i
                // matches series i.
                checkBox.ForeColor = ChartUtils.Colors[i];
            }
        }


        #endregion

        #region 状态设置
        /// <summary>
        /// A null obj enables or disables the whole form. Otherwise only a control whose exact type
        /// is Button is changed, and subclasses and other controls are left alone. Calls on a
        /// hidden or disposed form do nothing.
        /// </summary>
        private void SetEnabled(object obj, bool status)
        {
            // Checked before InvokeRequired, so a hidden or disposed form ignores the call from
            // any thread.
            if (this.Visible && (!this.IsDisposed))
            {
                if (this.InvokeRequired)
                {
                    // Re-enters with the same arguments on the UI thread. Invoke blocks the caller
                    // until the nested call returns.
                    this.Invoke(new Dele_SetEnabled(SetEnabled), new object[] { obj, status });
                }
                else
                {
                    try
                    {
                        // A null obj stands for the whole form.
                        if (obj == null)
                        {
                            this.Enabled = status;
                        }
                        else if (obj.GetType() == typeof(System.Windows.Forms.Button))
                        {
                            System.Windows.Forms.Button button = (obj as System.Windows.Forms.Button);
                            button.Enabled = status;
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure is only logged, and the caller is not told.
                        Log.Error(ex.Message);
                    }
                }
            }
        }

        #endregion

        #region 线程回调

        /// <summary>
        /// Reports the bus-rate result on the UI thread. e is expected to be a
        /// ParameterChangeEvent, and nothing is shown while the form is hidden.
        /// </summary>
        public void OnBaudChange(object sender, EventArgs e)
        {
            // While the form is hidden, the result of the rate change is dropped without any
            // notice.
            if (this.Visible && (!this.IsDisposed))
            {
                // Invoke is called without an InvokeRequired check. On the UI thread it runs the
                // lambda at once, and from another thread it waits until the lambda has run.
                this.Invoke(new Action(() =>
                {
                    ParameterChangeEvent ev = (e as ParameterChangeEvent);
                    // IsSuccess alone decides which of the two notices appears. Both are owned by
                    // MainParent.
                    if (ev.IsSuccess)
                    {
                        MsgBox2.Show2(this.MainParent, "总线速率设置成功", "温馨提示", 1500);
                    }
                    else
                    {
                        MsgBox.Show(this.MainParent, "总线速率设置失败", "温馨提示");
                    }
                }));
            }
        }

        #endregion

        #region 控件事件
        /// <summary>
        /// Lists the readout names on SecondParent for the current mode. The mode groups here match
        /// those in UpdateValue and CursorTool_Change.
        /// </summary>
        private void ShowReal()
        {
            // ShowReal(3) is called on SecondParent first. The list is then cleared and rebuilt
            // from one name array chosen by CurrentMode, so it never mixes names from two modes.
            this.SecondParent.ShowReal(3);
            this.SecondParent.DeleteAllItem();
            switch (this.CurrentMode)
            {
                // Mode 1, and any mode without its own case, gets the HW_STAND names.
                default:
                    {
                        for (int i = 0; i < ChartUtils.HW_STAND_NAME.Length; i++)
                        {
                            this.SecondParent.AddItem(ChartUtils.HW_STAND_NAME[i]);
                        }
                    }
                    break;
                // Modes 2, 3 and 5 share one name list, just as they share one axis and series
                // layout in InitChart.
                case 2:
                case 3:
                case 5:
                    {
                        for (int i = 0; i < ChartUtils.HW_CAN_NAME.Length; i++)
                        {
                            this.SecondParent.AddItem(ChartUtils.HW_CAN_NAME[i]);
                        }
                    }
                    break; 
                // Mode 6 gets the brushed names, which have three more entries than the mode 2
                // list, to match the thirteen readout values.
                case 6:
                    {
                        for (int i = 0; i < ChartUtils.HW_CAN_BRUSH_NAME.Length; i++)
                        {
                            this.SecondParent.AddItem(ChartUtils.HW_CAN_BRUSH_NAME[i]);
                        }
                    }
                    break;
                // Mode 4 gets the debug-frame names, fourteen entries to match UpdateValue.
                case 4:
                    {
                        for (int i = 0; i < ChartUtils.HARWAR_STAND_NAME.Length; i++)
                        {
                            this.SecondParent.AddItem(ChartUtils.HARWAR_STAND_NAME[i]);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Undoes zoom and paging. The bottom axis returns to automatic and the custom axes are
        /// rescaled to the stored data.
        /// </summary>
        private void IbZoom_Click(object sender, EventArgs e)
        {
            // With maximum and minimum both 0 and Automatic on, the chart sizes the bottom axis to
            // the data again. MinAxisIncrement 1 keeps the label step at one sample or more.
            chart.Axes.Bottom.Maximum = 0;
            chart.Axes.Bottom.Minimum = 0;
            chart.Axes.Bottom.MinAxisIncrement = 1;
            chart.Axes.Bottom.Automatic = true;
            // InitAxes(false) rescales custom axes 0, 2 and 3 from the current channel's stored
            // samples. When nothing is stored it changes nothing.
            InitAxes(false);
            // Refresh repaints at once, so the reset shows even when no data changes.
            chart.Refresh();
        }

        /// <summary>
        /// A new load starts from scratch. The speed axis goes back to 0 to 1000, and series,
        /// stored samples, live view and channel buttons are cleared before the file is parsed.
        /// </summary>
        private void BtnLoad_Click(object sender, EventArgs e)
        {
            // A hidden form opens no dialog, so a load request from SecondParent is ignored while
            // this page is not shown.
            if (this.Visible && (!this.IsDisposed))
            {
                OpenFileDialog pFileDialog = new OpenFileDialog()
                {
                    Filter = "All Record files (*.csv;*.cdat)|*.csv;*.cdat|Excel files (*.csv)|*.csv|DATALINK files (*.cdat)|*.cdat",
                    FilterIndex = 0,
                    RestoreDirectory = true,
                    Title = "载入数据记录"
                };
                if (pFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Custom axis 0 is the speed axis in every layout InitChart builds, so this
                    // reset works in any mode. InitAxes overrides it only once data is stored.
                    chart.Axes.Custom[0].Maximum = 1000;
                    chart.Axes.Custom[0].Increment = 100;
                    // PerformClick runs IbZoom_Click synchronously before the clears below.
                    this.IbZoom.PerformClick(); 
                    // Points, stored samples and the live view are cleared before GoLoad, so the
                    // new file's ids start again at index 0 and no id from the old data stays in
                    // IdList.
                    InitSeries();
                    InitData();
                    InitDynamicData();
                    // The channel buttons are removed here. LoadFromExcel and ParseCanBuf then add
                    // one button per id found in the new file.
                    this.InitChannelControls();
                    // GoLoad can still return without loading anything, either because the pole
                    // dialog is cancelled or because the extension is wrong. The page then stays
                    // empty.
                    GoLoad(pFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Picks the parser by the extension after the last dot, ignoring case. A .cdat file needs
        /// pole count and gear ratio first, because speed is divided by them during parsing, and
        /// cancelling that dialog cancels the load.
        /// </summary>
        private void GoLoad(string fileName)
        {
            // The dialogs below must run on the UI thread, so a call from another thread re-enters
            // through Invoke.
            if (this.InvokeRequired)
            {
                // The call waits here until the UI-thread pass has returned, including any
                // WaitingBox it showed.
                this.Invoke(new DelegateGoLoad(GoLoad), new object[] { fileName });
            }
            else
            {
                // Without a dot, LastIndexOf gives -1 and the whole name is compared.
                string suffix = fileName.Substring(fileName.LastIndexOf(".") + 1, fileName.Length - fileName.LastIndexOf(".") - 1);
                // Resets zoom and paging here as well, so any caller of GoLoad starts with an
                // automatic bottom axis.
                this.IbZoom.PerformClick();
                // Saving is turned off for any load attempt, even an unknown extension.
                this.SecondParent.SaveEnabled = false;
                // Example: "run.CDAT" gives the suffix "CDAT", which ToLower turns into "cdat", so
                // this branch is taken. "run.csv.bak" gives "bak" and reaches the format notice.
                if (suffix.ToLower().Equals("cdat"))
                {
                    // FrmInput asks for the pole count and gear ratio. It is centred over
                    // MainParent and kept out of the taskbar.
                    FrmInput pFrm = new FrmInput
                    {
                        Owner = this.MainParent,
                        ShowInTaskbar = false,
                        StartPosition = FormStartPosition.CenterParent
                    };
                    if (pFrm.ShowDialog() == DialogResult.OK)
                    {
                        // Both values are kept after the load. They stay in the speed divisor for
                        // every later frame until another .cdat load asks again.
                        this.MotorPloes = pFrm.Ploes;
                        this.GearRatio = pFrm.Ratio;
                        // Type 0 has no case of its own in ShowWaiting, so the default branch runs
                        // LoadFromCDat with the file name as argument.
                        this.ShowWaiting(0, fileName);
                    }
                    else
                    {
                        return;
                    }
                }
                else if (suffix.ToLower().Equals("csv"))
                {
                    // Type 1 runs LoadFromExcel with the file name as argument.
                    this.ShowWaiting(1, fileName);
                }
                else
                {
                    // SaveEnabled has already been set to false above, even though nothing is
                    // loaded in this case.
                    MsgBox.Show(this.MainParent, "载入格式不对，请检查载入文件", "温馨提示");
                }
            }
        }

        /// <summary>
        /// Clears samples and series but keeps the channel buttons and the current mode.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Like the load request, a reset raised by SecondParent is ignored while this page is
            // hidden.
            if (this.Visible && (!this.IsDisposed))
            {
                // The speed axis goes back to 0 to 1000 in steps of 100, as in BtnLoad_Click,
                // before IbZoom applies InitAxes.
                chart.Axes.Custom[0].Maximum = 1000;
                chart.Axes.Custom[0].Increment = 100;
                this.IbZoom.PerformClick();
                // Layout is suspended while points, stored samples and the live view are cleared.
                // ResumeLayout and PerformLayout then run one layout pass at the end.
                this.chart.SuspendLayout();
                InitSeries();
                InitData();
                // The clear is done in place, so the series stay bound to the same DynamicData.
                InitDynamicData();
                this.chart.ResumeLayout();
                this.chart.PerformLayout();
                // Nothing is left to save after a reset.
                this.SecondParent.SaveEnabled = false;
            }
        }

        /// <summary>
        /// Runs the job on a BackgroundWorker behind a modal WaitingBox. Type 1 loads CSV, type 2
        /// saves the SaveInfo passed in obj, and any other type loads .cdat. Any result other than
        /// OK is reported, and an empty message becomes a generic load failure text.
        /// </summary>
        private void ShowWaiting(int type, object obj)
        {
            // WorkerSupportsCancellation lets CancellationPending become true. Every job here
            // polls it between rows or frames and sets e.Cancel.
            System.ComponentModel.BackgroundWorker work = new System.ComponentModel.BackgroundWorker()
            {
                WorkerSupportsCancellation = true
            };
            switch (type)
            {
                default:
                    {
                        work.DoWork += new DoWorkEventHandler(this.LoadFromCDat);
                    }
                    break;
                case 1:
                    {
                        work.DoWork += new DoWorkEventHandler(this.LoadFromExcel);
                    }
                    break;
                case 2:
                    {
                        work.DoWork += new DoWorkEventHandler(FileUtils.SaveToExcel);
                    }
                    break;
            }
            // The job starts before the WaitingBox is built, so it may already be running, or even
            // finished, when the box opens.
            work.RunWorkerAsync(obj);
            // Stays null for loads. Only a save passes text to the box.
            string errorMsg = null;
            if (type == 2)
            {
                SaveInfo pInfo = (SaveInfo)obj;
                // For saves, the target file name is passed to the box.
                errorMsg = pInfo.FileName;
            }
            // WaitingBox gets the worker, 1000 and the text. Its Message property is read
            // afterwards to build the notices below.
            WaitingBox pBox = new WaitingBox(work, 1000, errorMsg)
            {
                Owner = (Form)this.chart.TopLevelControl,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            };
            // ShowDialog(this) blocks until the WaitingBox closes. Its DialogResult alone chooses
            // between the failure and success branches.
            if (pBox.ShowDialog(this) != DialogResult.OK)
            {
                //弹出保存失败
                if (type == 2)
                {
                    // For a save, Message is expected to hold the file name passed in, so the
                    // notice names the target file.
                    MsgBox.Show(this.MainParent, pBox.Message + "\n\n保存失败！", "温馨提示");
                }
                else
                {
                    // An empty Message is replaced by the generic load-failure text. Any other
                    // text is shown as it is.
                    MsgBox.Show(this.MainParent, pBox.Message.Equals("") ? "加载失败" : pBox.Message, "温馨提示"); //载入失败
                }
            }
            else
            {
                //弹出保存成功
                if (type == 2)
                {
                    // MsgBox.Show returns a DialogResultNew, and its Result holds the button the
                    // user chose.
                    DialogResultNew res = MsgBox.Show(this.MainParent, pBox.Message + "\n\n导保存完毕！是否需要重置所有数据", "温馨提示", MessageBoxButtons.YesNo);
                    // After a successful save, the user can clear all data in one step.
                    if (res.Result == DialogResult.Yes)
                    {
                        // Called with a null sender. BtnReset_Click only acts while the form is
                        // visible, and here it is, since a save was just made from it.
                        this.BtnReset_Click(null, new System.EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Background worker body for CSV captures. It picks the mode from the column headers and
        /// splits the columns into fixed-width groups, one per controller id. Each row becomes one
        /// sample per group, with the row index as No. Errors are logged and shown here instead of
        /// passed to the worker.
        /// </summary>
        private void LoadFromExcel(object sender, DoWorkEventArgs e)
        {
            // sender is the BackgroundWorker that ShowWaiting created. The cast throws if the
            // method is attached to some other event.
            BackgroundWorker bWorker = (BackgroundWorker)sender;
            try
            {
                // ShowWaiting passes the chosen file name as the worker argument.
                string fileName = (string)e.Argument;
                // OpenCSV reads the whole file before any mode check. A missing or locked file
                // throws into the catch at the end.
                DataTable dataTable = FileUtils.OpenCSV(fileName);
                // A file that holds only the header line, or only blank lines after it, has no
                // rows and goes to the notice at the end.
                if (dataTable.Rows.Count > 0)
                {
                    // OpenCSV always adds at least one column when a header line exists, so this
                    // check fails only for an empty file, which already has no rows.
                    if (dataTable.Columns.Count > 0)
                    {
                        for (int i = 0; i < dataTable.Columns.Count; i++)
                        {
                            // Headers are checked in column order, and the first PPM/throttle,
                            // brushed-status or X-acceleration column decides the mode and ends
                            // the scan. If no header matches, the mode from the previous load or
                            // session stays.
                            if (dataTable.Columns[i].ColumnName.ToUpper().Contains("PPM")||dataTable.Columns[i].ColumnName.Contains("输入油门"))
                            {
                                // Mode 1 sends the load to the failure notice below, and nothing
                                // is stored.
                                this.CurrentMode = 1;
                                break;
                            }
                            if(dataTable.Columns[i].ColumnName.Contains("有刷状态"))
                            {
                                // A brushed-status header selects the 13-column layout.
                                this.CurrentMode = 6;
                                break;
                            }
                            if (dataTable.Columns[i].ColumnName.Contains("X轴加速度"))
                            {
                                // An X-acceleration header selects the 14-column debug layout.
                                this.CurrentMode = 4;
                                break;
                            } 
                            // A motor-temperature column selects mode 2. A later PPM/throttle,
                            // brushed-status or X-acceleration column still overrides it.
                            if (dataTable.Columns[i].ColumnName.Contains("电机温度"))
                            {
                                this.CurrentMode = 2;
                            }
                        }
                        // Only cases 2, 6 and 4 below store data. A mode 3 or 5 left over from
                        // earlier frames adds nothing, and IdList[0] then throws into the catch.
                        if (CurrentMode != 1)
                        {
                            switch (CurrentMode)
                            {
                                case 1:
                                    {
                                        for (int i = 0; i < dataTable.Columns.Count / 10; i++)
                                        {
                                            DataList.Add(new System.Collections.ObjectModel.ObservableCollection<Drone>());
                                            string num = Regex.Replace(dataTable.Columns[i * 10].ColumnName, @"[^0-9]+", "");
                                            IdList.Add(int.Parse(num));
                                        }
                                        if (dataTable.Columns[1].ColumnName.Contains("转速") || dataTable.Columns[1].ColumnName.Contains("RPM"))
                                        {
                                            for (int i = 0; i < dataTable.Rows.Count; i++)
                                            {
                                                if (bWorker.CancellationPending)
                                                {
                                                    e.Cancel = true;
                                                    return;
                                                }
                                                for (int j = 0; j < dataTable.Columns.Count / 10; j++)
                                                {
                                                    Drone drone = new Drone(
                                                        i,
                                                        GetInt(dataTable.Rows[i][j * 10]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 1]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 2]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 3]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 4]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 5]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 6]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 7]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 8]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 9])
                                                    );
                                                    DataList[j].Add(drone);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int i = 0; i < dataTable.Rows.Count; i++)
                                            {
                                                if (bWorker.CancellationPending)
                                                {
                                                    e.Cancel = true;
                                                    return;
                                                }
                                                for (int j = 0; j < dataTable.Columns.Count / 10; j++)
                                                {
                                                    Drone drone = new Drone(
                                                        i,
                                                        GetInt(dataTable.Rows[i][0]),
                                                        GetDouble(dataTable.Rows[i][3]),
                                                        GetDouble(dataTable.Rows[i][1]),
                                                        GetDouble(dataTable.Rows[i][2]),
                                                        GetDouble(dataTable.Rows[i][4]),
                                                        GetDouble(dataTable.Rows[i][5]),
                                                        GetDouble(dataTable.Rows[i][6]),
                                                        GetDouble(dataTable.Rows[i][7]),
                                                        GetDouble(dataTable.Rows[i][8]),
                                                        GetDouble(dataTable.Rows[i][9])
                                                        );
                                                    Drone d1 = new Drone(
                                                        i,
                                                        GetInt(dataTable.Rows[i][j * 10]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 3]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 1]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 2]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 4]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 5]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 6]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 7]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 8]),
                                                        GetDouble(dataTable.Rows[i][j * 10 + 9])
                                                    );
                                                    DataList[j].Add(d1);
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case 2:
                                    {
                                        // Mode 2 uses groups of 10 columns. The digits in the
                                        // first header of each group give the id, so 30 columns
                                        // give three ids from columns 0, 10 and 20. Columns past
                                        // the last full group are ignored.
                                        for (int i = 0; i < dataTable.Columns.Count / 10; i++)
                                        {
                                            // Each group's list is created in the same step as its
                                            // id, so DataList[i] and IdList[i] describe the same
                                            // group.
                                            DataList.Add(new System.Collections.ObjectModel.ObservableCollection<Drone>());
                                            // Every run of non-digits is removed, so "ESC12" gives
                                            // 12, and "A1 B2" gives 12 as well, because all digits
                                            // in the header join.
                                            string num = Regex.Replace(dataTable.Columns[i * 10].ColumnName, @"[^0-9]+", "");
                                            // int.Parse throws when the header has no digits, and
                                            // the catch below reports it.
                                            IdList.Add(int.Parse(num));
                                        }
                                        // Row i becomes sample No i for every id, so all ids share
                                        // the same X values.
                                        for (int i = 0; i < dataTable.Rows.Count; i++)
                                        {
                                            // Cancel is checked once per row, and rows already
                                            // read stay in DataList.
                                            if (bWorker.CancellationPending)
                                            {
                                                e.Cancel = true;
                                                return;
                                            }
                                            for (int j = 0; j < dataTable.Columns.Count / 10; j++)
                                            {
                                                // The id column of each group is skipped, and its
                                                // nine other columns make up the sample.
                                                Drone drone = new Drone(
                                                    i,
                                                    GetDouble(dataTable.Rows[i][j * 10 + 1]),
                                                    GetDouble(dataTable.Rows[i][j * 10 + 2]),
                                                    GetDouble(dataTable.Rows[i][j * 10 + 3]),
                                                    GetDouble(dataTable.Rows[i][j * 10 + 4]),
                                                    GetDouble(dataTable.Rows[i][j * 10 + 5]),
                                                    GetDouble(dataTable.Rows[i][j * 10 + 6]),
                                                    GetDouble(dataTable.Rows[i][j * 10 + 7]),
                                                    GetDouble(dataTable.Rows[i][j * 10 + 8]),
                                                    GetDouble(dataTable.Rows[i][j * 10 + 9])
                                                );
                                                // DataList[j] belongs to group j, which starts at
                                                // column j * 10.
                                                DataList[j].Add(drone);
                                            }
                                        }
                                    }
                                    break;
                                case 6:
                                    {
                                        // Brushed captures use groups of 13 columns. The last
                                        // column of each group is read as text.
                                        for (int i = 0; i < dataTable.Columns.Count / 13; i++)
                                        {
                                            // As in mode 2, the list and its id are added together
                                            // so their indexes match.
                                            DataList.Add(new System.Collections.ObjectModel.ObservableCollection<Drone>());
                                            // The id comes from the digits of the group's first
                                            // header, here at column i * 13.
                                            string num = Regex.Replace(dataTable.Columns[i * 13].ColumnName, @"[^0-9]+", "");
                                            IdList.Add(int.Parse(num));
                                        }
                                        for (int i = 0; i < dataTable.Rows.Count; i++)
                                        {
                                            if (bWorker.CancellationPending)
                                            {
                                                e.Cancel = true;
                                                return;
                                            }
                                            for (int j = 0; j < dataTable.Columns.Count / 13; j++)
                                            {
                                                // Column 0 of the group is the id column and is
                                                // skipped. Columns 1 to 11 are parsed as numbers and
                                                // column 12 as text.
                                                Drone drone = new Drone(
                                                    i,
                                                    GetDouble(dataTable.Rows[i][j * 13 + 1]),
                                                    GetDouble(dataTable.Rows[i][j * 13 + 2]),
                                                    GetDouble(dataTable.Rows[i][j * 13 + 3]),
                                                    GetDouble(dataTable.Rows[i][j * 13 + 4]),
                                                    GetDouble(dataTable.Rows[i][j * 13 + 5]),
                                                    GetDouble(dataTable.Rows[i][j * 13 + 6]),
                                                    GetDouble(dataTable.Rows[i][j * 13 + 7]),
                                                    GetDouble(dataTable.Rows[i][j * 13 + 8]),
                                                    GetDouble(dataTable.Rows[i][j * 13 + 9]),
                                                    GetDouble(dataTable.Rows[i][j * 13 + 10]),
                                                    GetDouble(dataTable.Rows[i][j * 13 + 11]),
                                                    GetString(dataTable.Rows[i][j * 13 + 12])
                                                );
                                                // The sample goes to the list of group j, created
                                                // above.
                                                DataList[j].Add(drone);
                                            }
                                        }
                                    }
                                    break;
                                case 4:
                                    {
                                        // Debug captures use groups of 14 columns.
                                        for (int i = 0; i < dataTable.Columns.Count / 14; i++)
                                        {
                                            // One list per full group of 14. Columns left over
                                            // after the last full group are ignored.
                                            DataList.Add(new System.Collections.ObjectModel.ObservableCollection<Drone>());
                                            string num = Regex.Replace(dataTable.Columns[i * 14].ColumnName, @"[^0-9]+", "");
                                            // int.Parse throws for a header without digits, and
                                            // the catch reports the message.
                                            IdList.Add(int.Parse(num));
                                        }
                                        for (int i = 0; i < dataTable.Rows.Count; i++)
                                        {
                                            if (bWorker.CancellationPending)
                                            {
                                                e.Cancel = true;
                                                return;
                                            }
                                            for (int j = 0; j < dataTable.Columns.Count / 14; j++)
                                            {
                                                // Thirteen numeric columns follow the id column,
                                                // matching the thirteen fields of a debug-frame
                                                // sample.
                                                Drone drone = new Drone(
                                                   i,
                                                   GetDouble(dataTable.Rows[i][j * 14 + 1]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 2]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 3]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 4]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 5]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 6]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 7]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 8]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 9]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 10]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 11]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 12]),
                                                   GetDouble(dataTable.Rows[i][j * 14 + 13])
                                                );
                                                DataList[j].Add(drone);
                                            }
                                        }
                                    }
                                    break;
                            }
                            // With fewer columns than one group, IdList is empty and this throws.
                            // The catch reports it as a load failure.
                            this.CurrentChannel = IdList[0];
                            // The chart rebuild and the channel buttons touch controls, so they
                            // run on the UI thread.
                            this.Invoke(new Action(() =>
                            {
                                // InitChart runs before InitMember, because the checkbox loop in
                                // InitMember counts the new series.
                                this.InitChart();
                                this.InitMember();
                                // The channel panel was already emptied by BtnLoad_Click, so these
                                // buttons follow the "ID" label in IdList order.
                                for (int i = 0; i < IdList.Count; i++)
                                {
                                    // Only the button for IdList[0] starts checked. The handler is
                                    // attached after construction, so building the button does not
                                    // switch channels.
                                    RadioButton rBtn = new RadioButton
                                    {
                                        Size = new System.Drawing.Size(60, 25),
                                        Text = Convert.ToString(IdList[i]),
                                        Margin = new Padding(3, 8, 3, 3),
                                        Checked = IdList[i] == this.CurrentChannel ? true : false
                                    };
                                    rBtn.CheckedChanged += new System.EventHandler(this.Channel_CheckedChanged);
                                    this.ChannelPanel.Controls.Add(rBtn);
                                }
                                // Refreshes the readout names to match the mode just chosen from
                                // the headers.
                                this.ShowReal();
                            }));
                            // Builds the offline view for the first id.
                            SetChannelData();
                        }
                        else
                        {
                            // Reached when the headers picked mode 1.
                            this.Invoke(new Action(() =>
                            {
                                MsgBox.Show(this.MainParent, "载入失败，请检查载入文件内容是否符合载入条件", "温馨提示");
                            }));
                        }
                    }
                    else
                    {
                        // Reached only for a table with rows but no columns.
                        this.Invoke(new Action(() =>
                        {
                            MsgBox.Show(this.MainParent, "载入失败，请检查载入文件内容是否符合载入条件", "温馨提示");
                        }));
                    }
                }
                else
                {
                    // Reached for a file with no data rows after the header.
                    this.Invoke(new Action(() =>
                    {
                        MsgBox.Show(this.MainParent, "载入失败，请检查载入文件内容是否符合载入条件", "温馨提示");
                    }));
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the load here, including a header without digits or a bad
                // number. Samples already added to DataList stay there.
                Log.Error(ex.Message);
                this.Invoke(new Action(() =>
                {
                    // The raw exception message is shown as it is, on the UI thread.
                    MsgBox.Show(this.MainParent, ex.Message, "温馨提示");
                }));
            } 
        }

        /// <summary>
        /// Background worker body for .cdat captures. It finds the first 0xF1 start byte, then
        /// passes the file to ParseCanBuf in 16-byte frames and checks for cancel before each one.
        /// </summary>
        private void LoadFromCDat(object sender, DoWorkEventArgs e)
        {
            // sender is the BackgroundWorker created in ShowWaiting.
            BackgroundWorker bWorker = (BackgroundWorker)sender;
            string fileName = (string)e.Argument;
            try
            {
                // The file is opened read-only. Each exit path shown closes it by hand.
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // The file must hold more than one frame's worth of bytes. Otherwise a notice is
                // shown and nothing is parsed.
                if (fs.Length > 16)
                {
                    // Scans byte by byte from the start. With no 0xF1 anywhere, the scan stops at
                    // the end of the file, the first Read below returns 0, and nothing is parsed.
                    for (int i = 0; i < fs.Length; i++)
                    {
                        if (fs.ReadByte() == 0xf1)
                        {
                            // ReadByte has already moved past the 0xF1, so the stream is rewound
                            // to it and the first frame starts on its marker.
                            fs.Seek(i, SeekOrigin.Begin);
                            break;
                        }
                    }
                    // One reusable 16-byte frame buffer. offset stays 0 and count stays 16, so
                    // each Read asks for exactly one frame.
                    byte[] header = new byte[16];
                    int offset = 0;
                    int count = header.Length;
                    // The count starts at the whole file length, including bytes skipped before
                    // the first 0xF1. A file longer than int.MaxValue bytes makes this conversion
                    // throw.
                    int ToCount = this.GetInt(fs.Length);
                    int tCount = 0;
                    // ToCount drops by each read, so the loop also stops once the remaining count
                    // reaches zero.
                    while (ToCount > 0)
                    {
                        Application.DoEvents();
                        // Cancel is checked before every frame. The file is closed and the samples
                        // already parsed stay in DataList.
                        if (bWorker.CancellationPending)
                        {
                            fs.Close();
                            e.Cancel = true;
                            return;
                        }
                        // The same buffer is reused for every frame. ParseCanBuf copies what it
                        // keeps before the next read overwrites it, because the Invoke inside it
                        // does not return until the frame is handled.
                        int read = fs.Read(header, offset, count);
                        if (read < 0)
                        {
                            throw new EndOfStreamException
                                    (String.Format("文件读取到{0}失败！", read));
                        }
                        // A read of 0 means the end of the stream, so the loop stops.
                        if (read == 0)
                            break;
                        // A short last read still passes the whole buffer, so the bytes after it
                        // are left over from the previous frame. The 0xF1, 0xEF and CRC checks in
                        // ParseCanBuf decide whether that frame is used.
                        ParseCanBuf(header);
                        // Example: a 160-byte file that starts with 0xF1. ToCount goes 144, 128,
                        // down to 32 after the eighth read, where the break fires, so eight frames
                        // are parsed and the last two are not.
                        ToCount -= read;
                        tCount += read; 
                        // The loop ends once the remaining count is 32 or less, that is two frames
                        // or fewer.
                        if (ToCount < 33)
                            break; 
                    }
                    // The file is closed before the view is rebuilt.
                    fs.Close();
                    // After parsing, the offline view is built from DataList for the current
                    // channel.
                    SetChannelData();
                }
                else
                {
                    // A file of 16 bytes or fewer is closed without being read.
                    fs.Close();
                    MsgBox.Show(this.MainParent, "请检查加载的文件内容是否符合解析条件", "温馨提示");
                }
            }
            catch (System.Exception)
            {
                // Rethrows with the original stack. A BackgroundWorker catches an exception from
                // DoWork and reports it in the completed event's Error.
                throw;
            }
        }

        /// <summary>
        /// DBNull maps to an empty string. A null argument throws at GetType.
        /// </summary>
        private string GetString(object value)
        {
            return (value.GetType() == typeof(DBNull)) ? "" : Convert.ToString(value);
        }

        /// <summary>
        /// DBNull maps to 0. Convert.ToInt32 throws on text that is not a whole number and on
        /// values outside the int range.
        /// </summary>
        private int GetInt(object value)
        {
            return (value.GetType() == typeof(DBNull)) ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// Rounds to one decimal by formatting with N1 and parsing back, both in the current
        /// culture. 12.34 gives 12.3, and 1234.56 gives 1234.6 because the group separator parses
        /// back. DBNull gives 0, and a null argument throws at GetType.
        /// </summary>
        private double GetDouble(object value)
        {

            return (value.GetType() == typeof(DBNull)) ? 0 : Convert.ToDouble(string.Format("{0:N1}", Convert.ToDouble(value)));
        }

        /// <summary>
        /// Every call here is paired with ChartEndUpdate. Only the chart control's layout is
        /// suspended.
        /// </summary>
        private void ChartBeginUpdate()
        {
            this.chart.SuspendLayout();
        }

        /// <summary>
        /// NeedBind rebinds the series to the current DynamicData instance before layout resumes.
        /// </summary>
        private void ChartEndUpdate(bool NeedBind)
        {
            // InitChart passes false. SetChannelData passes true, because it may have replaced
            // DynamicData.
            if (NeedBind)
            {
                BindDataSource();
            }
            this.chart.ResumeLayout();
        }

        /// <summary>
        /// Every series shares one DynamicData and picks its own field through its DataMember.
        /// Replacing DynamicData leaves the series on the old collection until this runs again.
        /// </summary>
        private void BindDataSource()
        {
            // The loop casts each series to FastLine, so every series on the chart must be a
            // FastLine. The designer and ChartUtils.GetFastLine both provide FastLine series.
            foreach (FastLine series in this.chart.Series)
            {
                series.DataSource = DynamicData;
            }
        }

        /// <summary>
        /// Rebuilds what the chart shows for CurrentChannel. In live mode it clears the view and
        /// restarts on a fixed 0 to 100 window, so this channel's new samples are drawn from empty.
        /// Offline, it copies the channel's stored samples into a fresh DynamicData and rebinds
        /// every series to it.
        /// </summary>
        private void SetChannelData()
        {
            // Called from the load workers and from the radio buttons. The worker path waits here
            // until the rebuild has finished.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(SetChannelData));
                return;
            }
            // SecondParent's IsOpen chooses the live view over a copy of the stored samples.
            if (this.SecondParent.IsOpen)
            {
                // Keeps ParseCanBuf from adding samples while the series are cleared and rebound.
                this.IsBusy = true;
                ChartBeginUpdate();
                // A fixed window of 0 to 100. UpdateValue turns Automatic back on once more than
                // 101 points exist.
                this.chart.Axes.Bottom.Maximum = 100;
                this.chart.Axes.Bottom.Minimum = 0;
                this.chart.Axes.Bottom.MinAxisIncrement = 1;
                this.chart.Axes.Bottom.Automatic = false;
                InitSeries();
                InitDynamicData();
                // Binds the series to the cleared collection, so the next live sample of this
                // channel is the first point shown.
                BindDataSource();
                ChartEndUpdate(true);
                this.IsBusy = false;
            }
            else
            {
                // InitAxes runs first, on the samples already stored, so the axis maxima match the
                // channel about to be shown.
                InitAxes(false);
                InitSeries();
                InitDynamicData();
                ChartBeginUpdate();
                // With nothing stored, DynamicData stays the empty cleared collection, and the
                // chart shows no points.
                if (this.DataList.Count > 0)
                {
                    // IdList and DataList share indexes, so IndexOf finds the channel's list. A
                    // new collection is created here, and ChartEndUpdate(true) rebinds the series
                    // to it.
                    DynamicData = new System.Collections.ObjectModel.ObservableCollection<Drone>(
                        this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x));
                }
                // Rebinding here is what makes the new collection visible. Without it the series
                // would stay on the old, cleared one.
                ChartEndUpdate(true);
                // Focus moves to TbMove so the arrow keys page the chart straight after a load or
                // channel switch.
                TbMove.Focus();
            }
        }

        /// <summary>
        /// Decodes one 16-byte frame. Byte 0 is 0xF1 and byte 15 is 0xEF. Byte 14 is the CRC of
        /// bytes 0 to 13. Bytes 1 to 4 hold the CAN id, low byte first. Byte 5 is the payload
        /// length, and bytes 6 to 13 are the payload. A frame that fails any of these checks is
        /// dropped without notice.
        /// </summary>
        private void ParseCanBuf(byte[] buf)
        {
            // The load worker also calls this, so every frame runs on the UI thread through a
            // blocking Invoke. The per-id lists below are only touched there.
            if (this.InvokeRequired)
            {
                // Invoke blocks the caller until the frame is decoded, so frames from a file are
                // handled strictly in file order.
                this.Invoke(new Dele_ParseBuf(ParseCanBuf), new object[] { buf });
            }
            else
            {
                // While SetChannelData rebuilds the live view, IsBusy is set and incoming frames
                // are thrown away, not queued.
                if (!this.IsBusy)
                {
                    // The cheap start and end byte checks come before the CRC, so most misaligned
                    // buffers are rejected without computing it.
                    if (buf[0] == 0xf1 && buf[15] == 0xef)
                    {
                        // CRC.CountCRC gets a new array holding only bytes 0 to 13. Its result
                        // must equal byte 14.
                        byte crc = CRC.CountCRC(buf.Take(14).ToArray());
                        if (crc == buf[14])
                        {
                            // Bytes 1 to 4 are copied out before the id is assembled from them.
                            byte[] canId = new byte[4];
                            Buffer.BlockCopy(buf, 1, canId, 0, 4);
                            uint cid = (uint)((canId[0]) | canId[1] << 8 | canId[2] << 16 | canId[3] << 24 & 0x080);
                            // Ids that fit in 11 bits (below 0x800) are handled as debug
                            // telemetry. Anything wider goes to the CAN branch below.
                            if ((cid & 0xFFFFF800) == 0x0)//Debug 数据
                            {
                                // A mode switch rebuilds axes, series, checkboxes and readout
                                // names. The guard limits this to the first frame of a new kind
                                // instead of every frame.
                                if (this.CurrentMode != 4)
                                {
                                    this.CurrentMode = 4;
                                    this.InitChart();
                                    this.InitMember();
                                    this.ShowReal();
                                }
                                // Only the low four bits name the controller here, so 0x123 and
                                // 0x013 both count as id 3.
                                int id = (int)(cid & 0x0F);
                                // A new id appends one entry each to IdList, CountList, DataList
                                // and the three D caches. All of them are read with the index from
                                // IdList.IndexOf, so they must keep the same length and order.
                                if (!this.IdList.Contains(id))
                                {
                                    // The id and a counter of 0 are appended together, so this
                                    // id's first D1 sample gets No 0.
                                    this.IdList.Add(id);
                                    this.CountList.Add(0);
                                    // The first id ever seen becomes the shown channel.
                                    if (this.IdList.Count == 1)
                                    {
                                        // From here on, frames for other ids are stored but not
                                        // drawn until their button is checked.
                                        this.CurrentChannel = id;
                                    }
                                    // Checked is set in the initializer before the handler is
                                    // attached, so creating the button does not call
                                    // SetChannelData.
                                    RadioButton rBtn = new RadioButton
                                    {
                                        Size = new System.Drawing.Size(60, 25),
                                        Text = Convert.ToString(id),
                                        Margin = new Padding(3, 8, 3, 3),
                                        Checked = id == this.CurrentChannel ? true : false
                                    };
                                    rBtn.CheckedChanged += new System.EventHandler(this.Channel_CheckedChanged);
                                    // Buttons are appended in first-seen order, the same order as
                                    // IdList.
                                    this.ChannelPanel.Controls.Add(rBtn);
                                    // The cache arrays start zeroed. A D1 sample that arrives
                                    // before any D2, D3 or D4 frame reports zero for those fields.
                                    D2List.Add(new byte[8]);
                                    D3List.Add(new byte[8]);
                                    D4List.Add(new byte[8]);
                                    DataList.Add(new System.Collections.ObjectModel.ObservableCollection<Drone>());
                                }
                                // The index is always valid here, because a new id was appended
                                // just above.
                                var index = this.IdList.IndexOf(id);
                                // buf[6] is the message type. D2, D3 and D4 only refresh the
                                // per-id cache. D1 completes a sample by combining its own bytes
                                // with whatever the caches last held.
                                switch (buf[6])//点击包解析
                                {
                                    case 0xD1:
                                        // Raw speed is divided by pole count times gear ratio.
                                        // With 10 poles and ratio 1, raw 5000 gives 500. The
                                        // product must not be zero.
                                        double rpm = ((double)(buf[9] << 8 | buf[8])) / (this.MotorPloes * this.GearRatio);

                                        // Little-endian 16-bit: buf[10] 0x2C and buf[11] 0x01 give
                                        // 300. GetDouble rounds it to one decimal when the sample
                                        // is built.
                                        double temperatureE = ((double)(buf[11] << 8 | buf[10])); ;

                                        // The swap makes buf[12] the high byte and buf[13] the low
                                        // byte, the reverse of the other fields. For example, 0x01
                                        // in buf[12] and 0x02 in buf[13] give 258.
                                        byte[] tByte = { buf[13], buf[12] };
                                        double vbatStatus = ((double)(tByte[1] << 8 | tByte[0])); ;

                                        // The cached copy starts at buf[6], so index 0 is the type
                                        // byte and fields begin at index 2. This is a signed
                                        // 16-bit value in hundredths: bytes 0x10, 0x27 give 10000,
                                        // shown as 100.00.
                                        double temperatureM = (double)((short)(D2List[index][3] << 8
                                                                       | D2List[index][2])) * 0.01;
                                        // Unsigned, so the bytes 0xFF, 0xFF give 655.35 instead of
                                        // a negative value.
                                        double power = (double)((ushort)(D2List[index][5] << 8
                                                                       | D2List[index][4])) * 0.01;
                                        // PWM and the next field are single cached bytes, so they
                                        // range from 0 to 255 and are not scaled.
                                        double pwm = (double)D2List[index][6];
                                        double brPwm = (double)D2List[index][7];
                                        // Signed 16-bit thousandths: bytes 0x18, 0xFC give -1000,
                                        // that is -1.000.
                                        double aSpeedX = (double)((short)(D3List[index][3]
                                                                         << 8 | D3List[index][2])) * 0.001;
                                        // Y and Z use the same signed thousandths as X, taken from
                                        // byte pairs 4 and 5, then 6 and 7.
                                        double aSpeedY = (double)((short)(D3List[index][5]
                                                                          << 8 | D3List[index][4])) * 0.001;
                                        double aSpeedZ = (double)((short)(D3List[index][7]
                                                                          << 8 | D3List[index][6])) * 0.001;
                                        // Signed 16-bit tenths: bytes 0x84, 0x03 give 900, that is
                                        // 90.0.
                                        double gSpeedX = (double)((short)(D4List[index][3]
                                                                          << 8 | D4List[index][2])) * 0.1;
                                        // Y and Z use the same signed tenths as X, taken from byte
                                        // pairs 4 and 5, then 6 and 7.
                                        double gSpeedY = (double)((short)(D4List[index][5]
                                                                          << 8 | D4List[index][4])) * 0.1;
                                        double gSpeedZ = (double)((short)(D4List[index][7]
                                                                          << 8 | D4List[index][6])) * 0.1;
                                        // No is the per-id sample counter and becomes the X value
                                        // of the point.
                                        Drone dData = new Drone(
                                            this.CountList[index],
                                            GetDouble(rpm),
                                            GetDouble(temperatureE),
                                            temperatureM,
                                            power,
                                            pwm,
                                            brPwm,
                                            aSpeedX,
                                            aSpeedY,
                                            aSpeedZ,
                                            gSpeedX,
                                            gSpeedY,
                                            gSpeedZ,
                                            vbatStatus);

                                        // The sample is stored before the live check, so it is
                                        // still there after a later channel switch or offline
                                        // view.
                                        this.DataList[index].Add(dData);
                                        // The counter moves only when a sample is stored, so each
                                        // id's No values run 0, 1, 2 and so on without gaps.
                                        this.CountList[index]++;
                                        // Samples always go into DataList. They are also pushed
                                        // into DynamicData and the series only in live mode, and
                                        // only for the shown channel.
                                        if (this.SecondParent.IsOpen)
                                        {
                                            // Samples for ids that are not shown are only stored.
                                            if (id == this.CurrentChannel)
                                            {
                                                this.DynamicData.Add(dData);
                                                // This code is already on the UI thread, so Invoke
                                                // runs the additions at once, before InitAxes.
                                                this.Invoke(new Action(() =>
                                                {
                                                    // These indexes follow the series order InitChart
                                                    // builds for mode 4.
                                                    this.chart[0].Add(dData.Rpm);
                                                    this.chart[1].Add(dData.Pwm);
                                                    this.chart[2].Add(dData.Input);
                                                    this.chart[3].Add(dData.Volt);
                                                    this.chart[4].Add(dData.EscTemperature);
                                                    this.chart[5].Add(dData.MotorTemperature);
                                                    this.chart[6].Add(dData.X_AS);
                                                    this.chart[7].Add(dData.Y_AS);
                                                    this.chart[8].Add(dData.Z_AS);
                                                    this.chart[9].Add(dData.X_GS);
                                                    this.chart[10].Add(dData.Y_GS);
                                                    this.chart[11].Add(dData.Z_GS);
                                                    this.chart[12].Add(dData.Status);
                                                }));
                                                // Rescales the axes from the full stored list after
                                                // every sample.
                                                this.InitAxes(true);
                                                // Pushes the newest values to SecondParent's
                                                // readout.
                                                this.UpdateValue();
                                            }
                                        }
                                        break;
                                    case 0xD2:
                                        // buf[5] must be at most 8, the size of the cache arrays,
                                        // or BlockCopy throws.
                                        Buffer.BlockCopy(buf, 6, D2List[index], 0, buf[5]);
                                        break;
                                    case 0xD3:
                                        // The same rule applies as for D2: the length byte must
                                        // not exceed 8.
                                        Buffer.BlockCopy(buf, 6, D3List[index], 0, buf[5]);
                                        break;
                                    case 0xD4:
                                        // Only the cache changes here. The gyro values appear with
                                        // the next D1 sample of this id.
                                        Buffer.BlockCopy(buf, 6, D4List[index], 0, buf[5]);
                                        break;
                                }
                            }
                            else
                            {
                                // A set bit 7 in the id makes the frame be skipped entirely.
                                bool isFrame = Convert.ToBoolean(cid >> 7 & (uint)0x01);
                                if (!isFrame)
                                {
                                    // Any mode other than the CAN modes 2, 3, 5 and 6 switches to
                                    // 2 on the first CAN frame. An existing mode 3, 5 or 6 is
                                    // kept.
                                    if (this.CurrentMode != 2 && this.CurrentMode != 3 && this.CurrentMode != 5 && this.CurrentMode != 6) 
                                    {
                                        this.CurrentMode = 2;
                                        this.InitChart();
                                        this.InitMember();
                                        this.ShowReal();
                                    }
                                    // Example: cid 0x040A25 has bit 7 clear, gives id 0x25 (37),
                                    // and takes message type 0x040A from bits 8 to 23.
                                    int id = System.Convert.ToInt32(((uint)cid & (uint)0x07f));
                                    // A new CAN id gets the same set of parallel entries as a
                                    // debug id, with its own three caches.
                                    if (!this.IdList.Contains(id))
                                    {
                                        this.IdList.Add(id);
                                        this.CountList.Add(0);
                                        // The first id of any kind becomes the shown channel.
                                        if (this.IdList.Count == 1)
                                        {
                                            this.CurrentChannel = id;
                                        }
                                        // As above, Checked is set before the handler is attached,
                                        // so no channel switch fires while the button is built.
                                        RadioButton rBtn = new RadioButton
                                        {
                                            Size = new System.Drawing.Size(60, 25),
                                            Text = Convert.ToString(id),
                                            Margin = new Padding(3, 8, 3, 3),
                                            Checked = id == this.CurrentChannel ? true : false
                                        };
                                        rBtn.CheckedChanged += new System.EventHandler(this.Channel_CheckedChanged);
                                        // Buttons follow IdList order, so the button text and the
                                        // list index refer to the same id.
                                        this.ChannelPanel.Controls.Add(rBtn);
                                        // Zeroed caches mean a sample built before its companion
                                        // frames arrive reports zero power, temperatures and
                                        // input.
                                        Msg2List.Add(new byte[8]);
                                        // Msg3List and MsgList start zeroed, so ph, pl, the byte
                                        // after them, input, voltage and status read 0 until their
                                        // frames arrive.
                                        Msg3List.Add(new byte[8]);
                                        MsgList.Add(new byte[8]);
                                        DataList.Add(new System.Collections.ObjectModel.ObservableCollection<Drone>());
                                    }
                                    // Always valid, because the id was appended above if it was
                                    // new.
                                    var index = this.IdList.IndexOf(id);
                                    // 0x040A and 0x4E52 complete a sample. 0x040B, 0x4E53, 0x040C,
                                    // 0x041B and 0x4E54 only fill the per-id caches and may switch
                                    // the mode. Any other type is ignored.
                                    switch (cid >> 8 & (uint)0xffff)
                                    {
                                        case 0x040A:
                                        case 0x4E52:
                                            {
                                                // Raw speed is scaled by 10 before the divide. Raw
                                                // 1200 with 10 poles and ratio 1 gives 1200.
                                                double rpm = (Math.Abs((buf[7] << 8 | buf[6])) * 10.0) / (MotorPloes * GearRatio);
                                                // PWM is unsigned 16-bit, from buf[8] (low) and
                                                // buf[9] (high). It is later scaled by 32768 or
                                                // 8192, depending on the mode.
                                                double pwm = (double)(buf[9] << 8 | buf[8]);
                                                byte[] tByte = {
                                                    buf[11],
                                                    buf[10]
                                                };
                                                // Unlike the D1 path, buf[11] is the high byte here.
                                                // 0x02 in buf[10] and 0x01 in buf[11] give 258.
                                                double vbatStatus = ((double)(buf[11] << 8 | buf[10]));
                                                // Power and motor temperature are unsigned 16-bit
                                                // tenths from the 0x040B/0x4E53 cache. Bytes 0xE8,
                                                // 0x03 give 1000, that is 100.0.
                                                ushort pwr = (ushort)(Msg2List[index][1] << 8 | Msg2List[index][0]);
                                                // Goes through float on the way, so raw 1000 gives
                                                // 100.0, and GetDouble later rounds the result to
                                                // one decimal.
                                                float power = (float)((double)((float)pwr) * 0.1);
                                                ushort tem = (ushort)(Msg2List[index][3] << 8 | Msg2List[index][2]);
                                                float temperatureM = (float)((double)((float)tem) * 0.1);
                                                // Going through char keeps the plain byte value, so
                                                // 0x41 gives 65.
                                                int temperatureE = System.Convert.ToInt32(System.Convert.ToChar(Msg2List[index][4]));
                                                // ph, pl and befer are bytes 0, 1 and 2 of the
                                                // 8-byte cache. An 8-byte 0x040C, 0x041B or 0x4E54
                                                // frame all fill that same cache.
                                                int ph = System.Convert.ToInt32(System.Convert.ToChar(Msg3List[index][0]));
                                                int pl = System.Convert.ToInt32(System.Convert.ToChar(Msg3List[index][1]));
                                                int befer = System.Convert.ToInt32(System.Convert.ToChar(Msg3List[index][2]));
                                                // Input is built from MsgList bytes 3 (low) and 4
                                                // (high), so it ranges from 0 to 65535.
                                                double input = (double)(Math.Abs((MsgList[index][4] << 8 | MsgList[index][3])));
                                                // Voltage comes from MsgList bytes 1 (low) and 2
                                                // (high). Mode 6 turns it into a percentage of
                                                // 32768.
                                                double volt = (double)(MsgList[index][2] << 8 | MsgList[index][1]);
                                                // Only byte 0 of MsgList forms the status. Mode 6
                                                // alone turns it into hex text.
                                                byte[] status = { MsgList[index][0] };
                                                // The sample layout depends on the mode chosen by
                                                // earlier frames. Mode 6 alone carries input, output
                                                // voltage and a hex status text.
                                                if (CurrentMode == 6)
                                                {
                                                    // The PWM percentage uses 32768 as full scale here,
                                                    // so raw 16384 gives 50.0.
                                                    Drone dData = new Drone(
                                                        this.CountList[index],
                                                        GetDouble(rpm),
                                                        GetDouble((pwm / 32768.0) * 100.0),
                                                        GetDouble(power),
                                                        GetDouble(temperatureM),
                                                        GetDouble(temperatureE),
                                                        GetDouble(ph),
                                                        GetDouble(pl),
                                                        GetDouble(befer),
                                                        GetDouble(input),
                                                        GetDouble((volt / 32768.0) * 100.0),
                                                        vbatStatus,
                                                        Converter.ToHexString(status, false));
                                                    // Stored first, then drawn only in live mode for the
                                                    // shown channel, as in the debug path.
                                                    this.DataList[index].Add(dData);
                                                    this.CountList[index]++;
                                                    if (this.SecondParent.IsOpen)
                                                    {
                                                        if (this.CurrentChannel == id)
                                                        {
                                                            this.DynamicData.Add(dData);
                                                            // Mode 6 has eleven series, and these indexes match
                                                            // InitChart's order for it.
                                                            this.chart[0].Add(dData.Rpm);
                                                            this.chart[1].Add(dData.Pwm);
                                                            this.chart[2].Add(dData.Input);
                                                            this.chart[3].Add(dData.Volt);
                                                            this.chart[4].Add(dData.Temperature);
                                                            this.chart[5].Add(dData.Mos);
                                                            this.chart[6].Add(dData.Cap);
                                                            this.chart[7].Add(dData.MotorTemperature);
                                                            this.chart[8].Add(dData.BrushRpm);
                                                            this.chart[9].Add(dData.BrushPwm);
                                                            this.chart[10].Add(dData.Status);
                                                            this.InitAxes(true);
                                                            this.UpdateValue();
                                                        }
                                                    }
                                                }
                                                else if (CurrentMode == 3)
                                                {
                                                    // Mode 3 uses 8192 as the PWM full scale, so raw
                                                    // 4096 gives 50.0.
                                                    Drone dData = new Drone(
                                                        this.CountList[index],
                                                        GetDouble(rpm),
                                                        GetDouble((pwm / 8192.0) * 100.0),
                                                        GetDouble(power),
                                                        GetDouble(temperatureM),
                                                        GetDouble(temperatureE),
                                                        GetDouble(ph),
                                                        GetDouble(pl),
                                                        GetDouble(befer),
                                                        vbatStatus);
                                                    this.DataList[index].Add(dData);
                                                    this.CountList[index]++;
                                                    if (this.SecondParent.IsOpen)
                                                    {
                                                        if (this.CurrentChannel == id)
                                                        {
                                                            this.DynamicData.Add(dData);
                                                            this.chart[0].Add(dData.Rpm);
                                                            this.chart[1].Add(dData.Pwm);
                                                            this.chart[2].Add(dData.Input);
                                                            this.chart[3].Add(dData.Volt);
                                                            this.chart[4].Add(dData.Temperature);
                                                            this.chart[5].Add(dData.Mos);
                                                            this.chart[6].Add(dData.Cap);
                                                            this.chart[7].Add(dData.MotorTemperature);
                                                            this.chart[8].Add(dData.Status);
                                                            this.InitAxes(true);
                                                            this.UpdateValue();
                                                        }
                                                    }
                                                }
                                                else if (CurrentMode == 5)
                                                {
                                                    // Mode 5 builds the same ten-field sample as mode 3,
                                                    // with the same 8192 scale. Only the frame that
                                                    // selected the mode differs.
                                                    Drone dData = new Drone(
                                                        this.CountList[index],
                                                        GetDouble(rpm),
                                                        GetDouble((pwm / 8192.0) * 100.0),
                                                        GetDouble(power),
                                                        GetDouble(temperatureM),
                                                        GetDouble(temperatureE),
                                                        GetDouble(ph),
                                                        GetDouble(pl),
                                                        GetDouble(befer),
                                                        vbatStatus);
                                                    this.DataList[index].Add(dData);
                                                    this.CountList[index]++;
                                                    if (this.SecondParent.IsOpen)
                                                    {
                                                        if (this.CurrentChannel == id)
                                                        {
                                                            this.DynamicData.Add(dData);
                                                            this.chart[0].Add(dData.Rpm);
                                                            this.chart[1].Add(dData.Pwm);
                                                            this.chart[2].Add(dData.Input);
                                                            this.chart[3].Add(dData.Volt);
                                                            this.chart[4].Add(dData.Temperature);
                                                            this.chart[5].Add(dData.Mos);
                                                            this.chart[6].Add(dData.Cap);
                                                            this.chart[7].Add(dData.MotorTemperature);
                                                            this.chart[8].Add(dData.Status);
                                                            this.InitAxes(true);
                                                            this.UpdateValue();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Mode 2 lands here. It uses the 32768 PWM scale and
                                                    // the ten-field sample without input or hex status.
                                                    Drone dData = new Drone(
                                                        this.CountList[index],
                                                        GetDouble(rpm),
                                                        GetDouble((pwm / 32768.0) * 100.0),
                                                        GetDouble(power),
                                                        GetDouble(temperatureM),
                                                        GetDouble(temperatureE),
                                                        GetDouble(ph),
                                                        GetDouble(pl),
                                                        GetDouble(befer),
                                                        vbatStatus);
                                                    this.DataList[index].Add(dData);
                                                    this.CountList[index]++;
                                                    if (this.SecondParent.IsOpen)
                                                    {
                                                        if (this.CurrentChannel == id)
                                                        {
                                                            this.DynamicData.Add(dData);
                                                            this.chart[0].Add(dData.Rpm);
                                                            this.chart[1].Add(dData.Pwm);
                                                            this.chart[2].Add(dData.Input);
                                                            this.chart[3].Add(dData.Volt);
                                                            this.chart[4].Add(dData.Temperature);
                                                            this.chart[5].Add(dData.Mos);
                                                            this.chart[6].Add(dData.Cap);
                                                            this.chart[7].Add(dData.MotorTemperature);
                                                            this.chart[8].Add(dData.Status);
                                                            this.InitAxes(true);
                                                            this.UpdateValue();
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case 0x040B:
                                        case 0x4E53:
                                            // 0x040B and 0x4E53 only refresh the power and
                                            // temperature bytes that the next 0x040A or 0x4E52
                                            // sample reads.
                                            Buffer.BlockCopy(buf, 6, Msg2List[index], 0, buf[5]);
                                            break;
                                        case 0x040C:
                                            // 0x040C has two layouts, told apart by length. 8
                                            // bytes go to Msg3List and select mode 3. Any other
                                            // length goes to MsgList and selects mode 6.
                                            if (buf[5] == 8)
                                            {
                                                // The rebuild happens on the first 8-byte 0x040C
                                                // only. Later ones just refresh the cache.
                                                if (this.CurrentMode != 3)
                                                {
                                                    this.CurrentMode = 3;
                                                    this.InitChart();
                                                    this.InitMember();
                                                    this.ShowReal();
                                                }
                                                Buffer.BlockCopy(buf, 6, Msg3List[index], 0, buf[5]);
                                            }
                                            else
                                            {
                                                // A 0x040C of any other length selects brushed mode,
                                                // and its buf[5] bytes go to MsgList.
                                                if (this.CurrentMode != 6)
                                                {
                                                    this.CurrentMode = 6;
                                                    this.InitChart();
                                                    this.InitMember();
                                                    this.ShowReal();
                                                }
                                                Buffer.BlockCopy(buf, 6, MsgList[index], 0, buf[5]);
                                            }
                                            break;
                                        case 0x041B:
                                            // Only 8-byte 0x041B frames are used. Frames of any
                                            // other length are ignored and change nothing.
                                            if (buf[5] == 8)
                                            {
                                                // 0x041B leaves mode 6 in place and only moves other
                                                // modes back to 2.
                                                if (this.CurrentMode != 2 && this.CurrentMode != 6)
                                                {
                                                    this.CurrentMode = 2;
                                                    this.InitChart();
                                                    this.InitMember();
                                                    this.ShowReal();
                                                }
                                                Buffer.BlockCopy(buf, 6, Msg3List[index], 0, buf[5]);
                                            }
                                            break;
                                        // 0x4E54 with 8 bytes selects mode 5. Other lengths are
                                        // ignored.
                                        case 0x4E54:
                                            // Frames of this type with any other length leave both
                                            // the mode and the caches untouched.
                                            if (buf[5] == 8)
                                            {
                                                if (this.CurrentMode != 5)
                                                {
                                                    this.CurrentMode = 5;
                                                    this.InitChart();
                                                    this.InitMember();
                                                    this.ShowReal();
                                                }
                                                Buffer.BlockCopy(buf, 6, Msg3List[index], 0, buf[5]);
                                            }
                                            break;
                                    }
                                }
                            } 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the newest live sample of the shown channel to the readout on SecondParent.
        /// Nothing happens while DynamicData is empty.
        /// </summary>
        private void UpdateValue()
        {
            // Reached from ParseCanBuf on the UI thread. A call from another thread re-enters
            // through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_UpdateValue(UpdateValue));
            }
            else
            {
                // Reads only the live collection, so in offline views the readout changes only
                // through the cursor.
                if (this.DynamicData != null && this.DynamicData.Count > 0)
                {
                    switch (this.CurrentMode)//其他
                    {
                        // Modes 2, 3 and 5 show the same ten values, in the order of the HW_CAN
                        // names.
                        case 2:
                        case 3:
                        case 5:
                            // Entry count and order must stay in step with the names ShowReal adds
                            // for the same mode. Modes 2, 3 and 5 share ten entries, 6 has
                            // thirteen and 4 fourteen.
                            this.SecondParent.Values = new string[]
                            {
                                    this.DynamicData.Last().No.ToString(),
                                    this.DynamicData.Last().Rpm.ToString(),
                                    this.DynamicData.Last().Pwm.ToString(),
                                    this.DynamicData.Last().Input.ToString(),
                                    this.DynamicData.Last().Volt.ToString(),//电机输出电压
                                    this.DynamicData.Last().Temperature.ToString(),
                                    this.DynamicData.Last().Mos.ToString(),
                                    this.DynamicData.Last().Cap.ToString(),
                                    this.DynamicData.Last().MotorTemperature.ToString(),
                                    this.DynamicData.Last().Status.ToString()
                            };
                            break;
                        // BrushStatus is already text and is passed through without ToString.
                        case 6://有刷
                            this.SecondParent.Values = new string[]
                            {
                                this.DynamicData.Last().No.ToString(),
                                this.DynamicData.Last().Rpm.ToString(),
                                this.DynamicData.Last().Pwm.ToString(),
                                this.DynamicData.Last().Input.ToString(),
                                this.DynamicData.Last().Volt.ToString(),//电机输出电压
                                this.DynamicData.Last().Temperature.ToString(),
                                this.DynamicData.Last().Mos.ToString(),
                                this.DynamicData.Last().Cap.ToString(),
                                this.DynamicData.Last().MotorTemperature.ToString(),
                                this.DynamicData.Last().BrushRpm.ToString(),
                                this.DynamicData.Last().BrushPwm.ToString(),
                                this.DynamicData.Last().Status.ToString(),
                                this.DynamicData.Last().BrushStatus
                            };
                            break;
                        // Mode 4 shows ESC temperature in place of the temperature, MOS and
                        // capacitor fields, then the six motion values.
                        case 4://Debug数据  
                            this.SecondParent.Values = new string[]
                            {
                                    this.DynamicData.Last().No.ToString(),
                                    this.DynamicData.Last().Rpm.ToString(),
                                    this.DynamicData.Last().Pwm.ToString(),
                                    this.DynamicData.Last().Input.ToString(),
                                    this.DynamicData.Last().Volt.ToString(),//电机输出电压
                                    this.DynamicData.Last().EscTemperature.ToString(),
                                    this.DynamicData.Last().MotorTemperature.ToString(),
                                    this.DynamicData.Last().X_AS.ToString(),
                                    this.DynamicData.Last().Y_AS.ToString(),
                                    this.DynamicData.Last().Z_AS.ToString(),
                                    this.DynamicData.Last().X_GS.ToString(),
                                    this.DynamicData.Last().Y_GS.ToString(),
                                    this.DynamicData.Last().Z_GS.ToString(),
                                    this.DynamicData.Last().Status.ToString()
                            };
                            break;
                    }
                    // Live views start on a fixed 0 to 100 window. Once the first series holds
                    // more than 101 points, the axis goes automatic and moves one step per sample
                    // to keep the newest point in view.
                    if (this.chart[0].YValues.Value.Length > 101)
                    {
                        // Automatic plus Scroll(1) moves the window by one sample on each new
                        // point.
                        this.chart.Axes.Bottom.Automatic = true;
                        this.chart.Axes.Bottom.MinAxisIncrement = 1;
                        this.chart.Axes.Bottom.Scroll(1, false);
                    }
                }
            }
        }

        #endregion

        #region 图像控制
        /// <summary>
        /// Radio buttons raise this for the button losing the check and the one gaining it. Only
        /// the newly checked one switches, and its text is the id.
        /// </summary>
        private void Channel_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes every control wired to this handler is a RadioButton.
            RadioButton rBtn = (RadioButton)sender;
            if (rBtn.Checked)
            {
                // The button text was built from the id, so Convert.ToInt32 gives that id back.
                this.CurrentChannel = Convert.ToInt32(rBtn.Text);
                // A channel switch rebuilds the whole view from the stored samples, or empties it
                // in live mode.
                SetChannelData();
            }
        }

        /// <summary>
        /// Keeps mouse scrolling inside the data, between 0 and the last index of the first series.
        /// </summary>
        private void Chart_Scroll(object sender, EventArgs e)
        {
            // Runs after each scroll and pulls the bottom axis back inside the data.
            Steema.TeeChart.Axis axis = chart.Axes.Bottom;
            if (axis.Minimum < 0)
            {
                axis.Minimum = 0;
            }
            // Example: with 250 points, a maximum of 260 becomes 249.
            if (axis.Maximum >= chart.Series[0].Count)
            {
                axis.Maximum = chart.Series[0].Count - 1;
            }
            chart.Refresh();
        }

        /// <summary>
        /// Tag holds the series index as text. Designer checkboxes and those from
        /// ChartUtils.GetCheckBox both depend on it.
        /// </summary>
        private void Series_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes only checkboxes raise this event.
            CheckBox chBox = (CheckBox)sender;
            // Only visibility changes, and the series keeps its points while hidden.
            chart.Series[Convert.ToInt32(chBox.Tag)].Visible = chBox.Checked; 
        }
        #endregion

        #region 文件存储
        /// <summary>
        /// Used by GoLoad to re-enter itself on the UI thread.
        /// </summary>
        private delegate void DelegateGoLoad(string fileName);

        /// <summary>
        /// A table with no rows or no columns stops with a notice before any dialog opens.
        /// </summary>
        private void ExportCSV(DataTable dt)
        {
            // Both empty checks happen before the save dialog, so no file is created for an empty
            // table.
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Show(this.MainParent, "没有数据可供导出！", "温馨提示");
                return;
            }
            if (dt.Columns.Count <= 0)
            {
                MsgBox.Show(this.MainParent, "没有数据可供导出！", "温馨提示");
                return;
            }
            // CreatePrompt is false, so the dialog does not ask before a new file is named.
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                Filter = "Excel files (*.csv)|*.csv",
                FilterIndex = 0,
                RestoreDirectory = true,
                CreatePrompt = false,
                Title = "导出为CSV文件"
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Type 2 hands SaveToExcel the file name and the table. An exception thrown
                    // inside a worker job does not reach this catch, because BackgroundWorker
                    // keeps it.
                    ShowWaiting(2, new SaveInfo(saveFileDialog.FileName, dt));
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                    MsgBox.Show(this.MainParent, ex.Message, "温馨提示");
                }
            }
        }

        #endregion

        #region 图表移动
        /// <summary>
        /// Shows the stored sample under the cursor. It is skipped while MainParent reports open,
        /// and when the first series has no bound collection.
        /// </summary>
        private void CursorTool_Change(object sender, CursorChangeEventArgs e)
        {
            // The cast needs the first series' DataSource to be an ObservableCollection<Drone>, or
            // null. BindDataSource sets it to DynamicData.
            System.Collections.ObjectModel.ObservableCollection<Drone> temp = (System.Collections.ObjectModel.ObservableCollection<Drone>)chart[0].DataSource;
            if (!this.MainParent.IsOpen && temp != null)
            {
                if (temp.Count > 0)
                {
                    try
                    {
                        // The cursor X is rounded to a list index. No runs 0, 1, 2 and so on in
                        // step with list position for both CSV and .cdat data. A negative X throws
                        // here and is only logged.
                        int index = Convert.ToInt32(e.XValue);
                        // An index at or past the end of the collection falls to the blanking
                        // branch below.
                        if (index < temp.Count)
                        {
                            switch (this.CurrentMode)
                            {
                                case 2:
                                case 3:
                                case 5:
                                    this.SecondParent.Values = new string[]
                                    { temp[index].No.ToString(),
                                            temp[index].Rpm.ToString(),
                                            temp[index].Pwm.ToString(),
                                            temp[index].Input.ToString(),
                                            temp[index].Volt.ToString(),//电机输出电压
                                            temp[index].Temperature.ToString(),
                                            temp[index].Mos.ToString(),
                                            temp[index].Cap.ToString(),
                                            temp[index].MotorTemperature.ToString(),
                                            temp[index].Status.ToString()
                                    };
                                    break;
                                case 6:
                                    this.SecondParent.Values = new string[]
                                    { temp[index].No.ToString(),
                                        temp[index].Rpm.ToString(),
                                        temp[index].Pwm.ToString(),
                                        temp[index].Input.ToString(),
                                        temp[index].Volt.ToString(),//电机输出电压
                                        temp[index].Temperature.ToString(),
                                        temp[index].Mos.ToString(),
                                        temp[index].Cap.ToString(),
                                        temp[index].MotorTemperature.ToString(),
                                        temp[index].BrushRpm.ToString(),
                                        temp[index].BrushPwm.ToString(),
                                        temp[index].Status.ToString(),
                                        temp[index].BrushStatus
                                    };
                                    break;
                                case 4:
                                    this.SecondParent.Values = new string[]
                                    {
                                            temp[index].No.ToString(),
                                            temp[index].Rpm.ToString(),
                                            temp[index].Pwm.ToString(),
                                            temp[index].Input.ToString(),
                                            temp[index].Volt.ToString(),//电机输出电压
                                            temp[index].EscTemperature.ToString(),
                                            temp[index].MotorTemperature.ToString(),
                                            temp[index].X_AS.ToString(),
                                            temp[index].Y_AS.ToString(),
                                            temp[index].Z_AS.ToString(),
                                            temp[index].X_GS.ToString(),
                                            temp[index].Y_GS.ToString(),
                                            temp[index].Z_GS.ToString(),
                                            temp[index].Status.ToString()
                                    };
                                    break;
                            }
                        }
                        else
                        {
                            // Past the last sample the readout is blanked, keeping each mode's
                            // entry count.
                            switch (this.CurrentMode)
                            {
                                case 2:
                                case 3:
                                case 5:
                                    this.SecondParent.Values = new string[]
                                    {
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",//电机输出电压
                                            "",
                                            "",
                                            "",
                                            "",
                                            ""
                                    };
                                    break;
                                case 6:
                                    this.SecondParent.Values = new string[]
                                    {
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",//电机输出电压
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",
                                    };
                                    break;
                                case 4:
                                    this.SecondParent.Values = new string[]
                                    {
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",//电机输出电压
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",
                                            "",
                                            ""
                                    };
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A cursor failure is only logged, and the readout keeps its last values.
                        Log.Error(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Left and Right page the bottom axis by 100 samples through loaded data. Other keys are
        /// passed on.
        /// </summary>
        private void TbMove_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (!this.MainParent.IsOpen)
                {
                    if (this.DynamicData != null && this.DynamicData.Count > 0)
                    {
                        // Paging left never goes below 0. A 50 to 150 window moves to 0 to 100.
                        if ((this.chart.Axes.Bottom.Minimum - 100) < 0)
                        {
                            // A Left press at the very start just resets the window to 0 to 100.
                            this.chart.Axes.Bottom.Minimum = 0;
                            this.chart.Axes.Bottom.Maximum = 100;
                        }
                        else
                        {
                            this.chart.Axes.Bottom.Scroll(-100, false);
                        }
                        // Handled stops the arrow key from reaching the read-only box.
                        e.Handled = true;
                    }
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (!this.MainParent.IsOpen)
                {
                    if (this.DynamicData != null && this.DynamicData.Count > 0)
                    {
                        // Paging right is clamped to the end. With 250 samples and a window ending
                        // at 200, the next step shows 150 to 250.
                        if ((this.chart.Axes.Bottom.Maximum + 100) > this.DynamicData.Count)
                        {
                            // Keeps the window 100 samples wide and ending at the last sample.
                            this.chart.Axes.Bottom.Minimum = this.DynamicData.Count - 100;
                            this.chart.Axes.Bottom.Maximum = this.DynamicData.Count;
                        }
                        else
                        {
                            this.chart.Axes.Bottom.Scroll(100, false);
                        }
                        e.Handled = true;
                    }
                }
            }
            else
            {
                // Other keys keep their default handling.
                e.Handled = false;
            }
        }
        #endregion

        #region 其他操作
        /// <summary>
        /// Sample count of the first registered id, or 0 when there is none.
        /// </summary>
        public int DataCount()
        {
            // Counts only the first id's list, which need not be the channel on screen.
            return this.DataList.Count > 0 ? this.DataList[0].Count : 0;
        }

        /// <summary>
        /// Showing the form refreshes the readout name list for the current mode.
        /// </summary>
        private void FrmDebugChart_VisibleChanged(object sender, EventArgs e)
        {
            // Only becoming visible triggers the refresh. Hiding the form does nothing here.
            if (this.Visible)
            {
                this.ShowReal();
            }
        }
        #endregion

        #region 费管理员操作
        /// <summary>
        /// Delegates that let the methods below re-enter themselves through Invoke. Each matches
        /// its method's parameters.
        /// </summary>
        private delegate void Dele_ParseBuf(byte[] buf);
        private delegate void Dele_UpdateValue();
        private delegate void Dele_InitChart();
        private delegate void Dele_InitMember();
        private delegate void Dele_InitData();
        private delegate void Dele_InitDynamicData();
        private delegate void Dele_InitChannelControls();
        private delegate void Dele_InitSeries();
        private delegate void Dele_InitAxes(bool isReal);
        private delegate void Dele_SetEnabled(object obj, bool status);
        /// <summary>
        /// Rebuilds the custom axes and series for CurrentMode. The series order here fixes the
        /// chart[n] indexes used in ParseCanBuf and the checkbox indexes from InitMember. InitAxes
        /// reaches custom axes 0, 2 and 3 by position, so axis insertion order matters too.
        /// </summary>
        private void InitChart()
        {
            // Called from the CSV worker, from ParseCanBuf on a mode switch, and elsewhere. A call
            // from another thread re-enters through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitChart(InitChart));
            }
            else
            {
                // The old axes and series are dropped together. The new series are left unbound
                // here, and the next SetChannelData binds them to DynamicData.
                this.ChartBeginUpdate();
                this.chart.Axes.Custom.Clear();
                this.chart.Series.Clear();
                switch (this.CurrentMode)
                {
                    default:
                        // Mode 1 and any unlisted mode get six axes and nine series. The four
                        // temperature series share one axis.
                        this.chart.Panel.MarginBottom = 15;
                        // Wide side margins leave room for the custom axes drawn outside the plot
                        // at negative pixel offsets.
                        this.chart.Panel.MarginLeft = 220;
                        this.chart.Panel.MarginRight = 220;
                        this.chart.Panel.MarginTop = 20;
                        this.chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;

                        // The arguments line up with the designer's axis1 settings: minimum 0,
                        // maximum 1000, step 100, same side, -70 pixels, title, angle 90.
                        Steema.TeeChart.Axis axis11 = ChartUtils.
                               GetAxis(0, 1000, 100, false, -70, "转速", 90);
                        Steema.TeeChart.Axis axis21 = ChartUtils.
                               GetAxis(-100, 100, 20, false, 0, "油门", 90);
                        Steema.TeeChart.Axis axis31 = ChartUtils.
                               GetAxis(0, 200, 20, true, 0, "电压", 270);
                        Steema.TeeChart.Axis axis41 = ChartUtils.
                               GetAxis(-5, 5, 1, true, -70, "电流", 270);
                        Steema.TeeChart.Axis axis51 = ChartUtils.
                               GetAxis(-50, 200, 25, true, -140, "温度", 270);
                        Steema.TeeChart.Axis axis61 = ChartUtils.
                               GetAxis(0, 65535, 100, false, -145, "电调状态", 90);
                        // Insertion order sets each axis's Custom index, which InitAxes relies on.
                        this.chart.Axes.Custom.Add(axis11);
                        this.chart.Axes.Custom.Add(axis21);
                        this.chart.Axes.Custom.Add(axis31);
                        this.chart.Axes.Custom.Add(axis41);
                        this.chart.Axes.Custom.Add(axis51);
                        this.chart.Axes.Custom.Add(axis61);
                        Steema.TeeChart.Styles.FastLine
                            series11 = ChartUtils.
                            GetFastLine(this.CurrentMode, 0, axis11);
                        Steema.TeeChart.Styles.FastLine
                            series22 = ChartUtils.GetFastLine(this.CurrentMode, 1, axis21);
                        Steema.TeeChart.Styles.FastLine
                            series33 = ChartUtils.GetFastLine(this.CurrentMode, 2, axis31);
                        Steema.TeeChart.Styles.FastLine
                            series44 = ChartUtils.GetFastLine(this.CurrentMode, 3, axis41);
                        Steema.TeeChart.Styles.FastLine
                            series55 = ChartUtils.GetFastLine(this.CurrentMode, 4, axis51);
                        Steema.TeeChart.Styles.FastLine
                            series66 = ChartUtils.GetFastLine(this.CurrentMode, 5, axis51);
                        Steema.TeeChart.Styles.FastLine
                            series77 = ChartUtils.GetFastLine(this.CurrentMode, 6, axis51);
                        Steema.TeeChart.Styles.FastLine
                            series88 = ChartUtils.GetFastLine(this.CurrentMode, 7, axis51);
                        Steema.TeeChart.Styles.FastLine
                            series99 = ChartUtils.GetFastLine(this.CurrentMode, 8, axis61);
                        // Series order here is the chart[n] order that live samples are added in.
                        this.chart.Series.Add(series11);
                        this.chart.Series.Add(series22);
                        this.chart.Series.Add(series33);
                        this.chart.Series.Add(series44);
                        this.chart.Series.Add(series55);
                        this.chart.Series.Add(series66);
                        this.chart.Series.Add(series77);
                        this.chart.Series.Add(series88);
                        this.chart.Series.Add(series99);
                        break;
                    case 2:
                    case 3:
                    case 5:
                        // Modes 2, 3 and 5 use narrower side margins than the default layout.
                        this.chart.Panel.MarginBottom = 15;
                        this.chart.Panel.MarginLeft = 200;
                        this.chart.Panel.MarginRight = 200;
                        this.chart.Panel.MarginTop = 20;
                        this.chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;

                        Steema.TeeChart.Axis axis12 = ChartUtils.
                               GetAxis(0, 1000, 100, false, -70, "转速", 90);
                        Steema.TeeChart.Axis axis22 = ChartUtils.
                               GetAxis(-100, 100, 20, false, 0, "油门", 90);
                        Steema.TeeChart.Axis axis32 = ChartUtils.
                               GetAxis(-5, 5, 1, true, 0, "电流", 270);
                        Steema.TeeChart.Axis axis42 = ChartUtils.
                               GetAxis(0, 200, 20, true, -70, "电压", 270);
                        Steema.TeeChart.Axis axis52 = ChartUtils.
                               GetAxis(-50, 200, 25, true, -140, "温度", 270);
                        Steema.TeeChart.Axis axis62 = ChartUtils.
                               GetAxis(0, 65535, 100, false, -145, "电调状态", 90);
                        // In this layout Custom[2] is the current axis and Custom[3] the voltage
                        // axis, the two that InitAxes rescales with speed.
                        this.chart.Axes.Custom.Add(axis12);
                        this.chart.Axes.Custom.Add(axis22);
                        this.chart.Axes.Custom.Add(axis32);
                        this.chart.Axes.Custom.Add(axis42);
                        this.chart.Axes.Custom.Add(axis52);
                        this.chart.Axes.Custom.Add(axis62);
                        Steema.TeeChart.Styles.FastLine
                            series12 = ChartUtils.
                            GetFastLine(this.CurrentMode, 0, axis12);
                        Steema.TeeChart.Styles.FastLine
                            series23 = ChartUtils.GetFastLine(this.CurrentMode, 1, axis22);
                        Steema.TeeChart.Styles.FastLine
                            series34 = ChartUtils.GetFastLine(this.CurrentMode, 2, axis32);
                        Steema.TeeChart.Styles.FastLine
                            series45 = ChartUtils.GetFastLine(this.CurrentMode, 3, axis42);
                        Steema.TeeChart.Styles.FastLine
                            series56 = ChartUtils.GetFastLine(this.CurrentMode, 4, axis52);
                        Steema.TeeChart.Styles.FastLine
                            series67 = ChartUtils.GetFastLine(this.CurrentMode, 5, axis52);
                        Steema.TeeChart.Styles.FastLine
                            series78 = ChartUtils.GetFastLine(this.CurrentMode, 6, axis52);
                        Steema.TeeChart.Styles.FastLine
                            series89 = ChartUtils.GetFastLine(this.CurrentMode, 7, axis52);
                        Steema.TeeChart.Styles.FastLine
                            series91 = ChartUtils.GetFastLine(this.CurrentMode, 7, axis62);
                        this.chart.Series.Add(series12);
                        this.chart.Series.Add(series23);
                        this.chart.Series.Add(series34);
                        this.chart.Series.Add(series45);
                        this.chart.Series.Add(series56);
                        this.chart.Series.Add(series67);
                        this.chart.Series.Add(series78);
                        this.chart.Series.Add(series89);
                        this.chart.Series.Add(series91);
                        break;
                    // Mode 6 has eleven series. The ninth and tenth reuse the speed and throttle
                    // axes for the brushed speed and PWM.
                    case 6:
                        this.chart.Panel.MarginBottom = 15;
                        this.chart.Panel.MarginLeft = 200;
                        this.chart.Panel.MarginRight = 200;
                        this.chart.Panel.MarginTop = 20;
                        this.chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;

                        Steema.TeeChart.Axis axis13 = ChartUtils.
                               GetAxis(0, 1000, 100, false, -70, "转速", 90);
                        Steema.TeeChart.Axis axis23 = ChartUtils.
                               GetAxis(-100, 100, 20, false, 0, "油门", 90);
                        Steema.TeeChart.Axis axis33 = ChartUtils.
                               GetAxis(-5, 5, 1, true, 0, "电流", 270);
                        Steema.TeeChart.Axis axis43 = ChartUtils.
                               GetAxis(0, 200, 20, true, -70, "电压", 270);
                        Steema.TeeChart.Axis axis53 = ChartUtils.
                               GetAxis(-50, 200, 25, true, -140, "温度", 270);
                        Steema.TeeChart.Axis axis63 = ChartUtils.
                               GetAxis(0, 65535, 100, false, -145, "电调状态", 90);
                        this.chart.Axes.Custom.Add(axis13);
                        this.chart.Axes.Custom.Add(axis23);
                        this.chart.Axes.Custom.Add(axis33);
                        this.chart.Axes.Custom.Add(axis43);
                        this.chart.Axes.Custom.Add(axis53);
                        this.chart.Axes.Custom.Add(axis63);
                        Steema.TeeChart.Styles.FastLine
                            series14 = ChartUtils.
                            GetFastLine(this.CurrentMode, 0, axis13);
                        Steema.TeeChart.Styles.FastLine
                            series24 = ChartUtils.GetFastLine(this.CurrentMode, 1, axis23);
                        Steema.TeeChart.Styles.FastLine
                            series35 = ChartUtils.GetFastLine(this.CurrentMode, 2, axis33);
                        Steema.TeeChart.Styles.FastLine
                            series46 = ChartUtils.GetFastLine(this.CurrentMode, 3, axis43);
                        Steema.TeeChart.Styles.FastLine
                            series57 = ChartUtils.GetFastLine(this.CurrentMode, 4, axis53);
                        Steema.TeeChart.Styles.FastLine
                            series68 = ChartUtils.GetFastLine(this.CurrentMode, 5, axis53);
                        Steema.TeeChart.Styles.FastLine
                            series79 = ChartUtils.GetFastLine(this.CurrentMode, 6, axis53);
                        Steema.TeeChart.Styles.FastLine
                            series80 = ChartUtils.GetFastLine(this.CurrentMode, 7, axis53);
                        Steema.TeeChart.Styles.FastLine
                            series81 = ChartUtils.GetFastLine(this.CurrentMode, 8, axis13);
                        Steema.TeeChart.Styles.FastLine
                            series82 = ChartUtils.GetFastLine(this.CurrentMode, 9, axis23);
                        Steema.TeeChart.Styles.FastLine
                            series92 = ChartUtils.GetFastLine(this.CurrentMode, 9, axis63);
                        this.chart.Series.Add(series14);
                        this.chart.Series.Add(series24);
                        this.chart.Series.Add(series35);
                        this.chart.Series.Add(series46);
                        this.chart.Series.Add(series57);
                        this.chart.Series.Add(series68);
                        this.chart.Series.Add(series79);
                        this.chart.Series.Add(series80);
                        this.chart.Series.Add(series81);
                        this.chart.Series.Add(series82);
                        this.chart.Series.Add(series92);
                        break;
                    case 4:
                        this.chart.Panel.MarginBottom = 15;
                        // Mode 4 has an axis at -210 and so gets the widest margins.
                        this.chart.Panel.MarginLeft = 240;
                        // The right margin matches the left one, so the plot stays centred between
                        // the axes on each side.
                        this.chart.Panel.MarginRight = 240;
                        this.chart.Panel.MarginTop = 20;
                        this.chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;

                        // On the near side, speed sits furthest out at -140, throttle and voltage
                        // at -70, and current at 0.
                        Steema.TeeChart.Axis axis15 = ChartUtils.
                               GetAxis(0, 1000, 100, false, -140, "转速", 90);
                        Steema.TeeChart.Axis axis25 = ChartUtils.
                               GetAxis(0, 200, 20, false, -70, "油门/电压", 90);
                        Steema.TeeChart.Axis axis35 = ChartUtils.
                               GetAxis(-5, 5, 1, false, 0, "电流", 90);
                        Steema.TeeChart.Axis axis45 = ChartUtils.
                               GetAxis(-50, 200, 25, true, 0, "温度", 270);
                        Steema.TeeChart.Axis axis55 = ChartUtils.
                               GetAxis(-10, 10, 2, true, -70, "加速度", 270);
                        Steema.TeeChart.Axis axis65 = ChartUtils.
                               GetAxis(-360, 360, 72, true, -140, "角速度", 270);
                        Steema.TeeChart.Axis axis75 = ChartUtils.
                               GetAxis(0, 65535, 100, false, -210, "电调状态", 90); ;
                        // Seven axes are added here, one more than in the other modes.
                        this.chart.Axes.Custom.Add(axis15);
                        this.chart.Axes.Custom.Add(axis25);
                        this.chart.Axes.Custom.Add(axis35);
                        this.chart.Axes.Custom.Add(axis45);
                        this.chart.Axes.Custom.Add(axis55);
                        this.chart.Axes.Custom.Add(axis65);
                        this.chart.Axes.Custom.Add(axis75);
                        Steema.TeeChart.Styles.FastLine
                            series16 = ChartUtils.
                            GetFastLine(this.CurrentMode, 0, axis15);
                        Steema.TeeChart.Styles.FastLine
                            series25 = ChartUtils.GetFastLine(this.CurrentMode, 1, axis25);
                        Steema.TeeChart.Styles.FastLine
                            series26 = ChartUtils.GetFastLine(this.CurrentMode, 2, axis25);
                        Steema.TeeChart.Styles.FastLine
                            series36 = ChartUtils.GetFastLine(this.CurrentMode, 3, axis35);
                        Steema.TeeChart.Styles.FastLine
                            series47 = ChartUtils.GetFastLine(this.CurrentMode, 4, axis45);
                        Steema.TeeChart.Styles.FastLine
                            series58 = ChartUtils.GetFastLine(this.CurrentMode, 5, axis45);
                        Steema.TeeChart.Styles.FastLine
                            series69 = ChartUtils.GetFastLine(this.CurrentMode, 6, axis55);
                        Steema.TeeChart.Styles.FastLine
                            series76 = ChartUtils.GetFastLine(this.CurrentMode, 7, axis55);
                        Steema.TeeChart.Styles.FastLine
                            series86 = ChartUtils.GetFastLine(this.CurrentMode, 8, axis55);
                        Steema.TeeChart.Styles.FastLine
                            series96 = ChartUtils.GetFastLine(this.CurrentMode, 9, axis65);
                        Steema.TeeChart.Styles.FastLine
                            series17 = ChartUtils.GetFastLine(this.CurrentMode, 10, axis65);
                        Steema.TeeChart.Styles.FastLine
                            series27 = ChartUtils.GetFastLine(this.CurrentMode, 11, axis65);
                        Steema.TeeChart.Styles.FastLine
                            series37 = ChartUtils.GetFastLine(this.CurrentMode, 11, axis75);
                        // Thirteen series: speed, two on the throttle/voltage axis, current, two
                        // temperatures, three accelerometer series on one axis, and three gyro
                        // series plus status.
                        this.chart.Series.Add(series16);
                        this.chart.Series.Add(series25);
                        this.chart.Series.Add(series26);
                        this.chart.Series.Add(series36);
                        this.chart.Series.Add(series47);
                        this.chart.Series.Add(series58);
                        this.chart.Series.Add(series69);
                        this.chart.Series.Add(series76);
                        this.chart.Series.Add(series86);
                        this.chart.Series.Add(series96);
                        this.chart.Series.Add(series17);
                        this.chart.Series.Add(series27);
                        this.chart.Series.Add(series37);
                        break;
                }
            }
            this.ChartEndUpdate(false);
        }

        /// <summary>
        /// Sets the checkbox row height for the mode and rebuilds one checkbox per current series.
        /// </summary>
        private void InitMember()
        {
            // A call from another thread re-enters through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitMember(InitMember));
            }
            else
            {
                // Modes 2, 3 and 5 fit their checkboxes on one 45-pixel row.
                switch (this.CurrentMode)
                {
                    case 2:
                    case 3:
                    case 5:
                        MainTable.RowStyles[1].Height = 45;
                        break;
                    case 4:
                    case 6:
                        // Modes 4 and 6 have eleven or more series checkboxes. At 1385 pixels wide
                        // or less the row gets 90 pixels, room for a second line. Mode 1 keeps
                        // whatever height was set last.
                        if (Width > 1385)
                        {
                            MainTable.RowStyles[1].Height = 45;
                        }
                        else
                        {
                            MainTable.RowStyles[1].Height = 90;
                        }
                        break;
                }
                // The first two FlowPanel controls are TbMove and IbZoom, and they stay.
                // Everything after them is a series checkbox.
                for (int i = this.FlowPanel.Controls.Count - 1; i > 1; i--)
                {
                    // Removing from the end keeps the indexes of the controls still to be removed
                    // unchanged.
                    this.FlowPanel.Controls.RemoveAt(i);
                }
                // One checkbox per current series. Series_CheckedChanged reads the series index
                // back from the checkbox's Tag.
                for (int i = 0; i < this.chart.Series.Count; i++)
                {
                    CheckBox checkBox = ChartUtils.GetCheckBox(this.CurrentMode, i);
                    checkBox.CheckedChanged += new EventHandler(Series_CheckedChanged);
                    this.FlowPanel.Controls.Add(checkBox);
                }
            }
        }
        /// <summary>
        /// Clears all per-id lists together so their shared indexes start over.
        /// </summary>
        private void InitData()
        {
            // A call from another thread re-enters through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitData(InitData));
            }
            else
            {
                // All nine parallel lists are cleared in one UI-thread step, so ParseCanBuf, which
                // also runs there, never sees them half-cleared.
                this.CountList.Clear();
                this.DataList.Clear();
                this.IdList.Clear();
                this.MsgList.Clear();
                this.Msg2List.Clear();
                this.Msg3List.Clear(); 
                this.D2List.Clear();
                this.D3List.Clear();
                this.D4List.Clear();
            }
        }

        /// <summary>
        /// Clears in place, so series bound to this collection stay bound.
        /// </summary>
        private void InitDynamicData()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitDynamicData(InitDynamicData));
            }
            else
            {
                // The series stay bound to this same instance, so they show no points afterwards.
                this.DynamicData.Clear();
            }
        }

        private void InitChannelControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitChannelControls(InitChannelControls));
            }
            else
            {
                // Index 0 is the "ID" label and stays. Every button after it is removed, the
                // designer's placeholder included.
                for (int i = this.ChannelPanel.Controls.Count - 1; i > 0; i--)
                {
                    // Removing from the end keeps the lower indexes stable while the loop runs.
                    this.ChannelPanel.Controls.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Removes the points but keeps series and axes.
        /// </summary>
        private void InitSeries()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitSeries(InitSeries));
            }
            else
            {
                // Uses the same FastLine cast as BindDataSource, so every series must be a
                // FastLine.
                foreach (FastLine fastLine in chart.Series)
                {
                    // Both value lists are cleared, so the X and Y counts stay equal.
                    fastLine.XValues.Clear();
                    fastLine.YValues.Clear();
                }
            }
        }
        #endregion

        #region 设置曲线最大值
        /// <summary>
        /// Scales the speed, current and voltage axes to the maximum over the current channel's
        /// whole stored history, not just the visible window. In live mode this runs after every
        /// sample and scans the full list each time.
        /// </summary>
        private void InitAxes(bool isReal)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitAxes(InitAxes), new object[] { isReal });
            }
            else
            {
                // Needs at least one id and samples for the current one. CurrentChannel must be in
                // IdList, because IndexOf gives -1 otherwise.
                if (this.DataList.Count > 0 && this.DataList[IdList.IndexOf(this.CurrentChannel)].Count > 0)
                {
                    // Scans the whole stored list for the current channel, not only the points in
                    // view.
                    var maxspeed = this.DataList[IdList.IndexOf(this.CurrentChannel)].Max(x => x.Rpm);
                    if (this.CurrentMode == 6)
                    {
                        // Brushed mode scales to whichever of the two speeds is larger.
                        var brushMaxSpeed = this.DataList[IdList.IndexOf(this.CurrentChannel)].Max(x => x.BrushRpm);
                        if (brushMaxSpeed > maxspeed)
                        {
                            maxspeed = brushMaxSpeed;
                        }
                    }
                    // Input and voltage maxima come from the same full list.
                    var maxInput = this.DataList[IdList.IndexOf(this.CurrentChannel)].Max(x => x.Input);
                    var maxVolt = this.DataList[IdList.IndexOf(this.CurrentChannel)].Max(x => x.Volt);
                    // Custom axes 0, 2 and 3 are reached by position. The other axes keep the
                    // ranges InitChart gave them.
                    ChartUtils.SetAxisMax(0, this.chart.Axes.Custom[0], maxspeed);
                    ChartUtils.SetAxisMax(1, chart.Axes.Custom[2], maxInput);
                    ChartUtils.SetAxisMax(3, chart.Axes.Custom[3], maxVolt);
                }
            }
        }

        #endregion

        /// <summary>
        /// Applies the same row-height rule as InitMember on every resize.
        /// </summary>
        private void FrmDebugChart_Resize(object sender, EventArgs e)
        { 
            // Every resize writes the new form size to the debug log.
            Log.Debug("Width: "+Width.ToString() + "    Height: "+ Height.ToString());
            // Mode 1 and any unlisted mode leave the row height as it is.
            switch (this.CurrentMode)
            {
                case 2:
                case 3:
                case 5:
                    MainTable.RowStyles[1].Height = 45;
                    break;
                case 4:
                case 6:
                    if (Width > 1385)
                    {
                        MainTable.RowStyles[1].Height = 45;
                    }
                    else
                    {
                        MainTable.RowStyles[1].Height = 90;
                    }
                    break;
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// components holds the designer axes, which were created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposing the container disposes every component registered in it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// In the designer layout, FlowPanel holds TbMove and IbZoom first, then the nine series
        /// checkboxes, whose Tag is the series index. The nine designer series take X from No and Y
        /// from the field named in their DataMember.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCanChart));
            this.chart = new Steema.TeeChart.TChart();
            this.axis1 = new Steema.TeeChart.Axis(this.components);
            this.axis2 = new Steema.TeeChart.Axis(this.components);
            this.axis3 = new Steema.TeeChart.Axis(this.components);
            this.axis4 = new Steema.TeeChart.Axis(this.components);
            this.axis5 = new Steema.TeeChart.Axis(this.components);
            this.axis6 = new Steema.TeeChart.Axis(this.components);
            this.fastLine1 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine2 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine3 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine4 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine5 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine6 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine7 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine8 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine9 = new Steema.TeeChart.Styles.FastLine();
            this.cursorTool1 = new Steema.TeeChart.Tools.CursorTool();
            this.FlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.TbMove = new System.Windows.Forms.TextBox();
            this.IbZoom = new FontAwesome.Sharp.IconButton();
            this.CbSeries1 = new System.Windows.Forms.CheckBox();
            this.CbSeries2 = new System.Windows.Forms.CheckBox();
            this.CbSeries3 = new System.Windows.Forms.CheckBox();
            this.CbSeries4 = new System.Windows.Forms.CheckBox();
            this.CbSeries5 = new System.Windows.Forms.CheckBox();
            this.CbSeries6 = new System.Windows.Forms.CheckBox();
            this.CbSeries7 = new System.Windows.Forms.CheckBox();
            this.CbSeries8 = new System.Windows.Forms.CheckBox();
            this.CbSeries9 = new System.Windows.Forms.CheckBox();
            this.ChannelPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.MainTable = new System.Windows.Forms.TableLayoutPanel();
            this.FlowPanel.SuspendLayout();
            this.ChannelPanel.SuspendLayout();
            this.MainTable.SuspendLayout();
            this.SuspendLayout();
            //
            // chart
            //
            this.chart.Aspect.ColorPaletteIndex = 0;
            this.chart.Aspect.View3D = false;
            this.chart.Axes.Automatic = true;
            this.chart.Axes.Bottom.Grid.Visible = true;
            this.chart.Axes.Bottom.Increment = 1D;
            this.chart.Axes.Bottom.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.chart.Axes.Bottom.Labels.Font.Size = 9;
            this.chart.Axes.Bottom.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Bottom.Labels.MultiLine = true;
            this.chart.Axes.Bottom.MinorGrid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.chart.Axes.Bottom.Title.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chart.Axes.Bottom.Title.Font.Size = 11;
            this.chart.Axes.Bottom.Title.Font.SizeFloat = 11F;
            this.chart.Axes.Bottom.ZoomLimitToAxisBounds = true;
            this.chart.Axes.Custom.Add(this.axis1);
            this.chart.Axes.Custom.Add(this.axis2);
            this.chart.Axes.Custom.Add(this.axis3);
            this.chart.Axes.Custom.Add(this.axis4);
            this.chart.Axes.Custom.Add(this.axis5);
            this.chart.Axes.Custom.Add(this.axis6);
            this.chart.Axes.Depth.RelativePosition = -100;
            this.chart.Axes.Left.Grid.DrawEvery = 2;
            this.chart.Axes.Left.Labels.Font.Brush.Color = System.Drawing.Color.Gray;
            this.chart.Axes.Left.Labels.Font.Size = 9;
            this.chart.Axes.Left.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Left.Title.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chart.Axes.Left.Title.Font.Size = 11;
            this.chart.Axes.Left.Title.Font.SizeFloat = 11F;
            this.chart.Axes.Left.Title.Visible = false;
            this.chart.Axes.Left.Visible = false;
            this.chart.Axes.Right.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chart.Axes.Right.Labels.Font.Size = 9;
            this.chart.Axes.Right.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Top.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chart.Axes.Top.Labels.Font.Size = 9;
            this.chart.Axes.Top.Labels.Font.SizeFloat = 9F;
            this.chart.BackColor = System.Drawing.Color.White;
            this.chart.CurrentTheme = Steema.TeeChart.ThemeType.LightBrown;
            this.chart.Cursor = System.Windows.Forms.Cursors.Default;
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Header.Font.Brush.Color = System.Drawing.Color.Gray;
            this.chart.Header.Font.Size = 12;
            this.chart.Header.Font.SizeFloat = 12F;
            this.chart.Header.Visible = false;
            this.chart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Top;
            this.chart.Legend.CheckBoxes = true;
            this.chart.Legend.CurrentPage = false;
            this.chart.Legend.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.chart.Legend.Font.Size = 9;
            this.chart.Legend.Font.SizeFloat = 9F;
            this.chart.Legend.FontSeriesColor = true;
            this.chart.Legend.Shadow.Visible = false;
            this.chart.Legend.Transparent = true;
            this.chart.Legend.Visible = false;
            this.chart.Location = new System.Drawing.Point(3, 83);
            this.chart.Name = "chart";
            this.chart.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.chart.Panel.Brush.Gradient.Visible = false;
            this.chart.Panel.MarginBottom = 15D;
            this.chart.Panel.MarginLeft = 220D;
            this.chart.Panel.MarginRight = 220D;
            this.chart.Panel.MarginTop = 20D;
            this.chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.chart.Panel.Transparent = true;
            this.chart.Panning.Allow = Steema.TeeChart.ScrollModes.Vertical;
            this.chart.Panning.InsideBounds = true;
            this.chart.Panning.MouseButton = System.Windows.Forms.MouseButtons.Left;
            this.chart.Series.Add(this.fastLine1);
            this.chart.Series.Add(this.fastLine2);
            this.chart.Series.Add(this.fastLine3);
            this.chart.Series.Add(this.fastLine4);
            this.chart.Series.Add(this.fastLine5);
            this.chart.Series.Add(this.fastLine6);
            this.chart.Series.Add(this.fastLine7);
            this.chart.Series.Add(this.fastLine8);
            this.chart.Series.Add(this.fastLine9);
            this.chart.Size = new System.Drawing.Size(996, 375);
            this.chart.TabIndex = 1;
            this.chart.Tools.Add(this.cursorTool1);
            this.chart.Walls.Back.Brush.Visible = false;
            this.chart.Walls.Back.Transparent = true;
            this.chart.Walls.Back.Visible = false;
            this.chart.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.chart.Zoom.Direction = Steema.TeeChart.ZoomDirections.Horizontal;
            this.chart.Zoom.History = true;
            this.chart.Zoom.MouseButton = System.Windows.Forms.MouseButtons.Right;
            this.chart.Scroll += new System.EventHandler(this.Chart_Scroll);
            //
            // axis1
            //
            this.axis1.Automatic = false;
            this.axis1.AutomaticMaximum = false;
            this.axis1.AutomaticMinimum = false;
            this.axis1.Horizontal = false;
            this.axis1.Increment = 100D;
            this.axis1.Maximum = 1000D;
            this.axis1.Minimum = 0D;
            this.axis1.OtherSide = false;
            this.axis1.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis1.RelativePosition = -70D;
            this.axis1.Title.Angle = 90;
            this.axis1.Title.Caption = "转速";
            this.axis1.Title.Lines = new string[] {
        "转速"};
            //
            // axis2
            //
            this.axis2.Automatic = false;
            this.axis2.AutomaticMaximum = false;
            this.axis2.AutomaticMinimum = false;
            this.axis2.Horizontal = false;
            this.axis2.Increment = 20D;
            this.axis2.Maximum = 100D;
            this.axis2.Minimum = -100D;
            this.axis2.OtherSide = false;
            this.axis2.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis2.Title.Angle = 90;
            this.axis2.Title.Caption = "油门";
            this.axis2.Title.Lines = new string[] {
        "油门"};
            //
            // axis3
            //
            this.axis3.Automatic = false;
            this.axis3.AutomaticMaximum = false;
            this.axis3.AutomaticMinimum = false;
            this.axis3.Horizontal = false;
            this.axis3.Increment = 1D;
            this.axis3.Maximum = 5D;
            this.axis3.Minimum = -5D;
            this.axis3.OtherSide = true;
            this.axis3.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis3.Title.Angle = 270;
            this.axis3.Title.Caption = "电流";
            this.axis3.Title.Lines = new string[] {
        "电流"};
            this.axis3.ZPosition = 0D;
            //
            // axis4
            //
            this.axis4.Automatic = false;
            this.axis4.AutomaticMaximum = false;
            this.axis4.AutomaticMinimum = false;
            this.axis4.Horizontal = false;
            this.axis4.Increment = 10D;
            this.axis4.Maximum = 100D;
            this.axis4.Minimum = 0D;
            this.axis4.OtherSide = true;
            this.axis4.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis4.RelativePosition = -70D;
            this.axis4.Title.Angle = 270;
            this.axis4.Title.Caption = "电压";
            this.axis4.Title.Lines = new string[] {
        "电压"};
            this.axis4.ZPosition = 0D;
            //
            // axis5
            //
            this.axis5.Automatic = false;
            this.axis5.AutomaticMaximum = false;
            this.axis5.AutomaticMinimum = false;
            this.axis5.Horizontal = false;
            this.axis5.Increment = 25D;
            this.axis5.Maximum = 200D;
            this.axis5.Minimum = -50D;
            this.axis5.OtherSide = true;
            this.axis5.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis5.RelativePosition = -140D;
            this.axis5.Title.Angle = 270;
            this.axis5.Title.Caption = "温度";
            this.axis5.Title.Lines = new string[] {
        "温度"};
            this.axis5.ZPosition = 0D;
            //
            // axis6
            //
            this.axis6.Automatic = false;
            this.axis6.AutomaticMaximum = false;
            this.axis6.AutomaticMinimum = false;
            this.axis6.Horizontal = false;
            this.axis6.Increment = 100D;
            this.axis6.Maximum = 65535D;
            this.axis6.Minimum = 0D;
            this.axis6.OtherSide = false;
            this.axis6.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis6.RelativePosition = -145D;
            this.axis6.Title.Angle = 90;
            this.axis6.Title.Caption = "电调状态";
            this.axis6.Title.Lines = new string[] {
        "电调状态"};
            //
            // fastLine1
            //
            this.fastLine1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.fastLine1.ColorEach = false;
            this.fastLine1.CustomVertAxis = this.axis1;
            this.fastLine1.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.fastLine1.LinePen.Width = 2;
            this.fastLine1.Marks.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine1.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine1.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine1.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            this.fastLine1.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine1.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.fastLine1.Marks.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.fastLine1.Marks.Shadow.Visible = false;
            this.fastLine1.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.Start;
            this.fastLine1.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos")));
            this.fastLine1.Marks.TailParams.Margin = 0F;
            this.fastLine1.Marks.TailParams.PointerHeight = 5D;
            this.fastLine1.Marks.TailParams.PointerWidth = 8D;
            this.fastLine1.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            this.fastLine1.OriginalCursor = null;
            this.fastLine1.Title = "转速";
            this.fastLine1.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine1.UseExtendedNumRange = false;
            this.fastLine1.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine1.XValues.DataMember = "No";
            this.fastLine1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine1.YValues.DataMember = "Rpm";
            //
            // fastLine2
            //
            this.fastLine2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.fastLine2.ColorEach = false;
            this.fastLine2.CustomVertAxis = this.axis2;
            this.fastLine2.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.fastLine2.LinePen.Width = 2;
            this.fastLine2.Marks.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine2.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine2.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine2.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            this.fastLine2.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine2.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.fastLine2.Marks.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(0)))));
            this.fastLine2.Marks.Shadow.Visible = false;
            this.fastLine2.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.Start;
            this.fastLine2.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos1")));
            this.fastLine2.Marks.TailParams.Margin = 0F;
            this.fastLine2.Marks.TailParams.PointerHeight = 5D;
            this.fastLine2.Marks.TailParams.PointerWidth = 8D;
            this.fastLine2.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            this.fastLine2.OriginalCursor = null;
            this.fastLine2.Title = "油门";
            this.fastLine2.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine2.UseExtendedNumRange = false;
            this.fastLine2.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine2.XValues.DataMember = "No";
            this.fastLine2.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine2.YValues.DataMember = "Pwm";
            //
            // fastLine3
            //
            this.fastLine3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.fastLine3.ColorEach = false;
            this.fastLine3.CustomVertAxis = this.axis3;
            this.fastLine3.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.fastLine3.LinePen.Width = 2;
            this.fastLine3.Marks.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine3.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine3.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine3.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            this.fastLine3.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine3.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.fastLine3.Marks.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(0)))));
            this.fastLine3.Marks.Shadow.Visible = false;
            this.fastLine3.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.Start;
            this.fastLine3.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos2")));
            this.fastLine3.Marks.TailParams.Margin = 0F;
            this.fastLine3.Marks.TailParams.PointerHeight = 5D;
            this.fastLine3.Marks.TailParams.PointerWidth = 8D;
            this.fastLine3.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            this.fastLine3.OriginalCursor = null;
            this.fastLine3.Title = "电流";
            this.fastLine3.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine3.UseExtendedNumRange = false;
            this.fastLine3.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine3.XValues.DataMember = "No";
            this.fastLine3.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine3.YValues.DataMember = "Input";
            //
            // fastLine4
            //
            this.fastLine4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.fastLine4.ColorEach = false;
            this.fastLine4.CustomVertAxis = this.axis4;
            this.fastLine4.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.fastLine4.LinePen.Width = 2;
            this.fastLine4.Marks.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine4.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine4.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine4.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            this.fastLine4.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine4.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.fastLine4.Marks.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(230)))));
            this.fastLine4.Marks.Shadow.Visible = false;
            this.fastLine4.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.Start;
            this.fastLine4.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos3")));
            this.fastLine4.Marks.TailParams.Margin = 0F;
            this.fastLine4.Marks.TailParams.PointerHeight = 5D;
            this.fastLine4.Marks.TailParams.PointerWidth = 8D;
            this.fastLine4.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            this.fastLine4.OriginalCursor = null;
            this.fastLine4.Title = "电压";
            this.fastLine4.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine4.UseExtendedNumRange = false;
            this.fastLine4.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine4.XValues.DataMember = "No";
            this.fastLine4.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine4.YValues.DataMember = "Volt";
            //
            // fastLine5
            //
            this.fastLine5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine5.ColorEach = false;
            this.fastLine5.CustomVertAxis = this.axis5;
            this.fastLine5.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine5.LinePen.Width = 2;
            this.fastLine5.Marks.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine5.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine5.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine5.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            this.fastLine5.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine5.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.fastLine5.Marks.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(115)))), ((int)(((byte)(115)))));
            this.fastLine5.Marks.Shadow.Visible = false;
            this.fastLine5.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.Start;
            this.fastLine5.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos4")));
            this.fastLine5.Marks.TailParams.Margin = 0F;
            this.fastLine5.Marks.TailParams.PointerHeight = 5D;
            this.fastLine5.Marks.TailParams.PointerWidth = 8D;
            this.fastLine5.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            this.fastLine5.OriginalCursor = null;
            this.fastLine5.Title = "温度";
            this.fastLine5.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine5.UseExtendedNumRange = false;
            this.fastLine5.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine5.XValues.DataMember = "No";
            this.fastLine5.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine5.YValues.DataMember = "Temperature";
            //
            // fastLine6
            //
            this.fastLine6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.fastLine6.ColorEach = false;
            this.fastLine6.CustomVertAxis = this.axis5;
            this.fastLine6.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            this.fastLine6.LinePen.Width = 2;
            this.fastLine6.Marks.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine6.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine6.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine6.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            this.fastLine6.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine6.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.fastLine6.Marks.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(0)))), ((int)(((byte)(230)))));
            this.fastLine6.Marks.Shadow.Visible = false;
            this.fastLine6.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.Start;
            this.fastLine6.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos5")));
            this.fastLine6.Marks.TailParams.Margin = 0F;
            this.fastLine6.Marks.TailParams.PointerHeight = 5D;
            this.fastLine6.Marks.TailParams.PointerWidth = 8D;
            this.fastLine6.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            this.fastLine6.OriginalCursor = null;
            this.fastLine6.Title = "电调温度";
            this.fastLine6.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine6.UseExtendedNumRange = false;
            this.fastLine6.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine6.XValues.DataMember = "No";
            this.fastLine6.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine6.YValues.DataMember = "Mos";
            //
            // fastLine7
            //
            this.fastLine7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine7.ColorEach = false;
            this.fastLine7.CustomVertAxis = this.axis5;
            this.fastLine7.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine7.LinePen.Width = 2;
            this.fastLine7.Marks.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine7.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine7.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine7.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            this.fastLine7.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine7.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.fastLine7.Marks.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(115)))));
            this.fastLine7.Marks.Shadow.Visible = false;
            this.fastLine7.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.Start;
            this.fastLine7.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos6")));
            this.fastLine7.Marks.TailParams.Margin = 0F;
            this.fastLine7.Marks.TailParams.PointerHeight = 5D;
            this.fastLine7.Marks.TailParams.PointerWidth = 8D;
            this.fastLine7.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            this.fastLine7.OriginalCursor = null;
            this.fastLine7.Title = "电容温度";
            this.fastLine7.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine7.UseExtendedNumRange = false;
            this.fastLine7.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine7.XValues.DataMember = "No";
            this.fastLine7.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine7.YValues.DataMember = "Cap";
            //
            // fastLine8
            //
            this.fastLine8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.fastLine8.ColorEach = false;
            this.fastLine8.CustomVertAxis = this.axis5;
            this.fastLine8.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.fastLine8.LinePen.Width = 2;
            this.fastLine8.Marks.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine8.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine8.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine8.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            this.fastLine8.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine8.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.fastLine8.Marks.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(115)))));
            this.fastLine8.Marks.Shadow.Visible = false;
            this.fastLine8.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.Start;
            this.fastLine8.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos7")));
            this.fastLine8.Marks.TailParams.Margin = 0F;
            this.fastLine8.Marks.TailParams.PointerHeight = 5D;
            this.fastLine8.Marks.TailParams.PointerWidth = 8D;
            this.fastLine8.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            this.fastLine8.OriginalCursor = null;
            this.fastLine8.Title = "电机温度";
            this.fastLine8.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine8.UseExtendedNumRange = false;
            this.fastLine8.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine8.XValues.DataMember = "No";
            this.fastLine8.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine8.YValues.DataMember = "MotorTemperature";
            //
            // fastLine9
            //
            this.fastLine9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.fastLine9.ColorEach = false;
            this.fastLine9.CustomVertAxis = this.axis6;
            this.fastLine9.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.fastLine9.LinePen.Width = 2;
            this.fastLine9.Marks.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine9.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine9.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine9.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            this.fastLine9.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine9.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.fastLine9.Marks.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(115)))));
            this.fastLine9.Marks.Shadow.Visible = false;
            this.fastLine9.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.Start;
            this.fastLine9.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos8")));
            this.fastLine9.Marks.TailParams.Margin = 0F;
            this.fastLine9.Marks.TailParams.PointerHeight = 5D;
            this.fastLine9.Marks.TailParams.PointerWidth = 8D;
            this.fastLine9.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            this.fastLine9.OriginalCursor = null;
            this.fastLine9.Title = "电调状态";
            this.fastLine9.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine9.UseExtendedNumRange = false;
            this.fastLine9.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine9.XValues.DataMember = "No";
            this.fastLine9.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine9.YValues.DataMember = "EscState";
            //
            // cursorTool1
            //
            this.cursorTool1.FollowMouse = true;
            this.cursorTool1.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.cursorTool1.Change += new Steema.TeeChart.Tools.CursorChangeEventHandler(this.CursorTool_Change);
            //
            // FlowPanel
            //
            this.FlowPanel.BackColor = System.Drawing.Color.White;
            this.FlowPanel.Controls.Add(this.TbMove);
            this.FlowPanel.Controls.Add(this.IbZoom);
            this.FlowPanel.Controls.Add(this.CbSeries1);
            this.FlowPanel.Controls.Add(this.CbSeries2);
            this.FlowPanel.Controls.Add(this.CbSeries3);
            this.FlowPanel.Controls.Add(this.CbSeries4);
            this.FlowPanel.Controls.Add(this.CbSeries5);
            this.FlowPanel.Controls.Add(this.CbSeries6);
            this.FlowPanel.Controls.Add(this.CbSeries7);
            this.FlowPanel.Controls.Add(this.CbSeries8);
            this.FlowPanel.Controls.Add(this.CbSeries9);
            this.FlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowPanel.Location = new System.Drawing.Point(3, 43);
            this.FlowPanel.Name = "FlowPanel";
            this.FlowPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.FlowPanel.Size = new System.Drawing.Size(996, 34);
            this.FlowPanel.TabIndex = 162;
            //
            // TbMove
            //
            this.TbMove.Location = new System.Drawing.Point(18, 8);
            this.TbMove.Margin = new System.Windows.Forms.Padding(8);
            this.TbMove.Name = "TbMove";
            this.TbMove.ReadOnly = true;
            this.TbMove.Size = new System.Drawing.Size(25, 25);
            this.TbMove.TabIndex = 9;
            this.TbMove.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbMove_KeyDown);
            //
            // IbZoom
            //
            this.IbZoom.Flip = FontAwesome.Sharp.FlipOrientation.Normal;
            this.IbZoom.IconChar = FontAwesome.Sharp.IconChar.Expand;
            this.IbZoom.IconColor = System.Drawing.Color.DodgerBlue;
            this.IbZoom.IconSize = 24;
            this.IbZoom.Location = new System.Drawing.Point(56, 5);
            this.IbZoom.Margin = new System.Windows.Forms.Padding(5);
            this.IbZoom.Name = "IbZoom";
            this.IbZoom.Rotation = 0D;
            this.IbZoom.Size = new System.Drawing.Size(30, 30);
            this.IbZoom.TabIndex = 8;
            this.IbZoom.UseVisualStyleBackColor = true;
            this.IbZoom.Click += new System.EventHandler(this.IbZoom_Click);
            //
            // CbSeries1
            //
            this.CbSeries1.AutoSize = true;
            this.CbSeries1.Checked = true;
            this.CbSeries1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries1.ForeColor = System.Drawing.Color.Black;
            this.CbSeries1.Location = new System.Drawing.Point(101, 10);
            this.CbSeries1.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries1.Name = "CbSeries1";
            this.CbSeries1.Size = new System.Drawing.Size(59, 19);
            this.CbSeries1.TabIndex = 0;
            this.CbSeries1.Tag = "0";
            this.CbSeries1.Text = "转速";
            this.CbSeries1.UseVisualStyleBackColor = true;
            this.CbSeries1.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            //
            // CbSeries2
            //
            this.CbSeries2.AutoSize = true;
            this.CbSeries2.Checked = true;
            this.CbSeries2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries2.ForeColor = System.Drawing.Color.Black;
            this.CbSeries2.Location = new System.Drawing.Point(180, 10);
            this.CbSeries2.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries2.Name = "CbSeries2";
            this.CbSeries2.Size = new System.Drawing.Size(59, 19);
            this.CbSeries2.TabIndex = 1;
            this.CbSeries2.Tag = "1";
            this.CbSeries2.Text = "油门";
            this.CbSeries2.UseVisualStyleBackColor = true;
            this.CbSeries2.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            //
            // CbSeries3
            //
            this.CbSeries3.AutoSize = true;
            this.CbSeries3.Checked = true;
            this.CbSeries3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries3.ForeColor = System.Drawing.Color.Black;
            this.CbSeries3.Location = new System.Drawing.Point(259, 10);
            this.CbSeries3.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries3.Name = "CbSeries3";
            this.CbSeries3.Size = new System.Drawing.Size(59, 19);
            this.CbSeries3.TabIndex = 2;
            this.CbSeries3.Tag = "2";
            this.CbSeries3.Text = "电流";
            this.CbSeries3.UseVisualStyleBackColor = true;
            this.CbSeries3.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            //
            // CbSeries4
            //
            this.CbSeries4.AutoSize = true;
            this.CbSeries4.Checked = true;
            this.CbSeries4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries4.ForeColor = System.Drawing.Color.Black;
            this.CbSeries4.Location = new System.Drawing.Point(338, 10);
            this.CbSeries4.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries4.Name = "CbSeries4";
            this.CbSeries4.Size = new System.Drawing.Size(59, 19);
            this.CbSeries4.TabIndex = 3;
            this.CbSeries4.Tag = "3";
            this.CbSeries4.Text = "电压";
            this.CbSeries4.UseVisualStyleBackColor = true;
            this.CbSeries4.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            //
            // CbSeries5
            //
            this.CbSeries5.AutoSize = true;
            this.CbSeries5.Checked = true;
            this.CbSeries5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries5.ForeColor = System.Drawing.Color.Black;
            this.CbSeries5.Location = new System.Drawing.Point(417, 10);
            this.CbSeries5.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries5.Name = "CbSeries5";
            this.CbSeries5.Size = new System.Drawing.Size(59, 19);
            this.CbSeries5.TabIndex = 4;
            this.CbSeries5.Tag = "4";
            this.CbSeries5.Text = "温度";
            this.CbSeries5.UseVisualStyleBackColor = true;
            this.CbSeries5.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            //
            // CbSeries6
            //
            this.CbSeries6.AutoSize = true;
            this.CbSeries6.Checked = true;
            this.CbSeries6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries6.ForeColor = System.Drawing.Color.Black;
            this.CbSeries6.Location = new System.Drawing.Point(496, 10);
            this.CbSeries6.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries6.Name = "CbSeries6";
            this.CbSeries6.Size = new System.Drawing.Size(89, 19);
            this.CbSeries6.TabIndex = 5;
            this.CbSeries6.Tag = "5";
            this.CbSeries6.Text = "电调温度";
            this.CbSeries6.UseVisualStyleBackColor = true;
            this.CbSeries6.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            //
            // CbSeries7
            //
            this.CbSeries7.AutoSize = true;
            this.CbSeries7.Checked = true;
            this.CbSeries7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries7.ForeColor = System.Drawing.Color.Black;
            this.CbSeries7.Location = new System.Drawing.Point(605, 10);
            this.CbSeries7.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries7.Name = "CbSeries7";
            this.CbSeries7.Size = new System.Drawing.Size(89, 19);
            this.CbSeries7.TabIndex = 6;
            this.CbSeries7.Tag = "6";
            this.CbSeries7.Text = "电容温度";
            this.CbSeries7.UseVisualStyleBackColor = true;
            this.CbSeries7.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            //
            // CbSeries8
            //
            this.CbSeries8.AutoSize = true;
            this.CbSeries8.Checked = true;
            this.CbSeries8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries8.ForeColor = System.Drawing.Color.Black;
            this.CbSeries8.Location = new System.Drawing.Point(714, 10);
            this.CbSeries8.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries8.Name = "CbSeries8";
            this.CbSeries8.Size = new System.Drawing.Size(89, 19);
            this.CbSeries8.TabIndex = 7;
            this.CbSeries8.Tag = "7";
            this.CbSeries8.Text = "电机温度";
            this.CbSeries8.UseVisualStyleBackColor = true;
            this.CbSeries8.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            //
            // CbSeries9
            //
            this.CbSeries9.Location = new System.Drawing.Point(816, 3);
            this.CbSeries9.Name = "CbSeries9";
            this.CbSeries9.Size = new System.Drawing.Size(104, 24);
            this.CbSeries9.TabIndex = 10;
            //
            // ChannelPanel
            //
            this.ChannelPanel.BackColor = System.Drawing.Color.White;
            this.ChannelPanel.Controls.Add(this.label12);
            this.ChannelPanel.Controls.Add(this.radioButton1);
            this.ChannelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChannelPanel.Location = new System.Drawing.Point(3, 3);
            this.ChannelPanel.Name = "ChannelPanel";
            this.ChannelPanel.Size = new System.Drawing.Size(996, 34);
            this.ChannelPanel.TabIndex = 163;
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 10);
            this.label12.Margin = new System.Windows.Forms.Padding(10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(23, 15);
            this.label12.TabIndex = 1;
            this.label12.Text = "ID";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // radioButton1
            //
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(46, 8);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(36, 19);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "0";
            this.radioButton1.UseVisualStyleBackColor = true;
            //
            // MainTable
            //
            this.MainTable.ColumnCount = 1;
            this.MainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.MainTable.Controls.Add(this.chart, 0, 2);
            this.MainTable.Controls.Add(this.FlowPanel, 0, 1);
            this.MainTable.Controls.Add(this.ChannelPanel, 0, 0);
            this.MainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTable.Location = new System.Drawing.Point(0, 0);
            this.MainTable.Name = "MainTable";
            this.MainTable.RowCount = 3;
            this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainTable.Size = new System.Drawing.Size(1002, 461);
            this.MainTable.TabIndex = 3;
            //
            // FrmCanChart
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1002, 461);
            this.Controls.Add(this.MainTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmCanChart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmDebugChart";
            this.Load += new System.EventHandler(this.FrmCanChart_Load);
            this.VisibleChanged += new System.EventHandler(this.FrmDebugChart_VisibleChanged);
            this.Resize += new System.EventHandler(this.FrmDebugChart_Resize);
            this.FlowPanel.ResumeLayout(false);
            this.FlowPanel.PerformLayout();
            this.ChannelPanel.ResumeLayout(false);
            this.ChannelPanel.PerformLayout();
            this.MainTable.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
