/*
 * Turns the meters of a logged task region into WorkingData records, each with an ID,
 * representation, unit and a value stream from the injected spatial processor. Both list overloads
 * flatten every meter through MapMeter, which emits one record per present element and, for
 * harvest operations, an extra calibration record linked from the measured element's record. A
 * separate overload builds a product-data record directly. Delta-T records are rewritten to the V2
 * representation, with temperature units turned into delta units.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Converters;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class WorkingDataMapper : IWorkingDataMapper
    {
        /// <summary>
        /// Source of every value stream; shared by all records this mapper builds.
        /// </summary>
        private readonly ILogStreamSpatialProcessor _spatialProcessor;

        public WorkingDataMapper(ILogStreamSpatialProcessor spatialProcessor)
        {
            _spatialProcessor = spatialProcessor;
        }

        public IList<WorkingData> Map(IList<IMeter> meters, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
        {
            // A null list yields an empty list rather than null, so the result can be enumerated
            // directly.
            if (meters == null)
            {
                return new List<WorkingData>();
            }
            return meters.SelectMany(meter => MapMeter(meter, logTaskRegion, logOperation)).ToList();
        }

        public IList<WorkingData> Map(IList<ITaskMeasurement> taskMeasurements, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
        {
            if (taskMeasurements == null)
            {
                return new List<WorkingData>();
            }
            // Only the meter of each measurement is used.
            return taskMeasurements.SelectMany(t => MapMeter(t.Meter, logTaskRegion, logOperation)).ToList();
        }

        /// <summary>
        /// Product records are flagged as product data and always marked as having data; no
        /// representation or unit is set, so the stream alone carries the values, keyed by the
        /// caller's id.
        /// </summary>
        public WorkingData Map(UniqueEntity product, long id, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
        {
            return new WorkingData
            {
                IsProductData = true,
                Id = id,
                HasData = true,
                Stream = _spatialProcessor.GetValueStream(product, id, logTaskRegion, logOperation)
            };
        }

        /// <summary>
        /// Elements are checked in the order metered, control, measured, target, and the output
        /// keeps that order, with the calibration record right after the measured one. A meter with
        /// none of the four yields an empty list.
        /// </summary>
        private IEnumerable<WorkingData> MapMeter(IMeter meter, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
        {
            var workingDataList = new List<WorkingData>();
            if (meter.MeteredElement != null)
            {
                workingDataList.Add(MapEquipmentElement(meter.MeteredElement, meter, logTaskRegion, logOperation));
            }

            if (meter.ControlElement != null)
            {
                workingDataList.Add(MapEquipmentElement(meter.ControlElement, meter, logTaskRegion, logOperation));
            }

            if (meter.MeasuredElement != null)
            {
                var workingData = MapEquipmentElement(meter.MeasuredElement, meter, logTaskRegion, logOperation);
                workingDataList.Add(workingData);

                // create calibration working data and update working data link
                if (OperationTypeConverter.Convert(logOperation.Type).IsHarvestOp())
                {
                    var calibrationWorkingData = MapCalibrationWorkingData(meter, meter.MeasuredElement, logTaskRegion, logOperation);
                    // Links the measured record to its calibration record by the calibration ID.
                    workingData.CalibrationDataId = calibrationWorkingData.Id;
                    workingDataList.Add(calibrationWorkingData);
                }
            }

            if (meter.TargetElement != null)
            {
                workingDataList.Add(MapEquipmentElement(meter.TargetElement, meter, logTaskRegion, logOperation));
            }

            return workingDataList;
        }

        /// <summary>
        /// Calibration is one constant value per meter, streamed under the meter's calibration ID
        /// with a count unit; ToCalibrationId is called twice, and the link set in MapMeter depends
        /// on both calls giving the same ID.
        /// </summary>
        private WorkingData MapCalibrationWorkingData(IMeter meter, IMeasuredElement measuredElement, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
        {
            return new WorkingData
            {
                HasData = true,
                Id = meter.ToCalibrationId(),
                Representation = RepresentationInstanceList.vrYieldCalibration,
                Uom = UnitSystemManager.Instance.UnitOfMeasures["count"].DomainID,
                Stream = _spatialProcessor.GetConstantValueStream(measuredElement.Calibration, meter.ToCalibrationId(), logTaskRegion, logOperation)
            };
        }

        private WorkingData MapEquipmentElement(IEquipmentElement equipmentElement, IMeter meter, ILogTaskRegion logTaskRegion, ILogOperation logOperation)
        {
            // The stream is keyed by the meter's ID, not the element's, so all elements of one
            // meter share it; their working data IDs differ by the representation's domain tag.
            var elementId = meter.ID;
            var isMeasured = equipmentElement is IMeasuredElement;
            var workingDataId = meter.ToWorkingDataId(equipmentElement.Representation.DomainTag);
            var stream = _spatialProcessor.GetValueStream(equipmentElement, elementId, workingDataId, logTaskRegion, logOperation);

            // Applied latency starts at 0 ms, turnout is copied only for measured elements, and
            // HasData follows the meter's HasRates flag rather than the stream. The unit comes
            // only from a VR column's source unit, otherwise it is null.
            var workingData = new WorkingData
            {
                Id = workingDataId,
                Representation = RepresentationManager.Instance.Representations[equipmentElement.Representation.DomainId],
                Uom = equipmentElement.IsVRColumn ? equipmentElement.VRColumn.SourceUnitOfMeasureDomainId : null,
                ExpectedLatency = equipmentElement.Latency,
                AppliedLatency = new VariableNumber(RepresentationInstanceList.vrLatency, UnitSystemManager.Instance.UnitOfMeasures["ms"], 0),
                Turnout = isMeasured ? ((IMeasuredElement)equipmentElement).Turnout : null,
                HasData = meter.HasRates,
                Stream = stream
            };

            // Delta-T is switched to vrDeltaTV2 after the record is built, converting its unit and
            // stream items too.
            if (RepresentationInstanceList.vrDeltaT.DomainId == equipmentElement.Representation.DomainId)
            {
                UpdateDeltaTRep(workingData);
            }

            return workingData;
        }

        private void UpdateDeltaTRep(WorkingData workingData)
        {
            workingData.Representation = RepresentationInstanceList.vrDeltaTV2;

            var uom = workingData.Uom;
            if (uom != null)
            {
                workingData.Uom = GetUom(uom);
            }
            if (workingData.Stream?.DataItems != null)
            {
                // Select is deferred: items are rewritten when DataItems is next enumerated, each
                // getting a vrDeltaTV2 VariableNumber with its unit converted by GetUom and its
                // value unchanged.
                workingData.Stream.DataItems = workingData.Stream.DataItems.Select(x =>
                    {
                        x.VariableNumber = new VariableNumber(RepresentationInstanceList.vrDeltaTV2.DomainId, GetUom(x.VariableNumber.SourceUnitOfMeasure.DomainID), x.VariableNumber.SourceValue);
                        return x; 
                    }
                );
            }
        }

        /// <summary>
        /// Maps a temperature unit to its delta unit, ignoring case: "C" lowercases to "c" and
        /// returns the dlC domain ID; "kg" matches nothing and comes back in its original case;
        /// null stays null.
        /// </summary>
        private static string GetUom(string uomDomainId)
        {
            var uom = uomDomainId?.ToLower();
            if (uom == "c")
            {
                return UnitSystemManager.Instance.UnitOfMeasures["dlC"].DomainID;
            }
            else if (uom == "f")
            {
                return UnitSystemManager.Instance.UnitOfMeasures["dlF"].DomainID;
            }
            else if (uom == "k")
            {
                return UnitSystemManager.Instance.UnitOfMeasures["dlK"].DomainID;
            }

            return uomDomainId;
        }
    }
}
