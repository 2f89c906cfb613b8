/*
 * Maps a variety locator layer to a setup-model VarietyLocator. The layer's spatial data is
 * imported first, and the result gets the layer's entity fields, its bounding rectangle, its
 * variety list and a single raster geometry. The raster geometry is built through
 * RasterGridMapper, with GetKey supplying each cell. GetKey turns the cell's integer value into a
 * product Guid using the same alias map that VarietyInfoMapper uses for ShapeLookupId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.VarietyLocator
{
    public class VarietyLocatorMapper : IVarietyLocatorMapper
    {
        private readonly IMbrMapper _mbrMapper;
        private readonly IVarietyInfoMapper _varietyInfoMapper;
        private readonly IRasterGridMapper _rasterGridMapper;

        private readonly EntityMapper _entityMapper;

        public VarietyLocatorMapper() : this(new MbrMapper(), new VarietyInfoMapper(), new RasterGridMapper())
        {
        }

        public VarietyLocatorMapper(IMbrMapper mbrMapper,
                                    IVarietyInfoMapper varietyInfoMapper,
                                    IRasterGridMapper rasterGridMapper)
        {
            _entityMapper = new EntityMapper();

            _mbrMapper = mbrMapper;
            _varietyInfoMapper = varietyInfoMapper;
            _rasterGridMapper = rasterGridMapper;
        }

        public RallaRia.CommonDataFramework.ObjectModel.Setup.VarietyLocator Map(IVarietyLocatorLayer varietyLocatorLayer, Field cdfField, ISetupModel setupModel)
        {
            if (varietyLocatorLayer == null)
            {
                return null;
            }

            // Must run before SpatialLayer is checked and before the data and raster layers are
            // read.
            varietyLocatorLayer.ImportSpatialLayer();

            // ignore zones that we don't have a spatial data
            if (varietyLocatorLayer.SpatialLayer == null)
            {
                return null;
            }

            var cdfVarietyLocator = _entityMapper.Map<RallaRia.CommonDataFramework.ObjectModel.Setup.VarietyLocator>(varietyLocatorLayer);
            // Mapped before the geometry because GetGeometryCollection uses this MBR as the grid
            // origin.
            cdfVarietyLocator.Mbr = _mbrMapper.Map(varietyLocatorLayer.MBR);
            cdfVarietyLocator.Varieties = _varietyInfoMapper.Map(varietyLocatorLayer.Data, setupModel);

            cdfVarietyLocator.GeometryCollection = GetGeometryCollection(varietyLocatorLayer, cdfVarietyLocator.Mbr);
            cdfVarietyLocator.SignalType = varietyLocatorLayer.SignalType;
            cdfVarietyLocator.TaggedEntity = cdfField;

            return cdfVarietyLocator;
        }

        private List<Geometry> GetGeometryCollection(IVarietyLocatorLayer varietyLocatorLayer, MBR mbr)
        {
            // The lambda ignores its position and reads varietyLocatorLayer.Data each time
            // RasterGridMapper calls it, right after it has moved the raster layer's current cell.
            var rasterGrid = _rasterGridMapper.Map(varietyLocatorLayer.RasterLayer, mbr, () => GetKey(varietyLocatorLayer.Data));
            if (rasterGrid == null)
            {
                // A null raster layer gives a null GeometryCollection, not an empty list.
                return null;
            }

            return new List<Geometry>
            {
                rasterGrid.ToGeometry(),
            };
        }

        /// <summary>
        /// An invalid spatial value yields a null cell. A valid one is cast to
        /// RasterSpatialValueInt32 and matched against the alias bytes: value 3 with the map {G1:3}
        /// gives ProductId G1, while value 7 with no match gives the default key Guid.Empty, which
        /// becomes a null ProductId.
        /// </summary>
        public RasterGridCell GetKey(IVarietyData varietyData)
        {
            if (!varietyData.SpatialValue.IsValid())
            {
                return null;
            }

            var color = ((RasterSpatialValueInt32)varietyData.SpatialValue).Value;
            // SingleOrDefault throws when two aliases share the same byte value.
            var varietyId = varietyData.ProductAliasMap.SingleOrDefault(kv => kv.Value == color).Key;
            return new RasterGridCell { ProductId = varietyId == Guid.Empty ? (Guid?)null : varietyId };
        }
    }
}
