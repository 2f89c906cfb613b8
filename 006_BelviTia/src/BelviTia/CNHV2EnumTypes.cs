/*
 * Declares numeric codes as enums covering dataset, attribute and property kinds, map and field
 * descriptors, machine and monitor states, crops, NIR constituents and error codes. Most use uint
 * with 65535 as their Undefined member; a few are byte or ushort. Values are explicit numbers, so
 * a number cast to one of these types lands on the member with that value, not on a position. A
 * number that falls in a gap still casts without error but matches no name.
 */
namespace BelviTia
{
	/// <summary>
	/// Codes run 1–4 and 9–15, with 65535 as Undefined, and there is no member for 0. So
	/// default(CNHV2DatasetType) prints as 0 rather than a name, and a value such as 5 casts fine
	/// but fails Enum.IsDefined.
	/// </summary>
	public enum CNHV2DatasetType : uint
	{
		CNHV2DatasetTypeGrainHarvest = 1u,
		CNHV2DatasetTypeCotton = 2u,
		CNHV2DatasetTypeAppRate = 3u,
		CNHV2DatasetTypeMarkerLog = 4u,
		CNHV2DatasetTypeVehiclePerformance = 9u,
		CNHV2DatasetTypeSiteV = 10u,
		CNHV2DatasetTypeExtendedVehiclePerformance = 11u,
		CNHV2DatasetTypeIdleEventLog = 12u,
		CNHV2DatasetTypeTransportEventLog = 13u,
		CNHV2DatasetTypeForage = 14u,
		CNHV2DatasetTypeCane = 15u,
		CNHV2DatasetTypeUndefined = 65535u
	}

	/// <summary>
	/// Codes run 1–48, then 52–62, then 65535; 49–51 are unused and there is no zero member.
	/// Several names also appear in CNHV2PropertyType but one higher here: SingulationPercentage is
	/// 54 here and 53 there, and RowUnitRidePercentage is 61 here and 60 there. Converting between
	/// the two enums must therefore go by name, not by casting the number.
	/// </summary>
	public enum CNHV2AttributeType : uint
	{
		CNHV2AttributeTypeSampleCropFlow = 1u,
		CNHV2AttributeTypeMoisture = 2u,
		CNHV2AttributeTypeFuelUsed = 3u,
		CNHV2AttributeTypeFuelEconomy = 4u,
		CNHV2AttributeTypeEnginePower = 5u,
		CNHV2AttributeTypeEngineLoad = 6u,
		CNHV2AttributeTypePTOLoad = 7u,
		CNHV2AttributeTypeTransmissionLoad = 8u,
		CNHV2AttributeTypeSlip = 9u,
		CNHV2AttributeTypeWorkStatus = 10u,
		CNHV2AttributeTypeProtein = 11u,
		CNHV2AttributeTypeOil = 12u,
		CNHV2AttributeTypeApplicationRate = 13u,
		CNHV2AttributeTypeTargetRate = 14u,
		CNHV2AttributeTypeMarkerSUID = 15u,
		CNHV2AttributeTypeMarkerName = 16u,
		CNHV2AttributeTypeCottonMass = 17u,
		CNHV2AttributeTypeCoolantTemperature = 18u,
		CNHV2AttributeTypeEngineOilPressure = 19u,
		CNHV2AttributeTypeEngineRPMs = 20u,
		CNHV2AttributeTypeHydraulicOilTemperature = 21u,
		CNHV2AttributeTypeBatteryVoltage = 22u,
		CNHV2AttributeTypeConveyorRPMs = 23u,
		CNHV2AttributeTypeBaseCutterPressure = 24u,
		CNHV2AttributeTypeFanSpeedRPMs = 25u,
		CNHV2AttributeTypeCoolantTemperatureOOR = 26u,
		CNHV2AttributeTypeCoolantLevelLow = 27u,
		CNHV2AttributeTypeEngineOilPressureOOR = 28u,
		CNHV2AttributeTypeEngineOilLevelLow = 29u,
		CNHV2AttributeTypeHydraulicOilTemperatureOOR = 30u,
		CNHV2AttributeTypeHydraulicOilLevelLow = 31u,
		CNHV2AttributeTypeFuelFilterStatusOK = 32u,
		CNHV2AttributeTypeOilFilterStatusOK = 33u,
		CNHV2AttributeTypeAirFilterStatusOK = 34u,
		CNHV2AttributeTypeSoftwareEmergencyStopCode = 35u,
		CNHV2AttributeTypeUnloadAugerStatus = 36u,
		CNHV2AttributeTypeConcaveSetting = 37u,
		CNHV2AttributeTypeSieve1Setting = 38u,
		CNHV2AttributeTypeSieve2Setting = 39u,
		CNHV2AttributeTypeElevatorStatus = 40u,
		CNHV2AttributeTypeIdleReason = 41u,
		CNHV2AttributeTypeIdleReasonText = 42u,
		CNHV2AttributeTypeDuration = 43u,
		CNHV2AttributeTypeCapacity = 44u,
		CNHV2AttributeTypeTransportSUID = 45u,
		CNHV2AttributeTypeTransportName = 46u,
		CNHV2AttributeTypeTransportEventType = 47u,
		CNHV2AttributeTypeStarch = 48u,
		CNHV2AttributeTypePowerSetting = 52u,
		CNHV2AttributeTypeBaseCutterMode = 53u,
		CNHV2AttributeTypeSingulationPercentage = 54u,
		CNHV2AttributeTypeSkipsPercentage = 55u,
		CNHV2AttributeTypeMultiplesPercentage = 56u,
		CNHV2AttributeTypeCoefficientOfVariation = 57u,
		CNHV2AttributeTypeDownForceMargin = 58u,
		CNHV2AttributeTypeDownForce = 59u,
		CNHV2AttributeTypeGroundContactPercentage = 60u,
		CNHV2AttributeTypeRowUnitRidePercentage = 61u,
		CNHV2AttributeTypeChopperHydrPress = 62u,
		CNHV2AttributeTypeUndefined = 65535u
	}

