using System;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance
{
    /// <summary>
    /// Provides method to map from EIC models to CDF models for 'ABLine' domain.
    /// </summary>
    public interface IABLineMapper
    {
        /// <summary>
        /// Gets mapped guidance groups from EIC ABLines
        /// </summary>
        /// <param name="fieldId">EIC FieldId (which is mapped to CDF Id)
        /// This is needed since EIC ABLines may not be located at FieldElementList
        /// </param>
        /// <param name="abLines">EIC Ablines (located in FieldElementList)</param>
        void Map(Guid fieldId, IList<IABLine> abLines, ISetupModel setupModel);

        /// <summary>
        /// Gets mapped guidance groups from EIC ABLines
        /// </summary>
        /// <param name="abLines">EIC Ablines (located in FieldElementList)</param>
        void Map(IList<IABLine> abLines, ISetupModel setupModel);
    }
}
