using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    /// <summary>
    /// Class SurfaceWaterManagementStreamMapper.
    /// </summary>
    public class SurfaceWaterManagementStreamMapper : ISurfaceWaterManagementStreamMapper
    {
        /// <summary>
        /// The _surface water management mapper
        /// </summary>
        private readonly ISurfaceWaterManagementMapper _surfaceWaterManagementMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceWaterManagementStreamMapper"/> class.
        /// </summary>
        public SurfaceWaterManagementStreamMapper()
            : this(new SurfaceWaterManagementMapper())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SurfaceWaterManagementStreamMapper" /> class.
        /// </summary>
        /// <param name="surfaceWaterManagementMapper">The surface water management mapper.</param>
        public SurfaceWaterManagementStreamMapper(ISurfaceWaterManagementMapper surfaceWaterManagementMapper)
        {
            _surfaceWaterManagementMapper = surfaceWaterManagementMapper;
        }

        /// <summary>
        /// Maps the specified RCD card model.
        /// </summary>
        /// <param name="rcdCardModel">The RCD card model.</param>
        /// <param name="setupModel">The setup model.</param>
        public void Map(IRcdCardModel rcdCardModel, ISetupModel setupModel)
        {
            // A card with no water-management streams leaves the setup model unchanged; it does
            // not even create an empty list.
            if (rcdCardModel.SurfaceWaterManagementStreams == null)
            {
                return;
            }

            foreach (var eicSurfaceWaterManagementStream in rcdCardModel.SurfaceWaterManagementStreams)
            {
                // Each stream is disposed after its turn, including when continue skips a stream
                // with no field.
                using (eicSurfaceWaterManagementStream)
                {
                    // Import must run before Field is read, because the field is only checked
                    // after the stream is loaded.
                    eicSurfaceWaterManagementStream.Import();
                    if (eicSurfaceWaterManagementStream.Field == null)
                    {
                        continue;
                    }

                    _surfaceWaterManagementMapper.Map(eicSurfaceWaterManagementStream, setupModel);
                }
            }
        }
    }
}
