/*
 * Turns one card model into an object model by running a fixed sequence of mappers over it. Map
 * first builds the setup model from the card's setup stream, then passes that setup model to the
 * field, flag, global and surface water management mappers. Log streams become the object model's
 * Documentation, but only when the Profile license feature is supported. The card model passed to
 * Map is disposed before Map returns. The parameterless constructor wires up default mapper
 * implementations, and the other constructor lets each mapper be supplied.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers
{
    public class ObjectModelImporter : IObjectModelImporter
    {
        private readonly ISetupMapper _setupMapper;
        private readonly IGlobalStreamMapper _globalStreamMapper;
        private readonly IFieldStreamMapper _fieldStreamMapper;
        private readonly IDocumentationMapper _documentationMapper;
        private readonly ISurfaceWaterManagementStreamMapper _surfaceWaterManagementStreamMapper;
        private readonly IDisplayInformationMapper _displayInformationMapper;
        private readonly IFlagInstanceMapper _flagInstanceMapper;
        /// <summary>
        /// Taken from the shared LicenseManager instance at construction and consulted on every Map
        /// call to decide whether log streams are mapped.
        /// </summary>
        private readonly LicenseManager _licenseManager;

        public ObjectModelImporter()
            : this(new SetupMapper(), new GlobalStreamMapper(), new FieldStreamMapper(),
                new DocumentationMapper(), new SurfaceWaterManagementStreamMapper(),
                new DisplayInformationMapper(), new FlagInstanceMapper())
        {
        }

        public ObjectModelImporter(ISetupMapper setupMapper, IGlobalStreamMapper globalStreamMapper,
            IFieldStreamMapper fieldStreamMapper, IDocumentationMapper documentationMapper,
            ISurfaceWaterManagementStreamMapper surfaceWaterManagementStreamMapper,
            IDisplayInformationMapper displayInformationMapper, IFlagInstanceMapper flagInstanceMapper)
        {
            _setupMapper = setupMapper;
            _globalStreamMapper = globalStreamMapper;
            _fieldStreamMapper = fieldStreamMapper;
            _documentationMapper = documentationMapper;
            _surfaceWaterManagementStreamMapper = surfaceWaterManagementStreamMapper;
            _displayInformationMapper = displayInformationMapper;
            _flagInstanceMapper = flagInstanceMapper;
            _licenseManager = LicenseManager.Instance;
        }

        public IObjectModel Map(IRcdCardModel rcdCardModel, ImportSettings importSettings)
        {
            // With null settings, the default equipment dynamics settings are used and the unit
            // system stays null, and those are the values the setup and documentation mappers then
            // receive.
            var equipment = importSettings != null?importSettings.EquipmentDynamicsSettings:EquipmentDynamicsSettings.DefaultSettings;
            var unitSystem = importSettings?.UnitOfMeasureSystem;
            // The card model is disposed at the end of this block, so callers cannot rely on it
            // after Map returns.
            using (rcdCardModel)
            {
                // If no setup model could be mapped, an empty SetupModel is substituted, so the
                // mappers called below never receive a null setup model.
                var objectModel = new ObjectModel.ObjectModel
                {
                    SetupModel = MapSetupModel(rcdCardModel, unitSystem) ?? new SetupModel()
                };
                var objectModelModel = objectModel;
                // Every step below takes the setup model built above, so setup mapping must come
                // first.
                MapFieldStreams(rcdCardModel, objectModelModel.SetupModel);
                MapFlagStreams(rcdCardModel, objectModelModel.SetupModel);
                MapGlobalStreams(rcdCardModel, objectModelModel.SetupModel);
                MapLogStreams(rcdCardModel, objectModelModel, equipment, unitSystem);
                MapSurfaceWaterManagementStreams(rcdCardModel, objectModelModel.SetupModel);
                return objectModelModel;
            }
        }

        private void MapFlagStreams(IRcdCardModel rcdCardModel, ISetupModel setupModel)
        {
            _flagInstanceMapper.Map(rcdCardModel, setupModel);
        }

        private void MapSurfaceWaterManagementStreams(IRcdCardModel rcdCardModel, ISetupModel setupModel)
        {
            _surfaceWaterManagementStreamMapper.Map(rcdCardModel, setupModel);
        }

        /// <summary>
        /// Returns null when the card has no setup stream, when the imported stream holds no Setup,
        /// or when the setup mapper returns null; the caller replaces null with an empty model.
        /// </summary>
        private ISetupModel MapSetupModel(IRcdCardModel rcdCardModel, UnitSystem? unitSystem)
        {
            ISetupModel setupModel = null;
            // The setup stream is disposed once mapping finishes, including when mapping throws; a
            // null stream is allowed by the using statement.
            using (ISetupStream setupStream = rcdCardModel.SetupStream)
            {
                if (setupStream != null)
                {
                    // Import runs before Setup is read, because the mapping below works on the
                    // imported content.
                    setupStream.Import();
                    if (setupStream.Setup != null)
                    {
                        setupModel = _setupMapper.Map(setupStream.Setup, unitSystem);
                        if (setupModel != null)
                        {
                            // Display information is attached only when a setup model exists to
                            // hold it.
                            setupModel.DisplayInformation = _displayInformationMapper.Map(setupStream);
                        }
                    }
                }
            }
            return setupModel;
        }

        private void MapFieldStreams(IRcdCardModel rcdCardModel, ISetupModel setupModel)
        {
            _fieldStreamMapper.Map(rcdCardModel, setupModel);
        }

        private void MapGlobalStreams(IRcdCardModel rcdCardModel, ISetupModel setupModel)
        {
            _globalStreamMapper.Map(rcdCardModel, setupModel);
        }

        private void MapLogStreams(IRcdCardModel rcdCardModel, ObjectModel.ObjectModel objectModel, EquipmentDynamicsSettings equipmentDynamicsSettings, UnitSystem? unitSystem)
        {
            // Without the Profile license feature, log streams are skipped and Documentation is
            // left unassigned.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.Profile))
                return;
            objectModel.Documentation = _documentationMapper.Map(rcdCardModel.LogStreams, equipmentDynamicsSettings, unitSystem);
        }
    }
}
