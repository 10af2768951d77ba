/*
 * Tests the debug chart page's file work. One test loads CAN, UART and CSV logs and checks that a
 * CSV save reloads to equal values. Another builds an .xls settings workbook, loads it as radio
 * choices and writes its enabled rows over a pseudo-terminal pair to a simulated Device, whose
 * CanParameters record what arrived. A third runs a live session, speeds up the autosave timer and
 * reloads the file it writes. Live sessions begin with StartSession and always end in finally with
 * StopSession, so later tests can open the pages' menu entries again.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MotorController;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// FrmDebugChart's file jobs from the main window: logs in and out, and the ESC settings
    /// workbook written to the device over the serial link.
    /// </summary>
    [Collection("SerialLink")]
    public class RecordingDebugTests
    {
        private readonly SerialLinkFixture app;
        private readonly FrmDebugChart page;

        public RecordingDebugTests(SerialLinkFixture app)
        {
            this.app = app;
            page = SerialLinkFixture.Field<FrmDebugChart>(app.Main, "frmDebugChart");
        }

        /// <summary>
        /// Copies every channel's collection to an array on the UI thread, so a later load cannot
        /// change a snapshot already taken.
        /// </summary>
        private List<Drone[]> Data()
        {
            return app.Ui(() => SerialLinkFixture.Field<List<ObservableCollection<Drone>>>(page, "DataList").Select(c => c.ToArray()).ToList());
        }

        /// <summary>
        /// Boxes the fields into an array, so two sample sequences compare field by field with
        /// Equals.
        /// </summary>
        private static object[] Values(Drone d)
        {
            return new object[] { d.Bale, d.Rpm, d.Ppm, d.Pwm, d.Volt, d.Input, d.Output, d.Mos, d.Cap, d.Status };
        }

        [Fact]
        public void DebugPageLoadsLogsAndItsCsvSaveLoadsBackWithTheSameValues()
        {
            string dir = RecordingSteps.NewFolder();
            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "run.cdat", RecordingSamples.Can(20))));
            // The sum runs over all channels, since the CAN log holds channel 1 only.
            Assert.Equal(19, Data().Sum(c => c.Length));

            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "run.udat", RecordingSamples.Uart(10, out List<Motor> motors))));
            List<Drone[]> loaded = Data();
            Assert.Equal(8, loaded.Count);
            // For example, a last voltage of 48.37 becomes Math.Round(483.7) / 10 = 48.4, compared
            // to one decimal place.
            Assert.Equal(System.Math.Round(motors[4].Volt * 10) / 10, loaded[4].Last().Volt, 1);

            string csv = Path.Combine(dir, "run.csv");
            // Save answers 否 to the offer to clear, so the loaded data stays on the page for the
            // reload below.
            Assert.Contains("导保存完毕", app.Save(csv));
            Assert.Null(app.Load(page, csv));
            // Every field of every sample in every channel must survive the CSV round trip.
            Assert.Equal(loaded.Select(c => c.Select(Values)), Data().Select(c => c.Select(Values)));
            Directory.Delete(dir, true);
        }

        /// <summary>An .xls settings workbook: one sheet per setting set, columns 序号/HEX/使能.</summary>
        private static string Workbook(string dir)
        {
            HSSFWorkbook wb = new HSSFWorkbook();
            string[][] sets =
            {
                // id 0x0C1201..03 (extended frames), 8 data bytes; row 3 is disabled
                new[] { "01 12 0C 00 08 01 00 00 00 00 00 00 00", "02 12 0C 00 08 02 00 00 00 00 00 00 00", "03 12 0C 00 08 03 00 00 00 00 00 00 00" },
                new[] { "04 12 0C 00 08 04 00 00 00 00 00 00 00", "05 12 0C 00 08 05 00 00 00 00 00 00 00" }
            };
            for (int s = 0; s < sets.Length; s++)
            {
                ISheet sheet = wb.CreateSheet("设置" + (s + 1));
                IRow header = sheet.CreateRow(0);
                header.CreateCell(0).SetCellValue("序号");
                header.CreateCell(1).SetCellValue("HEX");
                header.CreateCell(2).SetCellValue("使能");
                for (int r = 0; r < sets[s].Length; r++)
                {
                    IRow row = sheet.CreateRow(r + 1);
                    row.CreateCell(0).SetCellValue(r + 1);
                    row.CreateCell(1).SetCellValue(sets[s][r]);
                    // Only the third row of the first sheet gets 0 in 使能, so the first set writes
                    // two rows.
                    row.CreateCell(2).SetCellValue(s == 0 && r == 2 ? 0 : 1);
                }
            }
            string path = Path.Combine(dir, "settings.xls");
            using (FileStream fs = File.Create(path))
            {
                wb.Write(fs);
            }
            return path;
        }

        [Fact]
        public void SettingsWorkbookLoadsAsChoicesAndEachEnabledRowIsWrittenToTheDevice()
        {
            string dir = RecordingSteps.NewFolder();
            string xls = Workbook(dir);
            using (PtyPair pty = new PtyPair())
            using (Device device = new Device(pty.DevicePath, StreamKind.Auto))
            {
                device.Start();
                app.StartSession(page, pty.ToolPath);
                try
                {
                    // Pressing BtnLoadSet before it is enabled would do nothing, so the wait also
                    // covers the button.
                    SerialLinkFixture.WaitUntil(() => device.Capturing && app.Ui(() => SerialLinkFixture.Field<Button>(page, "BtnLoadSet").Enabled), 10, "debug session");

                    ManualResetEvent done = app.Press("BtnLoadSet", page);
                    app.AnswerFile(app.NextDialog(done), xls);
                    // After the file is chosen, the click must end without another dialog.
                    Assert.Null(app.NextDialog(done));
                    string[] choices = app.Ui(() => SerialLinkFixture.Field<FlowLayoutPanel>(page, "SettingsList").Controls.OfType<RadioButton>().Select(r => r.Text).ToArray());
                    Assert.Equal(new[] { "设置1", "设置2" }, choices);

                    done = app.Press("BtnWriteSet", page);
                    // The button coming back enabled marks the end of the write, not just the
                    // arrival of the rows.
                    SerialLinkFixture.WaitUntil(() => device.CanParameters.Count == 2 && app.Ui(() => SerialLinkFixture.Field<Button>(page, "BtnWriteSet").Enabled), 20, "rows written");
                    // The disabled third row's id is absent.
                    Assert.Equal(new[] { 0x0C1201, 0x0C1202 }, device.CanParameters.Keys.OrderBy(k => k));
                    // The second row's distinguishing 02 byte reached the device.
                    Assert.Equal(0x02, device.CanParameters[0x0C1202][6]);
                    // All written: the page shows a passing note, not the failure message.
                    Assert.DoesNotContain(app.Ui(() => Application.OpenForms.OfType<MsgBox2>().Select(m => SerialLinkFixture.Field<TextBox>(m, "txtText").Text).ToList()), t => t.Contains("不成功") || t.Contains("失败"));

                    // The second sheet replaces the rows that are written.
                    app.Ui(() => SerialLinkFixture.Field<FlowLayoutPanel>(page, "SettingsList").Controls.OfType<RadioButton>().Last().Checked = true);
                    done = app.Press("BtnWriteSet", page);
                    // The second sheet's ids differ from the first sheet's, so the device ends up
                    // holding four entries.
                    SerialLinkFixture.WaitUntil(() => device.CanParameters.Count == 4, 20, "second sheet written");
                }
                finally
                {
                    // Closing in finally releases the port even when an assertion fails. Otherwise
                    // the next test would wait on menu entries that stay disabled.
                    app.StopSession(page);
                }
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void DebugSessionAutosavesAndTheFileLoadsBack()
        {
            string saved;
            using (PtyPair pty = new PtyPair())
            using (Device device = new Device(pty.DevicePath, StreamKind.Auto))
            {
                device.Start();
                app.StartSession(page, pty.ToolPath);
                try
                {
                    SerialLinkFixture.WaitUntil(() => device.Capturing, 10, "debug session");
                    // Full throttle on channel 1, so the recording changes from sample to sample.
                    app.Ui(() => SerialLinkFixture.Field<RadioButton>(page, "RbHigh").Checked = true);
                    // Returns the first non-empty CSV written after the timer is set to one
                    // second.
                    saved = app.AutoSave(page);
                }
                finally
                {
                    app.StopSession(page);
                }
            }
            string copy = Path.Combine(RecordingSteps.NewFolder(), "auto.csv");
            // The autosave is moved into the test's own folder, so it does not pile up beside the
            // application.
            File.Copy(saved, copy);
            File.Delete(saved);
            // The channels stand in the order their first frames came in.
            string header = File.ReadLines(copy).First().TrimStart('\uFEFF');
            // For example, a header beginning "3-包号" gives the id "3".
            string id = header.Substring(0, header.IndexOf('-'));
            Assert.StartsWith($"{id}-包号,{id}-转速,{id}-油门,{id}-电流,{id}-电压", header);
            // The first channel's rows: those whose first cell is filled (channels may differ by a sample).
            int rows = File.ReadLines(copy).Skip(1).Count(l => !l.StartsWith(","));
            Assert.Null(app.Load(page, copy));
            Drone[] first = Data()[0];
            Assert.Equal(rows, first.Length);
            Assert.All(first, d => Assert.InRange(d.Volt, 40, 51));
            // Removes the folder NewFolder made for the copy.
            Directory.Delete(Path.GetDirectoryName(copy), true);
        }
    }
}
