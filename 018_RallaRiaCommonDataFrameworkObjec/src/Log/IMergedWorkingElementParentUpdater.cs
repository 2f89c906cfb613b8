using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Merged Working Element Running Map Parent Updater interface
    /// </summary>
    public interface IMergedWorkingElementParentUpdater
    {
        /// <summary>
        /// Update working element's parent's child properties because parent child properties are mapped before
        /// </summary>
        /// <param name="primaryWorkingFunction">source working function</param>
        /// <param name="newWorkingElements">merged working elements</param>
        /// <returns>merged working elements</returns>
        List<WorkingElement> UpdateParentChildElements(WorkingFunction primaryWorkingFunction, List<WorkingElement> newWorkingElements);
    }
}
