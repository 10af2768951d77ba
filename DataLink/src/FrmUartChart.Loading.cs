/*
 * Loads recorded data into the chart form and decodes live frames into per-device samples. Two
 * BackgroundWorker handlers read either a binary file, split into 160-byte blocks for
 * ParseUartBuf, or a hex text file, split by the load queue into 24-byte text frames or other
 * frames. When the file holds enough bytes, each handler first creates eight channel radio buttons
 * on the UI thread, and each ends with SetChannelData. ParseCanBuf checks a 16-byte frame, picks a
 * display mode from the identifier and message kind, caches partial payloads per device, and turns
 * sample frames into Drone records. IdList, CountList, DataList and the per-device byte caches are
 * parallel lists that share one index per device, and IsBusy lets SetChannelData hold off incoming
 * frames while it rebuilds the chart.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using System.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Resources;
using NPOI.XSSF.Util;
using NPOI.XSSF.UserModel;

namespace DataLink
{
    public partial class FrmUartChart : Form
    {
        /// <summary>
        /// BackgroundWorker DoWork handler, and e.Argument must be a string[] of file paths. A file
        /// of 160 bytes or less is opened and closed without parsing. For each longer file it
        /// switches to load mode (channel 1, mode 1, queue.IsLoad), aligns on the first byte equal
        /// to 155, and feeds 160-byte blocks to ParseUartBuf. It then redraws with SetChannelData.
        /// Exceptions are rethrown, so BackgroundWorker reports them through the Error of
        /// RunWorkerCompleted.
        /// </summary>
        private void LoadFromUDat(object sender, DoWorkEventArgs e)
        {
            string[] filepath = (string[])e.Argument;
            BackgroundWorker worker = (BackgroundWorker)sender;
            try
            {
                // The lambda below captures sign, and Invoke runs that lambda synchronously on the
                // UI thread. After the first qualifying file sign is 1, so later files reuse the
                // eight channels instead of adding more.
                int sign = 0;
                for (int num = 0; num < filepath.Length; num++)
                {
                    // Each path is opened read-only, and a missing or locked file throws out of
                    // the handler.
                    FileStream fileStream = new FileStream(filepath[num], FileMode.Open, FileAccess.Read);
                    // Only files longer than one block are parsed: a file of exactly 160 bytes
                    // goes to the else branch.
                    if (fileStream.Length > 160)
                    {
                        // Load mode always starts on channel 1 in mode 1, whatever mode live data
                        // last used.
                        CurrentChannel = 1;
                        CurrentMode = 1;
                        queue.IsLoad = true;
                        // Controls and chart objects belong to the UI thread, so the channel setup
                        // is marshalled with Invoke, which blocks this worker until it finishes.
                        Invoke(new Action(() =>
                        {
                            if (sign == 0)
                            {
                                sign = 1;
                                // Creates eight fixed channels numbered 1 to 8. CountList, IdList
                                // and DataList each get one entry per channel, so channel n sits
                                // at index n-1, and only the button for channel 1 starts checked.
                                for (int nn = 0; nn < 8;nn++)
                                {
                                    CountList.Add(0);
                                    IdList.Add(nn + 1);
                                    DataList.Add(new ObservableCollection<Drone>());
                                    RadioButton rb = new RadioButton()
                                    {
                                        Size = new Size(60, 25),
                                        Text = Convert.ToString(nn + 1),
                                        Margin = new Padding(3, 8, 3, 3),
                                        Checked = (nn + 1) == CurrentChannel
                                    };
                                    rb.CheckedChanged += new EventHandler(Channel_CheckedChanged);
                                    ChannelPanel.Controls.Add(rb);
                                }
                                // The chart setup runs after the channel lists exist, and only
                                // once per load, not once per file.
                                InitChart();
                                InitMember();
                                ShowReal();
                            }
                        }));
                        
                        // Scans byte by byte for the first 155. ReadByte has already advanced the
                        // stream past it, so Seek moves back and the next Read starts at that
                        // byte. If no 155 exists, the scan leaves the stream at its end, the first
                        // Read returns 0 and nothing is parsed.
                        for (int pos = 0; pos < fileStream.Length; pos++)
                        {
                            if (fileStream.ReadByte() == 155)
                            {
                                fileStream.Seek((long)pos, SeekOrigin.Begin);
                                break;
                            }
                        }
                        // frame is reused for every block. offset and count never change, so each
                        // Read fills the array from index 0 with up to 160 bytes.
                        byte[] frame = new byte[160];
                        int offset = 0;
                        int count = frame.Length;
                        // remaining starts at the full file length, converted through GetInt.
                        // Convert.ToInt32 throws OverflowException for a file above Int32.MaxValue
                        // bytes.
                        int remaining = GetInt(fileStream.Length);
                        int totalRead = 0;
                        // Example: in a 500-byte file starting with 155, reads of 160 leave
                        // remaining at 340, then 180, then 20. Since 20 is below 160 the loop
                        // stops after three blocks, and the last 20 bytes are not parsed.
                        while (remaining > 0)
                        {
                            Application.DoEvents();
                            // Cancellation is checked before every block. Setting e.Cancel marks
                            // the result as cancelled in RunWorkerCompleted.
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            int read = fileStream.Read(frame, offset, count);
                            // A zero-byte read means end of stream and ends this file early.
                            if (read == 0)
                            {
                                break;
                            }
                            if (read < 0)
                            {
                                throw new EndOfStreamException("文件读取到" + read.ToString() + "失败！");
                            }
                            // Each block reaches ParseUartBuf as the whole 160-byte array.
                            ParseUartBuf(frame);
                            remaining -= read;
                            totalRead += read;
                            if (remaining < 160)
                            {
                                break;
                            }
                        }
                        fileStream.Close();
                        // SetChannelData marshals itself to the UI thread and redraws the chart
                        // from the data parsed so far. It runs once per parsed file.
                        SetChannelData();
                    }
                    else
                    {
                        fileStream.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// BackgroundWorker DoWork handler for a hex text file, and only the first path in the
        /// string[] argument is read. Converter.ToHexByte turns the text into bytes. When more than
        /// 24 bytes result, eight channels are created and the bytes go through the load queue,
        /// which splits them into frames. SetChannelData runs afterwards in either case, and
        /// exceptions are rethrown to the worker. Unlike LoadFromUDat it never checks
        /// CancellationPending.
        /// </summary>
        private void LoadFromTxt(object sender, DoWorkEventArgs e)
        {
            string[] filepath = (string[])e.Argument;
            BackgroundWorker worker = (BackgroundWorker)sender;
            try
            {
                FileStream fileStream = new FileStream(filepath[0], FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fileStream);
                string data = sr.ReadToEnd();
                data.Replace(" ", "");
                byte[] _bb = Converter.ToHexByte(data);
                // At least one byte more than a 24-byte frame is needed before anything is set up.
                if (_bb.Length > 24)
                {
                    CurrentChannel = 1;
                    CurrentMode = 1;
                    queue.IsLoad = true;
                    Invoke(new Action(() =>
                    {
                        // Same eight-channel setup as the binary loader: channel n at index n-1 in
                        // IdList, CountList and DataList, with channel 1 checked. It adds eight
                        // new entries on every call.
                        for (int ii = 0; ii < 8;ii++)
                        {
                            CountList.Add(0);
                            IdList.Add(ii + 1);
                            DataList.Add(new ObservableCollection<Drone>());
                            RadioButton rb = new RadioButton()
                            {
                                Size = new Size(60, 25),
                                Text = Convert.ToString(ii+1),
                                Margin = new Padding(3, 8, 3, 3),
                                Checked = (ii + 1) == CurrentChannel
                            };
                            rb.CheckedChanged += new EventHandler(Channel_CheckedChanged);
                            ChannelPanel.Controls.Add(rb);
                        }
                        InitChart();
                        InitMember();
                        ShowReal();
                    }));
                    // All bytes are queued at once, then the loops drain them frame by frame. The
                    // outer loop repeats while more than 24 bytes are buffered, and the inner loop
                    // takes each frame FindByLoad reports, sized by GetLenByLoad.
                    queue.EnqueueLoad(_bb);
                    while (queue.LoadCount() > 24)
                    {
                        while (queue.FindByLoad())
                        {
                            int num = queue.GetLenByLoad();
                            byte[] array = new byte[num];
                            queue.DequeueLoad(array, 0, num);
                            // A frame of exactly 24 bytes goes to ParseTextBuf, and a frame of any
                            // other length goes to ParseUartBuf.
                            if (array.Length == 24)
                            {
                                ParseTextBuf(array);
                            }
                            else
                            {
                                ParseUartBuf(array);
                            }
                        }
                    }
                }
                // The readers are closed and the chart is refreshed even when too few bytes were
                // found, so a short file still leaves the chart redrawn.
                sr.Close();
                fileStream.Close();
                SetChannelData();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// DBNull, as found in a DataRow cell, maps to an empty string, and anything else goes
        /// through Convert.ToString. A null reference is not handled: GetType on null throws
        /// NullReferenceException. The same holds for GetInt and GetDouble.
        /// </summary>
        private string GetString(object value)
        {
            return (value.GetType() == typeof(DBNull)) ? "" : Convert.ToString(value);
        }

        /// <summary>
        /// DBNull maps to 0. Other values go through Convert.ToInt32, which rounds doubles half to
        /// even (2.5 gives 2) and throws OverflowException outside the Int32 range.
        /// </summary>
        private int GetInt(object value)
        {
            return (value.GetType() == typeof(DBNull)) ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// Rounds to one decimal by formatting with N1 and parsing back, both in the current
        /// culture. For example, 1428.571 becomes the string 1,428.6, which parses to 1428.6.
        /// DBNull maps to 0.0, and every Drone field passed through here is stored with one
        /// decimal.
        /// </summary>
        private double GetDouble(object value)
        {
            return (value.GetType() == typeof(DBNull)) ? 0.0 : Convert.ToDouble(string.Format("{0:N1}", Convert.ToDouble(value)));
        }

        /// <summary>
        /// SuspendLayout only defers WinForms layout of the chart control, so it must be paired
        /// with ChartEndUpdate.
        /// </summary>
        private void ChartBeginUpdate()
        {
            chart.SuspendLayout();
        }
        /// <summary>
        /// Can rebind every series to DynamicData before layout resumes, so the chart picks up a
        /// DynamicData collection that was replaced in the meantime.
        /// </summary>
        private void ChartEndUpdate(bool NeedBind)
        {
            if (NeedBind)
            {
                BindDataSource();
            }
            chart.ResumeLayout();
        }

        /// <summary>
        /// Every series must be a FastLine, because the foreach cast throws InvalidCastException on
        /// any other series type. All series share the one DynamicData collection as their source.
        /// </summary>
        private void BindDataSource()
        {
            foreach (FastLine series in chart.Series)
            {
                series.DataSource = DynamicData;//Series DataSource 
            }
        }

        /// <summary>
        /// Rebuilds the chart for the current channel, re-invoking itself on the UI thread when
        /// called from a worker. With SecondParent open, IsBusy is raised around the rebuild, so
        /// ParseCanBuf drops frames instead of adding points to series being replaced. Otherwise
        /// the axes are reset and DynamicData is replaced by a copy of the stored samples of the
        /// current channel.
        /// </summary>
        private void SetChannelData()
        {
            if (InvokeRequired)
            {
                // Invoke blocks the caller until the UI-thread call completes, so the loaders
                // return only after the chart is rebuilt.
                Invoke(new Action(SetChannelData));
                return;
            }
            if (SecondParent.IsOpen)
            {
                IsBusy = true;
                ChartBeginUpdate();
                InitSeries();
                InitDynamicData();
                BindDataSource();
                ChartEndUpdate(true);
                IsBusy = false;
            }
            else
            {
                InitAxes(false);
                InitSeries();
                InitDynamicData();
                ChartBeginUpdate();
                // DataList is empty only before any channel exists. The new collection copies the
                // stored list, so points later added to DynamicData do not enter the channel's
                // stored data. CurrentChannel must be in IdList: IndexOf returns -1 otherwise, and
                // the indexer then throws.
                if (DataList.Count > 0)
                {
                    DynamicData = new ObservableCollection<Drone>(DataList[IdList.IndexOf(CurrentChannel)].Select(x => x));
                }
                ChartEndUpdate(true);

                // Focus goes to TbMove once the static view is redrawn.
                TbMove.Focus();
            }
        }

        /// <summary>
        /// Delegate type used to marshal ParseCanBuf and its byte array onto the UI thread.
        /// </summary>
        private delegate void Dele_ParseCanBuf(byte[] buf);

        /// <summary>
        /// Decodes one 16-byte frame: buf[0] must be 0xF1, buf[15] must be 0xEF, and buf[14] must
        /// equal CRC.CountCRC of bytes 0 to 13, or the frame is ignored. Bytes 1 to 4 form a
        /// little-endian identifier, buf[5] is the payload length, and the payload starts at
        /// buf[6]. Identifiers that fit in 11 bits use mode 4 with a selector byte. Larger
        /// identifiers carry the device in bits 0 to 6, a flag in bit 7 and a message kind in bits
        /// 8 to 23. Samples combine payloads cached from earlier frames of the same device, so
        /// frame order matters.
        /// </summary>
        private void ParseCanBuf(byte[] buf)
        {
            if(this.InvokeRequired)
            {
                // Runs on the UI thread because it adds radio buttons and chart points, and Invoke
                // blocks the caller until the frame is handled.
                Invoke(new Dele_ParseCanBuf(ParseCanBuf), new object[] { buf });
                return;
            }
            else
            {
                // While SetChannelData rebuilds the chart, frames are discarded rather than
                // queued, so samples arriving then are also missing from DataList.
                if (IsBusy)
                {
                }
                else
                {
                    if (buf[0] == 0xf1 && buf[15] == 0xef)
                    {
                        byte crc = CRC.CountCRC(buf.Take(14).ToArray());
                        if (crc == buf[14])
                        {
                            byte[] BytesID = new byte[4];
                            Buffer.BlockCopy(buf, 1, BytesID, 0, 4);
                            uint id = (uint)BytesID[0] | (uint)BytesID[1] << 8 | (uint)BytesID[2] << 16 | ((uint)BytesID[3] << 24 & 0x80);
                            // The mask keeps only bits 11 and up, so zero means the id is at most
                            // 0x7FF. For example, 0x123 passes, and 0x40A01 leaves 0x40800 and
                            // goes to the else branch.
                            if ((id & 0xfffff800) == 0)
                            {
                                // Entering mode 4 reruns the chart setup once, and later frames in
                                // the same mode skip it.
                                if (CurrentMode != 4)
                                {
                                    CurrentMode = 4;
                                    InitChart();
                                    InitMember();
                                    ShowReal();
                                }
                                // Only the low four bits name the device, so ids 0x011 and 0x021
                                // both map to device 1.
                                int deviceId = (int)id & 0xf;
                                // The first frame from an unseen device appends one entry to
                                // IdList, CountList, D2List, D3List, D4List and DataList, plus a
                                // radio button, so all lists stay aligned by index. The very first
                                // device becomes the current channel.
                                if (!IdList.Contains(deviceId))
                                {
                                    IdList.Add(deviceId);
                                    CountList.Add(0);
                                    if (IdList.Count == 1)
                                    {
                                        CurrentChannel = deviceId;
                                    }
                                    RadioButton rb = new RadioButton()
                                    {
                                        Size = new Size(60, 25),
                                        Text = Convert.ToString(deviceId),
                                        Margin = new Padding(3, 8, 3, 3),
                                        Checked = deviceId == CurrentChannel
                                    };
                                    rb.CheckedChanged += new EventHandler(Channel_CheckedChanged);
                                    ChannelPanel.Controls.Add(rb);
                                    D2List.Add(new byte[8]);
                                    D3List.Add(new byte[8]);
                                    D4List.Add(new byte[8]);
                                    DataList.Add(new ObservableCollection<Drone>());
                                }
                                int index = IdList.IndexOf(deviceId);
                                // buf[6] is the first payload byte and selects the record kind.
                                // 0xD2 to 0xD4 only store their payload. 0xD1 builds a sample from
                                // its own bytes plus the latest stored 0xD2 to 0xD4 payloads,
                                // which stay zero until those frames arrive.
                                switch (buf[6])
                                {
                                    case 0xd1:
                                        {
                                            // Little-endian 16-bit counts: bytes 0x10, 0x27 give
                                            // 10000. If MotorPloes*GearRatio were 7, rpm would be
                                            // 1428.57, which GetDouble stores as 1428.6.
                                            var rpm = (double)(((buf[9] << 8) | buf[8]) * 1.0) / (MotorPloes * GearRatio);
                                            var pwm = (double)(((buf[11] << 8) | buf[10]) * 1.0);
                                            // buf[13] is the high byte and buf[12] the low byte,
                                            // the same little-endian order as the other fields,
                                            // and the voltage stays an integer.
                                            byte[] voltage = new byte[] { buf[13], buf[12] };
                                            var volt = (voltage[0] << 8) | voltage[1];
                                            // The cached payloads were copied from buf[6], so each
                                            // 8-byte cache holds the selector at index 0, and
                                            // these fields are read from index 2 on. Fields cast
                                            // to short are signed: bytes 0xFF, 0xFF give -1, or
                                            // -0.01 after scaling. Uncast pairs stay unsigned, and
                                            // single bytes range from 0 to 255.
                                            var accx = (double)((short)(((D2List[index][3] << 8) | D2List[index][2])) * 0.01);
                                            var accy = (double)(((D2List[index][5] << 8) | D2List[index][4]) * 0.01);
                                            var accz = (double)(D2List[index][6] * 1.0);
                                            var gyrox = (double)(D2List[index][7] * 1.0);
                                            var gyroy = (double)((short)(((D3List[index][3] << 8) | D3List[index][2])) * 0.001);
                                            var gyroz = (double)((short)(((D3List[index][5] << 8) | D3List[index][4])) * 0.001);
                                            var gyrow = (double)((short)(((D3List[index][7] << 8) | D3List[index][6])) * 0.001);
                                            var tempmos = (double)((short)(((D4List[index][3] << 8) | D4List[index][2])) * 0.1);
                                            var tempuart = (double)((short)(((D4List[index][5] << 8) | D4List[index][4])) * 0.1);
                                            var tempmotor = (double)((short)(((D4List[index][7] << 8) | D4List[index][6])) * 0.1);
                                            // The sample number is the device's CountList entry,
                                            // which then increments so the next sample gets the
                                            // next x position.
                                            Drone drone = new Drone(CountList[index], GetDouble(rpm), GetDouble(pwm), accx, accy, accz, gyrox, gyroy, gyroz, gyrow, tempmos, tempuart, tempmotor, volt);
                                            DataList[index].Add(drone);
                                            CountList[index]++;
                                            // Only samples of the selected channel are drawn live,
                                            // and the others wait in DataList until that channel
                                            // is chosen. Series 0 to 11 are written directly, so
                                            // the mode 4 chart needs at least twelve series.
                                            if (SecondParent.IsOpen)
                                            {
                                                if (deviceId == CurrentChannel)
                                                {
                                                    DynamicData.Add(drone);
                                                    // This code already runs on the UI thread, so Invoke
                                                    // executes the block at once.
                                                    Invoke(new Action(() =>
                                                    {
                                                        chart[0].Add(drone.Rpm);
                                                        chart[1].Add(drone.Pwm);
                                                        chart[2].Add(drone.Input);
                                                        chart[3].Add(drone.Volt);
                                                        chart[4].Add(drone.EscTemperature);
                                                        chart[5].Add(drone.MotorTemperature);
                                                        chart[6].Add(drone.X_AS);
                                                        chart[7].Add(drone.Y_AS);
                                                        chart[8].Add(drone.Z_AS);
                                                        chart[9].Add(drone.X_GS);
                                                        chart[10].Add(drone.Y_GS);
                                                        chart[11].Add(drone.Z_GS);
                                                    }));
                                                    InitAxes(true);
                                                    UpdateValue();
                                                }
                                            }
                                            break;
                                        }
                                    case 0xd2:
                                        {
                                            // Each cache holds 8 bytes, so a buf[5] above 8 makes
                                            // BlockCopy throw ArgumentException.
                                            Buffer.BlockCopy(buf, 6, D2List[index], 0, (int)buf[5]);
                                            break;
                                        }
                                    case 0xd3:
                                        {
                                            Buffer.BlockCopy(buf, 6, D3List[index], 0, (int)buf[5]);
                                            break;
                                        }
                                    case 0xd4:
                                        {
                                            Buffer.BlockCopy(buf, 6, D4List[index], 0, (int)buf[5]);
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                // Frames with bit 7 of the identifier set are dropped, and only
                                // frames with it clear are decoded.
                                bool bRec = Convert.ToBoolean((id >> 7) & 0x1);
                                if (!bRec)
                                {
                                    // Modes 2, 3, 5 and 6 all belong to this identifier family.
                                    // Any other current mode, such as 1 or 4, is reset to 2, which
                                    // reruns the chart setup.
                                    if (CurrentMode != 2 && CurrentMode != 3 && CurrentMode != 5 && CurrentMode != 6)
                                    {
                                        CurrentMode = 2;
                                        InitChart();
                                        InitMember();
                                        ShowReal();
                                    }
                                    // Bits 0 to 6 give a device number from 0 to 127.
                                    int deviceId = Convert.ToInt32(id & 0x7f);
                                    // Same registration as in mode 4, but with the MsgList,
                                    // Msg2List and Msg3List caches, all sharing the device's
                                    // index.
                                    if (!IdList.Contains(deviceId))
                                    {
                                        IdList.Add(deviceId);
                                        CountList.Add(0);
                                        if (IdList.Count == 1)
                                        {
                                            CurrentChannel = deviceId;
                                        }
                                        RadioButton rb = new RadioButton()
                                        {
                                            Size = new Size(60, 25),
                                            Text = Convert.ToString(deviceId),
                                            Margin = new Padding(3, 8, 3, 3),
                                            Checked = deviceId == CurrentChannel
                                        };
                                        rb.CheckedChanged += new EventHandler(Channel_CheckedChanged);
                                        ChannelPanel.Controls.Add(rb);
                                        Msg2List.Add(new byte[8]);
                                        Msg3List.Add(new byte[8]);
                                        MsgList.Add(new byte[8]);
                                        DataList.Add(new ObservableCollection<Drone>());
                                    }
                                    int index = IdList.IndexOf(deviceId);
                                    // Bits 8 to 23 choose the message kind, and kinds not listed
                                    // are ignored. In this family the payload starts at buf[6]
                                    // with no selector, so the caches hold data from index 0.
                                    switch ((id >> 8) & 0xffff)
                                    {
                                        case 0x40a:
                                        case 0x4e52:
                                            {
                                                // 0x4E52 forces mode 5 before the sample is built,
                                                // and 0x40A keeps the current mode.
                                                if (((id >> 8) & 0xffff) == 0x4e52)
                                                {
                                                    if (CurrentMode != 5)
                                                    {
                                                        CurrentMode = 5;
                                                        InitChart();
                                                        InitMember();
                                                        ShowReal();
                                                    }
                                                }
                                                // rpm is the 16-bit count times 10, divided by
                                                // MotorPloes*GearRatio. For example, bytes 0x64,
                                                // 0x00 give 100, which is 1000 before the division.
                                                var rpm = (double)(Math.Abs((double)((buf[7] << 8) | buf[6])) * 10.0) / (MotorPloes * GearRatio);
                                                var pwm = (double)(((buf[9] << 8) | buf[8]) * 1.0);
                                                byte[] voltage = new byte[] { buf[11], buf[10] };
                                                var volt = (voltage[0] << 8) | voltage[1];
                                                // These values come from earlier frames. Msg2List
                                                // holds the values named temperature and current in
                                                // 0.1 steps at bytes 0-1 and 2-3, plus a byte at 4.
                                                // Msg3List supplies bytes 0 to 2. MsgList holds a
                                                // status byte at 0, a second pwm at bytes 1-2 and a
                                                // second rpm at bytes 3-4. All of them read as zero
                                                // until their frames arrive.
                                                ushort num = (ushort)((Msg2List[index][1] << 8) | Msg2List[index][0]);
                                                float temperature = (float)(num * 0.1);
                                                ushort input = (ushort)((Msg2List[index][3] << 8) | Msg2List[index][2]);
                                                float current = (float)(input * 0.1);
                                                // Convert.ToChar followed by ToInt32 returns the
                                                // byte value unchanged, so 0x2A gives 42.
                                                int mos = Convert.ToInt32(Convert.ToChar(Msg2List[index][4]));
                                                int cap = Convert.ToInt32(Convert.ToChar(Msg3List[index][0]));
                                                int motor = Convert.ToInt32(Convert.ToChar(Msg3List[index][1]));
                                                int reserved = Convert.ToInt32(Convert.ToChar(Msg3List[index][2]));
                                                double brpm = (double)Math.Abs((MsgList[index][4] << 8) | MsgList[index][3]);
                                                double bpwm = (double)((ushort)((MsgList[index][2] << 8) | MsgList[index][1]));
                                                byte[] statuscod = new byte[] { MsgList[index][0] };
                                                // The mode picks the pwm scale and the record
                                                // layout. Modes 6 and 2 divide by 32768 and modes 3
                                                // and 5 by 8192, both then times 100, so a raw 4096
                                                // gives 12.5 in mode 6 or 2 and 50 in mode 3 or 5.
                                                // Mode 6 adds the second rpm, the second pwm and the
                                                // status hex string, while the other modes use the
                                                // 10-argument constructor.
                                                if (CurrentMode == 6)
                                                {
                                                    Drone drone = new Drone(CountList[index], GetDouble(rpm), GetDouble(pwm / 32768.0 * 100), GetDouble(current), GetDouble(temperature), GetDouble(mos), GetDouble(cap), GetDouble(motor), GetDouble(reserved), GetDouble(brpm), GetDouble(bpwm / 32768.0 * 100), (double)volt, Converter.ToHexString(statuscod, false));
                                                    DataList[index].Add(drone);
                                                    CountList[index]++;
                                                    if (SecondParent.IsOpen)
                                                    {
                                                        if (CurrentChannel == deviceId)
                                                        {
                                                            DynamicData.Add(drone);
                                                            // Mode 6 writes series 0 to 9 and needs ten series,
                                                            // while modes 2, 3 and 5 write series 0 to 7.
                                                            chart[0].Add(drone.Rpm);
                                                            chart[1].Add(drone.Pwm);
                                                            chart[2].Add(drone.Input);
                                                            chart[3].Add(drone.Volt);
                                                            chart[4].Add(drone.Temperature);
                                                            chart[5].Add(drone.Mos);
                                                            chart[6].Add(drone.Cap);
                                                            chart[7].Add(drone.MotorTemperature);
                                                            chart[8].Add(drone.BrushRpm);
                                                            chart[9].Add(drone.BrushPwm);
                                                            InitAxes(true);
                                                            UpdateValue();
                                                        }
                                                    }
                                                    break;
                                                }
                                                else if (CurrentMode == 3)
                                                {
                                                    Drone drone = new Drone(CountList[index], GetDouble(rpm), GetDouble(pwm / 8192.0 * 100), GetDouble(current), GetDouble(temperature), GetDouble(mos), GetDouble(cap), GetDouble(motor), GetDouble(reserved), (double)volt);
                                                    DataList[index].Add(drone);
                                                    CountList[index]++;
                                                    if (SecondParent.IsOpen)
                                                    {
                                                        if (CurrentChannel == deviceId)
                                                        {
                                                            DynamicData.Add(drone);
                                                            chart[0].Add(drone.Rpm);
                                                            chart[1].Add(drone.Pwm);
                                                            chart[2].Add(drone.Input);
                                                            chart[3].Add(drone.Volt);
                                                            chart[4].Add(drone.Temperature);
                                                            chart[5].Add(drone.Mos);
                                                            chart[6].Add(drone.Cap);
                                                            chart[7].Add(drone.MotorTemperature);
                                                            InitAxes(true);
                                                            UpdateValue();
                                                        }
                                                    }
                                                    break;
                                                }
                                                else if (CurrentMode == 5)
                                                {
                                                    Drone drone = new Drone(CountList[index], GetDouble(rpm), GetDouble(pwm / 8192.0 * 100), GetDouble(current), GetDouble(temperature), GetDouble(mos), GetDouble(cap), GetDouble(motor), GetDouble(reserved), (double)volt);
                                                    DataList[index].Add(drone);
                                                    CountList[index]++;
                                                    if (SecondParent.IsOpen)
                                                    {
                                                        if (CurrentChannel == deviceId)
                                                        {
                                                            DynamicData.Add(drone);
                                                            chart[0].Add(drone.Rpm);
                                                            chart[1].Add(drone.Pwm);
                                                            chart[2].Add(drone.Input);
                                                            chart[3].Add(drone.Volt);
                                                            chart[4].Add(drone.Temperature);
                                                            chart[5].Add(drone.Mos);
                                                            chart[6].Add(drone.Cap);
                                                            chart[7].Add(drone.MotorTemperature);
                                                            InitAxes(true);
                                                            UpdateValue();
                                                        }
                                                    }
                                                    break;
                                                }
                                                else
                                                {
                                                    Drone drone = new Drone(CountList[index], GetDouble(rpm), GetDouble(pwm / 32768.0 * 100), GetDouble(current), GetDouble(temperature), GetDouble(mos), GetDouble(cap), GetDouble(motor), GetDouble(reserved), (double)volt);
                                                    DataList[index].Add(drone);
                                                    CountList[index]++;
                                                    if (SecondParent.IsOpen)
                                                    {
                                                        if (CurrentChannel == deviceId)
                                                        {
                                                            DynamicData.Add(drone);
                                                            chart[0].Add(drone.Rpm);
                                                            chart[1].Add(drone.Pwm);
                                                            chart[2].Add(drone.Input);
                                                            chart[3].Add(drone.Volt);
                                                            chart[4].Add(drone.Temperature);
                                                            chart[5].Add(drone.Mos);
                                                            chart[6].Add(drone.Cap);
                                                            chart[7].Add(drone.MotorTemperature);
                                                            InitAxes(true);
                                                            UpdateValue();
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                        // Stores buf[5] payload bytes in Msg2List and produces no
                                        // sample. A length above 8 makes BlockCopy throw
                                        // ArgumentException.
                                        case 0x40b:
                                        case 0x4e53:
                                            Buffer.BlockCopy(buf, 6, Msg2List[index], 0, (int)buf[5]);
                                            break;
                                        case 0x40c:
                                            {
                                                // For 0x40C the payload length decides the mode: 8
                                                // bytes means mode 3 and the Msg3List cache, and any
                                                // other length means mode 6 and the MsgList cache. A
                                                // single such frame can therefore move the display
                                                // between these modes.
                                                if (buf[5] == 8)
                                                {
                                                    if (CurrentMode != 3)
                                                    {
                                                        CurrentMode = 3;
                                                        InitChart();
                                                        InitMember();
                                                        ShowReal();
                                                    }
                                                    Buffer.BlockCopy(buf, 6, Msg3List[index], 0, (int)buf[5]);
                                                    break;
                                                }
                                                else
                                                {
                                                    if (CurrentMode != 6)
                                                    {
                                                        CurrentMode = 6;
                                                        InitChart();
                                                        InitMember();
                                                        ShowReal();
                                                    }
                                                    Buffer.BlockCopy(buf, 6, MsgList[index], 0, (int)buf[5]);
                                                    break;
                                                }
                                            } 
                                        // An 8-byte 0x41B fills Msg3List and keeps mode 6 or 2,
                                        // otherwise switching to mode 2. Other lengths are
                                        // ignored.
                                        case 0x41B:
                                            {
                                                if (buf[5] == 8)
                                                {
                                                    if (CurrentMode != 2 && CurrentMode != 6)
                                                    {
                                                        CurrentMode = 2;
                                                        InitChart();
                                                        InitMember();
                                                        ShowReal();
                                                    }
                                                    Buffer.BlockCopy(buf, 6, Msg3List[index], 0, (int)buf[5]);
                                                    break;
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            } 
                                        // An 8-byte 0x4E54 forces mode 5 and fills Msg3List. Other
                                        // lengths are ignored.
                                        case 0x4e54:
                                            {
                                                if (buf[5] == 8)
                                                {
                                                    if (CurrentMode != 5)
                                                    {
                                                        CurrentMode = 5;
                                                        InitChart();
                                                        InitMember();
                                                        ShowReal();
                                                    }
                                                    Buffer.BlockCopy(buf, 6, Msg3List[index], 0, (int)buf[5]);
                                                    break;
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            } 
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
