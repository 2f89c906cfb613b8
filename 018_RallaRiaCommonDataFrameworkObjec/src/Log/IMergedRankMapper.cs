using System.Collections.Generic;

using RallaRia.CommonDataFramework.ObjectModel.Log;


namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Merged Rank running mapper interface
    /// </summary>
    public interface IMergedRankMapper
    {
        /// <summary>
        /// Map the specific workingFunction rank property, in order to update the working element, before mapping to each merged rank
        /// </summary>
        /// <param name="primaryWorkingFunction">source working function</param>
        /// <returns>merged ranks</returns>
        IEnumerable<Rank> Map(WorkingFunction primaryWorkingFunction);
    }
}
