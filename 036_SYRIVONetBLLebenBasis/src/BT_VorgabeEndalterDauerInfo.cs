using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Klasse zur Abbildung von "Endalter" oder "Dauer" (der Versicherung) bezogen auf BiPRO
    /// </summary>
    public class BT_VorgabeEndalterDauerInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// privater Konstruktor
        /// </summary>
        /// <param name="_text">Anzuzeigender Text</param>
        /// <param name="_schluessel">Schluessel zu dem Text</param>
        private BT_VorgabeEndalterDauerInfo(string _text, string _schluessel)
            : base(_text, _schluessel)
        {
        }


        /// <summary>
        /// Vorgabe = Endaltert in der Versicherung
        /// </summary>
        public static BT_VorgabeEndalterDauerInfo Endalter
        {
            // The key is the enum name, so Create(BT_Produkt) can match it against
            // VorgabeEndalterDauer.ToString(); renaming the enum member changes the key.
            get { return new BT_VorgabeEndalterDauerInfo("Endalter", BT_ST_VorgabeEndalterDauer.Endalter.ToString()); }
        }
        /// <summary>
        /// Vorgabe = Dauer der Versicherung
        /// </summary>
        public static BT_VorgabeEndalterDauerInfo Dauer
        {
            // Like Endalter, this is a new instance per access, so compare by Schluessel.
            get { return new BT_VorgabeEndalterDauerInfo("Dauer", BT_ST_VorgabeEndalterDauer.Dauer.ToString()); }
        }

        /// <summary>
        /// Liste der Vorgaben Endalter und Dauer
        /// </summary>
        /// <value>Vorgaben von VorgabeEndalterDauer</value>
        public static List<BT_VorgabeEndalterDauerInfo> Alle
        {
            get
            {
                // A fresh list on every call, so callers may modify it without affecting other
                // users.
                return new List<BT_VorgabeEndalterDauerInfo>()
                {
                    Endalter,
                    Dauer
                };
            }
        }

        /// <summary>
        /// Liste der Vorgabe für VorgabeEndalterDauer 
        /// </summary>
        /// <returns>Anzuzeigende Vorgabe</returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> ListeVorgabeEndalterDauer()
        {
            yield return BT_VorgabeEndalterDauerInfo.Endalter.AuswahlEintrag();
            yield return BT_VorgabeEndalterDauerInfo.Dauer.AuswahlEintrag();
        }

        /// <summary>
        /// Löst den BiPRO-Wert in Produkt auf
        /// </summary>
        /// <param name="_lebenProdukt">enthält den BiPRO "Wert"</param>
        /// <returns>VorgabeEndalterDauer "Wert" aus BiPRO-Bezug belegt mit passenden Text (ggf. leer)</returns>
        public static BT_VorgabeEndalterDauerInfo Create(BT_Produkt _lebenProdukt)
        {
            // Unlike the Optimierung class, a null product throws here instead of returning null.
            // IstVorgabeEndalter and IstVorgabeDauer therefore also throw for null.
            if (_lebenProdukt == null)
                throw new ArgumentException("BT_VorgabeEndalterDauerInfo.Create benötigt gültiges BiPRO-Leben-Produkt", "_lebenProdukt");

            BT_Elementarprodukt _elementarProdukt = _lebenProdukt.GetHauptVersicherung();

            // A product without a Hauptversicherung, or one whose VorgabeEndalterDauer is unset,
            // yields null and not an exception.
            if (_elementarProdukt == null)
                return null;

            if (_elementarProdukt.VorgabeEndalterDauer == null)
                return null;

            return Create(_elementarProdukt.VorgabeEndalterDauer.ToString());
        }


        /// <summary>
        /// Löst VorgabeEndalterDauerBipro-Auswahl auf
        /// </summary>
        /// <param name="_text">enthält Text (Endalter || Dauer)</param>
        /// <returns>VorgabeEndalterDauerInfo, welche sich auf den Text bezieht..<code>null</code></returns>
        public static BT_VorgabeEndalterDauerInfo Create(string _text)
        {
            // Despite the parameter name, the argument is matched against Schluessel, the enum
            // name, and not against the display text. Null or unknown values give null.
            return Alle.FirstOrDefault(_info => _info.Schluessel == _text);
        }

        /// <summary>
        /// Setzt Wert (Endalter oder Dauer) in BiPRO-Leben-Produkt
        /// Bei Aufruf am Helper-Basis-Objekt wird diese Funktion von allen "Fill-"Funktionen aus dem Helper aufgerufen
        /// </summary>
        /// <param name="_text">zu schreibender Schlüssel (Texts = Endalter || Dauer)</param>
        /// <param name="_lebenProdukt">BiPRO-Instanz, in die der Wert geschrieben wird</param>
        public static void FuelleBipro(string _text, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                throw new ArgumentNullException("_lebenProdukt", "FuelleBipro der VorgabeEndalterDauerInfo benötigt Produkt-Instanz");

            // An unrecognised text becomes a null info, which the overload ignores, so the product
            // stays unchanged.
            FuelleBipro(BT_VorgabeEndalterDauerInfo.Create(_text), _lebenProdukt);
        }

        /// <summary>
        /// Setzt Wert (Endalter oder Dauer) in BiPRO-Leben-Produkt
        /// Bei Aufruf am Helper-Basis-Objekt wird diese Funktion von allen "Fill-"Funktionen aus dem Helper aufgerufen
        /// </summary>
        /// <param name="_vorgabeEndalterDauerInfo">zu schreibender Schlüssel (Texts = Endalter || Dauer)</param>
        /// <param name="_lebenProdukt">BiPRO-Instanz, in die der Wert geschrieben wird</param>
        public static void FuelleBipro(BT_VorgabeEndalterDauerInfo _vorgabeEndalterDauerInfo, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                throw new ArgumentNullException("_lebenProdukt", "VorgabeEndalterInfo. FülleBipro benötigt gültiges BiPRO-Leben-Produkt");

            BT_Elementarprodukt _hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

            // Without a Hauptversicherung there is nowhere to write the value, so the call does
            // nothing.
            if (_hauptVersicherung == null)
                return;

            if (_vorgabeEndalterDauerInfo == null)
                return;

            // An info whose key matches neither option leaves the existing value untouched; a
            // value is never cleared here.
            if (_vorgabeEndalterDauerInfo.Schluessel == BT_VorgabeEndalterDauerInfo.Endalter.Schluessel)
                _hauptVersicherung.VorgabeEndalterDauer = BT_ST_VorgabeEndalterDauer.Endalter;
            else if (_vorgabeEndalterDauerInfo.Schluessel == BT_VorgabeEndalterDauerInfo.Dauer.Schluessel)
                _hauptVersicherung.VorgabeEndalterDauer = BT_ST_VorgabeEndalterDauer.Dauer;

        }

        /// <summary>
        /// Prüft, ob für Elementarprodukt in BiPRO-Leben-Produkt "Vorgabe-Endalter" eingetragen wurde
        /// </summary>
        /// <param name="_lebenProdukt">BiPRO-Instanz, für die das Endalter überprüft wird</param>
        /// <returns>true, falls Endalter vorgegeben wurde, andernfalls false</returns>
        public static bool IstVorgabeEndalter(BT_Produkt _lebenProdukt)
        {
            BT_VorgabeEndalterDauerInfo _info = BT_VorgabeEndalterDauerInfo.Create(_lebenProdukt);

            // Null info, meaning no Hauptversicherung or no value set, counts as not Endalter.
            if (_info != null && _info.Schluessel == BT_VorgabeEndalterDauerInfo.Endalter.Schluessel)
                return true;

            return false;
        }

        /// <summary>
        /// Prüft, ob für Elementarprodukt in BiPRO-Leben-Produkt "Vorgabe-Dauer" eingetragen wurde
        /// </summary>
        /// <param name="_lebenProdukt">BiPRO-Instanz, für die die Dauer überprüft wird</param>
        /// <returns>true, falls Dauer vorgegeben wurde, andernfalls false</returns>
        public static bool IstVorgabeDauer(BT_Produkt _lebenProdukt)
        {
            BT_VorgabeEndalterDauerInfo _info = BT_VorgabeEndalterDauerInfo.Create(_lebenProdukt);

            // As with IstVorgabeEndalter, both checks return false when nothing is set.
            if (_info != null && _info.Schluessel == BT_VorgabeEndalterDauerInfo.Dauer.Schluessel)
                return true;

            return false;
        }
    }
}
