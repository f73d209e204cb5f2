/*
 * Two selection-value classes for a life-insurance product model. BT_BUBedingungen maps two
 * BU-Staffel enum members to display texts, and BT_VorgabeGarantierteErlebensfallleistung does the
 * same for three preset members. Each class keeps fixed static instances, lists them through
 * Alle(), looks them up by key in Create, writes a chosen key into the Bipro data objects in
 * FuelleBipro, clears values in Loesche, and builds selection entries for the UI. Keys are the
 * enum member names produced by ToString, so a key string from the UI maps straight back to an
 * enum member. BT_BUBedingungen also runs an ordered series of product and person rules that
 * decide whether the 25-75 clause may be agreed.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Immutable set of BU-Staffel options, built only through the private constructor, so
    /// Auswahl50 and Auswahl2575 are the only instances.
    /// </summary>
    public class BT_BUBedingungen
    {
        public const string Feldtext = "BU-Bedingungen";
        public static readonly BT_BUBedingungen Auswahl50 = new BT_BUBedingungen(BT_ST_BUStaffel._5050_1, "50%-Standardregelung");
        public static readonly BT_BUBedingungen Auswahl2575 = new BT_BUBedingungen(BT_ST_BUStaffel._2575_2, "25-75%-Klausel");
        // Konstruktor

        private BT_BUBedingungen(BT_ST_BUStaffel _buStaffel, string _text)
        {
            // The key is the enum member name. Both Create overloads match stored values against
            // this string, so it must stay equal to BuStaffel.ToString().
            Schluessel = _buStaffel.ToString();
            Text = _text;
            BuStaffel = _buStaffel;
        }

        public string Text { get; set; }
        public string Schluessel { get; set; }

        /// <summary>
        /// Private, so only code inside this class can read the enum behind an option. GetKey and
        /// FuelleBipro(BT_TarifOptimierung) use it.
        /// </summary>
        private BT_ST_BUStaffel BuStaffel { get; set; }

        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            // Builds a new entry on every read, pairing the key as the value with the text as the
            // label.
            get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
        }

        /// <summary>
        /// The yield order sets the order of the UI list and of every lookup that takes the first
        /// match.
        /// </summary>
        public static IEnumerable<BT_BUBedingungen> Alle()
        {
            yield return Auswahl50;
            yield return Auswahl2575;
        }

        /// <summary>
        /// Matches the enum name of _aka.Staffel against each key. It returns null when _aka is
        /// null, when Staffel is unset, or when Staffel holds a member other than the two offered
        /// options.
        /// </summary>
        public static BT_BUBedingungen Create(BT_ArbeitskraftAbsicherung _aka)
        {
            if (_aka != null)
            {
                foreach (var info in Alle())
                {
                    if (_aka.Staffel.HasValue)
                    {
                        if (info.Schluessel == _aka.Staffel.ToString())
                        {
                            return info;
                        }
                    }
                }
            }
            return null;
        }

        public static BT_BUBedingungen Create(string _wert)
        {
            // A null key returns null at once. An unknown key also ends as null through
            // FirstOrDefault.
            if (_wert == null) return null;

            return Alle().FirstOrDefault(_info => _info.Schluessel == _wert);
        }

        public static string GetKey(BT_TarifOptimierung top)
        {
            // Any missing link in top → Bu → Staffel yields null, so callers get no key rather
            // than an exception.
            if(top == null || top.Bu == null || !top.Bu.Staffel.HasValue)
            {
                return null;
            }

            // Compares the enum values directly instead of their names. The result is the same key
            // Create(string) accepts.
            var erg = Alle().FirstOrDefault(x => x.BuStaffel == top.Bu.Staffel);

            if(erg != null)
            {
                return erg.Schluessel;
            }

            return null;
        }

        // Haupt-Bedingung setzen
        public static void SetzeBuBedingung(BT_Produkt _lebenProdukt, string _wert)
        {
            // Writes the same key into the main insurance's Arbeitskraftabsicherung and into every
            // BUZ. A null _wert therefore clears all of them, because FuelleBipro treats null as
            // delete.
            if (_lebenProdukt == null) return;
            var aka = _lebenProdukt.GetArbeitskraftAbsicherungHV();
            if (aka != null)
            {
                FuelleBipro(aka, _wert);
            }
            var buzen = _lebenProdukt.GetBUZen();
            if (buzen != null && buzen.Count > 0)
            {
                foreach (var buz in buzen)
                {
                    FuelleBipro(buz, _wert);
                }
            }
        }

        public static void FuelleBipro(BT_ArbeitskraftAbsicherung _aka, string _wert)
        {
            if (_aka == null) return;
            // Null is the only value that clears. An unknown non-null key falls through Create as
            // null and leaves Staffel unchanged.
            if (_wert == null) // ==> löschen
            {
                Loesche(_aka);
                return;
            }
            var neuerWert = Create(_wert);
            if (neuerWert != null)
            {
                var rueckgabe = (BT_ST_BUStaffel?)null;

                var enums = System.Enum.GetNames(typeof(BT_ST_BUStaffel));

                // Create has already accepted the key, so it is one of the two option names. The
                // name check guards Enum.Parse, which throws on names it does not know, and Parse
                // here is case-sensitive.
                if (enums.Contains(_wert))
                {
                    rueckgabe = (BT_ST_BUStaffel)System.Enum.Parse(typeof(BT_ST_BUStaffel), _wert);
                }

                _aka.Staffel = rueckgabe;
            }
        }

        public static void FuelleBipro(BT_TarifOptimierung _top, string _wert)
        {
            if (_top == null) return;
            var neu = Create(_wert);
            // An unknown or null key leaves the tariff optimisation untouched. Unlike the overload
            // above, this one has no delete path.
            if (neu == null) return;
            if(_top.Bu == null)
            {
                // Creates the BU part on demand so that the Staffel can be stored.
                _top.Bu = new BT_TopBu();
            }
            _top.Bu.Staffel = neu.BuStaffel;
        }

        public static IEnumerable<BT_AuswahlEintrag<string>> ListeBuBedingungen()
        {

            foreach (var gruppe in Alle())
            {
                yield return gruppe.AuswahlEintrag;
            }
        }

        // prüft, ob die 25-75%-Funktion Lebensprodukt vereinbart werden darf
        public static bool Ist2575KlauselErlaubt(
            BT_Produkt _lebenProdukt, 
            BT_Person _person,
            BT_TarifBegrenzungen _tarifBegrenzungen,
            out IBT_Meldung _meldung)
        {
            // The rules run in a fixed order, and the first one that applies returns false with
            // its message. A missing product or main insurance gives a hint message, and every
            // later rule gives a DialogZusatzinfoFehler error. The method returns true only when
            // no rule applies, and then sets _meldung to null.
            var meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
            if (_lebenProdukt == null)
            {
                _meldung = meldungsFactory.GetHinweismeldungInnerhalbErlaubtFunktionen(
                    string.Format(Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein eines Lebenproduktes"));
                return false;
            }
            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                _meldung = meldungsFactory.GetHinweismeldungInnerhalbErlaubtFunktionen(
                    string.Format(Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein einer Hauptversicherung"));
                return false;
            }
            if (hv.IstSgu())
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Zur SGU kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            if (hv.IstPremiumBU())
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Zur Premium-BU kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            if (hv.IstEinsteigerBU())
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Zur Einsteiger-BU kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            if (hv.IstSchuelerOderStudentBU(_person))
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Zur Schüler-BU kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            if (hv.IstSbuDC() || hv.IstIbuDC())
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Zur BU mit garantierter Rentensteigerung kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            // The SH inclusion only blocks the clause when the main insurance is an SBU or IBU.
            // For other types this value has no effect.
            var shj = _lebenProdukt.SHJn(_person);
            if ((hv.IstSbu() || hv.IstIbu()) && shj)
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Bei SBU/IBU mit SH-Einschluss kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            // Jetzt die Zusatzversicherungen prüfen
            var buzRenteRR = _lebenProdukt.GetBuzRenteRR(_person);
            if (buzRenteRR != null)
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Bei der BUZ zur ZulagenRente kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            // These BU riders for the person feed three checks below: the BasisRente rule, the
            // student rule and the sole-UBUZ rule.
            var bzusas = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung(_person);
            if (hv.IstBasisRente() && bzusas.Count > 0)
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Bei der BUZ zur BasisRente kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            if (bzusas.Count > 0 && _person.IstSchuelerStudent())
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Zur Schüler-BUZ kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            if (_lebenProdukt.HatBuzRd(_person))
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Bei der BUZ mit garantierter Rentensteigerung kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            // The Bp rule applies only with a BUZ or BUZ-C. It blocks the clause only when a
            // premium waiver exists and BuzBpErlaubt, given the ZVS result from the tariff limits,
            // allows it.
            if (_lebenProdukt.HatBuz(_person) || _lebenProdukt.HatBuzC(_person))
            {
                var zatBp = _lebenProdukt.GetBeitragsbefreiung(_person);
                var zvs = BT_ZVSInfo.ZVSErlaubt(_lebenProdukt, _tarifBegrenzungen, BT_LebenBasis.GetPersonEnumZuEp(_lebenProdukt, zatBp));
                var erlaubt = BT_ZVS_BuzBp.BuzBpErlaubt(_person, _lebenProdukt, zatBp,
                    zvs, false);
                if (zatBp != null && erlaubt)
                {
                    _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                        BT_ST_Meldung.DialogZusatzinfoFehler, "Bei Zusatztarif Bp kann die 25-75%-Klausel nicht vereinbart werden.");
                    return false;
                }
            }
            // Catches an accident cover that has no BU rider alongside it, for example a product
            // whose only rider is a UBUZ.
            if (_lebenProdukt.HatUnfallAbsicherung() && bzusas.Count == 0)
            {
                _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler,
                    BT_ST_Meldung.DialogZusatzinfoFehler, "Bei alleinigem UBUZ-Einschluss kann die 25-75%-Klausel nicht vereinbart werden.");
                return false;
            }
            _meldung = null;
            return true;
        }

        /// <summary>
        /// Resets only the Staffel. A null argument is ignored, whereas the Erlebensfallleistung
        /// variant throws.
        /// </summary>
        public static void Loesche(BT_ArbeitskraftAbsicherung _aka)
        {
            if (_aka != null)
            {
                _aka.Staffel = null;
            }
        }
    }

    /// <summary>
    /// Preset choices for the guaranteed maturity benefit. The private constructor takes (key,
    /// text) but passes (text, key) to the base class, which expects that order.
    /// </summary>
    public class BT_VorgabeGarantierteErlebensfallleistung : BT_InfoMitSchluessel
    {
        public const string Feldtext = "Garantierte Erlebensfallleistung in % der Beitragssumme";
        public const string FeldtextBav = "Garantierte Erlebensfallleistung";
        // Konstruktor
        private BT_VorgabeGarantierteErlebensfallleistung(string _schluessel, string _text)
            : base(_text, _schluessel)
        {
        }

        /// <summary>
        /// The key is the enum member name, which is what FuelleBipro parses back.
        /// </summary>
        public static readonly BT_VorgabeGarantierteErlebensfallleistung AuswahlMinimal =
            new BT_VorgabeGarantierteErlebensfallleistung(BT_ST_VorgabeGarantierteErlebensfallleistung.Minimal.ToString(), "Minimal");

        public static readonly BT_VorgabeGarantierteErlebensfallleistung AuswahlMaximal =
            new BT_VorgabeGarantierteErlebensfallleistung(BT_ST_VorgabeGarantierteErlebensfallleistung.Maximal.ToString(), "Maximal");

        public static readonly BT_VorgabeGarantierteErlebensfallleistung AuswahlIndividuell =
            new BT_VorgabeGarantierteErlebensfallleistung(BT_ST_VorgabeGarantierteErlebensfallleistung.Individuell.ToString(), "Individuell");
        // Statische Methoden (Auslesen)

        public static IEnumerable<BT_VorgabeGarantierteErlebensfallleistung> Alle()
        {
            yield return AuswahlMinimal;
            yield return AuswahlMaximal;
            yield return AuswahlIndividuell;
        }

        /// <summary>
        /// Converts the stored enum to its name and resolves it through Create(string). Null comes
        /// back when _lep is null, the value is unset, or the name matches no option.
        /// </summary>
        public static BT_VorgabeGarantierteErlebensfallleistung Create(BT_Elementarprodukt _lep)
        {
            if(_lep != null)
            {
                if (_lep.VorgabeGarantierteErlebensfallleistung.HasValue)
                {
                    return Create(_lep.VorgabeGarantierteErlebensfallleistung.ToString());
                }
            }
            return null;
        }


        public static BT_VorgabeGarantierteErlebensfallleistung Create(string _wert)
        {
            if(_wert == null) return null;

            return Alle().FirstOrDefault(_info => _info.Schluessel == _wert);
        }

        /// <summary>
        /// Unlike the BU variant, a null or unparsable _wert clears the stored value instead of
        /// leaving it as it was. A null _lep throws instead of being ignored.
        /// </summary>
        public static void FuelleBipro(BT_Elementarprodukt _lep, string _wert)
        {
            if (_lep == null)
            {
                throw new System.NullReferenceException("FuelleBipro benötigt ein gültiges Elementarprodukt");
            }
            BT_ST_VorgabeGarantierteErlebensfallleistung vgef;
            if(System.Enum.TryParse(_wert, out vgef))
            {
                _lep.VorgabeGarantierteErlebensfallleistung = vgef;
            }
            else
            {
                Loesche(_lep);
            }
        }

        // Help-Methoden fuer die Oberflaeche

        public static IEnumerable<BT_AuswahlEintrag<string>> ListeVorgabeGarantierteErlebensfallleistung(BT_Produkt _lebenProdukt)
        {
            // This is an iterator, so the null check and the exception run on the first
            // enumeration, not when the method is called.
            if (_lebenProdukt == null)
            {
                throw new System.NullReferenceException("ListeBeitragsgarantieStufen benötigt eine gültiges LebenProdukt");
            }
            // For restricted products the list holds the Maximal entry alone, and the remaining
            // options are never yielded.
            if (BT_VorgabeGarantierteErlebensfallleistung.IstNurMaximalErlaubt(_lebenProdukt))
            {
                yield return BT_VorgabeGarantierteErlebensfallleistung.AuswahlMaximal.AuswahlEintrag();
                yield break;
            }
            foreach (var gruppe in Alle())
            {
                yield return gruppe.AuswahlEintrag();
            }
        }

        /// <summary>
        /// Setting the value to null means no preset. Create(BT_Elementarprodukt) then returns
        /// null.
        /// </summary>
        public static void Loesche(BT_Elementarprodukt _lep)
        {
            if (_lep == null)
            {
                throw new System.NullReferenceException("BT_VorgabeGarantierteErlebensfallleistung.Loesche benötigt ein gültiges Elementarprodukt");
            }
            _lep.VorgabeGarantierteErlebensfallleistung = null;
        }

        /// <summary>
        /// Returns true only for a bAV product that is not a Pensionszusage, or for a
        /// Pensionszusage with Bolz. For example, a Pensionszusage without Bolz gives false, and so
        /// does any product outside bAV.
        /// </summary>
        private static bool IstNurMaximalErlaubt(BT_Produkt _produkt)
        {
            var erg = false;
            
            if (_produkt.IstBav())
            {
                if (_produkt.IstPensionszusage())
                {
                    if (_produkt.HatBolz())
                    {
                        erg = true;
                    }
                    else
                    {
                        erg = false;
                    }
                }
                else
                {
                    erg = true;
                }
            }

            return erg;
        }
    }
}
