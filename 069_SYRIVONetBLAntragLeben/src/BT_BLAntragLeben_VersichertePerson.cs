/*
 * Builds the case data for one insured person of a life application and returns it as a list of
 * mixed objects for the Compass case. A person case object is filled with attributes for
 * occupation, marital status, sex, name, ID, nationality, address and age, with fixed defaults
 * where `_voranfrage` is set and data is missing. Then come the occupation objects from
 * BerufFactory, the relation from application to person, and the tariff entries from
 * TarifangabeFactory for each wanted life product, plus extra rider entries built here. A module
 * request for the person is appended to the shared `_posRequests` list.
 */
namespace SYRIVO.Net.BL.AntragLeben
{
  using SYRIVO.Net.BL.Basis;
  using SYRIVO.Net.BL.Compass;
  using SYRIVO.Net.DM.Basis;
  using SYRIVO.Net.DM.Bipro.Allgemein;
  using SYRIVO.Net.DM.Bipro.Datentypen;
  using SYRIVO.Net.DM.Bipro.Kranken;
  using SYRIVO.Net.DM.Bipro.Leben;
  using SYRIVO.Net.DM.Bipro.Partner;
  using SYRIVO.Net.DM.Bipro.Tarifierung;
  using System;
  using System.Collections.Generic;
  using System.Linq;

