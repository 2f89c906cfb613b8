/*
 * Imports a card that has profiles into a data model with one object model per available profile,
 * plus an optional object model built from HID files. For each profile the factory is switched to
 * that profile, a card model is created and mapped, and the result is tagged with the profile
 * name. Shape file prescriptions are always read from the card path. Global prescriptions are read
 * only when the factory yields a card model.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.HidExtractor;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper
{
    public class ProfileModelImporter : IProfileModelImporter
    {
        private readonly IObjectModelImporter _objectModelImporter;
        private readonly IGlobalPrescriptionMapper _globalPrescriptionMapper;
        private readonly IShapeFilePrescriptionMapper _shapeFilePrescriptionMapper;
        private readonly IHidExtractor _hidExtractor;

        public ProfileModelImporter()
            : this(new ObjectModelImporter(), new GlobalPrescriptionMapper(), new ShapeFilePrescriptionMapper(), new HidExtractor.HidExtractor())
        {
        }

        public ProfileModelImporter(IObjectModelImporter objectModelImporter,
            IGlobalPrescriptionMapper globalPrescriptionMapper, IShapeFilePrescriptionMapper shapeFilePrescriptionMapper,
            IHidExtractor hidExtractor)
        {
            _objectModelImporter = objectModelImporter;
            _globalPrescriptionMapper = globalPrescriptionMapper;
            _shapeFilePrescriptionMapper = shapeFilePrescriptionMapper;
            _hidExtractor = hidExtractor;
        }

        public IDataModel Import(IRcdProfileModelFactory modelFactory, ImportSettings importSettings)
        {
            // This card model is used only to decide below whether global prescriptions are
            // mapped; the per-profile card models are created separately.
            var model = modelFactory.CreateCardModel();
            var objectModels = new List<IObjectModel>();
            // Object models appear in the order in which AvailableProfiles yields profiles; with
            // no profiles, the list holds at most the HID object model.
            foreach (var profile in modelFactory.AvailableProfiles)
            {
                objectModels.Add(ProcessProfile(modelFactory, profile, importSettings));
            }

            // When present, the HID object model is always last in the list.
            var hidObjectModel = GetHidObjectModel(modelFactory);
            if (hidObjectModel != null)
            {
                objectModels.Add(hidObjectModel);
            }

            var dataModel = new DataModel
            {
                ObjectModels = objectModels,
                ShapeFilePrescriptions = _shapeFilePrescriptionMapper.Map(modelFactory.CardPath)
            };
            if (model != null)
            {
                dataModel.GlobalPrescriptions = _globalPrescriptionMapper.Map(modelFactory.CardPath);
            }
            return dataModel;
        }

        private IObjectModel GetHidObjectModel(IRcdProfileModelFactory modelFactory)
        {
            var hidFiles = modelFactory.HidFiles();
            // A null HID file list and an empty one both mean no HID object model.
            if (hidFiles == null || !hidFiles.Any())
            {
                return null;
            }

            // Profile is set to the factory's product name rather than to a profile name.
            // Documentation is a deferred LINQ query, so the extractor runs over the HID files
            // only when Documentation is enumerated, and again on each enumeration.
            return new ObjectModel.ObjectModel
            {
                Profile = modelFactory.ProductName,
                Documentation = modelFactory.HidFiles().SelectMany(hidFile => _hidExtractor.Map(hidFile))
            };
        }

        private IObjectModel ProcessProfile(IRcdProfileModelFactory factory, string profile, ImportSettings importSettings)
        {
            // SelectProfile runs before CreateRcdCardModel, so the card model is created while
            // this profile is selected.
            factory.SelectProfile(profile);
            return ProcessCardModel(factory, profile, importSettings);
        }

        private IObjectModel ProcessCardModel(IRcdProfileModelFactory factory, string profile, ImportSettings importSettings)
        {
            // The card model is disposed when this block ends, after mapping completes.
            using (IRcdCardModel rcdCardModel = factory.CreateRcdCardModel())
            {
                return CreateObjectModel(profile, rcdCardModel, importSettings);
            }
        }

        private IObjectModel CreateObjectModel(string profile, IRcdCardModel rcdCardModel, ImportSettings importSettings)
        {
            IObjectModel objectModel = _objectModelImporter.Map(rcdCardModel, importSettings);
            // Tags each object model with the name of the profile it came from.
            objectModel.Profile = profile;
            return objectModel;
        }
    }
}
