// Stand-in for AgGateway ADAPT: Representation.RepresentationSystem (the catalogue of representations the
// callers name, and their conversion to model representations), written from its callers (016, 004).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Model = AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace AgGateway.ADAPT.Representation.RepresentationSystem
{
    public abstract class Representation
    {
        public string DomainId { get; set; }
        public string Description { get; set; }
        public string Name => DomainId;
        public string DomainTag => DomainId;
    }

    public class NumericRepresentation : Representation
    {
    }

    public class EnumeratedRepresentation : Representation
    {
        public List<EnumerationMember> EnumerationMembers { get; set; } = new List<EnumerationMember>();
    }

    public class EnumerationMember
    {
        public string DomainId { get; set; }
        public int DomainTag { get; set; }
        public string Description { get; set; }
        public string Name => Description;
    }

    public static class RepresentationInstanceList
    {
        public static readonly NumericRepresentation vrDistanceTraveled = new NumericRepresentation { DomainId = "vrDistanceTraveled", Description = "DistanceTraveled" };
        public static readonly NumericRepresentation vrEastShiftComponent = new NumericRepresentation { DomainId = "vrEastShiftComponent", Description = "EastShiftComponent" };
        public static readonly NumericRepresentation vrHarvestWetMassFlow = new NumericRepresentation { DomainId = "vrHarvestWetMassFlow", Description = "HarvestWetMassFlow" };
        public static readonly NumericRepresentation vrHeading = new NumericRepresentation { DomainId = "vrHeading", Description = "Heading" };
        public static readonly NumericRepresentation vrImplementFrontOffset = new NumericRepresentation { DomainId = "vrImplementFrontOffset", Description = "ImplementFrontOffset" };
        public static readonly NumericRepresentation vrImplementLength = new NumericRepresentation { DomainId = "vrImplementLength", Description = "ImplementLength" };
        public static readonly NumericRepresentation vrImplementVerticalReceiverToCuttingEdgeOffset = new NumericRepresentation { DomainId = "vrImplementVerticalReceiverToCuttingEdgeOffset", Description = "ImplementVerticalReceiverToCuttingEdgeOffset" };
        public static readonly NumericRepresentation vrInlineConnectionPointToReceiverOffset = new NumericRepresentation { DomainId = "vrInlineConnectionPointToReceiverOffset", Description = "InlineConnectionPointToReceiverOffset" };
        public static readonly NumericRepresentation vrInlineOffset = new NumericRepresentation { DomainId = "vrInlineOffset", Description = "InlineOffset" };
        public static readonly NumericRepresentation vrInlineRearConnectionPointToConnectionPointOffset = new NumericRepresentation { DomainId = "vrInlineRearConnectionPointToConnectionPointOffset", Description = "InlineRearConnectionPointToConnectionPointOffset" };
        public static readonly NumericRepresentation vrLateralConnectionPointToReceiverOffset = new NumericRepresentation { DomainId = "vrLateralConnectionPointToReceiverOffset", Description = "LateralConnectionPointToReceiverOffset" };
        public static readonly NumericRepresentation vrLateralOffset = new NumericRepresentation { DomainId = "vrLateralOffset", Description = "LateralOffset" };
        public static readonly NumericRepresentation vrLateralRearConnectionPointToConnectionPointOffset = new NumericRepresentation { DomainId = "vrLateralRearConnectionPointToConnectionPointOffset", Description = "LateralRearConnectionPointToConnectionPointOffset" };
        public static readonly NumericRepresentation vrLatitude = new NumericRepresentation { DomainId = "vrLatitude", Description = "Latitude" };
        public static readonly NumericRepresentation vrLongitude = new NumericRepresentation { DomainId = "vrLongitude", Description = "Longitude" };
        public static readonly NumericRepresentation vrMachineTurnRadius = new NumericRepresentation { DomainId = "vrMachineTurnRadius", Description = "MachineTurnRadius" };
        public static readonly NumericRepresentation vrNorthShiftComponent = new NumericRepresentation { DomainId = "vrNorthShiftComponent", Description = "NorthShiftComponent" };
        public static readonly NumericRepresentation vrProductIndex = new NumericRepresentation { DomainId = "vrProductIndex", Description = "ProductIndex" };
        public static readonly NumericRepresentation vrRowWidth = new NumericRepresentation { DomainId = "vrRowWidth", Description = "RowWidth" };
        public static readonly NumericRepresentation vrVerticalOffset = new NumericRepresentation { DomainId = "vrVerticalOffset", Description = "VerticalOffset" };
        public static readonly NumericRepresentation vrYieldWetMassFlow = new NumericRepresentation { DomainId = "vrYieldWetMassFlow", Description = "YieldWetMassFlow" };
        public static readonly NumericRepresentation vrReportedFieldArea = new NumericRepresentation { DomainId = "vrReportedFieldArea", Description = "ReportedFieldArea" };
        public static readonly NumericRepresentation vrHeadlandOffset = new NumericRepresentation { DomainId = "vrHeadlandOffset", Description = "HeadlandOffset" };
        public static readonly EnumeratedRepresentation dtRecordingStatus = new EnumeratedRepresentation { DomainId = "dtRecordingStatus", Description = "RecordingStatus", EnumerationMembers = { DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn, DefinedTypeEnumerationInstanceList.dtiRecordingStatusOff } };
        public static readonly EnumeratedRepresentation dtNonSteeringAxleLocation = new EnumeratedRepresentation { DomainId = "dtNonSteeringAxleLocation", Description = "NonSteeringAxleLocation", EnumerationMembers = { DefinedTypeEnumerationInstanceList.dtiFrontAxle, DefinedTypeEnumerationInstanceList.dtiRearAxle } };
        public static readonly EnumeratedRepresentation dtPersonRole = new EnumeratedRepresentation { DomainId = "dtPersonRole", Description = "PersonRole", EnumerationMembers = { DefinedTypeEnumerationInstanceList.dtiPersonRoleOperator } };
    }

    public static class DefinedTypeEnumerationInstanceList
    {
        public static readonly EnumerationMember dtiRecordingStatusOn = new EnumerationMember { DomainId = "dtiRecordingStatusOn", Description = "RecordingStatusOn", DomainTag = 1 };
        public static readonly EnumerationMember dtiRecordingStatusOff = new EnumerationMember { DomainId = "dtiRecordingStatusOff", Description = "RecordingStatusOff", DomainTag = 2 };
        public static readonly EnumerationMember dtiFrontAxle = new EnumerationMember { DomainId = "dtiFrontAxle", Description = "FrontAxle", DomainTag = 3 };
        public static readonly EnumerationMember dtiRearAxle = new EnumerationMember { DomainId = "dtiRearAxle", Description = "RearAxle", DomainTag = 4 };
        public static readonly EnumerationMember dtiPersonRoleOperator = new EnumerationMember { DomainId = "dtiPersonRoleOperator", Description = "PersonRoleOperator", DomainTag = 5 };
        public static readonly EnumerationMember dtiLateralLeft = new EnumerationMember { DomainId = "dtiLateralLeft", Description = "LateralLeft", DomainTag = 100 };
        public static readonly EnumerationMember dtiAirCart = new EnumerationMember { DomainId = "dtiAirCart", Description = "AirCart", DomainTag = 6 };
        public static readonly EnumerationMember dtiBaler = new EnumerationMember { DomainId = "dtiBaler", Description = "Baler", DomainTag = 7 };
        public static readonly EnumerationMember dtiBeltPickup = new EnumerationMember { DomainId = "dtiBeltPickup", Description = "BeltPickup", DomainTag = 8 };
        public static readonly EnumerationMember dtiBoom = new EnumerationMember { DomainId = "dtiBoom", Description = "Boom", DomainTag = 9 };
        public static readonly EnumerationMember dtiCaneHarvester = new EnumerationMember { DomainId = "dtiCaneHarvester", Description = "CaneHarvester", DomainTag = 10 };
        public static readonly EnumerationMember dtiCart = new EnumerationMember { DomainId = "dtiCart", Description = "Cart", DomainTag = 11 };
        public static readonly EnumerationMember dtiChoppingCornHead = new EnumerationMember { DomainId = "dtiChoppingCornHead", Description = "ChoppingCornHead", DomainTag = 12 };
        public static readonly EnumerationMember dtiCombine = new EnumerationMember { DomainId = "dtiCombine", Description = "Combine", DomainTag = 13 };
        public static readonly EnumerationMember dtiCornHead = new EnumerationMember { DomainId = "dtiCornHead", Description = "CornHead", DomainTag = 14 };
        public static readonly EnumerationMember dtiCottonPicker = new EnumerationMember { DomainId = "dtiCottonPicker", Description = "CottonPicker", DomainTag = 15 };
        public static readonly EnumerationMember dtiCottonStripper = new EnumerationMember { DomainId = "dtiCottonStripper", Description = "CottonStripper", DomainTag = 16 };
        public static readonly EnumerationMember dtiDraper = new EnumerationMember { DomainId = "dtiDraper", Description = "Draper", DomainTag = 17 };
        public static readonly EnumerationMember dtiDrySpreader = new EnumerationMember { DomainId = "dtiDrySpreader", Description = "DrySpreader", DomainTag = 18 };
        public static readonly EnumerationMember dtiFlexPlatform = new EnumerationMember { DomainId = "dtiFlexPlatform", Description = "FlexPlatform", DomainTag = 19 };
        public static readonly EnumerationMember dtiFlexibleDraper = new EnumerationMember { DomainId = "dtiFlexibleDraper", Description = "FlexibleDraper", DomainTag = 20 };
        public static readonly EnumerationMember dtiForageHarvester = new EnumerationMember { DomainId = "dtiForageHarvester", Description = "ForageHarvester", DomainTag = 21 };
        public static readonly EnumerationMember dtiGrainDrill = new EnumerationMember { DomainId = "dtiGrainDrill", Description = "GrainDrill", DomainTag = 22 };
        public static readonly EnumerationMember dtiHydraflexPlatform = new EnumerationMember { DomainId = "dtiHydraflexPlatform", Description = "HydraflexPlatform", DomainTag = 23 };
        public static readonly EnumerationMember dtiImpCaneHarvester = new EnumerationMember { DomainId = "dtiImpCaneHarvester", Description = "ImpCaneHarvester", DomainTag = 24 };
        public static readonly EnumerationMember dtiImpCottonPicker = new EnumerationMember { DomainId = "dtiImpCottonPicker", Description = "ImpCottonPicker", DomainTag = 25 };
        public static readonly EnumerationMember dtiImpCottonStripper = new EnumerationMember { DomainId = "dtiImpCottonStripper", Description = "ImpCottonStripper", DomainTag = 26 };
        public static readonly EnumerationMember dtiImpPlanter = new EnumerationMember { DomainId = "dtiImpPlanter", Description = "ImpPlanter", DomainTag = 27 };
        public static readonly EnumerationMember dtiImpTillage = new EnumerationMember { DomainId = "dtiImpTillage", Description = "ImpTillage", DomainTag = 28 };
        public static readonly EnumerationMember dtiImplementTypeOther = new EnumerationMember { DomainId = "dtiImplementTypeOther", Description = "ImplementTypeOther", DomainTag = 29 };
        public static readonly EnumerationMember dtiLiquidFertTool = new EnumerationMember { DomainId = "dtiLiquidFertTool", Description = "LiquidFertTool", DomainTag = 30 };
        public static readonly EnumerationMember dtiMachineTypeOther = new EnumerationMember { DomainId = "dtiMachineTypeOther", Description = "MachineTypeOther", DomainTag = 31 };
        public static readonly EnumerationMember dtiNH3Tool = new EnumerationMember { DomainId = "dtiNH3Tool", Description = "NH3Tool", DomainTag = 32 };
        public static readonly EnumerationMember dtiOther = new EnumerationMember { DomainId = "dtiOther", Description = "Other", DomainTag = 33 };
        public static readonly EnumerationMember dtiPickup = new EnumerationMember { DomainId = "dtiPickup", Description = "Pickup", DomainTag = 34 };
        public static readonly EnumerationMember dtiPickupTruck = new EnumerationMember { DomainId = "dtiPickupTruck", Description = "PickupTruck", DomainTag = 35 };
        public static readonly EnumerationMember dtiPlatform = new EnumerationMember { DomainId = "dtiPlatform", Description = "Platform", DomainTag = 36 };
        public static readonly EnumerationMember dtiPullBehindSprayer = new EnumerationMember { DomainId = "dtiPullBehindSprayer", Description = "PullBehindSprayer", DomainTag = 37 };
        public static readonly EnumerationMember dtiRigidPlatform = new EnumerationMember { DomainId = "dtiRigidPlatform", Description = "RigidPlatform", DomainTag = 38 };
        public static readonly EnumerationMember dtiRotary = new EnumerationMember { DomainId = "dtiRotary", Description = "Rotary", DomainTag = 39 };
        public static readonly EnumerationMember dtiRotaryDitcher = new EnumerationMember { DomainId = "dtiRotaryDitcher", Description = "RotaryDitcher", DomainTag = 40 };
        public static readonly EnumerationMember dtiRowCropHead = new EnumerationMember { DomainId = "dtiRowCropHead", Description = "RowCropHead", DomainTag = 41 };
        public static readonly EnumerationMember dtiRowDependent = new EnumerationMember { DomainId = "dtiRowDependent", Description = "RowDependent", DomainTag = 42 };
        public static readonly EnumerationMember dtiRowIndependent = new EnumerationMember { DomainId = "dtiRowIndependent", Description = "RowIndependent", DomainTag = 43 };
        public static readonly EnumerationMember dtiRowUnits = new EnumerationMember { DomainId = "dtiRowUnits", Description = "RowUnits", DomainTag = 44 };
        public static readonly EnumerationMember dtiScraper = new EnumerationMember { DomainId = "dtiScraper", Description = "Scraper", DomainTag = 45 };
        public static readonly EnumerationMember dtiSeeder = new EnumerationMember { DomainId = "dtiSeeder", Description = "Seeder", DomainTag = 46 };
        public static readonly EnumerationMember dtiSprayer = new EnumerationMember { DomainId = "dtiSprayer", Description = "Sprayer", DomainTag = 47 };
        public static readonly EnumerationMember dtiTillage = new EnumerationMember { DomainId = "dtiTillage", Description = "Tillage", DomainTag = 48 };
        public static readonly EnumerationMember dtiTractor = new EnumerationMember { DomainId = "dtiTractor", Description = "Tractor", DomainTag = 49 };
        public static readonly EnumerationMember dtiUnknownHead = new EnumerationMember { DomainId = "dtiUnknownHead", Description = "UnknownHead", DomainTag = 50 };
        public static readonly EnumerationMember dtiUtilityVehicle = new EnumerationMember { DomainId = "dtiUtilityVehicle", Description = "UtilityVehicle", DomainTag = 51 };
        public static readonly EnumerationMember dtiWindrower = new EnumerationMember { DomainId = "dtiWindrower", Description = "Windrower", DomainTag = 52 };
    }

    /// <summary>Every representation of the catalogue by its domain id; an unknown id gives null.</summary>
    public class RepresentationManager
    {
        public static RepresentationManager Instance { get; } = new RepresentationManager();
        /// <summary>
        /// Only the representations listed in RepresentationInstanceList are in this catalogue,
        /// while the ADAPT catalogue holds far more, so a domain id that ADAPT resolves can give
        /// null here and an enumerated representation carries only the members listed above.
        /// </summary>
        public RepresentationCollection Representations { get; } = new RepresentationCollection(
            typeof(RepresentationInstanceList).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => (Representation)f.GetValue(null)));
    }

    public class RepresentationCollection : IEnumerable<Representation>
    {
        private readonly Dictionary<string, Representation> _byId;
        internal RepresentationCollection(IEnumerable<Representation> items) { _byId = items.ToDictionary(r => r.DomainId); }
        public Representation this[string domainId] => domainId != null && _byId.TryGetValue(domainId, out var r) ? r : null;
        public IEnumerator<Representation> GetEnumerator() { return _byId.Values.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods
{
    public static class RepresentationExtensions
    {
        public static Model.NumericRepresentation ToModelRepresentation(this NumericRepresentation representation)
        {
            return new Model.NumericRepresentation { Code = representation.DomainId, Description = representation.Description, CodeSource = Model.RepresentationCodeSourceEnum.ADAPT };
        }

        public static Model.EnumeratedRepresentation ToModelRepresentation(this EnumeratedRepresentation representation)
        {
            return new Model.EnumeratedRepresentation
            {
                Code = representation.DomainId, Description = representation.Description, CodeSource = Model.RepresentationCodeSourceEnum.ADAPT,
                EnumeratedMembers = representation.EnumerationMembers.Select(m => m.ToModelEnumMember()).ToList()
            };
        }

        /// <summary>The catalogue representation with the model representation's code, or null.</summary>
        public static EnumeratedRepresentation ToInternalRepresentation(this Model.EnumeratedRepresentation representation)
        {
            return RepresentationManager.Instance.Representations[representation.Code] as EnumeratedRepresentation;
        }

        public static NumericRepresentation ToInternalRepresentation(this Model.NumericRepresentation representation)
        {
            return RepresentationManager.Instance.Representations[representation.Code] as NumericRepresentation;
        }

        public static Model.EnumerationMember ToModelEnumMember(this EnumerationMember member)
        {
            return new Model.EnumerationMember { Code = member.DomainTag, Value = member.Name };
        }
    }
}
