/*
 * Builds a data model from a card path: a card model factory reads the card, then the setup and
 * log files are mapped into at most one object model, but only if the license manager reports the
 * Cloudsteer feature. Import maps the setup model first and passes it to the documentation mapper,
 * while ImportManualDoc maps log files alone with no setup model. When the feature is off or there
 * is nothing to map, both return a data model whose object model list is empty rather than null.
 */
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import
{
    public class DataModelImporter : IDataModelImporter
    {
        private readonly ICardModelFactory _cardModelFactory;
        private readonly IDocumentationMapper _documentationMapper;
        private readonly ISetupModelMapper _setupModelMapper;
        private readonly LicenseManager _licenseManager;

        /// <summary>
        /// Wires default concrete mappers; the other constructor lets callers supply their own.
        /// </summary>
        public DataModelImporter() : this(new CardModelFactory(), new DocumentationMapper(), new SetupModelMapper())
        {
        }

        public DataModelImporter(ICardModelFactory cardModelFactory, IDocumentationMapper documentationMapper,
            ISetupModelMapper setupModelMapper)
        {
            _cardModelFactory = cardModelFactory;
            _documentationMapper = documentationMapper;
            _setupModelMapper = setupModelMapper;
            // The license manager is taken from its singleton once, at construction, and is not
            // passed in like the mappers.
            _licenseManager = LicenseManager.Instance;
        }

        public IDataModel Import(string cardPath, ImportSettings importSettings)
        {
            var cardModel = _cardModelFactory.Create(cardPath);

            return new DataModel
            {
                ObjectModels = ImportDocumentationObjectModels(cardModel, importSettings)
            };
        }

        public IDataModel ImportManualDoc(string cardPath, ImportSettings importSettings)
        {
            var cardModel = _cardModelFactory.CreateManualDocModel(cardPath);
            // Manual documentation needs only log files, so an empty log collection alone yields
            // an empty model.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.Cloudsteer) || !cardModel.LogFiles.Any())
            {
                return new DataModel
                {
                    ObjectModels = new System.Collections.Generic.List<IObjectModel>()
                };
            }
            return new DataModel
            {
                ObjectModels = new System.Collections.Generic.List<IObjectModel>()
                {
                    new ObjectModel.ObjectModel()
                    {
                        // Null goes in the setup model position, since the manual path maps none.
                        Documentation = _documentationMapper.MapManualDoc(cardModel.LogFiles, null,
                            importSettings)
                    }
                }
            };
        }

        private System.Collections.Generic.IEnumerable<IObjectModel> ImportDocumentationObjectModels(ICardModel cardModel,
            ImportSettings importSettings)
        {
            var setupFromCard = cardModel.GetSetupFile();
            // Either log files or a setup file is enough to continue, so setupFromCard can still
            // be null below.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.Cloudsteer) ||
                (!cardModel.LogFiles.Any() && setupFromCard == null))
            {
                return new System.Collections.Generic.List<IObjectModel>();
            }

            // The setup model is mapped before documentation because the documentation mapper
            // takes it as input. A null importSettings gives a null unit system here, while
            // Documentation receives importSettings as is.
            var setupModel = _setupModelMapper.Map(setupFromCard, cardModel.SetupPath, importSettings?.UnitOfMeasureSystem);

            var objectModel = new ObjectModel.ObjectModel()
            {
                Documentation = _documentationMapper.Map(cardModel.LogFiles, setupModel, importSettings),
                SetupModel = setupModel,
                Profile = "Gen4"
            };

            return new System.Collections.Generic.List<IObjectModel> { objectModel };
        }
    }
}
