using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MotorController;
using Steema.TeeChart;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// FrmBleChart from the main window: a BLE telemetry log (.dat) loads and is plotted; a live
    /// session's rows autosave and save as CSV, which loads back.
    /// </summary>
    [Collection("SerialLink")]
    public class RecordingBleTests
    {
        private readonly SerialLinkFixture app;
        private readonly FrmBleChart page;

        public RecordingBleTests(SerialLinkFixture app)
        {
            this.app = app;
            page = SerialLinkFixture.Field<FrmBleChart>(app.Main, "frmBleChart");
        }

        private BleData[] Channel1()
        {
            return app.Ui(() => SerialLinkFixture.Field<List<ObservableCollection<BleData>>>(page, "DataList")[0].ToArray());
        }

        [Fact]
        public void BleLogLoadsAndIsPlotted()
        {
            string dir = RecordingSteps.NewFolder();
            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "ble.dat", RecordingSamples.Ble(40))));
            BleData[] data = Channel1();
            Assert.Equal(Enumerable.Range(0, 40), data.Select(d => d.No));
            TChart chart = SerialLinkFixture.Field<TChart>(page, "chart");
            Assert.Equal(9, app.Ui(() => chart.Series.Count));
            Assert.Equal(data.Select(d => d.Rpm), app.Ui(() => chart[0].YValues.Value.Take(chart[0].Count).ToArray()));
            Directory.Delete(dir, true);
        }

        /// <summary>The left panel's read-out: each row's name and value.</summary>
        private Dictionary<string, string> ReadOut()
        {
            return app.Ui(() =>
            {
                TableLayoutPanel table = SerialLinkFixture.Field<TableLayoutPanel>(SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial").myRealD, "Table");
                Dictionary<string, string> rows = new Dictionary<string, string>();
                for (int i = 0; i + 1 < table.Controls.Count; i += 2)
                {
                    rows[table.Controls[i].Text] = table.Controls[i + 1].Text;
                }
                return rows;
            });
        }

        private static object[] Values(BleData d)
        {
            return new object[] { d.No, d.Rpm, d.ThInput, d.ThOutput, d.Volt, d.Current, d.EscTemperature, d.BecTemperature, d.MotorTemperature, d.Status };
        }

        [Fact]
        public void LiveSessionAutosavesAndItsSaveLoadsBackWithTheSameValues()
        {
            string dir = RecordingSteps.NewFolder();
            using (PtyPair pty = new PtyPair())
            using (Device device = new Device(pty.DevicePath, StreamKind.Ble))
            {
                device.Start();
                app.StartSession(page, pty.ToolPath);
                string auto = null;
                try
                {
                    auto = app.AutoSave(page);
                    // the autosave took the rows so far; enough new ones for a file the loader takes (1100 bytes)
                    SerialLinkFixture.WaitUntil(() => Channel1().Length >= 40, 20, "BLE samples after the autosave");
                    // each read-out stands under its own name: the sample the panel shows (by 包号) gives its current and ESC temperature
                    SerialLinkFixture.WaitUntil(() =>
                    {
                        Dictionary<string, string> rows = ReadOut();
                        BleData shown = rows.TryGetValue("包号", out string no) ? Channel1().FirstOrDefault(d => d.No.ToString() == no) : null;
                        return shown != null && rows["电流"] == shown.Current.ToString() && rows["电调温度"] == shown.EscTemperature.ToString();
                    }, 10, "current and ESC temperature under their names");
                }
                finally
                {
                    app.StopSession(page);
                }
                Assert.StartsWith("1-包号,1-转速,1-输入油门,1-输出油门,1-电压,1-电流", File.ReadLines(auto).First().TrimStart('\uFEFF'));
                File.Delete(auto);
            }

            BleData[] live = Channel1();
            string csv = Path.Combine(dir, "ble.csv");
            Assert.Contains("导保存完毕", app.Save(csv));
            Assert.Null(app.Load(page, csv));
            Assert.Equal(live.Select(Values), Channel1().Select(Values));
            // all nine series draw after the load, not only speed, voltage and status
            TChart chart = SerialLinkFixture.Field<TChart>(page, "chart");
            Assert.Equal("输入油门", app.Ui(() => chart[1].Title));
            Assert.Equal(live.Select(d => d.ThInput), app.Ui(() => chart[1].YValues.Value.Take(chart[1].Count).ToArray()));
            Assert.Equal(live.Select(d => d.EscTemperature), app.Ui(() => chart[5].YValues.Value.Take(chart[5].Count).ToArray()));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BleFramesWithABadChecksumOrNoMarkerAreSkipped()
        {
            string dir = RecordingSteps.NewFolder();
            byte[] log = RecordingSamples.Ble(40);
            log[5 * 32 + 30] ^= 0xFF;                                     // frame 5: checksum broken
            byte[] shifted = new byte[] { 0x00, 0x11, 0x22 }.Concat(log).ToArray();   // leading noise before the first 0xFE
            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "ble.dat", shifted)));
            Assert.Equal(39, Channel1().Length);

            // Only .dat is a BLE log on this page.
            Assert.Equal("载入格式不对，请检查载入文件", app.Load(page, RecordingSamples.Write(dir, "ble.udat", log)));
            Directory.Delete(dir, true);
        }
    }
}
