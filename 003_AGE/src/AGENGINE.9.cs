namespace AGE
{
    using static AGE.AGENGINE;

    public static partial class AGENGINE
    {
    }
}
