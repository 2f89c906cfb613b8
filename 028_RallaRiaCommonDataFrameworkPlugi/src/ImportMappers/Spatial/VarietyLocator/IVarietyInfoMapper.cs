using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.VarietyLocator
{
    /// <summary>
    /// Provides method to map <see cref="IVarietyData"/> to <see cref="VarietyInfo"/>.
    /// </summary>
    public interface IVarietyInfoMapper
    {
        /// <summary>
        /// Maps one variety data record to a list of VarietyInfo. The setup model is passed in so
        /// the mapping can link its results to it.
        /// </summary>
        List<VarietyInfo> Map(IVarietyData varietyData, ISetupModel setupModel);
    }
}
