/*
 * Builds the group of entry fields for one person's capacity-to-work cover on a life product, and
 * adds the BUZ end-age fields through two helpers. GetGruppeAbsicherungArbeitskraft starts from
 * the factory group. If the product has an Arbeitskraftabsicherung for the person, it adds income,
 * BU protection, Leistungsumfang, pension, Karenzzeit, surplus and condition fields. If not, it
 * clears the BU and Krankentagegeld data instead. It then adds the Schnellhilfe and
 * Krankentagegeld fields. Each field is attached with AddTo and the shared GetWertZvsObj and
 * SetWertInZvsObj delegates, so the order of the calls decides the order of the fields in the
 * group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Kapselt Prozessschritte und erzeugt Schnittstellen für Lebens-Oberflaechen
    /// </summary>
    public partial class BT_LebenOF:BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region protected Methoden

        /// <summary>
        /// GruppeAbsicherungArbeitskraft
        /// </summary>
        /// <param name="_person"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_zvsErlaubt"></param>
        /// <returns></returns>
        protected BT_ErfassungsfeldInfo GetGruppeAbsicherungArbeitskraft(BT_Person _person, BT_Produkt _lebenProdukt, List<BT_AuswahlEintrag<string>> _zvsErlaubt)
        {

            // Every field built below is attached to this group. At the end the group is returned,
            // or null if it ended up with no child fields.
            BT_ErfassungsfeldInfo gruppe = BT_LebenEfiFactory.GruppeAbsicherungArbeitskraftEFI ;

            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            // Only the first capacity protection found for the person, across all BUZ variants, is
            // used. Whether one exists decides between building the BU fields and clearing the BU
            // data in the else branch.
            BT_ArbeitskraftAbsicherung _ak = _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, _person).FirstOrDefault();

            if (_ak != null)
            {
                // The net income fields for the last three years are added first, so they come
                // before the BU fields in the group.
                new BT_BasisOF(this.Daten).GetNettoJahresEinkommenLetzteDreiJahreEfis(gruppe, _person, _lebenProdukt);
                // The tuple bundles product and person as the context for the BU protection field.
                // Most fields further down receive only the person.
                var tuple = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, _person);

                //es wird kein toString an der Stelle erwartet, der wert bleibt im leeren Wert nachher stehen (AddTo ohne übergabeWert)
                //daher muss hier der Rückgabewert von BUVersicherungsSchutzEfi als <string> typisiert werden
                BT_ErfassungsfeldInfo<string> efiBuVersicherungsschutz = BT_LebenEfiFactory.BUVersicherungsSchutzEfi(_lebenProdukt);

                if (efiBuVersicherungsschutz != null)
                {
                    efiBuVersicherungsschutz.AddTo(
                        gruppe,
                        tuple,
                        GetWertZvsObj,
                        SetWertInZvsObj,
                        false);                     
                }
                // With neither BuzR nor BuzB, ErzeugeBuz is called and the group is returned at
                // once. In that case the Leistungsumfang, pension, Karenzzeit, surplus, condition,
                // Schnellhilfe and Krankentagegeld fields are not added, and the empty-group check
                // at the end is skipped.
                if (!_lebenProdukt.HatBuzR(AlleBuzAuspraegungen, _person) && !_lebenProdukt.HatBuzB(AlleBuzAuspraegungen, _person))
                {
                    BT_ZVS_Buz.ErzeugeBuz(_lebenProdukt, _person);
                    return gruppe;
                }

                BT_Berufkriterien _objBerufkriterien;
                _objBerufkriterien = BT_LebenBerufe.GetBerufkriterien(_person);
                // The Leistungsumfang choices for this person depend on occupation criteria and
                // the current user. The blocks below may narrow them before the field is added.
                BT_ErfassungsfeldInfo<string> efiWert = GetBuzLeistungsumfangEfi(_lebenProdukt, _person, AktuellerBenutzer, _objBerufkriterien);

                BT_Person optVPerson = MitVersichertePerson;
                // When the group is built for the first insured person and the product HatBoderR
                // for the co-insured person, only choices that are valid for both people stay.
                if (_person.PartnerID == VersichertePerson.PartnerID && _lebenProdukt.HatBoderR(optVPerson))
                {                    
                    List<IBT_Meldung> _listeHinweise = new List<IBT_Meldung>();
                    List<BT_AuswahlEintrag<string>> _listeEintraegeAlle = BT_BULeistungsumfangInfo.Liste(_lebenProdukt, optVPerson, _listeHinweise, AktuellerBenutzer, BT_LebenBerufe.GetBerufkriterien(optVPerson)).ToList();
                    List<BT_AuswahlEintrag<string>> _listeEintraegeVp = efiWert.AuswahlListe;

                    // Intersect keeps the entries of the co-insured list that also occur in this
                    // person's list, in the co-insured list's order and without duplicates. For
                    // example, [A,B,C] and [B,C,D] give [B,C].
                    efiWert.AuswahlListe = _listeEintraegeAlle.Intersect(_listeEintraegeVp).ToList();
                    // The check compares the sizes of the two full lists, which were taken before
                    // the intersection.
                    if (_listeEintraegeAlle.Count != _listeEintraegeVp.Count)
                    {
                        IBT_Meldung _meldung = _listeHinweise.FirstOrDefault();
                        // Only the first hint collected for the co-insured person is looked at. It
                        // is reworded to name the 2nd VP only if it is the occupation-restriction
                        // hint.
                        if (_meldung != null && _meldung.Text == Resources.HinweisEinschraenkungWegenBeruf)
                        {
                            _meldung.Text = "Die Auswahl wurde wegen der angegebenen Tätigkeit der 2. VP eingeschränkt. Die BUZ-Varianten von 1. VP und 2. VP müssen gleich sein.";
                            efiWert.AddMeldung(_meldung);
                        }
                    }
                }
                // For any person other than VersichertePerson, the choice is locked to the first
                // person's Leistungsumfang once that one has a non-empty key.
                if (_person.PartnerID != VersichertePerson.PartnerID)
                {
                    BT_BULeistungsumfangInfo infoAuswahl2 = BT_BULeistungsumfangInfo.Create(_lebenProdukt, VersichertePerson);
                    if (infoAuswahl2 != null && !(string.IsNullOrEmpty(infoAuswahl2.Schluessel)))
                    {
                        List<IBT_Meldung> _hinweise = new List<IBT_Meldung>();
                        _hinweise.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.zurInformation, Resources.HinweisAuswahl2VPidentisch1VP));
                        if (efiWert.KindInfos.Count > 0)
                        {
                            // Entries keyed "Warnung" are removed before the informational hint is
                            // added, so the field shows only that hint.
                            efiWert.KindInfos.RemoveAll(_hinweis => _hinweis.Schluessel == "Warnung");
                        }
                        
                        efiWert.AddMeldung(_hinweise.FirstOrDefault());
                        // The list is emptied and then replaced by a single entry built from
                        // LebenProdukt and VersichertePerson, so the second person can only pick
                        // the first person's value.
                        efiWert.AuswahlListe.RemoveRange(0, efiWert.AuswahlListe.Count);
                        efiWert.AuswahlListe = new List<BT_AuswahlEintrag<string>>()
                            {BT_BULeistungsumfangInfo.Create(LebenProdukt, VersichertePerson).AuswahlEintrag()};
                    }
                }
                // The field is attached only after all adjustments, so the group receives the
                // narrowed list and the added hints.
                efiWert.AddTo(gruppe, _person, GetWertZvsObj, SetWertInZvsObj, false);

                // The end age for Beitragsbefreiung is offered to any person with BuzB; the helper
                // adds nothing otherwise.
                BuzEndalterBeitragsbefreiungEfiHinzufuegen(gruppe, _lebenProdukt, _person, base.AlleBuzAuspraegungen);

                // The pension fields below are built only when the product has BuzR for this
                // person.
                if (_lebenProdukt.HatBuzR(AlleBuzAuspraegungen, _person))
                {
                    // The guaranteed pension increase is offered only when the product has no
                    // BuzRa for the person.
                    if(!_lebenProdukt.HatBuzRa(_person))
                    {
                        BuzGarantierteRentensteigerungEfiHinzufuegen(gruppe, _lebenProdukt, _person);
                    }

                    BuzVerlaengerteLeistungsdauerRaEfiHinzufuegen(gruppe, _lebenProdukt, _person, _zvsErlaubt, AktuellerBenutzer);

                    BuzRentenleistungBisAlterEfiHinzufuegen(gruppe, _lebenProdukt, _person);
                    
                    BuzRenteVersichertBisAlterEfiHinzufuegen(gruppe, _lebenProdukt, _person, base.AlleBuzAuspraegungen);

                    BT_ErfassungsfeldInfo<string> viewBuHoeheDerRente = BT_LebenEfiFactory.BuzHoeheDerRenteEfi(_lebenProdukt);
                    if (viewBuHoeheDerRente!=null)
                    {
                        viewBuHoeheDerRente.AddTo(gruppe, _person, GetWertZvsObj, SetWertInZvsObj, false);
                    }

                    BT_ErfassungsfeldInfo<decimal?> viewEingabeBuRente = BT_LebenEfiFactory.BuzVorgabeBuRenteEfi(_lebenProdukt, _person, base.AlleBuzAuspraegungen);

                    //Die Vorgaben für den Buz sind abhängig vom Typ (€ oder %) des Vor-AW für die gewünschte BUZ-Rente (Bug 18817 DM)
                    if (viewBuHoeheDerRente.Wert == BT_ST_Waehrungsschluessel.Euro_EUR.ToString())  // = €
                    {
                        viewEingabeBuRente.AnzeigeFormat = "#,##0";
                        if (_ak != null)
                        {
                            // The maximum monthly pension is derived from the person, the
                            // protection and the user. When it is positive, the error text depends
                            // on whether the person's occupational status is
                            // Azubi_dualen_StudiumAzubi.
                            viewEingabeBuRente.Max = BT_BuzRenteEurVorgabe.MaxMtlBuRente(_person, _ak, AktuellerBenutzer);

                            if (viewEingabeBuRente.Max != null && viewEingabeBuRente.Max > 0)
                            {
                                if (_person.GetBerufsstatus() != null && _person.GetBerufsstatus() == BT_ST_Berufsstatus.Azubi_dualen_StudiumAzubi)
                                {
                                    viewEingabeBuRente.MaxFehlerText = string.Format(Resources.FehlerMaxMonatsrenteAzubi, viewEingabeBuRente.Max.KonvertToString(0), viewEingabeBuRente.Einheit);
                                }
                                else
                                {
                                    viewEingabeBuRente.MaxFehlerText = string.Format(Resources.FehlerMaxMonatsrenteBeruf, viewEingabeBuRente.Max.KonvertToString(0), viewEingabeBuRente.Einheit);
                                }
                            }
                        }
                        viewEingabeBuRente.Min = BT_BuzRenteEurVorgabe.MinMtlSumme(_lebenProdukt, AktuellerBenutzer);
                        viewEingabeBuRente.MinFehlerText = String.Format(Resources.FehlerMinWert, viewEingabeBuRente.AnzeigeText, viewEingabeBuRente.Min, viewEingabeBuRente.Einheit);

                        // The generic maximum text is used when no specific text was set, for
                        // example when Max came back null or not above zero.
                        if (viewEingabeBuRente.MaxFehlerText == null)
                        {
                            viewEingabeBuRente.MaxFehlerText = String.Format(Resources.FehlerMaxWert, viewEingabeBuRente.AnzeigeText, viewEingabeBuRente.Max, viewEingabeBuRente.Einheit);
                        }
                    }
                    else if (viewBuHoeheDerRente.Wert == BT_ST_Werteinheit.Prozent_10.ToString())
                    {
                        if (_ak != null)
                        {
                            // In percent mode the input is bounded from 0.01 to 999.
                            viewEingabeBuRente.Max = 999;
                            viewEingabeBuRente.MaxFehlerText = String.Format(Resources.FehlerMaxWert, viewEingabeBuRente.AnzeigeText, viewEingabeBuRente.Max, viewEingabeBuRente.Einheit);
                        }
                        viewEingabeBuRente.Min = 0.01M;
                        viewEingabeBuRente.MinFehlerText = String.Format(Resources.FehlerMinWert, viewEingabeBuRente.AnzeigeText, viewEingabeBuRente.Min, viewEingabeBuRente.Einheit);
                    }

                    // If the Schnellhilfe (SH or SHR) carries a guaranteed-pension sum, the
                    // pension input is flagged UpdateNoetig.
                    BT_ArbeitskraftAbsicherung sh = _lebenProdukt.GetSchnellHilfeSHOderSHR(_person);
                    if (sh != null)
                    {
                        if(sh.VersicherungssummeOderLeistung != null && sh.VersicherungssummeOderLeistung.FirstOrDefault(_vSumme => _vSumme.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) != null)
                        {
                            viewEingabeBuRente.UpdateNoetig = true;
                        }
                    }
                    viewEingabeBuRente.AddTo(gruppe, _person, GetWertZvsObj, SetWertInZvsObj, false);
                }
                // Karenzzeit is added for every person with a protection, whether or not BuzR is
                // present.
                BuKarenzzeitEfiHinzufuegen(gruppe, _lebenProdukt, _person);
                
                BT_ErfassungsfeldInfo<string> efiAnlageDerUeberschuesse = BT_LebenEfiFactory.AnlageDerUeberschuesseEfi(_lebenProdukt,_person,this.AlleBuzAuspraegungen, AktuellerBenutzer);
                // The surplus field is never flagged for update. Its default is settled below
                // instead.
                efiAnlageDerUeberschuesse.UpdateNoetig = false;

                if (efiAnlageDerUeberschuesse.StandardWert == null &&
                    efiAnlageDerUeberschuesse.AuswahlListe != null &&
                    efiAnlageDerUeberschuesse.AuswahlListe.Count > 0)
                {   //der "Standardwert" wird nicht gesetzt beim Erstanlegen bzw. wenn der Wert nicht kommt
                    //Am Ende landet er evtl. im Oberfläche und übersteuert den Wert dort
                    //Falls der Standardwert nicht gesetzt wird, wird immer der erste Wert uebernommen
                    efiAnlageDerUeberschuesse.StandardWert = efiAnlageDerUeberschuesse.AuswahlListe.FirstOrDefault().Schluessel;
                }

                // pMaster is the insured person of the main insurance, looked up in PartnerListe.
                BT_Person pMaster = hauptVersicherung.GetVersichertePerson(PartnerListe);

                // This branch overrides the first-entry default set above. It applies only when
                // the master is a different person and has a capacity protection of their own.
                if (pMaster != null && _person.PartnerID != pMaster.PartnerID &&
                    _lebenProdukt.HatArbeitskraftAbsicherung(AlleBuzAuspraegungen, pMaster))
                {
                    //Hinweis mit entsprechendem Text erzeugen
                    // #7036: MASTER VP ungleich verzichtender VP -> Leistungsumfang vom Master wird als Default genommen
                    efiAnlageDerUeberschuesse.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                    efiAnlageDerUeberschuesse.AddHinweis(Resources.HinweisAuswahl2VPidentisch1VP, true);

                    efiAnlageDerUeberschuesse.StandardWert = 
                        BT_ZVS_Buz.GetBuzAnlageUeberschuesse(_lebenProdukt, pMaster, base.AlleBuzAuspraegungen);
                }

                efiAnlageDerUeberschuesse.AddTo(gruppe, _person, GetWertZvsObj, SetWertInZvsObj, false);

                // The BU conditions field receives the protection found at the start.
                BuBedingungenEfiHinzufuegen(gruppe, _lebenProdukt, _person, _ak);
            }
            else
            {
                // With no protection, the BU protection data are filled with null and the
                // Krankentagegeld of TAA is deleted for the person.
                BT_BUVersicherungsSchutzInfo.FuelleBipro(null, _lebenProdukt, _person, base.AlleBuzAuspraegungen);
                BT_ZVS_TG6.LoescheKrankenTagegeld(TAA, _person);
            }

            // Schnellhilfe fields are added only outside the BU compass. SHErlaubt collects hints
            // into the list, which is then passed on with its result.
            if (!IstBUkompass)
            {
                List<IBT_Meldung> _hinweise = new List<IBT_Meldung>();
                //Schnellhilfe
                bool _sHErlaubt = BT_ZVS_SH.SHErlaubt(_lebenProdukt, _person, _zvsErlaubt, AlleBuzAuspraegungen, _hinweise, IstBUkompass, BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt, AktuellerBenutzer));

                SchnellHilfeEfisHinzufuegen(gruppe, _lebenProdukt, _person, _zvsErlaubt, _sHErlaubt, _hinweise);
            }

            // Krankentagegeld fields are added in every case, also when the person has no
            // protection.
            KrankentagegeldEfisHinzufuegen(gruppe, _lebenProdukt, _person, null);
            // Null is returned only when KindInfos exists and is empty. A null KindInfos still
            // returns the group.
            if (gruppe.KindInfos != null && gruppe.KindInfos.Count < 1)  
            {
                return null;
            }

            return gruppe;
        }

        /// <summary>
        /// BuzRentenleistungBisAlterEfiHinzufuegen
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        private void BuzRentenleistungBisAlterEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // If the Leistungsstufe end age is allowed, its maximum is computed by
            // BT_VersichertBisAlterBuz and handed to the factory field. Otherwise the stored end
            // age is set to null.
            if (BT_ZVS_Buz.BuzEndalterLeistungsstufeErlaubt(_lebenProdukt, _person, AlleBuzAuspraegungen))
            {
                var maxBuzEndalterService = new BT_VersichertBisAlterBuz(_lebenProdukt, TarifBegrenzungen, AktuellerBenutzer,PartnerListe,GetModul(TAA));
                BT_LebenEfiFactory.BuzEndalterLeistungsstufeEfi(_lebenProdukt, maxBuzEndalterService.MaxBuzEndalter(_person)).AddTo(_gruppe, _person, GetWertZvsObj, SetWertInZvsObj, false);
            }
            else
            {
                BT_BULeistungsstufeRenteInfo.SetBuzEndalterLeistungsstufe(null,_lebenProdukt, _person, base.AlleBuzAuspraegungen);
            }
        }

        /// <summary>
        /// BuzEndalterBeitragsbefreiungEfiHinzufuegen
        /// </summary>
        /// <param name="_gruppe"></param>
        /// <param name="_lebenProdukt"></param>        
        /// <param name="_person"></param>
        protected void BuzEndalterBeitragsbefreiungEfiHinzufuegen(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            // With a null product, a null person or no main insurance, nothing is added.
            if (_lebenProdukt == null || _person == null) return;

            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptVersicherung == null) return;

            if (_lebenProdukt.HatBuzB(_alleBuzAuspraegungen, _person))
            {
                var tuple = new Tuple<BT_Produkt, BT_Person>(_lebenProdukt, _person);

                BT_ErfassungsfeldInfo<int?> viewBuzEndalterBeitragsbefreiung = BT_LebenEfiFactory.BuzEndalterBeitragsbefreiungEfi(_lebenProdukt, _person);
                // The lower bound is the minimum age at which Beitragsbefreiung may start.
                viewBuzEndalterBeitragsbefreiung.Min = BT_ZVS_Buz.GetBuzBeitragsbefreiungBeginnMindestAlter(_lebenProdukt, _person, AlleBuzAuspraegungen);

                // This is called before the default is chosen, because the default below is
                // compared against the field's Max.
                BestueckeEfiMitBuzMaxEndalterB(_lebenProdukt, _person, AktuellerBenutzer, viewBuzEndalterBeitragsbefreiung, PartnerListe);

                // The candidate default is the main insurance's end age, or the co-insured
                // provider's end age when the main insurance is a JuniorSchutzBrief with one
                // provider.
                int? _maxBeitrBefreiungEndalter = hauptVersicherung.Endalter;
                if (hauptVersicherung.IstJuniorSchutzBriefEinVersorger())
                {
                    _maxBeitrBefreiungEndalter = _lebenProdukt.GetEndalterMitversicherterVersorger(PartnerListe);
                }

                // The default is the smaller of Max and the end age. Max 60 with end age 67 gives
                // 60; Max 67 with end age 60 gives 60. If either is null, the end age is used,
                // even when it is null.
                if (viewBuzEndalterBeitragsbefreiung.Max < _maxBeitrBefreiungEndalter && viewBuzEndalterBeitragsbefreiung.Max != null && _maxBeitrBefreiungEndalter != null)
                {
                    viewBuzEndalterBeitragsbefreiung.StandardWert = viewBuzEndalterBeitragsbefreiung.Max;
                }
                else
                {
                    viewBuzEndalterBeitragsbefreiung.StandardWert = _maxBeitrBefreiungEndalter;
                }
                viewBuzEndalterBeitragsbefreiung.AddTo(_gruppe, tuple, GetWertZvsObj, SetWertInZvsObj, false);

                if (!hauptVersicherung.IstJuniorSchutzBriefEinVersorger())
                {
                    // The person's age at the main insurance's expiry is compared with the
                    // Beitragsbefreiung end age. For example, age 67 at expiry against end age 60
                    // adds the hint that the cover is shortened. The check is skipped for a
                    // JuniorSchutzBrief with one provider.
                    int? _lebensAlter = _person.Lebensalter(hauptVersicherung.Ablauf_DateTime);
                    int? _beitragsbefreiungLaufzeit = BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(_lebenProdukt, _person, AlleBuzAuspraegungen);
                    if (_lebensAlter != null && _beitragsbefreiungLaufzeit != null &&  _beitragsbefreiungLaufzeit < _lebensAlter)
                    {
                        viewBuzEndalterBeitragsbefreiung.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.zurInformation, Resources.HinweisZVSAbgekuerztGegenueberHV));
                    }
                }
            }
        }

        #endregion
    }
}
