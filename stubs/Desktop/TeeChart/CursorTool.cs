// Stand-in for Steema TeeChart (WinForms): chart tools. The cursor tool is a vertical line that follows
// the mouse over the plot (or jumps to a click) and reports the bottom-axis value under it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart.Tools
{
    public class Tool
    {
        private bool active = true;

        internal TChart Chart { get; set; }

        public bool Active
        {
            get { return active; }
            set { active = value; Chart?.RequestRepaint(); }
        }
    }

    public class CursorChangeEventArgs : EventArgs
    {
        /// <summary>Bottom-axis value at the cursor.</summary>
        public double XValue { get; internal set; }
    }

    public delegate void CursorChangeEventHandler(object sender, CursorChangeEventArgs e);

    public class CursorTool : Tool
    {
        public bool FollowMouse { get; set; }
        public Cursor OriginalCursor { get; set; }
        public Series Series { get; set; }

        /// <summary>Bottom-axis value of the cursor line; NaN until the cursor is placed.</summary>
        internal double XValue { get; private set; } = double.NaN;

        public event CursorChangeEventHandler Change;

        /// <summary>Places the cursor at a bottom-axis value and reports it.</summary>
        internal void MoveTo(double xValue)
        {
            XValue = xValue;
            Chart?.RequestRepaint();
            Change?.Invoke(this, new CursorChangeEventArgs { XValue = xValue });
        }
    }

    public class ToolsCollection : IEnumerable<Tool>
    {
        private readonly List<Tool> items = new List<Tool>();
        private readonly TChart chart;

        internal ToolsCollection(TChart chart)
        {
            this.chart = chart;
        }

        public int Add(Tool tool)
        {
            tool.Chart = chart;
            items.Add(tool);
            return items.Count - 1;
        }

        public IEnumerator<Tool> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
