namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {

    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.ComponentModel;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
    using RallaRia.Representation.RepresentationSystem;
    using RallaRia.Representation.UnitSystem;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:SpatialTypes")]
    public abstract class SpatialItemDataPlane : ISpatialDataPlane, IEntityProcessor {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dataPlaneID;

        private ISpatialValue _value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialItemDataPlane"/> class.
        /// </summary>
        protected SpatialItemDataPlane()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialItemDataPlane"/> class.
        /// </summary>
        /// <param name="planeID">The plane I.</param>
        protected SpatialItemDataPlane(string planeID)
        {
            dataPlaneID = planeID;
        }

        /// <summary>
        /// Gets or sets the data plane I.
        /// </summary>
        /// <value>
        /// The data plane I.
        /// </value>
        [DisplayName("Data Plane ID")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string DataPlaneID 
        {
            get
            {
                return dataPlaneID;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "DataPlaneID");
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentException("DataPlaneID");
                }

                dataPlaneID = value;
            }
        }

        /// <summary>
        /// Gets or sets the spatial value.
        /// </summary>
        /// <value>
        /// The spatial value.
        /// </value>
        [DisplayName("Spatial Value")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISpatialValue SpatialValue 
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Sets the references.
        /// </summary>
        public virtual void SetReferences()
        {
        }

        /// <summary>
        /// Validates the references.
        /// </summary>
        /// <param name="errors">The errors.</param>
        /// <returns></returns>
        public virtual bool ValidateReferences(ICollection<string> errors)
        {
            if (_value == null) 
            {
                errors.Add(ModelUtil.FormValidationError("ISpatialDataPlane", string.Format(Strings.ParamIsNullErrorFmt, "SpatialValue")));
            }

            if (string.IsNullOrEmpty(dataPlaneID)) 
            {
                errors.Add(ModelUtil.FormValidationError("ISpatialDataPlane", string.Format(Strings.ParamIsNullOrEmptyErrorFmt, "DataPlaneID")));
            }

            return errors.Count == 0;
        }

        /// <summary>
        /// Internal method to set the properties
        /// </summary>
        /// <param name="toSet">Type to set</param>
        /// <param name="toCopy">Type to copy from</param>
        protected static void Set(SpatialItemDataPlane toSet, SpatialItemDataPlane toCopy)
        {
            toSet.dataPlaneID = toCopy.dataPlaneID;
            toSet._value = toCopy._value;
        }
    }
}