	/// <summary>
	/// Codes run 1–47, then 51–60, then 65535; 48–50 are unused and 0 has no name. For example,
	/// casting CNHV2AttributeTypeDownForce (59) to this type gives 59, which here is
	/// GroundContactPercentage, not DownForce.
	/// </summary>
	public enum CNHV2PropertyType : uint
	{
		CNHV2PropertyTypeDataDelay = 1u,
		CNHV2PropertyTypeYieldWetSummary = 2u,
		CNHV2PropertyTypeAverageMoistureSummary = 3u,
		CNHV2PropertyTypeMonitorSerialNumber = 4u,
		CNHV2PropertyTypeFuelUsedInWork = 5u,
		CNHV2PropertyTypeFuelUsedOutofWork = 6u,
		CNHV2PropertyTypeTotalEnginePowerInWork = 7u,
		CNHV2PropertyTypeTotalEnginePowerOutofWork = 8u,
		CNHV2PropertyTypeTotalPercentEnginePowerInWork = 9u,
		CNHV2PropertyTypeTotalPercentEnginePowerOutofWork = 10u,
		CNHV2PropertyTypeTotalPercentPTOLoadInWork = 11u,
		CNHV2PropertyTypeTotalPercentPTOLoadOutofWork = 12u,
		CNHV2PropertyTypeTotalPercentTransmissionLoadInWork = 13u,
		CNHV2PropertyTypeTotalPercentTransmissionLoadOutofWork = 14u,
		CNHV2PropertyTypeTotalPercentSlipInWork = 15u,
		CNHV2PropertyTypeSeperatorTime = 16u,
		CNHV2PropertyTypeHeaderTime = 17u,
		CNHV2PropertyTypeFuelUsedRoading = 18u,
		CNHV2PropertyTypeUserEnteredYieldWetSummary = 19u,
		CNHV2PropertyTypeProductSUID = 20u,
		CNHV2PropertyTypeProductName = 21u,
		CNHV2PropertyTypeProductForm = 22u,
		CNHV2PropertyTypeProductUsage = 23u,
		CNHV2PropertyTypeAreaApplied = 24u,
		CNHV2PropertyTypeAmountApplied = 25u,
		CNHV2PropertyTypePrescriptionSUID = 26u,
		CNHV2PropertyTypeContainerSUID = 27u,
		CNHV2PropertyTypeContainerCapacity = 28u,
		CNHV2PropertyTypeGPSAntennaZOffset = 29u,
		CNHV2PropertyTypeGPSAntennaXOffset = 30u,
		CNHV2PropertyTypeGPSAntennaYOffset = 31u,
		CNHV2PropertyTypeProductSwathWidth = 32u,
		CNHV2PropertyTypeSectionXOffset = 33u,
		CNHV2PropertyTypeSectionYOffset = 34u,
		CNHV2PropertyTypeSectionSwathWidth = 35u,
		CNHV2PropertyTypeAverageProteinSummary = 36u,
		CNHV2PropertyTypeAverageOilSummary = 37u,
		CNHV2PropertyTypeImplementSUID = 38u,
		CNHV2PropertyTypeNumberOfSections = 39u,
		CNHV2PropertyTypeNumberOfSubSections = 40u,
		CNHV2PropertyTypeUserEnteredCottonMassSummary = 41u,
		CNHV2PropertyTypeCottonWeightToBaleConversion = 42u,
		CNHV2PropertyTypeCottonLintPercentage = 43u,
		CNHV2PropertyTypeCottonMassSummary = 44u,
		CNHV2PropertyTypeAccumulatedCounts = 45u,
		CNHV2PropertyTypeAccumulatedWeight = 46u,
		CNHV2PropertyTypeAverageStarchSummary = 47u,
		CNHV2PropertyTypeInitialEngineHours = 51u,
		CNHV2PropertyTypeInitialElevatorHours = 52u,
		CNHV2PropertyTypeSingulationPercentage = 53u,
		CNHV2PropertyTypeSkipsPercentage = 54u,
		CNHV2PropertyTypeMultiplesPercentage = 55u,
		CNHV2PropertyTypeCoefficientOfVariation = 56u,
		CNHV2PropertyTypeDownForceMargin = 57u,
		CNHV2PropertyTypeDownForce = 58u,
		CNHV2PropertyTypeGroundContactPercentage = 59u,
		CNHV2PropertyTypeRowUnitRidePercentage = 60u,
		CNHV2PropertyTypeUndefined = 65535u
	}

