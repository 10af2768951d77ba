/*
 * Delegates mobile environment setup to the current MainActivity and skips it when no activity
 * instance exists.
 */
using DataLink.Services;

namespace DataLink.Droid.Classes
{
    class EnvironmentAndroid : IEnvironment
    {
        public void SetupMobileEnvironment()
        {
            if (MainActivity.Instance != null)
            {
                MainActivity.Instance.SetupEnvironment();
            }
        }
    }
}
