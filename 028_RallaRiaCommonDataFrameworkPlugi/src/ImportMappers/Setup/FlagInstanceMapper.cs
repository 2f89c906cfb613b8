/*
 * Converts the flag streams of an RCD card model into FlagInstance objects and records them on the
 * setup model. The public Map walks every field flag stream in turn. For each stream, each flag
 * session layer becomes an instance whose category is looked up or created on the setup, and whose
 * geometry comes from the shape layer mapper. Its tagged entity is the setup's field for that
 * stream. The instances from all streams are then combined into one list that is stored on the
 * setup.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial;
using System.Collections.Generic;
using System.Linq;
using FlagType = RallaRia.CommonDataFramework.ObjectModel.Setup.FlagType;
using StandardFlagType = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.FlagType;
using IMbrMapper = RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.IMbrMapper;
using MbrMapper = RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.MbrMapper;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public class FlagInstanceMapper : IFlagInstanceMapper
    {
        private readonly IFlagCategoryMapper _flagCategoryMapper;
        private readonly ISpatialShapeLayerMapper _spatialShapeLayerMapper;
        private readonly IMbrMapper _mbrMapper;
        
        private readonly IGeometryUtil _geometryUtil;
        private readonly EntityMapper _entityMapper;

        /// <summary>
        /// Wires in the default concrete mappers and geometry helper; the other constructor lets
        /// callers supply their own implementations.
        /// </summary>
        public FlagInstanceMapper()
            : this(new FlagCategoryMapper(), new SpatialShapeLayerMapper(), new MbrMapper(), new GeometryUtil())
        {
        }

        public FlagInstanceMapper(IFlagCategoryMapper flagCategoryMapper, ISpatialShapeLayerMapper spatialShapeLayerMapper, IMbrMapper mbrMapper, IGeometryUtil geometryUtil)
        {
            _flagCategoryMapper = flagCategoryMapper;
            _spatialShapeLayerMapper = spatialShapeLayerMapper;
            _mbrMapper = mbrMapper;
            _geometryUtil = geometryUtil;
            _entityMapper = new EntityMapper();
        }

        /// <summary>
        /// Results of all streams are concatenated in stream order, and setup.Flags is assigned the
        /// combined list, replacing whatever it held, so a card with no streams leaves setup.Flags
        /// as an empty list.
        /// </summary>
        public List<FlagInstance> Map(IRcdCardModel rcdCardModel, ISetupModel setup)
        {
            var flagInstances = new List<FlagInstance>();
            foreach (var stream in rcdCardModel.FieldFlagStreams)
            {
                var streamFlagInstances = Map(stream, setup);
                if (streamFlagInstances.Any())
                {
                    flagInstances.AddRange(streamFlagInstances);
                }
            }

            setup.Flags = flagInstances;
            return flagInstances;
        }

        private List<FlagInstance> Map(IFieldFlagStream stream, ISetupModel setup)
        {
            var flagInstances = new List<FlagInstance>();
            try
            {
                // The using block disposes the stream once its layers have been read, including
                // when an exception leaves the block for the catch below.
                using (stream)
                {
                    stream.Import();

                    foreach (IFlagSessionLayer flag in stream.FlagSessionLayers)
                    {
                        FlagInstance flagInstance = _entityMapper.Map<FlagInstance>(flag);


                        // A category created here is added to setup.FlagCategories, so later flags
                        // sharing the same NamedFlag.ID, in this stream or a later one, reuse that
                        // same object instead of creating a duplicate.
                        if (setup.FindFlagCategory(flag.NamedFlag.ID) == null)
                        {
                            FlagCategory flagCategory = _flagCategoryMapper.MapSingle(flag.NamedFlag);
                            setup.FlagCategories.Add(flagCategory);
                            flagInstance.FlagCategory = flagCategory;
                        }
                        else
                        {
                            flagInstance.FlagCategory = setup.FindFlagCategory(flag.NamedFlag.ID);
                        }

                        // With a width, the flag itself is passed to the shape mapper, and a flag
                        // whose shape yields no geometry is skipped entirely; without a width,
                        // null is passed and an empty result is still kept.
                        if (flag.Width != null)
                        {
                            var geometries = _spatialShapeLayerMapper.Map(flag.ShapeLayer, flag.FlagType, flag);

                            if (!geometries.Any())
                                continue;

                            flagInstance.GeometryCollection = geometries;
                        }
                        else
                        {
                            flagInstance.GeometryCollection = _spatialShapeLayerMapper.Map(flag.ShapeLayer, flag.FlagType, null);
                        }

                        // Only the Flag type has its multipoint geometry converted into a
                        // multipoint line shape; Trap and NotApplicable flags keep the shape
                        // mapper's output unchanged.
                        if (flag.FlagType == StandardFlagType.Flag)
                        {
                            flagInstance.GeometryCollection =
                                _geometryUtil.ConvertMultiPointToMultiPointLineShape(
                                    flagInstance.GeometryCollection);
                        }

                        flagInstance.Id = flag.ID;
                        flagInstance.Name = flag.FileName;
                        // The lookup uses the stream's field ID, so every flag read from one
                        // stream is tagged with the same field.
                        flagInstance.TaggedEntity = setup.FindField(stream.Field.ID);

                        // MBR mapping
                        flagInstance.Mbr = _mbrMapper.Map(flag.MBR);

                        flagInstances.Add(flagInstance);
                    }
                }

                return flagInstances;
            }
            catch (System.Exception )
            {
                // On any failure, the instances mapped before the error are still returned. The
                // failing layer and the layers after it in that stream are lost, while the
                // remaining streams are still mapped by the caller's loop.
                return flagInstances;
            }
        }

        /// <summary>
        /// Unrecognised enum values fall back to Trap, the same result as an explicit Trap.
        /// </summary>
        private FlagType ConvertFlagType(StandardFlagType flagType)
        {
            switch (flagType)
            {
                case StandardFlagType.Trap:
                    return FlagType.Trap;
                case StandardFlagType.Flag:
                    return FlagType.Flag;
                case StandardFlagType.NotApplicable:
                    return FlagType.NotApplicable;
                default:
                    return FlagType.Trap;
            }
        }
    }
}
