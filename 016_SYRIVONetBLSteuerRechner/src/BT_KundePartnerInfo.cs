/*
 * Models whom a child's tax or Riester assignment points to (the customer, the spouse or partner,
 * or, in the tax analysis, no child benefit) as selectable entries keyed by the BT_VP member name
 * or "null". Three fixed lists set which choices a dialog offers: outside the analyses, in the tax
 * analysis and in the Riester analysis. One Create overload turns a chosen key back into an entry.
 * The other reads the current choice from a child's stored BT_SteuerlichesKind by comparing
 * PartnerIDs. FuelleBipro writes a chosen key back, clearing or creating the assignment and, in
 * the tax analysis, setting the child benefit flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.SteuerRechner
{
  public class BT_KundePartnerInfo : BT_InfoMitSchluessel
  {
    public BT_VP? Zuordnung { get; private set; }

    /// <summary>
    /// The key is the enum member name, so Ehegatte, Partner and Lebenspartner all share the key
    /// "Partner" and differ only in text, while KeinKindergeld gets the key "null".
    /// </summary>
    private BT_KundePartnerInfo(string text, BT_VP? zuordnung) : base(text, zuordnung != null ? zuordnung.ToString() : "null")
    {
      Zuordnung = zuordnung;
    }

    /// <summary>
    /// Each access builds a new instance; Create finds entries by Schluessel, not by reference.
    /// </summary>
    public static BT_KundePartnerInfo Kunde
    {
      get { return new BT_KundePartnerInfo("Kunde", BT_VP.Kunde); }
    }

    public static BT_KundePartnerInfo Ehegatte
    {
      get { return new BT_KundePartnerInfo("Ehegatte", BT_VP.Partner); }
    }

    public static BT_KundePartnerInfo Partner
    {
      get { return new BT_KundePartnerInfo("Partner", BT_VP.Partner); }
    }

    public static BT_KundePartnerInfo Lebenspartner
    {
      get { return new BT_KundePartnerInfo("Lebenspartner", BT_VP.Partner); }
    }

    public static BT_KundePartnerInfo KeinKindergeld
    {
      get { return new BT_KundePartnerInfo("Kein Kindergeld", null); }
    }

    public static IEnumerable<BT_KundePartnerInfo> AlleNebenAnalyse(BT_Person person)
    {
      yield return Kunde;

      // When Ehegatte and Lebenspartner are both yielded they share one key, so a key lookup in
      // Create returns Ehegatte.
      if (person.IstVerheiratet())
        yield return Ehegatte;
      if (person.IstInEingetragenerLebenspartnerschaft())
        yield return Lebenspartner;
    }

    public static IEnumerable<BT_KundePartnerInfo> AlleInAnalyseSteuer
    {
      get
      {
        yield return Kunde;
        yield return Partner;
        yield return KeinKindergeld;
      }
    }

    public static IEnumerable<BT_KundePartnerInfo> AlleInAnalyseRiester
    {
      get
      {
        yield return Kunde;
        yield return Partner;
      }
    }

    public static List<BT_AuswahlEintrag<string>> AuswahlEintragListe(BT_Person person)
    {
      return AlleNebenAnalyse(person).Select(info => info.AuswahlEintrag()).ToList();
    }

    public static List<BT_AuswahlEintrag<string>> AuswahlEintragListeAnalyseSteuer
    {
      get { return AlleInAnalyseSteuer.Select(info => info.AuswahlEintrag()).ToList(); }
    }

    public static List<BT_AuswahlEintrag<string>> AuswahlEintragListeAnalyseRiester
    {
      get { return AlleInAnalyseRiester.Select(info => info.AuswahlEintrag()).ToList(); }
    }

    /// <summary>
    /// Returns the first entry whose key equals text from the list picked by the flags, or null if
    /// none matches. The tax flag wins when both flags are true, and person is used only for the
    /// list outside the analyses.
    /// </summary>
    public static BT_KundePartnerInfo Create(string text, bool? analyseSteuer, bool? analyseRiester, BT_Person person = null)
    {
      if(analyseSteuer == true)
        return AlleInAnalyseSteuer.FirstOrDefault(item => item.Schluessel == text);
      else if (analyseRiester == true)
        return AlleInAnalyseRiester.FirstOrDefault(item => item.Schluessel == text);
      else
        return AlleNebenAnalyse(person).FirstOrDefault(item => item.Schluessel == text);
    }

    /// <summary>
    /// Returns null for no child, no tax child data, no assignment ID, or an ID matching neither
    /// kunde nor partner.
    /// </summary>
    public static BT_KundePartnerInfo Create(BT_Person kind, BT_Partner kunde, BT_Partner partner, bool? analyseSteuer, bool? analyseRiester)
    {
      if (kind == null)
        return null;

      if(analyseSteuer == true)
      {
        // In the tax analysis a child benefit flag of false takes precedence over any stored
        // assignment.
        if (BT_DMErweiterungen.GetKindergeldJaNein(kind) == false)
          return KeinKindergeld;
      }

      BT_SteuerlichesKind steuerlichesKind = kind.GetSteuerlichesKind();
      if (steuerlichesKind == null)
        return null;

      // The Riester analysis reads its own assignment; the tax analysis and the non-analysis case
      // share Zuordnung.
      BT_SteuerlicheZuordnungKind zuordnung = analyseRiester == true ? steuerlichesKind.ZuordnungRiester : steuerlichesKind.Zuordnung;
      if (zuordnung == null || string.IsNullOrWhiteSpace(zuordnung.PartnerID))
      {
        return null;
      }

      if (kunde != null && kunde.PartnerID == zuordnung.PartnerID)
      {
        return Kunde;
      }
      if (partner != null && partner.PartnerID == zuordnung.PartnerID)
      {
        // Inside an analysis the spouse appears as "Partner". Elsewhere the stored spouse ID maps
        // to "Ehegatte", also for a registered partnership, because both share BT_VP.Partner.
        if(analyseSteuer == true || analyseRiester == true)
          return Partner;
        return Ehegatte;
      }

      return null;
    }

    /// <summary>
    /// kind must not be null; daten is needed only when a partner has to be created.
    /// </summary>
    public static void FuelleBipro(string zuordnung, BT_Person kind, BT_Partner kunde, BT_Partner partner, BT_Geschaeftsvorgang daten, bool? analyseSteuer, bool? analyseRiester)
    {
      if (kind == null)
        throw new ArgumentNullException("kind", "interner Fehler: KundePartnerInfo.FuelleBipro benötigt gültiges BiPRO-Kind");

      // Outside the tax and Riester analyses the key is matched against the customer's list;
      // any other key yields null and the assignment is cleared.
      BT_KundePartnerInfo info = BT_KundePartnerInfo.Create(zuordnung, analyseSteuer, analyseRiester, kunde as BT_Person);

      BT_SteuerlichesKind steuerlichesKind = kind.GetSteuerlichesKind();
      BT_SteuerlicheZuordnungKind dialogZuordnung = null;

      // An unmatched key and KeinKindergeld both clear the assignment of the current mode.
      if (info == null || info.Zuordnung == null)
      {
        if (steuerlichesKind != null)
        {
          if (analyseRiester == true)
            steuerlichesKind.ZuordnungRiester = null;
          else if (analyseSteuer == true)
            steuerlichesKind.Zuordnung = null;
          else
            steuerlichesKind.Zuordnung = null;
        }

        if (info != null && analyseSteuer == true) // Sonderfall!
          BT_DMErweiterungen.SetKindergeldJaNein(kind, false);
      }
      else if (info.Zuordnung != null)
      {
        // The tax child data is created on demand and attached to the child's extra partner data
        // before an assignment can be stored in it.
        if (steuerlichesKind == null)
        {
          steuerlichesKind = new BT_SteuerlichesKind();
          kind.ZusaetzlichePartnerdaten.Add(steuerlichesKind);
        }

        if (analyseRiester == true)
        {
          if (steuerlichesKind.ZuordnungRiester == null)
            steuerlichesKind.ZuordnungRiester = new BT_SteuerlicheZuordnungKind();
          dialogZuordnung = steuerlichesKind.ZuordnungRiester;
        }
        else
        {
          if (steuerlichesKind.Zuordnung == null)
            steuerlichesKind.Zuordnung = new BT_SteuerlicheZuordnungKind();
          dialogZuordnung = steuerlichesKind.Zuordnung;

          if (analyseSteuer == true) // Sonderfall!
          {
            BT_DMErweiterungen.SetKindergeldJaNein(kind, true);
          }
        }
      }

      // dialogZuordnung is set only in the branch above where info matched, so info is non-null
      // past this point.
      if (steuerlichesKind == null || dialogZuordnung == null)
        return;

      if (info.Zuordnung == BT_VP.Kunde && kunde != null && !string.IsNullOrWhiteSpace(kunde.PartnerID))
      {
        dialogZuordnung.PartnerID = kunde.PartnerID;
        return;
      }

      if (info.Zuordnung == BT_VP.Partner)
      {
        // With no partner, a new person is created and registered in the business case through
        // SetPersonen, so the assignment can take its PartnerID.
        if (partner == null)
        {
          BT_Person beguenstigt = new BT_Person();
          partner = beguenstigt;
          if (daten == null)
            throw new ArgumentNullException("daten", "interner Fehler: KunderPartnerInfo.FülleBipro benötigt gültigen BiPRO-Geschäftsvorgang");

          daten.SetPersonen(null, beguenstigt, null);

        }
        dialogZuordnung.PartnerID = partner.PartnerID;
      }
    }
  }
}
