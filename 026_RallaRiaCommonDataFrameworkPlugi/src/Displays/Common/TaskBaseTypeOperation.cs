namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.Representation.RepresentationSystem;

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [SerializableAttribute]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class TaskBaseTypeOperation : OperationType, IOperation
    {
        /// <remarks/>
        [XmlAttribute]
        public int operationGroupID;

        /// <summary>
        /// Default constructor which does nothing.
        /// </summary>
        public TaskBaseTypeOperation()
        {
        }

        /// <summary>
        /// Constructor to be used when creating a new entity through the API.
        /// </summary>
        /// <param name="taskID">the parent task's <see cref="ID"/>
        /// </param>
        /// <param name="groupID">the operation's variety group's <see cref="GroupID"/>
        /// </param>
        /// <param name="operationClass">the operation's <see cref="Type"/>
        /// </param>
        public TaskBaseTypeOperation(int taskID, int groupID, DefinedTypeValue operationClass)
            : base(taskID, operationClass)
        {
            if (groupID < 0)
            {
                throw new ArgumentNullException("groupID");
            }

            operationGroupID = groupID;
        }

        /// <summary>
        /// Gets or sets the operation's variety group's ID.
        /// </summary>
        [XmlIgnore]
        public int GroupID
        {
            get
            {
                return this.operationGroupID;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                this.operationGroupID = value;
            }
        }

        internal static TaskBaseTypeOperation Create(IOperation entity)
        {
            if (entity is TaskBaseTypeOperation)
            {
                return (TaskBaseTypeOperation)((TaskBaseTypeOperation)entity).MemberwiseClone();
            }
            else
            {
                return ModelUtil.CreateShallowCopy<TaskBaseTypeOperation>(entity);
            }
        }
    }
}
