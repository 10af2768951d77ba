/*
 * Drives firmware upgrades over a HID link for up to eight channels, each shown as one row of
 * boxes with a checkbox. Device info events fill the rows through InitData, which picks the most
 * common controller and hardware type, asks the parent form for matching firmware versions and
 * enables the update button. On update, Get_update_data loads the chosen image from a SQLite
 * record through a native loader, and DoSplit cuts it into 1024-byte packets. Each checked channel
 * that matches is then selected, erased, sent packet by packet and closed with a check block by
 * update_process. Progress and errors go out as events to the firmware window, and the other modes
 * stay locked during the run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using log4net;
using System.Data.SQLite;

namespace DataLink.Custom
{
    public partial class UartFastUpgradeView : Form
    {
        /// <summary>
        /// Native loader for a firmware entry. Its int result is interpreted in Get_update_data, where 6
        /// means success and 1 to 3 map to specific errors.
        /// </summary>
        [DllImport("Lib\\Common")]
        private extern static int GetFirmwares(string db_path,
                                                        bool is_path,
                                                        int length,
                                                        byte[] buff,
                                                        byte[] key_in);
        /// <summary>
        /// C runtime call that sets the floating-point control word; ResetFPCR calls it right after
        /// the native loader returns.
        /// </summary>
        [DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _controlfp(int n, int mask);
        /// <summary>
        /// The constructor subscribes these events: ChannelEvent to the parent's OnChannelChange,
        /// UpdateEvent to the firmware window's OnUpdateChange (raised by Display_info) and
        /// LockEvent to its Lock_menu_fun (raised by Lock_other_mode).
        /// </summary>
        private event EventHandler ChannelEvent;    /*通道事件*/
        private event EventHandler UpdateEvent;     /*更新事件*/
        private event EventHandler LockEvent;       /*锁定模式*/

        FrmFirmware1 frmFirmware1;
        FrmMain parent;
        EscInfo escInfo;
        private static ILog Log = LogManager.GetLogger("MyLogger");
        /// <summary>
        /// Set by the first scan click; OnDeviceChange uses it to stop a running scan when the
        /// device disconnects, and then clears it.
        /// </summary>
        bool begin_button = false;//判定是否切换过软件

        /// <summary>
        /// Whole image built by Get_update_data. DoSplit cuts it into FirmwareList, and GoEnd sends
        /// its last 16 bytes as the check block, so it must hold at least 16 bytes before an update
        /// starts.
        /// </summary>
        byte[] FirmwareBuf = new byte[0];       /*固件数据*/
        List<byte[]> FirmwareList = new List<byte[]>();
        /// <summary>
        /// Index of the packet being sent. GoUpdate writes it little-endian into header bytes 7 and
        /// 8, and update_process advances it on each acknowledged packet.
        /// </summary>
        private int CurrentPacket = 0;          /*当前固件包编号*/
        private int ErrorCount = 0;             /*包失败次数*/

        /// <summary>
        /// Read position inside the current packet while GoUpdate spreads that packet over 60-byte
        /// frames; it is reset to 0 after every packet.
        /// </summary>
        private int offset_from_data = 0;       /*固件读出偏移量*/

        /// <summary>
        /// Selection flags indexed by checkbox Tag 0..7. OnChannelChange may replace this array
        /// with the event's own array.
        /// </summary>
        private bool[] m_channels = new bool[8];/*通道数组*/
        byte ResultType = 1;
        /// <summary>
        /// OR-ed into the low bits of header byte 1 of every frame built here; the next header byte
        /// is always its bitwise complement.
        /// </summary>
        private int TargetType = 1;             /*升级目标，2充电器，1ESC*/
        bool isScan = true;
        /*R版本的升级*/
        private int PacketLength = 1024;    /*固件分包大小*/
        private int max_loca = 0;
        private int[][] real_channels = new int[2][];
        /// <summary>
        /// Per-channel snapshots refreshed by InitData. Controller and hardware come straight from
        /// escInfo, while the firmware entries copy the box text, so they may read IMAGE-BREAK.
        /// soft_group is a copy of the firmware texts, used only in BtnStart_Click's messages.
        /// </summary>
        private string[] Controller_group = new string[8];
        private string[] TbHardware_group = new string[8];
        private string[] TbSoftware_group = new string[8];
        private string[] soft_group = new string[8];
        /// <summary>
        /// Expects form to be a FrmFirmware1 and form2 a FrmMain; the casts throw
        /// InvalidCastException otherwise. Both buttons start disabled: scan waits for
        /// OnDeviceChange to report a connection, and update waits for InitData to find firmware.
        /// </summary>
        public UartFastUpgradeView(Form form, Form form2)
        {
            InitializeComponent();
            frmFirmware1 = (FrmFirmware1)form;
            parent = (FrmMain)form2;
            BtnUpdate.Enabled = false;
            ChannelEvent += parent.OnChannelChange;
            UpdateEvent += frmFirmware1.OnUpdateChange;
            LockEvent += frmFirmware1.Lock_menu_fun;

            BtnScan.Enabled = false;
        }
        /*开始升级函数*/
        private void BtnStart_Click(object sender, EventArgs e)
        {
            /* 初始化数据 */
            CurrentPacket = 0;/*初始化当前包数量*/
            // BtnStart_Click runs a whole update. It resets the counters, disables both buttons,
            // loads and splits the selected image, and then upgrades each checked channel one at a
            // time in order 1 to 8. At the end it reports any failures in one message box. If
            // loading fails, only the scan button comes back; update stays off until InitData or a
            // scan stop enables it again.
            ErrorCount = 0;/*初始化错误次数*/
            // Counts failed set-channel attempts and is reset after each channel, so every channel
            // gets its own 200 tries.
            int error_times = 0;/*统计当前通道错误次数*/
            // Entry i becomes true for any failure on channel i+1: type mismatch, hardware
            // mismatch, set-channel timeout or failed transfer.
            bool[] channel_stat = new bool[8];/*升级失败的通道*/
            BtnScan.Enabled = false;
            BtnUpdate.Enabled = false;/*升级中不允许其他操作*/

            string firmware_version;/*选择的固件版本*/
            // Reads the selected item by index, so an entry must be selected. The same string is
            // the version key that Get_update_data passes to the database.
            firmware_version = (string)CbFirmware.Items[CbFirmware.SelectedIndex];/*选择的固件版本*/

            if (Get_update_data(firmware_version))
            {
                // Splitting must follow a successful load, since DoSplit reads FirmwareBuf as
                // Get_update_data left it.
                DoSplit();

                // Locks the other modes for the whole run; the matching unlock comes at the end of
                // this branch.
                Lock_other_mode(true);

                /**************************
                 * w模式，升级指定设备
                 ************************/
                for (int i = 0; i < 8; i++)  /*根据勾选的通道，升级对应设备*/
                {
                    if (m_channels[i] == true)
                    {
                        // max_con and max_har come from InitData's majority choice, so only
                        // channels matching the type and hardware shown in textBox1 are upgraded.
                        // With types A, A, B on channels 1 to 3, for example, channel 3 is skipped
                        // and reported.
                        if (Controller_group[i] != max_con)
                        {
                            Display_info("通道" + (i + 1).ToString() + "设备类型不匹配");
                            channel_stat[i] = true;
                        }
                        else if (TbHardware_group[i] != max_har)
                        {
                            Display_info("通道" + (i + 1).ToString() + "硬件类型不匹配");
                            channel_stat[i] = true;
                        }
                        else
                        {
                            while (true)/*设置通道，带超时*/
                            {
                                // Selects channel i+1 (1-based) on the device. Each failed try
                                // waits 2 ms, and after 200 failures (about 400 ms plus command
                                // time) the channel is given up.
                                if (parent.SendCommand(Constant.ACTION_SET_CHANNEL, Constant.ACTION_FINISH, Convert.ToByte(i + 1)))
                                {
                                    // Restarts from packet 0 for each channel, because a finished
                                    // channel leaves CurrentPacket at the packet count.
                                    CurrentPacket = 0;
                                    // The busy flag is held for the whole transfer and cleared
                                    // afterwards on success and failure alike.
                                    parent.SetIsBusy(true);
                                    Thread.Sleep(200);/*正真去升级*/
                                    Display_info("通道" + (i + 1).ToString() + "从" + soft_group[i] + "升级到" + firmware_version);
                                    // The result only decides which message is sent and whether
                                    // channel_stat is marked; the loop then moves on to the next
                                    // checked channel either way.
                                    if (update_process(i)) /*升级过程中可显示升级进度*/
                                    {
                                        Display_info("通道" + (i + 1).ToString() + "从" + soft_group[i] + "升级到" + firmware_version + "升级成功");
                                    }
                                    else
                                    {
                                        Display_info("通道" + (i + 1).ToString() + "从" + soft_group[i] + "升级到" + firmware_version + "升级失败");
                                        // Type or hardware mismatches and failed channel switches
                                        // are marked as well.
                                        channel_stat[i] = true;/*升级失败，标记此通道*/
                                    }
                                    parent.SetIsBusy(false);
                                    error_times = 0;
                                    break;
                                }
                                else
                                {
                                    Thread.Sleep(2);
                                    error_times++;
                                    if (error_times >= 200)
                                    {
                                        Display_info("设置通道" + (i + 1).ToString() + "失败");
                                        channel_stat[i] = true;
                                        error_times = 0;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                /*所有通道升级完成，统计结果*/
                string statistics;
                // Builds a list of failed channels after a fixed prefix, then compares its length
                // with the bare prefix plus ';' to tell whether anything was appended. For
                // example, failures on channels 2 and 5 give the prefix, then 通道2、通道5、 and a
                // closing ';'.
                statistics = "升级失败：";
                for (int j = 0; j < 8; j++)
                {
                    if (channel_stat[j] == true)
                    {
                        statistics += "通道" + (j + 1).ToString() + "、";
                    }
                }
                statistics += ";";
                if (statistics.Length > "升级失败：;".Length)
                {
                    MessageBox.Show(parent, statistics, "温馨提示");
                }
                else if (!CbCh1.Checked && !CbCh2.Checked && !CbCh3.Checked && !CbCh4.Checked &&
                !CbCh5.Checked && !CbCh6.Checked && !CbCh7.Checked && !CbCh8.Checked)
                {
                    // No failure and no checked box means the loop had nothing to do, so the user
                    // is asked to pick channels instead of being told all succeeded.
                    MessageBox.Show(parent, "请选择要升级的通道", "温馨提示");
                }
                else
                {
                    MessageBox.Show(parent, "所有通道升级成功", "温馨提示");
                }
                // Update stays disabled after a run. It comes back only through InitData or a scan
                // stop, so a new version list or a rescan is needed before updating again.
                BtnUpdate.Enabled = false;
                BtnScan.Enabled = true;
                Lock_other_mode(false);
            }
            else
            {
                Display_info("固件载入错误");
                BtnScan.Enabled = true;
            }
        }
        /*每次只升级一个通道*/
        private bool update_process(int i)
        {
            // Upgrades one channel in three phases: erase, packet transfer and a final check
            // block. The first two phases run inside the delegate given to ProgressBox.Show. They
            // report back only through the captured is_error and error_times and the field
            // CurrentPacket, which the code after the call inspects. The method returns true only
            // when all packets were acknowledged and the check block was accepted.
            int error_times = 0;/*session错误次数*/
            /*flash 会涉及硬件IO操作，导致主线程卡死50ms左右*/
            bool is_error = false;
            ProgressBox.Show(parent, () =>
            {
                while (true)
                {
                    // Each erase round sends the erase command, waits 500 ms, then polls up to
                    // 1000 times with 1 ms pauses. A reply starting 0xF5, with byte 1 equal to
                    // 0x81 or 0x82 and byte 3 echoing command 0x03, ends the phase. A reply with
                    // bit 0x40 set in byte 1 is an error.
                    GoClearFlash();
                    Thread.Sleep(500);
                    byte[] process_buf = new byte[7];
                    int num = 0;
                    while (num < 1000)
                    {
                        // A null read means nothing has arrived yet. The poll counter still
                        // advances, so the timeout holds even when the link is silent.
                        process_buf = parent.GetReceived(1);
                        num++;
                        Thread.Sleep(1);
                        if (process_buf == null) continue;
                        if (process_buf[0] == 0xF5 && (process_buf[1] == 0x81 || process_buf[1] == 0x82) && process_buf[3] == 0x03)/*成功*/
                        {
                            break;
                        }
                        if (process_buf[0] == 0xF5 && (process_buf[1] & 0x40) == 0x40)/*失败*/
                        {
                            Display_info("擦除指令应答失败");
                            is_error = true;
                            break;
                        }
                    }
                    // A round with no decisive reply counts as a timeout. After 5 such rounds the
                    // erase is abandoned and is_error is set, so the transfer never starts.
                    if (num >= 1000)
                    {//超时
                        num = 0;
                        error_times++;
                        Thread.Sleep(100);
                    }
                    else
                    {
                        break;
                    }
                    if (error_times >= 5)
                    {
                        Display_info("擦除应答接收超时");
                        is_error = true;
                        break;
                    }
                    if (is_error)
                    {
                        break;
                    }
                }

                // Packets are sent only after a good erase. From here error_times is reused as the
                // retry count for the current packet.
                if (!is_error && error_times < 5)
                {
                    error_times = 0;
                    ProgressBox.UpdateMax(FirmwareList.Count);
                    while (CurrentPacket < FirmwareList.Count)
                    {
                        // The percentage uses integer division before each packet is sent, so
                        // packet 10 of 40 shows 25%. It never shows 100% inside this loop.
                        ProgressBox.UpdateProgress(1, $"正在更新第{i + 1}通道设备，目前进度" + (CurrentPacket * 100 / FirmwareList.Count).ToString() + "%...");
                        int num = 0;
                        while (true)
                        {
                            // Each try resends the whole packet and then polls up to 800 times
                            // with 1 ms pauses. An ack echoing command 0x06 advances CurrentPacket
                            // and resets the retry count, so every packet gets its own 5 tries.
                            GoUpdate();
                            byte[] receive_buff = new byte[50];//这里设置大一些，主要应对输出数据的函数
                            while (num < 800)
                            {
                                receive_buff = parent.GetReceived(1);
                                num++;
                                Thread.Sleep(1);
                                if (receive_buff == null) continue;
                                if (receive_buff[0] == 0xF5 && (receive_buff[1] == 0x81 || receive_buff[1] == 0x82) && receive_buff[3] == 0x06)     /*获取成功*/
                                {
                                    Array.Clear(receive_buff, 0, receive_buff.Length);
                                    CurrentPacket++;
                                    num = 0;
                                    error_times = 0;
                                    break;
                                }
                                else if (receive_buff[0] == 0xF5 && (receive_buff[1] & 0x40) == 0x40)   /*获取失败*/
                                {
                                    Display_info($"第{CurrentPacket + 1}包数据传输错误");
                                    is_error = true;
                                    break;
                                }
                                else
                                {
                                    // Replies of any other kind are cleared and ignored, so stray
                                    // frames only use up poll slots.
                                    Array.Clear(receive_buff, 0, receive_buff.Length);
                                }
                            }
                            if (num >= 800)
                            {
                                num = 0;
                                error_times++;
                            }
                            else
                            {
                                break;
                            }
                            if (error_times >= 5)   /*有一包发送5次错误即终止*/
                            {
                                Display_info($"第{CurrentPacket + 1}包数据传输错误5次，请重试");
                                break;
                            }
                            if (is_error)
                            {
                                break;
                            }
                        }
                        // Leaving the delegate here stops the transfer with CurrentPacket still
                        // pointing at the failed packet, so the end phase below is skipped.
                        if (is_error || error_times >= 5)
                        {
                            return;
                        }
                    }
                }
            }, "正在准备更新...");/*一包数据升级完成*/
            if (is_error || error_times >= 5)
            {
                return false;
            }
            else if (CurrentPacket == FirmwareList.Count && error_times < 5)  /*所有的包发送完成*/
            {
                // End phase: sends the check block built by GoEnd and polls up to 500 times for an
                // ack echoing command 0x07. Only non-null replies that match neither case cause a
                // 1 ms pause. A 0x40 error reply fails the channel at once, and 5 silent rounds
                // fail it as well.
                while (true)
                {

                    GoEnd();
                    byte[] end_buff = new byte[7];
                    int num = 0;
                    while (num < 500)
                    {
                        end_buff = parent.GetReceived(1);
                        num++;
                        if (end_buff != null)
                        {
                            if (end_buff[0] == 0xF5 && (end_buff[1] == 0x81 || end_buff[1] == 0x82) && end_buff[3] == 0x07)     /*校验成功*/
                            {
                                break;
                            }
                            else if (end_buff[0] == 0xF5 && (end_buff[1] & 0x40) == 0x40)   /*校验失败*/
                            {
                                Display_info("校验失败");
                                return false;
                            }
                            else
                            {
                                Thread.Sleep(1);
                                Array.Clear(end_buff, 0, end_buff.Length);
                            }
                        }
                    }
                    if (num >= 500)
                    {
                        num = 0;
                        error_times++;
                        if (error_times >= 5)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        break;
                    }
                }/*校验完成*/
                error_times = 0;
                return true;/*升级成功*/
            }
            else return false;/*升级失败*/
        }

        /// <summary>
        /// Sends packet CurrentPacket as a chain of 62-byte HID frames. The packet is a 9-byte
        /// header (0xF5, target byte, its complement, command 0x06, zero, then content length and
        /// packet number, both little-endian), followed by the content and a CRC-16 over header
        /// plus content. In each frame, bytes 0 to 59 carry data, byte 60 is the frame index with
        /// 0x80 set on the last frame, and byte 61 is the count of data bytes used. The method does
        /// nothing once every packet is sent.
        /// </summary>
        private void GoUpdate()
        {
            if (CurrentPacket < FirmwareList.Count)
            {
                byte[] Firmware_content = FirmwareList[CurrentPacket];
                // txpacket is never sent itself. It holds header and content side by side so the
                // CRC can cover them in one call.
                byte[] txpacket = new byte[Firmware_content.Length + 11];/*一包的大小*/
                byte[] finaldata = new byte[62];
                finaldata[0] = 0xF5;
                finaldata[1] = (byte)(0x20 | TargetType);
                finaldata[2] = (byte)~finaldata[1];
                finaldata[3] = 0x06;    /*command*/
                finaldata[4] = 0x00;    /*timestamp11.8*/
                finaldata[5] = (byte)(Firmware_content.Length & 0xFF);
                finaldata[6] = (byte)(Firmware_content.Length >> 8);
                finaldata[7] = (byte)(CurrentPacket & 0xFF);
                // Content length and packet number are both little-endian. For example, a
                // 1024-byte packet number 3 gives bytes 5..8 as 0x00, 0x04, 0x03, 0x00.
                finaldata[8] = (byte)(CurrentPacket >> 8);
                Buffer.BlockCopy(finaldata, 0, txpacket, 0, 9);
                Buffer.BlockCopy(Firmware_content, 0, txpacket, 9, Firmware_content.Length);
                // The CRC covers the buffer length minus 2, which is header plus content, e.g.
                // 1033 bytes for a 1024-byte packet.
                byte[] crc = CRC.Calculate16(txpacket, 0, txpacket.Length - 2);
                // 51 is 62 minus 11: the first frame's 9 header bytes leave 51 data bytes before
                // the marker bytes 60 and 61.
                if (Firmware_content.Length <= (62 - 11))   /*可以一包传送完*/
                {
                    #region
                    // A short packet, such as the tail of an image, uses two frames. The first
                    // holds header and content, with byte 61 set to content length plus 9. The
                    // second holds only the CRC and is marked 0x81, i.e. final frame with index 1.
                    Buffer.BlockCopy(Firmware_content, 0, finaldata, 9, Firmware_content.Length);
                    finaldata[61] = (byte)(Firmware_content.Length + 9);
                    finaldata[60] = 0;
                    offset_from_data += Firmware_content.Length;
                    // Frames go out one by one. The split path pauses 1 ms after each middle
                    // frame, but this short path does not.
                    parent.Hid.Send(finaldata, true);
                    Array.Clear(finaldata, 0, finaldata.Length);
                    finaldata[0] = crc[0];
                    finaldata[1] = crc[1];
                    finaldata[61] = 0x02;
                    finaldata[60] = 0x81;
                    parent.Hid.Send(finaldata, true);
                    #endregion
                }
                else                                        /*分包传送*/
                {
                    #region
                    // Traced for 1024 bytes: the first frame takes the header and content bytes
                    // 0..50. (1024-51)/60 then gives 16 full frames of 60 bytes, reaching offset
                    // 1011. The 13 bytes left go in the last frame together with the two CRC
                    // bytes, so byte 61 is 15 and byte 60 is 16 | 0x80.
                    Buffer.BlockCopy(Firmware_content, 0, finaldata, 9, 51);
                    finaldata[61] = 60;/*一包长度*/
                    finaldata[60] = 0;
                    offset_from_data += 51;
                    parent.Hid.Send(finaldata, true);
                    int data_packet = (Firmware_content.Length - 51) / 60;
                    int data_surplus = (Firmware_content.Length - 51) % 60;
                    Thread.Sleep(1);
                    for (int i = 1; i <= data_packet; i++)
                    {
                        Buffer.BlockCopy(Firmware_content, offset_from_data, finaldata, 0, 60);
                        finaldata[61] = 60;
                        finaldata[60] = (byte)i;
                        offset_from_data += 60;
                        parent.Hid.Send(finaldata, true);
                        Thread.Sleep(1);
                    }
                    // The final frame must hold the remainder plus 2 CRC bytes within bytes 0..59.
                    // A remainder of 59, the only value above 58, therefore gets its own frame,
                    // and the last frame then carries only the CRC. A 110-byte packet, for
                    // example, gives no full frames, a remainder of 59 sent as frame 1, and a
                    // final frame 1 | 0x80 with the CRC.
                    if (data_surplus > 58)
                    {
                        Buffer.BlockCopy(Firmware_content, offset_from_data, finaldata, 0, data_surplus);
                        finaldata[61] = (byte)data_surplus;
                        finaldata[60] = (byte)(++data_packet);
                        offset_from_data += data_surplus;
                        data_surplus = 0;
                        parent.Hid.Send(finaldata, true);
                        Thread.Sleep(1);
                    }
                    // Clearing keeps bytes from earlier frames out of the final frame's unused
                    // area.
                    Array.Clear(finaldata, 0, finaldata.Length);
                    Buffer.BlockCopy(Firmware_content, offset_from_data, finaldata, 0, data_surplus);
                    finaldata[data_surplus] = crc[0];
                    finaldata[data_surplus + 1] = crc[1];
                    finaldata[61] = (byte)(data_surplus + 2);
                    finaldata[60] = (byte)(data_packet | 0x80);
                    parent.Hid.Send(finaldata, true);
                    #endregion
                }
                // Reset so the next packet's frames are read from the start of that packet.
                offset_from_data = 0;
            }
        }
        /*点击checkbox改变*/
        private void CbCh_CheckedChanged(object sender, EventArgs e)
        {
            // The designer sets Tag to 0..7, so the box for channel N writes m_channels[N-1]. This
            // handler also fires when code sets Checked, as OnChannelChange and InitChannel do.
            CheckBox cb = sender as CheckBox;
            m_channels[Convert.ToInt32(cb.Tag)] = cb.Checked;
        }

        //固件按包长切割，然后进行发送
        private void DoSplit()
        {
            FirmwareList.Clear();
            // The list is rebuilt each time an update starts. With 1024-byte packets, a 2500-byte
            // image gives pieces of 1024, 1024 and 452 bytes.
            FirmwareList = SplitList(FirmwareBuf, PacketLength);
        }
        //切割，升级包用
        private List<byte[]> SplitList(byte[] superbyte, int size)
        {
            // Cuts superbyte into size-byte pieces plus one shorter tail. An empty array gives an
            // empty list, and a length that is an exact multiple gives no tail. size must be above
            // zero, since it is used as a divisor.
            List<byte[]> listImage = new List<byte[]>();
            int count = superbyte.Length;
            int arrayCount = count / size;
            int remainCount = (count % size);
            for (int i = 0; i < arrayCount; i++)
            {
                byte[] image = new byte[size];
                image = superbyte.Skip(size * i).Take(size).ToArray();
                listImage.Add(image);
            }
            if (remainCount != 0)
            {
                byte[] image = new byte[remainCount];
                image = superbyte.Skip(count - remainCount).Take(remainCount).ToArray();
                listImage.Add(image);
            }
            return listImage;
        }
        //扫描按钮事件
        private void BtnScan_Click(object sender, EventArgs e)
        {
            // The current isScan value is passed before it flips, so a click in the scan state
            // starts scanning and a click in the stop state stops it.
            parent.ScanChannel(isScan, true);
            begin_button = true;
            if (isScan == true)
            {
                isScan = false;
                // While scanning, update is disabled and the type, hardware and firmware boxes are
                // blanked, so only values reported by the new scan appear in them.
                BtnScan.Text = ("停止");
                BtnUpdate.Enabled = false;
                // Clears only the controller, hardware and firmware boxes. The UID boxes keep
                // their text until InitData or clear_menu runs.
                TbController1.Text = "";
                TbHardware1.Text = "";
                TbSoftware1.Text = "";
                TbController2.Text = "";
                TbHardware2.Text = "";
                TbSoftware2.Text = "";
                TbController3.Text = "";
                TbHardware3.Text = "";
                TbSoftware3.Text = "";
                TbController4.Text = "";
                TbHardware4.Text = "";
                TbSoftware4.Text = "";
                TbController5.Text = "";
                TbHardware5.Text = "";
                TbSoftware5.Text = "";
                TbController6.Text = "";
                TbHardware6.Text = "";
                TbSoftware6.Text = "";
                TbController7.Text = "";
                TbHardware7.Text = "";
                TbSoftware7.Text = "";
                TbController8.Text = "";
                TbHardware8.Text = "";
                TbSoftware8.Text = "";
            }
            else
            {
                isScan = true;
                BtnScan.Text = ("扫描");
                // When scanning stops, update is re-enabled only if more than 5 packets are
                // already loaded from an earlier load and a firmware version is selected.
                if (FirmwareList.Count > 5 && CbFirmware.SelectedIndex >= 0)
                {
                    BtnUpdate.Enabled = true;
                }
            }
        }

        public void OnChannelChange(object sender, EventArgs e)
        {
            // Marshals onto the UI thread, then applies the channel map, but only for events whose
            // level is false. Each box is both checked and enabled to match the map, so channels
            // reported absent cannot be selected.
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_OnChannelChange(OnChannelChange), new object[] { sender, e });
            }
            else
            {
                ChannelChangeEvent ev_ch = e as ChannelChangeEvent;
                if (ev_ch.level == false)
                {
                    CbCh1.Checked = ev_ch.Channels[0];
                    CbCh1.Enabled = ev_ch.Channels[0];
                    CbCh2.Checked = ev_ch.Channels[1];
                    CbCh2.Enabled = ev_ch.Channels[1];
                    CbCh3.Checked = ev_ch.Channels[2];
                    CbCh3.Enabled = ev_ch.Channels[2];
                    CbCh4.Checked = ev_ch.Channels[3];
                    CbCh4.Enabled = ev_ch.Channels[3];
                    CbCh5.Checked = ev_ch.Channels[4];
                    CbCh5.Enabled = ev_ch.Channels[4];
                    CbCh6.Checked = ev_ch.Channels[5];
                    CbCh6.Enabled = ev_ch.Channels[5];
                    CbCh7.Checked = ev_ch.Channels[6];
                    CbCh7.Enabled = ev_ch.Channels[6];
                    CbCh8.Checked = ev_ch.Channels[7];
                    CbCh8.Enabled = ev_ch.Channels[7];
                    real_channels[0] = ev_ch.Channel_num;
                    // m_channels now refers to the event's own Channels array, so later checkbox
                    // toggles write into that same array.
                    m_channels = ev_ch.Channels;
                }
            }
        }

        public void OnInfoChange(object sender, EventArgs e)
        {
            // Ignored while the view is hidden or disposed. Only level 3 is handled here: its info
            // is stored, the rows are cleared, and InitData refills them.
            if (Visible == true && this.IsDisposed == false)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Dele_OnInfoChange(OnInfoChange), new object[] { sender, e });
                }
                else
                {
                    InfoChangeEvent ev_Info = e as InfoChangeEvent;
                    if (ev_Info != null)
                    {
                        switch (ev_Info.which_level)
                        {
                            case 3:
                                escInfo = ev_Info.Info;
                                /*刷新设备信息*/
                                clear_menu();
                                InitData();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        delegate void Dele_InitData();
        delegate void Dele_OnChannelChange(object sender, EventArgs e);
        delegate void Dele_OnDeviceChange(object sender, EventArgs e);
        delegate void Dele_OnInfoChange(object sender, EventArgs e);

        string max_con;
        string max_har;
        string max_soft;
        /// <summary>
        /// Fills the eight rows from escInfo and then picks the upgrade target. Each escInfo array
        /// is read at indexes 0..7, so each must hold at least eight entries. Any exception is
        /// logged and ends the refresh early, and a null escInfo just clears the rows.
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
                    if (escInfo != null)
                    {
                        /*show the esc information in the textbox one by one*/
                        TbController1.Text = escInfo.Controller[0];
                        TbHardware1.Text = escInfo.Hardware[0];
                        // A firmware string that fails IsNumAndEnCh shows IMAGE-BREAK, unless the
                        // box was empty and the channel unchecked, in which case it stays empty.
                        // Because OnInfoChange clears the rows first, on that path the outcome
                        // depends only on the checkbox. UID boxes follow the same pattern with
                        // Unknown, and every channel repeats it.
                        if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[0]) == true)
                        {
                            TbSoftware1.Text = escInfo.Firmware[0];
                        }
                        else
                        {
                            if (TbSoftware1.Text == "" && CbCh1.Checked == true)
                            {
                                TbSoftware1.Text = "IMAGE-BREAK";
                            }
                            if (TbSoftware1.Text != "")
                            {
                                TbSoftware1.Text = "IMAGE-BREAK";
                            }
                        }
                        if (RegexUtils.IsNumAndEnCh(escInfo.Boot[0]) == true)
                        {
                            UIDBox1.Text = escInfo.Boot[0];
                        }
                        else
                        {
                            if (UIDBox1.Text == "" && CbCh1.Checked == true)
                            {
                                UIDBox1.Text = "Unknown";
                            }
                            if (UIDBox1.Text != "")
                            {
                                UIDBox1.Text = "Unknown";
                            }
                        }
                        // The UUID goes into its box unchecked and is not cleared by clear_menu.
                        RUIDBox1.Text = escInfo.UUID[0];
                        TbController2.Text = escInfo.Controller[1];
                        TbHardware2.Text = escInfo.Hardware[1];
                        if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[1]) == true)
                        {
                            TbSoftware2.Text = escInfo.Firmware[1];
                        }
                        else
                        {
                            if (TbSoftware2.Text == "" && CbCh2.Checked == true)
                            {
                                TbSoftware2.Text = "IMAGE-BREAK";
                            }
                            if (TbSoftware2.Text != "")
                            {
                                TbSoftware2.Text = "IMAGE-BREAK";
                            }
                        }
                        if (RegexUtils.IsNumAndEnCh(escInfo.Boot[1]) == true)
                        {
                            UIDBox2.Text = escInfo.Boot[1];
                        }
                        else
                        {
                            if (UIDBox2.Text == "" && CbCh2.Checked == true)
                            {
                                UIDBox2.Text = "Unknown";
                            }
                            if (UIDBox2.Text != "")
                            {
                                UIDBox2.Text = "Unknown";
                            }
                        }
                        RUIDBox2.Text = escInfo.UUID[1];
                        TbController3.Text = escInfo.Controller[2];
                        TbHardware3.Text = escInfo.Hardware[2];
                        if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[2]) == true)
                        {
                            TbSoftware3.Text = escInfo.Firmware[2];
                        }
                        else
                        {
                            if (TbSoftware3.Text == "" && CbCh3.Checked == true)
                            {
                                TbSoftware3.Text = "IMAGE-BREAK";
                            }
                            if (TbSoftware3.Text != "")
                            {
                                TbSoftware3.Text = "IMAGE-BREAK";
                            }
                        }
                        if (RegexUtils.IsNumAndEnCh(escInfo.Boot[2]) == true)
                        {
                            UIDBox3.Text = escInfo.Boot[2];
                        }
                        else
                        {
                            if (UIDBox3.Text == "" && CbCh3.Checked == true)
                            {
                                UIDBox3.Text = "Unknown";
                            }
                            if (UIDBox3.Text != "")
                            {
                                UIDBox3.Text = "Unknown";
                            }
                        }
                        RUIDBox3.Text = escInfo.UUID[2];
                        TbController4.Text = escInfo.Controller[3];
                        TbHardware4.Text = escInfo.Hardware[3];
                        if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[3]) == true)
                        {
                            TbSoftware4.Text = escInfo.Firmware[3];
                        }
                        else
                        {
                            if (TbSoftware4.Text == "" && CbCh4.Checked == true)
                            {
                                TbSoftware4.Text = "IMAGE-BREAK";
                            }
                            if (TbSoftware4.Text != "")
                            {
                                TbSoftware4.Text = "IMAGE-BREAK";
                            }
                        }
                        if (RegexUtils.IsNumAndEnCh(escInfo.Boot[3]) == true)
                        {
                            UIDBox4.Text = escInfo.Boot[3];
                        }
                        else
                        {
                            if (UIDBox4.Text == "" && CbCh4.Checked == true)
                            {
                                UIDBox4.Text = "Unknown";
                            }
                            if (UIDBox4.Text != "")
                            {
                                UIDBox4.Text = "Unknown";
                            }
                        }
                        RUIDBox4.Text = escInfo.UUID[3];
                        TbController5.Text = escInfo.Controller[4];
                        TbHardware5.Text = escInfo.Hardware[4];
                        if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[4]) == true)
                        {
                            TbSoftware5.Text = escInfo.Firmware[4];
                        }
                        else
                        {
                            if (TbSoftware5.Text == "" && CbCh5.Checked == true)
                            {
                                TbSoftware5.Text = "IMAGE-BREAK";
                            }
                            if (TbSoftware5.Text != "")
                            {
                                TbSoftware5.Text = "IMAGE-BREAK";
                            }
                        }
                        if (RegexUtils.IsNumAndEnCh(escInfo.Boot[4]) == true)
                        {
                            UIDBox5.Text = escInfo.Boot[4];
                        }
                        else
                        {
                            if (UIDBox5.Text == "" && CbCh5.Checked == true)
                            {
                                UIDBox5.Text = "Unknown";
                            }
                            if (UIDBox5.Text != "")
                            {
                                UIDBox5.Text = "Unknown";
                            }
                        }
                        RUIDBox5.Text = escInfo.UUID[4];
                        TbController6.Text = escInfo.Controller[5];
                        TbHardware6.Text = escInfo.Hardware[5];
                        if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[5]) == true)
                        {
                            TbSoftware6.Text = escInfo.Firmware[5];
                        }
                        else
                        {
                            if (TbSoftware6.Text == "" && CbCh6.Checked == true)
                            {
                                TbSoftware6.Text = "IMAGE-BREAK";
                            }
                            if (TbSoftware6.Text != "")
                            {
                                TbSoftware6.Text = "IMAGE-BREAK";
                            }
                        }
                        if (RegexUtils.IsNumAndEnCh(escInfo.Boot[5]) == true)
                        {
                            UIDBox6.Text = escInfo.Boot[5];
                        }
                        else
                        {
                            if (UIDBox6.Text == "" && CbCh6.Checked == true)
                            {
                                UIDBox6.Text = "Unknown";
                            }
                            if (UIDBox6.Text != "")
                            {
                                UIDBox6.Text = "Unknown";
                            }
                        }
                        RUIDBox6.Text = escInfo.UUID[5];
                        TbController7.Text = escInfo.Controller[6];
                        TbHardware7.Text = escInfo.Hardware[6];
                        if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[6]) == true)
                        {
                            TbSoftware7.Text = escInfo.Firmware[6];
                        }
                        else
                        {
                            if (TbSoftware7.Text == "" && CbCh7.Checked == true)
                            {
                                TbSoftware7.Text = "IMAGE-BREAK";
                            }
                            if (TbSoftware7.Text != "")
                            {
                                TbSoftware7.Text = "IMAGE-BREAK";
                            }
                        }
                        if (RegexUtils.IsNumAndEnCh(escInfo.Boot[6]) == true)
                        {
                            UIDBox7.Text = escInfo.Boot[6];
                        }
                        else
                        {
                            if (UIDBox7.Text == "" && CbCh7.Checked == true)
                            {
                                UIDBox7.Text = "Unknown";
                            }
                            if (UIDBox7.Text != "")
                            {
                                UIDBox7.Text = "Unknown";
                            }
                        }
                        RUIDBox7.Text = escInfo.UUID[6];
                        TbController8.Text = escInfo.Controller[7];
                        TbHardware8.Text = escInfo.Hardware[7];
                        if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[7]) == true)
                        {
                            TbSoftware8.Text = escInfo.Firmware[7];
                        }
                        else
                        {
                            if (TbSoftware8.Text == "" && CbCh8.Checked == true)
                            {
                                TbSoftware8.Text = "IMAGE-BREAK";
                            }
                            if (TbSoftware8.Text != "")
                            {
                                TbSoftware8.Text = "IMAGE-BREAK";
                            }
                        }
                        if (RegexUtils.IsNumAndEnCh(escInfo.Boot[7]) == true)
                        {
                            UIDBox8.Text = escInfo.Boot[7];
                        }
                        else
                        {
                            if (UIDBox8.Text == "" && CbCh8.Checked == true)
                            {
                                UIDBox8.Text = "Unknown";
                            }
                            if (UIDBox8.Text != "")
                            {
                                UIDBox8.Text = "Unknown";
                            }
                        }
                        RUIDBox8.Text = escInfo.UUID[7];
                        /*升级版本控制，取得最大版本并且筛选*/
                        for (int lp = 0; lp < 8; lp++)
                        {
                            Controller_group[lp] = escInfo.Controller[lp];
                        }
                        for (int lp = 0; lp < 8; lp++)
                        {
                            TbHardware_group[lp] = escInfo.Hardware[lp];
                        }
                        // Firmware entries are taken from the boxes, not from escInfo, so a failed
                        // check shows up here as IMAGE-BREAK or an empty string.
                        TbSoftware_group[0] = TbSoftware1.Text;
                        TbSoftware_group[1] = TbSoftware2.Text;
                        TbSoftware_group[2] = TbSoftware3.Text;
                        TbSoftware_group[3] = TbSoftware4.Text;
                        TbSoftware_group[4] = TbSoftware5.Text;
                        TbSoftware_group[5] = TbSoftware6.Text;
                        TbSoftware_group[6] = TbSoftware7.Text;
                        TbSoftware_group[7] = TbSoftware8.Text;
                        int[] arr = new[] { 0, 0, 0, 0, 0, 0, 0, 0 };
                        bool is_same = true;
                        bool[] con_har_bl = new bool[2] { false, false };
                        int num_con = 0;
                        int num_soft = 0;
                        for (int i = 0; i < 8; i++)
                        {
                            soft_group[i] = TbSoftware_group[i];
                        }
                        // arr[i] counts how many channels share channel i's controller string;
                        // empty strings are not counted. arr.Max() is the size of the largest
                        // group. For example, controllers A, A, B, A and four empty give 3, 3, 1,
                        // 3, 0, 0, 0, 0: channel 3 is reported and num_con becomes 0, the first
                        // channel in a largest group. On a tie such as A, A, B, B, no channel is
                        // reported and the first tied group wins.
                        for (int i = 0; i < arr.Length; i++)/*控制器是不是一样*/
                        {
                            for (int j = 0; j < arr.Length; j++)
                            {
                                if ((Controller_group[i] == Controller_group[j]) && (Controller_group[i] != ""))
                                {
                                    arr[i]++;
                                }
                            }
                        }
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if ((arr[i] != arr.Max()) && (Controller_group[i] != ""))
                            {
                                Display_info($"第{i + 1}通道设备类型和其他不同");
                            }
                            else if (Controller_group[i] != "")
                            {
                                if (con_har_bl[0] == false)
                                {
                                    num_con = i;        /*控制器下标*/
                                    con_har_bl[0] = true;
                                }
                            }
                        }
                        Array.Clear(arr, 0, 8);
                        // Same count for hardware; num_soft receives the index of the first
                        // channel in a largest hardware group.
                        for (int i = 0; i < arr.Length; i++)/*硬件版本是不是一样*/
                        {
                            for (int j = 0; j < arr.Length; j++)
                            {
                                if ((TbHardware_group[i] == TbHardware_group[j]) && (TbHardware_group[i] != ""))
                                {
                                    arr[i]++;
                                }
                            }
                        }
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if ((arr[i] != arr.Max()) && (TbHardware_group[i] != ""))
                            {
                                Display_info($"第{i + 1}通道硬件版本和其他不同");
                            }
                            else if (TbHardware_group[i] != "")
                            {
                                if (con_har_bl[1] == false)
                                {
                                    num_soft = i;/*硬件下标*/
                                    con_har_bl[1] = true;
                                }
                            }
                        }
                        Array.Clear(arr, 0, 8);
                        // Firmware texts are only compared and reported; they do not affect which
                        // channel becomes the target.
                        for (int i = 0; i < arr.Length; i++)/*软件版本不相同*/
                        {
                            for (int j = 0; j < arr.Length; j++)
                            {
                                if ((TbSoftware_group[i] == TbSoftware_group[j]))
                                {
                                    if (TbSoftware_group[i] != "")/*做多是一样的*/
                                    {
                                        arr[i]++;
                                    }
                                }
                            }
                        }
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if ((arr[i] != arr.Max()) && (TbSoftware_group[i] != ""))
                            {
                                Display_info($"第{i + 1}通道软件版本和其他不同");
                            }
                        }
                        // When any channel has a controller string, the target's controller,
                        // hardware and firmware all come from index num_con, so num_soft plays no
                        // part in this branch. BtnStart_Click later matches channels against
                        // max_con and max_har, and Get_update_data uses them for its database
                        // lookup.
                        if (con_har_bl[0] == true)
                        {
                            max_con = Controller_group[num_con];
                            max_har = TbHardware_group[num_con];
                            max_soft = TbSoftware_group[num_con];
                            textBox1.Text = max_con + "  、  " + max_har;
                            // The parent supplies the versions offered for this controller,
                            // hardware and current firmware. The list is bound to the combo, and
                            // if it is empty the method returns before selecting an entry or
                            // enabling update.
                            List<string> str = parent.GetFirmwareList(Controller_group[num_con], TbHardware_group[num_con], TbSoftware_group[num_con]);
                            Log.Debug("FirmwareList" + "    " + "Controller: " + Controller_group[num_con] + " " + "Hardware: " + TbHardware_group[num_con] + " " + "Firmware: " + TbSoftware_group[num_con]);

                            CbFirmware.DataSource = str;
                            if (str.Count == 0)
                            {
                                Log.Debug("无获取到固件列表");
                                return;
                            }
                            CbFirmware.Text = str.First();
                            BtnUpdate.Enabled = true;
                            num_con = 0;
                        }
                        else if (con_har_bl[1] == true)
                        {
                            // Reached only when every controller string is empty but some hardware
                            // string is not; the same steps then use the first hardware-majority
                            // channel.
                            max_con = Controller_group[num_soft];
                            max_har = TbHardware_group[num_soft];
                            max_soft = TbSoftware_group[num_soft];
                            textBox1.Text = max_con + "  、  " + max_har;
                            List<string> str = parent.GetFirmwareList(Controller_group[num_soft], TbHardware_group[num_soft], TbSoftware_group[num_soft]);
                            Log.Debug("FirmwareList" + "    " + "Controller: " + Controller_group[num_soft] + " " + "Hardware: " + TbHardware_group[num_soft] + " " + "Firmware: " + TbSoftware_group[num_soft]);

                            CbFirmware.DataSource = str;
                            if (str.Count == 0)
                            {
                                Log.Debug("无获取到固件列表");
                                return;
                            }
                            CbFirmware.Text = str.First();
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
        }
        /// <summary>
        /// Blanks the controller, hardware, firmware and UID boxes of all eight rows and unbinds
        /// the firmware combo; the RUID boxes and textBox1 keep their text. It touches controls
        /// directly, so callers must be on the UI thread, as OnInfoChange, InitData and
        /// change_mode_fun are when they call it.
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
        /// Unchecks and disables all eight boxes. Each box that was checked raises CheckedChanged,
        /// which writes false into m_channels.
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
        /// 事件处理函数，联动选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        delegate void change_mode(object sender, EventArgs e);
        /// <summary>
        /// Marshals to the UI thread. A clearescinfoEvent with flag true wipes the rows and channel
        /// boxes; other events are ignored.
        /// </summary>
        public void change_mode_fun(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new change_mode(change_mode_fun), new object[] { sender, e });
            }
            else
            {
                clearescinfoEvent ev_ch_m = e as clearescinfoEvent;
                if (ev_ch_m != null)
                {
                    if (ev_ch_m.flag == true)
                    {
                        clear_menu();
                        InitChannel();
                    }
                }
            }
        }
        /// <summary>
        /// 向更新状态窗口发送信息
        /// </summary>
        /// <param name="timebuf"></param>
        public void Display_info(string timebuf)
        {
            // Does nothing when nobody has subscribed. The constructor subscribes the firmware
            // window's OnUpdateChange, which receives every message text sent here.
            UpdateEvent?.Invoke(this, new UpdateMsgChangeEvent() { Msg = timebuf });
        }
        /// <summary>
        ///锁定其他模式
        /// </summary>
        public void Lock_other_mode(bool norder)
        {
            // Passes this mode's constant and the order flag: true when an update starts, false
            // when it ends.
            LockEvent?.Invoke(this, new modelockevent() { now_mode = Constant.MODE_UART_FAST_UPGRADE, order = norder });
        }

        /// <summary>
        /// Builds a 7-byte erase frame: 0xF5, 0x00 | TargetType, its complement, command 0x03, a
        /// zero byte, and a CRC-16 over the first five bytes. Unlike the data frames, it does not
        /// use the 62-byte layout with markers in bytes 60 and 61.
        /// </summary>
        private void GoClearFlash()
        {
            ResultType = 3; /*等待清除提示*/
            byte[] finaldata = new byte[7];
            finaldata[0] = 0xF5;
            finaldata[1] = (byte)(0x00 | TargetType);
            finaldata[2] = (byte)~finaldata[1];
            finaldata[3] = 0x03;    /*command*/
            finaldata[4] = 0x00;    /*timestamp11.8*/
            byte[] temp = CRC.Calculate16(finaldata, 0, finaldata.Length - 2);
            finaldata[5] = temp[0];
            finaldata[6] = temp[1];
            parent.Hid.Send(finaldata, false);
        }
        /// <summary>
        /// Builds the check block as one 62-byte frame: a header with command 0x07, length 16 in
        /// bytes 5 and 6 and packet number 0, then the last 16 bytes of FirmwareBuf at 9..24. The
        /// CRC covers bytes 0..24 and sits at 25 and 26. Byte 61 therefore counts 27 used bytes,
        /// and byte 60 is 0x80, a single final frame.
        /// </summary>
        private void GoEnd()
        {
            byte[] finaldata = new byte[62];
            finaldata[0] = 0xF5;
            finaldata[1] = (byte)(0x20 | TargetType);
            finaldata[2] = (byte)~finaldata[1];
            finaldata[3] = 0x07; ;    /*command*/
            finaldata[4] = 0x00;
            finaldata[5] = 0x10;
            finaldata[6] = 0x00;
            int num = 0;
            finaldata[7] = (byte)(num & 0xFF);
            finaldata[8] = (byte)(num >> 8);
            Buffer.BlockCopy(FirmwareBuf, FirmwareBuf.Length - 16, finaldata, 9, 16);
            byte[] crc = CRC.Calculate16(finaldata, 0, 25);
            finaldata[25] = crc[0];
            finaldata[26] = crc[1];
            finaldata[60] = 0x80;
            finaldata[61] = 0x1B;   /*check*/
            parent.Hid.Send(finaldata, false);
        }

        /*ResetFPCR*/
        internal void ResetFPCR()
        {
            // Sets the floating-point control word to a fixed value and mask through _controlfp;
            // Get_update_data calls it straight after the native loader.
            _controlfp(589855, 0xfffff);
        }
        /// <summary>
        /// 获取当前固件版本
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool Get_update_data(string version)
        {
            // Looks up the record for max_con, max_har and version, has the native loader produce
            // the image, and builds FirmwareBuf from the files it reads back. It returns true only
            // on loader result 6. InitData must have run first, since max_con also selects the
            // database through Tools.GetConnStr.
            List<string> name = new List<string>();
            SQLiteHelper sqLiteHelper = new SQLiteHelper(Tools.GetConnStr(max_con));
            // Matches c.title to max_con, b.name to max_har and a.version to the chosen version.
            DataTable dataTable = sqLiteHelper.GetTable("software a left join controller b on a.controller_key=b.key left join splash c on b.splash_key=c.key",
                new string[] { "*" }, new string[] { "c.title", "b.name", "a.version" }, new string[] { "=", "=", "=" },
                new string[] { max_con, max_har, version });
            byte[] Buf1 = null;
            byte[] app_byte = null;
            byte[] bt = null;
            if (dataTable.Rows.Count > 0)
            {
                // Column 10 of the first matching row is the key blob, and column 1 is the string
                // passed to the loader as db_path with is_path false; bt is a one-byte buffer.
                byte[] bt1 = (byte[])dataTable.Rows[0][10];
                try
                {
                    bt = new byte[1];
                    var result = GetFirmwares((string)dataTable.Rows[0][1], false, bt1.Length, bt, bt1);
                    ResetFPCR();


                    // On success, link.bin and app.bin are read back from the process's current
                    // directory.
                    if (result == 6)
                    {
                        string Buf1path = Environment.CurrentDirectory + "/link.bin";
                        Buf1 = parent.Read(Buf1path);

                        string app_bytepath = Environment.CurrentDirectory + "/app.bin";
                        app_byte = parent.Read(app_bytepath);
                        int j = 0;
                        // Checks the first ten bytes of link.bin. If any is non-zero, FirmwareBuf
                        // is link.bin followed by app.bin. If all ten are zero, link.bin is
                        // dropped and app.bin loses its last 17 bytes, e.g. 40017 bytes become
                        // 40000. Files shorter than ten or 17 bytes make these steps throw, which
                        // the catch below turns into the not-found message.
                        while (j < 10)
                        {
                            if (Buf1[j] != 0)
                            {
                                break;
                            }
                            j++;
                        }
                        if (j < 10)
                        {
                            FirmwareBuf = new byte[app_byte.Length + Buf1.Length];
                            Array.Copy(Buf1, 0, FirmwareBuf, 0, Buf1.Length);
                            Array.Copy(app_byte, 0, FirmwareBuf, Buf1.Length, app_byte.Length);
                        }
                        else
                        {
                            FirmwareBuf = new byte[app_byte.Length - 17];
                            Array.Copy(app_byte, 0, FirmwareBuf, 0, app_byte.Length - 17);
                        }
                        return true;
                    }
                    else
                    {
                        switch (result)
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
                }
                catch (System.Exception)
                {
                }
            }
            // Reached when no row matches or when the try block throws; both cases end with the
            // same not-found message and false.
            Display_info("固件读取失败 : 无此固件");
            return false;
        }
        public void OnDeviceChange(object sender, EventArgs e)
        {
            // Ignored while hidden or disposed. The scan button follows the connection state. A
            // disconnect after a scan began resets the button to its scan state and tells the
            // parent to stop scanning, so the next click starts a fresh scan.
            if (Visible == true && this.IsDisposed == false)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Dele_OnDeviceChange(OnDeviceChange), new object[] { sender, e });
                }
                else
                {
                    DeviceChangeEvent ev_ch = e as DeviceChangeEvent;
                    BtnScan.Enabled = ev_ch.IsConnected;
                    if (ev_ch.IsConnected == false && begin_button == true)
                    {
                        begin_button = false;
                        isScan = true;
                        BtnScan.Text = ("扫描");
                        parent.ScanChannel(false, true);
                    }
                }
            }
        }
    }
}
