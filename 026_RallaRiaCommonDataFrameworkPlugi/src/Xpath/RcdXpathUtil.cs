/*
 * Queries RCD XML with XPath, adding a namespace manager and lookups for client, farm, field and
 * task names. Subclasses supply the field ID and the XPath strings. Each name property runs its
 * query through GetFirstName on every read, with no caching. The namespace manager is built from
 * the constructor's qualified names only after the base constructor has run; until then
 * NamespaceManager returns null.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Xpath
{
	public abstract class RcdXpathUtil : XpathUtil
	{
		private XmlNamespaceManager _nsManager=null;
		public abstract string FieldID { get; }
		protected abstract string ClientNameQuery { get; }
		protected abstract string FarmNameQuery { get; }
		protected abstract string FieldNameQuery { get; }


		protected RcdXpathUtil(string xml, IEnumerable<XmlQualifiedName> names) : base(xml)
		{
			Init(names);
		}


		protected RcdXpathUtil(Stream stream, bool resetStream, IEnumerable<XmlQualifiedName> names) : base(stream, resetStream)
		{
			Init(names);
		}


		/// <summary>
		/// True only when the field ID and all three names are non-empty, so each check runs
		/// another query.
		/// </summary>
		public virtual bool IsValid
		{
			get
			{
				return ( !string.IsNullOrEmpty(FieldID)    &&
				         !string.IsNullOrEmpty(ClientName) &&
				         !string.IsNullOrEmpty(FarmName)   &&
				         !string.IsNullOrEmpty(FieldName) );
			}
		}


		public string ClientName
		{
			get { return GetFirstName(ClientNameQuery); }
		}


		public string FarmName
		{
			get { return GetFirstName(FarmNameQuery); }
		}


		public string FieldName
		{
			get { return GetFirstName(FieldNameQuery); }
		}

		public string TaskName
		{
			// "{none}" is returned only when a subclass gives no task query; a query that finds
			// nothing returns whatever GetFirstName gives.
			get { return string.IsNullOrEmpty(TaskNameQuery) ? "{none}" : GetFirstName(TaskNameQuery); }
		}

		protected virtual string TaskNameQuery
		{
			get { return string.Empty; }
		}

		protected override XmlNamespaceManager NamespaceManager
		{
			get { return _nsManager; }
		}


		private void Init(IEnumerable<XmlQualifiedName> names)
		{
			_nsManager = new XmlNamespaceManager(Navigator.NameTable);

			foreach (XmlQualifiedName qName in names)
			{
				// Each entry's Name becomes the prefix and its Namespace the URI used when
				// resolving queries.
				_nsManager.AddNamespace(qName.Name, qName.Namespace);
			}
		}
	}
}
