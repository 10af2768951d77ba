/*
 * Shows Wi-Fi connection help whose images depend on the current UI language and on the device
 * last chosen in the shared setup view model. Images are set in the constructor and again each
 * time the page appears, so a language or device change is picked up. Leaving the page asks the
 * view model to connect the pending device.
 */
using System;
using DataLink.CrossCutting;
using DataLink.UI.TranslationsCode;
using DataLink.UI.ViewModels;
using DataLink.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WifiConnectPage : ContentPage {
		SetupDevicesViewModel _viewModel;

		public WifiConnectPage (SetupDevicesViewModel viewModel) {
			App.LatestPageConstructor = this.GetType ().Name;
			_viewModel = viewModel;
			InitializeComponent ();

			SettingsButton.Clicked += async (sender, e) => {
				// Settings opens only when no modal is already shown, so repeated taps cannot
				// stack a second settings page.
				if (Navigation.ModalStack.Count == 0) {
					SettingsPage settingsPage = new SettingsPage ();
					var navigationPage = new NavigationPage (settingsPage) {
						BarTextColor = Color.White
					};
					await Navigation.PushModalAsync (navigationPage);
				}
			};
			SetWifiHelpImages ();
		}

		protected override void OnAppearing () {
			base.OnAppearing ();
			SetWifiHelpImages ();
		}

		protected override void OnDisappearing () {
			base.OnDisappearing ();
			_viewModel.ConnectToPendingDevice ();
		}

		void SetWifiHelpImages () {
			var currentCultureInfo = BasicDependencyService.Get<ILocalize> ().GetCurrentCultureInfo ();
			// Only Spanish and Portuguese have localized images; for example "pt" gives
			// "Wi-Fi_Data_Link_Connect_PT.png", while any other language uses the default file
			// names.
			var supported = (currentCultureInfo.TwoLetterISOLanguageName == "es" || currentCultureInfo.TwoLetterISOLanguageName == "pt");
			Wifi_Data_Link_Connect_Image.Source = supported ? "Wi-Fi_Data_Link_Connect_" + currentCultureInfo.TwoLetterISOLanguageName.ToUpper () + ".png" : "Wi-Fi_Data_Link_Connect.png";
			// The match is exact and case-sensitive, and any other value, including null, gets the
			// generic images.
			if (_viewModel.LastDeviceClicked == "ID5000") {
				Ready_to_View_Image.Source = supported ? "Ready_to_View_ID5000_" + currentCultureInfo.TwoLetterISOLanguageName.ToUpper () + ".png" : "Ready_to_View_ID5000_EN.png";
				DeviceConnectedImage.Source = "connected_to_ID5000.png";
			} else if (_viewModel.LastDeviceClicked == "JR5000") {
				Ready_to_View_Image.Source = supported ? "Ready_to_View_JR5000_" + currentCultureInfo.TwoLetterISOLanguageName.ToUpper () + ".png" : "Ready_to_View_JR5000_EN.png";
				DeviceConnectedImage.Source = "connected_to_JR5000.png";
			} else {
				Ready_to_View_Image.Source = supported ? "Ready_to_View_" + currentCultureInfo.TwoLetterISOLanguageName.ToUpper () + ".png" : "Ready_to_View.png";
				DeviceConnectedImage.Source = "Device_Connected.png";
			}
		}
	}
}
