using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionDetailsViewCell : ViewCell
    {
        public ObservableCollection<string> Items { get; set; }

        private void SafelyUpdateSize()
        {
            // Any exception is swallowed, so a failed remeasure just leaves the old size.
            try
            {
                // Skip the remeasure until the cell has three levels of parents; until then the
                // cell keeps its current size.
                if (Parent?.Parent?.Parent != null)
                {
                    ForceUpdateSize();
                }
            }
            catch (Exception)
            {
                // Attempting to access the width of the listview causes problems because it's sometimes
                // a '-1' value which it then thinks is a remeasure request, so we just try-catch it.
            }
        }

        public SessionDetailsViewCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
    }
}
