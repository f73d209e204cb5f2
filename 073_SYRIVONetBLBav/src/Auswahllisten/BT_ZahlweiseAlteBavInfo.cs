/*
 * Holds a fixed set of payment-frequency choices for an older company pension contract. Each
 * choice pairs a display text with a Zahlungsweise and, for some choices, the SONDERZAHLUNG
 * product attribute. The Create overloads search Alle() by that pair, by text, or by a contract's
 * current values, and return the first match or null. FuelleBipro goes the other way: it takes a
 * chosen text, keeps the contract's SONDERZAHLUNG attribute in line with it, adds default
 * contributions if there are none, and writes the frequency onto each contribution.
 */
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System;

namespace SYRIVO.Net.BL.BAV.Auswahllisten
{
    public class BT_ZahlweiseAlteBavInfo : BT_InfoBasis
    {
        private BT_ZahlweiseAlteBavInfo(string _text, BT_ST_Zahlungsweise _zw, BT_ST_FirmenProduktAttribut? _firmenAttribut)
            : base(_text)
        {
            this.ZahlWeise = _zw;
            this.FirmenAttribut = _firmenAttribut;
        }

        public BT_ST_Zahlungsweise ZahlWeise { get; private set; }

        public BT_ST_FirmenProduktAttribut? FirmenAttribut { get; private set; }

        /// <summary>
        /// Each getter builds a new instance, so the lookups below compare field values rather than
        /// object identity.
        /// </summary>
        public static BT_ZahlweiseAlteBavInfo Monatlich
        {
            get { return new BT_ZahlweiseAlteBavInfo("monatlich",                        BT_ST_Zahlungsweise.Monatlich_8,     null); }
        }
        public static BT_ZahlweiseAlteBavInfo Jaehrlich
        {
            get { return new BT_ZahlweiseAlteBavInfo("jährlich",                         BT_ST_Zahlungsweise.Jaehrlich_1,     null); }
        }
        public static BT_ZahlweiseAlteBavInfo Halbjaehrlich
        {
            get { return new BT_ZahlweiseAlteBavInfo("halbjährlich",                     BT_ST_Zahlungsweise.Halbjaehrlich_2, null); }
        }
        public static BT_ZahlweiseAlteBavInfo Vierteljaehrlich
        {
            get { return new BT_ZahlweiseAlteBavInfo("vierteljährlich",                  BT_ST_Zahlungsweise.Vierteljaehrlich_4, null); }
        }
        public static BT_ZahlweiseAlteBavInfo JaehrlichAusSonderzahlung
        {
            get { return new BT_ZahlweiseAlteBavInfo("jährlich aus Sonderzahlung",       BT_ST_Zahlungsweise.Jaehrlich_1, BT_ST_FirmenProduktAttribut.SONDERZAHLUNG); }
        }
        public static BT_ZahlweiseAlteBavInfo HalbjaehrlichAusSonderzahlung
        {
            get { return new BT_ZahlweiseAlteBavInfo("halbjährlich aus Sonderzahlung",   BT_ST_Zahlungsweise.Halbjaehrlich_2, BT_ST_FirmenProduktAttribut.SONDERZAHLUNG); }
        }

        /// <summary>
        /// This order sets the order of the choices. No two entries share a frequency and attribute
        /// pair or a text, so the first match is the only match.
        /// </summary>
        public static IEnumerable<BT_ZahlweiseAlteBavInfo> Alle()
        {
            yield return Monatlich;
            yield return Vierteljaehrlich;
            yield return Halbjaehrlich;
            yield return Jaehrlich;
            yield return HalbjaehrlichAusSonderzahlung;
            yield return JaehrlichAusSonderzahlung;
        }

        public static BT_ZahlweiseAlteBavInfo Create(BT_ST_Zahlungsweise _zw, BT_ST_FirmenProduktAttribut? _firmenAttribut)
        {
            // A null attribute matches only the plain entries. For example, Jaehrlich_1 with
            // SONDERZAHLUNG gives "jährlich aus Sonderzahlung", while Monatlich_8 with
            // SONDERZAHLUNG has no entry and gives null.
            return Alle().FirstOrDefault(_info => _info.ZahlWeise == _zw && _info.FirmenAttribut == _firmenAttribut);
        }
        public static BT_ZahlweiseAlteBavInfo Create(string _text)
        {
            // This is an exact, case-sensitive comparison with the display text, so unknown or
            // blank text gives null.
            return Alle().FirstOrDefault(_info => _info.Text == _text);
        }
        public static BT_ZahlweiseAlteBavInfo Create(BT_LebenVertrag _bavVertrag)
        {
            if (_bavVertrag != null)
            {
                var zw = _bavVertrag.GetZahlweise();
                var firmenAttribut = (BT_ST_FirmenProduktAttribut?)null;
                // Only SONDERZAHLUNG is carried into the lookup; any other product attribute is
                // ignored.
                if (_bavVertrag.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.SONDERZAHLUNG))
                    firmenAttribut = BT_ST_FirmenProduktAttribut.SONDERZAHLUNG;
                // If the contract has no frequency, the result is null even when the attribute is
                // set.
                if (zw == null) return null;
                return Create(zw.Value, firmenAttribut);
            }
            return null;
        }

        /// <summary>
        /// The list holds only the monthly entry, whatever contract is passed in.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste(BT_LebenVertrag _bavVertrag)
        {
            var liste = new List<BT_AuswahlEintrag<string>>
            {
                Monatlich.AuswahlEintrag()
            };

            return liste;
        }

        public static void FuelleBipro(string _zw, BT_LebenVertrag _bav)
        {
            var info = BT_ZahlweiseAlteBavInfo.Create(_zw);

            // Non-blank text that matches no choice leaves the contract untouched. Blank text goes
            // on with info null, which removes SONDERZAHLUNG and clears the frequency on the
            // contributions.
            if (_bav == null || (info == null && !string.IsNullOrWhiteSpace(_zw))) return;

            // The attribute is added only if it is not already there, so it is never listed twice.
            // If it is already present, neither branch runs.
            if (info != null && info.FirmenAttribut == BT_ST_FirmenProduktAttribut.SONDERZAHLUNG
                && !_bav.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.SONDERZAHLUNG))
            {
                _bav.FirmenProduktAttribut.Add(BT_ST_FirmenProduktAttribut.SONDERZAHLUNG);
            }
            else if (info == null || info.FirmenAttribut == null)
            {
                _bav.FirmenProduktAttribut.Remove(BT_ST_FirmenProduktAttribut.SONDERZAHLUNG);
            }

            // Default contributions are added only when the list is empty. With no BAV data, the
            // contract gets only an employee contribution. Arbeitgeberfinanziert gives only an
            // employer contribution, Mischfinanziert gives both, and any other form gives an
            // employee contribution.
            if (info != null && !_bav.Beitrag.Any())
            {
                if (_bav.BAV == null || _bav.BAV.Finanzierungsform != BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                {
                    _bav.Beitrag.Add(new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitnehmerbeitrag });
                }
                if (_bav.BAV != null && (_bav.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Arbeitgeberfinanziert ||
                                             _bav.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Mischfinanziert))
                {
                    _bav.Beitrag.Add(new BT_Beitrag { ArtID = BT_EnumBeitragErweitert.Arbeitgeberbeitrag });
                }
            }

            // Every existing contribution gets the same frequency, or null when the text was
            // blank.
            foreach (var beitrag in _bav.Beitrag)
            {
                if (info == null)
                {
                    beitrag.Zahlungsweise = null;
                }
                else
                {
                    beitrag.Zahlungsweise = info.ZahlWeise;
                }
            }
        }
    }
}
