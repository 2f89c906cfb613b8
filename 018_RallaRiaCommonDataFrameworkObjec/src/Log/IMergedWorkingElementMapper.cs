using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// Merged Working Element mapper interface
    /// </summary>
    public interface IMergedWorkingElementMapper
    {
        /// <summary>
        /// Map the source working element into the merged working element
        /// </summary>
        /// <param name="workingElement">source working element</param>
        /// <returns>merged working element</returns>
        WorkingElement Map(WorkingElement workingElement);
    }
}
