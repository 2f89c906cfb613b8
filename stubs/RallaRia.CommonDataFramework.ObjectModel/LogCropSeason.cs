// Stand-in (see README, "Stand-ins"): log-model members that 021's protobuf mappers call.
using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>A crop season: its crop, name and time span.</summary>
    public class CropSeason
    {
        public Setup.Crop Crop { get; set; }
        public string Name { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }
}
