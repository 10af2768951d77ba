/*
 * Holds one radio option's checked state, label text and change command for binding, with every
 * setter passing through the inherited SetProperty helper.
 */
using DataLink.UI.Helpers;

namespace DataLink.UI.Views
{
    public class RadioButtonGroupModel : ObservableObject
    {
        private bool _isChecked;
        public bool IsChecked
        {
            get => _isChecked; set => SetProperty(ref _isChecked, value);
        }

        private string _text;
        public string Text
        {
            get => _text; set => SetProperty(ref _text, value);
        }

        private System.Windows.Input.ICommand _changedCommand;
        public System.Windows.Input.ICommand ChangedCommand
        {
            get => _changedCommand; set => SetProperty(ref _changedCommand, value);
        }
    }
}
