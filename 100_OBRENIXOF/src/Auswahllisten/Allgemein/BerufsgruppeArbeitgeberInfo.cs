/*
 * Defines the fixed set of employer occupational groups, each with a key kept in
 * BerufsgruppeArbeitgeber and a display text handed to the base class. Besides the full Liste,
 * ListeBerufsgruppeArbeitgeber narrows the choice by an occupational status from
 * BeruflicheStellungInfo, which links the two selection lists. Alle, Create and FuelleBipro all
 * search the same eight static instances, and the private constructor prevents any others.
 */
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using System.Collections.Generic;
using System.Linq;

namespace OBRENIX_OF.Auswahllisten.Allgemein
{
    public class BerufsgruppeArbeitgeberInfo : BT_InfoBasis
    {
        /// <summary>
        /// Holds the key passed as schlüssel; Create compares against this value, not against the
        /// display text.
        /// </summary>
        public string BerufsgruppeArbeitgeber { get; set; }

        //
        //Berufsgruppe Arbeitgeber
        //
        public static readonly BerufsgruppeArbeitgeberInfo Privatwirtschaft = new BerufsgruppeArbeitgeberInfo("Privatwirtschaft", "Privatwirtschaft (N)");
        public static readonly BerufsgruppeArbeitgeberInfo AngestellterÖDZeitsoldat = new BerufsgruppeArbeitgeberInfo("AngestellterÖDZeitsoldat", "Angestellter ÖD, Familienangeh., Zeitsoldat (B)");
        public static readonly BerufsgruppeArbeitgeberInfo BahnPostTelekomPostbank = new BerufsgruppeArbeitgeberInfo("BahnPostTelekomPostbank", "Bahn, Post, Telekom, Postbank (C)");
        public static readonly BerufsgruppeArbeitgeberInfo EVUWohnungsunternehmen = new BerufsgruppeArbeitgeberInfo("EVUWohnungsunternehmen", "EVU, Wohnungsunternehmen (D)");
        public static readonly BerufsgruppeArbeitgeberInfo PrivatesKrankenhaus = new BerufsgruppeArbeitgeberInfo("PrivatesKrankenhaus", "privates Krankenhaus (D)");
        public static readonly BerufsgruppeArbeitgeberInfo LufthansaVerkehrsbetriebe = new BerufsgruppeArbeitgeberInfo("LufthansaVerkehrsbetriebe", "Lufthansa, Verkehrsbetriebe (E)");
        public static readonly BerufsgruppeArbeitgeberInfo BeamterAufLebenszeitBerufssoldat = new BerufsgruppeArbeitgeberInfo("BeamterAufLebenszeitBerufssoldat", "Beamter auf Lebenszeit, Berufssoldat (F)");
        /// <summary>
        /// Static fields are initialised in textual order, so these eight instances must stay above
        /// Liste; otherwise AuswahlEintrag would be called on a still-null field while the type
        /// initialises.
        /// </summary>
        public static readonly BerufsgruppeArbeitgeberInfo AktivesMitgliedFreiwilligeFeuerwehr = new BerufsgruppeArbeitgeberInfo("AktivesMitgliedFreiwilligeFeuerwehr", "Aktives Mitglied der Freiwilligen Feuerwehr (H)");

        #region Standardliste BerufsgruppeArbeitgeber

        /// <summary>
        /// Standardliste für BerufsgruppeArbeitgeber
        /// </summary>
        public static readonly List<BT_AuswahlEintrag<string>> Liste = new List<BT_AuswahlEintrag<string>>
        {
            Privatwirtschaft.AuswahlEintrag(),
            AngestellterÖDZeitsoldat.AuswahlEintrag(),
            BahnPostTelekomPostbank.AuswahlEintrag(),
            EVUWohnungsunternehmen.AuswahlEintrag(),
            PrivatesKrankenhaus.AuswahlEintrag(),
            LufthansaVerkehrsbetriebe.AuswahlEintrag(),
            BeamterAufLebenszeitBerufssoldat.AuswahlEintrag(),
            AktivesMitgliedFreiwilligeFeuerwehr.AuswahlEintrag()
        };
        #endregion

        #region Listen Berufsgruppe

