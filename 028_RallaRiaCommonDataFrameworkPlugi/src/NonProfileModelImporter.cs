/*
 * Imports a card that has no profiles into a data model holding exactly one object model. A card
 * model is created from the factory and mapped by the object model importer. The result is paired
 * with shape file prescriptions read from the card path and, when a card model exists, with global
 * prescriptions.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper
{
    public class NonProfileModelImporter : IModelImporter
    {
        private readonly IObjectModelImporter _objectModelImporter;
        private readonly IGlobalPrescriptionMapper _globalPrescriptionMapper;
        private readonly IShapeFilePrescriptionMapper _shapeFilePrescriptionMapper;

        public NonProfileModelImporter()
            : this(new ObjectModelImporter(), new GlobalPrescriptionMapper(), new ShapeFilePrescriptionMapper())
        {
        }

        public NonProfileModelImporter(IObjectModelImporter objectModelImporter,
            IGlobalPrescriptionMapper globalPrescriptionMapper, IShapeFilePrescriptionMapper shapeFilePrescriptionMapper)
        {
            _objectModelImporter = objectModelImporter;
            _globalPrescriptionMapper = globalPrescriptionMapper;
            _shapeFilePrescriptionMapper = shapeFilePrescriptionMapper;
        }

        /// <summary>
        /// unitSystem carries the full ImportSettings and is passed unchanged to the object model
        /// importer.
        /// </summary>
        public IDataModel Import(IRcdModelFactory factory, ImportSettings unitSystem)
        {
            // The card model lives only for this block, so all mapping that reads it happens
            // inside.
            using (var rcdCardModel = factory.CreateRcdCardModel())
            {
                var dataModel = new DataModel
                {
                    ObjectModels = new List<IObjectModel>
                    {
                        _objectModelImporter.Map(rcdCardModel, unitSystem)
                    },
                    ShapeFilePrescriptions = _shapeFilePrescriptionMapper.Map(factory.CardPath)
                };
                // Shape file prescriptions above are mapped either way, but global prescriptions
                // are mapped only when the factory produced a card model; otherwise
                // GlobalPrescriptions stays unset.
                if (rcdCardModel != null)
                {
                    dataModel.GlobalPrescriptions = _globalPrescriptionMapper.Map(factory.CardPath);
                }
                return dataModel;
            }
        }
    }
}
