namespace SYRIVO.Net.BL.BasisOF.Ressourcen {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CalneDexModulnamen {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CalneDexModulnamen() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.BasisOF.Ressourcen.CalneDexModulnamen", typeof(CalneDexModulnamen).Assembly);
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
        ///   Sucht eine lokalisierte Zeichenfolge, die Versicherungscheck ähnelt.
        /// </summary>
        internal static string VersCheck {
            get {
                return ResourceManager.GetString("VersCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Analyse ähnelt.
        /// </summary>
        internal static string Analyse {
            get {
                return ResourceManager.GetString("Analyse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bAV-Analyse ähnelt.
        /// </summary>
        internal static string BAVAnalyse {
            get {
                return ResourceManager.GetString("BAVAnalyse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bAV Direktversicherung ähnelt.
        /// </summary>
        internal static string BAVDirektversicherung {
            get {
                return ResourceManager.GetString("BAVDirektversicherung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bAV Pensionskasse ähnelt.
        /// </summary>
        internal static string BAVPensionskasse {
            get {
                return ResourceManager.GetString("BAVPensionskasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bAV Unterstützungskasse ähnelt.
        /// </summary>
        internal static string BAVUkasse {
            get {
                return ResourceManager.GetString("BAVUkasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bAV Pensionszusage ähnelt.
        /// </summary>
        internal static string BAVPensionszusage {
            get {
                return ResourceManager.GetString("BAVPensionszusage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bAV Auslagerung Pensionszusage ähnelt.
        /// </summary>
        internal static string BAVPensionAuslagerung {
            get {
                return ResourceManager.GetString("BAVPensionAuslagerung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die bAV Gruppenangebot ähnelt.
        /// </summary>
        internal static string BAVGruppenangebot {
            get {
                return ResourceManager.GetString("BAVGruppenangebot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestandsaktion ähnelt.
        /// </summary>
        internal static string Bestandsaktion {
            get {
                return ResourceManager.GetString("Bestandsaktion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auslandsreise-Krankenversicherung ähnelt.
        /// </summary>
        internal static string Auslandsreise {
            get {
                return ResourceManager.GetString("Auslandsreise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beihilfe ähnelt.
        /// </summary>
        internal static string Beihilfe {
            get {
                return ResourceManager.GetString("Beihilfe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brillenversicherung ähnelt.
        /// </summary>
        internal static string Brille {
            get {
                return ResourceManager.GetString("Brille", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pflegeabsicherung ähnelt.
        /// </summary>
        internal static string KrankenPflegeabsicherung {
            get {
                return ResourceManager.GetString("KrankenPflegeabsicherung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PflegeKompass ähnelt.
        /// </summary>
        internal static string KrankenPflegeKompass {
            get {
                return ResourceManager.GetString("KrankenPflegeKompass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kundenrechner Pflege ähnelt.
        /// </summary>
        internal static string KundenrechnerPflege {
            get {
                return ResourceManager.GetString("KundenrechnerPflege", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kundenrechner Auslandsreise ähnelt.
        /// </summary>
        internal static string AuslandsreiseKundenrechner {
            get {
                return ResourceManager.GetString("AuslandsreiseKundenrechner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Voll- und Zusatzversicherung ähnelt.
        /// </summary>
        internal static string VollZusatz {
            get {
                return ResourceManager.GetString("VollZusatz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusatzversicherung ähnelt.
        /// </summary>
        internal static string Zusatzversicherung {
            get {
                return ResourceManager.GetString("Zusatzversicherung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vollversicherung ähnelt.
        /// </summary>
        internal static string Vollversicherung {
            get {
                return ResourceManager.GetString("Vollversicherung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusatzversicherung kompakt ähnelt.
        /// </summary>
        internal static string ZusatzKompakt {
            get {
                return ResourceManager.GetString("ZusatzKompakt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betriebliche Krankenversicherung ähnelt.
        /// </summary>
        internal static string BetrieblicheKv {
            get {
                return ResourceManager.GetString("BetrieblicheKv", resourceCulture);
            }
        }
    }
}
