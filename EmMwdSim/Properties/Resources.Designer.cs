namespace EmMwdSim.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("EmMwdSim.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap _new {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_new")));
            }
        }

        internal static System.Drawing.Bitmap rename {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("rename")));
            }
        }

        internal static System.Drawing.Bitmap delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("delete")));
            }
        }

        internal static System.Drawing.Bitmap run {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("run")));
            }
        }

        internal static System.Drawing.Bitmap cancel {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cancel")));
            }
        }

        internal static System.Drawing.Bitmap text {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("text")));
            }
        }

        internal static System.Drawing.Bitmap help {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("help")));
            }
        }
    }
}
