/*
 * Maps job statuses one to one between the EIC and CDF enumerations in both directions, pairing
 * members by name through a switch. NotApplicable, Assigned, Complete, Amended and
 * IncompleteSkipped each map to the member of the same name.
 */
using Eic = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using Cdf = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters
{
    ///<summary>
    ///Converts the resource status from one implementation to the other
    ///</summary>
    public class JobStatusConverter
    {
        /// <summary>
        /// Convert EIC job status to CDF job status
        /// </summary>
        /// <param name="eicJobStatus">EIC job status</param>
        /// <returns>CDF job status</returns>
        public static Cdf.JobStatus Convert(Eic.JobStatus eicJobStatus)
        {
            // Any input outside the five listed cases falls through the switch and returns
            // NotApplicable.
            var cdfJobStatus = Cdf.JobStatus.NotApplicable;
            switch (eicJobStatus)
            {
                // Cases are matched by enum member, so the two enums' underlying numbers need not
                // agree; for example, Eic.JobStatus.Complete always yields Cdf.JobStatus.Complete.
                case Eic.JobStatus.NotApplicable:
                    cdfJobStatus = Cdf.JobStatus.NotApplicable;
                    break;
                case Eic.JobStatus.Assigned:
                    cdfJobStatus = Cdf.JobStatus.Assigned;
                    break;
                case Eic.JobStatus.Complete:
                    cdfJobStatus = Cdf.JobStatus.Complete;
                    break;
                case Eic.JobStatus.Amended:
                    cdfJobStatus = Cdf.JobStatus.Amended;
                    break;
                case Eic.JobStatus.IncompleteSkipped:
                    cdfJobStatus = Cdf.JobStatus.IncompleteSkipped;
                    break;
            }
            return cdfJobStatus;
        }

        /// <summary>
        /// Convert CDF job status to EIC job status
        /// </summary>
        /// <param name="cdfJobStatus">CDF job status</param>
        /// <returns>EIC job status</returns>
        public static Eic.JobStatus Convert(Cdf.JobStatus cdfJobStatus)
        {
            // As in the other direction, any unlisted CDF value becomes
            // Eic.JobStatus.NotApplicable.
            var eicJobStatus = Eic.JobStatus.NotApplicable;
            switch (cdfJobStatus)
            {
                case Cdf.JobStatus.NotApplicable:
                    eicJobStatus = Eic.JobStatus.NotApplicable;
                    break;
                case Cdf.JobStatus.Assigned:
                    eicJobStatus = Eic.JobStatus.Assigned;
                    break;
                case Cdf.JobStatus.Complete:
                    eicJobStatus = Eic.JobStatus.Complete;
                    break;
                case Cdf.JobStatus.Amended:
                    eicJobStatus = Eic.JobStatus.Amended;
                    break;
                case Cdf.JobStatus.IncompleteSkipped:
                    eicJobStatus = Eic.JobStatus.IncompleteSkipped;
                    break;
            }
            return eicJobStatus;
        }
    }
}
