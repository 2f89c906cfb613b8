/*
 * Reads the embedded "Gen4SetupModel" resource as XML and takes integer major and minor attributes
 * from its first CurrentFileSchemaVersion element. The parse happens once, in the private
 * constructor, the first time Instance is read; later reads return the same object.
 * VersionDelimiter and VersionEnd are marker strings derived from that version, for example major
 * 4 and minor 2 give "Version 4.2".
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers
{
	public class SchemaManager
	{
		private static SchemaManager _instance;

		public FileSchemaContentVersionInfoTypeFileSchemaContentVersion SchemaContentVersion { get; }

		public static SchemaManager Instance => _instance ?? (_instance = new SchemaManager());

	    private SchemaManager()
	    {
	        SchemaContentVersion = GetSchemaContentVersion();
	    }

		private FileSchemaContentVersionInfoTypeFileSchemaContentVersion GetSchemaContentVersion()
		{
			var schemaContentVersionInfo = ResourceUtility.GetResource("Gen4SetupModel");
			var xmlReader = new XmlDocument();
			// With no resolver, external DTDs or entities named in the resource are not fetched
			// while loading.
			xmlReader.XmlResolver = null;
			xmlReader.Load(new MemoryStream(Encoding.UTF8.GetBytes(schemaContentVersionInfo)));
			// If no such element exists the indexer yields null, so the attribute reads below
			// throw; non-numeric attribute values make int.Parse throw instead.
			var elements = xmlReader.GetElementsByTagName("CurrentFileSchemaVersion")[0];
			return new FileSchemaContentVersionInfoTypeFileSchemaContentVersion
			{
				major = int.Parse(elements.Attributes["major"].Value),
				minor = int.Parse(elements.Attributes["minor"].Value)
			};
		}

		public string VersionDelimiter => $"Version {SchemaContentVersion.major}.{SchemaContentVersion.minor}";

		public string VersionEnd => "End";
	}
}
