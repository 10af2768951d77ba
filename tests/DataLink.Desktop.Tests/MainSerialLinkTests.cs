using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// FrmMain's serial link on a socat pty pair, with the test playing the device.
    /// </summary>
    [Collection("SerialLink")]
    public class MainSerialLinkTests
    {
        private readonly SerialLinkFixture app;

        public MainSerialLinkTests(SerialLinkFixture app)
        {
            this.app = app;
        }

        private static byte[] ReadFrom(Stream far, int count)
        {
            byte[] buf = new byte[count];
            Task<int> read = Task.Run(() =>
            {
                int got = 0;
                while (got < count)
                {
                    got += far.Read(buf, got, count - got);
                }
                return got;
            });
            Assert.True(read.Wait(TimeSpan.FromSeconds(10)), "nothing reached the far end");
            return buf;
        }

        /// <summary>
        /// Shows the parameter page with its port picker on path; returns the picker's button.
        /// </summary>
        private Button ShowParameterPage(string path)
        {
            FrmSerial serial = SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial");
            FrmUartSettingsB page = SerialLinkFixture.Field<FrmUartSettingsB>(app.Main, "frmUartSettingsB");
            return app.Ui(() =>
            {
                // A link another test left open is dropped first.
                app.Main.serialHelper.Close();
                serial.IsOpen = false;
                app.Main.Enabled = true;
                app.Main.ShowPage(page);
                serial.mySerialB.Ports = new[] { path };
                serial.mySerialB.PortIndex = 0;
                serial.mySerialB.Port = path;
                serial.mySerialB.OnOffEnabled = true;
                return (Button)serial.mySerialB.Controls.Find("BtnOnOff", true).Single();
            });
        }

        /// <summary>
        /// The open port's USB adapter goes away: the port-list poll notices, the link closes and
        /// the user is told.
        /// </summary>
        [Fact]
        public void UnpluggingTheOpenPortClosesTheLink()
        {
            using (PtyPair pty = new PtyPair())
            {
                string usb = "/dev/ttyUSB" + new Random().Next(50, 99);
                System.Diagnostics.Process ln = System.Diagnostics.Process.Start("ln", "-sf " + pty.ToolPath + " " + usb);
                ln.WaitForExit();
                Assert.Equal(0, ln.ExitCode);
                try
                {
                    SerialLinkFixture.WaitUntil(() => System.IO.Ports.SerialPort.GetPortNames().Contains(usb), 5, "port listed");
                    System.Threading.Thread.Sleep(1500);
                    Button onOff = ShowParameterPage(usb);
                    app.Ui(() => onOff.PerformClick());
                    Assert.True(app.Ui(() => app.Main.IsOpen));
                }
                finally
                {
                    File.Delete(usb);
                }
                SerialLinkFixture.WaitUntil(() => app.Ui(() => Application.OpenForms.OfType<MsgBox2>().Any()), 5, "disconnect message");
                Assert.False(app.Ui(() => app.Main.IsOpen));
                app.Ui(() => Application.OpenForms.OfType<MsgBox2>().Single().Controls.Find("pnlButtons", true).Single().Controls.OfType<Button>().First().PerformClick());
                Assert.True(app.Ui(() => app.Main.TbConnectEnabled));
            }
        }

        /// <summary>
        /// The parameter page opens the port through FrmMain, its read request goes out on the
        /// port, the far end's reply comes back as data and reaches the page, and the page closes
        /// the port again.
        /// </summary>
        [Fact]
        public void ParameterPageReadsRegistersOverTheLink()
        {
            using (PtyPair pty = new PtyPair())
            using (FileStream far = new FileStream(pty.DevicePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                FrmSerial serial = SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial");
                FrmUartSettingsB page = SerialLinkFixture.Field<FrmUartSettingsB>(app.Main, "frmUartSettingsB");
                Button onOff = ShowParameterPage(pty.ToolPath);
                app.Ui(() => onOff.PerformClick());
                Assert.True(app.Ui(() => app.Main.IsOpen));
                Assert.False(app.Ui(() => app.Main.TbConnectEnabled));

                int registers = SerialLinkFixture.Field<int>(page, "IrCount");
                Assert.True(registers > 0, "no parameter editors (UART_D.DAT)");
                Button read = app.Ui(() => (Button)page.Controls.Find("BtnRead", true).Single());
                Assert.True(app.Ui(() => read.Enabled));
                app.Main.BeginInvoke(new Action(() => read.PerformClick()));

                // The link is set to the page's channel (1), then the read request follows.
                byte[] channel = ReadFrom(far, 8);
                Assert.Equal(new byte[] { 0xA8, 18 }, channel.Take(2).ToArray());
                Assert.Equal(1, channel[4]);
                // Read request: 01 17, registers 0..n-1, Modbus CRC.
                byte[] request = ReadFrom(far, 13);
                Assert.Equal(new byte[] { 0x01, 0x17, 0, 0, 0, (byte)registers, 0, 0, 0, 0, 0 }, request.Take(11).ToArray());
                Assert.Equal(CRC.CalcCRC(request.Take(11).ToArray()), request.Skip(11).ToArray());

                // Reply: 01 17 00, register 0, byte count, the values, CRC; sent in two pieces.
                byte[] values = Enumerable.Range(1, registers * 2).Select(i => (byte)i).ToArray();
                byte[] reply = new byte[] { 0x01, 0x17, 0x00, 0x00, (byte)values.Length }.Concat(values).ToArray();
                reply = reply.Concat(CRC.CalcCRC(reply)).ToArray();
                far.Write(reply, 0, 4);
                far.Flush();
                System.Threading.Thread.Sleep(50);
                far.Write(reply, 4, reply.Length - 4);
                far.Flush();

                SerialLinkFixture.WaitUntil(() => app.Ui(() => Application.OpenForms.OfType<MsgBox2>().Any()), 10, "registers read");
                Assert.Equal(values, SerialLinkFixture.Field<byte[]>(page, "DefaultBuf"));
                // "读取完成": its button gives the main window back.
                app.Ui(() => Application.OpenForms.OfType<MsgBox2>().Single().Controls.Find("pnlButtons", true).Single().Controls.OfType<Button>().First().PerformClick());
                Assert.True(app.Ui(() => page.Controls.Find("BtnWrite", true).Single().Enabled));

                app.Ui(() => onOff.PerformClick());
                Assert.False(app.Ui(() => app.Main.IsOpen));
                Assert.False(serial.IsOpen);
                Assert.True(app.Ui(() => app.Main.TbConnectEnabled));
            }
        }
    }
}
