/*
 * Reads session data to count animals, detect group-weighed sessions and match the recording
 * device, and summarises row weights into average, minimum and maximum. Rows come through
 * GetSessionRows, which drops null rows and yields nothing when the session, its data or its rows
 * are missing. A row's group count is the value of field C0 parsed as an integer. For totals it is
 * used only when the device model starts with S2 or S3, ignoring case.
 */
using System.Collections.Generic;
using System.Linq;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Model;

namespace DataLink.Services.Extensions
{
    public static class SessionExtensions
    {
        public static int GetTotalAnimalCount(this Session session)
        {
            var totalAnimalCount = 0;

            if (session?.SessionData == null) return totalAnimalCount;

            var sessionRows = GetSessionRows(session);

            // For any other device, each non-null row counts as one animal.
            if (!IsGroupCountCapableSessionDevice(session)) return sessionRows.Count();

            foreach (var rowData in sessionRows)
            {
                var hasGroupCount = TryGetGroupAnimalCount(rowData, out int rowAnimalCount);
                // A row with a missing or unparsable count adds one animal. For example, counts
                // "5", missing and "2" total 5 + 1 + 2 = 8.
                totalAnimalCount += hasGroupCount ? rowAnimalCount : 1;
            }

            return totalAnimalCount;
        }

        public static bool TryGetGroupAnimalCount(Dictionary<Header, ValueType> rowData, out int animalCount)
            => int.TryParse(GetRowAnimalCount(rowData).Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out animalCount);

        private static bool IsGroupCountCapableSessionDevice(Session session)
            => session?.Meta?.DeviceModel?.ToLower().StartsWith("S2".ToLower()) == true ||
                session?.Meta?.DeviceModel?.ToLower().StartsWith("S3".ToLower()) == true;

        public static bool IsGroupAnimalSession(this Session session)
        {
            if (session?.SessionData == null) return false;

            var sessionRows = GetSessionRows(session);

            // Returns true as soon as one row has a parsed count above zero, whatever the device.
            return sessionRows.Any(row => TryGetGroupAnimalCount(row, out int animalCount) && animalCount > 0);
        }

        private static KeyValuePair<string, string> GetRowAnimalCount(Dictionary<Header, ValueType> rowData)
            => rowData?.Select(s => new KeyValuePair<string, string>(s.Key.FieldId, s.Value.DecimalStore)).FirstOrDefault(item => item.Key == "C0") ?? new KeyValuePair<string, string>(string.Empty, string.Empty);


        private static IEnumerable<Dictionary<Header, ValueType>> GetSessionRows(Session session)
        {
            return session?.SessionData?.Rows?.Where(row => row != null) ?? new Dictionary<Header, ValueType>[0];
        }

        /// <summary>
        /// Compares ignoring case; when the recorded model and the argument are both null, the
        /// result is true.
        /// </summary>
        public static bool WasRecordedUsing(this Session session, string deviceModel) => session?.Meta?.DeviceModel?.ToLowerInvariant() == deviceModel?.ToLowerInvariant();

        public static SessionWeightStatistics CalculateAnimalGroupWeightStatistics(this List<AnimalRowDetails> weightDetails)
        {
            if (weightDetails?.Any() != true) return new SessionWeightStatistics();

            var averageWeights = weightDetails.Select(details => details.AnimalWeight).ToList();
            return new SessionWeightStatistics
            {
                Average = averageWeights.Average(),
                Minimum = averageWeights.Min(),
                Maximum = averageWeights.Max(),
            };
        }

        public static SessionWeightStatistics CalculateSingleAnimalWeightStatistics(this List<AnimalRowDetails> weightDetails)
        {
            if (weightDetails?.Any() != true) return new SessionWeightStatistics();

            // Per-animal weights come only from rows with a positive count. For example, rows
            // (count 2, weight 100) and (count 1, weight 40) give 50 and 40.
            var individualWeights = weightDetails?.Where(detail => detail.AnimalCount > 0).Select(details => details.AnimalWeight / details.AnimalCount)?.ToList();

            var totalWeight = weightDetails.Sum(detail => detail.AnimalWeight);
            var totalIndividuals = weightDetails.Sum(detail => detail.AnimalCount);
            // The average is total weight over total animals, so the example gives 140 / 3 ≈
            // 46.67, not the mean of 50 and 40.
            var average = totalIndividuals > 0 ? totalWeight / totalIndividuals : 0.0D;

            var minimum = individualWeights.Any() ? individualWeights.Min() : 0.0D;
            var maximum = individualWeights.Any() ? individualWeights.Max() : 0.0D;

            return new SessionWeightStatistics
            {
                Average = average,
                Minimum = minimum,
                Maximum = maximum,
            };
        }
    }
}
