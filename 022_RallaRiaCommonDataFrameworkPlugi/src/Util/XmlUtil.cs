/*
 * Reads small facts from XML: attribute values by name, the text encoding of a file or stream, a
 * content version from a ContentVersion element, and a schema version stored in an XSD annotation.
 * Public overloads wrap a string, byte array, path or stream in a reader and pass it to a private
 * worker. Versions come back as a dictionary with "major" and "minor" keys, or empty when none is
 * found. The schema search walks top-level elements and complex types, then recurses through
 * sequences of nested elements until an element's annotation holds a CurrentFileSchemaVersion
 * node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Properties;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Util
{
    public static class XmlUtil
    {
        public static string GetAttribute(XmlNode node, string name)
        {
            return GetAttribute(node, name, false);
        }

        /// <summary>
        /// Compares each attribute's Name, which includes any prefix, using StringUtil.AreEqual
        /// with the ignoreCase flag, and returns the first match. An empty string comes back when
        /// nothing matches, so a missing attribute and an empty one look the same to callers.
        /// </summary>
        public static string GetAttribute(XmlNode node, string name, bool ignoreCase)
        {
            if (node == null)
            {
                throw new ArgumentNullException("node");
            }

            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (node.Attributes != null)
            {
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    if (StringUtil.AreEqual(name, attribute.Name, ignoreCase))
                    {
                        return attribute.Value;
                    }
                }
            }

            return "";
        }

        public static Dictionary<string, int> GetXsdFileSchemaVersion(string xml)
        {
            using (var stringReader = new StringReader(xml))
            {
                // With XmlResolver set to null, the reader does not resolve external resources
                // while parsing the schema text.
                using (var reader = new XmlTextReader(stringReader) { XmlResolver = null })
                {
                    return GetXsdFileSchemaVersion(reader);
                }
            }
        }

        public static Dictionary<string, int> GetXsdFileSchemaVersion(byte[] xmlBytes)
        {
            using (var memoryStream = new MemoryStream(xmlBytes))
            {
                using (var reader = XmlReader.Create(memoryStream))
                {
                    return GetXsdFileSchemaVersion(reader);
                }
            }
        }

        public static Encoding DetectEncoding(string xmlFilePath)
        {
            if (xmlFilePath == null)
            {
                throw new ArgumentNullException("xmlFilePath");
            }

            // FileSystem.Current checks existence first so a missing file gives the formatted
            // resource message. The file itself is then opened directly with FileStream.
            if (!FileSystem.Current.FileExists(xmlFilePath))
            {
                throw new FileNotFoundException(
                    string.Format(Resources.FileNotFoundExceptionFmt, xmlFilePath));
            }

            // FileShare.Read lets other readers keep the file open while the declaration is read.
            using (var stream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read,
                FileShare.Read))
            {
                return DetectEncoding(stream);
            }
        }

        public static Encoding DetectEncoding(Stream xmlStream)
        {
            if (xmlStream == null)
            {
                throw new ArgumentNullException("xmlStream");
            }

            using (var xmlReader = new XmlTextReader(xmlStream) { XmlResolver = null })
            {
                // Only the first node is read; after it, Encoding reflects the document's
                // encoding. When Read returns false, control falls through to the XmlException
                // below.
                if (xmlReader.Read())
                {
                    return xmlReader.Encoding;
                }
            }

            throw new XmlException(Resources.XmlEncodingNotDetectedError);
        }

        public static Dictionary<string, int> GetXmlFileContentVersion(byte[] contentBytes)
        {
            using (var memoryStream = new MemoryStream(contentBytes))
            {
                using (var reader = XmlReader.Create(memoryStream))
                {
                    return GetXmlFileContentVersion(reader);
                }
            }
        }

        public static Dictionary<string, int> GetXmlFileContentVersion(string content)
        {
            using (TextReader stringReader = new StringReader(content))
            {
                using (XmlReader reader = XmlReader.Create(stringReader))
                {
                    return GetXmlFileContentVersion(reader);
                }
            }
        }

        /// <summary>
        /// Loads the whole document and uses the first ContentVersion element anywhere in it,
        /// matched by tag name. That element must carry both major and minor attributes holding
        /// integers, such as major="2" minor="5", which yields {major: 2, minor: 5}. Without a
        /// ContentVersion element the dictionary stays empty.
        /// </summary>
        private static Dictionary<string, int> GetXmlFileContentVersion(XmlReader reader)
        {
            var versionDictionary = new Dictionary<string, int>();
            var docData = new XmlDocument();
            docData.Load(reader);

            var elementContentVersion = docData.GetElementsByTagName("ContentVersion");
            if (elementContentVersion.Count > 0)
            {
                if (elementContentVersion[0].Attributes != null)
                {
                    versionDictionary.Add("major",
                        Convert.ToInt32(elementContentVersion[0].Attributes["major"].Value));

                    versionDictionary.Add("minor",
                        Convert.ToInt32(elementContentVersion[0].Attributes["minor"].Value));
                }
            }

            return versionDictionary;
        }

        private static Dictionary<string, int> GetXsdFileSchemaVersion(XmlReader reader)
        {
            // No validation handler is passed, so schema errors surface as an XmlSchemaException
            // instead of being reported through a callback.
            var schema = XmlSchema.Read(reader, null);

            var versionDictionary = new Dictionary<string, int>();

            // Each top-level item replaces the dictionary, and the loop stops at the first one
            // that yields any version. An element without a version followed by a complex type
            // with one returns the complex type's version.
            foreach (XmlSchemaObject schemaObject in schema.Items)
            {
                XmlSchemaComplexType mainElement = null;

                if (schemaObject.GetType().Name == "XmlSchemaElement")
                {
                    // An element whose inline type is not a complex type leaves mainElement
                    // null here.
                    mainElement = ((XmlSchemaElement) schemaObject).SchemaType as XmlSchemaComplexType;
                }
                else if (schemaObject.GetType().Name == "XmlSchemaComplexType")
                {
                    mainElement = (XmlSchemaComplexType) schemaObject;
                }

                // Items that are neither an element nor a complex type, such as simple types or
                // attribute groups, pass null here and give an empty dictionary.
                versionDictionary = FindVersionElem(mainElement);

                if (versionDictionary.Count > 0)
                {
                    break;
                }
            }
            return versionDictionary;
        }

        /// <summary>
        /// Scans the markup nodes of each documentation entry in the annotation for one whose name
        /// is exactly CurrentFileSchemaVersion, so a prefixed name would not match. Its major and
        /// minor values are read through GetAttribute. A missing attribute yields "" there, which
        /// Convert.ToInt32 rejects with a FormatException.
        /// </summary>
        private static Dictionary<string, int> FindVersionInfo(XmlSchemaAnnotation xmlAnnotation)
        {
            var versionDictionary = new Dictionary<string, int>();

            if (xmlAnnotation != null)
            {
                foreach (var annotationObject in xmlAnnotation.Items)
                {
                    var documentation = annotationObject as XmlSchemaDocumentation;
                    if (documentation != null)
                    {
                        for (int i = 0; i < documentation.Markup.Length; i++)
                        {
                            if (documentation.Markup[i].Name == "CurrentFileSchemaVersion")
                            {
                                versionDictionary.Add("major",
                                    Convert.ToInt32(GetAttribute(documentation.Markup[i], "major")));

                                versionDictionary.Add("minor",
                                    Convert.ToInt32(GetAttribute(documentation.Markup[i], "minor")));

                                break;
                            }
                        }
                    }
                }
            }
            return versionDictionary;
        }

        /// <summary>
        /// Handles only sequence particles; choice or all groups give an empty result. Within the
        /// sequence, elements are visited in order. Each element's own annotation is checked first,
        /// then its inline complex type is searched recursively, depth first. Elements that refer
        /// to a named type leave SchemaType null and are not followed.
        /// </summary>
        private static Dictionary<string, int> FindVersionElem(XmlSchemaComplexType elem)
        {
            var versionDictionary = new Dictionary<string, int>();

            if (elem != null)
            {
                if (elem.Particle != null)
                {
                    if (elem.Particle is XmlSchemaSequence)
                    {
                        foreach (var items in ((XmlSchemaSequence) elem.Particle).Items)
                        {
                            var xmlSchemaElement = items as XmlSchemaElement;

                            if (xmlSchemaElement != null)
                            {
                                var xmlSchemaAnnotation = xmlSchemaElement.Annotation;

                                versionDictionary = FindVersionInfo(xmlSchemaAnnotation);

                                if (versionDictionary.Count == 0)
                                {
                                    if (xmlSchemaElement.SchemaType != null)
                                    {
                                        if (xmlSchemaElement.SchemaType is XmlSchemaComplexType)
                                        {
                                            versionDictionary =
                                                FindVersionElem(
                                                    (XmlSchemaComplexType) xmlSchemaElement.SchemaType);
                                        }
                                    }
                                }
                            }

                            // The first element that yields a version ends the search, so versions
                            // in later siblings are ignored.
                            if (versionDictionary.Count > 0)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return versionDictionary;
        }
    }
}
