using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IPrescriptionData : ISpatialDataPlane
    {
        /// <summary>
        /// The product id is a reference to an Entity in the Setup.Products list.
        /// that defines the product associated with this prescription data
        /// </summary>
        Guid ProductID { get; }
        /// <summary>
        /// Names the representation that RxRates values stand for.
        /// </summary>
        string VariableRepresentation { get; }
        /// <summary>
        /// UOM of values stored in RxRates
        /// </summary>
        string SourceUOM { get; set; }
        /// <summary>
        /// UOM of values returned by RxRates (calculated through conversion from source UOM to target UOM)
        /// </summary>
        string TargetUOM { get; set; }
        /// <summary>
        /// Fallback rates for when the machine is outside the field or loses GPS.
        /// </summary>
        VariableNumber OutOfFieldRxRate { get; set; }
        VariableNumber LossOfGpsRxRate { get; set; }
        /// <summary>
        /// The min and max rates bound the prescription; MinRxRate must not exceed MaxRxRate.
        /// </summary>
        VariableNumber MinRxRate { get; set; }
        VariableNumber MaxRxRate { get; set; }
        /// <summary>
        /// A collection of rates in the prescription
        /// </summary>
        IList<double> RxRates { get; set; }

        // convience methods

        VariableNumber CreateRxRate(double rxValue);
    }
}
