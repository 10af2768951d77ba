/*
 * Checks that the composer view's SendButtonClick event serves all its handlers through one
 * listener object handed to Java. The view holds that listener weakly and it forwards a click to
 * the handlers still attached; removing the last handler drops and releases it.
 */
using System;
using System.Reflection;
using Com.Intercom.Composer;
using Com.Intercom.Composer.Input.Text.Listener;
using Xunit;

namespace DataLink.Tests
{
    public class IntercomComposerTests
    {
        /// <summary>
        /// Reads the view's non-public weak reference to that listener by reflection; null when the
        /// field holds no reference.
        /// </summary>
        static IOnSendButtonClickedListener ListenerGivenToJava(ComposerView view) =>
            (IOnSendButtonClickedListener)((WeakReference)typeof(ComposerView)
                .GetField("weak_implementor_SetOnSendButtonClickListener", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(view))?.Target;

        [Fact]
        public void SendButtonClickHandlersShareOneImplementorUntilTheLastIsRemoved()
        {
            var view = new ComposerView(Android.App.Application.Context);
            string first = null, second = null;
            EventHandler<SendButtonClickedEventArgs> h1 = (s, e) => first = (s == view) + ":" + e.P0;
            EventHandler<SendButtonClickedEventArgs> h2 = (s, e) => second = e.P0.ToString();

            view.SendButtonClick += h1;
            var listener = ListenerGivenToJava(view);
            view.SendButtonClick += h2;
            Assert.Same(listener, ListenerGivenToJava(view));

            listener.OnSendButtonClicked(new Java.Lang.String("hello"));
            Assert.Equal("True:hello", first);
            Assert.Equal("hello", second);

            view.SendButtonClick -= h1;
            Assert.Same(listener, ListenerGivenToJava(view));
            listener.OnSendButtonClicked(new Java.Lang.String("again"));
            Assert.Equal("True:hello", first);
            Assert.Equal("again", second);

            view.SendButtonClick -= h2;
            // With no handler left, the field is cleared and the listener's handle is zero.
            Assert.Null(ListenerGivenToJava(view));
            Assert.Equal(IntPtr.Zero, listener.Handle);
        }
    }
}
