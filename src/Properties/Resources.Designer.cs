namespace MPEG4Watcher.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MPEG4Watcher.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap dialog_information1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("dialog_information1")));
            }
        }
        
        internal static System.Drawing.Icon gnome_monitor_small {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("gnome_monitor_small")));
            }
        }
        
        internal static System.Drawing.Icon gnome_monitor_warning {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("gnome_monitor_warning")));
            }
        }
    }
}
