using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance
{
    /// <summary>
    /// Provides method to map from EIC models to CDF models for 'CircleTrack' domain.
    /// </summary>
    public interface ICircleTrackMapper
    {
        /// <summary>
        /// Gets multiple mapped guidance lines from EIC CircleTracks
        /// </summary>
        /// <param name="fieldId">EIC FieldId (which is mapped to CDF Id)
        /// This is needed since EIC CircleTracks may not be located at FieldElementList
        /// </param>
        /// <param name="circleTracks">EIC CircleTracks (located in FieldElementList)</param>
        void Map(Guid fieldId, IList<ICircleTrack> circleTracks, ISetupModel setupModel);
        
        /// <summary>
        /// Gets multiple mapped guidance lines from EIC CircleTracks (located in FieldElementList) 
        /// </summary>
        /// <param name="circleTracks">EIC CircleTracks (located in FieldElementList)</param>
        void Map(IList<ICircleTrack> circleTracks, ISetupModel setupModel);
    }
}
