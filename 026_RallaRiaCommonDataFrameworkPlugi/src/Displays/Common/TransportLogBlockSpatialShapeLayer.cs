/*
 * Exposes a transport log block as a point shape layer whose per-point values include a
 * millisecond time. Storage and cursor movement are handed to a DefPointShapeLayer in arcdeg
 * units, which Initialize creates. Initialize also records the navigation reference behind the
 * Latitude, Longitude, DeltaDistance and DeltaTime properties. It must run before any other
 * member. Unlike the task region layer, the time value here has no cascade source and no start
 * time to offset from.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	public class TransportLogBlockSpatialShapeLayer : ITransportLogBlockSpatialShapeLayer
	{
		private static readonly UnitOfMeasure _arcdegUOM = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];

		private static readonly UnitOfMeasure _msUOM = UnitSystemManager.Instance.UnitOfMeasures["ms"];

		private DefPointShapeLayer _baseShapeLayer;

		private ISpatialValueNumber _time;

		/// <summary>
		/// Set once by Initialize and held as given. The navigation properties read its values, so
		/// using them before Initialize dereferences a null field.
		/// </summary>
		private INavigationReference _activeNavRef;

		public ISpatialValueRepresentationNumber Latitude
		{
			get
			{
				return _activeNavRef.Latitude;
			}
		}

		public ISpatialValueRepresentationNumber Longitude
		{
			get
			{
				return _activeNavRef.Longitude;
			}
		}

		public ISpatialValueRepresentationNumber DeltaDistance
		{
			get
			{
				return _activeNavRef.DeltaDistance;
			}
		}

		public ISpatialValueNumber DeltaTime
		{
			get
			{
				return _activeNavRef.DeltaTime;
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

		public long ShapeCount
		{
			get
			{
				return _baseShapeLayer.ShapeCount;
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

		public ISpatialValueNumber SpatialValueTime
		{
			get
			{
				return _time;
			}
		}

		public void Initialize(INavigationReference activeNavRef)
		{
			_activeNavRef = activeNavRef;
			_baseShapeLayer = new DefPointShapeLayer(_arcdegUOM, _arcdegUOM);
			// The time value is added with ms as both its source and target unit, and with no
			// cascade source.
			_time = AddSpatialValue(_msUOM, _msUOM, null);
		}

		public ISpatialValueNumber AddSpatialValue(UnitOfMeasure sourceUOM, UnitOfMeasure targetUOM, ISpatialValue spatialValueCascade)
		{
			return _baseShapeLayer.AddSpatialValue(sourceUOM, targetUOM);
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
		/// Each call starts a new shape holding one part with one point, so every coordinate pair
		/// becomes its own shape.
		/// </summary>
		public void AddXY(double x, double y)
		{
			NewShape().NewPart().NewPoint().SetXY(x, y);
		}

		/// <summary>
		/// Nothing to release here, since this layer keeps no parent reference.
		/// </summary>
		public void CompleteQueuing()
		{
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
