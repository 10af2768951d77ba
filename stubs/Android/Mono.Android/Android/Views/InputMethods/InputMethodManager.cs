// Stand-in for Android.Views.InputMethods.InputMethodManager (Mono.Android): the soft keyboard's
// state; there is no keyboard to draw.
using Android.OS;

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager()
        {
        }

        public bool IsAcceptingText { get; private set; }

        public bool ShowSoftInput(View view, int flags)
        {
            if (view?.WindowToken == null)
                return false;
            IsAcceptingText = true;
            return true;
        }

        /// <summary>Hides the keyboard if it is shown for that window; false when there was nothing to hide.</summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            if (windowToken == null || !IsAcceptingText)
                return false;
            IsAcceptingText = false;
            return true;
        }
    }
}
