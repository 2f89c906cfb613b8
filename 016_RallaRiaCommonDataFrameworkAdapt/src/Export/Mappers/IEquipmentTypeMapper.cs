using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Converts a machine type between the framework's equipment type and the ADAPT enumerated value.
    /// </summary>
    public interface IEquipmentTypeMapper
    {
        EnumeratedValue Map(EquipmentType equipmentType);
        EquipmentType Map(EnumeratedValue enumeratedValue);
    }
}
