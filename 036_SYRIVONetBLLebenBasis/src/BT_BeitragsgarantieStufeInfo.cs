/*
 * Defines a fixed set of premium-guarantee levels, each pairing a display text with a nullable
 * percentage key from 50 to 100, and maps them to and from an elementary product's
 * Beitragsgarantiestufe. Alle yields the seven static levels, and both Create overloads look up a
 * key in that sequence. FuelleBipro writes a matching key onto a product or clears it, while
 * ListeBeitragsgarantieStufen narrows the offered choices by the main insurance's
 * VorgabeGarantierteErlebensfallleistung.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_BeitragsgarantieStufeInfo : BT_InfoBasis
    {
        public const String Feldtext = "Beitragsgarantiestufe";
        public static readonly BT_BeitragsgarantieStufeInfo Auswahl50 = new BT_BeitragsgarantieStufeInfo("50 % der Beitragssumme", 50);
        public static readonly BT_BeitragsgarantieStufeInfo Auswahl75 = new BT_BeitragsgarantieStufeInfo("75 % der Beitragssumme", 75);
        public static readonly BT_BeitragsgarantieStufeInfo Auswahl80 = new BT_BeitragsgarantieStufeInfo("80 % der Beitragssumme", 80);
        public static readonly BT_BeitragsgarantieStufeInfo Auswahl85 = new BT_BeitragsgarantieStufeInfo("85 % der Beitragssumme", 85);
        public static readonly BT_BeitragsgarantieStufeInfo Auswahl90 = new BT_BeitragsgarantieStufeInfo("90 % der Beitragssumme", 90);
        public static readonly BT_BeitragsgarantieStufeInfo Auswahl95 = new BT_BeitragsgarantieStufeInfo("95 % der Beitragssumme", 95);
        public static readonly BT_BeitragsgarantieStufeInfo Auswahl100 = new BT_BeitragsgarantieStufeInfo("100 % der Beitragssumme", 100);

        /// <summary>
        /// Private, so the seven static fields are the only instances created.
        /// </summary>
        private BT_BeitragsgarantieStufeInfo(String _text, int? _beitragsgarantieStufe)
            : base(_text)
        {
            Schluessel = _beitragsgarantieStufe;
        }

        public int? Schluessel { get; set; }
        /// <summary>
        /// Builds a new entry on each access, pairing Schluessel with the inherited Text.
        /// </summary>
        public BT_AuswahlEintrag<int?> AuswahlEintrag
        {
            get
            {
                return new BT_AuswahlEintrag<int?>(Schluessel, Text);
            }
        }

        /// <summary>
        /// Yields the levels in ascending key order, which is also the order
        /// ListeBeitragsgarantieStufen offers them in.
        /// </summary>
        public static IEnumerable<BT_BeitragsgarantieStufeInfo> Alle()
        {
            yield return Auswahl50;
            yield return Auswahl75;
            yield return Auswahl80;
            yield return Auswahl85;
            yield return Auswahl90;
            yield return Auswahl95;
            yield return Auswahl100;


        }

        /// <summary>
        /// Returns the first level whose key equals the product's value, e.g. 85 gives Auswahl85. A
        /// value such as 60, or null, matches no key because lifted == on null is false, so the
        /// result is null.
        /// </summary>
        public static BT_BeitragsgarantieStufeInfo Create(BT_Elementarprodukt _lep)
        {
            foreach (BT_BeitragsgarantieStufeInfo info in Alle())
            {
                if (info.Schluessel == _lep.Beitragsgarantiestufe)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// A null value returns null before the search; otherwise 90 gives Auswahl90 and 60 gives
        /// null.
        /// </summary>
        public static BT_BeitragsgarantieStufeInfo Create(int? _wert)
        {
            if (_wert == null)
                return null;
            return Alle().FirstOrDefault(_info => _info.Schluessel == _wert);
        }

        public static void FuelleBipro(BT_Elementarprodukt _lep, int? _wert)
        {
            if (_lep == null)
                throw new System.NullReferenceException("FuelleBipro benötigt ein gültiges Elementarprodukt");
            // A null value clears the product's level instead of looking it up.
            if (_wert==null)
            {
                Loesche(_lep);
                return;
            }

            BT_BeitragsgarantieStufeInfo info = Create(_wert);
            // An unknown value such as 60 leaves the product's existing level unchanged rather
            // than clearing it.
            if (info != null)
            {
                _lep.Beitragsgarantiestufe = info.Schluessel;
            }
        }

        /// <summary>
        /// Being an iterator, the null checks below run only when enumeration starts, not when the
        /// method is called.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<int?>> ListeBeitragsgarantieStufen(BT_Produkt _lebenProdukt)
        {
            if(_lebenProdukt==null)
                throw new System.NullReferenceException("ListeBeitragsgarantieStufen benötigt eine gültiges LebenProdukt");
            BT_Elementarprodukt lep = _lebenProdukt.GetHauptVersicherung();
            if (lep == null)
                throw new System.NullReferenceException("ListeBeitragsgarantieStufen benötigt eine gültige HV");
            
            // W10 offers only 50 and W12 only 100; any other setting offers the six levels from 75
            // to 100.
            if (lep.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.W10)
            {
                yield return BT_BeitragsgarantieStufeInfo.Auswahl50.AuswahlEintrag;
            }
            else if (lep.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.W12)
            {
                yield return BT_BeitragsgarantieStufeInfo.Auswahl100.AuswahlEintrag;
            }
            else
            {
                foreach (BT_BeitragsgarantieStufeInfo info in BT_BeitragsgarantieStufeInfo.Alle())
                {
                    if (info.Schluessel != BT_BeitragsgarantieStufeInfo.Auswahl50.Schluessel)
                    {
                        yield return info.AuswahlEintrag;
                    }
                }
            }


        }

        /// <summary>
        /// Sets the key to null; it is called by FuelleBipro when no value is given.
        /// </summary>
        static void Loesche(BT_Elementarprodukt _lep)
        {
            if (_lep == null)
                throw new System.NullReferenceException("BT_BeitragsgarantieStufeInfo.Loesche benötigt ein gültiges Elementarprodukt");
            _lep.Beitragsgarantiestufe = null;
        }
    }
}
