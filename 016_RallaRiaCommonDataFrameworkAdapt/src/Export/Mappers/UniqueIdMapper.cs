using AgGateway.ADAPT.ApplicationDataModel.Common;
using System;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class UniqueIdMapper : IUniqueIdMapper
    {
        public UniqueId Map<T>(T id) => new UniqueId
        {
            Id = id.ToString(),
            IdType = GetCompoundIdentifierType(id),
            Source = "http://www.vendor.example",
            SourceType = IdSourceTypeEnum.URI
        };

        /// <summary>
        /// Guid ids get UUID, long ids LongInt, and every other type String.
        /// </summary>
        private IdTypeEnum GetCompoundIdentifierType<T>(T id) => typeof(T) == typeof(Guid) ? IdTypeEnum.UUID : typeof(T) == typeof(long) ? IdTypeEnum.LongInt : IdTypeEnum.String;
    }
}
