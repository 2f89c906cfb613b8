/*
 * Declares a public TableFactory class in the models namespace with no members.
 */
namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models
{
    public class TableFactory
    {
        
    }
}
