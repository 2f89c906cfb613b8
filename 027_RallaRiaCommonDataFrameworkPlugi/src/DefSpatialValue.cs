/*
 * Provides two ways to keep a per-row spatial value for a shape layer. ICSpatialValue stores
 * values as runs: a list of ValueIndex entries, each valid from its RowIndex until the next entry
 * starts. These are walked by a row cursor and a run cursor, which must stay in step with the
 * layer's current shape index. SetInvalid and IsValid work on the run under the cursor, and
 * bookmarks save and restore both cursors. SpatialValueDouble instead reads and writes a column of
 * the layer's current row directly, with DBNull marking an invalid value.
 */
using System;
using System.Collections;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
  /// <summary>
  /// One run entry: RowIndex is the first row it covers, and subclasses decide whether it stands
  /// for a null value.
  /// </summary>
  internal abstract class ValueIndex
  {
    public int RowIndex { get; set; }

    internal ValueIndex(int rowIndex)
    {
      RowIndex = rowIndex;
    }

    public abstract bool IsNull();
  }

  /// <summary>
  /// Internally compressed value base class.
  /// </summary>
  
  public abstract class ICSpatialValue 
  {
    #region Private Members

    private int _currentRowIndex = -1;

    /// <summary>
    /// Index into _values of the run that covers the current row; -1 means no run applies yet.
    /// </summary>
    private int _currentIcValueIndex = -1;

    private readonly ArrayList _values = new ArrayList();
    private readonly DefShapeLayerBase _spatialLayer;

    #endregion Private Members

    #region Internal Methods

    internal abstract ValueIndex GetNullValueIndex();

    #endregion Internal Methods

    public ICSpatialValue(DefShapeLayerBase spatialLayer)
    {
      if(null == spatialLayer)
      {
        throw new ArgumentException(SpatialTools.SpatialLayer);
      }

      _currentRowIndex = spatialLayer.CurrentShapeIndex;

      _spatialLayer = spatialLayer;
    }

    // Allows derived classes to resolve spatial layer to use layer specific behavior
    protected DefShapeLayerBase SpatialLayer { get { return _spatialLayer; } }

    protected int CurrentRowIndex { get { return _currentRowIndex; } }

    protected int CurrentICValueIndex
    {
      get { return _currentIcValueIndex; }
      set { _currentIcValueIndex = value; }
    }

    protected ArrayList Values { get { return _values; } }

    #region IsValid

    public bool IsValid()
    {
      // The value's row cursor must match the layer's current shape, otherwise the call throws
      // rather than answering for another row.
      if(_spatialLayer.CurrentShapeIndex != CurrentRowIndex)
      {
        throw new ApplicationException(SpatialTools.RowIndexDoesntMatch);
      }

      if(CurrentICValueIndex == -1) // no values in non-null
      {
        return false;
      }

      if(CurrentICValueIndex < 0 || CurrentICValueIndex >= Values.Count)
      {
        throw new ApplicationException(SpatialTools.ICIndexOutOfRange);
      }

      // A run can't start after the row it is asked about, since that would mean the two cursors
      // are out of step.
      if(CurrentRowIndex < ((ValueIndex)Values[CurrentICValueIndex]).RowIndex)
      {
        throw new ApplicationException(SpatialTools.IncorrectICRowIndex);
      }

      return !((ValueIndex)Values[CurrentICValueIndex]).IsNull();
    }

    #endregion IsValid

    #region SetInvalid

    public void SetInvalid()
    {
      if(_spatialLayer.CurrentShapeIndex != CurrentRowIndex)
      {
        throw new ApplicationException(SpatialTools.RowIndexDoesntMatch);
      }

      if(CurrentRowIndex < 0)
      {
        throw new ApplicationException(SpatialTools.NoCurrentRow);
      }

      // this was saved in non-null mode
      if(Values.Count == 0)
      {
        Values.Add(GetNullValueIndex());
        CurrentICValueIndex = 0;
        return;
      }

      if(CurrentICValueIndex < 0 || CurrentICValueIndex >= Values.Count)
      {
        throw new ApplicationException(SpatialTools.ICIndexOutOfRange);
      }

      if(CurrentRowIndex < ((ValueIndex)Values[CurrentICValueIndex]).RowIndex)
      {
        throw new ApplicationException(SpatialTools.IncorrectICRowIndex);
      }

      if(!((ValueIndex)Values[CurrentICValueIndex]).IsNull())
      {
        // Splits the run: a null entry goes right after the current one and the cursor moves onto
        // it. If the current run is already null, nothing changes.
        Values.Insert(CurrentICValueIndex + 1, GetNullValueIndex());
        CurrentICValueIndex++;
      }
    }

    #endregion SetInvalid

    #region IPointEntity
    public void ResetRow()
    {
      // to avoid exceptions when cursor isn't moved to next entity
      _currentRowIndex = -1;
      _currentIcValueIndex = -1;
    }

    public void MoveToNextRow()
    {
      _currentRowIndex++;

      // Advances the run cursor only when the next run starts at or before the new row. Example:
      // with runs at rows 0 and 3 and the cursor at row 2 on run 0, the call moves to row 3 and,
      // since 3 <= 3, onto run 1. From ResetRow's -1, the first call checks run 0.
      if(_currentIcValueIndex < _values.Count - 1 && ((ValueIndex)_values[_currentIcValueIndex + 1]).RowIndex <= _currentRowIndex)
      {
        _currentIcValueIndex++;
      }
    }

    public void NewRow()
    {
      // A new row continues the last run and takes the layer's current shape index as its row.
      _currentIcValueIndex = _values.Count - 1;
      _currentRowIndex = _spatialLayer.CurrentShapeIndex;
    }

    #endregion IPointEntity
    public DefSpatialValueBookmark GetBookmark()
    {
      return new DefSpatialValueBookmark(_currentRowIndex, _currentIcValueIndex);

    }

    public void RestoreBookmark(DefSpatialValueBookmark bookmark)
    {
      _currentIcValueIndex = bookmark.CurrentICValueIndex;
      _currentRowIndex = bookmark.CurrentRowIndex;
    }
  }

  /// <summary>
  /// Spatial value as double.
  /// </summary>
  public class SpatialValueDouble :  ISpatialValueDouble
  {
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="spatialLayer">Parent spatial layer.</param>
    /// <param name="dataColumn">Data column containing the value.</param>
    public SpatialValueDouble(DefShapeLayerBase spatialLayer, IDataColumn dataColumn)
    {
      if(null == spatialLayer)
      {
        throw new ArgumentException(SpatialTools.SpatialLayer);
      }

      if(null == dataColumn)
      {
        throw new ArgumentNullException(SpatialTools.DataColumn);
      }

      _dataColumn = dataColumn;

      _spatialLayer = spatialLayer;
    }

    #region ISpatialValueDouble Members

    public double Value
    {
      get
      {
        // The cell is converted with the invariant culture, so a string cell must use '.' as its
        // decimal separator. Call IsValid first, since an invalid cell holds DBNull.
        return Convert.ToDouble(_spatialLayer.CurrentRow[_dataColumn.Ordinal], CultureInfo.InvariantCulture.NumberFormat);
      }

      set
      {
        _spatialLayer.CurrentRow[_dataColumn.Ordinal] = value;
      }
    }

    #endregion

    #region ISpatialValue Members

    public bool IsValid()
    {
      // Compares against the DBNull singleton, so any other content, including a non-numeric
      // value, counts as valid.
      return DBNull.Value != _spatialLayer.CurrentRow[_dataColumn.Ordinal];
    }

    public void SetInvalid()
    {
      _spatialLayer.CurrentRow[_dataColumn.Ordinal] = DBNull.Value;
    }

    #endregion

    private readonly IDataColumn _dataColumn;

    private readonly DefShapeLayerBase _spatialLayer;
  }

}
