/*
 * Builds fresh Rank objects from the ranks of a primary working function, copying their
 * descriptive values but starting each with empty WorkingElements and WorkingData.
 * MergedRankWorkingElementUpdater later fills those collections, so the copies carry no links to
 * the primary function's elements or data.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Xml.Serialization;
using System.Collections;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Takes a primary working function and generates copies of its ranks
    /// </summary>
    public class MergedRankMapper : IMergedRankMapper
    {
        public IEnumerable<Rank> Map(WorkingFunction primaryWorkingFunction)
        {
            // A null function or a null Ranks collection yields an empty list instead of null.
            if (primaryWorkingFunction?.Ranks == null)
            {
                return new List<Rank>();
            }

            // Null ranks are dropped, and the Select is deferred, so enumerating the result twice
            // produces two different sets of Rank instances.
            return primaryWorkingFunction.Ranks.Where(r=> r != null)
                .Select(Map);
        }

        private Rank Map(Rank r)
        {
            // Id is kept equal to the source so later steps can match ranks by Id.
            var rank = new Rank
            {
                SourceNode = r.SourceNode,
                Active = r.Active,
                Id = r.Id,
                LastModified = r.LastModified,
                LocalCenter = r.LocalCenter,
                Name = r.Name,
                Properties = r.Properties,
                Width = r.Width,
                Stream = r.Stream,
                WorkingElements = new List<WorkingElement>(),
                WorkingData = new List<WorkingData>()
            };
            return rank;
        }
    }
}
