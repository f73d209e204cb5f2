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
    /// Extends the base code list for portfolio management. Each static property builds a new
    /// instance on every read, so callers never share or mutate a common item, and identity
    /// comparison between two reads is always false.
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumPortfoliomanagementErweitert : BT_EnumPortfoliomanagementBasis
    {
        /// <summary>
        /// LifeCycle.
        /// Der Kunde greift auf einen Fonds im Portfoliomanagement zu oder wählt einen aktiven Anbieter.
        /// </summary>
        public static BT_EnumPortfoliomanagementErweitert LifeCycle
        {
            // Wert carries the enum value and EnumTyp records which enum type it belongs to; both
            // must be set together so the item can be resolved back to its type.
            get { return new BT_EnumPortfoliomanagementErweitert() { Wert = BT_STE_PortfoliomanagementErweitert.LifeCycle, EnumTyp = typeof(BT_STE_PortfoliomanagementErweitert) }; }
        }
        /// <summary>
        /// AAA.
        /// Der Kunde greift auf das Portfoliomanagement mit 36 externen Fonds zu.
        /// </summary>
        public static BT_EnumPortfoliomanagementErweitert AAA
        {
            get { return new BT_EnumPortfoliomanagementErweitert() { Wert = BT_STE_PortfoliomanagementErweitert.AAA, EnumTyp = typeof(BT_STE_PortfoliomanagementErweitert) }; }
        }
        /// <summary>
        /// NichtErwuenscht.
        /// Der Kunde möchte kein Portfoliomanagement.
        /// </summary>
        public static BT_EnumPortfoliomanagementErweitert NichtErwuenscht
        {
            get { return new BT_EnumPortfoliomanagementErweitert() { Wert = BT_STE_PortfoliomanagementErweitert.NichtErwuenscht, EnumTyp = typeof(BT_STE_PortfoliomanagementErweitert) }; }
        }
        /// <summary>
        /// LifeCycleRebalanced.
        /// Diese Variante ist vergleichbar mit der Variant LifeCycle, allerdings ist in der Wertentwicklung ein Rebalancing bzw. eine Glättung enthalten. Rebalancing bedeutet eine monatliche Disinvestierung
        /// aus den besseren Ausgangsfonds in die jeweils schlechtere Ausgangsfonds um die monatlichen Schwankungen zu glätten
        /// </summary>
        public static BT_EnumPortfoliomanagementErweitert LifeCycleRebalanced
        {
            get { return new BT_EnumPortfoliomanagementErweitert() { Wert = BT_STE_PortfoliomanagementErweitert.LifeCycleRebalanced, EnumTyp = typeof(BT_STE_PortfoliomanagementErweitert) }; }
        }
        /// <summary>
        /// AAARebalanced.
        /// Diese Variante ist vergleichbar mit der Variant AAA, allerdings ist in der Wertentwicklung ein Rebalancing bzw. eine Glättung enthalten. Rebalancing bedeutet eine monatliche Disinvestierung
        /// aus den besseren Ausgangsfonds in die jeweils schlechtere Ausgangsfonds um die monatlichen Schwankungen zu glätten
        /// </summary>
        public static BT_EnumPortfoliomanagementErweitert AAARebalanced
        {
            get { return new BT_EnumPortfoliomanagementErweitert() { Wert = BT_STE_PortfoliomanagementErweitert.AAARebalanced, EnumTyp = typeof(BT_STE_PortfoliomanagementErweitert) }; }
        }
        /// <summary>
        /// Rebalanced.
        /// Diese Variante ist vergleichbar mit der Variant LifeCycleRebalanced Rebalanced, allerdings können dem Kunden zusätzliche Produkte angeboten werden die zum gleichen Ergebnis führen.
        /// </summary>
        public static BT_EnumPortfoliomanagementErweitert Rebalanced
        {
            get { return new BT_EnumPortfoliomanagementErweitert() { Wert = BT_STE_PortfoliomanagementErweitert.Rebalanced, EnumTyp = typeof(BT_STE_PortfoliomanagementErweitert) }; }
        }
  
        /// <summary>
        /// Ermittlung des Enum-Items für einen bestimmten Wert
        /// </summary>
        /// <param name="enumItem">string mit Werteingabe</param>
        /// <returns>Das zum Wert passende ENUM Item</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Matching is on the exact ToString text of the enum value, so it is case-sensitive
            // and a null or unknown string falls through to the base list lookup.
            if (enumItem == LifeCycle.Wert.ToString())
            {
                 // Each comparison reads the property twice, creating two instances; the returned
                 // item is a fresh one, not the one used for comparison.
                 return LifeCycle;
            }
            if (enumItem == AAA.Wert.ToString())
            {
                 return AAA;
            }
            if (enumItem == NichtErwuenscht.Wert.ToString())
            {
                 return NichtErwuenscht;
            }
            if (enumItem == LifeCycleRebalanced.Wert.ToString())
            {
                 return LifeCycleRebalanced;
            }
            if (enumItem == AAARebalanced.Wert.ToString())
            {
                 return AAARebalanced;
            }
            // The extended values are checked before the base list, so if a name ever existed in
            // both, the extended item would win.
            if (enumItem == Rebalanced.Wert.ToString())
            {
                 return Rebalanced;
            }
            else { return BT_EnumPortfoliomanagementBasis.GetEnumItem(enumItem); }
        }
    }
}
