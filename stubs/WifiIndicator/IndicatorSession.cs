// Stand-in for the XR5000/ID5000 indicator's stored sessions: part of the Wi-Fi indicator
// stand-in (stubs/WifiIndicator).
using System;
using System.Collections.Generic;

namespace WifiIndicator
{
    /// <summary>
    /// One weighing as the indicator recorded it: the animal's tags (either may be empty), its
    /// weight in kg and when it was weighed.
    /// </summary>
    public class WeighRecord
    {
        public string Eid { get; set; }
        public string Vid { get; set; }
        public decimal Weight { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// A session held by the indicator: its name and records in the order weighed.
    /// </summary>
    public class IndicatorSession
    {
        public string Name { get; set; }
        public List<WeighRecord> Records { get; set; } = new List<WeighRecord>();
    }
}
