/*
 * Holds one device registration (model, serial number, firmware and upload flag) and supplies the
 * storage key and JSON converters the storage contract asks for. Equality and hashing are worked
 * out by reflection over the instance.
 */
using System;
using DataLink.Hardware.Scales.Interfaces;
using DataLink.Hardware.Scales.Helpers;
using Newtonsoft.Json;

namespace DataLink.Services
{
    public class DeviceRegistrationKeeper: IEquatable<DeviceRegistrationKeeper>, IStorable<string>
    {
        public string AccountName { get; set; }
        public string DeviceModel { get; set; }
        public string SerialNumber { get; set; }
        public string FirmwareVersion { get; set; }
        public bool SuccessfullyUploaded { get; set; }

        /// <summary>
        /// The key is the account name alone, so records that share an account share a key.
        /// </summary>
        public string GetPrimaryKey() => AccountName;

        public JsonConverter[] GetJsonConverters()
        {
            return new JsonConverter[]
            {
            };
        }



        public bool Equals(DeviceRegistrationKeeper other) => Tools.ReflectiveEquals(this, other);
        public override bool Equals(object obj) => obj is DeviceRegistrationKeeper && Equals((DeviceRegistrationKeeper)obj);
        public override string ToString() => Tools.ReflectiveDescribe(this);
        /// <summary>
        /// The hash comes from the reflective description text, so it follows whatever ToString
        /// reports and changes when those values change.
        /// </summary>
        public override int GetHashCode() => ToString().GetHashCode();
    }
}
