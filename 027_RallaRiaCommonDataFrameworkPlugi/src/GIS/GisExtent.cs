/*
 * Describes an axis-aligned box by four coordinates and tests whether it overlaps another box; a
 * missing box always counts as overlapping, and boxes that only share an edge overlap too.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS
{
 public struct GisExtent
 {
  public double XMin;
  public double XMax;
  public double YMin;
  public double YMax;

  public bool IsEmpty()
  {
   return XMax==0 && XMin==0 && YMax==0 && YMin==0 || XMax== -1 && XMin==1 && YMax== -1 && YMin==1;
  }

  public bool Intersects(GisExtent? rect)
  {
   if(!rect.HasValue)
    return true;
   if(rect.Value.XMin>XMax || rect.Value.XMax<XMin
    || rect.Value.YMin>YMax || rect.Value.YMax<YMin)
    return false;

   return true;
  }
 }
}
