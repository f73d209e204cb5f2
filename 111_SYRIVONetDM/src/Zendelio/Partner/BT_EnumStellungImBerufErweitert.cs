/*
 * Adds twelve further occupational-status items, whose names end in 51 to 62, on top of those of
 * BT_EnumStellungImBerufBasis. Each static property returns a new BT_EnumStellungImBerufErweitert
 * whose Wert is the matching BT_STE_StellungImBerufErweitert member and whose EnumTyp is that enum
 * type, so two reads of the same property give two separate objects. GetEnumItem turns a code text
 * back into an item by trying the twelve local codes in order and then delegating to the base
 * class lookup, which its static new declaration hides when called through this class.
 */
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Partner
{
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Properties;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;

    /// <summary>
    /// Erweiterte Stellung im Beruf.
    /// </summary>
    [BT_EnumKlasse()]
    public class BT_EnumStellungImBerufErweitert : BT_EnumStellungImBerufBasis
    {
        /// <summary>
        /// Polizist.
        /// </summary>
        /// <remarks>
        /// <para>Polizist</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert Polizist_51
        {
            get
            {
                // Wert and EnumTyp are set together in the initializer; GetEnumItem reads only
                // Wert when matching, so a new item must set Wert to its own distinct member.
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.Polizist_51, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Soldat BGS Bundespolizist.
        /// </summary>
        /// <remarks>
        /// <para>Soldat BGS Bundespolizist</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert SoldatBgsBundespolizist_52
        {
            get
            {
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.SoldatBgsBundespolizist_52, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Selbstständig, GRV pflichtig.
        /// </summary>
        /// <remarks>
        /// <para>Selbstständig, GRV pflichtig</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert SelbststaendigGRVPflichtig_53
        {
            get
            {
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.SelbststaendigGRVPflichtig_53, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Selbstständig, Versorgungswerk.
        /// </summary>
        /// <remarks>
        /// <para>Selbstständig, Versorgungswerk</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert SelbststaendigVersorgungswerk_54
        {
            get
            {
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.SelbststaendigVersorgungswerk_54, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Lehramtsstudent.
        /// </summary>
        /// <remarks>
        /// <para>Lehramtsstudent</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert Lehramtsstudent_55
        {
            get
            {
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.Lehramtsstudent_55, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Selbstständig Neugründung.
        /// </summary>
        /// <remarks>
        /// <para>Selbstständig Neugründung</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert SelbstaendigNeugruendung_56
        {
            get
            {
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.SelbstaendigNeugruendung_56, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Berufssoldat.
        /// </summary>
        /// <remarks>
        /// <para>Berufssoldat</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert Berufssoldat_57
        {
            get
            {
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.Berufssoldat_57, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Zeitsoldat.
        /// </summary>
        /// <remarks>
        /// <para>Zeitsoldat</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert Zeitsoldat_58
        {
            get
            {
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.Zeitsoldat_58, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Akademiker.
        /// </summary>
        /// <remarks>
        /// <para>Akademiker</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert Akademiker_59
        {
            get
            {
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.Akademiker_59, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Beamter auf Probe.
        /// </summary>
        /// <remarks>
        /// <para>Beamter auf Probe</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert BeamterAufProbe_60
        {
            get
            {
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.BeamterAufProbe_60, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Beamter auf Widerruf.
        /// </summary>
        /// <remarks>
        /// <para>Beamter auf Widerruf</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert BeamterAufWiderruf_61
        {
            get
            {
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.BeamterAufWiderruf_61, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Freiwillig Wehrdienstleistende.
        /// </summary>
        /// <remarks>
        /// <para>Freiwillig Wehrdienstleistende</para>
        /// </remarks>
        public static BT_EnumStellungImBerufErweitert FreiwilligWehrdienstleistende_62
        {
            get
            {
                // Last of the twelve items; a new item needs both a property like this and a
                // matching test in GetEnumItem, or a lookup by its code falls through to the base
                // class.
                return new BT_EnumStellungImBerufErweitert() { Wert = BT_STE_StellungImBerufErweitert.FreiwilligWehrdienstleistende_62, EnumTyp = typeof(BT_STE_StellungImBerufErweitert) };
            }
        }
        /// <summary>
        /// Gibt die Instanz des Enums an Hand seines Codes zurück.
        /// </summary>
        /// <param name="enumItem">Der Code des gewünschten Enums.</param>
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            // Each test reads the property twice, once to compare and once to return, so a hit
            // creates two instances and each miss creates one. Matching is ordinal and
            // case-sensitive against the string form of Wert; for example, the text of
            // Zeitsoldat_58's Wert matches on the eighth test, after seven misses. A null enumItem
            // matches none of them and goes to the base lookup.
            if (enumItem == Polizist_51.Wert.ToString()) { return Polizist_51; }
            if (enumItem == SoldatBgsBundespolizist_52.Wert.ToString()) { return SoldatBgsBundespolizist_52; }
            if (enumItem == SelbststaendigGRVPflichtig_53.Wert.ToString()) { return SelbststaendigGRVPflichtig_53; }
            if (enumItem == SelbststaendigVersorgungswerk_54.Wert.ToString()) { return SelbststaendigVersorgungswerk_54; }
            if (enumItem == Lehramtsstudent_55.Wert.ToString()) { return Lehramtsstudent_55; }
            if (enumItem == SelbstaendigNeugruendung_56.Wert.ToString()) { return SelbstaendigNeugruendung_56; }
            if (enumItem == Berufssoldat_57.Wert.ToString()) { return Berufssoldat_57; }
            if (enumItem == Zeitsoldat_58.Wert.ToString()) { return Zeitsoldat_58; }
            if (enumItem == Akademiker_59.Wert.ToString()) { return Akademiker_59; }
            if (enumItem == BeamterAufProbe_60.Wert.ToString()) { return BeamterAufProbe_60; }
            if (enumItem == BeamterAufWiderruf_61.Wert.ToString()) { return BeamterAufWiderruf_61; }
            if (enumItem == FreiwilligWehrdienstleistende_62.Wert.ToString()) { return FreiwilligWehrdienstleistende_62; }
            // Reached for any text that none of the twelve codes match, including codes of the
            // base set, and what comes back is up to BT_EnumStellungImBerufBasis.GetEnumItem.
            // Because the local codes are checked first, a text that also matched a base code
            // would resolve to the extended item.
            return BT_EnumStellungImBerufBasis.GetEnumItem(enumItem);
        }
    }
}
