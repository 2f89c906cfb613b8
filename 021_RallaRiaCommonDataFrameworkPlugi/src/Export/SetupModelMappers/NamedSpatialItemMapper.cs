/*
 * Creates a card-model named item of a caller-chosen type T from either a setup spatial item or a
 * unique entity. The matching base mapper constructs T and fills the shared fields, and Name is
 * then copied from the source. Both overloads follow the same steps, and the compile-time type of
 * the argument decides which one runs. The new() constraint is passed on to the base mappers.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using NamedSpatialItem = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.NamedSpatialItem;
using SpatialItem = RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialItem;
using UniqueEntity = RallaRia.CommonDataFramework.ObjectModel.Setup.UniqueEntity;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class NamedSpatialItemMapper : INamedSpatialItemMapper
    {
        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public NamedSpatialItemMapper() : this(new SpatialItemMapper(), new UniqueEntityMapper()) { }
        public NamedSpatialItemMapper(ISpatialItemMapper spatialItemMapper, IUniqueEntityMapper uniqueEntityMapper)
        {
            _spatialItemMapper = spatialItemMapper;
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        /// <summary>
        /// Name is assigned after the base mapper has run, so the result carries the source's Name
        /// whatever the base mapper set.
        /// </summary>
        public T Map<T>(SpatialItem comSpatialItem) where T : NamedSpatialItem, new()
        {
            var item = _spatialItemMapper.Map<T>(comSpatialItem);
            // A null result from the base mapper is returned as it is, without reading Name from
            // the source.
            if (item == null)
                return null;

            item.Name = comSpatialItem.Name;

            return item;
        }

        /// <summary>
        /// This overload is chosen when the argument is typed as UniqueEntity, and it follows the
        /// same steps through the unique-entity mapper.
        /// </summary>
        public T Map<T>(UniqueEntity comUniqueEntity) where T : NamedSpatialItem, new()
        {
            var item = _uniqueEntityMapper.Map<T>(comUniqueEntity);
            if (item == null)
                return null;

            item.Name = comUniqueEntity.Name;

            return item;
        }
    }
}
