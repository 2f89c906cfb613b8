/*
 * Picks a row mapper for a path; HidMapperFactory returns null for names it does not recognise.
 */
namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public interface IHidMapperFactory
    {
        IHidMapper GetMapper(string hidPath);
    }
}
