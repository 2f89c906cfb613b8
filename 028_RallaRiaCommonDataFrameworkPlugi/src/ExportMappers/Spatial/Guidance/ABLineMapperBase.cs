/*
 * Converts framework AB lines into RCD AB line models for export. Map returns an empty list for
 * null or empty input; otherwise it requires the license feature and maps every line through
 * CreateABLine without filtering any out. CreateABLine is virtual and Factory is protected, so a
 * derived mapper can change how a single line is built. The factory creates each line from its
 * mapped A and B points, save method, heading and shift values. The line then gets common entity
 * data and, when present, tram line attributes, and any failure is rethrown as an
 * EntityMappingException that ends the batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public class ABLineMapperBase : IABLineMapper
    {
        private readonly IPointMapper _pointMapper;
        private readonly ITramLineAttributeMapper _tramLineAttributeMapper;
        protected readonly IRcdModelFactory Factory;
        private readonly LicenseManager _licenseManager;
        private readonly IEntityMapper _entityMapper;

        /// <summary>
        /// Default collaborators all share the given factory.
        /// </summary>
        public ABLineMapperBase(IRcdModelFactory factory)
            : this(factory, new PointMapper(factory),
                new TramLineAttributeMapper(factory), new EntityMapper())
        {
        }

        public ABLineMapperBase(IRcdModelFactory factory, IPointMapper pointMapper,
            ITramLineAttributeMapper tramLineAttributeMapper, IEntityMapper entityMapper)
        {
            Factory = factory;
            _pointMapper = pointMapper;
            _tramLineAttributeMapper = tramLineAttributeMapper;
            _entityMapper = entityMapper;
            // The license manager is read once at construction, not on each call.
            _licenseManager = LicenseManager.Instance;
        }

        public IList<IABLine> Map(IList<ABLine> cdfAbLines)
        {
            // The empty case returns before the license check, so it never throws a license error.
            if (cdfAbLines == null || !cdfAbLines.Any())
            {
                return new List<IABLine>();
            }

            if (!_licenseManager.IsFeatureSupported(LicenseFeature.EngineersInterfaceCheck))
            {
                throw new LicenseRequiredException(LicenseFeature.EngineersInterfaceCheck);
            }

            // ToList evaluates the Select eagerly, so one failing line aborts the whole result.
            return cdfAbLines.Select(CreateABLine).ToList();
        }

        protected virtual IABLine CreateABLine(ABLine cdfAbLine)
        {
            try
            {
                Guid eicLineId = cdfAbLine.Id;
                // A and B points go through separate mapper methods so that each gets its own
                // model type.
                IAPoint aPoint = _pointMapper.MapAPoint(cdfAbLine.APoint);
                IBPoint bPoint = _pointMapper.MapBPoint(cdfAbLine.BPoint);
                DefinedTypeValue saveMethod = cdfAbLine.SaveMethod;
                VariableNumber headingNumber = cdfAbLine.Heading;
                // Shift components missing on the source default to zero inches.
                VariableNumber eastShiftNumber = cdfAbLine.EastShiftComponent ?? new VariableNumber(
                    RepresentationInstanceList.vrEastShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["in"], 0);
                VariableNumber northShiftNumber = cdfAbLine.NorthShiftComponent ?? new VariableNumber(
                    RepresentationInstanceList.vrNorthShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["in"],
                    0);

                IABLine line = Factory.CreateABLine(eicLineId, NameSanitizer.Clean(cdfAbLine.Name), aPoint, bPoint,
                    saveMethod, headingNumber, eastShiftNumber, northShiftNumber);

                // Entity data is mapped after creation because the mapper takes the created model
                // as its target.
                _entityMapper.Map(cdfAbLine, line);

                // Tram line attributes stay unset when the source has none.
                if (cdfAbLine.TramLineAttributes != null)
                {
                    line.TramLineAttribute = _tramLineAttributeMapper.Map(cdfAbLine.TramLineAttributes);
                }

                return line;
            }
            catch (Exception e)
            {
                // Any exception is wrapped with the line's id, name and entity type, and the
                // original is kept as the inner exception.
                throw new EntityMappingException(cdfAbLine.Id.ToString(), cdfAbLine.Name, EntityType.ABLine,
                    e.Message, e);
            }
        }
    }
}
