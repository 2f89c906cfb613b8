using GpsSourceEnum = AgGateway.ADAPT.ApplicationDataModel.Logistics.GpsSourceEnum;




namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters {
    /// <summary>
    /// Converts an ADAPT GPS source into a vendor signal type value.
    /// </summary>
    public interface ISignalTypeConverter {
        RallaRia.Representation.RepresentationSystem.DefinedTypeValue Convert(GpsSourceEnum adaptValue);
    }
}
