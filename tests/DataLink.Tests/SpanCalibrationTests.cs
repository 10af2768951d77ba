/*
 * Exercises span calibration against an indicator from LiveWeightTestSupport.NewIndicator whose
 * Settings, ReceivedCommands, ZeroOffset, SpanFactor and IsCalibrating show what the app did to
 * it. The first test taps through the intro and the five wizard steps from the live weight page,
 * then reads the weight label after calibration. The other two call the SpanCalibrationViewModel
 * methods directly: Loading, PrepareForSpanCal, SaveResolutionAndMaximumCapacity, SetZeroWeight,
 * SetTestValue, PerformSpanCal and ResetCalibration. Pages and view models are driven inside
 * OnMainThread, and the assertions on the indicator run after that block returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DataLink.UI.Pages.SessionRecording;
using DataLink.UI.Pages.SessionRecording.SpanCalibration;
using DataLink.UI.ViewModels.SessionRecording;
using DataLink.UI.Views;
using Xamarin.Forms;
using Xunit;
using T = DataLink.UI.Translations.Translations;

namespace DataLink.Tests
{
    /// <summary>
    /// The span calibration wizard, opened from the live weight page of an S3 (the scale stand-in
    /// over the BLE stand-in), run step by step as a user would.
    /// </summary>
    [Collection("App")]
    public class SpanCalibrationTests
    {
        [Fact]
        public async Task WizardStepsRunToCompletionAndTheScaleWeighsWithTheNewCalibration()
        {
            // 0.4 of load on the empty platform; the 500 kg test weight then reads 250.4 uncalibrated.
            var scale = LiveWeightTestSupport.NewIndicator("S3-9191", 0.4m);

            // The block returns the success message and the label text as a tuple, so the
            // assertions run after the page has been closed.
            var (successMessage, weight) = await LiveWeightTestSupport.OnMainThread(async () =>
            {
                var page = await LiveWeightTestSupport.OpenLiveWeightPageAsync(scale, "S3 9191");
                var navigation = page.Navigation;
                LiveWeightTestSupport.Activate(page, T.SpanCalibration);
                // Activating the menu entry pushes the intro asynchronously, so the test polls the
                // top of the stack before it casts it.
                await LiveWeightTestSupport.Until(() => navigation.NavigationStack.Last() is SpanCalibrationIntro, "the intro");
                var intro = (SpanCalibrationIntro)navigation.NavigationStack.Last();
                var viewModel = (SpanCalibrationViewModel)intro.BindingContext;
                // Loading is awaited so the view model's first load is done before the wizard
                // begins.
                await viewModel.Loading;

                Tap(intro, T.SpanCalibrationBeginCalibration);
                // The steps open as one modal NavigationPage whose CurrentPage changes at each
                // step, so the test keeps that modal and polls its CurrentPage.
                await LiveWeightTestSupport.Until(() => navigation.ModalStack.Last() is NavigationPage wizard && wizard.CurrentPage is SpanCalibrationOne, "step one");
                var steps = (NavigationPage)navigation.ModalStack.Last();

                // The maximum capacity of 600 entered here is expected under SCC2 in the final
                // assertions.
                Enter(steps.CurrentPage, T.SpanCalibrationMaximumWeight, "600");
                Tap(steps.CurrentPage, T.SpanCalibrationNextStep);
                await LiveWeightTestSupport.Until(() => steps.CurrentPage is SpanCalibrationTwo, "step two");

                var picker = LiveWeightTestSupport.Descendants<CustomPickerKVP>(steps.CurrentPage).Single();
                // The picker items are key/value pairs, and the test picks the one whose text is
                // "0.5"; the indicator then holds "8" under SCRC.
                picker.SelectedItem = picker.ItemsSource.Cast<KeyValuePair<int, string>>().Single(r => r.Value == "0.5");
                Tap(steps.CurrentPage, T.SpanCalibrationNextStep);
                await LiveWeightTestSupport.Until(() => steps.CurrentPage is SpanCalibrationThree, "step three");

                Tap(steps.CurrentPage, T.SpanCalibrationNextStep);
                await LiveWeightTestSupport.Until(() => steps.CurrentPage is SpanCalibrationFour, "step four");

                // The test weight of 500 entered here ends up under SSTW on the indicator.
                Enter(steps.CurrentPage, T.SpanCalibrationTestWeightValuePlaceholder, "500");
                Tap(steps.CurrentPage, T.SpanCalibrationNextStep);
                await LiveWeightTestSupport.Until(() => steps.CurrentPage is SpanCalibrationFive, "step five");

                // With the test weight on, the platform reads 250.4. Against the 0.4 zero offset
                // this gives a span factor of 2, since (250.4 − 0.4) × 2 = 500.
                scale.Weight = 250.4m;
                Tap(steps.CurrentPage, T.SpanCalibrationTestWeightCalibrate);
                // Calibrating first closes the modal steps and then pushes the success page on the
                // main stack, so the test needs both waits.
                await LiveWeightTestSupport.Until(() => navigation.ModalStack.Last() != steps, "the steps to close");
                await LiveWeightTestSupport.Until(() => navigation.NavigationStack.Last() is SpanCalibrationComplete, "the success page");
                var complete = navigation.NavigationStack.Last();

                Tap(complete, T.SpanCalibrationBeginWeighing);
                await LiveWeightTestSupport.Until(() => navigation.NavigationStack.Last() == page, "the live weight page");
                var weightLabel = ((SessionRecordingV2)page.Content).FindByName<Label>("WeightLabel");
                // The label updates only when new readings arrive, so the test waits until it
                // shows something other than 0.4 or 0.0.
                await LiveWeightTestSupport.Until(() => weightLabel.Text != "0.4" && weightLabel.Text != "0.0", "the calibrated weight");
                var shown = (viewModel.SpanCalibrationSuccessMessage, weightLabel.Text);
                await LiveWeightTestSupport.CloseAsync(page);
                return shown;
            });

            // No alert may be left open after a successful run.
            Assert.Empty(Android.App.AlertDialog.Showing);
            Assert.Equal(string.Format(T.SpanCalibrationSuccessMessage, "500", T.LiveWeightPageKgs), successMessage);
            Assert.Equal(500m, decimal.Parse(weight, CultureInfo.InvariantCulture));
            // After a successful span SCMD reads "1"; after the reset in the failing test it reads
            // "0".
            Assert.Equal((0.4m, 2m, "1"), (scale.ZeroOffset, scale.SpanFactor, scale.Settings["SCMD"]));
            Assert.Equal(("600", "8", "500"), (scale.Settings["SCC2"], scale.Settings["SCRC"], scale.Settings["SSTW"]));
            Assert.False(scale.IsCalibrating);
        }

        [Fact]
        public async Task WizardRefusesBadValuesAndAFailedSpanLeavesTheScaleUncalibrated()
        {
            var scale = LiveWeightTestSupport.NewIndicator("S3-9292", 0.4m);
            // SACC set to "99" is what makes the view model report CodeIs99 and the cell code
            // label checked below.
            scale.Settings["SACC"] = "99";
            // The refused span is shown in an alert that the step waits on until OK is pressed.
            var refusal = AppStart.PressDialogButton(T.OK);

            var (viewModel, validation, saved, zeroed, testSet, spanned) = await LiveWeightTestSupport.OnMainThread(async () =>
            {
                var vm = new SpanCalibrationViewModel(await LiveWeightTestSupport.ConnectAsync(scale, "S3 9292"));
                await vm.Loading;
                // After preparing, the view model holds resolution key 9 and capacity "1000".
                Assert.True(await vm.PrepareForSpanCal());
                Assert.Equal((9, "1000"), (vm.CurrentResolution.Value.Key, vm.MaximumCapacity));

                var checks = new List<(bool, bool)>();
                // Each pair sets the capacity and the test weight, then reruns validation. A
                // capacity of "0" or "abc" fails, and the test weight fails with it. A test weight
                // of 700 over a capacity of 600, or of -1, fails on its own. The pair 600 and 500
                // passes both.
                foreach (var (capacity, test) in new[] { ("0", "500"), ("abc", "500"), ("600", "700"), ("600", "-1"), ("600", "500") })
                {
                    vm.MaximumCapacity = capacity;
                    vm.TestValue = test;
                    vm.RerunValidation();
                    checks.Add((vm.MaximumCapacityValid, vm.TestValueValid));
                }

                // With a zero capacity the save returns false, and no SCC2 command carrying a
                // value reaches the indicator.
                vm.MaximumCapacity = "0";
                var save = await vm.SaveResolutionAndMaximumCapacity();
                vm.MaximumCapacity = "600";
                // Zeroing and setting the test value still succeed once the capacity is valid
                // again.
                var zero = await vm.SetZeroWeight();
                var testWeight = await vm.SetTestValue();
                // The test weight was never put on the platform.
                var span = await vm.PerformSpanCal();
                // The reset runs after the failed span and leaves SCCLEAR among the received
                // commands, SCMD at "0", the span factor at 1 and calibration off.
                await vm.ResetCalibration();
                return (vm, checks, save, zero, testWeight, span);
            });

            Assert.True(viewModel.CodeIs99);
            Assert.Equal(T.SessionRecordingDiagnosticsLoadbarCellCode + ": 99", viewModel.LabelAndCellCode);
            Assert.Equal(new[] { (false, false), (false, false), (true, false), (true, false), (true, true) }, validation);
            Assert.False(saved);
            // A bare SCC2 may still be sent; only an SCC2 followed by a value fails this check.
            Assert.DoesNotContain(scale.ReceivedCommands, c => c.StartsWith("SCC2") && c.Length > 4);
            Assert.True(zeroed);
            Assert.True(testSet);
            Assert.False(spanned);
            // Awaiting the press gives the text of the alert that OK dismissed.
            Assert.Equal("The scale replied with error (11)", await refusal);
            Assert.Empty(Android.App.AlertDialog.Showing);
            Assert.Equal(("0", 1m), (scale.Settings["SCMD"], scale.SpanFactor));
            Assert.False(viewModel.CanClearCalibration);
            Assert.False(scale.IsCalibrating);
            Assert.Contains("SCCLEAR", scale.ReceivedCommands);
        }

        [Fact]
        public async Task UnderADecimalCommaTheScaleGetsTheCapacityAndTestWeightWithAPoint()
        {
            var scale = LiveWeightTestSupport.NewIndicator("S3-9393", 0.4m);

            await LiveWeightTestSupport.OnMainThread(async () =>
            {
                var culture = CultureInfo.CurrentCulture;
                // German culture writes decimals with a comma, so the values are entered with
                // commas while the commands must still carry points.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    var vm = new SpanCalibrationViewModel(await LiveWeightTestSupport.ConnectAsync(scale, "S3 9393"));
                    await vm.Loading;
                    Assert.True(await vm.PrepareForSpanCal());
                    vm.MaximumCapacity = "600,5";
                    vm.TestValue = "250,5";
                    Assert.True(await vm.SaveResolutionAndMaximumCapacity());
                    Assert.True(await vm.SetZeroWeight());
                    Assert.True(await vm.SetTestValue());
                    await vm.ResetCalibration();
                }
                finally
                {
                    // The previous culture is restored even if an assertion throws, so later work
                    // on the main thread does not run under de-DE.
                    CultureInfo.CurrentCulture = culture;
                }
                return true;
            });

            Assert.Contains("SCC2600.5", scale.ReceivedCommands);
            Assert.Contains("SSTW250.5", scale.ReceivedCommands);
        }

        /// <summary>
        /// Finds the single BlueButton with that title on the page and taps it; Single fails if
        /// none or several match.
        /// </summary>
        static void Tap(Page page, string title) =>
            LiveWeightTestSupport.Tap(LiveWeightTestSupport.Descendants<BlueButton>(page).Single(b => b.Title == title));

        /// <summary>
        /// Types the value into the page's entry of that placeholder and presses done.
        /// </summary>
        static void Enter(Page page, string placeholder, string value)
        {
            var entry = LiveWeightTestSupport.Descendants<OnboardingEntryView>(page).Single(e => e.Placeholder == placeholder);
            entry.Text = value;
            // Completed is raised by the Entry inside the wrapper, so that Entry is found among
            // the wrapper's descendants and raised there.
            LiveWeightTestSupport.Descendants<Entry>(entry).Single().SendCompleted();
        }
    }
}
