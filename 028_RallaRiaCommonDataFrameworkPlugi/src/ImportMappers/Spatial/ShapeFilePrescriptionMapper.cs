/*
 * Finds shapefile prescriptions in a directory named RX beside the card path, one level up from
 * it. Each .shp file there becomes a Prescription only if a matching .shx and .dbf also exist, and
 * names are compared without regard to case. File access goes through IFileSystem so it can be
 * replaced.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
    public class ShapeFilePrescriptionMapper : IShapeFilePrescriptionMapper
    {
        private readonly IFileSystem _fileSystem;

        public ShapeFilePrescriptionMapper() : this(new FileSystem())
        {
        }

        public ShapeFilePrescriptionMapper(IFileSystem fileSystem)
        {
            _fileSystem = fileSystem;
        }

        public IList<Prescription> Map(string cardPath)
        {
            // Searches the parent of cardPath for a directory named RX at the top level only, and
            // takes the first match.
            var shapeRxPath = _fileSystem.GetDirectories(Path.Combine(cardPath, ".."), "RX", SearchOption.TopDirectoryOnly).FirstOrDefault();
            if (string.IsNullOrEmpty(shapeRxPath))
            {
                // When no RX directory exists the result is null, not an empty list.
                return null;
            }

            //get all shapefile names 
            var shapefileNames = _fileSystem.GetFiles(shapeRxPath, "*.shp").Select(Path.GetFileNameWithoutExtension).ToList();
            // Keeps only the three shapefile component types, so the completeness check below
            // compares against .shp, .shx and .dbf names only.
            var allFiles = _fileSystem.GetFiles(shapeRxPath, "*.*").Where(f => f.ToLowerInvariant().EndsWith(".shp") || f.ToLowerInvariant().EndsWith(".shx") || f.ToLowerInvariant().EndsWith(".dbf")).Select(Path.GetFileName).ToList();

            // Example: field1.shp, field1.shx and field1.dbf give one prescription named field1; a
            // lone field2.shp is skipped.
            return shapefileNames.Where(s => IsShapeFileValid(s, allFiles)).Select(s => CreateShapeFilePrescription(s, shapeRxPath)).ToList();
        }

        /// <summary>
        /// The path stored is the RX directory, which is what Map passes in here.
        /// </summary>
        private Prescription CreateShapeFilePrescription(string shapefile, string cardPath)
        {
            return new Prescription
            {
                Name = shapefile,
                ShapeFilePrescriptionFile = new FileObject
                {
                    FilenameWithExtension = shapefile + ".shp",
                    Path = cardPath,
                }
            };
        }

        private bool IsShapeFileValid(string shapefile, List<string> allFiles)
        {
            var extensions = new List<string>
            {
                shapefile + ".shp",
                shapefile + ".shx",
                shapefile + ".dbf"
            };

            // Valid only when every one of the three required names matches a listed file
            // case-insensitively, so FIELD.SHX counts for field.shx.
            return extensions.All(f => allFiles.Any(fi => fi.ToLowerInvariant().StartsWith(f.ToLowerInvariant())));
        }
    }
}
