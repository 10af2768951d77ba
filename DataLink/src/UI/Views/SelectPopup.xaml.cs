/*
 * A popup that lists numbered options, lets the user pick one and reports the choice through
 * EventSelected. Tapping a row marks it in the view model; OK closes the popup and raises the
 * event with the chosen key, while closing any other way raises it with null from OnDisappearing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace DataLink.UI.Views
{
    public partial class SelectPopup
    {
        public event CallbackEventHandler EventSelected;
        private bool eventSelected = false;

        public SelectPopup(string title, Dictionary<int, string> options, int? selectedOption = null, string okText = null)
        {
            BindingContext = new PopupPageViewModel(options, title, okText);

            if (selectedOption != null)
            {
                (BindingContext as PopupPageViewModel).SetSelected(options.FirstOrDefault(a => a.Key == selectedOption).Key);
            }

            InitializeComponent();

            ItemsListView.ItemsSource = (BindingContext as PopupPageViewModel).Cells;

            //LINE SIZE WORK AROUND
            if (Device.RuntimePlatform == Device.Android)
            {
                // Rows are 40 high; five options give 205 on Android and 199 elsewhere.
                ItemsListView.HeightRequest = options.Count * 40 + options.Count;
            }
            else
            {
                ItemsListView.HeightRequest = (options.Count * 40) - 1;
            }
        }

        public delegate void CallbackEventHandler(int? selectedId);

        private void PopupListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing SelectedItem below raises this handler again with null, which this check
            // skips; clearing also lets the same row be tapped twice.
            if (EventSelected != null && ItemsListView.SelectedItem != null)
            {
                (BindingContext as PopupPageViewModel).SetSelected((e.SelectedItem as PopupPageViewCellModel).Id);
                ItemsListView.SelectedItem = null;
            }
        }

        private void TapGestureRecognizer_CancelClicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Any())
            {
                PopupNavigation.Instance.PopAsync();
            }
        }

        private void TapGestureRecognizer_OkClicked(object sender, EventArgs e)
        {
            if ((BindingContext as PopupPageViewModel).Selected != null)
            {
                // Set before popping so OnDisappearing does not also report null.
                eventSelected = true;

                PopupNavigation.Instance.PopAsync();
                EventSelected?.Invoke((((BindingContext as PopupPageViewModel).Selected.Value)));
            }
        }

        protected override void OnDisappearing()
        {
            if (!this.eventSelected)
            {
                EventSelected?.Invoke(null);
            }
            base.OnDisappearing();
        }
    }
}
