/*
 * Holds one row of Ble link telemetry as a bindable object. Each public property has a private
 * backing field, and its setter stores the value and then raises PropertyChanged with the
 * property's nameof name, so a bound view refreshes on each assignment. Both constructors assign
 * through the setters rather than the fields. While a constructor runs, no handler can be attached
 * yet, so the null-conditional invoke sends nothing. No setter checks or converts its input; only
 * IsZeroTime has a narrower type, a byte.
 */
using System.ComponentModel;
using System.Runtime.InteropServices.WindowsRuntime;

namespace DataLink
{
    /// <summary>
    /// Telemetry row for the Ble link. As in Drone, each setter raises PropertyChanged on every
    /// assignment, whether or not the value changed.
    /// </summary>
    public class BleData : INotifyPropertyChanged
    {
        // 基本参数
        private int _no;
        /// <summary>
        /// ThPositive is an int while ThInput and ThOutput are doubles, so a fractional throttle
        /// value has to be converted by the caller before it can be stored here.
        /// </summary>
        private int _thPositive;
        private double _thInput;
        private double _thOutput;
        /// <summary>
        /// _status is the only reference-typed field. It holds null only when the second
        /// constructor or a caller assigns null.
        /// </summary>
        private string _status;
        private double _rpm;
        private double _volt;
        private double _current;
        private double _escTemperature;
        private double _becTemperature;
        private double _motorTemperature;
        private double _becCurrent;
        private double _becVolt;
        /// <summary>
        /// Backing field of IsZeroTime. Because it is a byte, the second constructor has to narrow
        /// its int argument.
        /// </summary>
        private byte _isZeroItme;

        /// <summary>
        /// No is not range-checked, so duplicate or negative row numbers are stored as given.
        /// </summary>
        public int No
        {
            get { return _no; }
            set
            {
                _no = value;
                // nameof keeps the event's property name in step with the property if it is
                // renamed, so bindings keep matching.
                OnPropertyChanged(nameof(No));
            }
        }

        public int ThPositive
        {
            get { return _thPositive; }
            set
            {
                _thPositive = value;
                OnPropertyChanged(nameof(ThPositive));
            }
        }

        public double ThInput
        {
            get { return _thInput; }
            set
            {
                _thInput = value;
                OnPropertyChanged(nameof(ThInput));
            }
        }

        public double ThOutput
        {
            get { return _thOutput; }
            set
            {
                _thOutput = value;
                OnPropertyChanged(nameof(ThOutput));
            }
        }

        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        /// <summary>
        /// Like every double here, Rpm takes negative, infinite or NaN values unchanged and passes
        /// them on to listeners.
        /// </summary>
        public double Rpm
        {
            get { return _rpm; }
            set
            {
                _rpm = value;
                OnPropertyChanged(nameof(Rpm));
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

        public double Current
        {
            get { return _current; }
            set
            {
                _current = value;
                OnPropertyChanged(nameof(Current));
            }
        }
        
        public double EscTemperature
        {
            get { return _escTemperature; }
            set
            {
                _escTemperature = value;
                OnPropertyChanged(nameof(EscTemperature));
            }
        }

        public double BecTemperature
        {
            get { return _becTemperature; }
            set
            {
                _becTemperature = value;
                OnPropertyChanged(nameof(BecTemperature));
            }
        }

        public double MotorTemperature
        {
            get { return _motorTemperature; }
            set
            {
                _motorTemperature = value;
                OnPropertyChanged(nameof(MotorTemperature));
            }
        }

        public double BecCurrent
        {
            get { return _becCurrent; }
            set
            {
                _becCurrent = value;
                OnPropertyChanged(nameof(BecCurrent));
            }
        }

        public double BecVolt
        {
            get { return _becVolt; }
            set
            {
                _becVolt = value;
                OnPropertyChanged(nameof(BecVolt));
            }
        }


        /// <summary>
        /// Stored as a byte, so only 0 to 255 fit.
        /// </summary>
        public byte IsZeroTime
        {
            get { return _isZeroItme; }
            set
            {
                _isZeroItme = value;
                OnPropertyChanged(nameof(IsZeroTime));
            }
        }


        // 构造函数
        public BleData()
        {
            // Every property is set here. Status starts as an empty string rather than null, so
            // readers of a default row need no null check.
            No = 0;
            ThPositive = 0;
            ThInput = 0;
            ThOutput = 0;
            Status = "";
            Rpm = 0;
            Volt = 0;
            Current = 0;
            EscTemperature = 0;
            BecTemperature = 0;
            MotorTemperature = 0;
            BecCurrent = 0;
            BecVolt = 0;
            // The literal 0 needs no cast: a constant int within byte range converts to byte
            // implicitly.
            IsZeroTime = 0;
        }

        // 构造函数
        public BleData(
            int no,
            int thPositive,
            double thInput,
            double thOutput,
            string status,
            double rpm,
            double volt,
            double current,
            double escT,
            double becT,
            double motorT,
            double becCurrent,
            double becVolt,
            int isZeroTime
        )
        {
            // Status is stored as passed and may be null, unlike in the parameterless constructor.
            No = no;
            // Parameters are assigned in declaration order, one setter each, so one
            // PropertyChanged call is made per property.
            ThPositive = thPositive;
            ThInput = thInput;
            ThOutput = thOutput;
            Status = status;
            Rpm = rpm;
            Volt = volt;
            Current = current;
            // escT, becT and motorT feed EscTemperature, BecTemperature and MotorTemperature in
            // that order. All three are doubles, so callers that swap them still compile and store
            // the values under the wrong names.
            EscTemperature = escT;
            BecTemperature = becT;
            MotorTemperature = motorT;
            BecCurrent = becCurrent;
            BecVolt = becVolt;
            // The int is narrowed to a byte. In an unchecked context, values outside 0 to 255
            // wrap: 256 becomes 0, 300 becomes 44, and -1 becomes 255.
            IsZeroTime = (byte)isZeroTime;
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
