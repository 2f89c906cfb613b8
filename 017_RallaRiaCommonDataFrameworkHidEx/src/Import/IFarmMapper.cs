/*
 * Contract for building a setup Farm from the values of one HidModule.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.HidExtractor.Import
{
    public interface IFarmMapper
    {
        Farm Map(HidModule hidModule);
    }
}
