/*
 * Keeps setup guidances in the base list lo over a field file bound by BindNative; each method
 * that creates a guidance throws NullReferenceException while no file is bound. AddGuidance copies
 * an incoming guidance into the file through AddSwathRecord and wraps the record the file returns.
 * The NewSetupGuidance overloads have the file create a fresh swath setup instead. Lookups return
 * the first match by SUID or by name.
 */
using System;
using System.Collections;
using System.Linq;
using BelviTia;

/// <summary>
/// Guidance collection bound to a field file. AddGuidance and the NewSetupGuidance overloads give
/// each guidance they build this collection's parent field.
/// </summary>
internal class SetupGuidanceCollection : DataCollectionBase<ICNHV2SetupGuidance>, ICNHV2SetupGuidanceColl, IEnumerable
{
	public FieldFile Native;

	protected SetupField ParentField;

	public void SetParentField(SetupField parentField)
	{
		ParentField = parentField;
	}

	public void BindNative(FieldFile native)
	{
		Native = native;
	}

	public bool IsGuidanceInColl(ref string SUID, ref ICNHV2SetupGuidance Guide)
	{
		string a = string.Empty;
		bool result = false;
		for (int i = 0; i < lo.Count() && !result; i++)
		{
			a = lo[i].SUID;
			if (SUID == a)
			{
				Guide = lo[i];
				result = true;
			}
		}
		return result;
	}

	public bool IsGuidanceInColl(string Name, ref ICNHV2SetupGuidance Guide)
	{
		string a = string.Empty;
		bool result = false;
		for (int i = 0; i < lo.Count() && !result; i++)
		{
			a = lo[i].Name;
			if (Name == a)
			{
				Guide = lo[i];
				result = true;
			}
		}
		return result;
	}

	public void AddGuidance(ICNHV2Guidance Guidance, out ICNHV2SetupGuidance ppSG)
	{
		if (Native == null)
		{
			throw new NullReferenceException();
		}
		SetupGuidance setupGuidance = new SetupGuidance();
		// Guidance has to be a GuidanceSource or the cast throws.
		GuidanceNative source = ((GuidanceSource)Guidance).c();
		GuidanceNative added = Native.AddSwathRecord(source);
		setupGuidance.BindNative(added);
		// ParentField is whatever SetParentField last set and may be null, in which case the
		// guidance's Datum and CreateDatum throw.
		setupGuidance.SetParentField(ParentField);
		ppSG = setupGuidance;
		lo.Add(setupGuidance);
	}

	public ICNHV2SetupGuidance NewSetupGuidance()
	{
		if (Native == null)
		{
			throw new NullReferenceException();
		}
		// A fresh SUID is generated here. The other overload takes the caller's SUID without
		// checking lo for it.
		string sUID = V2_SUID.GenerateSUID();
		GuidanceNative guidanceNative = Native.CreateSwathSetup(sUID);
		SetupGuidance setupGuidance = new SetupGuidance();
		setupGuidance.BindNative(guidanceNative);
		setupGuidance.SetParentField(ParentField);
		lo.Add(setupGuidance);
		return setupGuidance;
	}

	public ICNHV2SetupGuidance NewSetupGuidance(string SUID)
	{
		if (Native == null)
		{
			throw new NullReferenceException();
		}
		GuidanceNative guidanceNative = Native.CreateSwathSetup(SUID);
		SetupGuidance setupGuidance = new SetupGuidance();
		setupGuidance.BindNative(guidanceNative);
		setupGuidance.SetParentField(ParentField);
		lo.Add(setupGuidance);
		return setupGuidance;
	}
}
