using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MotorController;
using Xunit;
using Xunit.Abstractions;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// The parameters page (FrmUartSettingsB, editors from UART_D.DAT) reading and writing a
    /// controller's registers through FrmMain.SendChannelCommands and OnParameterChange.
    /// </summary>
    [Collection("SerialLink")]
    public class UartSettingsTests
    {
        private readonly SerialLinkFixture app;
        private readonly ITestOutputHelper output;

        public UartSettingsTests(SerialLinkFixture app, ITestOutputHelper output)
        {
            this.app = app;
            this.output = output;
        }

        private FrmUartSettingsB Page
        {
            get { return SerialLinkFixture.Field<FrmUartSettingsB>(app.Main, "frmUartSettingsB"); }
        }

        /// <summary>The stand-in on the device end; crcMode: the CRC modes it accepts (-1 both).</summary>
        private Device Start(PtyPair pty, int crcMode, List<string> log)
        {
            Device device = new Device(pty.DevicePath, StreamKind.None, crcMode);
            device.Log += text =>
            {
                // The log callback and the tests' later checks both lock the list.
                lock (log)
                {
                    log.Add(text);
                }
                output.WriteLine(text);
            };
            device.Start();
            return device;
        }

        /// <summary>Shows the page, opens its port (picker B) and waits until reading is offered.</summary>
        private void Connect(PtyPair pty)
        {
            app.CloseMessages();
            app.Ui(() =>
            {
                // a link another test left open is dropped first
                app.Main.serialHelper.Close();
                // After the helper is closed, FrmSerial's IsOpen flag is cleared by hand and the
                // main window enabled again, so the page starts from a closed link whatever a
                // failed test left.
                SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial").IsOpen = false;
                app.Main.Enabled = true;
                app.Main.ShowPage(Page);
                // Picker B is the one this page uses; it gets the pty's tool end as its only port.
                MySerialB picker = SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial").mySerialB;
                picker.Ports = new[] { pty.ToolPath };
                picker.PortIndex = 0;
                picker.Port = pty.ToolPath;
                // a fresh page: once a controller needed CRC mode 1 the page stays on it
                typeof(FrmUartSettingsB).GetField("isOld", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Page, false);
            });
            app.ClickOnOff(Page);
            SerialLinkFixture.WaitUntil(() => app.Ui(() => app.Main.IsOpen), 10, "port open");
            // The read button turning enabled is taken as the sign that the connection is
            // finished.
            SerialLinkFixture.WaitUntil(() => app.Ui(() => Control<Button>("BtnRead").Enabled), 10, "reading offered");
        }

        private void Disconnect()
        {
            // Each Message call closes one box through its button, so the loop runs until none is
            // left.
            while (app.Ui(() => Application.OpenForms.OfType<MsgBox2>().Any()))
            {
                Message();
            }
            if (app.Ui(() => app.Main.IsOpen))
            {
                // Clicked only while the port is open, since the same button would otherwise open
                // a new connection.
                app.ClickOnOff(Page);
                SerialLinkFixture.WaitUntil(() => !app.Ui(() => app.Main.IsOpen), 10, "port closed");
            }
        }

        private T Control<T>(string name)
        {
            return SerialLinkFixture.Field<T>(Page, name);
        }

        private void Click(string name)
        {
            // BeginInvoke queues the click and returns at once, so the test thread stays free to
            // wait for, and close, the message box the click leads to.
            app.Main.BeginInvoke(new Action(() =>
            {
                // Channel choices are radio buttons; read and write are plain buttons.
                if (Control<Control>(name) is RadioButton radio)
                {
                    radio.PerformClick();
                }
                else
                {
                    Control<Button>(name).PerformClick();
                }
            }));
        }

        /// <summary>Clicks a read or write button and returns the message the page ends with.</summary>
        private string Do(string button)
        {
            Click(button);
            return Message();
        }

        /// <summary>Waits for the page's message box, closes it and returns its text.</summary>
        private string Message()
        {
            MsgBox2 box = null;
            // The box is taken from Application.OpenForms, so the wait of up to 10 seconds accepts
            // any open MsgBox2, not one tied to a particular click.
            SerialLinkFixture.WaitUntil(() => (box = app.Ui(() => Application.OpenForms.OfType<MsgBox2>().FirstOrDefault())) != null, 10, "the page's message");
            // its button, as a user closes it: that gives the main window back
            return app.Ui(() =>
            {
                string text = SerialLinkFixture.Field<Control>(box, "txtText").Text;
                // Pressing the first button in pnlButtons closes the box as a user would; the text
                // is read before that.
                box.Controls.Find("pnlButtons", true).Single().Controls.OfType<Button>().First().PerformClick();
                return text;
            });
        }

        private TypeRadio[] Radios()
        {
            return app.Ui(() => Control<FlowLayoutPanel>("FlowPanel").Controls.OfType<TypeRadio>().ToArray());
        }

        private TypeColor[] Colours()
        {
            return app.Ui(() => Control<FlowLayoutPanel>("FlowPanel").Controls.OfType<TypeColor>().ToArray());
        }

        /// <summary>The checked choice of each radio editor, as the page shows it.</summary>
        private string[] Shown()
        {
            // Single throws if an editor has no checked choice or more than one, so a half-filled
            // page fails here.
            return app.Ui(() => Radios().Select(r => Buttons(r).Single(b => b.Checked).Text).ToArray());
        }

        private static IEnumerable<RadioButton> Buttons(Control parent)
        {
            // Searches depth first through every level of child controls, so choices inside nested
            // containers are found too.
            foreach (Control c in parent.Controls)
            {
                if (c is RadioButton rb)
                {
                    yield return rb;
                }
                foreach (RadioButton inner in Buttons(c))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>Picks a choice in the editor named item, as a user's click does.</summary>
        private void Choose(string item, string choice)
        {
            // Uses PerformClick rather than setting Checked, so the page's click handling runs as
            // it does for a user.
            app.Ui(() => Buttons(Radios().Single(r => r.ItemName == item)).Single(b => b.Text == choice).PerformClick());
        }

        private static ushort[] First(ushort[] regs, int n)
        {
            return regs.Take(n).ToArray();
        }

        [Fact]
        public void ReadShowsTheSelectedChannelsRegistersAndWriteStoresTheChangedOnes()
        {
            List<string> log = new List<string>();
            using (PtyPair pty = new PtyPair())
            using (Device device = Start(pty, -1, log))
            {
                // Channel 5's register block (index 4) gets known values: seven registers for the
                // five radio editors and the two colour editors.
                new ushort[] { 1, 0, 3, 16, 2, 100, 4 }.CopyTo(device.Registers[4], 0);
                // Channel 1's first eleven registers are kept to show later that the write leaves
                // them alone.
                ushort[] channel1 = First(device.Registers[0], 11);
                try
                {
                    Connect(pty);
                    Assert.Equal(7, Radios().Length + Colours().Length);

                    Click("RbCh5");
                    Assert.Equal("读取完成", Do("BtnRead"));
                    Assert.Equal(new[] { "反转", "关闭", "14S", "高", "强劲" }, Shown());
                    // Registers 5 and 6 (100 and 4) come back in the colour editors as big-endian
                    // byte pairs, {0, 100} and {0, 4}.
                    Assert.Equal(new byte[] { 0, 100 }, app.Ui(() => Colours()[0].RealValue));
                    Assert.Equal(new byte[] { 0, 4 }, app.Ui(() => Colours()[1].RealValue));

                    Choose("旋转方向", "正转");
                    Choose("进角", "中");
                    app.Ui(() => SerialLinkFixture.Field<CheckBox>(Colours()[1], "CbBlue").Checked = true);
                    Assert.Equal("写入并读取完成", Do("BtnWrite"));
                    // Only registers 0, 3 and 6 change: the two choices turn 1 into 0 and 16 into
                    // 8, and checking CbBlue turns 4 into 132 (4 + 128).
                    Assert.Equal(new ushort[] { 0, 0, 3, 8, 2, 100, 132 }, First(device.Registers[4], 7));
                    // The write reaches only the selected channel.
                    Assert.Equal(channel1, First(device.Registers[0], 11));

                    // another channel, then this one again: the written values come back
                    Click("RbCh1");
                    Assert.Equal("读取完成", Do("BtnRead"));
                    Assert.Equal("正转", Shown()[0]);
                    Click("RbCh5");
                    Assert.Equal("读取完成", Do("BtnRead"));
                    Assert.Equal(new[] { "正转", "关闭", "14S", "中", "强劲" }, Shown());
                    Assert.Equal(new byte[] { 0, 132 }, app.Ui(() => Colours()[1].RealValue));
                    lock (log)
                    {
                        Assert.DoesNotContain(log, l => l.Contains("crc mode 1"));
                    }
                }
                finally
                {
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// A controller that checks CRC mode 1 only: the read in mode 0 goes unanswered, the
        /// retry in mode 1 is read in the short layout, and from then on the page writes in mode 1,
        /// leaving the radio parameters after the first two as they were read.
        /// </summary>
        [Fact]
        public void ControllerOnCrcModeOneIsReadOnTheRetryAndWrittenInThatMode()
        {
            List<string> log = new List<string>();
            using (PtyPair pty = new PtyPair())
            using (Device device = Start(pty, 1, log))
            {
                try
                {
                    Connect(pty);
                    Click("RbCh2");
                    Assert.Equal("读取完成", Do("BtnRead"));
                    Assert.Equal(new[] { "反转", "开启", "12S", "中", "标准" }, Shown());

                    Choose("旋转方向", "正转");
                    Choose("刹车", "关闭");
                    Choose("进角", "高");
                    app.Ui(() => SerialLinkFixture.Field<CheckBox>(Colours()[0], "CbRed").Checked = false);
                    Assert.Equal("写入并读取完成", Do("BtnWrite"));
                    Assert.Equal(new ushort[] { 0, 0, 2, 8, 1, 4, 196 }, First(device.Registers[1], 7));
                    Assert.Equal(new[] { "正转", "关闭", "12S", "中", "标准" }, Shown());
                    lock (log)
                    {
                        // Only the bad-CRC and register lines are compared, in order: one rejected
                        // read in mode 0, then the read and the write, both in mode 1.
                        Assert.Equal(new[] { "bad CRC", "read 7 registers, channel 2, crc mode 1", "write 7 registers, channel 2, crc mode 1" },
                            log.Where(l => l.Contains("bad CRC") || l.Contains("registers")).Select(l => l.Contains("bad CRC") ? "bad CRC" : l));
                    }
                }
                finally
                {
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// The tool's end of the test: the controller played by hand, to answer the page's requests
        /// with replies the stand-in never sends.
        /// </summary>
        private sealed class HandController : IDisposable
        {
            /// <summary>
            /// A raw FileStream on the device end; its buffer size of 1 leaves writes unbuffered,
            /// and Reply also flushes.
            /// </summary>
            private readonly FileStream link;
            /// <summary>
            /// Bytes received so far, filled by the reader thread and consumed by NextRequest, each
            /// under the list's lock.
            /// </summary>
            private readonly List<byte> rx = new List<byte>();

            public HandController(string path)
            {
                link = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                // A background thread reads until the stream ends. An IOException or
                // ObjectDisposedException, as reading a disposed stream raises, ends it quietly.
                new Thread(() =>
                {
                    byte[] buf = new byte[256];
                    try
                    {
                        int n;
                        while ((n = link.Read(buf, 0, buf.Length)) > 0)
                        {
                            lock (rx)
                            {
                                rx.AddRange(buf.Take(n));
                            }
                        }
                    }
                    catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                    {
                    }
                }) { IsBackground = true }.Start();
            }

            /// <summary>The next 01 17 request; what comes before it (the channel selection) is dropped.</summary>
            public byte[] NextRequest()
            {
                byte[] frame = null;
                SerialLinkFixture.WaitUntil(() =>
                {
                    lock (rx)
                    {
                        // The scan stops at the next-to-last byte so that rx[i + 1] stays in
                        // range; -1 means no 01 17 has arrived yet.
                        int at = Enumerable.Range(0, Math.Max(0, rx.Count - 1)).Where(i => rx[i] == 0x01 && rx[i + 1] == 0x17).DefaultIfEmpty(-1).First();
                        // Byte 10 adds that many bytes to a fixed 13, so the wait covers two
                        // stages: first until 11 bytes are in, then the whole frame. With 0 at
                        // byte 10 the frame is 13 bytes; with 14 it is 27.
                        if (at < 0 || rx.Count < at + 11 || rx.Count < at + 13 + rx[at + 10])
                        {
                            return false;
                        }
                        frame = rx.GetRange(at, 13 + rx[at + 10]).ToArray();
                        // Removes the frame and everything before it, so the next call starts
                        // after this frame.
                        rx.RemoveRange(0, at + frame.Length);
                        return true;
                    }
                }, 10, "a parameter request");
                return frame;
            }

            public void Reply(byte[] frame)
            {
                link.Write(frame, 0, frame.Length);
                link.Flush();
            }

            public void Dispose()
            {
                link.Dispose();
            }
        }

        /// <summary>
        /// The last two bytes, where the frame's CRC sits; Head returns everything before them.
        /// </summary>
        private static byte[] Tail(byte[] frame)
        {
            return frame.Skip(frame.Length - 2).ToArray();
        }

        private static byte[] Head(byte[] frame)
        {
            return frame.Take(frame.Length - 2).ToArray();
        }

        /// <summary>
        /// A reply that does not start 01 17 is no answer: the page asks once more in CRC mode 1,
        /// then gives up and leaves writing off.
        /// </summary>
        [Fact]
        public void ReplyWithABadHeaderIsRetriedOnceInCrcModeOneThenTheReadFails()
        {
            using (PtyPair pty = new PtyPair())
            using (HandController controller = new HandController(pty.DevicePath))
            {
                try
                {
                    Connect(pty);
                    Click("RbCh3");
                    Click("BtnRead");
                    byte[] first = controller.NextRequest();
                    // The first request goes out with CalcCRC over its eleven header bytes. The
                    // channel selection sent before it was dropped by NextRequest.
                    Assert.Equal(new byte[] { 0x01, 0x17, 0, 0, 0, 7, 0, 0, 0, 0, 0 }, Head(first));
                    Assert.Equal(CRC.CalcCRC(Head(first)), Tail(first));
                    byte[] wrong = Frames.Registers(new ushort[] { 1, 1, 2, 8, 1, 36, 196 }, 7, 0);
                    // Changing the second byte from 0x17 to 0x18 keeps the reply's length but
                    // breaks its 01 17 start.
                    wrong[1] = 0x18;
                    controller.Reply(wrong);

                    byte[] retry = controller.NextRequest();
                    // The retry repeats the same eleven request bytes but carries a CRC from
                    // Calculate16 over them.
                    Assert.Equal(Head(first), Head(retry));
                    Assert.Equal(CRC.Calculate16(retry, 0, 11), Tail(retry));
                    controller.Reply(wrong);

                    // A second bad reply ends the read: the page reports failure and keeps the
                    // write button disabled.
                    Assert.Equal("读取失败", Message());
                    Assert.False(app.Ui(() => Control<Button>("BtnWrite").Enabled));
                }
                finally
                {
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// A reply cut short is no answer either; the retry in CRC mode 1 that an older controller
        /// answers in the short layout (01 17 16, 11 registers) fills the editors.
        /// </summary>
        [Fact]
        public void ShortenedReplyIsRetriedAndTheShortLayoutAnswerIsRead()
        {
            using (PtyPair pty = new PtyPair())
            using (HandController controller = new HandController(pty.DevicePath))
            {
                // Eleven registers, as the short layout carries them.
                ushort[] regs = { 1, 1, 1, 16, 0, 68, 36, 0, 0, 0, 0 };
                try
                {
                    Connect(pty);
                    Click("BtnRead");
                    // No channel is clicked, so the request is for whichever channel the page
                    // already has selected.
                    controller.NextRequest();
                    byte[] full = Frames.Registers(regs, 7, 0);
                    // The reply is cut three bytes short.
                    controller.Reply(full.Take(full.Length - 3).ToArray());

                    byte[] retry = controller.NextRequest();
                    Assert.Equal(CRC.Calculate16(retry, 0, 11), Tail(retry));
                    // Answered in the older layout, which OldFrames builds from all eleven
                    // registers.
                    controller.Reply(OldFrames.Registers(regs));

                    Assert.Equal("读取完成", Message());
                    Assert.Equal(new[] { "反转", "开启", "6S", "高", "柔和" }, Shown());
                    // Register 5 (68) shows in the first colour editor as {0, 68}.
                    Assert.Equal(new byte[] { 0, 68 }, app.Ui(() => Colours()[0].RealValue));
                    // The successful read enables writing.
                    Assert.True(app.Ui(() => Control<Button>("BtnWrite").Enabled));
                }
                finally
                {
                    Disconnect();
                }
            }
        }
    }
}
