/*
 * A BoxView whose appearance is defined in its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListViewSeparator : BoxView
    {
        public ListViewSeparator()
        {
            // Applies the properties set in the XAML markup.
            InitializeComponent();
        }
    }
}
