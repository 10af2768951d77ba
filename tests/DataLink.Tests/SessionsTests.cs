/*
 * Exercises the session and transaction screens, and the session upload against a
 * LivestockCloudServer started per test. The app is started once per process through a Lazy. Each
 * test's constructor clears the session, upload, allocation and transaction stores, then points
 * the livestock environment at the server, and every request the server handles is logged into
 * requests. Page work runs on the main thread through OnMain, where StoreSession saves sessions
 * and OpenTabs, Appeared and Tap move through the tabs. The last tests call
 * SessionUploadProgressProcessor and the livestock service directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using CloudApi;
using DataLink.Cloud.MiHubLivestock;
using DataLink.CrossCutting;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.ScaleSync;
using DataLink.Services;
using DataLink.UI.Pages;
using DataLink.UI.Pages.Sessions;
using DataLink.UI.Pages.Transactions;
using DataLink.UI.ViewModels;
using DataLink.UI.ViewModels.SessionList;
using DataLink.UI.ViewModels.Transactions;
using DataLink.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using T = DataLink.UI.Translations.Translations;
using ValueType = DataLink.Hardware.Scales.DataModel.ValueType;
using SessionUniqueness = DataLink.Cloud.MiHubLivestock.SessionUniqueness;

namespace DataLink.Tests
{
    /// <summary>
    /// The session jobs from the app's tabs (stored sessions, their details and animal rows,
    /// transactions) and the session upload against the livestock cloud stand-in.
    /// </summary>
    [Collection("App")]
    public class SessionsTests : IDisposable
    {
        /// <summary>
        /// A new server per test, since xUnit creates the class once for every test.
        /// </summary>
        readonly LivestockCloudServer server = LivestockCloudServer.Start(0);
        /// <summary>
        /// Holds every request line the server handles. Lines are added from the server's side
        /// under a lock, and readers take the same lock.
        /// </summary>
        readonly List<string> requests = new List<string>();

        public SessionsTests()
        {
            server.RequestHandled += line => { lock (requests) requests.Add(line); };
            // Runs on the main thread and blocks until the four stores are empty, so no test sees
            // sessions, uploads or transactions left by another.
            OnMain(async () =>
            {
                await GenericStorage<SessionMeta, Session>.SharedInstance.ClearStorageAsync();
                await GenericStorage<SessionMeta, SessionUpload>.SharedInstance.ClearStorageAsync();
                await GenericStorage<SessionMeta, SessionFarmAllocation>.SharedInstance.ClearStorageAsync();
                await GenericStorage<string, AnimalTransferModelUpload>.SharedInstance.ClearStorageAsync();
                return true;
            }).GetAwaiter().GetResult();
            Constants.SetEnvironment_Raw(new AppEnvironment { LivestockBaseUrl = server.BaseUrl, LivestockEnvironment = "Test" });
        }

        public void Dispose()
        {
            Constants.SetEnvironment_Raw(Constants.Environments[EnvironmentType.Debug]);
            server.Stop();
        }

        /// <summary>
        /// Started on first use only, in the Debug environment. Every later OnMain reuses the same
        /// activity, whose system services the sync test reads.
        /// </summary>
        static readonly Lazy<Droid.MainActivity> firstStart = new Lazy<Droid.MainActivity>(() => AppStart.Start(EnvironmentType.Debug));

        /// <summary>Runs work on the started app's main thread, where Android runs the UI.</summary>
        static Task<TResult> OnMain<TResult>(Func<Task<TResult>> work)
        {
            // Forces the one-time start before any work is queued for the main thread.
            _ = firstStart.Value;
            return Device.InvokeOnMainThreadAsync(work);
        }

        /// <summary>
        /// Checks the condition on the calling thread, which inside OnMain work is the main thread.
        /// Each await Task.Delay between checks lets the UI run meanwhile.
        /// </summary>
        static async Task Until(Func<bool> condition, string what)
        {
            var end = DateTime.UtcNow.AddSeconds(30);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Waited in vain for " + what);
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// Column headers shared by every stored session; each row keys its cells by these same
        /// instances.
        /// </summary>
        static readonly Header Eid = new Header("F1AEID", true), Weight = new Header("F11NWeight", false), Date = new Header("F12DDate", false), Breed = new Header("F13OBreed", false);

        /// <summary>A stored XRS2 session of three animals (EID, weight, date, breed).</summary>
        static async Task<Session> StoreSession(int fileIndex, string name, DateTime start, params object[] weights)
        {
            // Each weight becomes one row, and its EID is 98200041100 followed by the row index,
            // so three rows give 982000411000 to 982000411002. NumberOfRecords is the weight
            // count, and the end is one hour after the start. Weights are written with the
            // invariant culture, so 350.5m becomes "350.5", and a string such as "4x0" passes
            // through unchanged.
            var session = new Session
            {
                CreatedAt = DateTime.Now,
                Meta = new SessionMeta
                {
                    FileIndex = fileIndex, FileName = name, NumberOfRecords = weights.Length, StartTimestamp = start, EndTimestamp = start.AddHours(1),
                    DeviceSerialNumber = "XR-9001", DeviceModel = "XRS2", DeviceMacAddress = "00:11:22:33:44:55"
                },
                SessionData = new Table
                {
                    Headers = new List<Header> { Weight, Eid, Date, Breed },
                    Rows = weights.Select((w, i) => new Dictionary<Header, ValueType>
                    {
                        [Weight] = new ValueType { DataType = DataType.Numeric, DecimalStore = Convert.ToString(w, System.Globalization.CultureInfo.InvariantCulture) },
                        [Eid] = new ValueType("98200041100" + i),
                        [Date] = new ValueType(start),
                        [Breed] = new ValueType("Angus")
                    }).ToList()
                }
            };
            await GenericStorage<SessionMeta, Session>.SharedInstance.SaveObjectAsync(session);
            return session;
        }

        static (NavigationPage sessions, NavigationPage transactions) OpenTabs()
        {
            var app = (App)Application.Current;
            // ShowPrimaryTabbedPage replaces MainPage with the tabs. The sessions and transactions
            // tabs are the NavigationPages whose roots are those pages.
            app.ShowPrimaryTabbedPage();
            var tabs = ((TabbedPage)app.MainPage).Children.OfType<NavigationPage>().ToList();
            return (tabs.Single(t => t.RootPage is SessionListPage), tabs.Single(t => t.RootPage is TransactionsPage));
        }

        static ListView List(Page page) => (ListView)((ContentPage)page).Content;

        /// <summary>
        /// Only visible labels count, taken in logical-tree order, so a row's hidden texts are left
        /// out.
        /// </summary>
        static IEnumerable<string> Texts(Cell cell) => Descendants<Label>(((ViewCell)cell).View).Where(l => l.IsVisible).Select(l => l.Text);

        static IEnumerable<TView> Descendants<TView>(Element root)
        {
            foreach (var child in ((IElementController)root).LogicalChildren)
            {
                if (child is TView view)
                    yield return view;
                foreach (var inner in Descendants<TView>(child))
                    yield return inner;
            }
        }

        /// <summary>
        /// Returns the tapped cell so its labels can be read afterwards.
        /// </summary>
        static Cell Tap(ListView list, int index)
        {
            var cell = ((ITemplatedItemsView<Cell>)list).TemplatedItems[index];
            ((IListViewController)list).NotifyRowTapped(index, cell);
            return cell;
        }

        /// <summary>
        /// Must run on the main thread: it waits for the tab's top page, raises Appearing on it
        /// itself, and returns it.
        /// </summary>
        static async Task<TPage> Appeared<TPage>(NavigationPage tab, string what) where TPage : Page
        {
            await Until(() => tab.CurrentPage is TPage, what);
            ((IPageController)tab.CurrentPage).SendAppearing();
            return (TPage)tab.CurrentPage;
        }

        [Fact]
        public async Task SessionsTabListsStoredSessionsNewestFirstWithTheirUploadState()
        {
            var rows = await OnMain(async () =>
            {
                // Yards starts later than Paddock A, so newest-first puts Yards at index 0.
                await StoreSession(1, "Paddock A", new DateTime(2024, 3, 5, 9, 0, 0), 350.5m, 360.5m, 371m);
                var yards = await StoreSession(2, "Yards", new DateTime(2024, 4, 1, 8, 0, 0), 410m);
                // An upload record whose failure has no row errors marks Yards with a single
                // error.
                await GenericStorage<SessionMeta, SessionUpload>.SharedInstance.SaveObjectAsync(new SessionUpload
                {
                    SessionMeta = yards.Meta, FarmId = 77, CreatedAt = DateTime.Now,
                    LastLivestockUploadException = new ExceptionWrapper { Message = "Farm 77 refused", UploadErrors = new List<UploadError>() }
                });

                var (tab, _) = OpenTabs();
                var page = await Appeared<SessionListPage>(tab, "the session list");
                var model = (SessionListViewModel)page.BindingContext;
                // The cells are read only after both sessions have loaded their animal counts.
                await Until(() => model.Sessions.Count == 2 && model.Sessions.All(s => s.AnimalCountLoaded), "the stored sessions");
                var list = List(page);
                return Enumerable.Range(0, 2).Select(i =>
                {
                    var cell = ((ITemplatedItemsView<Cell>)list).TemplatedItems[i];
                    var vm = (SessionViewModel)cell.BindingContext;
                    return (Texts(cell).ToList(), vm.ShowsSingleError);
                }).ToList();
            });

            // Only the first three texts are compared: the name, the start date as day/month/year,
            // and a record count that uses the singular for one.
            Assert.Equal(new[] { "Yards", "01/04/2024", "1 record" }, rows[0].Item1.Take(3));
            Assert.True(rows[0].Item2);
            Assert.Equal(new[] { "Paddock A", "05/03/2024", "3 records" }, rows[1].Item1.Take(3));
            Assert.False(rows[1].Item2);
        }

        [Fact]
        public async Task SessionDetailsShowStatisticsAndRowsAndAnAnimalRowShowsItsUploadError()
        {
            var (details, animal) = await OnMain(async () =>
            {
                // Weights 200, 250 and 300 give an average of 250, a minimum of 200 and a maximum
                // of 300.
                var session = await StoreSession(3, "Weaners", new DateTime(2024, 5, 2, 7, 30, 0), 200m, 250m, 300m);
                // The stored failure names row "2", which is the second animal, at index 1 of the
                // cells.
                await GenericStorage<SessionMeta, SessionUpload>.SharedInstance.SaveObjectAsync(new SessionUpload
                {
                    SessionMeta = session.Meta, FarmId = 5, CreatedAt = DateTime.Now,
                    LastLivestockUploadException = new ExceptionWrapper
                    {
                        Message = "Bad rows",
                        UploadErrors = new List<UploadError> { new UploadError { Row = "2", Description = "'2x' is not a number." } }
                    }
                });

                var (tab, _) = OpenTabs();
                var list = await Appeared<SessionListPage>(tab, "the session list");
                var model = (SessionListViewModel)list.BindingContext;
                await Until(() => model.Sessions.Count == 1 && model.Sessions[0].AnimalCountLoaded, "the stored session");

                Tap(List(list), 0);
                var page = await Appeared<SessionDetailsPage>(tab, "the session details");
                var detailsModel = (SessionDetailsViewModel)page.BindingContext;
                await Until(() => detailsModel.Cells.Count == 3, "the animal rows");

                // Index 1 is the animal with the row error.
                Tap(List(page), 1);
                var animalPage = await Appeared<AnimalPage>(tab, "the animal page");
                return (detailsModel, (AnimalViewModel)animalPage.BindingContext);
            });

            Assert.True(details.AnimalStatistics.IsVisible);
            Assert.Equal((250d, 200d, 300d), (details.AnimalStatistics.WeightAverage, details.AnimalStatistics.WeightMin, details.AnimalStatistics.WeightMax));
            var second = details.Cells[1];
            // The second row shows EID 982000411001 and weight 250, without decimals.
            Assert.Equal(("EID", "982000411001", "Weight", "250"), (second.FirstRowHeader, second.FirstRowValue, second.SecondRowHeader, second.SecondRowValue));
            // Only the cell for row "2" has errors, so row numbers count from 1.
            Assert.Equal(new[] { false, true, false }, details.Cells.Select(c => c.HasErrors));
            Assert.Equal(T.SessionDetailsViewModelOneRowFailed, details.RowErrorText);

            // The animal page lists EID first, although the stored headers put Weight first.
            Assert.Equal(new[] { "EID", "Weight", "Date", "Breed" }, animal.Row.Select(r => r.Key.UserReadableName));
            // The date cell is formatted as a two-digit day, the month's name and the year.
            Assert.Equal("02 May 2024", animal.Row[2].Value);
            Assert.True(animal.HasErrors);
            // The row error's description is shown unchanged.
            Assert.Equal("'2x' is not a number.", animal.ErrorText);
        }

        [Fact]
        public async Task TransactionIsListedShownAndDeleted()
        {
            var (cellTexts, details, left) = await OnMain(async () =>
            {
                // Key t-1 is the only stored transaction: a partial success in which only the
                // second EID has an error.
                await GenericStorage<string, AnimalTransferModelUpload>.SharedInstance.SaveObjectAsync(new AnimalTransferModelUpload
                {
                    Key = "t-1",
                    CreatedAt = DateTime.UtcNow,
                    UploadDate = new DateTime(2024, 6, 1, 10, 15, 0),
                    Model = new AnimalTransferModel
                    {
                        AnimalMovementType = AnimalMovementTypes.NaitSend,
                        MovementDate = new DateTime(2024, 6, 1),
                        ExternalAnimalIds = new List<string> { "982000411000", "982000411001" },
                        JsonPayload = new NaitRequest()
                    },
                    Response = new AnimalTransferResponse
                    {
                        Message = "One animal was refused",
                        AnimalTransferResult = AnimalTransferResult.PartialSuccess,
                        AnimalErrors = new Dictionary<string, string> { ["982000411001"] = "Not registered" }
                    }
                });

                var (_, tab) = OpenTabs();
                var list = await Appeared<TransactionsPage>(tab, "the transactions");
                var model = (TransactionsViewModel)list.BindingContext;
                await Until(() => model.Transactions.Count == 1, "the stored transaction");
                var cell = Tap(List(list), 0);
                var texts = Texts(cell).ToList();

                var page = await Appeared<TransactionsDetailsPage>(tab, "the transaction details");
                var detailsModel = (TransactionDetailsViewModel)page.BindingContext;
                ((IMenuItemController)page.ToolbarItems.Single()).Activate();
                // The single toolbar item activated above deletes the transaction, and this
                // answers its confirmation with Ok.
                await AppStart.PressDialogButton("Ok");
                await Until(() => tab.CurrentPage is TransactionsPage, "the page to close after the delete");
                // Back on the list: it disappeared under the details page and now appears again.
                ((IPageController)tab.CurrentPage).SendDisappearing();
                ((IPageController)tab.CurrentPage).SendAppearing();
                await Until(() => model.Transactions.Count == 0, "the list without the transaction");
                // The store's keys are read after the delete to show the store is empty as well.
                return (texts, detailsModel, await GenericStorage<string, AnimalTransferModelUpload>.SharedInstance.GetPrimaryKeysForAllStoredObjectsAsync());
            });

            // The cell shows the movement type, the upload time as day/month/year hours:minutes,
            // the animal count and the response message.
            Assert.Equal(new[] { "NAIT Send", "01/06/2024 10:15", "2", "One animal was refused" }, cellTexts);
            Assert.True(details.HasErrors);
            Assert.Equal(("NAIT Send, 01/06/2024", T.SessionDetailsViewModelOneRowFailed), (details.TransactionInfo, details.RowsFailed));
            // Each EID becomes one line, and an EID with an error gets the error text after a
            // colon.
            Assert.Equal(new[] { "982000411000", "982000411001: Not registered" }, details.CellsData);
            Assert.NotNull(details.NaitRequest);
            Assert.Empty(left);
        }

        [Fact]
        public void RowTextAndMarkersFollowDownloadUploadLoginAndFarm()
        {
            // One farm, id 5, which the allocation below points to, so its name Hill fills the
            // status texts.
            var farms = new List<(string, int, string)> { ("Hill", 5, "NZ") };
            var meta = new SessionMeta { FileIndex = 1, FileName = "S", DeviceModel = "XRS2" };
            // Each row string becomes one UploadError, and a null row gives an error with no row,
            // described as Farm closed, which the processor reports as a general error.
            ExceptionWrapper Failure(params string[] rows) => new ExceptionWrapper
            {
                Message = "failed",
                UploadErrors = rows.Select(r => new UploadError { Row = r, Description = r == null ? "Farm closed" : "Bad weight" }).ToList()
            };
            SessionUpload Upload(bool exists, bool success, bool running, ExceptionWrapper error) =>
                new SessionUpload { SessionMeta = meta, ExistsOnLivestock = exists, SuccessfullyUploadedToLivestock = success, UploadInProgress = running, LastLivestockUploadException = error };
            var allocated = new SessionFarmAllocation { Meta = meta, FarmId = 5 };

            // Each case gives the sync status, upload record, allocation and login, then the
            // expected row text, red triangle, number in the red circle and re-upload button. An
            // upload with row errors still reads Uploaded to but shows the error count: errors for
            // "2" and "4,5" give 2 in the circle. A failure with no row shows the triangle, and
            // with login false the same failure shows nothing.
            var cases = new (SessionSynchronisationStatus status, SessionUpload upload, SessionFarmAllocation farm, bool login, string text, bool triangle, int circle, bool reUpload)[]
            {
                (SessionSynchronisationStatus.Downloaded, null, allocated, true, string.Format(T.SessionViewModelWaitingToUploadToFarm, "Hill"), false, 0, false),
                (SessionSynchronisationStatus.Downloaded, null, null, true, T.SessionViewModelNoFarmAllocated, false, 0, false),
                (SessionSynchronisationStatus.Downloaded, Upload(false, false, true, null), allocated, true, string.Format(T.SessionViewModelUploading, "Hill"), false, 0, false),
                (SessionSynchronisationStatus.Downloaded, Upload(true, true, false, null), allocated, true, string.Format(T.SessionViewModelUploadedTo, "Hill"), false, 0, false),
                (SessionSynchronisationStatus.Downloaded, Upload(true, true, false, Failure("2", "4,5")), allocated, true, string.Format(T.SessionViewModelUploadedTo, "Hill"), false, 2, true),
                (SessionSynchronisationStatus.Downloaded, Upload(false, false, false, Failure((string)null)), allocated, true, string.Format(T.SessionViewModelFailedToUploadTo, "Hill"), true, 0, true),
                (SessionSynchronisationStatus.Downloaded, Upload(false, false, false, Failure((string)null)), allocated, false, "", false, 0, false),
                (SessionSynchronisationStatus.FailedToDownload, null, allocated, true, T.SessionViewModelFailedToDownload, true, 0, false),
                (SessionSynchronisationStatus.DownloadInProgress, null, allocated, true, T.SessionViewModelDownloading, false, 0, false),
            };
            foreach (var c in cases)
            {
                // Built fresh for each case from the same meta and farm list.
                var p = new SessionUploadProgressProcessor(meta, c.status, c.upload, c.farm, c.login, farms);
                Assert.Equal((c.text, c.triangle, c.circle, c.reUpload),
                    (p.SessionRowText, p.SessionRowShowRedTriangle, p.SessionRowShowsNumberInRedCircle, p.SessionDetailsShowsReUploadButton));
            }

            // A failure with both a general and row errors shows the generic message; rows count one by one.
            var mixed = new SessionUploadProgressProcessor(meta, SessionSynchronisationStatus.Downloaded,
                Upload(false, false, false, Failure(null, "4,5")), allocated, true, farms);
            // Here the single row error lists "4,5" and the row count is 2, while the error
            // without a row brings the generic message.
            Assert.Equal((true, T.SessionUploadGenericError, string.Format(T.SessionDetailsViewModelRowsFailed, 2)),
                (mixed.SessionDetailsShowGeneralError, mixed.SessionErrorDetailsText, mixed.RowErrorString));
        }

        /// <summary>
        /// Registers a user on the server and logs in through the service itself, without pages,
        /// then returns the service and the user's farm id.
        /// </summary>
        async Task<(IMiHubLivestockService service, int farmId)> LoggedIn()
        {
            var user = server.State.AddUser($"user-{Guid.NewGuid():N}@farm.example", "Secret-1", farmName: "Hill", country: "New Zealand");
            var service = BasicDependencyService.Get<IMiHubLivestockService>();
            await service.LoginAsync(user.Email, "Secret-1");
            Assert.True(service.LoginCredentialsValid);
            return (service, user.CurrentFarmId.Value);
        }

        [Fact]
        public async Task BackgroundSyncUploadsStoredSessionsAndSkipsOneTheFarmHasAlready()
        {
            var (service, farmId) = await OnMain(LoggedIn);
            var (paddock, yards) = await OnMain(async () =>
            {
                var app = (App)Application.Current;
                var state = app.GetApplicationState();
                // The user's farm is set as the default and only farm, so the session list later
                // names it Hill.
                state.DefaultFarmId = farmId;
                state.Farms = new List<(string, int, string)> { ("Hill", farmId, "New Zealand") };
                app.SaveApplicationState(state);
                return (await StoreSession(1, "Paddock A", new DateTime(2024, 3, 5, 9, 0, 0), 350.5m, 360m),
                        await StoreSession(2, "Yards", new DateTime(2024, 4, 1, 8, 0, 0), 410m));
            });
            // The farm got "Paddock A" earlier (from this scale, through another phone).
            Assert.Null(await service.UploadSessionToCloudAsync(new SessionUpload { SessionMeta = paddock.Meta, FarmId = farmId }));
            // From here on, only requests made by the sync are kept.
            lock (requests) requests.Clear();

            // The job scheduler of the first-started activity, where the sync is queued as a job.
            var scheduler = (Android.App.Job.JobScheduler)firstStart.Value.GetSystemService(Android.Content.Context.JobSchedulerService);
            await OnMain(async () =>
            {
                BasicDependencyService.Get<IBackgroundNetworkSync>().TriggerNetworkSync();
                // The sync counts as finished once no pending job carries the sync job's id.
                await Until(() => scheduler.AllPendingJobs.All(j => j.Id != 1234567), "the sync job to finish");
                return true;
            });

            // The sync's session requests (its user activities and device registration come after).
            lock (requests)
                Assert.Equal(new[] { "POST /Csv/SessionsExist", "POST /json/session" }, requests.Select(r => string.Join(" ", r.Split(' ', '?').Take(2)))
                    .Where(r => r != "GET /manifest.json" && r != "POST /api/UserActivities").Distinct());
            // Above, each request line is cut at spaces and '?' to its method and path, so "POST
            // /json/session?x" becomes "POST /json/session". The server holds Paddock A with two
            // rows from the direct upload and Yards with one row from the sync.
            Assert.Equal(new[] { ("Paddock A", 2), ("Yards", 1) }, server.UploadedSessions.OrderBy(u => u.FileIndex).Select(u => (u.SessionName, u.Rows.Count)));
            var uploads = GenericStorage<SessionMeta, SessionUpload>.SharedInstance;
            foreach (var session in new[] { paddock, yards })
            {
                // Both stored upload records must end marked as uploaded and existing, including
                // Paddock A, which the sync found already on the farm.
                var upload = await uploads.LoadObjectAsync(session.Meta);
                Assert.True(upload.SuccessfullyUploadedToLivestock && upload.ExistsOnLivestock, session.Meta.FileName);
            }
            lock (requests)
                Assert.Single(requests, r => r.StartsWith("POST /json/session"));

            // After the single session post checked above, a fresh list view model loaded from
            // storage must show both sessions as uploaded to Hill.
            var rows = await OnMain(async () =>
            {
                var list = new SessionListViewModel(BasicDependencyService.Get<ICloudSynchroniser>(), service);
                await list.LoadAsync();
                return list.Sessions.Select(s => s.Progress).ToList();
            });
            Assert.Equal(new[] { string.Format(T.SessionViewModelUploadedTo, "Hill"), string.Format(T.SessionViewModelUploadedTo, "Hill") }, rows);
        }

        [Fact]
        public async Task UploadRulesForbiddenFarmBadRowsRepeatAndSessionsExist()
        {
            var (service, farmId) = await OnMain(LoggedIn);
            // Good has two valid weights, while the second row of bad holds the string "4x0".
            var good = await OnMain(() => StoreSession(1, "Paddock A", new DateTime(2024, 3, 5, 9, 0, 0), 350.5m, 360m));
            var bad = await OnMain(() => StoreSession(2, "Yards", new DateTime(2024, 4, 1, 8, 0, 0), 410m, "4x0"));

            // A farm id the user does not own, here the user's own id plus 1000, is refused with
            // 403 and the server's message.
            var forbidden = await Assert.ThrowsAsync<UploadErrorException>(() =>
                service.UploadSessionToCloudAsync(new SessionUpload { SessionMeta = good.Meta, FarmId = farmId + 1000 }));
            Assert.Equal((HttpStatusCode.Forbidden, $"You may not upload to farm {farmId + 1000}."), (forbidden.ErrorCode, forbidden.Message));

            // A clean upload returns null.
            Assert.Null(await service.UploadSessionToCloudAsync(new SessionUpload { SessionMeta = good.Meta, FarmId = farmId }));
            // The bad weight is reported as row "2", counting from 1, with the server's text.
            var rowError = await service.UploadSessionToCloudAsync(new SessionUpload { SessionMeta = bad.Meta, FarmId = farmId });
            Assert.Equal(("2", "'4x0' is not a number."), (rowError.Errors.Single().Row, rowError.Errors.Single().Description));

            // The same session again: the cloud says it has it, and the last stored outcome stands.
            var earlier = new ExceptionWrapper(rowError);
            var repeat = await service.UploadSessionToCloudAsync(new SessionUpload { SessionMeta = good.Meta, FarmId = farmId, LastLivestockUploadException = earlier });
            // The returned error carries the stored row, but with status OK.
            Assert.Equal(("2", HttpStatusCode.OK), (repeat.Errors.Single().Row, repeat.ErrorCode));

            // Same index, name and times as good, but three records instead of two.
            var changed = new SessionMeta
            {
                FileIndex = 1, FileName = "Paddock A", NumberOfRecords = 3, StartTimestamp = good.Meta.StartTimestamp, EndTimestamp = good.Meta.EndTimestamp,
                DeviceSerialNumber = "XR-9001", DeviceModel = "XRS2", DeviceMacAddress = good.Meta.DeviceMacAddress
            };
            var never = new SessionMeta { FileIndex = 3, FileName = "Bulls", StartTimestamp = new DateTime(2024, 5, 1), DeviceSerialNumber = "XR-9001", DeviceModel = "XRS2", DeviceMacAddress = good.Meta.DeviceMacAddress };
            // Results are sorted by file index before comparing: the uploaded session exists, and
            // the never-uploaded one is unknown.
            var known = (await service.CheckIfSessionsWereAlreadyUploaded(farmId, new[] { good.Meta, never })).ToList();
            Assert.Equal(new[] { SessionUniqueness.Exists, SessionUniqueness.Unknown }, known.OrderBy(k => k.Meta.FileIndex).Select(k => k.Uniqueness));
            var outdated = (await service.CheckIfSessionsWereAlreadyUploaded(farmId, new[] { changed })).Single();
            // A changed record count makes the same session outdated.
            Assert.Equal(SessionUniqueness.Outdated, outdated.Uniqueness);
            // Checking against a farm the user does not own throws from the HTTP layer.
            await Assert.ThrowsAsync<System.Net.Http.HttpRequestException>(() => service.CheckIfSessionsWereAlreadyUploaded(farmId + 1000, new[] { good.Meta }));
        }
    }
}
