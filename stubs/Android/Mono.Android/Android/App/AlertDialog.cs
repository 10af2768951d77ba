// Stand-in for Android.App.AlertDialog and its Builder (Mono.Android): a dialog with a title, a
// message or a list of items, and buttons. Shown, it stays on screen until one of its buttons or items
// is pressed, which dismisses it and calls the handler given for that choice. Nothing is drawn: a host
// or a test finds the dialogs on screen in Showing and presses one of their buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class AlertDialog : Java.Lang.Object
    {
        static readonly List<AlertDialog> showing = new List<AlertDialog>();
        readonly Dictionary<DialogButtonType, Button> buttons = new Dictionary<DialogButtonType, Button>();

        AlertDialog(Context context)
        {
            Context = context;
        }

        /// <summary>The dialogs on screen, the newest last.</summary>
        public static IReadOnlyList<AlertDialog> Showing
        {
            get
            {
                lock (showing)
                    return showing.ToList();
            }
        }

        public Context Context { get; }

        public string Title { get; private set; }

        public string Message { get; private set; }

        /// <summary>The dialog's items (one TextView each), or null for a dialog without a list.</summary>
        public ListView ListView { get; private set; }

        public bool IsShowing
        {
            get
            {
                lock (showing)
                    return showing.Contains(this);
            }
        }

        /// <summary>The button of that DialogButtonType, or null if the dialog has none.</summary>
        public Button GetButton(int whichButton) => buttons.TryGetValue((DialogButtonType)whichButton, out var button) ? button : null;

        public void Show()
        {
            lock (showing)
                if (!showing.Contains(this))
                    showing.Add(this);
        }

        public void Dismiss()
        {
            lock (showing)
                showing.Remove(this);
        }

        void Choose(int which, EventHandler<DialogClickEventArgs> handler)
        {
            Dismiss();
            handler?.Invoke(this, new DialogClickEventArgs(which));
        }

        public class Builder
        {
            readonly AlertDialog dialog;

            public Builder(Context context)
            {
                dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title)
            {
                dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Positive, text, handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(DialogButtonType.Negative, text, handler);

            Builder SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                var button = new Button(dialog.Context) { Text = text };
                button.SetOnClickListener(new ClickListener(() => dialog.Choose((int)which, handler)));
                dialog.buttons[which] = button;
                return this;
            }

            /// <summary>Pressing an item passes its position as the click's Which.</summary>
            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                var list = new ListView(dialog.Context);
                foreach (var item in items)
                    list.AddView(new TextView(dialog.Context) { Text = item });
                list.ItemClick = position => dialog.Choose(position, handler);
                dialog.ListView = list;
                return this;
            }

            public AlertDialog Create() => dialog;

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }

        sealed class ClickListener : Java.Lang.Object, View.IOnClickListener
        {
            readonly Action click;

            public ClickListener(Action click)
            {
                this.click = click;
            }

            public void OnClick(View v) => click();
        }
    }
}

namespace Android.Content
{
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}
