// Stand-in for the VectorDraw renderer (VDrawI5 COM interop and VectorDraw.Serialize):
// only the types that 005_AxVDrawLib5 and 042_vdxFcnv name. It draws nothing.
using System;
using System.IO;

namespace VDrawI5
{
    public interface vdRender { }
    public interface vdPrimary { }
    public interface vdDataObject { }
    public enum VdDropEffect { VdDropEffectNone = 0, VdDropEffectCopy = 1, VdDropEffectMove = 2, VdDropEffectLink = 4 }
}

// 042 imports these two namespaces and uses nothing in them; a namespace exists in an assembly only through a type.
namespace VectorDraw.Generics { internal static class Namespace { } }
namespace VectorDraw.Professional.Exceptions { internal static class Namespace { } }

namespace VectorDraw.Serialize
{
    public static class vdResourceManager
    {
        /// <summary>Bytes of the resource embedded in the assembly of <paramref name="type"/>; null where it is not there.</summary>
        public static byte[] GetResourceBytes(Type type, string name, string resourcePath, string password, bool compressed)
        {
            using (Stream s = type.Assembly.GetManifestResourceStream(resourcePath + "." + name))
            {
                if (s == null) return null;
                var ms = new MemoryStream();
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
