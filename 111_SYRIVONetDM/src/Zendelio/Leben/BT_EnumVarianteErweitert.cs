using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
    /// <summary>
    /// Extends the base code list for tariff variants. The minimum amounts described per item are
    /// documentation only; nothing in this class checks them.
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumVarianteErweitert : BT_EnumVarianteBasis
    {
        /// <summary>
        /// RabattierterTarif_K1.
        /// rabattierter Tarif; mindestens 500 € Monats- oder 100.000 € Einmalbeitrag bzw. eine Todesfallsumme in Höhe von 50.000 €
        /// </summary>
        public static BT_EnumVarianteErweitert RabattierterTarif_K1
        {
            // Every read returns a new instance carrying the enum value and its type.
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.RabattierterTarif_K1, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
        /// <summary>
        /// RabattierterTarif_K2.
        /// rabattierter Tarif im Textbaustein "I/W-Rente"
        /// </summary>
        public static BT_EnumVarianteErweitert RabattierterTarif_K2
        {
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.RabattierterTarif_K2, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
        /// <summary>
        /// RabattierterTarif_K3.
        /// rabattierter Tarif ohne Parameterkombination aus der regulären Versicherung (siehe Flex-Tarif), Mindestbeitrag von 30 € (Beitragszahlung &lt; 10 Jahre) bzw. 40 € (Beitragszahlung &gt;= 10 Jahre) bzw. Mindesttodesfallsumme von 5.000 €
        /// </summary>
        public static BT_EnumVarianteErweitert RabattierterTarif_K3
        {
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.RabattierterTarif_K3, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
        /// <summary>
        /// RabattierterTarif_K4.
        /// rabattierter Tarif, Mindestbeitrag 30 €, nur Beitragszahlung&lt;=10 Jahre, nur Aufschub &lt;= 5 Jahre
        /// </summary>
        public static BT_EnumVarianteErweitert RabattierterTarif_K4
        {
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.RabattierterTarif_K4, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
        /// <summary>
        /// RabattierterTarif_K5.
        /// Kombrabatt-Versicherung auf eine Restindividuallv / Direktgutschrift auf die Rentenzahlung
        /// </summary>
        public static BT_EnumVarianteErweitert RabattierterTarif_K5
        {
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.RabattierterTarif_K5, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
        /// <summary>
        /// Mitarbeitertarif_M.
        /// Mitarbeitertarif
        /// </summary>
        public static BT_EnumVarianteErweitert Mitarbeitertarif_M
        {
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.Mitarbeitertarif_M, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
        /// <summary>
        /// Umwandlungstarif_U.
        /// Umwandlungstarif
        /// </summary>
        public static BT_EnumVarianteErweitert Umwandlungstarif_U
        {
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.Umwandlungstarif_U, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
        /// <summary>
        /// K3U.
        /// Mitarbeiter-Tarif / Umwandlungstarif. Rabattierter Tarif, mindestens Höchstbetrag gemäß EStG § 3 Nr. 63 bzw. 3 % der Beitragsbemessungsgrenze in der gesetzlichen Rentenversicherung (West) des Jahres in dem die Versorgungszusage erteilt wird.
        /// </summary>
        public static BT_EnumVarianteErweitert K3U
        {
            // K3U does not follow the suffix pattern of the other names, so its matched text is
            // just the member name K3U.
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.K3U, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
        /// <summary>
        /// RabattierterTarif_K6.
        /// Rabattierter Tarif, bis einschließlich 50jährigem VN für Mindestbeiträge (Mindestbeitrag 10€).
        /// </summary>
        public static BT_EnumVarianteErweitert RabattierterTarif_K6
        {
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.RabattierterTarif_K6, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
        /// <summary>
        /// RabattierterTarif_K7.
        /// Rabattierter Tarif BIV.
        /// Ab 100 Einheiten (500 € Monatsbeitrag).
        /// </summary>
        public static BT_EnumVarianteErweitert RabattierterTarif_K7
        {
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.RabattierterTarif_K7, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
        /// <summary>
        /// Honorartarife_H.
        /// Honorartarife
        /// </summary>
        public static BT_EnumVarianteErweitert Honorartarife_H
        {
            get { return new BT_EnumVarianteErweitert() { Wert = BT_STE_VarianteErweitert.Honorartarife_H, EnumTyp = typeof(BT_STE_VarianteErweitert) }; }
        }
  
        /// <summary>
        /// Ermittlung des Enum-Items für einen bestimmten Wert
        /// </summary>
        /// <param name="enumItem">string mit Werteingabe</param>
        /// <returns>Das zum Wert passende ENUM Item</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Matching is exact text equality against the enum name; callers must pass the member
            // name, not a display text or numeric code.
            if (enumItem == RabattierterTarif_K1.Wert.ToString())
            {
                 return RabattierterTarif_K1;
            }
            if (enumItem == RabattierterTarif_K2.Wert.ToString())
            {
                 return RabattierterTarif_K2;
            }
            if (enumItem == RabattierterTarif_K3.Wert.ToString())
            {
                 return RabattierterTarif_K3;
            }
            if (enumItem == RabattierterTarif_K4.Wert.ToString())
            {
                 return RabattierterTarif_K4;
            }
            if (enumItem == RabattierterTarif_K5.Wert.ToString())
            {
                 return RabattierterTarif_K5;
            }
            if (enumItem == Mitarbeitertarif_M.Wert.ToString())
            {
                 return Mitarbeitertarif_M;
            }
            if (enumItem == Umwandlungstarif_U.Wert.ToString())
            {
                 return Umwandlungstarif_U;
            }
            if (enumItem == K3U.Wert.ToString())
            {
                 return K3U;
            }
            if (enumItem == RabattierterTarif_K6.Wert.ToString())
            {
                 return RabattierterTarif_K6;
            }
            if (enumItem == RabattierterTarif_K7.Wert.ToString())
            {
                 return RabattierterTarif_K7;
            }
            // Last extended check; adding a new variant requires both a property and a matching
            // branch here, otherwise the lookup falls through to the base list.
            if (enumItem == Honorartarife_H.Wert.ToString())
            {
                 return Honorartarife_H;
            }
            else { return BT_EnumVarianteBasis.GetEnumItem(enumItem); }
        }
    }
}
