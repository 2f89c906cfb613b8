using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.Mappers
{
    /// <summary>
    /// Finds the client, farm and field of the entity a variety locator is tagged to (a field, a farm
    /// or a client), with names and ids ("B" format, as the product ids of the same records).
    /// </summary>
    public class VarietyLocatorClientFarmFieldMapper : IVarietyLocatorClientFarmFieldMapper
    {
        public UniqueEntityNameIdPairs GetClientFarmFieldPairs(UniqueEntity taggedEntity)
        {
            var field = taggedEntity as Field;
            var farm = field?.Farm ?? taggedEntity as Farm;
            var client = field?.Client ?? farm?.Client ?? taggedEntity as Client;
            return new UniqueEntityNameIdPairs
            {
                ClientName = client?.Name,
                ClientId = client?.Id.ToString("B"),
                FarmName = farm?.Name,
                FarmId = farm?.Id.ToString("B"),
                FieldName = field?.Name,
                FieldId = field?.Id.ToString("B")
            };
        }
    }
}
