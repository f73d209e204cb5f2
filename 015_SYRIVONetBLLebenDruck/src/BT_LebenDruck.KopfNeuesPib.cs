/*
 * Builds print content for a pension product's information sheet from a BT_Produkt. Most methods
 * fetch the main insurance with GetHauptVersicherung, test its flags in a fixed order and return
 * the text of the first branch that matches, so the order of the tests decides the wording when
 * several flags are set. The boolean Tarife… methods classify the main tariff the same way.
 * KopfNeuesPib returns its header group to the caller, while LiefereStandUnten appends its group
 * to the shared m_variantenListe itself. LiefereTextVariable_Var_Z12 builds part of its text by
 * calling LiefereTextVariable_Var_Z19.
 */
#region Using-Direktiven

using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.SteuerRechner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


using SYRIVO.Net.BL.BasisDruck;

using SYRIVO.Net.BL.Benutzerverwaltung;

using SYRIVO.Net.DM.Druck;

using SYRIVO.Net.BL.LebenBasis;

#endregion Using-Direktiven

namespace SYRIVO.Net.BL.LebenDruck {
	public partial class BT_LebenDruck : BT_LebenBasis {



		/// <summary>
		/// Builds the header group "P_Kopf" and returns it without storing it anywhere, so the
		/// caller must add it to a print list. The Angebot, Buchstabe and Produkt variables depend
		/// only on whether IstZulagenRente is true.
		/// </summary>
		public BT_DruckInfoGruppen KopfNeuesPib(BT_Produkt _prod) {

			// The variant number 10000 and the report file name tie this group to a layout in the
			// report, so they must match the report definition.
			BT_DruckInfoGruppen _DruckGruppeAnschreiben
			  = new BT_DruckInfoGruppen("P_Kopf") {
					VariantenNrInReport = 10000,
					Abstand = BT_BausteinAbstand.KeinAbstand,
					ElmevexName = "BT_Leben_VVG.elmevex",
				};

			// Enables the page counter on this group; PAGE_ANZ below supplies the constant "3"
			// whatever the product is.
			_DruckGruppeAnschreiben.SeitenzaehlerAusgeben = true;

            _DruckGruppeAnschreiben.VariablenListe.Add(
                                      new BT_DruckVarWert("PAGE_ANZ", "3"));

			// The Angebot text comes from LiefereTextVariableBT001_A1 when IstZulagenRente is true
			// and from LiefereTextVariableBT002_A1 otherwise, with letter "R" or "B" to match.
			if (_prod.IstZulagenRente()) {
				_DruckGruppeAnschreiben.VariablenListe.Add(
						new BT_DruckVarWert("Angebot", LiefereTextVariableBT001_A1(_prod)));
				_DruckGruppeAnschreiben.VariablenListe.Add(
						new BT_DruckVarWert("Buchstabe", "R"));
				_DruckGruppeAnschreiben.VariablenListe.Add(
						new BT_DruckVarWert("Produkt", "Riester-Rente"));

			} else {

				_DruckGruppeAnschreiben.VariablenListe.Add(
						new BT_DruckVarWert("Angebot", LiefereTextVariableBT002_A1(_prod)));
				_DruckGruppeAnschreiben.VariablenListe.Add(
						new BT_DruckVarWert("Buchstabe", "B"));
				_DruckGruppeAnschreiben.VariablenListe.Add(
						new BT_DruckVarWert("Produkt", "Basis-Rente"));

			}

			// Adds a table element with a heading to the header group, as its only sub-element.
			BT_DruckInfoErweitert _BTSeite2Table =
				new BT_DruckInfoErweitert("Tabelle") {
						ZusatzInfo = BT_BausteinZusatzInfo.TabelleMitUeberschrift,
				};

			// The arguments 2 and 1 are passed unchanged to AddDeleteZeile; SpaltenSetzen has to
			// be true for the column widths that follow to be used.
			_BTSeite2Table.AddDeleteZeile(2, 1);
            _BTSeite2Table.SpaltenSetzen = true;

            // Column 0 gets width 40 and column 1 gets width 1760, so nearly all of the table
            // width goes to the second column.
            _BTSeite2Table.AddListSpaltenBreite(0, 40);
            _BTSeite2Table.AddListSpaltenBreite(1, 1760);
            _DruckGruppeAnschreiben.AddGruppeelemente(_BTSeite2Table);
			
			return _DruckGruppeAnschreiben;
		}

