/*
 * Constructs the page and loads its layout from the paired XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace DataLink.UI.Pages.SessionRecording
{
    public partial class SessionRecordingDiagnosticsPage
    {
        public SessionRecordingDiagnosticsPage()
        {
            // Must run before any named XAML elements are accessed.
            InitializeComponent();
        }
    }
}
