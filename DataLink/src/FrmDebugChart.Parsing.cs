/*
 * Decodes fixed-length telemetry frames from a serial link into per-channel Drone records and
 * feeds them to the live chart and the value panel. ParseUartBuf moves itself onto the UI thread
 * and drops a frame while IsBusy is set or when the trailing two-byte CRC does not match.
 * Otherwise it picks a set of scaling formulas from the mode byte at offset 2 and walks eight
 * 19-byte channel blocks. Each record is appended to its channel's DataList history and numbered
 * from CountList; when SecondParent is open, records for the selected CurrentChannel also go to
 * DynamicData and the nine chart series. After each frame, UpdateValue slides the bottom axis
 * window and copies the newest DynamicData record into SecondParent.Values in the layout chosen by
 * CurrentMode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FontAwesome.Sharp;
using log4net;
using Newtonsoft.Json;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Settings = DataLink.Properties.Settings;

namespace DataLink
{
    public partial class FrmDebugChart : Form
    {

        #region Data analysis

        /// <summary>
        /// Expects at least 160 bytes: 158 bytes of payload followed by their two-byte CRC. A
        /// shorter buffer makes a BlockCopy throw, which the catch at the end only logs. Channel
        /// i's block begins at 7 + 19·i, and the offsets inside a block are the same in every mode
        /// except where the ADC and status fields sit.
        /// </summary>
        private void ParseUartBuf(byte[] buf)
        {
            // Serial data usually arrives off the UI thread. Re-entering through Invoke makes the
            // whole parse, including the list and chart updates, run on the UI thread, and the
            // calling thread waits until it finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_ParseUartBuf(ParseUartBuf), new object[] { buf });
            }
            else
            {
                // While IsBusy is set the frame is discarded, not queued, so its samples never
                // reach DataList or the counters.
                if (IsBusy)
                {
                    return;
                }
                try
                {
                    // Start offset of each of the eight channel blocks, 19 bytes apart. The last
                    // block starts at 140 and its highest read byte is 157, just before the CRC at
                    // 158.
                    int[] start = { 7, 26, 45, 64, 83, 102, 121, 140 };
                    double rpm = 0;
                    double ppm = 0;
                    double pwm = 0;
                    double volt = 0;
                    double input = 0;
                    double output = 0;
                    double Mos = 0;
                    double Cap = 0;
                    // Four bytes so BitConverter.ToInt32 can read it, but only the first two are
                    // ever written. The upper two stay zero, so the ID stays within 0 to 65535.
                    byte[] serial = new byte[4];

                    byte[] gs1 = new byte[2];
                    byte[] gs2 = new byte[2];
                    byte[] gs3 = new byte[2];
                    byte[] gs4 = new byte[2];
                    byte[] gs5 = new byte[2];
                    byte[] gs6 = new byte[2];
                    byte[] adc1 = new byte[2];
                    byte[] adc2 = new byte[2];
                    // Freshly zeroed on every call; only the mode 0/1 and mode 5 branches copy
                    // bytes into it.
                    byte[] status = new byte[2];
                    byte[] crc = new byte[2];

                    byte[] tempCrc = new byte[158];
                    // The CRC sits in bytes 158 and 159 and covers bytes 0 through 157. CRC.GetKey
                    // computes the expected pair from that copy, and ByteEquals compares it with
                    // the received pair.
                    Buffer.BlockCopy(buf, 158, crc, 0, 2);
                    Buffer.BlockCopy(buf, 0, tempCrc, 0, 158);
                    byte[] keyList = CRC.GetKey(tempCrc);
                    // A mismatch drops the whole frame before any channel is decoded, so a
                    // corrupted frame leaves DataList, CountList and the chart unchanged.
                    if (!CRC.ByteEquals(crc, keyList))
                    {
                        Log.Debug("uart校验错误");
                        return;
                    }
                    // Byte 2 selects the scaling formulas. Modes 0 and 1 share one branch, while
                    // mode 2 and any unlisted value fall to the default and decode nothing.
                    switch (buf[2])
                    {
                        case 0:
                        case 1:
                            // Each pass decodes one channel block, builds one Drone and appends it
                            // to that channel's history, so DataList, CountList and start need at
                            // least eight entries.
                            for (int i = 0; i < 8; i++)
                            {
                                byte[] temp = new byte[2];
                                // The two ID bytes are reversed before BitConverter reads them.
                                // Wire bytes 0x12 0x34 make serial 0x34 0x12 0x00 0x00, which a
                                // little-endian machine reads as 0x1234 = 4660.
                                Buffer.BlockCopy(buf, start[i], temp, 0, 2);
                                Array.Reverse(temp);
                                Buffer.BlockCopy(temp, 0, serial, 0, 2);

                                Buffer.BlockCopy(buf, start[i] + 2, gs1, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 4, gs2, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 6, gs3, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 8, gs4, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 10, gs5, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 12, gs6, 0, 2);
                                // In this mode each ADC field is a single byte, placed in the
                                // second slot with the first left at zero. The status field then
                                // follows at +16.
                                Buffer.BlockCopy(buf, start[i] + 14, adc1, 1, 1);
                                Buffer.BlockCopy(buf, start[i] + 15, adc2, 1, 1);
                                Buffer.BlockCopy(buf, start[i] + 16, status, 0, 2);

                                // gs3 is read as a signed big-endian 16-bit value, so a negative
                                // speed survives until Math.Abs. For example, 0xFF 0x38 gives
                                // -200, which becomes -2000 before dividing by MotorPloes times
                                // GearRatio and is then made positive.
                                short Sgs = (short)((gs3[0] << 8) | (gs3[1] << 0));
                                // Status is kept unsigned, so 0x80 0x01 gives 32769 rather than a
                                // negative number.
                                var Sga = (ushort)(((status[0] << 8) | (status[1] << 0)));

                                rpm = Math.Abs(GetDouble((Math.Round(Sgs * 10.0 / 1.0)) / (MotorPloes * GearRatio)));
                                // gs1 and gs2 become percentages of a 1024 full scale; a converted
                                // 512 gives 50.
                                ppm = GetDouble(Converter.BytesTofloat(gs1) / 1024 * 100);
                                pwm = GetDouble(Converter.BytesTofloat(gs2) / 1024 * 100);
                                volt = GetDouble(Converter.BytesTofloat(gs4) / 10);
                                // gs5 and gs6 are signed big-endian values in 1/64 units, rounded
                                // to one decimal. For example, 200 gives 3.125, which becomes
                                // 31.25 after multiplying by 10, rounds to 31 and ends as 3.1; -64
                                // gives -1.
                                short value = (short)((gs5[0] << 8) | (gs5[1] << 0));
                                input = GetDouble(Math.Round(value / 64.0 * 10) / 10);
                                short offset = (short)((gs6[0] << 8) | (gs6[1] << 0));
                                output = GetDouble(Math.Round(offset / 64.0 * 10) / 10);
                                // The one-byte ADC reading is multiplied by 16 to reach the 4096
                                // range before the ratio x/(4096-x) is scaled by 100. A converted
                                // 128 gives 2048, and 100·2048/2048 = 100; the largest byte, 255,
                                // gives 100·4080/16 = 25500.
                                Mos = GetDouble(100 * Converter.BytesTofloat(adc1) * 16 / (4096 - Converter.BytesTofloat(adc1) * 16));
                                Cap = GetDouble(100 * Converter.BytesTofloat(adc2) * 16 / (4096 - Converter.BytesTofloat(adc2) * 16));
                                double Mos1 = 0;
                                double Cap1 = 0;
                                // Mos and Cap are bounded to 15..1556 before the table search, so
                                // an oversized reading such as 25500 becomes 1556 and a tiny one
                                // becomes 15.
                                if (Mos > 1556)
                                {
                                    Mos = 1556;
                                }
                                if (Mos < 15)
                                {
                                    Mos = 15;
                                }
                                if (Mos == 0)
                                {
                                    Mos = 1556;
                                }
                                if (Cap > 1556)
                                {
                                    Cap = 1556;
                                }
                                if (Cap < 15)
                                {
                                    Cap = 15;
                                }
                                if (Cap == 0)
                                {
                                    Cap = 1556;
                                }
                                // Searches Tools.CL_Temperature for a neighbouring pair with
                                // table[j] >= Mos >= table[j+1], so a match needs the pair to run
                                // downward. The index j of the last matching pair, not a table
                                // value, becomes Mos1; with no match it stays 0. For example, if
                                // table[40] is 120 and table[41] is 115, Mos 118 yields 40.
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; ++j)
                                {
                                    if (Tools.CL_Temperature[j] >= Mos && Tools.CL_Temperature[j + 1] <= Mos)
                                    {
                                        Mos1 = j;
                                    }
                                }
                                // The same index search for Cap gives Cap1.
                                for (int k = 0; k < Tools.CL_Temperature.Length - 1; ++k)
                                {
                                    if (Tools.CL_Temperature[k] >= Cap && Tools.CL_Temperature[k + 1] <= Cap)
                                    {
                                        Cap1 = k;
                                    }
                                }
                                // The record takes the channel's sample number before it is
                                // incremented, so each channel counts up by one per decoded frame.
                                // The table indices Mos1 and Cap1 are stored, not the Mos and Cap
                                // ratios.
                                var item = new Drone(CountList[i], BitConverter.ToInt32(serial, 0), GetDouble(rpm), GetDouble(ppm), GetDouble(pwm), GetDouble(volt), GetDouble(input), GetDouble(output), GetDouble(Mos1), GetDouble(Cap1), Sga);
                                DataList[i].Add(item);
                                CountList[i]++;

                                // Live display follows only one channel, and CurrentChannel is
                                // 1-based, hence the comparison with i + 1.
                                if (SecondParent.IsOpen)
                                {
                                    if (i + 1 == CurrentChannel)
                                    {
                                        DynamicData.Add(item);
                                        // This code already runs on the UI thread, so Invoke runs
                                        // the delegate inline. Series 0 to 8 take the Drone fields
                                        // in the order below, with status last.
                                        this.Invoke(new Action(() =>
                                        {
                                            chart[0].Add(item.Rpm);
                                            chart[1].Add(item.Ppm);
                                            chart[2].Add(item.Pwm);
                                            chart[3].Add(item.Volt);
                                            chart[4].Add(item.Input);
                                            chart[5].Add(item.Output);
                                            chart[6].Add(item.Mos);
                                            chart[7].Add(item.Cap);
                                            chart[8].Add(item.Status);
                                        }));
                                    }
                                }
                            }
                            break;
                        // Mode 3 reads each ADC field as two bytes, at +14 and +16, and copies no
                        // status bytes from the block.
                        case 3:
                            for (int i = 0; i < 8; i++)
                            {
                                byte[] temp = new byte[2];
                                Buffer.BlockCopy(buf, start[i], temp, 0, 2);
                                Array.Reverse(temp);
                                Buffer.BlockCopy(temp, 0, serial, 0, 2);

                                Buffer.BlockCopy(buf, start[i] + 2, gs1, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 4, gs2, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 6, gs3, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 8, gs4, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 10, gs5, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 12, gs6, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 14, adc1, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 16, adc2, 0, 2);
                                var Sga = (short)((status[0] << 8) | (status[1] << 0));
                                // Speed is the BytesToInt value times 256, divided by MotorPloes
                                // times GearRatio, without the absolute value used in modes 0 and
                                // 1.
                                rpm = GetDouble(Converter.BytesToInt(gs3) * 256) / (MotorPloes * GearRatio);
                                // ppm and pwm arrive in tenths here, so a converted 455 gives
                                // 45.5.
                                ppm = GetDouble(Converter.BytesTofloat(gs1) / 10);
                                pwm = GetDouble(Converter.BytesTofloat(gs2) / 10);
                                // Voltage scale is 11/650, so a converted 650 gives 11.
                                volt = GetDouble(Converter.BytesTofloat(gs4) * 11 / 650);
                                // Input scale is 33/202, so a converted 202 gives 33. Output below
                                // is passed through unscaled.
                                input = GetDouble(Converter.BytesTofloat(gs5) * 33 / 202);
                                output = GetDouble(Converter.BytesTofloat(gs6));
                                // The ADC value is already 12-bit here, so there is no ×16 step; a
                                // converted 2048 gives 100·2048/2048 = 100 before clamping.
                                Mos = GetDouble(100 * Converter.BytesTofloat(adc1) / (4096 - Converter.BytesTofloat(adc1)));
                                Cap = GetDouble(100 * Converter.BytesTofloat(adc2) / (4096 - Converter.BytesTofloat(adc2)));
                                double Mos1 = 0;
                                double Cap1 = 0;
                                if (Mos > 1556)
                                {
                                    Mos = 1556;
                                }
                                if (Mos < 15)
                                {
                                    Mos = 15;
                                }
                                if (Mos == 0)
                                {
                                    Mos = 1556;
                                }
                                if (Cap > 1556)
                                {
                                    Cap = 1556;
                                }
                                if (Cap < 15)
                                {
                                    Cap = 15;
                                }
                                if (Cap == 0)
                                {
                                    Cap = 1556;
                                }
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; ++j)
                                {
                                    if (Tools.CL_Temperature[j] >= Mos && Tools.CL_Temperature[j + 1] <= Mos)
                                    {
                                        Mos1 = j;
                                    }
                                }
                                for (int k = 0; k < Tools.CL_Temperature.Length - 1; ++k)
                                {
                                    if (Tools.CL_Temperature[k] >= Cap && Tools.CL_Temperature[k + 1] <= Cap)
                                    {
                                        Cap1 = k;
                                    }
                                }

                                var item = new Drone(CountList[i], BitConverter.ToInt32(serial, 0), GetDouble(rpm), GetDouble(ppm), GetDouble(pwm), GetDouble(volt), GetDouble(input), GetDouble(output), GetDouble(Mos1), GetDouble(Cap1), Sga);
                                DataList[i].Add(item);
                                CountList[i]++;
                                 
                                if (SecondParent.IsOpen)
                                {
                                    if (i + 1 == CurrentChannel)
                                    {
                                        DynamicData.Add(item);
                                        this.Invoke(new Action(() =>
                                        {
                                            chart[0].Add(item.Rpm);
                                            chart[1].Add(item.Ppm);
                                            chart[2].Add(item.Pwm);
                                            chart[3].Add(item.Volt);
                                            chart[4].Add(item.Input);
                                            chart[5].Add(item.Output);
                                            chart[6].Add(item.Mos);
                                            chart[7].Add(item.Cap);
                                            chart[8].Add(item.Status);
                                        }));
                                    }
                                }

                            }
                            break;
                        // Mode 4 reuses the mode 3 layout and formulas except for the input
                        // formula and its floor at zero.
                        case 4:
                            for (int i = 0; i < 8; i++)
                            {
                                byte[] temp = new byte[2];
                                Buffer.BlockCopy(buf, start[i], temp, 0, 2);
                                Array.Reverse(temp);
                                Buffer.BlockCopy(temp, 0, serial, 0, 2);

                                Buffer.BlockCopy(buf, start[i] + 2, gs1, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 4, gs2, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 6, gs3, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 8, gs4, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 10, gs5, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 12, gs6, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 14, adc1, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 16, adc2, 0, 2);

                                var Sga = ((status[0] << 8) | (status[1] << 0));
                                rpm = GetDouble(Converter.BytesToInt(gs3) * 256) / (MotorPloes * GearRatio);
                                ppm = GetDouble(Converter.BytesTofloat(gs1) / 10);
                                pwm = GetDouble(Converter.BytesTofloat(gs2) / 10);
                                volt = GetDouble(Converter.BytesTofloat(gs4) * 11 / 650);
                                // Input is scaled by 33/143 and shifted down by 85. A converted
                                // 1000 gives about 230.8 - 85 ≈ 145.8, and anything below about
                                // 368 comes out negative.
                                input = GetDouble(Converter.BytesTofloat(gs5) * 33 / 143 - 85);
                                output = GetDouble(Converter.BytesTofloat(gs6));
                                Mos = GetDouble(100 * Converter.BytesTofloat(adc1) / (4096 - Converter.BytesTofloat(adc1)));
                                Cap = GetDouble(100 * Converter.BytesTofloat(adc2) / (4096 - Converter.BytesTofloat(adc2)));
                                double Mos1 = 0;
                                double Cap1 = 0;
                                if (Mos > 1556)
                                {
                                    Mos = 1556;
                                }
                                if (Mos < 15)
                                {
                                    Mos = 15;
                                }
                                if (Mos == 0)
                                {
                                    Mos = 1556;
                                }
                                if (Cap > 1556)
                                {
                                    Cap = 1556;
                                }
                                if (Cap < 15)
                                {
                                    Cap = 15;
                                }
                                if (Cap == 0)
                                {
                                    Cap = 1556;
                                }
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; ++j)
                                {
                                    if (Tools.CL_Temperature[j] >= Mos && Tools.CL_Temperature[j + 1] <= Mos)
                                    {
                                        Mos1 = j;
                                    }
                                }
                                for (int k = 0; k < Tools.CL_Temperature.Length - 1; ++k)
                                {
                                    if (Tools.CL_Temperature[k] >= Cap && Tools.CL_Temperature[k + 1] <= Cap)
                                    {
                                        Cap1 = k;
                                    }
                                }
                                // Negative inputs produced by the -85 offset are raised to 0 just
                                // before the record is built.
                                if (input < 0)
                                {
                                    input = 0;
                                }
                                var item = new Drone(CountList[i], BitConverter.ToInt32(serial, 0), GetDouble(rpm), GetDouble(ppm), GetDouble(pwm), GetDouble(volt), GetDouble(input), GetDouble(output), GetDouble(Mos1), GetDouble(Cap1), Sga);
                                DataList[i].Add(item);
                                CountList[i]++;
                                if (SecondParent.IsOpen)
                                {
                                    if (i + 1 == CurrentChannel)
                                    {
                                        DynamicData.Add(item);
                                        this.Invoke(new Action(() =>
                                        {
                                            chart[0].Add(item.Rpm);
                                            chart[1].Add(item.Ppm);
                                            chart[2].Add(item.Pwm);
                                            chart[3].Add(item.Volt);
                                            chart[4].Add(item.Input);
                                            chart[5].Add(item.Output);
                                            chart[6].Add(item.Mos);
                                            chart[7].Add(item.Cap);
                                            chart[8].Add(item.Status);
                                        }));
                                    }
                                }
                            }
                            break;
                        // Mode 5 uses the one-byte ADC and status layout of modes 0 and 1, but
                        // with its own scaling.
                        case 5:
                            for (int i = 0; i < 8; i++)
                            {
                                byte[] temp = new byte[2];
                                Buffer.BlockCopy(buf, start[i], temp, 0, 2);
                                Array.Reverse(temp);
                                Buffer.BlockCopy(temp, 0, serial, 0, 2);

                                Buffer.BlockCopy(buf, start[i] + 2, gs1, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 4, gs2, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 6, gs3, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 8, gs4, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 10, gs5, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 12, gs6, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 14, adc1, 1, 1);
                                Buffer.BlockCopy(buf, start[i] + 15, adc2, 1, 1);
                                Buffer.BlockCopy(buf, start[i] + 16, status, 0, 2);

                                var Sga = ((status[0] << 8) | (status[1] << 0));
                                // Speed uses the BytesToInt value times 10 and, unlike modes 0 and
                                // 1, no absolute value.
                                rpm = GetDouble(Converter.BytesToInt(gs3) * 10) / (MotorPloes * GearRatio);
                                // Full scale is 32768 here, so a converted 16384 gives 50.
                                ppm = GetDouble(Converter.BytesTofloat(gs1) / 32768 * 100);
                                pwm = GetDouble(Converter.BytesTofloat(gs2) / 32768 * 100);
                                volt = GetDouble(Converter.BytesTofloat(gs4) / 10);
                                short value = (short)((gs5[0] << 8) | (gs5[1] << 0));
                                input = GetDouble(Math.Round(value / 64.0 * 10) / 10);
                                short offset = (short)((gs6[0] << 8) | (gs6[1] << 0));
                                output = GetDouble(Math.Round(offset / 64.0 * 10) / 10);
                                // Mos uses the same ×16 ratio as modes 0 and 1 but is not clamped
                                // before the lookup, so a value outside every table pair leaves
                                // Mos1 at 0.
                                Mos = GetDouble(100 * Converter.BytesTofloat(adc1) * 16 / (4096 - Converter.BytesTofloat(adc1) * 16));
                                // Cap is the raw integer from its single byte, with no ratio or
                                // lookup, and goes into the record directly.
                                Cap = GetDouble(Converter.BytesToInt(adc2));
                                double Mos1 = 0;
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; ++j)
                                {
                                    if (Tools.CL_Temperature[j] >= Mos && Tools.CL_Temperature[j + 1] <= Mos)
                                    {
                                        Mos1 = j;
                                    }
                                }
                                // Unlike the other modes, the record receives Cap itself rather
                                // than a table index.
                                var item = new Drone(CountList[i], BitConverter.ToInt32(serial, 0), GetDouble(rpm), GetDouble(ppm), GetDouble(pwm), GetDouble(volt), GetDouble(input), GetDouble(output), GetDouble(Mos1), GetDouble(Cap), Sga);
                                DataList[i].Add(item);
                                CountList[i]++;
                                if (SecondParent.IsOpen)
                                {
                                    if (i + 1 == CurrentChannel)
                                    {
                                        DynamicData.Add(item);
                                        this.Invoke(new Action(() =>
                                        {
                                            chart[0].Add(item.Rpm);
                                            chart[1].Add(item.Ppm);
                                            chart[2].Add(item.Pwm);
                                            chart[3].Add(item.Volt);
                                            chart[4].Add(item.Input);
                                            chart[5].Add(item.Output);
                                            chart[6].Add(item.Mos);
                                            chart[7].Add(item.Cap);
                                            chart[8].Add(item.Status);
                                        }));
                                    }
                                }
                            }
                            break;
                        // Mode 6 matches mode 4 apart from the input scale and offset.
                        case 6:
                            for (int i = 0; i < 8; i++)
                            {
                                byte[] temp = new byte[2];
                                Buffer.BlockCopy(buf, start[i], temp, 0, 2);
                                Array.Reverse(temp);
                                Buffer.BlockCopy(temp, 0, serial, 0, 2);

                                Buffer.BlockCopy(buf, start[i] + 2, gs1, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 4, gs2, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 6, gs3, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 8, gs4, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 10, gs5, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 12, gs6, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 14, adc1, 0, 2);
                                Buffer.BlockCopy(buf, start[i] + 16, adc2, 0, 2);
                                var Sga = ((status[0] << 8) | (status[1] << 0));
                                rpm = GetDouble(Converter.BytesToInt(gs3) * 256) / (MotorPloes * GearRatio);
                                ppm = GetDouble(Converter.BytesTofloat(gs1) / 10);
                                pwm = GetDouble(Converter.BytesTofloat(gs2) / 10);
                                volt = GetDouble(Converter.BytesTofloat(gs4) * 11 / 650);
                                // Input uses 33/204 with a -60 offset, so a converted 204 gives 33
                                // - 60 = -27, which is later raised to 0.
                                input = GetDouble(Converter.BytesTofloat(gs5) * 33 / 204 - 60);
                                output = GetDouble(Converter.BytesTofloat(gs6));
                                Mos = GetDouble(100 * Converter.BytesTofloat(adc1) / (4096 - Converter.BytesTofloat(adc1)));
                                Cap = GetDouble(100 * Converter.BytesTofloat(adc2) / (4096 - Converter.BytesTofloat(adc2)));
                                double Mos1 = 0;
                                double Cap1 = 0;
                                if (Mos > 1556)
                                {
                                    Mos = 1556;
                                }
                                if (Mos < 15)
                                {
                                    Mos = 15;
                                }
                                if (Mos == 0)
                                {
                                    Mos = 1556;
                                }
                                if (Cap > 1556)
                                {
                                    Cap = 1556;
                                }
                                if (Cap < 15)
                                {
                                    Cap = 15;
                                }
                                if (Cap == 0)
                                {
                                    Cap = 1556;
                                }
                                for (int j = 0; j < Tools.CL_Temperature.Length - 1; ++j)
                                {
                                    if (Tools.CL_Temperature[j] >= Mos && Tools.CL_Temperature[j + 1] <= Mos)
                                    {
                                        Mos1 = j;
                                    }
                                }
                                for (int k = 0; k < Tools.CL_Temperature.Length - 1; ++k)
                                {
                                    if (Tools.CL_Temperature[k] >= Cap && Tools.CL_Temperature[k + 1] <= Cap)
                                    {
                                        Cap1 = k;
                                    }
                                }
                                // Floors the offset input at 0, as in mode 4.
                                if (input < 0)
                                {
                                    input = 0;
                                }
                                var item = new Drone(CountList[i], BitConverter.ToInt32(serial, 0), GetDouble(rpm), GetDouble(ppm), GetDouble(pwm), GetDouble(volt), GetDouble(input), GetDouble(output), GetDouble(Mos1), GetDouble(Cap1), Sga);
                                DataList[i].Add(item);
                                 CountList[i]++;
                                if (SecondParent.IsOpen)
                                {
                                    if (i + 1 == CurrentChannel)
                                    {
                                        DynamicData.Add(item);
                                        this.Invoke(new Action(() =>
                                        {
                                            chart[0].Add(item.Rpm);
                                            chart[1].Add(item.Ppm);
                                            chart[2].Add(item.Pwm);
                                            chart[3].Add(item.Volt);
                                            chart[4].Add(item.Input);
                                            chart[5].Add(item.Output);
                                            chart[6].Add(item.Mos);
                                            chart[7].Add(item.Cap);
                                            chart[8].Add(item.Status);
                                        }));
                                    }
                                }
                            }
                            break;
                        // Unlisted mode bytes decode nothing, but the axis and panel refresh below
                        // still runs when SecondParent is open.
                        default:
                            break;
                    }
                    // Axes and the value panel are refreshed once per frame, after all eight
                    // channels, rather than once per record.
                    if (SecondParent.IsOpen)
                    {
                        InitAxes(SecondParent.IsOpen);
                        UpdateValue();
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged. Channels decoded before the exception keep their
                    // appended records and incremented counters.
                    Log.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Works only on DynamicData, the selected channel's live list, and does nothing while it
        /// is null or empty.
        /// </summary>
        private void UpdateValue()
        {
            if (this.InvokeRequired)
            {
                // Marshals to the UI thread because it writes chart axes and SecondParent.Values.
                this.Invoke(new Dele_UpdateValue(UpdateValue));
            }
            else
            {

                if (DynamicData != null)
                {
                    if (DynamicData.Count > 0)
                    {
                        // Once more than 100 points exist, the bottom axis shows the latest 100.
                        // With 150 points and a current Maximum of 120, 120 + 100 > 150, so the
                        // window becomes 50..150.
                        if (DynamicData.Count > 100)
                        {
                            if (chart.Axes.Bottom.Maximum + 100 > DynamicData.Count)
                            {
                                chart.Axes.Bottom.Minimum = DynamicData.Count - 100;
                                chart.Axes.Bottom.Maximum = DynamicData.Count;
                            }
                        }
                        // CurrentMode picks which fields of the newest record fill the panel and
                        // in what order. Modes not listed leave SecondParent.Values as it was.
                        switch (CurrentMode)
                        {
                            // Mode 1 shows ten values. Status is written in decimal followed by
                            // unpadded lowercase hex, so 255 becomes 255(0Xff).
                            case 1:
                                {
                                    SecondParent.Values = new string[] {
                                DynamicData.Last().No.ToString(),
                                DynamicData.Last().Rpm.ToString(),
                                DynamicData.Last().Ppm.ToString(),
                                DynamicData.Last().Pwm.ToString(),
                                DynamicData.Last().Volt.ToString(),
                                DynamicData.Last().Input.ToString(),
                                DynamicData.Last().Output.ToString(),
                                DynamicData.Last().Mos.ToString(),
                                DynamicData.Last().Cap.ToString(),
                                DynamicData.Last().Status.ToString()+"(0X"+Convert.ToString((int)DynamicData.Last().Status,16)+")"
                            };
                                }
                                break;
                            // Modes 2, 3 and 5 share a layout that puts Pwm before Input and adds
                            // the temperature fields. Status hex uses X4, so 255 becomes
                            // 255(0X00FF).
                            case 2:
                            case 3:
                            case 5:
                                {
                                    SecondParent.Values = new string[] {
                                DynamicData.Last().No.ToString(),
                                DynamicData.Last().Rpm.ToString(),
                                DynamicData.Last().Pwm.ToString(),
                                DynamicData.Last().Input.ToString(),
                                DynamicData.Last().Volt.ToString(),
                                DynamicData.Last().Temperature.ToString(),
                                DynamicData.Last().Mos.ToString(),
                                DynamicData.Last().Cap.ToString(),
                                DynamicData.Last().MotorTemperature.ToString(),
                                DynamicData.Last().Status.ToString()+"(0X"+((int)DynamicData.Last().Status).ToString("X4")+")"
                            };
                                }
                                break;

                            // Mode 6 extends that layout with BrushRpm, BrushPwm and, last,
                            // BrushStatus, which goes in as it stands without ToString.
                            case 6:
                                {
                                    SecondParent.Values = new string[] {
                                DynamicData.Last().No.ToString(),
                                DynamicData.Last().Rpm.ToString(),
                                DynamicData.Last().Pwm.ToString(),
                                DynamicData.Last().Input.ToString(),
                                DynamicData.Last().Volt.ToString(),
                                DynamicData.Last().Temperature.ToString(),
                                DynamicData.Last().Mos.ToString(),
                                DynamicData.Last().Cap.ToString(),
                                DynamicData.Last().MotorTemperature.ToString(),
                                DynamicData.Last().BrushRpm.ToString(),
                                DynamicData.Last().BrushPwm.ToString(),
                                DynamicData.Last().Status.ToString()+"(0X"+((int)DynamicData.Last().Status).ToString("X4")+")",
                                DynamicData.Last().BrushStatus
                            };
                                }
                                break;
                            // Mode 4 replaces Mos and Cap with the escape and motor temperatures
                            // and the six X/Y/Z _AS and _GS values.
                            case 4:
                                {
                                    SecondParent.Values = new string[] {
                                DynamicData.Last().No.ToString(),
                                DynamicData.Last().Rpm.ToString(),
                                DynamicData.Last().Pwm.ToString(),
                                DynamicData.Last().Input.ToString(),
                                DynamicData.Last().Volt.ToString(),
                                DynamicData.Last().EscTemperature.ToString(),
                                DynamicData.Last().MotorTemperature.ToString(),
                                DynamicData.Last().X_AS.ToString(),
                                DynamicData.Last().Y_AS.ToString(),
                                DynamicData.Last().Z_AS.ToString(),
                                DynamicData.Last().X_GS.ToString(),
                                DynamicData.Last().Y_GS.ToString(),
                                DynamicData.Last().Z_GS.ToString(),
                                DynamicData.Last().Status.ToString()+"(0X"+((int)DynamicData.Last().Status).ToString("X4")+")"
                            };
                                }
                                break;

                        }
                        // IdList maps CurrentChannel to its series index. Once that series holds
                        // more than 100 points, automatic bottom-axis scaling is switched off, the
                        // increment is fixed at 1 and the axis is moved with Scroll(1, true).
                        if (chart[IdList.IndexOf(CurrentChannel)].Count > 100)
                        {
                            chart.Axes.Bottom.Automatic = false;
                            chart.Axes.Bottom.MinAxisIncrement = 1;
                            chart.Axes.Bottom.Scroll(1, true);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
