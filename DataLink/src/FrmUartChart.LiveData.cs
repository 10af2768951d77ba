/*
 * Turns serial-port bytes into chart records and live readouts for a motor-telemetry chart form.
 * OnConnectedChange receives port events: an open event starts a BackgroundWorker running
 * OnOff_DoWork, data events push bytes into queue, and close or error events run DoClose. The
 * worker pulls complete frames from queue and routes them by length: 4-byte frames show a notice,
 * 16-byte frames go to ParseCanBuf, and 160-byte frames first force an eight-channel mode-1 layout
 * and then go to ParseUartBuf. ParseTextBuf decodes a CRC-checked 160-byte frame into a Drone
 * appended to DataList[0], and UpdateValue copies the newest DynamicData item into
 * SecondParent.Values while keeping the bottom axis on the latest points. After closing,
 * CursorTool_Change shows the record under the chart cursor instead.
 */
using log4net;
using Newtonsoft.Json.Linq;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Steema.TeeChart.Themes;

namespace DataLink
{
    /// <summary>
    /// 描述：串口曲线图
    /// </summary>
    public partial class FrmUartChart : Form
    {
        /// <summary>
        /// Delegate types used with Control.Invoke so that ParseTextBuf and UpdateValue can call
        /// themselves again on the UI thread when they are reached from another thread.
        /// </summary>
        private delegate void Dele_ParseTextBuf(byte[] buf);
        private delegate void Dele_UpdateValue();

