/*
 * Maps the occupational-status options of a company pension between three forms: a display text, a
 * string key used in selection lists, and the BT_ST_StellungImBerufBav value stored on a
 * BT_BestehenderBavVertrag. Alle() is the single catalogue that Liste(), LeseBiproStellungImBeruf
 * and Create all search, so adding an option there makes it selectable and convertible both ways.
 * Create and FuelleBipro turn a key into the stored value, and LeseBiproStellungImBeruf turns the
 * stored value back into a key.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BAV.Auswahllisten
{
  public class BT_StellungImBerufBavInfo : BT_InfoMitSchluessel
  {
    public BT_ST_StellungImBerufBav? Stellung { get; private set; }

    private BT_StellungImBerufBavInfo(string _text, string _schluessel, BT_ST_StellungImBerufBav? _stellung)
      : base(_text, _schluessel)
    {
      Schluessel = _schluessel;
      Text = _text;
      Stellung = _stellung;
    }

    /// <summary>
    /// Each getter builds a new instance on every access, so the lookups below compare entries by
    /// Schluessel or Stellung, not by reference.
    /// </summary>
    public static BT_StellungImBerufBavInfo Vollzeitbeschaeftigte
    {
      get {return new BT_StellungImBerufBavInfo("Vollzeitbeschäftigte", "Vollzeit", BT_ST_StellungImBerufBav.Vollzeit ); }
    }
    
    public static BT_StellungImBerufBavInfo GeschaeftsfuehrerVorstand
    {
      get { return new BT_StellungImBerufBavInfo("Geschäftsführer / Vorstand", "GeschaeftsfuehrerVorstand", BT_ST_StellungImBerufBav.GeschaeftsfuehrerVorstand); }
    }
    
    public static BT_StellungImBerufBavInfo Teilzeitbeschaeftigte
    {
      // The key "Teilzeit" maps to TeilzeitGGF, so Create("Teilzeit") yields TeilzeitGGF and
      // reading TeilzeitGGF back yields "Teilzeit".
      get { return new BT_StellungImBerufBavInfo("Teilzeitbeschäftigte", "Teilzeit", BT_ST_StellungImBerufBav.TeilzeitGGF); }
    }
    
    public static BT_StellungImBerufBavInfo Minijob
    {
      get { return new BT_StellungImBerufBavInfo("Minijob", "Minijob", BT_ST_StellungImBerufBav.Minijob); }
    }
    
    public static BT_StellungImBerufBavInfo Familienangehoeriger
    {
      get { return new BT_StellungImBerufBavInfo("Familienangehörige", "Familienangehoeriger", BT_ST_StellungImBerufBav.Familienangehoeriger); }
    }
    
    public static BT_StellungImBerufBavInfo GehaltOberhalbBbg
    {
      get { return new BT_StellungImBerufBavInfo("Beschäftigte mit Gehalt oberhalb der BBG", "GehaltOberhalbBbg", BT_ST_StellungImBerufBav.GehaltOberhalbBbg); }
    }

    /// <summary>
    /// The yield order here is the order in which Liste() presents the entries.
    /// </summary>
    public static IEnumerable<BT_StellungImBerufBavInfo> Alle()
    {
      yield return Vollzeitbeschaeftigte;
      yield return GeschaeftsfuehrerVorstand;
      yield return Teilzeitbeschaeftigte;
      yield return Minijob;
      yield return Familienangehoeriger;
      yield return GehaltOberhalbBbg;
    }

    /// <summary>
    /// Liste aller möglichen Stellungen im Beruf als Auswahleinträge
    /// </summary>    
    public static List<BT_AuswahlEintrag<string>> Liste()
    {
      var liste = new List<BT_AuswahlEintrag<string>> { };
      foreach (var info in Alle())
      {
        liste.Add(info.AuswahlEintrag());
      }      
      return liste;
    }

    public static string LeseBiproStellungImBeruf(BT_BestehenderBavVertrag _vertrag)
    {
      // A missing contract and a contract without a status both yield null.
      if (_vertrag == null)
      {
        return null;
      }
      if (_vertrag.StellungImBeruf.HasValue)
      {
        // Returns the selection key of the matching entry, so it can be fed straight back into
        // Create; values without an entry fall back to the enum member name.
        var stellung = _vertrag.StellungImBeruf.Value;
        var info = Alle().FirstOrDefault(_info => _info.Stellung == stellung);
        if (info != null)
        {
          return info.Schluessel;
        }
        return stellung.ToString();
      }
      return null;
    }

    /// <summary>
    /// ermittelt die Stellung im Beruf zum Schlüssel (oder null, wenn der Schlüssel unbekannt ist)
    /// </summary>
    public static BT_ST_StellungImBerufBav? Create(string _StellungTxt)
    {
      // The key match is exact and case-sensitive, and a null or unknown key finds no entry; for
      // example, Create("teilzeit") returns null.
      var info = Alle().FirstOrDefault(_info => _info.Schluessel == _StellungTxt);
      if (info == null)
      {
        return null;
      }
      return info.Stellung;
    }

    /// <summary>
    /// befüllt die Stellung im Beruf des Vertrags
    /// </summary>
    public static void FuelleBipro(string _StellungTxt,BT_BestehenderBavVertrag _vertrag)
    {     
      // An unknown key still overwrites the contract's value with null, which clears any earlier
      // status.
      var stellung = Create(_StellungTxt);
      if (_vertrag != null)
      {
        _vertrag.StellungImBeruf = stellung;
      }
    }
  }
}
