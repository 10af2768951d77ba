/*
 * Decodes checked serial telemetry frames into per-channel Drone records and feeds the live chart.
 * ParseUartBuf first moves itself onto the UI thread. It then compares the frame's trailing two
 * bytes with CRC.GetKey over the first 158 bytes and picks a per-version decoder by byte 2. Each
 * decoder walks the eight 19-byte channel blocks, scales the raw fields, appends a record to
 * DataList[i] and advances CountList[i]; while SecondParent.IsOpen, the record for CurrentChannel
 * also goes to DynamicData and the nine chart series. The method shares IsBusy, DataList,
 * CountList, DynamicData, CurrentChannel, MotorPloes, GearRatio and chart with the rest of the
 * form, and refreshes axes and values once per frame after the switch.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using MetroFramework;
using System.Diagnostics;
using System.IO.Ports;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Newtonsoft.Json.Linq;
using log4net;

namespace DataLink
{
    public partial class FrmUartChart : Form
    {

        /// <summary>
        /// Decodes one telemetry frame holding eight channel blocks. The buffer must hold at least
        /// 160 bytes: bytes 0..157 are covered by the checksum and bytes 158..159 carry it. Byte 2
        /// selects the protocol version, which fixes the byte layout and scaling of every field.
        /// Each call appends at most one record per channel.
        /// </summary>
        private void ParseUartBuf(byte[] buf)
        {
            // Serial data arrives off the UI thread, so the call is re-issued on the UI thread and
            // the lists and chart below are only touched there.
            if (InvokeRequired)
            {
                // Control.Invoke blocks the serial thread until this nested call returns on the UI
                // thread, so buf is fully decoded before Invoke returns and frames are handled one
                // after another. An exception thrown by Invoke itself, such as the one raised when
                // the window handle does not exist yet, reaches the caller, because the try below
                // covers only the UI-thread branch.
                Invoke(new Dele_ParseUartBuf(ParseUartBuf), new object[] { buf });
            }
            else
            {
                // Frames that arrive while IsBusy is set are dropped, not queued.
                if (!IsBusy)
                {
                    // A buffer shorter than 160 bytes makes Buffer.BlockCopy throw an
                    // ArgumentException at the key copy, before any channel is decoded, and a null
                    // buffer throws ArgumentNullException. Both land in the catch and are only
                    // logged, so a short frame adds nothing and skips the refresh.
                    try
                    {
                        // Start offset of each channel block is 7 + 19 * channel. Channel 7 starts
                        // at 140, and its last used byte (offset +17) is 157, the last checksummed
                        // byte.
                        int[] ChannelData = { 7, 26, 45, 64, 83, 102, 121, 140 };
                        // These scaled values are declared once per frame, outside the switch, so
                        // every version's loop writes the same variables. Each channel assigns all
                        // eight before its record is built, so a channel never reuses the previous
                        // channel's scaled value.
                        double Rpm = 0;
                        double Throttle = 0;
                        double Pwm = 0;
                        double Volt = 0;
                        double Input = 0;
                        double Output = 0;
                        double MOS = 0;
                        double Cap = 0;

                        // These arrays are allocated once per frame and reused for all eight
                        // channels. Bytes that a version never copies into stay zero.
                        byte[] temp_ID = new byte[4];
                        // Each two-byte scratch array holds one field in wire order as copied from
                        // buf. The manual shifts below treat index 0 as the high byte.
                        byte[] temp_Throttle = new byte[2];
                        byte[] temp_Pwm = new byte[2];
                        byte[] temp_Rpm = new byte[2];
                        byte[] temp_Volt = new byte[2];
                        byte[] temp_Input = new byte[2];
                        byte[] temp_Output = new byte[2];
                        byte[] temp_MOS = new byte[2];
                        byte[] temp_Cap = new byte[2];
                        // Versions 0, 1 and 5 copy status from +16, and version 7 copies it from
                        // +12.
                        byte[] temp_Status = new byte[2];

                        // key holds the two received check bytes, which are compared below with
                        // the two bytes computed from temp.
                        byte[] key = new byte[2];
                        // temp is exactly 158 bytes long, so the key computation sees only bytes
                        // 0..157. Bytes past 159 in a longer buf are used by neither the check nor
                        // the decoders.
                        byte[] temp = new byte[158];

                        // The key is the two bytes right after the 158 checksummed bytes.
                        Buffer.BlockCopy(buf, 158, key, 0, 2);
                        Buffer.BlockCopy(buf, 0, temp, 0, 158);

                        // tk is the key computed from the copied bytes. A frame passes only if it
                        // matches the received pair in key.
                        byte[] tk = CRC.GetKey(temp);
                        // A mismatch drops the whole frame. No channel gets a record and the chart
                        // is not refreshed.
                        if (!CRC.ByteEquals(key, tk))
                        {
                            // The mismatch is logged at Debug level, not at Error level.
                            Log.Debug("uart校验错误");
                            // Returning here also skips the refresh after the switch. IsBusy is
                            // not touched, so the next frame is handled normally.
                            return;
                        }
                        // Versions without a case (2, and anything above 7) add no records, but
                        // the refresh after the switch still runs.
                        switch (buf[2])
                        {
                            // Versions 0 and 1 share one layout: 16-bit throttle, pwm, speed, volt
                            // and currents, one-byte MOS and Cap at +14 and +15, and status at
                            // +16.
                            case 0:
                            case 1:
                                {
                                    // Channels are decoded in order 0..7, so within a frame
                                    // DataList[0] gets its record first. The chart follows one
                                    // channel, so it gets at most one point per frame.
                                    for (int i = 0; i < 8; i++)
                                    {
                                        // Array.Reverse swaps buff in place, so reversing it
                                        // leaves the bytes in buf unchanged.
                                        byte[] buff = new byte[2];
                                        // The ID is two bytes, reversed into the low half of
                                        // temp_ID with the upper two bytes left zero. BitConverter
                                        // reads little-endian on this platform, so the result is
                                        // the big-endian 16-bit value: 0x01 0x02 gives 258.
                                        Buffer.BlockCopy(buf, ChannelData[i], buff, 0, 2);
                                        Array.Reverse(buff);
                                        // Only indices 0 and 1 of temp_ID are ever written, so
                                        // indices 2 and 3 stay zero for all eight channels and the
                                        // ID always falls in 0..65535.
                                        Buffer.BlockCopy(buff, 0, temp_ID, 0, 2);
                                        // Each field sits at a fixed offset from the channel
                                        // start: +2 throttle, +4 pwm, +6 speed, +8 volt, +10 input
                                        // and +12 output, two bytes each. For channel 1, which
                                        // starts at 26, throttle is read from bytes 28 and 29.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 2, temp_Throttle, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 4, temp_Pwm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 6, temp_Rpm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 8, temp_Volt, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 10, temp_Input, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 12, temp_Output, 0, 2);
                                        // This version sends one byte each for MOS and Cap. It
                                        // goes into index 1, and index 0 stays zero.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 14, temp_MOS, 1, 1);
                                        // Cap's byte comes from +15, right after MOS at +14, so
                                        // the two one-byte fields fill the space that one 16-bit
                                        // field takes in other versions.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 15, temp_Cap, 1, 1);
                                        // Status is the last field of the block, at +16 and +17,
                                        // so channel 7 reads bytes 156 and 157.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 16, temp_Status, 0, 2);
                                        // Status is an unsigned big-endian 16-bit value: 0x00 0x05
                                        // gives 5.
                                        double temp_s = (temp_Status[0] << 8) | temp_Status[1];
                                        // The bytes at +6 (held in temp_Rpm) carry a signed
                                        // big-endian speed. A raw value of 500 gives 5000 /
                                        // (MotorPloes * GearRatio), which is about 714.3 when the
                                        // product is 7. Math.Abs makes -500 give the same result.
                                        short rpm = (short)((temp_Rpm[0] << 8) | (temp_Rpm[1]));
                                        Rpm = Math.Abs(GetDouble(Math.Round((double)rpm * 10) / (MotorPloes * GearRatio)));
                                        // Throttle comes from the bytes at +2 and Pwm from those
                                        // at +4. Both are a share of 1024, so a converted 512
                                        // gives 50.
                                        Throttle = GetDouble(Converter.BytesTofloat(temp_Throttle) / 1024 * 100);
                                        Pwm = GetDouble(Converter.BytesTofloat(temp_Pwm) / 1024 * 100);
                                        // Voltage is in tenths: 120 gives 12.0.
                                        Volt = GetDouble(Converter.BytesTofloat(temp_Volt) / 10);
                                        // Currents are signed big-endian 16-bit values in 1/64
                                        // steps, rounded to one decimal: 160 gives 2.5 and -96
                                        // gives -1.5.
                                        short b_input = (short)((temp_Input[0] << 8) | (temp_Input[1]));
                                        // Rounding before dividing by 10 keeps one decimal. A raw
                                        // 100 gives 100 / 64.0 = 1.5625; times 10 that is 15.625,
                                        // which rounds to 16 and becomes 1.6.
                                        Input = GetDouble(Math.Round(b_input / 64.0 * 10) / 10);
                                        short b_output = (short)((temp_Output[0] << 8) | (temp_Output[1]));
                                        // Output uses the same signed 1/64 scale from the bytes at
                                        // +12. The short cast makes 0xFF 0xC0 read as -64, which
                                        // gives -1.0 rather than 1023.0.
                                        Output = GetDouble(Math.Round(b_output / 64.0 * 10) / 10);
                                        // The converted byte is multiplied by 16 before the ratio
                                        // 100 * x / (4096 - x) is taken. A converted 128 becomes
                                        // 2048, giving 100. The ratio climbs steeply as x nears
                                        // 4096.
                                        MOS = GetDouble(100 * Converter.BytesTofloat(temp_MOS) * 16 / (4096 - Converter.BytesTofloat(temp_MOS) * 16));

                                        // Cap uses the same ratio as MOS, from the single byte at
                                        // +15. A converted 64 becomes 1024, and 100 * 1024 / 3072
                                        // is about 33.3. A converted 255 becomes 4080 and gives
                                        // 100 * 4080 / 16 = 25500, which the clamp below lowers to
                                        // 1556.
                                        Cap = GetDouble(100 * Converter.BytesTofloat(temp_Cap) * 16 / (4096 - Converter.BytesTofloat(temp_Cap) * 16));

                                        // Both indices are declared inside the loop and start at
                                        // 0. They keep 0 when no table pair brackets the clamped
                                        // ratio, and a failed lookup cannot carry over the
                                        // previous channel's index.
                                        double mos_num = 0;
                                        double cap_num = 0;
                                        // The ratio is clamped to 15..1556 before the table
                                        // lookup. A zero ratio is treated as the high end, 1556,
                                        // not the low end.
                                        if (MOS > 1556) { MOS = 1556; }
                                        else if (MOS == 0) { MOS = 1556; }
                                        else if (MOS < 15 && MOS != 0) { MOS = 15; }
                                        // Cap is clamped by the same rules as MOS, so both lookups
                                        // search the same 15..1556 range: 20000 becomes 1556 and 8
                                        // becomes 15.
                                        if (Cap > 1556) { Cap = 1556; }
                                        else if (Cap == 0) { Cap = 1556; }
                                        else if (Cap < 15 && Cap != 0) { Cap = 15; }
                                        // CL_Temperature is searched as a descending table. The
                                        // code takes j where entry j >= value >= entry j+1, and
                                        // the last such j wins. The index itself is stored, not an
                                        // interpolated value. If no pair brackets the value, the
                                        // result stays 0.
                                        for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                        {
                                            // Both bounds are inclusive, so a ratio that equals a
                                            // table entry matches both the pair ending at that
                                            // entry and the pair starting at it.
                                            if (Tools.CL_Temperature[j] >= MOS && Tools.CL_Temperature[j + 1] <= MOS)
                                            {
                                                // The loop does not stop at the first match, so
                                                // every adjacent pair is checked and a later match
                                                // overwrites an earlier one.
                                                mos_num = j;
                                            }
                                        }
                                        // With adjacent entries 100, 90 and 80, a Cap of 90
                                        // matches the 100/90 pair and then the 90/80 pair, so
                                        // cap_num ends up as the index of 90 itself.
                                        for (int k = 0; k < Tools.CL_Temperature.Length - 1; k++)
                                        {
                                            if (Tools.CL_Temperature[k] >= Cap && Tools.CL_Temperature[k + 1] <= Cap)
                                            {
                                                cap_num = k;
                                            }
                                        }
                                        // CountList[i] is the sample number for this channel. It
                                        // advances only when a record for that channel is stored.
                                        Drone dd = new Drone(CountList[i], BitConverter.ToInt32(temp_ID, 0), GetDouble(Rpm), GetDouble(Throttle),
                                            GetDouble(Pwm), GetDouble(Volt), GetDouble(Input), GetDouble(Output), GetDouble(mos_num), GetDouble(cap_num), temp_s);
                                        // Records are stored whether or not the chart window is
                                        // open.
                                        DataList[i].Add(dd);
                                        // The increment follows the Add directly, so the next
                                        // record for this channel gets the next sample number.
                                        // Frames dropped by the key check or by IsBusy leave it
                                        // unchanged, so the numbers have no gaps for lost frames.
                                        CountList[i]++;
                                        // Only DynamicData and the chart depend on
                                        // SecondParent.IsOpen.
                                        if (SecondParent.IsOpen)
                                        {
                                            // CurrentChannel is 1-based, while i is 0-based.
                                            if (i + 1 == CurrentChannel)
                                            {
                                                // DynamicData collects only the selected channel's
                                                // records, one per valid frame at most.
                                                DynamicData.Add(dd);
                                                // This code already runs on the UI thread, so Invoke
                                                // executes the delegate at once, before the next
                                                // channel is decoded.
                                                this.Invoke(
                                                new Action(
                                                    () =>
                                                    {
                                                        // Series 0..8 are tied to this field order. Every
                                                        // version adds points in the same order.
                                                        chart.Series[0].Add(dd.Rpm);
                                                        chart.Series[1].Add(dd.Ppm);
                                                        chart.Series[2].Add(dd.Pwm);
                                                        chart.Series[3].Add(dd.Volt);
                                                        chart.Series[4].Add(dd.Input);
                                                        chart.Series[5].Add(dd.Output);
                                                        chart.Series[6].Add(dd.Mos);
                                                        chart.Series[7].Add(dd.Cap);
                                                        chart.Series[8].Add(dd.Status);
                                                    }));
                                            }
                                        }
                                    }
                                    // break ends the version handling. Control continues to the
                                    // once-per-frame refresh below.
                                    break;
                                }
                            // Version 3 keeps the same offsets but reads MOS and Cap as two-byte
                            // fields at +14 and +16, and it uses different scales for most values.
                            case 3:
                                {
                                    // The loop, the ID handling and the record flow match versions
                                    // 0 and 1. Only the field decoding differs.
                                    for (int i = 0; i < 8; i++)
                                    {
                                        byte[] buff = new byte[2];
                                        Buffer.BlockCopy(buf, ChannelData[i], buff, 0, 2);
                                        Array.Reverse(buff);
                                        Buffer.BlockCopy(buff, 0, temp_ID, 0, 2);
                                        // Offsets +2 through +12 are read exactly as in versions 0
                                        // and 1.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 2, temp_Throttle, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 4, temp_Pwm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 6, temp_Rpm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 8, temp_Volt, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 10, temp_Input, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 12, temp_Output, 0, 2);
                                        // MOS fills temp_MOS from +14 and +15, and Cap fills
                                        // temp_Cap from +16 and +17, so both arrays are written in
                                        // full and neither keeps a zero high byte.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 14, temp_MOS, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 16, temp_Cap, 0, 2);
                                        double temp_s = (temp_Status[0] << 8) | temp_Status[1];
                                        // Speed here is the integer at +6 times 256, divided by
                                        // MotorPloes * GearRatio, with no Math.Abs. A raw 20 with
                                        // a product of 7 gives 5120 / 7, about 731.4.
                                        Rpm = GetDouble(Converter.BytesToInt(temp_Rpm) * 256) / (MotorPloes * GearRatio);
                                        // Throttle and Pwm are in tenths in this version: 455
                                        // gives 45.5.
                                        Throttle = GetDouble(Converter.BytesTofloat(temp_Throttle) / 10);
                                        // Pwm uses the same tenths scale as throttle, from the
                                        // bytes at +4.
                                        Pwm = GetDouble(Converter.BytesTofloat(temp_Pwm) / 10);
                                        // Voltage scales by 11/650: a converted 650 gives 11.
                                        Volt = GetDouble(Converter.BytesTofloat(temp_Volt) * 11 / 650);
                                        // Input scales by 33/202 with no offset: a converted 202
                                        // gives 33.
                                        Input = GetDouble(Converter.BytesTofloat(temp_Input) * 33 / 202);
                                        // Output is passed through after conversion, with no
                                        // scaling or rounding, unlike Input above.
                                        Output = GetDouble(Converter.BytesTofloat(temp_Output));
                                        // MOS and Cap are full 16-bit fields in this version, so
                                        // the ratio uses the converted value without the factor
                                        // 16. A value of 2048 gives 100.
                                        MOS = GetDouble(100 * Converter.BytesTofloat(temp_MOS) / (4096 - Converter.BytesTofloat(temp_MOS)));

                                        // Cap uses the same 16-bit ratio from +16: a converted
                                        // 1024 gives 100 * 1024 / 3072, about 33.3, and 3072 gives
                                        // 300.
                                        Cap = GetDouble(100 * Converter.BytesTofloat(temp_Cap) / (4096 - Converter.BytesTofloat(temp_Cap)));

                                        double mos_num = 0;
                                        double cap_num = 0;
                                        // The clamp and both table lookups below are the same as
                                        // in versions 0 and 1, applied here to the 16-bit ratios.
                                        if (MOS > 1556) { MOS = 1556; }
                                        else if (MOS == 0) { MOS = 1556; }
                                        else if (MOS < 15 && MOS != 0) { MOS = 15; }
                                        if (Cap > 1556) { Cap = 1556; }
                                        else if (Cap == 0) { Cap = 1556; }
                                        else if (Cap < 15 && Cap != 0) { Cap = 15; }
                                        for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                        {
                                            if (Tools.CL_Temperature[j] >= MOS && Tools.CL_Temperature[j + 1] <= MOS)
                                            {
                                                mos_num = j;
                                            }
                                        }
                                        for (int k = 0; k < Tools.CL_Temperature.Length - 1; k++)
                                        {
                                            if (Tools.CL_Temperature[k] >= Cap && Tools.CL_Temperature[k + 1] <= Cap)
                                            {
                                                cap_num = k;
                                            }
                                        }
                                        // The record holds the table indices mos_num and cap_num,
                                        // not the ratios MOS and Cap.
                                        Drone dd = new Drone(CountList[i], BitConverter.ToInt32(temp_ID, 0), GetDouble(Rpm), GetDouble(Throttle),
                                            GetDouble(Pwm), GetDouble(Volt), GetDouble(Input), GetDouble(Output), GetDouble(mos_num), GetDouble(cap_num), temp_s);
                                        DataList[i].Add(dd);
                                        // DataList[i] and CountList[i] advance together, one entry
                                        // per channel per valid frame, as in every version.
                                        CountList[i]++;
                                        if (SecondParent.IsOpen)
                                        {
                                            if (i + 1 == CurrentChannel)
                                            {
                                                DynamicData.Add(dd);
                                                // As in the other versions, this delegate runs at
                                                // once on the UI thread, before the next channel is
                                                // decoded.
                                                this.Invoke(
                                                   new Action(
                                                       () =>
                                                       {
                                                           chart.Series[0].Add(dd.Rpm);
                                                           chart.Series[1].Add(dd.Ppm);
                                                           chart.Series[2].Add(dd.Pwm);
                                                           chart.Series[3].Add(dd.Volt);
                                                           chart.Series[4].Add(dd.Input);
                                                           chart.Series[5].Add(dd.Output);
                                                           chart.Series[6].Add(dd.Mos);
                                                           chart.Series[7].Add(dd.Cap);
                                                           chart.Series[8].Add(dd.Status);
                                                       }));
                                            }
                                        }
                                    }
                                    // Falls through to the shared refresh after the switch.
                                    break;
                                }
                            // Version 4 decodes like version 3 except for the Input formula and
                            // the zero floor on negative input.
                            case 4:
                                {
                                    for (int i = 0; i < 8; i++)
                                    {
                                        byte[] buff = new byte[2];
                                        Buffer.BlockCopy(buf, ChannelData[i], buff, 0, 2);
                                        Array.Reverse(buff);
                                        Buffer.BlockCopy(buff, 0, temp_ID, 0, 2);
                                        // The block layout is identical to version 3: 16-bit
                                        // fields from +2 through +16.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 2, temp_Throttle, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 4, temp_Pwm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 6, temp_Rpm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 8, temp_Volt, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 10, temp_Input, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 12, temp_Output, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 14, temp_MOS, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 16, temp_Cap, 0, 2);
                                        double temp_s = (temp_Status[0] << 8) | temp_Status[1];
                                        // Speed, throttle, pwm and voltage use the version 3
                                        // scales. A raw speed of 20 with MotorPloes * GearRatio of
                                        // 7 again gives about 731.4.
                                        Rpm = GetDouble(Converter.BytesToInt(temp_Rpm) * 256) / (MotorPloes * GearRatio);
                                        Throttle = GetDouble(Converter.BytesTofloat(temp_Throttle) / 10);
                                        Pwm = GetDouble(Converter.BytesTofloat(temp_Pwm) / 10);
                                        // A converted 1300 gives 1300 * 11 / 650 = 22.
                                        Volt = GetDouble(Converter.BytesTofloat(temp_Volt) * 11 / 650);
                                        // Input here uses 33/143 with an offset of -85. A
                                        // converted 0 gives -85, and about 368 gives 0. Negative
                                        // results are set to 0 below.
                                        Input = GetDouble(Converter.BytesTofloat(temp_Input) * 33 / 143 - 85);
                                        // Output is stored as converted, with no offset or floor.
                                        Output = GetDouble(Converter.BytesTofloat(temp_Output));
                                        // MOS and Cap use the 16-bit ratio without the factor 16,
                                        // as in version 3.
                                        MOS = GetDouble(100 * Converter.BytesTofloat(temp_MOS) / (4096 - Converter.BytesTofloat(temp_MOS)));

                                        Cap = GetDouble(100 * Converter.BytesTofloat(temp_Cap) / (4096 - Converter.BytesTofloat(temp_Cap)));

                                        // The clamp and lookups that follow are the same as in
                                        // version 3.
                                        double mos_num = 0;
                                        double cap_num = 0;
                                        if (MOS > 1556) { MOS = 1556; }
                                        else if (MOS == 0) { MOS = 1556; }
                                        else if (MOS < 15 && MOS != 0) { MOS = 15; }
                                        if (Cap > 1556) { Cap = 1556; }
                                        else if (Cap == 0) { Cap = 1556; }
                                        else if (Cap < 15 && Cap != 0) { Cap = 15; }
                                        for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                        {
                                            if (Tools.CL_Temperature[j] >= MOS && Tools.CL_Temperature[j + 1] <= MOS)
                                            {
                                                mos_num = j;
                                            }
                                        }
                                        for (int k = 0; k < Tools.CL_Temperature.Length - 1; k++)
                                        {
                                            if (Tools.CL_Temperature[k] >= Cap && Tools.CL_Temperature[k + 1] <= Cap)
                                            {
                                                cap_num = k;
                                            }
                                        }
                                        
                                        // Negative currents are raised to zero after the
                                        // temperature lookups and before the record is built.
                                        if(Input < 0)
                                        {
                                            // A converted 300 gives 300 * 33 / 143 - 85, about
                                            // -15.8, which is stored as 0. The floor applies only
                                            // to Input; Output keeps its converted value.
                                            Input = 0;
                                        }
                                        // Input enters the record after the floor, so this version
                                        // never records a negative input.
                                        Drone dd = new Drone(CountList[i], BitConverter.ToInt32(temp_ID, 0), GetDouble(Rpm), GetDouble(Throttle),
                                            GetDouble(Pwm), GetDouble(Volt), GetDouble(Input), GetDouble(Output), GetDouble(mos_num), GetDouble(cap_num), temp_s);
                                        DataList[i].Add(dd);
                                        CountList[i]++;
                                        if (SecondParent.IsOpen)
                                        {
                                            if (i + 1 == CurrentChannel)
                                            {
                                                DynamicData.Add(dd);
                                                this.Invoke(
                                                   new Action(
                                                       () =>
                                                       {
                                                           chart.Series[0].Add(dd.Rpm);
                                                           chart.Series[1].Add(dd.Ppm);
                                                           chart.Series[2].Add(dd.Pwm);
                                                           chart.Series[3].Add(dd.Volt);
                                                           chart.Series[4].Add(dd.Input);
                                                           chart.Series[5].Add(dd.Output);
                                                           chart.Series[6].Add(dd.Mos);
                                                           chart.Series[7].Add(dd.Cap);
                                                           chart.Series[8].Add(dd.Status);
                                                       }));
                                            }
                                        }
                                    }
                                    break;
                                }
                            // Version 5 mixes layouts: one-byte MOS and Cap at +14 and +15 and
                            // status at +16 as in versions 0 and 1, a speed factor of 10, and
                            // throttle and pwm as shares of 32768.
                            case 5:
                                {
                                    for (int i = 0; i < 8; i++)
                                    {
                                        byte[] buff = new byte[2];
                                        Buffer.BlockCopy(buf, ChannelData[i], buff, 0, 2);
                                        Array.Reverse(buff);
                                        Buffer.BlockCopy(buff, 0, temp_ID, 0, 2);
                                        // Offsets +2 through +12 are read as two-byte fields, as
                                        // in versions 0, 1, 3, 4 and 6.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 2, temp_Throttle, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 4, temp_Pwm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 6, temp_Rpm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 8, temp_Volt, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 10, temp_Input, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 12, temp_Output, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 14, temp_MOS, 1, 1);
                                        // Only index 1 of temp_Cap is written in this version, so
                                        // index 0 stays zero for every channel of the frame.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 15, temp_Cap, 1, 1);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 16, temp_Status, 0, 2);
                                        // Status is an unsigned big-endian value from +16, as in
                                        // versions 0 and 1.
                                        double temp_s = (temp_Status[0] << 8) | temp_Status[1];
                                        // Speed is the integer at +6 times 10, divided by
                                        // MotorPloes * GearRatio, with no Math.Abs.
                                        Rpm = GetDouble(Converter.BytesToInt(temp_Rpm) * 10) / (MotorPloes * GearRatio);
                                        // Throttle and Pwm are shares of 32768 in this version:
                                        // 16384 gives 50.
                                        Throttle = GetDouble(Converter.BytesTofloat(temp_Throttle) / 32768 * 100);
                                        // Pwm uses the same 32768 base from +4: 8192 gives 25.
                                        Pwm = GetDouble(Converter.BytesTofloat(temp_Pwm) / 32768 * 100);
                                        // Voltage is in tenths here, as in versions 0 and 1: 168
                                        // gives 16.8.
                                        Volt = GetDouble(Converter.BytesTofloat(temp_Volt) / 10);
                                        short b_input = (short)((temp_Input[0] << 8) | (temp_Input[1]));
                                        // Input and Output use the signed 1/64 scale of versions 0
                                        // and 1, from +10 and +12.
                                        Input = GetDouble(Math.Round(b_input / 64.0 * 10) / 10);
                                        short b_output = (short)((temp_Output[0] << 8) | (temp_Output[1]));
                                        Output = GetDouble(Math.Round(b_output / 64.0 * 10) / 10);
                                        // MOS is the same one-byte ratio as in versions 0 and 1,
                                        // but no clamp runs before the lookup below.
                                        MOS = GetDouble(100 * Converter.BytesTofloat(temp_MOS) * 16 / (4096 - Converter.BytesTofloat(temp_MOS) * 16));
                                        // Cap is stored as the raw integer, with no ratio, clamp
                                        // or table lookup. Only MOS goes through the table in this
                                        // version.
                                        Cap = GetDouble(Converter.BytesToInt(temp_Cap));
                                        // Without a clamp, a ratio above the table's first entry
                                        // or below its last matches no pair, so mos_num stays 0.
                                        double mos_num = 0;
                                        for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                        {
                                            if (Tools.CL_Temperature[j] >= MOS && Tools.CL_Temperature[j + 1] <= MOS)
                                            {
                                                mos_num = j;
                                            }
                                        }
                                        // The cap slot of the record receives the raw Cap value
                                        // rather than a table index.
                                        Drone dd = new Drone(CountList[i], BitConverter.ToInt32(temp_ID, 0), GetDouble(Rpm), GetDouble(Throttle),
                                            GetDouble(Pwm), GetDouble(Volt), GetDouble(Input), GetDouble(Output), GetDouble(mos_num), GetDouble(Cap), temp_s);
                                        DataList[i].Add(dd);
                                        // Numbering and the live-display path are the same as in
                                        // the other versions.
                                        CountList[i]++;
                                        if (SecondParent.IsOpen)
                                        {
                                            if (i + 1 == CurrentChannel)
                                            {
                                                DynamicData.Add(dd);
                                                this.Invoke(
                                                   new Action(
                                                       () =>
                                                       {
                                                           chart.Series[0].Add(dd.Rpm);
                                                           chart.Series[1].Add(dd.Ppm);
                                                           chart.Series[2].Add(dd.Pwm);
                                                           chart.Series[3].Add(dd.Volt);
                                                           chart.Series[4].Add(dd.Input);
                                                           chart.Series[5].Add(dd.Output);
                                                           chart.Series[6].Add(dd.Mos);
                                                           chart.Series[7].Add(dd.Cap);
                                                           chart.Series[8].Add(dd.Status);
                                                       }));
                                            }
                                        }
                                    }
                                    break;
                                }
                            // Version 6 is version 4 with a different Input scale and offset.
                            case 6:
                                {
                                    for (int i = 0; i < 8; i++)
                                    {
                                        byte[] buff = new byte[2];
                                        Buffer.BlockCopy(buf, ChannelData[i], buff, 0, 2);
                                        Array.Reverse(buff);
                                        Buffer.BlockCopy(buff, 0, temp_ID, 0, 2);
                                        // The block layout is the same as in versions 3 and 4.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 2, temp_Throttle, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 4, temp_Pwm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 6, temp_Rpm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 8, temp_Volt, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 10, temp_Input, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 12, temp_Output, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 14, temp_MOS, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 16, temp_Cap, 0, 2);
                                        double temp_s = (temp_Status[0] << 8) | temp_Status[1];
                                        // Speed, throttle, pwm and voltage use the version 3
                                        // scales.
                                        Rpm = GetDouble(Converter.BytesToInt(temp_Rpm) * 256) / (MotorPloes * GearRatio);
                                        Throttle = GetDouble(Converter.BytesTofloat(temp_Throttle) / 10);
                                        Pwm = GetDouble(Converter.BytesTofloat(temp_Pwm) / 10);
                                        Volt = GetDouble(Converter.BytesTofloat(temp_Volt) * 11 / 650);
                                        // Input uses 33/204 with an offset of -60. A converted 0
                                        // gives -60, and about 371 gives 0. Negative results are
                                        // set to 0 below.
                                        Input = GetDouble(Converter.BytesTofloat(temp_Input) * 33 / 204 - 60);
                                        // Output is stored as converted, with no scaling.
                                        Output = GetDouble(Converter.BytesTofloat(temp_Output));
                                        // MOS and Cap use the 16-bit ratio as in versions 3 and 4,
                                        // followed by the same clamp and lookups.
                                        MOS = GetDouble(100 * Converter.BytesTofloat(temp_MOS) / (4096 - Converter.BytesTofloat(temp_MOS)));

                                        Cap = GetDouble(100 * Converter.BytesTofloat(temp_Cap) / (4096 - Converter.BytesTofloat(temp_Cap)));

                                        double mos_num = 0;
                                        double cap_num = 0;
                                        if (MOS > 1556) { MOS = 1556; }
                                        else if (MOS == 0) { MOS = 1556; }
                                        else if (MOS < 15 && MOS != 0) { MOS = 15; }
                                        if (Cap > 1556) { Cap = 1556; }
                                        else if (Cap == 0) { Cap = 1556; }
                                        else if (Cap < 15 && Cap != 0) { Cap = 15; }
                                        for (int j = 0; j < Tools.CL_Temperature.Length - 1; j++)
                                        {
                                            if (Tools.CL_Temperature[j] >= MOS && Tools.CL_Temperature[j + 1] <= MOS)
                                            {
                                                mos_num = j;
                                            }
                                        }
                                        for (int k = 0; k < Tools.CL_Temperature.Length - 1; k++)
                                        {
                                            if (Tools.CL_Temperature[k] >= Cap && Tools.CL_Temperature[k + 1] <= Cap)
                                            {
                                                cap_num = k;
                                            }
                                        }
                                        // A converted 200 gives 200 * 33 / 204 - 60, about -27.6,
                                        // which is stored as 0. A converted 600 gives about 37.1
                                        // and is kept.
                                        if (Input < 0)
                                        {
                                            Input = 0;
                                        }
                                        // As in version 4, the record gets the floored Input and
                                        // the table indices for MOS and Cap.
                                        Drone dd = new Drone(CountList[i], BitConverter.ToInt32(temp_ID, 0), GetDouble(Rpm), GetDouble(Throttle),
                                            GetDouble(Pwm), GetDouble(Volt), GetDouble(Input), GetDouble(Output), GetDouble(mos_num), GetDouble(cap_num), temp_s);
                                        DataList[i].Add(dd);
                                        CountList[i]++;
                                        if (SecondParent.IsOpen)
                                        {
                                            if (i + 1 == CurrentChannel)
                                            {
                                                DynamicData.Add(dd);
                                                this.Invoke(
                                                   new Action(
                                                       () =>
                                                       {
                                                           chart.Series[0].Add(dd.Rpm);
                                                           chart.Series[1].Add(dd.Ppm);
                                                           chart.Series[2].Add(dd.Pwm);
                                                           chart.Series[3].Add(dd.Volt);
                                                           chart.Series[4].Add(dd.Input);
                                                           chart.Series[5].Add(dd.Output);
                                                           chart.Series[6].Add(dd.Mos);
                                                           chart.Series[7].Add(dd.Cap);
                                                           chart.Series[8].Add(dd.Status);
                                                       }));
                                            }
                                        }
                                    }
                                    break;
                                }
                            // Version 7 reads status from +12, keeps speed and currents signed,
                            // and passes MOS and Cap through unconverted.
                            case 7:
                                {
                                    for (int i = 0; i < 8; i++)
                                    {
                                        byte[] buff = new byte[2];
                                        Buffer.BlockCopy(buf, ChannelData[i], buff, 0, 2);
                                        Array.Reverse(buff);
                                        Buffer.BlockCopy(buff, 0, temp_ID, 0, 2);
                                        // Throttle, pwm, speed, volt and input are read from +2
                                        // through +10, as in the other versions.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 2, temp_Throttle, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 4, temp_Pwm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 6, temp_Rpm, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 8, temp_Volt, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 10, temp_Input, 0, 2);
                                        // In this version the bytes at +12 are read as status. MOS
                                        // and Cap at +14 and +16 are full 16-bit fields.
                                        Buffer.BlockCopy(buf, ChannelData[i] + 12, temp_Status, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 14, temp_MOS, 0, 2);
                                        Buffer.BlockCopy(buf, ChannelData[i] + 16, temp_Cap, 0, 2);
                                        // Status is read as unsigned: 0xFF 0xFF gives 65535,
                                        // unlike the signed speed and currents.
                                        double temp_s = (temp_Status[0] << 8) | temp_Status[1];

                                        // Speed is signed big-endian at +6, scaled as in versions
                                        // 0 and 1 and stored as a magnitude.
                                        short b_rpm = (short)((temp_Rpm[0] << 8) | (temp_Rpm[1]));
                                        Rpm = Math.Abs(GetDouble(Math.Round((double)b_rpm*10) / (MotorPloes * GearRatio)));
                                        // Throttle, Pwm and voltage are all in tenths in this
                                        // version.
                                        Throttle = GetDouble(Converter.BytesTofloat(temp_Throttle) / 10);
                                        Pwm = GetDouble(Converter.BytesTofloat(temp_Pwm) / 10);
                                        Volt = GetDouble(Converter.BytesTofloat(temp_Volt) / 10);
                                        short b_input = (short)((temp_Input[0] << 8) | (temp_Input[1]));
                                        // Input uses the signed 1/64 scale from +10, as in
                                        // versions 0, 1 and 5.
                                        Input = GetDouble(Math.Round(b_input / 64.0 * 10) / 10);
                                        short b_output = (short)((temp_Output[0] << 8) | (temp_Output[1]));
                                        Output = GetDouble(Math.Round(b_output / 64.0 * 10) / 10);
                                        // MOS and Cap are stored as read, with no ratio, clamp or
                                        // table lookup.
                                        MOS = GetDouble(Converter.BytesTofloat(temp_MOS));
                                        // Cap is the converted value from +16 and is passed
                                        // through like MOS.
                                        Cap = GetDouble(Converter.BytesTofloat(temp_Cap));
                                        // The record gets MOS and Cap themselves in the slots that
                                        // other versions fill with table indices.
                                        Drone dd = new Drone(CountList[i], BitConverter.ToInt32(temp_ID, 0), GetDouble(Rpm), GetDouble(Throttle),
                                            GetDouble(Pwm), GetDouble(Volt), GetDouble(Input), GetDouble(Output), GetDouble(MOS), GetDouble(Cap), temp_s);

                                        DataList[i].Add(dd);
                                        // Numbering and the live-display path are the same as in
                                        // the other versions.
                                        CountList[i]++;
                                        if (SecondParent.IsOpen)
                                        {
                                            if (i + 1 == CurrentChannel)
                                            {
                                                DynamicData.Add(dd);
                                                this.Invoke(
                                                new Action(
                                                    () =>
                                                    {
                                                        chart.Series[0].Add(dd.Rpm);
                                                        chart.Series[1].Add(dd.Ppm);
                                                        chart.Series[2].Add(dd.Pwm);
                                                        chart.Series[3].Add(dd.Volt);
                                                        chart.Series[4].Add(dd.Input);
                                                        chart.Series[5].Add(dd.Output);
                                                        chart.Series[6].Add(dd.Mos);
                                                        chart.Series[7].Add(dd.Cap);
                                                        chart.Series[8].Add(dd.Status);
                                                    }));
                                            }
                                        }
                                    }
                                    // Falls through to the shared refresh after the switch.
                                    break;
                                }
                        }
                        // Axes and displayed values are refreshed once per frame, after all eight
                        // channels, not once per channel.
                        if (SecondParent.IsOpen)
                        {
                            // InitAxes receives SecondParent.IsOpen, which is true inside this
                            // branch.
                            InitAxes(SecondParent.IsOpen);
                            // UpdateValue runs once per frame here, after InitAxes and after every
                            // channel of the frame has been added.
                            UpdateValue();
                        }
                    }
                    catch (Exception e)
                    {
                        // Only the message is logged. Channels decoded before the exception keep
                        // their records and counts, and the rest of the frame is lost.
                        Log.Error(e.Message);
                    }
                }
            }
        }
    }
}
