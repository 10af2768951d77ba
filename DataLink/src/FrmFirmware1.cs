/*
 * Hosts four upgrade sub-views in panel2, shows one at a time according to the checked radio
 * button, and tells the main form the matching mode through parent.SwitchMode. Events arriving
 * from elsewhere are relayed to the sub-views. Device info is re-sent with a level that depends on
 * the current mode, channel changes are re-sent once, and connection status is forwarded. A
 * disconnect first raises clearescinfoEvent. Opening and closing the serial port flips the
 * FrmSerial controls and sends ConnectEvent to FrmMain, which answers through OnConnectedChange.
 * Handlers called from other threads move themselves onto the UI thread with Invoke. All public
 * handlers return at once while the form is hidden or disposed.
 */
using DataLink.Custom;
using log4net;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace DataLink
{
    public partial class FrmFirmware1 : Form
    {
        #region Log
        /// <summary>
        /// Looked up by name, so every class asking for "MyLogger" shares this logger.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");
        #endregion

        //类型切换标志
        private bool is_datalink = false;
        /// <summary>
        /// True after CF or UF is chosen, false after the other buttons. With is_datalink it
        /// decides whether a mode handler must swap the view in panel2.
        /// </summary>
        private bool is_fast_mode = false;

        //参数
        private FrmMain parent;
        /// <summary>
        /// Its open/close button event drives BtnOnOff_Click, and this form locks and unlocks its
        /// controls.
        /// </summary>
        private readonly FrmSerial SecondParent;
        private EscUpgradeView m_escView;
        private DataLinkUpgradeView m_dataLinkView;
        private CanFastUpgradeView m_canFastView;
        private UartFastUpgradeView m_uartFastView;
        /// <summary>
        /// Last device info received with which_level 0. DoClose resets it to null.
        /// </summary>
        private EscInfo escInfo;


        /// <summary>
        /// Builds all four sub-views once, but only m_escView is shown first, which matches RbUE
        /// being checked at design time. The event lists are not uniform: m_dataLinkView gets no
        /// DeviceEvent or ChannelEvent, and m_escView gets no InfoEvent from other views.
        /// </summary>
        public FrmFirmware1(Form form, Form form2)
        {
            // Must run first, because panel2 and the radio buttons used below are created here.
            InitializeComponent();
            parent = (FrmMain)form;
            // TopLevel = false is what lets a Form be added as a child control of panel2. No
            // border and Dock.Fill make it fill the panel.
            this.m_escView = new EscUpgradeView(this, form) { ShowInTaskbar = false, FormBorderStyle = FormBorderStyle.None, TopLevel = false, Dock = DockStyle.Fill };
            this.m_dataLinkView = new DataLinkUpgradeView(this, form) { ShowInTaskbar = false, FormBorderStyle = FormBorderStyle.None, TopLevel = false, Dock = DockStyle.Fill };
            this.m_canFastView = new CanFastUpgradeView(this, form) { ShowInTaskbar = false, FormBorderStyle = FormBorderStyle.None, TopLevel = false, Dock = DockStyle.Fill };
            this.m_uartFastView = new UartFastUpgradeView(this, form) { ShowInTaskbar = false, FormBorderStyle = FormBorderStyle.None, TopLevel = false, Dock = DockStyle.Fill };
            // Removes anything in the panel so that only m_escView is shown at start.
            panel2.Controls.Clear();
            panel2.Controls.Add(m_escView);
            m_escView.Show();
            DeviceEvent += new EventHandler(m_escView.OnDeviceChange);
            DeviceEvent += new EventHandler(m_canFastView.OnDeviceChange);
            DeviceEvent += new EventHandler(m_uartFastView.OnDeviceChange);
            InfoEvent += new EventHandler(m_escView.OnInfoChange);
            InfoEvent += new EventHandler(m_uartFastView.OnInfoChange);
            InfoEvent += new EventHandler(m_dataLinkView.OnInfoChange);
            InfoEvent += new EventHandler(m_canFastView.OnInfoChange);
            ChannelEvent += new EventHandler(m_escView.OnChannelChange);
            ChannelEvent += new EventHandler(m_canFastView.OnChannelChange);
            ChannelEvent += new EventHandler(m_uartFastView.OnChannelChange);
            clearescinfoEvent += new EventHandler(m_escView.change_mode_fun);
            clearescinfoEvent += new EventHandler(m_dataLinkView.change_mode_fun);
            clearescinfoEvent += new EventHandler(m_canFastView.change_mode_fun);
            clearescinfoEvent += new EventHandler(m_uartFastView.change_mode_fun);
            SecondParent = (FrmSerial)form2;
            // Clicking open/close on the serial form runs BtnOnOff_Click here.
            SecondParent.This_OnOffB += new FrmSerial.OnOff_HandleB(BtnOnOff_Click);
            // Connect requests raised by this form are handled by the main form.
            ConnectEvent += new EventHandler(parent.OnConnectedChange);
        }

        private void FrmFirmware_Load(object sender, EventArgs e)
        {
            Log.Debug("FrmFirmware Load");
            // When the form has an Owner, it replaces the FrmMain passed to the constructor.
            if (Owner != null) parent = ((FrmMain)Owner);
            XmlDocument xmldoc = new XmlDocument();
            // A relative path, so it is resolved against the process's current directory. Load
            // throws if the file is missing or is not well-formed XML.
            xmldoc.Load("version_control.xml");
            XmlNode root = xmldoc.SelectSingleNode("Content").SelectSingleNode("Database");
            XmlNodeList nodelist = root.ChildNodes;
            // Each child named Version rewrites the label, so the last one found wins.
            foreach (XmlNode node in nodelist)
            {
                XmlElement xe = (XmlElement)node;
                if (xe.Name.Equals("Version"))
                {
                    LbVersion.Text = "数据库版本: " + xe.InnerText;
                }
            }
        }

        #region 更新信息
        private delegate void Dele_OnInfoChange(object sender, EventArgs e);//更新信息
        public void OnInfoChange(object sender, EventArgs e)
        {
            if (!this.Visible || this.IsDisposed) return;
            if (this.InvokeRequired)//InvokeRequired需要比较invoke所在线程ID和其调用线程的ID，如果相同返回false，否则为true（即在UI线程以外的线程中使用UI控件的情况下，需要InvokeRequired。）
            {
                // Invoke blocks until this same method has run again on the UI thread, where
                // InvokeRequired is false.
                this.Invoke(new Dele_OnInfoChange(OnInfoChange), new object[] { sender, e });
            }
            else
            {
                if (!(e is InfoChangeEvent ice)) return;
                // Level 0 is fresh info to be relayed. It goes out as level 2 in DataLink mode,
                // level 1 in Uart->ESC, CAN or CAN->ESC, and level 3 in either fast mode. Level 4
                // only updates the version box, and any other level is ignored.
                switch (ice.which_level)
                {
                    case 0:
                        escInfo = ice.Info;
                        if (RbDataLink.Checked)
                        {
                            // InfoEvent reaches all four sub-views, each getting the same level.
                            // DataLink mode also shows the first firmware string in the 316
                            // version box.
                            InfoEvent?.Invoke(this, new InfoChangeEvent { Info = escInfo, which_level = 2 });
                            if (ice.Info != null) text_316soft.Text = ice.Info.Firmware[0];
                        }
                        else if (RbCE.Checked || RbCAN.Checked || RbUE.Checked)
                        {
                            InfoEvent?.Invoke(this, new InfoChangeEvent { Info = escInfo, which_level = 1 });
                        }
                        else
                        {
                            InfoEvent?.Invoke(this, new InfoChangeEvent { Info = escInfo, which_level = 3 });
                        }
                        break;
                    case 4:
                        if (ice.Info != null) text_316soft.Text = ice.Info.Firmware[0];
                        break;
                }
            }
        }
        #endregion

        #region 成功启动串口
        private void BtnOnOff_Click(object sender, EventArgs e)
        {
            if (!this.Visible || this.IsDisposed) return;
            // The open path disables the main form's connect controls and the serial form's
            // settings before asking FrmMain to connect in Mode 2.
            if (SecondParent.IsOpen == false)
            {
                SecondParent.IsOpen = true;
                int baud = Convert.ToInt32(SecondParent.BaudB);
                parent.TbConnectEnabled = false;
                parent.SetMenuEnabled(Name, false);
                SecondParent.LoadEnabled = false;
                SecondParent.ResetEnabled = false;
                SecondParent.SaveEnabled = true;
                SecondParent.OnOffText = "关闭";
                SecondParent.CbBaudsEnabled = false;
                SecondParent.CbSerialsEnabled = false;
                // ConnectEvent is not null-checked because the constructor always subscribes
                // FrmMain to it.
                ConnectEvent(this, new ConnectedChangeEvent { Port = SecondParent.PortB, Baud = baud, Mode = 2 });
            }
            else ConnectEvent(this, new ConnectedChangeEvent { IsOpen = false });
        }
        public void OnConnectedChange(object sender, EventArgs e)
        {
            if (!this.Visible || this.IsDisposed) return;
            // A direct cast, so any other EventArgs type throws InvalidCastException.
            var cce = (ConnectedChangeEvent)e;
            // 出错了
            if (cce.IsOpen == null)
            {
                // IsOpen null means neither opened nor closed. The UI is reset and a message shown
                // only when IsError is set; otherwise nothing happens.
                if (cce.IsError)
                {
                    DoClose();
                    MsgBox.Show(parent, cce.Msg, "串口打开失败");
                }
                return;
            }
            // 正式启动了串口
            if (cce.IsOpen == true)
            {
                // IsOpen true needs no UI change, because BtnOnOff_Click already locked the
                // controls.
                Log.Debug("串口工作正式开始");
            }
            else DoClose();//串口关闭
        }
        /// <summary>
        /// Undoes the locking done in BtnOnOff_Click and clears the stored device info. SaveEnabled
        /// ends up true on both paths.
        /// </summary>
        private void DoClose()
        {
            parent.TbConnectEnabled = true;
            parent.SetMenuEnabled(Name, true);
            SecondParent.LoadEnabled = true;
            SecondParent.ResetEnabled = true;
            SecondParent.SaveEnabled = true;
            SecondParent.OnOffText = "打开";
            SecondParent.CbBaudsEnabled = true;
            SecondParent.CbSerialsEnabled = true;
            SecondParent.IsOpen = false;
            escInfo = null;
        }
        #endregion

        #region 通道选择
        private delegate void Dele_OnChannelChange(object sender, EventArgs e);//通道选择
        public void OnChannelChange(object sender, EventArgs e)
        {
            if (!this.Visible || this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_OnChannelChange(OnChannelChange), new object[] { sender, e });
            }
            else
            {
                var ice = e as ChannelChangeEvent;
                // Only events with level true are relayed. The copy goes out with level false, so
                // if it comes back here it stops at this check. The copy reaches the ESC, CAN fast
                // and UART fast views.
                if (ice.level)
                {
                    ChannelEvent?.Invoke(this, new ChannelChangeEvent { Channels = ice.Channels, level = false, Channel_num = ice.Channel_num });
                }
            }
        }
        #endregion

        #region 模式切换
        public void OnModeChange(object sender, EventArgs e)
        {
            if (!this.Visible || this.IsDisposed) return;
            var mce = e as ModeChangeEvent;
            // Setting Checked does not raise Click, and the mode handlers are attached to Click.
            // So this only moves the selection; it does not swap the view or call SwitchMode.
            switch (mce.Mode)
            {
                case Constant.MODE_UART_ESC:
                    RbUE.Checked = true;
                    break;
                case Constant.MODE_CAN:
                    RbCAN.Checked = true;
                    break;
                case Constant.MODE_CAN_ESC:
                    RbCE.Checked = true;
                    break;
                case Constant.MODE_CAN_FAST_UPGRADE:
                    RbCF.Checked = true;
                    break;
                case Constant.MODE_UART_FAST_UPGRADE:
                    RbUF.Checked = true;
                    break;
                // Any mode not listed above, such as MODE_DATALINK, selects the DataLink button.
                default:
                    RbDataLink.Checked = true;
                    break;
            }
        }
        #endregion

        #region 文本框更新
        private delegate void Dele_OnUpdateChange(object sender, EventArgs e);//文本框更新
        public void OnUpdateChange(object sender, EventArgs e)
        {
            if (!this.Visible || this.IsDisposed) return;
            if (this.InvokeRequired) this.Invoke(new Dele_OnUpdateChange(OnUpdateChange), new object[] { sender, e });
            else
            {
                try
                {
                    if (!(e is UpdateMsgChangeEvent umce)) return;
                    // These two messages are commands, not log lines. PerformClick checks the
                    // button and runs its Click handler, which swaps the view and mode. It has no
                    // effect while Lock_menu_fun has the buttons disabled.
                    if (umce.Msg == "chongding")
                    {
                        RbUE.PerformClick();
                        return;
                    }
                    if (umce.Msg == "CAN_MENU")//更新CAN->ESC
                    {
                        RbCF.PerformClick();
                        return;
                    }
                    // Color.Empty means the sender set no color, so the line is written in black.
                    if (umce.color == Color.Empty)
                    { RichTextBoxExtension.AppendTextColorful(richTextBox1, $"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff", System.Globalization.DateTimeFormatInfo.InvariantInfo)} : { umce.Msg}", Color.Black); }
                    else
                    {
                        RichTextBoxExtension.AppendTextColorful(richTextBox1, $"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff", System.Globalization.DateTimeFormatInfo.InvariantInfo)} : { umce.Msg}", umce.color);
                    }
                }
                catch (Exception err)
                {
                    // Errors are logged and swallowed, so a failed append never reaches the
                    // caller.
                    Log.Error(err.Message);
                }
            }
        }
        #endregion

        #region 下锁
        private delegate void Lock_menu(object sender, EventArgs e);
        public void Lock_menu_fun(object sender, EventArgs e)
        {
            if (!this.Visible || this.IsDisposed) return;
            if (this.InvokeRequired)//InvokeRequired需要比较invoke所在线程ID和其调用线程的ID，如果相同返回false，否则为true（即在UI线程以外的线程中使用UI控件的情况下，需要InvokeRequired。）
            {
                this.Invoke(new Lock_menu(Lock_menu_fun), new object[] { sender, e });
            }
            else
            {
                // order true disables all six mode buttons and false enables them. While they are
                // disabled, the PerformClick commands in OnUpdateChange do nothing.
                if ((e as modelockevent).order == true)
                {
                    RbUE.Enabled = RbDataLink.Enabled = RbCAN.Enabled = RbCE.Enabled = RbUF.Enabled = RbCF.Enabled = false;
                }
                else
                {
                    RbUE.Enabled = RbDataLink.Enabled = RbCAN.Enabled = RbCE.Enabled = RbUF.Enabled = RbCF.Enabled = true;
                }
            }
        }
        #endregion

        #region 设备在线
        private delegate void Dele_OnDeviceChange(object sender, EventArgs e);
        public void OnDeviceChange(object sender, EventArgs e)
        {
            if (!this.Visible || this.IsDisposed) return;
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_OnDeviceChange(OnDeviceChange), new object[] { sender, e });
            }
            else
            {
                Log.Debug("FrmUartSettings Visible");
                if (e is DeviceChangeEvent dce)
                {
                    // 发送连接状态到其他页面
                    if (dce.IsConnected == false)
                    {
                        // On disconnect, every sub-view is cleared with enter_time set, and this
                        // happens before the connection state is passed on.
                        clearescinfoEvent?.Invoke(this, new clearescinfoEvent { flag = true, enter_time = true });
                    }
                    // Goes to the ESC, CAN fast and UART fast views only.
                    DeviceEvent(this, new DeviceChangeEvent { IsConnected = dce.IsConnected });
                }
            }
        }
        #endregion

        #region 寻址

        private void RbDataLink_Checked(object sender, EventArgs e)
        {
            if (RbDataLink.Checked && !this.IsDisposed)
            {
                // Skips rebuilding the panel when it already holds the DataLink view. For example,
                // after CF, is_datalink can still be true, but is_fast_mode is true, so the swap
                // happens.
                if (!is_datalink || is_fast_mode)
                {
                    panel2.Controls.Clear();
                    panel2.Controls.Add(m_dataLinkView);
                    m_dataLinkView.Show();
                    is_datalink = true;
                }
                // The 316 version panel is hidden only in DataLink mode. Every other handler shows
                // it again.
                panel1.Visible = false;
                clearescinfoEvent?.Invoke(this, new clearescinfoEvent { flag = true });
                parent.SwitchMode(Constant.MODE_DATALINK);
                // Cleared last so that the next handler sees DataLink, not fast mode, as the
                // current view.
                is_fast_mode = false;
            }
        }

        private void RbUE_Checked(object sender, EventArgs e)
        {
            if (RbUE.Checked && !this.IsDisposed)
            {
                // UE, CAN and CE share m_escView, so switching among them keeps the current view.
                // panel1 is only re-shown when the view is swapped.
                if (is_datalink || is_fast_mode)
                {
                    panel2.Controls.Clear();
                    panel2.Controls.Add(m_escView);
                    m_escView.Show();
                    is_datalink = false;
                    panel1.Visible = true;
                }
                clearescinfoEvent?.Invoke(this, new clearescinfoEvent { flag = true });
                parent.SwitchMode(Constant.MODE_UART_ESC);
                is_fast_mode = false;
            }
        }

        private void RbCAN_Checked(object sender, EventArgs e)
        {
            if (RbCAN.Checked && !this.IsDisposed)
            {
                // Same sharing of m_escView as in RbUE_Checked: the view is only swapped in when
                // coming from DataLink or a fast mode.
                if (is_datalink || is_fast_mode)
                {
                    panel2.Controls.Clear();
                    panel2.Controls.Add(m_escView);
                    m_escView.Show();
                    is_datalink = false;
                    panel1.Visible = true;
                }
                clearescinfoEvent?.Invoke(this, new clearescinfoEvent { flag = true });
                parent.SwitchMode(Constant.MODE_CAN);
                is_fast_mode = false;
            }
        }

        private void RbCE_Checked(object sender, EventArgs e)
        {
            if (RbCE.Checked && !this.IsDisposed)
            {
                if (is_datalink || is_fast_mode)
                {
                    panel2.Controls.Clear();
                    panel2.Controls.Add(m_escView);
                    m_escView.Show();
                    is_datalink = false;
                    panel1.Visible = true;
                }
                clearescinfoEvent?.Invoke(this, new clearescinfoEvent { flag = true });
                parent.SwitchMode(Constant.MODE_CAN_ESC);
                is_fast_mode = false;
            }
        }

        private void RbCF_Checked(object sender, EventArgs e)
        {
            if (RbCF.Checked && !this.IsDisposed)
            {
                // Always swaps the view, even when the CAN fast view is already shown. is_datalink
                // is left as it was.
                panel2.Controls.Clear();
                panel2.Controls.Add(m_canFastView);
                m_canFastView.Show();
                clearescinfoEvent?.Invoke(this, new clearescinfoEvent { flag = true });
                parent.SwitchMode(Constant.MODE_CAN_FAST_UPGRADE);
                is_fast_mode = true;
                panel1.Visible = true;
                // Called after the view is in the panel and the mode has been switched.
                m_canFastView.Button_clear();
            }
        }

        private void RbUF_Checked(object sender, EventArgs e)
        {
            if (RbUF.Checked && !this.IsDisposed)
            {
                // Always swaps the view, even when it is already shown.
                panel2.Controls.Clear();
                panel2.Controls.Add(m_uartFastView);
                m_uartFastView.Show();
                is_datalink = false;
                clearescinfoEvent?.Invoke(this, new clearescinfoEvent { flag = true });
                parent.SwitchMode(Constant.MODE_UART_FAST_UPGRADE);
                is_fast_mode = true;
                panel1.Visible = true;
            }
        }
        #endregion
        /// <summary>
        /// Private, so only this form raises these events. The constructor wires the sub-views and
        /// FrmMain to them.
        /// </summary>
        private event EventHandler ChannelEvent;
        private event EventHandler clearescinfoEvent;
        private event EventHandler InfoEvent;
        private event EventHandler ConnectEvent;
        private event EventHandler DeviceEvent;

        private void richTextBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Each right-button release builds a new ContextMenu holding one clear item and
                // replaces the previous one.
                ContextMenu cm = new ContextMenu();
                MenuItem mi = new MenuItem(@"清空");
                mi.Click += new EventHandler(form_clear);
                cm.MenuItems.Add(mi);
                richTextBox1.ContextMenu = cm;
            }
        }
        private void form_clear(object sender, EventArgs e)
        {
            richTextBox1.Clear();
        }
    }
    public static class RichTextBoxExtension
    {
        /// <summary>
        /// Writes text in the given color at the end of the box and scrolls to it. A newline is
        /// added unless addNewLine is false.
        /// </summary>
        public static void AppendTextColorful(this RichTextBox rtBox, string text, Color color, bool addNewLine = true)
        {
            if (addNewLine)
            {
                text += Environment.NewLine;
            }
            // Puts the caret at the end with an empty selection, so the color set next applies
            // only to the text appended.
            rtBox.SelectionStart = rtBox.TextLength;
            rtBox.SelectionLength = 0;

            rtBox.SelectionColor = color;
            rtBox.AppendText(text);
            // Restores the default color so that later text does not inherit the message color.
            rtBox.SelectionColor = rtBox.ForeColor;
            rtBox.SelectionStart = rtBox.Text.Length;
            rtBox.ScrollToCaret();
        }
    }
}
