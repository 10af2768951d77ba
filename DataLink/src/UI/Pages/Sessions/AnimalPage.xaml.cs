/*
 * Binds the page to an AnimalViewModel built from the given session cell view model, records the
 * page name in App's static properties, and clears each list selection right away.
 */
using DataLink.UI.ViewModels.SessionList;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.Sessions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AnimalPage : ContentPage
    {
        public AnimalPage(SessionDetailsCellViewModel sessionDetailsCellviewModel)
        {
            App.LatestPageConstructor = GetType().Name;

            BindingContext = new AnimalViewModel(sessionDetailsCellviewModel);

            InitializeComponent();

            // Deselect any item when going back to this page
            AnimalListView.ItemSelected += AnimalListView_ItemSelected;
        }

        /// <summary>
        /// Clearing the selection fires ItemSelected again with a null item; that call sets null
        /// once more, which changes nothing.
        /// </summary>
        private void AnimalListView_ItemSelected(object sender, SelectedItemChangedEventArgs e) => AnimalListView.SelectedItem = null;

        protected override void OnAppearing()
        {
            App.CurrentPageDetails = "AnimalPage";
            base.OnAppearing();
        }
    }
}
