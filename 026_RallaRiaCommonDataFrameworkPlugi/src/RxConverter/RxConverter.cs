/*
 * Converts a polygon prescription shapefile (.shp with its .shx and .dbf alongside) either into a
 * gridded prescription layer that is exported through factory-created objects, or into a preview
 * bitmap with its legend colours. The public overloads all go through ConvertShapeFile, which
 * validates the arguments and builds a ShapeLayer with its attribute table and distinct rates. It
 * then hands off to CreatePrescription, which draws the bitmap and then either returns an RxInfo
 * or builds and exports the raster. The extent and scale fields are set while the bitmap is drawn
 * and are read afterwards by LatLongToXY and when the layer's bounds are built. Each conversion
 * overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;


namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.RxConverter
{
	internal class RxConverter : IRxConverter
	{
		/// <summary>
		/// Degrees of longitude per bitmap pixel, set in GetAsBitmap and always made non-negative
		/// there.
		/// </summary>
		private double _delX;
		/// <summary>
		/// Degrees of latitude per bitmap pixel, set in GetAsBitmap and always made non-negative
		/// there.
		/// </summary>
		private double _delY;
		/// <summary>
		/// Union bounding box of every polygon, filled by GetLLMinMax and reused for the layer's
		/// bounds and the shape extent.
		/// </summary>
		private double _minLat;
		private double _maxLat;
		private double _minLon;
		private double _maxLon;
		private readonly RcdModelFactory _factory;

		public RxConverter(RcdModelFactory factory)
		{
			_factory = factory;

		}

		/// <summary>
		/// The output name defaults to the input name without its extension, so "field.shp" is
		/// saved as "field".
		/// </summary>
		public void Convert(string path, string fileName, PrescriptionType rxType, string rxColumnName, double lossOfGPSRate, double outOfFieldRate, string unitOfMeasure)
		{
			Convert(path, fileName, rxType, rxColumnName, lossOfGPSRate, outOfFieldRate, unitOfMeasure, System.IO.Path.GetFileNameWithoutExtension(fileName));
		}

		/// <summary>
		/// Files are converted one after another, so an exception on one file stops the rest.
		/// </summary>
		public void Convert(string path, string[] fileNames, PrescriptionType rxType, string rxColumnName, double lossOfGPSRate, double outOfFieldRate, string unitOfMeasure)
		{
			if (fileNames == null)
			{
				throw new ArgumentNullException("fileNames");
			}
			if (fileNames.Length == 0)
			{
				throw new ArgumentException("filenames");
			}
			foreach (var fileName in fileNames)
			{
				Convert(path, fileName, rxType, rxColumnName, lossOfGPSRate, outOfFieldRate, unitOfMeasure);
			}
		}

		/// <summary>
		/// Passes false for the bitmap flag, so the full conversion and export run and the null
		/// result is dropped.
		/// </summary>
		public void Convert(string path, string fileName, PrescriptionType rxType, string rxColumnName, double lossOfGPSRate, double outOfFieldRate, string unitOfMeasure, string fileNameToSave)
		{
			ConvertShapeFile(path, fileName, rxType, rxColumnName, lossOfGPSRate, outOfFieldRate, unitOfMeasure, false, fileNameToSave);
		}

		/// <summary>
		/// The input file name also fills the output-name argument, which is validated but not used
		/// for export on this path.
		/// </summary>
		public IRxInfo GetRxInfo(string path, string fileName, PrescriptionType rxType, string rxColumnName, double lossOfGPSRate, double outOfFieldRate, string unitOfMeasure)
		{
			return ConvertShapeFile(path, fileName, rxType, rxColumnName, lossOfGPSRate, outOfFieldRate, unitOfMeasure, true, fileName);
		}

		/// <summary>
		/// All validation happens before the shapefile is opened. The .shx and .dbf names come from
		/// replacing the extension, so "field.shp" needs "field.shx" and "field.dbf" in the same
		/// directory.
		/// </summary>
		private RxInfo ConvertShapeFile(string path, string fileName, PrescriptionType rxType, string rxColumnName, double lossOfGPSRate, double outOfFieldRate, string unitOfMeasure, bool getShapeFileAsBitmap, string fileNameToSave)
		{
			if (path == null)
			{
				throw new ArgumentNullException("path");
			}
			if (path == string.Empty)
			{
				throw new ArgumentException("path");
			}
			if (!FileSystem.Current.DirectoryExists(path))
			{
				throw new System.IO.DirectoryNotFoundException("path");
			}

			if (fileName == null)
			{
				throw new ArgumentNullException("fileName");
			}
			if (fileName == string.Empty)
			{
				throw new ArgumentException("filename");
			}

			string illegalCharacters;
			if (ModelUtil.ContainsIllegalFileNameChar(fileName, out illegalCharacters))
			{
				throw new ArgumentException("Illegal character(s) " + illegalCharacters + " in filename");
			}

			// Only Name and Extension of this FileInfo are used, to form sibling file names and
			// the rx name.
			var prescriptionFileInfo = new System.IO.FileInfo(fileName);

			ModelUtil.VerifyIsFile(System.IO.Path.Combine(path, fileName));
			ModelUtil.VerifyIsFile(System.IO.Path.Combine(path, prescriptionFileInfo.Name.Replace(prescriptionFileInfo.Extension, ".shx")));
			ModelUtil.VerifyIsFile(System.IO.Path.Combine(path, prescriptionFileInfo.Name.Replace(prescriptionFileInfo.Extension, ".dbf")));

			if (rxColumnName == null)
			{
				throw new ArgumentNullException("rxColumnName");
			}
			if (rxColumnName == string.Empty)
			{
				throw new ArgumentException("rxColumnName");
			}
			if (lossOfGPSRate < 0)
			{
				throw new ArgumentOutOfRangeException("lossOfGPSRate");
			}
			if (outOfFieldRate < 0)
			{
				throw new ArgumentOutOfRangeException("outOfFieldRate");
			}
			if (unitOfMeasure == null)
			{
				throw new ArgumentNullException("unitOfMeasure");
			}
			if (unitOfMeasure == string.Empty)
			{
				throw new ArgumentException("unitOfMeasure");
			}
			if (fileNameToSave == null)
			{
				throw new ArgumentNullException("fileNameToSave");
			}
			if (fileNameToSave == string.Empty)
			{
				throw new ArgumentException("fileNameToSave");
			}
			if (ModelUtil.ContainsIllegalFileNameChar(fileNameToSave, out illegalCharacters))
			{
				throw new ArgumentException("Illegal character(s) " + illegalCharacters + " in fileNameToSave");
			}
			ShapeFile prescriptionShapeFile = null;
			try
			{
				prescriptionShapeFile = new ShapeFile(System.IO.Path.Combine(path, fileName), true);
				var prescriptionGeos = prescriptionShapeFile.GetAllGeometries();

				// Must run before any drawing, because it rejects geometry whose coordinate system
				// this code cannot place.
				ProjectGeometry(prescriptionGeos, prescriptionShapeFile);

				var prescriptionParam = new Dictionary<string, object>
					{
												{"RxName", prescriptionFileInfo.Name.Replace(prescriptionFileInfo.Extension, "")},
												{"OutOfFieldRate", outOfFieldRate},
												{"LossofGPSRate", lossOfGPSRate},
												{"RxColumn", rxColumnName},
					};
				VariableRepresentation prescriptionRep = GetRepresentation(rxType);

				var shapeLayer = new ShapeLayer(prescriptionParam, GetUnitOfMeasure(unitOfMeasure), prescriptionRep)
					{
						RxType = rxType,
					};

				// Looks the column up by exact name. When no field matches, a default descriptor
				// comes back and its zero Length is what the check below tests.
				DbaseFieldDescriptor dbaseColumn = GetDbaseFieldColumn(prescriptionParam["RxColumn"].ToString(), prescriptionShapeFile.DBaseFile.DbaseFieldColumns);

				if (dbaseColumn.Length == 0)
				{
					throw new ArgumentException("Invalid RxColumn");
				}
				shapeLayer.PrescriptionSpatialDataTable = CreateDataTable(prescriptionGeos, dbaseColumn);
				shapeLayer.Rates = GetDistinctRates(shapeLayer, dbaseColumn);
				// The conversion is refused when the layer holds more than 254 distinct rates.
				if (shapeLayer.Rates.Count > 254)
				{
					throw new ArgumentOutOfRangeException("fileName", "Shape file contains more than 254 rates.");
				}
				// Runs inside the try, so the shapefile stays open during drawing and export, and
				// the finally block closes it even if either throws.
				return CreatePrescription(shapeLayer, prescriptionGeos, getShapeFileAsBitmap, fileNameToSave);
			}
			finally
			{
				if (prescriptionShapeFile != null)
				{
					prescriptionShapeFile.Close();
				}
			}
			
		}

		/// <summary>
		/// The order matters: legends are opened before GetAsBitmap, which reads LegendColors, and
		/// GetAsBitmap sets the extent fields that the MBR and the shape extent below depend on.
		/// </summary>
		private RxInfo CreatePrescription(ShapeLayer shapeLayer, GeometryObjects geometryObjects, bool getShapeFileAsBitmap,string fileNameToSave)
		{
			ShapeRasterLayer shapeLogicLayer = shapeLayer.GetLogicalLayer();
			shapeLayer.OpenLegends(shapeLogicLayer);

			shapeLayer.ShapeBitmap = GetAsBitmap(geometryObjects, shapeLayer);

			// The preview path stops here, before any layer is built or exported.
			if(getShapeFileAsBitmap)
			{
				return new RxInfo(shapeLayer.ShapeBitmap, shapeLayer.LegendColors);
			}


			IMBR rxMBR = _factory.CreateMBR(_maxLat, _minLat, _maxLon, _minLon);
			
			IPrescriptionLayer rxLayer = _factory.CreateRxLayer(fileNameToSave, shapeLayer.RxFieldErid, rxMBR, true);
			{
				rxLayer.LastModified = shapeLayer.LastModified;
				rxLayer.GeometryType = GeometryType.PolygonZ;
				rxLayer.FileName = fileNameToSave;
			}

			IPrescriptionData curRx = _factory.CreateRxData(shapeLayer.PrescriptionValue.ColumnName, shapeLayer.PrescriptionCropInputErid, shapeLayer.RxType);
			curRx.SourceUOM = shapeLayer.PrescriptionValue.SourceUnitOfMeasure.DomainID;
			curRx.TargetUOM = shapeLayer.PrescriptionValue.TargetUnitOfMeasure.DomainID;

			curRx.LossOfGpsRxRate = shapeLayer.LossOfGPSRate;
			curRx.OutOfFieldRxRate = shapeLayer.OutOfFieldRate;

			// Mirrors the polygon bounding box gathered while drawing.
			var extentSL = new GisExtent();
			extentSL.XMax = _maxLon;
			extentSL.XMin = _minLon;
			extentSL.YMax = _maxLat;
			extentSL.YMin = _minLat;
			shapeLayer.ShapeExtent = extentSL;

			shapeLogicLayer.EnsureOpened();
			// Taken after EnsureOpened; this extent, not the bitmap bounds, gives the output grid
			// its corners.
			var extent = shapeLogicLayer.UnprojectedLayerExtent;
			// Rates are copied as source values in the same order as shapeLayer.Rates.
			var rates = new List<double>(shapeLayer.Rates.Count);
			foreach (VariableNumber rate in shapeLayer.Rates)
			{
				rates.Add(rate.SourceValue);
			}
			curRx.RxRates = rates;

			UnitOfMeasure latLongUom = ((UnitCollection<UnitOfMeasure>)UnitSystemManager.Instance.UnitOfMeasures)["arcdeg"];

			var finalRxLayer = new DefRasterGridLayer(
				new DefSpatialExtent{
						South=new VariableNumber(RepresentationInstanceList.vrLatitude, latLongUom, extent.YMin), 
						West=new VariableNumber(RepresentationInstanceList.vrLongitude, latLongUom, extent.XMin), 
						North=new VariableNumber(RepresentationInstanceList.vrLatitude, latLongUom, extent.YMax), East=new VariableNumber(RepresentationInstanceList.vrLongitude, latLongUom, extent.XMax)
				},
				shapeLogicLayer.ColumnCount,
				shapeLogicLayer.RowCount);
			curRx.SpatialValue = finalRxLayer.AddSpatialValueInt32();

			rxLayer.Data = curRx;
			shapeLogicLayer.Start();
			// Each grid cell is selected in step with the logical layer. Only valid cells get a
			// rate index, and the rest keep whatever the grid holds by default.
			while (shapeLogicLayer.MoveNext())
			{
				var col = shapeLogicLayer.CurrentColumn;
				var row = shapeLogicLayer.CurrentRow;
				finalRxLayer.SetCurrentCell(col, row);

				if (shapeLogicLayer.IsCurrentCellValid)
				{
					((ISpatialValueInt32)curRx.SpatialValue).Value = shapeLogicLayer.GetCurrentRateIndex();
				}
			}
			shapeLogicLayer.End();
			rxLayer.RasterLayer = finalRxLayer;

			// The stream exports just this one layer.
			IFieldExportStream rxStream = _factory.CreateGlobalRxStream(shapeLayer.RxFieldErid, fileNameToSave);
			rxStream.PrescriptionLayers=new List<IPrescriptionLayer> { rxLayer };
			rxStream.Export();

			// The export path returns nothing; only the preview path yields an RxInfo.
			return null;
		}

		/// <summary>
		/// The bitmap covers the polygons' union box. Rate values are looked up in LegendColors, so
		/// each drawn rate needs a legend entry.
		/// </summary>
		private Bitmap GetAsBitmap(GeometryObjects geometryObjects, ShapeLayer shapeLayer)
		{
			GetLLMinMax(geometryObjects);

			Bitmap bitmap = CreateBitmap();

			Graphics graphics = Graphics.FromImage(bitmap);

			// Example: a longitude span of 0.024 over 2400 pixels gives 0.00001 degrees per pixel.
			_delX = (_maxLon - _minLon) / (double)bitmap.Width;
			_delY = (_maxLat - _minLat) / (double)bitmap.Height;

			_delX = (_delX < 0) ? (_delX * -1.0) : _delX;
			_delY = (_delY < 0) ? (_delY * -1.0) : _delY;

			double x, y;
			// LatLongToXY maps the minimum corner to (0,0), so left is 0 and top equals the bitmap
			// height.
			LatLongToXY(_maxLat, _maxLon, out x, out y);
			double top = y;

			LatLongToXY(_minLat, _minLon, out x, out y);
			double left = x;

			graphics.Clear(Color.White);

			// Translate prepends, so a point (x, y) ends at (x + left, top − y). Northern
			// latitudes land at the top of the image.
			var m = new System.Drawing.Drawing2D.Matrix(1, 0, 0, -1, 0, 0);
			m.Translate((float)left, -1 * (float)top);
			graphics.Transform = m;

			foreach (MyPolygon polygon in geometryObjects)
			{
				Region region = GetRegion(polygon);

				// Polygons without a drawable region or without a rate value stay white.
				if (region != null && polygon.AttributeValues[shapeLayer.PrescriptionValue.ColumnName] != null)
				{
					var rate =
						System.Convert.ToDouble(polygon.AttributeValues[shapeLayer.PrescriptionValue.ColumnName]);
					var b = new SolidBrush(shapeLayer.LegendColors[rate]);
					graphics.FillRegion(b, region);
				}
			}


			return bitmap;
		}

		/// <summary>
		/// With no polygons, the extent fields keep their earlier values.
		/// </summary>
		private void GetLLMinMax(GeometryObjects geometryObjects)
		{
			bool first = true;
			foreach (MyPolygon polygon in geometryObjects)
			{
				if (first)
				{
					first = false;
					_minLat = polygon.BoundingBox.YMin;
					_maxLat = polygon.BoundingBox.YMax;
					_minLon = polygon.BoundingBox.XMin;
					_maxLon = polygon.BoundingBox.XMax;
				}
				else
				{
					if (polygon.BoundingBox.YMin < _minLat)
					{
						_minLat = polygon.BoundingBox.YMin;
					}
					if (polygon.BoundingBox.YMax > _maxLat)
					{
						_maxLat = polygon.BoundingBox.YMax;
					}
					if (polygon.BoundingBox.XMin < _minLon)
					{
						_minLon = polygon.BoundingBox.XMin;
					}
					if (polygon.BoundingBox.XMax > _maxLon)
					{
						_maxLon = polygon.BoundingBox.XMax;
					}
				}
			}
		}

		/// <summary>
		/// Height comes from the north–south distance and width from the longitude/latitude span
		/// ratio. Example: a distance of 4000 with a ratio of 1.5 gives 4000×6000 = 24,000,000
		/// pixels, above max (5,242,880). The factor then rises in 0.5 steps: 1.5 gives 2666×3999,
		/// 2.0 gives 2000×3000, and 2.5 gives 1600×2400 = 3,840,000, where the loop stops.
		/// </summary>
		private Bitmap CreateBitmap()
		{

			const int max = 5 * 1024*1024;

			var prj = new CoordinateProjection();
			double divFactor = 1.0;

			double height = prj.GetDistance(_minLat, _minLon, _maxLat, _minLon);
			int y = (int)height;

			double lonLen = ((_maxLon - _minLon) / (_maxLat - _minLat)) * y;
			int x = (int)lonLen;

			double total = (double)x * (double)y;

			while (total > max)
			{
				divFactor += 0.5;

				height = prj.GetDistance(_minLat, _minLon, _maxLat, _minLon) / divFactor;
				y = (int)height;

				lonLen = ((_maxLon - _minLon) / (_maxLat - _minLat)) * y;
				x = (int)lonLen;

				total = (double)x * (double)y;
			}
			
			return new Bitmap(x, y);
		}

		/// <summary>
		/// Rings with fewer than three vertices are skipped. Exterior rings build the region, and
		/// interior rings are cut out of it with Exclude as holes.
		/// </summary>
		private Region GetRegion(MyPolygon polygon)
		{
			Region polyReg = null;

			foreach (MyRing exterior in polygon.Exteriors)
			{
				if (exterior.Vertices.Count > 2)
				{
					var points = new List<PointF>();
					foreach (MyPoint pt in exterior.Vertices)
					{
						double x, y;
						LatLongToXY(pt.Y, pt.X, out x, out y);
						points.Add(new PointF((float)x, (float)y));
					}
					if (points.Count > 0)
					{

						var gp = new System.Drawing.Drawing2D.GraphicsPath();
						gp.AddPolygon(points.ToArray());
						polyReg = new Region(gp);

					}
				}
			}

			foreach (MyRing interior in polygon.Interiors)
			{
				if (interior.Vertices.Count > 2)
				{
					var points = new List<PointF>();
					foreach (MyPoint pt in interior.Vertices)
					{
						double x, y;
						LatLongToXY(pt.Y, pt.X, out x, out y);
						points.Add(new PointF((float)x, (float)y));
					}
					if (points.Count > 0)
					{
						var gp = new System.Drawing.Drawing2D.GraphicsPath();
						gp.AddPolygon(points.ToArray());

						// When no exterior ring qualified, the first interior ring becomes the
						// region and later ones are cut from it.
						if (polyReg == null)
						{
							polyReg = new Region(gp);
						}
						else
						{
							polyReg.Exclude(gp);
						}

					}
				}
			}

			return polyReg;
		}

		/// <summary>
		/// Only valid after GetAsBitmap has set the deltas. Example: lat = minLat + 0.001 with
		/// _delY = 0.00001 gives y = 100.
		/// </summary>
		private void LatLongToXY(double lat, double lon, out double x, out double y)
		{
			y = (lat - _minLat) / _delY;
			x = (lon - _minLon)/ _delX;
		}

		/// <summary>
		/// Without a projection file, coordinates must lie within ±180 longitude and ±90 latitude
		/// or the input is rejected. With a projection file, nothing is checked here.
		/// </summary>
		private void ProjectGeometry(GeometryObjects geos, ShapeFile prescriptionShapeFile)
		{
			if (prescriptionShapeFile.ProjectionFile == null)
			{
				//check if geos is in Lat Long if not throw an exception
				if (!geos.CheckCoordinateRange(-180, 180, -90, 90))
					throw new ArgumentException("Unsupported Coordinate System");
			}
		}

		private static DbaseFieldDescriptor GetDbaseFieldColumn(string fieldName, IEnumerable<DbaseFieldDescriptor> dbaseColumns)
		{
			var dbasefieldColumn=new DbaseFieldDescriptor();
			foreach (var colDesc in dbaseColumns)
			{
				if (colDesc.FieldName != fieldName)
				{
					continue;
				}
				dbasefieldColumn = colDesc;
				break;
			}
			return dbasefieldColumn;
		}

		/// <summary>
		/// Builds two columns: the rate attribute and the geometry as WKB bytes. The loop fills
		/// every column but the last from the polygon's attributes by name, then writes the encoded
		/// geometry into the last slot.
		/// </summary>
		private DataTable CreateDataTable(GeometryObjects geos, DbaseFieldDescriptor attribute)

		{
			var dataTable = new DataTable();
			dataTable.Columns.Add(attribute.FieldName, attribute.FieldType);
			var column = new DataColumn("Geometry", typeof(byte[]));
			dataTable.Columns.Add(column);

			//Store geo values in data table
			var geometryEncoding = new WKBFormat();

			// Rows are loaded inside BeginLoadData/EndLoadData, and LoadDataRow with true accepts
			// each row as unchanged.
			dataTable.BeginLoadData();
			foreach (GeometryObject geo in geos)
			{
				var dataRow = new object[dataTable.Columns.Count];
				int i;
				for (i = 0; i < dataTable.Columns.Count - 1; i++)
				{
					dataRow[i] = geo.AttributeValues[dataTable.Columns[i].ColumnName];
				}
				dataRow[i] = geometryEncoding.WriteGeometryObject(geo);
				dataTable.LoadDataRow(dataRow, true);
			}
			dataTable.EndLoadData();

			return dataTable;
		}

		private List<VariableNumber> GetDistinctRates(ShapeLayer shapeLayer, DbaseFieldDescriptor dbasefieldColumn)
		{
			// ToTable with distinct=true keeps one row per different rate value, in the order they
			// first appear.
			DataTable distinctRates = shapeLayer.PrescriptionSpatialDataTable.DefaultView.ToTable(true, dbasefieldColumn.FieldName);
			var rates = new List<VariableNumber>();
			foreach (DataRow row in distinctRates.Rows)
			{
				var dataType = shapeLayer.PrescriptionSpatialDataTable.Columns[dbasefieldColumn.FieldName].DataType;
				object gotValue = row[0];
				// For double or float columns, each non-null value is wrapped in a VariableNumber
				// with the layer's representation and unit. A float is unboxed as float and then
				// widened to double.
				if (dataType == typeof(double) || dataType == typeof(float))
				{
					if (row[0] != null && row[0] != DBNull.Value)
					{
						double val = (dataType == typeof(double)) ? (double)(gotValue) : (float)gotValue;

						gotValue = new VariableNumber(shapeLayer.RxRepresentation, shapeLayer.RxUnitOfMeasure, val);
					}
					else
					{
						// A polygon without a rate gets no rate and no legend.
						continue;
					}
				}
				rates.Add(((VariableNumber)gotValue));
			}
			return rates;
		}

		/// <summary>
		/// Any type not listed returns null.
		/// </summary>
		private static VariableRepresentation GetRepresentation(PrescriptionType prescriptionType)
		{
			VariableRepresentation prescriptionRep = null;

			switch (prescriptionType)
			{
				case PrescriptionType.PlantRate:
					prescriptionRep = RepresentationManager.Instance.Representations[50] as VariableRepresentation;
					break;
				case PrescriptionType.MachineSetting:
					prescriptionRep = RepresentationManager.Instance.Representations[46] as VariableRepresentation;
					break;
				case PrescriptionType.ForcedNitrogen:
					prescriptionRep = RepresentationManager.Instance.Representations[60] as VariableRepresentation;
					break;
				case PrescriptionType.None:
					prescriptionRep = RepresentationManager.Instance.Representations[56] as VariableRepresentation;
					break;
			}
			return prescriptionRep;
		}

		/// <summary>
		/// Any failure in the unit lookup, such as an unknown id, is rethrown as ArgumentException.
		/// </summary>
		private UnitOfMeasure GetUnitOfMeasure(string domainid)
		{
			try
			{
				return ((UnitCollection<UnitOfMeasure>)UnitSystemManager.Instance.UnitOfMeasures)[domainid];
			}
			catch (Exception)
			{
			 throw new ArgumentException("Invalid Domain ID");
			}
		}
	}

	/// <summary>
	/// Read-only holder for the preview bitmap and the rate-to-colour legend. It keeps the
	/// references it is given.
	/// </summary>
	public class RxInfo:IRxInfo
	{
		private readonly Bitmap _prescriptionBitmap;
		private readonly Dictionary<double, Color> _legend;

		public RxInfo(Bitmap prescriptionBitmap ,Dictionary<double,Color> legend )
		{
			_prescriptionBitmap = prescriptionBitmap;
			_legend = legend;
		}

		public Bitmap PrescriptionBitmap
		{
			get { return _prescriptionBitmap; }
		}

		public Dictionary<double, Color> Legend
		{
			get { return _legend; }
		}
	}
}
