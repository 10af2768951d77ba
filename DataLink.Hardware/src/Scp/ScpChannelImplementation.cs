/*
 * Implements the SCP request/response protocol over a hardware channel. Bytes arriving through the
 * channel's BytesReceived event are queued under a lock, and each one cancels a shared
 * CancellationTokenSource so that a waiting GetCharAsync wakes early. The send methods pull
 * characters from that queue until they have a complete ack ("^"), error ("(..)") or content
 * ("[...]") response. Commands are wrapped in braces with a CRC16 suffix unless
 * BrokenCrcInResponses is set, and CheckScpResponse validates the replies. The retry path logs
 * every attempt to ScpCommunicationLog, links each retry to the failed entry and, when a
 * synchronisation sequence is set, resynchronises before retrying; batch methods either pipeline
 * commands in one write or send them one by one.
 */
using DataLink.Hardware.Scales.DataModel;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Linq;
using DataLink.Hardware.Scales.DataModel.Exceptions;
using System.IO;
using DataLink.Hardware.SCP;
using DataLink.Hardware.Scales;
using Xamarin.Essentials;
using DraviNex.Abstractions.HardwareDrivers;
using System.Threading;

namespace DataLink.Hardware.Scp
{
	public class ScpChannelImplementation : IScpChannel
	{
		/// <summary>
		/// Entries are only appended within this class: one per attempt, batch or internal event.
		/// LogString joins them.
		/// </summary>
		public List<CommunicationLogEntry> ScpCommunicationLog { get; } = new List<CommunicationLogEntry>();
		/// <summary>
		/// Close sets this to null, so no send or receive may happen after Close.
		/// </summary>
		private IHardwareChannel channel;

		/// <summary>
		/// Bytes from the event handler wait here to be read one at a time by GetCharAsync; both
		/// sides touch it only under lockObj.
		/// </summary>
		private Queue<byte> receiveBuffer = new Queue<byte>();
		private object lockObj = new object();

		/// <summary>
		/// Cancelled whenever a byte is queued, which ends a pending Task.Delay in GetCharAsync
		/// early; a cancelled source cannot be reset, so GetCharAsync replaces it.
		/// </summary>
		private CancellationTokenSource tokenSource = new CancellationTokenSource();

		/// <summary>
		/// Used when shouldRetry is true, giving at most three attempts in all.
		/// </summary>
		private const int extraRetries = 2;

		/// <summary>
		/// Parser states for the pipelined GetMultipleCommandResponseAsync: between responses,
		/// inside "(...)", or inside "[...]".
		/// </summary>
		private enum MultipleCommandStateMachineState
		{
			Outside, InsideError, InsideStringResponse
		}

		/// <summary>
		/// Exactly four characters, two of them between parentheses.
		/// </summary>
		private static bool IsErrorResponse(string response)
		{
			return response.Length == 4 && response[0] == '(' && response[3] == ')';
		}

		private static bool IsAckResponse(string response)
		{
			return response == "^";
		}

		/// <summary>
		/// Needs only "[" first and "]" last, so "[]" passes; the CRC tail is checked elsewhere.
		/// </summary>
		private static bool IsContentResponse(string response)
		{
			if (response.Length < 2) return false;
			return response[0] == '[' && response.Substring(response.Length - 1) == "]";
		}

		/// <summary>
		/// Initializes a new implementation of SCP protocol using a channel.
		/// </summary>
		/// <param name="channel">Communication channel to be used.</param>
		public ScpChannelImplementation(IHardwareChannel channel) 
			: this(channel, new List<(string Request, ScpResponseType responseType)>{ ("ZA1", ScpResponseType.Ack), ("ZN", ScpResponseType.NonAck), ("ZE1", ScpResponseType.Ack)})
		{
		}

		/// <summary>
		/// A null synchronisation sequence turns off resynchronising before retries. Subscribing
		/// here means bytes are queued even before the first send, which is why the send paths
		/// clear the buffer first.
		/// </summary>
		public ScpChannelImplementation(IHardwareChannel channel, 
			List<(string Request, ScpResponseType responseType)> synchronisationSequence)
		{
			this.channel = channel;
			this.channel.BytesReceived += Channel_BytesReceived;
			SynchronisationSequence = synchronisationSequence;
			AddLogEntry("INT:Channel created");
		}