	/// <summary>
	/// default(CNHV2ObstacleType) is Warning, not Undefined, because an enum's default is 0. The
	/// same holds for each enum here that names 0, so an unset field looks like a real first
	/// member.
	/// </summary>
	public enum CNHV2ObstacleType : uint
	{
		CNHV2ObstacleTypeWarning = 0u,
		CNHV2ObstacleTypeObstacle = 1u,
		CNHV2ObstacleTypeUndefined = 65535u
	}

	public enum CNHV2PolygonType : uint
	{
		CNHV2PolygonTypePolygonOuter = 0u,
		CNHV2PolygonTypePolygonInner = 1u,
		CNHV2PolygonTypePolyline = 2u,
		CNHV2PolygonTypeUndefined = 65535u
	}

	/// <summary>
	/// Other (0), Unknown (10) and Undefined (65535) are three separate values, and a test for one
	/// does not match the others.
	/// </summary>
	public enum CNHV2BoundaryObstacleType : uint
	{
		CNHV2BoundaryObstacleTypeOther = 0u,
		CNHV2BoundaryObstacleTypeFence = 1u,
		CNHV2BoundaryObstacleTypeGrassWaterway = 2u,
		CNHV2BoundaryObstacleTypeTerrace = 3u,
		CNHV2BoundaryObstacleTypePond = 4u,
		CNHV2BoundaryObstacleTypeRoad = 5u,
		CNHV2BoundaryObstacleTypeRiverStream = 6u,
		CNHV2BoundaryObstacleTypeSlough = 7u,
		CNHV2BoundaryObstacleTypeDitch = 8u,
		CNHV2BoundaryObstacleTypeTileInlet = 9u,
		CNHV2BoundaryObstacleTypeUnknown = 10u,
		CNHV2BoundaryObstacleTypeUndefined = 65535u
	}

	/// <summary>
	/// The only real code is FileValidation at 0, so a cleared field reads as FileValidation.
	/// </summary>
	public enum CNHV2ErrorType : uint
	{
		CNHV2ErrorTypeFileValidation = 0u,
		CNHV2ErrorTypeUndefined = 65535u
	}

