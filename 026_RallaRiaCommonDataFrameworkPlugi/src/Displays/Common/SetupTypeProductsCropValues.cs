// Written for 026 (xsd.exe's classes for these elements are missing): a crop's weight, moisture and
// yield limits, each a value with its representation and unit.
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    public class SetupTypeProductsCropCropWeight : VariableRepresentationValueType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    public class SetupTypeProductsCropStandardPayableMoisture : VariableRepresentationValueType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    public class SetupTypeProductsCropMinimumMoisture : VariableRepresentationValueType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    public class SetupTypeProductsCropMaximumMoisture : VariableRepresentationValueType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    public class SetupTypeProductsCropMinimumYield : VariableRepresentationValueType
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    public class SetupTypeProductsCropMaximumYield : VariableRepresentationValueType
    {
    }
}
