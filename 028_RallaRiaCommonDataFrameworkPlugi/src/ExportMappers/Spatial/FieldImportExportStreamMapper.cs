/*
 * Builds the import/export stream for one field. It pulls the AB lines, circle tracks, curved
 * tracked lines and operational boundary tagged with the field's ID out of a setup model, then
 * hands each collection to its own injected mapper. Map gathers all inputs through the Get helpers
 * first. It returns null when nothing relates to the field, and only then asks the factory for a
 * stream to fill. The boundary step runs last because the headland groups are read off the mapped
 * boundary.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using SetupBoundary = RallaRia.CommonDataFramework.ObjectModel.Setup.Boundary;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
  public class FieldImportExportStreamMapper : IFieldImportExportStreamMapper
  {
    private readonly IRcdModelFactory _factory;

    private readonly IABLineMapper _abLineMapper;

    private readonly ICircleTrackMapper _circleTrackMapper;

    private readonly ICurvedTrackedLineMapper _curvedTrackedLineMapper;

    private readonly IBoundaryMapper _boundaryMapper;

    /// <summary>
    /// The AB-line and circle-track mappers come from the mapper factory, while the curved-line and
    /// boundary mappers are built directly. The curved-line mapper also receives the mapper
    /// factory.
    /// </summary>
    public FieldImportExportStreamMapper(IRcdModelFactory factory, IMapperFactory mapperFactory) : this(factory, mapperFactory.CreateABLineMapper(factory), mapperFactory.CreateCircleTrackMapper(factory), (ICurvedTrackedLineMapper) new CurvedTrackedLineMapper(factory, mapperFactory), (IBoundaryMapper) new BoundaryMapper(factory))
    {
    }

    public FieldImportExportStreamMapper(IRcdModelFactory factory, IABLineMapper abLineMapper, ICircleTrackMapper circleTrackMapper, ICurvedTrackedLineMapper curvedTrackedLineMapper, IBoundaryMapper boundaryMapper)
    {
      _factory = factory;
      _abLineMapper = abLineMapper;
      _circleTrackMapper = circleTrackMapper;
      _curvedTrackedLineMapper = curvedTrackedLineMapper;
      _boundaryMapper = boundaryMapper;
    }

    public IFieldImportExportStream Map(IField eicField, ISetupModel cdfSetupModel)
    {
      // Either input missing yields no stream rather than an exception; FieldStreamMapper then
      // skips the export through its null-conditional call.
      if (eicField == null || cdfSetupModel == null)
      {
        return null;
      }
      // The three guidance getters never return null, because an absent collection becomes an
      // empty list, so the mappers below always get a list. Only the boundary may come back null.
      IList<ABLine> abLines = GetAbLines(cdfSetupModel, eicField.ID);
      IList<CircleTrack> circleTracks = GetCircleTracks(cdfSetupModel, eicField.ID);
      IList<CurvedTrackedLine> curvedTrackLines = GetCurvedTrackLines(cdfSetupModel, eicField.ID);
      SetupBoundary cdfBoundary = GetBoundries(cdfSetupModel, eicField.ID);
      Field field = cdfSetupModel?.FindField(eicField.ID);
      // One match is enough for a stream. For example, a field with no guidance and no boundary
      // that FindField still returns gets a stream with empty line lists.
      if (abLines.IsNullOrEmpty() && circleTracks.IsNullOrEmpty() && curvedTrackLines.IsNullOrEmpty() && cdfBoundary == null && field == null)
      {
        return null;
      }
      IFieldImportExportStream fieldImportExportStream = _factory.CreateFieldImportExportStream(eicField);
      fieldImportExportStream.ABLines = _abLineMapper.Map(abLines);
      fieldImportExportStream.CircleTracks = _circleTrackMapper.Map(circleTracks);
      fieldImportExportStream.CurvedTrackLines = _curvedTrackedLineMapper.Map(curvedTrackLines);
      MapBoundary(eicField, fieldImportExportStream, cdfBoundary);
      return fieldImportExportStream;
    }

    /// <summary>
    /// Returns null when the list is missing or nothing matches. SingleOrDefault throws
    /// InvalidOperationException if two boundaries are tagged with the same field.
    /// </summary>
    private SetupBoundary GetBoundries(ISetupModel cdfSetupModel, Guid fieldId)
    {
      List<SetupBoundary> operationalBoundaries = cdfSetupModel.OperationalBoundaries;
      if (operationalBoundaries == null)
      {
        return null;
      }
      return operationalBoundaries.SingleOrDefault((SetupBoundary x) => x.TaggedEntity != null && x.TaggedEntity.Id == fieldId);
    }

    private IList<CurvedTrackedLine> GetCurvedTrackLines(ISetupModel cdfSetupModel, Guid fieldId)
    {
      // Entries without a TaggedEntity are skipped by the filter rather than dereferenced; the
      // same holds for circle tracks and AB lines below.
      if (cdfSetupModel.Guidance?.CurvedTrackedLines == null)
      {
        return new List<CurvedTrackedLine>();
      }
      return (from x in cdfSetupModel.Guidance.CurvedTrackedLines
              where x.TaggedEntity != null && x.TaggedEntity.Id == fieldId
              select x).ToList();
    }

    private IList<CircleTrack> GetCircleTracks(ISetupModel cdfSetupModel, Guid fieldId)
    {
      if (cdfSetupModel.Guidance?.CircleTracks == null)
      {
        return new List<CircleTrack>();
      }
      return (from x in cdfSetupModel.Guidance.CircleTracks
              where x.TaggedEntity != null && x.TaggedEntity.Id == fieldId
              select x).ToList();
    }

    private IList<ABLine> GetAbLines(ISetupModel cdfSetupModel, Guid fieldId)
    {
      if (cdfSetupModel.Guidance?.ABLines == null)
      {
        return new List<ABLine>();
      }
      return (from x in cdfSetupModel.Guidance.ABLines
              where x.TaggedEntity != null && x.TaggedEntity.Id == fieldId
              select x).ToList();
    }

    private void MapBoundary(IField eicField, IFieldImportExportStream importExportStream, SetupBoundary cdfBoundary)
    {
      // The boundary mapper is called even when cdfBoundary is null, so its result alone decides
      // whether the stream gets a boundary.
      importExportStream.Boundary = _boundaryMapper.Map(cdfBoundary, eicField.ID);
      if (importExportStream.Boundary != null)
      {
        // HeadlandGroups is set only when a boundary came back, taking the Value of each entry in
        // DrivenHeadlandGroupLookups. Otherwise HeadlandGroups keeps whatever the factory gave it.
        importExportStream.HeadlandGroups = (from p in importExportStream.Boundary.DrivenHeadlandGroupLookups
                                             select p.Value).ToList();
      }
    }
  }
}
