// Stand-in for Steema TeeChart (WinForms): the purely cosmetic settings the desktop tool sets on its
// charts (pens, brushes, fonts, marks, walls, legend, header, panel) and the enums it names. They only
// hold their values; the chart control (TChart.cs) reads what it needs for drawing.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Drawing
{
    /// <summary>Gradient of a brush.</summary>
    public class Gradient
    {
        public bool Visible { get; set; }
        public Color StartColor { get; set; }
        public Color MiddleColor { get; set; }
        public Color EndColor { get; set; }
        public bool UseMiddle { get; set; }
    }

    /// <summary>Fill settings.</summary>
    public class ChartBrush
    {
        public Color Color { get; set; }
        public bool Visible { get; set; } = true;
        public Gradient Gradient { get; } = new Gradient();
    }

    /// <summary>Line settings; the chart draws series and grid lines with them.</summary>
    public class ChartPen
    {
        public Color Color { get; set; }
        public int Width { get; set; } = 1;
        public bool Visible { get; set; } = true;
        public DashStyle Style { get; set; } = DashStyle.Solid;
        public DashCap DashCap { get; set; }
        public int Transparency { get; set; }
    }

    /// <summary>Font settings.</summary>
    public class ChartFont
    {
        public int Size { get; set; } = 8;
        public float SizeFloat { get; set; } = 8F;
        public ChartBrush Brush { get; } = new ChartBrush { Color = Color.Black };
    }

    /// <summary>Shadow settings.</summary>
    public class Shadow
    {
        public bool Visible { get; set; }
    }
}

namespace Steema.TeeChart
{
    public enum ThemeType { TeeChart2o5, DarkGray, LightBrown }
    public enum LegendAlignments { Left, Right, Top, Bottom }
    public enum PositionUnits { Percent, Pixels }
    public enum PanelMarginUnits { Percent, Pixels }
    public enum ZoomDirections { Horizontal, Vertical, Both, None }
    public enum ScrollModes { None, Horizontal, Vertical, Both }
    public enum AxisLabelStyle { Auto, None, Value }

    public class Aspect
    {
        public int ColorPaletteIndex { get; set; }
        public bool View3D { get; set; }
    }

    public class Header
    {
        public bool Visible { get; set; } = true;
        public ChartFont Font { get; } = new ChartFont();
    }

    public class Legend
    {
        public LegendAlignments Alignment { get; set; } = LegendAlignments.Right;
        public bool CheckBoxes { get; set; }
        public bool CurrentPage { get; set; }
        public ChartFont Font { get; } = new ChartFont();
        public bool FontSeriesColor { get; set; }
        public Shadow Shadow { get; } = new Shadow();
        public bool Transparent { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>Background and margins around the plot area (the margins are used for layout).</summary>
    public class ChartPanel
    {
        public ChartBrush Brush { get; } = new ChartBrush { Color = Color.White };
        public double MarginLeft { get; set; } = 3;
        public double MarginRight { get; set; } = 3;
        public double MarginTop { get; set; } = 4;
        public double MarginBottom { get; set; } = 4;
        public PanelMarginUnits MarginUnits { get; set; } = PanelMarginUnits.Percent;
        public bool Transparent { get; set; }
    }

    /// <summary>Mouse panning: which axes move and with which button.</summary>
    public class Scrolling
    {
        public ScrollModes Allow { get; set; } = ScrollModes.Both;
        public bool InsideBounds { get; set; }
        public MouseButtons MouseButton { get; set; } = MouseButtons.Right;
    }

    /// <summary>Mouse zoom: a rectangle dragged to the right zooms, dragged to the left undoes.</summary>
    public class Zoom
    {
        public ZoomDirections Direction { get; set; } = ZoomDirections.Both;
        public bool History { get; set; }
        public int MinPixels { get; set; } = 16;
        public MouseButtons MouseButton { get; set; } = MouseButtons.Left;
    }

    public class Wall
    {
        public ChartBrush Brush { get; } = new ChartBrush();
        public bool Transparent { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class Walls
    {
        public Wall Back { get; } = new Wall();
        public Wall Left { get; } = new Wall();
    }
}
