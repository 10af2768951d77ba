// Stand-in for the alerts of Xamarin.Forms' Android platform: the activity listens for its pages'
// DisplayAlert and DisplayActionSheet and shows each as an AlertDialog (title, message or choices,
// buttons) that stays until one of its buttons or choices is pressed; that press is the page's answer.
using System.Linq;
using Android.App;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public partial class FormsAppCompatActivity
    {
        void ListenForAlerts()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, ShowAlert);
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, ShowActionSheet);
        }

        protected override void OnDestroy()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            base.OnDestroy();
        }

        /// <summary>Only the pages of this activity's application (their top element is it) are shown here.</summary>
        bool IsMine(Page page)
        {
            Element top = page;
            while (top.Parent != null)
                top = top.Parent;
            return top == application;
        }

        void ShowAlert(Page page, AlertArguments arguments)
        {
            if (!IsMine(page))
                return;
            var builder = new AlertDialog.Builder(this).SetTitle(arguments.Title).SetMessage(arguments.Message);
            if (arguments.Accept != null)
                builder.SetPositiveButton(arguments.Accept, (s, e) => arguments.SetResult(true));
            builder.SetNegativeButton(arguments.Cancel, (s, e) => arguments.SetResult(false));
            builder.Show();
        }

        void ShowActionSheet(Page page, ActionSheetArguments arguments)
        {
            if (!IsMine(page))
                return;
            var choices = arguments.Buttons.ToArray();
            var builder = new AlertDialog.Builder(this).SetTitle(arguments.Title).SetItems(choices, (s, e) => arguments.SetResult(choices[e.Which]));
            if (arguments.Cancel != null)
                builder.SetNegativeButton(arguments.Cancel, (s, e) => arguments.SetResult(arguments.Cancel));
            if (arguments.Destruction != null)
                builder.SetPositiveButton(arguments.Destruction, (s, e) => arguments.SetResult(arguments.Destruction));
            builder.Show();
        }
    }
}
