/*
 * Handlers and setup routines for the debug chart form. One job is batch-writing parameter frames.
 * Rows from the selected DataTable become 16-byte frames, and a worker thread under a ProgressBox
 * sends each enabled frame through CanEvent. It then polls CompareByte until the reply matches or
 * 1200 ms pass, and reports the outcome on the UI thread. The other job is rebuilding the form for
 * CurrentMode: the mode radio buttons call InitChart, InitTh, InitMember and ShowReal in that
 * order. InitMember creates one checkbox per chart series, so it must follow InitChart. Each Init
 * method re-enters itself through Invoke when called off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Steema.TeeChart;
using Steema.TeeChart.Styles;

namespace DataLink
{
  public partial class FrmDebugChart : Form
  {

    /// <summary>
    /// Builds frames from the selected table and writes them in the background. IsSetting stays
    /// true and the button stays disabled until the final message box is shown, or until the
    /// empty-table early return.
    /// </summary>
    private void BtnWriteSet_Click(object sender, EventArgs e)
    {
      this.BtnWriteSet.Enabled = false;
      this.IsSetting = true;
      Thread.Sleep(20);
      // A null or empty table means nothing to write, so the busy state is undone at once.
      if (this.dt == null || this.dt.Rows.Count <= 0)
      {
        this.IsSetting = false;
        this.BtnWriteSet.Enabled = true;
        return;
      }
      this.HexLists = new List<CanParameter>();
      // Takes only rows with a non-empty HEX cell and groups them on the three columns, so
      // identical rows collapse into one entry. Each cell is read as a string.
      var rows = this.dt.Select("HEX<>''").AsEnumerable<DataRow>()
        .GroupBy(t => new { No = t.Field<string>("序号"), Hex = t.Field<string>("HEX"), IsEnabled = t.Field<string>("使能") })
        .Select(m => new { m.Key.No, m.Key.Hex, m.Key.IsEnabled })
        .ToList();
      foreach (var row in rows)
      {
        byte[] toHexByte = Converter.ToHexByte(row.Hex);
        // The payload goes into bytes 1 to 13, so at most 13 bytes fit. A 5-byte payload fills
        // bytes 1 to 5 and leaves bytes 6 to 13 as zero. The CRC then covers bytes 0 to 13, and
        // two fixed bytes frame the result.
        if (toHexByte.Length < 14)
        {
          byte[] source = new byte[16];
          source[0] = (byte) 241;
          Array.Copy(toHexByte, 0, source, 1, toHexByte.Length);
          source[14] = CRC.CountCRC(source.Take<byte>(14).ToArray<byte>());
          source[15] = (byte) 239;
          // The enable cell is parsed as an integer, so "0" gives false and any other number gives
          // true. A non-numeric No or enable cell throws here.
          this.HexLists.Add(new CanParameter(Convert.ToInt32(row.No), source, Convert.ToBoolean(Convert.ToInt32(row.IsEnabled))));
        }
        else
        {
          // Payloads of 14 bytes or more are only logged. They get no entry in HexLists, so they
          // have no progress step and no result.
          FrmDebugChart.Log.Debug("长度超出范围 Counts:" + toHexByte.Length.ToString() + "    bits:" + Converter.ToHexString(toHexByte, false));
        }
      }
      // All sending and waiting runs on a new thread inside ProgressBox.Show. The UI state is
      // restored later through Invoke.
      new Thread(() => ProgressBox.Show(this.MainParent, () =>
      {
        ProgressBox.UpdateMax(this.HexLists.Count);
        // results is indexed in parallel with HexLists. An entry stays false unless its reply
        // matched or the entry is disabled.
        bool[] results = new bool[this.HexLists.Count];
        for (int index = 0; index < this.HexLists.Count; ++index)
        {
          if (this.HexLists[index].IsEnabled)
          {
            // Type 1 marks a parameter write; the frame is passed whole to the CanEvent
            // subscribers.
            this.CanEvent(this, new CanChangeEvent()
            {
              Type = 1,
              Bytes = this.HexLists[index].Hex
            });
            // Requests 1 ms timer resolution, so the millisecond readings from timeGetTime are
            // fine enough for the 1200 ms window.
            FrmDebugChart.timeBeginPeriod(1);
            uint start = FrmDebugChart.timeGetTime();
            uint timeout = 1200;
            bool matched = false;
            // The unsigned subtraction keeps the elapsed time correct even if the 32-bit
            // millisecond counter wraps between the two readings.
            while (FrmDebugChart.timeGetTime() - start < timeout)
            {
              Tools.DoEvent();
              // matched is tested at the top of the loop, so a match found in one pass ends the
              // wait on the next pass.
              if (matched)
                break;
              // CompareByte is read again on every pass, so a change made elsewhere while waiting
              // is picked up. In modes without a case here, such as 1, nothing matches and every
              // enabled entry fails after the full timeout.
              switch (this.CurrentMode)
              {
                case 2:
                case 3:
                case 5:
                case 6:
                  // Frame byte 3 is the third payload byte, because byte 0 is the fixed header.
                  if (this.CompareByte == this.HexLists[index].Hex[3])
                    results[index] = matched = true;
                  break;
                case 4:
                  // Only when bit 2 of frame byte 2 is set is a reply compared. For example, with
                  // Hex[2] = 0x05 and CompareByte = 0x8A, 0x0A is compared with Hex[6]. Without
                  // that bit, the entry counts as written at once.
                  if ((this.HexLists[index].Hex[2] & 4) != 0)
                  {
                    if ((this.CompareByte & 127) == this.HexLists[index].Hex[6])
                      results[index] = matched = true;
                  }
                  else
                    results[index] = matched = true;
                  break;
              }
            }
            // One progress step per enabled entry, reporting success or failure by its No.
            ProgressBox.UpdateProgress(1, "设置第" + this.HexLists[index].No.ToString() + "条参数" + (results[index] ? "成功" : "失败"));
          }
          else
            results[index] = true;
          // The 50 ms pause follows every entry, enabled or not.
          Thread.Sleep(50);
        }
        bool allOk = true;
        string tips = "第";
        int failed = 0;
        // Collects the numbers of the failed entries. With failures at No 3 and 7, tips grows from
        // "第" to "第3" and then "第3,7", and the suffix is added afterwards.
        for (int index = 0; index < results.Length; ++index)
        {
          if (!results[index])
          {
            allOk = false;
            ++failed;
            tips = tips + (failed == 1 ? "" : ",") + Convert.ToString(this.HexLists[index].No);
          }
        }
        // If HexLists ended up empty, results is empty, so allOk stays true and the success text
        // is shown.
        if (allOk)
        {
          tips = "全部写入成功";
          // UI state may only be touched on the form's thread, hence the Invoke from the worker.
          this.Invoke(new Action(() =>
          {
            this.IsSetting = false;
            this.BtnWriteSet.Enabled = true;
            MsgBox2.Show2((IWin32Window) this.MainParent, "批量设置参数 " + tips, "温馨提示", 500);
          }));
        }
        else
        {
          // The comparison uses results.Length, which includes disabled entries, so they never
          // count toward the total failure case.
          if (failed == results.Length)
            tips = "全部写入失败";
          else
            tips += "条写入不成功";
          this.Invoke(new Action(() =>
          {
            this.IsSetting = false;
            this.BtnWriteSet.Enabled = true;
            MsgBox.Show((IWin32Window) this.MainParent, "批量设置参数 " + tips, "温馨提示");
          }));
        }
      }, "正在设置参数...")).Start();
    }

    /// <summary>
    /// The radio button's Tag holds the index of the DataSet table it selects.
    /// </summary>
    private void RadioButton_CheckedChanged(object sender, EventArgs e)
    {
      RadioButton radioButton = (RadioButton) sender;
      // CheckedChanged also fires when a button is cleared; only the newly checked button acts.
      if (!radioButton.Checked)
        return;
      if (this.ds != null)
      {
        if (this.ds.Tables.Count > 0 && this.ds.Tables[Convert.ToInt32(radioButton.Tag)].Rows.Count > 0)
        {
          // A copy is used, so later edits to dt do not alter the table held in ds.
          this.dt = this.ds.Tables[Convert.ToInt32(radioButton.Tag)].Copy();
          return;
        }
        // A table without rows clears dt, which BtnWriteSet_Click then treats as nothing to write.
        // When ds is null, dt is left as it was.
        this.dt = (DataTable) null;
      }
    }

    private void CbBaud_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!this.IsConnected)
        return;
      // The combo box's index, not its text, is sent as the baud byte. Nothing is raised while
      // disconnected.
      this.BaudChangeEvent(this, new ParameterChangeEvent()
      {
        Baud = Convert.ToByte(this.CbBaud.SelectedIndex),
        Type = 1,
        NeedBusy = true
      });
    }

    /// <summary>
    /// Rebuilds all custom axes and series for CurrentMode between ChartBeginUpdate and
    /// ChartEndUpdate. The order in which axes and series are added matters: InitAxes reaches axes
    /// by position in Axes.Custom, and InitMember makes one checkbox per series index. Modes 1, 2,
    /// 3 and 5 get 9 series, mode 6 gets 11 and mode 4 gets 13. Any other mode leaves the chart
    /// empty.
    /// </summary>
    private void InitChart()
    {
      if (this.InvokeRequired)
        this.Invoke(new FrmDebugChart.Dele_InitChart(this.InitChart));
      else
      {
        this.ChartBeginUpdate();
        this.chart.Axes.Custom.Clear();
        this.chart.Series.Clear();
        switch (this.CurrentMode)
        {
          case 1:
            this.chart.Panel.MarginBottom = 15.0;
            this.chart.Panel.MarginLeft = 228.0;
            this.chart.Panel.MarginRight = 220.0;
            this.chart.Panel.MarginTop = 20.0;
            this.chart.Panel.MarginUnits = PanelMarginUnits.Pixels;
            // Arguments are minimum, maximum, increment, a flag that is true for every axis titled
            // at 270 degrees, an offset, the title and the title angle.
            Axis axis1 = ChartUtils.GetAxis(0.0, 1000.0, 100.0, false, -70.0, "转速", 90);
            Axis axis2 = ChartUtils.GetAxis(-100.0, 100.0, 20.0, false, 0.0, "油门", 90);
            Axis axis3 = ChartUtils.GetAxis(-5.0, 5.0, 1.0, true, 0.0, "电流", 270);
            Axis axis4 = ChartUtils.GetAxis(0.0, 200.0, 20.0, true, -70.0, "电压", 270);
            Axis axis5 = ChartUtils.GetAxis(-50.0, 200.0, 25.0, true, -140.0, "温度", 270);
            Axis axis6 = ChartUtils.GetAxis(0.0, ushort.MaxValue, 100.0, false, -145.0, "电调状态", 90);
            this.chart.Axes.Custom.Add(axis1);
            this.chart.Axes.Custom.Add(axis2);
            this.chart.Axes.Custom.Add(axis3);
            this.chart.Axes.Custom.Add(axis4);
            this.chart.Axes.Custom.Add(axis5);
            this.chart.Axes.Custom.Add(axis6);
            // Each series is tied to one custom axis. In this mode, series 1 and 2 share the
            // second axis, series 4 and 5 the third, and series 6 and 7 the fifth.
            FastLine fastLine1 = ChartUtils.GetFastLine(this.CurrentMode, 0, axis1);
            FastLine fastLine2 = ChartUtils.GetFastLine(this.CurrentMode, 1, axis2);
            FastLine fastLine3 = ChartUtils.GetFastLine(this.CurrentMode, 2, axis2);
            FastLine fastLine4 = ChartUtils.GetFastLine(this.CurrentMode, 3, axis4);
            FastLine fastLine5 = ChartUtils.GetFastLine(this.CurrentMode, 4, axis3);
            FastLine fastLine6 = ChartUtils.GetFastLine(this.CurrentMode, 5, axis3);
            FastLine fastLine7 = ChartUtils.GetFastLine(this.CurrentMode, 6, axis5);
            FastLine fastLine8 = ChartUtils.GetFastLine(this.CurrentMode, 7, axis5);
            FastLine fastLine9 = ChartUtils.GetFastLine(this.CurrentMode, 8, axis6);
            this.chart.Series.Add((Series) fastLine1);
            this.chart.Series.Add((Series) fastLine2);
            this.chart.Series.Add((Series) fastLine3);
            this.chart.Series.Add((Series) fastLine4);
            this.chart.Series.Add((Series) fastLine5);
            this.chart.Series.Add((Series) fastLine6);
            this.chart.Series.Add((Series) fastLine7);
            this.chart.Series.Add((Series) fastLine8);
            this.chart.Series.Add((Series) fastLine9);
            break;
          case 2:
          case 3:
          case 5:
            this.chart.Panel.MarginBottom = 15.0;
            this.chart.Panel.MarginLeft = 228.0;
            this.chart.Panel.MarginRight = 200.0;
            this.chart.Panel.MarginTop = 20.0;
            this.chart.Panel.MarginUnits = PanelMarginUnits.Pixels;
            Axis axis7 = ChartUtils.GetAxis(0.0, 1000.0, 100.0, false, -70.0, "转速", 90);
            Axis axis8 = ChartUtils.GetAxis(-100.0, 100.0, 20.0, false, 0.0, "油门", 90);
            Axis axis9 = ChartUtils.GetAxis(-5.0, 5.0, 1.0, true, 0.0, "电流", 270);
            Axis axis10 = ChartUtils.GetAxis(0.0, 200.0, 20.0, true, -70.0, "电压", 270);
            Axis axis11 = ChartUtils.GetAxis(-50.0, 200.0, 25.0, true, -140.0, "温度", 270);
            Axis axis12 = ChartUtils.GetAxis(0.0, ushort.MaxValue, 100.0, false, -145.0, "电调状态", 90);
            this.chart.Axes.Custom.Add(axis7);
            this.chart.Axes.Custom.Add(axis8);
            this.chart.Axes.Custom.Add(axis9);
            this.chart.Axes.Custom.Add(axis10);
            this.chart.Axes.Custom.Add(axis11);
            this.chart.Axes.Custom.Add(axis12);
            FastLine fastLine10 = ChartUtils.GetFastLine(this.CurrentMode, 0, axis7);
            FastLine fastLine11 = ChartUtils.GetFastLine(this.CurrentMode, 1, axis8);
            FastLine fastLine12 = ChartUtils.GetFastLine(this.CurrentMode, 2, axis9);
            FastLine fastLine13 = ChartUtils.GetFastLine(this.CurrentMode, 3, axis10);
            FastLine fastLine14 = ChartUtils.GetFastLine(this.CurrentMode, 4, axis11);
            FastLine fastLine15 = ChartUtils.GetFastLine(this.CurrentMode, 5, axis11);
            FastLine fastLine16 = ChartUtils.GetFastLine(this.CurrentMode, 6, axis11);
            FastLine fastLine17 = ChartUtils.GetFastLine(this.CurrentMode, 7, axis11);
            // In modes 2, 3 and 5, series 4 to 7 all share the temperature axis.
            FastLine fastLine18 = ChartUtils.GetFastLine(this.CurrentMode, 8, axis12);
            this.chart.Series.Add((Series) fastLine10);
            this.chart.Series.Add((Series) fastLine11);
            this.chart.Series.Add((Series) fastLine12);
            this.chart.Series.Add((Series) fastLine13);
            this.chart.Series.Add((Series) fastLine14);
            this.chart.Series.Add((Series) fastLine15);
            this.chart.Series.Add((Series) fastLine16);
            this.chart.Series.Add((Series) fastLine17);
            this.chart.Series.Add((Series) fastLine18);
            break;
          case 6:
            this.chart.Panel.MarginBottom = 15.0;
            this.chart.Panel.MarginLeft = 228.0;
            this.chart.Panel.MarginRight = 200.0;
            this.chart.Panel.MarginTop = 20.0;
            this.chart.Panel.MarginUnits = PanelMarginUnits.Pixels;
            Axis axis13 = ChartUtils.GetAxis(0.0, 1000.0, 100.0, false, -70.0, "转速", 90);
            Axis axis14 = ChartUtils.GetAxis(-100.0, 100.0, 20.0, false, 0.0, "油门", 90);
            Axis axis15 = ChartUtils.GetAxis(-5.0, 5.0, 1.0, true, 0.0, "电流", 270);
            Axis axis16 = ChartUtils.GetAxis(0.0, 200.0, 20.0, true, -70.0, "电压", 270);
            Axis axis17 = ChartUtils.GetAxis(-50.0, 200.0, 25.0, true, -140.0, "温度", 270);
            Axis axis18 = ChartUtils.GetAxis(0.0, ushort.MaxValue, 100.0, false, -145.0, "电调状态", 90);
            this.chart.Axes.Custom.Add(axis13);
            this.chart.Axes.Custom.Add(axis14);
            this.chart.Axes.Custom.Add(axis15);
            this.chart.Axes.Custom.Add(axis16);
            this.chart.Axes.Custom.Add(axis17);
            this.chart.Axes.Custom.Add(axis18);
            FastLine fastLine19 = ChartUtils.GetFastLine(this.CurrentMode, 0, axis13);
            FastLine fastLine20 = ChartUtils.GetFastLine(this.CurrentMode, 1, axis14);
            FastLine fastLine21 = ChartUtils.GetFastLine(this.CurrentMode, 2, axis15);
            FastLine fastLine22 = ChartUtils.GetFastLine(this.CurrentMode, 3, axis16);
            FastLine fastLine23 = ChartUtils.GetFastLine(this.CurrentMode, 4, axis17);
            FastLine fastLine24 = ChartUtils.GetFastLine(this.CurrentMode, 5, axis17);
            FastLine fastLine25 = ChartUtils.GetFastLine(this.CurrentMode, 6, axis17);
            FastLine fastLine26 = ChartUtils.GetFastLine(this.CurrentMode, 7, axis17);
            // Series 8 and 9 reuse the first two axes, so this mode has more series than axes.
            FastLine fastLine27 = ChartUtils.GetFastLine(this.CurrentMode, 8, axis13);
            FastLine fastLine28 = ChartUtils.GetFastLine(this.CurrentMode, 9, axis14);
            FastLine fastLine29 = ChartUtils.GetFastLine(this.CurrentMode, 10, axis18);
            this.chart.Series.Add((Series) fastLine19);
            this.chart.Series.Add((Series) fastLine20);
            this.chart.Series.Add((Series) fastLine21);
            this.chart.Series.Add((Series) fastLine22);
            this.chart.Series.Add((Series) fastLine23);
            this.chart.Series.Add((Series) fastLine24);
            this.chart.Series.Add((Series) fastLine25);
            this.chart.Series.Add((Series) fastLine26);
            this.chart.Series.Add((Series) fastLine27);
            this.chart.Series.Add((Series) fastLine28);
            this.chart.Series.Add((Series) fastLine29);
            break;
          case 4:
            this.chart.Panel.MarginBottom = 15.0;
            // Wider side margins leave room for eight custom axes instead of six.
            this.chart.Panel.MarginLeft = 300.0;
            this.chart.Panel.MarginRight = 300.0;
            this.chart.Panel.MarginTop = 20.0;
            this.chart.Panel.MarginUnits = PanelMarginUnits.Pixels;
            Axis axis19 = ChartUtils.GetAxis(0.0, 1000.0, 100.0, false, -140.0, "转速", 90);
            Axis axis20 = ChartUtils.GetAxis(0.0, 100.0, 20.0, false, -70.0, "油门", 90);
            Axis axis21 = ChartUtils.GetAxis(-5.0, 5.0, 1.0, false, 0.0, "电流", 90);
            Axis axis22 = ChartUtils.GetAxis(0.0, 200.0, 20.0, true, 0.0, "电压", 270);
            Axis axis23 = ChartUtils.GetAxis(-50.0, 200.0, 25.0, true, -70.0, "温度", 270);
            Axis axis24 = ChartUtils.GetAxis(-10.0, 10.0, 2.0, true, -140.0, "加速度", 270);
            // The angular axis runs from -1000 to 1000 with an increment of 72.
            Axis axis25 = ChartUtils.GetAxis(-1000.0, 1000.0, 72.0, true, -210.0, "角速度", 270);
            Axis axis26 = ChartUtils.GetAxis(0.0, ushort.MaxValue, 100.0, false, -210.0, "电调状态", 90);
            this.chart.Axes.Custom.Add(axis19);
            this.chart.Axes.Custom.Add(axis20);
            this.chart.Axes.Custom.Add(axis21);
            this.chart.Axes.Custom.Add(axis22);
            this.chart.Axes.Custom.Add(axis23);
            this.chart.Axes.Custom.Add(axis24);
            this.chart.Axes.Custom.Add(axis25);
            this.chart.Axes.Custom.Add(axis26);
            FastLine fastLine30 = ChartUtils.GetFastLine(this.CurrentMode, 0, axis19);
            FastLine fastLine31 = ChartUtils.GetFastLine(this.CurrentMode, 1, axis20);
            FastLine fastLine32 = ChartUtils.GetFastLine(this.CurrentMode, 2, axis21);
            FastLine fastLine33 = ChartUtils.GetFastLine(this.CurrentMode, 3, axis22);
            FastLine fastLine34 = ChartUtils.GetFastLine(this.CurrentMode, 4, axis23);
            FastLine fastLine35 = ChartUtils.GetFastLine(this.CurrentMode, 5, axis23);
            FastLine fastLine36 = ChartUtils.GetFastLine(this.CurrentMode, 6, axis24);
            FastLine fastLine37 = ChartUtils.GetFastLine(this.CurrentMode, 7, axis24);
            FastLine fastLine38 = ChartUtils.GetFastLine(this.CurrentMode, 8, axis24);
            FastLine fastLine39 = ChartUtils.GetFastLine(this.CurrentMode, 9, axis25);
            FastLine fastLine40 = ChartUtils.GetFastLine(this.CurrentMode, 10, axis25);
            FastLine fastLine41 = ChartUtils.GetFastLine(this.CurrentMode, 11, axis25);
            FastLine fastLine42 = ChartUtils.GetFastLine(this.CurrentMode, 12, axis26);
            this.chart.Series.Add((Series) fastLine30);
            this.chart.Series.Add((Series) fastLine31);
            this.chart.Series.Add((Series) fastLine32);
            this.chart.Series.Add((Series) fastLine33);
            this.chart.Series.Add((Series) fastLine34);
            this.chart.Series.Add((Series) fastLine35);
            this.chart.Series.Add((Series) fastLine36);
            this.chart.Series.Add((Series) fastLine37);
            this.chart.Series.Add((Series) fastLine38);
            this.chart.Series.Add((Series) fastLine39);
            this.chart.Series.Add((Series) fastLine40);
            this.chart.Series.Add((Series) fastLine41);
            this.chart.Series.Add((Series) fastLine42);
            break;
        }
        this.ChartEndUpdate(false);
      }
    }

    /// <summary>
    /// Sets the throttle control range for CurrentMode. Mode 1 has no case, so the throttle keeps
    /// whatever range it had before.
    /// </summary>
    private void InitTh()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FrmDebugChart.Dele_InitTh(this.InitTh));
      }
      else
      {
        switch (this.CurrentMode)
        {
          case 2:
            this.Throttle.Minimum = 0;
            this.Throttle.Maximum = 8191;
            break;
          case 3:
            this.Throttle.Minimum = 0;
            this.Throttle.Maximum = 8191;
            break;
          case 4:
            this.Throttle.Minimum = 1100;
            this.Throttle.Maximum = 1950;
            break;
          case 5:
            this.Throttle.Minimum = 0;
            this.Throttle.Maximum = 8191;
            break;
          case 6:
            this.Throttle.Minimum = 0;
            this.Throttle.Maximum = 8191;
            break;
        }
      }
    }

    /// <summary>
    /// Lays out the right-hand table and rebuilds the series checkboxes. It reads
    /// chart.Series.Count, so InitChart must already have run for the current mode.
    /// </summary>
    private void InitMember()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FrmDebugChart.Dele_InitMember(this.InitMember));
      }
      else
      {
        switch (this.CurrentMode)
        {
          case 1:
          case 4:
          case 6:
            // Same width rule as FrmDebugChart_Resize. Modes 1, 4 and 6 need a taller second row
            // below 1386 pixels of form width.
            if (this.Width > 1385)
            {
              this.RightTable.RowStyles[1].Height = 45f;
              break;
            }
            this.RightTable.RowStyles[1].Height = 90f;
            break;
          case 2:
          case 3:
          case 5:
            this.RightTable.RowStyles[1].Height = 45f;
            break;
        }
        // Removes controls from the end down to index 2, so the first two controls in FlowPanel
        // survive every rebuild.
        for (int index = this.FlowPanel.Controls.Count - 1; index > 1; index += -1)
          this.FlowPanel.Controls.RemoveAt(index);
        for (int i = 0; i < this.chart.Series.Count; i += 1)
        {
          // Checkbox i is created for series i, and Series_CheckedChanged handles every checkbox.
          CheckBox checkBox = ChartUtils.GetCheckBox(this.CurrentMode, i);
          checkBox.CheckedChanged += new EventHandler(this.Series_CheckedChanged);
          this.FlowPanel.Controls.Add((Control) checkBox);
        }
      }
    }

    /// <summary>
    /// Empties all the per-channel collections. IdList and DataList are used in parallel elsewhere
    /// in this file, so clearing them together keeps their indexes aligned.
    /// </summary>
    private void InitData()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FrmDebugChart.Dele_InitData(this.InitData));
      }
      else
      {
        this.CountList.Clear();
        this.DataList.Clear();
        this.IdList.Clear();
        this.MsgList.Clear();
        this.Msg2List.Clear();
        this.Msg3List.Clear();
        this.D2List.Clear();
        this.D3List.Clear();
        this.D4List.Clear();
      }
    }

    /// <summary>
    /// Clears only DynamicData and leaves the other lists untouched.
    /// </summary>
    private void InitDynamicData()
    {
      if (this.InvokeRequired)
        this.Invoke(new FrmDebugChart.Dele_InitDynamicData(this.InitDynamicData));
      else
        this.DynamicData.Clear();
    }

    private void InitChannelControls()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FrmDebugChart.Dele_InitChannelControls(this.InitChannelControls));
      }
      else
      {
        // Counts down to index 1, so the first control in ChannelPanel is kept.
        for (int index = this.ChannelPanel.Controls.Count - 1; index > 0; index += -1)
          this.ChannelPanel.Controls.RemoveAt(index);
      }
    }

    /// <summary>
    /// Removes the plotted points but keeps the series and axes built by InitChart. Each series is
    /// cast to FastLine, which is the only series type InitChart adds.
    /// </summary>
    private void InitSeries()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FrmDebugChart.Dele_InitSeries(this.InitSeries));
      }
      else
      {
        foreach (FastLine fastLine in this.chart.Series)
        {
          fastLine.XValues.Clear();
          fastLine.YValues.Clear();
        }
      }
    }

    /// <summary>
    /// Rescales axes from the recorded data of CurrentChannel. The channel's list is found by its
    /// position in IdList, and nothing changes when DataList or that list is empty. Rpm always goes
    /// to custom axis 0, the input maximum to axis 2 and the voltage maximum to axis 3. The isReal
    /// argument is only passed along when the call is re-invoked.
    /// </summary>
    private void InitAxes(bool isReal)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new FrmDebugChart.Dele_InitAxes(this.InitAxes), isReal);
      }
      else
      {
        switch (this.CurrentMode)
        {
          case 1:
            if (this.DataList.Count > 0 && this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Count > 0)
            {
              double maxRpm = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Rpm).Max();
              double maxInput = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Input).Max();
              double maxOutput = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Output).Max();
              double maxVolt = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Volt).Max();
              // In mode 1 the axis has to fit both input and output, so the larger of the two
              // maxima is used.
              if (maxInput < maxOutput)
                maxInput = maxOutput;
              ChartUtils.SetAxisMax(0, this.chart.Axes.Custom[0], maxRpm);
              ChartUtils.SetAxisMax(1, this.chart.Axes.Custom[2], maxInput);
              ChartUtils.SetAxisMax(3, this.chart.Axes.Custom[3], maxVolt);
              break;
            }
            break;
          case 2:
            if (this.DataList.Count > 0 && this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Count > 0)
            {
              double maxRpm = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Rpm).Max();
              double maxInput = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Input).Max();
              double maxVolt = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Volt).Max();
              ChartUtils.SetAxisMax(0, this.chart.Axes.Custom[0], maxRpm);
              ChartUtils.SetAxisMax(1, this.chart.Axes.Custom[2], maxInput);
              ChartUtils.SetAxisMax(3, this.chart.Axes.Custom[3], maxVolt);
              break;
            }
            break;
          case 3:
            if (this.DataList.Count > 0 && this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Count > 0)
            {
              double maxRpm = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Rpm).Max();
              double maxInput = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Input).Max();
              double maxVolt = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Volt).Max();
              ChartUtils.SetAxisMax(0, this.chart.Axes.Custom[0], maxRpm);
              ChartUtils.SetAxisMax(1, this.chart.Axes.Custom[2], maxInput);
              ChartUtils.SetAxisMax(3, this.chart.Axes.Custom[3], maxVolt);
              break;
            }
            break;
          case 4:
            if (this.DataList.Count > 0 && this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Count > 0)
            {
              double maxRpm = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Rpm).Max();
              double maxInput = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Input).Max();
              double maxVolt = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Volt).Max();
              ChartUtils.SetAxisMax(0, this.chart.Axes.Custom[0], maxRpm);
              ChartUtils.SetAxisMax(1, this.chart.Axes.Custom[2], maxInput);
              ChartUtils.SetAxisMax(3, this.chart.Axes.Custom[3], maxVolt);
              // Mode 4 also fits custom axis 6 to the largest of the three acceleration maxima.
              double maxXGs = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.X_GS).Max();
              double maxYGs = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Y_GS).Max();
              double maxZGs = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Z_GS).Max();
              List<double> doubleList = new List<double>()
              {
                maxXGs,
                maxYGs,
                maxZGs
              };
              ChartUtils.SetAxisMax(4, this.chart.Axes.Custom[6], doubleList.Max());
              break;
            }
            break;
          case 5:
          // Mode 5 and any unlisted mode take the same rpm, input and voltage rescaling.
          default:
            if (this.DataList.Count > 0 && this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Count > 0)
            {
              double maxRpm = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Rpm).Max();
              double maxInput = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Input).Max();
              double maxVolt = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Volt).Max();
              ChartUtils.SetAxisMax(0, this.chart.Axes.Custom[0], maxRpm);
              ChartUtils.SetAxisMax(1, this.chart.Axes.Custom[2], maxInput);
              ChartUtils.SetAxisMax(3, this.chart.Axes.Custom[3], maxVolt);
              break;
            }
            break;
          case 6:
            if (this.DataList.Count > 0 && this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Count > 0)
            {
              double maxRpm = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Rpm).Max();
              double maxBrushRpm = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.BrushRpm).Max();
              // In mode 6 the rpm axis has to fit both Rpm and BrushRpm.
              if (maxBrushRpm > maxRpm)
                maxRpm = maxBrushRpm;
              double maxInput = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Input).Max();
              double maxVolt = this.DataList[this.IdList.IndexOf(this.CurrentChannel)].Select(x => x.Volt).Max();
              ChartUtils.SetAxisMax(0, this.chart.Axes.Custom[0], maxRpm);
              ChartUtils.SetAxisMax(1, this.chart.Axes.Custom[2], maxInput);
              ChartUtils.SetAxisMax(3, this.chart.Axes.Custom[3], maxVolt);
              break;
            }
            break;
        }
      }
    }

    /// <summary>
    /// Logs the new size and reapplies the width-dependent row height used by InitMember.
    /// </summary>
    private void FrmDebugChart_Resize(object sender, EventArgs e)
    {
      FrmDebugChart.Log.Debug("Width: " + this.Width.ToString() + "    Height: " + this.Height.ToString());
      switch (this.CurrentMode)
      {
        case 1:
        case 4:
        case 6:
          if (this.Width > 1385)
          {
            this.RightTable.RowStyles[1].Height = 45f;
            break;
          }
          this.RightTable.RowStyles[1].Height = 90f;
          break;
        case 2:
        case 3:
        case 5:
          this.RightTable.RowStyles[1].Height = 45f;
          break;
      }
    }

    /// <summary>
    /// These handlers do not test Checked, unlike RadioButton_CheckedChanged, so each one runs both
    /// when its button is checked and when it is cleared. Each sets its fixed mode and then
    /// rebuilds the chart, the throttle range and the checkboxes before ShowReal.
    /// </summary>
    private void RbHw_CheckedChanged(object sender, EventArgs e)
    {
      this.CurrentMode = 2;
      this.InitChart();
      this.InitTh();
      this.InitMember();
      this.ShowReal();
    }

    private void RbMBrush_CheckedChanged(object sender, EventArgs e)
    {
      this.CurrentMode = 6;
      this.InitChart();
      this.InitTh();
      this.InitMember();
      this.ShowReal();
    }

    private void RbSf_CheckedChanged(object sender, EventArgs e)
    {
      this.CurrentMode = 3;
      this.InitChart();
      this.InitTh();
      this.InitMember();
      this.ShowReal();
    }

    private void RbSk_CheckedChanged(object sender, EventArgs e)
    {
      this.CurrentMode = 5;
      this.InitChart();
      this.InitTh();
      this.InitMember();
      this.ShowReal();
    }

    private void RbRalvelin_CheckedChanged(object sender, EventArgs e)
    {
      this.CurrentMode = 4;
      this.InitChart();
      this.InitTh();
      this.InitMember();
      this.ShowReal();
    }

    /// <summary>
    /// Mirrors the throttle value into textBox1 and passes it on to SetTh on every change.
    /// </summary>
    private void Throttle_ValueChanged(object sender, EventArgs e)
    {
      this.textBox1.Text = this.Throttle.Value.ToString();
      this.SetTh(this.Throttle.Value);
    }
  }
}
