using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    /// <summary>
    /// Builds crops from either an interchange crop or a crop list crop.
    /// </summary>
    public interface ICropMapper
    {
        Crop Map(AgGateway.ADAPT.ApplicationDataModel.Products.Crop crop);

        /// <summary>
        /// Maps a crop list crop to a CDF crop.
        /// </summary>
        /// <param name="crop">Crop list crop object</param>
        /// <returns>A CDF crop</returns>
        Crop Map(com.welvelia.galvotix.data.Crop crop);
    }
}
