/*
 * Wraps a marker record so its name, SUID and latch state read and write the record; those
 * accessors throw NullReferenceException before BindNative. The latched getter reads the record's
 * MarkDeleted value, while the setter calls SetLatched. pVal is a property collection created on
 * first read and not tied to the record.
 */
using System;
using BelviTia;

internal class SetupMarker : ICNHV2SetupMarker
{
	protected MarkerRecord Native;

	protected PropertyCollection ExtraProperties;

	public void BindNative(MarkerRecord native)
	{
		Native = native;
	}

	public string Name
	{
		get
		{
			if (Native != null)
			{
				return Native.GetName2();
			}
			throw new NullReferenceException();
		}
		set
		{
			if (Native == null)
			{
				throw new NullReferenceException();
			}
			Native.SetName2(value);
		}
	}

	public string SUID
	{
		get
		{
			if (Native != null)
			{
				return Native.GetIdString();
			}
			throw new NullReferenceException();
		}
	}

	public bool IsLatched
	{
		get
		{
			if (Native != null)
			{
				return Native.MarkDeleted();
			}
			throw new NullReferenceException();
		}
		set
		{
			if (Native == null)
			{
				throw new NullReferenceException();
			}
			Native.SetLatched(value);
		}
	}

	public ICNHV2SetupPropertyColl pVal
	{
		get
		{
			if (ExtraProperties == null)
			{
				ExtraProperties = new PropertyCollection();
			}
			return ExtraProperties;
		}
	}
}
