namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class WohngebäudeSpezifischeMeldungsTexte
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WohngebäudeSpezifischeMeldungsTexte()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Wohngebäude.WohngebäudeSpezifischeMeldungsTexte", typeof(WohngebäudeSpezifischeMeldungsTexte).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AbschlagSelbstbehalt
        {
            get { return ResourceManager.GetString("AbschlagSelbstbehalt", resourceCulture); }
        }

        internal static string AufräumkostenBäume
        {
            get { return ResourceManager.GetString("AufräumkostenBäume", resourceCulture); }
        }

        internal static string Baujahr
        {
            get { return ResourceManager.GetString("Baujahr", resourceCulture); }
        }

        internal static string Beitragssatzindex
        {
            get { return ResourceManager.GetString("Beitragssatzindex", resourceCulture); }
        }

        internal static string Feuerzone
        {
            get { return ResourceManager.GetString("Feuerzone", resourceCulture); }
        }

        internal static string Gebäudewert1914
        {
            get { return ResourceManager.GetString("Gebäudewert1914", resourceCulture); }
        }

        internal static string Grundbeitrag
        {
            get { return ResourceManager.GetString("Grundbeitrag", resourceCulture); }
        }

        internal static string GrundbeitragMitNachlässen
        {
            get { return ResourceManager.GetString("GrundbeitragMitNachlässen", resourceCulture); }
        }

        internal static string KeineElementIdFürAnteilAnNutzfläche
        {
            get { return ResourceManager.GetString("KeineElementIdFürAnteilAnNutzfläche", resourceCulture); }
        }

        internal static string KeineElementIdFürBauausführung
        {
            get { return ResourceManager.GetString("KeineElementIdFürBauausführung", resourceCulture); }
        }

        internal static string KeineElementIdFürTarifgruppe
        {
            get { return ResourceManager.GetString("KeineElementIdFürTarifgruppe", resourceCulture); }
        }

        internal static string KeineElementIdFürVersicherungssummeZusatzschutzRohre
        {
            get { return ResourceManager.GetString("KeineElementIdFürVersicherungssummeZusatzschutzRohre", resourceCulture); }
        }

        internal static string KeineElementIdNeubaunachlass
        {
            get { return ResourceManager.GetString("KeineElementIdNeubaunachlass", resourceCulture); }
        }

        internal static string KeineGruppeFürGefahr
        {
            get { return ResourceManager.GetString("KeineGruppeFürGefahr", resourceCulture); }
        }

        internal static string KeineUntergruppeFürZone
        {
            get { return ResourceManager.GetString("KeineUntergruppeFürZone", resourceCulture); }
        }

        internal static string KeineVersicherungssummeFürSummenermittlungsmethode
        {
            get { return ResourceManager.GetString("KeineVersicherungssummeFürSummenermittlungsmethode", resourceCulture); }
        }

        internal static string KeinNeuwertfaktorFürSummenermittlungsmethode
        {
            get { return ResourceManager.GetString("KeinNeuwertfaktorFürSummenermittlungsmethode", resourceCulture); }
        }

        internal static string KeinSelbstbehaltZugriffFürSelbstbehaltArt
        {
            get { return ResourceManager.GetString("KeinSelbstbehaltZugriffFürSelbstbehaltArt", resourceCulture); }
        }

        internal static string KeinSelbstbehaltZugriffFürSelbstbehaltWert
        {
            get { return ResourceManager.GetString("KeinSelbstbehaltZugriffFürSelbstbehaltWert", resourceCulture); }
        }

        internal static string Kernsanierungsjahr
        {
            get { return ResourceManager.GetString("Kernsanierungsjahr", resourceCulture); }
        }

        internal static string KomplettSchutz
        {
            get { return ResourceManager.GetString("KomplettSchutz", resourceCulture); }
        }

        internal static string Kostenfaktor
        {
            get { return ResourceManager.GetString("Kostenfaktor", resourceCulture); }
        }

        internal static string Leitungswasserzone
        {
            get { return ResourceManager.GetString("Leitungswasserzone", resourceCulture); }
        }

        internal static string Mehrfamilienhaus
        {
            get { return ResourceManager.GetString("Mehrfamilienhaus", resourceCulture); }
        }

        internal static string Neuwertfaktor
        {
            get { return ResourceManager.GetString("Neuwertfaktor", resourceCulture); }
        }

        internal static string ProzentualerAnteilAnNutzfläche
        {
            get { return ResourceManager.GetString("ProzentualerAnteilAnNutzfläche", resourceCulture); }
        }

        internal static string Sturmzone
        {
            get { return ResourceManager.GetString("Sturmzone", resourceCulture); }
        }

        internal static string TarifgrundbeitragMitZuschlagNichtGleitend
        {
            get { return ResourceManager.GetString("TarifgrundbeitragMitZuschlagNichtGleitend", resourceCulture); }
        }

        internal static string TarifgruppeFeuer
        {
            get { return ResourceManager.GetString("TarifgruppeFeuer", resourceCulture); }
        }

        internal static string TarifgruppeLeitungswasser
        {
            get { return ResourceManager.GetString("TarifgruppeLeitungswasser", resourceCulture); }
        }

        internal static string UnbekannterEinschluss
        {
            get { return ResourceManager.GetString("UnbekannterEinschluss", resourceCulture); }
        }

        internal static string UnbekannterGebäudetyp
        {
            get { return ResourceManager.GetString("UnbekannterGebäudetyp", resourceCulture); }
        }

        internal static string Versicherungsbeginn
        {
            get { return ResourceManager.GetString("Versicherungsbeginn", resourceCulture); }
        }

        internal static string Versicherungssumme
        {
            get { return ResourceManager.GetString("Versicherungssumme", resourceCulture); }
        }

        internal static string VersicherungssummeZusatzSchutzRohre
        {
            get { return ResourceManager.GetString("VersicherungssummeZusatzSchutzRohre", resourceCulture); }
        }

        internal static string ZuAbschlägeGebäudetyp
        {
            get { return ResourceManager.GetString("ZuAbschlägeGebäudetyp", resourceCulture); }
        }

        internal static string ZÜRSzone
        {
            get { return ResourceManager.GetString("ZÜRSzone", resourceCulture); }
        }

        internal static string ZwischensummeNachTypZuAbschlag
        {
            get { return ResourceManager.GetString("ZwischensummeNachTypZuAbschlag", resourceCulture); }
        }
    }
}
