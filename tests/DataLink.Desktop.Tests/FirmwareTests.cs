/*
 * Drives the firmware page of the main window over a pty pair, with a Device answering on the
 * pty's device end. Each test starts that Device, points the page's port picker at the tool end,
 * opens the link with the on/off button, and checks both what the page shows and what the Device
 * recorded (its link mode and each unit's version). Every control is read by its private field
 * name inside app.Ui, so all access happens on the UI thread. Connect must come before any click,
 * and Disconnect in each finally leaves the port closed for the next test in the shared
 * collection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataLink.Custom;
using MotorController;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// The firmware page (FrmFirmware1 with EscUpgradeView/DataLinkUpgradeView) through FrmMain's DataLink frames
    /// against the motor-controller stand-in, with the shipped firmware database.
    /// </summary>
    [Collection("SerialLink")]
    public class FirmwareTests
    {
        /// <summary>
        /// Fixture shared by the SerialLink collection; it holds the running main window and
        /// marshals calls onto its UI thread.
        /// </summary>
        private readonly SerialLinkFixture app;

        public FirmwareTests(SerialLinkFixture app)
        {
            this.app = app;
        }

        private FrmFirmware1 Page
        {
            // Looked up again on each use from FrmMain's private field rather than cached in the
            // test.
            get { return SerialLinkFixture.Field<FrmFirmware1>(app.Main, "frmFirmware1"); }
        }

        private T Control<T>(object form, string name)
        {
            // The field is read inside app.Ui so a control is never touched from the test thread.
            return app.Ui(() => SerialLinkFixture.Field<T>(form, name));
        }

        private string Text(object form, string name)
        {
            // Works for any Control-derived field (labels, text boxes, combo boxes), since only
            // Text is read.
            return app.Ui(() => SerialLinkFixture.Field<Control>(form, name).Text);
        }

        private string Log()
        {
            return Text(Page, "richTextBox1");
        }

        private void WaitForLog(string text)
        {
            // Polls every 100 ms for at most 300 rounds, about 30 seconds. It then asserts through
            // Logged, so a timeout fails with the whole log in the message instead of passing
            // silently.
            for (int i = 0; i < 300 && !Log().Contains(text); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Logged(text);
        }

        private void Logged(string text)
        {
            string log = Log();
            Assert.True(log.Contains(text), "not in the log: " + text + "\n" + log);
        }

        private void Click(object form, string name)
        {
            app.Ui(() =>
            {
                object control = SerialLinkFixture.Field<Control>(form, name);
                // Only radio buttons and buttons are expected; any other control type fails the
                // cast to Button.
                if (control is RadioButton radio)
                {
                    radio.PerformClick();
                }
                else
                {
                    ((Button)control).PerformClick();
                }
            });
        }

        /// <summary>Shows the page, opens its port to the device and waits for the link to answer.</summary>
        private void Connect(PtyPair pty, Device device)
        {
            // The Device is started before the port opens, so it is already listening when the
            // page's first frames arrive.
            device.Start();
            app.Ui(() =>
            {
                app.Main.ShowPage(Page);
                MySerialB picker = SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial").mySerialB;
                // The picker is given a one-entry port list, so index 0 and the port name both
                // select the tool end at 115200 baud.
                picker.Ports = new[] { pty.ToolPath };
                picker.PortIndex = 0;
                picker.Port = pty.ToolPath;
                picker.Baud = "115200";
                // The log is cleared so later log assertions see only lines from this test.
                SerialLinkFixture.Field<RichTextBox>(Page, "richTextBox1").Clear();
            });
            app.ClickOnOff(Page);
            // ClickOnOff toggles the port; this waits up to 10 seconds for FrmMain to report it
            // open.
            SerialLinkFixture.WaitUntil(() => app.Ui(() => app.Main.IsOpen), 10, "port open");
        }

        private void Disconnect()
        {
            // Returns early when the port is already closed, so a finally after a failed Connect
            // does not toggle the port open again.
            if (!app.Ui(() => app.Main.IsOpen))
            {
                return;
            }
            app.ClickOnOff(Page);
            SerialLinkFixture.WaitUntil(() => !app.Ui(() => app.Main.IsOpen), 10, "port closed");
            // Dismisses any message box that closing the link raised, so it cannot keep the main
            // window disabled for the next test.
            app.CloseMessages();
        }

        [Fact]
        public void PageShowsTheDatabaseVersionAndSwitchesTheLinksMode()
        {
            using (PtyPair pty = new PtyPair())
            using (Device device = new Device(pty.DevicePath, StreamKind.None))
            {
                Connect(pty, device);
                try
                {
                    // The label text comes from the firmware database the page loads.
                    Assert.Equal("数据库版本: 2026.11.11", Text(Page, "LbVersion"));
                    // the page starts on the UART controller view, and the link is told so on connect
                    SerialLinkFixture.WaitUntil(() => device.LinkMode == 4, 10, "mode 4 on the link");

                    Click(Page, "RbDataLink");
                    // Picking the DataLink view must change the Device's link mode from 4 to 3.
                    SerialLinkFixture.WaitUntil(() => device.LinkMode == 3, 10, "mode 3 on the link");
                    DataLinkUpgradeView view = Control<DataLinkUpgradeView>(Page, "m_dataLinkView");
                    SerialLinkFixture.WaitUntil(() => Text(view, "TbController") == "DATALINK", 10, "link information");
                    Assert.Equal("DL_HW_V1", Text(view, "TbHardware"));
                    Assert.Equal("V110", Text(view, "TbFirmware"));
                    // The firmware list offered for the link unit holds exactly one entry.
                    Assert.Equal(new[] { "V111" }, app.Ui(() => SerialLinkFixture.Field<ComboBox>(view, "CbFirmware").Items.Cast<string>().ToArray()));
                }
                finally
                {
                    Disconnect();
                }
            }
        }

        [Fact]
        public void ScanListsTheChannelsAndUpdateFlashesTheTickedOnes()
        {
            using (PtyPair pty = new PtyPair())
            using (Device device = new Device(pty.DevicePath, StreamKind.None))
            {
                // Units[n][2] is the version field the later asserts read; unit 2 starts at V202
                // while units 1, 3 and 4 keep V201, so the scan sees mixed versions.
                device.Units[2][2] = "V202";
                Connect(pty, device);
                try
                {
                    Click(Page, "RbUE");
                    EscUpgradeView view = Control<EscUpgradeView>(Page, "m_escView");
                    // The scan button stays disabled until the page is ready on the link, so
                    // clicking earlier would do nothing.
                    SerialLinkFixture.WaitUntil(() => app.Ui(() => SerialLinkFixture.Field<Button>(view, "BtnScan").Enabled), 10, "scan enabled");
                    Click(view, "BtnScan");
                    // Channel 4's controller text is waited on; channel 5 has no unit, so its
                    // fields stay empty and its checkbox is disabled.
                    SerialLinkFixture.WaitUntil(() => Text(view, "TbController4") == "AIRCRAFT_ESC_V2", 10, "scanned channels");
                    Assert.Equal("HW_V2_40A", Text(view, "TbHardware1"));
                    Assert.Equal("V201", Text(view, "TbSoftware1"));
                    Assert.Equal("V202", Text(view, "TbSoftware2"));
                    Assert.Equal("", Text(view, "TbController5"));
                    Assert.Equal("V202", Text(view, "CbFirmware"));
                    Assert.True(app.Ui(() => SerialLinkFixture.Field<CheckBox>(view, "CbCh4").Checked));
                    Assert.False(app.Ui(() => SerialLinkFixture.Field<CheckBox>(view, "CbCh5").Enabled));

                    // Channel 3 is unticked, so the update must leave it at V201.
                    app.Ui(() => SerialLinkFixture.Field<CheckBox>(view, "CbCh3").Checked = false);
                    Click(view, "BtnUpdate");
                    WaitForLog("升级完成");
                    Logged("通道1从V201升级到V202升级成功");
                    Logged("通道4从V201升级到V202升级成功");
                    Assert.DoesNotContain("通道3从", Log());
                    // Units 1 to 4 afterwards: 1 and 4 flashed, 2 already at V202, 3 skipped,
                    // giving V202, V202, V201, V202.
                    Assert.Equal(new[] { "V202", "V202", "V201", "V202" }, device.Units.Skip(1).Take(4).Select(u => u[2]).ToArray());
                    // the rescan after the update shows the new version
                    SerialLinkFixture.WaitUntil(() => Text(view, "TbSoftware1") == "V202", 10, "rescan");
                    Click(view, "BtnScan");
                }
                finally
                {
                    Disconnect();
                }
            }
        }

        [Fact]
        public void LinkDeviceIsUpdatedFromItsOwnView()
        {
            using (PtyPair pty = new PtyPair())
            using (Device device = new Device(pty.DevicePath, StreamKind.None))
            {
                Connect(pty, device);
                try
                {
                    Click(Page, "RbDataLink");
                    DataLinkUpgradeView view = Control<DataLinkUpgradeView>(Page, "m_dataLinkView");
                    // The update is only clicked once the link is in mode 3 and FrmMain holds the
                    // link's information.
                    SerialLinkFixture.WaitUntil(() => device.LinkMode == 3 && app.Ui(() => SerialLinkFixture.Field<EscInfo>(app.Main, "LinkInfo")) != null, 10, "link information");
                    SerialLinkFixture.WaitUntil(() => Text(view, "TbController") == "DATALINK", 10, "link information shown");
                    Click(view, "BtnUpdate");
                    WaitForLog("升级完成");
                    Logged("设备从V110升级到V111升级成功");
                    // Units[0] is the link unit itself, whose version the update rewrites from
                    // V110 to V111.
                    Assert.Equal("V111", device.Units[0][2]);
                    SerialLinkFixture.WaitUntil(() => Text(view, "TbFirmware") == "V111", 10, "new version shown");
                }
                finally
                {
                    Disconnect();
                }
            }
        }
    }
}
