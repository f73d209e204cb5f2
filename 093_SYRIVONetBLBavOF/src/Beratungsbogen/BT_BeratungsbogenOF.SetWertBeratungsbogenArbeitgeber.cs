/*
 * Reads and writes advice-form entry field values against the consultation data model.
 * SetWertBeratungsbogen is the entry point: it dispatches on the field key, and the employer group
 * cascades through SetWertBeratungsbogenArbeitgeber and SetWertUnternehmenWuenscheBeduerfnisse
 * down to SetBestehendeBav, which writes single fields into the employer's existing-BAV record.
 * SetWertBestehendeBav processes all children first and only afterwards, if one of them reported
 * the BAV as absent, calls LoeschenBisherigerBav. The employee customer-decision getter reads from
 * the consultation and the employee recommendation, and returns null when the source or the
 * matching entry is missing.
 */
#region

using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.Leben;


#endregion

namespace SYRIVO.Net.BL.BavOF.Beratungsbogen
{
  /// <content>Getter und Setter für die EFI des Beratungsbogens</content>
  public partial class BT_BeratungsbogenOF
  {
    #region Arbeitnehmer EFI Getter

    /// <summary>
    /// Liefert den aktuellen Wert eines EFI der Gruppe Kundenentscheidung (Arbeitnehmer) (in diesem Abschnitt)
    /// </summary>
    /// <returns>Der Wert des EFI</returns>
    private object GetWertEfiKundenentscheidungArbeitnehmer( BT_ErfassungsfeldInfo efi )
    {
      // Both sources are fetched up front whatever the key is; each case then null-checks only the
      // source it reads.
      var beratung = GetBeratung();
      var empfehlung = GetEmpfehlungArbeitnehmer();

      switch( efi.Schluessel )
      {
        case "Einverstaendnis":
          if( empfehlung != null )
          {
            // Any guards FirstOrDefault, so the property access cannot hit a missing entry; the
            // list is built twice. Example: with no Pro entry of kind Zustimmung the result is
            // null, otherwise it is that first entry's Zustimmung.
            return ErstelleGrundProListe( empfehlung ).Any( x => x.ArtID == BT_ST_GrundPro.Zustimmung ) ?
              ErstelleGrundProListe( empfehlung ).FirstOrDefault( x => x.ArtID == BT_ST_GrundPro.Zustimmung ).Zustimmung : null;
          }
          return null;
        case "BeitragsbefreiungBu":
          if( empfehlung != null )
          {
            // The three Contra keys share this pattern and differ only in the ArtID they look for:
            // Beitragsbefreiung, BUSchutz or Dynamik.
            return ErstelleGrundContraListe( empfehlung ).Any( x => x.ArtID == BT_ST_GrundContra.Beitragsbefreiung ) ?
              ErstelleGrundContraListe( empfehlung ).FirstOrDefault( x => x.ArtID == BT_ST_GrundContra.Beitragsbefreiung ).Zustimmung : null;
          }
          return null;
        case "RenteBu":
          if( empfehlung != null )
          {
            return ErstelleGrundContraListe( empfehlung ).Any( x => x.ArtID == BT_ST_GrundContra.BUSchutz ) ?
              ErstelleGrundContraListe( empfehlung ).FirstOrDefault( x => x.ArtID == BT_ST_GrundContra.BUSchutz ).Zustimmung : null;
          }
          return null;
        case "EinschlussDynamik":
          if( empfehlung != null )
          {
            return ErstelleGrundContraListe( empfehlung ).Any( x => x.ArtID == BT_ST_GrundContra.Dynamik ) ?
              ErstelleGrundContraListe( empfehlung ).FirstOrDefault( x => x.ArtID == BT_ST_GrundContra.Dynamik ).Zustimmung : null;
          }
          return null;
        case "GegenEmpfehlungDesBeraters":
          if( empfehlung != null )
          {
            // Reads the same Zustimmung Pro entry as Einverstaendnis, but returns its Beschreibung
            // instead of its Zustimmung value.
            return ErstelleGrundProListe( empfehlung ).Any( x => x.ArtID == BT_ST_GrundPro.Zustimmung ) ? ErstelleGrundProListe( empfehlung ).FirstOrDefault( x => x.ArtID == BT_ST_GrundPro.Zustimmung ).Beschreibung : null;
          }
          return null;
        case "ZusaetzlicheHinweiseAn":
          // The remaining keys return stored consultation properties unchanged, or null when no
          // consultation exists.
          if( beratung != null )
          {
            return beratung.Hinweise;
          }
          return null;
        case "OrtDerBeratungAuswahl":
          if( beratung != null )
          {
            return beratung.OrtDerBeratungAuswahl;
          }
          return null;
        case "OrtDerBeratungFreieEingabe":
          if( beratung != null )
          {
            return beratung.OrtDerBeratung;
          }
          return null;
        case "GespraechBeginn":
          if( beratung != null )
          {
            return beratung.GespraechBeginn_DateTime;
          }
          return null;
        case "GespraechEnde":
          if( beratung != null )
          {
            return beratung.GespraechEnde_DateTime;
          }
          return null;
        case "Gespraechsdatum":
          if( beratung != null )
          {
            return beratung.DatumDerBeratung_DateTime;
          }
          return null;
        // Unknown keys give null, the same result as missing data.
        default:
          return null;
      }
    }

