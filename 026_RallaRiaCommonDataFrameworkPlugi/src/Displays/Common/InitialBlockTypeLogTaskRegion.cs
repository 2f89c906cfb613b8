using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:LogFile")]
    [DesignerCategory("code")]
    [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
    public class InitialBlockTypeLogTaskRegion
        : ILogTaskRegion
        , IEntityProcessor
    {
        private static readonly UnitOfMeasure MsUom = UnitSystemManager.Instance.UnitOfMeasures["ms"];

        [XmlElement("MachineRef")]
        public EntityReplicationRefType _MachineRef;

        [XmlElement("ImplementRef")]
        public EntityReplicationRefType[] _ImplementRef;

        [XmlElement("OperatorRef")]
        public EntityReplicationRefType _OperatorRef;

        [XmlArray("MachineImplementConfiguration"), XmlArrayItem("Connection", IsNullable = false)]
        public InitialBlockTypeLogTaskRegionConnection[] _MachineImplementConfiguration;

        [XmlElement("Operation")]
        public InitialBlockTypeLogTaskRegionOperation[] _Operation;

        [XmlElement("TaskMeasurements")]
        public InitialBlockTypeLogTaskRegionTaskMeasurements[] _TaskMeasurements;

        [XmlElement("Comment")]
        public string _Comment;

        [XmlElement("GrowthStage")]
        public string _GrowthStage;

        [XmlAttribute]
        public string taskRegionId;
        
        private ILogConfigurationBlock _configBlock;

        private MachineImplementConfig _machineImplementConfig;
        
        [XmlAttribute]
        public DateTime timeStamp;

        [XmlAttribute]
        public string timeColumnID;

        [XmlAttribute]
        public int logInterval;

        [XmlIgnore]
        public bool logIntervalSpecified;
        
        [XmlAttribute]
        public int cropYear;
        
        private readonly List<IImplement> _implements = new List<IImplement>();
        private IList<ILogOperation> _logOperations = new List<ILogOperation>();
        private InitialBlockTypeLogTaskRegion _parent;
        
        private TaskRegionSpatialShapeLayer _spatialLayer;
        private IList<ITaskMeasurement> _taskMeasurements = new List<ITaskMeasurement>();

        public InitialBlockTypeLogTaskRegion()
        {
            logInterval = -1;
        }

        [XmlIgnore]
        public Guid ID { get; private set; }

        [XmlIgnore]
        public int CropSeason
        {
            get { return cropYear; }
        }

        [XmlIgnore]
        public DateTime LocalTimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        [XmlIgnore]
        public DateTime UtcTimeStamp
        {
            get { return timeStamp.ToUniversalTime(); }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public BaseNumber LogInterval { get; private set; }

        [XmlIgnore]
        public string TimeColumnName
        {
            get { return timeColumnID; }
        }

        [XmlIgnore]
        public string Comment
        {
            get { return _Comment ?? ""; }
        }

        [XmlIgnore]
        public string GrowthStage
        {
            get { return _GrowthStage ?? ""; }
        }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IMachine Machine { get; private set; }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IOperator Operator { get; private set; }

        [TypeConverter(typeof (ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IMachineImplementConfiguration MachineImplementConfiguration
        {
            get { return _machineImplementConfig; }
        }

        [TypeConverter(typeof (CollectionConverter<IImplement>))]
        [XmlIgnore]
        public IList<IImplement> Implements
        {
            get { return _implements; }
        }

        [TypeConverter(typeof (CollectionConverter<ILogOperation>))]
        [XmlIgnore]
        public IList<ILogOperation> LogOperations
        {
            get { return _logOperations; }
        }

        [TypeConverter(typeof (CollectionConverter<ITaskMeasurement>))]
        [XmlIgnore]
        public IList<ITaskMeasurement> TaskMeasurements
        {
            get { return _taskMeasurements; }
        }

        [Browsable(false)]
        [XmlIgnore]
        public ILogTaskRegionSpatialShapeLayer SpatialLayer
        {
            get { return _spatialLayer; }
            internal set { _spatialLayer = (TaskRegionSpatialShapeLayer) value; }
        }

        [Browsable(false)]
        [XmlIgnore]
        internal InitialBlockTypeLogTaskRegion Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        #region IEntityProcessor

        public void SetReferences()
        {
            throw new NotSupportedException();
        }

        public void SetReferences(string cardPath, CardModelType cardModelType, LogXpathUtil xpathUtil,
                                  ILogConfigurationBlock configBlock, bool isContractorDocRestricted)
        {
            _configBlock = configBlock;

            ID = !string.IsNullOrEmpty(taskRegionId) ? new Guid(taskRegionId) : Guid.Empty;
            LogInterval = logInterval == -1 ? null : new BaseNumber(MsUom.DomainID, logInterval);

            _machineImplementConfig = new MachineImplementConfig(_MachineImplementConfiguration);

            Guid guid;

            if (_MachineRef != null)
            {
                guid = new Guid(_MachineRef.eridRef);
                Machine = configBlock.Setup.FindMachine(guid);
            }

            if (_OperatorRef != null)
            {
                guid = new Guid(_OperatorRef.eridRef);
                Operator = configBlock.Setup.FindOperator(guid);
            }

            if (_ImplementRef != null)
            {
                foreach (var implementRef in _ImplementRef)
                {
                    guid = new Guid(implementRef.eridRef);
                    var implement = configBlock.Setup.FindImplement(guid);

                    if (implement != null)
                    {
                        _implements.Add(implement);
                    }
                }
            }

            if (_Operation != null)
            {
                foreach (var operation in _Operation)
                {
                    operation.SetReferences(cardPath, cardModelType, xpathUtil, ID, configBlock.Setup,
                                            configBlock.EquipmentConfigurations, isContractorDocRestricted);
                }
            }

            if (_TaskMeasurements != null)
            {
                foreach (var taskMeasurement in _TaskMeasurements)
                {
                    taskMeasurement.SetReferences(configBlock.EquipmentConfigurations);
                }
            }

            _logOperations = ModelUtil.CreateReadOnlyList<ILogOperation>(_Operation);
            _taskMeasurements = ModelUtil.CreateReadOnlyList<ITaskMeasurement>(_TaskMeasurements);

            timeStamp = timeStamp.ToLocalTime();

            _spatialLayer = CreateSpatialLayer();
        }

        public TaskRegionSpatialShapeLayer CreateSpatialLayer()
        {
            return new TaskRegionSpatialShapeLayer(this);
        }

        public void InitializeSpatialLayer(TaskRegionSpatialShapeLayer layer)
        {
            if (_spatialLayer == null)
            {
                _spatialLayer = CreateSpatialLayer();
            }

            _spatialLayer.Initialize(layer);
        }

        public bool ValidateReferences(ICollection<string> errors)
        {
            if (LogOperations.Count == 0)
            {
                errors.Add("No operations available in the task region");
            }
            return errors.Count == 0;
        }

        public void Release()
        {
            SpatialLayer = null;
            Parent = null;
        }

        internal INavigationReference GetActiveNavigationReference()
        {
            return _configBlock.ActiveNavigationReference;
        }

        #endregion
    }
}
