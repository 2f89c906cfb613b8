/*
 * Builds the customer identifier for a module's events as a Guid string, choosing its source by
 * which module fields are usable.
 */
using System;
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public class EventIdentifierMapper : IEventIdentifierMapper
    {
        private readonly IIdGenerator _idGenerator;

        public EventIdentifierMapper() : this(new IdGenerator())
        {
        }

        public EventIdentifierMapper(IIdGenerator idGenerator)
        {
            _idGenerator = idGenerator;
        }

        public EventIdentifier Map(HidModule hidModule)
        {
            return new EventIdentifier
            {
                EventIdentifierType = EventIdentifierType.UniqueCustomerValue,
                EventIdentifierValue = GetValue(hidModule).ToString()
            };
        }

        /// <summary>
        /// Uses ModuleId plus SerialNumber when both are non-empty and not the placeholders "No
        /// Module ID" or "No SN"; otherwise uses latitude, longitude and GMT creation date when
        /// both coordinates exist and the date is set. If neither holds, a random Guid is returned,
        /// so the same module gets a different value on each call.
        /// </summary>
        private Guid GetValue(HidModule hidModule)
        {
            if (!string.IsNullOrEmpty(hidModule.ModuleId) && hidModule.ModuleId != "No Module ID"
                && !string.IsNullOrEmpty(hidModule.SerialNumber) && hidModule.SerialNumber != "No SN")
            {
                return _idGenerator.Generate(hidModule.ModuleId, hidModule.SerialNumber);
            }

            if (hidModule.Longitude != null && hidModule.Latitude != null
                && hidModule.CreationDateGmt != new DateTime())
            {
                return _idGenerator.Generate(hidModule.Latitude, hidModule.Longitude, hidModule.CreationDateGmt);
            }

            return Guid.NewGuid();
        }
    }
}
