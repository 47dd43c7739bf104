namespace BrareMex.DirectoryService.Configuration.Common.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BrareMex.DirectoryService.Configuration.Common.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap error {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("error", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap warning {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("warning", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap info {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("info", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap error_small {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("error_small", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap warning_small {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("warning_small", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap info_small {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("info_small", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap success_small {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("success_small", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap none_small {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("none_small", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Play {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Play", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap PlayRev {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PlayRev", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap find {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("find", resourceCulture)));
            }
        }
    }
}
