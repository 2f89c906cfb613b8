// Written for 026 (xsd.exe's classes for these setup elements are missing): the setup file's machine and
// implement models, sequences, and user-defined types with their instances, in the form of the generated
// setup classes beside them (SetupTypeMachineType, SequenceDefinition): serialized fields, and model
// properties that resolve the references on SetReferences(setup).
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeMachineModel : EntityReplicationNamedStateType, IMachineModel
    {
        [XmlElement("MachineDefinition")]
        public MachineDefinition _MachineDefinition;

        [XmlElement("MachineTypeRef")]
        public EntityReplicationRefType _MachineTypeRef;

        [XmlElement("dtFunctionType")]
        public DefinedTypeRepresentationValue[] _FunctionType;

        [XmlAttribute]
        public int modelID;

        private IMachineType _machineType;
        private List<DefinedTypeValue> _functionTypes = new List<DefinedTypeValue>();

        public SetupTypeMachineModel() { }

        public SetupTypeMachineModel(Guid id, Guid hostID) : base(id, hostID) { }

        [XmlIgnore]
        public IMachineDefinition MachineDefinition
        {
            get { return _MachineDefinition; }
            set { _MachineDefinition = value == null ? null : Common.MachineDefinition.Create(value); }
        }

        [XmlIgnore]
        public int ModelID
        {
            get { return modelID; }
            set { modelID = value; }
        }

        [XmlIgnore]
        public IMachineType MachineType
        {
            get { return _machineType; }
            set
            {
                _machineType = value;
                _MachineTypeRef = value == null ? null : EntityReplicationRefType.Create(value);
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(CollectionConverter<DefinedTypeValue>))]
        public IList<DefinedTypeValue> FunctionTypes
        {
            get { return _functionTypes; }
            set
            {
                ModelUtil.VerifyNotNull(value, "FunctionTypes");
                SetFunctionTypes(value, true);
            }
        }

        /// <summary>Sets the function types; with setArray false only the model list is set, the written array stays.</summary>
        internal void SetFunctionTypes(IList<DefinedTypeValue> functionTypes, bool setArray)
        {
            _functionTypes = new List<DefinedTypeValue>(functionTypes);
            if (setArray)
            {
                _FunctionType = functionTypes.Select(ModelUtil.CreateDefinedTypeVal).ToArray();
            }
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            if (_MachineTypeRef != null)
            {
                _machineType = setup.FindMachineType(new Guid(_MachineTypeRef.eridRef));
            }
            if (_FunctionType != null)
            {
                _functionTypes = _FunctionType.Select(ModelUtil.CreateDefinedTypeVal).ToList();
            }
            if (_MachineDefinition != null)
            {
                _MachineDefinition.SetReferences();
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (!base.ValidateReferences(errors))
            {
                return false;
            }
            if (_MachineTypeRef != null && _machineType == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IMachineModel", "Missing machine type."));
                return false;
            }
            return _MachineDefinition == null || _MachineDefinition.ValidateReferences(errors);
        }

        internal static bool ContainsOffsets(IMachineModel model)
        {
            return GetOffsets(model) != null;
        }

        internal static MachineOffsets GetOffsets(IMachineModel model)
        {
            var definition = model.MachineDefinition as MachineDefinition;
            if (definition == null || definition._MachineSettings == null)
            {
                return null;
            }
            return definition._MachineSettings._Offsets;
        }

        internal static SetupTypeMachineModel Create(IMachineModel entity)
        {
            return (SetupTypeMachineModel)((SetupTypeMachineModel)entity).MemberwiseClone();
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeImplementModel : EntityReplicationNamedStateType, IImplementModel
    {
        [XmlElement("ImplementDefinition")]
        public ImplementDefinition _ImplementDefinition;

        [XmlElement("ImplementTypeRef")]
        public EntityReplicationRefType _ImplementTypeRef;

        [XmlAttribute]
        public int modelID;

        private IImplementType _implementType;

        public SetupTypeImplementModel() { }

        public SetupTypeImplementModel(Guid id, Guid hostID) : base(id, hostID) { }

        [XmlIgnore]
        public IImplementDefinition ImplementDefinition
        {
            get { return _ImplementDefinition; }
            set { _ImplementDefinition = value == null ? null : Common.ImplementDefinition.Create(value); }
        }

        [XmlIgnore]
        public int ModelID
        {
            get { return modelID; }
            set { modelID = value; }
        }

        [XmlIgnore]
        public IImplementType ImplementType
        {
            get { return _implementType; }
            set
            {
                _implementType = value;
                _ImplementTypeRef = value == null ? null : EntityReplicationRefType.Create(value);
            }
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            if (_ImplementTypeRef != null)
            {
                _implementType = setup.FindImplementType(new Guid(_ImplementTypeRef.eridRef));
            }
            if (_ImplementDefinition != null)
            {
                _ImplementDefinition.SetReferences(setup);
            }
        }

        public override bool ValidateReferences(ICollection<string> errors)
        {
            if (!base.ValidateReferences(errors))
            {
                return false;
            }
            if (_ImplementTypeRef != null && _implementType == null)
            {
                errors.Add(ModelUtil.FormValidationError(ID.ToString(), "IImplementModel", "Missing implement type."));
                return false;
            }
            return _ImplementDefinition == null || _ImplementDefinition.ValidateReferences(errors);
        }

        internal static SetupTypeImplementModel Create(IImplementModel entity)
        {
            return (SetupTypeImplementModel)((SetupTypeImplementModel)entity).MemberwiseClone();
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeSequence : SequenceDefinition, ISequence
    {
        public SetupTypeSequence() { }

        public SetupTypeSequence(Guid id, Guid hostID) : base(id, hostID) { }

        internal static SetupTypeSequence Create(ISequence entity)
        {
            return (SetupTypeSequence)((SetupTypeSequence)entity).MemberwiseClone();
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeUserDefinedType : UserDefinedBaseType, IUserDefinedType
    {
        [XmlElement("UserDefinedTypeInstance")]
        public SetupTypeUserDefinedTypeUserDefinedTypeInstance[] _UserDefinedTypeInstance;

        [XmlElement("ParentRef")]
        public EntityReplicationRefType _ParentRef;

        [XmlAttribute]
        public int refID;

        [XmlIgnore]
        public bool refIDSpecified;

        private List<IUserDefinedTypeInstance> _instances = new List<IUserDefinedTypeInstance>();
        private IUserDefinedType _parent;

        public SetupTypeUserDefinedType() { }

        public SetupTypeUserDefinedType(Guid id, Guid hostID) : base(id, hostID) { }

        public SetupTypeUserDefinedType(Guid id, Guid hostID, IUserDefinedType parent) : base(id, hostID)
        {
            Parent = parent;
        }

        [XmlIgnore]
        public int RefID
        {
            get { return refIDSpecified ? refID : -1; }
            set
            {
                refID = value;
                refIDSpecified = value != -1;
            }
        }

        [XmlIgnore]
        [TypeConverter(typeof(CollectionConverter<IUserDefinedTypeInstance>))]
        public IList<IUserDefinedTypeInstance> Instances
        {
            get { return _instances; }
            set
            {
                ModelUtil.VerifyNotNull(value, "Instances");
                SetInstances(value);
            }
        }

        [XmlIgnore]
        public IUserDefinedType Parent
        {
            get { return _parent; }
            set
            {
                _parent = value;
                _ParentRef = value == null ? null : EntityReplicationRefType.Create(value);
            }
        }

        public void AddInstance(IUserDefinedTypeInstance instance)
        {
            SetInstances(_instances.Concat(new[] { instance }).ToList());
        }

        public void RemoveInstance(IUserDefinedTypeInstance instance)
        {
            SetInstances(_instances.Where(i => i.ID != instance.ID).ToList());
        }

        public bool ContainsInstance(IUserDefinedTypeInstance instance)
        {
            return instance != null && _instances.Any(i => i.ID == instance.ID);
        }

        internal void SetInstances(IList<IUserDefinedTypeInstance> instances)
        {
            _instances = new List<IUserDefinedTypeInstance>(instances);
            _UserDefinedTypeInstance = instances.Select(SetupTypeUserDefinedTypeUserDefinedTypeInstance.Create).ToArray();
        }

        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            if (_ParentRef != null)
            {
                _parent = setup.FindUserDefinedType(new Guid(_ParentRef.eridRef));
            }
            if (_UserDefinedTypeInstance != null)
            {
                foreach (var instance in _UserDefinedTypeInstance)
                {
                    instance.SetReferences(setup);
                }
            }
            _instances = ModelUtil.CreateList<IUserDefinedTypeInstance>(_UserDefinedTypeInstance);
        }

        internal static SetupTypeUserDefinedType Create(IUserDefinedType entity)
        {
            return (SetupTypeUserDefinedType)((SetupTypeUserDefinedType)entity).MemberwiseClone();
        }
    }

    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = RcdUtility.SetupNameSpace)]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class SetupTypeUserDefinedTypeUserDefinedTypeInstance : EntityReplicationNamedStateType, IUserDefinedTypeInstance
    {
        [XmlAttribute]
        public int refID;

        [XmlIgnore]
        public bool refIDSpecified;

        public SetupTypeUserDefinedTypeUserDefinedTypeInstance() { }

        [XmlIgnore]
        public int RefID
        {
            get { return refIDSpecified ? refID : -1; }
            set
            {
                refID = value;
                refIDSpecified = value != -1;
            }
        }

        public SetupTypeUserDefinedTypeUserDefinedTypeInstance(Guid id, Guid hostID) : base(id, hostID) { }

        internal static SetupTypeUserDefinedTypeUserDefinedTypeInstance Create(IUserDefinedTypeInstance entity)
        {
            return (SetupTypeUserDefinedTypeUserDefinedTypeInstance)((SetupTypeUserDefinedTypeUserDefinedTypeInstance)entity).MemberwiseClone();
        }
    }
}
