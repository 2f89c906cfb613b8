namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    /// <summary>
    /// Guidance line kinds; Unknown comes first, so it is the default value.
    /// </summary>
    public enum GuidanceType
    {
        Unknown,
        AbLine,
        AbCurve,
        CircleTrack,
        CurvedTrackedLine
    }
}
