/*
 * Converts a CDF boundary into an RCD exterior boundary that belongs to the given field, handing
 * the MBR, entity data, shape layer, headland groups and interior attributes to sub-mappers. Map
 * runs these steps in a fixed order against one new boundary object, and each step fills in more
 * of that object. A null input returns null. Any exception raised after that point, including
 * validation failures, is rethrown as an EntityMappingException that carries the source boundary's
 * id and name.
 */
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using System;
using System.Globalization;
using CdfBoundary = RallaRia.CommonDataFramework.ObjectModel.Setup.Boundary;
using CdfEntityType = RallaRia.CommonDataFramework.ObjectModel.Setup.EntityType;
using GeometryType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.GeometryType;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary
{
    /// <summary>
    /// Boundary mapper class.
    /// </summary>
    public class BoundaryMapper : IBoundaryMapper
    {
        /// <summary>
        /// The single-argument constructor builds all sub-mappers around the same factory; the
        /// other constructor lets the caller supply each one.
        /// </summary>
        private readonly IRcdModelFactory _factory;
        private readonly IMbrMapper _mbrMapper;
        private readonly IBoundaryShapeLayerMapper _boundaryShapeLayerMapper;
        private readonly IBoundaryAttributeMapper _boundaryAttributeMapper;
        private readonly IHeadlandGroupMapper _headlandGroupMapper;
        private readonly IEntityMapper _entityMapper;
 
        /// <summary>
        /// Initializes a new instance of the <see cref="BoundaryMapper" /> class.
        /// </summary>
        /// <param name="factory">The factory.</param>
        public BoundaryMapper(IRcdModelFactory factory)
            : this(factory, new MbrMapper(factory), new BoundaryShapeLayerMapper(), new HeadlandGroupMapper(factory), new BoundaryAttributeMapper(factory), new EntityMapper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundaryMapper"/> class.
        /// </summary>
        /// <param name="factory">The factory.</param>
        /// <param name="mbrMapper">The MBR mapper.</param>
        /// <param name="boundaryShapeLayerMapper">The BoundaryShape layer mapper.</param>
        /// <param name="headlandGroupMapper">The headland group mapper.</param>
        /// <param name="boundaryAttributeMapper">The boundary attribute mapper.</param>
        /// <param name="entityMapper">The entity mapper.</param>
        public BoundaryMapper(IRcdModelFactory factory, IMbrMapper mbrMapper, IBoundaryShapeLayerMapper boundaryShapeLayerMapper, IHeadlandGroupMapper headlandGroupMapper, IBoundaryAttributeMapper boundaryAttributeMapper, IEntityMapper entityMapper)
        {
            // No argument is null-checked here. A null dependency only shows up when Map reaches
            // it, and the catch block then wraps it as an EntityMappingException.
            _factory = factory; 
            _mbrMapper = mbrMapper;
            _boundaryAttributeMapper = boundaryAttributeMapper;
            _entityMapper = entityMapper;
            _headlandGroupMapper = headlandGroupMapper;
            _boundaryShapeLayerMapper = boundaryShapeLayerMapper;
        }

        /// <summary>
        /// Maps the specified boundary.
        /// </summary>
        /// <param name="cdfBoundary">The CDF boundary.</param>
        /// <param name="fieldGuid">The parent field GUID.</param>
        /// <returns>Returns <see cref="IBoundary"/>.</returns>
        /// <exception cref="EntityMappingException">Throws exception.</exception>
        public IBoundary Map(CdfBoundary cdfBoundary, Guid fieldGuid)
        {
            try
            {
                //if Boundary is null, then don't map
                if (cdfBoundary == null)
                {
                    return null;
                }

                // The ValidationException is caught by the catch block below, so callers see an
                // EntityMappingException rather than the ValidationException itself.
                if (cdfBoundary.GeometryCollection == null)
                {
                    throw new RallaRia.CommonDataFramework.Plugins.RCD.Models.ValidationException();
                }

                // The MBR is mapped first because the factory needs it to create the boundary.
                IMBR mbr = _mbrMapper.Map(cdfBoundary.Mbr);

                // The result is always created as an Exterior boundary, whatever the source's
                // type, and the factory receives the CDF boundary's id.
                IBoundary boundary = _factory.CreateBoundary(cdfBoundary.Id, RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.BoundaryType.Exterior, fieldGuid, mbr);

                _entityMapper.Map(cdfBoundary, boundary);

                // SignalType is only overwritten when the source has one; otherwise the value set
                // by the factory or the entity mapper stays.
                if (cdfBoundary.SignalType != null)
                {
                    boundary.SignalType = cdfBoundary.SignalType;
                }

                // The file name is "Boundary" followed by the new boundary's ID formatted with the
                // "D" specifier.
                boundary.FileName = string.Format(CultureInfo.CurrentCulture, "Boundary{0}", boundary.ID.ToString("D"));
                // The shape layer mapper also assigns boundary.SpatialColumns and adds land
                // bridges to the source boundary, so it must run before the spatial layer is
                // exported.
                boundary.ShapeLayer = _boundaryShapeLayerMapper.Map(cdfBoundary, boundary);
                _headlandGroupMapper.Map(cdfBoundary, boundary);
                boundary.GeometryType = GeometryType.Polygon;
                // Export comes only after the shape layer, headland groups and geometry type have
                // been assigned.
                boundary.ExportSpatialLayer();

                if (cdfBoundary.BoundaryFeature != null)
                {
                    boundary.InteriorBoundaryAttributes = _boundaryAttributeMapper.Map(cdfBoundary.BoundaryFeature);
                }

                return boundary;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, and its message is copied
                // into the new one.
                throw new EntityMappingException(cdfBoundary.Id.ToString(), cdfBoundary.Name, CdfEntityType.Boundary, ex.Message, ex);
            }
        }
    }
}
