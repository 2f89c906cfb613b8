#pragma warning disable 1591

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common {
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
    using RallaRia.Representation.RepresentationSystem;


    /// <summary>
    ///<para xml:lang="en" business_use="none">RCD BOUNDARY SEQUENCE ELEMENTS. &lt;br&gt; 
    /// FOR INTERNAL USE ONLY</para>
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class BoundarySequence : IBoundarySequence
    {
        private const int SeqOffsetDistanceRepTag = 157;
        private ISequence _enterSeq = default(ISequence);
        private ISequence _exitSeq = default(ISequence);
        private VariableNumber _enterSeqOffset = default(VariableNumber);
        private VariableNumber _exitSeqOffset = default(VariableNumber);
        [System.Xml.Serialization.XmlElementAttribute("EnterSequenceRef")]
        public EntityReplicationRefType _EnterSequenceRef = default(EntityReplicationRefType);
        public VariableRepresentationValueType vrEnterSequenceDistanceOffset = default(VariableRepresentationValueType);
        [System.Xml.Serialization.XmlElementAttribute("ExitSequenceRef")]
        public EntityReplicationRefType _ExitSequenceRef = default(EntityReplicationRefType);
        public VariableRepresentationValueType vrExitSequenceDistanceOffset = default(VariableRepresentationValueType);
        /// <summary>
        ///<para xml:lang="en">Execute sequence when entering boundary</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISequence EnterSequence
        {
            get
            {
                return _enterSeq;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "EnterSequence");
                _enterSeq = value;
                EntityReplicationRefType.Set(ref _EnterSequenceRef, (EntityReplicationType)value);
            }
        }
        /// <summary>
        ///<para xml:lang="en">Maximum distance from the coverage area to trigger the execution of the sequence.&lt;br&gt;
        /// Entrance offset is the maximum distance outside of the coverage area that the controller should be thinking of being in the boundary coverage area.</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber EnterSequenceOffset
        {
            get
            {
                return _enterSeqOffset;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "EnterSequenceOffset");
                ModelUtil.VerifyRepresentation(value, SeqOffsetDistanceRepTag, "EnterSequenceOffset");
                _enterSeqOffset = value;
                ModelUtil.SetType(ref vrEnterSequenceDistanceOffset, value);
            }
        }
        /// <summary>
        ///<para xml:lang="en">Execute end sequence when leaving boundary</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public ISequence ExitSequence
        {
            get
            {
                return _exitSeq;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "ExitSequence");
                _exitSeq = value;
                EntityReplicationRefType.Set(ref _ExitSequenceRef, (EntityReplicationType)value);
            }
        }
        /// <summary>
        ///<para xml:lang="en">Distance from the boundary that the exit sequence should be executed.</para>
        ///</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
        public VariableNumber ExitSequenceOffset
        {
            get
            {
                return _exitSeqOffset;
            }
            set
            {
                ModelUtil.VerifyNotNull(value, "ExitSequenceOffset");
                ModelUtil.VerifyRepresentation(value, SeqOffsetDistanceRepTag, "ExitSequenceOffset");
                _exitSeqOffset = value;
                ModelUtil.SetType(ref vrExitSequenceDistanceOffset, value);
            }
        }
        ///<summary>
        /// Sets references to things like parent ref objects on this instance.<br/>
        /// Warning, make sure to clean it up after you are done otherwise it might mess up serialization.
        ///</summary>
        public void SetReferences(ISetup setup)
        {
            System.Guid enter = EntityReplicationRefType.ExtractID(_EnterSequenceRef);
            System.Guid exit = EntityReplicationRefType.ExtractID(_ExitSequenceRef);
            foreach (ISequence sequence in setup.Sequences)
            {
                if (sequence.ID == enter)
                {
                    _enterSeq = sequence;
                    _enterSeqOffset = ModelUtil.CreateVariableNum(vrEnterSequenceDistanceOffset);
                }
                if (sequence.ID == exit)
                {
                    _exitSeq = sequence;
                    _exitSeqOffset = ModelUtil.CreateVariableNum(vrExitSequenceDistanceOffset);
                }
                if (_enterSeq != null && _exitSeq != null)
                    break;
            }         
            ClearNamespaces();
        }
        public bool ValidateReferences(ICollection<string> errors)
        {
            if ((_EnterSequenceRef != null) && (_EnterSequenceRef.eridRef != null) && (_enterSeq == null))
                errors.Add(ModelUtil.FormValidationError("IBoundarySequence", "Missing enter sequence."));
            if ((_ExitSequenceRef != null) && (_ExitSequenceRef.eridRef != null) && (_exitSeq == null))
                errors.Add(ModelUtil.FormValidationError("IBoundarySequence", "Missing exit sequence."));
            if (EnterSequenceOffset != null && !ModelUtil.RepresentationMatches(EnterSequenceOffset, SeqOffsetDistanceRepTag))
                errors.Add(ModelUtil.FormValidationError("IBoundarySequence.EnterSequenceOffset", string.Format(Strings.InvalidRepDomainIdErrorFmt, 
                                                                                                                 ModelUtil.GetRepDomainId(EnterSequenceOffset), 
                                                                                                                 ModelUtil.GetRepDomainId(SeqOffsetDistanceRepTag))));
            if (ExitSequenceOffset != null && !ModelUtil.RepresentationMatches(ExitSequenceOffset, SeqOffsetDistanceRepTag))
                errors.Add(ModelUtil.FormValidationError("IBoundarySequence.ExitSequenceOffset", string.Format(Strings.InvalidRepDomainIdErrorFmt, 
                                                                                                                ModelUtil.GetRepDomainId(ExitSequenceOffset), 
                                                                                                                ModelUtil.GetRepDomainId(SeqOffsetDistanceRepTag))));

            return errors.Count == 0;
        }
        internal static void Set(BoundarySequence toSet, BoundarySequence toCopy)
        {
            toSet._enterSeq = toCopy._enterSeq;
            toSet._enterSeqOffset = toCopy._enterSeqOffset;
            toSet._exitSeq = toCopy._exitSeq;
            toSet._exitSeqOffset = toCopy._exitSeqOffset;
            toSet._EnterSequenceRef = toCopy._EnterSequenceRef;
            toSet._ExitSequenceRef = toCopy._ExitSequenceRef;
            toSet.vrEnterSequenceDistanceOffset = toCopy.vrEnterSequenceDistanceOffset;
            toSet.vrExitSequenceDistanceOffset = toCopy.vrExitSequenceDistanceOffset;
        }
        internal static BoundarySequence Create(IBoundarySequence sequence)
        {
            BoundarySequence copy = new BoundarySequence();
            Set(copy, (BoundarySequence)sequence);
            return copy;
        }
        #region PRIVATE

        private void ClearNamespaces()
        {
            ModelUtil.ClearNamespace(vrEnterSequenceDistanceOffset);
            ModelUtil.ClearNamespace(vrExitSequenceDistanceOffset);
        }
        #endregion

    }
}
#pragma warning restore 1591
