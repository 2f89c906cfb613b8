/*
 * Rebuilds the time-stamped value items of one working data from a session's time-space chunks.
 * Map hands the chunks to MapValueItemsForChunks, which deserializes each chunk's streams blob.
 * MapValueItemsForBlob then picks the working-data streams whose id matches, and
 * MapValueItemsForStream accumulates their time and value deltas into scaled, offset readings.
 * CreateValueItem wraps each reading, and for product data GetProduct resolves the decoded id to a
 * product through the crop-input map, the reference data and the injected mappers. Everything
 * below Map is a lazy iterator, so nothing is decoded until the result is enumerated, and chunks
 * are read in the order given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using ValueStream = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ValueStream;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class ValueItemMapper : IValueItemMapper
    {
        /// <summary>
        /// These mappers are used only by GetProduct, to turn a matched reference-data entry into
        /// the product attached to a value item.
        /// </summary>
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IProductMixMapper _productMixMapper;

        /// <summary>
        /// Wires in new default mappers; the other constructor lets callers supply their own.
        /// </summary>
        public ValueItemMapper() : this(
            new ChemicalMapper(),
            new FertilizerMapper(),
            new CropVarietyMapper(),
            new ProductMixMapper())
        {
        }

        public ValueItemMapper(
            IChemicalMapper chemicalMapper,
            IFertilizerMapper fertilizerMapper,
            ICropVarietyMapper cropVarietyMapper,
            IProductMixMapper productMixMapper)
        {
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _productMixMapper = productMixMapper;
        }

        public IEnumerable<ValueItem> Map(WorkingData workingData, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, ReferenceDataContext referenceDataContext, List<CropInputIDMapEntry> cropInputIdMapEntries)
        {
            // Unlike the iterators below, this guard runs as soon as Map is called. Product data
            // with no crop-input map entries can resolve no product, so an empty list is returned
            // at once. cropInputIdMapEntries must not be null, or Any throws.
            if (workingData.IsProductData && !cropInputIdMapEntries.Any())
            {
                return new List<ValueItem>();
            }

            return MapValueItemsForChunks(workingData, timeSpaceChunks, referenceDataContext, cropInputIdMapEntries);
        }

        private IEnumerable<ValueItem> MapValueItemsForChunks(
            WorkingData workingData,
            IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks,
            ReferenceDataContext referenceDataContext,
            List<CropInputIDMapEntry> cropInputIdMapEntries)
        {
            // This is null when the representation is not a VariableRepresentation, and that null
            // is passed to VariableNumberConverter for every item.
            var variableRepresentation = workingData.Representation as VariableRepresentation;

            // A blank unit code leaves the unit null; otherwise the unit is looked up by code
            // once, for all chunks.
            var unitOfMeasure = string.IsNullOrWhiteSpace(workingData.Uom)
                ? null
                : UnitSystemManager.Instance.UnitOfMeasures[workingData.Uom];

            // Only the first chunk emits its stream's start value; in later chunks the start value
            // only seeds the running total.
            var hasPreviousChunk = false;

            foreach (var timeSpaceChunk in timeSpaceChunks)
            {
                var blob =
                    ProtobufSerializer.Deserialize<ProtoStreamsBlob>(timeSpaceChunk.streams_blob);

                foreach (var valueItem in MapValueItemsForBlob(blob, workingData, referenceDataContext,
                    cropInputIdMapEntries, timeSpaceChunk, hasPreviousChunk, variableRepresentation, unitOfMeasure))
                {
                    yield return valueItem;
                }

                // The flag is set after the first chunk even if that chunk held no matching
                // stream, so no later chunk's start value is ever emitted.
                hasPreviousChunk = true;
            }
        }

        private IEnumerable<ValueItem> MapValueItemsForBlob(
            ProtoStreamsBlob blob,
            WorkingData workingData,
            ReferenceDataContext referenceDataContext,
            List<CropInputIDMapEntry> cropInputIdMapEntries,
            ProtoTimeSpaceChunk currentChunk,
            bool hasPreviousChunk,
            VariableRepresentation variableRepresentation,
            UnitOfMeasure unitOfMeasure)
        {
            // stream_id, stream_type and data_byte_array are parallel lists read at the same
            // index. Every working-data stream whose id equals the working data's id is decoded,
            // so several matches yield items from each in turn.
            for (var i = 0; i < blob.stream_id.Count; i++)
            {
                if (blob.stream_id[i] != (ulong) workingData.Id ||
                    blob.stream_type[i] != E_STREAM_TYPE.ES_WORKING_DATA_STREAM) continue;

                var protoStream = ProtobufSerializer.Deserialize<ValueStream>(blob.data_byte_array[i]);

                foreach (var valueItem in MapValueItemsForStream(protoStream, workingData, referenceDataContext,
                    cropInputIdMapEntries, currentChunk, hasPreviousChunk, variableRepresentation, unitOfMeasure))
                {
                    yield return valueItem;
                }
            }
        }

        private IEnumerable<ValueItem> MapValueItemsForStream(
            ValueStream protoStream,
            WorkingData workingData,
            ReferenceDataContext referenceDataContext,
            List<CropInputIDMapEntry> cropInputIdMapEntries,
            ProtoTimeSpaceChunk currentChunk,
            bool hasPreviousChunk,
            VariableRepresentation variableRepresentation,
            UnitOfMeasure unitOfMeasure)
        {
            // Running state for one stream: time starts at the chunk's offset from session start
            // and value at the stream's start value, each 0 when absent.
            var workingDataScaleFactor = workingData.ScaleFactor;
            var cumulativeTime = currentChunk.delta_time_from_session_start ?? 0;
            var cumulativeValue = protoStream.start_value ?? 0;
            var offset = workingData.OffSet;
            var isFirstDeltaAdded = false;

            // For these representations the raw stored values are used, with scale factor 1 and no
            // offset.
            if (IsDepricatedRep(workingData.Representation))
            {
                workingDataScaleFactor = 1;
                offset = 0;
            }

            if (!hasPreviousChunk && protoStream.start_value != null)
            {
                // A negative first time delta is applied before the start value is emitted and
                // then skipped in the loop, so it counts once. Example: a chunk at 1000 ms with
                // deltas [-200, 100] puts the start item at 800, the first delta item also at 800
                // and the next at 900.
                if (protoStream.time_delta_ms.Count > 0 && protoStream.time_delta_ms[0] < 0)
                {
                    cumulativeTime = cumulativeTime + protoStream.time_delta_ms[0];
                    isFirstDeltaAdded = true;
                }

                // An explicit null flag or the value int.MinValue marks a missing reading, which
                // is emitted as an item with a null value at that time.
                if ((protoStream.start_value_is_null != null && protoStream.start_value_is_null.Value)
                    || cumulativeValue == -2147483648)
                {
                    yield return CreateValueItem(cumulativeTime, null,
                        workingData, referenceDataContext, cropInputIdMapEntries, variableRepresentation,
                        unitOfMeasure);
                }
                else
                {
                    // Example: start value 500, scale factor 10 and offset 2 give 500 / 10 + 2 =
                    // 52.
                    var value = RoundToEpsilon(cumulativeValue / workingDataScaleFactor + offset);

                    yield return CreateValueItem(cumulativeTime, value,
                        workingData, referenceDataContext, cropInputIdMapEntries, variableRepresentation,
                        unitOfMeasure);
                }
            }

            for (var i = 0; i < protoStream.time_delta_ms.Count; i++)
            {
                if (!isFirstDeltaAdded || i > 0)
                {
                    cumulativeTime = cumulativeTime + protoStream.time_delta_ms[i];
                }

                // For this representation each value_delta is an absolute value rather than a
                // delta. The offset is cleared for this item and for every later item in the
                // stream.
                if (RepresentationIsTotalQuantityAppliedVolume(workingData.Representation))
                {
                    cumulativeValue = protoStream.value_delta[i];
                    offset = 0;
                }
                else
                {
                    cumulativeValue = cumulativeValue + protoStream.value_delta[i];
                }

                
                // value_delta_is_null is read only when non-empty, and it must then be at least as
                // long as time_delta_ms, as must value_delta. The delta has already been added to
                // the running total, so a null reading does not interrupt accumulation.
                if ((protoStream.value_delta_is_null.Any() && protoStream.value_delta_is_null[i])
                    || cumulativeValue == -2147483648)
                {
                    yield return CreateValueItem(cumulativeTime, null,
                        workingData, referenceDataContext, cropInputIdMapEntries,  
                        variableRepresentation, unitOfMeasure);
                }
                else
                {
                    var value = RoundToEpsilon(cumulativeValue / workingDataScaleFactor + offset);

                    yield return CreateValueItem(cumulativeTime, value,
                        workingData, referenceDataContext, cropInputIdMapEntries,
                        variableRepresentation, unitOfMeasure);
                }
            }
        }

        /// <summary>
        /// Rounds through decimal to 10 decimal places to strip binary noise, e.g.
        /// 0.30000000000000004 becomes 0.3. Convert.ToDecimal throws OverflowException for NaN,
        /// infinities and values outside decimal's range.
        /// </summary>
        private static double RoundToEpsilon(double value)
        {
            return Convert.ToDouble(Math.Round(Convert.ToDecimal(value), 10));
        }

        /// <summary>
        /// Returns false for a null representation; when true, MapValueItemsForStream treats each
        /// value_delta as an absolute value.
        /// </summary>
        private bool RepresentationIsTotalQuantityAppliedVolume(RallaRia.Representation.RepresentationSystem.Representation representation)
        {
            return representation != null && representation.DomainId ==
                   RepresentationInstanceList.vrTotalQuantityAppliedVolume.DomainId;
        }

        private ValueItem CreateValueItem(
            long cumulativeTime,
            double? cumulativeValue,
            WorkingData workingData,
            ReferenceDataContext referenceDataContext,
            IEnumerable<CropInputIDMapEntry> cropInputIdMapEntries,
            VariableRepresentation variableRepresentation,
            UnitOfMeasure unitOfMeasure)
        {
            // The elapsed time is narrowed from long to int by a cast. VariableNumber receives a
            // null value as well, while DefinedValue is set only for a non-null value.
            return new ValueItem(0)
            {
                WorkingDataId = workingData.Id,
                SessionElapsedTime = (int) cumulativeTime,
                VariableNumber = VariableNumberConverter.Convert(cumulativeValue, variableRepresentation, unitOfMeasure),
                DefinedValue = cumulativeValue == null
                    ? null
                    : DefinedTypeValueConverter.Convert(workingData.Representation, cumulativeValue.Value),
                Product = GetProduct(workingData, cumulativeValue, referenceDataContext, cropInputIdMapEntries)
            };
        }

        private UniqueEntity GetProduct(WorkingData workingData, double? cumulativeValue,
            ReferenceDataContext referenceDataContext, IEnumerable<CropInputIDMapEntry> cropInputIdMapEntries)
        {
            // Only product data carries a crop-input id as its value; for other data, or for a
            // null reading, no product is attached.
            if (!workingData.IsProductData || cumulativeValue == null)
            {
                return null;
            }

            // The decoded double value is compared for equality with each entry's crop_input_id,
            // and the first match wins, so a duplicate id resolves to the earliest entry.
            var cropInputIdMapEntry = cropInputIdMapEntries.FirstOrDefault(i => i.crop_input_id == cumulativeValue);

            if (cropInputIdMapEntry == null)
            {
                return null;
            }

            // All four reference lists are searched by the entry's erid whatever its type, and
            // each search takes its first match or null.
            var variety = referenceDataContext.variety.FirstOrDefault(v =>
                v.crop_input.entity.erid == cropInputIdMapEntry.crop_input_erid);

            var fertilizer = referenceDataContext.fertilizer.FirstOrDefault(v =>
                v.crop_input.entity.erid == cropInputIdMapEntry.crop_input_erid);

            var chemical = referenceDataContext.chemical.FirstOrDefault(v =>
                v.crop_input.entity.erid == cropInputIdMapEntry.crop_input_erid);

            var mix = referenceDataContext.product_mix.FirstOrDefault(v =>
                v.crop_input.entity.erid == cropInputIdMapEntry.crop_input_erid);

            // For chemical, fertilizer and variety entries, a product mix with the same erid is
            // used only when no entry of the named type is found. A product-mix entry always goes
            // to the mix mapper, and any other type gets no product.
            switch (cropInputIdMapEntry.crop_input_type)
            {
                case ECropInputType.CIT_Chemical:
                    if (chemical == null && mix != null)
                    {
                        return _productMixMapper.Map(mix);
                    }

                    return _chemicalMapper.Map(chemical, referenceDataContext.product_type);
                case ECropInputType.CIT_Fertilizer:
                    if (fertilizer == null && mix != null)
                    {
                        return _productMixMapper.Map(mix);
                    }

                    return _fertilizerMapper.Map(fertilizer, referenceDataContext.product_type);
                case ECropInputType.CIT_Variety:
                    if (variety == null && mix != null)
                    {
                        return _productMixMapper.Map(mix);
                    }

                    return _cropVarietyMapper.Map(variety);
                case ECropInputType.CIT_ProductMix:
                    return _productMixMapper.Map(mix);
            }

            return null;
        }

        /// <summary>
        /// MapValueItemsForStream uses this to skip the scale factor and offset. It matches with ==
        /// against these three instances rather than by DomainId.
        /// </summary>
        private bool IsDepricatedRep(RallaRia.Representation.RepresentationSystem.Representation representation)
        {
            return representation == RepresentationInstanceList.vrThreshingClearanceMeasured ||
                   representation == RepresentationInstanceList.vrChafferPositionMeasured ||
                   representation == RepresentationInstanceList.vrSievePositionMeasured;
        }
    }
}
