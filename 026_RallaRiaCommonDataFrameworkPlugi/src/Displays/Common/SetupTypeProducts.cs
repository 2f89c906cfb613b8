namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    public class SetupTypeProducts
    {

        [System.Xml.Serialization.XmlElementAttribute("Chemical")]
        public SetupTypeProductsChemical[] _Chemical;

        [System.Xml.Serialization.XmlElementAttribute("Fertilizer")]
        public SetupTypeProductsFertilizer[] _Fertilizer;

        [System.Xml.Serialization.XmlElementAttribute("Crop")]
        public SetupTypeProductsCrop[] _Crop;

        [System.Xml.Serialization.XmlElementAttribute("ProductMix")]
        public ProductMixType[] _ProductMix;

        [System.Xml.Serialization.XmlElementAttribute("TankFillCalculatorMix")]
        public TankFillCalculatorMixType[] _TankFillCalculatorMix;
    }
}
