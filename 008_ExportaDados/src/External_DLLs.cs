using System;
using System.Windows.Forms;
using System.Reflection;

namespace ExportaDados
{
    class External_DLLs
    {
        internal static string _basePath = "C:\\Teltano\\AgroCAD\\DLLs\\";

        // Read this before use (operability warning): https://docs.microsoft.com/en-us/dotnet/api/system.appdomain.assemblyresolve?view=net-5.0#remarks
        // Especially the disclaimer at the end: "We strongly recommend that you not use this event in apps if you cannot be certain that doing so is safe, because serious issues can emerge that are hard to diagnose."
        internal static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            string requestedDLL = "";
            foreach (var refAssemblyName in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
            {
                // Only the simple name before the first comma is compared, so any version or
                // culture of a referenced library matches. A name with no comma makes IndexOf
                // return -1 and Substring throw.
                if (refAssemblyName.FullName.Substring(0, refAssemblyName.FullName.IndexOf(",")) ==
                    args.Name.Substring(0, args.Name.IndexOf(",")))
                {
                    requestedDLL =
                        _basePath + args.Name.Substring(0, args.Name.IndexOf(",")) + ".dll";
                    break;
                }
            }

            // Names that are not among this assembly's references return null, so the runtime goes
            // on failing to resolve them.
            if (requestedDLL == "")
                return null;

            // Loads from the fixed install folder; a missing file there throws instead of
            // returning null.
            return Assembly.LoadFrom(requestedDLL);
        }
    }
}
