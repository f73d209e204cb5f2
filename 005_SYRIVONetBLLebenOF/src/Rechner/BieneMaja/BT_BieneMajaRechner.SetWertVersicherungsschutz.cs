/*
 * Applies entry fields, which are trees of BT_ErfassungsfeldInfo nodes keyed by Schluessel, to a
 * life insurance product and to the default settings of this calculator. setWertVoreinstellungen
 * sends each default-settings group to its own calculator instance: the Vermoegensaufbau one, the
 * Schulunfaehigkeit one or the general one. It also records every child field in a matching list,
 * keeping one entry per key. setWertInVersicherungsschutz switches on the field key and changes
 * the main insurance (HV), its supplementary covers or the shared Voreinstellungsdaten, and passes
 * unknown keys to the base class. SetWertProdukt walks nested groups and forwards their leaf
 * fields for either the child or the co-insured provider.
 */
#region

using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

#endregion

namespace SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja
{
    public partial class BT_BieneMajaRechner : BT_LebenOF
    {
        #region PrivateMethodes

        /// <summary>
        /// For each child field, sets the person value on the insured person of the product's main
        /// insurance. If the product has no main insurance, every child is skipped without an
        /// error.
        /// </summary>
        private void SetWertFuerGruppeMitversicherterVersorger(BT_ErfassungsfeldInfo _efi, BT_Produkt _lebenProdukt)
        {
            foreach (BT_ErfassungsfeldInfo e in _efi.KindInfos)
            {
                // The main insurance is looked up again on each pass, so each child works on
                // whatever main insurance the product holds at that moment.
                BT_Elementarprodukt HV = _lebenProdukt.GetHauptVersicherung();

                if (HV != null)
                {
                    BT_Person pe = HV.GetVersichertePerson(TAA.Partnerliste());
                    setWertPerson(e, pe);
                }
            }
        }

        #endregion

