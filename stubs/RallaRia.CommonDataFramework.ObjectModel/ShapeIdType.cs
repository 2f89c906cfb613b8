// Stand-in (see README, "Stand-ins"): the ids of a curve's shapes (its projections and centre line), as 021 maps them.
namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    public enum ShapeIdType
    {
        LeftBoundary = 0,
        RightBoundary = 1,
        Centerline = 2,
    }
}
