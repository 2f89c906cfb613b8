/*
 * Contract for turning the HID file at a path into a sequence of documentation objects from the
 * common object model.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.HidExtractor.Hid;
using RallaRia.CommonDataFramework.HidExtractor.Import;
using RallaRia.CommonDataFramework.HidExtractor.Utilities;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.HidExtractor
{
    public interface IHidExtractor
    {
        IEnumerable<IDocumentation> Map(string hidFilePath);
    }
}
