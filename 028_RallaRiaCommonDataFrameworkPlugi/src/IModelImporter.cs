using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper
{
    ///<summary>
    /// Interface to allow RCD models to be imported from RCD card
    ///</summary>
    public interface IModelImporter
    {
        /// <summary>
        /// Imports binary data from the card  
        /// </summary>
        /// <param name="factory">The IRcdModelFactory use to construct RCD objectModel</param>
        /// <param name="unitSystem">Specific representation system will be used</param>
        /// <returns></returns>
        IDataModel Import(IRcdModelFactory factory, ImportSettings unitSystem);
    }
}
