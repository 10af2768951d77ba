using FontAwesome.Sharp;

namespace DataLink
{
    public partial class FrmUartChart : System.Windows.Forms.Form
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUartChart));
            chart = new Steema.TeeChart.TChart();
            axis1 = new Steema.TeeChart.Axis(components);
            axis2 = new Steema.TeeChart.Axis(components);
            axis3 = new Steema.TeeChart.Axis(components);
            axis4 = new Steema.TeeChart.Axis(components);
            axis5 = new Steema.TeeChart.Axis(components);
            axis6 = new Steema.TeeChart.Axis(components);
            fastLine1 = new Steema.TeeChart.Styles.FastLine();
            fastLine2 = new Steema.TeeChart.Styles.FastLine();
            fastLine3 = new Steema.TeeChart.Styles.FastLine();
            fastLine4 = new Steema.TeeChart.Styles.FastLine();
            fastLine5 = new Steema.TeeChart.Styles.FastLine();
            fastLine6 = new Steema.TeeChart.Styles.FastLine();
            fastLine7 = new Steema.TeeChart.Styles.FastLine();
            fastLine8 = new Steema.TeeChart.Styles.FastLine();
            fastLine9 = new Steema.TeeChart.Styles.FastLine();
            cursorTool1 = new Steema.TeeChart.Tools.CursorTool();
            AutoSave = new System.Windows.Forms.Timer(components);
            FlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            TbMove = new System.Windows.Forms.TextBox();
            IbZoom = new FontAwesome.Sharp.IconButton();
            CbSeries1 = new System.Windows.Forms.CheckBox();
            CbSeries2 = new System.Windows.Forms.CheckBox();
            CbSeries3 = new System.Windows.Forms.CheckBox();
            CbSeries4 = new System.Windows.Forms.CheckBox();
            CbSeries5 = new System.Windows.Forms.CheckBox();
            CbSeries6 = new System.Windows.Forms.CheckBox();
            CbSeries7 = new System.Windows.Forms.CheckBox();
            CbSeries8 = new System.Windows.Forms.CheckBox();
            CbSeries9 = new System.Windows.Forms.CheckBox();
            ChannelPanel = new System.Windows.Forms.FlowLayoutPanel();
            label12 = new System.Windows.Forms.Label();
            radioButton1 = new System.Windows.Forms.RadioButton();
            MainTable = new System.Windows.Forms.TableLayoutPanel();
            FlowPanel.SuspendLayout();
            ChannelPanel.SuspendLayout();
            MainTable.SuspendLayout();
            SuspendLayout();
            // 
            // chart
            // 
            chart.Aspect.ColorPaletteIndex = 0;
            chart.Aspect.View3D = false;
            chart.Axes.Automatic = true;
            // Bottom
            chart.Axes.Bottom.Grid.Visible = true;
            chart.Axes.Bottom.Increment = 1D;
            chart.Axes.Bottom.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(128, 128, 128);
            chart.Axes.Bottom.Labels.Font.Size = 9;
            chart.Axes.Bottom.Labels.Font.SizeFloat = 9F;
            chart.Axes.Bottom.Labels.MultiLine = true;
            chart.Axes.Bottom.MaximumRound = true;
            chart.Axes.Bottom.MinimumRound = true;
            chart.Axes.Bottom.MinorGrid.Color = System.Drawing.Color.FromArgb(192, 192, 192);
            chart.Axes.Bottom.Title.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            chart.Axes.Bottom.Title.Font.Size = 11;
            chart.Axes.Bottom.Title.Font.SizeFloat = 11F;
            chart.Axes.Bottom.ZoomLimitToAxisBounds = true;
            chart.Axes.Custom.Add(axis1);
            chart.Axes.Custom.Add(axis2);
            chart.Axes.Custom.Add(axis3);
            chart.Axes.Custom.Add(axis4);
            chart.Axes.Custom.Add(axis5);
            chart.Axes.Custom.Add(axis6);
            // Depth
            chart.Axes.Depth.RelativePosition = -100D;
            chart.Axes.Left.Grid.DrawEvery = 2;
            chart.Axes.Left.Labels.Font.Brush.Color = System.Drawing.Color.Gray;
            chart.Axes.Left.Labels.Font.Size = 9;
            chart.Axes.Left.Labels.Font.SizeFloat = 9F;
            chart.Axes.Left.Title.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            chart.Axes.Left.Title.Font.Size = 11;
            chart.Axes.Left.Title.Font.SizeFloat = 11F;
            chart.Axes.Left.Title.Visible = false;
            chart.Axes.Left.Visible = false;
            chart.Axes.Right.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            chart.Axes.Right.Labels.Font.Size = 9;
            chart.Axes.Right.Labels.Font.SizeFloat = 9F;
            chart.Axes.Right.Visible = false;
            chart.Axes.Top.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            chart.Axes.Top.Labels.Font.Size = 9;
            chart.Axes.Top.Labels.Font.SizeFloat = 9F;
            chart.Axes.Top.Visible = false;
            chart.BackColor = System.Drawing.Color.White;
            chart.CurrentTheme = Steema.TeeChart.ThemeType.DarkGray;
            chart.Cursor = System.Windows.Forms.Cursors.Default;
            chart.Dock = System.Windows.Forms.DockStyle.Fill;
            chart.Header.Font.Brush.Color = System.Drawing.Color.Gray;
            chart.Header.Font.Size = 12;
            chart.Header.Font.SizeFloat = 12F;
            chart.Header.Visible = false;
            chart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Top;
            chart.Legend.CheckBoxes = true;
            chart.Legend.CurrentPage = false;
            chart.Legend.Font.Brush.Color = System.Drawing.Color.FromArgb(192, 0, 192);
            chart.Legend.Font.Size = 9;
            chart.Legend.Font.SizeFloat = 9F;
            chart.Legend.FontSeriesColor = true;
            chart.Legend.Shadow.Visible = false;
            chart.Legend.Transparent = true;
            chart.Legend.Visible = false;
            chart.Location = new System.Drawing.Point(3, 88);
            chart.Name = "chart";
            chart.Panel.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            chart.Panel.Brush.Gradient.Visible = false;
            chart.Panel.MarginBottom = 15D;
            chart.Panel.MarginLeft = 225D;
            chart.Panel.MarginRight = 215D;
            chart.Panel.MarginTop = 20D;
            chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            chart.Panel.Transparent = true;
            chart.Panning.Allow = Steema.TeeChart.ScrollModes.Vertical;
            chart.Panning.InsideBounds = true;
            chart.Panning.MouseButton = System.Windows.Forms.MouseButtons.Left;

            // Series (Line Charts)
            chart.Series.Add(fastLine1);
            chart.Series.Add(fastLine2);
            chart.Series.Add(fastLine3);
            chart.Series.Add(fastLine4);
            chart.Series.Add(fastLine5);
            chart.Series.Add(fastLine6);
            chart.Series.Add(fastLine7);
            chart.Series.Add(fastLine8);
            chart.Series.Add(fastLine9);
            chart.Size = new System.Drawing.Size(994, 389);
            chart.TabIndex = 1;
            // Tools (Cursor)
            chart.Tools.Add(cursorTool1);
            // Walls
            chart.Walls.Back.Brush.Visible = false;
            chart.Walls.Back.Transparent = true;
            chart.Walls.Back.Visible = false;
            chart.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            chart.Zoom.Direction = Steema.TeeChart.ZoomDirections.Horizontal;
            chart.Zoom.History = true;
            chart.Zoom.MouseButton = System.Windows.Forms.MouseButtons.Right;
            chart.Scroll += Chart_Scroll;
            // 
            // axis1
            // 
            axis1.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            axis1.Grid.DrawEvery = 5;
            axis1.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            axis1.Grid.Transparency = 10;
            axis1.Horizontal = false;
            axis1.Increment = 0.1D;
            axis1.MaximumRound = true;
            axis1.MinimumRound = true;
            axis1.OtherSide = false;
            axis1.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            axis1.RelativePosition = -70D;
            axis1.Title.Angle = 90;
            axis1.Title.Caption = "转速";
            axis1.Title.Lines = new string[] { "转速" };
            //
            // axis2
            // 
            axis2.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            axis2.Grid.DrawEvery = 5;
            axis2.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            axis2.Grid.Transparency = 10;
            axis2.Horizontal = false;
            axis2.Increment = 0.1D;
            axis2.MaximumRound = true;
            axis2.MinimumRound = true;
            axis2.OtherSide = false;
            axis2.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            axis2.Title.Angle = 90;
            axis2.Title.Caption = "油门";
            axis2.Title.Lines = new string[] { "油门" };
            // 
            // axis3
            // 
            axis3.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            axis3.Grid.DrawEvery = 5;
            axis3.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            axis3.Grid.Transparency = 10;
            axis3.Horizontal = false;
            axis3.Increment = 0.1D;
            axis3.MaximumRound = true;
            axis3.MinimumRound = true;
            axis3.OtherSide = true;
            axis3.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            axis3.Title.Angle = 270;
            axis3.Title.Caption = "电流";
            axis3.Title.Lines = new string[] { "电流" };
            axis3.ZPosition = 0D;
            // 
            // axis4
            // 
            axis4.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            axis4.Grid.DrawEvery = 5;
            axis4.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            axis4.Grid.Transparency = 10;
            axis4.Horizontal = false;
            axis4.Increment = 0.1D;
            axis4.MaximumRound = true;
            axis4.MinimumRound = true;
            axis4.OtherSide = true;
            axis4.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            axis4.RelativePosition = -70D;
            axis4.Title.Angle = 270;
            axis4.Title.Caption = "电压";
            axis4.Title.Lines = new string[] { "电压" };
            axis4.ZPosition = 0D;
            // 
            // axis5
            // 
            axis5.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            axis5.Grid.DrawEvery = 5;
            axis5.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            axis5.Grid.Transparency = 10;
            axis5.Horizontal = false;
            axis5.Increment = 0.1D;
            axis5.MaximumRound = true;
            axis5.MinimumRound = true;
            axis5.OtherSide = true;
            axis5.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            axis5.RelativePosition = -140D;
            axis5.Title.Angle = 270;
            axis5.Title.Caption = "温度";
            axis5.Title.Lines = new string[] { "温度" };
            axis5.ZPosition = 0D;
            // 
            // axis6
            // 
            axis6.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            axis6.Grid.DrawEvery = 5;
            axis6.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            axis6.Grid.Transparency = 10;
            axis6.Horizontal = false;
            axis6.Increment = 0.1D;
            axis6.MaximumRound = true;
            axis6.MinimumRound = true;
            axis6.OtherSide = false;
            axis6.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            axis6.RelativePosition = -145D;
            axis6.Title.Angle = 90;
            axis6.Title.Caption = "电调状态";
            axis6.Title.Lines = new string[] { "电调状态" };
            // 
            // fastLine1
            // 
            fastLine1.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            fastLine1.ColorEach = false;
            fastLine1.CustomVertAxis = axis1;
            fastLine1.LinePen.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            fastLine1.LinePen.Width = 2;
            fastLine1.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine1.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine1.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine1.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            fastLine1.Marks.Brush.Gradient.UseMiddle = true;
            fastLine1.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            fastLine1.Marks.Pen.Color = System.Drawing.Color.FromArgb(230, 0, 0);
            fastLine1.Marks.Shadow.Visible = false;
            fastLine1.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.TopLeft;
            fastLine1.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos")));
            fastLine1.Marks.TailParams.Margin = 0F;
            fastLine1.Marks.TailParams.PointerHeight = 5D;
            fastLine1.Marks.TailParams.PointerWidth = 8D;
            fastLine1.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            fastLine1.OriginalCursor = System.Windows.Forms.Cursors.Default;
            fastLine1.Title = "转速";
            fastLine1.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            fastLine1.UseExtendedNumRange = false;
            fastLine1.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            fastLine1.XValues.DataMember = "No";
            fastLine1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            fastLine1.YValues.DataMember = "Rpm";
            // 
            // fastLine2
            // 
            fastLine2.Color = System.Drawing.Color.FromArgb(0, 128, 0);
            fastLine2.ColorEach = false;
            fastLine2.CustomVertAxis = axis2;
            fastLine2.LinePen.Color = System.Drawing.Color.FromArgb(0, 128, 0);
            fastLine2.LinePen.Width = 2;
            fastLine2.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine2.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine2.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine2.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            fastLine2.Marks.Brush.Gradient.UseMiddle = true;
            fastLine2.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            fastLine2.Marks.Pen.Color = System.Drawing.Color.FromArgb(0, 115, 0);
            fastLine2.Marks.Shadow.Visible = false;
            fastLine2.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.TopLeft;
            fastLine2.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos1")));
            fastLine2.Marks.TailParams.Margin = 0F;
            fastLine2.Marks.TailParams.PointerHeight = 5D;
            fastLine2.Marks.TailParams.PointerWidth = 8D;
            fastLine2.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            fastLine2.OriginalCursor = System.Windows.Forms.Cursors.Default;
            fastLine2.Title = "油门";
            fastLine2.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            fastLine2.UseExtendedNumRange = false;
            fastLine2.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            fastLine2.XValues.DataMember = "No";
            fastLine2.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            fastLine2.YValues.DataMember = "Pwm";
            // 
            // fastLine3
            // 
            fastLine3.Color = System.Drawing.Color.FromArgb(255, 255, 0);
            fastLine3.ColorEach = false;
            fastLine3.CustomVertAxis = axis3;
            fastLine3.LinePen.Color = System.Drawing.Color.FromArgb(255, 255, 0);
            fastLine3.LinePen.Width = 2;
            fastLine3.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine3.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine3.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine3.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            fastLine3.Marks.Brush.Gradient.UseMiddle = true;
            fastLine3.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            fastLine3.Marks.Pen.Color = System.Drawing.Color.FromArgb(230, 230, 0);
            fastLine3.Marks.Shadow.Visible = false;
            fastLine3.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.TopLeft;
            fastLine3.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos2")));
            fastLine3.Marks.TailParams.Margin = 0F;
            fastLine3.Marks.TailParams.PointerHeight = 5D;
            fastLine3.Marks.TailParams.PointerWidth = 8D;
            fastLine3.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            fastLine3.OriginalCursor = System.Windows.Forms.Cursors.Default;
            fastLine3.Title = "电流";
            fastLine3.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            fastLine3.UseExtendedNumRange = false;
            fastLine3.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            fastLine3.XValues.DataMember = "No";
            fastLine3.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            fastLine3.YValues.DataMember = "Input";
            // 
            // fastLine4
            // 
            fastLine4.Color = System.Drawing.Color.FromArgb(0, 0, 255);
            fastLine4.ColorEach = false;
            fastLine4.CustomVertAxis = axis4;
            fastLine4.LinePen.Color = System.Drawing.Color.FromArgb(0, 0, 255);
            fastLine4.LinePen.Width = 2;
            fastLine4.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine4.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine4.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine4.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            fastLine4.Marks.Brush.Gradient.UseMiddle = true;
            fastLine4.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            fastLine4.Marks.Pen.Color = System.Drawing.Color.FromArgb(0, 0, 230);
            fastLine4.Marks.Shadow.Visible = false;
            fastLine4.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.TopLeft;
            fastLine4.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos3")));
            fastLine4.Marks.TailParams.Margin = 0F;
            fastLine4.Marks.TailParams.PointerHeight = 5D;
            fastLine4.Marks.TailParams.PointerWidth = 8D;
            fastLine4.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            fastLine4.OriginalCursor = System.Windows.Forms.Cursors.Default;
            fastLine4.Title = "电压";
            fastLine4.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            fastLine4.UseExtendedNumRange = false;
            fastLine4.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            fastLine4.XValues.DataMember = "No";
            fastLine4.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            fastLine4.YValues.DataMember = "Volt";
            // 
            // fastLine5
            // 
            fastLine5.Color = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine5.ColorEach = false;
            fastLine5.CustomVertAxis = axis5;
            fastLine5.LinePen.Color = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine5.LinePen.Width = 2;
            fastLine5.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine5.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine5.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine5.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            fastLine5.Marks.Brush.Gradient.UseMiddle = true;
            fastLine5.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            fastLine5.Marks.Pen.Color = System.Drawing.Color.FromArgb(115, 115, 115);
            fastLine5.Marks.Shadow.Visible = false;
            fastLine5.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.TopLeft;
            fastLine5.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos4")));
            fastLine5.Marks.TailParams.Margin = 0F;
            fastLine5.Marks.TailParams.PointerHeight = 5D;
            fastLine5.Marks.TailParams.PointerWidth = 8D;
            fastLine5.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            fastLine5.OriginalCursor = System.Windows.Forms.Cursors.Default;
            fastLine5.Title = "温度";
            fastLine5.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            fastLine5.UseExtendedNumRange = false;
            fastLine5.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            fastLine5.XValues.DataMember = "No";
            fastLine5.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            fastLine5.YValues.DataMember = "Temperature";
            // 
            // fastLine6
            // 
            fastLine6.Color = System.Drawing.Color.FromArgb(255, 0, 255);
            fastLine6.ColorEach = false;
            fastLine6.CustomVertAxis = axis5;
            fastLine6.LinePen.Color = System.Drawing.Color.FromArgb(255, 0, 255);
            fastLine6.LinePen.Width = 2;
            fastLine6.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine6.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine6.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine6.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            fastLine6.Marks.Brush.Gradient.UseMiddle = true;
            fastLine6.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            fastLine6.Marks.Pen.Color = System.Drawing.Color.FromArgb(230, 0, 230);
            fastLine6.Marks.Shadow.Visible = false;
            fastLine6.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.TopLeft;
            fastLine6.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos5")));
            fastLine6.Marks.TailParams.Margin = 0F;
            fastLine6.Marks.TailParams.PointerHeight = 5D;
            fastLine6.Marks.TailParams.PointerWidth = 8D;
            fastLine6.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            fastLine6.OriginalCursor = System.Windows.Forms.Cursors.Default;
            fastLine6.Title = "电调温度";
            fastLine6.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            fastLine6.UseExtendedNumRange = false;
            fastLine6.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            fastLine6.XValues.DataMember = "No";
            fastLine6.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            fastLine6.YValues.DataMember = "Mos";
            // 
            // fastLine7
            // 
            fastLine7.Color = System.Drawing.Color.FromArgb(0, 128, 128);
            fastLine7.ColorEach = false;
            fastLine7.CustomVertAxis = axis5;
            fastLine7.LinePen.Color = System.Drawing.Color.FromArgb(0, 128, 128);
            fastLine7.LinePen.Width = 2;
            fastLine7.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine7.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine7.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine7.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            fastLine7.Marks.Brush.Gradient.UseMiddle = true;
            fastLine7.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            fastLine7.Marks.Pen.Color = System.Drawing.Color.FromArgb(0, 115, 115);
            fastLine7.Marks.Shadow.Visible = false;
            fastLine7.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.TopLeft;
            fastLine7.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos6")));
            fastLine7.Marks.TailParams.Margin = 0F;
            fastLine7.Marks.TailParams.PointerHeight = 5D;
            fastLine7.Marks.TailParams.PointerWidth = 8D;
            fastLine7.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            fastLine7.OriginalCursor = System.Windows.Forms.Cursors.Default;
            fastLine7.Title = "电容温度";
            fastLine7.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            fastLine7.UseExtendedNumRange = false;
            fastLine7.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            fastLine7.XValues.DataMember = "No";
            fastLine7.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            fastLine7.YValues.DataMember = "Cap";
            // 
            // fastLine8
            // 
            fastLine8.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            fastLine8.ColorEach = false;
            fastLine8.CustomVertAxis = axis5;
            fastLine8.LinePen.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            fastLine8.LinePen.Width = 2;
            fastLine8.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine8.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine8.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine8.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            fastLine8.Marks.Brush.Gradient.UseMiddle = true;
            fastLine8.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            fastLine8.Marks.Pen.Color = System.Drawing.Color.FromArgb(0, 0, 115);
            fastLine8.Marks.Shadow.Visible = false;
            fastLine8.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.TopLeft;
            fastLine8.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos7")));
            fastLine8.Marks.TailParams.Margin = 0F;
            fastLine8.Marks.TailParams.PointerHeight = 5D;
            fastLine8.Marks.TailParams.PointerWidth = 8D;
            fastLine8.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            fastLine8.OriginalCursor = System.Windows.Forms.Cursors.Default;
            fastLine8.Title = "电机温度";
            fastLine8.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            fastLine8.UseExtendedNumRange = false;
            fastLine8.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            fastLine8.XValues.DataMember = "No";
            fastLine8.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            fastLine8.YValues.DataMember = "MotorTemperature";
            // 
            // fastLine9
            // 
            fastLine9.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            fastLine9.ColorEach = false;
            fastLine9.CustomVertAxis = axis6;
            fastLine9.LinePen.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            fastLine9.LinePen.Width = 2;
            fastLine9.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine9.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            fastLine9.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            fastLine9.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            fastLine9.Marks.Brush.Gradient.UseMiddle = true;
            fastLine9.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            fastLine9.Marks.Pen.Color = System.Drawing.Color.FromArgb(0, 0, 115);
            fastLine9.Marks.Shadow.Visible = false;
            fastLine9.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.TopLeft;
            fastLine9.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos8")));
            fastLine9.Marks.TailParams.Margin = 0F;
            fastLine9.Marks.TailParams.PointerHeight = 5D;
            fastLine9.Marks.TailParams.PointerWidth = 8D;
            fastLine9.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.Rectangle;
            fastLine9.OriginalCursor = System.Windows.Forms.Cursors.Default;
            fastLine9.Title = "电调状态";
            fastLine9.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            fastLine9.UseExtendedNumRange = false;
            fastLine9.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            fastLine9.XValues.DataMember = "No";
            fastLine9.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            fastLine9.YValues.DataMember = "Status";

            // cursorTool1
            // 
            cursorTool1.FollowMouse = true;
            cursorTool1.OriginalCursor = System.Windows.Forms.Cursors.Default;
            cursorTool1.Change += CursorTool_Change;
            // 
            // AutoSave
            // 
            AutoSave.Interval = 1800000;
            AutoSave.Tick += AutoSave_Tick;
            // 
            // FlowPanel
            // 
            FlowPanel.BackColor = System.Drawing.Color.White;
            FlowPanel.Controls.Add(TbMove);
            FlowPanel.Controls.Add(IbZoom);
            FlowPanel.Controls.Add(CbSeries1);
            FlowPanel.Controls.Add(CbSeries2);
            FlowPanel.Controls.Add(CbSeries3);
            FlowPanel.Controls.Add(CbSeries4);
            FlowPanel.Controls.Add(CbSeries5);
            FlowPanel.Controls.Add(CbSeries6);
            FlowPanel.Controls.Add(CbSeries7);
            FlowPanel.Controls.Add(CbSeries8);
            FlowPanel.Controls.Add(CbSeries9);
            FlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            FlowPanel.Location = new System.Drawing.Point(3, 43);
            FlowPanel.Name = "FlowPanel";
            FlowPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            FlowPanel.Size = new System.Drawing.Size(994, 39);
            FlowPanel.TabIndex = 162;
            // 
            // TbMove
            // 
            TbMove.Location = new System.Drawing.Point(18, 8);
            TbMove.Margin = new System.Windows.Forms.Padding(8);
            TbMove.Name = "TbMove";
            TbMove.ReadOnly = true;
            TbMove.Size = new System.Drawing.Size(25, 25);
            TbMove.TabIndex = 9;
            TbMove.KeyDown += TbMove_KeyDown;
            // 
            // IbZoom
            // 
            IbZoom.Flip = FlipOrientation.Normal;
            IbZoom.IconChar = FontAwesome.Sharp.IconChar.Expand;
            IbZoom.IconColor = System.Drawing.Color.DodgerBlue;
            IbZoom.IconSize = 24;
            IbZoom.Location = new System.Drawing.Point(56, 5);
            IbZoom.Margin = new System.Windows.Forms.Padding(5);
            IbZoom.Name = "IbZoom";
            IbZoom.Rotation = 0D;
            IbZoom.Size = new System.Drawing.Size(30, 30);
            IbZoom.TabIndex = 8;
            IbZoom.UseVisualStyleBackColor = true;
            IbZoom.Click += IbZoom_Click;
            // 
            // CbSeries1
            // 
            CbSeries1.AutoSize = true;
            CbSeries1.Checked = true;
            CbSeries1.CheckState = System.Windows.Forms.CheckState.Checked;
            CbSeries1.ForeColor = System.Drawing.Color.Black;
            CbSeries1.Location = new System.Drawing.Point(101, 10);
            CbSeries1.Margin = new System.Windows.Forms.Padding(10);
            CbSeries1.Name = "CbSeries1";
            CbSeries1.Size = new System.Drawing.Size(59, 19);
            CbSeries1.TabIndex = 0;
            CbSeries1.Tag = "0";
            CbSeries1.Text = "转速";
            CbSeries1.UseVisualStyleBackColor = true;
            CbSeries1.CheckedChanged += Series_CheckedChanged;
            // 
            // CbSeries2
            // 
            CbSeries2.AutoSize = true;
            CbSeries2.Checked = true;
            CbSeries2.CheckState = System.Windows.Forms.CheckState.Checked;
            CbSeries2.ForeColor = System.Drawing.Color.Black;
            CbSeries2.Location = new System.Drawing.Point(180, 10);
            CbSeries2.Margin = new System.Windows.Forms.Padding(10);
            CbSeries2.Name = "CbSeries2";
            CbSeries2.Size = new System.Drawing.Size(59, 19);
            CbSeries2.TabIndex = 1;
            CbSeries2.Tag = "1";
            CbSeries2.Text = "油门";
            CbSeries2.UseVisualStyleBackColor = true;
            CbSeries2.CheckedChanged += Series_CheckedChanged;
            // 
            // CbSeries3
            // 
            CbSeries3.AutoSize = true;
            CbSeries3.Checked = true;
            CbSeries3.CheckState = System.Windows.Forms.CheckState.Checked;
            CbSeries3.ForeColor = System.Drawing.Color.Black;
            CbSeries3.Location = new System.Drawing.Point(259, 10);
            CbSeries3.Margin = new System.Windows.Forms.Padding(10);
            CbSeries3.Name = "CbSeries3";
            CbSeries3.Size = new System.Drawing.Size(59, 19);
            CbSeries3.TabIndex = 2;
            CbSeries3.Tag = "2";
            CbSeries3.Text = "电流";
            CbSeries3.UseVisualStyleBackColor = true;
            CbSeries3.CheckedChanged += Series_CheckedChanged;
            // 
            // CbSeries4
            // 
            CbSeries4.AutoSize = true;
            CbSeries4.Checked = true;
            CbSeries4.CheckState = System.Windows.Forms.CheckState.Checked;
            CbSeries4.ForeColor = System.Drawing.Color.Black;
            CbSeries4.Location = new System.Drawing.Point(338, 10);
            CbSeries4.Margin = new System.Windows.Forms.Padding(10);
            CbSeries4.Name = "CbSeries4";
            CbSeries4.Size = new System.Drawing.Size(59, 19);
            CbSeries4.TabIndex = 3;
            CbSeries4.Tag = "3";
            CbSeries4.Text = "电压";
            CbSeries4.UseVisualStyleBackColor = true;
            CbSeries4.CheckedChanged += Series_CheckedChanged;
            // 
            // CbSeries5
            // 
            CbSeries5.AutoSize = true;
            CbSeries5.Checked = true;
            CbSeries5.CheckState = System.Windows.Forms.CheckState.Checked;
            CbSeries5.ForeColor = System.Drawing.Color.Black;
            CbSeries5.Location = new System.Drawing.Point(417, 10);
            CbSeries5.Margin = new System.Windows.Forms.Padding(10);
            CbSeries5.Name = "CbSeries5";
            CbSeries5.Size = new System.Drawing.Size(59, 19);
            CbSeries5.TabIndex = 4;
            CbSeries5.Tag = "4";
            CbSeries5.Text = "温度";
            CbSeries5.UseVisualStyleBackColor = true;
            CbSeries5.CheckedChanged += Series_CheckedChanged;
            // 
            // CbSeries6
            // 
            CbSeries6.AutoSize = true;
            CbSeries6.Checked = true;
            CbSeries6.CheckState = System.Windows.Forms.CheckState.Checked;
            CbSeries6.ForeColor = System.Drawing.Color.Black;
            CbSeries6.Location = new System.Drawing.Point(496, 10);
            CbSeries6.Margin = new System.Windows.Forms.Padding(10);
            CbSeries6.Name = "CbSeries6";
            CbSeries6.Size = new System.Drawing.Size(89, 19);
            CbSeries6.TabIndex = 5;
            CbSeries6.Tag = "5";
            CbSeries6.Text = "电调温度";
            CbSeries6.UseVisualStyleBackColor = true;
            CbSeries6.CheckedChanged += Series_CheckedChanged;
            // 
            // CbSeries7
            // 
            CbSeries7.AutoSize = true;
            CbSeries7.Checked = true;
            CbSeries7.CheckState = System.Windows.Forms.CheckState.Checked;
            CbSeries7.ForeColor = System.Drawing.Color.Black;
            CbSeries7.Location = new System.Drawing.Point(605, 10);
            CbSeries7.Margin = new System.Windows.Forms.Padding(10);
            CbSeries7.Name = "CbSeries7";
            CbSeries7.Size = new System.Drawing.Size(89, 19);
            CbSeries7.TabIndex = 6;
            CbSeries7.Tag = "6";
            CbSeries7.Text = "电容温度";
            CbSeries7.UseVisualStyleBackColor = true;
            CbSeries7.CheckedChanged += Series_CheckedChanged;
            // 
            // CbSeries8
            // 
            CbSeries8.AutoSize = true;
            CbSeries8.Checked = true;
            CbSeries8.CheckState = System.Windows.Forms.CheckState.Checked;
            CbSeries8.ForeColor = System.Drawing.Color.Black;
            CbSeries8.Location = new System.Drawing.Point(714, 10);
            CbSeries8.Margin = new System.Windows.Forms.Padding(10);
            CbSeries8.Name = "CbSeries8";
            CbSeries8.Size = new System.Drawing.Size(89, 19);
            CbSeries8.TabIndex = 7;
            CbSeries8.Tag = "7";
            CbSeries8.Text = "电机温度";
            CbSeries8.UseVisualStyleBackColor = true;
            CbSeries8.CheckedChanged += Series_CheckedChanged;
            // 
            // CbSeries9
            // 
            CbSeries9.AutoSize = true;
            CbSeries9.Checked = true;
            CbSeries9.CheckState = System.Windows.Forms.CheckState.Checked;
            CbSeries9.ForeColor = System.Drawing.Color.Black;
            CbSeries9.Location = new System.Drawing.Point(823, 10);
            CbSeries9.Margin = new System.Windows.Forms.Padding(10);
            CbSeries9.Name = "CbSeries9";
            CbSeries9.Size = new System.Drawing.Size(89, 19);
            CbSeries9.TabIndex = 8;
            CbSeries9.Tag = "8";
            CbSeries9.Text = "电调状态";
            CbSeries9.UseVisualStyleBackColor = true;
            CbSeries9.CheckedChanged += Series_CheckedChanged;
            // 
            // ChannelPanel
            // 
            ChannelPanel.BackColor = System.Drawing.Color.White;
            ChannelPanel.Controls.Add(label12);
            ChannelPanel.Controls.Add(radioButton1);
            ChannelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            ChannelPanel.Location = new System.Drawing.Point(3, 3);
            ChannelPanel.Name = "ChannelPanel";
            ChannelPanel.Size = new System.Drawing.Size(994, 34);
            ChannelPanel.TabIndex = 163;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(10, 10);
            label12.Margin = new System.Windows.Forms.Padding(10);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(23, 15);
            label12.TabIndex = 1;
            label12.Text = "ID";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Location = new System.Drawing.Point(46, 8);
            radioButton1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(36, 19);
            radioButton1.TabIndex = 2;
            radioButton1.TabStop = true;
            radioButton1.Text = "0";
            radioButton1.UseVisualStyleBackColor = true;
            // 
            // MainTable
            // 
            MainTable.ColumnCount = 1;
            MainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            MainTable.Controls.Add(chart, 0, 2);
            MainTable.Controls.Add(FlowPanel, 0, 1);
            MainTable.Controls.Add(ChannelPanel, 0, 0);
            MainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            MainTable.Location = new System.Drawing.Point(0, 0);
            MainTable.Name = "MainTable";
            MainTable.RowCount = 3;
            MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            MainTable.Size = new System.Drawing.Size(1000, 480);
            MainTable.TabIndex = 3;
            // 
            // FrmUartChart
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(1000, 480);
            Controls.Add(MainTable);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "FrmUartChart";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "FrmUartChart";
            Load += FrmUartChart_Load;
            VisibleChanged += FrmUartChart_VisibleChanged;
            Resize += FrmUartChart_Resize;
            FlowPanel.ResumeLayout(false);
            FlowPanel.PerformLayout();
            ChannelPanel.ResumeLayout(false);
            ChannelPanel.PerformLayout();
            MainTable.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
