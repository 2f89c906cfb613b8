/*
 * Exports the guidance lines and curves of a setup model that have no tagged entity, once the
 * guidance license has been confirmed. Map first checks the license, then returns if the model has
 * no guidance. AB curves go to the AB curve stream mapper. AB lines, circle tracks and curved
 * tracked lines go together to the global stream mapper. Each resulting stream, if one is
 * produced, is exported with displayInfo and a true flag.
 */
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
  public class GlobalGuidanceStreamMapper : IGlobalGuidanceStreamMapper
  {
    private readonly IGlobalABCurveStreamMapper _globalABCurveStreamMapper;
    private readonly IGlobalStreamMapper _globalStreamMapper;
    private readonly LicenseManager      _licenseManager;

    /// <summary>
    /// Convenience constructor that builds both default stream mappers from the model factory and
    /// the mapper factory.
    /// </summary>
    public GlobalGuidanceStreamMapper(
      IRcdModelFactory  factory,
      IMapperFactory mapperFactory )
      : this(
        new GlobalABCurveStreamMapper( factory ),
        new GlobalStreamMapper( factory, mapperFactory ) )
    {
    }

    /// <summary>
    /// The license manager is not injectable; it always comes from the LicenseManager.Instance
    /// singleton.
    /// </summary>
    public GlobalGuidanceStreamMapper(
      IGlobalABCurveStreamMapper globalABCurveStreamMapper,
      IGlobalStreamMapper        globalStreamMapper )
    {
      _globalABCurveStreamMapper = globalABCurveStreamMapper;
      _globalStreamMapper        = globalStreamMapper;
      _licenseManager            = LicenseManager.Instance;
    }

    public void Map( ISetupModel setupModel, DisplayInfo displayInfo )
    {
      // The license is checked before the guidance null test, so an unlicensed call throws even
      // when the model holds no guidance.
      if ( !_licenseManager.IsFeatureSupported( LicenseFeature.Guidance ) )
        throw new LicenseRequiredException( LicenseFeature.Guidance );
      if ( setupModel.Guidance == null )
        return;
      MapGlobalABCurves( setupModel, displayInfo );
      MapGlobalStream( setupModel, displayInfo );
    }

    private void MapGlobalABCurves( ISetupModel setupModel, DisplayInfo displayInfo )
    {
      if ( setupModel.Guidance.AbCurves == null )
        return;
      // Only curves whose TaggedEntity is null are exported here; tagged curves are left out of
      // the global stream.
      var regularCurves =
        setupModel.Guidance.AbCurves.Where( x => x.TaggedEntity == null ).ToList();
      // An empty filtered list skips the mapper entirely, and a null result from the mapper skips
      // the export through the null-conditional call.
      if ( regularCurves.Any() )
        _globalABCurveStreamMapper.Map( regularCurves.ToList() )?.Export( displayInfo, true );
    }

    private void MapGlobalStream( ISetupModel setupModel, DisplayInfo displayInfo )
    {
      // A null source collection stays null through the null-conditional operators.
      // GlobalStreamMapper returns null when all three lists are null or empty, and in that case
      // nothing is exported.
      var aBLines      = setupModel.Guidance.ABLines?.Where( x => x.TaggedEntity == null ).ToList();
      var circleTracks = setupModel.Guidance.CircleTracks?.Where( x => x.TaggedEntity == null ).ToList();
      var curvedTrackedLines =
        setupModel.Guidance.CurvedTrackedLines?.Where( x => x.TaggedEntity == null ).ToList();
      _globalStreamMapper.Map( aBLines, circleTracks, curvedTrackedLines )?.Export( displayInfo, true );
    }
  }
}