	/// <summary>
	/// Codes run 0–9 and 16–17, leaving 10–15 unnamed. Unlike most enums here, Undefined is 255, so
	/// a check against 65535 will not match it, and (CNHV2ProductForm)65535 is an unnamed value.
	/// </summary>
	public enum CNHV2ProductForm : uint
	{
		CNHV2ProductFormOther = 0u,
		CNHV2ProductFormDryGranular = 1u,
		CNHV2ProductFormLiquid = 2u,
		CNHV2ProductFormPlant = 3u,
		CNHV2ProductFormSeed = 4u,
		CNHV2ProductFormBulkSeed = 5u,
		CNHV2ProductFormDepth = 6u,
		CNHV2ProductFormDownforce = 7u,
		CNHV2ProductFormSeedbedQuality = 8u,
		CNHV2ProductFormElectricalEnergy = 9u,
		CNHV2ProductFormDryMatter = 16u,
		CNHV2ProductFormSlurry = 17u,
		CNHV2ProductFormUndefined = 255u
	}

	/// <summary>
	/// Members 0–7 are contiguous and Undefined is 8, right after SeedPlant, not 65535. A value of
	/// 65535 cast to this type matches no member.
	/// </summary>
	public enum CNHV2ProductUsage : uint
	{
		CNHV2ProductUsageGeneric = 0u,
		CNHV2ProductUsageCarrier = 1u,
		CNHV2ProductUsageFertilizer = 2u,
		CNHV2ProductUsageHerbicide = 3u,
		CNHV2ProductUsageFungicide = 4u,
		CNHV2ProductUsageInsecticide = 5u,
		CNHV2ProductUsagePesticide = 6u,
		CNHV2ProductUsageSeedPlant = 7u,
		CNHV2ProductUsageUndefined = 8u
	}

	/// <summary>
	/// Polygon is 0 and Raster is 1, so a default value reads as Polygon.
	/// </summary>
	public enum CNHV2PrescriptionType : uint
	{
		CNHV2PrescriptionTypePolygon = 0u,
		CNHV2PrescriptionTypeRaster = 1u,
		CNHV2PrescriptionTypeUndefined = 65535u
	}

	/// <summary>
	/// Sunny through Snowy are 0–6; Unknown (7) and Undefined (65535) are two distinct values.
	/// </summary>
	public enum CNHV2SkyCondition : uint
	{
		CNHV2SkyConditionSunny = 0u,
		CNHV2SkyConditionPartlySunny = 1u,
		CNHV2SkyConditionPartlyCloudy = 2u,
		CNHV2SkyConditionCloudy = 3u,
		CNHV2SkyConditionFoggy = 4u,
		CNHV2SkyConditionRainy = 5u,
		CNHV2SkyConditionSnowy = 6u,
		CNHV2SkyConditionUnknown = 7u,
		CNHV2SkyConditionUndefined = 65535u
	}

	/// <summary>
	/// Textures are 0–11, with Unknown at 12 and Undefined at 65535.
	/// </summary>
	public enum CNHV2SoilTexture : uint
	{
		CNHV2SoilTextureSand = 0u,
		CNHV2SoilTextureLoamySand = 1u,
		CNHV2SoilTextureSandyLoam = 2u,
		CNHV2SoilTextureSandyClayLoam = 3u,
		CNHV2SoilTextureSandyClay = 4u,
		CNHV2SoilTextureLoam = 5u,
		CNHV2SoilTextureSiltLoam = 6u,
		CNHV2SoilTextureSiltClayLoam = 7u,
		CNHV2SoilTextureClayLoam = 8u,
		CNHV2SoilTextureSilt = 9u,
		CNHV2SoilTextureSiltyClay = 10u,
		CNHV2SoilTextureClay = 11u,
		CNHV2SoilTextureUnknown = 12u,
		CNHV2SoilTextureUndefined = 65535u
	}

	/// <summary>
	/// Conditions are 0–3, with Unknown at 4 and Undefined at 65535.
	/// </summary>
	public enum CNHV2SoilCondition : uint
	{
		CNHV2SoilConditionFine = 0u,
		CNHV2SoilConditionMedium = 1u,
		CNHV2SoilConditionCloddy = 2u,
		CNHV2SoilConditionCrust = 3u,
		CNHV2SoilConditionUnknown = 4u,
		CNHV2SoilConditionUndefined = 65535u
	}

