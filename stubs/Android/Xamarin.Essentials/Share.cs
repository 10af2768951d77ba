// Stand-in for Xamarin.Essentials.Share (Android): builds the ACTION_SEND / ACTION_SEND_MULTIPLE
// intent the share sheet is started with, and starts it through the current context.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;

namespace Xamarin.Essentials
{
    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }

    public abstract class ShareRequestBase
    {
        public string Title { get; set; }
    }

    public class ShareTextRequest : ShareRequestBase
    {
        public string Subject { get; set; }
        public string Text { get; set; }
    }

    public class ShareFileRequest : ShareRequestBase
    {
        public ShareFile File { get; set; }
    }

    public class ShareMultipleFilesRequest : ShareRequestBase
    {
        public List<ShareFile> Files { get; set; }
    }

    public static class Share
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";

        public static Task RequestAsync(ShareTextRequest request) =>
            Start(new Intent(ActionSend)
                .PutExtra("android.intent.extra.TITLE", request.Title)
                .PutExtra("android.intent.extra.SUBJECT", request.Subject)
                .PutExtra("android.intent.extra.TEXT", request.Text));

        public static Task RequestAsync(ShareFileRequest request) =>
            Start(new Intent(ActionSend)
                .PutExtra("android.intent.extra.TITLE", request.Title)
                .PutExtra("android.intent.extra.STREAM", request.File.FullPath));

        /// <summary>
        /// The stream extra is a string of paths, with no MIME type set, where Xamarin.Essentials
        /// passes FileProvider content URIs.
        /// </summary>
        public static Task RequestAsync(ShareMultipleFilesRequest request) =>
            Start(new Intent(ActionSendMultiple)
                .PutExtra("android.intent.extra.TITLE", request.Title)
                .PutExtra("android.intent.extra.STREAM", string.Join("\n", request.Files.Select(f => f.FullPath))));

        private static Task Start(Intent intent)
        {
            // The intent is started as is, while Xamarin.Essentials starts a chooser made by
            // Intent.CreateChooser with the request's Title.
            Platform.AppContext.StartActivity(intent.SetFlags(ActivityFlags.NewTask));
            return Task.CompletedTask;
        }
    }
}
