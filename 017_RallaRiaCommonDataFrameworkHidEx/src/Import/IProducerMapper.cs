/*
 * Contract for building a log Producer from the values of one HidModule.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public interface IProducerMapper
    {
        Producer Map(HidModule hidModule);
    }
}
