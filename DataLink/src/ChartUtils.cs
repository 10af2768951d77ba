/*
 * Builds TeeChart axes and fast-line series, plus WinForms check boxes and radio buttons, for
 * plotting data channels, all driven by parallel lookup tables for each board type. Each *_NAME
 * array holds display captions, and the *_MEMBER array at the same index holds the data member
 * that a series binds its Y values to. GetFastLine, GetCheckBox and GetRadioButton take a type
 * code and a zero-based channel index, pick a table pair with the same set of switch cases, and
 * read entry index + 1. Colors supplies the colour from the channel index itself. SetAxisMax puts
 * an existing axis back to automatic scaling.
 */
using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using System.Drawing;
using System.Windows.Forms;

namespace DataLink
{
    internal class ChartUtils
    {

        /// <summary>
        /// Sixteen colours indexed by channel. Any index passed to the builders below must be under
        /// 16. The series and the check box built for the same index get the same colour, so they
        /// match on screen.
        /// </summary>
        public static Color[] Colors = { Color.Red, Color.Blue, Color.BlueViolet, Color.Brown, 
            Color.LimeGreen,Color.DarkOrange,Color.OrangeRed,Color.BurlyWood,Color.CadetBlue,Color.Chartreuse,
            Color.Chocolate,Color.Coral,Color.LightSeaGreen,Color.Cornsilk,Color.Crimson,Color.Cyan};

        //单板
        public static string[] HW_STAND_NAME = { "包号", "转速", "输入油门", "输出油门", "电压", "输入电流", "输出电流", "电调温度", "电容温度", "电调状态" };
        //双板can
        public static string[] HW_CAN_NAME = { "包号", "转速", "油门", "电流", "电压", "温度", "电调温度", "电容温度", "电机温度", "电调状态" };
        //双板can 带刷
        public static string[] HW_CAN_BRUSH_NAME = { "包号", "转速", "油门", "电流", "电压", "温度", "电调温度", "电容温度", "电机温度", "有刷转速", "有刷油门", "电调状态", "有刷状态" };
        //单分板
        public static string[] SF_CAN_NAME = { "包号", "转速", "油门", "电流", "电压", "温度", "电调温度", "电容温度", "电机温度", "电调状态" };
        /// <summary>
        /// Same captions as SF_CAN_NAME and HW_CAN_NAME, but a separate array, so editing one table
        /// leaves the others unchanged.
        /// </summary>
        public static string[] SK_CAN_NAME = { "包号", "转速", "油门", "电流", "电压", "温度", "电调温度", "电容温度", "电机温度", "电调状态" };

        //蓝牙
        public static string[] BLE_STAND_NAME = { "包号", "转速", "输入油门", "输出油门", "电压", "电流", "电调温度", "电容温度", "电机温度", "电调状态" };

        /// <summary>
        /// Fourteen columns, the longest table. Type 4 reads it, which allows channel indexes 0 to
        /// 12.
        /// </summary>
        public static string[] HARWAR_STAND_NAME = { "包号", "转速", "油门", "电流", "电压", "电调温度", "电机温度", "X轴加速度", "Y轴加速度", "Z轴加速度", "X轴角速度", "Y轴角速度", "Z轴角速度", "电调状态" };

        /// <summary>
        /// Entry i is the data member for caption i of HW_STAND_NAME, so the two arrays must keep
        /// the same length and order. The same pairing holds for every NAME/MEMBER pair below.
        /// </summary>
        public static string[] HW_STAND_MEMBER = { "Bale", "Rpm", "Ppm", "Pwm", "Volt", "Input", "Output", "Mos", "Cap", "Status" };
        public static string[] HW_CAN_MEMBER = { "No", "Rpm", "Pwm", "Input", "Volt", "Temperature", "Mos", "Cap", "MotorTemperature", "Status" };
        /// <summary>
        /// Thirteen entries, so type 6 accepts channel indexes 0 to 11.
        /// </summary>
        public static string[] HW_CAN_BRUSH_MEMBER = { "No", "Rpm", "Pwm", "Input", "Volt", "Temperature", "Mos", "Cap", "MotorTemperature", "BrushRpm", "BrushPwm", "Status", "BrushStatus" };
        public static string[] SF_CAN_MEMBER = { "No", "Rpm", "Pwm", "Input", "Volt", "Temperature", "Mos", "Cap", "MotorTemperature", "Status" };
        public static string[] SK_CAN_MEMBER = { "No", "Rpm", "Pwm", "Input", "Volt", "Temperature", "Mos", "Cap", "MotorTemperature", "Status" };

