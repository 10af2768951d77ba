/*
 * Periodically exports the buffered samples in DataList to a timestamped CSV file, and also
 * handles arrow-key panning of the chart and form visibility. On each tick, AutoSave_Tick flattens
 * DataList into a wide DataTable whose columns depend on CurrentMode and whose column names are
 * prefixed by the parallel IdList entry. It then clears every buffered list and passes the table
 * to a BackgroundWorker running FileUtils.SaveToExcel, and AutoSave_RunWorkerCompleted logs or
 * shows the result. The remaining handlers pan the chart's bottom axis in steps of 100 while
 * MainParent.IsOpen is false, report the first list's sample count, and call ShowReal whenever the
 * form becomes visible.
 */
#region
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using static DataLink.Drone;
#endregion

namespace DataLink {
    public partial class FrmUartChart : Form {
        /// <summary>
        /// Builds a wide table in which row j holds the j-th sample of every ID side by side. The
        /// first non-empty list creates rows, and later lists fill the same rows or append new
        /// ones. For example, if A has 3 samples and B has 5, A creates rows 0-2, B writes into
        /// rows 0-2 and adds rows 3-4, and A's cells in rows 3-4 stay DBNull. IdList must be at
        /// least as long as DataList, and its entries must be distinct, because DataTable rejects a
        /// second column with the same name.
        /// </summary>
        private void AutoSave_Tick(object sender, EventArgs e) {
            Log.Debug("开始自动保存");
            var dt = new DataTable();
            // The switch compares against the enum values cast to int. A mode not listed here
            // leaves the table empty, so the method returns at the row check below without
            // clearing anything.
            switch (CurrentMode) {
                case (int)DroneMode.无刷:
                    if (DataList.Count > 0) {
                        for (int i = 0; i < DataList.Count; i++) {
                            // An ID with no buffered samples gets no columns at all, so it is
                            // simply absent from the file rather than present as empty columns.
                            if (DataList[i].Count > 0) {
                                dt.Columns.Add(IdList[i] + "-包号");
                                dt.Columns.Add(IdList[i] + "-转速");
                                dt.Columns.Add(IdList[i] + "-输入油门");
                                dt.Columns.Add(IdList[i] + "-输出油门");
                                dt.Columns.Add(IdList[i] + "-电压");
                                dt.Columns.Add(IdList[i] + "-输入电流");
                                dt.Columns.Add(IdList[i] + "-输出电流");
                                dt.Columns.Add(IdList[i] + "-电调温度");
                                dt.Columns.Add(IdList[i] + "-电容温度");
                                dt.Columns.Add(IdList[i] + "-电调状态");
                                for (int j = 0; j < DataList[i].Count; j++) {
                                    // Whether a row already exists depends only on the lists
                                    // processed before this one: a new row is needed exactly when
                                    // this list is longer than all earlier ones.
                                    if (dt.Rows.Count <= j) {
                                        var dr = dt.NewRow();
                                        dr[IdList[i] + "-包号"]   = DataList[i][j].Bale;
                                        dr[IdList[i] + "-转速"]   = DataList[i][j].Rpm;
                                        dr[IdList[i] + "-输入油门"] = DataList[i][j].Ppm;
                                        dr[IdList[i] + "-输出油门"] = DataList[i][j].Pwm;
                                        dr[IdList[i] + "-电压"]   = DataList[i][j].Volt;
                                        dr[IdList[i] + "-输入电流"] = DataList[i][j].Input;
                                        dr[IdList[i] + "-输出电流"] = DataList[i][j].Output;
                                        dr[IdList[i] + "-电调温度"] = DataList[i][j].Mos;
                                        dr[IdList[i] + "-电容温度"] = DataList[i][j].Cap;
                                        dr[IdList[i] + "-电调状态"] = DataList[i][j].Status;
                                        dt.Rows.Add(dr);
                                    }
                                    else {
                                        // Row j already exists, so only this ID's columns in it
                                        // are filled; the values written by earlier IDs in that
                                        // row are left as they are.
                                        dt.Rows[j][IdList[i] + "-包号"]   = DataList[i][j].Bale;
                                        dt.Rows[j][IdList[i] + "-转速"]   = DataList[i][j].Rpm;
                                        dt.Rows[j][IdList[i] + "-输入油门"] = DataList[i][j].Ppm;
                                        dt.Rows[j][IdList[i] + "-输出油门"] = DataList[i][j].Pwm;
                                        dt.Rows[j][IdList[i] + "-电压"]   = DataList[i][j].Volt;
                                        dt.Rows[j][IdList[i] + "-输入电流"] = DataList[i][j].Input;
                                        dt.Rows[j][IdList[i] + "-输出电流"] = DataList[i][j].Output;
                                        dt.Rows[j][IdList[i] + "-电调温度"] = DataList[i][j].Mos;
                                        dt.Rows[j][IdList[i] + "-电容温度"] = DataList[i][j].Cap;
                                        dt.Rows[j][IdList[i] + "-电调状态"] = DataList[i][j].Status;
                                    }
                                }
                            }
                        }
                    }

                    break;

                // These three modes share one layout. The single throttle column takes Pwm and the
                // single current column takes Input, whereas the first case stores the input and
                // output values in separate columns.
                case (int)DroneMode.有刷:
                case (int)DroneMode.无刷FOC:
                case (int)DroneMode.油桨泵:
                    if (DataList.Count > 0) {
                        for (int i = 0; i < DataList.Count; i++) {
                            if (DataList[i].Count > 0) {
                                dt.Columns.Add(IdList[i] + "-包号");
                                dt.Columns.Add(IdList[i] + "-转速");
                                dt.Columns.Add(IdList[i] + "-油门");
                                dt.Columns.Add(IdList[i] + "-电流");
                                dt.Columns.Add(IdList[i] + "-电压");
                                dt.Columns.Add(IdList[i] + "-温度");
                                dt.Columns.Add(IdList[i] + "-电调温度");
                                dt.Columns.Add(IdList[i] + "-电容温度");
                                dt.Columns.Add(IdList[i] + "-电机温度");
                                dt.Columns.Add(IdList[i] + "-电调状态");
                                for (int j = 0; j < DataList[i].Count; j++) {
                                    if (dt.Rows.Count <= j) {
                                        var dr = dt.NewRow();
                                        dr[IdList[i] + "-包号"]    = DataList[i][j].Bale;
                                        dr[IdList[i] + "-转速"]    = DataList[i][j].Rpm;
                                        dr[IdList[i] + "-油门"]    = DataList[i][j].Pwm;
                                        dr[IdList[i] + "-电流"]    = DataList[i][j].Input;
                                        dr[IdList[i] + "-电压"]    = DataList[i][j].Volt;
                                        dr[IdList[i] + "-温度"]    = DataList[i][j].Temperature;
                                        dr[IdList[i] + "-电调温度"] = DataList[i][j].Mos;
                                        dr[IdList[i] + "-电容温度"] = DataList[i][j].Cap;
                                        dr[IdList[i] + "-电机温度"] = DataList[i][j].MotorTemperature;
                                        dr[IdList[i] + "-电调状态"] = DataList[i][j].Status;
                                        dt.Rows.Add(dr);
                                    }
                                    else {
                                        dt.Rows[j][IdList[i] + "-包号"]    = DataList[i][j].Bale;
                                        dt.Rows[j][IdList[i] + "-转速"]    = DataList[i][j].Rpm;
                                        dt.Rows[j][IdList[i] + "-油门"]    = DataList[i][j].Pwm;
                                        dt.Rows[j][IdList[i] + "-电流"]    = DataList[i][j].Input;
                                        dt.Rows[j][IdList[i] + "-电压"]    = DataList[i][j].Volt;
                                        dt.Rows[j][IdList[i] + "-温度"]    = DataList[i][j].Temperature;
                                        dt.Rows[j][IdList[i] + "-电调温度"] = DataList[i][j].Mos;
                                        dt.Rows[j][IdList[i] + "-电容温度"] = DataList[i][j].Cap;
                                        dt.Rows[j][IdList[i] + "-电机温度"] = DataList[i][j].MotorTemperature;
                                        dt.Rows[j][IdList[i] + "-电调状态"] = DataList[i][j].Status;
                                    }
                                }
                            }
                        }
                    }

                    break;

                // Uses the same layout as the shared case above, plus the brushed-motor speed,
                // throttle and status fields, so each ID contributes 13 columns.
                case (int)DroneMode.双电机有刷:
                    if (DataList.Count > 0) {
                        for (int i = 0; i < DataList.Count; i++) {
                            if (DataList[i].Count > 0) {
                                dt.Columns.Add(IdList[i] + "-包号");
                                dt.Columns.Add(IdList[i] + "-转速");
                                dt.Columns.Add(IdList[i] + "-油门");
                                dt.Columns.Add(IdList[i] + "-电流");
                                dt.Columns.Add(IdList[i] + "-电压");
                                dt.Columns.Add(IdList[i] + "-温度");
                                dt.Columns.Add(IdList[i] + "-电调温度");
                                dt.Columns.Add(IdList[i] + "-电容温度");
                                dt.Columns.Add(IdList[i] + "-电机温度");
                                dt.Columns.Add(IdList[i] + "-有刷转速");
                                dt.Columns.Add(IdList[i] + "-有刷油门");
                                dt.Columns.Add(IdList[i] + "-电调状态");
                                dt.Columns.Add(IdList[i] + "-有刷状态");
                                for (int j = 0; j < DataList[i].Count; j++) {
                                    if (dt.Rows.Count <= j) {
                                        var dr = dt.NewRow();
                                        dr[IdList[i] + "-包号"]    = DataList[i][j].Bale;
                                        dr[IdList[i] + "-转速"]    = DataList[i][j].Rpm;
                                        dr[IdList[i] + "-油门"]    = DataList[i][j].Pwm;
                                        dr[IdList[i] + "-电流"]    = DataList[i][j].Input;
                                        dr[IdList[i] + "-电压"]    = DataList[i][j].Volt;
                                        dr[IdList[i] + "-温度"]    = DataList[i][j].Temperature;
                                        dr[IdList[i] + "-电调温度"] = DataList[i][j].Mos;
                                        dr[IdList[i] + "-电容温度"] = DataList[i][j].Cap;
                                        dr[IdList[i] + "-电机温度"] = DataList[i][j].MotorTemperature;
                                        dr[IdList[i] + "-有刷转速"] = DataList[i][j].BrushRpm;
                                        dr[IdList[i] + "-有刷油门"] = DataList[i][j].BrushPwm;
                                        dr[IdList[i] + "-电调状态"] = DataList[i][j].Status;
                                        dr[IdList[i] + "-有刷状态"] = DataList[i][j].BrushStatus;
                                        dt.Rows.Add(dr);
                                    }
                                    else {
                                        dt.Rows[j][IdList[i] + "-包号"]    = DataList[i][j].Bale;
                                        dt.Rows[j][IdList[i] + "-转速"]    = DataList[i][j].Rpm;
                                        dt.Rows[j][IdList[i] + "-油门"]    = DataList[i][j].Pwm;
                                        dt.Rows[j][IdList[i] + "-电流"]    = DataList[i][j].Input;
                                        dt.Rows[j][IdList[i] + "-电压"]    = DataList[i][j].Volt;
                                        dt.Rows[j][IdList[i] + "-温度"]    = DataList[i][j].Temperature;
                                        dt.Rows[j][IdList[i] + "-电调温度"] = DataList[i][j].Mos;
                                        dt.Rows[j][IdList[i] + "-电容温度"] = DataList[i][j].Cap;
                                        dt.Rows[j][IdList[i] + "-电机温度"] = DataList[i][j].MotorTemperature;
                                        dt.Rows[j][IdList[i] + "-有刷转速"] = DataList[i][j].BrushRpm;
                                        dt.Rows[j][IdList[i] + "-有刷油门"] = DataList[i][j].BrushPwm;
                                        dt.Rows[j][IdList[i] + "-电调状态"] = DataList[i][j].Status;
                                        dt.Rows[j][IdList[i] + "-有刷状态"] = DataList[i][j].BrushStatus;
                                    }
                                }
                            }
                        }
                    }

                    break;

                // This layout reads EscTemperature rather than Mos for the controller temperature
                // column. It adds three accelerometer and three gyro axes in place of the
                // capacitor and plain temperature fields.
                case (int)DroneMode.六轴:
                    if (DataList.Count > 0) {
                        for (int i = 0; i < DataList.Count; i++) {
                            if (DataList[i].Count > 0) {
                                dt.Columns.Add(IdList[i] + "-包号");
                                dt.Columns.Add(IdList[i] + "-转速");
                                dt.Columns.Add(IdList[i] + "-油门");
                                dt.Columns.Add(IdList[i] + "-电流");
                                dt.Columns.Add(IdList[i] + "-电压");
                                dt.Columns.Add(IdList[i] + "-电调温度");
                                dt.Columns.Add(IdList[i] + "-电机温度");
                                dt.Columns.Add(IdList[i] + "-X轴加速度");
                                dt.Columns.Add(IdList[i] + "-Y轴加速度");
                                dt.Columns.Add(IdList[i] + "-Z轴加速度");
                                dt.Columns.Add(IdList[i] + "-X轴角速度");
                                dt.Columns.Add(IdList[i] + "-Y轴角速度");
                                dt.Columns.Add(IdList[i] + "-Z轴角速度");
                                dt.Columns.Add(IdList[i] + "-电调状态");
                                for (int j = 0; j < DataList[i].Count; j++) {
                                    if (dt.Rows.Count <= j) {
                                        var dr = dt.NewRow();
                                        dr[IdList[i] + "-包号"]   = DataList[i][j].Bale;
                                        dr[IdList[i] + "-转速"]   = DataList[i][j].Rpm;
                                        dr[IdList[i] + "-油门"]   = DataList[i][j].Pwm;
                                        dr[IdList[i] + "-电流"]   = DataList[i][j].Input;
                                        dr[IdList[i] + "-电压"]   = DataList[i][j].Volt;
                                        // EscTemperature is used here while the other cases use
                                        // Mos, so the same column name draws on a different field
                                        // depending on the mode.
                                        dr[IdList[i] + "-电调温度"] = DataList[i][j].EscTemperature;
                                        dr[IdList[i] + "-电机温度"] = DataList[i][j].MotorTemperature;
                                        dr[IdList[i] + "-X轴加速度"] = DataList[i][j].X_AS;
                                        dr[IdList[i] + "-Y轴加速度"] = DataList[i][j].Y_AS;
                                        dr[IdList[i] + "-Z轴加速度"] = DataList[i][j].Z_AS;
                                        dr[IdList[i] + "-X轴角速度"] = DataList[i][j].X_GS;
                                        dr[IdList[i] + "-Y轴角速度"] = DataList[i][j].Y_GS;
                                        dr[IdList[i] + "-Z轴角速度"] = DataList[i][j].Z_GS;
                                        dr[IdList[i] + "-电调状态"] = DataList[i][j].Status;
                                        dt.Rows.Add(dr);
                                    }
                                    else {
                                        dt.Rows[j][IdList[i] + "-包号"]   = DataList[i][j].Bale;
                                        dt.Rows[j][IdList[i] + "-转速"]   = DataList[i][j].Rpm;
                                        dt.Rows[j][IdList[i] + "-油门"]   = DataList[i][j].Pwm;
                                        dt.Rows[j][IdList[i] + "-电流"]   = DataList[i][j].Input;
                                        dt.Rows[j][IdList[i] + "-电压"]   = DataList[i][j].Volt;
                                        dt.Rows[j][IdList[i] + "-电调温度"] = DataList[i][j].EscTemperature;
                                        dt.Rows[j][IdList[i] + "-电机温度"] = DataList[i][j].MotorTemperature;
                                        dt.Rows[j][IdList[i] + "-X轴加速度"] = DataList[i][j].X_AS;
                                        dt.Rows[j][IdList[i] + "-Y轴加速度"] = DataList[i][j].Y_AS;
                                        dt.Rows[j][IdList[i] + "-Z轴加速度"] = DataList[i][j].Z_AS;
                                        dt.Rows[j][IdList[i] + "-X轴角速度"] = DataList[i][j].X_GS;
                                        dt.Rows[j][IdList[i] + "-Y轴角速度"] = DataList[i][j].Y_GS;
                                        dt.Rows[j][IdList[i] + "-Z轴角速度"] = DataList[i][j].Z_GS;
                                        dt.Rows[j][IdList[i] + "-电调状态"] = DataList[i][j].Status;
                                    }
                                }
                            }
                        }
                    }

                    break;
            }

            // Returning here leaves DataList untouched, so samples keep accumulating and are
            // exported by a later tick once there is something to write.
            if (dt.Rows.Count <= 0) {
                Log.Debug("自动保存 没有数据可供导出！");
                return;
            }
            // Columns are only added for a non-empty list, and that list always adds at least one
            // row. A table that passed the row check therefore also has columns.
            if (dt.Columns.Count <= 0) {
                Log.Debug("自动保存 没有数据可供导出！");
                return;
            }

            // The buffers are emptied before the file is written. Once this point is reached, the
            // samples exist only in the DataTable, and an error raised while saving does not put
            // them back.
            foreach (var sj in DataList) {
                sj.Clear();
            }

            // BaseDirectory is concatenated directly with the folder name, relying on it ending in
            // a separator. The folder is created on the first save that needs it.
            string dir = AppDomain.CurrentDomain.BaseDirectory + "AutoSave\\";
            if (!Directory.Exists(dir)) {
                Directory.CreateDirectory(dir);
            }
            // The format uses "hh", the 12-hour clock, so 13:05 and 01:05 both produce hour "01".
            // File names therefore sort chronologically only within one half of the day, and the
            // milliseconds keep names from the same second apart.
            string file =  dir + DateTime.Now.ToString("yyyyMMddhhmmssfff") + ".csv";
            // Each tick creates its own worker. A save that takes longer than the timer interval
            // can therefore still be running when the next save starts.
            BackgroundWorker worker = new BackgroundWorker {WorkerSupportsCancellation = true};
            // SaveToExcel runs on a pool thread and receives the SaveInfo through DoWork's
            // argument, so the file write does not block the form.
            worker.DoWork += FileUtils.SaveToExcel;
            worker.RunWorkerCompleted += AutoSave_RunWorkerCompleted;
            // The path and table are handed over together. After this point the table is not
            // touched again on this thread.
            worker.RunWorkerAsync(new SaveInfo(file, dt));
        }
        /// <summary>
        /// BackgroundWorker raises this event on the thread that started it when that thread has a
        /// synchronization context, as a form's UI thread does. This lets the message box use
        /// MainParent directly. e.Error carries any exception thrown inside SaveToExcel.
        /// </summary>
        private void AutoSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null) {
                Log.Error(e.Error.Message);
                MsgBox.Show(MainParent, e.Error.Message, "温馨提示");
                return;
            }
            // Only success is logged here. The file path is not reported, so the timestamped name
            // is the only record of which file a save produced.
            Log.Debug("自动保存成功");
        }
        /// <summary>
        /// Pans the chart's horizontal axis one 100-unit window at a time with the Left and Right
        /// keys. It does nothing while MainParent.IsOpen is true, or when DynamicData is null or
        /// empty.
        /// </summary>
        private void TbMove_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Left) {
                if (MainParent.IsOpen == false) {
                    if (DynamicData == null || DynamicData.Count <= 0) return;
                    // If stepping left would go past zero, the window snaps to 0..100 instead. For
                    // example, a view of 50..150 becomes 0..100, while a view of 300..400 scrolls
                    // to 200..300.
                    if (chart.Axes.Bottom.Minimum - 100 < 0) {
                        chart.Axes.Bottom.Minimum = 0;
                        chart.Axes.Bottom.Maximum = 100;
                    }
                    else {
                        // Scroll shifts both ends of the axis by the same amount, so the width of
                        // the visible window is kept.
                        chart.Axes.Bottom.Scroll(-100, false);
                    }
                    // Marking the key handled stops the control from also applying its default
                    // arrow-key behaviour once the chart has been moved.
                    e.Handled = true;
                }
            }
            else if (e.KeyCode == Keys.Right) {
                if (MainParent.IsOpen == false) {
                    if (DynamicData == null || DynamicData.Count <= 0) return;
                    // If stepping right would pass the last sample, the window pins to the final
                    // 100 points. With 250 points and a view of 150..200, the view becomes
                    // 150..250. With fewer than 100 points, Minimum becomes negative; 40 points
                    // give -60..40.
                    if (chart.Axes.Bottom.Maximum + 100 > DynamicData.Count) {
                        chart.Axes.Bottom.Minimum = DynamicData.Count - 100;
                        chart.Axes.Bottom.Maximum = DynamicData.Count;
                    }
                    else {
                        chart.Axes.Bottom.Scroll(100, false);
                    }
                    e.Handled = true;
                }
            }
            else {
                // Any other key is left for normal processing. The arrow branches that return
                // early also leave Handled unchanged.
                e.Handled = false;
            }
        }
        /// <summary>
        /// Reports only the first list's length, as a count of buffered samples. Other IDs may hold
        /// more or fewer samples. The result is 0 when there are no lists, and also right after an
        /// auto-save has cleared them.
        /// </summary>
        public int DataCount() {
            return DataList.Count > 0 ? DataList[0].Count : 0;
        }

        /// <summary>
        /// Refreshes the display through ShowReal every time the form becomes visible; hiding the
        /// form triggers nothing here.
        /// </summary>
        private void FrmUartChart_VisibleChanged(object sender, EventArgs e) {
            if (Visible) {
                ShowReal();
            }
        }
    }
}
