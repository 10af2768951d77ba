/*
 * Drives a Bluetooth LE weighing scale by sending short text commands over an SCP channel and
 * turning the replies into weights, settings and calibration values. InitAsync must run first: it
 * picks a channel key from the device name, builds the channel, queries the model, sends two setup
 * commands, and only then sets the flag that EntryCheck requires. Calls that talk to the scale
 * take one non-reentrant AsyncLock, and some also call EntryCheck, which checks the main thread,
 * initialisation and a busy flag that each such caller clears in finally. Many settings are cached
 * in nullable fields: getters return a cached value without contacting the scale, and setters
 * clear the field before writing. Every command goes through two private wrappers that retry a
 * scale error code "14" after a one-second pause and log any other failure to audit storage before
 * rethrowing.
 */
using System;
#nullable enable
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.DataModel.Exceptions;
using DataLink.Hardware.Scales.Extensions;
using DataLink.Hardware.Scales.Interfaces;
using DataLink.Hardware.Scp.Extensions;
using Newtonsoft.Json;
using Nito.AsyncEx;
using DraviNex.Abstractions.HardwareDrivers;
using Xamarin.Forms;
using DataLink.Hardware.Scp;

namespace DataLink.Hardware.Scales
{
    /// <summary>
    /// Each instance holds one device, its channel and its own caches, so two instances for the
    /// same device keep separate cached values and separate locks.
    /// </summary>
    public class BluetoothLowEnergyScale : IDeviceDetection, IBluetoothLowEnergyScale
    {
        public IHardwareDevice Device => _device;
        /// <summary>
        /// Set once in the constructor; its Name selects the model-specific commands in InitAsync,
        /// GetWeightUnitsAsync and SetWeightUnitsAsync.
        /// </summary>
        IHardwareDevice _device;

        /// <summary>
        /// A null cache field means the value is unknown and forces a round trip to the scale.
        /// Setters null the field, send the command, and store the new value only after it
        /// succeeds, so a failed write leaves the field null and the next get re-reads it.
        /// </summary>
        int? cachedWeightUnits;
        bool? cachedAutoPowerDown;
        bool? cachedAutoZero;
        bool? cachedAutoRange;
        int? cachedResolutionCode;
        int? cachedFineModeValid;
        int? cachedResolutionKey;
        int? cachedDampingSystem;
        int? cachedLoadBarType;
        string? cachedFirmwareVersion;
        int? cachedWeighTime;
        string? cachedSerialNumber;
        string? cachedBluetoothMac;
        string? cachedBluetoothFirmwareVersion;
        string? cachedBluetoothFirmwareRevision;

        public string ModelName { get; }

        /// <summary>
        /// Null until InitAsync opens it with the model-specific key.
        /// </summary>
        public IHardwareChannel? Channel { get; set; }

        public List<CommunicationLogEntry> DeviceLogs => _deviceLogs;
        List<CommunicationLogEntry> _deviceLogs = new List<CommunicationLogEntry>();

        /// <summary>
        /// Assigned by InitAsync; both command wrappers and LogException dereference it, so no
        /// command can be sent before InitAsync has set it.
        /// </summary>
        public IScpChannel ScpChannel { get; set; }

        public bool IsInitialised => isInitialised;
        /// <summary>
        /// Becomes true only after every setup command in InitAsync has succeeded, so a failed
        /// InitAsync can be called again, while a second call after success throws.
        /// </summary>
        bool isInitialised = false;
        /// <summary>
        /// Set by EntryCheck and cleared in each caller's finally block; callers hold _mutex while
        /// it is true.
        /// </summary>
        bool isBusy = false;

        /// <summary>
        /// Nito's AsyncLock is not reentrant, so a method holding it must not await another method
        /// that also takes it or it waits on itself. That is why GetCellCodeAsync reads the
        /// firmware version before locking, and why GetDebugAsync calls its getters one after
        /// another without holding the lock.
        /// </summary>
        readonly AsyncLock _mutex = new AsyncLock();

        public BluetoothLowEnergyScale(IHardwareDevice device)
        {
            _device = device;

            // Only the prefix is tested: a name beginning "S2" gives "S2", and every other name
            // gives "S3", including one that starts with neither prefix.
            ModelName = _device.Name.StartsWith("S2") ? "S2" : "S3";
        }

