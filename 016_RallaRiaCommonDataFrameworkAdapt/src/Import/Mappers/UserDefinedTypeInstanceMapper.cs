/*
 * Turns ADAPT context items into user defined type instances. Null items are skipped, and null
 * input yields an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class UserDefinedTypeInstanceMapper : IUserDefinedTypeInstanceMapper
    {
        public IEnumerable<UserDefinedTypeInstance> Map(List<ContextItem> contextItems)
        {
            return contextItems?.Where(x => x != null).Select(Map).ToList() ?? new List<UserDefinedTypeInstance>();
        }

        /// <summary>
        /// A null Code maps to Guid.Empty; any other Code must be a valid Guid string, or
        /// Guid.Parse throws a FormatException.
        /// </summary>
        private UserDefinedTypeInstance Map(ContextItem contextItem)
        {
            return new UserDefinedTypeInstance
            {
                Id = contextItem.Code == null ? Guid.Empty : Guid.Parse(contextItem.Code),
                Name = contextItem.Value
            };
        }
    }
}
