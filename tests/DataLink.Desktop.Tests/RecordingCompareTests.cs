/*
 * Checks that the two compare pages overlay several recordings on one TeeChart chart. Each test
 * writes its input files to a fresh temp folder and loads them through the fixture's Load, which
 * opens the menu, answers the file dialog and answers the motor dialog. It then reads the page's
 * chart and data by field name and compares the plotted series with them. Plotted reads every
 * series on the UI thread, and Pick switches the plotted quantity through the page's radio buttons
 * before the series are read again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Steema.TeeChart;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// FrmCompareChart and FrmCustomCompare from the main window: recordings overlaid on one chart.
    /// </summary>
    [Collection("SerialLink")]
    public class RecordingCompareTests
    {
        private readonly SerialLinkFixture app;

        public RecordingCompareTests(SerialLinkFixture app)
        {
            this.app = app;
        }

        /// <summary>Series title and plotted values of every series of chart.</summary>
        private List<KeyValuePair<string, double[]>> Plotted(TChart chart)
        {
            // A series' value array can be longer than its point count, so only the first Count
            // entries are taken as the plotted points.
            return app.Ui(() => Enumerable.Range(0, chart.Series.Count).Select(i => new KeyValuePair<string, double[]>(chart[i].Title, chart[i].YValues.Value.Take(chart[i].Count).ToArray())).ToList());
        }

        private void Pick(Form page, string quantity)
        {
            // Single fails the test when no radio button, or more than one, carries the quantity's
            // text.
            app.Ui(() => SerialLinkFixture.Field<FlowLayoutPanel>(page, "TypePanel").Controls.OfType<RadioButton>().Single(r => r.Text == quantity).PerformClick());
        }

        [Fact]
        public void CompareChartOverlaysTheChannelsOfSeveralLogs()
        {
            FrmCompareChart page = SerialLinkFixture.Field<FrmCompareChart>(app.Main, "frmCompareChart");
            string dir = RecordingSteps.NewFolder();
            byte[] frames = RecordingSamples.Uart(10, out _);
            // The log is split at 800 bytes across two files, so each channel reaches ten samples
            // only if the page joins both files.
            string a = RecordingSamples.Write(dir, "a.udat", frames.Take(800).ToArray());
            string b = RecordingSamples.Write(dir, "b.udat", frames.Skip(800).ToArray());
            Assert.Null(app.Load(page, a, b));
            TChart chart = SerialLinkFixture.Field<TChart>(page, "chart");
            // Copies each channel's collection to an array on the UI thread, so the assertions
            // below see a fixed snapshot.
            List<Drone[]> data = app.Ui(() => SerialLinkFixture.Field<List<ObservableCollection<Drone>>>(page, "DataList").Select(c => c.ToArray()).ToList());

            // One series per channel, each with the ten samples of both files.
            List<KeyValuePair<string, double[]>> rpm = Plotted(chart);
            // The UART samples hold eight motors, so eight series are expected, titled 通道1 to 通道8
            // in channel order.
            Assert.Equal(Enumerable.Range(1, 8).Select(i => "通道" + i), rpm.Select(s => s.Key));
            Assert.Equal(data.Select(c => c.Select(d => d.Rpm)), rpm.Select(s => s.Value));
            Assert.All(rpm, s => Assert.Equal(10, s.Value.Length));

            // After switching to voltage, the same series must hold each sample's Volt instead of
            // its Rpm.
            Pick(page, "电压");
            Assert.Equal(data.Select(c => c.Select(d => d.Volt)), Plotted(chart).Select(s => s.Value));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CustomCompareOverlaysTheSheetsOfAWorkbook()
        {
            FrmCustomCompare page = SerialLinkFixture.Field<FrmCustomCompare>(app.Main, "frmCustomCompare");
            string dir = RecordingSteps.NewFolder();
            // Two runs, one per sheet: time, speed, voltage.
            XSSFWorkbook wb = new XSSFWorkbook();
            for (int s = 0; s < 2; s++)
            {
                ISheet sheet = wb.CreateSheet("run" + (s + 1));
                IRow header = sheet.CreateRow(0);
                header.CreateCell(0).SetCellValue("时间");
                header.CreateCell(1).SetCellValue("转速");
                header.CreateCell(2).SetCellValue("电压");
                for (int r = 1; r <= 6; r++)
                {
                    IRow row = sheet.CreateRow(r);
                    row.CreateCell(0).SetCellValue(r);
                    // For example, sheet 2 (s = 1) at row 6 gets 2000 + 600 = 2600, the last
                    // expected value of run2.
                    row.CreateCell(1).SetCellValue(1000 * (s + 1) + 100 * r);
                    // For example, sheet 2 at row 1 gets 50 - 0.5 - 1 = 48.5.
                    row.CreateCell(2).SetCellValue(50 - 0.5 * r - s);
                }
            }
            string xlsx = Path.Combine(dir, "runs.xlsx");
            using (FileStream fs = File.Create(xlsx))
            {
                wb.Write(fs);
            }

            Assert.Null(app.Load(page, xlsx));
            TChart chart = SerialLinkFixture.Field<TChart>(page, "chart");
            // The page binds the series half a second after the load.
            SerialLinkFixture.WaitUntil(() => app.Ui(() => chart.Series.Count == 2 && chart[1].Count == 6), 10, "both sheets plotted");
            List<KeyValuePair<string, double[]>> speed = Plotted(chart);
            // Series titles come from the sheet names.
            Assert.Equal(new[] { "run1", "run2" }, speed.Select(s => s.Key));
            Assert.Equal(new[] { 1100.0, 1200, 1300, 1400, 1500, 1600 }, speed[0].Value);
            Assert.Equal(new[] { 2100.0, 2200, 2300, 2400, 2500, 2600 }, speed[1].Value);

            Pick(page, "电压");
            Assert.Equal(new[] { 48.5, 48, 47.5, 47, 46.5, 46 }, Plotted(chart)[1].Value);
            Directory.Delete(dir, true);
        }
    }
}
