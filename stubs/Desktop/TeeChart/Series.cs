// Stand-in for Steema TeeChart (WinForms): chart series. A series holds its points: added one by one
// with Add(y), or bound through DataSource (a list of objects, a DataTable or an ObservableCollection)
// with XValues.DataMember/YValues.DataMember naming the property or column read from each item. A
// bound series loads its points from the source when DataSource or a DataMember is set, not as the
// source changes afterwards.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Steema.TeeChart.Drawing;

namespace Steema.TeeChart.Styles
{
    public enum VerticalAxis { Left, Right, Both, Custom }
    public enum ValueListOrder { None, Ascending, Descending }
    public enum TreatNullsStyle { DoNotPaint, Skip, Ignore }
    public enum MarksTail { WithPointer, Rectangle }
    public enum TailAlignment { None, TopLeft, Start, Full }

    public class TailParams
    {
        public TailAlignment Align { get; set; }
        public PointF CustomPointPos { get; set; }
        public float Margin { get; set; }
        public double PointerHeight { get; set; }
        public double PointerWidth { get; set; }
    }

    public class SeriesMarks
    {
        public ChartBrush Brush { get; } = new ChartBrush();
        public ChartFont Font { get; } = new ChartFont();
        public ChartPen Pen { get; } = new ChartPen();
        public Shadow Shadow { get; } = new Shadow();
        public MarksTail TailStyle { get; set; }
        public TailParams TailParams { get; } = new TailParams();
    }

    /// <summary>One coordinate of a series' points, and where a bound source gives it.</summary>
    public class ValueList
    {
        private readonly Series owner;
        private string dataMember = "";
        private double[] cache;
        internal readonly List<double> Items = new List<double>();

        internal ValueList(Series owner)
        {
            this.owner = owner;
        }

