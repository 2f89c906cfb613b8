/*
 * Maps a protobuf Variety to a UniqueEntity subtype by passing its crop input's entity to
 * UniqueEntityMapper. A null variety or crop_input reaches that mapper as null, so the result is
 * default(T).
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class VarietyMapper
    {
        private readonly UniqueEntityMapper _uniqueEntityMapper;

        public VarietyMapper()
        {
            _uniqueEntityMapper = new UniqueEntityMapper();
        }

        public T Map<T>(Variety variety) where T : UniqueEntity, new()
        {
            return _uniqueEntityMapper.Map<T>(variety?.crop_input?.entity);
        }
    }
}
