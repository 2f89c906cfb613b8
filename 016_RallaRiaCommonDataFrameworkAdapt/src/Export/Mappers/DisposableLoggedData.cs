using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Logged data built from one documentation session. Its ReleaseSpatialData lowers the count
    /// shared by all the sessions of the documentation, which is disposed once nothing uses it.
    /// </summary>
    public class DisposableLoggedData : AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData
    {
        public IDocumentation Documentation { get; set; }

        public Refs Refs { get; set; }
    }
}
