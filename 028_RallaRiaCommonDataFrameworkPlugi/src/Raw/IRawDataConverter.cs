using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Raw
{
    /// <summary>
    /// Provides methods to read the raw contents of RCD and Profile cards
    /// </summary>
    public interface IRawDataConverter
    {
        /// <summary>
        /// Gets the CardModelItem
        /// </summary>
        /// <param name="cardPath">Path to card</param>
        /// <param name="profileModelFactory">Profile Model Factory</param>
        /// <returns>A list of CardModelItem</returns>
        List<CardModelItem> GetCardModelItems(string cardPath, IRcdProfileModelFactory profileModelFactory);

        /// <summary>
        /// Gets the CardModelItem
        /// </summary>
        /// <param name="cardPath">Path to card</param>
        /// <param name="modelFactory">Model Factory</param>
        /// <returns>A list of CardModelItem</returns>
        List<CardModelItem> GetCardModelItems(string cardPath, IRcdModelFactory modelFactory);


        /// <summary>
        /// Gets the details of the file 
        /// </summary>
        /// <param name="cardModelItem">CardModelItem</param>
        /// <param name="profileModelFactory">Profile Model Factory</param>
        /// <returns>File details</returns>
        object GetDetails(CardModelItem cardModelItem, IRcdProfileModelFactory profileModelFactory);

        /// <summary>
        /// Gets the details of the file 
        /// </summary>
        /// <param name="cardModelItem">CardModelItem</param>
        /// <param name="modelFactory">Model Factory</param>
        /// <returns>File details</returns>
        object GetDetails(CardModelItem cardModelItem, IRcdModelFactory modelFactory);
    }
}
