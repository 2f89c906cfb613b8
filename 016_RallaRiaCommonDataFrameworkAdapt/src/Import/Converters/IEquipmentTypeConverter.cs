/*
 * Declares one call that turns an ADAPT EnumeratedValue into a JOL.EquipmentType.
 */
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;
using AgGateway.ADAPT.ApplicationDataModel.Representations;




namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters {
    public interface IEquipmentTypeConverter {
         JOL.EquipmentType Map(EnumeratedValue enumeratedValue);
    }
}
