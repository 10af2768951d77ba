// Stand-in for Steema TeeChart (WinForms): chart axes. An axis keeps its range: automatic (taken from
// the data of the visible series it serves) or fixed through Minimum/Maximum, zoom, panning or Scroll.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart
{
    public class AxisTitle
    {
        public int Angle { get; set; }
        public string Caption { get; set; } = "";
        public string[] Lines { get; set; }
        public bool Visible { get; set; } = true;
        public ChartFont Font { get; } = new ChartFont();
    }

    public class AxisLabels
    {
        public ChartFont Font { get; } = new ChartFont();
        public bool MultiLine { get; set; }
    }

    public class TicksPen : ChartPen
    {
        public int Length { get; set; } = 4;
    }

    public class Axis : Component
    {
        /// <summary>Grid lines drawn across the plot at the axis labels.</summary>
        public class GridPen : ChartPen
        {
            public int DrawEvery { get; set; } = 1;
        }

        private double minimum, maximum;
        private bool autoMin = true, autoMax = true;

        public Axis() { }

        public Axis(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>The chart whose data sets the automatic range; set when the axis is added to it.</summary>
        internal TChart Chart { get; set; }

        public bool Automatic
        {
            get { return autoMin && autoMax; }
            set { AutomaticMinimum = value; AutomaticMaximum = value; }
        }

        /// <summary>Turning it off keeps the range shown at that moment.</summary>
        public bool AutomaticMinimum
        {
            get { return autoMin; }
            set { if (autoMin && !value) minimum = Minimum; autoMin = value; Changed(); }
        }

        public bool AutomaticMaximum
        {
            get { return autoMax; }
            set { if (autoMax && !value) maximum = Maximum; autoMax = value; Changed(); }
        }

        /// <summary>Setting a limit makes that end of the range fixed.</summary>
        public double Minimum
        {
            get { return autoMin ? DataRange().Min : minimum; }
            set { minimum = value; autoMin = false; Changed(); }
        }

        public double Maximum
        {
            get { return autoMax ? DataRange().Max : maximum; }
            set { maximum = value; autoMax = false; Changed(); }
        }

        public int MinimumOffset { get; set; }
        public int MaximumOffset { get; set; }
        public bool MinimumRound { get; set; }
        public bool MaximumRound { get; set; }
        public double MinAxisIncrement { get; set; }
        public double Increment { get; set; }

        public bool Horizontal { get; set; }
        public bool OtherSide { get; set; }
        public PositionUnits PositionUnits { get; set; }
        public double RelativePosition { get; set; }
        public double ZPosition { get; set; }
        public bool Visible { get; set; } = true;
        public bool ZoomLimitToAxisBounds { get; set; }

        public GridPen Grid { get; set; } = new GridPen { Color = Color.FromArgb(224, 224, 224) };
        public ChartPen MinorGrid { get; } = new ChartPen { Visible = false };
        public TicksPen MinorTicks { get; } = new TicksPen();
        public TicksPen Ticks { get; } = new TicksPen();
        public TicksPen TicksInner { get; } = new TicksPen { Visible = false };
        public ChartPen AxisPen { get; } = new ChartPen { Color = Color.Gray };
        public AxisLabels Labels { get; } = new AxisLabels();
        public AxisTitle Title { get; set; } = new AxisTitle();

        /// <summary>None when the axis shows no visible series (nothing to label), else Value.</summary>
        public AxisLabelStyle CalcLabelStyle()
        {
            if (!Visible || Chart == null)
            {
                return AxisLabelStyle.None;
            }
            foreach (Series s in Chart.Series)
            {
                if (s.Visible && (Horizontal || s.GetVertAxis == this))
                {
                    return AxisLabelStyle.Value;
                }
            }
            return AxisLabelStyle.None;
        }

        /// <summary>Recomputes the automatic range from the data now.</summary>
        public void InternalCalcRange()
        {
            // Real TeeChart axes work out and keep their automatic range in this call; this stub
            // discards the result, because Minimum and Maximum compute it again from the data on
            // every read while automatic.
            DataRange();
        }

        public void Invalidate()
        {
            Changed();
        }

        public void SetCalcPosValue()
        {
            Changed();
        }

        /// <summary>
        /// Moves the range by offset. With checkLimits the move stops at the ends of the data.
        /// </summary>
        public void Scroll(double offset, bool checkLimits)
        {
            double min = Minimum, max = Maximum;
            if (checkLimits)
            {
                var data = DataRange();
                offset = offset > 0 ? Math.Min(offset, Math.Max(0, data.Max - max))
                                    : Math.Max(offset, Math.Min(0, data.Min - min));
            }
            SetRange(min + offset, max + offset);
        }

        internal void SetRange(double min, double max)
        {
            minimum = min;
            maximum = max;
            autoMin = autoMax = false;
            Changed();
        }

        /// <summary>Range from the data of the visible series on this axis (0..0 without data).</summary>
        internal (double Min, double Max) DataRange()
        {
            double lo = double.MaxValue, hi = double.MinValue;
            if (Chart != null)
            {
                foreach (Series s in Chart.Series)
                {
                    if (s.Visible && (Horizontal || s.GetVertAxis == this))
                    {
                        s.Extent(Horizontal, ref lo, ref hi);
                    }
                }
            }
            return lo > hi ? (0, 0) : (lo, hi);
        }

        /// <summary>The range used for drawing: never empty.</summary>
        internal (double Min, double Max) DrawRange()
        {
            double min = Minimum, max = Maximum;
            if (!(max > min))
            {
                double pad = min == 0 ? 1 : Math.Abs(min) * 0.1;
                min -= pad;
                max += pad;
            }
            return (min, max);
        }

        private void Changed()
        {
            Chart?.RequestRepaint();
        }
    }

    /// <summary>The custom axes of a chart.</summary>
    public class CustomAxes : IEnumerable<Axis>
    {
        private readonly List<Axis> items = new List<Axis>();
        private readonly TChart chart;

        internal CustomAxes(TChart chart)
        {
            this.chart = chart;
        }

        public Axis this[int index] => items[index];

        public int Count => items.Count;

        public int Add(Axis axis)
        {
            axis.Chart = chart;
            items.Add(axis);
            chart.RequestRepaint();
            return items.Count - 1;
        }

        public void Clear()
        {
            items.Clear();
            chart.RequestRepaint();
        }

        public IEnumerator<Axis> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class Axes
    {
        internal Axes(TChart chart)
        {
            Left = new Axis { Chart = chart };
            Right = new Axis { Chart = chart, OtherSide = true };
            Top = new Axis { Chart = chart, Horizontal = true, OtherSide = true };
            Bottom = new Axis { Chart = chart, Horizontal = true };
            Depth = new Axis { Chart = chart, Visible = false };
            DepthTop = new Axis { Chart = chart, Visible = false };
            Custom = new CustomAxes(chart);
        }

        public Axis Left { get; }
        public Axis Right { get; }
        public Axis Top { get; }
        public Axis Bottom { get; }
        public Axis Depth { get; }
        public Axis DepthTop { get; }
        public CustomAxes Custom { get; }

        /// <summary>Sets or clears automatic ranges on all axes.</summary>
        public bool Automatic
        {
            get { return Left.Automatic && Right.Automatic && Top.Automatic && Bottom.Automatic; }
            set
            {
                foreach (Axis a in new[] { Left, Right, Top, Bottom, Depth, DepthTop })
                {
                    a.Automatic = value;
                }
                foreach (Axis a in Custom)
                {
                    a.Automatic = value;
                }
            }
        }
    }
}
