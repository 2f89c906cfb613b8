/*
 * Item type of IBoundary.InteriorBoundaryAttributes: a name plus passable and driven-headland
 * flags.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IBoundaryAttribute : ILocalEntity
    {
        string Name { get; set; }
        bool IsPassable { get; set; }
        bool IsDrivenHeadland { get; set; }
    }
}
