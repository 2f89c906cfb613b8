namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("RallaRia.CommonDataFramework.Plugins.RCD.Core.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string DirNotFoundExceptionFmt {
            get {
                return ResourceManager.GetString("DirNotFoundExceptionFmt", resourceCulture);
            }
        }

        internal static string FileNotFoundExceptionFmt {
            get {
                return ResourceManager.GetString("FileNotFoundExceptionFmt", resourceCulture);
            }
        }
        
        internal static string InvalidSoftwareResponseUserError {
            get {
                return ResourceManager.GetString("InvalidSoftwareResponseUserError", resourceCulture);
            }
        }
        
        internal static string XmlEncodingNotDetectedError {
            get {
                return ResourceManager.GetString("XmlEncodingNotDetectedError", resourceCulture);
            }
        }
    }
}
