/*
 * Lays out a session's details as one list whose header stacks the error banner, statistics,
 * status text, row errors and upload button above one cell per animal row. A view model flag shows
 * or hides each header part. The view model reloads each time the page appears. The toolbar gains
 * a movement page for the farm's country, which is read once when the page is built.
 */
using DataLink.CrossCutting;
using DataLink.Model;
using DataLink.Services;
using DataLink.UI.Pages.AnimalMovementIntegrations;
using DataLink.UI.ViewModels.AnimalMovementIntegrations;
using DataLink.UI.ViewModels.SessionList;
using DataLink.UI.Views;
using Xamarin.Forms;

namespace DataLink.UI.Pages.Sessions
{
    /// <summary>
    /// A session's details: statistics, upload state and errors above one cell per animal row;
    /// tapping a row opens its <see cref="AnimalPage"/>. The toolbar opens the movement page of the
    /// farm's country (NAIT for New Zealand, SNIG for Uruguay).
    /// </summary>
    public class SessionDetailsPage : ContentPage
    {
        readonly SessionDetailsViewModel _viewModel;

        public SessionDetailsPage(SessionDetailsViewModel viewModel)
        {
            App.LatestPageConstructor = GetType().Name;
            _viewModel = viewModel;
            BindingContext = viewModel;
            // The title is bound rather than set, so it follows the view model as it changes after
            // loading.
            SetBinding(TitleProperty, new Binding(nameof(SessionDetailsViewModel.Title)));

            var statistics = new AnimalStatisticsView();
            statistics.SetBinding(AnimalStatisticsView.AnimalStatisticsProperty, nameof(SessionDetailsViewModel.AnimalStatistics));

            var errorHeader = new ListViewErrorHeader();
            errorHeader.SetBinding(IsVisibleProperty, nameof(SessionDetailsViewModel.ShowGeneralError));
            errorHeader.SetBinding(ListViewErrorHeader.TextProperty, nameof(SessionDetailsViewModel.ErrorText));

            var status = new Label { FontSize = 16, Margin = new Thickness(20, 10, 20, 0) };
            status.SetBinding(IsVisibleProperty, nameof(SessionDetailsViewModel.ShowStatus));
            status.SetBinding(Label.TextProperty, nameof(SessionDetailsViewModel.StatusText));

            var rowErrors = new Label { FontSize = 14, TextColor = Color.Red, Margin = new Thickness(50, 0, 20, 0) };
            rowErrors.SetBinding(IsVisibleProperty, nameof(SessionDetailsViewModel.ShowRowErrors));
            rowErrors.SetBinding(Label.TextProperty, nameof(SessionDetailsViewModel.RowErrorText));

            var upload = new BlueButton { Title = Translations.Translations.UPLOAD, Margin = new Thickness(20, 10) };
            upload.SetBinding(IsVisibleProperty, nameof(SessionDetailsViewModel.ShowReUploadButton));
            upload.SetBinding(BlueButton.ClickedCommandProperty, nameof(SessionDetailsViewModel.UploadCommand));

            // The header belongs to the list, so it scrolls away with the rows instead of staying
            // fixed above them.
            var list = new ListView
            {
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None,
                ItemTemplate = new DataTemplate(typeof(SessionDetailsViewCell)),
                Header = new StackLayout { Spacing = 0, Children = { errorHeader, statistics, status, rowErrors, upload, new ListViewSeparator() } }
            };
            // Bound rather than assigned, so when the view model supplies a new Cells collection,
            // it replaces the rows.
            list.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(SessionDetailsViewModel.Cells));
            list.ItemTapped += async (s, e) =>
            {
                // Clearing the selection removes the row highlight, so the same row can be tapped
                // again after coming back.
                list.SelectedItem = null;
                if (e.Item is SessionDetailsCellViewModel cell)
                    await Navigation.PushAsync(new AnimalPage(cell));
            };
            Content = list;

            var appModel = BasicDependencyService.Get<IApplicationModelRetrieval>();
            // When the model or its state is missing, the id falls back to 0. The country is read
            // only here, so a later change of country shows in the toolbar only when the page is
            // built again.
            var country = (DataLinkCountries)(appModel?.GetApplicationState()?.CountryId ?? 0);
            if (country == DataLinkCountries.NZ)
                ToolbarItems.Add(new ToolbarItem("NAIT movement", null, async () =>
                {
                    // The tap does nothing until the view model holds a session. The movement page
                    // opens modally inside its own navigation page, which gives it a title bar and
                    // a page stack of its own.
                    if (_viewModel.SessionViewModel.Session != null)
                        await Navigation.PushModalAsync(new NavigationPage(new CreateNaitMovementPage(new CreateNaitMovementViewModel(_viewModel.SessionViewModel.Session, appModel))));
                }));
            if (country == DataLinkCountries.Uruguay)
                ToolbarItems.Add(new ToolbarItem(Translations.Translations.CreateSnigMovementPageTitle, null, async () =>
                {
                    if (_viewModel.SessionViewModel.Session != null)
                        await Navigation.PushModalAsync(new NavigationPage(new CreateSnigMovementPage(new ViewModels.CreateSnigMovementViewModel(_viewModel.SessionViewModel.Session))));
                }));
        }

        /// <summary>
        /// Runs on every appearance, including the return from an animal page or a movement page,
        /// so the statistics and errors are reloaded each time.
        /// </summary>
        protected override async void OnAppearing()
        {
            App.CurrentPageDetails = nameof(SessionDetailsPage);
            base.OnAppearing();
            await _viewModel.LoadAsync();
        }
    }
}
