/*
 * Offers a fixed choice of one, two or three years as the term of the SUH insurance in a sales
 * product, and converts between that choice and the insurance's Dauer.LaufzeitJahre. Alle and
 * Liste yield the same three entries in the same order. The Create overloads read the stored term
 * back by turning the year count into a key and looking it up, and the FuelleBipro overloads go
 * the other way. Key and display text are the same digit string, so the key doubles as the year
 * count. When a sales product is passed, the first BT_SUHVersicherung in its Produkt list is the
 * one read and written.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Komposit;

namespace Unfall
{
    public class BT_DauerHandwerkerschutzInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Private, so the three static properties below are the only source of instances.
        /// </summary>
        private BT_DauerHandwerkerschutzInfo(string text, string schluessel) : base(text, schluessel) { }

        public BT_DauerHandwerkerschutzInfo Dauer
        {
            get;
            set;
        }
                
        #region Statische Felder für Auswahllisten
        public static IEnumerable<BT_DauerHandwerkerschutzInfo> Alle()
        {            
            yield return BT_DauerHandwerkerschutzInfo.EinJahr;
            yield return BT_DauerHandwerkerschutzInfo.ZweiJahre;
            yield return BT_DauerHandwerkerschutzInfo.DreiJahre;
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return BT_DauerHandwerkerschutzInfo.EinJahr.AuswahlEintrag;
            yield return BT_DauerHandwerkerschutzInfo.ZweiJahre.AuswahlEintrag;
            yield return BT_DauerHandwerkerschutzInfo.DreiJahre.AuswahlEintrag;
        }

        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            get
            {
                return new BT_AuswahlEintrag<string>(this.Schluessel, this.Text);
            }
        }

        /// <summary>
        /// Each access returns a new instance, so entries are matched by Schluessel rather than by
        /// reference, as Create and FuelleBipro do.
        /// </summary>
        public static BT_DauerHandwerkerschutzInfo EinJahr
        {
            get { return new BT_DauerHandwerkerschutzInfo("1", "1"); }
        }

        public static BT_DauerHandwerkerschutzInfo ZweiJahre
        {
            get { return new BT_DauerHandwerkerschutzInfo("2", "2"); }
        }

        public static BT_DauerHandwerkerschutzInfo DreiJahre
        {
            get { return new BT_DauerHandwerkerschutzInfo("3", "3"); }
        }


        #endregion

        #region Create
        public static BT_DauerHandwerkerschutzInfo Create(String _schluessel)
        {
            // A blank or null key yields null without searching; any key other than "1", "2" or
            // "3" also yields null through FirstOrDefault.
            if (String.IsNullOrWhiteSpace(_schluessel)) return null;
            else return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        public static BT_DauerHandwerkerschutzInfo Create(BT_Verkaufsprodukt verkaufsprodukt)
        {
            BT_SUHVersicherung handwerkerschutz = holeHandwerkerschutzAusDemVerkaufsprodukt(verkaufsprodukt);
            // The year count is turned back into a key: LaufzeitJahre 3 gives "3" and so
            // DreiJahre, while 4 finds no entry and gives null. A missing insurance, Dauer or year
            // count also gives null.
            if (handwerkerschutz != null && handwerkerschutz.Dauer != null && handwerkerschutz.Dauer.LaufzeitJahre != null)
                return Create(handwerkerschutz.Dauer.LaufzeitJahre.ToString());
            else
                return null;
        }

        /// <summary>
        /// Same lookup as the sales-product overload, but on an insurance passed in directly.
        /// </summary>
        public static BT_DauerHandwerkerschutzInfo Create(BT_SUHVersicherung _produkt)
        {
            if (_produkt != null && _produkt.Dauer != null && _produkt.Dauer.LaufzeitJahre != null)
                return Create(_produkt.Dauer.LaufzeitJahre.ToString());
            else
                return null;
        }
        #endregion

        #region FuelleBipro
        public static void FuelleBipro(string _schluessel, BT_Verkaufsprodukt verkaufsprodukt)
        {
            BT_SUHVersicherung handwerkerschutz = holeHandwerkerschutzAusDemVerkaufsprodukt(verkaufsprodukt);
            // An unknown key returns before anything is changed, so the insurance keeps its
            // current term.
            BT_DauerHandwerkerschutzInfo dauerInfo = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
            if (dauerInfo == null)
                return;
            // A Dauer is created only when absent, so an existing one keeps its other values and
            // only its year count is replaced.
            if (handwerkerschutz.Dauer == null)
                handwerkerschutz.Dauer = new BT_Dauer();
            // The entry's Wert is parsed as the year count, e.g. the key "2" stores 2.
            handwerkerschutz.Dauer.LaufzeitJahre = Convert.ToInt32(dauerInfo.AuswahlEintrag.Wert);

            BT_Deckung deckung = BT_Unfall.holeDeckungAusDemVerkaufsprodukt(verkaufsprodukt);
            // Like the sibling fill methods, a missing coverage is created first.
            if (deckung == null)
                handwerkerschutz.Elementarprodukt.Add(deckung = new BT_Deckung());
            // The coverage receives the insurance's Dauer, so both carry the term just set.
            deckung.Dauer = handwerkerschutz.Dauer;
        }

        public static void FuelleBipro(string _schluessel, BT_SUHVersicherung _produkt)
        {
            BT_DauerHandwerkerschutzInfo dauerInfo = Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
            // Unlike the sales-product overload, a null insurance is checked here and leads to no
            // change.
            if (dauerInfo == null || _produkt == null)
                return;
            if (_produkt.Dauer == null)
                _produkt.Dauer = new BT_Dauer();
            _produkt.Dauer.LaufzeitJahre = Convert.ToInt32(dauerInfo.AuswahlEintrag.Wert);
        }
        #endregion

        #region Hilfsmethoden
        /// <summary>
        /// Scans Produkt in order and returns the first BT_SUHVersicherung, or null when there is
        /// none.
        /// </summary>
        private static BT_SUHVersicherung holeHandwerkerschutzAusDemVerkaufsprodukt(BT_Verkaufsprodukt verkaufsprodukt)
        {
            BT_SUHVersicherung handwerkerschutz = null;
            for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
            {
                if (verkaufsprodukt.Produkt[i] is BT_SUHVersicherung)
                {
                    handwerkerschutz = verkaufsprodukt.Produkt[i] as BT_SUHVersicherung;
                    break;
                }
            }
            return handwerkerschutz;
        }
        #endregion
    }
}
