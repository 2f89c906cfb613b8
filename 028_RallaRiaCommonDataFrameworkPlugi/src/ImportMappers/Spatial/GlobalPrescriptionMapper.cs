/*
 * Builds prescription entries from a folder layout on disk and turns raster prescription data into
 * grid cells. Map moves from the card path to its parent, takes the first "GRX" directory there,
 * and makes one Prescription for each subdirectory that holds a matching set of shape, data and
 * grx files. All file access goes through the injected IFileSystem.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.VarietyLocator;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
    public class GlobalPrescriptionMapper : IGlobalPrescriptionMapper
    {
        private readonly IFileSystem _fileSystem;
        private readonly IRasterGridMapper _rasterGridMapper;
        private readonly IMbrMapper _mbrMapper;

        public GlobalPrescriptionMapper()
            : this(new FileSystem(), new RasterGridMapper(), new MbrMapper())
        {
        }

        public GlobalPrescriptionMapper(IFileSystem fileSystem, IRasterGridMapper rasterGridMapper, IMbrMapper mbrMapper)
        {
            _fileSystem = fileSystem;
            _rasterGridMapper = rasterGridMapper;
            _mbrMapper = mbrMapper;
        }

        public IList<Prescription> Map(string cardPath)
        {
            // The ".." is not resolved here. For example, "X/Card" becomes "X/Card/..", which the
            // file system treats as "X".
            var fieldFilesPath = Path.Combine(cardPath, "..");
            var prescriptionFilePath = _fileSystem.GetDirectories(fieldFilesPath, "GRX", SearchOption.TopDirectoryOnly).FirstOrDefault();
            // When no GRX directory exists the result is null rather than an empty list. When one
            // exists but no subdirectory qualifies, the result is an empty list.
            return prescriptionFilePath == null ? null : 
                                 (from f in _fileSystem.GetDirectories(prescriptionFilePath).Select(CreatePrescriptionLayer)
                                  where f != null
                                  select f).ToList();
        }

        public RasterGridCell GetRasterCell(IPrescriptionData data)
        {
            // The cast throws InvalidCastException unless the spatial value is a
            // RasterSpatialValueInt32; its integer is used as an index into RxRates.
            var value = ((RasterSpatialValueInt32)data.SpatialValue).Value;

            var cell = new RasterGridCell { Values = new List<Representation.RepresentationSystem.VariableNumber>() };
            // A value of 255 gives a cell with an empty Values list. Any other value, for example
            // 2, adds one VariableNumber holding RxRates[2] in TargetUOM.
            if (value != 255)
            {
                cell.Values.Add(new Representation.RepresentationSystem.VariableNumber(data.VariableRepresentation, data.TargetUOM, data.RxRates[value]));
            }
            return cell;
        }

        private Product GetProduct(Guid productId, List<Products> products)
        {
            // Fertilizers are searched first, then chemicals, then crop varieties, and the first
            // Id match wins. Only CropVarieties is checked for null here.
            var fertilizer = products.SelectMany(x => x.Fertilizers).FirstOrDefault(x => x.Id == productId);
            if (fertilizer != null)
            {
                return fertilizer;
            }
            var chemical = products.SelectMany(x => x.Chemicals).FirstOrDefault(x => x.Id == productId);
            if (chemical != null)
            {
                return chemical;
            }
            var cropVariety = products.Where(x => x.CropVarieties != null).SelectMany(x => x.CropVarieties).FirstOrDefault(x => x.Id == productId);
            if (cropVariety != null)
            {
                return cropVariety;
            }
            return null;
        }

        private Prescription CreatePrescriptionLayer(string directoryPath)
        {
            // Each .fdShape base name qualifies only when a .fdData and a .grx file share that
            // name; for example, "rate.fdShape" needs "rate.fdData" and "rate.grx". The first
            // complete set returns, and the prescription takes the directory's name, not the shape
            // file's.
            foreach (var shapeFileName in _fileSystem.GetFiles(directoryPath, "*.fdShape").Select(Path.GetFileNameWithoutExtension))
            {
                var hasData = _fileSystem.GetFiles(directoryPath, shapeFileName + ".fdData").Any();
                var hasGrx = _fileSystem.GetFiles(directoryPath, shapeFileName + ".grx").Any();
                if (hasData && hasGrx)
                {
                    return new Prescription { Name = Path.GetFileName(directoryPath) };
                }
            }
            // A directory with no complete set yields null, and Map filters those out.
            return null;
        }
    }
}
