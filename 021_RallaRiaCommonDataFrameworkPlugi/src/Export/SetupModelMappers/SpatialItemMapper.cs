/*
 * Converts a common-model spatial item into any protobuf spatial item subtype. The unique entity
 * mapper creates the target instance and fills the shared identity fields. This mapper then adds
 * the signal type through the defined-value representation mapper.
 */
using CommonDataFrameworkMapperPluginInterface.Interfaces;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using ComSpatialItem = RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialItem;
using ProtobufSpatialItem = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.SpatialItem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class SpatialItemMapper : ISpatialItemMapper
    {
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public SpatialItemMapper() : this(new DefinedValueRepresentationMapper(), new UniqueEntityMapper())
        {
        }

        public SpatialItemMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper, IUniqueEntityMapper uniqueEntityMapper)
        {
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        /// <summary>
        /// The caller chooses T, so the same code serves every protobuf SpatialItem subtype that
        /// has a parameterless constructor.
        /// </summary>
        public T Map<T>(ComSpatialItem comSpatialItem) where T : ProtobufSpatialItem, new()
        {
            T protobufSpatialItem = _uniqueEntityMapper.Map<T>(comSpatialItem);
            // When the entity mapper returns null, default(T) is null because T is a class, and
            // the source's signal type is never read.
            if (protobufSpatialItem == null)
            {
                return default(T);
            }

            protobufSpatialItem._SignalType = _definedValueRepresentationMapper.Map(comSpatialItem.SignalType);

            return protobufSpatialItem;
        }
    }
}
