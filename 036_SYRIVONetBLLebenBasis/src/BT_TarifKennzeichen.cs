/*
 * Assigns a tariff code (TKZ) to each elementary product of a life or pension product by looking
 * it up in two static string tables. SetzeTkz handles the main insurance (HV) first, then every
 * supplementary insurance (ZVS). The HV lookup tries the raw tariff name, then a version cut at
 * '*', then a prefix taken from a fixed template list. The ZVS lookup instead builds a composite
 * key from several product and person attributes. Both tables and the lock are static and shared
 * by all instances, and Init must fill them before any lookup can succeed.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Klasse zur Ermittlung des Tarifkennzeichens.
    ///
    /// Bei Erstellung des Tarifkennzeichens werden
    /// erst die HV und danach die ZVSs abgearbeitet.
    /// </summary>
    public class BT_TarifKennzeichen
    {
        #region Privates Member

        /// <summary>
        /// Maps a composite ZVS key (administration key, sales name, discount, payment mode,
        /// gender, version, pension-commitment flag) to a TKZ. It is null until FillDictionaryZVS
        /// runs and is only read after that.
        /// </summary>
        private static Dictionary<string, string> m_zvtkz;
        /// <summary>
        /// Maps an HV tariff name (possibly shortened at '*', or a special-treatment prefix) to a
        /// TKZ. It is null until FillDictionaryHV runs.
        /// </summary>
        private static Dictionary<string, string> m_hvtkz;

        #endregion


        #region Mehtoden
        ///<summary>Diese Methode befüllt das Dictionary der Tarifkennzeichen
        ///für Zusatzversicherungen.
        ///</summary>
        private static void FillDictionaryZVS()
        {
            // The table is created lazily, so a later call finds the existing instance and skips
            // straight to the count check.
            if (m_zvtkz == null)
            {
                m_zvtkz = new Dictionary<string, string>();
            }

            #region m_zvtkz
            // The table is filled only while it is empty, so repeated Init calls do not reach
            // Dictionary.Add a second time, which would throw on the duplicate keys.
            if (m_zvtkz.Count == 0)
            {
                // Example of how SetzeTkzFuerZvs builds this key: administration "1" + sales name
                // "B(2017C)" + discount "0" + payment "1" + gender "0" + version "1" + "X" gives
                // "1B(2017C)0101X". Keys with "02" after the closing bracket come from quarterly
                // payment, and "51" from a staff-tariff discount.
                m_zvtkz.Add("1NESZ2017C0101X", "110706");
                m_zvtkz.Add("1SH20170101X", "110707");
                m_zvtkz.Add("1Rd(2017CA)0101X", "110711");
                m_zvtkz.Add("1Rd(2017C)0101X", "110712");
                m_zvtkz.Add("1UB(2017)0101X", "110715");
                m_zvtkz.Add("1UR(2017)0101X", "110716");
                m_zvtkz.Add("1Bp(2017C)0101X", "110723");
                m_zvtkz.Add("1Ra(2017C)0101X", "110724");
                m_zvtkz.Add("1B(2017C)0101X", "110725");
                m_zvtkz.Add("1R(2017C)0101X", "110726");
                m_zvtkz.Add("1B(2017CA)0101X", "110760");
                m_zvtkz.Add("1RR(2017CA)0101X", "110761");
                m_zvtkz.Add("1Ra(2017CA)0101X", "110763");
                m_zvtkz.Add("1Bp(2017CA)0101X", "110764");
                m_zvtkz.Add("1R(2017CA)0101X", "110770");
                m_zvtkz.Add("1B(2017P)0101X", "110775");
                m_zvtkz.Add("1NESZ2017C0201X", "112706");
                m_zvtkz.Add("1SH20170201X", "112707");
                m_zvtkz.Add("1Ra(2017C)0201X", "112724");
                m_zvtkz.Add("1B(2017C)0201X", "112725");
                m_zvtkz.Add("1R(2017C)0201X", "112726");
                m_zvtkz.Add("1B(2017CA)0201X", "112760");
                m_zvtkz.Add("1Ra(2017CA)0201X", "112763");
                m_zvtkz.Add("1R(2017CA)0201X", "112770");
                m_zvtkz.Add("1NESZ2017C5101X", "114706");
                m_zvtkz.Add("1SH20175101X", "114707");
                m_zvtkz.Add("1Rd(2017CA)5101X", "114711");
                m_zvtkz.Add("1Rd(2017C)5101X", "114712");
                m_zvtkz.Add("1Bp(2017C)5101X", "114723");
                m_zvtkz.Add("1Ra(2017C)5101X", "114724");
                m_zvtkz.Add("1B(2017C)5101X", "114725");
                m_zvtkz.Add("1R(2017C)5101X", "114726");
                m_zvtkz.Add("1B(2017CA)5101X", "114760");
                m_zvtkz.Add("1RR(2017CA)5101X", "114761");
                m_zvtkz.Add("1Ra(2017CA)5101X", "114763");
                m_zvtkz.Add("1Bp(2017CA)5101X", "114764");
                m_zvtkz.Add("1R(2017CA)5101X", "114770");
                m_zvtkz.Add("1B(2017P)5101X", "114775");
                m_zvtkz.Add("1NESZ2017C5201X", "116706");
                m_zvtkz.Add("1SH20175201X", "116707");
                m_zvtkz.Add("1Ra(2017C)5201X", "116724");
                m_zvtkz.Add("1B(2017C)5201X", "116725");
                m_zvtkz.Add("1R(2017C)5201X", "116726");
                m_zvtkz.Add("1B(2017CA)5201X", "116760");
                m_zvtkz.Add("1Ra(2017CA)5201X", "116763");
                m_zvtkz.Add("1R(2017CA)5201X", "116770");
                m_zvtkz.Add("1NESZ2017C1101X", "118706");
                m_zvtkz.Add("1SH20171101X", "118707");
                m_zvtkz.Add("1Rd(2017CA)1101X", "118711");
                m_zvtkz.Add("1Rd(2017C)1101X", "118712");
                m_zvtkz.Add("1UB(2017)1101X", "118715");
                m_zvtkz.Add("1UR(2017)1101X", "118716");
                m_zvtkz.Add("1Bp(2017C)1101X", "118723");
                m_zvtkz.Add("1Ra(2017C)1101X", "118724");
                m_zvtkz.Add("1B(2017C)1101X", "118725");
                m_zvtkz.Add("1R(2017C)1101X", "118726");
                m_zvtkz.Add("1B(2017CA)1101X", "118760");
                m_zvtkz.Add("1Ra(2017CA)1101X", "118763");
                m_zvtkz.Add("1Bp(2017CA)1101X", "118764");
                m_zvtkz.Add("1R(2017CA)1101X", "118770");
                m_zvtkz.Add("1B(2017P)1101X", "118775");
                m_zvtkz.Add("1NESZ2017C2101X", "120706");
                m_zvtkz.Add("1SH20172101X", "120707");
                m_zvtkz.Add("1Rd(2017CA)2101X", "120711");
                m_zvtkz.Add("1Rd(2017C)2101X", "120712");
                m_zvtkz.Add("1UB(2017)2101X", "120715");
                m_zvtkz.Add("1UR(2017)2101X", "120716");
                m_zvtkz.Add("1Bp(2017C)2101X", "120723");
                m_zvtkz.Add("1Ra(2017C)2101X", "120724");
                m_zvtkz.Add("1B(2017C)2101X", "120725");
                m_zvtkz.Add("1R(2017C)2101X", "120726");
                m_zvtkz.Add("1B(2017CA)2101X", "120760");
                m_zvtkz.Add("1Ra(2017CA)2101X", "120763");
                m_zvtkz.Add("1Bp(2017CA)2101X", "120764");
                m_zvtkz.Add("1R(2017CA)2101X", "120770");
                m_zvtkz.Add("1B(2017P)2101X", "120775");
                m_zvtkz.Add("1NESZ2017C3101X", "122706");
                m_zvtkz.Add("1SH20173101X", "122707");
                m_zvtkz.Add("1Rd(2017C)3101X", "122712");
                m_zvtkz.Add("1Bp(2017C)3101X", "122723");
                m_zvtkz.Add("1Ra(2017C)3101X", "122724");
                m_zvtkz.Add("1B(2017C)3101X", "122725");
                m_zvtkz.Add("1R(2017C)3101X", "122726");
                m_zvtkz.Add("1NESZ2017C3201X", "124706");
                m_zvtkz.Add("1SH20173201X", "124707");
                m_zvtkz.Add("1Ra(2017C)3201X", "124724");
                m_zvtkz.Add("1B(2017C)3201X", "124725");
                m_zvtkz.Add("1R(2017C)3201X", "124726");
                // Keys starting with "11" come from the administration key returned when IstNbl
                // holds. Those starting with "10" (from the next block on) come from the
                // Pensionsfonds branch of Verwaltungsschluessel.
                m_zvtkz.Add("11Bp(2017C)0101X", "132723");
                m_zvtkz.Add("11Ra(2017C)0101X", "132724");
                m_zvtkz.Add("11B(2017C)0101X", "132725");
                m_zvtkz.Add("11R(2017C)0101X", "132726");
                m_zvtkz.Add("11Ra(2017C)1101X", "136724");
                m_zvtkz.Add("11B(2017C)1101X", "136725");
                m_zvtkz.Add("11R(2017C)1101X", "136726");
                m_zvtkz.Add("11Ra(2017C)2101X", "138724");
                m_zvtkz.Add("11B(2017C)2101X", "138725");
                m_zvtkz.Add("11R(2017C)2101X", "138726");
                m_zvtkz.Add("10B(2017C)0101X", "140725");
                m_zvtkz.Add("10R(2017C)0101X", "140726");
                m_zvtkz.Add("10B(2017C)0201X", "142725");
                m_zvtkz.Add("10R(2017C)0201X", "142726");
                m_zvtkz.Add("10B(2017C)1101X", "144725");
                m_zvtkz.Add("10R(2017C)1101X", "144726");
                m_zvtkz.Add("10B(2017C)2101X", "146725");
                m_zvtkz.Add("10R(2017C)2101X", "146726");
                m_zvtkz.Add("10B(2017C)3101X", "148725");
                m_zvtkz.Add("10R(2017C)3101X", "148726");
                m_zvtkz.Add("10B(2017C)3201X", "150725");
                m_zvtkz.Add("10R(2017C)3201X", "150726");
                // The "RZT" suffix replaces "X" when BavZusage sees
                // IstDeckungslueckePensionszusage as true.
                m_zvtkz.Add("1B(2017C)0101RZT", "168725");
                m_zvtkz.Add("1R(2017C)0101RZT", "168726");
                m_zvtkz.Add("1B(2017C)0201RZT", "170725");
                m_zvtkz.Add("1R(2017C)0201RZT", "170726");
                m_zvtkz.Add("1B(2017C)1101RZT", "172725");
                m_zvtkz.Add("1R(2017C)1101RZT", "172726");
                m_zvtkz.Add("1B(2017C)2101RZT", "174725");
                m_zvtkz.Add("1R(2017C)2101RZT", "174726");
                m_zvtkz.Add("1B(2017C)3101RZT", "176725");
                m_zvtkz.Add("1R(2017C)3101RZT", "176726");
                m_zvtkz.Add("1B(2017C)3201RZT", "178725");
                m_zvtkz.Add("1R(2017C)3201RZT", "178726");
            }
            #endregion
        }

        #endregion
        #region Methoden

        #region Synchronisierung

        /// <summary>
        /// Shared by all instances and guarding only the two fill methods. Lookups in SetzeTkz read
        /// the tables without taking this lock.
        /// </summary>
        static readonly object synchronisationLock = new object();

        #endregion

        ///<summary> Initialisierung des Tarifkennzeichens.
        ///Dabei werden die Dictionaries für HV und ZVS befüllt.
        /// </summary>
        public void Init()
        {
            // Both tables are static and shared by all instances, and so is this lock. Init must
            // run before SetzeTkz; with empty tables every lookup returns null
            // and each part is reported as unresolved.
            lock (synchronisationLock)
            {
                FillDictionaryHV();
                FillDictionaryZVS();
            }
        }

        #region Methoden

        /// <summary>
        ///  Methode zum Setzen des TKZ für alle Elementarprodukte.
        ///  Zunächst wird für die Hauptversicherung das TKZ gebildet und danach
        ///  für alle Zusatzversicherungen.
        ///  </summary>
        /// <param name="_lebenProdukt">Privates Renten/Lebens-Produkt, welches mit der Registrierungsinformation uebergeben wird</param>
        /// <param name="_daten">Nachricht als VVG Objektgraph</param>
        public void SetzeTkz(BT_Produkt _lebenProdukt, BT_Geschaeftsvorgang _daten)
        {
            // The HV is resolved first. SetzeTkZfuerHV reads and writes members of it directly, so
            // this call expects a non-null main insurance.
            BT_Elementarprodukt tmpElementarprodukt = _lebenProdukt.GetHauptVersicherung();
            // For the KA_P module, an unresolved HV code is not reported as a data error. Every
            // other module passes true and reports it. The info log in SetzeTkZfuerHV is written
            // in both cases.
            if (_daten.Modulname == SYRIVO.Net.Global.Version.Modul.KA_P.ToString())
            {
                SetzeTkZfuerHV(tmpElementarprodukt, this, _daten, false);
            }
            else
            {
                SetzeTkZfuerHV(tmpElementarprodukt, this, _daten, true);
            }

            // Each supplementary insurance gets its own composite key. A ZVS whose key parts
            // cannot all be built keeps its previous TKZ, and no error is reported for it.
            foreach (BT_Elementarprodukt el in _lebenProdukt.GetZusatzVersicherungen())
            {
                SetzeTkzFuerZvs(el, _lebenProdukt, this, _daten);
            }
        }

        /// <summary>
        /// Resolves the HV code in up to three lookups: the full name, then the name cut at '*',
        /// then a special-treatment prefix of that cut name. The first hit wins. It returns null on
        /// a null product, a blank name, a missing generation, or when no lookup hits.
        /// </summary>
        private static string ErmittleTkzHv(BT_Elementarprodukt _lebenElementarprodukt)
        {
            if (_lebenElementarprodukt == null)
            {
                return null;
            }

            string tarifbezeichnung = _lebenElementarprodukt.Bezeichnung;
            BT_EnumTarifgenerationBasis tarifgeneration = _lebenElementarprodukt.Tarifgeneration;

            if (string.IsNullOrWhiteSpace(tarifbezeichnung))
            {
                return null;
            }
            if (tarifgeneration == null)
            {
                return null;
            }

            // The exact name is tried first, so table keys such as "NIR2901BIV*M" that already
            // contain '*' match without any trimming.
            string tkz = ErmittleTkzFuerHv(tarifbezeichnung);
            if (tkz != null)
            {
                return tkz;
            }

            // The marker only counts from position 1 on. A name that starts with '*' has index 0,
            // is not shortened, and goes straight to the second lookup unchanged.
            int mutationsmarkierung = tarifbezeichnung.IndexOf("*");

            if (mutationsmarkierung > 0)
            {
                if (tarifgeneration == BT_EnumTarifgenerationErweitert.Tarifgeneration2008_2008 ||
                    tarifgeneration == BT_EnumTarifgenerationErweitert.Tarifgeneration2011_2011 ||
                    tarifgeneration == BT_EnumTarifgenerationErweitert.Tarifgeneration2012_2012 ||
                    _lebenElementarprodukt.IstBisex())
                {
                    tarifbezeichnung = tarifbezeichnung.Substring(0, mutationsmarkierung + 2);
                }
                else
                {
                    // For all other generations everything from '*' on is dropped. Example:
                    // "NR2905*ABC" becomes "NR2905".
                    tarifbezeichnung = tarifbezeichnung.Substring(0, mutationsmarkierung);
                }
            }

            tkz = ErmittleTkzFuerHv(tarifbezeichnung);
            if (tkz != null)
            {
                return tkz;
            }

            // The last attempt matches the possibly shortened name against templates in which "xx"
            // is replaced by the short generation number.
            string sonderTarif = TarifFuerSonderbehandlung(
                                            tarifbezeichnung,
                                            _lebenElementarprodukt.TarifgenerationKurz()
                                         );
            if (sonderTarif != null)
            {
                tkz = ErmittleTkzFuerHv(sonderTarif);
                if (tkz != null)
                {
                    return tkz;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first template, after substitution, that is a prefix of the tariff name, or
        /// null when the short generation is missing, the name is blank, or nothing matches.
        /// Example: with short generation 29, "Kxx34" becomes "K2934", and a name "K2934ABC"
        /// returns "K2934". Order in the list decides: the first prefix hit is returned even if a
        /// longer template later in the list would also match.
        /// </summary>
        private static string TarifFuerSonderbehandlung(string _aktuelleTarifbezeichnung, int? _tarifgenerationKurz)
        {
            if (_tarifgenerationKurz == null)
            {
                return null;
            }

            if (!string.IsNullOrWhiteSpace(_aktuelleTarifbezeichnung))
            {
                foreach (var tarifKennzeichenString in SonderbehandlungslisteFuerTKZ())
                {
                    // int? ToString yields the plain number, so the template is compared with the
                    // generation digits in place of "xx". The comparison is culture-sensitive
                    // StartsWith.
                    string searchString = tarifKennzeichenString.Replace("xx", _tarifgenerationKurz.ToString());
                    if (_aktuelleTarifbezeichnung.StartsWith(searchString))
                    {
                        return searchString;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A new list is built on every call. Its order matters because TarifFuerSonderbehandlung
        /// returns the first prefix match.
        /// </summary>
        private static IEnumerable<string> SonderbehandlungslisteFuerTKZ()
        {
            List<string> returnvalue;
            returnvalue = new List<string>
            {
                "Kxx04",
                "Kxx04K1",
                "Kxx04K2",
                "Kxx04K3",
                "Kxx04K4",
                "Kxx04U",
                "Kxx04US",
                "Kxx05",
                "Kxx34",
                "Kxx44",
                "Kxx601M",
                "Nxx41",
                "Nxx41M",
                "Nxx42",
                "Nxx42M"
            };

            return returnvalue;
        }

        /// <summary>
        /// When _aktuellesTarifKennzeichen is non-null, which SetzeTkz always ensures by passing
        /// this, any earlier TKZ is overwritten, possibly with null. With null, the existing TKZ is
        /// kept and only checked.
        /// </summary>
        private static void SetzeTkZfuerHV(BT_Elementarprodukt _elementarprodukt, BT_TarifKennzeichen _aktuellesTarifKennzeichen, BT_Geschaeftsvorgang _daten, bool _istLoggingGewuenscht = true)
        {
            if (_aktuellesTarifKennzeichen != null)
            {
                _elementarprodukt.TKZ = ErmittleTkzHv(_elementarprodukt);
            }

            // The error message is built from the original name, not the shortened one. Fixed
            // placeholder texts stand in for a missing name or generation so the message is never
            // empty.
            if (_elementarprodukt.TKZ == null)
            {
                string bezeichnung = _elementarprodukt.Bezeichnung;
                if (bezeichnung == null)
                {
                    bezeichnung = "keine Tarifbezeichnung vorhanden";
                }
                string tarifgeneration;
                if (_elementarprodukt.Tarifgeneration != null)
                {
                    tarifgeneration = _elementarprodukt.Tarifgeneration.Wert.ToString();
                }
                else
                {
                    tarifgeneration = "Tarifgeneration an der HV nicht bestückt";
                }

                // Only the error report depends on the flag. The info entry below is written
                // whenever a generation is present, whether or not a code was found.
                if (_istLoggingGewuenscht)
                {
                    string msg = string.Format("{0} {1} {2}", "TKZ konnte nicht ermittelt werden. Tarifbezeichnung: ", bezeichnung, tarifgeneration);
                    BT_Basis.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.DATENTRANSFORMATION, msg, _daten);
                }
            }
            if (_elementarprodukt.Tarifgeneration != null)
            {
                Log4BT.Info(BT_LogBereich.DATENTRANSFORMATION, "setTKZ für " + _elementarprodukt.Bezeichnung + " " + _elementarprodukt.Tarifgeneration.Wert.ToString());
            }
        }

        /// <summary>
        /// Methode zum Setzen des TKZ einer Bipro-Zusatzversicherung.
        /// </summary>
        private static void SetzeTkzFuerZvs(BT_Elementarprodukt _elementarprodukt, BT_Produkt _lebenProdukt, BT_TarifKennzeichen _aktuellesTarifKennzeichen, BT_Geschaeftsvorgang _daten)
        {
            // Builds the sales-name part first. A null or blank result, for example for a product
            // flagged as HV or one without a name, ends processing silently.
            string zvsTarifVerkBez = ZVSTarifVerkBez(_elementarprodukt, _lebenProdukt);

            if (!string.IsNullOrWhiteSpace(zvsTarifVerkBez))
            {
                // An empty administration key, meaning none of the four product kinds matched,
                // also skips the ZVS without an error report. So does a missing insured person or
                // partner id.
                string verwaltung = Verwaltungsschluessel(_lebenProdukt);

                if (_elementarprodukt.VersichertePerson != null
                    && _elementarprodukt.VersichertePerson.PartnerID != null
                    && !string.IsNullOrWhiteSpace(verwaltung))
                {
                    string geschlecht;
                    // Same generation and bisex condition as the '*' handling for HV. Only then
                    // does the key carry the person's gender ("1", "2" or ""); otherwise it
                    // carries "0".
                    if (_elementarprodukt.Tarifgeneration == BT_EnumTarifgenerationErweitert.Tarifgeneration2008_2008 ||
                        _elementarprodukt.Tarifgeneration == BT_EnumTarifgenerationErweitert.Tarifgeneration2011_2011 ||
                        _elementarprodukt.Tarifgeneration == BT_EnumTarifgenerationErweitert.Tarifgeneration2012_2012 ||
                        _elementarprodukt.IstBisex())
                    {
                        geschlecht = Geschlecht(_elementarprodukt.VersichertePerson.PartnerID, _daten);
                    }
                    else
                    {
                        geschlecht = "0";
                    }

                    // The parts are concatenated without separators in a fixed order that must
                    // match the table keys. Example: NLV "1", "Ra(2017CA)", no variant "0",
                    // quarterly "2", gender "0", "1", "X" gives "1Ra(2017CA)0201X".
                    string tarifKennzeichenSchluessel = verwaltung + zvsTarifVerkBez + Rabatt(_lebenProdukt) + Zahlweise(_lebenProdukt) + geschlecht + Version() + BavZusage(_lebenProdukt);

                    if (_aktuellesTarifKennzeichen != null)
                    {
                        _elementarprodukt.TKZ = ErmittleTkzFuerZvs(tarifKennzeichenSchluessel);
                    }

                    // Unlike the HV path, this error is reported regardless of module. The message
                    // shows the sales name rather than the full key.
                    if (_elementarprodukt.TKZ == null)
                    {
                        string msg = string.Format("{0} {1} {2}", "TKZ für Zusatzversicherung konnte nicht ermittelt werden. Tarifbezeichnung: ", zvsTarifVerkBez, _elementarprodukt.Tarifgeneration);
                        BT_Basis.FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.DATENTRANSFORMATION, msg, _daten);
                    }
                }
            }
        }

        /// <summary>
        /// Methode ermittelt mit Hilfe der gegebenen Tarifbezeichnung, das entsprechende Tarifkennzeichen für Hauptversicherungen.
        /// </summary>
        /// <param name="_tarifbezeichnung">Tarifbezeichnung</param>
        /// <returns>Tarifkennzeichen, welches mit der entsprechenden Tarifbezeichnung zusammenpasst</returns>
        private static string ErmittleTkzFuerHv(string _tarifbezeichnung)
        {
            // Lookups use the dictionary's default ordinal, case-sensitive comparer, so the name
            // must match a key exactly. The checks return null when Init has not filled the table.
            if (m_hvtkz != null && m_hvtkz.Count > 0 && m_hvtkz.ContainsKey(_tarifbezeichnung))
            {
                return m_hvtkz[_tarifbezeichnung];
            }
            return null;
        }

        /// <summary>
        /// Methode ermittelt, mit Hilfe des gegebenen TKZ-Schlüssels, das entsprechende Tarifkennzeichen für Zusatzversicherungen.
        /// </summary>
        /// <param name="_zvs">TKZ-Schlüssel als String</param>
        /// <returns>Tarifkennzeichen, welches mit dem Schlüssel übereinstimmt</returns>
        private static string ErmittleTkzFuerZvs(string _zvs)
        {
            // Returns null for an unfilled table or an unknown key, and the caller then reports
            // the ZVS as unresolved.
            if (m_zvtkz != null && m_zvtkz.Count > 0 && m_zvtkz.ContainsKey(_zvs))
            {
                return m_zvtkz[_zvs];
            }
            return null;
        }

        /// <summary>
        /// Returns "1" for a male and "2" for a female partner. It returns "" when the id is null,
        /// the partner is not a BT_Person, or neither check is true. The key is then one character
        /// shorter and does not match a table entry in the shown format.
        /// </summary>
        private static string Geschlecht(string _partnerID, BT_Geschaeftsvorgang _daten)
        {
            if (_partnerID != null)
            {
                BT_Person tmpPerson = _daten.GetPartner(_partnerID) as BT_Person;
                if (tmpPerson != null)
                {
                    if (tmpPerson.IstMännlich() == true)
                    {
                        return "1";
                    }
                    else if (tmpPerson.IstWeiblich() == true)
                    {
                        return "2";
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Only quarterly payment gives "2". Every other mode, and a null payment mode, gives "1".
        /// </summary>
        private static string Zahlweise(BT_Produkt _lebenProdukt)
        {
            BT_ST_Zahlungsweise? _zahlung = _lebenProdukt.GetZahlweise();

            if (_zahlung == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
            {
                return "2";
            }

            return "1";
        }

        /// <summary>
        /// Checked in order, so the first match wins. A staff tariff gives "5". K4 gives "4", and
        /// so does K5 when the product's generation (not the ZVS's) is 2013. K5 in any other
        /// generation gives "3", like K3. K2 gives "2" and K1 gives "1". A null or other variant
        /// gives "0".
        /// </summary>
        private static string Rabatt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt.Variante != null)
            {
                if (_lebenProdukt.Variante == BT_EnumVarianteErweitert.Mitarbeitertarif_M)
                {
                    return "5";
                }
                if (_lebenProdukt.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K4 || (_lebenProdukt.Tarifgeneration == BT_EnumTarifgenerationErweitert.Tarifgeneration2013_2013 && _lebenProdukt.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K5))
                {
                    return "4";
                }
                if (_lebenProdukt.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3 || _lebenProdukt.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K5)
                {
                    return "3";
                }
                if (_lebenProdukt.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K2)
                {
                    return "2";
                }
                if (_lebenProdukt.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K1)
                {
                    return "1";
                }
            }

            return "0";
        }

        /// <summary>
        /// Checked in order: Pensionsfonds "10", Pensionskasse "20", NLV "1", NBL "11". The empty
        /// string for none of these makes SetzeTkzFuerZvs skip the ZVS.
        /// </summary>
        private static string Verwaltungsschluessel(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt.IstPensionsfonds() == true)
            {
                return "10";
            }
            if (_lebenProdukt.IstPensionskasse() == true)
            {
                return "20";
            }
            if (_lebenProdukt.IstNlv() == true)
            {
                return "1";
            }
            if (_lebenProdukt.IstNbl() == true)
            {
                return "11";
            }

            return "";
        }

        /// <summary>
        /// Constant key segment placed between gender and the pension-commitment flag.
        /// </summary>
        private static string Version()
        {
            return "1";
        }

        /// <summary>
        /// Last key segment: "RZT" when the product covers a pension-commitment gap, otherwise "X".
        /// </summary>
        private static string BavZusage(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt.IstDeckungslueckePensionszusage() == true)
            {
                return "RZT";
            }

            return "X";
        }

        /// <summary>
        /// Ermittelt die für einen ZVS erforderliche Verkaufsbezeichnung aus Typ und Tarifversion(Jahr).
        ///
        /// Sollte keine ZVS Tarifbezeichnung (Typ) vorhanden sein, wird null
        /// zurückgegeben.
        /// </summary>
        /// <param name="_lebenElementarprodukt">Einzelne ZusatzVersicherung von der der Typ extrahiert werden soll</param>
        /// <param name="_lebenProdukt">Lebensversicherung Produkt, zu dem die ZusatzVersicherung gehört</param>
        /// <returns>ZVSTarifVerkBez z.B. "B(2017C)"</returns>
        private static string ZVSTarifVerkBez(BT_Elementarprodukt _lebenElementarprodukt, BT_Produkt _lebenProdukt)
        {
            // Null, HV-flagged or unnamed products yield null, which the caller treats as "no ZVS
            // code to build".
            if (_lebenElementarprodukt == null)
            {
                return null;
            }
            if (_lebenElementarprodukt.IstHauptversicherung == true)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(_lebenElementarprodukt.Bezeichnung))
            {
                return null;
            }

            string typ = _lebenElementarprodukt.Bezeichnung;
            string generation = "";
            // Without a generation the year part stays empty, so a "B" with BuzC becomes "B(C)".
            if (_lebenElementarprodukt.Tarifgeneration != null)
            {
                generation = _lebenElementarprodukt.TarifgenerationJahrAlsString();
            }

            string tmpVerkaufsbezeichnung;

            // Renaming is based on the original type. B and R with IstEuz become EB and ER, PR1
            // becomes PR, and SHB, SHR and all other types keep their name.
            if (typ == "B" && _lebenElementarprodukt.IstEuz() == true)
            {
                tmpVerkaufsbezeichnung = "EB";
            }
            else if (typ == "R" && _lebenElementarprodukt.IstEuz() == true)
            {
                tmpVerkaufsbezeichnung = "ER";
            }
            else if (typ == "SHB")
            {
                tmpVerkaufsbezeichnung = "SHB";
            }
            else if (typ == "SHR")
            {
                tmpVerkaufsbezeichnung = "SHR";
            }
            // SYRIVO-170: ZVSs mit der Bezeichnung PR1 bekommen die Bezeichnung PR im TKZ (BIPRO-Good-Practice)
            else if (typ == "PR1")
            {
                tmpVerkaufsbezeichnung = "PR";
            }
            else
            {
                tmpVerkaufsbezeichnung = typ;
            }

            // The bracket decision below also uses the original type, so EB and ER still get
            // brackets and the C/A flags because their type is "B" or "R".
            bool istBEuz = typ == "B" || typ == "Bp" || typ == "R" || typ == "Ra" || typ == "Rd" || typ == "RR";
            // Bracketed form is name, "(", optional "BAZ", year, then for the B/R family optional
            // "C" and "A", then optional "BIV", then ")". Example: "Ra" with BuzC on a basis
            // pension and year "2017" gives "Ra(2017CA)". UB and UR never get C or A, so "UB"
            // gives "UB(2017)".
            if (istBEuz || typ == "SHB" || typ == "SHR" || typ == "UB" || typ == "UR")
            {
                tmpVerkaufsbezeichnung = tmpVerkaufsbezeichnung + "(";
                if (_lebenElementarprodukt.IstBaz() == true)
                {
                    tmpVerkaufsbezeichnung = tmpVerkaufsbezeichnung + "BAZ";
                }
                tmpVerkaufsbezeichnung = tmpVerkaufsbezeichnung + generation;
                if (istBEuz)
                {
                    if (_lebenElementarprodukt.IstBuzC() == true)
                    {
                        tmpVerkaufsbezeichnung = tmpVerkaufsbezeichnung + "C";
                    }
                    // "A" depends on the parent product (Zulagen or Basis pension), while "C",
                    // "BAZ" and "BIV" depend on the ZVS itself.
                    if (_lebenProdukt.IstZulagenRente() == true || _lebenProdukt.IstBasisRente() == true)
                    {
                        tmpVerkaufsbezeichnung = tmpVerkaufsbezeichnung + "A";
                    }
                }
                if (_lebenElementarprodukt.IstBisex() == true)
                {
                    tmpVerkaufsbezeichnung = tmpVerkaufsbezeichnung + "BIV";
                }
                tmpVerkaufsbezeichnung = tmpVerkaufsbezeichnung + ")";
            }
            else
            {
                // Types outside the bracketed list get the year appended directly. Example: "PR1"
                // with "2017" gives "PR2017".
                tmpVerkaufsbezeichnung = tmpVerkaufsbezeichnung + generation;
            }
            return tmpVerkaufsbezeichnung;
        }

        /// <summary>
        /// Same lazy, fill-once pattern as FillDictionaryZVS. Keys are matched against full tariff
        /// names, names cut at '*', or special-treatment prefixes.
        /// </summary>
        private static void FillDictionaryHV()
        {
            if (m_hvtkz == null)
            {
                m_hvtkz = new Dictionary<string, string>();
            }

            #region m_hvtkz
            // Filling happens only on an empty table. A second Add of an existing key would throw
            // ArgumentException and stop Init part-way.
            if (m_hvtkz.Count == 0)
            {
                m_hvtkz.Add("NR2906BVK3", "246983");
                m_hvtkz.Add("NR2906BV", "246980");
                m_hvtkz.Add("NR2905BVK3E", "246976");
                m_hvtkz.Add("NR2905BVE", "246974");
                m_hvtkz.Add("NR2905BVK3", "246973");
                m_hvtkz.Add("NR2905BVK2", "246972");
                m_hvtkz.Add("NR2905BVK1", "246971");
                m_hvtkz.Add("NR2905BV", "246970");
                m_hvtkz.Add("NR2903BVK3", "246963");
                m_hvtkz.Add("NR2903BV", "246960");
                m_hvtkz.Add("NR2901BVK3E", "246956");
                m_hvtkz.Add("NR2901BVE", "246954");
                m_hvtkz.Add("NR2901BVK3", "246953");
                m_hvtkz.Add("NR2901BVK2", "246952");
                m_hvtkz.Add("NR2901BVK1", "246951");
                m_hvtkz.Add("NR2901BV", "246950");
                m_hvtkz.Add("NPFR2906VK3", "246933");
                m_hvtkz.Add("NPFR2906V", "246930");
                m_hvtkz.Add("NPFR2905VK3E", "246926");
                m_hvtkz.Add("NPFR2905VE", "246924");
                m_hvtkz.Add("NPFR2905VK3", "246923");
                m_hvtkz.Add("NPFR2905VK2", "246922");
                m_hvtkz.Add("NPFR2905VK1", "246921");
                m_hvtkz.Add("NPFR2905V", "246920");
                m_hvtkz.Add("NPFR2903VK3", "246913");
                m_hvtkz.Add("NPFR2903V", "246910");
                m_hvtkz.Add("NPFR2901VK3E", "246906");
                m_hvtkz.Add("NPFR2901VE", "246904");
                m_hvtkz.Add("NPFR2901VK3", "246903");
                m_hvtkz.Add("NPFR2901VK2", "246902");
                m_hvtkz.Add("NPFR2901VK1", "246901");
                m_hvtkz.Add("NPFR2901V", "246900");
                m_hvtkz.Add("SGU2900M", "245993");
                m_hvtkz.Add("SGU2900K2", "245992");
                m_hvtkz.Add("SGU2900K1", "245991");
                m_hvtkz.Add("SGU2900", "245990");
                m_hvtkz.Add("SBU2900PM", "245988");
                m_hvtkz.Add("SBU2900PK2", "245987");
                m_hvtkz.Add("SBU2900PK1", "245986");
                m_hvtkz.Add("SBU2900P", "245985");
                m_hvtkz.Add("SBU2900SM", "245983");
                m_hvtkz.Add("SBU2900SK2", "245982");
                m_hvtkz.Add("SBU2900SK1", "245981");
                m_hvtkz.Add("SBU2900S", "245980");
                m_hvtkz.Add("SBU2900", "245975");
                m_hvtkz.Add("SBU2900FCM", "245973");
                m_hvtkz.Add("SBU2900FCK2", "245972");
                m_hvtkz.Add("SBU2900FCK1", "245971");
                m_hvtkz.Add("SBU2900FC", "245970");
                m_hvtkz.Add("SBU2900CM", "245968");
                m_hvtkz.Add("SBU2900CK2", "245967");
                m_hvtkz.Add("SBU2900CK1", "245966");
                m_hvtkz.Add("SBU2900C", "245965");
                m_hvtkz.Add("SBU2900DCM", "245963");
                m_hvtkz.Add("SBU2900DCK2", "245962");
                m_hvtkz.Add("SBU2900DCK1", "245961");
                m_hvtkz.Add("SBU2900DC", "245960");
                m_hvtkz.Add("IBU2900SM", "245953");
                m_hvtkz.Add("IBU2900SK2", "245952");
                m_hvtkz.Add("IBU2900SK1", "245951");
                m_hvtkz.Add("IBU2900S", "245950");
                m_hvtkz.Add("IBU2900CM", "245948");
                m_hvtkz.Add("IBU2900CK2", "245947");
                m_hvtkz.Add("IBU2900CK1", "245946");
                m_hvtkz.Add("IBU2900C", "245945");
                m_hvtkz.Add("IBU2900DCM", "245943");
                m_hvtkz.Add("IBU2900DCK2", "245942");
                m_hvtkz.Add("IBU2900DCK1", "245941");
                m_hvtkz.Add("IBU2900DC", "245940");
                m_hvtkz.Add("NES2900KPM", "245938");
                m_hvtkz.Add("NES2900KP", "245935");
                m_hvtkz.Add("NES2900PM", "245933");
                m_hvtkz.Add("NES2900P", "245930");
                m_hvtkz.Add("NES2900KCM", "245928");
                m_hvtkz.Add("NES2900KC", "245925");
                m_hvtkz.Add("NES2900CM", "245923");
                m_hvtkz.Add("NES2900C", "245920");
                m_hvtkz.Add("NFV2910SM", "245907");
                m_hvtkz.Add("NFV2910S", "245906");
                m_hvtkz.Add("NF2976CRSM", "245905");
                m_hvtkz.Add("NF2976CRS", "245904");
                m_hvtkz.Add("NF2916CRM", "245903");
                m_hvtkz.Add("NF2916CR", "245902");
                m_hvtkz.Add("NF2911M", "245901");
                m_hvtkz.Add("NF2911", "245900");
                m_hvtkz.Add("NF2910CRME", "244997");
                m_hvtkz.Add("NF2910CRM", "244995");
                m_hvtkz.Add("NF2910CRE", "244994");
                m_hvtkz.Add("NF2910CRK3", "244993");
                m_hvtkz.Add("NF2910CR", "244990");
                m_hvtkz.Add("NIRP2901VME", "244967");
                m_hvtkz.Add("NIRP2901VK3E", "244966");
                m_hvtkz.Add("NIRP2901VM", "244965");
                m_hvtkz.Add("NIRP2901VE", "244964");
                m_hvtkz.Add("NIRP2901VK3", "244963");
                m_hvtkz.Add("NIRP2901VK2", "244962");
                m_hvtkz.Add("NIRP2901VK1", "244961");
                m_hvtkz.Add("NIRP2901V", "244960");
                m_hvtkz.Add("NIRP2901ME", "244957");
                m_hvtkz.Add("NIRP2901K3E", "244956");
                m_hvtkz.Add("NIRP2901M", "244955");
                m_hvtkz.Add("NIRP2901E", "244954");
                m_hvtkz.Add("NIRP2901K3", "244953");
                m_hvtkz.Add("NIRP2901K2", "244952");
                m_hvtkz.Add("NIRP2901K1", "244951");
                m_hvtkz.Add("NIRP2901", "244950");
                m_hvtkz.Add("NIR2908TME", "244947");
                m_hvtkz.Add("NIR2908TM", "244945");
                m_hvtkz.Add("NIR2908TE", "244944");
                m_hvtkz.Add("NIR2908TK2", "244942");
                m_hvtkz.Add("NIR2908TK1", "244941");
                m_hvtkz.Add("NIR2908T", "244940");
                m_hvtkz.Add("NIR2901VH", "244938");
                m_hvtkz.Add("NIR2901VME", "244937");
                m_hvtkz.Add("NIR2901VK3E", "244936");
                m_hvtkz.Add("NIR2901VM", "244935");
                m_hvtkz.Add("NIR2901VE", "244934");
                m_hvtkz.Add("NIR2901VK3", "244933");
                m_hvtkz.Add("NIR2901VK2", "244932");
                m_hvtkz.Add("NIR2901VK1", "244931");
                m_hvtkz.Add("NIR2901V", "244930");
                // Keys ending in "*F" or "*M" are reached either by an exact name match or by the
                // cut that keeps one character after '*'. The latter applies only to generation
                // 2008, 2011, 2012 or bisex products.
                m_hvtkz.Add("NIR2901BIVH*F", "244928");
                m_hvtkz.Add("NIR2901BIVK3E*F", "244926");
                m_hvtkz.Add("NIR2901BIVE*F", "244924");
                m_hvtkz.Add("NIR2901BIVK3*F", "244923");
                m_hvtkz.Add("NIR2901BIVK2*F", "244922");
                m_hvtkz.Add("NIR2901BIVK1*F", "244921");
                m_hvtkz.Add("NIR2901BIV*F", "244920");
                m_hvtkz.Add("NIR2901BIVH*M", "244918");
                m_hvtkz.Add("NIR2901BIVK3E*M", "244916");
                m_hvtkz.Add("NIR2901BIVE*M", "244914");
                m_hvtkz.Add("NIR2901BIVK3*M", "244913");
                m_hvtkz.Add("NIR2901BIVK2*M", "244912");
                m_hvtkz.Add("NIR2901BIVK1*M", "244911");
                m_hvtkz.Add("NIR2901BIV*M", "244910");
                m_hvtkz.Add("NIR2901H", "244908");
                m_hvtkz.Add("NIR2901ME", "244907");
                m_hvtkz.Add("NIR2901K3E", "244906");
                m_hvtkz.Add("NIR2901M", "244905");
                m_hvtkz.Add("NIR2901E", "244904");
                m_hvtkz.Add("NIR2901K3", "244903");
                m_hvtkz.Add("NIR2901K2", "244902");
                m_hvtkz.Add("NIR2901K1", "244901");
                m_hvtkz.Add("NIR2901", "244900");
                m_hvtkz.Add("NFRP2978TR", "243999");
                m_hvtkz.Add("NFRP2978TSM", "243995");
                m_hvtkz.Add("NFRP2978TSE", "243994");
                m_hvtkz.Add("NFRP2978TS", "243990");
                m_hvtkz.Add("NFRP2970VSK3E", "243986");
                m_hvtkz.Add("NFRP2970VSM", "243985");
                m_hvtkz.Add("NFRP2970VSE", "243984");
                m_hvtkz.Add("NFRP2970VSK3", "243983");
                m_hvtkz.Add("NFRP2970VSK2", "243982");
                m_hvtkz.Add("NFRP2970VSK1", "243981");
                m_hvtkz.Add("NFRP2970VS", "243980");
                m_hvtkz.Add("NFRP2970R", "243979");
                m_hvtkz.Add("NFRP2970SME", "243977");
                m_hvtkz.Add("NFRP2970SK3E", "243976");
                m_hvtkz.Add("NFRP2970SM", "243975");
                m_hvtkz.Add("NFRP2970SE", "243974");
                m_hvtkz.Add("NFRP2970SK3", "243973");
                m_hvtkz.Add("NFRP2970SK2", "243972");
                m_hvtkz.Add("NFRP2970SK1", "243971");
                m_hvtkz.Add("NFRP2970S", "243970");
                m_hvtkz.Add("NFR2970VSK3E", "243956");
                m_hvtkz.Add("NFR2970VSE", "243954");
                m_hvtkz.Add("NFR2970VSK3", "243953");
                m_hvtkz.Add("NFR2970VSK2", "243952");
                m_hvtkz.Add("NFR2970VSK1", "243951");
                m_hvtkz.Add("NFR2970VS", "243950");
                m_hvtkz.Add("NFR2970SH", "243948");
                m_hvtkz.Add("NFR2970SME", "243947");
                m_hvtkz.Add("NFR2970SK3E", "243946");
                m_hvtkz.Add("NFR2970SM", "243945");
                m_hvtkz.Add("NFR2970SE", "243944");
                m_hvtkz.Add("NFR2970SK3", "243943");
                m_hvtkz.Add("NFR2970SK2", "243942");
                m_hvtkz.Add("NFR2970SK1", "243941");
                m_hvtkz.Add("NFR2970S", "243940");
                m_hvtkz.Add("NFR2910H", "243928");
                m_hvtkz.Add("NFR2910ME", "243927");
                m_hvtkz.Add("NFR2910M", "243925");
                m_hvtkz.Add("NFR2910E", "243924");
                m_hvtkz.Add("NFR2910K3", "243923");
                m_hvtkz.Add("NFR2910U", "243921");
                m_hvtkz.Add("NFR2910", "243920");
                m_hvtkz.Add("NFR2908TR", "243919");
                m_hvtkz.Add("NFR2908TH", "243918");
                m_hvtkz.Add("NFR2908TM", "243915");
                m_hvtkz.Add("NFR2908TE", "243914");
                m_hvtkz.Add("NFR2908T", "243910");
                m_hvtkz.Add("NFR2900R", "243909");
                m_hvtkz.Add("NFR2903SU", "243907");
                m_hvtkz.Add("NFR2902SU", "243902");
                m_hvtkz.Add("NRP2901VM", "242995");
                m_hvtkz.Add("NRP2901VE", "242994");
                m_hvtkz.Add("NRP2901VK3", "242993");
                m_hvtkz.Add("NRP2901VK2", "242992");
                m_hvtkz.Add("NRP2901VK1", "242991");
                m_hvtkz.Add("NRP2901V", "242990");
                m_hvtkz.Add("NRP2901ME", "242987");
                m_hvtkz.Add("NRP2901M", "242985");
                m_hvtkz.Add("NRP2901E", "242984");
                m_hvtkz.Add("NRP2901K2", "242982");
                m_hvtkz.Add("NRP2901K1", "242981");
                m_hvtkz.Add("NRP2901", "242980");
                m_hvtkz.Add("NR2968TR", "242969");
                m_hvtkz.Add("NR2968TME", "242967");
                m_hvtkz.Add("NR2968TM", "242965");
                m_hvtkz.Add("NR2968TE", "242964");
                m_hvtkz.Add("NR2968TK2", "242962");
                m_hvtkz.Add("NR2968TK1", "242961");
                m_hvtkz.Add("NR2968T", "242960");
                m_hvtkz.Add("NR2908TME", "242957");
                m_hvtkz.Add("NR2908TM", "242955");
                m_hvtkz.Add("NR2908TE", "242954");
                m_hvtkz.Add("NR2908TK2", "242952");
                m_hvtkz.Add("NR2908TK1", "242951");
                m_hvtkz.Add("NR2908T", "242950");
                m_hvtkz.Add("NR2907UER", "242949");
                m_hvtkz.Add("NR2907UE", "242948");
                m_hvtkz.Add("NR2907M", "242945");
                m_hvtkz.Add("NR2907", "242940");
                m_hvtkz.Add("NR2906U", "242938");
                m_hvtkz.Add("NR2906M", "242935");
                m_hvtkz.Add("NR2906", "242930");
                m_hvtkz.Add("NR2905K3E", "242926");
                m_hvtkz.Add("NR2905M", "242925");
                m_hvtkz.Add("NR2905E", "242924");
                m_hvtkz.Add("NR2905K3", "242923");
                m_hvtkz.Add("NR2905K2", "242922");
                m_hvtkz.Add("NR2905K1", "242921");
                m_hvtkz.Add("NR2905", "242920");
                m_hvtkz.Add("NR2904U", "242918");
                m_hvtkz.Add("NR2904M", "242915");
                m_hvtkz.Add("NR2904", "242910");
                m_hvtkz.Add("NR2903U", "242908");
                m_hvtkz.Add("NR2903M", "242905");
                m_hvtkz.Add("NR2903", "242900");
                m_hvtkz.Add("NR2961R*F", "241999");
                m_hvtkz.Add("NR2961BIVE*F", "241994");
                m_hvtkz.Add("NR2961BIVK2*F", "241992");
                m_hvtkz.Add("NR2961BIVK1*F", "241991");
                m_hvtkz.Add("NR2961BIV*F", "241990");
                m_hvtkz.Add("NR2961R*M", "241989");
                m_hvtkz.Add("NR2961BIVE*M", "241984");
                m_hvtkz.Add("NR2961BIVK2*M", "241982");
                m_hvtkz.Add("NR2961BIVK1*M", "241981");
                m_hvtkz.Add("NR2961BIV*M", "241980");
                m_hvtkz.Add("NR2961DR", "241979");
                m_hvtkz.Add("NR2961DVK2", "241972");
                m_hvtkz.Add("NR2961DVK1", "241971");
                m_hvtkz.Add("NR2961DV", "241970");
                m_hvtkz.Add("NR2961VE", "241964");
                m_hvtkz.Add("NR2961VK2", "241962");
                m_hvtkz.Add("NR2961VK1", "241961");
                m_hvtkz.Add("NR2961V", "241960");
                m_hvtkz.Add("NR2961R", "241959");
                m_hvtkz.Add("NR2961ME", "241957");
                m_hvtkz.Add("NR2961M", "241955");
                m_hvtkz.Add("NR2961E", "241954");
                m_hvtkz.Add("NR2961K2", "241952");
                m_hvtkz.Add("NR2961K1", "241951");
                m_hvtkz.Add("NR2961", "241950");
                m_hvtkz.Add("NR2950K3(DLH)", "241919");
                m_hvtkz.Add("NR2901VE", "241914");
                m_hvtkz.Add("NR2901VK3", "241913");
                m_hvtkz.Add("NR2901VK2", "241912");
                m_hvtkz.Add("NR2901VK1", "241911");
                m_hvtkz.Add("NR2901V", "241910");
                m_hvtkz.Add("NR2951K5", "241909");
                m_hvtkz.Add("NR2901ME", "241907");
                m_hvtkz.Add("NR2901M", "241905");
                m_hvtkz.Add("NR2901E", "241904");
                m_hvtkz.Add("NR2901K3", "241903");
                m_hvtkz.Add("NR2901K2", "241902");
                m_hvtkz.Add("NR2901K1", "241901");
                m_hvtkz.Add("NR2901", "241900");
                m_hvtkz.Add("NP2910ME", "240997");
                m_hvtkz.Add("NP2910M", "240995");
                m_hvtkz.Add("NP2910E", "240994");
                m_hvtkz.Add("NP2910K2", "240992");
                m_hvtkz.Add("NP2910K1", "240991");
                m_hvtkz.Add("NP2910", "240990");
                m_hvtkz.Add("N2904CRME", "240977");
                m_hvtkz.Add("N2904CRK3E", "240976");
                m_hvtkz.Add("N2904CRM", "240975");
                m_hvtkz.Add("N2904CRE", "240974");
                m_hvtkz.Add("N2904CRK3", "240973");
                m_hvtkz.Add("N2904CRK2", "240972");
                m_hvtkz.Add("N2904CRK1", "240971");
                m_hvtkz.Add("N2904CR", "240970");
                // These "K2904" keys have the form a "Kxx04" template produces with short
                // generation 29, so names with a longer suffix can still resolve through
                // TarifFuerSonderbehandlung.
                m_hvtkz.Add("K2904U", "240968");
                m_hvtkz.Add("K2904K3", "240963");
                m_hvtkz.Add("K2904K2", "240962");
                m_hvtkz.Add("K2904K1", "240961");
                m_hvtkz.Add("K2904", "240960");
                m_hvtkz.Add("N2933E", "240959");
                m_hvtkz.Add("N2933", "240955");
                m_hvtkz.Add("N2923E", "240954");
                m_hvtkz.Add("N2923", "240950");
                m_hvtkz.Add("N2906M", "240935");
                m_hvtkz.Add("N2906", "240930");
                m_hvtkz.Add("N2994K3", "240929");
                m_hvtkz.Add("N2914", "240927");
                m_hvtkz.Add("N2912M", "240918");
                m_hvtkz.Add("N2912", "240917");
                m_hvtkz.Add("N2902M", "240915");
                m_hvtkz.Add("N2902", "240910");
                m_hvtkz.Add("N2911M", "240908");
                m_hvtkz.Add("N2911", "240907");
                m_hvtkz.Add("N2901M", "240905");
                m_hvtkz.Add("N2901E", "240904");
                m_hvtkz.Add("N2901K3", "240903");
                m_hvtkz.Add("N2901K2", "240902");
                m_hvtkz.Add("N2901K1", "240901");
                m_hvtkz.Add("N2901", "240900");
                m_hvtkz.Add("BSBU2900", "239995");
                m_hvtkz.Add("BSBU2900CK2", "239992");
                m_hvtkz.Add("BSBU2900CK1", "239991");
                m_hvtkz.Add("BSBU2900C", "239990");
                m_hvtkz.Add("BSBU2900FCK2", "239982");
                m_hvtkz.Add("BSBU2900FCK1", "239981");
                m_hvtkz.Add("BSBU2900FC", "239980");
                m_hvtkz.Add("NBFR2900R", "239969");
                m_hvtkz.Add("NBFR2970SE", "239968");
                m_hvtkz.Add("NBFR2970S", "239965");
                m_hvtkz.Add("NBFR2902SU", "239961");
                m_hvtkz.Add("NBF2976CRS", "239955");
                m_hvtkz.Add("KB2901M", "239919");
                m_hvtkz.Add("NB2902", "239905");
                m_hvtkz.Add("NB2901K2", "239902");
                m_hvtkz.Add("NB2901K1", "239901");
                m_hvtkz.Add("NB2901", "239900");
                m_hvtkz.Add("NPKRÖ2905ME", "238997");
                m_hvtkz.Add("NPKRÖ2905M", "238995");
                m_hvtkz.Add("NPKFR2900R", "238959");
                m_hvtkz.Add("NPKFR2970VSK3E", "238956");
                m_hvtkz.Add("NPKFR2970VSE", "238954");
                m_hvtkz.Add("NPKFR2970VSK3", "238953");
                m_hvtkz.Add("NPKFR2970VSK2", "238952");
                m_hvtkz.Add("NPKFR2970VSK1", "238951");
                m_hvtkz.Add("NPKFR2970VS", "238950");
                m_hvtkz.Add("NPKR2905VME", "238927");
                m_hvtkz.Add("NPKR2905VK3E", "238926");
                m_hvtkz.Add("NPKR2905VM", "238925");
                m_hvtkz.Add("NPKR2905VE", "238924");
                m_hvtkz.Add("NPKR2905VK3", "238923");
                m_hvtkz.Add("NPKR2905VK2", "238922");
                m_hvtkz.Add("NPKR2905VK1", "238921");
                m_hvtkz.Add("NPKR2905V", "238920");
                m_hvtkz.Add("NPKR2902VME", "238917");
                m_hvtkz.Add("NPKR2902VK3E", "238916");
                m_hvtkz.Add("NPKR2902VM", "238915");
                m_hvtkz.Add("NPKR2902VE", "238914");
                m_hvtkz.Add("NPKR2902VK3", "238913");
                m_hvtkz.Add("NPKR2902VK2", "238912");
                m_hvtkz.Add("NPKR2902VK1", "238911");
                m_hvtkz.Add("NPKR2902V", "238910");
                m_hvtkz.Add("NPKR2901VME", "238907");
                m_hvtkz.Add("NPKR2901VK3E", "238906");
                m_hvtkz.Add("NPKR2901VM", "238905");
                m_hvtkz.Add("NPKR2901VE", "238904");
                m_hvtkz.Add("NPKR2901VK3", "238903");
                m_hvtkz.Add("NPKR2901VK2", "238902");
                m_hvtkz.Add("NPKR2901VK1", "238901");
                // This is the last HV entry. Init fills the ZVS table right after this method
                // returns, under the same lock.
                m_hvtkz.Add("NPKR2901V", "238900");
            }
            #endregion
        }
        #endregion

        #endregion
    }
}