		/// <summary>
		/// The null check makes repeated calls harmless; the finalizer also calls this.
		/// </summary>
		public void Close()
		{
			if (channel != null)
			{
				channel.BytesReceived -= Channel_BytesReceived;
				channel = null;
			}
		}

		~ScpChannelImplementation()
		{
			Close();
		}

		/// <summary>
		/// An empty buffer is ignored. Every byte is enqueued and cancels the token, so a waiting
		/// reader wakes as soon as data arrives.
		/// </summary>
		private void Channel_BytesReceived(object sender, ReceivedEventArgs e)
		{
			var str = Encoding.GetEncoding("ISO-8859-1").GetString(e.Buffer, 0, e.Buffer.Length);
			if (e.Buffer.Length == 0) return;
			foreach (var b in e.Buffer)
			{
				lock (lockObj)
				{
					receiveBuffer.Enqueue(b);
					tokenSource.Cancel();
				}
			}
		}

		/// <summary>
		/// Non-blocking: when the queue is empty it returns false with b set to 0.
		/// </summary>
		private bool TryDeQueue(out byte b)
		{
			lock (lockObj)
			{
				if (receiveBuffer.Count() > 0)
				{
					b = receiveBuffer.Dequeue();
					return true;
				}
			}
			b = 0;
			return false;
		}

		/// <summary>
		/// Waits for a character on a channel. E.g. for SCP response.
		/// </summary>
		/// <returns>The character received.</returns>
		/// <param name="timeout">Timeout in seconds.</param>
		public async Task<char> GetCharAsync(double timeout)
		{
			// The deadline counts from entry. For example, timeout 0.5 with 200 ms already elapsed
			// leaves 300 ms to wait.
			var startTime = DateTime.UtcNow;

			while (true)
			{
				var remainingMilliseconds = (int)(timeout * 1000 - DateTime.UtcNow.Subtract(startTime).TotalMilliseconds);
				// Checked before dequeuing, so a disconnect throws even when bytes are still
				// queued.
				if (!channel.Device.IsConnected) throw new InvalidOperationException("The device has disconnected");
				if (remainingMilliseconds < 0) { break; }
				if (TryDeQueue(out var b))
				{
					// Latin-1 maps each byte 0–255 to the char with the same code, so every byte
					// yields exactly one character.
					return Encoding.GetEncoding("ISO-8859-1").GetString(new byte[] { b }, 0, 1)[0];
				}
				// A cancelled source is swapped for a fresh one before waiting; without this the
				// delay would end at once and the loop would spin.
				lock (lockObj)
				{
					if (tokenSource.IsCancellationRequested)
					{
						tokenSource.Dispose();
						tokenSource = new CancellationTokenSource();
					}
					// A byte queued since the check above would not cancel the new source.
					if (receiveBuffer.Count > 0) continue;
				}
				// ContinueWith swallows the cancellation, so a wake-up just loops back to dequeue.
				// A full delay instead makes the remaining time negative, which leads to
				// TimeoutException.
				await Task.Delay(remainingMilliseconds, tokenSource.Token).ContinueWith(task => { });
			}
			throw new TimeoutException();
		}

		/// <summary>
		/// Sends an SCP command and blocks waiting for a response to return. Throws TimeoutException if no response arrives in time.
		/// </summary>
		/// <returns>SCP response.</returns>
		/// <param name="command">SCP command.</param>
		/// <param name="timeout">Timeout in seconds.</param>
		public async Task<string> SendCommandAndGetResponseAsync(string command, double timeout = 3.0, bool skipCrcCheck = false)
		{
			var result = new StringBuilder();

			// Sent as is, so the caller must already have framed it. The buffer is not cleared
			// here, and any queued leftovers count toward the response.
			await channel.SendBytesAsync(Encoding.GetEncoding("ISO-8859-1").GetBytes(command));

			var startTime = DateTime.UtcNow;

			// A placeholder that matches no framing rule until the first real character arrives.
			char startCharacter = 'a';
			while (true)
			{
				// Each GetCharAsync call gets only what is left of the overall timeout.
				var remainingSeconds = timeout - DateTime.UtcNow.Subtract(startTime).TotalSeconds;
				if (remainingSeconds < 0)
				{
					break;
				}
				var ch = await GetCharAsync(remainingSeconds);
				// Leading CR/LF is skipped so that a line ending left over from an earlier reply
				// does not become the start character.
				if (result.Length == 0 && (ch == '\r' || ch == '\n')) continue;
				result.Append(ch);
				if (result.Length == 1) startCharacter = ch;
				// A response ends at the closer that matches its first character. For content, a
				// "]" ends it only with a CRC tail such as "[12`AB3F]" or when CRC is skipped, so
				// a "]" inside the data does not end it. Any other start character never
				// completes, which leads to TimeoutException.
				if (ch == '^' && startCharacter == '^' ||
				    ch == ')' && startCharacter == '(' ||
				    ch == ']' && startCharacter == '[' && (skipCrcCheck || BrokenCrcInResponses || EndsWithCrcResponsePattern(result.ToString())))
				{
					return result.ToString();
				}
			}
			throw new TimeoutException();
		}

