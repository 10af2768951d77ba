/*
 * Keeps one telemetry sample in backing fields, each exposed through a property whose setter
 * stores the value and then calls OnPropertyChanged with that property's name. OnPropertyChanged
 * forwards the name to any listener through the PropertyChanged event. The five constructors each
 * fill a different subset of properties and leave the rest at their field defaults. No handler can
 * be attached before a constructor returns, so the events raised during construction reach nobody;
 * only later setter calls notify. Nothing here checks ranges or validates values.
 */
using System.ComponentModel;

namespace DataLink
{
    /// <summary>
    /// Holds one row of live controller telemetry. Every setter assigns and then raises
    /// PropertyChanged on each assignment, even when the value is unchanged, so each constructor
    /// also raises one event per property it sets.
    /// </summary>
    public class Drone : INotifyPropertyChanged
    {
        /// <summary>
        /// Frame layouts of the live chart (the chart's CurrentMode values).
        /// </summary>
        public enum DroneMode
        {
            /// <summary>
            /// Numbering starts at 1 and there is no 0 member, so default(DroneMode), which is what
            /// an unset field of this type holds, is 0 and matches none of the six names.
            /// </summary>
            无刷 = 1,
            有刷 = 2,
            无刷FOC = 3,
            六轴 = 4,
            油桨泵 = 5,
            双电机有刷 = 6
        }

        // 基本参数
        private int _no;
        /// <summary>
        /// _no and _bale are the only int fields. Every other numeric value, status included, is a
        /// double, so integer inputs widen implicitly when assigned.
        /// </summary>
        private int _bale;
        private double _rpm;
        private double _ppm;
        private double _pwm;
        private double _volt;
        private double _input;
        private double _output;
        private double _temperature;
        private double _mos;
        private double _esc_temperature;
        private double _motor_temperature;
        private double _x_as;
        private double _y_as;
        private double _z_as;
        private double _x_gs;
        private double _y_gs;
        private double _z_gs;
        private double _cap;
        /// <summary>
        /// _status is a double kept apart from the string _brush_status. They come from different
        /// constructor arguments, and setting one never updates the other.
        /// </summary>
        private double _status;
        private double _brush_pwm;
        private double _brush_rpm;
        /// <summary>
        /// BrushStatus is the only reference-typed field here. It stays null unless the
        /// thirteen-argument constructor sets it.
        /// </summary>
        private string _brush_status;

        /// <summary>
        /// Every property below follows this pattern, with no equality check and no validation. The
        /// event is raised after the field is written, so a handler that reads the property sees
        /// the new value.
        /// </summary>
        public int No { 
            get { return _no; } 
            set
            {
                _no = value;
                // nameof yields the string No at compile time, so renaming the property also
                // renames the name carried by the event, and bindings keyed on the old name stop
                // matching.
                OnPropertyChanged(nameof(No));
            }
        }

        public int Bale
        {
            get { return _bale; }
            set
            {
                _bale = value;
                OnPropertyChanged(nameof(Bale));
            }
        }

        public double Rpm
        {
            get { return _rpm; }
            set
            {
                _rpm = value;
                OnPropertyChanged(nameof(Rpm));
            }
        }

        public double Ppm
        {
            get { return _ppm; }
            set
            {
                _ppm = value;
                OnPropertyChanged(nameof(Ppm));
            }
        }

        public double Pwm
        {
            get { return _pwm; }
            set
            {
                _pwm = value;
                OnPropertyChanged(nameof(Pwm));
            }
        }

        public double Volt
        {
            get { return _volt; }
            set
            {
                _volt = value;
                OnPropertyChanged(nameof(Volt));
            }
        }

        public double Input
        {
            get { return _input; }
            set
            {
                _input = value;
                OnPropertyChanged(nameof(Input));
            }
        }

        public double Output
        {
            get { return _output; }
            set
            {
                _output = value;
                OnPropertyChanged(nameof(Output));
            }
        }

