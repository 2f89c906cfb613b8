/*
 * Declares a check over XML content given as a string; it returns nothing.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ISetupFileValidator
	{
		void Validate(string xmlContent);
	}
}
