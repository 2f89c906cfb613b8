using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper
{
    ///<summary>
    /// Interface to allow RCD models to be imported from RCD objectModel.
    ///</summary>
    public interface IProfileModelImporter
    {
        /// <summary>
        /// Imports binary data from the card  
        /// </summary>
        /// <param name="modelFactory">The IProfileModelFactory use to construct RCD objectModel</param>
        /// <param name="importSettings">Import Settings</param>
        /// <returns></returns>
        IDataModel Import(IRcdProfileModelFactory modelFactory, ImportSettings importSettings);
    }
}
