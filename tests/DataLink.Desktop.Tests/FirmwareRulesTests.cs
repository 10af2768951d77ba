/*
 * These tests drive one SerialLinkFixture shared by the "SerialLink" collection, reaching the main
 * form through app.Main and reading private fields with SerialLinkFixture.Field or writing them
 * with SetField. They check that FrmMain.TakeLinkFrame joins a frame split across reads and drops
 * a corrupted one, and that the firmware list and loader filter the shipped database by
 * controller, hardware and current version. They also check the image sizes and packet split the
 * fast-upgrade views build, and that fast mode without the USB device leaves scanning and sending
 * off.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataLink.Custom;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// The rules the firmware page rests on: DataLink frame checks, the version list and the image
    /// the fast-upgrade views build from the shipped database, and a missing USB device.
    /// </summary>
    [Collection("SerialLink")]
    public class FirmwareRulesTests
    {
        /// <summary>
        /// xUnit hands every class in the collection the same fixture instance, so any page state a
        /// test changes is seen by the tests after it.
        /// </summary>
        private readonly SerialLinkFixture app;

        public FirmwareRulesTests(SerialLinkFixture app)
        {
            this.app = app;
        }

        private FrmFirmware1 Page
        {
            get { return SerialLinkFixture.Field<FrmFirmware1>(app.Main, "frmFirmware1"); }
        }

        [Fact]
        public void LinkFrameSplitAcrossReadsIsJoinedAndOneWithABadCrcIsSkipped()
        {
            byte[] good = FrmMain.LinkFrame(0x01, 0x15, 0x04);
            byte[] bad = (byte[])good.Clone();
            // Flipping every bit of the fifth byte makes the copy fail its check while keeping its
            // length.
            bad[4] ^= 0xFF;
            List<byte> buf = new List<byte> { 0x00, 0x8A };
            buf.AddRange(bad);
            buf.AddRange(good.Take(4));
            // The two leading junk bytes and the corrupted frame are discarded, but only four
            // bytes of the good frame have arrived, so nothing is returned yet.
            Assert.Null(FrmMain.TakeLinkFrame(buf));
            buf.AddRange(good.Skip(4));
            Assert.Equal(good, FrmMain.TakeLinkFrame(buf));
            // The returned frame must also be removed from the buffer, leaving it empty.
            Assert.Empty(buf);
            Assert.Equal(new byte[] { 0xA8, 0x01, 0x02, 0x15, 0x04 }, good.Take(5).ToArray());
        }

        [Fact]
        public void VersionListOffersTheHardwaresOtherVersionsNewestFirst()
        {
            Assert.Equal(new[] { "V104" }, app.Main.GetFirmwareList("XR_FOC_ESC_V5", "HW_V5_80A", "V103"));
            // "IMAGE-BREAK" matches no listed version, so nothing is excluded and both versions
            // come back newest first.
            Assert.Equal(new[] { "V104", "V103" }, app.Main.GetFirmwareList("XR_FOC_ESC_V5", "HW_V5_80A", "IMAGE-BREAK"));
            Assert.Empty(app.Main.GetFirmwareList("XR_FOC_ESC_V5", "HW_V2_40A", "V103"));
            Assert.Empty(app.Main.GetFirmwareList("NO_SUCH_ESC", "HW_V5_80A", "V103"));
            Assert.Null(app.Main.LoadFirmware("AIRCRAFT_ESC_V2", "HW_V2_40A", "V999"));
        }

        [Fact]
        public void FastViewsBuildTheirImagesFromTheDatabaseRow()
        {
            CanFastUpgradeView can = SerialLinkFixture.Field<CanFastUpgradeView>(Page, "m_canFastView");
            SetField(can, "max_con", "XR_FOC_ESC_V5");
            SetField(can, "max_har", "HW_V5_80A");
            Assert.True(can.Get_update_data("V104"));
            byte[] image = SerialLinkFixture.Field<byte[]>(can, "FirmwareBuf");
            // a link image (32 bytes, not zeros) goes before the app (1500 bytes and the version)
            Assert.Equal(32 + 1500 + 17, image.Length);
            Assert.Equal(new byte[] { 0x01, 0x0E, 0x1B }, image.Take(3).ToArray());
            Assert.Equal("V104", System.Text.Encoding.ASCII.GetString(image, image.Length - 17, 4));
            // and is sent in packets of 1024 bytes
            can.GetType().GetMethod("DoSplit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(can, null);
            // 1549 bytes split into one full packet of 1024 and a last packet of 525.
            Assert.Equal(new[] { 1024, 525 }, SerialLinkFixture.Field<List<byte[]>>(can, "FirmwareList").Select(p => p.Length).ToArray());

            UartFastUpgradeView uart = SerialLinkFixture.Field<UartFastUpgradeView>(Page, "m_uartFastView");
            SetField(uart, "max_con", "AIRCRAFT_ESC_V2");
            SetField(uart, "max_har", "HW_V2_40A");
            Assert.True(uart.Get_update_data("V202"));
            // no link image: the app without its 17-byte version trailer
            Assert.Equal(700, SerialLinkFixture.Field<byte[]>(uart, "FirmwareBuf").Length);
        }

        [Fact]
        public void FastModeWithoutTheUsbDeviceKeepsScanningOff()
        {
            app.Ui(() =>
            {
                app.Main.ShowPage(Page);
                SerialLinkFixture.Field<RadioButton>(Page, "RbUF").PerformClick();
            });
            try
            {
                UartFastUpgradeView view = SerialLinkFixture.Field<UartFastUpgradeView>(Page, "m_uartFastView");
                Assert.False(app.Ui(() => SerialLinkFixture.Field<Button>(view, "BtnScan").Enabled));
                Assert.False(app.Main.SendCommand(0x11, 0x00, 0x01));
                Assert.Null(app.Main.GetReceived(10));
            }
            finally
            {
                // The page goes back to RbUE even on failure, since later tests share it.
                app.Ui(() => SerialLinkFixture.Field<RadioButton>(Page, "RbUE").PerformClick());
            }
        }

        /// <summary>
        /// GetField gives null for an unknown name, so a misspelt field fails with
        /// NullReferenceException here.
        /// </summary>
        private static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(o, value);
        }
    }
}
