// Stand-in for AgGateway ADAPT: PluginManager, written from its callers (035, 037, 004).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AgGateway.ADAPT.ApplicationDataModel.ADM;

namespace AgGateway.ADAPT.PluginManager
{
    /// <summary>
    /// Finds the plug-ins in a folder: every assembly there with a public IPlugin class. A plug-in is
    /// named by its assembly's Product attribute (the class name when the assembly has none).
    /// </summary>
    public class PluginFactory
    {
        private readonly Dictionary<string, Type> _plugins = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private readonly string _folder;

        public PluginFactory(string pluginFolder)
        {
            _folder = Path.GetFullPath(pluginFolder);
            AppDomain.CurrentDomain.AssemblyResolve += ResolveFromFolder;
            var loaded = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name), StringComparer.OrdinalIgnoreCase);
            foreach (var file in Directory.GetFiles(_folder, "*.dll"))
            {
                Assembly assembly;
                try
                {
                    var name = AssemblyName.GetAssemblyName(file);
                    assembly = loaded.Contains(name.Name) ? Assembly.Load(name) : Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException) { continue; }
                foreach (var type in PublicTypes(assembly).Where(t => t.IsClass && !t.IsAbstract && typeof(IPlugin).IsAssignableFrom(t)))
                {
                    var product = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
                    _plugins[string.IsNullOrEmpty(product) ? type.Name : product] = type;
                }
            }
        }

        /// <summary>Names of the plug-ins found, as GetPlugin takes them.</summary>
        public List<string> AvailablePlugins => _plugins.Keys.ToList();

        /// <summary>A new instance of the named plug-in; throws when the folder holds none of that name.</summary>
        public IPlugin GetPlugin(string pluginName)
        {
            if (!_plugins.TryGetValue(pluginName, out var type))
                throw new InvalidOperationException("No ADAPT plug-in named '" + pluginName + "' in " + _folder);
            return (IPlugin)Activator.CreateInstance(type);
        }

        private static IEnumerable<Type> PublicTypes(Assembly assembly)
        {
            try { return assembly.GetExportedTypes(); }
            catch (ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null && t.IsPublic); }
            catch (Exception) { return Enumerable.Empty<Type>(); }
        }

        private Assembly ResolveFromFolder(object sender, ResolveEventArgs args)
        {
            var name = new AssemblyName(args.Name).Name;
            var known = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name);
            if (known != null) return known;
            var file = Path.Combine(_folder, name + ".dll");
            return File.Exists(file) ? Assembly.LoadFrom(file) : null;
        }
    }
}