        /// <summary>
        /// Will be required for some commands to work properly. SCP BLE paired bind
        /// </summary>
        /// <returns></returns>
        public async Task InitAsync()
        {
            try
            {
                // The lock is taken before the isInitialised check, so two concurrent InitAsync
                // calls cannot both pass it and open two channels.
                using (await _mutex.LockAsync())
                {
                    if (isInitialised)
                        throw new InvalidOperationException("BluetoothLowEnergyScale is already initialised.");

                    // Device.IsInvokeRequired is true off the UI thread, so InitAsync has to be
                    // awaited from the main thread.
                    if (Xamarin.Forms.Device.IsInvokeRequired)
                        throw new InvalidOperationException("BluetoothLowEnergyScale should only operate on the main thread.");

                    // Any device name not starting with "S3" uses this key, including names for
                    // which ModelName is "S3". The S3 key below lists three colon-separated
                    // identifiers and this one lists two; both strings are passed to
                    // GetChannelAsync unchanged.
                    string kScpChannelKey = "f6ec37db-bda1-46ec-a43a-6d86de88561d:af20fbac-2518-4998-9af7-af42540731b3";
                    
                    if(_device.Name.StartsWith("S3"))
                    {
                        kScpChannelKey = "6e400001-b5a3-f393-e0a9-e50e24dcca9e:6e400002-b5a3-f393-e0a9-e50e24dcca9e:6e400003-b5a3-f393-e0a9-e50e24dcca9e";
                    }

                    Channel = await _device.GetChannelAsync(kScpChannelKey);
                    // ScpChannel must be assigned before the first command below, because the
                    // wrappers send through it.
                    ScpChannel = new ScpChannelImplementation(Channel);

                    // Get valid response from first command attempt.
                    string model = await GetStringResponseAsync("ZN", retry: true, scaleNotReadyRetries: 2);
                    // The reply is used only for this comparison and is then dropped. If the
                    // second query still returns something else, initialisation carries on; only
                    // an exception stops it.
                    if (model != "S2" && model != "S3")
                        model = await GetStringResponseAsync("ZN", retry: true, scaleNotReadyRetries: 2);

                    // Both setup commands must be acknowledged before isInitialised is set; if
                    // either throws, the flag stays false.
                    await GetAcknowledgementResponseAsync("ZA1", retry: true, scaleNotReadyRetries: 2); // Turn off key prompts for S2(2.0.09)
                    await GetAcknowledgementResponseAsync("ZE1", retry: true, scaleNotReadyRetries: 2); // Turn off manual output

                    isInitialised = true;
                }
            }
            catch (System.Exception exception)
            {
                // The bare throw keeps the original stack trace, and the using block has already
                // released the lock by this point.
                throw;
            }
        }

        /// <summary>
        /// Callers run this after taking _mutex. The checks run in order (main thread, initialised,
        /// busy), and isBusy is set only when all three pass. Every caller must therefore clear
        /// isBusy in a finally block, or every later EntryCheck throws "busy".
        /// </summary>
        void EntryCheck()
        {
            if (Xamarin.Forms.Device.IsInvokeRequired)
                throw new InvalidOperationException("BluetoothLowEnergyScale should only operate on the main thread.");

            if (!isInitialised)
                throw new InvalidOperationException("BluetoothLowEnergyScale is not initialised yet!");

            if (isBusy)
                throw new InvalidOperationException("BluetoothLowEnergyScale is busy!");

            isBusy = true;
        }

        /// <summary>
        /// Reads each diagnostic value in turn and discards the results. Each getter takes the lock
        /// separately, and cached values come from the cache. dict[key] throws KeyNotFoundException
        /// when the scale's resolution key is not in the trimmed dictionary.
        /// </summary>
        public async Task GetDebugAsync()
        {
            var units = await GetWeightUnitsAsync();

            var isAutoPowerDown = await GetAutoPowerDownAsync();

            var isAutoRange = await GetAutoRangeAsync();

            var isAutoZero = await GetAutoZeroAsync();

            var dampingSystem = await GetDampingSystemAsync();

            var dict = await GetResolutionDictionaryAsync();

            var key = await GetResolutionKeyAsync();

            var resolution = dict[key];

            var cellCode = await GetCellCodeAsync();

            var isSpanCal = await GetIsSpanCalibratedAsync();

            var mvpv = await GetLoadCellMilliVoltsPerVoltAsync();

            var noise = await GetAdcNoiseAsync();

            var bv = await GetBatteryVoltageAsync();

            var fwv = await GetFirmwareVersionAsync();

            var serial = await GetSerialNumberAsync();

            var percent = await GetBatteryChargeLevelAsync();

            var btmac = await GetBluetoothMac();

            var btfwVer = await GetBluetoothFirmwareVersion();

            var btfwRev = await GetBluetoothFirmwareRevision();
        }

