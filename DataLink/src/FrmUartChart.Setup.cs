/*
 * Sets up and resets the chart view of a form that plots per-channel samples, and picks the axis
 * and series layout from CurrentMode. Rebuilding the chart fixes two orders that other code relies
 * on: series indices, which the checkbox builder reuses to make one checkbox per series, and
 * custom-axis positions, which the rescaling code reads by number when it applies each channel's
 * sample maxima. When the mode changes, the chart must therefore be rebuilt before the checkboxes
 * are made or the axes are rescaled. Every init method re-runs itself on the UI thread through
 * Control.Invoke. The other resets empty the sample lists, dynamic data, channel controls and
 * series points without touching the layout, and the resize handler reapplies the width-based
 * height of the checkbox row.
 */
using log4net;
using MetroFramework.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.OpenXmlFormats.Dml;
using NPOI.OpenXmlFormats.Dml.Chart;
using NPOI.SS.Formula.Functions;
using NPOI.Util;
using Steema.TeeChart.Styles;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace DataLink
{
    public partial class FrmUartChart : Form
    {
        #region 成员变量
        #endregion

        #region 初始化数据
        /// <summary>
        /// 初始化曲线
        /// </summary>
        private void InitChart()
        {
            // Control.Invoke runs InitChart again on the UI thread and blocks until it finishes;
            // the return keeps the body from also running on the calling thread, since WinForms
            // controls and the chart must only be touched from the thread that created them.
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitChart(InitChart));
                return;
            }
            // The whole rebuild sits between ChartBeginUpdate and the ChartEndUpdate(false) call
            // at the end of the method, so any new case must stay inside that pair.
            ChartBeginUpdate();
            // Custom axes and series are both cleared so nothing from the previous mode remains,
            // and positions in chart.Axes.Custom start again at 0, which InitAxes depends on.
            chart.Axes.Custom.Clear();
            chart.Series.Clear();
            switch (CurrentMode)
            {
                // Mode 1 and any unlisted mode value share this layout of six custom axes and nine
                // series; the positions added are 0 rpm, 1 throttle, 2 current, 3 voltage, 4
                // temperature, 5 state, and InitAxes reads positions 0, 2 and 3.
                case 1:
                default:
                    chart.Panel.MarginBottom = 15;
                    chart.Panel.MarginLeft = 228;
                    chart.Panel.MarginRight = 220;
                    chart.Panel.MarginTop = 20;
                    chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
                    // In every GetAxis call the fourth argument false goes with 90 and true with
                    // 270, and axes sharing a flag get distinct fifth arguments, e.g. the false
                    // group here is throttle 0, rpm -70, state -145.
                    Steema.TeeChart.Axis RpmAxis = ChartUtils.GetAxis(0, 1000, 100, false, -70, "转速", 90);
                    Steema.TeeChart.Axis InputAxis = ChartUtils.GetAxis(-100, 100, 20, false, 0, "油门", 90);
                    Steema.TeeChart.Axis IAxis = ChartUtils.GetAxis(-5, 5, 1, true, 0, "电流", 270);
                    Steema.TeeChart.Axis VAxis = ChartUtils.GetAxis(0, 200, 20, true, -70, "电压", 270);
                    Steema.TeeChart.Axis TGtAxis = ChartUtils.GetAxis(-50, 200, 25, true, -140, "温度", 270);
                    Steema.TeeChart.Axis StateAxis = ChartUtils.GetAxis(0, 65535, 100, false, -145, "电调状态", 90);
                    chart.Axes.Custom.Add(RpmAxis);
                    chart.Axes.Custom.Add(InputAxis);
                    chart.Axes.Custom.Add(IAxis);
                    chart.Axes.Custom.Add(VAxis);
                    chart.Axes.Custom.Add(TGtAxis);
                    chart.Axes.Custom.Add(StateAxis);
                    // The index passed to GetFastLine is the series position: chart.Series is
                    // filled in the same order and InitMember asks GetCheckBox for the same mode
                    // and index, so index and Add order must stay matched. Here both input lines
                    // share the throttle axis and both current lines share the current axis.
                    FastLine RpmLine = ChartUtils.GetFastLine(CurrentMode, 0, RpmAxis);
                    FastLine InputLine = ChartUtils.GetFastLine(CurrentMode, 1, InputAxis);
                    FastLine FactInputLine = ChartUtils.GetFastLine(CurrentMode, 2, InputAxis);
                    FastLine VLine = ChartUtils.GetFastLine(CurrentMode, 3, VAxis);
                    FastLine IInputLine = ChartUtils.GetFastLine(CurrentMode, 4, IAxis);
                    FastLine IOutputLine = ChartUtils.GetFastLine(CurrentMode, 5, IAxis);
                    FastLine MOSLine = ChartUtils.GetFastLine(CurrentMode, 6, TGtAxis);
                    FastLine CapTGtLine = ChartUtils.GetFastLine(CurrentMode, 7, TGtAxis);
                    FastLine StateLine = ChartUtils.GetFastLine(CurrentMode, 8, StateAxis);
                    chart.Series.Add(RpmLine);
                    chart.Series.Add(InputLine);
                    chart.Series.Add(FactInputLine);
                    chart.Series.Add(VLine);
                    chart.Series.Add(IInputLine);
                    chart.Series.Add(IOutputLine);
                    chart.Series.Add(MOSLine);
                    chart.Series.Add(CapTGtLine);
                    chart.Series.Add(StateLine);
                    break;
                // Modes 2, 3 and 5 keep the same six axes but use a 200-pixel right margin and a
                // different series order: index 2 is input current, and indices 6 and 7
                // (FactInputLine, IOutputLine) are bound to the temperature axis.
                case 2:
                case 3:
                case 5:
                    chart.Panel.MarginBottom = 15;
                    chart.Panel.MarginLeft = 228;
                    chart.Panel.MarginRight = 200;
                    chart.Panel.MarginTop = 20;
                    chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
                    // Locals declared in the case 1 section are in scope for the whole switch
                    // block, so later sections assign them without redeclaring; each section
                    // assigns every local it uses before using it.
                    RpmAxis = ChartUtils.GetAxis(0, 1000, 100, false, -70, "转速", 90);
                    InputAxis = ChartUtils.GetAxis(-100, 100, 20, false, 0, "油门", 90);
                    IAxis = ChartUtils.GetAxis(-5, 5, 1, true, 0, "电流", 270);
                    VAxis = ChartUtils.GetAxis(0, 200, 20, true, -70, "电压", 270);
                    TGtAxis = ChartUtils.GetAxis(-50, 200, 25, true, -140, "温度", 270);
                    StateAxis = ChartUtils.GetAxis(0, 65535, 100, false, -145, "电调状态", 90);
                    chart.Axes.Custom.Add(RpmAxis);
                    chart.Axes.Custom.Add(InputAxis);
                    chart.Axes.Custom.Add(IAxis);
                    chart.Axes.Custom.Add(VAxis);
                    chart.Axes.Custom.Add(TGtAxis);
                    chart.Axes.Custom.Add(StateAxis);
                    RpmLine = ChartUtils.GetFastLine(CurrentMode, 0, RpmAxis);
                    InputLine = ChartUtils.GetFastLine(CurrentMode, 1, InputAxis);
                    IInputLine = ChartUtils.GetFastLine(CurrentMode, 2, IAxis);
                    VLine = ChartUtils.GetFastLine(CurrentMode, 3, VAxis);
                    MOSLine = ChartUtils.GetFastLine(CurrentMode, 4, TGtAxis);
                    CapTGtLine = ChartUtils.GetFastLine(CurrentMode, 5, TGtAxis);
                    FactInputLine = ChartUtils.GetFastLine(CurrentMode, 6, TGtAxis);
                    IOutputLine = ChartUtils.GetFastLine(CurrentMode, 7, TGtAxis);
                    StateLine = ChartUtils.GetFastLine(CurrentMode, 8, StateAxis);
                    chart.Series.Add(RpmLine);
                    chart.Series.Add(InputLine);
                    chart.Series.Add(IInputLine);
                    chart.Series.Add(VLine);
                    chart.Series.Add(MOSLine);
                    chart.Series.Add(CapTGtLine);
                    chart.Series.Add(FactInputLine);
                    chart.Series.Add(IOutputLine);
                    chart.Series.Add(StateLine);
                    break;
                // Mode 6 keeps the mode 2 order for indices 0-7 and adds index 8 on the rpm axis,
                // index 9 on the throttle axis and index 10 on the state axis, giving eleven
                // series and so eleven checkboxes.
                case 6:
                    chart.Panel.MarginBottom = 15;
                    chart.Panel.MarginLeft = 228;
                    chart.Panel.MarginRight = 200;
                    chart.Panel.MarginTop = 20;
                    chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
                    RpmAxis = ChartUtils.GetAxis(0, 1000, 100, false, -70, "转速", 90);
                    InputAxis = ChartUtils.GetAxis(-100, 100, 20, false, 0, "油门", 90);
                    IAxis = ChartUtils.GetAxis(-5, 5, 1, true, 0, "电流", 270);
                    VAxis = ChartUtils.GetAxis(0, 200, 20, true, -70, "电压", 270);
                    TGtAxis = ChartUtils.GetAxis(-50, 200, 25, true, -140, "温度", 270);
                    StateAxis = ChartUtils.GetAxis(0, 65535, 100, false, -145, "电调状态", 90);
                    chart.Axes.Custom.Add(RpmAxis);
                    chart.Axes.Custom.Add(InputAxis);
                    chart.Axes.Custom.Add(IAxis);
                    chart.Axes.Custom.Add(VAxis);
                    chart.Axes.Custom.Add(TGtAxis);
                    chart.Axes.Custom.Add(StateAxis);
                    RpmLine = ChartUtils.GetFastLine(CurrentMode, 0, RpmAxis);
                    InputLine = ChartUtils.GetFastLine(CurrentMode, 1, InputAxis);
                    IInputLine = ChartUtils.GetFastLine(CurrentMode, 2, IAxis);
                    VLine = ChartUtils.GetFastLine(CurrentMode, 3, VAxis);
                    MOSLine = ChartUtils.GetFastLine(CurrentMode, 4, TGtAxis);
                    CapTGtLine = ChartUtils.GetFastLine(CurrentMode, 5, TGtAxis);
                    FactInputLine = ChartUtils.GetFastLine(CurrentMode, 6, TGtAxis);
                    IOutputLine = ChartUtils.GetFastLine(CurrentMode, 7, TGtAxis);
                    // RpmAxis carries two series in this mode; for mode 6, InitAxes scales custom
                    // axis 0 to the larger of the Rpm and BrushRpm maxima.
                    FastLine RpmLine1 = ChartUtils.GetFastLine(CurrentMode, 8, RpmAxis);
                    FastLine InputLine1 = ChartUtils.GetFastLine(CurrentMode, 9, InputAxis);
                    FastLine StateLine1 = ChartUtils.GetFastLine(CurrentMode, 10, StateAxis);
                    chart.Series.Add(RpmLine);
                    chart.Series.Add(InputLine);
                    chart.Series.Add(IInputLine);
                    chart.Series.Add(VLine);
                    chart.Series.Add(MOSLine);
                    chart.Series.Add(CapTGtLine);
                    chart.Series.Add(FactInputLine);
                    chart.Series.Add(IOutputLine);
                    chart.Series.Add(RpmLine1);
                    chart.Series.Add(InputLine1);
                    chart.Series.Add(StateLine1);
                    break;
                // Mode 4 uses seven custom axes with 240-pixel side margins (0 rpm, 1
                // throttle/voltage, 2 current, 3 temperature, 4 acceleration, 5 angular rate, 6
                // state) and thirteen series; throttle and voltage share custom axis 1, which
                // InitAxes scales from the voltage maximum.
                case 4:
                    chart.Panel.MarginBottom = 15;
                    chart.Panel.MarginLeft = 240;
                    chart.Panel.MarginRight = 240;
                    chart.Panel.MarginTop = 20;
                    chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
                    // Here the false-flag group has four axes with fifth arguments -140, -70, 0
                    // and -210, while the true group has 0, -70 and -140.
                    RpmAxis = ChartUtils.GetAxis(0, 1000, 100, false, -140, "转速", 90);
                    VAxis = ChartUtils.GetAxis(0, 200, 20, false, -70, "油门/电压", 90);
                    IAxis = ChartUtils.GetAxis(-5, 5, 1, false, 0, "电流", 90);
                    TGtAxis = ChartUtils.GetAxis(-50, 200, 25, true, 0, "温度", 270);
                    // The acceleration and angular-rate axes exist only in this mode. In InitAxes,
                    // mode 4 sets custom axis 5, which is the sixth axis added below.
                    Steema.TeeChart.Axis GSAxis = ChartUtils.GetAxis(-10, 10, 2, true, -70, "加速度", 270);
                    Steema.TeeChart.Axis AngleAxis = ChartUtils.GetAxis(-360, 360, 72, true, -140, "角速度", 270);
                    StateAxis = ChartUtils.GetAxis(0, 65535, 100, false, -210, "电调状态", 90);
                    chart.Axes.Custom.Add(RpmAxis);
                    chart.Axes.Custom.Add(VAxis);
                    chart.Axes.Custom.Add(IAxis);
                    chart.Axes.Custom.Add(TGtAxis);
                    chart.Axes.Custom.Add(GSAxis);
                    chart.Axes.Custom.Add(AngleAxis);
                    chart.Axes.Custom.Add(StateAxis);
                    RpmLine = ChartUtils.GetFastLine(CurrentMode, 0, RpmAxis);
                    InputLine = ChartUtils.GetFastLine(CurrentMode, 1, VAxis);
                    VLine = ChartUtils.GetFastLine(CurrentMode, 2, VAxis);
                    IInputLine = ChartUtils.GetFastLine(CurrentMode, 3, IAxis);
                    MOSLine = ChartUtils.GetFastLine(CurrentMode, 4, TGtAxis);
                    CapTGtLine = ChartUtils.GetFastLine(CurrentMode, 5, TGtAxis);
                    // Indices 6-8 go to the acceleration axis and 9-11 to the angular-rate axis,
                    // and the state line moves to index 12, so GetCheckBox(4, 12) must describe
                    // it.
                    FastLine XGsLine = ChartUtils.GetFastLine(CurrentMode, 6, GSAxis);
                    FastLine YGsLine = ChartUtils.GetFastLine(CurrentMode, 7, GSAxis);
                    FastLine ZGsLine = ChartUtils.GetFastLine(CurrentMode, 8, GSAxis);
                    FastLine XAngleLine = ChartUtils.GetFastLine(CurrentMode, 9, AngleAxis);
                    FastLine YAngleLine = ChartUtils.GetFastLine(CurrentMode, 10, AngleAxis);
                    FastLine ZAngleLine = ChartUtils.GetFastLine(CurrentMode, 11, AngleAxis);
                    StateLine1 = ChartUtils.GetFastLine(CurrentMode, 12, StateAxis);
                    chart.Series.Add(RpmLine);
                    chart.Series.Add(InputLine);
                    chart.Series.Add(VLine);
                    chart.Series.Add(IInputLine);
                    chart.Series.Add(MOSLine);
                    chart.Series.Add(CapTGtLine);
                    chart.Series.Add(XGsLine);
                    chart.Series.Add(YGsLine);
                    chart.Series.Add(ZGsLine);
                    chart.Series.Add(XAngleLine);
                    chart.Series.Add(YAngleLine);
                    chart.Series.Add(ZAngleLine);
                    chart.Series.Add(StateLine1);
                    break;
            }
            ChartEndUpdate(false);
        }

        /// <summary>
        /// 初始化成员
        /// </summary>
        private void InitMember()
        {
            // Same UI-thread re-entry as InitChart, so the table row and panel changes happen on
            // the form's thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitMember(InitMember));
                return;
            }
            //根据数据类型调整通道控件面板高度
            switch (CurrentMode)
            {
                // Modes 2, 3 and 5 always get a 45-pixel row, whatever the width.
                case 2:
                case 3:
                case 5:
                    //调整通道控件panel高度25*1
                    MainTable.RowStyles[1].Height = 45;
                    break;
                case 1:
                case 4:
                case 6:
                    // The test is strictly greater: a width of 1400 gives 45 and exactly 1385
                    // gives 90. A mode outside 1-6 matches no case and keeps the current row
                    // height, although InitChart draws it with the mode 1 layout.
                    if (this.Width > 1385)
                    {
                        //调整通道控件panel高度25*1
                        MainTable.RowStyles[1].Height = 45;
                    }
                    else
                    {
                        //调整通道控件panel高度25*2
                        MainTable.RowStyles[1].Height = 90;
                    }
                    break;
            }
            //清空所有内部控件（保留前两个控件）
            for (int i = this.FlowPanel.Controls.Count - 1; i > 1; i--)
            {
                // Removal runs from the end so earlier indices do not shift; stopping at i > 1
                // keeps controls 0 and 1, and a panel with fewer than three controls is left
                // unchanged.
                this.FlowPanel.Controls.RemoveAt(i);
            }
            // One checkbox is made per series now in the chart, so InitChart must already have run
            // for the current mode; checkbox i lands after the two kept controls. Example: mode 4
            // has thirteen series, so indices 0-12 are requested.
            for (int i = 0; i < chart.Series.Count; i++)
            {
                //获取相关复选框，右侧的控件面板初始化
                CheckBox checkBox = ChartUtils.GetCheckBox(this.CurrentMode, i);
                // Each new checkbox is wired to Series_CheckedChanged before it is added to the
                // panel.
                checkBox.CheckedChanged += Series_CheckedChanged;
                this.FlowPanel.Controls.Add(checkBox);
            }
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitData(InitData));
                return;
            }
            //初始化所有成员对象
            this.IdList.Clear();
            // IdList and DataList are cleared together; InitAxes finds a channel's samples as
            // DataList[IdList.IndexOf(channel)], so the two lists must keep matching positions.
            this.CountList.Clear();
            this.DataList.Clear();
            this.MsgList.Clear();
            this.Msg2List.Clear();
            this.Msg3List.Clear();
            this.D2List.Clear();
            this.D3List.Clear();
            this.D4List.Clear();
        }

        /// <summary>
        /// 初始化DynamicData对象（1518以后的版本采用）
        /// </summary>
        private void InitDynamicData()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitDynamicData(InitDynamicData));
                return;
            }
            // Only DynamicData is emptied; the per-channel lists cleared by InitData are left as
            // they are, so the two resets are independent.
            DynamicData.Clear();
        }

        /// <summary>
        /// 清空通道选择控件集合
        /// </summary>
        private void InitChannelControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitChannelControls(InitChannelControls));
                return;
            }
            //清空ChannelPanel的所有内部控件（保留mode5状态切换控件）
            for (int i = this.ChannelPanel.Controls.Count - 1; i > 0; i--)
            {
                // Backward removal down to index 1 leaves only the first control, and an empty or
                // single-control panel is left as is.
                this.ChannelPanel.Controls.RemoveAt(i);
            }
        }

        /// <summary>
        /// 重置曲线所有线条对象
        /// </summary>
        private void InitSeries()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitSeries(InitSeries));
                return;
            }
            // The foreach casts every series to FastLine, which holds while InitChart adds only
            // FastLine series; any other series type would throw InvalidCastException.
            foreach (FastLine line in chart.Series)
            {
                // Only points are cleared; the axes, series and checkboxes stay, so a plot can
                // restart in the same mode without a rebuild.
                line.XValues.Clear();
                line.YValues.Clear();
            }
        }

        /// <summary>
        /// 初始化横纵坐标范围(isReal=true,需要重置横坐标最大最小值，false则不需要)
        /// </summary>
        private void InitAxes(bool isReal)
        {
            if (this.InvokeRequired)
            {
                // The bool is forwarded through Invoke's argument array so the re-entered call
                // gets the same value.
                this.Invoke(new Dele_InitAxes(InitAxes), isReal);
                return;
            }
            switch (CurrentMode)
            {
                case 1:
                    // The guard needs a non-empty DataList and samples for the current channel,
                    // because Max throws InvalidOperationException on an empty sequence;
                    // CurrentChannel must also be in IdList, since IndexOf would otherwise return
                    // -1, which is not a valid index.
                    if (DataList.Count > 0 && DataList[IdList.IndexOf(CurrentChannel)].Count > 0)
                    {
                        double maxRpm = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Rpm).Max();
                        double maxInput = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Input).Max();
                        double maxOutput = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Output).Max();
                        double maxVolt = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Volt).Max();
                        // The throttle bound covers both input and output: an Input max of 60 and
                        // an Output max of 75 give 75.
                        if (maxInput < maxOutput)
                        {
                            maxInput = maxOutput;
                        }
                        ChartUtils.SetAxisMax(0, chart.Axes.Custom[0], maxRpm);
                        // Position 2 is the third axis added by InitChart, the current axis in
                        // this layout; position 3 is the voltage axis.
                        ChartUtils.SetAxisMax(1, chart.Axes.Custom[2], maxInput);
                        ChartUtils.SetAxisMax(3, chart.Axes.Custom[3], maxVolt);
                    }
                    break;
                case 4:
                    if (DataList.Count > 0 && DataList[IdList.IndexOf(CurrentChannel)].Count > 0)
                    {
                        double maxRpm = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Rpm).Max();
                        double maxInput = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Input).Max();
                        // Despite its name, maxOutput here holds the voltage maximum, which goes
                        // to custom axis 1.
                        double maxOutput = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Volt).Max();
                        ChartUtils.SetAxisMax(0, chart.Axes.Custom[0], maxRpm);
                        ChartUtils.SetAxisMax(1, chart.Axes.Custom[2], maxInput);
                        ChartUtils.SetAxisMax(3, chart.Axes.Custom[1], maxOutput);
                        // The three acceleration maxima are folded into one: X 1.5, Y 3.2 and Z
                        // 2.0 give 3.2, which is passed with code 4 for custom axis 5.
                        double maxXaxis = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.X_GS).Max();
                        double maxYaxis = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Y_GS).Max();
                        double maxZaxis = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Z_GS).Max();
                        List<double> valueList = new List<double> { maxXaxis, maxYaxis, maxZaxis };
                        ChartUtils.SetAxisMax(4, chart.Axes.Custom[5], valueList.Max());
                    }
                    break;
                // Modes 2, 3, 5, 6 and any other value take this branch, which uses the six-axis
                // positions: 0 for rpm, 2 for the input maximum and 3 for voltage.
                default:
                    if (DataList.Count > 0 && DataList[IdList.IndexOf(CurrentChannel)].Count > 0)
                    {
                        double maxRpm = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Rpm).Max();
                        // In mode 6 the rpm bound is the larger of Rpm and BrushRpm: an Rpm max of
                        // 800 and a BrushRpm max of 950 give 950.
                        if (CurrentMode == 6)
                        {
                            double btRpm = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.BrushRpm).Max();
                            if (btRpm > maxRpm)
                            {
                                maxRpm = btRpm;
                            }
                        }
                        double maxInput = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Input).Max();
                        double maxOutput = DataList[IdList.IndexOf(CurrentChannel)].Select(x => x.Volt).Max();
                        ChartUtils.SetAxisMax(0, chart.Axes.Custom[0], maxRpm);
                        ChartUtils.SetAxisMax(1, chart.Axes.Custom[2], maxInput);
                        ChartUtils.SetAxisMax(3, chart.Axes.Custom[3], maxOutput);
                    }
                    break;
            }
        }
        #endregion
        #region 窗体事件
        /// <summary>
        /// 窗体长宽变换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmUartChart_Resize(object sender, EventArgs e)
        {
            // The width and height are logged at debug level on every resize, before the row
            // height is worked out again.
            Log.Debug($"Width: {this.Width.ToString()}"+ $"    Height: {this.Height.ToString()}");
            //根据数据类型调整通道控件面板高度
            switch (CurrentMode)
            {
                // Same height rule as InitMember, reapplied on each resize, so in modes 1, 4 and 6
                // the row changes to 90 when the form narrows to 1385 or less; the checkboxes are
                // not rebuilt here.
                case 2:
                case 3:
                case 5:
                    //调整通道控件panel高度25*1
                    MainTable.RowStyles[1].Height = 45;
                    break;
                case 1:
                case 4:
                case 6:
                    if (this.Width > 1385)
                    {
                        //调整通道控件panel高度25*1
                        MainTable.RowStyles[1].Height = 45;
                    }
                    else
                    {
                        //调整通道控件panel高度25*2
                        MainTable.RowStyles[1].Height = 90;
                    }
                    break;
            }
        }
        #endregion
    }
}
