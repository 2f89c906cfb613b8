/*
 * Wraps a grower setup record: Name and SUID read it directly and fail if none is bound, while
 * setting Name on an unbound grower does nothing.
 */
using BelviTia;

internal class SetupGrower : ICNHV2SetupGrower
{
	protected GrowerSetupRecord Native;

	protected PropertyCollection Properties;

	public void BindNative(GrowerSetupRecord native)
	{
		Native = native;
	}

	public string Name
	{
		get
		{
			return Native.GetGrowerName();
		}
		set
		{
			if (Native != null)
			{
				Native.SetGrowerName(value);
			}
		}
	}

	public string SUID => Native.GetIdString();

	public ICNHV2SetupPropertyColl AdditionalProperties
	{
		get
		{
			if (Properties == null)
			{
				PropertyCollection item = new PropertyCollection();
				Properties = item;
			}
			return Properties;
		}
	}

	public GrowerSetupRecord GetNative()
	{
		return Native;
	}
}
