/*
 * Holds a load id read from the log XML and, on request, loads the matching load session file from
 * a card. SetReferences(cardPath, cardModelType) builds the file path from the card root, the
 * card's file system type and the id. If that file exists, it deserializes the file as an
 * RCDLoadFile and resolves the file's own references. Every load-derived property reads through
 * that loaded file. Until it is loaded they fall back to "", 0, null or Guid.Empty, so
 * SetReferences must run before those values mean anything. ID depends on idRef alone.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using DFModels = RallaRia.CommonDataFramework.Plugins.RCD.Models;
using DFPlatModels = RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
	/// <remarks/>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[global::System.SerializableAttribute()]
	[global::System.ComponentModel.DesignerCategoryAttribute("code")]
	[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-rallaria-com:RCD:LogFile")]
	[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
	public class RecordedOperationTypeLoadIdentityRef : DFModels.RCD.Log.ILoad
	{
		/// <remarks/>
		[global::System.Xml.Serialization.XmlAttributeAttribute()]
		public string idRef;
		
		/// <summary>
		/// Starts empty, so FdrPath gives "" rather than null before SetReferences has run.
		/// </summary>
		private string _fdrPath = "";
		/// <summary>
		/// A null value means unresolved. It is set only when the .fdr file exists and
		/// deserialization returns an object.
		/// </summary>
		private RCDLoadFile _loadFile;

		[XmlIgnore]
		public Guid ID
		{
			get
			{
				// A missing or empty idRef yields Guid.Empty. Any other text is parsed by the Guid
				// constructor, which throws FormatException if the text is not a valid GUID.
				if (String.IsNullOrEmpty(idRef))
				{
					return Guid.Empty;
				}
				else
				{
					return new Guid(idRef);
				}
			}
		}

		[XmlIgnore]
		public String Name
		{
			get
			{
				// Both checks are needed: a resolved file can still have no LoadName, and Name
				// then returns "".
				if (IsResolved && (_loadFile.LoadName != null))
				{
					return _loadFile.LoadName.Name;
				}
				else
				{
					return "";
				}
			}
		}

		[XmlIgnore]
		public int Number
		{
			get
			{
				if (IsResolved)
				{
					return _loadFile.Load.Number;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Every load-derived property below uses this as its guard before it touches _loadFile.
		/// </summary>
		[XmlIgnore]
		public Boolean IsResolved
		{
			get
			{
				return (_loadFile != null);
			}
		}

		[XmlIgnore]
		public int CropSeason
		{
			get
			{
				if (IsResolved)
				{
					return _loadFile.CropSeason;
				}
				else
				{
					return 0;
				}
			}
		}

		[XmlIgnore]
		public Guid LoadNameID
		{
			get
			{
				if (IsResolved)
				{
					return _loadFile.Load.LoadNameID;
				}
				else
				{
					return Guid.Empty;
				}
			}
		}

		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		[XmlIgnore]
		public DFModels.RCD.Setup.IUserDefinedTypeInstance LoadName
		{
			get
			{
				if (IsResolved)
				{
					return _loadFile.LoadName;
				}
				else
				{
					return null;
				}
			}
		}

		[XmlIgnore]
		public Guid LoadDestinationID
		{
			get
			{
				if (IsResolved)
				{
					return _loadFile.Load.LoadDestinationID;
				}
				else
				{
					return Guid.Empty;
				}
			}
		}

		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		[XmlIgnore]
		public DFModels.RCD.Setup.IUserDefinedTypeInstance LoadDestination
		{
			get
			{
				if (IsResolved)
				{
					return _loadFile.LoadDestination;
				}
				else
				{
					return null;
				}
			}
		}

		[TypeConverter(typeof(ExpandableObjectWithoutDisplayConverter))]
		[XmlIgnore]
		public DFModels.RCD.Setup.ISetup Setup
		{
			get
			{
				if (IsResolved)
				{
					return _loadFile.Setup;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Hidden from property grids; it holds the path from the last SetReferences call, even
		/// when no file was found there.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		internal String FdrPath
		{
			get
			{
				return _fdrPath;
			}
		}

		/// <summary>Sets the reference objects for this load reference.</summary>
		public void SetReferences()
		{
			// The file path needs a card root and a card type, so this overload cannot locate the
			// load file.
			throw new NotSupportedException();
		}

		/// <summary>Sets the reference objects for this load reference.</summary>
		public void SetReferences(string cardPath, DFModels.CardModelType cardModelType)
		{
			// For example, with cardPath C:\Card and Fat16, the path becomes C:\Card\<idRef
			// without braces>.fdr. With Fat32 it becomes C:\Card\Documentation\<hash id>\<idRef
			// without braces>.fdr. An unsupported card type throws before this assignment, so
			// _fdrPath keeps its old value.
			_fdrPath = String.Format("{0}.fdr", GetLoadSessionPathWithoutExtension(cardPath, cardModelType));

			// If the file is missing, _loadFile is not touched, so a first call leaves the
			// reference unresolved.
			if (FileSystem.Current.FileExists(_fdrPath))
			{
				// The stream is disposed once deserialization and reference setting have finished.
				using (Stream importStream = ModelUtil.CreateImportStream(_fdrPath))
				{
					_loadFile = (RCDLoadFile) ModelUtil.Deserialize(
						new XmlSerializer(typeof (RCDLoadFile)), importStream);

					if (_loadFile != null)
					{
						// The loaded file resolves its own references here, before any property
						// reads LoadName, LoadDestination or Setup from it.
						_loadFile.SetReferences();
					}
				}
			}
		}

		/// <summary>Validates references that have been set to other entities.</summary>
		/// <param name="errors">The collection to store error messages.</param>
		/// <returns>Always true.</returns>
		public Boolean ValidateReferences(System.Collections.Generic.ICollection<string> errors)
		{
			return true;
		}

		private string GetLoadSessionPathWithoutExtension(string cardPath, DFModels.CardModelType cardModelType)
		{
			// The three FAT variants other than Fat32 share the flat layout directly under the
			// card root. Fat32 adds a Documentation folder and a hashed subfolder.
			switch (cardModelType)
			{
				case DFPlatModels.CardModelType.Fat1: return GetLoadSessionPathWithoutExtension(cardPath);
				case DFPlatModels.CardModelType.Fat16: return GetLoadSessionPathWithoutExtension(cardPath);
				case DFPlatModels.CardModelType.Fat16With64BootSector: return GetLoadSessionPathWithoutExtension(cardPath);
				case DFPlatModels.CardModelType.Fat32: return GetHashedLoadSessionPathWithoutExtension(cardPath);
				default: throw new NotSupportedException();
			}
		}

		private string GetHashedLoadSessionPathWithoutExtension(string cardPath)
		{
			// The hash folder name and the brace-free file name both come from the same idRef.
			String guidHashId = ModelUtil.GetGuidHashId(idRef);
			String unhashedGuid = ModelUtil.RemoveGuidBraces(idRef);
			return Path.Combine(Path.Combine(Path.Combine(cardPath, "Documentation"), guidHashId), unhashedGuid);
		}

		private string GetLoadSessionPathWithoutExtension(string cardPath)
		{
			return Path.Combine(cardPath, ModelUtil.RemoveGuidBraces(idRef));
		}
	}
}
