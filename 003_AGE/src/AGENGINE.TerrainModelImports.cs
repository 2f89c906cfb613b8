namespace AGE
{
    using AgeTorvazoModeloDigitalTerreno;
    using System.Windows.Controls;
    using static AGE.AGENGINE;

    public static partial class AGENGINE
    {
    }
}
