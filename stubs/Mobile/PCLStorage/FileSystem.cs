// Stand-in for PCLStorage (not served): the file system calls the app makes, done with System.IO
// on real files. LocalStorage is the folder named by the DATALINK_LOCAL_STORAGE environment
// variable, else the user's local application data folder; FileSystem.LocalStoragePath changes it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace PCLStorage
{
    public enum CreationCollisionOption
    {
        GenerateUniqueName,
        ReplaceExisting,
        FailIfExists,
        OpenIfExists
    }

    public interface IFileSystem
    {
        IFolder LocalStorage { get; }
    }

    public interface IFolder
    {
        string Name { get; }
        string Path { get; }
        Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken));
        Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken));
        Task<IList<IFile>> GetFilesAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<IList<IFolder>> GetFoldersAsync(CancellationToken cancellationToken = default(CancellationToken));
    }

    public interface IFile
    {
        string Name { get; }
        string Path { get; }
        Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken));
        Task<string> ReadAllTextAsync();
        Task WriteAllTextAsync(string contents);
    }

    public class FileSystem : IFileSystem
    {
        static readonly Lazy<IFileSystem> current = new Lazy<IFileSystem>(() => new FileSystem());

        public static IFileSystem Current => current.Value;

        /// <summary>Root of LocalStorage.</summary>
        public static string LocalStoragePath { get; set; } =
            Environment.GetEnvironmentVariable("DATALINK_LOCAL_STORAGE") is string s && s.Length > 0
                ? s
                : System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "DataLink.LocalStorage");

        public IFolder LocalStorage
        {
            get
            {
                Directory.CreateDirectory(LocalStoragePath);
                return new FileSystemFolder(LocalStoragePath);
            }
        }
    }

    public class FileSystemFolder : IFolder
    {
        public FileSystemFolder(string path)
        {
            Path = path;
            Name = System.IO.Path.GetFileName(path.TrimEnd('/', '\\'));
        }

        public string Name { get; }
        public string Path { get; }

        string Target(string desiredName, CreationCollisionOption option, Func<string, bool> exists)
        {
            var path = System.IO.Path.Combine(Path, desiredName);
            if (!exists(path))
                return path;
            switch (option)
            {
                case CreationCollisionOption.FailIfExists:
                    throw new IOException($"{path} already exists");
                case CreationCollisionOption.GenerateUniqueName:
                    var stem = System.IO.Path.GetFileNameWithoutExtension(desiredName);
                    var ext = System.IO.Path.GetExtension(desiredName);
                    for (int n = 2; ; n++)
                    {
                        var candidate = System.IO.Path.Combine(Path, $"{stem} ({n}){ext}");
                        if (!exists(candidate))
                            return candidate;
                    }
                default:
                    return path;
            }
        }

        public Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken))
        {
            var path = Target(desiredName, option, Directory.Exists);
            if (option == CreationCollisionOption.ReplaceExisting && Directory.Exists(path))
                Directory.Delete(path, true);
            Directory.CreateDirectory(path);
            return Task.FromResult<IFolder>(new FileSystemFolder(path));
        }

        public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option, CancellationToken cancellationToken = default(CancellationToken))
        {
            var path = Target(desiredName, option, File.Exists);
            if (option != CreationCollisionOption.OpenIfExists || !File.Exists(path))
                File.WriteAllBytes(path, new byte[0]);
            return Task.FromResult<IFile>(new FileSystemFile(path));
        }

        public Task<IList<IFile>> GetFilesAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            IList<IFile> files = Directory.GetFiles(Path).OrderBy(f => f, StringComparer.Ordinal).Select(f => (IFile)new FileSystemFile(f)).ToList();
            return Task.FromResult(files);
        }

        public Task<IList<IFolder>> GetFoldersAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            IList<IFolder> folders = Directory.GetDirectories(Path).OrderBy(f => f, StringComparer.Ordinal).Select(f => (IFolder)new FileSystemFolder(f)).ToList();
            return Task.FromResult(folders);
        }
    }

    public class FileSystemFile : IFile
    {
        public FileSystemFile(string path)
        {
            Path = path;
            Name = System.IO.Path.GetFileName(path);
        }

        public string Name { get; }
        public string Path { get; }

        public Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken))
        {
            if (!File.Exists(Path))
                throw new FileNotFoundException("File not found", Path);
            File.Delete(Path);
            return Task.CompletedTask;
        }

        public async Task<string> ReadAllTextAsync()
        {
            using (var reader = new StreamReader(Path))
                return await reader.ReadToEndAsync();
        }

        public async Task WriteAllTextAsync(string contents)
        {
            using (var writer = new StreamWriter(Path, false))
                await writer.WriteAsync(contents);
        }
    }
}
