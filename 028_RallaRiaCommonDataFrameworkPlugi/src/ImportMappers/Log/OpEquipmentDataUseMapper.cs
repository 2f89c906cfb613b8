/*
 * Links each meter's equipment elements to matching working data and working elements of a working
 * function, producing one OpEquipmentDataUse per element. The public Map flattens the per-meter
 * results into one list. For each meter, elements come in the order control, target, measured,
 * metered, and harvest operations get an extra calibration entry right after the measured one.
 * Working data is matched by an id derived from the meter and the element representation's domain
 * tag. Working elements are then chosen by whether they carry equivalent working data.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class OpEquipmentDataUseMapper : IOpEquipmentDataUseMapper
    {
        public IEnumerable<OpEquipmentDataUse> Map(IList<IMeter> meters, WorkingFunction workingFunction)
        {
            if (workingFunction == null)
            {
                // A null working function yields an empty list, not null, so the result can always
                // be enumerated.
                return new List<OpEquipmentDataUse>();
            }

            // ToList runs the mapping at once, so enumerating the result again does not repeat it.
            return meters.SelectMany(m => Map(m, workingFunction)).ToList();
        }

        /// <summary>
        /// Null elements are skipped. For example, a meter with only control and measured elements
        /// in a harvest operation yields three entries: control, measured, then calibration.
        /// </summary>
        private IEnumerable<OpEquipmentDataUse> Map(IMeter meter, WorkingFunction workingFunction)
        {
            List<OpEquipmentDataUse> opEquipmentDataUses = new List<OpEquipmentDataUse>();

            if (meter.ControlElement != null)
            {
                opEquipmentDataUses.Add(MapOpEquipmentDataUse(meter, meter.ControlElement, workingFunction));
            }

            if (meter.TargetElement != null)
            {
                opEquipmentDataUses.Add(MapOpEquipmentDataUse(meter, meter.TargetElement, workingFunction));
            }

            if (meter.MeasuredElement != null)
            {
                opEquipmentDataUses.Add(MapOpEquipmentDataUse(meter, meter.MeasuredElement, workingFunction));

                // The calibration entry hangs off the measured element, so a harvest meter without
                // one gets no calibration entry.
                if (workingFunction.WorkingFunctionType.IsHarvestOp())
                {
                    opEquipmentDataUses.Add(MapCalibrationOpEquipmentDataUse(meter, workingFunction));
                }
            }

            if (meter.MeteredElement != null)
            {
                opEquipmentDataUses.Add(MapOpEquipmentDataUse(meter, meter.MeteredElement, workingFunction));
            }

            return opEquipmentDataUses;
        }

        private OpEquipmentDataUse MapOpEquipmentDataUse(IMeter meter,
            IEquipmentElement meterElement,
            WorkingFunction workingFunction)
        {
            // SingleOrDefault returns null when nothing matches and throws when several items
            // match. A null match leaves the working elements empty.
            var workingData = workingFunction
                                .WorkingData
                                .SingleOrDefault(x => IsEquivalentWorkingData(meter, meterElement.Representation, x));

            return new OpEquipmentDataUse
            {
                WorkingData = workingData,
                WorkingElements = GetWorkingElementsWithMatchingWorkingData(workingFunction, workingData)
            };
        }

        private OpEquipmentDataUse MapCalibrationOpEquipmentDataUse(IMeter meter, WorkingFunction workingFunction)
        {
            // Single requires exactly one working data item with the meter's calibration id.
            // Finding none or several throws InvalidOperationException.
            var workingData = workingFunction
                                .WorkingData.Single(w => w.Id == meter.ToCalibrationId());

            return new OpEquipmentDataUse
            {
                WorkingData = workingData,
                WorkingElements = GetWorkingElementsWithMatchingWorkingData(workingFunction, workingData)
            };
        }

        private static bool IsEquivalentWorkingData(IMeter meter, RallaRia.Representation.RepresentationSystem.Representation representation, WorkingData workingData)
        {
            // Working data without a representation never matches a meter element.
            if (workingData.Representation == null)
            {
                return false;
            }

            var workingDataId = meter.ToWorkingDataId(representation.DomainTag);

            return workingData.Id == workingDataId;
        }

        /// <summary>
        /// When the first item has no representation, only the ids are compared. Otherwise the
        /// domain id and domain tag must also be equal.
        /// </summary>
        private static bool IsEquivalentWorkingData(WorkingData first, WorkingData second)
        {
            if (first.Representation == null)
            {
                return first.Id == second.Id;
            }

            return first.Id == second.Id &&
                   first.Representation.DomainId == second.Representation.DomainId &&
                   first.Representation.DomainTag == second.Representation.DomainTag;
        }

        private static IEnumerable<WorkingElement> GetWorkingElementsWithMatchingWorkingData(WorkingFunction workingFunction,
            WorkingData workingData)
        {
            // This is a deferred query, so the filter runs whenever WorkingElements is enumerated.
            // With null working data it yields nothing.
            return workingFunction.WorkingElements.Where(
                x => workingData != null && x.WorkingData.Any(d => IsEquivalentWorkingData(workingData, d)));
        }
    }
}
