/*
 * Prepares spatial catalog items for the current version 7 format. Curved track lines are copied
 * into the catalog array through CurvedTrackLineType.Create. AB lines, circles and curved lines
 * have their stored fields filled from their properties.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.SettingsCatalog.Services.V7
{
	public class SpatialCatalog7CurrentConverter : ISpatialCatalog7Converter
	{
		public void CopyToArray(SpatialCatalogSpatialItems5 spatialCatalogSpatialItems5, IList<ICurvedTrackLine> list)
		{
			// Runs only for a non-empty list, so a null or empty list leaves the existing array
			// untouched.
			if (list != null && list.Count > 0)
			{
				ModelUtil.CopyToArray(ref spatialCatalogSpatialItems5.@_CurvedTrackLine, list, CurvedTrackLineType.Create);
			}
		}

		public void Set(IList<IABLine> abLineTypes)
		{
			if (abLineTypes != null)
			{
				// The foreach casts each element to ABLineType, so any other IABLine
				// implementation would raise InvalidCastException; circles are handled the same
				// way below.
				foreach (ABLineType item in abLineTypes)
				{
					item._TramLineAttributes = TramLineAttributeType.Create(item.TramLineAttribute);
				}
			}
		}

		public void Set(IList<ICircleTrack> circleTypes)
		{
			if (circleTypes != null)
			{
				foreach (CircleType item in circleTypes)
				{
					item._TramLineAttributes = TramLineAttributeType.Create(item.TramLineAttribute);
				}
			}
		}

		public void Set(IList<ICurvedTrackLine> curvedTrackLines)
		{
			if (curvedTrackLines != null)
			{
				foreach (CurvedTrackLineType curvedTrackLine in curvedTrackLines)
				{
					// Copies the Name property into the lower-case name field.
					curvedTrackLine.name = curvedTrackLine.Name;
				}
			}
		}
	}
}