	/// <summary>
	/// Codes 0–27 are contiguous with Other at 0, so every number from 0 to 27 casts to a named
	/// member and 28–65534 do not.
	/// </summary>
	public enum CNHV2OperationType : uint
	{
		CNHV2OperationTypeOther = 0u,
		CNHV2OperationTypeSiteVerify = 1u,
		CNHV2OperationTypePlant = 2u,
		CNHV2OperationTypeSeed = 3u,
		CNHV2OperationTypeDrill = 4u,
		CNHV2OperationTypeSpray = 5u,
		CNHV2OperationTypeSpread = 6u,
		CNHV2OperationTypeFertilizeDry = 7u,
		CNHV2OperationTypeFertilizeLiquid = 8u,
		CNHV2OperationTypeGrainHarvest = 9u,
		CNHV2OperationTypeCottonHarvest = 10u,
		CNHV2OperationTypeTillage = 11u,
		CNHV2OperationTypeChop = 12u,
		CNHV2OperationTypeMow = 13u,
		CNHV2OperationTypeSwath = 14u,
		CNHV2OperationTypeCondition = 15u,
		CNHV2OperationTypeBale = 16u,
		CNHV2OperationTypeHaul = 17u,
		CNHV2OperationTypeRoading = 18u,
		CNHV2OperationTypeSoilSample = 19u,
		CNHV2OperationTypeCaneHarvest = 20u,
		CNHV2OperationTypeForageHarvest = 21u,
		CNHV2OperationTypeGrapeHarvest = 22u,
		CNHV2OperationTypePrePruning = 23u,
		CNHV2OperationTypePruning = 24u,
		CNHV2OperationTypeDebudding = 25u,
		CNHV2OperationTypeTrimming = 26u,
		CNHV2OperationTypeLeafRemoving = 27u,
		CNHV2OperationTypeUndefined = 65535u
	}

	/// <summary>
	/// Values 0–6 are plain numbers, not bit flags, so OR-ing two of them gives another member. For
	/// example, 1 | 2 is 3, which is SetupMarks.
	/// </summary>
	public enum CNHV2DAdditionalInterface : uint
	{
		CNHV2AdditionalInterfaceObstacle = 0u,
		CNHV2AdditionalInterfaceSetupObstacle = 1u,
		CNHV2AdditionalInterfaceMarks = 2u,
		CNHV2AdditionalInterfaceSetupMarks = 3u,
		CNHV2AdditionalInterfaceFieldNotes = 4u,
		CNHV2AdditionalInterfaceErrors = 5u,
		CNHV2AdditionalInterfaceNIRSensor = 6u,
		CNHV2AdditionalInterfaceUndefined = 65535u
	}

	/// <summary>
	/// Disabled is 0, Manual 1 and Prescription 2, so a zeroed value reads as Disabled.
	/// </summary>
	public enum CNHV2SectionStatus : uint
	{
		CNHV2SectionStatusDisabled = 0u,
		CNHV2SectionStatusManual = 1u,
		CNHV2SectionStatusPrescription = 2u,
		CNHV2SectionStatusUndefined = 65535u
	}

	/// <summary>
	/// Codes 0–33 are contiguous. Names starting with Maintenance sit at 8–13, 19–25 and 33, so no
	/// single numeric range selects all of them, and Other (18) lies between those blocks.
	/// </summary>
	public enum CNHV2IdleReason : uint
	{
		CNHV2IdleReasonChangeOperators = 0u,
		CNHV2IdleReasonWaitOnTransportVehicle = 1u,
		CNHV2IdleReasonWaitOnTruck = 2u,
		CNHV2IdleReasonRefuel = 3u,
		CNHV2IdleReasonHarvestBinFull = 4u,
		CNHV2IdleReasonApplicationBinEmpty = 5u,
		CNHV2IdleReasonWeatherDelay = 6u,
		CNHV2IdleReasonFieldConditionDelay = 7u,
		CNHV2IdleReasonMaintenanceScheduled = 8u,
		CNHV2IdleReasonMaintenanceCleaning = 9u,
		CNHV2IdleReasonMaintenanceRepair = 10u,
		CNHV2IdleReasonMaintenanceWearItem = 11u,
		CNHV2IdleReasonMaintenanceOperatorDamage = 12u,
		CNHV2IdleReasonMaintenanceAdjustment = 13u,
		CNHV2IdleReasonMachineSetup = 14u,
		CNHV2IdleReasonDisplaySetup = 15u,
		CNHV2IdleReasonOperatorBreak = 16u,
		CNHV2IdleReasonOperatorDelay = 17u,
		CNHV2IdleReasonOther = 18u,
		CNHV2IdleReasonMaintenanceRepairElectric = 19u,
		CNHV2IdleReasonMaintenanceRepairMechanic = 20u,
		CNHV2IdleReasonMaintenanceRepairHydraulic = 21u,
		CNHV2IdleReasonMaintenanceWearItemGeneral = 22u,
		CNHV2IdleReasonMaintenanceWearItemKnives = 23u,
		CNHV2IdleReasonMaintenanceElevator = 24u,
		CNHV2IdleReasonMaintenanceUndercarriage = 25u,
		CNHV2IdleReasonSugarMillStopped = 26u,
		CNHV2IdleReasonOnTruckBeingTransported = 27u,
		CNHV2IdleReasonWaitingToBeTransported = 28u,
		CNHV2IdleReasonWaitingForInstructions = 29u,
		CNHV2IdleReasonNoCane = 30u,
		CNHV2IdleReasonWaitingForSpareParts = 31u,
		CNHV2IdleReasonNoFuelLubeAvailable = 32u,
		CNHV2IdleReasonMaintenanceWearItemTires = 33u,
		CNHV2IdleReasonUserDefined1 = 34u,
		CNHV2IdleReasonUserDefined2 = 34u,
		CNHV2IdleReasonUserDefined3 = 34u,
		CNHV2IdleReasonUserDefined4 = 34u,
		CNHV2IdleReasonUserDefined5 = 34u,
		CNHV2IdleReasonUndefined = 65535u
	}

