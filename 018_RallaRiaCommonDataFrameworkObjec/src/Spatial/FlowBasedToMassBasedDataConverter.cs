/*
 * Converts a working data whose representation is one of five mass-flow kinds into a new working
 * data that holds accumulated mass, and returns null for any other representation. Both public
 * Convert overloads map the flow representation to its mass counterpart, pick a mass unit from the
 * source rate unit, copy the descriptive fields and build the new value stream lazily. The
 * time-based overload spreads each reading's mass over a fixed number of evenly spaced points. The
 * rank-based overload sums mass between consecutive rank timestamps by walking a value enumerator
 * and a rank enumerator that are shared and advanced across calls. The new working data is then
 * added to every working element of the source.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CommonDataFramework.ObjectModel.Log;
    using Representation.RepresentationSystem;
    using Representation.UnitSystem;
    using VariableRepresentation = Representation.RepresentationSystem.VariableRepresentation;

    public class FlowBasedToMassBasedDataConverter : IFlowBasedToMassBasedDataConverter
    {
        /// <summary>
        /// Resolved once when the type is first used; it is the fallback unit whenever the rate
        /// unit is not composite or has no mass component.
        /// </summary>
        private static readonly UnitOfMeasure MilligramUnitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures["mg"];

        /// <summary>
        /// Compared by reference in GetMassUnitOfMeasure, so a component matches only when the
        /// manager hands out this same unit type instance.
        /// </summary>
        private static readonly UnitType MassUnitType = UnitSystemManager.Instance.UnitTypes["utMass"];

        /// <summary>
        /// Divisor applied to elapsed time multiplied by the source value; for example, an elapsed
        /// time of 2000 and a value of 3 give 6.
        /// </summary>
        private const double MillisecondsToSecondsFactor = 1000D;

        /// <summary>
        /// A null sampling frequency is treated as 1, which gives one output point per input
        /// reading.
        /// </summary>
        public WorkingData Convert(WorkingData workingData, int id, long endOfStreamTime, int? samplingFrequency = 1)
        {
            if (workingData.Representation == RepresentationInstanceList.vrHarvestWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, endOfStreamTime, samplingFrequency ?? 1, RepresentationInstanceList.vrYieldWetMass);
            }
            
            if (workingData.Representation == RepresentationInstanceList.vrForageWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, endOfStreamTime, samplingFrequency ?? 1, RepresentationInstanceList.vrYieldWetMassForage);
            }

            if (workingData.Representation == RepresentationInstanceList.vrCottonWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, endOfStreamTime, samplingFrequency ?? 1, RepresentationInstanceList.vrYieldMass);
            }

            if (workingData.Representation == RepresentationInstanceList.vrYieldRawMassFlow)
            {
                return CreateNewWorkingData(workingData, id, endOfStreamTime, samplingFrequency ?? 1, RepresentationInstanceList.vrYieldRawMass);
            }

            if (workingData.Representation == RepresentationInstanceList.vrCaneWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, endOfStreamTime, samplingFrequency ?? 1, RepresentationInstanceList.vrYieldRawMassCane);
            }

            return null;
        }

        /// <summary>
        /// The copy keeps the source's latency, offset, scale, sample rate and turnout, but always
        /// sets Active and takes the caller's id, the mass representation and the derived mass
        /// unit. Working elements are linked last because they receive the finished object itself.
        /// </summary>
        private WorkingData CreateNewWorkingData(WorkingData workingData, int id, long endOfStreamTime, int samplingFrequency, VariableRepresentation representation)
        {
            var massUnitOfMeasure = GetMassUnitOfMeasure(workingData.Uom);

            var yieldWorkingData = new WorkingData
            {
                Active = true,
                AppliedLatency = workingData.AppliedLatency,
                CalibrationDataId = workingData.CalibrationDataId,
                ExpectedLatency = workingData.ExpectedLatency,
                HasData = workingData.HasData,
                Id = id,
                IsControllable = workingData.IsControllable,
                IsProductData = workingData.IsProductData,
                LastModified = workingData.LastModified,
                OffSet = workingData.OffSet,
                Representation = representation,
                ScaleFactor = workingData.ScaleFactor,
                SampleRate = workingData.SampleRate,
                Stream = CreateValueStream(workingData.Stream, massUnitOfMeasure, endOfStreamTime, samplingFrequency, representation),
                Turnout = workingData.Turnout,
                Uom = massUnitOfMeasure.DomainID
            };

            yieldWorkingData.WorkingElements = ModifyAndReturnWorkingElements(workingData, yieldWorkingData);

            return yieldWorkingData;
        }

        /// <summary>
        /// Copies the source element list, then updates each element so that its WorkingData holds
        /// its earlier entries plus the new yield data. A null WorkingData starts a fresh list. The
        /// elements are updated in place rather than copied, and the same list becomes the new
        /// data's WorkingElements.
        /// </summary>
        private static List<WorkingElement> ModifyAndReturnWorkingElements(WorkingData workingData, WorkingData yieldWorkingData)
        {
            var workingElements = workingData.WorkingElements.ToList();
            foreach (var workingElement in workingElements)
            {
                var newWorkingDataList = workingElement.WorkingData != null ? workingElement.WorkingData.ToList() : new List<WorkingData>();
                newWorkingDataList.Add(yieldWorkingData);
                workingElement.WorkingData = newWorkingDataList;
            }

            return workingElements;
        }

        /// <summary>
        /// A missing stream stays null and a stream without items gets an empty list. Otherwise
        /// DataItems is a deferred sequence that is recomputed each time it is enumerated.
        /// </summary>
        private ValueStream CreateValueStream(ValueStream stream, UnitOfMeasure massUnitOfMeasure, long endOfStreamTime, int samplingFrequency, VariableRepresentation representation)
        {
            if (stream == null)
            {
                return null;
            }

            return new ValueStream
            {
                Id = stream.Id,
                DataItems = stream.DataItems == null || !stream.DataItems.Any()
                                ? new List<ValueItem>()
                                : CreateDataItems(stream.DataItems, massUnitOfMeasure, endOfStreamTime, samplingFrequency, representation)
            };
        }

        /// <summary>
        /// Emits samplingFrequency points for each reading. The first reading contributes only
        /// zeros, and each later reading contributes the mass for the gap since its predecessor,
        /// split evenly across its points. A lone reading becomes a single zero at its own time.
        /// </summary>
        private IEnumerable<ValueItem> CreateDataItems(IEnumerable<ValueItem> valueItems, UnitOfMeasure massUnitOfMeasure, long endOfStreamTime, int samplingFrequency, VariableRepresentation representation)
        {
            var firstItem = valueItems.First();
            if (valueItems.Count() == 1)
            {
                yield return CreateValueItem(massUnitOfMeasure, 0, firstItem.SessionElapsedTime, firstItem.WorkingDataId, representation);
            }
            else
            {
                var nextItem = valueItems.ElementAt(1);
                // The gap to the second reading sets only the spacing of the first reading's zero
                // points.
                var nextItemElapsedTime = (nextItem != null ? nextItem.SessionElapsedTime : 0) - firstItem.SessionElapsedTime;
                foreach (var item in CreateValueItems(firstItem, 0, samplingFrequency, nextItemElapsedTime, endOfStreamTime, massUnitOfMeasure, representation))
                {
                    yield return item;
                }

                var previousItem = firstItem;
                foreach (var currentItem in valueItems.Skip(1))
                {
                    var timeDifference = currentItem.SessionElapsedTime - previousItem.SessionElapsedTime;

                    // Example: readings at 0 and 1000 with a source value of 5 and a frequency of
                    // 2 give a gap of 1000 and a mass of 1000*5/1000 = 5, so each of the second
                    // reading's two points gets 2.5. A reading without a number gives null points.
                    double? valueByFrequency = GetYieldWetMassValue(timeDifference, currentItem) / samplingFrequency;
                    foreach (var item in CreateValueItems(currentItem, valueByFrequency, samplingFrequency, timeDifference, endOfStreamTime, massUnitOfMeasure, representation))
                    {
                        yield return item;
                    }

                    previousItem = currentItem;
                }
            }
        }

        /// <summary>
        /// Points start at the reading's own time and step forward by elapsedTime /
        /// samplingFrequency using integer division, so a gap of 1001 over 2 steps by 500. A
        /// frequency of zero or less yields nothing.
        /// </summary>
        private static IEnumerable<ValueItem> CreateValueItems(ValueItem currentItem, double? valueByFrequency, int samplingFrequency, long elapsedTime,
            long endOfStreamTime, UnitOfMeasure massUnitOfMeasure, VariableRepresentation representation)
        {
            for (int i = 0; i < samplingFrequency; i++)
            {
                var sessionElapsedTime = currentItem.SessionElapsedTime + i * (elapsedTime / samplingFrequency);
                // Continuing the example, the second reading yields points at 1000 and 1500; with
                // endOfStreamTime 1200 only the point at 1000 is kept.
                if (sessionElapsedTime > endOfStreamTime)
                {
                    break;
                }

                yield return CreateValueItem(massUnitOfMeasure, valueByFrequency, sessionElapsedTime, currentItem.WorkingDataId, representation);
            }
        }

        /// <summary>
        /// A null value gives an item with no VariableNumber that still carries the timestamp and
        /// working data id.
        /// </summary>
        private static ValueItem CreateValueItem(UnitOfMeasure massUnitOfMeasure, double? value, long sessionElapsedTime, long workingDataId, VariableRepresentation representation)
        {
            return new ValueItem
            {
                SessionElapsedTime = sessionElapsedTime,
                WorkingDataId = workingDataId,
                VariableNumber = value == null
                        ? null
                        : new VariableNumber(representation, massUnitOfMeasure, value.Value)
            };
        }

        /// <summary>
        /// Abs keeps the time factor from being negative when readings are out of time order.
        /// SourceValue is used as stored, without unit conversion, and the result is then labelled
        /// with the chosen mass unit.
        /// </summary>
        private double? GetYieldWetMassValue(double elapsedTime, ValueItem valueItem)
        {
            if (valueItem?.VariableNumber == null)
            {
                return null;
            }

            return Math.Abs(elapsedTime) * valueItem.VariableNumber.SourceValue / MillisecondsToSecondsFactor;
        }

        /// <summary>
        /// Returns the first component of a composite rate unit whose unit type is the mass type,
        /// so a mass-per-time rate yields its mass part. Non-composite units and composites with no
        /// mass component fall back to milligrams.
        /// </summary>
        private UnitOfMeasure GetMassUnitOfMeasure(string rateUom)
        {
            var compositeUnitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures[rateUom] as CompositeUnitOfMeasure;
            if (compositeUnitOfMeasure == null)
            {
                return MilligramUnitOfMeasure;
            }

            foreach (UnitOfMeasureComponent termedUnit in compositeUnitOfMeasure.Components)
            {
                // Each component is resolved again through the manager by its DomainID, and only
                // scalar units are considered.
                var unitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures[termedUnit.Unit.DomainID] as ScalarUnitOfMeasure;
                if (unitOfMeasure != null && ReferenceEquals(unitOfMeasure.UnitType, MassUnitType))
                {
                    return unitOfMeasure;
                }
            }

            return MilligramUnitOfMeasure;
        }

        /// <summary>
        /// Uses the same representation mapping as the time-based overload, but output timestamps
        /// come from the rank stream instead of an even subdivision.
        /// </summary>
        public WorkingData Convert(WorkingData workingData, int id, RankStream stream)
        {
            if (workingData.Representation == RepresentationInstanceList.vrHarvestWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, stream, RepresentationInstanceList.vrYieldWetMass);
            }

            if (workingData.Representation == RepresentationInstanceList.vrForageWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, stream, RepresentationInstanceList.vrYieldWetMassForage);
            }

            if (workingData.Representation == RepresentationInstanceList.vrCottonWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, stream, RepresentationInstanceList.vrYieldMass);
            }

            if (workingData.Representation == RepresentationInstanceList.vrYieldRawMassFlow)
            {
                return CreateNewWorkingData(workingData, id, stream, RepresentationInstanceList.vrYieldRawMass);
            }

            if (workingData.Representation == RepresentationInstanceList.vrCaneWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, stream, RepresentationInstanceList.vrYieldRawMassCane);
            }

            return null;
        }

        private WorkingData CreateNewWorkingData(WorkingData workingData, int id, RankStream stream, VariableRepresentation representation)
        {
            var massUnitOfMeasure = GetMassUnitOfMeasure(workingData.Uom);

            var yieldWorkingData = new WorkingData
            {
                Active = true,
                AppliedLatency = workingData.AppliedLatency,
                CalibrationDataId = workingData.CalibrationDataId,
                ExpectedLatency = workingData.ExpectedLatency,
                HasData = workingData.HasData,
                Id = id,
                IsControllable = workingData.IsControllable,
                IsProductData = workingData.IsProductData,
                LastModified = workingData.LastModified,
                OffSet = workingData.OffSet,
                Representation = representation,
                ScaleFactor = workingData.ScaleFactor,
                SampleRate = workingData.SampleRate,
                Stream = CreateValueStream(workingData.Stream, massUnitOfMeasure, stream, representation),
                Turnout = workingData.Turnout,
                Uom = massUnitOfMeasure.DomainID
            };

            yieldWorkingData.WorkingElements = ModifyAndReturnWorkingElements(workingData, yieldWorkingData);

            return yieldWorkingData;
        }

        /// <summary>
        /// Has the same null and empty handling as the time-based variant, with the rank stream
        /// driving the deferred items.
        /// </summary>
        private ValueStream CreateValueStream(ValueStream stream, UnitOfMeasure massUnitOfMeasure, RankStream rankStream, VariableRepresentation representation)
        {
            if (stream == null)
            {
                return null;
            }

            return new ValueStream
            {
                Id = stream.Id,
                DataItems =
                    stream.DataItems == null || !stream.DataItems.Any()
                        ? new List<ValueItem>()
                        : CreateDataItems(stream.DataItems, massUnitOfMeasure, rankStream, representation)
            };
        }

        /// <summary>
        /// Walks consecutive pairs of readings and passes each pair, plus both enumerators, to
        /// CreateValueItems, which may advance either one. A lone reading again becomes a single
        /// zero.
        /// </summary>
        private IEnumerable<ValueItem> CreateDataItems(IEnumerable<ValueItem> valueItems, UnitOfMeasure massUnitOfMeasure, RankStream rankStream,
            VariableRepresentation representation)
        {
            var firstItem = valueItems.First();
            var lastItem = valueItems.Last();
            if (valueItems.Count() == 1)
            {
                yield return CreateValueItem(massUnitOfMeasure, 0, firstItem.SessionElapsedTime, firstItem.WorkingDataId, representation);
            }
            else
            {
                // Both enumerators are placed on their first element up front and carried through
                // every call, so rank intervals that were already emitted are not revisited.
                var rankEnumerator = rankStream.DataItems.GetEnumerator();
                rankEnumerator.MoveNext();

                var valueEnumerator = valueItems.GetEnumerator();
                valueEnumerator.MoveNext();

                var currentItem = valueEnumerator.Current;
                while (valueEnumerator.Current != null && valueEnumerator.MoveNext())
                {
                    var nextItem = valueEnumerator.Current;

                    foreach (var item in CreateValueItems(currentItem, nextItem, rankEnumerator, massUnitOfMeasure, valueEnumerator, representation))
                    {
                        yield return item;
                    }

                    // Resumes from wherever CreateValueItems left the value enumerator, and falls
                    // back to the last reading when Current is null.
                    currentItem = valueEnumerator.Current ?? lastItem;
                }

                // A final call with no next reading emits the rank intervals that still start
                // before the last reading handled.
                foreach (var item in this.CreateValueItems(currentItem, null, rankEnumerator, massUnitOfMeasure, valueEnumerator, representation))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Emits one item for each rank interval that starts before the current reading. Each item
        /// is stamped with the interval's start time and holds the mass accumulated in that
        /// interval. Nothing is emitted when the rank position is already at or past the reading,
        /// and output stops once the rank stream runs out.
        /// </summary>
        private IEnumerable<ValueItem> CreateValueItems(ValueItem currentItem, ValueItem nextItem, IEnumerator<RankItem> rankEnumerator,
            UnitOfMeasure massUnitOfMeasure, IEnumerator<ValueItem> valueEnumerator, VariableRepresentation representation)
        {
            while (rankEnumerator.Current != null && rankEnumerator.Current.SessionElapsedTime < currentItem.SessionElapsedTime)
            {
                var currentRankItemTime = rankEnumerator.Current.SessionElapsedTime;
                if (!rankEnumerator.MoveNext())
                {
                    yield break;
                }

                // By default the whole interval is charged at the current reading's value; this
                // applies when the reading lies at or beyond the interval's end.
                var timeDifferenceBetweenItems = rankEnumerator.Current.SessionElapsedTime - currentRankItemTime;
                var lastYieldWetMassValue = GetYieldWetMassValue(timeDifferenceBetweenItems, currentItem);
                var workingDataId = currentItem.WorkingDataId;

                // A reading inside the interval is charged from the interval start up to the
                // reading. For example, with the interval starting at 0 and a reading at 500 with
                // value 2, the charge is 500*2/1000 = 1.
                if (currentItem.SessionElapsedTime < rankEnumerator.Current.SessionElapsedTime)
                {
                    timeDifferenceBetweenItems = currentItem.SessionElapsedTime - currentRankItemTime;
                    lastYieldWetMassValue = GetYieldWetMassValue(timeDifferenceBetweenItems, currentItem);
                    if (nextItem == null)
                    {
                        yield return CreateValueItem(massUnitOfMeasure, lastYieldWetMassValue, currentRankItemTime, workingDataId, representation);
                        yield break;
                    }

                    // Adds each following reading's value over its span, up to the next reading or
                    // the interval end, whichever comes first. Continuing the example with the
                    // interval ending at 1000 and a next reading at 1500 with value 4, a span of
                    // 500 adds 2, for a total of 3.
                    do
                    {
                        if (nextItem.SessionElapsedTime < rankEnumerator.Current.SessionElapsedTime)
                        {
                            timeDifferenceBetweenItems = nextItem.SessionElapsedTime - currentItem.SessionElapsedTime;
                        }
                        else
                        {
                            timeDifferenceBetweenItems = rankEnumerator.Current.SessionElapsedTime - currentItem.SessionElapsedTime;
                        }

                        var lastValue = lastYieldWetMassValue;
                        var nextValue = GetYieldWetMassValue(timeDifferenceBetweenItems, nextItem);
                        // If either part lacks a number, the running total becomes null.
                        lastYieldWetMassValue = (lastValue != null && nextValue != null) ? lastValue + nextValue : (double?) null;

                        // When the readings run out, the partial total is emitted at the interval
                        // start and the sequence ends.
                        if (!valueEnumerator.MoveNext())
                        {
                            yield return CreateValueItem(massUnitOfMeasure, lastYieldWetMassValue, currentRankItemTime, workingDataId, representation);
                            yield break;
                        }

                        currentItem = nextItem;
                        nextItem = valueEnumerator.Current;
                    }
                    while (currentItem.SessionElapsedTime < rankEnumerator.Current.SessionElapsedTime);
                }

                // Reached either after the inner walk passes the interval end or directly when the
                // reading lies beyond it.
                yield return CreateValueItem(massUnitOfMeasure, lastYieldWetMassValue, currentRankItemTime, workingDataId, representation);
            }
        }
    }
}
