// Stand-in for AgGateway ADAPT: ApplicationDataModel.Common, written from its callers (035, 037, 016, 004).
using System;
using System.Collections.Generic;
using System.Threading;

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    /// <summary>Identity of a model object: a reference id unique in this process plus outside ids.</summary>
    public class CompoundIdentifier
    {
        public CompoundIdentifier(int referenceId) { ReferenceId = referenceId; UniqueIds = new List<UniqueId>(); }
        public int ReferenceId { get; set; }
        public List<UniqueId> UniqueIds { get; set; }
    }

    public class CompoundIdentifierFactory
    {
        private static int _last;
        public static CompoundIdentifierFactory Instance { get; } = new CompoundIdentifierFactory();
        public CompoundIdentifier Create() { return new CompoundIdentifier(Interlocked.Decrement(ref _last)); }
    }

    public class UniqueId
    {
        public string Id { get; set; }
        public IdTypeEnum IdType { get; set; }
        public string Source { get; set; }
        public IdSourceTypeEnum SourceType { get; set; }
    }

    public enum IdTypeEnum { UUID, String, LongInt }
    public enum IdSourceTypeEnum { URI }

    public class TimeScope
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();
        public string Description { get; set; }
        public DateTime? TimeStamp1 { get; set; }
        public DateTime? TimeStamp2 { get; set; }
        public DateContextEnum DateContext { get; set; }
    }

    public enum DateContextEnum
    {
        Season, Actual, Effective, Growing, Planted, EntityLastModified, GreenwichMeanTime, LAST_MODIFIED, LastModified, LoggedDataCompletion, LoggedDataCropInclusion, LoggedDataLastChange, LoggedDataStart, Modified, RecordedTime, TimeLog, TimeSpan
    }

    public class ContextItem
    {
        public string Code { get; set; }
        public string Value { get; set; }
        public string ValueUOM { get; set; }
    }


    public enum UnitOfMeasureDimensionEnum { Length, LINEAR = Length, Area, Volume, Mass, Time, Temperature, Angle, Ratio, Speed, Count }

    /// <summary>A unit: value in the unit's reference unit = (value + Offset) * Scale.</summary>
    public class UnitOfMeasure
    {
        public string Code { get; set; }
        public UnitOfMeasureDimensionEnum Dimension { get; set; }
        public bool IsReferenceForDimension { get; set; }
        public double Scale { get; set; }
        public double Offset { get; set; }
    }
}

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    public enum OperationTypeEnum
    {
        Unknown, Fertilizing, SowingAndPlanting, CropProtection, Tillage, Harvesting, ForageHarvesting, DataCollection, Seeding, Planting, SiloUnload, Prescription, UserToolData, Configuration
    }
}

// Types that 004 names only in using lines (alias and using static).
namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    public class Attribute { }
    public class ProductRate { }
}

namespace AgGateway.ADAPT.ApplicationDataModel.LoggedData
{
    public class Client { }
}
