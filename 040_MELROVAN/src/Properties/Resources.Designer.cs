namespace MELROVAN.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MELROVAN.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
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
        
        internal static System.Drawing.Bitmap _2194876_200 {
            get {
                object obj = ResourceManager.GetObject("2194876-200", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _27185 {
            get {
                object obj = ResourceManager.GetObject("27185", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ADERE {
            get {
                object obj = ResourceManager.GetObject("ADERE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ADERENCIA {
            get {
                object obj = ResourceManager.GetObject("ADERENCIA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ANGPEQ {
            get {
                object obj = ResourceManager.GetObject("ANGPEQ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ANGPEQ1 {
            get {
                object obj = ResourceManager.GetObject("ANGPEQ1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ANTENNA {
            get {
                object obj = ResourceManager.GetObject("ANTENNA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap APAGAR {
            get {
                object obj = ResourceManager.GetObject("APAGAR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BOLHAS {
            get {
                object obj = ResourceManager.GetObject("BOLHAS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap bspace {
            get {
                object obj = ResourceManager.GetObject("bspace", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BUMP {
            get {
                object obj = ResourceManager.GetObject("BUMP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CAIXAS {
            get {
                object obj = ResourceManager.GetObject("CAIXAS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap check {
            get {
                object obj = ResourceManager.GetObject("check", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CURTAS {
            get {
                object obj = ResourceManager.GetObject("CURTAS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CURTAS1 {
            get {
                object obj = ResourceManager.GetObject("CURTAS1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CURTAS2 {
            get {
                object obj = ResourceManager.GetObject("CURTAS2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap down2 {
            get {
                object obj = ResourceManager.GetObject("down2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap edit {
            get {
                object obj = ResourceManager.GetObject("edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap edit2 {
            get {
                object obj = ResourceManager.GetObject("edit2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ELEVATIONS {
            get {
                object obj = ResourceManager.GetObject("ELEVATIONS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap icon_excel_20 {
            get {
                object obj = ResourceManager.GetObject("icon-excel-20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LONGAS {
            get {
                object obj = ResourceManager.GetObject("LONGAS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LONGAS1 {
            get {
                object obj = ResourceManager.GetObject("LONGAS1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LONGAS2 {
            get {
                object obj = ResourceManager.GetObject("LONGAS2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LONGITUDINAL {
            get {
                object obj = ResourceManager.GetObject("LONGITUDINAL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MAIS {
            get {
                object obj = ResourceManager.GetObject("MAIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MAIS2 {
            get {
                object obj = ResourceManager.GetObject("MAIS2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MEDIDAS_TAIPA {
            get {
                object obj = ResourceManager.GetObject("MEDIDAS_TAIPA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MEDIDAS_TAIPAS {
            get {
                object obj = ResourceManager.GetObject("MEDIDAS_TAIPAS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MENOS {
            get {
                object obj = ResourceManager.GetObject("MENOS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MENOS2 {
            get {
                object obj = ResourceManager.GetObject("MENOS2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MNB_BOTA {
            get {
                object obj = ResourceManager.GetObject("MNB_BOTA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MNB_GOTA {
            get {
                object obj = ResourceManager.GetObject("MNB_GOTA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MNB_GOTINHA {
            get {
                object obj = ResourceManager.GetObject("MNB_GOTINHA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MNB_MICKEY {
            get {
                object obj = ResourceManager.GetObject("MNB_MICKEY", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MNB_PE {
            get {
                object obj = ResourceManager.GetObject("MNB_PE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PARAMETROS {
            get {
                object obj = ResourceManager.GetObject("PARAMETROS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PATHCHECKED {
            get {
                object obj = ResourceManager.GetObject("PATHCHECKED", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PROJETO {
            get {
                object obj = ResourceManager.GetObject("PROJETO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RADIUS {
            get {
                object obj = ResourceManager.GetObject("RADIUS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RAIOPEQ {
            get {
                object obj = ResourceManager.GetObject("RAIOPEQ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RAIOPEQ1 {
            get {
                object obj = ResourceManager.GetObject("RAIOPEQ1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SETAS {
            get {
                object obj = ResourceManager.GetObject("SETAS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SETAS1 {
            get {
                object obj = ResourceManager.GetObject("SETAS1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SLOPE {
            get {
                object obj = ResourceManager.GetObject("SLOPE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SLOPEARROWS {
            get {
                object obj = ResourceManager.GetObject("SLOPEARROWS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SLOPES {
            get {
                object obj = ResourceManager.GetObject("SLOPES", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SLOPESMAP {
            get {
                object obj = ResourceManager.GetObject("SLOPESMAP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SLOPESNEW {
            get {
                object obj = ResourceManager.GetObject("SLOPESNEW", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TERRACO {
            get {
                object obj = ResourceManager.GetObject("TERRACO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TRANSBORDO {
            get {
                object obj = ResourceManager.GetObject("TRANSBORDO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TRANSVERSAL {
            get {
                object obj = ResourceManager.GetObject("TRANSVERSAL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TURNING {
            get {
                object obj = ResourceManager.GetObject("TURNING", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TURNINGPARAMS {
            get {
                object obj = ResourceManager.GetObject("TURNINGPARAMS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UP {
            get {
                object obj = ResourceManager.GetObject("UP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap up2 {
            get {
                object obj = ResourceManager.GetObject("up2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VINHACA {
            get {
                object obj = ResourceManager.GetObject("VINHACA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VIR {
            get {
                object obj = ResourceManager.GetObject("VIR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap VIRGULA {
            get {
                object obj = ResourceManager.GetObject("VIRGULA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap XIS {
            get {
                object obj = ResourceManager.GetObject("XIS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
