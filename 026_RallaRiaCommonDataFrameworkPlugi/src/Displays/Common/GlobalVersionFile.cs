// Written for 026 (defined nowhere in the source): the card's Global.ver file, which holds the card's
// RCD version as <GlobalVersion><Major/><Minor/></GlobalVersion> (this source's own plain form).
using System;
using System.IO;
using System.Xml.Linq;
using RallaRia.EIC.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    public class GlobalVersionFile : IGlobalVersionFile
    {
        public const string FileName = "Global.ver";
        private readonly int _maxMajor;
        private readonly int _maxMinor;

        /// <summary>A new file starts at the highest version the display supports.</summary>
        public GlobalVersionFile(string cardPath, int maxMajor, int maxMinor)
        {
            FilePath = Path.Combine(cardPath, FileName);
            // A new instance is compatible until Read loads another version.
            Major = _maxMajor = maxMajor;
            Minor = _maxMinor = maxMinor;
        }

        public string FilePath { get; private set; }
        public int Major { get; set; }
        public int Minor { get; set; }

        public bool IsCompatible
        {
            // A file version is compatible when it is not above the display's maximum. With a
            // maximum of 3.2, versions 2.9 and 3.2 pass, while 3.3 and 4.0 fail.
            get { return Major < _maxMajor || Major == _maxMajor && Minor <= _maxMinor; }
        }

        public bool Exists
        {
            get { return File.Exists(FilePath); }
        }

        public bool Read()
        {
            string error;
            return Read(out error);
        }

        public bool Read(out string error)
        {
            // The error is null whenever the call returns true.
            error = null;
            try
            {
                XElement root = XDocument.Load(FilePath).Root;
                // The int casts throw when an element is missing or not an integer. The catch
                // turns that into false. If Minor fails, Major keeps the value just read.
                Major = (int)root.Element("Major");
                Minor = (int)root.Element("Minor");
                return true;
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
        }

        public bool Write()
        {
            string error;
            return Write(out error);
        }

        public bool Write(out string error)
        {
            error = null;
            try
            {
                new XDocument(new XElement("GlobalVersion", new XElement("Major", Major),
                    new XElement("Minor", Minor))).Save(FilePath);
                return true;
            }
            catch (Exception e)
            {
                error = e.Message;
                return false;
            }
        }
    }
}
