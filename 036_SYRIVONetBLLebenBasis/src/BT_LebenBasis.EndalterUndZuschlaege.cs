/*
 * Keeps the derived fields of life-insurance elementary products consistent with each other and
 * with the persons they insure. It converts between end age, duration and expiry date, and derives
 * the occupation group and risk group from the person's occupation via
 * BT_LebenBerufe.GetBerufkriterien. It also maintains occupation surcharges on the main insurance,
 * writes BU pension maxima for monthly and single payment modes, and collects texts for
 * trade-category risk surcharges from an application check. Persons are resolved through
 * PartnerListe by PartnerID, and most methods return early on null or missing data. The only
 * explicit throw is in GetRisikoZuschlaege(BT_Person, BT_Antrag).
 */
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

using System.Collections.Generic;
using System.Linq;
using System.Data;
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.BL.LebenBasis
{
//############################################################################
public partial class BT_LebenBasis : BT_Basis
{
    /// <summary>
    /// Instance overload that resolves the insured person from this object's PartnerListe and
    /// delegates to the static version.
    /// </summary>
    public void AktualisiereEndalterFuerElementarprodukt(int? _endalter, BT_Produkt _lebenProdukt, BT_Elementarprodukt _ep)
    {
        AktualisiereEndalterFuerElementarprodukt(_endalter, _lebenProdukt, _ep, this.PartnerListe);
    }

    /// <summary>
    /// Sets the end age and copies the product start into the product before looking anything up.
    /// If the insured person is not found, these two fields are still updated, but the expiry date
    /// and duration keep their previous values.
    /// </summary>
    public static void AktualisiereEndalterFuerElementarprodukt(int? _endalter, BT_Produkt _lebenProdukt, BT_Elementarprodukt _ep, BT_List<BT_Partner> _partnerListe)
    {
        if (_ep == null) return;

        if (_lebenProdukt == null) return;

        _ep.Endalter = _endalter;
        _ep.Beginn_DateTime = _lebenProdukt.Beginn_DateTime;

        // The as-cast yields null for partners that are not BT_Person, which ends the update at
        // the next check.
        var vp = _partnerListe.FirstOrDefault(_eintrag => _eintrag.PartnerID == _ep.VersichertePerson.PartnerID) as BT_Person;

        if (vp == null) return;

        _ep.Ablauf_DateTime = BT_RentenbeginnInfo.GetAblaufdatum(vp, _lebenProdukt, _ep);

        if (_ep.Dauer == null) _ep.Dauer = new BT_Dauer();

        _ep.Dauer = BT_AllgemeineFunktionen.BerechneDauer(_ep.Beginn_DateTime, _ep.Ablauf_DateTime);
    }
    /// <summary>
    /// Derives the end age of each supplementary insurance from its stored duration, the reverse of
    /// AktualisiereDauerAnhandEndalterZVS.
    /// </summary>
    public void AktualisiereEndalterAnhandDauerDerZVS(BT_Produkt _lebenProdukt)
    {
        foreach (BT_Elementarprodukt elem in _lebenProdukt.GetZusatzVersicherungen())
        {
            elem.SetEndalterAusDauer(this.PartnerListe);
        }
    }

    /// <summary>
    /// The start is synchronised with the product first because the duration is computed from the
    /// end age relative to that start, and the expiry date is refreshed last from the new duration.
    /// </summary>
    public void AktualisiereDauerAnhandEndalterZVS(BT_Produkt _lebenProdukt)
    {
        foreach (BT_Elementarprodukt elem in _lebenProdukt.GetZusatzVersicherungen())
        {
            elem.Beginn_DateTime = _lebenProdukt.Beginn_DateTime;
            elem.SetDauerAusEndalter(this.PartnerListe);
            elem.AblaufDatumAktualisieren();
        }
    }

    /// <summary>
    /// Derives the main insurance's end age from its expiry date, using the person's age at that
    /// date. For a junior protection letter with one provider that has a co-insured person, the
    /// co-insured person is used; otherwise the insured person is used. Without a birth date or
    /// start date, nothing changes.
    /// </summary>
    protected void EndalterAusDauerSetzen(BT_Produkt _lebenProdukt)
    {
        if (_lebenProdukt == null)
            return;

        var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();

        if (hauptVersicherung == null)
            return;

        // Es gibt keine Hauptversicherung bei Gruppenversicherung!
        var vp = (hauptVersicherung.IstJuniorSchutzBriefEinVersorger() && this.MitVersichertePerson != null ? this.MitVersichertePerson : this.VersichertePerson);
        if (vp != null)
        {
            if (vp.Geburtsdatum_DateTime.HasValue &&
                hauptVersicherung.Beginn_DateTime.HasValue)
            {
                DateTime? ablaufdatum = null;
                // For immediate-start contracts the duration fields are ignored: conversion
                // tariffs expire at the start itself, and all others expire one month after it.
                if (hauptVersicherung.IstSofortbeginnend())
                {
                    // Beginn + 1 Monat
                    if (_lebenProdukt.IstUmwandlungsTarif()) { ablaufdatum = hauptVersicherung.Beginn_DateTime.Value; }
                    else { ablaufdatum = hauptVersicherung.Beginn_DateTime.Value.AddMonths(1); }
                }
                // es gab Testfälle in den die Endalter > 143(!) war..
                else if (hauptVersicherung.Dauer != null)
                {
                    // Months are added only on top of years. A duration with only LaufzeitMonate
                    // set yields no expiry date, so the end age stays unchanged. Example: 20 years
                    // and 6 months give an expiry of start plus 20 years plus 6 months.
                    if (hauptVersicherung.Dauer.LaufzeitJahre.HasValue)
                    {
                        ablaufdatum = hauptVersicherung.Beginn_DateTime.Value.AddYears(hauptVersicherung.Dauer.LaufzeitJahre.Value);
                        if (hauptVersicherung.Dauer.LaufzeitMonate.HasValue)
                            ablaufdatum = ablaufdatum.Value.AddMonths(hauptVersicherung.Dauer.LaufzeitMonate.Value);
                    }
                }

                // When no expiry date could be derived, the existing Endalter is kept rather than
                // cleared.
                if (ablaufdatum.HasValue)
                {
                    hauptVersicherung.Endalter = vp.Lebensalter(ablaufdatum);
                }
            }
        }
    }

    /// <summary>
    /// Turns the BU conversion option on only for SBU or IBU products whose person has a pupil or
    /// student occupation, with SGU excluded first. The method never sets it back to false.
    /// </summary>
    public void SetBUUmstellungsoption(BT_Elementarprodukt _ep, BT_Person _person)
    {
        if (_ep == null)
            return;

        var _bu = _ep as BT_ArbeitskraftAbsicherung;

        if (_bu == null)
            return;

        if (_bu.IstSgu())
            return;

        if (_bu.IstSbu() || _bu.IstIbu())
        {
            if (_person.IstBerufSchuelerStudentSchuelerBu())
            {
                _bu.BUUmstellungsoption = true;
            }
        }
    }

    /// <summary>
    /// For BU products, the occupation group is derived from the person's occupation unless it was
    /// determined directly by the user. Non-BU products have their occupation group cleared.
    /// </summary>
    public static void SetBerufsgruppe(BT_Elementarprodukt _ep, BT_Person _person)
    {
        var _bu = _ep as BT_ArbeitskraftAbsicherung;

        if (_bu != null)
        {
            if (BT_ErmittlungsartBerufsgruppeInfo.IstDirektErmittelt(_ep)) return; // Die Berufsgruppe wurde direkt von der Eingabemaske durch den Anwender ermittelt

            var strBeruf = _person.GetBeruf();

            if (string.IsNullOrWhiteSpace(strBeruf)) return;

            BT_Berufkriterien kriterien = BT_LebenBerufe.GetBerufkriterien(strBeruf);   // Berufsschlüssel aus Partner holen und suchen

            if (kriterien == null) return;

            if (_ep.Berufsgruppe == null)
            {
                _ep.Berufsgruppe = new BT_Berufsgruppe();
            }
            // The group ArtID is stored before the EM and Dread Disease exits and the
            // pupil/student exit. Those products therefore still get a group but no scoring
            // adjustment.
            _ep.Berufsgruppe.ArtID = kriterien.Berufsgruppe;

            if (_bu.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM ||
                _bu.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD    // Dread Disease
                )
            {
                return;
            }

            if (_bu.IstSchuelerOderStudentBU(_person))
                return;

            SetBerufsgruppenScoringAnpassung(kriterien, _bu, _ep, _person);
        }
        else
        {
            _ep.Berufsgruppe = null;
        }
    }

    /// <summary>
    /// Writes the occupation-based risk group onto the insured and co-insured person references of
    /// the product.
    /// </summary>
    public void SetRisikogruppe(BT_Elementarprodukt _ep)
    {
        if (_ep == null)
            return;

        var vp = _ep.GetVersichertePerson(this.PartnerListe);
        if (vp != null)
        {
            var risikogruppe = LiefereRisikogruppe(vp);
            // A null lookup result overwrites an existing risk group only when the person
            // reference carries an Erweiterung. Otherwise the previous value stays in place.
            if (risikogruppe != null || _ep.VersichertePerson.Erweiterung != null)
            {
                _ep.VersichertePerson.Risikogruppe = risikogruppe;
            }
        }

        var mvp = _ep.GetMitVersichertePerson(this.PartnerListe);
        if (mvp != null)
        {
            var risikogruppe = LiefereRisikogruppe(mvp);
            if (risikogruppe != null || _ep.MitversichertePerson.Erweiterung != null)
            {
                _ep.MitversichertePerson.Risikogruppe = risikogruppe;
            }
        }
    }

    /// <summary>
    /// Returns null for a missing person, a blank occupation or an occupation without criteria.
    /// </summary>
    static private BT_ST_Risikogruppe? LiefereRisikogruppe(BT_Person _vp)
    {
        if (_vp == null)
            return null;

        var strBeruf = _vp.GetBeruf();

        if (string.IsNullOrWhiteSpace(strBeruf))
            return null;

        var kriterien = BT_LebenBerufe.GetBerufkriterien(strBeruf);
        if (kriterien == null)
            return null;

        return kriterien.Risikogruppe;
    }

    /// <summary>
    /// All existing occupation surcharge/discount conditions are removed first, so repeated calls
    /// do not accumulate duplicates. They are then re-added for the insured and co-insured person
    /// according to the eligibility checks below.
    /// </summary>
    public void SetzeBerufszuschlaege(BT_Elementarprodukt _hv, BT_Person _vp, BT_Person _mvp)
    {
        if (_hv == null)
            return;

        _hv.Kondition.RemoveAll(_x => _x.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag);
        if (HVZuschlagFuerVPMoeglich(_hv))
            SetzeBerufszuschlagHV(_hv, _vp);
        if (HVZuschlagFuerMVPMoeglich(_hv))
            SetzeBerufszuschlagHV(_hv, _mvp);
    }

    /// <summary>
    /// Only a positive HV_Zuschlag creates a condition, tagged with the person's PartnerID. Zero or
    /// negative values add nothing.
    /// </summary>
    public void SetzeBerufszuschlagHV(BT_Elementarprodukt _hv, BT_Person _person)
    {
        if (_hv == null)
            return;

        if (_person == null)
            return;

        var strBeruf = _person.GetBeruf();

        if (string.IsNullOrWhiteSpace(strBeruf))
            return;

        var kriterien = BT_LebenBerufe.GetBerufkriterien(strBeruf);
        if (kriterien == null)
            return;

        var hvZuschlag = kriterien.HV_Zuschlag;
        if (hvZuschlag > 0)
        {
            var zuschlag = new BT_Kondition();
            zuschlag.SetzeBerufszuschlag(hvZuschlag, _person.PartnerID);
            _hv.Kondition.Add(zuschlag);
        }
    }

    /// <summary>
    /// The insured person qualifies for risk capital or Vwl tariffs, comfort pensions, and
    /// survivors' pensions that are not immediate-start.
    /// </summary>
    public bool HVZuschlagFuerVPMoeglich(BT_Elementarprodukt _hv)
    {
        if (_hv == null)
            return false;

        if (((_hv.IstRisikoKapitalOderVwltarif() || (_hv.HatHinterbliebenenrente() && !_hv.IstSofortbeginnend())) || _hv.IstComfortRente()))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The co-insured person qualifies only for joint-life contracts and junior protection letters
    /// with one provider.
    /// </summary>
    public bool HVZuschlagFuerMVPMoeglich(BT_Elementarprodukt _hv)
    {
        if (_hv == null)
            return false;

        if (_hv.HatVerbundeneLeben() || _hv.IstJuniorSchutzBriefEinVersorger())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The maximum monthly BU pension times 12 gives the annual maximum, for example 2000 becomes
    /// 24000. A null maximum stays null through the lifted multiplication, so that pension is
    /// skipped. The insured person's pensions are handled first, then the co-insured person's.
    /// </summary>
    public void SetzeMaxBURenteUndMaxWertDynamik(BT_Produkt _produkt, BT_Person _vp, BT_Person _mvp)
    {
        var burenten = _produkt.GetBURenten(_vp);
        foreach (BT_ArbeitskraftAbsicherung burente in burenten)
        {
            decimal? jahreswert = BT_BuzRenteEurVorgabe.MaxMtlBuRente(_vp, burente, this.AktuellerBenutzer) * 12;
            if (jahreswert != null)
            {
                // The dynamic maximum comes from the occupation criteria of the same person whose
                // pensions are being processed.
                SetzeMaxBURenteUndMaxWertDynamik(burente, jahreswert, BT_ZVS_Buz.GetBuzMaxDynamikAusBerufkriterien(_vp));
            }
        }
        burenten = _produkt.GetBURenten(_mvp);
        foreach (BT_ArbeitskraftAbsicherung burente in burenten)
        {
            decimal? jahreswert = BT_BuzRenteEurVorgabe.MaxMtlBuRente(_mvp, burente, this.AktuellerBenutzer) * 12;
            if (jahreswert != null)
            {
                SetzeMaxBURenteUndMaxWertDynamik(burente, jahreswert, BT_ZVS_Buz.GetBuzMaxDynamikAusBerufkriterien(_mvp));
            }
        }
    }

    /// <summary>
    /// Splits annual maxima into two entries: the monthly entry gets a twelfth and the
    /// single-payment entry gets the full amount. Example: 24000 gives 2000 monthly and 24000
    /// single. Because the monthly entry is handled first, its seeding from the single-payment
    /// entry only sees one that already existed before this call.
    /// </summary>
    static private void SetzeMaxBURenteUndMaxWertDynamik(BT_Elementarprodukt _ep, decimal? _jahreswert, decimal? _jahreswertDynamik)
    {
        SetzeMaxBURenteUndMaxWertDynamik(_ep, BT_ST_Zahlungsweise.Monatlich_8, _jahreswert / 12, _jahreswertDynamik / 12);
        SetzeMaxBURenteUndMaxWertDynamik(_ep, BT_ST_Zahlungsweise.Einmalig_6, _jahreswert, _jahreswertDynamik);
    }

    /// <summary>
    /// An existing guaranteed-pension entry for the payment mode only has its maxima replaced,
    /// including null values. A new euro entry is created only when a maximum pension is given.
    /// </summary>
    static private void SetzeMaxBURenteUndMaxWertDynamik(BT_Elementarprodukt _ep, BT_ST_Zahlungsweise? _zahlweise, decimal? _maxWertBuRente, decimal? _maxWertDynamik)
    {
        if (_ep == null)
            return;

        var _vsol = _ep.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, _zahlweise);

        if (_vsol != null)
        {
            _vsol.MaxWert = _maxWertBuRente;
            _vsol.MaxWertDynamik = _maxWertDynamik;
            return;
        }

        if (!_maxWertBuRente.HasValue)
            return;

        _vsol = new BT_VersicherungssummeOderLeistung()
        {
            ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
            Auszahlungsweise = _zahlweise,
            Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
            Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
            MaxWert = _maxWertBuRente,
            MaxWertDynamik = _maxWertDynamik,
        };

        if (_vsol.Wert == null)
        {
            // A new monthly entry takes its value from the single-payment entry divided by 12
            // (12000 gives 1000). It also takes that entry's progressive dynamic if it has none of
            // its own.
            if (_vsol.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
            {
                var vsolEM = _ep.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Einmalig_6);

                if (vsolEM != null)
                {
                    if (vsolEM.Wert != null)
                    {
                        _vsol.Wert = vsolEM.Wert / 12;
                    }

                    var degevo = vsolEM.GarantierteErhoehung.FirstOrDefault(_dyn => _dyn.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01);
                    var degevoMRente = _vsol.GarantierteErhoehung.FirstOrDefault(_dyn => _dyn.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01);

                    if ((degevo != null) && (degevoMRente == null))
                        _vsol.GarantierteErhoehung.Add(degevo);
                }
            }
        }
        // Appended only on the creation path; the update path returned earlier.
        _ep.VersicherungssummeOderLeistung.Add(_vsol);
    }

    /// <summary>
    /// Returns surcharge texts for one person. A null person is logged and thrown as BT_Exception.
    /// Only the first application check containing a detail result for this person is searched.
    /// </summary>
    public static List<string> GetRisikoZuschlaege(BT_Person _person, BT_Antrag _antrag)
    {
        List<string> risikoZuschlaeg = new List<string>();

        if (_person == null)
        {
            BT_Exception exp = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetRisikoZuschlaege benötigt BT_Person"), null);
            Log4BT.Fehler(BT_LogBereich.AbgleichGeschaeftslogik, exp, "GetRisikoZuschlaege benötigt BT_Person");
            throw exp;
        }

        BT_Antragspruefung antragsPruefung = _antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>()
                                                                             .FirstOrDefault(ap => ap.Pruefergebnis != null &&
                                                                                                   ap.Pruefergebnis.DetailPruefergebnis != null &&
                                                                                                   ap.Pruefergebnis.DetailPruefergebnis.Any(dp => dp.BetroffenePerson.PartnerID == _person.PartnerID));

        if (antragsPruefung != null)
        {
            IEnumerable<BT_DetailPruefergebnis> detailList = antragsPruefung.Pruefergebnis.DetailPruefergebnis.Where(dp => dp.BetroffenePerson.PartnerID == _person.PartnerID);

            if (detailList.Count() > 0)
            {
                foreach (BT_DetailPruefergebnis det in detailList)
                {
                    if (det.Kondition != null)
                    {
                        // KategorieID.Wert is cast to BT_STE_KategorieIDBasis, and only the trade
                        // category (Gewerbe) produces a text.
                        if ((det.Kondition.KategorieID != null) && ((BT_STE_KategorieIDBasis)det.Kondition.KategorieID.Wert == BT_STE_KategorieIDBasis.Gewerbe))
                        {
                            risikoZuschlaeg.Add(GetRisikoZuschlagText(det, false));
                        }
                    }
                }
            }
        }

        return risikoZuschlaeg;
    }

    /// <summary>
    /// Collects trade-category surcharge texts for all persons, but only from the first
    /// BT_Antragspruefung, whatever it contains. Without one, or without detail results, the list
    /// is empty.
    /// </summary>
    public static List<string> GetRisikoZuschlaege(BT_Antrag _antrag)
    {
        var retVal = new List<string>();

        BT_Antragspruefung antragsPruefung = _antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
        if (antragsPruefung != null)
        {
            BT_Pruefergebnis pruefErg = antragsPruefung.Pruefergebnis;

            if (pruefErg != null && pruefErg.DetailPruefergebnis != null)
            {
                foreach (BT_DetailPruefergebnis det in pruefErg.DetailPruefergebnis)
                {
                    if (det.Kondition != null)
                    {
                        if ((det.Kondition.KategorieID != null) && ((BT_STE_KategorieIDBasis)det.Kondition.KategorieID.Wert == BT_STE_KategorieIDBasis.Gewerbe))
                        {
                            retVal.Add(GetRisikoZuschlagText(det, false));
                        }
                    }
                }
            }
        }
        return retVal;
    }
}

//############################################################################
}
