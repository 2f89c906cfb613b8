/*
 * Exports a circle track through the base mapper, then copies the circle edge radius onto the
 * result when the source track has one.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
  public class CircleTrack2630Mapper : CircleTrackMapperBase
  {
    public CircleTrack2630Mapper(IRcdModelFactory factory) : base(factory) { }
    public CircleTrack2630Mapper(IRcdModelFactory factory, IPointMapper pointMapper, ITramLineAttributeMapper tramLineAttributeMapper, IEntityMapper entityMapper) : base(factory, pointMapper, tramLineAttributeMapper, entityMapper) { }

    protected override ICircleTrack Map(CircleTrack cdfCircleTrack)
    {
      var circleTrack = base.Map(cdfCircleTrack);
      // When the radius is null, the exported track keeps whatever value it had after base.Map,
      // because null is never written over it.
      if (cdfCircleTrack.CircleEdgeRadius != null)
      {
        circleTrack.CircleEdgeRadius = cdfCircleTrack.CircleEdgeRadius;
      }
      return circleTrack;
    }
  }
}
