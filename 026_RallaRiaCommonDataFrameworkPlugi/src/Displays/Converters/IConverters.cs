// Written for 026 (defined nowhere in the source): what the per-display converters do to a stream's model
// lists before it is written, as their current and previous implementations have it.
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Converters
{
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
    using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;

    public interface ISetupConverter
    {
        void Set(IList<IField> fields);
        void Set(IList<IImplement> implements);
    }

    public interface ISpatialCatalogConverter
    {
        void Set(IList<IABCurve> abCurves);
    }

    public interface ISpatialCatalog6Converter
    {
        void CopyToArray(SpatialCatalogSpatialItems4 spatialCatalogSpatialItems4, IList<ICurvedTrackLine> list);
        void Set(IList<IABLine> abLineTypes);
        void Set(IList<ICircleTrack> circleTypes);
        void Set(IList<ICurvedTrackLine> curvedTrackLines);
    }

    public interface ISpatialCatalog7Converter
    {
        void CopyToArray(SpatialCatalogSpatialItems5 spatialCatalogSpatialItems5, IList<ICurvedTrackLine> list);
        void Set(IList<IABLine> abLineTypes);
        void Set(IList<ICircleTrack> circleTypes);
        void Set(IList<ICurvedTrackLine> curvedTrackLines);
    }
}
