using SYRIVO.Net.DM.Schnittstelle;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    /// <summary>
    /// Auswahllisten für die Privaten Pflegepflichtversicherungen
    /// </summary>
    public class BT_PrivatePflegePflichtversicherungAuswahlliste
    {
        /// <summary>
        /// Monthly income limit in EUR that is built into every option text below; changing it
        /// changes all of those texts together.
        /// </summary>
        private const int begrenzung = 385;

        /// <summary>
        /// A new dictionary is built on each access, so callers never share or alter one stored
        /// instance.
        /// </summary>
        private static Dictionary<BT_ST_BeitragsbegrenzungPflegeversicherung, object> BeitragsbegrenzungbeiPpvListe
        {
            get
            {
                return new Dictionary<BT_ST_BeitragsbegrenzungPflegeversicherung, object>
                {
                    // keine Beitragsbegrenzung, default
                    {BT_ST_BeitragsbegrenzungPflegeversicherung.Keine, "keine Beitragsbegrenzung"},
                    // Partner hat kein eigenes Einkommen bzw. Einkommen übersteigt begrenzung nicht
                    {BT_ST_BeitragsbegrenzungPflegeversicherung.KeinEinkPartner, "Partner hat kein Einkommen bzw. es übersteigt " + begrenzung + " EUR monatlich nicht"},
                    // Partner ist auch pflegepflichtversichert Einkommen übersteigt begrenzung nicht
                    {BT_ST_BeitragsbegrenzungPflegeversicherung.EinkPartnerUnterFamVersPflichtgrenze, "Partner ist selbst pflegeversichert und SEIN Einkommen übersteigt " + begrenzung + " EUR nicht"},
                    // Versicherter ist auch pflegeplichtversichert und Eigenes Einkommen übersteigt begrenzung nicht
                    {BT_ST_BeitragsbegrenzungPflegeversicherung.EigenesEinkUnterFamVersPflichtgrenze,"Partner ist selbst pflegeversichert und MEIN Einkommen übersteigt "+ begrenzung+ " EUR nicht"}
                };
            }
        }

        public static List<BT_AuswahlEintrag<string>> BeitragsbegrenzungbeiPpv
        {
            get
            {
                // The enum member name becomes the key, and that key is what is stored; renaming
                // an enum member changes stored keys.
                return BeitragsbegrenzungbeiPpvListe.Select(_paar => new BT_AuswahlEintrag<string>(_paar.Key.ToString(), _paar.Value.ToString())).ToList();
            }
        }
        /// <summary>
        /// Liste der möglichen Beitragsfreiheiten für Schüler und Studenten
        /// </summary>
        private static Dictionary<BT_ST_BeitragsfreiheitPflegeversicherung, object> BeitragsfreiefuerSchuelerbeiPpvListe
        {
            get
            {
                return new Dictionary<BT_ST_BeitragsfreiheitPflegeversicherung, object>
                {
                    // keine Beitragsfreiheit, default
                    {BT_ST_BeitragsfreiheitPflegeversicherung.Keine, "keine Beitragsfreiheit"},
                    // Unter 23 und nicht erwerbstätig Einkommen bis begrenzung
                    {BT_ST_BeitragsfreiheitPflegeversicherung.NichtErwerbstaetig, "jünger als 23 und nicht erwerbstätig; Einkommen nicht über " + begrenzung + " EUR"},
                    // Unter 25 Job parallel Einkommen bis begrenzung
                    {BT_ST_BeitragsfreiheitPflegeversicherung.InAusbildung,"jünger als 25 und in Ausbildung; Einkommen nicht über " + begrenzung + " EUR"},
                    // Ausbildung wegen Dienstpflicht unterbrochen und Einkommen bis begrenzung
                    {BT_ST_BeitragsfreiheitPflegeversicherung.DienstpflichtUnterbrochen, "Ausbildung wegen Dienstpflicht unterbrochen; Einkommen nicht über " + begrenzung + " EUR" },
                    // Invalid Einkommen bis begrenzung
                    {BT_ST_BeitragsfreiheitPflegeversicherung.Behinderung, "wegen Behinderung kein Selbstunterhalt; Einkommen nicht über " + begrenzung + " EUR"},
                };
            }
        }

        public static List<BT_AuswahlEintrag<string>> BeitragsfreiefuerSchuelerbeiPpv
        {
            get
            {
                // Keys are enum names as strings, the same as for the premium caps; the texts only
                // serve display.
                return BeitragsfreiefuerSchuelerbeiPpvListe.Select(_paar => new BT_AuswahlEintrag<string>(_paar.Key.ToString(), _paar.Value.ToString())).ToList();
            }
        }
    }
}
