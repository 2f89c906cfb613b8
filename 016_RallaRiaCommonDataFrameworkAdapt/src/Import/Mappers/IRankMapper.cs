/*
 * Declares deriving ranks for one log Frame from already mapped working data and working elements.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IRankMapper
    {
        IEnumerable<Rank> Map(Frame frame, IEnumerable<WorkingData> workingData, IEnumerable<WorkingElement> workingElements);
    }
}
