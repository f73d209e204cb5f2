/*
 * Maps a death-benefit beneficiary entry on a sales product to one of two fixed options,
 * "Gesetzlich unverfallbar" or "Vertraglich unverfallbar", and back. Create(BT_Verkaufsprodukt)
 * reads the first entry with Leistungsfall Todesfall and AGAnteil false, and FuelleBipro writes
 * that same kind of entry, so the two form a round trip over UnwiderruflichesBezugsrecht: true
 * means Gesetzlich, and anything else means Vertraglich. Liste and AnspruchANAuswahlEintraege work
 * out which options may be offered from the financing form, the implementation route, the person's
 * position and the entry age.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Datentypen = SYRIVO.Net.DM.Bipro.Datentypen;
using BT_Nvg = SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.LebenBasis
{
    // L5112 Bezugsrecht auswählbar
    public class BT_VerfallbarkeitInfo : BT_InfoBasis
    {
        #region CTOR
        // L5111 Mit CTOR nur intern aufrufbar
        private BT_VerfallbarkeitInfo(string _text, bool _vertraglichUnverfallbar)
            : base(_text)
        {
            VertraglichUnverfallbar = _vertraglichUnverfallbar;
        }
        #endregion CTOR

        #region Eigenschaften
        public bool VertraglichUnverfallbar { get; private set; }
        #endregion Eigenschaften

        // T5112.2 (Assert) Erwartete Texte von Fachlichkeit hinterlegen
        #region Statische Properties
        public static BT_VerfallbarkeitInfo Gesetzlich
        {
            // Each read builds a new instance, so callers must compare Text or Schluessel rather
            // than references.
            get { return new BT_VerfallbarkeitInfo("Gesetzlich unverfallbar", false); }
        }

        public static BT_VerfallbarkeitInfo Vertraglich
        {
            get { return new BT_VerfallbarkeitInfo("Vertraglich unverfallbar", true); }
        }
        #endregion

        // T5112.3 (Assert) Liste ist nicht leer
        // T5112.3.1 (Assert) Enthaelt genau 2 Eintraege
        // T5112.4 (Assert) Erster Eintrag entspricht erwarteten Wert
        // T5112.5 (Assert) Zweiter Eintrag entspricht erwarteten Wert
        #region Statische Methoden
        public static IEnumerable<BT_VerfallbarkeitInfo> Alle()
        {
            // Order is fixed: Gesetzlich first, then Vertraglich; Create(string) returns the first
            // match in this order.
            yield return Gesetzlich;
            yield return Vertraglich;
        }

        public static BT_VerfallbarkeitInfo Create(string _bezugsrechtText)
        {
            // Matches on the display text, not the key, and returns null when no text matches,
            // including for a null argument.
            return Alle().FirstOrDefault(_info => _info.Text == _bezugsrechtText);
        }

        public static BT_VerfallbarkeitInfo Create(BT_Verkaufsprodukt _vkProdukt)
        {
            if (_vkProdukt == null)
            {
                return null;
            }
            // Only death-benefit entries that are not the employer share count; other Bezugsrecht
            // entries are ignored.
            var bestehendesBezugsrechtEintrag = _vkProdukt.Bezugsrecht.Where(x =>
                                x.Leistungsfall == BT_Datentypen.BT_ST_Leistungsfall.Todesfall
                                && x.AGAnteil == false);
            if (bestehendesBezugsrechtEintrag.Count() == 0)
            {
                return null;
            }
            // Only the first matching entry decides; a value of false or unset both give
            // Vertraglich.
            if (bestehendesBezugsrechtEintrag.First().UnwiderruflichesBezugsrecht == true)
            {
                return Gesetzlich;
            }
            return Vertraglich;
        }

        public static IEnumerable<string> Liste(
                BT_Datentypen.BT_ST_Finanzierungsform? _finanzierungsform
                )
        {
            // A null financing form fails this test, so only the Vertraglich text is returned.
            if (_finanzierungsform == BT_Datentypen.BT_ST_Finanzierungsform.ArbeitgeberZuschuss)
            {
                yield return Gesetzlich.Text;
            }
            yield return Vertraglich.Text;
        }

        // T5113.2 (Assert) AN-Anspruch (Auswahl) ist gesetzt
        public static IEnumerable<SYRIVO.Net.DM.Schnittstelle.BT_AuswahlEintrag<string>> AnspruchANAuswahlEintraege(
                                        BT_Produkt produkt, BT_Person person)
        {
            // If any input needed below is missing, the sequence is empty instead of throwing.
            if (produkt == null
                || produkt.BAV == null
                || produkt.BAV.Finanzierungsform == null
                || person == null
                || person.Berufstaetigkeit == null
                || person.Berufstaetigkeit.StellungImBetrieb == null)
            {
                yield break;
            }
            // Other implementation routes yield nothing.
            if (produkt.BAV.Durchfuehrungsweg == BT_Datentypen.BT_ST_Durchfuehrungsweg.Direktversicherung)
            {
                var hauptVersicherung = produkt.GetHauptVersicherung();
                // An employee, or a person marked as not PSV-liable, is only offered Vertraglich,
                // whatever the financing form.
                if (person.Berufstaetigkeit.StellungImBetrieb == BT_Nvg.BT_ST_StellungImBetrieb.Arbeitnehmer
                    || person.Berufstaetigkeit.PsvPflichtig == false)
                {
                    yield return Vertraglich.AuswahlEintrag();
                    yield break;
                }
                // Salary conversion offers only Gesetzlich.
                if (produkt.BAV.Finanzierungsform == BT_Datentypen.BT_ST_Finanzierungsform.GehaltsUmwandlung)
                {
                    yield return Gesetzlich.AuswahlEintrag();
                    yield break;
                }
                if (produkt.BAV.Finanzierungsform == BT_Datentypen.BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                {
                    var versbeginn = BT_DMErweiterungen.GetEintrittsalterPerson(person, hauptVersicherung);
                    // The entry age is taken from LaufzeitJahre of the result; a null result
                    // leaves the age unknown.
                    int? eintrittsalter = versbeginn?.LaufzeitJahre;
                    // Example: at entry age 25, a main insurance that is a BT_TodesfallAbsicherung
                    // gives both options, and any other main insurance gives only Vertraglich.
                    if (eintrittsalter != null && eintrittsalter < 27)
                    {
                        if (hauptVersicherung is BT_TodesfallAbsicherung)
                        {
                            yield return Gesetzlich.AuswahlEintrag();
                            yield return Vertraglich.AuswahlEintrag();
                            yield break;
                        }
                        else
                        {
                            yield return Vertraglich.AuswahlEintrag();
                            yield break;
                        }
                    }
                    // An entry age of 27 or more, or an unknown entry age, offers both options;
                    // any other financing form falls through and yields nothing.
                    yield return Gesetzlich.AuswahlEintrag();
                    yield return Vertraglich.AuswahlEintrag();
                    yield break;
                }
                // AG-Zuschuss --> keine Angabe möglich
            }
        }

        public static void FuelleBipro(string _wert, BT_Verkaufsprodukt _vkProdukt)
        {
            // A null product is accepted only when there is nothing to write; null, empty or
            // whitespace-only values then return without a change.
            if (_vkProdukt == null && !string.IsNullOrWhiteSpace(_wert))
            {
                throw new ArgumentNullException("_vkProdukt", "VerfallbarkeitInfo.FuelleBirpo benötigt gültiges Verkaufsprodukt");
            }
            if (_vkProdukt != null)
            {
                // Looks for the same kind of entry that Create(BT_Verkaufsprodukt) reads, so a
                // value written here is read back as the same option.
                var bestehendesBezugsrechtEintrag = _vkProdukt.Bezugsrecht.FirstOrDefault(x =>
                                x.AGAnteil == false
                                && x.Leistungsfall == BT_Datentypen.BT_ST_Leistungsfall.Todesfall);
                // An empty value, or one matching neither key, leaves the product unchanged; the
                // value is compared with Schluessel, not with Text.
                if (!string.IsNullOrEmpty(_wert))
                {
                    // T4043.4
                    if (_wert == Gesetzlich.Schluessel)
                    {
                        // Changes the existing entry in place so that no second death-benefit
                        // entry is added.
                        if (bestehendesBezugsrechtEintrag != null)
                        {
                            bestehendesBezugsrechtEintrag.UnwiderruflichesBezugsrecht = true;
                        }
                        else
                        {
                            var bezugsrecht = new BT_Bezugsrecht()
                            {
                                Leistungsfall = BT_Datentypen.BT_ST_Leistungsfall.Todesfall,
                                // T4043.5
                                AGAnteil = false,
                                UnwiderruflichesBezugsrecht = true
                            };
                            _vkProdukt.Bezugsrecht.Add(bezugsrecht);
                        }
                    }
                    else if (_wert == Vertraglich.Schluessel)
                    {
                        if (bestehendesBezugsrechtEintrag != null)
                        {
                            bestehendesBezugsrechtEintrag.UnwiderruflichesBezugsrecht = false;
                        }
                        else
                        {
                            var bezugsrecht = new BT_Bezugsrecht()
                            {
                                Leistungsfall = BT_Datentypen.BT_ST_Leistungsfall.Todesfall,
                                // T4043.5
                                AGAnteil = false,
                                UnwiderruflichesBezugsrecht = false
                            };
                            _vkProdukt.Bezugsrecht.Add(bezugsrecht);
                        }
                    }
                }
            }
        }

        #endregion Statische Methoden
    }
}
