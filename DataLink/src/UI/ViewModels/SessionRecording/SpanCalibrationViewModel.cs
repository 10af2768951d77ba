using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using DataLink.Hardware.Scales;
using DataLink.UI.Helpers;
using Xamarin.Forms;
using T = DataLink.UI.Translations.Translations;

namespace DataLink.UI.ViewModels.SessionRecording
{
    /// <summary>
    /// The span calibration wizard over a connected S2 or S3: the intro reads the load bars' cell
    /// code and calibration state; the steps then set resolution and maximum capacity, zero the
    /// empty platform, set the test weight and calibrate the span against it.
    /// </summary>
    public class SpanCalibrationViewModel : ObservableObject
    {
        /// <summary>
        /// The scale's resolution codes and the resolution each gives.
        /// </summary>
        static readonly Dictionary<int, string> Resolutions = new Dictionary<int, string>
        {
            { 0, "0.001" }, { 1, "0.002" }, { 2, "0.005" }, { 3, "0.01" }, { 4, "0.02" }, { 5, "0.05" }, { 6, "0.1" }, { 7, "0.2" },
            { 8, "0.5" }, { 9, "1" }, { 10, "2" }, { 11, "5" }, { 12, "10" }, { 13, "20" }, { 14, "50" }
        };

        readonly BluetoothLowEnergyScale _bleScale;

        bool _isBusy;
        bool _introLoaded;
        bool _codeIs99;
        bool _isSpanCalibrated;
        string _labelAndCellCode;
        string _units;
        bool _loaded;
        Dictionary<int, string> _resolutionDictionary;
        KeyValuePair<int, string>? _currentResolution;
        string _maximumCapacity;
        bool _maximumCapacityValid;
        string _testValue;
        bool _testValueValid;

        public SpanCalibrationViewModel(BluetoothLowEnergyScale bleScale)
        {
            _bleScale = bleScale;
            Loading = LoadAsync();
        }

        /// <summary>
        /// The intro's read, started by the constructor.
        /// </summary>
        public Task Loading { get; private set; }

        public bool IsBusy { get => _isBusy; private set => SetProperty(ref _isBusy, value); }
        public bool IsSuccessfullySpanCalibrated { get; set; }
        public bool IsExitingWizard { get; set; }

        /// <summary>
        /// Closes the whole wizard; the intro page sets it.
        /// </summary>
        public Func<Task> ClosePageAsync { get; set; }

        public bool CodeIs99 { get => _codeIs99; private set => SetProperty(ref _codeIs99, value); }
        public bool CanClearCalibration { get => _isSpanCalibrated; private set => SetProperty(ref _isSpanCalibrated, value); }

        public bool CanBeginCalibration
        {
            get => _introLoaded;
            private set
            {
                if (SetProperty(ref _introLoaded, value))
                    OnPropertyChanged(nameof(ShowSpinnerButton));
            }
        }

        /// <summary>
        /// A spinner stands in for the buttons while the intro reads the scale.
        /// </summary>
        public bool ShowSpinnerButton => !_introLoaded;
        public string LabelAndCellCode { get => _labelAndCellCode; private set => SetProperty(ref _labelAndCellCode, value); }

        /// <summary>
        /// True once the calibration's current settings are read (step one).
        /// </summary>
        public bool Loaded { get => _loaded; private set => SetProperty(ref _loaded, value); }
        public Dictionary<int, string> ResolutionDictionary { get => _resolutionDictionary; private set => SetProperty(ref _resolutionDictionary, value); }
        public KeyValuePair<int, string>? CurrentResolution { get => _currentResolution; set => SetProperty(ref _currentResolution, value); }

        public string MaximumCapacity
        {
            get => _maximumCapacity;
            set
            {
                if (SetProperty(ref _maximumCapacity, value))
                    OnPropertyChanged(nameof(SpanCalibrationTestWeightValueMessageThree));
            }
        }

        public bool MaximumCapacityValid { get => _maximumCapacityValid; private set => SetProperty(ref _maximumCapacityValid, value); }

        public string TestValue
        {
            get => _testValue;
            set
            {
                if (SetProperty(ref _testValue, value))
                {
                    OnPropertyChanged(nameof(SpanCalibrationTestWeightCalibrationMessage));
                    OnPropertyChanged(nameof(SpanCalibrationSuccessMessage));
                }
            }
        }

        public bool TestValueValid { get => _testValueValid; private set => SetProperty(ref _testValueValid, value); }

        public string SpanCalibrationLoadbarCapacityMessageOne => string.Format(T.SpanCalibrationLoadbarCapacityMessageOne, _units);
        public string SpanCalibrationTestWeightValueMessageThree => string.Format(T.SpanCalibrationTestWeightValueMessageThree, MaximumCapacity, _units);
        public string SpanCalibrationTestWeightCalibrationMessage => string.Format(T.SpanCalibrationTestWeightCalibrationMessage, TestValue, _units);
        public string SpanCalibrationSuccessMessage => string.Format(T.SpanCalibrationSuccessMessage, TestValue, _units);

