/*
 * Contract for appending attribute rows, each encoded with a given encoding, plus a MarkComplete
 * step.
 */
using System.Collections.Generic;
using System.Text;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export
{
    public interface IDbfWriter
    {
        void Append(Dictionary<string, object> row, Encoding encoding);
        void MarkComplete();
    }
}
