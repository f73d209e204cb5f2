/*
 * Builds the two entry-field groups for the pre-request calculator: one for the customer's
 * personal data and one for choosing cover types, with one checkbox per cover. Each method creates
 * a top-level group with BT_ErfassungsfeldFabrik.InfoOberpunkt and attaches child fields. Those
 * fields are bound either to one person or to the life products of TAA through getter/setter
 * delegates. Error messages are added where the entered data conflicts with the products in
 * Antrag. Both methods read the same state: a BT_Antragspruefung inside the additional application
 * data of TAA, cast to BT_Antrag, which decides whether fields require an update round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
  /// <summary>
  /// Rechner des Wechselautomaten
  /// </summary>
  public partial class BT_VorabanfrageRechner : BT_LebenOF
  {
    #region Funktionen - PRIVAT

    #region Erfassungsfeldinfo aufbauen

    /// <summary>
    /// Erfassungsfelder für Kunden/Personendaten
    /// </summary>
    /// <param name="_inhaus">Flag ob Person Inhaus gesucht wird</param>
    /// <returns>Erfassungsfeldinfo</returns>
    private BT_ErfassungsfeldInfo GetErfassungsfeldKunde( Boolean _inhaus = false )
    {
      // The insured person takes precedence, and the customer is used only when VersichertePerson
      // is null; every field below reads and writes this one object.
      BT_Person biprobestKunde = VersichertePerson ?? KundeAlsPerson;

      BT_ErfassungsfeldInfo efiKunde = BT_ErfassungsfeldFabrik.InfoOberpunkt( "GruppeKunde", "Persönliche Angaben des Kunden" );
      efiKunde.Uid = "PersAngabenKunde";

      // Without the in-house flag only the group heading is hidden; with it, a surname field is
      // added as the first child, ahead of birth date.
      if( !_inhaus )
      {
        // Überschrift wird ausgeblendet, wenn da nur die Inhaus steht.
        efiKunde.AddKennzeichen( BT_Kennzeichen.Unsichtbar );
      }
      else
      {
        // BT_BasisOF is created over the same Daten so that GetWertOderStandardPerson can fill the
        // surname field from the chosen person or with a default.
        BT_BasisOF vtDmBasis = new BT_BasisOF( Daten );

        // Nachname
        BT_ErfassungsfeldInfo<string> efiNachname = BT_ErfassungsfeldFabrik.InfoString( "Nachname", "Name" );
        vtDmBasis.GetWertOderStandardPerson( efiNachname, biprobestKunde );
        efiKunde.Add( efiNachname );
      }

      // The condition built below compares field GebDat with today minus 18 years; a birth date 20
      // years back is smaller than that cutoff and so fires an AENDERN/UPDATE_ANZEIGE instruction
      // with true.
      BT_ErfassungsfeldInfo<DateTime?> efiGeburtsdatum = BT_BasisEfiFactory.GeburtsdatumEFI;
      efiGeburtsdatum.Uid = "Geburtsdatum";

      // Update - Bedingung
      BT_BedingungGenerator bgAendernPruefung = new BT_BedingungGenerator( new BT_EfiBedingung( "GebDat", BT_Zugriff.Wert, BT_Vergleich.Kleiner, DateTime.Now.AddYears( -18 ) ), new BT_Anweisung( "GebDat", BT_Zugriff.AENDERN, BT_Methode.UPDATE_ANZEIGE, true ), null );

      new BT_Anweisung( "GebDat", BT_Zugriff.AENDERN, BT_Methode.UPDATE_ANZEIGE, false );

      // Da die BUV-Anforderung aus der Prüfung kommt ist die aktuelle vorauszusetzen
      efiGeburtsdatum.UpdateNoetig = false;

      // The birth date only needs an update round when an application check exists in the
      // additional data; then either a stored check result or a minor person switches it on,
      // otherwise it stays false.
      if( ( TAA as BT_Antrag ).ZusaetzlicheAntragsdaten != null && ( TAA as BT_Antrag ).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0 )
      {
        BT_Antragspruefung antragspruefung = ( TAA as BT_Antrag ).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

        if( ( antragspruefung != null && antragspruefung.Pruefergebnis != null ) || biprobestKunde.IstMinderjaehrig() )
        {
          efiGeburtsdatum.UpdateNoetig = true;
        }
      }

      // Prüfung, ob das Kind unter 18 Jahren ist und versichert werden kann.
      if( biprobestKunde.Geburtsdatum_DateTime != null && !biprobestKunde.IstKind( Antrag ) )
      {
        // This branch runs for a person with a birth date whom IstKind does not count as a child.
        // If any sales product holds a Leben BT_Produkt whose IstBieneMaja is true, the birth date
        // gets an error about the entry age. The risk check result of the application is then
        // deleted.
        if( Antrag.Verkaufsprodukt.Any( vp => vp.Produkt.Any( p => p is SYRIVO.Net.DM.Bipro.Leben.BT_Produkt && ( p as SYRIVO.Net.DM.Bipro.Leben.BT_Produkt ).IstBieneMaja() ) ) )
        {
          efiGeburtsdatum.AddMeldung( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, BT_ST_Meldung._76_, "Eintrittsalter des versicherten Kindes darf nicht höher als 17 Jahr(e) sein." ) );

          BT_LebenBasis.LoescheErgebnisRisikopruefung( Antrag );
        }
      }

      // Birth date is bound to the chosen person through getWertPersonObj and setWertPersonObj.
      efiGeburtsdatum.AddTo( efiKunde, biprobestKunde, getWertPersonObj, setWertPersonObj, false );

      // The adult condition is attached to the whole group rather than to the birth date field,
      // after that field was added as a child.
      efiKunde.AddBedingung( bgAendernPruefung );

      // efiGeschlecht is a member of the class, not a local, so the gender field stays reachable
      // from other members of this partial class.
      efiGeschlecht = BT_LebenEfiFactory.GeschlechtEFI;
      efiGeschlecht.AddTo( efiKunde, biprobestKunde, getWertPersonObj, setWertPersonObj, false );



      // Ausgeübte Tätigkeit
      AusgebuebteTaetigkeitEfiHinzufuegen( efiKunde, biprobestKunde, TAA.Verkaufsprodukt.FirstOrDefault(), AktuellerBenutzer, null, false, false, false, null, false, true );


      // Den gegebenen Beruf merken, da er jetzt ggf. noch befüllt wird.
      string _stBeruf = biprobestKunde.GetBeruf();


      // Wenn ein Beruf vorhanden ist, diesen nachschlagen! 
      // Ist der nicht in der Liste legal => Fehler
      BT_ErfassungsfeldInfo efiBeruf = efiKunde.KindInfos.FirstOrDefault( _efi => _efi.Schluessel == "Beruf" );
      // The lookup relies on AusgebuebteTaetigkeitEfiHinzufuegen having added a child with key
      // "Beruf" to the group.
      efiBeruf.Uid = "Beruf";

      // The check uses the occupation read before the activity fields were added. A blank
      // occupation, or one found verbatim in the list of occupation names, gets no message.
      if( efiBeruf is BT_ErfassungsfeldInfo && !string.IsNullOrWhiteSpace( _stBeruf ) && !BT_LebenBerufe.LebenBerufsbezeichnungenAlsArray().Contains( _stBeruf ) )
      {
        List<String> _listeBerufe = BT_LebenBerufe.Berufesuche( _stBeruf, false );

        // A search with 2 to 999 hits asks the user to use the search button. Zero hits, one hit,
        // or 1000 and more report the occupation as not found. For example, 5 hits give the first
        // message and 1 hit gives the second, since the exact text was not in the list.
        if( _listeBerufe.Count > 1 && _listeBerufe.Count < 1000 )
        {
          efiBeruf.AddMeldung( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, BT_ST_Meldung._76_, "Bitte starten Sie die Berufesuche über den Suchbutton. Für diesen Suchbegriff gibt es mehrere Treffer." ) );
        }
        else
        {
          efiBeruf.AddMeldung( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, BT_ST_Meldung._76_, "Der erfasste Beruf konnte nicht in der Berufeliste gefunden werden. Bitte neu erfassen." ) );
        }
      }


      // Prüfung, ob ein Produkt zu kind passt oder nicht
      if( biprobestKunde.Geburtsdatum_DateTime != null && biprobestKunde.IstKind( Antrag ) )
      {
        // For a child with a product flagged by IstBieneMaja, the occupation must equal BerufKind
        // or BerufSchueler. Any other value, including null, adds an error to the occupation
        // field.
        if( Antrag.Verkaufsprodukt.Any( vp => vp.Produkt.Any( p => p is SYRIVO.Net.DM.Bipro.Leben.BT_Produkt && ( p as SYRIVO.Net.DM.Bipro.Leben.BT_Produkt ).IstBieneMaja() ) ) && _stBeruf != BT_PersonBeruf.BerufKind &&  _stBeruf != BT_PersonBeruf.BerufKind && _stBeruf != BT_PersonBeruf.BerufSchueler )
        {
          efiBeruf.AddMeldung( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung( BT_ST_Meldungsart.Fehler, BT_ST_Meldung._76_, "Dieser Beruf ist bei Biene Maja nicht versicherbar. Geben Sie bitte \"Kind\" oder \"Schüler/in\" ein, um eine Biene Maja abzuschließen." ) );
        }
      }

      // The returned group holds the birth date, gender and activity fields, plus the surname
      // field only in the in-house case.
      return efiKunde;
    }

    /// <summary>
    /// Erfassungsfelder für die Produktauswahl
    /// </summary>
    /// <param name="_inhaus">Flag ob die Erfassungsfeldinfo nach Inhaus gesucht wird</param>
    /// <returns>Produktauswahl</returns>
    private BT_ErfassungsfeldInfo GetErfassungsfelderProdukt( Boolean _inhaus = false )
    {
      BT_ErfassungsfeldInfo efiProduktauswahl = BT_ErfassungsfeldFabrik.InfoOberpunkt( "GruppeProduktauswahl", "Produktauswahl" );
      efiProduktauswahl.Uid = "Produktauswahl";

      if( !_inhaus )
      {
        // Überschrift:
        efiProduktauswahl.AddKennzeichen( BT_Kennzeichen.Unsichtbar );
      }

      // The multi-select flag is set regardless of _inhaus, so the covers below act as one
      // multiple choice.
      efiProduktauswahl.AddKennzeichen( BT_Kennzeichen.StartMehrfachAuswahl );



      //Gibt es Angebotsprodukte mit Schutzbrief?
      Boolean banggUpdateNoetig = false;

      // A single "RechneMich" entry is shared by all cover checkboxes. It is added to their
      // DatenPaare when banggUpdateNoetig is true, and always to the last checkbox.
      BT_AuswahlEintrag<string> aeMitUpdateNoetig = new BT_AuswahlEintrag<string>() { Schluessel = "RechneMich", Wert = "RechneMich" };


      //Zusätzliche Abfrage für Antragsteller
      if( ( TAA as BT_Antrag ).ZusaetzlicheAntragsdaten != null && ( TAA as BT_Antrag ).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0 )
      {
        BT_Antragspruefung antragspruefung = ( TAA as BT_Antrag ).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

        // This follows the same rule as for the birth date, but the second trigger is any life
        // product with HatJuniorSchutzBriefOhneVersorger instead of a minor person.
        if( ( antragspruefung != null && antragspruefung.Pruefergebnis != null ) || Antrag.GetLebenProdukte().Any( lp => lp.HatJuniorSchutzBriefOhneVersorger() ) )
        {
          banggUpdateNoetig = true;
        }
      }

      //BU
      BT_ErfassungsfeldInfo<bool?> efiBu = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie( "Berufsunfaehigkeitsversicherung", "Berufsunfähigkeitsversicherung", true );
      // BU always requires an update round, while the other covers follow banggUpdateNoetig.
      efiBu.UpdateNoetig = true;
      efiBu.Uid = "BU";

      if( banggUpdateNoetig )
      {
        efiBu.DatenPaare.Add( aeMitUpdateNoetig );
      }

      // Each cover checkbox is bound to the list of life products through
      // getWertVersicherungsschutzObj and setWertInVersicherungsschutzObj.
      efiBu.AddTo( efiProduktauswahl, TAA.GetLebenProdukte(), getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false );


      //TG6
      BT_ErfassungsfeldInfo<bool?> efiTg6 = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie( "Krankentagegeldversicherung", "Krankentagegeldversicherung (TG6)", true );
      efiTg6.UpdateNoetig = banggUpdateNoetig;
      efiTg6.Uid = "TG6";

      if( banggUpdateNoetig )
      {
        efiTg6.DatenPaare.Add( aeMitUpdateNoetig );
      }

      // TG6 depends on BU, so BU must be built first. When BU has no value or is false, TG6 is
      // forced to false and made display-only, and BiproLoeschen is called with its key. The
      // assignment replaces all flags of TG6 instead of adding one.
      if( !efiBu.Wert.HasValue || efiBu.WertBool() == false )
      {
        efiTg6.Wert = false;
        efiTg6.Kennzeichen = BT_Kennzeichen.NurAnzeige;
        BiproLoeschen( "Krankentagegeldversicherung" );
      }

      efiTg6.AddTo( efiProduktauswahl, TAA.GetLebenProdukte(), getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false );


      //Schwere Krankheiten
      BT_ErfassungsfeldInfo<bool?> efiNes = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie( "Ernstfallschutz", "Dread Disease (NES)", true );
      efiNes.UpdateNoetig = banggUpdateNoetig;
      efiNes.Uid = "NES";

      if( banggUpdateNoetig )
      {
        efiNes.DatenPaare.Add( aeMitUpdateNoetig );
      }

      efiNes.AddTo( efiProduktauswahl, TAA.GetLebenProdukte(), getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false );


      //RV
      BT_ErfassungsfeldInfo<bool?> efiRv = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie( "Risikoversicherung", "Risikoversicherung", true );
      efiRv.UpdateNoetig = banggUpdateNoetig;
      efiRv.Uid = "Risiko";

      if( banggUpdateNoetig )
      {
        efiRv.DatenPaare.Add( aeMitUpdateNoetig );
      }

      efiRv.AddTo( efiProduktauswahl, TAA.GetLebenProdukte(), getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false );


      //KVP
      BT_ErfassungsfeldInfo<bool?> efiKap = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie( "Kapitalversicherung", "Kapitalversicherung", true );
      efiKap.UpdateNoetig = banggUpdateNoetig;
      efiKap.Uid = "Kapital";

      if( banggUpdateNoetig )
      {
        efiKap.DatenPaare.Add( aeMitUpdateNoetig );
      }

      efiKap.AddTo( efiProduktauswahl, TAA.GetLebenProdukte(), getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false );


      //Pflege
      BT_ErfassungsfeldInfo<bool?> efiPflege = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie( "Pflegeversicherung", "Pflegeversicherung", true );
      // Care cover keeps the default of true like the others, but gets an info message and is
      // display-only.
      efiPflege.AddMeldung( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung( BT_ST_Meldungsart.Info, BT_ST_Meldung._76_, "Eine Pflegeversicherung wird aktuell nicht angeboten." ) );
      efiPflege.AddKennzeichen( BT_Kennzeichen.NurAnzeige );


      efiPflege.AddTo( efiProduktauswahl, TAA.GetLebenProdukte(), getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false );
      efiPflege.Uid = "Pflege";


      //Grundfähigkeit
      bool wert = true;

      // wert serves both as the checkbox default and as the extra argument of the AddTo overload
      // below.
      BT_ErfassungsfeldInfo<bool?> efiGrundfähigkeit = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie( "Handwerkerschutz", "Grundfähigkeitsversicherung", wert );
      efiGrundfähigkeit.UpdateNoetig = banggUpdateNoetig;
      efiGrundfähigkeit.Uid = "Grundfähigket";

      if( banggUpdateNoetig )
      {
        efiGrundfähigkeit.DatenPaare.Add( aeMitUpdateNoetig );
      }

      efiGrundfähigkeit.AddTo( efiProduktauswahl, TAA.GetLebenProdukte(), getWertVersicherungsschutzObj, wert, setWertInVersicherungsschutzObj, false );


      //BIene Maja Schutzbrief
      BT_ErfassungsfeldInfo<bool?> efiMaja = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie( "KinderVersorgeversicherung", "Biene Maja Junior Schutzbrief ohne versicherten Versorger", false );
      // This checkbox defaults to false, always requires an update round and always carries
      // "RechneMich". Its AddTo call passes only the getter, with no setter.
      efiMaja.UpdateNoetig = true;
      efiMaja.DatenPaare.Add( aeMitUpdateNoetig );
      efiMaja.AddTo( efiProduktauswahl, TAA.GetLebenProdukte(), getWertVersicherungsschutzObj );
      efiMaja.Uid = "BieneMaja";


      // The group holds eight cover checkboxes, and only the customer's BU choice can lock TG6.
      return efiProduktauswahl;
    }
    #endregion
    #endregion Funktionen - PRIVAT
  }
}
