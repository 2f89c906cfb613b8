// Ignore Spelling: Metodo detectado cronotipo necessario funcao populada Propriedades ArcView Mapservice SICAR CRS

namespace AGE
{
    using DotSpatial.Projections;
    using Microsoft.Win32;
    using OSGeo.OGR;
    using static AGE.AGENGINE;

    public static partial class AGENGINE
    {
    }
}
