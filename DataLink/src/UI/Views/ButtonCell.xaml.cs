/*
 * A list cell whose layout is built from compiled XAML and which exposes a bindable Text string.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Views 
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonCell : ViewCell
    {
        public ButtonCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered as "Text" with a null default, so Text reads null until it is set or bound.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(ButtonCell), null);
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
