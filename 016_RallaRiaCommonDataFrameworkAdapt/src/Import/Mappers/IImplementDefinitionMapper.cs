/*
 * Declares building an ImplementDefinition from an ADAPT implement configuration, with the catalog
 * passed alongside it.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementDefinitionMapper
    {
        ImplementDefinition Map(ADM.ADM.Catalog catalog, ADM.Equipment.ImplementConfiguration implementConfiguration);
    }
}
