/*
 * Contract for building a log Gin from one HidModule's values.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public interface IGinMapper
    {
        Gin Map(HidModule hidModule);
    }
}
