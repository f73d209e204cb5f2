/*
 * Maps legal forms to a fixed set of six entries, each pairing display text, a key and a
 * BT_ST_Rechtsform value. The key is the enum member's name. The constructor is private, so only
 * these static instances exist. The Create overloads look an entry up by key, by enum value or by
 * partner kind. Alle yields the six in a fixed order, and AuswahlListe uses that order.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.Basis {
  public class BT_RechtsformInfo : BT_InfoMitSchluessel {
    public readonly static BT_RechtsformInfo Aktiengesellschaft = new BT_RechtsformInfo("Aktiengesellschaft" , BT_ST_Rechtsform.AKaktienRechtlSelbstaendigeStiftungEG.ToString(), BT_ST_Rechtsform.AKaktienRechtlSelbstaendigeStiftungEG);
    public readonly static BT_RechtsformInfo Einzelkaufmann = new BT_RechtsformInfo("Einzelkaufmann/-frau", BT_ST_Rechtsform.Einzelkaufmann.ToString(), BT_ST_Rechtsform.Einzelkaufmann);
    public readonly static BT_RechtsformInfo GmbH = new BT_RechtsformInfo("GmbH", BT_ST_Rechtsform.GmbH_05.ToString(), BT_ST_Rechtsform.GmbH_05);
    public readonly static BT_RechtsformInfo GmbHUndCoKG = new BT_RechtsformInfo("GmbH & Co. KG", BT_ST_Rechtsform.GmbHCoKG_07.ToString(), BT_ST_Rechtsform.GmbHCoKG_07);
    public readonly static BT_RechtsformInfo KG = new BT_RechtsformInfo("KG", BT_ST_Rechtsform.KG_04.ToString(), BT_ST_Rechtsform.KG_04);
    public readonly static BT_RechtsformInfo OHG = new BT_RechtsformInfo("OHG", BT_ST_Rechtsform.OHG_03.ToString(), BT_ST_Rechtsform.OHG_03);

    private BT_RechtsformInfo(string _text, string _schluessel, BT_ST_Rechtsform _rechtsform ) : base( _text, _schluessel) {
      Rechtsform = _rechtsform;
    }

    public BT_ST_Rechtsform Rechtsform { get; private set; }

    public static BT_RechtsformInfo Create(string _text) {
      BT_RechtsformInfo info = null;
      if (!String.IsNullOrEmpty(_text)) {
        // Matches against Schluessel, the enum name, not the display text. For example "GmbH_05"
        // finds GmbH, but "GmbH" returns null. Null or empty input returns null without searching.
        info = Alle().FirstOrDefault(item => item.Schluessel == _text);
      }

      return info;
    }

    public static BT_RechtsformInfo Create(BT_ST_Rechtsform _rechtsform) {
      // Returns null for any enum value not among the six.
      return Alle().FirstOrDefault(item => item.Rechtsform == _rechtsform);
    }

    public static BT_RechtsformInfo Create(SYRIVO.Net.DM.Bipro.Partner.BT_Partner _partner) {
      // Every BT_Person maps to Einzelkaufmann. A BT_JuristischePerson maps through its Rechtsform
      // when set. Anything else, including null, yields null.
      if (_partner is SYRIVO.Net.DM.Bipro.Partner.BT_Person)
        return Create(SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Rechtsform.Einzelkaufmann);

      SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson _jv = _partner as SYRIVO.Net.DM.Bipro.Partner.BT_JuristischePerson;
      if (_jv != null) {
        if (_jv.Rechtsform != null)
          return Create(_jv.Rechtsform.Value);
      }

      return null;
    }

    public static IEnumerable<BT_RechtsformInfo> Alle() {
      yield return Aktiengesellschaft;
      yield return Einzelkaufmann;
      yield return GmbH;
      yield return GmbHUndCoKG;
      yield return KG;
      yield return OHG;
    }

    /// <summary>
    /// Builds one selection entry per instance through the inherited AuswahlEintrag, in Alle order.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> AuswahlListe() {
      return Alle().Select( item => item.AuswahlEintrag()).ToList();
    }
  }
}
