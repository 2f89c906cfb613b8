/*
 * Maps a card-model spatial item onto a setup-model spatial item of a caller-chosen subtype T. One
 * overload builds the entity through the unique-entity mapper and then adds its signal type
 * through the defined-value-representation mapper. The other builds it from a unique named entity
 * and adds nothing further.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class SpatialItemMapper : ISpatialItemMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;
        /// <summary>
        /// The parameterless constructor wires in new default mappers, while the other constructor
        /// lets callers supply their own.
        /// </summary>
        public SpatialItemMapper() : this(new DefinedValueRepresentationMapper(), new UniqueEntityMapper(), new UniqueNamedEntityMapper())
        {
        }

        public SpatialItemMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper,
            IUniqueEntityMapper uniqueEntityMapper,
            IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _uniqueEntityMapper = uniqueEntityMapper;
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }
        
        public T Map<T>(SpatialItem gen4SpatialItem) where T : ObjectModel.Setup.SpatialItem, new()
        {
            var spatialItem = _uniqueEntityMapper.Map<T>(gen4SpatialItem);

            if (gen4SpatialItem == null)
            {
                return null;
            }

            // The signal type is converted only after the null check, so the underscored source
            // member is read only from a non-null input.
            spatialItem.SignalType = _definedValueRepresentationMapper.Map(gen4SpatialItem._SignalType);

            return spatialItem;
        }

        public T Map<T>(UniqueNamedEntity gen4UniqueNamedEntity) where T : ObjectModel.Setup.SpatialItem, new()
        {
            var spatialItem = _uniqueNamedEntityMapper.Map<T>(gen4UniqueNamedEntity);

            if (spatialItem == null)
            {
                return null;
            }
            return spatialItem;
        }
    }
}