        /// <summary>
        /// Function für den Rechner der Biene Maja
        /// </summary>
        protected override void setWertVoreinstellungen(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            // A null group is ignored, so callers can pass an optional group unchecked.
            if (_erfassungInfo == null)
            {
                return;
            }

            // This check stands apart from the else-if chain below, but the keys differ, so at
            // most one branch handles a given group.
            if (_erfassungInfo.Schluessel == "GruppeProgrammeinstellungen")
            {
                foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
                {
                    SetWertProgrammeinstellungen(efi);
                }
            }

            // Asset-building defaults are written to a separate calculator instance, so the
            // calculator's own product is not changed here.
            if (_erfassungInfo.Schluessel == "GruppeVermoegensaufbau")
            {
                BT_BieneMajaRechner rechnerFuerVoreinstellungenVermoegensaufbau =
                    RechnerFuerVoreinstellungenVermoegensaufbau;

                BT_Elementarprodukt elementarProduktHV =
                    rechnerFuerVoreinstellungenVermoegensaufbau.LebenElementarProduktHV;

                // The begin date is set before any child field is applied, so setters that depend
                // on the insurance begin see the default begin date.
                elementarProduktHV.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(elementarProduktHV);

                foreach (BT_ErfassungsfeldInfo kindefi in _erfassungInfo.KindInfos)
                {
                    // Replace-or-append keeps one entry per key. Example: with stored keys A and
                    // B, an incoming B overwrites index 1, and an incoming C is appended at index
                    // 2.
                    int foundIndex = VoreinstellungListeVermoegensaufbau.FindIndex(x => x.Schluessel == kindefi.Schluessel);

                    if (foundIndex > -1)
                    {
                        VoreinstellungListeVermoegensaufbau[foundIndex] = kindefi;
                    }
                    else
                    {
                        VoreinstellungListeVermoegensaufbau.Add(kindefi);
                    }

                    // The product is copied into a local because the setter takes it by ref. If
                    // the setter replaces it, the next call receives the replacement, while the
                    // instance's LebenProdukt property is not reassigned here.
                    BT_Produkt lebenProdukt = rechnerFuerVoreinstellungenVermoegensaufbau.LebenProdukt;
                    rechnerFuerVoreinstellungenVermoegensaufbau.setWertInVersicherungsschutz(
                        kindefi,
                        ref lebenProdukt);

                    rechnerFuerVoreinstellungenVermoegensaufbau.setWertInUeberschussInvestObj(kindefi, lebenProdukt);
                }
            }
            else if (_erfassungInfo.Schluessel == "GruppeReineSchulunfaehigkeit")
            {
                // Same pattern as the asset-building branch, but with the instance and list for
                // pure school or occupational disability cover.
                BT_BieneMajaRechner _rechnerFuerVoreinstellungenSchulunfaehigkeit =
                    RechnerFuerVoreinstellungenSchulunfaehigkeit;

                BT_Elementarprodukt elementarProduktHV = _rechnerFuerVoreinstellungenSchulunfaehigkeit.LebenElementarProduktHV;
                elementarProduktHV.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(elementarProduktHV);

                foreach (BT_ErfassungsfeldInfo kindefi in _erfassungInfo.KindInfos)
                {
                    int foundIndex = VoreinstellungListeSchulunfaehigkeit.FindIndex(x => x.Schluessel == kindefi.Schluessel);

                    if (foundIndex > -1)
                    {
                        VoreinstellungListeSchulunfaehigkeit[foundIndex] = kindefi;
                    }
                    else
                    {
                        VoreinstellungListeSchulunfaehigkeit.Add(kindefi);
                    }

                    BT_Produkt lebenProdukt = _rechnerFuerVoreinstellungenSchulunfaehigkeit.LebenProdukt;
                    _rechnerFuerVoreinstellungenSchulunfaehigkeit.setWertInVersicherungsschutz(kindefi, ref lebenProdukt);
                    _rechnerFuerVoreinstellungenSchulunfaehigkeit.setWertInUeberschussInvestObj(kindefi, lebenProdukt);
                }
            }
            else if (_erfassungInfo.Schluessel == "GruppeVoreinstellungManuellerRisikozuschlag")
            {
                // Risk surcharge defaults go to their own setter and are not recorded in any list
                // here.
                foreach (BT_ErfassungsfeldInfo kindInfo in _erfassungInfo.KindInfos)
                {
                    SetWertVoreinstellungenManuellerRisikozuschlag(kindInfo);
                }
            }
            else if (_erfassungInfo.Schluessel == "GruppeVoreinstellungVerkaufskonzepte")
            {
                // Sales-concept fields share VoreinstellungenEfiListe with the offer-output group,
                // so the same key in both groups overwrites one entry.
                foreach (BT_ErfassungsfeldInfo kindInfo in _erfassungInfo.KindInfos)
                {
                    int foundIndex = VoreinstellungenEfiListe.FindIndex(x => x.Schluessel == kindInfo.Schluessel);

                    if (foundIndex > -1)
                    {
                        VoreinstellungenEfiListe[foundIndex] = kindInfo;
                    }
                    else
                    {
                        VoreinstellungenEfiListe.Add(kindInfo);
                    }

                    // Any product replaced through ref is dropped after this call, because nothing
                    // below uses the local again.
                    BT_Produkt lebenProdukt = RechnerFuerVoreinstellungen.LebenProdukt;
                    RechnerFuerVoreinstellungen.setWertInVersicherungsschutz(kindInfo, ref lebenProdukt);
                }
            }
            else if (_erfassungInfo.Schluessel == "GruppeAngebotsausgabe")
            {
                // Offer-output fields are recorded like sales-concept fields and then applied with
                // the general defaults calculator's product and TAA.
                foreach (BT_ErfassungsfeldInfo erfassungKind in _erfassungInfo.KindInfos)
                {
                    int foundIndex = VoreinstellungenEfiListe.FindIndex(x => x.Schluessel == erfassungKind.Schluessel);

                    if (foundIndex > -1)
                    {
                        VoreinstellungenEfiListe[foundIndex] = erfassungKind;
                    }
                    else
                    {
                        VoreinstellungenEfiListe.Add(erfassungKind);
                    }

                    SetWertFuerAngebotsausgabe(
                        erfassungKind,
                        RechnerFuerVoreinstellungen.LebenProdukt,
                        RechnerFuerVoreinstellungen.TAA);
                }
            }
        }

