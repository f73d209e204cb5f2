/*
 * Holds one recommendation entry: a classification, a line text, whether a contract exists, a
 * traffic-light status, a hint and an optional priority. Each full constructor fills one
 * classification pair: a risk line, a pension type with legal form, or a health insurance type
 * with add-on attribute. The other classification fields stay null. Setting Ampel also rewrites
 * Ueberschrift, so the heading always follows the status last assigned.
 */
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kranken;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;

namespace SYRIVO.Net.BL.Basis
{
  /// <summary>
  /// Klasse für Handlungsempfehlungen.
  /// </summary>
  public class BT_Handlungsempfehlung {

    public BT_Handlungsempfehlung() { }

    /// <summary>
    /// Risk-line constructor. Ampel goes through the property setter, so Ueberschrift is derived
    /// here and not passed in.
    /// </summary>
    public BT_Handlungsempfehlung(BT_ST_RisikoSparte? artid, string sparte,
                                  bool? vertragvorhanden, Statusampel? ampel, string hinweis) {
      this.RisikoSparte = artid;
      this.Sparte = sparte;
      this.VertragVorhanden = vertragvorhanden;
      this.Ampel = ampel;
      this.Hinweis = hinweis;
    }

    /// <summary>
    /// Same as the constructor above, without a hint text (Hinweis stays null).
    /// </summary>
    public BT_Handlungsempfehlung(BT_ST_RisikoSparte? artid, string sparte, bool? vertragvorhanden, Statusampel? ampel)
      : this(artid, sparte, vertragvorhanden, ampel, null) {
    }

    /// <summary>
    /// Pension constructor; RisikoSparte and the KV fields stay null.
    /// </summary>
    public BT_Handlungsempfehlung(BT_ST_Versorgungsart? versorgungsart, BT_ST_RechtlicheGestaltung? rechtlicheGestaltung, 
      string sparte, bool? vertragvorhanden, Statusampel? ampel, string hinweis) {
      this.Versorungsart = versorgungsart;
      this.RechtlicheGestaltung = rechtlicheGestaltung;
      this.Sparte = sparte;
      this.VertragVorhanden = vertragvorhanden;
      this.Ampel = ampel;
      this.Hinweis = hinweis;
    }

    /// <summary>
    /// Health insurance constructor; RisikoSparte, Versorungsart and RechtlicheGestaltung stay
    /// null.
    /// </summary>
    public BT_Handlungsempfehlung(BT_ST_KVVersicherungart? kvversicherungart, BT_ST_KVZusatzProduktattribut? kvzusatzproduktattribut,
      string sparte, bool? vertragVorhanden, Statusampel? ampel, string hinweis) {
      this.KVVersicherungart = kvversicherungart;
      this.KVZusatzProduktattribut = kvzusatzproduktattribut;
      this.Sparte = sparte;
      this.VertragVorhanden = vertragVorhanden;
      this.Ampel = ampel;
      this.Hinweis = hinweis;
    }

    /// <summary>
    /// Takes the line text from BT_EnumToString.RisikoSparte and passes it to the overload below.
    /// </summary>
    public static BT_Handlungsempfehlung CreateRiskoGelbAbsicherungsluecke(BT_ST_RisikoSparte sparte) {
      return CreateRiskoGelbAbsicherungsluecke(sparte, BT_EnumToString.RisikoSparte(sparte));
    }

    /// <summary>
    /// Always gives VertragVorhanden false, Ampel Gelb and therefore the heading "Absicherung
    /// prüfen", plus a fixed hint about a possible coverage gap.
    /// </summary>
    public static BT_Handlungsempfehlung CreateRiskoGelbAbsicherungsluecke(BT_ST_RisikoSparte sparte, string spartenText) {
      return new BT_Handlungsempfehlung(sparte, spartenText, false, Statusampel.Gelb,
        "Es könnte eine Absicherungslücke vorhanden sein.");
    }

    public BT_ST_RisikoSparte? RisikoSparte { get; set; }
    public BT_ST_RechtlicheGestaltung? RechtlicheGestaltung { get; set; }
    public BT_ST_Versorgungsart? Versorungsart { get; set; }
    public bool? VertragVorhanden { get; set; }
    public string Sparte { get; set; }
    public string Ueberschrift { get; set; }
    public string Hinweis { get; set; }
    /// <summary>
    /// No constructor sets Prioritaet, so it stays null until a caller assigns it.
    /// </summary>
    public int? Prioritaet { get; set; }
    // Achtung:
    // Ampelsetter ändert die Überschrift.
    private Statusampel? m_ampel;
    /// <summary>
    /// Mapping: Gelb gives "Absicherung prüfen", Rot gives "Dringender Bedarf" and Gruen gives
    /// "Absicherung vorhanden". Null or any other value gives an empty string. A heading assigned
    /// before Ampel is overwritten, so a custom Ueberschrift must be set after the status.
    /// </summary>
    public Statusampel? Ampel { 
      get{ 
        return m_ampel; 
      } 
      set{
        if (value != null) {
          switch (value) {
            case Statusampel.Gelb: Ueberschrift = "Absicherung prüfen"; break;
            case Statusampel.Rot: Ueberschrift = "Dringender Bedarf"; break;
            case Statusampel.Gruen: Ueberschrift = "Absicherung vorhanden"; break;
            default: Ueberschrift = ""; break;
          }
        } else Ueberschrift = "";
        m_ampel = value;
      }
    }      

    public BT_ST_KVVersicherungart? KVVersicherungart { get; set; }
    public BT_ST_KVZusatzProduktattribut? KVZusatzProduktattribut { get; set; }
  }
}
