namespace DataLink.Hardware.Helpers
{
    /// <summary>
    /// This interface defines methods related to threading such as checking
    /// whether the current code is being executed on the main user interface
    /// thread.
    /// </summary>
    public interface IThread
    {
        /// <summary>
        /// Returns <c>true</c> if the current code is being executed on the
        /// main user interface thread, otherwise returns false.
        /// </summary>
        bool IsOnMainUserInterfaceThread { get; }

        /// <summary>
        /// Checks at runtime that the caller is executing on the main user
        /// interface thread.
        /// <para>If the check fails, and this is a DEBUG build, the debugger is
        /// halted.</para>
        /// </summary>
        void DebugAssertIsOnMainUserInterfaceThread();
    }
}
