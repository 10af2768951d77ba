/*
 * Tests the framing, CRC checks, error handling and retries of ScpChannelImplementation against an
 * in-process ScpScale. ScaleLink hands each outgoing frame to the scale and raises the scale's
 * output as BytesReceived. Each test builds a fresh scale, link and channel through Connect and
 * injects faults with counters on the scale (corrupt, dropped or not-ready replies) or on the link
 * (garbled sends). Retries are checked through the scale's ReceivedCommands and the channel's
 * ScpCommunicationLog.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel.Exceptions;
using DataLink.Hardware.SCP;
using DataLink.Hardware.Scp;
using Scale.StandIn;
using Xunit;

namespace DataLink.Tests
{
    /// <summary>
    /// The SCP rules of ScpChannelImplementation, against the scale stand-in on a wired link.
    /// </summary>
    public class HardwareScpTests
    {
        /// <summary>
        /// A fresh scale per test keeps fault counters and ReceivedCommands from leaking between
        /// tests.
        /// </summary>
        static (ScpScale scale, ScaleLink link, ScpChannelImplementation scp) Connect()
        {
            var scale = HardwareTestSupport.NewScale();
            var link = new ScaleLink(scale);
            return (scale, link, new ScpChannelImplementation(link));
        }

        [Fact]
        public void CommandsAreFramedWithCrc16OfTheOpeningBracketAndBody()
        {
            // CRC-16, polynomial 0x1021, initial 0xFFFF: check value of "123456789".
            Assert.Equal(0x29B1, CRC16.Generate("123456789"));
            // The frame is "{", the body, a backtick, then the CRC as four uppercase hex digits,
            // then "}". The CRC covers "{ZA1", meaning the opening bracket and the body but not
            // the separator.
            Assert.Equal("{ZA1`" + CRC16.Generate("{ZA1").ToString("X4") + "}", ScpChannelImplementation.FormatScpCommandWithCrc16("ZA1"));
            // For a device with a broken CRC, the frame carries no CRC part at all.
            Assert.Equal("{ZN}", ScpChannelImplementation.FormatScpCommandWithCrc16("ZN", brokenCrcInDevice: true));
            Assert.Throws<InvalidDataException>(() => ScpChannelImplementation.FormatScpCommandWithCrc16("FI[1]"));
            // A reply framed by FormatScpResponseWithCrc16 is recognised, while a bracketed reply
            // with no CRC is not.
            Assert.True(ScpChannelImplementation.EndsWithCrcResponsePattern(ScpChannelImplementation.FormatScpResponseWithCrc16("3000")));
            Assert.False(ScpChannelImplementation.EndsWithCrcResponsePattern("[3000]"));
        }

        [Fact]
        public async Task RepliesAreUnframedAndCheckedAgainstTheirCrc()
        {
            var (scale, link, scp) = Connect();
            Assert.Equal("3000", await scp.GetStringResponseAsync("ZN"));
            await scp.GetAcknowledgementResponseAsync("ZA1");
            Assert.Equal("^", await scp.GetGenericResponseAsync("ZE1"));

            // A reply garbled on the way back fails its CRC and is not accepted without a retry.
            scale.CorruptNextReplies = 1;
            await Assert.ThrowsAsync<InvalidDataException>(() => scp.GetStringResponseAsync("VS"));
            // An acknowledgement where text was expected is refused.
            await Assert.ThrowsAsync<InvalidDataException>(() => scp.GetStringResponseAsync("ZA1"));

            // Pipelined commands: the replies are split and unframed in order.
            Assert.Equal(new[] { "3000", "^", "XR-4711" }, await scp.GetMultipleCommandResponseAsync(new[] { "ZN", "ZA1", "VS" }, 2));
        }

        [Fact]
        public async Task ErrorRepliesRaiseScaleExceptionsAndOnlyChecksumErrorsAreRetried()
        {
            var (scale, link, scp) = Connect();

            // The second argument turns retrying on. Even so, the unknown-command error (code 10)
            // is raised as ScaleException after a single send.
            var unknown = await Assert.ThrowsAsync<ScaleException>(() => scp.GetStringResponseAsync("XYZ", true, 1));
            Assert.Equal("10", unknown.Code);
            Assert.Single(scale.ReceivedCommands, "XYZ");

            scale.NotReadyNextReplies = 1;
            // A not-ready reply (code 14) is likewise raised without a retry.
            Assert.Equal("14", (await Assert.ThrowsAsync<ScaleException>(() => scp.GetGenericResponseAsync("ZN", true, 1))).Code);

            // Noise on the way to the scale: it answers "(FF)" and the command is sent again.
            link.GarbleNextSends = 1;
            // Cleared so the list shows only the commands from this exchange.
            scale.ReceivedCommands.Clear();
            Assert.Equal("XR-4711", await scp.GetStringResponseAsync("VS", true, 1));
            // Garbling flips the low bit of the second byte, so "V" (0x56) becomes "W" (0x57) and
            // the scale sees "WS". The synchronisation sequence ZA1, ZN, ZE1 follows, then VS is
            // sent again.
            Assert.Equal(new[] { "WS", "ZA1", "ZN", "ZE1", "VS" }, scale.ReceivedCommands);
            // The failed first attempt is kept as RetriedCommunication of the entry that finally
            // succeeded, and that last entry carries no error.
            var retried = scp.ScpCommunicationLog.Last(l => l.Command.StartsWith("{VS"));
            Assert.NotNull(retried.RetriedCommunication);
            Assert.Null(retried.Error);
        }

        [Fact]
        public async Task LostRepliesTimeOutAndAreRetriedAfterResynchronising()
        {
            var (scale, link, scp) = Connect();

            scale.DropNextReplies = 1;
            // With retrying off, one dropped reply is reported as a timeout after 0.3 seconds.
            await Assert.ThrowsAsync<TimeoutException>(() => scp.GetStringResponseAsync("ZN", false, 0.3));

            scale.DropNextReplies = 1;
            scale.ReceivedCommands.Clear();
            Assert.Equal("XR-4711", await scp.GetStringResponseAsync("VS", true, 0.3));
            // The retry is preceded by the synchronisation sequence.
            Assert.Equal(new[] { "VS", "ZA1", "ZN", "ZE1", "VS" }, scale.ReceivedCommands);
            // The inner attempt records the name of the exception class that ended it.
            Assert.Equal("TimeoutException", scp.ScpCommunicationLog.Last(l => l.Command.StartsWith("{VS")).RetriedCommunication.Error.ExceptionClass);
        }

        [Fact]
        public async Task DevicesWithoutResponseCrcAreDetectedAndUnderstood()
        {
            var (scale, link, scp) = Connect();
            // A scale that sends CRCs makes the check report false.
            Assert.False(await scp.CheckForBrokenCrcInResponsesAsync("ZN", "3000"));

            scale.SendsCrc = false;
            Assert.True(await scp.CheckForBrokenCrcInResponsesAsync("ZN", "3000"));
            scp.BrokenCrcInResponses = true;
            // With BrokenCrcInResponses set, replies without a CRC are accepted.
            Assert.Equal("XR-4711", await scp.GetStringResponseAsync("VS"));
        }
    }
}
