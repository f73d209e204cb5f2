namespace SYRIVO.Net.BL.Basis.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder-Klasse automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.BL.Basis.Properties.Resource", typeof(Resource).Assembly);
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
        
        public static string FehlerBerufNichtGefunden {
            get {
                return ResourceManager.GetString("FehlerBerufNichtGefunden", resourceCulture);
            }
        }
        
        public static string FehlerBICStellen {
            get {
                return ResourceManager.GetString("FehlerBICStellen", resourceCulture);
            }
        }
        
        public static string FehlerBICUmlaute {
            get {
                return ResourceManager.GetString("FehlerBICUmlaute", resourceCulture);
            }
        }
        
        public static string FehlerBruttoEinkommenZuHoch {
            get {
                return ResourceManager.GetString("FehlerBruttoEinkommenZuHoch", resourceCulture);
            }
        }
        
        public static string FehlerDatumNichtVorGebDat {
            get {
                return ResourceManager.GetString("FehlerDatumNichtVorGebDat", resourceCulture);
            }
        }
        
        public static string FehlerDatumVergangenheit {
            get {
                return ResourceManager.GetString("FehlerDatumVergangenheit", resourceCulture);
            }
        }
        
        public static string FehlerDeserialisierung {
            get {
                return ResourceManager.GetString("FehlerDeserialisierung", resourceCulture);
            }
        }
        
        public static string FehlerDokumentKonnteNichtErstellt {
            get {
                return ResourceManager.GetString("FehlerDokumentKonnteNichtErstellt", resourceCulture);
            }
        }
        
        public static string FehlerDokumentNichtGefunden {
            get {
                return ResourceManager.GetString("FehlerDokumentNichtGefunden", resourceCulture);
            }
        }
        
        public static string FehlerDruckausgabeSteuerung {
            get {
                return ResourceManager.GetString("FehlerDruckausgabeSteuerung", resourceCulture);
            }
        }
        
        public static string FehlerEmailadresseFalsch {
            get {
                return ResourceManager.GetString("FehlerEmailadresseFalsch", resourceCulture);
            }
        }
        
        public static string FehlerEMailWiederholungFalsch {
            get {
                return ResourceManager.GetString("FehlerEMailWiederholungFalsch", resourceCulture);
            }
        }
        
        public static string FehlerEnumParse {
            get {
                return ResourceManager.GetString("FehlerEnumParse", resourceCulture);
            }
        }
        
        public static string FehlerGebDatNichtInZukunft {
            get {
                return ResourceManager.GetString("FehlerGebDatNichtInZukunft", resourceCulture);
            }
        }
        
        public static string FehlerGueltigesGebDat {
            get {
                return ResourceManager.GetString("FehlerGueltigesGebDat", resourceCulture);
            }
        }
        
        public static string FehlerKeineDokAnfImGeVo {
            get {
                return ResourceManager.GetString("FehlerKeineDokAnfImGeVo", resourceCulture);
            }
        }
        
        public static string FehlerKeineDokumentanforderungen {
            get {
                return ResourceManager.GetString("FehlerKeineDokumentanforderungen", resourceCulture);
            }
        }
        
        public static string FehlerKindStudentMitFachrichtung {
            get {
                return ResourceManager.GetString("FehlerKindStudentMitFachrichtung", resourceCulture);
            }
        }
        
        public static string FehlerLaden {
            get {
                return ResourceManager.GetString("FehlerLaden", resourceCulture);
            }
        }
        
        public static string FehlerNegativerWert {
            get {
                return ResourceManager.GetString("FehlerNegativerWert", resourceCulture);
            }
        }
        
        public static string FehlerSerialisierung {
            get {
                return ResourceManager.GetString("FehlerSerialisierung", resourceCulture);
            }
        }
        
        public static string FehlerSinnvollerWert {
            get {
                return ResourceManager.GetString("FehlerSinnvollerWert", resourceCulture);
            }
        }
        
        public static string FehlerSpeichern {
            get {
                return ResourceManager.GetString("FehlerSpeichern", resourceCulture);
            }
        }
        
        public static string FehlerSteueridentifikationsnummerFehlt {
            get {
                return ResourceManager.GetString("FehlerSteueridentifikationsnummerFehlt", resourceCulture);
            }
        }
        
        public static string FehlerUnterschreiben {
            get {
                return ResourceManager.GetString("FehlerUnterschreiben", resourceCulture);
            }
        }
        
        public static string FehlerUnterschreibenOhneHinweisAufAusdrucken {
            get {
                return ResourceManager.GetString("FehlerUnterschreibenOhneHinweisAufAusdrucken", resourceCulture);
            }
        }
        
        public static string gesetzlicheKrankenversicherung {
            get {
                return ResourceManager.GetString("gesetzlicheKrankenversicherung", resourceCulture);
            }
        }
        
        public static string HinweisBeratungsbogenNichtErlaubt {
            get {
                return ResourceManager.GetString("HinweisBeratungsbogenNichtErlaubt", resourceCulture);
            }
        }
        
        public static string HinweisBeratungsbogenVerpflichtend {
            get {
                return ResourceManager.GetString("HinweisBeratungsbogenVerpflichtend", resourceCulture);
            }
        }
        
        public static string HinweisDarfNichtUnterschreibenWegenEinwilligung {
            get {
                return ResourceManager.GetString("HinweisDarfNichtUnterschreibenWegenEinwilligung", resourceCulture);
            }
        }
        
        public static string HinweisDarfNichtUnterschreibenWegenKind {
            get {
                return ResourceManager.GetString("HinweisDarfNichtUnterschreibenWegenKind", resourceCulture);
            }
        }
        
        public static string HinweisDarfNichtUnterschreibenWegenPruefung {
            get {
                return ResourceManager.GetString("HinweisDarfNichtUnterschreibenWegenPruefung", resourceCulture);
            }
        }
        
        public static string HinweisFamilienstandEingeschraenkt {
            get {
                return ResourceManager.GetString("HinweisFamilienstandEingeschraenkt", resourceCulture);
            }
        }
        
        public static string HinweisMaxAlterInvalidenrentner {
            get {
                return ResourceManager.GetString("HinweisMaxAlterInvalidenrentner", resourceCulture);
            }
        }
        
        public static string HinweisNichtVertretbareBeziehung {
            get {
                return ResourceManager.GetString("HinweisNichtVertretbareBeziehung", resourceCulture);
            }
        }
        
        public static string HinweisSterbgeldBerechtigungBav {
            get {
                return ResourceManager.GetString("HinweisSterbgeldBerechtigungBav", resourceCulture);
            }
        }
        
        public static string NormalerAntragBelehrungstext {
            get {
                return ResourceManager.GetString("NormalerAntragBelehrungstext", resourceCulture);
            }
        }
        
        public static string EVRADOR_Bankverbindungen {
            get {
                return ResourceManager.GetString("EVRADOR_Bankverbindungen", resourceCulture);
            }
        }
        
        public static string privateKrankenversicherungen {
            get {
                return ResourceManager.GetString("privateKrankenversicherungen", resourceCulture);
            }
        }
        
        public static string VorabanfrageBelehrungstext {
            get {
                return ResourceManager.GetString("VorabanfrageBelehrungstext", resourceCulture);
            }
        }
    }
}
