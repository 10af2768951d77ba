// Stand-in for Android.Views (Mono.Android): a view tree with positions, parents, focus and touch
// dispatch, so code that walks or hit-tests views works; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;

namespace Android.Views
{
    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
    }

    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4,
        ViewStart = 5,
        ViewEnd = 6,
    }

    [Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public IViewParent Parent { get; internal set; }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        public int Width => Right - Left;

        public int Height => Bottom - Top;

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public virtual Drawable Background { get; set; }

        public virtual TextAlignment TextAlignment { get; set; }

        public bool IsFocused { get; private set; }

        /// <summary>
        /// Every view starts focusable here; on Android a plain View is not focusable unless it is
        /// made focusable or clickable.
        /// </summary>
        public bool Focusable { get; set; } = true;

        /// <summary>The window the view is attached to; null while detached.</summary>
        public IBinder WindowToken => (RootView as Window.DecorViewGroup)?.Window.Token;

        public View RootView
        {
            get
            {
                View v = this;
                while (v.Parent is View p)
                    v = p;
                return v;
            }
        }

        /// <summary>
        /// Only stores the bounds; unlike Android, no measure or onLayout runs and the children
        /// keep their own bounds.
        /// </summary>
        public void Layout(int l, int t, int r, int b)
        {
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
        }

        public virtual void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void GetLocationInWindow(int[] outLocation)
        {
            int x = 0, y = 0;
            for (View v = this; v != null; v = v.Parent as View)
            {
                x += v.Left;
                y += v.Top;
            }
            outLocation[0] = x;
            outLocation[1] = y;
        }

        public bool RequestFocus()
        {
            if (!Focusable)
                return false;
            RootView.FindFocus()?.ClearFocusInternal();
            IsFocused = true;
            return true;
        }

        public void ClearFocus() => ClearFocusInternal();

        void ClearFocusInternal() => IsFocused = false;

        public virtual View FindFocus() => IsFocused ? this : null;

        public virtual bool DispatchTouchEvent(MotionEvent e) => OnTouchEvent(e);

        /// <summary>
        /// An Up alone counts as a tap here; Android clicks only when a Down on the same view came
        /// first and the view is still pressed.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (clickListener == null || e.Action != MotionEventActions.Up)
                return clickListener != null;
            clickListener.OnClick(this);
            return true;
        }

        IOnClickListener clickListener;

        /// <summary>As a tap on the view does: calls its click listener, if it has one.</summary>
        public virtual bool PerformClick()
        {
            clickListener?.OnClick(this);
            return clickListener != null;
        }

        public void SetOnClickListener(IOnClickListener l) => clickListener = l;

        [Register("android/view/View$OnClickListener", "", "Android.Views.View/IOnClickListenerInvoker")]
        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }
    }

    [Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();

        protected ViewGroup(Context context)
            : base(context)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        IViewParent IViewParent.Parent => Parent;

        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public virtual void AddView(View child)
        {
            // Android throws Java.Lang.IllegalStateException in this case; code that catches that
            // type will not catch this one.
            if (child.Parent != null)
                throw new InvalidOperationException("The specified child already has a parent.");
            children.Add(child);
            child.Parent = this;
        }

        public virtual void RemoveView(View child)
        {
            if (children.Remove(child))
                child.Parent = null;
        }

        public override View FindFocus()
        {
            if (IsFocused)
                return this;
            foreach (var c in children)
            {
                var f = c.FindFocus();
                if (f != null)
                    return f;
            }
            return null;
        }

        /// <summary>Offers the event to the children under it, topmost first, then to this view.</summary>
        public override bool DispatchTouchEvent(MotionEvent e)
        {
            // Each event is hit-tested on its own. Android keeps the child that took the Down as
            // the target for the rest of the gesture, but here a Move or Up goes to whichever
            // child is under it at that moment.
            for (int i = children.Count - 1; i >= 0; i--)
            {
                var c = children[i];
                if (e.GetX() >= c.Left && e.GetX() < c.Right && e.GetY() >= c.Top && e.GetY() < c.Bottom &&
                    c.DispatchTouchEvent(e.Offset(-c.Left, -c.Top)))
                    return true;
            }
            return base.DispatchTouchEvent(e);
        }
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;

        MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The times and metaState are dropped, so an event from this stub carries only its action
        /// and position.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent(action, x, y);

        public MotionEventActions Action { get; }

        public float GetX() => x;

        public float GetY() => y;

        internal MotionEvent Offset(float dx, float dy) => new MotionEvent(Action, x + dx, y + dy);
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 0x00000080,
        Fullscreen = 0x00000400,
    }

    /// <summary>An activity's window: a decor view (the root of its view tree) and window flags.</summary>
    public class Window : Java.Lang.Object
    {
        internal Window(Context context)
        {
            DecorView = new DecorViewGroup(context, this);
        }

        internal IBinder Token { get; } = new Binder();

        public View DecorView { get; }

        public WindowManagerFlags Flags { get; private set; }

        public View CurrentFocus => DecorView.FindFocus();

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;

        public bool SuperDispatchTouchEvent(MotionEvent e) => DecorView.DispatchTouchEvent(e);

        internal sealed class DecorViewGroup : ViewGroup
        {
            public DecorViewGroup(Context context, Window window)
                : base(context)
            {
                Window = window;
                var m = context.Resources.DisplayMetrics;
                Layout(0, 0, m.WidthPixels, m.HeightPixels);
            }

            public Window Window { get; }
        }
    }
}

namespace Android.OS
{
    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }
}
