namespace DataLink
{
    partial class FrmCompareChart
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCompareChart));
            this.chart = new Steema.TeeChart.TChart();
            this.fastLine1 = new Steema.TeeChart.Styles.FastLine();
            this.cursorTool1 = new Steema.TeeChart.Tools.CursorTool();
            this.TablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.ControlsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.TbMove = new System.Windows.Forms.TextBox();
            this.IbZoom = new FontAwesome.Sharp.IconButton();
            this.TypePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.TablePanel.SuspendLayout();
            this.ControlsPanel.SuspendLayout();
            this.TypePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.Aspect.ColorPaletteIndex = 0;
            this.chart.Aspect.View3D = false;
            this.chart.Axes.Automatic = true;
            this.chart.Axes.Bottom.Grid.Visible = true;
            this.chart.Axes.Bottom.Increment = 1D;
            this.chart.Axes.Bottom.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.chart.Axes.Bottom.Labels.Font.Size = 9;
            this.chart.Axes.Bottom.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Bottom.Labels.MultiLine = true;
            this.chart.Axes.Bottom.MinorGrid.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.chart.Axes.Bottom.Title.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chart.Axes.Bottom.Title.Font.Size = 11;
            this.chart.Axes.Bottom.Title.Font.SizeFloat = 11F;
            this.chart.Axes.Bottom.ZoomLimitToAxisBounds = true;
            this.chart.Axes.Depth.Automatic = false;
            this.chart.Axes.Depth.AutomaticMaximum = false;
            this.chart.Axes.Depth.AutomaticMinimum = false;
            this.chart.Axes.Depth.Maximum = 0D;
            this.chart.Axes.Depth.Minimum = 0D;
            this.chart.Axes.DepthTop.Automatic = false;
            this.chart.Axes.DepthTop.AutomaticMaximum = false;
            this.chart.Axes.DepthTop.AutomaticMinimum = false;
            this.chart.Axes.DepthTop.Maximum = 0D;
            this.chart.Axes.DepthTop.Minimum = 0D;
            this.chart.Axes.Left.AxisPen.Visible = true;
            this.chart.Axes.Left.Grid.DrawEvery = 2;
            this.chart.Axes.Left.Increment = 0.1D;
            this.chart.Axes.Left.Labels.Font.Brush.Color = System.Drawing.Color.Gray;
            this.chart.Axes.Left.Labels.Font.Size = 9;
            this.chart.Axes.Left.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Left.MaximumOffset = 10;
            this.chart.Axes.Left.MaximumRound = true;
            this.chart.Axes.Left.MinimumOffset = 10;
            this.chart.Axes.Left.MinimumRound = true;
            this.chart.Axes.Left.MinorTicks.Visible = true;
            this.chart.Axes.Left.PositionUnits = Steema.TeeChart.PositionUnits.Pixels;
            this.chart.Axes.Left.Ticks.Visible = true;
            this.chart.Axes.Left.TicksInner.Length = 2;
            this.chart.Axes.Left.TicksInner.Visible = true;
            this.chart.Axes.Left.Title.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chart.Axes.Left.Title.Font.Size = 11;
            this.chart.Axes.Left.Title.Font.SizeFloat = 11F;
            this.chart.Axes.Left.Title.Visible = false;
            this.chart.Axes.Right.Automatic = false;
            this.chart.Axes.Right.AutomaticMaximum = false;
            this.chart.Axes.Right.AutomaticMinimum = false;
            this.chart.Axes.Right.AxisPen.Visible = true;
            this.chart.Axes.Right.Increment = 100D;
            this.chart.Axes.Right.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chart.Axes.Right.Labels.Font.Size = 9;
            this.chart.Axes.Right.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Right.Maximum = 0D;
            this.chart.Axes.Right.Minimum = 0D;
            this.chart.Axes.Right.TicksInner.Length = 2;
            this.chart.Axes.Right.TicksInner.Visible = true;
            this.chart.Axes.Top.Automatic = false;
            this.chart.Axes.Top.AutomaticMaximum = false;
            this.chart.Axes.Top.AutomaticMinimum = false;
            this.chart.Axes.Top.Labels.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chart.Axes.Top.Labels.Font.Size = 9;
            this.chart.Axes.Top.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Top.Maximum = 0D;
            this.chart.Axes.Top.Minimum = 0D;
            this.chart.BackColor = System.Drawing.Color.White;
            this.chart.CurrentTheme = ((Steema.TeeChart.ThemeType)(16));
            this.chart.Cursor = System.Windows.Forms.Cursors.Default;
            this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart.Header.Font.Brush.Color = System.Drawing.Color.Gray;
            this.chart.Header.Font.Size = 12;
            this.chart.Header.Font.SizeFloat = 12F;
            this.chart.Header.Visible = false;
            this.chart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Top;
            this.chart.Legend.CheckBoxes = true;
            this.chart.Legend.CurrentPage = false;
            this.chart.Legend.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.chart.Legend.Font.Size = 9;
            this.chart.Legend.Font.SizeFloat = 9F;
            this.chart.Legend.FontSeriesColor = true;
            this.chart.Legend.Shadow.Visible = false;
            this.chart.Legend.Transparent = true;
            this.chart.Legend.Visible = false;
            this.chart.Location = new System.Drawing.Point(3, 73);
            this.chart.Name = "chart";
            this.chart.Panel.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.chart.Panel.Brush.Gradient.Visible = false;
            this.chart.Panel.MarginBottom = 15D;
            this.chart.Panel.MarginLeft = 11D;
            this.chart.Panel.MarginRight = 51D;
            this.chart.Panel.MarginTop = 10D;
            this.chart.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.chart.Panel.Transparent = true;
            this.chart.Panning.Allow = ((Steema.TeeChart.ScrollModes)(2));
            this.chart.Panning.InsideBounds = true;
            this.chart.Panning.MouseButton = System.Windows.Forms.MouseButtons.Left;
            this.chart.Series.Add(this.fastLine1);
            this.chart.Size = new System.Drawing.Size(994, 404);
            this.chart.TabIndex = 1;
            this.chart.Tools.Add(this.cursorTool1);
            this.chart.Walls.Back.Brush.Visible = false;
            this.chart.Walls.Back.Transparent = true;
            this.chart.Walls.Back.Visible = false;
            this.chart.Walls.Left.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.chart.Zoom.Direction = ((Steema.TeeChart.ZoomDirections)(0));
            this.chart.Zoom.History = true;
            this.chart.Zoom.MinPixels = 50;
            this.chart.Zoom.MouseButton = System.Windows.Forms.MouseButtons.Right;
            this.chart.Scroll += new System.EventHandler(this.Chart_Scroll);
            // 
            // fastLine1
            // 
            this.fastLine1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.fastLine1.ColorEach = false;
            this.fastLine1.LinePen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.fastLine1.Marks.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine1.Marks.Brush.Gradient.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.fastLine1.Marks.Brush.Gradient.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.fastLine1.Marks.Brush.Gradient.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(0)))));
            this.fastLine1.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine1.Marks.Font.Brush.Color = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
            this.fastLine1.Marks.Pen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.fastLine1.Marks.Shadow.Visible = false;
            this.fastLine1.Marks.TailParams.Align = ((Steema.TeeChart.Styles.TailAlignment)(0));
            this.fastLine1.Marks.TailParams.CustomPointPos = ((System.Drawing.PointF)(resources.GetObject("resource.CustomPointPos")));
            this.fastLine1.Marks.TailParams.Margin = 0F;
            this.fastLine1.Marks.TailParams.PointerHeight = 8D;
            this.fastLine1.Marks.TailParams.PointerWidth = 8D;
            this.fastLine1.Marks.TailStyle = ((Steema.TeeChart.Styles.MarksTail)(1));
            this.fastLine1.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.fastLine1.Title = "快速线条图";
            this.fastLine1.TreatNulls = ((Steema.TeeChart.Styles.TreatNullsStyle)(2));
            this.fastLine1.UseExtendedNumRange = false;
            this.fastLine1.XValues.DataMember = "X";
            this.fastLine1.XValues.Order = Steema.TeeChart.Styles.ValueListOrder.Ascending;
            this.fastLine1.YValues.DataMember = "Y";
            // 
            // cursorTool1
            // 
            this.cursorTool1.FollowMouse = true;
            this.cursorTool1.OriginalCursor = System.Windows.Forms.Cursors.Default;
            this.cursorTool1.Series = this.fastLine1;
            this.cursorTool1.Change += new Steema.TeeChart.Tools.CursorChangeEventHandler(this.CursorTool_Change);
            // 
            // TablePanel
            // 
            this.TablePanel.BackColor = System.Drawing.Color.White;
            this.TablePanel.ColumnCount = 1;
            this.TablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.TablePanel.Controls.Add(this.chart, 0, 2);
            this.TablePanel.Controls.Add(this.ControlsPanel, 0, 1);
            this.TablePanel.Controls.Add(this.TypePanel, 0, 0);
            this.TablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TablePanel.Location = new System.Drawing.Point(0, 0);
            this.TablePanel.Name = "TablePanel";
            this.TablePanel.RowCount = 3;
            this.TablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.TablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TablePanel.Size = new System.Drawing.Size(1000, 480);
            this.TablePanel.TabIndex = 2;
            // 
            // ControlsPanel
            // 
            this.ControlsPanel.BackColor = System.Drawing.Color.White;
            this.ControlsPanel.Controls.Add(this.TbMove);
            this.ControlsPanel.Controls.Add(this.IbZoom);
            this.ControlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlsPanel.Location = new System.Drawing.Point(0, 30);
            this.ControlsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ControlsPanel.Name = "ControlsPanel";
            this.ControlsPanel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.ControlsPanel.Size = new System.Drawing.Size(1000, 40);
            this.ControlsPanel.TabIndex = 162;
            this.ControlsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ControlsPanel_Paint);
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
            // TypePanel
            // 
            this.TypePanel.BackColor = System.Drawing.Color.White;
            this.TypePanel.Controls.Add(this.label12);
            this.TypePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TypePanel.Location = new System.Drawing.Point(0, 0);
            this.TypePanel.Margin = new System.Windows.Forms.Padding(0);
            this.TypePanel.Name = "TypePanel";
            this.TypePanel.Size = new System.Drawing.Size(1000, 30);
            this.TypePanel.TabIndex = 163;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 7);
            this.label12.Margin = new System.Windows.Forms.Padding(15, 7, 10, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 15);
            this.label12.TabIndex = 1;
            this.label12.Text = "数据类型";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmCompareChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1000, 480);
            this.Controls.Add(this.TablePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmCompareChart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FrmCompareChart";
            this.Load += new System.EventHandler(this.FrmCompareChart_Load);
            this.VisibleChanged += new System.EventHandler(this.FrmCompareChart_VisibleChanged);
            this.TablePanel.ResumeLayout(false);
            this.ControlsPanel.ResumeLayout(false);
            this.ControlsPanel.PerformLayout();
            this.TypePanel.ResumeLayout(false);
            this.TypePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private Steema.TeeChart.TChart chart;
        private Steema.TeeChart.Tools.CursorTool cursorTool1;
        private System.Windows.Forms.TableLayoutPanel TablePanel;
        private System.Windows.Forms.FlowLayoutPanel ControlsPanel;
        private FontAwesome.Sharp.IconButton IbZoom;
        private System.Windows.Forms.TextBox TbMove;
        private System.Windows.Forms.FlowLayoutPanel TypePanel;
        private System.Windows.Forms.Label label12;
        private Steema.TeeChart.Styles.FastLine fastLine1;
    }
}
