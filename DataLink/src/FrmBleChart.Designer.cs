namespace DataLink
{
    partial class FrmBleChart
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBleChart));
            this.chart = new Steema.TeeChart.TChart();
            this.axis1 = new Steema.TeeChart.Axis(this.components);
            this.axis2 = new Steema.TeeChart.Axis(this.components);
            this.axis3 = new Steema.TeeChart.Axis(this.components);
            this.axis4 = new Steema.TeeChart.Axis(this.components);
            this.axis5 = new Steema.TeeChart.Axis(this.components);
            this.axis6 = new Steema.TeeChart.Axis(this.components);
            this.fastLine1 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine2 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine3 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine4 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine5 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine6 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine7 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine8 = new Steema.TeeChart.Styles.FastLine();
            this.fastLine9 = new Steema.TeeChart.Styles.FastLine();
            this.cursorTool1 = new Steema.TeeChart.Tools.CursorTool();
            this.AutoSave = new System.Windows.Forms.Timer(this.components);
            this.FlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.TbMove = new System.Windows.Forms.TextBox();
            this.IbZoom = new FontAwesome.Sharp.IconButton();
            this.CbSeries1 = new System.Windows.Forms.CheckBox();
            this.CbSeries2 = new System.Windows.Forms.CheckBox();
            this.CbSeries3 = new System.Windows.Forms.CheckBox();
            this.CbSeries4 = new System.Windows.Forms.CheckBox();
            this.CbSeries5 = new System.Windows.Forms.CheckBox();
            this.CbSeries6 = new System.Windows.Forms.CheckBox();
            this.CbSeries7 = new System.Windows.Forms.CheckBox();
            this.CbSeries8 = new System.Windows.Forms.CheckBox();
            this.CbSeries9 = new System.Windows.Forms.CheckBox();
            this.ChannelPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.MainTable = new System.Windows.Forms.TableLayoutPanel();
            this.FlowPanel.SuspendLayout();
            this.ChannelPanel.SuspendLayout();
            this.MainTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.Aspect.ColorPaletteIndex = 0;
            this.chart.Aspect.View3D = false;
            this.chart.Axes.Automatic = true;
            this.chart.Axes.Bottom.Grid.Visible = true;
            this.chart.Axes.Bottom.Increment = 1D;
            this.chart.Axes.Bottom.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(128, 128, 128);
            this.chart.Axes.Bottom.Labels.Font.Size = 9;
            this.chart.Axes.Bottom.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Bottom.Labels.MultiLine = true;
            this.chart.Axes.Bottom.MaximumRound = true;
            this.chart.Axes.Bottom.MinimumRound = true;
            this.chart.Axes.Bottom.MinorGrid.Color = System.Drawing.Color.FromArgb(192, 192, 192);
            this.chart.Axes.Bottom.Title.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chart.Axes.Bottom.Title.Font.Size = 11;
            this.chart.Axes.Bottom.Title.Font.SizeFloat = 11F;
            this.chart.Axes.Bottom.ZoomLimitToAxisBounds = true;
            this.chart.Axes.Custom.Add(this.axis1);
            this.chart.Axes.Custom.Add(this.axis2);
            this.chart.Axes.Custom.Add(this.axis3);
            this.chart.Axes.Custom.Add(this.axis4);
            this.chart.Axes.Custom.Add(this.axis5);
            this.chart.Axes.Custom.Add(this.axis6);
            this.chart.Axes.Depth.RelativePosition = -100D;
            this.chart.Axes.Left.Grid.DrawEvery = 2;
            this.chart.Axes.Left.Labels.Font.Brush.Color = System.Drawing.Color.Gray;
            this.chart.Axes.Left.Labels.Font.Size = 9;
            this.chart.Axes.Left.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Left.Title.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chart.Axes.Left.Title.Font.Size = 11;
            this.chart.Axes.Left.Title.Font.SizeFloat = 11F;
            this.chart.Axes.Left.Title.Visible = false;
            this.chart.Axes.Left.Visible = false;
            this.chart.Axes.Right.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chart.Axes.Right.Labels.Font.Size = 9;
            this.chart.Axes.Right.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Right.Visible = false;
            this.chart.Axes.Top.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chart.Axes.Top.Labels.Font.Size = 9;
            this.chart.Axes.Top.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Top.Visible = false;
            this.chart.BackColor = System.Drawing.Color.White;
            this.chart.CurrentTheme = (Steema.TeeChart.ThemeType)16;
            this.chart.Cursor = System.Windows.Forms.Cursors.Default;
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Header.Font.Brush.Color = System.Drawing.Color.Gray;
            this.chart.Header.Font.Size = 12;
            this.chart.Header.Font.SizeFloat = 12F;
            this.chart.Header.Visible = false;
            this.chart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Top;
            this.chart.Legend.CheckBoxes = true;
            this.chart.Legend.CurrentPage = false;
            this.chart.Legend.Font.Brush.Color = System.Drawing.Color.FromArgb(192, 0, 192);
            this.chart.Legend.Font.Size = 9;
            this.chart.Legend.Font.SizeFloat = 9F;
            this.chart.Legend.FontSeriesColor = true;
            this.chart.Legend.Shadow.Visible = false;
            this.chart.Legend.Transparent = true;
            this.chart.Legend.Visible = false;
            this.chart.Location = new System.Drawing.Point(3, 88);
            this.chart.Name = "chart";
            this.chart.Panel.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.chart.Panel.Brush.Gradient.Visible = false;
            this.chart.Panel.MarginBottom = 15D;
            this.chart.Panel.MarginLeft = 225D;
            this.chart.Panel.MarginRight = 215D;
            this.chart.Panel.MarginTop = 20D;
            this.chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.chart.Panel.Transparent = true;
            this.chart.Panning.Allow = Steema.TeeChart.ScrollModes.Vertical;
            this.chart.Panning.InsideBounds = true;
            this.chart.Panning.MouseButton = System.Windows.Forms.MouseButtons.Left;
            this.chart.Series.Add(this.fastLine1);
            this.chart.Series.Add(this.fastLine2);
            this.chart.Series.Add(this.fastLine3);
            this.chart.Series.Add(this.fastLine4);
            this.chart.Series.Add(this.fastLine5);
            this.chart.Series.Add(this.fastLine6);
            this.chart.Series.Add(this.fastLine7);
            this.chart.Series.Add(this.fastLine8);
            this.chart.Series.Add(this.fastLine9);
            this.chart.Size = new System.Drawing.Size(994, 389);
            this.chart.TabIndex = 1;
            this.chart.Tools.Add(this.cursorTool1);
            this.chart.Walls.Back.Brush.Visible = false;
            this.chart.Walls.Back.Transparent = true;
            this.chart.Walls.Back.Visible = false;
            this.chart.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.chart.Zoom.Direction = Steema.TeeChart.ZoomDirections.Horizontal;
            this.chart.Zoom.History = true;
            this.chart.Zoom.MouseButton = System.Windows.Forms.MouseButtons.Right;
            this.chart.Scroll += new System.EventHandler(this.Chart_Scroll);
            // 
            // axis1
            // 
            this.axis1.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            this.axis1.Grid.DrawEvery = 5;
            this.axis1.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.axis1.Grid.Transparency = 10;
            this.axis1.Horizontal = false;
            this.axis1.Increment = 0.1D;
            this.axis1.MaximumRound = true;
            this.axis1.MinimumRound = true;
            this.axis1.OtherSide = false;
            this.axis1.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis1.RelativePosition = -70D;
            this.axis1.Title.Angle = 90;
            this.axis1.Title.Caption = "转速";
            this.axis1.Title.Lines = new string[] { "转速" };
            // 
            // axis2
            // 
            this.axis2.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            this.axis2.Grid.DrawEvery = 5;
            this.axis2.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.axis2.Grid.Transparency = 10;
            this.axis2.Horizontal = false;
            this.axis2.Increment = 0.1D;
            this.axis2.MaximumRound = true;
            this.axis2.MinimumRound = true;
            this.axis2.OtherSide = false;
            this.axis2.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis2.Title.Angle = 90;
            this.axis2.Title.Caption = "油门";
            this.axis2.Title.Lines = new string[] { "油门" };
            // 
            // axis3
            // 
            this.axis3.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            this.axis3.Grid.DrawEvery = 5;
            this.axis3.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.axis3.Grid.Transparency = 10;
            this.axis3.Horizontal = false;
            this.axis3.Increment = 0.1D;
            this.axis3.MaximumRound = true;
            this.axis3.MinimumRound = true;
            this.axis3.OtherSide = true;
            this.axis3.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis3.Title.Angle = 270;
            this.axis3.Title.Caption = "电流";
            this.axis3.Title.Lines = new string[] { "电流" };
            this.axis3.ZPosition = 0D;
            // 
            // axis4
            // 
            this.axis4.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            this.axis4.Grid.DrawEvery = 5;
            this.axis4.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.axis4.Grid.Transparency = 10;
            this.axis4.Horizontal = false;
            this.axis4.Increment = 0.1D;
            this.axis4.MaximumRound = true;
            this.axis4.MinimumRound = true;
            this.axis4.OtherSide = true;
            this.axis4.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis4.RelativePosition = -70D;
            this.axis4.Title.Angle = 270;
            this.axis4.Title.Caption = "电压";
            this.axis4.Title.Lines = new string[] { "电压" };
            this.axis4.ZPosition = 0D;
            // 
            // axis5
            // 
            this.axis5.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            this.axis5.Grid.DrawEvery = 5;
            this.axis5.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.axis5.Grid.Transparency = 10;
            this.axis5.Horizontal = false;
            this.axis5.Increment = 0.1D;
            this.axis5.MaximumRound = true;
            this.axis5.MinimumRound = true;
            this.axis5.OtherSide = true;
            this.axis5.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis5.RelativePosition = -140D;
            this.axis5.Title.Angle = 270;
            this.axis5.Title.Caption = "温度";
            this.axis5.Title.Lines = new string[] { "温度" };
            this.axis5.ZPosition = 0D;
            // 
            // axis6
            // 
            this.axis6.Grid.Color = System.Drawing.Color.FromArgb(229, 224, 224, 224);
            this.axis6.Grid.DrawEvery = 5;
            this.axis6.Grid.Style = System.Drawing.Drawing2D.DashStyle.Dot;
            this.axis6.Grid.Transparency = 10;
            this.axis6.Horizontal = false;
            this.axis6.Increment = 0.1D;
            this.axis6.MaximumRound = true;
            this.axis6.MinimumRound = true;
            this.axis6.OtherSide = false;
            this.axis6.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.axis6.RelativePosition = -145D;
            this.axis6.Title.Angle = 90;
            this.axis6.Title.Caption = "电调状态";
            this.axis6.Title.Lines = new string[] { "电调状态" };
            // 
            // fastLine1
            // 
            this.fastLine1.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            this.fastLine1.ColorEach = false;
            this.fastLine1.CustomVertAxis = this.axis1;
            this.fastLine1.LinePen.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            this.fastLine1.LinePen.Width = 2;
            this.fastLine1.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine1.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine1.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine1.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine1.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine1.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine1.Marks.Pen.Color = System.Drawing.Color.FromArgb(230, 0, 0);
            this.fastLine1.Marks.Shadow.Visible = false;
            this.fastLine1.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine1.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos")));
            this.fastLine1.Marks.TailParams.Margin = 0F;
            this.fastLine1.Marks.TailParams.PointerHeight = 5D;
            this.fastLine1.Marks.TailParams.PointerWidth = 8D;
            this.fastLine1.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine1.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.fastLine1.Title = "转速";
            this.fastLine1.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine1.UseExtendedNumRange = false;
            this.fastLine1.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine1.XValues.DataMember = "No";
            this.fastLine1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine1.YValues.DataMember = "Rpm";
            // 
            // fastLine2
            // 
            this.fastLine2.Color = System.Drawing.Color.FromArgb(0, 128, 0);
            this.fastLine2.ColorEach = false;
            this.fastLine2.CustomVertAxis = this.axis2;
            this.fastLine2.LinePen.Color = System.Drawing.Color.FromArgb(0, 128, 0);
            this.fastLine2.LinePen.Width = 2;
            this.fastLine2.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine2.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine2.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine2.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine2.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine2.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine2.Marks.Pen.Color = System.Drawing.Color.FromArgb(0, 115, 0);
            this.fastLine2.Marks.Shadow.Visible = false;
            this.fastLine2.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine2.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos1")));
            this.fastLine2.Marks.TailParams.Margin = 0F;
            this.fastLine2.Marks.TailParams.PointerHeight = 5D;
            this.fastLine2.Marks.TailParams.PointerWidth = 8D;
            this.fastLine2.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine2.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.fastLine2.Title = "油门";
            this.fastLine2.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine2.UseExtendedNumRange = false;
            this.fastLine2.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine2.XValues.DataMember = "No";
            this.fastLine2.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine2.YValues.DataMember = "Pwm";
            // 
            // fastLine3
            // 
            this.fastLine3.Color = System.Drawing.Color.FromArgb(255, 255, 0);
            this.fastLine3.ColorEach = false;
            this.fastLine3.CustomVertAxis = this.axis3;
            this.fastLine3.LinePen.Color = System.Drawing.Color.FromArgb(255, 255, 0);
            this.fastLine3.LinePen.Width = 2;
            this.fastLine3.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine3.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine3.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine3.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine3.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine3.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine3.Marks.Pen.Color = System.Drawing.Color.FromArgb(230, 230, 0);
            this.fastLine3.Marks.Shadow.Visible = false;
            this.fastLine3.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine3.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos2")));
            this.fastLine3.Marks.TailParams.Margin = 0F;
            this.fastLine3.Marks.TailParams.PointerHeight = 5D;
            this.fastLine3.Marks.TailParams.PointerWidth = 8D;
            this.fastLine3.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine3.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.fastLine3.Title = "电流";
            this.fastLine3.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine3.UseExtendedNumRange = false;
            this.fastLine3.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine3.XValues.DataMember = "No";
            this.fastLine3.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine3.YValues.DataMember = "Input";
            // 
            // fastLine4
            // 
            this.fastLine4.Color = System.Drawing.Color.FromArgb(0, 0, 255);
            this.fastLine4.ColorEach = false;
            this.fastLine4.CustomVertAxis = this.axis4;
            this.fastLine4.LinePen.Color = System.Drawing.Color.FromArgb(0, 0, 255);
            this.fastLine4.LinePen.Width = 2;
            this.fastLine4.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine4.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine4.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine4.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine4.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine4.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine4.Marks.Pen.Color = System.Drawing.Color.FromArgb(0, 0, 230);
            this.fastLine4.Marks.Shadow.Visible = false;
            this.fastLine4.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine4.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos3")));
            this.fastLine4.Marks.TailParams.Margin = 0F;
            this.fastLine4.Marks.TailParams.PointerHeight = 5D;
            this.fastLine4.Marks.TailParams.PointerWidth = 8D;
            this.fastLine4.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine4.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.fastLine4.Title = "电压";
            this.fastLine4.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine4.UseExtendedNumRange = false;
            this.fastLine4.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine4.XValues.DataMember = "No";
            this.fastLine4.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine4.YValues.DataMember = "Volt";
            // 
            // fastLine5
            // 
            this.fastLine5.Color = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine5.ColorEach = false;
            this.fastLine5.CustomVertAxis = this.axis5;
            this.fastLine5.LinePen.Color = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine5.LinePen.Width = 2;
            this.fastLine5.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine5.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine5.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine5.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine5.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine5.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine5.Marks.Pen.Color = System.Drawing.Color.FromArgb(115, 115, 115);
            this.fastLine5.Marks.Shadow.Visible = false;
            this.fastLine5.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine5.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos4")));
            this.fastLine5.Marks.TailParams.Margin = 0F;
            this.fastLine5.Marks.TailParams.PointerHeight = 5D;
            this.fastLine5.Marks.TailParams.PointerWidth = 8D;
            this.fastLine5.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine5.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.fastLine5.Title = "温度";
            this.fastLine5.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine5.UseExtendedNumRange = false;
            this.fastLine5.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine5.XValues.DataMember = "No";
            this.fastLine5.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine5.YValues.DataMember = "Temperature";
            // 
            // fastLine6
            // 
            this.fastLine6.Color = System.Drawing.Color.FromArgb(255, 0, 255);
            this.fastLine6.ColorEach = false;
            this.fastLine6.CustomVertAxis = this.axis5;
            this.fastLine6.LinePen.Color = System.Drawing.Color.FromArgb(255, 0, 255);
            this.fastLine6.LinePen.Width = 2;
            this.fastLine6.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine6.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine6.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine6.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine6.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine6.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine6.Marks.Pen.Color = System.Drawing.Color.FromArgb(230, 0, 230);
            this.fastLine6.Marks.Shadow.Visible = false;
            this.fastLine6.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine6.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos5")));
            this.fastLine6.Marks.TailParams.Margin = 0F;
            this.fastLine6.Marks.TailParams.PointerHeight = 5D;
            this.fastLine6.Marks.TailParams.PointerWidth = 8D;
            this.fastLine6.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine6.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.fastLine6.Title = "电调温度";
            this.fastLine6.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine6.UseExtendedNumRange = false;
            this.fastLine6.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine6.XValues.DataMember = "No";
            this.fastLine6.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine6.YValues.DataMember = "Mos";
            // 
            // fastLine7
            // 
            this.fastLine7.Color = System.Drawing.Color.FromArgb(0, 128, 128);
            this.fastLine7.ColorEach = false;
            this.fastLine7.CustomVertAxis = this.axis5;
            this.fastLine7.LinePen.Color = System.Drawing.Color.FromArgb(0, 128, 128);
            this.fastLine7.LinePen.Width = 2;
            this.fastLine7.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine7.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine7.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine7.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine7.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine7.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine7.Marks.Pen.Color = System.Drawing.Color.FromArgb(0, 115, 115);
            this.fastLine7.Marks.Shadow.Visible = false;
            this.fastLine7.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine7.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos6")));
            this.fastLine7.Marks.TailParams.Margin = 0F;
            this.fastLine7.Marks.TailParams.PointerHeight = 5D;
            this.fastLine7.Marks.TailParams.PointerWidth = 8D;
            this.fastLine7.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine7.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.fastLine7.Title = "电容温度";
            this.fastLine7.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine7.UseExtendedNumRange = false;
            this.fastLine7.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine7.XValues.DataMember = "No";
            this.fastLine7.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine7.YValues.DataMember = "Cap";
            // 
            // fastLine8
            // 
            this.fastLine8.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.fastLine8.ColorEach = false;
            this.fastLine8.CustomVertAxis = this.axis5;
            this.fastLine8.LinePen.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.fastLine8.LinePen.Width = 2;
            this.fastLine8.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine8.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine8.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine8.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine8.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine8.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine8.Marks.Pen.Color = System.Drawing.Color.FromArgb(0, 0, 115);
            this.fastLine8.Marks.Shadow.Visible = false;
            this.fastLine8.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine8.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos7")));
            this.fastLine8.Marks.TailParams.Margin = 0F;
            this.fastLine8.Marks.TailParams.PointerHeight = 5D;
            this.fastLine8.Marks.TailParams.PointerWidth = 8D;
            this.fastLine8.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine8.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.fastLine8.Title = "电机温度";
            this.fastLine8.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine8.UseExtendedNumRange = false;
            this.fastLine8.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine8.XValues.DataMember = "No";
            this.fastLine8.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine8.YValues.DataMember = "MotorTemperature";
            // 
            // fastLine9
            // 
            this.fastLine9.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.fastLine9.ColorEach = false;
            this.fastLine9.CustomVertAxis = this.axis6;
            this.fastLine9.LinePen.Color = System.Drawing.Color.FromArgb(0, 0, 128);
            this.fastLine9.LinePen.Width = 2;
            this.fastLine9.Marks.Brush.Color = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine9.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.fastLine9.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.fastLine9.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(255, 215, 0);
            this.fastLine9.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine9.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(17, 17, 17);
            this.fastLine9.Marks.Pen.Color = System.Drawing.Color.FromArgb(0, 0, 115);
            this.fastLine9.Marks.Shadow.Visible = false;
            this.fastLine9.Marks.TailParams.Align = Steema.TeeChart.Styles.TailAlignment.None;
            this.fastLine9.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos8")));
            this.fastLine9.Marks.TailParams.Margin = 0F;
            this.fastLine9.Marks.TailParams.PointerHeight = 5D;
            this.fastLine9.Marks.TailParams.PointerWidth = 8D;
            this.fastLine9.Marks.TailStyle = Steema.TeeChart.Styles.MarksTail.WithPointer;
            this.fastLine9.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.fastLine9.Title = "电调状态";
            this.fastLine9.TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore;
            this.fastLine9.UseExtendedNumRange = false;
            this.fastLine9.VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom;
            this.fastLine9.XValues.DataMember = "No";
            this.fastLine9.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine9.YValues.DataMember = "Status";
            // 
            // cursorTool1
            // 
            this.cursorTool1.FollowMouse = true;
            this.cursorTool1.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.cursorTool1.Change += new Steema.TeeChart.Tools.CursorChangeEventHandler(this.CursorTool_Change);
            // 
            // AutoSave
            // 
            this.AutoSave.Interval = 1800000;
            this.AutoSave.Tick += new System.EventHandler(this.AutoSave_Tick);
            // 
            // FlowPanel
            // 
            this.FlowPanel.BackColor = System.Drawing.Color.White;
            this.FlowPanel.Controls.Add(this.TbMove);
            this.FlowPanel.Controls.Add(this.IbZoom);
            this.FlowPanel.Controls.Add(this.CbSeries1);
            this.FlowPanel.Controls.Add(this.CbSeries2);
            this.FlowPanel.Controls.Add(this.CbSeries3);
            this.FlowPanel.Controls.Add(this.CbSeries4);
            this.FlowPanel.Controls.Add(this.CbSeries5);
            this.FlowPanel.Controls.Add(this.CbSeries6);
            this.FlowPanel.Controls.Add(this.CbSeries7);
            this.FlowPanel.Controls.Add(this.CbSeries8);
            this.FlowPanel.Controls.Add(this.CbSeries9);
            this.FlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowPanel.Location = new System.Drawing.Point(3, 43);
            this.FlowPanel.Name = "FlowPanel";
            this.FlowPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.FlowPanel.Size = new System.Drawing.Size(994, 39);
            this.FlowPanel.TabIndex = 162;
            // 
            // TbMove
            // 
            this.TbMove.Location = new System.Drawing.Point(18, 8);
            this.TbMove.Margin = new System.Windows.Forms.Padding(8);
            this.TbMove.Name = "TbMove";
            this.TbMove.ReadOnly = true;
            this.TbMove.Size = new System.Drawing.Size(25, 25);
            this.TbMove.TabIndex = 9;
            this.TbMove.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TbMove_KeyDown);
            // 
            // IbZoom
            // 
            this.IbZoom.Flip = FontAwesome.Sharp.FlipOrientation.Normal;
            this.IbZoom.IconChar = FontAwesome.Sharp.IconChar.Expand;
            this.IbZoom.IconColor = System.Drawing.Color.DodgerBlue;
            this.IbZoom.IconSize = 24;
            this.IbZoom.Location = new System.Drawing.Point(56, 5);
            this.IbZoom.Margin = new System.Windows.Forms.Padding(5);
            this.IbZoom.Name = "IbZoom";
            this.IbZoom.Rotation = 0D;
            this.IbZoom.Size = new System.Drawing.Size(30, 30);
            this.IbZoom.TabIndex = 8;
            this.IbZoom.UseVisualStyleBackColor = true;
            this.IbZoom.Click += new System.EventHandler(this.IbZoom_Click);
            // 
            // CbSeries1
            // 
            this.CbSeries1.AutoSize = true;
            this.CbSeries1.Checked = true;
            this.CbSeries1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries1.ForeColor = System.Drawing.Color.Black;
            this.CbSeries1.Location = new System.Drawing.Point(101, 10);
            this.CbSeries1.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries1.Name = "CbSeries1";
            this.CbSeries1.Size = new System.Drawing.Size(59, 19);
            this.CbSeries1.TabIndex = 0;
            this.CbSeries1.Tag = "0";
            this.CbSeries1.Text = "转速";
            this.CbSeries1.UseVisualStyleBackColor = true;
            this.CbSeries1.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // CbSeries2
            // 
            this.CbSeries2.AutoSize = true;
            this.CbSeries2.Checked = true;
            this.CbSeries2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries2.ForeColor = System.Drawing.Color.Black;
            this.CbSeries2.Location = new System.Drawing.Point(180, 10);
            this.CbSeries2.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries2.Name = "CbSeries2";
            this.CbSeries2.Size = new System.Drawing.Size(59, 19);
            this.CbSeries2.TabIndex = 1;
            this.CbSeries2.Tag = "1";
            this.CbSeries2.Text = "油门";
            this.CbSeries2.UseVisualStyleBackColor = true;
            this.CbSeries2.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // CbSeries3
            // 
            this.CbSeries3.AutoSize = true;
            this.CbSeries3.Checked = true;
            this.CbSeries3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries3.ForeColor = System.Drawing.Color.Black;
            this.CbSeries3.Location = new System.Drawing.Point(259, 10);
            this.CbSeries3.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries3.Name = "CbSeries3";
            this.CbSeries3.Size = new System.Drawing.Size(59, 19);
            this.CbSeries3.TabIndex = 2;
            this.CbSeries3.Tag = "2";
            this.CbSeries3.Text = "电流";
            this.CbSeries3.UseVisualStyleBackColor = true;
            this.CbSeries3.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // CbSeries4
            // 
            this.CbSeries4.AutoSize = true;
            this.CbSeries4.Checked = true;
            this.CbSeries4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries4.ForeColor = System.Drawing.Color.Black;
            this.CbSeries4.Location = new System.Drawing.Point(338, 10);
            this.CbSeries4.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries4.Name = "CbSeries4";
            this.CbSeries4.Size = new System.Drawing.Size(59, 19);
            this.CbSeries4.TabIndex = 3;
            this.CbSeries4.Tag = "3";
            this.CbSeries4.Text = "电压";
            this.CbSeries4.UseVisualStyleBackColor = true;
            this.CbSeries4.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // CbSeries5
            // 
            this.CbSeries5.AutoSize = true;
            this.CbSeries5.Checked = true;
            this.CbSeries5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries5.ForeColor = System.Drawing.Color.Black;
            this.CbSeries5.Location = new System.Drawing.Point(417, 10);
            this.CbSeries5.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries5.Name = "CbSeries5";
            this.CbSeries5.Size = new System.Drawing.Size(59, 19);
            this.CbSeries5.TabIndex = 4;
            this.CbSeries5.Tag = "4";
            this.CbSeries5.Text = "温度";
            this.CbSeries5.UseVisualStyleBackColor = true;
            this.CbSeries5.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // CbSeries6
            // 
            this.CbSeries6.AutoSize = true;
            this.CbSeries6.Checked = true;
            this.CbSeries6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries6.ForeColor = System.Drawing.Color.Black;
            this.CbSeries6.Location = new System.Drawing.Point(496, 10);
            this.CbSeries6.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries6.Name = "CbSeries6";
            this.CbSeries6.Size = new System.Drawing.Size(89, 19);
            this.CbSeries6.TabIndex = 5;
            this.CbSeries6.Tag = "5";
            this.CbSeries6.Text = "电调温度";
            this.CbSeries6.UseVisualStyleBackColor = true;
            this.CbSeries6.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // CbSeries7
            // 
            this.CbSeries7.AutoSize = true;
            this.CbSeries7.Checked = true;
            this.CbSeries7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries7.ForeColor = System.Drawing.Color.Black;
            this.CbSeries7.Location = new System.Drawing.Point(605, 10);
            this.CbSeries7.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries7.Name = "CbSeries7";
            this.CbSeries7.Size = new System.Drawing.Size(89, 19);
            this.CbSeries7.TabIndex = 6;
            this.CbSeries7.Tag = "6";
            this.CbSeries7.Text = "电容温度";
            this.CbSeries7.UseVisualStyleBackColor = true;
            this.CbSeries7.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // CbSeries8
            // 
            this.CbSeries8.AutoSize = true;
            this.CbSeries8.Checked = true;
            this.CbSeries8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries8.ForeColor = System.Drawing.Color.Black;
            this.CbSeries8.Location = new System.Drawing.Point(714, 10);
            this.CbSeries8.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries8.Name = "CbSeries8";
            this.CbSeries8.Size = new System.Drawing.Size(89, 19);
            this.CbSeries8.TabIndex = 7;
            this.CbSeries8.Tag = "7";
            this.CbSeries8.Text = "电机温度";
            this.CbSeries8.UseVisualStyleBackColor = true;
            this.CbSeries8.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // CbSeries9
            // 
            this.CbSeries9.AutoSize = true;
            this.CbSeries9.Checked = true;
            this.CbSeries9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbSeries9.ForeColor = System.Drawing.Color.Black;
            this.CbSeries9.Location = new System.Drawing.Point(823, 10);
            this.CbSeries9.Margin = new System.Windows.Forms.Padding(10);
            this.CbSeries9.Name = "CbSeries9";
            this.CbSeries9.Size = new System.Drawing.Size(89, 19);
            this.CbSeries9.TabIndex = 8;
            this.CbSeries9.Tag = "8";
            this.CbSeries9.Text = "电调状态";
            this.CbSeries9.UseVisualStyleBackColor = true;
            this.CbSeries9.CheckedChanged += new System.EventHandler(this.Series_CheckedChanged);
            // 
            // ChannelPanel
            // 
            this.ChannelPanel.BackColor = System.Drawing.Color.White;
            this.ChannelPanel.Controls.Add(this.label12);
            this.ChannelPanel.Controls.Add(this.radioButton1);
            this.ChannelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChannelPanel.Location = new System.Drawing.Point(3, 3);
            this.ChannelPanel.Name = "ChannelPanel";
            this.ChannelPanel.Size = new System.Drawing.Size(994, 34);
            this.ChannelPanel.TabIndex = 163;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 10);
            this.label12.Margin = new System.Windows.Forms.Padding(10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(23, 15);
            this.label12.TabIndex = 1;
            this.label12.Text = "ID";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(46, 8);
            this.radioButton1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(36, 19);
            this.radioButton1.TabIndex = 2;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "0";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // MainTable
            // 
            this.MainTable.ColumnCount = 1;
            this.MainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainTable.Controls.Add(this.chart, 0, 2);
            this.MainTable.Controls.Add(this.FlowPanel, 0, 1);
            this.MainTable.Controls.Add(this.ChannelPanel, 0, 0);
            this.MainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTable.Location = new System.Drawing.Point(0, 0);
            this.MainTable.Name = "MainTable";
            this.MainTable.RowCount = 3;
            this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.MainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainTable.Size = new System.Drawing.Size(1000, 480);
            this.MainTable.TabIndex = 3;
            // 
            // FrmBleChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1000, 480);
            this.Controls.Add(this.MainTable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmBleChart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmBleChart";
            this.Load += new System.EventHandler(this.FrmBleChart_Load);
            this.VisibleChanged += new System.EventHandler(this.FrmBleChart_VisibleChanged);
            this.Resize += new System.EventHandler(this.FrmBleChart_Resize);
            this.FlowPanel.ResumeLayout(false);
            this.FlowPanel.PerformLayout();
            this.ChannelPanel.ResumeLayout(false);
            this.ChannelPanel.PerformLayout();
            this.MainTable.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Steema.TeeChart.TChart chart;
        private Steema.TeeChart.Tools.CursorTool cursorTool1;
        private System.Windows.Forms.Timer AutoSave;
        private System.Windows.Forms.FlowLayoutPanel FlowPanel;
        private System.Windows.Forms.CheckBox CbSeries1;
        private System.Windows.Forms.CheckBox CbSeries2;
        private System.Windows.Forms.CheckBox CbSeries3;
        private System.Windows.Forms.CheckBox CbSeries4;
        private System.Windows.Forms.CheckBox CbSeries5;
        private System.Windows.Forms.CheckBox CbSeries6;
        private System.Windows.Forms.CheckBox CbSeries7;
        private System.Windows.Forms.CheckBox CbSeries8;
        private System.Windows.Forms.CheckBox CbSeries9;
        private FontAwesome.Sharp.IconButton IbZoom;
        private System.Windows.Forms.TextBox TbMove;
        private System.Windows.Forms.FlowLayoutPanel ChannelPanel;
        private System.Windows.Forms.Label label12;
        private Steema.TeeChart.Axis axis1;
        private Steema.TeeChart.Axis axis2;
        private Steema.TeeChart.Axis axis3;
        private Steema.TeeChart.Axis axis4;
        private Steema.TeeChart.Axis axis5;
        private Steema.TeeChart.Axis axis6;
        private Steema.TeeChart.Styles.FastLine fastLine1;
        private Steema.TeeChart.Styles.FastLine fastLine2;
        private Steema.TeeChart.Styles.FastLine fastLine3;
        private Steema.TeeChart.Styles.FastLine fastLine4;
        private Steema.TeeChart.Styles.FastLine fastLine5;
        private Steema.TeeChart.Styles.FastLine fastLine6;
        private Steema.TeeChart.Styles.FastLine fastLine7;
        private Steema.TeeChart.Styles.FastLine fastLine8;
        private Steema.TeeChart.Styles.FastLine fastLine9;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.TableLayoutPanel MainTable;
    }
}
