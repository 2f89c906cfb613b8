// Ignore Spelling: necessario

namespace AGE
{
    using OSGeo.OGR;
    using OSGeo.OSR;
    using static AGE.AGENGINE;

    public static partial class AGENGINE
    {
    }
}
