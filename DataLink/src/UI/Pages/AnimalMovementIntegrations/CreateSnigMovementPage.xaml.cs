/*
 * Modal page that binds to the given view model, lets it close the page through its completion
 * action, copies the truck number entry's focus state into it, and records page names in static
 * App fields.
 */
using System;
using DataLink.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.AnimalMovementIntegrations {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class CreateSnigMovementPage : ContentPage {
        CreateSnigMovementViewModel _viewModel;

        public CreateSnigMovementPage(CreateSnigMovementViewModel viewModel) {
            App.LatestPageConstructor = GetType().Name;

            BindingContext = _viewModel = viewModel;
            // The view model calls this action when done, which pops this page from the modal
            // stack.
            viewModel.PopModalAction = CreateSnigMovementPage_Complete;
            InitializeComponent();

            // Both events share one handler, and e.IsFocused gives the new state.
            TruckNumberEntry.Focused += TruckNumberEntry_FocusChanged;
            TruckNumberEntry.Unfocused += TruckNumberEntry_FocusChanged;
        }

        async void CreateSnigMovementPage_Complete() {
            await Navigation.PopModalAsync();
        }

        void TruckNumberEntry_FocusChanged(object sender, FocusEventArgs e) {
            (BindingContext as CreateSnigMovementViewModel).TruckNumberEntryFocused = e.IsFocused;
        }

        protected override void OnAppearing() {
            // Read on each appearance, so the current session name is recorded.
            App.CurrentPageDetails = "CreateSnigMovementPage sessioname=" + _viewModel.SessionName;
            base.OnAppearing();
        }

        /// <summary>
        /// Closes the page the same way as the completion action.
        /// </summary>
        private async void Handle_Clicked(object sender, System.EventArgs e) {
            await Navigation.PopModalAsync();
        }
    }
}
