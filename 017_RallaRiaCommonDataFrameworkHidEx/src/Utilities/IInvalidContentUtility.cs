/*
 * Contract for a step that takes a HidModule and returns a HidModule.
 */
using RallaRia.CommonDataFramework.HidExtractor.Hid;

namespace RallaRia.CommonDataFramework.HidExtractor.Utilities
{
    public interface IInvalidContentUtility
    {
        HidModule FixInvalidContent(HidModule hidModule);
    }
}