		/// <summary>
		/// Sends the same command several times in one write, then splits the replies at each ")"
		/// or "]". Each reply is validated, so an error response throws ScaleException.
		/// </summary>
		public async Task<List<string>> SendMultipleScpCommandsAndGetResponseAsync(int multiple, string command, double timeout = 3.0)
		{
			var result = new List<string>();

			var response = new StringBuilder();

			var multipleCommand = new StringBuilder();
			ClearReceiveBuffer();

			// create a command sequence without individual responses so we can extract only the ones we want
			var formatted = FormatScpCommandWithCrc16(command, BrokenCrcInResponses);
			for (int i = 0; i < multiple; i++)
			{
				multipleCommand.Append(formatted);
			}

			await channel.SendBytesAsync(Encoding.GetEncoding("ISO-8859-1").GetBytes(multipleCommand.ToString()));

			var startTime = DateTime.UtcNow;

			while (true)
			{
				var remainingSeconds = timeout - DateTime.UtcNow.Subtract(startTime).TotalSeconds;
				if (remainingSeconds < 0)
				{
					break;
				}
				var ch = await GetCharAsync(remainingSeconds);
				response.Append(ch);
				if (ch == ')' || ch == ']')
				{
					CheckScpResponse(command, response.ToString());
					result.Add(response.ToString());
					response.Clear();
					// Returns as soon as the count is reached; any later bytes stay queued.
					if (result.Count() == multiple) return result;
				}
			}
			throw new TimeoutException();
		}

		public void ClearReceiveBuffer()
		{
			// Drops unread bytes so that leftovers from earlier replies are not read as the next
			// response.
			lock (lockObj) { receiveBuffer.Clear(); }
		}

		/// <summary>
		/// Formats SCP command by adding {} and CRC16
		/// </summary>
		/// <returns>The SCP command with CRC16.</returns>
		/// <param name="command">Command.</param>
		/// <param name="brokenCrcInDevice">If set to <c>true</c> broken crc in device.</param>
		public static string FormatScpCommandWithCrc16(string command, bool brokenCrcInDevice = false) {
			// Covers the braces and backtick used for framing and the CRC separator, plus
			// backslash, tilde and square brackets.
			var disallowedCharacters = "{}\\`~[]";
			if(command.ToCharArray().Any(c => disallowedCharacters.Contains(c.ToString()))) 
			{
				throw new InvalidDataException($"The SCP command '{command}' contains a disallowed character");
			}
			// With broken CRC the command is only wrapped, so "ABC" becomes "{ABC}".
			if (brokenCrcInDevice) return "{" + command + "}";
			var core = "{" + command;
			// The CRC covers the opening brace and the body, but not the backtick. It is written
			// as four uppercase hex digits before the closing brace.
			var checksum = CRC16.Generate(core);
			var str = new StringBuilder();
			str.Append(core + "`");
			str.AppendFormat("{0:X4}", checksum);
			str.Append("}");
			return str.ToString();
		}

		/// <summary>
		/// Formats SCP response by adding [] and CRC16
		/// </summary>
		/// <returns>The SCP response with CRC16.</returns>
		/// <param name="response">Response.</param>
		public static string FormatScpResponseWithCrc16(string response)
		{
			// Same shape as command framing but with square brackets; CheckScpResponseChecksum
			// rebuilds this exact form to compare.
			var core = "[" + response;
			var checksum = CRC16.Generate(core);
			var str = new StringBuilder();
			str.Append(core + "`");
			str.AppendFormat("{0:X4}", checksum);
			str.Append("]");
			return str.ToString();
		}

