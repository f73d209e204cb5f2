/*
 * Produces German print text fragments for life-insurance offers and assembles the print blocks of
 * a protection proposal. The LiefereTextVariable methods each map properties of a product or its
 * main insurance (GetHauptVersicherung) to a fixed wording, often returning an empty string when
 * no case applies, so a caller can place the result in a template without checking. The
 * Absicherungsvorschlag and LiefereBaustein methods create BT_DruckInfo or BT_DruckInfoGruppen
 * entries, fill their variable lists from text methods, and append them to the shared
 * m_variantenListe in call order. They read instance state such as _hvProd, _todProd, _elProdHv,
 * VersicherungsNehmer, Kunde and TAA, which must be set before they run.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BasisDruck;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
namespace SYRIVO.Net.BL.LebenDruck
{
	public partial class BT_LebenDruck : BT_LebenBasis
	{
		/// <summary>
		/// Chooses the tariff label from the variant of the main insurance: the discount variants
		/// K1 and K2 give their group-tariff wording, and any other variant value gives
		/// "Einzeltarif".
		/// </summary>
		public string LiefereTextVariableBT000_SL1(BT_Produkt _prod )
		{
			BT_Elementarprodukt _prodHVProdukt = _prod.GetHauptVersicherung();
			if(_prodHVProdukt.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K1)
			{
				return "Gruppentarif K1";
			}
			else if(_prodHVProdukt.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K2)
			{
				return "Gruppentarif K2";
			}
			return "Einzeltarif";
		}
		/// <summary>
		/// Has no empty case: IstTeildynamischeBonusrente_I alone decides between the two surplus
		/// wordings.
		/// </summary>
		public string LiefereTextVariableBT000_SL2(BT_Elementarprodukt _prod )
		{
			if(_prod.IstTeildynamischeBonusrente_I())
			{
				return "teildynamische Bonusrente";
			}
			return "dynamische Überschussrente";
		}
		/// <summary>
		/// Maps a payment frequency to its German adverb. A null frequency prints nothing, and any
		/// value other than the four periodic ones, for example Einmalig_6, falls through to
		/// "einmalig".
		/// </summary>
		public string LiefereTextVariableBT000_SL4(BT_ST_Zahlungsweise? _zw )
		{
			if(_zw == null)
			{
				return "";
			}
			if(_zw == BT_ST_Zahlungsweise.Monatlich_8)
			{
				return "monatlich";
			}
			else if(_zw == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
			{
				return "vierteljährlich";
			}
			else if(_zw == BT_ST_Zahlungsweise.Halbjaehrlich_2)
			{
				return "halbjährlich";
			}
			else if(_zw == BT_ST_Zahlungsweise.Jaehrlich_1)
			{
				return "jährlich";
			}
			return "einmalig";
		}
		/// <summary>
		/// Describes how surpluses are used before the benefit starts. The checks run in a fixed
		/// order: accumulation first, then HatInvestBonus ahead of plain Investmentanlage_12, so a
		/// product with an invest bonus gets the bonus wording even when its surplus use is
		/// Investmentanlage_12. A null surplus use or an unmatched value returns "".
		/// </summary>
		public string LiefereTextVariableBT003_SL2(BT_Produkt _prod, BT_Elementarprodukt _elProd, BT_FondsInfo _fondsInfo = null )
		{
			// Without a supplied BT_FondsInfo, one is built from the product and the current user.
			// Callers that already hold one can pass it in to avoid a rebuild.
			if(_fondsInfo == null)
			{
				_fondsInfo = new BT_FondsInfo(_prod, AktuellerBenutzer);
			}
			// The fund name is computed before any branch, even for the branches that do not print
			// it.
			string _fondsBezeichnung = FondsBezeichnung(_prod, _elProd, _fondsInfo);
			if(_elProd.UeberschussverwendungVorLeistung != null)
			{
				if(_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
				{
					return "Verzinsliche Ansammlung";
				}
				if(_elProd.HatInvestBonus())
				{
					return $"Invest-Bonus mit Investmentanlage der Überschüsse im {_fondsBezeichnung}";
				}
				if(_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
				{
					return $"Investmentanlage der Überschüsse im {_fondsBezeichnung}";
				}
				if(_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
				{
					return $"Bonusrente";
				}
				if(_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
				{
					return $"Beitragsabzug";
				}
				// The index-participation case compares against a value of the extended enum, so
				// the same property holds values from both enum types.
				if(_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Indexpartizipation_106)
				{
					// A missing IndexPortfolio is created on the element product itself, so this
					// text call modifies the product it is given.
					if(_elProd.IndexPortfolio==null)
						_elProd.IndexPortfolio = new BT_IndexPortfolio();
					// A missing participation rate counts as 0.
					var Indexbeteiligung = _elProd.IndexPortfolio.Indexbeteiligung??0;
					var indexinfo = BT_IndexInfo.Create(_elProd);
					// The "no participation" wording is used when there is either no index info or
					// a zero rate. For example, a rate of 50 with an index entry named X prints
					// "Indexpartizipation am X zu 50 %.".
					if(indexinfo==null || Indexbeteiligung==0)
					{
						return $"Zunächst keine Indexpartizipation.";
					}
					else
					{
						var indexName = indexinfo.AuswahlEintrag().Wert;
						return $"Indexpartizipation am {indexName} zu {Indexbeteiligung} %.";
					}
				}
			}
			return "";
		}
		/// <summary>
		/// Returns the SBU product line for the main insurance, or "" when it is not an SBU. The
		/// order of checks matters: P and S come first, and the SbuC test combined with a
		/// guaranteed pension increase must come before the plain SbuC test, or the DC wording
		/// could never be reached. The IstNbl variants are tested only after all SBU-specific
		/// cases.
		/// </summary>
		public string LiefereTextVariableBT005_SL_Z1(BT_Produkt _prod )
		{
			BT_Elementarprodukt _prodHVProdukt = _prod.GetHauptVersicherung();
			if(!_prodHVProdukt.IstSbu())
			{
				return "";
			}
			if(_prodHVProdukt.IstSbuP())
			{
				return "SBU2800P- Premium-Schutz bei Berufsunfähigkeit und Pflegebedürftigkeit";
			}
			else if(_prodHVProdukt.IstSbuS())
			{
				return "SBU2800S - Schutz bei Schul- bzw. Erwerbsunfähigkeit oder Pflegebedürftigkeit";
			}
			else if(_prodHVProdukt.IstSbuc(_prod) && _prodHVProdukt.HatGarantierteRentensteigerung())
			{
				return "SBU2800DC - Comfort-Schutz bei Berufsunfähigkeit bzw. Pflegebedürftigkeit mit garantierter jährlicher Rentensteigerung im Leistungsfall";
			}
			else if(_prodHVProdukt.IstSbuc(_prod))
			{
				return "SBU2800C - Comfort-Schutz bei Berufsunfähigkeit bzw. Pflegebedürftigkeit ";
			}
			else if(_prodHVProdukt.IstComfortBU() && _prod.IstNbl())
			{
				return "BSBU2800C- Comfort-Schutz bei Berufs-/Dienstunfähigkeit bzw. Pflegebedürftigkeit";
			}
			else if(_prod.IstNbl())
			{
				return "BSBU2800 - Standard-Schutz bei Berufsunfähigkeit bzw. Pflegebedürftigkeit ";
			}
			return "SBU2800 - Standard-Schutz bei Berufsunfähigkeit bzw. Pflegebedürftigkeit ";
		}
		/// <summary>
		/// Has no empty case, so every main insurance gets an IBU label. IstIbuS wins first, and
		/// Comfort with a guaranteed increase is checked before plain Comfort, for the same
		/// reachability reason as in the SBU labels.
		/// </summary>
		public string LiefereTextVariableBT005_SL_Z2(BT_Produkt _prod )
		{
			BT_Elementarprodukt _prodHVProdukt = _prod.GetHauptVersicherung();
			if(_prodHVProdukt.IstIbuS())
			{
				return "IBU2800S- Schutz bei Schul- bzw. Erwerbsunfähigkeit oder Pflegebedürftigkeit mit Investmentanlage";
			}
			else if(_prodHVProdukt.IstComfortBU() && _prodHVProdukt.HatGarantierteRentensteigerung())
			{
				return "IBU2800DC - Comfort-Schutz bei Berufsunfähigkeit bzw. Pflegebedürftigkeit mit Investmentanlage und garantierter jährlicher Rentensteigerung im Leistungsfall" ;
			}
			else if(_prodHVProdukt.IstComfortBU())
			{
				return "IBU2800C - Comfort-Schutz bei Berufsunfähigkeit bzw. Pflegebedürftigkeit mit Investmentanlage";
			}
			return "IBU2800 - Standard-Schutz bei Berufsunfähigkeit bzw. Pflegebedürftigkeit mit Investmentanlage";
		}
		/// <summary>
		/// Applies only to Einsteiger-BU. HatDynamikProzent then picks the dynamic wording over the
		/// falling-benefit wording.
		/// </summary>
		public string LiefereTextVariableBT005_SL_Z3(BT_Produkt _prod )
		{
			BT_Elementarprodukt _prodHVProdukt = _prod.GetHauptVersicherung();
			if(!_prodHVProdukt.IstEinsteigerBU())
			{
				return "";
			}
			if(_prodHVProdukt.HatDynamikProzent())
			{
				return "SBU2800FC - Einsteiger-Comfort-Schutz bei Berufsunfähigkeit bzw. Pflegebedürftigkeit mit Dynamik";
			}
			return "SBU2800FC - Einsteiger-Comfort-Schutz bei Berufsunfähigkeit bzw. Pflegebedürftigkeit mit fallender Leistung";
		}
		/// <summary>
		/// Uses the same surplus-use chain as LiefereTextVariableBT003_SL2, but without the
		/// index-participation branch. An index-participation value therefore returns "" here.
		/// </summary>
		public string LiefereTextVariableBT005_SL4(BT_Produkt _prod, BT_Elementarprodukt _elProd, BT_FondsInfo _fondsInfo = null )
		{
			if(_fondsInfo == null)
			{
				_fondsInfo = new BT_FondsInfo(_prod, AktuellerBenutzer);
			}
			string _fondsBezeichnung = FondsBezeichnung(_prod, _elProd, _fondsInfo);
			if(_elProd.UeberschussverwendungVorLeistung != null)
			{
				if(_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
				{
					return "Verzinsliche Ansammlung";
				}
				if(_elProd.HatInvestBonus())
				{
					return $"Invest-Bonus mit Investmentanlage der Überschüsse im {_fondsBezeichnung}";
				}
				if(_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
				{
					return $"Investmentanlage der Überschüsse im {_fondsBezeichnung}";
				}
				if(_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
				{
					return $"Bonusrente";
				}
				if(_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
				{
					return $"Beitragsabzug";
				}
			}
			return "";
		}
		/// <summary>
		/// Picks one of two fixed product titles through IstSchuelerSchutzBrief on the main
		/// insurance.
		/// </summary>
		public string LiefereTextVariableBT007_SL1(BT_Produkt _prod )
		{
			if(_prod.GetHauptVersicherung().IstSchuelerSchutzBrief())
			{
				return "Biene Maja Schüler Schutz Brief";
			}
			return "Biene Maja Junior Schutz Brief";
		}
		/// <summary>
		/// Builds the fund-investment sentence. For products with a Sicherungskonzept, the else-if
		/// means Investmentanlage_12 is never checked. If BT_GarantiefondsInfo.Create returns null,
		/// the result is "".
		/// </summary>
		public string LiefereTextVariableBT007_SL_Z1(BT_Produkt _prod, BT_Elementarprodukt _elProd, BT_FondsInfo _fondsInfo = null )
		{
			if(_fondsInfo == null)
			{
				_fondsInfo = new BT_FondsInfo(_prod, AktuellerBenutzer);
			}
			string _fondsBezeichnung = FondsBezeichnung(_prod, _elProd, _fondsInfo);
			if(_elProd.UeberschussverwendungVorLeistung != null)
			{
				if(_elProd.HatSicherungskonzept())
				{
					BT_GarantiefondsInfo info = BT_GarantiefondsInfo.Create(_elProd);
					if(info != null)
					{
						// The embedded newline splits the text into two printed lines: the
						// guarantee fund first, then the free fund.
						return  $"Die Investmentanlage erfolgt im {info.Drucktext}.\nDie freie Fondsanlage erfolgt im {_fondsBezeichnung}" ;
					}
				}
				else if(_elProd.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
				{
					return $"Die Investmentanlage erfolgt im {_fondsBezeichnung}";
				}
			}
			return "";
		}
		public string LiefereTextVariableBT009_SL1(BT_Produkt _prod )
		{
			// Looks up the funeral-provision entry of the main insurance. A missing entry or a
			// missing variant yields "".
			var _vsl = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
			if(_vsl!=null)
			{
				if(_vsl.BestattungVorsorgeVariante!=null)
				{
					// The four named variants print fixed sums regardless of Wert. Only
					// Individuell takes its sum from the entry value.
					switch(_vsl.BestattungVorsorgeVariante.Value)
					{
						case BT_ST_BestattungVorsorgeVariante.Standard:
							return "Bestattungsvorsorge Standard mit einer Vorsorgesumme von 2.500 EUR";
						case BT_ST_BestattungVorsorgeVariante.Classic:
							return "Bestattungsvorsorge Classic mit einer Vorsorgesumme von 3.500 EUR";
						case BT_ST_BestattungVorsorgeVariante.Tradition:
							return "Bestattungsvorsorge Tradition mit einer Vorsorgesumme von 4.500 EUR";
						case BT_ST_BestattungVorsorgeVariante.Exklusiv_3:
							return "Bestattungsvorsorge Exklusiv mit einer Vorsorgesumme von 6.500 EUR";
						case BT_ST_BestattungVorsorgeVariante.Individuell:
							if(_vsl.Wert != null)
							{
								// Only a positive value is printed. "N0" formats it without
								// decimals and with group separators of the current culture, for
								// example 5000 becomes "5.000" under German culture.
								if(_vsl.Wert.Value > 0)
								{
									return "Bestattungsvorsorge Individuell mit einer Vorsorgesumme von " + _vsl.Wert.Value.ToString("N0") + " EUR";
								}
							}
							// An Individuell entry without a positive value leaves the switch and
							// returns "". Variants not listed in the switch do the same.
							break;
					}
				}
			}
			return "";
		}
		public string LiefereTextVariableBT009_SL2(BT_Produkt _prod )
		{
			// Same pattern as the funeral-provision text for the fee benefit entry: the text
			// appears only when the entry exists and its value is positive, formatted with "N0".
			var _vsl = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGebuehr);
			if(_vsl!=null)
			{
				if(_vsl.Wert != null)
				{
					if(_vsl.Wert.Value > 0)
					{
						return "Zusatzleistung für Gebühren mit einer Versicherungssumme von " + _vsl.Wert.Value.ToString("N0") + " EUR";
					}
				}
			}
			return "";
		}
		public string LiefereTextVariableBT009_SL3(BT_Produkt _prod )
		{
			// Same as the fee benefit, but for the grave-care entry.
			var _vsl = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungGrabpflege);
			if(_vsl!=null)
			{
				if(_vsl.Wert != null)
				{
					if(_vsl.Wert.Value > 0)
					{
						return "Zusatzleistung für Grabpflege mit einer Versicherungssumme von " + _vsl.Wert.Value.ToString("N0") + " EUR";
					}
				}
			}
			return "";
		}
		/// <summary>
		/// Only a single-premium payment (Einmalig_6) gets the E wording. Every other frequency,
		/// including an unset one, gets the abbreviated-payment-term wording.
		/// </summary>
		public string LiefereTextVariableBT009_SL4(BT_Produkt _prod )
		{
			if(_prod.GetHauptVersicherung().GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
			{
				return "N2823E - Lebenslange Todesfallversicherung ohne Gesundheitsfragen gegen Einmalbeitrag im Rahmen eines Gruppenversicherungsvertrags zur Absicherung des Bestattungsvorsorge-Vertrags";
			}
			return "N2823K2 - Lebenslange Todesfallversicherung ohne Gesundheitsfragen mit abgekürzter Beitragszahlungsdauer im Rahmen eines Gruppenversicherungsvertrags zur Absicherung des Bestattungsvorsorge-Vertrags";
		}
		public void AbsicherungsvorschlagPrivatLeben()
		{
			if(_hvProd.GetBeitragsbefreiungB(insuredPerson)==null)
				_hvProd.GetBeitragsbefreiungBp(insuredPerson);
			_hvProd.GetBuzRenteROderRaOderRd(insuredPerson);
			if(_hvProd.GetSchnellHilfeSH(insuredPerson)!=null)
				_hvProd.GetSchnellHilfeSH(insuredPerson);
			if(TAA.GetKrankenProdukt() !=null)
				TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => {return p.TarifID == "TG6";}).FirstOrDefault();
			// Starts as null and is assigned in every branch below before it is used.
			var _infoTeil1 = (BT_DruckInfoGruppen)null;
			// Logos are appended through the ref list before the section group, so they come ahead
			// of it in m_variantenListe.
			AllgemeinDruckFormulare.AnhaengenLogos(_hvProd,ref m_variantenListe, Daten.Vermittler, true, false, false, false);
			// DAX pension products choose between 03.2 and 03.3 by care option; all others use
			// 03.1. The report variant numbers 30 to 32 must match these section keys in
			// Absicherung.elmevex.
			if(_hvProd.IstDaxRente())
			{
				if( _elProdHv.HatPflegeoption())
				{
					_infoTeil1 = new BT_DruckInfoGruppen("0_N1_03.2");
					_infoTeil1.VariantenNrInReport = 31;
					_infoTeil1.ElmevexName = "Absicherung.elmevex";
				}
				else
				{
					_infoTeil1 = new BT_DruckInfoGruppen("0_N1_03.3");
					_infoTeil1.VariantenNrInReport = 32;
					_infoTeil1.ElmevexName = "Absicherung.elmevex";
				}
			}
			else
			{
				_infoTeil1 = new BT_DruckInfoGruppen("0_N1_03.1");
				_infoTeil1.VariantenNrInReport = 30;
				_infoTeil1.ElmevexName = "Absicherung.elmevex";
			}
			 // The list is attached to the group before it is filled. Because the group holds the
			 // same list object, the entries added afterwards still belong to it.
			 List<BT_DruckVarWert> _varListeGruppe3 = new List<BT_DruckVarWert>();
			_infoTeil1.VariablenListe = _varListeGruppe3;
			_varListeGruppe3.Add(new BT_DruckVarWert("Name", LiefereTextFuerWenDaten(VersicherungsNehmer)));
			_varListeGruppe3.Add(new BT_DruckVarWert("BT003_A1", LiefereTextVariableBT003_A1(_hvProd)));
			// The group is appended only after its variables are complete, as the last entry of
			// this proposal.
			m_variantenListe.Add(_infoTeil1);
		}
		/// <summary>
		/// Assembles the basis-pension proposal: logos first, then a fixed sequence of block
		/// methods. Each block method appends zero or more entries, so the call order sets the
		/// order of entries in m_variantenListe.
		/// </summary>
		public void AbsicherungsvorschlagBasisRente()
		{
			AllgemeinDruckFormulare.AnhaengenLogos(_hvProd,ref m_variantenListe, Daten.Vermittler, true, false, false, false);
			LiefereBaustein_BT000_N1_Basis(_hvProd);
			LiefereBaustein_BT002_N1(_hvProd);
			LiefereBaustein_BT000_N1_BUZ(_hvProd);
			LiefereBaustein_BT000_N1_UBUZ(_hvProd);
			LiefereBaustein_BT003_N2(_todProd);
			LiefereBaustein_BT000_N3();
			LiefereBaustein_BT002_N3(_hvProd);
			LiefereBaustein_BT000_N5(_hvProd);
			LiefereBaustein_BT002_N4(_hvProd);
			LiefereBaustein_BT000_N6(_hvProd);
			LiefereBaustein_BT002_N5(_hvProd, _todProd);
			LiefereBaustein_BT002_N6(_hvProd);
			LiefereBaustein_BT002_N7(_hvProd);
			LiefereBaustein_BT002_N8(_hvProd);
			// For non-bAV products, the last entry appended so far opens a group, and a footer
			// block closes it. Last() throws InvalidOperationException if the list is empty at
			// this point.
			if(_hvProd.IstBav()==false)
			{
				BT_DruckInfo _gruppeErsterBausteinE5 =  m_variantenListe.Last();
				_gruppeErsterBausteinE5.ErsterBausteinInGruppe = true;
				_gruppeErsterBausteinE5.AnGruppeAnhaengen = true;
				BT_DruckInfo _baustein100 = new BT_DruckInfo("0_Fuss");
				_baustein100.VariantenNrInReport = 0;
				_baustein100.ElmevexName = "Absicherung.elmevex";
				_baustein100.Abstand = BT_BausteinAbstand.AbstandOberKlein;
				_baustein100.AnGruppeAnhaengen = true;
				_baustein100.LetzterBausteinInGruppe = true;
				m_variantenListe.Add(_baustein100);
			}
		}
		/// <summary>
		/// Appends the section header group, choosing 02.3 and report variant 22 for IstDaxRente
		/// products and otherwise 02.2 and variant 21.
		/// </summary>
		public void LiefereBaustein_BT000_N1_Basis(BT_Produkt _prod )
		{
			BT_Elementarprodukt _prodHVProdukt = _prod.GetHauptVersicherung();
			var _infoTeil1 = (BT_DruckInfoGruppen)null;
			if(_prod.IstDaxRente())
			{
				_infoTeil1 = new BT_DruckInfoGruppen("0_N1_02.3");
				_infoTeil1.VariantenNrInReport = 22;
				_infoTeil1.ElmevexName = "Absicherung.elmevex";
			}
			else
			{
				_infoTeil1 = new BT_DruckInfoGruppen("0_N1_02.2");
				_infoTeil1.VariantenNrInReport = 21;
				_infoTeil1.ElmevexName = "Absicherung.elmevex";
			}
			BT_DruckInfoGruppen _gruppe1 = _infoTeil1;
			List<BT_DruckVarWert> _varListe = new List<BT_DruckVarWert>();
			_gruppe1.VariablenListe = _varListe;
			if(_prod.IstBav())
			{
				// For bAV, the name shown is that of the first employer found for the customer.
				// FirstOrDefault gives null when there is none, and that null is passed on.
				BT_Partner _arbeitgeber = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
				_varListe.Add(new BT_DruckVarWert("Name", LiefereTextFuerWenDaten(_arbeitgeber)));
			}
			else
			{
				_varListe.Add(new BT_DruckVarWert("Name", LiefereTextFuerWenDaten(VersicherungsNehmer)));
			}
			_varListe.Add(new BT_DruckVarWert("BT002_A1", LiefereTextVariableBT002_A1(_prod)));
			m_variantenListe.Add(_gruppe1);
		}
		/// <summary>
		/// Appends at most one block. The branches are tested in order: IstDaxRente, Konzept
		/// tariff, non-fund-linked, Sicherungskonzept, other fund-linked. Inner conditions can
		/// leave nothing chosen; for example, a non-fund-linked T tariff whose TarifEndung is 8
		/// gets 2_N1.4 with variant 2003, but one ending in 9 gets no block.
		/// </summary>
		public void LiefereBaustein_BT002_N1(BT_Produkt _prod )
		{
			BT_DruckInfo _baustein = null;
			BT_Elementarprodukt _prodHVProdukt = _prod.GetHauptVersicherung();
			if(_prod.IstDaxRente())
			{
				_baustein = new BT_DruckInfo("2_N1.1");
				_baustein.VariantenNrInReport = 2000;
			}
			else if(_prodHVProdukt.IstKonzeptTarif())
			{
				if(_prod.IstTTarif())
				{
					_baustein = new BT_DruckInfo("2_N1.2");
					_baustein.VariantenNrInReport = 2001;
				}
			}
			else if(_prodHVProdukt.IstFondsgebunden() == false)
			{
				if(TarifEndung(_prodHVProdukt, 2) == 8 && _prod.IstTTarif())
				{
					_baustein = new BT_DruckInfo("2_N1.4");
					_baustein.VariantenNrInReport = 2003;
				}
			}
			else if(_prodHVProdukt.HatSicherungskonzept() == true)
			{
				if(TarifEndung(_prodHVProdukt, 2) == 78 && _prod.IstTTarif())
				{
					_baustein = new BT_DruckInfo("2_N1.10");
					_baustein.VariantenNrInReport = 2009;
				}
			}
			else if(_prod.IstTTarif())
			{
				_baustein = new BT_DruckInfo("2_N1.6");
				_baustein.VariantenNrInReport = 2005;
			}
			// Only a chosen block receives no spacing and the Fonds variable and is appended, so
			// unmatched products add nothing to the list.
			if(_baustein != null)
			{
				_baustein.Abstand = BT_BausteinAbstand.KeinAbstand;
				_baustein.VariablenListe.Add(new BT_DruckVarWert("Fonds", LiefereTextVariableBT003_N_Z6(_prod)));
				m_variantenListe.Add(_baustein);
			}
		}
    }
}
