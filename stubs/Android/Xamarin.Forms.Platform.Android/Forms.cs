// Stand-in for Xamarin.Forms.Forms of the Android platform: Init installs Xamarin.Forms' platform
// services (main thread = Android's main looper, timers, named sizes, storage, system styles) and
// registers the renderers and dependencies of the loaded assemblies.
using System;
using System.Reflection;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static readonly object gate = new object();

        public static bool IsInitialized { get; private set; }

        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Init();
        }

        /// <summary>Installs the platform services without an activity (the application context is used).</summary>
        public static void Init()
        {
            lock (gate)
            {
                if (IsInitialized)
                    return;
                var metrics = (Context ?? Android.App.Application.Context).Resources.DisplayMetrics;
                Device.PlatformServices = new AndroidPlatformServices();
                Device.Info = new AndroidDeviceInfo(metrics);
                Device.SetIdiom(Math.Min(metrics.WidthPixels, metrics.HeightPixels) / metrics.Density >= 600 ? TargetIdiom.Tablet : TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
                // Only renderers are registered here, where Xamarin.Forms also registers exported
                // cells, image source handlers and fonts.
                Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
                IsInitialized = true;
            }
        }

        sealed class AndroidDeviceInfo : DeviceInfo
        {
            readonly Android.Util.DisplayMetrics metrics;

            public AndroidDeviceInfo(Android.Util.DisplayMetrics metrics)
            {
                this.metrics = metrics;
                // The orientation is read once at construction and never updated; Xamarin.Forms
                // updates it when the configuration changes.
                CurrentOrientation = metrics.HeightPixels >= metrics.WidthPixels ? DeviceOrientation.Portrait : DeviceOrientation.Landscape;
            }

            public override Size PixelScreenSize => new Size(metrics.WidthPixels, metrics.HeightPixels);

            public override Size ScaledScreenSize => new Size(metrics.WidthPixels / metrics.Density, metrics.HeightPixels / metrics.Density);

            public override double ScalingFactor => metrics.Density;
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target)
            : base(handler, target)
        {
        }
    }
}
