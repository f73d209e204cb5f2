/*
 * Builds the input-field group for the work-capacity (BUZ) cover of a basis pension product for
 * one person, and writes the chosen settings back into the product as it goes. It returns null if
 * the product or person is null. If the person has no work-capacity cover, it returns the group
 * without adding anything to it here. Otherwise it adds fields in a fixed order: income, cover
 * type, optimisation, scope, end ages, pension level and surplus use. Later steps re-read the
 * product, so they see the values that earlier FuelleBipro, SetBuzOptimierung and
 * AktualisiereEndalterFuerElementarprodukt calls wrote. Two flags, taken from the occupation's
 * maximum BUZ end age, lock several end-age fields to fixed limits.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_ErfassungsfeldInfo = SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

#endregion

namespace SYRIVO.Net.BL.LebenOF.Rechner.BasisRente
{
  public partial class BT_BasisRenteRechner : BT_LebenOF
  {
    /// <summary>
    /// Returns the group field for the person's work-capacity cover. Besides building fields, it
    /// changes the product through the static info helpers and
    /// AktualisiereEndalterFuerElementarprodukt, so calling it is not free of side effects.
    /// </summary>
    private BT_ErfassungsfeldInfo GetGruppeArbeitskraftAbsicherungBasisRente(
      ref BT_Produkt _lebenProdukt,BT_Person _person,bool _pruefen)
    {
      if (_lebenProdukt == null)
      {
        return null;
      }
      if (_person == null)
      {
        return null;
      }

      #region Variablen

      // The group that every field below is attached to through AddTo, and the value this method
      // returns.
      BT_ErfassungsfeldInfo _efiGruppe = BT_LebenEfiFactory.GruppeAbsicherungArbeitskraftEFI;
      // Main insurance; its start date, contribution period and end age set the limits of the BUZ
      // end ages further down.
      BT_Elementarprodukt _hsv = _lebenProdukt.GetHauptVersicherung();

      #endregion Variablen

      // Without any work-capacity cover for this person, no fields are added and the group is
      // returned as it came from the factory.
      if (_lebenProdukt.HatArbeitskraftAbsicherungen(_person))
      {
        #region Variablen

        // Allowed ZVS choices; used only when the extended benefit duration field is added for
        // BuzR.
        List<BT_AuswahlEintrag<string>> _auswahlZVS = BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, TarifBegrenzungen);

        BT_ArbeitskraftAbsicherung _arbeitskraftAbsicherung =
          _lebenProdukt.GetBuzRenteROderRaOderRd(_person);
        // Only an "Ra" cover keeps a deviating benefit duration, so any value left on another
        // cover type is cleared before the fields are built.
        if (_arbeitskraftAbsicherung != null && _arbeitskraftAbsicherung.Bezeichnung != "Ra" &&
            _arbeitskraftAbsicherung.AbweichendeLeistungsdauer != null)
        {
          _arbeitskraftAbsicherung.AbweichendeLeistungsdauer = null;
        }
        // At most one of these two flags becomes true, because they test the same BuzMaxEndalter
        // against two different limits. The first (GRENZE_55) is the stricter case: it can block
        // the BUZ and caps the pension end age at GRENZE_55. The second caps it at GRENZE_62.
        bool _inNahererZukunftBuzMoeglich = false;
        bool _inNaechsterZeitBuzMoeglich = false;
        if (_person.GetBeruf() != null)
        {
          BT_Berufkriterien berufkriterienBuz = BT_LebenBerufe.GetBerufkriterien(_person.GetBeruf());
          if (berufkriterienBuz != null && (berufkriterienBuz.BuzMaxEndalter == GRENZE_55))
          {
            _inNahererZukunftBuzMoeglich = true;
          }
          else if (berufkriterienBuz != null &&
                   (berufkriterienBuz.BuzMaxEndalter == GRENZE_62))
          {
            _inNaechsterZeitBuzMoeglich = true;
          }
        }
        #endregion Variablen

        // The net-income fields for the last three years are added first, ahead of all BUZ fields
        // in the group.
        new BT_BasisOF(Daten).GetNettoJahresEinkommenLetzteDreiJahreEfis(_efiGruppe, _person, _lebenProdukt);
        // Cover-type field. It starts from the basis pension list and defaults to premium waiver
        // plus pension; the steps below narrow the list and the default.
        BT_ErfassungsfeldInfo<string> _efiBUZVersicherungsschutz =
          new BT_ErfassungsfeldInfo<string>()
          {
            AnzeigeText = "Versicherungsschutz",
            Schluessel = "BuzVersicherungsschutz",
            AuswahlListe = BT_BUVersicherungsSchutzInfo.ListeBasisRente,
            StandardWert = BT_BUVersicherungsSchutzInfo.BeitragsbefreiungUndRente.Schluessel,
            PflichtFeld = false,
            UpdateNoetig = true,
          };
        // With regular premiums paid for fewer than 5 years, only the premium waiver stays
        // selectable. For example, a 4-year contribution period drops every option but
        // Beitragsbefreiung.
        if (!_hsv.IstEinmalbeitrag() && _hsv.GetBeitragszahlungsdauerInJahren() < 5)
        {
          //bei laufendem Beitrag weniger als 5 Jahre, dann sind Rentenansprüche nicht möglich
          _efiBUZVersicherungsschutz.AuswahlListe.RemoveAll(delegate(BT_AuswahlEintrag<string> _eintrag)
            {
              return _eintrag.Schluessel != BT_BUVersicherungsSchutzInfo.Beitragsbefreiung.Schluessel;
            });
          // In the stricter occupation case no cover can be offered at all: an error is attached,
          // the default is removed and the field is disabled.
          if (_inNahererZukunftBuzMoeglich)
          {
            _efiBUZVersicherungsschutz.AddMeldung(
            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                                          "aufgrund anderer Eingaben kann keine BUZ abgeschlossen werden"));
            _efiBUZVersicherungsschutz.StandardWert = null;
            _efiBUZVersicherungsschutz.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
          }
          else
          {
            _efiBUZVersicherungsschutz.StandardWert =
              BT_BUVersicherungsSchutzInfo.Beitragsbefreiung.Schluessel;
          }
        }
        string _schluesselOptimierung = BT_VorgabeArtInfo.VorgabeArtSchluessel(_lebenProdukt);
        string _optimierungBuzSchluessel =
          BT_OptimierungBuzInfoBasisRente.GetBuzOptimierung(_lebenProdukt);
        // Maximum BU pension needs a pension component, so premium waiver plus pension is forced
        // on the product and the premium-waiver-only option is removed.
        if (_optimierungBuzSchluessel ==
             BT_OptimierungBuzInfoBasisRente.MaximaleBURente.Schluessel)
        {
          _efiBUZVersicherungsschutz.StandardWert = BT_BUVersicherungsSchutzInfo.BeitragsbefreiungUndRente.Schluessel;
          _efiBUZVersicherungsschutz.AuswahlListe.RemoveAll(
            delegate(BT_AuswahlEintrag<string> _eintrag)
              {
                return _eintrag.Schluessel == BT_BUVersicherungsSchutzInfo.Beitragsbefreiung.Schluessel;
              });
          BT_BUVersicherungsSchutzInfo.FuelleBipro(BT_BUVersicherungsSchutzInfo.BeitragsbefreiungUndRente.Schluessel, _lebenProdukt, _person, AlleBuzAuspraegungen);
        }
        // A single premium has no premiums to waive, so only the plain pension remains. It is
        // added if the list lacks it and is written to the product.
        if (_lebenProdukt.IstEinmalbeitrag())
        {
          _efiBUZVersicherungsschutz.AuswahlListe.RemoveAll(
            delegate(BT_AuswahlEintrag<string> _e)
              {
                return _e.Schluessel ==
                       BT_BUVersicherungsSchutzInfo.Beitragsbefreiung.Schluessel;
              });
          _efiBUZVersicherungsschutz.AuswahlListe.RemoveAll(
            delegate(BT_AuswahlEintrag<string> _e)
            {
              return _e.Schluessel ==
                     BT_BUVersicherungsSchutzInfo.BeitragsbefreiungUndRente.Schluessel;
            });
          if (!_efiBUZVersicherungsschutz.AuswahlListe.Contains(BT_BUVersicherungsSchutzInfo.Rente))
          {
            _efiBUZVersicherungsschutz.AuswahlListe.Add(BT_BUVersicherungsSchutzInfo.Rente);
          }
          
          
          _efiBUZVersicherungsschutz.StandardWert = BT_BUVersicherungsSchutzInfo.Rente.Schluessel;
          BT_BUVersicherungsSchutzInfo.FuelleBipro(BT_BUVersicherungsSchutzInfo.Rente.Schluessel, _lebenProdukt, _person, AlleBuzAuspraegungen);
        }
        else
        {
          // With regular premiums the plain pension option is removed. This entry is matched by
          // Wert, not by Schluessel.
          _efiBUZVersicherungsschutz.AuswahlListe.RemoveAll(
            delegate(BT_AuswahlEintrag<string> _e)
              {
                return _e.Wert ==
                       BT_BUVersicherungsSchutzInfo.Rente.Wert;
              });
        }
        // The getter and setter delegates link the field to the ZVS object of the person. Every
        // AddTo below uses the same pair.
        _efiBUZVersicherungsschutz.AddTo(_efiGruppe, _person,
                                         GetWertZvsObj,
                                         SetWertInZvsObj);
        // The default is the first optimisation entry, so Liste() must not be empty. On an empty
        // list FirstOrDefault returns null and reading Schluessel throws.
        BT_ErfassungsfeldInfo<string> _efiOptimierung = new BT_ErfassungsfeldInfo<string>()
                                                          {
                                                            Schluessel = "OptimierungBuzBasisRente",
                                                            AnzeigeText = "Optimierung",
                                                            StandardWert =
                                                              BT_OptimierungBuzInfoBasisRente
                                                              .Liste().FirstOrDefault().Schluessel,
                                                            AuswahlListe =
                                                              BT_OptimierungBuzInfoBasisRente
                                                              .Liste().ToList(),
                                                            PflichtFeld = false,
                                                            UpdateNoetig = true,
                                                          };
        // When the pension amount is the preset, "Keine" is not a valid choice. Maximum BU pension
        // becomes the default and is stored on the product.
        if (BT_VorgabeArtInfo.VorgabeArtSchluessel(_lebenProdukt) ==
            BT_VorgabeArtInfo.BURente.Schluessel)
        {
          _efiOptimierung.AuswahlListe.Remove(BT_OptimierungBuzInfoBasisRente.Keine.AuswahlEintrag());
          _efiOptimierung.StandardWert = BT_OptimierungBuzInfoBasisRente.MaximaleBURente.Schluessel;
          BT_OptimierungBuzInfoBasisRente.SetBuzOptimierung(
            BT_OptimierungBuzInfoBasisRente.MaximaleBURente.Schluessel, _lebenProdukt);
        }
        if (_lebenProdukt.IstEinmalbeitrag())
        {
          BT_OptimierungBuzInfoBasisRente.SetBuzOptimierung(null, _lebenProdukt);
        }
        else
        {
          _efiOptimierung.AddTo(_efiGruppe, _person, GetWertZvsObj,
                                SetWertInZvsObj);
        }

        // Scope-of-benefit field, built from the person's occupation criteria and the current
        // user.
        BT_Berufkriterien _berufkriterien = BT_LebenBerufe.GetBerufkriterien(_person);
        GetBuzLeistungsumfangEfi(_lebenProdukt, _person, AktuellerBenutzer,
                                 _berufkriterien).AddTo(_efiGruppe, _person, GetWertZvsObj,
                                                        SetWertInZvsObj);
        BT_ErfassungsfeldInfo<int?> _efiBuzEndalterBeitragsbefreiung =
          BT_LebenEfiFactory.BuzEndalterBeitragsbefreiungEfi(_lebenProdukt, null);
        if (!_lebenProdukt.IstEinmalbeitrag())
        {
          #region Restlaufzeit Analyse
// ReSharper disable RedundantAssignment
          BT_ArbeitskraftAbsicherung _buzBeitragsbefreiung =
            _lebenProdukt.GetErsteBeitragsbefreiung();
// ReSharper restore RedundantAssignment
          _efiBuzEndalterBeitragsbefreiung.UpdateNoetig = true;
          // The calculator gives the lowest allowed end age for the premium waiver. The upper
          // limit starts at GRENZE_67 and is then replaced by the age at the end of contributions.
          BT_VersichertBisAlterBuz _versichertBisAlterBuz = new BT_VersichertBisAlterBuz(
            _lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe
            , GetModul(TAA));
          _efiBuzEndalterBeitragsbefreiung.Min =
            _versichertBisAlterBuz.MinWertBeitragsbefreiung;
          _efiBuzEndalterBeitragsbefreiung.Max = GRENZE_67;
          int? _alter = null;
          // Contribution end = start + contribution years + any extra months. For example, a
          // person aged 30 at the start with 30 years and 6 months reaches about 60 by that date,
          // and Lebensalter turns the date into that age.
          if (_hsv.Beginn_DateTime != null && _hsv.GetBeitragszahlungsdauerInJahren() != null)
          {
            DateTime _beitragsEndeAnwartschaft =
              _hsv.Beginn_DateTime.Value.AddYears(_hsv.GetBeitragszahlungsdauerInJahren().Value);
            if (_hsv.GetBeitragszahlungsdauerLaufzeitMonate() != null)
            {
              _beitragsEndeAnwartschaft =
                _beitragsEndeAnwartschaft.AddMonths(_hsv.GetBeitragszahlungsdauerLaufzeitMonate().Value);
            }

            _alter = _person.Lebensalter(_beitragsEndeAnwartschaft);
          }
          // The computed age replaces Max outright, so the waiver cannot run past the end of
          // contributions. Max stays GRENZE_67 only when no start date or contribution period
          // exists.
          if (_alter != null)
          {
            _efiBuzEndalterBeitragsbefreiung.Max =
              _alter;
          }
          // For the restricted occupations the end age is not a choice. It is pinned to the lower
          // of Max and GRENZE_62, written to the product and the field is disabled. A null Max
          // makes the comparison false, so GRENZE_62 is used.
          if (_inNahererZukunftBuzMoeglich || _inNaechsterZeitBuzMoeglich)
          {
            _alter = _efiBuzEndalterBeitragsbefreiung.Max;
            if (_alter < GRENZE_62)
            {
              _efiBuzEndalterBeitragsbefreiung.StandardWert = _efiBuzEndalterBeitragsbefreiung.Min =
                                                              _efiBuzEndalterBeitragsbefreiung.Max =
                                                              _alter;
            }
            else
            {
              _efiBuzEndalterBeitragsbefreiung.StandardWert = _efiBuzEndalterBeitragsbefreiung.Min =
                                                              _efiBuzEndalterBeitragsbefreiung.Max =
                                                              GRENZE_62;
            }
            AktualisiereEndalterFuerElementarprodukt(_efiBuzEndalterBeitragsbefreiung.StandardWert,
                                                     _lebenProdukt, _buzBeitragsbefreiung);
            _efiBuzEndalterBeitragsbefreiung.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
          }
          else
          {
            // Otherwise the product's existing waiver end age is only lowered, never raised, when
            // it exceeds the new Max. Both the default and the product take the contribution-end
            // age.
            if (_buzBeitragsbefreiung != null)
            {
              if (_buzBeitragsbefreiung.Endalter > _efiBuzEndalterBeitragsbefreiung.Max)
              {
                _efiBuzEndalterBeitragsbefreiung.StandardWert = _efiBuzEndalterBeitragsbefreiung.Max =
                                                                _alter;
                AktualisiereEndalterFuerElementarprodukt(_efiBuzEndalterBeitragsbefreiung.Max,
                                                         _lebenProdukt, _buzBeitragsbefreiung);
              }
            }
          }
          // When the range shrinks to one value, that value is stored on the product and the field
          // is locked. Two null limits also count as equal here.
          if (_efiBuzEndalterBeitragsbefreiung.Min ==
              _efiBuzEndalterBeitragsbefreiung.Max)
          {
            AktualisiereEndalterFuerElementarprodukt(
              _efiBuzEndalterBeitragsbefreiung.Max,
              _lebenProdukt, _buzBeitragsbefreiung);
            _efiBuzEndalterBeitragsbefreiung.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
          }

          #endregion Restlaufzeit Analyse

          _efiBuzEndalterBeitragsbefreiung.AddTo(_efiGruppe, _person,
                                                 GetWertZvsObj, SetWertInZvsObj);
        }
        else
        {
          // A single premium has no premium waiver, so its end age is cleared on the product.
          SetBuzEndalterBeitragsbefreiung(null, _lebenProdukt, _person, AlleBuzAuspraegungen);
        }
        // The guaranteed-increase and extended-benefit-duration fields apply only when the product
        // carries a BuzR for this person.
        if (_lebenProdukt.HatBuzR(AlleBuzAuspraegungen,_person))
        {
          BuzGarantierteRentensteigerungEfiHinzufuegen(_efiGruppe,
                                                       _lebenProdukt, _person);
          BuzVerlaengerteLeistungsdauerRaEfiHinzufuegen(_efiGruppe,
                                                        _lebenProdukt, _person,
                                                        _auswahlZVS, AktuellerBenutzer);
        }
        // Fetched again because the steps above may have changed the product's pension cover.
        BT_ArbeitskraftAbsicherung _arbeitskraftAbsicherungRa =
          _lebenProdukt.GetBuzRenteROderRaOderRd(_person);
        // The end age of the benefit stage exists only for "Ra". Its maximum comes from the
        // calculator for the person. For other covers it is cleared on the product.
        if (_arbeitskraftAbsicherungRa != null && _arbeitskraftAbsicherungRa.Bezeichnung == "Ra")
        {
          BT_VersichertBisAlterBuz _versichertBisAlterBuz = new BT_VersichertBisAlterBuz(
            _lebenProdukt, TarifBegrenzungen, AktuellerBenutzer, PartnerListe
            , GetModul(TAA));
          int? _buzEndalterMax = _versichertBisAlterBuz.MaxBuzEndalter(_person);
          BT_ErfassungsfeldInfo<int?> _efiBuzEndalterLeistungsstufe =
          BT_LebenEfiFactory.BuzEndalterLeistungsstufeEfi(_lebenProdukt,
                                                            _buzEndalterMax);
          // In the stricter occupation case the stage end age is fixed at GRENZE_62 on the product
          // and its field is disabled.
          if (_inNahererZukunftBuzMoeglich)
          {
            _efiBuzEndalterLeistungsstufe.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            BT_BULeistungsstufeRenteInfo.SetBuzEndalterLeistungsstufe(GRENZE_62, _lebenProdukt, _person, AlleBuzAuspraegungen);
            
          }
          _efiBuzEndalterLeistungsstufe.AddTo(_efiGruppe, _person,
                                                       GetWertZvsObj,
                                                       SetWertInZvsObj);
        }
        else
        {
          BT_BULeistungsstufeRenteInfo.SetBuzEndalterLeistungsstufe(null, _lebenProdukt, _person, AlleBuzAuspraegungen);
        }
        BuKarenzzeitEfiHinzufuegen(_efiGruppe, _lebenProdukt, _person);
        // Derived from the product, so it reflects the FuelleBipro calls made above rather than
        // the field defaults.
        string _versicherungsschutz =
          BT_BUVersicherungsSchutzInfo.Create(_lebenProdukt, _person, AlleBuzAuspraegungen);
        if (_versicherungsschutz == BT_BUVersicherungsSchutzInfo.BeitragsbefreiungUndRente.Schluessel ||
            _versicherungsschutz == BT_BUVersicherungsSchutzInfo.Rente.Schluessel)
        {
          // The pension end-age field is built only when the cover includes a pension.
          BT_ErfassungsfeldInfo<int?> _efiBuzEndalterRente =
          BT_LebenEfiFactory.BuzEndalterRenteEfi(_lebenProdukt, _person);
          BT_ArbeitskraftAbsicherung _arbeitskraftAbsicherung2 =
            _lebenProdukt.GetBuzRenteROderRaOderRd(_person);
          // Non-"Ra" covers start at GRENZE_62. "Ra" allows from 5 years after the age at the main
          // insurance start; for example, aged 40 at the start gives Min 45.
          if (_arbeitskraftAbsicherung2.Bezeichnung != "Ra")
          {
            _efiBuzEndalterRente.Min = GRENZE_62;
          }
          else
          {
            if (_hsv.Beginn_DateTime != null)
            {
              _efiBuzEndalterRente.Min =
                _person.Lebensalter(_hsv.Beginn_DateTime.Value) + 5;
            }
            else
            {
              _efiBuzEndalterRente.Min = GRENZE_62;
            }
          }
          BT_ArbeitskraftAbsicherung _buzEndalterBeitragsbefreiung =
            _lebenProdukt.GetErsteBeitragsbefreiung();
          // The pension may not outlast the premium waiver, so Max follows the waiver's end age
          // when one exists.
          if (_buzEndalterBeitragsbefreiung != null)
          {
            _efiBuzEndalterRente.Max = _buzEndalterBeitragsbefreiung.Endalter;
          }
          else
          {
            _efiBuzEndalterRente.Max = GRENZE_67;
          }

          // Bei Ra-Tarifen mag der Grenzwert von 62 in Ordnung sein. Bei Rd ist aber 67 möglich. 
          // bei Rd soll das Max der Rentenversicherung das gleiche sein wie vom Max der Beitragsbefreiung
          if (_arbeitskraftAbsicherung2.Bezeichnung == "Ra" && _efiBuzEndalterRente.Max > GRENZE_62)
          {
            _efiBuzEndalterRente.Max = GRENZE_62;
          }

          int? _buzEndalterLeistungsstufe =
            BT_BULeistungsstufeRenteInfo.GetBuzEndalterLeistungsstufe(_lebenProdukt, _person, AlleBuzAuspraegungen);
          // The pension must end at least 5 years before the benefit stage. For example, a stage
          // end age of 67 caps Max at 62. If no stage end age is set, _maxRente is null, the
          // comparison is false and Max stays as it is.
          int? _maxRente = (_buzEndalterLeistungsstufe - 5);
          if (_efiBuzEndalterRente.Max > _maxRente)
          {
            _efiBuzEndalterRente.Max = _maxRente;
          }
          // The waiver may not start its range below the pension's minimum, so its Min is raised
          // to match. This happens after the waiver field was already added to the group.
          if (_efiBuzEndalterRente.Min > _efiBuzEndalterBeitragsbefreiung.Min)
          {
            _efiBuzEndalterBeitragsbefreiung.Min = _efiBuzEndalterRente.Min;
          }
          
          // Stricter occupation case: the end age is capped at GRENZE_55 and preselected at that
          // cap. If Min is above the cap, an error is shown instead of a locked value. If Min
          // equals the cap, the value is stored and the field disabled.
          if (_inNahererZukunftBuzMoeglich)
          {
            if (_efiBuzEndalterRente.Max > GRENZE_55)
            {
              _efiBuzEndalterRente.Max = GRENZE_55;
            }
            _efiBuzEndalterRente.StandardWert = _efiBuzEndalterRente.Max;
            if (_efiBuzEndalterRente.Min > _efiBuzEndalterRente.Max)
            {
              _efiBuzEndalterRente.AddMeldung(BT_MeldungsFactory.Instance.
                GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                              "aufgrund anderer Eingaben kann keine BUZ abgeschlossen werden"));
            }
            else if (_efiBuzEndalterRente.Min == _efiBuzEndalterRente.Max)
            {
              AktualisiereEndalterFuerElementarprodukt(_efiBuzEndalterRente.Max,
                       _lebenProdukt,
                       _arbeitskraftAbsicherung2);
              _efiBuzEndalterRente.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }
          }
          else if (_inNaechsterZeitBuzMoeglich)
          {
            // Second occupation case: the cap is GRENZE_62. A stored end age above the cap is
            // lowered on the product, and a single possible value locks the field.
            if (_efiBuzEndalterRente.Max > GRENZE_62)
            {
              _efiBuzEndalterRente.Max = GRENZE_62;
            }
            _efiBuzEndalterRente.StandardWert = _efiBuzEndalterRente.Max;
            if (_arbeitskraftAbsicherung2 != null &&
                _arbeitskraftAbsicherung2.Endalter > _efiBuzEndalterRente.Max)
            {
              AktualisiereEndalterFuerElementarprodukt(_efiBuzEndalterRente.Max,
                                                       _lebenProdukt,
                                                       _arbeitskraftAbsicherung2);
            }
            if (_efiBuzEndalterRente.Min == _efiBuzEndalterRente.Max)
            {
              AktualisiereEndalterFuerElementarprodukt(_efiBuzEndalterRente.Max,
                                                       _lebenProdukt,
                                                       _arbeitskraftAbsicherung2);
              _efiBuzEndalterRente.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }
          }
          else
          {
            // No occupation limits: a missing end age on the product takes the field default. The
            // pension may not outlast the main insurance, and a stored end age above the final Max
            // is corrected with a warning.
            if (_arbeitskraftAbsicherung2 != null && (_arbeitskraftAbsicherung2.Endalter == null))
            {
              _arbeitskraftAbsicherung2.Endalter = _efiBuzEndalterRente.StandardWert;
            }
            if (_hsv.Endalter < _efiBuzEndalterRente.Max)
            {
              _efiBuzEndalterRente.StandardWert =
                _efiBuzEndalterRente.Max = _hsv.Endalter;
              AktualisiereEndalterFuerElementarprodukt(_efiBuzEndalterRente.Max,
                                                       _lebenProdukt,
                                                       _arbeitskraftAbsicherung2);
            }
            if (_arbeitskraftAbsicherung2 != null && (_arbeitskraftAbsicherung2.Endalter >
                _efiBuzEndalterRente.Max))
            {
              _efiBuzEndalterRente.AddMeldung(BT_MeldungsFactory.Instance.
                GetBT_Meldung(BT_ST_Meldungsart.Warnung, null,
                              "Wert wurde korrigiert."));
              AktualisiereEndalterFuerElementarprodukt(_efiBuzEndalterRente.Max,
                       _lebenProdukt, _arbeitskraftAbsicherung2);
            }
          }
          // The error text for values above the limit is filled with the final Max, after all caps
          // above have been applied.
          _efiBuzEndalterRente.MaxFehlerText = string.Format(LebenBasis.Properties.Resources.FehlerMaxEndalter,
            _efiBuzEndalterRente.Max);
          _efiBuzEndalterRente.AddTo(_efiGruppe, _person,
                                     GetWertZvsObj,
                                     SetWertInZvsObj);

          // Wenn die Rente vor der HV endet, muss ein Hinweis angezeigt werden

          int? _buzEndalterRente = BT_ZVS_BuzR.GetBuzEndalterRente(_lebenProdukt, _person, AlleBuzAuspraegungen);
          // Runs after AddTo, so the end age is read back from the product. If the main insurance
          // ends later than the pension, the note is appended to an existing "Hinweis" child
          // field; otherwise it is added as a warning.
          if (_hsv.Endalter.HasValue && _buzEndalterRente.HasValue && _hsv.Endalter > _buzEndalterRente)
          {
            BT_MeldungsFactory _meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
            BT_ErfassungsfeldInfo _hinweis=
              _efiBuzEndalterRente.KindInfos.FirstOrDefault(
                delegate(BT_ErfassungsfeldInfo kindEfi)
                  {
                    return kindEfi.Schluessel == "Hinweis";
                  });
            if (_hinweis != null)
            {
              _hinweis.AnzeigeText += " " + LebenBasis.Properties.Resources.HinweisZVSAbgekuerztGegenueberHV;
            }
            else
            {
              _efiBuzEndalterRente.AddMeldung(_meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.GroesserHV, LebenBasis.Properties.Resources.HinweisZVSAbgekuerztGegenueberHV));
            }
          }

          // Recomputed because the fields added above may have changed the cover on the product.
          _versicherungsschutz =
            BT_BUVersicherungsSchutzInfo.Create(_lebenProdukt, _person, AlleBuzAuspraegungen);
          if ((_versicherungsschutz == BT_BUVersicherungsSchutzInfo.BeitragsbefreiungUndRente.Schluessel ||
               _versicherungsschutz == BT_BUVersicherungsSchutzInfo.Rente.Schluessel) &&
              (_schluesselOptimierung == BT_VorgabeArtInfo.BURente.Schluessel) ==
              (_optimierungBuzSchluessel == BT_OptimierungBuzInfoBasisRente.MaximaleBURente.Schluessel))
          {
            BT_ErfassungsfeldInfo<string> _efiHoeheDerRente =
              BT_LebenEfiFactory.BuzHoeheDerRenteEfi(_lebenProdukt);
            // A BU-pension preset allows only a euro amount, which is written to the product as
            // the unit.
            if (BT_VorgabeArtInfo.VorgabeArtSchluessel(_lebenProdukt) ==
                BT_VorgabeArtInfo.BURente.Schluessel)
            {
              _efiHoeheDerRente.AuswahlListe.RemoveAll(
                delegate(BT_AuswahlEintrag<string> _e)
                  {
                    return _e.Schluessel != BT_ST_Waehrungsschluessel.Euro_EUR.ToString();
                  });
              BT_BUEinheitRenteInfo.FuelleBiPro(BT_ST_Waehrungsschluessel.Euro_EUR.ToString(), _lebenProdukt, _person, AlleBuzAuspraegungen);
            }
            _optimierungBuzSchluessel =
              BT_OptimierungBuzInfoBasisRente.GetBuzOptimierung(_lebenProdukt);
            if (_optimierungBuzSchluessel ==
                BT_OptimierungBuzInfoBasisRente.MaximaleBURente.Schluessel)
            {
              _efiHoeheDerRente.AuswahlListe.RemoveAll(
                delegate(BT_AuswahlEintrag<string> _e)
                  {
                    return _e.Schluessel != BT_ST_Waehrungsschluessel.Euro_EUR.ToString();
                  });
              BT_BUEinheitRenteInfo.FuelleBiPro(BT_ST_Waehrungsschluessel.Euro_EUR.ToString(), _lebenProdukt, _person, AlleBuzAuspraegungen);
            }
            _efiHoeheDerRente.AddTo(_efiGruppe, _person, GetWertZvsObj, SetWertInZvsObj);
            // Read after AddTo, so it is the selected unit. A euro unit takes monthly limits from
            // the user and pension cover; any other unit is treated as a percentage from 0.01 to
            // 999.
            if (_efiHoeheDerRente.Wert == BT_ST_Waehrungsschluessel.Euro_EUR.ToString())
            {
              BT_ErfassungsfeldInfo<decimal?> _efiVorgabeBuRente =
                BT_LebenEfiFactory.BuzVorgabeBuRenteEfi(_lebenProdukt, _person, AlleBuzAuspraegungen);
              _efiVorgabeBuRente.Einheit = null;
              _efiVorgabeBuRente.AnzeigeText = "Vorgabewert in EUR";
              _efiVorgabeBuRente.Min = BT_BuzRenteEurVorgabe.MinMtlSumme(_lebenProdukt, AktuellerBenutzer);
              BT_ArbeitskraftAbsicherung _buzRente = _lebenProdukt.GetBuzRenteROderRaOderRd(_person);
              _efiVorgabeBuRente.Max = BT_BuzRenteEurVorgabe.MaxMtlBuRente(_person, _buzRente, AktuellerBenutzer);
              _efiVorgabeBuRente.AddTo(_efiGruppe, _person, GetWertZvsObj, null, SetWertInZvsObj);
            }
            else
            {
              BT_ErfassungsfeldInfo<decimal?> _efiVorgabeBuRente =
                BT_LebenEfiFactory.BuzVorgabeBuRenteEfi(_lebenProdukt, _person, AlleBuzAuspraegungen);
              _efiVorgabeBuRente.Min = 0.01m;
              _efiVorgabeBuRente.Max = 999m;
              _efiVorgabeBuRente.Einheit = null;
              _efiVorgabeBuRente.AnzeigeText = "Vorgabewert in %";
              _efiVorgabeBuRente.AddTo(_efiGruppe, _person, GetWertZvsObj, null, SetWertInZvsObj);
            }
          }
        }
        else
        {
// ReSharper disable AssignNullToNotNullAttribute
          BT_BUEinheitRenteInfo.FuelleBiPro(null, _lebenProdukt, _person, AlleBuzAuspraegungen);
// ReSharper restore AssignNullToNotNullAttribute
          BT_BuzRenteEurVorgabe.SetBuzRenteVorgabewert(null, _lebenProdukt, _person, AlleBuzAuspraegungen);
        }
        // Surplus-use options for this main insurance and person. The default is the first entry,
        // so the list must not be empty, or reading Schluessel throws.
        List<BT_AuswahlEintrag<string>> _auswahlUeberschusseAnlegen =
          BT_UeberschussInfo.ListeBuBasisrente(_hsv, _person, _lebenProdukt, AktuellerBenutzer);
        BT_ErfassungsfeldInfo<string> _efiUeberschussAnlegen = new BT_ErfassungsfeldInfo<string>()
                                                                 {
                                                                   AnzeigeText =
                                                                     "Anlage der Überschüsse",
                                                                   Schluessel = "UeberschussAusBuz",
                                                                   AuswahlListe =
                                                                     _auswahlUeberschusseAnlegen,
                                                                   StandardWert =
                                                                   _auswahlUeberschusseAnlegen.
                                                                     FirstOrDefault().Schluessel,
                                                                   PflichtFeld = true,
                                                                   UpdateNoetig = true,
                                                                   Uid = "anlageDerUeberschuesse",
                                                                 };
        _efiUeberschussAnlegen.AddTo(_efiGruppe, _person, GetWertZvsObj,
                                     SetWertInZvsObj);
        // The sick-pay fields are the last ones added to the group.
        KrankentagegeldEfisHinzufuegen(_efiGruppe, _lebenProdukt, _person);
      }

      // The group is returned in every case that reaches this point, with or without BUZ fields.
      return _efiGruppe;
    }
  }
}
