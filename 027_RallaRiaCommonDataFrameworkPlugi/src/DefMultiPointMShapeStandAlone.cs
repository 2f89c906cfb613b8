/*
 * Implements a multipoint shape that is also its own single part, holding its points in a list
 * with no layer or data row behind them. The part cursor yields exactly one part, this object,
 * while the point cursor walks the list. NewPoint appends a point at zero longitude and latitude
 * in the unit given to the constructor, and the caller then sets its coordinates. Extent walks the
 * points with the shared point cursor, and GetAsWKB writes them as little-endian well-known binary
 * with a third value per point.
 */
using System;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
  public class DefMultiPointMShapeStandAlone : IShape,IPart
  {
    private readonly UnitOfMeasure _sourceUnitOfMeasure;

    private readonly System.Collections.Generic.List<IPoint> _points = new System.Collections.Generic.List<IPoint>();

    private int _currentIndex = -1;

    private int _partIndex;

    public DefMultiPointMShapeStandAlone(UnitOfMeasure sourceUnitofMeasure)
    {
      if(null == sourceUnitofMeasure)
      {
        throw new ArgumentNullException(SpatialTools.ParentShapeLayer);
      }

      _sourceUnitOfMeasure = sourceUnitofMeasure;

      _currentIndex = -1;

      _partIndex = -1;
    }

    #region IShape Members

    public ShapeType ShapeType { get { return ShapeType.multiPoint; } }

    public void ResetPartCursor()
    {
      _partIndex = -1;
    }

    public bool MoveToNextPart()
    {
      // From the reset value -1, the first call gives 0 and returns true; the second gives 1 and
      // returns false, so a part loop sees exactly one part.
      _partIndex++;

      return _partIndex < 1;
    }

    public IPart CurrentPart { get { return this; } }

    public IPart NewPart()
    {
      //... we support only one part entity
      return this;
    }

    public ISpatialExtent Extent
    {
      get
      {
        ISpatialExtent extent = new DefSpatialExtent();
        var extentOperator = new SpatialExtentOperator(extent);

        ResetPointCursor();

        // Moves the shared point cursor, which ends past the last point once Extent has been read.
        while(MoveToNextPoint())
        {
          extentOperator.Extend(CurrentPoint);
        }

        return extent;
      }
    }

    /// <summary>
    /// Reports the number of points, not the one part that the part cursor yields.
    /// </summary>
    public long PartCount { get { return _points.Count; } }

    #endregion
    public byte[] GetAsWKB()
    {
      var ms = new MemoryStream();

      var bw = new BinaryWriter(ms, Encoding.ASCII);
      bw.Write((byte)1);
      bw.Write(11/*MultiPointM*/);
      bw.Write(_points.Count);
      foreach(DefPointStandAlone point in _points)
      {
        bw.Write(point.X.TargetValue);
        bw.Write(point.Y.TargetValue);
        // A point without a Z value gets 0 here, so every point takes exactly 24 bytes after the
        // count.
        if(point.Z.HasValue)
        {
          bw.Write(point.Z.Value);
        }
        else
        {
          bw.Write((double)0);
        }

     }

      var bytes = new byte[ms.Length];
      Array.Copy(ms.GetBuffer(), bytes, bytes.Length);

      bw.Close();
      return bytes;
    }

    #region ILineShape Members

    public void ResetPointCursor()
    {
      _currentIndex = -1;
    }

    public bool MoveToNextPoint()
    {
      _currentIndex++;

      return _currentIndex < _points.Count;
    }

    public IPoint CurrentPoint { get { return _points[_currentIndex]; } }
    public IPoint NewPoint()
    {
      var point = new DefPointStandAlone(new VariableNumber(RepresentationInstanceList.vrLongitude, _sourceUnitOfMeasure, 0),
          new VariableNumber(RepresentationInstanceList.vrLatitude, _sourceUnitOfMeasure, 0));
      _points.Add(point);

      return point;
    }

    #endregion

    public int Count { get { return _points.Count; } }

    /// <summary>
    /// Like the other Def shapes, removes no point and returns 0.
    /// </summary>
    public int Simplify(double tolerance)
    {
      return 0;
    }
  }
}
