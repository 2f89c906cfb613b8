/*
 * Builds common-model flag instances from the Flag list of a Gen4 setup model. Each flag starts
 * from the spatial-item mapper. It then gets its geometry loaded from a GeoJSON file through the
 * file-object and geometry mappers, and its category looked up by GUID in the setup model's
 * FlagCategory list. Finally, its tagged entity is resolved by the tagged-entity mapper against
 * both setup models. The setup path is passed down so file references resolve relative to the
 * setup folder.
 */
using System;
using System.Linq;
using ComModel = RallaRia.CommonDataFramework.ObjectModel.Setup;
using Gen4Model = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Gen4GeoJsonModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class FlagInstanceMapper : IFlagInstanceMapper
    {
        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly ITaggedEntityMapper _taggedEntityMapper;
        private readonly IFileObjectMapper _fileObjectMapper;
        private readonly IGeometryMapper _geometryMapper;

        public FlagInstanceMapper() : this(new SpatialItemMapper(), new UniqueEntityMapper(), new TaggedEntityMapper(),
            new FileObjectMapper(), new GeometryMapper()) { }

        public FlagInstanceMapper(ISpatialItemMapper spatialItemMapper, IUniqueEntityMapper uniqueEntityMapper,
            ITaggedEntityMapper taggedEntityMapper, IFileObjectMapper fileObjectMapper, IGeometryMapper geometryMapper)
        {
            _spatialItemMapper = spatialItemMapper;
            _uniqueEntityMapper = uniqueEntityMapper;
            _taggedEntityMapper = taggedEntityMapper;
            _fileObjectMapper = fileObjectMapper;
            _geometryMapper = geometryMapper;
        }

        public System.Collections.Generic.List<ComModel.FlagInstance> Map(Gen4Model.SetupModel gen4SetupModel,
            ComModel.SetupModel comSetupModel, string setupPath)
        {
            // A null Flag list gives an empty list. Null entries are dropped before mapping, but a
            // flag that the spatial-item mapper turns into null still appears as a null element.
            return gen4SetupModel.Flag?.Where(x => x != null)
                       .Select(s => Map(gen4SetupModel, comSetupModel, s, setupPath)).ToList() ??
                   new System.Collections.Generic.List<ComModel.FlagInstance>();
        }

        private ComModel.FlagInstance Map(Gen4Model.SetupModel gen4SetupModel, ComModel.SetupModel comSetupModel,
            Gen4Model.FlagInstance gen4FlagInstance, string setupPath)
        {
            var flagInstance = _spatialItemMapper.Map<ComModel.FlagInstance>(gen4FlagInstance);
            // When the spatial-item mapper returns null, nothing else is mapped for that flag.
            if (flagInstance == null)
                return null;

            flagInstance.GeometryCollection = GeoJsonFlag(gen4FlagInstance.Geometry, setupPath);

            // Without a category list, FlagCategory keeps whatever the spatial-item mapper set.
            // With a list but no GUID match, it becomes null. A match is converted with the
            // unique-entity mapper.
            if (gen4SetupModel.FlagCategory != null)
            {
                var flagCategory = gen4SetupModel.FlagCategory.FirstOrDefault(x => x.StringGuid == gen4FlagInstance.FlagCategory);
                flagInstance.FlagCategory = flagCategory == null ? null : _uniqueEntityMapper.Map<ComModel.FlagCategory>(flagCategory);
            }

            flagInstance.TaggedEntity = _taggedEntityMapper.Map(gen4SetupModel, comSetupModel, gen4FlagInstance.TaggedEntity);
            return flagInstance;
        }

        private System.Collections.Generic.List<ComModel.Geometry> GeoJsonFlag(Gen4Model.FileObject fileObject, string setupPath)
        {
            try
            {
                // The GeoJSON is first read as holding a single FlagShape. Any exception,
                // including one from the geometry mapper, triggers a second read as a list of
                // shapes. An exception from that second attempt propagates to the caller.
                var shape = _fileObjectMapper.Map<Gen4GeoJsonModel.GeoJsonFlag<Gen4GeoJsonModel.FlagShape>>(fileObject, setupPath);
                return _geometryMapper.Map(shape);
            }
            catch (Exception )
            {
                var shape = _fileObjectMapper.Map<Gen4GeoJsonModel.GeoJsonFlag<System.Collections.Generic.List<Gen4GeoJsonModel.FlagShape>>>(fileObject, setupPath);
                return _geometryMapper.Map(shape);
            }
        }
    }
}
