/*
 * Declares two import entry points that take the same card path and ImportSettings and each return
 * an IDataModel. ImportManualDoc is a separate path from Import.
 */
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import
{
	public interface IDataModelImporter
	{
		IDataModel Import(string cardPath, ImportSettings importSettings);
		IDataModel ImportManualDoc(string cardPath, ImportSettings importSettings);
	}
}
