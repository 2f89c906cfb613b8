// Ignore Spelling: necessario

namespace AGE
{
    using Acmgd.GraphicsInterface;
    using Autodesk.Gis.Map.ObjectData;
    using NetTopologySuite.Geometries.Utilities;
    using OSGeo.MapGuide;
    using static AGE.AGENGINE;

    /// <summary>
    /// Not partial and declares no members, so it carries no state.
    /// </summary>
    public class Abstract_Layers_Class
    {
    }
}
