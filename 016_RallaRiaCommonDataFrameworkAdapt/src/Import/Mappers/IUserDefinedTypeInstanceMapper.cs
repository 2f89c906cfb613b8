/*
 * Declares conversion of a list of ADAPT context items into user-defined type instances, returned
 * as a sequence.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IUserDefinedTypeInstanceMapper
    {
        IEnumerable<UserDefinedTypeInstance> Map(List<ContextItem> contextItems);
    }
}
