/*
 * A Xamarin.Forms list cell whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransactionCell : Xamarin.Forms.ViewCell
    {
        public TransactionCell()
        {
            // Builds the cell's XAML-declared content.
            InitializeComponent();
        }
    }
}
