// Stand-in for Android.Content.Res.Resources and Android.Util.DisplayMetrics (Mono.Android): the
// display of a generic phone, 360 x 640 dp at density 2; a host may change it.
namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public static Resources System { get; } = new Resources();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public class Theme : Java.Lang.Object
        {
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2f;

        public int WidthPixels { get; set; } = 720;

        public int HeightPixels { get; set; } = 1280;
    }
}
