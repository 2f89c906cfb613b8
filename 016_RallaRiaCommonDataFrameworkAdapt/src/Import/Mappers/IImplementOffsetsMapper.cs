/*
 * Declares reading implement offsets out of one ADAPT implement configuration, with no catalog
 * involved.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementOffsetsMapper
    {
        ImplementOffsets Map(ADM.Equipment.ImplementConfiguration implementConfiguration);
    }
}
