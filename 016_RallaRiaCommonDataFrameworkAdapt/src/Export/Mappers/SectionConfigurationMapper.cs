/*
 * Converts a working element into a section configuration and registers it in the catalog's device
 * element configuration collection. Width is always converted. Inline and lateral offsets are set
 * only when the element has a center offset. They are combined with the parent rank's local center
 * when both the parent rank and its local center exist. Every numeric value passes through the
 * injected numeric representation value mapper.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class SectionConfigurationMapper : ISectionConfigurationMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        /// <summary>
        /// The parameterless constructor wires in the default numeric representation value mapper.
        /// </summary>
        public SectionConfigurationMapper() : this(new NumericRepresentationValueMapper())
        {
            
        }

        public SectionConfigurationMapper(INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        public SectionConfiguration Map(WorkingElement workingElement, Catalog catalog)
        {
            // Returns null before touching the catalog, so nothing is registered for a missing
            // element.
            if (workingElement == null)
            {
                return null;
            }
            var sectionConfiguration = new SectionConfiguration
            {
                SectionWidth = _numericRepresentationValueMapper.Map(workingElement.Width)
            };
            if (workingElement.CenterOffset != null)
            {
                // Makes the offset relative to the parent rank by adding the rank's local center
                // to the element's own center offset, axis by axis.
                if (workingElement.ParentRank != null && workingElement.ParentRank.LocalCenter != null)
                {
                    sectionConfiguration.InlineOffset =
                        _numericRepresentationValueMapper.Map(workingElement.CenterOffset.InlineOffset
                            .Add(workingElement.ParentRank.LocalCenter.InlineOffset));
                    sectionConfiguration.LateralOffset =
                        _numericRepresentationValueMapper.Map(workingElement.CenterOffset.LateralOffset
                            .Add(workingElement.ParentRank.LocalCenter.LateralOffset));
                }
                else
                {
                    sectionConfiguration.InlineOffset =
                        _numericRepresentationValueMapper.Map(workingElement.CenterOffset.InlineOffset);
                    sectionConfiguration.LateralOffset =
                        _numericRepresentationValueMapper.Map(workingElement.CenterOffset.LateralOffset);
                }
            }
            // Registered under the base DeviceElementConfiguration type, as the same instance that
            // is returned.
            catalog.AddToCollection<DeviceElementConfiguration>(sectionConfiguration);
            return sectionConfiguration;
        }
    }
}