        async Task LoadAsync()
        {
            try
            {
                _units = SessionRecordingViewModel.IsKilograms(await _bleScale.GetWeightUnitsAsync()) ? T.LiveWeightPageKgs : T.LiveWeightPagePounds;
                OnPropertyChanged(nameof(SpanCalibrationLoadbarCapacityMessageOne));
                var cellCode = await _bleScale.GetCellCodeAsync();
                CodeIs99 = cellCode == "99";
                LabelAndCellCode = $"{T.SessionRecordingDiagnosticsLoadbarCellCode}: {cellCode}";
                CanClearCalibration = await _bleScale.SpanCalibrationCheckIsCalibrated();
                CanBeginCalibration = true;
            }
            catch (Exception e)
            {
                await ShowErrorAsync(e);
            }
        }

        /// <summary>
        /// Puts the scale in calibration mode and reads its resolution code, capacity and test
        /// weight as the steps' starting values.
        /// </summary>
        public Task<bool> PrepareForSpanCal() => StepAsync(async () =>
        {
            await _bleScale.SpanCalibrationPrepareAsync();
            var code = await _bleScale.SpanCalibrationGetResolutionCodeAsync();
            var capacity = await _bleScale.SpanCalibrationGetCapacityAsync();
            var testWeight = await _bleScale.SpanCalibrationGetTestWeightAsync();

            ResolutionDictionary = Resolutions;
            CurrentResolution = Resolutions.TryGetValue(code, out var resolution) ? new KeyValuePair<int, string>(code, resolution) : (KeyValuePair<int, string>?)null;
            MaximumCapacity = capacity.ToString(CultureInfo.CurrentCulture);
            TestValue = testWeight.ToString(CultureInfo.CurrentCulture);
            RerunValidation();
            Loaded = true;
            return true;
        });

        /// <summary>
        /// The maximum capacity is a positive number; the test weight a positive number no
        /// greater than it.
        /// </summary>
        public void RerunValidation()
        {
            var capacityValid = TryParse(MaximumCapacity, out var capacity) && capacity > 0;
            MaximumCapacityValid = capacityValid;
            TestValueValid = capacityValid && TryParse(TestValue, out var test) && test > 0 && test <= capacity;
        }

        public Task<bool> SaveResolutionAndMaximumCapacity() => StepAsync(async () =>
        {
            RerunValidation();
            if (!MaximumCapacityValid)
                return false;

            if (CurrentResolution.HasValue)
                await _bleScale.SpanCalibrationSetResolutionCodeAsync(CurrentResolution.Value.Key);
            TryParse(MaximumCapacity, out var capacity);
            await _bleScale.SpanCalibrationSetCapacityAsync(capacity);
            return true;
        });

        public Task<bool> SetZeroWeight() => StepAsync(async () =>
        {
            await _bleScale.SpanCalibrationPerformZeroCalAsync();
            return true;
        });

        public Task<bool> SetTestValue() => StepAsync(async () =>
        {
            RerunValidation();
            if (!TestValueValid)
                return false;

            TryParse(TestValue, out var testWeight);
            await _bleScale.SpanCalibrationSetTestWeightAsync(testWeight);
            return true;
        });

        /// <summary>
        /// Calibrates the span against the test weight now on the platform and leaves calibration
        /// mode.
        /// </summary>
        public Task<bool> PerformSpanCal() => StepAsync(async () =>
        {
            await _bleScale.SpanCalibrationPerformSpanCalAsync();
            await _bleScale.SpanCalibrationExitAsync();
            CanClearCalibration = true;
            return true;
        });

        /// <summary>
        /// Clears the scale's calibration (also an unfinished one) and leaves calibration mode,
        /// then reads the intro's values again.
        /// </summary>
        public async Task ResetCalibration()
        {
            await StepAsync(async () =>
            {
                await _bleScale.SpanCalibrationAbandonAsync();
                await _bleScale.SpanCalibrationExitAsync();
                return true;
            });
            Loading = LoadAsync();
            await Loading;
        }

        /// <summary>
        /// Runs one step while busy; a failure is shown and gives false, leaving the user on the step.
        /// </summary>
        async Task<bool> StepAsync(Func<Task<bool>> step)
        {
            IsBusy = true;
            try
            {
                return await step();
            }
            catch (Exception e)
            {
                await ShowErrorAsync(e);
                return false;
            }
            finally
            {
                IsBusy = false;
            }
        }

        static bool TryParse(string text, out double value) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);

        static Task ShowErrorAsync(Exception e) =>
            Application.Current?.MainPage?.DisplayAlert(T.Error, e.Message, T.OK) ?? Task.CompletedTask;
    }
}
