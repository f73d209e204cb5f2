using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Informationen zur Bezugsberechtigung.
    /// </summary>
    public class BT_WiderruflichInfo : BT_InfoBasis
    {
        /// <summary>
        /// Erzeugt ein Objekt.
        /// </summary>
        /// <param name="_text">Der Bezugsrechttext.</param>
        /// <param name="_agAnteilUnwiderruflich">Gibt an, ob das Bezugsrecht unwiderruflich ist.</param>
        private BT_WiderruflichInfo(string _text, bool _agAnteilUnwiderruflich)
            : base(_text)
        {
            this.AGAnteilUnwiderruflich = _agAnteilUnwiderruflich;
        }

        /// <summary>
        /// Gibt an, ob das Bezugsrecht unwiderruflich ist.
        /// </summary>
        public bool AGAnteilUnwiderruflich { get; private set; }

        /// <summary>
        /// Object mit unwiderruflichem Bezugsrecht
        /// </summary>
        public static BT_WiderruflichInfo Unwiderruflich
        {
            // Create(string) matches on this text, so changing the wording breaks reading of
            // stored values.
            get { return new BT_WiderruflichInfo("Der Versicherte unwiderruflich ab Beginn", true); }
        }

        /// <summary>
        /// Object mit widerruflichem Bezugsrecht
        /// </summary>
        public static BT_WiderruflichInfo Widerruflich
        {
            get { return new BT_WiderruflichInfo("Der Versicherte widerruflich bis gesetzliche Unverfallbarkeit eintritt", false); }
        }

        /// <summary>
        /// Liste alle gültigen Objekte 
        /// </summary>
        public static IEnumerable<BT_WiderruflichInfo> Alle()
        {
            yield return BT_WiderruflichInfo.Unwiderruflich;
            yield return BT_WiderruflichInfo.Widerruflich;
        }


        /// <summary>
        /// Findet das Objekt mit dem gegebenen Bezugsrechttext.
        /// </summary>
        /// <param name="_bezugsrechtText">Der gegebene Bezugsrechttext.</param>
        /// <returns>Das gegebene Objekt.</returns>
        public static BT_WiderruflichInfo Create(string _bezugsrechtText)
        {
            return BT_WiderruflichInfo.Alle().FirstOrDefault(_info => _info.Text == _bezugsrechtText);
        }

        /// <summary>
        /// Übernimmt das Element aus der Bipro-Struktur.
        /// </summary>
        /// <param name="_vkProdukt">Die Bipro-Struktur.</param>
        /// <returns>Das gefundene Ergebnis.</returns>
        public static BT_WiderruflichInfo Create(BT_Verkaufsprodukt _vkProdukt)
        {
            if (_vkProdukt == null)
                return null;

            // Only the death-benefit right for the employer share with beneficiary index 1 is
            // considered. If Bezugsrecht is null, this throws.
            var bezugsrerchte = _vkProdukt.Bezugsrecht
                .Where(_recht => _recht.Leistungsfall == BT_ST_Leistungsfall.Todesfall
                    && _recht.AGAnteil == true
                    && _recht.IndexBerechtigter == BT_ST_Bezugsrecht.Bezugsrecht_1)
                .ToList();

            var ergibtWiderspruch = bezugsrerchte.Any(_recht => _recht.UnwiderruflichesBezugsrecht == true);
            var istHinterfragungstext = bezugsrerchte.Any(_recht => _recht.UnwiderruflichesBezugsrecht == false);

            // When matching entries disagree, one revocable and one irrevocable, null is returned,
            // the same as when there are none. A null flag on every entry also yields null.
            if (ergibtWiderspruch && istHinterfragungstext)
                return null;
            else if (ergibtWiderspruch)
                return Unwiderruflich;
            else if (istHinterfragungstext)
                return Widerruflich;
            else return null;
        }

        /// <summary>
        /// Übernimmt das Element aus der Bipro-Struktur.
        /// </summary>
        /// <param name="_vkProdukt">Die Bipro-Struktur.</param>
        /// <returns>Ob der Arbeitgeber-Prämienanteil unwiderruflich ist oder nicht.</returns>
        public static bool? IstAgAnteilUnwiderruflich(BT_Verkaufsprodukt _vkProdukt)
        {
            var ergebnis = BT_WiderruflichInfo.Create(_vkProdukt);
            if (ergebnis == null)
                return null;

            return ergebnis.AGAnteilUnwiderruflich;
        }

        /// <summary>
        /// Übernimmt das Element aus der Bipro-Struktur.
        /// </summary>
        /// <param name="_vkProdukt">Die Bipro-Struktur.</param>
        /// <returns>Ob der Arbeitgeber-Prämienanteil widerruflich ist oder nicht.</returns>
        public static bool? IstAgAnteilWiderruflich(BT_Verkaufsprodukt _vkProdukt)
        {
            bool? result = IstAgAnteilUnwiderruflich(_vkProdukt);

            // Null stays null, so "unknown" is never reported as revocable.
            return result.HasValue ? !result.Value : result;
        }


        /// <summary>
        /// Schreibt die Werte in die Bipro-Struktur.
        /// </summary>
        /// <param name="_bezugsrechtText">Text widerrufliches/unwiderrufliches Bezugsrecht</param>
        /// <param name="_vp1">Die Versicherungsperson, um die es geht.</param>
        /// <param name="_vkProdukt">Die Bipro-Struktur.</param>
        public static void FuelleBipro(string _bezugsrechtText, BT_Verkaufsprodukt _vkProdukt, BT_Person _vp1)
        {
            if (_vkProdukt == null)
                return;

            // Unknown or null text gives null here, which leads to the clearing branch below.
            var bezugsrechtUnwiderruflich = BT_WiderruflichInfo.Create(_bezugsrechtText)?.AGAnteilUnwiderruflich;

            // The list is copied with ToList so entries can be removed from Bezugsrecht while
            // iterating.
            var bezugsrerchte = _vkProdukt.Bezugsrecht
                .Where(_recht => _recht.Leistungsfall == BT_ST_Leistungsfall.Todesfall
                    && _recht.AGAnteil == true)
                .ToList();

            if (bezugsrechtUnwiderruflich != null)
            {
                BT_Bezugsrecht hauptrecht = null;

                foreach (var recht in bezugsrerchte)
                {
                    // The first death/employer-share right with index 1 is kept. Every other
                    // death/employer-share right, including duplicates with index 1, is removed,
                    // so at most one remains.
                    if (hauptrecht == null && recht.IndexBerechtigter == BT_ST_Bezugsrecht.Bezugsrecht_1)
                        hauptrecht = recht;
                    else
                        _vkProdukt.Bezugsrecht.Remove(recht);
                }

                if (hauptrecht == null)
                {
                    hauptrecht = new BT_Bezugsrecht()
                    {
                        IndexBerechtigter = BT_ST_Bezugsrecht.Bezugsrecht_1,
                        Leistungsfall = BT_ST_Leistungsfall.Todesfall,
                        AGAnteil = true
                    };
                    // If no suitable right exists, one is created with exactly the attributes that
                    // Create(BT_Verkaufsprodukt) filters on, so it can be read back.
                    _vkProdukt.Bezugsrecht.Add(hauptrecht);
                }

                var innerBezugsbrechtigter = hauptrecht.Bezugsberechtigter ?? new BT_Bezugsberechtigter();
                hauptrecht.Bezugsberechtigter = innerBezugsbrechtigter;

                // An existing PartnerID is kept when no insured person or partner ID is given.
                if (_vp1 != null && !string.IsNullOrEmpty(_vp1.PartnerID))
                {
                    innerBezugsbrechtigter.PartnerID = _vp1.PartnerID;
                }
                hauptrecht.UnwiderruflichesBezugsrecht = bezugsrechtUnwiderruflich;
            }
            else
            {
                // Without a recognised text, the flag is cleared on all death/employer-share
                // rights, whatever their index. No entries are removed.
                foreach (var recht in bezugsrerchte)
                {
                    recht.UnwiderruflichesBezugsrecht = null;
                }
            }
        }

        /// <summary>
        /// Die liste der Bezugsrechttexte.
        /// </summary>
        /// <param name="produkt">BiPRO-Produkt</param>
        public static IEnumerable<string> BezugsrechtAGBeitragListe(BT_Produkt produkt)
        {
            // Both texts are offered only for gross conversion or employee-funded financing; for
            // any other form the list is empty. A null BAV throws.
            if (produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.BAV_Bruttoumwandlung ||
                produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.BAV_arbeitnehmerfinanziert)
            {
                // Irrevocable is not offered when IstPensionskasseMitarbeiter is true, which
                // leaves only revocable.
                if (!produkt.IstPensionskasseMitarbeiter())
                {
                    yield return BT_WiderruflichInfo.Unwiderruflich.Text;
                }
                yield return BT_WiderruflichInfo.Widerruflich.Text;
            }
        }

        /// <summary>
        /// Die liste der Bezugsrechttexte.
        /// </summary>
        /// <param name="produkt">BiPRO-Produkt</param>
        public static IEnumerable<BT_AuswahlEintrag<string>> BezugsrechtAgBeitragAuswahlEintraege(BT_Produkt produkt)
        {
            // The text serves as both key and display, matching Create(string), which looks up by
            // text.
            return BezugsrechtAGBeitragListe(produkt).Select(_item => new BT_AuswahlEintrag<string>(_item, _item));
        }
    }
}
