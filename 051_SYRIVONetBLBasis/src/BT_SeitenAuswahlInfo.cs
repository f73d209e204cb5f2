/*
 * Builds descriptors for selectable print pages and documents. Each descriptor carries a lookup
 * key, a GUI label, a table-of-contents label, a document kind and source, the document IDs to
 * request, and optional filters on group company, Sparte and bAV route. Alle yields one freshly
 * built descriptor per known page in a fixed order. Create and CreateMitDokId search that sequence
 * with IsEqual and return the first descriptor whose key (or document ID) and filters fit the
 * given product. The found descriptor then turns its document IDs into BT_Dokumentanforderung
 * entries and adds them to, or removes them from, a Geschäftsvorgang or an analysis, depending on
 * the _drucken flag. Some factories read the product or TAA to adjust labels or to compute
 * document IDs, so one key can yield different texts per case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
namespace SYRIVO.Net.BL.Basis
{
	/// <summary>
	/// Hilfsklasse um die Informationen zu den PDFs zu bekommen (Text für GUI, Typ, KonzernGesellschaft, ...)
	/// </summary>
	public class BT_SeitenAuswahlInfo
	{
		#region static

		/// <summary>
		/// Yields one newly built descriptor per selectable page, in an order that matters: Create
		/// and CreateMitDokId take the first entry that IsEqual accepts, so where entries share a
		/// key, the earlier one wins whenever its filters fit. Being an iterator, it builds entries
		/// lazily, and a search stops at its match, so later factories and the helper calls inside
		/// them do not run. Entries defined further down but absent here (BA511, BA865, the KV8xx
		/// group, X950 and others) can never be returned by the Create methods.
		/// </summary>
		public static IEnumerable<BT_SeitenAuswahlInfo> Alle(BT_Produkt _lebenprodukt, BT_TAA _taa)
		{
			yield return VersorgungsverpflichtungArbeitgeber;
			yield return Anschreiben;
			yield return Vorabanfrage;
			yield return AngebotsblattWiederanlage;
			yield return SonderblattFuerDUKlauselFuerSoldatenNBL;
			// Angebot receives both arguments, but it extends its table-of-contents label only
			// when neither of them is null.
			yield return Angebot(_lebenprodukt, _taa);
			yield return AngebotDarlehensRechner;
			yield return AngebotAbgeltungssteuerRechner;
			yield return Versorgungsanalyse;
			// Verlaufswerte and ErlaeuterungenHinweise pass both arguments straight to the text
			// helper without a null guard of their own. The Kranken and Unfall Create overloads
			// call Alle with a null life product, so a search that reaches these two entries hands
			// that null on to the helper.
			yield return Verlaufswerte(_lebenprodukt, _taa);
			yield return ErlaeuterungenHinweise(_lebenprodukt, _taa);
			yield return BilanzielleAuswirkungen;
			yield return AufwandsLeistungsrechnung;
			yield return UebersichtVarianten;
			yield return ErgebnisseArbeitnehmer;
			yield return Gehaltsabrechnung;
			yield return ErgebnisseArbeitgeber;
			// UkAntrag and Antrag share the Antrag key. Listed first, UkAntrag wins for life
			// products whose bAV route is Unterstuetzungskasse_aktiv; other life products fail its
			// route filter and fall through to Antrag. The Kranken and Unfall IsEqual overloads do
			// not test the route, so for those products UkAntrag is the match for the Antrag key.
			yield return UkAntrag;
			yield return Antrag(_lebenprodukt);
			// Beratungsbogen, HinweiseZurKrankenUndOderUnfallVersicherung and
			// Verguetungsvereinbarung call into _taa without a null check, so a search that
			// reaches them relies on the caller's TAA.
			yield return Beratungsbogen(_taa);
			yield return BeratungsprotokollTelviVia;
			yield return BeratungsbogenBavArbeitnehmer;
			yield return BeratungsbogenBavArbeitgeber;
			yield return Dauerzulagenantrag;
			yield return AusfuellhilfeZumDauerzulagenAntrag;
			yield return EinwilligungserklaerungTelefonEmail;
			yield return ChecklisteVerbraucherinformationen;
			// The three VVG table-of-contents entries share one key and one document ID and differ
			// only in Sparte (Leben_010, Krankenversicherung_020, Sach_Haftpflicht_Unfall), so the
			// product's Sparte decides which one a search returns.
			yield return VvgInhaltsverzeichnis;
			yield return VvgInhaltsverzeichnisKranken;
			yield return HinweiseZurKrankenUndOderUnfallVersicherung(_taa);
			yield return VvgInhaltsverzeichnisUnfall;
			// Both Produktinformationsblatt entries share a key. The life one is Printware with
			// Sparte Leben_010; the Kranken one comes from Bedingungen with Sparte
			// Krankenversicherung_020.
			yield return Produktinformationsblatt;
			yield return ProduktinformationsblattKranken;
			yield return AllgemeineVertragsdaten;
			yield return GarantierteTodesfallleistungen;
			yield return Garantiewerte;
			yield return Modellrechnung;
			yield return Effektivkosten;
			yield return InformationZurPflegeoption(_lebenprodukt);
			yield return ZusatzinformationInvestmentrente;
			// The NLV and NBL entries share a key and Sparte Leben_010 and are told apart only by
			// KonzernGesellschaft. The Kapitalisierungstarif pair works the same way under its own
			// key. The NPK entry has a separate key plus a Pensionskasse route filter. Each
			// computes its first document ID through GetWiderrufsrechtDruckstuecknummer.
			yield return AllgemeineUndZusaetzlicheInformationenNLV(_lebenprodukt);
			yield return AllgemeineUndZusaetzlicheInformationenKapitalisierungstarifeNLV(_lebenprodukt);
			yield return AllgemeineUndZusaetzlicheInformationenNBL(_lebenprodukt);
			yield return AllgemeineUndZusaetzlicheInformationenKapitalisierungstarifeNBL(_lebenprodukt);
			yield return AllgemeineUndZusaetzlicheInformationenNPK(_lebenprodukt);
			// The Kranken variant also uses the AllgemeineUndZusaetzlicheInformationen key but
			// filters on Sparte Krankenversicherung_020, so a life product with Sparte Leben_010
			// never reaches it through that key.
			yield return AllgemeineUndZusaetzlicheInformationenKranken;
			yield return Vertragsbedingungen;
			yield return VertragsbedingungenKranken;
			// This Unfall entry has its own key but the document ID Vertragsbedingungen, the same
			// ID as the two entries above. CreateMitDokId with that ID therefore returns whichever
			// of the three first fits the product's Sparte.
			yield return ProduktinformationsblattUndVertragsbedingungenUnfall;
			yield return Verguetungsvereinbarung(_taa);
			yield return ZusatzvereinbarungBav(_lebenprodukt);
			yield return ZuzahlungBav;
			yield return BA462AbtretungWahlrecht;
			yield return BA510InfoTarifoptimierungBav;
			yield return BA640AllgemeinerLeistungsplanBolz;
			yield return BA641AllgemeinerLeistungsplanLz;
			yield return BA644BeitrittserklaerungRaldator;
			yield return BA651SatzungRaldator;
			yield return BA652GebuehrenordnungRaldator;
			yield return BA653BeantragungTeildynamischeUeberschussrente;
			yield return MerkblattDatenverarbeitung;
			yield return Dienstleisterliste;
			// Dienstleisterliste (key IS023_001) and IS023_002 carry the same GUI label but
			// distinct keys and document IDs.
			yield return IS023_002;
			yield return BA874VersorgungsberechtigungImTodesfall;
			yield return Verzichtserklaerung;
			yield return BA818_Grenzgaengervereinbarung;
			yield return AntragSterbegeld;
			yield return Y652;
			yield return Y653;
			yield return LV005_511;
			yield return Mitgliedserklaerung;
			yield return MitgliedserklaerungFreiwVers;
			yield return AngabenFeststellungFamilienvers;
			yield return VertragsspezifischeInformationen;
			// The KV entries from here on use literal string keys that equal their single document
			// ID. Paired numbers such as KV169 and KV169_008 share a GUI label but are separate
			// entries, so the caller's key alone picks one.
			yield return KV029;
			yield return KV052_001;
			yield return KV079;
			yield return KV169;
			yield return KV169_008;
			yield return KV170;
			yield return KV278;
			yield return KV278_008;
			yield return KV282;
			yield return KV386;
			yield return KV386_008;
			yield return KV391;
			yield return KV391_001;
			yield return KV391_008;
			yield return KV391_011;
			yield return KV454;
			yield return KV454_008;
			yield return UebertragungswertBescheinigung;
			// Inhaltsverzeichnis has its own key, distinct from the VVGInhaltsverzeichnis key of
			// the VVG entries, so the two never compete in a search.
			yield return Inhaltsverzeichnis;
			yield return AufnahmeantragUfbUmu;
			yield return AufnahmeantragBaf;
			yield return VeraenderungsmeldungGruppenvertrag;
			yield return Verbandsprofil;
			yield return GN193_002;
			yield return BA642VerpfaendungsvereinbarungRaldator;
			yield return VorschlagAuslagerung;
			yield return HinweisVorschlagTaldaza;
			yield return HinweisVorschlagRaldator;
			yield return AuslagerungKurzinfo;
			// Selecting this index entry also makes the instance AktualisiereDokAnforderungen add
			// or remove the computed leaflet list. The list-carrying AuslagerungMerkblaetter
			// descriptor itself is not yielded here.
			yield return AuslagerungMerkblaetterVerzeichnis;
			yield return AngebotTaldaza;
			yield return AngebotRaldator;
			yield return BA747PensionsplanL2;
			yield return BA751PensionsplanL;
			yield return BA786VereinbarungVersorgungsverpflichtungen;
			yield return AntragsbegleitscheinTelviVia;
			yield return Absicherungsvorschlag;
			yield return ErgebnisseSteuerrechnung;
			yield return Kurzbeschreibung;
			yield return Berechnungsgrundlagen;
			yield return ErgebnisVersorgungsberechtigter;
			yield return EinzelvereinbarungWertkonto;
			yield return TreuhandvertragWertkonto;
			yield return Verwendungsantrag;
			yield return Umwandlungsvereinbarung;
			yield return BA880DatenmeldeblattWertkonto;
			yield return BA859GebuehrenordnungWertkonto;
			// X171 to X178 are built alike: kind Risikoabsicherung, source Drucken, and key, print
			// number and sole document ID all equal to the SeitenID member name.
			yield return X171;
			yield return X172;
			yield return X173;
			yield return X174;
			yield return X175;
			yield return X176;
			yield return X177;
			yield return X178;
		}
		#region static properties
		/// <summary>
		/// Each access builds a new descriptor, so a caller may change the returned object without
		/// affecting later lookups or other callers.
		/// </summary>
		public static BT_SeitenAuswahlInfo X171
		{
			get
			{
				BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo();
				_info.GuiText = "X171 Individualvereinbarung SBU2900C, SBU2900DC, SBU2900FC, IBU2900C, IBU2900DC";
				_info.DokumentArt = BT_ST_DokumentartID.Risikoabsicherung;
				// The key is the enum member's name as returned by ToString, so renaming the
				// SeitenID member changes the string that Create must be given.
				_info.Schluessel = BT_Enumerationen.SeitenID.X171.ToString();
				_info.Dokumentenquelle = BT_ST_Dokumentquelle.Drucken;
				// DruckstueckNummer and DokumentID copy Schluessel, so these steps must stay after
				// the key is assigned; placed before it, they would copy null.
				_info.DruckstueckNummer = _info.Schluessel;
				_info.DokumentID = new List<string> { _info.Schluessel };
				return _info;
			}
		}
		public static BT_SeitenAuswahlInfo X172
		{
			get
			{
				BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo();
				_info.GuiText = "X172 Individualvereinbarung SBU2900P";
				_info.DokumentArt = BT_ST_DokumentartID.Risikoabsicherung;
				_info.Schluessel = BT_Enumerationen.SeitenID.X172.ToString();
				_info.Dokumentenquelle = BT_ST_Dokumentquelle.Drucken;
				_info.DruckstueckNummer = _info.Schluessel;
				_info.DokumentID = new List<string> { _info.Schluessel };
				return _info;
			}
		}
		public static BT_SeitenAuswahlInfo X173
		{
			get
			{
				BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo();
				_info.GuiText = "X173 Individualvereinbarung bei BSBU2900C, BSBU2900FC";
				_info.DokumentArt = BT_ST_DokumentartID.Risikoabsicherung;
				_info.Schluessel = BT_Enumerationen.SeitenID.X173.ToString();
				_info.Dokumentenquelle = BT_ST_Dokumentquelle.Drucken;
				_info.DruckstueckNummer = _info.Schluessel;
				_info.DokumentID = new List<string> { _info.Schluessel };
				return _info;
			}
		}
		public static BT_SeitenAuswahlInfo X174
		{
			get
			{
				BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo();
				_info.GuiText = "X174 Individualvereinbarung SBU2900S, IBU2900S";
				_info.DokumentArt = BT_ST_DokumentartID.Risikoabsicherung;
				_info.Schluessel = BT_Enumerationen.SeitenID.X174.ToString();
				_info.Dokumentenquelle = BT_ST_Dokumentquelle.Drucken;
				_info.DruckstueckNummer = _info.Schluessel;
				_info.DokumentID = new List<string> { _info.Schluessel };
				return _info;
			}
		}
		public static BT_SeitenAuswahlInfo X175
		{
			get
			{
				BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo();
				// Differs from its neighbours only in a GUI label without tariff names; key and
				// print number follow the same pattern.
				_info.GuiText = "X175 Individualvereinbarung";
				_info.DokumentArt = BT_ST_DokumentartID.Risikoabsicherung;
				_info.Schluessel = BT_Enumerationen.SeitenID.X175.ToString();
				_info.Dokumentenquelle = BT_ST_Dokumentquelle.Drucken;
				_info.DruckstueckNummer = _info.Schluessel;
				_info.DokumentID = new List<string> { _info.Schluessel };
				return _info;
			}
		}
		public static BT_SeitenAuswahlInfo X176
		{
			get
			{
				BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo();
				_info.GuiText = "X176 Individualvereinbarung Schüler-BUZ2017 (NLV/NBL)";
				_info.DokumentArt = BT_ST_DokumentartID.Risikoabsicherung;
				_info.Schluessel = BT_Enumerationen.SeitenID.X176.ToString();
				_info.Dokumentenquelle = BT_ST_Dokumentquelle.Drucken;
				_info.DruckstueckNummer = _info.Schluessel;
				_info.DokumentID = new List<string> { _info.Schluessel };
				return _info;
			}
		}
		public static BT_SeitenAuswahlInfo X177
		{
			get
			{
				BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo();
				_info.GuiText = "X177 Individualvereinbarung bei BUZ2017CA zu NR29x8T, NFR(P)29x8T(S), NFR2908TH und NIR2908T";
				_info.DokumentArt = BT_ST_DokumentartID.Risikoabsicherung;
				_info.Schluessel = BT_Enumerationen.SeitenID.X177.ToString();
				_info.Dokumentenquelle = BT_ST_Dokumentquelle.Drucken;
				_info.DruckstueckNummer = _info.Schluessel;
				_info.DokumentID = new List<string> { _info.Schluessel };
				return _info;
			}
		}
		public static BT_SeitenAuswahlInfo X178
		{
			get
			{
				BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo();
				_info.GuiText = "X178 Individualvereinbarung bei BUZ2017C zu NBL-Tarifen";
				_info.DokumentArt = BT_ST_DokumentartID.Risikoabsicherung;
				_info.Schluessel = BT_Enumerationen.SeitenID.X178.ToString();
				_info.Dokumentenquelle = BT_ST_Dokumentquelle.Drucken;
				_info.DruckstueckNummer = _info.Schluessel;
				_info.DokumentID = new List<string> { _info.Schluessel };
				return _info;
			}
		}
		#endregion static properties
		#endregion static

		/// <summary>
		/// Private, so descriptors exist only through the factories of this class. The properties
		/// stay publicly settable, which lets callers adjust a returned copy.
		/// </summary>
		private BT_SeitenAuswahlInfo()
		{
		}

		/// <summary>
		/// Compared by Create and by IsEqual in its default mode. Several entries share a key and
		/// are then separated by the optional filters below.
		/// </summary>
		public string Schluessel { get; set; }
		/// <summary>
		/// Becomes the single ArtID of every BT_Dokumentanforderung built from this descriptor. It
		/// is also part of the duplicate test when requirements are added or removed, so it must
		/// match what is already stored.
		/// </summary>
		public BT_ST_DokumentartID DokumentArt { get; set; }

		/// <summary>
		/// Die Dokument IDs der Bedingungen
		/// </summary>
		public List<string> DokumentID { get; set; }

		/// <summary>
		/// Optional filter: null accepts any product. When set, IsEqual requires the product's
		/// Versicherungsunternehmen to carry this group company, with an NLV exception in the life
		/// overload.
		/// </summary>
		public BT_ST_Konzerngesellschaft? KonzernGesellschaft { get; set; }
		/// <summary>
		/// Copied into each requirement as Dokumentquelle. The factories here use Printware,
		/// Drucken or Bedingungen.
		/// </summary>
		public BT_ST_Dokumentquelle Dokumentenquelle { get; set; }
		/// <summary>
		/// Optional filter, tested only by the life IsEqual overload: when set, the product needs a
		/// BAV part with exactly this Durchfuehrungsweg.
		/// </summary>
		public BT_ST_Durchfuehrungsweg? Durchfuehrungsweg { get; set; }
		/// <summary>
		/// Optional filter: when set, the life, Kranken and Unfall IsEqual overloads require the
		/// product's Sparte to equal it; the Produktbaustein overload ignores it.
		/// </summary>
		public BT_ST_Sparte? Sparte { get; set; }

		/// <summary>
		/// Produktinformationsblatt, VVG-Inhaltsverzeichnis, allgemeine und zusätzliche Informationen
		/// </summary>
		public string DruckstueckNummer { get; set; }

		/// <summary>
		/// Backing field of GuiText, which also serves as the fallback for the table-of-contents
		/// label.
		/// </summary>
		private string m_guiText;

		/// <summary>
		/// Label shown for selection. A few factories leave it null, such as
		/// AngebotAbgeltungssteuerRechner and the two BA865 entries.
		/// </summary>
		public string GuiText
		{
			get { return m_guiText; }
			set { m_guiText = value; }
		}
		/// <summary>
		/// Explicit table-of-contents label; null or whitespace means the getter uses GuiText
		/// instead.
		/// </summary>
		private string m_druckText;

		/// <summary>
		/// Returns the explicit label if it has visible characters, otherwise GuiText. Because of
		/// this fallback, a `+=` on this property in a factory starts from GuiText when no explicit
		/// label was set.
		/// </summary>
		public string DruckTextFuerInhaltsverzeichnis
		{
			get
			{
				// Whitespace-only counts as unset, so a stored value of only spaces still yields
				// GuiText.
				if (string.IsNullOrWhiteSpace(m_druckText))
				{
					return GuiText;
				}
				else
				{
					return m_druckText;
				}
			}
			// Stores the value as given; a blank value is kept but masked by the getter.
			set { m_druckText = value; }
		}

		#region static calculated properties

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Versorgungsanalyse.
		/// </summary>
		public static BT_SeitenAuswahlInfo VersorgungsverpflichtungArbeitgeber
		{
			get
			{
				// Like most Printware entries, sets no DruckstueckNummer, so that property stays
				// null for this page.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Versorgungsverpflichtung des Arbeitgebers",
					Schluessel = BT_Enumerationen.SeitenID.VersorgungsverpflichtungArbeitgeber.ToString(),
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.VersorgungsverpflichtungArbeitgeber.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Versorgungsanalyse.
		/// </summary>
		public static BT_SeitenAuswahlInfo BilanzielleAuswirkungen
		{
			get
			{
				// Schluessel and DokumentID come from the same enum member, so a lookup by key or
				// by document ID finds this entry with the same string.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Bilanzielle Auswirkungen",
					Schluessel = BT_Enumerationen.SeitenID.BilanzielleAuswirkungen.ToString(),
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BilanzielleAuswirkungen.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für das Anschreiben.
		/// </summary>
		public static BT_SeitenAuswahlInfo Anschreiben
		{
			get
			{
				// No table-of-contents label is set, so the table of contents shows the GUI label.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Individuelles Anschreiben",
					Schluessel = BT_Enumerationen.SeitenID.Anschreiben.ToString(),
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Anschreiben.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Versorgungsanalyse.
		/// </summary>
		public static BT_SeitenAuswahlInfo Versorgungsanalyse
		{
			get
			{
				// Uses kind Andere rather than Allgemein. The kind becomes the requirement's ArtID
				// and enters the duplicate test, so changing it makes previously stored
				// requirements for this page no longer count as the same.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Versorgungsanalyse",
					Schluessel = BT_Enumerationen.SeitenID.Versorgungsanalyse.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Versorgungsanalyse.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Vorabanfrage.
		/// </summary>
		public static BT_SeitenAuswahlInfo Vorabanfrage
		{
			get
			{
				// Built like Versorgungsanalyse; only key, label and document ID differ.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Vorabanfrage",
					Schluessel = BT_Enumerationen.SeitenID.Vorabanfrage.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Vorabanfrage.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Übersicht der Kurzbeschreibung.
		/// </summary>
		public static BT_SeitenAuswahlInfo Kurzbeschreibung
		{
			get
			{
				// Sets the table-of-contents label to the same text as GuiText, which gives the
				// same result the fallback would give.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Kurzbeschreibung",
					DruckTextFuerInhaltsverzeichnis = "Kurzbeschreibung",
					Schluessel = BT_Enumerationen.SeitenID.Kurzbeschreibung.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Kurzbeschreibung.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Berechnungsgrundlagen.
		/// </summary>
		public static BT_SeitenAuswahlInfo Berechnungsgrundlagen
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Berechnungsgrundlagen",
					DruckTextFuerInhaltsverzeichnis = "Berechnungsgrundlagen",
					Schluessel = BT_Enumerationen.SeitenID.Berechnungsgrundlagen.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Berechnungsgrundlagen.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Ergebnisse für den Versorgungsberechtigten.
		/// </summary>
		public static BT_SeitenAuswahlInfo ErgebnisVersorgungsberechtigter
		{
			get
			{
				// Here the table-of-contents label differs from the GUI label, so the explicit
				// value is what the table of contents shows.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Ergebnis für den Versorgungsberechtigen",
					DruckTextFuerInhaltsverzeichnis = "Ergebnisse für den Versorgungsberechtigten",
					Schluessel = BT_Enumerationen.SeitenID.ErgebnisVersorgungsberechtigter.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.ErgebnisVersorgungsberechtigter.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zum Angebot.
		/// </summary>
		public static BT_SeitenAuswahlInfo Angebot(BT_Produkt _lebenprodukt = null, BT_TAA _taa = null)
		{
			// Builds the offer entry with fixed labels and then appends case text when both
			// arguments are given. The parameters default to null, so callers can also get the
			// plain entry.
			BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo()
			{
				GuiText = "Angebot",
				DruckTextFuerInhaltsverzeichnis = "Individuelles Angebot",
				Schluessel = BT_Enumerationen.SeitenID.Angebot.ToString(),
				DokumentArt = BT_ST_DokumentartID.Allgemein,
				DokumentID = new List<string> { BT_Enumerationen.SeitenID.Angebot.ToString() },
				Dokumentenquelle = BT_ST_Dokumentquelle.Printware
			};
			// Both arguments must be present because the text helper takes both; with either one
			// missing, the label stays "Individuelles Angebot".
			if (_taa != null && _lebenprodukt != null)
			{
				// The += reads the explicit label set above and appends a space plus the helper's
				// text, giving "Individuelles Angebot <text>".
				_info.DruckTextFuerInhaltsverzeichnis += " " + BT_BLAllgemein_Druckfunktion.LiefereTextVariableBt000_Z48(_lebenprodukt, _taa);
			}
			return _info;
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für das AngebotsblattWiederanlage
		/// </summary>
		public static BT_SeitenAuswahlInfo AngebotsblattWiederanlage
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Angebotsblatt Wiederanlage",
					DruckTextFuerInhaltsverzeichnis = "Angebotsblatt Wiederanlage",
					Schluessel = BT_Enumerationen.SeitenID.AngebotsblattWiederanlage.ToString(),
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AngebotsblattWiederanlage.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zum DarlehensRechner.
		/// </summary>
		public static BT_SeitenAuswahlInfo AngebotDarlehensRechner
		{
			get
			{
				// Shares Angebot's labels but has its own key, so the user sees the same text
				// while searches still tell the two apart.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Angebot",
					DruckTextFuerInhaltsverzeichnis = "Individuelles Angebot",
					Schluessel = BT_Enumerationen.SeitenID.AngebotDarlehensRechner.ToString(),
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AngebotDarlehensRechner.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zum AbgeltungssteuerRechner.
		/// </summary>
		public static BT_SeitenAuswahlInfo AngebotAbgeltungssteuerRechner
		{
			get
			{
				// No GuiText is set, so both GuiText and DruckTextFuerInhaltsverzeichnis of this
				// entry are null.
				return new BT_SeitenAuswahlInfo()
				{
					Schluessel = BT_Enumerationen.SeitenID.AngebotAbgeltungssteuerrechner.ToString(),
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AngebotAbgeltungssteuerrechner.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für den Antrag.
		/// </summary>
		public static BT_SeitenAuswahlInfo Antrag(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt = null)
		{
			// The parameter is the Tarifierung product type, while this file's BT_Produkt alias is
			// the Leben type. The `as` cast yields null for any other product, which leaves the
			// default labels.
			BT_Produkt _produkt = produkt as BT_Produkt;
			BT_SeitenAuswahlInfo _result = new BT_SeitenAuswahlInfo()
			{
				GuiText = "Antrag",
				Schluessel = BT_Enumerationen.SeitenID.Antrag.ToString(),
				DokumentArt = BT_ST_DokumentartID.Antragsdokumente,
				DokumentID = new List<string> { BT_Enumerationen.SeitenID.Antrag.ToString() },
				Dokumentenquelle = BT_ST_Dokumentquelle.Printware
			};
			// Labels change only for a life product whose BAV part holds a Wertkonto; any missing
			// link in that chain keeps "Antrag".
			if (_produkt != null && _produkt.BAV != null && _produkt.BAV.Wertkonto != null)
			{
				// The ID is read from the original reference, which is the same object as
				// _produkt. An ID of exactly "Sozialversicherung" selects the employer labels; any
				// other ID, null included, gives the employee labels.
				if (produkt.ID == "Sozialversicherung")
				{
					_result.GuiText = "Antrag Arbeitgeber";
					_result.DruckTextFuerInhaltsverzeichnis = "Antrag Arbeitgeberanteil zur Sozialversicherung";
				}
				else
				{
					_result.GuiText = "Antrag Arbeitnehmer";
					_result.DruckTextFuerInhaltsverzeichnis = "Antrag Arbeitnehmer";
				}
			}
			return _result;
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für den Antrag.
		/// </summary>
		public static BT_SeitenAuswahlInfo UkAntrag
		{
			get
			{
				// Shares the Antrag key and document ID. Its Durchfuehrungsweg filter is what
				// keeps it from matching life products on other routes.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Anmeldung des Versorgungsberechtigten",
					DruckTextFuerInhaltsverzeichnis = "Anmeldung des Versorgungsberechtigten",
					Schluessel = BT_Enumerationen.SeitenID.Antrag.ToString(),
					DokumentArt = BT_ST_DokumentartID.Antragsdokumente,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Antrag.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware,
					Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse_aktiv
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Verlaufswerte.
		/// </summary>
		public static BT_SeitenAuswahlInfo Verlaufswerte(BT_Produkt _lebenprodukt, BT_TAA _taa)
		{
			// Unlike Angebot, this always extends the label; nothing checks the arguments before
			// they reach the text helper.
			BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo()
			{
				GuiText = "Verlaufswerte",
				Schluessel = BT_Enumerationen.SeitenID.Verlaufswerte.ToString(),
				DokumentArt = BT_ST_DokumentartID.Allgemein,
				DokumentID = new List<string> { BT_Enumerationen.SeitenID.Verlaufswerte.ToString() },
				Dokumentenquelle = BT_ST_Dokumentquelle.Printware
			};
			// Builds the label from GuiText, giving "Verlaufswerte <text>". Since it starts with
			// non-blank text, the fallback to GuiText never applies to this entry.
			_info.DruckTextFuerInhaltsverzeichnis = _info.GuiText + " " + BT_BLAllgemein_Druckfunktion.LiefereTextVariableBt000_Z48(_lebenprodukt, _taa);
			return _info;
		}

		/// <summary>
		/// Same shape as Verlaufswerte: a fixed GUI label, and a table-of-contents label always
		/// extended with the helper's text.
		/// </summary>
		public static BT_SeitenAuswahlInfo ErlaeuterungenHinweise(BT_Produkt _lebenprodukt, BT_TAA _taa)
		{
			BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo()
			{
				GuiText = "Erläuterungen und Hinweise zum Angebot",
				Schluessel = BT_Enumerationen.SeitenID.ErlaeuterungenHinweise.ToString(),
				DokumentArt = BT_ST_DokumentartID.Allgemein,
				DokumentID = new List<string> { BT_Enumerationen.SeitenID.ErlaeuterungenHinweise.ToString() },
				Dokumentenquelle = BT_ST_Dokumentquelle.Printware
			};
			_info.DruckTextFuerInhaltsverzeichnis = _info.GuiText + " " + BT_BLAllgemein_Druckfunktion.LiefereTextVariableBt000_Z48(_lebenprodukt, _taa);
			return _info;
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Aufwands- und Leistungsrechnung.
		/// </summary>
		public static BT_SeitenAuswahlInfo AufwandsLeistungsrechnung
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Aufwands- und Leistungsrechnung",
					Schluessel = BT_Enumerationen.SeitenID.AufwandsLeistungsrechnung.ToString(),
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AufwandsLeistungsrechnung.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Übersicht der Varianten.
		/// </summary>
		public static BT_SeitenAuswahlInfo UebersichtVarianten
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Übersichtsseite Variantenmodell",
					Schluessel = BT_Enumerationen.SeitenID.UebersichtVarianten.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.UebersichtVarianten.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zu den Arbeitnehmer-Ergebnissen.
		/// </summary>
		public static BT_SeitenAuswahlInfo ErgebnisseArbeitnehmer
		{
			get
			{
				// The GUI label differs from the member and key name. Searches use the key, so the
				// label can change without affecting lookups.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Gehaltsvergleich",
					Schluessel = BT_Enumerationen.SeitenID.ErgebnisseArbeitnehmer.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.ErgebnisseArbeitnehmer.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Gehaltsabrechnung.
		/// </summary>
		public static BT_SeitenAuswahlInfo Gehaltsabrechnung
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Muster-Gehaltsabrechnung",
					Schluessel = BT_Enumerationen.SeitenID.Gehaltsabrechnung.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Gehaltsabrechnung.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation auch Ergebnissen für den Arbeitgeber
		/// </summary>
		public static BT_SeitenAuswahlInfo ErgebnisseArbeitgeber
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Informationsseite für Arbeitgeber",
					Schluessel = BT_Enumerationen.SeitenID.ErgebnisseArbeitgeber.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.ErgebnisseArbeitgeber.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Übertragungswertbescheinigung.
		/// </summary>
		public static BT_SeitenAuswahlInfo UebertragungswertBescheinigung
		{
			get
			{
				// Uses kind Antragsdokumente, so its requirements carry that ArtID.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Übertragungswertbescheinigung",
					Schluessel = BT_Enumerationen.SeitenID.UebertragungswertBescheinigung.ToString(),
					DokumentArt = BT_ST_DokumentartID.Antragsdokumente,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.UebertragungswertBescheinigung.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Keyed Inhaltsverzeichnis, separate from the VVG table-of-contents key, so a search for
		/// one never returns the other.
		/// </summary>
		public static BT_SeitenAuswahlInfo Inhaltsverzeichnis
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Inhaltsverzeichnis",
					Schluessel = BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString(),
					DokumentArt = BT_ST_DokumentartID.Antragsdokumente,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Inhaltsverzeichnis.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Starts from the generic label and refines GuiText from the first main life insurance in
		/// the TAA. Key, kind and document ID stay the same in every case.
		/// </summary>
		public static BT_SeitenAuswahlInfo Beratungsbogen(BT_TAA _taa)
		{
			BT_SeitenAuswahlInfo _result = new BT_SeitenAuswahlInfo()
			{
				GuiText = "Beratungsbogen",
				Schluessel = BT_Enumerationen.SeitenID.Beratungsbogen.ToString(),
				DokumentArt = BT_ST_DokumentartID.Beratungsdokumente,
				DokumentID = new List<string> { BT_Enumerationen.SeitenID.Beratungsbogen.ToString() },
				Dokumentenquelle = BT_ST_Dokumentquelle.Printware
			};

			// Only the first main life insurance is inspected; with none, the label stays
			// "Beratungsbogen".
			BT_Elementarprodukt _produkt = _taa.GetErsteLebenHauptversicherung();
			if (_produkt != null)
			{
				// The branches are tested in order and the first hit wins. A product that passes
				// the first test's exclusion check skips this branch and is tested against the
				// later ones, so it can still get a more specific label before the dedicated
				// branch.
				if (_produkt.IstBerufsunfaehigkeit() && !_produkt.IstBieneMaja())
				{
					_result.GuiText = "Beratungsbogen Absicherung der Arbeitskraft";
				}
				else if (_produkt.IstZulagenRente())
				{
					_result.GuiText = "Beratungsbogen ZulagenRente";
				}
				else if (_produkt.IstBasisRente())
				{
					_result.GuiText = "Beratungsbogen BasisRente";
				}
				else if (_produkt.IstPrivateRente())
				{
					_result.GuiText = "Beratungsbogen PrivatRente";
				}
				else if (_produkt.IstPflegeRente())
				{
					_result.GuiText = "Beratungsbogen PflegeRente";
				}
				else if (_produkt.IstBestattungsvorsorge())
				{
					_result.GuiText = "Beratungsbogen Bestattungsvorsorge";
				}
				else if (_produkt.IstBieneMaja())
				{
					// Reached only when no earlier check matched. A product that passes both this
					// check and, for example, IstZulagenRente gets the earlier label.
					_result.GuiText = "Beratungsbogen Biene Maja Schutz Brief";
				}
				else if (_produkt.IstKapitalisierungstarif())
				{
					_result.GuiText = "Beratungsbogen Leistungsdepot";
				}
				else if (_produkt.IstRisikoKapitalOderVwltarif())
				{
					// Risk, capital or VWL tariffs get the VWL label only when both the
					// capital-life and the VWL checks hold; otherwise they get the PrivatLeben
					// label.
					if (_produkt.IstKapitallebensTarif() && _produkt.IstVWL())
					{
						_result.GuiText = "Beratungsbogen Vermögenswirksame Leistungen";
					}
					else
					{
						_result.GuiText = "Beratungsbogen PrivatLeben";
					}
				}
			}
			// A product that matches none of the branches keeps the plain label.
			return _result;
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zum Beratungsbogen bAV.
		/// </summary>
		public static BT_SeitenAuswahlInfo BeratungsbogenBavArbeitnehmer
		{
			get
			{
				// The bAV consultation forms for employee and employer use kind Beratungsdokumente
				// and separate keys. No route filter is set, so they match any life product by
				// key.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Beratungsbogen bAV für den Arbeitnehmer",
					Schluessel = BT_Enumerationen.SeitenID.BeratungsbogenBavArbeitnehmer.ToString(),
					DokumentArt = BT_ST_DokumentartID.Beratungsdokumente,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BeratungsbogenBavArbeitnehmer.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zum Beratungsbogen bAV für die Arbeitgeber-Zusage.
		/// </summary>
		public static BT_SeitenAuswahlInfo BeratungsbogenBavArbeitgeber
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Beratungsbogen bAV für den Arbeitgeber",
					Schluessel = BT_Enumerationen.SeitenID.BeratungsbogenBavArbeitgeber.ToString(),
					DokumentArt = BT_ST_DokumentartID.Beratungsdokumente,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BeratungsbogenBavArbeitgeber.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Einzelvereinbarung Wertkonto.
		/// </summary>
		public static BT_SeitenAuswahlInfo EinzelvereinbarungWertkonto
		{
			get
			{
				// The Wertkonto entries take key, document ID and DruckstueckNummer from
				// BA-numbered SeitenID members rather than from their own names, so Create must be
				// given "BA835" here, not the property name.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Einzelvereinbarung Wertkonto",
					Schluessel = BT_Enumerationen.SeitenID.BA835.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA835.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA835.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für den Treuhandvertrag Wertkonto.
		/// </summary>
		public static BT_SeitenAuswahlInfo TreuhandvertragWertkonto
		{
			get
			{
				// Keyed BA845; otherwise built like the entry above.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Treuhandvertrag Wertkonto",
					Schluessel = BT_Enumerationen.SeitenID.BA845.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA845.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA845.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Gebührenordnung Wertkonto.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA859GebuehrenordnungWertkonto
		{
			get
			{
				// Keyed BA859, with the number repeated in the GUI label.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "BA859 Gebührenordnung Wertkonto",
					Schluessel = BT_Enumerationen.SeitenID.BA859.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA859.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA859.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für das Datenmeldeblatt Wertkonto.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA880DatenmeldeblattWertkonto
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "BA880 Datenmeldeblatt Wertkonto",
					Schluessel = BT_Enumerationen.SeitenID.BA880.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA880.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA880.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für den Verwendungsantrag.
		/// </summary>
		public static BT_SeitenAuswahlInfo Verwendungsantrag
		{
			get
			{
				// Keyed BA853 despite the descriptive property name.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Verwendungsantrag",
					Schluessel = BT_Enumerationen.SeitenID.BA853.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA853.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA853.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Umwandlungsvereinbarung.
		/// </summary>
		public static BT_SeitenAuswahlInfo Umwandlungsvereinbarung
		{
			get
			{
				// Keyed BA854, source Drucken, with a print number equal to the key.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Umwandlungsvereinbarung",
					Schluessel = BT_Enumerationen.SeitenID.BA854.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA854.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA854.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für den Dauerzulagenantrag.
		/// </summary>
		public static BT_SeitenAuswahlInfo Dauerzulagenantrag
		{
			get
			{
				// Printware counterpart to the filling aid below; the two have separate keys and
				// document IDs.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Dauerzulagenantrag",
					Schluessel = BT_Enumerationen.SeitenID.Dauerzulagenantrag.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Dauerzulagenantrag.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Ausfüllhilfe zum Dauerzulagenantrag.
		/// </summary>
		public static BT_SeitenAuswahlInfo AusfuellhilfeZumDauerzulagenAntrag
		{
			get
			{
				// The initializer sets only key, kind and source; document ID and print number are
				// derived afterwards from the key.
				BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo()
				{
					GuiText = "Ausfüllhilfe zum Dauerzulagenantrag",
					Schluessel = BT_Enumerationen.SeitenID.LV001_803.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
				};
				// Both are copies of Schluessel (LV001_803), so changing the key keeps all three
				// consistent.
				_info.DokumentID = new List<string> { _info.Schluessel };
				_info.DruckstueckNummer = _info.Schluessel;
				return _info;
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Einwilligungserklaerung für Telefon-/E-Mail-Werbung.
		/// </summary>
		public static BT_SeitenAuswahlInfo EinwilligungserklaerungTelefonEmail
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Einwilligung zur Telefon- und E-Mail-Werbung",
					Schluessel = BT_Enumerationen.SeitenID.EinwilligungserklaerungTelefonEmail.ToString(),
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.EinwilligungserklaerungTelefonEmail.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Checkliste Verbraucherinformationen.
		/// </summary>
		public static BT_SeitenAuswahlInfo ChecklisteVerbraucherinformationen
		{
			get
			{
				// LV000_545 is the key, document ID and print number at once, so Create and
				// CreateMitDokId both find this entry with that value.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Checkliste Verbraucherinformationen",
					Schluessel = BT_Enumerationen.SeitenID.LV000_545.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.LV000_545.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.LV000_545.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für das Inhaltsverzeichnis.
		/// </summary>
		public static BT_SeitenAuswahlInfo VvgInhaltsverzeichnis
		{
			get
			{
				// Comes from Bedingungen with Sparte Leben_010. The Kranken and Unfall variants
				// further down reuse its key and document ID.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Inhaltsverzeichnis der Verbraucherinformationen",
					Schluessel = BT_Enumerationen.SeitenID.VVGInhaltsverzeichnis.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.VVGInhaltsverzeichnis.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Bedingungen,
					Sparte = BT_ST_Sparte.Leben_010
				};
			}
		}
		/// <summary>
		/// Starts with the default label and changes it only for a life product that passes the
		/// check below, choosing by which Kranken and Unfall parts the TAA holds.
		/// </summary>
		public static BT_SeitenAuswahlInfo HinweiseZurKrankenUndOderUnfallVersicherung(BT_TAA _taa)
		{
			BT_SeitenAuswahlInfo _result = new BT_SeitenAuswahlInfo()
			{
				GuiText = "Hinweise zur Krankentagegeld-Versicherung",
				Schluessel = BT_Enumerationen.SeitenID.HinweiseZurKrankenUndOderUnfallVersicherung.ToString(),
				DokumentArt = BT_ST_DokumentartID.Allgemein,
				DokumentID = new List<string> { BT_Enumerationen.SeitenID.HinweiseZurKrankenUndOderUnfallVersicherung.ToString() },
				Dokumentenquelle = BT_ST_Dokumentquelle.Printware
			};

			// Inspects the first life product, not the main insurance as Beratungsbogen does. With
			// no product, or one that fails the check, the default label stays.
			BT_Produkt _lebenProdukt = _taa.GetErstesLebenProdukt();

			if (_lebenProdukt != null && _lebenProdukt.IstBieneMaja())
			{
				// Whether the TAA has Kranken and Unfall parts picks the label: Kranken only,
				// Unfall only, or both.
				bool _krankenVorhanden = _taa.HatKrankenVersicherung();
				bool _unfallVorhanden = _taa.HatUnfallZusatzVersicherung();
				if (_krankenVorhanden && !_unfallVorhanden)
				{
					_result.GuiText = "Hinweise zur Krankenversicherung";
				}
				else if (!_krankenVorhanden && _unfallVorhanden)
				{
					_result.GuiText = "Hinweise zur Unfallversicherung";
				}
				else if (_krankenVorhanden)
				{
					// Reached only when both are present, because the Kranken-only case was
					// handled first; with neither present, the default label stays. Example:
					// Kranken true and Unfall true fails the first two tests and lands here.
					_result.GuiText = "Hinweise zur Kranken- und Unfallversicherung";
				}
			}
			return _result;
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für das Inhaltsverzeichnis.
		/// </summary>
		public static BT_SeitenAuswahlInfo VvgInhaltsverzeichnisKranken
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Inhaltsverzeichnis der Verbraucherinformationen für die Krankenversicherung",
					Schluessel = BT_Enumerationen.SeitenID.VVGInhaltsverzeichnis.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.VVGInhaltsverzeichnis.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Bedingungen,
					Sparte = BT_ST_Sparte.Krankenversicherung_020
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für das Inhaltsverzeichnis.
		/// </summary>
		public static BT_SeitenAuswahlInfo VvgInhaltsverzeichnisUnfall
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Inhaltsverzeichnis der Verbraucherinformationen für die Unfallversicherung",
					Schluessel = BT_Enumerationen.SeitenID.VVGInhaltsverzeichnis.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.VVGInhaltsverzeichnis.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Bedingungen,
					Sparte = BT_ST_Sparte.Sach_Haftpflicht_Unfall
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation fürdas Produktinformationsblatt
		/// </summary>
		public static BT_SeitenAuswahlInfo Produktinformationsblatt
		{
			get
			{
				// Source Printware, unlike the Kranken variant below, which comes from
				// Bedingungen; both use kind Risikoabsicherung.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Produktinformationsblatt",
					Schluessel = BT_Enumerationen.SeitenID.Produktinformationsblatt.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Produktinformationsblatt.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware,
					Sparte = BT_ST_Sparte.Leben_010
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation fürdas Produktinformationsblatt
		/// </summary>
		public static BT_SeitenAuswahlInfo ProduktinformationsblattKranken
		{
			get
			{
				// Shares the key with the entry above; the Sparte filter Krankenversicherung_020
				// separates them.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Produktinformationsblatt für die Krankenversicherung",
					Schluessel = BT_Enumerationen.SeitenID.Produktinformationsblatt.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Produktinformationsblatt.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Bedingungen,
					Sparte = BT_ST_Sparte.Krankenversicherung_020
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die allgemeine Vertragsdaten.
		/// </summary>
		public static BT_SeitenAuswahlInfo AllgemeineVertragsdaten
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Allgemeine Vertragsdaten",
					Schluessel = BT_Enumerationen.SeitenID.AllgemeineVertragsdaten.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AllgemeineVertragsdaten.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zu den garantierten Todesfallleistungen.
		/// </summary>
		public static BT_SeitenAuswahlInfo GarantierteTodesfallleistungen
		{
			get
			{
				// The guarantee, model calculation and effective cost pages all use kind
				// Risikoabsicherung and Printware with no filter, so each matches any product by
				// key alone.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Garantierte Todesfallleistungen",
					Schluessel = BT_Enumerationen.SeitenID.GarantierteTodesfallleistungen.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.GarantierteTodesfallleistungen.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Garantiewerten.
		/// </summary>
		public static BT_SeitenAuswahlInfo Garantiewerte
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Garantiewerte",
					Schluessel = BT_Enumerationen.SeitenID.Garantiewerte.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Garantiewerte.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Modellrechnung.
		/// </summary>
		public static BT_SeitenAuswahlInfo Modellrechnung
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Modellrechnung",
					Schluessel = BT_Enumerationen.SeitenID.Modellrechnung.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Modellrechnung.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Effektivkosten.
		/// </summary>
		public static BT_SeitenAuswahlInfo Effektivkosten
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Effektivkosten",
					Schluessel = BT_Enumerationen.SeitenID.Effektivkosten.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Effektivkosten.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Information der Pflegeoption.
		/// </summary>
		public static BT_SeitenAuswahlInfo InformationZurPflegeoption(BT_Produkt _produkt)
		{
			// Tolerates null: a null product counts as not bAV and gets the Pflegeoption label.
			// The key is the same in both cases; only the label changes.
			bool _istBetriebsrente = _produkt != null && _produkt.IstBav();
			return new BT_SeitenAuswahlInfo()
			{
				GuiText = _istBetriebsrente ? "Information zur Rentenerhöhungsoption" : "Information zur Pflegeoption",
				Schluessel = BT_Enumerationen.SeitenID.Information_Pflegeoption.ToString(),
				DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
				DokumentID = new List<string> { BT_Enumerationen.SeitenID.Information_Pflegeoption.ToString() },
				Dokumentenquelle = BT_ST_Dokumentquelle.Printware
			};
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Investmentrente.
		/// </summary>
		public static BT_SeitenAuswahlInfo ZusatzinformationInvestmentrente
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Zusatzinformation investmentorientierte Rentenphase",
					Schluessel = BT_Enumerationen.SeitenID.ZusatzinformationInvestmentorientierteRentenphase.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.ZusatzinformationInvestmentorientierteRentenphase.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Picks the first document ID for the Allgemeine entries from the product's traits. Tests
		/// run in a fixed order and the first that applies returns; when nothing applies the result
		/// is "".
		/// </summary>
		public static string GetWiderrufsrechtDruckstuecknummer(BT_Produkt _produkt)
		{
			// A null product, or a product without a main insurance, returns "" at once, before
			// any tariff test.
			if (_produkt == null)
			{
				return "";
			}
			BT_Elementarprodukt _hauptversicherung = _produkt.GetHauptVersicherung();
			if (_hauptversicherung == null)
			{
				return "";
			}

			// Pensionskasse is tested first, so such a product gets X195 whatever its other
			// traits.
			if (_produkt.IstPensionskasse())
			{
				return "X195";
			}


			// A Kapitalisierungstarif gets X192 for NLV and X198 for NBL. One that is neither
			// falls through, and because the NLV and NBL tests below fail again, it ends with "".
			if (_produkt.IstKapitalisierungsTarif())
			{
				if (_produkt.IstNlv())
				{
					return "X192";
				}
				else if (_produkt.IstNbl())
				{
					return "X198";
				}
			}

			// The flag is set for a risk tariff whose main insurance is not both IstN and lifelong
			// capital life, or when IstPflegeRente, IstBUSelbstaendig, IstSofortbeginnendeRente or
			// IstNES holds. Example: an NLV risk tariff whose main insurance passes IstN but is
			// not lifelong capital life sets the flag and returns X190_001.
			bool _zusatzRUK = (_produkt.IstRisikoTarif() && (!_hauptversicherung.IstN() || !_hauptversicherung.IstLebenslangerKapitallebensTarif())) ||
								(_produkt.IstPflegeRente() || _produkt.IstBUSelbstaendig() || _hauptversicherung.IstSofortbeginnendeRente() || _hauptversicherung.IstNES());

			if (_produkt.IstNlv())
			{
				// NLV gives X190, or X190_001 when the flag is set; NBL below follows the same
				// pattern with X194.
				return !_zusatzRUK ? "X190" : "X190_001";
			}
			if (_produkt.IstNbl())
			{
				return !_zusatzRUK ? "X194" : "X194_001";
			}
			// Any other company yields "". The Allgemeine factories put this value into DokumentID
			// anyway, and ErstelleDokumentAnforderungen later skips blank IDs.
			return "";
		}
		/// <summary>
		/// Uses its own key and filters on the Pensionskasse route and Sparte Leben_010. X196_12 is
		/// the second document ID, after the computed withdrawal number.
		/// </summary>
		public static BT_SeitenAuswahlInfo AllgemeineUndZusaetzlicheInformationenNPK(BT_Produkt _produkt)
		{
			return new BT_SeitenAuswahlInfo()
			{
				GuiText = "Allgemeine und zusätzliche Informationen",
				Schluessel = BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationenNPK.ToString(),
				DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
				DokumentID = new List<string> { GetWiderrufsrechtDruckstuecknummer(_produkt), "X196_12" },
				Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
				Sparte = BT_ST_Sparte.Leben_010,
				Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Pensionskasse
			};
		}
		/// <summary>
		/// The company filter is NLV, which gets the special case in the life IsEqual. X191 is the
		/// second document ID.
		/// </summary>
		public static BT_SeitenAuswahlInfo AllgemeineUndZusaetzlicheInformationenNLV(BT_Produkt _produkt)
		{
			return new BT_SeitenAuswahlInfo()
			{
				GuiText = "Allgemeine und zusätzliche Informationen",
				Schluessel = BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationen.ToString(),
				DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
				DokumentID = new List<string> { GetWiderrufsrechtDruckstuecknummer(_produkt), "X191" },
				Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
				KonzernGesellschaft = BT_ST_Konzerngesellschaft.NLV,
				Sparte = BT_ST_Sparte.Leben_010
			};
		}

		/// <summary>
		/// Same key and Sparte as the NLV entry, but a different group company and X196_10 as the
		/// second ID, so only the company test separates them. For a product passing IstNlv, the
		/// NLV entry, listed first in Alle, wins.
		/// </summary>
		public static BT_SeitenAuswahlInfo AllgemeineUndZusaetzlicheInformationenNBL(BT_Produkt _produkt)
		{
			return new BT_SeitenAuswahlInfo()
			{
				GuiText = "Allgemeine und zusätzliche Informationen",
				Schluessel = BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationen.ToString(),
				DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
				DokumentID = new List<string> { GetWiderrufsrechtDruckstuecknummer(_produkt), "X196_10" },
				Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
				KonzernGesellschaft = BT_ST_Konzerngesellschaft.EVRADORKrankenversicherung_NKV,
				Sparte = BT_ST_Sparte.Leben_010
			};
		}

		/// <summary>
		/// Kapitalisierungstarif variant under its own key, with the NLV company filter and X197 as
		/// the second ID.
		/// </summary>
		public static BT_SeitenAuswahlInfo AllgemeineUndZusaetzlicheInformationenKapitalisierungstarifeNLV(BT_Produkt _produkt)
		{
			return new BT_SeitenAuswahlInfo()
			{
				GuiText = "Allgemeine und zusätzliche Informationen (Kapitalisierungstarif)",
				Schluessel = BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationenKapitalisierungstarife.ToString(),
				DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
				DokumentID = new List<string> { GetWiderrufsrechtDruckstuecknummer(_produkt), "X197" },
				Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
				KonzernGesellschaft = BT_ST_Konzerngesellschaft.NLV,
				Sparte = BT_ST_Sparte.Leben_010
			};
		}
		/// <summary>
		/// Counterpart with X199; separated from the entry above only by the group-company filter.
		/// </summary>
		public static BT_SeitenAuswahlInfo AllgemeineUndZusaetzlicheInformationenKapitalisierungstarifeNBL(BT_Produkt _produkt)
		{
			return new BT_SeitenAuswahlInfo()
			{
				GuiText = "Allgemeine und zusätzliche Informationen (Kapitalisierungstarif)",
				Schluessel = BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationenKapitalisierungstarife.ToString(),
				DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
				DokumentID = new List<string> { GetWiderrufsrechtDruckstuecknummer(_produkt), "X199" },
				Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
				KonzernGesellschaft = BT_ST_Konzerngesellschaft.EVRADORKrankenversicherung_NKV,
				Sparte = BT_ST_Sparte.Leben_010
			};
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation fürdie allgemeinen und zusätzlichen Informationen gemäß § 7 Abs. 1 und Abs. 6 VVG-InfoV.
		/// </summary>
		public static BT_SeitenAuswahlInfo AllgemeineUndZusaetzlicheInformationenKranken
		{
			get
			{
				// The document ID is a literal string rather than an enum call. It equals the key
				// string only as long as the enum member keeps that name.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Allgemeine und zusätzliche Informationen für die Krankenversicherung",
					Schluessel = BT_Enumerationen.SeitenID.AllgemeineUndZusaetzlicheInformationen.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { "AllgemeineUndZusaetzlicheInformationen" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Bedingungen,
					Sparte = BT_ST_Sparte.Krankenversicherung_020
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation fürdie Versicherungsbedingungen.
		/// </summary>
		public static BT_SeitenAuswahlInfo Vertragsbedingungen
		{
			get
			{
				// Life conditions: source Bedingungen, Sparte Leben_010. The Kranken entry below
				// shares its key and document ID.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Vertragsbedingungen",
					Schluessel = BT_Enumerationen.SeitenID.Vertragsbedingungen.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Vertragsbedingungen.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Bedingungen,
					Sparte = BT_ST_Sparte.Leben_010
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation fürdie Versicherungsbedingungen.
		/// </summary>
		public static BT_SeitenAuswahlInfo VertragsbedingungenKranken
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Vertragsbedingungen für die Krankenversicherung",
					Schluessel = BT_Enumerationen.SeitenID.Vertragsbedingungen.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Vertragsbedingungen.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Bedingungen,
					Sparte = BT_ST_Sparte.Krankenversicherung_020
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation fürdie Versicherungsbedingungen für die Unfallversicherung.
		/// </summary>
		public static BT_SeitenAuswahlInfo ProduktinformationsblattUndVertragsbedingungenUnfall
		{
			get
			{
				// Key ProduktinformationsblattUndVertragsbedingungen, but document ID
				// Vertragsbedingungen, which links it to the conditions entries in document-ID
				// searches.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Produktinformationsblatt und Vertragsbedingungen",
					Schluessel = BT_Enumerationen.SeitenID.ProduktinformationsblattUndVertragsbedingungen.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Vertragsbedingungen.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Bedingungen,
					Sparte = BT_ST_Sparte.Sach_Haftpflicht_Unfall
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Vergütungsvereinbarung.
		/// </summary>
		public static BT_SeitenAuswahlInfo Verguetungsvereinbarung(BT_TAA _taa)
		{
			// Keeps a fixed GUI label and, for bAV life products with a route, sets a
			// table-of-contents label naming route and Zusageform.
			BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo()
			{
				GuiText = "Vergütungsvereinbarung",
				Schluessel = BT_Enumerationen.SeitenID.Verguetungsvereinbarung.ToString(),
				DokumentArt = BT_ST_DokumentartID.Andere,
				DokumentID = new List<string> { BT_Enumerationen.SeitenID.Verguetungsvereinbarung.ToString() },
				Dokumentenquelle = BT_ST_Dokumentquelle.Printware
			};
			// Only the first life product decides. Without one, or when it is not bAV, the
			// table-of-contents label falls back to "Vergütungsvereinbarung".
			BT_Produkt _lebenProdukt = _taa.GetErstesLebenProdukt();
			if (_lebenProdukt != null && _lebenProdukt.IstBav())
			{
				string _zusageart = string.Empty;
				if (_lebenProdukt.BAV.Zusageform == BT_ST_Zusageform.Beitragsorientierte_02)
				{
					_zusageart = "Beitragsorientierte Leistungszusage";
				}
				else if (_lebenProdukt.BAV.Zusageform == BT_ST_Zusageform.BeitragszusageMitMindestleistung_01)
				{
					_zusageart = "Beitragszusage mit Mindestleistung";
				}
				// Without a route value, the label stays unset even when the Zusageform is known.
				if (_lebenProdukt.BAV.Durchfuehrungsweg.HasValue)
				{
					// Example: Zusageform Beitragsorientierte_02 and route text T give
					// "Vereinbarung T (Beitragsorientierte Leistungszusage)".
					_info.DruckTextFuerInhaltsverzeichnis = "Vereinbarung " + BT_EnumToString.Durchfuehrungsweg(_lebenProdukt.BAV.Durchfuehrungsweg) + " (" + _zusageart + ")";
				}
			}
			return _info;
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die ZusatzvereinbarungBav.
		/// </summary>
		public static BT_SeitenAuswahlInfo ZusatzvereinbarungBav(BT_Produkt produkt)
		{
			// Starts with "Zusatzvereinbarung" and, for bAV products, appends the route and an
			// optional tax-paragraph suffix to the GUI label.
			BT_SeitenAuswahlInfo _info = new BT_SeitenAuswahlInfo()
			{
				GuiText = "Zusatzvereinbarung",
				Schluessel = BT_Enumerationen.SeitenID.ZusatzvereinbarungBav.ToString(),
				DokumentArt = BT_ST_DokumentartID.Andere,
				DokumentID = new List<string> { BT_Enumerationen.SeitenID.ZusatzvereinbarungBav.ToString() },
				Dokumentenquelle = BT_ST_Dokumentquelle.Printware
			};
			if (produkt != null && produkt.IstBav())
			{
				// Appends to the GUI label only. The table-of-contents label is never set here, so
				// it falls back to this extended text.
				_info.GuiText = _info.GuiText + " " + BT_EnumToString.Durchfuehrungsweg(produkt.BAV.Durchfuehrungsweg);
				// § 40b is tested before § 3.63, so a product passing both checks gets only the §
				// 40b suffix.
				if (produkt.IstDirektversicherungNach40B())
				{
					_info.GuiText = _info.GuiText + " § 40b EStG";
				}
				else if (produkt.IstDirektversicherungNach363())
				{
					_info.GuiText = _info.GuiText + " § 3.63 EStG";
				}
			}
			return _info;
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Zuzahlungen bAV.
		/// </summary>
		public static BT_SeitenAuswahlInfo ZuzahlungBav
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Zuzahlungen bAV",
					Schluessel = BT_Enumerationen.SeitenID.ZuzahlungBav.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.ZuzahlungBav.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur DaxRente Vereinbarung Abtretung Wahlrecht.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA462AbtretungWahlrecht
		{
			get
			{
				// Printware, but still sets a DruckstueckNummer, unlike most Printware entries.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "DAX®-Rente Vereinbarung Abtretung Wahlrecht",
					Schluessel = BT_Enumerationen.SeitenID.BA462.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA462.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA462.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Information zur BA510 Tarifoptimierung.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA510InfoTarifoptimierungBav
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Information zur Tarifoptimierung",
					Schluessel = BT_Enumerationen.SeitenID.BA510.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA510.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA510.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die BA511 Information zum Finanzierungszeitraum.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA511InfoFinanzierungszeitraum
		{
			// Not yielded by Alle, so only direct callers of this property receive it.
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Information zum Finanzierungszeitraum",
					Schluessel = BT_Enumerationen.SeitenID.BA511.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA511.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA511.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Information zur BA865 Tarifinformation Direktversicherung.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA865TarifInfoDirektversicherung
		{
			// Sets no GuiText, so both labels are null; also absent from Alle.
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					Schluessel = BT_Enumerationen.SeitenID.BA865.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA865.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA865.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Information zur BA865 Tarifinformation für die Unterstuetzungskasse Evrador.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA865TarifInfoUnterstuetzungskasse
		{
			// Keyed BA865_001; like the entry above, it sets no label and no filter.
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					Schluessel = BT_Enumerationen.SeitenID.BA865_001.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA865_001.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA865_001.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur Information zum BA640 Allgemeiner Leistungsplan Bolz.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA640AllgemeinerLeistungsplanBolz
		{
			get
			{
				// Sets the Unterstuetzungskasse_aktiv route filter, so the life IsEqual accepts it
				// only for products whose BAV part has that route.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Allgemeiner Leistungsplan RALDATOR Bolz",
					Schluessel = BT_Enumerationen.SeitenID.BA640.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA640.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse_aktiv,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA640.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur BA641 Allgemeiner Leistungsplan Lz.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA641AllgemeinerLeistungsplanLz
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Allgemeiner Leistungsplan RALDATOR Lz",
					Schluessel = BT_Enumerationen.SeitenID.BA641.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA641.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse_aktiv,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA641.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt der BA644, Beitrittserklaerung der RALDATOR.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA644BeitrittserklaerungRaldator
		{
			get
			{
				// Printware with the same route filter as BA640, but without a print number.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Beitrittserklärung zur RALDATOR",
					Schluessel = BT_Enumerationen.SeitenID.BA644.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA644.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware,
					Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse_aktiv
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt der BA651, Satzung der RALDATOR.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA651SatzungRaldator
		{
			get
			{
				// BA651 to BA653 follow the BA640 pattern: source Drucken, route filter
				// Unterstuetzungskasse_aktiv, and a print number equal to the key.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Satzung der NÜRNBERGER überbetriebliche Versorgungskasse e.V.",
					Schluessel = BT_Enumerationen.SeitenID.BA651.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA651.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse_aktiv,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA651.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt der BA652, Gebührenordnung der RALDATOR.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA652GebuehrenordnungRaldator
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Gebührenordnung der NÜRNBERGER überbetriebliche Versorgungskasse e.V.",
					Schluessel = BT_Enumerationen.SeitenID.BA652.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA652.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse_aktiv,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA652.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt der BA653, Beantragung Teildynamische Überschussrente für die RALDATOR.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA653BeantragungTeildynamischeUeberschussrente
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Beantragung teildyn. Überschussrente",
					Schluessel = BT_Enumerationen.SeitenID.BA653.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA653.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Unterstuetzungskasse_aktiv,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA653.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur BA818, Grenzgängervereinbarung Schweiz.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA818_Grenzgaengervereinbarung
		{
			get
			{
				// Route filter BT_ST_Durchfuehrungsweg.andere: only products whose BAV route has
				// that value match.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Zweckbindungsvereinbarung Grenzgänger Schweiz",
					Schluessel = BT_Enumerationen.SeitenID.BA818.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA818.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware,
					Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.andere
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für den druckbaren IS020-Antrag.
		/// </summary>
		public static BT_SeitenAuswahlInfo MerkblattDatenverarbeitung
		{
			get
			{
				// Key, document ID and print number are all IS020.
				return new BT_SeitenAuswahlInfo
				{
					GuiText = "Merkblatt Datenverarbeitung",
					Schluessel = BT_Enumerationen.SeitenID.IS020.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.IS020.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.IS020.ToString()
				};
			}
		}

		public static BT_SeitenAuswahlInfo Dienstleisterliste
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Dienstleisterliste",
					Schluessel = BT_Enumerationen.SeitenID.IS023_001.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.IS023_001.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.IS023_001.ToString()
				};
			}
		}
		public static BT_SeitenAuswahlInfo IS023_002
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Dienstleisterliste",
					Schluessel = BT_Enumerationen.SeitenID.IS023_002.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.IS023_002.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.IS023_002.ToString()
				};
			}
		}

		public static BT_SeitenAuswahlInfo BA874VersorgungsberechtigungImTodesfall
		{
			get
			{
				// Printware without a print number, keyed BA874.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Versorgungsberechtigung im Todesfall",
					Schluessel = BT_Enumerationen.SeitenID.BA874.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA874.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}
		public static BT_SeitenAuswahlInfo Verzichtserklaerung
		{
			get
			{
				// Key and document ID differ: Create needs the Verzichtserklaerung key, while
				// CreateMitDokId finds this entry by KV100_005.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Verzichtserklärung",
					Schluessel = BT_Enumerationen.SeitenID.Verzichtserklaerung.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV100_005" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		public static BT_SeitenAuswahlInfo AntragSterbegeld
		{
			get
			{
				// The literal LV019 serves as key and document ID; no print number is set.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "PDF-Antrag Sterbegeld",
					Schluessel = "LV019",
					DokumentArt = BT_ST_DokumentartID.Antragsdokumente,
					DokumentID = new List<string> { "LV019" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		public static BT_SeitenAuswahlInfo Y652
		{
			get
			{
				// Literal key and document ID Y652; Y653 below is built the same way.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Kundeninformation (Weltalor Versicherung AG)",
					Schluessel = "Y652",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "Y652" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo Y653
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Maklerauftrag (Weltalor Versicherung AG)",
					Schluessel = "Y653",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "Y653" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo LV005_511
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "LV005_511 Selbstständige BU-Versicherung",
					Schluessel = "LV005_511",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "LV005_511" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo Mitgliedserklaerung
		{
			get
			{
				// Mitgliedserklaerung, its freiwillige variant and AngabenFeststellungFamilienvers
				// use their own names as literal key and document ID.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Mitgliedserklärung",
					Schluessel = "Mitgliedserklaerung",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "Mitgliedserklaerung" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo MitgliedserklaerungFreiwVers
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Mitgliedserklärung freiwillige Versicherung",
					Schluessel = "MitgliedserklaerungFreiwVers",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "MitgliedserklaerungFreiwVers" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo AngabenFeststellungFamilienvers
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Angaben zur Feststellung der Familienversicherung",
					Schluessel = "AngabenFeststellungFamilienvers",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "AngabenFeststellungFamilienvers" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo VertragsspezifischeInformationen
		{
			get
			{
				// Kranken-side entry from Bedingungen with Sparte Krankenversicherung_020, so it
				// does not match a life product with Sparte Leben_010.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Vertragsspezifische Informationen",
					Schluessel = BT_Enumerationen.SeitenID.VertragsspezifischeInformationen.ToString(),
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.VertragsspezifischeInformationen.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Bedingungen,
					Sparte = BT_ST_Sparte.Krankenversicherung_020
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV029
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Die private Pflegepflichtversicherung",
					Schluessel = "KV029",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV029" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		public static BT_SeitenAuswahlInfo KV079
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Wieviel Pflege können Sie sich leisten?",
					Schluessel = "KV079",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV079" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		/// <summary>
		/// KV278 and KV278_008 share the GUI label; only key and document ID differ, so the
		/// caller's key decides.
		/// </summary>
		public static BT_SeitenAuswahlInfo KV278_008
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Pflegetagegeldversicherung (Kundeninfo)",
					Schluessel = "KV278_008",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV278_008" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV278
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Pflegetagegeldversicherung (Kundeninfo)",
					Schluessel = "KV278",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV278" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV282
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "NÜRNBERGER Pflegjalvenex (Kundeninfo)",
					Schluessel = "KV282",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV282" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV391_011
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Kompakttarife EG, EG+, MEG mit ZAZ, ZV",
					Schluessel = "KV391_011",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV391_011" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV391_001
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Kompakttarife EG, EG+, MEG mit ZAZ, ZV",
					Schluessel = "KV391_001",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV391_001" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV391_008
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Zahntarife ZR, ZEP80 und ZV",
					Schluessel = "KV391_008",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV391_008" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV391
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Zahntarife ZR, ZEP80 und ZV",
					Schluessel = "KV391",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV391" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV454_008
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Im Krankenhaus in den besten Händen",
					Schluessel = "KV454_008",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV454_008" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV454
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Im Krankenhaus in den besten Händen",
					Schluessel = "KV454",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV454" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV169_008
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Kundeninfo Tarif SZU",
					Schluessel = "KV169_008",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV169_008" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV169
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Kundeninfo Tarif SZU",
					Schluessel = "KV169",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV169" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV170
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Leistungsbeschreibung Tarif SZU",
					Schluessel = "KV170",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV170" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV052_001
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Vorsorgetarife PRO, FIT",
					Schluessel = "KV052_001",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV052_001" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV386_008
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Kundeninfo Krankentagegeld",
					Schluessel = "KV386_008",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV386_008" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		public static BT_SeitenAuswahlInfo KV386
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Kundeninfo Krankentagegeld",
					Schluessel = "KV386",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "KV386" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		/// <summary>
		/// Kind Risikoabsicherung, source Drucken; key, document ID and print number are all
		/// GN193_002.
		/// </summary>
		public static BT_SeitenAuswahlInfo GN193_002
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "GN193_002 BUZextra Zusatzvereinbarung für die Berufsunfähigkeits(zusatz)versicherung",
					DokumentArt = BT_ST_DokumentartID.Risikoabsicherung,
					Schluessel = BT_Enumerationen.SeitenID.GN193_002.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.GN193_002.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = BT_Enumerationen.SeitenID.GN193_002.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt der BA642, Verpfändungsvereinbarung der RALDATOR.
		/// </summary>
		public static BT_SeitenAuswahlInfo BA642VerpfaendungsvereinbarungRaldator
		{
			get
			{
				// Printware, yet with a print number equal to the key BA642.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Verpfändungsvereinbarung RALDATOR",
					DokumentArt = BT_ST_DokumentartID.Andere,
					Schluessel = BT_Enumerationen.SeitenID.BA642.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA642.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware,
					DruckstueckNummer = BT_Enumerationen.SeitenID.BA642.ToString()
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für den Vorschlag zur Auslagerung von Versorgungsverpflichtungen.
		/// </summary>
		public static BT_SeitenAuswahlInfo VorschlagAuslagerung
		{
			get
			{
				// The outsourcing pages from here to AuslagerungMerkblaetterVerzeichnis are
				// Printware with kind Allgemein and no filter.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Vorschlag zur Auslagerung von Versorgungsverpflichtungen",
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					Schluessel = BT_Enumerationen.SeitenID.AuslagerungVersorgungsverpflichtungen.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AuslagerungVersorgungsverpflichtungen.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für den Hinweis zum Versorgungsvorschlag TALDAZA.
		/// </summary>
		public static BT_SeitenAuswahlInfo HinweisVorschlagTaldaza
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Hinweis zum Versorgungsvorschlag TALDAZA",
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					Schluessel = BT_Enumerationen.SeitenID.VersorgungsvorschlagTaldaza.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.VersorgungsvorschlagTaldaza.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für d en Hinweis zum Versorgungsvorschlag RALDATOR.
		/// </summary>
		public static BT_SeitenAuswahlInfo HinweisVorschlagRaldator
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Hinweis zum Versorgungsvorschlag RALDATOR",
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					Schluessel = BT_Enumerationen.SeitenID.VersorgungsvorschlagRaldator.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.VersorgungsvorschlagRaldator.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für allgemeine Informationen zur Pensionszusageauslagerung - Kurzinformation.
		/// </summary>
		public static BT_SeitenAuswahlInfo AuslagerungKurzinfo
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Allgemeine Informationen zur Pensionszusageauslagerung - Kurzinformation",
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					Schluessel = BT_Enumerationen.SeitenID.AuslagerungKurzinformation.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AuslagerungKurzinformation.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für allgemeine Informationen zur Pensionszusageauslagerung - Verzeichnis Merkblätter.
		/// </summary>
		public static BT_SeitenAuswahlInfo AuslagerungMerkblaetterVerzeichnis
		{
			get
			{
				// The instance AktualisiereDokAnforderungen compares against this Schluessel to
				// trigger the leaflet update, so any other entry given the same key would trigger
				// it too.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Allgemeine Informationen zur Pensionszusageauslagerung - Merkblätter",
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					Schluessel = BT_Enumerationen.SeitenID.AuslagerungMerkblaetter.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AuslagerungMerkblaetter.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Gibt die Merkblatt-Schlüssel alle für das Angebot erlaubten Seiten zurück.
		/// </summary>
		/// <param name="taa">das Angebot</param>
		/// <param name="produkt">das Lebenprodukt</param>
		/// <returns>alle für das Angebot erlaubten AuslagerungMerkblaetter-Schlüssel (BA725, BA726 usw.)</returns>
		public static BT_SeitenAuswahlInfo AuslagerungMerkblaetter(BT_TAA taa, BT_Produkt produkt)
		{
			// No Schluessel is set, so it stays null and no search can find this descriptor.
			// ToList runs the iterator once, which fixes the leaflet list at creation time.
			return new BT_SeitenAuswahlInfo()
			{
				GuiText = "Alle erlaubten Merkblätter",
				DokumentArt = BT_ST_DokumentartID.Allgemein,
				DokumentID = GetAuslagerungMerkblaetter(taa, produkt).ToList(),
				Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
			};
		}

		/// <summary>
		/// Lazy iterator over leaflet keys in the fixed order BA725, BA726, BA727, BA728, PF846380,
		/// BA730, BA732, BA733, BA734, BA735. Each key is yielded only when its BT_Basis check
		/// allows it.
		/// </summary>
		private static IEnumerable<string> GetAuslagerungMerkblaetter(BT_TAA taa, BT_Produkt produkt)
		{
			// The person stays null when taa or produkt is null, when there is no main insurance,
			// or when the partner found is not a BT_Person. It is passed to the BA733 and BA734
			// checks either way.
			BT_Person _person = null;
			if (taa != null && produkt != null)
			{
				BT_Elementarprodukt _hauptversicherung = produkt.GetHauptVersicherung();
				if (_hauptversicherung != null)
				{
					// Das Merkblatt bezieht sich auf den Ehepartner des Versicherten, der nach der
					// zusätzlich bestehenden Arbeitgeberabfindung fragt.
					// Die Angabe eines getrennten Ehepartners ist daher keine Voraussetzung für die
					// Anzeige dieses Merkblatts. Es kann daher ohne weiteres angezeigt werden, wenn
					// er auch gar nicht vorhanden ist.
					_person = taa.GetPartner(_hauptversicherung.VersichertePerson) as BT_Person;
				}
			}

			// The checks run even when produkt is null; how they treat null depends on BT_Basis.
			if (BT_Basis.IstBA725Erlaubt(produkt))
			{
				yield return BT_Enumerationen.BT_AuslagerungMerkblaetter.BA725.ToString();
			}
			if (BT_Basis.IstBA726Erlaubt(produkt))
			{
				yield return BT_Enumerationen.BT_AuslagerungMerkblaetter.BA726.ToString();
			}
			if (BT_Basis.IstBA727Erlaubt(produkt))
			{
				yield return BT_Enumerationen.BT_AuslagerungMerkblaetter.BA727.ToString();
			}
			if (BT_Basis.IstBA728Erlaubt(produkt))
			{
				yield return BT_Enumerationen.BT_AuslagerungMerkblaetter.BA728.ToString();
			}
			if (BT_Basis.IstPF846380Erlaubt(produkt))
			{
				yield return BT_Enumerationen.BT_AuslagerungMerkblaetter.PF846380.ToString();
			}
			// BA730 is the only check that takes the TAA instead of the product.
			if (BT_Basis.IstBA730Erlaubt(taa))
			{
				yield return BT_Enumerationen.BT_AuslagerungMerkblaetter.BA730.ToString();
			}
			if (BT_Basis.IstBA732Erlaubt(produkt))
			{
				yield return BT_Enumerationen.BT_AuslagerungMerkblaetter.BA732.ToString();
			}

			// BA733 and BA734 also receive the partner person resolved above, which may be null.
			if (BT_Basis.IstBA733Erlaubt(produkt, _person))
			{
				yield return BT_Enumerationen.BT_AuslagerungMerkblaetter.BA733.ToString();
			}
			if (BT_Basis.IstBA734Erlaubt(produkt, _person))
			{
				yield return BT_Enumerationen.BT_AuslagerungMerkblaetter.BA734.ToString();
			}
			if (BT_Basis.IstBA735Erlaubt(produkt))
			{
				yield return BT_Enumerationen.BT_AuslagerungMerkblaetter.BA735.ToString();
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für Angebote bezüglich Naturgewalten
		/// </summary>
		public static BT_SeitenAuswahlInfo AngebotTaldaza
		{
			get
			{
				// The two offer pages here and below are Printware with kind Allgemein and no
				// filter, each under its own key.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Angebot TALDAZA",
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					Schluessel = BT_Enumerationen.SeitenID.AngebotTaldaza.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AngebotTaldaza.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für Angebote der RALDATOR überbetriebliche Versorgungskasse e.V.
		/// </summary>
		public static BT_SeitenAuswahlInfo AngebotRaldator
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Angebot RALDATOR",
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					Schluessel = BT_Enumerationen.SeitenID.AngebotRaldator.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AngebotRaldator.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für den Pensionsplan L2
		/// </summary>
		public static BT_SeitenAuswahlInfo BA747PensionsplanL2
		{
			get
			{
				// BA747, BA751 and BA786 are application documents from Drucken with no print
				// number set.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Pensionsplan L2",
					DokumentArt = BT_ST_DokumentartID.Antragsdokumente,
					Schluessel = BT_Enumerationen.SeitenID.BA747.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA747.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für den Pensionsplan L
		/// </summary>
		public static BT_SeitenAuswahlInfo BA751PensionsplanL
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Pensionsplan L",
					DokumentArt = BT_ST_DokumentartID.Antragsdokumente,
					Schluessel = BT_Enumerationen.SeitenID.BA751.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA751.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation zur "Vereinbarung für die ganz- oder teilweise Auslagerung von PensionsVersorgungsverpflichtungen AG-AN"
		/// </summary>
		public static BT_SeitenAuswahlInfo BA786VereinbarungVersorgungsverpflichtungen
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Vereinbarung für Auslagerung Versorgungsverpflichtungen AG-AN",
					DokumentArt = BT_ST_DokumentartID.Antragsdokumente,
					Schluessel = BT_Enumerationen.SeitenID.BA786.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BA786.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		public static BT_SeitenAuswahlInfo AntragsbegleitscheinTelviVia
		{
			get
			{
				// This entry and the consultation record below are Printware; their kinds differ,
				// Antragsdokumente versus Beratungsdokumente.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "FG Antragsbegleitschein",
					DokumentArt = BT_ST_DokumentartID.Antragsdokumente,
					Schluessel = BT_Enumerationen.SeitenID.AntragsbegleitscheinTelviVia.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.AntragsbegleitscheinTelviVia.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		public static BT_SeitenAuswahlInfo BeratungsprotokollTelviVia
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "FG Beratungsprotokoll",
					DokumentArt = BT_ST_DokumentartID.Beratungsdokumente,
					Schluessel = BT_Enumerationen.SeitenID.BeratungsprotokollTelviVia.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BeratungsprotokollTelviVia.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		public static BT_SeitenAuswahlInfo SonderblattFuerDUKlauselFuerSoldatenNBL
		{
			get
			{
				// The GUI label does not follow the member name; the key comes from
				// SonderblattFuerDUKlauselFuerSoldaten.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Kundenanschreiben",
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					Schluessel = BT_Enumerationen.SeitenID.SonderblattFuerDUKlauselFuerSoldaten.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.SonderblattFuerDUKlauselFuerSoldaten.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		public static BT_SeitenAuswahlInfo Absicherungsvorschlag
		{
			get
			{
				// The print number LV005_640 differs from the key, so here DruckstueckNummer
				// cannot be derived from Schluessel.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Absicherungsvorschlag",
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					Schluessel = BT_Enumerationen.SeitenID.Absicherungsvorschlag.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.Absicherungsvorschlag.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware,
					DruckstueckNummer = "LV005_640"
				};
			}
		}

		public static BT_SeitenAuswahlInfo ErgebnisseSteuerrechnung
		{
			get
			{
				// The key comes from SeitenID.ErgebisseSteuerrechnung, whose name differs from
				// this property's, so Create must be given the enum's text.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Ergebnisse nach Steuer/SV",
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					Schluessel = BT_Enumerationen.SeitenID.ErgebisseSteuerrechnung.ToString(),
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.ErgebisseSteuerrechnung.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		public static BT_SeitenAuswahlInfo VeraenderungsmeldungGruppenvertrag
		{
			get
			{
				// The BA026, BA272 and BA276 entries use the literal number as key, document ID
				// and print number.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Veränderungsmeldung zum Gruppenvertrag",
					Schluessel = "BA026",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "BA026" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = "BA026"
				};
			}
		}
		public static BT_SeitenAuswahlInfo AufnahmeantragUfbUmu
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Aufnahmeantrag UFB/UMU",
					Schluessel = "BA272",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "BA272" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = "BA272"
				};
			}
		}
		public static BT_SeitenAuswahlInfo AufnahmeantragBaf
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Aufnahmeantrag BAF",
					Schluessel = "BA276",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "BA276" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = "BA276"
				};
			}
		}
		public static BT_SeitenAuswahlInfo Verbandsprofil
		{
			get
			{
				// Key Verbandsprofil, but document ID and print number BA115_004, so
				// CreateMitDokId needs the number.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Verbandsprofil",
					Schluessel = "Verbandsprofil",
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string> { "BA115_004" },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken,
					DruckstueckNummer = "BA115_004"
				};
			}
		}
		#region KV-Nummern

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für "BKV-Tarif Prospekt"
		/// </summary>
		public static BT_SeitenAuswahlInfo KV803
		{
			// The KV8xx entries in this region are not yielded by Alle; they reach requirements
			// only when a caller uses the property directly.
			get
			{
				return new BT_SeitenAuswahlInfo
				{
					GuiText = "Prospekt bKV",
					Schluessel = BT_Enumerationen.SeitenID.KV803.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.KV803.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues objekt für die Seiteninformation für die bKV-TariF Kundeninfo "KV805"
		/// </summary>
		public static BT_SeitenAuswahlInfo KV805
		{
			get
			{
				return new BT_SeitenAuswahlInfo
				{
					GuiText = "Kundeninfo bKV",
					Schluessel = BT_Enumerationen.SeitenID.KV805.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.KV805.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die bKV Tarif Info an den Arbeitgeber "KV826"
		/// </summary>
		public static BT_SeitenAuswahlInfo KV826
		{
			get
			{
				return new BT_SeitenAuswahlInfo
				{
					GuiText = "Informationsblatt für den Arbeitgeber - Tarife KOMP/KOMPZ",
					Schluessel = BT_Enumerationen.SeitenID.KV826.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.KV826.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die bKV Tarif Info an den Arbeitgeber "KV827"
		/// </summary>
		public static BT_SeitenAuswahlInfo KV827
		{
			get
			{
				return new BT_SeitenAuswahlInfo
				{
					GuiText = "Informationsblatt für den Arbeitgeber - Tarif CARE",
					Schluessel = BT_Enumerationen.SeitenID.KV827.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.KV827.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die bKV Tarif Info an den Arbeitgeber "KV825"
		/// </summary>
		public static BT_SeitenAuswahlInfo KV825
		{
			get
			{
				return new BT_SeitenAuswahlInfo
				{
					GuiText = "Informationsblatt für den Arbeitgeber",
					Schluessel = BT_Enumerationen.SeitenID.KV825.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.KV825.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Leistungsbeschreibung.
		/// </summary>
		public static BT_SeitenAuswahlInfo Leistungsbeschreibung
		{
			get
			{
				// Printware with kind Allgemein, unlike the Drucken KV entries around it, and
				// likewise not in Alle.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Leistungsbeschreibung",
					Schluessel = BT_Enumerationen.SeitenID.BkvLeistungsbeschreibung.ToString(),
					DokumentArt = BT_ST_DokumentartID.Allgemein,
					DokumentID = new List<string> { BT_Enumerationen.SeitenID.BkvLeistungsbeschreibung.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Printware
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die bKV Tarif Info an den Arbeitgeber "KV813"
		/// </summary>
		public static BT_SeitenAuswahlInfo KV813
		{
			get
			{
				return new BT_SeitenAuswahlInfo
				{
					GuiText = "Erfassungsbogen zu bKV",
					Schluessel = BT_Enumerationen.SeitenID.KV813.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.KV813.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für das SEPA-Lastschriftmandat.
		/// </summary>
		public static BT_SeitenAuswahlInfo X950
		{
			get
			{
				// X950 and KV661 are Drucken entries keyed by their SeitenID member, without a
				// print number.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "SEPA-Lastschriftmandat",
					Schluessel = BT_Enumerationen.SeitenID.X950.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.X950.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die Datenschutzerklärung
		/// </summary>
		public static BT_SeitenAuswahlInfo KV661
		{
			get
			{
				return new BT_SeitenAuswahlInfo
				{
					GuiText = "Datenschutzerklärung",
					Schluessel = BT_Enumerationen.SeitenID.KV661.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.KV661.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die seiteninformation Vereinbarung der Gehaltsumwandlung KV814
		/// </summary>
		public static BT_SeitenAuswahlInfo KV814
		{
			get
			{
				return new BT_SeitenAuswahlInfo
				{
					GuiText = "Vereinbarung zur Gehaltsumwandlung",
					Schluessel = BT_Enumerationen.SeitenID.KV814.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.KV814.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}


		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für den KV038_001, "Antrag für Familienangehörige".
		/// </summary>
		public static BT_SeitenAuswahlInfo KV038_001
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Antrag für Familienangehörige",
					Schluessel = BT_Enumerationen.SeitenID.KV038_001.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.KV038_001.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die ErfassungslisteMitarbeiter.
		/// </summary>
		public static BT_SeitenAuswahlInfo ErfassungslisteMitarbeiter
		{
			get
			{
				// Another Drucken entry outside Alle, reachable only through this property.
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Listenmäßige Erfassung von Mitarbeitern - Datenmeldeblatt",
					Schluessel = BT_Enumerationen.SeitenID.ErfassungslisteMitarbeiter.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.ErfassungslisteMitarbeiter.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}

		/// <summary>
		/// Instanziert ein neues Objekt für die SeitenInformation für die KV812 Checkliste zur Policierung.
		/// </summary>
		public static BT_SeitenAuswahlInfo KV812
		{
			get
			{
				return new BT_SeitenAuswahlInfo()
				{
					GuiText = "Checkliste zur Policierung",
					Schluessel = BT_Enumerationen.SeitenID.KV812.ToString(),
					DokumentArt = BT_ST_DokumentartID.Andere,
					DokumentID = new List<string>() { BT_Enumerationen.SeitenID.KV812.ToString() },
					Dokumentenquelle = BT_ST_Dokumentquelle.Drucken
				};
			}
		}
		#endregion KV-Nummern

		#endregion static calculated properties

		#region static methods

		/// <summary>
		/// Finds the first entry whose document ID list contains _dokId and whose filters fit the
		/// life product; returns null for a null ID or when nothing fits.
		/// </summary>
		public static BT_SeitenAuswahlInfo CreateMitDokId(string _dokId, BT_Produkt _lebenprodukt, BT_TAA _taa)
		{
			if (_dokId == null)
			{
				return null;
			}
			// Example: "X191" finds the NLV Allgemeine entry if the product passes its company
			// filter; "KV100_005" finds Verzichtserklaerung.
			return Alle(_lebenprodukt, _taa).FirstOrDefault(_info => _info.IsEqual(_dokId, _lebenprodukt, true));
		}

		/// <summary>
		/// Looks up by key with the life IsEqual; returns null for a null key or when no entry
		/// fits.
		/// </summary>
		public static BT_SeitenAuswahlInfo Create(string _schluessel, BT_Produkt _lebenprodukt, BT_TAA _taa)
		{
			if (_schluessel == null)
			{
				return null;
			}
			return Alle(_lebenprodukt, _taa).FirstOrDefault(_info => _info.IsEqual(_schluessel, _lebenprodukt));
		}

		/// <summary>
		/// Kranken lookup: passes null as the life product to Alle, so parameterized labels are
		/// built without it, and matching uses the Kranken IsEqual.
		/// </summary>
		public static BT_SeitenAuswahlInfo Create(string _schluessel, BT_KrankenProdukt _krankenProdukt, BT_TAA _taa)
		{
			if (_schluessel == null)
			{
				return null;
			}
			return Alle(null, _taa).FirstOrDefault(_info => _info.IsEqual(_schluessel, _krankenProdukt));
		}

		/// <summary>
		/// Unfall counterpart, using the BT_SUHVersicherung overload of IsEqual.
		/// </summary>
		public static BT_SeitenAuswahlInfo Create(string _schluessel, BT_SUHVersicherung _unfallProdukt, BT_TAA _taa)
		{
			if (_schluessel == null)
			{
				return null;
			}
			return Alle(null, _taa).FirstOrDefault(_info => _info.IsEqual(_schluessel, _unfallProdukt));
		}
		/// <summary>
		/// Generic variant: compares key and group company only, with no Sparte or route test.
		/// </summary>
		public bool IsEqual(string _schluessel, BT_Produktbaustein _produktbaustein)
		{
			if (Schluessel != _schluessel)
			{
				return false;
			}

			// When a company filter is set, a product without a Versicherungsunternehmen never
			// matches.
			if (KonzernGesellschaft != null && ((_produktbaustein.Versicherungsunternehmen == null) || (KonzernGesellschaft != _produktbaustein.Versicherungsunternehmen.Konzerngesellschaft)))
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Matches by key or, with _istDokId, by document ID, then applies the company, Sparte and
		/// route filters; each filter reads the product only when the entry sets it.
		/// </summary>
		public bool IsEqual(string _schluessel, BT_Produkt _lebenprodukt, bool _istDokId = false)
		{
			// In document-ID mode the key is ignored and a Contains test on DokumentID is used, so
			// entries whose document ID differs from their key, such as Verbandsprofil, are found
			// by the ID.
			if (_istDokId)
			{
				if (!DokumentID.Contains(_schluessel))
				{
					return false;
				}
			}
			else
			{
				if (Schluessel != _schluessel)
				{
					return false;
				}
			}
			// The life calculators carry the NLV company as PRITANIX (IstNlv answers for both).
			if (KonzernGesellschaft != null && !(KonzernGesellschaft == BT_ST_Konzerngesellschaft.NLV && _lebenprodukt.IstNlv())
				&& ((_lebenprodukt.Versicherungsunternehmen == null) || (KonzernGesellschaft != _lebenprodukt.Versicherungsunternehmen.Konzerngesellschaft)))
			{
				return false;
			}

			// Example: for the VVGInhaltsverzeichnis key, a product with Sparte Leben_010 matches
			// the first VVG entry; the Kranken and Unfall variants would fail here.
			if (Sparte != null && (Sparte != _lebenprodukt.Sparte))
			{
				return false;
			}

			// The route filter needs a BAV part: a product without one fails every entry that sets
			// Durchfuehrungsweg.
			if (Durchfuehrungsweg != null && (_lebenprodukt.BAV == null || (Durchfuehrungsweg != _lebenprodukt.BAV.Durchfuehrungsweg)))
			{
				return false;
			}

			// An entry with no company, Sparte or route set matches on the key or ID alone.
			return true;
		}

		/// <summary>
		/// Kranken overload: checks key, company and Sparte, but not the route.
		/// </summary>
		public bool IsEqual(string _schluessel, BT_KrankenProdukt _krankenProdukt)
		{
			if (Schluessel != _schluessel)
			{
				return false;
			}

			if (KonzernGesellschaft != null && ((_krankenProdukt.Versicherungsunternehmen == null) || (KonzernGesellschaft != _krankenProdukt.Versicherungsunternehmen.Konzerngesellschaft)))
			{
				return false;
			}

			if (Sparte != null && (Sparte != _krankenProdukt.Sparte))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Unfall overload, with the same checks as the Kranken one.
		/// </summary>
		public bool IsEqual(string _schluessel, BT_SUHVersicherung _unfallProdukt)
		{
			if (Schluessel != _schluessel)
			{
				return false;
			}

			if (KonzernGesellschaft != null && ((_unfallProdukt.Versicherungsunternehmen == null) || (KonzernGesellschaft != _unfallProdukt.Versicherungsunternehmen.Konzerngesellschaft)))
			{
				return false;
			}

			if (Sparte != null && (Sparte != _unfallProdukt.Sparte))
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// True only if every document ID of this entry already has a requirement for the product's
		/// ID in the Geschäftsvorgang; with an empty DokumentID list, All returns true.
		/// </summary>
		public bool DokAnforderungInGeschaeftsvorgangEnthalten(BT_Geschaeftsvorgang _geschaeftsvorgang, BT_Produktbaustein _produktbaustein)
		{
			return DokumentID.All(_dokumentID => _geschaeftsvorgang.HatDokumentanforderung(_dokumentID, _produktbaustein.ID));
		}
		/// <summary>
		/// Collects existing requirements for all document IDs of the entry. With no IDs, a null
		/// argument or a product without ID, it returns an empty list.
		/// </summary>
		public IEnumerable<BT_Dokumentanforderung> LiefereDokumentAnforderungen(BT_Geschaeftsvorgang _geschaeftsvorgang, BT_Produktbaustein _produktbaustein)
		{
			if ((DokumentID.Count > 0) && (_geschaeftsvorgang != null) && (_produktbaustein != null) && (_produktbaustein.ID != null))
			{
				// SelectMany is deferred, so the Geschäftsvorgang is queried when the result is
				// enumerated, not when this method returns.
				return DokumentID.SelectMany(_dokID => _geschaeftsvorgang.Dokumentanforderungen(_dokID, _produktbaustein.ID));
			}
			return new List<BT_Dokumentanforderung>();
		}

		/// <summary>
		/// Builds one requirement per usable document ID, each with one ArtID, one document ID, the
		/// source and the product ID.
		/// </summary>
		public List<BT_Dokumentanforderung> ErstelleDokumentAnforderungen(BT_Produktbaustein _produktbaustein)
		{
			List<BT_Dokumentanforderung> _daten = new List<BT_Dokumentanforderung>();

			foreach (string _seite in DokumentID)
			{
				// Null, empty or whitespace IDs are skipped, for example when
				// GetWiderrufsrechtDruckstuecknummer returned "".
				if (!string.IsNullOrWhiteSpace(_seite) && _seite.Length > 0)
				{
					_daten.Add(new BT_Dokumentanforderung
					  {
						  ArtID = new BT_List<BT_ST_DokumentartID>() { DokumentArt },
						  DokumentID = new BT_List<string>() { _seite },
						  Dokumentquelle = Dokumentenquelle,
						  ProduktID = _produktbaustein.ID
					  });
				}
				else if (System.Diagnostics.Debugger.IsAttached)
				{
					// A blank ID only stops an attached debugger; without one, it is left out.
					System.Diagnostics.Debugger.Break();
				}
			}
			return _daten;
		}

		/// <summary>
		/// Diese Methode aktualisiert die Dokant anhand der Liste an ungespeicherten Seitenwahl (ohne Speichern).
		/// </summary>
		/// <param name="_taa">der vollständig ausgefüllte TAA</param>
		public static void AktualisiereDokAnforderungen(BT_Produktbaustein _produktbaustein, BT_TAA _taa, string _seitenAuswahl, bool _drucken = true)
		{
			// Entry point by key: resolves the descriptor for the product's type, then adds or
			// removes its requirements in the TAA. A null product, a key that matches nothing, or
			// a product of another type does nothing.
			if (_produktbaustein != null)
			{
				// The product is tried as life, Kranken and Unfall type, in that order; the first
				// successful cast picks the Create overload.
				BT_Produkt _lebenprodukt = _produktbaustein as BT_Produkt;
				BT_KrankenProdukt _krankenprodukt = _produktbaustein as BT_KrankenProdukt;
				BT_SUHVersicherung _unfallprodukt = _produktbaustein as BT_SUHVersicherung;

				if (_lebenprodukt != null)
				{
					// A life product without an ID gets a new GUID first, because each requirement
					// stores the product ID and the add and remove tests compare it.
					if (string.IsNullOrWhiteSpace(_lebenprodukt.ID))
					{
						_lebenprodukt.ID = Guid.NewGuid().ToString();
					}
					// The TAA is both the search context and the Geschäftsvorgang that holds the
					// requirements; ?. skips the update when Create finds nothing.
					BT_SeitenAuswahlInfo.Create(_seitenAuswahl, _lebenprodukt, _taa)?.AktualisiereDokAnforderungen(_lebenprodukt, _taa, _drucken);
				}
				else if (_krankenprodukt != null)
				{
					BT_SeitenAuswahlInfo.Create(_seitenAuswahl, _krankenprodukt, _taa)?.AktualisiereDokAnforderungen(_krankenprodukt, _taa, _drucken);
				}
				else if (_unfallprodukt != null)
				{
					BT_SeitenAuswahlInfo.Create(_seitenAuswahl, _unfallprodukt, _taa)?.AktualisiereDokAnforderungen(_unfallprodukt, _taa, _drucken);
				}
			}
		}

		/// <summary>
		/// Adds this entry's requirements to _daten when _drucken is set, otherwise removes them; a
		/// null product or Geschäftsvorgang does nothing.
		/// </summary>
		public void AktualisiereDokAnforderungen(BT_Produktbaustein _produktbaustein, BT_Geschaeftsvorgang _daten, bool _drucken = true)
		{
			if (_produktbaustein == null || _daten == null)
			{
				return;
			}

			// Built fresh on each call, so the add and the remove paths both work from the entry's
			// current document IDs.
			List<BT_Dokumentanforderung> gewaehlteDokument = ErstelleDokumentAnforderungen(_produktbaustein);

			// With _drucken set but no usable IDs, control takes the removal branch, which then
			// loops over nothing.
			if (_drucken && gewaehlteDokument.Count > 0)
			{
				foreach (var anf in gewaehlteDokument)
				{
					// An existing requirement counts as the same when its first ArtID, first
					// document ID and product ID all match; nothing is added then, so selecting
					// twice creates no duplicate.
					if (!_daten.Dokumentanforderung.Any(_dA => _dA.ArtID.FirstOrDefault() == anf.ArtID.FirstOrDefault() &&
							_dA.DokumentID.FirstOrDefault() == anf.DokumentID.FirstOrDefault() &&
							_dA.ProduktID == anf.ProduktID))
					{
						_daten.Dokumentanforderung.Add(anf);
					}
				}
			}
			else
			{
				foreach (BT_Dokumentanforderung anf in gewaehlteDokument)
				{
					// Removes every stored requirement that matches on first document ID, first
					// ArtID and product ID, duplicates included.
					_daten.Dokumentanforderung.RemoveAll(_doc => _doc.DokumentID.First() == anf.DokumentID.First() && _doc.ArtID.First() == anf.ArtID.First()
						&& _doc.ProduktID == anf.ProduktID);
				}
			}

			// Selecting the leaflet index also adds the individual leaflets allowed for the case,
			// and deselecting it removes them again.
			if (this.Schluessel == BT_SeitenAuswahlInfo.AuslagerungMerkblaetterVerzeichnis.Schluessel)
			{
				// es reicht nicht aus, nur DMS-Einträge zu machen: für manche fällige Merkblätter ist in älteren Testfällen kein DMS-Abteil da
				BT_TAA _taa = _daten as BT_TAA;
				// Leaflets are handled only for a life product in a BT_TAA; other combinations
				// update just the index entry itself.
				BT_Produkt _produkt = _produktbaustein as BT_Produkt;
				if (_taa != null && _produkt != null)
				{
					// The leaflet descriptor has a null key, so in the nested call the index test
					// fails and recursion stops after one level. Its IDs come from the current
					// TAA, so deselecting removes the leaflets allowed at that moment.
					BT_SeitenAuswahlInfo.AuslagerungMerkblaetter(_taa, _produkt).AktualisiereDokAnforderungen(_produktbaustein, _daten, _drucken); // Achtung Rekursion
				}
			}
		}

		//Analyse
		public void AktualisiereDokAnforderungen(BT_Analyse _analyse, bool _drucken = true)
		{
			// Analysis variant, with no product ID involved. Adding skips any ID already contained
			// in any requirement's DokumentID list, whatever its ArtID.
			if (_drucken)
			{
				foreach (string seite in this.DokumentID)
				{
					if (!_analyse.Dokumentanforderung.Any(_x => _x.DokumentID.Contains(seite)))
					{
						_analyse.Dokumentanforderung.Add(new BT_Dokumentanforderung
						{
							ArtID = new BT_List<BT_ST_DokumentartID>() { this.DokumentArt },
							DokumentID = new BT_List<string>() { seite },
							Dokumentquelle = this.Dokumentenquelle

						});
					}
				}
			}
			else
			{
				foreach (string seite in this.DokumentID)
				{
					// RemoveAll with Contains also removes requirements that hold this ID
					// alongside other IDs.
					_analyse.Dokumentanforderung.RemoveAll(_x => _x.DokumentID.Contains(seite));
				}
			}
		}
		#endregion static methods
	}

}
