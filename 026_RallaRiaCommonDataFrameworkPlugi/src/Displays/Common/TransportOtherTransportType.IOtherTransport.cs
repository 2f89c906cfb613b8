/*
 * Adds the "other" kind of transport, which can point to one user-defined type instance. The XML
 * form keeps only a reference record (_UserDefinedTypeInstanceRef). SetReferences turns that
 * record back into a live instance by searching the setup, and it must run before
 * UserDefinedTypeInstance returns anything after deserialization. ValidateReferences then reports
 * a reference that could not be resolved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public partial class TransportOtherTransportType : IOtherTransport
    {
        public TransportOtherTransportType()
            : base()
        {
            // Every instance made through this constructor, including by the XML serializer, is
            // marked as an Other transport.
            Type = TransportType.Other;
        }

        #region Properties

        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        public IUserDefinedTypeInstance UserDefinedTypeInstance
        {
            get { return _udtInstance; }

            set
            {
                _udtInstance = value;
                // Keeps the serialized reference in step with the live instance; a value that is
                // not an EntityReplicationType is passed on as null.
                EntityReplicationRefType.Set(
                    ref _UserDefinedTypeInstanceRef, value as EntityReplicationType);
            }
        }

        #endregion Properties

        public override void SetReferences(ISetup setup)
        {
            if (_UserDefinedTypeInstanceRef != null)
            {
                // The Guid(string) constructor throws on a badly formed eridRef.
                Guid instanceId = new Guid(_UserDefinedTypeInstanceRef.eridRef);
                foreach (IUserDefinedType type in setup.UserDefinedTypes)
                {
                    foreach (IUserDefinedTypeInstance instance in type.Instances)
                    {
                        if (instance.ID == instanceId)
                        {
                            _udtInstance = instance;
                            // This break leaves only the instance loop, so the check below is
                            // needed to stop the search over the remaining types.
                            break;
                        }
                    }

                    if (_udtInstance != null)
                    {
                        return;
                    }
                }
            }
        }

        public override bool ValidateReferences(ICollection<String> errors)
        {
            // The base result is ignored. The return value depends only on the shared error list,
            // so any error already in it makes this return false.
            base.ValidateReferences(errors);

            if (_UserDefinedTypeInstanceRef != null && UserDefinedTypeInstance == null)
            {
                errors.Add(ModelUtil.FormValidationError("IOtherTransport",
                    "Missing User Defined Type Instance."));
            }

            return errors.Count == 0;
        }

        #region ICloneable

        internal static TransportBaseType Create(ITransport entity)
        {
            // The shallow copy shares the resolved instance and the reference object with the
            // source. A non-Other entity makes the cast throw.
            return ((TransportOtherTransportType)entity).MemberwiseClone() as TransportOtherTransportType;
        }

        #endregion

        private IUserDefinedTypeInstance _udtInstance;
    }
}
