/*
 * Loads CAN recordings written by RecordingSamples into FrmCanChart, and for the CSV case first
 * into FrmDebugChart, then compares the page's DataList and IdList, the chart series and the
 * serial pane's read-out with the samples. app.Load returns null when the load succeeded and the
 * page's message otherwise. Each test works in a new folder from RecordingSteps and deletes it at
 * the end.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// FrmCanChart from the main window: load a CAN log, pick a channel, read the values at the
    /// cursor.
    /// </summary>
    [Collection("SerialLink")]
    public class RecordingCanTests
    {
        private readonly SerialLinkFixture app;
        /// <summary>
        /// Taken once from FrmMain's private field; every test here loads into this same page.
        /// </summary>
        private readonly FrmCanChart page;

        public RecordingCanTests(SerialLinkFixture app)
        {
            this.app = app;
            page = SerialLinkFixture.Field<FrmCanChart>(app.Main, "frmCanChart");
        }

        private List<Drone[]> Data()
        {
            // Each channel is copied to an array on the UI thread, so the assertions work on a
            // snapshot the page cannot change later.
            return app.Ui(() => SerialLinkFixture.Field<List<ObservableCollection<Drone>>>(page, "DataList").Select(c => c.ToArray()).ToList());
        }

        [Fact]
        public void CanLogLoadsAndTheCursorReadsThePickedChannel()
        {
            string dir = RecordingSteps.NewFolder();
            // Can(12, 2) gives 12 samples on channel 1 and 11 on channel 2, as the next assert
            // shows.
            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "run.cdat", RecordingSamples.Can(12, 2))));
            List<Drone[]> loaded = Data();
            Assert.Equal(new[] { 12, 11 }, loaded.Select(c => c.Length));
            Assert.Equal(new[] { 1, 2 }, app.Ui(() => SerialLinkFixture.Field<List<int>>(page, "IdList")));

            // Channel 2: the chart now plots its samples.
            app.Ui(() => SerialLinkFixture.Field<FlowLayoutPanel>(page, "ChannelPanel").Controls.OfType<RadioButton>().Single(r => r.Text == "2").PerformClick());
            TChart chart = SerialLinkFixture.Field<TChart>(page, "chart");
            // After channel 2 is picked, series 0 holds that channel's Rpm values.
            Assert.Equal(loaded[1].Select(d => d.Rpm), app.Ui(() => chart[0].YValues.Value.Take(chart[0].Count).ToArray()));

            // The mouse over the middle of the plot: the readout shows the sample under the cursor.
            double x = double.NaN;
            // Finds the plot area through TChart's non-public PlotRect and raises OnMouseMove at
            // its centre, as a real mouse move would, then reads the serial pane's values.
            string[] readout = app.Ui(() =>
            {
                CursorTool cursor = SerialLinkFixture.Field<CursorTool>(page, "cursorTool1");
                // The cursor's Change handler records the X value the move landed on.
                cursor.Change += (s, e) => x = e.XValue;
                System.Drawing.Rectangle plot = (System.Drawing.Rectangle)typeof(TChart).GetMethod("PlotRect", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chart, null);
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.None, 0, plot.Left + plot.Width / 2, plot.Top + plot.Height / 2, 0) });
                return SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial").Values;
            });
            // Convert.ToInt32 rounds x to the nearest sample index, with ties going to the even
            // one; for example, 5.5 gives 6 and 4.5 gives 4.
            Drone d = loaded[1][System.Convert.ToInt32(x)];
            Assert.InRange(x, 1, 10);
            // The read-out order is No, Rpm, Pwm, Input, Volt, Temperature, Mos, Cap,
            // MotorTemperature, Status, each as its ToString text.
            Assert.Equal(new[] { d.No, d.Rpm, d.Pwm, d.Input, d.Volt, d.Temperature, d.Mos, d.Cap, d.MotorTemperature, d.Status }.Select(v => v.ToString()), readout);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CsvSavedByTheDebugPageLoadsOnTheCanPageWithTheSameValues()
        {
            string dir = RecordingSteps.NewFolder();
            string cdat = RecordingSamples.Write(dir, "run.cdat", RecordingSamples.Can(30, 2));
            FrmDebugChart debug = SerialLinkFixture.Field<FrmDebugChart>(app.Main, "frmDebugChart");
            // The .cdat is loaded on the debug page, and that page's channels are kept as the
            // reference for the CSV round trip.
            Assert.Null(app.Load(debug, cdat));
            List<Drone[]> saved = app.Ui(() => SerialLinkFixture.Field<List<ObservableCollection<Drone>>>(debug, "DataList").Select(c => c.ToArray()).ToList());
            string csv = Path.Combine(dir, "can.csv");
            Assert.Contains("导保存完毕", app.Save(csv));

            Assert.Null(app.Load(page, csv));
            // Compares every value field except No.
            System.Func<Drone, string> values = d => string.Join(",", d.Rpm, d.Pwm, d.Input, d.Volt, d.Temperature, d.Mos, d.Cap, d.MotorTemperature, d.Status);
            List<Drone[]> back = Data();
            // Each loaded channel is cut to the saved length before the comparison, because the
            // CSV gives both channels the same row count.
            Assert.Equal(saved.Select(c => string.Join(" ", c.Select(values))), back.Select((c, i) => string.Join(" ", c.Take(saved[i].Length).Select(values))));
            // Channel 2 has one sample less: its cells of the last row are empty and read as 0.
            Assert.Equal(new[] { 30, 30 }, back.Select(c => c.Length));
            // The padded last sample of channel 2 reads Volt as 0.
            Assert.Equal(0, back[1].Last().Volt);
            Directory.Delete(dir, true);
        }
    }
}
