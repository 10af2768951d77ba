/*
 * Drives the app's welcome and sign-in flows end to end. Each test restarts the app as a new user,
 * points its livestock environment at a LivestockCloudServer it started, and works the pages'
 * entries, pickers and buttons on the Android main thread. It then checks both the app's saved
 * state and what the server recorded. OnMain posts work to the main looper and Until polls a
 * condition there, so every read or write of a page goes through one of them. Open, LogIn and
 * OpenForgotPassword build on these to reach a page from the welcome screen, and Dispose logs the
 * server's records, resets the environment and stops the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using CloudApi;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Model;
using DataLink.Services;
using DataLink.UI.Pages;
using DataLink.UI.Pages.AnimalMovementIntegrations;
using DataLink.UI.Pages.Sessions;
using DataLink.UI.Pages.Transactions;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.AnimalMovementIntegrations;
using DataLink.UI.ViewModels.SessionList;
using DataLink.UI.ViewModels.Transactions;
using DataLink.UI.Views;
using Xamarin.Forms;
using Xunit;
using Xunit.Abstractions;
using T = DataLink.UI.Translations.Translations;

namespace DataLink.Tests
{
    /// <summary>
    /// The welcome jobs (log in, sign up, forgot password, farm setup, skip), a returning user's
    /// start, and a New Zealand farmer's NAIT movement after log-in, driven through the pages' views
    /// as a user would (alerts answered on the activity's dialog), against the livestock cloud
    /// stand-in started on a free port with the app's environment pointed at it.
    /// </summary>
    [Collection("App")]
    public class OnboardingTests : IDisposable
    {
        /// <summary>
        /// Receives the server's state description in Dispose, so it is reported alongside the
        /// test's result.
        /// </summary>
        private readonly ITestOutputHelper output;
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so every test gets a fresh
        /// server and no users, farms or mails carry over.
        /// </summary>
        private readonly LivestockCloudServer server;

        /// <summary>
        /// The server starts on port 0 so the system picks a free one, and its BaseUrl carries that
        /// port into the environment set last.
        /// </summary>
        public OnboardingTests(ITestOutputHelper output)
        {
            this.output = output;
            server = LivestockCloudServer.Start(0);
            // Android runs the activity's lifecycle and every UI event on its main thread.
            AppStart.StartAsNewUser();
            Constants.SetEnvironment_Raw(new AppEnvironment { LivestockBaseUrl = server.BaseUrl, LivestockEnvironment = "Test" });
        }

        /// <summary>
        /// Logs the server's records before stopping it, then resets the app's environment to the
        /// Debug entry of Constants.Environments.
        /// </summary>
        public void Dispose()
        {
            output.WriteLine("Cloud stand-in state:" + Environment.NewLine + server.State.Describe());
            Constants.SetEnvironment_Raw(Constants.Environments[EnvironmentType.Debug]);
            server.Stop();
        }

        [Fact]
        public async Task LogInWithGoodPasswordKeepsUserAndFarmsAndShowsTabs()
        {
            // The user owns one farm, so after log-in the state must hold exactly one (name, farm
            // id, country) tuple, and that farm must be the default.
            var user = server.State.AddUser(UniqueEmail(), "Secret-1", farmName: "Hill Farm", country: "New Zealand");

            await LogIn(user.Email, "Secret-1");

            var state = CurrentApp.GetApplicationState();
            Assert.Equal(user.Email, state.Email);
            Assert.Equal(user.UserId, state.MiHubUserId);
            Assert.Equal(user.CurrentFarmId, state.DefaultFarmId);
            Assert.Equal(("Hill Farm", user.CurrentFarmId.Value, "New Zealand"), Assert.Single(state.Farms));
            Assert.True(BasicDependencyService.Get<IMiHubLivestockService>().LoginCredentialsValid);
            // No alert may be left open after a successful log-in.
            Assert.Empty(Android.App.AlertDialog.Showing);
        }

        [Fact]
        public async Task LogInIsRefusedForWrongPasswordUnknownUserAndMalformedEmail()
        {
            var user = server.State.AddUser(UniqueEmail(), "Secret-1");
            var login = await Open<LoginPage>(T.HomePageLogin);

            // Each case fills the same login page again. After every refusal the page must stay on
            // top, and the service must still hold no valid credentials.
            foreach (var (email, password, expected) in new[]
            {
                (user.Email, "wrong", T.LoginError),
                ("nobody@farm.example", "Secret-1", T.LoginError),
                ("not-an-email", "Secret-1", T.LivestockLoginSettingsViewModelInvalidEmail)
            })
            {
                // The outer await covers running the block on the main thread, and the inner one
                // covers the LoginAsync task that the block returns.
                await await OnMain(() =>
                {
                    Entry(login, "Email").Text = email;
                    Entry(login, "Password").Text = password;
                    return ((LoginViewModel)login.BindingContext).LoginAsync();
                });

                // PressDialogButton answers the open alert with OK, and its result is compared
                // with the message expected for the case.
                Assert.Equal(expected, await AppStart.PressDialogButton(T.OK));
                Assert.Same(login, await OnMain(() => Navigation.NavigationStack.Last()));
                Assert.False(BasicDependencyService.Get<IMiHubLivestockService>().LoginCredentialsValid);
            }
        }

        [Fact]
        public async Task SignUpRegistersTheUserLogsInAndOpensFarmSetup()
        {
            var email = UniqueEmail();
            // Nothing is read here until the registration page is the top of the navigation stack.
            var registration = await Open<RegistrationPage>(T.HomePageSignUp);
            await OnMain(() =>
            {
                Entry(registration, "First name").Text = "Ann";
                Entry(registration, "Last name").Text = "Smith";
                Entry(registration, "Email").Text = email;
                Entry(registration, "Password").Text = "Secret-1";
                // The page has a single CustomPicker, which takes the country; the server's user
                // record must show it afterwards.
                Descendants<CustomPicker>(registration).Single().SelectedItem = "Uruguay";
                // The button's command is started without awaiting its work, so the test polls for
                // the farm setup page instead.
                Button(registration).ClickedCommand.Execute(null);
            });

            await Until(() => Navigation.NavigationStack.Last() is FarmSetupPage, "the farm setup after sign-up");
            var user = server.State.FindUser(email);
            Assert.NotNull(user);
            Assert.Equal(("Ann", "Smith", "Uruguay"), (user.FirstName, user.LastName, user.Country));
            Assert.Equal(user.UserId, CurrentApp.GetApplicationState().MiHubUserId);
            Assert.True(BasicDependencyService.Get<IMiHubLivestockService>().LoginCredentialsValid);
        }

        [Fact]
        public async Task SignUpWithARegisteredEmailShowsTheServiceReason()
        {
            var user = server.State.AddUser(UniqueEmail(), "Secret-1");
            var registration = await Open<RegistrationPage>(T.HomePageSignUp);
            await await OnMain(() =>
            {
                Entry(registration, "Email").Text = user.Email;
                Entry(registration, "Password").Text = "Other-2";
                return ((RegistrationViewModel)registration.BindingContext).RegisterAsync();
            });

            // The refusal text comes from the server, so it only has to contain the phrase, not
            // match a translation.
            Assert.Contains("already registered", await AppStart.PressDialogButton(T.OK));
            Assert.Same(registration, await OnMain(() => Navigation.NavigationStack.Last()));
            // The server still holds only the first user, so the duplicate sign-up created
            // nothing.
            Assert.Single(server.State.Users);
        }

        [Fact]
        public async Task FarmSetupSavesTheFarmAndShowsTabs()
        {
            var email = UniqueEmail();
            var registration = await Open<RegistrationPage>(T.HomePageSignUp);
            await await OnMain(() =>
            {
                Entry(registration, "First name").Text = "Ann";
                Entry(registration, "Email").Text = email;
                Entry(registration, "Password").Text = "Secret-1";
                return ((RegistrationViewModel)registration.BindingContext).RegisterAsync();
            });
            // RegisterAsync was awaited, so farm setup is expected on top at once, without
            // polling.
            var farmSetup = Assert.IsType<FarmSetupPage>(await OnMain(() => Navigation.NavigationStack.Last()));

            // The platform tells the page it appeared; the page then loads the user's farm.
            await Until(() => Entry(farmSetup, "Farm name").Text == "Ann's farm", "the farm's name loaded");

            await OnMain(() =>
            {
                // The name is entered with spaces around it; the farm saved on the server must
                // come out as Green Acres, without them.
                Entry(farmSetup, "Farm name").Text = "  Green Acres ";
                // Pickers come in logical-tree order: the first takes the country and the second
                // the region.
                var pickers = Descendants<CustomPicker>(farmSetup).ToList();
                pickers[0].SelectedItem = "New Zealand";
                pickers[1].SelectedItem = "Otago";
                Button(farmSetup).ClickedCommand.Execute(null);
            });

            await Until(() => CurrentApp.MainPage is PrimaryTabbedPage, "the main tabs after farm setup");
            var user = server.State.FindUser(email);
            var farm = server.State.FindFarm(user.CurrentFarmId.Value);
            Assert.Equal(("Green Acres", "New Zealand", "Otago"), (farm.FarmName, farm.Country, farm.Region));
            // Farm setup must also copy the country and region onto the user record.
            Assert.Equal(("New Zealand", "Otago"), (user.Country, user.Region));
            var state = CurrentApp.GetApplicationState();
            Assert.Equal(("Green Acres", farm.FarmId, "New Zealand"), Assert.Single(state.Farms));
            Assert.Equal(150, state.CountryId);
            Assert.Empty(Android.App.AlertDialog.Showing);
        }

        [Fact]
        public async Task ForgotPasswordMailsALinkForARegisteredEmail()
        {
            var user = server.State.AddUser(UniqueEmail(), "Secret-1");
            var forgot = await OpenForgotPassword();
            await OnMain(() =>
            {
                Entry(forgot, "Email").Text = user.Email;
                Button(forgot).ClickedCommand.Execute(null);
            });

            // A registered email gets the reset confirmation, and the server records exactly one
            // mail, addressed to that user.
            Assert.Equal(T.ForgotPasswordViewModelPasswordReset, await AppStart.PressDialogButton(T.OK));
            Assert.Equal(user.Email, Assert.Single(server.State.PasswordResetMails).Email);
        }

        [Fact]
        public async Task ForgotPasswordRejectsBadEmailsAndTellsWhenOffline()
        {
            var forgot = await OpenForgotPassword();
            // The app's reachability service is swapped for a FixedReachability. The finally block
            // registers the previous one again, even when an assertion fails.
            var previous = BasicDependencyService.Get<IReachability>();
            var reachability = new FixedReachability();
            BasicDependencyService.RegisterSingleton<IReachability>(() => reachability);
            try
            {
                await Reset("not-an-email");
                Assert.Equal(T.LivestockLoginSettingsViewModelInvalidEmail, await AppStart.PressDialogButton(T.OK));

                // With the server up and the network reachable, an unknown email gets the generic
                // failure message.
                await Reset("nobody@farm.example");
                Assert.Equal(T.ForgotPasswordViewModelFailed, await AppStart.PressDialogButton(T.OK));

                // The third attempt runs with the server stopped and the network reported as
                // unreachable, and must get the no-connection message.
                server.Stop();
                reachability.Status = NetworkStatus.NotReachable;
                await Reset("nobody@farm.example");
                Assert.Equal(T.NoInternetConnection, await AppStart.PressDialogButton(T.OK));
            }
            finally
            {
                BasicDependencyService.RegisterSingleton(() => previous);
            }
            // None of the three attempts may have produced a reset mail.
            Assert.Empty(server.State.PasswordResetMails);

            // This local function can be called above its declaration. It fills the email and runs
            // the button's command without waiting for the request, and leaves the dialog to
            // PressDialogButton.
            Task Reset(string email) => OnMain(() =>
            {
                Entry(forgot, "Email").Text = email;
                Button(forgot).ClickedCommand.Execute(null);
            });
        }

        [Fact]
        public async Task SkipShowsTheTabsAndRemembersWhen()
        {
            // Taken before the tap, so the stored skip time must fall between this and the moment
            // of the check, both in UTC.
            var before = DateTime.UtcNow;
            await OnMain(() =>
            {
                // The skip control is the StackLayout that holds the label with the skip text. Its
                // tap recognizer gets a SendTapped rather than a direct command call.
                var skip = Descendants<StackLayout>(Home).Single(s => s.Children.OfType<Label>().Any(l => l.Text == T.SkipRegistrationAndLogin));
                skip.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(skip);
            });

            await Until(() => CurrentApp.MainPage is PrimaryTabbedPage, "the main tabs after skip");
            Assert.InRange(CurrentApp.GetApplicationState().LastSkipDate.Value, before, DateTime.UtcNow);
        }

        [Fact]
        public async Task RestartOpensTheMainTabsAfterALogInOrASkipElseTheWelcomePage()
        {
            var user = server.State.AddUser(UniqueEmail(), "Secret-1");
            await LogIn(user.Email, "Secret-1");
            // Start restarts the app while keeping the saved state, unlike StartAsNewUser, so a
            // logged-in user must land on the tabs directly.
            AppStart.Start();
            Assert.IsType<PrimaryTabbedPage>(await OnMain(() => CurrentApp.MainPage));

            // Starting as a new user drops that state, so the welcome page returns; a skip is then
            // enough for the next restart to open the tabs.
            AppStart.StartAsNewUser();
            Assert.IsType<HomePage>(await OnMain(() => Home));
            await OnMain(() =>
            {
                var skip = Descendants<StackLayout>(Home).Single(s => s.Children.OfType<Label>().Any(l => l.Text == T.SkipRegistrationAndLogin));
                skip.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(skip);
            });
            await Until(() => CurrentApp.MainPage is PrimaryTabbedPage, "the main tabs after skip");
            AppStart.Start();
            Assert.IsType<PrimaryTabbedPage>(await OnMain(() => CurrentApp.MainPage));
        }

        [Fact]
        public async Task NewZealandLogInLeadsFromASessionsDetailsToANaitMovementOnTheTransactionsTab()
        {
            var user = server.State.AddUser(UniqueEmail(), "Secret-1", farmName: "Hill Farm", country: "New Zealand");
            // The server accepts this NAIT login and number, which the app state below carries as
            // the phone's NAIT settings.
            server.AddNaitAccount("farmer", "pw-1", "12345");
            // Two EIDs give two animal rows, which the details page must show before its toolbar
            // is used.
            var session = MovementTestSupport.NewSession("Steers", "982000411000001", "982000411000002");
            // Storage is cleared and the one session saved on the main thread, so the sessions tab
            // lists exactly this session and the transactions store starts empty.
            await await OnMain(async () =>
            {
                await GenericStorage<SessionMeta, Session>.SharedInstance.ClearStorageAsync();
                await GenericStorage<SessionMeta, Session>.SharedInstance.SaveObjectAsync(session);
                await GenericStorage<string, AnimalTransferModelUpload>.SharedInstance.ClearStorageAsync();
                // The farmer's NAIT login, kept on the phone from the NAIT settings.
                var state = CurrentApp.GetApplicationState();
                (state.NaitUsername, state.NaitPassword, state.NaitNumber) = ("farmer", "pw-1", "12345");
                CurrentApp.SaveApplicationState(state);
            });

            await LogIn(user.Email, "Secret-1");
            var tabs = (PrimaryTabbedPage)CurrentApp.MainPage;
            // After log-in MainPage is the tabbed page, so the Navigation property no longer
            // applies. Each tab is a NavigationPage, found by the type of its root page.
            var sessions = tabs.Children.OfType<NavigationPage>().Single(t => t.RootPage is SessionListPage);
            await OnMain(() => tabs.CurrentPage = sessions);
            await Until(() => ((SessionListViewModel)sessions.RootPage.BindingContext).Sessions.Count == 1, "the stored session");
            // Row 0 is the only stored session.
            await OnMain(() => TapRow((ListView)((ContentPage)sessions.RootPage).Content, 0));
            await Until(() => sessions.CurrentPage is SessionDetailsPage page && ((SessionDetailsViewModel)page.BindingContext).Cells.Count == 2, "the session's details");
            var details = sessions.CurrentPage;
            // The toolbar item is activated through IMenuItemController rather than by a tap.
            await OnMain(() => ((IMenuItemController)details.ToolbarItems.Single(i => i.Text == "NAIT movement")).Activate());
            // The movement page opens modally, inside its own NavigationPage.
            await Until(() => details.Navigation.ModalStack.LastOrDefault() is NavigationPage modal && modal.RootPage is CreateNaitMovementPage, "the NAIT movement page");

            await OnMain(() =>
            {
                var movement = ((NavigationPage)details.Navigation.ModalStack.Last()).RootPage;
                var pickers = Descendants<Picker>(movement).ToList();
                // Pickers are found by title. The movement is set to the view model's registration
                // choice, and the number to the one the server knows.
                pickers.Single(p => p.Title == "Movement").SelectedItem = CreateNaitMovementViewModel.RegistrationString;
                pickers.Single(p => p.Title == "NAIT number").SelectedItem = "12345";
                Descendants<BlueButton>(movement).Single(b => b.Title == T.UPLOAD).ClickedCommand.Execute(null);
            });
            // The modal stack must empty once the upload is done.
            await Until(() => !details.Navigation.ModalStack.Any(), "the movement page to close");

            var transactions = tabs.Children.OfType<NavigationPage>().Single(t => t.RootPage is TransactionsPage);
            await OnMain(() => tabs.CurrentPage = transactions);
            var listed = ((TransactionsViewModel)transactions.RootPage.BindingContext).Transactions;
            // The list is read from the tab's view model and polled until the movement shows.
            await Until(() => listed.Count == 1, "the movement on the Transactions tab");
            // The transaction must keep the session's name, its two records and the registration
            // movement type.
            Assert.Equal(("Steers", 2, AnimalMovementTypes.NaitRegistration), (listed[0].SessionName, listed[0].NumberOfRecords, listed[0].Upload.Model.AnimalMovementType));
        }

        /// <summary>
        /// Lets a test set what the app's reachability check reports; it starts as reachable over
        /// Wi-Fi.
        /// </summary>
        private sealed class FixedReachability : IReachability
        {
            public NetworkStatus Status { get; set; } = NetworkStatus.ReachableViaWiFiNetwork;

            public NetworkStatus InternetConnectionStatus() => Status;
        }

        private static string UniqueEmail() => $"user-{Guid.NewGuid():N}@farm.example";

        private static App CurrentApp => (App)Application.Current;

        /// <summary>
        /// Only valid while the welcome flow's NavigationPage is MainPage; once the tabs show, the
        /// cast throws.
        /// </summary>
        private INavigation Navigation => ((NavigationPage)CurrentApp.MainPage).Navigation;

        /// <summary>
        /// The welcome page is the root of that navigation page.
        /// </summary>
        private HomePage Home => (HomePage)((NavigationPage)CurrentApp.MainPage).RootPage;

        /// <summary>
        /// Taps the welcome page's button of that title and returns the page it opens.
        /// </summary>
        private async Task<TPage> Open<TPage>(string homeButtonTitle) where TPage : Page
        {
            // The button is matched by title and must be unique. After the wait, the new page is
            // read again on the main thread.
            await OnMain(() => Descendants<ActivityButton>(Home).Single(b => b.Title == homeButtonTitle).ClickedCommand.Execute(null));
            await Until(() => Navigation.NavigationStack.Last() is TPage, typeof(TPage).Name);
            return (TPage)await OnMain(() => Navigation.NavigationStack.Last());
        }

        /// <summary>
        /// Logs in on the login page opened from the welcome page; returns once the main tabs show.
        /// </summary>
        private async Task LogIn(string email, string password)
        {
            var login = await Open<LoginPage>(T.HomePageLogin);
            await OnMain(() =>
            {
                Entry(login, "Email").Text = email;
                Entry(login, "Password").Text = password;
                // Unlike the refusal test, log-in here goes through the button's command, and
                // success is judged only by the tabs appearing.
                Button(login).ClickedCommand.Execute(null);
            });
            await Until(() => CurrentApp.MainPage is PrimaryTabbedPage, "the main tabs after log-in");
        }

        /// <summary>
        /// Reports a tap on the row at that index through the list's controller, passing the cell
        /// built for that index.
        /// </summary>
        private static void TapRow(ListView list, int index) =>
            ((IListViewController)list).NotifyRowTapped(index, ((ITemplatedItemsView<Cell>)list).TemplatedItems[index]);

        private async Task<ForgotPasswordPage> OpenForgotPassword()
        {
            var login = await Open<LoginPage>(T.HomePageLogin);
            // The forgot-password link is a label, and its recognizer's Command is executed
            // directly.
            await OnMain(() => Descendants<Label>(login).Single(l => l.Text == T.ForgotPasswordPageForgotPassword)
                .GestureRecognizers.OfType<TapGestureRecognizer>().Single().Command.Execute(null));
            await Until(() => Navigation.NavigationStack.Last() is ForgotPasswordPage, nameof(ForgotPasswordPage));
            return (ForgotPasswordPage)await OnMain(() => Navigation.NavigationStack.Last());
        }

        /// <summary>
        /// Single fails unless exactly one entry on the page has that placeholder.
        /// </summary>
        private static OnboardingEntryView Entry(Page page, string placeholder) =>
            Descendants<OnboardingEntryView>(page).Single(e => e.Placeholder == placeholder);

        /// <summary>
        /// For pages with one ActivityButton; Single throws if there are none or several.
        /// </summary>
        private static ActivityButton Button(Page page) => Descendants<ActivityButton>(page).Single();

        /// <summary>
        /// Walks the logical tree depth-first, each parent before its children, and yields every
        /// match, including matches nested inside other matches. The root itself is not tested.
        /// </summary>
        private static IEnumerable<TView> Descendants<TView>(Element root)
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is TView view)
                {
                    yield return view;
                }
                foreach (var inner in Descendants<TView>(child))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// Runs the work on Android's main thread (bounded, so a stuck main thread fails the test).
        /// </summary>
        private static async Task<TResult> OnMain<TResult>(Func<TResult> func)
        {
            // RunContinuationsAsynchronously keeps the awaiting test code from running inline on
            // the main thread inside SetResult.
            var done = new TaskCompletionSource<TResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            new Handler(Looper.MainLooper).Post(() =>
            {
                try
                {
                    // Exceptions thrown by the work are handed to the awaiting caller instead of
                    // escaping into the looper.
                    done.SetResult(func());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            // After 30 seconds the caller gets a TimeoutException, although the posted work may
            // still run later.
            if (await Task.WhenAny(done.Task, Task.Delay(TimeSpan.FromSeconds(30))) != done.Task)
            {
                throw new TimeoutException("The main thread did not run the work");
            }
            // Rethrows the work's exception, if it had one.
            return await done.Task;
        }

        /// <summary>
        /// Returns true only so the Action form can reuse the generic overload.
        /// </summary>
        private static Task OnMain(Action action) => OnMain(() => { action(); return true; });

        private static async Task Until(Func<bool> condition, string what)
        {
            // Each check is a separate OnMain call, so the condition always reads the UI on the
            // main thread. Between checks the test waits 20 ms off that thread.
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (!await OnMain(condition))
            {
                // The deadline is checked only after a failed check, so a condition that turns
                // true on the last poll still passes.
                Assert.True(DateTime.UtcNow < deadline, "Timed out waiting for " + what);
                await Task.Delay(20);
            }
        }
    }
}
