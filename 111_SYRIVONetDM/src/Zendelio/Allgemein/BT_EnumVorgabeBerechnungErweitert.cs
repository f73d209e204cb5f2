/*
 * Extends BT_EnumVorgabeBerechnungBasis with ten further values, each exposed as a static property
 * tied to BT_STE_VorgabeBerechnungErweitert, plus a text lookup that tries these ten before
 * delegating to the base. Unlike BT_EnumDeckungErweitert, this class is not partial. The
 * properties and the lookup share no state: every property read constructs a new object, and the
 * lookup reads the properties both to compare and to return.
 */
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
    [BT_EnumKlasse]
    public class BT_EnumVorgabeBerechnungErweitert : SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVorgabeBerechnungBasis
    {
       #region -------Instance-----------
        
        /// <summary>
        /// The object initializer sets EnumTyp alongside Wert to record which enum type the value
        /// belongs to. It runs after the parameterless constructor, so anything that constructor
        /// sets for these two members is overwritten.
        /// </summary>
        public static BT_EnumVorgabeBerechnungErweitert Beitragssumme { get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.Beitragssumme, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; } }
        public static BT_EnumVorgabeBerechnungErweitert BestattungLeistung { get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.BestattungLeistung, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; } }
        public static BT_EnumVorgabeBerechnungErweitert NettoGesamtBeitrag { get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.NettoGesamtBeitrag, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; } }
        public static BT_EnumVorgabeBerechnungErweitert BURente { get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.BURente, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; } }
        public static BT_EnumVorgabeBerechnungErweitert BruttobeitragMitAGSV { get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.BruttobeitragMitAGSV, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; } }
        public static BT_EnumVorgabeBerechnungErweitert BruttobeitragMitWertkonto { get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.BruttobeitragMitWertkonto, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; } }
        public static BT_EnumVorgabeBerechnungErweitert GarantierteRenteBeiAblauf { get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.GarantierteRenteBeiAblauf, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; } }
        public static BT_EnumVorgabeBerechnungErweitert Beitragsdepot { get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.Beitragsdepot, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; } }
        public static BT_EnumVorgabeBerechnungErweitert Entnahme { get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.Entnahme, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; } }
        /// <summary>
        /// Adding a value here also needs a matching line in GetEnumItem; otherwise its text skips
        /// these checks and reaches the base lookup.
        /// </summary>
        public static BT_EnumVorgabeBerechnungErweitert Ansparen { get { return new BT_EnumVorgabeBerechnungErweitert() { Wert = BT_STE_VorgabeBerechnungErweitert.Ansparen, EnumTyp = typeof(BT_STE_VorgabeBerechnungErweitert) }; } }
        
        //18.09.2013[Bug 111737]
        public static new BT_EnumItem GetEnumItem(string enumItem)
        {
            // Each test creates an instance only to read its Wert text, so an unmatched input
            // builds ten objects before delegating, and a match builds one more for the return
            // value. For the text of Entnahme, the first eight comparisons fail, the ninth
            // succeeds, and a new Entnahme instance is returned.
            if (enumItem == BT_EnumVorgabeBerechnungErweitert.Beitragssumme.Wert.ToString()) return BT_EnumVorgabeBerechnungErweitert.Beitragssumme;
            if (enumItem == BT_EnumVorgabeBerechnungErweitert.BestattungLeistung.Wert.ToString()) return BT_EnumVorgabeBerechnungErweitert.BestattungLeistung;
            if (enumItem == BT_EnumVorgabeBerechnungErweitert.NettoGesamtBeitrag.Wert.ToString()) return BT_EnumVorgabeBerechnungErweitert.NettoGesamtBeitrag;
            if (enumItem == BT_EnumVorgabeBerechnungErweitert.BURente.Wert.ToString()) return BT_EnumVorgabeBerechnungErweitert.BURente;
            if (enumItem == BT_EnumVorgabeBerechnungErweitert.BruttobeitragMitAGSV.Wert.ToString()) return BT_EnumVorgabeBerechnungErweitert.BruttobeitragMitAGSV;
            if (enumItem == BT_EnumVorgabeBerechnungErweitert.BruttobeitragMitWertkonto.Wert.ToString()) return BT_EnumVorgabeBerechnungErweitert.BruttobeitragMitWertkonto;
            if (enumItem == BT_EnumVorgabeBerechnungErweitert.GarantierteRenteBeiAblauf.Wert.ToString()) return BT_EnumVorgabeBerechnungErweitert.GarantierteRenteBeiAblauf;
            if (enumItem == BT_EnumVorgabeBerechnungErweitert.Beitragsdepot.Wert.ToString()) return BT_EnumVorgabeBerechnungErweitert.Beitragsdepot;
            if (enumItem == BT_EnumVorgabeBerechnungErweitert.Entnahme.Wert.ToString()) return BT_EnumVorgabeBerechnungErweitert.Entnahme;
            if (enumItem == BT_EnumVorgabeBerechnungErweitert.Ansparen.Wert.ToString()) return BT_EnumVorgabeBerechnungErweitert.Ansparen;
            // Text equal to none of the ten, including null, goes to the hidden base method.
            // Because this method is static and declared new, callers that name only the base type
            // reach that lookup directly and never see these ten values.
            return SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVorgabeBerechnungBasis.GetEnumItem(enumItem);
        }
		#endregion
    }
}
