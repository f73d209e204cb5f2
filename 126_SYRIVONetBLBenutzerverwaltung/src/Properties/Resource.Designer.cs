namespace SYRIVO.Net.BL.Benutzerverwaltung.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.Benutzerverwaltung.Properties.Resource", typeof(Resource).Assembly);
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
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Kennung ist in der Benutzerverwaltung nicht vorhanden. ähnelt.
        /// </summary>
        internal static string KennungNichtVorhanden {
            get {
                return ResourceManager.GetString("KennungNichtVorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Kennung ist noch in Prüfung und kann noch nicht verwendet werden. ähnelt.
        /// </summary>
        internal static string KennungStatusPruefung {
            get {
                return ResourceManager.GetString("KennungStatusPruefung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Kennung wurde abgelehnt und kann nicht verwendet werden. ähnelt.
        /// </summary>
        internal static string KennungStatusAbgelehnt {
            get {
                return ResourceManager.GetString("KennungStatusAbgelehnt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Kennung ist keine Rolle zugeordnet. ähnelt.
        /// </summary>
        internal static string KennungKeineRolle {
            get {
                return ResourceManager.GetString("KennungKeineRolle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Rolle der Kennung ist erst ab {0:dd.MM.yyyy} gültig. ähnelt.
        /// </summary>
        internal static string KennungGueltigAb {
            get {
                return ResourceManager.GetString("KennungGueltigAb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Rolle der Kennung war nur bis {0:dd.MM.yyyy} gültig. ähnelt.
        /// </summary>
        internal static string KennungGueltigBis {
            get {
                return ResourceManager.GetString("KennungGueltigBis", resourceCulture);
            }
        }
    }
}
