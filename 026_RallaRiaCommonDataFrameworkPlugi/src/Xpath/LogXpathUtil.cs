using System;
using System.Xml;
using System.Xml.XPath;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath
{
    /// <summary>
    /// This class provides the XPATH util for the Log file
    /// </summary>
    public class LogXpathUtil : RcdXpathUtil
    {
        #region Fields
        private const string TaskRegionAttr = "taskRegionId";
        private const string TaskRegionTimeAttr = "timeStamp";
        private const string OpIdAttr = "id";
        private const string OpElem = "Operation";
        private const string LoadElem = "Load";
        private const string NsUri = "urn:schemas-rallaria-com:RCD:LogFile";

        private static readonly string CommonQuery;
        private static readonly string ClientQuery;
        private static readonly string FarmQuery;
        private static readonly string FieldQuery;
        private static readonly string TaskQuery;
        private static readonly string TaskRegionQuery;
        private static readonly string SequenceDefQuery;
        #endregion

        #region Constructors
        /// <summary>
        /// Built once per type, so every instance shares the same query strings and the prefixes
        /// must not change after first use.
        /// </summary>
        static LogXpathUtil()
        {
            CommonQuery = string.Format("/{0}:RCDLogFile/{0}:RCDLogBlock/{0}:ConfigBlock",
                                                        RCDLogFile.Prefix);

            // The wrapper path uses the log-file prefix while the setup content inside it uses the
            // setup-file prefix; both have to be registered in RCDLogFile.QualifiedNamespaces.
            ClientQuery = string.Format("{0}/{1}:Setup/{2}:Participant/{2}:Client/@name",
                                         CommonQuery,
                                         RCDLogFile.Prefix,
                                         SetupFile.Prefix);

            FarmQuery = string.Format("{0}/{1}:Setup/{2}:Farm/@name",
                                         CommonQuery,
                                         RCDLogFile.Prefix,
                                         SetupFile.Prefix);

            FieldQuery = string.Format("{0}/{1}:Setup/{2}:Field/@name",
                                        CommonQuery,
                                        RCDLogFile.Prefix,
                                        SetupFile.Prefix);

            TaskQuery = string.Format("{0}/{1}:Setup/{2}:Task/@name",
                                       CommonQuery,
                                       RCDLogFile.Prefix,
                                       SetupFile.Prefix);

            TaskRegionQuery = string.Format("{0}/{1}:LogTaskRegion",
                                                CommonQuery,
                                                RCDLogFile.Prefix);

            SequenceDefQuery = string.Format("{0}/{1}:Setup/{2}:Sequence",
                                             CommonQuery,
                                             RCDLogFile.Prefix,
                                             SetupFile.Prefix);
        }

        public LogXpathUtil(String xml)
            : base(xml, RCDLogFile.QualifiedNamespaces)
        {
        }

        public LogXpathUtil(System.IO.Stream stream)
            : this(stream, false)
        {
        }

        public LogXpathUtil(System.IO.Stream stream, bool resetStream)
            : base(stream, resetStream, RCDLogFile.QualifiedNamespaces)
        {
        }

        /// <summary>
        /// LogFile does not support field ID.
        /// </summary>
        public override string FieldID
        {
            get
            {
                // Callers must not read FieldID on a log file; a log file carries no field ID.
                throw new NotSupportedException();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the timestamp on the TaskRegionData Element
        /// </summary>
        /// <returns>DateTime representing the time stamp on the Task Region Data element</returns>
        public DateTime GetDateTimeStamp()
        {
            // Only the first LogTaskRegion is read; any later regions and their timestamps are
            // ignored.
            XPathNodeIterator iter = GetIterator(TaskRegionQuery);
            if (iter.MoveNext()
                && null != iter.Current)
            {

                // A region without the attribute yields an empty string, which XmlConvert rejects
                // with FormatException rather than the TargetStreamException below. Utc mode
                // shifts an offset time to UTC, so 10:00+02:00 comes back as 08:00.
                return XmlConvert.ToDateTime(
                    iter.Current.GetAttribute(TaskRegionTimeAttr, ""),
                    XmlDateTimeSerializationMode.Utc);
            }

            throw new TargetStreamException(Strings.TaskRegionDateTimeNotExistsError);
        }

        /// <summary>
        /// Determines if the log file contains repeated load info
        /// </summary>
        public bool ContainsLegacyLoadInfo(Guid taskRegionId, int operationId)
        {
            // Regions are scanned in document order; a region whose id does not match, or that has
            // no matching operation, lets the search go on to the next region.
            XPathNodeIterator tregionIter = GetIterator(TaskRegionQuery);
            while (tregionIter.MoveNext())
            {
                if (null != tregionIter.Current)
                {
                    XPathNavigator tregion = tregionIter.Current;
                    // Get the Task Region Id by calling GetAttribute on the node

                    String tregionId = tregion.GetAttribute(TaskRegionAttr, "");
                    // A non-empty id that is not a valid GUID makes the Guid constructor throw
                    // instead of skipping the region.
                    if (!String.IsNullOrEmpty(tregionId)
                        && new Guid(tregionId) == taskRegionId)
                    {
                        // move on to the Operation nodes
                        XPathNodeIterator opIter = tregion.SelectChildren(OpElem, NsUri);

                        while (opIter.MoveNext())
                        {
                            if (null != opIter.Current)
                            {
                                XPathNavigator op = opIter.Current;
                                // Get the Operation Id by calling GetAttribute on the node
                                String opId = op.GetAttribute(OpIdAttr, "");
                                // A non-numeric id throws from Convert.ToInt32. The first
                                // operation with a matching id decides the answer; later
                                // operations with the same id are not examined.
                                if (!String.IsNullOrEmpty(opId)
                                    && Convert.ToInt32(opId) == operationId)
                                {
                                    // see if there is a load
                                    return op.SelectChildren(LoadElem, NsUri).MoveNext();
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Get the legacy load info for a particular Task Region/Operation Id combo
        /// </summary>
        public ILoad GetLegacyLoadInfo(Guid taskRegionId, int operationId)
        {
            XPathNodeIterator tregionIter = GetIterator(TaskRegionQuery);
            while (tregionIter.MoveNext())
            {
                if (null != tregionIter.Current)
                {
                    XPathNavigator tregion = tregionIter.Current;
                    // Get the Task Region Id by calling GetAttribute on the node

                    String tregionId = tregion.GetAttribute(TaskRegionAttr, "");
                    // Same region match as in ContainsLegacyLoadInfo, including the throw on a
                    // malformed GUID.
                    if (!String.IsNullOrEmpty(tregionId)
                        && new Guid(tregionId) == taskRegionId)
                    {
                        // move on to the Operation nodes
                        XPathNodeIterator opIter = tregion.SelectChildren(OpElem, NsUri);

                        while (opIter.MoveNext())
                        {
                            if (null != opIter.Current)
                            {
                                XPathNavigator op = opIter.Current;
                                // Get the Operation Id by calling GetAttribute on the node
                                String opId = op.GetAttribute(OpIdAttr, "");
                                // Unlike ContainsLegacyLoadInfo, a matching operation without a
                                // Load does not end the search; later operations with the same id
                                // are still tried.
                                if (!String.IsNullOrEmpty(opId)
                                    && Convert.ToInt32(opId) == operationId)
                                {
                                    // see if there is a load
                                    XPathNodeIterator loadIter = op.SelectChildren(LoadElem, NsUri);
                                    if (loadIter.MoveNext())
                                    {
                                        // Only the first Load child is wrapped; any further Load
                                        // elements under the same operation are ignored.
                                        return new RecordedOperationTypeLoad(loadIter.Current);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Null means no matching region, operation or Load was found; callers must check for
            // it.
            return null;
        }

        /// <summary>
        /// Determines if the log file contains a sequence
        /// </summary>
        public bool ContainsSequence()
        {
            // True as soon as one Sequence element exists under the setup section; its content is
            // not checked.
            return GetIterator(SequenceDefQuery).MoveNext();
        }

        #endregion

        #region Overridden RcdXpathUtil Properties
        /// <summary>
        /// Returns the query for the client name
        /// </summary>
        protected override string ClientNameQuery
        {
            get
            {
                return ClientQuery;
            }
        }

        /// <summary>
        /// Returns the query for the Farm Name
        /// </summary>
        protected override string FarmNameQuery
        {
            get
            {
                return FarmQuery;
            }
        }

        /// <summary>
        /// Returns the query for the Field Name
        /// </summary>
        protected override string FieldNameQuery
        {
            get
            {
                return FieldQuery;
            }
        }

        /// <summary>
        /// Return the query for the Task Name
        /// </summary>
        protected override string TaskNameQuery
        {
            get
            {
                return TaskQuery;
            }
        }
        #endregion
    }
}
