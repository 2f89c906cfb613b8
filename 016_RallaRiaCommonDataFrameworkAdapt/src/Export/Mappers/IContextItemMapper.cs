/*
 * Declares mapping a sequence of setup-model UserDefinedTypeInstance objects into a list of ADAPT
 * common ContextItem objects.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IContextItemMapper
    {
        List<ContextItem> MapUserDefinedTypeInstance(IEnumerable<UserDefinedTypeInstance> userDefinedTypeInstances);
    }
}
