/*
 * Loads recorded CAN frames from a .cdat file and plots one channel at a time on a TeeChart with
 * custom vertical axes. A load request from SecondParent clears the chart and all per-channel
 * lists, asks FrmInput for poles and gear ratio, then reads the file on a BackgroundWorker behind
 * a modal WaitingBox. Each 16-byte frame is parsed on the UI thread. Speed frames become Drone
 * samples of their channel, while other frame types only refresh per-channel byte buffers that
 * those samples read. Afterwards a copy of the current channel's samples is bound to the series,
 * and the axes are scaled from the peaks of all channels.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FontAwesome.Sharp;
using log4net;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;

namespace DataLink.Old
{
    /// <summary>
    /// The form has no border and no load or reset buttons of its own. Those actions arrive only
    /// through the SecondParent events wired in the constructor.
    /// </summary>
    public class FrmCanChart : Form
    {
        /// <summary>
        /// Cast from the constructor's first argument. It owns the dialogs and message boxes, and
        /// while its IsOpen flag is true the cursor readout and arrow-key paging do nothing.
        /// </summary>
        private FrmMain MainParent;
        /// <summary>
        /// Raises the load and reset events handled here, receives the name list from ShowReal, and
        /// receives the cursor readout through Values.
        /// </summary>
        private FrmSerial SecondParent;
        private TChart chart;
        /// <summary>
        /// First custom axis from the designer, used for speed. InitAxes picks its range and step
        /// from the highest speed found.
        /// </summary>
        private Axis axis1;
        private Axis axis2;
        private Axis axis3;
        /// <summary>
        /// Designer axis for current. InitAxes gives it a range symmetric about zero.
        /// </summary>
        private Axis axis4;
        private Axis axis5;
        /// <summary>
        /// Follows the mouse. Its Change event fills SecondParent's readout with the sample under
        /// the cursor.
        /// </summary>
        private CursorTool cursorTool1;
        private TableLayoutPanel MainTable;
        private FlowLayoutPanel FlowPanel;
        private CheckBox CbSeries1;
        private CheckBox CbSeries2;
        private CheckBox CbSeries3;
        private CheckBox CbSeries4;
        private CheckBox CbSeries5;
        /// <summary>
        /// Resets the horizontal zoom. Load and reset also click it from code, so IbZoom_Click runs
        /// as part of clearing.
        /// </summary>
        private IconButton IbZoom;
        /// <summary>
        /// Read-only, so typing does nothing while it holds focus. Only its Left and Right key
        /// handling matters.
        /// </summary>
        private TextBox TbMove;
        /// <summary>
        /// Holds the label at index 0, followed by one radio button per channel id in the order the
        /// ids first appear in the file.
        /// </summary>
        private FlowLayoutPanel ChannelPanel;
        private Label label12;
        private CheckBox CbSeries6;
        private CheckBox CbSeries7;
        private CheckBox CbSeries8;
        private FastLine fastLine1;
        private FastLine fastLine2;
        private FastLine fastLine3;
        private FastLine fastLine4;
        private FastLine fastLine5;
        private FastLine fastLine6;
        private FastLine fastLine7;
        private FastLine fastLine8;
        private MyQueue queue = MyQueue.GetQueue();

        /// <summary>
        /// The collection the series draw from. SetChannelData replaces it with a new collection
        /// holding a copy of one DataList entry, so clearing it never empties DataList.
        /// </summary>
        private ObservableCollection<Drone> DynamicData = new ObservableCollection<Drone>();

        // 每个频道的计数器
        private List<int> CountList = new List<int>();
        // 当前的id
        private List<UInt32> IdList = new List<UInt32>();
        // 实时流23号的信息，最后一个信息组合在Drone类里
        private List<byte[]> Msg2List = new List<byte[]>();
        /// <summary>
        /// Per-channel 8-byte status buffer, written by 1036, 1051 and 20052 frames and read as
        /// mcu_temp, motor_temp and status when a speed frame arrives.
        /// </summary>
        private List<byte[]> Msg3List = new List<byte[]>();
        // 当前收到的所有信息
        private List<ObservableCollection<Drone>> DataList = new List<ObservableCollection<Drone>>();
        // 当前选择的通道标识
        private UInt32 CurrentChannel = 0;
        // 当前处于工作模式-默认CAN通信模式
        private int CurrentMode = 2;
        // 电机极数
        private int MotorPloes = 10;
        // 减速比
        private double GearRatio = 1.0;
        // 正在读取锁
        private bool IsBusy = false;

        /// <summary>
        /// The container passed to the designer axes' constructors. It is disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        private static readonly ILog Log = LogManager.GetLogger("MyLogger");

        public FrmCanChart(Form form1, Form form2)
        {
            // Must run first: BindDataSource indexes chart[0] to chart[7], which only exist once
            // the designer has added the eight series.
            InitializeComponent();
            // The series are bound to DynamicData from the start, so clearing that collection
            // empties the chart.
            BindDataSource();
            // Both arguments are cast directly, so forms of other types throw InvalidCastException
            // before any event is wired.
            MainParent = (FrmMain)form1;
            SecondParent = (FrmSerial)form2;
            // Load and reset arrive as events from SecondParent. Both handlers return early while
            // this form is hidden or disposed.
            SecondParent.This_ResetC += new FrmSerial.Reset_HandleC(BtnReset_Click);
            SecondParent.This_LoadC += new FrmSerial.Load_HandleC(BtnLoad_Click);
        }

        private void FrmCanChart_Load(object sender, EventArgs e)
        {
            Log.Debug("FrmCanChart Load");
        }

        /// <summary>
        /// Fills SecondParent's value list according to the mode. Modes 2, 3 and 5 share the CAN
        /// list, and a mode without a case leaves the list empty.
        /// </summary>
        private void ShowReal()
        {
            SecondParent.ShowReal(3);
            // Clearing first keeps each call, one per time the form becomes visible, from
            // appending the names again.
            SecondParent.DeleteAllItem();
            switch (CurrentMode)
            {
                //台架
                case 1:
                    for (int i = 0; i < ChartUtils.HW_STAND_NAME.Length; i++)
                    {
                        SecondParent.AddItem(ChartUtils.HW_STAND_NAME[i]);
                    }
                    break;
                //CAN空管
                case 2:
                case 3:
                case 5:
                    for (int i = 0; i < ChartUtils.HW_CAN_NAME.Length; i++)
                    {
                        SecondParent.AddItem(ChartUtils.HW_CAN_NAME[i]);
                    }
                    break;
                //农机
                case 6:
                    for (int i = 0; i < ChartUtils.HW_CAN_BRUSH_NAME.Length; i++)
                    {
                        SecondParent.AddItem(ChartUtils.HW_CAN_BRUSH_NAME[i]);
                    }
                    break;
                //32K试飞
                case 4:
                    for (int i = 0; i < ChartUtils.RALVELIN_STAND_NAME.Length; i++)
                    {
                        SecondParent.AddItem(ChartUtils.RALVELIN_STAND_NAME[i]);
                    }
                    break;
            }
        }

        private void IbZoom_Click(object sender, EventArgs e)
        {
            // Clearing both limits and turning Automatic back on lets the bottom axis fit all
            // points again. MinAxisIncrement 1 keeps the labels on whole sample numbers.
            chart.Axes.Bottom.Maximum = 0d;
            chart.Axes.Bottom.Minimum = 0d;
            chart.Axes.Bottom.MinAxisIncrement = 1d;
            chart.Axes.Bottom.Automatic = true;
            // Rescales the speed and current axes from every loaded channel, or leaves them as
            // they are when nothing is loaded.
            InitAxes();
            chart.Refresh();
        }

        /// <summary>
        /// 加载数据
        /// (被动触发，右侧指令码触发)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnLoad_Click(object sender, EventArgs e)
        {
            if (!Visible || IsDisposed == true) return;
            OpenFileDialog fd = new OpenFileDialog
            {
                Filter = "All Record files (*.cdat)|*.cdat",
                FilterIndex = 0,
                RestoreDirectory = true,
                Title = "载入数据记录"
            };
            // Cancelling the file dialog leaves the chart and all data untouched.
            var result = fd.ShowDialog();
            if (result == DialogResult.OK)
            {
                // 三步完成清屏，加载之前
                // 第一步 设置默认进入时行数1000-点
                chart.Axes.Custom[0].Maximum = 1000;
                chart.Axes.Custom[0].Increment = 100;
                // 第二步 清除series的DataSource
                IbZoom.PerformClick();
                // 第三步 清除数据集合
                InitSeries();
                // 初始化动态数据和切换通道控件
                InitDynamicData();
                // Radio buttons go before the lists are emptied. Clicking a button looks its text
                // up in IdList, so the buttons and the lists must be empty together.
                InitChannelControls();
                InitChannelData();

                // The chart is already cleared at this point, so cancelling the input dialog
                // leaves it empty.
                GoLoad(fd.FileName);
            }
        }

        private delegate void DelegateGoLoad(string fileName);
        /// <summary>
        /// Checks the extension, asks for poles and ratio, then starts the background load. The
        /// Invoke branch reruns the method on the UI thread, where the dialogs must open.
        /// </summary>
        private void GoLoad(string fileName)
        {
            if (InvokeRequired)
            {
                Invoke(new DelegateGoLoad(GoLoad), fileName);
                return;
            }
            // If the name has no dot, LastIndexOf gives -1 and the whole name is compared.
            int index = fileName.LastIndexOf(".");
            // Example: for "run.CDAT" index is 3 and the substring is "CDAT", which ToLower turns
            // into a match.
            string strtype = fileName.Substring(index + 1, fileName.Length - index - 1);//扩展名
            if (strtype.ToLower().Equals("cdat"))
            {
                FrmInput f = new FrmInput()
                {
                    Owner = MainParent,
                    ShowInTaskbar = false,
                    StartPosition = FormStartPosition.CenterParent
                };
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The poles and ratio entered here apply to every speed value parsed from this
                    // file.
                    MotorPloes = f.Ploes;
                    GearRatio = f.Ratio;

                    // ShowWaiting returns only when its modal WaitingBox closes, so GoLoad blocks
                    // until then.
                    ShowWaiting(0, fileName);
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

        /// <summary>
        /// 清除
        /// (被动触发，右侧指令码触发)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            if (!Visible || IsDisposed == true) return;
            // 三步完成清屏，加载之前
            // 第一步 设置默认进入时行数1000-点
            chart.Axes.Custom[0].Maximum = 1000;
            chart.Axes.Custom[0].Increment = 100;
            // 第二步 清除series的DataSource
            IbZoom.PerformClick();
            // Layout is suspended once for all the clearing below and forced once at the end.
            chart.SuspendLayout();
            // 第三步 清除数据集合
            InitSeries();
            // 初始化动态数据和切换通道控件
            InitDynamicData();
            InitChannelControls();
            InitChannelData();
            chart.ResumeLayout();
            chart.PerformLayout();

            // After a reset there is no data to save.
            SecondParent.SaveEnabled = false;
        }

        private void ShowWaiting(int type, object obj)
        {
            // The worker runs LoadFromDat and gets the file name as e.Argument.
            var bw = new BackgroundWorker { WorkerSupportsCancellation = true };
            bw.DoWork += LoadFromDat;
            // The worker starts before the waiting box opens. Its Invoke calls wait until the UI
            // thread pumps messages, which ShowDialog does.
            bw.RunWorkerAsync(obj);
            // WaitingBox gets the worker and the value 1000. Only its dialog result and Message
            // are used afterwards.
            WaitingBox waitingForm = new WaitingBox(bw, 1000, null)
            {
                Owner = chart.TopLevelControl as Form,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            };
            // Any result other than OK shows the box's Message.
            if (waitingForm.ShowDialog(this) != DialogResult.OK)
            {
                // An empty message from the waiting box falls back to the generic failure text.
                MsgBox.Show(MainParent, waitingForm.Message.Equals("") ? "加载失败" : waitingForm.Message, "温馨提示");
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread started by ShowWaiting. Exceptions are rethrown to
        /// the worker.
        /// </summary>
        private void LoadFromDat(object sender, DoWorkEventArgs e)
        {
            // The argument is the file name that ShowWaiting passed to RunWorkerAsync.
            string fileName = (string)e.Argument;
            try
            {
                // FileMode.Open needs an existing file. A missing or locked file throws, and the
                // catch below rethrows it to the worker.
                FileStream fs = new FileStream(fileName, FileMode.Open);
                //file is not empty
                if (fs.Length > 16)
                {
                    //文件头和协议不符合，退出
                    for (int i = 0; i < fs.Length; i++)
                    {
                        // ReadByte has already moved past the 0xF1, so seek back to i to keep the
                        // header inside the first frame. If the file has no 0xF1, the stream is
                        // left at its end.
                        if (fs.ReadByte() == 241)
                        {
                            fs.Seek(i, SeekOrigin.Begin);
                            break;
                        }
                    }
                    //读取单帧数据
                    byte[] msg = new byte[16];
                    // offset and count never change, so every read fills the buffer from index 0
                    // with up to 16 bytes.
                    int offset = 0;
                    int count = msg.Length;
                    // left counts down from the whole file length, not from the header position.
                    // GetInt throws OverflowException for files larger than int.MaxValue bytes.
                    int left = GetInt(fs.Length);
                    int sum = 0;
                    while (left > 0)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        // At end of file Read returns 0, never a negative count. A short last read
                        // leaves older bytes in msg; ParseBuf's header, tail and checksum tests
                        // filter them out.
                        int siz = fs.Read(msg, offset, count);
                        if (siz == 0)
                        {
                            break;
                        }
                        if (siz < 0)
                        {
                            throw new EndOfStreamException("文件读取到" + siz + "失败！");
                        }
                        else
                        {
                            // Each 16-byte chunk is treated as one frame. Frames must follow each
                            // other without gaps after the first 0xF1, or later chunks fail the
                            // header test.
                            this.ParseBuf(msg);
                        }
                        // Example: a 1000-byte file starting with 0xF1 stops after the 61st read,
                        // when left reaches 24, so 61 of its 62 whole frames are parsed.
                        left -= siz;
                        sum += siz;
                        // Reading stops once fewer than 33 counted bytes remain, which is about
                        // two frames.
                        if (left < 33)
                        {
                            break;
                        }
                    }
                    fs.Close();
                    // With no frame parsed, SetChannelData throws on an empty IdList. The
                    // exception comes back through this Invoke and is rethrown to the worker.
                    Invoke(new Action(SetChannelData));
                    // Index 0 is the channel label, so the scan starts at 1.
                    for (int i = 1; i < this.ChannelPanel.Controls.Count; i++)
                    {
                        if (ChannelPanel.Controls[i].GetType() == typeof(RadioButton))
                        {
                            RadioButton rb = ChannelPanel.Controls[i] as RadioButton;
                            // Radio texts are the decimal channel ids, so this finds the button of
                            // the current channel.
                            if (Convert.ToUInt32(rb.Text) == CurrentChannel)
                            {
                                Invoke(new Action(() =>
                                {
                                    rb.PerformClick();
                                }));
                            }
                        }
                    }
                }
                //log file is empty
                else
                {
                    fs.Close();
                    MsgBox.Show(MainParent, "请检查加载的文件内容是否符合解析条件", "温馨提示");
                }
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// DBNull gives an empty string, and anything else goes through Convert.ToString.
        /// </summary>
        private string GetString(object value)
        {
            return value.GetType() == typeof(DBNull) ? "" : Convert.ToString(value);
        }

        private int GetInt(object value)
        {
            // DBNull gives 0. A long outside the int range throws OverflowException.
            return value.GetType() == typeof(DBNull) ? 0 : Convert.ToInt32(value);
        }

        private double GetDouble(object value)
        {
            // Rounds to one decimal by formatting with group separators and parsing back, both
            // under the current culture. Example: 1234.56 becomes "1,234.6", then 1234.6.
            return value.GetType() == typeof(DBNull) ? 0 : Convert.ToDouble(string.Format("{0:N1}", Convert.ToDouble(value)));
        }

        private delegate void Dele_InitDynamicData();
        private void InitDynamicData()
        {
            // Re-entering through Invoke runs the same method on the UI thread and returns, so the
            // body below only runs there.
            if (InvokeRequired)
            {
                Invoke(new Dele_InitDynamicData(InitDynamicData));
                return;
            }
            // Clears the collection still bound to the series, which empties the chart before a
            // new collection is assigned.
            this.DynamicData.Clear();
        }

        private delegate void Dele_InitChannelControls();
        private void InitChannelControls()
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_InitChannelControls(InitChannelControls));
                return;
            }
            // 第一个是通道label
            for (int i = ChannelPanel.Controls.Count - 1; i > 0; i--)
            {
                // Removing from the end keeps the indexes still to be visited valid.
                ChannelPanel.Controls.RemoveAt(i);
            }
        }

        private delegate void Dele_InitChannelData();
        private void InitChannelData()
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_InitChannelData(InitChannelData));
                return;
            }
            // CurrentChannel keeps its old value here. The first channel found in the next file
            // replaces it.
            this.Msg2List.Clear();
            this.Msg3List.Clear();
            this.CountList.Clear();
            this.IdList.Clear();
            this.DataList.Clear();
        }

        private void InitSeries()
        {
            // Assumes the chart holds at least eight series.
            this.chart[0].Clear();
            this.chart[1].Clear();
            this.chart[2].Clear();
            this.chart[3].Clear();
            this.chart[4].Clear();
            this.chart[5].Clear();
            this.chart[6].Clear();
            this.chart[7].Clear();
        }

        /// <summary>
        /// 暂停刷新开始(结束)
        /// 使用SuspendLayout和ResumeLayout来音席绘制冲突
        /// 和BeginUpdate、EndUpdate不一样
        /// </summary>
        private void ChartBeginUpdate()
        {
            chart.SuspendLayout();
        }

        /// <summary>
        /// 暂停刷新结束
        /// </summary>
        private void ChartEndUpdate(bool NeedBind)
        {
            // SetChannelData passes true after replacing DynamicData, and InitChart passes false.
            if (NeedBind)
            {
                BindDataSource();
            }
            chart.ResumeLayout();
        }

        /// <summary>
        /// Every series gets the same collection and reads its own members from it: No for X and
        /// one Drone field for Y, as set in the designer. Only series 0 to 7 are bound.
        /// </summary>
        private void BindDataSource()
        {
            chart[0].DataSource = DynamicData;
            chart[1].DataSource = DynamicData;
            chart[2].DataSource = DynamicData;
            chart[3].DataSource = DynamicData;
            chart[4].DataSource = DynamicData;
            chart[5].DataSource = DynamicData;
            chart[6].DataSource = DynamicData;
            chart[7].DataSource = DynamicData;
        }

        /// <summary>
        /// This assigns a new collection in place of the bound one, so the series keep drawing the
        /// old collection until ChartEndUpdate(true) rebinds them. CurrentChannel must be in
        /// IdList: with no parsed frame, IndexOf gives -1 and the indexer throws.
        /// </summary>
        private void SetChannelData()
        {
            // 初始化坐标轴
            InitAxes();
            // 清除序列
            InitSeries();
            // 初始化动态数据
            InitDynamicData();
            // 开始赋值
            ChartBeginUpdate();
            // 本身通道赋值给动态数据
            DynamicData = new ObservableCollection<Drone>(
                from x in DataList[IdList.IndexOf(CurrentChannel)]
                select x
                );
            // 结束赋值，并绑定数据
            ChartEndUpdate(true);

            // Focus goes to TbMove so the arrow keys reach TbMove_KeyDown. This is marshalled
            // because the caller may be off the UI thread.
            Invoke(new Action(() =>
            {
                this.TbMove.Focus();
            }));
        }

        private delegate void Dele_InitAxes();
        private void InitAxes()
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_InitAxes(InitAxes));
                return;
            }
            // If no channel is loaded, the axes are left as they are.
            if (this.DataList.Count < 1)
            {
                return;
            }
            // A channel without samples keeps 0 in these arrays.
            double[] RpmSeriesMax = new double[DataList.Count];
            double[] InputSeriesMax = new double[DataList.Count];
            for (int i = 0; i < DataList.Count; i++)
            {
                if (DataList[i].Count > 0)
                {
                    // Max cannot fail here, because channels with no samples were skipped above.
                    RpmSeriesMax[i] = DataList[i].Select(x => x.Rpm).Max();
                    InputSeriesMax[i] = DataList[i].Select(x => x.Input).Max();
                }
            }
            #region 转速坐标轴确定
            // The scale comes from the largest speed across all channels, so switching channels
            // keeps one scale. Example: a peak of 12000 falls in the band above 10000, giving 0 to
            // 30000 in steps of 3000. The increment is always a tenth of the maximum.
            double rpm = RpmSeriesMax.Max();
            if (rpm > 300000)
            {
                axis1.Maximum = 400000;
                axis1.Increment = 40000;
            }
            else if (rpm > 200000)
            {
                axis1.Maximum = 300000;
                axis1.Increment = 30000;
            }
            else if (rpm > 100000)
            {
                axis1.Maximum = 200000;
                axis1.Increment = 20000;
            }
            else if (rpm > 50000)
            {
                axis1.Maximum = 100000;
                axis1.Increment = 10000;
            }
            else if (rpm > 30000)
            {
                axis1.Maximum = 50000;
                axis1.Increment = 5000;
            }
            else if (rpm > 10000)
            {
                axis1.Maximum = 30000;
                axis1.Increment = 3000;
            }
            else if (rpm > 5000)
            {
                // The tests are strict: a peak of exactly 10000 gets this band, 0 to 10000 by
                // 1000, not the 30000 band.
                axis1.Maximum = 10000;
                axis1.Increment = 1000;
            }
            else if (rpm > 3000)
            {
                axis1.Maximum = 5000;
                axis1.Increment = 500;
            }
            else if (rpm > 1000)
            {
                axis1.Maximum = 3000;
                axis1.Increment = 300;
            }
            else
            {
                // Peaks of 1000 or less, including 0 when no channel has samples, give 0 to 1000
                // by 100.
                axis1.Maximum = 1000;
                axis1.Increment = 100;
            }
            #endregion
            #region 输入电流
            // The current axis is symmetric about zero. Example: a peak of 60 falls in the band
            // above 50, giving -100 to 100 in steps of 20.
            double input = InputSeriesMax.Max();
            if (input > 200)
            {
                axis4.Maximum = 250;
                axis4.Minimum = -250;
                axis4.Increment = 50;
            }
            else if (input > 150)
            {
                axis4.Maximum = 200;
                axis4.Minimum = -200;
                axis4.Increment = 40;
            }
            else if (input > 100)
            {
                axis4.Maximum = 150;
                axis4.Minimum = -150;
                axis4.Increment = 30;
            }
            else if (input > 50)
            {
                axis4.Maximum = 100;
                axis4.Minimum = -100;
                axis4.Increment = 20;
            }
            else if (input > 30)
            {
                axis4.Maximum = 50;
                axis4.Minimum = -50;
                axis4.Increment = 10;
            }
            else if (input > 10)
            {
                axis4.Maximum = 30;
                axis4.Minimum = -30;
                axis4.Increment = 6;
            }
            else if (input > 5)
            {
                axis4.Maximum = 10;
                axis4.Minimum = -10;
                axis4.Increment = 2;
            }
            else
            {
                // Peaks of 5 or less, including channels without samples, give -5 to 5 by 1.
                axis4.Maximum = 5;
                axis4.Minimum = -5;
                axis4.Increment = 1;
            }
            #endregion
        }

        private delegate void Dele_ParseBuf(byte[] buf);
        private void ParseBuf(byte[] buf)
        {
            // Called from the load worker. Each frame is marshalled to the UI thread because
            // parsing adds radio buttons and changes lists the UI also reads.
            if (InvokeRequired)
            {
                Invoke(new Dele_ParseBuf(ParseBuf), buf);
                return;
            }
            // Every frame is dropped while IsBusy is set.
            if (!this.IsBusy)
            {
                // 1----接受16个字节
                if (buf[0] == 0xF1 && buf[15] == 0xEF)
                {
                    // 2----帧头F1  帧尾EF CheckSum校验
                    {
                        // The checksum covers bytes 0 to 13, header included. A frame that does
                        // not match is dropped without notice.
                        byte crc = CRC.CountCRC(buf.Take(14).ToArray());
                        if (crc == buf[14])
                        {
                            // 4----解析CAN的ID
                            //ID(29bit) = ID(Data 0 bit24-bit28) + ID(Data 1 bit16-bit23) + ID(Data 2 bit8-bit15) + ID(Data 3 bit0-bit7)
                            byte[] returnBuff = new byte[4];
                            // Frame layout used below: byte 0 header, bytes 1 to 4 identifier,
                            // byte 5 payload length, bytes 6 to 13 payload, byte 14 checksum, byte
                            // 15 tail.
                            System.Buffer.BlockCopy(buf, 1, returnBuff, 0, 4);
                            // Bytes 1 to 4 of the frame form the identifier, lowest byte first.
                            // Its low byte (frame byte 1) holds the channel and the RTR bit, and
                            // frame bytes 2 and 3 hold the message number read below.
                            UInt32 canId = (UInt32)returnBuff[0] + ((UInt32)returnBuff[1] << 8) + ((UInt32)returnBuff[2] << 16) + ((UInt32)returnBuff[3] << 24 & 0x80);
                            // Bit 7 of frame byte 1. Frames with it set are skipped entirely.
                            bool RTR = Convert.ToBoolean((canId >> 7) & 0x01);// 判断是否data 0
                            // Only frames with bit 7 clear get past this test, so the channel id
                            // taken from the low byte below is between 0 and 127.
                            if (!RTR)
                            {
                                // B6(No.15) -- 标识符对应通道（包括采集器编号）
                                UInt32 id = 0x000000FF & canId;// 取最后一位即No15
                                                               // C6(No.23) -- 真实ID
                                if (!IdList.Contains(id))// 如果集合中不包含这个ID，则说明是最新的通道
                                {
                                    // IdList, CountList, Msg2List, Msg3List and DataList are
                                    // parallel lists: the same index means the same channel. All
                                    // five must grow together here and be cleared together in
                                    // InitChannelData.
                                    IdList.Add(id);// 添加通道
                                    CountList.Add(0);// 添加点计数
                                    // Once InitChannelData has emptied IdList, the first channel
                                    // found in a new file becomes the current one.
                                    if (IdList.Count == 1)
                                    {
                                        CurrentChannel = id;// 如果通道数量为1，则刚加入的为当前
                                    }
                                    // 通道label--RadioButton创建
                                    RadioButton rb = new RadioButton
                                    {
                                        Size = new Size(60, 25),
                                        Text = Convert.ToString(id),
                                        Checked = id == CurrentChannel
                                    };
                                    rb.CheckedChanged += Channel_CheckedChanged;
                                    ChannelPanel.Controls.Add(rb);

                                    // The buffers start as zeros. Samples parsed before any
                                    // 20051/1035 or status frame of the channel therefore carry
                                    // zero voltage, temperatures and flag.
                                    Msg2List.Add(new byte[8]);
                                    Msg3List.Add(new byte[8]);
                                    DataList.Add(new ObservableCollection<Drone>());
                                }
                                // For a known channel this finds its existing slot. index2 selects
                                // the channel in all five parallel lists.
                                int index2 = IdList.IndexOf(id);
                                // 3-------不同的通道ID解析不同的数据
                                //20050、20051、20052、1034、1035、1036、1051
                                UInt32 can = ((canId >> 8) & 0x0000FFFF);
                                // can is frame bytes 2 and 3, with byte 2 low. Example: bytes 0x52
                                // 0x4E give 0x4E52 = 20050, and 0x0A 0x04 give 1034. Any number
                                // without a case stores nothing.
                                switch (can)
                                {
                                    // Speed is bytes 7:6 little-endian, × 10 and divided by poles
                                    // × ratio. Example: 0x03E8 = 1000 with 10 poles and ratio 1.0
                                    // gives 1000. Throttle is bytes 9:8 unsigned, scaled later by
                                    // /32768×100, so 16384 gives 50.
                                    case 1034:
                                    case 20050:
                                        {
                                            // 20050/1034---第1帧转速、油门、CRC16
                                            // 转速
                                            double rpm = Math.Abs(((buf[7] << 8) | buf[6]) * 10) / (MotorPloes * GearRatio);
                                            // 油门
                                            double pwm = (ushort)((buf[9] << 8) | buf[8]) * 1.0;
                                            // 电流（单位是A）
                                            byte[] byteArray = { buf[11], buf[10] };
                                            // Current is big-endian, byte 10 high and byte 11 low,
                                            // unlike speed and throttle. It is neither scaled nor
                                            // rounded. Example: bytes 0x00 0x2A give 42.
                                            double input = (byteArray[1] << 8) + byteArray[0];
                                            // 电压（单位是V）
                                            ushort nvolt = (ushort)((Msg2List[index2][1] << 8) + Msg2List[index2][0]);
                                            // Voltage comes from bytes 1:0 of the stored buffer,
                                            // little-endian, in tenths. Example: 500 gives 50.0.
                                            float volt = (float)(nvolt * 0.1);
                                            // TEMP--MOS温度（单位摄氏度）
                                            ushort dMos = (ushort)((Msg2List[index2][3] << 8) + Msg2List[index2][2]);
                                            // Same tenths scaling for bytes 3:2. Example: 853
                                            // gives 85.3.
                                            float Mos = (float)(dMos * 0.1);
                                            // Mos is unsigned × 0.1, so only the upper bound can
                                            // trip. A raw value above 2500 drops the whole sample,
                                            // and CountList is not advanced, so No stays without
                                            // gaps.
                                            if (Mos < -250 || Mos > 250)
                                            {
                                                break;
                                            }
                                            // CAP温度
                                            int Cap = Convert.ToInt32(Convert.ToChar(Msg2List[index2][4]));
                                            // status[0] TEMP--MCU温度（单位摄氏度）
                                            int mcu_temp = Convert.ToInt32(Convert.ToChar(Msg3List[index2][0]));
                                            // status[1] TEMP--电机温度（单位摄氏度）
                                            int motor_temp = Convert.ToInt32(Convert.ToChar(Msg3List[index2][1]));
                                            // status[2] FLAG--电机标识
                                            int status = Convert.ToInt32(Convert.ToChar(Msg3List[index2][2]));

                                            // Convert.ToChar of a byte yields its code, so Cap and
                                            // the three status values are raw bytes from 0 to 255.
                                            // GetDouble rounds every value except input to one
                                            // decimal.
                                            Drone hw = new Drone
                                                (
                                                    CountList[index2],
                                                    GetDouble(rpm),
                                                    GetDouble(pwm / 32768 * 100),
                                                    GetDouble(volt),
                                                    GetDouble(Mos),
                                                    GetDouble(Cap),
                                                    GetDouble(mcu_temp),
                                                    GetDouble(motor_temp),
                                                    GetDouble(status),
                                                    input
                                                );
                                            DataList[index2].Add(hw);
                                            // No equals the sample's position in its channel's
                                            // list. CursorTool_Change relies on this to look a
                                            // sample up by its X value.
                                            CountList[index2]++;
                                            break;
                                        }
                                    // buf[5] sets how many payload bytes are copied into the
                                    // 8-byte buffer. A shorter payload keeps the remaining old
                                    // bytes. A length above 8 makes BlockCopy throw
                                    // ArgumentException, which ends the load through the worker.
                                    case 1035:
                                    case 20051:
                                        {
                                            //20051/1035---第2帧&第3帧12字节数据
                                            System.Buffer.BlockCopy(buf, 6, Msg2List[index2], 0, buf[5]);
                                            break;
                                        }
                                    case 1036:
                                        {
                                            // Only a full 8-byte payload replaces the status
                                            // buffer. 1036, 1051 and 20052 all write the same
                                            // buffer, so the last of them to arrive wins.
                                            if (buf[5] == 8)
                                            {
                                                System.Buffer.BlockCopy(buf, 6, Msg3List[index2], 0, buf[5]);
                                            }
                                            break;
                                        }
                                    case 1051:
                                        {
                                            if (buf[5] == 8)
                                            {
                                                System.Buffer.BlockCopy(buf, 6, Msg3List[index2], 0, buf[5]);
                                            }
                                            break;
                                        }
                                    case 20052:
                                        {
                                            // 20052---第3帧6字节数据
                                            if (buf[5] == 8)
                                            {

                                                System.Buffer.BlockCopy(buf, 6, Msg3List[index2], 0, buf[5]);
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

        private void Channel_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            // The event fires for both the button being unchecked and the one being checked. Only
            // the newly checked one reloads.
            if (rb.Checked)
            {
                // The text is the decimal id set when the button was created.
                this.CurrentChannel = Convert.ToUInt32(rb.Text);
                SetChannelData();
            }
        }

        private void Chart_Scroll(object sender, EventArgs e)
        {
            Steema.TeeChart.Axis xaxis = chart.Axes.Bottom;
            if (xaxis.Minimum < 0)
            {
                xaxis.Minimum = 0;
            }

            // Keeps the bottom axis between 0 and the last point index of series 0 after panning.
            if (xaxis.Maximum >= chart.Series[0].Count)
            {
                // Example: with 500 points, a maximum of 520 becomes 499.
                xaxis.Maximum = chart.Series[0].Count - 1;
            }

            chart.Refresh();
        }

        private void Series_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            // Tag holds the series index as text, for example "3" for the current checkbox.
            chart.Series[Convert.ToInt32(checkBox.Tag)].Visible = checkBox.Checked;
        }

        private void CursorTool_Change(object sender, CursorChangeEventArgs e)
        {
            // After SetChannelData, series 0 is bound to DynamicData, so this is the plotted
            // channel.
            ObservableCollection<Drone> datasource = (ObservableCollection<Drone>)(chart[0].DataSource);
            // Nothing is shown while MainParent.IsOpen is true or before any sample is plotted.
            if (!MainParent.IsOpen && datasource != null && datasource.Count > 0)
            {
                try
                {
                    // Convert.ToInt32 rounds the X value to the nearest point, with halves going
                    // to even. A negative index throws and is logged below.
                    int index = Convert.ToInt32(e.XValue);
                    // An X past the last sample leaves the previous readout in place.
                    if (index < datasource.Count)
                    {
                        // The order of these values must match the item list ShowReal gives to
                        // SecondParent.
                        SecondParent.Values = new string[]
                        {
                            datasource[index].No.ToString(),
                            datasource[index].Rpm.ToString(),
                            datasource[index].Pwm.ToString(),
                            datasource[index].Input.ToString(),
                            datasource[index].Volt.ToString(),
                            datasource[index].Temperature.ToString(),
                            datasource[index].Mos.ToString(),
                            datasource[index].Cap.ToString(),
                            datasource[index].MotorTemperature.ToString(),
                            datasource[index].Status.ToString()
                        };
                    }

                }
                catch (Exception ex)
                {
                    // Errors are only logged, and the readout stays as it was.
                    Log.Error(ex.Message);
                }
            }
        }

        public void OnInfoChange(object sender, EventArgs e)
        {
            if (!(e is InfoChangeEvent arg) || arg.Info == null)
            {
                return;
            }
        }

        private void TbMove_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (!MainParent.IsOpen && DynamicData != null && DynamicData.Count > 0)
                {
                    // The arrow keys page by 100 samples. Left snaps to 0..100 when it would pass
                    // the start.
                    if (chart.Axes.Bottom.Minimum - 100 < 0)
                    {
                        // Example: with the view at 50..150, 50 − 100 is below 0, so the view
                        // snaps to 0..100.
                        chart.Axes.Bottom.Minimum = 0;
                        chart.Axes.Bottom.Maximum = 100;
                    }
                    else
                    {
                        // Shifts both limits down by 100, keeping the view's width.
                        chart.Axes.Bottom.Scroll(-100, false);
                    }
                    // Marking the key handled keeps the text box from processing it further.
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (!MainParent.IsOpen && DynamicData != null && DynamicData.Count > 0)
                {
                    // Right snaps to the last 100 samples. With fewer than 100 samples, the
                    // minimum goes below zero.
                    if (chart.Axes.Bottom.Maximum + 100 > DynamicData.Count)
                    {
                        // Example: with 1000 samples and a view of 850..950, 1050 exceeds 1000, so
                        // the view becomes 900..1000.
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

        private void FrmCanChart_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == true)
            {
                for (int i = 0; i < chart.Series.Count; i++)
                {
                    // The first two FlowPanel controls are TbMove and IbZoom, so the checkbox for
                    // series i sits at i + 2. There must be a checkbox for every series.
                    CheckBox cb = FlowPanel.Controls[i + 2] as CheckBox;
                    // Gives each checkbox the color of its series so the bar doubles as a legend.
                    cb.ForeColor = chart.Series[i].Color;
                }
                // Refills SecondParent's name list each time the form is shown.
                ShowReal();
            }
        }

        private delegate void Dele_InitChart();
        /// <summary>
        /// 初始化(添加坐标轴、序列、序列数据源)
        /// </summary>
        private void InitChart()
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_InitChart(InitChart));
                return;
            }
            // Series index i is what chart[i], checkbox Tag i and
            // ChartUtils.GetCheckBox(CurrentMode, i) refer to, so the order of the Add calls
            // carries meaning.
            ChartBeginUpdate();
            chart.Axes.Custom.Clear();
            chart.Series.Clear();
            switch (CurrentMode)
            {
                //台架
                case 1:
                // Mode 1 and any mode without its own case get this layout.
                default:
                    {
                        chart.Panel.MarginBottom = 15;
                        chart.Panel.MarginLeft = 220;
                        chart.Panel.MarginRight = 220;
                        chart.Panel.MarginTop = 20;
                        chart.Panel.MarginUnits = PanelMarginUnits.Pixels;
                        Axis xAxis1 = ChartUtils.GetAxis(0, 1000, 100, false, -70, "转速", 90);
                        Axis xAxis2 = ChartUtils.GetAxis(-100, 100, 20, false, 0, "油门", 90);
                        Axis xAxis3 = ChartUtils.GetAxis(0, 200, 20, true, 0, "电压", 270);
                        Axis xAxis4 = ChartUtils.GetAxis(-5, 5, 1, true, -70, "电流", 270);
                        Axis xAxis5 = ChartUtils.GetAxis(-50, 200, 25, true, -140, "温度", 270);
                        chart.Axes.Custom.Add(xAxis1);
                        chart.Axes.Custom.Add(xAxis2);
                        chart.Axes.Custom.Add(xAxis3);
                        chart.Axes.Custom.Add(xAxis4);
                        chart.Axes.Custom.Add(xAxis5);
                        FastLine line1 = ChartUtils.GetFastLine(CurrentMode, 0, xAxis1);
                        FastLine line2 = ChartUtils.GetFastLine(CurrentMode, 1, xAxis2);
                        FastLine line3 = ChartUtils.GetFastLine(CurrentMode, 2, xAxis3);
                        FastLine line4 = ChartUtils.GetFastLine(CurrentMode, 3, xAxis4);
                        FastLine line5 = ChartUtils.GetFastLine(CurrentMode, 4, xAxis5);
                        FastLine line6 = ChartUtils.GetFastLine(CurrentMode, 5, xAxis5);
                        FastLine line7 = ChartUtils.GetFastLine(CurrentMode, 6, xAxis5);
                        FastLine line8 = ChartUtils.GetFastLine(CurrentMode, 7, xAxis5);
                        chart.Series.Add(line1);
                        chart.Series.Add(line2);
                        chart.Series.Add(line3);
                        chart.Series.Add(line4);
                        chart.Series.Add(line5);
                        chart.Series.Add(line6);
                        chart.Series.Add(line7);
                        chart.Series.Add(line8);
                        break;
                    }
                //CAN空管
                case 2:
                case 3:
                case 5:
                    {
                        chart.Panel.MarginBottom = 15;
                        chart.Panel.MarginLeft = 200;
                        chart.Panel.MarginRight = 200;
                        chart.Panel.MarginTop = 20;
                        chart.Panel.MarginUnits = PanelMarginUnits.Pixels;
                        Axis xAxis1 = ChartUtils.GetAxis(0, 1000, 100, false, -70, "转速", 90);
                        Axis xAxis2 = ChartUtils.GetAxis(-100, 100, 20, false, 0, "油门", 90);
                        // Here the third axis is current and the fourth is voltage, the reverse of
                        // mode 1's order.
                        Axis xAxis3 = ChartUtils.GetAxis(-5, 5, 1, true, 0, "电流", 270);
                        Axis xAxis4 = ChartUtils.GetAxis(0, 200, 20, true, -70, "电压", 270);
                        Axis xAxis5 = ChartUtils.GetAxis(-50, 200, 25, true, -140, "温度", 270);
                        chart.Axes.Custom.Add(xAxis1);
                        chart.Axes.Custom.Add(xAxis2);
                        chart.Axes.Custom.Add(xAxis3);
                        chart.Axes.Custom.Add(xAxis4);
                        chart.Axes.Custom.Add(xAxis5);
                        FastLine line1 = ChartUtils.GetFastLine(CurrentMode, 0, xAxis1);
                        FastLine line2 = ChartUtils.GetFastLine(CurrentMode, 1, xAxis2);
                        FastLine line3 = ChartUtils.GetFastLine(CurrentMode, 2, xAxis3);
                        FastLine line4 = ChartUtils.GetFastLine(CurrentMode, 3, xAxis4);
                        FastLine line5 = ChartUtils.GetFastLine(CurrentMode, 4, xAxis5);
                        FastLine line6 = ChartUtils.GetFastLine(CurrentMode, 5, xAxis5);
                        FastLine line7 = ChartUtils.GetFastLine(CurrentMode, 6, xAxis5);
                        FastLine line8 = ChartUtils.GetFastLine(CurrentMode, 7, xAxis5);
                        chart.Series.Add(line1);
                        chart.Series.Add(line2);
                        chart.Series.Add(line3);
                        chart.Series.Add(line4);
                        chart.Series.Add(line5);
                        chart.Series.Add(line6);
                        chart.Series.Add(line7);
                        chart.Series.Add(line8);
                        break;
                    }
                //农机
                case 6:
                    {
                        chart.Panel.MarginBottom = 15;
                        chart.Panel.MarginLeft = 200;
                        chart.Panel.MarginRight = 200;
                        chart.Panel.MarginTop = 20;
                        chart.Panel.MarginUnits = PanelMarginUnits.Pixels;
                        Axis xAxis1 = ChartUtils.GetAxis(0, 1000, 100, false, -70, "转速", 90);
                        Axis xAxis2 = ChartUtils.GetAxis(-100, 100, 20, false, 0, "油门", 90);
                        Axis xAxis3 = ChartUtils.GetAxis(-5, 5, 1, true, 0, "电流", 270);
                        Axis xAxis4 = ChartUtils.GetAxis(0, 200, 20, true, -70, "电压", 270);
                        Axis xAxis5 = ChartUtils.GetAxis(-50, 200, 25, true, -140, "温度", 270);
                        chart.Axes.Custom.Add(xAxis1);
                        chart.Axes.Custom.Add(xAxis2);
                        chart.Axes.Custom.Add(xAxis3);
                        chart.Axes.Custom.Add(xAxis4);
                        chart.Axes.Custom.Add(xAxis5);
                        FastLine line1 = ChartUtils.GetFastLine(CurrentMode, 0, xAxis1);
                        FastLine line2 = ChartUtils.GetFastLine(CurrentMode, 1, xAxis2);
                        FastLine line3 = ChartUtils.GetFastLine(CurrentMode, 2, xAxis3);
                        FastLine line4 = ChartUtils.GetFastLine(CurrentMode, 3, xAxis4);
                        FastLine line5 = ChartUtils.GetFastLine(CurrentMode, 4, xAxis5);
                        FastLine line6 = ChartUtils.GetFastLine(CurrentMode, 5, xAxis5);
                        FastLine line7 = ChartUtils.GetFastLine(CurrentMode, 6, xAxis5);
                        FastLine line8 = ChartUtils.GetFastLine(CurrentMode, 7, xAxis5);
                        // Mode 6 adds two more series on the speed and throttle axes, ten in all.
                        FastLine line9 = ChartUtils.GetFastLine(CurrentMode, 8, xAxis1);
                        FastLine line10 = ChartUtils.GetFastLine(CurrentMode, 9, xAxis2);
                        chart.Series.Add(line1);
                        chart.Series.Add(line2);
                        chart.Series.Add(line3);
                        chart.Series.Add(line4);
                        chart.Series.Add(line5);
                        chart.Series.Add(line6);
                        chart.Series.Add(line7);
                        chart.Series.Add(line8);
                        chart.Series.Add(line9);
                        chart.Series.Add(line10);
                        break;
                    }
                //32K验证机
                case 4:
                    {
                        chart.Panel.MarginBottom = 15;
                        chart.Panel.MarginLeft = 240;
                        chart.Panel.MarginRight = 240;
                        chart.Panel.MarginTop = 20;
                        chart.Panel.MarginUnits = PanelMarginUnits.Pixels;
                        // Mode 4 uses six axes, three on each side, and twelve series, with the
                        // widest margins.
                        Axis xAxis1 = ChartUtils.GetAxis(0, 1000, 100, false, -140, "转速", 90);
                        Axis xAxis2 = ChartUtils.GetAxis(0, 200, 20, false, -70, "油门/电压", 90);
                        Axis xAxis3 = ChartUtils.GetAxis(-5, 5, 1, false, 0, "电流", 90);
                        Axis xAxis4 = ChartUtils.GetAxis(-50, 200, 25, true, 0, "温度", 270);
                        Axis xAxis5 = ChartUtils.GetAxis(-10, 10, 2, true, -70, "加速度", 270);
                        Axis xAxis6 = ChartUtils.GetAxis(-360, 360, 72, true, -140, "角速度", 270);
                        chart.Axes.Custom.Add(xAxis1);
                        chart.Axes.Custom.Add(xAxis2);
                        chart.Axes.Custom.Add(xAxis3);
                        chart.Axes.Custom.Add(xAxis4);
                        chart.Axes.Custom.Add(xAxis5);
                        chart.Axes.Custom.Add(xAxis6);
                        FastLine line1 = ChartUtils.GetFastLine(CurrentMode, 0, xAxis1);
                        FastLine line2 = ChartUtils.GetFastLine(CurrentMode, 1, xAxis2);
                        FastLine line3 = ChartUtils.GetFastLine(CurrentMode, 2, xAxis2);
                        FastLine line4 = ChartUtils.GetFastLine(CurrentMode, 3, xAxis3);
                        FastLine line5 = ChartUtils.GetFastLine(CurrentMode, 4, xAxis4);
                        FastLine line6 = ChartUtils.GetFastLine(CurrentMode, 5, xAxis4);
                        FastLine line7 = ChartUtils.GetFastLine(CurrentMode, 6, xAxis5);
                        FastLine line8 = ChartUtils.GetFastLine(CurrentMode, 7, xAxis5);
                        FastLine line9 = ChartUtils.GetFastLine(CurrentMode, 9, xAxis5);
                        FastLine line10 = ChartUtils.GetFastLine(CurrentMode, 10, xAxis6);
                        FastLine line11 = ChartUtils.GetFastLine(CurrentMode, 11, xAxis6);
                        FastLine line12 = ChartUtils.GetFastLine(CurrentMode, 12, xAxis6);
                        chart.Series.Add(line1);
                        chart.Series.Add(line2);
                        chart.Series.Add(line3);
                        chart.Series.Add(line4);
                        chart.Series.Add(line5);
                        chart.Series.Add(line6);
                        chart.Series.Add(line7);
                        chart.Series.Add(line8);
                        chart.Series.Add(line9);
                        chart.Series.Add(line10);
                        chart.Series.Add(line11);
                        chart.Series.Add(line12);
                        break;
                    }
            }
            // The new series are not bound here. BindDataSource must run before they show
            // DynamicData.
            ChartEndUpdate(false);
        }

        private delegate void Dele_InitMember();
        private void InitMember()
        {
            if (InvokeRequired)
            {
                Invoke(new Dele_InitMember(InitMember));
                return;
            }
            // Row 1 holds FlowPanel. Mode 1 and modes without a case keep the row height they had.
            switch (CurrentMode)
            {
                case 2:
                case 3:
                case 5:
                    MainTable.RowStyles[1].Height = 45F;
                    break;
                case 4:
                case 6:
                    // The 10 or 12 series checkboxes of modes 4 and 6 wrap onto two rows on
                    // narrower forms, so row 1 doubles to 90.
                    if (Width > 1385)
                    {
                        MainTable.RowStyles[1].Height = 45F;
                    }
                    else
                    {
                        MainTable.RowStyles[1].Height = 90F;
                    }
                    break;
            }
            // Removes every series checkbox but keeps TbMove and IbZoom at indexes 0 and 1.
            for (int i = FlowPanel.Controls.Count - 1; i > 1; i--)
            {
                FlowPanel.Controls.RemoveAt(i);
            }
            for (int i = 0; i < chart.Series.Count; i++)
            {
                CheckBox cb = ChartUtils.GetCheckBox(CurrentMode, i);
                // Rebuilt checkboxes use the same handler, which shows or hides the series named
                // by their Tag.
                cb.CheckedChanged += Series_CheckedChanged;
                FlowPanel.Controls.Add(cb);
            }
        }

        /// <summary>
        /// Disposes the container the designer axes were built with, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: eight series that take X from No and Y from one Drone member each, five
        /// custom axes, and the table rows for the channel bar, the series bar and the chart.
        /// InitChart clears and rebuilds these axes and series.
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
            this.fastLine1 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine2 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine3 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine4 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine5 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine6 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine7 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine8 = new Steema.TeeChart.Styles.FastLine();
            this.cursorTool1 = new Steema.TeeChart.Tools.CursorTool();
            this.MainTable = new System.Windows.Forms.TableLayoutPanel();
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
            this.ChannelPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.MainTable.SuspendLayout();
            this.FlowPanel.SuspendLayout();
            this.ChannelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.Aspect.ColorPaletteIndex = 18;
            this.chart.Aspect.View3D = false;
            this.chart.Axes.Automatic = true;
            this.chart.Axes.Bottom.Automatic = false;
            this.chart.Axes.Bottom.AutomaticMaximum = false;
            this.chart.Axes.Bottom.AutomaticMinimum = false;
            this.chart.Axes.Bottom.Grid.Visible = true;
            this.chart.Axes.Bottom.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(128, 128, 128);
            this.chart.Axes.Bottom.Labels.Font.Size = 9;
            this.chart.Axes.Bottom.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Bottom.Labels.MultiLine = true;
            this.chart.Axes.Bottom.Maximum = 100D;
            this.chart.Axes.Bottom.Minimum = 0D;
            this.chart.Axes.Bottom.MinorGrid.Color = System.Drawing.Color.FromArgb(192, 192, 192);
            this.chart.Axes.Bottom.Title.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chart.Axes.Bottom.Title.Font.Size = 11;
            this.chart.Axes.Bottom.Title.Font.SizeFloat = 11F;
            this.chart.Axes.Bottom.ZoomLimitToAxisBounds = true;
            this.chart.Axes.Custom.Add(this.axis1);
            this.chart.Axes.Custom.Add(this.axis2);
            this.chart.Axes.Custom.Add(this.axis3);
            this.chart.Axes.Custom.Add(this.axis4);
            this.chart.Axes.Custom.Add(this.axis5);
            this.chart.Axes.Left.Grid.DrawEvery = 2;
            this.chart.Axes.Left.Labels.Font.Brush.Color = System.Drawing.Color.Gray;
            this.chart.Axes.Left.Labels.Font.Size = 9;
            this.chart.Axes.Left.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Left.Title.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chart.Axes.Left.Title.Font.Size = 11;
            this.chart.Axes.Left.Title.Font.SizeFloat = 11F;
            this.chart.Axes.Left.Title.Visible = false;
            this.chart.Axes.Left.Visible = false;
            this.chart.Axes.Right.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chart.Axes.Right.Labels.Font.Size = 9;
            this.chart.Axes.Right.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Top.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chart.Axes.Top.Labels.Font.Size = 9;
            this.chart.Axes.Top.Labels.Font.SizeFloat = 9F;
            this.chart.BackColor = System.Drawing.Color.White;
            this.chart.CurrentTheme = Steema.TeeChart.ThemeType.Report;
            this.chart.Cursor = System.Windows.Forms.Cursors.Default;
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Header.Font.Brush.Color = System.Drawing.Color.Gray;
            this.chart.Header.Font.Size = 12;
            this.chart.Header.Font.SizeFloat = 12F;
            this.chart.Header.Visible = false;
            this.chart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Top;
            this.chart.Legend.CheckBoxes = true;
            this.chart.Legend.CurrentPage = false;
            this.chart.Legend.Font.Brush.Color = System.Drawing.Color.FromArgb(192, 0, 192);
            this.chart.Legend.Font.Size = 9;
            this.chart.Legend.Font.SizeFloat = 9F;
            this.chart.Legend.FontSeriesColor = true;
            this.chart.Legend.Shadow.Visible = false;
            this.chart.Legend.Transparent = true;
            this.chart.Legend.Visible = false;
            this.chart.Location = new System.Drawing.Point(3, 73);
            this.chart.Name = "chart";
            this.chart.Panel.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.chart.Panel.Brush.Gradient.Visible = false;
            this.chart.Panel.MarginBottom = 15D;
            this.chart.Panel.MarginLeft = 220D;
            this.chart.Panel.MarginRight = 220D;
            this.chart.Panel.MarginTop = 10D;
            this.chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.chart.Panel.Transparent = true;
            this.chart.Panning.Allow = Steema.TeeChart.ScrollModes.Both;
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
            this.chart.Size = new System.Drawing.Size(994, 404);
            this.chart.TabIndex = 1;
            this.chart.Tools.Add(this.cursorTool1);
            this.chart.Walls.Back.Brush.Visible = false;
            this.chart.Walls.Back.Transparent = true;
            this.chart.Walls.Back.Visible = false;
            this.chart.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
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
            this.axis1.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis1.Horizontal = false;
            this.axis1.Increment = 100D;
            this.axis1.Maximum = 1000D;
            this.axis1.MaximumOffset = 10;
            this.axis1.Minimum = 0D;
            this.axis1.MinimumOffset = 10;
            this.axis1.OtherSide = false;
            this.axis1.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis1.RelativePosition = -80D;
            this.axis1.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis1.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis1.Title.Angle = 90;
            this.axis1.Title.Caption = "转速";
            this.axis1.Title.Lines = new string[] { "转速" };
            // 
            // axis2
            // 
            this.axis2.Automatic = false;
            this.axis2.AutomaticMaximum = false;
            this.axis2.AutomaticMinimum = false;
            this.axis2.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis2.Horizontal = false;
            this.axis2.Increment = 20D;
            this.axis2.Maximum = 100D;
            this.axis2.MaximumOffset = 10;
            this.axis2.Minimum = -100D;
            this.axis2.MinimumOffset = 10;
            this.axis2.OtherSide = false;
            this.axis2.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis2.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis2.TicksInner.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            this.axis2.Title.Angle = 90;
            this.axis2.Title.Caption = "油门";
            this.axis2.Title.Lines = new string[] { "油门" };
            // 
            // axis3
            // 
            this.axis3.Automatic = false;
            this.axis3.AutomaticMaximum = false;
            this.axis3.AutomaticMinimum = false;
            this.axis3.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis3.Horizontal = false;
            this.axis3.Increment = 10D;
            this.axis3.Maximum = 100D;
            this.axis3.MaximumOffset = 10;
            this.axis3.Minimum = 0D;
            this.axis3.MinimumOffset = 10;
            this.axis3.OtherSide = true;
            this.axis3.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis3.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis3.TicksInner.Color = System.Drawing.Color.FromArgb(0, 192, 192);
            this.axis3.Title.Angle = 270;
            this.axis3.Title.Caption = "电压";
            this.axis3.Title.Lines = new string[] { "电压" };
            this.axis3.ZPosition = 0D;
            // 
            // axis4
            // 
            this.axis4.Automatic = false;
            this.axis4.AutomaticMaximum = false;
            this.axis4.AutomaticMinimum = false;
            this.axis4.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis4.Horizontal = false;
            this.axis4.Increment = 1D;
            this.axis4.Maximum = 5D;
            this.axis4.MaximumOffset = 10;
            this.axis4.Minimum = -5D;
            this.axis4.MinimumOffset = 10;
            this.axis4.OtherSide = true;
            this.axis4.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis4.RelativePosition = -80D;
            this.axis4.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis4.TicksInner.Color = System.Drawing.Color.FromArgb(0, 128, 0);
            this.axis4.Title.Angle = 270;
            this.axis4.Title.Caption = "电流";
            this.axis4.Title.Lines = new string[] { "电流" };
            this.axis4.ZPosition = 0D;
            // 
            // axis5
            // 
            this.axis5.Automatic = false;
            this.axis5.AutomaticMaximum = false;
            this.axis5.AutomaticMinimum = false;
            this.axis5.AxisPen.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis5.Horizontal = false;
            this.axis5.Increment = 25D;
            this.axis5.Maximum = 200D;
            this.axis5.MaximumOffset = 10;
            this.axis5.Minimum = -50D;
            this.axis5.MinimumOffset = 10;
            this.axis5.OtherSide = true;
            this.axis5.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis5.RelativePosition = -160D;
            this.axis5.Ticks.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            this.axis5.TicksInner.Color = System.Drawing.Color.FromArgb(0, 0, 255);
            this.axis5.Title.Angle = 270;
            this.axis5.Title.Caption = "温度";
            this.axis5.Title.Lines = new string[] { "温度" };
            this.axis5.ZPosition = 0D;
            // 
            // fastLine1
            // 
            this.fastLine1.Color = System.Drawing.Color.FromArgb(253, 204, 72);
            this.fastLine1.ColorEach = false;
            this.fastLine1.CustomVertAxis = this.axis1;
            this.fastLine1.LinePen.Color = System.Drawing.Color.FromArgb(253, 204, 72);
            this.fastLine1.LinePen.Width = 2;
            this.fastLine1.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine1.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine1.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine1.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine1.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine1.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine1.Marks.Pen.Color = System.Drawing.Color.FromArgb(228, 184, 65);
            this.fastLine1.Marks.Shadow.Visible = false;
            this.fastLine1.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine1.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos")));
            this.fastLine1.Marks.TailParams.Margin = 0F;
            this.fastLine1.Marks.TailParams.PointerHeight = 5D;
            this.fastLine1.Marks.TailParams.PointerWidth = 8D;
            this.fastLine1.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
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
            this.fastLine2.Color = System.Drawing.Color.FromArgb(77, 205, 134);
            this.fastLine2.ColorEach = false;
            this.fastLine2.CustomVertAxis = this.axis2;
            this.fastLine2.LinePen.Color = System.Drawing.Color.FromArgb(77, 205, 134);
            this.fastLine2.LinePen.Width = 2;
            this.fastLine2.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine2.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine2.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine2.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine2.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine2.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine2.Marks.Pen.Color = System.Drawing.Color.FromArgb(69, 184, 121);
            this.fastLine2.Marks.Shadow.Visible = false;
            this.fastLine2.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine2.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos1")));
            this.fastLine2.Marks.TailParams.Margin = 0F;
            this.fastLine2.Marks.TailParams.PointerHeight = 5D;
            this.fastLine2.Marks.TailParams.PointerWidth = 8D;
            this.fastLine2.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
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
            this.fastLine3.Color = System.Drawing.Color.FromArgb(154, 154, 154);
            this.fastLine3.ColorEach = false;
            this.fastLine3.CustomVertAxis = this.axis3;
            this.fastLine3.LinePen.Color = System.Drawing.Color.FromArgb(154, 154, 154);
            this.fastLine3.LinePen.Width = 2;
            this.fastLine3.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine3.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine3.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine3.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine3.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine3.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine3.Marks.Pen.Color = System.Drawing.Color.FromArgb(139, 139, 139);
            this.fastLine3.Marks.Shadow.Visible = false;
            this.fastLine3.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine3.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos2")));
            this.fastLine3.Marks.TailParams.Margin = 0F;
            this.fastLine3.Marks.TailParams.PointerHeight = 5D;
            this.fastLine3.Marks.TailParams.PointerWidth = 8D;
            this.fastLine3.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine3.OriginalCursor = null;
            this.fastLine3.Title = "输入电压";
            this.fastLine3.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine3.UseExtendedNumRange = false;
            this.fastLine3.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine3.XValues.DataMember = "No";
            this.fastLine3.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine3.YValues.DataMember = "Volt";
            // 
            // fastLine4
            // 
            this.fastLine4.Color = System.Drawing.Color.FromArgb(132, 210, 247);
            this.fastLine4.ColorEach = false;
            this.fastLine4.CustomVertAxis = this.axis4;
            this.fastLine4.LinePen.Color = System.Drawing.Color.FromArgb(132, 210, 247);
            this.fastLine4.LinePen.Width = 2;
            this.fastLine4.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine4.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine4.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine4.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine4.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine4.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine4.Marks.Pen.Color = System.Drawing.Color.FromArgb(119, 189, 222);
            this.fastLine4.Marks.Shadow.Visible = false;
            this.fastLine4.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine4.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos3")));
            this.fastLine4.Marks.TailParams.Margin = 0F;
            this.fastLine4.Marks.TailParams.PointerHeight = 5D;
            this.fastLine4.Marks.TailParams.PointerWidth = 8D;
            this.fastLine4.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine4.OriginalCursor = null;
            this.fastLine4.Title = "输入电流";
            this.fastLine4.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine4.UseExtendedNumRange = false;
            this.fastLine4.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine4.XValues.DataMember = "No";
            this.fastLine4.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine4.YValues.DataMember = "Input";
            // 
            // fastLine5
            // 
            this.fastLine5.Color = System.Drawing.Color.FromArgb(152, 95, 70);
            this.fastLine5.ColorEach = false;
            this.fastLine5.CustomVertAxis = this.axis5;
            this.fastLine5.LinePen.Color = System.Drawing.Color.FromArgb(152, 95, 70);
            this.fastLine5.LinePen.Width = 2;
            this.fastLine5.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine5.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine5.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine5.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine5.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine5.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine5.Marks.Pen.Color = System.Drawing.Color.FromArgb(137, 86, 63);
            this.fastLine5.Marks.Shadow.Visible = false;
            this.fastLine5.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine5.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos4")));
            this.fastLine5.Marks.TailParams.Margin = 0F;
            this.fastLine5.Marks.TailParams.PointerHeight = 5D;
            this.fastLine5.Marks.TailParams.PointerWidth = 8D;
            this.fastLine5.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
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
            this.fastLine6.Color = System.Drawing.Color.FromArgb(65, 95, 166);
            this.fastLine6.ColorEach = false;
            this.fastLine6.CustomVertAxis = this.axis5;
            this.fastLine6.LinePen.Color = System.Drawing.Color.FromArgb(65, 95, 166);
            this.fastLine6.LinePen.Width = 2;
            this.fastLine6.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine6.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine6.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine6.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine6.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine6.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine6.Marks.Pen.Color = System.Drawing.Color.FromArgb(58, 86, 149);
            this.fastLine6.Marks.Shadow.Visible = false;
            this.fastLine6.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine6.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos5")));
            this.fastLine6.Marks.TailParams.Margin = 0F;
            this.fastLine6.Marks.TailParams.PointerHeight = 5D;
            this.fastLine6.Marks.TailParams.PointerWidth = 8D;
            this.fastLine6.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine6.OriginalCursor = null;
            this.fastLine6.Title = "MOS温度";
            this.fastLine6.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine6.UseExtendedNumRange = false;
            this.fastLine6.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine6.XValues.DataMember = "No";
            this.fastLine6.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine6.YValues.DataMember = "Mos";
            // 
            // fastLine7
            // 
            this.fastLine7.Color = System.Drawing.Color.FromArgb(72, 123, 156);
            this.fastLine7.ColorEach = false;
            this.fastLine7.CustomVertAxis = this.axis5;
            this.fastLine7.LinePen.Color = System.Drawing.Color.FromArgb(72, 123, 156);
            this.fastLine7.LinePen.Width = 2;
            this.fastLine7.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine7.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine7.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine7.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine7.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine7.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine7.Marks.Pen.Color = System.Drawing.Color.FromArgb(65, 111, 140);
            this.fastLine7.Marks.Shadow.Visible = false;
            this.fastLine7.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine7.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos6")));
            this.fastLine7.Marks.TailParams.Margin = 0F;
            this.fastLine7.Marks.TailParams.PointerHeight = 5D;
            this.fastLine7.Marks.TailParams.PointerWidth = 8D;
            this.fastLine7.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine7.OriginalCursor = null;
            this.fastLine7.Title = "CAP温度";
            this.fastLine7.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine7.UseExtendedNumRange = false;
            this.fastLine7.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine7.XValues.DataMember = "No";
            this.fastLine7.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine7.YValues.DataMember = "Cap";
            // 
            // fastLine8
            // 
            this.fastLine8.Color = System.Drawing.Color.FromArgb(210, 97, 140);
            this.fastLine8.ColorEach = false;
            this.fastLine8.CustomVertAxis = this.axis5;
            this.fastLine8.LinePen.Color = System.Drawing.Color.FromArgb(210, 97, 140);
            this.fastLine8.LinePen.Width = 2;
            this.fastLine8.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine8.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine8.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine8.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine8.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine8.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine8.Marks.Pen.Color = System.Drawing.Color.FromArgb(189, 87, 126);
            this.fastLine8.Marks.Shadow.Visible = false;
            this.fastLine8.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine8.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos7")));
            this.fastLine8.Marks.TailParams.Margin = 0F;
            this.fastLine8.Marks.TailParams.PointerHeight = 5D;
            this.fastLine8.Marks.TailParams.PointerWidth = 8D;
            this.fastLine8.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine8.OriginalCursor = null;
            this.fastLine8.Title = "电机温度";
            this.fastLine8.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine8.UseExtendedNumRange = false;
            this.fastLine8.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine8.XValues.DataMember = "No";
            this.fastLine8.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine8.YValues.DataMember = "MotorTemperature";
            // 
            // cursorTool1
            // 
            this.cursorTool1.FollowMouse = true;
            this.cursorTool1.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.cursorTool1.Change += new Steema.TeeChart.Tools.CursorChangeEventHandler(this.CursorTool_Change);
            // 
            // MainTable
            // 
            this.MainTable.BackColor = System.Drawing.Color.White;
            this.MainTable.ColumnCount = 1;
            this.MainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.MainTable.Controls.Add(this.chart, 0, 2);
            this.MainTable.Controls.Add(this.FlowPanel, 0, 1);
            this.MainTable.Controls.Add(this.ChannelPanel, 0, 0);
            this.MainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTable.Location = new System.Drawing.Point(0, 0);
            this.MainTable.Name = "MainTable";
            this.MainTable.RowCount = 3;
            this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.MainTable.Size = new System.Drawing.Size(1000, 480);
            this.MainTable.TabIndex = 2;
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
            this.FlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowPanel.Location = new System.Drawing.Point(0, 30);
            this.FlowPanel.Margin = new System.Windows.Forms.Padding(0);
            this.FlowPanel.Name = "FlowPanel";
            this.FlowPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.FlowPanel.Size = new System.Drawing.Size(1000, 40);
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
            this.CbSeries3.Text = "电压";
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
            this.CbSeries4.Text = "电流";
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
            this.CbSeries6.Size = new System.Drawing.Size(83, 19);
            this.CbSeries6.TabIndex = 10;
            this.CbSeries6.Tag = "5";
            this.CbSeries6.Text = "MOS温度";
            this.CbSeries6.UseVisualStyleBackColor = true;
            this.CbSeries6.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // CbSeries7
            // 
            this.CbSeries7.AutoSize = true;
            this.CbSeries7.Checked = true;
            this.CbSeries7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries7.ForeColor = System.Drawing.Color.Black;
            this.CbSeries7.Location = new System.Drawing.Point(599, 10);
            this.CbSeries7.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries7.Name = "CbSeries7";
            this.CbSeries7.Size = new System.Drawing.Size(83, 19);
            this.CbSeries7.TabIndex = 11;
            this.CbSeries7.Tag = "6";
            this.CbSeries7.Text = "CAP温度";
            this.CbSeries7.UseVisualStyleBackColor = true;
            this.CbSeries7.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // CbSeries8
            // 
            this.CbSeries8.AutoSize = true;
            this.CbSeries8.Checked = true;
            this.CbSeries8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries8.ForeColor = System.Drawing.Color.Black;
            this.CbSeries8.Location = new System.Drawing.Point(702, 10);
            this.CbSeries8.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries8.Name = "CbSeries8";
            this.CbSeries8.Size = new System.Drawing.Size(89, 19);
            this.CbSeries8.TabIndex = 12;
            this.CbSeries8.Tag = "7";
            this.CbSeries8.Text = "电机温度";
            this.CbSeries8.UseVisualStyleBackColor = true;
            this.CbSeries8.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // ChannelPanel
            // 
            this.ChannelPanel.BackColor = System.Drawing.Color.White;
            this.ChannelPanel.Controls.Add(this.label12);
            this.ChannelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChannelPanel.Location = new System.Drawing.Point(0, 0);
            this.ChannelPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ChannelPanel.Name = "ChannelPanel";
            this.ChannelPanel.Size = new System.Drawing.Size(1000, 30);
            this.ChannelPanel.TabIndex = 163;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 7);
            this.label12.Margin = new System.Windows.Forms.Padding(15, 7, 10, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(37, 15);
            this.label12.TabIndex = 1;
            this.label12.Text = "通道";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmCanChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1000, 480);
            this.Controls.Add(this.MainTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmCanChart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmTeeChart";
            this.Load += new System.EventHandler(this.FrmCanChart_Load);
            this.VisibleChanged += new System.EventHandler(this.FrmCanChart_VisibleChanged);
            this.MainTable.ResumeLayout(false);
            this.FlowPanel.ResumeLayout(false);
            this.FlowPanel.PerformLayout();
            this.ChannelPanel.ResumeLayout(false);
            this.ChannelPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
