/*
 * Translates ADAPT representations into RallaRia representation-system entries by looking up a
 * code in the RepresentationManager singleton. Enumerated codes are used unchanged. Numeric codes
 * first go through three explicit renames, and otherwise have a SetPoint suffix rewritten to
 * Control or an Actual suffix rewritten to Measured.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Representation
{
    public class RepresentationMapper : IRepresentationMapper
    {
        public DefinedRepresentation Map(EnumeratedRepresentation representation)
        {
            // Null input returns null, and any other code is cast to DefinedRepresentation.
            return representation == null ? null : (DefinedRepresentation)RepresentationManager.Instance.Representations[representation.Code];
        }

        public VariableRepresentation Map(NumericRepresentation representation)
        {
            if (representation == null)
            {
                return null;
            }
            return (VariableRepresentation)GetCdfRepresentation(representation);
        }

        private static RallaRia.Representation.RepresentationSystem.Representation GetCdfRepresentation(AgGateway.ADAPT.ApplicationDataModel.Representations.Representation representation)
        {
            // The explicit renames come before the suffix rules; otherwise vrSeedRateMassActual
            // would become vrSeedRateMassMeasured instead of vrSeedRateMassMetered.
            if (representation.Code == "vrYieldWetMassFlow")
            {
                return RepresentationManager.Instance.Representations["vrHarvestWetMassFlow"];
            }
            if (representation.Code == "vrSeedRateMassActual")
            {
                return RepresentationManager.Instance.Representations["vrSeedRateMassMetered"];
            }

            // Specially handled
            if (representation.Code == "vrDeltaT")
            {
                return RepresentationManager.Instance.Representations["vrDeltaTV2"];
            }

            var code = representation.Code;
            // The SetPoint check runs first, so a code ending in SetPoint never reaches the Actual
            // rule.
            if (representation.Code.EndsWith("SetPoint"))
            {
                // Replace rewrites every occurrence in the code, not only the suffix; for example,
                // vrXSetPoint becomes vrXControl.
                code = representation.Code.Replace("SetPoint", "Control");
            }
            else if (representation.Code.EndsWith("Actual"))
            {
                code = representation.Code.Replace("Actual", "Measured");
            }

            return RepresentationManager.Instance.Representations[code];
        }
    }
}