    #endregion

    #region Setter

    /// <summary>
    /// Setzt den aktuellen Wert des Beratungsbogens
    /// </summary>
    /// <param name="expanderBeratungsbogen">Das aktuelle EFI</param>
    internal void SetWertBeratungsbogen( BT_ErfassungsfeldInfo expanderBeratungsbogen )
    {
      // Keys not matched below go to SetWertEfiBeratungsbogenVorschau rather than being dropped.
      switch( expanderBeratungsbogen.Schluessel )
      {
        case "BbAgVorhanden":
          var efiAgVorhanden = BT_DMSchnittstelleErweiterungen.WertText( expanderBeratungsbogen );
          // False is passed here, whereas SetBestehendeBav passes true.
          var ag = GetBeratungArbeitgeber( false );
          // A record is created only for a non-blank value. Example: no employer consultation and
          // a blank text leaves the model untouched; an existing record still receives the blank
          // text through FuelleBipro.
          if( ag == null && !string.IsNullOrWhiteSpace( efiAgVorhanden ) )
          {
            ag = LegeBeratungArbeitgeberAn();                  
          }
          if( ag != null )
          {
            BT_AgVorhandenInfo.FuelleBipro( efiAgVorhanden, ag );
          }
          break;

        case "BbAnVorhanden":
          var efiAnVorhanden = BT_DMSchnittstelleErweiterungen.WertText( expanderBeratungsbogen );
          var beratung = GetBeratung();
          // Same rule as for the employer: create only on a non-blank value, fill whenever a
          // consultation exists.
          if( beratung == null && !string.IsNullOrWhiteSpace( efiAnVorhanden ) )
          {
            beratung = LegeBeratungAn();
          }
          if( beratung != null )
          {
            BT_AnVorhandenInfo.FuelleBipro( efiAnVorhanden, beratung );
          }
          break;

        // Group keys forward the whole expander, and the called setters walk its KindInfos.
        case "GruppeAgBeratungsbogen":
          SetWertBeratungsbogenArbeitgeber( expanderBeratungsbogen );
          break;

        case "GruppeAnBeratungsbogen":
          SetWertBeratungsbogenArbeitnehmer( expanderBeratungsbogen );
          break;

        case "GruppeBeratungVorschau":
          SetWertBeratungsbogenVorschau( expanderBeratungsbogen );
          break;

        default:
          SetWertEfiBeratungsbogenVorschau( expanderBeratungsbogen );
          break;
      }
    }

    #region Arbeitgeber EFIs Setter

    /// <summary>
    /// Setzt die EFI der Gruppe Arbeitgeber im Beratungsbogen (in diesem Abschnitt)
    /// </summary>
    /// <param name="expanderBeratungsbogen">Expander Beratungsbogen</param>
    private void SetWertBeratungsbogenArbeitgeber( BT_ErfassungsfeldInfo expanderBeratungsbogen )
    {
      foreach( var efi in expanderBeratungsbogen.KindInfos )
      {
        // There is no default branch, so children with any other key are ignored at this level.
        switch( efi.Schluessel )
        {
          case "GruppeUnternehmenWuenscheBeduerfnisse":
            SetWertUnternehmenWuenscheBeduerfnisse( efi );
            break;
          case "OberpunktBeKuAb":
            SetWertBegruendungKundenentscheidungAbschluss( efi );
            break;
        }
      }
    }

