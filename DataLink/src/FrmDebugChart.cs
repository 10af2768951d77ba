/*
 * Shows motor data in a chart, either streamed live over the serial link or loaded from record
 * files. Start, stop, reset, load and save are raised as events on the FrmSerial form passed in,
 * and each one calls a handler here. A load runs from BtnLoad_Click, which checks file sizes and
 * resets the chart, to GoLoad, which checks extensions and asks for poles and ratio, to
 * ShowWaiting, which runs the matching loader on a BackgroundWorker behind a modal WaitingBox. A
 * live start goes through GoOn, which resets the chart, locks the controls and raises
 * ConnectEvent. A send-and-poll handshake on the UI thread then waits for Rec_ack to become true.
 * The shared MyQueue's IsLoad and Debug_mode flags and the Rec_ack flag are the state that the two
 * modes switch between.
 */
using FontAwesome.Sharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using Steema.TeeChart.WinForms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace DataLink
{
    public partial class FrmDebugChart : Form
    {

        /// <summary>
        /// winmm multimedia timer API; timeGetTime returns milliseconds since Windows started, as a
        /// 32-bit count that wraps after about 49.7 days.
        /// </summary>
        [DllImport("winmm")]
        private static extern uint timeGetTime();

        /// <summary>
        /// Requests a minimum system timer resolution of t milliseconds; each call must be matched
        /// by a timeEndPeriod call with the same value.
        /// </summary>
        [DllImport("winmm")]
        private static extern void timeBeginPeriod(int t);

        [DllImport("winmm")]
        private static extern void timeEndPeriod(int t);


        /// <summary>
        /// Raised with a ConnectedChangeEvent when live capture starts or stops. The constructor
        /// subscribes MainParent.OnConnectedChange, so it is non-null where GoOn and the stop
        /// branch invoke it directly.
        /// </summary>
        private event System.EventHandler ConnectEvent;
        /// <summary>
        /// Subscribed to MainParent.SendCanCommands in the constructor.
        /// </summary>
        private event System.EventHandler CanEvent;
        /// <summary>
        /// Subscribed to MainParent.SendBaudCommands in the constructor.
        /// </summary>
        private event System.EventHandler BaudChangeEvent;
        /// <summary>
        /// Raised by BtnLoad_Click with the chosen file names for SecondParent.filenamedis; it is
        /// invoked with ?. so an empty subscriber list is allowed.
        /// </summary>
        private event System.EventHandler filenameevent;

        /// <summary>
        /// Queue instance from MyQueue.GetQueue; GoOn clears its byte buffer and sets IsLoad false,
        /// and Debug_mode is true only while a live session runs.
        /// </summary>
        private MyQueue queue = MyQueue.GetQueue();
        private List<CanParameter> HexLists = new List<CanParameter>();
        /// <summary>
        /// On stop, its Count becomes the bottom axis maximum so the whole capture is visible; for
        /// example, 5000 points gives an axis of 0 to 5000.
        /// </summary>
        private ObservableCollection<Drone> DynamicData = new ObservableCollection<Drone>();
        /// <summary>
        /// BtnOnOff_Click treats a non-empty first collection as existing data and asks about
        /// saving before a new session.
        /// </summary>
        private List<ObservableCollection<Drone>> DataList = new List<ObservableCollection<Drone>>();
        private List<int> CountList = new List<int>();
        private List<int> IdList = new List<int>();
        private List<byte[]> MsgList = new List<byte[]>();
        private List<byte[]> Msg2List = new List<byte[]>();
        private List<byte[]> Msg3List = new List<byte[]>();
        private List<byte[]> D2List = new List<byte[]>();
        private List<byte[]> D3List = new List<byte[]>();
        private List<byte[]> D4List = new List<byte[]>();
        /// <summary>
        /// Chooses the name list ShowReal sends to SecondParent; BtnLoad_Click sets it to
        /// DataMode.READ_DAT for every file load, whatever the file type.
        /// </summary>
        private int CurrentMode = 2;
        private int CurrentChannel = 0;
        /// <summary>
        /// Defaults of 10 poles and ratio 1.0 are overwritten from FrmInput each time a binary file
        /// load or a live session is confirmed.
        /// </summary>
        private int MotorPloes = 10;
        private double GearRatio = 1.0;
        private bool IsBusy = false;
        private bool IsConnected = false;
        private bool IsSetting = false;
        private FrmMain MainParent;
        private FrmSerial SecondParent;
        private System.ComponentModel.BackgroundWorker OnOffWorker;

        private DataSet ds;
        private DataTable dt;
        private byte CompareByte;
        private byte[] ThBytes1 = new byte[16];
        private byte[] ThBytes2 = new byte[16];
        private System.Threading.Timer ThTimer;
        private bool baud_set_flag = false;
        /// <summary>
        /// Set only when the first handshake loop sees Rec_ack; it gates the second handshake and
        /// is cleared when the session stops.
        /// </summary>
        private bool Connect_success = false;
        /// <summary>
        /// Acknowledgement flag polled by the handshake loops in BtnOnOff_Click; both the start and
        /// the stop path set it false before sending.
        /// </summary>
        private bool Rec_ack = false;

        private System.ComponentModel.IContainer components = null;
        private Steema.TeeChart.TChart chart;
        private Steema.TeeChart.Tools.CursorTool cursorTool1;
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
        private FontAwesome.Sharp.IconButton IbZoom;
        private TextBox TbMove;
        private FlowLayoutPanel ChannelPanel;
        private Label label12;
        private Steema.TeeChart.Axis axis1;
        private Steema.TeeChart.Axis axis2;
        private Steema.TeeChart.Axis axis3;
        private Steema.TeeChart.Axis axis4;
        private Steema.TeeChart.Axis axis5;
        private Steema.TeeChart.Axis axis6;
        private TrackBar Throttle;
        private Steema.TeeChart.Styles.FastLine fastLine1;
        private Steema.TeeChart.Styles.FastLine fastLine2;
        private Steema.TeeChart.Styles.FastLine fastLine3;
        private Steema.TeeChart.Styles.FastLine fastLine4;
        private Steema.TeeChart.Styles.FastLine fastLine5;
        private Steema.TeeChart.Styles.FastLine fastLine6;
        private Steema.TeeChart.Styles.FastLine fastLine7;
        private Steema.TeeChart.Styles.FastLine fastLine8;
        private Steema.TeeChart.Styles.FastLine fastLine9;
        private ComboBox CbBaud;
        private Button BtnLoadSet;
        private Button BtnWriteSet;
        private FlowLayoutPanel SettingsList;
        private RadioButton radioButton1;
        private TableLayoutPanel LeftTable;
        private TableLayoutPanel MainTable;
        private TableLayoutPanel RightTable;
        private Panel panel1;
        private RadioButton RbSf;
        private RadioButton RbHw;
        private RadioButton RbRalvelin;
        private RadioButton RbSk;
        private FlowLayoutPanel flowLayoutPanel1;
        private RadioButton RbClose;
        private RadioButton RbLow;
        private RadioButton RbHigh;
        private FlowLayoutPanel flowLayoutPanel2;
        private RadioButton RbBrushless;
        private RadioButton RbBrush;
        private RadioButton RbBoth;
        private RadioButton RbMBrush;
        private TextBox textBox1;

        public FrmDebugChart(Form form1, Form form2)
        {
            InitializeComponent();
            BindDataSource();
            // The two forms are cast directly to FrmMain and FrmSerial, so a form of any other
            // type throws InvalidCastException here.
            MainParent = (FrmMain)form1;
            SecondParent = (FrmSerial)form2;
            // The serial form's on/off, reset, load and save events are routed to this form's
            // handlers, so those actions start from FrmSerial.
            SecondParent.This_OnOffA += new FrmSerial.OnOff_HandleA(this.BtnOnOff_Click);
            SecondParent.This_ResetA += new FrmSerial.Reset_HandleA(this.BtnReset_Click);
            SecondParent.This_LoadA += new FrmSerial.Load_HandleA(this.BtnLoad_Click);
            SecondParent.This_Save += new FrmSerial.Save_Handle(this.BtnSave_Click);
            ConnectEvent += MainParent.OnConnectedChange;
            CanEvent += MainParent.SendCanCommands;
            BaudChangeEvent += MainParent.SendBaudCommands;
            filenameevent += SecondParent.filenamedis;
            // Selects the second baud entry, so CbBaud must hold at least two items after
            // InitializeComponent.
            CbBaud.SelectedIndex = 1;
            // Stays disabled until a live session is started in BtnOnOff_Click.
            BtnLoadSet.Enabled = false;
            // A due time and period of -1 (Timeout.Infinite) create the timer stopped;
            // ThTimerMethod runs only after a later Change call.
            ThTimer = new System.Threading.Timer(new TimerCallback(ThTimerMethod), null, -1, -1);
            panel1.Visible = false;

        }
        #region 通用函数
        /// <summary>
        /// Colors each series checkbox to match its series. Series i maps to FlowPanel.Controls[i +
        /// 2], so the first two controls in the panel are skipped. The panel needs a CheckBox at
        /// each of those positions, and ChartUtils.Colors needs at least Series.Count entries.
        /// </summary>
        private void FrmDebugChart_Load(object sender, EventArgs e)
        {
            Log.Debug("FrmDebugChart Load");
            for (int i = 0; i < chart.Series.Count; i++)
            {
                CheckBox ck1 = FlowPanel.Controls[i + 2] as CheckBox;
                ck1.ForeColor = ChartUtils.Colors[i];
            }
        }

        private delegate void Dele_SetEnabled(object obj, bool status);
        /// <summary>
        /// Enables or disables one button, or the whole form when obj is null, and re-enters itself
        /// through Invoke when called off the UI thread.
        /// </summary>
        private void SetEnabled(object obj, bool status)
        {
            // A hidden or disposed form is skipped, so late calls during close do not Invoke on a
            // form that is going away.
            if (this.Visible == false || this.IsDisposed) { return; }
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_SetEnabled(SetEnabled), new object[] { obj, status });
            }
            else
            {
                try
                {
                    if (obj != null)
                    {
                        // The exact type test matches only Button itself; a Button subclass or any
                        // other control is left unchanged.
                        if (obj.GetType() == typeof(Button))
                        {
                            Button btn = (obj as Button);
                            btn.Enabled = status;
                        }
                    }
                    else
                    {
                        this.Enabled = status;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged and swallowed, so a background caller is not interrupted.
                    Log.Error(ex.Message);
                }
            }
        }
        public void OnBaudChange(object sender, EventArgs e)
        {
            if (this.Visible == false || this.IsDisposed) { return; }
            // Invoke blocks the caller until the box is shown. e must be a ParameterChangeEvent:
            // otherwise the as-cast yields null and reading IsSuccess throws inside the delegate.
            this.Invoke((Action)(() =>
            {
                ParameterChangeEvent evt1 = e as ParameterChangeEvent;
                if (evt1.IsSuccess)
                {
                    MsgBox2.Show2(MainParent, "总线速率设置成功", "温馨提示", 1500);
                }
                else
                {
                    MsgBox.Show(MainParent, "总线速率设置失败", "温馨提示");
                }
            }));

        }
        /// <summary>
        /// Switches SecondParent to real-time view 3 and refills its item list with channel names
        /// for CurrentMode; clearing first drops names left from an earlier mode.
        /// </summary>
        private void ShowReal()
        {
            this.SecondParent.ShowReal(3);
            this.SecondParent.DeleteAllItem();

            // Modes 2, 3 and 5 share HW_CAN_NAME, 6 uses HW_CAN_BRUSH_NAME, 4 uses
            // HARWAR_STAND_NAME, and any other value falls back to HW_STAND_NAME.
            switch (this.CurrentMode)
            {
                case 2:
                case 3:
                case 5:
                    for (int i = 0; i < ChartUtils.HW_CAN_NAME.Length; i++)
                    {
                        this.SecondParent.AddItem(ChartUtils.HW_CAN_NAME[i]);
                    }
                    break;
                case 6:
                    for (int i = 0; i < ChartUtils.HW_CAN_BRUSH_NAME.Length; i++)
                    {
                        this.SecondParent.AddItem(ChartUtils.HW_CAN_BRUSH_NAME[i]);
                    }
                    break;
                case 4:
                    for (int i = 0; i < ChartUtils.HARWAR_STAND_NAME.Length; i++)
                    {
                        this.SecondParent.AddItem(ChartUtils.HARWAR_STAND_NAME[i]);
                    }
                    break;
                default:
                    for (int i = 0; i < ChartUtils.HW_STAND_NAME.Length; i++)
                    {
                        this.SecondParent.AddItem(ChartUtils.HW_STAND_NAME[i]);
                    }
                    break;
            }

        }

        #endregion

        #region 图表事件
        private void IbZoom_Click(object sender, EventArgs e)
        {
            DoZoom();
        }
        /// <summary>
        /// Returns the bottom axis to automatic scaling. The fixed 0..0 range and unit increment
        /// are written first, and the Automatic flags then let the chart derive the range from the
        /// data. Refresh redraws after InitAxes(false).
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
            this.chart.Refresh();
        }

        #endregion

        #region 主菜单栏按钮事件
        private void BtnLoad_Click(object sender, EventArgs e)
        {
            if (this.Visible == false || this.IsDisposed) { return; }


            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = "All Record files (*.csv;*.dat;*.cdat;*.udat)|*.csv;*.dat;*.cdat;*.udat|Excel files (*.csv)|*.csv|DATALINK files (*.dat)|*.dat|DATALINK files (*.cdat)|*.cdat|DATALINK files (*.udat)|*.udat",
                FilterIndex = 0,
                RestoreDirectory = true,
                Title = "载入数据记录",
                Multiselect = true
            };


            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Sorting passes multi-file selections to GoLoad and the loaders in name order.
                Array.Sort(dialog.FileNames);

                // The combined size of all selected files is capped at 12,000,000 bytes; for
                // example, three files of 5,000,000 bytes sum to 15,000,000 and the whole
                // selection is refused.
                long filesize = 0;
                for (int i = 0; i < dialog.FileNames.Length; i++)
                {
                    FileStream fs1 = new FileStream(dialog.FileNames[i], FileMode.Open, FileAccess.Read);
                    filesize += fs1.Length;
                    fs1.Close();
                }
                if (filesize > 12000000)
                {
                    MsgBox.Show(MainParent, "载入文件大于10M，请减少后重试", "温馨提示");
                    return;
                }
                // A single file below 1100 bytes is refused; selections of two or more files skip
                // this minimum.
                if (dialog.FileNames.Length == 1)
                {
                    FileStream fs1 = new FileStream(dialog.FileNames[0], FileMode.Open, FileAccess.Read);
                    if (fs1.Length < 1100)
                    {
                        MsgBox.Show(MainParent, "加載的1KB数据无效", "温馨提示");
                        fs1.Close();
                        return;
                    }
                    fs1.Close();
                }

                CurrentMode = DataMode.READ_DAT;
                filenameevent?.Invoke(this, new filenameevent() { filenames = dialog.FileNames, num = 2 });
                #region 准备工作
                // These resets run before GoLoad checks extensions or shows its input dialog, so a
                // rejected or cancelled load still leaves an emptied chart with Save enabled.
                chart.Axes.Custom[0].Maximum = 1000;
                chart.Axes.Custom[0].Increment = 100;
                this.SecondParent.SaveEnabled = true;
                DoZoom();
                InitSeries();
                InitData();
                InitDynamicData();
                InitChannelControls();
                GoLoad(dialog.FileNames);
                #endregion

            }
        }

        private void GoLoad(string[] fileNames)
        {
            // Re-enters on the UI thread, because FrmInput and the waiting dialog must be shown
            // from there.
            if (this.InvokeRequired)
            {
                this.Invoke(new DelegateGoLoad(GoLoad), new object[] { fileNames });
            }
            else
            {
                // The extension is the text after the last dot; a name with no dot gives
                // LastIndexOf -1, so the whole name is used.
                string ext = fileNames[0].Substring(fileNames[0].LastIndexOf(".") + 1, fileNames[0].Length - fileNames[0].LastIndexOf(".") - 1);
                // Several files are accepted only for dat, cdat and udat. Each later file must
                // have exactly the first file's extension text, compared case-sensitively, so
                // a.dat with b.DAT is refused.
                if ((ext.ToLower().Equals("cdat") || ext.ToLower().Equals("udat") || ext.ToLower().Equals("dat")) && fileNames.Length != 1)
                {
                    for (int i = 1; i < fileNames.Length; i++)
                    {
                        string ext1 = fileNames[i].Substring(fileNames[i].LastIndexOf(".") + 1, fileNames[i].Length - fileNames[i].LastIndexOf(".") - 1);
                        if (ext1 != ext)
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
                // Binary formats need the pole count and gear ratio from FrmInput; cancelling that
                // dialog aborts the load with nothing started.
                if (ext.ToLower().Equals("cdat"))
                {
                    FrmInput fi = new FrmInput
                    {
                        Owner = MainParent,
                        ShowInTaskbar = false,
                        StartPosition = FormStartPosition.CenterParent
                    };
                    if (fi.ShowDialog() == DialogResult.OK)
                    {
                        MotorPloes = fi.Ploes;
                        GearRatio = fi.Ratio;
                        ShowWaiting(DataMode.READ_CDAT, fileNames);
                    }
                    else
                    {
                        return;
                    }
                }
                else if (ext.ToLower().Equals("csv"))
                {
                    ShowWaiting(DataMode.READ_CSV, fileNames);
                }
                else if (ext.ToLower().Equals("udat") || ext.ToLower().Equals("dat"))
                {
                    FrmInput fi = new FrmInput
                    {
                        Owner = MainParent,
                        ShowInTaskbar = false,
                        StartPosition = FormStartPosition.CenterParent
                    };
                    if (fi.ShowDialog() == DialogResult.OK)
                    {
                        MotorPloes = fi.Ploes;
                        GearRatio = fi.Ratio;
                        ShowWaiting(DataMode.READ_DAT, fileNames);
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


        private void BtnSave_Click(object sender, EventArgs e)
        {

            SaveFile();
        }
        private void BtnReset_Click(object sender, EventArgs e)
        {
            if (this.Visible == false || this.IsDisposed) { return; }

            #region 重置
            // A confirmation is asked only when data exists. Only Yes continues, No and Cancel
            // both abort, and an empty chart resets without a prompt.
            if (this.DataCount() > 0)
            {
                DialogResultNew result = MsgBox.Show(this, "是否需要重置", "温馨提示", MessageBoxButtons.YesNoCancel);
                if (result.Result == DialogResult.No)
                {
                    return;
                }
                else if (result.Result == DialogResult.Cancel)
                {
                    return;
                }
            }
            #endregion

            GoReset();
        }

        private void GoReset()
        {
            chart.Axes.Custom[0].Maximum = 1000;
            chart.Axes.Custom[0].Increment = 100;
            DoZoom();
            // Layout is suspended while series, data and dynamic data are rebuilt, so the chart
            // lays out once afterwards.
            chart.SuspendLayout();
            InitSeries();
            InitData();
            InitDynamicData();
            chart.ResumeLayout();
            chart.PerformLayout();
            // Save is switched off because the reset leaves nothing to save.
            this.SecondParent.SaveEnabled = false;
        }

        /// <summary>
        /// Toggles live capture: a closed port starts a session and runs two handshakes, and an
        /// open port sends the stop frame and reports the closed state.
        /// </summary>
        private void BtnOnOff_Click(object sender, EventArgs e)
        {
            if (this.Visible == false || this.IsDisposed) { return; }


            if (this.SecondParent.IsOpen == false)
            {
                // Cleared before the port opens: the stop of an earlier session leaves it set, and an
                // ack read while it is set waits on this thread, which the handshake below holds.
                Rec_ack = false;
                //是否保存数据
                if (DataList.Count > 0 && DataList[0].Count > 0)
                {
                    DialogResultNew result = MsgBox.Show(MainParent, "已存在数据，是否需要先去保存数据", "温馨提示", MessageBoxButtons.YesNoCancel);
                    if (result.Result == DialogResult.No)
                        GoOn();
                }
                else
                {
                    GoOn();
                }

                BtnLoadSet.Enabled = true;
                // Each try sends the frame, sleeps 50 ms, checks Rec_ack, then sleeps 100 ms more.
                // After 20 tries, about 3 seconds with the UI thread blocked, a failure box
                // appears and Connect_success stays false.
                int attempts = 0;
                byte[] buf_1_1 = { 0xA8, 0x15, 0x00, 0x00, 0x07, 0x4C, 0xFF, 0x8A };
                while (true)
                {
                    this.MainParent.serialHelper.SendData(buf_1_1, 0, buf_1_1.Length, true);
                    System.Threading.Thread.Sleep(50);
                    if (Rec_ack)
                    {
                        Connect_success = true;
                        break;
                    }
                    System.Threading.Thread.Sleep(100);
                    attempts++;
                    if (attempts >= 20)
                    {
                        System.Windows.Forms.MessageBox.Show(MainParent, "通讯失败", "温馨提示");
                        break;
                    }
                }
                attempts = 0;
                byte[] buf_1_2 = { 0xA8, 0x20, 0x01, 0x00, 0x00, 0x55, 0x3A, 0x98, 0x8A  };
                // The second command is sent only after the first handshake succeeds, with the
                // same 20-try limit; its ack clears Rec_ack and enables the set-loading button.
                if (Connect_success)
                {
                    
                    while (true)
                    {
                        this.MainParent.serialHelper.SendData(buf_1_2, 0, buf_1_2.Length, false);
                        System.Threading.Thread.Sleep(50);
                        if(Rec_ack)
                        {

                            Rec_ack = false;
                            BtnLoadSet.Enabled = true;

                            break;

                        }
                        System.Threading.Thread.Sleep(100);
                        attempts++;
                        if (attempts >= 20)
                        {
                            System.Windows.Forms.MessageBox.Show(MainParent, "通讯失败", "温馨提示");
                            break;
                        }
                    }
                }
            }
            else
            {
                // The stop frame is retried with 50 ms plus 10 ms per try, about 1.2 seconds at
                // most; no message is shown on failure, and the teardown below runs either way.
                int  attempts = 0;
                byte[] buf_2_1 = { 0xA8, 0x20, 0x01, 0x00, 0x00, 0xAA, 0xCA, 0x86, 0x8A };
                Rec_ack = false;
                while (true)
                {
                    this.MainParent.serialHelper.SendData(buf_2_1, 0, buf_2_1.Length, false);
                    System.Threading.Thread.Sleep(50);
                    if (Rec_ack)
                    {

                        break;

                    }
                    System.Threading.Thread.Sleep(10);
                    attempts++;
                    if (attempts >= 20)
                    {
                        break;
                    }
                }
                BtnLoadSet.Enabled = false;
                BtnWriteSet.Enabled = false;
                Connect_success = false;

                chart.Axes.Bottom.Minimum = 0;
                chart.Axes.Bottom.Maximum = this.DynamicData.Count;
                // Debug_mode on the shared queue is turned off before the main form is told the
                // port is closed.
                queue.Debug_mode = false;
                ConnectEvent.Invoke(this, new DataLink.ConnectedChangeEvent() { IsOpen = false });
            }
        }
        /// <summary>
        /// Prepares a live session: clears the queue's byte buffer, marks it as not loading from a
        /// file, resets the chart and asks FrmInput for poles and ratio. Cancelling leaves the port
        /// closed and the chart reset.
        /// </summary>
        private void GoOn()
        {
            queue.ClearByteBuf();
            queue.IsLoad = false;
            GoReset();
            FrmInput fi = new FrmInput
            {
                Owner = MainParent,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            };
            if (fi.ShowDialog() == DialogResult.OK)
            {
                Log.Debug("串口工作开始");
                InitChannelControls();
                MotorPloes = GetInt(fi.Ploes);
                GearRatio = GetDouble(fi.Ratio);
                // BaudA is parsed with Convert.ToInt32, which throws FormatException for text that
                // is not a whole number.
                int baud = Convert.ToInt32(SecondParent.BaudA);
                SecondParent.IsOpen = true;
                // The cursor tool and its Change handler are detached, so cursor moves do nothing
                // while data streams in.
                cursorTool1.Active = false;
                cursorTool1.Change -= CursorTool_Change;

                // AutoSave starts for the session, and the move box, zoom button, panning and
                // zooming are locked.
                this.AutoSave.Start();
                TbMove.Enabled = false;
                IbZoom.Enabled = false;
                // Write settings is enabled only if SettingsList already holds controls.
                this.SetEnabled(this.BtnWriteSet, this.SettingsList.Controls.Count > 0);
                chart.Panning.Allow = ScrollModes.None;
                chart.Zoom.Direction = ZoomDirections.None;
                MainParent.TbConnectEnabled = false;

                SecondParent.LoadEnabled = false;
                SecondParent.ResetEnabled = false;
                SecondParent.SaveEnabled = false;
                // The on/off button is relabelled 停止 (stop), so the same button ends the session
                // while port, baud, load, reset and save stay locked.
                SecondParent.OnOffText = "停止";
                SecondParent.CbBaudsEnabled = false;
                SecondParent.CbSerialsEnabled = false;
                // Mode 3 goes to the main form with port and baud; the queue's Debug_mode is set
                // only after that handler returns.
                ConnectEvent.Invoke(this, new DataLink.ConnectedChangeEvent() { Port = SecondParent.PortA, Baud = baud, Mode = 3 });
                queue.Debug_mode = true;
            }
            else
            {

            }

        }

        /// <summary>
        /// Runs a load or save on a BackgroundWorker under a modal WaitingBox and reports the
        /// result. obj becomes the worker argument: file names for loads, a SaveInfo for WRITE_CSV.
        /// </summary>
        private void ShowWaiting(int type, object obj)
        {
            System.ComponentModel.BackgroundWorker bgWorker = new System.ComponentModel.BackgroundWorker();
            bgWorker.WorkerSupportsCancellation = true;
            // A type with no matching case adds no DoWork handler, so the worker completes at
            // once.
            switch (type)
            {
                case DataMode.READ_CSV:
                    bgWorker.DoWork += new DoWorkEventHandler(LoadFromExcel);
                    break;
                case DataMode.READ_DAT:
                    bgWorker.DoWork += new DoWorkEventHandler(LoadFromUDat);
                    break;
                case DataMode.READ_CDAT:
                    bgWorker.DoWork += new DoWorkEventHandler(LoadFromCDat);
                    break;
                case DataMode.WRITE_CSV:
                    bgWorker.DoWork += new DoWorkEventHandler(FileUtils.SaveToExcel);
                    break;
            }

            // The worker starts before the dialog is built; WaitingBox gets the worker, 1000 and
            // the save file name, which stays null for loads.
            bgWorker.RunWorkerAsync(obj);
            string name = null;
            if (type == DataMode.WRITE_CSV)
            {
                SaveInfo saveInfo = (SaveInfo)obj;
                name = saveInfo.FileName;
            }
            WaitingBox dlg = new WaitingBox(bgWorker, 1000, name);
            dlg.Owner = chart.TopLevelControl as Form;
            dlg.ShowInTaskbar = false;
            dlg.StartPosition = FormStartPosition.CenterParent;

            // Any result other than OK counts as failure; for loads, an empty message is replaced
            // with 加载失败 (load failed).
            if (dlg.ShowDialog(this) != DialogResult.OK)
            {
                if (type == DataMode.WRITE_CSV)
                {
                    MsgBox.Show(MainParent, dlg.Message + "\n\n保存失败！", "温馨提示");
                }

                else
                {
                    MsgBox.Show(MainParent, ((dlg.Message == "") ? "加载失败" : dlg.Message), "温馨提示");
                }
            }
            else
            {
                // After a successful save the user may choose to reset, which empties the chart
                // through GoReset.
                if (type == DataMode.WRITE_CSV)
                {
                    DialogResultNew result = MsgBox.Show(MainParent, dlg.Message + "\n\n导保存完毕！是否需要重置所有数据", "温馨提示", MessageBoxButtons.YesNo);
                    if (result.Result == DialogResult.Yes)
                    {
                        GoReset();
                    }
                }
            }
        }
        #endregion

    }
}
