/*
 * Wraps one data row of a point layer as a point shape that is at once the shape, its only part
 * and its only point. X and Y read the row cells named by the parent layer's coordinate columns
 * and convert them from the layer's source unit to its target unit; their setters convert back
 * before storing. The part and point cursors are booleans that each yield a single step. GetAsWKB
 * writes the raw row cells, and AddMeasure adds an optional third value to that output.
 */
using System;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
  /// <summary>
  /// Default point shape represents a row in a point shape layer.
  /// </summary>
  public class DefPointShape : IPointShape, IShape, IPart, IPoint
  {

    private readonly IDataRow _row;

    private readonly DefPointShapeLayer _parent;

    private bool _partCursor;

    private bool _pointCursor;

    private double? _z;

    internal DefPointShape(DefPointShapeLayer parent, IDataRow row)
    {
      if(null == parent)
      {
        throw new ArgumentNullException(SpatialTools.ParentShapeLayer);
      }

      if(null == row)
      {
        throw new ArgumentNullException(SpatialTools.DataRow);
      }

      _parent = parent;

      _row = row;

      // true means the cursor is before the single element; the first MoveToNext call flips it to
      // false and returns true.
      _partCursor = true;

      _pointCursor = true;
    }

    #region IPoint Members

    public VariableNumber X
    {
      get
      {
        // A new VariableNumber is built on every read, so Extent's Set(Y, Y, X, X) receives
        // separate objects for north and south, and for east and west. The cast unboxes the cell,
        // so a cell that does not hold a double throws.
        var x = new VariableNumber(RepresentationInstanceList.vrLongitude,
                                   _parent.SourceUnitOfMeasure,
                                   (double)_row[_parent.XCoordinateColumn.Ordinal]);
        x.SetTarget(_parent.TargetUnitOfMeasure);

        return x;
      }

      set
      {
        // This changes the target unit of the caller's value to the layer's source unit, so the
        // stored number is in source units.
        value.SetTarget(_parent.SourceUnitOfMeasure);
        _row[_parent.XCoordinateColumn.Ordinal] = value.TargetValue;
      }
    }

    public VariableNumber Y
    {
      get
      {
        var y = new VariableNumber(RepresentationInstanceList.vrLatitude,
                                   _parent.SourceUnitOfMeasure,
                                   (double)_row[_parent.YCoordinateColumn.Ordinal]);
        y.SetTarget(_parent.TargetUnitOfMeasure);

        return y;
      }

      set
      {
        value.SetTarget(_parent.SourceUnitOfMeasure);
        _row[_parent.YCoordinateColumn.Ordinal] = value.TargetValue;
      }
    }

    public void SetXY(double x, double y)
    {
      // Stores the numbers as given, with no unit conversion, unlike the X and Y setters.
      _row[_parent.XCoordinateColumn.Ordinal] = x;
      _row[_parent.YCoordinateColumn.Ordinal] = y;
    }

    #endregion

    #region IPart Members

    public void ResetPointCursor()
    {
      _pointCursor = true;
    }

    public bool MoveToNextPoint()
    {
      // From true it becomes false and returns true; the next call makes it true again and returns
      // false. ResetPointCursor must run before the point can be walked again.
      _pointCursor = !_pointCursor;

      return !_pointCursor;
    }

    public IPoint CurrentPoint { get { return this; } }

    public IPoint NewPoint()
    {
      return this;
    }

    public ISpatialExtent Extent
    {
      get
      {
        ISpatialExtent extent = new DefSpatialExtent();
        extent.Set(Y, Y, X, X);

        return extent;
      }
    }

    public int Count { get { return 1; } }

    #endregion

    #region IShape Members

    public ShapeType ShapeType { get { return ShapeType.point; } }

    public void ResetPartCursor()
    {
      _partCursor = true;
    }

    public bool MoveToNextPart()
    {
      _partCursor = !_partCursor;

      return !_partCursor;
    }

    public IPart CurrentPart { get { return this; } }

    public IPart NewPart()
    {
      return this;
    }

    public long PartCount { get { return 1; } }

    #endregion

    public byte[] GetAsWKB()
    {
      var ms = new MemoryStream();

      var bw = new BinaryWriter(ms, Encoding.ASCII);
      bw.Write((byte)1);
      // 10 is written when AddMeasure has set a value, otherwise 1; the measure follows X and Y
      // only in the first case.
      bw.Write(_z.HasValue ? 10 : 1);
      // Raw row cells are written, so these coordinates are in the source unit, unlike the line
      // and polygon shapes, which write target values.
      bw.Write((double)_row[_parent.XCoordinateColumn.Ordinal]);
      bw.Write((double)_row[_parent.YCoordinateColumn.Ordinal]);
      if(_z.HasValue)
      {
        bw.Write(_z.Value);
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

    public void AddMeasure(double z)
    {
      _z = z;
    }
  }
}