        /// <summary>Property or column of each source item; empty means the item's position (X).</summary>
        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? ""; owner.Rebind(); }
        }

        public ValueListOrder Order { get; set; }

        /// <summary>The values as an array.</summary>
        public double[] Value
        {
            get
            {
                lock (owner.Sync)
                {
                    return cache ?? (cache = Items.ToArray());
                }
            }
        }

        /// <summary>Empties the values; a bound source stays bound.</summary>
        public void Clear()
        {
            lock (owner.Sync)
            {
                Reset();
            }
            owner.Chart?.RequestRepaint();
        }

        /// <summary>Lowest and highest value held, kept as values are added.</summary>
        internal double Low = double.MaxValue, High = double.MinValue;

        internal void Reset()
        {
            Items.Clear();
            cache = null;
            Low = double.MaxValue;
            High = double.MinValue;
        }

        internal void Append(double v)
        {
            Items.Add(v);
            cache = null;
            if (!double.IsNaN(v) && !double.IsInfinity(v))
            {
                Low = Math.Min(Low, v);
                High = Math.Max(High, v);
            }
        }
    }

    public class Series
    {
        private static readonly ConcurrentDictionary<(Type, string), Func<object, object>> Readers =
            new ConcurrentDictionary<(Type, string), Func<object, object>>();

        private object dataSource;
        private Color color;
        private bool visible = true;

        internal readonly object Sync = new object();

        public Series()
        {
            XValues = new ValueList(this);
            YValues = new ValueList(this);
        }

        internal TChart Chart { get; set; }

        public ValueList XValues { get; }
        public ValueList YValues { get; }
        public SeriesMarks Marks { get; } = new SeriesMarks();

        public virtual Color Color
        {
            get { return color; }
            set { color = value; Chart?.RequestRepaint(); }
        }

        public bool ColorEach { get; set; }
        public string Title { get; set; } = "";
        public TreatNullsStyle TreatNulls { get; set; }
        public bool UseExtendedNumRange { get; set; }
        public Cursor OriginalCursor { get; set; }
        public VerticalAxis VertAxis { get; set; }
        public Axis CustomVertAxis { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Chart?.RequestRepaint(); }
        }

        /// <summary>The axis the Y values are drawn against.</summary>
        public Axis GetVertAxis
        {
            get
            {
                if (VertAxis == VerticalAxis.Custom && CustomVertAxis != null)
                {
                    return CustomVertAxis;
                }
                if (Chart == null)
                {
                    return null;
                }
                return VertAxis == VerticalAxis.Right ? Chart.Axes.Right : Chart.Axes.Left;
            }
        }

        public int Count
        {
            get { lock (Sync) { return YValues.Items.Count; } }
        }

        /// <summary>Adds a point whose X is its position.</summary>
        public int Add(double value)
        {
            int index;
            lock (Sync)
            {
                index = YValues.Items.Count;
                XValues.Append(index);
                YValues.Append(value);
            }
            Chart?.RequestRepaint();
            return index;
        }

        /// <summary>Adds a point whose value is the text read as a number (a gap when it is not one).</summary>
        public int Add(string text)
        {
            return Add(ToDouble(text, double.NaN));
        }

        /// <summary>The bound source; setting it reloads the points.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Rebind();
            }
        }

        /// <summary>Reloads every point from the bound source.</summary>
        internal void Rebind()
        {
            if (dataSource == null)
            {
                return;
            }
            lock (Sync)
            {
                XValues.Reset();
                YValues.Reset();
                int i = 0;
                foreach (object item in Enumerate(dataSource))
                {
                    AppendItem(item, i++);
                }
            }
            Chart?.RequestRepaint();
        }

        private static IEnumerable Enumerate(object source)
        {
            if (source is DataTable table)
            {
                return table.Rows;
            }
            if (source is IListSource listSource)
            {
                return listSource.GetList();
            }
            return source as IEnumerable ?? new object[0];
        }

        private void AppendItem(object item, int index)
        {
            double x = string.IsNullOrEmpty(XValues.DataMember) ? index : ToDouble(Read(item, XValues.DataMember), index);
            double y = string.IsNullOrEmpty(YValues.DataMember) ? ToDouble(item, double.NaN) : ToDouble(Read(item, YValues.DataMember), double.NaN);
            XValues.Append(x);
            YValues.Append(y);
        }

        /// <summary>Reads a column of a data row, or a property or field of an object, by name.</summary>
        private static object Read(object item, string member)
        {
            if (item is DataRowView view)
            {
                item = view.Row;
            }
            if (item is DataRow row)
            {
                return row.Table.Columns.Contains(member) ? row[member] : null;
            }
            if (item == null)
            {
                return null;
            }
            var reader = Readers.GetOrAdd((item.GetType(), member), key =>
            {
                PropertyInfo p = key.Item1.GetProperty(key.Item2, BindingFlags.Public | BindingFlags.Instance);
                if (p != null)
                {
                    return o => p.GetValue(o);
                }
                FieldInfo f = key.Item1.GetField(key.Item2, BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                {
                    return o => f.GetValue(o);
                }
                return o => null;
            });
            return reader(item);
        }

        private static double ToDouble(object value, double fallback)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return fallback;
                case string s:
                    return double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out double d) ? d : fallback;
                case IConvertible c:
                    try
                    {
                        return c.ToDouble(CultureInfo.CurrentCulture);
                    }
                    catch (Exception)
                    {
                        return fallback;
                    }
                default:
                    return fallback;
            }
        }

        /// <summary>Widens lo..hi by the X (horizontal) or Y values of this series.</summary>
        internal void Extent(bool horizontal, ref double lo, ref double hi)
        {
            lock (Sync)
            {
                ValueList values = horizontal ? XValues : YValues;
                lo = Math.Min(lo, values.Low);
                hi = Math.Max(hi, values.High);
            }
        }

        /// <summary>Copies the points (under the lock) for drawing.</summary>
        internal void Snapshot(out double[] xs, out double[] ys)
        {
            lock (Sync)
            {
                xs = XValues.Items.ToArray();
                ys = YValues.Items.ToArray();
            }
        }
    }

    /// <summary>A line series drawn as plain connected points.</summary>
    public class FastLine : Series
    {
        public ChartPen LinePen { get; set; } = new ChartPen();

        /// <summary>Also the pen colour.</summary>
        public override Color Color
        {
            get { return base.Color; }
            set { base.Color = value; LinePen.Color = value; }
        }
    }
}
