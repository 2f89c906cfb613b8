namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    using System.Collections.Generic;
    using System.Linq;
    using CardModel.Models.Protobuf.session;
    using ObjectModel.Log;
    using Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
    using Utilities;

    /// <summary>
    /// Class that maps Protobuf GPS to CDF GPS
    /// </summary>
    public class GpsMapper : IGpsMapper
    {
        private readonly IOffsetMapper _offsetMapper;

        /// <summary>
        /// Constructor with no arguments that defaults the dependency
        /// </summary>
        public GpsMapper()
            : this(new OffsetMapper(KnownUnitOfMeasures.MeterUom))
        {
        }

        /// <summary>
        /// Constructor that accepts dependency of the offset mapper for testing purposes
        /// </summary>
        /// <param name="offsetMapper">OffsetMapper that is mocked up in test driver</param>
        public GpsMapper(IOffsetMapper offsetMapper)
        {
            _offsetMapper = offsetMapper;
        }

        /// <summary>
        /// Maps Protobuf GPS collection to CDF GPS
        /// </summary>
        /// <param name="gps">Protobuf GPS that need to be converted to CDF GPS</param>
        /// <param name="streamFactory">Stream Factory to use for creating the Stream</param>
        /// <returns>List of CDF GPS </returns>
        public List<ObjectModel.Log.GPS> Map(IEnumerable<ProtoGPS> gps, IStreamFactory streamFactory)
        {
            // A null input yields an empty list. Output order matches input order.
            if (gps != null)
            {
                return gps.Select(protoGps => Map(protoGps, streamFactory)).ToList();
            }
            return new List<ObjectModel.Log.GPS>();
        }

        private GPS Map(ProtoGPS protoGps, IStreamFactory streamFactory)
        {
            var gpsObject = new GPS
                            {
                                Id = protoGps.id,
                                GpsOffset = _offsetMapper.Map(protoGps.gps_offset_m),
                                SerialNumber = protoGps.serial_number
                            };
            // The stream is created after the GPS object is fully populated, because the factory
            // receives the finished object.
            gpsObject.Stream = streamFactory.CreateGpsStream(gpsObject);
            return gpsObject;
        }

    }
}
