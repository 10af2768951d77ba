/*
 * Describes one animal movement request for the NAIT or NLIS integrations. The outer model carries
 * the integration and movement type, client keys, animal ids, credentials and a payload.
 * NaitRequest and NlisRequest hold the fields specific to each scheme. The model serialises to
 * indented JSON, with the payload written through TransferRequestConverter, while the JsonIgnore
 * readable properties turn stored codes into display text without being persisted. Equality for
 * the model and the payload base is property by property through Tools.ReflectiveEquals, and hash
 * codes come from the text that Tools.ReflectiveDescribe builds.
 */
using System;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using DataLink.DataLinkLogic;
using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.Scales.Helpers;
using DataLink.Hardware.Scales.Interfaces;
using DataLink.Services;
using DataLink.UI.Translations;
using DataLink.UI.ViewModels.AnimalMovementIntegrations;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace DataLink.Cloud.MiHubLivestock
{
    public class AnimalTransferModel : IEquatable<AnimalTransferModel>
    {
        public IntegrationTypes IntegrationType { get; set; }
        public AnimalMovementTypes AnimalMovementType { get; set; }

        public string DataLinkDeviceId { get; set; } = null;
        public string ClientKey { get; set; }
        public DateTime? MovementDate { get; set; }
        public string OtherClientKey { get; set; }
        public List<string> ExternalAnimalIds { get; set; }
        /// <summary>
        /// The declared type is the base TransferRequest, which has no fields of its own, so the
        /// NAIT or NLIS fields live in its subclasses and this property goes through
        /// TransferRequestConverter instead of the default Newtonsoft handling.
        /// </summary>
        [JsonConverter(typeof(TransferRequestConverter))]
        public TransferRequest JsonPayload { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int? FarmId { get; set; }

        /// <summary>
        /// Uses an explicit backing field marked DebuggerBrowsable Never so the debugger shows only
        /// the property; the synchroniser sets it from the environment before each send.
        /// </summary>
        public bool? IsStaging
        {
            get { return _isStaging; }
            set { _isStaging = value; }
        }

        /// <summary>
        /// Serialises the whole instance, including the payload through its converter, and leaves
        /// out the JsonIgnore properties of NaitRequest.
        /// </summary>
        public async Task<string> SerialiseAsync()
        {
            return await JsonConvertEx.SerializeObjectAsync(this, Formatting.Indented);
        }

        /// <summary>
        /// Any movement type without a case here falls to the default and yields null, so callers
        /// must handle a missing label.
        /// </summary>
        public string AnimalMovementTypeReadable
        {
            get
            {
                switch (this.AnimalMovementType)
                {
                    case AnimalMovementTypes.NaitRegistration:
                        return "NAIT Registration";
                    case AnimalMovementTypes.NaitDeRegistration:
                        return "NAIT De-registration";
                    case AnimalMovementTypes.NaitReceive:
                        return "NAIT Receive";
                    case AnimalMovementTypes.NaitSend:
                        return "NAIT Send";
                    case AnimalMovementTypes.NlisProducer:
                        return "NLIS Producer";
                    case AnimalMovementTypes.NlisAgent:
                        return "NLIS Agent";
                    case AnimalMovementTypes.NlisSaleYardIn:
                        return "NLIS Sale Yard In";
                    case AnimalMovementTypes.NlisSaleYardOut:
                        return "NLIS Sale Yard Out";
                    default:
                        return null;
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool? _isStaging;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private CreateNlisMovementMode? _nlisMode;
        public CreateNlisMovementMode? NlisMode
        {
            get { return _nlisMode; }
            set { _nlisMode = value; }
        }

        /// <summary>
        /// Use ReflectiveEquals to check equality of all properties, including objects.
        /// </summary>
        public bool Equals(AnimalTransferModel other)
            => Tools.ReflectiveEquals(this, other);

        public override bool Equals(object other)
            => other != null && other is AnimalTransferModel && Equals(other as AnimalTransferModel);

        /// <summary>
        /// The hash comes from the description text rather than a fixed identity, so an instance
        /// held as a dictionary key or in a set should not be modified while stored.
        /// </summary>
        public override int GetHashCode()
            => Tools.ReflectiveDescribe(this).GetHashCode();
    }

    public class TransferRequest : IEquatable<TransferRequest>
    {
        /// <summary>
        /// Use ReflectiveEquals to check equality of all properties, including objects.
        /// </summary>
        public bool Equals(TransferRequest other)
            => Tools.ReflectiveEquals(this, other);

        /// <summary>
        /// The is check also accepts NaitRequest and NlisRequest before delegating to the typed
        /// Equals.
        /// </summary>
        public override bool Equals(object other)
            => other != null && other is TransferRequest && Equals(other as TransferRequest);

        public override int GetHashCode()
            => Tools.ReflectiveDescribe(this).GetHashCode();
    }

    public class NaitRequest : TransferRequest
    {
        /// <summary>
        /// Static code-to-label tables shared by every instance and used by the readable properties
        /// below; labels come from Translations, except DeerSpecies, which holds fixed English
        /// names.
        /// </summary>
        public static readonly Dictionary<string, string> NaitAnimalTypes =
            new Dictionary<string, string>
            {
                { "C", Translations.CreateNaitMovementViewModelCattle  },
                { "D", Translations.CreateNaitMovementViewModelDeer }
            };
        public static readonly Dictionary<string, string> CattleProductionTypes =
            new Dictionary<string, string>
            {
                { "B", Translations.CreateNaitMovementViewModelBeef  },
                { "D", Translations.CreateNaitMovementViewModelDairy }
            };
        public static readonly Dictionary<string, string> DeerProductionTypes =
            new Dictionary<string, string>
            {
                {"VE", Translations.CreateNaitMovementViewModelVenison},
                { "VT", Translations.CreateNaitMovementViewModelVelvet},
                {"TR", Translations.CreateNaitMovementViewModelTrophy}
            };
        public static readonly Dictionary<string, string> DeerSpecies =
            new Dictionary<string, string>
            {
                {"RD", "European red deer"},
                {"EK", "Elk (Wapiti)"},
                {"SM", "Sambar"},
                {"RU", "Rusa deer (Sundar Samba)"},
                {"PD", "Pere David's deer"},
                {"FD", "European Fallow deer"},
                {"WT", "White-tailed deer"},
                {"SK", "Sika"},
                {"MS", "Mesopotamian"}
            };

        public string NaitNumberClient { get; set; }
        public string NaitNumberOther { get; set; }
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Null when DateOfBirth is unset, otherwise formatted with Constants.DateFormat.
        /// </summary>
        [JsonIgnore]
        public string DateOfBirthReadable => DateOfBirth.HasValue
            ? DateOfBirth.Value.ToString(Constants.DateFormat)
            : null;

        public string NaitNumberAtBirth { get; set; }
        /// <summary>
        /// Non-nullable, so it stays DateTime.MinValue until assigned.
        /// </summary>
        public DateTime DateSendOrReceive { get; set; }
        public string AnimalType { get; set; }

        /// <summary>
        /// A null code gives null, but the indexer throws KeyNotFoundException for any code other
        /// than "C" or "D".
        /// </summary>
        [JsonIgnore]
        public string AnimalTypeReadable => AnimalType != null ? NaitAnimalTypes[AnimalType] : null;

        public string SpeciesType { get; set; }

        /// <summary>
        /// For example "SK" gives "Sika", while an unlisted code throws KeyNotFoundException.
        /// </summary>
        [JsonIgnore]
        public string SpeciesTypeReadable => SpeciesType != null ? DeerSpecies[SpeciesType] : null;

        public string ProductionType { get; set; }
        public DateTime? DateOfDeath { get; set; }

        public string DisposalMethod { get; set; } = null;

        public bool? Slaughter { get; set; }

        /// <summary>
        /// Null unless both codes are set, and the animal type picks the table. "C" with "D" gives
        /// the dairy label, and any other animal type, such as "D" with "VT", uses the deer table.
        /// A production code missing from the chosen table, such as "C" with "VE", throws
        /// KeyNotFoundException.
        /// </summary>
        [JsonIgnore]
        public string ProductionTypeReadable =>
            ProductionType != null && AnimalType != null
                ? AnimalType == "C"
                    ? CattleProductionTypes[ProductionType]
                    : DeerProductionTypes[ProductionType]
                : null;
    }


    /// <summary>
    /// NLIS payload on the same base, so it travels in JsonPayload and shares the reflective
    /// equality; Date is non-nullable and stays DateTime.MinValue until assigned.
    /// </summary>
    public class NlisRequest : TransferRequest
    {
        public string PicFrom { get; set; }
        public string PicTo { get; set; }
        public DateTime Date { get; set; }
        public string FreeText { get; set; }
        public string SerialNumber { get; set; }
        public string Email { get; set; }
        public int? AuthorisationLevel { get; set; }
        public string AuthoriserFirstName { get; set; }
        public string AuthoriserLastName { get; set; }
        public int? DisclaimerAccepted { get; set; }
        public DateTime? DateOfDeath { get; set; }
    }
}
