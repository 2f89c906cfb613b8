using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance
{
    /// <summary>
    /// Provides method to map from EIC models to CDF models for 'CurvedTrackLine' domain.
    /// </summary>
    public interface ICurvedTrackLineMapper
    {
        /// <summary>
        /// Gets multiple mapped guidance lines from EIC CurvedTrackLines
        /// </summary>
        /// <param name="fieldId">EIC FieldId (which is mapped to CDF Id)
        /// This is needed since EIC CurvedTrackLines may not be located at FieldElementList
        /// </param>
        /// <param name="curvedTrackLines">EIC CurvedTrackLines (located in FieldElementList)</param>
        void Map(Guid fieldId, IList<ICurvedTrackLine> curvedTrackLines, ISetupModel setupModel);

        /// <summary>
        /// Gets multiple mapped guidance lines from EIC CurvedTrackLines (located in FieldElementList) 
        /// </summary>
        /// <param name="curvedTrackLines">EIC CurvedTrackLines (located in FieldElementList)</param>
        void Map(IList<ICurvedTrackLine> curvedTrackLines, ISetupModel setupModel);
    }
}
