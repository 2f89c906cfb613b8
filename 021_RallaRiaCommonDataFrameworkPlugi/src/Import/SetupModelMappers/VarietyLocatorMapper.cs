/*
 * Converts card-model variety locators into setup-model ones. The spatial item mapper first builds
 * each locator as a spatial item. The unique entity mapper then sets its tagged entity from the
 * locator's Field, and its crop season is copied across directly. The list method removes null
 * inputs before mapping and null outputs after it, and it returns an empty list for a null list.
 * The three collaborators can be injected or are created as default instances.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class VarietyLocatorMapper : IVarietyLocatorMapper
    {
        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IFileObjectMapper _fileObjectMapper;

        public VarietyLocatorMapper() : this(new SpatialItemMapper(), new UniqueEntityMapper(), new FileObjectMapper())
        {
            
        }

        public VarietyLocatorMapper(ISpatialItemMapper spatialItemMapper, IUniqueEntityMapper uniqueEntityMapper, IFileObjectMapper fileObjectMapper)
        {
            _spatialItemMapper = spatialItemMapper;
            _uniqueEntityMapper = uniqueEntityMapper;
            _fileObjectMapper = fileObjectMapper;
        }

        public List<ObjectModel.Setup.VarietyLocator> Map(List<CardModel.SetupModel.VarietyLocator> gen4VarietyLocators)
        {
            // The second filter keeps any null results of the per-item map out of the returned
            // list.
            return gen4VarietyLocators?.Where(x => x != null).Select(Map).Where(y=>y!=null).ToList() ?? new List<ObjectModel.Setup.VarietyLocator>();
        }

        private ObjectModel.Setup.VarietyLocator Map(CardModel.SetupModel.VarietyLocator gen4VarietyLocator)
        {
            if (gen4VarietyLocator == null)
            {
                return null;
            }

            var varietyLocator = _spatialItemMapper.Map<VarietyLocator>(gen4VarietyLocator);
            varietyLocator.TaggedEntity = _uniqueEntityMapper.Map<UniqueEntity>(gen4VarietyLocator.Field);
            varietyLocator.CropSeason = gen4VarietyLocator.CropSeason;

            return varietyLocator;
        }
    }
}
