/*
 * Supplies texts and values for printing and recording a health-insurance consultation. A private
 * helper finds the free-text entry for a given partner in the first consultation object kept among
 * the business process's additional data. Two protected lookups map fixed keys to display texts
 * for a PDF form, with separate wording for full coverage and for other plans. A guarded setter
 * checks that a person object is a BT_Person before handing it to SetWertBeratung. None of the
 * methods keep state between calls; the helper only reads Daten.
 */
using System.Linq;
using System.Xml.Serialization;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Helper.Common;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.KrankenBasis;

namespace SYRIVO.Net.BL.KrankenOF
{
  /// <summary>
  /// Interface zur Beratung Kranken
  /// </summary>
  public partial class BT_KrankenOF : BT_Kranken, Basis.IBT_Oberflaechensteuerung, Basis.IBT_Druck
  {
    #region Vollversicherung

    #region Beendigung



    //Wenn eine Beratung zur Prüfung der Beendigung also eine BT_BeratungBeendigungVersicherung für die übergebene Person
    //in den zusätzlichen Daten existiert wird der Wert für das bestimmte Feld zurückgegeben.
    private string GetStringBeendigungBestehendeVersicherungWeiterePersonen(string _partnerID, string _schluessel)
    {
      // An empty or null partner ID or key ends the lookup at once with null, before Daten is
      // read.
      if ((string.IsNullOrEmpty(_partnerID)) ||
          (string.IsNullOrEmpty(_schluessel)))
      {
        return null;
      }

      // Only the first BT_Beratung found among the additional data is searched; OfType also skips
      // elements of other types, so later consultations are ignored.
      var beratung =
        Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
      // A missing consultation, or one without the list of further persons, gives null rather than
      // an error.
      if ((beratung == null) || (beratung.BeratungBeendigungVersicherungWeiterePersonen == null))
        return null;


      // Partner IDs are compared with ordinary string equality; if a partner appears twice, only
      // the first entry counts.
      var eintrag =
        beratung.BeratungBeendigungVersicherungWeiterePersonen.FirstOrDefault(
          _eintrag => _eintrag.PartnerID == _partnerID);
      if (eintrag == null)
        return null;
      // Only this one key is resolved. Any other key returns null even when an entry for the
      // partner exists.
      if (_schluessel == "BeendigungFreieEingabe")
      {   
	return eintrag.BeratungBeendigungVersicherung.NachteilFreieEingabe;          
      }

      // Reached for every key other than the free-text key.
      return null;
    }

    #endregion

    #region DruckErgebnisLogik

    /// <summary>
    /// Berechnet Anzeigetext für PDFFormular
    /// </summary>
    protected string GetAnzeigeDruckTextFuerBeratungsbogenVollversicherung(string _schluessel)
    {
      // Pro and Contra keys for the same topic are stacked case labels, so they print the same
      // text. For example, both "BeratungBegruendungRisikoPro" and
      // "BeratungBegruendungRisikoContra" give the income-protection sentence.
      switch (_schluessel)
      {
        case ("BeratungBegruendungRisikoPro"):
        case ("BeratungBegruendungRisikoContra"): return "Absicherung des Einkommens bei Arbeitsunfähigkeit";
        case ("BeratungBegruendungZahnarztPro"):
        case ("BeratungBegruendungZahnarztContra"): return "Erweiterter Zahnersatz (Zahnersatz zu 80%)";
        case ("BeratungBegruendungBeitragsbefreiung"): return "Beitragsentlastung im Rentenalter zu erhalten";
        case ("BeratungBegruendungFreieArztwahl"): return "Attraktives Preis-Leistungsverhältnis mit freier Arztwahl";
        case ("BeratungBegruendungHausarztfunktion"): return "Trendtarif mit attraktivem Beitrag aufgrund Hausarztprinzip";
        case ("BeratungBegruendungKrankenhausPro"):
        case ("BeratungBegruendungKrankenhausContra"): return "Bessere Versorgung im Krankenhaus";
        case ("BeratungBegruendungBeihilfeLuecke"):
        case ("BeratungBegruendungBeihilfeLueckeContra"): return "Schließen der Beihilfelücken";
        // An unknown key, or a null key, falls through to an empty string. Callers therefore
        // always get a printable value, never null.
        default: return "";
      }
    }

