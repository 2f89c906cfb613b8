/*
 * Opens a card folder on disk and gives access to the data files inside it. OpenCard fixes
 * CardPath, which every later path is built from, and loads or creates the handshake file. Farm
 * records are scanned from a subfolder once and cached, single setup files load lazily in their
 * getters, and the task, field and prescription lists are rescanned on each call. Save writes back
 * whatever is held in memory, and errors from the card or from files given it as logger collect in
 * Errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using BelviTia;

namespace BelviTia
{
	internal class DataCard : ErrorLogger
	{
		/// <summary>
		/// Full path of the card folder, set only by OpenCard; while it is null, every method that
		/// combines paths with it throws ArgumentNullException.
		/// </summary>
		protected string CardPath;

		protected bool ReadOnly;

		/// <summary>
		/// Cache of valid farm records; GetRecordCount fills it from disk only while it is empty,
		/// and the create, duplicate and delete methods keep it in step afterwards.
		/// </summary>
		protected List<FarmSetupFile> Records = new List<FarmSetupFile>();

		protected GrowerSetupFile Settings;

		protected Voyager2HandshakeFile MetaFile;

		protected ProductSetupFile Layout;

		protected OperatorSetupFile Geometry;

		protected TagSetupFile Tracking;

		protected MarkerSetupFile Statistics;

		protected ContainerSetupFile Boundary;

		protected TransportSetup Route;

		protected List<TaskFile> Sections = new List<TaskFile>();

		protected List<FieldFile> Notes = new List<FieldFile>();

		protected List<PrescriptionSetupFile> Traces = new List<PrescriptionSetupFile>();

		protected List<ErrorEntry> Errors = new List<ErrorEntry>();

		protected DataCard()
		{
		}

		/// <summary>
		/// The bool from OpenCard is ignored, so a path that does not exist, with create false,
		/// leaves CardPath null.
		/// </summary>
		public DataCard(string path, bool create = false)
		{
			ReadOnly = false;
			Settings = null;
			MetaFile = null;
			Layout = null;
			Geometry = null;
			Tracking = null;
			Statistics = null;
			Boundary = null;
			Route = null;
			OpenCard(path, create);
		}

		public virtual void ScrubCard(string path)
		{
		}

		public override void LogError(ErrorEntry a)
		{
			Errors.Add(a);
		}

		public override void LogError(string a)
		{
			ErrorEntry entry = new ErrorEntry();
			entry.Code = 0L;
			entry.Message = a;
			Errors.Add(entry);
		}

		public override int NumErrors()
		{
			return Errors.Count;
		}

		public override void GetError(int a, ref ErrorEntry b)
		{
			b = Errors[a];
		}

		/// <summary>
		/// Accepts either the card folder or the handshake file itself. A missing path returns
		/// false unless create is set; with create set, the folder and one subfolder are created
		/// first.
		/// </summary>
		public virtual bool OpenCard(string path, bool create = false)
		{
			if (!Directory.Exists(path) && !File.Exists(path))
			{
				if (!create)
				{
					return false;
				}
				Directory.CreateDirectory(path);
				Directory.CreateDirectory(Path.Combine(path, StringResources.LookupString(9947)));
			}
			string cardFolder = path;
			// A name containing the handshake file name means path is that file, so CardPath
			// becomes its parent folder; otherwise path is the folder and the file is looked for
			// inside it.
			if (!Path.GetFileName(path).Contains(StringResources.LookupString(9948)))
			{
				DirectoryInfo directory = new DirectoryInfo(path);
				CardPath = directory.FullName;
				string handshakePath = Path.Combine(CardPath, StringResources.LookupString(9948));
				if (!File.Exists(handshakePath))
				{
					DirectoryInfo folder = new DirectoryInfo(cardFolder);
					// A missing handshake file is created with the first 8 characters of the
					// folder name, so AB12CD34_x gives AB12CD34; a shorter folder name makes
					// Substring throw.
					MetaFile = new Voyager2HandshakeFile(handshakePath, folder.Name.Substring(0, 8));
				}
				else
				{
					MetaFile = new Voyager2HandshakeFile(handshakePath, false);
				}
			}
			else
			{
				MetaFile = new Voyager2HandshakeFile(path, false);
				FileInfo file = new FileInfo(path);
				CardPath = file.Directory.FullName;
			}
			if (!MetaFile.ValidateFile())
			{
				MetaFile.GetRecordCount();
			}
			return true;
		}

		/// <summary>
		/// Returns false and writes nothing when the card is read-only. Otherwise it saves the
		/// settings, the handshake file, each record and then the other single files, skipping any
		/// that are null. The lists from GetSections, GetNotes and GetTraces are not saved here.
		/// </summary>
		public bool Save()
		{
			bool result;
			if (this.ReadOnly)
			{
				result = false;
			}
			else
			{
				if (this.Settings != null)
				{
					this.Settings.Save();
				}
				if (this.MetaFile != null)
				{
					((DataFile)this.MetaFile).Save();
				}
				// GetRecordCount scans the disk if no record is cached yet, so Save also loads and
				// writes records that were never read.
				for (int i = this.GetRecordCount(), j = 0; j < i; j++)
				{
					((DataFile)this.Records[j]).Save();
				}
				if (this.Layout != null)
				{
					this.Layout.Save();
				}
				if (this.Geometry != null)
				{
					this.Geometry.Save();
				}
				if (this.Tracking != null)
				{
					this.Tracking.Save();
				}
				if (this.Statistics != null)
				{
					this.Statistics.Save();
				}
				if (this.Boundary != null)
				{
					this.Boundary.Save();
				}
				if (this.Route != null)
				{
					this.Route.Save();
				}
				result = true;
			}
			return result;
		}

		public bool SaveIfRequested(bool save)
		{
			return !save || this.Save();
		}

		public virtual void SynchCard(DataCard other)
		{
		}

		/// <summary>
		/// Returns the cached count when any record is held. Otherwise it searches one card
		/// subfolder case-insensitively for matching directories, derives a file path from each one
		/// by a regex replacement, and keeps the files that validate. A card with no valid record
		/// is rescanned, and its invalid paths logged again, on every call.
		/// </summary>
		public int GetRecordCount()
		{
			if (Records.Count > 0)
			{
				return Records.Count;
			}
			DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(CardPath, StringResources.LookupString(9962)));
			if (!directoryInfo.Exists)
			{
				return 0;
			}
			DirectoryInfo dir = directoryInfo;
			string searchPattern = StringResources.LookupString(9955);
			SearchOptions options = new SearchOptions();
			options.Casing = MatchCasing.CaseInsensitive;
			foreach (DirectoryInfo directoryInfo2 in FileSearch.GetDirectories(dir, searchPattern, options))
			{
				FileInfo fileInfo = new FileInfo(Regex.Replace(directoryInfo2.FullName, StringResources.LookupString(9957), StringResources.LookupString(9982), RegexOptions.IgnoreCase));
				string text2 = fileInfo.FullName;
				if (!fileInfo.Exists)
				{
					// A missing file is first created empty at the derived path, so the record is
					// always built from an existing file.
					File.Create(text2).Close();
				}
				FarmSetupFile farmFile = new FarmSetupFile(text2, ReadOnly);
				// From here on, any error this file logs goes to this card's Errors list.
				farmFile.SetErrorLogger(this);
				if (farmFile.ValidateFile())
				{
					Records.Add(farmFile);
				}
				else
				{
					this.LogError(text2);
				}
			}
			return Records.Count;
		}

		public FarmSetupFile GetRecord(int index)
		{
			int i = this.GetRecordCount();
			FarmSetupFile result;
			if (index >= 0 && index < i)
			{
				result = Records[index];
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Linear search in cache order. It returns the first record whose Save() result has an id
		/// string equal to id, compared case-sensitively with ==, or null if none matches.
		/// </summary>
		public FarmSetupFile FindRecord(string id)
		{
			int i = this.GetRecordCount();
			for (int j = 0; j < i; j++)
			{
				string i2 = Records[j].Save().GetIdString();
				if (i2 == id)
				{
					return Records[j];
				}
			}
			return null;
		}

		/// <summary>
		/// Builds the path from a newly generated SUID inside a card subfolder and throws
		/// CardException with code 4000 if a file with content already sits there. The new record
		/// joins Records, so the next Save writes it. If nothing was cached before, the list is no
		/// longer empty, and GetRecordCount stops scanning the disk.
		/// </summary>
		public FarmSetupFile CreateRecord()
		{
			string str = V2_SUID.GenerateSUID();
			string text = Path.Combine(CardPath, StringResources.LookupString(9969), str + StringResources.LookupString(9866));
			if (DataFile.HasContent(text))
			{
				string message = StringResources.LookupString(9869) + text;
				throw new CardException(4000u, message);
			}
			FarmSetupFile farmFile = new FarmSetupFile(text, str, StringResources.LookupString(9879));
			Records.Add(farmFile);
			return farmFile;
		}

		public FarmSetupFile CreateRecordWithId(string id)
		{
			// The id must pass the SUID check and be exactly 8 characters once trimmed, else
			// ArgumentException; the rest works as in CreateRecord, using the given id.
			if (!V2_SUID.IsSUIDValid(id) || id.Trim().Length != 8)
			{
				throw new ArgumentException(StringResources.LookupString(9902), StringResources.LookupString(9904));
			}
			string text = Path.Combine(CardPath, StringResources.LookupString(8523), id + StringResources.LookupString(8524));
			if (DataFile.HasContent(text))
			{
				string message = StringResources.LookupString(8519) + text;
				throw new CardException(4000u, message);
			}
			FarmSetupFile farmFile = new FarmSetupFile(text, id, StringResources.LookupString(8553));
			Records.Add(farmFile);
			return farmFile;
		}

		public FarmSetupFile DuplicateRecord(FarmSetupFile source)
		{
			// The copy goes into a card subfolder with flag false and joins the cache, so the next
			// Save writes it.
			FarmSetupFile farmFile = (FarmSetupFile)source.Duplicate(Path.Combine(CardPath, StringResources.LookupString(8544)), false);
			Records.Add(farmFile);
			return farmFile;
		}

		/// <summary>
		/// Removes the first cached record whose FindRecordByName(name) is non-null, together with
		/// its directory tree and file. Returning right after Remove matters, because continuing
		/// the foreach over a changed Records would throw InvalidOperationException. Only cached
		/// records are searched.
		/// </summary>
		public bool DeleteRecord(string name)
		{
			foreach (FarmSetupFile farmFile in Records)
			{
				if (((DataFile)farmFile).FindRecordByName(name) != null)
				{
					FileOps.DeleteDirectoryTree(farmFile.GetRecordCount());
					File.Delete(farmFile.GetFilePath());
					Records.Remove(farmFile);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// All the single-file getters below follow this pattern. The file loads only if it exists
		/// with content, and each call checks the disk again while the field stays null. Setters
		/// replace the held object without writing it.
		/// </summary>
		public GrowerSetupFile GetSettings()
		{
			if (Settings == null)
			{
				string text = Path.Combine(CardPath, StringResources.LookupString(8569), StringResources.LookupString(8562));
				if (DataFile.HasContent(text))
				{
					Settings = new GrowerSetupFile(text, ReadOnly);
				}
			}
			return Settings;
		}

		public void SetSettings(GrowerSetupFile file)
		{
			Settings = file;
		}

		public Voyager2HandshakeFile GetMetaFile()
		{
			if (MetaFile == null)
			{
				string text = Path.Combine(CardPath, StringResources.LookupString(8472));
				if (DataFile.HasContent(text))
				{
					MetaFile = new Voyager2HandshakeFile(text, ReadOnly);
				}
			}
			return MetaFile;
		}

		public ProductSetupFile GetLayout()
		{
			if (Layout == null)
			{
				string text = Path.Combine(CardPath, StringResources.LookupString(8470), StringResources.LookupString(8495));
				if (DataFile.HasContent(text))
				{
					Layout = new ProductSetupFile(text, ReadOnly);
				}
			}
			return Layout;
		}

		public void SetLayout(ProductSetupFile file)
		{
			Layout = file;
		}

		public OperatorSetupFile GetGeometry()
		{
			if (Geometry == null)
			{
				string text = Path.Combine(CardPath, StringResources.LookupString(8506), StringResources.LookupString(8499));
				if (DataFile.HasContent(text))
				{
					Geometry = new OperatorSetupFile(text, ReadOnly);
				}
			}
			return Geometry;
		}

		public void SetGeometry(OperatorSetupFile file)
		{
			Geometry = file;
		}

		public TagSetupFile GetTracking()
		{
			if (Tracking == null)
			{
				string text = Path.Combine(CardPath, StringResources.LookupString(8653), StringResources.LookupString(8646));
				if (DataFile.HasContent(text))
				{
					Tracking = new TagSetupFile(text, ReadOnly);
				}
			}
			return Tracking;
		}

		public void SetTracking(TagSetupFile file)
		{
			Tracking = file;
		}

		public MarkerSetupFile GetStatistics()
		{
			if (Statistics == null)
			{
				string text = Path.Combine(CardPath, StringResources.LookupString(8669), StringResources.LookupString(8662));
				if (DataFile.HasContent(text))
				{
					Statistics = new MarkerSetupFile(text, ReadOnly);
				}
			}
			return Statistics;
		}

		public void SetStatistics(MarkerSetupFile file)
		{
			Statistics = file;
		}

		public ContainerSetupFile GetBoundary()
		{
			if (Boundary == null)
			{
				string text = Path.Combine(CardPath, StringResources.LookupString(8674), StringResources.LookupString(8699));
				if (DataFile.HasContent(text))
				{
					Boundary = new ContainerSetupFile(text, ReadOnly);
				}
			}
			return Boundary;
		}

		public TransportSetup GetRoute()
		{
			if (Route == null)
			{
				string text = Path.Combine(CardPath, StringResources.LookupString(8692), StringResources.LookupString(8589));
				if (DataFile.HasContent(text))
				{
					Route = new TransportSetup(text, ReadOnly);
				}
			}
			return Route;
		}

		/// <summary>
		/// Each call scans the whole card recursively and refills Sections, so a second call lists
		/// each file once, as the card holds it then. GetNotes and GetTraces behave the same way.
		/// </summary>
		public List<TaskFile> GetSections()
		{
			string searchPattern = StringResources.LookupString(8606);
			DirectoryInfo directoryInfo = new DirectoryInfo(CardPath);
			string searchPattern2 = searchPattern;
			SearchOptions options = new SearchOptions();
			options.Casing = MatchCasing.CaseInsensitive;
			options.Recursive = true;
			Sections.Clear();
			foreach (FileInfo fileInfo in FileSearch.GetFiles(directoryInfo, searchPattern2, options))
			{
				TaskFile taskFile = new TaskFile(fileInfo.FullName, ReadOnly);
				Sections.Add(taskFile);
				// Only task files get this card as their error logger; the field and prescription
				// files built below do not.
				taskFile.SetErrorLogger(this);
			}
			return Sections;
		}

		public List<FieldFile> GetNotes()
		{
			string searchPattern = StringResources.LookupString(8592);
			DirectoryInfo directoryInfo = new DirectoryInfo(CardPath);
			string searchPattern2 = searchPattern;
			SearchOptions options = new SearchOptions();
			options.Casing = MatchCasing.CaseInsensitive;
			options.Recursive = true;
			Notes.Clear();
			foreach (FileInfo fileInfo in FileSearch.GetFiles(directoryInfo, searchPattern2, options))
			{
				FieldFile fieldFile = new FieldFile(fileInfo.FullName, ReadOnly);
				Notes.Add(fieldFile);
			}
			return Notes;
		}

		public List<PrescriptionSetupFile> GetTraces()
		{
			string searchPattern = StringResources.LookupString(8618);
			DirectoryInfo directoryInfo = new DirectoryInfo(CardPath);
			string searchPattern2 = searchPattern;
			SearchOptions options = new SearchOptions();
			options.Casing = MatchCasing.CaseInsensitive;
			options.Recursive = true;
			Traces.Clear();
			foreach (FileInfo fileInfo in FileSearch.GetFiles(directoryInfo, searchPattern2, options))
			{
				PrescriptionSetupFile prescriptionFile = new PrescriptionSetupFile(fileInfo.FullName, ReadOnly);
				Traces.Add(prescriptionFile);
			}
			return Traces;
		}

		public string GetDataFolder()
		{
			return Path.Combine(CardPath, StringResources.LookupString(8620));
		}
	}
}
