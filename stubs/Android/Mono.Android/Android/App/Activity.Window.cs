// Stand-in for the window part of Android.App.Activity (Mono.Android): the activity's view tree and
// touch dispatch into it.
using Android.Views;

namespace Android.App
{
    public partial class Activity
    {
        Window window;

        public Window Window => window ?? (window = new Window(this));

        public virtual View CurrentFocus => Window.CurrentFocus;

        public virtual void SetContentView(View view)
        {
            var decor = (ViewGroup)Window.DecorView;
            while (decor.ChildCount > 0)
                decor.RemoveView(decor.GetChildAt(0));
            decor.AddView(view);
            view.Layout(0, 0, decor.Width, decor.Height);
        }

        /// <summary>Android's order: the window's view tree first, then the activity's own OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev) => Window.SuperDispatchTouchEvent(ev) || OnTouchEvent(ev);

        public virtual bool OnTouchEvent(MotionEvent e) => false;
    }
}
