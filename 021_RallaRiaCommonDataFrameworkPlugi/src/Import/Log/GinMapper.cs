namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using ObjectModel.Log;
    using Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

    /// <summary>
    /// Maps a masterdata Gin to the log Gin through the unique entity mapper, using only gin_id.
    /// </summary>
    public class GinMapper : IGinMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        /// <summary>
        /// Constructor with no argument that sets dependent objects
        /// </summary>
        public GinMapper() : this(new UniqueEntityMapper())
        {
        }

        /// <summary>
        /// Constructor setting dependent objects - to use Moq
        /// </summary>
        /// <param name="uniqueEntityMapper">Unique Entity Mapper</param>
        public GinMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        /// <summary>
        /// Maps MasterData Protobuf Gin to Gin
        /// </summary>
        /// <param name="gin">Protobuf GIN</param>
        /// <returns>The CDF Gin</returns>
        public ObjectModel.Log.Gin Map(CardModel.Models.Protobuf.masterdata.Gin gin)
        {
            // A missing gin and a gin without an id both map to null, not to an empty entity.
            if (gin == null || gin.gin_id == null)
            {
                return null;
            }

            return _uniqueEntityMapper.Map<ObjectModel.Log.Gin>(gin.gin_id);
        }
    }
}
