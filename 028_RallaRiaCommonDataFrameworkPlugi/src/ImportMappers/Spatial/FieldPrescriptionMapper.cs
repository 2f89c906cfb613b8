/*
 * Converts a field export stream's prescription layers into a single Prescription on the setup
 * model. Map adds one layer entry per stream layer. Each layer's bounding rectangle goes through
 * the MBR mapper, and the raster grid mapper uses it with a cell factory to build the layer's only
 * geometry. GetRasterCell is that factory: it turns a spatial value into a grid cell holding the
 * matching rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.VarietyLocator;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial
{
    public class FieldPrescriptionMapper : IFieldPrescriptionMapper
	{
		private readonly IMbrMapper _mbrMapper;

		private readonly IRasterGridMapper _rasterGridMapper;

		public FieldPrescriptionMapper()
			: this((IMbrMapper)new MbrMapper(), (IRasterGridMapper)new RasterGridMapper())
		{
		}

		/// <summary>
		/// Map uses both mappers; the parameterless constructor supplies MbrMapper and
		/// RasterGridMapper.
		/// </summary>
		public FieldPrescriptionMapper(IMbrMapper mbrMapper, IRasterGridMapper rasterGridMapper)
		{
			_mbrMapper = mbrMapper;
			_rasterGridMapper = rasterGridMapper;
		}

		public void Map(IFieldExportStream stream, ISetupModel setupModel)
		{
			// The list is created before the empty check, so the setup model gets an empty list
			// even when the stream has no layers.
			if (setupModel.Prescriptions == null)
			{
				setupModel.Prescriptions = new List<Prescription>();
			}
			if (stream.PrescriptionLayers.IsNullOrEmpty())
			{
				return;
			}
			// Every layer of the stream goes into this one prescription, which is tagged with the
			// field ID as a string.
			Prescription prescription = new Prescription
			{
				TaggedEntity = stream.FieldID.ToString(),
				PrescriptionLayers = new List<PrescriptionLayer>()
			};
			foreach (IPrescriptionLayer prescriptionLayer in stream.PrescriptionLayers)
			{
				// The mapped rectangle becomes the layer's Mbr and is also the extent passed to
				// the raster grid mapper.
				MBR mBR = _mbrMapper.Map(prescriptionLayer.MBR);
				List<Geometry> boundaryGeometryCollection = CreateGeometryCollection(prescriptionLayer, mBR);
				prescription.PrescriptionLayers.Add(new PrescriptionLayer
				{
					Name = prescriptionLayer.Name,
					GeometryCollection = boundaryGeometryCollection,
					Mbr = mBR,
					Active = true,
					Id = prescriptionLayer.ID,
					LastModified = prescriptionLayer.LastModified,
					LossOfGPSRate = NumberConverter.Convert(prescriptionLayer.Data.LossOfGpsRxRate),
					MaximumRate = NumberConverter.Convert(prescriptionLayer.Data.MaxRxRate),
					MinimumRate = NumberConverter.Convert(prescriptionLayer.Data.MinRxRate),
					OutOfFieldRate = NumberConverter.Convert(prescriptionLayer.Data.OutOfFieldRxRate),
					ProductRef = prescriptionLayer.Data.ProductID.ToString(),
					Rates = prescriptionLayer.Data.RxRates.ToList(),
					SignalType = prescriptionLayer.SignalType,
					SourceUnitOfMeasure = prescriptionLayer.Data.SourceUOM,
					StringGuid = prescriptionLayer.ID.ToString(),
					TargetUnitOfMeasure = prescriptionLayer.Data.TargetUOM,
					VariableRepresentation = prescriptionLayer.Data.VariableRepresentation
				});
			}
			setupModel.Prescriptions.Add(prescription);
		}

		private List<Geometry> CreateGeometryCollection(IPrescriptionLayer prescriptionLayer, MBR mbr)
		{
			return new List<Geometry>
			{
				new Geometry
				{
					// The lambda captures this layer's Data, so each layer's cells come from its
					// own rates.
					Shape = _rasterGridMapper.Map(prescriptionLayer.RasterLayer, mbr, () => GetRasterCell(prescriptionLayer.Data))
				}
			};
		}

		public RasterGridCell GetRasterCell(IPrescriptionData data)
		{
			// SpatialValue must be a RasterSpatialValueInt32, or the cast throws.
			int value = ((RasterSpatialValueInt32)(object)data.SpatialValue).Value;
			RasterGridCell result = new RasterGridCell
			{
				Values = new List<VariableNumber>()
			};
			// A value of 255 gives a cell with default Id and no values. Any other value indexes
			// RxRates: for example, 2 gives Id 2 holding RxRates[2] in the target unit.
			if (value != 255)
			{
				result = new RasterGridCell
				{
					Id = value,
					Values = new List<VariableNumber>
					{
						new VariableNumber(data.VariableRepresentation, data.TargetUOM, data.RxRates[value])
					}
				};
			}
			return result;
		}
	}
}
