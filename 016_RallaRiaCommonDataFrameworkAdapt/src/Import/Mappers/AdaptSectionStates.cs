/*
 * Lists four section states with explicit values zero through three.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
    public enum AdaptSectionStates {
        Off = 0,
        On = 1,
        Error = 2,
        NotInstalled = 3
    }
}
