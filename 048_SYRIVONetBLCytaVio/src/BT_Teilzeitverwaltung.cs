using System;
using System.Linq;
using SYRIVO.Net.BL.CytaVio.Request;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.CytaVio
{
    /// <summary>
    /// Teilzeit des Beamten: überträgt die Teilzeitdaten der Besoldungsdaten als Teilzeitzeitraum in
    /// die BrainForce-Anfrage und prüft die Teilzeitjahre bis zum Pensionsbeginn.
    /// </summary>
    public class BT_Teilzeitverwaltung
    {
        /// <summary>
        /// Pensionsalter, wenn noch kein BrainForce-Ergebnis eine Altersgrenze liefert.
        /// </summary>
        private const int STANDARD_PENSIONSALTER = 67;

        private readonly BT_Person m_person;
        private readonly BeamteZeitenType m_zeiten;

        /// <summary>
        /// Initialisiert ein neues Objekt des Typs BT_Teilzeitverwaltung.
        /// </summary>
        /// <param name="_person">Person, deren Teilzeitdaten übertragen werden</param>
        /// <param name="_zeiten">Zeiten der BrainForce-Anfrage, die ergänzt werden</param>
        public BT_Teilzeitverwaltung(BT_Person _person, BeamteZeitenType _zeiten)
        {
            if (_person == null)
            {
                throw new ArgumentNullException("_person");
            }

            if (_zeiten == null)
            {
                throw new ArgumentNullException("_zeiten");
            }

            m_person = _person;
            m_zeiten = _zeiten;
        }

        /// <summary>
        /// Legt für die Teilzeit einen Zeitraum ab heute über die Teilzeitjahre bis Pensionsbeginn an;
        /// die Teilzeitquote ist Arbeitszeit durch Regelarbeitszeit. Ohne vollständige Teilzeitdaten
        /// (Stunden, Regelstunden größer 0, Jahre größer 0) wird nichts angelegt.
        /// </summary>
        public void BelegeTeilzeiten()
        {
            BT_Teilzeitdaten teilzeit = GetTeilzeitdaten(m_person);
            if (teilzeit == null
                || !teilzeit.StundenTeilzeit.HasValue
                || !teilzeit.StundenVollzeit.HasValue
                || teilzeit.StundenVollzeit.Value <= 0M
                || !teilzeit.JahreTeilzeitBisPension.HasValue
                || teilzeit.JahreTeilzeitBisPension.Value <= 0)
            {
                return;
            }

            DateTime von = DateTime.Now.Date;

            BeamteZeitraumTeilzeitType zeitraum = new BeamteZeitraumTeilzeitType()
            {
                Von = von,
                Bis = von.AddYears(teilzeit.JahreTeilzeitBisPension.Value).AddDays(-1),
                Teilzeitquote = Math.Round(teilzeit.StundenTeilzeit.Value / teilzeit.StundenVollzeit.Value, 4),
                // Ohne Angabe wird wie in der Erfassung (Standardwert) mit Teilzeitbezügen gerechnet.
                BerechnungMitTeilzeitbezuegen = teilzeit.BerechnungMitTeilzeitbezuegen ?? true
            };

            m_zeiten.Items.Add(zeitraum);
        }

        /// <summary>
        /// Prüft, ob die Teilzeit in Jahren bis Pensionsbeginn in die Zeit bis zum Pensionsbeginn passt.
        /// Pensionsbeginn ist die höchste Altersgrenze der BrainForce-Ergebnisse (Alter), ohne solche
        /// das Standardpensionsalter.
        /// </summary>
        /// <param name="_person">Person des Kunden</param>
        /// <returns>Meldung, wenn die Teilzeitjahre zu groß sind, sonst null</returns>
        public static IBT_Meldung PruefeTeilzeitJahre(BT_Person _person)
        {
            BT_Teilzeitdaten teilzeit = GetTeilzeitdaten(_person);
            if (teilzeit == null || !teilzeit.JahreTeilzeitBisPension.HasValue)
            {
                return null;
            }

            int? alter = _person.Lebensalter();
            if (!alter.HasValue)
            {
                return null;
            }

            int pensionsalter = STANDARD_PENSIONSALTER;
            var ergebnisseAlter = _person.Berufstaetigkeit.Besoldungsdaten.GetBrainForceErgebnisAlter()
                .Where(x => x.AlterJahre.HasValue)
                .ToList();
            if (ergebnisseAlter.Count > 0)
            {
                pensionsalter = ergebnisseAlter.Max(x => x.AlterJahre.Value);
            }

            int jahreBisPension = Math.Max(0, pensionsalter - alter.Value);
            if (teilzeit.JahreTeilzeitBisPension.Value > jahreBisPension)
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler,
                    null,
                    String.Format("Die Teilzeit in Jahren bis Pensionsbeginn ({0}) ist größer als die Zeit bis zum Pensionsbeginn mit {1} ({2} Jahre).",
                        teilzeit.JahreTeilzeitBisPension.Value, pensionsalter, jahreBisPension));
            }

            return null;
        }

        /// <summary>
        /// Liefert die Teilzeitdaten der Besoldungsdaten oder null.
        /// </summary>
        private static BT_Teilzeitdaten GetTeilzeitdaten(BT_Person _person)
        {
            if (_person == null
                || _person.Berufstaetigkeit == null
                || _person.Berufstaetigkeit.Besoldungsdaten == null)
            {
                return null;
            }

            return _person.Berufstaetigkeit.Besoldungsdaten.Teilzeitdaten;
        }
    }
}
