/*
 * Maps a list of source GPS datum references to object-model references; each keeps its DatumId
 * and has its datum converted by the injected IGpsDatumMapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class GpsDatumReferenceMapper : IGpsDatumReferenceMapper
    {
        private readonly IGpsDatumMapper _gpsDatumMapper;

        public GpsDatumReferenceMapper() : this(new GpsDatumMapper())
        {
        }

        public GpsDatumReferenceMapper(IGpsDatumMapper gpsDatumMapper)
        {
            _gpsDatumMapper = gpsDatumMapper;
        }

        /// <summary>
        /// A null or empty input yields a new empty list, never null; otherwise there is one output
        /// per input, in the same order.
        /// </summary>
        public List<ObjectModel.Setup.GPSDatumReference> Map(List<GPSDatumReference> gen4BoundaryDatumReference)
        {
            if (!gen4BoundaryDatumReference.IsNullOrEmpty<GPSDatumReference>())
            {
                return gen4BoundaryDatumReference.Select(Map).ToList();
            }
            return new List<ObjectModel.Setup.GPSDatumReference>();
        }

        /// <summary>
        /// Chosen by Select(Map) as the single-item overload; with the default GpsDatumMapper the
        /// datum comes back null when the source has none.
        /// </summary>
        private ObjectModel.Setup.GPSDatumReference Map(GPSDatumReference gen4DatumReference)
        {
            return new ObjectModel.Setup.GPSDatumReference
            {
                GPSDatum = _gpsDatumMapper.Map(gen4DatumReference.GPSDatum),
                DatumId = gen4DatumReference.DatumId
            };
        }
    }
}
