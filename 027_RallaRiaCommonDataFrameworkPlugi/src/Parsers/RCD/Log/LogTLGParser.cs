using System.IO;


namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
	/// <summary>
	/// This is how a log file calls for a stream.
	/// </summary>
	public delegate Stream StreamCreator(out long size);
}
