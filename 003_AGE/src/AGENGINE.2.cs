namespace AGE
{
    public static partial class AGENGINE
    {
    }
}
