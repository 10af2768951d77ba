/*
 * Drives FrmUartChart's file loading and saving from the shared main window. Results are checked
 * by reading the page's private DataList, one collection of Drone samples per channel, through the
 * fixture's reflection helper on the UI thread. Each test writes its sample logs into a fresh
 * folder, treats a null Load result as success and deletes the folder at the end. The same frames
 * must give equal field values whichever format or file split carries them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MotorController;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// FrmUartChart's file jobs from the main window: load each log format, save as CSV, load
    /// the saved file back, autosave during a live session, and the loader's rules.
    /// </summary>
    [Collection("SerialLink")]
    public class RecordingUartTests
    {
        private readonly SerialLinkFixture app;
        private readonly FrmUartChart page;

        public RecordingUartTests(SerialLinkFixture app)
        {
            this.app = app;
            page = SerialLinkFixture.Field<FrmUartChart>(app.Main, "frmUartChart");
        }

        private List<Drone[]> Data()
        {
            // Copies each channel's collection to an array inside one UI-thread call, so the
            // snapshot stays fixed when a later Load refills DataList.
            return app.Ui(() => SerialLinkFixture.Field<List<ObservableCollection<Drone>>>(page, "DataList").Select(c => c.ToArray()).ToList());
        }

        private static object[] Values(Drone d)
        {
            // The fields compared between loads, in a fixed order; comparing these arrays rather
            // than Drone objects compares values, not references.
            return new object[] { d.Bale, d.Rpm, d.Ppm, d.Pwm, d.Volt, d.Input, d.Output, d.Mos, d.Cap, d.Status };
        }

        [Fact]
        public void UartLogLoadsAndItsCsvSaveLoadsBackWithTheSameValues()
        {
            string dir = RecordingSteps.NewFolder();
            // The generator also hands back the motors behind the frames, which give the expected
            // values below.
            string udat = RecordingSamples.Write(dir, "run.udat", RecordingSamples.Uart(10, out List<Motor> motors));

            Assert.Null(app.Load(page, udat));
            List<Drone[]> loaded = Data();
            // Eight channels of ten samples each are expected from the ten generated frames.
            Assert.Equal(8, loaded.Count);
            Assert.All(loaded, c => Assert.Equal(10, c.Length));
            Drone last = loaded[0].Last();
            Assert.Equal(1, last.Bale);
            // The expected values follow the rounding the log applies: volts to 0.1, input current
            // to 1/64 (3.1 gives 198.4, stored as 198/64 = 3.09375), and speed to tens of pole rpm
            // divided by Motor.Poles. The last argument is the number of decimal places both sides
            // are rounded to before the comparison.
            Assert.Equal(Math.Round(motors[0].Volt * 10) / 10, last.Volt, 1);
            Assert.Equal(Math.Round(motors[0].PoleRpm / 10) * 10 / Motor.Poles, last.Rpm, 0);
            Assert.Equal(Math.Round(motors[0].InputCurrent * 64) / 64, last.Input, 1);
            // The chart shows channel 1: its speed series holds the ten samples.
            Assert.Equal(loaded[0].Select(d => d.Rpm), app.Ui(() => SerialLinkFixture.Field<Steema.TeeChart.TChart>(page, "chart")[0].YValues.Value.Take(10).ToArray()));

            string csv = Path.Combine(dir, "run.csv");
            Assert.Contains("导保存完毕", app.Save(csv));
            // The CSV begins with a byte-order mark, which is trimmed before the check; each
            // column name carries its channel number, and channel 2's columns follow channel 1's
            // ten.
            Assert.StartsWith("1-包号,1-转速,1-输入油门,1-输出油门,1-电压,1-输入电流,1-输出电流,1-电调温度,1-电容温度,1-电调状态,2-包号", File.ReadLines(csv).First().TrimStart('\uFEFF'));

            Assert.Null(app.Load(page, csv));
            List<Drone[]> back = Data();
            // Loading the saved CSV must give every channel back with the same ten field values
            // per sample, so the save loses nothing beyond the log's own rounding.
            Assert.Equal(loaded.Select(c => c.Select(Values)), back.Select(c => c.Select(Values)));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TextLogAndSeveralDatFilesLoadLikeTheBinaryLog()
        {
            string dir = RecordingSteps.NewFolder();
            byte[] frames = RecordingSamples.Uart(10, out _);
            RecordingSamples.Write(dir, "run.udat", frames);
            Assert.Null(app.Load(page, Path.Combine(dir, "run.udat")));
            // Channel 3's values from the binary log are the reference the other formats must
            // match.
            List<object[]> binary = Data()[2].Select(Values).ToList();

            // The same frame bytes, written out as hex text.
            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "run.txt", RecordingSamples.Hex(frames))));
            Assert.Equal(binary, Data()[2].Select(Values));

            // Two .dat files (frames 1-5 and 6-10) load one after the other into one recording.
            string a = RecordingSamples.Write(dir, "a.dat", frames.Take(800).ToArray());
            string b = RecordingSamples.Write(dir, "b.dat", frames.Skip(800).ToArray());
            // Both paths go to a single Load call.
            Assert.Null(app.Load(page, a, b));
            Assert.Equal(binary, Data()[2].Select(Values));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CanLogLoadsOnTheUartPage()
        {
            string dir = RecordingSteps.NewFolder();
            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "run.cdat", RecordingSamples.Can(20))));
            List<Drone[]> loaded = Data();
            Assert.NotEmpty(loaded);
            // The loader stops once fewer than 33 bytes are left, so the last sample's main frame
            // is not read.
            Assert.Equal(19, loaded.Sum(c => c.Length));
            // The first channel that holds samples must show a voltage from 40 to 51.
            Assert.InRange(loaded.First(c => c.Length > 0).Last().Volt, 40, 51);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void LiveSessionAutosavesUnderAutoSaveAndTheFileLoadsBack()
        {
            using (PtyPair pty = new PtyPair())
            using (Device device = new Device(pty.DevicePath, StreamKind.Uart))
            {
                device.Start();
                app.StartSession(page, pty.ToolPath);
                string saved = null;
                try
                {
                    // The autosave runs inside try so that the session is stopped even when it
                    // fails.
                    saved = app.AutoSave(page);
                }
                finally
                {
                    app.StopSession(page);
                }

                // With MONO_IOMAP=all the backslash path is the AutoSave folder.
                if (Environment.GetEnvironmentVariable("MONO_IOMAP") == "all")
                {
                    Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + "AutoSave", Path.GetDirectoryName(saved));
                }
                // The autosaved file is copied to a fresh folder and the copy is loaded; the
                // original is deleted afterwards.
                string copy = Path.Combine(RecordingSteps.NewFolder(), "auto.csv");
                File.Copy(saved, copy);
                // The file has one header line, so the data rows are the line count minus one.
                int rows = File.ReadLines(copy).Count() - 1;
                Assert.Null(app.Load(page, copy));
                List<Drone[]> back = Data();
                Assert.Equal(8, back.Count);
                // Channel 1 must get exactly one sample per CSV row.
                Assert.Equal(rows, back[0].Length);
                Assert.All(back[0], d => Assert.InRange(d.Volt, 40, 51));
                File.Delete(saved);
                Directory.Delete(Path.GetDirectoryName(copy), true);
            }
        }
    }
}
