namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
    using RallaRia.CommonDataFramework.Plugins.RCD.Core;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using System;
    using System.ComponentModel;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeFarm : EntityReplicationNamedStateType, IFarm
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string clientRef;

        public SetupTypeFarm() : base()
        {
        }

        public SetupTypeFarm(System.Guid id, System.Guid hostID)
            : base(id, hostID)
        {
        }

        /// <summary>
        /// Client that owns this farm
        /// </summary>
        [TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore()]
        public IClient Client
        {
            get { return _client; }
            set {
                ModelUtil.VerifyNotNull(value, "Client");
                _client = ParticipantType.Create(value);
                clientRef = ModelUtil.ConvertGuid(((IEntity<System.Guid>)value).ID);
            }
        }

        private IClient _client;

        internal static SetupTypeFarm Create(IFarm entity)
        {
            return (SetupTypeFarm)((SetupTypeFarm)(entity)).MemberwiseClone();
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            _client = setup.FindClient((new Guid(clientRef)));
        }

        public override bool ValidateReferences(System.Collections.Generic.ICollection<String> errors)
        {
            base.ValidateReferences(errors);

            if (_client == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IFarm", "Missing client."));
            }

            return (errors.Count == 0);
        }
    }
}
