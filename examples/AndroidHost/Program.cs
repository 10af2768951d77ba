using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using DataLink.Droid;
using Xamarin.Forms;

namespace AndroidHost
{
    /// <summary>
    /// Starts the app as Android would, on the main thread: the application object first, then
    /// MainActivity through onCreate, onStart and onResume (MainActivity.OnCreate ends in
    /// LoadApplication(new App())). Then prints the page on screen as a tree of its elements and
    /// their texts, and any alert dialog showing over it.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // As Android's process start does: this thread becomes the main (UI) thread, the app
            // starts from its queue, and the queue runs until the page has been printed.
            Looper.PrepareMainLooper();
            var result = 1;
            new Handler(Looper.MainLooper).Post(() =>
            {
                try
                {
                    var activity = Start();

                    var page = Xamarin.Forms.Application.Current?.MainPage;
                    Console.WriteLine($"Activity: {activity.GetType().FullName} ({activity.State})");
                    Console.WriteLine($"Application: {Xamarin.Forms.Application.Current?.GetType().FullName}");
                    Console.WriteLine($"Cloud service: {DataLink.Constants.Environment?.LivestockBaseUrl}");
                    Console.WriteLine("Page on screen:");
                    Print(page, 1);
                    PrintDialogs();
                    result = page == null ? 1 : 0;
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
                finally
                {
                    Looper.MainLooper.Quit();
                }
            });
            Looper.Loop();

            return result;
        }

        /// <summary>
        /// Creates MainApplication and MainActivity through the stand-in's Instrumentation and runs
        /// their lifecycle up to a resumed, focused activity. Call it on the main looper's thread.
        /// </summary>
        public static MainActivity Start()
        {
            var instrumentation = new Instrumentation();
            var application = instrumentation.NewApplication(typeof(MainApplication), "com.example.datalink");
            instrumentation.CallApplicationOnCreate(application);

            var intent = new Intent("android.intent.action.MAIN");
            var activity = (MainActivity)instrumentation.NewActivity(typeof(MainActivity), application, intent);
            instrumentation.CallActivityOnCreate(activity, null);
            instrumentation.CallActivityOnStart(activity);
            instrumentation.CallActivityOnResume(activity);
            activity.OnWindowFocusChanged(true);
            return activity;
        }

        /// <summary>
        /// The page shown by a navigation or tabbed page, else the page itself.
        /// </summary>
        public static Page VisiblePage(Page page)
        {
            switch (page)
            {
                case NavigationPage navigation:
                    return VisiblePage(navigation.CurrentPage);
                case TabbedPage tabs:
                    return tabs.CurrentPage == null ? tabs : VisiblePage(tabs.CurrentPage);
                default:
                    return page;
            }
        }

        private static void Print(Element element, int depth)
        {
            if (element == null)
            {
                return;
            }

            var text = Describe(element);
            Console.WriteLine(new string(' ', depth * 2) + element.GetType().Name + (text.Length > 0 ? ": " + text : ""));

            var children = element is NavigationPage navigation
                ? navigation.Navigation.NavigationStack.Cast<Element>()
                : element.LogicalChildren;
            foreach (var child in children)
            {
                Print(child, depth + 1);
            }
        }

        /// <summary>
        /// Prints the alert dialogs on screen over the page: title, message, items and buttons.
        /// </summary>
        public static void PrintDialogs()
        {
            foreach (var dialog in AlertDialog.Showing)
            {
                var list = dialog.ListView;
                var items = Enumerable.Range(0, list?.ChildCount ?? 0).Select(i => ((Android.Widget.TextView)list.GetChildAt(i)).Text);
                var buttons = new[] { DialogButtonType.Positive, DialogButtonType.Negative }.Select(b => dialog.GetButton((int)b)?.Text).Where(t => t != null);
                Console.WriteLine($"Dialog: \"{dialog.Title}\" \"{dialog.Message}\"" + string.Concat(items.Select(i => $" <{i}>")) + string.Concat(buttons.Select(b => $" [{b}]")));
            }
        }

        private static string Describe(Element element)
        {
            switch (element)
            {
                case Label label:
                    return $"\"{label.Text}\"";
                case Image image:
                    return image.Source?.ToString() ?? "";
                case Page page:
                    return page.Title ?? "";
                default:
                    var title = element.GetType().GetProperty("Title")?.GetValue(element) as string;
                    return title != null ? $"\"{title}\"" : "";
            }
        }
    }
}
