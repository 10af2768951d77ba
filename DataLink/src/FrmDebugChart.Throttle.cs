/*
 * Builds 16-byte throttle command frames, sends them on a repeating timer, and exports recorded
 * per-device samples as a table for CSV output, all as part of FrmDebugChart. SetTh encodes a
 * throttle value into ThBytes1 and, in some modes, ThBytes2. CurrentMode picks the frame layout
 * and CurrentChannel picks where the value sits. ThTimerMethod then raises CanEvent with whichever
 * of those arrays the radio buttons select. The low and high radio buttons restart ThTimer and
 * call SetTh with the Throttle control's bounds. The close button stops the timer and holds
 * IsSetting true for a short pause so callbacks skip sending, and SaveFile lays each device's
 * samples side by side as column groups before handing the table to ExportCSV.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Threading;
using System.Windows.Forms;

namespace DataLink
{
    public partial class FrmDebugChart : Form
    {
        #region 自定义方法

        /// <summary>
        /// Rebuilds ThBytes1 and ThBytes2 from th for the current mode and channel, then writes a
        /// checksum into byte 14 of each non-empty frame. Every frame built here starts with 0xF1
        /// and ends with 0xEF, and the channel data sits in bytes 6–12 (6–13 in mode 4).
        /// ThTimerMethod reads these arrays on each tick, so a new value goes out on the next tick
        /// after this returns.
        /// </summary>
        private void SetTh(int th)
        {
            // Modes 2, 3, 5 and 6 pack th as 14 bits into one of four slots, and mode 4 writes it
            // as two raw bytes. Any other mode leaves both arrays as they were, so only their
            // checksum byte is recomputed below.
            switch (CurrentMode)
            {
                case 2:
                    {
                        // Seven bytes hold four 14-bit slots: 4 × 14 = 56 bits = 7 × 8.
                        byte[] ths = new byte[7];
                        // One empty slot: 14 zero bits as text.
                        string b = "00000000000000";
                        // Low eight bits of th as binary text; the byte cast keeps only th & 0xFF,
                        // and PadLeft makes it exactly eight digits.
                        string out1 = Convert.ToString((byte)th, 2).PadLeft(8, '0');
                        // Bits 8 and up as binary, padded to six digits, so out1 followed by out2
                        // forms a 14-bit slot with the low byte first; six digits cover th up to
                        // 16383.
                        string out2 = (Convert.ToString(th >> 8, 2)).PadLeft(6, '0');
                        string outl;
                        // Channels 2, 3 and 4 put the value in the second, third and fourth slot;
                        // every other channel, including 1, falls to the default and uses the
                        // first slot.
                        switch (CurrentChannel)
                        {
                            default:
                                outl = $"{out1}{out2}{b}{b}{b}";
                                break;
                            case 2:
                                outl = $"{b}{out1}{out2}{b}{b}";
                                break;
                            case 3:
                                outl = $"{b}{b}{out1}{out2}{b}";
                                break;
                            case 4:
                                outl = $"{b}{b}{b}{out1}{out2}";
                                break;
                        }
                        // Cut the 56-character string into seven 8-character groups and parse each
                        // as base 2. Example: th = 1000 gives out1 = 11101000 and out2 = 000011.
                        // In the first slot that makes ths[0] = 0xE8 and ths[1] = 00001100 = 0x0C
                        // (the slot's last six bits plus two zero bits of the next slot), with
                        // ths[2..6] = 0.
                        for (var i = 0; i < 7; i++)
                        {
                            ths[i] = Convert.ToByte(outl.Substring(i * 8, 8), 2);
                        }
                        // Bytes 0–5 and 13 are fixed header and trailer values and bytes 6–12
                        // carry the slots. Byte 14 is overwritten with the checksum after the
                        // switch, and byte 15 closes the frame.
                        ThBytes1 = new byte[16] {
                            0xF1, 0x7E, 0x06, 0x04, 0x00, 0x08, ths[0], ths[1], ths[2], ths[3], ths[4], ths[5], ths[6], 0xC0, 0x00, 0xEF
                        };
                        // Mode 2 uses one frame; leaving ThBytes2 empty also makes the second
                        // checksum below skip it.
                        ThBytes2 = new byte[0];
                        break;
                    }
                // Same slot packing as mode 2, but two frames are built.
                case 3:
                    {
                        byte[] ths = new byte[7];
                        string b = "00000000000000";
                        string out1 = Convert.ToString((byte)th, 2).PadLeft(8, '0');
                        string out2 = (Convert.ToString(th >> 8, 2)).PadLeft(6, '0');
                        string outl;
                        switch (CurrentChannel)
                        {
                            default:
                                outl = $"{out1}{out2}{b}{b}{b}";
                                break;
                            case 2:
                                outl = $"{b}{out1}{out2}{b}{b}";
                                break;
                            case 3:
                                outl = $"{b}{b}{out1}{out2}{b}";
                                break;
                            case 4:
                                outl = $"{b}{b}{b}{out1}{out2}";
                                break;
                        }
                        // Same seven-byte split as in mode 2.
                        for (var i = 0; i < 7; i++)
                        {
                            ths[i] = Convert.ToByte(outl.Substring(i * 8, 8), 2);
                        }
                        ThBytes1 = new byte[16] {
                            0xF1, 0x7E, 0x06, 0x04, 0x00, 0x08, ths[0], ths[1], ths[2], ths[3], ths[4], ths[5], ths[6], 0xC0, 0x00, 0xEF
                        };
                        // The second frame copies the first except byte 2 (0x07 instead of 0x06),
                        // so both carry identical throttle data.
                        ThBytes2 = new byte[16] {
                            0xF1, 0x7E, 0x07, 0x04, 0x00, 0x08, ths[0], ths[1], ths[2], ths[3], ths[4], ths[5], ths[6], 0xC0, 0x00, 0xEF
                        };
                        break;
                    }
                // Identical to mode 3: same packing and the same pair of frames.
                case 6:
                    {
                        byte[] ths = new byte[7];
                        string b = "00000000000000";
                        string out1 = Convert.ToString((byte)th, 2).PadLeft(8, '0');
                        string out2 = (Convert.ToString(th >> 8, 2)).PadLeft(6, '0');
                        string outl;
                        switch (CurrentChannel)
                        {
                            default:
                                outl = $"{out1}{out2}{b}{b}{b}";
                                break;
                            case 2:
                                outl = $"{b}{out1}{out2}{b}{b}";
                                break;
                            case 3:
                                outl = $"{b}{b}{out1}{out2}{b}";
                                break;
                            case 4:
                                outl = $"{b}{b}{b}{out1}{out2}";
                                break;
                        }
                        for (var i = 0; i < 7; i++)
                        {
                            ths[i] = Convert.ToByte(outl.Substring(i * 8, 8), 2);
                        }
                        ThBytes1 = new byte[16] {
                            0xF1, 0x7E, 0x06, 0x04, 0x00, 0x08, ths[0], ths[1], ths[2], ths[3], ths[4], ths[5], ths[6], 0xC0, 0x00, 0xEF
                        };
                        ThBytes2 = new byte[16] {
                            0xF1, 0x7E, 0x07, 0x04, 0x00, 0x08, ths[0], ths[1], ths[2], ths[3], ths[4], ths[5], ths[6], 0xC0, 0x00, 0xEF
                        };
                        break;
                    }
                // Same packing as mode 2 with a single frame, but header bytes 2 and 3 differ
                // (0x84, 0x4E).
                case 5:
                    {
                        byte[] ths = new byte[7];
                        string b = "00000000000000";
                        string out1 = Convert.ToString((byte)th, 2).PadLeft(8, '0');
                        string out2 = (Convert.ToString(th >> 8, 2)).PadLeft(6, '0');
                        string outl;
                        switch (CurrentChannel)
                        {
                            default:
                                outl = $"{out1}{out2}{b}{b}{b}";
                                break;
                            case 2:
                                outl = $"{b}{out1}{out2}{b}{b}";
                                break;
                            case 3:
                                outl = $"{b}{b}{out1}{out2}{b}";
                                break;
                            case 4:
                                outl = $"{b}{b}{b}{out1}{out2}";
                                break;
                        }
                        for (var i = 0; i < 7; i++)
                        {
                            ths[i] = Convert.ToByte(outl.Substring(i * 8, 8), 2);
                        }
                        // Only bytes 2 and 3 differ from the mode 2 frame; the payload and trailer
                        // layout are the same.
                        ThBytes1 = new byte[16] {
                            0xF1, 0x7E, 0x84, 0x4E, 0x00, 0x08, ths[0], ths[1], ths[2], ths[3], ths[4], ths[5], ths[6], 0xC0, 0x00, 0xEF
                        };
                        ThBytes2 = new byte[0];
                        break;
                    }
                // Mode 4 stores th as two raw bytes, low byte first, with no bit-string packing.
                case 4:
                    {
                        // Template with four zeroed two-byte slots in bytes 6–13; byte 1 and one
                        // slot are set per channel below.
                        ThBytes1 = new byte[16] { 0xf1, 0xe1, 0x01, 0x00, 0x00, 0x08, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0xef };
                        // Channel n maps to header byte 0xE1 + n / 4 and slot n % 4 (bytes 6–7,
                        // 8–9, 10–11 or 12–13). Example: channel 5 gives 0xE2 and bytes 8–9, and
                        // th = 1000 puts 0xE8 in byte 8 and 0x03 in byte 9. Channel 0 and any
                        // channel outside 1–15 take the default: 0xE1 and bytes 6–7.
                        switch (CurrentChannel)
                        {
                            default:
                                ThBytes1[1] = 0xe1;
                                ThBytes1[6] = (byte)(th & 0xff);
                                // Only bits 8–15 of th survive the byte cast, so the slot holds th
                                // modulo 65536.
                                ThBytes1[7] = (byte)(th >> 8);
                                break;
                            case 1:
                                ThBytes1[1] = 0xe1;
                                ThBytes1[8] = (byte)(th & 0xff);
                                ThBytes1[9] = (byte)(th >> 8);
                                break;
                            case 2:
                                ThBytes1[1] = 0xe1;
                                ThBytes1[10] = (byte)(th & 0xff);
                                ThBytes1[11] = (byte)(th >> 8);
                                break;
                            case 3:
                                ThBytes1[1] = 0xe1;
                                ThBytes1[12] = (byte)(th & 0xff);
                                ThBytes1[13] = (byte)(th >> 8);
                                break;
                            case 4:
                                // Channels 4–7 switch the header to 0xE2 and restart at bytes 6–7.
                                ThBytes1[1] = 0xe2;
                                ThBytes1[6] = (byte)(th & 0xff);
                                ThBytes1[7] = (byte)(th >> 8);
                                break;
                            case 5:
                                ThBytes1[1] = 0xe2;
                                ThBytes1[8] = (byte)(th & 0xff);
                                ThBytes1[9] = (byte)(th >> 8);
                                break;
                            case 6:
                                ThBytes1[1] = 0xe2;
                                ThBytes1[10] = (byte)(th & 0xff);
                                ThBytes1[11] = (byte)(th >> 8);
                                break;
                            case 7:
                                ThBytes1[1] = 0xe2;
                                ThBytes1[12] = (byte)(th & 0xff);
                                ThBytes1[13] = (byte)(th >> 8);
                                break;
                            case 8:
                                // Channels 8–11 use 0xE3, again starting at bytes 6–7.
                                ThBytes1[1] = 0xe3;
                                ThBytes1[6] = (byte)(th & 0xff);
                                ThBytes1[7] = (byte)(th >> 8);
                                break;
                            case 9:
                                ThBytes1[1] = 0xe3;
                                ThBytes1[8] = (byte)(th & 0xff);
                                ThBytes1[9] = (byte)(th >> 8);
                                break;
                            case 10:
                                ThBytes1[1] = 0xe3;
                                ThBytes1[10] = (byte)(th & 0xff);
                                ThBytes1[11] = (byte)(th >> 8);
                                break;
                            case 11:
                                ThBytes1[1] = 0xe3;
                                ThBytes1[12] = (byte)(th & 0xff);
                                ThBytes1[13] = (byte)(th >> 8);
                                break;
                            case 12:
                                // Channels 12–15 use 0xE4.
                                ThBytes1[1] = 0xe4;
                                ThBytes1[6] = (byte)(th & 0xff);
                                ThBytes1[7] = (byte)(th >> 8);
                                break;
                            case 13:
                                ThBytes1[1] = 0xe4;
                                ThBytes1[8] = (byte)(th & 0xff);
                                ThBytes1[9] = (byte)(th >> 8);
                                break;
                            case 14:
                                ThBytes1[1] = 0xe4;
                                ThBytes1[10] = (byte)(th & 0xff);
                                ThBytes1[11] = (byte)(th >> 8);
                                break;
                            case 15:
                                ThBytes1[1] = 0xe4;
                                ThBytes1[12] = (byte)(th & 0xff);
                                ThBytes1[13] = (byte)(th >> 8);
                                break;
                        }
                        // Mode 4 uses one frame only.
                        ThBytes2 = new byte[0];
                        break;
                    }
            }
            // The checksum of bytes 0–13 from CRC.CountCRC goes in byte 14, just before the end
            // byte. It must be computed after every payload write, because a later change to bytes
            // 0–13 would leave it stale.
            ThBytes1[14] = CRC.CountCRC(ThBytes1.Take(14).ToArray());
            // Modes 2, 4 and 5 leave ThBytes2 empty, and writing byte 14 of a zero-length array
            // would throw.
            if (ThBytes2.Length != 0)
            {
                ThBytes2[14] = CRC.CountCRC(ThBytes2.Take(14).ToArray());
            }
        }
        #endregion

        #region 点击事件
        /// <summary>
        /// Stops periodic sending and disables the Throttle control.
        /// </summary>
        private void RbClose_CheckedChanged(object sender, EventArgs e)
        {
            // While IsSetting is true, any timer callback that starts returns without raising
            // CanEvent.
            IsSetting = true;
            // Change(-1, -1) passes Timeout.Infinite for both due time and period, so the timer
            // stops firing.
            ThTimer.Change(-1, -1);
            Throttle.Enabled = false;
            // The 200 ms pause blocks the UI thread with IsSetting still true, so a callback
            // already queued before the stop sees the flag and skips. Clearing the flag afterwards
            // lets a later restart send again.
            Thread.Sleep(200);
            IsSetting = false;
        }

        /// <summary>
        /// Starts sending frames built from the Throttle control's minimum.
        /// </summary>
        private void RbLow_CheckedChanged(object sender, EventArgs e)
        {
            // Due time 0 and period 50 ms: the first callback is queued at once, then one every 50
            // ms until RbClose stops the timer.
            ThTimer.Change(0, 50);
            // Re-enables the Throttle control that RbClose disabled.
            Throttle.Enabled = true;
            SetTh(Throttle.Minimum);
        }

        /// <summary>
        /// Same as RbLow_CheckedChanged but with the Throttle control's maximum.
        /// </summary>
        private void RbHigh_CheckedChanged(object sender, EventArgs e)
        {
            ThTimer.Change(0, 50);
            Throttle.Enabled = true;
            SetTh(Throttle.Maximum);
        }

        /// <summary>
        /// Builds a DataTable with one column group per device, named by IdList[i], and one row per
        /// sample index, then passes it to ExportCSV. It does nothing when the form is hidden or
        /// disposed. CurrentMode decides which sample fields become columns, and modes outside 1–6
        /// only show a format message.
        /// </summary>
        public void SaveFile()
        {
            if (Visible && !IsDisposed)
            {
                // Rows are shared across devices: row j holds sample j of every device that has
                // one.
                DataTable dt = new DataTable();
                switch (CurrentMode)
                {
                    case 1:
                        // An empty DataList shows a no-data message instead of exporting.
                        if (DataList.Count > 0)
                        {
                            for (var i = 0; i < DataList.Count; i++)
                            {
                                // A device with no samples gets no columns, so it is left out of
                                // the export rather than shown empty.
                                if (DataList[i].Count > 0)
                                {
                                    // IdList[i] labels DataList[i] and prefixes every column of
                                    // that group. Two equal ids would make DataTable.Columns.Add
                                    // throw a DuplicateNameException on the repeated name.
                                    dt.Columns.Add($"{IdList[i]}-包号");
                                    dt.Columns.Add($"{IdList[i]}-转速");
                                    // Mode 1 keeps Ppm and Pwm as separate input and output
                                    // throttle columns, and Input and Output as separate current
                                    // columns.
                                    dt.Columns.Add($"{IdList[i]}-输入油门");
                                    dt.Columns.Add($"{IdList[i]}-输出油门");
                                    dt.Columns.Add($"{IdList[i]}-电压");
                                    dt.Columns.Add($"{IdList[i]}-输入电流");
                                    dt.Columns.Add($"{IdList[i]}-输出电流");
                                    dt.Columns.Add($"{IdList[i]}-电调温度");
                                    dt.Columns.Add($"{IdList[i]}-电容温度");
                                    dt.Columns.Add($"{IdList[i]}-电调状态");
                                    for (var j = 0; j < DataList[i].Count; j++)
                                    {
                                        // Fill the row if an earlier device already created it,
                                        // otherwise append a new one. Example: device A with 3
                                        // samples creates rows 0–2. Device B with 5 samples fills
                                        // rows 0–2 and adds rows 3–4, where A's cells stay DBNull.
                                        if (dt.Rows.Count > j)
                                        {
                                            dt.Rows[j][$"{IdList[i]}-包号"] = DataList[i][j].Bale;
                                            dt.Rows[j][$"{IdList[i]}-转速"] = DataList[i][j].Rpm;
                                            dt.Rows[j][$"{IdList[i]}-输入油门"] = DataList[i][j].Ppm;
                                            dt.Rows[j][$"{IdList[i]}-输出油门"] = DataList[i][j].Pwm;
                                            dt.Rows[j][$"{IdList[i]}-电压"] = DataList[i][j].Volt;
                                            dt.Rows[j][$"{IdList[i]}-输入电流"] = DataList[i][j].Input;
                                            dt.Rows[j][$"{IdList[i]}-输出电流"] = DataList[i][j].Output;
                                            dt.Rows[j][$"{IdList[i]}-电调温度"] = DataList[i][j].Mos;
                                            dt.Rows[j][$"{IdList[i]}-电容温度"] = DataList[i][j].Cap;
                                            dt.Rows[j][$"{IdList[i]}-电调状态"] = DataList[i][j].Status;
                                        }
                                        else
                                        {
                                            // NewRow gives a row shaped to the table's current
                                            // columns; cells not assigned here stay DBNull.
                                            DataRow row = dt.NewRow();
                                            row[$"{IdList[i]}-包号"] = DataList[i][j].Bale;
                                            row[$"{IdList[i]}-转速"] = DataList[i][j].Rpm;
                                            row[$"{IdList[i]}-输入油门"] = DataList[i][j].Ppm;
                                            row[$"{IdList[i]}-输出油门"] = DataList[i][j].Pwm;
                                            row[$"{IdList[i]}-电压"] = DataList[i][j].Volt;
                                            row[$"{IdList[i]}-输入电流"] = DataList[i][j].Input;
                                            row[$"{IdList[i]}-输出电流"] = DataList[i][j].Output;
                                            row[$"{IdList[i]}-电调温度"] = DataList[i][j].Mos;
                                            row[$"{IdList[i]}-电容温度"] = DataList[i][j].Cap;
                                            row[$"{IdList[i]}-电调状态"] = DataList[i][j].Status;
                                            dt.Rows.Add(row);
                                        }
                                    }
                                }
                            }
                            // Reached even when every device list is empty, in which case the
                            // table has no columns and no rows.
                            ExportCSV(dt);
                        }
                        else
                        {
                            // Shows a no-data message over MainParent instead of exporting.
                            MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
                        }
                        break;
                    // Modes 2, 3 and 5 share one column set. It has a single throttle column fed
                    // from Pwm and a single current column fed from Input, plus Temperature and
                    // MotorTemperature.
                    case 2:
                    case 3:
                    case 5:
                        if (DataList.Count > 0)
                        {
                            for (var i = 0; i < DataList.Count; i++)
                            {
                                if (DataList[i].Count > 0)
                                {
                                    dt.Columns.Add($"{IdList[i]}-包号");
                                    dt.Columns.Add($"{IdList[i]}-转速");
                                    dt.Columns.Add($"{IdList[i]}-油门");
                                    dt.Columns.Add($"{IdList[i]}-电流");
                                    dt.Columns.Add($"{IdList[i]}-电压");
                                    dt.Columns.Add($"{IdList[i]}-温度");
                                    dt.Columns.Add($"{IdList[i]}-电调温度");
                                    dt.Columns.Add($"{IdList[i]}-电容温度");
                                    dt.Columns.Add($"{IdList[i]}-电机温度");
                                    dt.Columns.Add($"{IdList[i]}-电调状态");

                                    for (var j = 0; j < DataList[i].Count; j++)
                                    {
                                        // Same fill-or-append rule as mode 1, so rows line up by
                                        // sample index across devices.
                                        if (dt.Rows.Count > j)
                                        {
                                            dt.Rows[j][$"{IdList[i]}-包号"] = DataList[i][j].Bale;
                                            dt.Rows[j][$"{IdList[i]}-转速"] = DataList[i][j].Rpm;
                                            dt.Rows[j][$"{IdList[i]}-油门"] = DataList[i][j].Pwm;
                                            dt.Rows[j][$"{IdList[i]}-电流"] = DataList[i][j].Input;
                                            dt.Rows[j][$"{IdList[i]}-电压"] = DataList[i][j].Volt;
                                            dt.Rows[j][$"{IdList[i]}-温度"] = DataList[i][j].Temperature;
                                            dt.Rows[j][$"{IdList[i]}-电调温度"] = DataList[i][j].Mos;
                                            dt.Rows[j][$"{IdList[i]}-电容温度"] = DataList[i][j].Cap;
                                            dt.Rows[j][$"{IdList[i]}-电机温度"] = DataList[i][j].MotorTemperature;
                                            dt.Rows[j][$"{IdList[i]}-电调状态"] = DataList[i][j].Status;
                                        }
                                        else
                                        {
                                            DataRow row = dt.NewRow();
                                            row[$"{IdList[i]}-包号"] = DataList[i][j].Bale;
                                            row[$"{IdList[i]}-转速"] = DataList[i][j].Rpm;
                                            row[$"{IdList[i]}-油门"] = DataList[i][j].Pwm;
                                            row[$"{IdList[i]}-电流"] = DataList[i][j].Input;
                                            row[$"{IdList[i]}-电压"] = DataList[i][j].Volt;
                                            row[$"{IdList[i]}-温度"] = DataList[i][j].Temperature;
                                            row[$"{IdList[i]}-电调温度"] = DataList[i][j].Mos;
                                            row[$"{IdList[i]}-电容温度"] = DataList[i][j].Cap;
                                            row[$"{IdList[i]}-电机温度"] = DataList[i][j].MotorTemperature;
                                            row[$"{IdList[i]}-电调状态"] = DataList[i][j].Status;
                                            dt.Rows.Add(row);
                                        }
                                    }
                                }
                            }
                            ExportCSV(dt);
                        }
                        else
                        {
                            MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
                        }
                        break;
                    // Mode 6 takes the mode 2 column set and adds the brush fields BrushRpm,
                    // BrushPwm and BrushStatus.
                    case 6:
                        if (DataList.Count > 0)
                        {
                            for (var i = 0; i < DataList.Count; i++)
                            {
                                if (DataList[i].Count > 0)
                                {
                                    dt.Columns.Add($"{IdList[i]}-包号");
                                    dt.Columns.Add($"{IdList[i]}-转速");
                                    dt.Columns.Add($"{IdList[i]}-油门");
                                    dt.Columns.Add($"{IdList[i]}-电流");
                                    dt.Columns.Add($"{IdList[i]}-电压");
                                    dt.Columns.Add($"{IdList[i]}-温度");
                                    dt.Columns.Add($"{IdList[i]}-电调温度");
                                    dt.Columns.Add($"{IdList[i]}-电容温度");
                                    dt.Columns.Add($"{IdList[i]}-电机温度");
                                    dt.Columns.Add($"{IdList[i]}-有刷转速");
                                    dt.Columns.Add($"{IdList[i]}-有刷油门");
                                    dt.Columns.Add($"{IdList[i]}-电调状态");
                                    dt.Columns.Add($"{IdList[i]}-有刷状态");
                                    for (var j = 0; j < DataList[i].Count; j++)
                                    {
                                        // Same fill-or-append rule; a device with fewer samples
                                        // leaves DBNull in the later rows.
                                        if (dt.Rows.Count > j)
                                        {
                                            dt.Rows[j][$"{IdList[i]}-包号"] = DataList[i][j].Bale;
                                            dt.Rows[j][$"{IdList[i]}-转速"] = DataList[i][j].Rpm;
                                            dt.Rows[j][$"{IdList[i]}-油门"] = DataList[i][j].Pwm;
                                            dt.Rows[j][$"{IdList[i]}-电流"] = DataList[i][j].Input;
                                            dt.Rows[j][$"{IdList[i]}-电压"] = DataList[i][j].Volt;
                                            dt.Rows[j][$"{IdList[i]}-温度"] = DataList[i][j].Temperature;
                                            dt.Rows[j][$"{IdList[i]}-电调温度"] = DataList[i][j].Mos;
                                            dt.Rows[j][$"{IdList[i]}-电容温度"] = DataList[i][j].Cap;
                                            dt.Rows[j][$"{IdList[i]}-电机温度"] = DataList[i][j].MotorTemperature;
                                            dt.Rows[j][$"{IdList[i]}-有刷转速"] = DataList[i][j].BrushRpm;
                                            dt.Rows[j][$"{IdList[i]}-有刷油门"] = DataList[i][j].BrushPwm;
                                            dt.Rows[j][$"{IdList[i]}-电调状态"] = DataList[i][j].Status;
                                            dt.Rows[j][$"{IdList[i]}-有刷状态"] = DataList[i][j].BrushStatus;
                                        }
                                        else
                                        {
                                            DataRow row = dt.NewRow();
                                            row[$"{IdList[i]}-包号"] = DataList[i][j].Bale;
                                            row[$"{IdList[i]}-转速"] = DataList[i][j].Rpm;
                                            row[$"{IdList[i]}-油门"] = DataList[i][j].Pwm;
                                            row[$"{IdList[i]}-电流"] = DataList[i][j].Input;
                                            row[$"{IdList[i]}-电压"] = DataList[i][j].Volt;
                                            row[$"{IdList[i]}-温度"] = DataList[i][j].Temperature;
                                            row[$"{IdList[i]}-电调温度"] = DataList[i][j].Mos;
                                            row[$"{IdList[i]}-电容温度"] = DataList[i][j].Cap;
                                            row[$"{IdList[i]}-电机温度"] = DataList[i][j].MotorTemperature;
                                            row[$"{IdList[i]}-有刷转速"] = DataList[i][j].BrushRpm;
                                            row[$"{IdList[i]}-有刷油门"] = DataList[i][j].BrushPwm;
                                            row[$"{IdList[i]}-电调状态"] = DataList[i][j].Status;
                                            row[$"{IdList[i]}-有刷状态"] = DataList[i][j].BrushStatus;
                                            dt.Rows.Add(row);
                                        }
                                    }
                                }
                            }
                            ExportCSV(dt);
                        }
                        else
                        {
                            MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
                        }
                        break;
                    // Mode 4 drops the Temperature and Cap columns and fills the controller
                    // temperature from EscTemperature. It also adds the three acceleration axes
                    // X_AS, Y_AS, Z_AS and the three angular-rate axes X_GS, Y_GS, Z_GS.
                    case 4:
                        if (DataList.Count > 0)
                        {
                            for (var i = 0; i < DataList.Count; i++)
                            {
                                if (DataList[i].Count > 0)
                                {
                                    dt.Columns.Add($"{IdList[i]}-包号");
                                    dt.Columns.Add($"{IdList[i]}-转速");
                                    dt.Columns.Add($"{IdList[i]}-油门");
                                    dt.Columns.Add($"{IdList[i]}-电流");
                                    dt.Columns.Add($"{IdList[i]}-电压");
                                    dt.Columns.Add($"{IdList[i]}-电调温度");
                                    dt.Columns.Add($"{IdList[i]}-电机温度");
                                    dt.Columns.Add($"{IdList[i]}-X轴加速度");
                                    dt.Columns.Add($"{IdList[i]}-Y轴加速度");
                                    dt.Columns.Add($"{IdList[i]}-Z轴加速度");
                                    dt.Columns.Add($"{IdList[i]}-X轴角速度");
                                    dt.Columns.Add($"{IdList[i]}-Y轴角速度");
                                    dt.Columns.Add($"{IdList[i]}-Z轴角速度");
                                    dt.Columns.Add($"{IdList[i]}-电调状态");
                                    for (var j = 0; j < DataList[i].Count; j++)
                                    {
                                        // Same fill-or-append rule as the other modes.
                                        if (dt.Rows.Count > j)
                                        {
                                            dt.Rows[j][$"{IdList[i]}-包号"] = DataList[i][j].Bale;
                                            dt.Rows[j][$"{IdList[i]}-转速"] = DataList[i][j].Rpm;
                                            dt.Rows[j][$"{IdList[i]}-油门"] = DataList[i][j].Pwm;
                                            dt.Rows[j][$"{IdList[i]}-电流"] = DataList[i][j].Input;
                                            dt.Rows[j][$"{IdList[i]}-电压"] = DataList[i][j].Volt;
                                            dt.Rows[j][$"{IdList[i]}-电调温度"] = DataList[i][j].EscTemperature;
                                            dt.Rows[j][$"{IdList[i]}-电机温度"] = DataList[i][j].MotorTemperature;
                                            dt.Rows[j][$"{IdList[i]}-X轴加速度"] = DataList[i][j].X_AS;
                                            dt.Rows[j][$"{IdList[i]}-Y轴加速度"] = DataList[i][j].Y_AS;
                                            dt.Rows[j][$"{IdList[i]}-Z轴加速度"] = DataList[i][j].Z_AS;
                                            dt.Rows[j][$"{IdList[i]}-X轴角速度"] = DataList[i][j].X_GS;
                                            dt.Rows[j][$"{IdList[i]}-Y轴角速度"] = DataList[i][j].Y_GS;
                                            dt.Rows[j][$"{IdList[i]}-Z轴角速度"] = DataList[i][j].Z_GS;
                                            dt.Rows[j][$"{IdList[i]}-电调状态"] = DataList[i][j].Status;
                                        }
                                        else
                                        {
                                            DataRow row = dt.NewRow();
                                            row[$"{IdList[i]}-包号"] = DataList[i][j].Bale;
                                            row[$"{IdList[i]}-转速"] = DataList[i][j].Rpm;
                                            row[$"{IdList[i]}-油门"] = DataList[i][j].Pwm;
                                            row[$"{IdList[i]}-电流"] = DataList[i][j].Input;
                                            row[$"{IdList[i]}-电压"] = DataList[i][j].Volt;
                                            row[$"{IdList[i]}-电调温度"] = DataList[i][j].EscTemperature;
                                            row[$"{IdList[i]}-电机温度"] = DataList[i][j].MotorTemperature;
                                            row[$"{IdList[i]}-X轴加速度"] = DataList[i][j].X_AS;
                                            row[$"{IdList[i]}-Y轴加速度"] = DataList[i][j].Y_AS;
                                            row[$"{IdList[i]}-Z轴加速度"] = DataList[i][j].Z_AS;
                                            row[$"{IdList[i]}-X轴角速度"] = DataList[i][j].X_GS;
                                            row[$"{IdList[i]}-Y轴角速度"] = DataList[i][j].Y_GS;
                                            row[$"{IdList[i]}-Z轴角速度"] = DataList[i][j].Z_GS;
                                            row[$"{IdList[i]}-电调状态"] = DataList[i][j].Status;
                                            dt.Rows.Add(row);
                                        }
                                    }
                                }
                            }
                            ExportCSV(dt);
                        }
                        else
                        {
                            MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
                        }
                        break;
                    // Any other mode shows a data-format message and exports nothing.
                    default:
                        MsgBox.Show(MainParent, "数据格式有误！", "温馨提示");
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Timer callback, run on every ThTimer tick once a low or high button starts it. It reads
        /// ThBytes1 and ThBytes2 as SetTh last built them and raises CanEvent with Type 1.
        /// </summary>
        private void ThTimerMethod(object state)
        {
            // Skipped while RbClose holds IsSetting true during its stop pause.
            if (!IsSetting)
            {
                // RbBrushless sends only the first frame, RbBrush only the second, and RbBoth both
                // together; with none checked the tick sends nothing. In modes 2, 4 and 5 ThBytes2
                // is empty, so the RbBrush choice hands over a zero-length array.
                if (RbBrushless.Checked)
                {
                    // Bytes carries a single frame.
                    CanEvent(this, new CanChangeEvent() { Type = 1, Bytes = ThBytes1 });
                }
                else if (RbBrush.Checked)
                {
                    CanEvent(this, new CanChangeEvent() { Type = 1, Bytes = ThBytes2 });
                }
                else if (RbBoth.Checked)
                {
                    // Lists holds both frames in order: ThBytes1 first, then ThBytes2.
                    CanEvent(this, new CanChangeEvent() { Type = 1, Lists = new List<byte[]>() { ThBytes1, ThBytes2 } });
                }
            }
        }

        /// <summary>
        /// No body, so the Scroll event does no work here.
        /// </summary>
        private void Throttle_Scroll(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// No body, so painting this panel adds nothing.
        /// </summary>
        private void flowLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the components container when disposing is true, then lets Form release its own
        /// resources through the base call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the components container is left alone and only the base
            // class runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
