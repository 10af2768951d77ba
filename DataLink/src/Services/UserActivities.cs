/*
 * Keeps all tracked user activities as one stored record whose key is
 * UserTrackingService.UserTrackingKey, so every instance maps to the same key. Equality and
 * hashing use reflection over the instance.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using DataLink.Hardware.Scales.Interfaces;
using DataLink.Hardware.Scales.Helpers;

namespace DataLink.Services
{
    public class UserActivities: IStorable<string>, IEquatable<UserActivities>
    {
        /// <summary>
        /// Starts empty, so a new instance can be appended to straight away.
        /// </summary>
        public List<UserActivity> activities = new List<UserActivity>();

        public JsonConverter[] GetJsonConverters()
        {
            return new JsonConverter[]
            {
            };
        }

        public string GetPrimaryKey()
        {
            return UserTrackingService.UserTrackingKey;
        }

        #region Equality & Hashing

        public override int GetHashCode() => Tools.ReflectiveDescribe(this).GetHashCode();

        public override bool Equals(object obj) => obj != null && obj is UserActivities && Equals(obj as UserActivities);

        public bool Equals(UserActivities other) => Tools.ReflectiveEquals(this, other);

        #endregion
    }


}
