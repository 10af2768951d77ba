// Stand-in for Xamarin.Forms' FormsAppCompatActivity: LoadApplication makes the app current, shows its
// page (the top modal page, else MainPage) as a tree of renderers in the activity's window, and passes
// the activity's lifecycle on to the application (start, sleep, resume), as the Android platform does.
// The pages on screen (the shown page and, down through navigation and tabbed pages, their current
// pages) hear that they appear and disappear: when shown or covered by navigation, a modal page or a
// tab change, and as the activity resumes and pauses.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android
{
    public partial class FormsAppCompatActivity : AppCompatActivity
    {
        Xamarin.Forms.Application application;
        bool startSent;
        bool sleeping;
        bool renderPending;
        bool resumed;
        bool everResumed;
        List<Page> shown = new List<Page>();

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
            else
                ListenForAlerts();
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
                PagesChanged();
        }

        void ApplicationTreeChanged(object sender, ElementEventArgs e) => PagesChanged();

        void ApplicationModalChanged(object sender, ModalEventArgs e) => PagesChanged();

        /// <summary>The pages on screen change at once; the window's views are rebuilt from the queue.</summary>
        void PagesChanged()
        {
            Show(ShownPage());
            RenderSoon();
        }

        Page ShownPage() => application?.NavigationProxy.ModalStack.LastOrDefault() ?? application?.MainPage;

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
            var page = ShownPage();
            CurrentPage = page;
            Show(page);
            if (page == null)
                return;
            var screen = Device.Info.ScaledScreenSize;
            SetContentView(RendererFor(page));
            page.Layout(new Rectangle(0, 0, screen.Width, screen.Height));
        }

        /// <summary>
        /// The page and its current pages down through navigation and tabbed pages: what is on screen.
        /// </summary>
        static List<Page> Chain(Page page)
        {
            var chain = new List<Page>();
            for (; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                chain.Add(page);
            return chain;
        }

        /// <summary>
        /// Makes the pages on screen those of the given page: those no longer on screen disappear
        /// (innermost first), then the new ones appear while the activity is resumed.
        /// </summary>
        void Show(Page page)
        {
            var chain = Chain(page);
            var same = 0;
            while (same < shown.Count && same < chain.Count && shown[same] == chain[same])
                same++;
            foreach (var container in shown)
                container.PropertyChanged -= ShownPagePropertyChanged;
            if (resumed)
                Disappear(shown.Skip(same));
            shown = chain;
            foreach (var container in shown)
                container.PropertyChanged += ShownPagePropertyChanged;
            if (resumed)
                Appear(shown.Skip(same));
        }

        void ShownPagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == NavigationPage.CurrentPageProperty.PropertyName || e.PropertyName == nameof(TabbedPage.CurrentPage))
                Show(ShownPage());
        }

        /// <summary>Outermost first; a page that an earlier one's Appearing has covered stays hidden.</summary>
        void Appear(IEnumerable<Page> pages)
        {
            foreach (var page in pages.ToList())
                if (shown.Contains(page))
                    ((IPageController)page).SendAppearing();
        }

        static void Disappear(IEnumerable<Page> pages)
        {
            foreach (var page in pages.Reverse().ToList())
                ((IPageController)page).SendDisappearing();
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
            resumed = true;
            if (!everResumed || application == null || PlatformConfiguration.AndroidSpecific.AppCompat.Application.GetSendAppearingEventOnResume(application))
                Appear(shown);
            everResumed = true;
            if (sleeping)
            {
                sleeping = false;
                application?.SendResume();
            }
        }

        protected override void OnPause()
        {
            if (application == null || PlatformConfiguration.AndroidSpecific.AppCompat.Application.GetSendDisappearingEventOnPause(application))
                Disappear(shown);
            resumed = false;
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
