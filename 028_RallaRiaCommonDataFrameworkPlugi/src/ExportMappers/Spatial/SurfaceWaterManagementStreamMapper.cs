/*
 * Creates a surface water management stream for a field through the factory, once the surface
 * water management license has been confirmed.
 */
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
  public class SurfaceWaterManagementStreamMapper : ISurfaceWaterManagementStreamMapper
  {
    private readonly IRcdModelFactory _factory;
    private readonly LicenseManager _licenseManager;

    public SurfaceWaterManagementStreamMapper( IRcdModelFactory factory )
    {
      _factory = factory;
      _licenseManager =LicenseManager.Instance;
    }

    public ISurfaceWaterManagementStream Map( IField field, ISetupModel setupModel )
    {
      // Null inputs return null before the license check, so a null field or model never throws,
      // even without a license.
      if ( field == null || setupModel == null )
        return null;

      if ( !_licenseManager.IsFeatureSupported( LicenseFeature.SurfaceWaterManagement ) )
        throw new LicenseRequiredException( LicenseFeature.SurfaceWaterManagement );

      // setupModel is used only in the null test above; only the field reaches the factory.
      return _factory.CreateSurfaceWaterManagementStream( field );
    }
  }
}
