namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.Mappers
{
    /// <summary>
    /// The client, farm and field names and ids of a tagged entity, as the variety locator's DBF columns take them.
    /// </summary>
    public class UniqueEntityNameIdPairs
    {
        public string ClientName { get; set; }
        public string ClientId { get; set; }
        public string FarmName { get; set; }
        public string FarmId { get; set; }
        public string FieldName { get; set; }
        public string FieldId { get; set; }
    }
}
