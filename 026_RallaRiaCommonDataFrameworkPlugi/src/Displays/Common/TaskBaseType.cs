namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using OperationTypeValue = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.OperationType;

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public abstract class TaskBaseType : EntityReplicationNamedType
    {
        /// <remarks/>
        [XmlElement("MachineRef")]
        public EntityReplicationRefType _MachineRef;

        /// <remarks/>
        [XmlElement("ImplementRef")]
        public EntityReplicationRefType[] _ImplementRef;

        /// <remarks/>
        [XmlElement("OperatorRef")]
        public EntityReplicationRefType _OperatorRef;

        /// <remarks/>
        [XmlElement("Operation")]
        public TaskBaseTypeOperation[] _Operation;

        /// <remarks/>
        [XmlElement("Transport")]
        public TaskBaseTypeTransport _Transport;

        /// <remarks/>
        [XmlElement("Comment")]
        public string _Comment;

        // The maximum number of varieties allowed for a given operation.
        private const int MaximumVarietyCount = 6;

        // The maximum number of operations allowed for a task.
        private const int MaximumOperationCount = 4;

        private IMachine _machine;
        private IOperator _operator;
        private List<IImplement> _implements = new List<IImplement>();
        private List<IOperation> _operations = new List<IOperation>();

        /// <summary>
        /// Default constructor which does nothing.
        /// </summary>
        protected TaskBaseType()
        {
        }

        /// <summary>
        /// Constructor to be used when creating a new entity through the API.
        /// </summary>
        /// <param name="id">the new entity's ID
        /// </param>
        /// <param name="hostID">the new entity's HostID
        /// </param>
        protected TaskBaseType(Guid id, Guid hostID)
            : base(id, hostID)
        {
        }

        /// <summary>
        /// Gets the maximum number of operations allowed for this task.
        /// </summary>
        [XmlIgnore]
        public int MaxOperationCount
        {
            get
            {
                return MaximumOperationCount;
            }
        }

        /// <summary>
        /// Gets or sets the task's comment.
        /// </summary>
        [XmlIgnore]
        public string Comment
        {
            get
            {
                if (!string.IsNullOrEmpty(this._Comment))
                {
                    return this._Comment;
                }

                return string.Empty;
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "Comment");
                if (value.Length > 254)
                {
                    throw new ArgumentOutOfRangeException("value", string.Format(Strings.StringTooBigErrorFmt, "Comment", 254));
                }

                this._Comment = value;
            }
        }

        /// <summary>
        /// Gets or sets the task's machine.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IMachine Machine
        {
            get
            {
                return this._machine;
            }

            set
            {
                this._machine = value;
                EntityReplicationRefType.Set(ref this._MachineRef, value as EntityReplicationType);
            }
        }

        /// <summary>
        /// Gets or sets the task's operator.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public IOperator Operator
        {
            get
            {
                return this._operator;
            }

            set
            {
                this._operator = value;
                EntityReplicationRefType.Set(ref this._OperatorRef, value as EntityReplicationType);
            }
        }

        /// <summary>
        /// Gets or sets the task's list of implements.
        /// </summary>
        [TypeConverter(typeof(CollectionConverter<IImplement>))]
        [XmlIgnore]
        public IList<IImplement> Implements
        {
            get
            {
                return this._implements;
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "Implements");
                this.SetImplements(value);
            }
        }

        /// <summary>
        /// Gets or sets the task's list of operations.
        /// </summary>
        [TypeConverter(typeof(CollectionConverter<IOperation>))]
        [XmlIgnore]
        public IList<IOperation> Operations
        {
            get
            {
                return this._operations;
            }

            set
            {
                ModelUtil.VerifyNotNull(value, "Operations");
                this.SetOperations(value, true);
            }
        }

        /// <summary>
        /// Gets or sets the task's transport.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public ITransport Transport
        {
            get
            {
                if (this._Transport == null)
                {
                    return null;
                }

                return this._Transport._Item;
            }

            set
            {
                if (value != null)
                {
                    this._Transport = new TaskBaseTypeTransport();
                    if (value.IsOtherTransport)
                    {
                        this._Transport._Item = TransportOtherTransportType.Create(value);
                    }
                    else
                    {
                        this._Transport._Item = TransportProductTransportType.Create(value);
                    }
                }
                else
                {
                    this._Transport = null;
                }
            }
        }

        /// <summary>
        /// Resolves references within the task (e.g. a task's machine reference), setting its
        /// properties with the results of the resolutions.
        /// </summary>
        /// <param name="setup">the setup object which contains the objects referred to within
        /// this task.
        /// </param>
        public override void SetReferences(ISetup setup)
        {
            base.SetReferences(setup);
            if (this._MachineRef != null)
            {
                this._machine = setup.FindMachine(new Guid(this._MachineRef.eridRef));
            }

            if (this._OperatorRef != null)
            {
                this._operator = setup.FindOperator(new Guid(this._OperatorRef.eridRef));
            }

            if (this._ImplementRef != null)
            {
                foreach (EntityReplicationRefType each in this._ImplementRef)
                {
                    IImplement implement = setup.FindImplement(new Guid(each.eridRef));
                    if (implement != null)
                    {
                        this._implements.Add(implement);
                    }
                }
            }

            ModelUtil.SetReferences(this._Operation, setup);
            this._operations = ModelUtil.CreateList<IOperation>(this._Operation);

            if (this._Transport != null)
            {
                ModelUtil.SetReferences(this._Transport._Item, setup);
            }
        }

        /// <summary>
        /// Validates the task's references (e.g. a task's machine reference), modifying error
        /// list on invalid values.
        /// </summary>
        /// <param name="errors">list of error messages
        /// </param>
        /// <returns>true if the task's references are valid, false otherwise
        /// </returns>
        public override bool ValidateReferences(ICollection<string> errors)
        {
            base.ValidateReferences(errors);

            if (this._MachineRef != null && this._machine == null)
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "ITask", "Missing Machine"));
            }

            if (this._ImplementRef != null)
            {
                if (this._ImplementRef.Length != this._implements.Count)
                {
                    errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "ITask", "Missing Implement"));
                }
            }

            if (this._OperatorRef != null && this._operator == null)
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "ITask", "Missing Operator"));
            }

            if (this._Transport != null)
            {
                ModelUtil.ValidateReferences(this._Transport._Item, errors);
            }

            this.VerifyOperations(errors);

            return errors.Count == 0;
        }

        internal void SetImplements(IList<IImplement> implements)
        {
            ModelUtil.CopyToArray(ref this._ImplementRef, implements, EntityReplicationRefType.Create, true);
            this._implements = new List<IImplement>(implements);
        }

        internal void SetOperations(IList<IOperation> operations, bool doValidation)
        {
            if (doValidation)
            {
                if (GetOperationMap(operations).Keys.Count > MaximumOperationCount)
                {
                    throw new ArgumentOutOfRangeException("Operations", string.Format(Strings.InvalidListNumErrorFmt, "Operations", operations.Count, "0 - " + MaximumOperationCount));
                }
            }

            ModelUtil.CopyToArray(ref this._Operation, operations, TaskBaseTypeOperation.Create, true);
            this._operations = new List<IOperation>(operations);
        }

        private static bool FirstImplementIsPlanter(IList<IImplement> implements)
        {
            return implements.Count > 0 && implements[0].EquipmentType.ID == MasterSetup.PlanterImplementTypeId;
        }

        /// <summary>
        /// Determines whether any of the operations has product info with a row range
        /// that spans more than one row.
        /// </summary>
        /// <returns>true if an operation has product info whose row range start and end differ.
        /// </returns>
        private static bool ContainsProductInfoWithMultipleRows(IEnumerable<IOperation> operations)
        {
            return ContainsProductInfo(
                operations,
                delegate(IOperation operation)
                {
                    if (operation.HasProductInfo)
                    {
                        foreach (IOperationRowRange rowRange in operation.ProductInfo.RowRange)
                        {
                            if (rowRange.RowStartIndex != rowRange.RowEndIndex)
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                });
        }

        /// <summary>
        /// Determines whether any operation in the list satisfies the analyzer
        /// passed to this method.
        /// </summary>
        /// <returns>true if the analyzer returns true for at least one operation.
        /// </returns>
        private static bool ContainsProductInfo(
            IEnumerable<IOperation> operations,
            ObjectAnalyzer<IOperation> analyzer)
        {
            if (operations != null)
            {
                foreach (IOperation operation in operations)
                {
                    if (analyzer(operation))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void VerifyOperations(ICollection<string> errors)
        {
            IDictionary<int, IList<IOperation>> operationMap = GetOperationMap(this._operations);
            bool daytonaConfiguration = FirstImplementIsPlanter(this._implements);
            int actualMaximumVarietyCount = MaximumVarietyCount;

            // Daytona has one more variety allowed.
            if (daytonaConfiguration)
            {
                actualMaximumVarietyCount++;
            }

            if (operationMap.Keys.Count > MaximumOperationCount)
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "ITask", string.Format(Strings.MaxOperationCountExceededErrorFmt, operationMap.Keys.Count, MaximumOperationCount)));
            }

            if (ContainsProductInfoWithMultipleRows(this._Operation) && !daytonaConfiguration)
            {
                errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "ITask", Strings.FirstImplementNotPlanterDaytonaConfigurationError));
            }

            foreach (int key in operationMap.Keys)
            {
                IList<IOperation> operations = operationMap[key];
                if (operations.Count > 1)
                {
                    int groupID = operations[0].GroupID;
                    foreach (IOperation operation in operations)
                    {
                        if (operation.Type != OperationTypeValue.Planting)
                        {
                            errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "ITask", Strings.IllegalSplintPlantingOperationError));
                            break;
                        }
                    }

                    if (operations.Count > actualMaximumVarietyCount)
                    {
                        errors.Add(ModelUtil.FormValidationError(this.ID.ToString(), "ITask", string.Format(Strings.MaxOperationVarietyCountExceededErrorFmt, groupID, operations.Count, actualMaximumVarietyCount)));
                    }
                }
            }

            ModelUtil.ValidateReferences(this._Operation, errors);
        }

        // Groups the operations into buckets by their variety group ID. Each bucket is keyed by
        // the local ID of the first operation added to it. This is used to determine how many
        // varieties a given task contains.
        private static IDictionary<int, IList<IOperation>> GetOperationMap(IEnumerable<IOperation> operations)
        {
            Dictionary<int, IList<IOperation>> result = new Dictionary<int, IList<IOperation>>();
            foreach (IOperation operation in operations)
            {
                bool added = false;
                foreach (IList<IOperation> list in result.Values)
                {
                    if (list.Count > 0 && list[0].GroupID == operation.GroupID)
                    {
                        list.Add(operation);
                        added = true;
                    }
                }

                if (!added)
                {
                    result[operation.ID] = new List<IOperation>() { operation };
                }
            }

            return result;
        }

        private delegate bool ObjectAnalyzer<in T>(T obj);
    }
}
