using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Steema.TeeChart;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// FrmBleChart from the main window: a BLE telemetry log (.dat) loads and is plotted.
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
