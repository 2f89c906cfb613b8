using System.Collections.Generic;
using System.Threading.Tasks;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw
{
    /// <summary>
    /// Represents an raw plugin interface used for parsing
    /// </summary>
    public interface IRawPlugin
    {
        /// <summary>
        /// Gets the list of card model items based on cardPath
        /// </summary>
        /// <param name="cardPath">The card path</param>
        /// <returns>List of card model item</returns>
        Task<List<CardModelItem>> GetCardModelItems(string cardPath);

        /// <summary>
        /// Gets the details from cardModel item
        /// </summary>
        /// <param name="cardModelItem">The card model item</param>
        /// <returns>details</returns>
        Task<object> GetDetails(CardModelItem cardModelItem);
    }
}
