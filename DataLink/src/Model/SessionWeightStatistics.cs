/*
 * Holds average, minimum and maximum weight; all are zero when unset.
 */
namespace DataLink.Model
{
    public class SessionWeightStatistics
    {
        public double Average { get; set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }
    }
}
