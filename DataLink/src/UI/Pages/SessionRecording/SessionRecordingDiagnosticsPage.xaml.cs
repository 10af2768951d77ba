/*
 * Builds a compiled XAML page whose bindings resolve against a new view model built from the scale
 * passed in.
 */
using DataLink.Hardware.Scales;
using DataLink.UI.ViewModels.SessionRecording;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.SessionRecording
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionRecordingDiagnosticsPage : ContentPage
    {
        public SessionRecordingDiagnosticsPage(BluetoothLowEnergyScale bleScale)
        {
            InitializeComponent();
            // Each page instance gets its own view model; the page holds no reference to the scale
            // itself.
            BindingContext = new SessionRecordingDiagnosticsViewModel(bleScale);
        }
    }
}
