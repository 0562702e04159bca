namespace FendeVan.Clients.Quanedor.Web.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Settings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Settings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FendeVan.Clients.Quanedor.Web.Properties.Settings", typeof(Settings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Culture_DateAlias {
            get {
                return ResourceManager.GetString("Culture_DateAlias", resourceCulture);
            }
        }
        
        public static string Culture_DateFieldChangeFormat {
            get {
                return ResourceManager.GetString("Culture_DateFieldChangeFormat", resourceCulture);
            }
        }
        
        public static string Culture_DateLiteralPattern {
            get {
                return ResourceManager.GetString("Culture_DateLiteralPattern", resourceCulture);
            }
        }
        
        public static string Culture_DatePlaceHolder {
            get {
                return ResourceManager.GetString("Culture_DatePlaceHolder", resourceCulture);
            }
        }
        
        public static string Culture_numericDecimalSeparator {
            get {
                return ResourceManager.GetString("Culture_numericDecimalSeparator", resourceCulture);
            }
        }
        
        public static string Culture_numericGroupSeparator {
            get {
                return ResourceManager.GetString("Culture_numericGroupSeparator", resourceCulture);
            }
        }
        
        public static string Culture_PhoneNumbrePlaceHolder {
            get {
                return ResourceManager.GetString("Culture_PhoneNumbrePlaceHolder", resourceCulture);
            }
        }
        
        public static string Culture_ShortDatePattern {
            get {
                return ResourceManager.GetString("Culture_ShortDatePattern", resourceCulture);
            }
        }
        
        public static string Culture_shortTimePattern {
            get {
                return ResourceManager.GetString("Culture_shortTimePattern", resourceCulture);
            }
        }
        
        public static string EmptyString {
            get {
                return ResourceManager.GetString("EmptyString", resourceCulture);
            }
        }
    }
}
