using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    /// <summary>
    /// Represents a fuel diary stream.
    /// </summary>
    public interface IFuelDiaryStream : IRcdStream, IFieldEntity
    {
        /// <summary>
        /// Specifies the machine involved in the fuel diary process.
        /// </summary>
        IMachine Machine { get; }

        /// <summary>
        /// Specifies the collection of fuel diary log blocks contained with a fuel diary.
        /// </summary>
        IList<IFuelDiaryLogBlock> LogBlocks { get; }
    }
}
