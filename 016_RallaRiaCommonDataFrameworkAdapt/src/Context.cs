namespace RallaRia.CommonDataFramework.AdaptMapper
{
    /// <summary>
    /// Context Enum represents documentation or setup mapper context 
    /// </summary>
    public enum Context
    {
        /// <summary>
        /// Default value, meaning neither setup nor documentation has been chosen.
        /// </summary>
        Undefined,
        Setup,
        Documentation
    }
}
