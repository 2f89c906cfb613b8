/*
 * Copies the load of a log operation into a new Load object, returning null when the operation or
 * its load is absent. Load name and destination are nested user-defined values that the injected
 * mapper converts only when present, while their IDs are copied as they stand.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
  public class LoadMapper : ILoadMapper
  {
    private readonly IUserDefinedTypeInstanceMapper _userDefinedTypeInstanceMapper;

    public LoadMapper() : this(new UserDefinedTypeInstanceMapper())
    {}

    public LoadMapper(IUserDefinedTypeInstanceMapper userDefinedTypeInstanceMapper)
    {
      _userDefinedTypeInstanceMapper = userDefinedTypeInstanceMapper;
    }

    public Load Map(ILogOperation logOperation)
    {
      if (logOperation == null || logOperation.Load == null)
      {
        return null;
      }

      var load = logOperation.Load;

      // IDs are copied even when the matching nested value is null, so a Load can carry an ID with
      // no mapped value.
      return new Load
      {
        ID = load.ID,
        Name = load.Name,
        Number = load.Number,
        IsResolved = load.IsResolved,
        CropSeason = load.CropSeason,
        LoadName = load.LoadName != null ? _userDefinedTypeInstanceMapper.Map(load.LoadName) : null,
        LoadNameID = load.LoadNameID,
        LoadDestination = load.LoadDestination != null ? _userDefinedTypeInstanceMapper.Map(load.LoadDestination) : null,
        LoadDestinationID = load.LoadDestinationID,
      };
    }
  }
}
