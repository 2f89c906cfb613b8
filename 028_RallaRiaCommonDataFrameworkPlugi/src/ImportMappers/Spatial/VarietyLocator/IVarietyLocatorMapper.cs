using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.VarietyLocator
{
    /// <summary>
    /// Provides methods to map <see cref="IVarietyLocatorLayer"/> to <see cref="ObjectModel.Setup.VarietyLocator"/>.
    /// </summary>
    public interface IVarietyLocatorMapper
    {
        /// <summary>
        /// Maps <see cref="IVarietyLocatorLayer"/> to <see cref="ObjectModel.Setup.VarietyLocator"/>.
        /// </summary>
        ObjectModel.Setup.VarietyLocator Map(IVarietyLocatorLayer varietyLocatorLayer, ObjectModel.Setup.Field cdfField, ISetupModel setupModel);
    }
}
