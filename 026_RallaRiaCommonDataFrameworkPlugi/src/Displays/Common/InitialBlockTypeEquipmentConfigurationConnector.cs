using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    [DesignerCategory("code")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class InitialBlockTypeEquipmentConfigurationConnector : EquipmentReferencePointType, IConnector
    {
        [XmlAttribute]
        public string id;

        [XmlAttribute]
        public EquipmentPositionType position;

        [XmlIgnore]
        public Guid ID
        {
            get
            {
                if (string.IsNullOrEmpty(id))
                    return Guid.Empty;

                return new Guid(id);
            }
        }

        [XmlIgnore]
        public Position Position
        {
            get { return GetPosition(position); }
        }

        private static EquipmentPositionType GetPosition(Position position)
        {
            switch (position)
            {
                case Position.Front:
                    return EquipmentPositionType.front;
                case Position.Left:
                    return EquipmentPositionType.left;
                case Position.Middle:
                    return EquipmentPositionType.middle;
                case Position.Other:
                    return EquipmentPositionType.other;
                case Position.Rear:
                    return EquipmentPositionType.rear;
                case Position.Right:
                    return EquipmentPositionType.right;
                case Position.Top:
                    return EquipmentPositionType.top;
                default:
                    throw new NotSupportedException(position.ToString());
            }
        }

        private static Position GetPosition(EquipmentPositionType position)
        {
            switch (position)
            {
                case EquipmentPositionType.front:
                    return Position.Front;
                case EquipmentPositionType.left:
                    return Position.Left;
                case EquipmentPositionType.middle:
                    return Position.Middle;
                case EquipmentPositionType.other:
                    return Position.Other;
                case EquipmentPositionType.rear:
                    return Position.Rear;
                case EquipmentPositionType.right:
                    return Position.Right;
                case EquipmentPositionType.top:
                    return Position.Top;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
