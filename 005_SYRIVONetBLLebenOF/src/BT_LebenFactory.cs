/*
 * Builds ready-to-use life-insurance calculators and the Antrag objects behind them. Most Create
 * methods follow one pattern: a new BT_Antrag gets a new person and a sales product with a life
 * product. A main elementary product is linked to that person by PartnerID, the same person
 * becomes policyholder, and the current tariff generation goes on the last sales product. The
 * calculator is then constructed around that Antrag. Init methods return only the Antrag, so
 * callers can supply their own person or analysis data. Standard methods return preset elementary
 * products, and GetVoreinstellungsdaten fetches or creates the preset record whose options several
 * builders switch on.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF.Rechner.AbgeltungssteuerRechner;
using SYRIVO.Net.BL.LebenOF.Rechner.BasisRente;
using SYRIVO.Net.BL.LebenOF.Rechner.BeamtenDarlehen;
using SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge;
using SYRIVO.Net.BL.LebenOF.Rechner.BieneMaja;
using SYRIVO.Net.BL.LebenOF.Rechner.BU;
using SYRIVO.Net.BL.LebenOF.Rechner.Grundfaehigkeit;
using SYRIVO.Net.BL.LebenOF.Rechner.Kapitalisierungstarife;
using SYRIVO.Net.BL.LebenOF.Rechner.Kapitaltarife;
using SYRIVO.Net.BL.LebenOF.Rechner.KompassArbeitskraft;
using SYRIVO.Net.BL.LebenOF.Rechner.PflegeRente;
using SYRIVO.Net.BL.LebenOF.Rechner.PrivateRente;
using SYRIVO.Net.BL.LebenOF.Rechner.Produktsuche;
using SYRIVO.Net.BL.LebenOF.Rechner.Risikotarife;
using SYRIVO.Net.BL.LebenOF.Rechner.SchwereErkrankung;
using SYRIVO.Net.BL.LebenOF.Rechner.Sterbegeld;
using SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage;
using SYRIVO.Net.BL.LebenOF.Rechner.ZulagenRente;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
  /// <summary>
  /// Methoden zum Erstellen von Objekten.
  /// Jede Methode hat eine Kategorie. 
  /// Die hier relevante Kategorie hat den Namen OF, was für Objekte Factory steht und bescheibt das Erstellen von Objekten. 
  /// </summary>
  public class BT_LebenFactory
  {


    /// <summary>
    /// Erstellt ein neues Produkt, welches in den Imports verwendet wird.
    /// </summary>
    public static BT_Produkt NeuesLebenProdukt
    {
      // Each read builds a new product with a new GUID and nothing is cached, so every read gives
      // a separate instance with its own ID.
      get
      {
        BT_Produkt _produkt = new BT_Produkt();
        _produkt.ID = Guid.NewGuid().ToString();
        _produkt.Sparte = BT_ST_Sparte.Leben_010;
        _produkt.DynamikAusVoreinstellungen = true;
        return _produkt;
      }
    }

    /// <summary>
    /// Holt die Voreinstellung des Bipro-Antrags oder legt sie an.
    /// </summary>
    /// <param name="_gevo"></param>
    /// <returns></returns>
    public static BT_Voreinstellung GetVoreinstellungsdaten(BT_Geschaeftsvorgang _gevo)
    {
      // Makes sure a preset record exists before the lookup. If the additional data holds no
      // BT_Voreinstellung, an empty one is appended. A second call therefore finds and returns
      // that same object instead of adding another.
      if (!_gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Voreinstellung>().Any())
      {
        _gevo.ZusaetzlicheGeschaeftsvorgangDaten.Add(new BT_Voreinstellung());
      }

      // If several preset records are present, the first one in list order is returned.
      return _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Voreinstellung>().FirstOrDefault();
    }

      /// <summary>
    /// Rechner Kompass Arbeitskraft
    /// </summary>
    /// <returns></returns>
    public static BT_KompassArbeitskraftRechner CreateKompassArbeitskraft()
    {
      BT_Antrag tTAA = new BT_Antrag();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      // The argument 2 is passed as given. The loop below fills whatever Leben products the Antrag
      // reports after this call.
      tTAA.NeuesVerkaufsproduktUndLebenProdukt(2);

      // Each product gets its own new Arbeitskraftabsicherung instance, and all of them are bound
      // to the single person, so changing one product's element does not touch another's.
      foreach (BT_Produkt produkt in tTAA.GetLebenProdukte())
      {
        BT_ArbeitskraftAbsicherung einkommen = StandardArbeitskraftabsicherung();
        einkommen.SetVersichertePerson(versichertePerson);
        produkt.Elementarprodukt.Add(einkommen);
      }

      // The calculator is constructed here, before the policyholder and tariff generation are
      // written onto the same tTAA object.
      BT_KompassArbeitskraftRechner tRechner = new BT_KompassArbeitskraftRechner(tTAA);

      tTAA.SetVersicherungsNehmer(versichertePerson);
      // Only the last sales product receives the tariff generation.
      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

      return tRechner;
    }

    /// <summary>
    /// Daten für einer Arbeitskraftabsicherung, die jedes Produkt benötigt.
    /// </summary>
    /// <returns></returns>
    public static BT_ArbeitskraftAbsicherung StandardArbeitskraftabsicherung()
    {
      BT_ArbeitskraftAbsicherung toHaupt = new BT_ArbeitskraftAbsicherung();
      toHaupt.IstHauptversicherung = true;
      // Bezeichnung holds the text "NULL", not a null reference, so a null check on it finds a
      // value.
      toHaupt.Bezeichnung = "NULL";
      return toHaupt;
    }

    /// <summary>
    /// Rechner Produktsuche
    /// </summary>
    /// <returns></returns>
    public static BT_ProduktsucheModul CreateProduktsucheRechner()
    {
      BT_Antrag tTAA = new BT_Antrag();
      // Unlike the other builders, no person, policyholder or elementary product is added here.
      // The search module gets the Antrag with only its sales product and tariff generation.
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();
      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

      BT_ProduktsucheModul tRechner = new BT_ProduktsucheModul(tTAA);
      return tRechner;
    }

    /// <summary>
    /// Rechner Berufsunfaehigkeit
    /// </summary>
    /// <returns></returns>
    public static BT_BerufsunfaehigkeitRechner CreateBerufsunfaehigkeit()
    {
      // With no type given, the NullAuswahl key is used; the calculator sets its preset product line.
      return CreateBerufsunfaehigkeit(BT_BUProduktlinieInfo.NullAuswahl.Schluessel);
    }
    /// <summary>
    /// Builds the BU calculator for a product line key. FuelleBiPro fills the first product of the
    /// new sales product according to _typ. Then every death-cover and work-ability element is
    /// bound to the new person, and that person becomes policyholder.
    /// </summary>
    public static BT_BerufsunfaehigkeitRechner CreateBerufsunfaehigkeit(string _typ)
    {
      BT_Antrag tTAA = new BT_Antrag();
      BT_Person person = tTAA.NeuePersonErstellenUndHinzufuegen();

      tTAA.NeuesVerkaufsproduktUndLebenProdukt();

      // FirstOrDefault gives null when the sales product has no product, and the as-cast gives
      // null when the first one is not a BT_Produkt. Both cases end in the exception below instead
      // of a later null dereference.
      BT_Produkt tp = tTAA.Verkaufsprodukt.Last().Produkt.FirstOrDefault() as BT_Produkt;
      if (tp == null)
      {
        throw new Exception("Fehler beim Erstellen von BT_LebenProdukt in CreateBerufsunfaehigkeit!");
      }
      // Fills the product from the requested type key. The ref lets the call replace tp, so the loop
      // below works on whatever tp holds afterwards.
      BT_BUProduktlinieInfo.FuelleBiPro(_typ, ref tp, person, tTAA, null, false);

      // This object only carries the person's PartnerID into the loop. It is not attached to any
      // element itself: each element gets its own new instance, or keeps its existing one with the
      // ID replaced.
      BT_VersichertePerson versichertePerson = new BT_VersichertePerson() { PartnerID = person.PartnerID };

      // An element that FuelleBiPro left without an insured person gets a new one. An element that
      // already has one keeps that object, but its PartnerID is replaced. Either way every covered
      // element ends up pointing at the same partner, and other element types are not changed.
      foreach (BT_Elementarprodukt element in tp.Elementarprodukt)
      {
        if (element is BT_TodesfallAbsicherung)
        {
          if ((element as BT_TodesfallAbsicherung).VersichertePerson == null)
          {
            (element as BT_TodesfallAbsicherung).VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
          }
          else
          {
            (element as BT_TodesfallAbsicherung).VersichertePerson.PartnerID = versichertePerson.PartnerID;
          }
        }
        if (element is BT_ArbeitskraftAbsicherung)
        {
          if ((element as BT_ArbeitskraftAbsicherung).VersichertePerson == null)
          {
            (element as BT_ArbeitskraftAbsicherung).VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
          }
          else
          {
            (element as BT_ArbeitskraftAbsicherung).VersichertePerson.PartnerID = versichertePerson.PartnerID;
          }
        }
      }

      // The BT_Person itself, not the helper object above, becomes policyholder.
      tTAA.SetVersicherungsNehmer(person);


      BT_BerufsunfaehigkeitRechner tRechner = new BT_BerufsunfaehigkeitRechner(tTAA);

      // The calculator already exists at this point; the tariff generation is set afterwards on
      // the same Antrag it was given.
      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);
      return tRechner;
    }


    /// <summary>
    /// Rechner Grundfaehigkeit
    /// </summary>
    /// <returns></returns>
    public static BT_GrundfaehigkeitRechner CreateGrundfaehigkeit()
    {
      BT_Antrag tTAA = new BT_Antrag();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();

      BT_ArbeitskraftAbsicherung tep = new BT_ArbeitskraftAbsicherung();
      tep.IstHauptversicherung = true;
      tep.Produktgruppe = BT_ST_Produktgruppe.Taetigkeitsunfaehigkeitsversicherung;
      // The insured person is linked only through a new BT_VersichertePerson carrying the
      // PartnerID, not through the person object.
      tep.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
      // The element goes into the last product of the last sales product, the one
      // NeuesVerkaufsproduktUndLebenProdukt provided.
      tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt.Add(tep);


      tTAA.SetVersicherungsNehmer(versichertePerson);
      BT_GrundfaehigkeitRechner tRechner = new BT_GrundfaehigkeitRechner(tTAA);

      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);
      return tRechner;
    }

    /// <summary>
    /// Rechner Schwere Erkrankung
    /// </summary>
    /// <returns></returns>
    public static BT_DreadDiseaseRechner ErstelleDreadDiseaseRechner()
    {
      BT_Antrag tTAA = new BT_Antrag();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();

      BT_SchwereErkrankungAbsicherung tep = new BT_SchwereErkrankungAbsicherung();
      tep.Produktgruppe = BT_ST_Produktgruppe.Dread_disease;
      tep.IstHauptversicherung = true;
      tep.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
      tep.ProduktAttributHinzufuegen(BT_ST_Produktattribut.BeitragskalkulationOhneUAP);
      tep.ProduktAttributHinzufuegen(BT_ST_Produktattribut.IstPersonZuKrankNachSchlaganfall);
      // The same group company is set on the element here and on its product two lines below, so
      // both levels carry the same value.
      tep.SetKonzernGesellschaft(BT_ST_Konzerngesellschaft.NorraDor.ToString());
      var prd = tTAA.Verkaufsprodukt.Last().Produkt.Last();
      prd.Elementarprodukt.Add(tep);
      prd.SetKonzernGesellschaft(BT_ST_Konzerngesellschaft.NorraDor.ToString());
      // The new person is both insured person and policyholder.
      tTAA.SetVersicherungsNehmer(versichertePerson);

      BT_DreadDiseaseRechner tRechner = new BT_DreadDiseaseRechner(tTAA);

      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);
      return tRechner;
    }

    /// <summary>
    /// Rechner Private Rente
    /// </summary>
    /// <returns></returns>
    public static BT_PrivateRenteRechner CreatePrivateRente()
    {
      BT_Antrag tTAA = new BT_Antrag();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();

      BT_Rente tep = new BT_Rente();
      tep.Produktgruppe = BT_ST_Produktgruppe.Rentenversicherung;
      tep.IstHauptversicherung = true;
      tep.Ablaufmanagement = false;
      tep.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
      // AufgeschobeneRente marks this Rente as deferred before the calculator sees it.
      tep.ProduktAttributHinzufuegen(BT_ST_Produktattribut.AufgeschobeneRente);
      tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt.Add(tep);
      tTAA.SetVersicherungsNehmer(versichertePerson);

      BT_PrivateRenteRechner tRechner = new BT_PrivateRenteRechner(tTAA);

      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

      // The presets are fetched, or created if absent, only after the calculator exists.
      // PflegeOption is then switched on in the Antrag's preset record.
      BT_Voreinstellung voreinstellungsdaten = GetVoreinstellungsdaten(tTAA);

      if (voreinstellungsdaten != null)
      {
        voreinstellungsdaten.PflegeOption = true;
      }
      return tRechner;
    }


    /// <summary>
    /// Erstellt ein Leben-Produkt und einen Antrag.
    /// </summary>
    /// <returns></returns>
    public static BT_Antrag InitZulagenRenteAntrag()
    {
      // Both nulls select the defaults. A new person becomes insured person and policyholder, and
      // null analysis data is passed on to SetAnalyseDaten as it is.
      return InitZulagenRenteAntrag(null, null);
    }

    /// <summary>
    /// Erstellt ein Leben-Produkt und einen Antrag.
    /// </summary>
    /// <returns></returns>
    public static BT_Antrag InitZulagenRenteAntrag(BT_Person _person, BT_AnalyseDaten _analyseDaten)
    {
      BT_Person versichertePerson;

      BT_Antrag tTAA = new BT_Antrag();
      // The analysis data is attached before any person or product is created.
      tTAA.SetAnalyseDaten(_analyseDaten);

      if (_person == null)
      {
        versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      }
      else
      {
        versichertePerson = _person;
        // A given person is added to Partner only if no partner with the same PartnerID is there
        // yet, so passing an already known person creates no duplicate entry.
        if (!tTAA.Partner.Exists(_pers => _pers.PartnerID == versichertePerson.PartnerID))
        {
          tTAA.Partner.Add(_person);
        }
      }

      tTAA.NeuesVerkaufsproduktUndLebenProdukt();

      BT_ZulagenRente toHaupt = StandardZulagenRente();
      // The same person is bound as insured person and then set as policyholder.
      toHaupt.SetVersichertePerson(versichertePerson);
      tTAA.SetVersicherungsNehmer(versichertePerson);

      tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt.Add(toHaupt);
      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

      // BUZ and PflegeOption are switched on in the presets, so the returned Antrag starts with
      // both options selected.
      BT_Voreinstellung voreinstellungsdaten = GetVoreinstellungsdaten(tTAA);

      if (voreinstellungsdaten != null)
      {
        voreinstellungsdaten.BUZ = true;
        voreinstellungsdaten.PflegeOption = true;
      }
      return tTAA;
    }


    /// <summary>
    /// Rechner Zulagenrente
    /// </summary>
    /// <returns></returns>
    public static BT_ZulagenRenteRechner CreateZulagenRente()
    {
      return new BT_ZulagenRenteRechner(InitZulagenRenteAntrag()); 
    }
    /// <summary>
    /// Same as the parameterless overload, but the given person becomes insured person and
    /// policyholder; no analysis data is attached.
    /// </summary>
    public static BT_ZulagenRenteRechner CreateZulagenRente(BT_Person _person)
    {
      return new BT_ZulagenRenteRechner(InitZulagenRenteAntrag(_person, null));
    }

    /// <summary>
    /// An existing TAA is wrapped as it is. Null yields a calculator over a bare new Antrag,
    /// without the person, product and presets that the parameterless overload adds.
    /// </summary>
    public static BT_ZulagenRenteRechner CreateZulagenRente(BT_TAA _taa)
    {
      if (_taa == null)
      {
        return new BT_ZulagenRenteRechner(new BT_Antrag());
      }
      return new BT_ZulagenRenteRechner(_taa);
    }


      /// <summary>
    /// Rechner Zulagenrente
    /// </summary>
    /// <returns></returns>
    public static BT_ZulagenRente StandardZulagenRente(bool _ohneProduktattribute = false)
    {
      BT_ZulagenRente toHaupt = new BT_ZulagenRente() { Ablaufmanagement = false };
      toHaupt.Produktgruppe = BT_ST_Produktgruppe.Rentenversicherung;
      toHaupt.IstHauptversicherung = true;
      // The attribute list is replaced only when _ohneProduktattribute is false. With true, the
      // list stays as the new BT_ZulagenRente created it.
      if (!_ohneProduktattribute)
      {
        toHaupt.Produktattribut = new BT_List<BT_ST_Produktattribut>() { BT_ST_Produktattribut.StaatlichgefoerderteVersicherung,
                                                                         BT_ST_Produktattribut.BeitragsbefreiungDurchBerufsunfaehigkeitsversicherung,
                                                                         BT_ST_Produktattribut.Riesterrente_20};
      }
      // ZulagenDaten is set in both cases, so every element returned here has it, with
      // Foerderungsberechtigung set to Unmittelbar.
      toHaupt.ZulagenDaten = new BT_ZulagenDaten();
      toHaupt.ZulagenDaten.Foerderungsberechtigung = BT_ST_Foerderungsberechtigung.Unmittelbar;

      return toHaupt;
    }


      /// <summary>
    /// Rechner Basisrente
    /// </summary>
    /// <returns></returns>
    public static BT_BasisRenteRechner CreateBasisRente()
    {
      BT_Antrag tTAA = new BT_Antrag();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();

      BT_Rente toHaupt = new BT_Rente() { Ablaufmanagement = false };
      toHaupt.Produktgruppe = BT_ST_Produktgruppe.Rentenversicherung;
      toHaupt.IstHauptversicherung = true;
      // The attribute list is replaced, not extended; after this line it holds exactly these two
      // values.
      toHaupt.Produktattribut = new BT_List<BT_ST_Produktattribut>() { BT_ST_Produktattribut.Basisrente_21,
                                                                       BT_ST_Produktattribut.BeitragsbefreiungDurchBerufsunfaehigkeitsversicherung };
      
      toHaupt.SetVersichertePerson(versichertePerson);
      tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt.Add(toHaupt);
      tTAA.SetVersicherungsNehmer(versichertePerson);
      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

      // The presets get BUZ, Todesfallschutz and PflegeOption, one more option than the
      // Zulagenrente builder switches on.
      BT_Voreinstellung voreinstellungsdaten = GetVoreinstellungsdaten(tTAA);

      if (voreinstellungsdaten != null)
      {
        voreinstellungsdaten.BUZ = true;
        voreinstellungsdaten.Todesfallschutz = true;
        voreinstellungsdaten.PflegeOption = true;
      }

      // Here the calculator is built last, after the presets and the tariff generation are already
      // in place.
      BT_BasisRenteRechner tRechner = new BT_BasisRenteRechner(tTAA);
      return tRechner;
    }


    /// <summary>
    /// Rechner BieneMaja
    /// </summary>
    /// <returns></returns>
    public static BT_BieneMajaRechner CreateBieneMajaRechnerRente(BT_Antrag _antrag)
    {
      // The caller's Antrag is used as it is; only the calculator's presets are adjusted.
      BT_BieneMajaRechner tRechner = new BT_BieneMajaRechner(_antrag);

      // The presets are read from the calculator rather than through GetVoreinstellungsdaten. Both
      // flags are set only when that property is not null.
      if (tRechner.Voreinstellungsdaten != null)
      {
        tRechner.Voreinstellungsdaten.UnfallSchutz = true;
        tRechner.Voreinstellungsdaten.KrankenSchutz = true;
      }

      return tRechner;
    }

    /// <summary>
    /// Default chain: the preset Rente from StandardBieneMajaRente goes into a new Antrag with new
    /// persons, and the calculator built on it gets accident and health cover switched on.
    /// </summary>
    public static BT_BieneMajaRechner CreateBieneMajaRechnerRente()
    {
      return CreateBieneMajaRechnerRente(InitBieneMajaAntrag(null, null, StandardBieneMajaRente()));
    }

    /// <summary>
    /// Rechner BieneMaja
    /// </summary>
    /// <returns></returns>
    public static BT_Antrag InitBieneMajaAntrag(BT_Person _person, BT_AnalyseDaten _analyseDaten, SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt _elementarprodukt)
    {
      BT_Antrag tTAA = new BT_Antrag();
      // The analysis data is attached before persons and products are created; null is passed
      // through as given.
      tTAA.SetAnalyseDaten(_analyseDaten);
      
      // vp is always a newly created person and becomes the insured person, whatever _person
      // holds.
      var vp = tTAA.NeuePersonErstellenUndHinzufuegen();
      // With _person null, a second new person is created as policyholder, so the Antrag then has
      // two persons. Otherwise _person becomes policyholder, while vp stays the insured person.
      tTAA.SetVersicherungsNehmer(_person == null ? tTAA.NeuePersonErstellenUndHinzufuegen() : _person);
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();

      var tep = _elementarprodukt;
      // The passed element is bound to vp and appended to the last product of the last sales
      // product.
      tep.SetVersichertePerson(vp);

      tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt.Add(tep);
      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

      return tTAA;
    }


    /// <summary>
    /// Rechner BieneMaja
    /// </summary>
    /// <returns></returns>
    public static BT_ArbeitskraftAbsicherung StandardBieneMajaArbeitskraftabsicherung()
    {
      BT_ArbeitskraftAbsicherung tbu = new BT_ArbeitskraftAbsicherung();
      tbu.IstHauptversicherung = true;
      // Each call generates a new GUID as ID, so repeated calls give elements with different IDs.
      tbu.ID = Guid.NewGuid().ToString();
      tbu.Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente;
      tbu.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
      tbu.Produktgruppe = BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung;
      // The attribute list is replaced with exactly these two values.
      tbu.Produktattribut = new BT_List<BT_ST_Produktattribut>(){BT_ST_Produktattribut.Kinderversorgung_06,
                                                               BT_ST_Produktattribut.Konkreter_Verweisungsberuf};
      tbu.BeitragsrueckgewaehrAusVoreinstellungen = true;
      tbu.BeitragserhaltungsgarantieAusVoreinstellungen = true;

      return tbu;
    }


    /// <summary>
    /// Rechner BieneMaja
    /// </summary>
    /// <returns></returns>
    public static BT_Rente StandardBieneMajaRente()
    {
      BT_Rente ts = new BT_Rente();
      ts.IstHauptversicherung = true;
      // Each call generates a new GUID as ID, as in the work-ability preset above.
      ts.ID = Guid.NewGuid().ToString();
      ts.Produktgruppe = BT_ST_Produktgruppe.Rentenversicherung;
      ts.Tarifstufe = null;
      ts.MitversichertePerson = null;
      // The attribute list holds only Kinderversorgung_06 after this assignment.
      ts.Produktattribut = new BT_List<BT_ST_Produktattribut>() { BT_ST_Produktattribut.Kinderversorgung_06 };
      ts.DynamikAusVoreinstellungen = true;
      
      return ts;
    }
    
    
    /// <summary>
    /// Rechner KapitaltarifeRechner
    /// </summary>
    /// <returns></returns>
    public static BT_KapitaltarifeRechner CreateKapitaltarifeRechner()
    {
      BT_Antrag tTAA = new BT_Antrag();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();
          
      BT_KapitalbildendeVersicherung tp = new BT_KapitalbildendeVersicherung();//Leben Teil

      tp.Produktgruppe = BT_ST_Produktgruppe.Kapitallebensversicherung;
      tp.IstHauptversicherung = true;   
      // The insured person is linked by PartnerID through a new BT_VersichertePerson.
      tp.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
      tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt.Add(tp);
      tTAA.SetVersicherungsNehmer(versichertePerson);

      BT_KapitaltarifeRechner tRechner = new BT_KapitaltarifeRechner(tTAA);

      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);
      return tRechner;
    }


    /// <summary>
    /// Rechner Risikotarife
    /// </summary>
    public static BT_RisikotarifeRechner CreateRisikotarifeRechner()
    {
      BT_Antrag tTAA = new BT_Antrag();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();

      BT_TodesfallAbsicherung tp = new BT_TodesfallAbsicherung();//Leben Teil

      tp.Produktgruppe = BT_ST_Produktgruppe.Todesfallversicherung;
      tp.IstHauptversicherung = true;
      tp.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
      // Three attributes are added to the death cover before it joins the product.
      tp.ProduktAttributHinzufuegen(BT_ST_Produktattribut.TROP);
      tp.ProduktAttributHinzufuegen(BT_ST_Produktattribut.NPS);
      tp.ProduktAttributHinzufuegen(BT_ST_Produktattribut.BeitragskalkulationOhneUAP);
      tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt.Add(tp);
      tTAA.SetVersicherungsNehmer(versichertePerson);

      BT_RisikotarifeRechner tRechner = new BT_RisikotarifeRechner(tTAA);

      // Voreinstellungsdaten is used here without a null check, so the calculator constructor must
      // provide it. The line switches on insuring a further person.
      tRechner.Voreinstellungsdaten.WeiterePersonMitversichern = true;

      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);
      return tRechner;
    }


    /// <summary>
    /// Rechner Pflegerente
    /// </summary>
    /// <returns></returns>
    public static BT_Antrag InitPflegeRenteAntrag()
    {
      // Null selects a newly created person as insured person and policyholder.
      return InitPflegeRenteAntrag(null);
    }

    /// <summary>
    /// Rechner Pflegerente
    /// </summary>
    /// <returns></returns>
    public static BT_Antrag InitPflegeRenteAntrag(BT_Person _person)
    {
      BT_Antrag tTAA = new BT_Antrag();

      BT_Person versichertePerson;
      if (_person == null)
      {
        versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      }
      else
      {
        versichertePerson = _person;
        // Unlike InitZulagenRenteAntrag, the given person is added here without checking Partner
        // for an existing PartnerID.
        tTAA.Partner.Add(_person);
      }

      tTAA.NeuesVerkaufsproduktUndLebenProdukt();

      BT_PflegeAbsicherung toHaupt = StandardPflegeRente();
      // The preset Pflege element carries no insured person of its own; it is bound here before it
      // is added.
      toHaupt.SetVersichertePerson(versichertePerson);
      tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt.Add(toHaupt);
      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);
      tTAA.SetVersicherungsNehmer(versichertePerson);
      return tTAA;
    }


    /// <summary>
    /// Rechner Pflegerente
    /// </summary>
    /// <returns></returns>
    public static BT_PflegeRenteRechner CreatePflegeRente()
    {
      BT_PflegeRenteRechner tRechner = new BT_PflegeRenteRechner(InitPflegeRenteAntrag());

      return tRechner;
    }


    /// <summary>
    /// Rechner Pflegerente
    /// </summary>
    /// <returns></returns>
    public static BT_PflegeAbsicherung StandardPflegeRente()
    {
      BT_PflegeAbsicherung tp = new BT_PflegeAbsicherung();//Leben Teil
      tp.Produktgruppe = BT_ST_Produktgruppe.Pflegeversicherung;
      tp.IstHauptversicherung = true;
      // Six attributes replace the list. StandardPflegeRente sets no insured person;
      // InitPflegeRenteAntrag binds one afterwards.
      tp.Produktattribut = new BT_List<BT_ST_Produktattribut>() 
      {
        BT_ST_Produktattribut.AnbietermeldungOff,
        BT_ST_Produktattribut.AnpassungsoptionVorhanden,
        BT_ST_Produktattribut.AnpassungsoptionKeineWartezeit,
        BT_ST_Produktattribut.BeitragsbefreiungDurchBerufsunfaehigkeitsversicherung,
        BT_ST_Produktattribut.AufgeschobeneRente,
        BT_ST_Produktattribut.BGV25
      };
      
      return tp;
    }


    /// <summary>
    /// Rechner Kapitalisierungstarif
    /// </summary>
    /// <returns></returns>
    public static BT_Antrag InitKapitalisierungstarifAntrag()
    {
      return InitKapitalisierungstarifAntrag(null);
    }

    /// <summary>
    /// Rechner Kapitalisierungstarif
    /// </summary>
    /// <returns></returns>
    public static BT_Antrag InitKapitalisierungstarifAntrag(BT_Person _person)
    {
      BT_Antrag tTAA = new BT_Antrag();

      BT_Person versichertePerson;
      if (_person == null)
      {
        versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      }
      else
      {
        versichertePerson = _person;
        // As in InitPflegeRenteAntrag, the given person is added without a duplicate check.
        tTAA.Partner.Add(_person);
      }

      tTAA.NeuesVerkaufsproduktUndLebenProdukt();
      // This builder takes the product through GetErstesLebenProdukt. The group company is set on
      // that product only, not on the element.
      var tp = tTAA.GetErstesLebenProdukt();
      tp.SetKonzernGesellschaft(BT_ST_Konzerngesellschaft.NorraDor.ToString());
      // The element is created with the main-cover flag and the Kapitalisierungsprodukt group
      // already set in the initializer.
      BT_KapitalbildendeVersicherung toHaupt = new BT_KapitalbildendeVersicherung() { IstHauptversicherung = true, Produktgruppe = BT_ST_Produktgruppe.Kapitalisierungsprodukt };
      toHaupt.SetVersichertePerson(versichertePerson);
      tTAA.SetVersicherungsNehmer(versichertePerson);
      tp.Elementarprodukt.Add(toHaupt);

      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);
      return tTAA;
    }


    /// <summary>
    /// Rechner Kapitalisierungstarif
    /// </summary>
    /// <returns></returns>
    public static BT_KapitalisierungstarifRechner CreateKapitalisierungstarif()
    {
      return new BT_KapitalisierungstarifRechner(InitKapitalisierungstarifAntrag());
    }

    /// <summary>
    /// Rechner Bestattungsvorsorge
    /// </summary>
    /// <returns></returns>
    public static BT_BestattungsvorsorgeRechner CreateBestattungsvorsorge()
    {
      BT_Antrag tTAA = new BT_Antrag();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();

      // tuteState is the element list of the last product of the last sales product; the main
      // element is added through it.
      BT_List<BT_Elementarprodukt> tuteState = tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt;

      // No Produktgruppe is set here, unlike in the Kapitaltarife builder.
      BT_KapitalbildendeVersicherung toHaupt = new BT_KapitalbildendeVersicherung();
      toHaupt.IstHauptversicherung = true;
      toHaupt.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
      tuteState.Add(toHaupt);

      tTAA.SetVersicherungsNehmer(versichertePerson);

      BT_BestattungsvorsorgeRechner tRechner = new BT_BestattungsvorsorgeRechner(tTAA);

      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);
      // IstProduktBl is set on the calculator after construction. CreateSterbegeld builds the same
      // Antrag and sets the same flag; the two builders differ only in the calculator type.
      tRechner.IstProduktBl = true;
      return tRechner;
    }

        /// <summary>
    /// Rechner Sterbegeld
    /// </summary>
    /// <returns></returns>
    public static BT_SterbegeldRechner CreateSterbegeld()
    {
      BT_Antrag tTAA = new BT_Antrag();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();

      BT_List<BT_Elementarprodukt> tuteState = tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt;

      BT_KapitalbildendeVersicherung toHaupt = new BT_KapitalbildendeVersicherung();
      toHaupt.IstHauptversicherung = true;
      toHaupt.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
      tuteState.Add(toHaupt);

      tTAA.SetVersicherungsNehmer(versichertePerson);

      BT_SterbegeldRechner tRechner = new BT_SterbegeldRechner(tTAA);

      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

      tRechner.IstProduktBl = true;
      return tRechner;
    }

    /// <summary>
    /// Rechner Beamte
    /// </summary>
    /// <returns></returns>
    public static BT_BeamtenDarlehensRechner CreateBeamtenDarlehensRechner()
    {
      BT_Antrag tTAA = new BT_Antrag();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();

      BT_List<BT_Elementarprodukt> tuteState = tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt;
      // This Rente gets only the main-cover flag, with no product group or attributes.
      BT_Rente toHaupt = new BT_Rente() { IstHauptversicherung = true };
      toHaupt.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
      tuteState.Add(toHaupt);
      tTAA.SetVersicherungsNehmer(versichertePerson);
      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

      // The calculator is built last, after the policyholder and tariff generation are set.
      return new BT_BeamtenDarlehensRechner(tTAA);
    }



    /// <summary>
    /// ABGELTUNGSSTEUER RECHNER
    /// </summary>
    /// <returns></returns>
    public static BT_AbgeltungssteuerRechnerOF CreateAbgeltungssteuerRechner()
    {
      BT_Antrag tTAA = new BT_Antrag();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();

      BT_List<BT_Elementarprodukt> tuteState = tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt;
      BT_Rente toHaupt = new BT_Rente() { IstHauptversicherung = true };
      toHaupt.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
      tuteState.Add(toHaupt);
      tTAA.SetVersicherungsNehmer(versichertePerson);
      
      // zusätzliches Fondsprodukt
      BT_Fondsanlage tFondspflicht = new BT_Fondsanlage();
      // The fund element gets no insured person and is not marked as main cover here. It sits next
      // to the Rente in the same product, so that product holds both elements.
      tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt.Add(tFondspflicht);

      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

      return new BT_AbgeltungssteuerRechnerOF(tTAA); 
    }
    /// <summary>
    /// Für interne Berechnung
    /// </summary>
    public static BT_AbgeltungssteuerRechnerOF CreateAbgeltungssteuerRechnerFuerTempBerechnung(string _dummy = null)
    {
      BT_Antrag tTAA = new BT_Antrag();
      BT_Person versichertePerson = tTAA.NeuePersonErstellenUndHinzufuegen();
      tTAA.NeuesVerkaufsproduktUndLebenProdukt();

      BT_List<BT_Elementarprodukt> tuteState = tTAA.Verkaufsprodukt.Last().Produkt.Last().Elementarprodukt;
      var tRente = new BT_Rente() { IstHauptversicherung = true };
      // The attribute list is replaced with exactly these five values; the builder above sets no
      // attributes at all.
      tRente.Produktattribut = new BT_List<BT_ST_Produktattribut>() 
                                       {
                                         BT_ST_Produktattribut.AufgeschobeneRente,
                                         BT_ST_Produktattribut.BeitragskalkulationOhneUAP,
                                         BT_ST_Produktattribut.StaatlichgefoerderteVersicherung_AltZertifiziert,
                                         BT_ST_Produktattribut.Riesterrente_20,
                                         BT_ST_Produktattribut.BeitragsbefreiungDurchBerufsunfaehigkeitsversicherung,
                                       };
      
      // The preferred payment mode is fixed to quarterly, and the surplus after benefit to dynamic
      // bonus pension, so every call yields the same settings.
      tRente.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Vierteljaehrlich_4;
      tRente.UeberschussverwendungNachLeistung = BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14;
      tRente.VersichertePerson = new BT_VersichertePerson() { PartnerID = versichertePerson.PartnerID };
      tuteState.Add(tRente);
      tTAA.SetVersicherungsNehmer(versichertePerson);
      
      tTAA.Verkaufsprodukt.Last().SetTarifgeneration(BT_LebenBasis.AktuelleTarifgeneration);

      return new BT_AbgeltungssteuerRechnerOF(tTAA);
    }

    public static BT_VorabanfrageRechner CreateVorabanfrageRechner()
    {

      // A bare Antrag is passed: no person, product, preset or tariff generation is added here.
      BT_Antrag tTAA = new BT_Antrag();

      return new BT_VorabanfrageRechner(tTAA);
    }
  }

}
