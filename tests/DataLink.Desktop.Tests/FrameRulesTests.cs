/*
 * Feeds byte frames built by the Frames helpers straight into the MyQueue obtained from
 * MyQueue.GetQueue and checks which of them FindByByte accepts. FreshQueue clears the buffer and
 * sets the load and debug flags before each case. NextFrame keeps calling FindByByte, letting each
 * miss drop bytes, and dequeues GetLenByByte bytes once a frame is found. The cases cover UART
 * frames split across reads or with a broken check, CAN frames with and without debug mode,
 * register replies in both CRC modes, and the four-byte link acknowledgement.
 */
using System.Collections.Generic;
using System.Linq;
using DataLink;
using MotorController;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// The framing rules of MyQueue that the live pages rest on, fed with frames as the
    /// motor-controller stand-in sends them.
    /// </summary>
    [Collection("SerialLink")]
    public class FrameRulesTests
    {
        /// <summary>
        /// Clears the buffer and sets IsLoad and Debug_mode explicitly, so bytes or flags left by
        /// an earlier test cannot change the outcome.
        /// </summary>
        private static MyQueue FreshQueue(bool debug = false)
        {
            MyQueue q = MyQueue.GetQueue();
            q.ClearByteBuf();
            q.IsLoad = false;
            q.Debug_mode = debug;
            return q;
        }

        /// <summary>Runs FindByByte until it reports a frame (each miss drops bytes), then takes it.</summary>
        private static byte[] NextFrame(MyQueue q)
        {
            // Stops when the buffer is empty or after 3000 attempts, and then returns null; the
            // broken-CRC case relies on that null.
            for (int i = 0; i < 3000 && q.ByteCount() > 0; i++)
            {
                if (q.FindByByte())
                {
                    int len = q.GetLenByByte();
                    byte[] buf = new byte[len];
                    q.DequeueByte(buf, 0, len);
                    return buf;
                }
            }
            return null;
        }

        private static List<Motor> Motors()
        {
            // Eight motors on channels 1 to 8 at half throttle, each stepped once before its
            // frames are built.
            List<Motor> motors = Enumerable.Range(1, 8).Select(i => new Motor(i) { ThrottleIn = 0.5 }).ToList();
            motors.ForEach(m => m.Step(1));
            return motors;
        }

        [Fact]
        public void UartFrameSplitAcrossReadsIsJoined()
        {
            MyQueue q = FreshQueue();
            byte[] frame = Frames.Uart(Motors(), 7);
            // Two noise bytes and only the first 90 bytes of the frame: FindByByte must wait for
            // the rest. Once the tail arrives, the noise is dropped and the whole frame comes out.
            q.EnqueueByte(new byte[] { 0x00, 0x33 });           // line noise before it
            q.EnqueueByte(frame.Take(90).ToArray());
            Assert.False(q.FindByByte());
            q.EnqueueByte(frame.Skip(90).ToArray());
            Assert.Equal(frame, NextFrame(q));
        }

        /// <summary>
        /// A frame failing its check loses its first byte; a header byte met inside its remains
        /// (here 0xF5) without its frame is dropped too, so the next frame comes at once.
        /// </summary>
        [Fact]
        public void UartFrameWithBadChecksumIsDroppedAndTheNextOneFound()
        {
            MyQueue q = FreshQueue();
            byte[] bad = Frames.Uart(Motors(), 1);
            // Flipping one bit inside the first frame breaks its check.
            bad[40] ^= 0x10;
            byte[] good = Frames.Uart(Motors(), 2);
            q.EnqueueByte(bad);
            q.EnqueueByte(good);
            Assert.Equal(good, NextFrame(q));
        }

        [Fact]
        public void CanFramesAreCheckedByTheirByteSum()
        {
            MyQueue q = FreshQueue(debug: true);
            Motor m = Motors()[0];
            byte[][] frames = Frames.CanExtended(m).ToArray();
            byte[] bad = (byte[])frames[0].Clone();
            // Raising one byte by one changes the byte sum, so this copy fails its check.
            bad[14]++;
            q.EnqueueByte(bad);
            for (int i = 0; i < 18; i++)
            {
                // The first round skips frames[0], so the frame right after the broken copy is
                // frames[1].
                foreach (byte[] f in (i == 0 ? frames.Skip(1) : frames))
                {
                    q.EnqueueByte(f);
                }
            }
            Assert.Equal(frames[1], NextFrame(q));
        }

        [Fact]
        public void TwoCanFramesArrivingTogetherAreOneUnitOutsideDebugMode()
        {
            byte[][] frames = Frames.CanExtended(Motors()[0]).ToArray();
            byte[] both = frames[0].Concat(frames[1]).ToArray();

            MyQueue q = FreshQueue();
            q.EnqueueByte(both);
            // Outside debug mode the two CAN frames sent together come out as one 32-byte unit.
            Assert.Equal(32, NextFrame(q).Length);

            q = FreshQueue(debug: true);
            q.EnqueueByte(both);
            // In debug mode the same bytes split back into the two original frames, in order.
            Assert.Equal(frames[0], NextFrame(q));
            Assert.Equal(frames[1], NextFrame(q));
        }

        [Fact]
        public void ParameterReplyIsAcceptedWithEitherCrcModeOnly()
        {
            ushort[] regs = { 1, 1, 2, 8, 1, 36, 196 };
            // Replies built with CRC mode 0 and mode 1 must both be accepted as whole frames.
            foreach (int mode in new[] { 0, 1 })
            {
                MyQueue q = FreshQueue();
                byte[] reply = Frames.Registers(regs, regs.Length, mode);
                q.EnqueueByte(reply);
                Assert.Equal(reply, NextFrame(q));
            }
            MyQueue q2 = FreshQueue();
            byte[] broken = Frames.Registers(regs, regs.Length, 0);
            // Inverting the last CRC byte means no frame is ever found, so NextFrame returns null.
            broken[broken.Length - 1] ^= 0xFF;
            q2.EnqueueByte(broken);
            Assert.Null(NextFrame(q2));
        }

        [Fact]
        public void LinkAcknowledgementIsAFourByteFrame()
        {
            MyQueue q = FreshQueue();
            q.EnqueueByte(new byte[] { 0xA8, 0x02 });
            // Two bytes are not yet a frame; the acknowledgement is complete only with all four.
            Assert.False(q.FindByByte());
            q.EnqueueByte(new byte[] { 0x16, 0x8A });
            Assert.Equal(new byte[] { 0xA8, 0x02, 0x16, 0x8A }, NextFrame(q));
        }
    }
}
