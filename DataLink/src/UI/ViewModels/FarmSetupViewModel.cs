/*
 * Backs the farm setup screen. The user names the farm and picks a country and region, which are
 * written to the livestock service before the main tabs are shown. The constructor seeds the
 * country from the version check and fills Regions for it. Changing SelectedCountry refills
 * Regions and resets SelectedRegion to its first entry. RequestInProgress is set while LoadAsync
 * or RegisterActionAsync runs, and every setter that FormValid depends on raises FormValid's
 * change notice. After a save, the farms are fetched again into the stored application state, and
 * stored sessions are given a farm before a network sync is triggered.
 */
using DataLink.CrossCutting;
using DataLink.DataLinkLogic;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Model;
using DataLink.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels
{
    public class FarmSetupViewModel : BindableObject
    {
        /// <summary>
        /// SetValue on this two-way bindable property already raises the notice for FarmName
        /// itself, so the setter only adds notices for the values derived from it.
        /// </summary>
        public static readonly BindableProperty FarmNameProperty = BindableProperty.Create(nameof(FarmName), typeof(string), typeof(FarmSetupViewModel), null, BindingMode.TwoWay);

        /// <summary>
        /// While this is true, FormValid is false, so anything bound to FormValid sees the form as
        /// invalid during a request.
        /// </summary>
        public static readonly BindableProperty RequestInProgressProperty = BindableProperty.Create(nameof(RequestInProgress), typeof(bool), typeof(FarmSetupViewModel), false, BindingMode.TwoWay);

        private List<string> countries;
        private string selectedCountry;
        private DataLink.Cloud.MiHubLivestock.IMiHubLivestockService miHubLivestockService;
        /// <summary>
        /// Called with a title and a message; both failure paths pass the translated Error title.
        /// </summary>
        private Action<string, string> showAlert;
        /// <summary>
        /// Invoked only at the end of a registration in which nothing threw.
        /// </summary>
        private System.Action showPrimaryTabs;

        private string selectedRegion;
        /// <summary>
        /// One collection instance is cleared and refilled but never replaced, so bindings to
        /// Regions keep tracking the same object.
        /// </summary>
        private ObservableCollection<string> regions = new ObservableCollection<string>();

        public FarmSetupViewModel(DataLink.Cloud.MiHubLivestock.IMiHubLivestockService service,
            Action<string, string> showAlert, System.Action showPrimaryTabs, IVersionCheck versionCheck)
        {
            miHubLivestockService = service;
            this.showAlert = showAlert;

            countries = Model.CountryModel.Countries;
            // A missing or unlisted country falls back to the first entry of the country list.
            selectedCountry = versionCheck.Country ?? "";

            if (!countries.Contains(selectedCountry))
            {
                selectedCountry = countries[0];
            }

            var regionsList = DataLink.Model.CountryModel.GetRegionsFor(selectedCountry);

            foreach (var region in regionsList)
            {
                Regions.Add(region);
            }

            // Special case for countries with no regions
            if (regionsList.Count == 0) { Regions.Add(selectedCountry); }

            // Goes through the setter, which assigns because selectedRegion starts as null.
            SelectedRegion = Regions[0];

            // Failures inside RegisterActionAsync are caught there and shown as an alert, so the
            // command itself does not surface them.
            OkCommand = new Command(async () => await RegisterActionAsync());
            this.showPrimaryTabs = showPrimaryTabs;
        }

        public async Task LoadAsync()
        {
            // Polls every 500 ms until no other request holds the flag, then claims it for this
            // load.
            while (RequestInProgress) { await Task.Delay(500); }
            RequestInProgress = true;

            try
            {
                (int? defaultFarmId, var farms) = await miHubLivestockService.GetFarmsAsync();
                // Only the first farm's name is shown; a failure in the fetch or here is reported
                // through showAlert, and finally clears the flag.
                FarmName = farms[0].farm;
            }
            catch (Exception)
            {
                showAlert(UI.Translations.Translations.Error, UI.Translations.Translations.FarmSetupViewModelFailedToGetFarm);
            }
            finally
            {
                RequestInProgress = false;
            }
        }
        /// <summary>
        /// For example, a FarmName of "  " makes FarmNameValid false and so FormValid false,
        /// whatever the country and region hold.
        /// </summary>
        public bool FormValid { get { return FarmNameValid && !RequestInProgress && !String.IsNullOrWhiteSpace(SelectedCountry) && !String.IsNullOrWhiteSpace(SelectedRegion); } }
        public bool FarmNameValid { get { return !String.IsNullOrWhiteSpace(FarmName); } }
        public string FarmName
        {
            get { return (string)GetValue(FarmNameProperty); }
            set
            {
                SetValue(FarmNameProperty, value);
                OnPropertyChanged("FormValid");
                OnPropertyChanged("FarmNameValid");
            }
        }

        public IEnumerable<string> Countries
        {
            get { return countries; }
        }

        public string SelectedCountry
        {
            get { return selectedCountry; }
            set
            {
                // There is no equality check, so assigning the same country still rebuilds Regions
                // and resets SelectedRegion.
                selectedCountry = value;

                var regionsList = DataLink.Model.CountryModel.GetRegionsFor(selectedCountry);

                Regions.Clear();
                foreach (var region in regionsList)
                {
                    Regions.Add(region);
                }

                // Special case for countries with no regions
                if (regionsList.Count == 0) { Regions.Add(selectedCountry); }

                // The region is always reset to the first entry; for a country without regions,
                // that entry is the country name.
                SelectedRegion = Regions[0];

                OnPropertyChanged("SelectedCountry");
                OnPropertyChanged("FormValid");
            }
        }

        public ObservableCollection<string> Regions
        {
            get
            {
                return regions;
            }
        }

        public string SelectedRegion
        {
            get { return selectedRegion; }
            set
            {
                // Notices are raised only on a real change, so reassigning the current region
                // stays silent.
                if (selectedRegion != value)
                {
                    selectedRegion = value;

                    OnPropertyChanged("SelectedRegion");
                    OnPropertyChanged("FormValid");
                }
            }
        }

        public bool RequestInProgress
        {
            get { return (bool)GetValue(RequestInProgressProperty); }
            set
            {
                SetValue(RequestInProgressProperty, value);
                OnPropertyChanged("FormValid");
            }
        }

        public ICommand OkCommand { get; set; }

        public async Task RegisterActionAsync()
        {
            try
            {
                // Validation runs before the flag is set; the finally block still clears it on
                // this early return.
                if (string.IsNullOrWhiteSpace(FarmName))
                {
                    showAlert(UI.Translations.Translations.Error, UI.Translations.Translations.FarmNameRequired);
                    return;
                }
                RequestInProgress = true;

                // get farm list and use the first farm from it for all updates
                (int? defaultFarmId, var farms) = await miHubLivestockService.GetFarmsAsync();
                bool registerFarmSucceeded = false;

                // Trimmed before the update, so the service and the tracking event both receive
                // the trimmed name, and the setter re-raises the form notices.
                FarmName = FarmName.Trim();

                try
                {
                    await miHubLivestockService.UpdateFarm(farms[0].id, FarmName, SelectedCountry, SelectedRegion);
                    // Set after the farm update alone, so if UpdateUser then throws, the event
                    // still records true.
                    registerFarmSucceeded = true;

                    await miHubLivestockService.UpdateUser(SelectedCountry, SelectedRegion);
                }
                finally
                {
                    // Logged whether or not the updates threw; an exception still reaches the
                    // outer catch afterwards and shows the update-failed alert.
                    var metaData = new Dictionary<string, object>()
                       {
                          {"register_farm_succeeded", registerFarmSucceeded},
                          {"farm_name", FarmName }
                       };

                    BasicDependencyService.Get<IUserTrackingService>().LogCustomEvent("app-register-confirm-farm", "FarmSetup", metaData);
                }

                // The state is refreshed from the service so DefaultFarmId and Farms reflect the
                // farm just updated, and CountryId is derived before the state is saved.
                var state = ((App)App.Current).GetApplicationState();
                (state.DefaultFarmId, state.Farms) = await miHubLivestockService.GetFarmsAsync();
                SetCountryFromDefaultFarm(state);
                ((App)App.Current).SaveApplicationState(state);

                // With more than one farm, this only queues the farm choice popup and returns
                // before the user picks.
                await CheckSessionUploads(state.DefaultFarmId, state.Farms);

                BasicDependencyService.Get<IBackgroundNetworkSync>().TriggerNetworkSync();

                // Reached only if every step above succeeded.
                showPrimaryTabs();
            }
            catch (Exception)
            {
                showAlert(UI.Translations.Translations.Error, UI.Translations.Translations.FarmSetupViewModelFailedToUpdateFarm);
            }
            finally
            {
                RequestInProgress = false;
            }
        }

        /// <summary>
        /// Sets the state's CountryId from the country of its default farm (log-in and farm setup
        /// both call it after fetching the farms).
        /// </summary>
        public static void SetCountryFromDefaultFarm(ApplicationModel state)
        {
            if (state.Farms != null && state.Farms.Any())
            {
                var farm = state.Farms.FirstOrDefault(f => f.id == state.DefaultFarmId);
                // Compares the farm's country with the English names of three fixed list entries.
                // If none matches, CountryId keeps its old value. If no farm has DefaultFarmId,
                // FirstOrDefault yields a default tuple with a null country, so no branch matches.
                if (farm.country == DataLink.Model.CountryModel.DataLinkCountryList[150].CountryEnglishName)
                {
                    state.CountryId = 150;
                }
                else if (farm.country == DataLink.Model.CountryModel.DataLinkCountryList[11].CountryEnglishName)
                {
                    state.CountryId = 11;
                }
                else if (farm.country == DataLink.Model.CountryModel.DataLinkCountryList[206].CountryEnglishName)
                {
                    state.CountryId = 206;
                }
            }
        }

        /// <summary>
        /// Allocates every stored session to a farm so uploads can proceed. A single farm is used
        /// directly, several farms ask the user, and no sessions just triggers a sync. An empty
        /// farm list does nothing.
        /// </summary>
        public static async Task CheckSessionUploads(int? defaultFarmId, List<(string farm, int id, string country)> farms)
        {
            if (farms.Any())
            {
                var sessionsStorage = GenericStorage<SessionMeta, Session>.SharedInstance;
                var allSessionMetas = await sessionsStorage.GetPrimaryKeysForAllStoredObjectsAsync();

                var farmStorage = GenericStorage<SessionMeta, SessionFarmAllocation>.SharedInstance;
                // Because all saved allocations are removed first, every stored session is treated
                // below as having no farm.
                await farmStorage.ClearStorageAsync(); // this is to clean up cached farm ids

                var farmStorageMetas = await farmStorage.GetPrimaryKeysForAllStoredObjectsAsync();

                var sessionMetasWithNoFarm = allSessionMetas.ToList();

                if (allSessionMetas.Count > 0)
                {
                    if (farms.Count > 1)
                    {
                        // The popup is shown on the main thread; this method does not wait for the
                        // user's choice.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // The singular title is used for one session. For three sessions, the
                            // plural title is formatted with 3.
                            var popupTitle = sessionMetasWithNoFarm.Count == 1 ? Translations.Translations.SelectFarmForSessionToUploadTo : string.Format(Translations.Translations.SelectFarmForSessionsToUploadTo, sessionMetasWithNoFarm.Count);
                            // Offers each farm by id and name, with the default farm preselected.
                            var popupModal = new Views.SelectPopup(popupTitle, farms.ToDictionary(a => a.id, b => b.farm), defaultFarmId, DataLink.UI.Translations.Translations.UPLOAD);
                            // Each session is saved with the chosen farm id. The sync is triggered
                            // only after all of them are saved.
                            popupModal.EventSelected += async (selectedId) =>
                            {
                                foreach (var meta in sessionMetasWithNoFarm)
                                {
                                    await farmStorage.SaveObjectAsync(new SessionFarmAllocation { Meta = meta, FarmId = selectedId }, ignoreImmutableStore: false);
                                }
                                BasicDependencyService.Get<IBackgroundNetworkSync>().TriggerNetworkSync();
                            };
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(popupModal);
                        });
                    }
                    else
                    {
                        // only one farm
                        foreach (var meta in sessionMetasWithNoFarm)
                        {
                            // With exactly one farm, every session is allocated to it without
                            // asking.
                            await farmStorage.SaveObjectAsync(new SessionFarmAllocation { Meta = meta, FarmId = farms.First().id }, ignoreImmutableStore: false);
                        }
                        BasicDependencyService.Get<IBackgroundNetworkSync>().TriggerNetworkSync();
                    }
                }
                else
                {
                    // No stored sessions need a farm, so only the sync is triggered.
                    BasicDependencyService.Get<IBackgroundNetworkSync>().TriggerNetworkSync();
                }
            }
        }
    }
}
