/*
 * Builds and caches compiled XML schema sets, with one builder for each distinct DisplayInfo.
 * GetInstance hands out the shared builder, whose constructor loads the schema texts through a
 * SchemaLoader and reads version numbers from several of them. Each Build method compiles its set
 * on the first call through BuildSchemas, stores it in its own field and returns that same object
 * on every later call. All builders share one static lock, so instance lookup and every lazy build
 * are serialized across the process, and a first build holds the lock for the whole parse and
 * compile.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public class SchemaBuilder
    {
        #region Fields

        /// <summary>
        /// Holds one builder per DisplayInfo key, matched by the dictionary's default equality for
        /// that type. Entries are never removed, so each builder and its compiled sets stay alive
        /// for the rest of the process.
        /// </summary>
        private static readonly Dictionary<DisplayInfo, SchemaBuilder> Schemas = new Dictionary<DisplayInfo, SchemaBuilder>();
        /// <summary>
        /// Shared by GetInstance and by every Build method of every instance, rather than one lock
        /// per builder.
        /// </summary>
        private static readonly object ThreadLock = new object();

        /// <summary>
        /// Supplies each schema as a string, which BuildSchemas wraps in a StringReader before
        /// parsing.
        /// </summary>
        private readonly SchemaLoader _schemaLoader;
        /// <summary>
        /// Lazily filled caches, one per Build method, where null means the set has not been built
        /// yet.
        /// </summary>
        private XmlSchemaSet _buildFuelDiarySchemas;
        private XmlSchemaSet _buildLogFileSchemas;
        private XmlSchemaSet _buildSetupSchemas;
        private XmlSchemaSet _buildSpatialCatalog2Schemas;
        private XmlSchemaSet _buildSpatialCatalog3Schemas;
        private XmlSchemaSet _buildSpatialCatalog4Schemas;
        private XmlSchemaSet _buildSpatialCatalog5Schemas;
        private XmlSchemaSet _buildSpatialCatalog6Schemas;
        private XmlSchemaSet _buildSpatialCatalog7Schemas;
        private XmlSchemaSet _buildSpatialCatalogSchemas;
        private XmlSchemaSet _buildTankFillCalculatorFileSchemas;
        private XmlSchemaSet _buildTransportLogFileSchemas;

        #endregion

        #region Constructors

        /// <summary>
        /// Protected, so outside code goes through GetInstance and its cache. Version properties
        /// are read via XmlUtil from each named schema text at construction time.
        /// </summary>
        protected SchemaBuilder(DisplayInfo displayInfo)
        {
            _schemaLoader = new SchemaLoader(displayInfo);

            ABCurvesGlobalVersion = GetSchemaVersionInfo(_schemaLoader.RCDSpatialCatalogABCurves);
            ABCurvesFieldVersion = GetSchemaVersionInfo(_schemaLoader.RCDSpatialCatalogFieldABCurves);
            FieldExportVersion = GetSchemaVersionInfo(_schemaLoader.RCDSpatialCatalogFieldItems);
            FlagItemsVersion = GetSchemaVersionInfo(_schemaLoader.RCDSpatialCatalogFlagItems);
            SurfaceWaterManagementVersion = GetSchemaVersionInfo(_schemaLoader.RCDSpatialCatalogFieldWaterManagement);
            FieldImportExportVersion = GetSchemaVersionInfo(_schemaLoader.RCDSpatialCatalogFieldIEItems);
            SetupVersion = GetSchemaVersionInfo(_schemaLoader.RCDFieldDocSetup);
            GlobalStreamVersion = GetSchemaVersionInfo(_schemaLoader.RCDSpatialCatalog);
            // These two versions are fixed in code rather than read from the loaded schemas.
            RepresentationSystemContentVersion = new BasicVersionInfoType(4, 161);
            UnitSystemContentVersion = new BasicVersionInfoType(1, 43);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Unlike the other version properties, the two AB-curve versions have public setters and
        /// can be replaced after construction.
        /// </summary>
        public IVersionInfo ABCurvesGlobalVersion { get; set; }

        public IVersionInfo ABCurvesFieldVersion { get; set; }

        public IVersionInfo FieldExportVersion { get; private set; }

        public IVersionInfo FlagItemsVersion { get; private set; }

        public IVersionInfo SurfaceWaterManagementVersion { get; private set; }

        public IVersionInfo FieldImportExportVersion { get; private set; }

        public IVersionInfo SetupVersion { get; private set; }

        public IVersionInfo GlobalStreamVersion { get; private set; }

        public IVersionInfo RepresentationSystemContentVersion { get; private set; }

        public IVersionInfo UnitSystemContentVersion { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// The check and the insert both happen under the lock, so two threads asking for the same
        /// DisplayInfo get one shared builder.
        /// </summary>
        public static SchemaBuilder GetInstance(DisplayInfo displayInfo)
        {
            lock (ThreadLock)
            {
                if (!Schemas.ContainsKey(displayInfo))
                {
                    Schemas.Add(displayInfo, new SchemaBuilder(displayInfo));
                }

                return Schemas[displayInfo];
            }
        }

        /// <summary>
        /// Passes no specific schema, so the set holds only the common schemas, and these already
        /// include the setup schema.
        /// </summary>
        public XmlSchemaSet BuildSetupSchemas()
        {
            lock (ThreadLock)
            {
                if (_buildSetupSchemas == null)
                {
                    _buildSetupSchemas = BuildSchemas(false, null);
                }

                return _buildSetupSchemas;
            }
        }

        public XmlSchemaSet BuildLogFileSchemas()
        {
            lock (ThreadLock)
            {
                if (_buildLogFileSchemas == null)
                {
                    // Adds the log file schema on top of the common schemas, without spatial
                    // types.
                    _buildLogFileSchemas = BuildSchemas(false, new[] { _schemaLoader.RCDFieldDocLogFile });
                }

                return _buildLogFileSchemas;
            }
        }

        public XmlSchemaSet BuildFuelDiarySchemas()
        {
            lock (ThreadLock)
            {
                if (_buildFuelDiarySchemas == null)
                {
                    _buildFuelDiarySchemas = BuildSchemas(false, new[] { _schemaLoader.RCDFieldDocFuelDiary });
                }

                return _buildFuelDiarySchemas;
            }
        }

        public XmlSchemaSet BuildTankFillCalculatorFileSchemas()
        {
            lock (ThreadLock)
            {
                if (_buildTankFillCalculatorFileSchemas == null)
                {
                    // The load file schema is added before the tank fill calculator schema, and
                    // both are compiled together in one set.
                    _buildTankFillCalculatorFileSchemas = BuildSchemas(
                        false,
                        new[] { _schemaLoader.RCDFieldDocLoadFile, _schemaLoader.RCDFieldDocTankFillCalculator });
                }

                return _buildTankFillCalculatorFileSchemas;
            }
        }

        public XmlSchemaSet BuildTransportLogFileSchemas()
        {
            lock (ThreadLock)
            {
                if (_buildTransportLogFileSchemas == null)
                {
                    // Spatial types come in here as a specific schema while the flag is off, so
                    // the spatial catalog base schema is left out.
                    _buildTransportLogFileSchemas = BuildSchemas(
                        false,
                        new[] { _schemaLoader.RCDFieldDocTransport, _schemaLoader.SpatialTypes });
                }

                return _buildTransportLogFileSchemas;
            }
        }

        public XmlSchemaSet BuildSpatialCatalogSchemas()
        {
            lock (ThreadLock)
            {
                // The spatial catalog builders use the same lazy pattern in one expression: they
                // return the cached set, or assign a new one and return it. Each passes true, so
                // spatial types and the catalog base come before its single catalog schema.
                return _buildSpatialCatalogSchemas ?? (_buildSpatialCatalogSchemas = BuildSchemas(true, new[] { _schemaLoader.RCDSpatialCatalogABCurves }));
            }
        }

        public XmlSchemaSet BuildSpatialCatalog2Schemas()
        {
            lock (ThreadLock)
            {
                return _buildSpatialCatalog2Schemas ?? (_buildSpatialCatalog2Schemas = BuildSchemas(true, new[] { _schemaLoader.RCDSpatialCatalogFieldABCurves }));
            }
        }

        public XmlSchemaSet BuildSpatialCatalog3Schemas()
        {
            lock (ThreadLock)
            {
                return _buildSpatialCatalog3Schemas ?? (_buildSpatialCatalog3Schemas = BuildSchemas(true, new[] { _schemaLoader.RCDSpatialCatalogFieldItems }));
            }
        }

        public XmlSchemaSet BuildSpatialCatalog4Schemas()
        {
            lock (ThreadLock)
            {
                return _buildSpatialCatalog4Schemas ?? (_buildSpatialCatalog4Schemas = BuildSchemas(true, new[] { _schemaLoader.RCDSpatialCatalogFlagItems }));
            }
        }

        public XmlSchemaSet BuildSpatialCatalog5Schemas()
        {
            lock (ThreadLock)
            {
                return _buildSpatialCatalog5Schemas ?? (_buildSpatialCatalog5Schemas = BuildSchemas(true, new[] { _schemaLoader.RCDSpatialCatalogFieldWaterManagement }));
            }
        }

        public XmlSchemaSet BuildSpatialCatalog6Schemas()
        {
            lock (ThreadLock)
            {
                return _buildSpatialCatalog6Schemas ?? (_buildSpatialCatalog6Schemas = BuildSchemas(true, new[] { _schemaLoader.RCDSpatialCatalog }));
            }
        }

        public XmlSchemaSet BuildSpatialCatalog7Schemas()
        {
            lock (ThreadLock)
            {
                return _buildSpatialCatalog7Schemas ?? (_buildSpatialCatalog7Schemas = BuildSchemas(true, new[] { _schemaLoader.RCDSpatialCatalogFieldIEItems }));
            }
        }

        /// <summary>
        /// Assembles a fresh set in a fixed order: jdtypes first, then spatial types and the
        /// catalog base when asked, then the caller's schemas in array order, then setup,
        /// representation system, representation use and unit system. A null array adds nothing
        /// extra. Each schema is added with a null namespace argument, so its own targetNamespace
        /// is used.
        /// </summary>
        private XmlSchemaSet BuildSchemas(bool addSpatialTypes, string[] specificSchema) 
        {
            var result = new XmlSchemaSet();

            result.Add(null, XmlReader.Create(new StringReader(_schemaLoader.jdtypes)));
            
            if (addSpatialTypes)
            {
                result.Add(null, XmlReader.Create(new StringReader(_schemaLoader.SpatialTypes)));
                result.Add(null, XmlReader.Create(new StringReader(_schemaLoader.RCDSpatialCatalogBase)));
            }

            if (specificSchema != null)
            {
                foreach (var schema in specificSchema)
                {
                    result.Add(null, XmlReader.Create(new StringReader(schema)));
                }
            }

            result.Add(null, XmlReader.Create(new StringReader(_schemaLoader.RCDFieldDocSetup)));
            result.Add(null, XmlReader.Create(new StringReader(_schemaLoader.RepresentationSystem)));
            result.Add(null, XmlReader.Create(new StringReader(_schemaLoader.RepresentationUse)));
            result.Add(null, XmlReader.Create(new StringReader(_schemaLoader.UnitSystem)));

            // Compile resolves references between the added schemas and throws on a schema error.
            // In that case the set is not cached, so the next call tries again.
            result.Compile();

            return result;
        }

        /// <summary>
        /// Builds a version from the major and minor entries that XmlUtil extracts from the schema
        /// text.
        /// </summary>
        private static BasicVersionInfoType GetSchemaVersionInfo(string schemaContent)
        {
            var fileAttributes = XmlUtil.GetXsdFileSchemaVersion(schemaContent);
            return new BasicVersionInfoType(fileAttributes["major"], fileAttributes["minor"]);
        }
        #endregion
    }
}
