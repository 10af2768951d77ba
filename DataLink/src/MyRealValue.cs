/*
 * Shows live values as a two-column table of name and value labels, one row per value.
 * MyRealValueD adds rows at run time with AddItem and fills them with SetValues; both move to the
 * UI thread when called from another thread. Its list of value labels stays in row order, so index
 * i addresses row i. MyRealValueA, B and C add their rows in the constructor and expose them as
 * ValueN properties, which go through the protected indexer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DataLink
{
    /// <summary>
    /// Live-value panel of the left column: one row per value, name on the left, value on the
    /// right. MyRealValueD takes its names at run time; A, B and C have fixed rows.
    /// </summary>
    public class MyRealValueD : UserControl
    {
        /// <summary>
        /// Docked to the top with AutoSize, so it grows by one row per AddItem, and the control's
        /// AutoScroll scrolls it once it is taller than the control.
        /// </summary>
        private readonly TableLayoutPanel Table;
        /// <summary>
        /// Value labels in row order; the count is also the next free row index.
        /// </summary>
        private readonly List<Label> ValueLabels = new List<Label>();

        public MyRealValueD()
        {
            Table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Name = "Table" };
            Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            Table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55F));
            AutoScroll = true;
            BackColor = Color.White;
            Controls.Add(Table);
        }

        /// <summary>
        /// Adds a row named name, with an empty value.
        /// </summary>
        public void AddItem(string name)
        {
            // Invoke waits, so a worker thread gets control back only once the row exists.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => AddItem(name)));
                return;
            }
            Label value = new Label { AutoSize = true, Text = "", Margin = new Padding(3, 6, 3, 3) };
            // Both labels go in row ValueLabels.Count, read before the Add below: with three rows,
            // the new name and value land in row 3, and the value label becomes ValueLabels[3].
            Table.Controls.Add(new Label { AutoSize = true, Text = name, Margin = new Padding(3, 6, 3, 3) }, 0, ValueLabels.Count);
            Table.Controls.Add(value, 1, ValueLabels.Count);
            ValueLabels.Add(value);
        }

        /// <summary>
        /// Empties the values and keeps the rows.
        /// </summary>
        public void Clear()
        {
            // A new array holds only nulls, which SetValues writes as empty text, so every row is
            // blanked while the names stay.
            SetValues(new string[ValueLabels.Count]);
        }

        /// <summary>
        /// Removes every row.
        /// </summary>
        public void DeleteAllItem()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(DeleteAllItem));
                return;
            }
            // Clearing the list as well resets the row count, so the next AddItem starts again at
            // row 0.
            Table.Controls.Clear();
            ValueLabels.Clear();
        }

        /// <summary>
        /// Shows values[i] in row i; rows without a value keep theirs.
        /// </summary>
        public void SetValues(string[] values)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the update and returns at once, so from a worker thread the
                // labels, and the indexer getter, show the new text only after the UI thread has
                // run it.
                BeginInvoke(new MethodInvoker(() => SetValues(values)));
                return;
            }
            // Stops at the shorter of the two: with three values and ten rows, rows 0 to 2 change
            // and rows 3 to 9 keep their text; values past the last row are ignored.
            for (int i = 0; i < values.Length && i < ValueLabels.Count; i++)
            {
                ValueLabels[i].Text = values[i] ?? "";
            }
        }

        /// <summary>
        /// Text of row i, for the fixed panels.
        /// </summary>
        protected string this[int i]
        {
            get { return ValueLabels[i].Text; }
            // SetValues takes a whole array, so the setter sends every row's current text with
            // only row i replaced.
            set { SetValues(Row(i, value)); }
        }

        /// <summary>
        /// Example: rows "1", "2", "3" and Row(1, "x") give "1", "x", "3"; an i past the last row
        /// throws IndexOutOfRangeException.
        /// </summary>
        private string[] Row(int i, string value)
        {
            string[] values = new string[ValueLabels.Count];
            for (int j = 0; j < values.Length; j++)
            {
                values[j] = ValueLabels[j].Text;
            }
            values[i] = value;
            return values;
        }
    }

    /// <summary>
    /// Ten values: the standard UART layout.
    /// </summary>
    public class MyRealValueA : MyRealValueD
    {
        public MyRealValueA()
        {
            // Rows follow the order of ChartUtils.HW_STAND_NAME, so Value0 to Value9 are its first
            // ten entries.
            foreach (string name in ChartUtils.HW_STAND_NAME)
            {
                AddItem(name);
            }
        }

        /// <summary>
        /// Each ValueN reads and writes row N through the indexer.
        /// </summary>
        public string Value0 { get { return this[0]; } set { this[0] = value; } }
        public string Value1 { get { return this[1]; } set { this[1] = value; } }
        public string Value2 { get { return this[2]; } set { this[2] = value; } }
        public string Value3 { get { return this[3]; } set { this[3] = value; } }
        public string Value4 { get { return this[4]; } set { this[4] = value; } }
        public string Value5 { get { return this[5]; } set { this[5] = value; } }
        public string Value6 { get { return this[6]; } set { this[6] = value; } }
        public string Value7 { get { return this[7]; } set { this[7] = value; } }
        public string Value8 { get { return this[8]; } set { this[8] = value; } }
        public string Value9 { get { return this[9]; } set { this[9] = value; } }
    }

    /// <summary>
    /// Seven values.
    /// </summary>
    public class MyRealValueB : MyRealValueD
    {
        public MyRealValueB()
        {
            // Rows are numbered from 1 in their names, so Value0 is the row named "数据1".
            for (int i = 1; i <= 7; i++)
            {
                AddItem("数据" + i);
            }
        }

        public string Value0 { get { return this[0]; } set { this[0] = value; } }
        public string Value1 { get { return this[1]; } set { this[1] = value; } }
        public string Value2 { get { return this[2]; } set { this[2] = value; } }
        public string Value3 { get { return this[3]; } set { this[3] = value; } }
        public string Value4 { get { return this[4]; } set { this[4] = value; } }
        public string Value5 { get { return this[5]; } set { this[5] = value; } }
        public string Value6 { get { return this[6]; } set { this[6] = value; } }
    }

    /// <summary>
    /// Nine values.
    /// </summary>
    public class MyRealValueC : MyRealValueD
    {
        public MyRealValueC()
        {
            for (int i = 1; i <= 9; i++)
            {
                AddItem("数据" + i);
            }
        }

        public string Value0 { get { return this[0]; } set { this[0] = value; } }
        public string Value1 { get { return this[1]; } set { this[1] = value; } }
        public string Value2 { get { return this[2]; } set { this[2] = value; } }
        public string Value3 { get { return this[3]; } set { this[3] = value; } }
        public string Value4 { get { return this[4]; } set { this[4] = value; } }
        public string Value5 { get { return this[5]; } set { this[5] = value; } }
        public string Value6 { get { return this[6]; } set { this[6] = value; } }
        public string Value7 { get { return this[7]; } set { this[7] = value; } }
        public string Value8 { get { return this[8]; } set { this[8] = value; } }
    }
}
