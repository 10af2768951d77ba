using System.Text;
using System.Threading.Tasks;
using PCLStorage;

namespace DataLink.Hardware.Scales.DataModel
{
    /// <summary>
    /// Describes what the storage folders hold, for diagnostics.
    /// </summary>
    public static class GenericStorageDebug
    {
        /// <summary>
        /// One line per folder and file under the local storage's DataLink folder, indented by depth.
        /// </summary>
        public static async Task<string> ListFolderAndFilesAsync()
        {
            var text = new StringBuilder();
            var dataLinkFolder = await FileSystem.Current.LocalStorage.CreateFolderAsync("DataLink", CreationCollisionOption.OpenIfExists);
            await ListAsync(dataLinkFolder, 0, text);
            return text.ToString();
        }

        private static async Task ListAsync(IFolder folder, int depth, StringBuilder text)
        {
            text.Append(' ', depth * 2).Append(folder.Name).Append("/\n");
            foreach (var file in await folder.GetFilesAsync())
                text.Append(' ', depth * 2 + 2).Append(file.Name).Append('\n');
            foreach (var sub in await folder.GetFoldersAsync())
                await ListAsync(sub, depth + 1, text);
        }
    }
}
