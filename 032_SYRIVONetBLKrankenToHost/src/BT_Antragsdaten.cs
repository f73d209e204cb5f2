/*
 * Holds one application record for the health-insurance host interface as a flat set of string
 * properties, one per field. The constructor first points the inherited Dic at the Antrag
 * description from BT_BeschreibungKVHostSchnittstelle and then calls the inherited Initialisierung
 * with the record id. Both steps finish before a caller can set any property.
 */
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenToHost
{
    /// <summary>
    /// Datei: KRK_P.wdt.net.A
    /// </summary>
    public class BT_Antragsdaten : BT_KrankenHostdaten
    {
        public string Kennung { get; set; }
        public string Abschlussstelle { get; set; }
        public string Inkassostelle { get; set; }
        public string Betreuungsstelle { get; set; }
        public string Auswerter { get; set; }
        public string Verkaeufer { get; set; }
        public string Erfasser { get; set; }
        public string Antragsnummer { get; set; }
        public string VSNR { get; set; }
        public string Vertragsart { get; set; }
        /// <summary>
        /// Dates such as Versicherungsbeginn and Antragsdatum, and amounts such as Gesamtbeitrag
        /// and Beitragsdifferenz, are plain strings. Nothing in this class parses or checks their
        /// format.
        /// </summary>
        public string Versicherungsbeginn { get; set; }
        public string Zahlweg { get; set; }
        public string Zahlweise { get; set; }
        public string Gesamtbeitrag { get; set; }
        public string Gruppenversicherung { get; set; }
        public string G_Vertragsnummer { get; set; }
        public string G_Vertragspartner { get; set; }
        public string G_Mitgliedsnummer { get; set; }
        public string G_Mitarbeiter { get; set; }
        public string G_Familieangehoeriger { get; set; }
        public string Antragsort { get; set; }
        public string Antragsdatum { get; set; }
        public string Besonderheiten { get; set; }
        public string NKV_VSNR { get; set; }
        public string NKV_Kunde { get; set; }
        public string ZentatorKennzeichen { get; set; }
        public string Besonderheiten2 { get; set; }
        public string Beitragsdifferenz { get; set; }
        public string NameFremdvermittler { get; set; }
        public string EigeneAgenturnummer { get; set; }
        /// <summary>
        /// The eight Provisionsverteiler slots are separate properties rather than a collection, so
        /// adding another slot means adding another property.
        /// </summary>
        public string Provisionsverteiler1 { get; set; }
        public string Provisionsverteiler2 { get; set; }
        public string Provisionsverteiler3 { get; set; }
        public string Provisionsverteiler4 { get; set; }
        public string Provisionsverteiler5 { get; set; }
        public string Provisionsverteiler6 { get; set; }
        public string Provisionsverteiler7 { get; set; }
        public string Provisionsverteiler8 { get; set; }
        public string Auswerterschluessel { get; set; }
        /// <summary>
        /// Yes/no style fields such as UnterschriftFehltNoch and VertragManuellNachpruefenJN are
        /// strings, not bool, so whatever text the caller sets is carried unchanged.
        /// </summary>
        public string UnterschriftFehltNoch { get; set; }
        public string TelefonwerbungEinverstanden { get; set; }
        public string WerbungPerTelefon { get; set; }
        public string WerbungPerEMail { get; set; }
        public string VertragManuellNachpruefenJN { get; set; }
        public string Beratungsbogen { get; set; }
        public string KennzeichenKombi_Antrag { get; set; }
        public string Antragsform { get; set; }
        public string EntbindungvonderSchweigepflicht { get; set; }
        public string KenntnisnahmeMerkblattzurDatenverarbeitung { get; set; }
        public string AVBausgehaendigt { get; set; }
        public string FormderMELTENEXAushaendigung { get; set; }
        public string TextfuerFormderMELTENEXAushaendigung { get; set; }
        public string TextfuerVermerkedesVermittlers { get; set; }
        public string EinwilligungzurDatenuebermittlung { get; set; }
        public string AnzahlRisikopruefungenVorOrt { get; set; }


        /// <summary>
        /// _satzid defaults to "A". A caller may pass another id, but Dic is still set to the
        /// Antrag description whatever id is given.
        /// </summary>
        public BT_Antragsdaten(string _satzid = "A")
        {
            Dic = BT_BeschreibungKVHostSchnittstelle.Antrag;
            // Runs after Dic is assigned, so Initialisierung already has this record's description
            // available. The second argument is the constant 0 for every instance.
            Initialisierung(_satzid, 0);
        }
    }
}
