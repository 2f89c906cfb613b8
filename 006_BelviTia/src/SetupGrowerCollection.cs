/*
 * Holds setup growers in lo, with native records coming from the GrowerSetupFile given to
 * SetFactory. No method checks the factory, so using one before SetFactory fails on the null
 * reference. Lookups return the first grower matching by SUID or by name.
 */
using System;
using System.Collections;
using BelviTia;

internal class SetupGrowerCollection : DataCollectionBase<ICNHV2SetupGrower>, ICNHV2SetupGrowerColl, IEnumerable
{
	protected GrowerSetupFile Factory;

	public bool IsGrowerInColl(ref string SUID, ref ICNHV2SetupGrower ppSG)
	{
		bool result = false;
		string a = string.Empty;
		for (int i = 0; i < lo.Count && !result; i++)
		{
			a = lo[i].SUID;
			if (SUID == a)
			{
				ppSG = lo[i];
				result = true;
			}
		}
		return result;
	}

	public bool IsGrowerInColl(string Name, ref ICNHV2SetupGrower ppSG)
	{
		bool result = false;
		string a = string.Empty;
		for (int i = 0; i < lo.Count && !result; i++)
		{
			a = lo[i].Name;
			if (Name == a)
			{
				ppSG = lo[i];
				result = true;
			}
		}
		return result;
	}

	public void NewSetupGrower(out ICNHV2SetupGrower ppSG)
	{
		SetupGrower setupGrower = new SetupGrower();
		// The wrapped record is whatever the factory's GetRecordType returns.
		setupGrower.BindNative(Factory.GetRecordType());
		lo.Add(setupGrower);
		ppSG = setupGrower;
	}

	public void NewSetupGrower(out ICNHV2SetupGrower ppSG, string Name)
	{
		ICNHV2SetupGrower Grower = null;
		// As in the field collection, the name is checked against existing SUIDs and then used as
		// the new grower's id.
		if (IsGrowerInColl(ref Name, ref Grower))
		{
			throw new Exception(StringResources.LookupString(9992) + Name + StringResources.LookupString(10047) + Grower.Name);
		}
		SetupGrower setupGrower = new SetupGrower();
		GrowerSetupRecord record = Factory.CreateGrowerWithId(Name);
		setupGrower.BindNative(record);
		lo.Add(setupGrower);
		ppSG = setupGrower;
	}

	public void SetFactory(GrowerSetupFile factory)
	{
		Factory = factory;
	}

	public void AddGrower(ICNHV2Grower Grower, out ICNHV2SetupGrower ppSG)
	{
		SetupGrower setupGrower = new SetupGrower();
		// Grower must be a GrowerSource. Its record goes through the factory's AddGrower with
		// false, and the record returned is the one wrapped.
		GrowerSetupRecord record = ((GrowerSource)Grower).b();
		record = Factory.AddGrower(record, false);
		setupGrower.BindNative(record);
		lo.Add(setupGrower);
		ppSG = setupGrower;
	}
}
