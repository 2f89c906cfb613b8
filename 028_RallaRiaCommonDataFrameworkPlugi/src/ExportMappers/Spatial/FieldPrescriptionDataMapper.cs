/*
 * Converts one prescription layer of the setup model into prescription-map data. The factory
 * creates the object from the layer's product reference, and this code fills it with rates, units
 * and the variable representation.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
  public class FieldPrescriptionDataMapper : IFieldPrescriptionDataMapper
  {
    private readonly IRcdModelFactory _factory;

    public FieldPrescriptionDataMapper(IRcdModelFactory factory)
    {
      _factory = factory;
    }

    public IPrescriptionData Map(PrescriptionLayer prescriptionLayer)
    {
      // Guid.Parse throws if ProductRef is not GUID text. The cast requires the factory to return
      // this concrete type.
      SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue prescriptionData = (SpatialCatalogSpatialItemsPrescriptionLayerPrescriptionDataValue)_factory.CreateRxData("SpatialColumn", Guid.Parse(prescriptionLayer.ProductRef), PrescriptionType.PrescriptionMap);
      prescriptionData.LossOfGpsRxRate = prescriptionLayer.LossOfGPSRate;
      prescriptionData.OutOfFieldRxRate = prescriptionLayer.OutOfFieldRate;
      // Each unit falls back to the other, so one set unit fills both. For example, a null source
      // with a set target gives source = target. Both null is excluded upstream by
      // CanExportPrescriptionLayer.
      prescriptionData.SourceUOM = prescriptionLayer.SourceUnitOfMeasure ?? prescriptionLayer.TargetUnitOfMeasure;
      prescriptionData.TargetUOM = prescriptionLayer.TargetUnitOfMeasure ?? prescriptionLayer.SourceUnitOfMeasure;
      prescriptionData.variableRepresentation = prescriptionLayer.VariableRepresentation;
      prescriptionData.RxRates = prescriptionLayer.Rates;
      return prescriptionData;
    }
  }
}
