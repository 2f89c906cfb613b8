using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using System.ComponentModel;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeProductsCropCropVariety : CropVarietyType, ICropVariety
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SetupTypeProductsCropCropVariety()
        { }

        /// <summary>
        /// Constructor with IDs
        /// </summary>
        /// <param name="id">Unique identifier</param>
        public SetupTypeProductsCropCropVariety(Guid id, Guid hostID) :
            base(id, hostID)
        { }

        internal static SetupTypeProductsCropCropVariety Create(ICropVariety entity)
        {
            return (SetupTypeProductsCropCropVariety)((SetupTypeProductsCropCropVariety)entity).MemberwiseClone();
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            if (this.brandRef != null)
            {
                foreach (IBrand brand in setup.Brands)
                {
                    if (brand.ID == new Guid(this.brandRef))
                    {
                        this.Brand = brand;
                        break;
                    }
                }
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (!base.ValidateReferences(errors))
            {
                return false;
            }
            if (this.brandRef != null && this.Brand == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "ICropVariety", "Missing brand."));
                return false;
            }
            return true;
        }
    }
}
