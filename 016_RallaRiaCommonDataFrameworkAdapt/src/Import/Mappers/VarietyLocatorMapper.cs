/*
 * Builds one VarietyLocator per ADAPT reference layer from its bounding box, its geometry, its
 * linked field and the crop varieties found in the catalog. Raster cells store product reference
 * ids as strings. Those ids select the catalog's crop variety products, which the crop variety
 * mapper then maps in one batch. Each resulting variety's position in that list becomes its
 * ShapeLookupId. Shape layers take their geometry from their shape lookups. Every other layer is
 * passed to the geometry mapper as a raster layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Context = RallaRia.CommonDataFramework.AdaptMapper.Context;
using ReferenceLayer = AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.ReferenceLayer;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class VarietyLocatorMapper :
		IVarietyLocatorMapper
	{
		private readonly IMbrMapper _mbrMapper;
		private readonly IGeometryMapper _geometryMapper;
		private readonly IFieldMapper _fieldMapper;
		private readonly ICropVarietyMapper _cropVarietyMapper;
		
		public VarietyLocatorMapper() : this(
			new MbrMapper(), 
			new GeometryMapper(), 
			new FieldMapper(), 
			new CropVarietyMapper())
		{
		}
		public VarietyLocatorMapper(IMbrMapper mbrMapper, IGeometryMapper geometryMapper, IFieldMapper fieldMapper, ICropVarietyMapper cropVarietyMapper)
		{
			_mbrMapper = mbrMapper;
			_geometryMapper = geometryMapper;
			_fieldMapper = fieldMapper;
			_cropVarietyMapper = cropVarietyMapper;
		}
		
		public List<VarietyLocator> Map(Catalog catalog, IEnumerable<ReferenceLayer> referenceLayers)
		{
			// A null layer sequence yields an empty list. Otherwise the result has one locator per
			// layer, in input order.
			if (referenceLayers == null) return new List<VarietyLocator>();
			return referenceLayers.Select(x => Map(catalog, x)).ToList();
		}
		
		private VarietyLocator Map(Catalog catalog, ReferenceLayer referenceLayer)
		{
			var varieties = GetVarieties(catalog, referenceLayer);
			
			return new VarietyLocator
			{
				Id = referenceLayer.Id.FindRallaRiaId(),
				Active = true,
				LastModified = referenceLayer.TimeScopes.GetLastModified(),
				Mbr = _mbrMapper.Map(referenceLayer.BoundingPolygon),
				Name = referenceLayer.Description,
				GeometryCollection = GetGeometryCollection(referenceLayer, catalog),
				TaggedEntity = GetTaggedEntity(catalog, referenceLayer.FieldIds),
				Varieties = varieties
			};
		}

		private List<VarietyInfo> GetVarieties(Catalog catalog, ReferenceLayer referenceLayer)
		{
			// A non-raster layer gives null here, and GetCropVarietyRefIds then returns no ids.
			// Only products referenced from raster cells are picked up.
			var rasterLayer = referenceLayer as RasterReferenceLayer;
			var cropVarietyProductRefIds = GetCropVarietyRefIds(rasterLayer);

			var cropVarietyProducts =
				catalog.Products.Where(x => x is CropVarietyProduct && cropVarietyProductRefIds.Contains(x.Id.ReferenceId))
					.ToList();

			var cropVariety = _cropVarietyMapper.Map(catalog, cropVarietyProducts, Context.Undefined);
			
			if (cropVariety == null) return new List<VarietyInfo>();

			var varieties = new List<VarietyInfo>();
			for (var i = 0; i < cropVariety.Count; i++)
			{
				 // ShapeLookupId is the variety's index, so it depends on the order in which the
				 // crop variety mapper returns varieties.
				 varieties.Add(new VarietyInfo{Variety = cropVariety[i], ShapeLookupId = i});
			}

			return varieties;
		}

		private static List<int> GetCropVarietyRefIds(RasterReferenceLayer rasterReferenceLayer)
		{
			var varietyIds = new List<int>();

			if (rasterReferenceLayer == null || rasterReferenceLayer.StringRasterValues == null)
			{
				return varietyIds;
			}

			foreach (var grid in rasterReferenceLayer.StringRasterValues)
			{
				for (var y = 0; y < rasterReferenceLayer.RowCount; y++)
				{
					for (var x = 0; x < rasterReferenceLayer.ColumnCount; x++)
					{
						// For example, cells "7", "", "7" and "3" add 7, 7 and 3, and the Distinct
						// below leaves 7 and 3 in first-seen order. A non-numeric cell makes
						// Convert.ToInt32 throw FormatException.
						if (!string.IsNullOrEmpty(grid.Values[x, y]))
						{
							varietyIds.Add(Convert.ToInt32(grid.Values[x, y]));
						}
					}
				}
			}

			return varietyIds.Distinct().ToList();
		}

		private UniqueEntity GetTaggedEntity(Catalog catalog, List<int> fieldIds)
		{
			if (fieldIds == null || !fieldIds.Any())
			{
				return null;
			}

			// According to the spec, only one field id should exist on a VarietyLocator (referenceLayer)
			var field = catalog.Fields.SingleOrDefault(x => x.Id.ReferenceId == fieldIds.First());
			
			// The field is looked up only by the first id. It is null when no catalog field
			// matches, and SingleOrDefault throws when several fields share that reference id.
			return _fieldMapper.Map(catalog, field);
		}

		private List<Geometry> GetGeometryCollection(ReferenceLayer referenceLayer, Catalog catalog)
		{
			var shapeLayer = referenceLayer as ShapeReferenceLayer;
			return shapeLayer == null
				? _geometryMapper.Map((RasterReferenceLayer)referenceLayer, catalog)
				: _geometryMapper.Map(shapeLayer.ShapeLookups);
		}
	}
}