    /// <summary>
    /// Berechnet Anzeigetext für PDFFormular
    /// </summary>
    protected string GetAnzeigeDruckTextFuerBeratungsbogen(string _schluessel)
    {
      // Some keys are shared with the full-coverage lookup but return different wording here. For
      // example, "BeratungBegruendungKrankenhausPro" adds chief physician and 1- or 2-bed room,
      // while its Contra key does not.
      switch (_schluessel)
      {
        case ("BeratungBegruendungAusland"): return "Absicherung bei Krankheit für private Auslandsaufenthalte";
        // Both Beihilfe keys share one text; the wording differs slightly from the full-coverage
        // lookup.
        case ("BeratungBegruendungBeihilfeLuecke"): 
        case ("BeratungBegruendungBeihilfeLueckeContra"): return "Schließung der Beihilfelücken";
        case ("BeratungBegruendungAbsicherungRestkosten"): return "Absicherung der Restkosten";
        case ("BeratungBegruendungKrankenhausPro"): return "Bessere Versorgung im Krankenhaus (Chefarzt und Unterkunft im 1- oder 2-Bett-Zimmer)";
        case ("BeratungBegruendungKrankenhausContra"): return "Bessere Versorgung im Krankenhaus";
        case ("BeratungBegruendungKrankenhausS2"): return "Bessere Versorgung im Krankenhaus (Chefarzt und Unterkunft im 2-Bett-Zimmer)";
        case ("BeratungBegruendungLuecke"): return "Lücken in der ZALRORIX schließen";        
        case ("BeratungBegruendungOptionsrecht"): return "Sicherung des derzeitigen Gesundheitszustands für eine zukünftige private Vollversicherung";
        case ("BeratungBegruendungPflege"):
        case ("BeratungBegruendungPflegeContra"): return "Zusätzliche Leistung im Pflegefall";        
        case ("BeratungBegruendungRisikoPro"):
        case ("BeratungBegruendungRisikoContra"): return "Versorgungslücken bei längerer Arbeitsunfähigkeit schließen";        
        case ("BeratungBegruendungKrankenhaustagegeld"): return "Erhalt von Krankenhaustagegeld für Zuzahlungen";
        case ("BeratungBegruendungUnfall"): return "Bessere Versorgung im Krankenhaus bei Unfall (Chefarzt und Unterkunft im 2-Bett-Zimmer)";
        // Unlike the reason keys around it, this key yields a complete statement that the
        // individual coverage-gap calculation was declined.
        case ("BerechnungVersorgungsluecke") : return "Die Berechnung der individuellen Versorgungslücke war ausdrücklich nicht gewünscht.";
        case ("BeratungBegruendungZahnarztPro"): 
        case ("BeratungBegruendungZahnarztContra"): return "Bessere Leistung beim Zahnarzt";
        case ("BeratungBegruendungPflegeNpv"): return "Erhalt von staatlich gefördertem Pflegemonatsgeld";
        case ("BeratungBegruendungHoerenUndSehen"): return "Versorgungslücken im Bereich Sehen und Hören schließen";        
        case ("BeratungBegruendungAlternativeMedizin"): return "Versorgungslücken im Bereich Alternative Medizin, Heilpraktiker und Osteopathie schließen";        
        case ("BeratungBegruendungAuslandEinzel"): return "Absicherung bei Krankheit im Ausland für private Auslandsaufenthalte (Einzelperson)";
        case ("BeratungBegruendungAuslandFamilie"): return "Absicherung bei Krankheit im Ausland für die Familie";
        // Keys starting with "BeratungZusatzBegruendung" return sentence fragments that begin with
        // an ellipsis rather than full sentences.
        case ("BeratungZusatzBegruendungTagegeldPro"): return "...dass Krankheit nicht zum finanziellen Risiko wird (Verdienstausfall)";
        case ("BeratungZusatzBegruendungZahnarztPro"): return "...das Zahnersatz bezahlbar bleibt";
        case ("BeratungZusatzBegruendungAmalgamPro"): return "...eine Alternative zu Amalgam (z. B. Kunststofffüllungen)";
        case ("BeratungZusatzBegruendungZahnProphylaxePro"): return "...regelmäßige Zahnprophylaxe, Kieferorthopädie bei Kindern, Wurzel- und Parodontose-Behandlung";
        case ("BeratungZusatzBegruendungZuzahlungBrillePro"): return "...Zuzahlung bei Brillen und Kontaktlinsen";
        case ("BeratungZusatzBegruendungZuzahlungLaserAugePro"): return "...Zuzahlung bei Laseroperationen am Auge (z. B. LASIK, LASEK)";
        case ("BeratungZusatzBegruendungZuzahlungHoergeraetePro"): return "...Zuzahlung bei Hörgeräten und anderen Hilfsmitteln";
        case ("BeratungZusatzBegruendungIndividuelljalveNexPro"): return "...dass individuelle Vorsorge keine Frage des Alters ist";
        case ("BeratungZusatzBegruendungAlternativeMethodenPro"): return "...alternative Heilmethoden/Heilpraktikerbehandlung";
        case ("BeratungZusatzBegruendungPflegetagegeldPro"): return "...Pflegetagegeld zu erhalten";
        case ("BeratungZusatzBegruendungKHTPro"): return "...Krankenhaustagegeld zu erhalten";
        case ("BeratungZusatzBegruendungAmbulanteOpPro"): return "...Absicherung von ambulanten Operationen";
        case ("BeratungZusatzBegruendung1Oder2BettZimmerPro"): return "...1- oder 2-Bett-Zimmer im Krankenhaus zu erhalten";
        case ("BeratungZusatzBegruendung2BettZimmerPro"): return "...2-Bett-Zimmer im Krankenhaus zu erhalten";
        case ("BeratungZusatzBegruendungChefarztPro"): return "...Chefarztbehandlung im Krankenhaus zu erhalten";
        case ("BeratungZusatzBegruendungRoomingInPro"): return "...Rooming-In bei Kindern";
        case ("BeratungZusatzBegruendung2BettZimmerUnfallPro"): return "...2-Bett-Zimmer und Privatarzt bei Unfall zu erhalten";
        case ("BeratungZusatzBegruendungOptionsrechtAufVollPro"): return "...Optionsrecht auf eine Vollversicherung";
        case ("BeratungZusatzBegruendungFoerderpflegePro"): return "...Erhalt von Pflegemonatsgeld mit staatlicher Förderung";
        case ("BeratungZusatzBegruendungOsteopathiePhysikalischeLeistungen"): return "...Osteopathie und physikalische Leistungen";
        // These last two keys lack the "BeratungZusatzBegruendung" prefix but still return
        // ellipsis fragments, so they must be looked up by their exact names.
        case ("SportmedizinischeUntersuchungenFitnessCheck"): return "...Sportmedizinische Untersuchungen und Fitness-Check";
        case ("AbsicherungKrankheitAusland"): return "...Absicherung bei Krankheit im Ausland für private Auslandsaufenthalte (Einzelperson), inklusive Bergungs- und Rettungskosten";
        // As in the full-coverage lookup, any unmatched or null key gives an empty string.
        default: return "";
      }
    }


    #endregion


    #region beratung

    /// <summary>
    /// Setzt zusätzliche Daten für Person
    /// </summary>
    protected void SetWertBeratungObj(BT_ErfassungsfeldInfo _info, object _person)
    {
      // A null person passes this check and goes on as null. Only a non-null object that is not a
      // BT_Person is rejected.
      if ((_person != null) && !(_person is BT_Person))
      {
        // The message is built with type Unbekannt and logged under the Datenhaltung area. The
        // same exception is then thrown, so the caller both sees it and finds it in the log.
        BT_Exception ex = new BT_Exception(
          BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Unbekannt,
                                                                  null, "setWertPerson benötigt BT_Person"), null);
        Log4BT.Fehler(BT_LogBereich.Datenhaltung, ex, "setWertPerson benötigt BT_Person");
        throw ex;
      }
      // The "as" cast cannot fail here. After the check above, it yields either the BT_Person
      // itself or null when _person was null.
      SetWertBeratung(_info, _person as BT_Person);
     
    }

    #endregion
    #endregion
  }
}
