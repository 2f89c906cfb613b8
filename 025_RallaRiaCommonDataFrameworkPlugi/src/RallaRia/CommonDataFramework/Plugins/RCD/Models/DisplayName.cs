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
        Command_Center,
        // The names 026 uses for the same displays, and the displays it adds.
        GS2 = GS2_2600,
        GS3 = GS3_2630,
        CommandCenter = Command_Center,
        Current_Command_Center = Command_Center,
        GS2_2600_Cooperator,
        GS3T,
        GS3HD
    }
}
