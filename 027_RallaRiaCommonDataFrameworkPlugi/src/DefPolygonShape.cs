/*
 * Keeps the polygons of one polygon shape as an ordered list of DefPolygon parts behind a part
 * cursor, using the same reset-then-move pattern as the line shape. Extent merges each polygon's
 * extent through SpatialExtentOperator using that shared cursor. GetAsWKB writes the polygons as
 * little-endian well-known binary in target-unit coordinates. BoundaryType reads a cell from the
 * parent layer's current row.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
  public class DefPolygonShape : IPolygonShape
  {
    private readonly DefPolygonShapeLayer _parent;

    private readonly ArrayList _polygons = new ArrayList();

    private int _currentIndex = -1;

    public DefPolygonShape(DefPolygonShapeLayer parent)
    {
      if(null == parent)
      {
        throw new ArgumentNullException(SpatialTools.ParentShapeLayer);
      }

      _parent = parent;

      _currentIndex = parent.CurrentShapeIndex;
    }

    internal DefPolygonShapeLayer ShapeLayer { get { return _parent; } }

    #region IShape Members

    public ShapeType ShapeType { get { return ShapeType.polygon; } }

    public void ResetPartCursor()
    {
      _currentIndex = -1;
    }

    public bool MoveToNextPart()
    {
      ++_currentIndex;

      return _currentIndex < _polygons.Count;
    }

    /// <summary> Returns the current polygon.
    /// </summary>
    /// <returns>Polygon</returns>
    public IPart CurrentPart { get { return (DefPolygon)_polygons[_currentIndex]; } }

    /// <summary> Creates the empty polygon.
    /// </summary>
    /// <returns>Polygon</returns>
    public IPart NewPart()
    {
      var polygon = new DefPolygon(this);
      _polygons.Add(polygon);

      return polygon;
    }


    public ISpatialExtent Extent
    {
      get
      {
        ISpatialExtent extent = new DefSpatialExtent();
        var extentOperator = new SpatialExtentOperator(extent);

        // Reading Extent resets and then exhausts the shared part cursor, so any part loop in
        // progress loses its place.
        ResetPartCursor();

        while(MoveToNextPart())
        {
          extentOperator.Extend(CurrentPart.Extent);
        }

        return extent;
      }
    }

    public long PartCount { get { return _polygons.Count; } }

    #endregion

    public byte[] GetAsWKB()
    {
      var ms = new MemoryStream();

      var bw = new BinaryWriter(ms, Encoding.ASCII);
      bw.Write((byte)1);
      bw.Write(3/*polygon*/);
      bw.Write(_polygons.Count);
      foreach(DefPolygon polygon in _polygons)
      {
        // For each polygon the stream holds its point count, then one X, Y pair per point, which
        // is 16 bytes per point.
        bw.Write(polygon.Count);
      
        polygon.ResetPointCursor();
        while(polygon.MoveToNextPoint())
        {
          bw.Write(polygon.CurrentPoint.X.TargetValue);
          bw.Write(polygon.CurrentPoint.Y.TargetValue);
        }
      }

      var bytes = new byte[ms.Length];
      Array.Copy(ms.GetBuffer(), bytes, bytes.Length);

      bw.Close();
      return bytes;
    }
 
    public int Simplify(double tolerance)
    {
      return 0;
    }

    public int BoundaryType
    {
      get
      {
        // Reads column 1 of the parent layer's current row, not a row kept by this shape, so the
        // value follows the layer's row cursor; the cell must hold a boxed int for the cast.
        return (int)_parent.CurrentRow[1];
      }
    }
  }
}
