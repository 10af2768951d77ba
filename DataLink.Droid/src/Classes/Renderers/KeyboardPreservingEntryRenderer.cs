using Android.Content;
using DataLink.Droid.Classes.Renderers;
using DataLink.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(KeyboardPreservingEntry), typeof(KeyboardPreservingEntryRenderer))]

namespace DataLink.Droid.Classes.Renderers
{
    /// <summary>
    /// Renders a KeyboardPreservingEntry as a plain entry; MainActivity.DispatchTouchEvent finds
    /// it as the parent of the focused native field and keeps the keyboard open for it.
    /// </summary>
    public class KeyboardPreservingEntryRenderer : NoBottomLineTextEntryRenderer
    {
        public KeyboardPreservingEntryRenderer(Context context) : base(context)
        {
        }
    }
}