        /// <summary>
        /// Compares beruflicheStellung with the Text of the Beamte and ÖffentlicherDienst entries,
        /// not with their keys, so callers must pass the display text. Those two statuses get all
        /// eight groups; every other value, including null or a key such as "Beamte" when it
        /// differs from the Text, gets only Privatwirtschaft and
        /// AktivesMitgliedFreiwilligeFeuerwehr.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeBerufsgruppeArbeitgeber(string beruflicheStellung)
        {
            if (beruflicheStellung == BeruflicheStellungInfo.Beamte.Text || beruflicheStellung == BeruflicheStellungInfo.ÖffentlicherDienst.Text)
            {
                // A new list is built on each call, so a caller that changes the returned list
                // affects neither Liste nor the result of later calls.
                return new List<BT_AuswahlEintrag<string>>
                {
                    Privatwirtschaft.AuswahlEintrag(),
                    AngestellterÖDZeitsoldat.AuswahlEintrag(),
                    BahnPostTelekomPostbank.AuswahlEintrag(),
                    EVUWohnungsunternehmen.AuswahlEintrag(),
                    PrivatesKrankenhaus.AuswahlEintrag(),
                    LufthansaVerkehrsbetriebe.AuswahlEintrag(),
                    BeamterAufLebenszeitBerufssoldat.AuswahlEintrag(),
                    AktivesMitgliedFreiwilligeFeuerwehr.AuswahlEintrag()
                };
            }
            // Fallback for every status other than the two above, also reached for null input.
            return new List<BT_AuswahlEintrag<string>>
            {
                Privatwirtschaft.AuswahlEintrag(),
                AktivesMitgliedFreiwilligeFeuerwehr.AuswahlEintrag()
            };
            
        }
        #endregion

        private BerufsgruppeArbeitgeberInfo(
                string schlüssel,
                string text)
                : base(text)
        {
            BerufsgruppeArbeitgeber = schlüssel;
        }

        /// <summary>
        /// Iterates lazily in the same order as Liste, so each lookup walks the eight entries again
        /// from the start.
        /// </summary>
        public static IEnumerable<BerufsgruppeArbeitgeberInfo> Alle()
        {
            yield return Privatwirtschaft;
            yield return AngestellterÖDZeitsoldat;
            yield return BahnPostTelekomPostbank;
            yield return EVUWohnungsunternehmen;
            yield return PrivatesKrankenhaus;
            yield return LufthansaVerkehrsbetriebe;
            yield return BeamterAufLebenszeitBerufssoldat;
            yield return AktivesMitgliedFreiwilligeFeuerwehr;
        }

        public static BerufsgruppeArbeitgeberInfo Create(string berufsgruppeArbeitgeber)
        {
            // A null key returns null at once, and an unknown key also yields null through
            // FirstOrDefault; the comparison is ordinal and case-sensitive.
            if (berufsgruppeArbeitgeber == null) return null;
            BerufsgruppeArbeitgeberInfo ergebnis = Alle().FirstOrDefault(item => item.BerufsgruppeArbeitgeber == berufsgruppeArbeitgeber);
            return ergebnis;
        }

        /// <summary>
        /// Ermittelt den zum Schlüssel gehörenden Wert für das Partnerfeld.
        /// </summary>
        /// <param name="schluessel">Sender Wert (Schlüssel - muss SCHLUESSEL heißen)</param>
        /// <param name="berufsgruppeArbeitgeber">Empfänger Wert (Daten in der Auswahltabelle heißen gleich)</param>
        public static void FuelleBipro(string schluessel, string berufsgruppeArbeitgeber)
        {
            BerufsgruppeArbeitgeberInfo info = null;
            if (!string.IsNullOrWhiteSpace(schluessel))
            {
                // Matches against the base-class Schluessel rather than BerufsgruppeArbeitgeber; a
                // null, empty or whitespace-only schluessel skips the search and leaves info null.
                info = Alle().FirstOrDefault(item => item.Schluessel == schluessel);
            }
            
            if (info != null && berufsgruppeArbeitgeber == null)
            {
                // Reached only when a matching entry was found but the receiving value
                // berufsgruppeArbeitgeber is null.
                throw new System.NullReferenceException();
            }
            else if (berufsgruppeArbeitgeber != null && info == null)
            {
                berufsgruppeArbeitgeber = null;
            }
            else if (berufsgruppeArbeitgeber != null)
            {
                berufsgruppeArbeitgeber = info.BerufsgruppeArbeitgeber;
            }
        }
    }
}
