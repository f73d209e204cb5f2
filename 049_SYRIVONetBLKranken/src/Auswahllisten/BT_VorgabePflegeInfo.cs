/*
 * Offers two choices for how a health product's target value is calculated, a daily rate or a
 * premium, and converts between their display text and the product's VorgabeArt. Instances come
 * only from the two static properties, each access building a new one whose key is the enum member
 * name. Create reads the product into a text and FuelleBipro writes a text back; anything
 * unrecognised gives null in both directions.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    public class BT_VorgabePflegeInfo : BT_InfoBasis
    {
        /// <summary>
        /// The member names serve as keys of the entries.
        /// </summary>
        public enum VorgabeEnum
        {
            Gesamttagessatz = 0,
            Gesamtbeitrag = 1
        }

        /// <summary>
        /// Private, so the two static properties are the only source of instances.
        /// </summary>
        private BT_VorgabePflegeInfo(string _schluessel, string _text)
            :base(_text)
        {
            Schluessel = _schluessel;
        }

        public string Schluessel { get; set; }

        public static BT_VorgabePflegeInfo Gesamttagessatz
        {
            get { return new BT_VorgabePflegeInfo(VorgabeEnum.Gesamttagessatz.ToString(), "Tagessatz"); }
        }

        public static BT_VorgabePflegeInfo Gesamtbeitrag
        {
            get { return new BT_VorgabePflegeInfo(VorgabeEnum.Gesamtbeitrag.ToString(), "Beitrag"); }
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return Gesamttagessatz.AuswahlEintrag();
            yield return Gesamtbeitrag.AuswahlEintrag();
        }

        /// <summary>
        /// Returns the display text rather than the key, matching the texts FuelleBipro compares
        /// against.
        /// </summary>
        public static string Create(BT_KrankenProdukt _produkt)
        {
            if(_produkt == null)
            {
                return null;
            }

            if(_produkt.VorgabeArt == DM.Bipro.Datentypen.BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
            {
                return Gesamtbeitrag.Text;
            }

            if (_produkt.VorgabeArt == DM.Zendelio.Kranken.BT_EnumVorgabeBerechnungErweitert.Tagessaetze)
            {
                return Gesamttagessatz.Text;
            }

            return null;
        }

        public static void FuelleBipro(string _text, BT_KrankenProdukt _produkt)
        {
            if (_produkt == null)
            {
                return;
            }

            if(_text == Gesamtbeitrag.Text)
            {
                _produkt.VorgabeArt = DM.Bipro.Datentypen.BT_EnumVorgabeBerechnungBasis.Bruttobeitrag;
                return;
            }

            if(_text == Gesamttagessatz.Text)
            {
                _produkt.VorgabeArt = DM.Zendelio.Kranken.BT_EnumVorgabeBerechnungErweitert.Tagessaetze;
                return;
            }

            // Any other text, including null, clears the setting.
            _produkt.VorgabeArt = null;
        }
    }
}
