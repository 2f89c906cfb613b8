namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
	/// <summary>
	/// Maps one color to a distinct, non-ranged value shown as text.
	/// </summary>
	public interface IBackgroundImageStringLegend
    {
        /// <summary>
        /// RcdColorHTML representing legend color
        /// </summary>
        RcdColor LegendColor { get; set; }

        /// <summary>
        /// Custom text that is representative of a unique spatial layer value (numeric or string)
        /// </summary>
        string LegendText { get; set; }
    }
}
