/*
 * Reads a spatial catalog document through the RcdXpathUtil base class, constructed from an XML
 * string or a stream with the SpatialCatalog5 namespace table. Query strings are composed once in
 * the static constructor. The client, farm and field name paths are handed to the base through
 * overridden properties, and the field ID is read from an attribute on the spatial items.
 */
using System.Xml.XPath;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath
{
    /// <summary>
    /// This class provides the XPATH util for the spatial catalog file
    /// </summary>
    public class WaterManagementXpathUtil : RcdXpathUtil
    {
        #region Fields
        private static readonly string FieldIdQuery;
        private static readonly string CommonQuery;
        private static readonly string ClientQuery;
        private static readonly string FarmQuery;
        private static readonly string FieldQuery;
        #endregion

        #region Constructors
        static WaterManagementXpathUtil()
        {
            // The prefix is built from SpatialCatalog5.Namespace; steps written without a prefix,
            // such as SpatialItems here and Setup below, match only elements in no namespace under
            // XPath 1.0.
            FieldIdQuery = string.Format("{0}:SpatialCatalog/SpatialItems/@eridFieldRef", SpatialCatalog5.Namespace);

            CommonQuery = string.Format("/{0}:SpatialCatalog/Setup",
                                        SpatialCatalog5.Namespace);

            // The client, farm and field paths hang off CommonQuery, which must be assigned first,
            // and they use the setup file prefix for their own steps.
            ClientQuery = string.Format("{0}/{1}:Participant/{1}:Client/@name",
                                        CommonQuery,
                                        SetupFile.Prefix);

            FarmQuery = string.Format("{0}/{1}:Farm/@name",
                                        CommonQuery,
                                        SetupFile.Prefix);

            FieldQuery = string.Format("{0}/{1}:Field/@name",
                                        CommonQuery,
                                        SetupFile.Prefix);
        }

        public WaterManagementXpathUtil(string xml)
            : base(xml, SpatialCatalog5.QualifiedNamespaces)
        {
        }

        public WaterManagementXpathUtil(System.IO.Stream stream)
            : this(stream, false)
        {
        }

        public WaterManagementXpathUtil(System.IO.Stream stream, bool resetStream)
            : base(stream, resetStream, SpatialCatalog5.QualifiedNamespaces)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the field ID without braces
        /// </summary>
        public override string FieldID
        {
            get
            {
                // Whatever GetFirstName yields for the eridFieldRef query is passed to
                // ModelUtil.RemoveGuidBraces, so a reference stored as {value} comes back as
                // value.
                return ModelUtil.RemoveGuidBraces(GetFirstName(FieldIdQuery));
            }
        }
        #endregion

        #region Overridden RcdXpathUtil Properties
        /// <summary>
        /// Returns the query for the client name
        /// </summary>
        protected override string ClientNameQuery
        {
            get
            {
                return ClientQuery;
            }
        }

        /// <summary>
        /// Returns the query for the Farm Name
        /// </summary>
        protected override string FarmNameQuery
        {
            get
            {
                return FarmQuery;
            }
        }

        /// <summary>
        /// Returns the query for the Field Name
        /// </summary>
        protected override string FieldNameQuery
        {
            get
            {
                return FieldQuery;
            }
        }
        #endregion
    }
}
