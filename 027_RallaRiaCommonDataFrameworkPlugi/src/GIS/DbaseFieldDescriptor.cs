/*
 * Describes one dBase field by name, .NET type, length, address and decimal count.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS
{
	public struct DbaseFieldDescriptor
	{
		public string FieldName;
		public System.Type FieldType;
		public int Length;
		public int Address;
		public int Decimals;
	}
}
