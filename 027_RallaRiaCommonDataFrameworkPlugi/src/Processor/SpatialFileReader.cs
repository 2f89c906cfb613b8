using System;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using Strings = RallaRia.EquipmentInterface.SpatialProcessor.Strings;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor
{
    /// <summary>
    /// The open file of a shape, column or raster grid reader (layout in SpatialHeader); a file
    /// that ends early is reported with the reader's own message.
    /// </summary>
    public abstract class SpatialFileReader
    {
        private JdBinaryReader _reader;

        protected SpatialHeader OpenFile(string filePathName, SpatialFileType fileType, string alreadyOpen, string error)
        {
            if (_reader != null)
            {
                throw new InvalidOperationException(alreadyOpen);
            }
            SpatialHeader header;
            _reader = SpatialHeader.Open(filePathName, fileType, error, out header);
            return header;
        }

        public void Close()
        {
            if (_reader != null)
            {
                _reader.Close();
                _reader = null;
            }
        }

        protected T Read<T>(Func<BinaryReader, T> read, string error)
        {
            if (_reader == null)
            {
                throw new InvalidOperationException(Strings.NoSpatialLayerDefined);
            }
            try
            {
                return read(_reader);
            }
            catch (EndOfStreamException e)
            {
                throw new InvalidDataException(error, e);
            }
        }
    }
}
