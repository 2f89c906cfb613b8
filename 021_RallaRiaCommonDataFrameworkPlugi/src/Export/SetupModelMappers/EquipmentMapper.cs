/*
 * Maps setup-model equipment to card-model equipment of type T by letting the injected
 * IUniqueNamedEntityMapper fill the shared fields and then adding SerialNumber.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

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

        public T Map<T>(ObjectModel.Setup.Equipment comEquipment) where T : CardModel.SetupModel.Equipment, new()
        {
            var equipment = _uniqueNamedEntityMapper.Map<T>(comEquipment);
            // A null from the base mapper is returned before the source is read, so SerialNumber
            // is copied only onto an existing result.
            if (equipment == null)
            {
                return null;
            }

            equipment.SerialNumber = comEquipment.SerialNumber;

            return equipment;
        }
    }
}
