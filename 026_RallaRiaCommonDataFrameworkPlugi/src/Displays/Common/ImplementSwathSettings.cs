// Written for 026 (xsd.exe's class for this element is missing): an implement's swath settings, which
// hold its look-ahead times.
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class ImplementSwathSettings : IEntityProcessor
    {
        [XmlElement("SwathLookAheadTimes")]
        public SwathLookAheadTimes[] _LookAheadTimes;

        private List<ILookAheadTimes> _lookAheadTimes = new List<ILookAheadTimes>();

        [XmlIgnore]
        public IList<ILookAheadTimes> LookAheadTimes
        {
            get { return _lookAheadTimes; }
            set
            {
                _lookAheadTimes = new List<ILookAheadTimes>(value);
                _LookAheadTimes = value.Select(SwathLookAheadTimes.Create).ToArray();
            }
        }

        public void SetReferences()
        {
            ModelUtil.SetReferences(_LookAheadTimes);
            _lookAheadTimes = ModelUtil.CreateList<ILookAheadTimes>(_LookAheadTimes);
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            ModelUtil.ValidateReferences(_LookAheadTimes, errors);
            return errors.Count == 0;
        }
    }
}
