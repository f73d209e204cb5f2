/*
 * Models whether capital-forming payments (VWL) are already granted or newly applied for, and
 * reads or writes that flag on a person's income record for a year. The two entries use "false"
 * and "true" as keys, matching their flag. Liste decides which choices to offer from the existing
 * income data, Create reads the current choice back, and FuelleBipro stores a chosen key, creating
 * income and VWL records when needed.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using vkben = SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Schnittstelle;

// ReSharper disable once CheckNamespace
namespace SYRIVO.Net.BL.BAV
{
  public class BT_VwlZahlungInfo : BT_InfoMitSchluessel
  {
    public const string EfiSchluessel = "VwlZahlung";

    private BT_VwlZahlungInfo(string text, string schluessel, bool vwlNeuGewaehrt) : base(text, schluessel)
    {
      this.VwlNeuGewaehrt = vwlNeuGewaehrt;
    }

    public bool VwlNeuGewaehrt { get; private set; }

    public static BT_VwlZahlungInfo BereitsGewaehrtItem
    {
      get { return new BT_VwlZahlungInfo("VWL werden bereits gewährt", "false", false); }
    }

    public static BT_VwlZahlungInfo NeuBeantragtItem
    {
      get { return new BT_VwlZahlungInfo("VWL werden neu beantragt", "true", true); }
    }

    /// <summary>
    /// Create searches in this order and takes the first match.
    /// </summary>
    public static IEnumerable<BT_VwlZahlungInfo> Alle()
    {
      yield return BereitsGewaehrtItem;
      yield return NeuBeantragtItem;
    }

    /// <summary>
    /// A null flag matches neither entry, so the result is null.
    /// </summary>
    public static BT_VwlZahlungInfo Create(bool? vwlNeuGewaehrt)
    {
      return Alle().FirstOrDefault(inf => inf.VwlNeuGewaehrt == vwlNeuGewaehrt);
    }

    public static BT_VwlZahlungInfo Create(string vwlTxt)
    {
      return Alle().FirstOrDefault(x => x.Schluessel == vwlTxt);
    }

    /// <summary>
    /// Only the first income object returned for the year is used; a missing person, income or VWL
    /// record yields null.
    /// </summary>
    public static BT_VwlZahlungInfo Create(BT_Person person, int? jahr)
    {
      if (person == null)
        return null;
      var einkommen = person.AbfrageEinkommenObjekte(jahr, true).FirstOrDefault();
      if (einkommen == null || einkommen.VermoegenswirksameLeistung == null)
        return null;
      return Create(einkommen.VermoegenswirksameLeistung.NeuGewaehrt);
    }

    /// <summary>
    /// The already-granted entry is always offered. The new-application entry is added only when no
    /// income or VWL record exists or the employee share is null or zero. Example: a share of 40
    /// offers only the already-granted entry.
    /// </summary>
    public static List<BT_AuswahlEintrag<string>> Liste(BT_Person person, int? jahr)
    {
      var result = new List<BT_AuswahlEintrag<string>>();
      result.Add(BereitsGewaehrtItem.AuswahlEintrag());
      var einkommen = person.AbfrageEinkommenObjekte(jahr, true).FirstOrDefault();
      if (einkommen == null || einkommen.VermoegenswirksameLeistung == null || (einkommen.VermoegenswirksameLeistung.Arbeitnehmeranteil ?? 0) == 0)
      {
        result.Add(NeuBeantragtItem.AuswahlEintrag());
      }
      return result;
    }

    /// <summary>
    /// A valid key ("true" or "false") creates any missing income record for the year and VWL
    /// record, then sets NeuGewaehrt. Example: "true" for a person without income adds an income
    /// for that year whose VWL has NeuGewaehrt true.
    /// </summary>
    public static void FuelleBipro(string vwl, BT_Person person, int? jahr)
    {
      if (person == null)
        return;
      var item = Create(vwl);

      var ekm = person.AbfrageEinkommenObjekte(jahr, true).FirstOrDefault();
      if (ekm == null && item != null)
      {
        ekm = new BT_Einkommen { Jahr = jahr };
        person.Einkommen.Add(ekm);
      }
      if (ekm != null && item != null && ekm.VermoegenswirksameLeistung == null)
        ekm.VermoegenswirksameLeistung = new BT_VermoegenswirksameLeistung();

      if (ekm != null && ekm.VermoegenswirksameLeistung != null)
      {
        if (item != null)
        {
          ekm.VermoegenswirksameLeistung.NeuGewaehrt = item.VwlNeuGewaehrt;
        }
        else
        {
          ekm.VermoegenswirksameLeistung.NeuGewaehrt = null;
        }
      }
    }
  }
}
