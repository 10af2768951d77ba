using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using DraviNex.Abstractions.HardwareDrivers;
using Scale.StandIn;
using Xamarin.Forms;
using Xunit;

// The app's tests share one local storage, one Forms platform and one main looper: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataLink.Tests
{
    /// <summary>
    /// Tests that share the process-wide local storage and Forms platform run one at a time.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class HardwareCollection
    {
        public const string Name = "Hardware";
    }

    static class HardwareTestSupport
    {
        static readonly Lazy<string> storage = new Lazy<string>(() =>
        {
            var path = Path.Combine(Path.GetTempPath(), "datalink-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            PCLStorage.FileSystem.LocalStoragePath = path;
            Forms.Init();
            return path;
        });

        /// <summary>Local storage under a temp folder, and the Android platform stand-in's Forms.</summary>
        public static string LocalStorage => storage.Value;

        public static Task<T> OnMainThreadAsync<T>(Func<Task<T>> work)
        {
            _ = LocalStorage;
            return Device.InvokeOnMainThreadAsync(work);
        }

        /// <summary>
        /// An XRS2 with two sessions: 7 and 3 records of EID, VID, weight, date and breed (a custom field).
        /// </summary>
        public static ScpScale NewScale()
        {
            var scale = new ScpScale { SerialNumber = "XR-4711", FirmwareVersion = "1.3.5.2000" };
            scale.CustomFields.Add(new ScaleCustomField { Name = "Breed", Options = { "Angus", "Hereford" } });
            var fields = new[] { "F1AEID", "F2AVID", "F11NWeight", "F12DDate", "F13OBreed" };
            var first = new ScaleSession { FileIndex = 1, Name = "Paddock A", StartDate = new DateTime(2024, 3, 5) };
            first.Fields.AddRange(fields);
            first.ExtraFields.Add(new System.Collections.Generic.KeyValuePair<string, string>("Farm", "Home"));
            for (int i = 0; i < 7; i++)
                first.Records.Add(new[] { "982000" + (411000 + i), "A" + i, (350.5m + i * 10).ToString(System.Globalization.CultureInfo.InvariantCulture), "2024-03-05", (i % 2 + 1).ToString() });
            var second = new ScaleSession { FileIndex = 2, Name = "Yards", StartDate = new DateTime(2024, 4, 1) };
            second.Fields.AddRange(fields);
            for (int i = 0; i < 3; i++)
                second.Records.Add(new[] { "982000" + (522000 + i), "B" + i, (410 + i).ToString(), "2024-04-01", "0" });
            scale.Sessions.Add(first);
            scale.Sessions.Add(second);
            return scale;
        }
    }

    /// <summary>
    /// A wired link to the scale stand-in; GarbleNextSends flips one character of outgoing frames
    /// (noise on the way to the scale).
    /// </summary>
    class ScaleLink : IHardwareChannel, IHardwareDevice
    {
        readonly ScpScale scale;

        public ScaleLink(ScpScale scale)
        {
            this.scale = scale;
            scale.Output += bytes => BytesReceived?.Invoke(this, new ReceivedEventArgs(bytes));
        }

        public int GarbleNextSends { get; set; }
        public string Id => "link";
        public IHardwareDevice Device => this;
        public event EventHandler<ReceivedEventArgs> BytesReceived;

        public Task SendBytesAsync(byte[] buffer)
        {
            buffer = (byte[])buffer.Clone();
            if (GarbleNextSends > 0 && buffer.Length > 2)
            {
                GarbleNextSends--;
                buffer[1] ^= 0x01;
            }
            scale.Receive(buffer);
            return Task.CompletedTask;
        }

        public string Name => "wired scale";
        public string SerialNumber => "link";
        public DateTime LastSeen { get; set; }
        public bool IsConnecting => false;
        public bool IsConnected => true;
        public IHardwareDriver Driver => null;
        public event PropertyChangedEventHandler PropertyChanged;
        public Task ConnectAsync() => Task.CompletedTask;
        public Task DisconnectAsync() => Task.CompletedTask;
        public Task<bool> IsDeviceAvailableAsync() => Task.FromResult(true);
        public Task<IHardwareChannel> GetChannelAsync(string id = null) => Task.FromResult<IHardwareChannel>(this);
    }
}
