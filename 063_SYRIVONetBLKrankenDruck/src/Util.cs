using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary>
    /// Kleine Hilfen für die Druckdaten: Namen, Bankdaten, Aufzählungen.
    /// </summary>
    internal static class Util
    {
        /// <summary>
        /// Name des Partners für den Druck (bei Personen Vorname und Name), wahlweise mit Titel;
        /// null ohne Partner.
        /// </summary>
        public static string Partnername(this BT_Partner _partner, bool _mitTitel)
        {
            return _partner?.NamensString(_mitTitel);
        }

        /// <summary>
        /// Name des ersten Ansprechpartners (Partnerbeziehung Ansprechpartner) des Partners aus
        /// der Partnerliste; null, wenn es keinen gibt.
        /// </summary>
        public static string AnsprechpartnerName(BT_Partner _partner, IList<BT_Partner> _partnerListe)
        {
            if (_partner == null)
            {
                return null;
            }
            var beziehung = new BT_Partnerbeziehung
            {
                Art = BT_EnumPartnerbeziehungBasis.Ansprechpartner_15,
                PartnerID = _partner.PartnerID
            };
            var ansprechpartner = SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang.GetPartnerListe(_partnerListe, beziehung).OfType<BT_Person>().FirstOrDefault();
            return ansprechpartner?.Name;
        }

        /// <summary>
        /// IBAN der Bankverbindung; null, wenn keine angegeben ist.
        /// </summary>
        public static string IBAN(BT_Bankverbindung _bankverbindung)
        {
            return _bankverbindung != null && !string.IsNullOrWhiteSpace(_bankverbindung.IBAN) ? _bankverbindung.IBAN : null;
        }

        /// <summary>
        /// Die Werte durch ", " getrennt, z. B. "A, B, C".
        /// </summary>
        public static string WerteMitKommaGetrennt(IEnumerable<string> _werte)
        {
            return string.Join(", ", _werte ?? Enumerable.Empty<string>());
        }

        /// <summary>
        /// Ist die Person berufstätig? Nein ohne Angabe zur Stellung im Beruf und bei Rentnern,
        /// Schülern, Studenten, Hausfrauen/-männern, Arbeitslosen, Erwerbsunfähigen und Nicht-
        /// Beschäftigten.
        /// </summary>
        public static bool IstBerufstätig(BT_Person _person)
        {
            var stellung = _person?.GetBerufsstand();
            if (string.IsNullOrEmpty(stellung))
            {
                return false;
            }
            var nichtBerufstaetig = new[] { "Unbekannt_00", "RentnerPensionaer_06", "Schueler_07", "HausfrauMann_08", "Arbeitsloser_09", "UnbeschaeftigerNicht_14", "Erwerbsunfaehiger_15", "Student_16" };
            return !nichtBerufstaetig.Any(stellung.Contains);
        }
    }
}