        public static string[] BLE_STAND_MEMBER = { "No", "Rpm", "ThInput", "ThOutput", "Volt", "Current", "EscTemperature", "BecTemperature", "MotorTemperature", "Status" };

        public static string[] HARWAR_STAND_MEMBER = { "No", "Rpm", "Pwm", "Input", "Volt", "EscTemperature", "MotorTemperature", "X_AS", "Y_AS", "Z_AS", "X_GS", "Y_GS", "Z_GS", "Status" };
        // 品牌C: the mode 4 layout
        public static string[] RALVELIN_STAND_NAME = HARWAR_STAND_NAME;
        /// <summary>
        /// This field and the one above are assigned the HARWAR arrays themselves, not copies.
        /// Changing an element through either name shows through the other.
        /// </summary>
        public static string[] RALVELIN_STAND_MEMBER = HARWAR_STAND_MEMBER;


        /// <summary>
        /// Returns a vertical axis with automatic scaling and no grid. It sits on the side chosen
        /// by other_side and is offset by pos, measured in percent. Its title shows caption rotated
        /// by angle.
        /// </summary>
        public static Axis GetAxis(double min, double max, double inc, bool other_side, double pos, string caption, int angle)
        {
            return new Axis()
            {
                Automatic = true,
                AutomaticMaximum = true,
                AutomaticMinimum = true,
                Horizontal = false,
                Increment = 0.1,
                OtherSide = other_side,
                Grid = new Axis.GridPen() { Visible = false },
                PositionUnits = PositionUnits.Percent,
                RelativePosition = pos,
                Title = new AxisTitle() { Angle = angle, Caption = caption, Lines = new string[] { caption } },
            };
        }
        /// <summary>
        /// Builds the series for channel index of a given board type. The table lookup uses index +
        /// 1 to skip the packet-number column, while the colour uses index directly. Type 1 and any
        /// other value not listed use the HW_STAND tables, and 7 the BLE_STAND ones. index must leave index + 1 inside the
        /// chosen table. For example, HW_STAND allows 0 to 8.
        /// </summary>
        public static FastLine GetFastLine(int type, int index, Axis axis)
        {
            string name;
            string no, member;

            // Worked example: type 2 with index 0 takes the title from HW_CAN_NAME[1], binds the Y
            // member "Rpm" and colours the line Red.
            switch (type)
            {
                default:
                    name = HW_STAND_NAME[index + 1];
                    // The X member is "No" in every branch, so each series is plotted against that
                    // column whatever the type.
                    no = "No";
                    member = HW_STAND_MEMBER[index + 1];
                    break;
                case 2:
                    name = HW_CAN_NAME[index + 1];
                    no = "No";
                    member = HW_CAN_MEMBER[index + 1];
                    break;
                case 6:
                    name = HW_CAN_BRUSH_NAME[index + 1];
                    no = "No";
                    member = HW_CAN_BRUSH_MEMBER[index + 1];
                    break;
                case 3:
                    name = SF_CAN_NAME[index + 1];
                    no = "No";
                    member = SF_CAN_MEMBER[index + 1];
                    break;
                case 5:
                    name = SK_CAN_NAME[index + 1];
                    no = "No";
                    member = SK_CAN_MEMBER[index + 1];
                    break;
                case 4:
                    name = HARWAR_STAND_NAME[index + 1];
                    no = "No";
                    member = HARWAR_STAND_MEMBER[index + 1];
                    break;
                case 7:
                    name = BLE_STAND_NAME[index + 1];
                    no = "No";
                    member = BLE_STAND_MEMBER[index + 1];
                    break;
            }
            // VertAxis set to Custom makes the series use CustomVertAxis, the axis passed in,
            // rather than the chart's default vertical axis. The series colour and its 2-pixel pen
            // both come from Colors[index].
            FastLine fastline = new FastLine()
            {
                Color = Colors[index],
                ColorEach = false,
                CustomVertAxis = axis,
                LinePen = new ChartPen() { Color = Colors[index], Width = 2 },
                OriginalCursor = null,
                Title = name,
                TreatNulls = Steema.TeeChart.Styles.TreatNullsStyle.Ignore,
                UseExtendedNumRange = false,
                VertAxis = Steema.TeeChart.Styles.VerticalAxis.Custom,
            };
            // X and Y read the columns named by no and member from whatever data source the series
            // is given.
            fastline.XValues.DataMember = no;
            fastline.YValues.DataMember = member;

            return fastline;
        }

