using System.Windows.Input;
using DataLink.Cloud.MiHubLivestock;
using DataLink.UI.Pages;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels
{
    /// <summary>
    /// The welcome page's two buttons: sign up and log in, each opening its page on the welcome
    /// navigation stack.
    /// </summary>
    public class HomeViewModel
    {
        private readonly IMiHubLivestockService livestockService;

        public ICommand RegistrationNavigation { get; }

        public ICommand LoginNavigation { get; }

        public HomeViewModel(IMiHubLivestockService livestockService)
        {
            this.livestockService = livestockService;

            RegistrationNavigation = new Command(async () =>
                await Application.Current.MainPage.Navigation.PushAsync(new RegistrationPage(livestockService)));
            LoginNavigation = new Command(async () =>
                await Application.Current.MainPage.Navigation.PushAsync(new LoginPage(livestockService)));
        }
    }
}
