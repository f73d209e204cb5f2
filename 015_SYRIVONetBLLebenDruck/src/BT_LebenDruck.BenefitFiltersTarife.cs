/*
 * Predicate helpers that the life-insurance print logic uses to pick items out of contract info,
 * tariffs, products, print info and result keys, plus three setters that change group flags on
 * print info objects. Each method takes one object and answers from a single field, an enum or
 * string comparison, or one call on that object. None of the methods reads or writes a field of
 * BenefitFilters, so they share no state and need no call order. Only a handful test their
 * argument for null first; the rest dereference it at once and throw NullReferenceException on
 * null. Many methods repeat the same test under another name, so changing one leaves its twins
 * unchanged.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.BL.LebenDruck;

namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BL.LebenBasis.BT_LebenBasis
	{
		private sealed partial class BenefitFilters
		{
			/// <summary>
			/// True only when the ADG record exists and its ADG text has at least one
			/// non-whitespace character. A null record, a null or empty string, and a blank one
			/// such as "  " all give false without throwing.
			/// </summary>
			internal bool HasAdgCode(SYRIVO.Net.DM.Zendelio.Leben.BT_ADG a)
			{
				return a != null && !string.IsNullOrWhiteSpace(a.ADG);
			}
			/// <summary>
			/// Null-safe test that a granted-allowance record carries a year. It pairs with
			/// GetZulageYear, which reads the same Jahr without any check.
			/// </summary>
			internal bool HasZulageYear(SYRIVO.Net.DM.Zendelio.Leben.BT_ZulagenGewaehrt zg)
			{
				return zg != null && zg.Jahr.HasValue;
			}
			/// <summary>
			/// Returns Jahr as is, null included, and throws on a null record. Callers that need a
			/// non-null year should filter with HasZulageYear first.
			/// </summary>
			internal int? GetZulageYear(SYRIVO.Net.DM.Zendelio.Leben.BT_ZulagenGewaehrt zg)
			{
				return zg.Jahr;
			}

			/// <summary>
			/// Passes the pro-rata allowance flag of the contract info through unchanged; a null
			/// info throws.
			/// </summary>
			internal bool IsZulageProRata(BT_LebenDruck.VertragInfo info)
			{
				return info.ZulageAnteilig;
			}

			/// <summary>
			/// Looks only at whether GetHauptVersicherung returns an object; the product itself
			/// must not be null. HasHauptVersicherungCheck performs the same test.
			/// </summary>
			internal bool HasHauptVersicherung(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt prod)
			{
				return prod.GetHauptVersicherung() != null;
			}

			internal bool IsDynamikWertPositive(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik d)
			{
				// The checks short-circuit left to right, so a missing Dynamik or a null Wert
				// yields false before any comparison. A Wert of 3 gives true, while 0 or -1 gives
				// false.
				return d != null && d.Wert != null && d.Wert > 0 && d.Wert.HasValue;
			}
			/// <summary>
			/// Same test as HasAdgCode under a separate name. Both accept only a non-null record
			/// whose ADG text is not blank.
			/// </summary>
			internal bool HasAdgIdentifier(SYRIVO.Net.DM.Zendelio.Leben.BT_ADG a)
			{
				return a != null && !string.IsNullOrWhiteSpace(a.ADG);
			}

			/// <summary>
			/// This method and the next two all negate Wiederinkraftsetzung, so each of them
			/// excludes a reinstated contract. IsReinstated and IsReinstatedFlag give the opposite
			/// answer for the same info.
			/// </summary>
			internal bool IsNotReinstatedContract(BT_LebenDruck.VertragInfo info)
			{
				return !info.Wiederinkraftsetzung;
			}

			internal bool IsNotReinstatedPolicy(BT_LebenDruck.VertragInfo info)
			{
				return !info.Wiederinkraftsetzung;
			}

			internal bool IsNotReinstatedRecord(BT_LebenDruck.VertragInfo info)
			{
				return !info.Wiederinkraftsetzung;
			}

			/// <summary>
			/// True for contracts not flagged as Dauerantrag; IsNotDauerantragFlag is identical.
			/// </summary>
			internal bool IsNotDauerantrag(BT_LebenDruck.VertragInfo i)
			{
				return !i.Dauerantrag;
			}

			internal bool IsNotDauerantragFlag(BT_LebenDruck.VertragInfo info)
			{
				return !info.Dauerantrag;
			}

			/// <summary>
			/// Positive counterpart of the IsNotReinstated methods: for any info, exactly one of
			/// IsReinstated and IsNotReinstatedContract is true.
			/// </summary>
			internal bool IsReinstated(BT_LebenDruck.VertragInfo i)
			{
				return i.Wiederinkraftsetzung;
			}

			internal bool IsReinstatedFlag(BT_LebenDruck.VertragInfo info)
			{
				return info.Wiederinkraftsetzung;
			}
			/// <summary>
			/// Tariff checks compare TarifID with an exact, case-sensitive literal, so "tg6" or
			/// "TG6 " with a trailing space does not match. The tariff object itself must not be
			/// null.
			/// </summary>
			internal bool IsTariffTG6(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TG6";
			}

			/// <summary>
			/// Each Alt-numbered tariff method repeats one base test for TG6, TA6, PEG, SG1 or TS6.
			/// A tariff therefore passes every variant of its own ID and none of the others.
			/// </summary>
			internal bool IsTariffTG6Alt2(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TG6";
			}

			internal bool IsTariffTA6(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TA6";
			}

			internal bool IsTariffTA6Alt2(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TA6";
			}

			internal bool IsTariffPEG(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "PEG";
			}

			internal bool IsTariffSG1(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "SG1";
			}

			internal bool IsTariffTA6Alt3(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TA6";
			}

			internal bool IsTariffTS6(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TS6";
			}

			internal bool IsTariffTG6Alt3(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TG6";
			}

			internal bool IsTariffPEGAlt2(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "PEG";
			}

			internal bool IsTariffSG1Alt2(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "SG1";
			}
			/// <summary>
			/// True when the premium's ArtID equals the Nettobeitrag_ZuZahlender_02 basis; any
			/// other basis value gives false.
			/// </summary>
			internal bool IsNettoBeitragBasis(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag x)
			{
				return x.ArtID
				       ==
				       BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02;
			}
			internal bool IsTariffTG6Alt4(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TG6";
			}

			internal bool IsTariffPEGAlt3(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "PEG";
			}

			internal bool IsTariffSG1Alt3(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "SG1";
			}

			internal bool IsTariffTA6Alt4(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TA6";
			}

			internal bool IsTariffTS6Alt2(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TS6";
			}

			internal bool IsTariffTG6Alt5(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TG6";
			}

			internal bool IsTariffPEGAlt4(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "PEG";
			}

			internal bool IsTariffSG1Alt4(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "SG1";
			}
			/// <summary>
			/// Second name for the HasHauptVersicherung test; both depend only on whether
			/// GetHauptVersicherung returns null.
			/// </summary>
			internal bool HasHauptVersicherungCheck(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt prod)
			{
				return prod.GetHauptVersicherung() != null;
			}

			/// <summary>
			/// Whatever the "Two" in the name suggests, the test is equality with
			/// BT_ST_Versorgungsart.Rente. ArtID is compared as a nullable, so a block with no
			/// ArtID never matches. The Alt method below is identical.
			/// </summary>
			internal bool IsVersorgungsbausteinArtTwo(SYRIVO.Net.DM.Bipro.Analyse.BT_Versorgungsbaustein p)
			{
				return p.ArtID
				       == (SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart?)
				       SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart.Rente;
			}

			internal bool IsVersorgungsbausteinArtTwoAlt(SYRIVO.Net.DM.Bipro.Analyse.BT_Versorgungsbaustein p)
			{
				return p.ArtID
				       == (SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart?)
				       SYRIVO.Net.DM.Bipro.Analyse.BT_ST_Versorgungsart.Rente;
			}
			internal bool IsTariffTA6Alt5(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TA6";
			}

			internal bool IsTariffTS6Alt3(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TS6";
			}

			internal bool IsTariffTG6Alt6(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TG6";
			}

			internal bool IsTariffPEGAlt5(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "PEG";
			}

			internal bool IsTariffSG1Alt5(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "SG1";
			}
			/// <summary>
			/// Result-element keys are matched against literals that include the angle brackets, so
			/// an element keyed "LfdNr" without them does not match. The comparison is
			/// case-sensitive, and a null Schluessel yields false rather than throwing.
			/// </summary>
			internal bool IsKeyLfdNr(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<LfdNr>";
			}

			internal bool IsKeyNameVersorger(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<NameVersorger>";
			}

			internal bool IsKeyNameVP(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<NameVP>";
			}

			internal bool IsKeyGebDat(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<GebDat>";
			}

			internal bool IsKeyRenAlter(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<RenAlter>";
			}

			internal bool IsKeyBrutto(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<Brutto>";
			}

			internal bool IsKeyNetto(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<Netto>";
			}

			internal bool IsKeyBBisAlter(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<BBisAlter>";
			}

			internal bool IsKeyRenteGar(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<RenteGar>";
			}

			internal bool IsKeyRenteGes(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<RenteGes>";
			}

			internal bool IsKeyKapitalGar(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<KapitalGar>";
			}

			internal bool IsKeyKapitalGes(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<KapitalGes>";
			}

			internal bool IsKeyGarantiert(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<Garantiert>";
			}

			internal bool IsKeyGesamt(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<Gesamt>";
			}

			internal bool IsKeyBtrgKV(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<BtrgKV>";
			}
			/// <summary>
			/// Second group of key tests. Besides repeats of earlier keys, it adds VBisAlter, SSH,
			/// KTG and BtrgTG6, none of which appear in the first group.
			/// </summary>
			internal bool IsKeyLfdNrAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<LfdNr>";
			}

			internal bool IsKeyNameVPAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<NameVP>";
			}

			internal bool IsKeyGebDatAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<GebDat>";
			}

			internal bool IsKeyVBisAlter(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<VBisAlter>";
			}

			internal bool IsKeyBruttoAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<Brutto>";
			}

			internal bool IsKeyNettoAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<Netto>";
			}

			internal bool IsKeyBBisAlterAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<BBisAlter>";
			}

			internal bool IsKeyGarantiertAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<Garantiert>";
			}

			internal bool IsKeyGesamtAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<Gesamt>";
			}

			internal bool IsKeySSH(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<SSH>";
			}

			internal bool IsKeyKTG(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<KTG>";
			}

			internal bool IsKeyBtrgTG6(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<BtrgTG6>";
			}
			/// <summary>
			/// Third group. The new keys here are EinAlter and BJahre; the rest repeat earlier ones
			/// such as LfdNr, NameVP, GebDat, BBisAlter and Brutto.
			/// </summary>
			internal bool IsKeyLfdNrAlt3(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<LfdNr>";
			}

			internal bool IsKeyNameVPAlt3(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<NameVP>";
			}

			internal bool IsKeyGebDatAlt3(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<GebDat>";
			}

			internal bool IsKeyEinAlter(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<EinAlter>";
			}

			internal bool IsKeyBJahre(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<BJahre>";
			}

			internal bool IsKeyBBisAlterAlt3(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<BBisAlter>";
			}

			internal bool IsKeyBruttoAlt3(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<Brutto>";
			}
			/// <summary>
			/// Fourth group. Every key it tests already appears in the first group, so each method
			/// here returns the same answer as its base-named twin.
			/// </summary>
			internal bool IsKeyLfdNrAlt4(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<LfdNr>";
			}

			internal bool IsKeyNameVPAlt4(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<NameVP>";
			}

			internal bool IsKeyGebDatAlt4(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<GebDat>";
			}

			internal bool IsKeyRenAlterAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<RenAlter>";
			}

			internal bool IsKeyBruttoAlt4(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<Brutto>";
			}

			internal bool IsKeyRenteGarAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<RenteGar>";
			}

			internal bool IsKeyRenteGesAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<RenteGes>";
			}

			internal bool IsKeyKapitalGarAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<KapitalGar>";
			}

			internal bool IsKeyKapitalGesAlt2(SYRIVO.Net.DM.Zendelio.Leben.BT_BestandsaktionErgebnisElement p)
			{
				return p.Schluessel == "<KapitalGes>";
			}
			/// <summary>
			/// Two more TG6 tests; like every other TG6 variant, they accept only the exact tariff
			/// ID "TG6".
			/// </summary>
			internal bool IsTariffTG6Alt7(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TG6";
			}

			internal bool IsTariffTG6Alt8(SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif p)
			{
				return p.TarifID == "TG6";
			}
			/// <summary>
			/// The reduction tests cast the enum member to a nullable, so the comparison is lifted
			/// and a null ArtID never matches. Go by the member each method compares with, not the
			/// number word in its name. This one tests Fehlbetrag_062, HasReductionArtFive tests
			/// Verschiebung_008, and HasReductionArtFour tests Stundung.
			/// </summary>
			internal bool HasReductionArtZero(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ReductionInYield p)
			{
				return p.ArtID
				       == (SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt?)
				       SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt.Fehlbetrag_062;
			}
			internal bool HasReductionArtOne(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ReductionInYield p)
			{
				return p.ArtID
				       == (SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt?)
				       SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt.Nachtrag;
			}

			internal bool HasReductionArtTwo(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ReductionInYield p)
			{
				return p.ArtID
				       == (SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt?)
				       SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt.Diverses;
			}

			internal bool HasReductionArtThree(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ReductionInYield p)
			{
				return p.ArtID
				       == (SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt?)
				       SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt.Ablehnung;
			}

			internal bool HasReductionArtFive(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ReductionInYield p)
			{
				return p.ArtID
				       == (SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt?)
				       SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt.Verschiebung_008;
			}

			internal bool HasReductionArtFour(SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ReductionInYield p)
			{
				return p.ArtID
				       == (SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt?)
				       SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ReductionInYieldArt.Stundung;
			}
			/// <summary>
			/// Requires a main insurance whose Bezeichnung is not blank. GetHauptVersicherung is
			/// called a second time only after the first call returned non-null, and the name is
			/// read from that second result.
			/// </summary>
			internal bool HasNamedHauptVersicherung(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt p)
			{
				return p.GetHauptVersicherung() != null
				       && string.IsNullOrWhiteSpace(p.GetHauptVersicherung().Bezeichnung) == false;
			}

			/// <summary>
			/// Delegates entirely to the elementary product's own IstJuniorSchutzBriefOhneVersorger
			/// check; a null product throws.
			/// </summary>
			internal bool IsJuniorProtectionWithoutProvider(SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _e)
			{
				return _e.IstJuniorSchutzBriefOhneVersorger();
			}

			/// <summary>
			/// Unlike the predicates, this method and the next two change the print info they
			/// receive in place. They clear the first-block or last-block marker, or set
			/// AnGruppeAnhaengen, and return nothing. Calling one of them repeatedly has the same
			/// effect as calling it once.
			/// </summary>
			internal void ResetFirstBlockInGroup(SYRIVO.Net.DM.Druck.BT_DruckInfo a)
			{
				a.ErsterBausteinInGruppe = false;
			}

			internal void ResetLastBlockInGroup(SYRIVO.Net.DM.Druck.BT_DruckInfo a)
			{
				a.LetzterBausteinInGruppe = false;
			}

			internal void AttachToGroup(SYRIVO.Net.DM.Druck.BT_DruckInfo a)
			{
				a.AnGruppeAnhaengen = true;
			}

			/// <summary>
			/// Compares with true explicitly, so if LetzterBausteinInGruppe is nullable, an unset
			/// value counts as not last. IsLastBlockInGroupAlt is identical. After
			/// ResetLastBlockInGroup on the same object, this returns false.
			/// </summary>
			internal bool IsLastBlockInGroup(SYRIVO.Net.DM.Druck.BT_DruckInfo i)
			{
				return i.LetzterBausteinInGruppe == true;
			}

			internal bool IsLastBlockInGroupAlt(SYRIVO.Net.DM.Druck.BT_DruckInfo i)
			{
				return i.LetzterBausteinInGruppe == true;
			}

			/// <summary>
			/// Matches exactly the labels "R" and "Ra". The comparison is case-sensitive, so "r",
			/// "RA" or "Ra " is rejected, and a null label gives false.
			/// </summary>
			internal bool IsRentBausteinLabel(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _e)
			{
				return _e.Bezeichnung == "R" || _e.Bezeichnung == "Ra";
			}
			/// <summary>
			/// This, HasKonditionAmount and HasKonditionRate are the same test: the condition's
			/// Wert has a value, whatever that value is, zero included.
			/// </summary>
			internal bool HasKonditionValue(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition k)
			{
				return k.Wert.HasValue;
			}

			/// <summary>
			/// True when the file entry has a non-blank Dateiname; HasFileNameEntry is the same
			/// check. A null file object throws.
			/// </summary>
			internal bool HasFileName(SYRIVO.Net.DM.Bipro.Allgemein.BT_Datei f)
			{
				return string.IsNullOrWhiteSpace(f.Dateiname) == false;
			}

			internal bool HasKonditionAmount(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition k)
			{
				return k.Wert.HasValue;
			}

			internal bool HasKonditionRate(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition k)
			{
				return k.Wert.HasValue;
			}

			internal bool HasFileNameEntry(SYRIVO.Net.DM.Bipro.Allgemein.BT_Datei f)
			{
				return string.IsNullOrWhiteSpace(f.Dateiname) == false;
			}
			/// <summary>
			/// Selects benefit-history entries by the extended ArtID alone. The scenario methods
			/// further down also require a matching UeberschussSatzTyp.
			/// </summary>
			internal bool IsMonthlyPensionInPayout(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteImRentenbezug_197;
			}

			internal bool IsDeathBenefitFor(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.TodesfallleistungFuer_191;
			}

			/// <summary>
			/// The three RenteGarantiertZumBeginn_220 methods ignore UeberschussSatzTyp, so an
			/// entry of that type passes whatever its scenario.
			/// </summary>
			internal bool IsGuaranteedPensionAtStart(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumBeginn_220;
			}

			internal bool IsGuaranteedPensionAtStartAlt(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumBeginn_220;
			}

			internal bool IsGuaranteedPensionAtStartSecond(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumBeginn_220;
			}

			/// <summary>
			/// Two-part filter: ArtID must be RenteGesamtZumBeginnDer_224 and the surplus scenario
			/// must be BelowZero. ScenarioOne and ScenarioTwo use Actual and Max, so at most one of
			/// the three is true for an entry. An entry with any other scenario value matches none
			/// of them.
			/// </summary>
			internal bool IsTotalPensionAtStartScenarioZero(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumBeginnDer_224
				       && p.UeberschussSatzTyp == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.BelowZero;
			}

			internal bool IsTotalPensionAtStartScenarioOne(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumBeginnDer_224
				       && p.UeberschussSatzTyp == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Actual;
			}

			internal bool IsTotalPensionAtStartScenarioTwo(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumBeginnDer_224
				       && p.UeberschussSatzTyp == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Max;
			}

			/// <summary>
			/// Same pattern for RenteAusSchlussueberschuss_222: the ScenarioZero, One and Two
			/// suffixes map to BelowZero, Actual and Max, in that order.
			/// </summary>
			internal bool IsTerminalBonusPensionScenarioZero(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_222
				       && p.UeberschussSatzTyp == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.BelowZero;
			}

			internal bool IsTerminalBonusPensionScenarioOne(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_222
				       && p.UeberschussSatzTyp == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Actual;
			}

			internal bool IsTerminalBonusPensionScenarioTwo(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_222
				       && p.UeberschussSatzTyp == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Max;
			}

			/// <summary>
			/// Same three-way split for RenteAusTeildynamischer_223. An entry counts under a
			/// scenario only if both its ArtID and its UeberschussSatzTyp match.
			/// </summary>
			internal bool IsPartialDynamicPensionScenarioZero(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_223
				       && p.UeberschussSatzTyp == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.BelowZero;
			}

			internal bool IsPartialDynamicPensionScenarioOne(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_223
				       && p.UeberschussSatzTyp == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Actual;
			}

			internal bool IsPartialDynamicPensionScenarioTwo(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_223
				       && p.UeberschussSatzTyp == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Max;
			}

			/// <summary>
			/// Checks ArtID only, for the guaranteed surrender value. The Alt and Second variants
			/// below are identical, so all three return the same answer for any entry.
			/// </summary>
			internal bool IsGuaranteedSurrenderValue(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_212;
			}

			internal bool IsGuaranteedSurrenderValueAlt(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_212;
			}

			internal bool IsGuaranteedSurrenderValueSecond(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_212;
			}

			/// <summary>
			/// Requires RueckkaufswertGesamtZum_215 together with the BelowZero scenario, so
			/// entries of that type under Actual or Max are rejected.
			/// </summary>
			internal bool IsTotalSurrenderValueScenarioZero(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
			{
				return p.ArtID
				       ==
				       BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_215
				       && p.UeberschussSatzTyp == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.BelowZero;
			}
		}
	}
}