		/// <summary>
		/// Prueft, ob der Versicherungsvertrag im Produkt einen Tarif enthält, der über das 
		/// Feld PBA.8 "Gewünschte Zahlungsweise" als Einmalbeitrag gemarkert ist und 
		/// Provisionen enthält
		/// </summary>
		/// <returns>ja, wenn Versicherungsvertrag im Produkt bl_produkt einen Tarif enthält, der der Zahlungsweise als Einmalbeitrag gemarkert ist und Provisionen enthält, 
		/// ansonsten nein</returns>
        public bool TarifeEinmalbeitraegeMitLaufenderProvision(
                                                     BT_Produkt _prod) {
			BT_Elementarprodukt _hvProdukt;
			int? _ztab;
			// Anything other than the single-payment mode Einmalig_6, including an unset value,
			// returns false at once.
			if (_prod.GewuenschteZahlungsweise 
                                != BT_ST_Zahlungsweise.Einmalig_6)
            {
                return false;
            }
			_hvProdukt = _prod.GetHauptVersicherung();
			// The tariff ending is read here with argument 2 and is compared against fixed codes
			// below; a null ending matches none of them.
			_ztab = this.TarifEndung(_hvProdukt, 2);
			// These three gates run before any code test. Past them, the main insurance is a
			// pension tariff, IstDaxRente is false and HatVerteilteKosten is false.
			if (!_hvProdukt.IstRententarif()) {
				return false;
			}
			if (_hvProdukt.IstDaxRente()) {
				return false;
			}
			if (_hvProdukt.HatVerteilteKosten()) {
				return false;
			}
			// Taken together, the rules below return true for ending 1, 2 or 5 in every case.
			// Ending 4 also needs IstNCR, and 68 needs both IstKonzeptTarif and IstNCR. Endings 10
			// and 70 need a fund-linked tariff with HatSicherungskonzept, and 61 needs
			// IstKonzeptTarif. Example: a single-payment fund-linked pension with a
			// Sicherungskonzept and ending 70 returns true at the ending-70 test.
			if (_hvProdukt.IstNCR()
				&& _ztab == 4) return true;
			if (_hvProdukt.IstKonzeptTarif()
				&& _hvProdukt.IstNCR()
				&& _ztab == 68) return true;
			// The ComfortRente and IstNbl variants of the ending-10 rule are covered by the later
			// ending-10 rule, which asks only for IstFondsgebunden and HatSicherungskonzept.
			if (_hvProdukt.IstComfortRente()
				&& _hvProdukt.IstFondsgebunden()
				&& _hvProdukt.HatSicherungskonzept()
				&& _prod.IstNbl()
				&& _ztab == 10) return true;
			if (_hvProdukt.IstComfortRente()
				&& _hvProdukt.IstFondsgebunden()
				&& _hvProdukt.HatSicherungskonzept()
				&& _ztab == 10) return true;
			if (_hvProdukt.IstFondsgebunden()
				&& _hvProdukt.HatSicherungskonzept()
				&& _prod.IstNbl()
				&& _ztab == 10) return true;

			if (!_hvProdukt.IstFondsgebunden()
				&& _prod.IstNbl()
				&& _ztab == 1) return true;
			// IstRententarif and !IstDaxRente are already settled by the gates above, so from here
			// every ending of 1 returns true.
			if (_hvProdukt.IstRententarif()
				&& _ztab == 1 && !_hvProdukt.IstDaxRente()) return true;
			if (_hvProdukt.IstFondsgebunden()
				&& _hvProdukt.HatSicherungskonzept()
				&& _ztab == 10) return true;
			if (_hvProdukt.IstFondsgebunden()
				&& _hvProdukt.HatSicherungskonzept()
				&& _ztab == 70 && !_hvProdukt.HatVerteilteKosten()) return true;
			if (_ztab == 2) return true;
			if (_ztab == 5) return true;
			if (_hvProdukt.IstKonzeptTarif()
				&& _ztab == 61) return true;
			if (_ztab == 1
				&& _hvProdukt.HatPflegeoption()
				&& !_hvProdukt.IstFondsgebunden()) return true;
			// Returns false for every tariff ending not listed above, for example 3, or 68 without
			// IstKonzeptTarif.
			return false;
		}

