namespace SYRIVO.Net.BL.MELTENEX {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.MELTENEX.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Handwerkerbedingungen ist.
        /// </summary>
        public static string MELTENEX_ANFRAGE_UNFALL_HANDWERKER {
            get {
                return ResourceManager.GetString("MELTENEX_ANFRAGE_UNFALL_HANDWERKER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MaJa Unfall ist.
        /// </summary>
        public static string MELTENEX_ANFRAGE_UNFALL_MAJA {
            get {
                return ResourceManager.GetString("MELTENEX_ANFRAGE_UNFALL_MAJA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die http://127.0.0.1:8091/SYRIVO.Net.KFP.MELTENEX_Komm.NG.Svc.asmx ist.
        /// </summary>
        public static string MELTENEX_ServerLocalhost {
            get {
                return ResourceManager.GetString("MELTENEX_ServerLocalhost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Antwort von MELTENEX war ungültig.
        /// </summary>
        public static string Exception_MELTENEXAntwortUngueltig {
            get {
                return ResourceManager.GetString("Exception_MELTENEXAntwortUngueltig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der MELTENEX-Server ist nicht erreichbar oder die Webkonfiguration stimmt nicht..
        /// </summary>
        public static string Exception_MELTENEXServerNichtErreichbar {
            get {
                return ResourceManager.GetString("Exception_MELTENEXServerNichtErreichbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler im Bestuecker. Allgemeine Prüfung fehlgeschlagen.
        /// </summary>
        public static string Exception_FehlerBeimBestueckenAllgemein {
            get {
                return ResourceManager.GetString("Exception_FehlerBeimBestueckenAllgemein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Anzahl der Versicherungsprodukte innerhalb des Antrags ist nicht eins. Dies wird nicht unterstützt. .
        /// </summary>
        public static string Exception_FehlerBeimBestueckenAnzahlVP1 {
            get {
                return ResourceManager.GetString("Exception_FehlerBeimBestueckenAnzahlVP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Bestücker konnte nicht instantiiert werden. Die Initialisierungsdatei ist nicht in Ordnung..
        /// </summary>
        public static string Exception_FehlerBeimBestueckenKeinBestuecker {
            get {
                return ResourceManager.GetString("Exception_FehlerBeimBestueckenKeinBestuecker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weder Quelle noch Senke enthalten ein Element &lt;Produkt&gt;. Die Weiterverarbeitung zur MELTENEX ist nicht möglich.
        /// </summary>
        public static string Exception_FehlerBeimBestueckenKeinProdukt {
            get {
                return ResourceManager.GetString("Exception_FehlerBeimBestueckenKeinProdukt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die LVDaten für die Zuordnung von Quell- und Senkelement konnten für diesen Geschäftsvorgang nicht gelesen werden..
        /// </summary>
        public static string Exception_FehlerBeimLesenDerLVDaten {
            get {
                return ResourceManager.GetString("Exception_FehlerBeimLesenDerLVDaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Verarbeiten des Ergebnises aus MELTENEX.
        /// </summary>
        public static string Exception_FehlerBeimVerarbeitenErgebnis {
            get {
                return ResourceManager.GetString("Exception_FehlerBeimVerarbeitenErgebnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Init-Datei in Ordnung..
        /// </summary>
        public static string Exception_ININichtLesbar {
            get {
                return ResourceManager.GetString("Exception_ININichtLesbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vom MELTENEX kam ein unbekannter Fehler.
        /// </summary>
        public static string Exception_UnbekannterFehler {
            get {
                return ResourceManager.GetString("Exception_UnbekannterFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Version konnte nicht gelesen werden. Prüfen Sie den Dateiname!.
        /// </summary>
        public static string Exception_VersionNichtErkennbar {
            get {
                return ResourceManager.GetString("Exception_VersionNichtErkennbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &gt;&lt;.
        /// </summary>
        public static string XPathExpression_VariablenPlatzhalterEnde {
            get {
                return ResourceManager.GetString("XPathExpression_VariablenPlatzhalterEnde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt;&gt;.
        /// </summary>
        public static string XPathExpression_VariablenPlatzhalterStart {
            get {
                return ResourceManager.GetString("XPathExpression_VariablenPlatzhalterStart", resourceCulture);
            }
        }
    }
}
