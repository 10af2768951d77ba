using System.Collections.Generic;
using System.Linq;
using DataLink.Hardware.Scales.DataModel;
using ValueType = DataLink.Hardware.Scales.DataModel.ValueType;

namespace DataLink.UI.ViewModels.SessionList
{
    /// <summary>
    /// One animal row of a session: its first four fields (id fields first) for the list cell, all
    /// its fields for the animal page, and the upload errors the livestock service gave for it.
    /// </summary>
    public class SessionDetailsCellViewModel
    {
        public SessionDetailsCellViewModel(int rowNumber, List<Header> headers, Dictionary<Header, ValueType> row, IEnumerable<string> errors)
        {
            RowNumber = rowNumber;
            Row = headers.OrderByDescending(h => h.IsId)
                .Select(h => new KeyValuePair<Header, string>(h, row.TryGetValue(h, out var value) ? value?.ToHumanReadableString() : null))
                .ToList();
            var errorList = errors?.ToList() ?? new List<string>();
            HasErrors = errorList.Any();
            ErrorText = string.Join("\n", errorList);
        }

        /// <summary>
        /// The row's number in the session, counted from 1 as the livestock service counts it.
        /// </summary>
        public int RowNumber { get; }

        public List<KeyValuePair<Header, string>> Row { get; }

        public bool HasErrors { get; }

        public string ErrorText { get; }

        public bool HasFirstRow => Row.Count > 0;
        public string FirstRowHeader => HasFirstRow ? Row[0].Key.UserReadableName : null;
        public string FirstRowValue => HasFirstRow ? Row[0].Value : null;

        public bool HasSecondRow => Row.Count > 1;
        public string SecondRowHeader => HasSecondRow ? Row[1].Key.UserReadableName : null;
        public string SecondRowValue => HasSecondRow ? Row[1].Value : null;

        public bool HasThirdRow => Row.Count > 2;
        public string ThirdRowHeader => HasThirdRow ? Row[2].Key.UserReadableName : null;
        public string ThirdRowValue => HasThirdRow ? Row[2].Value : null;

        public bool HasFourthRow => Row.Count > 3;
        public string FourthRowHeader => HasFourthRow ? Row[3].Key.UserReadableName : null;
        public string FourthRowValue => HasFourthRow ? Row[3].Value : null;
    }
}
