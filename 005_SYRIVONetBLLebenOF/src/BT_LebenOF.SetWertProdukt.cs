/*
 * Applies the values entered in a tree of BT_ErfassungsfeldInfo form fields to a life insurance
 * product (BT_Produkt) and its persons. SetWertProdukt walks the top-level groups of the tree and
 * sends each group, by its Schluessel, to a helper: coverage, investment surplus, extra payments
 * (Zuzahlungen), ZVS groups through SetWertZVS, or manual risk surcharges.
 * SetWertInVerkaufskonzepte handles two preset flags that may create a SchnellHilfe ZVS or a TG6
 * component when the flag is turned on. Both entry methods return early when the field reports
 * IstSetterNichtAufrufen. Keys that match no case are ignored.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.Antrag;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Returns without change when the field info, LebenProdukt or its main insurance is null,
        /// or when the field's setter must not be called. Only the keys SchnellHilfeVoreinstellung
        /// and TagegeldVoreinstellung have an effect.
        /// </summary>
        protected virtual void SetWertInVerkaufskonzepte(BT_ErfassungsfeldInfo _erfassungInfo)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            BT_Produkt lebenProdukt = LebenProdukt;
            if (lebenProdukt == null)
            {
                return;
            }
            BT_Elementarprodukt hauptVersicherung = lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                return;
            }
            BT_Person vp = VersichertePerson;
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "SchnellHilfeVoreinstellung":
                    // The flag is stored before the checks below, so Voreinstellungsdaten keeps it
                    // even when nothing is created.
                    Voreinstellungsdaten.SH = _erfassungInfo.WertBool();
                    // Creation needs the flag to be true, no SchnellHilfe ZVS for vp on the
                    // product yet, and WarSchonAufProdukt to be false. Setting the flag to false
                    // never removes a component that already exists.
                    if (Voreinstellungsdaten.SH == true && !lebenProdukt.HatZvsSchnellHilfe(vp) && !WarSchonAufProdukt)
                    {
                        BT_ZVS_SH.ErzeugeSH(lebenProdukt, vp, AlleBuzAuspraegungen);
                        // Right after creation the benefit basis is set to Sofortleistung. The
                        // default sum starts from MinSummeSH and takes the product's current
                        // Arbeitskraft absicherungen into account.
                        BT_ZVS_SH.SetLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.Wert.ToString(), lebenProdukt.GetSchnellHilfeSHOderSHR(vp), lebenProdukt, vp);
                        BT_ZVS_SH.SetVorgabewertSH(BT_ZVS_SH.MinSummeSH(), lebenProdukt.GetSchnellHilfeSHOderSHR(vp), lebenProdukt, lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, vp));
                        // A premium waiver is added only if vp has none yet and the main insurance
                        // is not Sgu.
                        if (lebenProdukt.GetBeitragsbefreiung(vp) == null && !hauptVersicherung.IstSgu())
                        {
                            BT_BUVersicherungsSchutzInfo.SetBTeilchen(lebenProdukt, vp, AlleBuzAuspraegungen, false);
                            // The waiver is read again after SetBTeilchen because that call is
                            // what adds it. The null check covers the case where no waiver was
                            // created.
                            BT_ArbeitskraftAbsicherung beitragsbefreiung = lebenProdukt.GetBeitragsbefreiung(vp);
                            if (beitragsbefreiung != null)
                            {
                                beitragsbefreiung.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                            }
                        }
                    }
                    break;
                case "TagegeldVoreinstellung":
                    Voreinstellungsdaten.TA6 = _erfassungInfo.WertBool();
                    // Follows the same pattern as SchnellHilfe: the component is created only if
                    // TAA has no Krankenversicherung yet and WarSchonAufProdukt is false, and it
                    // starts at the main insurance's Beginn_DateTime.
                    if (Voreinstellungsdaten.TA6 == true && !TAA.HatKrankenVersicherung() && !WarSchonAufProdukt)
                    {
                        BT_ZVS_TG6.ErzeugeKrankenTagegeld(TAA, BT_ZVS_TG6.GetTG6TarifID(), vp, hauptVersicherung.Beginn_DateTime, -1);
                    }
                    break;
            }
        }

        /// <summary>
        /// Dispatches each direct child group of _erfassungInfo by key. _erfassungInfo must not be
        /// null, because it is dereferenced before the product check.
        /// </summary>
        protected internal virtual void SetWertProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }
            if (_lebenProdukt == null)
            {
                return;
            }
            foreach (BT_ErfassungsfeldInfo efi in _erfassungInfo.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    case "GruppeVersicherungsschutz":
                        {
                            foreach (BT_ErfassungsfeldInfo efi2 in efi.KindInfos)
                            {
                                // _lebenProdukt is passed by ref. If the helper replaces the
                                // product, every later group in this loop works on the
                                // replacement.
                                setWertInVersicherungsschutz(efi2, ref _lebenProdukt);
                            }
                            break;
                        }
                    case "GruppeUeberschussbeteiligungInvestmentanlage":
                        {
                            if (efi.KindInfos != null && efi.KindInfos.Count > 0)
                            {
                                // RebalancingJN is moved to the end of the child list so it is
                                // applied after all other fields of the group. For example,
                                // [RebalancingJN, FondA, FondB] becomes [FondA, FondB,
                                // RebalancingJN]. The caller's KindInfos list keeps this new
                                // order.
                                BT_ErfassungsfeldInfo efiRebalancingJN = efi.KindInfos.Find(_efi => _efi.Schluessel == "RebalancingJN");
                                if (efiRebalancingJN != null)
                                {
                                    efi.KindInfos.Remove(efiRebalancingJN);
                                    efi.KindInfos.Add(efiRebalancingJN);
                                }

                                foreach (BT_ErfassungsfeldInfo efi2 in efi.KindInfos)
                                {
                                    // This switch tests the outer key, which is always
                                    // GruppeUeberschussbeteiligungInvestmentanlage here, so every
                                    // child goes to setWertInUeberschussInvest.
                                    switch (efi.Schluessel)
                                    {
                                        case "GruppeUeberschussbeteiligungInvestmentanlage":
                                            {
                                                setWertInUeberschussInvest(efi2, ref _lebenProdukt);
                                                break;
                                            }
                                    }
                                }
                            }
                            break;
                        }
                    case "GruppeZuzahlungen":
                        {
                            // The direct children are applied only when exactly one descendant
                            // named Zuzahlungen can be found. A TabelleZuzahlungen descendant is
                            // applied on its own afterwards.
                            if (efi.SucheEindeutigenNachkommen("Zuzahlungen") != null)
                            {
                                foreach (BT_ErfassungsfeldInfo efi2 in efi.KindInfos)
                                {
                                    SetZuzahlungen(efi2, _lebenProdukt);
                                }
                            }
                            BT_ErfassungsfeldInfo efiTabelleZuzahlungen = efi.SucheEindeutigenNachkommen("TabelleZuzahlungen");
                            if (efiTabelleZuzahlungen != null)
                            {
                                SetZuzahlungen(efiTabelleZuzahlungen, _lebenProdukt);
                            }
                            break;
                        }
                    case "GruppeZusaetzlicheAbsicherung":
                    // Both group keys go to the insured person.
                    case "GruppeBUZ":
                        {
                            SetWertZVS(_lebenProdukt, VersichertePerson, efi);
                            break;
                        }
                    case "GruppeZusaetzlicheAbsicherungPartner":
                        {
                            BT_Person _person = null;
                            // For a Zulagenrente the partner group belongs to the insured person.
                            // Otherwise it belongs to the co-insured person, and the group is
                            // skipped when that person is null.
                            if (_lebenProdukt.IstZulagenRente())
                            {
                                _person = VersichertePerson;
                            }
                            else
                            {
                                _person = MitVersichertePerson;
                            }

                            if (_person != null)
                            {
                                SetWertZVS(_lebenProdukt, _person, efi);
                            }
                            break;
                        }
                    case "GruppeManuellerRisikozuschlag":
                        {
                            // The person is the insured person. Only the fields of a
                            // GruppeMitversichertePerson group are applied to the co-insured
                            // person.
                            BT_Person _person = VersichertePerson;
                            foreach (BT_ErfassungsfeldInfo efi2 in efi.KindInfos)
                            {
                                if (efi2.Schluessel == "GruppeVersichertePerson"
                                    || efi2.Schluessel == "GruppeMitversichertePerson")
                                {
                                    BT_Person _gruppePerson = _person;
                                    if (efi2.Schluessel == "GruppeMitversichertePerson")
                                    {
                                        // MitVersichertePerson is passed even when it is null.
                                        _gruppePerson = MitVersichertePerson;
                                    }

                                    foreach (BT_ErfassungsfeldInfo efi3 in efi2.KindInfos)
                                    {
                                        SetEfisManuellerRisikozuschlag(efi3, _lebenProdukt, _gruppePerson);
                                    }
                                }
                                else
                                {
                                    SetEfisManuellerRisikozuschlag(efi2, _lebenProdukt, _person);
                                }
                            }
                            break;
                        }
                }
            }
        }


        /// <summary>
        /// The running index i counts only children that are not TabellenUeberschrift rows,
        /// starting at 0. For example, [TabellenUeberschrift, RowA, RowB marked delete] writes RowA
        /// to index 0 and RowB to index 1, with nrLoeschen = 1.
        /// </summary>
        public void SetZuzahlungen(BT_ErfassungsfeldInfo _efi, BT_Produkt _lebenProdukt)
        {
            int i = -1;
            int nrLoeschen = -1;
            foreach (BT_ErfassungsfeldInfo _efiZuzahlung in _efi.KindInfos)
            {
                if (_efiZuzahlung.Schluessel != "TabellenUeberschrift")
                {
                    i++;
                    // Only the last row marked for deletion is remembered. The deletion runs after
                    // the loop, because deleting here would shift the indices of the rows that
                    // follow.
                    if (_efiZuzahlung.IstDatenLoeschen())
                    {
                        nrLoeschen = i;
                    }
                    BT_ErfassungsfeldInfo _efiZuzahlungsZeitpunkt = _efiZuzahlung.SucheEindeutigenNachkommen("ZuzahlungsTermin");
                    if (_efiZuzahlungsZeitpunkt != null)
                    {
                        BT_Zuzahlungen.SetZuzahlungstermin(_efiZuzahlungsZeitpunkt.WertDatum(), _lebenProdukt, i);
                    }
                    BT_ErfassungsfeldInfo _efiZuzahlungsWert = _efiZuzahlung.SucheEindeutigenNachkommen("ZuzahlungsWert");
                    if (_efiZuzahlungsWert != null)
                    {
                        BT_Zuzahlungen.SetZuzahlungswert(_efiZuzahlungsWert.WertDezimal(), _lebenProdukt, i);
                    }
                }
            }
            if (nrLoeschen >= 0)
            {
                BT_Zuzahlungen.LoescheZuzahlungsBeitragsobjekt(_lebenProdukt, nrLoeschen);
            }
        }

        protected void SetWertZVS(BT_Produkt _produkt, BT_Person _person, BT_ErfassungsfeldInfo _gruppeProdukt)
        {
            // The list for BG scoring starts from AlleBuzAuspraegungen.
            List<BT_ArbeitskraftAbsicherung> absicherungenBgScoring = _produkt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, _person);
            foreach (BT_ErfassungsfeldInfo gruppeZVSLeistung in _gruppeProdukt.KindInfos) // BG-Leistung / BUZ / BUZ2 / Erh / Beitr(-Befr) 
            {
                //Ausnahme für Unfall-Bg-Scoring 
                if (gruppeZVSLeistung.Schluessel == "GruppeArbeitskraftBeiUnfall")
                {
                    // The variable is not reset, so every group after an accident group is also
                    // scored against AlleBuzUBuzAuspraegungen.
                    absicherungenBgScoring = _produkt.GetArbeitskraftAbsicherungen(AlleBuzUBuzAuspraegungen, _person);
                }

                var tParameter = new Tuple<BT_Produkt, BT_Person>(_produkt, _person);
                // Groups with children are dispatched by key. Leaf fields fall through to the two
                // setters at the end of the loop.
                if (gruppeZVSLeistung.KindInfos != null
                       && gruppeZVSLeistung.KindInfos.Count > 0)
                {
                    switch (gruppeZVSLeistung.Schluessel)
                    {
                        case "GruppeWeitereZusatzVersicherungen":
                            {
                                // das eigentlich gesuchte Efi ist ein Kind, d.h. ungesucht übernehmen weil Kind soll aufgerufen werden
                                if (_person == null)
                                {
                                    // A null person ends the whole method, so the remaining groups
                                    // are skipped. With a person, the code reaches the two-level
                                    // loop after the switch.
                                    return;
                                }
                                break;
                            }
                        case "GruppeBUZ":
                            {
                                // BUZ groups and accident groups only set person values on their
                                // children and skip BG scoring.
                                foreach (BT_ErfassungsfeldInfo gruppeZVS in gruppeZVSLeistung.KindInfos) // BUZ 1
                                {
                                    SetWertFuerPersonInZVS(gruppeZVS, tParameter);
                                }
                                continue;
                            }
                        case "GruppeArbeitskraftBeiUnfall":
                            {
                                foreach (BT_ErfassungsfeldInfo gruppeZVS in gruppeZVSLeistung.KindInfos) // BUZ 1
                                {
                                    SetWertFuerPersonInZVS(gruppeZVS, tParameter);
                                }
                                continue;
                            }
                        default:
                            {
                                // When there is a person, children get both person values and BG
                                // scoring. Without a person, only BG scoring is applied.
                                if (_person != null)
                                {
                                    foreach (BT_ErfassungsfeldInfo gruppeZVS in gruppeZVSLeistung.KindInfos) // versp etc
                                    {
                                        SetWertFuerPersonInZVS(gruppeZVS, tParameter);
                                        SetWertFuerPersonBGScoring(gruppeZVS, absicherungenBgScoring);
                                    }
                                }
                                else
                                {
                                    foreach (BT_ErfassungsfeldInfo gruppeZVS in gruppeZVSLeistung.KindInfos) // versp etc
                                    {
                                        SetWertFuerPersonBGScoring(gruppeZVS, absicherungenBgScoring);
                                    }
                                }
                                continue;
                            }
                    }
                    // Reached only for GruppeWeitereZusatzVersicherungen. It applies the
                    // grandchildren, which are the person subgroups, not the children.
                    foreach (BT_ErfassungsfeldInfo gruppeZVS in gruppeZVSLeistung.KindInfos) // BUZ 1
                    {
                        foreach (BT_ErfassungsfeldInfo efi in gruppeZVS.KindInfos) // GruppeVersichertePerson GruppeMitversichertePerson
                        {
                            SetWertFuerPersonInZVS(efi, tParameter);
                        }
                    }
                    continue;
                }
                // A leaf field gets both the person value and the BG scoring value.
                SetWertFuerPersonInZVS(gruppeZVSLeistung, tParameter);
                SetWertFuerPersonBGScoring(gruppeZVSLeistung, absicherungenBgScoring);
            }
        }


        /// <summary>
        /// Wrapper for callers that hold the product as object. The as-cast gives null for any
        /// other type, and that null is passed on. A replacement made through ref is not returned
        /// to the caller.
        /// </summary>
        public void setWertInVersicherungsschutzObj(BT_ErfassungsfeldInfo _erfassungInfo, object _produkt)
        {
            var produkt = _produkt as BT_Produkt;
            setWertInVersicherungsschutz(_erfassungInfo, ref produkt);
        }
    }
}