	/// <summary>
	/// Byte-sized with no Undefined member: 0 is not suppressed and 1 is suppressed, and any other
	/// byte casts to an unnamed value.
	/// </summary>
	public enum CNHV2SuppressionStatus : byte
	{
		CNHV2NotSupressed,
		CNHV2Supressed
	}

	/// <summary>
	/// Byte-sized, so Undefined is byte.MaxValue (255) rather than the 65535 used elsewhere, which
	/// would not fit.
	/// </summary>
	public enum CNHV2GuidanceStatus : byte
	{
		CNHV2GuidanceStatusDisengaged,
		CNHV2GuidanceStatusEngaged,
		CNHV2GuidanceStatusUndefined = byte.MaxValue
	}

	/// <summary>
	/// Values 0–5 are contiguous with Undefined at 65535, so a zeroed value reads as NoFix.
	/// </summary>
	public enum CNHV2GPSFixStatus : uint
	{
		CNHV2GPSFixStatusNoFix = 0u,
		CNHV2GPSFixStatusGPSFix = 1u,
		CNHV2GPSFixStatusDiffFix = 2u,
		CNHV2GPSFixStatusHPConv = 3u,
		CNHV2GPSFixStatusRtkFix = 4u,
		CNHV2GPSFixStatusRtkFloatHPUnconv = 5u,
		CNHV2GPSFixStatusUndefined = 65535u
	}

	/// <summary>
	/// High (0) through None (3) are in order by number. Unknown (4) and Undefined (65535) sit
	/// above None, so sorting or comparing by number mixes them in with the real levels.
	/// </summary>
	public enum CNHV2CropResidue : uint
	{
		CNHV2CropResidueHigh = 0u,
		CNHV2CropResidueMedium = 1u,
		CNHV2CropResidueLow = 2u,
		CNHV2CropResidueNone = 3u,
		CNHV2CropResidueUnknown = 4u,
		CNHV2CropResidueUndefined = 65535u
	}

	/// <summary>
	/// NotApplicable (3) is a named state separate from Undefined (65535).
	/// </summary>
	public enum CNHV2ElevatorStatus : uint
	{
		CNHV2ElevatorStatusOff = 0u,
		CNHV2ElevatorStatusForward = 1u,
		CNHV2ElevatorStatusReverse = 2u,
		CNHV2ElevatorStatusNotApplicable = 3u,
		CNHV2ElevatorStatusUndefined = 65535u
	}

	/// <summary>
	/// VeryWet (0) through VeryDry (4) run in order by number. Unknown (5) and Undefined (65535)
	/// sit outside that scale.
	/// </summary>
	public enum CNHV2MoistureCondition : uint
	{
		CNHV2MoistureConditionVeryWet = 0u,
		CNHV2MoistureConditionWet = 1u,
		CNHV2MoistureConditionOptimal = 2u,
		CNHV2MoistureConditionDry = 3u,
		CNHV2MoistureConditionVeryDry = 4u,
		CNHV2MoistureConditionUnknown = 5u,
		CNHV2MoistureConditionUndefined = 65535u
	}

