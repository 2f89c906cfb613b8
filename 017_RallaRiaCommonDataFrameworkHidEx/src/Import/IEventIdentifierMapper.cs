/*
 * Contract for building a log EventIdentifier from the values of one HidModule.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public interface IEventIdentifierMapper
    {
        EventIdentifier Map(HidModule hidModule);
    }
}
