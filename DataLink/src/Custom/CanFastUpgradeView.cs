/*
 * Runs a firmware update over the main form's HID link for up to eight devices, one channel at a
 * time. Btn_Speed first sends the CAN baud, protocol and target settings, and a reply to it
 * enables scanning. The main form then pushes which channels are present through OnChannelChange
 * and the device details through OnInfoChange. InitData fills the eight rows from those details,
 * picks a majority device type and hardware as the reference (max_con, max_har) and loads the
 * matching versions into CbFirmware. The update button loads that version into FirmwareBuf, splits
 * it into 1024-byte packets, and flashes each checked row whose type and hardware match the
 * reference. Each flash runs select, erase, format, packets and end in that order, sharing
 * CurrentPacket, FirmwareList and m_potp as fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Timer = System.Timers.Timer;
using System.Media;
using System.Threading;


namespace DataLink.Custom
{
    public partial class CanFastUpgradeView : Form
    {
        /// <summary>
        /// Receives this view's status text and mode-lock requests through UpdateEvent and
        /// LockEvent.
        /// </summary>
        private FrmFirmware1 frmFirmware1;
        /// <summary>
        /// The main form owns the HID link, the channel scan, the queue of received frames, the
        /// channel-select command and the catalogue of firmware versions.
        /// </summary>
        private FrmMain parent;
        /// <summary>
        /// Filled from the INFO.GET event. InitData indexes its Controller, Hardware, Firmware,
        /// Boot and UUID arrays by the position that which_channel returns.
        /// </summary>
        private EscInfo escInfo;                                       //电调返回的信息
        /// <summary>
        /// Protocol code, set to CbProtocol.SelectedIndex + 2 (so 2 or 3) by Btn_Speed and
        /// ID_SET_Click. It stays 0 until one of them runs. Only the value 3 changes how replies
        /// are read: the reply checks then also accept the same pattern shifted one byte later.
        /// </summary>
        private int m_potp;

        /// <summary>
        /// Set on every scan click. OnDeviceChange uses it to stop a scan on disconnect only when a
        /// scan was started from this view, and then clears it.
        /// </summary>
        private bool begin_button = false;

        /// <summary>
        /// Wired in the constructor to handlers on the two forms. The ?.Invoke calls do nothing
        /// when no handler is attached.
        /// </summary>
        private event EventHandler fast_btn_bau_Event;
        private event EventHandler ChannelEvent;
        private event EventHandler UpdateEvent;

        /// <summary>
        /// The image built by Get_update_data. GoFormat reads its length and GoEnd reads its last
        /// 16 bytes, so it must be loaded before either runs.
        /// </summary>
        private byte[] FirmwareBuf = new byte[0];
        /// <summary>
        /// Slices of FirmwareBuf, each PacketLength bytes long, built by DoSplit. GoUpdate sends
        /// FirmwareList[CurrentPacket].
        /// </summary>
        private List<byte[]> FirmwareList = new List<byte[]>();
        /// <summary>
        /// This value is also reported to the device in the format frame. Example: a 40,976-byte
        /// image gives 40 full packets plus one 16-byte packet, 41 in all.
        /// </summary>
        private int PacketLength = 1024;

        /// <summary>
        /// True means the next scan click starts a scan. BtnScan_Click passes the value to
        /// ScanChannel before flipping it.
        /// </summary>
        private bool isScan = true;
        /// <summary>
        /// Command code of the last erase or format frame built. GoUpdate and GoEnd write their own
        /// codes directly into the frame.
        /// </summary>
        private byte ResultType = (byte)ResultTypes.GetInfo;
        /// <summary>
        /// Set to 1 or 2 from MyTarget. It is ORed into the low two bits of the address byte of
        /// every flash frame.
        /// </summary>
        private int TargetType = 0;                                     //传输类型
        /// <summary>
        /// Index of the next packet to send. update_process advances it on each acknowledgement,
        /// and GoUpdate sends the packet at this index. BtnStart_Click resets it to 0 before each
        /// channel.
        /// </summary>
        private int CurrentPacket = 0;
        private int ErrorCount = 0;
        /// <summary>
        /// Byte position inside the current packet while GoUpdate slices it into frames. It is
        /// reset to 0 after every packet.
        /// </summary>
        private int offset_from_data = 0;

        /// <summary>
        /// The reference device type, hardware and firmware chosen in InitData. BtnStart_Click
        /// skips any row whose type or hardware differs from them. Get_update_data uses max_con and
        /// max_har in its database query.
        /// </summary>
        private string max_con; //存储最高的设备类型
        private string max_har; //最高硬件类型
        private string max_soft;//硬件版本
        /// <summary>
        /// Wired to the firmware form's Lock_menu_fun. Lock_other_mode raises it.
        /// </summary>
        private event EventHandler LockEvent;

        /// <summary>
        /// Native routine in Lib\Common. Get_update_data treats a return of 6 as success and then
        /// reads link.bin and app.bin from the working directory. The codes 1, 2 and 3 map to
        /// specific failure messages.
        /// </summary>
        [DllImport("Lib\\Common", SetLastError = false)]
        static extern Int32 GetFirmwares(string filename, bool encrypt, int key_Length, byte[] app, byte[] key);

        /// <summary>
        /// C runtime routine that sets the floating-point control word. ResetFPCR calls it right
        /// after each GetFirmwares call.
        /// </summary>
        [DllImport("msvcr100",CallingConvention = CallingConvention.Cdecl)]
        public static extern int _controlfp(int n,int mask);

        /// <summary>
        /// Selected flag for each row, indexed by the checkbox Tag (0 to 7). OnChannelChange
        /// replaces this array with the one carried by the event.
        /// </summary>
        bool[] m_channels = new bool[8];
        /// <summary>
        /// Only element 0 is used; it is taken from ChannelChangeEvent.Channel_num. Entries 0 to 7
        /// are what which_channel searches. Entries 8 to 15 are the IDs shown in the eight rows, so
        /// the array must hold at least 16 values.
        /// </summary>
        int[][] real_channels = new int[2][];                          //实际通道号
        /// <summary>
        /// Firmware text for each row, captured in InitData and quoted in the upgrade messages.
        /// </summary>
        string[] soft_group = new string[8];                          //软件版本号
        /// <summary>
        /// True while the handshake button shows its pause state. It is passed to ScanChannel after
        /// each click.
        /// </summary>
        bool ID_Set_button = false;                                    //id设置按钮
        /// <summary>
        /// Tracks whether the ID_RESET group is shown; Visable_Click flips it.
        /// </summary>
        bool visable_button = false;
        /// <summary>
        /// Per-row copies filled by InitData. The device-type and hardware groups come straight
        /// from escInfo. The software group comes from the row text, so it can hold the IMAGE-BREAK
        /// placeholder.
        /// </summary>
        string[] Controller_group = new string[8];
        string[] TbHardware_group = new string[8];
        string[] TbSoftware_group = new string[8] ;

        /// <summary>
        /// Becomes true once Btn_Speed gets any reply. OnDeviceChange enables scanning only when
        /// this is set and the device is connected.
        /// </summary>
        private bool Enable_Scan = false;

        /// <summary>
        /// Casts the two forms to their concrete types, so callers must pass a FrmFirmware1 first
        /// and a FrmMain second. Scan and update stay disabled until the bus settings are accepted
        /// and device info arrives.
        /// </summary>
        public CanFastUpgradeView(Form form, Form form2)
        {
            InitializeComponent();

            this.frmFirmware1 = (FrmFirmware1)form;
            this.parent = (FrmMain)form2;

            // The main form's fast_bau_set and OnChannelChange, and the firmware form's
            // OnUpdateChange and Lock_menu_fun, receive this view's events.
            this.fast_btn_bau_Event += new EventHandler(parent.fast_bau_set);
            this.ChannelEvent += new EventHandler(parent.OnChannelChange);
            this.UpdateEvent += new EventHandler(frmFirmware1.OnUpdateChange);
            this.LockEvent += new EventHandler(frmFirmware1.Lock_menu_fun);

            // Sets the defaults: the first protocol entry, the second baud entry (500Khz) and the
            // first target. Setting MyTarget.SelectedIndex from -1 to 0 raises
            // SelectedIndexChanged, which sets TargetType to 1.
            CbProtocol.SelectedIndex = 0;
            CbCanBaud.SelectedIndex = 1;
            MyTarget.SelectedIndex = 0;
            BtnUpdate.Enabled = false;
            BtnScan.Enabled = false;

            // The ID handshake group stays hidden until the unlabeled flat button toggles it.
            ID_RESET.Visible = false;
        }

        /// <summary>
        /// Rebuilds FirmwareList from FirmwareBuf. It must run after Get_update_data and before
        /// GoFormat, which reports the packet count.
        /// </summary>
        private void DoSplit()
        {
            // SplitList returns a new list, so this Clear only empties the old instance before it
            // is replaced.
            FirmwareList.Clear();
            FirmwareList = SplitList(FirmwareBuf, PacketLength);
        }
        /// <summary>
        /// 将一个byte[]数组分割成多个byte[]数组
        /// </summary>
        /// <param name="superbyte">将要被分割的数组</param>
        /// <param name="size">分割的大小</param>
        /// <returns></returns>
        private List<byte[]> SplitList(byte[] superbyte, int size)
        {
            List<byte[]> tempList = new List<byte[]>();
            int length = superbyte.Length;
            // Example: 2,500 bytes with size 1024 gives count 2 and remainder 452, so the list
            // holds arrays of 1024, 1024 and 452 bytes. An empty input gives an empty list.
            int count = length / size;
            int remainder = length % size;
            for (int i = 0; i < count; i++)
            {
                byte[] tempbyte = new byte[size];
                tempbyte = superbyte.Skip(size * i).Take(size).ToArray();
                tempList.Add(tempbyte);
            }
            if (remainder != 0)
            {
                byte[] tempbyte = new byte[remainder];
                tempbyte = superbyte.Skip(length - remainder).Take(remainder).ToArray();
                tempList.Add(tempbyte);
            }
            return tempList;
        }

        /// <summary>
        /// Runs the whole update on the UI thread. It loads the selected version, splits it, locks
        /// the other modes, then flashes each checked row in order. A row fails without being
        /// flashed when its type or hardware differs from the reference, or when its channel select
        /// is never accepted. All failed rows are listed in one message at the end.
        /// </summary>
        private void BtnStart_Click(object sender, EventArgs e)
        {
            CurrentPacket = 0;
            ErrorCount = 0;
            int delay = 0;
            bool[] is_error = new bool[8] { false, false, false, false, false, false, false, false };

            BtnScan.Enabled = false;
            BtnUpdate.Enabled = false;

            // Reads the version text at the current selection of the bound list. Get_update_data
            // looks up exactly that version for max_con and max_har.
            string version = (string)CbFirmware.Items[CbFirmware.SelectedIndex];//版本号
            if (Get_update_data(version) == false)
            {
                Display_info("固件载入错误");
                // Only scan is re-enabled here. Update stays disabled until InitData or a scan
                // stop enables it again.
                BtnScan.Enabled = true;
                return;
            }
            // Must follow a successful load, so that FirmwareList and the packet count sent by
            // GoFormat describe the new image.
            DoSplit();

            // Paired with Lock_other_mode(false) at the end. The early return above happens before
            // the lock, so it needs no unlock.
            Lock_other_mode(true);

            for (int x = 0; x < 8; x++)                                         
            {
                // Rows are read from m_channels, which follows the checkboxes through
                // CbCh_CheckedChanged.
                if (m_channels[x])
                {
                    // 操作单个通道设置
                    if (Controller_group[x] != max_con)
                    {
                        Display_info("通道" + (x + 1) + "设备类型不匹配");
                        is_error[x] = true;
                        continue;
                    }
                    if (TbHardware_group[x] != max_har)
                    {
                        Display_info("通道" + (x + 1) + "硬件类型不匹配");
                        is_error[x] = true;
                        continue;
                    }

                    while (true)
                    {
                        // real_channels[0][x+8] is the ID shown in row x. which_channel turns it
                        // back into a position, and the device expects that position plus 1. The
                        // select is retried every 2 ms, up to 200 attempts.
                        if (parent.SendCommand(Constant.ACTION_SET_CHANNEL, Constant.ACTION_FINISH, (byte)(1 + which_channel(real_channels[0][(x+8)]))))
                        {
                            // Restarts at 0 for each channel, because update_process and GoUpdate
                            // continue from whatever value CurrentPacket holds.
                            CurrentPacket = 0;

                            // The busy flag brackets the flash of one channel. It is set back to
                            // false after update_process returns, whatever the outcome.
                            parent.SetIsBusy(true);
                            // 开始刷写固件前等待电调初始化完成
                            System.Threading.Thread.Sleep(200);

                            Display_info("通道" + (x+1) + "从" + soft_group[x] + "升级到" + version);                         
                        
                            // Blocks this thread until erase, format, packets and the final check
                            // finish or fail.
                            if(update_process(x))
                            {
                                Display_info("通道" + (x + 1) + "从" + soft_group[x] + "升级到" + version + "升级成功");
                            }
                            else
                            {
                                Display_info("通道" + (x + 1) + "从" + soft_group[x] + "升级到" + version + "升级失败");
                                is_error[x] = true;
                            }
                            parent.SetIsBusy(false);
                            delay = 0;
                            break;
                        }
                        // Each failed select costs a 2 ms sleep, so a channel is given up after
                        // about 400 ms of sleeps plus the send time of the attempts.
                        System.Threading.Thread.Sleep(2);
                        delay++;
                        if (delay >= 200)
                        {
                            Display_info("设置通道" + (x + 1) + "失败");
                            is_error[x] = true;
                            delay = 0;
                            break;
                        }
                    }
                }
            }
            //显示失败通道

            String Update_fail = "升级失败：";
            // Channels whose flash attempt failed are listed, as are skipped channels and channels
            // whose select timed out.
            for (int x = 0; x < 8; x++)
            {
                if (is_error[x])
                {
                    Update_fail = Update_fail + "通道" + (x + 1) + "、";
                }
            }
            // The text only grows when a row failed. Comparing its length with the bare prefix
            // plus ";" therefore tells whether any row failed.
            Update_fail += ";";
            if (Update_fail.Length > ("升级失败：;").Length)
            {
                MessageBox.Show(parent, Update_fail, "温馨提示");
            }
            else
            {
                // With no failures, the message depends on the checkboxes. None checked means
                // nothing was attempted; otherwise every checked row passed.
                if (CbCh1.Checked == false && CbCh2.Checked == false && CbCh3.Checked == false && CbCh4.Checked == false && CbCh5.Checked == false && CbCh6.Checked == false && CbCh7.Checked == false && CbCh8.Checked == false)
                {
                    MessageBox.Show(parent, "请选择要升级的通道", "温馨提示");
                }
                else
                    MessageBox.Show(parent, "所有通道升级成功", "温馨提示");
            }
            // Update stays disabled after a run, so another update needs fresh device info or a
            // scan stop.
            BtnUpdate.Enabled = false;
            BtnScan.Enabled = true;

            Lock_other_mode(false);
        }

        /// <summary>
        /// i is the row index and is used only in the progress text. Erase, format and packets run
        /// inside the delegate passed to ProgressBox.Show. The delegate reports back through the
        /// captured locals is_error and error_times, which are read after Show returns. The end
        /// check runs after that. Returns true only when every packet was acknowledged and the end
        /// frame got a matching reply.
        /// </summary>
        private bool update_process(int i)
        {
            bool is_error = false;
            int error_times = 0;
                ProgressBox.Show(parent, () =>
                {
                //发送擦除指令
                while (true)
                {
                    // Each erase attempt sends the erase frame, waits 500 ms, then polls the
                    // receive queue up to 800 times with 1 ms sleeps. Five timed-out attempts end
                    // this phase.
                    GoClearFlash();
                    System.Threading.Thread.Sleep(500);

                    byte[] rec_buff = new byte[7];
                    int rec_delay = 0;

                    //接收擦除应答
                    while (rec_delay < 800)
                    {
                        rec_buff = parent.GetReceived(1);
                        rec_delay++;
                        System.Threading.Thread.Sleep(1);
                        if (rec_buff == null)
                        {
                            continue;
                        }
                        // A reply matches when byte 0 is 0xF5, byte 1 is 0x81 or 0x82 and byte 3
                        // is the erase code. When m_potp is 3, the same pattern in bytes 1, 2 and
                        // 4 is also accepted.
                        if (((rec_buff[0] == 0xF5) && ((rec_buff[1] == 0x81) || (rec_buff[1] == 0x82)) && (rec_buff[3] == (byte)ResultTypes.ClearFlash)) || (m_potp == 3 && (rec_buff[1] == 0xF5) && ((rec_buff[2] == 0x81) || (rec_buff[2] == 0x82)) && (rec_buff[4] == (byte)ResultTypes.ClearFlash)))
                        {
                            Array.Clear(rec_buff, 0, rec_buff.Length);
                            break;
                        }
                        else if (((rec_buff[0] == 0xF5) && ((rec_buff[1] & 0x40) == 0x40)) || (m_potp == 3 && (rec_buff[1] == 0xF5) && ((rec_buff[2] & 0x40) == 0x40)))
                        {
                            // A 0xF5 reply with bit 0x40 set in its address byte counts as a
                            // rejection. is_error then stops every later phase.
                            Display_info("擦除指令应答失败");
                            is_error = true;
                            break;
                        }
                    }

                    // After a rejection rec_delay is below 800, so error_times is reset and the
                    // loop exits. The is_error test below then skips the remaining phases.
                    if (rec_delay >= 800)
                    {
                        rec_delay = 0;
                        error_times++;
                        System.Threading.Thread.Sleep(100);
                    }
                    else
                    {
                        error_times = 0;
                        break;
                    }
                    // After five timeouts error_times stays at 5. Both the next phase's guard and
                    // the caller's result test read that as failure.
                    if (error_times >= 5)
                    {
                        Display_info("擦除应答接收超时");
                        break;
                    }

                }
                // The format phase runs only when the erase was acknowledged.
                if(!is_error&&error_times<5)
                {
                    error_times = 0;
                    while (true)
                    {
                        // Each attempt sends the packet-format frame, waits 100 ms and polls up to
                        // 800 times. Any 0xF5 reply with 0x81 or 0x82 in byte 1 is accepted
                        // without checking the command code, and no rejection bit is tested. When
                        // m_potp is 3, the shifted form must start with 0xF2.
                        GoFormat();
                        System.Threading.Thread.Sleep(100);

                        byte[] rec_buff = new byte[7];
                        int rec_delay = 0;

                        //接收数据包格式应答
                        while (rec_delay < 800)                                 
                        {
                            rec_buff = parent.GetReceived(1);
                            rec_delay++;
                            System.Threading.Thread.Sleep(1);

                            if (rec_buff == null)
                            {
                                continue;
                            }

                            if ((rec_buff[0] == 0xF5) && ((rec_buff[1] == 0x81) || (rec_buff[1] == 0x82)) || (m_potp == 3 && (rec_buff[0] == 0xF2) && (rec_buff[1] == 0xF5) && ((rec_buff[2] == 0x81) || (rec_buff[2] == 0x82))))
                            {
                                Array.Clear(rec_buff, 0, rec_buff.Length);
                                rec_delay = 0;
                                break;
                            }
                        }
                        if (rec_delay >= 800)
                        {
                            rec_delay = 0;
                            error_times++;
                            System.Threading.Thread.Sleep(100);
                        }
                        else
                        {
                            error_times = 0;
                            break;
                        }
                        if (error_times >= 5)
                        {
                            Display_info("设定数据包格式失败");
                            break;
                        }
                    }
                    if(!is_error&&error_times<5)
                    {
                        error_times = 0;
                        // The progress maximum is the packet count, and each pass reports one
                        // step. The text shows CurrentPacket * 100 / Count; for example, packet 50
                        // of 200 shows 25%.
                        ProgressBox.UpdateMax(FirmwareList.Count);
                        while (CurrentPacket < FirmwareList.Count)
                        {
                            // 显示进度并进行暂停
                            ProgressBox.UpdateProgress(1, "正在更新第" + (i+1) + "通道设备，目前进度" + (CurrentPacket * 100 / FirmwareList.Count) + "%...");
                            int rec_delay = 0;

                            // One packet may be sent up to five times. Each send is followed by up
                            // to 1000 polls of 1 ms, then a 50 ms pause on timeout. Only a
                            // matching acknowledgement advances CurrentPacket.
                            while (true)
                            {
                                GoUpdate();
                                byte[] rec_buff = new byte[50];

                                while (rec_delay < 1000)
                                {
                                    rec_buff = parent.GetReceived(1);
                                    rec_delay++;
                                    System.Threading.Thread.Sleep(1);
                                    if (rec_buff == null)
                                    {
                                        continue;
                                    }
                                    // The acknowledgement has the same layout as the erase reply,
                                    // but with the send-packet code. On a match, CurrentPacket
                                    // moves on and the retry count resets.
                                    if (((rec_buff[0] == 0xF5) && ((rec_buff[1] == 0x81) || (rec_buff[1] == 0x82)) && (rec_buff[3] == (byte)ResultTypes.SendPacket)) || (m_potp == 3 && (rec_buff[1] == 0xF5) && ((rec_buff[2] == 0x81) || (rec_buff[2] == 0x82)) && (rec_buff[4] == (byte)ResultTypes.SendPacket)))
                                    {
                                        Array.Clear(rec_buff, 0, rec_buff.Length);
                                        CurrentPacket++;
                                        error_times = 0;
                                        rec_delay = 0;
                                        break;
                                    }
                                    else if (((rec_buff[0] == 0xF5) && ((rec_buff[1] & 0x40) == 0x40)) || (m_potp == 3 && (rec_buff[1] == 0xF5) && ((rec_buff[2] & 0x40) == 0x40)))
                                    {
                                        Display_info("第" + (CurrentPacket + 1) + "包数据传输错误");
                                        is_error = true;
                                        break;

                                    }
                                    else
                                    {
                                        // Frames that match neither pattern are discarded, and
                                        // polling continues within the same budget of 1000 tries.
                                        Array.Clear(rec_buff, 0, rec_buff.Length);
                                    }
                                }
                                if (is_error)
                                {
                                    break;
                                }
                                else if (rec_delay >= 1000)
                                {
                                    rec_delay = 0;
                                    error_times++;
                                    System.Threading.Thread.Sleep(50);
                                }
                                else
                                {
                                    break;
                                }
                                if (error_times >= 5)
                                {
                                    Display_info("第" + (CurrentPacket + 1) + "包数据传输错误5次，请重试");
                                    break;
                                }
                            }
                            // Either failure leaves CurrentPacket below the packet count. The test
                            // after ProgressBox.Show reads that as failure too.
                            if (is_error)
                            {
                                break;
                            }
                            if (error_times >= 5)
                            {
                                break;
                            }
                        }
                    }
                }
            }, "正在准备更新...");
            if(is_error||error_times>=5)
            {
                return false;
            }
            // Sends the end frame and polls up to 800 times. It sleeps 1 ms only after a
            // non-matching reply, so empty polls run without a pause. A rejection returns false at
            // once, and five timeouts also return false.
            if (CurrentPacket == FirmwareList.Count && error_times < 5)                                 //校验部分
            {
                while (true)
                {
                    GoEnd();
                    byte[] rec_buff = new byte[7];
                    int rec_delay = 0;

                    //接收校验应答
                    while (rec_delay < 800)                                //延时
                    {
                        rec_buff = parent.GetReceived(1);
                        rec_delay++;
                        if (rec_buff == null)
                        {
                            continue;
                        }
                        if (((rec_buff[0] == 0xF5) && ((rec_buff[1] == 0x81) || (rec_buff[1] == 0x82)) && (rec_buff[3] == (byte)ResultTypes.Finish)) || (m_potp == 3 && (rec_buff[1] == 0xF5) && ((rec_buff[2] == 0x81) || (rec_buff[2] == 0x82)) && (rec_buff[4] == (byte)ResultTypes.Finish)))
                        {
                            error_times = 0;
                            break;
                        }
                        else if (((rec_buff[0] == 0xF5) && ((rec_buff[1] & 0x40) == 0x40)) || (m_potp == 3 && (rec_buff[1] == 0xF5) && ((rec_buff[2] & 0x40) == 0x40)))
                        {

                            Display_info("校验失败");
                            return false;
                        }
                        else
                        {
                            Array.Clear(rec_buff, 0, rec_buff.Length);
                            System.Threading.Thread.Sleep(1);
                        }
                    }

                    if (rec_delay >= 800)
                    {
                        rec_delay = 0;
                        error_times++;
                    }
                    else
                    {
                        error_times = 0;
                        break;
                    }
                    if (error_times >= 5)
                    {
                        Display_info("校验超时，请重试");
                        return false;
                    }

                }
                error_times = 0;
                return true;                                          //校验通过,更新完成
            }
            else return false;
        }

        /// <summary>
        /// Sends FirmwareList[CurrentPacket] as a chain of 62-byte HID reports. Bytes 0 to 59 carry
        /// data, byte 60 a frame marker and byte 61 the count of valid bytes. The first report
        /// starts with a 9-byte header: 0xF5, the address, its complement, the send-packet code, 0,
        /// the 16-bit packet length and the 16-bit packet index, low byte first. Does nothing once
        /// CurrentPacket reaches the end of the list.
        /// </summary>
        private void GoUpdate()
        {
            if (CurrentPacket < FirmwareList.Count)
            {
                byte[] tempBufferBytes = FirmwareList[CurrentPacket];
                // CrcBuffer has two spare bytes beyond the header and data. Calculate16 is given
                // the length minus 2, so the CRC covers only the 9 header bytes and the payload.
                byte[] CrcBuffer = new byte[tempBufferBytes.Length + 11];                          //CRC校验缓冲区
                byte[] SendBuffer = new byte[62];
                SendBuffer[0] = 0xF5;
                // The address byte holds 8 in the upper field and TargetType in the low two bits;
                // TargetType 1 gives 0x21. Byte 2 is its bitwise complement, 0xDE.
                SendBuffer[1] = (byte)((8 << 2) | TargetType);
                SendBuffer[2] = (byte)~SendBuffer[1];
                SendBuffer[3] = (byte)ResultTypes.SendPacket;
                SendBuffer[4] = 0x00;
                SendBuffer[5] = (byte)(tempBufferBytes.Length & 0xFF);
                SendBuffer[6] = (byte)((tempBufferBytes.Length >> 8) & 0xFF);
                SendBuffer[7] = (byte)(CurrentPacket & 0xFF);
                SendBuffer[8] = (byte)((CurrentPacket >> 8) & 0xFF);
                Buffer.BlockCopy(SendBuffer, 0, CrcBuffer, 0, 9);//将SendBufferButes中的数据赋值到CrcBuffer的第0位开始，赋值9位
                Buffer.BlockCopy(tempBufferBytes, 0, CrcBuffer, 9, tempBufferBytes.Length);//一包数据(包括ESC协议头)从第9位开始赋值
                byte[] crcByte = CRC.Calculate16(CrcBuffer, 0, CrcBuffer.Length - 2);//CRC校验
                // A packet of at most 51 bytes fits in the first report after the header, so it is
                // sent in one report with marker 0. A second report follows holding only the two
                // CRC bytes, with marker 0x81 and length 2.
                if (tempBufferBytes.Length <= (60 - 9))
                {
                    Buffer.BlockCopy(tempBufferBytes, 0, SendBuffer, 9, tempBufferBytes.Length);//一包数据从测试命令的第10位开始赋值
                    SendBuffer[61] = (byte)(9 + tempBufferBytes.Length);//有效字节长
                    SendBuffer[60] = 0x00;
                    offset_from_data += tempBufferBytes.Length;
                    parent.Hid.Send(SendBuffer, false);
                    Array.Clear(SendBuffer, 0, SendBuffer.Length);
                    SendBuffer[0] = crcByte[0];
                    SendBuffer[1] = crcByte[1];
                    SendBuffer[61] = 2;
                    SendBuffer[60] = 0x81; //盲发最后一包
                    parent.Hid.Send(SendBuffer, true);
                }
                else
                {
                    // A larger packet puts 51 bytes in the first report, then full 60-byte reports
                    // numbered 1, 2 and so on in byte 60. For a 1024-byte packet: 1024 − 51 = 973,
                    // which gives 16 full reports (960 bytes) with 13 bytes left. Those 13 bytes
                    // go with the CRC into the last report, of length 15, whose marker has bit 7
                    // set.
                    Buffer.BlockCopy(tempBufferBytes, 0, SendBuffer, 9, 60 - 9);//一包数据的前51字节赋值到测试命令的第10位开始
                    SendBuffer[61] = (byte)(60);//有效字节长
                    SendBuffer[60] = 0x00;
                    offset_from_data += (60 - 9);
                    parent.Hid.Send(SendBuffer, true);
                    int remainder_packet = (tempBufferBytes.Length - (60 - 9)) / (60);
                    int remainder_time = (tempBufferBytes.Length - (60 - 9)) % (60);
                    for (int i = 1; i <= remainder_packet; i++)
                    {
                        Buffer.BlockCopy(tempBufferBytes, offset_from_data, SendBuffer, 0, 60);
                        SendBuffer[61] = 60;//有效字节长
                        SendBuffer[60] = (byte)i;
                        offset_from_data += 60;
                        parent.Hid.Send(SendBuffer, true);
                    }
                    // The remainder is at most 59. When 59 bytes remain, data plus CRC (61 bytes)
                    // would exceed 60. The data then goes in its own report, and the last report
                    // holds only the CRC.
                    if (remainder_time > 58)
                    {
                        Buffer.BlockCopy(tempBufferBytes, offset_from_data, SendBuffer, 0, remainder_time);
                        SendBuffer[61] = (byte)remainder_time;
                        SendBuffer[60] = (byte)(++remainder_packet);
                        offset_from_data += remainder_time;
                        remainder_time = 0;
                        parent.Hid.Send(SendBuffer, true);
                    }
                    // The final report is cleared first so its unused bytes are zero. The CRC is
                    // placed right after the remaining data.
                    Array.Clear(SendBuffer, 0, SendBuffer.Length);
                    Buffer.BlockCopy(tempBufferBytes, offset_from_data, SendBuffer, 0, remainder_time);
                    SendBuffer[remainder_time] = crcByte[0];
                    SendBuffer[remainder_time + 1] = crcByte[1];
                    SendBuffer[61] = (byte)(remainder_time + 2);//有效字节长
                    SendBuffer[60] = (byte)(remainder_packet | 0x80);
                    parent.Hid.Send(SendBuffer, true);
                }
                // Reset here so the next packet starts slicing from its first byte.
                offset_from_data = 0;
            }
        }

        /// <summary>
        /// Builds a 7-byte erase frame: 0xF5, an address byte with 0 in the upper field and
        /// TargetType in the low bits, its complement, the erase code, 0, then the CRC of the first
        /// 5 bytes. It is sent as-is, without the 62-byte report layout the other frames use.
        /// </summary>
        private void GoClearFlash()
        {
            ResultType = (byte)ResultTypes.ClearFlash;
            byte[] SendBuffer = new byte[7];
            SendBuffer[0] = 0xF5;
            SendBuffer[1] = (byte)((0 << 2)|TargetType);
            SendBuffer[2] = (byte)~SendBuffer[1];
            SendBuffer[3] = (byte)ResultType;
            SendBuffer[4] = 0x00;
            byte[] crcByte = CRC.Calculate16(SendBuffer, 0, SendBuffer.Length - 2);
            SendBuffer[5] = crcByte[0];
            SendBuffer[6] = crcByte[1];
            parent.Hid.Send(SendBuffer, false);

        }
        private void BtnFormat_Click(object sender, EventArgs e)
        {
            GoFormat();
        }
        /// <summary>
        /// Tells the device the image layout before any packet is sent. Bytes 9 to 12 hold
        /// FirmwareBuf.Length − 16, bytes 13 to 16 the packet count and bytes 17 to 20
        /// PacketLength, all low byte first. The CRC covers bytes 0 to 24 and sits in 25 and 26,
        /// with marker 0x80 and length 27. Example: a 40,976-byte image gives 00 A0 00 00, a packet
        /// count of 29 00 00 00 (41) and a packet length of 00 04 00 00. FirmwareList must already
        /// be rebuilt for this image.
        /// </summary>
        private void GoFormat()
        {
            ResultType = (byte)ResultTypes.SetPackageFormat;

            byte[] SendBuffer = new byte[62];
            SendBuffer[0] = 0xF5; //帧格式类型
            SendBuffer[1] = (byte)((8 << 2) | TargetType); //源地址位 PC上位机 目的地址位
            SendBuffer[2] = (byte)~SendBuffer[1];//设备地址反码
            SendBuffer[3] = (byte)ResultType;
            SendBuffer[4] = 0x00;
            SendBuffer[5] = 16;
            SendBuffer[6] = 0;
            int ESC_hand_size = 0;
            SendBuffer[7] = (byte)(ESC_hand_size & 0xFF);
            SendBuffer[8] = (byte)(ESC_hand_size >> 8);
            SendBuffer[9] = (byte)((FirmwareBuf.Length - 16) & 0xFF);
            SendBuffer[10] = (byte)((FirmwareBuf.Length - 16) >> 8);
            SendBuffer[11] = (byte)((FirmwareBuf.Length - 16) >> 16);
            SendBuffer[12] = (byte)((FirmwareBuf.Length - 16) >> 24);
            SendBuffer[13] = (byte)(FirmwareList.Count & 0xFF);
            SendBuffer[14] = (byte)((FirmwareList.Count) >> 8);
            SendBuffer[15] = (byte)((FirmwareList.Count) >> 16);
            SendBuffer[16] = (byte)((FirmwareList.Count) >> 24);
            SendBuffer[17] = (byte)((PacketLength) & 0xFF);
            SendBuffer[18] = (byte)((PacketLength) >> 8);
            SendBuffer[19] = (byte)((PacketLength) >> 16);
            SendBuffer[20] = (byte)((PacketLength) >> 24);
            SendBuffer[21] = 0x00;
            SendBuffer[22] = 0x00;
            SendBuffer[23] = 0x00;
            SendBuffer[24] = 0x00;
            byte[] crcByte = CRC.Calculate16(SendBuffer, 0, 25);
            SendBuffer[25] = crcByte[0];
            SendBuffer[26] = crcByte[1];
            SendBuffer[60] = 0x80;
            SendBuffer[61] = 27;
            // 发送升级信息
            parent.Hid.Send(SendBuffer, false);
        }

        /// <summary>
        /// Toggles scanning. ScanChannel gets isScan before it flips, so the first click passes
        /// true and the next passes false. Starting a scan clears the row details and disables
        /// update.
        /// </summary>
        private void BtnScan_Click(object sender, EventArgs e)
        {
            parent.ScanChannel(isScan, true);
            begin_button = true;
            if (isScan)
            {
                isScan = false;
                BtnScan.Text = "停止";
                BtnUpdate.Enabled = false;
                clear_menu();
            }
            else
            {
                isScan = true;
                BtnScan.Text = "扫描";
                // FirmwareList is only filled by DoSplit during an update. This therefore
                // re-enables update after a stop only when an earlier image is still split into
                // more than 5 packets.
                if (FirmwareList.Count > 5 && CbFirmware.SelectedIndex >= 0)
                {
                    BtnUpdate.Enabled = true;
                }
                // The 500 ms pause after stopping blocks the UI thread.
                System.Threading.Thread.Sleep(500);
            }
        }
        private void MyTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The two MyTarget entries map to TargetType 1 and 2.
            TargetType = MyTarget.SelectedIndex + 1;
        }



        /// <summary>
        /// Builds the end frame with the same header layout as GoFormat but with the finish code.
        /// The last 16 bytes of FirmwareBuf go in bytes 9 to 24, the CRC of bytes 0 to 24 in 25 and
        /// 26, then marker 0x80 and length 27. FirmwareBuf must hold at least 16 bytes or the copy
        /// throws.
        /// </summary>
        private void GoEnd()
        {
            byte[] SendBuffer = new byte[62];
            SendBuffer[0] = 0xF5; //帧格式类型
            SendBuffer[1] = (byte)((8 << 2) | TargetType); //源地址位 PC上位机 目的地址位
            SendBuffer[2] = (byte)~SendBuffer[1];//设备地址反码 
            SendBuffer[3] = (byte)ResultTypes.Finish;
            SendBuffer[4] = 0x00;
            SendBuffer[5] = 16;
            SendBuffer[6] = 0;
            int ESC_hand_size = 0;
            SendBuffer[7] = (byte)(ESC_hand_size & 0xFF);
            SendBuffer[8] = (byte)(ESC_hand_size >> 8);
            Buffer.BlockCopy(FirmwareBuf, FirmwareBuf.Length - 16, SendBuffer, 9, 16);
            byte[] crcByte = CRC.Calculate16(SendBuffer, 0, 25);
            SendBuffer[25] = crcByte[0];
            SendBuffer[26] = crcByte[1];
            SendBuffer[60] = 0x80;
            SendBuffer[61] = 27;
            // 发送升级信息
            parent.Hid.Send(SendBuffer, false);
        }

        /// <summary>
        /// Applies the bus settings, but only while the view is visible and not disposed. After the
        /// short frame below, it sends a 10-byte settings frame: begin marker, ACTION_SET_SETTING,
        /// 0x04, baud index, protocol code, 1, target code, CRC, end marker. Any reply within 1000
        /// polls counts as success and enables scanning; no sleep separates the polls.
        /// </summary>
        private void Btn_Speed(object sender, EventArgs e)
        {
            if (this.Visible && !this.IsDisposed)
            {
                byte[] FourInOne = new byte[] { Constant.DL_BEGIN, 0x00, 0xFF, Constant.DL_END };
                //退出四合一
                parent.Hid.Send(FourInOne, false);
                byte[] send_buf = new byte[10];
                send_buf[0] = Constant.DL_BEGIN;
                send_buf[1] = Constant.ACTION_SET_SETTING;
                send_buf[2] = 0x04;
                send_buf[3] = (byte)CbCanBaud.SelectedIndex;
                // The protocol code is the list index plus 2. The same value is kept in m_potp for
                // reading replies.
                send_buf[4] = (byte)(CbProtocol.SelectedIndex + 2);
                send_buf[5] = (byte)1;
                send_buf[6] = (byte)(MyTarget.SelectedIndex + 1);
                // send_buf.Length − 3 is 7, so the CRC covers bytes 0 to 6 and is stored in bytes
                // 7 and 8, before the end marker.
                byte[] crcBuf = CRC.Calculate16(send_buf, 0, send_buf.Length - 3);

                send_buf[7] = crcBuf[0];
                send_buf[8] = crcBuf[1];
                send_buf[9] = Constant.DL_END;
                parent.Hid.Send(send_buf, false);
                m_potp = CbProtocol.SelectedIndex + 2;
                // The main form's fast_bau_set receives the target type and protocol code through
                // this event.
                this.fast_btn_bau_Event?.Invoke(this, new fast_buton_baulset_Event() { Is_bau_set = true, t_TargetType = TargetType,C_Protocol= CbProtocol.SelectedIndex+2 });
                int rec_delay = 0;
                while (rec_delay < 1000)                                 //延时 不用10000 10000实测有点长
                {
                    byte[] rec_buff = parent.GetReceived(1);
                    rec_delay++;
                    if (rec_buff != null)
                    {
                        MessageBox.Show(parent, "电调通讯信息设置成功", "温馨提示");
                        this.BtnScan.Enabled = true;
                        Enable_Scan = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the position (0 to 7) of num in real_channels[0][0..7]. The scan starts at 0, so
        /// the first match wins; when nothing matches it returns 1. InitData uses the position to
        /// index the escInfo arrays, and BtnStart_Click selects position + 1. Example: with entries
        /// {4, 7, ...} and num 7, it returns 1 and the select carries 2.
        /// </summary>
        private byte which_channel(int num)
        {
            byte i = 0;
            for (i = 0; i < 8; i++)
            {
                if (real_channels[0][i] == num)
                    return i;
            }
            return 1;                                             //默认输出
        }

        /// <summary>
        /// Re-invokes itself on the UI thread when needed, and applies only events with level
        /// false. Each row's checkbox is checked and enabled exactly when that channel is present,
        /// and the ID boxes show entries 8 to 15 of Channel_num. Setting Checked fires
        /// CbCh_CheckedChanged into the old m_channels array. That array is then replaced by
        /// ce.Channels, which already holds the same flags.
        /// </summary>
        public void OnChannelChange(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_OnChannelChange(OnChannelChange), sender, e);
            }
            else
            {
                ChannelChangeEvent ce = e as ChannelChangeEvent;
                if (ce.level == false)
                {
                    CbCh1.Checked = ce.Channels[0];
                    CbCh1.Enabled= ce.Channels[0];
                    CbCh2.Checked = ce.Channels[1];
                    CbCh2.Enabled= ce.Channels[1];
                    CbCh3.Checked = ce.Channels[2];
                    CbCh3.Enabled= ce.Channels[2];
                    CbCh4.Checked = ce.Channels[3];
                    CbCh4.Enabled= ce.Channels[3];
                    CbCh5.Checked = ce.Channels[4];
                    CbCh5.Enabled= ce.Channels[4];
                    CbCh6.Checked = ce.Channels[5];
                    CbCh6.Enabled= ce.Channels[5];
                    CbCh7.Checked = ce.Channels[6];
                    CbCh7.Enabled= ce.Channels[6];
                    CbCh8.Checked = ce.Channels[7];
                    CbCh8.Enabled= ce.Channels[7];
                    real_channels[0] = ce.Channel_num;

                    idbox1.Text=System.Convert.ToString(real_channels[0][8]);
                    idbox2.Text=System.Convert.ToString(real_channels[0][9]);
                    idbox3.Text=System.Convert.ToString(real_channels[0][10]);
                    idbox4.Text=System.Convert.ToString(real_channels[0][11]);
                    idbox5.Text=System.Convert.ToString(real_channels[0][12]);
                    idbox6.Text=System.Convert.ToString(real_channels[0][13]);
                    idbox7.Text=System.Convert.ToString(real_channels[0][14]);
                    idbox8.Text=System.Convert.ToString(real_channels[0][15]);
                    this.m_channels = ce.Channels;
                }
            }
        }//设置通道变化
        /// <summary>
        /// The Tag "0" to "7" gives the m_channels index, so a user who unchecks a row stops it
        /// from being flashed.
        /// </summary>
        private void CbCh_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkbox = sender as CheckBox;
            this.m_channels[Convert.ToInt32(checkbox.Tag)] = checkbox.Checked;
        }
            /// <summary>
            /// Ignored while the view is hidden or disposed. On INFO.GET it stores the new info,
            /// clears the row text and rebuilds the rows and the firmware list. All other levels
            /// are ignored.
            /// </summary>
            public void OnInfoChange(object sender, EventArgs e)
        {
            if (this.Visible && (!this.IsDisposed))
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Dele_OnInfoChange(OnInfoChange), sender, e);
                }
                else
                {
                    InfoChangeEvent ie = e as InfoChangeEvent;
                    if (ie != null)
                    {
                        switch (ie.which_level)
                        {
                            case (int)INFO.GET://获取设备
                                this.escInfo = ie.Info;
                                clear_menu();
                                this.InitData();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the eight rows from escInfo. Each row's displayed ID is mapped to an info position
        /// through which_channel. It then picks a reference device by majority and loads the
        /// firmware list for it. Exceptions are logged and swallowed, so filling stops at the row
        /// that failed.
        /// </summary>
        private void InitData()
         {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitData(InitData));
            }
            else
            {
                try
                {
                    if (this.escInfo != null)
                    {
                        TbController1.Text = this.escInfo.Controller[which_channel(real_channels[0][8])];
                        TbHardware1.Text = this.escInfo.Hardware[which_channel(real_channels[0][8])];
                        // Firmware text that fails RegexUtils.IsNumAndEnCh is shown as
                        // IMAGE-BREAK. When reached from OnInfoChange the box was just cleared, so
                        // the placeholder appears only on a checked row; an unchecked row stays
                        // empty.
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Firmware[which_channel(real_channels[0][8])]))
                            TbSoftware1.Text = this.escInfo.Firmware[which_channel(real_channels[0][8])];
                        else
                        {
                            if (TbSoftware1.Text == "" && CbCh1.Checked)
                                TbSoftware1.Text = "IMAGE-BREAK";
                            else if (TbSoftware1.Text != "")
                                TbSoftware1.Text = "IMAGE-BREAK";
                        }
                        // The Boot value in the UID box follows the same rule, with Unknown as the
                        // placeholder. The RUID box is overwritten on every fill, because
                        // clear_menu never empties it.
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Boot[which_channel(real_channels[0][8])]))
                            UIDBox1.Text = this.escInfo.Boot[which_channel(real_channels[0][8])];
                        else
                        {
                            if (UIDBox1.Text == "" && CbCh1.Checked)
                                UIDBox1.Text = "Unknown";
                            else if (UIDBox1.Text != "")
                                UIDBox1.Text = "Unknown";
                        }
                        RUIDBox1.Text= this.escInfo.UUID[which_channel(real_channels[0][8])];
                        TbController2.Text = this.escInfo.Controller[which_channel(real_channels[0][9])];
                        TbHardware2.Text = this.escInfo.Hardware[which_channel(real_channels[0][9])];
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Firmware[which_channel(real_channels[0][9])]))
                            TbSoftware2.Text = this.escInfo.Firmware[which_channel(real_channels[0][9])];
                        else
                        {
                            if (TbSoftware2.Text == "" && CbCh2.Checked)
                                TbSoftware2.Text = "IMAGE-BREAK";
                            else if (TbSoftware2.Text != "")
                                TbSoftware2.Text = "IMAGE-BREAK";
                        }
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Boot[which_channel(real_channels[0][9])]))
                            UIDBox2.Text = this.escInfo.Boot[which_channel(real_channels[0][9])];
                        else
                        {
                            if (UIDBox2.Text == "" && CbCh2.Checked)
                                UIDBox2.Text = "Unknown";
                            else if (UIDBox2.Text != "")
                                UIDBox2.Text = "Unknown";
                        }
                        RUIDBox2.Text = this.escInfo.UUID[which_channel(real_channels[0][9])];
                        TbController3.Text = this.escInfo.Controller[which_channel(real_channels[0][10])];
                        TbHardware3.Text = this.escInfo.Hardware[which_channel(real_channels[0][10])];
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Firmware[which_channel(real_channels[0][10])]))
                            TbSoftware3.Text = this.escInfo.Firmware[which_channel(real_channels[0][10])];
                        else
                        {
                            if (TbSoftware3.Text == "" && CbCh3.Checked)
                                TbSoftware3.Text = "IMAGE-BREAK";
                            else if (TbSoftware3.Text != "")
                                TbSoftware3.Text = "IMAGE-BREAK";
                        }
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Boot[which_channel(real_channels[0][10])]))
                            UIDBox3.Text = this.escInfo.Boot[which_channel(real_channels[0][10])];
                        else
                        {
                            if (UIDBox3.Text == "" && CbCh3.Checked)
                                UIDBox3.Text = "Unknown";
                            else if (UIDBox3.Text != "")
                                UIDBox3.Text = "Unknown";
                        }
                        RUIDBox3.Text = this.escInfo.UUID[which_channel(real_channels[0][10])];
                        TbController4.Text = this.escInfo.Controller[which_channel(real_channels[0][11])];
                        TbHardware4.Text = this.escInfo.Hardware[which_channel(real_channels[0][11])];
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Firmware[which_channel(real_channels[0][11])]))
                            TbSoftware4.Text = this.escInfo.Firmware[which_channel(real_channels[0][11])];
                        else
                        {
                            if (TbSoftware4.Text == "" && CbCh4.Checked)
                                TbSoftware4.Text = "IMAGE-BREAK";
                            else if (TbSoftware4.Text != "")
                                TbSoftware4.Text = "IMAGE-BREAK";
                        }
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Boot[which_channel(real_channels[0][11])]))
                            UIDBox4.Text = this.escInfo.Boot[which_channel(real_channels[0][11])];
                        else
                        {
                            if (UIDBox4.Text == "" && CbCh4.Checked)
                                UIDBox4.Text = "Unknown";
                            else if (UIDBox4.Text != "")
                                UIDBox4.Text = "Unknown";
                        }
                        RUIDBox4.Text = this.escInfo.UUID[which_channel(real_channels[0][11])];
                        TbController5.Text = this.escInfo.Controller[which_channel(real_channels[0][12])];
                        TbHardware5.Text = this.escInfo.Hardware[which_channel(real_channels[0][12])];
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Firmware[which_channel(real_channels[0][12])]))
                            TbSoftware5.Text = this.escInfo.Firmware[which_channel(real_channels[0][12])];
                        else
                        {
                            if (TbSoftware5.Text == "" && CbCh5.Checked)
                                TbSoftware5.Text = "IMAGE-BREAK";
                            else if (TbSoftware5.Text != "")
                                TbSoftware5.Text = "IMAGE-BREAK";
                        }
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Boot[which_channel(real_channels[0][12])]))
                            UIDBox5.Text = this.escInfo.Boot[which_channel(real_channels[0][12])];
                        else
                        {
                            if (UIDBox5.Text == "" && CbCh5.Checked)
                                UIDBox5.Text = "Unknown";
                            else if (UIDBox5.Text != "")
                                UIDBox5.Text = "Unknown";
                        }
                        RUIDBox5.Text = this.escInfo.UUID[which_channel(real_channels[0][12])];
                        TbController6.Text = this.escInfo.Controller[which_channel(real_channels[0][13])];
                        TbHardware6.Text = this.escInfo.Hardware[which_channel(real_channels[0][13])];
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Firmware[which_channel(real_channels[0][13])]))
                            TbSoftware6.Text = this.escInfo.Firmware[which_channel(real_channels[0][13])];
                        else
                        {
                            if (TbSoftware6.Text == "" && CbCh6.Checked)
                                TbSoftware6.Text = "IMAGE-BREAK";
                            else if (TbSoftware6.Text != "")
                                TbSoftware6.Text = "IMAGE-BREAK";
                        }
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Boot[which_channel(real_channels[0][13])]))
                            UIDBox6.Text = this.escInfo.Boot[which_channel(real_channels[0][13])];
                        else
                        {
                            if (UIDBox6.Text == "" && CbCh6.Checked)
                                UIDBox6.Text = "Unknown";
                            else if (UIDBox6.Text != "")
                                UIDBox6.Text = "Unknown";
                        }
                        RUIDBox6.Text = this.escInfo.UUID[which_channel(real_channels[0][13])];
                        TbController7.Text = this.escInfo.Controller[which_channel(real_channels[0][14])];
                        TbHardware7.Text = this.escInfo.Hardware[which_channel(real_channels[0][14])];
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Firmware[which_channel(real_channels[0][14])]))
                            TbSoftware7.Text = this.escInfo.Firmware[which_channel(real_channels[0][14])];
                        else
                        {
                            if (TbSoftware7.Text == "" && CbCh7.Checked)
                                TbSoftware7.Text = "IMAGE-BREAK";
                            else if (TbSoftware7.Text != "")
                                TbSoftware7.Text = "IMAGE-BREAK";
                        }
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Boot[which_channel(real_channels[0][14])]))
                            UIDBox7.Text = this.escInfo.Boot[which_channel(real_channels[0][14])];
                        else
                        {
                            if (UIDBox7.Text == "" && CbCh7.Checked)
                                UIDBox7.Text = "Unknown";
                            else if (UIDBox7.Text != "")
                                UIDBox7.Text = "Unknown";
                        }
                        RUIDBox7.Text = this.escInfo.UUID[which_channel(real_channels[0][14])];
                        TbController8.Text = this.escInfo.Controller[which_channel(real_channels[0][15])];
                        TbHardware8.Text = this.escInfo.Hardware[which_channel(real_channels[0][15])];
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Firmware[which_channel(real_channels[0][15])]))
                            TbSoftware8.Text = this.escInfo.Firmware[which_channel(real_channels[0][15])];
                        else
                        {
                            if (TbSoftware8.Text == "" && CbCh8.Checked)
                                TbSoftware8.Text = "IMAGE-BREAK";
                            else if (TbSoftware8.Text != "")
                                TbSoftware8.Text = "IMAGE-BREAK";
                        }
                        if (RegexUtils.IsNumAndEnCh(this.escInfo.Boot[which_channel(real_channels[0][15])]))
                            UIDBox8.Text = this.escInfo.Boot[which_channel(real_channels[0][15])];
                        else
                        {
                            if (UIDBox8.Text == "" && CbCh8.Checked)
                                UIDBox8.Text = "Unknown";
                            else if (UIDBox8.Text != "")
                                UIDBox8.Text = "Unknown";
                        }
                        RUIDBox8.Text = this.escInfo.UUID[which_channel(real_channels[0][15])];

                        // The type and hardware groups copy escInfo directly, while the software
                        // group copies the boxes, placeholders included.
                        for (int i = 0; i < 8; ++i)
                            Controller_group[i] = this.escInfo.Controller[which_channel(real_channels[0][i+8])];

                        for (int i = 0; i < 8; ++i)
                            TbHardware_group[i] = this.escInfo.Hardware[which_channel(real_channels[0][i+8])];
                        TbSoftware_group[0] = TbSoftware1.Text;
                        TbSoftware_group[1] = TbSoftware2.Text;
                        TbSoftware_group[2] = TbSoftware3.Text;
                        TbSoftware_group[3] = TbSoftware4.Text;
                        TbSoftware_group[4] = TbSoftware5.Text;
                        TbSoftware_group[5] = TbSoftware6.Text;
                        TbSoftware_group[6] = TbSoftware7.Text;
                        TbSoftware_group[7] = TbSoftware8.Text;

                        int[] gget = new int[8];
                        int ControllerIndex = 0;
                        int HardwareIndex = 0;
                        bool[] theEnd = new bool[2] { false,false};

                        for (int i=0;i<8;i++)
                        {
                            soft_group[i] = TbSoftware_group[i];
                        }

                        // gget[i] counts how many rows share row i's device type, if it is
                        // non-empty. Example: types {A, A, B, "", "", "", "", ""} give {2, 2, 1,
                        // 0, ...}. The maximum is 2, so row 3 is reported as different and row 1
                        // (index 0) becomes the reference.
                        for (int i=0;i<8;i++)
                        {
                            for(int j=0;j<8;j++)
                            {
                                if (Controller_group[i] == Controller_group[j] && Controller_group[i] != "")
                                    gget[i]++;
                            }
                        }//设备类型比较
                        // gget does not change inside this loop, so gget.Max() is the same on
                        // every pass. The first non-empty row that reaches the maximum is kept in
                        // ControllerIndex.
                        for ( int i=0;i<8;i++)
                        {
                            if (gget[i] != gget.Max() && Controller_group[i] != "")
                                Display_info("第" + (i + 1).ToString() + "通道设备类型和其他不同");
                            else
                                if (Controller_group[i] != "")
                                    if (theEnd[0]==false)
                                    {
                                    ControllerIndex = i;
                                    theEnd[0] = true;
                                }
                        }
                        Array.Clear(gget, 0, 8);
                        // Hardware uses the same majority rule and gives HardwareIndex. Software
                        // differences are only reported; they do not pick a reference.
                        for (int i = 0; i < 8; i++)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                if (TbHardware_group[i] == TbHardware_group[j] && TbHardware_group[i] != "")
                                    gget[i]++;
                            }
                        }
                        for (int i = 0; i < 8; i++)
                        {
                            if (gget[i] != gget.Max() && TbHardware_group[i] != "")
                                Display_info("第" + (i + 1).ToString() + "通道硬件版本和其他不同");
                            else
                                if (TbHardware_group[i] != "")
                                    if(theEnd[1]==false)
                                    {
                                    HardwareIndex = i;
                                    theEnd[1] = true;
                                }
                        }
                        Array.Clear(gget, 0, 8);
                        for (int i = 0; i < 8; i++)
                        {
                            for (int j = 0; j < 8; j++)
                            {
                                if (TbSoftware_group[i] == TbSoftware_group[j] && TbSoftware_group[i] != "")
                                    gget[i]++;

                            }
                        }
                        for (int i = 0; i < 8; i++)
                            if (gget[i] != gget.Max() && TbSoftware_group[i] != "")
                                Display_info("第" + (i + 1).ToString() + "通道软件版本和其他不同");
                        // When a device type was found, all three reference values come from that
                        // row, not from HardwareIndex. The hardware row is used only when no row
                        // had a device type but some row had hardware.
                        if (theEnd[0] == true)
                        {
                            max_con = Controller_group[ControllerIndex];
                            max_har = TbHardware_group[ControllerIndex];
                            max_soft = TbSoftware_group[ControllerIndex];
                            textBox1.Text = max_con + "  、  " + max_har;
                            // The main form returns candidate versions for the reference type,
                            // hardware and firmware. An empty list returns here and leaves update
                            // disabled.
                            List<string> list = parent.GetFirmwareList(Controller_group[ControllerIndex], TbHardware_group[ControllerIndex], TbSoftware_group[ControllerIndex]);
                            Log.Debug("FirmwareList    Controller: " + Controller_group[ControllerIndex] + " Hardware: " + TbHardware_group[ControllerIndex] + " Firmware: " + TbSoftware_group[ControllerIndex]);
                            CbFirmware.DataSource = list;
                            if (list.Count == 0)
                            {
                                Log.Debug("无获取到固件列表");
                                return;
                            }
                            CbFirmware.Text = list[0];
                            // Update is enabled only here. BtnStart_Click later requires each
                            // flashed row to match max_con and max_har.
                            BtnUpdate.Enabled = true;
                            ControllerIndex = 0;

                        }
                        else if (theEnd[1] == true)
                        {
                            max_con = Controller_group[HardwareIndex];
                            max_har = TbHardware_group[HardwareIndex];
                            max_soft = TbSoftware_group[HardwareIndex];
                            textBox1.Text = max_con + "  、  " + max_har;
                            List<string> list = parent.GetFirmwareList(Controller_group[HardwareIndex], TbHardware_group[HardwareIndex], TbSoftware_group[HardwareIndex]);
                            Log.Debug("FirmwareList    Controller: " + Controller_group[HardwareIndex] + " Hardware: " + TbHardware_group[HardwareIndex] + " Firmware: " + TbSoftware_group[HardwareIndex]);
                            CbFirmware.DataSource = list;
                            if (list.Count == 0)
                            {
                                Log.Debug("无获取到固件列表");
                                return;
                            }
                            CbFirmware.Text = list[0];
                            BtnUpdate.Enabled = true;
                        }
                    }
                    else
                    {
                        clear_menu();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);

                }
            }
        }//设备信息收到委托
        /// <summary>
        /// Empties the type, hardware, firmware and UID text of every row and unbinds the firmware
        /// list. The ID and RUID boxes keep their values.
        /// </summary>
        public void clear_menu()
        {

            TbController1.Text = "";
            TbHardware1.Text = "";
            TbSoftware1.Text = "";
            UIDBox1.Text = "";

            TbController2.Text = "";
            TbHardware2.Text = "";
            TbSoftware2.Text = "";
            UIDBox2.Text = "";

            TbController3.Text = "";
            TbHardware3.Text = "";
            TbSoftware3.Text = "";
            UIDBox3.Text = "";

            TbController4.Text = "";
            TbHardware4.Text = "";
            TbSoftware4.Text = "";
            UIDBox4.Text = "";

            TbController5.Text = "";
            TbHardware5.Text = "";
            TbSoftware5.Text = "";
            UIDBox5.Text = "";

            TbController6.Text = "";
            TbHardware6.Text = "";
            TbSoftware6.Text = "";
            UIDBox6.Text = "";

            TbController7.Text = "";
            TbHardware7.Text = "";
            TbSoftware7.Text = "";
            UIDBox7.Text = "";

            TbController8.Text = "";
            TbHardware8.Text = "";
            TbSoftware8.Text = "";
            UIDBox8.Text = "";

            CbFirmware.DataSource = null;
            CbFirmware.Text = "";
        }
        /// <summary>
        /// Unchecks and disables every row. Each uncheck fires CbCh_CheckedChanged and sets the
        /// matching m_channels flag to false.
        /// </summary>
        private void InitChannel()
        {
            CbCh1.Checked = false;
            CbCh1.Enabled = false;
            CbCh2.Checked = false;
            CbCh2.Enabled = false;
            CbCh3.Checked = false;
            CbCh3.Enabled = false;
            CbCh4.Checked = false;
            CbCh4.Enabled = false;
            CbCh5.Checked = false;
            CbCh5.Enabled = false;
            CbCh6.Checked = false;
            CbCh6.Enabled = false;
            CbCh7.Checked = false;
            CbCh7.Enabled = false;
            CbCh8.Checked = false;
            CbCh8.Enabled = false;
        }
        /// <summary>
        /// Marshals to the UI thread first. On a clearescinfoEvent whose flag is set, it clears the
        /// row text and the channel selection.
        /// </summary>
        public void change_mode_fun(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new change_mode(change_mode_fun), sender, e);
            }

            else
            {
                clearescinfoEvent clear = e as clearescinfoEvent;
                if (clear != null)
                {
                    if (clear.flag)
                    {
                        clear_menu();
                        InitChannel();
                    }
                }
            }
        }//模式改变响应函数
        /// <summary>
        /// Sends one line of text to the firmware form through UpdateEvent. Every progress and
        /// error message in this view goes through here.
        /// </summary>
        public void Display_info(string timebuf)
        {
            this.UpdateEvent?.Invoke(this, new UpdateMsgChangeEvent() {Msg = timebuf});
        }
        /// <summary>
        /// Raises LockEvent tagged with MODE_CAN_FAST_UPGRADE. The value is true while an update
        /// runs and false when it ends.
        /// </summary>
        public void Lock_other_mode(bool norder)
        {
            this.LockEvent?.Invoke(this, new modelockevent() { now_mode = Constant.MODE_CAN_FAST_UPGRADE, order = norder });
        }

        /// <summary>
        /// Sets the floating-point control word to fixed values after the native firmware call.
        /// </summary>
        internal void ResetFPCR()
        {
            _controlfp(0x9001F, 0x000FFFFF);

        }
        /// <summary>
        /// Chooses the database through Tools.GetConnStr(max_con) and joins software, controller
        /// and splash. The splash title must equal max_con, the controller name max_har, and the
        /// software version must equal version. The first matching row supplies the file name
        /// (column 1) and the key (column 10) for GetFirmwares. Returns true only after FirmwareBuf
        /// is rebuilt; every failure posts a message and returns false.
        /// </summary>
        public bool Get_update_data(string version)
        {
            string link_path;
            string app_path;

            SQLiteHelper dddl = new SQLiteHelper(Tools.GetConnStr(max_con));
            //controller.name 设备型号 而model.name 对应设备型号+电机极数 硬件型号
            DataTable DT = dddl.GetTable("software a left join controller b on a.controller_key=b.key left join splash c on b.splash_key=c.key",
                 new string[] { "*" }, new string[] { "c.title", "b.name", "a.version" },
                 new string[] { "=", "=", "=" }, new string[] { max_con, max_har, version });
            byte[] link_byte = null;
            byte[] app_byte = null;
            byte[] myEncodeKey = null;

            if (DT.Rows.Count > 0)
            {
                myEncodeKey = (byte[])DT.Rows[0][10];
                try
                {
                    byte[] key_length = new byte[1];

                    // A 1-byte buffer is passed in the app slot. The image itself is then read
                    // from files, not from this buffer.
                    int link_flag = GetFirmwares((string)DT.Rows[0][1], false, myEncodeKey.Length, key_length, myEncodeKey);
                    ResetFPCR();
                    if (link_flag == 6)
                    {
                        link_path = System.Environment.CurrentDirectory + "/link.bin";
                        link_byte = parent.Read(link_path);

                        app_path = System.Environment.CurrentDirectory + "/app.bin";
                        app_byte = parent.Read(app_path);//byte数组存放app.bin的数据

                        // 检查是否含有旧 Bootloader
                        int i = 0;
                        // Scans the first 10 bytes of link.bin. Any non-zero byte makes the image
                        // link.bin followed by app.bin; ten zero bytes make it app.bin alone.
                        // link.bin must hold at least 10 bytes, or the index throws into the catch
                        // below.
                        while (i < 10)
                        {
                            if (link_byte[i] != 0x00)
                            {
                                break;
                            }
                            i++;
                        }
                        if (i < 10)
                        {
                            FirmwareBuf = new byte[app_byte.Length + link_byte.Length];
                            Array.Copy(link_byte, 0, FirmwareBuf, 0, link_byte.Length);                   //将数据赋给FirmwareBuf
                            Array.Copy(app_byte, 0, FirmwareBuf, link_byte.Length, app_byte.Length);
                        }
                        else
                        {
                            FirmwareBuf = new byte[app_byte.Length];
                            Array.Copy(app_byte, 0, FirmwareBuf, 0, app_byte.Length);
                            byte[] crcByte = CRC.Calculate16(FirmwareBuf, 0, FirmwareBuf.Length - 2);
                        }
                        return true;
                    }

                    // Any code other than 6 ends here with a message and no change to FirmwareBuf.
                    switch (link_flag)
                    {
                        case 1:
                            Display_info("固件读取失败 : 长度错误");
                            break;
                        case 2:
                            Display_info("固件读取失败 : HASH错误");
                            break;
                        case 3:
                            Display_info("固件读取失败 : HTOD错误");
                            break;
                        default:
                            Display_info("固件读取失败");
                            break;
                    }

                    return false;

                }
                catch (Exception)
                {
                    // Any exception from the lookup, the native call or the file reads is reported
                    // as a missing firmware.
                    Display_info("固件读取失败 : 无此固件");
                    return false;
                }
            }

            Display_info("固件读取失败 : 无此固件");
            return false;
        }//获取固件包  同时判断升级路径//不一定是升级到最高版本，所以升级通道的话硬件版本要和第一个遍历到的硬件版本相同
 
        /// <summary>
        /// Ignored while the view is hidden. Scan is enabled only when the device is connected and
        /// the bus settings were accepted. On a disconnect after a scan click, the scan state is
        /// reset and ScanChannel(false, true) stops the scan.
        /// </summary>
        public void OnDeviceChange(object sender, EventArgs e)
        {
            if (this.Visible && (!this.IsDisposed))
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Dele_OnDeviceChange(OnDeviceChange), sender, e);
                }
                else
                {
                    DeviceChangeEvent ldce = e as DeviceChangeEvent;
                    if (ldce != null)
                    {
                        this.BtnScan.Enabled = ldce.IsConnected && Enable_Scan;
                        if (ldce.IsConnected == false && begin_button)//这段代码避免在点击扫描后再关闭usb蜂鸣器会鸣响
                        {
                            begin_button = false;
                            isScan = true;
                            BtnScan.Text = "扫描";

                            parent.ScanChannel(false, true);
                        }
                    }
                }
            }
        }//设备改变委托

        /// <summary>
        /// Disables both buttons, for callers outside this view.
        /// </summary>
        public void Button_clear()
        {
            this.BtnScan.Enabled = false;
            this.BtnUpdate.Enabled = false;
        }

        /// <summary>
        /// button1 has no text and a flat border in the control colour. Each click shows or hides
        /// the ID_RESET group.
        /// </summary>
        private void Visable_Click(object sender, EventArgs e)
        {
            if (visable_button)
            {
                visable_button = false;
                ID_RESET.Visible = false;
            }
            else
            {
                visable_button = true;
                ID_RESET.Visible = true;
            }
        }

        /// <summary>
        /// Toggles a handshake. On start it sends the same two frames as Btn_Speed, but with 0xFF
        /// in byte 2 and the NudId value (0 to 128) in byte 5. It then waits up to 1000 polls for
        /// any reply. Either way it ends by calling ScanChannel with the new state, so the pause
        /// click only stops the scan and sends no frame.
        /// </summary>
        private void ID_SET_Click(object sender, EventArgs e)
        {
            if (ID_Set_button == true)
            {
                ID_Set_button = false;
                ID_S.Text = "握手";
            }
            else
            {
                ID_Set_button = true;
                ID_S.Text = "暂停";

                byte[] FourInOne = new byte[] { Constant.DL_BEGIN, 0x00, 0xFF, Constant.DL_END };
                //退出四合一
                parent.Hid.Send(FourInOne, false);

                byte[] send_buf = new byte[10];
                send_buf[0] = Constant.DL_BEGIN;
                send_buf[1] = Constant.ACTION_SET_SETTING;
                send_buf[2] = 0xFF;
                send_buf[3] = (byte)CbCanBaud.SelectedIndex;//波特率
                send_buf[4] = (byte)(CbProtocol.SelectedIndex + 2);            //电调协议
                send_buf[5] = (byte)(NudId.Value);                 //电调ID
                send_buf[6] = (byte)(MyTarget.SelectedIndex + 1);
                byte[] crcBuf = CRC.Calculate16(send_buf, 0, send_buf.Length - 3);  //CRC校验

                send_buf[7] = crcBuf[0];
                send_buf[8] = crcBuf[1];
                send_buf[9] = Constant.DL_END;
                parent.Hid.Send(send_buf, false);
                m_potp = CbProtocol.SelectedIndex + 2;
                this.fast_btn_bau_Event?.Invoke(this, new fast_buton_baulset_Event() { Is_bau_set = true, t_TargetType = TargetType, C_Protocol = CbProtocol.SelectedIndex + 2 });
                int rec_delay = 0;
                while (rec_delay < 1000)                                 //延时 不用10000 10000实测有点长
                {
                    byte[] rec_buff = parent.GetReceived(1);
                    rec_delay++;
                    if (rec_buff != null)
                    {
                        Display_info("ID设置成功");
                        break;
                    }
                }
            }
            parent.ScanChannel(ID_Set_button, false);
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        #region 窗口设置以及变量申明
        /// <summary>
        /// Used with Invoke so that handlers called from other threads re-enter on the UI thread
        /// with the same arguments.
        /// </summary>
        private delegate void Dele_OnChannelChange(Object sender, EventArgs e);
        private delegate void Dele_OnDeviceChange(Object sender, EventArgs e);
        private delegate void Dele_OnInfoChange(Object sender, EventArgs e);
        private delegate void change_mode(object sender, EventArgs e);
        private delegate void Dele_InitData();

        /// <summary>
        /// Shared logger for the firmware-list and InitData messages.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger("MyLogger");

        #endregion
    }
}
