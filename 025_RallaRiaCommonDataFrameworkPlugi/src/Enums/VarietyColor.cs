namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Variety Color
    /// </summary>
    public enum VarietyColor : byte
    {
        /// <summary>
        /// Variety 1
        /// </summary>
        Variety1= 190,
        /// <summary>
        /// Variety 2
        /// </summary>
        Variety2= 130,
        /// <summary>
        /// Variety 3
        /// </summary>
        Variety3= 11,
        /// <summary>
        /// Variety 4
        /// </summary>
        Variety4= 216,
        /// <summary>
        /// Variety 5
        /// </summary>
        Variety5= 135,
        /// <summary>
        /// Variety 6
        /// </summary>
        Variety6= 137,
        /// <summary>
        /// Row Not Planting
        /// </summary>
        RowNotPlanting= 255,
        NotPlanting = RowNotPlanting
    }
}
