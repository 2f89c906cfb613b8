/*
 * Answers questions about a setup XML document by running XPath queries through the RcdXpathUtil
 * base class, which is built from either an XML string or a stream together with the setup file's
 * namespace table. A static constructor composes every query string once per type from a shared
 * root path. The overridden query properties hand the client, farm, field and task name paths to
 * the base class. The one extra check scans operational values under both task operations and
 * job-task operations for commas.
 */
using System;
using System.Xml.XPath;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath
{
    /// <summary>
    /// This class provides the XPATH util for the Setup file
    /// </summary>
    public class SetupXpathUtil : RcdXpathUtil
    {
        #region Fields
        private static readonly string CommonQuery;
        private static readonly string ClientQuery;
        private static readonly string FarmQuery;
        private static readonly string FieldQuery;
        private static readonly string TaskQuery;
        private static readonly string OperationalValueQuery;
        private static readonly string JobTaskOperationalValueQuery;
        #endregion

        #region Constructors
        static SetupXpathUtil()
        {
            // Every later query embeds CommonQuery, so it has to be assigned first; with a prefix
            // p it reads /p:SetupFile/p:Setup.
            CommonQuery = string.Format("/{0}:SetupFile/{0}:Setup",
                                        SetupFile.Prefix);

            // With prefix p this becomes /p:SetupFile/p:Setup/p:Participant/p:Client/@name, which
            // selects the client's name attribute.
            ClientQuery = string.Format("{0}/{1}:Participant/{1}:Client/@name",
                                        CommonQuery,
                                        SetupFile.Prefix);

            FarmQuery = string.Format("{0}/{1}:Farm/@name",
                                        CommonQuery,
                                        SetupFile.Prefix);

            FieldQuery = string.Format("{0}/{1}:Field/@name",
                                        CommonQuery,
                                        SetupFile.Prefix);

            TaskQuery = string.Format("{0}/{1}:Task/@name",
                                        CommonQuery,
                                        SetupFile.Prefix);

            // The rep prefix is written literally rather than built from a constant, so under
            // XPath rules it only resolves if the namespace table passed to the base constructor
            // binds it.
            OperationalValueQuery = string.Format("{0}/{1}:Task/{1}:Operation/{1}:OperationalValue/rep:VariableRepresentationValue/@value",
                                        CommonQuery,
                                        SetupFile.Prefix);

            // Same operational value path as OperationalValueQuery, but reached through Job and
            // JobTask instead of a top-level Task.
            JobTaskOperationalValueQuery = string.Format(
                                              "{0}/{1}:Job/{1}:JobTask/{1}:Operation/{1}:OperationalValue/rep:VariableRepresentationValue/@value",
                                              CommonQuery,
                                              SetupFile.Prefix);
        }

        public SetupXpathUtil(String xml)
            : base(xml, SetupFile.QualifiedNamespaces)
        {
        }

        public SetupXpathUtil(System.IO.Stream stream)
            : this(stream, false)
        {
        }

        /// <summary>
        /// The stream overload without a flag passes false for resetStream; the flag and the
        /// namespace table go straight to the base class.
        /// </summary>
        public SetupXpathUtil(System.IO.Stream stream, bool resetStream)
            : base(stream, resetStream, SetupFile.QualifiedNamespaces)
        {
        }

        /// <summary>
        /// Gets if the setup file contains invalid operational values, i.e. values containing a comma
        /// </summary>
        public bool ContainsInvalidOperationalValues
        {
            get
            {
                // The || short-circuits, so the job-task values are scanned only when no task
                // operational value holds a comma.
                return CheckInvalidOperationalValues(OperationalValueQuery) ||
                       CheckInvalidOperationalValues(JobTaskOperationalValueQuery);
            }

        }

        /// <summary>
        /// Setup file does not support field ID.
        /// </summary>
        public override string FieldID
        {
            get
            {
                // Reading this property always throws, so callers must not ask a setup file for a
                // field ID.
                throw new NotSupportedException();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Walks every node the query selects and stops at the first one whose text contains a
        /// comma: "1,5" returns true, while "1.5" and an empty value are passed over, and a query
        /// with no matches returns false.
        /// </summary>
        private bool CheckInvalidOperationalValues(string operationValueQuery)
        {
            XPathNodeIterator iter = GetIterator(operationValueQuery);

            while (iter.MoveNext())
            {
                if (null != iter.Current)
                {
                    var value = iter.Current.Value;

                    if (!(String.IsNullOrEmpty(value))
                        && value.Contains(","))
                    {
                        return true;
                    }
                }
            }

            return false;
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
