/*
 * Declares tram line offset and spacing as settable integers.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface ITramLineAttribute
    {
        #region Properties

        int TramOffset { get; set; }

        int TramSpacing { get; set; }
        #endregion
    }
}
