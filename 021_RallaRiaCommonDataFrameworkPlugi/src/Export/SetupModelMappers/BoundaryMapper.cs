/*
 * Converts setup-model boundaries into card-model Boundary records and hands each one's geometry
 * to a file object keyed by boundary Id. The public Map walks the list and the private Map fills
 * one record. The private Map starts from the spatial-item mapper's result, then adds headland
 * offsets, crop, operation type, name and tagged entity, geometry, datum reference and schema
 * version markers. Each part is delegated to one of six injected sub-mappers.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class BoundaryMapper : IBoundaryMapper
    {
        private readonly IHeadlandOffsetMapper _headlandOffsetMapper;
        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly IBoundaryGeometryMapper _boundaryGeometryMapper;
        private readonly IFileObjectMapper _fileObjectMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IGpsDatumReferenceMapper _gpsDatumReferenceMapper;

        /// <summary>
        /// Wires in the default implementation of every sub-mapper; the other constructor lets
        /// callers supply their own, and neither checks its arguments for null.
        /// </summary>
        public BoundaryMapper() :
            this(new HeadlandOffsetMapper(), new SpatialItemMapper(), new BoundaryGeometryMapper(), new FileObjectMapper(), new DefinedValueRepresentationMapper(), new GpsDatumReferenceMapper())
        {
        }

        public BoundaryMapper(IHeadlandOffsetMapper headlandOffsetMapper, ISpatialItemMapper spatialItemMapper, IBoundaryGeometryMapper boundaryGeometryMapper, IFileObjectMapper fileObjectMapper, IDefinedValueRepresentationMapper definedValueRepresentationMapper, IGpsDatumReferenceMapper gpsDatumReferenceMapper)
        {
            _headlandOffsetMapper = headlandOffsetMapper;
            _spatialItemMapper = spatialItemMapper;
            _boundaryGeometryMapper = boundaryGeometryMapper;
            _fileObjectMapper = fileObjectMapper;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _gpsDatumReferenceMapper = gpsDatumReferenceMapper;
        }

        public List<Boundary> Map(List<ObjectModel.Setup.Boundary> boundaries, string cardPath)
        {
            // A null input list gives an empty list rather than null, and any boundary whose
            // mapping returns null is left out, so the result can be shorter than the input.
            return boundaries != null ? boundaries.Select(x => Map(x, cardPath)).Where(x => x != null).ToList() : new List<Boundary>();
        }

        private Boundary Map(ObjectModel.Setup.Boundary comBoundary, string cardPath)
        {
            var boundary = _spatialItemMapper.Map<Boundary>(comBoundary);
            // A null from the spatial-item mapper means this boundary is skipped, and the caller
            // filters it out.
            if (boundary == null)
            {
                return null;
            }

            boundary.HeadlandOffset = _headlandOffsetMapper.Map(comBoundary.HeadlandOffsets);
            // CropSpecified tells a real value apart from the zero default: CropId null gives Crop
            // 0 and CropSpecified false, while CropId 5 gives Crop 5 and CropSpecified true.
            boundary.Crop = comBoundary.CropId.GetValueOrDefault();
            boundary.CropSpecified = comBoundary.CropId.HasValue;
            boundary._OperationType = _definedValueRepresentationMapper.Map(comBoundary._OperationType);
            boundary.Name = comBoundary.Name;
            // TaggedEntity becomes null both when there is no tagged entity and when its Name is
            // exactly "---"; otherwise it is the entity's StringGuid.
            boundary.TaggedEntity = comBoundary.TaggedEntity?.Name == "---" ? null : comBoundary.TaggedEntity?.StringGuid;

            var geoJsonBoundary = _boundaryGeometryMapper.Map(comBoundary);
            // Id 7 gives "Boundary7.gjson", so boundaries that share an Id also share a geometry
            // file name.
            var geometryFileName = "Boundary" + comBoundary.Id + ".gjson";
            boundary.Geometry = _fileObjectMapper.Map(geoJsonBoundary, cardPath, geometryFileName);
            // The delimiter and end markers come from the shared SchemaManager instance, so every
            // boundary mapped in the same run carries the same values.
            boundary.VersionDelimiter = SchemaManager.Instance.VersionDelimiter;
            boundary.DatumReference = _gpsDatumReferenceMapper.Map(comBoundary.DatumReference);
            boundary.VersionsEnd = SchemaManager.Instance.VersionEnd;
            return boundary;
        }
    }
}
