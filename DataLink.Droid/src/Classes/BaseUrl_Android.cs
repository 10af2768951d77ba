/*
 * Supplies the root URL of the app's packaged assets folder.
 */
namespace DataLink.Droid.Classes
{
    public class BaseUrl_Android : IBaseUrl
    {
        public string Get()
        {
            return "file:///android_asset/";
        }
    }
}
