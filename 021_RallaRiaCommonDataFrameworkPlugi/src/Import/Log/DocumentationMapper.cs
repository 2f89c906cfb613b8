/*
 * Turns protobuf log files into documentation objects for import. Each public entry point picks a
 * display name per file and hands the file to the private Map, which builds a
 * LogFileDocumentation: its field comes from the session context and its display information from
 * the display-information mapper. Null files yield null and are filtered out, and a null sequence
 * gives an empty list. The results are lazy LINQ queries, so mapping runs when the caller
 * enumerates and again on every further enumeration.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.EI.Setup;
using RallaRia.CommonDataFramework.Plugins.Shapefile.Shapefile.Log;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.JDI.hierarchy;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.JDI.log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.JDI.setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
  public class DocumentationMapper : IDocumentationMapper
  {
    private const string Gen4DisplayName = "GS4_4600";
    private const string ManualDocDisplayName = "ManualDoc";
    private const string MTG2DocDisplayName = "MTG2Doc";
    private readonly IFieldMapper _fieldMapper;
    private readonly IDisplayInformationMapper _displayInformationMapper;

    /// <summary>
    /// The parameterless constructor wires in the default field and display-information mappers,
    /// while the other constructor lets callers supply their own.
    /// </summary>
    public DocumentationMapper()
      :this(new FieldMapper(), new DisplayInformationMapper())
    {
    }

    public DocumentationMapper(IFieldMapper fieldMapper, IDisplayInformationMapper displayInformationMapper)
    {
      _fieldMapper = fieldMapper;
      _displayInformationMapper = displayInformationMapper;
    }

    public System.Collections.Generic.IEnumerable<RallaRia.CommonDataFramework.ObjectModel.Log.IDocumentation> Map(System.Collections.Generic.IEnumerable<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.ILogFile> logFiles, RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel setupModel, RallaRia.CommonDataFramework.ObjectModel.ImportSettings importSettings)
    {
      if (logFiles != null)
      {
        // Every file on this path gets the Gen4 display name, whatever its session source type.
        return logFiles.Select(x => Map(x, setupModel, importSettings, Gen4DisplayName)).Where(d => d != null);
      }
      return new List<IDocumentation>();
    }

    public System.Collections.Generic.IEnumerable<RallaRia.CommonDataFramework.ObjectModel.Log.IDocumentation> MapManualDoc(System.Collections.Generic.IEnumerable<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.ILogFile> logFiles, RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel setupModel, RallaRia.CommonDataFramework.ObjectModel.ImportSettings importSettings)
    {
      if (logFiles != null)
      {
        // The null check must come before reading SessionContext, or a null entry would throw.
        // Null entries still reach Map, which returns null so that Where drops them. Files whose
        // source type is ST_MTG2Doc get the MTG2 name, and all others get the manual name.
        return logFiles.Select(logFile => Map(logFile, setupModel, importSettings, logFile != null && logFile.SessionContext.source_type == ESourceType.ST_MTG2Doc ? MTG2DocDisplayName : ManualDocDisplayName)).Where(d => d != null);
      }
      return new List<IDocumentation>();
    }

    private IDocumentation Map(ILogFile logFile, ISetupModel setupModel, ImportSettings importSettings, string displayName)
    {
      if (logFile == null)
      {
        return null;
      }
      ProtoSessionContext context = logFile.SessionContext;
      // The field is resolved from the context's field, farm and client together, and the display
      // information uses the name chosen by the calling method.
      return new LogFileDocumentation(logFile, setupModel, importSettings)
      {
        Field = _fieldMapper.Map(context.field, context.farm, context.client),
        DisplayInformation = _displayInformationMapper.Map(logFile, displayName)
      };
    }
  }
}
