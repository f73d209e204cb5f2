/*
 * Extensible enumeration of condition kinds that adds the BT_STE_KonditionErweitert values on top
 * of BT_EnumKonditionBasis. Each static property builds a fresh instance pairing one enum value
 * with the enum type, so two reads return different objects and callers must compare by Wert
 * rather than by reference. GetEnumItem maps a value name back to an item by testing the extended
 * names in order, and hands anything it does not recognize to the base class lookup.
 */
using System.ServiceModel;
using System.Diagnostics.CodeAnalysis;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
    /**
    <summary>
    <p><b>Klasse: BT_EnumKonditionErweitert.cs</b></p>
    <p>Autogenerierte Klasse zum enum 'BT_EnumKonditionErweitert'.</p>
    <p>Art der enum: ErweiterbareEnumeration</p>
    </summary>
    */
    [BT_EnumKlasse()]
    public class BT_EnumKonditionErweitert : BT_EnumKonditionBasis{

        /// <summary>
        /// A new object is created on every access, so changing Wert or EnumTyp on a returned item
        /// never affects later reads of the same property. Every item here sets EnumTyp to the
        /// extended enum type alongside Wert.
        /// </summary>
        public static BT_EnumKonditionErweitert NachlassBeiBankeinzug_EEV { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.NachlassBeiBankeinzug_EEV, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert ZentaTor { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.ZentaTor, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert SonderZuAbschlag { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.SonderZuAbschlag, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert BerufsZuschlagAbschlag { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.BerufsZuschlagAbschlag, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert Klausel { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.Klausel, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert EinmaligeKosten { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.EinmaligeKosten, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert LaufendeKosten { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.LaufendeKosten, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert Verwaltungskosten { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.Verwaltungskosten, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert Kombi { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.Kombi, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert Treue { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.Treue, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert Dauer { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.Dauer, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert Aktion { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.Aktion, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert AusschlussDeckungselement { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.AusschlussDeckungselement, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert Starter { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.Starter, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert Gesamtnachlass { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.Gesamtnachlass, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        public static BT_EnumKonditionErweitert Provisionsverzicht { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.Provisionsverzicht, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }
        /// <summary>
        /// BUZZuschlagAntragsfragen is the last extended item tested in GetEnumItem. Any value
        /// added here also needs a branch there, or its name falls through to the base lookup.
        /// </summary>
        public static BT_EnumKonditionErweitert BUZZuschlagAntragsfragen { get { return new BT_EnumKonditionErweitert {  Wert = BT_STE_KonditionErweitert.BUZZuschlagAntragsfragen, EnumTyp = typeof(BT_STE_KonditionErweitert) }; } }

        /// <summary>
        /// Matching is an exact, case-sensitive string comparison against the ToString name of each
        /// value, and each test builds a throwaway instance just to read its Wert. For example,
        /// "Treue" fails the first nine tests and then returns a new Treue item.
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem) {
            // Tests run top to bottom and the first match wins, so an extended name shadows a base
            // name only if the same string appears in both. Null or any unknown name fails every
            // test and is passed unchanged to the base lookup, whose result is returned as is.
            if (enumItem == NachlassBeiBankeinzug_EEV.Wert.ToString()) return NachlassBeiBankeinzug_EEV;
            else if (enumItem == ZentaTor.Wert.ToString()) return ZentaTor;
            else if (enumItem == SonderZuAbschlag.Wert.ToString()) return SonderZuAbschlag;
            else if (enumItem == BerufsZuschlagAbschlag.Wert.ToString()) return BerufsZuschlagAbschlag;
            else if (enumItem == Klausel.Wert.ToString()) return Klausel;
            else if (enumItem == EinmaligeKosten.Wert.ToString()) return EinmaligeKosten;
            else if (enumItem == LaufendeKosten.Wert.ToString()) return LaufendeKosten;
            else if (enumItem == Verwaltungskosten.Wert.ToString()) return Verwaltungskosten;
            else if (enumItem == Kombi.Wert.ToString()) return Kombi;
            else if (enumItem == Treue.Wert.ToString()) return Treue;
            else if (enumItem == Dauer.Wert.ToString()) return Dauer;
            else if (enumItem == Aktion.Wert.ToString()) return Aktion;
            else if (enumItem == AusschlussDeckungselement.Wert.ToString()) return AusschlussDeckungselement;
            else if (enumItem == Starter.Wert.ToString()) return Starter;
            else if (enumItem == Gesamtnachlass.Wert.ToString()) return Gesamtnachlass;
            else if (enumItem == Provisionsverzicht.Wert.ToString()) return Provisionsverzicht;
            else if (enumItem == BUZZuschlagAntragsfragen.Wert.ToString()) return BUZZuschlagAntragsfragen;
            else return BT_EnumKonditionBasis.GetEnumItem(enumItem);
        }
    }
}
