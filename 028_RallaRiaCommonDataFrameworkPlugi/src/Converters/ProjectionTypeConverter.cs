using RallaRia.Representation.RepresentationSystem;
using Eic = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters
{
    /// <summary>
    /// This converts projection types between the EIC enum and CDF defined type values.
    /// </summary>
    public class ProjectionTypeConverter
    {
        /// <summary>
        /// Convert the EIC projection type to a CDF defined value
        /// </summary>
        /// <param name="projectionType">The EIC projection type</param>
        /// <returns>The CDF projection type</returns>
        public static DefinedTypeValue Convert(Eic.ProjectionType projectionType)
        {
            // ProjectionWelvelia is both the explicit case and the fallback for any other value.
            var dtProjectionType = DefinedTypeEnumerationInstanceList.dtiProjectionWelvelia;
            switch (projectionType)
            {
                case Eic.ProjectionType.NonRallaRia1:
                    dtProjectionType = DefinedTypeEnumerationInstanceList.dtiNonRallaRia1;
                    break;

                case Eic.ProjectionType.NonRallaRia2:
                    dtProjectionType = DefinedTypeEnumerationInstanceList.dtiNonRallaRia2;
                    break;

                case Eic.ProjectionType.NonRallaRia3:
                    dtProjectionType = DefinedTypeEnumerationInstanceList.dtiNonRallaRia3;
                    break;

                case Eic.ProjectionType.ProjectionWelvelia:
                    dtProjectionType = DefinedTypeEnumerationInstanceList.dtiProjectionWelvelia;
                    break;
            }

            return new DefinedTypeValue(RepresentationInstanceList.dtProjectionType, dtProjectionType);
        }

        /// <summary>
        /// Convert a CDF defined value to an EIC projection type
        /// </summary>
        /// <param name="definedValue">The CDF defined value</param>
        /// <returns>The EIC projection value</returns>
        public static Eic.ProjectionType Convert(DefinedTypeValue definedValue)
        {
            var eicProjectionType = Eic.ProjectionType.ProjectionWelvelia;

            // A null value or a missing member gives the default ProjectionWelvelia.
            if (definedValue?.EnumerationMember == null)
            {
                return eicProjectionType;
            }

            // No case for dtiProjectionWelvelia is needed, because the default already covers it.
            switch (definedValue.EnumerationMember.DomainId)
            {
                case "dtiNonRallaRia1":
                    eicProjectionType = Eic.ProjectionType.NonRallaRia1;
                    break;

                case "dtiNonRallaRia2":
                    eicProjectionType = Eic.ProjectionType.NonRallaRia2;
                    break;

                case "dtiNonRallaRia3":
                    eicProjectionType = Eic.ProjectionType.NonRallaRia3;
                    break;
            }

            return eicProjectionType;
        }
    }
}
