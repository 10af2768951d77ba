/*
 * Shares text or files through the Xamarin.Essentials share API. Each file's text is written into
 * the app's external files folder before it is shared. The pending request lives in a static
 * field, so every Share instance sees the same pending share. Show stores it and asks for
 * permission, returning false. Rerun later replays it and clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.PM;
using DataLink.Services;

namespace DataLink.Droid.Classes
{
    /// <summary>
    /// Shares text and files through the Android share sheet. Files (name → contents) are written
    /// to the app's external files folder first; when the storage permission is missing, the
    /// request is kept and run again from MainActivity once the permission is granted.
    /// </summary>
    public class Share : IShare
    {
        /// <summary>
        /// Identifies this storage request when the activity receives its permission result.
        /// </summary>
        public const int EXTERNAL_STORAGE_REQUEST_CODE = 4187;
        private const string StoragePermission = "android.permission.WRITE_EXTERNAL_STORAGE";

        /// <summary>
        /// Holds at most one pending share, so a second Show while waiting for permission replaces
        /// the first.
        /// </summary>
        private static (string title, string subject, string message, Dictionary<string, string> files)? cachedShare;

        public static bool HasCachedData => cachedShare.HasValue;

        public Action ShowShareModalCompletedAction { get; set; }

        public async Task<bool> Show(string title, string subject, string message, Dictionary<string, string> files)
        {
            var activity = MainActivity.Instance;
            // The permission is checked only when there are files to write and an activity exists.
            // With no activity, the code goes straight on to writing the files.
            if (files != null && files.Any() && activity != null
                && activity.CheckSelfPermission(StoragePermission) != Permission.Granted)
            {
                cachedShare = (title, subject, message, files);
                activity.RequestPermissions(new[] { StoragePermission }, EXTERNAL_STORAGE_REQUEST_CODE);
                return false;
            }

            // Clears any pending share, since this call goes ahead.
            cachedShare = null;
            var folder = global::Android.App.Application.Context.GetExternalFilesDir(null).ToString();
            var shareFiles = new List<Xamarin.Essentials.ShareFile>();
            // A null dictionary counts as empty and leads to a text share. Each key becomes a file
            // name, so an existing file with that name is overwritten.
            foreach (var file in files ?? new Dictionary<string, string>())
            {
                var path = Path.Combine(folder, file.Key);
                File.WriteAllText(path, file.Value);
                shareFiles.Add(new Xamarin.Essentials.ShareFile(path));
            }

            // For {"a.csv": "x"}, one file is shared under the title, and subject and message are
            // not used.
            if (shareFiles.Any())
            {
                await Xamarin.Essentials.Share.RequestAsync(new Xamarin.Essentials.ShareMultipleFilesRequest
                {
                    Title = title,
                    Files = shareFiles
                });
            }
            else
            {
                await Xamarin.Essentials.Share.RequestAsync(new Xamarin.Essentials.ShareTextRequest
                {
                    Title = title,
                    Subject = subject,
                    Text = message
                });
            }

            // Runs only on the path that returns true, after the share request completes.
            ShowShareModalCompletedAction?.Invoke();
            return true;
        }

        public void ShareSingleFile(string title, string path)
        {
            Xamarin.Essentials.Share.RequestAsync(new Xamarin.Essentials.ShareFileRequest
            {
                Title = title,
                File = new Xamarin.Essentials.ShareFile(path)
            });
        }

        /// <summary>
        /// Runs the share that waited for the storage permission once it is granted; a refusal
        /// drops it.
        /// </summary>
        public void Rerun()
        {
            // Returns at once when no share is pending.
            if (!(cachedShare is var (title, subject, message, files)))
            {
                return;
            }

            // Cleared before the check, so the stored share is replayed at most once.
            cachedShare = null;
            if (MainActivity.Instance?.CheckSelfPermission(StoragePermission) == Permission.Granted)
            {
                // Not awaited. With permission granted, Show writes and shares at once.
                Show(title, subject, message, files);
            }
        }
    }
}
