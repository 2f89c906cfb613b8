namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// DisplayName defines the type of product.
    /// </summary>
    public enum DisplayName
    {
        /// <summary>
        /// Implicit zero-based values: GSD4 is 0 and Command_Center is 5.
        /// </summary>
        GSD4, 
        GS2_1800,
        GS2_2600,
        GS3_2630,
        GS3_2630_Cooperator,
        Command_Center
    }
}
