using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities
{
    public class MessageSerializer : IMessageSerializer
    {
        #region Public Methods

        /// <summary>
        /// Serializes the object into XML.  Writes an XML declaration at the beginning of the XML.
        /// Writes the encoding specified in the encoding parameter to the XML declaration.
        /// </summary>
        /// <typeparam name="T">Type of object being serialized.</typeparam>
        /// <param name="message">Instance of T.</param>
        /// <returns>string</returns>
        public string Serialize<T>(T message)
        {
            // Passing false leaves out the byte order mark, so the returned string does not start
            // with a stray BOM character.
            var documentEncoding = new UTF8Encoding(false);

            using (var memoryStream = new MemoryStream())
            {
                WriteObjectToStream(memoryStream, message, documentEncoding);
                // The bytes are decoded with the same encoding the writer declared, so the string
                // matches its own XML declaration.
                return documentEncoding.GetString(memoryStream.ToArray());
            }
        }

        public T Deserialize<T>(string text)
        {
            var dcSerializer = new XmlSerializer(typeof(T));
            // The reader is not disposed here; it reads only from an in-memory string.
            return (T)dcSerializer.Deserialize(XmlReader.Create(new StringReader(text)));
        }

        public bool CanDeserialize<T>(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return false;
            }

            var dcSerializer = new XmlSerializer(typeof(T));
            try
            {
                using (StringReader textReader = new StringReader(xml))
                {
                    // CanDeserialize only checks that the root element matches the type; the rest
                    // of the document may still fail in Deserialize.
                    return dcSerializer.CanDeserialize(XmlReader.Create(textReader));
                }
            }
            catch (XmlException)
            {
                // Malformed XML counts as not deserializable instead of throwing.
                return false;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Serializes the object and outputs the results into a file stream with the specified encoding.  Writes the XML declaration
        /// with the encoding specified.
        /// </summary>
        private static void WriteObjectToStream<T>(Stream fileStream, T objectToWrite, Encoding encoding)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
            var xmlWriterSettings = new XmlWriterSettings
            {
                Encoding = encoding
            };

            // The writer is never flushed or disposed here, so Serialize must write everything to
            // the stream before returning or the caller's ToArray may see partial output.
            xmlSerializer.Serialize(XmlWriter.Create(fileStream, xmlWriterSettings), objectToWrite);
        }

        #endregion 
    }
}
