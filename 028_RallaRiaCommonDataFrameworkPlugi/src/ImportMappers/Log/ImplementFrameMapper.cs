/*
 * Builds the single implement frame for a log configuration block from the first implement in its
 * setup. Lengths, widths and turn radius are converted to the setup model's unit system. Offset,
 * GPS and working-function mapping are handed to injected mappers, and a generated equipment ID is
 * used when the implement has none. Widths come from a distance choice that is either row-based or
 * a plain distance: row count and row width are filled only in row mode, and implement width only
 * otherwise. Working functions are mapped last because their mapper receives the finished frame.
 */
using System.Linq;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using ISetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
  public class ImplementFrameMapper : IImplementFrameMapper
  {
    private readonly IOffsetMapper _offsetMapper;
    private readonly IWorkingFunctionMapper _workingFunctionMapper;
    private readonly IGpsMapper _gpsMapper;
    private readonly IIdGenerator _idGenerator;

    /// <summary>
    /// The working-function and GPS mappers share the given spatial processor, while the offset
    /// mapper and ID generator are created without dependencies.
    /// </summary>
    public ImplementFrameMapper(ILogStreamSpatialProcessor spatialProcessor)
      : this(new OffsetMapper(), new WorkingFunctionMapper(spatialProcessor), new GpsMapper(spatialProcessor), new IdGenerator())
    {
    }

    public ImplementFrameMapper(IOffsetMapper offsetMapper, IWorkingFunctionMapper workingFunctionMapper, IGpsMapper gpsMapper, IIdGenerator idGenerator)
    {
      _offsetMapper = offsetMapper;
      _workingFunctionMapper = workingFunctionMapper;
      _gpsMapper = gpsMapper;
      _idGenerator = idGenerator;
    }

    /// <summary>
    /// Iterator method, so nothing is read until the result is enumerated, and it yields exactly
    /// one frame. When the setup lists no implements, the implement is null and the frame is still
    /// built, with null serial number, model and settings-derived values and an ID taken from the
    /// generator.
    /// </summary>
    public IEnumerable<Frame> Map(ILogConfigurationBlock configurationBlock, INavigationReference navigationReference, ISetupModel setupModel)
    {
      var implement = configurationBlock.Setup.Implements.FirstOrDefault();
      yield return MapImplement(implement, configurationBlock, navigationReference, setupModel);
    }

    private Frame MapImplement(IImplement implement, ILogConfigurationBlock logConfigurationBlock, INavigationReference navigationReference, ISetupModel setupModel)
    {
      // Each lookup below tolerates a null implement or a missing definition and returns null,
      // which the initializer turns into null converted values.
      var implementSettings = GetImplementSettings(implement);
      var automationSettings = GetAutomationSettings(implement);
      var offsets = GetOffsets(implement);
      var width = GetWidth(implement);

      // RowCount, RowWidth and ImplementWidth read the same distance choice, so at most one mode
      // is populated: UseRowDistance true with 12 rows gives RowCount 12, a converted RowWidth and
      // a null ImplementWidth, while UseRowDistance false gives RowCount 0, a null RowWidth and a
      // converted ImplementWidth.
      var frame = new Frame
      {
        FrameType = FrameType.Implement,
        SerialNumber = implement?.SerialNumber,
        GPS = _gpsMapper.Map(navigationReference, setupModel),
        Comments = logConfigurationBlock.TaskRegion.Comment,
        FrontOffset = offsets != null ? NumberConverter.Convert(offsets.FrontOffset, setupModel.UnitOfMeasureSystem) : null,
        PhysicalLength = offsets != null ? NumberConverter.Convert(offsets.Length, setupModel.UnitOfMeasureSystem) : null,
        ImplementLength = offsets != null ? NumberConverter.Convert(offsets.Length, setupModel.UnitOfMeasureSystem) : null,
        Model = implement?.EquipmentModel?.Name,
        PhysicalWidth = implementSettings != null ? NumberConverter.Convert(implementSettings.PhysicalWidth, setupModel.UnitOfMeasureSystem) : null,
        TurnRadius = automationSettings != null ? NumberConverter.Convert(automationSettings.TurnRadius, setupModel.UnitOfMeasureSystem) : null,
        ReceiverOffset = offsets != null ? _offsetMapper.Map(offsets.ReceiverPoint, setupModel) : null,
        IsInRowConfiguration = width != null && width.UseRowDistance,
        EquipmentId = implement?.ID ?? _idGenerator.Generate(navigationReference),
        TrackSpacing = GetTrackSpacing(implementSettings, setupModel),
        RowCount = GetRowCount(width),
        RowWidth = GetRowWidth(width, setupModel),
        ImplementWidth = GetWidth(width, setupModel)
      };

      // Runs after the initializer because the working-function mapper is given the frame itself;
      // it reads the block's active navigation reference rather than the reference passed to Map.
      frame.WorkingFunctions = _workingFunctionMapper.Map(logConfigurationBlock.TaskRegion, logConfigurationBlock.ActiveNavigationReference, setupModel, frame);
      return frame;
    }

    /// <summary>
    /// Returns 0, not null, when there is no distance choice, it is not in row mode, or the row
    /// count is missing; otherwise the raw source value is returned without unit conversion.
    /// </summary>
    private double GetRowCount(IDistanceChoice distanceChoice)
    {
      if (distanceChoice == null || !distanceChoice.UseRowDistance || distanceChoice.RowDistance?.NumberOfRows == null)
      {
        return 0;
      }
      return distanceChoice.RowDistance.NumberOfRows.SourceValue;
    }

    private Representation.RepresentationSystem.VariableNumber GetRowWidth(IDistanceChoice distanceChoice, ISetupModel setupModel)
    {
      if  (distanceChoice == null  || !distanceChoice.UseRowDistance || distanceChoice.RowDistance == null)
      {
        return null;
      }

      return NumberConverter.Convert(distanceChoice.RowDistance.RowWidth, setupModel.UnitOfMeasureSystem);
    }

    /// <summary>
    /// Overload of the implement-level GetWidth: returns the converted plain distance only when the
    /// choice is not in row mode, the opposite condition to GetRowWidth.
    /// </summary>
    private Representation.RepresentationSystem.VariableNumber GetWidth(IDistanceChoice distanceChoice, ISetupModel setupModel)
    {
      if (distanceChoice == null || distanceChoice.UseRowDistance || distanceChoice.Distance == null)
      {
        return null;
      }

      return NumberConverter.Convert(distanceChoice.Distance, setupModel.UnitOfMeasureSystem);
    }
    
    /// <summary>
    /// Null when there is no track spacing or it has neither kind of distance. Row mode with a row
    /// distance uses that row width; in the other cases the plain Distance is converted, including
    /// row mode with a missing RowDistance.
    /// </summary>
    private Representation.RepresentationSystem.VariableNumber GetTrackSpacing(IImplementSettings settings, ISetupModel setupModel)
    {
      if (settings?.TrackSpacing == null || (settings.TrackSpacing.Distance == null && settings.TrackSpacing.RowDistance == null))
      {
        return null;
      }

      if (settings.TrackSpacing.UseRowDistance && settings.TrackSpacing.RowDistance != null)
      {
        return NumberConverter.Convert(settings.TrackSpacing.RowDistance.RowWidth, setupModel.UnitOfMeasureSystem);
      }

      return NumberConverter.Convert(settings.TrackSpacing.Distance, setupModel.UnitOfMeasureSystem);
    }

    private IImplementSettings GetImplementSettings(IImplement implement)
    {
      return implement?.EquipmentDefinition?.ImplementSettings;
    }

    private IImplementAutomationSettings GetAutomationSettings(IImplement implement)
    {
      return implement?.EquipmentDefinition?.AutomationSettings;
    }

    /// <summary>
    /// Goes through GetImplementSettings so the null checks on implement and definition are shared;
    /// once that is non-null, the direct chain below cannot meet a null.
    /// </summary>
    private IImplementOffsets GetOffsets(IImplement implement)
    {
      if (GetImplementSettings(implement) == null)
      {
        return null;
      }

      return implement.EquipmentDefinition.ImplementSettings.Offsets;
    }
    
    private IDistanceChoice GetWidth(IImplement implement)
    {
      return GetImplementSettings(implement)?.Width;
    }
  }
}
