using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Teltano.FieldData
{
    /// <summary>
    /// Field contour
    /// </summary>
    public class Field
    {
        /// <summary>
        /// Client Name 
        /// Default "NoName"
        /// </summary>
        public string ClientName { get; set; } = "NoName";
        /// <summary>
        /// Farm Name
        /// Default "NoName"
        /// </summary>
        public string FarmName { get; set; } = "NoName";
        /// <summary>
        /// Field name
        /// Default "NoName"
        /// </summary>
        public string FieldName { get; set; } = "NoName";
        /// <summary>
        /// Field Boundaries
        /// </summary>
        public List<Boundary> Boundaries { get; set; } = new List<Boundary>();
        /// <summary>
        /// Field Headlands
        /// </summary>
        public List<Headland> Headlands { get; set; } = new List<Headland>();
        /// <summary>
        /// Adaptive field boundaries, ex: field inner curves
        /// </summary>
        public List<AdaptiveCurve> Adaptives { get; set; } = new List<AdaptiveCurve>();
        /// <summary>
        /// Management lines A-B curve
        /// </summary>
        public List<ABCurve> ABCurves { get; set; } = new List<ABCurve>();
        /// <summary>
        /// Management line A-B
        /// </summary>
        public List<ABLine> ABLines { get; set; } = new List<ABLine>();
        /// <summary>
        /// Flags in field
        /// </summary>
        public List<Flag> Flags { get; set; } = new List<Flag>();
    }
}
