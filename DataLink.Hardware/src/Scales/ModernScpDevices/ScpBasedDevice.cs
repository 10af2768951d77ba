/*
 * Drives a scale over a command/response protocol: setting Channel wraps the hardware channel in
 * an IScpChannel, and every query here goes through that wrapper, so Channel must be set first.
 * Record download sends the multi-record or single-record command, splits the reply on semicolons
 * and retries with repositioning. Custom field option lists read from the device are later used to
 * turn numeric custom-column values in downloaded rows into text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLink.Hardware.Scales.DataModel;
using System.Threading.Tasks;
using DataLink.Hardware.Scales.DataModel.Exceptions;
using DataLink.Hardware.Scp;
using DataLink.Hardware.Scales.Utilities;
using DraviNex.Abstractions.HardwareDrivers;

namespace DataLink.Hardware.Scales.ModernScpDevices
{
    public abstract class ScpBasedDevice : AbstractScale
    {
        /// <summary>
        /// Protected and writable, so a derived device can send a different multi-record command;
        /// plain "FN" is used when multi-record download is off.
        /// </summary>
        protected string fnCommand = "FN5";

        protected IHardwareChannel channel;
        protected IScpChannel scpChannel;

        protected List<SessionMeta> metas;
        protected List<CustomFieldDefinition> CustomFieldsDefinitions { get; set; }

        /// <summary>
        /// CanUseMultiRecordDownload reports whether the successful call used fnCommand, so a
        /// caller can pass it back and skip a command that already failed.
        /// </summary>
        public class DownloadRecordsResult
        {
            public List<string> Rows { get; set; }
            public Boolean CanUseMultiRecordDownload { get; set; }
        }

        public override IHardwareChannel Channel
        {
            get => channel;
            // A non-null value is stored and wrapped in a new ScpChannelImplementation; null
            // closes the current wrapper and clears both fields.
            set { 
                if (value == null) {
                    scpChannel.Close();
                    scpChannel = null;
                    channel = null;
                }
                else {
                    scpChannel = new ScpChannelImplementation(channel = value);
                }
            }
        }

        public IScpChannel ScpChannel => scpChannel;

        public override List<CommunicationLogEntry> DeviceLogs => ScpChannel.ScpCommunicationLog;

        /// <summary>
        /// Each failure calls this method again with retries - 1 and sendFromIndex true, so every
        /// retry first resends "FR" with fromIndex. With defaults, a ScaleException with code "10"
        /// turns the flag off, the retry sends "FR" then "FN", and after four failed attempts the
        /// last exception is thrown.
        /// </summary>
        public async Task<DownloadRecordsResult> DownloadRecordsAsync(int fromIndex, Boolean useMultiRecordDownload = true, int retries = 3, Boolean sendFromIndex = false)
        {
            try
            {
                if (sendFromIndex)
                {
                    await scpChannel.GetAcknowledgementResponseAsync($"FR{fromIndex}", true, 3);
                }
                try
                {
                    var result = new DownloadRecordsResult();
                    var response = await scpChannel.GetStringResponseAsync(useMultiRecordDownload ? fnCommand : "FN", false, 3);

                    result.CanUseMultiRecordDownload = useMultiRecordDownload;
                    // An empty reply still gives one empty row, because Split returns at least one
                    // element.
                    result.Rows = response.Split(';').ToList();

                    return result;
                }
                catch (ScaleException e)
                {
                    // The parameter itself is changed before rethrowing, so the outer catch passes
                    // the lowered flag into the retry; a timeout below does the same.
                    if (e.Code == "10" & useMultiRecordDownload)
                    {
                        // multi-record download is not supported, fall back to "FN" on retry
                        useMultiRecordDownload = false;
                    }
                    throw e;
                }
                catch (TimeoutException e)
                {
                    if (useMultiRecordDownload)
                    {
                        useMultiRecordDownload = false;
                    }
                    throw e;
                }

            }
            catch (Exception ex)
            {
                if (retries > 0)
                    return await DownloadRecordsAsync(fromIndex, useMultiRecordDownload, retries - 1, true);
                throw ex;
            }
        }

        /// <summary>
        /// "SOCU" gives the field count, then "SOCU0" to "SOCU{n-1}" are sent in one batch and each
        /// reply is read as "name,optionCount". Option 0 is always empty and options 1 to count-1
        /// come from "SOCU{i},{j}", so a list index equals the stored numeric value. Example: reply
        /// "Breed,3" sends "SOCU{i},1" and "SOCU{i},2", giving ["", first, second].
        /// </summary>
        protected async Task<List<CustomFieldDefinition>> LoadCustomFieldDefinitionsAsync(List<Header> headers)
        {
            var customFieldsDefinitions = new List<CustomFieldDefinition>();

            var nCustomFields = Convert.ToInt32(await scpChannel.GetStringResponseAsync("SOCU", true, 3));
            var scpCommands = Enumerable.Range(0, nCustomFields).Select(i => $"SOCU{i}").ToList();
            var scpResponses = (await scpChannel.GetMultipleCommandResponseWithFallbackAndRetryAsync(scpCommands, 3)).ToList();

            for (var i = 0; i < nCustomFields; i++)
            {
                var response = scpResponses[i];
                var cfd = new CustomFieldDefinition();

                cfd.FieldName = response.Split(',')[0];
                var nOptions = Convert.ToInt32(response.Split(',')[1]);

                cfd.TextualValue = new List<string> { "" };
                if (nOptions > 1)
                {
                    var scpCommands2 = Enumerable.Range(1, nOptions - 1).Select(j => $"SOCU{i},{j}").ToList();
                    var scpResponses2 = (await scpChannel.GetMultipleCommandResponseWithFallbackAndRetryAsync(scpCommands2, 3)).ToList();
                    cfd.TextualValue.AddRange(scpResponses2);
                }

                customFieldsDefinitions.Add(cfd);
            }

            return customFieldsDefinitions;
        }
        
        /// <summary>
        /// Rewrites rows in place, turning each custom column's option index into its text; header
        /// and cell order must match. Names match ignoring case, and a custom header with no
        /// definition stays numeric.
        /// </summary>
        protected void ConvertCustomFieldsFromNumericToTextual(List<string[]> rows, List<Header> headers, List<CustomFieldDefinition> customFieldsDefinitions)
        {
            foreach(var cHeader in headers.Where(h => h.DataType == DataType.Custom))
            {
                // find column index for this header in the headers list
                var colIndex = headers.FindIndex(h => h == cHeader);

                // find which customField this column matches
                var cCustomFieldDefinition = customFieldsDefinitions.FirstOrDefault(c => c.FieldName.ToLower() == cHeader.UserReadableName.ToLower());

                if(cCustomFieldDefinition != null)
                {
                    // all good, start converting custom fields to textual
                    foreach (var row in rows)
                    {
                        // Blank cells become index 0, which maps to the empty option.
                        var valueString = string.IsNullOrWhiteSpace(row[colIndex])? "0" : row[colIndex];
                        row[colIndex] = cCustomFieldDefinition.TextualValue[Convert.ToInt32(valueString)];
                    }
                }
            }
        }
    }
}
