/*
 * Shows the device type, hardware version, firmware version and UID of eight channels, and drives
 * scanning and firmware updates through the main form. Outside events arrive at OnChannelChange,
 * OnDeviceChange, OnInfoChange and change_mode_fun. When one of these is called from another
 * thread, it calls itself again on the UI thread through Invoke. An info event stores an EscInfo,
 * clears the rows and runs InitData. InitData fills the rows, compares the channels by type,
 * hardware and firmware, reports mismatches through Display_info, and asks the main form for a
 * firmware list for one reference channel. The Scan button toggles scanning through ScanChannel,
 * and the Update button passes the selected firmware entry to DoUpdate.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace DataLink.Custom
{
/// <summary>
/// Per-channel device view for eight channels. Messages go to the FrmFirmware1 form through
/// UpdateEvent, and checkbox changes go to the FrmMain form through ChannelEvent. Index i in every
/// array here is channel i+1.
/// </summary>
public class EscUpgradeView : Form
{
    /// <summary>
    /// These delegates exist only so the public handlers, and InitData, can pass themselves to
    /// Invoke. The four two-argument ones match the EventHandler signature, so sender and e are
    /// forwarded unchanged.
    /// </summary>
    private delegate void Dele_InitData();

    private delegate void Dele_OnChannelChange(object sender, EventArgs e);

    private delegate void Dele_OnDeviceChange(object sender, EventArgs e);

    private delegate void Dele_OnInfoChange(object sender, EventArgs e);

    private delegate void change_mode(object sender, EventArgs e);

    /// <summary>
    /// Set only by OnInfoChange, from an event with which_level 1. InitData treats null as "nothing
    /// to show" and clears the rows instead. The same instance is also written to, because InitData
    /// copies the displayed firmware text back into its Firmware array.
    /// </summary>
    private EscInfo escInfo;

    /// <summary>
    /// Both references come from the constructor's casts and are never reassigned, so the event
    /// subscriptions made there stay for the life of the form.
    /// </summary>
    private FrmFirmware1 frmFirmware1;

    private FrmMain parent;

    /// <summary>
    /// Written only in OnChannelChange, when the event's level flag is false.
    /// </summary>
    private bool[] m_channels;

    /// <summary>
    /// Read only in OnDeviceChange, to decide whether a disconnect must also reset the scan button
    /// and tell the parent to stop.
    /// </summary>
    private bool begin_button = false;

    /// <summary>
    /// True means the next Scan click starts a scan, and false means it stops one. OnDeviceChange
    /// resets it to true on a disconnect during a session.
    /// </summary>
    private bool isScan = true;

    /// <summary>
    /// The three max_ fields hold the reference channel's type, hardware and firmware, chosen in
    /// InitData. Nothing in this class clears them.
    /// </summary>
    private string max_con;

    private string max_har;

    private string max_soft;

    /// <summary>
    /// Per-run snapshots taken by InitData. Index i is channel i+1, and each run overwrites all
    /// eight entries before they are compared.
    /// </summary>
    private string[] Controller_group = new string[8];

    private string[] TbHardware_group = new string[8];

    private string[] TbSoftware_group = new string[8];

    /// <summary>
    /// Filled with the same values as TbSoftware_group during each InitData run.
    /// </summary>
    private string[] soft_group = new string[8];

    /// <summary>
    /// A static logger, so every instance of this form logs through the same named logger.
    /// </summary>
    private static readonly ILog Log = LogManager.GetLogger("MyLogger");

    private IContainer components = null;

    /// <summary>
    /// Both events are private, so only this class subscribes to them, which it does once in the
    /// constructor, and only this class raises them.
    /// </summary>
    private event EventHandler ChannelEvent;

    private event EventHandler UpdateEvent;

    private GroupBox groupBox3;

    private TextBox TbSoftware8;

    private TextBox TbSoftware7;

    private Button BtnUpdate;

    private ComboBox CbFirmware;

    private Label label5;

    private TextBox TbSoftware6;

    private TextBox TbSoftware5;

    private TextBox TbSoftware4;

    private Button BtnScan;

    private TextBox TbSoftware3;

    private TextBox TbSoftware2;

    private TextBox TbSoftware1;

    private TextBox TbHardware8;

    private Label label4;

    private TextBox TbHardware7;

    private TextBox TbHardware6;

    private TextBox TbHardware5;

    private TextBox TbHardware4;

    private TextBox TbHardware3;

    private TextBox TbHardware2;

    private TextBox TbHardware1;

    private Label label3;

    private CheckBox CbCh1;

    private CheckBox CbCh2;

    private CheckBox CbCh4;

    private CheckBox CbCh3;

    private CheckBox CbCh5;

    private CheckBox CbCh6;

    private CheckBox CbCh7;

    private CheckBox CbCh8;

    private TextBox TbController6;

    private Label label2;

    private TextBox TbController1;

    private TextBox TbController2;

    private TextBox TbController3;

    private TextBox TbController4;

    private TextBox TbController5;

    private TextBox TbController7;

    private TextBox TbController8;

    private TextBox UIDBox8;

    private TextBox UIDBox7;

    private TextBox UIDBox6;

    private TextBox UIDBox5;

    private TextBox UIDBox4;

    private TextBox UIDBox3;

    private TextBox UIDBox2;

    private TextBox UIDBox1;

    private Label label1;

    private Panel panel14;
    /// <summary>
    /// Shows the reference channel's type and hardware, joined by a separator. InitData writes it,
    /// and clear_menu leaves it alone.
    /// </summary>
    private TextBox textBox1;
    private Label label15;

    /// <summary>
    /// Both arguments must really be an FrmFirmware1 and an FrmMain, because the casts throw
    /// otherwise. Scan stays disabled until a device change reports a connection or InitData
    /// finishes.
    /// </summary>
    public EscUpgradeView(Form form, Form form2)
    {
        // Must run first, because the controls used on the following lines are created here.
        InitializeComponent();
        frmFirmware1 = (FrmFirmware1)form;
        parent = (FrmMain)form2;
        // The subscriptions are added once, so every later Display_info call and checkbox change
        // reaches these two forms.
        UpdateEvent += frmFirmware1.OnUpdateChange;
        ChannelEvent += parent.OnChannelChange;
        // Overrides the button's initial state so that scanning cannot start before a connection
        // is known.
        BtnScan.Enabled = false;
    }

    /// <summary>
    /// Tag holds the zero-based channel index, so CbCh1 reports channel 0. CheckedChanged also
    /// fires when code sets Checked, so writes in OnChannelChange and InitChannel are echoed back
    /// to the parent as well.
    /// </summary>
    private void CbCh_CheckedChanged(object sender, EventArgs e)
    {
        // This handler is attached only to the eight CbCh boxes, so sender is always one of them
        // here.
        CheckBox checkBox = sender as CheckBox;
        // Raised without a null check, so it relies on the constructor's subscription.
        // Convert.ToInt32 parses the box's Tag string, such as "3" for CbCh4.
        ChannelEvent(this, new ChannelChangeEvent
        {
            Channel = Convert.ToInt32(checkBox.Tag),
            IsChecked = checkBox.Checked
        });
    }

    /// <summary>
    /// Applies the parent's channel mask only when level is false. Each box is ticked and enabled
    /// from the same flag, so a channel the parent reports as off can never be ticked. Channels
    /// needs at least eight entries. This method can enable Update but never disables it.
    /// </summary>
    public void OnChannelChange(object sender, EventArgs e)
    {
        // Invoke blocks the calling thread until the UI thread has finished the re-entered call.
        // The return stops the original call from touching controls off the UI thread.
        if (InvokeRequired)
        {
            Invoke(new Dele_OnChannelChange(OnChannelChange), sender, e);
            return;
        }
        // e must be a ChannelChangeEvent. Otherwise the as-cast gives null and reading level
        // throws.
        ChannelChangeEvent channelChangeEvent = e as ChannelChangeEvent;
        if (!channelChangeEvent.level)
        {
            // Setting Checked to the value it already has raises no CheckedChanged event, so only
            // channels whose state actually changes are echoed back to the parent.
            CbCh1.Checked = channelChangeEvent.Channels[0];
            CbCh1.Enabled = channelChangeEvent.Channels[0];
            CbCh2.Checked = channelChangeEvent.Channels[1];
            CbCh2.Enabled = channelChangeEvent.Channels[1];
            CbCh3.Checked = channelChangeEvent.Channels[2];
            CbCh3.Enabled = channelChangeEvent.Channels[2];
            CbCh4.Checked = channelChangeEvent.Channels[3];
            CbCh4.Enabled = channelChangeEvent.Channels[3];
            CbCh5.Checked = channelChangeEvent.Channels[4];
            CbCh5.Enabled = channelChangeEvent.Channels[4];
            CbCh6.Checked = channelChangeEvent.Channels[5];
            CbCh6.Enabled = channelChangeEvent.Channels[5];
            CbCh7.Checked = channelChangeEvent.Channels[6];
            CbCh7.Enabled = channelChangeEvent.Channels[6];
            CbCh8.Checked = channelChangeEvent.Channels[7];
            CbCh8.Enabled = channelChangeEvent.Channels[7];
            // Keeps the parent's array itself, not a copy of it.
            m_channels = channelChangeEvent.Channels;
            // When all eight channels are off, Update keeps whatever state it had before.
            if (CbCh1.Enabled || CbCh2.Enabled || CbCh3.Enabled || CbCh4.Enabled || CbCh5.Enabled || CbCh6.Enabled || CbCh7.Enabled || CbCh8.Enabled)
            {
                BtnUpdate.Enabled = true;
            }
        }
    }

    /// <summary>
    /// The early return comes before the Invoke, so changes that arrive while the form is hidden
    /// are dropped, not queued.
    /// </summary>
    public void OnDeviceChange(object sender, EventArgs e)
    {
        // Visible is checked before InvokeRequired, so the check runs on the caller's thread.
        if (!Visible || IsDisposed)
            return;
        if (InvokeRequired)
        {
            Invoke(new Dele_OnDeviceChange(OnDeviceChange), sender, e);
            return;
        }
        DeviceChangeEvent deviceChangeEvent = e as DeviceChangeEvent;
        // Scan follows the connection state on every event, including events that arrive in the
        // middle of a session.
        BtnScan.Enabled = deviceChangeEvent.IsConnected;
        // A disconnect during a scan session puts the button back into the start-scan state and
        // tells the parent to stop, so the next click starts a new scan.
        if (!deviceChangeEvent.IsConnected && begin_button)
        {
            begin_button = false;
            isScan = true;
            // The text is set back to the start-scan label, matching the state of the button when
            // the form is created.
            BtnScan.Text = "扫描";
            // Passes false, the same value a second Scan click would send, so the parent gets a
            // stop request.
            parent.ScanChannel(false, true);
        }
    }

    /// <summary>
    /// Unticks and disables every channel. Each box that goes from ticked to unticked raises
    /// ChannelEvent through CbCh_CheckedChanged.
    /// </summary>
    private void InitChannel()
    {
        // Each box is unticked before it is disabled. A box that was ticked sends a ChannelEvent
        // with IsChecked false, so the parent learns that the channel is deselected.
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
    /// Fills the eight rows from escInfo, compares the channels and loads the firmware list.
    /// escInfo's arrays must hold at least eight entries. A null Controller entry throws at Equals.
    /// Any exception is logged by message only and leaves the rows partly filled.
    /// </summary>
    private void InitData()
    {
        // Dele_InitData takes no arguments, so the re-entered call reads escInfo on the UI thread.
        if (InvokeRequired)
        {
            Invoke(new Dele_InitData(InitData));
            return;
        }
        try
        {
            // A null escInfo leaves the rows empty through clear_menu. No comparison or firmware
            // lookup happens.
            if (escInfo != null)
            {
                // Type and hardware are copied without any check, so an empty or null entry shows
                // as an empty box.
                TbController1.Text = escInfo.Controller[0];
                TbHardware1.Text = escInfo.Hardware[0];
                // Firmware column order: for this controller type a valid Boot value is shown.
                // Otherwise a valid Firmware value is shown. Otherwise "IMAGE-BREAK" is shown if
                // the box already had text or the channel is ticked, and the box is left as it was
                // in every other case. The same fallback fills the UID column with "Unknown". Boot
                // feeds both columns.
                if (escInfo.Controller[0].Equals("XR_FOC_ESC_V5") && RegexUtils.IsNumAndEnCh(escInfo.Boot[0]))
                    {
                        TbSoftware1.Text = escInfo.Boot[0];
                    }
                else if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[0]))
                        {
                            TbSoftware1.Text = escInfo.Firmware[0];
                        }
                else if (TbSoftware1.Text == "" && CbCh1.Checked)
                            {
                                TbSoftware1.Text = "IMAGE-BREAK";
                            }
                else if (TbSoftware1.Text != "")
                                {
                                    TbSoftware1.Text = "IMAGE-BREAK";
                                }
                // The UID column uses Boot when it passes the same character check as the firmware
                // column. If not, the same ticked-or-had-text fallback as the firmware column
                // applies.
                if (RegexUtils.IsNumAndEnCh(escInfo.Boot[0]))
                {
                    UIDBox1.Text = escInfo.Boot[0];
                }
                else if (UIDBox1.Text == "" && CbCh1.Checked)
                {
                    UIDBox1.Text = "Unknown";
                }
                else if (UIDBox1.Text != "")
                {
                    UIDBox1.Text = "Unknown";
                }
                // Channel 2 repeats channel 1's steps with index 1 and its own controls. Channels
                // 3 to 8 below follow the same pattern, each with its own index.
                TbController2.Text = escInfo.Controller[1];
                TbHardware2.Text = escInfo.Hardware[1];
                if (escInfo.Controller[1].Equals("XR_FOC_ESC_V5") && RegexUtils.IsNumAndEnCh(escInfo.Boot[1]))
                    {
                        TbSoftware2.Text = escInfo.Boot[1];
                    }
                else if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[1]))
                        {
                            TbSoftware2.Text = escInfo.Firmware[1];
                        }
                else if (TbSoftware2.Text == "" && CbCh2.Checked)
                            {
                                TbSoftware2.Text = "IMAGE-BREAK";
                            }
                else if (TbSoftware2.Text != "")
                                {
                                    TbSoftware2.Text = "IMAGE-BREAK";
                                }
                if (RegexUtils.IsNumAndEnCh(escInfo.Boot[1]))
                {
                    UIDBox2.Text = escInfo.Boot[1];
                }
                else if (UIDBox2.Text == "" && CbCh2.Checked)
                {
                    UIDBox2.Text = "Unknown";
                }
                else if (UIDBox2.Text != "")
                {
                    UIDBox2.Text = "Unknown";
                }
                // Channel 3 repeats these steps with index 2, CbCh3 and the third row's boxes.
                TbController3.Text = escInfo.Controller[2];
                TbHardware3.Text = escInfo.Hardware[2];
                if (escInfo.Controller[2].Equals("XR_FOC_ESC_V5") && RegexUtils.IsNumAndEnCh(escInfo.Boot[2]))
                    {
                        TbSoftware3.Text = escInfo.Boot[2];
                    }
                else if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[2]))
                        {
                            TbSoftware3.Text = escInfo.Firmware[2];
                        }
                else if (TbSoftware3.Text == "" && CbCh3.Checked)
                            {
                                TbSoftware3.Text = "IMAGE-BREAK";
                            }
                else if (TbSoftware3.Text != "")
                                {
                                    TbSoftware3.Text = "IMAGE-BREAK";
                                }
                if (RegexUtils.IsNumAndEnCh(escInfo.Boot[2]))
                {
                    UIDBox3.Text = escInfo.Boot[2];
                }
                else if (UIDBox3.Text == "" && CbCh3.Checked)
                {
                    UIDBox3.Text = "Unknown";
                }
                else if (UIDBox3.Text != "")
                {
                    UIDBox3.Text = "Unknown";
                }
                // Channel 4 uses index 3, and its fallback checks CbCh4.
                TbController4.Text = escInfo.Controller[3];
                TbHardware4.Text = escInfo.Hardware[3];
                if (escInfo.Controller[3].Equals("XR_FOC_ESC_V5") && RegexUtils.IsNumAndEnCh(escInfo.Boot[3]))
                    {
                        TbSoftware4.Text = escInfo.Boot[3];
                    }
                else if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[3]))
                        {
                            TbSoftware4.Text = escInfo.Firmware[3];
                        }
                else if (TbSoftware4.Text == "" && CbCh4.Checked)
                            {
                                TbSoftware4.Text = "IMAGE-BREAK";
                            }
                else if (TbSoftware4.Text != "")
                                {
                                    TbSoftware4.Text = "IMAGE-BREAK";
                                }
                if (RegexUtils.IsNumAndEnCh(escInfo.Boot[3]))
                {
                    UIDBox4.Text = escInfo.Boot[3];
                }
                else if (UIDBox4.Text == "" && CbCh4.Checked)
                {
                    UIDBox4.Text = "Unknown";
                }
                else if (UIDBox4.Text != "")
                {
                    UIDBox4.Text = "Unknown";
                }
                // Channel 5 uses index 4 and its own row.
                TbController5.Text = escInfo.Controller[4];
                TbHardware5.Text = escInfo.Hardware[4];
                if (escInfo.Controller[4].Equals("XR_FOC_ESC_V5") && RegexUtils.IsNumAndEnCh(escInfo.Boot[4]))
                    {
                        TbSoftware5.Text = escInfo.Boot[4];
                    }
                else if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[4]))
                        {
                            TbSoftware5.Text = escInfo.Firmware[4];
                        }
                else if (TbSoftware5.Text == "" && CbCh5.Checked)
                            {
                                TbSoftware5.Text = "IMAGE-BREAK";
                            }
                else if (TbSoftware5.Text != "")
                                {
                                    TbSoftware5.Text = "IMAGE-BREAK";
                                }
                if (RegexUtils.IsNumAndEnCh(escInfo.Boot[4]))
                {
                    UIDBox5.Text = escInfo.Boot[4];
                }
                else if (UIDBox5.Text == "" && CbCh5.Checked)
                {
                    UIDBox5.Text = "Unknown";
                }
                else if (UIDBox5.Text != "")
                {
                    UIDBox5.Text = "Unknown";
                }
                // Channel 6 uses index 5 and its own row.
                TbController6.Text = escInfo.Controller[5];
                TbHardware6.Text = escInfo.Hardware[5];
                if (escInfo.Controller[5].Equals("XR_FOC_ESC_V5") && RegexUtils.IsNumAndEnCh(escInfo.Boot[5]))
                    {
                        TbSoftware6.Text = escInfo.Boot[5];
                    }
                else if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[5]))
                        {
                            TbSoftware6.Text = escInfo.Firmware[5];
                        }
                else if (TbSoftware6.Text == "" && CbCh6.Checked)
                            {
                                TbSoftware6.Text = "IMAGE-BREAK";
                            }
                else if (TbSoftware6.Text != "")
                                {
                                    TbSoftware6.Text = "IMAGE-BREAK";
                                }
                if (RegexUtils.IsNumAndEnCh(escInfo.Boot[5]))
                {
                    UIDBox6.Text = escInfo.Boot[5];
                }
                else if (UIDBox6.Text == "" && CbCh6.Checked)
                {
                    UIDBox6.Text = "Unknown";
                }
                else if (UIDBox6.Text != "")
                {
                    UIDBox6.Text = "Unknown";
                }
                // Channel 7 uses index 6 and its own row.
                TbController7.Text = escInfo.Controller[6];
                TbHardware7.Text = escInfo.Hardware[6];
                if (escInfo.Controller[6].Equals("XR_FOC_ESC_V5") && RegexUtils.IsNumAndEnCh(escInfo.Boot[6]))
                    {
                        TbSoftware7.Text = escInfo.Boot[6];
                    }
                else if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[6]))
                        {
                            TbSoftware7.Text = escInfo.Firmware[6];
                        }
                else if (TbSoftware7.Text == "" && CbCh7.Checked)
                            {
                                TbSoftware7.Text = "IMAGE-BREAK";
                            }
                else if (TbSoftware7.Text != "")
                                {
                                    TbSoftware7.Text = "IMAGE-BREAK";
                                }
                if (RegexUtils.IsNumAndEnCh(escInfo.Boot[6]))
                {
                    UIDBox7.Text = escInfo.Boot[6];
                }
                else if (UIDBox7.Text == "" && CbCh7.Checked)
                {
                    UIDBox7.Text = "Unknown";
                }
                else if (UIDBox7.Text != "")
                {
                    UIDBox7.Text = "Unknown";
                }
                // Channel 8 uses index 7, the last entry of each escInfo array.
                TbController8.Text = escInfo.Controller[7];
                TbHardware8.Text = escInfo.Hardware[7];
                if (escInfo.Controller[7].Equals("XR_FOC_ESC_V5") && RegexUtils.IsNumAndEnCh(escInfo.Boot[7]))
                    {
                        TbSoftware8.Text = escInfo.Boot[7];
                    }
                else if (RegexUtils.IsNumAndEnCh(escInfo.Firmware[7]))
                        {
                            TbSoftware8.Text = escInfo.Firmware[7];
                        }
                else if (TbSoftware8.Text == "" && CbCh8.Checked)
                            {
                                TbSoftware8.Text = "IMAGE-BREAK";
                            }
                else if (TbSoftware8.Text != "")
                                {
                                    TbSoftware8.Text = "IMAGE-BREAK";
                                }
                if (RegexUtils.IsNumAndEnCh(escInfo.Boot[7]))
                {
                    UIDBox8.Text = escInfo.Boot[7];
                }
                else if (UIDBox8.Text == "" && CbCh8.Checked)
                {
                    UIDBox8.Text = "Unknown";
                }
                else if (UIDBox8.Text != "")
                {
                    UIDBox8.Text = "Unknown";
                }
                // Runs after the fallbacks, so a Boot value equal to this string ends up as an
                // empty UID box.
                if (UIDBox1.Text == "HWDP")
                {
                    UIDBox1.Text = "";
                }
                if (UIDBox2.Text == "HWDP")
                {
                    UIDBox2.Text = "";
                }
                if (UIDBox3.Text == "HWDP")
                {
                    UIDBox3.Text = "";
                }
                if (UIDBox4.Text == "HWDP")
                {
                    UIDBox4.Text = "";
                }
                if (UIDBox5.Text == "HWDP")
                {
                    UIDBox5.Text = "";
                }
                if (UIDBox6.Text == "HWDP")
                {
                    UIDBox6.Text = "";
                }
                if (UIDBox7.Text == "HWDP")
                {
                    UIDBox7.Text = "";
                }
                if (UIDBox8.Text == "HWDP")
                {
                    UIDBox8.Text = "";
                }
                // Re-enabled after any load, whatever the last device-change event said.
                BtnScan.Enabled = true;
                // Writes the displayed text back into this EscInfo, so Firmware now holds the Boot
                // value or "IMAGE-BREAK" where those were shown. The comparisons below, and anyone
                // else reading this instance, see that text.
                escInfo.Firmware[0] = TbSoftware1.Text;
                escInfo.Firmware[1] = TbSoftware2.Text;
                escInfo.Firmware[2] = TbSoftware3.Text;
                escInfo.Firmware[3] = TbSoftware4.Text;
                escInfo.Firmware[4] = TbSoftware5.Text;
                escInfo.Firmware[5] = TbSoftware6.Text;
                escInfo.Firmware[6] = TbSoftware7.Text;
                escInfo.Firmware[7] = TbSoftware8.Text;
                //判断设备类型、硬件版本、软件版本，赋初值
                for (int i = 0; i < 8; ++i)
                {
                    Controller_group[i] = escInfo.Controller[i];
                }
                for (int i = 0; i < 8; ++i)
                {
                    TbHardware_group[i] = escInfo.Hardware[i];
                }
                for (int i = 0; i < 8; ++i)
                {
                    // Because of the write-back above, this captures the displayed firmware text
                    // and not the raw values from the device.
                    TbSoftware_group[i] = escInfo.Firmware[i];
                }
                // count[i] is the number of channels whose value equals channel i's, counting
                // itself. Empty values count 0. Example: types A,A,A,B,"","","","" give counts
                // 3,3,3,1,0,0,0,0. The maximum is 3, so only channel 4 is reported. On a tie
                // (A,A,B,B) every count equals the maximum and nothing is reported. A null value
                // is not "", so nulls count as one group of their own.
                int[] count = new int[8];
                // Cleared by any type or hardware mismatch. A firmware mismatch does not clear it,
                // so only type and hardware differences stop the firmware lookup.
                bool flag = true;
                int max1 = 0;
                int max2 = 0;
                // max[0] records that a type reference channel was found, and max[1] records the
                // same for hardware.
                bool[] max = new bool[2] { false, false };
                for (int i = 0; i < 8; ++i)
                {
                    soft_group[i] = TbSoftware_group[i];
                }
                for (int i = 0; i < 8; i++)
                {
                    for (int x = 0; x < 8; x++)
                    {
                        // C# string == compares values, and null == null is true. That is why null
                        // entries pair up with each other.
                        if (Controller_group[i] == Controller_group[x] && Controller_group[i] != "")
                        {
                            count[i]++;
                        }
                    }
                }
                for (int i = 0; i < 8; ++i)
                {
                    // count.Max() is evaluated on every pass of the loop, but count does not
                    // change here, so the maximum is the same each time. With counts
                    // 3,3,3,1,0,0,0,0 only channel 4 fails the test. Empty channels skip both
                    // branches.
                    if (count[i] != count.Max() && Controller_group[i] != "")
                    {
                        // The message reads "channel N's device type differs from the others",
                        // with N counted from 1.
                        Display_info("第" + (i + 1) + "通道设备类型和其他不同");
                        flag = false;
                    }
                    else if (Controller_group[i] != "")
                    {
                        // max1 becomes the first channel that belongs to the largest type group.
                        // max[0] stays false only when every type is empty.
                        if (max[0] == false)
                        {
                            max1 = i;
                            max[0] = true;
                        }
                    }
                }
                // count is reused for the next pass. Without the clear, the hardware counts would
                // add onto the type counts.
                Array.Clear(count, 0, 8);
                // Same counting as the type pass, applied to the hardware snapshot.
                for (int i = 0; i < 8; i++)
                {
                    for (int x = 0; x < 8; x++)
                    {
                        if (TbHardware_group[i] == TbHardware_group[x] && TbHardware_group[i] != "")
                        {
                            count[i]++;
                        }
                    }
                }
                for (int i = 0; i < 8; ++i)
                {
                    if (count[i] != count.Max() && TbHardware_group[i] != "")
                    {
                        // This uses the same wording as the type mismatch, so the message alone
                        // does not tell which of the two columns differed.
                        Display_info("第" + (i + 1) + "通道设备类型和其他不同");
                        flag = false;
                    }
                    else if (TbHardware_group[i] != "")
                    {
                        // max2 is used only in the fallback below, when no channel has a type.
                        if (max[1] == false)
                        {
                            max2 = i;
                            max[1] = true;
                        }
                    }
                }
                Array.Clear(count, 0, 8);
                // Same counting again, over the firmware text that was written back from the
                // display, including any "IMAGE-BREAK" entries.
                for (int i = 0; i < 8; i++)
                {
                    for (int x = 0; x < 8; x++)
                    {
                        if (TbSoftware_group[i] == TbSoftware_group[x] && TbSoftware_group[i] != "")
                        {
                            count[i]++;
                        }
                    }
                }
                // The firmware pass only reports mismatches. It does not pick a reference channel.
                for (int i = 0; i < 8; ++i)
                {
                    if (count[i] != count.Max() && TbSoftware_group[i] != "")
                    {
                        // The message reads "channel N's software version differs from the
                        // others". It is reported but does not block the lookup.
                        Display_info("第" + (i + 1) + "通道软件版本和其他不同");
                    }
                }
                // Hardware and firmware for the lookup come from the same channel as the type
                // majority, not from the hardware or firmware majorities. Example: with types
                // A,A,B and channel 1 of type A, channel 1's hardware and firmware are passed to
                // GetFirmwareList.
                if (max[0] == true)
                {
                    // The reference channel's values are stored even when the function returns
                    // early on a mismatch just below.
                    max_con = Controller_group[max1];
                    max_har = TbHardware_group[max1];
                    max_soft = TbSoftware_group[max1];
                    textBox1.Text = max_con + "  、  " + max_har;
                    // When called from OnInfoChange, clear_menu has already emptied the combo and
                    // disabled Update, so a type or hardware mismatch leaves both in that state.
                    if (flag == false)
                    {
                        return;
                    }
                    // The parent returns a list of firmware entries. BtnUpdate_Click later casts
                    // an entry to string and passes it to DoUpdate as the firmware path.
                    List<string> firmwareList = parent.GetFirmwareList(Controller_group[max1], TbHardware_group[max1], TbSoftware_group[max1]);
                    Log.Debug("FirmwareList    " + "Controller: " + Controller_group[max1] + " Hardware: " + TbHardware_group[max1] + " Firmware: " + TbSoftware_group[max1]);
                    // The list is bound before the empty check, so an empty result leaves the
                    // combo empty and Update in whatever state it had.
                    CbFirmware.DataSource = firmwareList;
                    // A null list would throw here. The catch below would then log it, with the
                    // combo already bound to null.
                    if (firmwareList.Count == 0)
                    {
                        Log.Debug("无获取到固件列表");
                        return;
                    }
                    // Selects the first entry, which gives the combo a SelectedIndex of at least
                    // 0, the condition BtnUpdate_Click checks.
                    CbFirmware.Text = firmwareList[0];
                    BtnUpdate.Enabled = true;
                    max1 = 0;
                }
                else
                {
                    // This branch is reached only when every channel's type is empty, so the
                    // lookup uses the first channel of the largest hardware group with an empty
                    // type.
                    if (!max[1])
                        return;
                    // Because every type is empty here, max_con is the empty or null type of the
                    // first channel in the largest hardware group.
                    max_con = Controller_group[max2];
                    max_har = TbHardware_group[max2];
                    max_soft = TbSoftware_group[max2];
                    textBox1.Text = max_con + "  、  " + max_har;
                    // Unlike the branch above, this one sets textBox1 and simply skips the lookup
                    // on a mismatch, without an early return.
                    if (flag)
                    {
                        List<string> firmwareList2 = parent.GetFirmwareList(Controller_group[max2], TbHardware_group[max2], TbSoftware_group[max2]);
                        Log.Debug("FirmwareList    " + "Controller: " + Controller_group[max2] + " Hardware: " + TbHardware_group[max2] + " Firmware: " + TbSoftware_group[max2]);
                        CbFirmware.DataSource = firmwareList2;
                        if (firmwareList2.Count == 0)
                        {
                            Log.Debug("无获取到固件列表");
                            return;
                        }
                        CbFirmware.Text = firmwareList2[0];
                        BtnUpdate.Enabled = true;
                    }
                }
            }
            else
            {
                // Also reached after a scan start, when escInfo is still null, with the same
                // effect.
                clear_menu();
            }
        }
        catch (Exception ex)
        {
            // Only the message is logged, with no stack trace. Rows written before the failure
            // stay on screen.
            Log.Error(ex.Message);
        }
    }

    /// <summary>
    /// Clears the four columns and the firmware choice and disables Update. Checkboxes, textBox1,
    /// the max_ fields and escInfo are left untouched.
    /// </summary>
    public void clear_menu()
    {
        // Columns are cleared row by row. The UID box is included, so InitData's "box already had
        // text" fallbacks see empty boxes afterwards.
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
        // The text is cleared before the data source is removed. After both steps the combo has no
        // items and SelectedIndex is -1.
        CbFirmware.Text = "";
        CbFirmware.DataSource = null;
        // Update stays disabled until a firmware list loads in InitData or OnChannelChange enables
        // at least one channel.
        BtnUpdate.Enabled = false;
    }

    /// <summary>
    /// Acts only on which_level 1. Like OnDeviceChange, events that arrive while the form is hidden
    /// are dropped.
    /// </summary>
    public void OnInfoChange(object sender, EventArgs e)
    {
        // The Visible and IsDisposed checks run on the caller's thread, before any marshaling.
        if (!Visible || IsDisposed)
            return;
        if (InvokeRequired)
        {
            Invoke(new Dele_OnInfoChange(OnInfoChange), sender, e);
            return;
        }
        InfoChangeEvent infoChangeEvent = e as InfoChangeEvent;
        // A null event, a different event type, or any other which_level is ignored, and escInfo
        // keeps its old value.
        if (infoChangeEvent != null && infoChangeEvent.which_level == 1)
        {
            escInfo = infoChangeEvent.Info;
            // The rows are cleared before InitData runs. Because the "box already had text"
            // branches there then see empty boxes, "IMAGE-BREAK" and "Unknown" appear only for
            // ticked channels.
            clear_menu();
            // InitData runs right after clear_menu on the UI thread, so its fallbacks start from
            // empty rows.
            InitData();
        }
    }

    /// <summary>
    /// Each click toggles between start and stop. The parent receives the pre-toggle isScan value,
    /// with true as the second argument on every click.
    /// </summary>
    private void BtnScan_Click(object sender, EventArgs e)
    {
        // The current isScan is passed before it is flipped, so the first click sends true (start)
        // and the next sends false (stop).
        parent.ScanChannel(isScan, true);
        // Set on start and on stop alike. Only a disconnect in OnDeviceChange resets it.
        begin_button = true;
        // Only the start branch resets the view. A stop click changes just the state flag and the
        // button text.
        if (isScan)
        {
            isScan = false;
            BtnScan.Text = "停止";
            BtnUpdate.Enabled = false;
            // Clears the channel selection before the new scan, sending a ChannelEvent for each
            // box that was ticked.
            InitChannel();
            // Runs with the previous escInfo while every channel is unticked. clear_menu then
            // empties the rows and the firmware list, so only what clear_menu does not reset
            // remains: escInfo.Firmware, textBox1 and the max_ fields.
            InitData();
            clear_menu();
        }
        else
        {
            // Back in the start-scan state. The view stays as it was until new info events arrive.
            isScan = true;
            BtnScan.Text = "扫描";
        }
    }

    /// <summary>
    /// Needs at least one ticked channel and a selected firmware. With no selection it returns
    /// without a message.
    /// </summary>
    private void BtnUpdate_Click(object sender, EventArgs e)
    {
        // All eight boxes are checked. One ticked box is enough to go on.
        if (CbCh1.Checked || CbCh2.Checked || CbCh3.Checked || CbCh4.Checked || CbCh5.Checked || CbCh6.Checked || CbCh7.Checked || CbCh8.Checked)
        {
            // SelectedIndex is -1 when no list has loaded or the list is empty.
            if (CbFirmware.SelectedIndex < 0)
            {
                return;
            }
            // Only the firmware path is passed on. The parent knows which channels to update from
            // the ChannelEvent notifications sent as boxes were ticked.
            string firmwarePath = (string)CbFirmware.Items[CbFirmware.SelectedIndex];
            parent.DoUpdate(firmwarePath);
        }
        else
        {
            // The message asks the user to select a channel to upgrade first, shown with the main
            // form as owner.
            MsgBox.Show(parent, "请先选中需升级通道", "温馨提示");
        }
    }

    /// <summary>
    /// Unlike the other handlers, this one has no Visible or IsDisposed check, so it also clears
    /// the form while hidden.
    /// </summary>
    public void change_mode_fun(object sender, EventArgs e)
    {
        // No Visible check comes before this, so the call is marshaled even while the form is
        // hidden.
        if (InvokeRequired)
        {
            Invoke(new change_mode(change_mode_fun), sender, e);
            return;
        }
        clearescinfoEvent clearescinfoEvent = e as clearescinfoEvent;
        // A null event, a different event type, or flag false does nothing. When flag is true,
        // rows are cleared before channels, and each ticked box then reports to the parent.
        if (clearescinfoEvent != null && clearescinfoEvent.flag)
        {
            clear_menu();
            InitChannel();
        }
    }

    /// <summary>
    /// The message is sent unchanged. Nothing is sent when no handler is subscribed, but the
    /// constructor always subscribes one.
    /// </summary>
    public void Display_info(string timebuf)
    {
        // Called from InitData on the UI thread. The subscriber receives the text in an
        // UpdateMsgChangeEvent's Msg.
        UpdateEvent?.Invoke(this, new UpdateMsgChangeEvent
        {
            Msg = timebuf
        });
    }

    /// <summary>
    /// Disposes components only when disposing is true and the container exists, then lets the base
    /// Form release the controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. All eight channel boxes share CbCh_CheckedChanged and carry Tags "0" to
    /// "7". The boxes and Update start disabled, and the four data columns are read-only apart from
    /// textBox1.
    /// </summary>
    private void InitializeComponent()
    {
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.UIDBox8 = new System.Windows.Forms.TextBox();
        this.UIDBox7 = new System.Windows.Forms.TextBox();
        this.UIDBox6 = new System.Windows.Forms.TextBox();
        this.UIDBox5 = new System.Windows.Forms.TextBox();
        this.UIDBox4 = new System.Windows.Forms.TextBox();
        this.UIDBox3 = new System.Windows.Forms.TextBox();
        this.UIDBox2 = new System.Windows.Forms.TextBox();
        this.UIDBox1 = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.TbSoftware8 = new System.Windows.Forms.TextBox();
        this.TbSoftware7 = new System.Windows.Forms.TextBox();
        this.BtnUpdate = new System.Windows.Forms.Button();
        this.CbFirmware = new System.Windows.Forms.ComboBox();
        this.label5 = new System.Windows.Forms.Label();
        this.TbSoftware6 = new System.Windows.Forms.TextBox();
        this.TbSoftware5 = new System.Windows.Forms.TextBox();
        this.TbSoftware4 = new System.Windows.Forms.TextBox();
        this.BtnScan = new System.Windows.Forms.Button();
        this.TbSoftware3 = new System.Windows.Forms.TextBox();
        this.TbSoftware2 = new System.Windows.Forms.TextBox();
        this.TbSoftware1 = new System.Windows.Forms.TextBox();
        this.TbHardware8 = new System.Windows.Forms.TextBox();
        this.label4 = new System.Windows.Forms.Label();
        this.TbHardware7 = new System.Windows.Forms.TextBox();
        this.TbHardware6 = new System.Windows.Forms.TextBox();
        this.TbHardware5 = new System.Windows.Forms.TextBox();
        this.TbHardware4 = new System.Windows.Forms.TextBox();
        this.TbHardware3 = new System.Windows.Forms.TextBox();
        this.TbHardware2 = new System.Windows.Forms.TextBox();
        this.TbHardware1 = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.CbCh1 = new System.Windows.Forms.CheckBox();
        this.CbCh2 = new System.Windows.Forms.CheckBox();
        this.CbCh4 = new System.Windows.Forms.CheckBox();
        this.CbCh3 = new System.Windows.Forms.CheckBox();
        this.CbCh5 = new System.Windows.Forms.CheckBox();
        this.CbCh6 = new System.Windows.Forms.CheckBox();
        this.CbCh7 = new System.Windows.Forms.CheckBox();
        this.CbCh8 = new System.Windows.Forms.CheckBox();
        this.TbController6 = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.TbController1 = new System.Windows.Forms.TextBox();
        this.TbController2 = new System.Windows.Forms.TextBox();
        this.TbController3 = new System.Windows.Forms.TextBox();
        this.TbController4 = new System.Windows.Forms.TextBox();
        this.TbController5 = new System.Windows.Forms.TextBox();
        this.TbController7 = new System.Windows.Forms.TextBox();
        this.TbController8 = new System.Windows.Forms.TextBox();
        this.panel14 = new System.Windows.Forms.Panel();
        this.textBox1 = new System.Windows.Forms.TextBox();
        this.label15 = new System.Windows.Forms.Label();
        this.groupBox3.SuspendLayout();
        this.panel14.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.panel14);
        this.groupBox3.Controls.Add(this.UIDBox8);
        this.groupBox3.Controls.Add(this.UIDBox7);
        this.groupBox3.Controls.Add(this.UIDBox6);
        this.groupBox3.Controls.Add(this.UIDBox5);
        this.groupBox3.Controls.Add(this.UIDBox4);
        this.groupBox3.Controls.Add(this.UIDBox3);
        this.groupBox3.Controls.Add(this.UIDBox2);
        this.groupBox3.Controls.Add(this.UIDBox1);
        this.groupBox3.Controls.Add(this.label1);
        this.groupBox3.Controls.Add(this.TbSoftware8);
        this.groupBox3.Controls.Add(this.TbSoftware7);
        this.groupBox3.Controls.Add(this.BtnUpdate);
        this.groupBox3.Controls.Add(this.CbFirmware);
        this.groupBox3.Controls.Add(this.label5);
        this.groupBox3.Controls.Add(this.TbSoftware6);
        this.groupBox3.Controls.Add(this.TbSoftware5);
        this.groupBox3.Controls.Add(this.TbSoftware4);
        this.groupBox3.Controls.Add(this.BtnScan);
        this.groupBox3.Controls.Add(this.TbSoftware3);
        this.groupBox3.Controls.Add(this.TbSoftware2);
        this.groupBox3.Controls.Add(this.TbSoftware1);
        this.groupBox3.Controls.Add(this.TbHardware8);
        this.groupBox3.Controls.Add(this.label4);
        this.groupBox3.Controls.Add(this.TbHardware7);
        this.groupBox3.Controls.Add(this.TbHardware6);
        this.groupBox3.Controls.Add(this.TbHardware5);
        this.groupBox3.Controls.Add(this.TbHardware4);
        this.groupBox3.Controls.Add(this.TbHardware3);
        this.groupBox3.Controls.Add(this.TbHardware2);
        this.groupBox3.Controls.Add(this.TbHardware1);
        this.groupBox3.Controls.Add(this.label3);
        this.groupBox3.Controls.Add(this.CbCh1);
        this.groupBox3.Controls.Add(this.CbCh2);
        this.groupBox3.Controls.Add(this.CbCh4);
        this.groupBox3.Controls.Add(this.CbCh3);
        this.groupBox3.Controls.Add(this.CbCh5);
        this.groupBox3.Controls.Add(this.CbCh6);
        this.groupBox3.Controls.Add(this.CbCh7);
        this.groupBox3.Controls.Add(this.CbCh8);
        this.groupBox3.Controls.Add(this.TbController6);
        this.groupBox3.Controls.Add(this.label2);
        this.groupBox3.Controls.Add(this.TbController1);
        this.groupBox3.Controls.Add(this.TbController2);
        this.groupBox3.Controls.Add(this.TbController3);
        this.groupBox3.Controls.Add(this.TbController4);
        this.groupBox3.Controls.Add(this.TbController5);
        this.groupBox3.Controls.Add(this.TbController7);
        this.groupBox3.Controls.Add(this.TbController8);
        this.groupBox3.Location = new System.Drawing.Point(5, 4);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(1332, 447);
        this.groupBox3.TabIndex = 34;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "设备信息";
        // 
        // UIDBox8
        // 
        this.UIDBox8.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.UIDBox8.Location = new System.Drawing.Point(923, 344);
        this.UIDBox8.Name = "UIDBox8";
        this.UIDBox8.ReadOnly = true;
        this.UIDBox8.Size = new System.Drawing.Size(238, 25);
        this.UIDBox8.TabIndex = 57;
        // 
        // UIDBox7
        // 
        this.UIDBox7.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.UIDBox7.Location = new System.Drawing.Point(923, 309);
        this.UIDBox7.Name = "UIDBox7";
        this.UIDBox7.ReadOnly = true;
        this.UIDBox7.Size = new System.Drawing.Size(238, 25);
        this.UIDBox7.TabIndex = 56;
        // 
        // UIDBox6
        // 
        this.UIDBox6.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.UIDBox6.Location = new System.Drawing.Point(923, 273);
        this.UIDBox6.Name = "UIDBox6";
        this.UIDBox6.ReadOnly = true;
        this.UIDBox6.Size = new System.Drawing.Size(238, 25);
        this.UIDBox6.TabIndex = 55;
        // 
        // UIDBox5
        // 
        this.UIDBox5.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.UIDBox5.Location = new System.Drawing.Point(923, 236);
        this.UIDBox5.Name = "UIDBox5";
        this.UIDBox5.ReadOnly = true;
        this.UIDBox5.Size = new System.Drawing.Size(238, 25);
        this.UIDBox5.TabIndex = 54;
        // 
        // UIDBox4
        // 
        this.UIDBox4.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.UIDBox4.Location = new System.Drawing.Point(923, 200);
        this.UIDBox4.Name = "UIDBox4";
        this.UIDBox4.ReadOnly = true;
        this.UIDBox4.Size = new System.Drawing.Size(238, 25);
        this.UIDBox4.TabIndex = 53;
        // 
        // UIDBox3
        // 
        this.UIDBox3.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.UIDBox3.Location = new System.Drawing.Point(923, 163);
        this.UIDBox3.Name = "UIDBox3";
        this.UIDBox3.ReadOnly = true;
        this.UIDBox3.Size = new System.Drawing.Size(238, 25);
        this.UIDBox3.TabIndex = 52;
        // 
        // UIDBox2
        // 
        this.UIDBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.UIDBox2.Location = new System.Drawing.Point(923, 127);
        this.UIDBox2.Name = "UIDBox2";
        this.UIDBox2.ReadOnly = true;
        this.UIDBox2.Size = new System.Drawing.Size(238, 25);
        this.UIDBox2.TabIndex = 51;
        // 
        // UIDBox1
        // 
        this.UIDBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.UIDBox1.Location = new System.Drawing.Point(923, 91);
        this.UIDBox1.Name = "UIDBox1";
        this.UIDBox1.ReadOnly = true;
        this.UIDBox1.Size = new System.Drawing.Size(238, 25);
        this.UIDBox1.TabIndex = 50;
        // 
        // label1
        // 
        this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.label1.Location = new System.Drawing.Point(990, 63);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(79, 25);
        this.label1.TabIndex = 49;
        this.label1.Text = "唯一码";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // TbSoftware8
        // 
        this.TbSoftware8.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbSoftware8.Location = new System.Drawing.Point(658, 345);
        this.TbSoftware8.Name = "TbSoftware8";
        this.TbSoftware8.ReadOnly = true;
        this.TbSoftware8.Size = new System.Drawing.Size(238, 25);
        this.TbSoftware8.TabIndex = 48;
        // 
        // TbSoftware7
        // 
        this.TbSoftware7.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbSoftware7.Location = new System.Drawing.Point(658, 310);
        this.TbSoftware7.Name = "TbSoftware7";
        this.TbSoftware7.ReadOnly = true;
        this.TbSoftware7.Size = new System.Drawing.Size(238, 25);
        this.TbSoftware7.TabIndex = 47;
        // 
        // BtnUpdate
        // 
        this.BtnUpdate.Enabled = false;
        this.BtnUpdate.Location = new System.Drawing.Point(125, 377);
        this.BtnUpdate.Name = "BtnUpdate";
        this.BtnUpdate.Size = new System.Drawing.Size(100, 30);
        this.BtnUpdate.TabIndex = 5;
        this.BtnUpdate.Text = "更新";
        this.BtnUpdate.UseVisualStyleBackColor = true;
        this.BtnUpdate.Click += new System.EventHandler(this.BtnUpdate_Click);
        // 
        // CbFirmware
        // 
        this.CbFirmware.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.CbFirmware.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.CbFirmware.FormattingEnabled = true;
        this.CbFirmware.Location = new System.Drawing.Point(557, 381);
        this.CbFirmware.Name = "CbFirmware";
        this.CbFirmware.Size = new System.Drawing.Size(300, 23);
        this.CbFirmware.TabIndex = 8;
        // 
        // label5
        // 
        this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.label5.Location = new System.Drawing.Point(457, 379);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(79, 25);
        this.label5.TabIndex = 3;
        this.label5.Text = "可用版本";
        this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // TbSoftware6
        // 
        this.TbSoftware6.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbSoftware6.Location = new System.Drawing.Point(658, 274);
        this.TbSoftware6.Name = "TbSoftware6";
        this.TbSoftware6.ReadOnly = true;
        this.TbSoftware6.Size = new System.Drawing.Size(238, 25);
        this.TbSoftware6.TabIndex = 46;
        // 
        // TbSoftware5
        // 
        this.TbSoftware5.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbSoftware5.Location = new System.Drawing.Point(658, 237);
        this.TbSoftware5.Name = "TbSoftware5";
        this.TbSoftware5.ReadOnly = true;
        this.TbSoftware5.Size = new System.Drawing.Size(238, 25);
        this.TbSoftware5.TabIndex = 45;
        // 
        // TbSoftware4
        // 
        this.TbSoftware4.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbSoftware4.Location = new System.Drawing.Point(658, 201);
        this.TbSoftware4.Name = "TbSoftware4";
        this.TbSoftware4.ReadOnly = true;
        this.TbSoftware4.Size = new System.Drawing.Size(238, 25);
        this.TbSoftware4.TabIndex = 44;
        // 
        // BtnScan
        // 
        this.BtnScan.Location = new System.Drawing.Point(10, 377);
        this.BtnScan.Name = "BtnScan";
        this.BtnScan.Size = new System.Drawing.Size(100, 30);
        this.BtnScan.TabIndex = 1;
        this.BtnScan.Text = "扫描";
        this.BtnScan.UseVisualStyleBackColor = true;
        this.BtnScan.Click += new System.EventHandler(this.BtnScan_Click);
        // 
        // TbSoftware3
        // 
        this.TbSoftware3.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbSoftware3.Location = new System.Drawing.Point(658, 164);
        this.TbSoftware3.Name = "TbSoftware3";
        this.TbSoftware3.ReadOnly = true;
        this.TbSoftware3.Size = new System.Drawing.Size(238, 25);
        this.TbSoftware3.TabIndex = 43;
        // 
        // TbSoftware2
        // 
        this.TbSoftware2.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbSoftware2.Location = new System.Drawing.Point(658, 128);
        this.TbSoftware2.Name = "TbSoftware2";
        this.TbSoftware2.ReadOnly = true;
        this.TbSoftware2.Size = new System.Drawing.Size(238, 25);
        this.TbSoftware2.TabIndex = 42;
        // 
        // TbSoftware1
        // 
        this.TbSoftware1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbSoftware1.Location = new System.Drawing.Point(658, 92);
        this.TbSoftware1.Name = "TbSoftware1";
        this.TbSoftware1.ReadOnly = true;
        this.TbSoftware1.Size = new System.Drawing.Size(238, 25);
        this.TbSoftware1.TabIndex = 41;
        // 
        // TbHardware8
        // 
        this.TbHardware8.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbHardware8.Location = new System.Drawing.Point(394, 345);
        this.TbHardware8.Name = "TbHardware8";
        this.TbHardware8.ReadOnly = true;
        this.TbHardware8.Size = new System.Drawing.Size(238, 25);
        this.TbHardware8.TabIndex = 40;
        // 
        // label4
        // 
        this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.label4.Location = new System.Drawing.Point(730, 64);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(79, 25);
        this.label4.TabIndex = 32;
        this.label4.Text = "固件版本";
        this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // TbHardware7
        // 
        this.TbHardware7.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbHardware7.Location = new System.Drawing.Point(394, 310);
        this.TbHardware7.Name = "TbHardware7";
        this.TbHardware7.ReadOnly = true;
        this.TbHardware7.Size = new System.Drawing.Size(238, 25);
        this.TbHardware7.TabIndex = 39;
        // 
        // TbHardware6
        // 
        this.TbHardware6.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbHardware6.Location = new System.Drawing.Point(394, 274);
        this.TbHardware6.Name = "TbHardware6";
        this.TbHardware6.ReadOnly = true;
        this.TbHardware6.Size = new System.Drawing.Size(238, 25);
        this.TbHardware6.TabIndex = 38;
        // 
        // TbHardware5
        // 
        this.TbHardware5.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbHardware5.Location = new System.Drawing.Point(394, 237);
        this.TbHardware5.Name = "TbHardware5";
        this.TbHardware5.ReadOnly = true;
        this.TbHardware5.Size = new System.Drawing.Size(238, 25);
        this.TbHardware5.TabIndex = 37;
        // 
        // TbHardware4
        // 
        this.TbHardware4.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbHardware4.Location = new System.Drawing.Point(394, 201);
        this.TbHardware4.Name = "TbHardware4";
        this.TbHardware4.ReadOnly = true;
        this.TbHardware4.Size = new System.Drawing.Size(238, 25);
        this.TbHardware4.TabIndex = 36;
        // 
        // TbHardware3
        // 
        this.TbHardware3.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbHardware3.Location = new System.Drawing.Point(394, 164);
        this.TbHardware3.Name = "TbHardware3";
        this.TbHardware3.ReadOnly = true;
        this.TbHardware3.Size = new System.Drawing.Size(238, 25);
        this.TbHardware3.TabIndex = 35;
        // 
        // TbHardware2
        // 
        this.TbHardware2.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbHardware2.Location = new System.Drawing.Point(394, 128);
        this.TbHardware2.Name = "TbHardware2";
        this.TbHardware2.ReadOnly = true;
        this.TbHardware2.Size = new System.Drawing.Size(238, 25);
        this.TbHardware2.TabIndex = 34;
        // 
        // TbHardware1
        // 
        this.TbHardware1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbHardware1.Location = new System.Drawing.Point(394, 92);
        this.TbHardware1.Name = "TbHardware1";
        this.TbHardware1.ReadOnly = true;
        this.TbHardware1.Size = new System.Drawing.Size(238, 25);
        this.TbHardware1.TabIndex = 33;
        // 
        // label3
        // 
        this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.label3.Location = new System.Drawing.Point(462, 64);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(79, 25);
        this.label3.TabIndex = 31;
        this.label3.Text = "硬件版本";
        this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // CbCh1
        // 
        this.CbCh1.Enabled = false;
        this.CbCh1.Location = new System.Drawing.Point(35, 87);
        this.CbCh1.Name = "CbCh1";
        this.CbCh1.Size = new System.Drawing.Size(75, 25);
        this.CbCh1.TabIndex = 1;
        this.CbCh1.Tag = "0";
        this.CbCh1.Text = "通道1";
        this.CbCh1.UseVisualStyleBackColor = true;
        this.CbCh1.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
        // 
        // CbCh2
        // 
        this.CbCh2.Enabled = false;
        this.CbCh2.Location = new System.Drawing.Point(35, 122);
        this.CbCh2.Name = "CbCh2";
        this.CbCh2.Size = new System.Drawing.Size(75, 25);
        this.CbCh2.TabIndex = 2;
        this.CbCh2.Tag = "1";
        this.CbCh2.Text = "通道2";
        this.CbCh2.UseVisualStyleBackColor = true;
        this.CbCh2.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
        // 
        // CbCh4
        // 
        this.CbCh4.Enabled = false;
        this.CbCh4.Location = new System.Drawing.Point(35, 194);
        this.CbCh4.Name = "CbCh4";
        this.CbCh4.Size = new System.Drawing.Size(75, 25);
        this.CbCh4.TabIndex = 4;
        this.CbCh4.Tag = "3";
        this.CbCh4.Text = "通道4";
        this.CbCh4.UseVisualStyleBackColor = true;
        this.CbCh4.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
        // 
        // CbCh3
        // 
        this.CbCh3.Enabled = false;
        this.CbCh3.Location = new System.Drawing.Point(35, 160);
        this.CbCh3.Name = "CbCh3";
        this.CbCh3.Size = new System.Drawing.Size(75, 25);
        this.CbCh3.TabIndex = 3;
        this.CbCh3.Tag = "2";
        this.CbCh3.Text = "通道3";
        this.CbCh3.UseVisualStyleBackColor = true;
        this.CbCh3.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
        // 
        // CbCh5
        // 
        this.CbCh5.Enabled = false;
        this.CbCh5.Location = new System.Drawing.Point(35, 230);
        this.CbCh5.Name = "CbCh5";
        this.CbCh5.Size = new System.Drawing.Size(75, 25);
        this.CbCh5.TabIndex = 5;
        this.CbCh5.Tag = "4";
        this.CbCh5.Text = "通道5";
        this.CbCh5.UseVisualStyleBackColor = true;
        this.CbCh5.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
        // 
        // CbCh6
        // 
        this.CbCh6.Enabled = false;
        this.CbCh6.Location = new System.Drawing.Point(35, 268);
        this.CbCh6.Name = "CbCh6";
        this.CbCh6.Size = new System.Drawing.Size(75, 25);
        this.CbCh6.TabIndex = 6;
        this.CbCh6.Tag = "5";
        this.CbCh6.Text = "通道6";
        this.CbCh6.UseVisualStyleBackColor = true;
        this.CbCh6.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
        // 
        // CbCh7
        // 
        this.CbCh7.Enabled = false;
        this.CbCh7.Location = new System.Drawing.Point(35, 305);
        this.CbCh7.Name = "CbCh7";
        this.CbCh7.Size = new System.Drawing.Size(75, 25);
        this.CbCh7.TabIndex = 7;
        this.CbCh7.Tag = "6";
        this.CbCh7.Text = "通道7";
        this.CbCh7.UseVisualStyleBackColor = true;
        this.CbCh7.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
        // 
        // CbCh8
        // 
        this.CbCh8.Enabled = false;
        this.CbCh8.Location = new System.Drawing.Point(35, 339);
        this.CbCh8.Name = "CbCh8";
        this.CbCh8.Size = new System.Drawing.Size(75, 25);
        this.CbCh8.TabIndex = 8;
        this.CbCh8.Tag = "7";
        this.CbCh8.Text = "通道8";
        this.CbCh8.UseVisualStyleBackColor = true;
        this.CbCh8.CheckedChanged += new System.EventHandler(this.CbCh_CheckedChanged);
        // 
        // TbController6
        // 
        this.TbController6.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbController6.Location = new System.Drawing.Point(131, 273);
        this.TbController6.Name = "TbController6";
        this.TbController6.ReadOnly = true;
        this.TbController6.Size = new System.Drawing.Size(238, 25);
        this.TbController6.TabIndex = 13;
        // 
        // label2
        // 
        this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.label2.Location = new System.Drawing.Point(199, 64);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(79, 25);
        this.label2.TabIndex = 0;
        this.label2.Text = "设备类型";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // TbController1
        // 
        this.TbController1.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbController1.Location = new System.Drawing.Point(131, 92);
        this.TbController1.Name = "TbController1";
        this.TbController1.ReadOnly = true;
        this.TbController1.Size = new System.Drawing.Size(238, 25);
        this.TbController1.TabIndex = 4;
        // 
        // TbController2
        // 
        this.TbController2.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbController2.Location = new System.Drawing.Point(131, 127);
        this.TbController2.Name = "TbController2";
        this.TbController2.ReadOnly = true;
        this.TbController2.Size = new System.Drawing.Size(238, 25);
        this.TbController2.TabIndex = 9;
        // 
        // TbController3
        // 
        this.TbController3.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbController3.Location = new System.Drawing.Point(131, 162);
        this.TbController3.Name = "TbController3";
        this.TbController3.ReadOnly = true;
        this.TbController3.Size = new System.Drawing.Size(238, 25);
        this.TbController3.TabIndex = 10;
        // 
        // TbController4
        // 
        this.TbController4.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbController4.Location = new System.Drawing.Point(131, 199);
        this.TbController4.Name = "TbController4";
        this.TbController4.ReadOnly = true;
        this.TbController4.Size = new System.Drawing.Size(238, 25);
        this.TbController4.TabIndex = 11;
        // 
        // TbController5
        // 
        this.TbController5.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbController5.Location = new System.Drawing.Point(131, 235);
        this.TbController5.Name = "TbController5";
        this.TbController5.ReadOnly = true;
        this.TbController5.Size = new System.Drawing.Size(238, 25);
        this.TbController5.TabIndex = 12;
        // 
        // TbController7
        // 
        this.TbController7.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbController7.Location = new System.Drawing.Point(131, 309);
        this.TbController7.Name = "TbController7";
        this.TbController7.ReadOnly = true;
        this.TbController7.Size = new System.Drawing.Size(238, 25);
        this.TbController7.TabIndex = 14;
        // 
        // TbController8
        // 
        this.TbController8.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.TbController8.Location = new System.Drawing.Point(131, 344);
        this.TbController8.Name = "TbController8";
        this.TbController8.ReadOnly = true;
        this.TbController8.Size = new System.Drawing.Size(238, 25);
        this.TbController8.TabIndex = 15;
        // 
        // panel14
        // 
        this.panel14.Controls.Add(this.textBox1);
        this.panel14.Controls.Add(this.label15);
        this.panel14.Location = new System.Drawing.Point(223, 410);
        this.panel14.Name = "panel14";
        this.panel14.Size = new System.Drawing.Size(926, 39);
        this.panel14.TabIndex = 63;
        // 
        // textBox1
        // 
        this.textBox1.Location = new System.Drawing.Point(332, 3);
        this.textBox1.Name = "textBox1";
        this.textBox1.Size = new System.Drawing.Size(414, 25);
        this.textBox1.TabIndex = 62;
        // 
        // label15
        // 
        this.label15.AutoSize = true;
        this.label15.Location = new System.Drawing.Point(67, 10);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(247, 15);
        this.label15.TabIndex = 61;
        this.label15.Text = "当前固件对应设备类型、硬件版本：";
        // 
        // xianshi1
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1349, 506);
        this.Controls.Add(this.groupBox3);
        this.Name = "xianshi1";
        this.Text = "xianshi1";
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.panel14.ResumeLayout(false);
        this.panel14.PerformLayout();
        this.ResumeLayout(false);
    }
}
}
