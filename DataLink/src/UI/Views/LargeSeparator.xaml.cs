/*
 * A BoxView subclass whose properties come from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LargeSeparator : BoxView
    {
        public LargeSeparator()
        {
            // Applies the properties set in the XAML.
            InitializeComponent();
        }
    }
}
