/*
 * Finds the session's numeric column whose readable name matches the translated weight header
 * name, ignoring case. It parses each row's weight with the invariant culture and skips rows
 * without a parseable value. It then passes the resulting list to the group or the single-animal
 * statistics extension, depending on the session kind.
 */
using System;
using System.Globalization;
using System.Linq;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Model;
using DataLink.Services.Extensions;

namespace DataLink.UI.ViewModels.SessionList
{
    /// <summary>
    /// Average, lightest and heaviest weight of a session, from its weight field; hidden when the
    /// session has no weights. A group session's figures are those of its groups as weighed.
    /// </summary>
    public class AnimalStatisticsViewModel
    {
        public AnimalStatisticsViewModel(Session session)
        {
            var weightHeader = session?.SessionData?.Headers?.FirstOrDefault(h => h.DataType == DataType.Numeric
                && string.Equals(h.UserReadableName, Translations.Translations.kWeightHeaderName, StringComparison.OrdinalIgnoreCase));
            // A row counts as its group animal count when one is found, otherwise as 1. For
            // example, a row holding "12.5" with no group count becomes weight 12.5 and count 1. A
            // null cell value fails TryParse, so that row is dropped.
            var details = weightHeader == null
                ? new System.Collections.Generic.List<AnimalRowDetails>()
                : session.SessionData.Rows.Where(row => row != null && row.ContainsKey(weightHeader)
                        && double.TryParse(row[weightHeader]?.DecimalStore, NumberStyles.Any, CultureInfo.InvariantCulture, out _))
                    .Select(row => new AnimalRowDetails
                    {
                        AnimalWeight = double.Parse(row[weightHeader].DecimalStore, NumberStyles.Any, CultureInfo.InvariantCulture),
                        AnimalCount = SessionExtensions.TryGetGroupAnimalCount(row, out int count) ? count : 1
                    }).ToList();

            var statistics = session.IsGroupAnimalSession()
                ? details.CalculateAnimalGroupWeightStatistics()
                : details.CalculateSingleAnimalWeightStatistics();
            // Visibility depends only on whether any row had a parseable weight. The three figures
            // are copied from the statistics either way.
            IsVisible = details.Any();
            WeightAverage = statistics.Average;
            WeightMin = statistics.Minimum;
            WeightMax = statistics.Maximum;
        }

        public bool IsVisible { get; }

        public string StatisticsAverageLabel => "Average";

        public string StatisticsLightestLabel => "Lightest";

        public string StatisticsHeaviestLabel => "Heaviest";

        public double WeightAverage { get; }

        public double WeightMin { get; }

        public double WeightMax { get; }
    }
}
