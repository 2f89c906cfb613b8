// Ignore Spelling: atributos necessario

namespace AGE
{
    using OSGeo.MapGuide.JsonParser;
    using OSGeo.OGR;
    using OSGeo.OSR;
    using static AGE.AGENGINE;

    public static partial class AGENGINE
    {
    }
}
