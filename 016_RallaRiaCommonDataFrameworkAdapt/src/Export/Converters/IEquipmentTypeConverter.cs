/*
 * Declares mapping of an optional log EquipmentType value into an ADAPT EnumeratedValue
 * representation.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    public interface IEquipmentTypeConverter
    {
        EnumeratedValue Map(EquipmentType? equipmentType);
    }
}
