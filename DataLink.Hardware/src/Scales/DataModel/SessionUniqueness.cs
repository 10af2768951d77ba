namespace DataLink.Hardware.Scales.DataModel
{
    /// <summary>
    /// Builds an easy interface for comparing one set of meta information against another,
    /// in a script like manner.
    /// </summary>
    public enum SessionUniqueness
    {
        /// <summary>
        /// The two sessions have the same primary key and have no changes in their data.
        /// </summary>
        SameSessionSameData,

        /// <summary>
        /// The two session have the same primary key but different data.
        /// </summary>
        SameSessionDifferentData,

        /// <summary>
        /// Two different sessions.
        /// </summary>
        DifferentSession
    }
}
