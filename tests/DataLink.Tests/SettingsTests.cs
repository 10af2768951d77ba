/*
 * Drives the NLIS settings page and its view model through MovementTestSupport, then checks what
 * reaches the application state read back by Retrieval.GetApplicationState. The first test works
 * through the page's own controls: it types into entries, runs the save button's command, and
 * waits for the page to leave the navigation stack before reading the state. The second test sets
 * view model properties directly to step through the validity flags one at a time. It then saves
 * and signs out, and waits on IsSignedIn and RequestInProgress after each, because both commands
 * finish asynchronously.
 */
using System.Linq;
using System.Threading.Tasks;
using DataLink.DataLinkLogic;
using DataLink.UI.Pages.Settings;
using DataLink.UI.ViewModels.Settings;
using DataLink.UI.Views;
using Xamarin.Forms;
using Xunit;
using T = DataLink.UI.Translations.Translations;

namespace DataLink.Tests
{
    /// <summary>
    /// The NLIS settings: what the user enters on the page is kept in the application state, and
    /// the rules that decide when it may be saved.
    /// </summary>
    [Collection("App")]
    public class SettingsTests
    {
        [Fact]
        public async Task NlisSettingsEnteredOnThePageAreKeptInTheApplicationState()
        {
            // Each test starts from a fresh state with CountryId set to 11, and the page or view
            // model is built from that state object.
            var state = MovementTestSupport.FreshState(s => s.CountryId = 11);
            // The page is built and pushed on the main thread, where Xamarin.Forms elements are
            // created and changed, and OnMain hands it back to the test.
            var page = await MovementTestSupport.OnMain(async () =>
            {
                var settings = new NlisSettingsPage(state);
                await MovementTestSupport.Navigation.PushAsync(settings);
                return settings;
            });

            await MovementTestSupport.OnMain(() =>
            {
                // The page must hold exactly one picker and one entry list; Single throws if it
                // finds none or several, which fails the test at this point.
                MovementTestSupport.Descendants<CustomPicker>(page).Single().SelectedItem = "Producer";
                var pics = MovementTestSupport.Descendants<FormEntryViewList>(page).Single();
                // The code is typed in lower case and the state later holds "3ABCD123", so it is
                // upper-cased on the way to the state.
                MovementTestSupport.Type(pics.Lines[0], "3abcd123");
                ((NlisSettingsViewModel)page.BindingContext).AddNlisNumberCommand.Execute(null);
                MovementTestSupport.Type(pics.Lines[1], "QXYZ0001");
                // The username is typed with spaces around it but saved as "grower", so it is
                // trimmed before it is stored.
                MovementTestSupport.Type(MovementTestSupport.Line(page, T.NlisSettingsPageUsername), " grower ");
                MovementTestSupport.Type(MovementTestSupport.Line(page, T.NlisSettingsPagePassword), "nlis-pw");
                MovementTestSupport.Type(MovementTestSupport.Line(page, T.CreateNlisMovementPageEmail), "grower@farm.example");
            });
            var save = MovementTestSupport.Button(page, T.NlisSettingsPageSave);
            // Save is enabled here only because the account type, a valid code, the login and the
            // email have all been filled in.
            Assert.True(save.IsEnabled);
            await MovementTestSupport.OnMain(() => save.ClickedCommand.Execute(save));

            // Once saved and signed in, the page goes back to where the settings started.
            await MovementTestSupport.Until(() => !MovementTestSupport.Navigation.NavigationStack.Contains(page), "the page to close");
            var saved = MovementTestSupport.Retrieval.GetApplicationState();
            Assert.Equal(NlisAccountType.Producer, saved.NlisAccountType);
            Assert.Equal(new[] { "3ABCD123", "QXYZ0001" }, saved.NlisNumbers);
            Assert.Equal(("grower", "nlis-pw", "grower@farm.example"), (saved.NlisUserName, saved.NlisPassword, saved.NlisEmail));
        }

        [Fact]
        public async Task NlisSettingsNeedValidCodesLoginAndEmailAndSignOutForgetsTheLogin()
        {
            var state = MovementTestSupport.FreshState(s => s.CountryId = 11);
            // The view model is created on the main thread with a valid login and email already
            // set, so each later change breaks or restores just one rule.
            var viewModel = await MovementTestSupport.OnMain(() => Task.FromResult(new NlisSettingsViewModel(state)
            {
                AccountType = "Producer", NlisUserName = "grower", NlisPassword = "pw", NlisEmail = "grower@farm.example"
            }));
            // Seven characters fail the code check and eight pass; once that one code is valid,
            // sign-in becomes enabled.
            viewModel.NlisNumbers[0] = "3ABCD12";
            Assert.False(viewModel.UsersPICNumberValid);
            viewModel.NlisNumbers[0] = "3ABCD123";
            Assert.True(viewModel.IsSignInSignOutEnabled);

            // A sale yard has one code of its own; the producer list no longer counts.
            viewModel.AccountType = "Saleyard";
            Assert.True(viewModel.IsSaleYardAccount);
            Assert.False(viewModel.UsersPICNumberValid);
            // The sale yard code goes into NlisNumber rather than into the NlisNumbers list.
            viewModel.NlisNumber = "SYARD001";
            Assert.True(viewModel.UsersPICNumberValid);

            // This address is refused, and one invalid field is enough to disable sign-in.
            viewModel.NlisEmail = "grower@farm";
            Assert.False(viewModel.EmailValid);
            Assert.False(viewModel.IsSignInSignOutEnabled);
            viewModel.NlisEmail = "grower@farm.example";
            // A password made only of whitespace counts as missing credentials.
            viewModel.NlisPassword = " ";
            Assert.False(viewModel.IsCredentialsValid);
            Assert.False(viewModel.IsSignInSignOutEnabled);
            viewModel.NlisPassword = "pw";

            await MovementTestSupport.OnMain(() => viewModel.NlisSaveCommand.Execute(null));
            // Saving also signs in, so the test waits for both the signed-in flag and the end of
            // the request before it reads the state.
            await MovementTestSupport.Until(() => viewModel.IsSignedIn && !viewModel.RequestInProgress, "the saved login");
            Assert.Equal(("SYARD001", NlisAccountType.Saleyard), (MovementTestSupport.Retrieval.GetApplicationState().NlisNumber, MovementTestSupport.Retrieval.GetApplicationState().NlisAccountType));

            await MovementTestSupport.OnMain(() => viewModel.NlisSignOutCommand.Execute(null));
            await MovementTestSupport.Until(() => !viewModel.IsSignedIn && !viewModel.RequestInProgress, "the sign-out");
            var signedOut = MovementTestSupport.Retrieval.GetApplicationState();
            // Signing out clears the username and password in the state but keeps the sale yard
            // code.
            Assert.Equal((null, null, "SYARD001"), (signedOut.NlisUserName, signedOut.NlisPassword, signedOut.NlisNumber));
        }
    }
}
