/*
 * Draws a 30 by 30 red frame, rounded into a circle by a corner radius of half its size, holding a
 * bold white centred number set through Number.
 */
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// A red circle holding a number of errors (a session row with several failed rows).
    /// </summary>
    public class ErrorLabelView : ContentView
    {
        /// <summary>
        /// The label is written only from this callback; a default value raises no change, so the
        /// label starts as "0" to show the default of 0.
        /// </summary>
        public static readonly BindableProperty NumberProperty =
            BindableProperty.Create(nameof(Number), typeof(int), typeof(ErrorLabelView), 0, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) => ((ErrorLabelView)bindable)._label.Text = newValue.ToString());

        readonly Label _label;

        public int Number
        {
            get => (int)GetValue(NumberProperty);
            set => SetValue(NumberProperty, value);
        }

        public ErrorLabelView()
        {
            _label = new Label
            {
                Text = "0",
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            // Padding 0 lets the label's centring use the whole circle instead of a padded inner
            // area.
            Content = new Frame
            {
                BackgroundColor = Color.Red,
                CornerRadius = 15,
                HeightRequest = 30,
                WidthRequest = 30,
                Padding = 0,
                HasShadow = false,
                Content = _label
            };
        }
    }
}
