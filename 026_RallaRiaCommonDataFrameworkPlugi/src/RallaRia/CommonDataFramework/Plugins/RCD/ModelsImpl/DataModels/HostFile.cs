// Written for 026 (the class is missing): the small file that names, in the card's root, the host
// application that last wrote to the card. Its plainest working form: one line holding the host's ID.
using System;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels
{
    /// <summary>
    /// The card's host file: the ID of the host application that writes to the card.
    /// </summary>
    public class HostFile : IHostFile
    {
        /// <summary>The host file's name in the card's root.</summary>
        internal const string FileName = "Host.txt";

        private readonly string _cardPath;
        private readonly Guid _hostId;

        public HostFile(string cardPath, Guid hostId)
        {
            _cardPath = cardPath;
            _hostId = hostId;
        }

        internal string FilePath
        {
            get { return Path.Combine(_cardPath, FileName); }
        }

        /// <summary>Writes the host's ID to the card, creating the card's folder if it is missing.</summary>
        internal void Write()
        {
            Directory.CreateDirectory(_cardPath);
            File.WriteAllText(FilePath, ModelUtil.ConvertGuid(_hostId) + Environment.NewLine);
        }

        /// <summary>The ID of the host that last wrote to the card; a missing file throws.</summary>
        public Guid Read()
        {
            return new Guid(File.ReadAllText(FilePath).Trim());
        }
    }
}
