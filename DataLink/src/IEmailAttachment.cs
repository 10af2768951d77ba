/*
 * Writes contents to a named attachment file and returns its full name.
 */
using System.Threading.Tasks;

namespace DataLink
{
    public interface IEmailAttachment
    {
        Task<string> CreateAttachmentAndReturnFullFileNameAsync(string fileName, string contents);
    }
}
