/*
 * Backs a single-choice popup list, turning a dictionary of id and text options into one cell
 * each. The chosen id is read back by finding the first flagged cell, and SetSelected flags only
 * the matching cell while clearing the rest.
 */
using System.Collections.Generic;
using System.Linq;
using DataLink.UI.Helpers;

using Translations = DataLink.UI.Translations.Translations;

namespace DataLink.UI.Views
{
    public class PopupPageViewModel : ObservableObject
    {
        public string Title { get; private set; }
        /// <summary>
        /// Null when no cell is flagged, such as before any SetSelected call or after one with an
        /// id not among the options.
        /// </summary>
        public int? Selected { get => Cells.FirstOrDefault(a => a.Selected)?.Id; }
        public List<PopupPageViewCellModel> Cells = new List<PopupPageViewCellModel>();
        /// <summary>
        /// Replaced only when the constructor receives a non-null okText.
        /// </summary>
        public string OKtext { get; set; } = Translations.Translations.OK;

        public PopupPageViewModel(Dictionary<int, string> options, string title, string okText = null)
        {
            Title = title;
            foreach (var option in options)
            {
                Cells.Add(new PopupPageViewCellModel { Id = option.Key, Text = option.Value });
            }
            if (okText != null)
            {
                OKtext = okText;
            }
            OnPropertyChanged(nameof(Cells));
        }

        public void SetSelected(int selected)
        {
            foreach (var cell in Cells)
            {
                // Ids come from dictionary keys, so they are unique; SetSelected(3) flags just the
                // cell with Id 3.
                cell.Selected = cell.Id == selected;
            }
            OnPropertyChanged(nameof(Cells));
        }

    }
    public class PopupPageViewCellModel : ObservableObject
    {
        public int Id { get; set; }
        public string Text { get; set; }
        bool selected = false;
        public bool Selected
        {
            get => selected;
            set
            {
                selected = value;
                OnPropertyChanged(nameof(Selected));
                // NotSelected is derived from selected, so it needs its own notice to refresh
                // bindings.
                OnPropertyChanged(nameof(NotSelected));
            }
        }

        public bool NotSelected => !selected;
    }
}
