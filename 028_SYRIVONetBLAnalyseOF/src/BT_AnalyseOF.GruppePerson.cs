/*
 * Builds the tree of input fields for the personal-data part of the analysis: one expander holds a
 * customer group and a partner group, the customer group nests a housing/property/leisure
 * subgroup, and a separate expander holds one group per child. Each field is added with a getter
 * delegate such as GetWertPersoenlicheDaten, GetWertBesitzWohnen or GetWertBesitzSonstiges that
 * supplies its value. Dependent fields start with the Unsichtbar mark unless their yes/no field is
 * exactly true, and a DelUnsichtbar condition on that yes/no field is added to the group. Two
 * helpers report whether any contracts of certain kinds exist.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.AnalyseOF
{
  public partial class BT_AnalyseOF : SYRIVO.Net.BL.Versorgungsanalyse.BT_Versorgungsanalyse
  {
    #region Methoden

    /// <summary>
    /// Returns true as soon as any of the four branches (property, liability, health, accident) has
    /// composite contracts for AnalysePartnerDatenKunde; returns false when that data is null or
    /// every query is empty.
    /// </summary>
    private bool HatVertragHabUndGut()
    {
      if (AnalysePartnerDatenKunde != null)
      {
        if (BT_Versorgungsanalyse.GetKompositVertraege(AnalysePartnerDatenKunde, BT_GruppeRisikoSparte.Sachversicherung).Any())
        {
          return true;
        }
        if (BT_Versorgungsanalyse.GetKompositVertraege(AnalysePartnerDatenKunde, BT_GruppeRisikoSparte.Haftpflicht).Any())
        {
          return true;
        }
        if (BT_Versorgungsanalyse.GetKompositVertraege(AnalysePartnerDatenKunde, BT_GruppeRisikoSparte.Krankenversicherung).Any())
        {
          return true;
        }
        if (BT_Versorgungsanalyse.GetKompositVertraege(AnalysePartnerDatenKunde, BT_GruppeRisikoSparte.Unfallversicherung).Any())
        {
          return true;
        }

        return false;
      }
      return false;
    }
    /// <summary>
    /// Short-circuits on the first non-empty source among contracts, private supplementary policies
    /// and capital contracts; returns false only when all three are empty.
    /// </summary>
    private bool HatVertragZukunft()
    {
      if (GetVertraege().Any())
      {
        return true;
      }
      if (GetPrivateZusatzversicherungen().Any())
      {
        return true;
      }
      if (GetAlleKapitalVertraege().Any())
      {
        return true;
      }
      return false;
    }

    #region EfisPersoenlicheDaten

    /// <summary>
    /// The customer group is built as mandatory and the partner group as optional. The partner
    /// group is built even when no spouse exists, because GetGruppePerson accepts a null person.
    /// The display-text conditions are added afterwards and use the keys "GrpKunde" and
    /// "GrpPartner", which GetGruppePerson assigns.
    /// </summary>
    private BT_ErfassungsfeldInfo GetExpanderPersonen(bool pruefen)
    {
      var kunde = KundeAlsPerson;
      var ehepartner = EhegatteBzwLebenspartner;
      
      var expander = new BT_ErfassungsfeldInfo("GrpPerson", "Persönliche Daten");

      expander.Add(GetGruppePerson(kunde, true, BT_PersonArt.Kunde, pruefen));
      expander.Add(GetGruppePerson(ehepartner, false, BT_PersonArt.Partner, pruefen));

      AddBedigungenAnzeigeTextVornameNameZusatz(expander, "GrpKunde", "Kunde ");
      AddBedigungenAnzeigeTextVornameNameZusatz(expander, "GrpPartner", "Partner ");

      return expander;
    }

    /// <summary>
    /// Any personArt other than Kunde, including null, produces the partner group. When person is
    /// null, only the heading is filled, plus the extra partner field for a partner group.
    /// </summary>
    private BT_ErfassungsfeldInfo GetGruppePerson(BT_Person person, bool pflichtfeld, BT_PersonArt? personArt, bool pruefen)
    {
      var gruppe = new BT_ErfassungsfeldInfo();

      #region Gruppierung / Trennung

      if (BT_PersonArt.Kunde == personArt)
      {
        gruppe.Schluessel = "GrpKunde";
        gruppe.AnzeigeText = GetAnzeigenameDerPerson(person, "Kunde");
      }
      else
      {
        gruppe.Schluessel = "GrpPartner";
        gruppe.AnzeigeText = GetAnzeigenameDerPerson(person, "Partner");

        #region Weitere Eingaben zum Ehegatten
        
        // Runs before the null check on person, so the partner group always gets this field, even
        // without a spouse.
        BT_AnalyseEfiFactory.WeitereEingabePartner.AddTo(gruppe, person, GetWertPersoenlicheDaten);

        #endregion
      }

      #endregion

      if (person != null)
      {
        CreateEfiPersoenlicheDaten(gruppe, person, personArt, pflichtfeld);

        if (BT_PersonArt.Kunde == personArt)
        {
          // Street and postal address fields are added only for the customer.
          CreateEfiStrasseHausnr(gruppe, person);
          BlBasisOf.LandPlzOrtEfisHinzufuegen(person, gruppe, pflichtfeld, true, false, false, false, false);
        }

        BT_AnalyseEfiFactory.Bundesland.UpdatePflichtFeld(pflichtfeld).AddTo(gruppe, person, GetWertPersoenlicheDaten);

        #region Zivilstand

        BT_AnalyseEfiFactory.Familienstand.UpdatePflichtFeld(pflichtfeld).AddTo(gruppe, person, GetWertPersoenlicheDaten);

        #endregion

        #region Berufsgruppe und Berufsbezeichnung

        BT_AnalyseEfiFactory.Beruf(person, pflichtfeld, true).AddTo(gruppe, person, GetWertPersoenlicheDaten);
        // For the partner, job position is always mandatory whatever pflichtfeld says.
        // GetExpanderPersonen passes false for the partner, yet this field is still mandatory. For
        // the customer it follows pflichtfeld.
        BT_AnalyseEfiFactory.StellungImBeruf(personArt, false).UpdatePflichtFeld(BT_PersonArt.Partner == personArt ? true : pflichtfeld).AddTo(gruppe, person, GetWertPersoenlicheDaten);
        BT_AnalyseEfiFactory.Arbeitgeber.AddTo(gruppe, person, GetWertPersoenlicheDaten);

        #endregion

        #region Kundenkontakt

        if (BT_PersonArt.Kunde == personArt)
        {
          BlBasisOf.Telefon1FuerPersonHinzufuegen(person, gruppe);
          BlBasisOf.Telefon2FuerPersonHinzufuegen(person, gruppe);
          BT_AnalyseEfiFactory.Email.AddTo(gruppe, person, GetWertPersoenlicheDaten);

          // Only the customer group gets the nested housing/property/leisure subgroup; the partner
          // gets a single hobby field instead.
          gruppe.Add(GetGruppeEigentumHobbyFreizeit(person));
        }
        else
        {
          BT_AnalyseEfiFactory.HobbyPartner.AddTo(gruppe, person, GetWertPersoenlicheDaten);
        }

        #endregion
      }

      #region Prüfen

      // Checks run only on request and only for an existing person. The job check's message is
      // attached to the child field keyed "PersBeruf".
      if (pruefen && person != null)
      {
        var meldung = BT_LebenBerufe.PruefeBeruf(person);
        if (meldung != null)
        {
          gruppe.KindInfos.FirstOrDefault(x => x.Schluessel == "PersBeruf").AddMeldung(meldung);
        }
        if (BT_PersonArt.Partner == personArt)
        {
          if (person.IstBeamter())
          {
            // The key from the GebDat factory is only used to find the birth-date field already in
            // the group; if no such field is found, nothing changes.
            BT_ErfassungsfeldInfo gebInfo = gruppe.KindInfos.FirstOrDefault(x => x.Schluessel == BT_AnalyseEfiFactory.GebDat(personArt).Schluessel);
            if (gebInfo != null)
            {
              // Beamte müssen ein Geburtsdatum auswählen
              gebInfo.PflichtFeld = true;
            }
          }
        }
      }

      #endregion

      return gruppe;
    }

    #endregion

    #region Wohnen / Eigentum / Freizeit

    private BT_ErfassungsfeldInfo GetGruppeEigentumHobbyFreizeit(BT_Person person)
    {
      // The four sections are added in this order, and the fields appear in the expander in that
      // order.
      var expander = BT_ErfassungsfeldFabrik.InfoOberpunkt("GrpBesitzSonstiges", "Wohnen / Eigentum / Freizeit");

      #region Wohnsituation des Kunden (für Gebäude-Bereich)

      AddEfisWohnsituation(expander);

      #endregion
      #region vermietete Immobilien

      AddEfisVermieteteImmobilien(expander);
      
      #endregion
      #region Eigentum

      AddEfisBesitz(expander);

      #endregion
      #region Hobbys

      AddEfisHobby(expander);

      #endregion

      return expander;
    }

    #region Abschnitt Wohnsituation - für Gebäude-Bereich

    private void AddEfisWohnsituation(BT_ErfassungsfeldInfo gruppeWohnen)
    {
      var wohnen = Wohnsituation;
      var analyse = Analyse;
      // Without an analysis no fields are added at all.
      if (analyse == null)
      {
        return;
      }

      #region Wohnsituation

      BT_AnalyseEfiFactory.Wohnsituation.AddTo(gruppeWohnen, GetWertBesitzWohnen);
      BT_AnalyseEfiFactory.Wohnflaeche.AddTo(gruppeWohnen, GetWertBesitzWohnen);

      // For a tenant, the stored building data is cleared: building type and value info are
      // refilled with null, value and oil tank are nulled, and the planned new build is switched
      // off with its sum cleared. The method then returns, so tenants see only housing situation
      // and living area.
      if (wohnen != null && wohnen.Eigentum == BT_ST_Gebaeudeeigentum.Mieter)
      {
        BT_ImmoblienTypInfo.FuelleWohnsituation(null, Analyse);
        BT_GebaeudeWertInfo.FuelleBipro(null, Analyse);

        wohnen.Wert = null;
        wohnen.OeltankVorhanden = null;
        analyse.SetGeplanterNeubau(false);
        // Read again after being switched off; the result may be null and is checked.
        var gNeubau = analyse.GetGeplanterNeubau(false);
        if (gNeubau != null)
        {
          gNeubau.Bausumme = null;
        }
        return;
      }

      #endregion

      BT_AnalyseEfiFactory.Gebaeudetyp.UpdatePflichtFeld(false).AddTo(gruppeWohnen, GetWertBesitzWohnen);

      #region OEltank

      var wohnenOeltankJN = BT_ErfassungsfeldFabrik.InfoBool("WohnenOeltankJN", "Öltank im Haus").AddTo(gruppeWohnen, GetWertBesitzWohnen);
      var wohnenOeltankLiter = BT_ErfassungsfeldFabrik.InfoInt("WohnenOeltankLiter", "Fassungsvermögen").SetEinheit("Liter").AddTo(gruppeWohnen,GetWertBesitzWohnen);
      // Any value other than true, including null, hides the tank capacity field at build time.
      var boolOeltankJN = wohnenOeltankJN.Wert;
      if (boolOeltankJN != true)
      {
        wohnenOeltankLiter.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
      }
      gruppeWohnen.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("WohnenOeltankJN", BT_Vergleich.Gleich, true, "WohnenOeltankLiter"));

      #endregion
      #region geplante Neubauten

      // Unlike the other yes/no fields, this one is added with the SetWertEfiBesitzSonstiges
      // setter and extra arguments.
      var wohnenNeubauGeplantJN = BT_ErfassungsfeldFabrik.InfoBool("WohnenNeubauGeplantJN", "Neubau geplant").AddTo(gruppeWohnen, GetWertBesitzWohnen, false, SetWertEfiBesitzSonstiges, true);
      // Year is capped at 9999, and the format "###0" shows it without thousands separators.
      var wohnenNeubauGeplantJahr = BT_ErfassungsfeldFabrik.InfoInt("WohnenNeubauGeplantJahr", "im Jahr").SetAnzeigeFormat("###0").SetMax(9999).AddTo(gruppeWohnen, GetWertBesitzWohnen);
      var wohnenNeubauGeplantSumme = BT_ErfassungsfeldFabrik.InfoDecimalEuro("WohnenNeubauGeplantSumme", "Voraussichtliche Bausumme").SetAnzeigeFormat("#,##0").AddTo(gruppeWohnen, GetWertBesitzWohnen);
      var boolNeubauGeplantJN = wohnenNeubauGeplantJN.Wert;
      if (boolNeubauGeplantJN != true)
      {
        wohnenNeubauGeplantJahr.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
        wohnenNeubauGeplantSumme.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
      }
      gruppeWohnen.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("WohnenNeubauGeplantJN", BT_Vergleich.Gleich, true, "WohnenNeubauGeplantJahr", "WohnenNeubauGeplantSumme"));

      #endregion
    }

    #endregion
    #region Abschnitt vermietete Immobilien

    private void AddEfisVermieteteImmobilien(BT_ErfassungsfeldInfo expander)
    {
      // Without an analysis no fields are added.
      var analyse = Analyse;
      if (analyse == null)
      {
        return;
      }

      var efiVermieteteImmobilie = BT_AnalyseEfiFactory.BesitzImmobilieJaNein;
      efiVermieteteImmobilie.AddTo(expander, GetWertBesitzSonstiges, SetWertEfiBesitzSonstiges, true);

      #region alle vorhandenen Immobilien hinzufügen

      BT_ErfassungsfeldInfo<string> efiTypBesitzImmobilie = null;
      var index = 0;
      var boxBesitzImmobilie = analyse.AbfrageVermieteteImmobilien();
      // When rented properties exist, the yes/no question is hidden. Each property gets its own
      // type selection keyed "BesitzImmobilieTyp" plus a running index from 0.
      if (boxBesitzImmobilie != null && boxBesitzImmobilie.Any())
      {
        efiVermieteteImmobilie.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

        foreach (var immoblie in boxBesitzImmobilie)
        {
          efiTypBesitzImmobilie = new BT_ErfassungsfeldInfo<string>
          {
            Schluessel = "BesitzImmobilieTyp" + index,
            AuswahlListe = BT_ImmoblienTypInfo.ListeVermieteteImmobilie(),
            UpdateNoetig = true
          };

          // The delete entry is offered only when there are at least two properties, so a single
          // remaining property cannot be removed through its list.
          if (boxBesitzImmobilie.Count() > 1)
          {
            efiTypBesitzImmobilie.AuswahlListe.Add(BT_InfoBasis.LoeschenAuswahlEintrag);
          }

          efiTypBesitzImmobilie.AddTo(expander, immoblie, GetWertVermieteteImmobilie);

          index++;
        }
      }

      #endregion
      #region leere Auswahlbox für neue Immobilie

      // A blank selection for a further property is appended when no properties exist or the last
      // one already has a value. Example: two properties give keys Typ0 and Typ1, and if Typ1 has
      // a value a blank Typ2 follows. If Typ1 has no value, no blank box is added.
      if ((efiTypBesitzImmobilie == null) || efiTypBesitzImmobilie.HatWert())
      {
        if (index > 0)
          efiVermieteteImmobilie.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

        efiTypBesitzImmobilie = new BT_ErfassungsfeldInfo<string>
        {
          Schluessel = "BesitzImmobilieTyp" + index,
          AuswahlListe = BT_ImmoblienTypInfo.ListeVermieteteImmobilie(),
          UpdateNoetig = true
        };
        efiTypBesitzImmobilie.AddTo(expander, null, GetWertVermieteteImmobilie);

        // With no existing properties, the blank box is Typ0. It is hidden unless the yes/no field
        // is true, and a condition keyed "BesitzImmobilieJN" is tied to it.
        if (index == 0)
        {
          if (efiVermieteteImmobilie.Wert != true)
          {
            efiTypBesitzImmobilie.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
          }
          expander.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("BesitzImmobilieJN", BT_Vergleich.Gleich, true, "BesitzImmobilieTyp0"));
        }
      }

      #endregion
    }

    #endregion
    #region Besitz Eigentum

    private void AddEfisBesitz(BT_ErfassungsfeldInfo expander)
    {
      // Eight independent yes/no fields with no dependent fields, all read through
      // GetWertBesitzSonstiges.
      BT_ErfassungsfeldFabrik.InfoBool("BesitzAutoJN", "Auto").AddTo(expander, GetWertBesitzSonstiges);
      BT_ErfassungsfeldFabrik.InfoBool("BesitzOldtimerJN", "Oldtimer").AddTo(expander, GetWertBesitzSonstiges);
      BT_ErfassungsfeldFabrik.InfoBool("BesitzMotorradJN", "Motorrad").AddTo(expander, GetWertBesitzSonstiges);
      BT_ErfassungsfeldFabrik.InfoBool("BesitzMopedJN", "Moped").AddTo(expander, GetWertBesitzSonstiges);
      BT_ErfassungsfeldFabrik.InfoBool("BesitzPferdJN", "Pferd").AddTo(expander, GetWertBesitzSonstiges);
      BT_ErfassungsfeldFabrik.InfoBool("BesitzHundJN", "Hund").AddTo(expander, GetWertBesitzSonstiges);
      BT_ErfassungsfeldFabrik.InfoBool("BesitzSportbootJN", "Sportboot (Motor- oder Segelboot)").AddTo(expander, GetWertBesitzSonstiges);
      BT_ErfassungsfeldFabrik.InfoBool("HobbyJagdJN", "Ich / wir gehen zur Jagd").AddTo(expander, GetWertBesitzSonstiges);
    }

    #endregion
    #region Hobby bzw. weiteres Hobby

    private void AddEfisHobby(BT_ErfassungsfeldInfo expander)
    {
      var hobbySonstigesJN = BT_ErfassungsfeldFabrik.InfoBool("HobbySonstigesJN", "Zusätzliche Hobbys").AddTo(expander, GetWertBesitzSonstiges);
      var hobbySonstigesText = BT_ErfassungsfeldFabrik.InfoString("HobbySonstigesText").AddTo(expander, GetWertBesitzSonstiges);
      // The free-text hobby field is hidden unless the yes/no field is exactly true.
      if (hobbySonstigesJN.Wert != true)
      {
        hobbySonstigesText.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
      }
      expander.AddBedingung(BT_BedingungFabrik.DelUnsichtbar("HobbySonstigesJN", BT_Vergleich.Gleich, true, "HobbySonstigesText"));
    }

    #endregion

    #endregion

    private BT_ErfassungsfeldInfo GetExpanderKinder()
    {
      var expander = new BT_ErfassungsfeldInfo();
      expander.Schluessel = "GrpKinder";
      expander.AnzeigeText = "Kinder";

      // With no children, one empty child group is still added so a first child can be entered.
      if (AnzahlKinder == 0)
      {
        expander.Add(GetGruppeKind(null, null));
      }
      else
      {
        for (int i = 0; i < AnzahlKinder; i++)
        {
          // The children list is fetched and walked again on every pass. The "as" cast yields null
          // for any element that is not a BT_Person, and GetGruppeKind then receives null.
          var kind = Daten.GetKinder(Kunde.PartnerID).ElementAt(i) as BT_Person;
          expander.Add(GetGruppeKind(kind, i));
          AddBedigungenAnzeigeTextVornameNameZusatz(expander, "GrpKind" + i, "Kind ");
        }
      }

      // The last child group, or the single empty one when there are no children, is passed to
      // ExpanderAufklappen together with the expander's key.
      var kid = expander.KindInfos.LastOrDefault();
      ExpanderAufklappen(kid, expander.Schluessel);

      return expander;
    }


    #endregion
  }
}
