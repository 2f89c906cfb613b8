/*
 * Keeps the setup fields of a farm setup file in the base list lo, creating each field's native
 * record through the FarmSetupFile given to SetFactory. Adding or creating a field without a
 * factory throws NullReferenceException, and lookups return the first field whose SUID or name
 * matches.
 */
using System;
using System.Collections;
using BelviTia;

internal class SetupFieldCollection : DataCollectionBase<ICNHV2SetupField>, ICNHV2SetupFieldColl, IEnumerable
{
	public FarmSetupFile Factory;

	public void SetFactory(FarmSetupFile factory)
	{
		Factory = factory;
	}

	public bool IsFieldInColl(ref string SUID, ref ICNHV2SetupField Field)
	{
		bool result = false;
		for (int i = 0; i < lo.Count && !result; i++)
		{
			string a = lo[i].SUID;
			if (SUID == a)
			{
				Field = lo[i];
				result = true;
			}
		}
		return result;
	}

	public bool IsFieldInColl(string Name, ref ICNHV2SetupField Field)
	{
		bool result = false;
		for (int i = 0; i < lo.Count && !result; i++)
		{
			string a = lo[i].Name;
			if (Name == a)
			{
				Field = lo[i];
				result = true;
			}
		}
		return result;
	}

	public void AddField(ICNHV2Field Fd, out ICNHV2SetupField ppSF)
	{
		if (Factory == null)
		{
			throw new NullReferenceException();
		}
		SetupField setupField = new SetupField();
		// Fd has to be a FieldRecord. Its file is copied through the factory, and the new setup
		// field wraps that copy.
		FieldFile sourceFile = ((FieldRecord)Fd).b();
		FieldFile copy = Factory.CopyRecord(sourceFile);
		setupField.BindNative(copy);
		lo.Add(setupField);
		ppSF = setupField;
	}

	public void NewSetupField(out ICNHV2SetupField SetupField)
	{
		if (Factory == null)
		{
			throw new NullReferenceException();
		}
		FieldFile fieldFile = Factory.CreateRecord();
		SetupField setupField = new SetupField();
		setupField.BindNative(fieldFile);
		lo.Add(setupField);
		SetupField = setupField;
	}

	public void NewSetupField(out ICNHV2SetupField SetupField, string Name)
	{
		ICNHV2SetupField Field = null;
		// The ref overload compares against SUIDs, so this rejects a name already used as some
		// field's SUID; the name then becomes the new record's id.
		if (IsFieldInColl(ref Name, ref Field))
		{
			throw new Exception(StringResources.LookupString(10052) + Name + StringResources.LookupString(10100) + Field.Name);
		}
		if (Factory == null)
		{
			throw new NullReferenceException();
		}
		FieldFile fieldFile = Factory.CreateRecordWithId(Name);
		SetupField setupField = new SetupField();
		setupField.BindNative(fieldFile);
		lo.Add(setupField);
		SetupField = setupField;
	}
}
