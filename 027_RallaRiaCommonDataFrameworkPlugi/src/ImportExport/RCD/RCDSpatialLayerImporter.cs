///<summary>Methods for importing ISpatial* from legacy file formats such as shape and raster.</summary>
using System;
using System.Collections;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using SpatialLayerType = RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor.SpatialLayerType;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
	/// <summary>
	/// Static entry points that build shape layers from a .shp file and raster layers from a raster
	/// grid file. Attribute planes are then filled through a ColumnReader opened on the same path.
	/// Shape import reads geometry first and attributes second, because attribute values are
	/// assigned by walking the layer's shapes in order.
	/// </summary>
	public class RCDSpatialLayerImporter
	{
		/// <summary>import a .shp format spatial layer (ISpatialShapeLayer)</summary>
		/// <param name="filePathName">the name and path of the .shp file</param>
		/// <param name="dataPlaneDefinitions">if data is in the spatial layer's column files (.dbf, .atd files), you can specify how to import it as part of the spatial layer</param>
		/// <param name="spatialShapeLayerType">the type of spatial layer</param>
		/// <param name="processSlope">whether or not to process slope data from the .shp file</param>
		/// <param name="slope">the ISpatialValueDouble object that slope will be saved in</param>
		public static ISpatialShapeLayer ImportShapeLayer(string filePathName,
							 DataPlaneDefinition[] dataPlaneDefinitions, 
							 SpatialShapeLayerType spatialShapeLayerType, 
							 bool processSlope, ref ISpatialValueDouble slope)
		{
			// Same as the full overload, with no marker points appended between shapes.
			return ImportShapeLayer(filePathName, dataPlaneDefinitions, spatialShapeLayerType, processSlope, ref slope, false);
		}//method

		/// <summary>import a .shp format spatial layer (ISpatialShapeLayer)</summary>
		/// <param name="filePathName">the name and path of the .shp file</param>
		/// <param name="dataPlaneDefinitions">if data is in the spatial layer's column files (.dbf, .atd files), you can specify how to import it as part of the spatial layer</param>
		/// <param name="spatialShapeLayerType">the type of spatial layer</param>
		/// <param name="processSlope">whether or not to process slope data from the .shp file</param>
		/// <param name="slope">the ISpatialValueDouble object that slope will be saved in</param>
		public static ISpatialShapeLayer ImportShapeLayer(string filePathName,
							 DataPlaneDefinition[] dataPlaneDefinitions, 
							 SpatialShapeLayerType spatialShapeLayerType, 
							 bool processSlope, ref ISpatialValueDouble slope, bool addExtraPointBetweenShapes)
		{
			// The reader's layer type is checked before the layer is created, and ReadPoints
			// closes the reader. ProcessDataPlaneDefinitions opens its own ColumnReader, so it
			// must run after all shapes exist.
			ShapeReader shapeReader = OpenShapeReader(filePathName);
			DefShapeLayerBase shapeLayer = CreateShapeLayer(spatialShapeLayerType);

			ReadPoints(shapeReader, shapeLayer, processSlope, ref slope, addExtraPointBetweenShapes);

			// A null or empty definition array skips attribute import, leaving only the geometry
			// and slope.
			if (dataPlaneDefinitions != null && dataPlaneDefinitions.Length > 0)
			{
				ProcessDataPlaneDefinitions(dataPlaneDefinitions, shapeLayer, filePathName);
			}
			return (ISpatialShapeLayer) shapeLayer;
		}
		/// <summary>import a .shp format spatial layer (ISpatialShapeLayer), slope is added as byte[] arrays instead of doubles</summary>
		/// <param name="filePathName">the name and path of the .shp file</param>
		/// <param name="dataPlaneDefinitions">if data is in the spatial layer's column files (.dbf, .atd files), you can specify how to import it as part of the spatial layer</param>
		/// <param name="spatialShapeLayerType">the type of spatial layer</param>
		/// <param name="processSlope">whether or not to process slope data from the .shp file</param>
		/// <param name="slope">the ISpatialValueByteArray object that slope will be saved in</param>
		public static ISpatialShapeLayer ImportShapeLayer(string filePathName,
							 DataPlaneDefinition[] dataPlaneDefinitions, 
							 SpatialShapeLayerType spatialShapeLayerType,
							 bool convertPartsToShapes,
							 bool processSlope, ref ISpatialValueByteArray slope)
		{
			// Here slope goes into a byte-array value that holds a shape's point slopes back to
			// back. convertPartsToShapes decides whether an output shape is a whole source shape
			// or a single part of one.
			ShapeReader shapeReader = OpenShapeReader(filePathName);
			DefShapeLayerBase shapeLayer = CreateShapeLayer(spatialShapeLayerType);
			
			ReadPoints(shapeReader, shapeLayer, convertPartsToShapes, processSlope, ref slope);

			if (dataPlaneDefinitions != null && dataPlaneDefinitions.Length > 0)
			{
				ProcessDataPlaneDefinitions(dataPlaneDefinitions, shapeLayer, filePathName);
			}
			return (ISpatialShapeLayer) shapeLayer;
		}

		static ShapeReader OpenShapeReader(string filePathName)
		{
			ShapeReader shapeReader = new ShapeReader();
			shapeReader.Open(filePathName);
			// A file whose header reports any other layer type is rejected with ArgumentException,
			// which names both the expected and the found type.
			if (shapeReader.SpatialHeader.LayerType != SpatialLayerType.SHAPE_LAYER_TYPE)
			{
				throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, SpatialTools.IncorrectFileType, SpatialLayerType.SHAPE_LAYER_TYPE, shapeReader.SpatialHeader.LayerType));
			}
			return shapeReader;
		}

		static DefShapeLayerBase CreateShapeLayer(SpatialShapeLayerType spatialShapeLayerType)
		{
			// Both axes use the arc-degree unit, looked up by key from the unit system.
			var arcDegUOM = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
			DefShapeLayerBase shapeLayer = null;
			switch (spatialShapeLayerType)
			{
				case SpatialShapeLayerType.point:
					shapeLayer = new DefPointShapeLayer(arcDegUOM, arcDegUOM);
					break;
				case SpatialShapeLayerType.polygon:
					shapeLayer = new DefPolygonShapeLayer(arcDegUOM, arcDegUOM);
					break;
				case SpatialShapeLayerType.line:
					shapeLayer = new DefLineShapeLayer(arcDegUOM, arcDegUOM);
					break;
				// Any other enum value throws ArgumentException.
				default:
					throw new ArgumentException(SpatialTools.UnrecognizedShapeType, spatialShapeLayerType.ToString());
			}
			//what format these values are stored in in the .shp source file
			shapeLayer.SourceProjection = new GeographicProjection();
			return shapeLayer;
		}

		/// <summary>
		/// When processSlope is false, the caller's slope reference is passed on unchanged. Only
		/// point layers write slope values; line and polygon import ignores slope.
		/// </summary>
		static void ReadPoints(ShapeReader shapeReader, DefShapeLayerBase shapeLayer, bool processSlope, ref ISpatialValueDouble slope, bool addExtraPointEndOfShape)
		{			
			if (processSlope)
			{
				slope = shapeLayer.AddSpatialValueDouble();
			}
			if (shapeLayer is DefPointShapeLayer)
			{
				ReadPointShapeLayer(shapeReader, shapeLayer, slope, addExtraPointEndOfShape);
			}
			else
			{
				ReadLineOrPolygonShape(shapeReader, shapeLayer);
			}
			shapeReader.Close();
		}

		private static void ReadLineOrPolygonShape(ShapeReader shapeReader, DefShapeLayerBase shapeLayer)
		{
			// Mirrors the file's nesting: each ReadShape starts a shape, each ReadPart starts a
			// part, and ReadPoint returns null at the end of a part.
			while (shapeReader.ReadShape())
			{
				var shape = shapeLayer.NewShape();
				while (shapeReader.ReadPart())
				{
					var part = shape.NewPart();
					SpatialPoint spatialPoint;
					while ((spatialPoint = shapeReader.ReadPoint()) != null)
					{
						part.NewPoint().SetXY(spatialPoint.X, spatialPoint.Y);
					}
				}
			}
		}

		/// <summary>
		/// Each source point becomes its own one-point shape, so source shapes and parts are
		/// flattened. For example, a shape of 2 parts with 3 points each yields 6 shapes, or 7 when
		/// the marker point is added.
		/// </summary>
		static void ReadPointShapeLayer(ShapeReader shapeReader, DefShapeLayerBase shapeLayer, ISpatialValueDouble slope, bool addExtraPointEndOfShape)
		{
			while (shapeReader.ReadShape())
			{
				while (shapeReader.ReadPart())
				{
					SpatialPoint spatialPoint;
					while ((spatialPoint = shapeReader.ReadPoint()) != null)
					{
						AddPoint(shapeLayer, slope, spatialPoint.X, spatialPoint.Y, spatialPoint.Slope);
					}

				}
				// The marker point (-999.9, -999.9) with slope 999.9 is appended once per source
				// shape, after all of its parts.
				if (addExtraPointEndOfShape)
				{
					AddPoint(shapeLayer, slope, -999.9, -999.9, 999.9);
				}
			}
		}

		/// <summary>
		/// Creates the shape, part and point first, then writes the slope. object.Equals skips the
		/// write when slope is null, as it is when processSlope was false and the caller passed
		/// null.
		/// </summary>
		private static void AddPoint(DefShapeLayerBase shapeLayer, ISpatialValueDouble slope, double x, double y, double slopeValue)
		{
			shapeLayer.NewShape().NewPart().NewPoint().SetXY(x, y);
			if (!Equals(slope, null))
			{
				slope.Value = slopeValue;
			}
		}

		/// <summary>
		/// With convertPartsToShape, each source part becomes a shape with its own slope buffer.
		/// Without it, each source shape becomes one shape, and its parts' slopes run through a
		/// single buffer in point order.
		/// </summary>
		static void ReadPoints(ShapeReader shapeReader, DefShapeLayerBase shapeLayer, bool convertPartsToShape, bool processSlope, ref ISpatialValueByteArray slope)
		{
			if (processSlope)
			{
				slope = shapeLayer.AddSpatialvalueByteArray();
			}
			// A fresh MemoryStream and writer are created for each output shape, at whichever
			// level that shape is created.
			MemoryStream memoryStream = null;
			BinaryWriter writer = null;
			while (shapeReader.ReadShape())
			{
				IShape shape = null;
				if (!convertPartsToShape)
				{
					shape = shapeLayer.NewShape();
					memoryStream = new MemoryStream();
					writer = new BinaryWriter(memoryStream);
				}
				while (shapeReader.ReadPart())
				{
					if (convertPartsToShape)
					{
						shape = shapeLayer.NewShape();
						memoryStream = new MemoryStream();
						writer = new BinaryWriter(memoryStream);
					}
					var part = shape.NewPart();
					SpatialPoint spatialPoint;
					while ((spatialPoint = shapeReader.ReadPoint()) != null)
					{
						part.NewPoint().SetXY(spatialPoint.X, spatialPoint.Y);
						// Each slope is appended in BinaryWriter's little-endian form, one value
						// per point.
						if (processSlope && !Equals(slope, null))
						{
							writer.Write(spatialPoint.Slope);
						}
					}
					// When each part is its own shape, the part's bytes are stored as soon as its
					// points are read.
					if (convertPartsToShape && processSlope && !Equals(slope, null))
					{
						WriteToBuffer(slope, memoryStream, writer);
					}
				}
				// Otherwise the whole source shape's bytes are stored once all of its parts are
				// read.
				if (!convertPartsToShape && processSlope && !Equals(slope, null))
				{
					WriteToBuffer(slope, memoryStream, writer);
				}
			}
			shapeReader.Close();
		}

		static void WriteToBuffer(ISpatialValueByteArray slope, MemoryStream memoryStream, BinaryWriter writer)
		{
			// GetBuffer returns the whole internal array, which can be larger than the data
			// written, so only Length bytes are copied. For example, a 256-byte buffer holding 24
			// written bytes gives a 24-byte value.
			byte[] copy = new byte[memoryStream.Length];
			Array.Copy(memoryStream.GetBuffer(), copy, memoryStream.Length);
			slope.Value = copy;
			// The writer is closed only after the copy, because closing it also closes the
			// MemoryStream, and Length would then throw.
			writer.Close();
		}

		/// <summary>
		/// Each definition is registered under its ColumnID and given a layer value that matches
		/// its concrete type. A duplicate ColumnID makes Hashtable.Add throw, and an unlisted type
		/// throws ApplicationException before any column is read.
		/// </summary>
		static void ProcessDataPlaneDefinitions(DataPlaneDefinition[] dataPlaneDefinitions, DefShapeLayerBase shapeLayer, String filePathName)
		{
			Hashtable dataPlaneHashTable = new Hashtable();
			foreach (var dataPlaneDefinition in dataPlaneDefinitions)
			{
				dataPlaneHashTable.Add(dataPlaneDefinition.ColumnID, dataPlaneDefinition); 
				if (dataPlaneDefinition is DataPlaneDefinitionVariableRepresentation)
				{
					var definitionVariableRepresentation = (DataPlaneDefinitionVariableRepresentation) dataPlaneDefinition;
					dataPlaneDefinition.SpatialValue = shapeLayer.AddSpatialValueRepresentationNumber(
							definitionVariableRepresentation.VariableRepresentation,
							definitionVariableRepresentation.UomSource,
							definitionVariableRepresentation.UomTarget);
				}
				else if (dataPlaneDefinition is DataPlaneDefinitionDefinedTypeRepresentation)
				{
					DataPlaneDefinitionDefinedTypeRepresentation definitionDefinedTypeRepresentation =
					 (DataPlaneDefinitionDefinedTypeRepresentation) dataPlaneDefinition;
					dataPlaneDefinition.SpatialValue = shapeLayer.AddSpatialValueDefinedType(definitionDefinedTypeRepresentation.DefinedRepresentation);
				}
				else if (dataPlaneDefinition is DataPlaneDefinitionNumber)
				{
					var definitionNumber = (DataPlaneDefinitionNumber) dataPlaneDefinition;
					dataPlaneDefinition.SpatialValue = shapeLayer.AddSpatialValue(definitionNumber.UomSource, definitionNumber.UomTarget);
				}
				else if (dataPlaneDefinition is DataPlaneDefintionBool)
				{
					dataPlaneDefinition.SpatialValue = shapeLayer.AddSpatialValueBool();
				}
				else if (dataPlaneDefinition is DataPlaneDefinitionInt32)
				{
					dataPlaneDefinition.SpatialValue = shapeLayer.AddSpatialValueInt32();
				}
				else if (dataPlaneDefinition is DataPlaneDefinitionInt64)
				{
					dataPlaneDefinition.SpatialValue = shapeLayer.AddSpatialValueInt32();
				}
				else if (dataPlaneDefinition is DataPlaneDefinitionByte)
				{
					dataPlaneDefinition.SpatialValue = shapeLayer.AddSpatialValueByte();
				}
				else
				{
					throw new ApplicationException(string.Format(System.Globalization.CultureInfo.CurrentCulture, SpatialTools.UnexpectedDataPlaneType, dataPlaneDefinition.GetType(), dataPlaneDefinition.ColumnID));
				}
			}	
			var columnReader = new ColumnReader();
			columnReader.Open(filePathName);
			SpatialColumnDef columDefinition;
			// The column file is consumed strictly in order. Every column, wanted or not, is read
			// through one row per shape, so the reader stays aligned for the next column.
			while ((columDefinition = columnReader.ReadColumn())!=null)
			{
				// The lookup is an exact key match through Hashtable equality, unlike the
				// case-insensitive substring match used for raster planes.
				if (dataPlaneHashTable.Contains(columDefinition.ColumnID))
				{
					var dataPlaneDefinition = (DataPlaneDefinition)dataPlaneHashTable[columDefinition.ColumnID];
					// Resetting the cursor makes values come in the same shape order in which the
					// geometry was read.
					shapeLayer.ResetShapeCursor();
					while (shapeLayer.MoveToNextShape())
					{
						dataPlaneDefinition.ImportShapeData(columnReader);
					}
				}
				else
				{
					// Columns without a definition are skipped by reading and discarding one row
					// per shape.
					shapeLayer.ResetShapeCursor();
					while (shapeLayer.MoveToNextShape())
					{
						columnReader.ReadRow();
					}
				}
			}
			columnReader.Close();
		}

		/// <summary>import a raster grid layer, which is a 2D square grid of spaced cells with zero or more data values layered in</summary>
		/// <param name="filePath">the .rcd rasterGrid file path name</param>
		/// <param name="dataPlanes">array of DataPlaneDefinitions for .atd file</param>
		public static ISpatialRasterLayer ImportRasterLayer(string filePath, DataPlaneDefinition[] dataPlanes)
		{
			// An InvalidOperationException thrown while opening, building or importing makes the
			// method return null; this includes Single finding no matching plane or several. Other
			// exceptions propagate. The finally block closes both readers on every path.
			var rasterGridInfo = new RasterGridReader();
			var dataPlaneReader = new ColumnReader();
			try
			{
				dataPlaneReader.Open(filePath);
				rasterGridInfo.Open(filePath);
				// The grid takes its extent in arc degrees and its column and row counts from the
				// raster header.
				var rasterGridLayer = new DefRasterGridLayer(GetExtent(rasterGridInfo.RasterGridInfo.RasterExtent),
					(int)rasterGridInfo.RasterGridInfo.Columns, (int)rasterGridInfo.RasterGridInfo.Rows);
				// All spatial values are added before any data is read, so every plane exists on
				// the layer when the cells are filled.
				AddSpatialValues(dataPlanes, rasterGridLayer);
				ImportDataFromDataPlanes(dataPlaneReader, dataPlanes, rasterGridLayer);
				return rasterGridLayer;
			}
			catch (InvalidOperationException)
			{
				return null;
			}
			finally 
			{
				rasterGridInfo.Close();
				dataPlaneReader.Close();
			}
		}

		/// <summary>
		/// Wraps the raw extent numbers in arc-degree values, with East and West in the longitude
		/// domain and North and South in the latitude domain.
		/// </summary>
		static ISpatialExtent GetExtent(SpatialExtent extent)
		{
			return new DefSpatialExtent
				{
					East = new VariableNumber(RepresentationInstanceList.vrLongitude.DomainId, "arcdeg", extent.East),
					West = new VariableNumber(RepresentationInstanceList.vrLongitude.DomainId, "arcdeg", extent.West),
					North = new VariableNumber(RepresentationInstanceList.vrLatitude.DomainId, "arcdeg", extent.North),
					South = new VariableNumber(RepresentationInstanceList.vrLatitude.DomainId, "arcdeg", extent.South)
				};
		}

		static void AddSpatialValues(DataPlaneDefinition[] dataPlanes, DefRasterGridLayer rasterGridLayer)
		{
			// dataPlanes must not be null. Each definition gets exactly one value on the layer.
			foreach (DataPlaneDefinition dataPlaneDefinition in dataPlanes)
			{
				dataPlaneDefinition.SpatialValue = GetSpatialValue(dataPlaneDefinition, rasterGridLayer);
			}
		}

		static void ImportDataFromDataPlanes(ColumnReader columnReader, DataPlaneDefinition[] dataPlanes, DefRasterGridLayer rasterGridLayer)
		{
			var columDefinition = columnReader.ReadColumn();
			while (columDefinition != null)
			{
				// A column matches a definition when either lowercase ID contains the other, so
				// column "elev" matches plane "Elevation". Single throws InvalidOperationException
				// when no definition or more than one matches.
				var dataPlaneDefinition = dataPlanes.Single(d =>
					{
						var columnID = columDefinition.ColumnID.ToLower();
						var dataPlaneID = d.ColumnID.ToLower();
						return dataPlaneID.Contains(columnID) || columnID.Contains(dataPlaneID);
					});
				ImportDataFromDataPlane(columnReader, dataPlaneDefinition, rasterGridLayer);
				columDefinition = columnReader.ReadColumn();
			}
		}

		static void ImportDataFromDataPlane(ColumnReader columnReader, DataPlaneDefinition dataPlane, DefRasterGridLayer rasterGridLayer)
		{
			// Cells are visited row by row, with the column index varying fastest and one value
			// per cell. A 3×2 grid reads (0,0), (1,0), (2,0), (0,1), (1,1), (2,1), so the column
			// data must be stored in that order.
			for (int rowIndex = 0; rowIndex < rasterGridLayer.CellRowCount; rowIndex++)
			{
				for (int columnIndex = 0; columnIndex < rasterGridLayer.CellColumnCount; columnIndex++)
				{
					rasterGridLayer.SetCurrentCell(columnIndex, rowIndex);
					dataPlane.ImportShapeData(columnReader);
				}
			}
		}

		static ISpatialValue GetSpatialValue(DataPlaneDefinition dataPlane, DefRasterGridLayer rasterGridLayer)
		{
			// Only Int32, variable-representation and number definitions are supported. Any other
			// kind throws NotSupportedException, which ImportRasterLayer's handler does not catch.
			if (dataPlane is DataPlaneDefinitionInt32)
			{
				return rasterGridLayer.AddSpatialValueInt32();
			}
			DataPlaneDefinitionVariableRepresentation dataDataPlaneDefinitionVariableRepresentation = dataPlane as DataPlaneDefinitionVariableRepresentation;
			if (dataDataPlaneDefinitionVariableRepresentation != null)
			{
				return rasterGridLayer.AddSpatialValueRepresentationNumber(dataDataPlaneDefinitionVariableRepresentation.VariableRepresentation,
					dataDataPlaneDefinitionVariableRepresentation.UomSource,
					dataDataPlaneDefinitionVariableRepresentation.UomTarget);
			}
			DataPlaneDefinitionNumber dataPlaneDefinitionNumber = dataPlane as DataPlaneDefinitionNumber;
			if (dataPlaneDefinitionNumber != null)
			{
				return rasterGridLayer.AddSpatialValue(dataPlaneDefinitionNumber.UomSource, dataPlaneDefinitionNumber.UomTarget);
			}
			throw new NotSupportedException();
		}
	}
}
