/*
 * Contract for reading an HID file into modules with a given row mapper.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public interface IHidDataReader
    {
        
        IEnumerable<HidModule> Read(IHidMapper hidMapper, string hidFilePath);
    }
}
