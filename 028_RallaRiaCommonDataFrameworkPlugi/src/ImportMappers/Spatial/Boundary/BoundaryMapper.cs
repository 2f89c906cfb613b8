/*
 * Converts one imported boundary into an object-model Boundary and appends it to the setup model's
 * operational boundaries. A generic entity mapper builds the base object, then the injected MBR
 * mapper fills the bounding rectangle and the shape-layer mapper, given both boundaries and the
 * setup model, handles geometry.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    public class BoundaryMapper : IBoundaryMapper
    {
        private readonly IMbrMapper _mbrMapper;
        private readonly IBoundaryShapeLayerMapper _boundaryShapeLayerMapper;
        private readonly EntityMapper _entityMapper;

        public BoundaryMapper():this(new MbrMapper(), new BoundaryShapeLayerMapper())
        {
        }

        /// <summary>
        /// Lets callers substitute the MBR and shape-layer mappers; the entity mapper is always
        /// created here.
        /// </summary>
        public BoundaryMapper(IMbrMapper mbrMapper, IBoundaryShapeLayerMapper boundaryShapeLayerMapper)
        {
            _mbrMapper = mbrMapper;
            _boundaryShapeLayerMapper = boundaryShapeLayerMapper;

            _entityMapper = new EntityMapper();
        }

        public void Map(IBoundary eicBoundary, ISetupModel setupModel)
        {
            // A null boundary leaves the setup model untouched, including an absent list.
            if (eicBoundary == null)
            {
                return;
            }
            // setupModel must be non-null; the list is created lazily so the final Add works on a
            // fresh model.
            if (setupModel.OperationalBoundaries == null)
            {
                setupModel.OperationalBoundaries = new List<RallaRia.CommonDataFramework.ObjectModel.Setup.Boundary>();
            }

            var omBoundary = _entityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.Boundary>(eicBoundary);
            
            omBoundary.Mbr = _mbrMapper.Map(eicBoundary.MBR);
            omBoundary.SignalType = eicBoundary.SignalType;
            omBoundary.TaggedEntity = setupModel.FindField(eicBoundary.FieldID);

            // Without a shape layer the boundary is still added, just without shape data.
            if (eicBoundary.ShapeLayer != null)
            {
                _boundaryShapeLayerMapper.Map(eicBoundary, omBoundary, setupModel);
            }

            // Each call appends, so mapping the same boundary twice yields two entries.
            setupModel.OperationalBoundaries.Add(omBoundary);
        }
    }
}
