/*
 * Exposes the data half of a log block as a processor name.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    public interface ILogDataBlock
    {
        String Processor { get; }
    }
}
