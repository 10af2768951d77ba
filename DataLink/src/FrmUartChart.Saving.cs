/*
 * Flattens the per-device sample lists in DataList into a single DataTable and passes it to
 * ExportCSV. Each device gets its own block of columns, prefixed with its IdList entry, and row j
 * holds the j-th sample of every device side by side. CurrentMode picks which sample fields become
 * columns, and an unknown mode shows a notice instead of exporting. The file also holds the form's
 * Dispose override, which releases the designer-created components container.
 */
using System.Collections.Concurrent;
using System.Data;
using System.Data.SQLite;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using log4net;

using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;

namespace DataLink {
	public partial class FrmUartChart : Form {
		/// <summary>
		/// DataList[i] and IdList[i] are read as a pair, so IdList needs at least as many entries
		/// as DataList, in the same order. The IdList values must also be distinct. DataTable
		/// refuses a second column of the same name, so two devices with the same id would fail on
		/// the first duplicate Columns.Add.
		/// </summary>
		public void SaveFile() {
			// Exports nothing and shows no message when the form is hidden or already disposed, so
			// a call at that point is silently ignored.
			if(this.Visible && !this.IsDisposed) {
				// A single table is shared by all devices. Each device adds columns to it, and
				// each sample either fills an existing row or appends a new one.
				DataTable t = new DataTable();
				// Every case builds columns and rows the same way and differs only in which sample
				// fields it writes. A change to the layout of one mode therefore has to be made in
				// both the column list and both row branches of that case.
				switch(this.CurrentMode) {
					// Mode 1 writes separate input and output throttle (Ppm, Pwm) and input and
					// output current (Input, Output), giving 10 columns per device.
					case 1:
						// An empty outer list shows the no-data notice. If the outer list has
						// entries but all of them are empty, no columns are added and an empty
						// table still goes to ExportCSV.
						if(DataList.Count > 0) {
							for(int i = 0; i < DataList.Count; i++) {
								// Devices with no samples are skipped completely, so they get no
								// columns at all. Column blocks follow DataList order, and an
								// empty device leaves no gap.
								if(DataList[i].Count > 0) {
									// Column names are the id followed by a fixed label. For
									// example, with ids 3 and 7 the columns become "3-…" then
									// "7-…", so each device's block stays separate.
									t.Columns.Add(IdList[i].ToString() + "-包号");
									t.Columns.Add(IdList[i].ToString() + "-转速");
									t.Columns.Add(IdList[i].ToString() + "-输入油门");
									t.Columns.Add(IdList[i].ToString() + "-输出油门");
									t.Columns.Add(IdList[i].ToString() + "-电压");
									t.Columns.Add(IdList[i].ToString() + "-输入电流");
									t.Columns.Add(IdList[i].ToString() + "-输出电流");
									t.Columns.Add(IdList[i].ToString() + "-电调温度");
									t.Columns.Add(IdList[i].ToString() + "-电容温度");
									t.Columns.Add(IdList[i].ToString() + "-电调状态");
									for(int j = 0; j < DataList[i].Count; j++) {
										// Row j already exists when an earlier device had more
										// than j samples, so this device's values go into that
										// row. Otherwise a new row is appended. Example with two
										// devices holding 3 and 5 samples: device 0 creates rows
										// 0–2, and device 1 fills rows 0–2 and appends rows 3–4.
										// The table ends with 5 rows, and device 0's cells in rows
										// 3–4 stay unset.
										if(t.Rows.Count > j) {
											t.Rows[j][IdList[i].ToString() + "-包号"] = DataList[i][j].Bale;
											t.Rows[j][IdList[i].ToString() + "-转速"] = DataList[i][j].Rpm;
											t.Rows[j][IdList[i].ToString() + "-输入油门"] = DataList[i][j].Ppm;
											t.Rows[j][IdList[i].ToString() + "-输出油门"] = DataList[i][j].Pwm;
											t.Rows[j][IdList[i].ToString() + "-电压"] = DataList[i][j].Volt;
											t.Rows[j][IdList[i].ToString() + "-输入电流"] = DataList[i][j].Input;
											t.Rows[j][IdList[i].ToString() + "-输出电流"] = DataList[i][j].Output;
											t.Rows[j][IdList[i].ToString() + "-电调温度"] = DataList[i][j].Mos;
											t.Rows[j][IdList[i].ToString() + "-电容温度"] = DataList[i][j].Cap;
											t.Rows[j][IdList[i].ToString() + "-电调状态"] = DataList[i][j].Status;
										} else {
											// A row created here only has values in the current
											// device's columns. Columns of devices handled earlier
											// stay unset in it, because those devices had fewer
											// samples.
											DataRow r = t.NewRow();
											r[IdList[i].ToString() + "-包号"] = DataList[i][j].Bale;
											r[IdList[i].ToString() + "-转速"] = DataList[i][j].Rpm;
											r[IdList[i].ToString() + "-输入油门"] = DataList[i][j].Ppm;
											r[IdList[i].ToString() + "-输出油门"] = DataList[i][j].Pwm;
											r[IdList[i].ToString() + "-电压"] = DataList[i][j].Volt;
											r[IdList[i].ToString() + "-输入电流"] = DataList[i][j].Input;
											r[IdList[i].ToString() + "-输出电流"] = DataList[i][j].Output;
											r[IdList[i].ToString() + "-电调温度"] = DataList[i][j].Mos;
											r[IdList[i].ToString() + "-电容温度"] = DataList[i][j].Cap;
											r[IdList[i].ToString() + "-电调状态"] = DataList[i][j].Status;
											t.Rows.Add(r);
										}
									}
								}
							}
							// Called only after every device has been merged, so the CSV gets the
							// full column set and the longest device's row count.
							ExportCSV(t);
						} else {
							// Shown when there is no device list at all, and nothing is exported.
							MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
						}
						break;
					// Modes 2, 3 and 5 share one layout of 10 columns per device. It uses only Pwm
					// as throttle and Input as current, and adds Temperature and MotorTemperature
					// in place of the separate output fields of mode 1.
					case 2:
					case 3:
					case 5:
						if(DataList.Count > 0) {
							for(int i = 0; i < DataList.Count; i++) {
								if(DataList[i].Count > 0) {
									t.Columns.Add(IdList[i].ToString() + "-包号");
									t.Columns.Add(IdList[i].ToString() + "-转速");
									t.Columns.Add(IdList[i].ToString() + "-油门");
									t.Columns.Add(IdList[i].ToString() + "-电流");
									t.Columns.Add(IdList[i].ToString() + "-电压");
									t.Columns.Add(IdList[i].ToString() + "-温度");
									t.Columns.Add(IdList[i].ToString() + "-电调温度");
									t.Columns.Add(IdList[i].ToString() + "-电容温度");
									t.Columns.Add(IdList[i].ToString() + "-电机温度");
									t.Columns.Add(IdList[i].ToString() + "-电调状态");
									for(int j = 0; j < DataList[i].Count; j++) {
										if(t.Rows.Count > j) {
											t.Rows[j][IdList[i].ToString() + "-包号"] = DataList[i][j].Bale;
											t.Rows[j][IdList[i].ToString() + "-转速"] = DataList[i][j].Rpm;
											t.Rows[j][IdList[i].ToString() + "-油门"] = DataList[i][j].Pwm;
											t.Rows[j][IdList[i].ToString() + "-电流"] = DataList[i][j].Input;
											t.Rows[j][IdList[i].ToString() + "-电压"] = DataList[i][j].Volt;
											t.Rows[j][IdList[i].ToString() + "-温度"] = DataList[i][j].Temperature;
											t.Rows[j][IdList[i].ToString() + "-电调温度"] = DataList[i][j].Mos;
											t.Rows[j][IdList[i].ToString() + "-电容温度"] = DataList[i][j].Cap;
											t.Rows[j][IdList[i].ToString() + "-电机温度"] = DataList[i][j].MotorTemperature;
											t.Rows[j][IdList[i].ToString() + "-电调状态"] = DataList[i][j].Status;
										} else {
											DataRow r = t.NewRow();
											r[IdList[i].ToString() + "-包号"] = DataList[i][j].Bale;
											r[IdList[i].ToString() + "-转速"] = DataList[i][j].Rpm;
											r[IdList[i].ToString() + "-油门"] = DataList[i][j].Pwm;
											r[IdList[i].ToString() + "-电流"] = DataList[i][j].Input;
											r[IdList[i].ToString() + "-电压"] = DataList[i][j].Volt;
											r[IdList[i].ToString() + "-温度"] = DataList[i][j].Temperature;
											r[IdList[i].ToString() + "-电调温度"] = DataList[i][j].Mos;
											r[IdList[i].ToString() + "-电容温度"] = DataList[i][j].Cap;
											r[IdList[i].ToString() + "-电机温度"] = DataList[i][j].MotorTemperature;
											r[IdList[i].ToString() + "-电调状态"] = DataList[i][j].Status;
											t.Rows.Add(r);
										}
									}
								}
							}
							ExportCSV(t);
						} else {
							MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
						}
						break;
					// Mode 6 extends the mode 2/3/5 layout to 13 columns per device, adding
					// BrushRpm, BrushPwm and BrushStatus.
					case 6:
						if(DataList.Count > 0) {
							for(int i = 0; i < DataList.Count; i++) {
								if(DataList[i].Count > 0) {
									t.Columns.Add(IdList[i].ToString() + "-包号");
									t.Columns.Add(IdList[i].ToString() + "-转速");
									t.Columns.Add(IdList[i].ToString() + "-油门");
									t.Columns.Add(IdList[i].ToString() + "-电流");
									t.Columns.Add(IdList[i].ToString() + "-电压");
									t.Columns.Add(IdList[i].ToString() + "-温度");
									t.Columns.Add(IdList[i].ToString() + "-电调温度");
									t.Columns.Add(IdList[i].ToString() + "-电容温度");
									t.Columns.Add(IdList[i].ToString() + "-电机温度");
									t.Columns.Add(IdList[i].ToString() + "-有刷转速");
									t.Columns.Add(IdList[i].ToString() + "-有刷油门");
									// The order of columns here sets the CSV column order, so both
									// status columns come after the brush values.
									t.Columns.Add(IdList[i].ToString() + "-电调状态");
									t.Columns.Add(IdList[i].ToString() + "-有刷状态");
									for(int j = 0; j < DataList[i].Count; j++) {
										if(t.Rows.Count > j) {
											t.Rows[j][IdList[i].ToString() + "-包号"] = DataList[i][j].Bale;
											t.Rows[j][IdList[i].ToString() + "-转速"] = DataList[i][j].Rpm;
											t.Rows[j][IdList[i].ToString() + "-油门"] = DataList[i][j].Pwm;
											t.Rows[j][IdList[i].ToString() + "-电流"] = DataList[i][j].Input;
											t.Rows[j][IdList[i].ToString() + "-电压"] = DataList[i][j].Volt;
											t.Rows[j][IdList[i].ToString() + "-温度"] = DataList[i][j].Temperature;
											t.Rows[j][IdList[i].ToString() + "-电调温度"] = DataList[i][j].Mos;
											t.Rows[j][IdList[i].ToString() + "-电容温度"] = DataList[i][j].Cap;
											t.Rows[j][IdList[i].ToString() + "-电机温度"] = DataList[i][j].MotorTemperature;
											t.Rows[j][IdList[i].ToString() + "-有刷转速"] = DataList[i][j].BrushRpm;
											t.Rows[j][IdList[i].ToString() + "-有刷油门"] = DataList[i][j].BrushPwm;
											t.Rows[j][IdList[i].ToString() + "-电调状态"] = DataList[i][j].Status;
											t.Rows[j][IdList[i].ToString() + "-有刷状态"] = DataList[i][j].BrushStatus;
										} else {
											DataRow r = t.NewRow();
											r[IdList[i].ToString() + "-包号"] = DataList[i][j].Bale;
											r[IdList[i].ToString() + "-转速"] = DataList[i][j].Rpm;
											r[IdList[i].ToString() + "-油门"] = DataList[i][j].Pwm;
											r[IdList[i].ToString() + "-电流"] = DataList[i][j].Input;
											r[IdList[i].ToString() + "-电压"] = DataList[i][j].Volt;
											r[IdList[i].ToString() + "-温度"] = DataList[i][j].Temperature;
											r[IdList[i].ToString() + "-电调温度"] = DataList[i][j].Mos;
											r[IdList[i].ToString() + "-电容温度"] = DataList[i][j].Cap;
											r[IdList[i].ToString() + "-电机温度"] = DataList[i][j].MotorTemperature;
											r[IdList[i].ToString() + "-有刷转速"] = DataList[i][j].BrushRpm;
											r[IdList[i].ToString() + "-有刷油门"] = DataList[i][j].BrushPwm;
											r[IdList[i].ToString() + "-电调状态"] = DataList[i][j].Status;
											r[IdList[i].ToString() + "-有刷状态"] = DataList[i][j].BrushStatus;
											t.Rows.Add(r);
										}
									}
								}
							}
							ExportCSV(t);
						} else {
							MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
						}
						break;
					// Mode 4 has 14 columns per device. It adds three acceleration axes (X_AS,
					// Y_AS, Z_AS) and three angular-rate axes (X_GS, Y_GS, Z_GS), and has no Cap
					// column.
					case 4:
						if(DataList.Count > 0) {
							for(int i = 0; i < DataList.Count; i++) {
								if(DataList[i].Count > 0) {
									t.Columns.Add(IdList[i].ToString() + "-包号");
									t.Columns.Add(IdList[i].ToString() + "-转速");
									t.Columns.Add(IdList[i].ToString() + "-油门");
									t.Columns.Add(IdList[i].ToString() + "-电流");
									t.Columns.Add(IdList[i].ToString() + "-电压");
									t.Columns.Add(IdList[i].ToString() + "-电调温度");
									t.Columns.Add(IdList[i].ToString() + "-电机温度");
									t.Columns.Add(IdList[i].ToString() + "-X轴加速度");
									t.Columns.Add(IdList[i].ToString() + "-Y轴加速度");
									t.Columns.Add(IdList[i].ToString() + "-Z轴加速度");
									t.Columns.Add(IdList[i].ToString() + "-X轴角速度");
									t.Columns.Add(IdList[i].ToString() + "-Y轴角速度");
									t.Columns.Add(IdList[i].ToString() + "-Z轴角速度");
									t.Columns.Add(IdList[i].ToString() + "-电调状态");
									for(int j = 0; j < DataList[i].Count; j++) {
										if(t.Rows.Count > j) {
											t.Rows[j][IdList[i].ToString() + "-包号"] = DataList[i][j].Bale;
											t.Rows[j][IdList[i].ToString() + "-转速"] = DataList[i][j].Rpm;
											t.Rows[j][IdList[i].ToString() + "-油门"] = DataList[i][j].Pwm;
											t.Rows[j][IdList[i].ToString() + "-电流"] = DataList[i][j].Input;
											t.Rows[j][IdList[i].ToString() + "-电压"] = DataList[i][j].Volt;
											// In this mode the ESC-temperature column is filled
											// from EscTemperature, not from Mos as in the other
											// modes.
											t.Rows[j][IdList[i].ToString() + "-电调温度"] = DataList[i][j].EscTemperature;
											t.Rows[j][IdList[i].ToString() + "-电机温度"] = DataList[i][j].MotorTemperature;
											t.Rows[j][IdList[i].ToString() + "-X轴加速度"] = DataList[i][j].X_AS;
											t.Rows[j][IdList[i].ToString() + "-Y轴加速度"] = DataList[i][j].Y_AS;
											t.Rows[j][IdList[i].ToString() + "-Z轴加速度"] = DataList[i][j].Z_AS;
											t.Rows[j][IdList[i].ToString() + "-X轴角速度"] = DataList[i][j].X_GS;
											t.Rows[j][IdList[i].ToString() + "-Y轴角速度"] = DataList[i][j].Y_GS;
											t.Rows[j][IdList[i].ToString() + "-Z轴角速度"] = DataList[i][j].Z_GS;
											t.Rows[j][IdList[i].ToString() + "-电调状态"] = DataList[i][j].Status;
										} else {
											DataRow r = t.NewRow();
											r[IdList[i].ToString() + "-包号"] = DataList[i][j].Bale;
											r[IdList[i].ToString() + "-转速"] = DataList[i][j].Rpm;
											r[IdList[i].ToString() + "-油门"] = DataList[i][j].Pwm;
											r[IdList[i].ToString() + "-电流"] = DataList[i][j].Input;
											r[IdList[i].ToString() + "-电压"] = DataList[i][j].Volt;
											r[IdList[i].ToString() + "-电调温度"] = DataList[i][j].EscTemperature;
											r[IdList[i].ToString() + "-电机温度"] = DataList[i][j].MotorTemperature;
											r[IdList[i].ToString() + "-X轴加速度"] = DataList[i][j].X_AS;
											r[IdList[i].ToString() + "-Y轴加速度"] = DataList[i][j].Y_AS;
											r[IdList[i].ToString() + "-Z轴加速度"] = DataList[i][j].Z_AS;
											r[IdList[i].ToString() + "-X轴角速度"] = DataList[i][j].X_GS;
											r[IdList[i].ToString() + "-Y轴角速度"] = DataList[i][j].Y_GS;
											r[IdList[i].ToString() + "-Z轴角速度"] = DataList[i][j].Z_GS;
											r[IdList[i].ToString() + "-电调状态"] = DataList[i][j].Status;
											t.Rows.Add(r);
										}
									}
								}
							}
							ExportCSV(t);
						} else {
							MsgBox.Show(MainParent, "没有数据可供导出！", "温馨提示");
						}
						break;
					// Any CurrentMode outside 1–6 gives a format notice, and no table is exported
					// even if DataList holds samples.
					default:
						MsgBox.Show(MainParent, "数据格式有误！", "温馨提示");
						break;
				}
			}
		}

		/// <summary>
		/// This follows the designer dispose pattern. The components container is released only on
		/// an explicit dispose (disposing true) and only if the designer created it.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			// The base call runs in every case, so the Form's own handles and child controls are
			// released even when there is no components container.
			base.Dispose(disposing);
		}
	}
}
