namespace CalneDex.Specifications.Services.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalneDex.Specifications.Services.Properties.Resource", typeof(Resource).Assembly);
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

        internal static string FehlerAntragNichtGeladen {
            get {
                return ResourceManager.GetString("FehlerAntragNichtGeladen", resourceCulture);
            }
        }

        internal static string FehlerCategoryFehlt {
            get {
                return ResourceManager.GetString("FehlerCategoryFehlt", resourceCulture);
            }
        }

        internal static string FehlerDeserialisierung {
            get {
                return ResourceManager.GetString("FehlerDeserialisierung", resourceCulture);
            }
        }

        internal static string FehlerErzeugeHostsatzCategoryFehlt {
            get {
                return ResourceManager.GetString("FehlerErzeugeHostsatzCategoryFehlt", resourceCulture);
            }
        }

        internal static string FehlerGetHostFile {
            get {
                return ResourceManager.GetString("FehlerGetHostFile", resourceCulture);
            }
        }

        internal static string FehlerIDsNichtBelegt {
            get {
                return ResourceManager.GetString("FehlerIDsNichtBelegt", resourceCulture);
            }
        }

        internal static string FehlerSplit {
            get {
                return ResourceManager.GetString("FehlerSplit", resourceCulture);
            }
        }

        internal static string FehlerValidate {
            get {
                return ResourceManager.GetString("FehlerValidate", resourceCulture);
            }
        }
    }
}
