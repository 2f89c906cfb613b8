/*
 * Builds object-model equipment of the requested type. It hands the shared unique-named entity
 * fields to the unique named entity mapper, then copies the serial number.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class EquipmentMapper : IEquipmentMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public EquipmentMapper() : this(new UniqueNamedEntityMapper())
        {
        }

        public EquipmentMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public T Map<T>(CardModel.SetupModel.Equipment gen4Equipment) where T : CommonDataFramework.ObjectModel.Setup.Equipment, new()
        {
            // The unique named entity mapper alone supplies the base fields; SerialNumber is the
            // only value this mapper adds, and it is set on that result afterwards.
            var equipment = _uniqueNamedEntityMapper.Map<T>(gen4Equipment);
            equipment.SerialNumber = gen4Equipment.SerialNumber;
            return equipment;
        }
    }
}
