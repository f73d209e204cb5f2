/*
 * Defines a fixed set of occupational-status entries, each pairing a key stored in
 * BeruflicheStellung with a display text handed to the base class. The static instances feed both
 * the selection list Liste and the Alle enumeration, which Create and FuelleBipro search, and both
 * sequences list the entries in the same order. The constructor is private, so only the seven
 * static fields exist as instances.
 */
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using System.Collections.Generic;
using System.Linq;
using OBRENIX_OF.Auswahllisten.Allgemein;

namespace OBRENIX_OF.Auswahllisten.Allgemein
{
    public class BeruflicheStellungInfo : BT_InfoBasis
    {

        /// <summary>
        /// Holds the key passed as schlüssel; Create compares against this value, not against the
        /// display text.
        /// </summary>
        public string BeruflicheStellung { get; set; }

        //
        //Berufliche Stellung
        //

        public static readonly BeruflicheStellungInfo NichtSelbständig = new BeruflicheStellungInfo("NichtSelbständig", "nicht selbständig");
        public static readonly BeruflicheStellungInfo Selbständig = new BeruflicheStellungInfo("Selbständig", "selbständig");
        public static readonly BeruflicheStellungInfo NichtBerufstätig = new BeruflicheStellungInfo("NichtBerufstätig", "nicht berufstätig");
        public static readonly BeruflicheStellungInfo Beamte = new BeruflicheStellungInfo("Beamte", "Beamter, Beamtin");
        public static readonly BeruflicheStellungInfo ÖffentlicherDienst = new BeruflicheStellungInfo("ÖffentlicherDienst", "Öffentlicher Dienst");
        public static readonly BeruflicheStellungInfo AutohausberechtigterNichtSelbständig = new BeruflicheStellungInfo("AutohausberechtigterNichtSelbständig", "Autohausberechtigter - nicht selbständig");
        /// <summary>
        /// Static fields are initialised in textual order, so these instances must stay above
        /// Liste; otherwise AuswahlEintrag would be called on a still-null field during type
        /// initialisation.
        /// </summary>
        public static readonly BeruflicheStellungInfo AutohausberechtigterSelbständig = new BeruflicheStellungInfo("AutohausberechtigterSelbständig", "Autohausberechtigter - selbständig");

        //Standard
        public static readonly List<BT_AuswahlEintrag<string>> Liste = new List<BT_AuswahlEintrag<string>>
        {
            NichtSelbständig.AuswahlEintrag(),
            Selbständig.AuswahlEintrag(),
            NichtBerufstätig.AuswahlEintrag(),
            Beamte.AuswahlEintrag(),
            ÖffentlicherDienst.AuswahlEintrag(),
            AutohausberechtigterNichtSelbständig.AuswahlEintrag(),
            AutohausberechtigterSelbständig.AuswahlEintrag()
        };

        private BeruflicheStellungInfo(
                string schlüssel,
                string text)
                : base(text)
        {
            BeruflicheStellung = schlüssel;
        }

        /// <summary>
        /// Iterates lazily, so each call to Create or FuelleBipro walks the entries again from the
        /// first one, in the same order as Liste.
        /// </summary>
        public static IEnumerable<BeruflicheStellungInfo> Alle()
        {
            yield return NichtSelbständig;
            yield return Selbständig;
            yield return NichtBerufstätig;
            yield return Beamte;
            yield return ÖffentlicherDienst;
            yield return AutohausberechtigterNichtSelbständig;
            yield return AutohausberechtigterSelbständig;
        }

        public static BeruflicheStellungInfo Create(string beruflicheStellung)
        {
            // A null key returns null at once, and an unknown key also yields null through
            // FirstOrDefault; the string comparison is ordinal and case-sensitive, so
            // "selbständig" does not match the key "Selbständig".
            if (beruflicheStellung == null) return null;
            BeruflicheStellungInfo ergebnis = Alle().FirstOrDefault(item => item.BeruflicheStellung == beruflicheStellung);
            return ergebnis;
        }

        /// <summary>
        /// Ermittelt den zum Schlüssel gehörenden Wert für das Partnerfeld.
        /// </summary>
        /// <param name="schluessel">Sender Wert (Schlüssel - muss SCHLUESSEL heißen)</param>
        /// <param name="beruflicheStellung">Empfänger Wert (Daten in der Auswahltabelle heißen gleich)</param>
        public static void FuelleBipro(string schluessel, string beruflicheStellung)
        {
            BeruflicheStellungInfo info = null;
            if (!string.IsNullOrWhiteSpace(schluessel))
            {
                // Matches against the base-class Schluessel rather than BeruflicheStellung; a
                // null, empty or whitespace-only schluessel skips the search and leaves info null.
                info = Alle().FirstOrDefault(item => item.Schluessel == schluessel);
            }

            if (info != null && beruflicheStellung == null)
            {
                // Reached only when a matching entry was found but the receiving value
                // beruflicheStellung is null.
                throw new System.NullReferenceException();
            }
            else if (beruflicheStellung != null && info == null)
            {
                beruflicheStellung = null;
            }
            else if (beruflicheStellung != null)
            {
                beruflicheStellung = info.BeruflicheStellung;
            }
        }

    }
}
