using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DataLink.CrossCutting;
using DataLink.Hardware.Scales;
using DataLink.Services.Interfaces;
using DataLink.UI.Helpers;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels.SessionRecording
{
    /// <summary>
    /// Live weighing with a connected S2 or S3: reads the live weight while the screen shows and
    /// records the stable weight, with the animal's VID (individual session) or the animal count
    /// (group session), into the software scale's open session.
    /// </summary>
    public class SessionRecordingViewModel : ObservableObject
    {
        /// <summary>
        /// Time between two live weight reads.
        /// </summary>
        public static readonly TimeSpan ReadInterval = TimeSpan.FromMilliseconds(250);

        readonly BluetoothLowEnergyScale _bleScale;
        readonly SoftwareScale _softwareScale;
        bool _running;
        int _generation;

        string _weight = "0.0";
        bool _stable;
        bool _linkLost;
        bool? _isKgs;
        string _units;
        string _vid;
        string _animalCount;
        bool _keyboardVisible;
        bool _recorded;
        string _sessionName;
        int _numberOfRecords;

        public SessionRecordingViewModel(BluetoothLowEnergyScale bleScale, SoftwareScale softwareScale)
        {
            _bleScale = bleScale;
            _softwareScale = softwareScale;
            RecClickedCommand = new Command(async () => await RecordAsync());
            KeyboardToggleCommand = new Command(() => BasicDependencyService.Get<IKeyboardService>()?.DismissKeyboard());
        }

        /// <summary>
        /// The scale's units code: 0 is kilograms, 1 is pounds.
        /// </summary>
        public static bool IsKilograms(int units) => units != 1;

        public string Weight { get => _weight; private set => SetProperty(ref _weight, value); }
        public bool Stable { get => _stable; private set => SetProperty(ref _stable, value); }

        /// <summary>
        /// True while the scale does not answer.
        /// </summary>
        public bool LinkLost { get => _linkLost; private set { if (SetProperty(ref _linkLost, value)) OnPropertyChanged(nameof(LinkUp)); } }
        public bool LinkUp => !LinkLost;
        public bool? IsKgs { get => _isKgs; private set => SetProperty(ref _isKgs, value); }
        public string Units { get => _units; private set => SetProperty(ref _units, value); }
        public bool IsIndividual => _softwareScale.IsIndividual;
        public bool IsGroup => !_softwareScale.IsIndividual;
        public string Vid { get => _vid; set => SetProperty(ref _vid, value); }
        public string AnimalCount { get => _animalCount; set => SetProperty(ref _animalCount, value); }
        public bool KeyboardVisible { get => _keyboardVisible; set => SetProperty(ref _keyboardVisible, value); }

        /// <summary>
        /// True once the weight shown has been recorded, until the weight changes.
        /// </summary>
        public bool Recorded { get => _recorded; private set => SetProperty(ref _recorded, value); }
        public string SessionName { get => _sessionName; private set => SetProperty(ref _sessionName, value); }
        public int NumberOfRecords { get => _numberOfRecords; private set => SetProperty(ref _numberOfRecords, value); }

        public ICommand RecClickedCommand { get; }
        public ICommand KeyboardToggleCommand { get; }

        /// <summary>
        /// Reads the units, opens a new individual session when the software scale has none, then
        /// reads the live weight until Stop. Runs on the main thread, as the scale requires.
        /// </summary>
        public async Task StartAsync()
        {
            if (_running)
                return;
            _running = true;
            // A loop still waiting from before a Stop ends instead of reading alongside this one.
            var generation = ++_generation;

            try
            {
                var units = await _bleScale.GetWeightUnitsAsync();
                IsKgs = IsKilograms(units);
                Units = IsKgs.Value ? Translations.Translations.LiveWeightPageKgs : Translations.Translations.LiveWeightPagePounds;

                await _softwareScale.InitialiseAsync();
                if (!_softwareScale.HasStoredSession)
                {
                    await _softwareScale.PrepareNewSession(
                        $"{_bleScale.ModelName} {await SoftwareScale.NextSessionNumber()}",
                        await _bleScale.GetSerialNumberAsync(),
                        await _bleScale.GetFirmwareVersionAsync(),
                        _bleScale.ModelName,
                        await _bleScale.GetBluetoothMac(),
                        true);
                }
                ShowSession();
            }
            catch (Exception)
            {
                LinkLost = true;
            }

            while (_running && generation == _generation)
            {
                await ReadWeightAsync();
                await Task.Delay(ReadInterval);
            }
        }

        public void Stop()
        {
            _running = false;
        }

        public async Task ReadWeightAsync()
        {
            try
            {
                var (weight, stable) = await _bleScale.GetWeightAsync();
                if (weight != Weight)
                    Recorded = false;
                Weight = weight;
                Stable = stable;
                LinkLost = false;
            }
            catch (Exception)
            {
                Stable = false;
                LinkLost = true;
            }
        }

        /// <summary>
        /// Records the weight shown when it is stable and not yet recorded. Returns whether a row
        /// was stored.
        /// </summary>
        public async Task<bool> RecordAsync()
        {
            if (LinkLost || !Stable || Recorded)
                return false;

            Recorded = true;
            try
            {
                if (IsIndividual)
                    await _softwareScale.AddWeightRecord(Weight, Vid ?? "");
                else
                    await _softwareScale.AddWeightRecord(Weight, animalCount: int.TryParse(AnimalCount, out var count) ? count : (int?)null);
            }
            catch (Exception)
            {
                Recorded = false;
                return false;
            }

            Vid = null;
            ShowSession();
            return true;
        }

        void ShowSession()
        {
            SessionName = _softwareScale.LastSessionName;
            NumberOfRecords = _softwareScale.Session?.Meta?.NumberOfRecords ?? 0;
            OnPropertyChanged(nameof(IsIndividual));
            OnPropertyChanged(nameof(IsGroup));
        }
    }
}
