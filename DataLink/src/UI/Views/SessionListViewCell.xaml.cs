/*
 * Keeps a list cell's size in step with its bound session view model. When the binding context
 * changes, the cell unsubscribes from the old view model and subscribes to the new one. A change
 * to one of three properties then triggers a guarded ForceUpdateSize.
 */
using System;
using DataLink.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static DataLink.UI.ViewModels.SessionViewModel;

namespace DataLink.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionListViewCell
    {
        /// <summary>
        /// Held so its handler can be detached when the binding context changes.
        /// </summary>
        SessionViewModel _viewModel;

		public SessionListViewCell()
        {
			InitializeComponent();
        }

        void SafelyUpdateSize()
        {
            try
            {
                // A resize is requested only when three levels of parents exist; any exception is
                // swallowed.
                if (Parent?.Parent?.Parent != null)
                    ForceUpdateSize();
            }
            catch(Exception)
            {
                // Most likely from calling .Parent
                // on a removed element
            }
        }

        protected override void OnBindingContextChanged()
        {
            // Detaching first keeps a reused cell from reacting to a view model it no longer
            // shows.
            if (_viewModel != null)
                _viewModel.PropertyChanged -= _viewModel_PropertyChanged;

            base.OnBindingContextChanged();

            // Any other binding context leaves _viewModel null, so no handler is attached.
            _viewModel = BindingContext is SessionViewModel
                ? (SessionViewModel)BindingContext : null;
            if (_viewModel != null)
                _viewModel.PropertyChanged += _viewModel_PropertyChanged;
        }

        private void _viewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Ignores events from any view model other than the one currently held.
            if (_viewModel != sender)
                return;

            if (e.PropertyName == nameof(SessionViewModel.HasProgress)
                || e.PropertyName == nameof(SessionViewModel.HasErrors)
                || e.PropertyName == nameof(SessionViewModel.ShowsMultipleErrors))
                SafelyUpdateSize();
        }

        public void ThreeDotsTapped(object sender, EventArgs e)
		{
		}

		void PopupModal_EventSelected(int? selectedFarmId)
		{
		}
    }

}