		/// <summary>
		/// Checks whether response has correct format and has proper CRC16 error detection
		/// </summary>
		/// <param name="command">SCP command bytearray</param>
		/// <param name="response">SCP response to be checked</param>
		public void CheckScpResponse(string command, string response)
		{
			// Order matters: an ack passes, an error throws ScaleException with the raw text, and
			// content needs a CRC tail and then a matching checksum. Anything else throws
			// InvalidDataException.
			if (IsAckResponse(response)) return;
			if (IsErrorResponse(response)) throw new ScaleException(response);
			if (IsContentResponse(response))
			{
				if (BrokenCrcInResponses) return;
				if (!EndsWithCrcResponsePattern(response)) throw new InvalidDataException($"No CRC16 from command '{command}', the response was '{response}'");
				if (!CheckScpResponseChecksum(response)) throw new InvalidDataException($"Wrong CRC16 from command '{command}', the response was: '{response}'");
			}
			else
				throw new InvalidDataException($"Response: '{response}' was not recognised while sending command: '{command}'");
		}

		private bool CheckScpResponseChecksum(string response)
		{
			if (BrokenCrcInResponses) return true;
			// Drops the six-character tail (backtick, four hex digits, "]"), so "[500`XXXX]" gives
			// the core "[500". Because the comparison is on the rebuilt text, lowercase hex from
			// the device fails.
			var core = response.Substring(0, response.Length - 6);
			var checksum = CRC16.Generate(core);
			var str = new StringBuilder();
			str.Append(core + "`");
			str.AppendFormat("{0:X4}", checksum);
			str.Append("]");
			if (str.ToString() != response)
			{
				Console.WriteLine(str.ToString() + " != " + response);
			}
			return str.ToString() == response;

		}

		/// <summary>
		/// Sends an SCP command with retrying up to 'retries' times
		/// </summary>
		/// <param name="command">SCP command string</param>
		/// <param name="verification">Verification function that should throw any exception if communication was unsuccessful</param>
		/// <param name="retries">Number of retries before giving up</param>
		/// <returns>Verified SCP response string</returns>
		public async Task<(string result, CommunicationLogEntry logEntry)> SendScpCommandAndGetResponseWithRetryAsync(string command, Action<string> verification, CommunicationLogEntry retryOf = null, double timeout = 3.0, int retries = 3)
		{
			// An error response with this code is the only ScaleException that is retried.
			string checksumError = "FF";
			string result = "";


			string formatted = FormatScpCommandWithCrc16(command, BrokenCrcInResponses);
			// retryOf is set only on the recursive calls below, so synchronisation runs before
			// each retry and never before the first attempt.
			if (retryOf != null && SynchronisationSequence != null) // lost comms to decide to do this
			{
				await Synchronise();
			}
			
			ClearReceiveBuffer();
			// Duration is measured from this entry's timestamp, so it includes the send.
			var logEntry = AddLogEntry(command);
			try
			{
				logEntry.Command = formatted;
				logEntry.RetriedCommunication = retryOf;
				result = await SendCommandAndGetResponseAsync(formatted, timeout);
			}
			catch (TimeoutException e)
			{
				// Each failed attempt keeps its own entry, and the retry's entry links back
				// through RetriedCommunication. Retries count down while the device is connected;
				// retries = 2 allows three attempts.
				logEntry.Error = new ExceptionWrapper(e);
				logEntry.Duration = DateTime.UtcNow.Subtract(logEntry.TimeStamp).TotalSeconds;
				if (retries > 0 && channel.Device.IsConnected)
					return await SendScpCommandAndGetResponseWithRetryAsync(command, verification, logEntry, timeout, retries - 1);

				// A timeout is rethrown as is, while other send failures, such as a disconnect
				// reported by GetCharAsync, are wrapped in IOException.
				throw e;
			}
			catch (Exception e)
			{
				logEntry.Error = new ExceptionWrapper(e);
				logEntry.Duration = DateTime.UtcNow.Subtract(logEntry.TimeStamp).TotalSeconds;
				if (retries > 0 && channel.Device.IsConnected)
					return await SendScpCommandAndGetResponseWithRetryAsync(command, verification, logEntry, timeout, retries - 1);

				
				throw new IOException("Driver communication error", e);
			}
			try
			{
				logEntry.Response = result;
				logEntry.Duration = DateTime.UtcNow.Subtract(logEntry.TimeStamp).TotalSeconds;
				// Format and CRC are checked before the caller's verification, so verification
				// only ever sees acks and well-formed content.
				CheckScpResponse(command, result);
				verification(result);
			}
			catch (ScaleException e)
			{
				logEntry.Error = new ExceptionWrapper(e);
				if (e.Code == checksumError && retries > 0 && channel.Device.IsConnected)
					return await SendScpCommandAndGetResponseWithRetryAsync(command, verification, logEntry, timeout, retries - 1);
				
				throw (e); 
			}
			catch (Exception e)
			{
				logEntry.Error = new ExceptionWrapper(e);
				// Verification and CRC failures are retried whenever retries remain, unlike error
				// responses.
				if (retries > 0 && channel.Device.IsConnected)
					return await SendScpCommandAndGetResponseWithRetryAsync(command, verification, logEntry, timeout, retries - 1);
				throw e;
			}


			// Returns the raw framed response together with the entry of the attempt that
			// succeeded.
			return (result, logEntry);
		}

