/*
 * Offers the choice between no dynamic increase and five percent for the coverage of the SUH
 * insurance in a sales product, kept as that coverage's Dynamik list. FuelleBipro clears the list
 * and, for the five-percent key, adds one entry of value 5. Create reads only the last entry and
 * maps any nonzero value to five percent and everything else, including an empty list or a missing
 * coverage, to none. Both go through holeDeckungAusDemVerkaufsprodukt, so they work on the same
 * coverage object. Instances are rebuilt on every access to the static properties and matched by
 * key.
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
    public class BT_DynamikHandwerkerInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Private, so Keine and Prozent_5 are the only ways to get an instance.
        /// </summary>
        private BT_DynamikHandwerkerInfo(string text, string schluessel) : base(text, schluessel) { }

        public BT_DynamikHandwerkerInfo Dynamik
        {
            get;
            set;
        }

        #region Statische Felder für Auswahllisten

        public static IEnumerable<BT_DynamikHandwerkerInfo> Alle()
        {
            yield return BT_DynamikHandwerkerInfo.Keine;
            yield return BT_DynamikHandwerkerInfo.Prozent_5;
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
        {
            yield return BT_DynamikHandwerkerInfo.Keine.AuswahlEintrag;
            yield return BT_DynamikHandwerkerInfo.Prozent_5.AuswahlEintrag;
        }

        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            get
            {
                return new BT_AuswahlEintrag<string>(this.Schluessel, this.Text);
            }
        }

        public static BT_DynamikHandwerkerInfo Keine
        {
            get { return new BT_DynamikHandwerkerInfo("keine", "keine"); }
        }               

        /// <summary>
        /// 5%
        /// </summary>
        public static BT_DynamikHandwerkerInfo Prozent_5
        {
            get { return new BT_DynamikHandwerkerInfo("5%", "5%"); }
        }
        
        #endregion

        #region Create
        public static BT_DynamikHandwerkerInfo Create(String _schluessel)
        {
            // Only "keine" and "5%" are found; any other non-blank key gives null.
            if (String.IsNullOrWhiteSpace(_schluessel)) return null;
            else return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        public static BT_DynamikHandwerkerInfo Create(BT_Verkaufsprodukt verkaufsprodukt)
        {            
            // Reads the same coverage that FuelleBipro writes; a missing coverage counts as none.
            BT_Deckung deckung = holeDeckungAusDemVerkaufsprodukt(verkaufsprodukt);
            List<BT_Dynamik> dynamikListe = deckung != null ? deckung.Dynamik : new List<BT_Dynamik>();
            // For example, a list ending in 5 gives "5%", while a list ending in 0 or an empty
            // list gives "keine", whatever earlier entries hold.
            if (dynamikListe.Count > 0 && dynamikListe[dynamikListe.Count - 1].Wert != 0.00m)
            {
                return Create(BT_DynamikHandwerkerInfo.Prozent_5.Schluessel);
            }
            // Both keys exist in Alle, so this overload never returns null.
            return Create(BT_DynamikHandwerkerInfo.Keine.Schluessel);
        }
        #endregion

        #region FuelleBipro
        public static void FuelleBipro(string _schluessel, BT_Verkaufsprodukt verkaufsprodukt)
        {
            // The stored rate is fixed at 5 whatever the key; the key only decides whether it is
            // written.
            int dynamik = 5;
            BT_Deckung deckung = holeDeckungAusDemVerkaufsprodukt(verkaufsprodukt);
            if (deckung == null)
            {
                // The new coverage goes into the first SUH insurance; since no SUH insurance held
                // a coverage, holeDeckungAusDemVerkaufsprodukt will find this one on a later call.
                holeSUHVersicherungAusDemVerkaufsprodukt(verkaufsprodukt).Elementarprodukt.Add(deckung = new BT_Deckung());
            }

            // Every existing entry is removed first, so the list holds at most one entry
            // afterwards and repeated calls don't add up.
            deckung.Dynamik.RemoveAll(e => true);

            // Any other key, including "keine" or an unknown one, leaves the list empty, which
            // Create reads back as none.
            if (_schluessel == BT_DynamikHandwerkerInfo.Prozent_5.Schluessel)
            {
                BT_Dynamik hinzufügen = new BT_Dynamik();
                hinzufügen.Wert = dynamik;
                deckung.Dynamik.Add(hinzufügen);
            }
           
           
        }
        #endregion

        /// <summary>
        /// Searches SUH insurances in order and returns the first BT_Deckung found, or null; Create
        /// reads the same object.
        /// </summary>
        private static BT_Deckung holeDeckungAusDemVerkaufsprodukt(BT_Verkaufsprodukt verkaufsprodukt)
        {
            BT_Deckung bCD = null;
            for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
            {
                if (verkaufsprodukt.Produkt[i] is BT_SUHVersicherung)
                {
                    for (int o = 0; o < verkaufsprodukt.Produkt[i].Elementarprodukt.Count; o++)
                    {
                        if (verkaufsprodukt.Produkt[i].Elementarprodukt[o] is BT_Deckung)
                        {
                            bCD = verkaufsprodukt.Produkt[i].Elementarprodukt[o] as BT_Deckung;
                            break;
                        }
                    }
                }
                // Stops at the first SUH insurance that holds a coverage; an SUH insurance without
                // one is passed over and the search goes on.
                if (bCD != null)
                    break;
            }
            return bCD;
        }
        /// <summary>
        /// Returns the first BT_SUHVersicherung in Produkt order, or null when there is none.
        /// </summary>
        private static BT_SUHVersicherung holeSUHVersicherungAusDemVerkaufsprodukt(BT_Verkaufsprodukt verkaufsprodukt)
        {
            for (int i = 0; i < verkaufsprodukt.Produkt.Count; i++)
            {
                if (verkaufsprodukt.Produkt[i] is BT_SUHVersicherung)
                {
                    return verkaufsprodukt.Produkt[i] as BT_SUHVersicherung;
                }
            }
            return null;
        }
    }
}