        /// <summary>
        /// Runs a full calibration sequence in order: clear, prepare, resolution code 9, capacity
        /// 600, test weight 500, zero calibration, span calibration, exit. It writes these values
        /// to the scale rather than only reading, and the paired reads show the values before and
        /// after each write.
        /// </summary>
        public async Task DebugSpanCalAsync()
        {
            await SpanCalibrationClearAsync();
            await SpanCalibrationPrepareAsync();
            var rc = await SpanCalibrationGetResolutionCodeAsync();
            await SpanCalibrationSetResolutionCodeAsync(9);
            var rc2 = await SpanCalibrationGetResolutionCodeAsync();
            var cap = await SpanCalibrationGetCapacityAsync();
            var testweight = await SpanCalibrationGetTestWeightAsync();
            await SpanCalibrationSetCapacityAsync(600);
            await SpanCalibrationSetTestWeightAsync(500);
            var cap2 = await SpanCalibrationGetCapacityAsync();
            var testweight2 = await SpanCalibrationGetTestWeightAsync();
            var cc = await SpanCalibrationGetCellCodeAsync();
            var mvpv = await SpanCalibrationMilliVoltsPerVoltAsync();
            await SpanCalibrationPerformZeroCalAsync();
            await SpanCalibrationPerformSpanCalAsync();
            await SpanCalibrationExitAsync();
        }

