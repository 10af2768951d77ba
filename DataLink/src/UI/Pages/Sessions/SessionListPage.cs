/*
 * Shows every session the view model loads, reloading them each time the tab appears, and opens a
 * tapped session's details page.
 */
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.SessionList;
using DataLink.UI.Views;
using Xamarin.Forms;

namespace DataLink.UI.Pages.Sessions
{
    /// <summary>
    /// The sessions tab: every stored session with its upload progress; tapping one opens its
    /// <see cref="SessionDetailsPage"/>.
    /// </summary>
    public class SessionListPage : ContentPage
    {
        readonly SessionListViewModel _viewModel;

        public SessionListPage()
        {
            App.LatestPageConstructor = GetType().Name;
            Title = "Sessions";
            // Built once with the cloud services and kept for the life of this page, so the same
            // instance reloads on each appearance.
            _viewModel = new SessionListViewModel(BasicDependencyService.Get<ICloudSynchroniser>(), BasicDependencyService.Get<IMiHubLivestockService>());
            BindingContext = _viewModel;

            var list = new ListView
            {
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None,
                ItemTemplate = new DataTemplate(typeof(SessionListViewCell))
            };
            list.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(SessionListViewModel.Sessions));
            list.ItemTapped += async (s, e) =>
            {
                list.SelectedItem = null;
                // The tapped session view model is passed on as it is, so the details page works
                // on the same object as this row.
                if (e.Item is SessionViewModel session)
                    await Navigation.PushAsync(new SessionDetailsPage(new SessionDetailsViewModel(session)));
            };
            Content = list;
        }

        protected override async void OnAppearing()
        {
            App.CurrentPageDetails = nameof(SessionListPage);
            base.OnAppearing();
            // Reloading on every appearance means a session uploaded from its details page shows
            // its new state when the user comes back.
            await _viewModel.LoadAsync();
        }
    }
}
