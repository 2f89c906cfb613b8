namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Core;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using System.ComponentModel;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeParticipant : IRcdEntityProcessor
    {

        [System.Xml.Serialization.XmlElementAttribute("Client", typeof(ParticipantType))]
        [System.Xml.Serialization.XmlElementAttribute("Operator", typeof(OperatorType))]
        public ParticipantType _Item;

        public virtual void SetReferences()
        {
            if (_Item != null)
            {
                _Item.SetReferences();
            }
        }


        public virtual void SetReferences(ISetup setup)
        {
            if (_Item != null)
            {
                _Item.SetReferences(setup);
            }
        }

        public virtual bool ValidateReferences(System.Collections.Generic.ICollection<string> errors)
        {
            return ((_Item == null)
                || _Item.ValidateReferences(errors));
        }
    }
}
