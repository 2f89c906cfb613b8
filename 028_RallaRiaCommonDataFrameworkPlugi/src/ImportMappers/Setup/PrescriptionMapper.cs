/*
 * Declares an empty mapper class that has no members.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class PrescriptionMapper
    {
    }
}