		/// <summary>
		/// Returns true only when the main insurance exists and passes every exclusion, in this
		/// order: single premium, Kapitalisierungstarif, the unbinding guaranteed-pension
		/// attribute, and explicitly ungezillmert.
		/// </summary>
		public bool TarifeGezillmert(BT_Produkt _prod) {
			BT_Elementarprodukt _hvSparte = _prod.GetHauptVersicherung();
			// The null check must come first, because every later test dereferences the main
			// insurance.
			if (_hvSparte == null) {
				return false;
			}
			if (_hvSparte.IstEinmalbeitrag()) {
				return false;
			}
			if (_hvSparte.IstKapitalisierungstarif()) {
				return false;
			}
			// Excludes tariffs whose WeiteresProduktAttribut list contains
			// BT_EKU_UnvrbndlGarantierenteRente, even when they would pass the other checks.
			if (_hvSparte.WeiteresProduktAttribut.Contains(
				BT_ST_WeiteresProduktAttribut.BT_EKU_UnvrbndlGarantierenteRente))
				return false;
			if (_hvSparte.IstUngezillmert()) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true unless the main insurance is missing or belongs to one of the excluded
		/// kinds below.
		/// </summary>
		public bool TarifeMitRKW(BT_Produkt _prod) {
			BT_Elementarprodukt _hvSparte = _prod.GetHauptVersicherung();
			if (_hvSparte == null) {
				return false;
			}
			// A risk insurance stays eligible only when it is both lifelong and IstN. If either is
			// false it returns false; if both hold it goes on to the remaining exclusions.
			if (_hvSparte.IstRisikoversicherung()) {
				if (!_hvSparte.IstLebenslangerTarif()
					|| !_hvSparte.IstN()) {
					return false;
				}
			}
			// The basis pension, IstIbu, IstSbu, IstSgu and IstNES kinds each return false; any
			// other kind reaches true.
			if (_hvSparte.IstBasisRente()) {
				return false;
			}
			if (_hvSparte.IstIbu()) {
				return false;
			}
			if (_hvSparte.IstSbu()) {
				return false;
			}
			if (_hvSparte.IstSgu()) {
				return false;
			}
			if (_hvSparte.IstNES()) {
				return false;
			}

			return true;
		}

        /// <summary>
        /// Maps the product's payment mode to a short abbreviation for the text. A null mode, or a
        /// mode not listed in the switch, returns the empty string.
        /// </summary>
        public string LiefereTextVariable_Var_Z1(BT_Produkt _prod) {
            BT_ST_Zahlungsweise? _zw = _prod.GetZahlweise();
            if (_zw != null) {
                switch (_zw) {
                    case BT_ST_Zahlungsweise.Monatlich_8:
                        return "mtl.";
                    case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                        return "vierteljährl.";
                    case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                        return "halbjährl.";
                    case BT_ST_Zahlungsweise.Jaehrlich_1:
                        return "jährl.";
                    case BT_ST_Zahlungsweise.Einmalig_6:
                        return "mtl.";
                }
            }
            return "";
        }

        /// <summary>
        /// Rounds the main insurance's duration up to one of the bands 12, 20, 30 or 40. For
        /// example, 15 years fails the test for 12, passes the test for 20 and returns "20"; 35
        /// years passes none of the tests and returns "40".
        /// </summary>
        public string LiefereTextVariable_Var_Z2(BT_Produkt _prod) {
            BT_Elementarprodukt _sparte = _prod.GetHauptVersicherung();
            if (_sparte.DauerInJahren() <= 12) {
                return "12";
            }
            if (_sparte.DauerInJahren() <= 20) {
                return "20";
            }
            if (_sparte.DauerInJahren() <= 30) {
                return "30";
            }
            return "40";
        }

        /// <summary>
        /// Checks IstDaxRente first, then IstKonzeptTarif, IstInvestGarant and IstFondsgebunden. A
        /// tariff that matches several of these gets the text of the earliest check.
        /// </summary>
        public string LiefereTextVariable_Var_Z31(BT_Produkt _prod) {
            BT_Elementarprodukt _sparte = _prod.GetHauptVersicherung();
            if (_sparte.IstDaxRente()) {                                      // DaxRente
                return "Konventionelle Rentenversicherung mit Indexpartizipation";
            }
            if (_sparte.IstKonzeptTarif()) {                                 // Konzept
                return "Konventionelle Rentenversicherung mit spezieller Kapitalanlage vor Rentenbeginn";
            }
            // Comes before the plain fund-linked test, so an InvestGarant tariff that is also
            // fund-linked gets the text with the guaranteed benefit.
            if (_sparte.IstInvestGarant()) {                                  // InvestGarant
                return "Fondsgebundene Rentenversicherung mit garantierter Erlebensfallleistung";
            }
            if (_sparte.IstFondsgebunden()) {                                 // Fondsgebunden
                return "Fondsgebundene Rentenversicherung ohne Garantie";
            }
            return "Konventionelle Rentenversicherung";
        }

        /// <summary>
        /// The lower amount is used only when the tariff is neither fund-linked nor IstDaxRente. If
        /// either flag is set, the 300-euro wording applies.
        /// </summary>
        public string LiefereTextVariable_Var_Z4(BT_Produkt _prod) {
            BT_Elementarprodukt _sparte = _prod.GetHauptVersicherung();
            if (!_sparte.IstFondsgebunden() && !_sparte.IstDaxRente()) {    // Weder Fondsgebunden noch DaxRente
                return "120 Euro p.a. bzw. 2.500 Euro einmalig";
            }
            return "300 Euro p.a. bzw. 2.500 Euro einmalig";
        }

        /// <summary>
        /// Returns a constant and does not read the product.
        /// </summary>
        public string LiefereTextVariable_Var_Z6(BT_Produkt _prod) {
            return "durch Einzahlung";
        }

        /// <summary>
        /// A percentage increase has priority over the employees' insurance increase, and the
        /// "nein" text applies only when neither is present.
        /// </summary>
        public string LiefereTextVariable_Var_Z7(BT_Produkt _prod) {
            BT_Elementarprodukt _sparte = _prod.GetHauptVersicherung();
            if (_sparte.HatDynamikProzent()) {
                // A null DynamikProzentWert prints as 0. The value is formatted with two decimals
                // in the current culture, so 3 becomes "3,00" under a German culture.
                return "regelmäßige Erhöhung: ja\nDer Beitrag erhöht sich jährlich um " + (_sparte.DynamikProzentWert() ?? 0).ToString("N2") + " %.";
            }
            if (_sparte.HatDynamikAngestelltenversicherung()) {
                return "regelmäßige Erhöhung: ja\nDer Gesamtbeitrag erhöht sich jährlich um mindestens 5,00 %, mindestens jedoch um den Prozentsatz, um den sich der Höchstbeitrag in der Gesetzlichen Rentenversicherung der Angestellten zu Beginn des Versicherungsjahres gegenüber dem entsprechenden Vorjahreswert erhöht hat. Die Hochrechnung Ihres Vertrags innerhalb dieses Informationsblattes erfolgt mit 5,00 %.";
            }
            return "regelmäßige Erhöhung: nein";
        }

        public string LiefereTextVariable_Var_Z8(BT_Produkt _prod) {
            BT_Elementarprodukt _sparte = _prod.GetHauptVersicherung();
            if (_sparte.IstDaxRente()) {                                      // DaxRente
                return "MUSTERVERSICHERUNG DAX®-BasisRente";
            }
            if (_sparte.IstKonzeptTarif()) {                                 // Konzept
                return "MUSTERVERSICHERUNG Konzept BasisRente";
            }
            if (_sparte.IstInvestGarant()) {                                  // InvestGarant
                return "MUSTERVERSICHERUNG BasisRente InvestGarant";
            }
            if (_sparte.IstFondsgebunden()) {                                 // Fondsgebunden
                return "MUSTERVERSICHERUNG Fondsgebundene BasisRente";
            }
            return "MUSTERVERSICHERUNG BasisRente";
        }

        /// <summary>
        /// Answers "ja" or "nein" only from HatDynamik of the main insurance, without looking at
        /// which kind of increase it is.
        /// </summary>
        public string LiefereTextVariable_Var_Z9(BT_Produkt _prod) {
            if (_prod.GetHauptVersicherung().HatDynamik()) {
                return "ja";
            }
            return "nein";
        }

        /// <summary>
        /// Returns empty when the product has no riders. With Beitragsbefreiung, the text also
        /// mentions a monthly pension when HatBuzBUndR is true. Without Beitragsbefreiung, text is
        /// returned only when HatBuzRente is true.
        /// </summary>
        public string LiefereTextVariable_Var_Z10(BT_Produkt _prod) {
            if (_prod.GetZusatzVersicherungen().Count == 0) {
                return "";                                // keine Zusatzversicherung
            }
            if (_prod.hatBeitragsbefreiung()) {               // Zusatze mit Beitragsbefreiung
                if (_prod.HatBuzBUndR()) {        // Zusatze mit BU Beitragsbefreiung und BU Rente
                    return "Beitragsbefreiung und monatliche Rente bei Berufsunfähigkeit";
                }
                return "Beitragsbefreiung bei Berufsunfähigkeit";
            } else {                                        // Zusatze OHNE Beitragsbefreiung
                if (_prod.HatBuzRente()) {        // Zusatze mit BU Rente
                    return "Monatliche Rente bei Berufsunfähigkeit";
                }
                return "";
            }
        }

        /// <summary>
        /// Looks up the insured person of the main insurance in PartnerListe and passes that person
        /// to the rider checks below.
        /// </summary>
        public string LiefereTextVariable_Var_Z11(BT_Produkt _prod) {
            BT_Person _vp = _prod.GetVersichertePersonHV(PartnerListe);
            // When Beitragsbefreiung and a BU pension for this person are both present, no
            // deviating-term sentence is printed, even if RaJn would be true.
            if (_prod.hatBeitragsbefreiung() && _prod.HatBuzRente(_vp)) {
                return "";
            }
            if (_prod.RaJn(_vp)) {
                BT_ArbeitskraftAbsicherung _baPib = _hvProd.GetBuzRenteRa(_vp);
                DateTime _abdauer = new DateTime();
                if (_baPib.Ablauf_DateTime.HasValue &&
                    _baPib.AbweichendeLeistungsdauer != null &&
                    _baPib.AbweichendeLeistungsdauer.LaufzeitJahre != null) {
                        // The end date is the begin date plus LaufzeitJahre years, then plus
                        // LaufzeitMonate months, where a null month count adds nothing. For
                        // example, a begin on the first of March with 25 years and 6 months gives
                        // the first of September 25 years later.
                        _abdauer = _baPib.Beginn_DateTime.Value.AddYears(
                                              _baPib.AbweichendeLeistungsdauer.LaufzeitJahre ?? 0);
                        _abdauer = _abdauer.AddMonths(
                                    _baPib.AbweichendeLeistungsdauer.LaufzeitMonate ?? 0);
                }
                // The date is printed as dd.MM.yyyy, with day and month padded to two digits.
                return "Davon abweichend endet die Leistungsdauer Ihrer Berufsunfähigkeitsversicherung zum " +
                _abdauer.ToString("dd.MM.yyyy");
            }
            return "";
        }

        /// <summary>
        /// Chooses the description in this order: IstDaxRente, fund-linked, Konzept, InvestBonus,
        /// Beitragsabzug, and otherwise the Kapitalbonus text. The first match wins, so for example
        /// a Konzept tariff that is also fund-linked gets the fund-linked text.
        /// </summary>
        public string LiefereTextVariable_Var_Z12(BT_Produkt _prod) {
            BT_Elementarprodukt _sparte = _prod.GetHauptVersicherung();
            if (_sparte.IstDaxRente()) {                                      // Dax Rente
                // For IstDaxRente, a single-payment contract gets a text without the final-bonus
                // sentence; every other payment mode gets the variant with that sentence.
                if (_prod.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) {
                    return "Bei der von Ihnen gewählten BasisRente handelt es sich um eine konventionelle Rentenversicherung mit einer Todesfallleistung in "
                    + "der Ansparphase zur Absicherung anspruchsberechtigter Hinter-\nbliebener und der Überschussverwendungsart „Indexpartizipation“. "
                    + "Sie können nach Maßgabe der allgemeinen Versicherungsbedin-\ngungen eine Überschussbeteiligung erhalten. "
                    + "Damit werden Sie an den Überschüssen beteiligt, die wir zum Beispiel am Kapital-\nmarkt erwirtschaften oder die aus Kostenüberschüssen "
                    + "entstehen. Die laufende Überschussbeteiligung wird jährlich neu festgelegt und Ihrem Vertrag zugeteilt. Die Überschussbeteiligung "
                    + "schließt die Beteiligung an den Bewertungsreserven unserer Kapitalanlagen am Ende der Ansparphase und laufend während des Rentenbezugs ein. "
                    + "Die laufenden Überschüsse Ihrer Versicherung werden zur Beteiligung an der Wertentwicklung des von Ihnen gewählten Index  verwendet. "
                    + "Alternativ können Sie auch teilweise oder vollständig die sichere Verzinsung wählen.";
                } else {
                    return "Bei der von Ihnen gewählten BasisRente handelt es sich um eine konventionelle Rentenversicherung mit einer Todesfallleistung in "
                    + "der Ansparphase zur Absicherung anspruchsberechtigter Hinter-\nbliebener und der Überschussverwendungsart „Indexpartizipation“. "
                    + "Sie können nach Maßgabe der allgemeinen Versicherungsbedin-\ngungen eine Überschussbeteiligung erhalten. "
                    + "Damit werden Sie an den Überschüssen beteiligt, die wir zum Beispiel am Kapital-\nmarkt erwirtschaften oder die aus Kostenüberschüssen "
                    + "entstehen. Die laufende Überschussbeteiligung wird jährlich neu festgelegt und Ihrem Vertrag zugeteilt. "
                    + "Zum Ende der Ansparphase können Sie einen Schlussüberschussanteil erhalten. Die Überschuss-\nbeteiligung schließt die Beteiligung "
                    + "an den Bewertungsreserven unserer Kapitalanlagen am Ende der Ansparphase und laufend während des Rentenbezugs ein.\nDie laufenden Überschüsse Ihrer Versicherung werden "
                    + "zur Beteili-\ngung an der Wertentwicklung des von Ihnen gewählten Index ver-\nwendet. Alternativ können Sie auch teilweise oder "
                    + "vollständig die sichere Verzinsung wählen.";
                }
            }
            // A fund-linked tariff returns the guaranteed-benefit text only when
            // HatSicherungskonzept is true, and otherwise the text without a guarantee.
            if (_sparte.IstFondsgebunden()) {
                if (_sparte.HatSicherungskonzept()) {                             // Fondsgeb mit Sicherungskonzept
                    return "Bei der von Ihnen gewählten BasisRente handelt es sich um eine fondsgebundene Rentenversicherung mit garantierter Erlebensfallleistung und mit einer "
                    + "Todesfallleistung in der Ansparphase zur Absicherung anspruchsberechtigter Hinterbliebener. Die Anlage des Vertragswerts erfolgt dynamisch, abhängig vom "
                    + "Vertragsverlauf und der gewählten Erlebensfallgarantie, im konventionellen Deckungsstock, dem ausgewählten Garantiefonds und dem von Ihnen gewählten Fonds "
                    + "bzw. Depot.";
                }                                                     // Fondsgebunden ohne Sicherungskonzept
                return "Bei der von Ihnen gewählten BasisRente handelt es sich um eine fondsgebundene Rentenversicherung ohne garantierte Erlebensfallleistung und mit einer "
                + "Todesfallleistung in der Ansparphase zur Absicherung anspruchsberechtigter Hinterbliebener. Die Anlage der Sparbeiträge erfolgt in dem von Ihnen gewählten "
                + "Fonds bzw. Depot.";
            }

            if (_sparte.IstKonzeptTarif()) {                                 // Konzept
                return "Bei der von Ihnen gewählten BasisRente handelt es sich um eine konventionelle Rentenversicherung mit einer Todesfallleistung in der Ansparphase zur "
                + "Absicherung anspruchsberechtigter Hinterbliebener. Die Anlage Ihrer Beiträge erfolgt in einem gesonderten Sicherungsvermögen, bei dem wir uns an einer "
                + "Aktienquote von 30% orientieren, die wir weitestgehend konstant halten. Sie können nach Maßgabe der allgemeinen Versicherungsbedingungen eine Überschuss"
                + "beteiligung erhalten. Damit werden Sie an den Überschüssen beteiligt, die wir zum Beispiel am Kapitalmarkt erwirtschaften oder die aus Kostenüberschüssen "
                + "entstehen. Zum Ende der Ansparphase können Sie einen Schlussüberschussanteil erhalten. Die Überschussbeteiligung schließt die Beteiligung an den Bewertungs"
                + "reserven unserer Kapitalanlagen am Ende der Ansparphase und laufend während des Rentenbezugs ein.";
            }

            if (_sparte.HatInvestBonus()) {                                    // Investbonus
                // The sentence from LiefereTextVariable_Var_Z19 is spliced into the middle of the
                // text. It is empty for single payment and otherwise ends with a space, so the
                // text that follows stays separated.
                return  "Bei der von Ihnen gewählten BasisRente handelt es sich um eine konventionelle Rentenversicherung mit einer Todesfallleistung für "
                + "anspruchsberechtigte Hinterbliebene.\nSie können nach Maßgabe der allgemeinen Versicherungsbedingungen eine Überschussbeteiligung erhalten. Damit werden Sie "
                + "an den Überschüssen beteiligt, die wir zum Beispiel am Kapitalmarkt erwirtschaften oder die aus Kostenüberschüssen entstehen. Die laufende Überschussbeteiligung "
                + "wird jährlich neu festgelegt und Ihrem Vertrag zugeteilt. " + LiefereTextVariable_Var_Z19(_prod) + "Die Überschussbeteiligung schließt die Beteiligung an den Bewertungs"
                + "reserven unserer Kapitalanlagen am Ende der Ansparphase und laufend während des Rentenbezugs ein.\nIn der Ansparphase entstehende Überschüsse werden "
                + "zur Anlage in Fonds (Investbonus) verwendet.";
            }

            // Reached only when none of the earlier flags matched. The Beitragsabzug wording has
            // priority over the Kapitalbonus fallback below.
            if (_sparte.HatBeitragsabzug()) {                                  // Beitragsabzug
                return  "Bei der von Ihnen gewählten BasisRente handelt es sich um eine konventionelle Rentenversicherung mit einer Todesfallleistung für anspruchsberechtigte "
                + "Hinterbliebene.\nSie können nach Maßgabe der allgemeinen Versicherungsbedingungen eine Überschussbeteiligung erhalten. Damit werden Sie an den Überschüssen "
                + "beteiligt, die wir zum Beispiel am Kapitalmarkt erwirtschaften oder die aus Kostenüberschüssen entstehen. Die laufende Überschussbeteiligung wird jährlich neu "
                + "festgelegt und Ihrem Vertrag zugeteilt. " + LiefereTextVariable_Var_Z19(_prod) + "Die Überschussbeteiligung schließt die Beteiligung an den Bewertungs"
                + "reserven unserer Kapitalanlagen am Ende der Ansparphase und laufend während des Rentenbezugs ein.\nIn der Ansparphase entstehende Überschüsse werden zur "
                + "Minderung des Beitrags (Beitragsabzug) verwendet.";
            }                                                  // Kapitalbonus

            // This is the fallback for a conventional tariff without InvestBonus or Beitragsabzug,
            // and it describes the Kapitalbonus use of surpluses.
            return  "Bei der von Ihnen gewählten BasisRente handelt es sich um eine konventionelle Rentenversicherung mit einer Todesfallleistung für anspruchsberechtigte "
            + "Hinterbliebene.\nSie können nach Maßgabe der allgemeinen Versicherungsbedingungen eine Überschussbeteiligung erhalten. Damit werden Sie an den Überschüssen "
            + "beteiligt, die wir zum Beispiel am Kapitalmarkt erwirtschaften oder die aus Kostenüberschüssen entstehen. Die laufende Überschussbeteiligung wird jährlich neu "
            + "festgelegt und Ihrem Vertrag zugeteilt. " + LiefereTextVariable_Var_Z19(_prod) + "Die Überschussbeteiligung schließt die Beteiligung an den Bewertungs"
            + "reserven unserer Kapitalanlagen am Ende der Ansparphase und laufend während des Rentenbezugs ein.\nIn der Ansparphase entstehende Überschüsse werden "
            + "zur Bildung einer zusätzlichen beitragsfreien Rente (Kapitalbonus) verwendet.";
        }

        /// <summary>
        /// The guarantee period is appended only when HatRentengarantiezeit is true and the number
        /// of years is above zero. For example, 10 years adds "Die Rentengarantiezeit beträgt 10
        /// Jahre."; 0 years gives the shorter text.
        /// </summary>
        public string LiefereTextVariable_Var_Z13(BT_Produkt _prod) {
            BT_Elementarprodukt _sparte = _prod.GetHauptVersicherung();
            if (_sparte.HatRentengarantiezeit()) {
                if (_sparte.GetRentengarantiezeitInJahren() > 0) {
                    return  "Zum Rentenzahlungsbeginn wird aus dem vorhandenen Vertragswert eine lebenslange monatliche Rente gebildet. In der Auszahlungsphase entstehende "
                    + "Überschüsse werden zur Erhöhung der garantierten Rente verwendet. Die Rentengarantiezeit beträgt " + _sparte.GetRentengarantiezeitInJahren() + " Jahre.";
                }
            }
            return  "Zum Rentenzahlungsbeginn wird aus dem vorhandenen Vertragswert eine lebenslange monatliche Rente gebildet. In der Auszahlungsphase entstehende "
            + "Überschüsse werden zur Erhöhung der garantierten Rente verwendet.";
        }

        /// <summary>
        /// Delegates to ZertifizierungsNummer, so this variable prints whatever that method returns
        /// for the product.
        /// </summary>
        public string LiefereTextVariable_Var_Z15(BT_Produkt _prod) {
            return ZertifizierungsNummer(_prod);                               // Zertifizierungsnummer
        }

        /// <summary>
        /// Follows the same branch structure as LiefereTextVariable_Var_Z10, but returns the longer
        /// explanatory sentences for each rider combination.
        /// </summary>
        public string LiefereTextVariable_Var_Z16(BT_Produkt _prod) {
            if (_prod.GetZusatzVersicherungen().Count == 0) {
                return "";                    // keine Zusatzversicherung
            }
            // With Beitragsbefreiung, HatBuzBUndR decides between the plural text that also
            // mentions the monthly pension and the singular text that covers only the
            // Beitragsbefreiung.
            if (_prod.hatBeitragsbefreiung()) {
                if (_prod.HatBuzBUndR()) {              // Zusatze mit BU Beitragsbefreiung und BU Rente
                    return "Die von Ihnen gewählten Zusatzversicherungen übernehmen für Sie während der Dauer des Versicherungsschutzes im Falle der Berufsunfähigkeit die "
                    + "Beitragsbefreiung Ihrer Hauptversicherung und zahlen Ihnen zusätzlich noch die vereinbarte monatliche Berufsunfähigkeits-Rente. Zusätzlich wird die "
                    + "Hauptversicherung weiter erhöht.";
                }     // Zusatze mit BU Beitragsbefreiung ohne BU Rente
                return "Die von Ihnen gewählte Zusatzversicherung übernimmt für Sie während der Dauer des Versicherungsschutzes im Falle der Berufsunfähigkeit die "
                + "Beitragsbefreiung Ihrer Hauptversicherung. Zusätzlich wird die Hauptversicherung weiter erhöht.";
            }     // Zusatze mit BU Rente
            // Reached only without Beitragsbefreiung. It prints the pension sentence when
            // HatBuzRente is true and returns empty otherwise.
            if (_prod.HatBuzRente()) {
                return "Die von Ihnen gewählte Zusatzversicherung zahlt Ihnen während der Dauer des Versicherungsschutzes im Falle der Berufsunfähigkeit die vereinbarte monatliche Rente.";

            }
            return "";
        }

        /// <summary>
        /// Compares GewuenschteZahlungsweise rather than GetZahlweise, and returns empty only for
        /// single payment. An unset mode therefore gets the final-bonus sentence.
        /// </summary>
        public string LiefereTextVariable_Var_Z19(BT_Produkt _prod) {
            if (_prod.GewuenschteZahlungsweise == (BT_ST_Zahlungsweise?)BT_ST_Zahlungsweise.Einmalig_6) {
                return  "";
            }
            return "Zum Ende der Ansparphase können Sie einen Schlussüberschussanteil erhalten. ";
        }

        /// <summary>
        /// Returns the adjective form of the payment mode for use before a noun in the text; a null
        /// mode, or a mode not listed, returns empty.
        /// </summary>
        public string LiefereTextVariable_Var_Z26(BT_Produkt _prod) {
            BT_ST_Zahlungsweise? _zw;
            _zw = _prod.GetZahlweise();
            if (_zw != null) {
                switch (_zw) {
                    case BT_ST_Zahlungsweise.Monatlich_8:
                        return "monatlicher";
                    case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                        return "vierteljährlicher";
                    case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                        return "halbjährlicher";
                    case BT_ST_Zahlungsweise.Jaehrlich_1:
                        return "jährlicher";
                    case BT_ST_Zahlungsweise.Einmalig_6:
                        return "einmaliger";
                }
            }
            return "";
        }

		/// <summary>
		/// Adds a half-height print group carrying the data date and a barcode to m_variantenListe
		/// instead of returning it. Each call therefore adds one more group.
		/// </summary>
		public void LiefereStandUnten(BT_Produkt _prod, int _seite) {
			BT_DruckInfoGruppen _DruckGruppeOberer;

			// Page 2 uses group "P_ModD4" with variant 10260. Every other page number, including 1
			// and 3, uses "P_ModF4" with variant 10430.
			if (_seite == 2) {
				_DruckGruppeOberer = new BT_DruckInfoGruppen("P_ModD4")
				  {
						VariantenNrInReport = 10260,

						Abstand = BT_BausteinAbstand.KeinAbstand,
						HalberBaustein = true,
					  };

			} else {
				_DruckGruppeOberer = new BT_DruckInfoGruppen("P_ModF4")
				  {
						VariantenNrInReport = 10430,

						Abstand = BT_BausteinAbstand.KeinAbstand,

						HalberBaustein = true 
					};
			}


            // DatumStand takes its text from LiefereDatumStandAltZertPib for this product.
            _DruckGruppeOberer.VariablenListe.Add(
                                         new BT_DruckVarWert("DatumStand",
                                          LiefereDatumStandAltZertPib(_prod)));
            // The barcode variable is filled with the same constant for every product and page.
            _DruckGruppeOberer.VariablenListe.Add(
                                         new BT_DruckVarWert("BarCodeAltZertPib", "123789"));

			m_variantenListe.Add(_DruckGruppeOberer);


		}

		}

	}
