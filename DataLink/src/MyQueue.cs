/*
 * Buffers incoming data in one shared instance holding three queues: a byte stream framed by
 * several header bytes, a second byte stream that only frames 0x9B packets, and a queue of whole
 * byte arrays. Producers append with the Enqueue methods. A reader calls the matching Find method,
 * which drops bytes ahead of a recognised header, checks length and checksum, and returns true
 * once a full frame is at the front. The reader then calls the GetLen method for that frame's size
 * and finally Dequeue with that size. The GetLen methods also discard bytes on bad checksums or
 * long backlogs, and IsLoad and Debug_mode change how much is kept or trimmed.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataLink
{
    public class MyQueue
    {
        private static readonly ILog Log = LogManager.GetLogger("MyLogger");
        /// <summary>
        /// The single instance handed out by GetQueue, created on the first request.
        /// </summary>
        private static MyQueue Instance;
        /// <summary>
        /// Every Enqueue, Dequeue, GetLen and Find method wraps its buffer work in a Read() or
        /// Write() scope of this locker. The Count and Clear helpers do not.
        /// </summary>
        private readonly MyLocker<object> _Lock;
        /// <summary>
        /// Byte stream that GetLenByByte parses for the headers 0x01, 0xA0, 0xA5, 0xA6, 0xA8, 0x9B,
        /// 0xF1 and 0xF5.
        /// </summary>
        private readonly List<byte> mByteBuf;
        /// <summary>
        /// Byte stream parsed only for 0x9B frames, by GetLenByLoad.
        /// </summary>
        private readonly List<byte> mLoadBuf;
        /// <summary>
        /// Queue of whole arrays, oldest first. Each array is one unit for GetLenByBytes and
        /// DequeueBytes.
        /// </summary>
        private readonly List<byte[]> mBytesBuf;

        /// <summary>
        /// Largest count left after a dequeue, shared by DequeueByte and DequeueLoad, so a peak in
        /// either buffer raises the mark for both. Nothing in this class resets it.
        /// </summary>
        private int max = 0;

        private MyQueue()
        {
            _Lock = new MyLocker<object>();
            mByteBuf = new List<byte>();
            mLoadBuf = new List<byte>();
            mBytesBuf = new List<byte[]>();
        }

        /// <summary>
        /// Creates the instance on the first call. The constructor is private, so this is the only
        /// way to get one, and every caller works on the same buffers.
        /// </summary>
        public static MyQueue GetQueue()
        {
            if (Instance == null)
            {
                Instance = new MyQueue();
            }
            return Instance;
        }

        /// <summary>
        /// When true, DequeueByte and DequeueLoad stop trimming the backlog and the 1024-byte drop
        /// is skipped. Some incomplete 0x9B or 0xF1 heads then clear the whole buffer instead of
        /// waiting.
        /// </summary>
        public bool IsLoad { get; set; }
        /// <summary>
        /// Read only in the 0xF1 case of GetLenByByte, where true stops two 16-byte frames being
        /// returned together as one 32-byte unit.
        /// </summary>
        public bool Debug_mode { get; set; }

        public int ByteCount()
        {
            return mByteBuf.Count;
        }

        public int LoadCount()
        {
            return mLoadBuf.Count;
        }

        public int BytesCount()
        {
            return mBytesBuf.Count;
        }

        public void ClearByteBuf()
        {
            mByteBuf.Clear();
        }

        public void ClearLoadBuf()
        {
            mLoadBuf.Clear();
        }

        public void ClearBytesBuf()
        {
            mBytesBuf.Clear();
        }

        /// <summary>
        /// 自动出队,适合接收(比较大的queue)
        /// </summary>
        public void DequeueByte(byte[] buffer, int offset, int size)
        {
            // size must not exceed ByteCount() and is normally the value GetLenByByte returned.
            // buffer needs room from offset, or List.CopyTo throws. When the queue is empty, the
            // output buffer is left untouched.
            using (_Lock.Read())
            {
                if (mByteBuf.Count > 0)
                {
                    if (IsLoad)
                    {
                        mByteBuf.CopyTo(0, buffer, offset, size);
                        mByteBuf.RemoveRange(0, size);
                    }
                    else
                    {
                        mByteBuf.CopyTo(0, buffer, offset, size);
                        mByteBuf.RemoveRange(0, size);
                        // Backlog trimming: if more than 320 bytes remain, one chunk is cut from
                        // the front, sized by the byte now at the front. That is byte 4 plus 7 for
                        // 0x01, 64 for 0xA0/0xA5/0xA6/0xA8, 80 for 0xF1, and 160 for 0x9B or
                        // anything else. Example: 400 bytes left, starting with 0xF1, drop to 320.
                        if (mByteBuf.Count > 320)
                        {
                            switch (mByteBuf[0])
                            {
                                case 1:          //快点
                                    // Index 4 exists because more than 320 bytes remain, and the
                                    // cut is at most 255 + 7 = 262 bytes.
                                    int len = mByteBuf[4] + 7;
                                    mByteBuf.RemoveRange(0, len);
                                    break;
                                case 0xa0:       //快点
                                    mByteBuf.RemoveRange(0, 64);
                                    break;
                                case 0xa5:       //快点
                                    mByteBuf.RemoveRange(0, 64);
                                    break;
                                case 0xa6:       //快点
                                    mByteBuf.RemoveRange(0, 64);
                                    break;
                                case 0xa8:      //快点
                                    mByteBuf.RemoveRange(0, 64);
                                    break;
                                case 0x9b:       //快点
                                    mByteBuf.RemoveRange(0, 160);
                                    break;
                                case 0xf1:      //快点
                                    mByteBuf.RemoveRange(0, 80);
                                    break;
                                default:        //慢点
                                    mByteBuf.RemoveRange(0, 160);
                                    break;
                            }
                            Log.Debug("Length: " + mByteBuf.Count.ToString());
                        }
                        // Records the peak backlog after each dequeue and logs every new peak at
                        // debug level.
                        if (mByteBuf.Count > max)
                        {
                            max = mByteBuf.Count;
                            Log.Debug("Max Length: " + max.ToString());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 自动出队(比较小的queue,清理别的无包长度标志的数据)
        /// </summary>
        public void DequeueLoad(byte[] buffer, int offset, int size)
        {
            // There is no emptiness check here, so size must not exceed LoadCount() or CopyTo
            // throws.
            using (_Lock.Read())
            {
                if (IsLoad)
                {
                    mLoadBuf.CopyTo(0, buffer, offset, size);
                    mLoadBuf.RemoveRange(0, size);
                }
                else
                {
                    mLoadBuf.CopyTo(0, buffer, offset, size);
                    mLoadBuf.RemoveRange(0, size);
                    // Once more than 320 bytes remain, 160 are removed whatever the head byte,
                    // since both switch arms cut the same amount.
                    if (mLoadBuf.Count > 320)
                    {
                        switch (mLoadBuf[0])
                        {
                            case 0x9b:       //快点
                                mLoadBuf.RemoveRange(0, 160);
                                break;
                            default:        //慢点
                                mLoadBuf.RemoveRange(0, 160);
                                break;
                        }
                        Log.Debug("Length: " + mLoadBuf.Count.ToString());
                    }
                    if (mLoadBuf.Count > max)
                    {
                        max = mLoadBuf.Count;
                        Log.Debug("Max Length: " + max.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Appends the bytes in order inside the write scope. A null buffer makes AddRange throw.
        /// </summary>
        public void EnqueueByte(byte[] buffer)
        {
            using (_Lock.Write())
            {
                mByteBuf.AddRange(buffer);
            }
        }

        public void EnqueueLoad(byte[] buffer)
        {
            using (_Lock.Write())
            {
                mLoadBuf.AddRange(buffer);
            }
        }
        /// <summary>
        /// 自动出队
        /// </summary>
        public void DequeueBytes(byte[] buffer, int offset, int size)
        {
            // Copies size bytes from the oldest array and then removes that whole array, so any
            // bytes beyond size go with it. The queue must hold an array of at least size bytes,
            // usually sized by GetLenByBytes.
            using (_Lock.Read())
            {
                Buffer.BlockCopy(mBytesBuf[0], 0, buffer, offset, size);
                mBytesBuf.RemoveAt(0);
            }
        }

        /// <summary>
        /// Stores the caller's array reference itself, so later writes to that array show when it
        /// is dequeued. A null array is accepted here and discarded later by GetLenByBytes.
        /// </summary>
        public void EnqueueBytes(byte[] buffer)
        {
            using (_Lock.Write())
            {
                mBytesBuf.Add(buffer);
            }
        }
        /// <summary>
        ///仅读取 mByte 包长度
        /// </summary>
        public int GetLenByByte()
        {
            // Returns the length of a complete, verified frame at the front, or 0 when that frame
            // is incomplete, invalid or has an unrecognised head. It also edits the buffer: failed
            // checks drop the first byte, so the next Find call scans on to the next header. A
            // valid complete frame returns before any removal, so calling it again after
            // FindByByte gives the same length.
            using (_Lock.Read())
            {
                if (mByteBuf.Count > 0)
                {
                    switch (mByteBuf[0])
                    {
                        // First 0x01 layout: when bytes 1 to 3 are 0x17 0x00 0x00, the length is
                        // byte 4 plus 7. For example, byte 4 = 0x10 gives 23. No checksum is
                        // checked here, because FindByByte does that.
                        case 0x01:
                            if (mByteBuf.Count > 4 && mByteBuf[1] == 0x17 && mByteBuf[2] == 0x00 && mByteBuf[3] == 0x00)
                            {
                                int len = mByteBuf[4] + 7;
                                if (mByteBuf.Count >= len)
                                {
                                    return len;
                                }
                            }
                            else if (mByteBuf.Count >= 4 && mByteBuf[1] == 0x17)
                            {
                                // Second 0x01 layout: the method waits for at least 48 bytes, then
                                // the length is byte 2 plus 5.
                                if (mByteBuf.Count >= 48)
                                {
                                    int len = mByteBuf[2] + 5;
                                    if (mByteBuf.Count >= len)
                                    {
                                        return len;
                                    }
                                }
                            }
                            else if (mByteBuf.Count > 100 && mByteBuf.Count > 0)
                            {
                                // A 0x01 that fits neither layout is dropped only once more than
                                // 100 bytes are buffered, so a short buffer waits for more data.
                                Log.Debug("RemoveAt(0) mByteBuf: " + Converter.ToHexString(mByteBuf.ToArray(), false));
                                mByteBuf.RemoveAt(0);
                            }
                            break;
                        // For 0xA0, byte 1 is the payload length and the frame is len + 11 bytes.
                        // The two bytes at len + 9 must equal CRC.GetInt of the first len + 9
                        // bytes, low byte first. Example: len 5 gives a 14-byte checked span,
                        // checksum at bytes 14 and 15, and a 16-byte frame.
                        case 0xa0:
                            if (mByteBuf.Count > 3)
                            {
                                int len = mByteBuf[1];
                                if (mByteBuf.Count >= len + 2 + 8 + 1)
                                {
                                    byte[] databuff = new byte[2];
                                    Buffer.BlockCopy(mByteBuf.ToArray(), len + 2 + 7, databuff, 0, 2);
                                    int tecCRC = CRC.GetInt(mByteBuf.Take(len + 2 + 7).ToArray(), 0, len + 2 + 7);
                                    byte[] tecBuf = { (byte)(tecCRC & 0xff), (byte)((tecCRC >> 8) & 0xff) };
                                    if (CRC.ByteEquals(databuff, tecBuf))
                                    {
                                        return len + 11;
                                    }
                                    // A mismatch drops only the 0xA0 byte, so a later header can
                                    // be found.
                                    mByteBuf.RemoveRange(0, 1);
                                }
                            }
                            break;
                        // 0xA5, 0xA6 and 0xA8 frames carry no length byte. They are 4, 8 or 24
                        // bytes long and end in a fixed trailer (0x5A, 0x6A or 0x8A). Positions 3,
                        // 7 and 23 are tried in that order, so the shortest match wins, and
                        // nothing is dropped here when none matches.
                        case 0xA5:
                            if (mByteBuf.Count > 3)
                            {
                                if (mByteBuf[3] == 0x5A)
                                {
                                    return 4;
                                }
                                if (mByteBuf.Count > 7 && mByteBuf[7] == 0x5A)
                                {
                                    return 8;
                                }
                                if (mByteBuf.Count > 23 && mByteBuf[23] == 0x5A)
                                {
                                    return 24;
                                }
                            }
                            break;
                        case 0xA6:
                            if (mByteBuf.Count > 3)
                            {
                                if (mByteBuf[3] == 0x6A)
                                {
                                    return 4;
                                }
                                if (mByteBuf.Count > 7 && mByteBuf[7] == 0x6A)
                                {
                                    return 8;
                                }
                                if (mByteBuf.Count > 23 && mByteBuf[23] == 0x6A)
                                {
                                    return 24;
                                }
                            }
                            break;
                        case 0xA8:
                            if (mByteBuf.Count > 3)
                            {
                                if (mByteBuf[3] == 0x8A)
                                {
                                    return 4;
                                }
                                if (mByteBuf.Count > 7 && mByteBuf[7] == 0x8A)
                                {
                                    return 8;
                                }
                                if (mByteBuf.Count > 23 && mByteBuf[23] == 0x8A)
                                {
                                    return 24;
                                }
                            }
                            break;
                        // For 0x9B, byte 1 selects a fixed size, and each frame ends in two check
                        // bytes over everything before them. 0x1E gives 32 (CountCRC8 over 30),
                        // 0x53 gives 85 (GetKey over 83), 0x9E gives 160 (GetKey over 158) and
                        // 0x16 gives 24 (CalcCRC over 22). A mismatch drops the first byte and
                        // returns 0.
                        case 0x9B:
                            {
                                byte[] len = new byte[2];
                                // Count > 31 means all 32 bytes are present. An incomplete 0x1E
                                // frame matches none of the later tests and ends in the final
                                // else.
                                if (mByteBuf.Count > 31 && mByteBuf[1] == 0x1E)
                                {
                                    byte[] buff = new byte[30];
                                    mByteBuf.CopyTo(30, len, 0, 2);
                                    mByteBuf.CopyTo(0, buff, 0, 30);
                                    byte[] crc = CRC.CountCRC8(buff);
                                    if (!CRC.ByteEquals(len, crc))
                                    {
                                        mByteBuf.RemoveRange(0, 1);
                                        return 0;
                                    }
                                    return 32;
                                }
                                else if (mByteBuf.Count > 84 && mByteBuf[1] == 0x53)
                                {
                                    byte[] buff = new byte[83];
                                    mByteBuf.CopyTo(83, len, 0, 2);
                                    mByteBuf.CopyTo(0, buff, 0, 83);
                                    byte[] crc = CRC.GetKey(buff);
                                    if (!CRC.ByteEquals(len, crc))
                                    {
                                        mByteBuf.RemoveRange(0, 1);
                                        return 0;
                                    }
                                    return 85;
                                }
                                else if (mByteBuf.Count > 159 && mByteBuf[1] == 0x9E)
                                {
                                    byte[] buff = new byte[158];
                                    mByteBuf.CopyTo(158, len, 0, 2);
                                    mByteBuf.CopyTo(0, buff, 0, 158);
                                    byte[] crc = CRC.GetKey(buff);
                                    if (!CRC.ByteEquals(len, crc))
                                    {
                                        mByteBuf.RemoveRange(0, 1);
                                        return 0;
                                    }
                                    return 160;
                                }
                                else if (mByteBuf.Count > 23 && mByteBuf[1] == 0x16)
                                {
                                    byte[] buff = new byte[22];
                                    mByteBuf.CopyTo(22, len, 0, 2);
                                    mByteBuf.CopyTo(0, buff, 0, 22);
                                    byte[] crc = CRC.CalcCRC(buff);
                                    if (!CRC.ByteEquals(len, crc))
                                    {
                                        mByteBuf.RemoveRange(0, 1);
                                        return 0;
                                    }
                                    return 24;
                                }
                                else if (mByteBuf.Count > 23 && mByteBuf[1] == 0x9B && mByteBuf[2] == 0x16)
                                {
                                    // Two 0x9B bytes in a row: dropping the first makes the second
                                    // the head for the next call.
                                    mByteBuf.RemoveRange(0, 1);
                                    return 0;
                                }
                                else
                                {
                                    // No complete known frame: in load mode, a buffer under 160
                                    // bytes is cleared entirely. Otherwise one byte is dropped
                                    // only once more than 200 are waiting.
                                    if (IsLoad)
                                    {
                                        if (mByteBuf.Count < 160)
                                        {
                                            mByteBuf.Clear();
                                        }
                                    }
                                    else if (mByteBuf.Count > 200)
                                    {
                                        Log.Debug("RemoveAt(0) mByteBuf: " + Converter.ToHexString(mByteBuf.ToArray(), false));
                                        mByteBuf.RemoveAt(0);
                                    }
                                }
                            }
                            break;
                        // 0xF1 frames are 16 bytes, with 0xEF at byte 15 and, at byte 14,
                        // CRC.CountCRC of bytes 0 to 13.
                        case 0xF1:
                            if (mByteBuf.Count > 15 && mByteBuf[15] == 0xEF)
                            {
                                try
                                {
                                    byte[] tmp2 = mByteBuf.Take(14).ToArray();
                                    byte tmp = CRC.CountCRC(tmp2);
                                    if (mByteBuf.Count > 15 && tmp == mByteBuf[14])
                                    {
                                        // When exactly 32 bytes are buffered outside load and
                                        // debug mode, a second frame at offset 16 is checked the
                                        // same way (byte 30 against bytes 16 to 29), and both are
                                        // returned as one 32-byte unit. Otherwise the length is
                                        // 16.
                                        if (mByteBuf.Count == 32 && !IsLoad && !Debug_mode)
                                        {
                                            tmp2 = mByteBuf.Skip(16).Take(14).ToArray();
                                            tmp = CRC.CountCRC(tmp2);
                                            if (tmp == mByteBuf[30])
                                            {
                                                return 32;
                                            }
                                        }
                                        return 16;
                                    }
                                }
                                catch (Exception e)
                                {
                                    Log.Error(e.Message);
                                }
                                // A checksum mismatch or any exception ends here: the head byte is
                                // dropped and 0 returned.
                                if (mByteBuf.Count > 0)
                                {
                                    mByteBuf.RemoveRange(0, 1);
                                }
                                return 0;
                            }
                            else
                            {
                                // Byte 15 is not 0xEF or not received yet: load mode clears a
                                // buffer under 16 bytes. Otherwise one byte goes once more than
                                // 200 are waiting.
                                if (IsLoad)
                                {
                                    if (mByteBuf.Count < 16)
                                    {
                                        mByteBuf.Clear();
                                    }
                                }
                                else if (mByteBuf.Count > 200)
                                {
                                    Log.Debug("RemoveAt(0) mByteBuf: " + Converter.ToHexString(mByteBuf.ToArray(), false));
                                    mByteBuf.RemoveAt(0);
                                }
                            }
                            break;
                        // For 0xF5, byte 2 must be the bitwise complement of byte 1. Byte 3 = 0x09
                        // marks a fixed 7-byte frame, checked by CRC.Calculate16 over its first 5
                        // bytes against bytes 5 and 6.
                        case 0xf5://自定义的
                            if (mByteBuf.Count > 6 && mByteBuf[2] == (byte)~mByteBuf[1])
                            {
                                try
                                {
                                    if (mByteBuf[3] == 0x09)
                                    {
                                        byte[] tmp = mByteBuf.Take(7).ToArray();
                                        byte[] crc = CRC.Calculate16(tmp, 0, 5);
                                        if (tmp[5] == crc[0] && tmp[6] == crc[1])
                                        {
                                            return tmp.Length;
                                        }
                                        mByteBuf.RemoveRange(0, 1);
                                        return 0;
                                    }

                                    // Otherwise bytes 5 and 6 give the payload length, low byte
                                    // first, and the frame is len + 10 bytes with its two check
                                    // bytes at len + 8. Example: 0x04 0x00 gives len 4 and a
                                    // 14-byte frame checked over 12 bytes.
                                    int len = mByteBuf[5] & 0xff;
                                    len += mByteBuf[6] << 8;
                                    if (mByteBuf.Count >= len + 10)
                                    {
                                        byte[] tmp = mByteBuf.Take(len + 10).ToArray();
                                        byte[] crc = CRC.Calculate16(tmp, 0, len + 8);
                                        if (tmp[len + 8] == crc[0] && tmp[len + 9] == crc[1])
                                        {
                                            return tmp.Length;
                                        }
                                        mByteBuf.RemoveRange(0, 1);
                                        return 0;
                                    }
                                }
                                catch (Exception e)
                                {
                                    Log.Error(e.Message);
                                }
                                // An incomplete 0xF5 frame waits for more data unless over 600
                                // bytes are buffered, in which case the head is dropped.
                                if (mByteBuf.Count > 600)
                                {
                                    mByteBuf.RemoveRange(0, 1);
                                }
                            }
                            else if (mByteBuf.Count > 2 && mByteBuf[2] != (byte)~mByteBuf[1])
                            {
                                // A failed complement check drops the head at once, without
                                // waiting for a backlog.
                                Log.Debug("GetLenByBytes: " + Converter.ToHexString(mByteBuf.ToArray(), false));
                                mByteBuf.RemoveRange(0, 1);
                            }
                            break;
                    }
                    // Reached only when no frame was returned, including for unknown head bytes.
                    // Outside load mode, more than 1024 bytes lose one head byte per call.
                    if (!IsLoad && mByteBuf.Count > 1024)
                    {
                        Log.Debug("RemoveAt(0) mByteBuf: " + Converter.ToHexString(mByteBuf.ToArray(), false));
                        mByteBuf.RemoveAt(0);
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// 仅读取 mLoad 包长度
        /// </summary>
        public int GetLenByLoad()
        {
            // Applies the same 0x9B rules as GetLenByByte to mLoadBuf. Any other head byte only
            // meets the 1024-byte rule at the end.
            using (_Lock.Read())
            {
                if (mLoadBuf.Count > 0)
                {
                    switch (mLoadBuf[0])
                    {
                        case 0x9B:
                            {
                                byte[] len = new byte[2];
                                if (mLoadBuf.Count > 31 && mLoadBuf[1] == 0x1E)
                                {
                                    byte[] buff = new byte[30];
                                    mLoadBuf.CopyTo(30, len, 0, 2);
                                    mLoadBuf.CopyTo(0, buff, 0, 30);
                                    byte[] crc = CRC.CountCRC8(buff);
                                    if (!CRC.ByteEquals(len, crc))
                                    {
                                        mLoadBuf.RemoveRange(0, 1);
                                        return 0;
                                    }
                                    return 32;
                                }
                                else if (mLoadBuf.Count > 84 && mLoadBuf[1] == 0x53)
                                {
                                    byte[] buff = new byte[83];
                                    mLoadBuf.CopyTo(83, len, 0, 2);
                                    mLoadBuf.CopyTo(0, buff, 0, 83);
                                    byte[] crc = CRC.GetKey(buff);
                                    if (!CRC.ByteEquals(len, crc))
                                    {
                                        mLoadBuf.RemoveRange(0, 1);
                                        return 0;
                                    }
                                    return 85;
                                }
                                else if (mLoadBuf.Count > 159 && mLoadBuf[1] == 0x9E)
                                {
                                    byte[] buff = new byte[158];
                                    mLoadBuf.CopyTo(158, len, 0, 2);
                                    mLoadBuf.CopyTo(0, buff, 0, 158);
                                    byte[] crc = CRC.GetKey(buff);
                                    if (!CRC.ByteEquals(len, crc))
                                    {
                                        mLoadBuf.RemoveRange(0, 1);
                                        return 0;
                                    }
                                    return 160;
                                }
                                else if (mLoadBuf.Count > 23 && mLoadBuf[1] == 0x16)
                                {
                                    byte[] buff = new byte[22];
                                    mLoadBuf.CopyTo(22, len, 0, 2);
                                    mLoadBuf.CopyTo(0, buff, 0, 22);
                                    byte[] crc = CRC.CalcCRC(buff);
                                    if (!CRC.ByteEquals(len, crc))
                                    {
                                        mLoadBuf.RemoveRange(0, 1);
                                        return 0;
                                    }
                                    return 24;
                                }
                                else if (mLoadBuf.Count > 23 && mLoadBuf[1] == 0x9B && mLoadBuf[2] == 0x16)
                                {
                                    mLoadBuf.RemoveRange(0, 1);
                                    return 0;
                                }
                                else
                                {
                                    if (IsLoad)
                                    {
                                        if (mLoadBuf.Count < 160)
                                        {
                                            mLoadBuf.Clear();
                                        }
                                    }
                                    else if (mLoadBuf.Count > 200)
                                    {
                                        Log.Debug("RemoveAt(0) mLoadBuf: " + Converter.ToHexString(mLoadBuf.ToArray(), false));
                                        mLoadBuf.RemoveAt(0);
                                    }
                                }
                            }
                            break;
                    }
                    if (!IsLoad && mLoadBuf.Count > 1024)
                    {
                        Log.Debug("RemoveAt(0) mLoadBuf: " + Converter.ToHexString(mLoadBuf.ToArray(), false));
                        mLoadBuf.RemoveAt(0);
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// 仅读取 mBytes 包长度
        /// </summary>
        public int GetLenByBytes()
        {
            // Returns the oldest array's length. A null head is removed and 0 returned, so the
            // next call sees the array behind it.
            using (_Lock.Read())
            {
                if (mBytesBuf.Count > 0)
                {
                    byte[] tmp = mBytesBuf.ElementAt(0);
                    if (tmp != null)
                    {
                        return tmp.Length;
                    }
                    else
                    {
                        mBytesBuf.RemoveAt(0);
                        Log.Debug("Buf is null");
                    }
                }
                return 0;
            }
        }
        /// <summary>
        /// 基于mByte核对数据校验是否准确
        /// </summary>
        public bool FindByByte()
        {
            // Returns true only when a complete frame of GetLenByByte's length sits at index 0. It
            // uses the write scope because it removes bytes.
            using (_Lock.Write())
            {
                if (mByteBuf.Count == 0)
                {
                    return false;
                }
                // Scans for the first of the eight recognised header bytes. With none in the
                // buffer, everything is discarded; otherwise the bytes before it are removed.
                // Example: a header at index 3 removes bytes 0 to 2.
                int tmp = mByteBuf.FindIndex(o => o == 0x01 || o == 0xA8 || o == 0xA6 || o == 0xA5 || o == 0xA0 || o == 0x9B || o == 0xf1 || o == 0xf5);
                if (tmp == -1)
                {
                    mByteBuf.Clear();
                    return false;
                }
                if (tmp != 0 && tmp > 0)
                {
                    mByteBuf.RemoveRange(0, tmp);
                }
                // This call may drop further bytes on a bad frame. A result of 0 means wait for
                // data or rescan on the next call.
                int len = GetLenByByte(); //检查包长度
                if (mByteBuf.Count < len || len == 0)
                {
                    return false;
                }
                // 0x01 frames are the only ones checksummed here. Their last two bytes must match
                // either CRC.Calculate16 or CRC.CalcCRC over the rest, which covers both 0x01
                // layouts that GetLenByByte accepts.
                if (mByteBuf[0] == 0x01)
                {
                    byte[] tmp2 = new byte[2];
                    Buffer.BlockCopy(mByteBuf.ToArray(), len - 2, tmp2, 0, 2);
                    byte[] crc = CRC.Calculate16(mByteBuf.Take(len - 2).ToArray(), 0, len - 2);
                    byte[] crc2 = CRC.CalcCRC(mByteBuf.Take(len - 2).ToArray());
                    if (!CRC.ByteEquals(tmp2, crc) && !CRC.ByteEquals(tmp2, crc2))
                    {
                        mByteBuf.RemoveRange(0, 1); //去掉首个 0x01
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 基于mLoad缓冲去核对数据校验是否准确
        /// </summary>
        public bool FindByLoad()
        {
            // Follows the same steps as FindByByte, but only 0x9B counts as a header. No extra
            // checksum step follows, since GetLenByLoad already checks every 0x9B size it returns.
            using (_Lock.Write())
            {
                if (mLoadBuf.Count == 0)
                {
                    return false;
                }
                int tmp = mLoadBuf.FindIndex(o => o == 0x9B);
                if (tmp == -1)
                {
                    mLoadBuf.Clear();
                    return false;
                }
                if (tmp != 0 && tmp > 0)
                {
                    mLoadBuf.RemoveRange(0, tmp);
                }
                int len = GetLenByLoad();//检查包长度
                if (mLoadBuf.Count < len || len == 0)
                {
                    return false;
                }
            }
            return true;
        }

        public bool FindByBytes()
        {
            // True when the oldest array is non-null and non-empty. A null head is discarded by
            // GetLenByBytes, and that call returns false.
            using (_Lock.Write())
            {
                if (mBytesBuf.Count == 0) return false;
                int len = GetLenByBytes();//检查包长度
                if (len == 0)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
