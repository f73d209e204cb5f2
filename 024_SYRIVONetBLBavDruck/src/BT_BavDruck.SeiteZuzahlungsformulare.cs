/*
 * Builds the print variants for the top-up payment forms of an occupational pension contract and
 * appends them to m_variantenListe. The first part creates an employer form if the contract is a
 * pension fund (BA964-1) or a direct insurance (BA432-1). That form carries the application
 * fields, the employer, the _vp person, the top-up month and the top-up amount. The second part
 * builds a grouped variant (BA964-2 or BA432-2) for the payer's SEPA mandate: name, address,
 * salutation checkboxes, IBAN, bank institute, debit kind, date and place. Any field without data
 * goes in as an empty value with FormularfeldBleiben set and a fixed width, so the form keeps it
 * fillable. Logos are appended before each part, even when no form variant follows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.BavBasis;

namespace SYRIVO.Net.BL.BavDruck
{
	public partial class BT_BavDruck : BT_BavBasis
	{
		#region private Methoden
		#region SeiteZuzahlungsformulare
		/// <summary>
		/// Zuzahlungsformulare Arbeitgeber in Abschluss anhängen
		/// </summary>
		private void SeiteZuzahlungsformulare()
		{
			// Without an elementary product the whole page is skipped, and nothing is appended,
			// not even the logos.
			if (BavElementarProdukt() == null)
				return;
			// The list is created anew for each of the two forms, so the second form does not
			// carry the first form's variables.
			List<BT_DruckVarWert> variablenListe;
			BT_DruckInfo info = null;
			// antrag stays null when TAA is not a BT_Antrag; later steps then fall back to
			// fillable fields or to today's date.
			BT_Antrag antrag = TAA as BT_Antrag;
			// Only the first employer found for the customer's partner ID is used; this is null
			// when there is none.
			BT_Partner firma = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
			AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler,false,false,false,false);
            // Pension fund is tested first, so it wins if both flags are set; if neither is set,
            // info stays null and no employer form is added.
            if (IstPensionskasse)
            {
				// Both product types use the same report file and differ only in form key and
				// variant number (1 or 5).
				info = new BT_DruckInfo("BA964-1")
				{
					VariantenNrInReport = 1,
					ElmevexName = "BT_PW_BAVZuzahlungsformulare.elmevex"
				};
            }
			else if(IstDirektversicherung)
			{
				info = new BT_DruckInfo("BA432-1")
				{
					VariantenNrInReport = 5,
					ElmevexName = "BT_PW_BAVZuzahlungsformulare.elmevex"
				};
			}

			if (info != null)
			{
				info.Abstand = BT_BausteinAbstand.Zusammen;
				variablenListe = new List<BT_DruckVarWert>();

				// Application number and date are never filled here; they are always emitted empty
				// and kept fillable, 1060 wide.
				variablenListe.Add(new BT_DruckVarWert("Antragsnummer", "")
				{
					FeldBreite = 1060,
					FormularfeldBleiben = true
				});
				variablenListe.Add(new BT_DruckVarWert("Antragsdatum", "")
				{
					FormularfeldBleiben = true,
					FeldBreite = 1060
				});
                // Each employer value prints as text when present; a null or whitespace value
                // becomes an empty fillable field 1060 wide, so all three fields always exist.
                if (firma != null)
                {
					if (String.IsNullOrWhiteSpace(firma.GetNameLang()))
					{
						variablenListe.Add(new BT_DruckVarWert("Firmenname", "")
						{
							FeldBreite = 1060,
							FormularfeldBleiben = true
						});
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("Firmenname", firma.GetNameLang()));
					}

					if (String.IsNullOrWhiteSpace(firma.StrasseMitHausnummer()))
					{
						variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "")
						{
							FormularfeldBleiben = true,
							FeldBreite = 1060
						});
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", firma.StrasseMitHausnummer()));
					}

					if (String.IsNullOrWhiteSpace(firma.LKZ_PLZMitOrt()))
					{
						variablenListe.Add(new BT_DruckVarWert("Firmenort", "")
						{
							FormularfeldBleiben = true,
							FeldBreite = 1060
						});
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("Firmenort", firma.LKZ_PLZMitOrt()));
					}
                }
				else
				{
					// Without an employer the same three fields are emitted empty and fillable, so
					// the form's variable set is the same in both cases.
					variablenListe.Add(new BT_DruckVarWert("Firmenname", "")
					{
						FeldBreite = 1060,
						FormularfeldBleiben = true
					});
					variablenListe.Add(new BT_DruckVarWert("Firmenstrasse", "")
					{
						FormularfeldBleiben = true,
						FeldBreite = 1060
					});
					variablenListe.Add(new BT_DruckVarWert("Firmenort", "")
					{
						FormularfeldBleiben = true,
						FeldBreite = 1060
					});
				};
                // The _vp fields follow the same pattern: text when present, else an empty
                // fillable field.
                if (_vp != null)
                {
					if (String.IsNullOrWhiteSpace(_vp.NamensString(true)))
					{
						variablenListe.Add(new BT_DruckVarWert("VPname", "")
						{
							FormularfeldBleiben = true,
							FeldBreite = 1060
						});
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("VPname", _vp.NamensString(true)));
					}

					if (String.IsNullOrWhiteSpace(_vp.StrasseMitHausnummer()))
					{
						variablenListe.Add(new BT_DruckVarWert("VPstrasse", "")
						{
							FormularfeldBleiben = true,
							FeldBreite = 1060
						});
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("VPstrasse", _vp.StrasseMitHausnummer()));
					}

					if (String.IsNullOrWhiteSpace(_vp.LKZ_PLZMitOrt()))
					{
						variablenListe.Add(new BT_DruckVarWert("VPort", "")
						{
							FormularfeldBleiben = true,
							FeldBreite = 1060
						});
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("VPort", _vp.LKZ_PLZMitOrt()));
					}

					// The birth date prints as dd.MM.yyyy, so day 3 of month 4 gives "03.04."
					// followed by the four-digit year; without a date the field is left fillable
					// at width 490.
					if (_vp.Geburtsdatum_DateTime.HasValue)
					{
						variablenListe.Add(new BT_DruckVarWert("VPGebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("VPGebdat", "")
						{
							FormularfeldBleiben = true,
							FeldBreite = 490
						});
					}
                }
				else
				{
					// Without _vp, all four fields are emitted empty and fillable.
					variablenListe.Add(new BT_DruckVarWert("VPname", "")
					{
						FormularfeldBleiben = true,
						FeldBreite = 1060
					});
					variablenListe.Add(new BT_DruckVarWert("VPGebdat", "")
					{
						FormularfeldBleiben = true,
						FeldBreite = 1060
					});
					variablenListe.Add(new BT_DruckVarWert("VPstrasse", "")
					{
						FormularfeldBleiben = true,
						FeldBreite = 1060
					});
					variablenListe.Add(new BT_DruckVarWert("VPort", "")
					{
						FormularfeldBleiben = true,
						FeldBreite = 1060
					});
				};
                
				// The query is lazy, so each FirstOrDefault below reruns the filter; only the
				// first top-up contribution with payment mode Modalbeitrag counts.
				var zuzahlung = BavProdukt().Beitrag
									  .Where(p => p.ArtID == BT_EnumBeitragErweitert.Zuzahlung &&
										   p.Zahlungsweise == BT_ST_Zahlungsweise.Modalbeitrag);

                // Only month and year of the collection start print, as MM.yyyy, so the day is
                // dropped; a missing collection block or start date leaves a fillable field 300
                // wide.
                if (zuzahlung.FirstOrDefault() != null && zuzahlung.FirstOrDefault().Erhebung != null)
                {
					if (zuzahlung.FirstOrDefault().Erhebung.Von_DateTime.HasValue)
					{
						variablenListe.Add(new BT_DruckVarWert("ZuzahlungZum", zuzahlung.FirstOrDefault().Erhebung.Von_DateTime.Value.ToString("MM.yyyy")));
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("ZuzahlungZum", "")
						{
							FormularfeldBleiben = true,
							FeldBreite = 300
						});
					}
				}
				else
				{
					variablenListe.Add(new BT_DruckVarWert("ZuzahlungZum", "")
					{
						FormularfeldBleiben = true,
						FeldBreite = 300
					});
				};

                // The amount prints only when it is above zero, formatted N2 in the current
                // culture: 1234.5 becomes "1.234,50" under de-DE. Null, zero or negative amounts
                // leave the field fillable.
                if (zuzahlung.FirstOrDefault() != null && 
					zuzahlung.FirstOrDefault().Betrag != null && 
					zuzahlung.FirstOrDefault().Betrag > 0)
				{
					variablenListe.Add(new BT_DruckVarWert("ZuzahlungBtrg", (zuzahlung.FirstOrDefault().Betrag ?? 0).ToString("N2")));
				}
                else
                {
					variablenListe.Add(new BT_DruckVarWert("ZuzahlungBtrg", "")
                    {
						FormularfeldBleiben = true,
						FeldBreite = 300
					});
                }
				info.VariablenListe = variablenListe;

				// The form follows the logos appended at the start of the method.
				m_variantenListe.Add(info);
			}

			#region arbeitnehmer zuzahlung
			// info is cleared because the employee part works with gruppen, which can hold added
			// table elements.
			info = null;
			AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler,false,false,false,false);
			BT_DruckInfoGruppen gruppen = null;
            if (IstPensionskasse)
            {
				// Same selection as for the employer form, with variant numbers 2 and 6.
				gruppen = new BT_DruckInfoGruppen("BA964-2")
				{
					VariantenNrInReport = 2,
					ElmevexName = "BT_PW_BAVZuzahlungsformulare.elmevex"
				};
            }
			else if(IstDirektversicherung)
            {
				gruppen = new BT_DruckInfoGruppen("BA432-2")
				{
					VariantenNrInReport = 6,
					ElmevexName = "BT_PW_BAVZuzahlungsformulare.elmevex"
				};
			}
            if (gruppen != null)
            {
				variablenListe = new List<BT_DruckVarWert>();
				BT_Bankverbindung bankverbindung =null;
				BT_Partner partner = null;
				// lasten is true only when the application's payment type is Bankbeitrag;
				// otherwise both debit checkboxes stay fillable.
				bool lasten = false;
				if (antrag != null && 
					antrag.Zahlungsart.HasValue && antrag.Zahlungsart.Value==BT_ST_Zahlungsart.Bankbeitrag)
                {
					lasten = true;
                }
                if (antrag != null)
                {
					var _zahlendePerson = antrag.Beitragszahler;
					if (_zahlendePerson != null)
					{
						// If the payer is the policyholder, that partner's private bank account is
						// used directly; otherwise the payer is looked up in PartnerListe by ID.
						if(_zahlendePerson.PartnerID == VersicherungsNehmer.PartnerID)
                        {
							bankverbindung = VersicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Privat);
							partner = VersicherungsNehmer;
							
						}
                        else
                        {
							// Each match overwrites the previous one, so with duplicate IDs the
							// last partner wins; with no match, partner and bankverbindung stay
							// null.
							foreach (var partn in PartnerListe.Where(p => p.PartnerID == _zahlendePerson.PartnerID))
							{
								bankverbindung = partn.GetBankverbindung(BT_ST_TypDerBankverbindung.Privat);
								partner = partn;
							}
						}
						
					}
				}
				if (partner != null)
				{
					// A person prints NamensString(true). For any other partner,
					// NamensString(false) only decides whether the field stays fillable, and Name
					// is what prints.
					if (partner is BT_Person)
					{
						if (String.IsNullOrWhiteSpace((partner as BT_Person).NamensString(true)))
						{
							variablenListe.Add(new BT_DruckVarWert("NameFirma", "")
							{
								FeldBreite = 1660,
								FormularfeldBleiben = true
							});
						}
						else
						{
							variablenListe.Add(new BT_DruckVarWert("NameFirma", (partner as BT_Person).NamensString(true)));
						}

					}
					else
					{
						if (String.IsNullOrWhiteSpace(partner.NamensString(false)))
						{
							variablenListe.Add(new BT_DruckVarWert("NameFirma", "")
							{
								FeldBreite = 1660,
								FormularfeldBleiben = true
							});
						}
						else
						{
							variablenListe.Add(new BT_DruckVarWert("NameFirma", partner.Name));
						}
					}

					if (String.IsNullOrWhiteSpace(partner.StrasseMitHausnummer()))
					{
						variablenListe.Add(new BT_DruckVarWert("StrasseFirma", "")
						{
							FeldBreite = 1660,
							FormularfeldBleiben = true
						});
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("StrasseFirma", partner.StrasseMitHausnummer()));
					}

					// Uses the first address entry; a partner with no address entry leaves postcode
					// and place fillable.
					var anschrift = partner.Anschrift.FirstOrDefault();
					if (anschrift == null || String.IsNullOrWhiteSpace(anschrift.Postleitzahl))
					{
						variablenListe.Add(new BT_DruckVarWert("PLZFirma", "")
						{
							FeldBreite = 380,
							FormularfeldBleiben = true
						});
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("PLZFirma", anschrift.Postleitzahl));
					}

					if (anschrift == null || String.IsNullOrWhiteSpace(anschrift.Ort))
					{
						variablenListe.Add(new BT_DruckVarWert("OrtFirma", "")
						{
							FeldBreite = 1140,
							FormularfeldBleiben = true
						});
					}
					else
					{
						// The place prints alone, since the postcode has its own field.
						variablenListe.Add(new BT_DruckVarWert("OrtFirma", anschrift.Ort));
					}

					// With no salutation value, no salutation checkboxes are added at all.
					// Otherwise exactly one box is set: company, Mr, or Mrs, where Ehepaar also
					// counts as Mrs. Any other key leaves all three unset and fillable.
					if (partner.Anrede.HasValue)
					{

						switch (partner.Anrede.Value)
						{
							case BT_ST_Anredeschluessel.Firma_3:
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeFirma", 1) { Checkbox = true });
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeHerr", 0) { Checkbox = true });
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeFrau", 0) { Checkbox = true });
								break;
							case BT_ST_Anredeschluessel.Herr_1:
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeFirma", 0) { Checkbox = true });
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeHerr", 1) { Checkbox = true });
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeFrau", 0) { Checkbox = true });
								break;
							case BT_ST_Anredeschluessel.Frau_2:
							case BT_ST_Anredeschluessel.Ehepaar:
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeFirma", 0) { Checkbox = true });
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeHerr", 0) { Checkbox = true });
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeFrau", 1) { Checkbox = true });
								break;
							default:
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeFirma", 0)
								{
									Checkbox = true,
									FormularfeldBleiben = true
								});
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeHerr", 0)
								{
									Checkbox = true,
									FormularfeldBleiben = true
								});
								variablenListe.Add(new BT_DruckVarWert("KSepaAnredeFrau", 0)
								{
									Checkbox = true,
									FormularfeldBleiben = true
								});
								break;
						}
					}
				}
				else
				{
					// Without a payer, the name and address fields are emitted fillable with a
					// null value, and all three salutation checkboxes are unset and fillable.
					variablenListe.Add(new BT_DruckVarWert("NameFirma", null)
					{
						FeldBreite = 1660,
						FormularfeldBleiben = true
					});
					variablenListe.Add(new BT_DruckVarWert("StrasseFirma", null)
					{
						FeldBreite = 1660,
						FormularfeldBleiben = true
					});
					variablenListe.Add(new BT_DruckVarWert("PLZFirma", null)
					{
						FeldBreite = 380,
						FormularfeldBleiben = true
					});
					variablenListe.Add(new BT_DruckVarWert("OrtFirma", null)
					{
						FeldBreite = 1140,
						FormularfeldBleiben = true
					});
					variablenListe.Add(new BT_DruckVarWert("KSepaAnredeFirma", 0)
					{
						Checkbox = true,
						FormularfeldBleiben = true
					});
					variablenListe.Add(new BT_DruckVarWert("KSepaAnredeHerr", 0)
					{
						Checkbox = true,
						FormularfeldBleiben = true
					});
					variablenListe.Add(new BT_DruckVarWert("KSepaAnredeFrau", 0)
					{
						Checkbox = true,
						FormularfeldBleiben = true
					});

				};

				if (bankverbindung!=null)
				{
					string iban = bankverbindung.IBAN;
					if (!string.IsNullOrWhiteSpace(iban))
					{
						// The first two characters are removed before printing, so "XX1234" prints
						// as "1234".
						iban = iban.Remove(0, 2);
					}
					if (string.IsNullOrWhiteSpace(iban))
					{
						variablenListe.Add(new BT_DruckVarWert("Iban1", "")
						{
							FeldBreite = 1080,
							FormularfeldBleiben = true
						});
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("Iban1", iban));
					}

					// The account table element is added whenever a bank account exists, even when
					// the IBAN is blank.
					BT_DruckInfoErweitert tabKonto = new BT_DruckInfoErweitert("TabKonto");
					{
						tabKonto.ZusatzInfo = BT_BausteinZusatzInfo.Gruppenelement;
						tabKonto.AddDeleteSpalte(3, 24);
						tabKonto.SpaltenSetzen = true;
						tabKonto.SpaltenBreiteSetzen(3, 1100);

					}
					gruppen.AddGruppeelemente(tabKonto);


					// The institute stays fillable only when both the institute and the trimmed
					// IBAN are blank. If the IBAN is present but the institute is null, it prints
					// as plain "", which is not fillable. A non-null institute prints and adds the
					// institute table element.
					if(string.IsNullOrWhiteSpace(bankverbindung.Institut)&& string.IsNullOrWhiteSpace(iban))
					{
						variablenListe.Add(new BT_DruckVarWert("Institut", "")
						{
							FeldBreite = 1680,
							FormularfeldBleiben = true
						});
					}
                    else
                    {
						if (bankverbindung.Institut != null)
						{
							variablenListe.Add(new BT_DruckVarWert("Institut", bankverbindung.Institut));
							BT_DruckInfoErweitert tabInstitut = new BT_DruckInfoErweitert("TabInstitut");
							{
								tabInstitut.ZusatzInfo = BT_BausteinZusatzInfo.Gruppenelement;
								tabInstitut.AddDeleteSpalte(1, 33);
								tabInstitut.SpaltenSetzen = true;
								tabInstitut.SpaltenBreiteSetzen(0, 1650);

							}
							gruppen.AddGruppeelemente(tabInstitut);
						}
                        else
                        {
							variablenListe.Add(new BT_DruckVarWert("Institut", ""));
						}
						
					}

				}
				else
				{
					// With no bank account, IBAN and institute are both emitted empty and
					// fillable, and no table elements are added.
					variablenListe.Add(new BT_DruckVarWert("Iban1", "")
					{
						FeldBreite = 1080,
						FormularfeldBleiben = true
					});
					variablenListe.Add(new BT_DruckVarWert("Institut", "")
					{
						FeldBreite = 1680,
						FormularfeldBleiben = true
					});
				};

				if (lasten)
				{
					// For a debit, Modalbeitrag checks the one-time box; any other payment mode
					// checks the recurring box.
					if (BavProdukt().GetZahlweise() == BT_ST_Zahlungsweise.Modalbeitrag)
					{
						variablenListe.Add(new BT_DruckVarWert("KLastschriftEinmalig", 1) { Checkbox = true });
						variablenListe.Add(new BT_DruckVarWert("KLastschriftLaufend", 0) { Checkbox = true });
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("KLastschriftEinmalig", 0) { Checkbox = true });
						variablenListe.Add(new BT_DruckVarWert("KLastschriftLaufend", 1) { Checkbox = true });
					}                                            
				}
				else
				{
					variablenListe.Add(new BT_DruckVarWert("KLastschriftEinmalig", 0)
					{
						Checkbox = true,
						FormularfeldBleiben = true
					});
					variablenListe.Add(new BT_DruckVarWert("KLastschriftLaufend", 0)
					{
						Checkbox = true,
						FormularfeldBleiben = true
					});
				};

				// The application date is passed as it stands; without it, today's date is printed
				// as dd.MM.yyyy.
				if (antrag != null && antrag.Antragsdatum_Datum != null)
				{
					variablenListe.Add(new BT_DruckVarWert("DatumSepa", antrag.Antragsdatum_Datum));
				}
				else
				{
					var today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
					variablenListe.Add(new BT_DruckVarWert("DatumSepa", today.ToString("dd.MM.yyyy")));
				}


				// The three agreement lines are always left blank and fillable.
				variablenListe.Add(new BT_DruckVarWert("Vereinbarung", "")
				{
					FormularfeldBleiben = true,
					FeldBreite = 1080
				});
				variablenListe.Add(new BT_DruckVarWert("Vereinbarung2", "")
				{
					FormularfeldBleiben = true,
					FeldBreite = 1080
				});
				variablenListe.Add(new BT_DruckVarWert("Vereinbarung3", "")
				{
					FormularfeldBleiben = true,
					FeldBreite = 1080
				});
                // Place and date are joined as "place, date". Without a place, only the date
                // prints; with a place but no date, today's date is used. With neither value, or
                // without an application, the field stays fillable at width 540.
                if (antrag != null)
                {
					if (antrag.Antragsdatum_Datum != null || antrag.Antragsort != null)
					{
						if (String.IsNullOrWhiteSpace(antrag.Antragsort))
						{
							if (antrag.Antragsdatum_Datum != null)
							{
								variablenListe.Add(new BT_DruckVarWert("Ort", antrag.Antragsdatum_Datum));
							}
							else
							{
								variablenListe.Add(new BT_DruckVarWert("Ort", "")
								{
									FormularfeldBleiben = true,
									FeldBreite = 540
								});
							}
						}
						else
						{
							if (antrag.Antragsdatum_Datum != null)
							{
								variablenListe.Add(new BT_DruckVarWert("Ort", antrag.Antragsort + ", " + antrag.Antragsdatum_Datum));
							}
							else
							{
								var today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
								variablenListe.Add(new BT_DruckVarWert("Ort", antrag.Antragsort + ", " + today.ToString("dd.MM.yyyy")));
							}
						}
					}
					else
					{
						variablenListe.Add(new BT_DruckVarWert("Ort", "")
						{
							FormularfeldBleiben = true,
							FeldBreite = 540
						});
					}
				}
				else
				{
					variablenListe.Add(new BT_DruckVarWert("Ort", "")
					{
						FormularfeldBleiben = true,
						FeldBreite = 540
					});
				};

				// Signature fields for both form families are added to every variant, with no
				// value and only a quick-info label each.
				variablenListe.Add(new BT_DruckVarWert("BA964_UnterVN")
				{
					FeldQuickInfo = "Arbeitgeber"
				});
				variablenListe.Add(new BT_DruckVarWert("BA964_UnterVP")
				{
					FeldQuickInfo = "Arbeitnehmer"
				});
				variablenListe.Add(new BT_DruckVarWert("BA964_UnterKto")
				{
					FeldQuickInfo = "Kontoinhaber"
				});
                variablenListe.Add(new BT_DruckVarWert("BA432_UnterVN")
                {
					FeldQuickInfo = "Arbeitgeber"
				});
                variablenListe.Add(new BT_DruckVarWert("BA432_UnterVP")
                {
					FeldQuickInfo = "Arbeitnehmer"
				});
                variablenListe.Add(new BT_DruckVarWert("BA432_UnterKto")
                {
					FeldQuickInfo = "Kontoinhaber"
				});

				// The grouped variant is appended after its logos; any table elements were
				// attached to gruppen above.
				gruppen.VariablenListe = variablenListe;
				m_variantenListe.Add(gruppen);
			}
			#endregion
        }
        #endregion SeiteZuzahlungsformulare
        #endregion private Methoden
    }
}
