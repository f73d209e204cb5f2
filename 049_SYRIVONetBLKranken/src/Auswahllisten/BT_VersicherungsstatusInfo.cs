/*
 * Offers two fixed statuses for compulsory statutory insurance, one with and one without
 * child-benefit eligibility, matched by their display text. Create(BT_Person) derives the status
 * from the person's statutory insurance and tax child data, and FuelleBipro writes a chosen status
 * back into those same data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
  public class BT_VersicherungsstatusInfo : BT_InfoBasis
  {
    public BT_VersicherungsstatusInfo(string _text, bool _kindergeldberechtigt, bool _pflichtversichert)
      : base(_text)
    {
      this.Kindergeldberechtigt = _kindergeldberechtigt;
      this.Pflichtversichert = _pflichtversichert;
    }
    public bool Kindergeldberechtigt { get; set; }
    public bool Pflichtversichert { get; set; }

    public static BT_VersicherungsstatusInfo MitKindergeldberechtigung
    {
      get 
      {
        // Each access builds a new instance, so entries are compared by Text or flags, never by
        // reference.
        return new BT_VersicherungsstatusInfo("pflichtversichert mit grundsätzlicher Kindergeldberechtigung", true, true); 
      }
    }

    public static BT_VersicherungsstatusInfo OhneKindergeldberechtigung
    {
      get
      {
        return new BT_VersicherungsstatusInfo("pflichtversichert ohne Kindergeldberechtigung", false, true);
      }
    }

    public static IEnumerable<BT_VersicherungsstatusInfo> Alle()
    {
      yield return MitKindergeldberechtigung;
      yield return OhneKindergeldberechtigung;
    }

    public static BT_VersicherungsstatusInfo Create(string _text)
    {
      if (String.IsNullOrEmpty(_text))
        return null;
      // Exact text match; an empty or null text returns null before the search.
      return Alle().FirstOrDefault(_info => _info.Text == _text);
    }

    public static BT_VersicherungsstatusInfo Create(BT_Person _person)
    {
      if (_person == null)
        return null;

      if (_person.GesetzlicheKrankenversicherung != null)
      {
        // Eligibility counts as true when at least one tax child exists and the first one has a
        // non-empty child benefit number; both entries are compulsory, so a person not marked
        // Pflichtig gets null.
        return Alle().FirstOrDefault(_info => _info.Kindergeldberechtigt == (_person.ZusaetzlichePartnerdaten.OfType<BT_SteuerlichesKind>().Count() > 0 &&
                                                                            !String.IsNullOrEmpty(_person.ZusaetzlichePartnerdaten.OfType<BT_SteuerlichesKind>().FirstOrDefault().Kindergeldnummer)) &&
                                                                            _info.Pflichtversichert == _person.GesetzlicheKrankenversicherung.Pflichtig);
      }
      // Without statutory insurance data no status is derived.
      return null;
    }

    public static void FuelleBipro(BT_Person _person, string _text)
    {
      if (_person == null)
        return;
      BT_VersicherungsstatusInfo eintrag = Create(_text);
      if (eintrag == null)
        return;

      if (eintrag.Kindergeldberechtigt)
      {
        if (_person.ZusaetzlichePartnerdaten.OfType<BT_SteuerlichesKind>().Count() == 0)
          _person.ZusaetzlichePartnerdaten.Add(new BT_SteuerlichesKind());
        // A non-empty number is set so that Create(BT_Person) reads eligibility back as true.
        _person.ZusaetzlichePartnerdaten.OfType<BT_SteuerlichesKind>().FirstOrDefault().Kindergeldnummer = "000";
      }
      else if (!eintrag.Kindergeldberechtigt)
      {
        // Removes every tax child entry, which makes Create(BT_Person) report no eligibility.
        _person.ZusaetzlichePartnerdaten.RemoveAll(_eintrag => _eintrag is BT_SteuerlichesKind);
      }
      if (_person.GesetzlicheKrankenversicherung == null)
        _person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();
      // The statutory insurance object is created on demand and then always gets the entry's
      // Pflichtig flag.
      _person.GesetzlicheKrankenversicherung.Pflichtig = eintrag.Pflichtversichert;
    }

    public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
    {
      yield return MitKindergeldberechtigung.AuswahlEintrag();
      yield return OhneKindergeldberechtigung.AuswahlEintrag();
    }
  }
}
