/*
 * Builds the print blocks for a page that proposes outsourcing a company pension commitment, and
 * appends each block to m_variantenListe in page order. SeiteAuslagerungVorschlag first picks the
 * product that supplies dates, persons and provisions. It then adds a logo block, a header,
 * employer data, commitment dates, provision figures and a run of BT014 blocks filled by other
 * Liefere methods of the class. LiefereBausteinBT014_A1 builds the block with the insured person
 * and an optional second person. Each block is a named template with a report variant number, a
 * spacing and name/value pairs, and missing data mostly prints as an empty string. The order of
 * the Add calls is the order on the page.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavDruck
{
	public partial class BT_BavDruck : BT_BavBasis
	{
		/// <summary>
		/// Appends every block of the outsourcing proposal page. bavProd feeds dates, persons and
		/// provisions, while several blocks still take BavProdukt() directly.
		/// _aenderungsanfrageProd is the first life product of the first further request, or null,
		/// and is handed to the blocks that receive it.
		/// </summary>
		private void SeiteAuslagerungVorschlag()
		{
			BT_Produkt _aenderungsanfrageProd = null;
			// Checking for null and Count first keeps FirstOrDefault off a null list; with no
			// further requests the product stays null, and later blocks receive null.
			if (TAA.WeitereTAAs != null && TAA.WeitereTAAs.Count > 0)
			{
				_aenderungsanfrageProd = TAA.WeitereTAAs.FirstOrDefault().GetErstesLebenProdukt();
			}

			BT_Produkt bavProd;
			BT_Produkt bavProdukt = BavProdukt();
			// Zusage and Auslagerung are checked for null before the financing type is read; any
			// other type, or missing data, goes to the else branch.
			if (bavProdukt.BAV.Zusage != null && 
				bavProdukt.BAV.Zusage.Auslagerung != null &&
				bavProdukt.BAV.Zusage.Auslagerung.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Pauschal)
			{
				// With a flat-rate financing of the outsourcing the dates, persons and provisions
				// come from the first further request's product, not from the pension product
				// itself; without such a product the pension product itself is used.
				bavProd = _aenderungsanfrageProd ?? bavProdukt;
			}
			else
			{
				// BavProdukt() is called anew here instead of reusing bavProdukt.
				bavProd = BavProdukt();
			}
			
			var _zusage = bavProd.BAV.Zusage;
			// The beneficiary is the insured person of the main insurance, resolved against
			// PartnerListe; the co-insured person may be null, which A1 prints as empty fields.
			var _beguenstigtePerson = bavProd.GetVersichertePersonHV(PartnerListe);
			var _mitVersichertePersonHV = bavProd.GetMitVersichertePersonHV(PartnerListe);
			var _hvProdukt = bavProd.GetHauptVersicherung();

			// The logo group starts a new page (BausteinAufNeuerSeite) and is followed by five
			// lines of spacing.
			var druckAdresse = new BT_DruckInfoGruppen("LogosNBB") { VariantenNrInReport = 36, BausteinAufNeuerSeite = true, ElmevexName = "Logo.elmevex", Abstand = BT_BausteinAbstand.FuenfZeilen};
			m_variantenListe.Add(druckAdresse);

			var di1 = new BT_DruckInfo("0_AngB1") { VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.DreiZeilen, ElmevexName = "BT_BavAuslagerung.elmevex" };
			// BT014_Z2 is taken from BavProdukt(), not bavProd, so under flat-rate financing the
			// header still uses the pension product.
			di1.VariablenListe.Add(new BT_DruckVarWert("BT014_Z2", LiefereVariableBT014_Z2(BavProdukt())));
			m_variantenListe.Add(di1);

			// Seiten Block B2
			var di2 = new BT_DruckInfo("0_AngB2") { VariantenNrInReport = 11, Abstand = BT_BausteinAbstand.DreiZeilen };

			var vdwf = new List<BT_DruckVarWert>();
			// The employer is the first one the request returns for partner _vp; FirmaHRNR is
			// always printed empty.
			var firma = TAA.GetArbeitgeber(_vp.PartnerID).FirstOrDefault();
			vdwf.Add(new BT_DruckVarWert("FirmaName", firma.GetNameLang()));
			vdwf.Add(new BT_DruckVarWert("FirmaStr", firma.StrasseMitHausnummer()));
			vdwf.Add(new BT_DruckVarWert("FirmaOrt", firma.LKZ_PLZMitOrt()));
			vdwf.Add(new BT_DruckVarWert("FirmaHRNR", ""));
			// Only a juristic person carries a tax number; any other partner prints an empty
			// FirmaSTNR.
			if (firma is BT_JuristischePerson)
			{
				vdwf.Add(new BT_DruckVarWert("FirmaSTNR", (firma as BT_JuristischePerson).Steuernummer));
			}
			else
			{
				vdwf.Add(new BT_DruckVarWert("FirmaSTNR", ""));
			}
			vdwf.Add(new BT_DruckVarWert("FirmaAnsprechpartner", TAA.GetAnsprechpartnerName(firma.PartnerID)));
			vdwf.Add(new BT_DruckVarWert("FirmaEmail", firma.EMail()));
			vdwf.Add(new BT_DruckVarWert("FirmaFax", firma.Fax_geschaeftlich()));
			// The phone connections that Telefon1 and Telefon2 read, in their stored order;
			// tel[0] and tel[1] are the entries behind the first and second number.
			var tel = firma.GetTelefonverbindungen().ToArray();
			// A blank number blanks both the number and its communication type label, so the type
			// is only looked up when a number exists.
			if (string.IsNullOrWhiteSpace(firma.Telefon1()))
			{
				vdwf.Add(new BT_DruckVarWert("FirmaTel1", ""));
				vdwf.Add(new BT_DruckVarWert("GPM_tel1", ""));
			}
			else
			{

				vdwf.Add(new BT_DruckVarWert("FirmaTel1", firma.Telefon1()));
				vdwf.Add(new BT_DruckVarWert("GPM_tel1", BT_EnumToString.TelefonKommunikationstyp(tel[0].ArtID)));
			}
			if (string.IsNullOrWhiteSpace(firma.Telefon2()))
			{
				vdwf.Add(new BT_DruckVarWert("FirmaTel2", ""));
				vdwf.Add(new BT_DruckVarWert("GPM_tel2", ""));
			}
			else
			{
				vdwf.Add(new BT_DruckVarWert("FirmaTel2", firma.Telefon2()));
				vdwf.Add(new BT_DruckVarWert("GPM_tel2", BT_EnumToString.TelefonKommunikationstyp(tel[1].ArtID)));
			}
			if (_zusage != null && _zusage.BarwertFirma != null && _zusage.BarwertFirma.Bilanzstichtag_DateTime.HasValue)
			{
				// Only day and month are printed, for example "31.12.".
				vdwf.Add(new BT_DruckVarWert("FirmaBilanztag", _zusage.BarwertFirma.Bilanzstichtag_DateTime.Value.ToString("dd.MM.")));
			}
			else
			{
				vdwf.Add(new BT_DruckVarWert("FirmaBilanztag", ""));
			}
			di2.VariablenListe = vdwf;
			m_variantenListe.Add(di2);

			// Seiten Block B3
			LiefereBausteinBT014_A1(BavProdukt(), _beguenstigtePerson, _mitVersichertePersonHV, 1);

			var di4 = new BT_DruckInfo("0_AngB3a") { VariantenNrInReport = 20, Abstand = BT_BausteinAbstand.DreiZeilen };

			var vars = new List<BT_DruckVarWert>();

			// Dates in this block print as dd.MM.yyyy, for example "01.04.2010", and a missing
			// date prints as an empty string.
			if (_beguenstigtePerson.Berufstaetigkeit != null && _beguenstigtePerson.Berufstaetigkeit.Betriebseintritt_DateTime.HasValue)
			{
				vars.Add(new BT_DruckVarWert("Eintritt", _beguenstigtePerson.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToString("dd.MM.yyyy")));
			}
			else
			{
				vars.Add(new BT_DruckVarWert("Eintritt", ""));
			}
			if (_beguenstigtePerson.Betriebsaustritt.HasValue)
			{
				vars.Add(new BT_DruckVarWert("Austritt", _beguenstigtePerson.Betriebsaustritt.Value.ToString("dd.MM.yyyy")));
			}
			else
			{
				vars.Add(new BT_DruckVarWert("Austritt", ""));
			}
			if (bavProd.BAV.Zusagedatum_DateTime.HasValue)
			{
				vars.Add(new BT_DruckVarWert("ZusageDat", bavProd.BAV.Zusagedatum_DateTime.Value.ToString("dd.MM.yyyy")));
			}
			else
			{
				vars.Add(new BT_DruckVarWert("ZusageDat", ""));
			}
			if (_zusage != null && _zusage.AltersleistungsBeginn != null && _zusage.AltersleistungsBeginn.Alter != null && _zusage.AltersleistungsBeginn.Alter.LaufzeitJahre.HasValue)
			{
				// The age is printed with a unit, so a LaufzeitJahre of 67 prints "67 Jahre".
				vars.Add(new BT_DruckVarWert("AlterVB", _zusage.AltersleistungsBeginn.Alter.LaufzeitJahre + " Jahre"));
			}
			else
			{
				vars.Add(new BT_DruckVarWert("AlterVB", ""));
			}
			// Stichtag prefers the transfer date of the outsourcing, falls back to the product's
			// start date, and is empty when neither exists.
			var _tStpt = _zusage.Auslagerung.GetUebertragungstermin();
			if (_tStpt != null)
			{
				vars.Add(new BT_DruckVarWert("Stichtag", _tStpt.Value.ToString("dd.MM.yyyy")));
			}
			else
			{
				if (bavProd.Beginn_DateTime.HasValue)
				{
					vars.Add(new BT_DruckVarWert("Stichtag", bavProd.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
				}
				else
				{
					vars.Add(new BT_DruckVarWert("Stichtag", ""));
				}
			}
			if (_zusage.AltersleistungsBeginn != null && _zusage.AltersleistungsBeginn.Termin_DateTime.HasValue)
			{
				vars.Add(new BT_DruckVarWert("RenBeg", _zusage.AltersleistungsBeginn.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
			}
			else
			{
				vars.Add(new BT_DruckVarWert("RenBeg", ""));
			}

			vars.Add(new BT_DruckVarWert("A014_Z3", LiefereVariableBT014_Z3(bavProd)));
			vars.Add(new BT_DruckVarWert("A014_Z4", LiefereVariableBT014_Z4(bavProd)));

			// The past service factor from BerechnePastServiceFaktor is converted to text by
			// KonvertToString with 4 as the digit argument.
			vars.Add(new BT_DruckVarWert("Faktor", BT_AllgemeineFunktionen.KonvertToString(BT_BavBasis.BerechnePastServiceFaktor(_zusage, _hvProd, _beguenstigtePerson), 4)));

			di4.VariablenListe = vars;
			m_variantenListe.Add(di4);

			// The A3 blocks are added between 0_AngB3a and 0_AngB3b, so they print between those
			// two blocks.
			LiefereBausteinBT014_A3(BavProdukt(), _aenderungsanfrageProd);

			var di3 = new BT_DruckInfo("0_AngB3b") { VariantenNrInReport = 21, Abstand = BT_BausteinAbstand.FuenfZeilen };

			vars = new List<BT_DruckVarWert>();
			vars.Add(new BT_DruckVarWert("BT014_Z25", LiefereVariableBT014_Z25(bavProd)));
			if (_zusage.Rueckstellung != null && _zusage.Rueckstellung.Termin_DateTime.HasValue)
			{
				vars.Add(new BT_DruckVarWert("RueckstellungDat", _zusage.Rueckstellung.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
			}
			else
			{
				vars.Add(new BT_DruckVarWert("RueckstellungDat", ""));
			}
			if (_zusage.Rueckstellung != null && _zusage.Rueckstellung.Betrag.HasValue)
			{
				// "N2" gives two decimals with culture-specific separators; under German culture,
				// 12345.6 becomes "12.345,60 EUR".
				vars.Add(new BT_DruckVarWert("RueckstellungEUR", _zusage.Rueckstellung.Betrag.Value.ToString("N2") + " EUR"));
			}
			else
			{
				vars.Add(new BT_DruckVarWert("RueckstellungEUR", ""));
			}
			// The present value of the old-age pension is computed with
			// BT_ST_TopArt.Rechngsmaessig.
			vars.Add(new BT_DruckVarWert("BarwertEUR", GetAltersrentenbarwert(BT_ST_TopArt.Rechngsmaessig).ToString("N2") + " EUR"));
			// There are three outcomes: with no value the field is empty, a positive rate such as
			// 2.5 prints in N1 format followed by two spaces and "%", and zero or a negative rate
			// prints "keine".
			if (_zusage.Leistungssteigerung.HasValue)
			{
				if (_zusage.Leistungssteigerung > 0)
				{
					vars.Add(new BT_DruckVarWert("DynamikProz", _zusage.Leistungssteigerung.Value.ToString("N1") + "  %"));
				}
				else
				{
					vars.Add(new BT_DruckVarWert("DynamikProz", "keine"));
				}
			}
			else
				vars.Add(new BT_DruckVarWert("DynamikProz", ""));
			di3.VariablenListe = vars;
			m_variantenListe.Add(di3);

			// Seiten Block B4
			BT_DruckInfo di5a;
			// di5a opens a group that A4 and A5 append to; the next line after A5 flags whatever
			// block was added last as the group's end, which is di5a itself if A4 and A5 add
			// nothing.
			di5a = new BT_DruckInfo("0_AngB4a") { VariantenNrInReport = 30, Abstand = BT_BausteinAbstand.DreiZeilen, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true};
			m_variantenListe.Add(di5a);
			LiefereBausteinBT014_A4(BavProdukt(), _aenderungsanfrageProd, true);
			LiefereBausteinBT014_A5(BavProdukt(), _aenderungsanfrageProd, true);
			m_variantenListe.Last().LetzterBausteinInGruppe = true;

			// A6 to A11 receive only the pension product; A12 also receives the further request's
			// product, and A13 receives only that product, which may be null.
			LiefereBausteinBT014_A6(BavProdukt());
			LiefereBausteinBT014_A7(BavProdukt());
			LiefereBausteinBT014_A8(BavProdukt());
			LiefereBausteinBT014_A9(BavProdukt());
			LiefereBausteinBT014_A10(BavProdukt());
			LiefereBausteinBT014_A11(BavProdukt());
			LiefereBausteinBT014_A12(BavProdukt(), _aenderungsanfrageProd);
			LiefereBausteinBT014_A13(_aenderungsanfrageProd);

			// 0_AngB4b follows the A-blocks with no spacing.
			var di5b = new BT_DruckInfo("0_AngB4b") { VariantenNrInReport = 31, Abstand = BT_BausteinAbstand.KeinAbstand };
			m_variantenListe.Add(di5b);

			// Seiten Block B5
			var di6 = new BT_DruckInfo("0_AngB5") { VariantenNrInReport = 40, Abstand = BT_BausteinAbstand.DreiZeilen};
			m_variantenListe.Add(di6);

			// A14 and A15 follow 0_AngB5 and close the page.
			LiefereBausteinBT014_A14(BavProdukt(), _aenderungsanfrageProd);
			LiefereBausteinBT014_A15(BavProdukt());
		}
	
		/// <summary>
		/// Adds the personal data block. The template is 14_A1.2 when the commitment has widow's or
		/// orphan's provision, and 14_A1.1 otherwise. With _nummer set, it is printed as "Nummer".
		/// Without it, a TabUeb element is attached to the group instead.
		/// </summary>
		public void LiefereBausteinBT014_A1(BT_Produkt _prod, BT_Person _person, BT_Person _person2, int? _nummer = null)
		{
			var _zusage = _prod.BAV.Zusage;
			var der = _zusage != null && (_zusage.HatWitwenversorgung() || _zusage.HatWaisenversorgung()) ? new BT_DruckInfoGruppen("14_A1.2") { VariantenNrInReport = 1001, Abstand = BT_BausteinAbstand.DreiZeilen } : new BT_DruckInfoGruppen("14_A1.1") { VariantenNrInReport = 1000, Abstand = BT_BausteinAbstand.DreiZeilen };
			List<BT_DruckVarWert> vars = new List<BT_DruckVarWert>();
			string anrede = "";
			// A gender value other than the two handled cases adds no "Geschlecht" variable and
			// leaves the salutation empty.
			if (_person.Geschlecht.HasValue)
			{
				switch (_person.Geschlecht)
				{
					case BT_ST_Geschlecht.Maennlich_1:
						vars.Add(new BT_DruckVarWert("Geschlecht", "männlich"));
						anrede = "Herr ";
						break;
					case BT_ST_Geschlecht.Weiblich_2:
						vars.Add(new BT_DruckVarWert("Geschlecht", "weiblich"));
						anrede = "Frau ";
						break;
				}
			}
			else
			{
				vars.Add(new BT_DruckVarWert("Geschlecht", ""));
			}
			// The salutation is placed before the name, giving "Frau " followed by
			// NamensString(true).
			anrede += _person.NamensString(true);
			vars.Add(new BT_DruckVarWert("Nachname", anrede));
			// A missing birth date passes null as the value here, while GebDat2 below uses an
			// empty string.
			vars.Add(_person.Geburtsdatum_DateTime == null ? new BT_DruckVarWert("GebDat", null) : new BT_DruckVarWert("GebDat", _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
			
			// A missing Berufstaetigkeit or an empty job title prints an empty field.
			if (_person.Berufstaetigkeit == null || string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Beruf))
			{
				vars.Add(new BT_DruckVarWert("Beruf", ""));
			}
			else
			{
				vars.Add(new BT_DruckVarWert("Beruf", _person.Berufstaetigkeit.Beruf));
			}
			// These four values come from the shared life-insurance printing object m_lebenDruck.
			vars.Add(new BT_DruckVarWert("BT000_100_Z32", m_lebenDruck.LiefereVariableBT000_100_Z32(_person, _prod)));
			vars.Add(new BT_DruckVarWert("BT000_100_Z36", m_lebenDruck.LiefereVariableBT000_100_Z36(_prod, true)));
			vars.Add(new BT_DruckVarWert("BT000_100_Z37", m_lebenDruck.LiefereVariableBT000_100_Z37(_prod)));
			vars.Add(new BT_DruckVarWert("BT000_100_Z38", m_lebenDruck.LiefereVariableBT000_100_Z38(_person, _prod)));
			vars.Add(new BT_DruckVarWert("BT014_Z15", LiefereVariableBT014_Z15(_person)));

			// True prints the yes checkbox as 1 and the no checkbox as 0, and false does the
			// reverse; null adds neither checkbox and only an empty NLVNummernVN.
			if (_person.BereitsKunde != null)
			{
				if ((bool)_person.BereitsKunde)
				{
					vars.Add(new BT_DruckVarWert("KNueKundeja", 1) { Checkbox = true });
					vars.Add(new BT_DruckVarWert("KNueKundenein", 0) { Checkbox = true });
					string _vsNr = "";
					if (_person.Vertragsnummer != null)
					{
						// Each contract number is followed by ", ", and the trailing separator is
						// cut off below: ["A1","B2"] becomes "A1, B2, " and then "A1, B2".
						foreach (var _string in _person.Vertragsnummer)
						{
							_vsNr += _string.ToString();
							_vsNr += ", ";
						}
					}

					// Every element adds at least ", ", so a non-blank string always has the two
					// characters that Remove takes off.
					if (!string.IsNullOrWhiteSpace(_vsNr))
					{
						var _vsNr1 = _vsNr.Remove(_vsNr.Length - 2, 2);
						vars.Add(new BT_DruckVarWert("NLVNummernVN", _vsNr1));
					}
					else
					{
						vars.Add(new BT_DruckVarWert("NLVNummernVN", ""));
					}
				}
				else
				{
					vars.Add(new BT_DruckVarWert("KNueKundeja", 0) { Checkbox = true });
					vars.Add(new BT_DruckVarWert("KNueKundenein", 1) { Checkbox = true });
					vars.Add(new BT_DruckVarWert("NLVNummernVN", ""));
				}
			}
			else
			{
				vars.Add(new BT_DruckVarWert("NLVNummernVN", ""));
			}
			// The second person gets the same gender and salutation handling, writing to
			// Geschlecht2, Nachname2 and GebDat2, which are all empty when there is no second
			// person.
			if (_person2 != null)
			{
				anrede = "";
				if (_person2.Geschlecht != null)
				{
					switch (_person2.Geschlecht)
					{
						case BT_ST_Geschlecht.Maennlich_1:
							vars.Add(new BT_DruckVarWert("Geschlecht2", "männlich"));
							anrede = "Herr ";
							break;
						case BT_ST_Geschlecht.Weiblich_2:
							vars.Add(new BT_DruckVarWert("Geschlecht2", "weiblich"));
							anrede = "Frau ";
							break;
						default:
							break;
					}
				}
				else
				{
					vars.Add(new BT_DruckVarWert("Geschlecht2", ""));
				}
				anrede += _person2.NamensString(true);
				vars.Add(new BT_DruckVarWert("Nachname2", anrede));
				vars.Add(new BT_DruckVarWert("GebDat2", _person2.Geburtsdatum_DateTime == null ? "" : _person2.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
			}
			else
			{
				vars.Add(new BT_DruckVarWert("Nachname2", ""));
				vars.Add(new BT_DruckVarWert("Geschlecht2", ""));
				vars.Add(new BT_DruckVarWert("GebDat2", ""));
			}			
			if (_nummer.HasValue)
			{
				vars.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));
			}
			else
			{
				// Without a number, a TabUeb element with Varianten_anhaengen and
				// AddDeleteSpalte(0, 1) is attached to the group instead of printing "Nummer".
				var dette = new BT_DruckInfoErweitert("TabUeb") { ZusatzInfo = BT_BausteinZusatzInfo.Varianten_anhaengen };
				dette.AddDeleteSpalte(0, 1);
				der.AddGruppeelemente(dette);
			}
			der.VariablenListe = vars;
			m_variantenListe.Add(der);
		}
	}
}
