/*
 * Maps a person's health insurance to one of two fixed choices, statutory and private, each using
 * the same string as key and display text. Create turns a key or a person into a choice, and Set
 * writes a chosen key back onto the person. Alle and Liste give the choices in the same order for
 * selection lists. Each access to Gesetzlich or Privat builds a new instance, so choices are
 * compared by key, not by reference.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.SteuerRechner
{
  public class BT_KrankenversicherungInfo : BT_InfoBasis
  {
    private BT_KrankenversicherungInfo(string _schluessel, string _text)
      : base(_text)
    {
      Schluessel = _schluessel;
    }

    public BT_AuswahlEintrag<string> AuswahlEintrag
    {
      get
      {
        return new BT_AuswahlEintrag<string>(Schluessel, Text);
      }
    }

    public string Schluessel { get; set; }


    public static BT_KrankenversicherungInfo Gesetzlich
    {
      get
      {
        return new BT_KrankenversicherungInfo("Gesetzlich", "Gesetzlich");
      }
    }

    public static BT_KrankenversicherungInfo Privat
    {
      get
      {
        return new BT_KrankenversicherungInfo("Privat", "Privat");
      }
    }

    public static IEnumerable<BT_KrankenversicherungInfo> Alle()
    {
      yield return Gesetzlich;
      yield return Privat;
    }

    /// <summary>
    /// Blank keys and keys that match no choice both yield null.
    /// </summary>
    public static BT_KrankenversicherungInfo Create(string _schluessel)
    {
      if (string.IsNullOrWhiteSpace(_schluessel))
      {
        return null;
      }
      else
      {
        return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
      }
    }

    /// <summary>
    /// The comparison with true makes a null answer count as not statutory. Statutory is checked
    /// first, so it wins if both checks hold.
    /// </summary>
    public static BT_KrankenversicherungInfo Create(BT_Person _person)
    {
      if (_person == null)
      {
        return null;
      }
      else if (_person.IstGesetzlichKrankenVersichert() == true)
      {
        return Gesetzlich;
      }
      else if (_person.IstPrivatKrankenVersichert())
      {
        return Privat;
      }
      else
      {
        return null;
      }
    }

    public static void Set(string _schluessel, BT_Person _person)
    {
      if (_person == null)
      {
        return;
      }

      // Created up front because each branch below can write to this object.
      if (_person.GesetzlicheKrankenversicherung == null)
        _person.GesetzlicheKrankenversicherung = new BT_GesetzlicheKrankenversicherung();

      if (_schluessel == Gesetzlich.Schluessel)
      {
        _person.SetGesetzlichKrankenVersichert(true);
        _person.GesetzlicheKrankenversicherung.Pflichtig = null;
        // The rate is looked up from the person's tax date and self-employment flag.
        _person.SetZalrorixBeitragssatz(BT_SozVers.BeitragssatzKV(_person.GetSteuerTermin(), _person.IstSelbststaendig()));
      }
      else if (_schluessel == Privat.Schluessel)
      {
        _person.GesetzlicheKrankenversicherung.GesetzlichVersichert = false;
        _person.SetPrivatKrankenVersichert(null, null, null);
      }
      else
      {
        // Any other key, including null, leaves the insurance kind unset.
        _person.GesetzlicheKrankenversicherung.GesetzlichVersichert = null;
      }
    }

    /// <summary>
    /// Same order as Alle.
    /// </summary>
    public static IEnumerable<BT_AuswahlEintrag<string>> Liste()
    {
      yield return Gesetzlich.AuswahlEintrag;
      yield return Privat.AuswahlEintrag;
    }


  }
}
