/*
 * Prepares spatial catalog items for the previous version 7 format, which keeps a single curved
 * track line and fills no extra fields.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.SettingsCatalog.Services.V7
{
	public class SpatialCatalog7PreviousConverter : ISpatialCatalog7Converter
	{
		public void CopyToArray(SpatialCatalogSpatialItems5 spatialCatalogSpatialItems5, IList<ICurvedTrackLine> list)
		{
			// The list must not be null. Only its first element is kept, as the same object cast
			// to CurvedTrackLineType, and an empty list leaves the array unchanged.
			if (list.Count > 0)
			{
				spatialCatalogSpatialItems5._CurvedTrackLine = new CurvedTrackLineType[1]
				{
					(CurvedTrackLineType)list[0]
				};
			}
		}

		/// <summary>
		/// Leaves AB lines, circles and curved lines as they are; no tram line attributes or names
		/// are filled for this format.
		/// </summary>
		public void Set(IList<IABLine> abLineTypes)
		{
		}

		public void Set(IList<ICircleTrack> circleTypes)
		{
		}

		public void Set(IList<ICurvedTrackLine> curvedTrackLines)
		{
		}
	}
}
