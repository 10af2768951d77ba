using Android.Content;

namespace DataLink.Droid.Classes.Renderers
{
    /// <summary>
    /// A native view that marks a tap target which must not dismiss the keyboard (see
    /// MainActivity.TouchedNoNDismissingView).
    /// </summary>
    public class MarkerAView : Android.Views.View
    {
        public MarkerAView(Context context) : base(context)
        {
        }
    }
}