        public static CheckBox GetCheckBox(int type, int index)
        {
            string name;
            switch (type)
            {
                default:
                    // Only this default branch clamps. An index of 9 or more becomes 8, so the box
                    // shows HW_STAND_NAME[9], takes Colors[8], and its Tag holds 8 rather than the
                    // index passed in. The other types index their tables unchecked.
                    if (index >= 9)
                        index = 8;
                    name = HW_STAND_NAME[index + 1];

                    break;
                case 2:
                    name = HW_CAN_NAME[index + 1];
                    break;
                case 6:
                    name = HW_CAN_BRUSH_NAME[index + 1];
                    break;
                case 3:
                    name = SF_CAN_NAME[index + 1];
                    break;
                case 5:
                    name = SK_CAN_NAME[index + 1];
                    break;
                case 4:
                    name = HARWAR_STAND_NAME[index + 1];
                    break;
                case 7:
                    name = BLE_STAND_NAME[index + 1];
                    break;
            }
            // Every box starts checked. Tag carries the (possibly clamped) channel index, so a
            // handler can tell which channel was toggled.
            return new CheckBox() { Checked = true, Text = name, Tag = index, AutoSize = true, Margin = new Padding(3, 10, 3, 3), ForeColor = Colors[index] };
        }

        /// <summary>
        /// The caller supplies the caption directly. index only sets Tag and the colour, so it must
        /// be under 16.
        /// </summary>
        public static CheckBox GetCheckBox(string name, int index)
        {

            return new CheckBox() { Checked = true, Text = name, Tag = index, AutoSize = true, Margin = new Padding(3, 10, 3, 3), ForeColor = Colors[index] };
        }
        public static RadioButton GetRadioButton(int type, int index)
        {
            string name;
            switch (type)
            {
                default:
                    name = HW_STAND_NAME[index + 1];
                    break;
                case 2:
                    name = HW_CAN_NAME[index + 1];
                    break;
                case 6:
                    name = HW_CAN_BRUSH_NAME[index + 1];
                    break;
                case 3:
                    name = SF_CAN_NAME[index + 1];
                    break;
                case 5:
                    name = SK_CAN_NAME[index + 1];
                    break;
                case 4:
                    name = HARWAR_STAND_NAME[index + 1];
                    break;
                case 7:
                    name = BLE_STAND_NAME[index + 1];
                    break;
            }
            // Only the button for channel 0 starts selected.
            return new RadioButton() { Checked = index == 0, Text = name, Tag = index, Margin = new Padding(3, 5, 3, 3) };
        }

        public static RadioButton GetRadioButton(int index, string name)
        {
            // Here the button with index 1 starts checked, not index 0 as in the type-based
            // overload. The argument order is index first, then name, the reverse of
            // GetCheckBox(string, int).
            return new RadioButton() { Checked = index == 1, Text = name, Tag = index, Margin = new Padding(3, 5, 3, 3) };
        }

        /// <summary>
        /// Turns automatic scaling back on for both ends and hides the grid. It then invalidates
        /// the axis and recomputes its range before its position values.
        /// </summary>
        public static void SetAxisMax(int type, Axis axis, double max)
        {
            axis.AutomaticMinimum = true;
            axis.AutomaticMaximum = true;
            axis.Automatic = true;
            axis.Grid.Visible = false;

            axis.Invalidate();
            axis.InternalCalcRange();
            axis.SetCalcPosValue();
        }
    }
}
