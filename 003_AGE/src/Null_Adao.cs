namespace AGE
{
    using BitMiracle.LibTiff.Classic;
    using NetTopologySuite.Geometries;
    using OSGeo.OGR;
    using OSGeo.OSR;
    using System.Windows;
    using System.Windows.Controls;
    using static AGE.AGENGINE;

    /// <summary>
    /// With no access modifier it is internal, and it declares no members.
    /// </summary>
    class Null_Adao
    {
    }
}
