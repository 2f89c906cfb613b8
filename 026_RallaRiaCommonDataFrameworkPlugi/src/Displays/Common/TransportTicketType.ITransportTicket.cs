/*
 * Exposes a deserialized transport ticket through read-only properties. The raw XML fields
 * (defined-type names, weight representations, cargo, location) only become typed values in
 * SetReferences, which must run first; before that the cached weights are null and the type and
 * status fields hold their enum defaults. ValidateReferences then checks one weight against its
 * representation and range, and records failures as messages instead of throwing. The Enum
 * Conversion Methods map the stored names to enums and throw on any name they do not list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using TicketTypeEnum = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums.TransportTicketType;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public partial class TransportTicketType : ITransportTicket
    {
        /// <summary>
        /// The two tags are the representations each weight must match in ValidateReferences.
        /// </summary>
        private const int MeasuredWeightRepTag = 302;
        private const int CargoWeightRepTag = 244;

        private VariableNumber _vrCargoWeight;
        private TicketTypeEnum _ticketType;
        private TicketStatus _ticketStatus;
        private MeasuredWeightStatus _measuredWeightStatus;
        private VariableNumber _vrMeasuredWeight;

        #region Properties

        [XmlIgnore]
        public int SequenceID
        {
            // The stored value is unsigned, so in an unchecked context values above int.MaxValue
            // come out negative; for example 4294967295 becomes -1.
            get { return (int)sequenceID; }
        }

        [XmlIgnore]
        public DateTime LocalTimeStamp
        {
            // This is only local time after SetReferences has converted the stored stamp.
            get { return timeStamp; }
        }

        [XmlIgnore]
        public DateTime UtcTimeStamp
        {
            get { return timeStamp.ToUniversalTime(); }
        }

        [XmlIgnore]
        public TicketTypeEnum Type
        {
            get { return _ticketType; }
        }

        [XmlIgnore]
        public TicketStatus Status
        {
            get { return _ticketStatus; }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public ITransport Cargo
        {
            get { return _Cargo._Item; }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber CargoWeight
        {
            get { return _vrCargoWeight; }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public VariableNumber MeasuredWeight
        {
            get { return _vrMeasuredWeight; }
        }

        [XmlIgnore]
        public MeasuredWeightStatus MeasuredWeightStatus
        {
            get { return _measuredWeightStatus; }
        }

        [XmlIgnore]
        public bool IsGPSPosition
        {
            get { return _Location.IsGPSPosition; }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public ISpatialPoint GPSPosition
        {
            get { return _Location.GPSPosition; }
        }

        [XmlIgnore]
        public bool IsUserDefinedLocation
        {
            get { return _Location.IsUserDefinedLocation; }
        }

        [TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
        [XmlIgnore]
        public ITransportUserDefinedLocation UserDefinedLocation
        {
            get { return _Location.UserDefinedLocation; }
        }

        #endregion

        #region Validation Methods

        public override void SetReferences(ISetup setup)
        {
            // initialization
            base.SetReferences(setup);
            // The ticket type must be present and named dtiLoad or dtiUnload, or SetReferences
            // throws here.
            _ticketType = GetTicketType(dtTicketType.value);
            _ticketStatus = RCDFuelDiaryFileTicketLogBlock.GetTicketStatus(dtTicketStatus.value);

            // The typed weights are built before ClearNamespace runs on the raw values below.
            _vrCargoWeight = ModelUtil.CreateVariableNum(vrCargoWeight);

            _vrMeasuredWeight = ModelUtil.CreateVariableNum(vrMeasuredWeight);
            // An absent status element and the name dtiWeightError both end up as NA.
            _measuredWeightStatus = dtMeasuredWeightStatus != null
                ? GetMeasuredWeightStatus(dtMeasuredWeightStatus.value)
                : MeasuredWeightStatus.NA;

            // DateTime.ToLocalTime leaves a value that is already Local unchanged, so running this
            // twice does not shift the stamp again.
            timeStamp = timeStamp.ToLocalTime();
            ModelUtil.ClearNamespace(vrMeasuredWeight);

            // sets the references manually
            ModelUtil.SetReferences(_Cargo._Item, setup);
            // Cargo and location are resolved here because these property paths are not reached by
            // the base call.
            ModelUtil.SetReferences(_Location, setup);

            ModelUtil.ClearNamespace(vrCargoWeight);
        }

        public override bool ValidateReferences(ICollection<String> errors)
        {
            try
            {
                // The measured weight takes priority, and the cargo weight is checked only when
                // there is no measured weight.
                if (MeasuredWeight != null)
                {
                    ModelUtil.VerifyRepresentation(MeasuredWeight, MeasuredWeightRepTag, "MeasuredWeight");
                    ModelUtil.VerifyRepresentationRange(MeasuredWeight, "MeasuredWeight");
                    if (!MeasuredWeight.ValueIsInDefaultRange())
                    {
                        // An out-of-range value throws, so the catch turns it into a message like
                        // the other checks.
                        throw new ArgumentOutOfRangeException();
                    }
                }
                else if (CargoWeight != null)
                {
                    ModelUtil.VerifyRepresentation(CargoWeight, CargoWeightRepTag, "CargoWeight");
                    ModelUtil.VerifyRepresentationRange(CargoWeight, "CargoWeight");
                    if (!CargoWeight.ValueIsInDefaultRange())
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                }
            }
            catch (Exception e)
            {
                // Only the first failure is recorded, because the first throw skips the remaining
                // checks.
                errors.Add(e.Message);
            }

            // The base class checks are not run here, and any error already in the list makes this
            // return false.
            return errors.Count == 0;
        }

        #endregion Validation Methods

        #region Enum Conversion Methods

        private static MeasuredWeightStatus GetMeasuredWeightStatus(string name)
        {
            switch (name)
            {
                case "dtiWeightStable":
                    return MeasuredWeightStatus.Stable;
                case "dtiWeightUnStable":
                    return MeasuredWeightStatus.Unstable;
                case "dtiWeightError":
                    return MeasuredWeightStatus.NA;
                default:
                    // An unknown status name throws NotSupportedException, which then escapes
                    // SetReferences.
                    throw new NotSupportedException(
                        String.Format(Strings.InvalidEnumeratedTypeErrorFmt, name));
            }
        }

        private static TicketTypeEnum GetTicketType(string name)
        {
            switch (name)
            {
                case "dtiLoad":
                    return TicketTypeEnum.Load;
                case "dtiUnload":
                    return TicketTypeEnum.Unload;
                default:
                    // An unknown ticket-type name throws ArgumentOutOfRangeException, which then
                    // escapes SetReferences.
                    throw new ArgumentOutOfRangeException(
                        String.Format(Strings.InvalidEnumeratedTypeErrorFmt, name));
            }
        }

        #endregion
    }
}
