namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using RallaRia.CommonDataFramework.Plugins.RCD.Core;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeProductsFertilizer : FertilizerType, IFertilizer
    {

        public SetupTypeProductsFertilizer() : base()
        {
        }

        public SetupTypeProductsFertilizer(System.Guid id, System.Guid hostID, IProductType fertType)
            : base(id, hostID, fertType)
        {
            fertilizerTypeRef = ModelUtil.ConvertGuid(((IEntity<System.Guid>)fertType).ID);
        }

        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Fertilizer Type")]
        [XmlIgnore()]
        public IProductType FertilizerType
        {
            get { return ProdType; }
        }

        internal static SetupTypeProductsFertilizer Create(IFertilizer entity)
        {
            return (SetupTypeProductsFertilizer)((SetupTypeProductsFertilizer)(entity)).MemberwiseClone();
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);

            if (fertilizerTypeRef != null)
            {
                ProdType = setup.FindFertilizerType(new System.Guid(fertilizerTypeRef));
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (!base.ValidateReferences(errors))
            {
                return false;
            }

            if (ProdType == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IFertilizer", "Missing Fertilizer Type"));
                return false;
            }

            return true;
        }
    }
}