        public double Temperature
        {
            get { return _temperature; }
            set
            {
                _temperature = value;
                OnPropertyChanged(nameof(Temperature));
            }
        }

        public double Mos 
        {
            get { return _mos; }
            set
            {
                _mos = value;
                OnPropertyChanged(nameof(Mos));
            }
        }

        /// <summary>
        /// EscTemperature is a separate field from Temperature. Only the fourteen-argument
        /// constructor fills it, while the ten- and thirteen-argument ones fill Temperature
        /// instead.
        /// </summary>
        public double EscTemperature
        {
            get { return _esc_temperature; }
            set 
            {
                _esc_temperature = value;
                OnPropertyChanged(nameof(EscTemperature));
            }
        }

        /// <summary>
        /// MotorTemperature is set by the ten-, thirteen- and fourteen-argument constructors, from
        /// their motor or motor_t argument.
        /// </summary>
        public double MotorTemperature
        {
            get { return _motor_temperature; }
            set
            {
                _motor_temperature = value;
                OnPropertyChanged(nameof(MotorTemperature));
            }
        }

        /// <summary>
        /// The six axis values are filled only by the fourteen-argument constructor. A row built
        /// any other way reports 0 for all of them until a setter is called.
        /// </summary>
        public double X_AS
        {
            get { return _x_as; }
            set
            {
                _x_as = value;
                OnPropertyChanged(nameof(X_AS));
            }
        }

        public double Y_AS
        {
            get { return _y_as; }
            set
            {
                _y_as = value;
                OnPropertyChanged(nameof(Y_AS));
            }
        }

        public double Z_AS
        {
            get { return _z_as; }
            set
            {
                _z_as = value;
                OnPropertyChanged(nameof(Z_AS));
            }
        }

        public double X_GS
        {
            get { return _x_gs; }
            set
            {
                _x_gs = value;
                OnPropertyChanged(nameof(X_GS));
            }
        }

        public double Y_GS
        {
            get { return _y_gs; }
            set
            {
                _y_gs = value;
                OnPropertyChanged(nameof(Y_GS));
            }
        }

        public double Z_GS
        {
            get { return _z_gs; }
            set
            {
                _z_gs = value;
                OnPropertyChanged(nameof(Z_GS));
            }
        }

        public double Cap
        {
            get { return _cap; }
            set
            {
                _cap = value;
                OnPropertyChanged(nameof(Cap));
            }
        }

