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
            // Copies the bytes into a new array for the stream.
            using (var ms = new MemoryStream(imageByteArray.Bytes.ToArray()))
            {
                return new Bitmap(ms);
            }
        }
    }
}
