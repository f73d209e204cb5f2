/*
 * Copies the value of one edited input field into the life insurance product passed by ref, and
 * the field's key (Schluessel) picks which part of the product changes. The method returns at once
 * when the field info is null, is flagged with IstSetterNichtAufrufen, or when the product is
 * null. It then looks up the main insurance and its insured and co-insured person in PartnerListe,
 * and every case works from them. Many cases hand the value to static FuelleBipro-style helpers.
 * Others check IstAktualisiert to reset dependent values only when the field was really changed,
 * or flag sibling fields with SetterNichtAufrufen so their values are not applied afterwards.
 */
#region using

using System;
using System.Linq;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF.Rechner;
using SYRIVO.Net.BL.LebenOF.Rechner.BU;
using SYRIVO.Net.BL.LebenOF.Rechner.Kapitalisierungstarife;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using Unfall;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

#endregion

namespace SYRIVO.Net.BL.LebenOF
{
	public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
	{
		#region IBT_Oberflaechensteuerung Members


		public virtual void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, ref BT_Produkt _lebenProdukt)
		{
			if (_erfassungInfo == null)
				return;
			if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(_erfassungInfo))
				return;
			if (_lebenProdukt == null)
				return;
			// The main insurance can be missing. The two persons then stay null, and the cases
			// that use them get null.
			var hauptVs = _lebenProdukt.GetHauptVersicherung();
			BT_Person versPerson = null;
			BT_Person mitVersPerson = null;
			if (hauptVs != null)
			{
				versPerson = hauptVs.GetVersichertePerson(PartnerListe);
				mitVersPerson = hauptVs.GetMitVersichertePerson(PartnerListe);
			}
			// Each case handles exactly one key or a group of keys. A key that matches no case
			// leaves the product as it was.
			switch (_erfassungInfo.Schluessel)
			{
				#region Produkt

				case "Gesellschaft":
					// A null text leaves the insurer as it was, so a cleared field does not wipe
					// the insurer data.
					var text = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					if (text != null) BT_GesellschaftInfo.FuelleBipro(text, _lebenProdukt);
					break;
                case "Versicherungsbeginn":
				case "VersicherungsbeginnRentenkompassZulagenRente":
					// With no date the begin is left as it was. The expiry refresh below still
					// runs.
					var dt = BT_DMSchnittstelleErweiterungen.WertDatum(_erfassungInfo);

                    if (dt.HasValue)
                    {
                        SetVersicherungsbeginn(dt, _lebenProdukt);
                        // An immediately starting main insurance has no deferment period, so its
                        // expiry is set equal to the product's new begin.
                        if (hauptVs != null && hauptVs.IstSofortbeginnend())
                        {
                            _lebenProdukt.Ablauf_DateTime = _lebenProdukt.Beginn_DateTime;
                        }
                    }

					// Only the occupational disability calculator keeps a separate cover in the
					// sales product. Its begin and expiry have to follow the new begin.
					if (this is BT_BerufsunfaehigkeitRechner)
					{
						var deckung = BT_Unfall.holeDeckungAusDemVerkaufsprodukt(VerkaufsProdukt);
                        if (deckung != null && hauptVs!= null && hauptVs.Beginn_DateTime != null)
						{
							deckung.Beginn_DateTime = LebenElementarProduktHV.Beginn_DateTime;
							// The expiry is the begin plus LaufzeitJahre. For example, a 10-year
							// term ends on the same calendar day ten years later.
							// DateTime.AddYears turns 29 February into 28 February in a non-leap
							// year.
							deckung.Ablauf_DateTime = deckung.Beginn_DateTime.Value.AddYears(deckung.Dauer.LaufzeitJahre.Value);
						}
					}

                    // Runs for every begin edit so that the sales product's expiry matches the
                    // changed dates.
                    VerkaufsProdukt.AblaufDatumAktualisieren();
					break;
				case "ProduktauswahlGemaessRisikoklasse":
                    // The risk class belongs to the policyholder, so with no policyholder there is
                    // nothing to set.
                    var vn = TAA.Versicherungsnehmer;
                    if (vn == null)
                        break;

                    // The child fields act as a choice list. The first child that was updated and
                    // is checked gives the risk class.
                    for (int i = 0; i < _erfassungInfo.KindInfos.Count; i++)
			        {
                        var childInfo = _erfassungInfo.KindInfos[i];
                        if (childInfo != null && childInfo.IstAktualisiert())
                        {
                            bool? checkedValue = childInfo.WertBool();
                            if (checkedValue == true)
                            {
                                var selectedRisikoKlasse = GetRisikoklasseAnhandSchluessel(childInfo.Schluessel);
                                vn.RisikoklasseAusgewaehlt = selectedRisikoKlasse;
                                // This break ends only the for loop, and the break after the loop
                                // ends the case.
                                break;
                            }
                        }
			        }
					break;
                case "SBUWechseloption":
                    bool? jn = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

                    // A null value is passed on as it is. The helper decides how to treat "not
                    // answered".
                    SetSBUWechseloption(hauptVs, jn);
                    break;
                case "Pflegeoption":
                    bool? poJn = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

                    SetPflegeOption(hauptVs, poJn);
                    // The care option changes the same things as a product line change, so the
                    // same follow-up is needed.
                    SonderbehandlungBeiAenderungProduktlinie(_erfassungInfo, _lebenProdukt);
                    break;
                case "Produktlinie":
				case "ProduktliniePrivat":
				case "ProduktlinieZulage":
				case "ProduktlinieBasis":
					var plId = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

                    if (plId == null)
                        break;

                    // IstAktualisiert tells the setter whether the user changed the line just now
                    // or the value is only being applied again.
                    SetProduktlinie(plId, _lebenProdukt, _erfassungInfo.IstAktualisiert(), TAA.Modulname);

					SonderbehandlungBeiAenderungProduktlinie(_erfassungInfo, _lebenProdukt);
					break;
				case "BUProduktlinie":
				    // If the field is locked for the user interface, the stored BU product line
				    // stays as it is.
				    if (BT_DMSchnittstelleErweiterungen.IstOFSperren(_erfassungInfo))
				        break;

					BT_BUProduktlinieInfo.FuelleBiPro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), ref _lebenProdukt, versPerson, TAA, AktuellerBenutzer, IstBUkompass);
					break;
				case "VwlJN":
				    // Turning VWL on or off starts over. The capital tariff line is set to the
				    // empty choice, the variant is cleared, and expiry, end age, payment duration,
				    // investment and value increase are all reset.
				    if (_erfassungInfo.IstAktualisiert())
					{
						BT_KapitaltarifeProduktlinieInfo.FuelleBipro(BT_KapitaltarifeProduktlinieInfo.NullAuswahl.Schluessel, ref _lebenProdukt);
						BT_KapitaltarifeVarianteInfo.FuelleBipro(string.Empty, ref _lebenProdukt);

						_lebenProdukt.Ablauf_DateTime = null;
						// Read the main insurance again, because the calls above take the product
						// by ref and may have changed which main insurance it holds.
						hauptVs = _lebenProdukt.GetHauptVersicherung();
						hauptVs.Ablauf_DateTime = null;
						hauptVs.Endalter = null;
						BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, null, null);
						SetInvestmentanlage(null, hauptVs);
						BT_WertsteigerungInfo.FuelleBipro(null, hauptVs);
					}

					// Read it again for the case where the field was not updated and the block
					// above was skipped.
					hauptVs = _lebenProdukt.GetHauptVersicherung();
                    bool? jaNein = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

					SetVWLProduktattribut(hauptVs, jaNein);
					var vp = hauptVs.GetVersichertePerson(PartnerListe);

					// Some products need the insured person to be the policyholder, so that person
					// becomes the policyholder.
					if (BT_LebenBasis.MussVPGleichVNsein(hauptVs))
					{
                        TAA.SetVersicherungsNehmer(vp);
					}
					else
					{
					    var vnPerson = TAA.GetVersicherungsnehmerAlsPerson();
                        // If the insured person is policyholder now but may not become the
                        // customer for this product, a new person is created and made policyholder
                        // instead.
                        if (vnPerson != null && vp != null && vnPerson.PartnerID == vp.PartnerID && BT_LebenBasis.DarfVPKundeWerden(_lebenProdukt, vp) == false)
						{
                            var neuerPartner = TAA.NeuePersonErstellenUndHinzufuegen();
                            if (neuerPartner != null)
							{
                                TAA.SetVersicherungsNehmer(neuerPartner);
							}
						}
					}

					break;
				case "KapitaltarifeProduktlinie":
					BT_KapitaltarifeProduktlinieInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), ref _lebenProdukt);
					// After a new line has been chosen, a tariff step kept from the old line is
					// dropped when the new line needs no step.
					if (_erfassungInfo.IstAktualisiert() && !new BT_StufeHV(_lebenProdukt).IstStufeNoetig())
					{
						hauptVs = _lebenProdukt.GetHauptVersicherung();
					    if (hauptVs == null)
					        break;

						hauptVs.Tarifstufe = null;
					}
					break;
				case "KapitaltarifeVariante":
					BT_KapitaltarifeVarianteInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), ref _lebenProdukt);
					break;
				case "KapitalisierungstarifProduktlinie":
				    if (BT_DMSchnittstelleErweiterungen.IstOFSperren(_erfassungInfo))
				        break;

					// TAA is passed along with the value, unlike the other capital tariff setters.
					BT_KapitalisierungstarifProduktlinieInfo.FuelleBiPro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), ref _lebenProdukt,TAA);
					break;
				case "RisikotarifeGewuenschteLeistung":
					BT_RisikotarifeGewuenschteLeistung.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _lebenProdukt);
					
					// The desired benefit can change the main insurance. Whether it covers joint
					// lives then decides whether a second person is insured as well.
					hauptVs = _lebenProdukt.GetHauptVersicherung();
				    if (hauptVs == null)
				        break;

					var pHatVerbundeneLeben = hauptVs.HatVerbundeneLeben();
					SetWeiterePersonMitversichern(_lebenProdukt, pHatVerbundeneLeben);
					break;
				case "RisikotarifeStufe":
					BT_RisikotarifeStufeInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _lebenProdukt);
					break;

				case "BuzKarenzzeit":
					// The ZVS setter needs both the product and the insured person, so both are
					// passed as one tuple.
					var p1 = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, versPerson);

                    SetWertFuerPersonInZVS(_erfassungInfo, p1);
					
                    break;
				case "TarifStufe":
					var ts = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

                    // With no step the old one stays. After a new step, the contract partner is
                    // set again.
                    if (ts != null)
                    {
                        BT_TarifstufeInfo.FuelleBipro(ts, _lebenProdukt);
                        setVertragsPartnerFuerFGFinenz(_lebenProdukt);
                    }

					break;
                case "Beitragsdepot":
					var wertBd = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

				    // True creates a deposit only if none exists, so values already entered are
				    // kept. False or null removes the whole deposit.
				    if (wertBd == true)
				    {
				        if (_lebenProdukt.Beitragsdepot == null)
				            _lebenProdukt.Beitragsdepot = new BT_Beitragsdepot();
				    }
				    else
				    {
                        _lebenProdukt.Beitragsdepot = null;
				    }
					break;
                case "VorgabeBeitragsdepot":
                    // Clears the amount and withdrawal period before the new preset is applied.
                    // This expects the deposit to exist already.
                    _lebenProdukt.Beitragsdepot.Wert = null;
                    _lebenProdukt.Beitragsdepot.Entnahmedauer = null;

                    BT_VorgabeBeitragsdepotInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _lebenProdukt);
                    break;
                case "Beitragsdepoteinzahlung":
                    var bde = _lebenProdukt.Beitragsdepot;

		            // Without a deposit, a value entered for it is dropped.
		            if (bde == null)
		                break;
                    var depotWert = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

					// Amounts above 9,999,999,999.99 are ignored and the old value stays. For
					// example, 10,000,000,000 is not stored. A null value makes the comparison
					// false, so null is not written either.
					if (depotWert <= 9999999999.99M)
						bde.Wert = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

					break;
				case "Beitragsdepotzins":
					var bdz = _lebenProdukt.Beitragsdepot;

                    if (bdz == null)
                        break;

				    // Unlike the amount, the interest rate is also written when it is null, which
				    // clears it.
				    bdz.Zinssatz = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);
					break;
				case "Beitragsdepotentnahmedauer":
					var bde2 = _lebenProdukt.Beitragsdepot;

                    if (bde2 == null)
                        break;

				    // The duration object is created only when needed, so a months value already
				    // in it is kept.
				    if (bde2.Entnahmedauer == null)
						bde2.Entnahmedauer = new BT_Dauer();

					bde2.Entnahmedauer.LaufzeitJahre = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);
                    break;
				case "Zahlweise":
					var zahlText = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
					BT_ZahlweiseInfo.FuelleBipro(zahlText, ref _lebenProdukt, VerkaufsProdukt);

                    // Only for occupational disability insurance is the payment mode also copied
                    // to the separate cover in the sales product.
                    if (!hauptVs.IstBerufsunfaehigkeit())
                        break;

					var deckung1 = BT_Unfall.holeDeckungAusDemVerkaufsprodukt(VerkaufsProdukt);

                    if (deckung1 == null)
                        break;

                    deckung1.GewuenschteZahlungsweise = hauptVs.GewuenschteZahlungsweise; 

					break;
				case "OptimierungLueckeRenteBeitrag":
					// On a real change the old preset value is cleared, so an amount from the
					// previous optimization does not stay.
					if (_erfassungInfo.IstAktualisiert())
					{
						BT_Vorgabewert.SetVorgabeWert(null, _lebenProdukt);
					}

					BT_OptimierungLueckeInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _lebenProdukt);

					// The code below runs only when the optimization targets the provision gap.
					if (!BT_OptimierungLueckeInfo.IstOptimierungNachVersorgungsluecke(_lebenProdukt))
                        break;

				    // Starts at zero, so without a customer or without a BU provision type the
				    // preset is 0.
				    decimal? nettoLuecke = 0.00M;
                    var kundeAlsPerson = this.KundeAlsPerson;
                    if (kundeAlsPerson != null)
                    {
                        var analyse = kundeAlsPerson.GetAnalysePartnerDaten();
                        if (BT_BUVorsorgeartVorgabeInfo.Create(kundeAlsPerson) != null )
                        {
                            // The net BU gap is taken from the customer's analysis data.
                            nettoLuecke = analyse.GetNettoBuLuecke(kundeAlsPerson, true);
                        }
                    }

                    decimal? outputVorgabe = nettoLuecke;

                    decimal? berufsMaximum = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(kundeAlsPerson, false);
					// The gap is capped at the highest pension allowed for the occupation. For
					// example, a gap of 2,000 and a maximum of 1,500 give 1,500. If either value
					// is null, the gap is used unchanged.
					if (berufsMaximum != null && nettoLuecke != null)
					{
                        outputVorgabe = Math.Min((decimal)nettoLuecke, (decimal)berufsMaximum);
					}

				    // A BU combined with term life stores the preset as a BUZ pension for the
				    // insured person. Every other product uses the general preset.
				    if (_lebenProdukt.IstBUMitRisikoLV())
				    {
				        BT_BuzRenteEurVorgabe.SetBuzRenteVorgabewert(outputVorgabe, _lebenProdukt, versPerson, AlleBuzAuspraegungen);
				    }
				    else
				    {
                        BT_Vorgabewert.SetVorgabeWert(outputVorgabe, _lebenProdukt);
				    }

					break;
				case "VorgabeArt":
					// Changing the preset type makes old preset calculations and values
					// meaningless, so they are removed first.
					if (_erfassungInfo.IstAktualisiert())
					{
						_lebenProdukt.LoescheVorgabeberechnungenHV();
						BT_Vorgabewert.SetVorgabeWert(null, _lebenProdukt);
					}

					var vorgabeArtWert = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					if (vorgabeArtWert != null)
					{
						// Products with tax-optimized allowances always use the gross premium as
						// preset type, whatever was chosen.
						if (IstZulagenSteuerOptimiert)
						{
							BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _lebenProdukt);
						}
						else
						{
							BT_VorgabeArtInfo.FuelleBipro(vorgabeArtWert, _lebenProdukt);
						}
					}

					// Only the BU pension preset type needs the extra setup below.
					if (vorgabeArtWert != BT_VorgabeArtInfo.BURente.Schluessel)
					    break;

					// Occupation input is switched on for the offer only on a real change.
					if (_erfassungInfo.IstAktualisiert())
                        SetAngebotMitBerufseingabe(true, versPerson, hauptVs);

				    var buzRente = _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, VersichertePerson).FirstOrDefault(_buz => _buz.Art == BT_VorgabeArtInfo.BURente.VorgabeKontext);

					// Without a matching BU protection there is nothing to link. The method ends
					// here, which has the same effect as leaving the switch.
					if (buzRente == null)
						return;

					BT_VorgabeBerechnung buzRenteVorgabe = null;
					if (_lebenProdukt.VorgabeBerechnung != null && _lebenProdukt.VorgabeBerechnung.Count > 0)
					{
                        // Finds the preset calculation for the BU pension. Its ReferenzAufObjektID
                        // is what the benefit entry points to.
                        buzRenteVorgabe = _lebenProdukt.VorgabeBerechnung.Where(_e => _e.ArtID == BT_VorgabeArtInfo.BURente.VorgabeArt).FirstOrDefault();
					}
					// The first benefit entry has to be a guaranteed pension. An empty list gets a
					// new entry, which is linked to the calculation if one exists.
					if (buzRente.VersicherungssummeOderLeistung.Count == 0)
					{
						if (buzRenteVorgabe != null)
						{
							buzRente.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung() { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, ObjektID = buzRenteVorgabe.ReferenzAufObjektID });
						}
						else
						{
							buzRente.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung() { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente });
						}
					}
					else
					{
						// An existing first entry has its type overwritten. Its link changes only
						// when a calculation was found, so an older link can stay.
						buzRente.VersicherungssummeOderLeistung[0].ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
						if (buzRenteVorgabe != null)
						{
							buzRente.VersicherungssummeOderLeistung[0].ObjektID = buzRenteVorgabe.ReferenzAufObjektID;
						}
					}

                    break;
				case "VorgabeWert":
				case "VorgabeWertKonvVWL":
					var vorgabeWertZw = BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo);

                    // An empty field leaves the preset value as it was.
                    if (!vorgabeWertZw.HasValue)
                        break;

                    BT_Vorgabewert.SetVorgabeWert(vorgabeWertZw, _lebenProdukt);
					break;
				#endregion
				#region LV
				case "Rentenbeginn":
					var wert = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
                    // Without an insured person or a birth date the retirement age cannot be
                    // worked out. The setter then gets callbacks to update expiry and end ages
                    // itself.
                    if (VersichertePerson == null || VersichertePerson.Geburtsdatum_DateTime == null)
				        BT_RentenbeginnInfo.FuelleBipro(wert, _lebenProdukt,
                            VersichertePerson, 
                            BT_LebenBasis.AktualisiereAblauf,
                            AktualisiereEndalterDerHV,
                            AktualisiereEndalterFuerElementarprodukt);
                    else
                        SetzeRentenbeginn(wert, _lebenProdukt, VersichertePerson);

					// A statutory retirement start fixes duration and end age, so those sibling
					// fields are flagged and their values are not applied.
					if (wert == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel)
					{
                        BT_DMSchnittstelleErweiterungen.SetGeschwisterInfoSetterNichtAufrufen(_erfassungInfo, "Dauer");
                        BT_DMSchnittstelleErweiterungen.SetGeschwisterInfoSetterNichtAufrufen(_erfassungInfo, "EndAlter");
					}

					break;
				case "EndalterDauer":
					BT_VorgabeEndalterDauerInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _lebenProdukt);
					break;
				case "EndAlter":
					var endalter = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

				    const int MAXENDALTER = 100;
				    // End ages are capped at 100. For example, an entry of 105 is stored as 100.
				    if (endalter != null && endalter > MAXENDALTER)
				        endalter = MAXENDALTER;

				    if (endalter == null)
				        break;

                    AktualisiereEndalterDerHV(endalter, _lebenProdukt);
					// On a real end age change, the duration sibling is flagged, the dynamic
					// expiry is cleared, and the dynamic end age sibling is flagged, because the
					// end age now sets them.
					if (_erfassungInfo.IstAktualisiert())
					{
						var dauerInfo = _erfassungInfo.ElternInfo.KindInfos.OfType<BT_ErfassungsfeldInfo<Nullable<int>>>().Where(_info => _info.Schluessel == "Dauer").FirstOrDefault();
                        if (dauerInfo != null)
						{
							dauerInfo.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
						}

						var dyn = BT_DynamikHV.GetDynamikHV(_lebenProdukt);
						if (dyn != null)
							dyn.Ablauf_DateTime = null;

						var dynamikEndalter =_erfassungInfo.ElternInfo.KindInfos.OfType<BT_ErfassungsfeldInfo<Nullable<int>>>().Where(_info => _info.Schluessel == "DynamikEndAlter").FirstOrDefault();
				        if (dynamikEndalter != null)
						{
							dynamikEndalter.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
						}
					}

					// For this product type, each accident component that exists (premium waiver,
					// accident pension, quick help) takes over the new end age.
					if (_erfassungInfo.IstAktualisiert() && hauptVs.IstSgu())
					{
						var unfallbeitragsbefreiungUB = _lebenProdukt.GetUnfallbeitragsbefreiungUB(versPerson);
						if (unfallbeitragsbefreiungUB != null)
							AktualisiereEndalterFuerElementarprodukt(endalter, _lebenProdukt, unfallbeitragsbefreiungUB);

						var unfallrenteUR = _lebenProdukt.GetUnfallrenteUR(versPerson);
						if (unfallrenteUR != null)
							AktualisiereEndalterFuerElementarprodukt(endalter, _lebenProdukt, unfallrenteUR);

						var schnellhilfeSHOderSHR = _lebenProdukt.GetSchnellHilfeSHOderSHR(versPerson);
						if (schnellhilfeSHOderSHR != null)
							AktualisiereEndalterFuerElementarprodukt(endalter, _lebenProdukt, schnellhilfeSHOderSHR);
					}

					break;
				case "Dauer":
					var dauer = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);
                    // The duration is written only on a real change. The expiry is refreshed every
                    // time.
                    if (dauer.HasValue && _erfassungInfo.IstAktualisiert())
						AktualisiereDauer(dauer, null, _lebenProdukt);

				    VerkaufsProdukt.AblaufDatumAktualisieren();
					break;
				case "DauerInJahrenUndMonaten":
					// If none of the child fields changed, the method ends without touching the
					// duration.
					if (!_erfassungInfo.IstKindAktualisiert())
						return;

					int? dauerj = null;
					int? dauerm = null;

					// Starts from the duration now stored and replaces only the parts whose child
					// field was changed. For example, 10 years 6 months with only the months
					// edited to 3 becomes 10 years 3 months.
					if (hauptVs.Dauer != null)
					{
						dauerj = _lebenProdukt.DauerInJahren();
						dauerm = _lebenProdukt.DauerInMonate();
					}

					foreach (var kindInfo in _erfassungInfo.KindInfos)
					{
						if (kindInfo.IstAktualisiert())
						{
							switch (kindInfo.Schluessel)
							{
								case "Dauer":
									dauerj = BT_DMSchnittstelleErweiterungen.WertZahl(kindInfo);
									break;
								case "DauerMonate":
									dauerm = BT_DMSchnittstelleErweiterungen.WertZahl(kindInfo);
									break;
							}
						}
					}

					// Years and months are written together, even when only one of them changed.
					AktualisiereDauer(dauerj, dauerm, _lebenProdukt);
					VerkaufsProdukt.AblaufDatumAktualisieren();
					break;
				case "DauerinMonaten":
					var neueDauerInMonaten = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

					if (neueDauerInMonaten == null)
						break;

					int neueDauerInJahren = 0;
					int neueDauerInMonatenAbzgJahr = 0;
					// Splits the total month count into years and remaining months, passed back by
					// ref.
					RechnenVertragsDauerausMonate((int)neueDauerInMonaten, ref neueDauerInJahren,
												  ref neueDauerInMonatenAbzgJahr);

					AktualisiereDauer(neueDauerInJahren, neueDauerInMonatenAbzgJahr, _lebenProdukt);
					VerkaufsProdukt.AblaufDatumAktualisieren();
					break;
				case "Beitragszahlungsdauer":
					BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo));
					break;
				case "ZahlDauerInJahrenUndMonaten":
					int? zahldauerJ = hauptVs.GetBeitragsZahlungsDauerJahre();
					int? zahldauerM = hauptVs.GetBeitragsZahlungsDauerMonate();

					if ((zahldauerJ == null) && (_lebenProdukt.Dauer != null))
					{
						// Wenn es noch keine Dauer gibt, die Versicherungsdauer als Default übernehmen.
						zahldauerJ = _lebenProdukt.Dauer.LaufzeitJahre;
						zahldauerM = _lebenProdukt.Dauer.LaufzeitMonate;
					}

					// Unlike the contract duration case, child values are read even when they were
					// not changed.
					foreach (var kindInfo in _erfassungInfo.KindInfos)
					{
						// Wenn einer der Schlüssel der Kind-Infos übereinstimmt Dauer auslesen
						switch (kindInfo.Schluessel)
						{
							case "Beitragszahlungsdauer":
								zahldauerJ = BT_DMSchnittstelleErweiterungen.WertZahl(kindInfo);
								break;
							case "ZahlDauerMonate":
								zahldauerM = BT_DMSchnittstelleErweiterungen.WertZahl(kindInfo);
								break;
						}
					}

					// Wenn sich die Dauer geändert hat bzw Kind-Infos vorhanden sind, Dauer setzen
					if (_erfassungInfo.IstAktualisiert() || _erfassungInfo.KindInfos.Count > 0)
					{
						// Wert Jahre und Monate in Produkt schreiben
						BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, zahldauerJ, zahldauerM);
					}

					break;
				case "BeitragszahldauerinMonaten":
					var neueZahlDauerInMonaten = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

					if (neueZahlDauerInMonaten == null)
					    break;

				    int neueZahlDauerInJahren = 0;
					int neueZahlDauerInMonatenAbzgJahr = 0;
					// Same split into years and remaining months as for the contract duration, but
					// written as the premium payment duration.
					RechnenVertragsDauerausMonate((int)neueZahlDauerInMonaten, ref neueZahlDauerInJahren, ref neueZahlDauerInMonatenAbzgJahr);

					BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_lebenProdukt, neueZahlDauerInJahren, neueZahlDauerInMonatenAbzgJahr);
					break;
				case "VorgabeGarantierteErlebensfallleistung":
				case "VorgabeGarantierteErlebensfallleistungBasisrenteImKompass":
					var vorgabe = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					if (vorgabe == null)
						break;

					BT_VorgabeGarantierteErlebensfallleistung.FuelleBipro(hauptVs, vorgabe);

					// A new guaranteed maturity benefit makes the chosen premium guarantee step
					// invalid, so it is cleared.
					if (_erfassungInfo.IstAktualisiert())
					{
						BT_BeitragsgarantieStufeInfo.FuelleBipro(hauptVs, null);
					}

					break;
				case "BeitragsgarantieStufe":
                    var bgsZw = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

				    // An empty step leaves the guarantee step as it was.
				    if (bgsZw == null)
				        break;

					BT_BeitragsgarantieStufeInfo.FuelleBipro(hauptVs, bgsZw);
					break;
				case "BuBedingungen":
					var buzBed = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					if (buzBed == null)
						break;

					BT_BUBedingungen.SetzeBuBedingung(_lebenProdukt, buzBed);
					break;
                case "Rentengarantiezeit":
					var renGarZeit = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

					if (renGarZeit == null)
						break;

					// A pension guarantee period exists only on pension insurance. For any other
					// main insurance the value is ignored.
					var renteRentengarantie = hauptVs as BT_Rente;
				    
					if (renteRentengarantie == null)
						break;

					renteRentengarantie.SetRentengarantiezeit(renGarZeit);
					break;
				// These keys are accepted but do not change the product here.
				case "Ausgabeaufschlag":
				case "Fondsswitch":
                case "Anteil_Zinsen_Dividenden":
					break;
				case "Dynamik":
					var wertDynamik = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					if (wertDynamik == null)
						break;

					// Switching dynamics to the salaried-employee kind clears the percentage and
					// flags its sibling field, so a percentage entered earlier is not applied
					// again.
					if (_erfassungInfo.IstAktualisiert() && wertDynamik == BT_DynamikAuswahl.Angestelltenversicherung.Schluessel)
					{
						BT_DynamikProzentwertHV.SetDynamikProzentsatz(null, hauptVs);
						var dynamikProzent = _erfassungInfo.ElternInfo.KindInfos.OfType<BT_ErfassungsfeldInfo<Nullable<int>>>().Where(_efi => _efi.Schluessel == "DynamikProzent").FirstOrDefault();
						if (dynamikProzent != null)
						{
							dynamikProzent.AddKennzeichen(BT_Kennzeichen.SetterNichtAufrufen);
						}
					}

					BT_DynamikAuswahl.FuelleBipro(wertDynamik, _lebenProdukt);

					break;
				case "DynamikProzent":
					var wertDynamikAssistent = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

					if (wertDynamikAssistent == null)
						break;

					BT_DynamikProzentwertHV.SetDynamikProzentsatz(wertDynamikAssistent, hauptVs);
					break;
                case "DynamikEndAlter":
                case "DynamikEndalterKompassPrivat":
			    case "DynamikEndalterKompassBasis":
			    case "DynamikEndalterKompassZulagen":
                    var wertDynamikEndAlter = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

                    // This also checks for a missing main insurance, unlike the percentage case
                    // above.
                    if (wertDynamikEndAlter != null && hauptVs != null)
                        BT_DynamikEndalterHV.SetDynamikEndalterHv(hauptVs, wertDynamikEndAlter);

					break;
				case "BerechnungMitDynamik":
					var jnBerechnungDynamik = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);

					if (jnBerechnungDynamik == null)
						break;

					BT_DynamikHV.SetDynamikBerechnungJN(_lebenProdukt, jnBerechnungDynamik);
					break;
				#endregion
				#region BU
				case "Berufsstand":
					// Occupation group and occupation status belong to the insured person, not to
					// the product.
					setWertPerson(_erfassungInfo,versPerson);
					break;
				case "Berufsstatus":
					setWertPerson(_erfassungInfo,versPerson);
					break;
				#endregion
				#region RV
				#region Versicherungsschutz
				case "Hinterbliebenenschutz":
					var hbText = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);
					if (hbText != null) SetzeHinterbliebenenSchutz(hbText);

					// The stored preset for death benefit protection is cleared whenever this
					// field is set, even when the text is null.
					if (Voreinstellungsdaten != null)
                        Voreinstellungsdaten.Todesfallschutz = null;
					break;
				case "Rentensteigerung":
					BT_RentensteigerungInfo.FuelleBiPro(BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo), hauptVs);
					break;
				case "Todesfallschutz":
                case "TodesfallschutzPrivat":
					var wertTodesfallSchutz = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					if (wertTodesfallSchutz == null)
						break;

					BT_TodesfallschutzInfo.FuelleBipro(wertTodesfallSchutz, hauptVs);
					break;
				case "Todesfallleistung":
					var wertTodesfallLeistung = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					// The value is passed on even when it is null.
					BT_TodesfallLeistungInfo.FuelleBipro(wertTodesfallLeistung, hauptVs);
					break;
				case "TodesfallLeistungProzent":
					var todesfallLeistungProzent = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

					BT_HoeheTodesfallLeistungInfo.FuelleBipro(todesfallLeistungProzent, hauptVs);
					break;
				case "StufeTodesfallSumme":
					// The amount step applies only when the death benefit falls or rises, or stays
					// level on a product with dynamics. In every other case the value is ignored.
					var tSumme = BT_TodesfallLeistungInfo.Create(hauptVs);

                    if (tSumme == null ||
                    (!(tSumme.Schluessel == BT_TodesfallLeistungInfo.Fallend.Schluessel)
                         && !(tSumme.Schluessel == BT_TodesfallLeistungInfo.Steigend.Schluessel)
						 && !(tSumme.Schluessel == BT_TodesfallLeistungInfo.Gleichbleibend.Schluessel
						 && hauptVs.Produktattribut.Contains(BT_ST_Produktattribut.MitDynamik))))
					{
						break;
					}
					var neueTodesfallsumme = BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo);

                    if (neueTodesfallsumme == null)
                        break;

				    BT_HoeheTodesfallLeistungInfo.FuelleBipro(neueTodesfallsumme, hauptVs);
					break;
				#endregion
				#region  HV
				case "Abrufphase":
					var abrufphase = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

                    if (abrufphase == null)
                        break;

				    BT_FlexibleAbrufphase.FuelleBiPro(abrufphase, hauptVs);
					break;
				case "FlexibleAuszahlphase":
					var wertFlexZeit = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

				    if (wertFlexZeit == null)
				        break;

					BT_FlexibleAuszahlphaseInfo.FuelleBiPro(wertFlexZeit, hauptVs);
					break;
				case "HinterbliebenenRenteProzent":
					// The value goes to the product, not to the main insurance, and is passed on
					// even when it is null.
					BT_HinterbliebenenrenteProzent.SetWert(BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo), _lebenProdukt);

					break;
				#endregion
				#region ZV
				case "UeberschussAusBuz":
					// Surplus use from the BUZ is stored per person through the same tuple-based
					// ZVS setter.
					var pZv = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, versPerson);

					SetWertFuerPersonInZVS(_erfassungInfo, pZv);
					break;
				#endregion
				#endregion
				#region BUZ
				case "BuzLeistungsumfang":
					var pBuzLeistungsumfang = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, versPerson);

					SetWertFuerPersonInZVS(_erfassungInfo, pBuzLeistungsumfang);
					break;
				case "BuzLeistungsumfangZweitesProdukt":
					var pBuzLeistungsumfangZweitesProdukt = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, versPerson);

					SetWertFuerPersonInZVS(_erfassungInfo, pBuzLeistungsumfangZweitesProdukt);
					break;
				case "BuzVorgabeBuRente":
					var p2 = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, versPerson);
					SetWertFuerPersonInZVS(_erfassungInfo, p2);
					break;
				case "GruppeAngabenZurTaetigkeit":
					if (_lebenProdukt == null)
						break;
					
					// Each activity detail in the group is scored against all work-capacity
					// protections of the insured person.
					var buzRisikoAbsicherungen = _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, VersichertePerson);
					foreach (var kindInfo in _erfassungInfo.KindInfos)
					{
						SetWertFuerPersonBGScoring(kindInfo, buzRisikoAbsicherungen);
					}

					break;
				case "Nikotinkonsum":
					setWertPerson(_erfassungInfo, versPerson);
					break;
				case "NikotinkonsumPartner":
					// The partner's smoking status applies to the co-insured person.
					setWertPerson(_erfassungInfo, mitVersPerson);
					break;
				case "BuzEingeschlossen":
					// After the BUZ is included for the insured person, the scoring questions are
					// set up with the comfort BU variant.
					SetBuzEingeschlossen(ref _erfassungInfo, ref _lebenProdukt, versPerson);
					SetScoringFragen(_lebenProdukt, versPerson, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU);
					break;
				case "BuzEingeschlossenMvp":
					// This uses the MitVersichertePerson property and not the person looked up
					// above, and no scoring questions are set up.
					SetBuzEingeschlossen(ref _erfassungInfo, ref _lebenProdukt, MitVersichertePerson);
					break;
				case "JahresbruttoAktuell":
					// Each income is stored with the main insurance begin as its reference date,
					// so current year, previous year and the year before are counted from that
					// date.
					versPerson.SetAktuellesEinkommenBruttoJahr(hauptVs.Beginn_DateTime, BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo));
					break;
				case "JahresbruttoVorjahr":
					versPerson.SetVorjahresEinkommenBruttoJahr(hauptVs.Beginn_DateTime, BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo));
					break;
				case "JahresbruttoVorvorjahr":
					versPerson.SetVorvorjahresEinkommenBruttoJahr(hauptVs.Beginn_DateTime, BT_DMSchnittstelleErweiterungen.WertDezimal(_erfassungInfo));
					break;
				#endregion
				#region NES
				case "NESLeistungsumfang":
					BT_NESLeistungsumfangInfo.FuelleBipro(BT_DMSchnittstelleErweiterungen.WertText(_erfassungInfo), _lebenProdukt);
					break;
				case "KeymanAbsicherung":
				    // Key person cover exists only on a serious illness protection. For other main
				    // insurances the value is ignored.
				    var sukKey = hauptVs as BT_SchwereErkrankungAbsicherung;
                    if (sukKey == null)
				        break;

                    sukKey.KeymanAbsicherung = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
					break;
				case "ErweiterterSchutzKinder":
					var sukKinder = hauptVs as BT_SchwereErkrankungAbsicherung;
                    if (sukKinder == null)
				        break;

                    sukKinder.ErweiterteKinderkrankheiten = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungInfo);
					break;
				case "NESTodesfallschutz":
				    // The NES death benefit choice is stored as a number in the main insurance's
				    // tariff step.
				    if (hauptVs != null)
				        hauptVs.Tarifstufe = BT_DMSchnittstelleErweiterungen.WertZahl(_erfassungInfo);

				    break;
				#endregion
			}
		}
	    #endregion
	}
}
