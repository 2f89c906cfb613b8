/*
 * Loads the bytes of the embedded acad.ctb resource under the vdxFcnv.Resources path through
 * vdResourceManager, once, when the class is first used.
 */
namespace vdxFcnv.Resources
{
    using System.Resources;
    using VectorDraw.Generics;
    using VectorDraw.Professional.Exceptions;
    using VectorDraw.Serialize;

    internal static class ResourcesEx
    {
        private const string ResourcePath = "vdxFcnv.Resources";
        public static byte[] acad_ctb = vdResourceManager.GetResourceBytes(typeof(ResourcesEx), "acad.ctb", ResourcePath, "", false);
    }
}
