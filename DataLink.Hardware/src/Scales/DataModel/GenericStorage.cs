/*
 * Keeps one JSON file pair per stored object in a per-type folder under local storage, and keeps
 * an in-memory index of primary keys that is exposed to the UI through collection-changed events.
 * A meta file holds the serialised key and a data file holds the serialised object. Revision-1
 * pairs use plain JSON; revision-2 pairs use manual serialisation where the type supports it.
 * Every public path first takes the shared lock and calls Load, which builds the lookup and key
 * index once from disk. Events are raised after the lock is released and are marshalled to the UI
 * thread. A separate "atomic singleton" path stores one object as a series of timestamped files
 * and keeps only the newest.
 */
using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using Newtonsoft.Json;
using Nito.AsyncEx;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using PCLStorage;

namespace DataLink.Hardware.Scales.DataModel
{
    /// <summary>
    /// Values must be creatable with new() and supply their own primary key and JSON converters;
    /// keys are reference types so TryLoad can return null.
    /// </summary>
    public class GenericStorage<TKey, TValue> : IGenericStorage<TKey, TValue>
     where TKey : class
     where TValue : class, IStorable<TKey>, IEquatable<TValue>, new()
    {
        /// <summary>
        /// Each closed generic type gets one shared instance; the constructor rejects any instance
        /// created after this field is set.
        /// </summary>
        public static GenericStorage<TKey, TValue> SharedInstance = new GenericStorage<TKey, TValue>();

        /// <summary>
        /// One lock per closed generic type guards the files, the lookup and the load flags; the
        /// lock is not reentrant, so no method calls another locked method while holding it.
        /// </summary>
        private static readonly AsyncLock _mutex = new AsyncLock();

        // static = per type, volatile = work with all threads
        private static volatile IImmutableList<TKey> _immutableStore = ImmutableList<TKey>.Empty;
        /// <summary>
        /// Mirrors _immutableStore for fast membership checks; both are replaced together, never
        /// mutated in place.
        /// </summary>
        private static volatile IImmutableSet<TKey> _immutableSet = ImmutableHashSet<TKey>.Empty;

        /// <summary>
        /// Revision-1 names: "X.meta.json" pairs with "X.json" for the same base name X.
        /// </summary>
        private string kMetaJsonExtension = ".meta.json";
        private string kDataJsonExtension = ".json";

        /// <summary>
        /// Revision-2 names: "X.meta.r2.json" pairs with "X.r2.json"; neither ends with the
        /// revision-1 meta suffix, so Load keeps the two sets apart.
        /// </summary>
        private string kMetaRev2JsonExtension = ".meta.r2.json";
        private string kDataRev2JsonExtension = ".r2.json";

        /// <summary>
        /// A throwaway value whose only use here is to supply JSON converters for value
        /// serialisation.
        /// </summary>
        private IStorable<TKey> _instance = Activator.CreateInstance<TValue>();
        private bool _isLoaded = false;
        /// <summary>
        /// Set by Load so that the next RaiseReset sends one Reset event, telling listeners the
        /// index was rebuilt from disk.
        /// </summary>
        private bool _needsReset = false;

        /// <summary>
        /// Maps a serialised key string, in the revision form it was found under, to its file pair;
        /// revision-2 entries take precedence on lookup.
        /// </summary>
        private Dictionary<string, FilePair> _lookupFile = new Dictionary<string, FilePair>();

        /// <summary>
        /// Counter and cache for the atomic singleton path; the cache holds the last written or
        /// read data, so unchanged saves are skipped.
        /// </summary>
        private int atomicSingletonCounter = 0;
        private string atomicSingletonCache = null;

        /// <summary>
        /// Static field initialisers run before SharedInstance is assigned, so only that first
        /// construction passes the check.
        /// </summary>
        public GenericStorage()
        {
            if (SharedInstance != null) // is null when the static constructor is called
                                        // https://stackoverflow.com/questions/1360084/when-does-static-constructor-in-a-class-execute/1360120#1360120
                throw new NotSupportedException("This class is a singleton and should never be used as a separate instance. Use SharedInstance instead.");
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public IImmutableList<TKey> ImmutableStore => _immutableStore;

        /// <summary>
        /// Revision 2 uses the key's own manual serialiser when it has one; every other case falls
        /// back to JSON.
        /// </summary>
        public async Task<string> SerialiseKey(TKey obj, int revision)
        {
            if (revision == 2 && obj is IManualSerialisation<TKey> ks)
                return await ks.SerialiseManuallyAsync();

            return await JsonConvertEx.SerializeObjectAsync(obj);
        }


        public async Task<TKey> DeserialiseKey(string data, int revision)
        {
            // The type is checked rather than an instance, because no instance exists yet; this
            // requires a parameterless-constructible key.
            if (revision == 2 && typeof(TKey).GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IManualSerialisation<>)))
            {
                var key = Activator.CreateInstance<TKey>() as IManualSerialisation<TKey>;
                await key.DeserialiseManuallyAsync(data);
                return key as TKey;
            }

            return await JsonConvertEx.DeserializeObjectAsync<TKey>(data);
        }