		public CommunicationLogEntry AddLogEntry(string command)
		{
			var logEntry = new CommunicationLogEntry
			{
				TimeStamp = DateTime.UtcNow,
				Command = command
			};
			ScpCommunicationLog.Add(logEntry);
			return logEntry;
		}

		public async Task GetAcknowledgementResponseAsync(string command, bool shouldRetry = false, double timeout = 3.0)
		{
			// With shouldRetry false only one attempt is made.
			var (result, logEntry) = await SendScpCommandAndGetResponseWithRetryAsync(command, (res => 
			{ 
				if (!IsAckResponse(res)) throw new InvalidDataException($"Instead of '^' we have received: '{res}'");
			}), timeout: timeout, retries: shouldRetry ? extraRetries : 0);

		}

		public async Task<string> GetStringResponseAsync(string command, bool shouldRetry = false, double timeout = 3.0)
		{
			var (result, logEntry) = await SendScpCommandAndGetResponseWithRetryAsync(command, (res =>
			{
				if (!IsContentResponse(res)) throw new InvalidDataException($"Instead of '[...`....]' we have received: '{res}'");
			}), timeout: timeout, retries: shouldRetry ? extraRetries : 0);

			return ExtractInnerResponse(result);
		}

		public string ExtractInnerResponse(string result)
		{
			// Without CRC only the brackets go, so "[500]" gives "500". With CRC the opening
			// bracket and the six-character tail go, so "[500`XXXX]" (length 10) gives
			// Substring(1, 3) = "500".
			if (BrokenCrcInResponses)
			{
				return result.Substring(1, result.Length - 2);
			} 
			return result.Substring(1, result.Length - 7);

		}

		/// <summary>
		/// If supporting command response pipelining use that, otherwise use broken one-by-one approach. 
		/// </summary>
		public async Task<List<string>> GetMultipleCommandResponseAsync(int multiple, string command, double timeout = 3.0)
		{
			// Each copy is sent as its own command with retries, in order.
			if (IsScpCommandResponsePipeliningBrokenOnDevice)
			{
				var commands = Enumerable.Repeat(command, multiple).ToList();
				return (await GetMultipleCommandResponseOneByOneAsync(commands, timeout)).ToList();
			}
			AddLogEntry(command);
			var result = await SendMultipleScpCommandsAndGetResponseAsync(multiple, command, timeout);
			// The loop above returns only once the count equals multiple, so this check holds by
			// construction.
			if (result.Count != multiple) 
				throw new InvalidDataException($"Instead of {multiple} responses we have received: '" + string.Join(":", result) + "'");
			if (result.Any(r => !IsContentResponse(r))) 
				throw new InvalidDataException($"Invalid response, we have received: '" + string.Join(":", result) + "'");
			return result.Select(r => ExtractInnerResponse(r)).ToList();
		}

		public static bool EndsWithCrcResponsePattern(string s)
		{
			var len = s.Length;
			// Length over six makes sure something comes before the tail; "[`1A2B]" passes.
			// IsLetterOrDigit accepts any letter, not just hex.
			return len > 6 && s[len - 6] == '`' &&
			       char.IsLetterOrDigit(s[len - 5]) &&
			       char.IsLetterOrDigit(s[len - 4]) &&
			       char.IsLetterOrDigit(s[len - 3]) &&
			       char.IsLetterOrDigit(s[len - 2]) &&
			       s[len - 1] == ']';
		}

