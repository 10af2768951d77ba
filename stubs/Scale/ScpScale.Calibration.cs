// Stand-in for a load-bar indicator's (S2/S3) units and span calibration: part of the scale stand-in
// (stubs/Scale). The indicator's reading is the load corrected by the zero and span it was calibrated with.
using System;
using System.Globalization;

namespace Scale.StandIn
{
    public partial class ScpScale
    {
        /// <summary>
        /// Adds the load-bar indicator's settings: weight units ("SPWU" on the S2, "MSWU" on the S3;
        /// 0 = kg, 1 = lb), the calibration's resolution code ("SCRC") and capacity ("SCC2").
        /// </summary>
        public ScpScale()
        {
            Settings["SPWU"] = "0";
            Settings["MSWU"] = "0";
            Settings["SCRC"] = "9";
            Settings["SCC2"] = "1000";
        }

        /// <summary>Load read with nothing on the platform at the last zero calibration.</summary>
        public decimal ZeroOffset { get; private set; }

        /// <summary>Weight per unit of load, set by the last span calibration (1 when uncalibrated).</summary>
        public decimal SpanFactor { get; private set; } = 1m;

        /// <summary>True between "SCPREPARE" and "SCEXIT".</summary>
        public bool IsCalibrating { get; private set; }

        bool _zeroed;

        /// <summary>The weight RW reports: the load less the zero, times the span.</summary>
        public decimal Reading => Math.Round((Weight - ZeroOffset) * SpanFactor, 3);

        /// <summary>
        /// The calibration commands: SCCLEAR (back to factory calibration), SCPREPARE (enter
        /// calibration), SCZERO (take the empty platform as zero), SCTEST (the load now on the
        /// platform is the test weight "SSTW"), SCEXIT (leave calibration). SCZERO and SCTEST
        /// answer with content ("1" when done), the others with an acknowledgement.
        /// </summary>
        bool TryCalibrationCommand(string c, out string reply)
        {
            reply = null;
            switch (c)
            {
                case "SCCLEAR":
                    ZeroOffset = 0m;
                    SpanFactor = 1m;
                    _zeroed = false;
                    Settings["SCMD"] = "0";
                    return true;
                case "SCPREPARE":
                    IsCalibrating = true;
                    _zeroed = false;
                    return true;
                case "SCZERO":
                    if (!IsCalibrating) throw new ScpError(OutOfRange);
                    ZeroOffset = Weight;
                    _zeroed = true;
                    reply = "1";
                    return true;
                case "SCTEST":
                    var testWeight = decimal.Parse(Settings["SSTW"], NumberStyles.Float, CultureInfo.InvariantCulture);
                    if (!IsCalibrating || !_zeroed || Weight <= ZeroOffset || testWeight <= 0) throw new ScpError(OutOfRange);
                    SpanFactor = testWeight / (Weight - ZeroOffset);
                    Settings["SCMD"] = "1";
                    reply = "1";
                    return true;
                case "SCEXIT":
                    IsCalibrating = false;
                    return true;
            }
            return false;
        }
    }
}
