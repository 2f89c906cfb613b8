/*
 * Converts a setup MBR into an RCD MBR through the factory, reading each side's SourceValue. A
 * null MBR maps to null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
  public class MbrMapper : IMbrMapper
  {
    private readonly IRcdModelFactory _factory;

    public MbrMapper( IRcdModelFactory factory )
    {
      _factory = factory;
    }

    public IMBR Map( MBR mbr )
    {
      if ( mbr == null )
        return null;
      var north = GetNorth( mbr );
      var east  = GetEast( mbr );
      var south = GetSouth( mbr );
      var west  = GetWest( mbr );
      // The factory takes its arguments in the order north, south, east, west, which differs from
      // the order the sides are read above.
      return _factory.CreateMBR( north, south, east, west );
    }

    private double GetEast( MBR mbr )
    {
      // A missing side becomes 0, so an absent East cannot be told apart from a real value of 0.
      return mbr.East?.SourceValue ?? 0;
    }

    private double GetNorth( MBR mbr )
    {
      return mbr.North?.SourceValue ?? 0;
    }

    private double GetSouth( MBR mbr )
    {
      return mbr.South?.SourceValue ?? 0;
    }

    private double GetWest( MBR mbr )
    {
      return mbr.West?.SourceValue ?? 0;
    }
  }
}
