/*
 * A Xamarin.Forms view for the recording screen, bound to the SessionRecordingViewModel passed to
 * its constructor and kept in a field. OnAppearing uses that field to put the view model back as
 * the binding context if something else replaced it. OnBindingContextChanged refreshes the field
 * only when the new context is that view model type. Focus events from the two onboarding entries
 * set the view model's keyboard flag and rearrange the weight display; completing an entry runs
 * the record command. OnDisappearing dismisses the keyboard through a service from
 * BasicDependencyService.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraviNex.Abstractions;
using DataLink.UI.Views;
using DataLink.UI.Pages;
using Xamarin.Essentials;
using DataLink.Services.Interfaces;
using DataLink.CrossCutting;
using DataLink.UI.ViewModels.SessionRecording;
using DataLink.UI.Pages.SessionRecording.SpanCalibration;


namespace DataLink.UI.Pages.SessionRecording
{
    /// <summary>
    /// Session (really, individual) recording screen.
    /// </summary>
    public partial class SessionRecordingV2 : ContentView, IViewLifecycle
    {
        private SessionRecordingViewModel _sessionRecordingViewModel;

        public SessionRecordingV2(SessionRecordingViewModel viewModel)
        {
            // Assigning the context here also raises OnBindingContextChanged, which stores the
            // same instance in the field again.
            base.BindingContext = _sessionRecordingViewModel =  viewModel;

            InitializeComponent();
            SetTextAlignment();
        }

        protected override void OnBindingContextChanged()
        {
            // A null or other-typed context returns before the base call and leaves the field
            // unchanged, so OnAppearing can restore the kept view model later.
            if (!(base.BindingContext is SessionRecordingViewModel viewModel))
            {
                return;
            }

            _sessionRecordingViewModel = viewModel;

            base.OnBindingContextChanged();
        }

        /// <summary>
        /// Restores the binding context and the visibility of the contents
        /// when the view appears.
        /// </summary>
        public void OnAppearing()
        {
            // If the context was never replaced, visibility and text alignment are left as they
            // are.
            if (base.BindingContext == _sessionRecordingViewModel)
            {
                return;
            }

            // Must still pass the viewmodel through the constructor (or it fails),
            // but the actual binding context must be reset.
            base.BindingContext = _sessionRecordingViewModel;


            // Force this to be visible because it gets hidden by the tab bar changing.
            Contents.IsVisible = true;
            PrimaryScroll.IsVisible = true;

            SetTextAlignment();
        }

        private void SetTextAlignment()
        {
            // Android with major version 6 or lower gets start-aligned text in both entries; every
            // other platform or version gets centered text.
            if (DeviceInfo.Platform == DevicePlatform.Android && DeviceInfo.Version.Major <= 6)
            {
                IndividualEntry.HorizontalTextAlignment = TextAlignment.Start;
                GroupEntry.HorizontalTextAlignment = TextAlignment.Start;
            }
            else
            {
                IndividualEntry.HorizontalTextAlignment = TextAlignment.Center;
                GroupEntry.HorizontalTextAlignment = TextAlignment.Center;
            }
        }

        public void OnDisappearing()
        {
            var keyboardService = BasicDependencyService.Get<IKeyboardService>();
            // The service is resolved on each disappearance rather than held in a field.
            keyboardService.DismissKeyboard();
        }

        private void OnboardingEntryView_EntryFocused(OnboardingEntryView sender)
        {
            _sessionRecordingViewModel.KeyboardVisible = true;

            WeightLayout.VerticalOptions = LayoutOptions.Center;
            BottomSpace.VerticalOptions = LayoutOptions.CenterAndExpand;

            //special case for Android
            if (Device.RuntimePlatform == "Android" || Application.Current.MainPage.Height < 600)
            {
                // This branch shrinks the weight area from 150 to 100 and scales both fonts by
                // 0.7, so a size of 20 becomes 14.
                WeightLayout.HeightRequest = 100;

                WeightLabel.FontSize *= 0.7;
                UnitsLabel.FontSize *= 0.7;

                // This reposition of the keyboard toggle is not reverted in the unfocus handler.
                AbsoluteLayout.SetLayoutBounds(KeyboardToggle, new Rectangle(.9, .1, 60, 40));
                WeightLayout.ForceLayout();
            }
        }

        private void OnboardingEntryView_EntryUnFocused(OnboardingEntryView sender)
        {
            _sessionRecordingViewModel.KeyboardVisible = false;

            WeightLayout.VerticalOptions = LayoutOptions.CenterAndExpand;
            BottomSpace.VerticalOptions = LayoutOptions.Center;

            //special case for Android
            if (Device.RuntimePlatform == "Android" || Application.Current.MainPage.Height < 600)
            {
                WeightLayout.HeightRequest = 150;

                // Dividing by 0.7 undoes the focus scaling, so 14 returns to 20, provided the same
                // condition held when the entry was focused.
                WeightLabel.FontSize /= 0.7;
                UnitsLabel.FontSize /= 0.7;
            }
        }

        private void Handle_Completed(OnboardingEntryView sender)
        {
            // If the command is null, completing the entry does nothing.
            _sessionRecordingViewModel.RecClickedCommand?.Execute(null);
        }
    }
}
