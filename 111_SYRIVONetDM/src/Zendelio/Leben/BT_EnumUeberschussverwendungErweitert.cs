/*
 * Wraps the members of BT_STE_UeberschussverwendungErweitert as typed items of an extended enum
 * class and maps their string form back to an item. Each static property builds a fresh item with
 * Wert and EnumTyp set. GetEnumItem compares the input with each property's Wert in turn and hands
 * any input it does not recognise to BT_EnumUeberschussverwendungBasis.GetEnumItem, so lookups
 * through this class can still reach that method's values.
 */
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
    /// Adds eight items to those of the base class, and GetEnumItem below tries them before
    /// deferring to the base lookup.
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumUeberschussverwendungErweitert : BT_EnumUeberschussverwendungBasis
    {
        /// <summary>
        /// Pflegebonus_101.
        /// Pflegebonus
        /// </summary>
        public static BT_EnumUeberschussverwendungErweitert Pflegebonus_101
        {
            // The getter builds a new object on every read, so two reads yield distinct instances,
            // and changing one never affects what later reads return. EnumTyp records the member
            // type, so the item carries both the value and the type it came from.
            get { return new BT_EnumUeberschussverwendungErweitert() { Wert = BT_STE_UeberschussverwendungErweitert.Pflegebonus_101, EnumTyp = typeof(BT_STE_UeberschussverwendungErweitert) }; }
        }
        /// <summary>
        /// Garantiezertifikat_102.
        /// Garantiezertifikat
        /// </summary>
        public static BT_EnumUeberschussverwendungErweitert Garantiezertifikat_102
        {
            get { return new BT_EnumUeberschussverwendungErweitert() { Wert = BT_STE_UeberschussverwendungErweitert.Garantiezertifikat_102, EnumTyp = typeof(BT_STE_UeberschussverwendungErweitert) }; }
        }
        /// <summary>
        /// ModellKI_103.
        /// Modell K.I. (Kapitalisierung und Indexpartizipation)
        /// </summary>
        public static BT_EnumUeberschussverwendungErweitert ModellKI_103
        {
            get { return new BT_EnumUeberschussverwendungErweitert() { Wert = BT_STE_UeberschussverwendungErweitert.ModellKI_103, EnumTyp = typeof(BT_STE_UeberschussverwendungErweitert) }; }
        }
        /// <summary>
        /// ModellKRI_104.
        /// Modell K.R.I.: (Kombi aus ALLRISK + ModellKI)
        /// </summary>
        public static BT_EnumUeberschussverwendungErweitert ModellKRI_104
        {
            get { return new BT_EnumUeberschussverwendungErweitert() { Wert = BT_STE_UeberschussverwendungErweitert.ModellKRI_104, EnumTyp = typeof(BT_STE_UeberschussverwendungErweitert) }; }
        }
        /// <summary>
        /// ModellKSKapitalanlage_105.
        /// Modell K.S. (Kapitalisierung und Sparkapitalanlage)
        /// </summary>
        public static BT_EnumUeberschussverwendungErweitert ModellKSKapitalanlage_105
        {
            get { return new BT_EnumUeberschussverwendungErweitert() { Wert = BT_STE_UeberschussverwendungErweitert.ModellKSKapitalanlage_105, EnumTyp = typeof(BT_STE_UeberschussverwendungErweitert) }; }
        }
        /// <summary>
        /// Indexpartizipation_106.
        /// Indexpartizipation
        /// </summary>
        public static BT_EnumUeberschussverwendungErweitert Indexpartizipation_106
        {
            get { return new BT_EnumUeberschussverwendungErweitert() { Wert = BT_STE_UeberschussverwendungErweitert.Indexpartizipation_106, EnumTyp = typeof(BT_STE_UeberschussverwendungErweitert) }; }
        }
        /// <summary>
        /// Kapitalbonus_107.
        /// Kapitalbonus
        /// </summary>
        public static BT_EnumUeberschussverwendungErweitert Kapitalbonus_107
        {
            get { return new BT_EnumUeberschussverwendungErweitert() { Wert = BT_STE_UeberschussverwendungErweitert.Kapitalbonus_107, EnumTyp = typeof(BT_STE_UeberschussverwendungErweitert) }; }
        }
        /// <summary>
        /// ModellKR_108.
        /// Modell KR (Kapitalisierung und Rentenzuwachs)
        /// </summary>
        public static BT_EnumUeberschussverwendungErweitert ModellKR_108
        {
            get { return new BT_EnumUeberschussverwendungErweitert() { Wert = BT_STE_UeberschussverwendungErweitert.ModellKR_108, EnumTyp = typeof(BT_STE_UeberschussverwendungErweitert) }; }
        }
  
        /// <summary>
        /// Ermittlung des Enum-Items für einen bestimmten Wert
        /// </summary>
        /// <param name="enumItem">string mit Werteingabe</param>
        /// <returns>Das zum Wert passende ENUM Item</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Each check reads a property, which allocates a fresh item only to take the string
            // form of its Wert, and a match reads the property again for the item it returns.
            // Matching ModellKR_108, for example, takes eight comparison reads plus one return
            // read, which is nine objects in all. String == compares ordinally, so the input must
            // match case exactly.
            if (enumItem == Pflegebonus_101.Wert.ToString())
            {
                 return Pflegebonus_101;
            }
            if (enumItem == Garantiezertifikat_102.Wert.ToString())
            {
                 return Garantiezertifikat_102;
            }
            if (enumItem == ModellKI_103.Wert.ToString())
            {
                 return ModellKI_103;
            }
            if (enumItem == ModellKRI_104.Wert.ToString())
            {
                 return ModellKRI_104;
            }
            if (enumItem == ModellKSKapitalanlage_105.Wert.ToString())
            {
                 return ModellKSKapitalanlage_105;
            }
            if (enumItem == Indexpartizipation_106.Wert.ToString())
            {
                 return Indexpartizipation_106;
            }
            if (enumItem == Kapitalbonus_107.Wert.ToString())
            {
                 return Kapitalbonus_107;
            }
            // Every earlier branch returns, so the else below catches any input that none of the
            // eight checks matched, not only a failed ModellKR_108 test. The first matching check
            // wins, so the order of the checks matters only if two string forms coincide.
            if (enumItem == ModellKR_108.Wert.ToString())
            {
                 return ModellKR_108;
            }
            else { return BT_EnumUeberschussverwendungBasis.GetEnumItem(enumItem); }
        }
    }
}