  public partial class BT_BLAntragLeben
  {
    /// <summary>
    /// The order of the returned list is: the person case object, any occupation objects, the
    /// application-to-person relation, then tariff entries product by product. `_indexVp` drives
    /// both the case object id and the request id.
    /// </summary>
    private List<object> VersichertePersonFactory(ref BT_BLCompassSocket _socketSearch, string antragsID, int _indexVp, string _source, BT_Person _person, ref List<PosRequest> _posRequests, DateTime? _beginn, bool _voranfrage)
    {
      // Fixed amounts for the riders built below: 10 is the single premium and 10000 the sum of
      // the death rider. 3000 is the guaranteed pension of the BU option, and 500 that of the
      // TG6/TS6 rider.
      int weightBuz = 10;
      int weightRente = 10000;
      int weightRenteBanf = 3000;
      int weightNESRente = 500;


      string wert = string.Empty;
      string wert_l = string.Empty;
      string id = string.Empty;

      // Übergebene Person.
      BT_Person person = _person;

      // Return-Wert
      List<object> result = new List<object>();

      // True only if the application has a health product with TG6 or TS6 and that product's first
      // insured person is this person. The health product is only read when HatKranken() holds.
      bool buzWeiterLindern = this.TAA.HatKranken() && (this.TAA.GetKrankenProdukt().HatTG6() || this.TAA.GetKrankenProdukt().HatTS6()) && this.TAA.GetKrankenProdukt().VersichertePerson[0].PartnerID == person.PartnerID;

      CaseObject cVP = CaseObject.VP;
      // The id is "10" followed by the index, so person 1 gets "101" and person 2 gets "102". The
      // relation and every tariff entry refer to this id.
      cVP.Id = "10" + _indexVp.ToString();
      cVP.CaseAttribute = new List<CaseAttribute>();

      #region Erlernter Beruf

      string _beruf = "";
      string _beruf_l = "";
      string _berufs_id = "";

      // With a stored occupation key, the attribute is written with the text and key as given and
      // the extra flag set to true. Without a key, the text is looked up through BerufDb.
      if (person.Berufstaetigkeit != null && !string.IsNullOrEmpty(person.Berufstaetigkeit.Beruf))
      {
          _beruf = person.Berufstaetigkeit.Beruf;
          if (person.Berufstaetigkeit.Berufsschluessel != null)
          {
              _berufs_id = person.Berufstaetigkeit.Berufsschluessel;

              cVP.CaseAttribute.Add(new CaseAttribute("erlernter Beruf", "6", _source, _beruf, _beruf_l, _berufs_id, true));
          }
          else
          {
              this.BerufDb(ref _socketSearch, person.Berufstaetigkeit.Beruf, out wert, out wert_l, out id);
              wert_l = null; // im TAA wird nicht das CP-CaseObject, sondern ein Insert für die entsprechenden Cases erzeugt, daher ist der Langtext nicht erlaubt

              // The attribute is only added when the lookup returns exactly the given text.
              // Otherwise _beruf keeps the input text, but _berufs_id stays empty.
              if (wert == _beruf)
              {
                  // wert_l has been set to null just above, so _beruf_l becomes null here and not
                  // the long text from the lookup.
                  _beruf_l = wert_l;
                  _beruf = wert;
                  _berufs_id = id;
                  cVP.CaseAttribute.Add(new CaseAttribute("erlernter Beruf", "6", _source, wert, wert_l, id)); 
              }
          }
      }
      else if (_voranfrage)
      {
          // For a preliminary inquiry without an occupation, a fixed default occupation is looked
          // up and, if found, stored like a real one.
          _beruf = "Diplom-Ingenieur";
          this.BerufDb(ref _socketSearch, _beruf, out wert, out wert_l, out id);
          wert_l = null; // im TAA wird nicht das CP-CaseObject, sondern ein Insert für die entsprechenden Cases erzeugt, daher ist der Langtext nicht erlaubt

          if (wert == _beruf)
          {
              _beruf_l = wert_l;
              _beruf = wert;
              _berufs_id = id;
              cVP.CaseAttribute.Add(new CaseAttribute("erlernter Beruf", "6", _source, wert, wert_l, id));
          }
      }

      #endregion

      #region Demografische Daten

      FamilienstandDb(person.Familienstand, out wert, out wert_l);
      cVP.CaseAttribute.Add(new CaseAttribute("Familienstand", "78", _source, wert, wert_l, "")); 

      GeschlechtDb(person.Geschlecht, out wert, out wert_l);
      cVP.CaseAttribute.Add(new CaseAttribute("Geschlecht", "73", _source, wert, wert_l, "")); 

      // A person without a name gets a placeholder such as "2. VP" for index 2. The Person-ID
      // attribute is written in both branches, cut to at most 20 characters; a 25-character
      // PartnerID keeps its first 20.
      if(person.NamensString(false).Length > 0)
      {
        cVP.CaseAttribute.Add(new CaseAttribute("Name", "44", _source, this.CompassNamensString(person))); 

      // Der Primärschlüssel ist auf 20 Zeichen begrenzt. In Compass ist aber das Limit teilweise viel höher. Daher den Wert der Eindeutigkeit der Personen abschneiden.
        cVP.CaseAttribute.Add(new CaseAttribute("Person-ID", "307", _source, person.PartnerID.Substring(0, Math.Min(person.PartnerID.Length, 20)))); 
      }
      else
      {
        cVP.CaseAttribute.Add(new CaseAttribute("Name", "44", _source, _indexVp.ToString() + ". VP")); 
        cVP.CaseAttribute.Add(new CaseAttribute("Person-ID", "307", _source, person.PartnerID.Substring(0, Math.Min(person.PartnerID.Length, 20)))); 
      }

      // The aggregate EU/EEA value is not looked up as a nationality; the code falls through to
      // SonstigeStaatsangehoerigkeit instead. The nationality and residence attributes always use
      // source "2", not _source.
      if(person.Staatsangehoerigkeit != null && person.Staatsangehoerigkeit != BT_ST_Laenderkennzeichen.EP_Staat_der_EU_oder_des_EWR)
      {
        this.StaatsangehoerigkeitDb(ref _socketSearch, person.Staatsangehoerigkeit, out wert, out wert_l, out id);
        cVP.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", wert, wert_l, id));
      }
      else if(person.SonstigeStaatsangehoerigkeit != null)
      {
        this.LandDb(ref _socketSearch, person.SonstigeStaatsangehoerigkeit, out wert, out wert_l, out id);
        cVP.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", wert, wert_l, id, true));
      }
      else if(_voranfrage)
      {
        this.LandDb(ref _socketSearch, "Deutschland", out wert, out wert_l, out id);
        cVP.CaseAttribute.Add(new CaseAttribute("Nationalität", "61", "2", wert, wert_l, id));
      }

      // Only the first address is used. An empty postal code there is replaced by a fixed default
      // value.
      if(person.Anschrift != null && person.Anschrift.FirstOrDefault() != null)
      {
        if(person.Anschrift.FirstOrDefault().Postleitzahl != null && person.Anschrift.FirstOrDefault().Postleitzahl.Length > 0)
          cVP.CaseAttribute.Add(new CaseAttribute("Postleitzahl", "288", _source, person.Anschrift.FirstOrDefault().Postleitzahl)); 
        else
          cVP.CaseAttribute.Add(new CaseAttribute("Postleitzahl", "288", _source, "90402")); 

        if (person.Anschrift.FirstOrDefault().Land != null)
        {
          this.LandDb(ref _socketSearch, person.Anschrift.FirstOrDefault().Land.ToString(), out wert, out wert_l, out id);
          cVP.CaseAttribute.Add(new CaseAttribute("Wohnsitz", "176", "2", wert, wert_l, id));
        }
        else if (_voranfrage)
        {
          // Without a country on the address, "Deutschland" is used only for a preliminary
          // inquiry; otherwise no residence attribute is written.
          this.LandDb("Deutschland", out wert, out wert_l, out id);
          cVP.CaseAttribute.Add(new CaseAttribute("Wohnsitz", "176", "2", wert, wert_l, id));
        }
      }
      else if(_voranfrage)
      {
        // With no address at all in a preliminary inquiry, a different fixed postal code is
        // written with an empty source.
        cVP.CaseAttribute.Add(new CaseAttribute("Postleitzahl", "288", "", "90334")); 
        this.LandDb("Deutschland", out wert, out wert_l, out id);
        cVP.CaseAttribute.Add(new CaseAttribute("Wohnsitz", "176", "2", wert, wert_l, id));
      }

      // The age stays 0 when there are no life products, and that 0 is passed to every
      // TarifangabeFactory call below. Otherwise it is the age at the start of the first life
      // product; a missing date counts as DateTime.MinValue.
      int laenge_la = 0;
      if(this.TAA.GetLebenProdukte() != null)
      {
        DM.Bipro.Leben.BT_Produkt p = this.TAA.GetErstesLebenProdultVonTAA();

        laenge_la = BT_AllgemeineFunktionen.Lebensalter(person.Geburtsdatum_DateTime.GetValueOrDefault(), p.Beginn_DateTime.GetValueOrDefault());

        cVP.CaseAttribute.Add(new CaseAttribute("Prüfungsalter (VP)", "901", _source, laenge_la, "Jahr(e)", "16")); 
        cVP.CaseAttribute.Add(new CaseAttribute("Antragstellungsalter", "21", _source, laenge_la, "Jahr(e)", "16")); 
      }
        // The signature and KIZV flags are written with fixed values for every person.
        cVP.CaseAttribute.Add(new CaseAttribute("Unterschrift (j/n)", "81", _source, true)); 
        cVP.CaseAttribute.Add(new CaseAttribute("Unterschrift auffällig (j/n)", "189", _source, false)); 
        cVP.CaseAttribute.Add(new CaseAttribute("Unterschrift ges. Vertreter (j/n)", "98", _source, true)); 
        cVP.CaseAttribute.Add(new CaseAttribute("KIZV Leistungen (j/n)", "52", _source, false)); 

      #endregion Demografische Daten
      result.Add(cVP);

      // Occupation objects are only created when an occupation text is set, including the
      // preliminary default, even when the lookup above did not match.
      if((person != null) && (!String.IsNullOrEmpty(_beruf)))
      {
        result.AddRange(this.BerufFactory(ref _socketSearch, false, _indexVp, cVP.Id, "", person, _beruf, _beruf_l, _berufs_id, ref _posRequests, _beginn));
      }

      CaseObjectRelation com = CaseObjectRelation.Antrag_hat_VP;
      com.From = antragsID;
      com.To = cVP.Id;

      result.Add(com);

      #region Lebenrisiko

      List<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt> plist = this.TAA.GetLebenProdukte();

      // The priority base is 10, or 60 for person 2, and rises by 10 for each product processed.
      // Within a product, each entry adds a running offset. For person 1 with three elements and a
      // death rider, the priorities are 10, 11, 12 and 13, and the next product starts at 20.
      int prio_leben = 10 + (_indexVp==2?50:0);

      // Pro Lebeninsurance in der TAA den Satz erzeugen
      foreach (DM.Bipro.Leben.BT_Produkt p in plist)
      {
        // When no desired Compass product is set, every life product is processed; otherwise only
        // the one with that ID.
        if (this.TAA.GewuenschtesKompassProdukt == null || this.TAA.GewuenschtesKompassProdukt == p.ID) {
          int additional = 0;
          CaseAttribute hv = null;
          CaseAttribute hz = null;
          bool bieneMaja = false;
          // Health-question elements are skipped. The offset rises for every other element, even
          // when no entry is written for it.
          foreach (var element in (p.Elementarprodukt.Where(ep => !(ep is BT_Gesundheitsfragen))))
          {
            bool bieneMajaTarif = false;

            // In a BieneMaja product, each element except work-capacity cover is flagged.
            // bieneMaja remembers for the whole product that at least one element was flagged.
            if (p.IstBieneMaja() && !(element is DM.Bipro.Leben.BT_ArbeitskraftAbsicherung))
            {
              bieneMajaTarif = true;
              bieneMaja = true;
            }

            if (p.IstNES())
              p.HatBuz();
            var hauptvsl = p.GetHauptVersicherung();
            
            // Flagged elements are only written when the main insurance is a
            // JuniorSchutzBriefEinVersorger whose insured person is this person; unflagged
            // elements are always written.
            if (!bieneMajaTarif || (hauptvsl.IstJuniorSchutzBriefEinVersorger() && !(person.PartnerID != hauptvsl.VersichertePerson.PartnerID)))
              result.AddRange(this.TarifangabeFactory(antragsID, cVP.Id, prio_leben + additional, _source, laenge_la, element, bieneMajaTarif, ref hv, ref hz, buzWeiterLindern));
            additional++;
          }
          // The death rider is only added for person 1. It needs hv and hz to be filled by an
          // earlier entry and an elementary product with survivor pension.
          if (_indexVp == 1 && hv != null && hz != null && p.Elementarprodukt.Where(_e => _e is DM.Bipro.Leben.BT_Elementarprodukt && (_e as DM.Bipro.Leben.BT_Elementarprodukt).HatHinterbliebenenrente()).Any())
          {
            // A death cover ending at age 65, with a single premium of 10 and a sum of 10000 paid
            // as a pension.
            BT_TodesfallAbsicherung re = new BT_TodesfallAbsicherung
            {
              Produktgruppe = BT_ST_Produktgruppe.Todesfallversicherung,
              Bezeichnung = p.GetHauptVersicherung().Bezeichnung,
              VersichertePerson = new DM.Bipro.Leben.BT_VersichertePerson { PartnerID = person.PartnerID },
              Endalter = 65,
              Beginn_DateTime = p.Beginn_DateTime,
            };
            // The term is derived from the end age first, because the premium and the benefit
            // below copy re.Dauer.
            re.SetDauerAusEndalter(this.PartnerListe.ToList());
            re.AblaufDatumAktualisieren();
            re.IstHauptversicherung = false;
            re.Beitrag.Add(new BT_Beitrag { ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, Betrag = weightBuz, Dauer = re.Dauer, Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6 });
            var zu = new BT_VersicherungssummeOderLeistung
            {
              ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
              Wert = weightRente,
              Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
              Dauer = re.Dauer,
              Auszahlungsweise = BT_ST_Zahlungsweise.Rente,
            };
            // hv and hz are clones of the attributes that the last TarifangabeFactory call
            // returned through ref. The rider gets them with a changed type and id. The rider is
            // only built when at least one tariff entry has been written first.
            var vp2 = hv.Clone();
            (vp2.CaseAttributeValue[0].Item as DBRefValue).Name = "Risikoversicherung";
            (vp2.CaseAttributeValue[0].Item as DBRefValue).Id = "8";
            var vz2 = hz.Clone();
            (vz2.CaseAttributeValue[0].Item as DBRefValue).Name = "Einzelleben";
            (vz2.CaseAttributeValue[0].Item as DBRefValue).Id = "3";
            // The benefit is added to the rider after the cloned attributes have been renamed, and
            // both go into the same factory call.
            re.VersicherungssummeOderLeistung.Add(zu);
            result.AddRange(this.TarifangabeFactory(antragsID, cVP.Id, prio_leben + additional, _source, laenge_la, re, false, ref vp2, ref vz2, false));
            additional++;
          }

          DM.Bipro.Leben.BT_Elementarprodukt hvsl = p.GetHauptVersicherung();
          if (bieneMaja)
          {
            // This is the opposite of the condition at the element loop. When the flagged elements
            // were not written for this person, a BU option with a guaranteed pension of 3000 and
            // premium 0 is added instead.
            if (!hvsl.IstJuniorSchutzBriefEinVersorger() || person.PartnerID != hvsl.VersichertePerson.PartnerID)
            {
              // hv and hz are cleared so that this entry does not reuse the attributes handed back
              // by earlier entries.
              hv = null;
              hz = null;
              var ab = new BT_ArbeitskraftAbsicherung
              {
                Produktgruppe = BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung,
                Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente,
                Bezeichnung = "BU-Option ",
                VersichertePerson = new DM.Bipro.Leben.BT_VersichertePerson { PartnerID = person.PartnerID },
                Endalter = 65,
                Beginn_DateTime = p.Beginn_DateTime,
              };
              ab.SetDauerAusEndalter(this.PartnerListe.ToList());
              ab.AblaufDatumAktualisieren();
              ab.IstHauptversicherung = false;
              ab.Beitrag.Add(new BT_Beitrag { ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, Betrag = 0, Dauer = ab.Dauer, Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6 });
              ab.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, Wert = weightRenteBanf, Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, Dauer = ab.Dauer, Auszahlungsweise = default(BT_ST_Zahlungsweise) });

              result.AddRange(this.TarifangabeFactory(antragsID, cVP.Id, prio_leben + additional, _source, laenge_la, ab, true, ref hv, ref hz, false));
              additional++;
            }
          }

          // A disability rider named after the health tariff is added for each processed product.
          // It ends at the end age of the main insurance and has a pension of 500.
          if (buzWeiterLindern)
          {
            hv = null;
            hz = null;
            var ab = new BT_ArbeitskraftAbsicherung
            {
              Produktgruppe = BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung,
              Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente,
              Bezeichnung = this.TAA.GetKrankenProdukt().HatTG6() ? "TG6" : "TS6",
              VersichertePerson = new DM.Bipro.Leben.BT_VersichertePerson { PartnerID = person.PartnerID },
              Endalter = hvsl.Endalter,
              Beginn_DateTime = p.Beginn_DateTime,
            };
            ab.SetDauerAusEndalter(this.PartnerListe.ToList());
            ab.AblaufDatumAktualisieren();
            ab.IstHauptversicherung = false;
            ab.Beitrag.Add(new BT_Beitrag { ArtID = BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01, Betrag = 0, Dauer = ab.Dauer, Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6 });
            ab.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung { ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, Wert = weightNESRente, Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20, Dauer = ab.Dauer, Auszahlungsweise = default(BT_ST_Zahlungsweise) });

            result.AddRange(this.TarifangabeFactory(antragsID, cVP.Id, prio_leben + additional, _source, laenge_la, ab, false, ref hv, ref hz, false));
            additional++;
          }
          // Products skipped by the desired-product check do not raise the priority base.
          prio_leben += 10;
        }
      }

      // One request per person; its id is "900" followed by the index, so person 1 gets "9001". It
      // is linked to the person case object by its id.
      PosRequest pr = new PosRequest();
      pr.ModuleId = "100000119";
      pr.Id = "900" + _indexVp.ToString();
      pr.RelatedCaseObject = cVP.Id;
      pr.SuppressedByResult = PosRequestSuppressedByResult.cheap;
      pr.GeneratedInSource = "2";
      pr.ModuleName = "Fin Allgemeines Modul";

      // The request goes into the caller's list, not into the returned result.
      _posRequests.Add(pr);

      #endregion
      return result;
    }
  }
}