        public async Task<(string, bool)> GetWeightAsync()
        {
            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    var response = await GetStringResponseAsync("RW", retry: true, scaleNotReadyRetries: 2);
                    // The scale marks an unsteady reading with a leading "U". For example,
                    // "U12.34" gives ("12.34", false) and "12.34" gives ("12.34", true); an empty
                    // reply counts as stable with an empty weight.
                    var stable = !response.StartsWith("U");
                    var weight = stable ? response : response.Substring(1);
                    return (weight, stable);
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        /// <summary>
        /// The first element is true in both branches, so only the info value shows whether the
        /// reads worked. Any exception from either read yields (true, null). Firmware and serial
        /// come from the cache when they have already been read.
        /// </summary>
        public async Task<(bool, ExtraMetaInfo?)> IsCompatiblePhysicalDeviceConnected()
        {
            try
            {
                ExtraMetaInfo info = new ExtraMetaInfo();
                info.DeviceName = ModelName;
                info.FirmwareVersion = await GetFirmwareVersionAsync();
                info.SerialNumber = await GetSerialNumberAsync();

                return (true, info);
            }
            catch
            {
                return (true, null);
            }
        }

        public async Task<int> GetWeightUnitsAsync()
        {
            if (cachedWeightUnits != null)
                return cachedWeightUnits.Value;

            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    // The read command depends on the name prefix, matching the write command used
                    // in SetWeightUnitsAsync. Convert.ToInt32 throws on a non-numeric reply, which
                    // leaves the cache null.
                    var response = await GetStringResponseAsync(_device.Name.StartsWith("S2") ? "SPWU" : "MSWU", retry: true, scaleNotReadyRetries: 2);
                    cachedWeightUnits = Convert.ToInt32(response);
                    return cachedWeightUnits.Value;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        /// <summary>
        /// Sends two commands under one lock, and each is wrapped in its own EntryCheck and finally
        /// pair. The second EntryCheck would throw "busy" if isBusy had not been cleared after the
        /// first command. Cached settings are left as they were; ClearCache drops them.
        /// </summary>
        public async Task ResetSettingsAsync()
        {
            using (await _mutex.LockAsync())
            {
                //Sending any command to the scale will bring it out of factory reset mode if it's not already out of it.
                //This seems to be a requirement after last firmware update on the S2. Though it worked before, not sure
                //if it cause any side effects to now send this. Firmware @2.0.09 for this BLE scale.

                EntryCheck();

                try
                {
                    await GetAcknowledgementResponseAsync("ZA1", retry: true, scaleNotReadyRetries: 2); // Turn off key prompts for S2 (2.0.09)
                }
                finally
                {
                    isBusy = false;
                }

                EntryCheck();

                try
                {
                    // Only a TimeoutException is swallowed here, and the wrapper has already
                    // logged it before rethrowing; any other failure propagates to the caller.
                    await GetAcknowledgementResponseAsync("ZR", retry: true, scaleNotReadyRetries: 2);
                }
                catch (TimeoutException)
                {
                    //S3 will timeout but reset will have been sent successfully.
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        public async Task SetWeightUnitsAsync(int units)
        {
            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    // Cleared first so that, if a command below fails, the next
                    // GetWeightUnitsAsync asks the scale instead of returning the old value.
                    cachedWeightUnits = null;

                    // S2 devices take one write command. Every other device gets two, in order,
                    // and a failure of the first stops the second from being sent.
                    if (_device.Name.StartsWith("S2"))
                    {
                        await GetAcknowledgementResponseAsync($"SPWU{units}", retry: true, scaleNotReadyRetries: 2);
                    }
                    else
                    {
                        // Silent format S3.
                        await GetAcknowledgementResponseAsync($"SPWU2", retry: true, scaleNotReadyRetries: 2);
                        await GetAcknowledgementResponseAsync($"MSWU{units}", retry: true, scaleNotReadyRetries: 2);
                    }

                    cachedWeightUnits = units;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        public async Task<bool> GetAutoPowerDownAsync()
        {
            if (cachedAutoPowerDown != null)
                return cachedAutoPowerDown.Value;

            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    var response = await GetStringResponseAsync("SSAP", retry: true, scaleNotReadyRetries: 2);
                    // Only the exact reply "1" counts as true; "0", an empty reply or anything
                    // else gives false.
                    cachedAutoPowerDown = response == "1";
                    return cachedAutoPowerDown.Value;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        /// <summary>
        /// Takes no lock and does no EntryCheck. It resets fourteen of the cached values, while
        /// cachedLoadBarType is kept.
        /// </summary>
        public void ClearCache()
        {
            cachedAutoPowerDown = null;
            cachedAutoRange = null;
            cachedAutoZero = null;
            cachedBluetoothFirmwareRevision = null;
            cachedBluetoothFirmwareVersion = null;
            cachedBluetoothMac = null;
            cachedDampingSystem = null;
            cachedFineModeValid = null;
            cachedFirmwareVersion = null;
            cachedResolutionCode = null;
            cachedResolutionKey = null;
            cachedSerialNumber = null;
            cachedWeighTime = null;
            cachedWeightUnits = null;
        }

        public async Task SetAutoPowerDownAsync(bool autoPowerDown)
        {
            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    cachedAutoPowerDown = null;

                    // For example, true sends "SSAP1" and false sends "SSAP0".
                    int n = autoPowerDown ? 1 : 0;
                    await GetAcknowledgementResponseAsync($"SSAP{n}", retry: true, scaleNotReadyRetries: 2);

                    cachedAutoPowerDown = autoPowerDown;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        public async Task<bool> GetAutoZeroAsync()
        {
            if (cachedAutoZero != null)
                return cachedAutoZero.Value;

            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    var response = await GetStringResponseAsync("SSAZ", retry: true, scaleNotReadyRetries: 2);
                    // Only "1" maps to true, the same rule as the other boolean getters.
                    cachedAutoZero = response == "1";
                    return cachedAutoZero.Value;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        public async Task SetAutoZeroAsync(bool autoZero)
        {
            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    cachedAutoZero = null;

                    // For example, true becomes "SSAZ1".
                    int n = autoZero ? 1 : 0;
                    await GetAcknowledgementResponseAsync($"SSAZ{n}", retry: true, scaleNotReadyRetries: 2);

                    cachedAutoZero = autoZero;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        public async Task<bool> GetAutoRangeAsync()
        {
            if (cachedAutoRange != null)
                return cachedAutoRange.Value;

            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    var response = await GetStringResponseAsync("SCAR", retry: true, scaleNotReadyRetries: 2);
                    // Only "1" maps to true.
                    cachedAutoRange = response == "1";
                    return cachedAutoRange.Value;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        public async Task SetAutoRangeAsync(bool autoRange)
        {
            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    cachedAutoRange = null;

                    // For example, false becomes "SCAR0".
                    int n = autoRange ? 1 : 0;
                    await GetAcknowledgementResponseAsync($"SCAR{n}", retry: true, scaleNotReadyRetries: 2);

                    cachedAutoRange = autoRange;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        /// <summary>
        /// Contacts the scale only when either input is uncached, and does so under the lock with
        /// EntryCheck. The dictionary itself is rebuilt on every call outside the lock, from the
        /// resolution code and the fine-mode flag.
        /// </summary>
        public async Task<Dictionary<int, string>> GetResolutionDictionaryAsync()
        {
            if (cachedResolutionCode == null || cachedFineModeValid == null)
            {
                using (await _mutex.LockAsync())
                {
                    EntryCheck();

                    try
                    {
                        // Each input is fetched only if its own cache is empty, so one that is
                        // already cached is not re-sent. Int32.Parse throws on a non-numeric
                        // reply.
                        if (cachedResolutionCode == null)
                            cachedResolutionCode = Int32.Parse(await GetStringResponseAsync("SSRC", retry: true, scaleNotReadyRetries: 2));

                        if (cachedFineModeValid == null)
                            cachedFineModeValid = Int32.Parse(await GetStringResponseAsync("SCFM", retry: true, scaleNotReadyRetries: 2));
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    finally
                    {
                        isBusy = false;
                    }
                }
            }

            // Both fields are non-null here: each was either cached or just fetched, and any fetch
            // failure has already thrown.
            int resolutionCode = cachedResolutionCode.Value;
            int fineModeValid = cachedFineModeValid.Value;

            // Full table of resolution steps, indexed by resolution codes 0 to 14.
            var resolutionDict = new Dictionary<int, string>()
            {
                { 0, "0.001" },
                { 1, "0.002" },
                { 2, "0.005" },
                { 3, "0.01" },
                { 4, "0.02" },
                { 5, "0.05" },
                { 6, "0.1" },
                { 7, "0.2" },
                { 8, "0.5" },
                { 9, "1" },
                { 10, "2" },
                { 11, "5" },
                { 12, "10" },
                { 13, "20" },
                { 14, "50" }
            };

            // Keeps codes from resolutionCode (or two below it in fine mode) up to
            // resolutionCode+3, then renumbers them from 0 (or 2 in fine mode). Example with code
            // 6 and fine mode 1: codes 4 to 9 become keys 0 to 5, mapped to "0.02" through "1".
            // With fine mode 0, codes 6 to 9 become keys 0 to 3, "0.1" through "1". Near the ends
            // of the table there are fewer entries: with code 0 and fine mode 1 only keys 2 to 5
            // exist, and with code 13 and fine mode 0 only keys 0 and 1 exist.
            var trimmedDict = resolutionDict
                .Where(kvp => kvp.Key >= resolutionCode - ((fineModeValid == 1) ? 2 : 0) && kvp.Key < resolutionCode + 4)
                .ToDictionary(kvp => kvp.Key - resolutionCode + ((fineModeValid == 1) ? 2 : 0), kvp => kvp.Value);

            return trimmedDict;
        }

        public async Task<int> GetResolutionKeyAsync()
        {
            if (cachedResolutionKey != null)
                return cachedResolutionKey.Value;

            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    // The reply is used as a key into the dictionary from
                    // GetResolutionDictionaryAsync, as GetDebugAsync does. The span calibration
                    // methods clear this cache.
                    var key = await GetStringResponseAsync("SSFM", retry: true, scaleNotReadyRetries: 2);
                    cachedResolutionKey = Convert.ToInt32(key);
                    return cachedResolutionKey.Value;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        public async Task SetResolutionKeyAsync(int key)
        {
            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    // Cleared before sending, so a failed write forces the next read to go to the
                    // scale.
                    cachedResolutionKey = null;
                    await GetAcknowledgementResponseAsync($"SSFM{key}", retry: true, scaleNotReadyRetries: 2);
                    cachedResolutionKey = key;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        public async Task<int> GetDampingSystemAsync()
        {
            if (cachedDampingSystem != null)
                return cachedDampingSystem.Value;

            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    // Convert.ToInt32 throws on a non-numeric reply, and in that case nothing is
                    // cached.
                    var n = await GetStringResponseAsync("SEDS", retry: true, scaleNotReadyRetries: 2);
                    cachedDampingSystem = Convert.ToInt32(n);
                    return cachedDampingSystem.Value;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        public async Task SetDampingSystemAsync(int n)
        {
            using (await _mutex.LockAsync())
            {
                // Takes the lock but skips EntryCheck, so it neither checks initialisation or the
                // thread nor touches isBusy; it still needs ScpChannel to have been set.
                cachedDampingSystem = null;
                await GetAcknowledgementResponseAsync($"SEDS{n}", retry: true, scaleNotReadyRetries: 2);
                cachedDampingSystem = n;
            }
        }

        public async Task<int> GetLoadBarTypeAsync()
        {
            // ClearCache does not reset this field, so only SetLoadBarTypeAsync replaces a value
            // once it has been read.
            if (cachedLoadBarType != null)
                return cachedLoadBarType.Value;

            using (await _mutex.LockAsync())
            {
                EntryCheck();

                try
                {
                    var n = await GetStringResponseAsync("TTCOMPCELL", retry: true, scaleNotReadyRetries: 2);
                    cachedLoadBarType = Convert.ToInt32(n);
                    return cachedLoadBarType.Value;
                }
                finally
                {
                    isBusy = false;
                }
            }
        }

        public async Task SetLoadBarTypeAsync(int n)
        {
            using (await _mutex.LockAsync())
            {
                // Like SetDampingSystemAsync, this takes the lock without calling EntryCheck.
                cachedLoadBarType = null;
                await GetAcknowledgementResponseAsync($"TTCOMPCELL{n}", retry: true, scaleNotReadyRetries: 2);
                cachedLoadBarType = n;
            }
        }

        public async Task<string> GetCellCodeAsync()
        {
            bool modern = false;

            // Decides which command to send from the firmware version: a major version of 2 or
            // more, or a minor version of 2 or more, counts as modern. Examples: "2.02.03" gives
            // {2,2,3} and is modern; "1.01.05" gives {1,1,5} and is not; "1.02.01" is modern. Any
            // exception while reading or parsing the version is swallowed and leaves modern false,
            // so the older command is sent.
            try
            {
                var fwv = await GetFirmwareVersionAsync();
                // "2.02.03"
                var split = fwv.Split('.');
                // "2", "02", "03"
                int[] ins = split.Select(n => Int32.Parse(n)).ToArray();
                // { 2, 2, 3 }
                modern = !(ins[0] <= 1 && ins[1] < 2) || (ins[1] == 2 && ins[2] >= 3);
            }
            catch
            {
            }

            // Locked only after the firmware read, because GetFirmwareVersionAsync takes the same
            // non-reentrant lock itself.
            using (await _mutex.LockAsync())
            {
                try
                {
                    return await GetStringResponseAsync(modern ? "SACC" : "SCCC", retry: true, scaleNotReadyRetries: 2);
                }
                catch (ScaleException se)
                {
                    // If the scale rejects the command with code "FD", the method retries once
                    // with the older command; any other ScaleException propagates unchanged.
                    if (se.Code == "FD")
                        return await GetStringResponseAsync("SCCC", retry: true, scaleNotReadyRetries: 2);

                    throw;
                }
            }
        }

        public async Task<bool> GetIsSpanCalibratedAsync()
        {
            using (await _mutex.LockAsync())
            {
                // Not cached, so every call asks the scale. SpanCalibrationCheckIsCalibrated sends
                // the same command.
                var modified = await GetStringResponseAsync("SCMD", retry: true, scaleNotReadyRetries: 2);
                return modified == "1";
            }
        }

        public async Task<double> GetLoadCellMilliVoltsPerVoltAsync()
        {
            using (await _mutex.LockAsync())
            {
                var v = await GetStringResponseAsync("SCLS", retry: true, scaleNotReadyRetries: 2);
                // Parsing with the invariant culture reads "2.5" as 2.5 whatever the device's
                // locale is.
                return double.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public async Task<double> GetAdcNoiseAsync()
        {
            using (await _mutex.LockAsync())
            {
                var v = await GetStringResponseAsync("SCAV", retry: true, scaleNotReadyRetries: 2);
                // Uncached and parsed with the invariant culture, like the other numeric
                // diagnostics.
                return double.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public async Task<double> GetBatteryVoltageAsync()
        {
            using (await _mutex.LockAsync())
            {
                // Read fresh on every call, because voltage changes over time.
                var v = await GetStringResponseAsync("BV", retry: true, scaleNotReadyRetries: 2);
                return double.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public async Task<string> GetFirmwareVersionAsync()
        {
            // Cached after the first read. GetCellCodeAsync splits this string on '.' to choose
            // its command, and ClearCache clears it.
            if (cachedFirmwareVersion != null)
                return cachedFirmwareVersion;

            using (await _mutex.LockAsync())
            {
                cachedFirmwareVersion = await GetStringResponseAsync("VA", retry: true, scaleNotReadyRetries: 2);
                return cachedFirmwareVersion;
            }
        }

        public async Task<int> GetWeighTimeAsync()
        {
            if (cachedWeighTime != null)
                return cachedWeighTime.Value;

            using (await _mutex.LockAsync())
            {
                // Convert.ToInt32 throws on a non-numeric reply, and in that case nothing is
                // cached.
                var n = await GetStringResponseAsync("SDFL", retry: true, scaleNotReadyRetries: 2);
                cachedWeighTime = Convert.ToInt32(n);
                return cachedWeighTime.Value;
            }
        }

        public async Task SetWeighTimeAsync(int n)
        {
            using (await _mutex.LockAsync())
            {
                // Takes the lock without calling EntryCheck.
                cachedWeighTime = null;
                await GetAcknowledgementResponseAsync($"SDFL{n}", retry: true, scaleNotReadyRetries: 2);
                cachedWeighTime = n;
            }
        }

        public async Task<string> GetSerialNumberAsync()
        {
            if (cachedSerialNumber != null)
                return cachedSerialNumber;

            using (await _mutex.LockAsync())
            {
                // Cached for the life of the instance unless ClearCache is called.
                cachedSerialNumber = await GetStringResponseAsync("TTCSER", retry: true, scaleNotReadyRetries: 2);
                return cachedSerialNumber;
            }
        }

        public async Task<double> GetBatteryChargeLevelAsync()
        {
            using (await _mutex.LockAsync())
            {
                // Read fresh on every call and parsed with the invariant culture.
                var percent = await GetStringResponseAsync("BC", retry: true, scaleNotReadyRetries: 2);
                return double.Parse(percent, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
        }

        public async Task<string> GetBluetoothMac()
        {
            if (cachedBluetoothMac != null)
                return cachedBluetoothMac;

            using (await _mutex.LockAsync())
            {
                // These three Bluetooth getters take the lock without calling EntryCheck, and each
                // caches its reply on success.
                cachedBluetoothMac = await GetStringResponseAsync("BTMAC", retry: true, scaleNotReadyRetries: 2);
                return cachedBluetoothMac;
            }
        }

        public async Task<string> GetBluetoothFirmwareVersion()
        {
            if (cachedBluetoothFirmwareVersion != null)
                return cachedBluetoothFirmwareVersion;

            using (await _mutex.LockAsync())
            {
                cachedBluetoothFirmwareVersion = await GetStringResponseAsync("TTBTVA", retry: true, scaleNotReadyRetries: 2);
                return cachedBluetoothFirmwareVersion;
            }
        }

        public async Task<string> GetBluetoothFirmwareRevision()
        {
            if (cachedBluetoothFirmwareRevision != null)
                return cachedBluetoothFirmwareRevision;

            using (await _mutex.LockAsync())
            {
                cachedBluetoothFirmwareRevision = await GetStringResponseAsync("TTBTID", retry: true, scaleNotReadyRetries: 2);
                return cachedBluetoothFirmwareRevision;
            }
        }

        public async Task<bool> SpanCalibrationCheckIsCalibrated()
        {
            using (await _mutex.LockAsync())
            {
                // Same command and same "1" rule as GetIsSpanCalibratedAsync.
                var rc = await GetStringResponseAsync("SCMD", retry: true, scaleNotReadyRetries: 2);
                return rc == "1"; //(MODIFIED 1/UNMODIFIED 0)
            }
        }

        public async Task SpanCalibrationClearAsync()
        {
            // Each span calibration step clears the three resolution caches before sending, so
            // later resolution reads go to the scale instead of returning values from before the
            // step. The fields are cleared before the lock is taken.
            cachedResolutionCode = null;
            cachedFineModeValid = null;
            cachedResolutionKey = null;
            using (await _mutex.LockAsync())
                await GetAcknowledgementResponseAsync("SCCLEAR", retry: true, scaleNotReadyRetries: 2);
        }

        public async Task SpanCalibrationPrepareAsync()
        {
            cachedResolutionCode = null;
            cachedFineModeValid = null;
            cachedResolutionKey = null;
            using (await _mutex.LockAsync())
                await GetAcknowledgementResponseAsync("SCPREPARE", retry: true, scaleNotReadyRetries: 2);
        }

        /// <summary>
        /// For example, rc 9 sends "SCRC9".
        /// </summary>
        public async Task SpanCalibrationSetResolutionCodeAsync(int rc)
        {
            cachedResolutionCode = null;
            cachedFineModeValid = null;
            cachedResolutionKey = null;
            using (await _mutex.LockAsync())
                await GetAcknowledgementResponseAsync($"SCRC{rc}", retry: true, scaleNotReadyRetries: 2);
        }

        public async Task<int> SpanCalibrationGetResolutionCodeAsync()
        {
            using (await _mutex.LockAsync())
            {
                var rc = await GetStringResponseAsync("SCRC", retry: true, scaleNotReadyRetries: 2);
                // Convert.ToInt32 throws on a non-numeric reply.
                return Convert.ToInt32(rc);
            }
        }

        public async Task SpanCalibrationSetCapacityAsync(double weight)
        {
            cachedResolutionCode = null;
            cachedFineModeValid = null;
            cachedResolutionKey = null;
            using (await _mutex.LockAsync())
                await GetAcknowledgementResponseAsync($"SCC2{weight.ToString(CultureInfo.InvariantCulture)}", retry: true, scaleNotReadyRetries: 2);
        }

        public async Task<double> SpanCalibrationGetCapacityAsync()
        {
            using (await _mutex.LockAsync())
            {
                var weight = await GetStringResponseAsync("SCC2", retry: true, scaleNotReadyRetries: 2);
                // Parsing with en-US also expects '.' as the decimal point, matching how the
                // setter formats the value.
                return Convert.ToDouble(weight, new CultureInfo("en-US"));
            }
        }

        public async Task SpanCalibrationSetTestWeightAsync(double weight)
        {
            cachedResolutionCode = null;
            cachedFineModeValid = null;
            cachedResolutionKey = null;
            using (await _mutex.LockAsync())
                await GetAcknowledgementResponseAsync($"SSTW{weight.ToString(CultureInfo.InvariantCulture)}", retry: true, scaleNotReadyRetries: 2);
        }

        public async Task<double> SpanCalibrationGetTestWeightAsync()
        {
            using (await _mutex.LockAsync())
            {
                var weight = await GetStringResponseAsync("SSTW", retry: true, scaleNotReadyRetries: 2);
                return Convert.ToDouble(weight, new CultureInfo("en-US"));
            }
        }

        public async Task<string> SpanCalibrationGetCellCodeAsync()
        {
            using (await _mutex.LockAsync())
            {
                // Always sends the older cell-code command, unlike GetCellCodeAsync, which chooses
                // by firmware version.
                return await GetStringResponseAsync("SCCC", retry: true, scaleNotReadyRetries: 2);
            }
        }

        public async Task<double> SpanCalibrationMilliVoltsPerVoltAsync()
        {
            using (await _mutex.LockAsync())
            {
                var mvpv = await GetStringResponseAsync("SCLS", retry: true, scaleNotReadyRetries: 2);
                // Parsed with the en-US culture, like the other span calibration reads.
                return Convert.ToDouble(mvpv, new CultureInfo("en-US"));
            }
        }

        public async Task SpanCalibrationPerformZeroCalAsync()
        {
            cachedResolutionCode = null;
            cachedFineModeValid = null;
            cachedResolutionKey = null;
            using (await _mutex.LockAsync())
            {
                // Channel-level retry is turned off and the timeout is raised to 12 seconds, but
                // the wrapper still retries a code "14" reply twice because scaleNotReadyRetries
                // keeps its default. The reply is discarded.
                var response = await GetStringResponseAsync("SCZERO", retry: false, timeoutSeconds: 12);
                //ACK only
            }
        }

        public async Task SpanCalibrationPerformSpanCalAsync()
        {
            cachedResolutionCode = null;
            cachedFineModeValid = null;
            cachedResolutionKey = null;
            using (await _mutex.LockAsync())
            {
                // Same settings as the zero step: no channel retry, a 12-second timeout, and the
                // reply is discarded.
                var response = await GetStringResponseAsync("SCTEST", retry: false, timeoutSeconds: 12);
                //ACK only
            }
        }

        public async Task SpanCalibrationExitAsync()
        {
            cachedResolutionCode = null;
            cachedFineModeValid = null;
            cachedResolutionKey = null;
            // Also clears the resolution caches, so values changed during calibration are re-read
            // afterwards.
            using (await _mutex.LockAsync())
                await GetAcknowledgementResponseAsync($"SCEXIT", retry: true, scaleNotReadyRetries: 2);
        }

        public async Task SpanCalibrationAbandonAsync()
        {
            cachedResolutionCode = null;
            cachedFineModeValid = null;
            cachedResolutionKey = null;
            // The lock is held through the delay below, so no other locked command can reach the
            // scale until the pause ends.
            using (await _mutex.LockAsync())
            {
                await GetAcknowledgementResponseAsync($"SCCLEAR", retry: true, scaleNotReadyRetries: 2);
                await Task.Delay(2000); // Need to give enough time for the scale to restart itself, otherwise this can potentially interfere with the next operation (SpanCalibrationExitAsync).
            }
        }

        /// <summary>
        /// Records the failure and the channel's communication log as a LiveWeighing audit entry,
        /// whichever command failed. It is awaited before the wrappers rethrow, so the entry is
        /// saved before the caller sees the exception.
        /// </summary>
        async Task LogException(Exception e)
        {
            var auditStorage = GenericStorage<string, DeviceCommunicationAudit>.SharedInstance;
            DeviceCommunicationAudit a = new DeviceCommunicationAudit(DeviceCommunicationType.LiveWeighing, null, new ExceptionWrapper(new DeviceCommunicationException(e, null, ScpChannel.ScpCommunicationLog, DeviceCommunicationType.LiveWeighing)), null, null, null);

            await auditStorage.SaveObjectAsync(a, false);
        }

        /// <summary>
        /// The retry flag and timeout are passed to the channel. scaleNotReadyRetries counts the
        /// extra attempts after a code "14" reply, so the default of 2 allows up to three sends
        /// with two one-second pauses.
        /// </summary>
        async Task<string> GetStringResponseAsync(string command, bool retry = false, double timeoutSeconds = 1.0, int scaleNotReadyRetries = 2)
        {
            try
            {
                return await ScpChannel.GetStringResponseAsync(command, retry, timeoutSeconds);
            }
            catch (ScaleException se)
            {
                // Code "14" is the only error retried here. Any other ScaleException, or a "14"
                // once the retries are used up, is logged and rethrown.
                if (se.Code == "14" && scaleNotReadyRetries > 0)
                {
                    // Wait for a second, then try again, up to 'scaleNotReadyRetries' times
                    await Task.Delay(1000);
                    // An exception from this recursive call is raised inside the catch block, so
                    // this try does not catch it again; only the innermost attempt logs, and the
                    // failure is logged once.
                    return await GetStringResponseAsync(command, retry, timeoutSeconds, scaleNotReadyRetries - 1);
                }

                await LogException(se);
                throw;
            }
            catch (Exception e)
            {
                // Timeouts and other non-scale failures are logged and rethrown without any retry
                // at this level.
                await LogException(e);
                throw;
            }
        }

        /// <summary>
        /// Mirrors GetStringResponseAsync for commands whose only expected reply is an
        /// acknowledgement.
        /// </summary>
        async Task GetAcknowledgementResponseAsync(string command, bool retry = false, double timeoutSeconds = 1.0, int scaleNotReadyRetries = 2)
        {
            try
            {
                await ScpChannel.GetAcknowledgementResponseAsync(command, retry, timeoutSeconds);
            }
            catch (ScaleException se)
            {
                if (se.Code == "14" && scaleNotReadyRetries > 0)
                {
                    // Wait for a second, then try again, up to 'scaleNotReadyRetries' times
                    await Task.Delay(1000);
                    // The return after the retry stops a successful retry from falling through to
                    // the logging below.
                    await GetAcknowledgementResponseAsync(command, retry, timeoutSeconds, scaleNotReadyRetries - 1);
                    return;
                }

                await LogException(se);
                throw;
            }
            catch (Exception e)
            {
                // Callers such as ResetSettingsAsync may catch the rethrown exception, but it has
                // already been logged here.
                await LogException(e);
                throw;
            }
        }
    }
}
