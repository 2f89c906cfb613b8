/*
 * Manages named profiles that live as immediate subdirectories of a base card path, each holding
 * its models in a standard subdirectory beneath it. Selecting a profile points the model creator
 * at that profile's standard path and then checks global version compatibility. SelectedProfile
 * works backwards, parsing the profile name out of the current CardPath. Creating and renaming a
 * profile both select the result afterwards, while deleting leaves the selection alone. File
 * access goes through FileSystem.Current, and static helpers serve derived factories with explicit
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.ModelCreators;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories
{
    public abstract class RcdProfileModelFactory : RcdModelFactory, IRcdProfileModelFactory
    {
        /// <summary>
        /// Directory whose immediate subdirectories are the profiles; profile paths are built by
        /// combining it with a profile name.
        /// </summary>
        private readonly string _baseCardPath;
        /// <summary>
        /// int.MaxValue sets no practical limit. RenameProfile and the public CreateProfile
        /// validate against this constant rather than the virtual MaxProfileNameLength.
        /// </summary>
        protected const int DefaultMaxProfileNameLength = int.MaxValue;
        /// <summary>
        /// Name of the subdirectory appended under each profile folder; ParseProfileFromCardPath
        /// looks for the literal RCD instead of reading this field.
        /// </summary>
        internal static string StdProfileSubDir = "RCD";


        protected RcdProfileModelFactory(IRcdModelCreator rcdModelCreator, string baseCardPath)
            : base(rcdModelCreator)
        {
            _baseCardPath = baseCardPath;
        }

        public string BaseCardPath
        {
            get { return _baseCardPath; }
        }

        public virtual string StandardProfileSubdirectory
        {
            get { return StdProfileSubDir; }
        }

        public virtual int MaxProfileNameLength
        {
            get { return DefaultMaxProfileNameLength; }
        }

        public virtual IList<string> AvailableProfiles
        {
            get
            {
                // Any subdirectory of the base path counts as a profile, whether or not it
                // contains the standard subdirectory; a missing base path yields an empty
                // read-only list.
                List<string> profiles = new List<string>();

                if (FileSystem.Current.DirectoryExists(_baseCardPath))
                {
                    foreach (string dirPath in FileSystem.Current.GetDirectories(_baseCardPath))
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
                        profiles.Add(dirInfo.Name);
                    }
                }

                return profiles.AsReadOnly();
            }
        }

        public string SelectedProfile
        {
            get
            {
                string cardPathDirectory = Path.GetDirectoryName(CardPath);
                string baseCardPathDirectory = Path.GetDirectoryName(BaseCardPath);
                // A card path whose parent directory is longer than the base path's parent lies
                // below the base. For example, base C:\Cards\Base gives C:\Cards, while
                // C:\Cards\Base\P1\RCD gives C:\Cards\Base\P1, so P1 is parsed. Otherwise null is
                // returned.
                if (cardPathDirectory != null &&
                    baseCardPathDirectory != null &&
                    cardPathDirectory.Length > baseCardPathDirectory.Length)
                {
                    return ParseProfileFromCardPath();
                }

                return null;
            }
        }

        public virtual void SelectProfile(string profile)
        {
            SelectProfile(profile, false);
        }

        /// <summary>
        /// Accepts the profile when an existing subdirectory matches base/profile by
        /// DirUtil.AreSamePaths, or when createIfNeeded is set, and points the model creator at its
        /// standard subdirectory. An unknown profile without createIfNeeded throws
        /// ArgumentException. Afterwards the creator is cast to ModelCreator for the version check,
        /// so a creator of any other type throws InvalidCastException.
        /// </summary>
        public void SelectProfile(string profile, bool createIfNeeded)
        {
            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }

            var directoryNames = FileSystem.Current.GetDirectories(_baseCardPath, searchPattern: "*");
            var profilePath = Path.Combine(_baseCardPath, profile);


            var foundProfilePath = false;
            foreach (var directoryName in directoryNames)
            {
                if (DirUtil.AreSamePaths(directoryName, profilePath))
                {
                    RcdModelCreator.SetCardPath(AppendStandardPath(profilePath, StandardProfileSubdirectory),
                                                createIfNeeded);


                    foundProfilePath = true;
                    break;
                }
            }

            if (!foundProfilePath)
            {
                if (createIfNeeded)
                {
                    RcdModelCreator.SetCardPath(AppendStandardPath(profilePath, StandardProfileSubdirectory), true);
                }
                else
                {
                    throw new ArgumentException(string.Format(Strings.ProfileDoesNotExistErrorFmt, profile));
                }
            }

            ((ModelCreator)RcdModelCreator).CheckGlobalVersionCompatibility();
        }

        public override IRxConverter CreateRxConverter()
        {
            // The GRX path is a sibling of the base card path: C:\Cards\Base becomes
            // C:\Cards\Base\..\GRX, which GetFullPath normalises to C:\Cards\GRX.
            string gcsProfilePath = Path.Combine(BaseCardPath, "..");

            gcsProfilePath = Path.GetFullPath(Path.Combine(gcsProfilePath, "GRX"));
            return CreateRxConverter(gcsProfilePath);
        }

        private string ParseProfileFromCardPath()
        {
            // Splits only on the platform separator and scans from the end for a segment that
            // upper-cases to RCD, returning the segment before it, so C:\Cards\Base\P1\RCD gives
            // P1. The loop stops at index 1, so a first segment of RCD is never matched.
            string[] directories = CardPath.Split(Path.DirectorySeparatorChar);
            for (int index = directories.Length - 1; index > 0; index--)
            {
                if (string.Equals(directories[index].ToUpper(), "RCD"))
                {
                    return directories[index - 1];
                }
            }

            return null;
        }

        protected static bool ProfilesExist(string cardPath, string stdPath, bool appendStandardPath)
        {
            if (appendStandardPath)
            {
                cardPath = AppendStandardPath(cardPath, stdPath);
            }

            // True only when the optionally extended directory exists and holds at least one
            // subdirectory.
            return FileSystem.Current.DirectoryExists(cardPath) &&
                   FileSystem.Current.GetDirectories(cardPath).Length > 0;
        }

        public string CreateProfile(string profileName)
        {
            // Uses BaseCardPath directly with no extra standard path, then selects the new
            // profile.
            return InternalCreateProfile(string.Empty, false, profileName);
        }

        protected static string CreateProfile(string cardPath, string stdPath, bool appendStandardPath,
                                              string profileName, int maxProfileNameLength)
        {
            return CreateProfile(cardPath, stdPath, appendStandardPath, profileName, maxProfileNameLength, StdProfileSubDir);
        }

        protected static string CreateProfile(string cardPath, string stdPath, bool appendStandardPath, string profileName,
            int maxProfileNameLength, string stdProfileSubDir)
        {
            if (cardPath == null)
            {
                throw new ArgumentNullException("cardPath");
            }

            VerifyProfileName(profileName, maxProfileNameLength);

            if (appendStandardPath)
            {
                cardPath = AppendStandardPath(cardPath, stdPath);
            }

            // The result is cardPath/profileName/stdProfileSubDir, created when absent; an
            // existing directory is reused without error.
            string profilePath = AppendStandardPath(Path.Combine(cardPath, profileName), stdProfileSubDir);

            if (!FileSystem.Current.DirectoryExists(profilePath))
            {
                FileSystem.Current.CreateDirectory(profilePath);
            }

            return profilePath;
        }

        public void RenameProfile(string newProfileName)
        {
            // Renames whatever SelectedProfile reports; when no profile is selected that is null,
            // and the call throws ArgumentNullException.
            RenameProfile(SelectedProfile, newProfileName);
        }

        public void RenameProfile(string existingProfileName, string newProfileName)
        {
            VerifyProfileName(newProfileName, DefaultMaxProfileNameLength);

            // Empty names are also rejected with ArgumentNullException, and only after the new
            // name has passed validation.
            if (string.IsNullOrEmpty(existingProfileName))
            {
                throw new ArgumentNullException("existingProfileName");
            }

            string oldProfilePath = Path.Combine(BaseCardPath, existingProfileName);
            string newProfilePath = Path.Combine(BaseCardPath, newProfileName);

            // A missing old profile makes the call a silent no-op; after a move the renamed
            // profile becomes the selected one.
            if (FileSystem.Current.DirectoryExists(oldProfilePath))
            {
                FileSystem.Current.Move(oldProfilePath, newProfilePath);
                SelectProfile(newProfileName);
            }
        }

        public void DeleteProfile(string profileName)
        {
            // The name is not validated and the selection is not changed, even when the deleted
            // profile is the selected one.
            string profilePath = Path.Combine(BaseCardPath, profileName);
            DirUtil.DeleteIfExists(profilePath);
        }

        protected static void RetrieveCardPath(string baseCardPath, string standardProfileSubdirectory, ref string cardPath)
        {
            if (FileSystem.Current.DirectoryExists(baseCardPath))
            {
                // Checks that baseCardPath exists but lists the subdirectories of cardPath, taking
                // the first in default string order. With profiles B and A, cardPath becomes A
                // plus the standard subdirectory; with no subdirectories, cardPath keeps its
                // value.
                List<string> firstProfileDir =
                    FileSystem.Current.GetDirectories(cardPath).OrderBy(s => s).ToList();
                if (firstProfileDir.Count > 0)
                {
                    cardPath = AppendStandardPath(firstProfileDir[0], standardProfileSubdirectory);
                }
            }
        }

        protected static void VerifyProfileName(string profileName, int maxProfileNameLength)
        {
            // Rejects, in this order, a null name, a name longer than maxProfileNameLength and a
            // name containing a character ModelUtil reports as illegal in file names, each with a
            // formatted message.
            if (profileName == null)
            {
                throw new ArgumentNullException("profileName");
            }

            if (profileName.Length > maxProfileNameLength)
            {
                throw new ArgumentOutOfRangeException
                    (string.Format(Strings.StringTooBigErrorFmt, "profileName", maxProfileNameLength));
            }

            string illegalFileNameCharString;
            if (ModelUtil.ContainsIllegalFileNameChar(profileName, out illegalFileNameCharString))
            {
                throw new ArgumentOutOfRangeException
                    (string.Format(Strings.IllegalCharErrorFmt, illegalFileNameCharString));
            }
        }

        private string InternalCreateProfile(string stdPath, bool appendStandardPath, string profileName)
        {
            string cardPath = CreateProfile(BaseCardPath, stdPath, appendStandardPath, profileName,
                DefaultMaxProfileNameLength, StdProfileSubDir);

            // The directory was just created under the base path, so SelectProfile without
            // creation can match it and moves the model creator onto the new profile.
            SelectProfile(profileName);
            return cardPath;
        }

        /// <summary>
        /// The master setup holds no out-of-box dump cart type, so no display's profile factory makes one.
        /// </summary>
        public Models.RCD.Setup.IUserDefinedType CreateOutOfBoxDumpCartType()
        {
            throw new NotSupportedException(string.Format(Strings.FactoryNotSupportedFeatureErrorFmt, ProductName));
        }
    }
}
