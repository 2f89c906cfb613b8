/*
 * Builds setup-model Boundary objects from the OperationalBoundary entries of a card-model
 * SetupModel. For each entry, the spatial item mapper creates the Boundary, and the referenced
 * geometry file is loaded relative to setupPath into a GeoJsonBoundary. That one GeoJsonBoundary
 * feeds both the geometry collection and the boundary features. The MBR is derived from the
 * already mapped geometry collection, so that step must come after geometry mapping. Tagged entity
 * mapping gets both the source and the target setup models.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
	public class BoundaryMapper : IBoundaryMapper
	{
		/// <summary>
		/// Each collaborator is injected; the parameterless constructor wires the concrete default
		/// mappers.
		/// </summary>
		private readonly ISpatialItemMapper _spatialItemMapper;
		private readonly IFileObjectMapper _fileObjectMapper;
		private readonly IGeometryMapper _geometryMapper;
		private readonly IHeadlandOffsetsMapper _headlandOffsetsMapper;
		private readonly IBoundaryFeatureMapper _boundaryFeatureMapper;
		private readonly IMbrMapper _mbrMapper;
		private readonly ITaggedEntityMapper _taggedEntityMapper;
		private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
		private readonly IGpsDatumReferenceMapper _gpsDatumReferenceMapper;

		public BoundaryMapper()
			: this(new SpatialItemMapper(),
			       new FileObjectMapper(),
			       new GeometryMapper(),
			       new HeadlandOffsetsMapper(),
			       new BoundaryFeatureMapper(),
			       new MbrMapper(),
			       new TaggedEntityMapper(),
			       new DefinedValueRepresentationMapper(),
			       new GpsDatumReferenceMapper()
				)
		{ }

		public BoundaryMapper(
			ISpatialItemMapper spatialItemMapper,
			IFileObjectMapper fileObjectMapper,
			IGeometryMapper geometryMapper,
			IHeadlandOffsetsMapper headlandOffsetsMapper,
			IBoundaryFeatureMapper boundaryFeatureMapper,
			IMbrMapper mbrMapper,
			ITaggedEntityMapper taggedEntityMapper,
			IDefinedValueRepresentationMapper definedValueRepresentationMapper,
			IGpsDatumReferenceMapper gpsDatumReferenceMapper)
		{
			_spatialItemMapper = spatialItemMapper;
			_fileObjectMapper = fileObjectMapper;
			_geometryMapper = geometryMapper;
			_headlandOffsetsMapper = headlandOffsetsMapper;
			_boundaryFeatureMapper = boundaryFeatureMapper;
			_mbrMapper = mbrMapper;
			_taggedEntityMapper = taggedEntityMapper;
			_definedValueRepresentationMapper = definedValueRepresentationMapper;
			_gpsDatumReferenceMapper = gpsDatumReferenceMapper;
		}

		public List<Boundary> Map(
			CardModel.SetupModel.SetupModel gen4SetupModel,
			ObjectModel.Setup.SetupModel comSetupModel,
			string setupPath)
		{
			// A null model or a null OperationalBoundary gives an empty list. Null entries are not
			// filtered out: they map to null elements, so [b1, null] becomes [Boundary, null].
			return gen4SetupModel?.OperationalBoundary?.Select(x => Map(x, gen4SetupModel, comSetupModel, setupPath)).ToList() ?? new List<Boundary>();
		}

		private Boundary Map(
			CardModel.SetupModel.Boundary gen4Boundary,
			CardModel.SetupModel.SetupModel gen4SetupModel,
			ObjectModel.Setup.SetupModel comSetupModel,
			string setupPath)
		{
			if(gen4Boundary == null)
			{
				return null;
			}

			// The spatial item mapper creates the instance, and the lines below fill in or
			// overwrite its remaining properties.
			var boundary = _spatialItemMapper.Map<Boundary>(gen4Boundary);
			// The geometry file is read only once here and shared by the geometry step and the
			// feature step.
			var geoJsonBoundary = _fileObjectMapper.Map<CardModel.GeoJson.GeoJsonBoundary>(gen4Boundary.Geometry, setupPath);
			boundary.GeometryCollection = _geometryMapper.Map(geoJsonBoundary);
			boundary.HeadlandOffsets = _headlandOffsetsMapper.Map(gen4Boundary.HeadlandOffset);
			boundary.BoundaryFeature = _boundaryFeatureMapper.Map(geoJsonBoundary);
			// This reads boundary.GeometryCollection, so it depends on the assignment above having
			// already run.
			boundary.Mbr = _mbrMapper.Map(boundary.GeometryCollection);
			// The name is assigned from the card boundary whatever the spatial item mapper set
			// earlier.
			boundary.Name = gen4Boundary.Name;
			boundary.TaggedEntity = _taggedEntityMapper.Map(gen4SetupModel, comSetupModel, gen4Boundary.TaggedEntity);
			boundary.CropId = gen4Boundary.Crop;
			boundary.OperationType = _definedValueRepresentationMapper.Map(gen4Boundary._OperationType);
			boundary.DatumReference = _gpsDatumReferenceMapper.Map(gen4Boundary.DatumReference);

			return boundary;
		}
	}
}
