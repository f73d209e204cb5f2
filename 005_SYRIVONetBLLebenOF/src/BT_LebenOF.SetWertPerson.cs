/*
 * Routes one captured input field to the data of a person in a life insurance offer. setWertPerson
 * switches on the field key and converts the raw value with the BT_DMSchnittstelleErweiterungen
 * readers (WertBool, WertDatum, WertText, WertDezimal, WertZahl). It then writes the result into
 * the person, the product's main elementary product, the partner list or the customer analysis
 * data. Keys not listed here go on to BT_BasisOF.SetWertPerson. Several cases also clear a
 * TechnischeDaten entry keyed by the person's partner ID plus a field name.
 * SetWeiterePersonMitversichern adds or removes the co-insured person and is reached through the
 * "WeiterePersonMitversichern" key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.LebenOF
{
	public partial class BT_LebenOF : SYRIVO.Net.BL.Leben.BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
	{
	    #region SetWert

	    /// <summary>
	    /// Does nothing when the field info or the person is null, or when IstSetterNichtAufrufen
	    /// flags the field. A null or empty converted value is ignored by some cases but stored as
	    /// null by others, such as EinkommenBruttoMonat, LvBeitraegeJahr and
	    /// EinkommenZuVersteuernd, which clears the stored amount.
	    /// </summary>
	    protected virtual void setWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
		{
			if (_erfassungInfo == null)
				return;

			if (_person == null)
				return;

			BT_Produkt produkt = LebenProdukt;
			// hauptElemProdukt is null when there is no product or no main insurance. Several
			// cases pass it on as it is.
			BT_Elementarprodukt hauptElemProdukt = produkt == null ? null : produkt.GetHauptVersicherung();

			if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo))
				return;

			string schluessel = _erfassungInfo.Schluessel;

			switch (schluessel)
			{
				// Three-state choice. True merges the policyholder into the insured person, false
				// splits them apart, and null detaches the insured person from the contract's
				// elementary products.
				case "KundeVersichern":
				{
				    bool? value = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
				    BT_Person versicherungsnehmerperson = KundeAlsPerson;

				    if (value == true)
				    {
				        // Despite its name, this holds the insured person's ID. It is compared
				        // with the current policyholder (the customer) below.
				        String versicherungsnehmerID = VersichertePerson.PartnerID;

				        if (versicherungsnehmerperson != null)
				        {
				            String neuerVersicherungsnehmerID = versicherungsnehmerperson.PartnerID;
				            if (versicherungsnehmerID.Equals(neuerVersicherungsnehmerID) == false)
				            {
				                // Only when the two IDs differ is the separate policyholder
				                // partner deleted, and the insured person then becomes
				                // policyholder. When they already match, nothing changes.
				                TAA.LoeschePartner(versicherungsnehmerperson.PartnerID);
				                TAA.SetVersicherungsNehmer(VersichertePerson);
				            }
				        }
				    }
				    else if (value == false)
				    {
                        // Only when the customer is currently the insured person: a new empty
                        // person is created and made policyholder, so the two roles are held by
                        // different partners.
                        if (versicherungsnehmerperson != null && VersichertePerson.PartnerID.Equals(versicherungsnehmerperson.PartnerID))
                        {
                            versicherungsnehmerperson = TAA.NeuePersonErstellenUndHinzufuegen();
                            TAA.SetVersicherungsNehmer(versicherungsnehmerperson);
                        }
                    }
				    else
				    {
                        // Clears the insured-person link on every work-ability, accident, death
                        // and care cover, and then on the main insurance.
                        foreach (BT_ArbeitskraftAbsicherung arbeitskraft in produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>())
                            arbeitskraft.VersichertePerson = null;
                        foreach (BT_UnfallAbsicherung unfall in produkt.Elementarprodukt.OfType<BT_UnfallAbsicherung>())
                            unfall.VersichertePerson = null;
                        foreach (BT_TodesfallAbsicherung todesfall in produkt.Elementarprodukt.OfType<BT_TodesfallAbsicherung>())
                            todesfall.VersichertePerson = null;
                        foreach (BT_PflegeAbsicherung pflege in produkt.Elementarprodukt.OfType<BT_PflegeAbsicherung>())
                            pflege.VersichertePerson = null;

                        if (hauptElemProdukt != null)
                            hauptElemProdukt.VersichertePerson = null;
                    }
				    break;
				}
				// When the changed person is the main insurance's insured person, dynamic end
				// dates are shifted so the age at each end date stays the same. For a Junior
				// Schutzbrief with one provider, the co-insured person is checked instead. If
				// Lebensalter gives 60 at the end date for the old birth date and 58 for the new
				// one, the end date moves two years later.
				case "GebDat":
				case "GebDatPartner":
				{
				    DateTime? wert = BT_DMSchnittstelleErweiterungen.WertDatum(_erfassungInfo);

				    if (!wert.HasValue)
				        break;

                    if (hauptElemProdukt != null)
                    {
                        BT_Person versicherteperson = hauptElemProdukt.GetVersichertePerson(PartnerListe);

                        if (hauptElemProdukt.IstJuniorSchutzBriefEinVersorger())
                            versicherteperson = hauptElemProdukt.GetMitVersichertePerson(PartnerListe);

                        if (versicherteperson != null && versicherteperson.PartnerID == _person.PartnerID)
                        {
                            // This loop must run before the birth date is overwritten below,
                            // because it reads the old date as the reference.
                            foreach (BT_Dynamik dynamik in hauptElemProdukt.Dynamik.Where(_dyn => _dyn.Ablauf_DateTime.HasValue))
                            {
                                // Without a previous birth date, no age difference can be formed,
                                // so the end dates stay as they are.
                                if (!_person.Geburtsdatum_DateTime.HasValue)
                                    continue;

                                int lebensalterUrsprung = BT_AllgemeineFunktionen.Lebensalter(_person.Geburtsdatum_DateTime.Value, dynamik.Ablauf_DateTime.Value);
                                int lebensalterNeu = BT_AllgemeineFunktionen.Lebensalter(wert.Value, dynamik.Ablauf_DateTime.Value);

                                dynamik.Ablauf_DateTime = dynamik.Ablauf_DateTime.Value.AddYears(lebensalterUrsprung - lebensalterNeu);
                            }

                            _person.Geburtsdatum_DateTime = wert;

                            // Runs after the new birth date is stored, so the end-age and duration
                            // updates see it.
                            AktualisiereEndalterDerHV(hauptElemProdukt.Endalter, produkt);
                            AktualisiereDauerAnhandEndalterZVS(produkt);

                            // The special handling is skipped for calls that come from a series
                            // offer.
                            if (AufrufAusSerienangebot == false)
                                SonderbehandlungBeiAenderungGebDat(_erfassungInfo, hauptElemProdukt);
                        }
                        else
                            _person.Geburtsdatum_DateTime = wert;
				    }
				    else
				        _person.Geburtsdatum_DateTime = wert;

				    // Reached on every path with a date, e.g. partner ID "P1" clears the key
				    // "P1Geburtsdatum".
				    TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Geburtsdatum", "");
				    break;
				}

				// Allgemeines

				case "Geschlecht":
				{
				    String value = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
				    // The text is passed on even when it is null. Sex and salutation are set
				    // together.
				    _person.SetGeschlechtUndAnrede(value);
                    TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Geschlecht", "");
                    break;
				}

                case "AngebotMitBerufseingabeVp":
				{
     				// This key and "WeiterePersonMitversichernMVPBM"-style key below share the
     				// same handler, so both switch profession entry for the given person.
     				SetAngebotMitBerufseingabe(BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo), _person, hauptElemProdukt);
    				break;
     			}

     			case "WeitereBerufsangabenMVPBM":
     			{
     				SetAngebotMitBerufseingabe(BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo), _person, hauptElemProdukt);
     				break;
     			}

     			case "WeitereBerufsangabenVP":
				{
					// This key and "WeiterePersonenMVP" share the same handler for additional job
					// details.
					SetWeitereBerufsangaben(BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo), _person, hauptElemProdukt);
					break;
				}

				case "WeitereBerufsangabenMVP":
				{
					SetWeitereBerufsangaben(BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo), _person, hauptElemProdukt);
					break;
				}

				case "Beruf":
				{
					String value = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					// An empty profession leaves the stored one unchanged. Otherwise the
					// profession clause and profession key are derived from the new value.
					if (value == null || String.IsNullOrEmpty(value))
						break;

					_person.SetBeruf(value);
					BT_LebenBerufe.SetBerufeklauselUndBerufsschluessel(_person);
					TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Beruf", "");
					break;
				}

				case "Berufsstand":
                case "StellungImBerufPartner":
				{
					String value = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					// The sick-pay adjustment receives the new value, even null, before the person
					// is updated.
					if (TAA.HatKranken())
						KrankTagegeldNachAendernStellungImBerufAendern(_person, value);

					if (value != null)
					{
						BT_BerufsstandInfo.FuelleBipro(value, _person);
						TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Stellung", "");
					}

					// The pension clean-up below only runs in the BUkompass context.
					if (IstBUkompass == false)
						break;

                    // IstBeamter is checked after FuelleBipro, so it reflects the newly chosen
                    // status.
                    if (_person.IstBeamter())
                    {
                        // For civil servants, occupational and non-civil-servant pension entries
                        // and all income figures are removed. Because Einkommen is emptied here,
                        // the loop further down finds nothing for them.
                        AnalysePartnerDatenKunde.LoescheBetrieblicheVersorgung();
                        AnalysePartnerDatenKunde.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Beamtenpension);
                        AnalysePartnerDatenKunde.LoescheGewuenschteVersorgung(BT_ST_Versorgungsart.Beamtenpension);

                        _person.SetEinkommenBruttoMonat(null);
                        _person.SetEinkommenBruttoJahr(null, null);
                        _person.SetEinkommenNettoMonat(null);

                        _person.Einkommen.Clear();

                        // A civil servant who is not privately health-insured has the private
                        // insurance details reset to null.
                        if (!_person.IstPrivatKrankenVersichert())
                            _person.SetPrivatKrankenVersichert(null, null, null);
                    }
                    else
                    {
                        // Non-civil servants lose salary-grade data and any pension-statement
                        // entry from the statutory scheme.
                        _person.Berufstaetigkeit.Besoldungsdaten = null;
                        AnalysePartnerDatenKunde.LoescheGesetzlicheVersorgung(BT_ST_NaeherungErfassung.Rentenauskunft);
                    }
					
                    // Public-service employees keep previous-year salaries, pension points and the
                    // compulsory-insurance entry.
                    if (value == BT_BerufsstandInfo.AngestellterOeffentlicherDienst.Schluessel)
                        break;

					foreach (BT_Einkommen einkommen in _person.Einkommen)
					{
						einkommen.VorjahresGehalt.Clear();
						einkommen.Versorgungspunkte = null;
					}

                    AnalysePartnerDatenKunde.LoescheVersorgung(BT_ST_RechtlicheGestaltung.PflichtversicherungSchulbersufsgruppe);
					break;
				}

                case "BerufsstandSonstigesFreitext":
                {
                    // Without Berufstaetigkeit there is nowhere to store the free text, so it is
                    // dropped.
                    if (_person == null || _person.Berufstaetigkeit == null)
                        break; 

                    _person.Berufstaetigkeit.BerufsstandSonstiges = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

                    break;
                }

				case "Berufsstatus":
				{
				    String wert = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

				    if (wert == null)
				        break;

				    BT_BerufsstatusInfo.FuelleBipro(wert, _person);
				    break;
				}

				case "BeschaeftigungSeit":
				{
				    DateTime? value = BT_DMSchnittstelleErweiterungen.WertDatum(_erfassungInfo);

				    // The start date is only stored when both the date and the employment record
				    // exist.
				    if (!value.HasValue || _person.Berufstaetigkeit == null)
				        break;

				    _person.Berufstaetigkeit.BerufSeit_DateTime = value;
				    break;
				}

				case "Familienstand":
				{
				    String value = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

				    if (value == null)
				        break;

					// Tax settings are reset only for an actual update with tax view on, and only
					// if married or registered-partnership status flips. For example, a married
					// person receiving any value other than the Verheiratet_2 name resets them.
					// The value is compared with the enum member names.
					if (BT_DMSchnittstelleErweiterungen.IstAktualisiert(_erfassungInfo) && IstSteuerlicheBetrachtungGewuenscht)
					{
						if ((_person.IstVerheiratet() && value != BT_ST_Familienstand.Verheiratet_2.ToString()) ||
							(_person.IstVerheiratet() == false && value == BT_ST_Familienstand.Verheiratet_2.ToString()) ||
							(_person.IstInEingetragenerLebenspartnerschaft() && value != BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7.ToString()) ||
							(_person.IstInEingetragenerLebenspartnerschaft() == false && value == BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7.ToString()))
							BT_SteuerberechnungInfo.Zuruecksetzen(_person);
					}

					// Runs regardless of the reset, so the marital status is always applied.
					BT_FamilienstandInfo.FuelleBiPro(value, _person);
					break;
				}

				case "EinkommenBruttoMonat":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
				    // A null value is stored and clears the monthly gross income.
				    _person.SetEinkommenBruttoMonat(value);
					break;
				}

                case "EinkommenNettoMonat":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

				    // Unlike gross, an empty net value keeps the old one.
				    if (!value.HasValue)
				        break;

                    _person.SetEinkommenNettoMonat(value);
					break;
				}

				case "EinkommenBruttoJahr":
				case "EinkommenBruttoJahrPartner":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
					// The annual amount is stored first, even as null. Only a real value
					// recomputes the monthly figure.
					_person.SetEinkommenBruttoJahr(value, null);

                    if (!value.HasValue)
                        break;

					// Monthly gross is annual divided by the person's salaries per year, 12 if
					// none is set, rounded to cents. For example, 54000 with 13.5 salaries gives
					// 4000.00, and with none it gives 4500.00. A count of zero stores null instead
					// of dividing.
					decimal anzahlGehaelterProJahr = _person.GetAnzahlGehaelterProJahr() ?? 12;
					decimal? bruttomonat = null;

					if (anzahlGehaelterProJahr != 0)
						bruttomonat = Math.Round((value ?? 0) / anzahlGehaelterProJahr, 2);

					_person.SetEinkommenBruttoMonat(bruttomonat);
					break;
				}

                case "AnzahlKinder":
				{
				    int? value = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

				    if (!value.HasValue)
				        break;

				    // Empty input leaves the number of children unchanged.
				    SetAnzahlKinder(value);
					break;
				}

                case "EinkommenNettoEingabe":
				{
				    String value = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

				    if (value == null)
				        break;

    				SetNettoBerechnungsArt(value, _person);
					break;
				}

                case "AnzahlGehaelter":
				{
				    // The count is stored only when entered. The monthly gross is then recomputed
				    // from the stored annual gross, if one exists.
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

				    if (value.HasValue)
                        _person.SetAnzahlGehaelter(value);

				    decimal? bruttoanno = _person.GetBruttoAnno();

				    if (!bruttoanno.HasValue)
				        break;

					// Divides by the entered value, not the stored count, with 12 when empty. For
					// example, 60000 annual with 12 entered gives 5000.00, and 0 entered stores
					// null.
					decimal anzahlGehaelterProJahr = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo) ?? 12;
					decimal? bruttomonat = null;

					if (anzahlGehaelterProJahr != 0)
						bruttomonat = Math.Round((bruttoanno ?? 0) / anzahlGehaelterProJahr, 2);

					_person.SetEinkommenBruttoMonat(bruttomonat);
					break;
				}

				case "Steuerberechnung":
				{
					// Both the text and hauptElemProdukt may be null here.
					BT_SteuerberechnungInfo.Set(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _person, hauptElemProdukt);
					break;
				}

                case "ZusatzEinkuenfteJahr":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

				    if (!value.HasValue)
				        break;

    				_person.SetZusatzEinkuenfteJahr(value);
					break;
				}

				case "GesetzlicheRentenversicherung":
				{
				    String value = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
				    if (value == null)
				        break;

                    SetGesetzlRentenVers(value, _person);
					break;
				}

				// Berufe

				case "HoechsteBerufsausbildung":
					// The education and job fields are written into Berufstaetigkeit as it stands
					// on the person.
					BT_BeruflicheAusbildungInfo.Set(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _person.Berufstaetigkeit);
					break;

				case "HoechsterBildungsabschluss":
					// Creates the education record on first use so the qualification has a target.
					if (_person.Ausbildung == null)
					{
						BT_Ausbildung ausbildung = new BT_Ausbildung();
						_person.Ausbildung = ausbildung;
					}

					BT_BildungsabschlussInfo.Set(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _person.Ausbildung);
					break;

				case "AnteilBuerotaetigkeit":
					BT_BuerotaetigkeitInfo.Set(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _person.Berufstaetigkeit);
					break;

				case "Leitungsfunktion":
					BT_LeitungsfunktionInfo.Set(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _person.Berufstaetigkeit);
					break;



                // Gesundheit

				case "Nikotinkonsum":
				case "NikotinkonsumPartner":
				{
				    bool? wert = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

				    if (!wert.HasValue)
				        break;

					// The field answers "consumes nicotine", so true stores non-smoker false.
					// Empty input is ignored.
					_person.SetNichtraucher(!wert);
					break;
				}

				// Versorgung

				// - Gesetzlich Versicherter
                case "Krankenkasse":
				{
					String value = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
				    if (value == null)
				        break;

				    _person.SetKrankenkasse(value);
					break;
				}

				case "KrankenversicherungArt":
					// The type text is passed on unchecked, even when null.
					BT_KrankenversicherungInfo.Set(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _person);
					break;

				case "ZusatzBeitragZalrorixMonat":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
				    if (!value.HasValue)
				        break;

                    SetZusatzBeitragZalrorixMonat(value, _person);
					break;
				}

				// - Privat Versicherter

				case "BeitragPkvPflegeMonat":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

				    if (!value.HasValue)
				        break;

                    SetBeitragPkvPflegeMonat(value, _person);
					break;
				}

				case "BeitragPkvPflegeMonatBeguenstigt":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

				    if (!value.HasValue)
				        break;

				    SetBeitragPkvPflegeMonatBeguenstigt(value, _person);
					break;
				}


				// - Berufsständisch Versorgter

				case "BeitragGrvVersorgungswerkJahr":
				case "BeitragGrvVersorgungswerkJahrPartner":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

					// Null is passed through and clears the yearly contribution.
					_person.SetGrvVersorgungswerkBeitragJahr(value);
					break;
				}

				// - Betriebliche Versorgung

				case "LvBeitraegeJahr":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

					_person.SetLvBeitraegeJahr(value);
					break;
				}

                // - Sonstige Vorsorge Firma
				case "SonstigjalveNexAufwendung":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

				    if (!value.HasValue)
				        break;

    				_person.SetSonstigjalveNexAufwendungen(value);
					break;
				}

				case "EinkommenZuVersteuernd":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
					_person.SetZuVersteuerndesEinkommen(value);
					break;
				}

				case "BeitragSteuerwirksamJahr":
				{
				    decimal? value = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
    				_person.SetBeitragSteuerwirksamJahr(value);
					break;
				}

				case "Hinterbliebenenschutz":
				{
				    bool? hinterblieben = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

					// Both a null answer and a missing main insurance are handed to
					// SetHinterbliebenschutz unchanged.
					SetHinterbliebenschutz(hauptElemProdukt, hinterblieben, true);
					break;
				}


				case "WeiterePersonMitversichern":
				{
				    bool? mitversichern = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

				    // Applies the choice to the product, then clears the preset value so it is not
				    // applied again.
				    SetWeiterePersonMitversichern(produkt, mitversichern);

				    if (Voreinstellungsdaten != null)
				        Voreinstellungsdaten.WeiterePersonMitversichern = null;
				    break;
				}

				case "BeitragsSatzZalrorixMonat":
				{
				    // Without statutory health insurance data the contribution rate is dropped.
				    // Otherwise it is stored, null included.
				    if (_person.GesetzlicheKrankenversicherung == null)
				        break;

				    _person.GesetzlicheKrankenversicherung.Beitragssatz = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
					break;
				}
				default:
					// Any key not handled above is handled by the shared base implementation.
					BT_BasisOF.SetWertPerson(_erfassungInfo, _person);
					break;
			}
		}

		/// <summary>
		/// True adds a co-insured person only if none exists, and false removes an existing one.
		/// Null, or true with a person already present, changes nothing. A missing product or main
		/// insurance also ends the call.
		/// </summary>
		public void SetWeiterePersonMitversichern(BT_Produkt _lebenProdukt, bool? _wert)
		{
			if (_lebenProdukt == null)
				return;

			BT_Elementarprodukt hauptElemProdukt = _lebenProdukt.GetHauptVersicherung();

			if (hauptElemProdukt == null)
				return;

			BT_Person mitVersichertePerson = hauptElemProdukt.GetMitVersichertePerson(PartnerListe);

			if (_wert == true)
			{
				if (mitVersichertePerson == null)
				{
					// The new partner gets a fresh GUID as ID. The reference is taken from
					// PartnerListe.Last(), which relies on Add appending to the end of the list.
					PartnerListe.Add(new BT_Person { PartnerID = Guid.NewGuid().ToString()});
                    hauptElemProdukt.MitversichertePerson = new BT_MitversichertePerson() { PartnerID = PartnerListe.Last().PartnerID };
				}
			}
			else if (_wert == false && mitVersichertePerson != null)
			{
				// entferne alle Zusatzversicherungen von der MPers Person
                foreach (BT_Elementarprodukt elem in _lebenProdukt.GetZusatzVersicherungen(mitVersichertePerson))
                    _lebenProdukt.Elementarprodukt.Remove(elem);

                // The supplementary covers are removed before the partner and the main insurance's
                // reference, so no cover keeps pointing at the removed person.
                PartnerListe.Remove(mitVersichertePerson);
				hauptElemProdukt.SetMitVersichertePerson((BT_Person)null);
			}
		}
        #endregion
	}
}
