namespace AGE
{
    using Autodesk.AutoCAD.Colors;
    using Autodesk.AutoCAD.DatabaseServices;

    /// <summary>
    /// Not partial and declares no members, so it holds no settings.
    /// </summary>
    public class AText_Style
    {
    }
}
