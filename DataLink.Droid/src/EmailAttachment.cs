/*
 * Writes a string to a named file in the app's external files directory and returns the file's
 * full path; registered as the Xamarin.Forms dependency for IEmailAttachment.
 */
using System;
using Xamarin.Forms;
using System.IO;
using System.Threading.Tasks;
using DataLink;

[assembly: Dependency(typeof(DataLink.Droid.EmailAttachment))]

namespace DataLink.Droid
{
  public class EmailAttachment : IEmailAttachment
  {
    public async Task<string> CreateAttachmentAndReturnFullFileNameAsync(string fileName, string contents)
    {
      var path = global::Android.App.Application.Context.GetExternalFilesDir(null);

      var filename = Path.Combine(path.ToString(), fileName);
      // Passing false overwrites any existing file of that name; WriteLineAsync also appends a
      // line terminator after the contents.
      using (var writer = new System.IO.StreamWriter(filename, false))
      {
        await writer.WriteLineAsync(contents);
      }
      return filename;
    }
  }
}
