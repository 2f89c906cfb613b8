/*
 * Builds a flag session layer for one field from a source flag instance. The bounding rectangle is
 * mapped first because the factory needs it together with the field ID. After that come the shared
 * entity data, the named flag from the setup, the converted flag type, the file name and the shape
 * layer, and only then is the spatial layer exported. The single-argument constructor creates
 * default rectangle, shape layer and entity mappers.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial;
using FlagType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.FlagType;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class FlagSessionLayerMapper : IFlagSessionLayerMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IMbrMapper _mbrMapper;
        private readonly IShapeLayerMapper _shapeLayerMapper;
        private readonly IEntityMapper _entityMapper;

        public FlagSessionLayerMapper(IRcdModelFactory factory)
            : this(factory, new MbrMapper(factory), new ShapeLayerMapper(factory), new EntityMapper())
        {
        }

        public FlagSessionLayerMapper(IRcdModelFactory factory, IMbrMapper mbrMapper, IShapeLayerMapper shapeLayerMapper, IEntityMapper entityMapper)
        {
            _factory = factory;
            _mbrMapper = mbrMapper;
            _shapeLayerMapper = shapeLayerMapper;
            _entityMapper = entityMapper;
        }

        public IFlagSessionLayer Map(FlagInstance flagInstance, IField field, ISetup setup)
        {
            var mbr = _mbrMapper.Map(flagInstance.Mbr);
            var flagSessionLayer = _factory.CreateFlagSessionLayer(field.ID, mbr);

            _entityMapper.Map(flagInstance, flagSessionLayer);

            // The named flag is looked up in the setup by the id of the flag category.
            flagSessionLayer.NamedFlag = setup.FindFlag(flagInstance.FlagCategory.Id);
            flagSessionLayer.FlagType = ConvertFlagType(flagInstance.FlagType);
            flagSessionLayer.FileName = flagInstance.Name;
            // The shape layer mapper receives the source flag type, not the converted one, along
            // with the width and the layer being built.
            flagSessionLayer.ShapeLayer = _shapeLayerMapper.Map(flagInstance.GeometryCollection, flagInstance.FlagType, flagInstance.Width, flagSessionLayer);
            // Called last, once ShapeLayer and the other properties have been assigned.
            flagSessionLayer.ExportSpatialLayer();

            return flagSessionLayer;
        }

        /// <summary>
        /// Maps the three known source values to the target values of the same name. Any other
        /// value falls back to FlagLine, so an unlisted type is exported as a line.
        /// </summary>
        private FlagType ConvertFlagType(CommonDataFramework.ObjectModel.Setup.FlagType flagType)
        {
            switch (flagType)
            {
                case ObjectModel.Setup.FlagType.FlagLine:
                    {
                        return FlagType.FlagLine;
                    }
                case ObjectModel.Setup.FlagType.FlagSwath:
                    {
                        return FlagType.FlagSwath;
                    }
                case ObjectModel.Setup.FlagType.FlagPoint:
                    {
                        return FlagType.FlagPoint;
                    }
                default:
                    {
                        return FlagType.FlagLine;
                    }
            }
        }
    }
}
