/*
 * Holds one record pairing two identifier strings, Eid and Vid, with a numeric weight.
 */
using System;
namespace DataLink.Hardware.Scales.ModernScpDevices
{
    public class WeightRecord
    {
        public string Eid { get; set; }
        public string Vid { get; set; }
        public Double Weight { get; set; }
    }
}
