namespace com.welvelia.galvotix.data
{
    /// <summary>
    /// Marks the assembly that holds the data.Crop resource (crop names by token) for Crop.Translate.
    /// </summary>
    internal static class Literals
    {
    }
}