		/// <summary>
		/// N.B. does not support bizarre responses like
		/// ^(VAL)^[500]^[100]
		///
		/// ^(VAL)^[500`3A91]^[100
		/// </summary>
		public async Task<IEnumerable<string>> GetMultipleCommandResponseAsync(IEnumerable<string> commands, double timeout = 10.0)
		{
			if (IsScpCommandResponsePipeliningBrokenOnDevice)
			{
				// The default three-second per-command timeout applies here, not the batch
				// timeout.
				return  (await GetMultipleCommandResponseOneByOneAsync(commands)).ToList();
			}
			
			ClearReceiveBuffer();

			// commands must not be empty, because Aggregate throws on an empty sequence. It is
			// enumerated several times later, so its contents must stay the same.
			var multipleCommand = commands.Select(c => FormatScpCommandWithCrc16(c, BrokenCrcInResponses))
				.Aggregate((l, r) => l + r);
			var startTime = DateTime.UtcNow;
			var logEntry = AddLogEntry(multipleCommand);

			// create one command sequence and we'll extract the individual responses:

			
			var responses = new List<string>();

			var currentResponse = new StringBuilder(); // response can be error response, ack response, or string response
			var state = MultipleCommandStateMachineState.Outside;

			try
			{
				await channel.SendBytesAsync(Encoding.GetEncoding("ISO-8859-1").GetBytes(multipleCommand.ToString()));

				var remainingSeconds = timeout;
				// Stops once there is one response per command or the time is spent; GetCharAsync
				// can also throw TimeoutException while waiting.
				while (responses.Count < commands.Count() && remainingSeconds > 0)
				{
					var ch = await GetCharAsync(remainingSeconds);
					currentResponse.Append(ch);

					// every time we see an appropriate response, we store the result and clear the response buffer
					switch (state)
					{
						case MultipleCommandStateMachineState.Outside:
							// "^" is complete by itself. Other characters seen outside a response
							// stay in currentResponse and become the start of the next one.
							if (ch == '^')
							{
								state = MultipleCommandStateMachineState.Outside;
								responses.Add(currentResponse.ToString());
								currentResponse.Clear();
							}

							if (ch == '(')
								state = MultipleCommandStateMachineState.InsideError;

							if (ch == '[')
								state = MultipleCommandStateMachineState.InsideStringResponse;

							break;

						case MultipleCommandStateMachineState.InsideError:
							if (ch == ')')
							{
								state = MultipleCommandStateMachineState.Outside;
								responses.Add(currentResponse.ToString());
								currentResponse.Clear();
							}

							break;

						case MultipleCommandStateMachineState.InsideStringResponse:
							// Without the CRC flag, content ends only when the tail matches the
							// CRC pattern, so a "]" inside the data does not split it.
							if ((BrokenCrcInResponses && ch == ']') 
							    || EndsWithCrcResponsePattern(currentResponse.ToString()))
							{
								state = MultipleCommandStateMachineState.Outside;
								responses.Add(currentResponse.ToString());
								currentResponse.Clear();
							}

							break;
					}

					remainingSeconds = timeout - DateTime.UtcNow.Subtract(startTime).TotalSeconds;
				}

				logEntry.Response = responses.Aggregate((l, r) => l + r);

				if (responses.Count != commands.Count())
				{
					throw new TimeoutException();
				}


				// now we have the responses, check them (throws ScaleException if it's an error response, or IO Exception if CRC err)
				foreach (var cr in commands.Zip(responses, (c, r) => (Command: c, Response: r)))
				{
					CheckScpResponse(cr.Command, cr.Response);
				}

				logEntry.Duration = DateTime.UtcNow.Subtract(startTime).TotalSeconds;

				// Acks are returned as "^" and content is unwrapped; error responses never get
				// this far.
				return responses.Select(r => IsAckResponse(r) ? r : ExtractInnerResponse(r));
			}
			catch (Exception e)
			{
				// Logged and rethrown with no retry;
				// GetMultipleCommandResponseWithFallbackAndRetryAsync provides the fallback.
				logEntry.Error = new ExceptionWrapper(e);
				logEntry.Duration = DateTime.UtcNow.Subtract(startTime).TotalSeconds;
				throw e;
			}
		}

