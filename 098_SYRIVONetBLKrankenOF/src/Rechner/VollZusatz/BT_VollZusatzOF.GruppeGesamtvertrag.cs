#region Using-Direktiven

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

#endregion

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz {
  /// <summary>
  /// Klasse für die Kalkulation der Vollversicherung in der Betriebsart OF.
  /// </summary>
  public partial class BT_VollZusatzOF : BT_KrankenOF {

    #region Methoden

    #region Schnittstelle

    #region Erfassung

    #region Einzelne Erfassungsfelder

    #region Layout: Vollversicherung - Gruppierungsfeld
    /// <summary>
    /// Liefert das Gruppierungsfeld für den Versicherungsschutz.
    /// </summary>
    /// <returns>Das Gruppierungsfeld mit allen Erfassungsfeldern.</returns>
    protected BT_ErfassungsfeldInfo GetGruppeGesamtvertrag(string anzeigeText = "Vollversicherung") {
      // The product of the policyholder is preferred; only when it is missing is the first partner
      // in PartnerListe that has a product used, and without any product the method throws.
      BT_KrankenProdukt _krankenProdukt = HoleKrankenProdukt(VN_ID);

      //Loope durch alle und hole wenn vorhanden Produkt vom ersten Antragsteller
      if (_krankenProdukt == null) {
        foreach (BT_Partner _partner in PartnerListe) {
          _krankenProdukt = HoleKrankenProdukt(_partner.PartnerID);
          if (_krankenProdukt != null) {
            break;
          }
        }

        if (_krankenProdukt == null) {
          throw new NullReferenceException("GetGruppeGesamtvertrag benötigt ein gültiges Krankenprodukt!");
        }
      }
      BT_ErfassungsfeldInfo _versicherungsgruppe = BT_KrankenEfiFactory.GruppeTarifEfi;
      _versicherungsgruppe.AnzeigeText = "Versicherungsschutz";
      if (TAA.IstAngebotPlus()) {
        _versicherungsgruppe.AddKennzeichen(BT_Kennzeichen.Information);
        BT_ErfassungsfeldInfo<DateTime?> _bTVersicherungsbeginn =
          GetVersicherungsbeginnEfi(_krankenProdukt);
        // The start date defaults to the first day of the next month.
        _bTVersicherungsbeginn.StandardWert = BT_AllgemeineFunktionen.NaechsterMonatsErster();
        _bTVersicherungsbeginn.AddTo(
          _versicherungsgruppe, 
          _krankenProdukt, 
          GetWertProduktObj, 
          _bTVersicherungsbeginn.StandardWert, 
          SetWertProduktObj,
          false);
      }

      BT_ErfassungsfeldInfo<string> _zahlweise = BT_KrankenEfiFactory.ZahlweiseEfi;
      _zahlweise.AuswahlListe = BT_ZahlweiseInfo.AuswahlListe().ToList();
      _zahlweise.StandardWert = BT_ZahlweiseInfo.Monatlich.Schluessel;
      _zahlweise.UpdateNoetig = true;
      if (!TAA.IstAngebotPlus())
      {
        // Outside the offer-plus mode, a change of payment frequency is marked to trigger a
        // recalculation.
        _zahlweise.AddKennzeichen(BT_Kennzeichen.RechnenBeiWeiter);
      }
      _zahlweise.AddTo(
        _versicherungsgruppe, 
        _krankenProdukt, 
        GetWertProduktObj, 
        SetWertProduktObj,
        false);

      // Rabattstufen als Kind Efis hinzufügen
      AddRabattstufeEfis(
        _versicherungsgruppe, 
        _krankenProdukt, 
        null,
        false,
        false);
      // Vertragsstatus holen
      string _vertragsstatus =
        _versicherungsgruppe.KindInfos.FirstOrDefault(
          _kind => _kind.Schluessel == "Vertragsstatus").WertText();

      //Beim Kunden

      //Das muss beim Abschluss geprüft werden, ob Kunde ein Produkt hat.
      if (HoleKrankenProdukt(VN_ID) != null) {
        BT_ErfassungsfeldInfo _kundenKind = GetVersicherungsschutzKunde(
        _krankenProdukt,
          anzeigeText);

          if (_kundenKind != null) {

            // Wenn der VN keinen Tarif hat und die Kinder im separaten GF erfasst wurden
            if (KrankenProdukt(getPartner()) == null && AnzahlKinder == 0) {
              // With no policyholder tariff and no children counted, the customer's tariff fields
              // are added flat to the group instead of as a nested customer section.
              foreach (BT_ErfassungsfeldInfo tarifInfo in _kundenKind.KindInfos) {
                _versicherungsgruppe.Add(tarifInfo);
              }
            } //Andernfalls wird der Tarif direkt hinzugefügt
            else {
              _versicherungsgruppe.Add(_kundenKind);
            }
          }
      }

      _versicherungsgruppe.Add(GetVersicherungsschutzPartner(anzeigeText));

      List<BT_Partner> _kindListe = new List<BT_Partner>();
      if (PartnerListe == null) {
        // A null PartnerListe leaves the list null, so the child loop below is skipped entirely.
        _kindListe = null;
      } else {
        // Only partners whose relationship points to VN_ID as child, foster child or stepchild are
        // collected; relationships with a null Art are ignored.
        _kindListe.AddRange(PartnerListe.Where(
              x => x.Partnerbeziehung.Any(
                y => y.PartnerID.Equals(VN_ID) &&
                     y.Art != null &&
                      (y.Art == BT_EnumPartnerbeziehungBasis.Kind_03 ||
                      y.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 ||
                      y.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04)
            )
          ));
      }

      if (_kindListe != null && _kindListe.Count > 0) {

        // Child numbers start at 1 and follow the order of PartnerListe.
        Int32 _kindnummer = 1;

        //durchlaufe alle Kinder
        foreach (BT_Partner _partner in _kindListe) {
          // The cast yields null for partners that are not a BT_Person, and that null is still
          // passed on for the child section.
          BT_Person _kunde = _partner as BT_Person;

          _versicherungsgruppe.Add(GetVersicherungsschutzKinder(_kunde, _kindnummer, anzeigeText));
          if (_partner != null) {
            WarSchonAufProduktFuerPerson(_partner.PartnerID, false);
          }

          _kindnummer++;
        }
      }

      //für Versicherten, falls nicht in der Kindliste enthalten
      WarSchonAufProdukt = true;
      // The policyholder is marked here as well, because it may not be part of the child list.
      WarSchonAufProduktFuerPerson(VN_ID, false);

      //für Antragsteller, falls VN nicht der Antragsteller ist
      BT_Person _AS = getPartner();
      if (_AS != null) {
        // The applicant is marked separately in case it differs from the policyholder.
        WarSchonAufProduktFuerPerson(_AS.PartnerID, false);
      }

      //Verhindert, dass Inhalte ersetzt werden. vom Berufschutz
      StellungBerufAktualisiert = true;

      //sobald Vertragsstatus abepasst wird, muss hier auch der Vertragsstatus der Info angepasst werden.
      if (!String.IsNullOrEmpty(_vertragsstatus)) {
        // The contract status is only applied to all tariffs when the status field holds text, so
        // an empty status leaves the tariffs unchanged.
        SetVertragsstatusAllerTarife(_vertragsstatus);
      }
      return _versicherungsgruppe;
    }
    #endregion
    #endregion
    #endregion
    #endregion
    #endregion
  }
}
