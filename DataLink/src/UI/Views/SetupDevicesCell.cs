/*
 * Builds a list row whose picture and bold name follow the cell's own IconSource and DeviceName
 * properties, and forwards a tap on the row to a bound command. The child views never need setting
 * directly, because their bindings take the cell itself as source.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// One scale model on the setup page: its picture, its name and a chevron. Tapping the row
    /// runs ClickedCommand with the model name (DeviceName) as parameter.
    /// </summary>
    public class SetupDevicesCell : ViewCell
    {
        public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create(nameof(ClickedCommand), typeof(ICommand), typeof(SetupDevicesCell), null);
        public ICommand ClickedCommand
        {
            get { return (ICommand)GetValue(ClickedCommandProperty); }
            set { SetValue(ClickedCommandProperty, value); }
        }

        public static readonly BindableProperty DeviceNameProperty = BindableProperty.Create(nameof(DeviceName), typeof(string), typeof(SetupDevicesCell), null);
        public string DeviceName
        {
            get { return (string)GetValue(DeviceNameProperty); }
            set { SetValue(DeviceNameProperty, value); }
        }

        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(SetupDevicesCell), null);
        public ImageSource IconSource
        {
            get { return (ImageSource)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        public SetupDevicesCell()
        {
            var icon = new Image { WidthRequest = 60, HeightRequest = 60, VerticalOptions = LayoutOptions.Center };
            // The binding source is the cell, not its BindingContext, so whatever reaches
            // IconSource, whether set in code or bound from outside, shows in the image.
            icon.SetBinding(Image.SourceProperty, new Binding(nameof(IconSource), source: this));
            // FillAndExpand gives the name the width left over by the 60-wide icon and the 50-wide
            // chevron, which keeps the chevron at the right edge.
            var name = new Label { FontAttributes = FontAttributes.Bold, FontSize = 18, TextColor = Color.FromHex("#221F73"), HorizontalOptions = LayoutOptions.FillAndExpand, VerticalTextAlignment = TextAlignment.Center };
            name.SetBinding(Label.TextProperty, new Binding(nameof(DeviceName), source: this));
            var chevron = new Image { Source = "chevron.png", WidthRequest = 50, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.CenterAndExpand };

            View = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(10, 10, 20, 10), Children = { icon, name, chevron } },
                    new ListViewSeparator()
                }
            };
        }

        protected override void OnTapped()
        {
            base.OnTapped();
            // Comparing with true covers a null command: the nullable result is then null and
            // nothing runs. The same DeviceName is passed to both CanExecute and Execute.
            if (ClickedCommand?.CanExecute(DeviceName) == true)
                ClickedCommand.Execute(DeviceName);
        }
    }
}
