// Stand-in for Rg.Plugins.Popup: PopupPage, ScaleAnimation, PopupNavigation and the Android
// Popup.Init/SendBackPressed. A popup is pushed as a modal page of the current Forms application.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static bool IsInitialized { get; private set; }

        public static void Init(Android.Content.Context context, Android.OS.Bundle bundle)
        {
            IsInitialized = true;
        }

        /// <summary>
        /// Closes the top popup and returns true; with no popup open, runs backPressedHandler
        /// and returns false.
        /// </summary>
        public static bool SendBackPressed(Action backPressedHandler = null)
        {
            if (PopupNavigation.Instance.PopupStack.Any())
            {
                // The top popup is closed without asking it first, unlike the library, which lets
                // the page's back-button handler keep it open (and still returns true).
                PopupNavigation.Instance.PopAsync();
                return true;
            }

            backPressedHandler?.Invoke();
            return false;
        }
    }
}

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Left,
        Right,
        Top,
        Bottom
    }
}

namespace Rg.Plugins.Popup.Animations
{
    public class ScaleAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
        [TypeConverter(typeof(EasingTypeConverter))]
        public Easing EasingIn { get; set; } = Easing.Linear;
        [TypeConverter(typeof(EasingTypeConverter))]
        public Easing EasingOut { get; set; } = Easing.Linear;
        public bool HasBackgroundAnimation { get; set; }
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(Animations.ScaleAnimation), typeof(PopupPage));

        public Animations.ScaleAnimation Animation
        {
            get => (Animations.ScaleAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new ModalPopupNavigation();

        private class ModalPopupNavigation : IPopupNavigation
        {
            private readonly List<PopupPage> stack = new List<PopupPage>();

            public IReadOnlyList<PopupPage> PopupStack => stack.ToList();

            private static INavigation Navigation => Application.Current.MainPage.Navigation;

            public async Task PushAsync(PopupPage page, bool animate = true)
            {
                stack.Add(page);
                // The popup goes onto the application's modal stack, unlike the library, which
                // shows popups on a layer of their own outside Navigation.ModalStack.
                await Navigation.PushModalAsync(page, animate);
            }

            public async Task PopAsync(bool animate = true)
            {
                if (!stack.Any())
                    throw new InvalidOperationException("No popup page is open.");

                var page = stack[stack.Count - 1];
                stack.RemoveAt(stack.Count - 1);
                if (Navigation.ModalStack.LastOrDefault() == page)
                    await Navigation.PopModalAsync(animate);
            }
        }
    }
}
