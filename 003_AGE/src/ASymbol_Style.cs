namespace AGE
{
    using Acrx;
    using Autodesk.AutoCAD.DatabaseServices;
    using Microsoft.Win32;

    /// <summary>
    /// Not partial and declares no members, so it holds no settings.
    /// </summary>
    public class ASymbol_Style
    {
    }
}