	/// <summary>
	/// Codes run 0–6, plus Desktop at 15, leaving 7–14 unnamed.
	/// </summary>
	public enum CNHV2DGPSType : uint
	{
		CNHV2DGPSTypeRTK = 0u,
		CNHV2DGPSTypeCenterPointRT = 1u,
		CNHV2DGPSTypeOmnistar = 2u,
		CNHV2DGPSTypeRangePointRTX = 3u,
		CNHV2DGPSTypeWAAS = 4u,
		CNHV2DGPSTypeAutonomous = 5u,
		CNHV2DGPSTypeBeacon = 6u,
		CNHV2DGPSTypeDesktop = 15u,
		CNHV2DGPSTypeUndefined = 65535u
	}

	public enum CNHV2BaseCutterMode : uint
	{
		CNHV2BaseCutterModeManual = 0u,
		CNHV2BaseCutterModeAutomatic = 1u,
		CNHV2BaseCutterModeUndefined = 65535u
	}

	public enum CNHV2PowerSetting : uint
	{
		CNHV2PowerSettingHighPower = 0u,
		CNHV2PowerSettingLowPower = 1u,
		CNHV2PowerSettingHighPowerSmart = 2u,
		CNHV2PowerSettingLowPowerSmart = 3u,
		CNHV2PowerSettingUndefined = 65535u
	}

	/// <summary>
	/// Byte-sized pair, FixedDate 0 and CurrentDate 1, with no Undefined member.
	/// </summary>
	public enum CNHV2ReferenceDateType : byte
	{
		CNHV2FixedDate,
		CNHV2CurrentDate
	}

	/// <summary>
	/// Only 0, 3 and 4 are named, so 1 and 2 cast to unnamed values, and a switch over this enum
	/// needs a default branch for them.
	/// </summary>
	public enum CNHV2MonitorSetupDateFormat : uint
	{
		CNHV2MonitorSetupDateFormatDMY = 0u,
		CNHV2MonitorSetupDateFormatMDY = 3u,
		CNHV2MonitorSetupDateFormatYMD = 4u,
		CNHV2MonitorSetupDateFormatUndefined = 65535u
	}

	public enum CNHV2MonitorSetupTimeFormat : uint
	{
		CNHV2MonitorSetupTimeFormat24Hour = 0u,
		CNHV2MonitorSetupTimeFormat12Hour = 1u,
		CNHV2MonitorSetupTimeFormatUndefined = 65535u
	}

	/// <summary>
	/// These members have no initialisers, so they take values by position: Comma is 0 and Dot is
	/// 1.
	/// </summary>
	public enum CNHV2MonitorSetupDecimalFormat : uint
	{
		CNHV2MonitorSetupDecimalFormatComma,
		CNHV2MonitorSetupDecimalFormatDot,
		CNHV2MonitorSetupDecimalFormatUndefined = 65535u
	}

	/// <summary>
	/// Metric is 0, ImperialUS 1 and ImperialUK 2, so a zeroed value reads as Metric.
	/// </summary>
	public enum CNHV2MonitorSetupDefaultUnits : uint
	{
		CNHV2MonitorSetupDefaultUnitsMetric = 0u,
		CNHV2MonitorSetupDefaultUnitsImperialUS = 1u,
		CNHV2MonitorSetupDefaultUnitsImperialUK = 2u,
		CNHV2MonitorSetupDefaultUnitsUndefined = 65535u
	}

	/// <summary>
	/// Byte-sized, taking values by position (0, 1 and 2), with no Undefined member.
	/// </summary>
	public enum CNHV2MapTransformationType : byte
	{
		CNHV2MapTransformationTypeIXRAREX,
		CNHV2MapTransformationTypeTrimble,
		CNHV2MapTransformationTypeWelvelia
	}

