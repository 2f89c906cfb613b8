// Written for 026 (defined nowhere in the source): the XML namespace of the RCD setup file, which the
// generated setup types name in their XmlType attributes.
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public static class RcdUtility
    {
        public const string SetupNameSpace = "urn:schemas-rallaria-com:RCD:Setup";
    }
}
