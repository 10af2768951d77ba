// Stand-in for Plugin.BLE (not served): puts the scale stand-in (stubs/Scale) on the air as a BLE
// peripheral with the SCP channels the app opens and the weight scale feature it reads.
using System;
using Scale.StandIn;

namespace Plugin.BLE.Abstractions
{
    public static class ScalePeripheral
    {
        public static readonly Guid WeightScaleService = new Guid("0000181d-0000-1000-8000-00805f9b34fb");
        public static readonly Guid WeightScaleFeature = new Guid("00002a9e-0000-1000-8000-00805f9b34fb");
        /// <summary>Nordic UART service (S3, XRS2i/SRS2i, XRP2i): write on RX, notify on TX.</summary>
        public static readonly Guid UartService = new Guid("6e400001-b5a3-f393-e0a9-e50e24dcca9e");
        public static readonly Guid UartRx = new Guid("6e400002-b5a3-f393-e0a9-e50e24dcca9e");
        public static readonly Guid UartTx = new Guid("6e400003-b5a3-f393-e0a9-e50e24dcca9e");
        /// <summary>S2 SCP service: one characteristic for write and notify.</summary>
        public static readonly Guid S2Service = new Guid("f6ec37db-bda1-46ec-a43a-6d86de88561d");
        public static readonly Guid S2Characteristic = new Guid("af20fbac-2518-4998-9af7-af42540731b3");

        /// <summary>
        /// Builds the peripheral for a scale and adds it to the adapter; replies go out on whichever
        /// SCP characteristic last received a command.
        /// </summary>
        public static SimulatedDevice Add(Adapter adapter, ScpScale scale, string name, Guid? id = null)
        {
            var device = new SimulatedDevice(id ?? Guid.NewGuid(), name);

            var weighing = new SimulatedService(device, WeightScaleService);
            new SimulatedCharacteristic(weighing, WeightScaleFeature) { OnRead = () => new byte[] { 0x06, 0x00, 0x00, 0x00 } };

            var uart = new SimulatedService(device, UartService);
            var rx = new SimulatedCharacteristic(uart, UartRx);
            var tx = new SimulatedCharacteristic(uart, UartTx);
            var s2 = new SimulatedService(device, S2Service);
            var s2c = new SimulatedCharacteristic(s2, S2Characteristic);

            SimulatedCharacteristic replyOn = tx;
            rx.OnWrite = bytes => { replyOn = tx; scale.Receive(bytes); };
            s2c.OnWrite = bytes => { replyOn = s2c; scale.Receive(bytes); };
            scale.Output += bytes => replyOn.Notify(bytes);

            adapter.AddPeripheral(device);
            return device;
        }
    }
}
