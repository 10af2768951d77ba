/*
 * Hides the soft keyboard for the current MainActivity and clears focus from its window. It
 * returns quietly when there is no activity or no input method manager.
 */
using Android.Content;
using Android.Views.InputMethods;
using DataLink.Services.Interfaces;

namespace DataLink.Droid.Classes
{
    public class KeyboardService : IKeyboardService
    {
        public void DismissKeyboard()
        {
            var activity = MainActivity.Instance;
            if (activity is null)
            {
                return;
            }

            if (!(activity.GetSystemService(global::Android.Content.Context.InputMethodService)is InputMethodManager imm))
            {
                return;
            }

            // With no focused view the token is null, and the hide request is still made with it.
            var token = activity.CurrentFocus?.WindowToken;
            imm.HideSoftInputFromWindow(token, HideSoftInputFlags.None);
            // Clearing focus on the decor view takes focus away from whichever view held it.
            activity.Window.DecorView.ClearFocus();
        }
    }
}
