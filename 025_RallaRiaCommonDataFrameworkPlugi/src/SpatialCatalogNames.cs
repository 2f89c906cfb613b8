/*
 * Holds the names of spatial catalogs as static, assignable strings, so an assignment changes the
 * name for every reader.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    public class SpatialCatalogNames
    {
        public static string WaterManagementCatalog = "WaterManagement.SpatialCatalog";
        public static string ABCurvesCatalog = "ABCurves.SpatialCatalog";
        public static string ImportExportCatalog = "ImportExport.SpatialCatalog";
        public static string ExportOnlyCatalog = "ExportOnly.SpatialCatalog";
        public static string GlobalCatalog = "Global.SpatialCatalog";
        /// <summary>
        /// A format string: string.Format(FieldFlagCatalog, "North") gives "North.SpatialCatalog".
        /// </summary>
        public static string FieldFlagCatalog = "{0}.SpatialCatalog";
        
        public SpatialCatalogNames()
        {
        }
    }
}
