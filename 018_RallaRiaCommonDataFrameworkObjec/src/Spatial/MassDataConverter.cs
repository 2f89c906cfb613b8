/*
 * Rebuilds a mass working data record so that each mass value is spread over the rank stream's
 * item times instead of its own. Convert copies the record, maps its stream through MapStream,
 * then repoints every working element from the old record to the new one. MapValueItems walks both
 * streams together in time order, splits each value's mass across the rank times it covers in
 * proportion to elapsed time, and passes the unassigned tail of each interval to the next value
 * through a CarryOverValueCaptor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
	public class MassDataConverter : IMassDataConverter
	{
		public WorkingData Convert(WorkingData massWorkingData, RankStream rankStream)
		{
			if (massWorkingData == null)
			{
				return null;
			}

			var outputWorkingData = new WorkingData
			{
				Active = true,
				AppliedLatency = massWorkingData.AppliedLatency,
				CalibrationDataId = massWorkingData.CalibrationDataId,
				ExpectedLatency = massWorkingData.ExpectedLatency,
				HasData = massWorkingData.HasData,
				Id = massWorkingData.Id,
				IsControllable = massWorkingData.IsControllable,
				IsProductData = massWorkingData.IsProductData,
				LastModified = massWorkingData.LastModified,
				OffSet = massWorkingData.OffSet,
				Representation = massWorkingData.Representation,
				ScaleFactor = massWorkingData.ScaleFactor,
				SampleRate = massWorkingData.SampleRate,
				Turnout = massWorkingData.Turnout,
				Uom = massWorkingData.Uom,
				WorkingElements = massWorkingData.WorkingElements,
				Stream = MapStream(massWorkingData, rankStream),
				Ddi = massWorkingData.Ddi,
				DeviceProvided = massWorkingData.DeviceProvided,
				DuplicateWritesFiltered = massWorkingData.DuplicateWritesFiltered,
				ZeroRateTransitionDelayCompensationApplied = massWorkingData.ZeroRateTransitionDelayCompensationApplied,
				CommandZeroRateHandlingApplied = massWorkingData.CommandZeroRateHandlingApplied,
				ApplicationZeroRateHandlingApplied = massWorkingData.ApplicationZeroRateHandlingApplied,
				PropertyDataId = massWorkingData.PropertyDataId,
				SubDatumBitSize = massWorkingData.SubDatumBitSize,
				SubDatumCount = massWorkingData.SubDatumCount,
			};

			// Runs after construction because elements can only point at the new record once it
			// exists; the list assigned above is replaced here.
			outputWorkingData.WorkingElements = ModifyAndReturnWorkingElements(massWorkingData, outputWorkingData);

			return outputWorkingData;
		}

		private static List<WorkingElement> ModifyAndReturnWorkingElements(WorkingData oldWorkingData,
			WorkingData newWorkingData)
		{
			// ToList throws if WorkingElements is null; the list is new but the elements are the
			// same objects, so the old record sees the change too.
			var workingElements = oldWorkingData.WorkingElements.ToList();
			foreach (var workingElement in workingElements)
			{
				var workingData = workingElement.WorkingData != null
					? workingElement.WorkingData.ToList()
					: new List<WorkingData>();

				workingData.Remove(oldWorkingData);
				workingData.Add(newWorkingData);

				workingElement.WorkingData = workingData;
			}
			return workingElements;
		}

		private ValueStream MapStream(WorkingData massWorkingData, RankStream rankStream)
		{
			if (massWorkingData.Stream == null)
			{
				return null;
			}

			// DataItems is a lazy iterator, so the rank stream and unit lookup are read when the
			// stream is enumerated, not during Convert.
			return new ValueStream
			{
				Id = massWorkingData.Stream.Id,
				DataItems = MapValueItems(massWorkingData, rankStream)
			};
		}

		private IEnumerable<ValueItem> MapValueItems(WorkingData workingData, RankStream rankStream)
		{
			// A null and an empty item list both produce no items.
			if (workingData.Stream.DataItems != null)
			{
				if (!workingData.Stream.DataItems.Any())
				{
					yield break;
				}

				var massUnitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures[workingData.Uom];
				var representation = workingData.Representation as VariableRepresentation;

				var valueEnumerator = workingData.Stream.DataItems.GetEnumerator();
				var rankEnumerator = rankStream.DataItems.GetEnumerator();
				
				rankEnumerator.MoveNext();
				ValueItem currentValueItem = null;
				ValueItem previousValueItem = null;
				RankItem currentRankItem = rankEnumerator.Current;

				var carryOverValueCaptor = new CarryOverValueCaptor();

				while (valueEnumerator.MoveNext())
				{
					currentValueItem = valueEnumerator.Current;

					if (currentValueItem == null)
						break;

					RankItem prevRankItem = null;
					var rankItemTimeDeltas = new List<RankItemTimeDelta>();

					// Consumes every rank item strictly earlier than this value; one at the same
					// time waits for the next value.
					while (currentRankItem != null &&
					       currentRankItem.SessionElapsedTime < currentValueItem.SessionElapsedTime)
					{
						// The very first rank item, with no earlier rank or value, gets no share
						// because its interval has no known start.
						if (prevRankItem != null || previousValueItem != null)
						{
							long deltaTime = prevRankItem != null ?
								currentRankItem.SessionElapsedTime - prevRankItem.SessionElapsedTime : 
								currentRankItem.SessionElapsedTime - (previousValueItem.SessionElapsedTime - carryOverValueCaptor.Time);
							
							if (deltaTime != 0)
							{
								AddRankItemTimeDelta(rankItemTimeDeltas, currentRankItem, deltaTime);
							}
						}

						prevRankItem = rankEnumerator.Current;
						currentRankItem = rankEnumerator.MoveNext() ? rankEnumerator.Current : null;
					}

					// Span from the last rank item consumed to this value, or the value's whole
					// elapsed time when no rank item preceded it.
					long remainingTime = GetRemainingTime(prevRankItem, currentValueItem, rankItemTimeDeltas);

					var massToDispenseInBucket = currentValueItem.VariableNumber.SourceValue + carryOverValueCaptor.Value;

					var totalDeltaTime = rankItemTimeDeltas.Sum(x => x.DeltaTime) + remainingTime;

					// Example: ranks at 100, 200, 300, values 30 at 250 and 20 at 350. First
					// value: span 100 plus 50 remaining, 30/150 = 0.2, so 20 goes to 200 and 10 is
					// carried with 50. Second: span 300 - 200 = 100, mass 30, 20 goes to 300, 10
					// is carried and flushed at 350.
					double weightPerMilliSecond = massToDispenseInBucket/totalDeltaTime;

					foreach (var rankItemTimeDelta in rankItemTimeDeltas)
					{
						var mass = weightPerMilliSecond*rankItemTimeDelta.DeltaTime;

						yield return CreateValueItem(
							massUnitOfMeasure,
							mass,
							rankItemTimeDelta.SessionElapsedTime,
							workingData.Id,
							representation);
					}

					// Reset follows the span loop and mass sum that read the carry; moving it
					// earlier would lose carried mass.
					carryOverValueCaptor.Reset();

					var deltaMass = weightPerMilliSecond*remainingTime;

					// With no rank item in this interval the whole mass is emitted at the value's
					// own time; otherwise the tail share waits for the next value.
					if (remainingTime > 0 && rankItemTimeDeltas.Count == 0)
					{
						yield return CreateValueItem(
							massUnitOfMeasure,
							deltaMass,
							currentValueItem.SessionElapsedTime,
							workingData.Id,
							workingData.Representation as VariableRepresentation);
					}
					else if (deltaMass > 0)
					{
						carryOverValueCaptor.Update(deltaMass, remainingTime);
					}

					previousValueItem = currentValueItem;
				}

				// Flushes the last value's tail share at its time; if a null item stopped the
				// loop, currentValueItem is null and nothing is flushed.
				if (currentValueItem != null && carryOverValueCaptor.Time > 0)
				{
					yield return CreateValueItem(
						massUnitOfMeasure,
						carryOverValueCaptor.Value,
						currentValueItem.SessionElapsedTime,
						workingData.Id,
						workingData.Representation as VariableRepresentation);
				}
			}
		}

		private static void AddRankItemTimeDelta(List<RankItemTimeDelta> rankItemTimeDeltas, IDataItem currentRankItem,
			long deltaTime)
		{
			rankItemTimeDeltas.Add(new RankItemTimeDelta
			{
				SessionElapsedTime = currentRankItem.SessionElapsedTime,
				DeltaTime = Math.Abs(deltaTime),
			});
		}

		private static long GetRemainingTime(IDataItem prevRankItem, IDataItem currentValueItem, List<RankItemTimeDelta> rankItemTimeDeltas)
		{
			long remainingTime = 0;

			if (prevRankItem != null && currentValueItem.SessionElapsedTime > prevRankItem.SessionElapsedTime)
			{
				remainingTime = currentValueItem.SessionElapsedTime - prevRankItem.SessionElapsedTime;
			}
			else if (rankItemTimeDeltas.Count == 0)
			{
				remainingTime = currentValueItem.SessionElapsedTime;
			}
			return Math.Abs(remainingTime);
		}

		private static ValueItem CreateValueItem(
			UnitOfMeasure massUnitOfMeasure,
			double value,
			long sessionElapsedTime,
			long workingDataId,
			VariableRepresentation representation)
		{
			return new ValueItem(0L)
			{
				VariableNumber = new VariableNumber(representation, massUnitOfMeasure, value),
				SessionElapsedTime = sessionElapsedTime,
				WorkingDataId = workingDataId
			};
		}
	}

	public class RankItemTimeDelta
	{
		public long SessionElapsedTime { get; set; }
		public long DeltaTime { get; set; }
	}
}
