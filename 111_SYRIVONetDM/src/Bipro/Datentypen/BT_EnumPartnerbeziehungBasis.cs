/*
 * Wraps each member of the BT_STE_PartnerbeziehungBasis enum in a BT_EnumItem subclass and turns a
 * string back into such a wrapper. Every static property builds a fresh instance whose Wert holds
 * one enum member and whose EnumTyp names the enum type, so nothing is shared or cached between
 * calls. GetEnumItem walks a fixed chain of these properties, compares the input with the string
 * form of each Wert, and returns the first wrapper that matches. Input that matches none of the
 * checked members ends in a BT_Exception whose message is built from a resource text and the
 * input.
 */
using System;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Adds no fields of its own, only static factory properties and the string lookup, so all
    /// state of an instance lives in the inherited Wert and EnumTyp.
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumPartnerbeziehungBasis : BT_EnumItem
    { 
        /// <summary>
        /// Each read allocates a new object, so two reads of the same property never yield the same
        /// reference; compare items through Wert, not by reference. EnumTyp is set together with
        /// Wert, and it is the only place the wrapper records which enum the value belongs to.
        /// </summary>
        public static BT_EnumPartnerbeziehungBasis Ehepartner_01
        {
            get 
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Ehepartner_01, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        /// <summary>
        /// Built the same way as Ehepartner_01; only the enum member stored in Wert differs.
        /// </summary>
        public static BT_EnumPartnerbeziehungBasis Lebenspartner_02
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Lebenspartner_02, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Kind_03
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Kind_03, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Stiefkind_04
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Stiefkind_04, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Pflegekind_05
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Pflegekind_05, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Elternteil_06
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Elternteil_06, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Enkelkind_07
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Enkelkind_07, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Geschwisterteil_08
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Geschwisterteil_08, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis NichtVerwandt_09
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.NichtVerwandt_09, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Sonstiges_10
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Sonstiges_10, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Grosselternteil_11
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Grosselternteil_11, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis SonstigerVerwandter_12
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.SonstigerVerwandter_12, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis GesetzlicherVertreter_13
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.GesetzlicherVertreter_13, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Erbe_14
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Erbe_14, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Ansprechpartner_15
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Ansprechpartner_15, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis HaeuslicheGemeinschaft_16
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.HaeuslicheGemeinschaft_16, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Mitbewohner_17
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Mitbewohner_17, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis PotenziellerMitbewohner_18
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.PotenziellerMitbewohner_18, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis Arbeitgeber_19
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.Arbeitgeber_19, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }

        public static BT_EnumPartnerbeziehungBasis VN_00
        {
            get
            {
                return (new BT_EnumPartnerbeziehungBasis() { Wert = BT_STE_PartnerbeziehungBasis.VN_00, EnumTyp = typeof(BT_STE_PartnerbeziehungBasis) });
            }
        }
        
        /// <summary>
        /// Maps a string to its wrapper by exact, case-sensitive ordinal comparison with
        /// Wert.ToString() for each candidate in turn; for an enum value that string is the member
        /// name. Example: "Kind_03" fails against Ehepartner_01 and Lebenspartner_02, matches on
        /// the third test and returns a new Kind_03 wrapper, so four wrappers are built in total.
        /// Casing differences, surrounding spaces or a bare number such as "3" match nothing.
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Each test reads the property once to compare and, on a match, once more to return,
            // so the object handed back is a different instance from the one compared. A null
            // enumItem is unequal to every name and falls through to the exception.
            if (enumItem == Ehepartner_01.Wert.ToString()) return Ehepartner_01;
            if (enumItem == Lebenspartner_02.Wert.ToString()) return Lebenspartner_02;
            if (enumItem == Kind_03.Wert.ToString()) return Kind_03;
            if (enumItem == Stiefkind_04.Wert.ToString()) return Stiefkind_04;
            if (enumItem == Pflegekind_05.Wert.ToString()) return Pflegekind_05;
            if (enumItem == Elternteil_06.Wert.ToString()) return Elternteil_06;
            if (enumItem == Enkelkind_07.Wert.ToString()) return Enkelkind_07;
            if (enumItem == Geschwisterteil_08.Wert.ToString()) return Geschwisterteil_08;
            if (enumItem == NichtVerwandt_09.Wert.ToString()) return NichtVerwandt_09;
            if (enumItem == Sonstiges_10.Wert.ToString()) return Sonstiges_10;
            if (enumItem == Grosselternteil_11.Wert.ToString()) return Grosselternteil_11;
            if (enumItem == SonstigerVerwandter_12.Wert.ToString()) return SonstigerVerwandter_12;
            if (enumItem == GesetzlicherVertreter_13.Wert.ToString()) return GesetzlicherVertreter_13;
            if (enumItem == Erbe_14.Wert.ToString()) return Erbe_14;
            if (enumItem == Ansprechpartner_15.Wert.ToString()) return Ansprechpartner_15;
            if (enumItem == HaeuslicheGemeinschaft_16.Wert.ToString()) return HaeuslicheGemeinschaft_16;
            if (enumItem == Mitbewohner_17.Wert.ToString()) return Mitbewohner_17;
            if (enumItem == PotenziellerMitbewohner_18.Wert.ToString()) return PotenziellerMitbewohner_18;
            // Enum member names are distinct, so at most one test can succeed; the order only
            // decides how many wrappers are built before the hit.
            if (enumItem == Arbeitgeber_19.Wert.ToString()) return Arbeitgeber_19;

            // Exception werfen falls kein String gefunden wird
            string s = string.Format(global::SYRIVO.Net.DM.Properties.Resources.EnummemberNichtGefunden, enumItem);
            // The input is placed into the EnummemberNichtGefunden resource text, and the message
            // from the BT_MeldungsFactory singleton with Meldungsart Fehler becomes the thrown
            // BT_Exception, so the method never returns null.
            throw new Global.Meldung.BT_Exception(Global.BT_Singleton<Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(Global.Meldung.BT_ST_Meldungsart.Fehler, null, s));
        }
    }
}
