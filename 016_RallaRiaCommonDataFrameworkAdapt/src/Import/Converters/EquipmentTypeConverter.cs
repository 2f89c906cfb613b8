/*
 * Turns an ADAPT enumerated equipment-type value into the Common Data Framework log equipment
 * type. Map pulls the integer code out of the incoming value and tests it against the code of each
 * DefinedTypeEnumerationInstanceList entry in a fixed order, returning the paired EquipmentType at
 * the first match. Every entry's code is worked out again through ToModelEnumMember on each test.
 * A null input, a null inner value or a code no entry matches gives EquipmentType.Unknown. The
 * class keeps no state between calls.
 */
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RepresentationSystem = AgGateway.ADAPT.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
	/// <summary>
	/// Holds no fields, so one instance can serve any number of Map calls.
	/// </summary>
	public class EquipmentTypeConverter : IEquipmentTypeConverter
	{
		/// <summary>
		/// Returns a result for every input and throws on none of the null cases, because those
		/// collapse into the -1 code and then into Unknown.
		/// </summary>
		public CommonDataFramework.ObjectModel.Log.EquipmentType Map(ADM.Representations.EnumeratedValue enumeratedValue)
		{
			// A null enumeratedValue and a null Value both give -1, so nothing after this line
			// dereferences either one; a value whose Code matches no entry takes the same path to
			// Unknown.
			int num = enumeratedValue != null && enumeratedValue.Value != null ? enumeratedValue.Value.Code : -1;

			// Each test converts the representation-system entry to its model enum member and
			// compares only the integer Code, never the member itself. If two entries shared a
			// code, the one tested first would win, so moving a block can change the result.
			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDraper.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Draper;
			}

			// Several targets carry names unlike their source entry, for example dtiAirCart to
			// CaddyAirCart and dtiBaler to BaleCollector; each pair is read straight off the
			// block.
			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiAirCart.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.CaddyAirCart;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBaler.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.BaleCollector;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBeltPickup.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.BeltPickup;
			}

			// dtiBoom maps to TowedHarvestBoom and dtiChoppingCornHead to SugarcaneChopper. These
			// pairs are fixed here, so changing one changes how every imported log with that code
			// is typed.
			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiBoom.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.TowedHarvestBoom;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiChoppingCornHead.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.SugarcaneChopper;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCornHead.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.CornHead;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSprayer.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Sprayer;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiDrySpreader.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.DrySpreader;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSeeder.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Seeder;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiImpPlanter.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Planter;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTillage.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Tillage;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiTractor.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Tractor;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCombine.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Combine;
			}

			// dtiPickupTruck maps to Tender, while dtiPickup further down maps to Pickup. The two
			// are separate entries matched by their own codes.
			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiPickupTruck.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Tender;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCaneHarvester.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.SugarcaneHarvester;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiWindrower.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Windrower;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCottonStripper.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.CottonStripper;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiCottonPicker.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.CottonPicker;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiGrainDrill.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.GrainDrill;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiLiquidFertTool.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.LiquidFertTool;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiNH3Tool.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.NH3Tool;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRotaryDitcher.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.RotaryDitcher;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiScraper.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Scraper;
			}

			// dtiFlexibleDraper maps to FlexDraper, apart from dtiDraper at the top. An input
			// whose code matches dtiFlexibleDraper gets here only because its code did not equal
			// the dtiDraper code tested first.
			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFlexibleDraper.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.FlexDraper;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiPickup.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.Pickup;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRigidPlatform.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.RigidPlatform;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiFlexPlatform.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.FlexPlatform;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiHydraflexPlatform.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.HydraflexPlatform;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRotary.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.RotaryHeader;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowCropHead.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.RowCropHead;
			}

			// dtiRowDependent and dtiRowIndependent map to the two platform-separator types, with
			// the source names kept as they stand.
			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowDependent.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.RowDependentPlatformSeparator;
			}

			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowIndependent.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.RowIndependentPlatformSeparator;
			}

			// The last test, so a dtiRowUnits value runs the ToModelEnumMember conversion for
			// every entry above before it matches.
			if (num == RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiRowUnits.ToModelEnumMember().Code)
			{
				return CommonDataFramework.ObjectModel.Log.EquipmentType.RowUnits;
			}

			// Reached by -1 (missing input) and by any code not listed above. An entry added to
			// the representation system without a block here also lands on Unknown.
			return CommonDataFramework.ObjectModel.Log.EquipmentType.Unknown;
		}
	}
}
