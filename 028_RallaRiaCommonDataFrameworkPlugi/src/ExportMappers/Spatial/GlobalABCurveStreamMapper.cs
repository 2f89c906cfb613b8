/*
 * Builds a factory-created global AB curve stream from a list of ABCurve objects. It returns null
 * when the input fails the emptiness check, and otherwise hands the curve conversion to a curve
 * mapper, which is either injected or a default one.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public class GlobalABCurveStreamMapper : IGlobalABCurveStreamMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IABCurveMapper _abCurveMapper;

        /// <summary>
        /// The default curve mapper is built with this same factory, so the stream and its curves
        /// come from one factory.
        /// </summary>
        public GlobalABCurveStreamMapper(IRcdModelFactory factory) : this(factory, new ABCurveMapper(factory)) { }

        public GlobalABCurveStreamMapper(IRcdModelFactory factory, IABCurveMapper abCurveMapper)
        {
            _factory = factory;
            _abCurveMapper = abCurveMapper;
        }

        public IGlobalABCurveStream Map(IList<ABCurve> abCurves)
        {
            // Callers get null instead of an empty stream here and must handle it.
            if (abCurves.IsNullOrEmpty())
            {
                return null;
            }

            var globalABCurveStream = _factory.CreateGlobalABCurveStream();
            // The stream's curves come entirely from the curve mapper's result.
            globalABCurveStream.ABCurves = _abCurveMapper.Map(abCurves);
            return globalABCurveStream;
        }
    }
}
