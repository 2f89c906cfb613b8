/*
 * Builds one EventStream from a sequence of HidModules; SessionContextMapper passes it every
 * module of a session.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public interface IEventStreamMapper
    {
        EventStream Map(IEnumerable<HidModule> hidModules);
    }
}
