using System.Collections.Generic;
using DataLink.Hardware.Scales.DataModel;

namespace DataLink.UI.ViewModels.SessionList
{
    /// <summary>
    /// The animal page: every field of one session row, and its upload errors.
    /// </summary>
    public class AnimalViewModel
    {
        public AnimalViewModel(SessionDetailsCellViewModel cell)
        {
            Row = cell.Row;
            HasErrors = cell.HasErrors;
            ErrorText = cell.ErrorText;
        }

        public List<KeyValuePair<Header, string>> Row { get; }

        public bool HasErrors { get; }

        public string ErrorText { get; }
    }
}