		/// <summary>
		/// When set, every batch method sends commands one at a time.
		/// </summary>
		public bool IsScpCommandResponsePipeliningBrokenOnDevice { get; set; }

		/// <summary>
		/// Sequential, with extra retries for each command; the first command that still fails
		/// stops the batch.
		/// </summary>
		private async Task<IEnumerable<string>> GetMultipleCommandResponseOneByOneAsync(IEnumerable<string> commands, double timeout = 3.0)
		{
			var responses = new List<string>();
			foreach (var command in commands)
			{
				responses.Add(await GetGenericResponseAsync(command, shouldRetry: true, timeout: timeout));
			}	
			return responses;
		}

		public async Task<IEnumerable<string>> GetMultipleCommandResponseWithFallbackAndRetryAsync(IEnumerable<string> commands, double timeout = 10.0)
		{
			if (IsScpCommandResponsePipeliningBrokenOnDevice)
			{
				return await GetMultipleCommandResponseOneByOneAsync(commands, timeout: 3);
			}

			try
			{
				return await GetMultipleCommandResponseAsync(commands, timeout);

			}
			catch
			{
				// Any failure of the pipelined attempt, including an error response, resends the
				// whole batch one by one, including commands the device may already have run.
				return await GetMultipleCommandResponseOneByOneAsync(commands, timeout: 3);
			}
		}

		public async Task<string> GetGenericResponseAsync(string command, bool shouldRetry = false, double timeout = 3.0)
		{
			var (result, logEntry) = await SendScpCommandAndGetResponseWithRetryAsync(command, (res =>
			{
				if (res.StartsWith("(", StringComparison.CurrentCulture)) throw (new ScaleException(res));
				if (!IsAckResponse(res) && !IsContentResponse(res)) throw (new InvalidDataException($"Received an unknown result: {res}"));
			}), timeout: timeout, retries: shouldRetry ? extraRetries : 0);

			// Content is unwrapped, and an ack is returned as "^".
			if (result.StartsWith("[", StringComparison.CurrentCulture))
			{
				return ExtractInnerResponse(result);
			} 
			return result;
		}

		/// <summary>
		/// The constructor always adds an entry, so Aggregate has data unless callers clear the
		/// public list.
		/// </summary>
		public string LogString => ScpCommunicationLog.Select(l => l.ToString()).Aggregate((l, r) => l + "\n" + r);

		public async Task Synchronise(int retries)
		{
			AddLogEntry($"INT:--- Synchronising (retries possible:{retries}) ---");
			try
			{
				// On any failure the wait is three seconds, then the whole sequence restarts from
				// its first request, up to retries more times.
				foreach (var (request, requestedResponseType) in SynchronisationSequence)
				{
					var (response, log) =
						await SendScpCommandAndGetResponseWithRetryAsync(request, s => { }, timeout: 3, retries: 0);
					if (response == "^" && requestedResponseType == ScpResponseType.NonAck)
						throw new InvalidDataException("SCP synchronisation failed - response type mismatch");
					if (response != "^" && requestedResponseType == ScpResponseType.Ack)
						throw new InvalidDataException("SCP synchronisation failed - response type mismatch");
				}
			}
			catch (Exception e)
			{
				if (retries > 0)
				{
					await Task.Delay(3000);
					await Synchronise(retries - 1);
				}
				else throw e;
			}
			AddLogEntry($"INT:--- End Synchronising (retries possible:{retries}) ---");
		}

		public async Task Synchronise()
		{
			// Two extra passes allow up to three runs of the sequence.
			await Synchronise(2);
		}

		public List<(string Request, ScpResponseType responseType)> SynchronisationSequence { get; set; } 

		public async Task<bool> CheckForBrokenCrcInResponsesAsync(string command, string response, double timeout = 1.0)
		{
			var formatted = FormatScpCommandWithCrc16(command);
			ClearReceiveBuffer();
			// CRC checking is skipped, so the first "]" ends the reply; the result is true only
			// when the reply is exactly the expected text in brackets with no CRC tail.
			var result = await SendCommandAndGetResponseAsync(formatted, timeout, true);
			if (result == "[" + response + "]")
			{
				return true;
			} 
			return false; 
		}

		/// <summary>
		/// When true, commands are framed without a CRC, content replies end at the first "]",
		/// checksums are not validated, and only the brackets are stripped.
		/// </summary>
		public bool BrokenCrcInResponses { get; set; }
		
	}
}
