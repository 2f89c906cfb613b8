/*
 * Loads a compressed setup resource, imports it through a SetupFile and hands the result to the
 * SetupAccumulator base through Initialize. It then offers lookups that turn enum values into the
 * stock records held by that setup. Each single-value lookup maps the enum value to a fixed Guid
 * with a GetOutOfBoxID overload, then searches the matching base collection with
 * ModelUtil.FindById or FindUserDefinedTypeInstance. The list methods pass every value of an enum
 * through CreateOutOfBoxTypes, and the Find...(bool) methods can attach such a list as the
 * Instances of a user-defined type. Seven user-defined type lookups also set their Parent to the
 * type returned by FindOutOfBoxOtherType.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Accumulators;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    /// <summary>
    /// Nothing here caches an instance, so every GetInstance call decompresses and imports the
    /// resource again.
    /// </summary>
    public class MasterSetup : SetupAccumulator
    {
        /// <summary>
        /// GetOutOfBoxID returns this for ImplementType.Header, so a caller can compare an
        /// implement type id against this field without calling a lookup.
        /// </summary>
        public static readonly Guid PlanterImplementTypeId = new Guid("{da444c99-a25f-4a8e-99b0-925b4071c601}");

        /// <summary>
        /// The constructor is private, so instances come only from GetInstance. Every lookup below
        /// depends on the base collections that Initialize fills before the object is handed out.
        /// </summary>
        private MasterSetup(DisplayInfo displayInfo)
        {
            // The SetupFile gets a fresh random Guid, two empty strings and ModelUtil's import and
            // export stream factories. The two nulls are the arguments named in the inline
            // comments, and only the import path is used here.
            var setupFile = new SetupFile(Guid.NewGuid(), string.Empty, string.Empty, ModelUtil.CreateImportStream, ModelUtil.CreateExportStream, null /*rcdCardModelCreator*/, null /*globalVersionFile*/, displayInfo);

            // GetFileName("en-US") falls to the default case, so the constructor always loads the
            // setup_en resource. The decompressed bytes are wrapped in a MemoryStream that the
            // using block disposes after both import and Initialize have run.
            using (var stream = new MemoryStream(ExtractFileBytes(GetFileName("en-US"))))
            {
                setupFile.ProxyImport(stream, false);
                // Initialize has to come after ProxyImport, because it is given setupFile.Setup,
                // which is read only once the import has consumed the stream.
                Initialize(setupFile.Setup);
            }
        }

        /// <summary>
        /// Runs the whole constructor on each call: decompress, import, Initialize. A caller
        /// needing many lookups should keep the returned object rather than calling this
        /// repeatedly.
        /// </summary>
        public static MasterSetup GetInstance(DisplayInfo displayInfo)
        {
            return new MasterSetup(displayInfo);
        }

        /// <summary>
        /// Like every single-value lookup below, this throws NotSupportedException for an enum
        /// value with no case in its GetOutOfBoxID overload. Otherwise it returns whatever
        /// ModelUtil.FindById gives for that Guid in ChemicalTypes.
        /// </summary>
        public IProductType FindOutOfBoxChemicalType(Models.RCD.Enums.ChemicalType type)
        {
            return ModelUtil.FindById(ChemicalTypes, GetOutOfBoxID(type));
        }

        /// <summary>
        /// Only Dry and Liquid have ids, so any other FertilizerType value throws before
        /// FertilizerTypes is searched.
        /// </summary>
        public IProductType FindOutOfBoxFertilizerType(Models.RCD.Enums.FertilizerType type)
        {
            return ModelUtil.FindById(FertilizerTypes, GetOutOfBoxID(type));
        }

        public IImplementType FindOutOfBoxImplementType(ImplementType type)
        {
            return ModelUtil.FindById(ImplementTypes, GetOutOfBoxID(type));
        }

        /// <summary>
        /// Searches MachineTypes with the id from the MachineType table. An unlisted value throws
        /// rather than returning null.
        /// </summary>
        public IMachineType FindOutOfBoxMachineType(MachineType type)
        {
            return ModelUtil.FindById(MachineTypes, GetOutOfBoxID(type));
        }

        public IImplementModel FindOutOfBoxImplementModel(ImplementModel type)
        {
            return ModelUtil.FindById(ImplementModels, GetOutOfBoxID(type));
        }

        /// <summary>
        /// Searches MachineModels; a value without a case throws, the same as
        /// FindOutOfBoxImplementModel.
        /// </summary>
        public IMachineModel FindOutOfBoxMachineModel(MachineModel type)
        {
            return ModelUtil.FindById(MachineModels, GetOutOfBoxID(type));
        }

        /// <summary>
        /// The four instance lookups share FindUserDefinedTypeInstance, which takes only the Guid.
        /// The enum type therefore only chooses which id table is used, not which collection is
        /// searched.
        /// </summary>
        public IUserDefinedTypeInstance FindOutOfBoxTillageType(TillageType type)
        {
            return FindUserDefinedTypeInstance(GetOutOfBoxID(type));
        }

        public IUserDefinedTypeInstance FindOutOfBoxTillagePractice(TillagePractice type)
        {
            return FindUserDefinedTypeInstance(GetOutOfBoxID(type));
        }

        public IUserDefinedTypeInstance FindOutOfBoxLoadCartType(LoadCartType type)
        {
            return FindUserDefinedTypeInstance(GetOutOfBoxID(type));
        }

        public IUserDefinedTypeInstance FindOutOfBoxResidueManagementType(ResidueManagementType type)
        {
            return FindUserDefinedTypeInstance(GetOutOfBoxID(type));
        }

        /// <summary>
        /// Carriers are looked up in Chemicals and returned as IChemical, unlike the chemical
        /// types, which come from ChemicalTypes as IProductType.
        /// </summary>
        public IChemical FindOutOfBoxChemicalCarrier(CarrierType type)
        {
            return ModelUtil.FindById(Chemicals, GetOutOfBoxID(type));
        }

        /// <summary>
        /// The simple name Flags here is the inherited collection passed to FindById, not the enum.
        /// University and Custom are the only enum values with ids.
        /// </summary>
        public IFlag FindOutOfBoxFlag(Flags type)
        {
            return ModelUtil.FindById(Flags, GetOutOfBoxID(type));
        }

        /// <summary>
        /// Found by a fixed Guid rather than by enum. It serves as the Parent for the seven methods
        /// below that go through ConstructUserDefinedType.
        /// </summary>
        public IUserDefinedType FindOutOfBoxOtherType()
        {
            return FindUserDefinedType(new Guid("E47B11F4-9495-4C36-A474-DD2E6558ACF1"));
        }

        public IUserDefinedType FindOutOfBoxTransportType()
        {
            // Each of these methods calls FindOutOfBoxOtherType again, so the Other type is looked
            // up once per call and then assigned as Parent of the found type.
            return ConstructUserDefinedType(new Guid("F5123955-8825-489C-BE90-C159E994DEC9"), FindOutOfBoxOtherType());
        }

        public IUserDefinedType FindOutOfBoxBalingType()
        {
            return ConstructUserDefinedType(new Guid("DB972A66-DA82-4BB2-998C-361D2C34F37C"), FindOutOfBoxOtherType());
        }

        public IUserDefinedType FindOutOfBoxConditioningType()
        {
            return ConstructUserDefinedType(new Guid("C1E7103D-2EE2-4781-BD3C-0BC3F647905B"), FindOutOfBoxOtherType());
        }

        public IUserDefinedType FindOutOfBoxMiscellaneousType()
        {
            return ConstructUserDefinedType(new Guid("B6326CAD-3757-483F-8ADE-6583F931A0EE"), FindOutOfBoxOtherType());
        }

        public IUserDefinedType FindOutOfBoxMowingType()
        {
            return ConstructUserDefinedType(new Guid("F775799A-41A8-4548-81BD-B06421C509AD"), FindOutOfBoxOtherType());
        }

        public IUserDefinedType FindOutOfBoxScoutingType()
        {
            return ConstructUserDefinedType(new Guid("84D15525-1727-414D-A7FC-87D3FB900858"), FindOutOfBoxOtherType());
        }

        public IUserDefinedType FindOutOfBoxSoilSamplingType()
        {
            return ConstructUserDefinedType(new Guid("9B031E2D-672B-4AC1-AD2A-B4396FE2E1B1"), FindOutOfBoxOtherType());
        }

        /// <summary>
        /// With includeInstances true, the found type's Instances is replaced by a new list built
        /// from every ResidueManagementType value. With false, the type is returned as
        /// FindUserDefinedType gave it. A null from FindUserDefinedType makes the assignment throw
        /// NullReferenceException only in the true case.
        /// </summary>
        public IUserDefinedType FindOutOfBoxResidueManagementType(bool includeInstances)
        {
            var type = FindUserDefinedType(new Guid("93A85C5D-7D67-4E3F-9561-95B34FB0207D"));

            if (includeInstances)
            {
                type.Instances = FindOutOfBoxResidueManagementTypeInstances();
            }

            return type;
        }

        /// <summary>
        /// Same pattern as the residue management overload, filling Instances from every
        /// LoadCartType value.
        /// </summary>
        public IUserDefinedType FindOutOfBoxLoadCartType(bool includeInstances)
        {
            var type = FindUserDefinedType(new Guid("DB4F1D89-8A19-4D02-A821-1DB3926502C4"));

            if (includeInstances)
            {
                type.Instances = FindOutOfBoxLoadCartTypeInstances();
            }

            return type;
        }

        /// <summary>
        /// Same pattern, using the TillagePractice instances. The enum list throws if any
        /// TillagePractice value lacks an id.
        /// </summary>
        public IUserDefinedType FindOutOfBoxTillagePractice(bool includeInstances)
        {
            var type = FindUserDefinedType(new Guid("59AF1349-F54C-456C-B8F5-6D1496BCF1C8"));

            if (includeInstances)
            {
                type.Instances = FindOutOfBoxTillagePracticeInstances();
            }

            return type;
        }

        /// <summary>
        /// Same pattern, using the TillageType instances built by FindOutOfBoxTillageTypeInstances.
        /// </summary>
        public IUserDefinedType FindOutOfBoxTillageType(bool includeInstances)
        {
            var type = FindUserDefinedType(new Guid("0F592078-A596-477D-8E6A-8F12A50B7389"));

            if (includeInstances)
            {
                type.Instances = FindOutOfBoxTillageTypeInstances();
            }

            return type;
        }

        /// <summary>
        /// The creator here is the throwing single-value lookup. This list, and every list below
        /// except the implement models, throws as soon as it reaches an enum value with no case in
        /// the matching GetOutOfBoxID overload.
        /// </summary>
        public IList<IChemical> FindOutOfBoxCarrierChemicals()
        {
            return CreateOutOfBoxTypes<CarrierType, IChemical>(FindOutOfBoxChemicalCarrier);
        }

        public IList<IImplementModel> FindOutOfBoxImplementModels()
        {
            // Uses FindOutOfBoxImplementModelInternal instead of FindOutOfBoxImplementModel.
            // ImplementModel values without an id are then skipped instead of aborting the whole
            // list.
            return CreateOutOfBoxTypes<ImplementModel, IImplementModel>(FindOutOfBoxImplementModelInternal);
        }

        public IList<IMachineModel> FindOutOfBoxMachineModels()
        {
            return CreateOutOfBoxTypes<MachineModel, IMachineModel>(FindOutOfBoxMachineModel);
        }

        public IList<IImplementType> FindOutOfBoxImplementTypes()
        {
            return CreateOutOfBoxTypes<ImplementType, IImplementType>(FindOutOfBoxImplementType);
        }

        public IList<IMachineType> FindOutOfBoxMachineTypes()
        {
            return CreateOutOfBoxTypes<MachineType, IMachineType>(FindOutOfBoxMachineType);
        }

        /// <summary>
        /// This list also becomes the Instances set by FindOutOfBoxTillageType(bool).
        /// </summary>
        public IList<IUserDefinedTypeInstance> FindOutOfBoxTillageTypeInstances()
        {
            return CreateOutOfBoxTypes<TillageType, IUserDefinedTypeInstance>(FindOutOfBoxTillageType);
        }

        public IList<IUserDefinedTypeInstance> FindOutOfBoxTillagePracticeInstances()
        {
            return CreateOutOfBoxTypes<TillagePractice, IUserDefinedTypeInstance>(FindOutOfBoxTillagePractice);
        }

        public IList<IUserDefinedTypeInstance> FindOutOfBoxLoadCartTypeInstances()
        {
            return CreateOutOfBoxTypes<LoadCartType, IUserDefinedTypeInstance>(FindOutOfBoxLoadCartType);
        }

        /// <summary>
        /// Also feeds FindOutOfBoxResidueManagementType(bool). The method group resolves to the
        /// enum overload because the delegate takes a ResidueManagementType.
        /// </summary>
        public IList<IUserDefinedTypeInstance> FindOutOfBoxResidueManagementTypeInstances()
        {
            return CreateOutOfBoxTypes<ResidueManagementType, IUserDefinedTypeInstance>(FindOutOfBoxResidueManagementType);
        }

        public IList<IProductType> FindOutOfBoxChemicalTypes()
        {
            return CreateOutOfBoxTypes<Models.RCD.Enums.ChemicalType, IProductType>(FindOutOfBoxChemicalType);
        }

        public IList<IProductType> FindOutOfBoxFertilizerTypes()
        {
            return CreateOutOfBoxTypes<Models.RCD.Enums.FertilizerType, IProductType>(FindOutOfBoxFertilizerType);
        }

        public IList<IFlag> FindOutOfBoxFlags()
        {
            return CreateOutOfBoxTypes<Flags, IFlag>(FindOutOfBoxFlag);
        }

        /// <summary>
        /// Maps a culture name to a resource name; for example, "pt-BR" gives "setup_pt". A string
        /// switch matches exactly and case-sensitively, so "pt-br", "en-US" and null all fall to
        /// the default "setup_en".
        /// </summary>
        private static string GetFileName(string culture)
        {
            switch (culture)
            {
                case "fr-FR":
                    return "setup_fr";
                case "ru-RU":
                    return "setup_ru";
                case "pt-BR":
                    return "setup_pt";
                case "es-ES":
                    return "setup_es";
                default:
                    return "setup_en";
            }
        }

        /// <summary>
        /// Each GetOutOfBoxID overload is a fixed table from one enum to the Guid that the Find
        /// methods search for. Changing an entry changes which record that enum value finds.
        /// </summary>
        private static Guid GetOutOfBoxID(Models.RCD.Enums.ChemicalType type)
        {
            switch (type)
            {
                case Models.RCD.Enums.ChemicalType.Bactericide: return new Guid("{cdd99744-8a85-4215-8756-215a45a554c8}");
                case Models.RCD.Enums.ChemicalType.Fungicide: return new Guid("{3c6cb8e5-3416-40da-ae1f-e683a028ac0e}");
                case Models.RCD.Enums.ChemicalType.Herbicide: return new Guid("{7c1d277e-c1b0-4a76-94e1-ac53a630f4b1}");
                case Models.RCD.Enums.ChemicalType.Insecticide: return new Guid("{e443333a-e60b-4363-87f8-acc7fcd4eca5}");
                case Models.RCD.Enums.ChemicalType.Nematacide: return new Guid("{ca0687e8-8c87-4bac-8f65-20b124b82a70}");
                case Models.RCD.Enums.ChemicalType.PlantGrowthRegulators: return new Guid("{fb436e9c-2b11-43b4-8fe8-a5e69cd4bd44}");
                case Models.RCD.Enums.ChemicalType.Plantgrowthregulator: return new Guid("{077df20c-74e9-43e4-a9fc-e3c666cae578}");
            }
            // Any Models.RCD.Enums.ChemicalType value without a case, including an integer cast to the enum, ends
            // here. All GetOutOfBoxID overloads below follow the same rule.
            throw new NotSupportedException(type.ToString());
        }

        private static Guid GetOutOfBoxID(Models.RCD.Enums.FertilizerType type)
        {
            switch (type)
            {
                case Models.RCD.Enums.FertilizerType.Dry: return new Guid("{fd2bfe9d-51c6-46f4-98ef-d2a02d7859ea}");
                case Models.RCD.Enums.FertilizerType.Liquid: return new Guid("{eb2be46e-8876-44d4-9a05-5e2e874a8598}");
            }
            throw new NotSupportedException(type.ToString());
        }

        private static Guid GetOutOfBoxID(ImplementType type)
        {
            switch (type)
            {
                case ImplementType.Baler: return new Guid("{66c0d7ae-a13f-4184-b6c8-fc33ff9cca54}");
                case ImplementType.Binder: return new Guid("{bc43b404-cc50-41bf-9c44-a675545f72a1}");
                case ImplementType.Combine: return new Guid("{d3c71163-9e1f-44db-842d-6e91e2936a2e}");
                case ImplementType.Conditioner: return new Guid("{242a1d81-254d-4223-bd76-abd3c330f2fc}");
                case ImplementType.Counter: return new Guid("{643e2308-7c81-4078-9b28-af60a4c4d9d9}");
                case ImplementType.Counterweight: return new Guid("{c2ceac69-f304-4496-a09b-c623174524ff}");
                case ImplementType.CutterMower: return new Guid("{d9d1c11f-35e0-43af-84ae-696d9ea3c18b}");
                case ImplementType.CutterMowerGroup: return new Guid("{d649e05f-e784-42e8-ac90-498077d9b5dc}");
                case ImplementType.Cultivator: return new Guid("{1e187f19-658c-4168-93fa-a1bd4cf86424}");
                case ImplementType.Disk: return new Guid("{12feed97-18c3-430f-b20a-c0e20af914da}");
                case ImplementType.Disc: return new Guid("{567d155d-8a20-4955-90d9-e1698aafacba}");
                case ImplementType.Drill: return new Guid("{f786c5c1-969d-45b6-8719-f2fba4ce1c53}");
                case ImplementType.Foot: return new Guid("{247a0ada-8f4a-4cca-9a57-ffbc8ed83c26}");
                case ImplementType.FrontAxleSuspension: return new Guid("{ae8c6cea-303d-4c42-a5ac-dfdce93ccaa6}");
                case ImplementType.Front: return new Guid("{001a5c0f-6f9a-4ee9-b885-c8ec9766bb40}");
                case ImplementType.Front3PointLink: return new Guid("{bcb321b9-521d-4761-9e64-f59816a2ab6b}");
                case ImplementType.Front3PtLink: return new Guid("{f2fde3e1-5e6c-4fc9-94a4-4b99c3e2548e}");
                // Header is the one case that returns the shared PlanterImplementTypeId field
                // instead of a literal.
                case ImplementType.Header: return PlanterImplementTypeId;
                case ImplementType.Hitch3PtLink: return new Guid("{80b8206e-5094-4a3b-88ea-e2f775f41ba1}");
                case ImplementType.Monitor: return new Guid("{b46bdfd3-bea1-44b2-ba4a-3b59014ca297}");
                case ImplementType.PlowRollControl: return new Guid("{42b8651c-589b-446c-8bff-a5d8056cb9f8}");
                case ImplementType.Raise: return new Guid("{d2b57f21-0410-4a57-91b5-5f81c1189465}");
                case ImplementType.RearAxleSuspension: return new Guid("{7554e347-51f5-4656-9a00-17acb231df83}");
                case ImplementType.Rear: return new Guid("{06be888a-a8db-480f-b6cb-196418eeea68}");
                case ImplementType.Rear3PointLink: return new Guid("{e28f2723-b5d8-449a-a0c2-838aa20dd292}");
                case ImplementType.ReceiverTongue: return new Guid("{e09f503b-31b0-481c-8d4d-6c5bca4f33c2}");
                case ImplementType.Rake: return new Guid("{40686885-89b1-4ba6-a0ca-c64cf1c680ac}");
                case ImplementType.Reel: return new Guid("{5373b15d-7366-4305-ae7d-9392f05b4b08}");
                case ImplementType.Rotor: return new Guid("{c19852e3-5acd-43bd-aa6f-8e536ce55275}");
                case ImplementType.Rotors: return new Guid("{a29fb2e7-c75d-4521-91fa-c9a4311c5f53}");
                case ImplementType.Seeder: return new Guid("{cd805caf-9b07-4943-8ddb-4d46fe4a306a}");
                case ImplementType.Speed: return new Guid("{392661ef-7ad2-46fc-aca8-1786e2c839a0}");
                case ImplementType.Wheel: return new Guid("{770a906d-84e4-4977-b444-3b6a76054152}");
            }
            throw new NotSupportedException(type.ToString());
        }

        /// <summary>
        /// A member added to MachineType needs a case here, or FindOutOfBoxMachineTypes throws,
        /// since that list walks every member of the enum.
        /// </summary>
        private static Guid GetOutOfBoxID(MachineType type)
        {
            switch (type)
            {
                case MachineType.Aircraft: return new Guid("{4086adbf-7255-44e0-81ba-71194737fb7c}");
                case MachineType.Combine: return new Guid("{d8dce5b0-cc8d-4c34-afac-27d93793bd86}");
                case MachineType.Forage: return new Guid("{574705bc-c7d5-4a07-9501-5515d02268ec}");
                case MachineType.Sprayer: return new Guid("{5758b5fd-f224-4344-bfae-c219631f1006}");
                case MachineType.Standard: return new Guid("{99edf0e0-4abb-42d3-9798-327439a39c38}");
                case MachineType.Skidder: return new Guid("{54020ebb-def8-4f36-8a0c-6f713a3f9868}");
                case MachineType.Skidsteer: return new Guid("{6cf945ec-9e62-4bcc-a402-41d917bd906c}");
                case MachineType.Wagon: return new Guid("{82115264-9385-460c-bfbe-177a59445fd9}");
                case MachineType.Wheel: return new Guid("{a00ac8a0-7f2f-4c5f-b156-dc8982cf9040}");
                case MachineType.Forwarder: return new Guid("{502355a9-53fa-4b08-99e6-ec1f5aefab31}");
            }
            throw new NotSupportedException(type.ToString());
        }

        /// <summary>
        /// ImplementModel values missing from this switch are tolerated only on the list path,
        /// through FindOutOfBoxImplementModelInternal. FindOutOfBoxImplementModel still throws for
        /// them.
        /// </summary>
        private static Guid GetOutOfBoxID(ImplementModel type)
        {
            switch (type)
            {
                case ImplementModel.AddWeights: return new Guid("{8fc4655d-e879-4d70-aa72-5847c61a9461}");
                case ImplementModel.AmadasBandCutter: return new Guid("{d143fca4-bad0-4281-b53e-8f93becd1230}");
                case ImplementModel.Apus1500Round: return new Guid("{7e99e14b-8929-4e6e-9c2b-19cb9d904083}");
                case ImplementModel.BoundBalesRound: return new Guid("{627c6389-07c4-43c4-aa5f-77bb56b36240}");
                case ImplementModel.BoundBalesSqaure: return new Guid("{42e2c573-abb7-4c05-a087-b14799a7105e}");
                case ImplementModel.CornHeadCCPrelim: return new Guid("{f9279813-3d3a-4b66-abc6-b532cbea4076}");
                case ImplementModel.CornHeadHighMoistureCC: return new Guid("{3c6881c6-ca37-4401-a5c6-8338c0498a4e}");
                case ImplementModel.Cornicing: return new Guid("{fd7ea714-ac04-4c07-b239-328c91634d49}");
                case ImplementModel.CultivatorSelectNext: return new Guid("{28af3243-7c2b-4786-8d14-f6ead96e59fd}");
                case ImplementModel.Customizable: return new Guid("{737cbe4a-a230-4767-8967-0ecb0ca8898b}");
                case ImplementModel.CutterMower3ft: return new Guid("{f2614536-c6b4-47db-8c5e-4c93cb64fd4a}");
                case ImplementModel.CutterMower2ft: return new Guid("{90c0810f-f492-485b-8ce3-179a8be45fbe}");
                case ImplementModel.CutterMower1ft: return new Guid("{0cbbe717-9ae4-4f99-bf63-80a33f5ef24d}");
                case ImplementModel.CutterMowerFront: return new Guid("{fe8204d8-ab46-4a1c-a502-e6d6bf6472f7}");
                case ImplementModel.CutterMowerOne: return new Guid("{d28a788e-a110-4608-8850-abed7c92d658}");
                case ImplementModel.DontAddWeights: return new Guid("{6a743d49-2438-4153-ae32-7f2ae8d06ab1}");
                case ImplementModel.DraperStraightRun: return new Guid("{f52565be-c560-468a-a30b-93e16bf4521a}");
                case ImplementModel.DrillMechanical2ft: return new Guid("{bfd14398-11de-4a26-8f68-d1c0a938dab5}");
                case ImplementModel.DrillMechanical1ft: return new Guid("{248b70b4-3c2b-4051-8669-8e6fad8f7d91}");
                case ImplementModel.FootLarge: return new Guid("{d071a985-9867-488b-a92b-b1c02db8f222}");
                case ImplementModel.FootMedium: return new Guid("{26f24d37-a51b-4658-98cb-b2ed7e514b2c}");
                case ImplementModel.FootSmall: return new Guid("{61d95c1e-bff3-4f57-9125-c7de3ba8399b}");
                case ImplementModel.FrontAxleSuspension: return new Guid("{3b2767ae-6eef-45d8-8002-020c6092f12b}");
                case ImplementModel.Front3PointLink: return new Guid("{ee235ec3-7e08-42ec-ae70-df0bcac6f505}");
                case ImplementModel.GenericBaler: return new Guid("{af0c55c9-7a27-4ee2-91a7-4662b520c9e1}");
                case ImplementModel.HydraulicLockout: return new Guid("{61543e12-ba91-460b-9907-01e8c11918a0}");
                case ImplementModel.IndependentPTO: return new Guid("{36b029c8-bcde-4850-818d-80471e60b03c}");
                case ImplementModel.MeterWheelLeft: return new Guid("{0885bafa-ce83-499f-b154-1487cfd758e8}");
                case ImplementModel.MeterWheelRight: return new Guid("{bc252a49-2081-4ee9-847f-a5a54e95a2b4}");
                case ImplementModel.MeterWheel: return new Guid("{2612db4e-0c01-4ea3-a45e-777140db5824}");
                case ImplementModel.NoneLights: return new Guid("{cd6af416-a1c4-4aa2-9620-ca3214a3b981}");
                case ImplementModel.NoneNoLPOSet: return new Guid("{614669b8-d7b8-463b-947f-003a3fcdcca7}");
                case ImplementModel.NoneRoadGauges: return new Guid("{4f23ed27-7919-45fe-98c2-c35c9e12a173}");
                case ImplementModel.Radar: return new Guid("{3eeb3c1f-3858-435f-8386-9c40c708c74d}");
            }
            throw new NotSupportedException(type.ToString());
        }

        private static Guid GetOutOfBoxID(MachineModel type)
        {
            switch (type)
            {
                case MachineModel.TractorFullTrack: return new Guid("{756ab752-19c2-42f3-a65b-2d8f156d59e8}");
                case MachineModel.FourWheeler: return new Guid("{554480f4-7286-41f7-bacd-7972c7dfcdcc}");
                case MachineModel.FourWheelerWithDuals: return new Guid("{92a7fbdd-1a20-429b-a20f-05e805037707}");
                case MachineModel.HandControlRegular: return new Guid("{6eb82f27-fd70-4522-8d31-ef8181ecbb3a}");
                case MachineModel.CombineWithDuals: return new Guid("{c45d3063-9680-498d-93c0-85a9dfb60707}");
                case MachineModel.TractorModel: return new Guid("{80bc222d-4dee-4bb1-897f-0af6e9ae2e9e}");
                case MachineModel.TwoRowForageHarvester: return new Guid("{1eb2ef7a-74d3-42fe-9b52-afa6a88e4163}");
                case MachineModel.TwoRowForageHarvesterWithDuals: return new Guid("{be207158-932a-4b6c-8bd7-c42954227ca4}");
                case MachineModel.DriverControlRegularAxle: return new Guid("{b7812809-aa6e-4149-b7ca-5dcbd8c77caf}");
                case MachineModel.FourWheelerVine: return new Guid("{0a96ed5a-ca67-4501-ba28-6ab6e45773cc}");
                case MachineModel.FourWheelerTree: return new Guid("{05928c56-9bb3-464d-8fee-67205ded3c6b}");
                case MachineModel.LabelCarryOverAce: return new Guid("{5c3cab35-9829-42fe-932f-5c8b3331a8e4}");
                case MachineModel.SkidSteerVine: return new Guid("{54bfc1f4-d4c1-4288-a260-0d85186d9be6}");
                case MachineModel.SkidSteerTree: return new Guid("{e1348933-38ac-4387-83a4-c3e216359e43}");
                case MachineModel.KnockDownReel: return new Guid("{387f1c01-ecb9-4f2f-a6d1-ef40f02a200b}");
                case MachineModel.TractorVine: return new Guid("{d7dca058-f7c6-4c4c-a606-9745a6ac1abe}");
                case MachineModel.TractorTree: return new Guid("{854a238d-3625-4c5f-bfd2-8d38f67546c5}");
                case MachineModel.TrailerVine: return new Guid("{a1456823-6425-4fa6-b841-3e2c8ea69c5e}");
                case MachineModel.TrailerTree: return new Guid("{d29b6028-c49c-4cc1-affb-bd36158706d1}");
                case MachineModel.XH500Aerial: return new Guid("{46925515-16a4-4e60-a9a2-4f8822047c51}");
                case MachineModel.XH550Aerial: return new Guid("{8f85c6ac-2948-4ad0-a9e9-54b81c108234}");
                case MachineModel.XH550PW33: return new Guid("{99b0a31a-914d-47e3-a461-2355c14a83da}");
                case MachineModel.DriverControlReverseAxle: return new Guid("{93c47b03-f2e0-499f-b7b8-1b8278fe29e1}");
            }
            throw new NotSupportedException(type.ToString());
        }

        /// <summary>
        /// The ids from this overload and the three that follow feed both the single-instance
        /// lookups and the Instances lists attached by the Find...(bool) methods.
        /// </summary>
        private static Guid GetOutOfBoxID(TillageType type)
        {
            switch (type)
            {
                case TillageType.NoTill: return new Guid("{ddaf2662-df39-488d-9a40-2fec15887cd7}");
                case TillageType.Conventional: return new Guid("{6c55529d-5b4d-4e3e-b986-18cebf54f4d6}");
                case TillageType.Reduced: return new Guid("{842c34a2-0585-4d3d-b115-33788f0c62e8}");
                case TillageType.Conservation: return new Guid("{4e51f08c-5e52-42fb-b1b0-0732207e189a}");
            }
            throw new NotSupportedException(type.ToString());
        }

        private static Guid GetOutOfBoxID(TillagePractice type)
        {
            switch (type)
            {
                case TillagePractice.HallrideJrapOrJpap: return new Guid("{c9c74920-e920-44ea-b28b-c4c65b9b0cdc}");
                case TillagePractice.HallrideSandpaper: return new Guid("{f84ce98b-564b-4dc8-98e1-7a2fc3129d0e}");
                case TillagePractice.HallrideCrimpRodor: return new Guid("{a0e97081-48ca-4ff5-b4d6-313fd6d849a3}");
                case TillagePractice.Hallough: return new Guid("{248d0627-d13a-4f9c-968f-ba9ea8b5e205}");
                case TillagePractice.Strip: return new Guid("{eb1fa803-302b-464b-b133-fdc36b2c5513}");
                case TillagePractice.Mulch: return new Guid("{8ab0c735-dcbb-4495-bdd6-7879fcb7fe6c}");
            }
            throw new NotSupportedException(type.ToString());
        }

        private static Guid GetOutOfBoxID(LoadCartType type)
        {
            switch (type)
            {
                case LoadCartType.Trailer: return new Guid("{8bb60273-e533-422d-8709-7a90482b98c9}");
                case LoadCartType.ConverterUnit: return new Guid("{20e7565c-549e-4a6a-ba94-dd70d4e53c69}");
                case LoadCartType.Wagon: return new Guid("{5f79968b-5cf7-4029-bfdd-789e36608b9c}");
            }
            throw new NotSupportedException(type.ToString());
        }

        private static Guid GetOutOfBoxID(ResidueManagementType type)
        {
            switch (type)
            {
                case ResidueManagementType.Mixed: return new Guid("{d4765065-fc8e-4787-a222-98f120bfd51c}");
                case ResidueManagementType.Chopped: return new Guid("{936bfac4-cf82-4f8c-b8cd-7fabb588dcf2}");
                case ResidueManagementType.Spread: return new Guid("{03b73715-7d6f-49be-b202-77cb07c5417f}");
                case ResidueManagementType.Windowed: return new Guid("{66bb9df6-1b66-4164-b006-a7f5c234ceee}");
            }
            throw new NotSupportedException(type.ToString());
        }

        /// <summary>
        /// Used by FindOutOfBoxChemicalCarrier and, through it, by FindOutOfBoxCarrierChemicals,
        /// which throws on any CarrierType value not listed here.
        /// </summary>
        private static Guid GetOutOfBoxID(CarrierType type)
        {
            switch (type)
            {
                case CarrierType.Fertilizers: return new Guid("{44d91e7a-3409-4dfd-877a-c250305093b0}");
                case CarrierType.Foam: return new Guid("{df4c35d6-c44b-4815-bef9-1b5904b4a842}");
                case CarrierType.Powders: return new Guid("{e767c7d2-ac9e-4059-8f23-34ea76509ed2}");
                case CarrierType.Oil: return new Guid("{543a57c7-bd74-44a0-a240-8733c4d6410f}");
                case CarrierType.Surfactant: return new Guid("{f35b7f67-8c59-4303-bb41-28e84bee80cd}");
                case CarrierType.Water: return new Guid("{53b03c91-d9e8-4d8e-a6dc-7e7ac43b8e87}");
                case CarrierType.Other: return new Guid("{fd859b30-20fa-41dc-a449-cf71ead27e99}");
            }
            throw new NotSupportedException(type.ToString());
        }

        private static Guid GetOutOfBoxID(Flags type)
        {
            switch (type)
            {
                // The enum is reached through its global:: path because, inside this class, the
                // simple name Flags in an expression resolves to the inherited Flags member that
                // FindOutOfBoxFlag searches.
                case global::RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.Flags.University: return new Guid("{688c20bb-9609-4590-95c9-649ba65c06df}");
                case global::RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.Flags.Custom: return new Guid("{186b9781-04e3-4c8a-a872-fe9fa1493914}");
            }
            throw new NotSupportedException(type.ToString());
        }

        /// <summary>
        /// Sets Parent on the object FindUserDefinedType returns and hands back that same object. A
        /// null from FindUserDefinedType throws NullReferenceException at the assignment.
        /// </summary>
        private IUserDefinedType ConstructUserDefinedType(Guid id, IUserDefinedType parent)
        {
            var type = FindUserDefinedType(id);
            type.Parent = parent;
            return type;
        }

        /// <summary>
        /// Calls creator once for each value of TK in Enum.GetValues order, which is ascending by
        /// underlying value rather than declaration order. An exception from creator ends the loop,
        /// and no partial list is returned.
        /// </summary>
        private static IList<T> CreateOutOfBoxTypes<TK, T>(ModelUtil.TypeCreator<TK, T> creator) where T : class
        {
            var typeList = new List<T>();

            // Enum.GetValues requires TK to be an enum type and throws ArgumentException
            // otherwise. The generic constraint covers only T, not TK.
            foreach (TK type in Enum.GetValues(typeof(TK)))
            {
                var model = creator(type);
                // A null from the creator is left out, so the list can be shorter than the enum.
                // For example, an implement model with no id gives null through
                // FindOutOfBoxImplementModelInternal and is dropped here.
                if (model != null)
                {
                    typeList.Add(model);
                }
            }

            return typeList;
        }

        /// <summary>
        /// Reads the named object from the Strings resources, casts it to byte[] and decompresses
        /// it. A resource of any other type throws InvalidCastException at the cast.
        /// </summary>
        private static byte[] ExtractFileBytes(string fileName)
        {
            return StreamUtil.Decompress((byte[])Strings.ResourceManager.GetObject(fileName));
        }

        /// <summary>
        /// Catches only NotSupportedException, the exception the GetOutOfBoxID overloads throw, and
        /// turns it into null so that CreateOutOfBoxTypes drops that value. Any other exception
        /// from the lookup still propagates.
        /// </summary>
        private IImplementModel FindOutOfBoxImplementModelInternal(ImplementModel type)
        {
            IImplementModel model = null;

            try
            {
                model = FindOutOfBoxImplementModel(type);
            }
            catch (NotSupportedException)
            {
            }

            return model;
        }
    }
}