        public double Status 
        { 
            get { return _status; }
            set 
            {
                _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        public double BrushPwm
        {
            get { return _brush_pwm; }
            set
            {
                _brush_pwm = value;
                OnPropertyChanged(nameof(BrushPwm));
            }
        }

        public double BrushRpm
        {
            get { return _brush_rpm; }
            set
            {
                _brush_rpm = value;
                OnPropertyChanged(nameof(BrushRpm));
            }
        }

        /// <summary>
        /// Unlike the numeric properties, this one can return null, so a consumer that formats or
        /// compares it must handle null for rows not built with a brush_status.
        /// </summary>
        public string BrushStatus
        {
            get { return _brush_status; }
            set
            {
                _brush_status = value;
                OnPropertyChanged(nameof(BrushStatus));
            }
        }

        // 构造函数
        public Drone()
        {
            // Only these properties are set. The rest keep their field defaults: EscTemperature,
            // MotorTemperature, the axis values and the brush numbers stay 0, and BrushStatus
            // stays null.
            No = 0;
            // The fields already start at 0, so these assignments change no value. They only route
            // each value through its setter.
            Bale = 0;
            Rpm = 0;
            Ppm = 0;
            Pwm = 0;
            Volt = 0;
            Input = 0;
            Output = 0;
            Mos = 0;
            Cap = 0;
            Temperature = 0;
            Status = 0;
        }

        // 构造函数
        public Drone(
            int no, 
            int bale,
            double rpm,
            double ppm,
            double pwm,
            double volt,
            double input,
            double output,
            double mos,
            double cap,
            double status
        )
        {
            // This overload does not set Temperature, EscTemperature, MotorTemperature, the axis
            // values or the brush values, so they keep their defaults.
            No = no;
            // Example: new Drone(3, 1, 1200.0, 0, 50.0, 12.6, 2.1, 1.9, 40.0, 80.0, 1.0) gives No
            // 3, Bale 1, Rpm 1200, Volt 12.6, Input 2.1 and Output 1.9.
            Bale = bale;
            Rpm = rpm;
            Ppm = ppm;
            Pwm = pwm;
            Volt = volt;
            Input = input;
            Output = output;
            Mos = mos;
            Cap = cap;
            Status = status;
        }

        // 构造对象
        public Drone(
            int no,
            double rpm,
            double pwm,
            double input,
            double volt,
            double temp,
            double mos,
            double cap,
            double motor,
            double status
        )
        {
            // Here input comes before volt, which is the reverse of the overload above, so
            // positional callers must follow this order. Bale, Ppm and Output are not set and stay
            // 0.
            No = no;
            // Example: new Drone(3, 1200.0, 50.0, 2.1, 12.6, 35.0, 40.0, 80.0, 30.0, 1.0) stores
            // Input 2.1 and Volt 12.6. Passing them in the eleven-argument order would swap the
            // two silently, since both are double.
            Rpm = rpm;
            Pwm = pwm;
            Volt = volt;
            Input = input;
            Temperature = temp;
            Mos = mos;
            Cap = cap;
            MotorTemperature = motor;
            Status = status;
        }

        // 构造对象
        public Drone(
            int no,
            double rpm,
            double pwm,
            double input,
            double volt,
            double temp,
            double mos,
            double cap,
            double motor,
            double brush_rpm,
            double brush_pwm,
            double status,
            string brush_status
        )
        {
            // The first nine arguments follow the ten-argument overload. After them come brush_rpm
            // and brush_pwm, then status, with brush_status last. Bale, Ppm and Output stay 0.
            No = no;
            Rpm = rpm;
            Pwm = pwm;
            Volt = volt;
            Input = input;
            Temperature = temp;
            Mos = mos;
            Cap = cap;
            MotorTemperature = motor;
            Status = status;
            // The brush values are assigned after Status, although brush_rpm and brush_pwm come
            // before status in the argument list. Since the setters are independent, this affects
            // only the order of the change events.
            BrushRpm = brush_rpm;
            BrushPwm = brush_pwm;
            // brush_status is stored as passed, so a null argument leaves BrushStatus null, as the
            // other constructors do.
            BrushStatus = brush_status;
        }

        // 构造对象
        public Drone(
            int no,
            double rpm,
            double pwm,
            double input,
            double volt,
            double esc_t,
            double motor_t,
            double x_as,
            double y_as,
            double z_as,
            double x_gs,
            double y_gs,
            double z_gs,
            double status
        )
        {
            // This overload fills EscTemperature rather than Temperature and sets no Mos, Cap or
            // brush values, so those keep their defaults.
            No = no;
            // As in the ten-argument overload, input precedes volt in the parameter list. Here
            // Input is also assigned before Volt.
            Rpm = rpm;
            Pwm = pwm;
            Input = input;
            Volt = volt;
            EscTemperature = esc_t;
            MotorTemperature = motor_t;
            X_AS = x_as;
            Y_AS = y_as;
            Z_AS = z_as;
            X_GS = x_gs;
            Y_GS = y_gs;
            Z_GS = z_gs;
            // Status is again the last numeric argument, so in this overload it is the fourteenth,
            // after the six axis values.
            Status = status;
        }

        // 属性值更改处理
        public event PropertyChangedEventHandler PropertyChanged;

        // 属性通知
        private void OnPropertyChanged(object Property)
        {
            // 通知
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(Property as string));
        }
    }
}
