using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// The streams of a card folder. A subclass finds them in DoRefresh, through AddFile and
    /// AddFiles with the creator of each kind of file; deleting a stream goes through the deletor.
    /// </summary>
    public abstract class CardModel<T> where T : ITargetStream
    {
        private readonly List<T> _streams = new List<T>();
        private readonly DisplayInfo _displayInfo;
        private readonly Delegates.StreamDeletor<T> _streamDeletor;

        protected CardModel(string cardPath, DisplayInfo displayInfo, Delegates.StreamDeletor<T> streamDeletor)
        {
            if (cardPath == null)
            {
                throw new ArgumentNullException("cardPath");
            }
            CardPath = cardPath;
            _displayInfo = displayInfo;
            _streamDeletor = streamDeletor;
        }

        public string CardPath { get; set; }

        protected IEnumerable<T> Streams
        {
            get { return _streams; }
        }

        /// <summary>Finds the card's streams again.</summary>
        public void Refresh()
        {
            DoRefresh();
        }

        protected abstract void DoRefresh();

        /// <summary>Releases and forgets every stream.</summary>
        protected void Reset()
        {
            ReleaseAllStreams();
            _streams.Clear();
        }

        /// <summary>Adds the stream of filePath when the file exists.</summary>
        protected void AddFile(string cardPath, string filePath, Delegates.StreamCreator<T> creator)
        {
            if (FileSystem.Current.FileExists(filePath))
            {
                _streams.Add(creator(cardPath, filePath, _displayInfo));
            }
        }

        /// <summary>Adds a stream for each file of the folder (not its subfolders) that matches the pattern.</summary>
        protected void AddFiles(string cardPath, string directory, string searchPattern, Delegates.StreamCreator<T> creator)
        {
            foreach (var filePath in FileSystem.Current.GetFiles(directory, searchPattern))
            {
                _streams.Add(creator(cardPath, filePath, _displayInfo));
            }
        }

        /// <summary>Deletes the stream through the deletor and forgets it.</summary>
        protected virtual void Delete(Guid id, T stream, string name)
        {
            _streamDeletor(stream);
            _streams.Remove(stream);
        }

        public void ReleaseAllStreams()
        {
            foreach (var stream in _streams)
            {
                stream.Release();
            }
        }

        public void DeleteAllStreams()
        {
            foreach (var stream in _streams.ToList())
            {
                Delete(stream.ID, stream, stream.Name);
            }
        }

        public void CopyAllStreams(string cardPath)
        {
            CopyAllStreams(cardPath, false);
        }

        /// <summary>Copies every stream that can be copied to the other card.</summary>
        public void CopyAllStreams(string cardPath, bool overwrite)
        {
            foreach (var stream in _streams.Where(s => s.CanCopy))
            {
                stream.Copy(cardPath, overwrite);
            }
        }

        public IList<T> GetAllStreams()
        {
            return new List<T>(_streams);
        }

        public IList<T> GetAllImportableStreams()
        {
            return _streams.Where(s => s.CanImport).ToList();
        }
    }
}
