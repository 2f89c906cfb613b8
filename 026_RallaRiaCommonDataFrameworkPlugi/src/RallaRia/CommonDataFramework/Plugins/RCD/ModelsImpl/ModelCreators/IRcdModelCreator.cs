using System;
using System.Collections.Generic;
using System.Drawing;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common;
using RallaRia.Representation.RepresentationSystem;
using ILogStream = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log.ILogStream;
using OperationType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.OperationType;
using ChemicalType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ChemicalType;
using FertilizerType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.FertilizerType;
using VariableRepresentationColumn = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn;


namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.ModelCreators
{
	/// <summary>
	/// Interface for the RCD model factory
	/// </summary>
	public interface IRcdModelCreator
	{
		/// <summary>
		/// Create a new setup stream DO
		/// </summary>
		/// <returns></returns>
		ISetupStream CreateSetupStream();

		/// <summary>
		/// Create a new setup stream DO
		/// </summary>
		/// <returns></returns>
		ISetupStream CreateSetupStream(ISetup setup);

		/// <summary>
		/// Create a new AB Curve Global Stream
		/// </summary>
		/// <returns></returns>
		IGlobalABCurveStream CreateGlobalABCurveStream();

		/// <summary>
		/// Create a new AB Curve Field Stream
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		IFieldABCurveStream CreateFieldABCurveStream(IField field);

		/// <summary>
		/// Create a FieldExportStream set up for the given Field
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		IFieldExportStream CreateFieldExportStream(IField field);

		/// <summary>
		/// Create a FieldExportStream set up for the given Field ID
		/// </summary>
		/// <param name="fieldId"></param>
		/// <returns></returns>
		IFieldExportStream CreateFieldExportStream(Guid fieldId);

		/// <summary>
		/// Create a FieldImportExportStream set up for the given Field
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		IFieldImportExportStream CreateFieldImportExportStream(IField field);

		/// <summary>
		/// Create a new FieldFlagStream DO
		/// </summary>
		/// <param name="field"></param>
		/// <param name="flags"></param>
		/// <returns></returns>
		IFieldFlagStream CreateFieldFlagStream(IField field, IList<IFlag> flags);

		/// <summary>
		/// Create a SurfaceWaterManagementStream set up for the given Field
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		ISurfaceWaterManagementStream CreateSurfaceWaterManagementStream(IField field);

		/// <summary>
		/// Create a GlobalStream
		/// </summary>
		/// <returns></returns>
		IGlobalStream CreateGlobalStream();

		/// <summary>
		/// Create a LoadStream to use for load validation
		/// </summary>
		/// <returns></returns>
		ILoadStream CreateLoadStream(string cardPath, string filePath, RallaRia.CommonDataFramework.Plugins.RCD.Models.DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Creates a new Card Model DO
		/// </summary>
		/// <returns></returns>
		IRcdCardModel CreateCardModel();

		/// <summary>
		/// Creates a Setup DO
		/// </summary>
		/// <returns></returns>
		ISetup CreateSetup();

		/// <summary>
		/// Creates a DefaultSeedLot DO
		/// </summary>
		/// <returns></returns>
		IDefaultSeedLot CreateDefaultSeedLot();

		/// <summary>
		/// Creates a SeedWeight DO
		/// </summary>
		/// <returns></returns>
		ISeedWeight CreateSeedWeight();

		/// <summary>
		/// Creates a new Brand entity
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IBrand CreateBrand(string name);

		/// <summary>
		/// Create a new Brand entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IBrand CreateBrand(Guid id, string name);

		/// <summary>
		/// Creates a new Operator entity
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IOperator CreateOperator(string name);

		/// <summary>
		/// Creates a new Operator entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IOperator CreateOperator(Guid id, string name);

		/// <summary>
		/// Creates a ProductMix DO
		/// </summary>
		/// <param name="name"></param>
		/// <param name="solutionRate"></param>
		/// <param name="productComponents"></param>
		/// <returns></returns>
		IProductMix CreateProductMix(string name, VariableNumber solutionRate, IList<IProductMixComponent> productComponents);

		/// <summary>
		/// Creates a ProductMix DO
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="solutionRate"></param>
		/// <param name="productComponents"></param>
		/// <returns></returns>
		IProductMix CreateProductMix(Guid id, string name, VariableNumber solutionRate, IList<IProductMixComponent> productComponents);

		/// <summary>
		///  Creates a ProductMixComponent DO
		/// </summary>
		/// <param name="product"></param>
		/// <param name="solutionRate"></param>
		/// <returns></returns>
		IProductMixComponent CreateProductMixComponent(IProduct product, VariableNumber solutionRate);

		/// <summary>
		/// Create a ProductMixCarrier DO
		/// </summary>
		/// <param name="product"></param>
		/// <param name="solutionRate"></param>
		/// <returns></returns>
		IProductMixCarrier CreateProductMixCarrier(IProduct product, VariableNumber solutionRate);

		/// <summary>
		/// Creates a new Client entity
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IClient CreateClient(string name);

		/// <summary>
		/// Creates a new Client entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IClient CreateClient(Guid id, string name);

		/// <summary>
		/// Creates a new Farm entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="client"></param>
		/// <returns></returns>
		IFarm CreateFarm(string name, IClient client);

		/// <summary>
		/// Creates a new Farm entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="client"></param>
		/// <returns></returns>
		IFarm CreateFarm(Guid id, string name, IClient client);

		/// <summary>
		/// Creates a new Field entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="farm"></param>
		/// <param name="area"></param>
		/// <returns></returns>
		IField CreateField(string name, IFarm farm, VariableNumber area);

		/// <summary>
		/// Creates a new Field entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="farm"></param>
		/// <param name="area"></param>
		/// <returns></returns>
		IField CreateField(Guid id, string name, IFarm farm, VariableNumber area);

		/// <summary>
		/// Creates a new Task entity
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		ITask CreateTask(string name);

		/// <summary>
		/// Creates a new Task entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		ITask CreateTask(Guid id, string name);

		/// <summary>
		/// Creates a new Job entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="task"></param>
		/// <param name="fieldDefinition"></param>
		/// <returns></returns>
		IJob CreateJob(string name, IJobTask task, IJobFieldDefinition fieldDefinition);

		/// <summary>
		/// Creates a new Job entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="task"></param>
		/// <param name="fieldDefinition"></param>
		/// <returns></returns>
		IJob CreateJob(Guid id, string name, IJobTask task, IJobFieldDefinition fieldDefinition);

		/// <summary>
		/// Creates a new Job entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="task"></param>
		/// <param name="fieldDefinitions"></param>
		/// <returns></returns>
		IJob CreateJob(string name, IJobTask task, IList<IJobFieldDefinition> fieldDefinitions);

		/// <summary>
		/// Creates a new Job entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="task"></param>
		/// <param name="fieldDefinitions"></param>
		/// <returns></returns>
		IJob CreateJob(Guid id, string name, IJobTask task, IList<IJobFieldDefinition> fieldDefinitions);

		/// <summary>
		/// Creates a new JobTask entity
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IJobTask CreateJobTask(string name);

		/// <summary>
		/// Creates a new JobTask entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IJobTask CreateJobTask(Guid id, string name);

		/// <summary>
		/// Creates a new Operation DO
		/// </summary>
		/// <param name="id"></param>
		/// <param name="groupId"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		IOperation CreateOperation(int id, int groupId, OperationType type);

		/// <summary>
		/// Creates a new OperationalValue DO from a defined type value
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		IOperationalValue CreateOperationalValue(DefinedTypeValue val);

		/// <summary>
		/// Creates a new OperationalValue DO
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		IOperationalValue CreateOperationalValue(VariableNumber val);

		/// <summary>
		/// Creates a new OperationalValue DO
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		IOperationalValue CreateOperationalValue(IUserDefinedTypeInstance val);

		/// <summary>
		/// Creates a new Job Field Definition
		/// </summary>
		/// <param name="field"></param>
		/// <param name="fieldSequence"></param>
		/// <param name="plannedFieldArea"></param>
		/// <returns></returns>
		IJobFieldDefinition CreateJobFieldDefinition(IField field, int fieldSequence, VariableNumber plannedFieldArea);

		/// <summary>
		/// Creates a Job Prescription Layer Reference entity
		/// </summary>
		/// <param name="rxId"></param>
		/// <param name="rxRepresentation"></param>
		/// <param name="operationId"></param>
		/// <returns></returns>
		IJobPrescriptionLayerReference CreateJobRxLayerReference(Guid rxId, string rxRepresentation, int operationId);

		/// <summary>
		/// Creates a new Implement DO
		/// </summary>
		/// <param name="name"></param>
		/// <param name="serialNumber"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		IImplement CreateImplement(string name, string serialNumber, IImplementType type);

		/// <summary>
		/// Creates a new Implement DO
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="serialNumber"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		IImplement CreateImplement(Guid id, string name, string serialNumber, IImplementType type);

		/// <summary>
		/// Creates an ImplementType DO
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IImplementType CreateImplementType(string name);

		/// <summary>
		/// Creates an ImplementType DO
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IImplementType CreateImplementType(Guid id, string name);

		/// <summary>
		/// Creates a new Machine DO
		/// </summary>
		/// <param name="name"></param>
		/// <param name="serialNumber"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		IMachine CreateMachine(string name, string serialNumber, IMachineType type);

		/// <summary>
		/// Creates a new Machine DO
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="serialNumber"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		IMachine CreateMachine(Guid id, string name, string serialNumber, IMachineType type);

		/// <summary>
		/// Creates a Machine Type DO
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IMachineType CreateMachineType(string name);

		/// <summary>
		/// Creates a Machine Type DO
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IMachineType CreateMachineType(Guid id, string name);

		/// <summary>
		/// Creates a UserDefinedType (UDT)
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IUserDefinedType CreateUserDefinedType(string name);

		/// <summary>
		/// Creates a  UserDefinedType (UDT)
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IUserDefinedType CreateUserDefinedType(Guid id, string name);

		/// <summary>
		/// Creates a UserDefinedType (UDT)
		/// </summary>
		/// <param name="name"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
		IUserDefinedType CreateUserDefinedType(string name, IUserDefinedType parent);

		/// <summary>
		/// Creates a UserDefinedType (UDT)
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
		IUserDefinedType CreateUserDefinedType(Guid id, string name, IUserDefinedType parent);

		/// <summary>
		/// Creates a UserDefinedTypeInstance (UDT Instance)
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IUserDefinedTypeInstance CreateUserDefinedTypeInstance(string name);

		/// <summary>
		/// Creates a UserDefinedTypeInstance  (UDT Instance)
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IUserDefinedTypeInstance CreateUserDefinedTypeInstance(Guid id, string name);

		/// <summary>
		/// Creates a Crop entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		ICrop CreateCrop(int id, string name);

		/// <summary>
		/// Creates a Crop entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="legacyTag"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		ICrop CreateCrop(int id, int legacyTag, string name);

		/// <summary>
		/// Creates a CropVariety entity with a random ID
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		ICropVariety CreateCropVariety(string name);

		/// <summary>
		/// Creates a CropVariety entity with the given ID
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		ICropVariety CreateCropVariety(Guid id, string name);

		/// <summary>
		/// Creates a ProductType entity
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IProductType CreateChemicalType(string name);

		/// <summary>
		/// Creates a ProductType entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IProductType CreateChemicalType(Guid id, string name);

		/// <summary>
		/// Creates a ProductType entity
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IProductType CreateFertilizerType(string name);

		/// <summary>
		/// Creates a ProductType entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IProductType CreateFertilizerType(Guid id, string name);

		/// <summary>
		/// Creates a Chemical entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="chemicalType"></param>
		/// <returns></returns>
		IChemical CreateChemical(string name, IProductType chemicalType);

		/// <summary>
		/// Creates a Chemical entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="chemicalType"></param>
		/// <returns></returns>
		IChemical CreateChemical(Guid id, string name, IProductType chemicalType);

		/// <summary>
		/// Creates a Fertilizer entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="fertilizerType"></param>
		/// <returns></returns>
		IFertilizer CreateFertilizer(string name, IProductType fertilizerType);

		/// <summary>
		/// Creates a Fertilizer entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="fertilizerType"></param>
		/// <returns></returns>
		IFertilizer CreateFertilizer(Guid id, string name, IProductType fertilizerType);

		/// <summary>
		/// Creates a Flag entity
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IFlag CreateFlag(string name);

		/// <summary>
		/// Creates a Flag entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IFlag CreateFlag(Guid id, string name);

		/// <summary>
		/// Creates a MachineModel entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="modelId"></param>
		/// <param name="machineType"></param>
		/// <returns></returns>
		IMachineModel CreateMachineModel(string name, int modelId, IMachineType machineType);

		/// <summary>
		/// Creates a MachineModel entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="modelId"></param>
		/// <param name="machineType"></param>
		/// <returns></returns>
		IMachineModel CreateMachineModel(Guid id, string name, int modelId, IMachineType machineType);

		/// <summary>
		/// Creates a MachineDefinition DO
		/// </summary>
		/// <returns></returns>
		IMachineDefinition CreateMachineDefinition();

		/// <summary>
		/// Creates a MachineSettings entity
		/// </summary>
		/// <param name="offsets"></param>
		/// <returns></returns>
		IMachineSettings CreateMachineSettings(IMachineOffsets offsets);

		/// <summary>
		/// Creates a MachineOffsets entity
		/// </summary>
		/// <param name="receiverOffset"></param>
		/// <param name="gpsToNonSteeringAxleOffset"></param>
		/// <returns></returns>
		IMachineOffsets CreateMachineOffsets(VariableNumber receiverOffset, VariableNumber gpsToNonSteeringAxleOffset);

		/// <summary>
		/// Creates a MachineAutomationSettings entity
		/// </summary>
		/// <param name="turnRadius"></param>
		/// <param name="turnSensitivity"></param>
		/// <returns></returns>
		IMachineAutomationSettings CreateMachineAutomationSettings(VariableNumber turnRadius, byte turnSensitivity);

		/// <summary>
		/// Creates a ConnectionDistance entity
		/// </summary>
		/// <param name="connType"></param>
		/// <param name="nonSteeringAxleToConnOffset"></param>
		/// <returns></returns>
		IConnectionDistance CreateConnectionDistance(DefinedTypeValue connType, VariableNumber nonSteeringAxleToConnOffset);


		/// <summary>
		/// Creates an ImplementModel entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="modelId"></param>
		/// <param name="implementType"></param>
		/// <returns></returns>
		IImplementModel CreateImplementModel(string name, int modelId, IImplementType implementType);

		/// <summary>
		/// Creates an ImplementModel entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="modelId"></param>
		/// <param name="implementType"></param>
		/// <returns></returns>
		IImplementModel CreateImplementModel(Guid id, string name, int modelId, IImplementType implementType);

		/// <summary>
		/// Creates an ImplementDefinition entity
		/// </summary>
		/// <returns></returns>
		IImplementDefinition CreateImplementDefinition();

		/// <summary>
		/// Creates an ImplementSettings entity
		/// </summary>
		/// <param name="offsets"></param>
		/// <param name="implementWidth"></param>
		/// <param name="physicalImplementWidth"></param>
		/// <param name="trackSpacing"></param>
		/// <returns></returns>
		IImplementSettings CreateImplementSettings(IImplementOffsets offsets, IDistanceChoice implementWidth,
			VariableNumber physicalImplementWidth, IDistanceChoice trackSpacing);


		/// <summary>
		/// Creates an ImplementOffsets DO
		/// </summary>
		/// <param name="controlPoint"></param>
		/// <param name="implementLength"></param>
		/// <param name="frontOffset"></param>
		/// <returns></returns>
		IImplementOffsets CreateImplementOffsets(IReferencePoint controlPoint, VariableNumber implementLength, VariableNumber frontOffset);

		/// <summary>
		/// Create an ImplementAutomationSettings entity
		/// </summary>
		/// <param name="headlandCoverageSetting"></param>
		/// <param name="passableCoverageSetting"></param>
		/// <param name="turnRadius"></param>
		/// <param name="boundarySequences"></param>
		/// <returns></returns>
		IImplementAutomationSettings CreateImplementAutomationSettings(DefinedTypeValue headlandCoverageSetting, DefinedTypeValue passableCoverageSetting, VariableNumber turnRadius, IImplementBoundarySequences boundarySequences);

		/// <summary>
		/// Creates an ImplementBoundarySequences entity
		/// </summary>
		/// <returns></returns>
		IImplementBoundarySequences CreateImplementBoundarySequences();


		/// <summary>
		/// Create a BoundarySequence entity
		/// </summary>
		/// <returns></returns>
		IBoundarySequence CreateBoundarySequence();

		/// <summary>
		/// Create a Sequence entity
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		ISequence CreateSequence(string name);

		/// <summary>
		/// Create a Sequence entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		ISequence CreateSequence(Guid id, string name);

		/// <summary>
		/// Creates a FunctionDefinition
		/// </summary>
		/// <returns></returns>
		IFunctionDefinition CreateFunctionDefinition();

		/// <summary>
		/// Creates a DistanceChoice entity
		/// </summary>
		/// <param name="variableDistance"></param>
		/// <returns></returns>
		IDistanceChoice CreateDistance(VariableNumber variableDistance);

		/// <summary>
		/// Creates a DistanceChoice entity
		/// </summary>
		/// <param name="rowDistance"></param>
		/// <returns></returns>
		IDistanceChoice CreateDistance(IRowDistance rowDistance);

		/// <summary>
		/// Creates a RowDistance entity
		/// </summary>
		/// <param name="numRows"></param>
		/// <param name="rowWidth"></param>
		/// <returns></returns>
		IRowDistance CreateRowDistance(VariableNumber numRows, VariableNumber rowWidth);

		/// <summary>
		/// Creates a ReferencePoint entity
		/// </summary>
		/// <param name="inlineOffset"></param>
		/// <param name="lateralOffset"></param>
		/// <returns></returns>
		IReferencePoint CreateRefPoint(VariableNumber inlineOffset, VariableNumber lateralOffset);

		/// <summary>
		/// Creates a ReceiverPoint entity
		/// </summary>
		/// <param name="inlineOffset"></param>
		/// <param name="lateralOffset"></param>
		/// <param name="verticalToCuttingEdgeOffset"></param>
		/// <returns></returns>
		IReceiverPoint CreateReceiverPoint(VariableNumber inlineOffset, VariableNumber lateralOffset, VariableNumber verticalToCuttingEdgeOffset);

		/// <summary>
		/// Create a ReceiverPoint DO
		/// </summary>
		/// <param name="inlineOffset"></param>
		/// <param name="lateralOffset"></param>
		/// <returns></returns>
		IReceiverPoint CreateReceiverPoint(VariableNumber inlineOffset, VariableNumber lateralOffset);

		/// <summary>
		/// Creates a ProductDetail entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="type"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		IProductDetail CreateProductDetail(string name, ProductDetailType type, VariableNumber value);

		/// <summary>
		/// Creates a ProductDetail entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="type"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		IProductDetail CreateProductDetail(Guid id, string name, ProductDetailType type, VariableNumber value);

		/// <summary>
		/// Creates a ProductDetail entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="type"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		IProductDetail CreateProductDetail(string name, ProductDetailType type, Boolean value);

		/// <summary>
		/// Creates a ProductDetail entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="type"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		IProductDetail CreateProductDetail(Guid id, string name, ProductDetailType type, Boolean value);

		/// <summary>
		/// Creates the TankFillCalculatorMix entity
		/// </summary>
		/// <returns></returns>
		ITankFillCalculatorMix CreateTankFillCalculatorMix();

		/// <summary>
		/// Creates the TankFillCalculatorMix entity
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		ITankFillCalculatorMix CreateTankFillCalculatorMix(Guid id);

		/// <summary>
		/// Creates a JobNote entity
		/// </summary>
		/// <param name="content"></param>
		/// <returns></returns>
		IJobNote CreateJobNote(string content);

		/// <summary>
		/// Creates a JobNote entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="content"></param>
		/// <returns></returns>
		IJobNote CreateJobNote(Guid id, string content);

		/// <summary>
		/// Create a ProductTransport DO
		/// </summary>
		/// <param name="productClass"></param>
		/// <param name="product"></param>
		/// <returns></returns>
		IProductTransport CreateProductTransport(TransportProductClass productClass, IBrandedEntity product);

		/// <summary>
		/// Created a ProductTransport DO
		/// </summary>
		/// <param name="productClass"></param>
		/// <param name="productMix"></param>
		/// <returns></returns>
		IProductTransport CreateProductTransport(TransportProductClass productClass, IProductMix productMix);

		/// <summary>
		/// Created an OtherTransport DO
		/// </summary>
		/// <param name="udtInstance"></param>
		/// <returns></returns>
		IOtherTransport CreateOtherTransport(IUserDefinedTypeInstance udtInstance);

		/// <summary>
		/// Create a ProductInfo DO
		/// </summary>
		/// <param name="productId"></param>
		/// <param name="color"></param>
		/// <param name="rows"></param>
		/// <returns></returns>
		IProductInfo CreateProductInfo(Guid productId, VarietyColor color, IList<IOperationRowRange> rows);

		/// <summary>
		/// Create an OperationRowRange DO
		/// </summary>
		/// <param name="startRowIndex"></param>
		/// <param name="endRowIndex"></param>
		/// <returns></returns>
		IOperationRowRange CreateOperationRowRange(int startRowIndex, int endRowIndex);

		/// <summary>
		/// Create an ABCurve entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="mbr"></param>
		/// <param name="heading"></param>
		/// <param name="eastShiftComponent"></param>
		/// <param name="northShiftComponent"></param>
		/// <returns></returns>
		IABCurve CreateABCurve(string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

		/// <summary>
		/// Create an ABCurve entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="mbr"></param>
		/// <param name="heading"></param>
		/// <param name="eastShiftComponent"></param>
		/// <param name="northShiftComponent"></param>
		/// <returns></returns>
		IABCurve CreateABCurve(Guid id, string name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

		/// <summary>
		/// Create a TramLineAttribute entity
		/// </summary>
		/// <param name="tramOffset"></param>
		/// <param name="tramSpacing"></param>
		/// <returns></returns>
		ITramLineAttribute CreateTramLineAttribute(int tramOffset, int tramSpacing);

		/// <summary>
		/// Creates an ABLineSpatialProjection entity
		/// </summary>
		/// <param name="referencePoint"></param>
		/// <param name="projectionType"></param>
		/// <returns></returns>
		IABLineSpatialProjection CreateABLineSpatialProjection(ISpatialProjectionReferencePoint referencePoint, ProjectionType projectionType);

		/// <summary>
		/// Creates an ABLineSpatialProjectionReferencePoint entity
		/// </summary>
		/// <param name="elevation"></param>
		/// <returns></returns>
		ISpatialProjectionReferencePoint CreateABLineSpatialProjectionReferencePoint(VariableNumber elevation);

		/// <summary>
		/// Create an ABLine entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="saveMethod"></param>
		/// <param name="heading"></param>
		/// <param name="eastShiftComponent"></param>
		/// <param name="northShiftComponent"></param>
		/// <returns></returns>
		IABLine CreateABLine(string name, IAPoint a, IBPoint b, DefinedTypeValue saveMethod, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

		/// <summary>
		/// Create an ABLine entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="saveMethod"></param>
		/// <param name="heading"></param>
		/// <param name="eastShiftComponent"></param>
		/// <param name="northShiftComponent"></param>
		/// <returns></returns>
		IABLine CreateABLine(Guid id, string name, IAPoint a, IBPoint b, DefinedTypeValue saveMethod, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

		/// <summary>
		/// Create a BenchmarkElevation entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="recordedDate"></param>
		/// <param name="controlPoint"></param>
		/// <param name="elevation"></param>
		/// <returns></returns>
		IBenchmarkElevation CreateBenchmarkElevation(string name, DateTime recordedDate, IPoint controlPoint, VariableNumber elevation);

		/// <summary>
		/// Create a BenchmarkElevation entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="recordedDate"></param>
		/// <param name="controlPoint"></param>
		/// <param name="elevation"></param>
		/// <returns></returns>
		IBenchmarkElevation CreateBenchmarkElevation(Guid id, string name, DateTime recordedDate, IPoint controlPoint, VariableNumber elevation);

		/// <summary>
		/// Create a Boundary entity
		/// </summary>
		/// <param name="type"></param>
		/// <param name="fieldId"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IBoundary CreateBoundary(BoundaryType type, Guid fieldId, IMBR mbr);

		/// <summary>
		/// Create a Boundary entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="type"></param>
		/// <param name="fieldId"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IBoundary CreateBoundary(Guid id, BoundaryType type, Guid fieldId, IMBR mbr);

		/// <summary>
		/// Create a Boundary entity
		/// </summary>
		/// <param name="type"></param>
		/// <param name="field"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IBoundary CreateBoundary(BoundaryType type, IField field, IMBR mbr);

		/// <summary>
		/// Create a Boundary entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="type"></param>
		/// <param name="field"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IBoundary CreateBoundary(Guid id, BoundaryType type, IField field, IMBR mbr);

		/// <summary>
		/// Create a BoundaryAttribute DO
		/// </summary>
		/// <param name="isExterior"></param>
		/// <returns></returns>
		IBoundaryAttribute CreateBoundaryAttribute(bool isExterior);

		/// <summary>
		/// Create a BoundaryAttribute DO with an ID
		/// </summary>
		/// <param name="id">Id of the boundary</param>
		/// <param name="isExterior"></param>
		/// <returns></returns>
		IBoundaryAttribute CreateBoundaryAttribute(int id, bool isExterior);

		/// <summary>
		/// Create a HeadlandGroup entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="exteriorOffset"></param>
		/// <returns></returns>
		IHeadlandGroup CreateHeadland(string name, VariableNumber exteriorOffset);

		/// <summary>
		/// Create a HeadlandGroup entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="exteriorOffset"></param>
		/// <param name="interiorOffset"></param>
		/// <returns></returns>
		IHeadlandGroup CreateHeadland(string name, VariableNumber exteriorOffset, VariableNumber interiorOffset);

		/// <summary>
		/// Create a HeadlandGroup entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="exteriorOffset"></param>
		/// <returns></returns>
		IHeadlandGroup CreateHeadland(Guid id, string name, VariableNumber exteriorOffset);

		/// <summary>
		/// Create a new HeadlandGroup entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="exteriorOffset"></param>
		/// <param name="interiorOffset"></param>
		/// <returns></returns>
		IHeadlandGroup CreateHeadland(Guid id, string name, VariableNumber exteriorOffset, VariableNumber interiorOffset);

		/// <summary>
		/// Create a CircleTrack entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="centerPoint"></param>
		/// <param name="saveMethod"></param>
		/// <param name="radiusOffset"></param>
		/// <param name="radialHeading"></param>
		/// <param name="radialShift"></param>
		/// <returns></returns>
		ICircleTrack CreateCircleTrack(string name, IPoint centerPoint, DefinedTypeValue saveMethod, VariableNumber radiusOffset, VariableNumber radialHeading, VariableNumber radialShift);

		/// <summary>
		/// Create a CircleTrack entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="centerPoint"></param>
		/// <param name="saveMethod"></param>
		/// <param name="radiusOffset"></param>
		/// <param name="radialHeading"></param>
		/// <param name="radialShift"></param>
		/// <returns></returns>
		ICircleTrack CreateCircleTrack(Guid id, string name, IPoint centerPoint, DefinedTypeValue saveMethod, VariableNumber radiusOffset, VariableNumber radialHeading, VariableNumber radialShift);

		/// <summary>
		/// Create a ContourData entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <param name="elevationColumn"></param>
		/// <returns></returns>
		IContourData CreateContourData(IMBR mbr, VariableRepresentationColumn elevationColumn);

		/// <summary>
		/// Create a ContourData entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <param name="elevationColumn"></param>
		/// <returns></returns>
		IContourData CreateContourData(Guid id, IMBR mbr, VariableRepresentationColumn elevationColumn);

		/// <summary>
		/// Create a CurvedTrackLine entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <param name="refPoint"></param>
		/// <param name="eastShiftComponent"></param>
		/// <param name="northShiftComponent"></param>
		/// <returns></returns>
		ICurvedTrackLine CreateCurvedTrackLine(IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

		/// <summary>
		/// Create a CurvedTrackLine entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <param name="refPoint"></param>
		/// <param name="eastShiftComponent"></param>
		/// <param name="northShiftComponent"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		ICurvedTrackLine CreateCurvedTrackLine(Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent
			, String name);

		/// <summary>
		/// Create a DepressionMap entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <param name="classColumnName"></param>
		/// <returns></returns>
		IDepressionMap CreateDepressionMap(IMBR mbr, string classColumnName);

		/// <summary>
		/// Create a DepressionMap entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <param name="classColumnName"></param>
		/// <returns></returns>
		IDepressionMap CreateDepressionMap(Guid id, IMBR mbr, string classColumnName);

		/// <summary>
		/// Create a DitchData entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <param name="trackId"></param>
		/// <returns></returns>
		IDitchData CreateDitchData(IMBR mbr, Guid trackId);

		/// <summary>
		/// Create a DitchData entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <param name="trackId"></param>
		/// <returns></returns>
		IDitchData CreateDitchData(Guid id, IMBR mbr, Guid trackId);

		/// <summary>
		/// Create a DitchTrack entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <param name="refPoint"></param>
		/// <returns></returns>
		IDitchTrack CreateDitchTrack(IMBR mbr, ISpatialPoint refPoint);

		/// <summary>
		/// Create a DitchTrack entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <param name="refPoint"></param>
		/// <returns></returns>
		IDitchTrack CreateDitchTrack(Guid id, IMBR mbr, ISpatialPoint refPoint);

		/// <summary>
		/// Create a DitchTrackData entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="mbr"></param>
		/// <param name="heading"></param>
		/// <param name="eastShiftComponent"></param>
		/// <param name="northShiftComponent"></param>
		/// <returns></returns>
		IDitchTrackData CreateDitchTrackData(String name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent,VariableNumber northShiftComponent);

		/// <summary>
		/// Create a DitchTrackData entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="mbr"></param>
		/// <param name="heading"></param>
		/// <param name="eastShiftComponent"></param>
		/// <param name="northShiftComponent"></param>
		/// <returns></returns>
		IDitchTrackData CreateDitchTrackData(Guid id, String name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

		/// <summary>
		/// Create a DrainageMap entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IDrainageMap CreateDrainageMap(IMBR mbr);

		/// <summary>
		/// Create a DrainageMap entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IDrainageMap CreateDrainageMap(Guid id, IMBR mbr);

		/// <summary>
		/// Create a DrainDesign entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <param name="drainType"></param>
		/// <param name="equipmentWidth"></param>
		/// <param name="cutVolume"></param>
		/// <param name="ditchData"></param>
		/// <param name="ditchTrackId"></param>
		/// <returns></returns>
		IDrainDesign CreateDrainDesign(IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, IDitchData ditchData, Guid ditchTrackId);

		/// <summary>
		/// Create a DrainDesign entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <param name="drainType"></param>
		/// <param name="equipmentWidth"></param>
		/// <param name="cutVolume"></param>
		/// <param name="ditchData"></param>
		/// <param name="ditchTrackId"></param>
		/// <returns></returns>
		IDrainDesign CreateDrainDesign(Guid id, IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, IDitchData ditchData, Guid ditchTrackId);

		/// <summary>
		/// Create a DrainDesign entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <param name="drainType"></param>
		/// <param name="equipmentWidth"></param>
		/// <param name="cutVolume"></param>
		/// <param name="ditchDataId"></param>
		/// <param name="ditchTrackId"></param>
		/// <returns></returns>
		IDrainDesign CreateDrainDesign(IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, Guid ditchDataId, Guid ditchTrackId);

		/// <summary>
		/// Create a DrainDesign entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <param name="drainType"></param>
		/// <param name="equipmentWidth"></param>
		/// <param name="cutVolume"></param>
		/// <param name="ditchDataId"></param>
		/// <param name="ditchTrackId"></param>
		/// <returns></returns>
		IDrainDesign CreateDrainDesign(Guid id, IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, Guid ditchDataId, Guid ditchTrackId);

		/// <summary>
		/// Create a FlagSessionLayer entity
		/// </summary>
		/// <param name="fieldId"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IFlagSessionLayer CreateFlagSessionLayer(Guid fieldId, IMBR mbr);

		/// <summary>
		/// Create a FlagSessionLayer entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="fieldId"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IFlagSessionLayer CreateFlagSessionLayer(Guid id, Guid fieldId, IMBR mbr);

		/// <summary>
		/// Create a LeveeTrack entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <param name="refPoint"></param>
		/// <returns></returns>
		ILeveeTrack CreateLeveeTrack(IMBR mbr, ISpatialPoint refPoint);

		/// <summary>
		/// Create a LeveeTrack entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <param name="refPoint"></param>
		/// <returns></returns>
		ILeveeTrack CreateLeveeTrack(Guid id, IMBR mbr, ISpatialPoint refPoint);

		/// <summary>
		/// Create a LeveeTrackData entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="mbr"></param>
		/// <param name="heading"></param>
		/// <param name="eastShiftComponent"></param>
		/// <param name="northShiftComponent"></param>
		/// <returns></returns>
		ILeveeTrackData CreateLeveeTrackData(String name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading,VariableNumber eastShiftComponent,VariableNumber northShiftComponent);

		/// <summary>
		/// Create a LeveeTrackData entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <param name="mbr"></param>
		/// <param name="heading"></param>
		/// <param name="eastShiftComponent"></param>
		/// <param name="northShiftComponent"></param>
		/// <returns></returns>
		ILeveeTrackData CreateLeveeTrackData(Guid id, String name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

		/// <summary>
		/// Create an MBR entity
		/// </summary>
		/// <param name="north"></param>
		/// <param name="south"></param>
		/// <param name="east"></param>
		/// <param name="west"></param>
		/// <returns></returns>
		IMBR CreateMBR(double north, double south, double east, double west);

		/// <summary>
		/// Create a scaled MBR entity
		/// </summary>
		/// <param name="sourceUom"></param>
		/// <param name="targetUom"></param>
		/// <param name="north"></param>
		/// <param name="south"></param>
		/// <param name="east"></param>
		/// <param name="west"></param>
		/// <returns></returns>
		IMBR CreateMBR(string sourceUom, string targetUom, double north, double south, double east, double west);

		/// <summary>
		/// Creates an A Point entity
		/// </summary>
		/// <param name="longitude"></param>
		/// <param name="latitude"></param>
		/// <returns></returns>
		IAPoint CreateAPoint(double longitude, double latitude);

		/// <summary>
		/// Creates a B Point entity
		/// </summary>
		/// <param name="longitude"></param>
		/// <param name="latitude"></param>
		/// <returns></returns>
		IBPoint CreateBPoint(double longitude, double latitude);

		/// <summary>
		/// Creates a Spatial Point entity
		/// </summary>
		/// <param name="longitude"></param>
		/// <param name="latitude"></param>
		/// <returns></returns>
		ISpatialPoint CreateSpatialPoint(double longitude, double latitude);

		/// <summary>
		/// Creates a Spatial Point entity
		/// </summary>
		/// <param name="longitude"></param>
		/// <param name="latitude"></param>
		/// <returns></returns>
		ISpatialPoint CreateSpatialPoint(VariableNumber longitude, VariableNumber latitude);

		/// <summary>
		/// Create a PrescriptionLayer entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="fieldId"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IPrescriptionLayer CreateRxLayer(String name, Guid fieldId, IMBR mbr);

		/// <summary>
		/// Create a PrescriptionLayer entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="fieldId"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IPrescriptionLayer CreateRxLayer(Guid id, string name, Guid fieldId, IMBR mbr);

		/// <summary>
		/// Create a PrescriptionLayer entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="field"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IPrescriptionLayer CreateRxLayer(String name, IField field, IMBR mbr);

		/// <summary>
		/// Create a PrescriptionLayer entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="field"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IPrescriptionLayer CreateRxLayer(Guid id, string name, IField field, IMBR mbr);

		/// <summary>
		/// Create a PrescriptionData entity
		/// </summary>
		/// <param name="dataPlaneId"></param>
		/// <param name="product"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		IPrescriptionData CreateRxData(string dataPlaneId, IBrandedEntity product, PrescriptionType type);

		/// <summary>
		/// Create a PrescriptionData entity
		/// </summary>
		/// <param name="dataPlaneId"></param>
		/// <param name="productId"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		IPrescriptionData CreateRxData(string dataPlaneId, Guid productId, PrescriptionType type);

		/// <summary>
		/// Create a ReferenceData entity
		/// </summary>
		/// <param name="dataPlaneId"></param>
		/// <returns></returns>
		IReferenceData CreateReferenceData(string dataPlaneId);

		/// <summary>
		/// Create a ReferenceLayer entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="field"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IReferenceLayer CreateReferenceLayer(String name, IField field, IMBR mbr);

		/// <summary>
		/// Create a ReferenceLayer entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="field"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IReferenceLayer CreateReferenceLayer(Guid id, string name, IField field, IMBR mbr);

		/// <summary>
		/// Create a ReferenceLayer entity
		/// </summary>
		/// <param name="name"></param>
		/// <param name="fieldId"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IReferenceLayer CreateReferenceLayer(String name, Guid fieldId, IMBR mbr);

		/// <summary>
		/// Create a ReferenceLayer entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="fieldId"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		IReferenceLayer CreateReferenceLayer(Guid id, string name, Guid fieldId, IMBR mbr);

		/// <summary>
		/// Create a BackgroundImage DO
		/// </summary>
		/// <param name="backgroundImage"></param>
		/// <param name="backgroundImageLegends"></param>
		/// <returns></returns>
		IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageRangedLegends backgroundImageLegends);

		/// <summary>
		/// Create a BackgroundImage DO
		/// </summary>
		/// <param name="backgroundImage"></param>
		/// <param name="backgroundImageLegends"></param>
		/// <returns></returns>
		IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageStringLegends backgroundImageLegends);

		/// <summary>
		/// Create a BackgroundImageRangedLegends DO
		/// </summary>
		/// <returns></returns>
		IBackgroundImageRangedLegends CreateBackgroundImageRangedLegends();

		/// <summary>
		/// Create a BackgroundImageStringLegends DO
		/// </summary>
		/// <returns></returns>
		IBackgroundImageStringLegends CreateBackgroundImageStringLegends();

		/// <summary>
		/// Create a BackgroundImageRangedLegend DO
		/// </summary>
		/// <param name="color"></param>
		/// <param name="minimumValue"></param>
		/// <param name="maximumValue"></param>
		/// <param name="unitOfMeasure"></param>
		/// <returns></returns>
		IBackgroundImageRangedLegend CreateBackgroundImageRangedLegend(RcdColor color, double minimumValue, double maximumValue, RallaRia.Representation.UnitSystem.UnitOfMeasure unitOfMeasure);

		/// <summary>
		/// Create a BackgroundImageStringLegend DO
		/// </summary>
		/// <param name="color"></param>
		/// <param name="legendText"></param>
		/// <returns></returns>
		IBackgroundImageStringLegend CreateBackgroundImageStringLegend(RcdColor color, string legendText);

		/// <summary>
		/// Create a SurveyData entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <returns></returns>
		ISurveyData CreateSurveyData(IMBR mbr);

		/// <summary>
		/// Create a SurveyData entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <returns></returns>
		ISurveyData CreateSurveyData(Guid id, IMBR mbr);

		/// <summary>
		/// Create a VarietyData entity
		/// </summary>
		/// <param name="productAliasMap"></param>
		/// <returns></returns>
		IVarietyData CreateVarietyData(IDictionary<Guid, byte> productAliasMap);

		/// <summary>
		/// Create a VarietyLocatorLayer entity
		/// </summary>
		/// <param name="mbr"></param>
		/// <param name="varietyData"></param>
		/// <returns></returns>
		IVarietyLocatorLayer CreateVarietyLocatorLayer(IMBR mbr, IVarietyData varietyData);

		/// <summary>
		/// Create a VarietyLocatorLayer entity
		/// </summary>
		/// <param name="id"></param>
		/// <param name="mbr"></param>
		/// <param name="varietyData"></param>
		/// <returns></returns>
		IVarietyLocatorLayer CreateVarietyLocatorLayer(Guid id, IMBR mbr, IVarietyData varietyData);

		/// <summary>
		/// Create an out of box ImplementModel enum entry
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IImplementModel CreateOutOfBoxImplementModel(ImplementModel type);

		/// <summary>
		/// Create an out of box MachineModel enum entry
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IMachineModel CreateOutOfBoxMachineModel(MachineModel type);

		/// <summary>
		/// Create an out of box ImplementType enum entry
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IImplementType CreateOutOfBoxImplementType(ImplementType type);

		/// <summary>
		/// Create an out of box MachineType enum entry
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IMachineType CreateOutOfBoxMachineType(MachineType type);

		/// <summary>
		/// Create an out of box TillageType
		/// </summary>
		/// <param name="includeInstances"></param>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxTillageType(bool includeInstances);

		/// <summary>
		/// Create an out of box TillageTypeInstance enum entry
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IUserDefinedTypeInstance CreateOutOfBoxTillageTypeInstance(TillageType type);

		/// <summary>
		/// Create an out of box TillagePractice UDT
		/// </summary>
		/// <param name="includeInstances"></param>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxTillagePractice(bool includeInstances);

		/// <summary>
		/// Create an out of box TillagePractice instance enum entry
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IUserDefinedTypeInstance CreateOutOfBoxTillagePracticeInstance(TillagePractice type);

		/// <summary>
		/// Create an out of box LoadCartType UDT
		/// </summary>
		/// <param name="includeInstances"></param>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxLoadCartType(bool includeInstances);

		/// <summary>
		/// Create an out of box LoadCartType instance enum entry
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IUserDefinedTypeInstance CreateOutOfBoxLoadCartTypeInstance(LoadCartType type);

		/// <summary>
		/// Create an out of box Residue Management UDT
		/// </summary>
		/// <param name="includeInstances"></param>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxResidueManagementType(bool includeInstances);

		/// <summary>
		/// Create an out of box ResidueManagementType instance enum entry
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IUserDefinedTypeInstance CreateOutOfBoxResidueManagementTypeInstance(ResidueManagementType type);

		/// <summary>
		/// Create an out of box OtherType UDT
		/// </summary>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxOtherType();

		/// <summary>
		/// Create an out of box TransportType UDT
		/// </summary>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxTransportType();

		/// <summary>
		/// Create an out of box BalingType UDT
		/// </summary>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxBalingType();

		/// <summary>
		/// Create an out of box ConditioningType UDT
		/// </summary>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxConditioningType();

		/// <summary>
		/// Create an out of box MiscellaneousType UDT
		/// </summary>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxMiscellaneousType();

		/// <summary>
		/// Create an out of box MowingType UDT
		/// </summary>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxMowingType();

		/// <summary>
		/// Create an out of box ScoutingType UDT
		/// </summary>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxScoutingType();

		/// <summary>
		/// Create an out of box SoilSamplingType UDT
		/// </summary>
		/// <returns></returns>
		IUserDefinedType CreateOutOfBoxSoilSamplingType();

		/// <summary>
		/// Create an out of box ChemicalType
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IProductType CreateOutOfBoxChemicalType(ChemicalType type);

		/// <summary>
		/// Create an out of box FertilizerType
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IProductType CreateOutOfBoxFertilizerType(FertilizerType type);

		/// <summary>
		/// Create an out of box Chemical entry
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IChemical CreateOutOfBoxChemical(CarrierType type);

		/// <summary>
		/// Create an out of box Flag entry
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		IFlag CreateOutOfBoxFlag(Flags type);

		/// <summary>
		/// Create a list of carrier chemicals
		/// </summary>
		/// <returns></returns>
		IList<IChemical> CreateOutOfBoxCarrierChemicals();

		/// <summary>
		/// Create an out of box ImplementModel list
		/// </summary>
		/// <returns></returns>
		IList<IImplementModel> CreateOutOfBoxImplementModels();

		/// <summary>
		/// Create an out of box MachineModel list
		/// </summary>
		/// <returns></returns>
		IList<IMachineModel> CreateOutOfBoxMachineModels();

		/// <summary>
		/// Create an out of box ImplementType list
		/// </summary>
		/// <returns></returns>
		IList<IImplementType> CreateOutOfBoxImplementTypes();

		/// <summary>
		/// Create an out of box MachineType list
		/// </summary>
		/// <returns></returns>
		IList<IMachineType> CreateOutOfBoxMachineTypes();

		/// <summary>
		/// Create an out of box TillageTypeInstance list
		/// </summary>
		/// <returns></returns>
		IList<IUserDefinedTypeInstance> CreateOutOfBoxTillageTypeInstances();

		/// <summary>
		/// Create an out of box TillagePracticeInstance list
		/// </summary>
		/// <returns></returns>
		IList<IUserDefinedTypeInstance> CreateOutOfBoxTillagePracticeInstances();

		/// <summary>
		/// Create an out of box LoadCartType list
		/// </summary>
		/// <returns></returns>
		IList<IUserDefinedTypeInstance> CreateOutOfBoxLoadCartTypeInstances();

		/// <summary>
		/// Create an out of box ResidueManagementType list
		/// </summary>
		/// <returns></returns>
		IList<IUserDefinedTypeInstance> CreateOutOfBoxResidueManagementTypeInstances();

		/// <summary>
		/// Create an out of box ChemicalType list
		/// </summary>
		/// <returns></returns>
		IList<IProductType> CreateOutOfBoxChemicalTypes();

		/// <summary>
		/// Create an out of box FertilizerType List
		/// </summary>
		/// <returns></returns>
		IList<IProductType> CreateOutOfBoxFertilizerTypes();

		/// <summary>
		/// Create an out of box Flag list
		/// </summary>
		/// <returns></returns>
		IList<IFlag> CreateOutOfBoxFlags();

		/// <summary>
		/// Gets or sets the global version file
		/// </summary>
		GlobalVersionFile GlobalVersionFile { get; set; }

		/// <summary>
		/// Gets the card path
		/// </summary>
		string CardPath { get; }

		/// <summary>
		/// Gets the host ID
		/// </summary>
		Guid HostID { get; }

		/// <summary>
		/// Gets the app ID
		/// </summary>
		Guid AppID { get; }

		/// <summary>
		/// Gets the display info
		/// </summary>
		DisplayInfo DisplayInfo { get; }

		/// <summary>
		/// Gets a value indicating whether licensing errors should be thrown or not
		/// </summary>
		bool ThrowLicensingErrors { get; }

		/// <summary>
		/// Indicates if the RCD Plugin is compatible with the Display
		/// </summary>
		bool IsCompatible { get; }

		/// <summary>
		/// Create a setup stream
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		ISetupStream CreateSetupStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a log/worked stream
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		ILogStream CreateLogStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a global ABCurve stream
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		IGlobalABCurveStream CreateAbCurveGlobalStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a Field ABCurve stream
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		IFieldABCurveStream CreateAbCurveFieldStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a Field Export stream
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		IFieldExportStream CreateFieldExportStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a Field Flag stream
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		IFieldFlagStream CreateFieldFlagStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a Surface Water Management stream
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		ISurfaceWaterManagementStream CreateSurfaceWaterManagementStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a Global stream
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		IGlobalStream CreateGlobalStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);
		
		/// <summary>
		/// Create a FieldImportExportStream set up for the given Card
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		IFieldImportExportStream CreateFieldImportExportStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a TankFillCalculatorStream set up for the given Card
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		ITankFillCalculatorStream CreateTankFillCalculatorStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a TransportLogStream set up for the given Card
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		ITransportLogStream CreateTransportLogStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a FuelDiaryStream set up for the given Card
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="filePath"></param>
		/// <param name="currentDisplayInfo"></param>
		/// <returns></returns>
		IFuelDiaryStream CreateFuelDiaryStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);

		/// <summary>
		/// Create a new Global Rx Stream
		/// </summary>
		/// <param name="fieldId"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		IFieldExportStream CreateGlobalRxStream(Guid fieldId, string name);

		/// <summary>
		/// Create a new Rx Layer
		/// </summary>
		/// <param name="name"></param>
		/// <param name="fieldId"></param>
		/// <param name="mbr"></param>
		/// <param name="usePrescriptionName"></param>
		/// <returns></returns>
		IPrescriptionLayer CreateRxLayer(string name, Guid fieldId, IMBR mbr, bool usePrescriptionName);

		/// <summary>
		/// Sets the path to the CARD.RCD
		/// </summary>
		/// <param name="cardPath"></param>
		/// <param name="createIfNeeded"></param>
		void SetCardPath(string cardPath, bool createIfNeeded);

		/// <summary>
		/// Creates a look ahead time
		/// </summary>
		/// <param name="onTime"></param>
		/// <param name="offTime"></param>
		/// <param name="operationType"></param>
		/// <returns></returns>
		ILookAheadTimes CreateLookAheadTimes(double onTime, double offTime, OperationType operationType);
	}
}
