/*
 * Holds up to twelve setup markers whose records come from the MarkerSetupFile given to
 * SetFactory. The lookup returns the first marker with a matching SUID.
 */
using System;
using System.Collections;
using BelviTia;

internal class SetupMarkerCollection : DataCollectionBase<ICNHV2SetupMarker>, ICNHV2SetupMarkerColl, IEnumerable
{
	protected MarkerSetupFile Factory;

	public void SetFactory(MarkerSetupFile factory)
	{
		Factory = factory;
	}

	public void NewSetupMarker(out ICNHV2SetupMarker Marker)
	{
		// With twelve markers already in lo, the next call throws before the factory is used. The
		// two overloads report this with different message resources.
		if (lo.Count >= 12)
		{
			throw new Exception(StringResources.LookupString(10035));
		}
		SetupMarker setupMarker = new SetupMarker();
		// This overload passes null to CreateMarker, where the other passes the caller's SUID.
		MarkerRecord record = Factory.CreateMarker(null);
		setupMarker.BindNative(record);
		lo.Add(setupMarker);
		Marker = setupMarker;
	}

	public void NewSetupMarker(out ICNHV2SetupMarker Marker, string SUID)
	{
		if (lo.Count >= 12)
		{
			throw new Exception(StringResources.LookupString(10209));
		}
		SetupMarker setupMarker = new SetupMarker();
		MarkerRecord record = Factory.CreateMarker(SUID);
		setupMarker.BindNative(record);
		lo.Add(setupMarker);
		Marker = setupMarker;
	}

	public bool IsSetupMarkerInColl(ref string SUID, ref ICNHV2SetupMarker Marker)
	{
		bool result = false;
		for (int i = 0; i < lo.Count && !result; i++)
		{
			string a = lo[i].SUID;
			if (SUID == a)
			{
				Marker = lo[i];
				result = true;
			}
		}
		return result;
	}
}
