/*
 * Keeps the lines of one line shape as an ordered list of DefLine parts and exposes them through a
 * part cursor: call ResetPartCursor, then call MoveToNextPart until it returns false, reading
 * CurrentPart in between. NewPart appends an empty DefLine bound to this shape. Extent and
 * GetAsWKB both walk the stored lines, and Extent does so with that same shared cursor. GetAsWKB
 * writes the lines as little-endian well-known binary using target-unit coordinates.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
  /// <summary>
  /// Default line shape represents a row in a line shape layer.
  /// </summary>
  public class DefLineShape : ILineShape
  {
    private readonly ArrayList _lines = new ArrayList();

    private readonly DefLineShapeLayer _parent;

    /// <summary>
    /// Part cursor; -1 sits before the first line, so MoveToNextPart must run before CurrentPart is
    /// read.
    /// </summary>
    private int _currentIndex = -1;

    public DefLineShape(DefLineShapeLayer parent)
    {
      if(null == parent)
      {
        throw new ArgumentNullException(SpatialTools.ParentShapeLayer);
      }

      _parent = parent;

      _currentIndex = parent.CurrentShapeIndex;
    }
 

    internal DefLineShapeLayer ShapeLayer { get { return _parent; } }


    #region IShape Members

    public ShapeType ShapeType { get { return ShapeType.line; } }

    public void ResetPartCursor()
    {
      _currentIndex = -1;
    }

    public bool MoveToNextPart()
    {
      _currentIndex++;

      return _currentIndex < _lines.Count;
    }

    public IPart CurrentPart { get{return (DefLine)_lines[_currentIndex];} }

    public IPart NewPart()
    {
      var line = new DefLine(this);
      _lines.Add(line);

      return line;
    }

    public ISpatialExtent Extent
    {
      get
      {
        ISpatialExtent extent = new DefSpatialExtent();
        var extentOperator = new SpatialExtentOperator(extent);

        // Reuses the shared part cursor, so reading Extent in the middle of a part loop leaves the
        // cursor past the last line.
        ResetPartCursor();

        while(MoveToNextPart())
        {
          extentOperator.Extend(CurrentPart.Extent);
        }

        return extent;
      }
    }

    public long PartCount { get { return _lines.Count; } }

    #endregion
    public byte[] GetAsWKB()
    {
      var ms = new MemoryStream();

      var bw = new BinaryWriter(ms, Encoding.ASCII);
      bw.Write((byte)1);
      // Type 5 with a line count, then per line a byte order, type 2, a point count and X, Y target values.
      bw.Write(5);
      bw.Write(_lines.Count);
      foreach(DefLine line in _lines)
      {
        bw.Write((byte)1);
        bw.Write(2);
        bw.Write(line.Count);
        line.ResetPointCursor();
        while(line.MoveToNextPoint())
        {
          bw.Write(line.CurrentPoint.X.TargetValue);
          bw.Write(line.CurrentPoint.Y.TargetValue);
        }
      }

      var bytes = new byte[ms.Length];
      // GetBuffer returns the whole internal buffer, which can be longer than what was written, so
      // only ms.Length bytes are copied.
      Array.Copy(ms.GetBuffer(), bytes, bytes.Length);

      bw.Close();
      return bytes;
    }
 
    public int Simplify(double tolerance)
    {
      return 0;
    }
  }
}
