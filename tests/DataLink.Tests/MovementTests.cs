/*
 * Exercises animal-movement work against a livestock cloud server started for each test instance.
 * MovementTestSupport starts the app once, runs work on its main thread, replaces the saved
 * application state and builds sessions with given EIDs. Each MovementTests constructor clears
 * stored uploads and points the environment at its server. Dispose closes a modal page if any,
 * restores the Debug environment and stops the server. Uploads are queued in GenericStorage and
 * sent by an AnimalMovementSynchroniser pass; the tests treat the list that pass returns as the
 * uploads it sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CloudApi;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Cloud.MiHubLivestock.Implementations;
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Droid;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Model;
using DataLink.Services;
using DataLink.UI.Pages.AnimalMovementIntegrations;
using DataLink.UI.Pages.Settings;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.AnimalMovementIntegrations;
using DataLink.UI.ViewModels.Settings;
using DataLink.UI.Views;
using Xamarin.Forms;
using Xunit;
using T = DataLink.UI.Translations.Translations;
using ValueType = DataLink.Hardware.Scales.DataModel.ValueType;

namespace DataLink.Tests
{
    /// <summary>
    /// Shared by the movement and settings tests: the started app, its main thread, its state and
    /// pages.
    /// </summary>
    static class MovementTestSupport
    {
        /// <summary>
        /// Starts the app on first use by these helpers; the bool only serves to force the start.
        /// </summary>
        static readonly Lazy<bool> started = new Lazy<bool>(() => AppStart.Start(EnvironmentType.Debug) != null);

        public static Task<TResult> OnMain<TResult>(Func<Task<TResult>> work)
        {
            _ = started.Value;
            return Device.InvokeOnMainThreadAsync(work);
        }

        /// <summary>
        /// Wraps synchronous work in a finished task so it goes through the same main-thread
        /// dispatch.
        /// </summary>
        public static Task OnMain(Action work) => OnMain(() => { work(); return Task.FromResult(true); });

        /// <summary>
        /// Unlike the live weight helper, this checks the condition on the main thread and waits
        /// between checks on the caller's thread, so it can be awaited from the test thread; it
        /// times out after 30 s by default.
        /// </summary>
        public static async Task Until(Func<bool> condition, string what, int seconds = 30)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!await OnMain(() => Task.FromResult(condition())))
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Waited in vain for " + what);
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// Resolved from the dependency service on each use.
        /// </summary>
        public static IApplicationModelRetrieval Retrieval => BasicDependencyService.Get<IApplicationModelRetrieval>();

        /// <summary>
        /// Builds a new state, applies the change and saves it over whatever was saved, so no NAIT
        /// login or number carries over from an earlier test.
        /// </summary>
        public static ApplicationModel FreshState(Action<ApplicationModel> change)
        {
            _ = started.Value;
            var state = new ApplicationModel();
            change(state);
            Retrieval.SaveApplicationState(state);
            return state;
        }

        public static INavigation Navigation => Application.Current.MainPage.Navigation;

        public static IEnumerable<TView> Descendants<TView>(Element root)
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is TView view)
                    yield return view;
                foreach (var inner in Descendants<TView>(child))
                    yield return inner;
            }
        }

        /// <summary>Types into a form line as the user would, through its entry.</summary>
        public static void Type(FormEntryView line, string text) => Descendants<Entry>(line).Single().Text = text;

        /// <summary>
        /// Single fails if no form line, or more than one, has this label; the button lookup below
        /// works the same way by title.
        /// </summary>
        public static FormEntryView Line(Page page, string label) => Descendants<FormEntryView>(page).Single(l => l.Label == label);

        public static BlueButton Button(Page page, string title) => Descendants<BlueButton>(page).Single(b => b.Title == title);

        /// <summary>
        /// These header instances are shared, so each row's dictionary keys are the very objects
        /// listed in the table's Headers.
        /// </summary>
        static readonly Header Eid = new Header("F1AEID", true);
        static readonly Header Weight = new Header("F11NWeight", false);

        /// <summary>A session whose rows carry these EIDs (null or "" for a row without one).</summary>
        public static Session NewSession(string name, params string[] eids)
        {
            // NumberOfRecords counts every EID given, blanks included, and a null EID is stored as
            // an empty string. Each row's weight is 400 plus its index, so four EIDs give weights
            // 400 to 403.
            var start = new DateTime(2024, 5, 6, 8, 0, 0);
            return new Session
            {
                CreatedAt = DateTime.Now,
                Meta = new SessionMeta { FileIndex = 1, FileName = name, NumberOfRecords = eids.Length, StartTimestamp = start, EndTimestamp = start.AddHours(1), DeviceSerialNumber = "XR-9001", DeviceModel = "XRS2" },
                SessionData = new Table
                {
                    Headers = new List<Header> { Eid, Weight },
                    Rows = eids.Select((eid, i) => new Dictionary<Header, ValueType>
                    {
                        [Eid] = new ValueType(eid ?? ""),
                        [Weight] = new ValueType { DataType = DataType.Numeric, DecimalStore = (400 + i).ToString() }
                    }).ToList()
                }
            };
        }
    }

    /// <summary>
    /// The animal-movement jobs: a NAIT movement queued from its page and uploaded by the app's
    /// background sync to the livestock cloud stand-in, the NAIT login check of the NAIT settings,
    /// the SNIG file; and the upload rules (retry cooldown, 24-hour limit, pause after 401).
    /// </summary>
    [Collection("App")]
    public class MovementTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance per test, so each test gets its own server; Start(0) leaves
        /// the actual port to be read back from Port.
        /// </summary>
        readonly LivestockCloudServer server = LivestockCloudServer.Start(0);

        public MovementTests()
        {
            // Clears queued uploads on the main thread and blocks until done, so a test starts
            // with none.
            MovementTestSupport.OnMain(async () =>
            {
                await GenericStorage<string, AnimalTransferModelUpload>.SharedInstance.ClearStorageAsync();
                return true;
            }).GetAwaiter().GetResult();
            // Points the livestock cloud calls at this instance's server.
            Constants.SetEnvironment_Raw(new AppEnvironment { LivestockBaseUrl = server.BaseUrl, LivestockEnvironment = "Test" });
        }

        public void Dispose()
        {
            // Pops any modal page without animation; a failed pop, such as when no modal is open,
            // is ignored, and the wait is capped at 2 s.
            MovementTestSupport.OnMain(async () => { await MovementTestSupport.Navigation.PopModalAsync(false); return true; }).ContinueWith(t => { }).Wait(2000);
            // Restores the Debug environment before the server stops.
            Constants.SetEnvironment_Raw(Constants.Environments[EnvironmentType.Debug]);
            server.Stop();
        }

        /// <summary>
        /// Saves a New Zealand state signed in to NAIT with two NAIT numbers, the first selected;
        /// tests add the matching account on the server.
        /// </summary>
        static ApplicationModel NzFarmerSignedIn() => MovementTestSupport.FreshState(s =>
        {
            s.CountryId = (int)DataLinkCountries.NZ;
            s.NaitUsername = "farmer";
            s.NaitPassword = "pw-1";
            s.NaitNumbers = new List<string> { "12345", "67890" };
            s.NaitNumber = "12345";
        });

        [Fact]
        public async Task NaitRegistrationIsQueuedFromItsPageThenUploadedByTheBackgroundSync()
        {
            server.AddNaitAccount("farmer", "pw-1", "12345", "67890");
            NzFarmerSignedIn();
            // Four rows, one without an EID: the page flags animals without EID, and only the
            // three EIDs are sent.
            var session = MovementTestSupport.NewSession("Calves", "982000411000001", "982000411000002", "", "982000411000003");

            var page = await MovementTestSupport.OnMain(async () =>
            {
                // Pushed modally inside a navigation page; the upload closes it, which the wait on
                // an empty modal stack detects.
                var movement = new CreateNaitMovementPage(new CreateNaitMovementViewModel(session, MovementTestSupport.Retrieval));
                await MovementTestSupport.Navigation.PushModalAsync(new NavigationPage(movement));
                return movement;
            });
            var viewModel = (CreateNaitMovementViewModel)page.BindingContext;
            // The NAIT numbers offered come from the saved state.
            Assert.Equal(new[] { "12345", "67890" }, viewModel.NaitNumbers);
            Assert.True(viewModel.HasAnimalsWithoutEid);

            await MovementTestSupport.OnMain(() =>
            {
                var pickers = MovementTestSupport.Descendants<Picker>(page).ToList();
                // Pickers are found by title, and these three choices make the form valid.
                pickers.Single(p => p.Title == "Movement").SelectedItem = CreateNaitMovementViewModel.RegistrationString;
                pickers.Single(p => p.Title == "NAIT number").SelectedItem = "12345";
                // The dairy choice is sent as production type "D".
                pickers.Single(p => p.Title == T.CreateNaitMovementPageProductionType).SelectedItem = T.CreateNaitMovementViewModelDairy;
            });
            var upload = MovementTestSupport.Button(page, T.UPLOAD);
            Assert.True(viewModel.IsFormValid);
            Assert.True(upload.IsEnabled);

            // Upload queues the movement and closes the page; the app's background sync sends it
            // later.
            await MovementTestSupport.OnMain(() => upload.ClickedCommand.Execute(upload));
            await MovementTestSupport.Until(() => !MovementTestSupport.Navigation.ModalStack.Any(), "the movement page to close");

            var storage = GenericStorage<string, AnimalTransferModelUpload>.SharedInstance;
            AnimalTransferModelUpload stored = null;
            // Polls storage until exactly one upload is stored and it carries a response; with no
            // key or several keys, stored stays null and the loop keeps waiting.
            for (var end = DateTime.UtcNow.AddSeconds(30); stored?.Response == null; await Task.Delay(50))
            {
                Assert.True(DateTime.UtcNow < end, "Waited in vain for the stored movement to carry NAIT's answer");
                var keys = (await storage.GetPrimaryKeysForAllStoredObjectsAsync()).ToList();
                stored = keys.Count == 1 ? await storage.TryLoadObjectAsync(keys[0], false) : null;
            }

            Assert.Equal(AnimalTransferResult.Success, stored.Response.AnimalTransferResult);
            // The count includes the first attempt, so one successful send gives 1.
            Assert.Equal(1, stored.NumberOfRetries);
            Assert.Equal(AnimalMovementTypes.NaitRegistration, stored.Model.AnimalMovementType);
            Assert.Equal("D", ((NaitRequest)stored.Model.JsonPayload).ProductionType);
            var received = Assert.Single(server.Movements);
            Assert.Equal(new[] { "982000411000001", "982000411000002", "982000411000003" }, received.AnimalIds);
            // The server sets each registered animal's location to the chosen NAIT number.
            Assert.All(received.AnimalIds, eid => Assert.Equal("12345", server.FindNaitAnimal(eid).Location));
        }

        [Fact]
        public async Task NaitSettingsKeepOnlyALoginNaitAccepts()
        {
            server.AddNaitAccount("farmer", "pw-1", "12345");
            // New Zealand state with no NAIT login saved.
            var state = MovementTestSupport.FreshState(s => s.CountryId = (int)DataLinkCountries.NZ);
            var page = await MovementTestSupport.OnMain(async () =>
            {
                // Pushed onto the main navigation stack, not modally.
                var settings = new NaitSettingsPage(state);
                await MovementTestSupport.Navigation.PushAsync(settings);
                return settings;
            });
            var viewModel = (NaitSettingsViewModel)page.BindingContext;

            // A refused login is told in an alert that the save waits on until OK is pressed.
            async Task<string> Save(string username, string password, string number, bool refused = false)
            {
                // Fills in the username, the password and the first NAIT number line, then presses
                // Save.
                await MovementTestSupport.OnMain(() =>
                {
                    MovementTestSupport.Type(MovementTestSupport.Line(page, T.NlisSettingsPageUsername), username);
                    MovementTestSupport.Type(MovementTestSupport.Line(page, T.NlisSettingsPagePassword), password);
                    MovementTestSupport.Type(MovementTestSupport.Descendants<FormEntryViewList>(page).Single().Lines[0], number);
                });
                await MovementTestSupport.OnMain(() => MovementTestSupport.Button(page, T.NlisSettingsPageSave).ClickedCommand.Execute(null));
                // When the login is refused, PressDialogButton presses OK and returns the alert's
                // text, which the asserts compare with DescribeLoginResponse.
                var refusal = refused ? await AppStart.PressDialogButton(T.OK) : null;
                // Login checks show up in server.Movements with no animal ids, so a count above
                // zero shows a check reached the server; from the second save on, only
                // RequestInProgress ends the wait.
                await MovementTestSupport.Until(() => !viewModel.RequestInProgress && server.Movements.Count > 0, "the login check");
                return refusal;
            }

            // A wrong password is refused as bad credentials, and nothing is saved.
            Assert.Equal(NaitSettingsViewModel.DescribeLoginResponse(NaitLoginResponseCode.FailureBadCredentials, "12345"), await Save("farmer", "wrong", "12345", refused: true));
            Assert.Null(MovementTestSupport.Retrieval.GetApplicationState().NaitUsername);

            // A correct login with a NAIT number the account lacks is refused with a message
            // naming that number.
            Assert.Equal(NaitSettingsViewModel.DescribeLoginResponse(NaitLoginResponseCode.FailureButMessageProvided, "99999"), await Save("farmer", "pw-1", "99999", refused: true));

            // Only the accepted login is saved, along with the number entered.
            await Save("farmer", "pw-1", "12345");
            await MovementTestSupport.Until(() => viewModel.IsSignedIn, "the accepted login");
            var saved = MovementTestSupport.Retrieval.GetApplicationState();
            Assert.Equal(("farmer", "pw-1", "12345"), (saved.NaitUsername, saved.NaitPassword, saved.NaitNumber));
            Assert.True(saved.IsNaitReady());
            // None of the login checks carried animals.
            Assert.All(server.Movements, m => Assert.Empty(m.AnimalIds));
        }

        [Fact]
        public async Task NaitLoginCheckTellsBadCredentialsLockAndNoConnection()
        {
            server.AddNaitAccount("farmer", "pw-1", "12345");
            var service = await MovementTestSupport.OnMain(() => Task.FromResult(BasicDependencyService.Get<IMiHubLivestockService>()));

            // A correct login succeeds first.
            Assert.Equal(NaitLoginResponseCode.Success, (await service.CheckNaitUsernameAndPasswordAsync("farmer", "pw-1", "12345", true)).ResponseCode);
            // NaitLoginAttemptsBeforeLock wrong passwords each fail as bad credentials; after
            // that, even the correct password is answered with a lock.
            for (int i = 0; i < LivestockCloudServer.NaitLoginAttemptsBeforeLock; i++)
                Assert.Equal(NaitLoginResponseCode.FailureBadCredentials, (await service.CheckNaitUsernameAndPasswordAsync("farmer", "bad", "12345", true)).ResponseCode);
            Assert.Equal(NaitLoginResponseCode.ApplicationLockedDueToTooManyIncorrectLogins, (await service.CheckNaitUsernameAndPasswordAsync("farmer", "pw-1", "12345", true)).ResponseCode);

            // With the server stopped, the check returns ConnectionIssue instead of throwing.
            server.Stop();
            Assert.Equal(NaitLoginResponseCode.ConnectionIssue, (await service.CheckNaitUsernameAndPasswordAsync("farmer", "pw-1", "12345", true)).ResponseCode);
        }

        [Fact]
        public async Task SnigMovementSharesAFileOfTheSessionsEids()
        {
            // The middle row has no EID, so the file holds two lines and the page flags animals
            // without EID.
            var session = MovementTestSupport.NewSession("Novillos 1", "858000000000101", null, "858000000000102");
            // The external files folder, where the SNIG file is written, is read on the main
            // thread.
            var folder = await MovementTestSupport.OnMain(() => Task.FromResult(Android.App.Application.Context.GetExternalFilesDir(null).ToString()));
            var page = await MovementTestSupport.OnMain(async () =>
            {
                var snig = new CreateSnigMovementPage(new CreateSnigMovementViewModel(session));
                await MovementTestSupport.Navigation.PushModalAsync(new NavigationPage(snig));
                return snig;
            });
            var viewModel = (CreateSnigMovementViewModel)page.BindingContext;
            // The key of CreateSnigFile is the file name; the file is deleted first so that its
            // existence later proves the share wrote it.
            var file = Path.Combine(folder, viewModel.CreateSnigFile().Key);
            File.Delete(file);

            await MovementTestSupport.OnMain(() =>
            {
                var truck = MovementTestSupport.Descendants<Entry>(page).Single();
                // A truck text of "AB#1" leaves the form invalid, while "SAB 1234" is accepted
                // before Share is pressed.
                truck.Text = "AB#1";
                Assert.False(viewModel.IsFormValid);
                truck.Text = "SAB 1234";
                MovementTestSupport.Button(page, T.CreateSnigMovementPageShareSnigFile).ClickedCommand.Execute(null);
            });

            await MovementTestSupport.Until(() => File.Exists(file) && !MovementTestSupport.Navigation.ModalStack.Any(), "the shared SNIG file");
            // One EID per line, each ended by a newline, with the blank row left out.
            Assert.Equal("858000000000101\n858000000000102\n", File.ReadAllText(file));
            Assert.True(viewModel.HasAnimalsWithoutEid);
        }

        /// <summary>A synchroniser of its own, so its 401 pause does not reach the other tests.</summary>
        sealed class OwnSynchroniser : AnimalMovementSynchroniser
        {
            /// <summary>
            /// Each instance keeps its own 401 pause, so a new instance uploads straight away.
            /// </summary>
            public OwnSynchroniser() : base(true) { }
        }

        /// <summary>
        /// Stores a NAIT registration upload for one EID under the key, replacing any upload stored
        /// under the same key. Retries above zero record an earlier ConnectionIssue answer, and
        /// firstTried sets the first-attempt time in local time, now by default.
        /// </summary>
        static async Task<AnimalTransferModelUpload> Queue(string key, string eid, DateTime? firstTried = null, int retries = 0)
        {
            var upload = new AnimalTransferModelUpload
            {
                Key = key,
                CreatedAt = DateTime.UtcNow,
                NumberOfRetries = retries,
                InitialUploadTimestamp = firstTried ?? DateTime.Now,
                Response = retries > 0 ? new AnimalTransferResponse { AnimalTransferResult = AnimalTransferResult.ConnectionIssue } : null,
                Model = new AnimalTransferModel
                {
                    IntegrationType = IntegrationTypes.NAIT,
                    AnimalMovementType = AnimalMovementTypes.NaitRegistration,
                    ClientKey = "12345",
                    ExternalAnimalIds = new List<string> { eid },
                    MovementDate = DateTime.UtcNow,
                    JsonPayload = new NaitRequest { NaitNumberClient = "12345", AnimalType = "C", ProductionType = "B" }
                }
            };
            await GenericStorage<string, AnimalTransferModelUpload>.SharedInstance.SaveObjectAsync(upload);
            return upload;
        }

        /// <summary>
        /// Runs one synchronisation pass on the main thread over the shared upload storage with the
        /// app's livestock service and lists what it returns.
        /// </summary>
        static Task<List<AnimalTransferModelUpload>> Sync(AnimalMovementSynchroniser synchroniser) => MovementTestSupport.OnMain(async () =>
            (await synchroniser.SynchroniseTransfersWithLivestockAsync(GenericStorage<string, AnimalTransferModelUpload>.SharedInstance,
                BasicDependencyService.Get<IMiHubLivestockService>())).ToList());

        [Fact]
        public async Task FailedUploadsWaitTheirCooldownAndStopAfterADay()
        {
            server.AddNaitAccount("farmer", "pw-1", "12345");
            NzFarmerSignedIn();
            var synchroniser = new OwnSynchroniser();
            // The port is kept so the server can be restarted where the environment points;
            // stopping it makes the first attempt fail.
            var port = server.Port;
            server.Stop();
            await Queue("fresh", "982000000000001");

            var first = Assert.Single(await Sync(synchroniser));
            Assert.Equal(AnimalTransferResult.ConnectionIssue, first.Response.AnimalTransferResult);

            // Restarted on the same port with the account; using stops it at the end of the test.
            using var back = LivestockCloudServer.Start(port);
            back.AddNaitAccount("farmer", "pw-1", "12345");
            // One attempt: 30 s cooldown from the first try; three: 120 s.
            Assert.Empty(await Sync(synchroniser));
            // Re-queued as tried once 31 s ago, past its 30 s cooldown, so it is sent; just before
            // this, the same upload was still inside its cooldown and nothing was sent.
            await Queue("fresh", "982000000000001", DateTime.Now.AddSeconds(-31), retries: 1);
            // Three attempts, the first 100 s ago, leave it inside its 120 s cooldown, so it
            // waits.
            await Queue("three-tries", "982000000000002", DateTime.Now.AddSeconds(-100), retries: 3);
            // First tried 25 hours ago, past the 24-hour limit, so it is not sent again.
            await Queue("a-day-old", "982000000000003", DateTime.Now.AddHours(-25), retries: 8);

            // Only "fresh" goes: it succeeds and its count rises from 1 to 2.
            var retried = Assert.Single(await Sync(synchroniser));
            Assert.Equal(("fresh", AnimalTransferResult.Success, 2), (retried.Key, retried.Response.AnimalTransferResult, retried.NumberOfRetries));
            Assert.Equal(new[] { "982000000000001" }, back.Movements.SelectMany(m => m.AnimalIds));
        }

        [Fact]
        public async Task RejectedNaitLoginStopsTheBatchAndPausesUploads()
        {
            // The server's password differs from the saved one, so each upload is refused with
            // 401.
            server.AddNaitAccount("farmer", "changed-on-nait", "12345");
            NzFarmerSignedIn();
            var synchroniser = new OwnSynchroniser();
            await Queue("first", "982000000000011");
            await Queue("second", "982000000000012");

            // The first upload is refused and the batch stops, so the second is not sent.
            var sent = Assert.Single(await Sync(synchroniser));
            Assert.Equal(AnimalTransferResult.UnAuthorised, sent.Response.AnimalTransferResult);
            Assert.Single(server.Movements);

            // With the login put right, uploads still wait out the 15-minute pause.
            MovementTestSupport.FreshState(s =>
            {
                s.CountryId = (int)DataLinkCountries.NZ;
                s.NaitUsername = "farmer";
                s.NaitPassword = "changed-on-nait";
                s.NaitNumber = "12345";
            });
            // The server count staying at one shows no call was made while paused.
            Assert.Empty(await Sync(synchroniser));
            Assert.Single(server.Movements);

            // After the pause the untried one goes (storage order decides which went first); the rejected one waits its own retry cooldown.
            var after = Assert.Single(await Sync(new OwnSynchroniser()));
            // The expected key is whichever upload was not refused.
            Assert.Equal((sent.Key == "first" ? "second" : "first", AnimalTransferResult.Success), (after.Key, after.Response.AnimalTransferResult));
        }
    }
}
