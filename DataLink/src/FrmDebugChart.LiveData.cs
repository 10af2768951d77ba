/*
 * Runs the live-data side of the debug chart. When the port opens, a background worker pulls
 * framed byte packets from a shared queue and sorts them by length into acknowledgements, 16-byte
 * CAN frames and 160-byte UART frames, which go to the parsers that fill the per-channel sample
 * collections. OnConnectedChange feeds received bytes into that queue and starts or stops the
 * worker. DoClose returns the form to an offline state, where the cursor, arrow keys and scroll
 * handler browse the recorded samples. A timer tick turns DataList into a DataTable laid out by
 * CurrentMode, clears the collections and writes a CSV file on a separate worker.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using Steema.TeeChart;
using Steema.TeeChart.Tools;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System.IO;
using System.Collections.ObjectModel;
using FontAwesome.Sharp;
using log4net;

namespace DataLink
{
    public partial class FrmDebugChart : Form
    {
        /// <summary>
        /// Background loop started by OnConnectedChange; it drains every complete frame the queue
        /// reports and dispatches on frame length until DoClose calls CancelAsync. Frames of any
        /// length other than 4, 16 or 160 are dequeued and dropped.
        /// </summary>
        private void OnOff_DoWork(object sender, DoWorkEventArgs e)
        {
            // The visibility and disposal check runs once, when the worker starts; a form hidden
            // later keeps this loop running until cancellation.
            if (Visible && !IsDisposed)
            {
                // Cancellation is only checked between batches, so a batch of frames already
                // waiting is dispatched in full before the worker exits. When no complete frame is
                // queued, this outer loop just polls again.
                while (!OnOffWorker.CancellationPending)
                {
                    // FindByByte reports whether a whole frame is waiting; GetLenByByte then gives
                    // its length, which sizes the buffer and also decides the frame type below.
                    while (queue.FindByByte())
                    {
                        int len = queue.GetLenByByte();
                        byte[] buffer = new byte[len];
                        queue.DequeueByte(buffer, 0, len);
                        // Four-byte frames are handled as acknowledgements.
                        if (buffer.Length==4)//ack
                        {
                            // The prompt is shown on the UI thread through Invoke because this
                            // method runs on the worker thread; it appears only once Rec_ack was
                            // set by an earlier acknowledgement.
                            if (Rec_ack)
                            {
                                Invoke(new Action(() => {
                                    MsgBox2.Show2(MainParent, "总线速率设置成功", "温馨提示", 1500);
                                }));
                               
                            }
                            // An acknowledgement whose second byte is 2 sets Rec_ack, so later
                            // four-byte acknowledgements raise the bus-rate success prompt above;
                            // nothing in this method clears it again.
                            if(buffer[1]==2)
                                Rec_ack = true;
                            continue;
                        }
                        else if (buffer.Length == 16)
                        {
                            // Bytes 1 to 4 hold the frame identifier, least significant byte
                            // first.
                            byte[] x = new byte[4] { buffer[1], buffer[2], buffer[3], buffer[4] };
                            // Worked example: bytes 1 to 4 of 0x23, 0x01, 0x00, 0x00 give id
                            // 0x123.
                            uint id = (uint)(x[0] | (x[1] << 8) | (x[2] << 16) | ((x[3] << 24) & 0x80));
                            // An identifier that fits in 11 bits is treated as a standard frame:
                            // 0x123 & 0xFFFFF800 is 0, while 0x800 keeps bit 11 and goes to the
                            // extended branch.
                            if ((id & 0xFFFFF800) == 0x00000000)//标准帧
                            {
                                // For standard frames the first data byte, buffer[6], is stored in
                                // CompareByte before the whole frame is parsed.
                                CompareByte = buffer[6 + 0];
                                ParseCanBuf(buffer);
                            }
                            else//扩展帧
                            {
                                // Extended identifiers with bit 0x80 set are only logged and
                                // stored through their third identifier byte, without parsing;
                                // other extended frames go to ParseCanBuf. Example: id 0x880 has
                                // bit 0x80 set, id 0x800 does not.
                                if ((id & 0x00000080) == 0x00000080)
                                {
                                    // The log line carries the frame length and a hex dump of the
                                    // whole buffer.
                                    Log.Debug("Counts:" + buffer.Length + "    bits:" + Converter.ToHexString(buffer, false));
                                    CompareByte = x[2];//兼容某些没有标识的电流协议
                                }
                                else ParseCanBuf(buffer);
                            }

                        }
                        else if (buffer.Length == 160)
                        {
                            // A 160-byte frame forces mode 1 with eight channels. The rebuild runs
                            // when the mode differs or fewer than eight ids exist; since Invoke
                            // waits and the loop below adds ids 1 to 8, IdList holds at least
                            // eight entries afterwards.
                            if (CurrentMode != 1 || IdList.Count < 8)
                            {
                                // Channel and mode are set before the UI rebuild runs, so the init
                                // calls inside it already see mode 1 and channel 1.
                                CurrentChannel = 1;
                                CurrentMode = 1;
                                // Invoke blocks the worker until the chart and channel controls
                                // are rebuilt on the UI thread, so ParseUartBuf below only runs
                                // after the eight channel lists exist.
                                Invoke(new Action(() => {        
                                    // The first custom vertical axis is given a maximum of 1000
                                    // with an increment of 100 for this mode.
                                    chart.Axes.Custom[0].Maximum = 1000;
                                    chart.Axes.Custom[0].Increment = 100;
                                    DoZoom();
                                    InitSeries();
                                    InitData();
                                    InitDynamicData();
                                    InitChannelControls();
                                    InitChart();
                                    InitMember();
                                    // Each channel gets one entry appended in parallel to
                                    // CountList, IdList and DataList, so index i in every list
                                    // refers to channel i + 1.
                                    for (int i = 0; i < 8; i++)
                                    {
                                        CountList.Add(0);
                                        IdList.Add(i + 1);
                                        DataList.Add(new ObservableCollection<Drone>());
                                        // The button text is the channel number, which
                                        // Channel_CheckedChanged parses back into CurrentChannel;
                                        // channel 1 starts checked because CurrentChannel was just
                                        // set to 1.
                                        RadioButton Rb = new RadioButton() { Size = new Size(60, 25), Text = Convert.ToString(i + 1), Margin = new Padding(3, 8, 3, 3), Checked = (i + 1) == CurrentChannel };
                                        Rb.CheckedChanged += Channel_CheckedChanged;
                                        ChannelPanel.Controls.Add(Rb);
                                    }
                                }));

                            }
                            // Every 160-byte frame is parsed, whether or not a rebuild happened
                            // first.
                            ParseUartBuf(buffer);
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires for the button losing its check and for the one gaining it; acting
        /// only on the checked one switches the data once per click.
        /// </summary>
        private void Channel_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton Rb = (RadioButton)sender;
            if (Rb.Checked)
            {
                // The text must convert to an integer, as the buttons created in OnOff_DoWork
                // guarantee.
                CurrentChannel = Convert.ToInt32(Rb.Text);
                SetChannelData();
            }
        }

        /// <summary>
        /// Keeps panning inside the recorded data by clamping the bottom axis to 0 .. count - 1 of
        /// the first series.
        /// </summary>
        private void Chart_Scroll(object sender, EventArgs e)
        {
            Axis Axi = chart.Axes.Bottom;
            if (Axi.Minimum < 0)
                Axi.Minimum = 0;
            // Example: with 500 points, a scroll that leaves the maximum at 520 is pulled back to
            // 499.
            if(Axi.Maximum >= chart.Series[0].Count)
                Axi.Maximum = chart.Series[0].Count - 1;
            chart.Refresh();
        }
        private void Series_CheckedChanged(object sender, EventArgs e)
        {

            // The checkbox Tag holds the series index in a form Convert.ToInt32 accepts.
            CheckBox Cb = (CheckBox)sender;
            chart.Series[Convert.ToInt32(Cb.Tag)].Visible = Cb.Checked;
            AxisTitle AxiT = chart.Series[Convert.ToInt32(Cb.Tag)].GetVertAxis.Title;
            // The vertical axis title is shown only while that axis would draw labels, so it
            // follows the label state after the visibility change above.
            AxiT.Visible = (chart.Series[Convert.ToInt32(Cb.Tag)].GetVertAxis.CalcLabelStyle() != AxisLabelStyle.None);
        }
        /// <summary>
        /// Refuses a table without rows or columns, then asks for a .csv path and hands the file
        /// name and table to ShowWaiting as a SaveInfo.
        /// </summary>
        private void ExportCSV(DataTable dt)
        {
            if (dt.Rows.Count <= 0)
            {
                MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
                return;
            }
            if (dt.Columns.Count <= 0)
            {
                MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog
            {
                Filter = "Excel files (*.csv)|*.csv",
                FilterIndex = 0,
                RestoreDirectory = true,
                CreatePrompt = false,
                Title = "导出为CSV文件"
            };
            // Cancelling the dialog returns without saving anything.
            if (sfd.ShowDialog() != DialogResult.OK)
                return;
            // Only exceptions raised while calling ShowWaiting are caught here; they are logged
            // and shown to the user.
            try
            {
                ShowWaiting(10, new SaveInfo(sfd.FileName, dt));
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message);
                MsgBox.Show(MainParent, ex.Message, "温馨提示");
            }
        }
        /// <summary>
        /// In offline browsing, fills SecondParent.Values with the sample under the cursor. The
        /// chart's first series must be bound to an ObservableCollection&lt;Drone&gt;, otherwise
        /// the cast throws.
        /// </summary>
        private void CursorTool_Change(object sender, CursorChangeEventArgs e)
        {
            ObservableCollection<Drone> dynamicData = (ObservableCollection<Drone>)chart[0].DataSource;
            // Skipped while MainParent.IsOpen is set, and when the bound collection is null or
            // empty.
            if (!MainParent.IsOpen && dynamicData != null && dynamicData.Count > 0)
            {
                try
                {
                    // Convert.ToInt32 rounds the cursor X to the nearest index, halves going to
                    // the even number: 12.5 gives 12 and 13.5 gives 14. A negative X passes the
                    // bound check below, and the indexer's exception is caught and logged.
                    int num = Convert.ToInt32(e.XValue);
                    if (num < dynamicData.Count)
                    {
                        // Each mode has its own field order and count: 10 values for modes 1, 2, 3
                        // and 5, 13 for mode 6 and 14 for mode 4.
                        switch (CurrentMode)
                        {
                            case 1:
                                // Status is shown as its own text followed by its integer value in
                                // four hex digits, so a value of 18 ends in (0X0012).
                                SecondParent.Values = new string[] { dynamicData[num].No.ToString(), dynamicData[num].Rpm.ToString(), dynamicData[num].Ppm.ToString(), dynamicData[num].Pwm.ToString(), dynamicData[num].Volt.ToString(), dynamicData[num].Input.ToString(), dynamicData[num].Output.ToString(), dynamicData[num].Mos.ToString(), dynamicData[num].Cap.ToString(), dynamicData[num].Status.ToString() + "(0X" + ((int)dynamicData[num].Status).ToString("X4") + ")" };
                                break;
                            case 2:
                            case 3:
                            case 5:
                                SecondParent.Values = new string[] { dynamicData[num].No.ToString(), dynamicData[num].Rpm.ToString(), dynamicData[num].Pwm.ToString(), dynamicData[num].Input.ToString(), dynamicData[num].Volt.ToString(), dynamicData[num].Temperature.ToString(), dynamicData[num].Mos.ToString(), dynamicData[num].Cap.ToString(), dynamicData[num].MotorTemperature.ToString(), dynamicData[num].Status.ToString() + "(0X" + ((int)dynamicData[num].Status).ToString("X4") + ")" };
                                break;
                            case 6:
                                // Mode 6 adds the brushed-motor speed, throttle and status;
                                // BrushStatus goes into the array as it is.
                                SecondParent.Values = new string[] { dynamicData[num].No.ToString(), dynamicData[num].Rpm.ToString(), dynamicData[num].Pwm.ToString(), dynamicData[num].Input.ToString(), dynamicData[num].Volt.ToString(), dynamicData[num].Temperature.ToString(), dynamicData[num].Mos.ToString(), dynamicData[num].Cap.ToString(), dynamicData[num].MotorTemperature.ToString(), dynamicData[num].BrushRpm.ToString(), dynamicData[num].BrushPwm.ToString(), dynamicData[num].Status.ToString() + "(0X" + ((int)dynamicData[num].Status).ToString("X4") + ")", dynamicData[num].BrushStatus };
                                break;
                            case 4:
                                // Mode 4 shows EscTemperature in place of Mos and Cap, plus
                                // acceleration and angular-rate values for three axes.
                                SecondParent.Values = new string[] { dynamicData[num].No.ToString(), dynamicData[num].Rpm.ToString(), dynamicData[num].Pwm.ToString(), dynamicData[num].Input.ToString(), dynamicData[num].Volt.ToString(), dynamicData[num].EscTemperature.ToString(), dynamicData[num].MotorTemperature.ToString(), dynamicData[num].X_AS.ToString(), dynamicData[num].Y_AS.ToString(), dynamicData[num].Z_AS.ToString(), dynamicData[num].X_GS.ToString(), dynamicData[num].Y_GS.ToString(), dynamicData[num].Z_GS.ToString(), dynamicData[num].Status.ToString() + "(0X" + ((int)dynamicData[num].Status).ToString("X4") + ")" };
                                break;
                        }
                    }
                    else//清空
                        switch (CurrentMode)
                        {
                            // Past the last sample the readout is blanked with as many empty
                            // strings as that mode shows; mode 1 has no case here, so its last
                            // values stay on screen.
                            case 2:
                            case 3:
                            case 5:
                                SecondParent.Values = new string[] { "", "", "", "", "", "", "", "", "", "" };
                                break;
                            case 6:
                                SecondParent.Values = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };
                                break;
                            case 4:
                                SecondParent.Values = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
                                break;
                        }
                }
                catch (Exception ex)
                {
                    // Any exception while building the readout is logged and the readout keeps its
                    // previous values.
                    Log.Error(ex.Message);
                }
            }
        }
        /// <summary>
        /// Handles connection notifications: IsOpen null means a data or error event, true means
        /// the port just opened, false means it closed. The argument must be a
        /// ConnectedChangeEvent, otherwise the cast throws.
        /// </summary>
        public void OnConnectedChange(object sender, EventArgs e)
        {
            if (Visible && !IsDisposed)
            {
                ConnectedChangeEvent ConnectedChangeEvent = (ConnectedChangeEvent)e;
                if (!ConnectedChangeEvent.IsOpen.HasValue)
                {
                    if (ConnectedChangeEvent.IsError)
                    {
                        // On an error the form is put offline first, so the worker and auto-save
                        // stop before the failure message appears.
                        DoClose();
                        MsgBox.Show(MainParent, ConnectedChangeEvent.Msg, "串口打开失败");
                    }
                    else
                    {
                        // Received bytes are appended to the queue that OnOff_DoWork drains; a
                        // null payload is ignored.
                        if (ConnectedChangeEvent.Data != null)
                        {
                            queue.EnqueueByte(ConnectedChangeEvent.Data);
                        }
                    }
                }
                else
                {
                    if (ConnectedChangeEvent.IsOpen.Value)
                    {
                        Log.Debug("串口工作正式开始");
                        // IsConnected is set before the worker starts; BtnLoadSet_Click reads it
                        // to enable writing.
                        IsConnected = true;
                        RbClose.Checked = true;
                        Throttle.Value = Throttle.Minimum;
                        //发送总线速度
                        BaudChangeEvent.Invoke(this, new ParameterChangeEvent { Baud = Convert.ToByte(CbBaud.SelectedIndex), Type = 1, NeedBusy = true });
                        // A fresh worker is created on each open, with cancellation enabled so
                        // DoClose can stop it and progress reporting off because the loop reports
                        // none.
                        OnOffWorker = new BackgroundWorker();
                        OnOffWorker.DoWork += new DoWorkEventHandler(OnOff_DoWork);
                        OnOffWorker.WorkerReportsProgress = false;
                        OnOffWorker.WorkerSupportsCancellation = true;
                        OnOffWorker.RunWorkerAsync();
                    }
                    else
                        DoClose();
                }
            }
        }
        /// <summary>
        /// Puts the form into offline mode: stops the live worker and auto-save, re-enables
        /// browsing tools and the parent forms' connection controls, and rebinds the chart to the
        /// current channel.
        /// </summary>
        private void DoClose()
        {
            if (OnOffWorker != null)
            {
                // CancelAsync only sets CancellationPending; the worker exits at its next
                // outer-loop check, so queued frames may still be processed briefly after this
                // call.
                OnOffWorker.CancelAsync();
            }
            // With the timer stopped, no further auto-save files are written until it is started
            // again.
            AutoSave.Stop();
            AutoSave.Enabled = false;
            SecondParent.IsOpen = false;
            TbMove.Enabled = true;
            IbZoom.Enabled = true;
            // Panning on both axes and horizontal zoom are restored for browsing recorded data.
            chart.Panning.Allow = ScrollModes.Both;
            chart.Zoom.Direction = ZoomDirections.Horizontal;
            if (!RbClose.Checked)
                RbClose.Checked = true;
            Throttle.Value = Throttle.Minimum;
            Throttle.Enabled = false;
            IsConnected = false;

            // The parent forms get their connect, menu, load, reset, save and port-selection
            // controls back, and the start button text is reset.
            MainParent.TbConnectEnabled = true;
            MainParent.SetMenuEnabled(Name, true);
            SecondParent.LoadEnabled = true;
            SecondParent.ResetEnabled = true;
            SecondParent.SaveEnabled = true;
            SecondParent.OnOffText = "开始";
            SecondParent.CbBaudsEnabled = true;
            SecondParent.CbSerialsEnabled = true;
            // The cursor readout is turned on here; CursorTool_Change itself also returns while
            // MainParent.IsOpen is set.
            cursorTool1.Active = true;
            cursorTool1.Change += CursorTool_Change;
            // SetChannelData runs last, after every connection flag has been reset.
            SetChannelData();
        }
        /// <summary>
        /// Builds one wide table from all channels and writes it to a new CSV file. Columns come in
        /// groups named by channel id plus a field label, only for channels holding samples, and
        /// the field set depends on CurrentMode; an unhandled mode leaves the table empty.
        /// </summary>
        private void AutoSave_Tick(object sender, EventArgs e)
        {
            Log.Debug("开始自动保存");
            // This local table hides the dt field that BtnLoadSet_Click fills.
            DataTable dt = new DataTable();
            switch (CurrentMode)
            {
                case 1:
                    // Rows are shared across channels by sample index: row i holds sample i of
                    // every channel. Example: channel 1 with 3 samples adds rows 0 to 2; channel 2
                    // with 5 samples fills those and adds rows 3 and 4, where channel 1's cells
                    // stay empty.
                    if (DataList.Count > 0)
                        for (int id = 0; id < DataList.Count; id++)
                        {
                            if (DataList[id].Count > 0)
                            {
                                // Column names carry the IdList prefix, such as "1-包号" and "2-包号";
                                // a repeated id would make Columns.Add throw a duplicate-name
                                // exception.
                                dt.Columns.Add(IdList[id] + "-包号");
                                dt.Columns.Add(IdList[id] + "-转速");
                                dt.Columns.Add(IdList[id] + "-输入油门");
                                dt.Columns.Add(IdList[id] + "-输出油门");
                                dt.Columns.Add(IdList[id] + "-电压");
                                dt.Columns.Add(IdList[id] + "-输入电流");
                                dt.Columns.Add(IdList[id] + "-输出电流");
                                dt.Columns.Add(IdList[id] + "-电调温度");
                                dt.Columns.Add(IdList[id] + "-电容温度");
                                dt.Columns.Add(IdList[id] + "-电调状态");
                                for (int index = 0; index < DataList[id].Count; index++)
                                {
                                    // A row is created only when this channel reaches past the
                                    // rows added by earlier channels; otherwise the existing row
                                    // at that index is filled.
                                    if (dt.Rows.Count <= index)
                                    {
                                        DataRow newRow = dt.NewRow();
                                        // Mode 1 writes Bale into the packet-number column and
                                        // puts Ppm and Pwm into the input and output throttle
                                        // columns.
                                        newRow[IdList[id] + "-包号"] = DataList[id][index].Bale; newRow[IdList[id] + "-转速"] = DataList[id][index].Rpm; newRow[IdList[id] + "-输入油门"] = DataList[id][index].Ppm;
                                        newRow[IdList[id] + "-输出油门"] = DataList[id][index].Pwm; newRow[IdList[id] + "-电压"] = DataList[id][index].Volt; newRow[IdList[id] + "-输入电流"] = DataList[id][index].Input; newRow[IdList[id] + "-输出电流"] = DataList[id][index].Output;
                                        newRow[IdList[id] + "-电调温度"] = DataList[id][index].Mos; newRow[IdList[id] + "-电容温度"] = DataList[id][index].Cap; newRow[IdList[id] + "-电调状态"] = DataList[id][index].Status;
                                        dt.Rows.Add(newRow);
                                    }
                                    else
                                    {
                                        dt.Rows[index][IdList[id] + "-包号"] = DataList[id][index].Bale; dt.Rows[index][IdList[id] + "-转速"] = DataList[id][index].Rpm; dt.Rows[index][IdList[id] + "-输入油门"] = DataList[id][index].Ppm;
                                        dt.Rows[index][IdList[id] + "-输出油门"] = DataList[id][index].Pwm; dt.Rows[index][IdList[id] + "-电压"] = DataList[id][index].Volt; dt.Rows[index][IdList[id] + "-输入电流"] = DataList[id][index].Input; dt.Rows[index][IdList[id] + "-输出电流"] = DataList[id][index].Output;
                                        dt.Rows[index][IdList[id] + "-电调温度"] = DataList[id][index].Mos; dt.Rows[index][IdList[id] + "-电容温度"] = DataList[id][index].Cap; dt.Rows[index][IdList[id] + "-电调状态"] = DataList[id][index].Status;
                                    }
                                }
                            }
                        }
                    break;
                case 2:
                case 3:
                case 5:
                    if (DataList.Count > 0)
                        for (int id = 0; id < DataList.Count; id++)
                        {
                            if (DataList[id].Count > 0)
                            {
                                dt.Columns.Add(IdList[id] + "-包号");
                                dt.Columns.Add(IdList[id] + "-转速");
                                dt.Columns.Add(IdList[id] + "-油门");
                                dt.Columns.Add(IdList[id] + "-电流");
                                dt.Columns.Add(IdList[id] + "-电压");
                                dt.Columns.Add(IdList[id] + "-温度");
                                dt.Columns.Add(IdList[id] + "-电调温度");
                                dt.Columns.Add(IdList[id] + "-电容温度");
                                dt.Columns.Add(IdList[id] + "-电机温度");
                                dt.Columns.Add(IdList[id] + "-电调状态");
                                for (int index = 0; index < DataList[id].Count; index++)
                                {
                                    if (dt.Rows.Count <= index)
                                    {
                                        DataRow newRow = dt.NewRow();
                                        // Modes 2, 3 and 5 write Pwm as the single throttle column
                                        // and Input as the single current column, and add
                                        // Temperature and MotorTemperature.
                                        newRow[IdList[id] + "-包号"] = DataList[id][index].Bale; newRow[IdList[id] + "-转速"] = DataList[id][index].Rpm; newRow[IdList[id] + "-油门"] = DataList[id][index].Pwm;
                                        newRow[IdList[id] + "-电流"] = DataList[id][index].Input; newRow[IdList[id] + "-电压"] = DataList[id][index].Volt; newRow[IdList[id] + "-温度"] = DataList[id][index].Temperature;
                                        newRow[IdList[id] + "-电调温度"] = DataList[id][index].Mos; newRow[IdList[id] + "-电容温度"] = DataList[id][index].Cap;
                                        newRow[IdList[id] + "-电机温度"] = DataList[id][index].MotorTemperature; newRow[IdList[id] + "-电调状态"] = DataList[id][index].Status;
                                        dt.Rows.Add(newRow);
                                    }
                                    else
                                    {
                                        dt.Rows[index][IdList[id] + "-包号"] = DataList[id][index].Bale; dt.Rows[index][IdList[id] + "-转速"] = DataList[id][index].Rpm; dt.Rows[index][IdList[id] + "-油门"] = DataList[id][index].Pwm;
                                        dt.Rows[index][IdList[id] + "-电流"] = DataList[id][index].Input; dt.Rows[index][IdList[id] + "-电压"] = DataList[id][index].Volt; dt.Rows[index][IdList[id] + "-温度"] = DataList[id][index].Temperature;
                                        dt.Rows[index][IdList[id] + "-电调温度"] = DataList[id][index].Mos; dt.Rows[index][IdList[id] + "-电容温度"] = DataList[id][index].Cap;
                                        dt.Rows[index][IdList[id] + "-电机温度"] = DataList[id][index].MotorTemperature; dt.Rows[index][IdList[id] + "-电调状态"] = DataList[id][index].Status;
                                    }
                                }
                            }
                        }
                    break;
                case 6:
                    if (DataList.Count > 0)
                        for (int id = 0; id < DataList.Count; id++)
                        {
                            if (DataList[id].Count > 0)
                            {
                                dt.Columns.Add(IdList[id] + "-包号");
                                dt.Columns.Add(IdList[id] + "-转速");
                                dt.Columns.Add(IdList[id] + "-油门");
                                dt.Columns.Add(IdList[id] + "-电流");
                                dt.Columns.Add(IdList[id] + "-电压");
                                dt.Columns.Add(IdList[id] + "-温度");
                                dt.Columns.Add(IdList[id] + "-电调温度");
                                dt.Columns.Add(IdList[id] + "-电容温度");
                                dt.Columns.Add(IdList[id] + "-电机温度");
                                dt.Columns.Add(IdList[id] + "-有刷转速");
                                dt.Columns.Add(IdList[id] + "-有刷油门");
                                dt.Columns.Add(IdList[id] + "-电调状态");
                                dt.Columns.Add(IdList[id] + "-有刷状态");
                                for (int index = 0; index < DataList[id].Count; index++)
                                {
                                    if (dt.Rows.Count <= index)
                                    {
                                        DataRow newRow = dt.NewRow();
                                        // Mode 6 uses the mode 2 layout extended with
                                        // brushed-motor speed, throttle and status columns.
                                        newRow[IdList[id] + "-包号"] = DataList[id][index].Bale; newRow[IdList[id] + "-转速"] = DataList[id][index].Rpm; newRow[IdList[id] + "-油门"] = DataList[id][index].Pwm;
                                        newRow[IdList[id] + "-电流"] = DataList[id][index].Input; newRow[IdList[id] + "-电压"] = DataList[id][index].Volt; newRow[IdList[id] + "-温度"] = DataList[id][index].Temperature;
                                        newRow[IdList[id] + "-电调温度"] = DataList[id][index].Mos; newRow[IdList[id] + "-电容温度"] = DataList[id][index].Cap; newRow[IdList[id] + "-电机温度"] = DataList[id][index].MotorTemperature;
                                        newRow[IdList[id] + "-有刷转速"] = DataList[id][index].BrushRpm; newRow[IdList[id] + "-有刷油门"] = DataList[id][index].BrushPwm; newRow[IdList[id] + "-电调状态"] = DataList[id][index].Status; newRow[IdList[id] + "-有刷状态"] = DataList[id][index].BrushStatus;
                                        dt.Rows.Add(newRow);
                                    }
                                    else
                                    {
                                        dt.Rows[index][IdList[id] + "-包号"] = DataList[id][index].Bale; dt.Rows[index][IdList[id] + "-转速"] = DataList[id][index].Rpm; dt.Rows[index][IdList[id] + "-油门"] = DataList[id][index].Pwm;
                                        dt.Rows[index][IdList[id] + "-电流"] = DataList[id][index].Input; dt.Rows[index][IdList[id] + "-电压"] = DataList[id][index].Volt; dt.Rows[index][IdList[id] + "-温度"] = DataList[id][index].Temperature;
                                        dt.Rows[index][IdList[id] + "-电调温度"] = DataList[id][index].Mos; dt.Rows[index][IdList[id] + "-电容温度"] = DataList[id][index].Cap; dt.Rows[index][IdList[id] + "-电机温度"] = DataList[id][index].MotorTemperature;
                                        dt.Rows[index][IdList[id] + "-有刷转速"] = DataList[id][index].BrushRpm; dt.Rows[index][IdList[id] + "-有刷油门"] = DataList[id][index].BrushPwm; dt.Rows[index][IdList[id] + "-电调状态"] = DataList[id][index].Status; dt.Rows[index][IdList[id] + "-有刷状态"] = DataList[id][index].BrushStatus;
                                    }
                                }
                            }
                        }
                    break;
                case 4:
                    if (DataList.Count > 0)
                        for (int id = 0; id < DataList.Count; id++)
                        {
                            if (DataList[id].Count > 0)
                            {
                                dt.Columns.Add(IdList[id] + "-包号");
                                dt.Columns.Add(IdList[id] + "-转速");
                                dt.Columns.Add(IdList[id] + "-油门");
                                dt.Columns.Add(IdList[id] + "-电流");
                                dt.Columns.Add(IdList[id] + "-电压");
                                dt.Columns.Add(IdList[id] + "-电调温度");
                                dt.Columns.Add(IdList[id] + "-电机温度");
                                dt.Columns.Add(IdList[id] + "-X轴加速度");
                                dt.Columns.Add(IdList[id] + "-Y轴加速度");
                                dt.Columns.Add(IdList[id] + "-Z轴加速度");
                                dt.Columns.Add(IdList[id] + "-X轴角速度");
                                dt.Columns.Add(IdList[id] + "-Y轴角速度");
                                dt.Columns.Add(IdList[id] + "-Z轴角速度");
                                dt.Columns.Add(IdList[id] + "-电调状态");
                                for (int index = 0; index < DataList[id].Count; index++)
                                {
                                    if (dt.Rows.Count <= index)
                                    {
                                        DataRow newRow = dt.NewRow();
                                        newRow[IdList[id] + "-包号"] = DataList[id][index].Bale; newRow[IdList[id] + "-转速"] = DataList[id][index].Rpm; newRow[IdList[id] + "-油门"] = DataList[id][index].Pwm;
                                        newRow[IdList[id] + "-电流"] = DataList[id][index].Input; newRow[IdList[id] + "-电压"] = DataList[id][index].Volt;
                                        // Mode 4 puts EscTemperature under the ESC temperature
                                        // column, where other modes use Mos, and adds acceleration
                                        // and angular-rate columns for three axes.
                                        newRow[IdList[id] + "-电调温度"] = DataList[id][index].EscTemperature; newRow[IdList[id] + "-电机温度"] = DataList[id][index].MotorTemperature;
                                        newRow[IdList[id] + "-X轴加速度"] = DataList[id][index].X_AS; newRow[IdList[id] + "-Y轴加速度"] = DataList[id][index].Y_AS; newRow[IdList[id] + "-Z轴加速度"] = DataList[id][index].Z_AS;
                                        newRow[IdList[id] + "-X轴角速度"] = DataList[id][index].X_GS; newRow[IdList[id] + "-Y轴角速度"] = DataList[id][index].Y_GS; newRow[IdList[id] + "-Z轴角速度"] = DataList[id][index].Z_GS; newRow[IdList[id] + "-电调状态"] = DataList[id][index].Status;
                                        dt.Rows.Add(newRow);
                                    }
                                    else
                                    {
                                        dt.Rows[index][IdList[id] + "-包号"] = DataList[id][index].Bale; dt.Rows[index][IdList[id] + "-转速"] = DataList[id][index].Rpm; dt.Rows[index][IdList[id] + "-油门"] = DataList[id][index].Pwm;
                                        dt.Rows[index][IdList[id] + "-电流"] = DataList[id][index].Input; dt.Rows[index][IdList[id] + "-电压"] = DataList[id][index].Volt;
                                        dt.Rows[index][IdList[id] + "-电调温度"] = DataList[id][index].EscTemperature; dt.Rows[index][IdList[id] + "-电机温度"] = DataList[id][index].MotorTemperature;
                                        dt.Rows[index][IdList[id] + "-X轴加速度"] = DataList[id][index].X_AS; dt.Rows[index][IdList[id] + "-Y轴加速度"] = DataList[id][index].Y_AS; dt.Rows[index][IdList[id] + "-Z轴加速度"] = DataList[id][index].Z_AS;
                                        dt.Rows[index][IdList[id] + "-X轴角速度"] = DataList[id][index].X_GS; dt.Rows[index][IdList[id] + "-Y轴角速度"] = DataList[id][index].Y_GS; dt.Rows[index][IdList[id] + "-Z轴角速度"] = DataList[id][index].Z_GS; dt.Rows[index][IdList[id] + "-电调状态"] = DataList[id][index].Status;
                                    }
                                }
                            }
                        }
                    break;
            }
            // With no samples the tick ends here and DataList is left untouched.
            if (dt.Rows.Count <= 0)
            {
                Log.Debug("自动保存 没有数据可供导出！");
                return;
            }
            if (dt.Columns.Count <= 0)
            {
                Log.Debug("自动保存 没有数据可供导出！");
                return;
            }
            // The collections are cleared once the table is built, so each auto-save file holds
            // only samples gathered after the previous file's table was built.
            foreach (ObservableCollection<Drone> item in DataList)
                item.Clear();
            // Files go into an AutoSave folder under the application base directory, which is
            // created on first use.
            string Path = AppDomain.CurrentDomain.BaseDirectory + "AutoSave\\";
            if (!Directory.Exists(Path))
                Directory.CreateDirectory(Path);
            // The file name is the local time down to milliseconds in yyyyMMddhhmmssfff form,
            // where hh is the 12-hour hour.
            string FilePath = Path + DateTime.Now.ToString("yyyyMMddhhmmssfff") + ".csv";
            // The write runs on its own worker with the SaveInfo as argument, so the timer tick
            // returns without waiting on the disk.
            BackgroundWorker SaveWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            SaveWorker.DoWork += new DoWorkEventHandler(FileUtils.SaveToExcel);
            SaveWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(AutoSave_RunWorkerCompleted);
            SaveWorker.RunWorkerAsync(new SaveInfo(FilePath, dt));

        }
        /// <summary>
        /// Runs when the save worker finishes; an exception thrown inside FileUtils.SaveToExcel
        /// arrives as e.Error and is both logged and shown.
        /// </summary>
        private void AutoSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Log.Error(e.Error.Message);
                MsgBox.Show(MainParent, e.Error.Message, "温馨提示");
                return;
            }
            Log.Debug("自动保存成功");
        }
        /// <summary>
        /// 方向键移动
        /// </summary>
        private void TbMove_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow keys page the offline chart by 100 points; each direction needs a closed
            // connection and a non-empty DynamicData.
            if (e.KeyCode == Keys.Left)
            {
                if (!MainParent.IsOpen && DynamicData != null && DynamicData.Count > 0)
                {
                    // Example: a minimum of 50 would drop to -50, so the window snaps to 0 .. 100;
                    // a minimum of 300 instead scrolls the window down by 100.
                    if (chart.Axes.Bottom.Minimum - 100 < 0)
                    {
                        chart.Axes.Bottom.Minimum = 0;
                        chart.Axes.Bottom.Maximum = 100;
                    }
                    else
                        chart.Axes.Bottom.Scroll(-100, false);
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (!MainParent.IsOpen && DynamicData != null && DynamicData.Count > 0)
                {
                    // Example: with 1000 points and a maximum of 950, 1050 exceeds the count, so
                    // the window snaps to 900 .. 1000; with fewer than 100 points the snapped
                    // minimum is negative.
                    if (chart.Axes.Bottom.Maximum + 100 > DynamicData.Count)
                    {
                        chart.Axes.Bottom.Minimum = DynamicData.Count - 100;
                        chart.Axes.Bottom.Maximum = DynamicData.Count;
                    }
                    else
                        chart.Axes.Bottom.Scroll(100, false);
                    e.Handled = true;
                }
            }
            else
                e.Handled = false;
        }
        /// <summary>
        /// Gives the sample count of the first channel only, or 0 before any channel exists; other
        /// channels may hold different counts.
        /// </summary>
        public int DataCount()
        {
            return DataList.Count > 0 ? DataList[0].Count : 0;
        }
        private void FrmDebugChart_VisibleChanged(object sender, EventArgs e)
        {
            // ShowReal runs each time the form becomes visible, not when it is hidden.
            if (Visible) ShowReal();
        }

        /// <summary>
        /// 打开配置文件
        /// </summary>
        private void BtnLoadSet_Click(object sender, EventArgs e)
        {
            // The hex list is cleared and the write button disabled before the dialog opens, so
            // cancelling leaves both in that reset state.
            HexLists.Clear();
            BtnWriteSet.Enabled = false;
            OpenFileDialog ofd = new OpenFileDialog
            {
                Filter = "Excel files (*.xls, *.xlsx)|*.xls;*.xlsx",
                Multiselect = false,
                FilterIndex = 0,
                RestoreDirectory = true,
                Title = "载入配置文件"
            };
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The workbook is read through NPOIHelper into the ds field, and the stream is
                    // closed once the import returns.
                    FileStream stream = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read);
                    ds = NPOIHelper.ImportExceltoDs(stream);
                    stream.Close();
                    // A file counts as loaded only when its first sheet yields at least one row.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // The sheet list is rebuilt from the file's sheet names: one radio button
                        // per sheet, its index in Tag, the first one checked.
                        SettingsList.Controls.Clear();
                        ArrayList arrayList = NPOIHelper.GetSheetName(ofd.FileName);
                        for (int i = 0; i < arrayList.Count; i++)
                        {
                            RadioButton rb = new RadioButton { Text = arrayList[i].ToString(), Checked = i == 0, AutoSize = true, Tag = i };
                            rb.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
                            SettingsList.Controls.Add(rb);
                        }
                        // The dt field keeps a copy of the first sheet's table, separate from the
                        // DataSet it came from.
                        dt = ds.Tables[0].Copy();
                        // Writing is enabled only while a connection is open.
                        SetEnabled(BtnWriteSet, (ds != null) && IsConnected);
                    }
                    else
                    {
                        MsgBox.Show(MainParent, "载入的配置文件中没有找到数据记录", "温馨提示");
                    }

                }
                catch (Exception ex)
                {
                    Log.Error(ex.Message);
                    // Every failure, whatever its cause, is shown with the same file-in-use
                    // message; the actual exception text goes only to the log.
                    MsgBox.Show(MainParent, "文件正在使用中，无法打开", "温馨提示");
                }
            }
        }
    }
}
