/*
 * Exposes one guidance record of a field, with nearly every property read and written straight on
 * the bound native record. Datum and CreateDatum also need the parent field. They go through its
 * FieldDatums and key the datum by this guidance's id string, so SetParentField must run first or
 * they throw NullReferenceException. The spatial point collection is built from the native points
 * on first read and then reused.
 */
using System;
using BelviTia;

internal class SetupGuidance : ICNHV2SetupGuidance
{
	protected SpatialPointCollection SpatialPoints;

	protected GuidanceNative Native;

	protected SetupField ParentField;

	public void BindNative(GuidanceNative native)
	{
		Native = native;
	}

	public void SetParentField(SetupField parentField)
	{
		ParentField = parentField;
	}

	public string Name
	{
		get
		{
			return Native.SwathName();
		}
		set
		{
			Native.SwathName(value);
		}
	}

	public string SUID => Native.GetIdString();

	public double RemarkDistance
	{
		get
		{
			return Native.RemarkDistance();
		}
		set
		{
			Native.RemarkDistance(value);
		}
	}

	public CNHV2SwathType SwathType
	{
		get
		{
			return (CNHV2SwathType)Native.SwathType();
		}
		set
		{
			Native.SwathType((GuidanceNative.V2_SwathType)value);
		}
	}

	public CNHV2DGPSType DGPSType => (CNHV2DGPSType)Native.DGPSType();

	public DateTime DateCreated
	{
		get
		{
			return Native.GetTimestamp();
		}
		set
		{
			Native.CreatedTime(value);
		}
	}

	public ICNHV2SpatialPointColl SpatialPointCollection
	{
		get
		{
			// An unbound guidance yields null here, while the other properties throw.
			if (Native == null)
			{
				return null;
			}
			if (SpatialPoints == null)
			{
				SpatialPointCollection item = new SpatialPointCollection();
				SpatialPoints = item;
				PolygonSpatial points = Native.Points();
				SpatialPoints.a(points, true);
			}
			return SpatialPoints;
		}
	}

	public DateTime DateModified
	{
		get
		{
			return Native.ModifedTime();
		}
		set
		{
			Native.ModifedTime(value);
		}
	}

	public double Heading
	{
		get
		{
			return Native.Heading();
		}
		set
		{
			Native.Heading(value);
		}
	}

	public double CircleRadius
	{
		get
		{
			return Native.CircleRadius();
		}
		set
		{
			Native.CircleRadius(value);
		}
	}

	public double SwathWidth
	{
		get
		{
			return Native.SwathWidth();
		}
		set
		{
			Native.SwathWidth(value);
		}
	}

	public int NumberOfHeadlands
	{
		get
		{
			return Native.NumHeadlands();
		}
		set
		{
			Native.NumHeadlands(value);
		}
	}

	public string SwathGroup
	{
		get
		{
			return Native.SwathGroup();
		}
		set
		{
			Native.SwathGroup(value);
		}
	}

	public int SwathNumber
	{
		get
		{
			return Native.SwathNumber();
		}
		set
		{
			Native.SwathNumber(value);
		}
	}

	public CNHV2MapTransformationType MapTransformationType
	{
		get
		{
			return (CNHV2MapTransformationType)Native.MapTransformationType();
		}
		set
		{
			Native.MapTransformationType((GuidanceNative.V2_MapTransformationType)value);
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
			// When the field has no map file, FieldDatums is null and the result is null.
			DatumCollection datums = ParentField.FieldDatums;
			if (datums != null)
			{
				string sid = Native.GetIdString();
				datums.e.a(sid, ref Datum);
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
		// Unlike Datum, this does not test FieldDatums for null, so a field without a map file
		// throws here.
		DatumEntry datum = ParentField.FieldDatums.e.c();
		datum.b_ = Native.GetIdString();
		return datum;
	}
}
