using System.Collections.Generic;

using RallaRia.CommonDataFramework.ObjectModel.Log;


namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Log
{
    /// <summary>
    /// MergedOpEquipmentDataUse running mapper interface
    /// </summary>
    public interface IMergedOpEquipmentDataUseMapper
    {
        /// <summary>
        /// Map the specific workingFunction op equipmentDataUse property, in order to update the specific ranks, before mapping to each merged rank
        /// </summary>
        /// <param name="workingFunction">source working function</param>
        /// <returns>merged opEquipmentDataUse</returns>
        IEnumerable<OpEquipmentDataUse> Map(WorkingFunction workingFunction);
    }
}
