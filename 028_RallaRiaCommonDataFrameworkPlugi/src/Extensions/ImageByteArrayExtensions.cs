using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Drawing;
using System.IO;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.Extensions
{
    public static class ImageByteArrayExtensions
    {
        public static Bitmap ToBitMap(this ImageByteArray imageByteArray)
        {
            // Copies the bytes into a new array for the stream, which stays open for the bitmap's
            // lifetime, as GDI+ requires.
            return new Bitmap(new MemoryStream(imageByteArray.Bytes.ToArray()));
        }
    }
}
