/*
 * Converts setup-model fertilizers into card-model ones, returning the fertilizer gen4SetupModel
 * already holds for the same Id when there is one. Otherwise the injected IEpaProductMapper, by
 * default an EpaProductMapper, builds it, and the fertilizer type's StringGuid is attached.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
    using System.Linq;
    using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
    using ISetupModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ISetupModel;

    public class FertilizerMapper :IFertilizerMapper
    {
        private readonly IEpaProductMapper _epaProductMapper;

        public FertilizerMapper() : this(new EpaProductMapper())
        {
        }

        public FertilizerMapper(IEpaProductMapper epaProductMapper)
        {
            _epaProductMapper = epaProductMapper;
        }

        public System.Collections.Generic.List<CardModel.SetupModel.Fertilizer> Map(System.Collections.Generic.List<Setup.Fertilizer> comFertilizers, ISetupModel gen4SetupModel)
        {
            // A null list yields an empty list and null elements are skipped; an element that
            // neither the lookup nor the EPA product mapper can produce appears as null in the
            // result.
            return comFertilizers?.Where(x => x != null).Select(y => Map(y, gen4SetupModel)).ToList() ?? new System.Collections.Generic.List<CardModel.SetupModel.Fertilizer>();
        }

        private CardModel.SetupModel.Fertilizer Map(Setup.Fertilizer comFertilizer, ISetupModel gen4SetupModel)
        {
            return gen4SetupModel.FindFertilizer(comFertilizer.Id) ?? GetGen4Fertilizer(comFertilizer);
        }

        private CardModel.SetupModel.Fertilizer GetGen4Fertilizer(Setup.Fertilizer comFertilizer)
        {
            var fertilizer = _epaProductMapper.Map<CardModel.SetupModel.Fertilizer>(comFertilizer);
            
            if (fertilizer == null)
            {
                return null;
            }

            // A missing FertilizerType leaves FertilizerType null rather than failing.
            fertilizer.FertilizerType = comFertilizer.FertilizerType?.StringGuid;

            return fertilizer;
        }
    }
}
