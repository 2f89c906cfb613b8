/*
 * Converts a framework reference point into an ADAPT equipment reference point and hands both
 * offsets to the numeric value mapper.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    using AgGateway.ADAPT.ApplicationDataModel.Equipment;

    public class ReferencePointMapper : IReferencePointMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        /// <summary>
        /// The parameterless constructor supplies a default NumericRepresentationValueMapper.
        /// </summary>
        public ReferencePointMapper()
            : this(new NumericRepresentationValueMapper())
        {
        }

        public ReferencePointMapper(INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            this._numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        /// <summary>
        /// Null input returns null. The inline offset becomes XOffset and the lateral offset
        /// becomes YOffset.
        /// </summary>
        public ReferencePoint Map(ObjectModel.Setup.ReferencePoint referencePoint)
        {
            if (referencePoint == null)
            {
                return null;
            }

            return new ReferencePoint
                       {
                           XOffset = this._numericRepresentationValueMapper.Map(referencePoint.InlineOffset),
                           YOffset = this._numericRepresentationValueMapper.Map(referencePoint.LateralOffset)
                       };
        }
    }
}
