/*
 * Base for classes that query one XML document with XPath. A constructor parses a string or stream
 * into a read-only XPathDocument and keeps its navigator. Helpers compile each query with the
 * subclass's NamespaceManager so that prefixed names resolve. Results come back as iterators or,
 * for single lookups, as the first node's name or value, with an empty string when nothing
 * matches.
 */
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Util
{
    public abstract class XpathUtil
    {
        private readonly XPathNavigator _navigator;
        private const string RootElementQuery = "/*";

        protected XpathUtil(string xml)
        {
            using (TextReader stringReader = new StringReader(xml))
            {
                _navigator = new XPathDocument(XmlReader.Create(stringReader)).CreateNavigator();
            }
        }

        /// <summary>
        /// Parsing reads the stream forward; with resetStream the saved position is restored so the
        /// caller can read it again. Reading Position requires a seekable stream.
        /// </summary>
        protected XpathUtil(Stream stream, bool resetStream)
        {
            var currentPosition = stream.Position;

            _navigator = new XPathDocument(XmlReader.Create(stream)).CreateNavigator();

            if (resetStream)
            {
                stream.Position = currentPosition;
            }
        }

        /// <summary>
        /// Read on every GetExpression call and not during construction, so subclasses may build it
        /// lazily.
        /// </summary>
        protected abstract XmlNamespaceManager NamespaceManager { get; }

        protected XPathNavigator Navigator
        {
            get { return _navigator; }
        }

        protected string GetRootElementName()
        {
            var iterator = GetIterator(RootElementQuery);

            if (iterator.MoveNext() && iterator.Current != null)
            {
                return iterator.Current.Name;
            }

            return "";
        }

        /// <summary>
        /// Value is the node's string value; for an element, that is the text of all its
        /// descendants joined together.
        /// </summary>
        protected string GetFirstName(string query)
        {
            var iterator = GetIterator(query);

            if (iterator.MoveNext())
            {
                if (iterator.Current != null)
                {
                    return iterator.Current.Value;
                }
            }

            return "";
        }

        protected XPathNodeIterator GetIterator(string query)
        {
            return _navigator.Select(GetExpression(query));
        }

        protected XPathExpression GetExpression(string query)
        {
            var expression = _navigator.Compile(query);

            // Attaching the manager lets the query use the prefixes the manager defines.
            expression.SetContext(NamespaceManager);

            return expression;
        }
    }
}
