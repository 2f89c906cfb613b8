/*
 * Presents a log task region as a layer of point shapes, each carrying a timestamp and navigation
 * readings. The shapes and their per-point values are kept in a DefPointShapeLayer in arcdeg
 * units. The start time lives on the task region, and each point's time is stored as a millisecond
 * offset from it. Navigation readings come through the task region's active navigation reference,
 * fetched again on each access. The constructor only stores the region, so Initialize must run
 * before any shape, value or time member, because it creates the base layer and the time value.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	public class TaskRegionSpatialShapeLayer : ILogTaskRegionSpatialShapeLayer
	{
		private static readonly UnitOfMeasure _arcdegUOM = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];

		private static readonly UnitOfMeasure _msUOM = UnitSystemManager.Instance.UnitOfMeasures["ms"];

		private InitialBlockTypeLogTaskRegion _taskRegion;

		/// <summary>
		/// Cascade source passed to Initialize; CompleteQueuing sets it back to null.
		/// </summary>
		private TaskRegionSpatialShapeLayer _parent;

		private DefPointShapeLayer _baseShapeLayer;

		private ISpatialValueNumber _time;

		public ILogTaskRegionSpatialShapeLayer Parent
		{
			get
			{
				return _parent;
			}
		}

		/// <summary>
		/// Read and written straight through the task region's LocalTimeStamp, so this value is
		/// shared with anything else using that region.
		/// </summary>
		public DateTime StartTime
		{
			get
			{
				return _taskRegion.LocalTimeStamp;
			}
			set
			{
				_taskRegion.LocalTimeStamp = value;
			}
		}

		/// <summary>
		/// ToUniversalTime treats an Unspecified kind as local time; the setter converts back to
		/// local before storing.
		/// </summary>
		public DateTime UtcStartTime
		{
			get
			{
				return StartTime.ToUniversalTime();
			}
			set
			{
				StartTime = value.ToLocalTime();
			}
		}

		public ISpatialValueNumber SpatialValueTime
		{
			get
			{
				return _time;
			}
		}

		/// <summary>
		/// Adds the stored millisecond offset to StartTime. For example, a start of 10:00:00 plus a
		/// target value of 1500 gives 10:00:01.5. The int cast drops any fraction of a millisecond.
		/// If no time value has been stored yet, the result is the DateTime minimum (year 1,
		/// midnight).
		/// </summary>
		public DateTime Time
		{
			get
			{
				if (_time != null && _time.Value != null)
				{
					return StartTime + new TimeSpan(0, 0, 0, 0, (int)_time.Value.TargetValue);
				}
				return new DateTime(1, 1, 1, 0, 0, 0, 0);
			}
			set
			{
				BaseNumber baseNumber = new BaseNumber(_msUOM, 0.0);
				// If no start time has been set yet, the first time written becomes the start, so
				// its offset is zero.
				if (StartTime == default(DateTime))
				{
					StartTime = value;
				}
				// The offset is value minus StartTime in milliseconds. A start of 10:00:00 and a
				// value of 10:00:02.25 store 2250, and a time before the start gives a negative
				// offset.
				baseNumber = new BaseNumber(_msUOM, (value - StartTime).TotalMilliseconds);
				_time.Value = new BaseNumber(baseNumber.SourceUnitOfMeasure, baseNumber.SourceValue);
				// Setting the target to ms makes TargetValue, which the getter reads, come back in
				// milliseconds.
				_time.Value.SetTarget(_msUOM);
			}
		}

		/// <summary>
		/// Converts the local Time result; when no time is stored, the minimum value is converted
		/// as well.
		/// </summary>
		public DateTime UtcTime
		{
			get
			{
				return Time.ToUniversalTime();
			}
			set
			{
				Time = value.ToLocalTime();
			}
		}

		/// <summary>
		/// Fetched from the task region on every read, so the navigation properties below follow
		/// whichever reference is active at the moment they are read.
		/// </summary>
		private INavigationReference ActiveNavRef
		{
			get
			{
				return _taskRegion.GetActiveNavigationReference();
			}
		}

		public ISpatialValueRepresentationNumber Latitude
		{
			get
			{
				return ActiveNavRef.Latitude;
			}
		}

		public ISpatialValueRepresentationNumber Longitude
		{
			get
			{
				return ActiveNavRef.Longitude;
			}
		}

		public ISpatialValueRepresentationNumber DeltaDistance
		{
			get
			{
				return ActiveNavRef.DeltaDistance;
			}
		}

		public ISpatialValueNumber DeltaTime
		{
			get
			{
				return ActiveNavRef.DeltaTime;
			}
		}

		public ISpatialValueRepresentationNumber Heading
		{
			get
			{
				return ActiveNavRef.Heading;
			}
		}

		public ISpatialValueRepresentationNumber Elevation
		{
			get
			{
				return ActiveNavRef.Elevation;
			}
		}

		public ISpatialValueRepresentationNumber GPSAccuracy
		{
			get
			{
				return ActiveNavRef.GPSAccuracy;
			}
		}

		public ISpatialValueRepresentationNumber GPSVerticalAccuracy
		{
			get
			{
				return ActiveNavRef.GPSVerticalAccuracy;
			}
		}

		public ISpatialValueDefinedType SignalType
		{
			get
			{
				return ActiveNavRef.SignalType;
			}
		}

		public IShape CurrentShape
		{
			get
			{
				return _baseShapeLayer.CurrentShape;
			}
		}

		public SpatialLayerType SpatialLayerType
		{
			get
			{
				return _baseShapeLayer.SpatialLayerType;
			}
		}

		public SpatialShapeLayerType ShapeLayerType
		{
			get
			{
				return _baseShapeLayer.ShapeLayerType;
			}
		}

		public ISpatialExtent Extent
		{
			get
			{
				return _baseShapeLayer.Extent;
			}
		}

		public UnitOfMeasure TargetUnitOfMeasure
		{
			get
			{
				return _baseShapeLayer.TargetUnitOfMeasure;
			}
		}

		public long ShapeCount
		{
			get
			{
				return _baseShapeLayer.ShapeCount;
			}
		}

		public TaskRegionSpatialShapeLayer(InitialBlockTypeLogTaskRegion taskRegion)
		{
			ModelUtil.VerifyNotNull(taskRegion, "taskRegion");
			_taskRegion = taskRegion;
		}

		/// <summary>
		/// Must be called after construction and before any other use. The time value is the first
		/// value added to the new layer.
		/// </summary>
		public void Initialize(TaskRegionSpatialShapeLayer cascadeSource)
		{
			_parent = cascadeSource;
			_baseShapeLayer = new DefPointShapeLayer(_arcdegUOM, _arcdegUOM);
			_time = AddSpatialValue(_msUOM, _msUOM, (_parent != null) ? _parent.SpatialValueTime : null);
		}

		public ISpatialValueNumber AddSpatialValue(UnitOfMeasure sourceUOM, UnitOfMeasure targetUOM, ISpatialValue spatialValueCascade)
		{
			return _baseShapeLayer.AddSpatialValue(sourceUOM, targetUOM);
		}

		public ISpatialValueNumber AddSpatialICValue(UnitOfMeasure sourceUOM, UnitOfMeasure targetUOM, ISpatialValue spatialValueCascade)
		{
			return _baseShapeLayer.AddSpatialICValue(sourceUOM, targetUOM);
		}

		public ISpatialValueInt32 AddSpatialValueInt32(ISpatialValue spatialValueCascade)
		{
			return _baseShapeLayer.AddSpatialValueInt32();
		}

		public ISpatialValueBool AddSpatialValueBool(ISpatialValue spatialValueCascade)
		{
			return _baseShapeLayer.AddSpatialValueBool();
		}

		public ISpatialValueRepresentationNumber AddSpatialValueRepresentationNumber(VariableRepresentation vr, UnitOfMeasure sourceUOM, UnitOfMeasure targetUOM, ISpatialValue spatialValueCascade)
		{
			return _baseShapeLayer.AddSpatialValueRepresentationNumber(vr, sourceUOM, targetUOM);
		}

		public ISpatialValueDefinedType AddSpatialValueDefinedType(DefinedRepresentation dr, ISpatialValue spatialValueCascade)
		{
			return _baseShapeLayer.AddSpatialValueDefinedType(dr);
		}

		/// <summary>
		/// Each call creates a new shape holding one part with one point, so the layer stores one
		/// shape per point.
		/// </summary>
		public void AddXY(double x, double y)
		{
			NewShape().NewPart().NewPoint().SetXY(x, y);
		}

		/// <summary>
		/// Only drops the parent reference; the shapes and values already added stay in the base
		/// layer.
		/// </summary>
		public void CompleteQueuing()
		{
			_parent = null;
		}

		public void ResetShapeCursor()
		{
			_baseShapeLayer.ResetShapeCursor();
		}

		public bool MoveToNextShape()
		{
			return _baseShapeLayer.MoveToNextShape();
		}

		public IShape NewShape()
		{
			return _baseShapeLayer.NewShape();
		}
	}
}
