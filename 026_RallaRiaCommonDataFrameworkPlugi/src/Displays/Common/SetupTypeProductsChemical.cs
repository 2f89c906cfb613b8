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
    public class SetupTypeProductsChemical : ChemicalType, IChemical
    {

        public SetupTypeProductsChemical()
            : base()
        {

        }

        public SetupTypeProductsChemical(System.Guid id, System.Guid hostID, IProductType chemType)
            : base(id, hostID, chemType)
        {
            chemicalTypeRef = ModelUtil.ConvertGuid(((IEntity<System.Guid>)chemType).ID);
        }

        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [DisplayName("Chemical Type")]
        [XmlIgnore()]
        public IProductType ChemicalType
        {
            get { return ProdType; }
        }

        internal static SetupTypeProductsChemical Create(IChemical entity)
        {
            return (SetupTypeProductsChemical)((SetupTypeProductsChemical)(entity)).MemberwiseClone();
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);

            if (chemicalTypeRef != null)
            {
                ProdType = setup.FindChemicalType(new System.Guid(chemicalTypeRef));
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
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IChemical", "Missing Chemical Type"));
                return false;
            }

            return true;
        }
    }
}