        public async Task<string> SerialiseValue(TValue obj, int revision)
        {
            if (revision == 2 && obj is IManualSerialisation<TValue> ks)
                return await ks.SerialiseManuallyAsync();

            // Revision-1 values are indented JSON written with the value type's own converters;
            // DeserialiseValue reads them back with the same converters.
            return await JsonConvertEx.SerializeObjectAsync(obj, Formatting.Indented, _instance.GetJsonConverters());
        }

        public async Task<TValue> DeserialiseValue(string data, int revision)
        {
            if (revision == 2 && typeof(TValue).GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IManualSerialisation<>)))
            {
                TValue v = Activator.CreateInstance<TValue>();
                var w = v as IManualSerialisation<TValue>;
                await w.DeserialiseManuallyAsync(data);

                return v;
            }

            return await JsonConvertEx.DeserializeObjectAsync<TValue>(data, _instance.GetJsonConverters());
        }

        /// <summary>
        /// Writes the object as a revision-2 pair; serialising happens before taking the lock to
        /// keep the locked section short.
        /// </summary>
        public async Task SaveObjectAsync(TValue obj, bool ignoreImmutableStore = false)
        {
            bool isUpdated = false;
            TKey primaryKey = obj.GetPrimaryKey();
            var key = await SerialiseKey(primaryKey, 2);
            var data = await SerialiseValue(obj, 2);

            using (await _mutex.LockAsync())
            {
                await Load();

                // An existing revision-2 pair is overwritten in place and keeps its file names.
                if (_lookupFile.ContainsKey(key) && _lookupFile[key].SynchronisationRevision == 2)
                {
                    await _lookupFile[key].DataFile.WriteAllTextAsync(data);
                }
                else
                {
                    // Otherwise any revision-1 pair for the same key is deleted first, so the
                    // object ends up stored under one revision only.
                    var oldKey = await SerialiseKey(primaryKey, 1);
                    if (_lookupFile.ContainsKey(oldKey))
                    {
                        FilePair oldPair = _lookupFile[oldKey];
                        await oldPair.DataFile.DeleteAsync();
                        await oldPair.MetaFile.DeleteAsync();
                        _lookupFile.Remove(oldKey);
                    }

                    IFolder folder = await GetFolderAsync();

                    // A fresh GUID gives the base name, e.g. "G.r2.json" with "G.meta.r2.json";
                    // file names carry no key data.
                    var baseFilename = Guid.NewGuid().ToString();
                    IFile dataFile = await folder.CreateFileAsync(baseFilename + kDataRev2JsonExtension, CreationCollisionOption.ReplaceExisting);
                    await dataFile.WriteAllTextAsync(data);

                    IFile metaFile = await folder.CreateFileAsync(baseFilename + kMetaRev2JsonExtension, CreationCollisionOption.ReplaceExisting);
                    await metaFile.WriteAllTextAsync(key);
                    _lookupFile[key] = new FilePair { MetaFile = metaFile, DataFile = dataFile, SynchronisationRevision = 2 };
                }

                // A key already in the index means this save replaced existing data, which decides
                // between the Replace and Add events below.
                if (!_immutableSet.Contains(primaryKey))
                {
                    _immutableSet = _immutableSet.Add(primaryKey);
                    _immutableStore = _immutableStore.Add(primaryKey);
                }
                else
                    isUpdated = true;
            }

            // Events fire outside the lock; the Reset only goes out if this call's Load rebuilt
            // the index.
            RaiseReset();

            if (isUpdated)
                RaiseItemUpdated(primaryKey);
            else
                RaiseItemAdded(primaryKey);
        }

        /// <summary>
        /// Stores a single object as a new timestamped file, then deletes every other file in the
        /// folder, so the folder holds one current file.
        /// </summary>
        public async Task AtomicSingletonSaveObjectAsync(TValue obj)
        {
            using (await _mutex.LockAsync())
            {
                // Uses revision-1 JSON, which AtomicSingletonTryLoadObjectAsync also reads;
                // identical text to the cache means nothing changed.
                string data = await SerialiseValue(obj, 1);

                // check for no updates
                if (data == atomicSingletonCache)
                    return;

                IFolder folder = await GetFolderAsync();

                // grab next in file sequence
                string baseFilename = DateTime.UtcNow.ToString("yyyyMMdd_HHmmss_fff");
                // The counter keeps two saves in the same millisecond apart: counter 7 gives
                // "007", so the name ends "_007.json".
                string counter = $"{atomicSingletonCounter++}".PadLeft(3, '0'); // will allow 1000 atomicSingletonSave calls per second
                string newFilename = baseFilename + "_" + counter + kDataJsonExtension;

                try
                {
                    // ReplaceExisting overwrites a file of the same name rather than failing.
                    IFile dataFile = await folder.CreateFileAsync(newFilename, CreationCollisionOption.ReplaceExisting);
                    await dataFile.WriteAllTextAsync(data);

                    //update the index
                    TKey primaryKey = obj.GetPrimaryKey();
                    if (!_immutableSet.Contains(primaryKey))
                    {
                        _immutableSet = _immutableSet.Add(primaryKey);
                        _immutableStore = _immutableStore.Add(primaryKey);
                    }
                }
                catch
                {
                    // rollback
                    IFile badFile = (await folder.GetFilesAsync()).FirstOrDefault(f => f.Name.Contains(newFilename));
                    // On failure the partly written file is removed and the exception is rethrown,
                    // leaving the earlier file as the current one.
                    if (badFile != null)
                        await badFile.DeleteAsync();

                    throw;
                }

                //clean up old files
                IList<IFile> files = await folder.GetFilesAsync();
                // Deletion runs only after the new file is written, so a crash in between leaves
                // at least one complete file.
                var oldFiles = files.Where(f => !f.Name.Contains(newFilename)).ToList();
                foreach (var oldFile in oldFiles)
                {
                    await oldFile.DeleteAsync();
                }

                // The cache is updated last, so a failed save is retried in full next time.
                atomicSingletonCache = data;
            }
        }

        /// <summary>
        /// Returns null when the folder has no data files; otherwise returns the newest one.
        /// </summary>
        public async Task<TValue> AtomicSingletonTryLoadObjectAsync()
        {
            using (await _mutex.LockAsync())
            {
                // find file
                IFolder folder = await GetFolderAsync();
                IList<IFile> files = await folder.GetFilesAsync();
                // Timestamp names sort by time as strings, so descending name order puts the
                // latest file first.
                IFile newestFile = files.Where(f => !f.Name.EndsWith(kMetaJsonExtension)).OrderByDescending(f => f.Name).ToList().FirstOrDefault();

                if (newestFile == null)
                    return null; // first run

                // load file
                string data = await newestFile.ReadAllTextAsync();
                TValue result = await DeserialiseValue(data, 1);
                // Priming the cache means an immediate save of the same object writes nothing.
                atomicSingletonCache = data;
                return result;
            }
        }


        /// <summary>
        /// Each Raise method copies the handler first so a concurrent unsubscribe cannot null it
        /// between the check and the call.
        /// </summary>
        private void RaiseItemAdded(TKey kvp)
        {
            var c = CollectionChanged;
            if (c == null)
                return;

            // Off the UI thread the event is queued, and the lambda reads _immutableStore when it
            // runs, not when it is queued.
            if (MainThread.IsOnMainUserInterfaceThread)
                c(_immutableStore, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, kvp));
            else
                Device.BeginInvokeOnMainThread(() => c(_immutableStore, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, kvp)));
        }

        private void RaiseReset()
        {
            // Consumes the flag, so each Load produces at most one Reset however many callers
            // follow.
            if (!_needsReset)
                return;

            _needsReset = false;

            var c = CollectionChanged;
            if (c == null)
                return;

            if (MainThread.IsOnMainUserInterfaceThread)
                c(_immutableStore, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            else
                Device.BeginInvokeOnMainThread(() => c(_immutableStore, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)));
        }

        private void RaiseItemRemoved(TKey kvp)
        {
            var c = CollectionChanged;
            if (c == null)
                return;

            if (MainThread.IsOnMainUserInterfaceThread)
                c(_immutableStore, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, kvp));
            else
                Device.BeginInvokeOnMainThread(() => c(_immutableStore, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, kvp)));
        }

        private void RaiseItemUpdated(TKey kvp)
        {
            var c = CollectionChanged;
            if (c == null)
                return;

            if (MainThread.IsOnMainUserInterfaceThread)
                c(_immutableStore, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, kvp, kvp));
            else
                Device.BeginInvokeOnMainThread(() => c(_immutableStore, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, kvp, kvp)));
        }

        /// <summary>
        /// Loads keys one after another; the first missing key throws and discards the partial
        /// list.
        /// </summary>
        public async Task<IEnumerable<TValue>> LoadObjectsAsync(IEnumerable<TKey> keys)
        {
            var retVal = new List<TValue>();
            foreach (var key in keys)
                retVal.Add(await LoadObjectAsync(key, false));
            return retVal;
        }

        /// <summary>
        /// Returns null for a key not in the index or without a file pair; a revision-1 hit is
        /// rewritten as revision 2 after the lock is released.
        /// </summary>
        public async Task<TValue> TryLoadObjectAsync(TKey primaryKey, bool ignoreImmutableStore = false)
        {
            FilePair pair = new FilePair();
            TValue result = null;

            try
            {
                var key = await SerialiseKey(primaryKey, 2);

                using (await _mutex.LockAsync())
                {
                    await Load();

                    // The index is checked before the file lookup, so a key removed from the index
                    // reads as absent even if files remain.
                    if (!_immutableSet.Contains(primaryKey))
                        return null;

                    // Tries the revision-2 serialised key first, then the revision-1 form,
                    // matching how Load filled the lookup.
                    if (!_lookupFile.ContainsKey(key))
                    {
                        key = await SerialiseKey(primaryKey, 1);
                        if (!_lookupFile.ContainsKey(key))
                            return result;
                    }

                    if (_lookupFile[key] != null)
                    {
                        pair = _lookupFile[key];
                        var data = await pair.DataFile.ReadAllTextAsync();
                        result = await DeserialiseValue(data, pair.SynchronisationRevision);
                    }
                }
            }
            finally
            {
                // Runs even on early return or exception, so a Load done here still sends its
                // Reset.
                RaiseReset();
            }

            // SaveObjectAsync takes the same lock, so this upgrade must stay outside it;
            // afterwards the revision-1 files are gone and a revision-2 pair exists.
            if (pair.SynchronisationRevision == 1 && result != null)
                await SaveObjectAsync(result, false);

            return result;
        }

        /// <summary>
        /// Same as TryLoadObjectAsync but turns a null result into
        /// ObjectNotFoundInStorageException.
        /// </summary>
        public async Task<TValue> LoadObjectAsync(TKey primaryKey, bool ignoreImmutableStore = false)
        {
            TValue result = await TryLoadObjectAsync(primaryKey, ignoreImmutableStore);

            if (result == null)
            {
                throw new ObjectNotFoundInStorageException();
            }

            return result;
        }

        /// <summary>
        /// Forces the index to load, then returns the key set as it stands after the lock is
        /// released.
        /// </summary>
        public async Task<IImmutableSet<TKey>> GetPrimaryKeysForAllStoredObjectsAsync()
        {
            using (await _mutex.LockAsync())
            {
                await Load();
            }

            RaiseReset();

            return _immutableSet;
        }

        /// <summary>
        /// Removes the file pair and the index entries for one key, then raises Remove.
        /// </summary>
        public async Task DeleteObjectAsync(TKey primaryKey)
        {
            try
            {
                using (await _mutex.LockAsync())
                {
                    await Load();

                    // Picks the revision-2 lookup key if present, otherwise the revision-1 form,
                    // which may also be absent.
                    var key = await SerialiseKey(primaryKey, 2);
                    if (!_lookupFile.ContainsKey(key))
                        key = await SerialiseKey(primaryKey, 1);

                    // A key absent from the index throws before any file is touched.
                    if (!_immutableSet.Contains(primaryKey))
                    {
                        throw new ObjectNotFoundInStorageException();
                    }

                    try
                    {
                        // delete file
                        await _lookupFile[key].MetaFile.DeleteAsync();
                        // If neither key form is in the lookup, the indexer throws
                        // KeyNotFoundException; the finally still drops the key from the index,
                        // and the early return skips the Remove event.
                        await _lookupFile[key].DataFile.DeleteAsync();
                    }
                    catch (KeyNotFoundException)
                    {
                        // in the middle of an expedited reset - exit quietly
                        return;
                    }
                    finally
                    {
                        // realign the lookups
                        _lookupFile.Remove(key);
                        _immutableSet = _immutableSet.Remove(primaryKey);
                        _immutableStore = ImmutableList.Remove(_immutableStore, primaryKey);
                    }
                }
            }
            finally
            {
                RaiseReset();
            }

            // Raised only after a deletion that completed without the quiet early exit.
            RaiseItemRemoved(primaryKey);
        }

        /// <summary>
        /// Builds the folder path as a string without touching the disk; it matches the folder
        /// GetFolderAsync creates once any rename is done.
        /// </summary>
        public static string GetFolderName()
        {
            IFileSystem fileSystem = FileSystem.Current;
            IFolder rootFolder = fileSystem.LocalStorage;
            string type = typeof(TValue).FullName;

            var dataLinkFolder = rootFolder.Path + "/" + "DataLink";
            var folderName = dataLinkFolder + "/" + "GenericStorage-" + type;

            return folderName;
        }

        /// <summary>
        /// Creates the folder if needed, first moving in a folder whose name matches the type's
        /// short name.
        /// </summary>
        private static async Task<IFolder> GetFolderAsync()
        {
            var fileSystem = FileSystem.Current;
            var rootFolder = fileSystem.LocalStorage;
            string type = typeof(TValue).FullName;

            var dataLinkFolder = await rootFolder.CreateFolderAsync("DataLink", CreationCollisionOption.OpenIfExists);
            var folderName = "GenericStorage-" + type;
            // Example: for type "A.B.Rec" the pattern is "\.Rec$", so a folder named for the same
            // class under an older namespace is renamed to this one. Only the first match is
            // moved, and only while this type has no folder yet.
            Regex reg = new Regex("\\." + type.Split('.').Last() + "$");
            var folders = await dataLinkFolder.GetFoldersAsync();
            // The rename is considered only when no folder with this exact name exists, so an
            // existing folder is never overwritten.
            IFolder oldFolder = folders.Any(f => f.Name == folderName) ? null : folders.Where(f => reg.IsMatch(f.Name)).FirstOrDefault();
            if (oldFolder != null)
            {
                var oldPath = oldFolder.Path;
                var newPath = dataLinkFolder.Path + "/" + folderName;
                System.IO.Directory.Move(oldPath, newPath);
            }

            var folder = await dataLinkFolder.CreateFolderAsync(folderName, CreationCollisionOption.OpenIfExists);

            return folder;
        }

        /// <summary>
        /// Builds the lookup and key index from disk once; later calls return at once until
        /// ClearCachesAsync resets the flag.
        /// </summary>
        private async Task Load()
        {
            if (_isLoaded)
                return;

            IFolder folder = await GetFolderAsync();
            IList<IFile> files = await folder.GetFilesAsync();
            // Indexes every file by name so each meta file can find its data file by swapping the
            // extension.
            var lookup = files.ToDictionary(f => f.Name, f => f);

            // Meta 1
            var metaFiles = files.Where(f => f.Name.EndsWith(kMetaJsonExtension));
            // Meta files are read and parsed in parallel; each key is serialised again, so lookup
            // strings match what SerialiseKey produces at save time.
            var fileLookups = await Task.WhenAll(metaFiles.Select(async f =>
            {
                var key = await f.ReadAllTextAsync();
                TKey keyObject = await DeserialiseKey(key, 1);
                string normalizedKey = await SerialiseKey(keyObject, 1);
                return (keyObject, normalizedKey, metaFile: f);
            }));

            foreach (var ss in fileLookups)
            {
                TKey keyObject = ss.keyObject;
                string normalizedKey = ss.normalizedKey;
                IFile metaFile = ss.metaFile;

                // E.g. "abc.meta.json" maps to "abc.json"; a meta file with no data file makes
                // this indexer throw and aborts the load.
                IFile dataFile = lookup[metaFile.Name.Replace(kMetaJsonExtension, kDataJsonExtension)];

                // Dictionary assignment means a later meta file with the same normalised key
                // replaces the earlier entry.
                _lookupFile[normalizedKey] = new FilePair { MetaFile = metaFile, DataFile = dataFile, SynchronisationRevision = 1 };
            }
            var typedKeys = fileLookups.Select(ss => ss.keyObject);
            // Revision-1 keys replace whatever index was held before; revision-2 keys are merged
            // in next.
            _immutableSet = typedKeys.ToImmutableHashSet();
            _immutableStore = typedKeys.ToImmutableList();

            // Meta 2
            metaFiles = files.Where(f => f.Name.EndsWith(kMetaRev2JsonExtension));
            fileLookups = await Task.WhenAll(metaFiles.Select(async f =>
            {
                var key = await f.ReadAllTextAsync();
                TKey keyObject = await DeserialiseKey(key, 2);
                string normalizedKey = await SerialiseKey(keyObject, 2);
                return (keyObject, normalizedKey, metaFile: f);
            }));

            foreach (var ss in fileLookups)
            {
                TKey keyObject = ss.keyObject;
                string normalizedKey = ss.normalizedKey;
                IFile metaFile = ss.metaFile;

                // E.g. "abc.meta.r2.json" maps to "abc.r2.json".
                IFile dataFile = lookup[metaFile.Name.Replace(kMetaRev2JsonExtension, kDataRev2JsonExtension)];

                // Written after the revision-1 pass, so a revision-2 pair wins when both produce
                // the same normalised key string.
                _lookupFile[normalizedKey] = new FilePair { MetaFile = metaFile, DataFile = dataFile, SynchronisationRevision = 2 };
            }
            typedKeys = fileLookups.Select(ss => ss.keyObject);
            // The set drops duplicate keys found in both revisions; the list append does not check
            // for them.
            _immutableSet = _immutableSet.Union(typedKeys.ToImmutableHashSet());
            _immutableStore = _immutableStore.AddRange(typedKeys.ToImmutableList());

            // Both flags are set only after a full load, so an exception above leaves the next
            // call to start the load again.
            _isLoaded = true;
            _needsReset = true;
        }

        /// <summary>
        /// Deletes one key at a time, taking the lock separately for each; each deletion raises its
        /// own Remove event.
        /// </summary>
        public async Task ClearStorageAsync()
        {
            var keys = await GetPrimaryKeysForAllStoredObjectsAsync();
            foreach (var primaryKey in keys)
            {
                await DeleteObjectAsync(primaryKey);
            }
        }

        /// <summary>
        /// Drops the in-memory index and lookup without touching files, so the next locked call
        /// reloads from disk, where Load replaces the key set as well.
        /// </summary>
        public async Task ClearCachesAsync()
        {
            using (await _mutex.LockAsync())
            {
                _immutableStore = ImmutableList<TKey>.Empty;
                _lookupFile.Clear();
                _isLoaded = false;
            }
        }
    }
}
