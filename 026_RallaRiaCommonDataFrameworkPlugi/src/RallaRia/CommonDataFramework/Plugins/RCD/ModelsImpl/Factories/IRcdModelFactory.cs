using System;
using System.Collections.Generic;
using System.Drawing;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using OperationType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.OperationType;
using ChemicalType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.ChemicalType;
using FertilizerType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.FertilizerType;
using VariableRepresentationColumn = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.VariableRepresentationColumn;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories
{
    public interface IRcdModelFactory
    {
        /// <summary>
        /// Gets or Sets the loaded Global Version File
        /// </summary>
        GlobalVersionFile GlobalVersionFile { get; set; }

        /// <summary>
        /// Gets the RCD card path for which this model was created
        /// </summary>
        string CardPath { get; }

        /// <summary>
        /// Gets the Host ID
        /// </summary>
        Guid HostID { get; }

        /// <summary>
        /// Gets the App ID
        /// </summary>
        Guid AppID { get; }

        /// <summary>
        /// Gets the product name
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Gets the DisplayInfo representing the device in which the pfds are running on.
        /// </summary>
        DisplayInfo CurrentDisplayInfo { get; }
        #region RCD Streams

        /// <summary>
        /// Creates a stream containing the data for the Setup dataset for the views
        /// </summary>
        /// <returns>The created stream</returns>
        ISetupStream CreateSetupStream();

        /// <summary>
        /// Creates a stream containing the data for the Setup dataset for the views
        /// </summary>
        /// <param name="setup">The setup for which this stream is to be assigned</param>
        /// <returns>The created stream</returns>
        ISetupStream CreateSetupStream(ISetup setup);

        /// <summary>
        /// Creates a global stream containing the data for the ABCurves dataset for the views
        /// </summary>
        /// <returns>The created stream</returns>
        IGlobalABCurveStream CreateGlobalABCurveStream();

        /// <summary>
        /// Creates a field stream containing the data for the ABCurves dataset for the views
        /// </summary>
        /// <returns>The created stream</returns>
        IFieldABCurveStream CreateFieldABCurveStream(IField field);

        /// <summary>
        /// Creates a field stream containing the data for the Fields dataset for the views
        /// </summary>
        /// <param name="field">The field for which this stream is to be assigned</param>
        /// <returns>The created stream</returns>
        IFieldExportStream CreateFieldExportStream(IField field);

        /// <summary>
        /// Creates a field stream containing the data for the Fields dataset for the views
        /// </summary>
        /// <param name="field">The Id of the field for which this stream is to be assigned</param>
        /// <returns>The created stream</returns>
        IFieldExportStream CreateFieldExportStream(Guid fieldId);

        /// <summary>
        /// Creates a field stream containing the data for the Fields dataset for the views
        /// </summary>
        /// <param name="field">The field for which this stream is to be assigned</param>
        /// <returns>The created stream</returns>
        IFieldImportExportStream CreateFieldImportExportStream(IField field);

        /// <summary>
        /// Creates a field stream containing the data for the Field Flags dataset for the views
        /// </summary>
        /// <param name="field">The field for which this stream is to be assigned</param>
        /// /// <param name="field">The flags used to create the stream</param>
        /// <returns>The created stream</returns>
        IFieldFlagStream CreateFieldFlagStream(IField field, IList<IFlag> flags);

        /// <summary>
        /// Creates a field stream containing the data for the swm dataset for the views
        /// </summary>
        /// <returns>The created stream</returns>
        ISurfaceWaterManagementStream CreateSurfaceWaterManagementStream(IField field);

        /// <summary>
        /// Creates ag stream containing the data for the Global dataset for the views
        /// </summary>
        /// <returns>The created stream</returns>
        IGlobalStream CreateGlobalStream();

        /// <summary>
        /// Creates a stream containing the data for the Load dataset for the views.
        /// </summary>
        /// <param name="cardPath">The cardpath of the card being imported from.</param>
        /// <param name="filePath">The file path of the import/export data being imported from.</param>
        /// <param name="currentDisplayInfo">the DisplayInfo of the current display reading the data.</param>
        /// <returns>The created stream.</returns>
        ILoadStream CreateLoadStream(string cardPath, string filePath, DisplayInfo currentDisplayInfo);
        #endregion

        /// <summary>
        /// Creates a card model containing all of the Datasets for the views
        /// </summary>
        /// <returns>The created model</returns>
        IRcdCardModel CreateCardModel();

        /// <summary>
        /// Creates a model containing all of the Datasets for the views
        /// </summary>
        /// <returns>The created model</returns>
        IRcdCardModel CreateRcdCardModel();

        /// <summary>
        /// Creates a setup dataset
        /// </summary>
        /// <returns>The created setup</returns>
        ISetup CreateSetup();

        /// <summary>
        /// Creates a default seed Lot
        /// </summary>
        /// <returns>The created default seed Lot</returns>
        IDefaultSeedLot CreateDefaultSeedLot();

        /// <summary>
        /// Creates a seed weight
        /// </summary>
        /// <returns>The created seedWeight</returns>
        ISeedWeight CreateSeedWeight();

        /// <summary>
        /// Creates a brand
        /// </summary>
        /// <param name="name">The name of the brand</param>
        /// <returns>The created brand</returns>
        IBrand CreateBrand(String name);

        /// <summary>
        /// Creates a brand
        /// </summary>
        /// <param name="id">The Id of the brand</param>
        /// <param name="name">The name of the brand</param>
        /// <returns>The created brand</returns>
        IBrand CreateBrand(Guid id, String name);

        /// <summary>
        /// Creates an operator
        /// </summary>
        /// <param name="name">The name of the operator</param>
        /// <returns>The created operator</returns>
        IOperator CreateOperator(String name);

        /// <summary>
        /// Creates an operator
        /// </summary>
        /// <param name="id">The Id of the operator</param>
        /// <param name="name">The name of the operator</param>
        /// <returns>The created operator</returns>
        IOperator CreateOperator(Guid id, String name);

        /// <summary>
        /// Creates a product mix
        /// </summary>
        /// <param name="name">The name of the product mix</param>
        /// <param name="solutionRate">The solution rate of this product mix. Usage is defined by the plug-ins</param>
        /// <param name="productComponents">The components of this product mix</param>
        /// <returns>The created product mix</returns>
        IProductMix CreateProductMix(String name, VariableNumber solutionRate, IList<IProductMixComponent> productComponents);

        /// <summary>
        /// Creates a product mix
        /// </summary>
        /// <param name="id">The Id of the product</param>
        /// <param name="name">The name of the product mix</param>
        /// <param name="solutionRate">The solution rate of this product mix. Usage is defined by the plug-ins</param>
        /// <param name="productComponents">The components of this product mix</param>
        /// <returns>The created product mix</returns>
        IProductMix CreateProductMix(Guid id, String name, VariableNumber solutionRate, IList<IProductMixComponent> productComponents);

        /// <summary>
        /// Creates a product mix component component
        /// </summary>
        /// <param name="product">The product for this component</param>
        /// <param name="solutionRate">The solution rate for this component</param>
        /// <returns>The created product mix component</returns>
        IProductMixComponent CreateProductMixComponent(IProduct product, VariableNumber solutionRate);

        /// <summary>
        /// Creates a liquid per mix product
        /// </summary>
        /// <param name="product">The liquid per mix product</param>
        /// <param name="solutionRate">The solution rate</param>
        /// <returns>The created product mix component</returns>
        IProductMixCarrier CreateProductMixCarrier(IProduct product, VariableNumber solutionRate);

        /// <summary>
        /// Creates a client
        /// </summary>
        /// <param name="name">The name of the client</param>
        /// <returns>The created client</returns>
        IClient CreateClient(String name);

        /// <summary>
        /// Creates a client
        /// </summary>
        /// <param name="id">The Id of the client</param>
        /// <param name="name">The name of the client</param>
        /// <returns>The created client</returns>
        IClient CreateClient(Guid id, String name);

        /// <summary>
        /// Creates a farm
        /// </summary>
        /// <param name="name">The name of the farm</param>
        /// <param name="client">The client for this farm</param>
        /// <returns>The created farm</returns>
        IFarm CreateFarm(String name, IClient client);

        /// <summary>
        /// Creates a farm
        /// </summary>
        /// <param name="id">The Id of the farm</param>
        /// <param name="name">The name of the farm</param>
        /// <param name="client">The client for this farm</param>
        /// <returns>The created farm</returns>
        IFarm CreateFarm(Guid id, String name, IClient client);

        /// <summary>
        /// Creates a field
        /// </summary>
        /// <param name="name">The name of the field</param>
        /// <param name="farm">The farm for this field</param>
        /// <returns>The created field</returns>
        IField CreateField(String name, IFarm farm, VariableNumber area);

        /// <summary>
        /// Creates a field
        /// </summary>
        /// <param name="id">The Id of the field</param>
        /// <param name="name">The name of the field</param>
        /// <param name="farm">The farm for this field</param>
        /// <returns>The created field</returns>
        IField CreateField(Guid id, String name, IFarm farm, VariableNumber area);

        /// <summary>
        /// Creates a task
        /// </summary>
        /// <param name="name">The name of the task</param>
        /// <returns>The created task</returns>
        ITask CreateTask(String name);

        /// <summary>
        /// Creates a task
        /// </summary>
        /// <param name="id">The Id of the field</param>
        /// <param name="name">The name of the task</param>
        /// <returns>The created task</returns>
        ITask CreateTask(Guid id, String name);

        /// <summary>
        /// Creates a job
        /// </summary>
        /// <param name="name">The name of the job</param>
        /// <param name="task">The task for this job</param>
        /// <param name="fieldDefinition">The field for this job</param>
        /// <returns>The created job</returns>
        IJob CreateJob(String name, IJobTask task, IJobFieldDefinition fieldDefinition);

        /// <summary>
        /// Creates a job
        /// </summary>
        /// <param name="id">The Id of the field</param>
        /// <param name="name">The name of the job</param>
        /// <param name="task">The task for this job</param>
        /// <param name="fieldDefinition">The field for this job</param>
        /// <returns>The created job</returns>
        IJob CreateJob(Guid id, String name, IJobTask task, IJobFieldDefinition fieldDefinition);

        /// <summary>
        /// Creates a job
        /// </summary>
        /// <param name="name">The name of the job</param>
        /// <param name="task">The task for this job</param>
        /// <param name="fieldDefinitions">The fields to associate with this job</param>
        /// <returns>The created job</returns>
        IJob CreateJob(String name, IJobTask task, IList<IJobFieldDefinition> fieldDefinitions);

        /// <summary>
        /// Creates a job
        /// </summary>
        /// <param name="id">The Id of the field</param>
        /// <param name="name">The name of the job</param>
        /// <param name="task">The task for this job</param>
        /// <param name="fieldDefinitions">The fields to associate with this job</param>
        /// <returns>The created job</returns>
        IJob CreateJob(Guid id, String name, IJobTask task, IList<IJobFieldDefinition> fieldDefinitions);

        /// <summary>
        /// Creates a job task
        /// </summary>
        /// <param name="name">The name of the job task</param>
        /// <returns>The created job task</returns>
        IJobTask CreateJobTask(String name);

        /// <summary>
        /// Creates a job task
        /// </summary>
        /// <param name="id">The Id of the job task</param>
        /// <param name="name">The name of the job task</param>
        /// <returns>The created job task</returns>
        IJobTask CreateJobTask(Guid id, String name);

        /// <summary>
        /// Creates an operation
        /// </summary>
        /// <param name="id">The id of the operation</param>
        /// <param name="groupId">The group id of this operation</param>
        /// <param name="type">The operational type of this operation</param>
        /// <returns>The created operation</returns>
        IOperation CreateOperation(int id, int groupId, OperationType type);

        /// <summary>
        /// Creates an operational value
        /// </summary>
        /// <param name="val">The defined type value</param>
        /// <returns>The created operational value</returns>
        IOperationalValue CreateOperationalValue(Representation.RepresentationSystem.DefinedTypeValue val);

        /// <summary>
        /// Creates an operational value
        /// </summary>
        /// <param name="val">The variable number</param>
        /// <returns>The created operational value</returns>
        IOperationalValue CreateOperationalValue(VariableNumber val);

        /// <summary>
        /// Creates an operational value
        /// </summary>
        /// <param name="val">The user defined type instance</param>
        /// <returns>The created operational value</returns>
        IOperationalValue CreateOperationalValue(IUserDefinedTypeInstance val);

        /// <summary>
        /// Creates a job field definition
        /// </summary>
        /// <param name="field">The field for this job field definition</param>
        /// <param name="msc">The field sequence</param>
        /// <param name="plannedFieldArea">The planned field area</param>
        /// <returns>The job field definition</returns>
        IJobFieldDefinition CreateJobFieldDefinition(IField field, int fieldSequence, VariableNumber plannedFieldArea);

        /// <summary>
        /// Creates a job rx layer reference
        /// </summary>
        /// <param name="rxId">The Rx ID to reference</param>
        /// <param name="rxRepresentation">The job representation for the Rx</param>
        /// <param name="operationId">The operation ID to associate the Rx with</param>
        /// <returns>The job field Rx layer reference</returns>
        IJobPrescriptionLayerReference CreateJobRxLayerReference(Guid rxId, String rxRepresentation, int operationId);

        /// <summary>
        /// Creates an implement
        /// </summary>
        /// <param name="id">The id of the implement</param>
        /// <param name="name">The name of the implement</param>
        /// <param name="serialNumber">The serial number of the implement</param>
        /// <param name="type">The type of the implement</param>
        /// <returns>The created implement</returns>
        IImplement CreateImplement(Guid id, String name, string serialNumber, IImplementType type);

        /// <summary>
        /// Creates an implement
        /// </summary>
        /// <param name="id">The id of the implement</param>
        /// <param name="name">The name of the implement</param>
        /// <param name="serialNumber">The serial number of the implement</param>
        /// <param name="type">The type of the implement</param>
        /// <returns>The created implement</returns>
        IImplement CreateImplement(String name, string serialNumber, IImplementType type);

        /// <summary>
        /// Creates an implement type
        /// </summary>
        /// <param name="name">The name of the implement type</param>
        /// <returns>The created implement type</returns>
        IImplementType CreateImplementType(string name);

        /// <summary>
        /// Creates an implement type
        /// </summary>
        /// <param name="id">The id of the implement type</param>
        /// <param name="name">The name of the implement type</param>
        /// <returns>The created implement type</returns>
        IImplementType CreateImplementType(Guid id, string name);

        /// <summary>
        /// Creates a machine
        /// </summary>
        /// <param name="id">The id of the machine</param>
        /// <param name="name">The name of the machine</param>
        /// <param name="serialNumber">The serial number of the machine</param>
        /// <param name="type">The type of the machine</param>
        /// <returns>The created machine</returns>
        IMachine CreateMachine(String name, string serialNumber, IMachineType type);

        /// <summary>
        /// Creates a machine
        /// </summary>
        /// <param name="id">The id of the machine</param>
        /// <param name="name">The name of the machine</param>
        /// <param name="serialNumber">The serial number of the machine</param>
        /// <param name="type">The type of the machine</param>
        /// <returns>The created machine</returns>
        IMachine CreateMachine(Guid id, String name, string serialNumber, IMachineType type);

        /// <summary>
        /// Creates a machine type
        /// </summary>
        /// <param name="name">The name of the machine type</param>
        /// <returns>The created machine type</returns>
        IMachineType CreateMachineType(string name);

        /// <summary>
        /// Creates a machine type
        /// </summary>
        /// <param name="id">The id of the machine type</param>
        /// <param name="name">The name of the machine type</param>
        /// <returns>The created machine type</returns>
        IMachineType CreateMachineType(Guid id, string name);

        /// <summary>
        /// Creates a user defined type
        /// </summary>
        /// <param name="name">The name of the user defined type</param>
        /// <returns>The created user defined type</returns>
        IUserDefinedType CreateUserDefinedType(string name);

        /// <summary>
        /// Creates a user defined type
        /// </summary>
        /// <param name="id">The id of the user defined type</param>
        /// <param name="name">The name of the user defined type</param>
        /// <returns>The created user defined type</returns>
        IUserDefinedType CreateUserDefinedType(Guid id, string name);


        /// <summary>
        /// Creates a user defined type
        /// </summary>
        /// <param name="name">The name of the user defined type</param>
        /// <param name="parent">The parent of the userDefinedType</param>
        /// <returns>The created user defined type</returns>
        IUserDefinedType CreateUserDefinedType(string name, IUserDefinedType parent);

        /// <summary>
        /// Creates a user defined type
        /// </summary>
        /// <param name="id">The id of the user defined type</param>
        /// <param name="name">The name of the user defined type</param>
        /// <param name="parent">The parent of the userDefinedType</param>
        /// <returns>The created user defined type</returns>
        IUserDefinedType CreateUserDefinedType(Guid id, string name, IUserDefinedType parent);


        /// <summary>
        /// Creates a user defined type instance
        /// </summary>
        /// <param name="name">The name of the user defined type instance</param>
        /// <returns>The created user defined type instance</returns>
        IUserDefinedTypeInstance CreateUserDefinedTypeInstance(string name);

        /// <summary>
        /// Createss a user defined type instance
        /// </summary>
        /// <param name="id">The id of the user defined type instance</param>
        /// <param name="name">The name of the user defined type instance</param>
        /// <returns>The created user defined type instance</returns>
        IUserDefinedTypeInstance CreateUserDefinedTypeInstance(Guid id, string name);

        /// <summary>
        /// Creates a crop
        /// </summary>
        /// <param name="id">The id of the crop</param>
        /// <param name="name">The name of the crop</param>
        /// <returns>The created crop</returns>
        ICrop CreateCrop(int id, string name);

        /// <summary>
        /// Creates a crop
        /// </summary>
        /// <param name="id">The id of the crop</param>
        /// <param name="legacyTag">The legacy id of the crop</param>
        /// <param name="name">The name of the crop</param>
        /// <returns>The created crop</returns>
        ICrop CreateCrop(int id, int legacyTag, string name);

        /// <summary>
        /// Creates a crop
        /// </summary>
        /// <param name="name">The name of the crop</param>
        /// <returns>The created crop</returns>
        ICropVariety CreateCropVariety(String name);

        /// <summary>
        /// Creates a crop
        /// </summary>
        /// <param name="id">The id of the crop</param>
        /// <param name="name">The name of the crop</param>
        /// <returns>The created crop</returns>
        ICropVariety CreateCropVariety(Guid id, string name);

        /// <summary>
        /// Creates a Chemical type
        /// </summary>
        /// <param name="name">The name of the Chemical type</param>
        /// <returns>The created Chemical type</returns>
        IProductType CreateChemicalType(string name);

        /// <summary>
        /// Createss a chemical type
        /// </summary>
        /// <param name="id">The id of the chemical type</param>
        /// <param name="name">The name of the chemical type</param>
        /// <returns>The created chemical type</returns>
        IProductType CreateChemicalType(Guid id, string name);

        /// <summary>
        /// Creates a fertilizer type
        /// </summary>
        /// <param name="name">The name of the fertilizer type</param>
        /// <returns>The created fertilizer type</returns>
        IProductType CreateFertilizerType(string name);

        /// <summary>
        /// Createss a fertilizer type
        /// </summary>
        /// <param name="id">The id of the fertilizer type</param>
        /// <param name="name">The name of the fertilizer type</param>
        /// <returns>The created fertilizer type</returns>
        IProductType CreateFertilizerType(Guid id, string name);

        /// <summary>
        /// Creates a chemical
        /// </summary>
        /// <param name="name">The name of the chemical</param>
        /// <returns>The created chemical</returns>
        IChemical CreateChemical(String name, IProductType chemicalType);

        /// <summary>
        /// Createss a chemical
        /// </summary>
        /// <param name="id">The id of the chemical</param>
        /// <param name="name">The name of the chemical</param>
        /// <returns>The created chemical</returns>
        IChemical CreateChemical(Guid id, string name, IProductType chemicalType);

        /// <summary>
        /// Creates a fertilizer
        /// </summary>
        /// <param name="name">The name of the fertilizer</param>
        /// <returns>The created fertilizer</returns>
        IFertilizer CreateFertilizer(String name, IProductType fertilizerType);

        /// <summary>
        /// Createss a fertilizer
        /// </summary>
        /// <param name="id">The id of the fertilizer</param>
        /// <param name="name">The name of the fertilizer</param>
        /// <returns>The created fertilizer</returns>
        IFertilizer CreateFertilizer(Guid id, string name, IProductType fertilizerType);

        /// <summary>
        /// Creates a Flag
        /// </summary>
        /// <param name="name">The name of the flag</param>
        /// <returns>The created flag</returns>
        IFlag CreateFlag(string name);

        /// <summary>
        /// Createss a Flag
        /// </summary>
        /// <param name="id">The id of the flag</param>
        /// <param name="name">The name of the flag</param>
        /// <returns>The created flag</returns>
        IFlag CreateFlag(Guid id, string name);

        /// <summary>
        /// Creates a machine model
        /// </summary>
        /// <param name="name">The name of the machine model</param>
        /// <param name="modelId">The model id of the machine model</param>
        /// <param name="machineType">The type of the machine model</param>
        /// <returns>The created machine model</returns>
        IMachineModel CreateMachineModel(String name, int modelId, IMachineType machineType);

        /// <summary>
        /// Creates a machine model
        /// </summary>
        /// <param name="id">The id of the machine model</param>
        /// <param name="name">The name of the machine model</param>
        /// <param name="modelId">The model id of the machine model</param>
        /// <param name="machineType">The type of the machine model</param>
        /// <returns>The created machine model</returns>
        IMachineModel CreateMachineModel(Guid id, String name, int modelId, IMachineType machineType);

        /// <summary>
        /// Creates a machine definition
        /// </summary>
        /// <returns>The created machine definition</returns>
        IMachineDefinition CreateMachineDefinition();

        /// <summary>
        /// Creates a machine settings
        /// </summary>
        /// <param name="offsets">The offsets of the machine</param>
        /// <returns>The created machine definition settings</returns>
        IMachineSettings CreateMachineSettings(IMachineOffsets offsets);

        /// <summary>
        /// Creates a machine offsets
        /// </summary>
        /// <param name="receiverOffset">The receiver offset</param>
        /// <param name="gpsToNonSteeringAxleOffset">The gps to non steering axle offset</param>
        /// <returns>The created machine offsets</returns>
        IMachineOffsets CreateMachineOffsets(VariableNumber receiverOffset, VariableNumber gpsToNonSteeringAxleOffset);

        /// <summary>
        /// Creates a machine automation settings
        /// </summary>
        /// <param name="turnRadius">The turn radius</param>
        /// <param name="turnSensitivity">The turn sensitivity</param>
        /// <returns>The created machine automation settings</returns>
        IMachineAutomationSettings CreateMachineAutomationSettings(VariableNumber turnRadius, byte turnSensitivity);

        /// <summary>
        /// Creates the Connection Distance
        /// </summary>
        /// <param name="connType">The Connection Type</param>
        /// <param name="nonSteeringAxleToConnOffset">Connection offset</param>
        /// <returns>The created Connection Distance</returns>
        IConnectionDistance CreateConnectionDistance(Representation.RepresentationSystem.DefinedTypeValue connType, VariableNumber nonSteeringAxleToConnOffset);

        /// <summary>
        /// Creates an implement model
        /// </summary>
        /// <param name="name">The name of the implement model</param>
        /// <param name="modelId">The model id of the implement model</param>
        /// <param name="implementType">The type of the implement model</param>
        /// <returns>The created implement model</returns>
        IImplementModel CreateImplementModel(String name, int modelId, IImplementType implementType);

        /// <summary>
        /// Creates an implement model
        /// </summary>
        /// <param name="id">The id of the implement model</param>
        /// <param name="name">The name of the implement model</param>
        /// <param name="modelId">The model id of the implement model</param>
        /// <param name="implementType">The type of the implement model</param>
        /// <returns>The created implement model</returns>
        IImplementModel CreateImplementModel(Guid id, String name, int modelId, IImplementType implementType);

        /// <summary>
        /// Creates an implement definition
        /// </summary>
        /// <returns>The created implement definition</returns>
        IImplementDefinition CreateImplementDefinition();

        /// <summary>
        /// Creates an implement settings
        /// </summary>
        /// <param name="offsets">The offsets of the implement</param>
        /// <param name="implementWidth">The width of the implement</param>
        /// <param name="physicalImplementWidth">The physical width of the implement</param>
        /// <param name="trackSpacing">The width of tracks</param>
        /// <returns>The created implement definition settings</returns>
        IImplementSettings CreateImplementSettings(IImplementOffsets offsets, IDistanceChoice implementWidth, VariableNumber physicalImplementWidth, IDistanceChoice trackSpacing);

        /// <summary>
        /// Creates an implement offsets
        /// </summary>
        /// <param name="controlPoint">The reference point of the implement</param>
        /// <param name="implementLength">The length of the implement</param>
        /// <param name="frontOffset">The front offset of the implement</param>
        /// <returns>The created implement offsets</returns>
        IImplementOffsets CreateImplementOffsets(IReferencePoint controlPoint, VariableNumber implementLength, VariableNumber frontOffset);

        /// <summary>
        /// Creates an implement automation settings
        /// </summary>
        /// <param name="headlandCoverageSetting">The headland coverage setting</param>
        /// <param name="passableCoverageSetting">The passable coverage setting</param>
        /// <param name="turnRadius">The turn radius</param>
        /// <param name="boundarySequences">The boundary sequences</param>
        /// <returns>The created implement automation settings</returns>
        IImplementAutomationSettings CreateImplementAutomationSettings(Representation.RepresentationSystem.DefinedTypeValue headlandCoverageSetting, Representation.RepresentationSystem.DefinedTypeValue passableCoverageSetting,
                                                                        VariableNumber turnRadius, IImplementBoundarySequences boundarySequences);

        /// <summary>
        /// Creates an Implement Boundary Sequences
        /// </summary>
        /// <returns>The created implement boundary sequences</returns>
        IImplementBoundarySequences CreateImplementBoundarySequences();

        /// <summary>
        /// Creates an Implement Boundary Sequence
        /// </summary>
        /// <returns>The created implement boundary sequence</returns>
        IBoundarySequence CreateBoundarySequence();

        /// <summary>
        /// Creates a sequence
        /// </summary>
        /// <param name="name">The name of the sequence</param>
        /// <returns>The created sequence</returns>
        ISequence CreateSequence(string name);

        /// <summary>
        /// Creates a sequence
        /// </summary>
        /// <param name="id">The id of the sequence</param>
        /// <param name="name">The name of the sequence</param>
        /// <returns>The created sequence</returns>
        ISequence CreateSequence(Guid id, string name);

        /// <summary>
        /// Creates a function definitions
        /// </summary>
        /// <returns>The created function definitions</returns>
        IFunctionDefinition CreateFunctionDefinition();

        /// <summary>
        /// Creates a distance
        /// </summary>
        /// <param name="singleDistanceValue">The variable distance value</param>
        /// <returns>The created distance</returns>
        IDistanceChoice CreateDistance(VariableNumber variableDistance);

        /// <summary>
        /// Creates a distance
        /// </summary>
        /// <param name="rowDistance">The row distance value</param>
        /// <returns>The created distance</returns>
        IDistanceChoice CreateDistance(IRowDistance rowDistance);

        /// <summary>
        /// Creates a row distance
        /// </summary>
        /// <param name="numRows">The number of rows</param>
        /// <param name="rowWidth">The width between rows</param>
        /// <returns>The created row distance</returns>
        IRowDistance CreateRowDistance(VariableNumber numRows, VariableNumber rowWidth);

        /// <summary>
        /// Creates a reference point
        /// </summary>
        /// <param name="inlineOffset">The inline offset</param>
        /// <param name="lateralOffset">The lateral offset</param>
        /// <returns>The created reference point</returns>
        IReferencePoint CreateRefPoint(VariableNumber inlineOffset, VariableNumber lateralOffset);

        /// <summary>
        /// Creates a receiver point
        /// </summary>
        /// <param name="inlineOffset">The inline offset</param>
        /// <param name="lateralOffset">The lateral offset</param>
        /// <param name="verticalToCuttingEdgeOffset">The vertical offset</param>
        /// <returns>The created receiver point</returns>
        IReceiverPoint CreateReceiverPoint(VariableNumber inlineOffset, VariableNumber lateralOffset, VariableNumber verticalToCuttingEdgeOffset);

        /// <summary>
        /// Creates a receiver point
        /// </summary>
        /// <param name="inlineOffset">The inline offset</param>
        /// <param name="lateralOffset">The lateral offset</param>
        /// <returns>The created receiver point</returns>
        IReceiverPoint CreateReceiverPoint(VariableNumber inlineOffset, VariableNumber lateralOffset);

        /// <summary>
        /// Creates a product detail
        /// </summary>
        /// <param name="Id">The id of the product detail</param>
        /// <param name="name">The name of the product detail</param>
        /// <param name="type">The type of the value associated with the product detail</param>
        /// <param name="value>The value of the product detail</param>
        /// <returns>The created product detail</returns>
        IProductDetail CreateProductDetail(String name, ProductDetailType type, VariableNumber value);

        /// <summary>
        /// Creates a product detail
        /// </summary>
        /// <param name="Id">The id of the product detail</param>
        /// <param name="name">The name of the product detail</param>
        /// <param name="type">The type of the value associated with the product detail</param>
        /// <param name="value>The value of the product detail</param>
        /// <returns>The created product detail</returns>
        IProductDetail CreateProductDetail(Guid id, String name, ProductDetailType type, VariableNumber value);

        /// <summary>
        /// Creates a product detail
        /// </summary>
        /// <param name="Id">The id of the product detail</param>
        /// <param name="name">The name of the product detail</param>
        /// <param name="type">The type of the value associated with the product detail</param>
        /// <param name="value>The value of the product detail</param>
        /// <returns>The created product detail</returns>
        IProductDetail CreateProductDetail(String name, ProductDetailType type, bool value);

        /// <summary>
        /// Creates a product detail
        /// </summary>
        /// <param name="Id">The id of the product detail</param>
        /// <param name="name">The name of the product detail</param>
        /// <param name="type">The type of the value associated with the product detail</param>
        /// <param name="value>The value of the product detail</param>
        /// <returns>The created product detail</returns>
        IProductDetail CreateProductDetail(Guid id, String name, ProductDetailType type, bool value);

        /// <summary>
        /// Creates a Tank Fill Calculator Mix
        /// </summary>
        /// <returns>The created Tank Fill Calculator Mix</returns>
        ITankFillCalculatorMix CreateTankFillCalculatorMix();

        /// <summary>
        /// Creates a Tank Fill Calculator Mix
        /// </summary>
        /// <param name="id">The id of the Tank Fill Calculator Mix</param>
        /// <returns>The created Tank Fill Calculator Mix</returns>
        ITankFillCalculatorMix CreateTankFillCalculatorMix(Guid id);

        /// <summary>
        /// Creates a JobNote
        /// </summary>
        /// <param name="content">The content of this JobNote</param>
        /// <returns>The created JobNote</returns>
        IJobNote CreateJobNote(string content);

        /// <summary>
        /// Creates a JobNote
        /// </summary>
        /// <param name="id">The id of the JobNote</param>
        /// <param name="content">The content of this JobNote</param>
        /// <returns>The created JobNote</returns>
        IJobNote CreateJobNote(Guid id, string content);

        /// <summary>
        /// Creates a Look, Ahead Times
        /// </summary>
        /// <param name="onTime">On time of look ahead time</param>
        /// <param name="offTime">Off time of look ahead time</param>
        /// <param name="operationType">The operation type</param>
        /// <returns>The created Look Ahead Times</returns>
        ILookAheadTimes CreateLookAheadTimes(double onTime, double offTime,OperationType operationType);

        /// <summary>
        /// Creates a ProductTransport
        /// </summary>
        /// <param name="product">The branded entity to be associated with the transport</param>
        /// <param name="productClass">The product class type</param>
        /// <returns>The created product transport</returns>
        IProductTransport CreateProductTransport(TransportProductClass productClass, IBrandedEntity product);

        /// <summary>
        /// Creates a ProductTransport
        /// </summary>
        /// <param name="productMix">The productMix to be associated with the transport</param>
        /// <param name="productClass">The product class type</param>
        /// <returns>The created product transport</returns>
        IProductTransport CreateProductTransport(TransportProductClass productClass, IProductMix productMix);

        /// <summary>
        /// Creates an OtherTransport
        /// </summary>
        /// <param name="udtInstance">The udt instance to be associated with the transport</param>
        /// <returns>The created other transport</returns>
        IOtherTransport CreateOtherTransport(IUserDefinedTypeInstance udtInstance);

        /// <summary>
        /// Creates a ProductInfo
        /// </summary>
        IProductInfo CreateProductInfo(Guid productId, VarietyColor color, IList<IOperationRowRange> rows);

        /// <summary>
        /// Creates a OperationRowRange
        /// </summary>
        IOperationRowRange CreateOperationRowRange(int startRowIndex, int endRowIndex);

        #region Spatial Creation 

        /// <summary>
        /// Creates an AB Curve
        /// </summary>
        /// <param name="name">The name of the AB Curve</param>
        /// <param name="a">The point 'A' of the AB Curve</param>
        /// <param name="b">The point 'B' of the AB Curve</param>
        /// <param name="mbr">
        /// The <see cref="IMBR"/> of the AB Curve for which this curve has an MBR in Latitude and Longitude.
        /// </param>
        /// <param name="heading">The heading of the AB Curve</param>
        /// <param name="eastShiftComponent">The east shift component of the AB Curve</param>
        /// <param name="northShiftComponent">The north  shift component of the AB Curve</param>
        /// <returns>The created AB Curve</returns>
        IABCurve CreateABCurve(String name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

        /// <summary>
        /// Creates an AB Curve
        /// </summary>
        /// <param name="id">The Id of the AB Curve</param>
        /// <param name="name">The name of the AB Curve</param>
        /// <param name="a">The point 'A' of the AB Curve</param>
        /// <param name="b">The point 'B' of the AB Curve</param>
        /// <param name="mbr">
        /// The <see cref="IMBR"/> of the AB Curve for which this curve has an MBR in Latitude and Longitude.
        /// </param>
        /// <param name="heading">The heading of the AB Curve</param>
        /// <param name="eastShiftComponent">The east shift component of the AB Curve</param>
        /// <param name="northShiftComponent">The north  shift component of the AB Curve</param>
        /// <returns>The created AB Curve</returns>
        IABCurve CreateABCurve(Guid id, String name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

        /// <summary>
        /// Creates a TramLineAttribute
        /// </summary>
        /// <param name="tramOffset">The tram offset of the TramLineAttribute</param>
        /// <param name="tramSpacing">The tram spacing of the TramLineAttribute</param> 
        /// <returns>The created TramLineAttribute</returns>
        ITramLineAttribute CreateTramLineAttribute(int tramOffset, int tramSpacing);

        /// <summary>
        /// Creates an ABLineSpatialProjection
        /// </summary>
        /// <param name="elevation">The elevation of the ABLineSpatialProjection</param>
        /// <param name="projectionType">The type of projection used to create the ABLineSpatialProjection</param>
        /// <returns>The created ABLineSpatialProjection</returns>
        IABLineSpatialProjection CreateABLineSpatialProjection(VariableNumber elevation, ProjectionType projectionType);

        /// <summary>
        /// Creates an AB Line
        /// </summary>
        /// <param name="name">The name of the AB Line</param>
        /// <param name="a">The point 'A' of the AB Line</param>
        /// <param name="b">The point 'B' of the AB Line</param>
        /// <param name="saveMethod">The save method used to create the AB Line</param>
        /// <param name="heading">The heading of the AB Line</param>
        /// <param name="eastShiftComponent">The east shift component of the AB Line</param>
        /// <param name="northShiftComponent">The north shift component of the AB Line</param>
        /// <returns>The created AB Line</returns>
        IABLine CreateABLine(String name, IAPoint a, IBPoint b, DefinedTypeValue saveMethod, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

        /// <summary>
        /// Creates an AB Line
        /// </summary>
        /// <param name="id">The Id of the AB Line</param>
        /// <param name="name">The name of the AB Line</param>
        /// <param name="a">The point 'A' of the AB Line</param>
        /// <param name="b">The point 'B' of the AB Line</param>
        /// <param name="saveMethod">The save method used to create the AB Line</param>
        /// <param name="heading">The heading of the AB Line</param>
        /// <param name="eastShiftComponent">The east shift component of the AB Line</param>
        /// <param name="northShiftComponent">The north shift component of the AB Line</param>
        /// <returns>The created AB Line</returns>
        IABLine CreateABLine(Guid id, String name, IAPoint a, IBPoint b, DefinedTypeValue saveMethod, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);
        
        /// <summary>
        /// Creates a BenchmarkElevation
        /// </summary>
        /// <param name="name">The name of the BenchmarkElevation</param>
        /// <param name="recordedDate">The recorded date of the BenchmarkElevation</param>
        /// <param name="controlPoint">The control point of the BenchmarkElevation</param>
        /// <param name="elevation">The Elevation of the BenchmarkElevation</param>
        /// <returns>The created BenchmarkElevation</returns>
        IBenchmarkElevation CreateBenchmarkElevation(String name, DateTime recordedDate, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint controlPoint, VariableNumber elevation);

        /// <summary>
        /// Creates a BenchmarkElevation
        /// </summary>
        /// <param name="id">The Id of the BenchmarkElevation</param>
        /// <param name="name">The name of the BenchmarkElevation</param>
        /// <param name="recordedDate">The recorded date of the BenchmarkElevation</param>
        /// <param name="controlPoint">The control point of the BenchmarkElevation</param>
        /// <param name="elevation">The Elevation of the BenchmarkElevation</param>
        /// <returns>The created BenchmarkElevation</returns>
        IBenchmarkElevation CreateBenchmarkElevation(Guid id, String name, DateTime recordedDate, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint controlPoint, VariableNumber elevation);

        /// <summary>
        /// Creates a Boundary
        /// </summary>
        /// <param name="type">The type of this Boundary</param>
        /// <param name="fieldId">The fieldId of the Boundary</param>
        /// <param name="mbr">The mbr of the Boundary</param>
        /// <returns>The created Boundary</returns>
        IBoundary CreateBoundary(BoundaryType type, Guid fieldId, IMBR mbr);

        /// <summary>
        /// Creates a Boundary
        /// </summary>
        /// <param name="id">The Id of the Boundary</param>
        /// <param name="type">The type of this Boundary</param>
        /// <param name="fieldId">The fieldId of the Boundary</param>
        /// <param name="mbr">The mbr of the Boundary</param>
        /// <returns>The created Boundary</returns>
        IBoundary CreateBoundary(Guid id, BoundaryType type, Guid fieldId, IMBR mbr);

        /// <summary>
        /// Creates a Boundary
        /// </summary>
        /// <param name="type">The type of this Boundary</param>
        /// <param name="fieldId">The fieldId of the Boundary</param>
        /// <param name="mbr">The mbr of the boundary used to determine the dictionary of datasets</param>
        /// <returns>The created Boundary</returns>
        IBoundary CreateBoundary(BoundaryType type, IField field, IMBR mbr);

        /// <summary>
        /// Creates a Boundary
        /// </summary>
        /// <param name="id">The Id of the Boundary</param>
        /// <param name="type">The type of this Boundary</param>
        /// <param name="fieldId">The fieldId of the Boundary</param>
        /// <param name="mbr">The mbr of the boundary used to determine the dictionary of datasets</param>
        /// <returns>The created Boundary</returns>
        IBoundary CreateBoundary(Guid id, BoundaryType type, IField field, IMBR mbr);

        /// <summary>
        /// Creates a BoundaryAttribute
        /// </summary>
        /// <param name="isExterior">True if this is the exterior boundary, False if this is an interior boundary</param>
        /// <returns>The created BoundaryAttribute</returns>
        IBoundaryAttribute CreateBoundaryAttribute(bool isExterior);

        /// <summary>
        /// Creates a BoundaryAttribute
        /// </summary>
        /// <param name="id">The Id of the BoundaryAttribute</param>
        /// <param name="isExterior">True if this is the exterior boundary, False if this is an interior boundary</param>
        /// <returns>The created BoundaryAttribute</returns>
        IBoundaryAttribute CreateBoundaryAttribute(int id, bool isExterior);

        /// <summary>
        /// Creates a Headland Group
        /// </summary>
        /// <param name="name">The name of the Headland</param>
        /// <param name="exteriorOffset">The exterior offset of the Headland</param>
        /// <returns>The created Headland</returns>
        IHeadlandGroup CreateHeadland(String name, VariableNumber exteriorOffset);

        /// <summary>
        /// Creates a Headland Group
        /// </summary>
        /// <param name="name">The name of the Headland Group</param>
        /// <param name="exteriorOffset">The exterior offset of the Headland Group</param>
        /// <param name="interiorOffset">The interior offset of the Headland Group</param>
        /// <returns>The created Headland Group</returns>
        IHeadlandGroup CreateHeadland(String name, VariableNumber exteriorOffset, VariableNumber interiorOffset);

        /// <summary>
        /// Creates a Headland Group
        /// </summary>
        /// <param name="id">The Id of the Headland Group</param>
        /// <param name="name">The name of the Headland Group</param>
        /// <param name="exteriorOffset">The exterior offset of the Headland Group</param>
        /// <returns>The created Headland Group</returns>
        IHeadlandGroup CreateHeadland(Guid id, String name, VariableNumber exteriorOffset);

        /// <summary>
        /// Creates a Headland Group
        /// </summary>
        /// <param name="id">The Id of the Headland Group</param>
        /// <param name="name">The name of the Headland Group</param>
        /// <param name="exteriorOffset">The exterior offset of the Headland Group</param>
        /// <param name="interiorOffset">The interior offset of the Headland Group</param>
        /// <returns>The created Headland Group</returns>
        IHeadlandGroup CreateHeadland(Guid id, String name, VariableNumber exteriorOffset, VariableNumber interiorOffset);

        /// <summary>
        /// Creates a CircleTrack
        /// </summary>
        /// <param name="name">The name of the CircleTrack</param>
        /// <param name="centerPoint">The center point of the CircleTrack</param>
        /// <param name="saveMethod">The save method used to create the CircleTrack</param>
        /// <param name="radiusOffset">The radius offset of the CircleTrack</param>
        /// <param name="radialHeading">The radial heading of the CircleTrack</param>
        /// <param name="radialShift">The shift for the CircleTrack</param>
        /// <returns>The created CircleTrack</returns>
        ICircleTrack CreateCircleTrack(String name, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint centerPoint, DefinedTypeValue saveMethod, VariableNumber radiusOffset, VariableNumber radialHeading, VariableNumber radialShift);

        /// <summary>
        /// Creates a CircleTrack
        /// </summary>
        /// <param name="id">The Id of the CircleTrack</param>
        /// <param name="name">The name of the CircleTrack</param>
        /// <param name="centerPoint">The center point of the CircleTrack</param>
        /// <param name="saveMethod">The save method used to create the CircleTrack</param>
        /// <param name="radiusOffset">The radius offset of the CircleTrack</param>
        /// <param name="radialHeading">The radial heading of the CircleTrack</param>
        /// <param name="radialShift">The shift for the CircleTrack</param>
        /// <returns>The created CircleTrack</returns>
        ICircleTrack CreateCircleTrack(Guid id, String name, RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint centerPoint, DefinedTypeValue saveMethod, VariableNumber radiusOffset, VariableNumber radialHeading, VariableNumber radialShift);

        /// <summary>
        /// Creates a ContourData
        /// </summary>
        /// <param name="mbr">The mbr of the ContourData</param>
        /// <param name="elevationColumn">The elevation column of the ContourData</param>
        /// <returns>The created ContourData</returns>
        IContourData CreateContourData(IMBR mbr, VariableRepresentationColumn elevationColumn);

        /// <summary>
        /// Creates a ContourData
        /// </summary>
        /// <param name="id">The Id of the ContourData</param>
        /// <param name="mbr">The mbr of the ContourData</param>
        /// <param name="elevationColumn">The elevation column of the ContourData</param>
        /// <returns>The created ContourData</returns>
        IContourData CreateContourData(Guid id, IMBR mbr, VariableRepresentationColumn elevationColumn);

        /// <summary>
        /// Creates a CurvedTrackLine
        /// </summary>
        /// <param name="mbr">The mbr of the CurvedTrackLine</param>
        /// <param name="refPoint">The reference point used for the CurvedTrackLine</param>
        /// <param name="eastShiftComponent">The east shift component of the CurvedTrackLine</param>
        /// <param name="northShiftComponent">The north shift component of the CurvedTrackLine</param>
        /// <returns>The created CurvedTrackLine</returns>
        [System.Obsolete("Use CreateCurvedTrackLine(IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name)")]
        ICurvedTrackLine CreateCurvedTrackLine(IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

        /// <summary>
        /// Creates a CurvedTrackLine
        /// </summary>
        /// <param name="mbr">The mbr of the CurvedTrackLine</param>
        /// <param name="refPoint">The reference point used for the CurvedTrackLine</param>
        /// <param name="eastShiftComponent">The east shift component of the CurvedTrackLine</param>
        /// <param name="northShiftComponent">The north shift component of the CurvedTrackLine</param>
        ///  /// <param name="name">The Name of the CurvedTrackLine</param>
        /// <returns>The created CurvedTrackLine</returns>
        ICurvedTrackLine CreateCurvedTrackLine(IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name);

        /// <summary>
        /// Creates a CurvedTrackLine
        /// </summary>
        /// <param name="id">The Id of the CurvedTrackLine</param>
        /// <param name="mbr">The mbr of the CurvedTrackLine</param>
        /// <param name="refPoint">The reference point used for the CurvedTrackLine</param>
        /// <param name="eastShiftComponent">The east shift component of the CurvedTrackLine</param>
        /// <param name="northShiftComponent">The north shift component of the CurvedTrackLine</param>
        /// <returns>The created CurvedTrackLine</returns>
        [System.Obsolete("Use CreateCurvedTrackLine(Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name)")]
        ICurvedTrackLine CreateCurvedTrackLine(Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);
        
        /// <summary>
        /// Creates a CurvedTrackLine
        /// </summary>
        /// <param name="id">The Id of the CurvedTrackLine</param>
        /// <param name="mbr">The mbr of the CurvedTrackLine</param>
        /// <param name="refPoint">The reference point used for the CurvedTrackLine</param>
        /// <param name="eastShiftComponent">The east shift component of the CurvedTrackLine</param>
        /// <param name="northShiftComponent">The north shift component of the CurvedTrackLine</param>
        ///  /// <param name="name">The Name of the CurvedTrackLine</param>
        /// <returns>The created CurvedTrackLine</returns>
        ICurvedTrackLine CreateCurvedTrackLine(Guid id, IMBR mbr, ISpatialPoint refPoint, VariableNumber eastShiftComponent, VariableNumber northShiftComponent, string name);

        /// <summary>
        /// Creates a DepressionMap
        /// </summary>
        /// <param name="mbr">The mbr of the DepressionMap</param>
        /// <param name="classColumnName">The name of the class column of the DepressionMap</param>
        /// <returns>The created DepressionMap</returns>
        IDepressionMap CreateDepressionMap(IMBR mbr, String classColumnName);

        /// <summary>
        /// Creates a DepressionMap
        /// </summary>
        /// <param name="id">The Id of the DepressionMap</param>
        /// <param name="mbr">The mbr of the DepressionMap</param>
        /// <param name="classColumnName">The name of the class column of the DepressionMap</param>
        /// <returns>The created DepressionMap</returns>
        IDepressionMap CreateDepressionMap(Guid id, IMBR mbr, String classColumnName);

        /// <summary>
        /// Creates a DitchData
        /// </summary>
        /// <param name="mbr">The mbr of the DitchData</param>
        /// <param name="trackId">The trackId of the DitchData</param>
        /// <returns>The created DitchData</returns>
        IDitchData CreateDitchData(IMBR mbr, Guid trackId);

        /// <summary>
        /// Creates a DitchData
        /// </summary>
        /// <param name="id">The Id of the DitchData</param>
        /// <param name="mbr">The mbr of the DitchData</param>
        /// <param name="trackId">The trackId of the DitchData</param>
        /// <returns>The created DitchData</returns>
        IDitchData CreateDitchData(Guid id, IMBR mbr, Guid trackId);

        /// <summary>
        /// Creates a DitchTrack
        /// </summary>
        /// <param name="mbr">The mbr of the DitchTrack</param>
        /// <param name="refPoint">The reference point used for the DitchTrack</param>
        /// <returns>The created DitchTrack</returns>
        IDitchTrack CreateDitchTrack(IMBR mbr, ISpatialPoint refPoint);

        /// <summary>
        /// Creates a DitchTrack
        /// </summary>
        /// <param name="id">The Id of the DitchTrack</param>
        /// <param name="mbr">The mbr of the DitchTrack</param>
        /// <param name="refPoint">The reference point used for the DitchTrack</param>
        /// <returns>The created DitchTrack</returns>
        IDitchTrack CreateDitchTrack(Guid id, IMBR mbr, ISpatialPoint refPoint);

        /// <summary>
        /// Creates a DitchTrackData
        /// </summary>
        /// <param name="name">The name of the DitchTrackData</param>
        /// <param name="a">The A Point of the DitchTrackData</param>
        /// <param name="b">The B Point of the DitchTrackData</param>
        /// <param name="mbr">The mbr of the DitchTrackData</param>
        /// <param name="heading">The heading of the DitchTrackData</param>
        /// <param name="eastShiftComponent">The east shift component of the DitchTrackData</param>
        /// <param name="northShiftComponent">The north shift component of the DitchTrackData</param>
        /// <returns>The created DitchTrackData</returns>
        IDitchTrackData CreateDitchTrackData(String name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

        /// <summary>
        /// Creates a DitchTrackData
        /// </summary>
        /// <param name="id">The Id of the DitchTrackData</param>
        /// <param name="name">The name of the DitchTrackData</param>
        /// <param name="a">The A Point of the DitchTrackData</param>
        /// <param name="b">The B Point of the DitchTrackData</param>
        /// <param name="mbr">The mbr of the DitchTrackData</param>
        /// <param name="heading">The heading of the DitchTrackData</param>
        /// <param name="eastShiftComponent">The east shift component of the DitchTrackData</param>
        /// <param name="northShiftComponent">The north shift component of the DitchTrackData</param>
        /// <returns>The created DitchTrackData</returns>
        IDitchTrackData CreateDitchTrackData(Guid id, String name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

        /// <summary>
        /// Creates a DrainageMap
        /// </summary>
        /// <param name="mbr">The mbr of the DrainageMap</param>
        /// <returns>The created DrainageMap</returns>
        IDrainageMap CreateDrainageMap(IMBR mbr);

        /// <summary>
        /// Creates a DrainageMap
        /// </summary>
        /// <param name="id">The Id of the DrainageMap</param>
        /// <param name="mbr">The mbr of the DrainageMap</param>
        /// <returns>The created DrainageMap</returns>
        IDrainageMap CreateDrainageMap(Guid id, IMBR mbr);

        /// <summary>
        /// Creates a DrainDesign
        /// </summary>
        /// <param name="mbr">The mbr of the DrainDesign</param>
        /// <param name="drainType">The drainType of the DrainDesign</param>
        /// <param name="equipmentWidth">The equipmentWidth of the DrainDesign</param>
        /// <param name="cutVolume">The cutVolume of the DrainDesign</param>
        /// <param name="ditchData">The ditchData of the DrainDesign</param>
        /// <param name="ditchTrackId">The ditchTrackId of the DrainDesign</param>
        /// <returns>The created DrainDesign</returns>
        IDrainDesign CreateDrainDesign(IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, IDitchData ditchData, Guid ditchTrackId);

        /// <summary>
        /// Creates a DrainDesign
        /// </summary>
        /// <param name="id">The Id of the DrainDesign</param>
        /// <param name="mbr">The mbr of the DrainDesign</param>
        /// <param name="drainType">The drainType of the DrainDesign</param>
        /// <param name="equipmentWidth">The equipmentWidth of the DrainDesign</param>
        /// <param name="cutVolume">The cutVolume of the DrainDesign</param>
        /// <param name="ditchData">The ditchData of the DrainDesign</param>
        /// <param name="ditchTrackId">The ditchTrackId of the DrainDesign</param>
        /// <returns>The created DrainDesign</returns>
        IDrainDesign CreateDrainDesign(Guid id, IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, IDitchData ditchData, Guid ditchTrackId);

        /// <summary>
        /// Creates a DrainDesign
        /// </summary>
        /// <param name="mbr">The mbr of the DrainDesign</param>
        /// <param name="drainType">The drainType of the DrainDesign</param>
        /// <param name="equipmentWidth">The equipmentWidth of the DrainDesign</param>
        /// <param name="cutVolume">The cutVolume of the DrainDesign</param>
        /// <param name="ditchDataId">The ditchDataId of the DrainDesign</param>
        /// <param name="ditchTrackId">The ditchTrackId of the DrainDesign</param>
        /// <returns>The created DrainDesign</returns>
        IDrainDesign CreateDrainDesign(IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, Guid ditchDataId, Guid ditchTrackId);
        /// <summary>
        /// Creates a DrainDesign
        /// </summary>
        /// <param name="id">The Id of the DrainDesign</param>
        /// <param name="mbr">The mbr of the DrainDesign</param>
        /// <param name="drainType">The drainType of the DrainDesign</param>
        /// <param name="equipmentWidth">The equipmentWidth of the DrainDesign</param>
        /// <param name="cutVolume">The cutVolume of the DrainDesign</param>
        /// <param name="ditchDataId">The ditchDataId of the DrainDesign</param>
        /// <param name="ditchTrackId">The ditchTrackId of the DrainDesign</param>
        /// <returns>The created DrainDesign</returns>
        IDrainDesign CreateDrainDesign(Guid id, IMBR mbr, DefinedTypeValue drainType, VariableNumber equipmentWidth, VariableNumber cutVolume, Guid ditchDataId, Guid ditchTrackId);

        /// <summary>
        /// Creates a FlagSessionLayer
        /// </summary>
        /// <param name="fieldId">The fieldId of the FlagSessionLayer</param>
        /// <param name="mbr">The mbr of the FlagSessionLayer</param>
        /// <returns>The created FlagSessionLayer</returns>
        IFlagSessionLayer CreateFlagSessionLayer(Guid fieldId, IMBR mbr);

        /// <summary>
        /// Creates a FlagSessionLayer
        /// </summary>
        /// <param name="id">The Id of the FlagSessionLayer</param>
        /// <param name="fieldId">The fieldId of the FlagSessionLayer</param>
        /// <param name="mbr">The mbr of the FlagSessionLayer</param>
        /// <returns>The created FlagSessionLayer</returns>
        IFlagSessionLayer CreateFlagSessionLayer(Guid id, Guid fieldId, IMBR mbr);

        /// <summary>
        /// Creates a LeveeTrack
        /// </summary>
        /// <param name="mbr">The mbr of the LeveeTrack</param>
        /// <param name="refPoint">The reference point used for the LeveeTrack</param>
        /// <returns>The created LeveeTrack</returns>
        ILeveeTrack CreateLeveeTrack(IMBR mbr, ISpatialPoint refPoint);

        /// <summary>
        /// Creates a LeveeTrack
        /// </summary>
        /// <param name="id">The Id of the LeveeTrack</param>
        /// <param name="mbr">The mbr of the LeveeTrack</param>
        /// <param name="refPoint">The reference point used for the LeveeTrack</param>
        /// <returns>The created LeveeTrack</returns>
        ILeveeTrack CreateLeveeTrack(Guid id, IMBR mbr, ISpatialPoint refPoint);

        /// <summary>
        /// Creates a LeveeTrackData
        /// </summary>
        /// <param name="name">The name of the LeveeTrackData</param>
        /// <param name="a">The A Point of the LeveeTrackData</param>
        /// <param name="b">The B Point of the LeveeTrackData</param>
        /// <param name="mbr">The mbr of the LeveeTrackData</param>
        /// <param name="heading">The heading of the LeveeTrackData</param>
        /// <param name="eastShiftComponent">The east shift component of the LeveeTrackData</param>
        /// <param name="northShiftComponent">The north shift component of the LeveeTrackData</param>
        /// <returns>The created LeveeTrackData</returns>
        ILeveeTrackData CreateLeveeTrackData(String name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

        /// <summary>
        /// Creates a LeveeTrackData
        /// </summary>
        /// <param name="id">The Id of the LeveeTrackData</param>
        /// <param name="name">The name of the LeveeTrackData</param>
        /// <param name="a">The A Point of the LeveeTrackData</param>
        /// <param name="b">The B Point of the LeveeTrackData</param>
        /// <param name="mbr">The mbr of the LeveeTrackData</param>
        /// <param name="heading">The heading of the LeveeTrackData</param>
        /// <param name="eastShiftComponent">The east shift component of the LeveeTrackData</param>
        /// <param name="northShiftComponent">The north shift component of the LeveeTrackData</param>
        /// <returns>The created LeveeTrackData</returns>
        ILeveeTrackData CreateLeveeTrackData(Guid id, String name, ISpatialPoint a, ISpatialPoint b, IMBR mbr, VariableNumber heading, VariableNumber eastShiftComponent, VariableNumber northShiftComponent);

        /// <summary>
        /// Creates a MBR
        /// </summary>
        /// <param name="north">The north of the MBR</param>
        /// <param name="south">The south of the MBR</param>
        /// <param name="east">The east of the MBR</param>
        /// <param name="west">The west of the MBR</param>
        /// <returns>The created MBR</returns>
        IMBR CreateMBR(double north, double south, double east, double west);

        /// <summary>
        /// Creates a MBR
        /// </summary>
        /// <param name="sourceUom">The sourceUom of the MBR</param>
        /// <param name="targetUom">The targetUom of the MBR</param>
        /// <param name="north">The north of the MBR</param>
        /// <param name="south">The south of the MBR</param>
        /// <param name="east">The east of the MBR</param>
        /// <param name="west">The west of the MBR</param>
        /// <returns>The created MBR</returns>
        IMBR CreateMBR(string sourceUom, string targetUom, double north, double south, double east, double west);

        /// <summary>
        /// Creates an APoint
        /// </summary>
        /// <param name="longitude">The longitude of the APoint</param>
        /// <param name="latitude">The latitude of the APoint</param>
        /// <returns>The created APoint</returns>
        IAPoint CreateAPoint(double longitude, double latitude);

        /// <summary>
        /// Creates a BPoint
        /// </summary>
        /// <param name="longitude">The longitude of the BPoint</param>
        /// <param name="latitude">The latitude of the BPoint</param>
        /// <returns>The created BPoint</returns>
        IBPoint CreateBPoint(double longitude, double latitude);

        /// <summary>
        /// Creates a SpatialPoint
        /// </summary>
        /// <param name="longitude">The longitude of the SpatialPoint</param>
        /// <param name="latitude">The latitude of the SpatialPoint</param>
        /// <returns>The created BPoint</returns>
        ISpatialPoint CreateSpatialPoint(double longitude, double latitude);

        /// <summary>
        /// Creates a SpatialPoint
        /// </summary>
        /// <param name="longitude">The longitude of the SpatialPoint</param>
        /// <param name="latitude">The latitude of the SpatialPoint</param>
        /// <returns>The created BPoint</returns>
        ISpatialPoint CreateSpatialPoint(VariableNumber longitude, VariableNumber latitude);

        /// <summary>
        /// Creates an RxConverter
        /// </summary>
        /// <returns>The created RxConverter</returns>
        IRxConverter CreateRxConverter();

        /// <summary>
        /// Creates a PrescriptionLayer
        /// </summary>
        /// <param name="name">The name of the PrescriptionLayer</param>
        /// <param name="fieldId">The fieldId of the PrescriptionLayer</param>
        /// <param name="mbr">The mbr of the PrescriptionLayer</param>
        /// <returns>The created PrescriptionLayer</returns>
        IPrescriptionLayer CreateRxLayer(string name, Guid fieldId, IMBR mbr);

        /// <summary>
        /// Creates a PrescriptionLayer
        /// </summary>
        /// <param name="id">The Id of the PrescriptionLayer</param>
        /// <param name="name">The name of the PrescriptionLayer</param>
        /// <param name="fieldId">The fieldId of the PrescriptionLayer</param>
        /// <param name="mbr">The mbr of the PrescriptionLayer</param>
        /// <returns>The created PrescriptionLayer</returns>
        IPrescriptionLayer CreateRxLayer(Guid id, string name, Guid fieldId, IMBR mbr);

        /// <summary>
        /// Creates a PrescriptionLayer
        /// </summary>
        /// <param name="name">The name of the PrescriptionLayer</param>
        /// <param name="IField">The IField where the PrescriptionLayer is located</param>
        /// <param name="mbr">The mbr of the PrescriptionLayer</param>
        /// <returns>The created PrescriptionLayer</returns>
        IPrescriptionLayer CreateRxLayer(string name, IField field, IMBR mbr);

        /// <summary>
        /// Creates a PrescriptionLayer
        /// </summary>
        /// <param name="id">The Id of the PrescriptionLayer</param>
        /// <param name="name">The name of the PrescriptionLayer</param>
        /// <param name="IField">The IField where the PrescriptionLayer is located</param>
        /// <param name="mbr">The mbr of the PrescriptionLayer</param>
        /// <returns>The created PrescriptionLayer</returns>
        IPrescriptionLayer CreateRxLayer(Guid id, string name, IField field, IMBR mbr);

        /// <summary>
        /// Creates a PrescriptionData
        /// </summary>
        /// <param name="dataPlaneId">The dataPlaneId related to this PrescriptionData</param>
        /// <param name="product">The product this PrescriptionData is for</param>
        /// <param name="type">The prescription type</param>
        /// <returns>The created PrescriptionData</returns>
        IPrescriptionData CreateRxData(string dataPlaneId, IBrandedEntity product, PrescriptionType type);

        /// <summary>
        /// Creates a PrescriptionData
        /// </summary>
        /// <param name="dataPlaneId">The dataPlaneId related to this PrescriptionData</param>
        /// <param name="product">The Id of the product this PrescriptionData is for</param>
        /// <param name="type">The prescription type</param>
        /// <returns>The created PrescriptionData</returns>
        IPrescriptionData CreateRxData(string dataPlaneId, Guid productId, PrescriptionType type);

        /// <summary>
        /// Creates a ReferenceData
        /// </summary>
        /// <param name="dataPlaneId">The dataPlaneId related to this ReferenceData</param>
        /// <returns>The created ReferenceData</returns>
        IReferenceData CreateReferenceData(string dataPlaneId);

        /// <summary>
        /// Creates a ReferenceLayer
        /// </summary>
        /// <param name="name">The name of the ReferenceLayer</param>
        /// <param name="IField">The IField this ReferenceLayer is for</param>
        /// <param name="mbr">The mbr of this ReferenceLayer</param>
        /// <returns>The created ReferenceLayer</returns>
        IReferenceLayer CreateReferenceLayer(string name, IField field, IMBR mbr);

        /// <summary>
        /// Creates a ReferenceLayer
        /// </summary>
        /// <param name="id">The Id of the ReferenceLayer</param>
        /// <param name="name">The name of the ReferenceLayer</param>
        /// <param name="IField">The IField this ReferenceLayer is for</param>
        /// <param name="mbr">The mbr of this ReferenceLayer</param>
        /// <returns>The created ReferenceLayer</returns>
        IReferenceLayer CreateReferenceLayer(Guid id, string name, IField field, IMBR mbr);

        /// <summary>
        /// Creates a ReferenceLayer
        /// </summary>
        /// <param name="name">The name of the ReferenceLayer</param>
        /// <param name="fieldId">The Id of the field this ReferenceLayer is for</param>
        /// <param name="mbr">The mbr of this ReferenceLayer</param>
        /// <returns>The created ReferenceLayer</returns>
        IReferenceLayer CreateReferenceLayer(string name, Guid fieldId, IMBR mbr);

        /// <summary>
        /// Creates a ReferenceLayer
        /// </summary>
        /// <param name="id">The Id of the ReferenceLayer</param>
        /// <param name="name">The name of the ReferenceLayer</param>
        /// <param name="fieldId">The Id of the field this ReferenceLayer is for</param>
        /// <param name="mbr">The mbr of this ReferenceLayer</param>
        /// <returns>The created ReferenceLayer</returns>
        IReferenceLayer CreateReferenceLayer(Guid id, string name, Guid fieldId, IMBR mbr);

        /// <summary>
        /// Creates a BackgroundImage with a ranged legend
        /// </summary>
        /// <param name="backgroundImage">The image to be displayed as the background image</param>
        /// <param name="backGroundImageLegends"> legends or the background image</param>
        /// <returns>The created BackgroundImage</returns>
        IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageRangedLegends backgroundImageLegends);

        /// <summary>
        /// Creates a BackgroundImage with a string legend
        /// </summary>
        /// <param name="backgroundImage">The image to be displayed as the background image</param>
        /// <param name="backGroundImageLegends"> legends or the background image</param>
        /// <returns>The created BackgroundImage</returns>
        IBackgroundImage CreateBackgroundImage(Bitmap backgroundImage, IBackgroundImageStringLegends backgroundImageLegends);

        /// <summary>
        /// Creates a CreateBackgroundImageRangedLegends to be used for a BackgroundImage
        /// </summary>
        /// <returns>The created CreateBackgroundImageRangedLegends</returns>
        IBackgroundImageRangedLegends CreateBackgroundImageRangedLegends();

        /// <summary>
        /// Creates a CreateBackgroundImageStringLegends to be used for a BackgroundImage
        /// </summary>
        /// <returns>The created CreateBackgroundImageStringLegends</returns>
        IBackgroundImageStringLegends CreateBackgroundImageStringLegends();

        /// <summary>
        /// Creates a BackgroundImageRangedLegend to be used for a BackgroundImageRangedLegends
        /// </summary>
        /// <param name="color">The color associated with the legend</param>
        /// <param name="minimumValue">The min value of the range associated with the color</param>
        /// <param name="maximumValue">The max value of the range associated with the color</param>
        /// <param name="unitOfMeasure">The unit of measure for the min and max values</param>
        /// <returns>The created BackgroundImageRangedLegend</returns>
        IBackgroundImageRangedLegend CreateBackgroundImageRangedLegend(RcdColor color, double minimumValue, double maximumValue, UnitOfMeasure unitOfMeasure);

        /// <summary>
        /// Creates a BackgroundImageRangedLegend to be used for a BackgroundImageStringLegends
        /// </summary>
        /// <param name="color">The color associated with the legend</param>
        /// <param name="legendText">The text to be associated with this ling</param>
        /// <returns>The created BackgroundImageStringLegend</returns>
        IBackgroundImageStringLegend CreateBackgroundImageStringLegend(RcdColor color, string legendText);

        /// <summary>
        /// Creates a SurveyData
        /// </summary>
        /// <param name="mbr">The mbr of this SurveyData</param>
        /// <returns>The created SurveyData</returns>
        ISurveyData CreateSurveyData(IMBR mbr);

        /// <summary>
        /// Creates a SurveyData
        /// </summary>
        /// <param name="id">The Id of this SurveyData</param>
        /// <param name="mbr">The mbr of this SurveyData</param>
        /// <returns>The created SurveyData</returns>
        ISurveyData CreateSurveyData(Guid id, IMBR mbr);

        /// <summary>
        /// Creates a Variety Data
        /// </summary>
        /// <param name="productAliasMap">The product Alias Map</param>
        /// <returns>The created Variety Data</returns>
        IVarietyData CreateVarietyData(IDictionary<Guid, byte> productAliasMap);

        /// <summary>
        /// Creates a Variety Locator Layer
        /// </summary>
        /// <param name="mbr">The mbr of this layer</param>
        /// <param name="varietyData">The variety data associated with this layer</param>
        /// <returns>The created Variety Locator Layer</returns>
        IVarietyLocatorLayer CreateVarietyLocatorLayer(IMBR mbr, IVarietyData varietyData);

        /// <summary>
        /// Creates a Variety Locator Layer
        /// </summary>
        /// <param name="id">The Id of this layer</param>
        /// <param name="mbr">The mbr of this layer</param>
        /// <param name="varietyData">The variety data associated with this layer</param>
        /// <returns>The created Variety Locator Layer</returns>
        IVarietyLocatorLayer CreateVarietyLocatorLayer(Guid id, IMBR mbr, IVarietyData varietyData);


        #endregion

        #region Default Objects

        /// <summary>
        /// Creates a standard imp model
        /// </summary>
        /// <param name="type">The enum implement model type</param>
        /// <returns>The created imp model</returns>
        IImplementModel CreateOutOfBoxImplementModel(ImplementModel type);

        /// <summary>
        /// Creates a standard machine model
        /// </summary>
        /// <param name="type">The enum machine model type</param>
        /// <returns>The created machine model</returns>
        IMachineModel CreateOutOfBoxMachineModel(MachineModel type);

        /// <summary>
        /// Creates a standard implement type
        /// </summary>
        /// <param name="type">The enum implement type of implement</param>
        /// <returns>The created implement type</returns>
        IImplementType CreateOutOfBoxImplementType(ImplementType type);

        /// <summary>
        /// Creates a standard machine type
        /// </summary>
        /// <param name="type">The enum machine type of the machine</param>
        /// <returns>The created machine type</returns>
        IMachineType CreateOutOfBoxMachineType(MachineType type);

        /// <summary>
        /// Creates a standard tillage type
        /// </summary>
        /// <param name="includeInstances">True to include instances of Risk Profiles, false otherwise</param>
        /// <returns>The created tillage type</returns>
        IUserDefinedType CreateOutOfBoxTillageType(bool includeInstances);

        /// <summary>
        /// Creates a standard tillage type instance
        /// </summary>
        /// <param name="type">The enum tillage type</param>
        /// <returns>The created tillage type instance</returns>
        IUserDefinedTypeInstance CreateOutOfBoxTillageTypeInstance(TillageType type);

        /// <summary>
        /// Creates a standard tillage practice
        /// </summary>
        /// <param name="type">True to include instances of Risk Profiles, false otherwise</param>
        /// <returns>the created practice</returns>
        IUserDefinedType CreateOutOfBoxTillagePractice(bool includeInstances);

        /// <summary>
        /// Creates a standard tillage practice instance
        /// </summary>
        /// <param name="type">The enum practice type</param>
        /// <returns>The create practice instance</returns>
        IUserDefinedTypeInstance CreateOutOfBoxTillagePracticeInstance(TillagePractice type);

        /// <summary>
        /// Creates a standard load cart type
        /// </summary>
        /// <param name="includeInstances">True to include instances of Risk Profiles, false otherwise</param>
        /// <returns>The created load cart type</returns>
        IUserDefinedType CreateOutOfBoxLoadCartType(bool includeInstances);

        /// <summary>
        /// Creates a standard load cart type instance
        /// </summary>
        /// <param name="type">The enum load cart type</param>
        /// <returns>The created load cart type instance</returns>
        IUserDefinedTypeInstance CreateOutOfBoxLoadCartTypeInstance(LoadCartType type);

        /// <summary>
        /// Creates a standard residue management type
        /// </summary>
        /// <param name="includeInstances">True to include instances of Risk Profiles, false otherwise</param>
        /// <returns>The created residue management type</returns>
        IUserDefinedType CreateOutOfBoxResidueManagementType(bool includeInstances);

        /// <summary>
        /// Creates a standard residue management type instance
        /// </summary>
        /// <param name="type">The enum residue management type</param>
        /// <returns>The created residue management type instance</returns>
        IUserDefinedTypeInstance CreateOutOfBoxResidueManagementTypeInstance(ResidueManagementType type);

        /// <summary>
        /// Creates a standard User Defined Type
        /// </summary>
        /// <returns>The created User Defined Type</returns>
        IUserDefinedType CreateOutOfBoxOtherType();

        /// <summary>
        /// Creates a standard Transport Type
        /// </summary>
        /// <returns>The created Transport Type</returns>
        IUserDefinedType CreateOutOfBoxTransportType();

        /// <summary>
        /// Creates a standard Baling Type
        /// </summary>
        /// <returns>The created Baling Type</returns>
        IUserDefinedType CreateOutOfBoxBalingType();

        /// <summary>
        /// Creates a standard Conditioning Type
        /// </summary>
        /// <returns>The created Conditioning Type</returns>
        IUserDefinedType CreateOutOfBoxConditioningType();

        /// <summary>
        /// Creates a standard Miscellaneous Type
        /// </summary>
        /// <returns>The created Miscellaneous Type</returns>
        IUserDefinedType CreateOutOfBoxMiscellaneousType();

        /// <summary>
        /// Creates a standard Mowing Type
        /// </summary>
        /// <returns>The created Mowing Type</returns>
        IUserDefinedType CreateOutOfBoxMowingType();

        /// <summary>
        /// Creates a standard Scouting Type
        /// </summary>
        /// <returns>The created Scouting Type</returns>
        IUserDefinedType CreateOutOfBoxScoutingType();

        /// <summary>
        /// Creates a standard SoilSampling Type
        /// </summary>
        /// <returns>The created SoilSampling Type</returns>
        IUserDefinedType CreateOutOfBoxSoilSamplingType();

        /// <summary>
        /// Creates a standard chemical type
        /// </summary>
        /// <param name="type">The enum chemical type</param>
        /// <returns>The created chemical type</returns>
        IProductType CreateOutOfBoxChemicalType(ChemicalType type);

        /// <summary>
        /// Creates a standard fertilizer type
        /// </summary>
        /// <param name="type">The enum fertilizer type</param>
        /// <returns>The created fertilizer type</returns>
        IProductType CreateOutOfBoxFertilizerType(FertilizerType type);
        
        /// <summary>
        /// Creates a standard chemical
        /// </summary>
        /// <param name="type">The enum carrier type</param>
        /// <returns>The created chemical</returns>
        IChemical CreateOutOfBoxChemical(CarrierType type);

        /// <summary>
        /// Creates a standard flag
        /// </summary>
        /// <param name="type">The enum flag</param>
        /// <returns>The created flag</returns>
        IFlag CreateOutOfBoxFlag(Flags type);

        /// <summary>
        /// Gets all the out of the box carrierChemicals
        /// </summary>
        /// <returns>The created carrierChemicals</returns>
        IList<IChemical> CreateOutOfBoxCarrierChemicals();

        /// <summary>
        /// Gets all the out of the box implementModels
        /// </summary>
        /// <returns>The created implementModels</returns>
        IList<IImplementModel> CreateOutOfBoxImplementModels();

        /// <summary>
        /// Gets all the out of the box machineModels
        /// </summary>
        /// <returns>The created machineModels</returns>
        IList<IMachineModel> CreateOutOfBoxMachineModels();

        /// <summary>
        /// Gets all the out of the box implementTypes
        /// </summary>
        /// <returns>The created implementTypes</returns>
        IList<IImplementType> CreateOutOfBoxImplementTypes();

        /// <summary>
        /// Gets all the out of the box machineTypes
        /// </summary>
        /// <returns>The created machineTypes</returns>
        IList<IMachineType> CreateOutOfBoxMachineTypes();

        /// <summary>
        /// Gets all the out of the box tillageTypes instances
        /// </summary>
        /// <returns>The created tillageTypes instances</returns>
        IList<IUserDefinedTypeInstance> CreateOutOfBoxTillageTypeInstances();

        /// <summary>
        /// Gets all the out of the box tillagePractice instances
        /// </summary>
        /// <returns>The created tillagePractice instances</returns>
        IList<IUserDefinedTypeInstance> CreateOutOfBoxTillagePracticeInstances();

        /// <summary>
        /// Gets all the out of the box loadCartTypes instances
        /// </summary>
        /// <returns>The created loadCartTypes instances</returns>
        IList<IUserDefinedTypeInstance> CreateOutOfBoxLoadCartTypeInstances();

        /// <summary>
        /// Gets all the out of the box residueManagementTypes instances
        /// </summary>
        /// <returns>The created residueManagementTypes instances</returns>
        IList<IUserDefinedTypeInstance> CreateOutOfBoxResidueManagementTypeInstances();

        /// <summary>
        /// Gets all the out of the box chemicalTypes
        /// </summary>
        /// <returns>The created chemicalTypes</returns>
        IList<IProductType> CreateOutOfBoxChemicalTypes();

        /// <summary>
        /// Gets all the out of the box fertilizerTypes
        /// </summary>
        /// <returns>The created fertilizerTypes</returns>
        IList<IProductType> CreateOutOfBoxFertilizerTypes();

        /// <summary>
        /// Gets all the out of the box flags
        /// </summary>
        /// <returns>The created flags</returns>
        IList<IFlag> CreateOutOfBoxFlags();
        #endregion
    }
}
