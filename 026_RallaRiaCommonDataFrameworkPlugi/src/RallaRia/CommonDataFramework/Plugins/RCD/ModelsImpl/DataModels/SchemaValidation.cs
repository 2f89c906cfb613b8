/*
 * Checks an XML stream against a schema set by reading it once from start to end with schema
 * validation on, sending each reported problem to the caller's handler. The shorter overload
 * supplies identity-constraint processing and xml-namespace attributes as the default flags.
 */
using System.IO;
using System.Xml.Schema;
using System.Xml;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    class SchemaValidation
    {
        internal void Validate(Stream stream, XmlSchemaSet schemas, ValidationEventHandler handler, 
            XmlSchemaValidationFlags validationFlags)
        {
            XmlReaderSettings settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = schemas };
            settings.ValidationEventHandler += handler;
            settings.ValidationFlags = validationFlags;
            // Reading every node is what drives validation, so the loop below must run to the end
            // of the document for all problems to reach the handler.
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                while (reader.Read()) ;
            }
        }

        internal void Validate(Stream stream, XmlSchemaSet schemas, ValidationEventHandler handler)
        {
            Validate(stream, schemas, handler, XmlSchemaValidationFlags.ProcessIdentityConstraints |
                            XmlSchemaValidationFlags.AllowXmlAttributes);
        }
    }
}
