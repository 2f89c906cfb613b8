using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
	/// <summary>
	/// Only the first two members have explicit values; the rest count up from 2, as the trailing
	/// comments show. Inserting a member shifts every later code, so add new ones only at the end.
	/// </summary>
	enum SpatialStatusCode
	{
		SP_SUCCESS = 0,											// - 00, 
		SP_FAIL = 1,

		/// <summary>
		/// File open failed
		/// </summary>
		SP_FILE_OPEN_FAIL,											// - 02,   File open failed
		SP_FILE_FLUSH_FAIL,											// - 03,   File flushed failed
		SP_FILE_CLOSE_FAIL,											// - 04,   File close failed
		SP_FILE_ALREADY_OPEN_FAIL,									// - 05,   File already open fail cannot open
		SP_FILE_NOT_OPEN_FAIL,										// - 06,   File not open fail cannot perform task

		SP_STREAM_ADVANCE_FAIL,										// - 07,   Could not advance stream.

		SP_INVALID_VERSION_FAIL, 									// - 08,   Invalid shape layer version

		SP_INVALID_LAYER_TYPE_FAIL,									// - 09,  Invalid shape layer type for processing.
		SP_INVALID_FILE_TYPE_FAIL,									// - 10,  Invalid file type for processing.


		SP_HEADER_READ_FAIL,										// - 11,   Shape layer header read failure
		SP_LAYER_READ_FAIL,											// - 12,   Shape layer read failure
		SP_SHAPE_READ_FAIL, 										// - 13,   Shape read failure
		SP_PART_READ_FAIL,											// - 14,   Part read failure
		SP_POINT_READ_FAIL,											// - 15,   Point read failure
		SP_COLUMN_SET_READ_FAIL,									// - 16,   Column set read failure
		SP_COLUMN_DEF_READ_FAIL,									// - 17,   Column definition read failure
		SP_ROW_READ_FAIL,											// - 18,   Row read failure


		/// <summary>
		/// These end-of codes report that iteration has run past the last item, not that data is
		/// corrupt.
		/// </summary>
		SP_END_OF_SHAPES_REACHED_FAIL,								// - 19,
		SP_END_OF_PARTS_REACHED_FAIL,								// - 20,
		SP_END_OF_POINTS_REACHED_FAIL,								// - 21,
		SP_END_OF_COLUMNS_REACHED_FAIL,								// - 22,
		SP_END_OF_ROWS_REACHED_FAIL,								// - 23,


		SP_HEADER_WRITE_FAIL,										// - 24,   Shape layer header write failure
		SP_LAYER_WRITE_FAIL,										// - 25,   Shape layer write failure
		SP_SHAPE_WRITE_FAIL,										// - 26,   Shape write failure
		SP_PART_WRITE_FAIL,											// - 27,   Part write failure
		SP_POINT_WRITE_FAIL,										// - 28,   Point write failure
		SP_COLUMN_SET_WRITE_FAIL,									// - 29,   Column set write failure
		SP_COLUMN_DEF_WRITE_FAIL,									// - 30,   Column definition write failure
		SP_ROW_WRITE_FAIL,											// - 31,   Row write failure


		/// <summary>
		/// These codes cover rewriting counts after items have been written.
		/// </summary>
		SP_SHAPE_COUNT_UPDATE_FAIL,									// - 32,   Shape count update failure
		SP_PART_COUNT_UPDATE_FAIL,									// - 33,   Part count update failure
		SP_POINT_COUNT_UPDATE_FAIL, 								// - 34,   Point count update failure
		SP_COLUMN_DEF_COUNT_UPDATE_FAIL,							// - 35,   Column definition count update failure
		SP_ROW_COUNT_UPDATE_FAIL,									// - 36,   Row count update failure


		SP_NO_LAYER_DEFINED_FAIL,									// - 37,   No layer defined cannot process
		SP_NO_SHAPE_DEFINED_FAIL,									// - 38,   No shape defined cannot process
		SP_NO_PART_DEFINED_FAIL,									// - 39,   No part defined cannot process
		SP_NO_COLUMN_SET_DEFINED_FAIL,								// - 40,   No column set defined cannot process
		SP_NO_COLUMN_DEF_DEFINED_FAIL,								// - 41,   No column definition defined cannot process
	}



	public enum SpatialFileType
	{
		SHAPE_FILE_TYPE, 
		DATA_FILE_TYPE
	}

	/// <summary>
	/// Inside this namespace this enum hides Interfaces.SpatialLayerType, so code here must qualify
	/// the interface version to use it.
	/// </summary>
	public enum SpatialLayerType
	{
		SHAPE_LAYER_TYPE,
		RASTER_GRID_LAYER_TYPE
	}

	/// <summary>
	/// Raster grids are treated as a shape type here, unlike ShapeType in Interfaces.
	/// </summary>
	public enum SpatialShapeType 
	{
		POINT_SHAPE_TYPE, 
		LINE_SHAPE_TYPE, 
		POLYGON_SHAPE_TYPE, 
		RASTER_GRID_SHAPE_TYPE
	}

	public enum SpatialColumnType
	{
		CT_R8,      
		CT_R4,     
		CT_I4,     
		CT_I2,     
		CT_I1,     
		CT_U4,     
		CT_U2,     
		CT_U1      
	}
}
