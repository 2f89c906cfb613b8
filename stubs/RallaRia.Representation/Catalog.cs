// Stand-in for the generated representation catalogue of the RallaRia representation framework:
// the representations, enumeration members and groups that the RallaRia parts name, with the
// numbers (DomainTag) their callers check where the callers give them; the others are numbered
// from 2000 (numeric), 3000 (enumerated) and 6000 (members) on.
using System.Collections.Generic;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>The representations by name; All lists them for RepresentationManager.</summary>
    public static partial class RepresentationInstanceList
    {
        public static readonly VariableRepresentation vrLatitude = V("vrLatitude", 76, "arcdeg");
        public static readonly VariableRepresentation vrLongitude = V("vrLongitude", 77, "arcdeg");
        public static readonly VariableRepresentation vrHeading = V("vrHeading", 73, "arcdeg");
        public static readonly VariableRepresentation vrABLineHeading = V("vrABLineHeading", 3, "arcdeg");
        public static readonly VariableRepresentation vrRadialHeading = V("vrRadialHeading", 139, "arcdeg");
        public static readonly VariableRepresentation vrRollAngle = V("vrRollAngle", 2001, "arcdeg");
        public static readonly VariableRepresentation vrPitchAngle = V("vrPitchAngle", 2002, "arcdeg");
        public static readonly VariableRepresentation vrYawRate = V("vrYawRate", 2003, "arcdeg1sec-1");
        public static readonly VariableRepresentation vrDistanceTraveled = V("vrDistanceTraveled", 2004, "m", "ft");
        public static readonly VariableRepresentation vrDistance = V("vrDistance", 2005, "m", "ft");
        public static readonly VariableRepresentation vrDeltaDistance = V("vrDeltaDistance", 2006, "m", "ft");
        public static readonly VariableRepresentation vrEquipmentWidth = V("vrEquipmentWidth", 20, "m", "ft");
        public static readonly VariableRepresentation vrSectionWidth = V("vrSectionWidth", 2007, "m", "ft");
        public static readonly VariableRepresentation vrPhysicalImplementWidth = V("vrPhysicalImplementWidth", 163, "m", "ft");
        public static readonly VariableRepresentation vrImplementLength = V("vrImplementLength", 164, "m", "ft");
        public static readonly VariableRepresentation vrImplementFrontOffset = V("vrImplementFrontOffset", 165, "m", "ft");
        public static readonly VariableRepresentation vrElevation = V("vrElevation", 2008, "m", "ft");
        public static readonly VariableRepresentation vrNorthShiftComponent = V("vrNorthShiftComponent", 128, "m", "ft");
        public static readonly VariableRepresentation vrEastShiftComponent = V("vrEastShiftComponent", 127, "m", "ft");
        public static readonly VariableRepresentation vrGPSVerticalAccuracy = V("vrGPSVerticalAccuracy", 2009, "m", "ft");
        public static readonly VariableRepresentation vrGPSAccuracy = V("vrGPSAccuracy", 2010, "m", "ft");
        public static readonly VariableRepresentation vrGpsVerticalAccuracy = V("vrGpsVerticalAccuracy", 2011, "m", "ft");
        public static readonly VariableRepresentation vrGpsAccuracy = V("vrGpsAccuracy", 2012, "m", "ft");
        public static readonly VariableRepresentation vrHorizontalErrorEstimate = V("vrHorizontalErrorEstimate", 2013, "m", "ft");
        public static readonly VariableRepresentation vrLateralOffset = V("vrLateralOffset", 2014, "m", "ft");
        public static readonly VariableRepresentation vrInlineOffset = V("vrInlineOffset", 2015, "m", "ft");
        public static readonly VariableRepresentation vrVerticalOffset = V("vrVerticalOffset", 2016, "m", "ft");
        public static readonly VariableRepresentation vrMachineTurnRadius = V("vrMachineTurnRadius", 160, "m", "ft");
        public static readonly VariableRepresentation vrImplementTurnRadius = V("vrImplementTurnRadius", 161, "m", "ft");
        public static readonly VariableRepresentation vrImplementInGroundTurnRadius = V("vrImplementInGroundTurnRadius", 307, "m", "ft");
        public static readonly VariableRepresentation vrTrackSpacing = V("vrTrackSpacing", 21, "m", "ft");
        public static readonly VariableRepresentation vrSequenceOffsetDistance = V("vrSequenceOffsetDistance", 157, "m", "ft");
        public static readonly VariableRepresentation vrFunctionActivationDistance = V("vrFunctionActivationDistance", 158, "m", "ft");
        public static readonly VariableRepresentation vrRadiusShift = V("vrRadiusShift", 140, "m", "ft");
        public static readonly VariableRepresentation vrRadiusOffset = V("vrRadiusOffset", 138, "m", "ft");
        public static readonly VariableRepresentation vrCircleEdgeRadius = V("vrCircleEdgeRadius", 365, "m", "ft");
        public static readonly VariableRepresentation vrReceiverOffset = V("vrReceiverOffset", 142, "m", "ft");
        public static readonly VariableRepresentation vrHeadlandOffset = V("vrHeadlandOffset", 14, "m", "ft");
        public static readonly VariableRepresentation vrInteriorHeadlandOffset = V("vrInteriorHeadlandOffset", 162, "m", "ft");
        public static readonly VariableRepresentation vrMaxDistanceSnap = V("vrMaxDistanceSnap", 2017, "m", "ft");
        public static readonly VariableRepresentation vrGPSToNonSteeringAxleOffset = V("vrGPSToNonSteeringAxleOffset", 166, "m", "ft");
        public static readonly VariableRepresentation vrLateralControlPointToConnectionOffset = V("vrLateralControlPointToConnectionOffset", 168, "m", "ft");
        public static readonly VariableRepresentation vrInlineControlPointToConnectionOffset = V("vrInlineControlPointToConnectionOffset", 169, "m", "ft");
        public static readonly VariableRepresentation vrLateralRearConnectionPointToConnectionPointOffset = V("vrLateralRearConnectionPointToConnectionPointOffset", 173, "m", "ft");
        public static readonly VariableRepresentation vrInlineRearConnectionPointToConnectionPointOffset = V("vrInlineRearConnectionPointToConnectionPointOffset", 172, "m", "ft");
        public static readonly VariableRepresentation vrInlineConnectionPointToReceiverOffset = V("vrInlineConnectionPointToReceiverOffset", 209, "m", "ft");
        public static readonly VariableRepresentation vrLateralConnectionPointToReceiverOffset = V("vrLateralConnectionPointToReceiverOffset", 210, "m", "ft");
        public static readonly VariableRepresentation vrMachineVerticalReceiverOffset = V("vrMachineVerticalReceiverOffset", 211, "m", "ft");
        public static readonly VariableRepresentation vrImplementVerticalReceiverToCuttingEdgeOffset = V("vrImplementVerticalReceiverToCuttingEdgeOffset", 212, "m", "ft");
        public static readonly VariableRepresentation vrImplementVerticalCuttingEdgeToGroundOffset = V("vrImplementVerticalCuttingEdgeToGroundOffset", 213, "m", "ft");
        public static readonly VariableRepresentation vrRowWidth = V("vrRowWidth", 88, "m", "in");
        public static readonly VariableRepresentation vrTrackRowWidth = V("vrTrackRowWidth", 144, "m", "in");
        public static readonly VariableRepresentation vrWheelBase = V("vrWheelBase", 2018, "m", "in");
        public static readonly VariableRepresentation vrModuleDiameter = V("vrModuleDiameter", 2019, "m", "in");
        public static readonly VariableRepresentation vrThreshingClearanceMeasured = V("vrThreshingClearanceMeasured", 2020, "mm", "in");
        public static readonly VariableRepresentation vrSievePositionMeasured = V("vrSievePositionMeasured", 2021, "mm", "in");
        public static readonly VariableRepresentation vrChafferPositionMeasured = V("vrChafferPositionMeasured", 2022, "mm", "in");
        public static readonly VariableRepresentation vrEquipmentWidthRows = V("vrEquipmentWidthRows", 97, "row");
        public static readonly VariableRepresentation vrSpatialFieldArea = V("vrSpatialFieldArea", 10, "ha", "ac");
        public static readonly VariableRepresentation vrModuleArea = V("vrModuleArea", 2023, "m2", "ft2");
        public static readonly VariableRepresentation vrHarvestWetMassFlow = V("vrHarvestWetMassFlow", 2024, "kg1sec-1", "lb1sec-1");
        public static readonly VariableRepresentation vrYieldWetMassFlow = V("vrYieldWetMassFlow", 2025, "kg1sec-1", "lb1sec-1");
        public static readonly VariableRepresentation vrYieldRawMassFlow = V("vrYieldRawMassFlow", 2026, "kg1sec-1", "lb1sec-1");
        public static readonly VariableRepresentation vrForageWetMassFlow = V("vrForageWetMassFlow", 2027, "kg1sec-1", "lb1sec-1");
        public static readonly VariableRepresentation vrCottonWetMassFlow = V("vrCottonWetMassFlow", 2028, "kg1sec-1", "lb1sec-1");
        public static readonly VariableRepresentation vrCaneWetMassFlow = V("vrCaneWetMassFlow", 2029, "kg1sec-1", "lb1sec-1");
        public static readonly VariableRepresentation vrYieldWetMass = V("vrYieldWetMass", 2030, "kg", "lb");
        public static readonly VariableRepresentation vrYieldWetMassForage = V("vrYieldWetMassForage", 2031, "kg", "lb");
        public static readonly VariableRepresentation vrYieldRawMassCane = V("vrYieldRawMassCane", 2032, "kg", "lb");
        public static readonly VariableRepresentation vrYieldRawMass = V("vrYieldRawMass", 2033, "kg", "lb");
        public static readonly VariableRepresentation vrYieldMass = V("vrYieldMass", 2034, "kg", "lb");
        public static readonly VariableRepresentation vrModuleWeight = V("vrModuleWeight", 2035, "kg", "lb");
        public static readonly VariableRepresentation vrMassPerContainer = V("vrMassPerContainer", 2036, "kg", "lb");
        public static readonly VariableRepresentation vrMassPerSack = V("vrMassPerSack", 2037, "kg", "lb");
        public static readonly VariableRepresentation vrMassPerBag = V("vrMassPerBag", 2038, "kg", "lb");
        public static readonly VariableRepresentation vrMassPer1000Seeds = V("vrMassPer1000Seeds", 256, "g", "oz");
        public static readonly VariableRepresentation vrHarvestMoisture = V("vrHarvestMoisture", 6, "prcnt");
        public static readonly VariableRepresentation vrGrainTankFillLevelPercentage = V("vrGrainTankFillLevelPercentage", 2039, "prcnt");
        public static readonly VariableRepresentation vrRelativeHumidity = V("vrRelativeHumidity", 2040, "prcnt");
        public static readonly VariableRepresentation vrActualSeedSpacingCV = V("vrActualSeedSpacingCV", 2041, "prcnt");
        public static readonly VariableRepresentation vrPrescriptionRateMultiplier = V("vrPrescriptionRateMultiplier", 2042, "prcnt");
        public static readonly VariableRepresentation vrMinBestFitDrainSlope = V("vrMinBestFitDrainSlope", 237, "prcnt");
        public static readonly VariableRepresentation vrMaxBestFitDrainSlope = V("vrMaxBestFitDrainSlope", 236, "prcnt");
        public static readonly VariableRepresentation vrLinearFitDrainSlope = V("vrLinearFitDrainSlope", 216, "prcnt");
        public static readonly VariableRepresentation vrLinearFitDrainOffset = V("vrLinearFitDrainOffset", 238, "m", "ft");
        public static readonly VariableRepresentation vrMinBestFitDrainCutDepth = V("vrMinBestFitDrainCutDepth", 218, "m", "ft");
        public static readonly VariableRepresentation vrMaxBestFitDrainCutDepth = V("vrMaxBestFitDrainCutDepth", 217, "m", "ft");
        public static readonly VariableRepresentation vrCutVolume = V("vrCutVolume", 235, "m3", "bu");
        public static readonly VariableRepresentation vrDeltaT = V("vrDeltaT", 2043, "dlC", "dlF");
        public static readonly VariableRepresentation vrDeltaTV2 = V("vrDeltaTV2", 2044, "dlC", "dlF");
        public static readonly VariableRepresentation vrSoilTemperature = V("vrSoilTemperature", 2045, "C", "F");
        public static readonly VariableRepresentation vrAirTemperature = V("vrAirTemperature", 2046, "C", "F");
        public static readonly VariableRepresentation vrLatency = V("vrLatency", 2047, "ms");
        public static readonly VariableRepresentation vrDeltaTime = V("vrDeltaTime", 2048, "sec");
        public static readonly VariableRepresentation vrLookAheadTime = V("vrLookAheadTime", 305, "sec");
        public static readonly VariableRepresentation vrFunctionActivationTime = V("vrFunctionActivationTime", 156, "sec");
        public static readonly VariableRepresentation vrGPSSpeed = V("vrGPSSpeed", 2049, "km1hr-1", "mi1hr-1");
        public static readonly VariableRepresentation vrVehicleSpeed = V("vrVehicleSpeed", 2050, "km1hr-1", "mi1hr-1");
        public static readonly VariableRepresentation vrWindSpeed = V("vrWindSpeed", 2051, "km1hr-1", "mi1hr-1");
        public static readonly VariableRepresentation vrSolutionRateMass = V("vrSolutionRateMass", 32, "kg1ha-1", "lb1ac-1");
        public static readonly VariableRepresentation vrSolutionRateLiquid = V("vrSolutionRateLiquid", 31, "l1ha-1", "gal1ac-1");
        public static readonly VariableRepresentation vrSolutionRateMassDistance = V("vrSolutionRateMassDistance", 2052, "kg1m-1", "lb1ft-1");
        public static readonly VariableRepresentation vrSolutionRateLiquidDistance = V("vrSolutionRateLiquidDistance", 2053, "l1m-1", "gal1ft-1");
        public static readonly VariableRepresentation vrAppRateVolumePerDistanceMeasured = V("vrAppRateVolumePerDistanceMeasured", 2054, "l1m-1", "gal1ft-1");
        public static readonly VariableRepresentation vrAppRateVolumeControl = V("vrAppRateVolumeControl", 2055, "l1ha-1", "gal1ac-1");
        public static readonly VariableRepresentation vrAppRateMassMeasured = V("vrAppRateMassMeasured", 2056, "kg1ha-1", "lb1ac-1");
        public static readonly VariableRepresentation vrAppRateMassControl = V("vrAppRateMassControl", 2057, "kg1ha-1", "lb1ac-1");
        public static readonly VariableRepresentation vrAppRateMassActual = V("vrAppRateMassActual", 2058, "kg1ha-1", "lb1ac-1");
        public static readonly VariableRepresentation vrSeedRateMassMetered = V("vrSeedRateMassMetered", 2059, "kg1ha-1", "lb1ac-1");
        public static readonly VariableRepresentation vrSeedRateMassControl = V("vrSeedRateMassControl", 2060, "kg1ha-1", "lb1ac-1");
        public static readonly VariableRepresentation vrSeedRateMassActual = V("vrSeedRateMassActual", 2061, "kg1ha-1", "lb1ac-1");
        public static readonly VariableRepresentation vrSeedRateSeedsControl = V("vrSeedRateSeedsControl", 2062, "seeds1ha-1", "seeds1ac-1");
        public static readonly VariableRepresentation vrTotalQuantityAppliedVolume = V("vrTotalQuantityAppliedVolume", 2063, "l", "gal");
        public static readonly VariableRepresentation vrFuelRatePerHour = V("vrFuelRatePerHour", 2064, "l1hr-1", "gal1hr-1");
        public static readonly VariableRepresentation vrCropWeightVolume = V("vrCropWeightVolume", 8, "kg1l-1", "lb1bu-1");
        public static readonly VariableRepresentation vrCropWeightBale = V("vrCropWeightBale", 7, "kg", "lb");
        public static readonly VariableRepresentation vrSeedsPerMass = V("vrSeedsPerMass", 2066, "seeds1kg-1", "seeds1lb-1");
        public static readonly VariableRepresentation vrSeedsPerContainer = V("vrSeedsPerContainer", 2067, "seeds");
        public static readonly VariableRepresentation vrSeedsPerSack = V("vrSeedsPerSack", 2068, "seeds");
        public static readonly VariableRepresentation vrSeedsPerBag = V("vrSeedsPerBag", 2069, "seeds");
        public static readonly VariableRepresentation vrProductIndex = V("vrProductIndex", 2070, "count");
        public static readonly VariableRepresentation vrFlakeIndex = V("vrFlakeIndex", 2071, "count");
        public static readonly VariableRepresentation vrRateSetPoint = V("vrRateSetPoint", 2072, "unitless");
        public static readonly VariableRepresentation vrRateControl = V("vrRateControl", 2073, "unitless");
        public static readonly VariableRepresentation vrFunctionValue = V("vrFunctionValue", 2074, "unitless");
        public static readonly VariableRepresentation vrRadioChannelFrequency = V("vrRadioChannelFrequency", 2075, "MHz");
        public static readonly VariableRepresentation vrYieldCalibration1 = V("vrYieldCalibration1", 2076, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration2 = V("vrYieldCalibration2", 2077, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration3 = V("vrYieldCalibration3", 2078, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration4 = V("vrYieldCalibration4", 2079, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration5 = V("vrYieldCalibration5", 2080, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration6 = V("vrYieldCalibration6", 2081, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration7 = V("vrYieldCalibration7", 2082, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration8 = V("vrYieldCalibration8", 2083, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration9 = V("vrYieldCalibration9", 2084, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration10 = V("vrYieldCalibration10", 2085, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration11 = V("vrYieldCalibration11", 2086, "unitless");
        public static readonly VariableRepresentation vrYieldCalibration = V("vrYieldCalibration", 2087, "unitless");
        public static readonly DefinedRepresentation dtSignalType = D("dtSignalType", 1028);
        public static readonly DefinedRepresentation dtHitchType = D("dtHitchType", 1009);
        public static readonly DefinedRepresentation dtCircleSaveMethod = D("dtCircleSaveMethod", 1017);
        public static readonly DefinedRepresentation dtABLineSaveMethod = D("dtABLineSaveMethod", 1005);
        public static readonly DefinedRepresentation dtFunctionType = D("dtFunctionType", 1019);
        public static readonly DefinedRepresentation dtSkipPattern = D("dtSkipPattern", 1026);
        public static readonly DefinedRepresentation dtCoverageSetting = D("dtCoverageSetting", 1027);
        public static readonly DefinedRepresentation dtNonSteeringAxleLocation = D("dtNonSteeringAxleLocation", 1031);
        public static readonly DefinedRepresentation dtDrainType = D("dtDrainType", 1035);
        public static readonly DefinedRepresentation dtLateralOffsetType = D("dtLateralOffsetType", 3000);
        public static readonly DefinedRepresentation dtRecordingStatus = D("dtRecordingStatus", 3001);
        public static readonly DefinedRepresentation dtOperationClass = D("dtOperationClass", 3002);
        public static readonly DefinedRepresentation dtProjectionType = D("dtProjectionType", 3003);
        public static readonly DefinedRepresentation dtLocationSource = D("dtLocationSource", 3004);
        public static readonly DefinedRepresentation dtLogMethod = D("dtLogMethod", 3005);
        public static readonly DefinedRepresentation dtProductDetailsProductType = D("dtProductDetailsProductType", 3006);
        public static readonly DefinedRepresentation dtProductDetailsSeedType = D("dtProductDetailsSeedType", 3007);
        public static readonly DefinedRepresentation dtWindDirection = D("dtWindDirection", 3008);
        public static readonly DefinedRepresentation dtTaskControllerStatus = D("dtTaskControllerStatus", 3009);
        public static readonly DefinedRepresentation dtSoilMoisture = D("dtSoilMoisture", 3010);
        public static readonly DefinedRepresentation dtSkyCondition = D("dtSkyCondition", 3011);
        public static readonly DefinedRepresentation dtBoundarySimplificationAlgorithm = D("dtBoundarySimplificationAlgorithm", 3012);
        public static readonly DefinedRepresentation dtBoundaryCreationMethod = D("dtBoundaryCreationMethod", 3013);
        public static readonly DefinedRepresentation dtFunctionAction = D("dtFunctionAction", 3014);
        public static readonly DefinedRepresentation dtNavigationType = D("dtNavigationType", 3015);
        public static readonly DefinedRepresentation dtPersonRole = D("dtPersonRole", 3016);
        public static readonly DefinedRepresentation dtMachineType = D("dtMachineType", 3017);
        public static readonly DefinedRepresentation dtImplementType = D("dtImplementType", 3018);
        public static readonly DefinedRepresentation dtHeaderType = D("dtHeaderType", 3019);
        public static readonly DefinedRepresentation dtHeaderRowDependency = D("dtHeaderRowDependency", 3020);
        public static readonly DefinedRepresentation dtRadioFrequencyBand = D("dtRadioFrequencyBand", 3021);
        public static readonly DefinedRepresentation dtWeightStatus = D("dtWeightStatus", 3022);
        public static readonly DefinedRepresentation dtLoadType = D("dtLoadType", 3023);
    }

    /// <summary>The members of the enumerated representations, by name.</summary>
    public static class DefinedTypeEnumerationInstanceList
    {
        public static readonly EnumerationMember dtiSignalTypeNoDiff = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeNoDiff", 5120);
        public static readonly EnumerationMember dtiSignalTypeWAAS = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeWAAS", 5121);
        public static readonly EnumerationMember dtiSignalTypeSF1 = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeSF1", 5122);
        public static readonly EnumerationMember dtiSignalTypeSF2 = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeSF2", 5123);
        public static readonly EnumerationMember dtiSignalTypeRTK = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeRTK", 5124);
        public static readonly EnumerationMember dtiSignalTypeRTKX = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeRTKX", 5125);
        public static readonly EnumerationMember dtiSignalTypeSF3 = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeSF3", 5126);
        public static readonly EnumerationMember dtiSignalTypeSFRTK = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeSFRTK", 5127);
        public static readonly EnumerationMember dtiSignalTypeJdDiff = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeJdDiff", 5128);
        public static readonly EnumerationMember dtiSignalTypeNonJdDiff = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeNonJdDiff", 5129);
        public static readonly EnumerationMember dtiSignalTypeUnknownDiff = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeUnknownDiff", 5130);
        public static readonly EnumerationMember dtiSignalTypeDigitized = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeDigitized", 5131);
        public static readonly EnumerationMember dtiSignalTypeUnknown = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeUnknown", 5132);
        public static readonly EnumerationMember dtiSignalTypeRtk = RepresentationInstanceList.M(RepresentationInstanceList.dtSignalType, "dtiSignalTypeRtk", 5133);
        public static readonly EnumerationMember dtiDrawbar = RepresentationInstanceList.M(RepresentationInstanceList.dtHitchType, "dtiDrawbar", 6000);
        public static readonly EnumerationMember dtiThreePoint = RepresentationInstanceList.M(RepresentationInstanceList.dtHitchType, "dtiThreePoint", 6001);
        public static readonly EnumerationMember dtiRearTwoPoint = RepresentationInstanceList.M(RepresentationInstanceList.dtHitchType, "dtiRearTwoPoint", 6002);
        public static readonly EnumerationMember dtiRearPivotWagonHitch = RepresentationInstanceList.M(RepresentationInstanceList.dtHitchType, "dtiRearPivotWagonHitch", 6003);
        public static readonly EnumerationMember dtiFrontRigidThreePoint = RepresentationInstanceList.M(RepresentationInstanceList.dtHitchType, "dtiFrontRigidThreePoint", 6004);
        public static readonly EnumerationMember dtiCircleMethodDriving = RepresentationInstanceList.M(RepresentationInstanceList.dtCircleSaveMethod, "dtiCircleMethodDriving", 6005);
        public static readonly EnumerationMember dtiABLineMethodBPoint = RepresentationInstanceList.M(RepresentationInstanceList.dtABLineSaveMethod, "dtiABLineMethodBPoint", 6006);
        public static readonly EnumerationMember dtiCoverageMinimizeOverlap = RepresentationInstanceList.M(RepresentationInstanceList.dtCoverageSetting, "dtiCoverageMinimizeOverlap", 6007);
        public static readonly EnumerationMember dtiFrontAxle = RepresentationInstanceList.M(RepresentationInstanceList.dtNonSteeringAxleLocation, "dtiFrontAxle", 6008);
        public static readonly EnumerationMember dtiRearAxle = RepresentationInstanceList.M(RepresentationInstanceList.dtNonSteeringAxleLocation, "dtiRearAxle", 6009);
        public static readonly EnumerationMember dtiDrainTypeLinear = RepresentationInstanceList.M(RepresentationInstanceList.dtDrainType, "dtiDrainTypeLinear", 6010);
        public static readonly EnumerationMember dtiDrainTypeBestFit = RepresentationInstanceList.M(RepresentationInstanceList.dtDrainType, "dtiDrainTypeBestFit", 6011);
        public static readonly EnumerationMember dtiLateralLeft = RepresentationInstanceList.M(RepresentationInstanceList.dtLateralOffsetType, "dtiLateralLeft", 6012);
        public static readonly EnumerationMember dtiLateralRight = RepresentationInstanceList.M(RepresentationInstanceList.dtLateralOffsetType, "dtiLateralRight", 6013);
        public static readonly EnumerationMember dtiLateralCenter = RepresentationInstanceList.M(RepresentationInstanceList.dtLateralOffsetType, "dtiLateralCenter", 6014);
        public static readonly EnumerationMember dtiRecordingStatusOn = RepresentationInstanceList.M(RepresentationInstanceList.dtRecordingStatus, "dtiRecordingStatusOn", 6015);
        public static readonly EnumerationMember dtiRecordingStatusOff = RepresentationInstanceList.M(RepresentationInstanceList.dtRecordingStatus, "dtiRecordingStatusOff", 6016);
        public static readonly EnumerationMember dtiHarvest = RepresentationInstanceList.M(RepresentationInstanceList.dtOperationClass, "dtiHarvest", 6017);
        public static readonly EnumerationMember dtiSeeding = RepresentationInstanceList.M(RepresentationInstanceList.dtOperationClass, "dtiSeeding", 6018);
        public static readonly EnumerationMember dtiApplication = RepresentationInstanceList.M(RepresentationInstanceList.dtOperationClass, "dtiApplication", 6019);
        public static readonly EnumerationMember dtiTillage = RepresentationInstanceList.M(RepresentationInstanceList.dtOperationClass, "dtiTillage", 6020);
        public static readonly EnumerationMember dtiSurfaceWaterManagement = RepresentationInstanceList.M(RepresentationInstanceList.dtOperationClass, "dtiSurfaceWaterManagement", 6021);
        public static readonly EnumerationMember dtiOther = RepresentationInstanceList.M(RepresentationInstanceList.dtOperationClass, "dtiOther", 6022);
        public static readonly EnumerationMember dtiProjectionWelvelia = RepresentationInstanceList.M(RepresentationInstanceList.dtProjectionType, "dtiProjectionWelvelia", 6023);
        public static readonly EnumerationMember dtiVehicleGPS = RepresentationInstanceList.M(RepresentationInstanceList.dtLocationSource, "dtiVehicleGPS", 6024);
        public static readonly EnumerationMember dtiImplementGPS = RepresentationInstanceList.M(RepresentationInstanceList.dtLocationSource, "dtiImplementGPS", 6025);
        public static readonly EnumerationMember dtiDoNotLog = RepresentationInstanceList.M(RepresentationInstanceList.dtLogMethod, "dtiDoNotLog", 6026);
        public static readonly EnumerationMember dtiActiveIngredient = RepresentationInstanceList.M(RepresentationInstanceList.dtProductDetailsProductType, "dtiActiveIngredient", 6027);
        public static readonly EnumerationMember dtiBufferZone = RepresentationInstanceList.M(RepresentationInstanceList.dtProductDetailsProductType, "dtiBufferZone", 6028);
        public static readonly EnumerationMember dtiGerminationRate = RepresentationInstanceList.M(RepresentationInstanceList.dtProductDetailsProductType, "dtiGerminationRate", 6029);
        public static readonly EnumerationMember dtiGmoInformation = RepresentationInstanceList.M(RepresentationInstanceList.dtProductDetailsProductType, "dtiGmoInformation", 6030);
        public static readonly EnumerationMember dtiPrimingInformation = RepresentationInstanceList.M(RepresentationInstanceList.dtProductDetailsProductType, "dtiPrimingInformation", 6031);
        public static readonly EnumerationMember dtiProductContent = RepresentationInstanceList.M(RepresentationInstanceList.dtProductDetailsProductType, "dtiProductContent", 6032);
        public static readonly EnumerationMember dtiProductLimitIndication = RepresentationInstanceList.M(RepresentationInstanceList.dtProductDetailsProductType, "dtiProductLimitIndication", 6033);
        public static readonly EnumerationMember dtiThousandCropWeight = RepresentationInstanceList.M(RepresentationInstanceList.dtProductDetailsProductType, "dtiThousandCropWeight", 6034);
        public static readonly EnumerationMember dtiWaitingTime = RepresentationInstanceList.M(RepresentationInstanceList.dtProductDetailsProductType, "dtiWaitingTime", 6035);
        public static readonly EnumerationMember dtiPersonRoleOperator = RepresentationInstanceList.M(RepresentationInstanceList.dtPersonRole, "dtiPersonRoleOperator", 6036);
        public static readonly EnumerationMember dtiTractor = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiTractor", 6037);
        public static readonly EnumerationMember dtiCombine = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiCombine", 6038);
        public static readonly EnumerationMember dtiWindrower = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiWindrower", 6039);
        public static readonly EnumerationMember dtiSprayer = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiSprayer", 6040);
        public static readonly EnumerationMember dtiCottonPicker = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiCottonPicker", 6041);
        public static readonly EnumerationMember dtiCottonStripper = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiCottonStripper", 6042);
        public static readonly EnumerationMember dtiCaneHarvester = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiCaneHarvester", 6043);
        public static readonly EnumerationMember dtiForageHarvester = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiForageHarvester", 6044);
        public static readonly EnumerationMember dtiPickupTruck = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiPickupTruck", 6045);
        public static readonly EnumerationMember dtiUtilityVehicle = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiUtilityVehicle", 6046);
        public static readonly EnumerationMember dtiMachineTypeOther = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiMachineTypeOther", 6047);
        public static readonly EnumerationMember dtiNonRallaRia1 = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiNonRallaRia1", 6048);
        public static readonly EnumerationMember dtiNonRallaRia2 = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiNonRallaRia2", 6049);
        public static readonly EnumerationMember dtiNonRallaRia3 = RepresentationInstanceList.M(RepresentationInstanceList.dtMachineType, "dtiNonRallaRia3", 6050);
        public static readonly EnumerationMember dtiImpPlanter = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiImpPlanter", 6051);
        public static readonly EnumerationMember dtiImpTillage = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiImpTillage", 6052);
        public static readonly EnumerationMember dtiImpCottonPicker = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiImpCottonPicker", 6053);
        public static readonly EnumerationMember dtiImpCottonStripper = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiImpCottonStripper", 6054);
        public static readonly EnumerationMember dtiImpCaneHarvester = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiImpCaneHarvester", 6055);
        public static readonly EnumerationMember dtiSeeder = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiSeeder", 6056);
        public static readonly EnumerationMember dtiAirCart = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiAirCart", 6057);
        public static readonly EnumerationMember dtiBaler = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiBaler", 6058);
        public static readonly EnumerationMember dtiGrainDrill = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiGrainDrill", 6059);
        public static readonly EnumerationMember dtiNH3Tool = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiNH3Tool", 6060);
        public static readonly EnumerationMember dtiLiquidFertTool = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiLiquidFertTool", 6061);
        public static readonly EnumerationMember dtiDrySpreader = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiDrySpreader", 6062);
        public static readonly EnumerationMember dtiScraper = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiScraper", 6063);
        public static readonly EnumerationMember dtiRotaryDitcher = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiRotaryDitcher", 6064);
        public static readonly EnumerationMember dtiPullBehindSprayer = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiPullBehindSprayer", 6065);
        public static readonly EnumerationMember dtiCart = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiCart", 6066);
        public static readonly EnumerationMember dtiBoom = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiBoom", 6067);
        public static readonly EnumerationMember dtiRowUnits = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiRowUnits", 6068);
        public static readonly EnumerationMember dtiImplementTypeOther = RepresentationInstanceList.M(RepresentationInstanceList.dtImplementType, "dtiImplementTypeOther", 6069);
        public static readonly EnumerationMember dtiDraper = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiDraper", 6070);
        public static readonly EnumerationMember dtiFlexibleDraper = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiFlexibleDraper", 6071);
        public static readonly EnumerationMember dtiRigidPlatform = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiRigidPlatform", 6072);
        public static readonly EnumerationMember dtiFlexPlatform = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiFlexPlatform", 6073);
        public static readonly EnumerationMember dtiHydraflexPlatform = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiHydraflexPlatform", 6074);
        public static readonly EnumerationMember dtiPlatform = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiPlatform", 6075);
        public static readonly EnumerationMember dtiCornHead = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiCornHead", 6076);
        public static readonly EnumerationMember dtiChoppingCornHead = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiChoppingCornHead", 6077);
        public static readonly EnumerationMember dtiRowCropHead = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiRowCropHead", 6078);
        public static readonly EnumerationMember dtiPickup = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiPickup", 6079);
        public static readonly EnumerationMember dtiBeltPickup = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiBeltPickup", 6080);
        public static readonly EnumerationMember dtiRotary = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiRotary", 6081);
        public static readonly EnumerationMember dtiUnknownHead = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderType, "dtiUnknownHead", 6082);
        public static readonly EnumerationMember dtiRowIndependent = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderRowDependency, "dtiRowIndependent", 6083);
        public static readonly EnumerationMember dtiRowDependent = RepresentationInstanceList.M(RepresentationInstanceList.dtHeaderRowDependency, "dtiRowDependent", 6084);
        public static readonly EnumerationMember dti900MHz = RepresentationInstanceList.M(RepresentationInstanceList.dtRadioFrequencyBand, "dti900MHz", 6085);
        public static readonly EnumerationMember dti869MHz = RepresentationInstanceList.M(RepresentationInstanceList.dtRadioFrequencyBand, "dti869MHz", 6086);
        public static readonly EnumerationMember dti4xxMHz = RepresentationInstanceList.M(RepresentationInstanceList.dtRadioFrequencyBand, "dti4xxMHz", 6087);
        public static readonly EnumerationMember dtiWeightStable = RepresentationInstanceList.M(RepresentationInstanceList.dtWeightStatus, "dtiWeightStable", 6088);
        public static readonly EnumerationMember dtiWeightUnStable = RepresentationInstanceList.M(RepresentationInstanceList.dtWeightStatus, "dtiWeightUnStable", 6089);
        public static readonly EnumerationMember dtiWeightError = RepresentationInstanceList.M(RepresentationInstanceList.dtWeightStatus, "dtiWeightError", 6090);
        public static readonly EnumerationMember dtiLoad = RepresentationInstanceList.M(RepresentationInstanceList.dtLoadType, "dtiLoad", 6091);
        public static readonly EnumerationMember dtiUnload = RepresentationInstanceList.M(RepresentationInstanceList.dtLoadType, "dtiUnload", 6092);
    }

    /// <summary>The representation groups, by name.</summary>
    public enum RepresentationGroupList
    {
        rgHarvestCombine,
        rgHarvestCotton,
        rgHarvestSugar,
        rgHarvestYieldRaw,
        rgHarvestSPFH,
        rgHarvestBaling,
        rgHarvestSwathing,
        rgHarvestMowing,
        rgSeedingMassData,
        rgSeedingSeedsData,
        rgApplicationMassData,
        rgApplicationVolumeData
    }

    /// <summary>The representation groups and their members.</summary>
    public static class RepresentationGroupInstanceList
    {
        public static readonly RepresentationGroup rgHarvestCombine = RepresentationGroup.Create(RepresentationGroupList.rgHarvestCombine, RepresentationInstanceList.vrHarvestWetMassFlow, RepresentationInstanceList.vrYieldWetMassFlow, RepresentationInstanceList.vrYieldWetMass, RepresentationInstanceList.vrYieldMass);
        public static readonly RepresentationGroup rgHarvestCotton = RepresentationGroup.Create(RepresentationGroupList.rgHarvestCotton, RepresentationInstanceList.vrCottonWetMassFlow, RepresentationInstanceList.vrModuleWeight, RepresentationInstanceList.vrModuleDiameter, RepresentationInstanceList.vrModuleArea);
        public static readonly RepresentationGroup rgHarvestSugar = RepresentationGroup.Create(RepresentationGroupList.rgHarvestSugar, RepresentationInstanceList.vrCaneWetMassFlow, RepresentationInstanceList.vrYieldRawMassCane);
        public static readonly RepresentationGroup rgHarvestYieldRaw = RepresentationGroup.Create(RepresentationGroupList.rgHarvestYieldRaw, RepresentationInstanceList.vrYieldRawMassFlow, RepresentationInstanceList.vrYieldRawMass);
        public static readonly RepresentationGroup rgHarvestSPFH = RepresentationGroup.Create(RepresentationGroupList.rgHarvestSPFH, RepresentationInstanceList.vrForageWetMassFlow, RepresentationInstanceList.vrYieldWetMassForage);
        public static readonly RepresentationGroup rgHarvestBaling = RepresentationGroup.Create(RepresentationGroupList.rgHarvestBaling, RepresentationInstanceList.vrFlakeIndex);
        public static readonly RepresentationGroup rgHarvestSwathing = RepresentationGroup.Create(RepresentationGroupList.rgHarvestSwathing, RepresentationInstanceList.vrFunctionValue, RepresentationInstanceList.vrFunctionActivationTime);
        public static readonly RepresentationGroup rgHarvestMowing = RepresentationGroup.Create(RepresentationGroupList.rgHarvestMowing, RepresentationInstanceList.vrFunctionValue, RepresentationInstanceList.vrFunctionActivationDistance);
        public static readonly RepresentationGroup rgSeedingMassData = RepresentationGroup.Create(RepresentationGroupList.rgSeedingMassData, RepresentationInstanceList.vrSeedRateMassMetered, RepresentationInstanceList.vrSeedRateMassControl, RepresentationInstanceList.vrSeedRateMassActual);
        public static readonly RepresentationGroup rgSeedingSeedsData = RepresentationGroup.Create(RepresentationGroupList.rgSeedingSeedsData, RepresentationInstanceList.vrSeedRateSeedsControl);
        public static readonly RepresentationGroup rgApplicationMassData = RepresentationGroup.Create(RepresentationGroupList.rgApplicationMassData, RepresentationInstanceList.vrAppRateMassMeasured, RepresentationInstanceList.vrAppRateMassControl, RepresentationInstanceList.vrAppRateMassActual);
        public static readonly RepresentationGroup rgApplicationVolumeData = RepresentationGroup.Create(RepresentationGroupList.rgApplicationVolumeData, RepresentationInstanceList.vrAppRateVolumeControl, RepresentationInstanceList.vrAppRateVolumePerDistanceMeasured);
    }
}
