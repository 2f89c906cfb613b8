/*
 * Exposes one obstacle record, mapping its native flags to obstacle and polygon types. The polygon
 * and the property collection are built on first read and cached. Datum and CreateDatum need the
 * parent field from SetParentField. They go through its PathDatums keyed by the record's numeric
 * id and attach the obstacle's native record to the datum's native object.
 */
using System;
using BelviTia;

internal class SetupObstacle : ICNHV2SetupObstacle
{
	protected ObstacleNative Native;

	protected PolygonNative PolygonCache;

	protected PropertyCollection PropertyCollection;

	protected SetupField ParentField;

	public void BindNative(ObstacleNative native)
	{
		Native = native;
	}

	public void SetParentField(SetupField parentField)
	{
		ParentField = parentField;
	}

	public ICNHV2SpatialPolygon SpatialPolygon
	{
		get
		{
			if (PolygonCache == null)
			{
				PolygonNative item = new PolygonNative();
				// A true g() gives an outer polygon; otherwise the points become a polyline.
				if (Native.g())
				{
					item.a(Native.i(), CNHV2PolygonType.CNHV2PolygonTypePolygonOuter, true);
				}
				else
				{
					item.a(Native.i(), CNHV2PolygonType.CNHV2PolygonTypePolyline, true);
				}
				PolygonCache = item;
			}
			return PolygonCache;
		}
	}

	public string Name
	{
		get
		{
			return Native.l();
		}
		set
		{
			Native.m(value);
		}
	}

	public ICNHV2SetupPropertyColl AdditionalProperties
	{
		get
		{
			if (PropertyCollection == null)
			{
				PropertyCollection item = new PropertyCollection();
				PropertyCollection = item;
			}
			return PropertyCollection;
		}
	}

	public CNHV2ObstacleType ObstacleType
	{
		get
		{
			// A set flag reads as a warning, and a clear flag as a plain obstacle.
			if (Native.e())
			{
				return CNHV2ObstacleType.CNHV2ObstacleTypeWarning;
			}
			return CNHV2ObstacleType.CNHV2ObstacleTypeObstacle;
		}
		// The native flag is set only when the assigned value is the warning type.
		set
		{
			Native.f(value == CNHV2ObstacleType.CNHV2ObstacleTypeWarning);
		}
	}

	public DateTime DateCreated => Native.GetTimestamp();

	public CNHV2BoundaryObstacleType ObstacleSubType
	{
		get
		{
			// An unbound obstacle reports Undefined here, while the other members throw.
			if (Native == null)
			{
				return CNHV2BoundaryObstacleType.CNHV2BoundaryObstacleTypeUndefined;
			}
			return (CNHV2BoundaryObstacleType)Native.n();
		}
		set
		{
			// The enum is narrowed to a byte, so values above 255 wrap in the default unchecked
			// context.
			byte subType = (byte)value;
			Native.o(subType);
		}
	}

	public ICNHV2SetupDatum Datum
	{
		get
		{
			if (Native == null || ParentField == null)
			{
				throw new NullReferenceException();
			}
			ICNHV2SetupDatum Datum = null;
			DatumCollection datums = ParentField.PathDatums;
			if (datums != null)
			{
				double key = Native.GetId();
				// The native record is attached only when the lookup finds a datum. If PathDatums
				// is null, the result is null.
				if (datums.e.b(key, ref Datum))
				{
					((ObstacleDatumNative)((DatumEntry)Datum).b()).f(Native);
				}
			}
			return Datum;
		}
	}

	public ICNHV2SetupDatum CreateDatum()
	{
		if (Native == null || ParentField == null)
		{
			throw new NullReferenceException();
		}
		// Throws NullReferenceException when the field has no definition file, because PathDatums
		// is then null.
		DatumEntry datum = ParentField.PathDatums.e.c();
		datum.c = Native.GetId();
		ObstacleDatumNative datumNative = (ObstacleDatumNative)datum.b();
		datumNative.f(Native);
		return datum;
	}
}
