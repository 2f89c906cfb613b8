using System.Collections.Generic;

using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw
{
    /// <summary>
    /// Reads a card directory into model items and gets the data of each item when asked.
    /// </summary>
    public interface IRawDataConverter
    {
        #region Interface Methods

        /// <summary>
        /// Converts the bin files at the given path of a GS4 card into a List of class CardModelItem.
        /// </summary>
        /// <param name="cardPath">The path to the directory which contains one or more bin files</param>
        /// <returns>List of CardModelItem</returns>
        List<CardModelItem> GetCardModelItems(string cardPath);

        /// <summary>
        /// Gets the detailed data of a CardModelItem. The sub ModelItems contain just the metadata, the property ModelItemObjects
        /// is filled with the actual data. The return object is therefore depending on the data type of the CardModelItem.
        /// If the type is FRAME, the return object is a string containing the bytes of the bin file in hex code.
        /// In case of EVENT_STREAM or STATUS_STREAM the return object is a list of HarvestEvents.
        /// Other streams return a list of ValueSample.
        /// </summary>
        /// <param name="cardModelItem">Item of interest</param>
        /// <returns>An object containing the actual data of the CardModelItem</returns>
        object GetDetails(CardModelItem cardModelItem);

        #endregion Interface Methods
    }
}
