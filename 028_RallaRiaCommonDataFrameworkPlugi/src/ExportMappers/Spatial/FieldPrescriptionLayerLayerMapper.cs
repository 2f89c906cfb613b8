/*
 * Turns the prescription layers attached to a field into exportable layers. Map selects
 * prescriptions tagged with the field's ID text, flattens their layers, and drops layers missing
 * required data. It then converts each remaining layer through the data, MBR and raster mappers,
 * and leaves out layers whose raster cannot be built. The data object is built first because the
 * raster mapper takes it as input, and the raster's first spatial value is then attached back to
 * that data.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
  public class FieldPrescriptionLayerLayerMapper : IFieldPrescriptionLayerMapper
  {
    private readonly IRcdModelFactory _factory;

    private readonly IMbrMapper _mbrMapper;

    private readonly ISpatialRasterLayerMapper _spatialRasterLayerMapper;

    private readonly IFieldPrescriptionDataMapper _fieldPrescriptionDataMapper;

    public FieldPrescriptionLayerLayerMapper(IRcdModelFactory factory) : this(factory, new MbrMapper(factory), new SpatialRasterLayerMapper(), new FieldPrescriptionDataMapper(factory))
    {
    }

    public FieldPrescriptionLayerLayerMapper(IRcdModelFactory factory, IMbrMapper mbrMapper, ISpatialRasterLayerMapper spatialRasterLayerMapper, IFieldPrescriptionDataMapper fieldPrescriptionDataMapper)
    {
      _factory = factory;
      _mbrMapper = mbrMapper;
      _spatialRasterLayerMapper = spatialRasterLayerMapper;
      _fieldPrescriptionDataMapper = fieldPrescriptionDataMapper;
    }

    public List<IPrescriptionLayer> Map(Field field, ISetupModel cdfSetupModel)
    {
      // TaggedEntity is compared as a string to field.Id.ToString(), so it must use the default
      // Guid text form (lowercase with hyphens) to match.
      IEnumerable<PrescriptionLayer> prescriptionLayers = cdfSetupModel.Prescriptions?.Where((Prescription x) => x.TaggedEntity == field?.Id.ToString())?.SelectMany((Prescription x) => x.PrescriptionLayers);
      IEnumerable<PrescriptionLayer> exportableLayers = prescriptionLayers?.Where(CanExportPrescriptionLayer);
      // Null comes back only when the model has no prescriptions. If prescriptions exist but none
      // match or pass the filter, the result is an empty list.
      if (exportableLayers == null)
      {
        return null;
      }
      return (from prescriptionLayer in exportableLayers
              select Map(prescriptionLayer, field.Id) into presciptionLayer
              where presciptionLayer != null
              select presciptionLayer).ToList();
    }

    /// <summary>
    /// Returns null when the raster mapper yields nothing, and the public Map filters those out.
    /// The cast requires a DefRasterGridLayer whenever a value is returned.
    /// </summary>
    private IPrescriptionLayer Map(PrescriptionLayer prescriptionLayer, Guid fieldId)
    {
      IPrescriptionData prescriptionData = _fieldPrescriptionDataMapper.Map(prescriptionLayer);
      IMBR layerMbr = _mbrMapper.Map(prescriptionLayer.Mbr);
      DefRasterGridLayer defRasterGridLayer = (DefRasterGridLayer)_spatialRasterLayerMapper.Map(prescriptionLayer, prescriptionData);
      if (defRasterGridLayer == null)
      {
        return null;
      }
      IPrescriptionLayer rxLayer = _factory.CreateRxLayer(prescriptionLayer.Id, prescriptionLayer.Name, fieldId, layerMbr);
      rxLayer.LastModified = prescriptionLayer.LastModified.GetValueOrDefault();
      // A layer without a signal type is marked as digitized.
      rxLayer.SignalType = prescriptionLayer.SignalType ?? new DefinedTypeValue(RepresentationInstanceList.dtSignalType, DefinedTypeEnumerationInstanceList.dtiSignalTypeDigitized);
      rxLayer.Data = prescriptionData;
      rxLayer.RasterLayer = defRasterGridLayer;
      // The raster must have at least one spatial value, and the first must be a
      // RasterSpatialValueInt32, or this line throws.
      rxLayer.Data.SpatialValue = (RasterSpatialValueInt32)defRasterGridLayer.SpatialValues[0];
      return rxLayer;
    }

    private static bool CanExportPrescriptionLayer(PrescriptionLayer prescriptionLayer)
    {
      // At least one unit is enough, since FieldPrescriptionDataMapper copies each unit into the
      // other. The remaining values are all read unconditionally by the data and layer mappers.
      if (prescriptionLayer.SourceUnitOfMeasure == null && prescriptionLayer.TargetUnitOfMeasure == null)
      {
        return false;
      }
      if (prescriptionLayer.VariableRepresentation == null || prescriptionLayer.Rates == null || prescriptionLayer.Name == null || prescriptionLayer.Mbr == null || prescriptionLayer.ProductRef == null)
      {
        return false;
      }
      return true;
    }
  }
}