        /// <summary>
        /// setWertPerson für den Bienen Maja Rechner.
        /// </summary>
        protected override void setWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // A null field is ignored before any person data is read.
            if (_erfassungInfo == null)
            {
                return;
            }

            // Fields flagged to suppress their setter leave the person unchanged.
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            String key = _erfassungInfo.Schluessel;

            switch (key)
            {
                // The occupation is stored by the base method first. When the person then has a
                // non-blank occupation, the offer is marked as one with occupation entry for the
                // main insurance.
                case "Beruf":
                    base.setWertPerson(_erfassungInfo, _person);

                    if (!String.IsNullOrWhiteSpace(_person.GetBeruf()))
                    {
                        SetAngebotMitBerufseingabe(true, _person, LebenElementarProduktHV);
                    }

                    break;

                // Every other key is handled by the base class.
                default:
                    base.setWertPerson(_erfassungInfo, _person);
                    break;
            }
        }

        /// <summary>
        /// setWertInVersicherungsschutz für den Bienen Maja Rechner.
        /// </summary>
        public override void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, ref BT_Produkt _lebenProdukt)
        {
            // The main insurance is checked before the field is checked for null, so a product
            // without one throws even when the field is null.
            BT_Elementarprodukt HV = _lebenProdukt.GetHauptVersicherung();

            if (HV == null)
            {
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.BasisOF,
                    "BieneMaja: setWertInVersicherungsschutz: HV fehlt"));
            }

            // A null field is ignored once the product is known to have a main insurance.
            if (_erfassungInfo == null)
            {
                return;
            }

            // Fields flagged to suppress their setter leave the product unchanged.
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            String key = _erfassungInfo.Schluessel;
            switch (key)
            {
                // Chooses the product kind. Methods taking the product by ref may replace it with
                // a restructured product.
                case "GewuenschtjalveNex":
                    string wertText = _erfassungInfo.WertText();

                    if (wertText == null)
                    {
                        break;
                    }

                    // For asset building, the rente variant depends on the co-insured-provider
                    // flag. When that flag is true, the variant with one provider is used; when it
                    // is false or null, the standard rente is used.
                    if (wertText == "Vermoegensaufbau")
                    {
                        if (_lebenProdukt.BieneMajaDaten != null && _lebenProdukt.BieneMajaDaten.VersorgerMitversichern == true)
                        {
                            WechselInRenteJSBEinVersorger(ref _lebenProdukt);
                        }
                        else
                        {
                            WechselInStandardRente(ref _lebenProdukt);
                        }
                    }
                    else if (wertText == "reine Schul-/Berufsunfaehigkeitsabsicherung")
                    {
                        WechselInStandardArbeitskraftabsicherung(ref _lebenProdukt);

                        if (_lebenProdukt.BieneMajaDaten != null)
                        {
                            _lebenProdukt.BieneMajaDaten.VersorgerMitversichern = false;
                            _lebenProdukt.BieneMajaDaten.UebergangsalterKind = null;
                        }
                    }

                    // The default value is cleared for any non-null text, including texts that
                    // match neither product kind.
                    decimal? vw = null;
                    
                    BT_Vorgabewert.SetVorgabeWert(vw, _lebenProdukt);

                    break;

                case "VersorgerMitversichern":
                    // A null WertBool still reaches SetzeVersorgerMitversichernJn but leaves both
                    // offer flags below untouched.
                    bool? nMitversichernter = _erfassungInfo.WertBool();
                    decimal? vwRenteAbDerHV = null;

                    // The rente default value is captured before switching, so it can be written
                    // back onto the restructured product.
                    if (HV is BT_Rente)
                    {
                        vwRenteAbDerHV = BT_Vorgabewert.GetVorgabeWert(_lebenProdukt, false);
                    }

                    SetzeVersorgerMitversichernJn(nMitversichernter, ref _lebenProdukt);

                    // The main insurance is fetched again because the switch above may have
                    // replaced the product or its main insurance.
                    HV = _lebenProdukt.GetHauptVersicherung();

                    // If the field is not marked as updated, the method stops after the switch and
                    // skips the value restore and the flag handling below.
                    if (!_erfassungInfo.IstAktualisiert())
                    {
                        break;
                    }

                    if (HV is BT_Rente)
                    {
                        // A lifted comparison with null is false, so only a positive previous
                        // value is restored. Before it is set again, any missing settings are
                        // filled in: gross contribution as the default kind, single tariff and
                        // monthly payment.
                        if (vwRenteAbDerHV > 0)
                        {
                            if (VorgabeArt == null)
                            {
                                BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _lebenProdukt);
                            }

                            if (BT_TarifstufeInfo.Create(_lebenProdukt) == null)
                            {
                                BT_TarifstufeInfo.FuelleBipro(BT_TarifstufeInfo.Einzeltarif.Schluessel, _lebenProdukt);
                            }

                            if (HV.GewuenschteZahlungsweise == null)
                            {
                                BT_ZahlweiseInfo.FuelleBipro(
                                    BT_ZahlweiseInfo.Monatlich.Schluessel, ref _lebenProdukt, VerkaufsProdukt);
                            }

                            BT_Vorgabewert.SetVorgabeWert(vwRenteAbDerHV, _lebenProdukt);
                        }
                    }

                    // Person IDs of the child are adjusted only when the co-insured flag has a
                    // value after the switch.
                    if (_lebenProdukt.BieneMajaDaten != null && _lebenProdukt.BieneMajaDaten.VersorgerMitversichern != null)
                    {
                        VeraendereCompassPersonenIDs(
                            KindBieneMaja, _lebenProdukt.BieneMajaDaten.VersorgerMitversichern.Value);
                    }

                    // The occupation-entry flag is swapped with its backup. With true, the current
                    // value moves to AngebotMitBerufseingabeMVP and the original is cleared. With
                    // false, the backup is moved back and then cleared. With null, both stay as
                    // they are.
                    if (nMitversichernter == true)
                    {
                        Voreinstellungsdaten.AngebotMitBerufseingabeMVP = Voreinstellungsdaten.AngebotMitBerufseingabe;
                        Voreinstellungsdaten.AngebotMitBerufseingabe = null;
                    }
                    else if (nMitversichernter == false)
                    {
                        Voreinstellungsdaten.AngebotMitBerufseingabe = Voreinstellungsdaten.AngebotMitBerufseingabeMVP;
                        Voreinstellungsdaten.AngebotMitBerufseingabeMVP = null;
                    }

                    break;

                case "VersorgungsphaseBisAlter":
                    int? versorgerBisAlter = _erfassungInfo.WertZahl();

                    // A missing age leaves the child's transition age unchanged.
                    if (versorgerBisAlter == null)
                    {
                        break;
                    }

                    _lebenProdukt.SetUebergangsalterKind(versorgerBisAlter);
                    break;

                case "UeberschussRente":
                    string uebRente = _erfassungInfo.WertText();

                    // Surplus use for the rente applies only when the main insurance is
                    // fund-linked and is not labour-capacity cover.
                    if (uebRente == null || HV.IstFondsgebunden() == false || HV is BT_ArbeitskraftAbsicherung)
                    {
                        break;
                    }

                    BT_UeberschussInfo.FuelleBipro(uebRente, HV, null);
                    break;

                case "AnlageDerUeberschuesse":
                    string uebReineJSBU = _erfassungInfo.WertText();

                    // Surplus investment for pure disability cover applies only when the main
                    // insurance is labour-capacity cover and IstSbuS is true.
                    if (uebReineJSBU == null || (HV is BT_ArbeitskraftAbsicherung) == false || HV.IstSbuS() == false)
                    {
                        break;
                    }

                    BT_UeberschussInfo.FuelleBipro(uebReineJSBU, HV, null);
                    break;

                case "AnlageDerUeberschuesseKindBuzRente":
                    string uebVersorgungKind = _erfassungInfo.WertText();

                    // Applies only when the main insurance is a rente.
                    if (uebVersorgungKind == null || (HV is BT_Rente) == false)
                    {
                        break;
                    }

                    BT_ArbeitskraftAbsicherung BBR = _lebenProdukt.GetBeitragsbefreiung(VersichertePerson);

                    // The premium waiver always gets Beitragsverrechnung_08 whatever the text
                    // says. The chosen text goes only to the disability rente supplement, and each
                    // part is skipped when that cover is missing.
                    if (HV is BT_Rente && BBR != null)
                    {
                        BBR.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                    }

                    BT_ArbeitskraftAbsicherung BUZ_R = _lebenProdukt.GetBuzRenteR(VersichertePerson);

                    if (HV is BT_Rente && BUZ_R != null)
                    {
                        BT_UeberschussInfo.FuelleBipro(uebVersorgungKind, BUZ_R, null);
                    }

                    break;

                case "Beruf":

                    // An occupation without a value is ignored. Otherwise it is passed to
                    // setWertPerson for the main insurance's insured person, so the
                    // occupation-entry flag is updated there too.
                    if (_erfassungInfo.WertText() == null)
                    {
                        break;
                    }

                    BT_Person person = HV.GetVersichertePerson(TAA.Partnerliste());
                    setWertPerson(_erfassungInfo, person);

                    break;

                case "BuVersorger":
                    string vVorsorgerLE = _erfassungInfo.WertText();

                    if (vVorsorgerLE == null)
                    {
                        break;
                    }

                    // A text that does not resolve to a known variant, or a product without
                    // labour-capacity supplements, leaves the covers unchanged.
                    var bU = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.GetEnumItem(vVorsorgerLE) as
                        BT_EnumUnfaehigkeitsZusatzAuspraegungBasis;

                    if (bU == null)
                    {
                        break;
                    }

                    List<BT_ArbeitskraftAbsicherung>
                        lV_AA = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung();

                    if (lV_AA.Count <= 0)
                    {
                        break;
                    }

                    foreach (var a in lV_AA)
                    {
                        // Only with the one-provider variant does each supplement take the chosen
                        // variant. Otherwise every supplement is set to KomfortBU whatever was
                        // chosen.
                        if (HV.IstJuniorSchutzBriefEinVersorger() == true)
                        {
                            a.Auspraegung = bU;
                        }
                        else
                        {
                            a.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
                        }
                    }

                    break;

                case "AnlageDerUeberschuesseMitversicherterVersorger":
                    string uebVersorger = _erfassungInfo.WertText();

                    // Provider surplus use applies only with the one-provider variant and only
                    // when a premium waiver exists for the insured person.
                    if (uebVersorger == null || HV.IstJuniorSchutzBriefEinVersorger() == false)
                    {
                        break;
                    }
                        
                    BT_ArbeitskraftAbsicherung BBRVersorger = _lebenProdukt.GetBeitragsbefreiung(VersichertePerson);

                    if (BBRVersorger == null)
                    {
                        break;
                    }

                    BT_UeberschussInfo.FuelleBipro(uebVersorger, BBRVersorger, null);
                    break;

                case "BieneMajaKrankenZusatzversicherung":

                    bool? bMKrankenZusatzVers = _erfassungInfo.WertBool();

                    if (bMKrankenZusatzVers == null)
                    {
                        break;
                    }

                    // True creates the health supplement and false removes it. Afterwards the
                    // KrankenSchutz default is cleared when Voreinstellungsdaten exists.
                    if (bMKrankenZusatzVers == true)
                    {
                        BieneMajaKrankenZusatzversicherungAnlegen(_lebenProdukt);
                    }
                    else
                    {
                        LoescheBieneMajaKrankenZusatzversicherung();
                    }

                    if (Voreinstellungsdaten != null)
                    {
                        Voreinstellungsdaten.KrankenSchutz = null;
                    }

                    break;

                case "BieneMajaUnfallSchutzKompakt":

                    bool? bMUnfallSchutzKompakt = _erfassungInfo.WertBool();

                    if (bMUnfallSchutzKompakt == null)
                    {
                        break;
                    }


                    // True creates the accident cover and false removes it. Afterwards the
                    // UnfallSchutz default is cleared when Voreinstellungsdaten exists.
                    if (bMUnfallSchutzKompakt == true)
                    {
                        BieneMajaUnfallSchutzKompaktAnlegen(_lebenProdukt);
                    }
                    else
                    {
                        LoescheBieneMajaUnfallSchutzKompakt();
                    }

                    if (Voreinstellungsdaten != null)
                    {
                        Voreinstellungsdaten.UnfallSchutz = null;
                    }

                    break;

                // Keys not handled here go to the base implementation with the same ref product.
                default:
                    base.setWertInVersicherungsschutz(_erfassungInfo, ref _lebenProdukt);
                    break;
            }
        }

        /// <summary>
        /// SetWertProdukt für den Bienenmaja Rechner.
        /// </summary>
        protected internal override void SetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            BT_Produkt lebenProdukt = _lebenProdukt;
            // The base method runs before the suppression check and before the null check, so it
            // runs even when the setter is suppressed.
            base.SetWertProdukt(_erfassungInfo, lebenProdukt);

            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            if (lebenProdukt == null)
            {
                return;
            }

            // Only the two group keys below are handled, and any other top-level group is ignored.
            foreach (BT_ErfassungsfeldInfo gruppen_efi in _erfassungInfo.KindInfos)
            {
                String key = gruppen_efi.Schluessel;

                switch (key)
                {
                    case "GruppeZusaetzlicheAbsicherungKind":
                        foreach (BT_ErfassungsfeldInfo kindGruppen_efi in gruppen_efi.KindInfos)
                        {
                            String kindKey = kindGruppen_efi.Schluessel;

                            switch (kindKey)
                            {
                                case "GruppeBUZ":
                                    // The child's disability group pairs the calculator's
                                    // LebenProdukt property, not the parameter, with the child
                                    // person.
                                    Tuple<BT_Produkt, BT_Person> tupleBUZKind = new Tuple<BT_Produkt, BT_Person>(LebenProdukt,
                                        KindBieneMaja);

                                    foreach (BT_ErfassungsfeldInfo erfassungKind in kindGruppen_efi.KindInfos)
                                    {
                                        SetWertFuerPersonInZVS(erfassungKind, tupleBUZKind);
                                    }
                                    break;

                                case "GruppeWeitereZusatzVersicherungen":

                                    // Leaf fields two levels down are applied as coverage fields
                                    // on the local product reference. A replacement through ref
                                    // affects only this method's later iterations.
                                    foreach (BT_ErfassungsfeldInfo uv_Efi in kindGruppen_efi.KindInfos)
                                    {
                                        foreach (BT_ErfassungsfeldInfo bezug_efi in uv_Efi.KindInfos)
                                        {
                                            setWertInVersicherungsschutz(bezug_efi, ref lebenProdukt);
                                        }
                                    }

                                    break;
                            }
                        }

                        break;

                    case "GruppeZusaetzlicheAbsicherungMitVersicherterVersorger":
                        foreach (BT_ErfassungsfeldInfo kindGruppen_efi in gruppen_efi.KindInfos)
                        {
                            // The provider group pairs the passed product with the co-insured
                            // provider. The pair is built again for each child group.
                            Tuple<BT_Produkt, BT_Person> tupleParVersorger = new Tuple<BT_Produkt, BT_Person>(lebenProdukt,
                                MitversicherterVersorger);

                            switch (kindGruppen_efi.Schluessel)
                            {
                                case "GruppeBUZ":
                                    foreach (BT_ErfassungsfeldInfo erfassungKind in kindGruppen_efi.KindInfos)
                                    {
                                        SetWertFuerPersonInZVS(erfassungKind, tupleParVersorger);
                                    }
                                    break;

                                case "GruppeWeitereZusatzVersicherungen":

                                    foreach (BT_ErfassungsfeldInfo uv_Efi in kindGruppen_efi.KindInfos)
                                    {
                                        foreach (BT_ErfassungsfeldInfo efiNew in uv_Efi.KindInfos)
                                        {

                                        // Unlike the child branch, provider leaf fields of other
                                        // supplements go to SetWertFuerPersonInZVS with the
                                        // provider pair rather than to the coverage setter.
                                        SetWertFuerPersonInZVS(efiNew, tupleParVersorger);

                                        }
                                    }
                                    
                                    break;
                            }
                        }

                        break;
                }
            }
        }
    }
}
