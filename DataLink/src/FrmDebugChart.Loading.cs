/*
 * Loads recorded telemetry into the debug chart from a CSV table, from binary frame files, and
 * from live frames pushed through ParseCanBuf. Each loader fills per-channel sample lists in
 * DataList, kept in the same order as the channel IDs in IdList, and adds one radio button per
 * channel to ChannelPanel. It then calls SetChannelData, which rebuilds the series and binds them
 * to DynamicData on the UI thread. The CSV and file loaders run as BackgroundWorker DoWork
 * handlers. They poll CancellationPending between rows or reads and marshal every control change
 * through Invoke. CurrentMode decides the column layout, the Drone constructor overload and the
 * chart series that are fed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Steema.TeeChart.Styles;

namespace DataLink
{
    public partial class FrmDebugChart : Form
    {

        /// <summary>
        /// BackgroundWorker DoWork handler that reads one table and sorts its columns into
        /// fixed-width channel blocks. It first picks CurrentMode from the header texts, then
        /// splits the columns into blocks whose width depends on that mode. Each block becomes one
        /// channel whose ID comes from the digits in the block's first header. The UI is rebuilt
        /// once, after every row has been read. Any exception, including a header with no digits,
        /// is logged and shown in a message box instead of reaching the worker.
        /// </summary>
        private void LoadFromExcel(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            try
            {
                // The argument must be a string array. Only its first element, the file path, is
                // read.
                string[] FilePathName = (string[])e.Argument;
                // A table with no rows counts as a failed load and only shows the message.
                DataTable dtSource = FileUtils.OpenCSV(FilePathName[0]);
                if (dtSource.Rows.Count > 0)
                {
                    if (dtSource.Columns.Count > 0)
                    {
                        // The headers are scanned left to right. The first header that matches the
                        // mode 1, 6 or 4 texts sets that mode and stops the scan. If no header
                        // matches, CurrentMode keeps whatever value it already had.
                        for (int j = 0; j < dtSource.Columns.Count; j++)
                        {
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // The upper-case conversion makes the latin match case-insensitive, so
                            // "ppm" and "Ppm" both select mode 1.
                            if (dtSource.Columns[j].ColumnName.ToUpper().Contains("PPM") || dtSource.Columns[j].ColumnName.Contains("输入油门"))
                            {
                                CurrentMode = 1;
                                break;
                            }
                            if (dtSource.Columns[j].ColumnName.Contains("有刷状态"))
                            {
                                CurrentMode = 6;
                                break;
                            }
                            if (dtSource.Columns[j].ColumnName.Contains("X轴加速度"))
                            {
                                CurrentMode = 4;
                                break;
                            }
                            // This test does not break the scan, so a later header can still
                            // switch the mode to 1, 6 or 4. Mode 2 is never set over a 6 or 4 that
                            // is already in place.
                            if (dtSource.Columns[j].ColumnName.Contains("电机温度") && CurrentMode != 6 && CurrentMode != 4)
                            {
                                CurrentMode = 2;
                            }
                        }
                        // A CurrentMode value with no case here adds nothing to DataList or IdList
                        // for this table.
                        switch (CurrentMode)
                        {
                            case 1:
                                // Every 10 columns make one channel, and integer division drops
                                // any leftover columns. For example, 25 columns give 2 channels
                                // from columns 0 to 19, and columns 20 to 24 are ignored.
                                for (int x = 0; x < dtSource.Columns.Count / 10; x++)
                                {
                                    DataList.Add(new ObservableCollection<Drone>());
                                    // All non-digit runs are removed from the block's first
                                    // header, so a header such as "ID3" gives 3. A header without
                                    // digits leaves an empty string, which Int32.Parse rejects,
                                    // and the load ends in the catch block.
                                    string id = (Regex.Replace(dtSource.Columns[x * 10].ColumnName, "[^0-9]+", ""));
                                    IdList.Add(Int32.Parse(id));
                                }
                                // The second column of the first block decides the column order
                                // for every block. If it holds the speed text, the ten columns map
                                // straight onto the constructor arguments. Otherwise the third
                                // argument is taken from the fourth column.
                                if (dtSource.Columns[1].ColumnName.Contains("转速") || dtSource.Columns[1].ColumnName.Contains("RPM"))
                                {
                                    for (int i = 0; i < dtSource.Rows.Count; i++)
                                    {
                                        if (worker.CancellationPending)
                                        {
                                            e.Cancel = true;
                                            return;
                                        }

                                        for (int x = 0; x < dtSource.Columns.Count / 10; x++)
                                        {
                                            // The row index i is stored as the sample index. The
                                            // block's first column goes through GetInt and the
                                            // other nine go through GetDouble, so empty cells
                                            // become 0.
                                            Drone dd = new Drone(i, GetInt(dtSource.Rows[i][x * 10]), GetDouble(dtSource.Rows[i][x * 10 + 1]), GetDouble(dtSource.Rows[i][x * 10 + 2]), GetDouble(dtSource.Rows[i][x * 10 + 3]), GetDouble(dtSource.Rows[i][x * 10 + 4]), GetDouble(dtSource.Rows[i][x * 10 + 5]), GetDouble(dtSource.Rows[i][x * 10 + 6]), GetDouble(dtSource.Rows[i][x * 10 + 7]), GetDouble(dtSource.Rows[i][x * 10 + 8]), GetDouble(dtSource.Rows[i][x * 10 + 9]));
                                            DataList[x].Add(dd);
                                        }
                                    }
                                }
                                else
                                {
                                    // This layout passes block columns 3, 1, 2 as the second,
                                    // third and fourth values. The rest follow in their file order
                                    // from column 4 on.
                                    for (int i = 0; i < dtSource.Rows.Count; i++)
                                    {
                                        if (worker.CancellationPending)
                                        {
                                            e.Cancel = true;
                                            return;
                                        }
                                        for (int x = 0; x < dtSource.Columns.Count / 10; x++)
                                        {
                                            Drone dd1 = new Drone(i, GetInt(dtSource.Rows[i][0]), GetDouble(dtSource.Rows[i][3]), GetDouble(dtSource.Rows[i][1]), GetDouble(dtSource.Rows[i][2]), GetDouble(dtSource.Rows[i][4]), GetDouble(dtSource.Rows[i][5]), GetDouble(dtSource.Rows[i][6]), GetDouble(dtSource.Rows[i][7]), GetDouble(dtSource.Rows[i][8]), GetDouble(dtSource.Rows[i][9]));
                                            Drone dd2 = new Drone(i, GetInt(dtSource.Rows[i][x * 10]), GetDouble(dtSource.Rows[i][x * 10 + 3]), GetDouble(dtSource.Rows[i][x * 10 + 1]), GetDouble(dtSource.Rows[i][x * 10 + 2]), GetDouble(dtSource.Rows[i][x * 10 + 4]), GetDouble(dtSource.Rows[i][x * 10 + 5]), GetDouble(dtSource.Rows[i][x * 10 + 6]), GetDouble(dtSource.Rows[i][x * 10 + 7]), GetDouble(dtSource.Rows[i][x * 10 + 8]), GetDouble(dtSource.Rows[i][x * 10 + 9]));
                                            DataList[x].Add(dd2);
                                        }
                                    }
                                }
                                break;
                            case 2:
                                for (int x = 0; x < dtSource.Columns.Count / 10; x++)
                                {
                                    DataList.Add(new ObservableCollection<Drone>());
                                    string id = (Regex.Replace(dtSource.Columns[x * 10].ColumnName, "[^0-9]+", ""));
                                    IdList.Add(Int32.Parse(id));
                                }
                                // In modes 2, 6 and 4, a row whose second block column is empty is
                                // skipped for that channel only. The channels can then hold
                                // different counts, but each sample keeps its table row index.
                                for (int i = 0; i < dtSource.Rows.Count; i++)
                                {
                                    if (worker.CancellationPending)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    for (int x = 0; x < dtSource.Columns.Count / 10; x++)
                                    {
                                        if (GetString(dtSource.Rows[i][x * 10 + 1]) == "")
                                            continue;
                                        // This mode drops the block's first column and passes nine
                                        // doubles, which uses a different Drone overload than mode
                                        // 1.
                                        Drone dd = new Drone(i, GetDouble(dtSource.Rows[i][x * 10 + 1]), GetDouble(dtSource.Rows[i][x * 10 + 2]), GetDouble(dtSource.Rows[i][x * 10 + 3]), GetDouble(dtSource.Rows[i][x * 10 + 4]), GetDouble(dtSource.Rows[i][x * 10 + 5]), GetDouble(dtSource.Rows[i][x * 10 + 6]), GetDouble(dtSource.Rows[i][x * 10 + 7]), GetDouble(dtSource.Rows[i][x * 10 + 8]), GetDouble(dtSource.Rows[i][x * 10 + 9]));
                                        DataList[x].Add(dd);
                                    }
                                }
                                break;
                            case 6:
                                // Blocks are 13 columns wide here. The twelfth value column is
                                // passed as a string, not converted to a number.
                                for (int x = 0; x < dtSource.Columns.Count / 13; x++)
                                {
                                    DataList.Add(new ObservableCollection<Drone>());
                                    string id = (Regex.Replace(dtSource.Columns[x * 13].ColumnName, "[^0-9]+", ""));
                                    IdList.Add(Int32.Parse(id));
                                }

                                for (int i = 0; i < dtSource.Rows.Count; i++)
                                {
                                    if (worker.CancellationPending)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    for (int x = 0; x < dtSource.Columns.Count / 13; x++)
                                    {
                                        if (GetString(dtSource.Rows[i][x * 13 + 1]) == "")
                                            continue;
                                        Drone dd = new Drone(i, GetDouble(dtSource.Rows[i][x * 13 + 1]), GetDouble(dtSource.Rows[i][x * 13 + 2]), GetDouble(dtSource.Rows[i][x * 13 + 3]), GetDouble(dtSource.Rows[i][x * 13 + 4]), GetDouble(dtSource.Rows[i][x * 13 + 5]), GetDouble(dtSource.Rows[i][x * 13 + 6]),
                                            GetDouble(dtSource.Rows[i][x * 13 + 7]), GetDouble(dtSource.Rows[i][x * 13 + 8]), GetDouble(dtSource.Rows[i][x * 13 + 9]), GetDouble(dtSource.Rows[i][x * 13 + 10]), GetDouble(dtSource.Rows[i][x * 13 + 11]), GetString(dtSource.Rows[i][x * 13 + 12]));
                                        DataList[x].Add(dd);
                                    }
                                }
                                break;
                            case 4:
                                // Blocks are 14 columns wide here, with thirteen numeric values
                                // after the ID column.
                                for (int x = 0; x < dtSource.Columns.Count / 14; x++)
                                {
                                    DataList.Add(new ObservableCollection<Drone>());
                                    string id = (Regex.Replace(dtSource.Columns[x * 14].ColumnName, "[^0-9]+", ""));
                                    IdList.Add(Int32.Parse(id));
                                }
                                for (int i = 0; i < dtSource.Rows.Count; i++)
                                {
                                    if (worker.CancellationPending)
                                    {
                                        e.Cancel = true;
                                        return;
                                    }
                                    for (int x = 0; x < dtSource.Columns.Count / 14; x++)
                                    {
                                        if (GetString(dtSource.Rows[i][x * 14 + 1]) == "")
                                            continue;
                                        Drone dd = new Drone(i, GetDouble(dtSource.Rows[i][x * 14 + 1]), GetDouble(dtSource.Rows[i][x * 14 + 2]), GetDouble(dtSource.Rows[i][x * 14 + 3]), GetDouble(dtSource.Rows[i][x * 14 + 4]), GetDouble(dtSource.Rows[i][x * 14 + 5]), GetDouble(dtSource.Rows[i][x * 14 + 6]),
                                            GetDouble(dtSource.Rows[i][x * 14 + 7]), GetDouble(dtSource.Rows[i][x * 14 + 8]), GetDouble(dtSource.Rows[i][x * 14 + 9]), GetDouble(dtSource.Rows[i][x * 14 + 10]), GetDouble(dtSource.Rows[i][x * 14 + 11]), GetDouble(dtSource.Rows[i][x * 14 + 12]), GetDouble(dtSource.Rows[i][x * 14 + 13]));
                                        DataList[x].Add(dd);
                                    }
                                }
                                break;
                        }
                        // The first channel found in the table becomes the selected one. This
                        // assumes at least one block was parsed.
                        CurrentChannel = IdList[0];
                        // Controls are created on the UI thread; SetChannelData is then called from
                        // the worker thread and marshals itself to the UI thread.
                        this.Invoke(new Action(() =>
                        {
                            // InitChart and InitMember run before the buttons are added, and
                            // ShowReal runs last, all inside one synchronous Invoke. The controls
                            // therefore exist before SetChannelData binds the data below.
                            InitChart();
                            InitMember();
                            for (int i = 0; i < IdList.Count; i++)
                            {
                                // Only the button whose ID equals CurrentChannel starts checked,
                                // which makes the first channel the selected one.
                                RadioButton BtnChannel = new RadioButton()
                                {
                                    Size = new System.Drawing.Size(60, 25),
                                    Text = Convert.ToString(IdList[i]),
                                    Margin = new Padding(3, 8, 3, 3),
                                    Checked = IdList[i] == CurrentChannel
                                };
                                // Channel_CheckedChanged lets the user switch channels after
                                // loading.
                                BtnChannel.CheckedChanged += new EventHandler(Channel_CheckedChanged);
                                ChannelPanel.Controls.Add(BtnChannel);
                            }
                            ShowReal();
                        }));
                        SetChannelData();
                    }
                    else
                    {
                        this.Invoke(new Action(() =>
                        {
                            MsgBox.Show(MainParent, "载入失败，请检查载入文件内容是否符合载入条件", "温馨提示");
                        }));
                    }
                }
                else
                {
                    // An empty table ends here, and the notice is shown on the UI thread under
                    // MainParent.
                    this.Invoke(new Action(() =>
                    {
                        MsgBox.Show(MainParent, "载入失败，请检查载入文件内容是否符合载入条件", "温馨提示");
                    }));
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The worker itself completes normally, so
                // RunWorkerCompleted sees no error from this method.
                Log.Error(ex.Message);
                this.Invoke(new Action(() =>
                {
                    MsgBox.Show(MainParent, ex.Message, "温馨提示");
                }));
            }
        }

        /// <summary>
        /// BackgroundWorker DoWork handler that replays one or more binary files as 16-byte frames
        /// through ParseCanBuf. That is the same path that live frames take, so mode detection and
        /// channel discovery happen frame by frame. The chart is refreshed once after each file.
        /// </summary>
        private void LoadFromCDat(object sender, DoWorkEventArgs e)
        {
            string[] Filenames = (string[])e.Argument;
            BackgroundWorker worker = (BackgroundWorker)sender;
            try
            {
                for (int k = 0; k < Filenames.Length; k++)
                {
                    // Files are handled one after another, and each stream is closed before the
                    // next file is opened.
                    FileStream fsSourceFile = new FileStream(Filenames[k], FileMode.Open, FileAccess.Read);
                    // A file of 16 bytes or fewer cannot hold a full frame after the start byte is
                    // found, so it is closed and skipped.
                    if (fsSourceFile.Length > 16)
                    {
                        // The file is scanned byte by byte for the first 0xF1. For example, if
                        // that byte is at offset 3, bytes 0 to 3 are consumed and the Seek below
                        // moves back to offset 3. The first frame read then starts on its start
                        // byte.
                        for (int i = 0; i < fsSourceFile.Length; i++)
                        {
                            if (fsSourceFile.ReadByte() == 0xF1)
                            {
                                fsSourceFile.Seek(i, SeekOrigin.Begin);
                                break;
                            }
                        }
                        // The queue is flagged as loading before any frames are parsed.
                        queue.IsLoad = true;
                        byte[] ReadBuf = new byte[16];
                        Int32 iOffset = 0, iBufRead = ReadBuf.Length;
                        // The count starts from the whole file length, with no subtraction for the
                        // bytes skipped while searching for the start byte. Convert.ToInt32 throws
                        // on files longer than Int32.MaxValue bytes.
                        int iRemain = GetInt(fsSourceFile.Length);
                        int sizeread = 0;
                        while (iRemain > 0)
                        {
                            Application.DoEvents();
                            if (worker.CancellationPending)
                            {
                                fsSourceFile.Close();
                                e.Cancel = true;
                                return;
                            }
                            // Each read asks for 16 bytes at offset 0, so the buffer is reused for
                            // every frame.
                            int iRead = fsSourceFile.Read(ReadBuf, iOffset, iBufRead);
                            if (iRead < 0)
                                throw new EndOfStreamException("文件读取到" + iRead.ToString() + "失败！");
                            // A zero-byte read means the end of the stream and ends the file.
                            if (iRead == 0)
                                break;
                            // ParseCanBuf switches to the UI thread through Invoke and blocks
                            // until each frame is handled, so frames are processed in file order.
                            ParseCanBuf(ReadBuf);
                            iRemain -= iRead;
                            sizeread += iRead;
                            // Reading stops once fewer than 33 bytes are left in the count, so a
                            // short tail of the file is not parsed.
                            if (iRemain < 33)
                                break;
                        }
                        fsSourceFile.Close();
                        // The chart is rebuilt from everything parsed so far after each file. Data
                        // from later files is added to the same channel lists.
                        SetChannelData();
                    }
                    else
                    {
                        fsSourceFile.Close();
                    }
                }
            }
            catch
            {
                // Rethrowing lets BackgroundWorker catch the exception and report it through
                // RunWorkerCompletedEventArgs.Error.
                throw;
            }
        }

        /// <summary>
        /// BackgroundWorker DoWork handler that replays binary files in 160-byte blocks through
        /// ParseUartBuf. The channel set is fixed at eight channels, numbered 1 to 8, instead of
        /// being discovered from the data.
        /// </summary>
        private void LoadFromUDat(object sender, DoWorkEventArgs e)
        {
            string[] Filenames = (string[])e.Argument;
            BackgroundWorker worker = (BackgroundWorker)sender;
            try
            {
                // The lambda below captures index, so the eight channels and their buttons are
                // created only for the first file that passes the size check.
                int index = 0;
                for (int k = 0; k < Filenames.Length; k++)
                {
                    FileStream fsSourceFile = new FileStream(Filenames[k], FileMode.Open, FileAccess.Read);
                    if (fsSourceFile.Length > 160)
                    {
                        // The mode and the selected channel are set again for every accepted file:
                        // channel 1 in mode 1.
                        CurrentChannel = 1;
                        CurrentMode = 1;
                        queue.IsLoad = true;
                        // The Invoke runs synchronously on the UI thread. The lists and buttons
                        // are in place before the worker starts parsing blocks.
                        this.Invoke(new Action(() =>
                        {
                            if (index == 0)
                            {
                                index = 1;
                                for (int i = 0; i < 8; i++)
                                {
                                    // CountList, IdList and DataList grow together, so position i
                                    // in each refers to channel i + 1.
                                    CountList.Add(0);
                                    IdList.Add(i + 1);
                                    DataList.Add(new ObservableCollection<Drone>());
                                    RadioButton BtnChannel = new RadioButton()
                                    {
                                        Size = new System.Drawing.Size(60, 25),
                                        Text = Convert.ToString(i + 1),
                                        Margin = new Padding(3, 8, 3, 3),
                                        Checked = (i + 1) == CurrentChannel
                                    };
                                    BtnChannel.CheckedChanged += new EventHandler(Channel_CheckedChanged);
                                    ChannelPanel.Controls.Add(BtnChannel);
                                }
                                InitChart();
                                InitMember();
                            }
                        }));
                        // Same start-byte search as the CAN loader, this time for 0x9B, with the
                        // stream moved back so the first block starts on that byte.
                        for (int i = 0; i < fsSourceFile.Length; i++)
                        {
                            if (fsSourceFile.ReadByte() == 0x9B)
                            {
                                fsSourceFile.Seek(i, SeekOrigin.Begin);
                                break;
                            }
                        }
                        // Blocks are 160 bytes, and every block is handed to ParseUartBuf whole.
                        byte[] ReadBuf = new byte[160];
                        Int32 iOffset = 0, iBufRead = ReadBuf.Length;
                        int iRemain = GetInt(fsSourceFile.Length);
                        int sizeread = 0;
                        while (iRemain > 0)
                        {
                            Application.DoEvents();
                            if (worker.CancellationPending)
                            {
                                fsSourceFile.Close();
                                e.Cancel = true;
                                return;
                            }
                            int iRead = fsSourceFile.Read(ReadBuf, iOffset, iBufRead);
                            if (iRead < 0)
                                throw new EndOfStreamException("文件读取到" + iRead.ToString() + "失败！");
                            if (iRead == 0)
                                break;
                            ParseUartBuf(ReadBuf);

                            iRemain -= iRead;
                            sizeread += iRead;
                            // Reading stops once fewer than 160 bytes are left in the count.
                            if (iRemain < 160)
                                break;
                        }
                        fsSourceFile.Close();
                        SetChannelData();
                    }
                    else
                    {
                        fsSourceFile.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Turns a DataRow cell into a string and maps DBNull to an empty string. DataRow cells use
        /// DBNull rather than null for missing values. The row skip tests in LoadFromExcel rely on
        /// this empty string.
        /// </summary>
        private string GetString(object value)
        {
            if (value.GetType() == typeof(System.DBNull))
                return "";
            return Convert.ToString(value);
        }

        /// <summary>
        /// Maps DBNull to 0 and converts anything else with Convert.ToInt32. That call throws on
        /// text that is not numeric and on values out of Int32 range, including a long file length
        /// over Int32.MaxValue.
        /// </summary>
        private int GetInt(object value)
        {
            if (value.GetType() == typeof(System.DBNull))
                return 0;
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Maps DBNull to 0.0 and rounds every other value to one decimal place. The rounding is
        /// done by formatting with "N1" and parsing the text back.
        /// </summary>
        private double GetDouble(object value)
        {
            if (value.GetType() == typeof(System.DBNull))
                return 0.0;
            // For example, 12.34 becomes the text "12.3" and then 12.3. The format and the parse
            // both use the current culture, so the round trip matches its separators.
            return Convert.ToDouble(String.Format("{0:N1}", Convert.ToDouble(value)));
        }

        /// <summary>
        /// 绘制开始
        /// </summary>
        private void ChartBeginUpdate()
        {
            // Suspends layout on the chart control while series and axes are being rebuilt.
            chart.SuspendLayout();
        }

        /// <summary>
        /// 绘制结束
        /// </summary>
        private void ChartEndUpdate(bool NeedBind)
        {
            // Rebinding is optional, so callers that have replaced DynamicData can attach the
            // series to it before layout resumes.
            if (NeedBind == true)
            {
                BindDataSource();
            }
            chart.ResumeLayout();
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        private void BindDataSource()
        {
            // The cast assumes every series in the chart is a FastLine. Any other series type
            // would throw InvalidCastException here.
            foreach (FastLine line in chart.Series)
            {
                // All series share the one DynamicData collection as their data source.
                line.DataSource = DynamicData;
            }
        }

        /// <summary>
        /// Rebuilds the series and the data source for the selected channel. It has two paths: live
        /// display, when SecondParent is open, or review of the stored samples. It can be called
        /// from any thread.
        /// </summary>
        private void SetChannelData()
        {
            // When called from a worker, the method calls itself again through Invoke and returns.
            // The rest of the body then runs only on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(SetChannelData));
                return;
            }
            if (SecondParent.IsOpen)
            {
                // While IsBusy is set, ParseCanBuf drops incoming frames, so no sample is added
                // while the series are being reset.
                IsBusy = true;
                ChartBeginUpdate();
                // In live mode the bottom axis is fixed to the range 0 to 100 in steps of 1, with
                // automatic scaling turned off.
                chart.Axes.Bottom.Maximum = 100;
                chart.Axes.Bottom.Minimum = 0;
                chart.Axes.Bottom.MinAxisIncrement = 1;
                chart.Axes.Bottom.Automatic = false;
                InitSeries();
                InitDynamicData();
                // The series are bound here, and ChartEndUpdate(true) binds them again to the same
                // DynamicData before layout resumes.
                BindDataSource();
                ChartEndUpdate(true);
                IsBusy = false;
            }
            else
            {
                // In review mode the axes, series and DynamicData are reset first, and then
                // DynamicData is replaced by a copy of the selected channel's samples.
                InitAxes(false);
                InitSeries();
                InitDynamicData();
                ChartBeginUpdate();
                if (DataList.Count > 0)
                {
                    // The Select builds a new collection holding the same Drone objects. Adding to
                    // DynamicData later does not change DataList. CurrentChannel must be in
                    // IdList, otherwise IndexOf returns -1 and the indexer throws.
                    DynamicData = new ObservableCollection<Drone>(DataList[IdList.IndexOf(CurrentChannel)].Select(x => x));
                }

                // The series must be rebound after the replacement because the old collection is
                // no longer in DynamicData. Passing true does that.
                ChartEndUpdate(true);
                // Focus moves to TbMove so it takes keyboard input after the chart is loaded.
                TbMove.Focus();
            }
        }

        /// <summary>
        /// Delegate used to re-enter ParseCanBuf on the UI thread.
        /// </summary>
        private delegate void Dele_ParseCanBuf(byte[] buf);
        /// <summary>
        /// Decodes one 16-byte frame. Byte 0 must be 0xF1, byte 15 must be 0xEF, and byte 14 must
        /// equal the CRC of bytes 0 to 13. The ID in bytes 1 to 4 selects one of two layouts. Each
        /// layout can switch CurrentMode and rebuild the chart, register a new channel with its own
        /// buttons and buffers, store partial payloads, or add a complete sample. A sample is added
        /// to DataList and, while SecondParent is open, also to the live chart.
        /// </summary>
        private void ParseCanBuf(byte[] buf)
        {
            // Worker threads reach the body only through a synchronous Invoke. Everything below,
            // including creating controls, runs on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Dele_ParseCanBuf(ParseCanBuf), new object[] { buf });
            }
            else
            {
                // Frames that arrive while SetChannelData is rebuilding the chart are dropped, not
                // queued.
                if (!IsBusy)
                {
                    if (buf[0] == 0xF1 && buf[15] == 0xEF) //如果是以F1开始，EF结尾的数据
                    {
                        // The CRC covers the start byte and the 13 bytes that follow it, but not
                        // the end byte.
                        byte crc = CRC.CountCRC(buf.Take(14).ToArray());
                        if (crc == buf[14])//如果校验码正确
                        {
                            //ID
                            byte[] idBytes = new byte[4];
                            Buffer.BlockCopy(buf, 1, idBytes, 0, 4);
                            // idBytes holds frame bytes 1 to 4, and the expression combines them
                            // into the ID that the tests below use.
                            UInt32 id = (UInt32)idBytes[0] | (UInt32)idBytes[1] << 8 | (UInt32)idBytes[2] << 16 | (UInt32)idBytes[3] << 24 & 0x80;
                            // An ID with no bits set at or above bit 11, that is an ID below
                            // 0x800, takes the first layout. All other IDs go to the else branch.
                            if ((id & 0xFFFFF800) == 0)
                            {
                                // The first such frame switches to mode 4 and rebuilds the chart,
                                // thresholds and members before anything is stored. Later frames
                                // skip this step.
                                if (CurrentMode != 4)
                                {
                                    CurrentMode = 4;
                                    RbRalvelin.Checked = true;
                                    InitChart();
                                    InitTh();
                                    InitMember();
                                    ShowReal();
                                }
                                // The channel is the low 4 bits of the ID. For example, ID 0x123
                                // gives channel 3.
                                int Addstrbuf = (int)id & 0x000F;
                                // A new channel adds one entry to IdList, CountList, D2List,
                                // D3List, D4List and DataList together. All of these lists share
                                // the same index for a channel. The first channel seen becomes the
                                // selected one.
                                if (!IdList.Contains(Addstrbuf))
                                {
                                    IdList.Add(Addstrbuf);
                                    CountList.Add(0);
                                    if (IdList.Count == 1)
                                    {
                                        CurrentChannel = Addstrbuf;
                                    }
                                    RadioButton BtnChannel = new RadioButton()
                                    {
                                        Size = new System.Drawing.Size(60, 25),
                                        Text = Convert.ToString(Addstrbuf),
                                        Margin = new Padding(3, 8, 3, 3),
                                        Checked = Addstrbuf == CurrentChannel
                                    };
                                    BtnChannel.CheckedChanged += new EventHandler(Channel_CheckedChanged);
                                    ChannelPanel.Controls.Add(BtnChannel);
                                    D2List.Add(new byte[8]);
                                    D3List.Add(new byte[8]);
                                    D4List.Add(new byte[8]);
                                    DataList.Add(new ObservableCollection<Drone>());
                                }
                                // index is valid here because the channel was registered just
                                // above if it was missing.
                                int index = IdList.IndexOf(Addstrbuf);
                                {
                                    // Byte 6 selects the payload. The D2, D3 and D4 frames only
                                    // store their bytes. A D1 frame combines its own values with
                                    // the last stored D2 to D4 bytes into one sample.
                                    switch (buf[6])//线ID
                                    {
                                        case 0xD1:
                                            {
                                                // The speed is the unsigned little-endian value in
                                                // bytes 8 and 9, divided by MotorPloes times
                                                // GearRatio. For example, bytes 0x10 and 0x27 give
                                                // 10000. With a product of 7, that is about 1428.57,
                                                // which GetDouble rounds to 1428.6.
                                                double rpm = ((ushort)(buf[9] << 8 | buf[8]) * 1.0) / (MotorPloes * GearRatio);
                                                double pwm = (ushort)(buf[11] << 8 | buf[10]) * 1.0;
                                                byte[] b = new byte[] { buf[13], buf[12] };
                                                // b swaps bytes 12 and 13, so input is also read
                                                // little-endian: buf[13] is the high byte.
                                                double input = b[0] << 8 | b[1];
                                                // The stored buffers start with the selector byte
                                                // because each copy starts at frame byte 6. Buffer
                                                // byte k is therefore frame byte 6 + k. The D2 pairs
                                                // are scaled by 0.01, the D3 signed pairs by 0.001
                                                // and the D4 signed pairs by 0.1. Any buffer whose
                                                // frame has not arrived yet contributes zeros.
                                                Drone dd1 = new Drone(CountList[index], GetDouble(rpm), GetDouble(pwm),
                                                    (Int16)(D2List[index][3] << 8 | D2List[index][2]) * 0.01,
                                                                           (ushort)(D2List[index][5] << 8 | D2List[index][4]) * 0.01,
                                                     D2List[index][6] * 1.0,
                                                     D2List[index][7] * 1.0,
                                                     (Int16)(D3List[index][3] << 8 | D3List[index][2]) * 0.001,
                                                    (Int16)(D3List[index][5] << 8 | D3List[index][4]) * 0.001,
                                                    (Int16)(D3List[index][7] << 8 | D3List[index][6]) * 0.001,
                                                     (Int16)(D4List[index][3] << 8 | D4List[index][2]) * 0.1,
                                                   (Int16)(D4List[index][5] << 8 | D4List[index][4]) * 0.1,
                                                    (Int16)(D4List[index][7] << 8 | D4List[index][6]) * 0.1, input);
                                                DataList[index].Add(dd1);
                                                // CountList gives each channel its own running
                                                // sample index, independent of the other channels.
                                                CountList[index]++;
                                                // Only samples of the selected channel are drawn
                                                // live. Samples of other channels are only stored.
                                                if (SecondParent.IsOpen)
                                                {
                                                    if (Addstrbuf == CurrentChannel)
                                                    {
                                                        DynamicData.Add(dd1);
                                                        // This code already runs on the UI thread, so the
                                                        // Invoke runs synchronously. The series indices 0 to
                                                        // 12 assume the chart holds these thirteen series in
                                                        // this order.
                                                        this.Invoke(new Action(() =>
                                                        {
                                                            chart[0].Add(dd1.Rpm);
                                                            chart[1].Add(dd1.Pwm);
                                                            chart[2].Add(dd1.Input);
                                                            chart[3].Add(dd1.Volt);
                                                            chart[4].Add(dd1.EscTemperature);
                                                            chart[5].Add(dd1.MotorTemperature);

                                                            chart[6].Add(dd1.X_AS);
                                                            chart[7].Add(dd1.Y_AS);
                                                            chart[8].Add(dd1.Z_AS);
                                                            chart[9].Add(dd1.X_GS);
                                                            chart[10].Add(dd1.Y_GS);
                                                            chart[11].Add(dd1.Z_GS);
                                                            chart[12].Add(dd1.Status);
                                                        }));
                                                        // After each live point, the axes are adjusted and
                                                        // the displayed values are refreshed.
                                                        InitAxes(true);
                                                        UpdateValue();
                                                    }
                                                }
                                            }
                                            break;
                                        case 0xD2:
                                            // Byte 5 gives how many bytes to copy from byte 6 on.
                                            // A value above 8 would overrun the 8-byte buffer and
                                            // throw.
                                            Buffer.BlockCopy(buf, 6, D2List[index], 0, buf[5]);
                                            break;
                                        case 0xD3:
                                            Buffer.BlockCopy(buf, 6, D3List[index], 0, buf[5]);
                                            break;
                                        case 0xD4:
                                            Buffer.BlockCopy(buf, 6, D4List[index], 0, buf[5]);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Bit 7 of the ID is tested, and only frames with that bit clear
                                // are decoded. All other frames are ignored.
                                bool Extend = Convert.ToBoolean((id >> 7 & 0x01));
                                if (!Extend)
                                {
                                    // If the mode is not already one of 2, 3, 5 or 6, this layout
                                    // switches to mode 2 and rebuilds the chart.
                                    if (CurrentMode != 2 && CurrentMode != 3 && CurrentMode != 5 && CurrentMode != 6)
                                    {
                                        CurrentMode = 2;
                                        RbHw.Checked = true;
                                        InitChart();
                                        InitTh();
                                        InitMember();
                                        ShowReal();
                                    }
                                    //根据ID号进行不同的数据提取
                                    int DeviceAdd = Convert.ToInt32(id & 0x7F); 
                                    // The device address is the low 7 bits of the ID, and it is
                                    // registered the same way as in the first layout. Msg2List,
                                    // Msg3List, MsgList and DataList grow in step with IdList.
                                    if (!IdList.Contains(DeviceAdd))
                                    {
                                        IdList.Add(DeviceAdd);
                                        CountList.Add(0);
                                        if (IdList.Count == 1)
                                        {
                                            CurrentChannel = DeviceAdd;
                                        }
                                        RadioButton BtnChannel = new RadioButton()
                                        {
                                            Size = new System.Drawing.Size(60, 25),
                                            Text = Convert.ToString(DeviceAdd),
                                            Margin = new Padding(3, 8, 3, 3),
                                            Checked = DeviceAdd == CurrentChannel
                                        };
                                        BtnChannel.CheckedChanged += new EventHandler(Channel_CheckedChanged);
                                        ChannelPanel.Controls.Add(BtnChannel);
                                        Msg2List.Add(new byte[8]);
                                        Msg3List.Add(new byte[8]);
                                        MsgList.Add(new byte[8]);
                                        DataList.Add(new ObservableCollection<Drone>());
                                    }
                                    int index = IdList.IndexOf(DeviceAdd);
                                    // The message type is the 16 bits above the address byte. For
                                    // example, ID 0x40A05 gives type 0x40A and device 5.
                                    switch ((id >> 8) & (0xFFFF))
                                    {
                                        case 0x40A://基本+	无刷
                                        case 0x4E32://基本+	有刷
                                            {
                                                // Type 0x4E32 also forces mode 5 before the sample
                                                // is built. Type 0x40A keeps the current mode.
                                                if (((id >> 8) & (0xFFFF)) == 0x4E32)
                                                {
                                                    if (CurrentMode != 5)
                                                    {
                                                        CurrentMode = 5;
                                                        RbSk.Checked = true;
                                                        InitChart();
                                                        InitTh();
                                                        InitMember();
                                                        ShowReal();
                                                    }
                                                }
                                                // The speed is the little-endian value in bytes 6
                                                // and 7, times 10, divided by MotorPloes times
                                                // GearRatio. For example, 0x01F4 is 500, which gives
                                                // 5000 before the division.
                                                double BrushRpm = (Math.Abs(buf[7] << 8 | buf[6]) * 10.0) / (MotorPloes * GearRatio);
                                                double BrushPwm = ((ushort)(buf[9] << 8 | buf[8])) * 1.0;
                                                byte[] b = new byte[2] { buf[11], buf[10] };
                                                double Input = ((int)(b[0] << 8) | b[1]);
                                                // Voltage and temperature come from the last stored
                                                // Msg2 payload, scaled by 0.1. For example, 0x00F0
                                                // is 240, which gives 24.0.
                                                ushort VoltValue = (ushort)(Msg2List[index][1] << 8 | Msg2List[index][0]);
                                                float Volt = (float)(VoltValue * 0.1);
                                                ushort TempratureValue = (ushort)(Msg2List[index][3] << 8 | Msg2List[index][2]);
                                                float Temperature = (float)(TempratureValue * 0.1);
                                                // Converting a byte to a char and then to an int
                                                // gives back the byte's own value.
                                                int Mos = Convert.ToInt32(Convert.ToChar(Msg2List[index][4]));
                                                int Cap = Convert.ToInt32(Convert.ToChar(Msg3List[index][0]));
                                                int Latitude = Convert.ToInt32(Convert.ToChar(Msg3List[index][1]));
                                                int Latitude2 = Convert.ToInt32(Convert.ToChar(Msg3List[index][2]));
                                                double Motortemp = Math.Abs((MsgList[index][4] << 8) | MsgList[index][3]) * 1.0;
                                                double Electemp = (ushort)(MsgList[index][2] << 8 | MsgList[index][1]) * 1.0;
                                                byte[] status = new byte[] { MsgList[index][0] };
                                                // The PWM divisor depends on the mode. Modes 6 and
                                                // the default branch use 32768, and modes 3 and 5
                                                // use 8192. For example, a raw value of 16384 gives
                                                // 50.0 in mode 6 and 200.0 in mode 3.
                                                if (CurrentMode == 6)
                                                {
                                                    // Only mode 6 also passes the motor and electronics
                                                    // values from MsgList, plus the status byte as hex
                                                    // text. Eleven series are fed here, against nine in
                                                    // the other modes.
                                                    Drone dd = new Drone(CountList[index], GetDouble(BrushRpm), GetDouble(BrushPwm / (256 * 128) * 100), GetDouble(Temperature), GetDouble(Volt), GetDouble(Mos), GetDouble(Cap), GetDouble(Latitude), GetDouble(Latitude2), GetDouble(Motortemp), GetDouble(Electemp / (256 * 128) * 100), Input, Converter.ToHexString(status, false));
                                                    DataList[index].Add(dd);
                                                    CountList[index]++;
                                                    if (SecondParent.IsOpen)
                                                    {
                                                        if (CurrentChannel == DeviceAdd)
                                                        {
                                                            DynamicData.Add(dd);
                                                            chart[0].Add(dd.Rpm);
                                                            chart[1].Add(dd.Pwm);
                                                            chart[2].Add(dd.Input);
                                                            chart[3].Add(dd.Volt);
                                                            chart[4].Add(dd.Temperature);
                                                            chart[5].Add(dd.Mos);
                                                            chart[6].Add(dd.Cap);
                                                            chart[7].Add(dd.MotorTemperature);
                                                            chart[8].Add(dd.BrushRpm);
                                                            chart[9].Add(dd.BrushPwm);
                                                            chart[10].Add(dd.Status);
                                                            InitAxes(true);
                                                            UpdateValue();
                                                        }
                                                    }
                                                }
                                                else if (CurrentMode == 3)
                                                {
                                                    // Modes 3 and 5 build the same nine-value sample and
                                                    // feed the same nine series.
                                                    Drone dd = new Drone(CountList[index], GetDouble(BrushRpm), GetDouble(BrushPwm / (256 * 32) * 100), GetDouble(Temperature), GetDouble(Volt), GetDouble(Mos), GetDouble(Cap), GetDouble(Latitude), GetDouble(Latitude2), Input);
                                                    DataList[index].Add(dd);
                                                    CountList[index]++;
                                                    if (SecondParent.IsOpen)
                                                    {
                                                        if (CurrentChannel == DeviceAdd)
                                                        {
                                                            DynamicData.Add(dd);
                                                            chart[0].Add(dd.Rpm);
                                                            chart[1].Add(dd.Pwm);
                                                            chart[2].Add(dd.Input);
                                                            chart[3].Add(dd.Volt);
                                                            chart[4].Add(dd.Temperature);
                                                            chart[5].Add(dd.Mos);
                                                            chart[6].Add(dd.Cap);
                                                            chart[7].Add(dd.MotorTemperature);
                                                            chart[8].Add(dd.Status);
                                                            InitAxes(true);
                                                            UpdateValue();
                                                        }
                                                    }
                                                }
                                                else if (CurrentMode == 5)
                                                {
                                                    Drone dd = new Drone(CountList[index], GetDouble(BrushRpm), GetDouble(BrushPwm / (256 * 32) * 100), GetDouble(Temperature), GetDouble(Volt), GetDouble(Mos), GetDouble(Cap), GetDouble(Latitude), GetDouble(Latitude2), Input);
                                                    DataList[index].Add(dd);
                                                    CountList[index]++;
                                                    if (SecondParent.IsOpen)
                                                    {
                                                        if (CurrentChannel == DeviceAdd)
                                                        {
                                                            DynamicData.Add(dd);
                                                            chart[0].Add(dd.Rpm);
                                                            chart[1].Add(dd.Pwm);
                                                            chart[2].Add(dd.Input);
                                                            chart[3].Add(dd.Volt);
                                                            chart[4].Add(dd.Temperature);
                                                            chart[5].Add(dd.Mos);
                                                            chart[6].Add(dd.Cap);
                                                            chart[7].Add(dd.MotorTemperature);
                                                            chart[8].Add(dd.Status);
                                                            InitAxes(true);
                                                            UpdateValue();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Any other mode, such as 2, uses the 32768 divisor
                                                    // without the MsgList values.
                                                    Drone dd = new Drone(CountList[index], GetDouble(BrushRpm), GetDouble(BrushPwm / (256 * 128) * 100), GetDouble(Temperature), GetDouble(Volt), GetDouble(Mos), GetDouble(Cap), GetDouble(Latitude), GetDouble(Latitude2), Input);
                                                    DataList[index].Add(dd);
                                                    CountList[index]++;
                                                    if (SecondParent.IsOpen)
                                                    {
                                                        if (CurrentChannel == DeviceAdd)
                                                        {
                                                            DynamicData.Add(dd);
                                                            chart[0].Add(dd.Rpm);
                                                            chart[1].Add(dd.Pwm);
                                                            chart[2].Add(dd.Input);
                                                            chart[3].Add(dd.Volt);
                                                            chart[4].Add(dd.Temperature);
                                                            chart[5].Add(dd.Mos);
                                                            chart[6].Add(dd.Cap);
                                                            chart[7].Add(dd.MotorTemperature);
                                                            chart[8].Add(dd.Status);
                                                            InitAxes(true);
                                                            UpdateValue();
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        case 0x40B://基本+	无刷2
                                        case 0x4E33://基本+	有刷2
                                            {
                                                // These types only store their payload for the next
                                                // sample. The copy length comes from byte 5 and must
                                                // fit in 8 bytes.
                                                Buffer.BlockCopy(buf, 6, Msg2List[index], 0, buf[5]);
                                            }
                                            break;
                                        case 0x40C://基本+ 特注1
                                            {
                                                // The payload length selects the target. Eight bytes
                                                // switch to mode 3 and fill Msg3List, and any other
                                                // length switches to mode 6 and fills MsgList.
                                                if (buf[5] == 8)
                                                {
                                                    if (CurrentMode != 3)
                                                    {
                                                        CurrentMode = 3;
                                                        RbSf.Checked = true;
                                                        InitChart();
                                                        InitTh();
                                                        InitMember();
                                                        ShowReal();
                                                    }
                                                    Buffer.BlockCopy(buf, 6, Msg3List[index], 0, buf[5]);
                                                }
                                                else
                                                {
                                                    if (CurrentMode != 6)
                                                    {
                                                        CurrentMode = 6;
                                                        RbMBrush.Checked = true;
                                                        InitChart();
                                                        InitTh();
                                                        InitMember();
                                                        ShowReal();
                                                    }
                                                    Buffer.BlockCopy(buf, 6, MsgList[index], 0, buf[5]);
                                                }
                                            }
                                            break;
                                        case 0x417:
                                            {
                                                // Only 8-byte payloads are stored. Mode 2 is forced
                                                // unless the mode is already 2 or 6.
                                                if (buf[5] == 8)
                                                {
                                                    if (CurrentMode != 2 && CurrentMode != 6)
                                                    {
                                                        CurrentMode = 2;
                                                        RbHw.Checked = true;
                                                        InitChart();
                                                        InitTh();
                                                        InitMember();
                                                        ShowReal();
                                                    }
                                                    Buffer.BlockCopy(buf, 6, Msg3List[index], 0, buf[5]);
                                                }
                                            }
                                            break;
                                        case 0x4E34://基本+ 
                                            {
                                                // An 8-byte payload forces mode 5 and fills
                                                // Msg3List. Other lengths are ignored.
                                                if (buf[5] == 8)
                                                {
                                                    if (CurrentMode != 5)
                                                    {
                                                        CurrentMode = 5;
                                                        RbSk.Checked = true;
                                                        InitChart();
                                                        InitTh();
                                                        InitMember();
                                                        ShowReal();
                                                    }
                                                    Buffer.BlockCopy(buf, 6, Msg3List[index], 0, buf[5]);
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
