/*
 * Defines an extended set of named values, each a small object pairing one member of
 * BT_STE_VersicherungssummeOderLeistungErweitert (in Wert) with that enum's Type (in EnumTyp), on
 * top of the set inherited from BT_EnumVersicherungssummeOderLeistungBasis. Static properties
 * build a fresh object on every read. GetEnumItem turns a text back into such an object by
 * comparing it with each property's Wert.ToString() in declaration order. Text that matches none
 * of the extended members is passed on unchanged to the base class's GetEnumItem, so one call
 * resolves both extended and inherited values. Nothing is cached or shared between calls, and
 * every object is created on demand.
 */
using System.ServiceModel;
using System.Resources;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	/// <summary>
	/// Within this class, instances are built only by the static properties below, and each one
	/// gets a Wert and an EnumTyp. The inherited members are not declared again here. This class
	/// reaches them only through the fallback at the end of GetEnumItem, so a maintainer looking
	/// for a value absent from this list should look at the base class.
	/// </summary>
	[BT_EnumKlasse()]
	public class BT_EnumVersicherungssummeOderLeistungErweitert : BT_EnumVersicherungssummeOderLeistungBasis
	{
		/// <summary>
		/// The getter runs again on each read and returns a new instance, so two reads of
		/// Beitragssumme give two different objects. Compare values through Wert, as GetEnumItem
		/// does, rather than by object identity. Changing Wert or EnumTyp on a returned instance
		/// does not affect later reads, because the next read builds a new object from the constant
		/// enum member again.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert Beitragssumme{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Beitragssumme, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// Every property in this class sets EnumTyp to
		/// typeof(BT_STE_VersicherungssummeOderLeistungErweitert). A new member copied from this
		/// line must keep that pairing and take its Wert from the same enum, or the two fields
		/// would describe different enum types.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert DeckungssummeTaetigkeitsschaden{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.DeckungssummeTaetigkeitsschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// The Bestattung members differ only in their Wert. GetEnumItem tests them one after
		/// another in this same order. Its comparison is whole-string equality, not a prefix test,
		/// so the shared start of these names cannot make a text for one member resolve to another.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert BestattungVorsorge{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BestattungVorsorge, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert BestattungGebuehr{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BestattungGebuehr, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// The properties are declared in the same order as the branches of GetEnumItem. Keeping
		/// the two lists aligned makes it quick to check, pair by pair, that every property has its
		/// own branch.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert BestattungGrabpflege{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BestattungGrabpflege, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert BestattungGrabstaette{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BestattungGrabstaette, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert BestattungFreiesKapital{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BestattungFreiesKapital, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// This member and the two after it differ only in the middle or end of their names. For
		/// example, "VersicherungssummeZumNeuwertWiederbeschaffungswert" fails the branch for
		/// VersicherungssummeZumWiederbeschaffungswert and matches only its own, tenth, branch.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert VersicherungssummeZumWiederbeschaffungswert{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.VersicherungssummeZumWiederbeschaffungswert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert VersicherungssummeZuGemeinenWert{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.VersicherungssummeZuGemeinenWert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert VersicherungssummeZumNeuwertWiederbeschaffungswert{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.VersicherungssummeZumNeuwertWiederbeschaffungswert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert BruchteilBetriebseinrichtung{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BruchteilBetriebseinrichtung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert BruchteilVorraete{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.BruchteilVorraete, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// Rentengarantiefaktor is checked thirteenth in GetEnumItem, long before
		/// RentengarantiefaktorPIB. Because equality is exact, the text "RentengarantiefaktorPIB"
		/// is not caught by this earlier branch; it fails here and matches at the fifty-first
		/// branch.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert Rentengarantiefaktor{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Rentengarantiefaktor, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert Glaettungsfaktor{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Glaettungsfaktor, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert RentenfaktorGesamt{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.RentenfaktorGesamt, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert Bonusrente{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Bonusrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert MaxMinderungAnfangsrente{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.MaxMinderungAnfangsrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert RentenfaktorInvestmentBasis{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.RentenfaktorInvestmentBasis, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// The lookup is case-sensitive. "Kapitalwert" resolves to this member at the nineteenth
		/// branch. "kapitalwert" or "KAPITALWERT" matches no branch here and is handed to the base
		/// class's GetEnumItem as it stands.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert Kapitalwert{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Kapitalwert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert GarantierteKapitalabfindungHVP{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteKapitalabfindungHVP, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert GarantierteHinterbliebenenrente{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteHinterbliebenenrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert GesamteHinterbliebenenrente{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GesamteHinterbliebenenrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert GarantierteRenteBeginnAbrufphase{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteRenteBeginnAbrufphase, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert GesamteRenteBeginnAbrufphase{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GesamteRenteBeginnAbrufphase, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert GarantierteRenteEndeAbrufphase{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteRenteEndeAbrufphase, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert GesamteRenteEndeAbrufphase{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GesamteRenteEndeAbrufphase, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert GarantierteRenteBeiAblauf{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblauf, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// This name extends the name of the property above it. The exact comparison keeps the two
		/// apart: "GarantierteRenteBeiAblauf" stops at the twenty-seventh branch, and the longer
		/// text stops at the twenty-eighth.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert GarantierteRenteBeiAblaufOhneZulagen{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblaufOhneZulagen, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert GarantierteRenteTeilEA{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteRenteTeilEA, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert UeberschussBeiAblauf{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.UeberschussBeiAblauf, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert Gewinnrente{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Gewinnrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert WertBUAbsicherung{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.WertBUAbsicherung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert SummeTeilauszahlungenGesamt{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.SummeTeilauszahlungenGesamt, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert GarantierteTodesfallleistungZweiteVP{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.GarantierteTodesfallleistungZweiteVP, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert MonatlicheEntlastung{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.MonatlicheEntlastung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert SummeZinsertraegeBeitragsdepot{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.SummeZinsertraegeBeitragsdepot, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert PoliceErleben{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceErleben, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert PoliceMtlRente{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceMtlRente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// The capital R in the middle of this name is part of the text GetEnumItem expects.
		/// "PoliceHinterbliebenenrente", with a lower-case r, matches no branch in this class and
		/// goes to the fallback.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert PoliceHinterbliebenenRente{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert SummeDerBruttobeitraege{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.SummeDerBruttobeitraege, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert JaehrlicheBeitragssumme{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.JaehrlicheBeitragssumme, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert PoliceKapitalabfindung{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// PoliceTod and the two members after it share a prefix, and two of them contain an
		/// underscore. The text must include the underscore exactly, as in "PoliceTod_VP2", because
		/// the comparison uses Wert.ToString() character for character.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert PoliceTod{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceTod, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert PoliceTod_VP2{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceTod_VP2, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert PoliceTod_Rumpfjahr{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceTod_Rumpfjahr, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// The underscore in this name is also kept in the compared text, so "Rendite_Prozentsatz"
		/// resolves at the forty-sixth branch, and "RenditeProzentsatz" falls through to the base
		/// class.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert Rendite_Prozentsatz{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Rendite_Prozentsatz, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert PoliceTeilsumme{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.PoliceTeilsumme, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// The digits are part of the compared text. "Versicherungssumme25Prozent",
		/// "Versicherungssumme50Prozent" and "Versicherungssumme75Prozent" resolve at the
		/// forty-eighth, forty-ninth and fiftieth branches respectively.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert Versicherungssumme25Prozent{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Versicherungssumme25Prozent, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert Versicherungssumme50Prozent{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Versicherungssumme50Prozent, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert Versicherungssumme75Prozent{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.Versicherungssumme75Prozent, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert RentengarantiefaktorPIB{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.RentengarantiefaktorPIB, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert ProzentBeitragssumme{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.ProzentBeitragssumme, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		static public BT_EnumVersicherungssummeOderLeistungErweitert EingezahltesKapitalHV{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.EingezahltesKapitalHV, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// Adding a property here is not enough to make it resolvable. GetEnumItem needs a matching
		/// else-if branch as well. Without one, its text reaches the base class's GetEnumItem,
		/// which does not contain these properties.
		/// </summary>
		static public BT_EnumVersicherungssummeOderLeistungErweitert EingezahltesKapitalZV{ get { return new BT_EnumVersicherungssummeOderLeistungErweitert() { Wert = BT_STE_VersicherungssummeOderLeistungErweitert.EingezahltesKapitalZV, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungErweitert) }; } }
		/// <summary>
		/// Declared with new, so it hides the base class's static GetEnumItem instead of overriding
		/// it. Static calls are bound by the type named at compile time, so only calls written
		/// against this class, such as
		/// BT_EnumVersicherungssummeOderLeistungErweitert.GetEnumItem("Kapitalwert"), see the
		/// extended members. A call through the base class name goes straight to the base lookup.
		/// The declared result is BT_EnumItem, so the caller may receive either an instance of this
		/// class or whatever the base lookup returns.
		/// </summary>
		public new static BT_EnumItem GetEnumItem(string enumItem)
		{
			// Each test reads a property, which builds a new instance, and compares its
			// Wert.ToString() with the argument using string ==, which is ordinal and
			// case-sensitive. A null argument equals none of these strings, so it passes through
			// every branch and reaches the base class's GetEnumItem unchanged. The same holds for
			// an empty string or a text with extra spaces.
			if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme.Wert.ToString())
			{
				// Returning reads the property again, so the object handed back is a second new
				// instance, separate from the one just used for the comparison. A match on this
				// first branch costs two instances.
				return BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.DeckungssummeTaetigkeitsschaden.Wert.ToString())
			{
				// The branches are tested top to bottom, and the method returns at the first equal
				// string. Order therefore only matters if two members produce the same text. In
				// that case the earlier branch wins, and the later one can never be returned by
				// this method.
				return BT_EnumVersicherungssummeOderLeistungErweitert.DeckungssummeTaetigkeitsschaden;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabstaette.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabstaette;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.BestattungFreiesKapital.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.BestattungFreiesKapital;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZumWiederbeschaffungswert.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZumWiederbeschaffungswert;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZuGemeinenWert.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZuGemeinenWert;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZumNeuwertWiederbeschaffungswert.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.VersicherungssummeZumNeuwertWiederbeschaffungswert;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.BruchteilBetriebseinrichtung.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.BruchteilBetriebseinrichtung;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.BruchteilVorraete.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.BruchteilVorraete;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.Rentengarantiefaktor;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.Glaettungsfaktor.Wert.ToString())
			{
				// Trace for "Glaettungsfaktor": the first thirteen branches build an instance each
				// and compare unequal. The fourteenth branch matches, and the return builds one
				// more instance, so fifteen objects are created to produce the result.
				return BT_EnumVersicherungssummeOderLeistungErweitert.Glaettungsfaktor;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorGesamt.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorGesamt;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.MaxMinderungAnfangsrente.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.MaxMinderungAnfangsrente;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorInvestmentBasis.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.RentenfaktorInvestmentBasis;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.Kapitalwert.Wert.ToString())
			{
				// Each failed branch creates one throwaway instance plus the string from ToString.
				// The cost of a lookup therefore grows with how far down its match is, and is
				// highest for text that matches nothing.
				return BT_EnumVersicherungssummeOderLeistungErweitert.Kapitalwert;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteKapitalabfindungHVP.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteKapitalabfindungHVP;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteHinterbliebenenrente.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteHinterbliebenenrente;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GesamteHinterbliebenenrente.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GesamteHinterbliebenenrente;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeginnAbrufphase.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeginnAbrufphase;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GesamteRenteBeginnAbrufphase.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GesamteRenteBeginnAbrufphase;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteEndeAbrufphase.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteEndeAbrufphase;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GesamteRenteEndeAbrufphase.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GesamteRenteEndeAbrufphase;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblauf.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblauf;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblaufOhneZulagen.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteBeiAblaufOhneZulagen;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteTeilEA.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteRenteTeilEA;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.UeberschussBeiAblauf.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.UeberschussBeiAblauf;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.Gewinnrente.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.Gewinnrente;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.WertBUAbsicherung.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.WertBUAbsicherung;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.SummeTeilauszahlungenGesamt.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.SummeTeilauszahlungenGesamt;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteTodesfallleistungZweiteVP.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteTodesfallleistungZweiteVP;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.SummeZinsertraegeBeitragsdepot.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.SummeZinsertraegeBeitragsdepot;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben.Wert.ToString())
			{
				// From here on, several members begin with "Police". Since matching needs the
				// whole text, a caller passing "Police" alone gets no match here and goes to the
				// fallback.
				return BT_EnumVersicherungssummeOderLeistungErweitert.PoliceErleben;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.PoliceMtlRente;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.SummeDerBruttobeitraege.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.SummeDerBruttobeitraege;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.JaehrlicheBeitragssumme.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.JaehrlicheBeitragssumme;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.PoliceKapitalabfindung;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_VP2.Wert.ToString())
			{
				// "PoliceTod_VP2" first fails the PoliceTod branch just above, because the
				// underscore suffix makes the strings unequal. It then matches here as the
				// forty-fourth branch.
				return BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_VP2;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_Rumpfjahr.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTod_Rumpfjahr;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.Rendite_Prozentsatz.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.Rendite_Prozentsatz;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTeilsumme.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.PoliceTeilsumme;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.Versicherungssumme25Prozent.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.Versicherungssumme25Prozent;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.Versicherungssumme50Prozent.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.Versicherungssumme50Prozent;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.Versicherungssumme75Prozent.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.Versicherungssumme75Prozent;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.RentengarantiefaktorPIB.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.RentengarantiefaktorPIB;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.ProzentBeitragssumme.Wert.ToString())
			{
				// ProzentBeitragssumme is the fifty-second branch. Its name ends with the name of
				// the first member, but "Beitragssumme" still resolves at the first branch, and
				// only the full "ProzentBeitragssumme" reaches this one.
				return BT_EnumVersicherungssummeOderLeistungErweitert.ProzentBeitragssumme;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.EingezahltesKapitalHV.Wert.ToString())
			{
				return BT_EnumVersicherungssummeOderLeistungErweitert.EingezahltesKapitalHV;
			}
			else if (enumItem == BT_EnumVersicherungssummeOderLeistungErweitert.EingezahltesKapitalZV.Wert.ToString())
			{
				// This is the last of the fifty-four branches in this class. A match here has
				// already built fifty-four instances for the comparisons, and the return adds a
				// fifty-fifth, which makes it the most expensive successful lookup.
				return BT_EnumVersicherungssummeOderLeistungErweitert.EingezahltesKapitalZV;
			}
			else
			{
				// Any text that equals none of the fifty-four names above ends up here unchanged,
				// including null, empty, differently cased or unknown text. The result is whatever
				// the base class's lookup produces. A caller must not assume the returned object
				// is of this class without checking, because an inherited value comes from the
				// base class's own members.
				return BT_EnumVersicherungssummeOderLeistungBasis.GetEnumItem(enumItem);
			}
		}
	}
}
