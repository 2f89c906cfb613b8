/*
 * Presents a native field file as an editable setup field. Name, SUID and area read and write the
 * file's field record. Child collections for tasks, properties, boundary, prescriptions, guidance,
 * obstacles, variety zones and datums are built on first use and kept in the protected fields.
 * BindNative has to run before any of this, because every accessor works through the bound file.
 * The Merge, Update and Import methods fold another field's data into this one: prescriptions and
 * guidance match by SUID and then by name, obstacles by name, and datums by name or value, while
 * boundary and variety zones keep the copy with the later timestamp.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelviTia;

internal class SetupField : ICNHV2SetupField
{
	protected FieldFile NativeField;

	protected SetupTasks TaskCollection;

	protected PropertyCollection Properties;

	protected PrescriptionCollection Prescriptions;

	protected BoundarySetup Boundary;

	protected SetupGuidanceCollection Guidance;

	protected SetupObstacleCollection Obstacles;

	protected VarietyZoneCollection VarietyZones;

	protected DatumCollection DatumsCache;

	protected DatumCollection PathDatumsCache;

	protected DatumCollection ZoneDatumsCache;

	public Dictionary<string, string> ExtraAttributes = new Dictionary<string, string>();

	/// <summary>
	/// Only the file reference is replaced. Cached child collections keep the file they were given
	/// when first built, so rebinding after reading a collection leaves that collection on the old
	/// file.
	/// </summary>
	public void BindNative(FieldFile native)
	{
		NativeField = native;
	}

	public string SUID
	{
		get
		{
			// Throws NullReferenceException when no file is bound or the file has no field record;
			// Name and Area check the same way.
			if (NativeField == null || NativeField.GetFieldRecord() == null)
			{
				throw new NullReferenceException();
			}
			return NativeField.GetFieldRecord().GetIdString();
		}
	}

	public string Name
	{
		get
		{
			if (NativeField == null || NativeField.GetFieldRecord() == null)
			{
				throw new NullReferenceException();
			}
			return NativeField.GetFieldRecord().GetFieldName();
		}
		set
		{
			if (NativeField == null || NativeField.GetFieldRecord() == null)
			{
				throw new NullReferenceException();
			}
			NativeField.GetFieldRecord().SetFieldName(value);
		}
	}

	public double Area
	{
		get
		{
			if (NativeField == null || NativeField.GetFieldRecord() == null)
			{
				throw new NullReferenceException();
			}
			return NativeField.GetFieldRecord().Stamp();
		}
		set
		{
			if (NativeField == null || NativeField.GetFieldRecord() == null)
			{
				throw new NullReferenceException();
			}
			NativeField.GetFieldRecord().SetArea(value);
		}
	}

	public ICNHV2SetupTaskColl SetupTaskCollection
	{
		get
		{
			if (TaskCollection == null)
			{
				TaskCollection = new SetupTasks();
				TaskCollection.a(NativeField);
			}
			return TaskCollection;
		}
	}

	public ICNHV2SetupPropertyColl AdditionalSetupProperties
	{
		get
		{
			if (Properties == null)
			{
				Properties = new PropertyCollection();
			}
			return Properties;
		}
	}

	public ICNHV2SetupBoundary SetupBoundary
	{
		get
		{
			if (Boundary == null)
			{
				Boundary = new BoundarySetup();
				// The getter asks for the polygons file with true, while UpdateBoundary passes
				// false and treats a null result as having no local boundary.
				PolygonsFile polygonsFile = NativeField.GetPolygonsFile(true);
				Boundary.a(polygonsFile);
				Boundary.b(this);
			}
			return Boundary;
		}
	}

	public ICNHV2SetupPrescriptionColl SetupPrescriptionCollection
	{
		get
		{
			if (Prescriptions == null)
			{
				Prescriptions = new PrescriptionCollection();
				Prescriptions.a(NativeField);
			}
			return Prescriptions;
		}
	}

	public ICNHV2SetupGuidanceColl SetupGuidanceCollection
	{
		get
		{
			if (Guidance == null)
			{
				Guidance = new SetupGuidanceCollection();
				Guidance.BindNative(NativeField);
				Guidance.SetParentField(this);
			}
			return Guidance;
		}
	}

	/// <summary>
	/// Null until CreateVarietyZones or ImportVarietyZones assigns it; this getter builds nothing.
	/// </summary>
	public ICNHV2SetupVarietyZones SetupVarietyZones => VarietyZones;

	public ICNHV2SetupVarietyZones CreateVarietyZones(double XMin, double XRes, double YMin, double YRes, int NumX, int NumY)
	{
		// Each call replaces any earlier zone collection. The grid origin, resolution and cell
		// counts go to the field's process file before that file is bound to the new collection.
		VarietyZones = new VarietyZoneCollection();
		ProcessFile processFile = NativeField.GetProcessFile(true);
		processFile.d(XMin, XRes, YMin, YRes, NumX, NumY);
		VarietyZones.a(processFile);
		return VarietyZones;
	}

	public object GetAdditionalInterface(CNHV2DAdditionalInterface AddInter)
	{
		object result = null;
		// Only the setup-obstacle interface is served and any other value yields null.
		// MergeObstacles reuses the collection created here, so whichever runs first decides which
		// settings file it is bound to.
		if (AddInter == CNHV2DAdditionalInterface.CNHV2AdditionalInterfaceSetupObstacle)
		{
			if (Obstacles == null)
			{
				Obstacles = new SetupObstacleCollection();
				ObstacleCollectionNative settingsFile = NativeField.GetSettingsFile(true);
				Obstacles.SetFactory(settingsFile);
			}
			result = Obstacles;
		}
		else
		{
			result = null;
		}
		return result;
	}

	public DatumCollection FieldDatums
	{
		get
		{
			// When the field has no map file this returns null without caching anything, so a
			// later call tries again.
			if (DatumsCache == null)
			{
				SwathVehicleDatumFile mapFile = NativeField.GetMapFile(true);
				if (mapFile == null)
				{
					return null;
				}
				DatumsCache = new DatumCollection();
				mapFile.GetRecordCount();
				DatumItem datum = mapFile.FindDatum();
				// If FindDatum returns null, the cache stays an empty collection.
				if (datum != null)
				{
					DatumCollection item = new DatumCollection();
					item.a(datum);
					DatumsCache = item;
				}
			}
			return DatumsCache;
		}
	}

	public DatumCollection PathDatums
	{
		get
		{
			if (PathDatumsCache == null)
			{
				ObstacleVehicleDatumFile definitionFile = NativeField.GetDefinitionFile(true);
				if (definitionFile == null)
				{
					return null;
				}
				PathDatumsCache = new DatumCollection();
				int num = definitionFile.GetRecordCount();
				// Each non-null datum replaces the cache with a new one-item collection, so only
				// the last datum found remains after the loop. With zero records the cache is an
				// empty collection.
				for (int i = 0; i < num; i++)
				{
					DatumItem datum = definitionFile.FindDatum();
					if (datum != null)
					{
						DatumCollection item = new DatumCollection();
						item.a(datum);
						PathDatumsCache = item;
					}
				}
			}
			return PathDatumsCache;
		}
	}

	public DatumCollection ZoneDatums
	{
		get
		{
			if (ZoneDatumsCache == null)
			{
				VehicleDatumFile vehicleDatumFile = NativeField.GetVehicleDatumFile(true);
				if (vehicleDatumFile == null)
				{
					return null;
				}
				ZoneDatumsCache = new DatumCollection();
				int num = vehicleDatumFile.GetRecordCount();
				// Same pattern as PathDatums, reading the vehicle datum file through
				// GetVehicleDatum.
				for (int i = 0; i < num; i++)
				{
					DatumItem datum = vehicleDatumFile.GetVehicleDatum();
					if (datum != null)
					{
						DatumCollection item = new DatumCollection();
						item.a(datum);
						ZoneDatumsCache = item;
					}
				}
			}
			return ZoneDatumsCache;
		}
	}

	public FieldFile GetNative()
	{
		return NativeField;
	}

	public void CopyProperties(ICNHV2PropertyColl properties)
	{
		// A property whose type is already in the collection keeps its current value. Only types
		// not yet present are added, taking the incoming type and value.
		foreach (ICNHV2Property item in properties)
		{
			ICNHV2SetupProperty Prop = null;
			CNHV2PropertyType type = item.Type;
			if (!AdditionalSetupProperties.IsPropertyInColl(type, ref Prop))
			{
				AdditionalSetupProperties.NewSetupProperty(out Prop);
				if (Prop != null)
				{
					Prop.Type = item.Type;
					Prop.Value = item.Value;
				}
			}
		}
	}

	public void MergePrescriptions(ICNHV2PrescriptionColl prescriptions, Dictionary<string, ICNHV2SetupProduct> products)
	{
		// Reading SetupPrescriptionCollection forces the lazy creation, so the cast always sees a
		// collection bound to this field.
		Prescriptions = (PrescriptionCollection)SetupPrescriptionCollection;
		foreach (ICNHV2Prescription item in prescriptions)
		{
			ICNHV2SetupPrescription ppptn = null;
			string Sid = item.SUID;
			// Example: an existing prescription named North with the same SUID, and an incoming
			// one named North 2 created later, is renamed North 2. If the incoming one is older,
			// or the names already agree, nothing changes.
			if (Prescriptions.IsPrescriptionInColl(ref Sid, ref ppptn))
			{
				if (item.Name == ppptn.Name)
				{
					continue;
				}
				if (item.DateCreated > ppptn.DateCreated)
				{
					ppptn.Name = item.Name;
				}
			}
			else if (!Prescriptions.IsPrescriptionInColl(item.Name, ref ppptn))
			{
				// Reached only when neither the SUID nor the name is present. A prescription that
				// matches by name under another SUID is left as it is.
				Prescriptions.b(item, out ppptn);
				try
				{
					// Single throws when products has no key equal to the prescription's
					// ProductSUID. The empty catch then leaves the new prescription without a
					// product SUID or form.
					KeyValuePair<string, ICNHV2SetupProduct> keyValuePair = products.Where((KeyValuePair<string, ICNHV2SetupProduct> x) => x.Key == item.ProductSUID).Single();
					ICNHV2SetupProduct value = keyValuePair.Value;
					if (value != null)
					{
						ppptn.ProductSUID = value.SUID;
						ppptn.ProductForm = value.Form;
					}
				}
				catch
				{
				}
			}
		}
	}

	public void UpdateBoundary(ICNHV2Boundary Bd)
	{
		if (Bd == null)
		{
			return;
		}
		// Unlike the SetupBoundary getter, this creates the boundary without a polygons file; both
		// branches below bind one.
		if (Boundary == null)
		{
			Boundary = new BoundarySetup();
			Boundary.b(this);
		}
		PolygonsFile polygonsFile = NativeField.GetPolygonsFile(false);
		// The incoming boundary wins when the field has no polygons file, or when the first local
		// record's timestamp is not later than Bd.DateCreated, equal times included. Only a
		// strictly newer local record is kept.
		if (polygonsFile == null || !(polygonsFile.GetRecord(0).GetTimestamp() > Bd.DateCreated))
		{
			// Bd has to be a BoundaryItem or the cast throws. Its polygons are duplicated into
			// this field's directory, and that copy becomes the field's polygons file.
			BoundaryItem boundaryItem = (BoundaryItem)Bd;
			string directory = NativeField.GetDirectory();
			PolygonsFile copy = (PolygonsFile)boundaryItem.c().Duplicate(directory, true);
			Boundary.a(copy);
			NativeField.SetPolygonsFile(copy);
		}
		else
		{
			Boundary.a(polygonsFile);
		}
	}

	/// <summary>
	/// Guidances are matched the same way as prescriptions. When the collection is first built
	/// here, it gets this field as its parent. Each new guidance is added to the native field file
	/// a second time, once through AddGuidance and again through AddSwathRecord.
	/// </summary>
	public void MergeGuidance(ICNHV2GuidanceColl Guidances)
	{
		// Built the same way as in the SetupGuidanceCollection getter, so the getter returns this
		// instance afterwards.
		if (Guidance == null)
		{
			Guidance = new SetupGuidanceCollection();
			Guidance.BindNative(NativeField);
			Guidance.SetParentField(this);
		}
		foreach (ICNHV2Guidance item in Guidances)
		{
			ICNHV2SetupGuidance Guide = null;
			string Sid = item.SUID;
			if (Guidance.IsGuidanceInColl(ref Sid, ref Guide))
			{
				if (item.Name == Guide.Name)
				{
					continue;
				}
				if (item.DateCreated > Guide.DateCreated)
				{
					Guide.Name = item.Name;
				}
			}
			else if (!Guidance.IsGuidanceInColl(item.Name, ref Guide))
			{
				// The incoming guidance has to be a GuidanceSource or the cast throws.
				GuidanceSource guidanceSource = (GuidanceSource)item;
				Guidance.AddGuidance(item, out Guide);
				GuidanceNative guidanceNative = guidanceSource.c();
				NativeField.AddSwathRecord(guidanceNative);
				((SetupGuidance)Guide).SetParentField(this);
			}
		}
	}

	public void ImportVarietyZones(FieldRecord FieldItem)
	{
		// Nothing happens when FieldItem.b() is null or has no process file.
		if (FieldItem.b() == null || FieldItem.b().GetProcessFile(false) == null)
		{
			return;
		}
		// The collection is created even when the process file turns out to be missing on disk
		// below.
		if (VarietyZones == null)
		{
			VarietyZones = new VarietyZoneCollection();
		}
		string text = FieldItem.b().GetProcessFile(false).GetFilePath();
		if (File.Exists(text))
		{
			ProcessFile processFile = ReadProcessFile(text, FieldItem.SUID);
			// The local copy's path is this field's directory joined with its own SUID plus the
			// suffix from string resource 10049.
			string filename = Path.Combine(GetNative().GetDirectory(), SUID + StringResources.LookupString(10049));
			// If the local copy's timestamp after Save is strictly later than the source's, the
			// import stops. Otherwise the source is duplicated over that path and bound to both
			// the zone collection and the field.
			if (File.Exists(filename) && ReadProcessFile(filename, SUID).Save().GetTimestamp() > processFile.Save().GetTimestamp())
			{
				return;
			}
			ProcessFile copy = (ProcessFile)processFile.Duplicate(Path.Combine(NativeField.GetDirectory(), SUID + StringResources.LookupString(10049)), true);
			VarietyZones.a(copy);
			NativeField.SetProcessFile(copy);
		}
	}

	private static ProcessFile ReadProcessFile(string path, string fieldSuid)
	{
		// The stream is closed when the method returns, so the ProcessFile must read whatever it
		// needs during construction.
		using (FileStream input = File.Open(path, FileMode.Open))
		{
			return new ProcessFile(new BinaryReader(input), path, Path.GetFileNameWithoutExtension(path), fieldSuid);
		}
	}

	public void MergeObstacles(FieldRecord FieldItem)
	{
		// The source's obstacle interface has to be an ObstacleItem. A null result means there is
		// nothing to merge.
		ObstacleItem obstacleColl = (ObstacleItem)FieldItem.GetAdditionalInterface(CNHV2DAdditionalInterface.CNHV2AdditionalInterfaceObstacle);
		if (obstacleColl == null)
		{
			return;
		}
		// On first use the collection is bound to the source field's settings file, not this
		// field's. It is then filled with a wrapper for each non-null record in that file, each
		// parented to this field.
		if (Obstacles == null)
		{
			Obstacles = new SetupObstacleCollection();
			ObstacleCollectionNative settingsFile = FieldItem.b().GetSettingsFile(false);
			Obstacles.SetFactory(settingsFile);
			int num = settingsFile.GetRecordCount();
			for (int i = 0; i < num; i++)
			{
				ObstacleNative obstacle = settingsFile.a(i);
				if (obstacle != null)
				{
					SetupObstacle item = new SetupObstacle();
					item.BindNative(obstacle);
					item.SetParentField(this);
					Obstacles.c(item);
					// After each wrapped record, and after each obstacle added below, this field's
					// settings file is replaced with a fresh duplicate of the source's settings
					// file placed in this field's directory.
					NativeField.SetSettingsFile((ObstacleCollectionNative)FieldItem.b().GetSettingsFile(false).Duplicate(NativeField.GetDirectory(), true));
				}
			}
		}
		foreach (ICNHV2Obstacle item2 in obstacleColl)
		{
			ICNHV2SetupObstacle Obstacle = null;
			// Obstacles match by name only.
			if (!Obstacles.IsNameInColl(item2.Name, ref Obstacle))
			{
				Obstacles.AddObstacle(item2, out Obstacle);
				((SetupObstacle)Obstacle).SetParentField(this);
				ObstacleSource obstacleSource = (ObstacleSource)item2;
				NativeField.SetSettingsFile((ObstacleCollectionNative)FieldItem.b().GetSettingsFile(false).Duplicate(NativeField.GetDirectory(), true));
			}
			else
			{
				if (item2.Name == Obstacle.Name)
				{
					continue;
				}
				if (item2.DateCreated > Obstacle.DateCreated)
				{
					Obstacle.Name = item2.Name;
				}
			}
		}
	}

	public void MergeFieldDatums(FieldRecord FieldItem)
	{
		DatumList fieldDatums = FieldItem.m;
		// A null source list leaves the field unchanged. On the first merge, the local map file
		// receives the datum FindDatum returns from the source's map file, and the cache is seeded
		// from the local file.
		if (fieldDatums != null)
		{
			SwathVehicleDatumFile mapFile = GetNative().GetMapFile(true);
			if (DatumsCache == null)
			{
				DatumsCache = new DatumCollection();
				SwathVehicleDatumFile sourceFile = FieldItem.b().GetMapFile(false);
				mapFile.AddRecord(sourceFile.FindDatum(), false);
				DatumsCache.a(mapFile.FindDatum());
			}
			mapFile.FindDatum();
			foreach (Datum item in fieldDatums.e)
			{
				ICNHV2SetupDatum setupDatum = null;
				// An incoming datum is added unless the lookup by DatumName reports a match. The
				// zone and path merges look up by DatumValue instead.
				if (!DatumsCache.e.a(item.DatumName, ref setupDatum))
				{
					DatumsCache.e.d(item, out setupDatum);
				}
			}
		}
	}

	public void MergeZoneDatums(FieldRecord FieldItem)
	{
		DatumList zoneDatums = FieldItem.o;
		if (zoneDatums != null)
		{
			VehicleDatumFile vehicleDatumFile = GetNative().GetVehicleDatumFile(true);
			if (ZoneDatumsCache == null)
			{
				ZoneDatumsCache = new DatumCollection();
				VehicleDatumFile sourceFile = FieldItem.b().GetVehicleDatumFile(false);
				vehicleDatumFile.AddRecord(sourceFile.GetVehicleDatum(), false);
				ZoneDatumsCache.a(vehicleDatumFile.GetVehicleDatum());
			}
			vehicleDatumFile.GetVehicleDatum();
			foreach (Datum item in zoneDatums.e)
			{
				ICNHV2SetupDatum setupDatum = null;
				if (!ZoneDatumsCache.e.b(item.DatumValue, ref setupDatum))
				{
					ZoneDatumsCache.e.d(item, out setupDatum);
				}
			}
		}
	}

	public void MergePathDatums(FieldRecord FieldItem)
	{
		DatumList pathDatums = FieldItem.n;
		if (pathDatums != null)
		{
			ObstacleVehicleDatumFile definitionFile = GetNative().GetDefinitionFile(true);
			if (PathDatumsCache == null)
			{
				PathDatumsCache = new DatumCollection();
				ObstacleVehicleDatumFile sourceFile = FieldItem.b().GetDefinitionFile(false);
				definitionFile.AddRecord(sourceFile.FindDatum(), false);
				PathDatumsCache.a(definitionFile.FindDatum());
			}
			definitionFile.FindDatum();
			foreach (Datum item in pathDatums.e)
			{
				ICNHV2SetupDatum setupDatum = null;
				if (!PathDatumsCache.e.b(item.DatumValue, ref setupDatum))
				{
					PathDatumsCache.e.d(item, out setupDatum);
				}
			}
		}
	}
}
