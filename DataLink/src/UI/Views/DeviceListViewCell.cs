/*
 * Builds a list row in code and binds each part to the DeviceListCellViewModel passed in: picture,
 * bold name, number and action text, plus a BlueButton whose title, spinner, command and enabled
 * state all come from the view model. The row is a horizontal stack placed above a separator line.
 */
using DataLink.UI.ViewModels;
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    /// <summary>
    /// One scale found by a scan: picture, name and number, the download/upload progress text and
    /// a button (Connect, Sessions or Weigh) that runs the row's OnClickCommand.
    /// </summary>
    public class DeviceListViewCell : ViewCell
    {
        public DeviceListViewCell(DeviceListCellViewModel viewModel)
        {
            // Set first so each binding below resolves against this view model; bindings name
            // their properties with nameof, so a renamed view model property breaks the build
            // instead of leaving an empty binding.
            BindingContext = viewModel;

            var image = new Image { WidthRequest = 60, HeightRequest = 60, VerticalOptions = LayoutOptions.Center };
            image.SetBinding(Image.SourceProperty, nameof(DeviceListCellViewModel.DeviceImageSource));

            var name = new Label { FontAttributes = FontAttributes.Bold, FontSize = 18, TextColor = Color.FromHex("#221F73") };
            name.SetBinding(Label.TextProperty, nameof(DeviceListCellViewModel.DeviceNameOnly));
            var number = new Label { FontSize = 14, TextColor = Color.FromHex("#221F73") };
            number.SetBinding(Label.TextProperty, nameof(DeviceListCellViewModel.DeviceNumber));
            var action = new Label { FontSize = 14, TextColor = Color.Gray };
            action.SetBinding(Label.TextProperty, nameof(DeviceListCellViewModel.ActionText));

            // A fixed width of 110 gives every row's button the same size whatever its title, so
            // the button column lines up from row to row.
            var button = new BlueButton { WidthRequest = 110, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
            button.SetBinding(BlueButton.TitleProperty, nameof(DeviceListCellViewModel.ButtonActionText));
            button.SetBinding(BlueButton.ShowsSpinnerProperty, nameof(DeviceListCellViewModel.ShowsSpinner));
            button.SetBinding(BlueButton.ClickedCommandProperty, nameof(DeviceListCellViewModel.OnClickCommand));
            button.SetBinding(VisualElement.IsEnabledProperty, nameof(DeviceListCellViewModel.ButtonEnabled));

            View = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    new StackLayout
                    {
                        // The middle text column fills and expands into the space between the
                        // 60-wide image and the button, and the right padding of 20 keeps the
                        // button off the screen edge.
                        Orientation = StackOrientation.Horizontal,
                        Padding = new Thickness(10, 10, 20, 10),
                        Children =
                        {
                            image,
                            new StackLayout { Spacing = 2, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Center, Children = { name, number, action } },
                            button
                        }
                    },
                    new ListViewSeparator()
                }
            };
        }
    }
}
