/*
 * Converts a bitmap into a grid raster of byte color indices that spans the reference layer's
 * bounding rectangle. ConvertImageToRaster wraps the bitmap in an ImageRasterLayer. The function
 * that turns a color into an index depends on the background flag. It then builds a grid with the
 * same cell counts and attaches the grid's Int32 value to the reference layer's data plane. Each
 * pixel's index is written through that shared value while the bitmap is locked.
 */
using System.Collections.Generic;
using System.Drawing;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.RxConverter
{
	internal class BitmapToRasterGridHelper
	{
		#region Public methods
		public static ISpatialRasterLayer ConvertImageToRaster(Bitmap image, IReferenceLayer referenceLayer, bool isBackgroundImage)
		{
			var imageRasterLayer = CreateImageRasterLayer(image, isBackgroundImage);

			var spatialRasterLayer = CreateSpatialRasterLayer(imageRasterLayer, referenceLayer);

			var colorIndexCache = new Dictionary<Color, byte>();

			// The bitmap stays locked for the whole scan, and the finally block unlocks it even if
			// a lookup throws.
			imageRasterLayer.LockBitMap();
			try
			{
				for (var rowNdx = 0; rowNdx < imageRasterLayer.CellRowCount; rowNdx++)
				{
					for (var colNdx = 0; colNdx < imageRasterLayer.CellColumnCount; colNdx++)
					{
						// Image rows run top-down while grid rows are flipped: with 100 rows,
						// image row 0 selects grid row 99. The cell must be made current before
						// the assignment below, which writes to it.
						spatialRasterLayer.SetCurrentCell(colNdx, imageRasterLayer.CellRowCount - rowNdx - 1);

						var color = imageRasterLayer.GetColor(colNdx, rowNdx);

						byte rcdColorIndex;
						// Repeated colors reuse the index computed the first time, so the
						// nearest-color search runs once per distinct color instead of once per
						// pixel.
						if (!colorIndexCache.TryGetValue(color, out rcdColorIndex))
						{
							rcdColorIndex = imageRasterLayer.GetRcdColorIndex(colNdx, rowNdx);
							colorIndexCache.Add(color, rcdColorIndex);
						}

						((ISpatialValueInt32)((ISpatialDataPlane)referenceLayer.Data).SpatialValue).Value = rcdColorIndex;
					}
				}
			}
			finally
			{
				imageRasterLayer.UnlockBitMap();
				colorIndexCache.Clear();
			}

			return spatialRasterLayer;
		}
		#endregion




		#region Private methods
		private static DefRasterGridLayer CreateSpatialRasterLayer(ImageRasterLayer imageRasterLayer, IReferenceLayer referenceLayer)
		{
			// The value plane added next is stored on the reference layer, which is how the
			// conversion loop reaches this grid's cells.
			var layer = new DefRasterGridLayer(CreateExtent(referenceLayer), imageRasterLayer.CellColumnCount, imageRasterLayer.CellRowCount);
			((ISpatialDataPlane)referenceLayer.Data).SpatialValue = layer.AddSpatialValueInt32();
			return layer;
		}

		private static ImageRasterLayer CreateImageRasterLayer(Bitmap image, bool isBackgroundImage)
		{
			ImageRasterLayer imageRasterLayer;
			if (isBackgroundImage)
				imageRasterLayer = new ImageRasterLayer(image, GetClosestBackgroundMapColorIndex);
			else
				imageRasterLayer = new ImageRasterLayer(image, RcdColorTable.GetClosestColorIndex);
			return imageRasterLayer;
		}

		private static byte GetClosestBackgroundMapColorIndex(byte red, byte green, byte blue)
		{
			// Colors already in the background map palette get the fixed index 8, and all other
			// colors take the nearest background map color.
			if (RcdColorTable.IsBackgroundMapColor(red, green, blue))
				return 8;
			return RcdColorTable.GetClosestBackgroundMapColorIndex(red, green, blue);
		}

		private static readonly UnitOfMeasure UomCoordinate = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];


		private static ISpatialExtent CreateExtent(ISpatialItem referenceLayer)
		{
			return new DefSpatialExtent
			{
				South = new VariableNumber(RepresentationInstanceList.vrLatitude, UomCoordinate, referenceLayer.MBR.South),
				West = new VariableNumber(RepresentationInstanceList.vrLongitude, UomCoordinate, referenceLayer.MBR.West),
				North = new VariableNumber(RepresentationInstanceList.vrLatitude, UomCoordinate, referenceLayer.MBR.North),
				East = new VariableNumber(RepresentationInstanceList.vrLongitude, UomCoordinate, referenceLayer.MBR.East),
			};
		}
		#endregion

	}
}
