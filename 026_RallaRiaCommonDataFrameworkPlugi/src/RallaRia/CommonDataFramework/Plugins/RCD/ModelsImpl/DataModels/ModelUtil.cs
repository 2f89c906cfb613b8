/*
 * Provides static helpers for the RCD plugin's data models: it looks up entities, meters and
 * representations, converts between representation-based model values and their serialized column
 * and value forms, checks arguments, reads and writes XML, builds card directory paths, and copies
 * objects by reflection. Representation and unit conversions resolve through the shared
 * RepresentationManager and UnitSystemManager singletons, indexed by integer domain tag or by
 * domain ID string. The reflective copy starts at CreateShallowCopy and walks the source and
 * destination type hierarchies together, copying fields before properties at each level. Nearly
 * every helper returns null, default or an empty result for a null input instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;
using RallaRia.Representation;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using System.Xml;
using System.Reflection;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
	/// <summary>
	/// Stateless helper class; its only data are the constant name and file-pattern arrays below,
	/// shared read-only by all callers.
	/// </summary>
	public static class ModelUtil
	{
		#region Constants
		/// <summary>
		/// IsCooperatorRcdCardModel compares this against the upper-cased folder name, so a folder
		/// named "rcd" also matches.
		/// </summary>
		internal const string RcdDirName = "RCD";
		/// <summary>
		/// Wildcard patterns looked for directly inside a card directory by IsRcdCardModel.
		/// </summary>
		static readonly string[] RcdTopLevelFilePatterns = { "*.fdl", "*.fdd", "*.fdr", "*.tfc" };
		/// <summary>
		/// Wildcard patterns looked for inside subdirectories whose names parse as GUID strings.
		/// </summary>
		static readonly string[] RcdFieldLevelFilePatterns = { "*.SpatialCatalog", "*.fdData", "*.fdShape" };
		#endregion

		#region Finding
		/// <summary>
		/// Returns the first entity whose Guid ID equals id, or null when there is none or the
		/// collection is null.
		/// </summary>
		internal static TEntity FindById<TEntity>(ICollection<TEntity> entities, Guid id) 
			where TEntity : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.IEntity<Guid>
		{
			return Find<TEntity>(entities, delegate(TEntity entity) { return entity.ID == id; });
		}
		/// <summary>
		/// Integer-ID counterpart of the Guid lookup; it gives the same first-match and null
		/// results through Find.
		/// </summary>
		internal static TEntity FindById<TEntity>(ICollection<TEntity> entities, int id)
			where TEntity : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.INamedEntity<int>
		{
			return Find<TEntity>(entities, delegate(TEntity entity) { return entity.ID == id; });
		}
		/// <summary>
		/// Matches names with the == operator, which is ordinal and case-sensitive, so "Field" does
		/// not match "field".
		/// </summary>
		internal static TEntity FindByName<TEntity>(ICollection<TEntity> entities, string name) 
			where TEntity : RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.INamedEntity<Guid>
		{
			return Find<TEntity>(entities, delegate(TEntity entity){ return entity.Name == name; });
		}
		/// <summary>
		/// Predicate used by Find; it returns true for the entity being searched for.
		/// </summary>
		internal delegate bool EntityComparer<in TEntity>(TEntity entity);
		/// <summary>
		/// Scans in the collection's enumeration order and returns the first entity that satisfies
		/// the comparer. A null collection or no match gives default(TEntity), which is null for
		/// reference types.
		/// </summary>
		internal static TEntity Find<TEntity>(ICollection<TEntity>entities, EntityComparer<TEntity>comparer)
		{
			if(entities != null)
			{
				foreach(TEntity e in entities)
				{
					if(comparer(e))
					{
						return e;
					}
				}
			}
			return default(TEntity);
		}
		/// <summary>
		/// Searches one entity's instance collection for the instance identified by a token.
		/// FindById and FindByName fit this shape.
		/// </summary>
		internal delegate TEntity EntityFinder<TEntity, in TToken>(ICollection<TEntity>entities, TToken token);
		/// <summary>
		/// Extracts the child instance collection from a parent entity so FindEntityInstance can
		/// hand it to a finder.
		/// </summary>
		internal delegate ICollection<TEntityInstance> EntityInstanceGetter<in TEntity, TEntityInstance>(TEntity entity);
		/// <summary>
		/// Finds an EntityInstance of type TEntityInstance from the given list of entities and a token.
		/// </summary>
		/// <typeparam name="TEntity">The type of entity to look for the instance in.</typeparam>
		/// <typeparam name="TEntityInstance">The type of instance to look for in the given entities.</typeparam>
		/// <typeparam name="TToken">The type of token object used to find the particular instance. 
		/// (Usually some sort of identifying object, like an Enum or string.)</typeparam>
		/// <param name="entities">List of entities to search through.</param>
		/// <param name="finder">Function used to search for a specific instance within an entity.</param>
		/// <param name="token">The token (Usually some sort of identifying object, 
		///     like an Enum or string, but can also be a wrapper for a collection of values) 
		///     used to find the particular instance within the given entities.</param>
		/// <param name="getter">Function used to get the list of instances from its parent entity instance.</param>
		/// <returns>The first instance found within the list of entities entity with the give token. 
		/// Returns null if no instance is found.</returns>
		internal static TEntityInstance FindEntityInstance<TEntity, TEntityInstance, TToken>(ICollection<TEntity> entities, 
			EntityFinder<TEntityInstance, TToken> finder, TToken token, EntityInstanceGetter<TEntity, TEntityInstance> getter)
			where TEntityInstance : class
		{
			// Stays null when entities is null or empty, and then it is the result.
			TEntityInstance instance = default(TEntityInstance);
			if (entities != null)
			{
				foreach (var entity in entities)
				{
					// The getter runs for each parent in order, and the finder gets that parent's
					// instances. The loop stops at the first parent that yields a non-null
					// instance, so later parents are never queried.
					instance = finder(getter(entity), token);
					if (instance != null)
					{
						break;
					}
				}
			}
			return instance;
		}
		#endregion

		#region Attributes
		/// <summary>
		/// Reads the assembly-level attributes of type T, ignoring inheritance. A null assembly
		/// gives an empty array rather than null.
		/// </summary>
		internal static T[] GetAttributes<T>(Assembly assembly)
		{
			if (assembly != null)
			{
				return assembly.GetCustomAttributes(typeof(T), false) as T[];
			}
			return new T[] {};
		}
		#endregion

		#region Representation and Units
		#region Getting
		/// <summary>
		/// Resolves the variable representation named by a spatial column's domain ID; null column
		/// or ID gives null.
		/// </summary>
		internal static VariableRepresentation GetVr(Models.RCD.Spatial.VariableRepresentationColumn col)
		{
			if (col != null && col.RepresentationDomainId != null)
			{
				return GetVr(col.RepresentationDomainId);
			}
			return null;
		}

		/// <summary>
		/// Same as the spatial overload, but reads the serialized column's variableRepresentation
		/// string.
		/// </summary>
		internal static VariableRepresentation GetVr(ModelsImpl.DataModels.RCD.Displays.Common.VariableRepresentationColumn col)
		{
			if (col != null && col.variableRepresentation != null)
			{
				return GetVr(col.variableRepresentation);
			}
			return null;
		}

		internal static VariableRepresentation GetVr(string DomainId) 
		{ 
			if(DomainId != null)
			{
				// The cast throws InvalidCastException if the domain ID names a representation
				// that is not a VariableRepresentation.
				return (VariableRepresentation)RepresentationManager.Instance.Representations[DomainId];
			}
			return null;
		}

		/// <summary>
		/// Resolves the defined (enumerated) representation for a model column; null column or ID
		/// gives null.
		/// </summary>
		internal static DefinedRepresentation GetDr(DefinedTypeColumn col)
		{
			if (col != null && col.RepresentationDomainId != null)
			{
				return GetDr(col.RepresentationDomainId);
			}
			return null;
		}

		internal static DefinedRepresentation GetDr(DefinedTypeRepresentationColumn col)
		{
			if (col != null && col.definedTypeRepresentation != null)
			{
				return GetDr(col.definedTypeRepresentation);
			}
			return null;
		}

		/// <summary>
		/// As with GetVr, the cast throws if the ID belongs to a different kind of representation.
		/// </summary>
		internal static DefinedRepresentation GetDr(string DomainId)
		{
			if (DomainId != null)
			{
				return (DefinedRepresentation)RepresentationManager.Instance.Representations[DomainId];
			}
			return null;
		}
		/// <summary>
		/// Gate on the unit object, then look up the unit registry by the column's unit domain ID.
		/// </summary>
		internal static UnitOfMeasure GetUom(Models.RCD.Spatial.VariableRepresentationColumn col)
		{
			if (col != null && col.SourceUnitOfMeasure != null)
			{
				return UnitSystemManager.Instance.UnitOfMeasures[col.SourceUnitOfMeasureDomainId];
			}
			return null;
		}
		/// <summary>
		/// Looks up the unit registry directly by the serialized column's sourceUOM string.
		/// </summary>
		internal static UnitOfMeasure GetUom(ModelsImpl.DataModels.RCD.Displays.Common.VariableRepresentationColumn col)
		{
			if (col != null && col.sourceUOM != null)
			{
				return UnitSystemManager.Instance.UnitOfMeasures[col.sourceUOM];
			}
			return null;
		}
		/// <summary>
		/// Joins the domain IDs for the tags with the separator. It appends a separator after each
		/// ID and then drops the last character. For IDs "A" and "B" with ',', this gives "A,B,",
		/// then "A,B". An empty collection gives "". A null collection throws in the foreach.
		/// </summary>
		internal static string GetRepDomainIDs(ICollection<int> domainTags, char separator)
		{
			string repDomainIDs = "";
			foreach (int tag in domainTags)
			{
				repDomainIDs += GetRepDomainId(tag);
				repDomainIDs += separator.ToString();
			}
			if (!string.IsNullOrEmpty(repDomainIDs))
			{
				repDomainIDs = repDomainIDs.Remove(repDomainIDs.Length - 1, 1);
			}
			return repDomainIDs;
		}
		internal static string GetRepDomainId(RepresentationList domainTag)
		{
			return GetRepDomainId((int)domainTag);
		}
		/// <summary>
		/// Resolves the tag through the representation registry; a tag that yields null becomes ""
		/// in the overload below.
		/// </summary>
		internal static string GetRepDomainId(int domainTag)
		{
			return GetRepDomainId(RepresentationManager.Instance.Representations[domainTag]);
		}
		/// <summary>
		/// The shared end point of the GetRepDomainId overloads; any null along the chain produces
		/// "".
		/// </summary>
		internal static string GetRepDomainId(Representation.RepresentationSystem.Representation rep)
		{
			return rep != null ? rep.DomainId : "";
		}
		internal static string GetRepDomainId(DefinedTypeValue val)
		{
			return val != null ? GetRepDomainId(val.Representation) : "";
		}
		internal static string GetRepDomainId(VariableNumber num)
		{
			return num != null ? GetRepDomainId(num.Representation) : "";
		}
		#endregion
		#region Creating

		/// <summary>
		/// Checks the file exists through the Core.FileSystem abstraction before opening it, so a
		/// missing path raises FileNotFoundException with the formatted message.
		/// FileShare.ReadWrite lets other handles keep reading and writing while the file is
		/// imported.
		/// </summary>
		public static FileStream CreateImportStream(string filePath)
		{
			VerifyIsFile(filePath);
			return new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		}

		/// <summary>
		/// Non-overwriting form; it opens with FileMode.OpenOrCreate.
		/// </summary>
		public static FileStream CreateExportStream(string filePath, out string createdDir, out string createdFile)
		{
			return CreateExportStream(filePath, out createdDir, out createdFile, false);
		}

		/// <summary>
		/// createdDir and createdFile report which of the directory and the file did not exist
		/// before this call; each is String.Empty otherwise. The directory is created here. The
		/// file is created by the stream.
		/// </summary>
		public static FileStream CreateExportStream(string filePath, out string createdDir, out string createdFile, bool overwrite)
		{
			createdDir = String.Empty;
			createdFile = String.Empty;
			FileInfo fi = new FileInfo(filePath);
			if (!fi.Directory.Exists)
			{
				fi.Directory.Create();
				createdDir = fi.Directory.FullName;
			}
			if (!fi.Exists)
			{
				// Recorded before the stream exists; the FileStream opened below is what actually
				// creates the file.
				createdFile = fi.FullName;
			}
			// Without overwrite, OpenOrCreate keeps an existing file's length, so bytes beyond
			// what is written stay. With overwrite, Create truncates the file to zero first.
			return !overwrite ? CreateExportStream(fi, FileMode.OpenOrCreate) : CreateExportStream(fi, FileMode.Create);
		}

		private static FileStream CreateExportStream(FileSystemInfo fi, FileMode mode)
		{
			return new FileStream(fi.FullName, mode, FileAccess.Write);
		}

		/// <summary>
		/// Rebuilds a spatial column from domain ID strings. The source column must have a non-null
		/// unit and representation, or dereferencing them throws.
		/// </summary>
		internal static Models.RCD.Spatial.VariableRepresentationColumn CreateVariableCol(Models.RCD.Spatial.VariableRepresentationColumn col)
		{
			if (col != null)
			{
				return new Models.RCD.Spatial.VariableRepresentationColumn(col.ColumnId, col.SourceUnitOfMeasure.DomainID, col.VariableRepresentation.DomainId);
			}
			return null;
		}

		/// <summary>
		/// Converts a serialized display column into the spatial model column, passing its ID, unit
		/// and representation strings as they are.
		/// </summary>
		internal static Models.RCD.Spatial.VariableRepresentationColumn CreateVariableCol(ModelsImpl.DataModels.RCD.Displays.Common.VariableRepresentationColumn col)
		{
			if (col != null)
			{
				return new Models.RCD.Spatial.VariableRepresentationColumn(col.columnID, col.sourceUOM, col.variableRepresentation);
			}
			return null;
		}

		/// <summary>
		/// Converts a serialized value into a VariableNumber through the string overload, so an
		/// empty unit or representation gives null.
		/// </summary>
		internal static VariableNumber CreateVariableNum(VariableRepresentationValueType val)
		{
			if (val != null)
			{
				return CreateVariableNum(val.variableRepresentation, val.sourceUOM, val.value);
			}
			return null;
		}

		/// <summary>
		/// Copies a VariableNumber by going through its domain IDs; the source's representation and
		/// unit must be non-null.
		/// </summary>
		internal static VariableNumber CreateVariableNum(VariableNumber val)
		{
			if (val != null)
			{
				return CreateVariableNum(val.Representation.DomainId, val.SourceUnitOfMeasure.DomainID, val.SourceValue);
			}
			return null;
		}

		/// <summary>
		/// Returns null unless both strings are non-empty. The unit string is used only as a
		/// registry key, and the unit's own DomainID is what goes into the new number.
		/// </summary>
		internal static VariableNumber CreateVariableNum(string rep, string uom, double val)
		{
			if (!String.IsNullOrEmpty(rep) && !String.IsNullOrEmpty(uom))
			{
				return new VariableNumber(rep, UnitSystemManager.Instance.UnitOfMeasures[uom].DomainID, val);
			}
			return null;
		}

		/// <summary>
		/// Flattens a VariableNumber into the serializable value: source value, unit domain ID and
		/// representation domain ID.
		/// </summary>
		internal static VariableRepresentationValueType CreateVariableVal(VariableNumber num)
		{
			if (num != null)
			{
				var val = new VariableRepresentationValueType();
				val.value = num.SourceValue;
				val.sourceUOM = num.SourceUnitOfMeasure.DomainID;
				val.variableRepresentation = num.Representation.DomainId;
				return val;
			}
			return null;
		}

		internal static DefinedTypeColumn CreateDefinedTypeCol(DefinedTypeRepresentationColumn col)
		{
			if (col != null)
			{
				return new DefinedTypeColumn(col.columnID, col.definedTypeRepresentation);
			}
			return null;
		}

		/// <summary>
		/// Resolves the defined representation and then its enumeration member by the stored value
		/// string. The `as` cast gives a null member when the entry is not an EnumerationMember.
		/// </summary>
		internal static DefinedTypeValue CreateDefinedTypeVal(DefinedTypeRepresentationValue val)
		{
			if (val != null)
			{
				var drep = (DefinedRepresentation)RepresentationManager.Instance.Representations[val.definedTypeRepresentation];
				var mem = drep.EnumerationMembers[val.value] as EnumerationMember;
				
				return new DefinedTypeValue(drep, mem);
			}
			return null;
		}

		/// <summary>
		/// Same conversion as the overload above, for the alternative serialized value class.
		/// </summary>
		internal static DefinedTypeValue CreateDefinedTypeVal(DefinedTypeRepresentationValue1 val)
		{
			if (val != null)
			{
				var drep = (DefinedRepresentation)RepresentationManager.Instance.Representations[val.definedTypeRepresentation];
				var mem = drep.EnumerationMembers[val.value] as EnumerationMember;
				return new DefinedTypeValue(drep, mem);
			}
			return null;
		}

		/// <summary>
		/// The reverse conversion: it stores the member's and the representation's domain IDs as
		/// strings.
		/// </summary>
		internal static DefinedTypeRepresentationValue CreateDefinedTypeVal(DefinedTypeValue typeVal)
		{
			if (typeVal != null)
			{
				var repVal = new DefinedTypeRepresentationValue();
				repVal.value = typeVal.EnumerationMember.DomainId;
				repVal.definedTypeRepresentation = typeVal.Representation.DomainId;
				return repVal;
			}
			return null;
		}

		/// <summary>
		/// Unlike the other overloads, this has no null guard. An unknown representation ID makes
		/// the member lookup throw.
		/// </summary>
		internal static DefinedTypeValue CreateDefinedTypeVal(string rep, string enumRep)
		{
			var drep = (DefinedRepresentation)RepresentationManager.Instance.Representations[rep];
			var mem = drep.EnumerationMembers[enumRep] as EnumerationMember;
			return new DefinedTypeValue(drep, mem);
		}

		#endregion
		#region Setting
		/// <summary>
		/// Replaces the target wholesale: a null number sets it to null, and otherwise a fresh
		/// object is allocated and filled. Existing target data is never merged.
		/// </summary>
		internal static void SetType(ref VariableRepresentationValueType type, VariableNumber num)
		{
			if(num == null)
			{
				type = null;
			}
			else
			{
				type = new VariableRepresentationValueType();
				SetType(type, num);
			}
		}
		/// <summary>
		/// Fills an existing object in place. A null number leaves the target unchanged, and the
		/// target itself must be non-null.
		/// </summary>
		internal static void SetType(VariableRepresentationValueType type, VariableNumber num)
		{
			if(num != null)
			{
				type.value = num.SourceValue;
				type.sourceUOM = num.SourceUnitOfMeasure.DomainID;
				type.variableRepresentation = num.Representation.DomainId;
			}			
		}

		/// <summary>
		/// Same replace-or-null rule as the VariableNumber ref overload, for defined-type values.
		/// </summary>
		internal static void SetType(ref DefinedTypeRepresentationValue type, DefinedTypeValue val)
		{
			if (val == null)
			{
				type = null;
			}
			else
			{
				type = new DefinedTypeRepresentationValue();
				SetType(type, val);
			}
		}

		/// <summary>
		/// Writes the member and representation domain IDs; a null value leaves the target as it
		/// was.
		/// </summary>
		internal static void SetType(DefinedTypeRepresentationValue type, DefinedTypeValue val)
		{
			if (val != null)
			{
				type.value = val.EnumerationMember.DomainId;
				type.definedTypeRepresentation = val.Representation.DomainId;
			}
		}

		/// <summary>
		/// A null column nulls the target; otherwise a new serialized column is built from it.
		/// </summary>
		internal static void SetType(ref DefinedTypeRepresentationColumn type, DefinedTypeColumn col)
		{
			if (col == null)
			{
				type = null;
			}
			else
			{
				type = new DefinedTypeRepresentationColumn();
				SetType(type, col);
			}
		}

		/// <summary>
		/// No null checks: both arguments and the column's DefinedRepresentation must be present.
		/// </summary>
		internal static void SetType(DefinedTypeRepresentationColumn type, DefinedTypeColumn col)
		{
			type.columnID = col.ColumnId;
			type.definedTypeRepresentation = col.DefinedRepresentation.DomainId;
		}

		/// <summary>
		/// Replace-or-null conversion from a spatial model column to the serialized display column.
		/// </summary>
		internal static void SetType(ref ModelsImpl.DataModels.RCD.Displays.Common.VariableRepresentationColumn type, Models.RCD.Spatial.VariableRepresentationColumn col)
		{
			if (col == null)
			{
				type = null;
			}
			else
			{
				type = new ModelsImpl.DataModels.RCD.Displays.Common.VariableRepresentationColumn();
				SetType(type, col);
			}
		}

		/// <summary>
		/// Copies the column ID and the unit and representation domain IDs; the column and its unit
		/// and representation must be non-null.
		/// </summary>
		internal static void SetType(ModelsImpl.DataModels.RCD.Displays.Common.VariableRepresentationColumn type, Models.RCD.Spatial.VariableRepresentationColumn col)
		{
			type.columnID = col.ColumnId;
			type.sourceUOM = col.SourceUnitOfMeasure.DomainID;
			type.variableRepresentation = col.VariableRepresentation.DomainId;
		}
		#endregion
		#region Verifying
		/// <summary>
		/// Rejects Guid.Empty with ArgumentException whose message names the parameter.
		/// </summary>
		internal static void VerifyNotEmpty(Guid guid, string paramName)
		{
			if (guid == Guid.Empty)
			{
				throw new ArgumentException(String.Format(Strings.EmptyGuidNotValidErrorFmt, paramName));
			}
		}
		/// <summary>
		/// For value types, value == null is always false, so this only ever throws for null
		/// references or empty nullables.
		/// </summary>
		internal static void VerifyNotNull<T>(T value, string paramName)
		{
			if (value == null)
			{
				throw new ArgumentNullException(paramName);
			}
		}
		/// <summary>
		/// Checks through Core.FileSystem.Current rather than the real file system, so the active
		/// file-system implementation decides existence.
		/// </summary>
		internal static void VerifyIsDir(string dirPath)
		{
			VerifyNotNull(dirPath, "dirPath");
			if (!Core.FileSystem.Current.DirectoryExists(dirPath)) 
			{
				throw new DirectoryNotFoundException(String.Format(Strings.NotFoundErrorFmt, dirPath));
			}
		}
		internal static void VerifyIsFile(string filePath)
		{
			VerifyNotNull(filePath, "filePath");
			if (!Core.FileSystem.Current.FileExists(filePath))
			{
				throw new FileNotFoundException(String.Format(Strings.NotFoundErrorFmt, filePath), filePath);
			}
		}
		/// <summary>
		/// Throws ArgumentOutOfRangeException when the value's representation is not the one
		/// registered for the tag. A null value or representation is reported as "".
		/// </summary>
		internal static void VerifyRepresentation(DefinedTypeValue val, int expectedDomainTag, string paramName)
		{
			if(!RepresentationMatches(val, expectedDomainTag))
			{
				string gotDomainId = val != null && val.Representation != null ? val.Representation.DomainId : "";
				throw new ArgumentOutOfRangeException(paramName, String.Format(Strings.InvalidRepDomainIdErrorFmt, gotDomainId,  GetRepDomainId(expectedDomainTag)));
			}
		}
		/// <summary>
		/// Accepts the value when its representation matches any member of the group; the message
		/// shows the value's domain ID and the group's ID.
		/// </summary>
		internal static void VerifyRepresentation(DefinedTypeValue val, 
			RepresentationGroup group, 
			string paramName)
		{
			if (!RepresentationMatches(val, group))
			{
				throw new ArgumentOutOfRangeException(paramName, String.Format(Strings.DomainIdNotInGroupErrorFmt, GetRepDomainId(val),  group.DomainID));
			}
		}
		/// <summary>
		/// The expected IDs in the message are joined with ','.
		/// </summary>
		internal static void VerifyRepresentation(DefinedTypeValue val, ICollection<int> expectedRepDomainTags, string paramName)
		{
			if (!RepresentationMatches(val, expectedRepDomainTags))
			{
				string gotDomainId = val != null && val.Representation != null ? val.Representation.DomainId : "";
				throw new ArgumentOutOfRangeException(paramName,
					String.Format(Strings.InvalidRepDomainIdErrorFmt, gotDomainId, GetRepDomainIDs(expectedRepDomainTags, ',')));
			}
		}
		/// <summary>
		/// Single-tag check for numbers, with the same "" reporting for a null number or
		/// representation.
		/// </summary>
		internal static void VerifyRepresentation(VariableNumber num, int expectedDomainTag, string paramName)
		{
			if (!RepresentationMatches(num, expectedDomainTag))
			{
				string gotDomainId = num != null && num.Representation != null ? num.Representation.DomainId : "";
				throw new ArgumentOutOfRangeException(paramName, String.Format(Strings.InvalidRepDomainIdErrorFmt, gotDomainId, GetRepDomainId(expectedDomainTag)));
			}
		}
		internal static void VerifyRepresentationRange(VariableNumber num, 
			string paramName)
		{
		}
		/// <summary>
		/// The expected IDs in the message are joined with '/', unlike the ',' used for
		/// defined-type values.
		/// </summary>
		internal static void VerifyRepresentation(VariableNumber num, ICollection<int> expectedRepDomainTags, string paramName)
		{
			if (!RepresentationMatches(num, expectedRepDomainTags))
			{
				string gotDomainId = num != null && num.Representation != null ? num.Representation.DomainId : "";
				throw new ArgumentOutOfRangeException(paramName, 
					String.Format(Strings.InvalidRepDomainIdErrorFmt, gotDomainId, GetRepDomainIDs(expectedRepDomainTags, '/')));
			}
		}
		internal static void VerifyRepresentation(VariableNumber num, 
			RepresentationGroup group, 
			string paramName)
		{
			if (!RepresentationMatches(num, group))
			{
				throw new ArgumentOutOfRangeException(paramName, String.Format(Strings.DomainIdNotInGroupErrorFmt, GetRepDomainId(num), group.DomainID));
			}
		}
		/// <summary>
		/// Checks in order: not null, length 1 through 20, and no whitespace at either end. The
		/// empty check must come first, because Char.IsWhiteSpace(name, 0) would throw on "". "
		/// Plot" passes the length check but fails on its leading space.
		/// </summary>
		internal static void VerifyName(string name)
		{
			VerifyNotNull(name, "Name");
			if (name.Length == 0)
			{
				throw new ArgumentOutOfRangeException("Name", String.Format(Strings.ParamIsNullOrEmptyErrorFmt, "Name"));
			}
			if (name.Length > 20)
			{
				throw new ArgumentOutOfRangeException("Name", String.Format(Strings.StringTooBigErrorFmt, "Name", 20));
			}
			if (Char.IsWhiteSpace(name, 0) || Char.IsWhiteSpace(name, name.Length - 1))
			{
				throw new ArgumentException(String.Format(Strings.StringBeginsWithOrEndsWithWhiteSpaceErrorFmt, "Name"), "Name");
			}
		}
		#endregion
		#endregion

		#region Serialization
		/// <summary>
		/// Parses XML from the stream with XmlResolver set to null, so external DTDs and entities
		/// are not fetched. The reader is not disposed here, so the stream stays with the caller.
		/// </summary>
		internal static object Deserialize(XmlSerializer serializer, Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			return serializer.Deserialize(new XmlTextReader(stream) { XmlResolver = null });
		}

		/// <summary>
		/// Decodes through a StreamReader with the given encoding instead of letting the XML
		/// declaration pick it. External resolution is not disabled in this overload.
		/// </summary>
		internal static object Deserialize(XmlSerializer serializer, Stream stream, Encoding encoding)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}
			return serializer.Deserialize(new StreamReader(stream, encoding));
		}

		/// <summary>
		/// Writes indented XML straight into the caller's stream in the given encoding; the writer
		/// is not closed here, so the stream remains open.
		/// </summary>
		internal static void Serialize(XmlSerializer serializer, Stream stream, Encoding encoding, object obj, XmlSerializerNamespaces namespaces)
		{
			var xw = new XmlTextWriter(stream, encoding);
			xw.Formatting = Formatting.Indented;
			serializer.Serialize(xw, obj, namespaces);
		}

		/// <summary>
		/// StringWriter reports UTF-16, so the returned XML declares encoding="utf-16" whatever
		/// encoding the file will later be saved in.
		/// </summary>
		internal static string Serialize(XmlSerializer serializer, object obj, XmlSerializerNamespaces namespaces)
		{
			using (TextWriter sw = new StringWriter())
			{
				serializer.Serialize(sw, obj, namespaces);
				return sw.ToString();
			}
		}
		#endregion

		#region Validation
		/// <summary>
		/// Valid means Validate produced no error strings. Validate is expected to assign a
		/// non-null collection, or the Count read throws.
		/// </summary>
		internal static bool IsValid(IValidate tovalidate)
		{
			ICollection<string> errors;
			tovalidate.Validate(out errors);
			return errors.Count == 0;
		}
		#endregion

		#region Utility
		#region Representation and Uoms
		/// <summary>
		/// Overwrites the serialized value's representation ID with the one registered for the tag.
		/// An unknown tag or a null value leaves it unchanged.
		/// </summary>
		internal static void ChangeDomainId(int expectedDomainTag, VariableRepresentationValueType type)
		{
			var rep = RepresentationManager.Instance.Representations[expectedDomainTag];
			if(rep != null && type != null)
			{
				type.variableRepresentation = rep.DomainId;
			}
		}

		#endregion
		/// <summary>
		/// A null value is a non-match rather than an error.
		/// </summary>
		internal static bool RepresentationMatches(DefinedTypeValue val, int expectedDomainTag)
		{
			return val != null && RepresentationMatches(val.Representation, expectedDomainTag);
		}
		/// <summary>
		/// True as soon as any representation in the group has the value's representation; an empty
		/// group gives false.
		/// </summary>
		internal static bool RepresentationMatches(DefinedTypeValue val, RepresentationGroup group)
		{
			foreach (Representation.RepresentationSystem.Representation rep in group.Representations)
			{
				if (RepresentationMatches(val, (int)rep.DomainTag))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Tries the tags in order and returns true at the first match; an empty collection gives
		/// false.
		/// </summary>
		internal static bool RepresentationMatches(DefinedTypeValue val, ICollection<int> expectedRepDomainTags)
		{
			foreach (int tag in expectedRepDomainTags)
			{
				if (RepresentationMatches(val, tag))
				{
					return true;
				}
			}
			return false;
		}
		internal static bool RepresentationMatches(VariableNumber num, int expectedDomainTag)
		{
			return num != null && RepresentationMatches(num.Representation, expectedDomainTag);
		}
		/// <summary>
		/// Same group rule as the defined-type overload, applied to numbers.
		/// </summary>
		internal static bool RepresentationMatches(VariableNumber num, RepresentationGroup group)
		{
			foreach (Representation.RepresentationSystem.Representation rep in group.Representations)
			{
				if (RepresentationMatches(num, (int)rep.DomainTag))
				{
					return true;
				}
			}
			return false;
		}
		internal static bool RepresentationMatches(VariableNumber num, ICollection<int> expectedRepDomainTags)
		{
			foreach (int tag in expectedRepDomainTags)
			{
				if (RepresentationMatches(num, tag))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Compares the registered representation for the tag with the given one through Equals.
		/// The registry entry is the receiver, so a null rep just compares unequal.
		/// </summary>
		internal static bool RepresentationMatches(Representation.RepresentationSystem.Representation rep, int expectedRepDomainTag)
		{
			return RepresentationManager.Instance.Representations[expectedRepDomainTag].Equals(rep);
		}

		/// <summary>
		/// Invariant-culture comparison, optionally case-insensitive; two null strings compare
		/// equal.
		/// </summary>
		internal static bool AreEqual(string s1, string s2, bool ignoreCase)
		{
			return String.Compare(s1, s2, ignoreCase, CultureInfo.InvariantCulture) == 0;
		}
		#region Setup/Log
		/// <summary>
		/// Looks the meter up across all equipment configurations. If found, it attaches the log
		/// operation and appends the meter to the list. The cast below throws InvalidCastException
		/// for any meter that is not an InitialBlockTypeEquipmentConfigurationMeter.
		/// </summary>
		internal static bool AddMeterIfFound(int meterRef, IList<IMeter> meters, IList<IEquipmentConfiguration> equipConfigs, ILogOperation operation)
		{
			var meter = FindMeter(meterRef, equipConfigs);
			if (meter != null)
			{
				((InitialBlockTypeEquipmentConfigurationMeter)meter).LogOperation = operation;
				meters.Add(meter);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Searches configurations and then their meters in list order, matching on the
		/// ILocalEntity ID. The first match wins, and no match gives null.
		/// </summary>
		internal static IMeter FindMeter(int meterRef, IList<IEquipmentConfiguration> equipConfigs)
		{
			foreach (var ec in equipConfigs)
			{
				foreach (var meter in ec.Meters)
				{
					if (meterRef == ((ILocalEntity)meter).ID)
					{
						return meter;
					}
				}
			}
			return null;
		}
		#endregion

		#region Directories/Files
		/// <summary>
		/// A directory counts as an RCD card model when any check below succeeds, tried in order:
		/// an optional setup.fds, a top-level RCD file, or a GUID-named subdirectory holding
		/// field-level files. A missing directory returns false.
		/// </summary>
		internal static bool IsRcdCardModel(string cardPath, bool checkForSetupFile)
		{
			DirectoryInfo cardDirInfo = new DirectoryInfo(cardPath);
			if (cardDirInfo.Exists)
			{
				//See if folder is MachineData/EquipmentData and check for setup.fds
				if (checkForSetupFile && DirUtil.ContainsFiles(cardDirInfo.FullName.ToLower(), new[] { "setup.fds" }))
				{
					return true;
				}
				// Check for top-level RCD files
				if (DirUtil.ContainsFiles(cardDirInfo.FullName, RcdTopLevelFilePatterns))
				{
					return true;
				}
				// Check to see if any field-level dirs (GUIDs) have the RCD files we are looking for
				foreach (DirectoryInfo subDirInfo in cardDirInfo.GetDirectories())
				{
					if (subDirInfo.Name.IsGuidString() && DirUtil.ContainsFiles(subDirInfo.FullName, RcdFieldLevelFilePatterns))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Skips the setup.fds check.
		/// </summary>
		internal static bool IsRcdCardModel(string cardPath)
		{
			return IsRcdCardModel(cardPath, false);
		}

		/// <summary>
		/// Requires both a folder named RCD in any case and a model that passes the check including
		/// setup.fds; a path without that folder name is rejected before any disk access.
		/// </summary>
		internal static bool IsCooperatorRcdCardModel(string cardPath)
		{
			return cardPath.GetFolderName().ToUpper() == RcdDirName
				&& IsRcdCardModel(cardPath, true);
		}

		/// <summary>
		/// Uses only the first byte of the Guid's byte array. .NET stores the first group
		/// little-endian, so for "{01234567-…}" that byte is 0x67, formatted by ToHexString. A
		/// string that does not parse as a Guid throws FormatException.
		/// </summary>
		internal static string GetGuidHashId(string guidString)
		{
			return new Guid(guidString).ToByteArray()[0].ToHexString();
		}

		/// <summary>
		/// Builds cardPath/Documentation/&lt;hash&gt;, where the hash comes from the session ID's
		/// first Guid byte.
		/// </summary>
		internal static string GetHashedDocumentationDir(string cardPath, string sessionId)
		{
			return Path.Combine(Path.Combine(cardPath, "Documentation"), GetGuidHashId(sessionId));
		}

		/// <summary>
		/// The Guid is turned into its unbraced string before hashing, which gives the same hash as
		/// the braced form.
		/// </summary>
		internal static string GetHashedDocumentationDir(string cardPath, Guid sessionId)
		{
			return Path.Combine(Path.Combine(cardPath, "Documentation"), GetGuidHashId(ConvertGuid(sessionId, true)));
		}

		/// <summary>
		/// The string ID is passed on unchanged, so display layouts keep any braces it has.
		/// </summary>
		public static string GetFieldDir(string cardPath, DisplayInfo displayInfo, string fieldId)
		{
			return GetSpatialDir(cardPath, displayInfo, "Fields", fieldId);
		}

		public static string GetFieldDir(string cardPath, DisplayInfo displayInfo, Guid fieldId)
		{
			return GetSpatialDir(cardPath, displayInfo, "Fields", ConvertGuid(fieldId, true));
		}

		/// <summary>
		/// Display4240, Display2630 and Display4630 cards keep each spatial folder directly under
		/// the card, named by the guid string. Cooperator cards use
		/// cardPath/folderName/&lt;hash&gt;/&lt;guid without braces&gt;. Any other card type throws
		/// NotSupportedException.
		/// </summary>
		private static string GetSpatialDir(string cardPath, DisplayInfo displayInfo, string folderName, string guidString)
		{
			if ((displayInfo.CardModelType == CardModelType.Display4240)
				|| (displayInfo.CardModelType == CardModelType.Display2630)
				|| (displayInfo.CardModelType == CardModelType.Display4630))
			{
				return Path.Combine(cardPath, guidString);
			}
			else if (displayInfo.CardModelType == CardModelType.Cooperator)
			{
				return Path.Combine(Path.Combine(Path.Combine(cardPath, folderName), GetGuidHashId(guidString)), RemoveGuidBraces(guidString));
			}
			//else rest not supported
			{
				throw new NotSupportedException();
			}
		}

		internal static string ConvertGuid(Guid guid)
		{
			return ConvertGuid(guid, false);
		}
		/// <summary>
		/// Format "B" produces the braced form "{xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}";
		/// removeBraces strips the outer braces.
		/// </summary>
		internal static string ConvertGuid(Guid guid, bool removeBraces)
		{
			var text = guid.ToString("B");
			if (removeBraces)
			{
				text = RemoveGuidBraces(text);
			}
			return text;
		}
		/// <summary>
		/// Trims braces only at the two ends, so inner characters are untouched.
		/// </summary>
		internal static string RemoveGuidBraces(string guid)
		{
			return guid.Trim('{', '}');
		}
		
		#endregion
		#region Validation
		/// <summary>
		/// Every error, the last included, is followed by a newline; an empty collection gives "".
		/// </summary>
		internal static string FormError(ICollection<string> errors)
		{
			string sError = string.Empty;
			foreach (string error in errors)
			{
				sError += error;
				sError += Environment.NewLine;
			}
			return sError;
		}
		/// <summary>
		/// "Field", "42", "bad" gives "Field (42) - bad", and a null or empty id gives "Field -
		/// bad".
		/// </summary>
		internal static string FormValidationError(string id, string type, string message)
		{
			return !String.IsNullOrEmpty(id) ?
			                                 	String.Format("{0} ({1}) - {2}", type, id, message) :
			                                 	                                                    	String.Format("{0} - {1}", type, message);
		}
		internal static string FormValidationError(string type, string message)
		{
			return FormValidationError(null, type, message);
		}
		#endregion
		#region Misc
		/// <summary>
		/// A null array gives an empty list. AddRange copies the elements into the list, so later
		/// changes to the array's slots are not seen.
		/// </summary>
		internal static List<T> CreateList<T>(T[] array)
		{
			var list = new List<T>();
			if (array != null)
			{
				list.AddRange(array);
			}
			return list;
		}
		/// <summary>
		/// Read-only wrapper over a fresh copy, so neither the caller's array nor the wrapper can
		/// change its contents.
		/// </summary>
		internal static IList<T> CreateReadOnlyList<T>(T[] array)
		{
			return CreateList(array).AsReadOnly();
		}

		/// <summary>
		/// Converts one list item into the array element type for CopyToArray.
		/// </summary>
		internal delegate T TypeCreator<in TK, out T>(TK type);
		internal static void CopyToArray<TK, T>(ref TK[] array, IList<T> list, TypeCreator<T, TK> creator)
		{
			CopyToArray(ref array, list, creator, false);
		}

		/// <summary>
		/// Always replaces the array reference and never reuses the old array. An empty list gives
		/// an empty array unless the flag is set, in which case it gives null. A null list throws
		/// on Count.
		/// </summary>
		internal static void CopyToArray<TK, T>(ref TK[] array, IList<T> list, TypeCreator<T, TK> creator, bool setArrayNullIfListIsEmpty)
		{
			if (setArrayNullIfListIsEmpty && list.Count == 0)
			{
				array = null;
			}
			else
			{
				array = new TK[list.Count];
				for (int i = 0; i < list.Count; i++)
				{
					array[i] = creator(list[i]);
				}
			}
		}
		#region Clear Namespace Junk
		/// <summary>
		/// Runs both the representation ID and the value string through ClearNamespace(ref string).
		/// </summary>
		internal static void ClearNamespace(DefinedTypeRepresentationValue val)
		{
			if (val != null)
			{
				ClearNamespace(ref val.definedTypeRepresentation);
				ClearNamespace(ref val.value);
			}
		}
		internal static void ClearNamespace(DefinedTypeRepresentationColumn col)
		{
			if (col != null)
			{
				ClearNamespace(ref col.definedTypeRepresentation);
			}
		}
		internal static void ClearNamespace(DefinedTypeRepresentationValue1 val)
		{
			if (val != null)
			{
				ClearNamespace(ref val.definedTypeRepresentation);
				ClearNamespace(ref val.value);
			}
		}
		internal static void ClearNamespace(VariableRepresentationValueType val)
		{
			if (val != null)
			{
				ClearNamespace(ref val.variableRepresentation);
			}
		}
		internal static void ClearNamespace(ModelsImpl.DataModels.RCD.Displays.Common.VariableRepresentationColumn col)
		{
			if(col != null)
			{
				ClearNamespace(ref col.variableRepresentation);
			}
		}
		/// <summary>
		/// Rebuilds the string as an XmlQualifiedName with an empty namespace and keeps its Name;
		/// null stays null.
		/// </summary>
		internal static void ClearNamespace(ref string name)
		{
			if(name != null)
			{
				name = new XmlQualifiedName(name, "").Name;
			}
		}
		#endregion
		#region Local Validation Methods

		/// <summary>
		/// Reports the first character in string order that appears in
		/// Models.Constants.IllegalFileNameChars, as a one-character string. A null string throws
		/// in the foreach.
		/// </summary>
		internal static bool ContainsIllegalFileNameChar(string val, out string illegalChar)
		{
			illegalChar = null;
			var illegalChars = Models.Constants.IllegalFileNameChars;
			foreach (char c in val)
			{
				if (illegalChars.Contains(c))
				{
					illegalChar = new string(new[] { c });
					return true;
				}
			}
			return false;
		}

		#endregion
		#endregion
		#endregion

		#region SetEntityProperties
		/// <summary>
		/// Pairs items by index and calls the setter on (target, source). The copy list must have
		/// at least as many items as the target list, or indexing throws.
		/// </summary>
		internal static void SetEntityProperties<T>(IList<T> toSetEntityList, IList<T> toCopyEntityList, ObjectSetter<T> objectSetter)
		{
			for (int i = 0; i < toSetEntityList.Count; i++)
			{
				objectSetter(toSetEntityList[i], toCopyEntityList[i]);
			}
		}
		#endregion

		#region MakeValidFileName
		/// <summary>
		/// Each pass replaces every occurrence of the first illegal character found, so the loop
		/// runs once per distinct illegal character. If ':' and '?' are in the illegal list,
		/// "a:b?c" becomes "a_b?c" and then "a_b_c".
		/// </summary>
		internal static string MakeValidFileName(string fileName)
		{
			string fileNameValidated = fileName;
			string illegalChar;
			while (ContainsIllegalFileNameChar(fileNameValidated, out illegalChar))
			{
				fileNameValidated = fileNameValidated.Replace(illegalChar, "_");
			}
			return fileNameValidated;
		}
		#endregion

		#region CreateShallowCopy
		/// <summary>
		/// Creates a new TDestination and fills it from the source's fields and properties matched
		/// by name. The source and destination may be different types. A null source gives null.
		/// </summary>
		public static TDestination CreateShallowCopy<TDestination>(object source) where TDestination : class, new()
		{
			if (source == null)
			{
				return null;
			}

			Type srcType = source.GetType();
			TDestination destination = new TDestination();
			Type destType = typeof(TDestination);

			DoShallowCopy(srcType, source, destType, destination);

			return destination;
		}

		/// <summary>
		/// Walks both hierarchies one level at a time through BaseType, copying fields and then
		/// properties at each level. It stops when either chain ends, so extra base levels on the
		/// longer side are not visited.
		/// </summary>
		private static void DoShallowCopy(Type sourceType, object source, Type destinationType, object destination)
		{
			while (sourceType != null && destinationType != null)
			{
				DoShallowFieldCopy(sourceType, source, destinationType, destination);
				DoShallowPropertyCopy(sourceType, source, destinationType, destination);

				sourceType = sourceType.BaseType;
				destinationType = destinationType.BaseType;
			}
		}

		/// <summary>
		/// Iterates the destination type's instance fields, public and non-public, and pulls
		/// same-named source fields. A null source value is skipped and leaves the destination
		/// default. Values are shared when the types match exactly, when the destination is object,
		/// or when the destination is an interface the value implements. Arrays and other classes
		/// go to the conversion helpers. Value types of differing types are skipped.
		/// </summary>
		private static void DoShallowFieldCopy(IReflect sourceType, object source, IReflect destinationType, object destination)
		{
			// setting flags to get fields from the object that will only include, non-static, public and private fields
			var bindingFlags = BindingFlags.NonPublic;
			bindingFlags |= BindingFlags.Public;
			bindingFlags |= BindingFlags.Instance; // non-static

			var sourceFields = destinationType.GetFields(bindingFlags);
			foreach (var destinationField in sourceFields)
			{
				var sourceField = GetSourceField(bindingFlags, sourceType, destinationField);
				if (sourceField == null)
				{
					continue;
				}

				var sourceFieldValue = sourceField.GetValue(source);
				if (sourceFieldValue == null)
				{
					continue;
				}

				var sourceFieldValueType = sourceFieldValue.GetType();
				var destinationFieldType = destinationField.FieldType;

				if (sourceFieldValueType == destinationFieldType || destinationFieldType == typeof(Object))
				{
					destinationField.SetValue(destination, sourceFieldValue);
				}
				else if (destinationFieldType.IsInterface && TypeImplementsSameInterface(destinationFieldType, sourceFieldValueType.GetInterfaces()))
				{
					destinationField.SetValue(destination, sourceFieldValue);
				}
				else if (sourceFieldValueType.IsArray)
				{
					DoArrayTypeCopy(destinationFieldType, destinationField, destination, sourceFieldValue);
				}
				else if (sourceFieldValueType.IsClass)
				{
					// A value whose class differs from the destination field type, such as a
					// derived type, is not shared; a new instance of the field type is built and
					// filled recursively.
					DoReferenceTypeCopy(destinationFieldType, destinationField, destination, sourceFieldValueType, sourceFieldValue);
				}
			}
		}

		/// <summary>
		/// Matches by exact name first and falls back to a case-insensitive match, so "name" in the
		/// source can fill "Name" in the destination.
		/// </summary>
		private static FieldInfo GetSourceField(BindingFlags bf, IReflect sourceType, FieldInfo destinationField)
		{
			var sourceField = sourceType.GetField(destinationField.Name, bf);
			if (null == sourceField)
			{
				sourceField = sourceType.GetField(destinationField.Name, bf | BindingFlags.IgnoreCase);
			}
			return sourceField;
		}

		/// <summary>
		/// Needs a public parameterless constructor on the destination field type; without one the
		/// field is left untouched. The new instance is filled recursively through DoShallowCopy
		/// before it is assigned.
		/// </summary>
		private static void DoReferenceTypeCopy(Type destinationFieldType, FieldInfo destinationField, object destination, Type sourceFieldValueType, object sourceFieldValue)
		{
			// getting refrerence type's default constructor
			var destFieldConstructor = destinationFieldType.GetConstructor(Type.EmptyTypes);
			if (destFieldConstructor == null)
			{
				// no default constructor => probably not Serializable
				return;
			}

			var destFieldValue = destFieldConstructor.Invoke(null);

			DoShallowCopy(sourceFieldValueType, sourceFieldValue, destFieldValue.GetType(), destFieldValue);
			destinationField.SetValue(destination, destFieldValue);
		}

		/// <summary>
		/// Builds a new array of the destination element type. A destination field that is not an
		/// array has no element type and is skipped.
		/// </summary>
		private static void DoArrayTypeCopy(Type destinationFieldType, FieldInfo destinationField, object destination, object sourceFieldValue)
		{
			var sourceSize = ((Array)sourceFieldValue).Length;

			var destFieldElementType = destinationFieldType.GetElementType();
			if (destFieldElementType == null)
			{
				return;
			}

			var resultArray = new ArrayList();

			for (int i = 0; i < sourceSize; i++)
			{
				var sourceElement = ((Array)sourceFieldValue).GetValue(i);
				// Enum elements are matched by name, ignoring case. Elements whose names do not
				// parse are dropped, so the result can be shorter than the source.
				if (destFieldElementType.IsEnum)
				{
					var destElement = SafeGetEnum(destFieldElementType, sourceElement.ToString());
					if (destElement != null)
					{
						resultArray.Add(destElement);
					}
				}
				else if (destFieldElementType.IsClass)
				{
					// Element classes without a public parameterless constructor, string among
					// them, are skipped and left out of the result.
					var classConstructor = destFieldElementType.GetConstructor(Type.EmptyTypes);
					if (classConstructor == null)
					{
						continue;
					}

					var destElement = classConstructor.Invoke(null);
					// When the element type is object, the source element itself is stored;
					// otherwise a new element is filled field by field.
					if (destElement.GetType() != typeof(Object))
					{
						DoShallowCopy(sourceElement.GetType(), sourceElement, destElement.GetType(), destElement);
					}
					else
					{
						destElement = sourceElement;
					}

					resultArray.Add(destElement);
				}
				else
				{
					// Element types that are neither enums nor classes, such as int or other
					// structs, end the whole copy with NotSupportedException.
					throw new NotSupportedException(destFieldElementType.ToString());
				}
			}

			destinationField.SetValue(destination, resultArray.ToArray(destFieldElementType));
		}

		/// <summary>
		/// Copies public instance properties matched by name, ignoring case. It skips read-only
		/// properties, reference-type properties that already hold a value (for example, one backed
		/// by a field copied just before), and values whose runtime type differs from the property
		/// type. Setter exceptions are swallowed.
		/// </summary>
		private static void DoShallowPropertyCopy(IReflect sourceType, object source, IReflect destinationType, object destination)
		{
			// setting flags to get properties from the object that will only include public instance properties
			var bindingFlags = BindingFlags.Public;
			bindingFlags |= BindingFlags.IgnoreCase;
			bindingFlags |= BindingFlags.Instance; // don't want to copy static

			var properties = destinationType.GetProperties(bindingFlags);
			foreach (var destinationProperty in properties)
			{
				if (!destinationProperty.CanWrite)
				{
					continue;
				}

				var destinationPropertyType = destinationProperty.PropertyType;
				if (PropertyIsSet(destination, destinationPropertyType, destinationProperty))
				{
					continue;
				}

				var sourceProperty = sourceType.GetProperty(destinationProperty.Name, bindingFlags);
				if (sourceProperty == null)
				{
					continue;
				}

				var sourcePropertyValue = sourceProperty.GetValue(source, null);
				if ((sourcePropertyValue == null) || (sourcePropertyValue.GetType() != destinationPropertyType))
				{
					continue;
				}

				try
				{
					destinationProperty.SetValue(destination, sourcePropertyValue, null);
				}
				catch (Exception)
				{
					// ignore property for any exception.
					// IE. This could be a read-only property, or
					// can not be set to the specific value
				}

			}
		}

		/// <summary>
		/// Value-type properties always count as unset, so they are always eligible for overwrite.
		/// A getter that throws also counts as unset.
		/// </summary>
		private static bool PropertyIsSet(object obj, Type propertyType, PropertyInfo property)
		{
			bool isPropertySet = false;
			try
			{
				isPropertySet = !propertyType.IsValueType && (property.GetValue(obj, null) != null);
			}
			catch (Exception)
			{
			}
			return isPropertySet;
		}

		/// <summary>
		/// Handles situations where control can come up the hierarchy of the type being copied.
		/// Lets us know that there may be an incoming parent class of the same type that
		/// we can copy.
		/// </summary>
		private static bool TypeImplementsSameInterface(Type type, IEnumerable<Type> interfaceTypes)
		{
			if (interfaceTypes == null)
			{
				return false;
			}
			return interfaceTypes.Any(interfaceType => interfaceType == type);
		}


		/// <summary>
		/// Parses case-insensitively. Numeric strings are accepted by Enum.Parse as well. A parse
		/// failure gives null instead of an exception.
		/// </summary>
		private static object SafeGetEnum(Type enumType, String value)
		{
			try
			{
				return Enum.Parse(enumType, value, true);
			}
			catch (Exception)
			{
				return null;
			}
		}
		#endregion
		#region Entity References
		/// <summary>
		/// Forwards the setup to the processor; a null processor is ignored.
		/// </summary>
		internal static void SetReferences(RCD.Displays.Common.IRcdEntityProcessor processor, ISetup setup)
		{
			if (processor != null)
			{
				processor.SetReferences(setup);
			}
		}

		/// <summary>
		/// A null array is ignored, but each element must be non-null.
		/// </summary>
		internal static void SetReferences(RCD.Displays.Common.IRcdEntityProcessor[] processors, ISetup setup)
		{
			if (processors != null)
			{
				foreach (RCD.Displays.Common.IRcdEntityProcessor processor in processors)
				{
					processor.SetReferences(setup);
				}
			}
		}

		/// <summary>
		/// Parameterless variant for processors that resolve references without a setup.
		/// </summary>
		internal static void SetReferences(IEntityProcessor processor)
		{
			if (processor != null)
			{
				processor.SetReferences();
			}
		}
		internal static void SetReferences(IEntityProcessor[] processors)
		{
			if (processors != null)
			{
				foreach (IEntityProcessor processor in processors)
				{
					processor.SetReferences();
				}
			}
		}
		#endregion

		#region Entity Reference Validation
		/// <summary>
		/// Lets the processor append its reference errors to the shared collection; nothing is
		/// returned or cleared here.
		/// </summary>
		internal static void ValidateReferences(IEntityProcessor processor, ICollection<string> errors)
		{
			if (processor != null)
			{
				processor.ValidateReferences(errors);
			}
		}
		/// <summary>
		/// Each processor appends to the same collection in array order, so errors accumulate
		/// across processors.
		/// </summary>
		internal static void ValidateReferences(IEntityProcessor[] processors, ICollection<string> errors)
		{
			if (processors != null)
			{
				foreach (IEntityProcessor processor in processors)
				{
					processor.ValidateReferences(errors);
				}
			}
		}
		#endregion		

		/// <summary>
		/// A name that lower-cases to a reserved device name gets "_RESERVED" appended, so "COM1"
		/// becomes "COM1_RESERVED". Only exact matches count, so "com1.txt" is kept. Null or empty
		/// input is returned as is.
		/// </summary>
		public static string RemoveReservedProfileNames(string profileName)
		{
			if (String.IsNullOrEmpty(profileName))
				return profileName;

			if(!GetReservedProfileNames().Contains(profileName.ToLower()))
				return profileName;

			return profileName + "_" + "RESERVED";
		}

		/// <summary>
		/// Device names reserved by Windows for files; a new list is built on every call.
		/// </summary>
		private static List<string> GetReservedProfileNames()
		{
			return new List<string>
			       	{
			       		"con",
			       		"prn",
			       		"aux",
			       		"clock$",
			       		"nul",
			       		"com1",
			       		"com2",
			       		"com3",
			       		"com4",
			       		"com5",
			       		"com6",
			       		"com7",
			       		"com8",
			       		"com9",
			       		"lpt1",
			       		"lpt2",
			       		"lpt3",
			       		"lpt4",
			       		"lpt5",
			       		"lpt6",
			       		"lpt7",
			       		"lpt8",
			       		"lpt9"
			       	};
		}
	}

	
}
