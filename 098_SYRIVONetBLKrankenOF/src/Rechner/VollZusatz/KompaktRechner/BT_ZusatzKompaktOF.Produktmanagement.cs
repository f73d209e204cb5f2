using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis.Properties;
using SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.Bildschirmausgabe;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using static SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.KompaktRechner {

  /// <summary>
  /// Basisrechner für das Zusatz-Untermodul eines Krankenversicherung Rechners (Tarifgruppe: Zusatz)
  /// </summary>
  public partial class BT_ZusatzKompaktOF : BT_VollZusatzOF {

    #region Produktmanagement

    /// <summary>
    /// Schaltet die Produkte für den Kompaktrechner dazu
    /// </summary>
    /// <returns>Liste der Meldungen, in denen ggf. KrankenProdukt und ggf. Tarif vermerkt sind.</returns>
    private IEnumerable<BT_KompaktRechnerMeldungsTuple> SetzeProdukteFuerKompaktRechner() {
      var meldungen = new List<BT_KompaktRechnerMeldungsTuple>();
      //Produkte aus der Basistabelle für Kompaktrechner holen
      var _mainProdukt = TAA.Verkaufsprodukt.FirstOrDefault();
      if (_mainProdukt == null) {
        return meldungen;
      }
      var _kvProdukte = _mainProdukt.Produkt.OfType<BT_KrankenProdukt>().ToList();
      if (!_kvProdukte.Any()) {
        return meldungen;
      }
      var umRabatteBereinigteMeldungen = Meldungen;
      // Iterates over a snapshot, since copies that pass the check are added to the same Produkt
      // collection of _mainProdukt inside the loop.
      foreach (var _kvProdukt in _kvProdukte.ToList()) {

        #region Kopieren des Basisproduktes, Einstellen der relevanten Eigenschaften für dieses Produkt auf der Kopie

        var _subProdukt = _kvProdukt.Clone() as BT_KrankenProdukt;
        if (_subProdukt == null) {
          throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.technische_Meldungen, BT_ST_Meldung.ERROR_TECHNISCH,
            @"Fehler in SetzeProdukteFuerKompaktRechner: KrankenProdukt konnte nicht geklont werden."));
        }
        // The clone gets its own ID so that it can be told apart from the product it was copied
        // from.
        _subProdukt.ID = Guid.NewGuid().ToString();
        _subProdukt.Elementarprodukt = new BT_List<BT_Elementarprodukt>(); //Elementarprodukte sind im Dummy enthalten, aber nicht gewünscht.
        // This flag is the only marker LoescheProdukteFuerKompaktRechner uses to find and remove
        // these copies again.
        _subProdukt.ErstelleKeinAngebot = true; //nur Kompaktrechnerprodukte sollen angeboten werden

        //Alter der VP bestimmen
        var _vp = _subProdukt.GetVersichertePerson(PartnerListe);

        // The age comes from the original product's start date; it can be null, which is why the
        // branches below fall back to a default age.
        var lebensalter = _vp.Lebensalter(_kvProdukt.Beginn_DateTime);

        bool persVersAllg;
        var versAllg = PersonAllgemeinVersicherbar(_vp, out persVersAllg);
        SetPersonAllgemeinVersicherbar(_vp.PartnerID, versAllg, persVersAllg);


        #endregion

        //Elementarprodukte
        var produkt1 = _kvProdukt;
        // Tariffs that getKrankentagegeldkollidierend reports for this product are never offered.
        foreach (var eP in TarifListeZusatzKompakt.Where(_t =>
          !produkt1.getKrankentagegeldkollidierend().Contains(_t)
          )) {

          BT_Tarif _tarif = null;
          const int kritischesLebensalter = 16;

          //Hier muss festgelegt werden, welche Tarife wann im Kompaktrechner zusätzlich mit angeboten werden sollen:
          switch (eP) {

            case KV_TARIFE.KHT:
              _tarif = BT_Kranken.Neuer_Tarif(eP, 20);
              break;

            case KV_TARIFE.PTF1: //Weiterführung der Auswahl des vorhandenen NP-STFG
            case KV_TARIFE.PTF2: //Weiterführung der Auswahl des vorhandenen NP-STFG
            case KV_TARIFE.PTF3: //Weiterführung der Auswahl des vorhandenen NP-STFG

              // A tariff is only created if the product has no PTF yet; otherwise _tarif stays
              // null and nothing is checked or added.
              if (!_kvProdukt.HatPTF()) {
                var stVg = GetStandardwertPflegetagegeld(_kvProdukt, eP);
                // Uses the standard value from GetStandardwertPflegetagegeld if there is one,
                // otherwise GetEvradorStandard with the argument 50.
                var tagegeld = stVg != null ? stVg.Value : GetEvradorStandard(eP, 50);
                _tarif = BT_Kranken.Neuer_Tarif(eP, tagegeld);
              }
              break;

            case KV_TARIFE.PTS: //Weiterführung der Auswahl des vorhandenen NP-STFG
              if (!_kvProdukt.HatPTS()) {
                var stVg = GetStandardwertPflegetagegeld(_kvProdukt, eP);
                var tagegeld = stVg != null ? stVg.Value : GetEvradorStandard(eP, 50);
                _tarif = BT_Kranken.Neuer_Tarif(eP, tagegeld);
              }
              break;

            case KV_TARIFE.TA6:
            case KV_TARIFE.KRANKENTAGEGELD_1_25_TAG_51w:
              // Ages up to and including 16 use the child presets; a null age also lands in the
              // else branch, because the lifted comparison with null is false.
              if (lebensalter <= kritischesLebensalter) {
                var tg = VoreinstellungProduktKinder.HoleTagegeld(eP);
                // A preset value of 0 or less counts as missing and is replaced by
                // GetEvradorStandard, with 1 passed when the age is unknown.
                var tagegeld = tg != null && tg.Value > 0 ? tg.Value : GetEvradorStandard(eP, lebensalter ?? 1);
                _tarif = BT_Kranken.Neuer_Tarif(eP, tagegeld);
              }
              else {
                var tg = VoreinstellungProduktErwachsene.HoleTagegeld(eP);
                // Same fallback for adults, with 30 passed when the age is unknown.
                var tagegeld = tg != null && tg.Value > 0 ? tg.Value : GetEvradorStandard(eP, lebensalter ?? 30);
                _tarif = BT_Kranken.Neuer_Tarif(eP, tagegeld);
              }
              break;
            default:
              // Any other tariff ID is only carried as a bare tariff with its ID and a new Guid,
              // with no daily-allowance amount.
              var dummy = new BT_Tarif
                {
                  TarifID = eP.ToString()
                };
              dummy.ID = Guid.NewGuid().ToString();
              _tarif = dummy;
              break;

          }

          if (_tarif != null) {

            #region Tarif setzen, Beginn, Zahlungsweise und BRG setzen sowie auf Versicherbarkeit prüfen

            _tarif.Beginn_DateTime = _subProdukt.Beginn_DateTime;
            _tarif.Berechnungsgrundlage = _subProdukt.Berechnungsgrundlage; //da nicht vom Nutzer abwählbar, Übernahme von KrankenProdukt

            // Einzeltarif is true only when the person has a group contract partner with a
            // non-empty contract number.
            _tarif.Einzeltarif = _vp.Gruppenvertragspartner != null && !string.IsNullOrEmpty(_vp.Gruppenvertragspartner.Gruppenvertragsnummer); //wird bei den Kinderpolicen benötigt
            _tarif.GewuenschteZahlungsweise = _kvProdukt.GewuenschteZahlungsweise;

            //Zum Abschluss dieses Tarifs benötigen wir die Prüfung auf Versicherbarkeit der Person, daher wird versucht, ihn zu berechnen...
            //Min- und MaxAlter und ähnliches erhalten wir dadurch
            Meldungen = new BT_List<IBT_Meldung>(); //lösche Meldungen des Rabattrechners aus diesem Durchgang, sonst wären sie beim Prüfen doppelt vorhanden
            bool persVersAllgTarif;
            var versAllgTarif = GetPersonAllgemeinVersicherbar(_vp.PartnerID, out persVersAllgTarif);
            // Only a person who is not generally insurable (versAllgTarif not true) gets this
            // note, and only for tariffs that are not NPV; NPV tariffs always go on to the normal
            // check.
            if (versAllgTarif != true && !_tarif.IstNPV()) {
              var ausgabe = string.Format(!persVersAllgTarif ? Resources.HinweisBerufNurNPV : Resources.HinweisBerufNurNPVFuerNeugruender, _vp.GetKVBeruf());
              meldungen.Add(new BT_KompaktRechnerMeldungsTuple { PartnerID = _vp.PartnerID, Tarif = eP, Meldung = ausgabe });
            }
            else if (!PruefeTarif(_tarif, lebensalter, _kvProdukt.IstVollversicherung(), _kvProdukt.IstZusatzversicherung(), _vp.IstAnwaerter())) { //Resultat auf ''aktuell zulässigen Tarif'' prüfen
              // The refusal text is the first message PruefeTarif left behind; if there is none,
              // or its text is null, the note is an empty string.
              meldungen.Add(new BT_KompaktRechnerMeldungsTuple { PartnerID = _vp.PartnerID, Tarif = eP,
                Meldung = Meldungen.Count > 0 && Meldungen.First().Text != null ? Meldungen.First().Text : string.Empty });
            }
            else {
              #region Elementarzusatztarif hinzufügen

              //...der Tarif hat keine Versicherbarkeitsausschlüsse bzw. entspricht exakt den Anforderungen für eine Abschlussberechnung
              _subProdukt.Elementarprodukt.Add(_tarif);

              #endregion

            }

            #endregion
          }
        }


        //Produkt nur aufnehmen, wenn es Elementarprodukte enthält
        if (_subProdukt.Elementarprodukt.OfType<BT_Tarif>().Any()) {
          //Produkt kopiert, erhält Tarife, wird dem Produktliste hinzugefügt
          _mainProdukt.Produkt.Add(_subProdukt);
        }

      }
      // Restores the message list saved before the loop, because each tariff check replaces
      // Meldungen with a fresh list; without this the caller would see only the last check's
      // messages.
      Meldungen = umRabatteBereinigteMeldungen;
      return meldungen; //Meldungen für die verschiedenen Tarife in die Oberfläche geben, dort dem angezeigten Tarif zuordnen, falls Antrag gewünscht wird -> Anzeige in Infobox
    }

    /// <summary>
    /// Löscht alle Produkte, die durch den Kompaktrechner hinzugefügt wurden
    /// </summary>
    private void LoescheProdukteFuerKompaktRechner() {
      //Zielprodukt ermitteln
      var _mainProdukt = TAA.Verkaufsprodukt.FirstOrDefault();
      if (_mainProdukt == null) {
        return;
      }
      //Produkte aus der Produktliste löschen, die vom Kompaktrechner dorthin gelegt wurden (daran erkennbar, dass sie Kompaktrechnerprodukt sind
      _mainProdukt.Produkt.RemoveAll(_produkt => _produkt is BT_KrankenProdukt
                                           && _produkt.ErstelleKeinAngebot == true);


      //aufsummierte Beiträge neu berechnen:
      foreach (var zahlweise in Enum.GetValues(typeof(BT_ST_Zahlungsweise)).Cast<BT_ST_Zahlungsweise>()) {
        // Copies the loop variable for use in the lambdas; before C# 5 a foreach variable was
        // shared across iterations when captured.
        var zahlweise1 = zahlweise;
        var _mainBei = _mainProdukt.Beitrag.FirstOrDefault(_b => _b.Zahlungsweise == zahlweise1);
        if (_mainBei != null) {
          // The total is rebuilt from zero, so it holds only the remaining products; a payment
          // mode with no main entry is skipped and no entry is created for it.
          _mainBei.Betrag = 0;
          //ohne Kompaktrechner-Werte
          foreach (var _subProdukt in _mainProdukt.Produkt.OfType<BT_KrankenProdukt>()) {
            var _subBei = _subProdukt.Beitrag.FirstOrDefault(_b => _b.Zahlungsweise == zahlweise1);
            if (_subBei != null) {
              _mainBei.Betrag += _subBei.Betrag;
            }
          }
        }
      }
    }

    #endregion

    #region Universum

    public override List<BT_ErfassungsfeldInfo> GetEinstellungenErfassungsfelder() {

      var _startModul = BT_BasisOF.GetStartModulGruppe();
      var meldungslisten = new List<BT_ErfassungsfeldInfo>();

      var gruppelist = new List<BT_ErfassungsfeldInfo>();

      //Wenn initialProdukt leer ist, dann Defaultvoreinstellungen (Sofortbaustein oder Zusatz Kompakt (ungültig))
      if (VoreinstellungProduktErwachsene.Elementarprodukt.Count == 0
          || (VoreinstellungProduktErwachsene.Elementarprodukt.Count == 1
          && VoreinstellungProduktErwachsene.Elementarprodukt.OfType<BT_Tarif>()
          .Any(_ep => _ep.TarifID == null))) {
        if (VoreinstellungProduktJugendliche.Elementarprodukt.Count == 0
          || (VoreinstellungProduktJugendliche.Elementarprodukt.Count == 1
          && VoreinstellungProduktJugendliche.Elementarprodukt.OfType<BT_Tarif>()
          .Any(_ep => _ep.TarifID == null))) {
          SetzeStandardVorbelegung();
        }
      }

      //Allgemeine Programmteile im BT_GUI-Element an erster Stelle
      var kvGruppeProgSettings = new KvGruppeProgSettings(this) { HatProgEinstellungen = true};
      // The general program settings group is added first, so it stays at the top of the list.
      gruppelist.Add(kvGruppeProgSettings.GetGruppeEfis());

      //ab hier anwendungsspezifisch...

      var kVBEinstellungenErfassung = GetGruppeVoreinstellungen(true);
      gruppelist.AddRange(kVBEinstellungenErfassung);


      // Every group is attached under the start module group, and that group is the only entry
      // returned.
      _startModul.KindInfos.AddRange(gruppelist);

      meldungslisten.Add(_startModul);

      return meldungslisten;
    }

    #endregion

  }
}
