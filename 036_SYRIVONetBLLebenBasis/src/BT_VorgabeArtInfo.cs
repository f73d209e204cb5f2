/*
 * Defines a fixed catalogue of calculation targets for life products. Each entry pairs a display
 * text and a lookup key with a calculation kind, a context, an optional payout frequency and an
 * optional own-contribution kind. Alle yields the catalogue in a set order, shorter for risk
 * tariffs. The Create overloads search that order with FirstOrDefault, so when criteria or keys
 * are equal the earlier entry wins. Create(product) reads the product's first target calculation
 * back into an entry, and FuelleBipro writes a chosen entry into the main insurance's target
 * calculation and the sum, contribution or deposit it points to. The remaining methods build the
 * selectable entries for each product family.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using E = SYRIVO.Net.DM.Zendelio.Leben;
using A = SYRIVO.Net.DM.Zendelio.Allgemein;
using B = SYRIVO.Net.DM.Bipro.Datentypen;
using BB = SYRIVO.Net.BL.Basis;
using D = SYRIVO.Net.DM.Bipro;
using T = SYRIVO.Net.DM.Bipro.Tarifierung;
using L = SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenBasis
{
	// ACHTUNG: Die Reihenfolge der einzelnen Eintraege (bis auf BruttoBeitrag am Anfang) ist wichtig. Felder Ans Ende setzen und dann neu erstellen!
	public class BT_VorgabeArtInfo : BB.BT_InfoMitSchluessel
	{
		#region Konstruktor

		/// <summary>
		/// The base receives the text and key, later read back as Text and Schluessel. The three
		/// match criteria are stored here, and Eigenbeitragsart stays null unless the second
		/// constructor sets it. Both constructors are private and the class is not partial, so the
		/// static fields below create every instance.
		/// </summary>
		private BT_VorgabeArtInfo(string _text, string _schluessel, B.BT_EnumVorgabeBerechnungBasis _vorgabeArt, B.BT_EnumVorgabeBerechnungKontextBasis _vorgabeKontext, B.BT_ST_Zahlungsweise? _auszahlungsweise)
			: base(_text, _schluessel)
		{
			VorgabeArt = _vorgabeArt;
			VorgabeKontext = _vorgabeKontext;
			Auszahlungsweise = _auszahlungsweise;
		}

		/// <summary>
		/// Adds the own-contribution kind as a fourth match criterion. Only
		/// MaxVervielfaeltigunsbetrag uses it; without it, that entry would have the same kind,
		/// context and null frequency as BruttoBeitrag.
		/// </summary>
		private BT_VorgabeArtInfo(string _text, string _schluessel, B.BT_EnumVorgabeBerechnungBasis _vorgabeArt, B.BT_EnumVorgabeBerechnungKontextBasis _vorgabeKontext, B.BT_ST_Zahlungsweise? _auszahlungsweise, BT_ST_Eigenbeitragsart? _eigenbeitragsart)
			: this(_text, _schluessel, _vorgabeArt, _vorgabeKontext, _auszahlungsweise)
		{
			Eigenbeitragsart = _eigenbeitragsart;
		}

		#endregion

		#region public-Felder

		/// <summary>
		/// One of the four values Create compares with ==. FuelleBipro copies it into the target
		/// calculation's ArtID, and a change of it there forces a new reference GUID.
		/// </summary>
		public B.BT_EnumVorgabeBerechnungBasis VorgabeArt { get; set; }

		/// <summary>
		/// Compared by Create and copied into the target calculation's Kontext. In FuelleBipro a
		/// Produkt context places a new sum on the product, and any other context places it on the
		/// main insurance.
		/// </summary>
		public B.BT_EnumVorgabeBerechnungKontextBasis VorgabeKontext { get; set; }

		/// <summary>
		/// A null value matches only lookups made without a payout frequency. FuelleBipro writes
		/// this value onto an existing linked sum, so an entry with null clears that sum's
		/// frequency.
		/// </summary>
		public B.BT_ST_Zahlungsweise? Auszahlungsweise { get; set; }

		/// <summary>
		/// Set only for MaxVervielfaeltigunsbetrag. FuelleBipro stores it in
		/// BAV.VorgabeArtVervielfaeltigung for company pension products, and Create(product) passes
		/// that stored value back when the product is a multiplication product.
		/// </summary>
		public BT_ST_Eigenbeitragsart? Eigenbeitragsart
		{
			get;
			set;
		}

		#endregion //public-Felder

		#region public-Properties

		/// <summary>
		/// Static fields are initialised before any static method of the class runs, so Alle never
		/// yields a null entry. BruttoBeitrag has kind Bruttobeitrag, context Produkt, and no
		/// frequency or own-contribution kind.
		/// </summary>
		public static readonly BT_VorgabeArtInfo BruttoBeitrag = new BT_VorgabeArtInfo("Bruttobeitrag", "Bruttobeitrag", B.BT_EnumVorgabeBerechnungBasis.Bruttobeitrag, B.BT_EnumVorgabeBerechnungKontextBasis.Produkt, null);
		public static readonly BT_VorgabeArtInfo BruttoBeitragMitWertkonto = new BT_VorgabeArtInfo("Bruttobeitrag inkl. Wertkonto", "BruttobeitragMitWertkonto", A.BT_EnumVorgabeBerechnungErweitert.BruttobeitragMitWertkonto, B.BT_EnumVorgabeBerechnungKontextBasis.Produkt, null);
		public static readonly BT_VorgabeArtInfo ZuZahlenderBeitrag = new BT_VorgabeArtInfo("zu zahlender Beitrag", "NettoBeitrag", B.BT_EnumVorgabeBerechnungBasis.Nettobeitrag, B.BT_EnumVorgabeBerechnungKontextBasis.Produkt, null);
		public static readonly BT_VorgabeArtInfo NettoBeitragGesamt = new BT_VorgabeArtInfo("zu zahlender Gesamtbeitrag", "NettoBeitragGesamt", A.BT_EnumVorgabeBerechnungErweitert.NettoGesamtBeitrag, B.BT_EnumVorgabeBerechnungKontextBasis.Produkt, null);
		public static readonly BT_VorgabeArtInfo BeitragHaupttarifFondsbeitrag = new BT_VorgabeArtInfo("Beitrag Haupttarif", "BeitragHaupttarif", B.BT_EnumVorgabeBerechnungBasis.Fondsbeitrag, B.BT_EnumVorgabeBerechnungKontextBasis.Produkt, null);
		/// <summary>
		/// Shares the key "HVBeitrag" with the next entry and differs only in context.
		/// Create(product, text) takes the first match in Alle order. For non-risk products the key
		/// therefore resolves to this entry. For risk tariffs, whose sequence omits this entry, it
		/// resolves to BeitragHaupttarifRisikotarife.
		/// </summary>
		public static readonly BT_VorgabeArtInfo BeitragHaupttarifBezogenAufRente = new BT_VorgabeArtInfo("Beitrag Haupttarif", "HVBeitrag", B.BT_EnumVorgabeBerechnungBasis.Bruttobeitrag, B.BT_EnumVorgabeBerechnungKontextBasis.Rente, null);
		public static readonly BT_VorgabeArtInfo BeitragHaupttarifRisikotarife = new BT_VorgabeArtInfo("Beitrag Haupttarif", "HVBeitrag", B.BT_EnumVorgabeBerechnungBasis.Bruttobeitrag, B.BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung, null);
		public static readonly BT_VorgabeArtInfo Beitragssumme = new BT_VorgabeArtInfo("Beitragssumme", "Beitragssumme", A.BT_EnumVorgabeBerechnungErweitert.Beitragssumme, B.BT_EnumVorgabeBerechnungKontextBasis.Produkt, null);
		/// <summary>
		/// Create can only tell this entry from BruttoBeitrag by Eigenbeitragsart. A lookup with
		/// kind Bruttobeitrag, context Produkt, null frequency and Vervielfaeltigungsbetrag lands
		/// here. The same lookup with a null own-contribution kind lands on BruttoBeitrag.
		/// </summary>
		public static readonly BT_VorgabeArtInfo MaxVervielfaeltigunsbetrag = new BT_VorgabeArtInfo("Maximaler Vervielfältigungsbetrag", "MaxVervielfaeltigunsbetrag", B.BT_EnumVorgabeBerechnungBasis.Bruttobeitrag, B.BT_EnumVorgabeBerechnungKontextBasis.Produkt, null, BT_ST_Eigenbeitragsart.Vervielfaeltigungsbetrag);
		/// <summary>
		/// Several entries below repeat a kind and context and differ only in frequency.
		/// Jaehrlich_1 versus Monatlich_8 is what separates the yearly entry from the monthly entry
		/// in Create, e.g. GarantierteRente in context Rente.
		/// </summary>
		public static readonly BT_VorgabeArtInfo JahresrenteGarantiertArbeitskraftAbsicherung = new BT_VorgabeArtInfo("Jahresrente garantiert", "JahresBURenteGarantiert", B.BT_EnumVorgabeBerechnungBasis.GarantierteRente, B.BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung, B.BT_ST_Zahlungsweise.Jaehrlich_1);
		public static readonly BT_VorgabeArtInfo JahresRenteGesamtArbeitskraftAbsicherung = new BT_VorgabeArtInfo("Jahresrente gesamt", "JahresBURenteGesamt", B.BT_EnumVorgabeBerechnungBasis.GesamteRente, B.BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung, B.BT_ST_Zahlungsweise.Jaehrlich_1);
		public static readonly BT_VorgabeArtInfo JahresrenteGarantiertBezogenAufRente = new BT_VorgabeArtInfo("Jahresrente garantiert", "JahresrenteGarantiert", B.BT_EnumVorgabeBerechnungBasis.GarantierteRente, B.BT_EnumVorgabeBerechnungKontextBasis.Rente, B.BT_ST_Zahlungsweise.Jaehrlich_1);
		public static readonly BT_VorgabeArtInfo JahresrenteGesamtBezogenAufRente = new BT_VorgabeArtInfo("Jahresrente gesamt", "JahresrenteGesamt", B.BT_EnumVorgabeBerechnungBasis.GesamteRente, B.BT_EnumVorgabeBerechnungKontextBasis.Rente, B.BT_ST_Zahlungsweise.Jaehrlich_1);
		public static readonly BT_VorgabeArtInfo JahresrenteGarantiertPflegeRente = new BT_VorgabeArtInfo("Jahresrente garantiert", "JahresPflegeRenteGarantiert", B.BT_EnumVorgabeBerechnungBasis.GarantierteRente, B.BT_EnumVorgabeBerechnungKontextBasis.PflegeAbsicherung, B.BT_ST_Zahlungsweise.Jaehrlich_1);
		public static readonly BT_VorgabeArtInfo BURente = new BT_VorgabeArtInfo("BU-Rente", "BURente", A.BT_EnumVorgabeBerechnungErweitert.BURente, B.BT_EnumVorgabeBerechnungKontextBasis.Rente, B.BT_ST_Zahlungsweise.Monatlich_8);
		public static readonly BT_VorgabeArtInfo MonatlicheBURenteGarantiert = new BT_VorgabeArtInfo("Mtl. BU-Rente garantiert", "MonatlicheBURenteGarantiert", B.BT_EnumVorgabeBerechnungBasis.GarantierteRente, B.BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung, B.BT_ST_Zahlungsweise.Monatlich_8);
		public static readonly BT_VorgabeArtInfo MonatlicheBURenteGesamt = new BT_VorgabeArtInfo("Mtl. BU-Rente gesamt", "MonatlicheBURenteGesamt", B.BT_EnumVorgabeBerechnungBasis.GesamteRente, B.BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung, B.BT_ST_Zahlungsweise.Monatlich_8);
		public static readonly BT_VorgabeArtInfo RenteMonatlichGarantiert = new BT_VorgabeArtInfo("Rente monatlich garantiert", "MonatlicheRenteGarantiert", B.BT_EnumVorgabeBerechnungBasis.GarantierteRente, B.BT_EnumVorgabeBerechnungKontextBasis.Rente, B.BT_ST_Zahlungsweise.Monatlich_8);
		public static readonly BT_VorgabeArtInfo RenteMonatlichGesamt = new BT_VorgabeArtInfo("Rente monatlich gesamt", "MonatlicheRenteGesamt", B.BT_EnumVorgabeBerechnungBasis.GesamteRente, B.BT_EnumVorgabeBerechnungKontextBasis.Rente, B.BT_ST_Zahlungsweise.Monatlich_8);
		public static readonly BT_VorgabeArtInfo RenteMonatlichGarantiertPflegeRente = new BT_VorgabeArtInfo("Rente monatlich garantiert", "MonatlichePflegeRenteGarantiert", B.BT_EnumVorgabeBerechnungBasis.GarantierteRente, B.BT_EnumVorgabeBerechnungKontextBasis.PflegeAbsicherung, B.BT_ST_Zahlungsweise.Monatlich_8);
		/// <summary>
		/// Private entries cannot be named from outside. They are reached only through Alle, the
		/// Create lookups and the selection lists below.
		/// </summary>
		private static readonly BT_VorgabeArtInfo TodesfallleistungKapital = new BT_VorgabeArtInfo("Todesfallleistung", "TodesfallleistungKapital", B.BT_EnumVorgabeBerechnungBasis.GesamteTodesfallleistung, B.BT_EnumVorgabeBerechnungKontextBasis.KapitalbildendeVersicherung, B.BT_ST_Zahlungsweise.Einmalig_6);
		public static readonly BT_VorgabeArtInfo VersicherungssummeKapital = new BT_VorgabeArtInfo("Versicherungssumme", "VersicherungssummeKapital", B.BT_EnumVorgabeBerechnungBasis.Versicherungssumme, B.BT_EnumVorgabeBerechnungKontextBasis.KapitalbildendeVersicherung, B.BT_ST_Zahlungsweise.Einmalig_6);
		private static readonly BT_VorgabeArtInfo AblaufleistungKapital = new BT_VorgabeArtInfo("Ablaufleistung", "AblaufleistungKapital", B.BT_EnumVorgabeBerechnungBasis.GesamteAblaufleistung, B.BT_EnumVorgabeBerechnungKontextBasis.KapitalbildendeVersicherung, B.BT_ST_Zahlungsweise.Einmalig_6);
		private static readonly BT_VorgabeArtInfo Ablaufleistung = new BT_VorgabeArtInfo("Ablaufleistung", "Ablaufleistung", B.BT_EnumVorgabeBerechnungBasis.GesamteAblaufleistung, B.BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung, B.BT_ST_Zahlungsweise.Einmalig_6);
		public static readonly BT_VorgabeArtInfo VersicherungssummeNES = new BT_VorgabeArtInfo("Versicherungssumme", "VersicherungssummeNES", B.BT_EnumVorgabeBerechnungBasis.Versicherungssumme, E.BT_EnumVorgabeBerechnungKontextErweitert.SchwereErkrankungAbsicherung, B.BT_ST_Zahlungsweise.Einmalig_6);
		public static readonly BT_VorgabeArtInfo KapitalzahlungGarantiert = new BT_VorgabeArtInfo("Kapitalzahlung garantiert", "KapitalzungGarantiert", B.BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung, B.BT_EnumVorgabeBerechnungKontextBasis.Rente, B.BT_ST_Zahlungsweise.Einmalig_6);
		public static readonly BT_VorgabeArtInfo KapitalzahlungGesamt = new BT_VorgabeArtInfo("Kapitalzahlung gesamt", "KapitalzahlungGesamt", B.BT_EnumVorgabeBerechnungBasis.GesamteAblaufleistung, B.BT_EnumVorgabeBerechnungKontextBasis.Rente, B.BT_ST_Zahlungsweise.Einmalig_6);
		public static readonly BT_VorgabeArtInfo Versicherungssumme = new BT_VorgabeArtInfo("Versicherungssumme", "Versicherungssumme", B.BT_EnumVorgabeBerechnungBasis.Versicherungssumme, B.BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung, B.BT_ST_Zahlungsweise.Einmalig_6);
		private static readonly BT_VorgabeArtInfo Todesfallleistung = new BT_VorgabeArtInfo("Todesfallleistung", "Todesfallleistung", B.BT_EnumVorgabeBerechnungBasis.GesamteTodesfallleistung, B.BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung, B.BT_ST_Zahlungsweise.Einmalig_6);
		/// <summary>
		/// Create returns this entry for the Beitragsdepot kind before comparing any other
		/// criterion, so its context and Einmalig_6 frequency are never checked.
		/// </summary>
		public static readonly BT_VorgabeArtInfo Beitragsdepot = new BT_VorgabeArtInfo("Beitragsdepot", "Beitragsdepot", A.BT_EnumVorgabeBerechnungErweitert.Beitragsdepot, B.BT_EnumVorgabeBerechnungKontextBasis.Produkt, B.BT_ST_Zahlungsweise.Einmalig_6);
		/// <summary>
		/// Ansparen and Entnahme are offered only by ListeWertkonto.
		/// </summary>
		public static readonly BT_VorgabeArtInfo Ansparen = new BT_VorgabeArtInfo("Berechnung der Entnahme für bekanntes Ansparen", "Ansparen", A.BT_EnumVorgabeBerechnungErweitert.Ansparen, B.BT_EnumVorgabeBerechnungKontextBasis.Produkt, null);
		public static readonly BT_VorgabeArtInfo Entnahme = new BT_VorgabeArtInfo("Berechnung des Ansparens für gewünschte Entnahme", "Entnahme", A.BT_EnumVorgabeBerechnungErweitert.Entnahme, B.BT_EnumVorgabeBerechnungKontextBasis.Produkt, null);

		#endregion //public-Properties

		#region public-Methoden

		/// <summary>
		/// Supplies the catalogue for every Create lookup. If a product is given and IstRisikoTarif
		/// holds, seven entries are yielded. Otherwise, and also for a null product, the full
		/// 32-entry sequence follows. Because lookups take the first match, each entry's position
		/// decides ties on equal criteria or equal keys.
		/// </summary>
		public static IEnumerable<BT_VorgabeArtInfo> Alle(D.Leben.BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt != null && _lebenProdukt.IstRisikoTarif())
			{
				yield return BruttoBeitrag;
				yield return BeitragHaupttarifFondsbeitrag;
				yield return BeitragHaupttarifRisikotarife;
				yield return ZuZahlenderBeitrag;
				yield return Versicherungssumme;
				yield return Todesfallleistung;
				yield return Beitragsdepot;
				// Ends the sequence so the full list below is not appended after the risk entries.
				yield break;
			}
			yield return BruttoBeitrag;
			yield return BruttoBeitragMitWertkonto;
			yield return ZuZahlenderBeitrag;
			yield return NettoBeitragGesamt;
			yield return BeitragHaupttarifFondsbeitrag;
			yield return JahresrenteGarantiertBezogenAufRente;
			yield return JahresrenteGesamtBezogenAufRente;
			yield return BeitragHaupttarifBezogenAufRente;
			yield return BeitragHaupttarifRisikotarife;
			yield return RenteMonatlichGarantiert;
			yield return RenteMonatlichGesamt;
			yield return BURente;
			yield return Beitragssumme;
			yield return MaxVervielfaeltigunsbetrag;
			yield return KapitalzahlungGarantiert;
			yield return KapitalzahlungGesamt;
			yield return Versicherungssumme;
			yield return Todesfallleistung;
			yield return MonatlicheBURenteGarantiert;
			yield return MonatlicheBURenteGesamt;
			yield return JahresrenteGarantiertArbeitskraftAbsicherung;
			yield return JahresRenteGesamtArbeitskraftAbsicherung;
			yield return RenteMonatlichGarantiertPflegeRente;
			yield return JahresrenteGarantiertPflegeRente;
			yield return Ablaufleistung;
			yield return AblaufleistungKapital;
			yield return VersicherungssummeKapital;
			yield return TodesfallleistungKapital;
			yield return Beitragsdepot;
			yield return Ansparen;
			yield return Entnahme;
			yield return VersicherungssummeNES;
		}

		/// <summary>
		/// Matches with a null own-contribution kind, so this overload cannot return
		/// MaxVervielfaeltigunsbetrag.
		/// </summary>
		public static BT_VorgabeArtInfo Create(B.BT_EnumVorgabeBerechnungBasis _vorgabeArt, B.BT_EnumVorgabeBerechnungKontextBasis _vorgabeKontext, B.BT_ST_Zahlungsweise? _auszahlungsweise, D.Leben.BT_Produkt _lebenProdukt)
		{
			return Create(_vorgabeArt, _vorgabeKontext, _auszahlungsweise, _lebenProdukt, null);
		}

		/// <summary>
		/// Resolves match criteria to a catalogue entry, or to null. The product only chooses
		/// between the risk-tariff subset and the full catalogue.
		/// </summary>
		public static BT_VorgabeArtInfo Create(B.BT_EnumVorgabeBerechnungBasis _vorgabeArt, B.BT_EnumVorgabeBerechnungKontextBasis _vorgabeKontext, B.BT_ST_Zahlungsweise? _auszahlungsweise, D.Leben.BT_Produkt _lebenProdukt, BT_ST_Eigenbeitragsart? _eigenbeitrag)
		{
			// Any Beitragsdepot request returns the deposit entry, whatever context or frequency
			// is passed.
			if (_vorgabeArt == A.BT_EnumVorgabeBerechnungErweitert.Beitragsdepot)
			{
				return Beitragsdepot;
			}
			// Dem Typ und der zusätzlichen Auszahlungsweise nach suchend:
			var ergebnis = Alle(_lebenProdukt).FirstOrDefault(x => x.VorgabeArt == _vorgabeArt && x.VorgabeKontext == _vorgabeKontext 
				&& x.Auszahlungsweise == _auszahlungsweise && x.Eigenbeitragsart == _eigenbeitrag);

			// This is a fallback for Beitragssumme only. Example: Beitragssumme, Produkt,
			// Monatlich_8 finds nothing in the first search, because the catalogue entry has a
			// null frequency. This second search ignores the frequency argument and the
			// own-contribution kind, and returns it. For risk tariffs Alle has no Beitragssumme,
			// so both searches give null.
			if (ergebnis == null && _vorgabeArt == A.BT_EnumVorgabeBerechnungErweitert.Beitragssumme)
			{
				// Dem Typ nach suchend:
				ergebnis = Alle(_lebenProdukt).FirstOrDefault(x => 
					x.VorgabeArt == A.BT_EnumVorgabeBerechnungErweitert.Beitragssumme && x.VorgabeKontext == _vorgabeKontext &&
					x.Auszahlungsweise == null);
			}

			// The result is null when no entry has the requested kind and context, or when the
			// entry is missing from the risk-tariff subset.
			return ergebnis;
		}
		
		/// <summary>
		/// Looks up by Schluessel with ordinal, case-sensitive string equality. A null or unknown
		/// key yields null. For a shared key such as "HVBeitrag", the first entry in Alle order
		/// wins.
		/// </summary>
		public static BT_VorgabeArtInfo Create(D.Leben.BT_Produkt _lebenProdukt, string _text)
		{
			return Alle(_lebenProdukt).FirstOrDefault(_info => _info.Schluessel == _text);
		}

		/// <summary>
		/// Reads back which catalogue entry the product currently uses. It throws on a null product
		/// and uses only the first entry of VorgabeBerechnung.
		/// </summary>
		public static BT_VorgabeArtInfo Create(D.Leben.BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				throw new ArgumentNullException("_lebenProdukt", "VorgabeArtInfo.Create benötigt gültiges BiPRO-Leben-Produkt");
			}

			// Achtung: Die HV ist nicht unbedingt die erste aller VorgabeBerechenungen. Wird die HV auf NeinAlle gesetz, muss die erste VB (für das Anzeigen) geprüft werden 
			// Dann wird aber auch die richtige der RV-Seite an der richtigen Stelle angezeigt
			var vorgabe = _lebenProdukt.VorgabeBerechnung.FirstOrDefault();
			// An empty list means no target is set. VorgabeArtSchluessel and VorgabeArtText then
			// return null.
			if (vorgabe == null)
			{
				return null;
			}

			// For multiplication products the frequency is ignored and the stored own-contribution
			// kind is matched. Bruttobeitrag/Produkt with a stored Vervielfaeltigungsbetrag
			// resolves to MaxVervielfaeltigunsbetrag; with a stored null it resolves to
			// BruttoBeitrag.
			if (_lebenProdukt.IstVervielfaeltigung())
			{
				return BT_VorgabeArtInfo.Create(vorgabe.ArtID, vorgabe.Kontext, null, _lebenProdukt, _lebenProdukt.BAV.VorgabeArtVervielfaeltigung);
			}

			// VorgabeArt VersicherungssummeOderLeistung oder Beitag Haupttarif?
			var versicherungssummeOderLeistung = _lebenProdukt.GetVersicherungssummeOderLeistungEntsprechendVorgabe(_lebenProdukt.GetHauptVersicherung());
			// If the main insurance has a linked sum or benefit, that sum's payout frequency picks
			// among entries of the same kind and context. Example: GarantierteRente/Rente with
			// Monatlich_8 gives RenteMonatlichGarantiert, and with Jaehrlich_1 gives
			// JahresrenteGarantiertBezogenAufRente.
			if (versicherungssummeOderLeistung != null)
			{
				return BT_VorgabeArtInfo.Create(vorgabe.ArtID, vorgabe.Kontext, versicherungssummeOderLeistung.Auszahlungsweise, _lebenProdukt);
			}

			// Without such a sum, the lookup uses a null frequency. That matches contribution-type
			// entries such as BruttoBeitrag, ZuZahlenderBeitrag or Beitragssumme.
			return BT_VorgabeArtInfo.Create(vorgabe.ArtID, vorgabe.Kontext, null, _lebenProdukt);
		}

		/// <summary>
		/// Writes the chosen entry into the product. It sets kind and context on the main
		/// insurance's target calculation and keeps its reference ID current. It then creates or
		/// re-links the sum, contribution or premium deposit that this reference points to. A null
		/// entry removes the main-insurance target calculations instead, and a null product changes
		/// nothing.
		/// </summary>
		public static void FuelleBipro(BT_VorgabeArtInfo _vorgabeArtInfo, D.Leben.BT_Produkt _lebenProdukt)
		{
			if (_lebenProdukt == null)
			{
				return;
			}

			if (_vorgabeArtInfo == null)
			{
				_lebenProdukt.LoescheVorgabeberechnungenHV();
				return;
			}

			// For company pension products the own-contribution kind is overwritten on every call.
			// Choosing any entry other than MaxVervielfaeltigunsbetrag resets it to null, and
			// Create(product) reads this stored value back.
			if (_lebenProdukt.IstBav())
			{
				_lebenProdukt.BAV.VorgabeArtVervielfaeltigung = _vorgabeArtInfo.Eigenbeitragsart;
			}

			// VBen haben immer eine Referenz auf eine VSoL oder auf einen Beitrag ? sonst wird GUI nicht angezeigt!
			var hvVb = _lebenProdukt.VorgabeBerechnung.FirstOrDefault(_vorgabe => _vorgabe.IstHvVorgabe(_lebenProdukt));
			// A newly created target calculation has a blank reference, so the check below always
			// gives it a fresh GUID.
			if (hvVb == null)
			{
				hvVb = new L.BT_VorgabeBerechnung();

				// VB an die erste Stelle der Liste stellen, damit der RV-Ablauf später anzeigt
				_lebenProdukt.VorgabeBerechnung.Insert(0, hvVb);
			}
			// The old reference is captured before it may be replaced, so the loop below can still
			// find the sum linked to the previous target.
			var alteReferenzID = hvVb.ReferenzAufObjektID;
			// Wenn die VorgabeArt oder Kontext abweichend ist, wurde die VB vom Nutzer geändert. Dann muss eine neue Gruid erzeugt werden
			if (hvVb.ArtID != _vorgabeArtInfo.VorgabeArt || hvVb.Kontext != _vorgabeArtInfo.VorgabeKontext || String.IsNullOrWhiteSpace(hvVb.ReferenzAufObjektID))
			{
				// If kind and context are unchanged and a reference exists, the ID is kept. Sums
				// and contributions already linked then stay attached when the same entry is
				// written again.
				hvVb.ReferenzAufObjektID = Guid.NewGuid().ToString();
			}
			hvVb.ArtID = _vorgabeArtInfo.VorgabeArt;
			hvVb.Kontext = _vorgabeArtInfo.VorgabeKontext;

			// Wird VorgabeArt VersicherungssummeOderLeistung genutzt?
			var enumArtVsoL = hvVb.GetEnumListeVsoLArt().FirstOrDefault();
			// The loop below reads hv's sums directly, so this path needs a product that has a
			// main insurance.
			var hv = _lebenProdukt.GetHauptVersicherung();
			// Lets the outer loop stop after the first sum it has handled, so at most one old sum
			// is changed.
			var tmpHvVb = false;

			// Wenn VorgabeArt geändert wird, müssen alte Summen gelöscht werden!
			foreach (var vsol in hv.VersicherungssummeOderLeistung)
			{
				// isVorgabeVsoL wird für die Summe geprüft!
				if (vsol.ArtID != null && !String.IsNullOrWhiteSpace(alteReferenzID) && alteReferenzID == vsol.ObjektID)
				{
					// A sum counts as the old target only if its kind, compared as the string of
					// its Wert, equals some catalogue kind. Any hit triggers the same action, so
					// the order of entries does not matter here.
					foreach (var vorgabeArt in Alle(_lebenProdukt))
					{
						if (vorgabeArt.VorgabeArt.Wert.ToString() == vsol.ArtID.Wert.ToString())
						{
							// Example: switching from a sum-based target to a kind with no sum
							// type keeps the old sum's kind but sets its value to null. Switching
							// to another sum-based kind re-types the same sum instead, and its
							// value is kept.
							if (enumArtVsoL == null)
							{
								vsol.Wert = null;
							}
							else
							{
								vsol.ArtID = enumArtVsoL;
							}
							tmpHvVb = true;
							break;
						}
					}
				}
				if (tmpHvVb)
				{
					break;
				}
			}

			// Beitragsdepot?
			if (hvVb.IstVorgabeArtBeitragsdepot())
			{
				// An existing deposit object is kept with its data; a new one is created only when
				// none exists.
				if (_lebenProdukt.Beitragsdepot == null)
				{
					_lebenProdukt.Beitragsdepot = new E.BT_Beitragsdepot();
				}
			}
			else if (hvVb.IstVorgabeArtInVsoL())
			{
				// VorgabeArt VersicherungssummeOderLeistung oder Beitag Haupttarif ersetzen
				var bestehendeVsoL = _lebenProdukt.GetVersicherungssummeOderLeistungEntsprechendVorgabe(hv);
				// If the sum already exists, only its frequency is updated. The frequency is what
				// tells monthly entries from yearly entries of one kind.
				if (bestehendeVsoL != null)
				{
					bestehendeVsoL.Auszahlungsweise = _vorgabeArtInfo.Auszahlungsweise;
				}
				else
				{
					// Single requires the kind to map to exactly one sum type and throws
					// otherwise. The new sum takes the target's reference ID, which links the two.
					var neueVsoL = new D.Tarifierung.BT_VersicherungssummeOderLeistung
					{
						ArtID = hvVb.GetEnumListeVsoLArt().Single(),
						Auszahlungsweise = _vorgabeArtInfo.Auszahlungsweise,
						ObjektID = hvVb.ReferenzAufObjektID
					};

					// VSoL beim Produkt oder HV setzen?
					if (_vorgabeArtInfo.VorgabeKontext == B.BT_EnumVorgabeBerechnungKontextBasis.Produkt)
					{
						// Product-context targets keep their sum on the product itself.
						_lebenProdukt.VersicherungssummeOderLeistung.Add(neueVsoL);
					}
					else
					{
						var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
						if (hauptVersicherung != null)
						{
							// An existing sum of the same kind on the main insurance is re-linked
							// and given the new frequency; no second sum is added.
							var altVsol = hauptVersicherung.VersicherungssummeOderLeistung.FirstOrDefault(_summe => _summe.ArtID == neueVsoL.ArtID);
							if (altVsol == null)
							{
								hauptVersicherung.VersicherungssummeOderLeistung.Add(neueVsoL);
							}
							else
							{
								altVsol.ObjektID = neueVsoL.ObjektID;
								altVsol.Auszahlungsweise = neueVsoL.Auszahlungsweise;
							}
						}
					}
				}
			}
			else if (hvVb.IstVorgabeArtInBeitrag())
			{
				// Single requires the kind to map to exactly one contribution type and throws
				// otherwise.
				var beitragArt = hvVb.GetEnumListeBeitragArt().Single();
				// VorgabeArt Beitag Haupttarif geändert?
				if (hvVb.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Produkt)
				{
					// Contributions on the product that already belong to the target decide the
					// next step.
					var produktbeitraege = _lebenProdukt.GetBeitraegeEntsprechendVorgabe();
					// If no contribution is linked yet, an untyped contribution is reused first,
					// then one of the target's kind. A new contribution is added only when neither
					// exists.
					if (produktbeitraege == null || !produktbeitraege.Any())
					{
						var produktbausteinbeitrag = _lebenProdukt.Beitrag.FirstOrDefault(_btrg => _btrg.ArtID == null);
						if (produktbausteinbeitrag == null)
						{
							var produktbaustein = _lebenProdukt.Beitrag.FirstOrDefault(_x => _x.ArtID == beitragArt);
							if (produktbaustein == null)
							{
								var neuerBeitrag = new T.BT_Beitrag()
								{
									ArtID = beitragArt,
									ObjektID = hvVb.ReferenzAufObjektID
								};
								_lebenProdukt.Beitrag.Add(neuerBeitrag);
							}
							else
							{
								// Existierenden Beitrag setzen
								produktbaustein.ObjektID = hvVb.ReferenzAufObjektID;
							}
						}
						else
						{
							// The untyped contribution receives both the kind and the link to the
							// target.
							produktbausteinbeitrag.ArtID = beitragArt;
							produktbausteinbeitrag.ObjektID = hvVb.ReferenzAufObjektID;
						}
					}
					else
					{
						// If contributions already match, the one of the new kind is re-linked. If
						// none has that kind, a new contribution is added.
						var altProduktbaustein = produktbeitraege.FirstOrDefault(_btrg => _btrg.ArtID == beitragArt);
						if (altProduktbaustein == null)
						{
							var neuerBeitrag = new T.BT_Beitrag()
							{
								ArtID = beitragArt,
								ObjektID = hvVb.ReferenzAufObjektID
							};
							_lebenProdukt.Beitrag.Add(neuerBeitrag);
						}
						else
						{
							altProduktbaustein.ObjektID = hvVb.ReferenzAufObjektID;
						}
					}

				}
				else
				{
					// For the main insurance, contributions change only when none already matches
					// the target; existing matches are left as they are.
					var altHv = hv.GetBeitraegeEntsprechendVorgabe(hvVb);
					if (altHv == null || !altHv.Any())
					{
						// An untyped contribution is typed and linked; otherwise a new
						// contribution is added.
						var altHvVb = hv.Beitrag.FirstOrDefault(_btrg => _btrg.ArtID == null);
						if (altHvVb == null)
						{
							var neuerBeitrag = new T.BT_Beitrag()
							{
								ArtID = beitragArt,
								ObjektID = hvVb.ReferenzAufObjektID
							};
							hv.Beitrag.Add(neuerBeitrag);
						}
						else
						{
							// Existierenden Beitrag setzen
							altHvVb.ArtID = beitragArt;
							altHvVb.ObjektID = hvVb.ReferenzAufObjektID;
						}
					}
				}
			}
		}

		/// <summary>
		/// Selects a target by key. A null or empty key clears the main-insurance targets. An
		/// unmatched key makes Create return null, and the other overload then clears them as well,
		/// so both cases end the same way.
		/// </summary>
		public static void FuelleBipro(string _vorgabeArt, D.Leben.BT_Produkt _lebenProdukt)
		{
			if (String.IsNullOrEmpty(_vorgabeArt))
			{
				_lebenProdukt.LoescheVorgabeberechnungenHV();
			}
			else
			{
				FuelleBipro(Create(_lebenProdukt, _vorgabeArt), _lebenProdukt);
			}
		}

		/// <summary>
		/// Passes through Create(product), so a null product throws ArgumentNullException. The
		/// result is null when no target is set or when the target matches no entry.
		/// </summary>
		public static string VorgabeArtSchluessel(D.Leben.BT_Produkt _lebenProdukt)
		{
			var inf = Create(_lebenProdukt);

			return inf != null ? inf.Schluessel : null;
		}

		/// <summary>
		/// Same lookup as VorgabeArtSchluessel, but returns the display text.
		/// </summary>
		public static string VorgabeArtText(D.Leben.BT_Produkt _lebenProdukt)
		{
			var inf = Create(_lebenProdukt);

			return inf != null ? inf.Text : null;
		}

		/// <summary>
		/// Compares keys. Because Create short-circuits the Beitragsdepot kind, a product whose
		/// first target has that kind gives true whatever its context.
		/// </summary>
		public static bool IstVorgabeArtBeitragsdepot(D.Leben.BT_Produkt _lebenProdukt)
		{
			return VorgabeArtSchluessel(_lebenProdukt) == Beitragsdepot.Schluessel;
		}

		/// <summary>
		/// Builds the selection for BU-type products. A deposit entry is appended in every branch
		/// when _mitBeitragdepot is set.
		/// </summary>
		public static IEnumerable<BT_AuswahlEintrag<string>> VorgabeListeBU(D.Leben.BT_Produkt _produkt, bool _mitBeitragdepot, bool _aufrufSerienangebot = false)
		{
			// A serial offer gets only the guaranteed monthly BU pension and the gross
			// contribution, plus the deposit if requested.
			if (_aufrufSerienangebot)
			{
				yield return MonatlicheBURenteGarantiert.AuswahlEintrag();
				yield return BruttoBeitrag.AuswahlEintrag();
			}
			else
			{
				// Example: an SGU product that is not SBU gets the relabelled monthly entry, the
				// yearly entry and BruttoBeitrag. ZuZahlenderBeitrag is added only for SBU.
				if (_produkt.IstBUSelbstaendig() || _produkt.IstSgu())
				{
					var item = MonatlicheBURenteGarantiert.AuswahlEintrag();
					if (_produkt.IstSgu())
					{
						// Only this returned item's Wert is replaced; the catalogue entry keeps
						// its own text.
						item.Wert = "Monatliche Rente garantiert";
					}

					yield return item;
					yield return JahresrenteGarantiertArbeitskraftAbsicherung.AuswahlEintrag();
					yield return BruttoBeitrag.AuswahlEintrag();

					if (_produkt.IstSbu())
					{
						yield return ZuZahlenderBeitrag.AuswahlEintrag();
					}
				}
				else
				{
					// Products that are neither stand-alone BU nor SGU are offered sum,
					// contribution and death-benefit targets instead.
					yield return Versicherungssumme.AuswahlEintrag();
					yield return BruttoBeitrag.AuswahlEintrag();
					yield return ZuZahlenderBeitrag.AuswahlEintrag();
					yield return Todesfallleistung.AuswahlEintrag();
				}
			}
			if (_mitBeitragdepot)
			{
				yield return Beitragsdepot.AuswahlEintrag();
			}
		}

		public static IEnumerable<BT_AuswahlEintrag<string>> VorgabeListeLebenPrivateRente(D.Leben.BT_Produkt _produkt, bool _mitBeitragdepot)
		{
			// A null product or a missing main insurance gives an empty sequence.
			var HV = _produkt?.GetHauptVersicherung();
			if (HV != null)
			{
				// Immediate annuities get four fixed entries and never the deposit entry.
				if (HV.IstSofortbeginnendeRente())
				{
					yield return BruttoBeitrag.AuswahlEintrag();
					yield return RenteMonatlichGarantiert.AuswahlEintrag();
					yield return RenteMonatlichGesamt.AuswahlEintrag();
					yield return JahresrenteGarantiertBezogenAufRente.AuswahlEintrag();
				}
				else
				{
					yield return BruttoBeitrag.AuswahlEintrag();

					if (!HV.IstEinmalbeitrag())
					{
						yield return ZuZahlenderBeitrag.AuswahlEintrag();
					}

					// Example: a conventional, non-concept, regular-premium main insurance gives
					// Brutto, ZuZahlender, BeitragHaupttarifBezogenAufRente, both monthly
					// pensions, both capital payments and the yearly guaranteed pension. A
					// fund-linked one replaces the guaranteed entries with the fund contribution
					// and Beitragssumme.
					if (HV.IstFondsgebunden() || HV.IstDaxRente())
					{
						yield return BeitragHaupttarifFondsbeitrag.AuswahlEintrag();
					}
					else if (HV.IstKonventionell())
					{
						yield return BeitragHaupttarifBezogenAufRente.AuswahlEintrag();
					}

					if (HV.IstFondsgebunden() == true)
					{
						yield return Beitragssumme.AuswahlEintrag();
					}

					// Guaranteed pension entries are offered only when the main insurance is not
					// fund-linked.
					if (HV.IstFondsgebunden() == false)
					{
						yield return RenteMonatlichGarantiert.AuswahlEintrag();
					}
					yield return RenteMonatlichGesamt.AuswahlEintrag();

					// Concept tariffs get no capital-payment entries. Fund-linked ones get only
					// the total capital payment.
					if (!HV.IstKonzeptTarif())
					{
						yield return KapitalzahlungGesamt.AuswahlEintrag();
					}

					if (!(HV.IstKonzeptTarif() || HV.IstFondsgebunden()))
					{
						yield return KapitalzahlungGarantiert.AuswahlEintrag();
					}

					if (HV.IstFondsgebunden() == false)
					{
						yield return JahresrenteGarantiertBezogenAufRente.AuswahlEintrag();
					}

					if (_mitBeitragdepot)
					{
						yield return Beitragsdepot.AuswahlEintrag();
					}
				}
			}
		}

		public static IEnumerable<BT_AuswahlEintrag<string>> VorgabeListeLebenZulagenRente(D.Leben.BT_Produkt _lebenprodukt)
		{
			// The product is expected to return a subsidy pension here, since its ZulagenDaten are
			// read directly.
			var zulagenRente = _lebenprodukt.GetZulagenRenteHV();
			// The three checks are independent. A product with the offsetting model set that is
			// also fund-linked or conventional yields BruttoBeitrag once per matching check.
			if (zulagenRente.ZulagenDaten != null && zulagenRente.ZulagenDaten.Verrechnungsmodell.HasValue && zulagenRente.ZulagenDaten.Verrechnungsmodell.Value)
			{
				yield return BruttoBeitrag.AuswahlEintrag();
			}

			if (zulagenRente.IstFondsgebunden())
			{
				yield return BruttoBeitrag.AuswahlEintrag();
				yield return BeitragHaupttarifFondsbeitrag.AuswahlEintrag();
				yield return Beitragssumme.AuswahlEintrag();
			}

			if (zulagenRente.IstKonventionell())
			{
				yield return BruttoBeitrag.AuswahlEintrag();
				yield return BeitragHaupttarifBezogenAufRente.AuswahlEintrag();
				yield return RenteMonatlichGarantiert.AuswahlEintrag();
				yield return JahresrenteGarantiertBezogenAufRente.AuswahlEintrag();
			}
		}

		/// <summary>
		/// BruttoBeitrag always comes first. The deposit entry is appended in every branch when
		/// requested.
		/// </summary>
		public static IEnumerable<BT_AuswahlEintrag<string>> VorgabeListeLebenBasisRente(D.Leben.BT_Produkt _lebenprodukt, bool _mitBeitragdepot)
		{
			var HV = _lebenprodukt.GetHauptVersicherung();

			yield return BruttoBeitrag.AuswahlEintrag();
			// An immediate-start main insurance that is not conventional gets only BruttoBeitrag
			// and the optional deposit.
			if (HV.IstSofortbeginnend())
			{
				if (HV.IstKonventionell())
				{
					yield return RenteMonatlichGarantiert.AuswahlEintrag();
					yield return RenteMonatlichGesamt.AuswahlEintrag();
					yield return JahresrenteGarantiertBezogenAufRente.AuswahlEintrag();
				}
			}
			else if (HV.IstKonzeptTarif() || HV.IstKonventionell())
			{
				// Single-premium tariffs skip the total net contribution, the main-tariff
				// contribution and the BU pension.
				if (!HV.IstEinmalbeitrag())
				{
					yield return NettoBeitragGesamt.AuswahlEintrag();
					yield return BeitragHaupttarifBezogenAufRente.AuswahlEintrag();
					yield return BURente.AuswahlEintrag();
				}

				yield return RenteMonatlichGarantiert.AuswahlEintrag();
				yield return RenteMonatlichGesamt.AuswahlEintrag();
				yield return JahresrenteGarantiertBezogenAufRente.AuswahlEintrag();
			}
			else if (HV.IstFondsgebunden())
			{
				if (!HV.IstEinmalbeitrag())
				{
					yield return NettoBeitragGesamt.AuswahlEintrag();
					yield return BURente.AuswahlEintrag();
					yield return BeitragHaupttarifFondsbeitrag.AuswahlEintrag();
					yield return Beitragssumme.AuswahlEintrag();
				}
				yield return RenteMonatlichGesamt.AuswahlEintrag();
			}

			if (_mitBeitragdepot)
			{
				yield return Beitragsdepot.AuswahlEintrag();
			}
		}

		public static IEnumerable<BT_AuswahlEintrag<string>> VorgabeListeLebenBieneMaja(D.Leben.BT_Produkt _lebenprodukt, bool _mitBeitragdepot, bool _aufrufSerienangebot = false)
		{
			var HV = _lebenprodukt.GetHauptVersicherung();

			// Pension main insurances are offered contribution, pension and capital targets.
			// Work-capacity ones get BU targets, and other types get only the optional deposit.
			if (HV is L.BT_Rente)
			{
				yield return BruttoBeitrag.AuswahlEintrag();

				// Serial offers reduce a pension main insurance to BruttoBeitrag alone.
				if (!_aufrufSerienangebot && !HV.IstEinmalbeitrag())
				{
					yield return ZuZahlenderBeitrag.AuswahlEintrag();
				}

				if (!_aufrufSerienangebot)
				{
					if (HV.IstKonventionell() || HV.IstDaxRente())
					{
						yield return BeitragHaupttarifBezogenAufRente.AuswahlEintrag();
						yield return RenteMonatlichGarantiert.AuswahlEintrag();
						yield return RenteMonatlichGesamt.AuswahlEintrag();
						yield return KapitalzahlungGesamt.AuswahlEintrag();
						yield return KapitalzahlungGarantiert.AuswahlEintrag();
						yield return JahresrenteGarantiertBezogenAufRente.AuswahlEintrag();
					}
					else if (HV.IstFondsgebunden() || HV.IstInvestGarant())
					{
						yield return BeitragHaupttarifFondsbeitrag.AuswahlEintrag();
						yield return Beitragssumme.AuswahlEintrag();
						yield return RenteMonatlichGesamt.AuswahlEintrag();
						yield return KapitalzahlungGesamt.AuswahlEintrag();
					}
				}
			}
			else if (HV is L.BT_ArbeitskraftAbsicherung)
			{
				if (_aufrufSerienangebot)//Für Serienangebot darf MonatlicheBURenteGarantiert verrechnungsfähig werden
				{
					yield return MonatlicheBURenteGarantiert.AuswahlEintrag();
					yield return BruttoBeitrag.AuswahlEintrag();
				}
				else
				{
					yield return MonatlicheBURenteGarantiert.AuswahlEintrag();
					yield return JahresrenteGarantiertArbeitskraftAbsicherung.AuswahlEintrag();
					yield return BruttoBeitrag.AuswahlEintrag();
				}
			}
			// The deposit entry is never offered in a serial offer.
			if (_mitBeitragdepot && !_aufrufSerienangebot)
			{
				yield return Beitragsdepot.AuswahlEintrag();
			}
		}

		/// <summary>
		/// Care pensions get a fixed list that does not depend on the product.
		/// </summary>
		public static IEnumerable<BT_AuswahlEintrag<string>> VorgabeListePflegerente(bool mitBeitragdepot)
		{
			yield return RenteMonatlichGarantiertPflegeRente.AuswahlEintrag();
			yield return JahresrenteGarantiertPflegeRente.AuswahlEintrag();
			yield return BruttoBeitrag.AuswahlEintrag();

			if (mitBeitragdepot)
			{
				yield return Beitragsdepot.AuswahlEintrag();
			}
		}

		public static IEnumerable<BT_AuswahlEintrag<string>> VorgabeListeRisikotarife(D.Leben.BT_Produkt _lebenProdukt, bool _mitBeitragdepot)
		{
			// A null product gives an empty sequence, including no deposit entry.
			if (_lebenProdukt != null)
			{
				yield return BruttoBeitrag.AuswahlEintrag();

				var hv = _lebenProdukt.GetHauptVersicherung();
				if (hv != null)
				{
					yield return BeitragHaupttarifRisikotarife.AuswahlEintrag();
					yield return ZuZahlenderBeitrag.AuswahlEintrag();
					yield return Versicherungssumme.AuswahlEintrag();

					// A falling death benefit excludes the Todesfallleistung target.
					if (!hv.HatTodesfallleistungFallend())
					{
						yield return Todesfallleistung.AuswahlEintrag();
					}
				}

				if (_mitBeitragdepot)
				{
					yield return Beitragsdepot.AuswahlEintrag();
				}
			}
		}

		public static IEnumerable<BT_AuswahlEintrag<string>> VorgabeListeKapitaltarife(D.Leben.BT_Produkt _lebenProdukt, bool _mitBeitragdepot)
		{
			if (_lebenProdukt != null)
			{
				yield return BruttoBeitrag.AuswahlEintrag();

				var hv = _lebenProdukt.GetHauptVersicherung();
				if (hv != null)
				{
					// VWL tariffs stop here with only BruttoBeitrag; the yield break also skips
					// the deposit entry.
					if (hv.IstVWL())
					{
						yield break;
					}
					else
					{
						// ZuZahlenderBeitrag needs both a capital-life tariff and a fixed expiry
						// date.
						if (hv.IstKapitallebensTarif() && hv.HatFestenAblauftermin())
						{
							yield return ZuZahlenderBeitrag.AuswahlEintrag();
						}

						if (hv.IstKonventionell())
						{
							yield return BeitragHaupttarifBezogenAufRente.AuswahlEintrag();
						}
						else if (hv.IstFondsgebunden())
						{
							yield return BeitragHaupttarifFondsbeitrag.AuswahlEintrag();
						}

						// Sum and maturity-benefit targets are offered only for conventional main
						// insurances.
						if (hv.IstKonventionell())
						{
							yield return VersicherungssummeKapital.AuswahlEintrag();
							yield return AblaufleistungKapital.AuswahlEintrag();
						}

						if (hv.IstFondsgebunden())
						{
							yield return Beitragssumme.AuswahlEintrag();
						}
					}
				}

				if (_mitBeitragdepot)
				{
					yield return Beitragsdepot.AuswahlEintrag();
				}
			}
		}

		/// <summary>
		/// Builds the company pension list by calling the Add helpers in a fixed order, which is
		/// also the display order. A null product throws ArgumentNullException, and a missing main
		/// insurance throws NullReferenceException before any entry is added.
		/// </summary>
		public static List<BT_AuswahlEintrag<string>> ListeBav(D.Leben.BT_Produkt lebenProdukt)
		{
			if (lebenProdukt == null)
			{
				throw new ArgumentNullException("_lebenProdukt", "VorgabeArtInfo.ListeBav benötigt gültiges BiPRO-Leben-Produkt");
			}
			if (lebenProdukt.GetHauptVersicherung() == null)
			{
				throw new NullReferenceException("VorgabeArtInfo.ListeBav benötigt BiPRO-Leben-Produkt mit gültiger HV");
			}

			var liste = new List<BT_AuswahlEintrag<string>>();

			// Example: for a multiplication product every helper after the second checks
			// IstVervielfaeltigung and adds nothing. The list is then exactly BruttoBeitrag and
			// MaxVervielfaeltigunsbetrag.
			AddVorgabeArtBruttobeitrag(liste);
			AddVorgabeArtMaxVervielfaeltigungsbetrag(liste, lebenProdukt);
			AddVorgabeArtNettoBeitragBav(liste, lebenProdukt);
			AddVorgabeArtFondsbeitragBeitragssummeBav(liste, lebenProdukt);
			AddVorgabeArtRenteBav(liste, lebenProdukt);
			AddVorgabeArtTodesfallAbsicherungBav(liste, lebenProdukt);
			AddVorgabeArtKapitalbildendeVersicherungBav(liste, lebenProdukt);
			AddVorgabeArtArbeitskraftabsicherungBav(liste, lebenProdukt);

			return liste;
		}

		private static void AddVorgabeArtBruttobeitrag(List<BT_AuswahlEintrag<string>> liste)
		{
			// Brutto
			liste.Add(BruttoBeitrag.AuswahlEintrag());
		}
		private static void AddVorgabeArtMaxVervielfaeltigungsbetrag(List<BT_AuswahlEintrag<string>> liste, D.Leben.BT_Produkt lebenProdukt)
		{
			// Vervielfältigung
			if (lebenProdukt.IstVervielfaeltigung())
			{
				liste.Add(MaxVervielfaeltigunsbetrag.AuswahlEintrag());
			}
		}
		/// <summary>
		/// The net contribution is offered only for support funds or pension commitments whose main
		/// insurance is not fund-linked, not target saving under the value-account model, and not
		/// single premium.
		/// </summary>
		private static void AddVorgabeArtNettoBeitragBav(List<BT_AuswahlEintrag<string>> liste, D.Leben.BT_Produkt lebenProdukt)
		{
			// Entgelt netto
			if (!lebenProdukt.IstVervielfaeltigung())
			{
				var hv = lebenProdukt.GetHauptVersicherung();
				var fondsgebunden = hv.IstFondsgebunden();
				if (lebenProdukt.IstUnterstuetzungskasse() || lebenProdukt.IstPensionszusage())
				{
					if (!fondsgebunden && !hv.WeiteresProduktAttribut.Contains(E.BT_ST_WeiteresProduktAttribut.ZielsparenGemaessSparpaketWertkontenmodell)
						&& !hv.IstEinmalbeitrag())
					{
						// NettoBeitrag
						liste.Add(ZuZahlenderBeitrag.AuswahlEintrag());
					}
				}
			}
		}

		private static void AddVorgabeArtFondsbeitragBeitragssummeBav(List<BT_AuswahlEintrag<string>> liste, D.Leben.BT_Produkt lebenProdukt)
		{
			if (!lebenProdukt.IstVervielfaeltigung())
			{
				var hv = lebenProdukt.GetHauptVersicherung();
				// Work-capacity and InvestGarant main insurances are excluded even when
				// fund-linked. IBU tariffs get the fund contribution but not Beitragssumme.
				if (hv.IstFondsgebunden() && !(hv is L.BT_ArbeitskraftAbsicherung) && !hv.Produktattribut.Contains(BT_ST_Produktattribut.InvestGarant))
				{
					// Fondsbeiträge
					liste.Add(BeitragHaupttarifFondsbeitrag.AuswahlEintrag());

					// Beitragssumme
					if (!hv.IstIbu())
					{
						liste.Add(Beitragssumme.AuswahlEintrag());
					}
				}

			}
		}

		private static void AddVorgabeArtRenteBav(List<BT_AuswahlEintrag<string>> liste, D.Leben.BT_Produkt lebenProdukt)
		{
			if (!lebenProdukt.IstVervielfaeltigung())
			{
				var hv = lebenProdukt.GetHauptVersicherung();
				var fondsgebunden = hv.IstFondsgebunden();

				// Only pension main insurances add entries here. For fund-linked ones just the
				// three total entries remain: monthly pension, yearly pension and capital payment.
				if (hv is L.BT_Rente)
				{
					if (!fondsgebunden)
					{
						liste.Add(RenteMonatlichGarantiert.AuswahlEintrag());
					}

					liste.Add(RenteMonatlichGesamt.AuswahlEintrag());

					if (!fondsgebunden)
					{
						liste.Add(JahresrenteGarantiertBezogenAufRente.AuswahlEintrag());
					}

					liste.Add(JahresrenteGesamtBezogenAufRente.AuswahlEintrag());

					// Kapitalzahlung je nach Tarif
					if (!fondsgebunden)
					{
						liste.Add(KapitalzahlungGarantiert.AuswahlEintrag());
					}

					liste.Add(KapitalzahlungGesamt.AuswahlEintrag());
				}
			}
		}

		private static void AddVorgabeArtTodesfallAbsicherungBav(List<BT_AuswahlEintrag<string>> liste, D.Leben.BT_Produkt lebenProdukt)
		{
			var hv = lebenProdukt.GetHauptVersicherung();
			// Pension funds are excluded. Direct insurances get only the insured sum, without the
			// death benefit.
			if (!lebenProdukt.IstVervielfaeltigung() && !lebenProdukt.IstPensionskasse() && hv is L.BT_TodesfallAbsicherung)
			{
				liste.Add(Versicherungssumme.AuswahlEintrag());
				if (!lebenProdukt.IstDirektversicherung())
				{
					liste.Add(Todesfallleistung.AuswahlEintrag());
				}
			}
		}

		private static void AddVorgabeArtKapitalbildendeVersicherungBav(List<BT_AuswahlEintrag<string>> _liste, D.Leben.BT_Produkt _lebenProdukt)
		{
			var hv = _lebenProdukt.GetHauptVersicherung();
			// Pension funds and target-saving products are excluded. AblaufleistungKapital is
			// always added, and the insured sum only for conventional tariffs.
			if (!_lebenProdukt.IstVervielfaeltigung() && !_lebenProdukt.IstPensionskasse() && hv is L.BT_KapitalbildendeVersicherung && !hv.WeiteresProduktAttribut.Contains(E.BT_ST_WeiteresProduktAttribut.ZielsparenGemaessSparpaketWertkontenmodell))
			{
				if (hv.IstKonventionell())
				{
					_liste.Add(VersicherungssummeKapital.AuswahlEintrag());
				}
				_liste.Add(AblaufleistungKapital.AuswahlEintrag());
			}
		}

		private static void AddVorgabeArtArbeitskraftabsicherungBav(List<BT_AuswahlEintrag<string>> _liste, D.Leben.BT_Produkt _lebenProdukt)
		{
			if (!_lebenProdukt.IstVervielfaeltigung())
			{
				var hv = _lebenProdukt.GetHauptVersicherung();
				// Work-capacity main insurances add BU pension targets. The total monthly BU
				// pension is offered only for SBU, and the net contribution only for support funds
				// or pension commitments.
				if (hv is L.BT_ArbeitskraftAbsicherung)
				{
					// Monatl BU
					_liste.Add(MonatlicheBURenteGarantiert.AuswahlEintrag());

					// Jahresrente
					if (hv.IstSbu())
					{
						_liste.Add(MonatlicheBURenteGesamt.AuswahlEintrag());
					}
					_liste.Add(JahresrenteGarantiertArbeitskraftAbsicherung.AuswahlEintrag());
					_liste.Add(JahresRenteGesamtArbeitskraftAbsicherung.AuswahlEintrag());
					// NettoBeitrag
					if (_lebenProdukt.IstUnterstuetzungskasse() || _lebenProdukt.IstPensionszusage())
					{
						_liste.Add(ZuZahlenderBeitrag.AuswahlEintrag());
					}
				}
			}
		}

		/// <summary>
		/// Hier wird eine andere Liste an Vorgangsarten zurückgegeben wenn die Auslagerung läuft
		/// </summary>
		/// <param name="istAuslagerung"></param>
		/// <returns></returns>
		public static List<BT_AuswahlEintrag<string>> ListeSerienangebot(D.Leben.BT_Produkt lebenProdukt, bool istAuslagerung)
		{
			// The BAV data is read without a null check, so the product must carry company pension
			// data.
			List<BT_AuswahlEintrag<string>> liste = new List<BT_AuswahlEintrag<string>>();

			// Non-funded direct insurance, or a pension fund during outsourcing, gets a fixed
			// five-entry pension list. Every other case falls back to the full company pension
			// list.
			if ((lebenProdukt.BAV.Durchfuehrungsweg == B.BT_ST_Durchfuehrungsweg.DirektversicherungNP)
				|| (lebenProdukt.BAV.Durchfuehrungsweg == B.BT_ST_Durchfuehrungsweg.Pensionskasse && istAuslagerung))
			{
				// Bruttobeitrag
				liste.Add(BruttoBeitrag.AuswahlEintrag());

				// Monatsrente
				liste.Add(RenteMonatlichGarantiert.AuswahlEintrag());
				liste.Add(RenteMonatlichGesamt.AuswahlEintrag());

				// Jahresrente
				liste.Add(JahresrenteGarantiertBezogenAufRente.AuswahlEintrag());
				liste.Add(JahresrenteGesamtBezogenAufRente.AuswahlEintrag());
			}
			else
			{
				// The new list replaces the empty one created above.
				liste = BT_VorgabeArtInfo.ListeBav(lebenProdukt);
			}
			return liste;
		}

		/// <summary>
		/// Rückgabe der Entnahmen für Wertkonto
		/// </summary>
		public static List<BT_AuswahlEintrag<string>> ListeWertkonto()
		{
			// These two entries exist only for the value account and are offered nowhere else in
			// this class.
			return new List<BT_AuswahlEintrag<string>> { Ansparen.AuswahlEintrag(), Entnahme.AuswahlEintrag() };
		}

		/// <summary>
		///Pers. Rentenkompass Liste
		/// </summary>
		public static IEnumerable<BT_AuswahlEintrag<string>> ListeRentenkompass()
		{
			{
				var rentenluecke = RenteMonatlichGesamt.AuswahlEintrag();   // erste Eintrag RenteMonatlichGesamt hat natürlich Wert mit Nettorenten
				// Both Rentenkompass entries are relabelled; only the returned items' Wert
				// changes, not the catalogue entries.
				rentenluecke.Wert = "Nettorentenlücke";
				yield return rentenluecke;

				var beitrag = BruttoBeitrag.AuswahlEintrag();
				beitrag.Wert = "Nettobeitrag laufendes Jahr";
				yield return beitrag;
			}
		}

		public static IEnumerable<BT_AuswahlEintrag<string>> ListeBUkompass()
		{
			{
				yield return MonatlicheBURenteGarantiert.AuswahlEintrag();  // erste Eintrag MonatlicheBURenteGarantiert für bessere Ansicht in der GUI
				// The gross contribution follows the BU pension as the second choice.
				yield return BruttoBeitrag.AuswahlEintrag();
			}
		}

		public static IEnumerable<BT_AuswahlEintrag<string>> VorgabeListeAbgeltungssteuer()
		{
			{
				yield return BruttoBeitrag.AuswahlEintrag();             // diese Funktion darf nur bei Tarifen auftreten, die eine „steuerliche einmal Zahlung“ ermöglichen
			}
		}

		public static IEnumerable<BT_AuswahlEintrag<string>> VorgabeListeSchwereErkrankung(bool mitBeitragdepot)
		{
			// The sum entry uses the severe-illness context, which no other list here offers.
			yield return VersicherungssummeNES.AuswahlEintrag();
			yield return BruttoBeitrag.AuswahlEintrag();
			yield return ZuZahlenderBeitrag.AuswahlEintrag();

			if (mitBeitragdepot)
			{
				yield return Beitragsdepot.AuswahlEintrag();
			}
		}

		#endregion //public-Methoden
	}
}
