/*
 * A page whose button closes it when it was shown modally, and whose two handlers each open a
 * fixed web page outside the app.
 */
using System;
using System.Linq;
using DataLink.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.Devices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeviceNotSupportedPage
    {
        public DeviceNotSupportedPage()
        {
            InitializeComponent();
        }

        private async void Handle_Clicked(object sender, EventArgs e)
        {
            // Pops only when some modal page is open; if not, the click does nothing.
            if (this.Navigation.ModalStack.Any())
            {
                await this.Navigation.PopModalAsync();
            }
        }

        private void DataLinkForPc_Clicked()
        {
            // Device.OpenUri hands the address to the platform to open.
            Device.OpenUri(new Uri("https://livestock.example/en/applications/datalink"));
        }

        private void DataLinkForAndroid_Clicked()
        {
            Device.OpenUri(new Uri("https://help.example/data-link-mobile-app/introducing-data-link/introducing-data-link-for-android-smartphone"));
        }
    }
}
