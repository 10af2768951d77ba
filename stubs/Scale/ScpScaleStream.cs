// Stand-in for a scale's serial link (e.g. a Bluetooth classic RFCOMM connection): one end of a
// stream pair whose other end is the ScpScale. What the app writes goes to the scale; the scale's
// replies wait here until the app reads them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Scale.StandIn
{
    /// <summary>
    /// The app's end of a link to an SCP scale. Read blocks until the scale has replied; it returns 0
    /// once the link is closed.
    /// </summary>
    public class ScpScaleStream : Stream
    {
        readonly ScpScale _scale;
        readonly Queue<byte> _fromScale = new Queue<byte>();
        bool _closed;

        public ScpScaleStream(ScpScale scale)
        {
            _scale = scale;
            _scale.Output += FromScale;
        }

        void FromScale(byte[] bytes)
        {
            lock (_fromScale)
            {
                foreach (var b in bytes)
                    _fromScale.Enqueue(b);
                Monitor.PulseAll(_fromScale);
            }
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public override int Read(byte[] buffer, int offset, int count)
        {
            lock (_fromScale)
            {
                while (_fromScale.Count == 0 && !_closed)
                    Monitor.Wait(_fromScale);
                var n = 0;
                while (n < count && _fromScale.Count > 0)
                    buffer[offset + n++] = _fromScale.Dequeue();
                return n;
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (_closed)
                throw new IOException("The link is closed");
            var bytes = new byte[count];
            Array.Copy(buffer, offset, bytes, 0, count);
            _scale.Receive(bytes);
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

        public override void SetLength(long value) => throw new NotSupportedException();

        protected override void Dispose(bool disposing)
        {
            _scale.Output -= FromScale;
            lock (_fromScale)
            {
                _closed = true;
                Monitor.PulseAll(_fromScale);
            }
            base.Dispose(disposing);
        }
    }
}
