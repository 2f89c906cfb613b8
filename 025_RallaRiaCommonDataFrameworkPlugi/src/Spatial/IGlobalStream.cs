using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>
	/// A global stream to represent curved tracks, AB lines and circle tracks
	/// </summary>
	public interface IGlobalStream : IRcdStream, ITargetStream, IImport, IExport, IValidate
    {
		/// <summary>
		/// A reference to a curved track
		/// </summary>
        [Obsolete("Global streams now support multiple curved tracks, use property CurvedTrackLines.")]
        ICurvedTrackLine CurvedTrackLine { get; set; }
        /// <summary>
        /// Use this list instead of the obsolete single CurvedTrackLine property.
        /// </summary>
        IList<ICurvedTrackLine> CurvedTrackLines { get; set; }
        IList<IABLine> ABLines { get; set; }
        IList <ICircleTrack> CircleTracks { get; set; }
    }
}
