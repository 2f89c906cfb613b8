/*
 * Converts boundary features into export boundary attributes. Only non-null features whose type is
 * driving boundary are kept. Each kept feature gets a new attribute from the factory, which
 * receives its id, its cleaned name and its passability, and is always marked as not a driven
 * headland.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Boundary
{
    public class BoundaryAttributeMapper : IBoundaryAttributeMapper
    {
        private readonly IRcdModelFactory _factory;

        public BoundaryAttributeMapper(IRcdModelFactory factory)
        {
            _factory = factory;
        }

        public IList<IBoundaryAttribute> Map(IList<BoundaryFeature> boundaryFeatures)
        {
            // A null list gives back null rather than an empty list, unlike the guidance mappers
            // below.
            if (boundaryFeatures == null)
            {
                return null;
            }

            // A list holding no driving boundaries gives an empty list, and the output keeps the
            // order of the input.
            return boundaryFeatures.Where(x => x != null && x.BoundaryType == BoundaryType.DrivingBoundary).Select(MapToEic).ToList();
        }

        private IBoundaryAttribute MapToEic(BoundaryFeature boundaryFeature)
        {
            var boundaryAttribute = _factory.CreateBoundaryAttribute(false);

            boundaryAttribute.ID = (int)boundaryFeature.Id;
            boundaryAttribute.Name = NameSanitizer.Clean(boundaryFeature.Name);
            boundaryAttribute.IsDrivenHeadland = false;
            boundaryAttribute.IsPassable = boundaryFeature.IsPassable;
            return boundaryAttribute;
        }
    }
}
