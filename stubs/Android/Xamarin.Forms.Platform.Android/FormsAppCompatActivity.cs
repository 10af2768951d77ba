// Stand-in for Xamarin.Forms' FormsAppCompatActivity: LoadApplication makes the app current, shows its
// page (the top modal page, else MainPage) as a tree of renderers in the activity's window, and passes
// the activity's lifecycle on to the application (start, sleep, resume), as the Android platform does.
using System;
using System.Linq;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AppCompatActivity
    {
        Xamarin.Forms.Application application;
        bool startSent;
        bool sleeping;
        bool renderPending;

        public FormsAppCompatActivity()
        {
        }

        protected FormsAppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        /// <summary>The page shown in the window.</summary>
        public Page CurrentPage { get; private set; }

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            if (this.application != null)
            {
                this.application.PropertyChanged -= ApplicationPropertyChanged;
                this.application.DescendantAdded -= ApplicationTreeChanged;
                this.application.DescendantRemoved -= ApplicationTreeChanged;
                this.application.ModalPushed -= ApplicationModalChanged;
                this.application.ModalPopped -= ApplicationModalChanged;
            }
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Xamarin.Forms.Application.SetCurrentApplication(application);
            application.PropertyChanged += ApplicationPropertyChanged;
            application.DescendantAdded += ApplicationTreeChanged;
            application.DescendantRemoved += ApplicationTreeChanged;
            application.ModalPushed += ApplicationModalChanged;
            application.ModalPopped += ApplicationModalChanged;
            Render();
        }

        void ApplicationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Xamarin.Forms.Application.MainPage))
                RenderSoon();
        }

        void ApplicationTreeChanged(object sender, ElementEventArgs e) => RenderSoon();

        void ApplicationModalChanged(object sender, ModalEventArgs e) => RenderSoon();

        void RenderSoon()
        {
            if (renderPending)
                return;
            renderPending = true;
            new Handler(Looper.MainLooper).Post(Render);
        }

        void Render()
        {
            renderPending = false;
            var page = application?.NavigationProxy.ModalStack.LastOrDefault() ?? application?.MainPage;
            CurrentPage = page;
            if (page == null)
                return;
            var screen = Device.Info.ScaledScreenSize;
            SetContentView(RendererFor(page));
            page.Layout(new Rectangle(0, 0, screen.Width, screen.Height));
        }

        global::Android.Views.View RendererFor(VisualElement element)
        {
            element.IsPlatformEnabled = true;
            var handlerType = Internals.Registrar.Registered.GetHandlerTypeForObject(element);
            var renderer = handlerType != null && typeof(IVisualElementRenderer).IsAssignableFrom(handlerType)
                ? (IVisualElementRenderer)Activator.CreateInstance(handlerType, this)
                : new DefaultRenderer(this);
            renderer.SetElement(element);
            var group = (global::Android.Views.ViewGroup)renderer.View;
            foreach (var child in ((IElementController)element).LogicalChildren.OfType<VisualElement>().ToList())
                group.AddView(RendererFor(child));
            return renderer.View;
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!startSent && application != null)
            {
                startSent = true;
                application.SendStart();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (sleeping)
            {
                sleeping = false;
                application?.SendResume();
            }
        }

        protected override void OnPause()
        {
            if (application != null)
            {
                sleeping = true;
                application.SendSleep();
            }
            base.OnPause();
        }

        public override void OnBackPressed()
        {
            if (CurrentPage?.SendBackButtonPressed() == true)
                return;
            base.OnBackPressed();
        }
    }
}
