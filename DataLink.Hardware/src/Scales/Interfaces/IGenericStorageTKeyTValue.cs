using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.Specialized;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;
using Newtonsoft.Json;

namespace DataLink.Hardware.Scales.Interfaces
{
    /// <summary>
    /// Defines a generic store-type interface, which has atomic storage properties, and the
    /// ability to store a key with any value. Built with no constraints in mind - however uses
    /// a primary attribute for querying. It is up to the implementor to choose the correct collection
    /// '_immutableStore' type to use with the generic storage interface.
    /// </summary>
    public interface IGenericStorage<TKey, TValue>
        where TKey : class
        where TValue : IStorable<TKey>, new()
    {
        /// <summary>
        /// The immutable 'backup' until we perform a save operation (allows you to cancel 
        /// the creation request of any object, by deleting the entry, and simply not
        /// doing the save operation. Useful when a fetch succeeds but you don't want
        /// to store the result.
        /// </summary>
        IImmutableList<TKey> ImmutableStore { get; }

        /// <summary>
        /// Event emitted when the collection changes.
        /// </summary>
        event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Will save or update the respective object, indexed
        /// in the dictionary by primary key, mapped to the object.
        /// <para><b>Note</b>: Any errors will result in a failed
        /// save operation - throw if IO operation fails. This function
        /// MUST perform an atomic save operation - data must be entirely
        /// committed or not at all.</para>
        /// </summary>
        Task SaveObjectAsync(TValue obj, bool ignoreImmutableStore = false);

        /// <summary>
        /// Obtains an object from the underlying storage index by its primary key.
        /// </summary>
        /// <param name="primaryKey">A primary key that identifies the object.</param>
        /// <returns>The object.</returns>
        Task<TValue> LoadObjectAsync(TKey primaryKey, bool ignoreImmutableStore = false);

        /// <summary>
        /// Non-throwing version of <see cref="LoadObjectAsync"/>.
        /// </summary>
        Task<TValue> TryLoadObjectAsync(TKey primaryKey, bool ignoreImmutableStore = false);

        /// <summary>
        /// Batch version of <see cref="LoadObjectAsync"/>
        /// </summary>
        /// <param name="keys">The keys for which objects will be returned.</param>
        Task<IEnumerable<TValue>> LoadObjectsAsync(IEnumerable<TKey> keys);

        /// <summary>
        /// This method performs an atomic read on our key set
        /// and returns all primary keys in the file system.
        /// </summary>
        Task<IImmutableSet<TKey>> GetPrimaryKeysForAllStoredObjectsAsync();

        /// <summary>
        /// Deletes an object from the underlying storage index.
        /// </summary>
        /// <param name="primaryKey">A primary key that identifies the object.</param>
        Task DeleteObjectAsync(TKey primaryKey);

        /// <summary>
        /// Clears the underlying storage
        /// </summary>
        Task ClearStorageAsync();

        /// <summary>
        /// Saves objects in an atomic-like nature. Since it is not actually atomic,
        /// it stores a singleton 'primary key' and object which is then flushed asynchronously.
        /// This prevents overwrites until the transaction actually completes into Sqlite.
        /// </summary>
        Task AtomicSingletonSaveObjectAsync(TValue obj);

        /// <summary>
        /// We can only have a single atomic write at a time, this is for safety-
        /// returns the identifier and the value itself.
        /// </summary>
        Task<TValue> AtomicSingletonTryLoadObjectAsync();
    }

    /// <summary>
    /// Defines the functions required for a storable object in our
    /// ISessionDataRepository/IGenericStorage interfaces
    /// </summary>
    public interface IStorable<TKey>
    {
        /// <summary>
        /// Gets the object's primary key
        /// </summary>
        TKey GetPrimaryKey();

        /// <summary>
        /// Defines any custom converters used for serialisation/deserialisation with
        /// Newtonsoft. Called once - when creating the Iterator object in our storage
        /// container.
        /// </summary>
        JsonConverter[] GetJsonConverters();
    }
}
