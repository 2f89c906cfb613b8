namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Models;
    using Models.RCD;
    using Models.RCD.ContractorDoc;
    using Models.RCD.Enums;
    using Models.RCD.Log;
    using Models.RCD.Setup;
    using Models.RCD.Spatial;
    using Representation.RepresentationSystem;
    using Representation.UnitSystem;
    using SpatialTools.Common;

    /// <summary>
    /// Thin facade: each method forwards to the injected creator with the same arguments, so
    /// defaults, ids and validation all come from the creator, not from here.
    /// </summary>
    public abstract class RcdModelFactory : ModelFactory, IRcdModelFactory
    {
        /// <summary>
        /// Default name used only by the obsolete curved track line overloads that take no name.
        /// </summary>
        private const string curvedTracklineName = "CurvedTrackLineType";
        /// <summary>
        /// Set once in the constructor and never reassigned in this class; every factory method
        /// depends on it.
        /// </summary>
        protected readonly ModelCreators.IRcdModelCreator RcdModelCreator;
        /// <summary>
        /// Each concrete factory decides how a converter is built for a given card; the public
        /// overload always passes the creator's current card path.
        /// </summary>
        protected abstract IRxConverter CreateRxConverter(string cardPath);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="rcdModelCreator">The Rcd model creator.</param>
        protected RcdModelFactory(ModelCreators.IRcdModelCreator rcdModelCreator)
            : base(rcdModelCreator.DisplayInfo, rcdModelCreator.HostID, rcdModelCreator.AppID)
        {
            // The base constructor has already read DisplayInfo, HostID and AppID from the
            // creator, so a null creator fails before this assignment is reached.
            RcdModelCreator = rcdModelCreator;
        }

        /// <summary>
        /// Creates a <see cref="ISetupStream"/> containing a new <see cref="ISetup"/>.
        /// </summary>
        /// <returns></returns>
        public ISetupStream CreateSetupStream()
        {
            return RcdModelCreator.CreateSetupStream();
        }

        /// <summary>
        /// Creates a <see cref="ISetupStream"/> containing the specified <see cref="ISetup"/>.
        /// </summary>
        /// <param name="setup">The setup.</param>
        /// <returns></returns>
        public ISetupStream CreateSetupStream(ISetup setup)
        {
            return RcdModelCreator.CreateSetupStream(setup);
        }

        /// <summary>
        /// Creates a <see cref="IGlobalABCurveStream"/>
        /// </summary>
        /// <returns></returns>
        public IGlobalABCurveStream CreateGlobalABCurveStream()
        {
            return RcdModelCreator.CreateGlobalABCurveStream();
        }

        /// <summary>
        /// Creates a <see cref="IFieldABCurveStream"/> for a field.
        /// </summary>
        /// <returns></returns>
        public IFieldABCurveStream CreateFieldABCurveStream(IField field)
        {
            return RcdModelCreator.CreateFieldABCurveStream(field);
        }

        /// <summary>
        /// Create a field Export <see cref="IFieldExportStream"/> from Setup fields.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public virtual IFieldExportStream CreateFieldExportStream(IField field)
        {
            return RcdModelCreator.CreateFieldExportStream(field);
        }

        /// <summary>
        /// Create a field Export <see cref="IFieldExportStream"/> from Setup fields.
        /// </summary>
        /// <param name="fieldId">Field ID from Setup database.</param>
        /// <returns>A <see cref="IFieldExportStream"/>.</returns>
        public virtual IFieldExportStream CreateFieldExportStream(Guid fieldId)
        {
            return RcdModelCreator.CreateFieldExportStream(fieldId);
        }

        /// <summary>
        /// Creates a field Import/Export <see cref="IFieldImportExportStream"/> using Setup fields.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public IFieldImportExportStream CreateFieldImportExportStream(IField field)
        {
            return RcdModelCreator.CreateFieldImportExportStream(field);
        }

        /// <summary>
        /// Creates a field <see cref="IFieldFlagStream"/> from Setup Fields.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="flags"></param>
        /// <returns></returns>
        public IFieldFlagStream CreateFieldFlagStream(IField field, IList<IFlag> flags)
        {
            return RcdModelCreator.CreateFieldFlagStream(field, flags);
        }

        /// <summary>
        /// Creates a field <see cref="ISurfaceWaterManagementStream"/> for a field.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public ISurfaceWaterManagementStream CreateSurfaceWaterManagementStream(IField field)
        {
            return RcdModelCreator.CreateSurfaceWaterManagementStream(field);
        }

        /// <summary>
        /// Creates a <see cref="IGlobalStream"/>.
        /// </summary>
        /// <returns></returns>
        public IGlobalStream CreateGlobalStream()
        {
            return RcdModelCreator.CreateGlobalStream();
        }

        /// <summary>
        /// Internal so only this assembly can build the global prescription stream for a field id
        /// and name.
        /// </summary>
        internal IFieldExportStream CreateGlobalRxStream(Guid fieldId, string name)
        {
            return RcdModelCreator.CreateGlobalRxStream(fieldId, name);
        }

        public ILoadStream CreateLoadStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return RcdModelCreator.CreateLoadStream(cardPath, filePath, currentDisplayInfo);
        }

        public virtual IRcdCardModel CreateCardModel()
        {
            return RcdModelCreator.CreateCardModel();
        }

        /// <summary>
        /// Alias that goes through the virtual CreateCardModel, so a subclass override of that
        /// method is honoured by both names.
        /// </summary>
        public virtual IRcdCardModel CreateRcdCardModel()
        {
            return CreateCardModel();
        }

        #region " Setup "
        public ISetup CreateSetup()
        {
            return RcdModelCreator.CreateSetup();
        }

        public IDefaultSeedLot CreateDefaultSeedLot()
        {
            return RcdModelCreator.CreateDefaultSeedLot();
        }

        public ISeedWeight CreateSeedWeight()
        {
            return RcdModelCreator.CreateSeedWeight();
        }

        public IBrand CreateBrand(string name)
        {
            return RcdModelCreator.CreateBrand(name);
        }

        public IBrand CreateBrand(Guid id, string name)
        {
            return RcdModelCreator.CreateBrand(id, name);
        }

        public IOperator CreateOperator(string name)
        {
            return RcdModelCreator.CreateOperator(name);
        }

        public IOperator CreateOperator(Guid id, string name)
        {
            return RcdModelCreator.CreateOperator(id, name);
        }

        public IProductMix CreateProductMix(string name, VariableNumber solutionRate, IList<IProductMixComponent> productComponents)
        {
            return RcdModelCreator.CreateProductMix(name, solutionRate, productComponents);
        }

        public IProductMix CreateProductMix(Guid id, string name, VariableNumber solutionRate, IList<IProductMixComponent> productComponents)
        {
            return RcdModelCreator.CreateProductMix(id, name, solutionRate, productComponents);
        }

        public IProductMixComponent CreateProductMixComponent(IProduct product, VariableNumber solutionRate)
        {
            return RcdModelCreator.CreateProductMixComponent(product, solutionRate);
        }

        public IProductMixCarrier CreateProductMixCarrier(IProduct product, VariableNumber solutionRate)
        {
            return RcdModelCreator.CreateProductMixCarrier(product, solutionRate);
        }

        public IClient CreateClient(string name)
        {
            return RcdModelCreator.CreateClient(name);
        }

        public IClient CreateClient(Guid id, string name)
        {
            return RcdModelCreator.CreateClient(id, name);
        }

        public IFarm CreateFarm(string name, IClient client)
        {
            return RcdModelCreator.CreateFarm(name, client);
        }

        public IFarm CreateFarm(Guid id, string name, IClient client)
        {
            return RcdModelCreator.CreateFarm(id, name, client);
        }

        public IField CreateField(string name, IFarm farm, VariableNumber area)
        {
            return RcdModelCreator.CreateField(name, farm, area);
        }

        public IField CreateField(Guid id, string name, IFarm farm, VariableNumber area)
        {
            return RcdModelCreator.CreateField(id, name, farm, area);
        }

        public ITask CreateTask(string name)
        {
            return RcdModelCreator.CreateTask(name);
        }

        public ITask CreateTask(Guid id, string name)
        {
            return RcdModelCreator.CreateTask(id, name);
        }

        public IJob CreateJob(string name, IJobTask task, IJobFieldDefinition fieldDefinition)
        {
            return RcdModelCreator.CreateJob(name, task, fieldDefinition);
        }

        public IJob CreateJob(Guid id, string name, IJobTask task, IJobFieldDefinition fieldDefinition)
        {
            return RcdModelCreator.CreateJob(id, name, task, fieldDefinition);
        }

        public IJob CreateJob(string name, IJobTask task, IList<IJobFieldDefinition> fieldDefinitions)
        {
            return RcdModelCreator.CreateJob(name, task, fieldDefinitions);
        }

        public IJob CreateJob(Guid id, string name, IJobTask task, IList<IJobFieldDefinition> fieldDefinitions)
        {
            return RcdModelCreator.CreateJob(id, name, task, fieldDefinitions);
        }

        public IJobTask CreateJobTask(string name)
        {
            return RcdModelCreator.CreateJobTask(name);
        }

        public IJobTask CreateJobTask(Guid id, string name)
        {
            return RcdModelCreator.CreateJobTask(id, name);
        }

        public IOperation CreateOperation(int id, int groupId, OperationType type)
        {
            return RcdModelCreator.CreateOperation(id, groupId, type);
        }

        public IOperationalValue CreateOperationalValue(DefinedTypeValue val)
        {
            return RcdModelCreator.CreateOperationalValue(val);
        }

        public IOperationalValue CreateOperationalValue(VariableNumber val)
        {
            return RcdModelCreator.CreateOperationalValue(val);
        }

        public IOperationalValue CreateOperationalValue(IUserDefinedTypeInstance val)
        {
            return RcdModelCreator.CreateOperationalValue(val);
        }

        public IJobFieldDefinition CreateJobFieldDefinition(IField field, int fieldSequence, VariableNumber plannedFieldArea)
        {
            return RcdModelCreator.CreateJobFieldDefinition(field, fieldSequence, plannedFieldArea);
        }

        public IJobPrescriptionLayerReference CreateJobRxLayerReference(Guid rxId, string rxRepresentation, int operationId)
        {
            return RcdModelCreator.CreateJobRxLayerReference(rxId, rxRepresentation, operationId);
        }

        public IImplement CreateImplement(Guid id, string name, string serialNumber, IImplementType type)
        {
            return RcdModelCreator.CreateImplement(id, name, serialNumber, type);
        }

        public IImplement CreateImplement(string name, string serialNumber, IImplementType type)
        {
            return RcdModelCreator.CreateImplement(name, serialNumber, type);
        }

        public IImplementType CreateImplementType(string name)
        {
            return RcdModelCreator.CreateImplementType(name);
        }

        public IImplementType CreateImplementType(Guid id, string name)
        {
            return RcdModelCreator.CreateImplementType(id, name);
        }

        public IMachine CreateMachine(string name, string serialNumber, IMachineType type)
        {
            return RcdModelCreator.CreateMachine(name, serialNumber, type);
        }

        public IMachine CreateMachine(Guid id, string name, string serialNumber, IMachineType type)
        {
            return RcdModelCreator.CreateMachine(id, name, serialNumber, type);
        }

        public IMachineType CreateMachineType(string name)
        {
            return RcdModelCreator.CreateMachineType(name);
        }

        public IMachineType CreateMachineType(Guid id, string name)
        {
            return RcdModelCreator.CreateMachineType(id, name);
        }

        public IUserDefinedType CreateUserDefinedType(string name)
        {
            return RcdModelCreator.CreateUserDefinedType(name);
        }

        public IUserDefinedType CreateUserDefinedType(Guid id, string name)
        {
            return RcdModelCreator.CreateUserDefinedType(id, name);
        }

        public IUserDefinedType CreateUserDefinedType(string name, IUserDefinedType parent)
        {
            return RcdModelCreator.CreateUserDefinedType(name, parent);
        }

        public IUserDefinedType CreateUserDefinedType(Guid id, string name, IUserDefinedType parent)
        {
            return RcdModelCreator.CreateUserDefinedType(id, name, parent);
        }

        public IUserDefinedTypeInstance CreateUserDefinedTypeInstance(string name)
        {
            return RcdModelCreator.CreateUserDefinedTypeInstance(name);
        }

        public IUserDefinedTypeInstance CreateUserDefinedTypeInstance(Guid id, string name)
        {
            return RcdModelCreator.CreateUserDefinedTypeInstance(id, name);
        }

        public ICrop CreateCrop(int id, string name)
        {
            return RcdModelCreator.CreateCrop(id, name);
        }

        public ICrop CreateCrop(int id, int legacyTag, string name)
        {
            return RcdModelCreator.CreateCrop(id, legacyTag, name);
        }

        public ICropVariety CreateCropVariety(string name)
        {
            return RcdModelCreator.CreateCropVariety(name);
        }

        public ICropVariety CreateCropVariety(Guid id, string name)
        {
            return RcdModelCreator.CreateCropVariety(id, name);
        }

        public IProductType CreateChemicalType(string name)
        {
            return RcdModelCreator.CreateChemicalType(name);
        }

        public IProductType CreateChemicalType(Guid id, string name)
        {
            return RcdModelCreator.CreateChemicalType(id, name);
        }

        public IProductType CreateFertilizerType(string name)
        {
            return RcdModelCreator.CreateFertilizerType(name);
        }

        public IProductType CreateFertilizerType(Guid id, string name)
        {
            return RcdModelCreator.CreateFertilizerType(id, name);
        }

        public IChemical CreateChemical(string name, IProductType chemicalType)
        {
            return RcdModelCreator.CreateChemical(name, chemicalType);
        }

        public IChemical CreateChemical(Guid id, string name, IProductType chemicalType)
        {
            return RcdModelCreator.CreateChemical(id, name, chemicalType);
        }

        public IFertilizer CreateFertilizer(string name, IProductType fertilizerType)
        {
            return RcdModelCreator.CreateFertilizer(name, fertilizerType);
        }

        public IFertilizer CreateFertilizer(Guid id, string name, IProductType fertilizerType)
        {
            return RcdModelCreator.CreateFertilizer(id, name, fertilizerType);
        }

        public IFlag CreateFlag(string name)
        {
            return RcdModelCreator.CreateFlag(name);
        }

        public IFlag CreateFlag(Guid id, string name)
        {
            return RcdModelCreator.CreateFlag(id, name);
        }

        public IMachineModel CreateMachineModel(string name, int modelId, IMachineType machineType)
        {
            return RcdModelCreator.CreateMachineModel(name, modelId, machineType);
        }

        public IMachineModel CreateMachineModel(Guid id, string name, int modelId, IMachineType machineType)
        {
            return RcdModelCreator.CreateMachineModel(id, name, modelId, machineType);
        }

        public IMachineDefinition CreateMachineDefinition()
        {
            return RcdModelCreator.CreateMachineDefinition();
        }

        public IMachineSettings CreateMachineSettings(IMachineOffsets offsets)
        {
            return RcdModelCreator.CreateMachineSettings(offsets);
        }

        public IMachineOffsets CreateMachineOffsets(VariableNumber receiverOffset, VariableNumber gpsToNonSteeringAxleOffset)
        {
            return RcdModelCreator.CreateMachineOffsets(receiverOffset, gpsToNonSteeringAxleOffset);
        }

        /// <summary>
        /// The sensitivity is a byte, so it can only be 0 to 255.
        /// </summary>
        public IMachineAutomationSettings CreateMachineAutomationSettings(VariableNumber turnRadius, byte turnSensitivity)
        {
            return RcdModelCreator.CreateMachineAutomationSettings(turnRadius, turnSensitivity);
        }

        public IConnectionDistance CreateConnectionDistance(DefinedTypeValue connType, VariableNumber nonSteeringAxleToConnOffset)
        {
            return RcdModelCreator.CreateConnectionDistance(connType, nonSteeringAxleToConnOffset);
        }

        public IImplementModel CreateImplementModel(string name, int modelId, IImplementType implementType)
        {
            return RcdModelCreator.CreateImplementModel(name, modelId, implementType);
        }

        public IImplementModel CreateImplementModel(Guid id, string name, int modelId, IImplementType implementType)
        {
            return RcdModelCreator.CreateImplementModel(id, name, modelId, implementType);
        }

        public IImplementDefinition CreateImplementDefinition()
        {
            return RcdModelCreator.CreateImplementDefinition();
        }

        public IImplementSettings CreateImplementSettings(IImplementOffsets offsets, IDistanceChoice implementWidth, VariableNumber physicalImplementWidth, IDistanceChoice trackSpacing)
        {
            return RcdModelCreator.CreateImplementSettings(offsets, implementWidth, physicalImplementWidth, trackSpacing);
        }

        public IImplementOffsets CreateImplementOffsets(IReferencePoint controlPoint, VariableNumber implementLength, VariableNumber frontOffset)
        {
            return RcdModelCreator.CreateImplementOffsets(controlPoint, implementLength, frontOffset);
        }

        public IImplementAutomationSettings CreateImplementAutomationSettings(DefinedTypeValue headlandCoverageSetting, DefinedTypeValue passableCoverageSetting, VariableNumber turnRadius, IImplementBoundarySequences boundarySequences)
        {
            return RcdModelCreator.CreateImplementAutomationSettings(headlandCoverageSetting, passableCoverageSetting, turnRadius, boundarySequences);
        }

        public IImplementBoundarySequences CreateImplementBoundarySequences()
        {
            return RcdModelCreator.CreateImplementBoundarySequences();
        }

        public IBoundarySequence CreateBoundarySequence()
        {
            return RcdModelCreator.CreateBoundarySequence();
        }

        public ISequence CreateSequence(string name)
        {
            return RcdModelCreator.CreateSequence(name);
        }

        public ISequence CreateSequence(Guid id, string name)
        {
            return RcdModelCreator.CreateSequence(id, name);
        }

        public IFunctionDefinition CreateFunctionDefinition()
        {
            return RcdModelCreator.CreateFunctionDefinition();
        }

        public IDistanceChoice CreateDistance(VariableNumber variableDistance)
        {
            return RcdModelCreator.CreateDistance(variableDistance);
        }

        public IDistanceChoice CreateDistance(IRowDistance rowDistance)
        {
            return RcdModelCreator.CreateDistance(rowDistance);
        }

        public IRowDistance CreateRowDistance(VariableNumber numRows, VariableNumber rowWidth)
        {
            return RcdModelCreator.CreateRowDistance(numRows, rowWidth);
        }

        public IReferencePoint CreateRefPoint(VariableNumber inlineOffset, VariableNumber lateralOffset)
        {
            return RcdModelCreator.CreateRefPoint(inlineOffset, lateralOffset);
        }

        public IReceiverPoint CreateReceiverPoint(VariableNumber inlineOffset, VariableNumber lateralOffset, VariableNumber verticalToCuttingEdgeOffset)
        {
            return RcdModelCreator.CreateReceiverPoint(inlineOffset, lateralOffset, verticalToCuttingEdgeOffset);
        }

        public IReceiverPoint CreateReceiverPoint(VariableNumber inlineOffset, VariableNumber lateralOffset)
        {
            return RcdModelCreator.CreateReceiverPoint(inlineOffset, lateralOffset);
        }

        public IProductDetail CreateProductDetail(string name, ProductDetailType type, VariableNumber value)
        {
            return RcdModelCreator.CreateProductDetail(name, type, value);
        }

        public IProductDetail CreateProductDetail(Guid id, string name, ProductDetailType type, VariableNumber value)
        {
            return RcdModelCreator.CreateProductDetail(id, name, type, value);
        }

        public IProductDetail CreateProductDetail(string name, ProductDetailType type, bool value)
        {
            return RcdModelCreator.CreateProductDetail(name, type, value);
        }

        public IProductDetail CreateProductDetail(Guid id, string name, ProductDetailType type, bool value)
        {
            return RcdModelCreator.CreateProductDetail(id, name, type, value);
        }

        public ITankFillCalculatorMix CreateTankFillCalculatorMix()
        {
            return RcdModelCreator.CreateTankFillCalculatorMix();
        }

        public ITankFillCalculatorMix CreateTankFillCalculatorMix(Guid id)
        {
            return RcdModelCreator.CreateTankFillCalculatorMix(id);
        }

        public IJobNote CreateJobNote(string content)
        {
            return RcdModelCreator.CreateJobNote(content);
        }

        public IJobNote CreateJobNote(Guid id, string content)
        {
            return RcdModelCreator.CreateJobNote(id, content);
        }

        /// <summary>
        /// Creates <see cref="ILookAheadTimes"/> with the given times.
        /// </summary>
        /// <param name="onTime"></param>
        /// <param name="offTime"></param>
        /// <param name="operationType"></param>
        /// <returns></returns>
        public virtual ILookAheadTimes CreateLookAheadTimes(double onTime, double offTime, OperationType operationType)
        {
            return RcdModelCreator.CreateLookAheadTimes(onTime, offTime, operationType);
        }

        public IProductTransport CreateProductTransport(TransportProductClass productClass, IBrandedEntity product)
        {
            return RcdModelCreator.CreateProductTransport(productClass, product);
        }

        public IProductTransport CreateProductTransport(TransportProductClass productClass, IProductMix productMix)
        {
            return RcdModelCreator.CreateProductTransport(productClass, productMix);
        }

        public IOtherTransport CreateOtherTransport(IUserDefinedTypeInstance udtInstance)
        {
            return RcdModelCreator.CreateOtherTransport(udtInstance);
        }

        public IProductInfo CreateProductInfo(Guid productId, VarietyColor color, IList<IOperationRowRange> rows)
        {
            return RcdModelCreator.CreateProductInfo(productId, color, rows);
        }

        public IOperationRowRange CreateOperationRowRange(int startRowIndex, int endRowIndex)
        {
            // The range is passed through unchecked here; any ordering or bounds rules on the
            // start and end rows are up to the creator.
            return RcdModelCreator.CreateOperationRowRange(startRowIndex, endRowIndex);
        }

        #endregion

        #region " Spatial "
        public IABCurve CreateABCurve(string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return RcdModelCreator.CreateABCurve(name, a, b, mbr, heading, eastShiftComponent, northShiftComponent);
        }

        public IABCurve CreateABCurve(Guid id, string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return RcdModelCreator.CreateABCurve(id, name, a, b, mbr, heading, eastShiftComponent, northShiftComponent);
        }

        /// <summary>
        /// Both tram values are plain ints passed through with no range check here.
        /// </summary>
        public ITramLineAttribute CreateTramLineAttribute(int tramOffset, int tramSpacing)
        {
            return RcdModelCreator.CreateTramLineAttribute(tramOffset, tramSpacing);
        }

        public IABLineSpatialProjection CreateABLineSpatialProjection(VariableNumber elevation, ProjectionType projectionType)
        {
            // Two steps in this order: the reference point built from the elevation must exist
            // before the projection that holds it can be built.
            ISpatialProjectionReferencePoint refPoint = RcdModelCreator.CreateABLineSpatialProjectionReferencePoint(elevation);
            return RcdModelCreator.CreateABLineSpatialProjection(refPoint, projectionType);
        }

        public IABLine CreateABLine(string name, IAPoint a, IBPoint b, DefinedTypeValue saveMethod, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return RcdModelCreator.CreateABLine(name, a, b, saveMethod, heading, eastShiftComponent, northShiftComponent);
        }

        public IABLine CreateABLine(Guid id, string name, IAPoint a, IBPoint b, DefinedTypeValue saveMethod, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return RcdModelCreator.CreateABLine(id, name, a, b, saveMethod, heading, eastShiftComponent, northShiftComponent);
        }

        public IBenchmarkElevation CreateBenchmarkElevation(string name, DateTime recordedDate, IPoint controlPoint, VariableNumber elevation)
        {
            return RcdModelCreator.CreateBenchmarkElevation(name, recordedDate, controlPoint, elevation);
        }

        public IBenchmarkElevation CreateBenchmarkElevation(Guid id, string name, DateTime recordedDate, IPoint controlPoint, VariableNumber elevation)
        {
            return RcdModelCreator.CreateBenchmarkElevation(id, name, recordedDate, controlPoint, elevation);
        }

        public IBoundary CreateBoundary(BoundaryType type, Guid fieldId, IMBR mbr)
        {
            return RcdModelCreator.CreateBoundary(type, fieldId, mbr);
        }

        public IBoundary CreateBoundary(Guid id, BoundaryType type, Guid fieldId, IMBR mbr)
        {
            return RcdModelCreator.CreateBoundary(id, type, fieldId, mbr);
        }

        public IBoundary CreateBoundary(BoundaryType type, IField field, IMBR mbr)
        {
            return RcdModelCreator.CreateBoundary(type, field, mbr);
        }

        public IBoundary CreateBoundary(Guid id, BoundaryType type, IField field, IMBR mbr)
        {
            return RcdModelCreator.CreateBoundary(id, type, field, mbr);
        }

        public IBoundaryAttribute CreateBoundaryAttribute(bool isExterior)
        {
            return RcdModelCreator.CreateBoundaryAttribute(isExterior);
        }

        public IBoundaryAttribute CreateBoundaryAttribute(int id, bool isExterior)
        {
            return RcdModelCreator.CreateBoundaryAttribute(id, isExterior);
        }

        public IHeadlandGroup CreateHeadland(string name, VariableNumber exteriorOffset)
        {
            return RcdModelCreator.CreateHeadland(name, exteriorOffset);
        }

        public IHeadlandGroup CreateHeadland(string name, VariableNumber exteriorOffset, VariableNumber interiorOffset)
        {
            return RcdModelCreator.CreateHeadland(name, exteriorOffset, interiorOffset);
        }

        public IHeadlandGroup CreateHeadland(Guid id, string name, VariableNumber exteriorOffset)
        {
            return RcdModelCreator.CreateHeadland(id, name, exteriorOffset);
        }

        public IHeadlandGroup CreateHeadland(Guid id, string name, VariableNumber exteriorOffset, VariableNumber interiorOffset)
        {
            return RcdModelCreator.CreateHeadland(id, name, exteriorOffset, interiorOffset);
        }

        public ICircleTrack CreateCircleTrack(string name, IPoint centerPoint, DefinedTypeValue saveMethod, VariableNumber radiusOffset, VariableNumber radialHeading, VariableNumber radialShift)
        {
            return RcdModelCreator.CreateCircleTrack(name, centerPoint, saveMethod, radiusOffset, radialHeading, radialShift);
        }

        public ICircleTrack CreateCircleTrack(Guid id, string name, IPoint centerPoint, DefinedTypeValue saveMethod, VariableNumber radiusOffset, VariableNumber radialHeading, VariableNumber radialShift)
        {
            return RcdModelCreator.CreateCircleTrack(id, name, centerPoint, saveMethod, radiusOffset, radialHeading, radialShift);
        }

        public IContourData CreateContourData(IMBR mbr, VariableRepresentationColumn elevationColumn)
        {
            return RcdModelCreator.CreateContourData(mbr, elevationColumn);
        }

        public IContourData CreateContourData(Guid id, IMBR mbr, VariableRepresentationColumn elevationColumn)
        {
            return RcdModelCreator.CreateContourData(id, mbr, elevationColumn);
        }

        [Obsolete("Use CreateCurvedTrackLine(IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name)")]
        public ICurvedTrackLine CreateCurvedTrackLine(IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            // Keeps the old four-argument call working by naming the track line with the fixed
            // default name, so every line made this way carries the same name.
            return CreateCurvedTrackLine(mbr, refPoint, eastShiftComponent, northShiftComponent, curvedTracklineName);
        }

        public ICurvedTrackLine CreateCurvedTrackLine(IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name)
        {
            // A fresh id is made on every call, so calling twice with the same arguments yields
            // two distinct track lines rather than one.
            return RcdModelCreator.CreateCurvedTrackLine(Guid.NewGuid(), mbr, refPoint, eastShiftComponent, northShiftComponent, name);
        }

        [Obsolete("Use CreateCurvedTrackLine(Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name)")]
        public ICurvedTrackLine CreateCurvedTrackLine(Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            // Same defaulting as the id-less obsolete overload, but the caller's id is kept.
            return CreateCurvedTrackLine(id, mbr, refPoint, eastShiftComponent, northShiftComponent, curvedTracklineName);
        }

        public ICurvedTrackLine CreateCurvedTrackLine(Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name)
        {
            return RcdModelCreator.CreateCurvedTrackLine(id, mbr, refPoint, eastShiftComponent, northShiftComponent, name);
        }

        public IDepressionMap CreateDepressionMap(IMBR mbr, string classColumnName)
        {
            return RcdModelCreator.CreateDepressionMap(mbr, classColumnName);
        }

        public IDepressionMap CreateDepressionMap(Guid id, IMBR mbr, string classColumnName)
        {
            return RcdModelCreator.CreateDepressionMap(id, mbr, classColumnName);
        }

        public IDitchData CreateDitchData(IMBR mbr, Guid trackId)
        {
            return RcdModelCreator.CreateDitchData(mbr, trackId);
        }

        public IDitchData CreateDitchData(Guid id, IMBR mbr, Guid trackId)
        {
            return RcdModelCreator.CreateDitchData(id, mbr, trackId);
        }

        public IDitchTrack CreateDitchTrack(IMBR mbr, ISpatialPoint refPoint)
        {
            return RcdModelCreator.CreateDitchTrack(mbr, refPoint);
        }

        public IDitchTrack CreateDitchTrack(Guid id, IMBR mbr, ISpatialPoint refPoint)
        {
            return RcdModelCreator.CreateDitchTrack(id, mbr, refPoint);
        }

        public IDitchTrackData CreateDitchTrackData(string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return RcdModelCreator.CreateDitchTrackData(name, a, b, mbr, heading, eastShiftComponent, northShiftComponent);
        }

        public IDitchTrackData CreateDitchTrackData(Guid id, string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return RcdModelCreator.CreateDitchTrackData(id, name, a, b, mbr, heading, eastShiftComponent, northShiftComponent);
        }

        public IDrainageMap CreateDrainageMap(IMBR mbr)
        {
            return RcdModelCreator.CreateDrainageMap(mbr);
        }

        public IDrainageMap CreateDrainageMap(Guid id, IMBR mbr)
        {
            return RcdModelCreator.CreateDrainageMap(id, mbr);
        }

        public IDrainDesign CreateDrainDesign(IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, IDitchData ditchData, Guid ditchTrackId)
        {
            return RcdModelCreator.CreateDrainDesign(mbr, drainType, equipmentWidth, cutVolume, ditchData, ditchTrackId);
        }

        public IDrainDesign CreateDrainDesign(Guid id, IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, IDitchData ditchData, Guid ditchTrackId)
        {
            return RcdModelCreator.CreateDrainDesign(id, mbr, drainType, equipmentWidth, cutVolume, ditchData, ditchTrackId);
        }

        public IDrainDesign CreateDrainDesign(IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, Guid ditchDataId, Guid ditchTrackId)
        {
            return RcdModelCreator.CreateDrainDesign(mbr, drainType, equipmentWidth, cutVolume, ditchDataId, ditchTrackId);
        }

        public IDrainDesign CreateDrainDesign(Guid id, IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, Guid ditchDataId, Guid ditchTrackId)
        {
            return RcdModelCreator.CreateDrainDesign(id, mbr, drainType, equipmentWidth, cutVolume, ditchDataId, ditchTrackId);
        }

        public IFlagSessionLayer CreateFlagSessionLayer(Guid fieldId, IMBR mbr)
        {
            return RcdModelCreator.CreateFlagSessionLayer(fieldId, mbr);
        }

        public IFlagSessionLayer CreateFlagSessionLayer(Guid id, Guid fieldId, IMBR mbr)
        {
            return RcdModelCreator.CreateFlagSessionLayer(id, fieldId, mbr);
        }

        public ILeveeTrack CreateLeveeTrack(IMBR mbr, ISpatialPoint refPoint)
        {
            return RcdModelCreator.CreateLeveeTrack(mbr, refPoint);
        }

        public ILeveeTrack CreateLeveeTrack(Guid id, IMBR mbr, ISpatialPoint refPoint)
        {
            return RcdModelCreator.CreateLeveeTrack(id, mbr, refPoint);
        }

        public ILeveeTrackData CreateLeveeTrackData(string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return RcdModelCreator.CreateLeveeTrackData(name, a, b, mbr, heading, eastShiftComponent, northShiftComponent);
        }

        public ILeveeTrackData CreateLeveeTrackData(Guid id, string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return RcdModelCreator.CreateLeveeTrackData(id, name, a, b, mbr, heading, eastShiftComponent, northShiftComponent);
        }

        /// <summary>
        /// Edges are passed as north, south, east, west in that order; swapping east and west or
        /// north and south is not caught here.
        /// </summary>
        public IMBR CreateMBR(double north, double south, double east, double west)
        {
            return RcdModelCreator.CreateMBR(north, south, east, west);
        }

        /// <summary>
        /// The unit names are handed on as plain strings; any conversion between them happens in
        /// the creator.
        /// </summary>
        public IMBR CreateMBR(string sourceUom, string targetUom, double north, double south, double east, double west)
        {
            return RcdModelCreator.CreateMBR(sourceUom, targetUom, north, south, east, west);
        }

        /// <summary>
        /// Longitude comes before latitude, the reverse of the usual latitude-longitude order.
        /// </summary>
        public IAPoint CreateAPoint(double longitude, double latitude)
        {
            return RcdModelCreator.CreateAPoint(longitude, latitude);
        }

        public IBPoint CreateBPoint(double longitude, double latitude)
        {
            return RcdModelCreator.CreateBPoint(longitude, latitude);
        }

        public ISpatialPoint CreateSpatialPoint(double longitude, double latitude)
        {
            return RcdModelCreator.CreateSpatialPoint(longitude, latitude);
        }

        public ISpatialPoint CreateSpatialPoint(VariableNumber longitude, VariableNumber latitude)
        {
            return RcdModelCreator.CreateSpatialPoint(longitude, latitude);
        }

        /// <summary>
        /// Creates a model <see cref="IRxConverter"/>.
        /// </summary>
        /// <returns>IRxConverter.</returns>
        public virtual IRxConverter CreateRxConverter()
        {
            // Uses the creator's card path at call time, so a converter made before the card path
            // changes keeps the old path.
            return CreateRxConverter(RcdModelCreator.CardPath);
        }

        public IPrescriptionLayer CreateRxLayer(string name, Guid fieldId, IMBR mbr)
        {
            return RcdModelCreator.CreateRxLayer(name, fieldId, mbr);
        }

        public IPrescriptionLayer CreateRxLayer(Guid id, string name, Guid fieldId, IMBR mbr)
        {
            return RcdModelCreator.CreateRxLayer(id, name, fieldId, mbr);
        }

        public IPrescriptionLayer CreateRxLayer(string name, IField field, IMBR mbr)
        {
            return RcdModelCreator.CreateRxLayer(name, field, mbr);
        }

        public IPrescriptionLayer CreateRxLayer(Guid id, string name, IField field, IMBR mbr)
        {
            return RcdModelCreator.CreateRxLayer(id, name, field, mbr);
        }

        /// <summary>
        /// Internal overload exposing the usePrescriptionName switch, which the public overloads
        /// never pass.
        /// </summary>
        internal IPrescriptionLayer CreateRxLayer(string name, Guid fieldId, IMBR mbr, bool usePrescriptionName)
        {
            return RcdModelCreator.CreateRxLayer(name, fieldId, mbr, usePrescriptionName);
        }

        public IPrescriptionData CreateRxData(string dataPlaneId, IBrandedEntity product, PrescriptionType type)
        {
            return RcdModelCreator.CreateRxData(dataPlaneId, product, type);
        }

        public IPrescriptionData CreateRxData(string dataPlaneId, Guid productId, PrescriptionType type)
        {
            return RcdModelCreator.CreateRxData(dataPlaneId, productId, type);
        }

        public IReferenceData CreateReferenceData(string dataPlaneId)
        {
            return RcdModelCreator.CreateReferenceData(dataPlaneId);
        }

        public IReferenceLayer CreateReferenceLayer(string name, IField field, IMBR mbr)
        {
            return RcdModelCreator.CreateReferenceLayer(name, field, mbr);
        }

        public IReferenceLayer CreateReferenceLayer(Guid id, string name, IField field, IMBR mbr)
        {
            return RcdModelCreator.CreateReferenceLayer(id, name, field, mbr);
        }

        public IReferenceLayer CreateReferenceLayer(string name, Guid fieldId, IMBR mbr)
        {
            return RcdModelCreator.CreateReferenceLayer(name, fieldId, mbr);
        }

        /// <summary>
        /// Create a ReferenceLayer Config File Selection (RLF).
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="fieldId"></param>
        /// <param name="mbr"></param>
        /// <returns></returns>
        public IReferenceLayer CreateReferenceLayer(Guid id, string name, Guid fieldId, IMBR mbr)
        {
            return RcdModelCreator.CreateReferenceLayer(id, name, fieldId, mbr);
        }

        public virtual IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageRangedLegends backgroundImageLegends)
        {
            return RcdModelCreator.CreateBackgroundImage(backgroundImage, backgroundImageLegends);
        }

        public virtual IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageStringLegends backgroundImageLegends)
        {
            return RcdModelCreator.CreateBackgroundImage(backgroundImage, backgroundImageLegends);
        }

        public virtual IBackgroundImageRangedLegends CreateBackgroundImageRangedLegends()
        {
            return RcdModelCreator.CreateBackgroundImageRangedLegends();
        }

        public virtual IBackgroundImageStringLegends CreateBackgroundImageStringLegends()
        {
            return RcdModelCreator.CreateBackgroundImageStringLegends();
        }

        public virtual IBackgroundImageRangedLegend CreateBackgroundImageRangedLegend(RcdColor color, double minimumValue, double maximumValue, UnitOfMeasure unitOfMeasure)
        {
            return RcdModelCreator.CreateBackgroundImageRangedLegend(color, minimumValue, maximumValue, unitOfMeasure);
        }

        public virtual IBackgroundImageStringLegend CreateBackgroundImageStringLegend(RcdColor color, string legendText)
        {
            return RcdModelCreator.CreateBackgroundImageStringLegend(color, legendText);
        }

        public ISurveyData CreateSurveyData(IMBR mbr)
        {
            return RcdModelCreator.CreateSurveyData(mbr);
        }

        public ISurveyData CreateSurveyData(Guid id, IMBR mbr)
        {
            return RcdModelCreator.CreateSurveyData(id, mbr);
        }

        /// <summary>
        /// The map pairs product ids with byte aliases, so at most 256 distinct aliases can be
        /// expressed.
        /// </summary>
        public IVarietyData CreateVarietyData(IDictionary<Guid, byte> productAliasMap)
        {
            return RcdModelCreator.CreateVarietyData(productAliasMap);
        }

        public IVarietyLocatorLayer CreateVarietyLocatorLayer(IMBR mbr, IVarietyData varietyData)
        {
            return RcdModelCreator.CreateVarietyLocatorLayer(mbr, varietyData);
        }

        public IVarietyLocatorLayer CreateVarietyLocatorLayer(Guid id, IMBR mbr, IVarietyData varietyData)
        {
            return RcdModelCreator.CreateVarietyLocatorLayer(id, mbr, varietyData);
        }

        #endregion " Spatial "

        #region "Out Of Box"

        /// <summary>Creates an implement model with the default values provided as part of the RCD for the given model type.</summary>
        public IImplementModel CreateOutOfBoxImplementModel(ImplementModel type)
        {
            // The out-of-box methods return the card's built-in defaults for the given enum value
            // as the creator supplies them.
            return RcdModelCreator.CreateOutOfBoxImplementModel(type);
        }

        /// <summary>Creates a machine model with the default values provided as part of the RCD for the given model type.</summary>
        public IMachineModel CreateOutOfBoxMachineModel(MachineModel type)
        {
            return RcdModelCreator.CreateOutOfBoxMachineModel(type);
        }

        /// <summary>Creates an implement type with the default values provided as part of the RCD for the given type.</summary>
        public IImplementType CreateOutOfBoxImplementType(ImplementType type)
        {
            return RcdModelCreator.CreateOutOfBoxImplementType(type);
        }

        /// <summary>Creates a machine type with the default values provided as part of the RCD for the given type.</summary>
        public IMachineType CreateOutOfBoxMachineType(MachineType type)
        {
            return RcdModelCreator.CreateOutOfBoxMachineType(type);
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Tillage Type</b> whose Id matches <see cref="WellKnownIds.TillageType"/>.
        /// </summary>
        /// <param name="includeInstances">
        /// A boolean value indicating whether to include the tillage
        /// instances in the tillage type instead of creating new instances.
        /// </param>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Tillage Type.</returns>
        public IUserDefinedType CreateOutOfBoxTillageType(bool includeInstances)
        {
            // Passing true builds the type with its built-in instances included; passing false
            // leaves them to be made separately.
            return RcdModelCreator.CreateOutOfBoxTillageType(includeInstances);
        }

        /// <summary>
        /// Creates an out-of-the-box tillage type instance.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IUserDefinedTypeInstance CreateOutOfBoxTillageTypeInstance(TillageType type)
        {
            return RcdModelCreator.CreateOutOfBoxTillageTypeInstance(type);
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Tillage Practice</b> whose Id matches <see cref="WellKnownIds.TillagePractice"/>.
        /// </summary>
        /// <param name="includeInstances">
        /// A boolean value indicating whether to include the tillage practices
        /// instances in the tillage practice instead of creating new instances.
        /// </param>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Tillage Practice.</returns>
        public IUserDefinedType CreateOutOfBoxTillagePractice(bool includeInstances)
        {
            return RcdModelCreator.CreateOutOfBoxTillagePractice(includeInstances);
        }

        /// <summary>
        /// Creates an out-of-the-box tillage practice instance.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IUserDefinedTypeInstance CreateOutOfBoxTillagePracticeInstance(TillagePractice type)
        {
            return RcdModelCreator.CreateOutOfBoxTillagePracticeInstance(type);
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Load Cart Type</b> whose Id matches <see cref="WellKnownIds.LoadCartType"/>.
        /// </summary>
        /// <param name="includeInstances">
        /// A boolean value indicating whether to include the load cart type instances in load cart type.
        /// </param>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Load Cart Type.</returns>
        public IUserDefinedType CreateOutOfBoxLoadCartType(bool includeInstances)
        {
            return RcdModelCreator.CreateOutOfBoxLoadCartType(includeInstances);
        }

        /// <summary>
        /// Creates an out-of-the-box load cart type instance.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IUserDefinedTypeInstance CreateOutOfBoxLoadCartTypeInstance(LoadCartType type)
        {
            return RcdModelCreator.CreateOutOfBoxLoadCartTypeInstance(type);
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Residue Management Type</b> whose Id matches <see cref="WellKnownIds.ResidueManagementType"/>.
        /// </summary>
        /// <param name="includeInstances">
        /// A boolean value indicating whether to include the residue management
        /// type instances in residue management type instead of creating new instances.
        /// </param>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Residue Management Type.</returns>
        public IUserDefinedType CreateOutOfBoxResidueManagementType(bool includeInstances)
        {
            return RcdModelCreator.CreateOutOfBoxResidueManagementType(includeInstances);
        }

        /// <summary>
        /// Creates an out-of-the-box residue management type instance.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IUserDefinedTypeInstance CreateOutOfBoxResidueManagementTypeInstance(ResidueManagementType type)
        {
            return RcdModelCreator.CreateOutOfBoxResidueManagementTypeInstance(type);
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Other Type</b> whose Id matches <see cref="WellKnownIds.OtherType"/>.
        /// </summary>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Other Type.</returns>
        public IUserDefinedType CreateOutOfBoxOtherType()
        {
            return RcdModelCreator.CreateOutOfBoxOtherType();
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Transport Type</b> whose Id matches <see cref="WellKnownIds.TransportType"/>.
        /// </summary>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Transport Type.</returns>
        public IUserDefinedType CreateOutOfBoxTransportType()
        {
            return RcdModelCreator.CreateOutOfBoxTransportType();
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Baling Type</b> whose Id matches <see cref="WellKnownIds.BalingType"/>.
        /// </summary>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Baling Type.</returns>
        public IUserDefinedType CreateOutOfBoxBalingType()
        {
            return RcdModelCreator.CreateOutOfBoxBalingType();
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Conditioning Type</b> whose Id matches <see cref="WellKnownIds.ConditioningType"/>.
        /// </summary>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Conditioning Type.</returns>
        public IUserDefinedType CreateOutOfBoxConditioningType()
        {
            return RcdModelCreator.CreateOutOfBoxConditioningType();
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Miscellaneous Type</b> whose Id matches <see cref="WellKnownIds.MiscellaneousType"/>.
        /// </summary>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Miscellaneous Type.</returns>
        public IUserDefinedType CreateOutOfBoxMiscellaneousType()
        {
            return RcdModelCreator.CreateOutOfBoxMiscellaneousType();
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Mowing Type</b> whose Id matches <see cref="WellKnownIds.MowingType"/>.
        /// </summary>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Mowing Type.</returns>
        public IUserDefinedType CreateOutOfBoxMowingType()
        {
            return RcdModelCreator.CreateOutOfBoxMowingType();
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Scouting Type</b> whose Id matches <see cref="WellKnownIds.ScoutingType"/>.
        /// </summary>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Scouting Type.</returns>
        public IUserDefinedType CreateOutOfBoxScoutingType()
        {
            return RcdModelCreator.CreateOutOfBoxScoutingType();
        }

        /// <summary>
        /// Creates a <see cref="IUserDefinedType"/> <b>Soil Sampling Type</b> whose Id matches <see cref="WellKnownIds.SoilSamplingType"/>.
        /// </summary>
        /// <returns>A <see cref="IUserDefinedType"/> representing the Soil Sampling Type.</returns>
        public IUserDefinedType CreateOutOfBoxSoilSamplingType()
        {
            return RcdModelCreator.CreateOutOfBoxSoilSamplingType();
        }

        /// <summary>
        /// Creates a <see cref="IProductType"/> based on the given <see cref="ChemicalType"/> and the default out-of-the-box
        /// <see cref="IProductType"/>, which is one of <see cref="WellKnownIds.ChemicalType"/> or
        /// <see cref="WellKnownIds.FertilizerType"/>.
        /// </summary>
        /// <param name="type">The type of chemical.</param>
        /// <returns>A <see cref="IProductType"/> with the given chemical type and the default <see cref="IProductType"/>.</returns>
        public IProductType CreateOutOfBoxChemicalType(ChemicalType type)
        {
            return RcdModelCreator.CreateOutOfBoxChemicalType(type);
        }

        /// <summary>
        /// Creates an <see cref="IProductType"/> based on the given <see cref="FertilizerType"/>
        /// and the default out-of-the-box <see cref="IProductType"/>,
        /// which is one of <see cref="WellKnownIds.ChemicalType"/> or
        /// <see cref="WellKnownIds.FertilizerType"/>.
        /// </summary>
        /// <param name="type">The fertilizer type.</param>
        /// <returns>A <see cref="IProductType"/> with the given fertilizer type and the default
        /// <see cref="IProductType"/>.</returns>
        public IProductType CreateOutOfBoxFertilizerType(FertilizerType type)
        {
            return RcdModelCreator.CreateOutOfBoxFertilizerType(type);
        }

        /// <summary>
        /// Creates a chemical based on the given <see cref="CarrierType"/> and the default out-of-the-box
        /// <see cref="IChemicalProduct"/>, which is one of <see cref="WellKnownIds.CarrierChemical"/> or
        /// <see cref="WellKnownIds.ChemicalProduct"/>.
        /// </summary>
        /// <param name="type">The type of carrier.</param>
        /// <returns>A <see cref="IChemical"/> with the given carrier type and the default <see cref="IChemicalProduct"/>.</returns>
        public IChemical CreateOutOfBoxChemical(CarrierType type)
        {
            return RcdModelCreator.CreateOutOfBoxChemical(type);
        }

        /// <summary>
        /// Creates a flag based on the given <see cref="Flags"/> and the default out-of-the-box
        /// <see cref="IFlag"/>, which is one of <see cref="WellKnownIds.FlagDefault"/>,
        /// <see cref="WellKnownIds.FlagEmissions"/> or <see cref="WellKnownIds.FlagObstructions"/>.
        /// </summary>
        /// <param name="type">The flag type.</param>
        /// <returns>A <see cref="IFlag"/> with the given flag type and the default.</returns>
        public IFlag CreateOutOfBoxFlag(Flags type)
        {
            return RcdModelCreator.CreateOutOfBoxFlag(type);
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IChemical&gt;">IList&lt;IChemical&gt;</see> containing all available out-of-the-box carrier chemicals.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IChemical&gt;">IList&lt;IChemical&gt;</see> containing all available default carrier chemicals.
        /// </returns>
        public IList<IChemical> CreateOutOfBoxCarrierChemicals()
        {
            return RcdModelCreator.CreateOutOfBoxCarrierChemicals();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IImplementModel&gt;">IList&lt;IImplementModel&gt;</see> containing all available out-of-the-box implement models.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IImplementModel&gt;">IList&lt;IImplementModel&gt;</see> containing all available default implement models.
        /// </returns>
        public IList<IImplementModel> CreateOutOfBoxImplementModels()
        {
            return RcdModelCreator.CreateOutOfBoxImplementModels();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IMachineModel&gt;">IList&lt;IMachineModel&gt;</see> containing all available out-of-the-box machine models.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IMachineModel&gt;">IList&lt;IMachineModel&gt;</see> containing all available default machine models.
        /// </returns>
        public IList<IMachineModel> CreateOutOfBoxMachineModels()
        {
            return RcdModelCreator.CreateOutOfBoxMachineModels();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IImplementType&gt;">IList&lt;IImplementType&gt;</see> containing all available out-of-the-box implement types.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IImplementType&gt;">IList&lt;IImplementType&gt;</see> containing all available default implement types.
        /// </returns>
        public IList<IImplementType> CreateOutOfBoxImplementTypes()
        {
            return RcdModelCreator.CreateOutOfBoxImplementTypes();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IMachineType&gt;">IList&lt;IMachineType&gt;</see> containing all available out-of-the-box machine types.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IMachineType&gt;">IList&lt;IMachineType&gt;</see> containing all available default machine types.
        /// </returns>
        public IList<IMachineType> CreateOutOfBoxMachineTypes()
        {
            return RcdModelCreator.CreateOutOfBoxMachineTypes();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IUserDefinedTypeInstance&gt;">IList&lt;IUserDefinedTypeInstance&gt;</see>
        /// containing all available out-of-the-box tillage type instances.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IUserDefinedTypeInstance&gt;">IList&lt;IUserDefinedTypeInstance&gt;</see>
        /// containing all available out-of-the-box tillage type instances.
        /// </returns>
        public IList<IUserDefinedTypeInstance> CreateOutOfBoxTillageTypeInstances()
        {
            return RcdModelCreator.CreateOutOfBoxTillageTypeInstances();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IUserDefinedTypeInstance&gt;">IList&lt;IUserDefinedTypeInstance&gt;</see>
        /// containing all available out-of-the-box tillage practice instances.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IUserDefinedTypeInstance&gt;">IList&lt;IUserDefinedTypeInstance&gt;</see>
        /// containing all available out-of-the-box tillage practice instances.
        /// </returns>
        public IList<IUserDefinedTypeInstance> CreateOutOfBoxTillagePracticeInstances()
        {
            return RcdModelCreator.CreateOutOfBoxTillagePracticeInstances();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IUserDefinedTypeInstance&gt;">IList&lt;IUserDefinedTypeInstance&gt;</see>
        /// containing all available out-of-the-box load cart type instances.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IUserDefinedTypeInstance&gt;">IList&lt;IUserDefinedTypeInstance&gt;</see>
        /// containing all available out-of-the-box load cart type instances.
        /// </returns>
        public IList<IUserDefinedTypeInstance> CreateOutOfBoxLoadCartTypeInstances()
        {
            return RcdModelCreator.CreateOutOfBoxLoadCartTypeInstances();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IUserDefinedTypeInstance&gt;">IList&lt;IUserDefinedTypeInstance&gt;</see>
        /// containing all available out-of-the-box residue management type instances.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IUserDefinedTypeInstance&gt;">IList&lt;IUserDefinedTypeInstance&gt;</see>
        /// containing all available out-of-the-box residue management type instances.
        /// </returns>
        public IList<IUserDefinedTypeInstance> CreateOutOfBoxResidueManagementTypeInstances()
        {
            return RcdModelCreator.CreateOutOfBoxResidueManagementTypeInstances();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IProduct&gt;">IList&lt;IProduct&gt;</see> containing all available out-of-the-box chemical types.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IProduct&gt;">IList&lt;IProduct&gt;</see>
        /// containing all available out-of-the-box chemical types.
        /// </returns>
        public IList<IProductType> CreateOutOfBoxChemicalTypes()
        {
            return RcdModelCreator.CreateOutOfBoxChemicalTypes();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IProduct&gt;">IList&lt;IProduct&gt;</see> containing all fertilizer types.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IProduct&gt;">IList&lt;IProduct&gt;</see>
        /// containing all available out-of-the-box fertilizer types.
        /// </returns>
        public IList<IProductType> CreateOutOfBoxFertilizerTypes()
        {
            return RcdModelCreator.CreateOutOfBoxFertilizerTypes();
        }

        /// <summary>
        /// Creates an <see cref="IList&lt;IFlag&gt;">IList&lt;IFlag&gt;</see>
        /// containing all available out-of-the-box flag types.
        /// </summary>
        /// <returns>
        /// An <see cref="IList&lt;IFlag&gt;">IList&lt;IFlag&gt;</see>
        /// containing all available out-of-the-box flag types.
        /// </returns>
        public IList<IFlag> CreateOutOfBoxFlags()
        {
            return RcdModelCreator.CreateOutOfBoxFlags();
        }

        public ModelsImpl.DataModels.RCD.Displays.Common.GlobalVersionFile GlobalVersionFile
        {
            get
            {
                // Guards only the getter: the setter below writes through RcdModelCreator
                // unchecked, and CardPath and every Create method also assume it is set.
                if (RcdModelCreator == null)
                {
                    // A null here means either no creator or a creator with no version file, and
                    // callers cannot tell which.
                    return null;
                }
                return RcdModelCreator.GlobalVersionFile;
            }
            set
            {
                // Writes through to the shared creator, so the new version file is seen by every
                // factory built over the same creator.
                RcdModelCreator.GlobalVersionFile = value;
            }
        }

        /// <summary>Gets the path to the card to use for reading/writing operations.</summary>
        /// <value>The path to the card to use for reading/writing operations.</value>
        public override string CardPath
        {
            // Read from the creator on each access, so it follows any change the creator makes to
            // its card path.
            get { return RcdModelCreator.CardPath; }
        }

        /// <summary>
        /// These protected stream builders take an explicit card and file path, unlike the public
        /// ones that use the creator's own state.
        /// </summary>
        protected ISetupStream CreateSetupStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return RcdModelCreator.CreateSetupStream(cardPath, filePath, currentDisplayInfo);
        }

        protected ILogStream CreateLogStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return RcdModelCreator.CreateLogStream(cardPath, filePath, currentDisplayInfo);
        }

        protected IGlobalABCurveStream CreateAbCurveGlobalStream(string cardPath, string filePath,
                                                                 DisplayInfo currentDisplayInfo)
        {
            return
                RcdModelCreator.CreateAbCurveGlobalStream(cardPath, filePath, currentDisplayInfo);
        }

        protected IFieldABCurveStream CreateAbCurveFieldStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return
                RcdModelCreator.CreateAbCurveFieldStream(cardPath, filePath, currentDisplayInfo);
        }

        protected IFieldExportStream CreateFieldExportStream(string cardPath, string filePath,
                                                                 DisplayInfo currentDisplayInfo)
        {
            return
                RcdModelCreator.CreateFieldExportStream(cardPath, filePath, currentDisplayInfo);
        }

        protected IFieldFlagStream CreateFieldFlagStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return
                RcdModelCreator.CreateFieldFlagStream(cardPath, filePath, currentDisplayInfo);
        }

        protected ISurfaceWaterManagementStream CreateSurfaceWaterManagementStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return
                RcdModelCreator.CreateSurfaceWaterManagementStream(cardPath, filePath, currentDisplayInfo);
        }

        protected IGlobalStream CreateGlobalStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return
                RcdModelCreator.CreateGlobalStream(cardPath, filePath, currentDisplayInfo);
        }

        protected IFieldImportExportStream CreateFieldImportExportStream(string cardPath, string filePath,
                                                                         DisplayInfo currentDisplayInfo)
        {
            return
                RcdModelCreator.CreateFieldImportExportStream(cardPath, filePath, currentDisplayInfo);
        }

        protected ITankFillCalculatorStream CreateTankFillCalculatorStream(string cardPath, string filePath,
                                                                           DisplayInfo currentDisplayInfo)
        {
            return
                RcdModelCreator.CreateTankFillCalculatorStream(cardPath, filePath, currentDisplayInfo);
        }

        protected ITransportLogStream CreateTransportLogStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return
                RcdModelCreator.CreateTransportLogStream(cardPath, filePath, currentDisplayInfo);
        }

        protected IFuelDiaryStream CreateFuelDiaryStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo)
        {
            return
                RcdModelCreator.CreateFuelDiaryStream(cardPath, filePath, currentDisplayInfo);
        }

        /// <summary>
        /// Casts to the concrete TargetStream type, so any IRcdStream implemented elsewhere throws
        /// InvalidCastException here instead of being deleted; a null stream ends in
        /// NullReferenceException when Delete is called.
        /// </summary>
        protected static void DeleteStream(IRcdStream stream)
        {
            ((ModelsImpl.DataModels.TargetStream)stream).Delete();
        }

        /// <summary>
        /// Iterator that returns humanly-readable representations of individual files stored
        /// in the <see cref="IRcdCardModel"/>. The resultant representations are typically
        /// tab-delimitedrepresentations of the individual files but may be enhanced based on the model
        /// being dumped; for example, the <see cref="DataModels.RCD.Spatial.ContourDataDataModel"/>
        /// will return formatted latitude and longitude coordinates rather than raw DDD coordinates as derived
        /// from the underlying byte stream.
        /// </summary>
        /// <returns>
        /// An <see cref="IEnumerable&lt;String&gt;">IEnumerable&lt;String&gt;</see> that returns humanly-readable
        /// representations of individual files  stored in the <see cref="ModelsImpl.DataModels.RCD.Card"/>.
        /// </returns>
        public virtual IEnumerable<string> HidFiles()
        {
            // The base always returns an empty, newly made list; only subclasses that override
            // this produce any dump text.
            return new List<string>();
        }

        #endregion
    }
}
