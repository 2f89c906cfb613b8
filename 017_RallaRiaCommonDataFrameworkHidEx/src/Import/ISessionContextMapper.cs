/*
 * Contract for building a SessionContext from the HidModules that belong to one session.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public interface ISessionContextMapper
    {
        SessionContext Map(IEnumerable<HidModule> contextHidModules);
    }
}
