/*
 * Runs the full scale synchronisation against an ScpScale advertised as a BLE peripheral on the
 * plugin's adapter. FindOverBleAsync scans with the manager's BLE driver, supplying a mock
 * simulator driver for the scan only. SyncAsync hands the shared GenericStorage instances and the
 * scale types to ScaleSyncImplementation. The test syncs three times on the main thread: once
 * fresh, once unchanged, and once after a record is added. It checks that unchanged sessions are
 * skipped and that a changed session replaces its stored copy.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Hardware.Scales;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.ScaleSync;
using DraviNex.Abstractions;
using DraviNex.Abstractions.HardwareDrivers;
using DraviNex.Portable;
using DraviNex.Portable.HardwareDrivers.Ble;
using Plugin.BLE;
using Plugin.BLE.Abstractions;
using Scale.StandIn;
using Xunit;

namespace DataLink.Tests
{
    /// <summary>
    /// Shares the process-wide storage, so it runs in the Hardware collection.
    /// </summary>
    [Collection(HardwareCollection.Name)]
    public class HardwareTests
    {
        static async Task<IHardwareDevice> FindOverBleAsync(ScpScale scale, string name)
        {
            var manager = DraviNexManager.SharedInstance;
            // The classic Bluetooth driver turns the adapter on; DataLink.Droid registers the Android one. The
            // simulator stands in for it during this scan only, so the app's classic driver stays in use.
            var simulator = manager.BluetoothSimulatorDriver;
            // The mock is installed only when no simulator driver is set, and finally restores
            // whatever was there even if the scan throws.
            manager.BluetoothSimulatorDriver = simulator ?? new MockBleHardwareDriver();
            var driver = manager.GetDriver(DraviNexConstants.KBluetoothLowEnergyDriver);
            // The scale must be advertised under the name before the scan starts, or the scan
            // cannot list it.
            ScalePeripheral.Add((Adapter)CrossBluetoothLE.Current.Adapter, scale, name);
            driver.ConnectionParameter = "6e400001-b5a3-f393-e0a9-e50e24dcca9e";
            try
            {
                // The filter accepts only the given name, so other peripherals on the shared
                // adapter are not picked up.
                await driver.PerformScanForDevicesAsync(TimeSpan.FromMilliseconds(400), n => n == name);
            }
            finally
            {
                manager.BluetoothSimulatorDriver = simulator;
            }
            await Task.Delay(100);
            return driver.Devices.Single(d => d.Name == name);
        }

        static Task<SynchronisationResult> SyncAsync(ScaleSyncImplementation sync, IHardwareDevice device, ExtraMetaInfo info)
        {
            return sync.SynchroniseWithTheDeviceAsync(device, info,
                GenericStorage<SessionMeta, Session>.SharedInstance,
                GenericStorage<string, DeviceCommunicationAudit>.SharedInstance,
                GenericStorage<SessionMeta, SessionUpload>.SharedInstance,
                ScaleLibrary.ScaleTypes);
        }

        static async Task<Session> StoredSessionAsync(string serial, int fileIndex)
        {
            var storage = GenericStorage<SessionMeta, Session>.SharedInstance;
            // Single fails if storage holds that serial and file index more than once, which is
            // how duplicates from a resync would show.
            var key = (await storage.GetPrimaryKeysForAllStoredObjectsAsync()).Single(m => m.DeviceSerialNumber == serial && m.FileIndex == fileIndex);
            return await storage.LoadObjectAsync(key);
        }

        [Fact]
        public async Task ResyncSkipsStoredSessionsAndReplacesChangedOnes()
        {
            var scale = HardwareTestSupport.NewScale();
            // A serial of its own keeps this test from matching sessions stored by tests that keep
            // NewScale's serial.
            scale.SerialNumber = "XR-5150";

            var (again, changed, stored, keys) = await HardwareTestSupport.OnMainThreadAsync(async () =>
            {
                var device = await FindOverBleAsync(scale, "SRS2i 5150");
                var sync = new ScaleSyncImplementation();
                await SyncAsync(sync, device, new ExtraMetaInfo());

                scale.ReceivedCommands.Clear();
                var r2 = await SyncAsync(sync, device, new ExtraMetaInfo());
                // The unchanged resync must send no FD command to the scale.
                Assert.DoesNotContain("FD", scale.ReceivedCommands);

                // File 2 grows from 3 records to 4, so the next sync has to update it.
                scale.Sessions[1].Records.Add(new[] { "982000522003", "B3", "415", "2024-04-01", "2" });
                var r3 = await SyncAsync(sync, device, new ExtraMetaInfo());
                var all = await GenericStorage<SessionMeta, Session>.SharedInstance.GetPrimaryKeysForAllStoredObjectsAsync();
                // The results are returned out of the main-thread call so the assertions run after
                // it.
                return (r2, r3, await StoredSessionAsync("XR-5150", 2), all.Count(m => m.DeviceSerialNumber == "XR-5150"));
            });

            Assert.True(again.Complete);
            Assert.Empty(again.NewSessions);
            Assert.Empty(again.UpdatedSessions);
            Assert.Empty(changed.NewSessions);
            Assert.Equal(2, changed.UpdatedSessions.Single().Session.Meta.FileIndex);
            Assert.Equal(4, stored.SessionData.Rows.Count);
            // Header 4 is the Breed field, and the new record's value "2" is stored as "Hereford",
            // the second of the options NewScale gives that field.
            Assert.Equal("Hereford", stored.SessionData.Rows[3][stored.SessionData.Headers[4]].ToString());
            // Only files 1 and 2 are stored for this serial, so the changed session replaced its
            // old copy rather than being added again.
            Assert.Equal(2, keys);
        }
    }
}
