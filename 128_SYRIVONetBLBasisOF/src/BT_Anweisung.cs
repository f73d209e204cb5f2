/*
 * BT_Anweisung describes an instruction that applies a value to the field named by a key, using an
 * access kind (BT_Zugriff) and a method (assign, add or subtract). ToString renders the
 * instruction with an operator symbol. ReverseClone builds the instruction that undoes it.
 * BT_AnweisungFabrik builds common instructions: adding or removing the NurAnzeige flag, setting
 * or clearing PflichtFeld, and Min/Max limits, as single instructions or as lists built from a
 * sequence of keys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BasisOF {
public class BT_Anweisung : BT_BedingungAnweisungBasis {
    public BT_Methode? Methode { set; get; }

    public BT_Anweisung() { }

    /// <summary>
    /// Key, access and value go to the base class; only the method is kept here.
    /// </summary>
    public BT_Anweisung(string _schluessel, BT_Zugriff? _zugriff, BT_Methode? _methode, object _wert) : base(_schluessel, _zugriff, _wert) { Methode = _methode; }

    /// <summary>Weist dem Wert des Felds value zu.</summary>
    public BT_Anweisung(string _schluessel, object value) : this(_schluessel, BT_Zugriff.Wert, BT_Methode.Zuweisen, value) { }

    public override string ToString() {
        var sb = new StringBuilder();

        // Methods other than these three, and a null method, map to a null symbol, which is passed
        // on to SchluesselToString.
        var methode = Methode switch {
            BT_Methode.Zuweisen => "=",
            BT_Methode.Addieren => "+=",
            BT_Methode.Subtrahieren => "-=",
            _ => null
        };

        SchluesselToString(sb, methode);
        return sb.ToString();
    }

    /// <summary>Konstruktion reversierter Anweisungen sprich, diese kann Bedingungen wieder zurück setzen, die zuvor gelöscht/invisible, etc. waren.</summary>
    public BT_Anweisung ReverseClone() {
        // Key, value and access are copied; Methode starts as null and is set only by the switch
        // below.
        var ret = new BT_Anweisung{Schluessel=Schluessel, Wert=Wert, Zugriff=Zugriff};

        switch (Methode) {
            // Add and subtract swap, so the reverse of AddNurAnzeige matches DelNurAnzeige for the
            // same key.
            case BT_Methode.Addieren:
                ret.Methode = BT_Methode.Subtrahieren;
                break;
            case BT_Methode.Subtrahieren:
                ret.Methode = BT_Methode.Addieren;
                break;
            // A bool value keeps its method and is negated, so PflichtFeld = true reverses to
            // PflichtFeld = false. A non-bool value, such as a Min or Max limit, keeps Methode
            // null.
            default:
                if (Wert is bool) {
                    ret.Methode = Methode;
                    ret.Wert = !(bool)Wert;
                }
                break;
        }
        
        return ret;
    }
}

public static class BT_AnweisungFabrik {
    /// <summary>
    /// The NurAnzeige flag goes through Kennzeichen access and is added or subtracted rather than
    /// assigned, so the two calls are each other's ReverseClone.
    /// </summary>
    public static BT_Anweisung DelNurAnzeige(string _anweisungSchluessel) { return new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige); }
    public static BT_Anweisung AddNurAnzeige(string _anweisungSchluessel) { return new BT_Anweisung(_anweisungSchluessel, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige); }

    /// <summary>
    /// ToList builds the instructions at once, so the key sequence is enumerated only once, at call
    /// time.
    /// </summary>
    public static List<BT_Anweisung> DelNurAnzeigeListe(IEnumerable<string> _anweisungSchluessel) {
        return _anweisungSchluessel.Select(_anweisung => new BT_Anweisung(_anweisung, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.NurAnzeige)).ToList();
    }

    public static List<BT_Anweisung> AddNurAnzeigeListe(IEnumerable<string> _anweisungSchluessel) {
        return _anweisungSchluessel.Select(_schluessel => new BT_Anweisung(_schluessel, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.NurAnzeige)).ToList();
    }

    /// <summary>Erzeugt eine Reihe von Pflichtfeld-Anweisungen.</summary>
    public static List<BT_Anweisung> AddPflichtFeld(IEnumerable<string> _anweisungsSchluessel) {
        // PflichtFeld is a plain bool assignment; DelPflichtFeld assigns false, and the two mirror
        // each other under ReverseClone.
        return _anweisungsSchluessel.Select(_schluessel => new BT_Anweisung(_schluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true)).ToList();
    }

    public static List<BT_Anweisung> DelPflichtFeld(IEnumerable<string> _anweisungsEnums) {
        return _anweisungsEnums.Select(_schluessel => new BT_Anweisung(_schluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false)).ToList();
    }

    public static BT_Anweisung AddPflichtFeld(string _anweisungsSchluessel) { return new BT_Anweisung(_anweisungsSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, true); }
    public static BT_Anweisung DelPflichtFeld(string _anweisungsSchluessel) { return new BT_Anweisung(_anweisungsSchluessel, BT_Zugriff.PflichtFeld, BT_Methode.Zuweisen, false); }

    /// <summary>Erzeugt Begrenzungen aus einer Min- und einer Max-Anweisung.</summary>
    public static List<BT_Anweisung> SetBegrenzungen(string _schluessel, object _wertMin, object _wertMax) { return new List<BT_Anweisung> {SetMin(_schluessel, _wertMin), SetMax(_schluessel, _wertMax)}; }

    /// <summary>
    /// Limits are assigned directly, and for a non-bool limit ReverseClone yields an instruction
    /// with no method.
    /// </summary>
    public static BT_Anweisung SetMin(string _schluessel, object _wertMin) { return new BT_Anweisung(_schluessel, BT_Zugriff.Min, BT_Methode.Zuweisen, _wertMin); }
    public static BT_Anweisung SetMax(string _schluessel, object _wertMax) { return new BT_Anweisung(_schluessel, BT_Zugriff.Max, BT_Methode.Zuweisen, _wertMax); }
}
}
