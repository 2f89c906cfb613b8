/*
 * Contract for building a sequence of log EventItems from the values of one HidModule.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public interface IEventItemMapper
    {
        IEnumerable<EventItem> Map(HidModule hidModule);
    }
}
