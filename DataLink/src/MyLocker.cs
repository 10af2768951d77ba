using System;
using System.Threading;

namespace DataLink
{
    /// <summary>
    /// Reader/writer lock for <c>using (_Lock.Read())</c> and <c>using (_Lock.Write())</c> blocks.
    /// Recursion is allowed, so a locked method may call another that takes the same lock.
    /// </summary>
    public class MyLocker<T>
    {
        private readonly ReaderWriterLockSlim _Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public IDisposable Read()
        {
            _Lock.EnterReadLock();
            return new Releaser(_Lock.ExitReadLock);
        }

        public IDisposable Write()
        {
            _Lock.EnterWriteLock();
            return new Releaser(_Lock.ExitWriteLock);
        }

        private sealed class Releaser : IDisposable
        {
            private Action _Exit;

            public Releaser(Action exit)
            {
                _Exit = exit;
            }

            public void Dispose()
            {
                _Exit?.Invoke();
                _Exit = null;
            }
        }
    }
}
