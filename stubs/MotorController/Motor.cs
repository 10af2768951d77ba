// Stand-in for the motor-controller link device: the state of one motor and its controller (ESC).
// Everything the device reports is computed here from the throttle it is given and the time that
// has passed, so the values change the way a real drive would: rpm follows the output duty with a
// lag, currents follow rpm, the battery sags under load and the temperatures rise with the losses.
using System;

namespace MotorController
{
    /// <summary>
    /// One channel: throttle in, duty out, rpm, currents, voltage and temperatures.
    /// </summary>
    public class Motor
    {
        /// <summary>Poles of the motor (enter 14 poles, ratio 1 in the tool's motor dialog).</summary>
        public const int Poles = 14;
        private const double MaxRpm = 4500;          // rpm at full duty on a full pack (large propeller)
        private const double FullPackVolt = 50.4;    // 12S
        private const double PackResistance = 0.05;  // ohm
        private const double PackCapacityAh = 16;
        private const double Ambient = 25;

        public Motor(int channel)
        {
            Channel = channel;
            Volt = FullPackVolt;
            MosTemp = CapTemp = MotorTemp = Ambient;
        }

        public int Channel { get; }
        /// <summary>Throttle the controller receives, 0..1.</summary>
        public double ThrottleIn { get; set; }
        /// <summary>Duty the controller drives, 0..1; follows ThrottleIn with a slew limit.</summary>
        public double Duty { get; private set; }
        public double Rpm { get; private set; }
        public double Volt { get; private set; }
        public double InputCurrent { get; private set; }
        public double OutputCurrent { get; private set; }
        public double MosTemp { get; private set; }
        public double CapTemp { get; private set; }
        public double MotorTemp { get; private set; }
        public double UsedAh { get; private set; }

        /// <summary>Bit 0: over temperature; bit 1: low voltage; bit 2: running.</summary>
        public int Status
        {
            get
            {
                int s = 0;
                if (MosTemp > 90) s |= 1;
                if (Volt < 42) s |= 2;
                if (Rpm > 50) s |= 4;
                return s;
            }
        }

        /// <summary>rpm × poles: the raw speed unit the pages divide by the pole count and gear ratio.</summary>
        public double PoleRpm => Rpm * Poles;

        /// <summary>Advances the model by dt seconds.</summary>
        public void Step(double dt)
        {
            double target = Math.Max(0, Math.Min(1, ThrottleIn));
            double slew = 2.0 * dt;
            Duty += Math.Max(-slew, Math.Min(slew, target - Duty));
            // rpm follows duty × available voltage with a 0.3 s lag
            double rpmTarget = Duty * MaxRpm * Volt / FullPackVolt;
            Rpm += (rpmTarget - Rpm) * Math.Min(1, dt / 0.3);
            // propeller load: phase current grows with rpm², the battery sees it through the duty
            double k = Rpm / 1000;
            OutputCurrent = 2.5 * k * k;
            InputCurrent = OutputCurrent * Duty + (Rpm > 1 ? 0.2 : 0.05);
            UsedAh += InputCurrent * dt / 3600;
            double openCircuit = FullPackVolt - 8.4 * Math.Min(1, UsedAh / PackCapacityAh);
            Volt = openCircuit - InputCurrent * PackResistance;
            // heating from losses, cooling towards ambient (faster when the propeller turns)
            double cooling = 1.0 / 40 + Rpm / MaxRpm / 20;
            MosTemp += (0.0015 * OutputCurrent * OutputCurrent - (MosTemp - Ambient) * cooling) * dt;
            CapTemp += (0.02 * InputCurrent - (CapTemp - Ambient) * cooling) * dt;
            MotorTemp += (0.0018 * OutputCurrent * OutputCurrent - (MotorTemp - Ambient) * cooling) * dt;
        }
    }
}
