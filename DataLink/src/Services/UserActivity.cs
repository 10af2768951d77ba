/*
 * Describes one tracked user event and decides whether two events are close enough to count as a
 * repeat.
 */
using System;

namespace DataLink.Services
{
    public class UserActivity
    {
        public string EventName { get; set; }
        public int Category { get; set; }
        public bool UserGenerated { get; set; }
        public int? Farm_FarmId { get; set; }
        public string PageName { get; set; }
        public DateTime TimeStamp { get; set; }
        public string MetaData { get; set; }

        /// <summary>
        /// Events match when name, category, page and farm id are equal, whatever their timestamp,
        /// metadata or UserGenerated flag. Null, or an object whose runtime type is not exactly
        /// UserActivity, gives false.
        /// </summary>
        public bool ApproximateEquals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(UserActivity))
            {
                return false;
            }

            var other = obj as UserActivity;
            if (
                other.EventName == this.EventName &&
                other.Category == this.Category &&
                other.PageName == this.PageName &&
                other.Farm_FarmId == this.Farm_FarmId
                )
            {
                return true;
            }

            // Reached only when the fields differ; object.Equals then compares references.
            return base.Equals(obj);
        }
    }
}
