/*
 * Exports the setup part of an object model as a series of streams written to one DisplayInfo. The
 * setup is mapped once into an eic setup, which every later step reads. The setup stream goes
 * first, then the global guidance and field streams, then one flag stream per flagged field.
 * Nothing is written when the model has no setup or the setup mapper returns null.
 */
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers
{
    public class ObjectModelExporter : IObjectModelExporter
    {
        private readonly IRcdModelFactory _factory;
        private readonly ISetupMapper _setupMapper;
        private readonly IGlobalGuidanceStreamMapper _globalGuidanceStreamMapper;
        private readonly IFieldStreamMapper _fieldStreamMapper;
        private readonly ISourceAppVersionMapper _sourceAppVersionMapper;
        private readonly IFlagSessionLayerMapper _flagSessionLayerMapper;

        /// <summary>
        /// Builds the default mappers, handing the same factory and mapper factory to those that
        /// take them; the second constructor accepts a substitute for each.
        /// </summary>
        public ObjectModelExporter(IRcdModelFactory factory, IMapperFactory mapperFactory)
            : this(factory, new SetupMapper(factory, mapperFactory), new GlobalGuidanceStreamMapper(factory, mapperFactory),
                new FieldStreamMapper(factory, mapperFactory), new SourceAppVersionMapper(), new FlagSessionLayerMapper(factory))
        {
        }

        public ObjectModelExporter(IRcdModelFactory factory, ISetupMapper setupMapper,
                                   IGlobalGuidanceStreamMapper globalGuidanceStreamMapper,
                                   IFieldStreamMapper fieldStreamMapper, ISourceAppVersionMapper sourceAppVersionMapper, IFlagSessionLayerMapper flagSessionLayerMapper)
        {
            _factory = factory;
            _setupMapper = setupMapper;
            _globalGuidanceStreamMapper = globalGuidanceStreamMapper;
            _fieldStreamMapper = fieldStreamMapper;
            _sourceAppVersionMapper = sourceAppVersionMapper;
            _flagSessionLayerMapper = flagSessionLayerMapper;
        }

        /// <summary>
        /// Only the setup model is read here; the rest of the object model is not exported by this
        /// method.
        /// </summary>
        public void Map(IObjectModel objectModel, DisplayInfo displayInfo)
        {
            if (HasSetup(objectModel))
            {
                ExportSetup(objectModel.SetupModel, displayInfo);
            }
        }

        private static bool HasSetup(IObjectModel objectModel)
        {
            return objectModel.SetupModel != null;
        }

        private void ExportSetup(ISetupModel setupModel, DisplayInfo displayInfo)
        {
            var eicSetup = _setupMapper.Map(setupModel);
            // A null mapping stops the whole export, so the guidance and flag streams are skipped
            // too.
            if (eicSetup == null)
            {
                return;
            }

            // The setup stream is exported first and with true; the flag streams that follow pass
            // false.
            ExportSetup(displayInfo, eicSetup);
            ExportGuidance(setupModel, displayInfo, eicSetup);
            ExportFlagSessions(setupModel, displayInfo, eicSetup);
        }

        private void ExportFlagSessions(ISetupModel setupModel, DisplayInfo displayInfo, ISetup eicSetup)
        {
            if (setupModel.Flags == null)
            {
                return;
            }

            // Collects each distinct field that carries at least one flag, keyed by the tagged
            // entity's Id, so flags on the same field share one stream; untagged flags are
            // skipped.
            var flaggedFields =
                    setupModel.Flags.Where(a => a.TaggedEntity != null).CDFDistinctBy(x => x.TaggedEntity.Id).Select(x => x.TaggedEntity);

            foreach (var fieldWithFlag in flaggedFields.ToList())
            {
                // The eic field is found by the source entity's Id and is paired with the mapped
                // setup's flag list when the stream is built.
                var eicField = eicSetup.FindField(fieldWithFlag.Id);
                var eicFieldFlagStream = _factory.CreateFieldFlagStream(eicField, eicSetup.Flags);

                // Adds one session layer per flag tagged to this field, in the order the flags
                // appear in the setup model.
                foreach (var flag in setupModel.Flags.Where(x => x.TaggedEntity != null && x.TaggedEntity.Id == fieldWithFlag.Id))
                {
                    eicFieldFlagStream.FlagSessionLayers.Add(_flagSessionLayerMapper.Map(flag, eicField, eicSetup));
                }

                eicFieldFlagStream.Export(displayInfo, false);
            }
        }

        private void ExportGuidance(ISetupModel setupModel, DisplayInfo displayInfo, ISetup eicSetup)
        {
            _globalGuidanceStreamMapper.Map(setupModel, displayInfo);
            _fieldStreamMapper.Map(eicSetup, setupModel, displayInfo);
        }

        /// <summary>
        /// Maps the source application version onto the setup stream before exporting it, so the
        /// version is part of what is written.
        /// </summary>
        private void ExportSetup(DisplayInfo displayInfo, ISetup eicSetup)
        {
            var eicSetupStream = _factory.CreateSetupStream(eicSetup);
            _sourceAppVersionMapper.Map(eicSetup, eicSetupStream);
            eicSetupStream.Export(displayInfo, true);
        }
    }
}
