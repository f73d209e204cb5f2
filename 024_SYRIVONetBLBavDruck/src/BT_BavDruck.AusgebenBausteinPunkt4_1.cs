/*
 * Builds the print data for the existing company-pension (bAV) contract section and for two
 * signature-style pages, and appends each result to the shared m_variantenListe. Every printed
 * item is a BT_DruckVarWert named after a report variable. A value that is present is printed as
 * plain text. A value that is missing becomes an open form field, with FormularfeldBleiben set, a
 * field width and a field name. AusgebenBausteinPunkt4_1 is called once per contract and uses the
 * index _i to keep form-field names distinct. It adds header and footer continuation elements
 * depending on whether the block is first or last. SeiteBAV462 and SeiteBAV642 first append logos
 * and then one page block, in that order.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region Bausteine

        /// <summary>
        /// Adds one "Pkt_4.1" block for a single existing contract. When _el is null, every
        /// variable is still emitted, but as an empty open form field, so the report always
        /// receives the same set of variable names. The index _i is appended to each form-field
        /// name: for example, _i = 2 gives "BogenBav_BestehendeBavAnbieter2". This lets several
        /// contract blocks in one document have separately fillable fields. _ersterB and _letzerB
        /// control only the header and footer elements added at the end.
        /// </summary>
        public void AusgebenBausteinPunkt4_1(BT_BestehenderBavVertrag _el, Boolean _ersterB, Boolean _letzerB, int _i, BT_DruckInfo _druckKopf = null)
        {
            BT_DruckInfoGruppen _druckInfoGruppen = new BT_DruckInfoGruppen("Pkt_4.1");
            // The variant number 25 is also used for the "BA642-1" block in SeiteBAV642.
            _druckInfoGruppen.VariantenNrInReport = 25;
            List<BT_DruckVarWert> druckVarWerte = new List<BT_DruckVarWert>();
            

            // When no header is passed, TabellenKopf is set to null.
            _druckInfoGruppen.TabellenKopf = _druckKopf;

            if (_el != null)
            {
                //BestehendeBavDurchfuehrungswegBav
                if (String.IsNullOrWhiteSpace(_el.DurchfuehrungswegText))
                {
                    // This is the pattern used throughout: a blank or whitespace-only text becomes
                    // an empty value that stays a fillable form field of the given width.
                    // Otherwise the text is printed as it is.
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavDurchfuehrungsweg", "") 
                    { 
                        FormularfeldBleiben = true, 
                        FeldBreite = 1670, 
                        FeldName = "BogenBav_BestehendeBavDurchfuehrungsweg" + _i 
                    });
                }
                else
                {
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavDurchfuehrungsweg", _el.DurchfuehrungswegText));
                }
                // Beitragsdaten
                decimal? betrag = _el.GetBetragBavBeratungsbogen();
                // The financing form decides which of the two amount columns, Entgelt or
                // AGFinanziert, receives the contract amount. The other column is left as an open
                // form field. Both columns and both unit labels are added in every branch, so each
                // variable name is always present.
                if (_el.Finanzierungsform == BT_ST_Finanzierungsform.EntgeltUmgewandelt)
	            {
                    // A missing amount prints as zero. "N2" formats with the current culture and
                    // two decimals, so 1234.5m becomes "1.234,50" under a German culture or
                    // "1,234.50" under an English one.
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavEntgelt", betrag.HasValue ? betrag.GetValueOrDefault().ToString("N2") : 0.00m.ToString("N2")));                    
                    // Chooses the unit label: no VorgabeBerechnung gives "EUR", a Bruttobeitrag
                    // basis gives "EUR/Beitrag", and any other ArtID gives "EUR/Rente".
                    if (_el.VorgabeBerechnung == null)
                    {
                        druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteEntgelt", "EUR"));
                    }                    
                    else if(_el.VorgabeBerechnung.ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
                    {
                        druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteEntgelt", "EUR/Beitrag"));
                    }
                    else
                    {
                        druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteEntgelt", "EUR/Rente"));                        
                    }
	                // For salary conversion, the employer-financed amount is not filled. It stays
	                // an open field of width 270 with an empty unit label.
	                druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavAGFinanziert", "") 
                    { 
                        FormularfeldBleiben = true, 
                        FeldBreite = 270, 
                        FeldName = "BogenBav_BestehendeBavAGFinanziert" + _i 
                    });
                    druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteAGFinanziert", ""));
	            }
                else if (_el.Finanzierungsform == BT_ST_Finanzierungsform.ArbeitgeberfinanziertBav)
	            {
                    // Mirror of the salary-conversion branch: here the Entgelt column stays open
                    // (width 290) and the employer-financed column receives the amount.
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavEntgelt", "") 
                    { 
                        FormularfeldBleiben = true, 
                        FeldBreite = 290, 
                        FeldName = "BogenBav_BestehendeBavEntgelt" + _i
                    });
                    druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteEntgelt", ""));
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavAGFinanziert", betrag.HasValue ? betrag.GetValueOrDefault().ToString("N2") : 0.00m.ToString("N2")));
                    // The unit label for the employer-financed amount follows the same three-way
                    // rule as for Entgelt.
                    if (_el.VorgabeBerechnung == null)
                    {
                        druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteAGFinanziert", "EUR"));                        
                    }                    
                    else if(_el.VorgabeBerechnung.ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
                    {                       
                        druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteAGFinanziert", "EUR/Beitrag"));
                    }    
                    else
                    {                        
                        druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteAGFinanziert", "EUR/Rente"));
                    }                
	            }
	            else
	            {
                    // Any other financing form leaves both amount columns open. Their unit labels
                    // are then the combined texts "EUR/Rente" and "EUR/Beitrag" instead of a
                    // single chosen unit.
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavEntgelt", "") 
                    { 
                        FormularfeldBleiben = true, 
                        FeldBreite = 290, 
                        FeldName = "BogenBav_BestehendeBavEntgelt" + _i 
                    });
                    druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteEntgelt", "EUR/Rente"));
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavAGFinanziert", "") 
                    { 
                        FormularfeldBleiben = true, 
                        FeldBreite = 270, 
                        FeldName = "BogenBav_BestehendeBavAGFinanziert" + _i 
                    });
                    druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteAGFinanziert", "EUR/Beitrag"));      
	            }                
                // Zuschuesse
                if (_el.GetZuschussZurEntgeltumwandlung() == null)
                {
                    // With no subsidy tuple, the amount is an open field and the unit label is
                    // empty. The form-field name uses "BestehendeBavZuschuesse" while the variable
                    // name is "BestehendeBavZuschuss", so both must be kept in sync with the
                    // report separately.
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavZuschuss", "") 
                    { 
                        FormularfeldBleiben = true, 
                        FeldBreite = 290, 
                        FeldName = "BogenBav_BestehendeBavZuschuesse" + _i 
                    });
                    druckVarWerte.Add(new BT_DruckVarWert("EUR/%", ""));
                }
                else
                {
                    // Zuschussbetrag und Zuschusseinheit 
                    Tuple<decimal?, BT_ST_Werteinheit> leistung = _el.GetZuschussZurEntgeltumwandlung();
                    // The subsidy amount itself may be null even when the tuple exists. It then
                    // prints as zero in N2 format.
                    decimal? betragLeistung = leistung.Item1; 
                    BT_ST_Werteinheit einheit = leistung.Item2;
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavZuschuss", betragLeistung.HasValue ? betragLeistung.GetValueOrDefault().ToString("N2") : 0.00m.ToString("N2")));   
                    // Only the unit Prozent_10 is labelled "%". Every other BT_ST_Werteinheit is
                    // labelled "EUR". For example, (3m, Prozent_10) prints "3.00" with "%" under
                    // an English culture.
                    if (einheit == BT_ST_Werteinheit.Prozent_10)
                    {
                        druckVarWerte.Add(new BT_DruckVarWert("EUR/%", "%"));   
                    }
                    else 
                    {
                        druckVarWerte.Add(new BT_DruckVarWert("EUR/%", "EUR"));   
                    }
                   
                }

                // StellungAnwartschaftBav            		
		        switch (_el.StellungImBeruf)
		        {	
			        // Each listed professional status is written as a fixed code string from "1"
			        // to "6" in the order shown. The report evaluates these codes, so changing a
			        // mapping changes the printed selection.
			        case BT_ST_StellungImBerufBav.FreiwilligVersicherterSonstigerSelbststaendiger:
                        druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavStatus", "1"));
				        break;
		            case BT_ST_StellungImBerufBav.RentenversicherungspflichtigerSelbststaendiger:
                        druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavStatus", "2"));
				        break;
                    case BT_ST_StellungImBerufBav.Gesellschafter:
                        druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavStatus", "3"));
                        break;
                    case BT_ST_StellungImBerufBav.AngestellterArbeitnehmer:
                        druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavStatus", "4"));
                        break;
                    case BT_ST_StellungImBerufBav.Keine:
                        druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavStatus", "5"));
                        break;
                    case BT_ST_StellungImBerufBav.Schueler:
                        druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavStatus", "6"));
                        break;
			        // Any status not listed above, including values added to the enum later,
			        // produces an open status field of width 470 instead of a code.
			        default :
                        druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavStatus", "") 
                    { 
                        FormularfeldBleiben = true, 
                        FeldBreite = 470, 
                        FeldName = "BogenBav_BestehendeBavStatus" + _i 
                    });
					break;
		        }

                // Anbieter
                if (String.IsNullOrWhiteSpace(_el.Anbieter))
                {
                    // A missing provider is left as an open field of width 470 so it can be filled
                    // in by hand.
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavAnbieter", "") 
                    { 
                        FormularfeldBleiben = true, 
                        FeldBreite = 470, 
                        FeldName = "BogenBav_BestehendeBavAnbieter" + _i 
                    });
                }
                else
                {
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavAnbieter", _el.Anbieter));
                }                
                // GewuenschteZahlungsweise
                druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavZW", BT_EnumToString.Zahlweise(_el.GewuenschteZahlungsweise)));

                //BestehendeBavWInfo
                if (String.IsNullOrWhiteSpace(_el.WeitereInformationen))
                {
                    // Further information uses the full row width of 1670, the same width as the
                    // implementation-path field.
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavWInfo", "") 
                    { 
                        FormularfeldBleiben = true, 
                        FeldBreite = 1670, 
                        FeldName = "BogenBav_BestehendeBavWInfo" + _i 
                    });
                }
                else
                {                    
                    druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavWInfo", _el.WeitereInformationen));
                }
	        }
            else 
	        {		
                //BestehendeBavDurchfuehrungswegBav
                druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavDurchfuehrungsweg", "") 
                { 
                    FormularfeldBleiben = true, 
                    FeldBreite = 1670, 
                    FeldName = "BogenBav_BestehendeBavDurchfuehrungsweg" + _i 
                });
                // Beitragsdaten
                druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavEntgelt", "") 
                { 
                    FormularfeldBleiben = true, 
                    FeldBreite = 290, 
                    FeldName = "BogenBav_BestehendeBavEntgelt" + _i 
                });
                // For a null contract, the amount and unit layout matches the fallback financing
                // branch: both amounts open, with the combined labels "EUR/Rente" and
                // "EUR/Beitrag".
                druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteEntgelt", "EUR/Rente"));
                druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavAGFinanziert", "") 
                { 
                    FormularfeldBleiben = true, 
                    FeldBreite = 270, 
                    FeldName = "BogenBav_BestehendeBavAGFinanziert" + _i 
                });
                druckVarWerte.Add(new BT_DruckVarWert("EUR/RenteAGFinanziert", "EUR/Beitrag"));
                // BestehendeBavZuschuesse
                druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavZuschuss", "") 
                { 
                    FormularfeldBleiben = true, 
                    FeldBreite = 290, 
                    FeldName = "BogenBav_BestehendeBavZuschuesse" + _i 
                });
                // The subsidy unit shows both alternatives, "EUR/%", because no unit is known
                // here. In the filled branch the label is either "%" or "EUR".
                druckVarWerte.Add(new BT_DruckVarWert("EUR/%", "EUR/%"));
                //BestehendeBavStatus
                druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavStatus", "") 
                { 
                    FormularfeldBleiben = true, 
                    FeldBreite = 470, 
                    FeldName = "BogenBav_BestehendeBavStatus" + _i 
                });
                //BestehendeBavAnbieter
                druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavAnbieter", "") 
                { 
                    FormularfeldBleiben = true, 
                    FeldBreite = 470, 
                    FeldName = "BogenBav_BestehendeBavAnbieter" + _i 
                });
                //BestehendeBavZW
                druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavZW", "") 
                { 
                    FormularfeldBleiben = true, 
                    FeldBreite = 470, 
                    FeldName = "BogenBav_BestehendeBavZW" + _i 
                });
                //BestehendeBavWInfo
                druckVarWerte.Add(new BT_DruckVarWert("BestehendeBavWInfo", "") 
                { 
                    FormularfeldBleiben = true, 
                    FeldBreite = 1670, 
                    FeldName = "BogenBav_BestehendeBavWInfo" + _i 
                });
	        }
            // Ueberschrift
            if (!_ersterB)
            {
                // Example: with three contracts, where only the first call passes _ersterB = true,
                // blocks 2 and 3 receive this header element and block 1 does not.
                BT_DruckInfoErweitert _ueberschrift = new BT_DruckInfoErweitert("Ueberschrift");
                _ueberschrift.ZusatzInfo = BT_BausteinZusatzInfo.Fortlauf; //Ueberschriftszeile für Folgeseiten (Wiederholung der Überschriftszeile).
                _ueberschrift.DeleteObj = true; 
                _druckInfoGruppen.AddGruppeelemente(_ueberschrift);
            }
            // Fußbereich
            if (!_letzerB)
            {
	            // Every block except the last gets a footer element marked Weiterführung. In the
	            // three-contract example, blocks 1 and 2 get it and block 3 does not. Like the
	            // header, it is flagged with DeleteObj.
	            BT_DruckInfoErweitert _fussB = new BT_DruckInfoErweitert("Fussbereich");
                _fussB.ZusatzInfo = BT_BausteinZusatzInfo.Weiterführung;
                _fussB.DeleteObj = true;
	            _druckInfoGruppen.AddGruppeelemente(_fussB);            
            }
            // The variable list is attached only after all branches have run. The group is then
            // appended, so blocks appear in m_variantenListe in the order this method is called.
            _druckInfoGruppen.VariablenListe = druckVarWerte;               
	        m_variantenListe.Add(_druckInfoGruppen);
        }

        /// <summary>
        /// Builds the "BA462-1" page with employer address, customer address, contract start and
        /// place/date, plus two signature variables. Without an elementary product it returns
        /// before anything is added, not even the logos.
        /// </summary>
        private void SeiteBAV462()
        {
            if (BavElementarProdukt() == null)
                return;

            List<BT_DruckVarWert> variablenListe;
            BT_DruckInfo _druckInfoBAV462_1 = null;

            BT_Antrag _ant = this.TAA as BT_Antrag;

            // Logos are appended to m_variantenListe before the page block, so they come first in
            // the list.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            _druckInfoBAV462_1 = new BT_DruckInfo("BA462-1");
            // This page uses variant number 30 and the same layout file as SeiteBAV642.
            _druckInfoBAV462_1.VariantenNrInReport = 30;
            _druckInfoBAV462_1.ElmevexName = "BT_PW_BAV001.elmevex";
            _druckInfoBAV462_1.Abstand = BT_BausteinAbstand.ZweiZeilen;
            variablenListe = new List<BT_DruckVarWert>();

            SYRIVO.Net.DM.Bipro.Partner.BT_Partner Dummy; 
            // Takes the first employer linked to Kunde.PartnerID. FirstOrDefault yields null when
            // there is none, and all three company fields then stay open.
            Dummy = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
            if (Dummy != null)
            {
                // The blank check uses NamensString(true), but the printed value comes from
                // GetNameLang(). A company whose NamensString is blank gets an open field even if
                // GetNameLang would return text.
                if (String.IsNullOrWhiteSpace(Dummy.NamensString(true)))
                {
                    // Company and customer fields all use width 800, so the two address columns
                    // line up on the form.
                    variablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Firmenname", Dummy.GetNameLang()));
                }
                if (String.IsNullOrWhiteSpace(Dummy.StrasseMitHausnummer()))
                {
                    variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", Dummy.StrasseMitHausnummer()));
                }
                if (String.IsNullOrWhiteSpace(Dummy.LKZ_PLZMitOrt()))
                {
                    variablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Firmenort", Dummy.LKZ_PLZMitOrt()));
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Firmenname", "") { FeldBreite = 800, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                variablenListe.Add(new BT_DruckVarWert("Firmenort", "") { FormularfeldBleiben = true, FeldBreite = 800 });
            }

            // When _vp is null, the three customer fields are emitted as open fields of width 800,
            // matching the employer fallback.
            if (_vp != null)
            {
                if (string.IsNullOrWhiteSpace(_vp.NamensString(true)))
                {
                    variablenListe.Add(new BT_DruckVarWert("Kundenname", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    // Unlike the company name, the customer name is both checked and printed
                    // through NamensString(true).
                    variablenListe.Add(new BT_DruckVarWert("Kundenname", _vp.NamensString(true)));
                }
                if (string.IsNullOrWhiteSpace(_vp.StrasseMitHausnummer()))
                {
                    variablenListe.Add(new BT_DruckVarWert("Kundenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Kundenstrasse", _vp.StrasseMitHausnummer()));
                }
                if (string.IsNullOrWhiteSpace(_vp.LKZ_PLZMitOrt()))
                {
                    variablenListe.Add(new BT_DruckVarWert("Kundenort", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Kundenort", _vp.LKZ_PLZMitOrt()));
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Kundenname", "") { FeldBreite = 800, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Kundenstrasse", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                variablenListe.Add(new BT_DruckVarWert("Kundenort", "") { FormularfeldBleiben = true, FeldBreite = 800 });
            }
            
            // BavElementarProdukt() is called again for each access. Its start date is printed as
            // day.month.four-digit-year with leading zeros, and a missing start date leaves an
            // open field of width 300.
            if (BavElementarProdukt().Beginn_DateTime.HasValue)
            {
                variablenListe.Add(new BT_DruckVarWert("Vertragsbeginn", BavElementarProdukt().Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Vertragsbeginn", "") { FormularfeldBleiben = true, FeldBreite = 300 });
            }

            // _ant is null whenever TAA is not a BT_Antrag, and OrtDatum then stays an open field.
            if (_ant != null)
            {
                // Place and date are combined as "place, dd.MM.yyyy". If only one of them is set,
                // only that one is printed. If neither is set, an open field of width 780 is left.
                // This logic is repeated in SeiteBAV642, so a change to one copy should be
                // mirrored in the other.
                if (!string.IsNullOrWhiteSpace(_ant.Antragsort) && _ant.Antragsdatum_DateTime.HasValue)
                {
                    variablenListe.Add(new BT_DruckVarWert("OrtDatum", _ant.Antragsort + ", " + _ant.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else if (!string.IsNullOrWhiteSpace(_ant.Antragsort))
                {
                    variablenListe.Add(new BT_DruckVarWert("OrtDatum", _ant.Antragsort));
                }
                else if (_ant.Antragsdatum_DateTime.HasValue)
                {
                    variablenListe.Add(new BT_DruckVarWert("OrtDatum", _ant.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 780 });
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 780 });
            }
            
            // The two signature variables carry no value, only a quick-info text naming who signs
            // there.
            variablenListe.Add(new BT_DruckVarWert("BA462_UnterAG") { FeldQuickInfo = "Arbeitgeber" });
            variablenListe.Add(new BT_DruckVarWert("BA462_UnterVP") { FeldQuickInfo = "Versorgungsberechtigter"});

            // The finished variable list is attached to the block before the block is appended,
            // matching the order used in the other builders.
            _druckInfoBAV462_1.VariablenListe = variablenListe;
            m_variantenListe.Add(_druckInfoBAV462_1);
        }
        /// <summary>
        /// Builds the "BA642-1" page in the same way as SeiteBAV462, but with only a full-width
        /// name field, a contract-number field and the place/date line. It also returns early,
        /// without logos, when there is no elementary product.
        /// </summary>
        private void SeiteBAV642()
        {
            if (BavElementarProdukt() == null)
                return;

            List<BT_DruckVarWert> variablenListe;
            BT_DruckInfo _druckInfoBAV642_1 = null;

            BT_Antrag _ant = this.TAA as BT_Antrag;

            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, false, false, false);

            _druckInfoBAV642_1 = new BT_DruckInfo("BA642-1");
            // Variant number 25 here differs from the 30 used by "BA462-1", although both pages
            // use the same layout file.
            _druckInfoBAV642_1.VariantenNrInReport = 25;
            _druckInfoBAV642_1.ElmevexName = "BT_PW_BAV001.elmevex";
            _druckInfoBAV642_1.Abstand = BT_BausteinAbstand.ZweiZeilen;
            variablenListe = new List<BT_DruckVarWert>();


            
            if (_vp != null)
            {
                if (string.IsNullOrWhiteSpace(_vp.NamensString(true)))
                {
                    // The name field spans width 1660, about the full row, because no address
                    // fields share the line on this page.
                    variablenListe.Add(new BT_DruckVarWert("Name", "") { FeldBreite = 1660, FormularfeldBleiben = true });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Name", _vp.NamensString(true)));
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Name", "") { FeldBreite = 1660, FormularfeldBleiben = true });
            }            
            // The contract number is never filled from data. It is always emitted as an open field
            // of width 400.
            variablenListe.Add(new BT_DruckVarWert("Vertragnr", "") { FeldBreite = 400, FormularfeldBleiben = true });
            if (_ant != null)
            {
                // Same place/date combination as in SeiteBAV462: both values joined with ", ", a
                // single value on its own, or an open field of width 780.
                if (!string.IsNullOrWhiteSpace(_ant.Antragsort) && _ant.Antragsdatum_DateTime.HasValue)
                {
                    variablenListe.Add(new BT_DruckVarWert("OrtDatum", _ant.Antragsort + ", " + _ant.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else if (!string.IsNullOrWhiteSpace(_ant.Antragsort))
                {
                    variablenListe.Add(new BT_DruckVarWert("OrtDatum", _ant.Antragsort));
                }
                else if (_ant.Antragsdatum_DateTime.HasValue)
                {
                    variablenListe.Add(new BT_DruckVarWert("OrtDatum", _ant.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 780 });
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 780 });
            }
            
            // As on the other page, these signature variables carry only quick-info texts.
            // "RALDATOR" is used as written.
            variablenListe.Add(new BT_DruckVarWert("BA642_UnterRALDATOR") { FeldQuickInfo = "RALDATOR" });
            variablenListe.Add(new BT_DruckVarWert("BA642_UnterVB") { FeldQuickInfo = "Versorgungsberechtigter" });

            _druckInfoBAV642_1.VariablenListe = variablenListe;
            // Appended last, after the logos added at the start of this method.
            m_variantenListe.Add(_druckInfoBAV642_1);
        }

        #endregion Bausteine
    }
}