	/// <summary>
	/// ushort codes with gaps: 23, 24, 26, 29 and 53–113 are unnamed, and 114–116 follow the gap.
	/// Unknown is 0, so a zeroed value reads as Unknown.
	/// </summary>
	public enum CNHV2NIRConstituentType : ushort
	{
		Unknown = 0,
		Moisture = 1,
		Starch = 2,
		CrudeProtein = 3,
		ADF = 4,
		NDF = 5,
		Ash = 6,
		CrudeFat = 7,
		CrudeFiber = 8,
		ADL = 9,
		RFV = 10,
		NEL = 11,
		NDFD30h = 12,
		DOM24h = 13,
		NDFD24h = 14,
		DStarch12h = 15,
		IVTDM30 = 16,
		ADICP = 17,
		NDICP = 18,
		IVSD7 = 19,
		N = 20,
		P205_10 = 21,
		K20 = 22,
		DStarch7h = 25,
		NaNt = 27,
		pH = 28,
		TFA = 30,
		AmmoniaCP = 31,
		Ca_10 = 32,
		P_100 = 33,
		Mg_100 = 34,
		K_10 = 35,
		S_100 = 36,
		SugarESC = 37,
		SugarWSC = 38,
		LacticAcid = 39,
		AceticAcid = 40,
		PropionicAcid = 41,
		ButyricAcid = 42,
		UFL = 43,
		Brix = 44,
		Q = 45,
		Fibras = 46,
		POL = 47,
		ARC = 48,
		ATR = 49,
		NDFD120h = 50,
		NDFD240h = 51,
		SolubleProtein = 52,
		N_10 = 114,
		K20_10 = 115,
		NH4_10 = 116
	}

	/// <summary>
	/// Byte codes are assigned by position, from Beans_Soybeans = 0 to Vegetable_Misc = 75; 76–79
	/// and 84–87 are unnamed. The member None is 54, not 0, so default(CNHV2CropList) is
	/// Beans_Soybeans. Inserting a member early in the first block would shift every later implicit
	/// value, moving Corn from 1 to 2, for example.
	/// </summary>
	public enum CNHV2CropList : byte
	{
		Beans_Soybeans,
		Corn,
		Wheat,
		Oats,
		Rye_Winter,
		Barley_Winter,
		Sorghum,
		Popcorn,
		Beans_Edible,
		Corn2,
		Canola,
		Rice,
		Sunflowers,
		MaizeCCM,
		Maize,
		Grains_Other,
		Alfalfa,
		Barley_Fall,
		Barley_Spring,
		Beans_Adzuki,
		Beans_Faber,
		Beans_Field,
		Buckwheat,
		Borage,
		Clover_Crimson,
		Clover_White,
		Flax,
		Grass_Bent,
		Grass_Blue,
		Grass_RedFescue,
		Grass_Orchard,
		Lentils,
		Grass,
		Ryegrass_Annual,
		Lupins,
		Meadowfoam,
		Millet,
		Mustard,
		Peanuts,
		Peas_Chick,
		Peas_Field,
		RapeSeed,
		Rice_Wild,
		Ryegrass_Per,
		Rye_Spring,
		Safflower,
		Triticale,
		Wheat_Durum,
		Wheat_Spring,
		Wheat_Winter,
		ELS,
		UplandCotton,
		Cotton3,
		Cotton4,
		None,
		Beans_Broad,
		Berries,
		Bulbs,
		Cabbage,
		Cotton,
		Fruit_Misc,
		Grapes,
		Hay_Forage,
		Hemp,
		Horseradish,
		Lettuce,
		Melons,
		Nuts,
		Onions,
		Peas_Pigeon,
		Potatoes,
		Spices,
		SugarBeets,
		SugarCane,
		Tomatoes,
		Vegetable_Misc,
		/// <summary>
		/// The explicit 80 restarts numbering, so GreenCane is 81, BurntCane 82 and SeedCane 83.
		/// </summary>
		SugarCane2 = 80,
		GreenCane,
		BurntCane,
		SeedCane,
		/// <summary>
		/// The explicit 88 carries on by position, giving MaizeShort 89 up to SweetSorghum 99.
		/// </summary>
		MaizeLong = 88,
		MaizeShort,
		GrassWet,
		GrassHalfDry,
		GrassDry,
		Alfalfa2,
		WholeCropWet,
		WholeCropDry,
		CornCobMix,
		Miscanthus,
		Wood,
		SweetSorghum
	}

	/// <summary>
	/// Codes 4000–4002 have no zero member and no Undefined, so a default value of 0 matches no
	/// name.
	/// </summary>
	public enum CNHV2ExceptionType : uint
	{
		IDS_FILE_NOCREATE_FMT = 4000u,
		IDS_INVALID_INDEX = 4001u,
		IDS_READONLY_ERROR = 4002u
	}
}
