namespace AGE
{
    using Autodesk.AutoCAD.Colors;

    /// <summary>
    /// Represents the style of a HATCH object.
    /// </summary>
    public class AHatch_Style
    {
    }
}
