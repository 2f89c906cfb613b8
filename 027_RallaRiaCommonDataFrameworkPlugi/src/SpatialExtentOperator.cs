/*
 * Grows an ISpatialExtent in place to cover a point or another extent, taking north and south from
 * Y values and east and west from X values. When the target extent has no bounds yet, it is set
 * from the input; otherwise each side moves outward only where the input lies beyond it.
 * Comparisons and writes use source values with no unit conversion. The Extent getters of the
 * line, polygon and multipoint shapes create one operator per read and feed it every part or point
 * in turn.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
  /// <summary>
  /// SpatialExtentOperator extends spatial extent by point or spatial extent.
  /// </summary>
  public class SpatialExtentOperator
  {
    private readonly ISpatialExtent _extent;

    public SpatialExtentOperator(ISpatialExtent extent)
    {
      if(null == extent)
      {
        throw new ArgumentNullException(SpatialTools.Extent);
      }

      _extent = extent;
    }

    public void Extend(IPoint pointSource)
    {
      IPoint point = pointSource;

      // Example: with north 10, south 5, east 20 and west 15, a point at X 25, Y 3 sets south to 3
      // and east to 25, while north and west stay.
      if(!_extent.IsNull())
      {
        if(point.Y.SourceValue > _extent.North.SourceValue)
        {
          _extent.North.SourceValue = pointSource.Y.SourceValue;
        }

        if(point.Y.SourceValue < _extent.South.SourceValue)
        {
          _extent.South.SourceValue = pointSource.Y.SourceValue;
        }

        if(point.X.SourceValue > _extent.East.SourceValue)
        {
          _extent.East.SourceValue = pointSource.X.SourceValue;
        }

        if(point.X.SourceValue < _extent.West.SourceValue)
        {
          _extent.West.SourceValue = pointSource.X.SourceValue;
        }
      }
      else
      {
        // Fresh VariableNumber objects go into Set in the order north, south, east, west, so later
        // in-place widening never writes to the point's own values.
        _extent.Set(new VariableNumber(RepresentationInstanceList.vrLatitude,
                                       point.Y.SourceUnitOfMeasure,
                                       point.Y.SourceValue),
                    new VariableNumber(RepresentationInstanceList.vrLatitude,
                                       point.Y.SourceUnitOfMeasure,
                                       point.Y.SourceValue),
                    new VariableNumber(RepresentationInstanceList.vrLongitude,
                                       point.X.SourceUnitOfMeasure,
                                       point.X.SourceValue),
                    new VariableNumber(RepresentationInstanceList.vrLongitude,
                                       point.X.SourceUnitOfMeasure,
                                       point.X.SourceValue));
      }
    }

    public void Extend(ISpatialExtent extent)
    {
      // An input extent missing any side is ignored and leaves this extent unchanged.
      if(null != extent.North
         && null != extent.South
         && null != extent.East
         && null != extent.West)
      {
        // This branch checks each side for null instead of calling IsNull, so an extent with any
        // null side is rebuilt from the input.
        if(null != _extent.North 
           && null != _extent.South
           && null != _extent.East
           && null != _extent.West)
        {
          if(extent.North.SourceValue > _extent.North.SourceValue)
          {
            _extent.North.SourceValue = extent.North.SourceValue;
          }

          if(extent.South.SourceValue < _extent.South.SourceValue)
          {
            _extent.South.SourceValue = extent.South.SourceValue;
          }

          if(extent.East.SourceValue > _extent.East.SourceValue)
          {
            _extent.East.SourceValue = extent.East.SourceValue;
          }

          if(extent.West.SourceValue < _extent.West.SourceValue)
          {
            _extent.West.SourceValue = extent.West.SourceValue;
          }
        }
        else
        {
          _extent.Set(new VariableNumber(RepresentationInstanceList.vrLatitude,
                                         extent.North.SourceUnitOfMeasure,
                                         extent.North.SourceValue),
                      new VariableNumber(RepresentationInstanceList.vrLatitude,
                                         extent.South.SourceUnitOfMeasure,
                                         extent.South.SourceValue),
                      new VariableNumber(RepresentationInstanceList.vrLongitude,
                                         extent.East.SourceUnitOfMeasure,
                                         extent.East.SourceValue),
                      new VariableNumber(RepresentationInstanceList.vrLongitude,
                                         extent.West.SourceUnitOfMeasure,
                                         extent.West.SourceValue));
        }
      }
    }
  }
}
