/*
 * Checks setup XML text against two schemas loaded from embedded resources. If any validation
 * message is reported, it throws SetupFileValidationException carrying all of them. Schema loading
 * stops at the first problem, whereas document validation gathers every problem before reporting.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Linq;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Thrown by Validate; its message holds each validation message on its own line.
    /// </summary>
    public class SetupFileValidationException : Exception
    {
        public SetupFileValidationException(string message) : base(message)
        {
        }
    }
    public class SetupFileValidator : ISetupFileValidator
    {
        public void Validate(string xmlContent)
        {
            XmlSchemaSet setupFileSchemaSet = new XmlSchemaSet();
            setupFileSchemaSet.Add(GetXmlSchema("Gen4SetupModel"));
            setupFileSchemaSet.Add(GetXmlSchema("Gen4SetupCore"));
            XDocument setupFileXRoot = XDocument.Load(XmlReader.Create(new StringReader(xmlContent), new XmlReaderSettings()));

            string errorMessage = string.Empty;
            // Each reported issue is appended rather than thrown, so a document with two errors
            // yields a message of two lines, each ending in a newline.
            setupFileXRoot.Validate(setupFileSchemaSet, (o, e) =>
            {
                errorMessage += e.Exception.Message + Environment.NewLine;
            });

            if (!string.IsNullOrEmpty(errorMessage))
            {
                throw new SetupFileValidationException(errorMessage);
            }
        }

        private XmlSchema GetXmlSchema( string schemaFile)
        {
            var setupModelAssembly = ResourceUtility.GetResource(schemaFile);
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(setupModelAssembly)))
            {
                using (StreamReader sreader = new StreamReader(stream))
                {
                    // The handler rethrows, so any schema problem stops loading immediately.
                    return XmlSchema.Read(sreader, settings_ValidationEventHandler);
                }
            }
        }

        private void settings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            throw e.Exception;
        }
    }
}
