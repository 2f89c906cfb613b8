/*
 * Converts ADAPT device element uses into log working elements. Each element's level flags come
 * from the use's Depth, and its width comes from the catalog configuration the use points to. Its
 * center offset starts at zero metres and is replaced by a section configuration's inline and
 * lateral offsets when one matches. Merge builds a single element from several uses that share an
 * id: a level flag is set when any use has that depth, while id, width and offsets are taken from
 * the first use. Width and offset values pass through the injected variable number mapper.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation;
using Offset = RallaRia.CommonDataFramework.ObjectModel.Log.Offset;
using RepresentationSystem = RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class WorkingElementMapper : IWorkingElementMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        /// <summary>
        /// Falls back to a concrete VariableNumberMapper when no mapper is supplied.
        /// </summary>
        public WorkingElementMapper() : this(new VariableNumberMapper())
        {
        }

        public WorkingElementMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        public List<WorkingElement> Map(Catalog catalog, IEnumerable<DeviceElementUse> deviceElementUses)
        {
            // Each use is mapped on its own in input order, so uses with equal ids give separate
            // elements here.
            return deviceElementUses.Select(x => { return Map(catalog, x); }).ToList();
        }

        public WorkingElement Map(Catalog catalog, DeviceElementUse deviceElementUse)
        {
            // A Depth of 0 to 3 sets exactly one flag, and any other depth sets none. The
            // zero-metre offsets mean CenterOffset is set even when no section configuration is
            // found.
            var workingElement = new WorkingElement
            {
                Id = deviceElementUse.Id.FindRallaRiaLongId(),
                IsMasterLevel = deviceElementUse.Depth == 0,
                IsMeterLevel = deviceElementUse.Depth == 1,
                IsSectionLevel = deviceElementUse.Depth == 2,
                IsRowLevel = deviceElementUse.Depth == 3,
                Width = GetWidth(deviceElementUse, catalog),
                WorkingData = new List<WorkingData>(),
                CenterOffset = new Offset
                {
                    LateralOffset = new RepresentationSystem.VariableNumber("vrLateralOffset", "m", 0),
                    InlineOffset = new RepresentationSystem.VariableNumber("vrInlineOffset", "m", 0),
                    Height = new RepresentationSystem.VariableNumber("vrVerticalOffset", "m", 0)
                }
            };

            // A DeviceConfigurationId of 0 is treated as having no configuration, and the zero
            // offsets are kept.
            if (deviceElementUse.DeviceConfigurationId != 0)
            {
                // The cast yields null for any configuration that is not a SectionConfiguration,
                // such as an implement configuration, so those uses keep the zero offsets.
                var sectionConfiguration = catalog.DeviceElementConfigurations.FirstOrDefault(c => c.Id.ReferenceId == deviceElementUse.DeviceConfigurationId) as SectionConfiguration;
                if (sectionConfiguration != null)
                {
                    // The replacement Offset sets only the inline and lateral values, so the zero
                    // Height from the default object is not carried into it.
                    workingElement.CenterOffset = new Offset
                    {
                        InlineOffset = _variableNumberMapper.Map(sectionConfiguration.InlineOffset),
                        LateralOffset = _variableNumberMapper.Map(sectionConfiguration.LateralOffset)
                    };
                }
            }

            return workingElement;
        }

        /// <summary>
        /// Callers must pass at least one use, because the first use's Id is read directly.
        /// Example: uses with depths 1 and 2 give an element with both IsMeterLevel and
        /// IsSectionLevel set to true.
        /// </summary>
        public WorkingElement Merge(Catalog catalog, List<DeviceElementUse> deviceElementUses)
        {
            var workingElement = new WorkingElement
            {
                Id = deviceElementUses.FirstOrDefault().Id.FindRallaRiaLongId(),
                IsMasterLevel = deviceElementUses.Any(x => x.Depth == 0),
                IsMeterLevel = deviceElementUses.Any(x => x.Depth == 1),
                IsSectionLevel = deviceElementUses.Any(x => x.Depth == 2),
                IsRowLevel = deviceElementUses.Any(x => x.Depth == 3),
                Width = GetWidth(deviceElementUses.FirstOrDefault(), catalog),
                WorkingData = new List<WorkingData>(),
                CenterOffset = new Offset
                {
                    LateralOffset = new RepresentationSystem.VariableNumber("vrLateralOffset", "m", 0),
                    InlineOffset = new RepresentationSystem.VariableNumber("vrInlineOffset", "m", 0),
                    Height = new RepresentationSystem.VariableNumber("vrVerticalOffset", "m", 0)
                }
            };

            if (deviceElementUses.FirstOrDefault().DeviceConfigurationId != 0)
            {
                // Compares against the first use's configuration id, the same one used for the id
                // and the width.
                var sectionConfiguration = catalog.DeviceElementConfigurations.FirstOrDefault(c => c.Id.ReferenceId == deviceElementUses.FirstOrDefault().DeviceConfigurationId) as SectionConfiguration;
                if (sectionConfiguration != null)
                {
                    workingElement.CenterOffset = new Offset
                    {
                        InlineOffset = _variableNumberMapper.Map(sectionConfiguration.InlineOffset),
                        LateralOffset = _variableNumberMapper.Map(sectionConfiguration.LateralOffset)
                    };
                }
            }

            return workingElement;
        }

        /// <summary>
        /// Returns the mapped SectionWidth for a section configuration or the mapped Width for an
        /// implement configuration, and null when no configuration matches or it is of another
        /// type. Unlike the offset step in Map, an id of 0 is still looked up here.
        /// </summary>
        private RepresentationSystem.VariableNumber GetWidth(DeviceElementUse deviceElementUse, Catalog catalog)
        {
            var deviceConfig = catalog.DeviceElementConfigurations.FirstOrDefault(x => x.Id.ReferenceId == deviceElementUse.DeviceConfigurationId);

            var sectionCongiguration = deviceConfig as SectionConfiguration;
            if (sectionCongiguration != null)
            {
                return _variableNumberMapper.Map(sectionCongiguration.SectionWidth);
            }

            var implementConfiguration = deviceConfig as ImplementConfiguration;
            if (implementConfiguration != null)
            {
                return _variableNumberMapper.Map(implementConfiguration.Width);
            }

            return null;
        }
    }
}
