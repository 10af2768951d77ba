/*
 * Tests the shared GenericStorage instance for SessionMeta keys and SessionUpload objects: an
 * in-memory store kept over files in the temporary local storage folder. Storage() forces the
 * support class's lazy set-up of that folder and of Forms before the shared instance is used. One
 * test covers save, replace, change notifications, reloading after the caches are cleared, and
 * delete. The other plants files in the first revision's layout and checks that they are read and
 * rewritten.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Interfaces;
using Newtonsoft.Json;
using Xunit;

namespace DataLink.Tests
{
    /// <summary>
    /// The storage is process-wide, so these tests run in the Hardware collection, one at a time.
    /// </summary>
    [Collection(HardwareCollection.Name)]
    public class HardwareStorageTests
    {
        /// <summary>
        /// Every field follows from fileIndex, so Meta(1) built twice compares equal, as the reload
        /// check relies on. fileIndex is also the day of May, so it must be between 1 and 31.
        /// </summary>
        static SessionMeta Meta(int fileIndex) => new SessionMeta
        {
            FileIndex = fileIndex,
            FileName = "Storage " + fileIndex,
            NumberOfRecords = 3,
            StartTimestamp = new DateTime(2024, 5, fileIndex),
            DeviceSerialNumber = "ST-1",
            DeviceModel = "XRS2",
            DeviceFirmwareVersion = "1.0"
        };

        static GenericStorage<SessionMeta, SessionUpload> Storage()
        {
            // The discard only exists to trigger the Lazy set-up.
            _ = HardwareTestSupport.LocalStorage;
            return GenericStorage<SessionMeta, SessionUpload>.SharedInstance;
        }

        [Fact]
        public async Task SavedObjectsLoadBackFromDiskAndDeleteLeavesNothing()
        {
            var storage = Storage();
            var meta = Meta(1);
            var changes = new List<NotifyCollectionChangedAction>();
            storage.CollectionChanged += (s, e) => changes.Add(e.Action);
            var before = storage.ImmutableStore;

            // The second save uses the same key, so it replaces the first: the change log reads
            // Add then Replace, with Reset events filtered out.
            await storage.SaveObjectAsync(new SessionUpload { SessionMeta = meta, FarmId = 7, SoftwareName = "DataLink" });
            await storage.SaveObjectAsync(new SessionUpload { SessionMeta = meta, FarmId = 8, SoftwareName = "DataLink" });

            // Saved off the main thread, the store tells its changes there later; a round trip through the
            // main thread's queue lets them arrive first.
            await HardwareTestSupport.OnMainThreadAsync(() => Task.FromResult(true));

            // The store a reader held before stays as it was; the new one has the key once.
            Assert.DoesNotContain(meta, before);
            Assert.Single(storage.ImmutableStore, meta);
            Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Replace }, changes.Where(a => a != NotifyCollectionChangedAction.Reset));
            Assert.Equal(8, (await storage.LoadObjectAsync(meta)).FarmId);

            // Read again from the files alone.
            await storage.ClearCachesAsync();
            var loaded = await storage.LoadObjectAsync(Meta(1));
            Assert.Equal(8, loaded.FarmId);
            Assert.Equal(meta, loaded.SessionMeta);

            await storage.DeleteObjectAsync(meta);
            // After a delete, TryLoadObjectAsync returns null while LoadObjectAsync and a second
            // delete throw ObjectNotFoundInStorageException.
            Assert.Null(await storage.TryLoadObjectAsync(meta));
            await Assert.ThrowsAsync<ObjectNotFoundInStorageException>(() => storage.LoadObjectAsync(meta));
            await Assert.ThrowsAsync<ObjectNotFoundInStorageException>(() => storage.DeleteObjectAsync(meta));
            Assert.DoesNotContain(meta, storage.ImmutableStore);
            await storage.ClearCachesAsync();
            Assert.DoesNotContain(meta, await storage.GetPrimaryKeysForAllStoredObjectsAsync());
        }

        [Fact]
        public async Task FirstRevisionFilesAreReadAndRewrittenInTheSecond()
        {
            var storage = Storage();
            // Loads the store once before the old-style files are planted beside it.
            await storage.GetPrimaryKeysForAllStoredObjectsAsync();
            var folder = GenericStorage<SessionMeta, SessionUpload>.GetFolderName();
            var meta = Meta(2);
            // A plain Json.NET pair, "old.meta.json" and "old.json", is written in the first
            // revision's layout.
            File.WriteAllText(Path.Combine(folder, "old.meta.json"), JsonConvert.SerializeObject(meta));
            File.WriteAllText(Path.Combine(folder, "old.json"), JsonConvert.SerializeObject(new SessionUpload { SessionMeta = meta, FarmId = 3 }));

            await storage.ClearCachesAsync();
            Assert.Equal(3, (await storage.LoadObjectAsync(meta)).FarmId);

            // Loading has rewritten the object, so the old data file is gone.
            Assert.False(File.Exists(Path.Combine(folder, "old.json")));
            await storage.ClearCachesAsync();
            Assert.Equal(3, (await storage.LoadObjectAsync(meta)).FarmId);
            // The old and the rewritten files must give only one key.
            Assert.Single(storage.ImmutableStore, meta);
            // Deleted so the shared folder holds nothing from this test.
            await storage.DeleteObjectAsync(meta);
        }
    }
}
