/*
 * Declares the contract for a factory that manages named profiles and creates setup models, file
 * streams and spatial objects; it extends IRcdModelFactory. SelectedProfile is read-only, so
 * SelectProfile is the declared way to choose a profile by name. The stream creators take fields
 * and setups built by the same factory. Many model creators take the results of other creators, so
 * callers build parents first: a client before its farm, a farm before its field, and a field
 * before its job field definition. The same holds for offsets, distances and boundary sequences,
 * which come before the settings objects that take them.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Drawing;
using OperationType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.OperationType;
using ChemicalType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ChemicalType;
using FertilizerType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.FertilizerType;
using VariableRepresentationColumn = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories
{
    /// <summary>
    /// RCD model factory
    /// </summary>
    public interface IRcdProfileModelFactory : IRcdModelFactory
    {
        // Display, version, and profile info
        string BaseCardPath { get; }
        string StandardProfileSubdirectory { get; }
        /// <summary>
        /// MaxProfileNameLength lets callers check a name's length before passing it to
        /// CreateProfile or RenameProfile; the interface does not say what those methods do with a
        /// longer name.
        /// </summary>
        int MaxProfileNameLength { get; }
        /// <summary>
        /// The interface gives no setter for AvailableProfiles or SelectedProfile, so which profile
        /// is current is chosen through SelectProfile rather than by assignment.
        /// </summary>
        IList<string> AvailableProfiles { get; }
        string SelectedProfile { get; }
        /// <summary>
        /// GlobalVersionFile is the one profile-level property with a setter, so callers can
        /// replace it as well as read it.
        /// </summary>
        GlobalVersionFile GlobalVersionFile { get; set; }
        string CardPath { get; }
        /// <summary>
        /// HidFiles is a method that returns an IEnumerable rather than a list, so a caller that
        /// needs a count or several passes should copy it into a collection first.
        /// </summary>
        System.Collections.Generic.IEnumerable<String> HidFiles();
        Guid HostID { get; }
        Guid AppID { get; }
        string ProductName { get; }
        DisplayInfo CurrentDisplayInfo { get; }
        // Profile creation/manipulation
        void SelectProfile(string profile);
        /// <summary>
        /// The two-argument overload adds a createIfNeeded flag, so a caller can ask for a profile
        /// that is not yet in AvailableProfiles; the one-argument form carries no such flag.
        /// </summary>
        void SelectProfile(string profile, bool createIfNeeded);
        IRxConverter CreateRxConverter();
        /// <summary>
        /// CreateProfile returns a string, and nothing in the signature requires it to equal
        /// profileName, so callers that need the resulting name should take it from the return
        /// value.
        /// </summary>
        string CreateProfile(string profileName);
        /// <summary>
        /// The one-argument RenameProfile names no source profile, so the profile it renames comes
        /// from the factory's state rather than its arguments; the two-argument form names both.
        /// </summary>
        void RenameProfile(string newProfileName);
        void RenameProfile(string existingProfileName, string newProfileName);
        void DeleteProfile(string profileName);

        // Files
        ISetupStream CreateSetupStream();
        /// <summary>
        /// CreateSetupStream has a parameterless form and one that takes an ISetup, such as one
        /// built by CreateSetup.
        /// </summary>
        ISetupStream CreateSetupStream(ISetup setup);
        IGlobalABCurveStream CreateGlobalABCurveStream();
        /// <summary>
        /// Field streams take the IField they belong to; CreateFieldExportStream also accepts a
        /// bare field Guid for callers that hold only the id.
        /// </summary>
        IFieldABCurveStream CreateFieldABCurveStream(IField field);
        IFieldExportStream CreateFieldExportStream(IField field);
        IFieldExportStream CreateFieldExportStream(Guid fieldId);
        IFieldImportExportStream CreateFieldImportExportStream(IField field);
        /// <summary>
        /// CreateFieldFlagStream takes the flags as a separate list rather than reading them from
        /// the field; they can come from CreateFlag or CreateOutOfBoxFlags.
        /// </summary>
        IFieldFlagStream CreateFieldFlagStream(IField field, IList<IFlag> flags);
        ISurfaceWaterManagementStream CreateSurfaceWaterManagementStream(IField field);
        IGlobalStream CreateGlobalStream();
        /// <summary>
        /// CreateLoadStream takes its card path, file path and display info as arguments instead of
        /// reading CardPath and CurrentDisplayInfo, whose types match, so callers may pass either
        /// the factory's own values or different ones.
        /// </summary>
        ILoadStream CreateLoadStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

        // Model classes we generally need one of
        IRcdCardModel CreateRcdCardModel();
        ISetup CreateSetup();
        IDefaultSeedLot CreateDefaultSeedLot();
        ISeedWeight CreateSeedWeight();

        // Models
        // Setup
        IBrand CreateBrand(string name);
        /// <summary>
        /// From here on most model creators come in pairs: one overload takes a leading Guid id and
        /// the other does not, and the rest of the arguments are the same. The Guid form lets the
        /// caller fix the new object's identity.
        /// </summary>
        IBrand CreateBrand(Guid id, string name);
        IOperator CreateOperator(string name);
        IOperator CreateOperator(Guid id, string name);
        /// <summary>
        /// A product mix takes a total solutionRate and a list of components, each built by
        /// CreateProductMixComponent with its own product and rate; the signature enforces no
        /// relation between the component rates and the total.
        /// </summary>
        IProductMix CreateProductMix(string name, VariableNumber solutionRate, IList<IProductMixComponent> productComponents);
        IProductMix CreateProductMix(Guid id, string name, VariableNumber solutionRate, IList<IProductMixComponent> productComponents);
        IProductMixComponent CreateProductMixComponent(IProduct product, VariableNumber solutionRate);
        /// <summary>
        /// CreateProductMixCarrier takes the same arguments as CreateProductMixComponent but
        /// returns IProductMixCarrier.
        /// </summary>
        IProductMixCarrier CreateProductMixCarrier(IProduct product, VariableNumber solutionRate);
        IClient CreateClient(string name);
        IClient CreateClient(Guid id, string name);
        /// <summary>
        /// Farm creation needs an existing IClient, and field creation below needs an IFarm, so
        /// clients are built first.
        /// </summary>
        IFarm CreateFarm(string name, IClient client);
        IFarm CreateFarm(Guid id, string name, IClient client);
        /// <summary>
        /// Field area is passed as a VariableNumber rather than a double, as are most measurements
        /// in this interface.
        /// </summary>
        IField CreateField(string name, IFarm farm, VariableNumber area);
        IField CreateField(Guid id, string name, IFarm farm, VariableNumber area);
        ITask CreateTask(string name);
        ITask CreateTask(Guid id, string name);
        /// <summary>
        /// Jobs take one IJobTask and either a single IJobFieldDefinition or a list of them; field
        /// definitions come from CreateJobFieldDefinition and tasks from CreateJobTask.
        /// </summary>
        IJob CreateJob(string name, IJobTask task, IJobFieldDefinition fieldDefinition);
        IJob CreateJob(Guid id, string name, IJobTask task, IJobFieldDefinition fieldDefinition);
        IJob CreateJob(string name, IJobTask task, IList<IJobFieldDefinition> fieldDefinitions);
        IJob CreateJob(Guid id, string name, IJobTask task, IList<IJobFieldDefinition> fieldDefinitions);
        IJobTask CreateJobTask(string name);
        IJobTask CreateJobTask(Guid id, string name);
        /// <summary>
        /// Operations use int ids and group ids rather than Guids, and they have no Guid-paired
        /// overload.
        /// </summary>
        IOperation CreateOperation(int id, int groupId, OperationType type);
        /// <summary>
        /// The three CreateOperationalValue overloads wrap a defined type value, a number or a user
        /// defined type instance, and all three return the same IOperationalValue type.
        /// </summary>
        IOperationalValue CreateOperationalValue(DefinedTypeValue val);
        IOperationalValue CreateOperationalValue(VariableNumber val);
        IOperationalValue CreateOperationalValue(IUserDefinedTypeInstance val);
        /// <summary>
        /// A job field definition takes the field, an int fieldSequence and a plannedFieldArea,
        /// which is passed separately from the area given to CreateField.
        /// </summary>
        IJobFieldDefinition CreateJobFieldDefinition(IField field, int fieldSequence,
                                                     VariableNumber plannedFieldArea);
        /// <summary>
        /// operationId is an int, the same type as the id passed to CreateOperation, while the
        /// referenced layer is named by a Guid and a representation string.
        /// </summary>
        IJobPrescriptionLayerReference CreateJobRxLayerReference(Guid rxId, string rxRepresentation, int operationId);
        /// <summary>
        /// Implements need an IImplementType, built by CreateImplementType or
        /// CreateOutOfBoxImplementType.
        /// </summary>
        IImplement CreateImplement(Guid id, string name, string serialNumber, IImplementType type);
        IImplement CreateImplement(string name, string serialNumber, IImplementType type);
        IImplementType CreateImplementType(string name);
        IImplementType CreateImplementType(Guid id, string name);
        /// <summary>
        /// Machines likewise need an IMachineType from CreateMachineType or
        /// CreateOutOfBoxMachineType.
        /// </summary>
        IMachine CreateMachine(string name, string serialNumber, IMachineType type);
        IMachine CreateMachine(Guid id, string name, string serialNumber, IMachineType type);
        IMachineType CreateMachineType(string name);
        IMachineType CreateMachineType(Guid id, string name);
        IUserDefinedType CreateUserDefinedType(string name);
        IUserDefinedType CreateUserDefinedType(Guid id, string name);
        /// <summary>
        /// The parent overloads let a user defined type be created beneath an existing one, with or
        /// without a Guid id.
        /// </summary>
        IUserDefinedType CreateUserDefinedType(string name, IUserDefinedType parent);
        IUserDefinedType CreateUserDefinedType(Guid id, string name, IUserDefinedType parent);
        IUserDefinedTypeInstance CreateUserDefinedTypeInstance(string name);
        IUserDefinedTypeInstance CreateUserDefinedTypeInstance(Guid id, string name);
        /// <summary>
        /// Crops use int ids rather than Guids; the second overload adds an int legacyTag.
        /// </summary>
        ICrop CreateCrop(int id, string name);
        ICrop CreateCrop(int id, int legacyTag, string name);
        ICropVariety CreateCropVariety(string name);
        ICropVariety CreateCropVariety(Guid id, string name);
        IProductType CreateChemicalType(string name);
        IProductType CreateChemicalType(Guid id, string name);
        IProductType CreateFertilizerType(string name);
        IProductType CreateFertilizerType(Guid id, string name);
        /// <summary>
        /// Chemical types and fertilizer types are both IProductType, so the signatures do not stop
        /// a fertilizer type from being passed to CreateChemical, or the reverse; callers must keep
        /// them apart.
        /// </summary>
        IChemical CreateChemical(string name, IProductType chemicalType);
        IChemical CreateChemical(Guid id, string name, IProductType chemicalType);
        IFertilizer CreateFertilizer(string name, IProductType fertilizerType);
        IFertilizer CreateFertilizer(Guid id, string name, IProductType fertilizerType);
        IFlag CreateFlag(string name);
        IFlag CreateFlag(Guid id, string name);
        IMachineModel CreateMachineModel(string name, int modelId, IMachineType machineType);
        IMachineModel CreateMachineModel(Guid id, string name, int modelId, IMachineType machineType);
        IMachineDefinition CreateMachineDefinition();
        /// <summary>
        /// CreateMachineSettings takes an IMachineOffsets, so CreateMachineOffsets is called first.
        /// </summary>
        IMachineSettings CreateMachineSettings(IMachineOffsets offsets);
        IMachineOffsets CreateMachineOffsets(
            VariableNumber receiverOffset, VariableNumber gpsToNonSteeringAxleOffset);
        /// <summary>
        /// turnSensitivity is a byte, so only values from 0 to 255 can be passed, while turnRadius
        /// is a VariableNumber.
        /// </summary>
        IMachineAutomationSettings CreateMachineAutomationSettings(VariableNumber turnRadius, byte turnSensitivity);
        IConnectionDistance CreateConnectionDistance(
            DefinedTypeValue connType, VariableNumber nonSteeringAxleToConnOffset);
        IImplementModel CreateImplementModel(string name, int modelId, IImplementType implementType);
        IImplementModel CreateImplementModel(Guid id, string name, int modelId, IImplementType implementType);
        IImplementDefinition CreateImplementDefinition();
        /// <summary>
        /// Implement settings need offsets from CreateImplementOffsets, which in turn need an
        /// IReferencePoint from CreateRefPoint. They also need two IDistanceChoice values from
        /// CreateDistance.
        /// </summary>
        IImplementSettings CreateImplementSettings(
            IImplementOffsets offsets, IDistanceChoice implementWidth, VariableNumber physicalImplementWidth,
            IDistanceChoice trackSpacing);
        IImplementOffsets CreateImplementOffsets(
            IReferencePoint controlPoint, VariableNumber implementLength, VariableNumber frontOffset);
        /// <summary>
        /// The automation settings take an IImplementBoundarySequences, built by the parameterless
        /// CreateImplementBoundarySequences, as their last argument.
        /// </summary>
        IImplementAutomationSettings CreateImplementAutomationSettings(
            DefinedTypeValue headlandCoverageSetting, DefinedTypeValue passableCoverageSetting,
            VariableNumber turnRadius, IImplementBoundarySequences boundarySequences);
        IImplementBoundarySequences CreateImplementBoundarySequences();
        IBoundarySequence CreateBoundarySequence();
        ISequence CreateSequence(string name);
        ISequence CreateSequence(Guid id, string name);
        IFunctionDefinition CreateFunctionDefinition();

        // Services
        IDistanceChoice CreateDistance(VariableNumber variableDistance);
        /// <summary>
        /// An IDistanceChoice is built from either a plain distance or an IRowDistance; the row
        /// form comes from CreateRowDistance, which takes a row count and a row width.
        /// </summary>
        IDistanceChoice CreateDistance(IRowDistance rowDistance);
        IRowDistance CreateRowDistance(VariableNumber numRows, VariableNumber rowWidth);
        IReferencePoint CreateRefPoint(VariableNumber inlineOffset, VariableNumber lateralOffset);
        /// <summary>
        /// Receiver points take an optional third offset; the two-argument overload leaves it out.
        /// </summary>
        IReceiverPoint CreateReceiverPoint(
            VariableNumber inlineOffset, VariableNumber lateralOffset, VariableNumber verticalToCuttingEdgeOffset);
        IReceiverPoint CreateReceiverPoint(VariableNumber inlineOffset, VariableNumber lateralOffset);
        /// <summary>
        /// Product details are typed by ProductDetailType and hold either a VariableNumber or a
        /// bool, and each form has a Guid-paired overload.
        /// </summary>
        IProductDetail CreateProductDetail(string name, ProductDetailType type, VariableNumber value);
        IProductDetail CreateProductDetail(Guid id, string name, ProductDetailType type, VariableNumber value);
        IProductDetail CreateProductDetail(string name, ProductDetailType type, bool value);
        IProductDetail CreateProductDetail(Guid id, string name, ProductDetailType type, bool value);
        ITankFillCalculatorMix CreateTankFillCalculatorMix();
        ITankFillCalculatorMix CreateTankFillCalculatorMix(Guid id);
        IJobNote CreateJobNote(string content);
        IJobNote CreateJobNote(Guid id, string content);
        /// <summary>
        /// The look-ahead on and off times are bare doubles, unlike the VariableNumber measurements
        /// elsewhere, so no unit travels with the value.
        /// </summary>
        ILookAheadTimes CreateLookAheadTimes(double onTime, double offTime, OperationType operationType);
        /// <summary>
        /// A product transport names its product either as any IBrandedEntity or as an IProductMix;
        /// CreateOtherTransport instead takes a user defined type instance.
        /// </summary>
        IProductTransport CreateProductTransport(TransportProductClass productClass, IBrandedEntity product);
        IProductTransport CreateProductTransport(TransportProductClass productClass, IProductMix productMix);
        IOtherTransport CreateOtherTransport(IUserDefinedTypeInstance udtInstance);

        /// <summary>
        /// Product info ties a product Guid and a VarietyColor to a list of row ranges from
        /// CreateOperationRowRange, each given by a start and an end row index.
        /// </summary>
        IProductInfo CreateProductInfo(Guid productId, VarietyColor color, IList<IOperationRowRange> rows);
        IOperationRowRange CreateOperationRowRange(int startRowIndex, int endRowIndex);

        // Spatial Classes
        IABCurve CreateABCurve(
            string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading,
            VariableNumber eastShiftComponent, VariableNumber northShiftComponent);
        IABCurve CreateABCurve(
            Guid id, string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading,
            VariableNumber eastShiftComponent, VariableNumber northShiftComponent);
        ITramLineAttribute CreateTramLineAttribute(int tramOffset, int tramSpacing);
        IABLineSpatialProjection CreateABLineSpatialProjection(VariableNumber elevation, ProjectionType projectionType);
        /// <summary>
        /// Unlike CreateABCurve, CreateABLine takes the distinct IAPoint and IBPoint types from
        /// CreateAPoint and CreateBPoint, and it takes a saveMethod where CreateABCurve takes an
        /// IMBR.
        /// </summary>
        IABLine CreateABLine(
            string name, IAPoint a, IBPoint b, DefinedTypeValue saveMethod, VariableNumber heading,
            VariableNumber eastShiftComponent, VariableNumber northShiftComponent);
        IABLine CreateABLine(
            Guid id, string name, IAPoint a, IBPoint b, DefinedTypeValue saveMethod, VariableNumber heading,
            VariableNumber eastShiftComponent, VariableNumber northShiftComponent);
        IBenchmarkElevation CreateBenchmarkElevation(
            string name, DateTime recordedDate, IPoint controlPoint, VariableNumber elevation);
        IBenchmarkElevation CreateBenchmarkElevation(
            Guid id, string name, DateTime recordedDate, IPoint controlPoint, VariableNumber elevation);
        /// <summary>
        /// Boundaries, prescription layers and reference layers each accept their field as an
        /// IField or as its Guid, with and without a Guid id of their own, giving four overloads
        /// apiece.
        /// </summary>
        IBoundary CreateBoundary(BoundaryType type, Guid fieldId, IMBR mbr);
        IBoundary CreateBoundary(Guid id, BoundaryType type, Guid fieldId, IMBR mbr);
        IBoundary CreateBoundary(BoundaryType type, IField field, IMBR mbr);
        IBoundary CreateBoundary(Guid id, BoundaryType type, IField field, IMBR mbr);
        /// <summary>
        /// Boundary attributes take an optional int id rather than a Guid.
        /// </summary>
        IBoundaryAttribute CreateBoundaryAttribute(bool isExterior);
        IBoundaryAttribute CreateBoundaryAttribute(int id, bool isExterior);
        /// <summary>
        /// Headland groups always need an exterior offset, while the interior offset is optional.
        /// With and without a Guid id, this gives four overloads.
        /// </summary>
        IHeadlandGroup CreateHeadland(
            string name, VariableNumber exteriorOffset);
        IHeadlandGroup CreateHeadland(
            string name, VariableNumber exteriorOffset, VariableNumber interiorOffset);
        IHeadlandGroup CreateHeadland(
            Guid id, string name, VariableNumber exteriorOffset);
        IHeadlandGroup CreateHeadland(
            Guid id, string name, VariableNumber exteriorOffset, VariableNumber interiorOffset);
        ICircleTrack CreateCircleTrack(
            string name, IPoint centerPoint, DefinedTypeValue saveMethod, VariableNumber radiusOffset,
            VariableNumber radialHeading, VariableNumber radialShift);
        ICircleTrack CreateCircleTrack(
            Guid id, string name, IPoint centerPoint, DefinedTypeValue saveMethod, VariableNumber radiusOffset,
            VariableNumber radialHeading, VariableNumber radialShift);
        IContourData CreateContourData(IMBR mbr, VariableRepresentationColumn elevationColumn);
        IContourData CreateContourData(Guid id, IMBR mbr, VariableRepresentationColumn elevationColumn);
        /// <summary>
        /// These obsolete overloads lack the trailing name; each attribute points callers to the
        /// overload declared just after it, which adds the name.
        /// </summary>
        [Obsolete("Use CreateCurvedTrackLine(IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name)")]
        ICurvedTrackLine CreateCurvedTrackLine(
            IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);
        ICurvedTrackLine CreateCurvedTrackLine(
            IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent,
            string name);
        [Obsolete("Use CreateCurvedTrackLine(Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name)")]
        ICurvedTrackLine CreateCurvedTrackLine(
            Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent,
            VariableNumber northShiftComponent);
        ICurvedTrackLine CreateCurvedTrackLine(
            Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent,
            VariableNumber northShiftComponent, string name);
        /// <summary>
        /// Depression maps name their class column by string, while contour data takes a
        /// VariableRepresentationColumn, which the alias at the top of the file pins to the Spatial
        /// namespace.
        /// </summary>
        IDepressionMap CreateDepressionMap(IMBR mbr, string classColumnName);
        IDepressionMap CreateDepressionMap(Guid id, IMBR mbr, string classColumnName);
        IDitchData CreateDitchData(IMBR mbr, Guid trackId);
        IDitchData CreateDitchData(Guid id, IMBR mbr, Guid trackId);
        IDitchTrack CreateDitchTrack(IMBR mbr, ISpatialPoint refPoint);
        IDitchTrack CreateDitchTrack(Guid id, IMBR mbr, ISpatialPoint refPoint);
        IDitchTrackData CreateDitchTrackData(
            string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent,
            VariableNumber northShiftComponent);
        IDitchTrackData CreateDitchTrackData(
            Guid id, string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent,
            VariableNumber northShiftComponent);
        IDrainageMap CreateDrainageMap(IMBR mbr);
        IDrainageMap CreateDrainageMap(Guid id, IMBR mbr);
        /// <summary>
        /// Drain designs accept their ditch data either as an IDitchData from CreateDitchData or as
        /// its Guid, but in all four overloads the ditch track is passed by Guid.
        /// </summary>
        IDrainDesign CreateDrainDesign(IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, IDitchData ditchData, Guid ditchTrackId);
        IDrainDesign CreateDrainDesign(Guid id, IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, IDitchData ditchData, Guid ditchTrackId);
        IDrainDesign CreateDrainDesign(IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, Guid ditchDataId, Guid ditchTrackId);
        IDrainDesign CreateDrainDesign(Guid id, IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, Guid ditchDataId, Guid ditchTrackId);
        IFlagSessionLayer CreateFlagSessionLayer(Guid fieldId, IMBR mbr);
        IFlagSessionLayer CreateFlagSessionLayer(Guid id, Guid fieldId, IMBR mbr);
        ILeveeTrack CreateLeveeTrack(IMBR mbr, ISpatialPoint refPoint);
        ILeveeTrack CreateLeveeTrack(Guid id, IMBR mbr, ISpatialPoint refPoint);
        ILeveeTrackData CreateLeveeTrackData(
            string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent,
            VariableNumber northShiftComponent);
        ILeveeTrackData CreateLeveeTrackData(
            Guid id, string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent,
            VariableNumber northShiftComponent);
        /// <summary>
        /// CreateMBR takes its bounds in north, south, east, west order; the second overload puts
        /// source and target unit-of-measure strings before the same four doubles.
        /// </summary>
        IMBR CreateMBR(double north, double south, double east, double west);
        IMBR CreateMBR(string sourceUom, string targetUom, double north, double south, double east, double west);
        /// <summary>
        /// Points take longitude before latitude, which is x-then-y order and the reverse of the
        /// common latitude-first way of writing coordinates.
        /// </summary>
        IAPoint CreateAPoint(double longitude, double latitude);
        IBPoint CreateBPoint(double longitude, double latitude);
        ISpatialPoint CreateSpatialPoint(double longitude, double latitude);
        ISpatialPoint CreateSpatialPoint(VariableNumber longitude, VariableNumber latitude);
        IPrescriptionLayer CreateRxLayer(string name, Guid fieldId, IMBR mbr);
        IPrescriptionLayer CreateRxLayer(Guid id, string name, Guid fieldId, IMBR mbr);
        IPrescriptionLayer CreateRxLayer(string name, IField field, IMBR mbr);
        IPrescriptionLayer CreateRxLayer(Guid id, string name, IField field, IMBR mbr);
        /// <summary>
        /// Prescription data is keyed by a dataPlaneId string and names its product either as an
        /// IBrandedEntity or by Guid.
        /// </summary>
        IPrescriptionData CreateRxData(
            string dataPlaneId, IBrandedEntity product, PrescriptionType type);
        IPrescriptionData CreateRxData(string dataPlaneId, Guid productId, PrescriptionType type);
        IReferenceData CreateReferenceData(string dataPlaneId);

        IReferenceLayer CreateReferenceLayer(string name, IField field, IMBR mbr);
        IReferenceLayer CreateReferenceLayer(Guid id, string name, IField field, IMBR mbr);
        IReferenceLayer CreateReferenceLayer(string name, Guid fieldId, IMBR mbr);
        IReferenceLayer CreateReferenceLayer(Guid id, string name, Guid fieldId, IMBR mbr);
        /// <summary>
        /// A background image pairs a System.Drawing Bitmap with either ranged or string legends.
        /// Each legend set comes from a parameterless creator, and its entries come from the
        /// single-legend creators below.
        /// </summary>
        IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage,
            IBackgroundImageRangedLegends backgroundImageLegends);

        IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage,
            IBackgroundImageStringLegends backgroundImageLegends);

        IBackgroundImageRangedLegends CreateBackgroundImageRangedLegends();
        IBackgroundImageStringLegends CreateBackgroundImageStringLegends();
        /// <summary>
        /// A ranged legend entry gives one RcdColor to a minimum and maximum value in a stated unit
        /// of measure; a string legend entry pairs a color with text.
        /// </summary>
        IBackgroundImageRangedLegend CreateBackgroundImageRangedLegend(RcdColor color, double minimumValue,
            double maximumValue, UnitOfMeasure unitOfMeasure);

        IBackgroundImageStringLegend CreateBackgroundImageStringLegend(RcdColor color, string legendText);
        ISurveyData CreateSurveyData(IMBR mbr);
        ISurveyData CreateSurveyData(Guid id, IMBR mbr);
        /// <summary>
        /// The alias map gives each product Guid one byte, so a single variety data set can hold at
        /// most 256 distinct alias values.
        /// </summary>
        IVarietyData CreateVarietyData(IDictionary<Guid, byte> productAliasMap);
        /// <summary>
        /// Variety locator layers take the IVarietyData built by CreateVarietyData.
        /// </summary>
        IVarietyLocatorLayer CreateVarietyLocatorLayer(IMBR mbr, IVarietyData varietyData);
        IVarietyLocatorLayer CreateVarietyLocatorLayer(Guid id, IMBR mbr, IVarietyData varietyData);

        // Models for products around since initial releases.
        IImplementModel CreateOutOfBoxImplementModel(ImplementModel type);
        /// <summary>
        /// Out-of-the-box creators turn an enum value into a prebuilt model, so each can only
        /// produce the values its enum defines.
        /// </summary>
        IMachineModel CreateOutOfBoxMachineModel(MachineModel type);

        IImplementType CreateOutOfBoxImplementType(ImplementType type);
        IMachineType CreateOutOfBoxMachineType(MachineType type);

        /// <summary>
        /// The tillage, tillage practice, load cart and residue management types take an
        /// includeInstances flag and have matching single-instance and list creators; the remaining
        /// out-of-the-box user defined types take no arguments.
        /// </summary>
        IUserDefinedType CreateOutOfBoxTillageType(bool includeInstances);
        IUserDefinedTypeInstance CreateOutOfBoxTillageTypeInstance(TillageType type);
        IUserDefinedType CreateOutOfBoxTillagePractice(bool includeInstances);
        IUserDefinedTypeInstance CreateOutOfBoxTillagePracticeInstance(TillagePractice type);
        IUserDefinedType CreateOutOfBoxLoadCartType(bool includeInstances);
        IUserDefinedTypeInstance CreateOutOfBoxLoadCartTypeInstance(LoadCartType type);
        IUserDefinedType CreateOutOfBoxResidueManagementType(bool includeInstances);
        IUserDefinedTypeInstance CreateOutOfBoxResidueManagementTypeInstance(ResidueManagementType type);
        IUserDefinedType CreateOutOfBoxOtherType();
        IUserDefinedType CreateOutOfBoxTransportType();
        IUserDefinedType CreateOutOfBoxDumpCartType();
        IUserDefinedType CreateOutOfBoxBalingType();
        IUserDefinedType CreateOutOfBoxConditioningType();
        IUserDefinedType CreateOutOfBoxMiscellaneousType();
        IUserDefinedType CreateOutOfBoxMowingType();
        IUserDefinedType CreateOutOfBoxScoutingType();
        IUserDefinedType CreateOutOfBoxSoilSamplingType();

        IProductType CreateOutOfBoxChemicalType(ChemicalType type);
        IProductType CreateOutOfBoxFertilizerType(FertilizerType type);
        /// <summary>
        /// CreateOutOfBoxChemical takes a CarrierType, and CreateOutOfBoxCarrierChemicals below
        /// returns a list of the same IChemical type.
        /// </summary>
        IChemical CreateOutOfBoxChemical(CarrierType type);

        IFlag CreateOutOfBoxFlag(Flags type);

        // out of the box product collections
        IList<IChemical> CreateOutOfBoxCarrierChemicals();
        /// <summary>
        /// The list creators take no arguments and return one IList per kind, paralleling the
        /// single-item creators above.
        /// </summary>
        IList<IImplementModel> CreateOutOfBoxImplementModels();
        IList<IMachineModel> CreateOutOfBoxMachineModels();

        IList<IImplementType> CreateOutOfBoxImplementTypes();
        IList<IMachineType> CreateOutOfBoxMachineTypes();

        IList<IUserDefinedTypeInstance> CreateOutOfBoxTillageTypeInstances();
        IList<IUserDefinedTypeInstance> CreateOutOfBoxTillagePracticeInstances();
        IList<IUserDefinedTypeInstance> CreateOutOfBoxLoadCartTypeInstances();
        IList<IUserDefinedTypeInstance> CreateOutOfBoxResidueManagementTypeInstances();

        IList<IProductType> CreateOutOfBoxChemicalTypes();
        IList<IProductType> CreateOutOfBoxFertilizerTypes();
        IList<IFlag> CreateOutOfBoxFlags();
    }
}
