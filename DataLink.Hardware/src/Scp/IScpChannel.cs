using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Interfaces;

namespace DataLink.Hardware.Scp
{
    /// <summary>
    /// Kind of reply expected for a command, as paired in SynchronisationSequence.
    /// </summary>
    public enum ScpResponseType
    {
        Ack,
        NonAck
    }

    /// <summary>
    /// Command channel for the scale protocol. Every call takes an optional timeout, which defaults
    /// to 3.0 except in the broken-CRC check, where it is 1.0.
    /// </summary>
    public interface IScpChannel
    {
        #region Communication Functions

        void Close();

        /// <summary>
        /// Writes a command to the channel and waits for an acknowledgement response.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="responseRequired">Whether the command is retried.</param>
        /// <param name="timeoutInS">The timeout.</param>
        Task GetAcknowledgementResponseAsync(string command, bool responseRequired = false, double timeoutInS = 3.0);

        /// <summary>
        /// Same defaults as GetAcknowledgementResponseAsync: no retry and a timeout of 3.0.
        /// </summary>
        Task<string> GetStringResponseAsync(string command, bool responseRequired = false, double timeoutInS = 3.0);

        Task<string> GetGenericResponseAsync(string command, bool shouldRetry = false, double timeout = 3.0);

        /// <summary>
        /// Writes one message but reads multiple responses at once.
        /// This means that the calling application can process a
        /// different response by issuing a separate 'write' to receive
        /// the responses to that.
        /// It sends one item to the scale, and, assuming no error or scp waterfall
        /// action required from our ScpChannel class, wait until we receive the correct
        /// number of responses, then append to our list and return that.
        /// </summary>
        Task<List<string>> GetMultipleCommandResponseAsync(int multiple, string command, double timeout = 3.0);

        /// <summary>
        /// Overload that takes a list of commands instead of one command repeated a number of
        /// times.
        /// </summary>
        Task<IEnumerable<string>> GetMultipleCommandResponseAsync(IEnumerable<string> commands, double timeout = 3.0);

        /// <summary>
        /// Returns <c>true</c> for scale devices with a bug that cause them
        /// to respond in a way that breaks SCP command-response pipelining.
        /// </summary>
        bool IsScpCommandResponsePipeliningBrokenOnDevice { get; set; }

        /// <summary>
        /// Same commands-in, responses-out shape as the overload above, with fallback and retry
        /// added as its name states.
        /// </summary>
        Task<IEnumerable<string>> GetMultipleCommandResponseWithFallbackAndRetryAsync(IEnumerable<string> commands, double timeout = 3.0);

        List<CommunicationLogEntry> ScpCommunicationLog { get; }

        string LogString { get; }

        /// <summary>
        /// Pairs of a command and the reply kind it should produce. The property is settable, so
        /// the sequence can be replaced for each device.
        /// </summary>
        List<(string Request, ScpResponseType responseType)> SynchronisationSequence { get; set; }

        /// <summary>
        /// Synchronises the bytestream by reading through buffered packets until we
        /// reach an SOH packet.
        /// </summary>
        Task Synchronise();

        /// <summary>
        /// Responses from the scale with broken CRC values will mean the connection
        /// cannot be opened. Scan through responses to find out whether we can set
        /// the 'broken-CRC-response' flag, before closing and reopening the connection.
        /// </summary>
        Task<bool> CheckForBrokenCrcInResponsesAsync(string command, string response, double timeout = 1.0);

        /// <summary>
        /// Returns <code>true</code> if there are responses seen with broken CRC
        /// values. Since this is a device-level behaviour, we can set this flag to
        /// disallow any future responses or requests.
        /// </summary>
        bool BrokenCrcInResponses { get; set; }

        #endregion
    }
}
