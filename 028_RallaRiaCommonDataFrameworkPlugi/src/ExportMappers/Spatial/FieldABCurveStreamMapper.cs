/*
 * Builds the AB curve stream for one field from a setup model's guidance data: the factory creates
 * the stream, the curves whose tagged entity ID matches the field's ID are picked out and passed
 * to the curve mapper, and each mapped curve gets the field's ID.
 */
using System.Linq;
using System.Data;
using System.Runtime;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public class FieldABCurveStreamMapper : IFieldABCurveMapper
    {
        private readonly IRcdModelFactory _gs3ModelFactory;
        private readonly IABCurveMapper _abCurveMapper;

        /// <summary>
        /// Falls back to an ABCurveMapper built on the same factory.
        /// </summary>
        public FieldABCurveStreamMapper(IRcdModelFactory factory)
            : this(factory, new ABCurveMapper(factory))
        {

        }

        public FieldABCurveStreamMapper(IRcdModelFactory gs3ModelFactory, IABCurveMapper abCurveMapper)
        {
            _gs3ModelFactory = gs3ModelFactory;
            _abCurveMapper = abCurveMapper;
        }
        public IFieldABCurveStream Map(IField field, ObjectModel.Setup.ISetupModel cdfSetupModel)
        {
            var fieldABCurveStream = _gs3ModelFactory.CreateFieldABCurveStream(field);
            
            // Returns null, not an empty stream, when the setup has no guidance or no AB curve
            // list.
            if (cdfSetupModel.Guidance == null || cdfSetupModel.Guidance.AbCurves == null) { return null; }
            var setupABCurves = cdfSetupModel.Guidance.AbCurves.Where(a => a.TaggedEntity != null && a.TaggedEntity.Id == field.ID).ToList();
            // A field with no tagged curves also yields null, so callers must treat null as
            // nothing to export.
            if(!setupABCurves.Any()) {return null;}
            fieldABCurveStream.ABCurves = _abCurveMapper.Map(setupABCurves);
            // The curve mapper receives only the curves, not the field, so the field ID is set
            // here on each mapped curve.
            fieldABCurveStream.ABCurves.ToList().ForEach(x=> x.FieldID = field.ID);
            return fieldABCurveStream;
        }

    }

}
