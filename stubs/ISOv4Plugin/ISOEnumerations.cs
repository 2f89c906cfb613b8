// Stand-in for the ADAPT ISO 11783 plug-in: the ISO 11783-10 codes it writes and reads.
namespace AgGateway.ADAPT.ISOv4Plugin.ISOEnumerations
{
    /// <summary>PLN A: polygon type.</summary>
    public enum ISOPolygonType { PartfieldBoundary = 1, TreatmentZone = 2, WaterSurface = 3, Building = 4, Road = 5, Obstacle = 6, Flag = 7, Other = 8, Mainfield = 9, Headland = 10 }

    /// <summary>LSG A: line string type.</summary>
    public enum ISOLineStringType { PolygonExterior = 1, PolygonInterior = 2, TramLine = 3, SamplingRoute = 4, GuidancePattern = 5, Drainage = 6, Fence = 7, Flag = 8, Obstacle = 9 }

    /// <summary>PNT A: point type.</summary>
    public enum ISOPointType { Flag = 1, Other = 2, FieldAccess = 3, Storage = 4, Obstacle = 5, GuidanceReferenceA = 6, GuidanceReferenceB = 7, GuidanceReferenceCenter = 8, GuidancePoint = 9, PartfieldReferencePoint = 10, Homebase = 11 }

    /// <summary>GPN C: guidance pattern type.</summary>
    public enum ISOGuidancePatternType { AB = 1, APlus = 2, Curve = 3, Pivot = 4, Spiral = 5 }

    /// <summary>GPN E: propagation direction.</summary>
    public enum ISOPropagationDirection { BothDirections = 1, LeftDirectionOnly = 2, RightDirectionOnly = 3, NoPropagation = 4 }

    /// <summary>GPN F: extension.</summary>
    public enum ISOExtension { FromBothFirstAndLast = 1, FromFirstOnly = 2, FromLastOnly = 3, NoExtensions = 4 }

    /// <summary>GPN I: GNSS method.</summary>
    public enum ISOGNSSMethod { NoGPSFix = 0, GNSSFix = 1, DGNSSFix = 2, PreciseGNSS = 3, RTKFixedInteger = 4, RTKFloat = 5, EstDRMode = 6, ManualInput = 7, SimulateMode = 8, DesktopGenerated = 16, Other = 17 }
}
