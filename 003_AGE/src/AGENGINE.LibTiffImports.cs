namespace AGE
{
    using BitMiracle.LibTiff.Classic;
    using static AGE.AGENGINE;

    public static partial class AGENGINE
    {
    }
}