    /// <summary>
    /// Setzt den aktuellen Wert der EFI des Oberpunkts 'Unternehmens-, Wünsche- und Bedürfnisse (in diesem Abschnitt)'
    /// </summary>
    /// <param name="expander">Das aktuelle EFI</param>
    private void SetWertUnternehmenWuenscheBeduerfnisse( BT_ErfassungsfeldInfo expander )
    {
      foreach( var efi in expander.KindInfos )
      {
        switch( efi.Schluessel )
        {
          case "OberpunktBavVorhanden":
            SetWertBestehendeBav( efi );
            break;
          case "OberpunktWeitereWuensche":
            SetWertWeitereWunesche( efi );
            break;
          default:
            // Unlike the level above, every other child is passed on to the generic setter.
            SetWertEfiUnternehmenWuenscheBeduerfnisse( efi );
            break;
        }
      }
    }


    /// <summary>
    /// Setzt den aktuellen Wert der EFI des Oberpunkts 'Im Unternehmen besteht bereits folgende BAV' (in diesem Abschnitt)
    /// </summary>
    /// <param name="expander">Das aktuelle EFI</param>
    private void SetWertBestehendeBav( BT_ErfassungsfeldInfo expander )
    {
      // Deletion is deferred until all children are written, so it runs at most once per call and
      // after the other values.
      bool blListeBereinigen = false;
      foreach (var efi in expander.KindInfos)
      {
        if( SetBestehendeBav( efi ) )
        {
          blListeBereinigen = true;
        }
      }

      if( blListeBereinigen )
      {
        LoeschenBisherigerBav();
      }
    }

    /// <summary>
    /// Discards the return value, so setting a single field this way never triggers
    /// LoeschenBisherigerBav.
    /// </summary>
    private void SetWertEfiBestehendeBav( BT_ErfassungsfeldInfo efi )
    {
      SetBestehendeBav( efi );
    }

