namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    /// <summary>
    /// Specifies the range of machine rows.
    /// </summary>
    public interface IOperationRowRange
    {
        /// <summary>
        /// The starting index of the machine's rows.
        /// </summary>
        int RowStartIndex { get; set; }
        /// <summary>
        /// The ending index of the machine's rows.
        /// </summary>
        int RowEndIndex { get; set; }
    }
}
