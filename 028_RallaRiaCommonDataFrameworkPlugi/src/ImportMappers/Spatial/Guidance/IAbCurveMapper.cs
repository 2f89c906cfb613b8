using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance
{
    /// <summary>
    /// Provides method to map from EIC models to CDF models for 'ABCurve' domain.
    /// </summary>
    public interface IAbCurveMapper
    {
        /// <summary>
        /// Gets mapped guidance groups from EIC models to CDF models
        /// </summary>
        /// <param name="eicAbCurves">List of EIC AbCurves</param>
        void Map(IList<IABCurve> eicAbCurves, ISetupModel cdfSetupModel);
    }
}
