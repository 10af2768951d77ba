using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// The red error banner at the top of a list (a failed upload or transaction).
    /// </summary>
    public class ListViewErrorHeader : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ListViewErrorHeader), null, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((ListViewErrorHeader)bindable)._label.Text = (string)newValue);

        readonly Label _label;

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public ListViewErrorHeader()
        {
            _label = new Label { TextColor = Color.White, FontSize = 14, VerticalTextAlignment = TextAlignment.Center };
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.FromHex("#D0021B"),
                Padding = new Thickness(20, 10),
                Children = { new Image { Source = "warning_icon_grey.png", HeightRequest = 20 }, _label }
            };
        }
    }
}
