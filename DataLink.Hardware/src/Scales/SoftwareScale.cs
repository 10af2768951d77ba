/*
 * Records weighings in the app without a hardware scale, keeping one open `Session` in memory and
 * in `_sessionStore`. A persisted singleton `SoftwareScaleState` remembers which session is open,
 * through the shared `_stateStorage` instance. `InitialiseAsync` must run before the state is
 * used; `AddWeightRecord` and `PrepareNewSession` call it themselves. Each change deep-copies the
 * session, edits the copy and swaps it in through `ReplaceOpenSessionWithSession`. That method
 * saves the copy and the state, deletes the old stored entry and moves any farm allocation to the
 * new meta key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales.DataModel;
using ValueType = DataLink.Hardware.Scales.DataModel.ValueType;
using DataLink.Hardware.Scales.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using DataLink.Hardware.ScaleSync;

using Newtonsoft.Json;

namespace DataLink.Hardware.Scales
{
    public class SoftwareScale
    {
        public static string KWeightHeaderName = "Weight";
        public static string KAnimalCountHeaderName = "Group count";
        public static string KDateHeaderName = "Date";
        public static string KTimeHeaderName = "Time";
        public static string KVidHeaderName = "VID";

        private readonly bool _includeGpsLocation;
        
        private SoftwareScaleState _state;

        private readonly IGenericStorage<SessionMeta, Session> _sessionStore;
        private readonly IGenericStorage<SessionMeta, SessionFarmAllocation> _farmStorage;

        private readonly GenericStorage<string, SoftwareScaleState> _stateStorage = GenericStorage<string, SoftwareScaleState>.SharedInstance;

        private Session _session;
        /// <summary>
        /// Throws if no header's `UserReadableName` equals `name`, or if `_session` is null.
        /// </summary>
        private Header GetHeaderByName(string name) => _session.SessionData.Headers.First(h => h.UserReadableName == name);

        /// <summary>
        /// With no session or no headers the `?? 1` makes this true. For example, before any
        /// session is loaded the scale counts as individual.
        /// </summary>
        public bool IsIndividual => (_session?.SessionData?.Headers?.Where(h => h.UserReadableName == KVidHeaderName).Count() ?? 1) > 0;
        public Session Session => _session;
        /// <summary>
        /// Reads the stored state on its own, without touching an instance. For example, an open
        /// session with `FileIndex` 4 gives 5; no open session gives 1.
        /// </summary>
        public static async Task<int> NextSessionNumber()
        {
            var state = await GenericStorage<string, SoftwareScaleState>.SharedInstance.AtomicSingletonTryLoadObjectAsync() ?? new SoftwareScaleState();

            return (state.OpenSessionMeta?.FileIndex ?? 0) + 1;
        }

        public SoftwareScale(bool includeGpsLocation, IGenericStorage<SessionMeta, Session> sessionStore, IGenericStorage<SessionMeta, SessionFarmAllocation> farmStorage)
        {
            _includeGpsLocation = includeGpsLocation;
            _sessionStore = sessionStore;
            _farmStorage = farmStorage;
        }

        public string LastSessionName => _session?.Meta?.FileName;
        public bool HasStoredSession => _session != null;
        /// <summary>
        /// Runs its body once per instance, because a non-null `_state` returns early. A session
        /// that fails to load, or that has no Weight header, leaves `_session` null rather than
        /// failing.
        /// </summary>
        public async Task InitialiseAsync()
        {
            if (_state != null)
                return;

            _state = await _stateStorage.AtomicSingletonTryLoadObjectAsync() ?? new SoftwareScaleState();

            //Short-circuit the retrieval of the open session. Probably, we will get an empty data-structure
            //in which case we cannot deserialize it.
            try
            {
                _session = _state.OpenSessionMeta == null ? null : await _sessionStore.LoadObjectAsync(_state.OpenSessionMeta, false);
                if (_session is null)
                {
                    return;
                }

                if (_session.SessionData.Headers.FirstOrDefault(h => h.UserReadableName == KWeightHeaderName) == null)
                {
                    _session = null;
                }
            }
            catch
            {
                _session = null;
            }
        }

        /// <summary>
        /// Reloads the session from `_sessionStore` by its meta instead of using the passed object.
        /// It is skipped when the state is already loaded or `session` is null. It does not change
        /// `_state.OpenSessionMeta`.
        /// </summary>
        public async Task InitialiseWithSession(Session session)
        {
            if (_state != null || session == null)
                return;

            _state = await _stateStorage.AtomicSingletonTryLoadObjectAsync() ?? new SoftwareScaleState();

            //Short-circuit the retrieval of the open session. Probably, we will get an empty data-structure
            //in which case we cannot deserialize it.
            try
            {
                _session = session.Meta == null ? null : await _sessionStore.LoadObjectAsync(session.Meta, false);
                if (_session is null)
                {
                    return;
                }

                if (_session.SessionData.Headers.FirstOrDefault(h => h.UserReadableName == KWeightHeaderName) == null)
                {
                    _session = null;
                }
            }
            catch
            {
                _session = null;
            }
        }

        /// <summary>
        /// Needs a non-null `_session`, whose `Meta` is the key of the entry being replaced.
        /// </summary>
        private async Task ReplaceOpenSessionWithSession(Session session)
        {
            // The allocation is read here because it is keyed by the old meta, which is deleted
            // further down.
            var farmKeys = await _farmStorage.GetPrimaryKeysForAllStoredObjectsAsync();
            var farmAllocation = farmKeys.Contains(_session.Meta) ? await _farmStorage.LoadObjectAsync(_session.Meta, false) : null;

            _state.OpenSessionMeta = session.Meta;
            await _sessionStore.SaveObjectAsync(session, false);
            await _stateStorage.AtomicSingletonSaveObjectAsync(_state);

            try
            {
                await _sessionStore.DeleteObjectAsync(_session.Meta);
            }
            catch (ObjectNotFoundInStorageException)
            {
                //Object was not previously in the app's storage - this situation can happen when
                //scale weights are being taken before a session has been explicitly created
            }

            if (farmAllocation != null)
            {
                await _farmStorage.DeleteObjectAsync(_session.Meta);
                await _farmStorage.SaveObjectAsync(new SessionFarmAllocation
                {
                    Meta = session.Meta,
                    FarmId = farmAllocation.FarmId
                }, false);
            }

            _session = session;
        }

        public async Task<Dictionary<Header, ValueType>> AddWeightRecord(string weight, string VID = null, int? animalCount = null)
        {
            await InitialiseAsync();

            // An individual session must not get an animal count, and a group session must not get
            // a VID. Exactly one of these two flags can be true.
            var individualAssert = IsIndividual && !animalCount.HasValue;
            var groupAssert = !IsIndividual && VID == null;

            Trace.Assert(individualAssert || groupAssert, "Logic error");
            Trace.Assert(_session != null, "Logic error");

            // We create an entirely new session copy by doing a serialize & deserialize operation.
            // This is costly and improvements could be made if we didn't use JSON to DeepClone large sessions or lots of read/write operations.
            var sessionCopy = await CreateSessionCopy();

            var row = CreateWeightRow(weight);

            // A missing VID is stored as an empty string, and a missing group count is stored as
            // 1.
            if (individualAssert)
                row[GetHeaderByName(KVidHeaderName)] = new ValueType(VID == null ? "" : VID);
            else if (groupAssert)
                row[GetHeaderByName(KAnimalCountHeaderName)] = new ValueType(animalCount ?? 1);

            //Date is an added field - this is why we capture the timestamps of the *FIRST* weight
            //record and not the session record, the latter of which can be opened long before first use.
            if (!sessionCopy.SessionData.Rows.Any())
                sessionCopy.Meta.StartTimestamp = Tools.CastToUnspecifiedTimeZone(DateTime.Now);

            sessionCopy.SessionData.Rows.Add(row);

            // The count is taken from the current session, not the copy. For example, 7 records
            // become 8.
            sessionCopy.Meta.NumberOfRecords = _session.Meta.NumberOfRecords + 1;
            sessionCopy.Meta.EndTimestamp = Tools.CastToUnspecifiedTimeZone(DateTime.Now);

            await ReplaceOpenSessionWithSession(sessionCopy);
            return row;
        }

        /// <summary>
        /// Round-trips through JSON with the session's own converters, so the result shares no
        /// objects with `_session`.
        /// </summary>
        private async Task<Session> CreateSessionCopy()
        {
            // We create an entirely new session copy by doing a serialize & deserialize operation.
            // This is costly and improvements could be made if we didn't use JSON to DeepClone large sessions or lots of read/write operations.

            var jsonString = await JsonConvertEx.SerializeObjectAsync(_session, Formatting.None, _session.GetJsonConverters());
            return await JsonConvertEx.DeserializeObjectAsync<Session>(jsonString, _session.GetJsonConverters());
        }

        /// <summary>
        /// Keys come from the headers of the current `_session`. The Date and Time cells each read
        /// the clock separately.
        /// </summary>
        private Dictionary<Header, ValueType> CreateWeightRow(string weight)
        {
            return new Dictionary<Header, ValueType>
            {
                { GetHeaderByName(KWeightHeaderName), new ValueType(weight, DataType.Numeric) },
                { GetHeaderByName(KDateHeaderName), new ValueType(DateTime.Now, false) },
                { GetHeaderByName(KTimeHeaderName), new ValueType(DateTime.Now, true) },
            };
        }

        /// <summary>
        /// `SequenceEqual` compares the pairs in enumeration order, so two dictionaries holding the
        /// same pairs in a different order do not match.
        /// </summary>
        public static bool ListContainsDictionary<T, P>(List<Dictionary<T, P>> list, Dictionary<T, P> dict)
        {
            return list.Any(e => e.SequenceEqual(dict));
        }

        /// <summary>
        /// Removes only the first matching dictionary. If nothing matches, the list is unchanged.
        /// </summary>
        public static void RemoveDictionaryFromList<T, P>(List<Dictionary<T, P>> list, Dictionary<T, P> dict)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                if (!list[i].SequenceEqual(dict))
                    continue;
                list.RemoveAt(i);
                return;
            }
        }

        /// <summary>
        /// Any exception from copying or storage yields false. An example is when no session is
        /// open, since `CreateSessionCopy` dereferences `_session`.
        /// </summary>
        public async Task<bool> DeleteRow(Dictionary<Header, ValueType> row)
        {
            try
            {
                var sessionCopy = await CreateSessionCopy();
                RemoveDictionaryFromList(sessionCopy.SessionData.Rows, row);
                // The count is decremented here whether or not `RemoveDictionaryFromList` found
                // the row.
                sessionCopy.Meta.NumberOfRecords -= 1;
                await ReplaceOpenSessionWithSession(sessionCopy);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Always stores a 'new' session in storage, overwriting any session already stored (and discarding any first
        /// reading that may have already been added.)
        /// </summary>
        public async Task PrepareNewSession(string sessionName, string deviceSerialNumber, string deviceFirmwareVersion, string deviceModel, string deviceMacAddress, bool isIndividual)
        {
            // Loading state first gives `FileIndex` a base. For example, an open session with
            // index 3 makes the new one 4.
            await InitialiseAsync();
            // GPS is looked up only when the scale was built with `includeGpsLocation`. Otherwise
            // `Latitude` and `Longitude` stay null.
            var gpsLocation = _includeGpsLocation
                ? await GpsLocationService.GetGpsPositionAsLatitudeLongitudeAsync(true)
                : null;
            // The new session is only assigned in memory here. It reaches `_sessionStore` on the
            // first `AddWeightRecord`, where deleting its not-yet-stored meta raises the not-found
            // case that `ReplaceOpenSessionWithSession` ignores.
            _session = new Session
            {
                Meta = new SessionMeta()
                {
                    StartTimestamp = Tools.CastToUnspecifiedTimeZone(DateTime.Now),
                    FileIndex = (_state.OpenSessionMeta?.FileIndex ?? 0) + 1,
                    FileName = sessionName,
                    NumberOfRecords = 0,
                    DeviceSerialNumber = deviceSerialNumber,
                    DeviceFirmwareVersion = deviceFirmwareVersion,
                    DeviceModel = deviceModel,
                    DeviceMacAddress = deviceMacAddress
                },

                Latitude = gpsLocation?.Latitude,
                Longitude = gpsLocation?.Longitude,
                CreatedAt = DateTime.UtcNow,

                SessionData = new Table()
                {
                    Headers = new List<Header>()
                    {
                        new Header("DWN" + KWeightHeaderName, false),
                        new Header("RDD" + KDateHeaderName, false),
                        new Header("RTT" + KTimeHeaderName, false),
                        isIndividual ? new Header("F0A" + KVidHeaderName, true) : new Header("C0N" + KAnimalCountHeaderName, false)
                    },
                    Rows = new List<Dictionary<Header, ValueType>>()
                }
            };

        }
    }

    /// <summary>
    /// Persisted under one fixed key, so storage holds at most one state record.
    /// </summary>
    public class SoftwareScaleState : IStorable<string>, IEquatable<SoftwareScaleState>
    {
        private const string PrimaryKey = "singleton";

        public SessionMeta OpenSessionMeta { get; set; }
        public bool Equals(SoftwareScaleState other) => Tools.ReflectiveEquals(this, other);
        public override bool Equals(object obj) => obj is SoftwareScaleState oss && Equals(oss);

        public override string ToString() => Tools.ReflectiveDescribe(this);

        /// <summary>
        /// The hash uses the same reflective description that `ToString` returns.
        /// </summary>
        public override int GetHashCode() => ToString().GetHashCode();
        public JsonConverter[] GetJsonConverters() => new JsonConverter[] { };
        public string GetPrimaryKey() => PrimaryKey;
    }
}
