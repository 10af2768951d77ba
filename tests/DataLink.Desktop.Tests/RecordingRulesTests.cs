using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// The loaders' rules, through FrmUartChart's 载入 as the user reaches it: the CSV column
    /// layout each header set selects, and what bad, short or empty files get.
    /// </summary>
    [Collection("SerialLink")]
    public class RecordingRulesTests
    {
        private readonly SerialLinkFixture app;
        private readonly FrmUartChart page;

        public RecordingRulesTests(SerialLinkFixture app)
        {
            this.app = app;
            page = SerialLinkFixture.Field<FrmUartChart>(app.Main, "frmUartChart");
        }

        /// <summary>
        /// A CSV log of channels 3 and 5 with the given column names per channel and rows rows.
        /// The cell in column c of row r holds c * 10 + r (column 0, the packet number, holds r).
        /// </summary>
        private static string Csv(string[] names, int rows)
        {
            StringBuilder sb = new StringBuilder();
            int[] ids = { 3, 5 };
            sb.AppendLine(string.Join(",", ids.SelectMany(id => names.Select(n => id + "-" + n))));
            for (int r = 0; r < rows; r++)
            {
                sb.AppendLine(string.Join(",", ids.SelectMany(id => names.Select((n, c) => c == 0 ? r.ToString() : n == "有刷状态" ? "OK" : (c * 10 + r).ToString()))));
            }
            return sb.ToString();
        }

        private static readonly string[] Can = { "包号", "转速", "油门", "电流", "电压", "温度", "电调温度", "电容温度", "电机温度", "电调状态" };
        private static readonly string[] Brush = { "包号", "转速", "油门", "电流", "电压", "温度", "电调温度", "电容温度", "电机温度", "有刷转速", "有刷油门", "电调状态", "有刷状态" };
        private static readonly string[] Imu = { "包号", "转速", "油门", "电流", "电压", "电调温度", "电机温度", "X轴加速度", "Y轴加速度", "Z轴加速度", "X轴角速度", "Y轴角速度", "Z轴角速度", "电调状态" };

        public static IEnumerable<object[]> Layouts()
        {
            // header set, mode it selects, the sample's fields in column order
            yield return new object[] { Can, 2, (Func<Drone, object[]>)(d => new object[] { d.Rpm, d.Pwm, d.Input, d.Volt, d.Temperature, d.Mos, d.Cap, d.MotorTemperature, d.Status }) };
            yield return new object[] { Brush, 6, (Func<Drone, object[]>)(d => new object[] { d.Rpm, d.Pwm, d.Input, d.Volt, d.Temperature, d.Mos, d.Cap, d.MotorTemperature, d.BrushRpm, d.BrushPwm, d.Status, d.BrushStatus }) };
            yield return new object[] { Imu, 4, (Func<Drone, object[]>)(d => new object[] { d.Rpm, d.Pwm, d.Input, d.Volt, d.EscTemperature, d.MotorTemperature, d.X_AS, d.Y_AS, d.Z_AS, d.X_GS, d.Y_GS, d.Z_GS, d.Status }) };
        }

        [Theory]
        [MemberData(nameof(Layouts))]
        public void CsvHeadersSelectTheModeAndColumnGroupOfEachChannel(string[] names, int mode, Func<Drone, object[]> fields)
        {
            string dir = RecordingSteps.NewFolder();
            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "log.csv", Csv(names, 20))));
            Assert.Equal(mode, app.Ui(() => SerialLinkFixture.Field<int>(page, "CurrentMode")));
            Assert.Equal(new[] { 3, 5 }, app.Ui(() => SerialLinkFixture.Field<List<int>>(page, "IdList")));
            List<Drone[]> data = app.Ui(() => SerialLinkFixture.Field<List<ObservableCollection<Drone>>>(page, "DataList").Select(c => c.ToArray()).ToList());
            Assert.All(data, c => Assert.Equal(20, c.Length));
            Drone d = data[1][7];
            Assert.Equal(7, d.No);
            Assert.Equal(names.Skip(1).Select((n, i) => n == "有刷状态" ? (object)"OK" : (double)((i + 1) * 10 + 7)), fields(d));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BadShortAndEmptyFilesAreRefusedWithTheirMessage()
        {
            string dir = RecordingSteps.NewFolder();
            byte[] frames = RecordingSamples.Uart(8, out _);

            // A single file under 1100 bytes.
            Assert.Equal("加載的1KB数据无效", app.Load(page, RecordingSamples.Write(dir, "short.udat", frames.Take(1000).ToArray())));
            // A CSV with its header and no rows.
            string header = string.Join(",", Enumerable.Range(1, 16).SelectMany(id => Can.Select(n => id + "-" + n))) + Environment.NewLine;
            Assert.Equal("载入失败，请检查载入文件内容是否符合载入条件", app.Load(page, RecordingSamples.Write(dir, "empty.csv", header)));
            // Two CSV files, mixed log formats.
            string csv = RecordingSamples.Write(dir, "a.csv", Csv(Can, 20));
            Assert.Equal("文件载入数量不对，请检查载入文件", app.Load(page, csv, RecordingSamples.Write(dir, "b.csv", Csv(Can, 20))));
            Assert.Equal("文件载入格式不对，请检查载入文件", app.Load(page, RecordingSamples.Write(dir, "a.dat", frames), RecordingSamples.Write(dir, "b.udat", frames)));
            // Logs without a frame marker: each load ends, with nothing read.
            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "noise.udat", new byte[2000])));
            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "noise.cdat", new byte[2000])));
            Assert.All(app.Ui(() => SerialLinkFixture.Field<List<ObservableCollection<Drone>>>(page, "DataList").ToList()), c => Assert.Empty(c));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void UartFramesWithABadChecksumAreDroppedAndAShortTailIsNotRead()
        {
            string dir = RecordingSteps.NewFolder();
            byte[] frames = RecordingSamples.Uart(10, out _);
            frames[3 * 160 + 20] ^= 0x55;                        // frame 3: a data byte changed
            byte[] log = frames.Concat(frames.Take(100)).ToArray(); // and 100 bytes of an eleventh
            Assert.Null(app.Load(page, RecordingSamples.Write(dir, "log.udat", log)));
            Assert.All(app.Ui(() => SerialLinkFixture.Field<List<ObservableCollection<Drone>>>(page, "DataList").ToList()), c => Assert.Equal(9, c.Count));
            Directory.Delete(dir, true);
        }
    }
}
