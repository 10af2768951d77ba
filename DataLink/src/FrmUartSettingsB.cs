/*
 * Serves as a per-channel parameter page for a serially connected device. On load it builds one
 * editor control for each entry of an AES-encrypted JSON config. The Read and Write buttons send
 * framed byte requests through ParameterEvent, and replies come back through OnParameterChange,
 * which copies the register block into DefaultBuf and hands each editor its two-byte slice by
 * Address. Write does the reverse, packing editor values into DefaultBuf before framing, so a read
 * must succeed first: only that fills DefaultBuf and enables BtnWrite. The fail counter and isOld
 * flag link both paths, retrying one failure with the alternate CRC routine and keeping that mode
 * when a read succeeds on the retry.
 */
using log4net;
using MetroFramework;
using MetroFramework.Forms;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DataLink
{
    public partial class FrmUartSettingsB : Form
    {
        /// <summary>
        /// Both arguments are cast directly, so passing forms of other types throws
        /// InvalidCastException here. ConnectEvent and ParameterEvent are wired to the main form's
        /// handlers, and the serial form's This_OnOffB event drives BtnOnOff_Click.
        /// </summary>
        public FrmUartSettingsB(Form form1, Form form2)
        {
            InitializeComponent();
            MainParent = (FrmMain)form1;
            ConnectEvent += MainParent.OnConnectedChange;
            ParameterEvent += MainParent.SendChannelCommands;
            SecondParent = (FrmSerial)form2;
            SecondParent.This_OnOffB += BtnOnOff_Click;
        }
        #region 变量
        /// <summary>
        /// Shared logger for all instances, looked up by name.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");
        /// <summary>
        /// Receives connection and parameter requests and is enabled, disabled and reset by this
        /// page.
        /// </summary>
        private readonly FrmMain MainParent;
        /// <summary>
        /// Holds the port, baud and open state plus the buttons that DoClose and BtnOnOff_Click
        /// toggle.
        /// </summary>
        private readonly FrmSerial SecondParent;

        /// <summary>
        /// Raised by Read and Write with a 48-byte padded frame; its subscriber is
        /// MainParent.SendChannelCommands.
        /// </summary>
        private event EventHandler ParameterEvent;
        private event EventHandler ConnectEvent;

        /// <summary>
        /// Parsed config; stays null when the file is missing or decoding fails, in which case no
        /// editors are created.
        /// </summary>
        private ParameterTwo cfg = null;

        private bool isConnected = false;
        /// <summary>
        /// Channel number 1 to 8 taken from the selected radio button and sent with every frame.
        /// </summary>
        private int NowChannel = 1;

        /// <summary>
        /// Register image for the selected channel, two bytes per address, filled by a successful
        /// reply and rewritten by Write before sending.
        /// </summary>
        private byte[] DefaultBuf = null;
        /// <summary>
        /// After load this is the highest Address plus one, the number of two-byte registers
        /// requested and written; e.g. addresses 0 to 9 give 10, which makes a 20-byte block.
        /// </summary>
        private int IrCount = 0;

        /// <summary>
        /// Tells OnParameterChange whether the pending reply answers a Read or a Write, which picks
        /// the retry path and the message.
        /// </summary>
        private bool isRead = false;
        /// <summary>
        /// Counts failed attempts for the current button press; 1 means the retry with the
        /// alternate CRC mode is in progress, 2 ends the attempts.
        /// </summary>
        private int fail = 0;
        /// <summary>
        /// Set when a read succeeded only on the retry; it makes writes use CRC mode 1, changes how
        /// replies are parsed and keeps Write from touching TypeRadio editors after the second
        /// control.
        /// </summary>
        private bool isOld = false;
        #endregion

        #region 界面事件
        /// <summary>
        /// 读取配置文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmUartSettings_Load(object sender, EventArgs e)
        {
            Log.Debug("FrmUartSettingsB Load");
            // Editors are built only while cfg is still null, so a later Load does not add
            // duplicate controls.
            if (cfg == null)
            {
                try
                {
                    if (File.Exists("UART_D.DAT"))
                    {
                        Stream stream = Tools.FileToStream("UART_D.DAT");
                        byte[] buffer = Tools.StreamToBytes(stream);
                        // The file holds AES-encrypted UTF-8 JSON; decryption and deserialization
                        // errors reach the catch below and are only logged.
                        byte[] decryptBytes = AESHelper.AESDecryptBytes(buffer, Constant.AES_KEY, Constant.AES_VECTOR);
                        string Restr = Encoding.UTF8.GetString(decryptBytes);
                        cfg = JsonConvert.DeserializeObject<ParameterTwo>(Restr);
                    }
                    else
                    {
                        Log.Error("配置文件不存在");
                    }
                    if (cfg != null)
                    {
                        // Controls are added in config order, and Write relies on that order when
                        // it skips TypeRadio editors by index.
                        for (int i = 0; i < cfg.Parameter.Count; i++)
                        {
                            // Tracks the largest address so that the register count covers every
                            // editor.
                            if (cfg.Parameter[i].Address > IrCount)
                            {
                                IrCount = cfg.Parameter[i].Address;
                            }
                            switch (cfg.Parameter[i].Type)
                            {
                                // Type 1 becomes a named TypeRadio with its value and text
                                // choices; every other type becomes a TypeColor with no name.
                                case 1:
                                    {
                                        TypeRadio typeBit = new TypeRadio
                                        {
                                            ItemName = cfg.Parameter[i].Name,
                                            Address = cfg.Parameter[i].Address,
                                            Bytes = cfg.Parameter[i].Bytes,
                                            Values = cfg.Parameter[i].Values,
                                            Texts = cfg.Parameter[i].Texts
                                        };
                                        FlowPanel.Controls.Add(typeBit);
                                        continue;
                                    }
                                default:
                                    {
                                        TypeColor typeColor = new TypeColor
                                        {
                                            Address = cfg.Parameter[i].Address,
                                            Bytes = cfg.Parameter[i].Bytes,
                                            Values = cfg.Parameter[i].Values
                                        };
                                        FlowPanel.Controls.Add(typeColor);
                                        continue;
                                    }
                            }
                        }
                        // Turns the highest address into a count, e.g. a highest address of 9
                        // gives 10 registers.
                        IrCount += 1;
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                }
            }
        }
        /// <summary>
        /// 收到反馈时，启用或禁用接收数据按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnInfoChange(object sender, EventArgs e)
        {
            // Calls that arrive after the page is hidden or disposed are dropped.
            if (Visible && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    // Re-enters on the UI thread, because the event may be raised from the
                    // communication thread.
                    Invoke(new Dele_OnInfoChange(OnInfoChange), new object[] { sender, e });
                }
                else
                {
                    // Only the exact InfoChangeEvent type is handled; derived types are ignored.
                    if (e.GetType() == typeof(InfoChangeEvent))
                    {
                        InfoChangeEvent evt = (InfoChangeEvent)e;
                        isConnected = evt != null && evt.Info != null ? true : false;
                        isConnected = true;
                        // Read becomes available while Write stays off until a read has filled
                        // DefaultBuf.
                        if (!isConnected)
                        {
                            BtnRead.Enabled = false;
                            BtnWrite.Enabled = false;
                        }
                        else
                        {
                            BtnRead.Enabled = true;
                            BtnWrite.Enabled = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 连接状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnConnectedChange(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                // The cast throws if the event is not a ConnectedChangeEvent.
                ConnectedChangeEvent evt = (ConnectedChangeEvent)e;
                // A null IsOpen with IsError set means opening failed; true means the port is
                // working; false means it closed. Both failure and close restore the controls.
                if (!evt.IsOpen.HasValue)
                {
                    if (evt.IsError) //打开失败
                    {
                        DoClose();
                        MsgBox.Show(MainParent, evt.Msg, "串口打开失败");
                    }
                }
                else
                {
                    if (evt.IsOpen.Value)
                    {
                        Log.Debug("串口工作正式开始");
                    }
                    else
                    {
                        DoClose();
                    }
                }
            }
        }
        /// <summary>
        /// 重置状态
        /// </summary>
        private void DoClose()
        {
            MainParent.TbConnectEnabled = true;
            MainParent.SetMenuEnabled(Name, true);
            SecondParent.LoadEnabled = true;
            SecondParent.ResetEnabled = true;
            SecondParent.SaveEnabled = true;
            SecondParent.OnOffText = "打开";
            SecondParent.CbBaudsEnabled = true;
            SecondParent.CbSerialsEnabled = true;
            SecondParent.IsOpen = false;
        }
        /// <summary>
        /// 收到数据表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnParameterChange(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    Invoke(new Dele_OnParameterChange(OnParameterChange), new object[] { sender, e });
                }
                else
                {
                    // The reply is a frame that starts with 0x01 0x17; SingleBool must be set and
                    // Bytes non-null, otherwise it counts as a failure.
                    ParameterChangeEvent evt = e as ParameterChangeEvent;
                    bool isS = evt.SingleBool;
                    if (evt.Bytes != null && isS)//SingleBool有效
                    {
                        Log.Debug("SingleBool:" + Converter.ToHexString(evt.Bytes, false));
                        if (evt.Bytes[0] == 0x01 && evt.Bytes[1] == 0x17)
                        {
                            // In the default mode, byte 2 being anything other than 0x16 means
                            // byte 3 is a start register and byte 4 a byte count. Otherwise byte 2
                            // itself is the byte count and data starts at byte 3.
                            if (!isOld && evt.Bytes[2] != 0x16)
                            {
                                // A reply starting at register 0 whose count equals the whole
                                // block, e.g. 20 bytes for IrCount 10, replaces DefaultBuf. Any
                                // other reply is patched into the existing buffer at start
                                // register times two.
                                if (evt.Bytes[3] == 0x00 && evt.Bytes[4] == (IrCount * 2))
                                {
                                    DefaultBuf = new byte[evt.Bytes[4]];
                                    Buffer.BlockCopy(evt.Bytes, 5, DefaultBuf, evt.Bytes[3], DefaultBuf.Length);
                                }
                                else
                                {
                                    // This path needs DefaultBuf to exist already; while it is
                                    // still null the copy throws.
                                    Buffer.BlockCopy(evt.Bytes, 5, DefaultBuf, Convert.ToInt32(evt.Bytes[3]) * 2, Convert.ToInt32(evt.Bytes[4]));
                                }
                            }
                            else
                            {
                                DefaultBuf = new byte[evt.Bytes[2]];
                                Buffer.BlockCopy(evt.Bytes, 3, DefaultBuf, 0, DefaultBuf.Length);
                                // A payload shorter than one register is treated as a device that
                                // does not support this setting, and Write stays disabled.
                                if (evt.Bytes[2] < 2)
                                {
                                    MsgBox.Show(MainParent, "此电调不支持串口调参", "温馨提示");
                                    BtnWrite.Enabled = false;
                                    return;
                                }
                            }
                            // Each editor reads the big-endian register at Address times two. For
                            // example, bytes 0x01 0x2C at address 3 sit at offsets 6 and 7 and
                            // give 300 for a TypeRadio; a TypeColor gets the raw two bytes.
                            for (int i = 0; i < FlowPanel.Controls.Count; i++)
                            {
                                if (FlowPanel.Controls[i].GetType() == typeof(TypeColor))
                                {
                                    TypeColor type = FlowPanel.Controls[i] as TypeColor;
                                    byte[] bytes = new byte[2];
                                    Buffer.BlockCopy(DefaultBuf, Convert.ToInt32(type.Address) * 2, bytes, 0, 2);
                                    type.RealValue = bytes;
                                }
                                else if (FlowPanel.Controls[i].GetType() == typeof(TypeRadio))
                                {
                                    TypeRadio type = FlowPanel.Controls[i] as TypeRadio;
                                    byte[] bytes = new byte[2];
                                    Buffer.BlockCopy(DefaultBuf, Convert.ToInt32(type.Address) * 2, bytes, 0, 2);
                                    int rv = ((bytes[0] & 0xFF) << 8) | (bytes[1] & 0xFF);
                                    type.RealValue = rv;
                                }
                            }
                            // A read success enables Write and fixes the CRC mode: success on the
                            // retry sets isOld, and success on the first try clears it.
                            if (isRead)
                            {
                                if (fail == 1)
                                {
                                    isOld = true;
                                }
                                else
                                {
                                    isOld = false;
                                }
                                BtnWrite.Enabled = true;
                                MsgBox.Show(MainParent, "读取完成", "温馨提示");
                            }
                            else
                            {
                                MsgBox.Show(MainParent, "写入并读取完成", "温馨提示");
                            }
                        }
                        else
                        {
                            // The first failure resends once with fail as the CRC mode, i.e. mode
                            // 1. The second failure gives up with a message.
                            if (isRead)
                            {
                                fail++;
                                if (fail < 2)
                                {
                                    Read(fail);
                                }
                                else
                                {
                                    MsgBox.Show(MainParent, "读取失败", "温馨提示");
                                }
                            }
                            else
                            {
                                fail++;
                                if (fail < 2)
                                {
                                    Write(fail);
                                }
                                else
                                {
                                    MsgBox.Show(MainParent, "写入失败", "温馨提示");
                                }
                            }
                        }
                    }
                    else
                    {
                        // A missing or invalid reply follows the same single-retry rule as a wrong
                        // header.
                        if (isRead)
                        {
                            fail++;
                            if (fail < 2)
                            {
                                Read(fail);
                            }
                            else
                            {
                                MsgBox.Show(MainParent, "读取失败", "温馨提示");
                            }
                        }
                        else
                        {
                            fail++;
                            if (fail < 2)
                            {
                                Write(fail);
                            }
                            else
                            {
                                MsgBox.Show(MainParent, "写入失败", "温馨提示");
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 设置窗体状态
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="status"></param>
        private void SetEnabled(Object obj, bool status)
        {
            // When obj is null the whole form is toggled. Otherwise only an exact Button or
            // TypeBit is changed, and other types are left alone.
            if (Visible && !IsDisposed)
            {
                if (InvokeRequired)
                {
                    Invoke(new Dele_SetEnabled(SetEnabled), new object[] { obj, status });
                }
                else
                {
                    try
                    {
                        if (obj != null)
                        {
                            if (obj.GetType() == typeof(Button))
                            {
                                Button btn = obj as Button;
                                btn.Enabled = status;
                            }
                            else if (obj.GetType() == typeof(TypeBit))
                            {
                                TypeBit typeBit = obj as TypeBit;
                                typeBit.Enabled = status;
                            }
                        }
                        else
                        {
                            Enabled = status;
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
        /// 打开或关闭串口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOnOff_Click(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                // Opening locks the port choices and sends Port, the parsed BaudB value and serial
                // mode. Closing sends IsOpen false, and OnConnectedChange then runs DoClose.
                if (SecondParent.IsOpen == false)
                {
                    SecondParent.IsOpen = true;
                    // The variable holds the baud rate despite its name.
                    int port = Convert.ToInt32(SecondParent.BaudB);
                    MainParent.TbConnectEnabled = false;
                    SecondParent.LoadEnabled = false;
                    SecondParent.ResetEnabled = false;
                    SecondParent.SaveEnabled = true;
                    SecondParent.OnOffText = "关闭";
                    SecondParent.CbBaudsEnabled = false;
                    SecondParent.CbSerialsEnabled = false;
                    ConnectEvent(this, new ConnectedChangeEvent
                    {
                        Port = SecondParent.PortB,
                        Baud = port,
                        Mode = Constant.MODE_SERIAL
                    });
                }
                else
                {
                    ConnectEvent(this, new ConnectedChangeEvent
                    {
                        IsOpen = false
                    });
                }
            }
        }
        /// <summary>
        /// 切换通道组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BcbSM_Checked(object sender, EventArgs e)
        {
            RbCh4.Enabled = false;
            RbCh5.Enabled = false;
            RbCh6.Enabled = false;
            RbCh7.Enabled = false;
        }
        /// <summary>
        /// 切换通道组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BcbSM_Unchecked(object sender, EventArgs e)
        {
            RbCh4.Enabled = true;
            RbCh5.Enabled = true;
            RbCh6.Enabled = true;
            RbCh7.Enabled = true;
        }

        /// <summary>
        /// CheckedChanged fires for both the button losing and the one gaining the check, so only
        /// the checked one is processed.
        /// </summary>
        private void Channel_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton.Checked)
            {
                if (BtnWrite != null)
                {
                    // Data read for one channel must not be written to another, so Write stays off
                    // until a read on the new channel succeeds.
                    BtnWrite.Enabled = false;
                }
                // The channel is taken from the button text, so any other label falls back to
                // channel 1.
                switch (radioButton.Text)
                {
                    case "通道1":
                        {
                            NowChannel = 1;
                            break;
                        }
                    case "通道2":
                        {
                            NowChannel = 2;
                            break;
                        }
                    case "通道3":
                        {
                            NowChannel = 3;
                            break;
                        }
                    case "通道4":
                        {
                            NowChannel = 4;
                            break;
                        }
                    case "通道5":
                        {
                            NowChannel = 5;
                            break;
                        }
                    case "通道6":
                        {
                            NowChannel = 6;
                            break;
                        }
                    case "通道7":
                        {
                            NowChannel = 7;
                            break;
                        }
                    case "通道8":
                        {
                            NowChannel = 8;
                            break;
                        }
                    default:
                        {
                            NowChannel = 1;
                            break;
                        }
                }
            }
        }

        private void BtnWrite_Click(object sender, EventArgs e)
        {
            if (MainParent.Enabled)
            {
                MainParent.Enabled = false;
            }
            // Each press starts a fresh attempt count. The CRC mode comes from the last successful
            // read.
            fail = 0;
            Write(isOld ? 1 : 0);
        }
        private void Write(int CrcMode)
        {
            isRead = false;
            // Payloads under one register are not sent. The button is only enabled after a read,
            // so DefaultBuf is set by then.
            if (DefaultBuf.Length < 2)
            {
                return;
            }
            Stopwatch watch = new Stopwatch();
            watch.Start();
            for (int i = 0; i < FlowPanel.Controls.Count; i++)
            {
                // TypeColor bytes are copied as-is. TypeRadio values go through BitConverter and
                // Tools.ExchangeBytes as a 4-byte or 2-byte value, which is written at Address
                // times two.
                if (FlowPanel.Controls[i].GetType() == typeof(TypeColor))
                {
                    TypeColor type = FlowPanel.Controls[i] as TypeColor;
                    Buffer.BlockCopy(type.RealValue, 0, DefaultBuf, type.Address * 2, type.RealValue.Length);
                }
                else if (FlowPanel.Controls[i].GetType() == typeof(TypeRadio))
                {
                    // With isOld set, only the first two controls are written when they are
                    // TypeRadio; later ones keep the bytes from the read.
                    if (i > 1 && isOld)
                    {
                        continue;
                    }
                    TypeRadio type = FlowPanel.Controls[i] as TypeRadio;
                    switch (type.Bytes)
                    {
                        case 4:
                            {
                                byte[] temp4 = Tools.ExchangeBytes(BitConverter.GetBytes(Convert.ToInt32(type.RealValue)));
                                Buffer.BlockCopy(temp4, 0, DefaultBuf, type.Address * 2, temp4.Length);
                                break;
                            }
                        default:
                            {
                                // Convert.ToInt16 throws OverflowException for values outside
                                // -32768 to 32767, and Convert.ToInt32 does the same outside its
                                // range for 4-byte entries.
                                byte[] temp1 = Tools.ExchangeBytes(BitConverter.GetBytes(Convert.ToInt16(type.RealValue)));
                                Buffer.BlockCopy(temp1, 0, DefaultBuf, type.Address * 2, temp1.Length);
                                break;
                            }
                    }
                }
            }
            // The header repeats IrCount as read and write counts and ends with the payload byte
            // count. Convert.ToByte throws OverflowException above 255, which limits both values.
            // For IrCount 10, the header plus data comes to 31 bytes before the CRC is added.
            byte[] WriteBytes = new byte[] { 0X01, 0X17, 0X00, 0X00, 0X00, Convert.ToByte(IrCount), 0X00, 0X00, 0X00, Convert.ToByte(IrCount), Convert.ToByte(DefaultBuf.Length) };
            WriteBytes = Tools.CopyToBig(WriteBytes, DefaultBuf);
            byte[] crcBytes;
            // Mode 1 uses CRC.Calculate16 over the whole frame; any other value uses CRC.CalcCRC.
            switch (CrcMode)
            {
                case 1:
                    {
                        crcBytes = CRC.Calculate16(WriteBytes, 0, WriteBytes.Length);
                        Log.Debug("new write crcByte:" + Converter.ToHexString(crcBytes, false));
                        break;
                    }
                default:
                    {
                        crcBytes = CRC.CalcCRC(WriteBytes);
                        Log.Debug("old write crcByte:" + Converter.ToHexString(crcBytes, false));
                        break;
                    }
            }
            WriteBytes = Tools.CopyToBig(WriteBytes, crcBytes);
            // Frames are sent in a fixed 48-byte buffer whose last byte records the real length. A
            // frame longer than 47 bytes would make the copy throw or be overwritten by the length
            // byte.
            byte[] WriteBytes0 = new byte[48];
            Buffer.BlockCopy(WriteBytes, 0, WriteBytes0, 0, WriteBytes.Length);
            WriteBytes0[47] = Convert.ToByte(WriteBytes.Length);
            // Count passes the CRC mode along with the frame so the receiver can match it.
            ParameterEvent(this, new ParameterChangeEvent
            {
                Channel = Convert.ToByte(NowChannel),
                Bytes = WriteBytes0,
                Count = CrcMode
            });
            watch.Stop();
            Log.Debug("Test " + watch.ElapsedMilliseconds.ToString() + " 毫秒,数组长度：" + WriteBytes0.Length.ToString());
        }

        private void BtnRead_Click(object sender, EventArgs e)
        {
            if (MainParent.Enabled)
            {
                MainParent.Enabled = false;
            }
            // Read always starts in mode 0; mode 1 is used only by the automatic retry.
            fail = 0;
            Read(fail);
        }
        private void Read(int CrcMode)
        {

            isRead = true;
            // Same header as Write, but the write count and byte count are zero, so only the block
            // of IrCount registers is requested.
            byte[] ReadBytes = new byte[] { 0X01, 0X17, 0X00, 0X00, 0X00, Convert.ToByte(IrCount), 0X00, 0X00, 0X00, 0X00, 0X00 };
            byte[] crcBytes;
            switch (CrcMode)
            {
                case 1:
                    {
                        crcBytes = CRC.Calculate16(ReadBytes, 0, ReadBytes.Length);
                        Log.Debug("new read crcByte:" + Converter.ToHexString(crcBytes, false));
                        break;
                    }
                default:
                    {
                        crcBytes = CRC.CalcCRC(ReadBytes);
                        Log.Debug("old read crcByte:" + Converter.ToHexString(crcBytes, false));
                        break;
                    }
            }
            ReadBytes = Converter.CopyToBig(ReadBytes, crcBytes);
            byte[] ReadBytes0 = new byte[48];
            Buffer.BlockCopy(ReadBytes, 0, ReadBytes0, 0, ReadBytes.Length);
            // The last of the 48 bytes carries the real frame length, as in Write.
            ReadBytes0[47] = Convert.ToByte(ReadBytes.Length);
            ParameterEvent(this, new ParameterChangeEvent
            {
                Channel = Convert.ToByte(NowChannel),
                Bytes = ReadBytes0,
                Count = CrcMode
            });
        }
        #endregion

        #region 代理
        /// <summary>
        /// These delegates let the handlers re-invoke themselves on the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void Dele_OnInfoChange(object sender, EventArgs e);
        private delegate void Dele_OnParameterChange(object sender, EventArgs e);
        private delegate void Dele_SetEnabled(Object obj, bool status);
        #endregion

    }
}
