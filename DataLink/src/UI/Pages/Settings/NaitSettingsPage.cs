/*
 * Builds a NAIT login form with a username, a list of location numbers and a password, bound
 * two-way to a view model that checks and saves them. The view model reports through two callbacks
 * set here: alerts with an OK button, and, once saving finishes, a pop back to whichever page
 * pushed this one. Save is enabled only while the form is valid and shows a spinner during a
 * request. Sign out shows only when signed in.
 */
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.UI.Converters;
using DataLink.UI.ViewModels.Settings;
using DataLink.UI.Views;
using Xamarin.Forms;

namespace DataLink.UI.Pages.Settings
{
    /// <summary>
    /// The NAIT login and location numbers. Opened from a NAIT movement when they are missing (it
    /// goes back there once NAIT accepted the login) or from the settings.
    /// </summary>
    public class NaitSettingsPage : ContentPage
    {
        private readonly NaitSettingsViewModel _viewModel;

        public NaitSettingsPage(ApplicationModel applicationModel)
        {
            App.LatestPageConstructor = GetType().Name;
            Title = "NAIT settings";

            BindingContext = _viewModel = new NaitSettingsViewModel(applicationModel, BasicDependencyService.Get<IMiHubLivestockService>());
            // These callbacks are assigned after the view model is built, so only calls it makes
            // after construction reach them.
            _viewModel.Alert = (title, message) => DisplayAlert(title, message, Translations.Translations.OK);
            _viewModel.Saved = () => Navigation.PopAsync();

            // The entries are built from last to first because each one's NextElement must already
            // exist; focus moves from the username to the numbers, then to the password.
            var password = new FormEntryView { Label = Translations.Translations.NlisSettingsPagePassword, IsPassword = true, Placeholder = Translations.Translations.NaitSettingsRequired };
            password.SetBinding(FormEntryView.TextProperty, nameof(NaitSettingsViewModel.NaitPassword), BindingMode.TwoWay);
            // The numbers list takes its rows and its add and remove commands from the view model,
            // with a numeric keyboard on each row.
            var numbers = new FormEntryViewList { Keyboard = Keyboard.Numeric, EntryHeightRequest = 60, NextElement = password };
            numbers.SetBinding(FormEntryViewList.ItemSourceProperty, nameof(NaitSettingsViewModel.NaitNumbers));
            numbers.SetBinding(FormEntryViewList.AddItemCommandProperty, nameof(NaitSettingsViewModel.AddNaitNumberCommand));
            numbers.SetBinding(FormEntryViewList.RemoveItemCommandProperty, nameof(NaitSettingsViewModel.RemoveNaitNumberCommand));
            var username = new FormEntryView { Label = Translations.Translations.NlisSettingsPageUsername, Placeholder = Translations.Translations.NaitSettingsRequired, NextElement = numbers };
            // The two-way username binding passes through TrimStringConverter between the entry
            // and the view model.
            username.SetBinding(FormEntryView.TextProperty, nameof(NaitSettingsViewModel.NaitUsername), BindingMode.TwoWay, new TrimStringConverter());

            var save = new BlueButton { Title = Translations.Translations.NlisSettingsPageSave };
            save.SetBinding(BlueButton.ClickedCommandProperty, nameof(NaitSettingsViewModel.SaveCommand));
            save.SetBinding(IsEnabledProperty, nameof(NaitSettingsViewModel.IsFormValid));
            save.SetBinding(BlueButton.ShowsSpinnerProperty, nameof(NaitSettingsViewModel.RequestInProgress));
            var signOut = new BlueButton { Title = Translations.Translations.NlisSettingsPageSignOut };
            signOut.SetBinding(BlueButton.ClickedCommandProperty, nameof(NaitSettingsViewModel.SignOutCommand));
            signOut.SetBinding(IsVisibleProperty, nameof(NaitSettingsViewModel.IsSignedIn));

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(10, 20),
                    Children = { username, new ListViewSeparator(), numbers, new ListViewSeparator(), password, new ListViewSeparator(), save, signOut }
                }
            };
        }

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = nameof(NaitSettingsPage);
            base.OnAppearing();
        }
    }
}
