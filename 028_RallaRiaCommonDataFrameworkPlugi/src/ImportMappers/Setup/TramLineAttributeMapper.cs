using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Class TramLineAttributeMapper.
    /// </summary>
    public class TramLineAttributeMapper : ITramLineAttributeMapper
    {
        /// <summary>
        /// Maps the specified tram line attribute.
        /// </summary>
        /// <param name="tramLineAttribute">The tram line attribute.</param>
        /// <returns>TramLineAttribute.</returns>
        public TramLineAttribute Map(ITramLineAttribute tramLineAttribute)
        {
            // A missing attribute maps to null, not to a default with zero offset and spacing.
            if (tramLineAttribute == null)
            {
                return null;
            }

            return new TramLineAttribute
            {
                Offset = tramLineAttribute.TramOffset,
                Spacing = tramLineAttribute.TramSpacing
            };
        }
    }
}