    /// <summary>
    /// Setzt den aktuellen Wert der EFI 'Im Unternehmen besteht bereits folgende BAV' (in diesem Abschnitt)
    /// </summary>
    /// <param name="efi">Das aktuelle EFI</param>
    private bool SetBestehendeBav( BT_ErfassungsfeldInfo efi )
    {
      // Set only when BavVorhanden is answered with false; the caller uses it to clear the
      // previous BAV list.
      var blLeereEntgeValListe = false;

      // Only the first employer found for the insured person's partner ID is used.
      var agPartner = Daten.GetArbeitgeber( VersichertePerson.PartnerID ).FirstOrDefault();

      //Wenn noch kein Arbeitgeber zu diesem Arbeitnehmer eingetragen wurde, wird hier die Grundstruktur im Datenmodell angelegt, in die EFI eingetragen werden können.
      if( agPartner == null )
      {
        // The new empty legal person is registered before GetUnternehmensdaten is called, so the
        // later writes have a target.
        agPartner = new BT_JuristischePerson();
        Daten.SetArbeitgeber( VersichertePerson, agPartner );
      }

      var unternehmensdaten = agPartner.GetUnternehmensdaten();
      var beratung = GetBeratungArbeitgeber( true );
      var regelungen = beratung.BestehendeBav;
      // The existing-BAV record is created on first use and attached to the consultation before
      // any field is written.
      if( regelungen == null )
      {
        beratung.BestehendeBav = regelungen = new BT_BestehendeBav();
      }

      switch( efi.Schluessel )
      {
        case "BavVorhanden":
          // WertBool is nullable, as the null check further down shows, so an unanswered field
          // takes neither branch below.
          unternehmensdaten.BavVorhanden = BT_DMSchnittstelleErweiterungen.WertBool( efi );
          if( BT_DMSchnittstelleErweiterungen.WertBool( efi ) == false )
          {
            blLeereEntgeValListe = true;
          }

          // The All check keeps repeated yes answers from adding a second Einzelzusage regulation.
          if( BT_DMSchnittstelleErweiterungen.WertBool( efi ) == true && regelungen.RegelungBav.All( x => x.ArtId != BT_ST_RegelungBav.Einzelzusage ) )
          {
            regelungen.RegelungBav.Add( new BT_RegelungBav { ArtId = BT_ST_RegelungBav.Einzelzusage } );
          }
          break;

        case "GruppenVertragVorhanden":
          regelungen.GruppenVertragVorhanden = BT_DMSchnittstelleErweiterungen.WertBool( efi );
          break;

        case "GruppenVertragBei":
          regelungen.GruppenVertragBei = BT_DMSchnittstelleErweiterungen.WertText( efi );
          break;

        // The four regulation kinds are handled together and receive the regulation record.
        case "Einzelzusage":
        case "VersorgungsordnungBisherigeBav":
        case "Betriebsvereinbarung":
        case "BisherigeBavTarifvertrag":
          SetWertEfiBisherigeBavRegelung( efi, regelungen );
          break;

        case "AgBeitragTarifvertrag":
          regelungen.ArbeitgeberbeitragAufgrundTarifvertrag = BT_DMSchnittstelleErweiterungen.WertBool( efi );
          break;

        case "AnzahlEntgeltumwandler":
          regelungen.AnzahlEntgeltumwandlungen = BT_DMSchnittstelleErweiterungen.WertZahl( efi );
          break;

        // The information-form flags are likewise delegated with the regulation record.
        case "Mitarbeitergespraech":
        case "Betriebsversammlung":
        case "Aushang":
        case "WeitereInformationsform":
          SetWertEfiArtDerInformationsweitergabe( efi, regelungen );
          break;

        case "AufklaerungDokumentiert":
          regelungen.AufklaerungDokumentiert = BT_DMSchnittstelleErweiterungen.WertBool( efi );
          break;

        case "LetzteInformierung":
          regelungen.LetzteInformierungZeitraum = BT_DMSchnittstelleErweiterungen.WertText( efi );
          break;

        case "UmwandlungVwl":
          regelungen.UmwandlungVwlInBav = BT_DMSchnittstelleErweiterungen.WertBool( efi );
          break;

        case "UmwandlungSonderzahlungen":
          regelungen.UmwandlungSonderzahlungInBav = BT_DMSchnittstelleErweiterungen.WertBool( efi );
          break;

        // Contract details are delegated without the regulation record; the callee locates its own
        // target.
        case "Durchfuehrungsweg":
        case "BavVertragWeitereAngaben":
        case "Finanzierungsform":
        case "StellungImBeruf":
        case "Anbieter":
        case "HinweisBestehendeBav":
          SetWertEfiBestehenderBavVertrag( efi );
          break;

        case "SollenVersicherungenWeiterbestehen":
          // The answer is inverted before storing: yes to keeping the insurances becomes false for
          // ending them, no becomes true, and unanswered stays null.
          BT_LebenOF.SetBeendigungVersicherung( efi.Schluessel, BT_DMSchnittstelleErweiterungen.WertBool( efi ) == null ? null : !BT_DMSchnittstelleErweiterungen.WertBool( efi ), beratung );
          break;

        case "NachteilNeueAbschlusskosten":
        case "NachteilNeueProvisionskosten":
        case "NachteilStornokosten":
        case "NachteilVerlustGarantieverzinsung":
        case "NachteilWegfallVersicherterRisiken":
        case "NachteilNeueGesundheitspruefung":
        case "NachteilHoehererBeitrag":
        case "NachteilSteuerlicheAuswirkungen":
        case "NachteilHaftungArbeitgeber":
          // Each listed disadvantage is delegated with the whole field, so the callee reads both
          // key and value.
          BT_LebenOF.SetWertBeendigungVersicherung( efi, beratung );
          break;

        case "NachteilFreieEingabe":
          BT_LebenOF.SetBeendigungVersicherungText( efi.Schluessel, BT_DMSchnittstelleErweiterungen.WertText( efi ), beratung );
          break;
        case "Neuordnung":
          regelungen.Neuordnung = BT_DMSchnittstelleErweiterungen.WertBool( efi );
          break;
        case "Ueberpruefung":
          regelungen.Ueberpruefung = BT_DMSchnittstelleErweiterungen.WertBool( efi );
          break;
      }
      // True only when BavVorhanden was answered with false; every other key returns false.
      return blLeereEntgeValListe;
    }
    #endregion

    #endregion
  }
}
