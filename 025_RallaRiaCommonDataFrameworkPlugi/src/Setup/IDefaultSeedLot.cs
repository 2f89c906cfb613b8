/*
 * Holds only the seed weight of a variety's default seed lot.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IDefaultSeedLot
    {
        ISeedWeight SeedWeight { get; set; }
    }
}
