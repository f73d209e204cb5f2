/*
 * Works out which insurance kind an application belongs to, decides from premium limits when a
 * relationship degree or source-of-funds answers are required, and builds field trees for tables,
 * table rows and source-of-funds questions. getVersicherungstype stores its results in instance
 * flags (istkrank, istleben and others), so those flags hold only what the last call found. The
 * flag checks read the shared Antrag and TAA objects. The question builder attaches fields to
 * Antrag, to the partner or to the partner's first employer, and adds display conditions that
 * switch mandatory status at runtime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;

namespace SYRIVO.Net.BL.BasisOF
{
  public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
  {
    /// <summary>
    /// Nicht mehr aufrufen da AddBedingung dazu nicht mehr verwendet werden darf !!!!!!
    /// </summary>
    public static void AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(BT_ErfassungsfeldInfo _elternInfo, BT_EfiBedingung _bedingung, params string[] _schluesseln)
    {
      // The cast is needed: passing the string[] as it is would pick this params overload again
      // and recurse without end, not forward to the IEnumerable overload.
      AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(_elternInfo, _bedingung, (IEnumerable<string>)_schluesseln);
    }

    /// <summary>
    /// Nicht mehr aufrufen da AddBedingung dazu nicht mehr verwendet werden darf !!!!!!
    /// </summary>
    public static void AddBedingungfuerDelUnsichtbarPflichtFeldSetterNichtAufrufen(BT_ErfassungsfeldInfo _elternInfo, BT_EfiBedingung _bedingung, IEnumerable<string> _schluesseln)
    {
      // For each key, the true list makes the field mandatory and removes the Unsichtbar and Sack
      // markers, and the false list reverses all three. So two keys give six statements in each
      // list, in key order.
      List<BT_Anweisung> anweisungenTrue = new List<BT_Anweisung>();
      List<BT_Anweisung> anweisungenFalse = new List<BT_Anweisung>();
      foreach (string schluessel in _schluesseln)
      {
        anweisungenTrue.Add(new BT_Anweisung(schluessel, new BT_Zugriff?(BT_Zugriff.PflichtFeld), new BT_Methode?(BT_Methode.Zuweisen), true));
        anweisungenTrue.Add(new BT_Anweisung(schluessel, new BT_Zugriff?(BT_Zugriff.Kennzeichen), new BT_Methode?(BT_Methode.Subtrahieren), BT_Kennzeichen.Unsichtbar));
        anweisungenTrue.Add(new BT_Anweisung(schluessel, new BT_Zugriff?(BT_Zugriff.Kennzeichen), new BT_Methode?(BT_Methode.Subtrahieren), BT_Kennzeichen.Sack));
        anweisungenFalse.Add(new BT_Anweisung(schluessel, new BT_Zugriff?(BT_Zugriff.PflichtFeld), new BT_Methode?(BT_Methode.Zuweisen), false));
        anweisungenFalse.Add(new BT_Anweisung(schluessel, new BT_Zugriff?(BT_Zugriff.Kennzeichen), new BT_Methode?(BT_Methode.Addieren), BT_Kennzeichen.Unsichtbar));
        anweisungenFalse.Add(new BT_Anweisung(schluessel, new BT_Zugriff?(BT_Zugriff.Kennzeichen), new BT_Methode?(BT_Methode.Addieren), BT_Kennzeichen.Sack));
      }
      // Both lists are fixed into arrays here, so keys added to _schluesseln later are not picked
      // up.
      BT_BedingungGenerator bedingung = new BT_BedingungGenerator(_bedingung, anweisungenTrue.ToArray(), anweisungenFalse.ToArray());
      _elternInfo.AddBedingung(bedingung);
    }
    /// <summary>
    /// Only istKrank and istLeben depend on _spart. The other four flags come from the products in
    /// TAA alone.
    /// </summary>
    public void getVersicherungstype(BT_ST_Sparte? _spart)
    {
      this.istkrank = istKrank(_spart);
      this.istleben = istLeben(_spart);
      this.istbav = istBav();
      this.istBasisRente = istBasisrente();
      this.istZulagenRente = istZulagenrente();
      this.istVWL = istVwl();
    }

    public bool istKrank(BT_ST_Sparte? _spart)
    {
      // A given Sparte is compared exactly, so a Sparte that is neither health nor life makes both
      // istKrank and istLeben false. Without a Sparte, health is inferred as "no life product", so
      // the two results are then always opposites.
      if (_spart.HasValue)
        return _spart == BT_ST_Sparte.Krankenversicherung_020;
      return !Antrag.HatLeben();
    }

    public bool istLeben(BT_ST_Sparte? _spart)
    {
      return _spart.HasValue ? _spart == BT_ST_Sparte.Leben_010 : Antrag.HatLeben();
    }

    public bool istBav()
    {
      // True if any life product of TAA is a company pension. No products gives false.
      return TAA.GetLebenProdukte().Any(lp => lp.IstBav());
    }

    public bool istBasisrente()
    {
      // Only the first life product of TAA is checked. A missing product or missing main insurance
      // gives false rather than an exception.
      var lp = TAA.GetErstesLebenProdultVonTAA();
      return lp != null && lp.GetHauptVersicherung() != null && lp.GetHauptVersicherung().IstBasisRente();
    }

    public bool istZulagenrente()
    {
      var lp = TAA.GetErstesLebenProdultVonTAA();
      // A product counts as a subsidised pension when its subsidised-pension main insurance
      // exists, whatever its other data.
      return lp != null && lp.GetZulagenRenteHV() != null;
    }

    public bool istVwl()
    {
      var lp = TAA.GetErstesLebenProdultVonTAA();
      return lp != null && lp.IstVWL();
    }


    /// <summary>
    /// A child always needs the relationship degree. For anyone else it depends on the same premium
    /// limits that require the research questions.
    /// </summary>
    public static bool istVerwandtschaftgradZwingend(BT_Antrag _antrag, BT_Person _person)
    {
      return _person.IstKind(_antrag) || istRechercheFrageErforderlich(_antrag);
    }


    public static bool istRechercheFrageErforderlich(BT_Antrag _antrag)
    {
      // If any life product is a single premium, only the rule "net premium sum > 50000" is used,
      // and the running premium is ignored even for mixed products. Otherwise the running premium
      // must exceed 6000. Both tests are strict: a sum of exactly 50000 gives false.
      var lebenssumme = 50000;
      if (_antrag.GetLebenProdukte().Any(lp => lp.IstEinmalbeitrag()) && _antrag.GetLebenSummeNettobeitrag() > lebenssumme)
      {
        return true;
      }

      return !_antrag.GetLebenProdukte().Any(lp => lp.IstEinmalbeitrag()) && BT_BLAllgemein_Druckfunktion.LaufenderBeitrag(_antrag) > 6000;
    }

    public static bool istMittelHerkunftZwingend(BT_Antrag _antrag)
    {
      // Same structure as istRechercheFrageErforderlich with the limits doubled (100000 and
      // 12000). A PEP flag on the application makes the answers mandatory regardless of amounts.
      var lebenssumme = 100000;
      return _antrag.PersonMitPEP == true ||
             (_antrag.GetLebenProdukte().Any(lp => lp.IstEinmalbeitrag()) && _antrag.GetLebenSummeNettobeitrag() > lebenssumme) ||
             (!_antrag.GetLebenProdukte().Any(lp => lp.IstEinmalbeitrag()) && BT_BLAllgemein_Druckfunktion.LaufenderBeitrag(_antrag) > 12000);
    }

    /// <summary>
    /// The table node's key is "Tabelle" plus tabellenName. A header node is added only if at least
    /// one caption is non-empty. Once it exists, every caption gets a label, empty ones included,
    /// so ("", "Betrag") yields UeberschriftSpalte0 and UeberschriftSpalte1.
    /// </summary>
    public BT_ErfassungsfeldInfo ErzeugeTabelle(string tabellenName, string ueberschrift, params string[] spaltenueberschriften)
    {
      BT_ErfassungsfeldInfo erfassungsfeldInfo1 = BT_ErfassungsfeldFabrik.InfoOberpunkt(ueberschrift, "Tabelle" + tabellenName);
      erfassungsfeldInfo1.Typ = new BT_Typ?(BT_Typ.Tabelle);
      if (spaltenueberschriften.Any(s => !string.IsNullOrEmpty(s)))
      {
        BT_ErfassungsfeldInfo erfassungsfeldInfo2 = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabellenUeberschrift", "Tabellenüberschrift");
        erfassungsfeldInfo2.Typ = new BT_Typ?(BT_Typ.TabelleUeberschrift);
        erfassungsfeldInfo1.Add(erfassungsfeldInfo2);
        // Starts at -1 because it is incremented before use, so the first column gets index 0.
        int spaltenIndex = -1;
        foreach (string spaltenueberschrift in spaltenueberschriften)
        {
          ++spaltenIndex;
          BT_ErfassungsfeldInfo<string> erfassungsfeldInfo3 = BT_ErfassungsfeldFabrik.InfoString("UeberschriftSpalte" + spaltenIndex, spaltenueberschrift);
          erfassungsfeldInfo3.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
          erfassungsfeldInfo3.Typ = new BT_Typ?(BT_Typ.LabelLinks);
          erfassungsfeldInfo2.Add(erfassungsfeldInfo3);
        }
      }
      return erfassungsfeldInfo1;
    }

    public BT_ErfassungsfeldInfo ErzeugeTabellenzeile(int zeilenIndex, params string[] anzeigeStrings)
    {
      // Row keys use "zeile" plus the row index. Cell keys join "Zeile", the row index and the
      // cell index as text, so row 3, second cell gives "Zeile31".
      BT_ErfassungsfeldInfo erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("zeile" + zeilenIndex, "zeile" + zeilenIndex);
      erfassungsfeldInfo.Typ = new BT_Typ?(BT_Typ.TabelleZeile);
      // Holds the zero-based cell index despite its name, incremented before use like
      // spaltenIndex.
      int name = -1;
      foreach (string anzeigeString in anzeigeStrings)
      {
        ++name;
        BT_ErfassungsfeldInfo<string> namedItem = new BT_ErfassungsfeldInfo<string>()
        {
          AnzeigeText = anzeigeString, Schluessel = "Zeile" + zeilenIndex + name
        };
        // The cell value mirrors its display text, so the row is read-only content rather than
        // input.
        namedItem.Wert = namedItem.AnzeigeText;
        namedItem.AddKennzeichen(BT_Kennzeichen.UnbewerteterFehler);
        // Only in rows with exactly two cells is the second cell marked as a number, the usual
        // label-and-amount layout.
        if (anzeigeStrings.Length == 2 && name == 1)
          namedItem.AddKennzeichen(BT_Kennzeichen.Number);
        namedItem.AddTo(erfassungsfeldInfo);
      }
      return erfassungsfeldInfo;
    }

 /// <summary>
 /// Searches direct children only and marks just the first whose key matches. No match leaves the
 /// tree unchanged.
 /// </summary>
 public static void setKennzeichen(string _schluesselzusetzen,BT_Kennzeichen _kennzeichen, BT_ErfassungsfeldInfo _elterninfo)
 {
    foreach (BT_ErfassungsfeldInfo kindInfo in _elterninfo.KindInfos)
    {
      if(kindInfo.Schluessel == _schluesselzusetzen){
        kindInfo.AddKennzeichen(_kennzeichen);
        break;
      }
    }
 }

    /// <summary>
    /// Marks this node, then walks up the parents until the root or a parent whose key contains
    /// "Tab". That parent is not marked. For a field inside an expander inside "TabX", the field
    /// and the expander get the marker and TabX does not.
    /// </summary>
    public static void setAufklappenKennzeichenFuerElternInfo(BT_ErfassungsfeldInfo _expander)
    {
      _expander.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
      if(_expander.ElternInfo != null && !_expander.ElternInfo.Schluessel.Contains("Tab"))
        setAufklappenKennzeichenFuerElternInfo(_expander.ElternInfo);
    }

    /// <summary>
    /// Adds nothing when _partner is null. The three general questions are bound to Antrag. The
    /// remaining fields depend on _istbav: employer data bound to the partner's first employer, or
    /// household and job data bound to the partner and Antrag.
    /// </summary>
    private void addRechercheFragenZurMittelherkunft(BT_ErfassungsfeldInfo _elternInfo, BT_Partner _partner, bool _istbav)
    {
      if (_partner != null)
      {
        BT_Person bt_person = _partner as BT_Person;
        // Only the example in the purpose question changes with _istbav. The key stays the same,
        // so both variants store into the same value.
        BT_ErfassungsfeldFabrik.InfoStringPflicht("MittelherkuftZweckDesVertragsabschlusses", _istbav ? "Welchem Zweck dient der Vertragsabschluss (z. B. Altersversorgung, Vermögensaufbau)?" : "Welchem Zweck dient der Vertragsabschluss (z. B. Finanzierung der Eigentumswohnung)?").AddTo(_elternInfo, Antrag, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertAntragObj));
        BT_ErfassungsfeldFabrik.InfoStringPflicht("MittelherkuftGrundDerVertragskonstellation", "Weshalb wird die beantragte Vertragskonstellation gewünscht?").AddTo(_elternInfo, Antrag, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertAntragObj));
        BT_ErfassungsfeldFabrik.InfoStringPflicht("MittelherkuftWeitereVersicherungen", "Bestehen weitere Versicherungen zum selben oder ähnlichen Zweck oder wurden solche beantragt?").AddTo(_elternInfo, Antrag, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertAntragObj));
        if (_istbav)
        {
          // FirstOrDefault gives null when the partner has no employer. The employer fields below
          // are still added, bound to that null object.
          BT_Partner arbeitgeber = TAA.GetArbeitgeber(_partner.PartnerID).FirstOrDefault();
          BT_ErfassungsfeldInfo erfassungsfeldInfo = new BT_ErfassungsfeldInfo()
          {
            Schluessel = "HinweisFirmenumsatz",
            AnzeigeText = "Welcher Firmenumsatz wurde in den letzten drei Jahren erzielt?"
          };
          _elternInfo.Add(erfassungsfeldInfo);
          BT_ErfassungsfeldInfo<Decimal?> erfassungsfeldInfo1 = BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht("MittelherkuftFirmenumsatzLaufendesJahr", "Laufendes Jahr/jährlich");
          // All three yearly turnover fields share the length/value limit taken from the Umsatz
          // property of BT_Jahresumsatz.
          erfassungsfeldInfo1.Max = GetMaxFeldWert("Umsatz", typeof (BT_Jahresumsatz));
          erfassungsfeldInfo1.AddTo(_elternInfo, arbeitgeber, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertPersonObj));
          BT_ErfassungsfeldInfo<Decimal?> erfassungsfeldInfo2 = BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht("MittelherkuftFirmenumsatzLetztesJahr", "Letztes Jahr/jährlich");
          erfassungsfeldInfo2.Max = GetMaxFeldWert("Umsatz", typeof (BT_Jahresumsatz));
          erfassungsfeldInfo2.AddTo(_elternInfo, arbeitgeber, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertPersonObj));
          BT_ErfassungsfeldInfo<Decimal?> erfassungsfeldInfo3 = BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht("MittelherkuftFirmenumsatzVorletztesJahr", "Vorletztes Jahr/jährlich");
          erfassungsfeldInfo3.Max = GetMaxFeldWert("Umsatz", typeof (BT_Jahresumsatz));
          erfassungsfeldInfo3.AddTo(_elternInfo, arbeitgeber, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertPersonObj));
          BT_ErfassungsfeldFabrik.InfoDatumPflicht("MittelherkuftGruendungsdatum", "Wann wurde die Firma gegründet?").AddTo(_elternInfo, arbeitgeber, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertPersonObj));
          BT_ErfassungsfeldFabrik.InfoIntPflicht("MittelherkuftAnzahlDerMitarbeiter", "Wie viele Mitarbeiter sind aktuell beschäftigt?").AddTo(_elternInfo, arbeitgeber, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertPersonObj));
          BT_ErfassungsfeldFabrik.InfoStringPflicht("MittelherkuftAngabenZumUnternehmen", "Bitte machen Sie nähere Angeben zum Unternehmen (z. B. Rechtsform, Unternehmensstruktur, Branche)").AddTo(_elternInfo, arbeitgeber, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertPersonObj));
        }
        else
        {
          // Unlike the turnover fields, the budget uses the plain decimal factory, not the euro
          // variant, and is limited by the HaushaltsBudget property of BT_Einkommen.
          BT_ErfassungsfeldInfo<Decimal?> erfassungsfeldInfo = BT_ErfassungsfeldFabrik.InfoDecimalPflicht("MittelherkuftHaushaltsBudget", "Wie hoch ist das aktuell monatlich frei verfügbare Haushalts-Budget (nach Abzug aller laufender Kosten)?");
          erfassungsfeldInfo.Max = GetMaxFeldWert("HaushaltsBudget", typeof (BT_Einkommen));
          erfassungsfeldInfo.AddTo(_elternInfo, _partner, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertPersonObj));
          BT_ErfassungsfeldInfo<string> erfassungsfeldInfo1 = BT_ErfassungsfeldFabrik.InfoStringPflicht("MittelherkuftArbeitgeber", "Wer ist Ihr Arbeitgeber?");
          erfassungsfeldInfo1.Max = GetMaxFeldlaenge("Name", typeof (BT_Partner));
          erfassungsfeldInfo1.AddTo(_elternInfo, Antrag, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertTAAObj));
          BT_ErfassungsfeldInfo<DateTime?> erfassungsfeldInfo2 = BT_ErfassungsfeldFabrik.InfoDatumPflicht("MittelherkuftEintrittsdatum", "Seit wann?");
          // The employment start may not lie in the future. When the birth date is known it also
          // may not be earlier than the 14th birthday.
          erfassungsfeldInfo2.Max = new DateTime?(DateTime.Today);
          if (bt_person != null && bt_person.Geburtsdatum_DateTime.HasValue)
          {
            BT_ErfassungsfeldInfo<DateTime?> erfassungsfeldInfo3 = erfassungsfeldInfo2;
            DateTime? geburtsdatumDateTime = bt_person.Geburtsdatum_DateTime;
            DateTime minimumValue = geburtsdatumDateTime.Value;
            DateTime? fruehestesDatum = new DateTime?(minimumValue.AddYears(14));
            erfassungsfeldInfo3.Min = fruehestesDatum;
          }
          erfassungsfeldInfo2.AddTo(_elternInfo, Antrag, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertTAAObj));
          BT_ErfassungsfeldInfo<string> erfassungsfeldInfo4 = BT_ErfassungsfeldFabrik.InfoString("MittelherkuftAngabenZumUnternehmen", "Bei Selbstständigen: Bitte machen Sie nähere Angeben zum Unternehmen (z. B. Rechtsform, Unternehmensstruktur, Branche)");
          // Starts as mandatory when the person is unknown or self-employed. The condition added
          // below then switches it while the occupation field changes.
          if (bt_person == null || bt_person.IstSelbststaendig())
            erfassungsfeldInfo4.PflichtFeld = true;
          // Looks up the first employer again rather than reusing a variable, so this field may
          // also be bound to null.
          erfassungsfeldInfo4.AddTo(_elternInfo, TAA.GetArbeitgeber(_partner.PartnerID).FirstOrDefault(), new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertPersonObj));
          BT_ErfassungsfeldInfo<string> erfassungsfeldInfo5 = BT_ErfassungsfeldFabrik.InfoString("MittelherkuftAngabenZurTaetigkeit", "und Ihrer Tätigkeit (z. B. Stellung im Betrieb, Aufgabenbereich)");
          if (bt_person == null || bt_person.IstSelbststaendig())
            erfassungsfeldInfo5.PflichtFeld = true;
          erfassungsfeldInfo5.AddTo(_elternInfo, _partner, new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertPersonObj));
          // These four occupation values, joined with OR to the Selbststaendiger_04 test from
          // AddPflichtfeld, count as self-employed. AddPflichtfeld's generator targets
          // MittelherkuftAngabenZumUnternehmen.
          List<BT_EfiBedingung> efiBedingungList1 = new List<BT_EfiBedingung>();
          efiBedingungList1.Add(new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Gleich, BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53.Wert.ToString()));
          efiBedingungList1.Add(new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Gleich, BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54.Wert.ToString()));
          efiBedingungList1.Add(new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Gleich, BT_EnumStellungImBerufBasis.Freiberufler_05.Wert.ToString()));
          efiBedingungList1.Add(new BT_EfiBedingung("Berufsstand", BT_Zugriff.Wert, BT_Vergleich.Gleich, BT_EnumStellungImBerufBasis.FreierMitarbeiter_12.Wert.ToString()));
          BT_BedingungGenerator c = BT_BedingungFabrik.AddPflichtfeld("Berufsstand", BT_Vergleich.Gleich, BT_EnumStellungImBerufBasis.Selbststaendiger_04.Wert.ToString(), "MittelherkuftAngabenZumUnternehmen");
          c.AddBedingungen(BT_Verknuepfung.Oder, efiBedingungList1.ToArray());
          // Extends the same condition to the activity field: mandatory when one of the five
          // self-employed values is chosen, optional otherwise.
          c.AnweisungenTrue.Add(new BT_Anweisung("MittelherkuftAngabenZurTaetigkeit", BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true));
          c.AnweisungenFalse.Add(new BT_Anweisung("MittelherkuftAngabenZurTaetigkeit", BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false));
          _elternInfo.AddBedingung(c);
        }
      }
    }
  }
}
