using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    /// <summary>
    /// Default implement settings mapper. Use this if a implement settings class does not have any properties
    /// that overrides the base class.
    /// </summary>
    public class ImplementSettingsMapperBase : IImplementSettingsMapper
    {
        private readonly IImplementOffsetsMapper _implementOffsetsMapper;
        private readonly IRcdModelFactory _factory;

        /// <summary>
        /// Create a new instance of the ImplementSettingsMapperBase
        /// </summary>
        public ImplementSettingsMapperBase(IRcdModelFactory factory)
            : this(factory, new ImplementOffsetsMapper(factory))
        {
        }

        /// <summary>
        /// Takes the offsets mapper as a parameter; the single-argument constructor builds an
        /// ImplementOffsetsMapper over the same factory.
        /// </summary>
        public ImplementSettingsMapperBase(IRcdModelFactory factory, IImplementOffsetsMapper implementOffsetsMapper)
        {
            _factory = factory;
            _implementOffsetsMapper = implementOffsetsMapper;
        }

        /// <summary>
        /// This method is overridable, so derived classes can use this mapping in their own mappers with overrides.
        /// </summary>
        public virtual IImplementSettings Map(ImplementSettings cdfImplementSettings)
        {
            // A null settings object maps to null, and no factory call is made.
            if (cdfImplementSettings == null) return null;

            IImplementOffsets offsets = _implementOffsetsMapper.Map(cdfImplementSettings.Offsets);
            IDistanceChoice width = GetDistanceChoice(cdfImplementSettings.ImplementWidth);
            IDistanceChoice trackSpacing = GetDistanceChoice(cdfImplementSettings.TrackSpacing);
            // A missing physical width becomes zero feet rather than null, so the factory always
            // receives a value.
            VariableNumber physicalWidth = cdfImplementSettings.PhysicalImplementWidth 
                ?? new VariableNumber(RepresentationInstanceList.vrPhysicalImplementWidth, UnitSystemManager.Instance.UnitOfMeasures["ft"], 0);

            return _factory.CreateImplementSettings(offsets, width, physicalWidth, trackSpacing);
        }

        /// <summary>
        /// cdf distance choice should always be present, but we've had a blank one come in before...
        /// </summary>
        private IDistanceChoice GetDistanceChoice(DistanceChoice commonDistanceChoice)
        {
            // A null choice is replaced by a zero-width plain distance, so it takes the width-only
            // branch below.
            DistanceChoice cdfDistanceChoice = commonDistanceChoice ?? CreateDefaultDistanceChoice();            
            IDistanceChoice rcdDistanceChoice;
            VariableNumber width = cdfDistanceChoice.Width;

            // Only row distances carry a row count; any other choice is mapped from its width
            // alone.
            if (cdfDistanceChoice is RowDistance)
            {
                RowDistance cdfRowDistance = cdfDistanceChoice as RowDistance;
                VariableNumber numOfRows = cdfRowDistance.NumberOfRows;
                IRowDistance rcdRowDistance = _factory.CreateRowDistance(numOfRows, width);
                rcdDistanceChoice = _factory.CreateDistance(rcdRowDistance);
            }
            else
            {
                rcdDistanceChoice = _factory.CreateDistance(width);
            }

            return rcdDistanceChoice;
        }

        /// <summary>
        /// Create a default distance choice
        /// </summary>
        private DistanceChoice CreateDefaultDistanceChoice()
        {
            // Zero feet; this default is used for both implement width and track spacing when the
            // source is null.
            var distanceChoice = new Distance();
            distanceChoice.Width = new VariableNumber(RepresentationInstanceList.vrTrackSpacing, UnitSystemManager.Instance.UnitOfMeasures["ft"], 0);
            return distanceChoice;
        }
    }
}
