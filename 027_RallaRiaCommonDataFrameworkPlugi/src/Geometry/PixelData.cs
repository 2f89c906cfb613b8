/*
 * Explicit field offsets put one pixel's three bytes in blue, green, red order: blue at 0, green
 * at 1, red at 2.
 */
using System.Runtime.InteropServices;


namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
	[StructLayout(LayoutKind.Explicit)]
	public struct PixelData  
	{
		[FieldOffset(0)] public byte Blue;
		[FieldOffset(1)] public byte Green;
		[FieldOffset(2)] public byte Red;
	}
}