        /// <summary>
        /// 解析缓存队列数据
        /// </summary> 
        private void ParseTextBuf(byte[] buf)
        {
            // Control.Invoke blocks until the UI thread has run the nested call, so the caller
            // returns only after the frame has been handled; the nested call takes the else
            // branch.
            if (this.InvokeRequired)
                this.Invoke(new Dele_ParseTextBuf(ParseTextBuf), new object[] { buf });
            else
            {
                // While IsBusy is set the frame is dropped without logging or counting.
                if (!IsBusy)
                {
                    try
                    {

                        // All results start at 0; mydata8 and mydata9 in particular stay 0 when no
                        // slot of Tools.CL_Temperature brackets the computed value.
                        double mydata = 0;
                        double mydata1 = 0;
                        double mydata2 = 0;
                        double mydata3 = 0;
                        double mydata4 = 0;
                        double mydata5 = 0;
                        double mydata6 = 0;
                        double mydata7 = 0;
                        double mydata8 = 0;
                        double mydata9 = 0;
                        byte[] timebyte = new byte[4];
                        byte[] byte1 = new byte[2];
                        byte[] byte2 = new byte[2];
                        byte[] byte3 = new byte[2];
                        byte[] byte4 = new byte[2];
                        byte[] byte5 = new byte[2];
                        byte[] byte6 = new byte[2];
                        byte[] byte7 = new byte[2];
                        byte[] byte8 = new byte[2];
                        byte[] byte9 = new byte[2];
                        // The two time bytes at offsets 4 and 5 go into the upper half of
                        // timebyte, so on a little-endian machine BitConverter.ToInt32 below
                        // yields buf[4]·65536 + buf[5]·16777216 rather than a plain 16-bit count.
                        Buffer.BlockCopy(buf, 4, timebyte, 2, 2);
                        // Each two-byte field is copied as it is, starting at offset 6: byte1 at
                        // 6, byte2 at 8, byte3 at 10, byte4 at 12, byte5 at 14 and byte6 at 16;
                        // byte7 to byte9 are filled per variant inside the switch.
                        Buffer.BlockCopy(buf, 6, byte1, 0, 2);
                        Buffer.BlockCopy(buf, 8, byte2, 0, 2);
                        Buffer.BlockCopy(buf, 10, byte3, 0, 2);
                        Buffer.BlockCopy(buf, 12, byte4, 0, 2);
                        Buffer.BlockCopy(buf, 14, byte5, 0, 2);
                        Buffer.BlockCopy(buf, 16, byte6, 0, 2);
                        double mode;
                        // The check value sits in bytes 158 and 159 and covers bytes 0 to 157, so
                        // the frame must be at least 160 bytes long; a shorter buffer makes
                        // BlockCopy throw, which the catch below logs.
                        byte[] crcbyte = new byte[2];
                        byte[] databyte = new byte[158];
                        Buffer.BlockCopy(buf, 158, crcbyte, 0, 2);
                        Buffer.BlockCopy(buf, 0, databyte, 0, 158);
                        byte[] crckey = CRC.GetKey(databyte);
                        // On a mismatch only a debug line is logged; no record is added and the
                        // chart is not touched.
                        if (!CRC.ByteEquals(crcbyte, crckey))
                        {
                            Log.Debug("uart校验错误");
                            return;
                        }
                        // The byte at offset 2 picks the field layout and scaling; values 0, 1, 3,
                        // 4 and 5 are decoded, and any other value adds nothing but still reaches
                        // the chart refresh after the switch.
                        switch (buf[2])
                        {
                            case 0:
                            case 1:
                                // In this layout each temperature is a single byte placed in the
                                // low half of its array, so byte7 and byte8 carry 0 to 255, while
                                // byte9 takes the two-byte mode word at offsets 20 and 21.
                                Buffer.BlockCopy(buf, 18, byte7, 1, 1);
                                Buffer.BlockCopy(buf, 19, byte8, 1, 1);
                                Buffer.BlockCopy(buf, 20, byte9, 0, 2);
                                // byte3 is read high byte first as a signed 16-bit value, so
                                // {0xFF, 0x9C} gives -100.
                                short mydata3_temp = (short)(byte3[0] << 8 | byte3[1]);
                                // mode is the unsigned word from byte9, high byte first, so {0x00,
                                // 0x05} gives 5.
                                mode = (byte9[0] << 8 | byte9[1]);
                                // The raw speed is multiplied by 10, rounded, divided by
                                // MotorPloes·GearRatio and made non-negative, so raw -100 and 100
                                // give the same speed.
                                mydata = Math.Abs(GetDouble(Math.Round(mydata3_temp * 10.0) / (MotorPloes * GearRatio)));                                                        //速度
                                // Both currents are scaled by 100/1024; a converted value of 512
                                // gives 50.
                                mydata1 = GetDouble(Converter.BytesTofloat(byte1) / 1024f * 100f);                                        //母线电流
                                mydata2 = GetDouble(Converter.BytesTofloat(byte2) / 1024f * 100f);                                        //总电流                       
                                mydata3 = GetDouble(Converter.BytesTofloat(byte4) / 10f);                                                //母线电压
                                short mydata4_temp = (short)(byte5[0] << 8 | byte5[1]);
                                // The signed word is divided by 64 and rounded to one decimal: 100
                                // gives 1.5625, times 10 is 15.625, rounded to 16, so 1.6.
                                mydata4 = GetDouble(Math.Round(mydata4_temp / 64.0 * 10.0) / 10.0);                                       //功率
                                short mydata5_temp = (short)(byte6[0] << 8 | byte6[1]);
                                mydata5 = GetDouble(Math.Round(mydata5_temp / 64.0 * 10.0) / 10.0);                                       //输出功率
                               
                                // With v = raw·16 the result is 100·v/(4096 − v); raw 128 gives v
                                // = 2048 and a result of 100, and larger raw values make it grow
                                // quickly.
                                mydata6 = GetDouble(100f * Converter.BytesTofloat(byte7) * 16f / (4096f - Converter.BytesTofloat(byte7) * 16f));      //温度MOS
                                mydata7 = GetDouble(100f * Converter.BytesTofloat(byte8) * 16f / (4096f - Converter.BytesTofloat(byte8) * 16f));   //温度CAP
                                // The loop looks for a slot i whose table value is at or above the
                                // result while the next slot is at or below it, which only matches
                                // where the table falls from i to i+1; it does not stop at the
                                // first hit, so the last bracketing index wins, and that index,
                                // not the ratio, becomes mydata8.
                                for (int i = 0; i < Tools.CL_Temperature.Length - 1; i++)
                                {
                                    if (Tools.CL_Temperature[i] >= mydata6 && Tools.CL_Temperature[i + 1] <= mydata6)
                                    {
                                        mydata8 = i;
                                    }
                                }
                                // Same lookup for the second temperature ratio, giving mydata9.
                                for (int i = 0; i < Tools.CL_Temperature.Length - 1; i++)
                                {
                                    if (Tools.CL_Temperature[i] >= mydata7 && Tools.CL_Temperature[i + 1] <= mydata7)
                                    {
                                        mydata9 = i;
                                    }
                                }
                                // The record takes its sequence number from CountList[0] and the
                                // two table indices in its temperature slots; every variant files
                                // into DataList[0] and CountList[0], whatever channel is selected.
                                Drone dronedata = new Drone(CountList[0], BitConverter.ToInt32(timebyte, 0), GetDouble(mydata), GetDouble(mydata1), GetDouble(mydata2), GetDouble(mydata3), GetDouble(mydata4), GetDouble(mydata5), GetDouble(mydata8), GetDouble(mydata9), mode);
                                DataList[0].Add(dronedata);
                                CountList[0]++;
                                break;
                            case 3:
                                // This layout has full two-byte temperature words at offsets 18
                                // and 20, and a single mode byte at offset 3 placed in the low
                                // half of byte9, so mode ranges from 0 to 255.
                                Buffer.BlockCopy(buf, 18, byte7, 0, 2);
                                Buffer.BlockCopy(buf, 20, byte8, 0, 2);
                                Buffer.BlockCopy(buf, 3, byte9, 1, 1);
                                mode = (byte9[0] << 8 | byte9[1]);
                                // Here GetDouble wraps only the raw speed times 256 before the
                                // division by MotorPloes·GearRatio, and no absolute value is
                                // taken.
                                mydata = GetDouble(Converter.BytesToInt(byte3) * 256) / (MotorPloes * GearRatio);                                         //速度
                                // Both currents are divided by 10.
                                mydata1 = GetDouble(Converter.BytesTofloat(byte1) / 10);                                                  //母线电流
                                mydata2 = GetDouble(Converter.BytesTofloat(byte2) / 10);                                                 //总电流
                                // The voltage is scaled by 11/650, so a converted 650 gives 11.
                                mydata3 = GetDouble(Converter.BytesTofloat(byte4) * 11f / 650f);                                             //母线电压
                                // byte5 is scaled by 33/202, while the output power in byte6 is
                                // used unscaled.
                                mydata4 = GetDouble(Converter.BytesTofloat(byte5) * 33f / 202f);                                            //温度
                                mydata5 = GetDouble(Converter.BytesTofloat(byte6));                                                       //输出功率
                                // Unlike variants 0, 1 and 5 there is no ·16 step, because byte7
                                // and byte8 already hold two-byte values; a converted 2048 gives
                                // 100.
                                mydata6 = GetDouble(100f * Converter.BytesTofloat(byte7) / (4096f - Converter.BytesTofloat(byte7)));      //温度MOS
                                mydata7 = GetDouble(100f * Converter.BytesTofloat(byte8) / (4096f - Converter.BytesTofloat(byte8)));      //温度CAP
                                for (int i = 0; i < Tools.CL_Temperature.Length - 1; i++)
                                {
                                    if (Tools.CL_Temperature[i] >= mydata6 && Tools.CL_Temperature[i + 1] <= mydata6)
                                    {
                                        mydata8 = i;
                                    }
                                }
                                for (int i = 0; i < Tools.CL_Temperature.Length - 1; i++)
                                {
                                    if (Tools.CL_Temperature[i] >= mydata7 && Tools.CL_Temperature[i + 1] <= mydata7)
                                    {
                                        mydata9 = i;
                                    }
                                }
                                Drone dronedata3 = new Drone(CountList[0], BitConverter.ToInt32(timebyte, 0), GetDouble(mydata), GetDouble(mydata1), GetDouble(mydata2), GetDouble(mydata3), GetDouble(mydata4), GetDouble(mydata5), GetDouble(mydata8), GetDouble(mydata9), mode);
                                DataList[0].Add(dronedata3);
                                CountList[0]++;
                                break;
                            case 4:
                                // Same field layout as variant 3; only the scaling of byte5, the
                                // range check and the clamp differ.
                                Buffer.BlockCopy(buf, 18, byte7, 0, 2);
                                Buffer.BlockCopy(buf, 20, byte8, 0, 2);
                                Buffer.BlockCopy(buf, 3, byte9, 1, 1);
                                mode = (byte9[0] << 8 | byte9[1]);
                                mydata = GetDouble(Converter.BytesToInt(byte3) * 256) / (MotorPloes * GearRatio); //速度
                                mydata1 = GetDouble(Converter.BytesTofloat(byte1) / 10);     //母线电流
                                mydata2 = GetDouble(Converter.BytesTofloat(byte2) / 10);     //总电流
                                mydata3 = GetDouble(Converter.BytesTofloat(byte4) * 11f / 650f); //母线电压
                                // byte5 is scaled by 33/143 and shifted by -85: a converted 0
                                // gives -85, and 1000 gives about 230.77 − 85 = 145.77.
                                mydata4 = GetDouble(Converter.BytesTofloat(byte5) * 33f / 143f - 85f);//功率
                                mydata5 = GetDouble(Converter.BytesTofloat(byte6));       //输出功率
                                // If either mydata4 or mydata5 lies outside -250 to 250 the whole
                                // frame is dropped here, before any record is added or the chart
                                // is refreshed.
                                if (mydata4 < -250 || mydata4 > 250 || mydata5 < -250 || mydata5 > 250)
                                {
                                    return;
                                }
                                mydata6 = GetDouble(100f * Converter.BytesTofloat(byte7) / (4096f - Converter.BytesTofloat(byte7)));
                                mydata7 = GetDouble(100f * Converter.BytesTofloat(byte8) / (4096f - Converter.BytesTofloat(byte8)));
                                for (int i = 0; i < Tools.CL_Temperature.Length - 1; i++)
                                {
                                    if (Tools.CL_Temperature[i] >= mydata6 && Tools.CL_Temperature[i + 1] <= mydata6)
                                    {
                                        mydata8 = i;
                                    }
                                }
                                for (int i = 0; i < Tools.CL_Temperature.Length - 1; i++)
                                {
                                    if (Tools.CL_Temperature[i] >= mydata7 && Tools.CL_Temperature[i + 1] <= mydata7)
                                    {
                                        mydata9 = i;
                                    }
                                }
                                // The clamp runs after the range check, so -85 is stored as 0
                                // while -300 has already caused the frame to be dropped.
                                if (mydata4 < 0) mydata4 = 0;
                                Drone dronedata4 = new Drone(CountList[0], BitConverter.ToInt32(timebyte, 0), GetDouble(mydata), GetDouble(mydata1), GetDouble(mydata2), GetDouble(mydata3), GetDouble(mydata4), GetDouble(mydata5), GetDouble(mydata8), GetDouble(mydata9), mode);
                                DataList[0].Add(dronedata4);
                                CountList[0]++;
                                break;
                            case 5:
                                Buffer.BlockCopy(buf, 18, byte7, 1, 1);
                                Buffer.BlockCopy(buf, 19, byte8, 1, 1);
                                Buffer.BlockCopy(buf, 20, byte9, 0, 2);
                                mode = (byte9[0] << 8 | byte9[1]);
                                // Same byte layout as variants 0 and 1, but the speed word goes
                                // through Converter.BytesToInt rather than a signed short, is
                                // multiplied by 10 with no rounding, and no absolute value is
                                // taken.
                                mydata = GetDouble(Converter.BytesToInt(byte3) * 10) / (MotorPloes * GearRatio);                                          //速度
                                // Currents use a 100/32768 scale here; a converted 16384 gives 50.
                                mydata1 = GetDouble(Converter.BytesTofloat(byte1) / 32768f * 100f);                                                        //母线电流
                                mydata2 = GetDouble(Converter.BytesTofloat(byte2) / 32768f * 100f);                                                        //总电流                                
                                mydata3 = GetDouble(Converter.BytesTofloat(byte4) / 10);                                                  //母线电压
                                short mydata4_temp5 = (short)(byte5[0] << 8 | byte5[1]);
                                mydata4 = GetDouble(Math.Round(mydata4_temp5 / 64.0 * 10.0) / 10.0);                                      //功率
                                short mydata5_temp6 = (short)(byte6[0] << 8 | byte6[1]);
                                mydata5 = GetDouble(Math.Round(mydata5_temp6 / 64.0 * 10.0) / 10.0);                                      //输出功率
                                mydata6 = GetDouble(100f * Converter.BytesTofloat(byte7) * 16f / (4096f - Converter.BytesTofloat(byte7) * 16f));      //温度MOS
                                // The second temperature is the one-byte raw value itself, with no
                                // ratio or table lookup, and it is passed in the last temperature
                                // slot of the record in place of mydata9.
                                mydata7 = GetDouble(Converter.BytesToInt(byte8));                                                         //温度CAP
                                for (int i = 0; i < Tools.CL_Temperature.Length - 1; i++)
                                {
                                    if (Tools.CL_Temperature[i] >= mydata6 && Tools.CL_Temperature[i + 1] <= mydata6)
                                    {
                                        mydata8 = i;
                                    }
                                }
                                Drone dronedata5 = new Drone(CountList[0], BitConverter.ToInt32(timebyte, 0), GetDouble(mydata), GetDouble(mydata1), GetDouble(mydata2), GetDouble(mydata3), GetDouble(mydata4), GetDouble(mydata5), GetDouble(mydata8), GetDouble(mydata7), mode);
                                DataList[0].Add(dronedata5);
                                CountList[0]++;
                                break;
                            default:
                                break;
                        }
                        // Axes and readouts are refreshed only while SecondParent reports the link
                        // open; otherwise records accumulate without touching the chart.
                        if (SecondParent.IsOpen)
                        {
                            InitAxes(SecondParent.IsOpen);
                            UpdateValue();
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception, such as one from a too-short buffer, is logged by message
                        // only and the frame is lost.
                        Log.Error(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 获取TChart控件和实时数据
        /// </summary>
        private void UpdateValue()
        {
            // Re-enters on the UI thread through a synchronous Invoke when called from a worker.
            if (this.InvokeRequired)
                this.Invoke(new Dele_UpdateValue(UpdateValue));
            else
            {
                // Keeps the bottom axis on the newest 100 points: with 250 items and Maximum 200,
                // 300 > 250, so the axis becomes 150 to 250; only when the view's Maximum is 100
                // or more below the count is it left alone. With fewer than 100 items the minimum
                // goes negative, e.g. 30 items give -70 to 30.
                if (chart.Axes.Bottom.Maximum+100 > DynamicData.Count)
                {
                    chart.Axes.Bottom.Minimum = DynamicData.Count - 100;
                    chart.Axes.Bottom.Maximum = DynamicData.Count;
                }
                // The readouts are rebuilt from the last DynamicData item; an empty collection
                // leaves SecondParent.Values unchanged.
                if (DynamicData != null && DynamicData.Count > 0)
                {
                    // The mode decides which fields are shown and how many entries Values gets:
                    // ten for mode 1 and for modes 2, 3 and 5, thirteen for mode 6 and fourteen
                    // for mode 4; any other mode leaves Values as it was.
                    switch (CurrentMode)
                    {
                        case 1:
                            // The last entry shows Status followed by its integer value as four
                            // upper-case hex digits, so 18 becomes "(0X0012)".
                            SecondParent.Values = new string[]
                            {
                                DynamicData.Last().No.ToString(),
                                DynamicData.Last().Rpm.ToString(),
                                DynamicData.Last().Ppm.ToString(),
                                DynamicData.Last().Pwm.ToString(),
                                DynamicData.Last().Volt.ToString(),
                                DynamicData.Last().Input.ToString(),
                                DynamicData.Last().Output.ToString(),
                                DynamicData.Last().Mos.ToString(),
                                DynamicData.Last().Cap.ToString(),
                                DynamicData.Last().Status.ToString()+"(0X"+((int)DynamicData.Last().Status).ToString("X4") + ")"
                            };
                            break;
                        case 2:
                        case 3:
                        case 5:
                            SecondParent.Values = new string[]
                            {
                                DynamicData.Last().No.ToString(),
                                DynamicData.Last().Rpm.ToString(),
                                DynamicData.Last().Pwm.ToString(),
                                DynamicData.Last().Input.ToString(),
                                DynamicData.Last().Volt.ToString(),
                                DynamicData.Last().Temperature.ToString(),
                                DynamicData.Last().Mos.ToString(),
                                DynamicData.Last().Cap.ToString(),
                                DynamicData.Last().MotorTemperature.ToString(),
                                DynamicData.Last().Status.ToString()+"(0X"+((int)DynamicData.Last().Status).ToString("X4") + ")"
                            };
                            break;
                        case 6:
                            // Mode 6 adds brush speed, brush PWM and brush status; BrushStatus is
                            // already a string and is used as it is.
                            SecondParent.Values = new string[]
                            {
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
                                DynamicData.Last().Status.ToString()+"(0X"+((int)DynamicData.Last().Status).ToString("X4") + ")",
                               DynamicData.Last().BrushStatus
                            };
                            break;
                        case 4:
                            // Mode 4 shows ESC and motor temperatures and six X/Y/Z values in
                            // place of Temperature, Mos and Cap.
                            SecondParent.Values = new string[]
                            {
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
                                DynamicData.Last().Status.ToString()+"(0X"+((int)DynamicData.Last().Status).ToString("X4") + ")"
                            };
                            break;
                    }
                    // Once the current channel's series, found by the channel's position in
                    // IdList, holds more than 100 points, automatic scaling is turned off and the
                    // bottom axis is shifted by one unit per update so the view advances with each
                    // new point.
                    if (chart[IdList.IndexOf(CurrentChannel)].Count > 100)
                    {
                        chart.Axes.Bottom.Automatic = false;
                        chart.Axes.Bottom.MinAxisIncrement = 1;
                        chart.Axes.Bottom.Scroll(1, true);
                    }
                }
            }
        }

        /// <summary>
        /// Worker loop that drains queue frame by frame until cancelled; it runs on the
        /// BackgroundWorker thread, so the UI work it does directly goes through Invoke.
        /// </summary>
        private void OnOff_DoWork(object sender, DoWorkEventArgs e)
        {
            // Visibility is checked once on entry; a hidden or disposed form ends the worker at
            // once.
            if (Visible && IsDisposed == false)
            {
                // Cancellation seen here ends the loop normally, while cancellation seen inside
                // the frame loop also sets e.Cancel; when no frame is found the outer loop polls
                // queue again straight away.
                while (!OnOffWorker.CancellationPending)
                {
                    // FindByByte reports whether a complete frame is waiting, GetLenByByte gives
                    // its length and DequeueByte removes exactly that many bytes, so these three
                    // calls must stay in this order.
                    while (queue.FindByByte())
                    {
                        if (OnOffWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        int len2 = queue.GetLenByByte();
                        byte[] buf2 = new byte[len2];
                        queue.DequeueByte(buf2, 0, len2);
                        // timeBeginPeriod(1) raises the system timer resolution to 1 ms so
                        // timeGetTime can measure how long this frame takes to handle;
                        // timeEndPeriod(1) below balances it.
                        timeBeginPeriod(1);
                        long iTime2 = timeGetTime();
                        // The frame length alone selects the handler; frames of any length other
                        // than 4, 16 or 160 are dequeued and discarded, with only their timing
                        // logged.
                        switch (buf2.Length)
                        {
                            case 4:
                                this.Invoke(new Action(() =>
                                {
                                    // The notice runs on the UI thread through a blocking Invoke,
                                    // so the worker waits until Show2 returns.
                                    MsgBox2.Show2(MainParent, "总线速率设置成功", "温馨提示", 1500);
                                })); 
                                break;
                            case 16:
                                byte[] bytes = new byte[4];
                                Buffer.BlockCopy(buf2, 1, bytes, 0, 4);
                                // Because & binds looser than << but tighter than |, the last term
                                // is (bytes[3] << 24) & 128, which is 0, so iarr is buf2[1] |
                                // buf2[2]<<8 | buf2[3]<<16; bytes 0x23, 0x01, 0x00 give 0x123.
                                uint iarr = (uint)(bytes[0] | bytes[1] << 8 | bytes[2] << 16 | bytes[3] << 24 & 128);
                                // 4294965248 is 2^32 − 2048, so the mask keeps every bit from bit
                                // 11 upward and the test passes only when iarr is below 2048, as
                                // 0x123 = 291 is.
                                if ((iarr & 4294965248) == 0)
                                {
                                    // For such frames the byte at offset 6 is stored in
                                    // CompareByte before parsing.
                                    CompareByte = buf2[6];
                                    ParseCanBuf(buf2);
                                }
                                else
                                {
                                    // Larger values are parsed only when bit 7, which comes from
                                    // buf2[1], is clear; with bit 7 set the frame is logged as hex
                                    // and only CompareByte is updated, from buf2[3].
                                    if ((iarr & 128) == 128)
                                    {
                                        Log.Debug("Counts:" + buf2.Length + "    bits:" + Converter.ToHexString(buf2, false));
                                        CompareByte = bytes[2];
                                    }
                                    else
                                        ParseCanBuf(buf2);
                                }
                                break;
                            case 160:
                                // A 160-byte frame that arrives while another mode is active, or
                                // while fewer than 8 channel IDs are known, rebuilds the chart for
                                // mode 1 before the frame is parsed.
                                if (CurrentMode != 1 || IdList.Count < 8)
                                {
                                    // CurrentChannel is set before the UI rebuild so that the
                                    // radio button check below selects channel 1.
                                    CurrentChannel = 1;
                                    CurrentMode = 1;
                                    // Invoke blocks until the rebuild finishes, so ParseUartBuf
                                    // below sees the new series, data lists and channel controls.
                                    this.Invoke(new Action(() =>
                                    {
                                        DoZoom();
                                        InitSeries();
                                        //搜集曲线源数据                                     
                                        InitData();
                                        //动态数据
                                        InitDynamicData();
                                        //初始化通道
                                        InitChannelControls();
                                        InitChart();
                                        InitMember();
                                        // Eight channels get a zero counter, IDs 1 to 8 and an
                                        // empty record collection at matching positions in
                                        // CountList, IdList and DataList, plus a radio button
                                        // whose text is the channel number that
                                        // Channel_CheckedChanged parses back.
                                        for (int i = 0; i < 8; i++)
                                        {
                                            CountList.Add(0);
                                            IdList.Add(i + 1);
                                            DataList.Add(new ObservableCollection<Drone>());
                                            RadioButton rbChannel = new RadioButton
                                            {
                                                Size = new Size(60, 25),
                                                Text = Convert.ToString(i + 1),
                                                Margin = new Padding(3, 8, 3, 3),
                                                Checked = (i + 1) == CurrentChannel
                                            };
                                            rbChannel.CheckedChanged += new EventHandler(Channel_CheckedChanged);
                                            ChannelPanel.Controls.Add(rbChannel);
                                        }
                                    }));
                                }
                                // Every 160-byte frame is parsed here, whether or not the rebuild
                                // ran.
                                ParseUartBuf(buf2);
                                break;
                        }
                        // Elapsed milliseconds for handling this frame, logged at debug level.
                        long iTime3 = timeGetTime() - iTime2;
                        timeEndPeriod(1);
                        Log.Debug("Time2: " + iTime3);
                    }
                } 
            }
        }

        /// <summary>
        /// Switches the displayed channel when one of the channel radio buttons becomes checked.
        /// </summary>
        private void Channel_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            // CheckedChanged fires both for the button losing the check and for the one gaining
            // it; only the gaining one acts, so SetChannelData runs once per switch.
            if (rb.Checked)
            {
                CurrentChannel = Convert.ToInt32(rb.Text);
                SetChannelData();
            }
        }

        /// <summary>
        /// Keeps the bottom axis inside the points of the first series while the user pans, then
        /// redraws.
        /// </summary>
        private void Chart_Scroll(object sender, EventArgs e)
        {
            Axis tmpAxis = chart.Axes.Bottom;
            if (tmpAxis.Minimum < 0)
            {
                tmpAxis.Minimum = 0;
            }
            // With 50 points and Maximum 60, the maximum becomes 49, the last valid index; an
            // empty series gives -1.
            if (tmpAxis.Maximum >= chart.Series[0].Count)
            {
                tmpAxis.Maximum = chart.Series[0].Count - 1;
            }
            chart.Refresh();
        }

        /// <summary>
        /// Each series checkbox stores its series index in Tag, and toggling the box shows or hides
        /// that series.
        /// </summary>
        private void Series_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            chart.Series[Convert.ToInt32(cb.Tag)].Visible = cb.Checked;
            //设置刻度是否显示文字
            Axis verAxis = chart.Series[Convert.ToInt32(cb.Tag)].GetVertAxis;
            // The axis title is shown only while the axis still computes a label style other than
            // None.
            verAxis.Title.Visible = verAxis.CalcLabelStyle() != AxisLabelStyle.None;
        }

        /// <summary>
        /// Asks for a .csv path and hands the table to ShowWaiting with 10 and a SaveInfo carrying
        /// the path and the table; a table with no rows or no columns only shows a notice.
        /// </summary>
        private void ExportCSV(DataTable dt)
        {
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
                return;
            }
            else if (dt.Columns.Count <= 0)
            {
                MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
                return;
            }
            SaveFileDialog saveDlg = new SaveFileDialog
            {
                Filter = "Excel files (*.csv)|*.csv",
                FilterIndex = 0,
                RestoreDirectory = true,
                CreatePrompt = false,
                Title = "导出为CSV文件"
            };
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Exceptions thrown directly by ShowWaiting are logged and shown to the user;
                    // cancelling the dialog does nothing.
                    ShowWaiting(10, new SaveInfo(saveDlg.FileName, dt));
                }
                catch (Exception e)
                {
                    Log.Error(e.Message);
                    MsgBox.Show(MainParent, e.Message, "温馨提示");
                }
            }
        }

        /// <summary>
        /// While the port is closed, shows the record under the chart cursor in SecondParent, using
        /// the same field layouts per mode as UpdateValue.
        /// </summary>
        private void CursorTool_Change(object sender, CursorChangeEventArgs e)
        {
            // Records come from the data source of the first series, whatever channel it shows.
            ObservableCollection<Drone> dataList = (ObservableCollection<Drone>)chart[0].DataSource;
            // During a live session MainParent.IsOpen is true and the cursor is ignored, leaving
            // the readouts to UpdateValue.
            if (!MainParent.IsOpen)
            {
                if (dataList != null && dataList.Count > 0)
                {
                    try
                    {
                        // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5
                        // maps to record 2 and 3.5 to record 4.
                        int index = Convert.ToInt32(e.XValue);
                        // A negative index passes this test and makes the indexer throw, which the
                        // catch logs; an index past the end blanks the readouts instead.
                        if (index < dataList.Count)
                        {
                            switch (CurrentMode)
                            {
                                case 1:
                                    SecondParent.Values = new string[]
                                    {
                                        dataList[index].No.ToString(),
                                        dataList[index].Rpm.ToString(),
                                        dataList[index].Ppm.ToString(),
                                        dataList[index].Pwm.ToString(),
                                        dataList[index].Volt.ToString(),
                                        dataList[index].Input.ToString(),
                                        dataList[index].Output.ToString(),
                                        dataList[index].Mos.ToString(),
                                        dataList[index].Cap.ToString(),
                                        dataList[index].Status.ToString()+"(0X"+((int)dataList[index].Status).ToString("X4") + ")"
                                    };
                                    break;
                                case 2:
                                case 3:
                                case 5:
                                    SecondParent.Values = new string[]
                                    {
                                        dataList[index].No.ToString(),
                                        dataList[index].Rpm.ToString(),
                                        dataList[index].Pwm.ToString(),
                                        dataList[index].Input.ToString(),
                                        dataList[index].Volt.ToString(),
                                        dataList[index].Temperature.ToString(),
                                        dataList[index].Mos.ToString(),
                                        dataList[index].Cap.ToString(),
                                        dataList[index].MotorTemperature.ToString(),
                                        dataList[index].Status.ToString()+"(0X"+((int)dataList[index].Status).ToString("X4") + ")"
                                    };
                                    break;
                                case 6:
                                    SecondParent.Values = new string[]
                                    {
                                        dataList[index].No.ToString(),
                                        dataList[index].Rpm.ToString(),
                                        dataList[index].Pwm.ToString(),
                                        dataList[index].Input.ToString(),
                                        dataList[index].Volt.ToString(),
                                        dataList[index].Temperature.ToString(),
                                        dataList[index].Mos.ToString(),
                                        dataList[index].Cap.ToString(),
                                        dataList[index].MotorTemperature.ToString(),
                                        dataList[index].BrushRpm.ToString(),
                                        dataList[index].BrushPwm.ToString(),
                                        dataList[index].Status.ToString()+"(0X"+((int)dataList[index].Status).ToString("X4") + ")",
                                        dataList[index].BrushStatus
                                    };
                                    break;
                                case 4:
                                    SecondParent.Values = new string[]
                                    {
                                        dataList[index].No.ToString(),
                                        dataList[index].Rpm.ToString(),
                                        dataList[index].Pwm.ToString(),
                                        dataList[index].Input.ToString(),
                                        dataList[index].Volt.ToString(),
                                        dataList[index].EscTemperature.ToString(),
                                        dataList[index].MotorTemperature.ToString(),
                                        dataList[index].X_AS.ToString(),
                                        dataList[index].Y_AS.ToString(),
                                        dataList[index].Z_AS.ToString(),
                                        dataList[index].X_GS.ToString(),
                                        dataList[index].Y_GS.ToString(),
                                        dataList[index].Z_GS.ToString(),
                                        dataList[index].Status.ToString()+"(0X"+((int)dataList[index].Status).ToString("X4") + ")"
                                    };
                                    break;
                            }
                        }
                        else
                        {
                            // The blank arrays match each layout's length: ten for modes 2, 3 and
                            // 5, thirteen for mode 6 and fourteen for mode 4; mode 1 has no case,
                            // so its old values stay.
                            switch (CurrentMode)
                            {
                                case 2:
                                case 3:
                                case 5:
                                    SecondParent.Values = new string[]
                                    {
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                    };
                                    break;
                                case 6:
                                    SecondParent.Values = new string[]
                                    {
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                    };
                                    break;
                                case 4:
                                    SecondParent.Values = new string[]
                                    {
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                        "",
                                    };
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Ends a session: cancels the worker, stops autosave, marks SecondParent closed, returns
        /// the form, the main window and the SecondParent controls to their idle state, then turns
        /// on cursor browsing.
        /// </summary>
        private void DoClose()
        {
            // Cancellation is only requested; OnOff_DoWork notices it at its next check, so frames
            // may still be handled after this returns.
            OnOffWorker?.CancelAsync();
            AutoSave.Stop();
            AutoSave.Enabled = false;
            SecondParent.IsOpen = false;

            #region 左侧按键

            // Pan and zoom controls are re-enabled, with panning in both directions and
            // horizontal-only zoom.
            TbMove.Enabled = true;
            IbZoom.Enabled = true;
            chart.Panning.Allow = ScrollModes.Both;
            chart.Zoom.Direction = ZoomDirections.Horizontal;

            #endregion

            // The main window's connect button and this form's menu entry are enabled again.
            MainParent.TbConnectEnabled = true;
            MainParent.SetMenuEnabled(this.Name, true);

            SecondParent.LoadEnabled = true;
            SecondParent.ResetEnabled = true;
            SecondParent.SaveEnabled = true;
            // The on/off button text returns to its start label.
            SecondParent.OnOffText = "开始";
            SecondParent.CbBaudsEnabled = true;
            SecondParent.CbSerialsEnabled = true;
            // The cursor tool is switched on and CursorTool_Change attached, so the readouts now
            // follow the cursor rather than live data.
            cursorTool1.Active = true;
            cursorTool1.Change += new CursorChangeEventHandler(CursorTool_Change);
            SetChannelData();
        }

        /// <summary>
        /// Handles port state events; the argument is cast to ConnectedChangeEvent, whose IsOpen is
        /// null for data or error events, true on open and false on close.
        /// </summary>
        public void OnConnectedChange(object sender, EventArgs e)
        {
            if (Visible && IsDisposed == false)
            {
                ConnectedChangeEvent cc = (ConnectedChangeEvent)(e);
                if (cc.IsOpen == null)
                {
                    if (cc.IsError)
                    {
                        // An error closes the session first, then reports cc.Msg.
                        DoClose();
                        MsgBox.Show(MainParent, cc.Msg, "串口打开失败");
                        return;
                    }
                    else
                    {
                        // Received bytes only enter queue here; OnOff_DoWork splits them into
                        // frames on its own thread.
                        if (cc.Data != null)
                        {
                            queue.EnqueueByte(cc.Data);
                        }
                    }
                }
                else
                {
                    if (cc.IsOpen == true)
                    {
                        Log.Debug("串口工作正式开始");

                        // Each open event creates a new worker with cancellation enabled so that
                        // DoClose can stop it through CancelAsync.
                        OnOffWorker = new BackgroundWorker();
                        OnOffWorker.DoWork += new DoWorkEventHandler(OnOff_DoWork);
                        OnOffWorker.WorkerReportsProgress = false;
                        OnOffWorker.WorkerSupportsCancellation = true;
                        OnOffWorker.RunWorkerAsync();
                    }
                    else
                    {
                        // A false IsOpen runs the same cleanup as an error, without a message.
                        DoClose();
                    }
                }
            }
        }
    }
}
