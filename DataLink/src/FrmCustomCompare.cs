/*
 * Plots every sheet of an Excel workbook as its own line series on one chart, so that one chosen
 * column can be compared across runs. The companion FrmSerial raises load and reset events.
 * Loading clears the series, check boxes, radio buttons and DataList. GoLoad then reads the file
 * on a BackgroundWorker behind a WaitingBox, and the worker fills columnList, tableList and
 * DataList before adding one series and check box per sheet and one radio button per column on the
 * UI thread. Half a second later each series is bound to its table and to the column picked by
 * CurrentLine. Moving the cursor sends each run's value at that point to the companion, in the
 * order of the item list that ShowReal gives it.
 */
using FontAwesome.Sharp;
using log4net;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace DataLink
{

    /// <summary>
    /// Borderless form holding a three-row table: the column radio buttons on top, the per-run
    /// check boxes with the scroll box and zoom button in the middle, and the chart filling the
    /// rest.
    /// </summary>
    public class FrmCustomCompare : Form
    {
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");
        /// <summary>
        /// Used only as the owner of the message boxes this form shows.
        /// </summary>
        private FrmMain MainParent;
        /// <summary>
        /// Raises the load and reset events this form handles, and receives the item list from
        /// ShowReal and the cursor readout from CursorTool_Change.
        /// </summary>
        private readonly FrmSerial SecondParent;
        /// <summary>
        /// Holds the last imported workbook; its tables are the same DataTable objects added to
        /// DataList.
        /// </summary>
        private DataSet ds;
        private TChart chart;
        private CursorTool cursorTool1;
        private TableLayoutPanel TablePanel;
        private FlowLayoutPanel ControlsPanel;
        private IconButton IbZoom;
        private TextBox TbMove;
        private FlowLayoutPanel TypePanel;
        private Label label12;
        private FastLine fastLine1;
        /// <summary>
        /// One table per sheet in sheet order; index i matches chart.Series[i], the check box with
        /// Tag i, and tableList[i].
        /// </summary>
        private List<DataTable> DataList = new List<DataTable>();
        /// <summary>
        /// Column names of the first sheet only; CurrentLine and the radio button tags index into
        /// it.
        /// </summary>
        private List<string> columnList = new List<string>();
        /// <summary>
        /// Sheet names, used as series titles, check box text and the companion's items after the
        /// first one.
        /// </summary>
        private List<string> tableList = new List<string>();
        /// <summary>
        /// Starts at 1, the first plottable column; column 0 is excluded.
        /// </summary>
        private int CurrentLine = 1;
        /// <summary>
        /// True once a file with an xls or xlsx suffix has passed GoLoad, and false again when the
        /// import finds no usable first sheet; VisibleChanged uses it to decide whether to resend
        /// the item list.
        /// </summary>
        private Boolean IsLoad = false;
        private delegate void DelegateGoLoad(string fileName);
        /// <summary>
        /// Set by Series_CheckedChanged to the last radio button whose state changed;
        /// CursorTool_Change reads only its Text.
        /// </summary>
        private RadioButton m_radio = null;
        private IContainer components = null;

        /// <summary>
        /// The casts throw InvalidCastException unless form1 is a FrmMain and form2 a FrmSerial.
        /// </summary>
        public FrmCustomCompare(Form form1, Form form2)
        {
            InitializeComponent();
            // With false, every series has its DataSource set to null; at this point that is only
            // the designer's fastLine1.
            BindDataSource(false);
            MainParent = (FrmMain)form1;
            SecondParent = (FrmSerial)form2;
            // Both handlers check Visible, so only a visible compare window reacts to the
            // companion's reset and load.
            SecondParent.This_ResetC += new FrmSerial.Reset_HandleC(this.BtnReset_Click);
            SecondParent.This_LoadC += new FrmSerial.Load_HandleC(this.BtnLoad_Click);
        }

        private void FrmCustomCompare_Load(object sender, EventArgs e)
        {
            Log.Debug("FrmCustomCompare Load");
        }
        private void IbZoom_Click(object sender, EventArgs e)
        {
            DoZoom();
        }
        private void DoZoom()
        {
            // Zeroes the bottom range and turns automatic scaling back on, so the full data range
            // shows again after panning, zooming or arrow scrolling.
            chart.Axes.Bottom.Maximum = 0;
            chart.Axes.Bottom.Minimum = 0;
            chart.Axes.Bottom.MinAxisIncrement = 1;
            chart.Axes.Bottom.Increment = 1;
            this.chart.Axes.Bottom.Automatic = true;
            this.chart.Axes.Bottom.AutomaticMinimum = true;
            this.chart.Axes.Bottom.AutomaticMaximum = true;
            // InitAxes does the same for the left axis, so both axes fit the data after the reset.
            this.InitAxes();
            chart.Refresh();
        }

        private delegate void Dele_InitAxes();
        private delegate void Dele_InitMember();
        private delegate void Dele_InitChannelData();
        private delegate void Dele_InitControlsPanel();
        private delegate void Dele_InitTypeControls();
        private void BtnLoad_Click(object sender, EventArgs e)
        {
            if (this.Visible && !this.IsDisposed)
            {
                // Cleared so a hidden-then-shown window does not refill the companion while no
                // file is loaded; GoLoad sets it again.
                this.IsLoad = false;
                //创建打开文件对话框
                OpenFileDialog openFileDialog = new OpenFileDialog
                {
                    Filter = "All Record files (*.xls; *.xlsx)|*.xls;*.xlsx",
                    FilterIndex = 0,
                    RestoreDirectory = true,
                    Title = "载入数据记录"
                };

                //判断是否选择文件
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Clears series, radio buttons, check boxes and DataList first, so indices
                    // restart at 0 for the new file.
                    InitSeries();
                    InitTypeControls();
                    InitControlsPanel();
                    InitChannelData();
                    this.InitAxes();
                    // ShowWaiting blocks on a modal box, so by the time GoLoad returns the worker
                    // has finished or been cancelled, though the delayed binding step may still be
                    // pending.
                    this.GoLoad(openFileDialog.FileName);
                }
            }

        }

        /// <summary>
        /// Invoke blocks the caller until the UI thread has run GoLoad, waiting box included.
        /// </summary>
        private void GoLoad(String fileName)
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new DelegateGoLoad(this.GoLoad), new Object[] { fileName });
            }
            else
            {
                // Takes the text after the last '.': "Run.XLSX" gives "XLSX", and ToLower makes it
                // "xlsx". A name without '.' gives LastIndexOf = -1, so the whole name becomes the
                // suffix and is rejected below.
                String fileSuffix = fileName.Substring(fileName.LastIndexOf(".") + 1, fileName.Length - fileName.LastIndexOf(".") - 1);
                // Runs before the suffix check, so even a rejected file name resets the bottom
                // axis.
                this.DoZoom();
                if (fileSuffix.ToLower().Equals("xls") || fileSuffix.ToLower().Equals("xlsx"))
                {
                    this.IsLoad = true;
                    ShowWaiting(0, fileName);
                }
                else
                {
                    MsgBox.Show(MainParent, "载入格式不对，请检查载入文件", "温馨提示");
                }

            }
        }
        /// <summary>
        /// Clears series, controls and tables, but leaves IsLoad, columnList and tableList as they
        /// were.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            if (this.Visible && !this.IsDisposed)
            {
                this.DoZoom();
                // Layout is suspended while the chart is emptied, then resumed and performed once.
                chart.SuspendLayout();
                InitSeries();
                InitTypeControls();
                InitControlsPanel();
                InitChannelData();
                this.InitAxes();
                chart.ResumeLayout();
                chart.PerformLayout();
            }
        }
        /// <summary>
        /// Starts LoadFromExcel on a worker with obj, the file name, as its argument, then shows a
        /// WaitingBox over the chart's top-level form that is handed the worker and stays modal
        /// until it closes.
        /// </summary>
        void ShowWaiting(int type, object obj)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerSupportsCancellation = true };
            String message = null;

            worker.DoWork += this.LoadFromExcel;
            worker.RunWorkerAsync(obj);

            WaitingBox box = new WaitingBox(worker, 1000, message)
            {
                Owner = (Form)chart.TopLevelControl,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            };
            // Any result but OK reports the box's message, or "加载失败" when that message is empty.
            if (box.ShowDialog(this) != DialogResult.OK)
            {
                MsgBox.Show(MainParent, box.Message.Equals("") ? "加载失败" : box.Message, "温馨提示");
            }
        }

        private delegate void DelegateVoid();
        /// <summary>
        /// Each call starts a new thread that sleeps delayms milliseconds and then queues the
        /// action on the UI thread with BeginInvoke, so the action runs later on the UI thread and
        /// the caller does not wait; BeginInvoke needs the form's handle to exist by then.
        /// </summary>
        public void DelayDo(int delayms, System.Action action)
        {
            System.Threading.Thread th = new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(delayms);
                this.BeginInvoke(new DelegateVoid(action));
            });
            th.Start();
        }

        /// <summary>
        /// Item order (column 0 header, then one item per run) must match the titles array built in
        /// CursorTool_Change.
        /// </summary>
        private void ShowReal()
        {
            SecondParent.ShowReal(3);
            // The companion's list is emptied first, so calling this on every show adds no
            // duplicates.
            SecondParent.DeleteAllItem();
            // Needs columnList to hold at least one name, which only a successful load provides.
            SecondParent.AddItem(this.columnList[0]);
            for (int j = 0; j < tableList.Count; j++)
            {
                SecondParent.AddItem(tableList[j]);
            }
        }
        /// <summary>
        /// Rebuilds the column radio buttons: InitTypeControls removes the old ones, then one is
        /// added per column from index 1; Invoke keeps the work on the UI thread.
        /// </summary>
        private void InitMember()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitMember(InitMember));
            }
            else
            {
                InitTypeControls();
                // Starts at 1 because column 0 is not a plottable value; it is the cursor
                // readout's first field (titles[0]) and the first item sent to the companion.
                for (int i = 1; i < columnList.Count; i++)
                {
                    RadioButton rb = ChartUtils.GetRadioButton(i, columnList[i]);
                    // Each button feeds Series_CheckedChanged, which changes CurrentLine and
                    // rebinds every series.
                    rb.CheckedChanged += Series_CheckedChanged;
                    TypePanel.Controls.Add(rb);
                }
            }
        }
        /// <summary>
        /// DoWork handler running on the worker thread; e.Argument is the file path passed by
        /// ShowWaiting.
        /// </summary>
        private void LoadFromExcel(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            String filePath = (String)e.Argument;

            // DataList is not cleared here; BtnLoad_Click has already emptied it through
            // InitChannelData before GoLoad.
            this.columnList.Clear();
            this.tableList.Clear();

            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            // The whole workbook is imported into ds before the stream is closed, so later steps
            // read only from memory.
            ds = NPOIHelper.ImportExceltoDs(fs);
            fs.Close();

            // Only the first sheet must have rows; later sheets may be empty and still get a
            // series and a check box.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    // Cancelling returns with tableList and DataList holding only the sheets read
                    // so far.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        // The sheet name is added before its columns are read, keeping tableList
                        // and DataList in the same order.
                        tableList.Add(ds.Tables[i].TableName);
                        DataTable table = ds.Tables[i];
                        // Column names come only from the first sheet, so every sheet is assumed
                        // to share its layout. Values are later read by position (CurrentLine) and
                        // bound by name (DataMember).
                        if (i == 0)
                        {
                            for (int j = 0; j < table.Columns.Count; j++)
                            {
                                if (worker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    return;
                                }
                                else
                                {
                                    columnList.Add(table.Columns[j].ColumnName);
                                }
                            }

                        }
                        // DataList.Add(table) stores the table object held by ds, not a copy.
                        DataList.Add(table);
                    }
                }
                // DoWork runs on the worker thread, so series and check boxes are created through
                // Invoke on the UI thread.
                this.Invoke(new Action(() =>
                {
                    // ShowReal comes first so the companion's list is in place before cursor
                    // readouts arrive; InitMember then builds the radio buttons the delayed step
                    // below reads.
                    ShowReal();
                    InitMember();
                    for (int j = 0; j < tableList.Count; j++)
                    {
                        FastLine fastLine1 = new FastLine { Title = tableList[j] };
                        // Starts every series on columnList[1], so the first sheet needs at least
                        // two columns or this throws.
                        fastLine1.YValues.DataMember = columnList[1];
                        fastLine1.LinePen.Width = 2;
                        // The check box below takes the same color, so the row of check boxes
                        // serves as a legend.
                        fastLine1.Color = ChartUtils.Colors[j];
                        chart.Series.Add(fastLine1);

                        // Tag is the series index j, the same index used for chart.Series in
                        // Channel_CheckedChanged.
                        CheckBox cb = new CheckBox
                        {
                            Checked = true,
                            Text = tableList[j],
                            Tag = j,
                            Font = new Font(this.Font.FontFamily, 7),
                            ForeColor = fastLine1.Color

                        };
                        // Toggling a check box shows or hides series j without rebinding.
                        cb.CheckedChanged += Channel_CheckedChanged;
                        ControlsPanel.Controls.Add(cb);
                    }
                }));

                // Suspends chart layout; ChartEndUpdate in the delayed step resumes it after
                // binding.
                ChartBeginUpdate();

                // The thread sleeps 500 ms, then posts the action to the UI thread without
                // waiting. DoWork can return, and the waiting box close, before the series are
                // bound.
                this.DelayDo(500, () =>
                {
                    TbMove.Focus();
                    // Index 1 is the first radio button, the one InitMember built for
                    // columnList[1]; index 0 is the label.
                    RadioButton radioButton = TypePanel.Controls[1] as RadioButton;
                    // CurrentLine comes from the button's Tag, so the column plotted first is
                    // whatever index that tag holds.
                    this.CurrentLine = Convert.ToInt32(radioButton.Tag);
                    Log.Debug("UDAT 当前折线类型: " + this.CurrentLine);
                    // Sets the Y column name on every series before ChartEndUpdate(true) assigns
                    // the tables as data sources, so binding uses the chosen column.
                    this.BindDataDetail();
                    InitAxes();
                    ChartEndUpdate(true);
                });


            }
            else
            {
                // Reached when the import returned null, no tables, or a first sheet without rows.
                this.Invoke(new Action(() =>
                {
                    this.IsLoad = false;
                    MsgBox.Show(MainParent, "载入失败，请检查载入文件内容是否符合载入条件", "温馨提示");
                }));
            }
        }
        /// <summary>
        /// DBNull gives an empty string; a null reference, unlike DBNull, throws at GetType.
        /// </summary>
        private string GetString(Object value)
        {
            return (value.GetType() == typeof(DBNull)) ? "" : Convert.ToString(value);
        }

        /// <summary>
        /// DBNull gives 0; other values go through Convert.ToInt32, which rounds 2.5 to 2 and
        /// throws on text that is not a number.
        /// </summary>
        private int GetInt(Object value)
        {
            return (value.GetType() == typeof(DBNull)) ? 0 : Convert.ToInt32(value);
        }

        private double GetDouble(Object value)
        {
            // Rounds to one decimal through a format round-trip: 3.14159 becomes "3.1", which
            // parses back to 3.1. DBNull gives 0.
            return (value.GetType() == typeof(DBNull)) ? 0 : Convert.ToDouble(String.Format("{0:N1}", Convert.ToDouble(value)));
        }

        /// <summary>
        /// Puts the left axis back on automatic scaling and recalculates its range at once from the
        /// series now bound, so switching column or run rescales the vertical axis; Invoke keeps
        /// this on the UI thread.
        /// </summary>
        private void InitAxes()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitAxes(this.InitAxes));
            }
            else
            {

                chart.Axes.Left.AutomaticMinimum = true;
                chart.Axes.Left.AutomaticMaximum = true;
                chart.Axes.Left.Automatic = true;
                chart.Axes.Left.Invalidate();
                chart.Axes.Left.InternalCalcRange();
                chart.Axes.Left.SetCalcPosValue();
            }
        }
        private void InitTypeControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitTypeControls(InitTypeControls));
            }
            else
            {
                // Stops at index 1 so index 0, the "数据类型" label, stays; radio buttons always start
                // at index 1, which the delayed step in LoadFromExcel relies on.
                for (int i = TypePanel.Controls.Count - 1; i > 0; i--)
                {
                    TypePanel.Controls.RemoveAt(i);
                }
            }
        }
        private void InitControlsPanel()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitControlsPanel(InitControlsPanel));
            }
            else
            {
                // Stops at index 2 so TbMove and IbZoom (indices 0 and 1) stay; only the per-run
                // check boxes are removed.
                for (int i = ControlsPanel.Controls.Count - 1; i > 1; i--)
                {
                    ControlsPanel.Controls.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Empties DataList; the load and reset paths call it after the series are cleared, so no
        /// series remains paired with an old table.
        /// </summary>
        private void InitChannelData()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_InitChannelData(InitControlsPanel));
            }
            else
            {
                DataList.Clear();
            }
        }

        /// <summary>
        /// Removes every series, including the designer's fastLine1, so series added later start at
        /// index 0.
        /// </summary>
        private void InitSeries()
        {
            chart.Series.Clear();
        }
        private void ChartBeginUpdate()
        {
            chart.SuspendLayout();
        }
        /// <summary>
        /// With NeedBind, binding depends on whether any table was loaded: tables are attached when
        /// DataList has entries, otherwise every series is unbound.
        /// </summary>
        private void ChartEndUpdate(bool NeedBind)
        {
            if (NeedBind)
            {
                BindDataSource(this.DataList.Count > 0);
            }

            chart.ResumeLayout();
        }
        /// <summary>
        /// Either checks every cell and then attaches table i to series i, or detaches all series;
        /// errors go to one message box.
        /// </summary>
        private void BindDataSource(bool HasData)
        {
            try
            {
                if (HasData)
                {

                    for (int i = 0; i < DataList.Count; i++)
                    {
                        for (int j = 0; j < DataList[i].Rows.Count; j++)
                        {
                            DataRow row = DataList[i].Rows[j];
                            for (int k = 0; k < DataList[i].Columns.Count; k++)
                            {
                                Console.WriteLine("Table:" + i + "  Row:" + j + "  Column:" + k + "  Value:" + row[k]);
                                // Every cell must parse as a double, an empty cell included. The
                                // first that does not throws, and the catch below shows the
                                // message, leaving this table and the later ones unbound.
                                double value = double.Parse(row[k].ToString());
                            }
                        }
                        // Series i pairs with table i only because InitSeries cleared the
                        // designer's fastLine1 before loading, and the series were added in sheet
                        // order.
                        chart[i].DataSource = DataList[i];
                    }
                }
                else
                {
                    // The foreach casts each series to FastLine, the only series type this form
                    // adds.
                    foreach (FastLine item in chart.Series)
                    {
                        item.DataSource = null;
                    }
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "温馨提示，目前展示数据并不正确");
            }
        }
        /// <summary>
        /// Points every series at the column named columnList[CurrentLine]; an index outside the
        /// list throws and the catch reports it.
        /// </summary>
        private void BindDataDetail()
        {
            try
            {
                foreach (FastLine item in chart.Series)
                {
                    // Binds by column name from the first sheet, so each sheet needs a column with
                    // that exact name.
                    item.YValues.DataMember = this.columnList[CurrentLine];
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "温馨提示，目前展示数据并不正确");
            }
        }
        /// <summary>
        /// Tag holds the series index set in LoadFromExcel.
        /// </summary>
        private void Channel_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            chart.Series[Convert.ToInt32(cb.Tag)].Visible = cb.Checked;

            Axis axis = chart.Series[Convert.ToInt32(cb.Tag)].GetVertAxis;
            // The vertical axis title is shown only while the axis still draws labels.
            axis.Title.Visible = !axis.CalcLabelStyle().Equals(AxisLabelStyle.None);

        }
        /// <summary>
        /// Raised after panning the chart with the mouse.
        /// </summary>
        private void Chart_Scroll(object sender, EventArgs e)
        {
            Axis axisBottom = chart.Axes.Bottom;

            // Keeps panning within series 0's points, [0, Count - 1].
            if (axisBottom.Minimum < 0)
            {
                axisBottom.Minimum = 0;
            }
            // With 250 points, a Maximum of 260 is cut back to 249.
            if (axisBottom.Maximum >= chart.Series[0].Count)
            {
                axisBottom.Maximum = chart.Series[0].Count - 1;
            }

            chart.Refresh();
        }
        /// <summary>
        /// Fires for both the button being unchecked and the one being checked, so m_radio ends on
        /// whichever fired last.
        /// </summary>
        private void Series_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            m_radio = rb;
            // Rebinds only for the button that became checked, not the one being unchecked.
            if (rb.Checked)
            {
                CurrentLine = Convert.ToInt32(rb.Tag);
                Log.Debug("当前折线类型: " + this.CurrentLine);
                this.BindDataDetail();
                this.InitAxes();
            }
        }
        /// <summary>
        /// The cursor follows the mouse, so this runs on every move; e.XValue is the point index
        /// along the bottom axis.
        /// </summary>
        private void CursorTool_Change(object sender, CursorChangeEventArgs e)
        {
            // Guards the conversion, which would overflow above int.MaxValue. Convert.ToInt32
            // rounds half to even: 12.5 gives 12, 13.5 gives 14.
            if (e.XValue < int.MaxValue)
            {
                int index = Convert.ToInt32(e.XValue);

                // Nothing is sent before a load or for a cursor left of the first point.
                if (this.DataList.Count > 0 && index >= 0)
                {
                    // Layout matches ShowReal's items: [0] is column 0 of the first run long
                    // enough to reach index; [i + 1] is run i's value, or "" past that run's end.
                    String[] titles = new String[this.DataList.Count + 1];

                    for (int i = 0; i < DataList.Count; i++)
                    {
                        if (DataList[i].Rows.Count > index)
                        {
                            titles[0] = DataList[i].Rows[index][0].ToString();
                            break;
                        }
                        else
                        {
                            titles[0] = "";
                            continue;
                        }
                    }

                    for (int i = 0; i < DataList.Count; i++)
                    {
                        if (DataList[i].Rows.Count > index)
                        {
                            // The check matches only the exact texts "STATUS" and "status".
                            if (m_radio != null && (m_radio.Text == "STATUS" || m_radio.Text == "status"))
                            {
                                // STATUS values are also shown as four hex digits: 300 gives
                                // "300(0X012C)".
                                titles[i + 1] = DataList[i].Rows[index][CurrentLine] + "(0X" + Convert.ToInt32(DataList[i].Rows[index][CurrentLine]).ToString("X4") + ")";
                            }
                            else
                            {
                                titles[i + 1] = DataList[i].Rows[index][CurrentLine].ToString();
                            }
                        }
                        else
                        {
                            titles[i + 1] = "";
                        }
                    }
                    // Sends the whole array at once; its length is one more than the number of
                    // runs.
                    SecondParent.Values = titles;
                }



            }

        }

        /// <summary>
        /// TbMove is a small read-only box that gets focus after a load, so the arrow keys scroll
        /// the chart while other keys pass through.
        /// </summary>
        private void TbMove_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (chart.Series.Count > 0 && chart[0] != null && chart[0].Count > 0)
                {
                    // Scrolls in steps of 100 points. Stepping past 0 snaps the view to [0, 100]
                    // instead.
                    if (chart.Axes.Bottom.Minimum - 100 < 0)
                    {
                        chart.Axes.Bottom.Minimum = 0;
                        chart.Axes.Bottom.Maximum = 100;
                    }
                    else
                    {
                        // Minimum 150 is not below 100, so the view shifts left by 100 points.
                        chart.Axes.Bottom.Scroll(-100, false);
                    }
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (chart.Series.Count > 0 && chart[0] != null && chart[0].Count > 0)
                {
                    // Near the end the view snaps to the last 100 points: Count = 250, Maximum =
                    // 180 gives 280 > 250, so the view becomes [150, 250].
                    if (chart.Axes.Bottom.Maximum + 100 > chart[0].Count)
                    {
                        chart.Axes.Bottom.Minimum = chart[0].Count - 100;
                        chart.Axes.Bottom.Maximum = chart[0].Count;
                    }
                    else
                    {
                        // Count 500 and Maximum 200 give 300, not above 500, so the view shifts
                        // right by 100 points.
                        chart.Axes.Bottom.Scroll(100, false);
                    }
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = false;
            }
            // The chart is redrawn on every key press, arrow or not.
            chart.Refresh();
        }

        /// <summary>
        /// ShowReal empties and refills the companion's list, so showing the window again after a
        /// load restores that list.
        /// </summary>
        private void FrmCustomCompare_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                if (this.IsLoad)
                {
                    this.ShowReal();
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when one was created; base.Dispose frees the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of Controls.Add below fixes the panel indices that InitTypeControls,
        /// InitControlsPanel and the delayed step in LoadFromExcel depend on: label12 at 0 in
        /// TypePanel, TbMove at 0 and IbZoom at 1 in ControlsPanel. Panning uses the left mouse
        /// button and raises Chart_Scroll, zooming uses the right button, and cursorTool1 is tied
        /// to the designer's fastLine1 and reports through CursorTool_Change.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmCustomCompare));
            this.chart = new TChart();
            this.fastLine1 = new FastLine();
            this.cursorTool1 = new CursorTool();
            this.TablePanel = new TableLayoutPanel();
            this.ControlsPanel = new FlowLayoutPanel();
            this.TbMove = new TextBox();
            this.IbZoom = new IconButton();
            this.TypePanel = new FlowLayoutPanel();
            this.label12 = new Label();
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
            this.chart.Axes.Bottom.Labels.Font.Brush.Color = Color.FromArgb(128, 128, 128);
            this.chart.Axes.Bottom.Labels.Font.Size = 9;
            this.chart.Axes.Bottom.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Bottom.Labels.MultiLine = true;
            this.chart.Axes.Bottom.MinorGrid.Color = Color.FromArgb(192, 192, 192);
            this.chart.Axes.Bottom.Title.Font.Brush.Color = Color.FromArgb(64, 64, 64);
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
            this.chart.Axes.Left.AxisPen.Color = Color.FromArgb(128, 128, 128);
            this.chart.Axes.Left.AxisPen.Visible = true;
            this.chart.Axes.Left.Grid.Color = Color.FromArgb(192, 192, 192);
            this.chart.Axes.Left.Grid.DashCap = DashCap.Triangle;
            this.chart.Axes.Left.Grid.DrawEvery = 2;
            this.chart.Axes.Left.Grid.Style = DashStyle.Dot;
            this.chart.Axes.Left.Increment = 0.1D;
            this.chart.Axes.Left.Labels.Font.Brush.Color = Color.Gray;
            this.chart.Axes.Left.Labels.Font.Size = 9;
            this.chart.Axes.Left.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Left.MaximumOffset = 10;
            this.chart.Axes.Left.MaximumRound = true;
            this.chart.Axes.Left.MinimumOffset = 10;
            this.chart.Axes.Left.MinimumRound = true;
            this.chart.Axes.Left.MinorTicks.Visible = true;
            this.chart.Axes.Left.PositionUnits = (PositionUnits)1;
            this.chart.Axes.Left.Ticks.Color = Color.FromArgb(192, 192, 192);
            this.chart.Axes.Left.Ticks.Visible = true;
            this.chart.Axes.Left.TicksInner.Color = Color.FromArgb(224, 224, 224);
            this.chart.Axes.Left.TicksInner.Length = 2;
            this.chart.Axes.Left.TicksInner.Style = DashStyle.Dot;
            this.chart.Axes.Left.TicksInner.Visible = true;
            this.chart.Axes.Left.Title.Font.Brush.Color = Color.FromArgb(64, 64, 64);
            this.chart.Axes.Left.Title.Font.Size = 11;
            this.chart.Axes.Left.Title.Font.SizeFloat = 11F;
            this.chart.Axes.Left.Title.Visible = false;
            this.chart.Axes.Right.Automatic = false;
            this.chart.Axes.Right.AutomaticMaximum = false;
            this.chart.Axes.Right.AutomaticMinimum = false;
            this.chart.Axes.Right.AxisPen.Visible = true;
            this.chart.Axes.Right.Increment = 100D;
            this.chart.Axes.Right.Labels.Font.Brush.Color = Color.FromArgb(64, 64, 64);
            this.chart.Axes.Right.Labels.Font.Size = 9;
            this.chart.Axes.Right.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Right.Maximum = 0D;
            this.chart.Axes.Right.Minimum = 0D;
            this.chart.Axes.Right.TicksInner.Length = 2;
            this.chart.Axes.Right.TicksInner.Visible = true;
            this.chart.Axes.Right.Visible = false;
            this.chart.Axes.Top.Automatic = false;
            this.chart.Axes.Top.AutomaticMaximum = false;
            this.chart.Axes.Top.AutomaticMinimum = false;
            this.chart.Axes.Top.Labels.Font.Brush.Color = Color.FromArgb(64, 64, 64);
            this.chart.Axes.Top.Labels.Font.Size = 9;
            this.chart.Axes.Top.Labels.Font.SizeFloat = 9F;
            this.chart.Axes.Top.Maximum = 0D;
            this.chart.Axes.Top.Minimum = 0D;
            this.chart.BackColor = Color.White;
            this.chart.CurrentTheme = (ThemeType)16;
            this.chart.Cursor = Cursors.Default;
            this.chart.Dock = DockStyle.Fill;
            this.chart.Header.Font.Brush.Color = Color.Gray;
            this.chart.Header.Font.Size = 12;
            this.chart.Header.Font.SizeFloat = 12F;
            this.chart.Header.Visible = false;
            this.chart.Legend.Alignment = (LegendAlignments)2;
            this.chart.Legend.CheckBoxes = true;
            this.chart.Legend.CurrentPage = false;
            this.chart.Legend.Font.Brush.Color = Color.FromArgb(192, 0, 192);
            this.chart.Legend.Font.Size = 9;
            this.chart.Legend.Font.SizeFloat = 9F;
            this.chart.Legend.FontSeriesColor = true;
            this.chart.Legend.Shadow.Visible = false;
            this.chart.Legend.Transparent = true;
            this.chart.Legend.Visible = false;
            this.chart.Location = new Point(3, 183);
            this.chart.Name = "chart";
            this.chart.Panel.Brush.Color = Color.FromArgb(255, 255, 255);
            this.chart.Panel.Brush.Gradient.Visible = false;
            this.chart.Panel.MarginBottom = 15D;
            this.chart.Panel.MarginLeft = 20D;
            this.chart.Panel.MarginRight = 20D;
            this.chart.Panel.MarginTop = 10D;
            this.chart.Panel.MarginUnits = (PanelMarginUnits)1;
            this.chart.Panel.Transparent = true;
            this.chart.Panning.Allow = (ScrollModes)2;
            this.chart.Panning.InsideBounds = true;
            this.chart.Panning.MouseButton = MouseButtons.Left;
            this.chart.Series.Add(this.fastLine1);
            this.chart.Size = new Size(994, 294);
            this.chart.TabIndex = 1;
            this.chart.Tools.Add(this.cursorTool1);
            this.chart.Walls.Back.Brush.Visible = false;
            this.chart.Walls.Back.Transparent = true;
            this.chart.Walls.Back.Visible = false;
            this.chart.Walls.Left.Brush.Color = Color.FromArgb(255, 255, 255);
            this.chart.Zoom.Direction = (ZoomDirections)0;
            this.chart.Zoom.History = true;
            this.chart.Zoom.MinPixels = 50;
            this.chart.Zoom.MouseButton = MouseButtons.Right;
            this.chart.Scroll += new EventHandler(this.Chart_Scroll);
            // 
            // fastLine1
            // 
            this.fastLine1.Color = Color.FromArgb(255, 0, 0);
            this.fastLine1.ColorEach = false;
            this.fastLine1.LinePen.Color = Color.FromArgb(255, 0, 0);
            this.fastLine1.Marks.Brush.Color = Color.FromArgb(255, 255, 255);
            this.fastLine1.Marks.Brush.Gradient.EndColor = Color.FromArgb(255, 255, 255);
            this.fastLine1.Marks.Brush.Gradient.MiddleColor = Color.FromArgb(128, 128, 128);
            this.fastLine1.Marks.Brush.Gradient.StartColor = Color.FromArgb(255, 215, 0);
            this.fastLine1.Marks.Brush.Gradient.UseMiddle = true;
            this.fastLine1.Marks.Font.Brush.Color = Color.FromArgb(17, 17, 17);
            this.fastLine1.Marks.Pen.Color = Color.FromArgb(230, 0, 0);
            this.fastLine1.Marks.Shadow.Visible = false;
            this.fastLine1.Marks.TailParams.Align = (TailAlignment)0;
            this.fastLine1.Marks.TailParams.CustomPointPos = (PointF)resources.GetObject("resource.CustomPointPos");
            this.fastLine1.Marks.TailParams.Margin = 0F;
            this.fastLine1.Marks.TailParams.PointerHeight = 8D;
            this.fastLine1.Marks.TailParams.PointerWidth = 8D;
            this.fastLine1.Marks.TailStyle = (MarksTail)1;
            this.fastLine1.OriginalCursor = Cursors.Default;
            this.fastLine1.Title = "快速线条图";
            this.fastLine1.TreatNulls = (TreatNullsStyle)2;
            this.fastLine1.UseExtendedNumRange = false;
            this.fastLine1.XValues.DataMember = "X";
            this.fastLine1.XValues.Order = (ValueListOrder)1;
            this.fastLine1.YValues.DataMember = "Y";
            // 
            // cursorTool1
            // 
            this.cursorTool1.FollowMouse = true;
            this.cursorTool1.OriginalCursor = Cursors.Default;
            this.cursorTool1.Series = this.fastLine1;
            this.cursorTool1.Change += new CursorChangeEventHandler(this.CursorTool_Change);
            // 
            // TablePanel
            // 
            this.TablePanel.BackColor = Color.White;
            this.TablePanel.ColumnCount = 1;
            this.TablePanel.ColumnStyles.Add(new ColumnStyle());
            this.TablePanel.Controls.Add(this.chart, 0, 2);
            this.TablePanel.Controls.Add(this.ControlsPanel, 0, 1);
            this.TablePanel.Controls.Add(this.TypePanel, 0, 0);
            this.TablePanel.Dock = DockStyle.Fill;
            this.TablePanel.Location = new Point(0, 0);
            this.TablePanel.Name = "TablePanel";
            this.TablePanel.RowCount = 3;
            this.TablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
            this.TablePanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
            this.TablePanel.RowStyles.Add(new RowStyle());
            this.TablePanel.Size = new Size(1000, 480);
            this.TablePanel.TabIndex = 2;
            // 
            // ControlsPanel
            // 
            this.ControlsPanel.BackColor = Color.White;
            this.ControlsPanel.Controls.Add(this.TbMove);
            this.ControlsPanel.Controls.Add(this.IbZoom);
            this.ControlsPanel.Dock = DockStyle.Fill;
            this.ControlsPanel.Location = new Point(0, 90);
            this.ControlsPanel.Margin = new Padding(0);
            this.ControlsPanel.Name = "ControlsPanel";
            this.ControlsPanel.Padding = new Padding(10, 0, 0, 0);
            this.ControlsPanel.Size = new Size(1000, 90);
            this.ControlsPanel.TabIndex = 162;
            // 
            // TbMove
            // 
            this.TbMove.Location = new Point(18, 8);
            this.TbMove.Margin = new Padding(8);
            this.TbMove.Name = "TbMove";
            this.TbMove.ReadOnly = true;
            this.TbMove.Size = new Size(25, 25);
            this.TbMove.TabIndex = 9;
            this.TbMove.KeyDown += new KeyEventHandler(this.TbMove_KeyDown);
            // 
            // IbZoom
            // 
            this.IbZoom.Flip = FlipOrientation.Normal;
            this.IbZoom.IconChar = IconChar.Expand;
            this.IbZoom.IconColor = Color.DodgerBlue;
            this.IbZoom.IconSize = 24;
            this.IbZoom.Location = new Point(56, 5);
            this.IbZoom.Margin = new Padding(5);
            this.IbZoom.Name = "IbZoom";
            this.IbZoom.Rotation = 0D;
            this.IbZoom.Size = new Size(30, 30);
            this.IbZoom.TabIndex = 8;
            this.IbZoom.UseVisualStyleBackColor = true;
            this.IbZoom.Click += new EventHandler(this.IbZoom_Click);
            // 
            // TypePanel
            // 
            this.TypePanel.BackColor = Color.White;
            this.TypePanel.Controls.Add(this.label12);
            this.TypePanel.Dock = DockStyle.Fill;
            this.TypePanel.Location = new Point(0, 0);
            this.TypePanel.Margin = new Padding(0);
            this.TypePanel.Name = "TypePanel";
            this.TypePanel.Size = new Size(1000, 90);
            this.TypePanel.TabIndex = 163;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(15, 7);
            this.label12.Margin = new Padding(15, 7, 10, 7);
            this.label12.Name = "label12";
            this.label12.Size = new Size(67, 15);
            this.label12.TabIndex = 1;
            this.label12.Text = "数据类型";
            this.label12.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmCustomCompare
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1000, 480);
            this.Controls.Add(this.TablePanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmCustomCompare";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "FrmCustomCompare";
            this.Load += new EventHandler(this.FrmCustomCompare_Load);
            this.VisibleChanged += new EventHandler(this.FrmCustomCompare_VisibleChanged);
            this.TablePanel.ResumeLayout(false);
            this.ControlsPanel.ResumeLayout(false);
            this.ControlsPanel.PerformLayout();
            this.TypePanel.ResumeLayout(false);
            this.TypePanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
