/*
 * Provides keyed entries for the two premium-deposit options and maps them to and from the
 * product's Beitragsdepot.Vorgabe. Each key is an enum member name, so Create turns a stored enum
 * value into an entry by comparing ToString() text, and FuelleBipro maps a chosen key back to the
 * enum. Every property access builds a new instance, so entries are compared by Schluessel and
 * never by reference.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_VorgabeBeitragsdepotInfo : BT_InfoMitSchluessel
    {
        // Konstruktoren
        private BT_VorgabeBeitragsdepotInfo(string _text, string _schluessel)
            : base(_text, _schluessel)
        {
        }

        // Requisiten
        public static BT_VorgabeBeitragsdepotInfo Depoteinzahlung
        {
            // A new instance is built on each get. Its key is the enum name Einzahlung, while its
            // text reads Depoteinzahlung.
            get { return new BT_VorgabeBeitragsdepotInfo("Depoteinzahlung", BT_ST_VorgabeBeitragsdepot.Einzahlung.ToString()); }
        }

        public static BT_VorgabeBeitragsdepotInfo Entnahmedauer
        {
            get { return new BT_VorgabeBeitragsdepotInfo("Entnahmedauer", BT_ST_VorgabeBeitragsdepot.Entnahmedauer.ToString()); }
        }

        // Methoden
        public static List<BT_VorgabeBeitragsdepotInfo> Alle
        {
            // The list is rebuilt on every access. The two keys differ, so FirstOrDefault finds at
            // most one match.
            get { return new List<BT_VorgabeBeitragsdepotInfo> { Depoteinzahlung, Entnahmedauer }; }
        }

        /// <summary>
        /// Vorgabe Beitragsdepot als Auswahleintrag (String-Wert = Schluessel).
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeVorgabeBeitragsdepot()
        {
            yield return Depoteinzahlung.AuswahlEintrag();
            yield return Entnahmedauer.AuswahlEintrag();
        }

        /// <summary>
        /// Vorgabe Beitragsdepot fuer Bildschirmanzeige.
        /// </summary>
        /// <param name="_lebenProdukt">Ein Lebenprodukt.</param>
        /// <returns>Vorgabe Beitragsdepot in Textform (Schluessel) als Enum-Wert.</returns>
        public static BT_VorgabeBeitragsdepotInfo Create(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                throw new System.ArgumentException("_lebenProdukt", "VorgabeBeitragsdepotInfo.Create benötigt gültiges BiPRO-Leben-Produkt");
            }

            // An unset Vorgabe gives null; a set one is looked up by its enum name through the
            // string overload.
            if (!_lebenProdukt.Beitragsdepot.Vorgabe.HasValue)
            {
                return null;
            }

            return Create(_lebenProdukt.Beitragsdepot.Vorgabe.ToString());
        }

        /// <summary>
        /// Einzelzeile fuer einzelne Bildschirmanzeige.
        /// </summary>
        /// <param name="_text">ein Text.</param>
        /// <returns>Einzelzeile in Textform (Schluessel) als Enum-Wert.</returns>
        public static BT_VorgabeBeitragsdepotInfo Create(string _text)
        {
            // A null or unknown text yields null.
            return Alle.FirstOrDefault(_info => _info.Schluessel == _text);
        }

        /// <summary>
        /// VorgabeBeitragsdepotInfo füllen.
        /// </summary>
        /// <param name="_text">Statustext.</param>
        /// <param name="_lebenProdukt">BiPRO-Leben-Produkt.</param>
        public static void FuelleBipro(string _text, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                throw new System.ArgumentNullException("_lebenProdukt", "FuelleBipro der VorgabeBeitragsdepotInfo benötigt Produkt-Instanz");
            }

            // An unknown text resolves to null, which the next overload treats as "no change".
            FuelleBipro(Create(_text), _lebenProdukt);
        }

        /// <summary>
        /// VorgabeBeitragsdepotInfo fuellen.
        /// </summary>
        /// <param name="_vorgabeBeitragsdepotInfo">Statustext.</param>
        /// <param name="_lebenProdukt">BiPRO-Leben-Produkt.</param>
        public static void FuelleBipro(BT_VorgabeBeitragsdepotInfo _vorgabeBeitragsdepotInfo, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                throw new System.ArgumentNullException("_lebenProdukt", "VorgabeArtInfo.FülleBipro benötigt gültiges BiPRO-Leben-Produkt");
            }

            // A null entry leaves the product untouched, and so does a key that matches neither
            // option.
            if (_vorgabeBeitragsdepotInfo == null)
            {
                return;
            }

            if (_vorgabeBeitragsdepotInfo.Schluessel == Depoteinzahlung.Schluessel)
            {
                _lebenProdukt.Beitragsdepot.Vorgabe = BT_ST_VorgabeBeitragsdepot.Einzahlung;
                return;
            }

            if (_vorgabeBeitragsdepotInfo.Schluessel == Entnahmedauer.Schluessel)
            {
                _lebenProdukt.Beitragsdepot.Vorgabe = BT_ST_VorgabeBeitragsdepot.Entnahmedauer;
            }
        }
    }
}
