/*
 * Wraps each member of the BT_STE_SFEinstufungsgrundBasis enum in a BT_EnumItem subclass and
 * converts a string back into such a wrapper. Each static property creates a new instance on every
 * read, with Wert set to one enum member and EnumTyp set to the enum type, so no instance is
 * cached or shared. GetEnumItem tests the input against the string form of every property's Wert
 * in a fixed order, from KeinEinstufungsgrund_00 to Tarifumstellung_19, and returns the first
 * wrapper that matches. Input that matches none of them leads to a BT_Exception built from a
 * resource text.
 */
using System;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Holds no state beyond the inherited Wert and EnumTyp; the class consists only of factory
    /// properties and the lookup.
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumSFEinstufungsgrundBasis : BT_EnumItem
    { 
        /// <summary>
        /// A new object is allocated on every read, so reference comparison between two reads is
        /// always false; compare the Wert values instead. EnumTyp is set alongside Wert so the
        /// wrapper itself records which enum the value comes from.
        /// </summary>
        public static BT_EnumSFEinstufungsgrundBasis KeinEinstufungsgrund_00
        {
            get 
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.KeinEinstufungsgrund_00, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        /// <summary>
        /// Same construction as KeinEinstufungsgrund_00, holding Zweitwagenregelung_01 instead.
        /// </summary>
        public static BT_EnumSFEinstufungsgrundBasis Zweitwagenregelung_01
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.Zweitwagenregelung_01, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis Ehegattenregelung_02
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.Ehegattenregelung_02, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis Fuehrerscheinregelung_03
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.Fuehrerscheinregelung_03, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis VerbesserteZweitwagenregelung_04
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.VerbesserteZweitwagenregelung_04, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis SondereinstufungFuer_05
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.SondereinstufungFuer_05, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis Fahrzeugwechsel_06
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.Fahrzeugwechsel_06, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis Versichererwechsel_07
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.Versichererwechsel_07, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        /// <summary>
        /// SFRUebertragungGemaessTB28_08 and SFRUebertragungGemaessTB26_09 below differ only in a
        /// few characters of their names; the lookup compares whole names, so each string matches
        /// only its own property.
        /// </summary>
        public static BT_EnumSFEinstufungsgrundBasis SFRUebertragungGemaessTB28_08
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.SFRUebertragungGemaessTB28_08, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis SFRUebertragungGemaessTB26_09
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.SFRUebertragungGemaessTB26_09, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis NochmalsVerbesserteInDie_10
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.NochmalsVerbesserteInDie_10, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis BesondereVereinbarung_11
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.BesondereVereinbarung_11, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis FremderstwagenZweitwagen_12
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.FremderstwagenZweitwagen_12, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis ArbeitgeberPlus_13
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.ArbeitgeberPlus_13, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis OhneVorvertrag_14
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.OhneVorvertrag_14, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis MitVorvertrag_15
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.MitVorvertrag_15, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis ElternKindRegelung_16
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.ElternKindRegelung_16, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis Dienstwagen_17
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.Dienstwagen_17, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis Erstversicherung_18
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.Erstversicherung_18, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }

        public static BT_EnumSFEinstufungsgrundBasis Tarifumstellung_19
        {
            get
            {
                return (new BT_EnumSFEinstufungsgrundBasis() { Wert = BT_STE_SFEinstufungsgrundBasis.Tarifumstellung_19, EnumTyp = typeof(BT_STE_SFEinstufungsgrundBasis) });
            }
        }
        
        /// <summary>
        /// Maps a string to its wrapper by exact, case-sensitive ordinal comparison with
        /// Wert.ToString(), which for an enum value is the member name. Every failed test builds
        /// one throwaway wrapper and the matching test builds two, one to compare and one to
        /// return. Example: "Tarifumstellung_19" fails nineteen tests and matches on the twentieth,
        /// building 21 wrappers; an unknown string builds 20 before the exception is thrown.
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // A null input equals no member name under string ==, so it passes every test and
            // reaches the exception.
            if (enumItem == KeinEinstufungsgrund_00.Wert.ToString()) return KeinEinstufungsgrund_00;
            if (enumItem == Zweitwagenregelung_01.Wert.ToString()) return Zweitwagenregelung_01;
            if (enumItem == Ehegattenregelung_02.Wert.ToString()) return Ehegattenregelung_02;
            if (enumItem == Fuehrerscheinregelung_03.Wert.ToString()) return Fuehrerscheinregelung_03;
            if (enumItem == VerbesserteZweitwagenregelung_04.Wert.ToString()) return VerbesserteZweitwagenregelung_04;
            if (enumItem == SondereinstufungFuer_05.Wert.ToString()) return SondereinstufungFuer_05;
            if (enumItem == Fahrzeugwechsel_06.Wert.ToString()) return Fahrzeugwechsel_06;
            if (enumItem == Versichererwechsel_07.Wert.ToString()) return Versichererwechsel_07;
            if (enumItem == SFRUebertragungGemaessTB28_08.Wert.ToString()) return SFRUebertragungGemaessTB28_08;
            if (enumItem == SFRUebertragungGemaessTB26_09.Wert.ToString()) return SFRUebertragungGemaessTB26_09;
            if (enumItem == NochmalsVerbesserteInDie_10.Wert.ToString()) return NochmalsVerbesserteInDie_10;
            if (enumItem == BesondereVereinbarung_11.Wert.ToString()) return BesondereVereinbarung_11;
            if (enumItem == FremderstwagenZweitwagen_12.Wert.ToString()) return FremderstwagenZweitwagen_12;
            if (enumItem == ArbeitgeberPlus_13.Wert.ToString()) return ArbeitgeberPlus_13;
            if (enumItem == OhneVorvertrag_14.Wert.ToString()) return OhneVorvertrag_14;
            if (enumItem == MitVorvertrag_15.Wert.ToString()) return MitVorvertrag_15;
            if (enumItem == ElternKindRegelung_16.Wert.ToString()) return ElternKindRegelung_16;
            if (enumItem == Dienstwagen_17.Wert.ToString()) return Dienstwagen_17;
            if (enumItem == Erstversicherung_18.Wert.ToString()) return Erstversicherung_18;
            // The enum member names are distinct, so at most one of these tests can succeed;
            // reordering changes only how many wrappers are built first.
            if (enumItem == Tarifumstellung_19.Wert.ToString()) return Tarifumstellung_19;

            // Exception werfen falls kein String gefunden wird
            string s = string.Format(global::SYRIVO.Net.DM.Properties.Resources.EnummemberNichtGefunden, enumItem);
            // The input is inserted into the EnummemberNichtGefunden resource text, and the error
            // message from the BT_MeldungsFactory singleton becomes the thrown BT_Exception; the
            // method never returns null.
            throw new Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, s));
        }
    }
}
