using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.CardModelMappers.Abstract;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    ///<Summary>
    /// Maps part of a COM Prescription Object to a Gen4 PrescriptionLayer Object.
    ///</Summary>
    public class PrescriptionLayerMapper : IPrescriptionLayerMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public PrescriptionLayerMapper() : this(new UniqueNamedEntityMapper())
        {
        }

        public PrescriptionLayerMapper(
            IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        /// <Summary>
        /// Maps a list of COM ModelPrescriptionLayer objects to a list of Gen4 PrescriptionLayer objects.
        /// </Summary>
        /// <param name="comPrescriptionLayers"> A List of COM PrescriptionLayer object to be mapped.</param>
        /// <returns>If input list is null, returns empty Gen4 PrescriptionLayer list.
        /// Otherwise, returns the input COM PrescriptionLayer Object mapped into Gen4 PrescriptionLayer object.</returns>
        public List<PrescriptionLayer> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.PrescriptionLayer> comPrescriptionLayers)
        {
            // The ?? only catches the null branch of the conditional, so a null list gives an
            // empty list. Null layers inside the list are filtered out.
            return (comPrescriptionLayers == null
                ? null
                : comPrescriptionLayers.Where(x => x != null).Select(Map).ToList()) ?? new List<PrescriptionLayer>();
        }

        /// <summary>
        /// Maps a COM PrescriptionLayer object to a Gen4 PrescriptionLayer object 
        /// </summary>
        /// <param name="comPrescriptionLayer">The COM ModelPrescriptionLayer object to be mapped</param>
        /// <returns>If the input COM PrescriptionLayer object is null, returns null.
        /// Otherwise, returns the input COM PrescriptionLayer object mapped into a Gen4 PrescriptionLayer object</returns>
        private PrescriptionLayer Map(RallaRia.CommonDataFramework.ObjectModel.Setup.PrescriptionLayer comPrescriptionLayer)
        {
            // The base fields come from the unique-named-entity mapper, and a null from it ends
            // the mapping of this layer.
            PrescriptionLayer gen4PrescriptionLayer = _uniqueNamedEntityMapper.Map<PrescriptionLayer>(comPrescriptionLayer);

            if (gen4PrescriptionLayer == null)
            {
                // A null here is returned inside the list, because filtering happens before the
                // layers are mapped.
                return null;
            }

            // Only the source value of the rate is kept. The Specified flag is set so that the
            // rate is written even when it is 0.
            if (comPrescriptionLayer.LossOfGPSRate != null)
            {
                gen4PrescriptionLayer.LossOfGPSRate = comPrescriptionLayer.LossOfGPSRate.SourceValue;
                gen4PrescriptionLayer.LossOfGPSRateSpecified = true;
            }

            // The source field is named OutOfFieldRate, and it maps onto OutOfAreaRate in the card
            // model.
            if (comPrescriptionLayer.OutOfFieldRate != null)
            {
                gen4PrescriptionLayer.OutOfAreaRate = comPrescriptionLayer.OutOfFieldRate.SourceValue;
                gen4PrescriptionLayer.OutOfAreaRateSpecified = true;
            }

            // These four are copied directly, with no null handling, so a null in the source stays
            // null in the result.
            gen4PrescriptionLayer.SourceUnit = comPrescriptionLayer.SourceUnitOfMeasure;
            gen4PrescriptionLayer.Representation = comPrescriptionLayer.VariableRepresentation;
            gen4PrescriptionLayer.RateColumnName = comPrescriptionLayer.RateColummName;
            gen4PrescriptionLayer.CropInputRef = comPrescriptionLayer.ProductRef;

            return gen4PrescriptionLayer;
        }
    }
}
