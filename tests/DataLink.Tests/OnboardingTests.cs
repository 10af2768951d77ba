using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using CloudApi;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.Services;
using DataLink.UI.Pages;
using DataLink.UI.ViewModels;
using DataLink.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using Xunit.Abstractions;
using T = DataLink.UI.Translations.Translations;

namespace DataLink.Tests
{
    /// <summary>
    /// The welcome jobs (log in, sign up, forgot password, farm setup, skip), driven through the
    /// pages' views as a user would, against the livestock cloud stand-in started on a free port
    /// with the app's environment pointed at it.
    /// </summary>
    [Collection("App")]
    public class OnboardingTests : IDisposable
    {
        private readonly ITestOutputHelper output;
        private readonly LivestockCloudServer server;
        private readonly App app;
        private readonly ConcurrentQueue<string> alerts = new ConcurrentQueue<string>();
        private readonly object subscriber = new object();

        public OnboardingTests(ITestOutputHelper output)
        {
            this.output = output;
            server = LivestockCloudServer.Start(0);
            // Android runs the activity's lifecycle and every UI event on its main thread.
            OnMain(() => AppStart.Start(EnvironmentType.Debug)).GetAwaiter().GetResult();
            app = (App)Application.Current;
            Constants.SetEnvironment_Raw(new AppEnvironment { LivestockBaseUrl = server.BaseUrl, LivestockEnvironment = "Test" });
            MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, args) =>
            {
                alerts.Enqueue(args.Message);
                args.SetResult(true);
            });
        }

        public void Dispose()
        {
            output.WriteLine("Cloud stand-in state:" + Environment.NewLine + server.State.Describe());
            MessagingCenter.Unsubscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName);
            Constants.SetEnvironment_Raw(Constants.Environments[EnvironmentType.Debug]);
            server.Stop();
        }

        [Fact]
        public async Task LogInWithGoodPasswordKeepsUserAndFarmsAndShowsTabs()
        {
            var user = server.State.AddUser(UniqueEmail(), "Secret-1", farmName: "Hill Farm", country: "New Zealand");

            var login = await Open<LoginPage>(T.HomePageLogin);
            await OnMain(() =>
            {
                Entry(login, "Email").Text = user.Email;
                Entry(login, "Password").Text = "Secret-1";
                Button(login).ClickedCommand.Execute(null);
            });

            await Until(() => app.MainPage is PrimaryTabbedPage, "the main tabs after log-in");
            var state = app.GetApplicationState();
            Assert.Equal(user.Email, state.Email);
            Assert.Equal(user.UserId, state.MiHubUserId);
            Assert.Equal(user.CurrentFarmId, state.DefaultFarmId);
            Assert.Equal(("Hill Farm", user.CurrentFarmId.Value, "New Zealand"), Assert.Single(state.Farms));
            Assert.True(BasicDependencyService.Get<IMiHubLivestockService>().LoginCredentialsValid);
            Assert.Empty(alerts);
        }

        [Fact]
        public async Task LogInIsRefusedForWrongPasswordUnknownUserAndMalformedEmail()
        {
            var user = server.State.AddUser(UniqueEmail(), "Secret-1");
            var login = await Open<LoginPage>(T.HomePageLogin);

            foreach (var (email, password, expected) in new[]
            {
                (user.Email, "wrong", T.LoginError),
                ("nobody@farm.example", "Secret-1", T.LoginError),
                ("not-an-email", "Secret-1", T.LivestockLoginSettingsViewModelInvalidEmail)
            })
            {
                await await OnMain(() =>
                {
                    Entry(login, "Email").Text = email;
                    Entry(login, "Password").Text = password;
                    return ((LoginViewModel)login.BindingContext).LoginAsync();
                });

                Assert.Equal(expected, await NextAlert());
                Assert.Same(login, await OnMain(() => Navigation.NavigationStack.Last()));
                Assert.False(BasicDependencyService.Get<IMiHubLivestockService>().LoginCredentialsValid);
            }
        }

        [Fact]
        public async Task SignUpRegistersTheUserLogsInAndOpensFarmSetup()
        {
            var email = UniqueEmail();
            var registration = await Open<RegistrationPage>(T.HomePageSignUp);
            await OnMain(() =>
            {
                Entry(registration, "First name").Text = "Ann";
                Entry(registration, "Last name").Text = "Smith";
                Entry(registration, "Email").Text = email;
                Entry(registration, "Password").Text = "Secret-1";
                Descendants<CustomPicker>(registration).Single().SelectedItem = "Uruguay";
                Button(registration).ClickedCommand.Execute(null);
            });

            await Until(() => Navigation.NavigationStack.Last() is FarmSetupPage, "the farm setup after sign-up");
            var user = server.State.FindUser(email);
            Assert.NotNull(user);
            Assert.Equal(("Ann", "Smith", "Uruguay"), (user.FirstName, user.LastName, user.Country));
            Assert.Equal(user.UserId, app.GetApplicationState().MiHubUserId);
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

            Assert.Contains("already registered", await NextAlert());
            Assert.Same(registration, await OnMain(() => Navigation.NavigationStack.Last()));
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
            var farmSetup = Assert.IsType<FarmSetupPage>(await OnMain(() => Navigation.NavigationStack.Last()));

            // The platform tells the page it appeared; the page then loads the user's farm.
            await Until(() => Entry(farmSetup, "Farm name").Text == "Ann's farm", "the farm's name loaded");

            await OnMain(() =>
            {
                Entry(farmSetup, "Farm name").Text = "  Green Acres ";
                var pickers = Descendants<CustomPicker>(farmSetup).ToList();
                pickers[0].SelectedItem = "New Zealand";
                pickers[1].SelectedItem = "Otago";
                Button(farmSetup).ClickedCommand.Execute(null);
            });

            await Until(() => app.MainPage is PrimaryTabbedPage, "the main tabs after farm setup");
            var user = server.State.FindUser(email);
            var farm = server.State.FindFarm(user.CurrentFarmId.Value);
            Assert.Equal(("Green Acres", "New Zealand", "Otago"), (farm.FarmName, farm.Country, farm.Region));
            Assert.Equal(("New Zealand", "Otago"), (user.Country, user.Region));
            var state = app.GetApplicationState();
            Assert.Equal(("Green Acres", farm.FarmId, "New Zealand"), Assert.Single(state.Farms));
            Assert.Equal(150, state.CountryId);
            Assert.Empty(alerts);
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

            Assert.Equal(T.ForgotPasswordViewModelPasswordReset, await NextAlert());
            Assert.Equal(user.Email, Assert.Single(server.State.PasswordResetMails).Email);
        }

        [Fact]
        public async Task ForgotPasswordRejectsBadEmailsAndTellsWhenOffline()
        {
            var forgot = await OpenForgotPassword();
            var previous = BasicDependencyService.Get<IReachability>();
            var reachability = new FixedReachability();
            BasicDependencyService.RegisterSingleton<IReachability>(() => reachability);
            try
            {
                await Reset("not-an-email");
                Assert.Equal(T.LivestockLoginSettingsViewModelInvalidEmail, await NextAlert());

                await Reset("nobody@farm.example");
                Assert.Equal(T.ForgotPasswordViewModelFailed, await NextAlert());

                server.Stop();
                reachability.Status = NetworkStatus.NotReachable;
                await Reset("nobody@farm.example");
                Assert.Equal(T.NoInternetConnection, await NextAlert());
            }
            finally
            {
                BasicDependencyService.RegisterSingleton(() => previous);
            }
            Assert.Empty(server.State.PasswordResetMails);

            Task Reset(string email) => OnMain(() =>
            {
                Entry(forgot, "Email").Text = email;
                Button(forgot).ClickedCommand.Execute(null);
            });
        }

        [Fact]
        public async Task SkipShowsTheTabsAndRemembersWhen()
        {
            var before = DateTime.UtcNow;
            await OnMain(() =>
            {
                var skip = Descendants<StackLayout>(Home).Single(s => s.Children.OfType<Label>().Any(l => l.Text == T.SkipRegistrationAndLogin));
                skip.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(skip);
            });

            await Until(() => app.MainPage is PrimaryTabbedPage, "the main tabs after skip");
            Assert.InRange(app.GetApplicationState().LastSkipDate.Value, before, DateTime.UtcNow);
        }

        private sealed class FixedReachability : IReachability
        {
            public NetworkStatus Status { get; set; } = NetworkStatus.ReachableViaWiFiNetwork;

            public NetworkStatus InternetConnectionStatus() => Status;
        }

        private static string UniqueEmail() => $"user-{Guid.NewGuid():N}@farm.example";

        private INavigation Navigation => ((NavigationPage)app.MainPage).Navigation;

        private HomePage Home => (HomePage)((NavigationPage)app.MainPage).RootPage;

        /// <summary>
        /// Taps the welcome page's button of that title and returns the page it opens.
        /// </summary>
        private async Task<TPage> Open<TPage>(string homeButtonTitle) where TPage : Page
        {
            await OnMain(() => Descendants<ActivityButton>(Home).Single(b => b.Title == homeButtonTitle).ClickedCommand.Execute(null));
            await Until(() => Navigation.NavigationStack.Last() is TPage, typeof(TPage).Name);
            return (TPage)await OnMain(() => Navigation.NavigationStack.Last());
        }

        private async Task<ForgotPasswordPage> OpenForgotPassword()
        {
            var login = await Open<LoginPage>(T.HomePageLogin);
            await OnMain(() => Descendants<Label>(login).Single(l => l.Text == T.ForgotPasswordPageForgotPassword)
                .GestureRecognizers.OfType<TapGestureRecognizer>().Single().Command.Execute(null));
            await Until(() => Navigation.NavigationStack.Last() is ForgotPasswordPage, nameof(ForgotPasswordPage));
            return (ForgotPasswordPage)await OnMain(() => Navigation.NavigationStack.Last());
        }

        private static OnboardingEntryView Entry(Page page, string placeholder) =>
            Descendants<OnboardingEntryView>(page).Single(e => e.Placeholder == placeholder);

        private static ActivityButton Button(Page page) => Descendants<ActivityButton>(page).Single();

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
            var done = new TaskCompletionSource<TResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            new Handler(Looper.MainLooper).Post(() =>
            {
                try
                {
                    done.SetResult(func());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            if (await Task.WhenAny(done.Task, Task.Delay(TimeSpan.FromSeconds(30))) != done.Task)
            {
                throw new TimeoutException("The main thread did not run the work");
            }
            return await done.Task;
        }

        private static Task OnMain(Action action) => OnMain(() => { action(); return true; });

        private async Task<string> NextAlert()
        {
            await Until(() => !alerts.IsEmpty, "an alert");
            alerts.TryDequeue(out var message);
            return message;
        }

        private static async Task Until(Func<bool> condition, string what)
        {
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (!await OnMain(condition))
            {
                Assert.True(DateTime.UtcNow < deadline, "Timed out waiting for " + what);
                await Task.Delay(20);
            }
        }
    }
}
