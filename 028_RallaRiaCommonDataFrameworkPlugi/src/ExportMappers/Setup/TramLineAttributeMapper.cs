/*
 * Converts a common-model tram line attribute into an RCD one through the model factory.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class TramLineAttributeMapper : ITramLineAttributeMapper
    {
        private readonly IRcdModelFactory _factory;
        
        public TramLineAttributeMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Only the offset and the spacing are passed on to the factory.
        /// </summary>
        public ITramLineAttribute Map(ObjectModel.Setup.TramLineAttribute tramLineAttribute)
        {
            return _factory.CreateTramLineAttribute(tramLineAttribute.Offset, tramLineAttribute.Spacing);
        }
    }
}
