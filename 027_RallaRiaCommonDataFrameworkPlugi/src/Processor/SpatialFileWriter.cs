using System;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using Strings = RallaRia.EquipmentInterface.SpatialProcessor.Strings;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// The open file of a shape, column or raster grid writer (layout in SpatialHeader).
    /// </summary>
    public abstract class SpatialFileWriter
    {
        private JdBinaryWriter _writer;

        protected void CreateFile(string filePathName, bool bigEndian, SpatialFileType fileType,
                                  SpatialLayerType layerType, string alreadyOpen, string error)
        {
            // One open file per writer; calling CreateFile again before Close throws instead of
            // dropping the open file.
            if (_writer != null)
            {
                throw new InvalidOperationException(alreadyOpen);
            }
            try
            {
                _writer = SpatialHeader.Create(filePathName, bigEndian, fileType, layerType);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // IO and access errors are rewrapped with the caller's message and the original as
                // inner exception; any other exception passes through.
                throw new IOException(error, e);
            }
        }

        public void Close()
        {
            if (_writer != null)
            {
                _writer.Close();
                // Clearing the field lets Close be called twice and CreateFile run again; Writer
                // throws until then.
                _writer = null;
            }
        }

        protected JdBinaryWriter Writer
        {
            get
            {
                if (_writer == null)
                {
                    throw new InvalidOperationException(Strings.NoSpatialLayerDefined);
                }
                return _writer;
            }
        }
    }
}
