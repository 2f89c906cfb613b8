/*
 * Converts a source offset into an ADAPT reference point, mapping the inline offset to X, the
 * lateral offset to Y and the height to Z.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class OffsetMapper : IOffsetMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public OffsetMapper()
            : this(new NumericRepresentationValueMapper())
        {
        }

        public OffsetMapper(INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        public ReferencePoint Map(Offset offset)
        {
            if (offset == null)
            {
                return null;
            }

            // ADAPT ZOffset: Positive is up, negative is down
            // Source Height: Positive is down, negative is up
            // need to invert it

            var adaptOffset = new ReferencePoint
                              {
                                  XOffset = _numericRepresentationValueMapper.Map(offset.InlineOffset),
                                  YOffset = _numericRepresentationValueMapper.Map(offset.LateralOffset),
                                  ZOffset = _numericRepresentationValueMapper.Map(offset.Height)
                              };

            // X and Y keep their source sign. The default numeric mapper returns null for a null
            // height, so only a present Z is negated; for example, a height of 0.4 becomes a Z
            // offset of -0.4.
            if (adaptOffset.ZOffset != null)
            {
                adaptOffset.ZOffset.Value.Value *= -1;
            }

            return adaptOffset;
        }
    }
}
