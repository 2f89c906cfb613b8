using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    /// <summary>
    /// Class to map a the COM flag to Gen4 Flag Instance
    /// </summary>
    public class FlagInstanceMapper : IFlagInstanceMapper
    {
        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly IGeometryMapper _geometryMapper;
        private readonly IFileObjectMapper _fileObjectMapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="FlagInstanceMapper" /> class.
        /// </summary>
        public FlagInstanceMapper()
            : this(new SpatialItemMapper(), new GeometryMapper(), new FileObjectMapper())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlagInstanceMapper" /> class.
        /// </summary>
        /// <param name="spatialItemMapper">The spatial item mapper.</param>
        /// <param name="geometryMapper">The geometry mapper.</param>
        /// <param name="fileObjectMapper">The file object mapper.</param>
        public FlagInstanceMapper(ISpatialItemMapper spatialItemMapper, IGeometryMapper geometryMapper,IFileObjectMapper fileObjectMapper)
        {
            _spatialItemMapper = spatialItemMapper;
            _geometryMapper = geometryMapper;
            _fileObjectMapper = fileObjectMapper;
        }

        /// <summary>
        /// Method to replace List COM flag with list Gen4 flag Instance.
        /// </summary>
        /// <param name="comFlags">The COM flags.</param>
        /// <param name="cardPath">The card path.</param>
        /// <param name="gen4SetupModel">The gen4 setup model.</param>
        /// <returns>List of Gen4 flag instances.</returns>
        public List<FlagInstance> Map(List<ObjectModel.Setup.FlagInstance> comFlags, string cardPath, ISetupModel gen4SetupModel)
        {
            // Null source flags are skipped, but a null from the inner Map stays in the result, so
            // callers may see null entries. A null list gives an empty list.
            return comFlags?.Where(x => x != null).Select(comFlag => Map(comFlag, cardPath, gen4SetupModel)).ToList() ?? new List<FlagInstance>();
        }

        /// <summary>
        /// Method to replace COM flag with Gen4 flag Instance.
        /// </summary>
        /// <param name="comFlag">The COM flag.</param>
        /// <param name="cardPath">The card path.</param>
        /// <param name="gen4SetupModel">The gen4 setup model.</param>
        /// <returns>Gen4 flag Instance</returns>
        private FlagInstance Map(ObjectModel.Setup.FlagInstance comFlag, string cardPath, ISetupModel gen4SetupModel)
        {
            // An existing flag with the same Id is reused and no GeoJSON file is written for it;
            // only new flags produce a file.
            return gen4SetupModel.FindFlag(comFlag.Id) ?? GetGen4FlagInstance(comFlag, cardPath);
        }

        /// <summary>
        /// Method to create Gen4 flag Instance.
        /// </summary>
        /// <param name="comFlag">The COM flag.</param>
        /// <param name="cardPath">The card path.</param>
        /// <returns>New Gen4 Flag Instance</returns>
        private FlagInstance GetGen4FlagInstance(ObjectModel.Setup.FlagInstance comFlag, string cardPath)
        {
            FlagInstance gen4FlagInstance = _spatialItemMapper.Map<FlagInstance>(comFlag);
            // When the spatial mapper gives nothing, no file is written and null is returned.
            if (gen4FlagInstance == null)
            {
                return null;
            }
            gen4FlagInstance.FlagCategory = comFlag.FlagCategory?.StringGuid;
            gen4FlagInstance.TaggedEntity = comFlag.TaggedEntity?.StringGuid;

            // The file name depends only on the flag Id, so two flags with the same Id in one card
            // path map to the same file name, for example Id 7 gives "Flag7.gjson".
            string fileName = "Flag" + comFlag.Id + ".gjson";

            // More than one geometry is written as a list of shapes; one, none or a null
            // collection is written as a single shape built from the first geometry or from null.
            if (comFlag.GeometryCollection != null && comFlag.GeometryCollection.Count() > 1)
            {
                GeoJsonFlag<List<FlagShape>> flag = _geometryMapper.MapGeoJsonFlag(comFlag.GeometryCollection);
                gen4FlagInstance.Geometry = _fileObjectMapper.Map(flag, cardPath, fileName);
            }
            else
            {
                GeoJsonFlag<FlagShape> flag = _geometryMapper.MapGeoJsonFlag(comFlag.GeometryCollection?.FirstOrDefault());
                gen4FlagInstance.Geometry = _fileObjectMapper.Map(flag, cardPath, fileName);
            }
            return gen4FlagInstance;
        }
    }
}
