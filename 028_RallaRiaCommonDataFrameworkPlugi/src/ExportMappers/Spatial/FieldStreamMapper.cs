/*
 * Exports every field of a setup as up to four streams: AB curves, import/export, export and
 * surface water management. Fields are processed in parallel. Each field must exist in the setup
 * model; then each stream mapper builds its stream, and any stream returned is exported with the
 * display info. The injected mappers, setup model and display info are shared by all parallel
 * iterations, so they are used concurrently.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
  public class FieldStreamMapper : IFieldStreamMapper
  {
    private readonly IFieldABCurveMapper _fieldABCurveMapper;

    private readonly IFieldImportExportStreamMapper _fieldImportExportStreamMapper;

    private readonly ISurfaceWaterManagementStreamMapper _surfaceWaterManagementStreamMapper;

    private readonly IFieldExportStreamMapper _fieldExportStreamMapper;

    /// <summary>
    /// The AB-curve, import/export and surface-water mappers are built directly from the factory,
    /// while the export-stream mapper comes from the mapper factory.
    /// </summary>
    public FieldStreamMapper(IRcdModelFactory factory, IMapperFactory mapperFactory) : this((IFieldABCurveMapper) new FieldABCurveStreamMapper(factory), (IFieldImportExportStreamMapper)new FieldImportExportStreamMapper(factory, mapperFactory), (ISurfaceWaterManagementStreamMapper)new SurfaceWaterManagementStreamMapper(factory), mapperFactory.CreateFieldExportStreamMapper(factory))
    {
    }

    public FieldStreamMapper(IFieldABCurveMapper fieldABCurveMapper, IFieldImportExportStreamMapper fieldImportExportStreamMapper, ISurfaceWaterManagementStreamMapper surfaceWaterManagementStreamMapper, IFieldExportStreamMapper fieldExportStreamMapper)
    {
      _fieldABCurveMapper = fieldABCurveMapper;
      _fieldImportExportStreamMapper = fieldImportExportStreamMapper;
      _surfaceWaterManagementStreamMapper = surfaceWaterManagementStreamMapper;
      _fieldExportStreamMapper = fieldExportStreamMapper;
    }

    public void Map(ISetup eicSetup, ISetupModel setupModel, DisplayInfo displayInfo)
    {
      // A setup without a field list exports nothing.
      if (eicSetup.Fields == null)
      {
        return;
      }
      try
      {
        Parallel.ForEach(eicSetup.Fields, delegate (IField field)
        {
          try
          {
            Map(field, setupModel, displayInfo);
          }
          catch (IOException)
          {
            // An IOException gets one retry after a 10 ms pause. A second failure escapes the
            // iteration and stops the parallel loop.
            Thread.Sleep(10);
            Map(field, setupModel, displayInfo);
          }
        });
      }
      catch (AggregateException ex)
      {
        // Parallel.ForEach wraps failures in AggregateException. Rethrowing InnerException gives
        // callers the first original exception type, and any other inner exceptions are dropped.
        throw ex.InnerException;
      }
    }

    private void Map(IField eicField, ISetupModel setupModel, DisplayInfo displayInfo)
    {
      // Fields unknown to the setup model are skipped entirely.
      if (setupModel.FindField(eicField.ID) == null)
      {
        return;
      }
      if (setupModel.Guidance != null)
      {
        // AB curves are mapped only when the model has guidance. The other three streams always
        // run, and each mapper returns null when it has nothing to export.
        MapFieldABCurves(eicField, setupModel, displayInfo);
      }
      MapFieldImportExportStream(eicField, setupModel, displayInfo);
      MapFieldExportStream(eicField, setupModel, displayInfo);
      MapSurfaceWaterManagementStream(eicField, setupModel, displayInfo);
    }

    private void MapFieldABCurves(IField eicField, ISetupModel setupModel, DisplayInfo displayInfo)
    {
      _fieldABCurveMapper.Map(eicField, setupModel)?.Export(displayInfo, true);
    }

    private void MapFieldImportExportStream(IField eicField, ISetupModel setupModel, DisplayInfo displayInfo)
    {
      _fieldImportExportStreamMapper.Map(eicField, setupModel)?.Export(displayInfo, true);
    }

    private void MapFieldExportStream(IField eicField, ISetupModel setupModel, DisplayInfo displayInfo)
    {
      _fieldExportStreamMapper.Map(eicField, setupModel)?.Export(displayInfo, true);
    }

    private void MapSurfaceWaterManagementStream(IField field, ISetupModel setupModel, DisplayInfo displayInfo)
    {
      _surfaceWaterManagementStreamMapper.Map(field, setupModel)?.Export(displayInfo, true);
    }
  }
}
