using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Class SurfaceWaterManagementMapper.
    /// </summary>
    public class SurfaceWaterManagementMapper : ISurfaceWaterManagementMapper
    {
        /// <summary>
        /// The _license manager
        /// </summary>
        private readonly LicenseManager _licenseManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceWaterManagementMapper" /> class.
        /// </summary>
        public SurfaceWaterManagementMapper()
        {
            _licenseManager = LicenseManager.Instance;
        }

        /// <summary>
        /// Maps the specified surface water management stream.
        /// </summary>
        /// <param name="surfaceWaterManagementStream">The surface water management stream.</param>
        /// <param name="setupModel">The setup model.</param>
        public void Map(ISurfaceWaterManagementStream surfaceWaterManagementStream, ISetupModel setupModel)
        {
            // The list is created even when the license check below fails, so callers always see a
            // non-null collection.
            if (setupModel.SurfaceWaterManagements == null)
            {
                setupModel.SurfaceWaterManagements = new System.Collections.Generic.List<SurfaceWaterManagement>();
            }

            // Without the licensed feature no entry is added, and the stream content is ignored.
            if (!_licenseManager.IsFeatureSupported(LicenseFeature.ANAA2010013))
                return;

            // An empty entry is added; none of the stream's data is copied into it.
            setupModel.SurfaceWaterManagements.Add(new SurfaceWaterManagement());
        }
    }
}
