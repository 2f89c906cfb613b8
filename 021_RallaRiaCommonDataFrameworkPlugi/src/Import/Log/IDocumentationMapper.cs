/*
 * Declares two documentation imports that take the same inputs: a sequence of log files, a setup
 * model and ImportSettings. Each returns a sequence of IDocumentation, and MapManualDoc is kept as
 * a separate path from Map.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IDocumentationMapper
	{
		IEnumerable<IDocumentation> Map(IEnumerable<ILogFile> logFiles, ISetupModel setupModel, ImportSettings importSettings);
		IEnumerable<IDocumentation> MapManualDoc(IEnumerable<ILogFile> logFiles, ISetupModel setupModel, ImportSettings importSettings);
	}
}
