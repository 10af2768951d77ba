using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using MotorController;
using Xunit;
using Xunit.Abstractions;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// The live pages through FrmMain's serial link against the motor-controller stand-in on a
    /// socat pty pair.
    /// </summary>
    [Collection("SerialLink")]
    public class SerialLinkTests
    {
        private readonly SerialLinkFixture app;
        private readonly ITestOutputHelper output;

        public SerialLinkTests(SerialLinkFixture app, ITestOutputHelper output)
        {
            this.app = app;
            this.output = output;
        }

        /// <summary>The stand-in on the pty's device end, its log in the test output.</summary>
        private Device Start(PtyPair pty, StreamKind stream)
        {
            Device device = new Device(pty.DevicePath, stream);
            device.Log += text => output.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + text);
            device.Start();
            return device;
        }

        private T Page<T>(string field) where T : Form
        {
            return SerialLinkFixture.Field<T>(app.Main, field);
        }

        private int Samples<T>(Form page, int index)
        {
            return app.Ui(() =>
            {
                List<ObservableCollection<T>> data = SerialLinkFixture.Field<List<ObservableCollection<T>>>(page, "DataList");
                // Returns 0 while the channel's collection does not exist yet, so a wait can poll
                // before the first frame arrives instead of failing on the index.
                return data.Count > index ? data[index].Count : 0;
            });
        }

        private T Last<T>(Form page, int index)
        {
            // Throws when the channel has no samples; callers wait for samples first.
            return app.Ui(() => SerialLinkFixture.Field<List<ObservableCollection<T>>>(page, "DataList")[index].Last());
        }

        /// <summary>Stops the page's session (as its stop button does) if the port is still open.</summary>
        private void Stop(Form page)
        {
            // Message boxes are closed before the stop, and again afterwards for any the stop
            // itself raises.
            app.CloseMessages();
            if (app.Ui(() => app.Main.IsOpen))
            {
                // The button is clicked only while the port is open, because the same button
                // starts a new session on a closed link.
                app.ClickOnOff(page);
                SerialLinkFixture.WaitUntil(() => !app.Ui(() => app.Main.IsOpen), 10, "port closed");
            }
            app.CloseMessages();
        }

        [Fact]
        public void UartChartShowsTheControllersTelemetry()
        {
            using (PtyPair pty = new PtyPair())
            using (Device device = Start(pty, StreamKind.Uart))
            {
                FrmUartChart page = Page<FrmUartChart>("frmUartChart");
                try
                {
                    // Closes the dialogs, port and page readers an earlier test left behind before
                    // this page opens.
                    app.Reset();
                    app.Open(page, pty.ToolPath);
                    app.ClickOnOff(page);
                    app.AnswerMotorDialog();
                    // The wait is on the eighth channel's collection holding ten samples.
                    SerialLinkFixture.WaitUntil(() => Samples<Drone>(page, 7) >= 10, 20, "UART samples on all 8 channels");

                    // the last sample of channel 1 and the left panel's read-out, taken together on the UI thread
                    (Drone d, string[] readout) = app.Ui(() => (Last<Drone>(page, 0), SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial").Values));
                    Motor m = device.Motors[0];
                    Assert.Equal(1, d.Bale);
                    Assert.InRange(d.Volt, m.Volt - 1, m.Volt + 1);
                    Assert.InRange(d.Rpm, 1, 4500);
                    Assert.InRange(d.Mos, 20, 100);
                    Assert.Equal(d.Rpm.ToString(), readout[1]);

                    // channel 2 chosen while streaming: each series holds one point per sample of it
                    app.Ui(() => SerialLinkFixture.Field<FlowLayoutPanel>(page, "ChannelPanel").Controls.OfType<RadioButton>().Single(b => b.Text == "2").Checked = true);
                    // Checking channel 2's button switches DynamicData to that channel, so its
                    // last sample must carry Bale 2. The field is read afresh on each call of this
                    // function rather than one collection being held across the waits.
                    Func<ObservableCollection<Drone>> shown = () => SerialLinkFixture.Field<ObservableCollection<Drone>>(page, "DynamicData");
                    SerialLinkFixture.WaitUntil(() => app.Ui(() => shown().Count) >= 10, 20, "samples of channel 2");
                    (Drone last, int samples, int[] points) = app.Ui(() => (shown().Last(), shown().Count,
                        SerialLinkFixture.Field<Steema.TeeChart.TChart>(page, "chart").Series.Cast<Steema.TeeChart.Styles.Series>().Select(s => s.Count).ToArray()));
                    Assert.Equal(2, last.Bale);
                    // Every chart series must have exactly as many points as DynamicData has
                    // samples. Both counts are read in one UI-thread call, so no sample can arrive
                    // between them.
                    Assert.All(points, n => Assert.Equal(samples, n));
                }
                finally
                {
                    Stop(page);
                }
            }
        }

        [Fact]
        public void DebugSessionSetsBusSpeedAndDrivesTheMotorByThrottle()
        {
            using (PtyPair pty = new PtyPair())
            using (Device device = Start(pty, StreamKind.Auto))
            {
                FrmDebugChart page = Page<FrmDebugChart>("frmDebugChart");
                try
                {
                    app.Reset();
                    app.Open(page, pty.ToolPath);
                    app.ClickOnOff(page);
                    app.AnswerMotorDialog();
                    SerialLinkFixture.WaitUntil(() => device.Capturing, 10, "debug start command");
                    Assert.True(device.Connected);
                    SerialLinkFixture.WaitUntil(() => device.BusSpeed == 1, 10, "bus speed");

                    // controller type "brushless on the extended-id protocol" (mode 2), whatever an earlier load left
                    app.Ui(() => SerialLinkFixture.Field<RadioButton>(page, "RbSf").Checked = true);
                    // RbSf is checked just before, so this check is a real change: setting Checked
                    // to true on a button that is already checked raises no CheckedChanged.
                    app.Ui(() => SerialLinkFixture.Field<RadioButton>(page, "RbHw").Checked = true);
                    // the throttle goes to the chosen channel: channel 1
                    Func<RadioButton> channel1 = () => SerialLinkFixture.Field<FlowLayoutPanel>(page, "ChannelPanel").Controls.OfType<RadioButton>().FirstOrDefault(b => b.Text == "1");
                    // Channel 1's button appears only once its frames are in, so the test waits
                    // for it before choosing it.
                    SerialLinkFixture.WaitUntil(() => app.Ui(() => channel1() != null), 10, "channel 1 in the channel list");
                    app.Ui(() => channel1().Checked = true);
                    app.Ui(() => SerialLinkFixture.Field<RadioButton>(page, "RbHigh").Checked = true);
                    // Choosing RbHigh must bring the first motor's throttle input close to 1.
                    SerialLinkFixture.WaitUntil(() => device.Motors[0].ThrottleIn > 0.99, 10, "full throttle at the device");
                    // the channels stand in the order their first frames came in
                    SerialLinkFixture.WaitUntil(() =>
                    {
                        // Channel 1 is looked up by its id in IdList, because its index depends on
                        // the order in which frames arrived.
                        int index = app.Ui(() => SerialLinkFixture.Field<List<int>>(page, "IdList").IndexOf(1));
                        return index >= 0 && Samples<Drone>(page, index) > 0 && Last<Drone>(page, index).Rpm > 2000;
                    }, 20, "rpm rising on channel 1");
                    // The throttle goes only to the chosen channel, so the second motor stays at
                    // 0.
                    Assert.Equal(0, device.Motors[1].ThrottleIn);

                    app.Ui(() => SerialLinkFixture.Field<RadioButton>(page, "RbClose").Checked = true);
                    Stop(page);
                    SerialLinkFixture.WaitUntil(() => !device.Capturing, 5, "debug stop command");

                    // a second session after the stop connects again
                    app.ClickOnOff(page);
                    app.AnswerMotorDialog();
                    SerialLinkFixture.WaitUntil(() => device.Capturing, 10, "second debug start command");
                }
                finally
                {
                    Stop(page);
                }
                SerialLinkFixture.WaitUntil(() => !device.Capturing, 5, "debug stop command");
            }
        }

        [Fact]
        public void BleChartShowsTheControllersTelemetry()
        {
            using (PtyPair pty = new PtyPair())
            using (Device device = Start(pty, StreamKind.Ble))
            {
                FrmBleChart page = Page<FrmBleChart>("frmBleChart");
                try
                {
                    app.Reset();
                    app.Open(page, pty.ToolPath);
                    app.ClickOnOff(page);
                    app.AnswerMotorDialog();
                    // The wait needs five samples in the page's first collection; the next line
                    // needs five points in the chart's first series.
                    SerialLinkFixture.WaitUntil(() => Samples<BleData>(page, 0) >= 5, 20, "BLE samples");
                    Assert.True(app.Ui(() => SerialLinkFixture.Field<Steema.TeeChart.TChart>(page, "chart")[0].Count) >= 5);

                    // 转速 and 电压 in the left panel are the motor's, once it turns (the stand-in
                    // sweeps its throttle)
                    Motor m = device.Motors[0];
                    SerialLinkFixture.WaitUntil(() =>
                    {
                        string[] readout = app.Ui(() => SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial").Values);
                        return m.Rpm > 1000 && Math.Abs(double.Parse(readout[1]) - m.Rpm) < 300 && Math.Abs(double.Parse(readout[4]) - m.Volt) <= 1;
                    }, 30, "the motor's speed and voltage in the read-out");
                }
                finally
                {
                    Stop(page);
                }
            }
        }
    }
}
