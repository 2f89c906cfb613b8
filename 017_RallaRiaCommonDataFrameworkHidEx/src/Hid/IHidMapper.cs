/*
 * Contract for turning one parsed HID row into a HidModule.
 */
using System.Data;

namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public interface IHidMapper
    {
        HidModule Map(DataRow dr);
    }
}
