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
    /// Extends the base list of calculation presets with three extra modes.
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumVorgabeBerechnungErweitert : BT_EnumVorgabeBerechnungBasis
    {
        /// <summary>
        /// MaximaleRente.
        /// Max. Rente: Der Beitrag ergibt sich aus der maximal möglichen Rente, die sich unter den gesetzten Randbedingungen ergibt.
        /// </summary>
        public static BT_EnumVorgabeBerechnungErweitert MaximaleRente
        {
            // A fresh instance per access, holding the enum value and its enum type.
            get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.MaximaleRente, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; }
        }
        /// <summary>
        /// Beitragsfinanzierung.
        /// Beitragsfinanzierung. Aus der Ablaufleistung auf den gesetzten Ablauf wird der kürzeste finanzierbare Aufschub ermittelt.
        /// </summary>
        public static BT_EnumVorgabeBerechnungErweitert Beitragsfinanzierung
        {
            get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.Beitragsfinanzierung, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; }
        }
        /// <summary>
        /// NettobeitragGesamt.
        /// Nettobeitrag_Gesamt. Zum eingegeben Nettobeitrag wird ohne weitere Prüfung das WNBV/Ablauf berechnet.
        /// </summary>
        public static BT_EnumVorgabeBerechnungErweitert NettobeitragGesamt
        {
            get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.NettobeitragGesamt, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; }
        }
  
        /// <summary>
        /// Ermittlung des Enum-Items für einen bestimmten Wert
        /// </summary>
        /// <param name="enumItem">string mit Werteingabe</param>
        /// <returns>Das zum Wert passende ENUM Item</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Case-sensitive comparison on the enum member name; anything else, including null,
            // goes to the base lookup.
            if (enumItem == MaximaleRente.Wert.ToString())
            {
                 return MaximaleRente;
            }
            if (enumItem == Beitragsfinanzierung.Wert.ToString())
            {
                 return Beitragsfinanzierung;
            }
            if (enumItem == NettobeitragGesamt.Wert.ToString())
            {
                 return NettobeitragGesamt;
            }
            else { return BT_EnumVorgabeBerechnungBasis.GetEnumItem(enumItem); }
        }
    }
}
