/*
 * Derives tariff suffix letters and display strings from a life product's main policy, and looks
 * up dates and amounts in the product's projection series by year or month offset. Three tariff
 * methods build on one regex: GetTarifStringKurz cuts the leading letters plus four digits,
 * TarifEndung parses the tail of that cut, and HVTarifBez and HvTarifBezeichnungNeu use that tail
 * to choose a format. SucheTerminZuBetrag formats the result of SucheTerminZuBetragDateTime. The
 * monthly lookup and SucheBetragMit6NK repeat its target-year and target-month computation with
 * variations. Lookup failures come back as null or as marker text, not as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using SYRIVO.Helper.Common;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Empty when the product or its main policy is missing. NES returns "C" or "P" at once;
        /// SBU with a P-tariff returns "P". The BU group (IBU, SBU, BSBU, FSB, FB) returns "C", "S"
        /// or "" from its own branch. Every other case goes through an additive chain, so letters
        /// can combine: a Rente with both contribution attributes, a guarantee-time attribute,
        /// S_BERUFSUNFAEHIGKEIT and RENTENGARANTIEZEITMIT2 yields "CR" + "S" + "G" = "CRSG".
        /// </summary>
        public static string BestimmeWerkZusatz(string _werk, string _tarif, BT_Produkt _lebenProdukt, BT_List<BT_Partner> _partnerListe)
        {
            string strWerkZusatz = "";

            if (_lebenProdukt == null) return string.Empty;
            var elem = _lebenProdukt.GetHauptVersicherung();
            if (elem == null) return string.Empty;

            // Only read inside the BU branch.
            BT_ArbeitskraftAbsicherung baukProd = _lebenProdukt.GetArbeitskraftAbsicherungHV();
            string strBeruf = "";

            //LVPlus-Werk für NES schon abtestbar
            if(_werk == "NES")
            {
                // Comfort is tested before Premium, so a policy that is both gets "C". An NES
                // policy that is neither falls through to the later checks.
                if(elem.IstNESComfort())
                {
                    return "C";
                }
                if (elem.IstNESPremium())
                {
                    return "P";
                }
            }

            //LVPlus-Werk für S-Tarif schon abtestbar!
            if (_werk == "SBU" && _lebenProdukt.IstPTarif())
            {
                // This check comes before the BU group, so an SBU P-tariff never reaches the
                // occupation check.
                return "P";
            }
            else if (_werk == "IBU" || _werk == "SBU" || _werk == "BSBU" || _werk == "FSB" || _werk == "FB")
            {
                // With no insured person found, strBeruf stays "". That counts as not a pupil, so
                // a Komfort BAUK still yields "C".
                BT_Person partner = elem.GetVersichertePerson(_partnerListe);
                if (partner != null)
                {
                    strBeruf = partner.GetBeruf();
                }

                //Wenn Baustein BAUK und Komfort und (bAV oder kein Schüler) dann ist es ein C-Tarif
                //Der Schülerbescheinigung wird manchmal gesetzt
                if (baukProd != null
                    && baukProd.IstKomfortvariante()
                    && (_lebenProdukt.IstBav()
                    || (strBeruf != BT_PersonBeruf.BerufSchueler && strBeruf != BT_PersonBeruf.BerufStudentSchuelerBu)))
                {
                    // Returns at once, so "C" and "S" never combine in this branch. A pupil still
                    // gets "C" when the product is bAV.
                    strWerkZusatz += "C";
                    return strWerkZusatz;
                }
                //Wenn Insert Richtig ist dann S-Tarif
                else if(elem.Produktattribut.Contains(BT_ST_Produktattribut.BETYP) 
                    || strBeruf == BT_PersonBeruf.BerufSchueler || strBeruf == BT_PersonBeruf.BerufStudentSchuelerBu)
                {
                    // Reached when the BETYP attribute is present or the occupation is a pupil
                    // one, and only when the Komfort BAUK condition failed.
                    strWerkZusatz += "S";
                }
                // BU products leave here, so the later "S" and "G" checks never apply to them.
                return strWerkZusatz;
            }
            //  Achtung: der Epix gibt für manchen Juniorschutzbrief nur "U" !!!
            else if (elem.IstJuniorSchutzBriefEinVersorger() && elem.IstInvestGarant())
            {
                //  alle Tarife
                return "CRS";
            }
            else if (elem is BT_Rente 
                && elem.Produktattribut.Contains(BT_ST_Produktattribut.BET4_BEITRAGSREDUZIERUNGGARANTIE) 
                && elem.Produktattribut.Contains(BT_ST_Produktattribut.BIPRO24_BEITRAGSERSTATTUNG))
            {
                // "CR" needs all of these: a Rente, both contribution attributes, and at least one
                // of the three guarantee or clause attributes.
                if (elem.Produktattribut.Contains(BT_ST_Produktattribut.RW_RENTENGARANTIEZEIT)
                    || elem.Produktattribut.Contains(BT_ST_Produktattribut.RW_RENTENGARANTIEZEITMIT0)
                    || elem.Produktattribut.Contains(BT_ST_Produktattribut.BETYP_4FUEHRUNGSKLAUSELFUELLTDEN_KUNDENWUNSCHAUS))
                {
                    strWerkZusatz += "CR";
                }
            }
            // Runs on every path that did not return earlier, including NES without Comfort or
            // Premium and the Rente branch, so it can append to "CR".
            if (elem.Produktattribut.Contains(BT_ST_Produktattribut.S_BERUFSUNFAEHIGKEIT) 
                || (elem.Produktattribut.Contains(BT_ST_Produktattribut.Gleichgeschlechtetrenner) && elem.Produktattribut.Contains(BT_ST_Produktattribut.ST0)))
            {
                strWerkZusatz += "S";
            }
            if (elem.Produktattribut.Contains(BT_ST_Produktattribut.RW_RENTENGARANTIEZEITMIT2))
            {
                strWerkZusatz += "G";
            }
            return strWerkZusatz;
        }

        //Ergänzt einen Tarif um den BI oder V Zusatz, falls es ein Variabler Tarif ist
        private static void BivErgaenzen(BT_Elementarprodukt _hv, ref string _tarif)
        {
            // "BI" is always appended before "V". A tariff "XY" carrying both attributes becomes
            // "XYBIV".
            if (_hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BIV_BERUFSUNFAEHIGKEITSINFORMATIONEN))
            {
                _tarif = _tarif + "BI";
            }

            if (_hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.V_VARIABLE_LEISTUNG))
            {
                _tarif = _tarif + "V";
            }
        }


        /// <summary>
        /// Parses the last _stellen characters of the short tariff string. For "BU1812", 2 gives 12
        /// and 4 gives 1812. A regex match always ends in four digits, so any _stellen from 1 to 4
        /// reads digits only. Null comes back when no prefix matches or the tail fails to parse.
        /// </summary>
        public int? TarifEndung(BT_Elementarprodukt _elProd, int _stellen = 1)
        {
            string tmp = GetTarifStringKurz(_elProd);
            if (string.IsNullOrWhiteSpace(tmp))
            {
                return null;
            } 
            
            int be = 0;
            if (! Int32.TryParse(tmp.Substring(tmp.Length - _stellen), out be))
            {
                return null;
            }
            return be;
        }

        public string HVTarifBez(BT_Produkt _prod)
        {
            // The main policy is used without a null check, so the product must have one.
            BT_Elementarprodukt el = _prod.GetHauptVersicherung();

            //substring wäre besser wegen performance, aber match auch da es alpha numerisch ist
            string a_result = "";
            //Tarifbezeichnungsstring ausschneiden
            //es folgen immer zwei Buchstaben als Tarifkennung gefolgt von der Versicherungssumme
            //als ein Ziffernfolgen. Dann folgt die Versicherungsdauer
            //Z.B. BU125000 (Ablauf L67).
            //Die Versicherungsdauer wird nicht ausgeschnitten, da sie nur teilweise wiederkehrt
            //BU1 kürzt sich auf BU
            //Erst hinten löschen, dann Ziffernfolge. So löscht man alles bis zum letzten Zeichen. Jedes andere Zeichen
            //bricht die Ziffernfolge.
            string ra_result = "";

            if(el.Bezeichnung != null)
            {
                // Letters followed by exactly four digits, taken from the start. "BU181234/50"
                // gives a_result "BU1812" and ra_result "34/50". With no match, a_result is "" and
                // the method returns "" below.
                a_result = Regex.Match(el.Bezeichnung, @"^[a-zA-Z]*\d{4}").ToString();
                ra_result = el.Bezeichnung.Remove(0, a_result.Length);
                // Drops "Stufe" and everything after it from the rest, so the level text is
                // rebuilt from el.Tarifstufe further down.
                int stufeIndex = ra_result.IndexOf("Stufe");
                if (stufeIndex != -1)
                {
                    ra_result = ra_result.Remove(stufeIndex, ra_result.Length - stufeIndex);
                }
            }

            // Empty when Bezeichnung is null or lacks a letters-plus-four-digits prefix.
            if (String.IsNullOrEmpty(a_result))
            {
                return "";
            }
            else
            {
                bool gleiche_Stufe = false;
                int? tarifLetzteStellen;

                // gleiche_Stufe decides where Tarifstufe goes: as "/x" right after the prefix, or
                // as " Stufe x" at the end. Non-fund, non-NES policies use the slash. Fund or NES
                // policies use the slash only for a pension tariff whose last two digits parse to
                // 9 ("…09"); all others use " Stufe ".
                if (el.IstFondsgebunden() || el.IstNES())
                {
                    if (el.IstRententarif())
                    {
                        tarifLetzteStellen = TarifEndung(el, 2);
                        gleiche_Stufe = (tarifLetzteStellen == 9);
                    }
                }
                else
                {
                    gleiche_Stufe = true;
                }
                bool is99 = false;
                // A Comfort pension whose tariff ends in "04" gets no Tarifstufe at all.
                if (el.IstComfortRente())
                {
                    tarifLetzteStellen = TarifEndung(el, 2);
                    is99 = (tarifLetzteStellen == 4);
                }
                bool istRuerupV1 = false;
                // A fund pension tariff ending in "01" also gets no Tarifstufe.
                if(el.IstFondsgebunden() && el.IstRententarif())
                {
                    tarifLetzteStellen = TarifEndung(el, 2);
                    istRuerupV1 = (tarifLetzteStellen == 1);
                }
				// Example: "BU181234/50", non-fund, Tarifstufe 2 → "BU1812" + "/2" + "34/50" =
				// "BU1812/234/50".
				if(el.Tarifstufe != null && gleiche_Stufe == true && is99 == false && istRuerupV1 == false) //bei Riesterfonds gleiche Stufe testen
				{
					a_result += "/";
					a_result += el.Tarifstufe;
				}

				// The rest is appended between the two possible level positions, so the slash form
				// lands before it and the word form after it.
				a_result += ra_result;

                // Example: a fund policy that is not a pension, "BU181234/50", Tarifstufe 3 →
                // "BU181234/50 Stufe 3".
                if (el.Tarifstufe != null && gleiche_Stufe == false && is99 == false && istRuerupV1 == false) //bei Riesterfonds gleiche Stufe testen
				{
					a_result += " Stufe ";
					a_result += el.Tarifstufe;
				}

                // Added regardless of the three flags, so a second " Stufe " part can follow the
                // first one.
                if (el.Produktattribut.Contains(BT_ST_Produktattribut.BET2_BAUSTEINSTUFENBONUS))
                {
                    a_result += " Stufe ";
                    a_result += Stufe(_prod);
                }

            return a_result;
            }
        }

        /// <summary>
        /// Null only for a null element product.
        /// </summary>
        public string HvTarifBezeichnungNeu(BT_Elementarprodukt _elProd)
        {
            if (_elProd == null)
                return null;

            string volltarifName = _elProd.Bezeichnung;
            // The four digits of the short string, e.g. 1812 for "BU181234/50". A null value fails
            // the comparison below and falls through to trimming.
            int? jahrgang = TarifEndung(_elProd, 4);

            // Values of 2700 or more return the full name unchanged.
            if (jahrgang >= 2700){    // Ist Vertragsneustart
                return volltarifName;
            }

            if (volltarifName != null && volltarifName.Length > 2){
                // Drops the last two characters: "BU181234/50" → "BU181234/". Names of length 2 or
                // less give "".
                return volltarifName.Substring(0, volltarifName.Length - 2);
            }

            return string.Empty;
        }

        /*
         *  Extrahiert den reinen Tarifnamen aus Elementarprodukt.Bezeichnung
         *  Example:
         *      Bezeichnung(Bezeichnung) = "BU181234/50"
         *      Bezeichnung(Ergebnisse) = "BU1812"
         */
        public string GetTarifStringKurz(BT_Elementarprodukt _elProd)
        {
            // The element product must not be null. Its Bezeichnung may be null, which yields "".
            string aTarifString = _elProd.Bezeichnung;

            if (aTarifString != null)
            {
                //substring wäre besser wegen performance, aber match auch da es alpha numerisch ist
               return Regex.Match(aTarifString, @"^[a-zA-Z]*\d{4}").ToString();
            }

            return "";
        }
        /// <summary>
        /// Finds the date of the projection entry for year _zeile counted from the start of the
        /// contract. Any exception, including a missing main policy, yields null.
        /// </summary>
        public DateTime? SucheTerminZuBetragDateTime(BT_Produkt _prod, int _zeile, BT_EnumLeistungsArtVerlaufEintragBasis _wert, BT_ST_Szenario? _szen = null, DateTime? _termin = null)
        {
            // Target year and month are built as strings and compared with each entry's
            // Termin_DateTime.
            BT_VerlaufsEintrag tmp = null;

            string monat;
            string jahr;
            try
            {
                BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

                // When the start-of-pension key exists, is not the whole-year key and no _termin
                // was passed, the year is Beginn + _zeile (+1 if Beginn's month is later than
                // Ablauf's) and the month is Ablauf's. Example: Beginn 2020-11, Ablauf 2050-03,
                // _zeile 5 → "2026", "03".
                var rbbSchl = BT_RentenbeginnInfo.CreateSchluessel(hv);
                //wenn es sich um keinen ganzjährigen Vertrag handelt oder das Beginndatum nicht am 01. ist wird der Termin standardmäßig ausgeben
                if (rbbSchl != null && rbbSchl != BT_RentenbeginnInfo.Ganzjaehrig.Schluessel && _termin == null)
                {
                    // The outer condition guarantees _termin is null here, so Ablauf always
                    // supplies the month.
                    if (_termin == null)
                        _termin = hv.Ablauf_DateTime;
                    // Without an Ablauf date the lookup returns null at once.
                    if (_termin == null)
                        return null;
                    int jahrBeginnZuAblaufDifferenz = 0;
                    if (hv.Beginn_DateTime != null && hv.Ablauf_DateTime != null && hv.Beginn_DateTime.Value.Month > hv.Ablauf_DateTime.Value.Month)
                        jahrBeginnZuAblaufDifferenz = 1;
                    // A missing Beginn leaves jahr empty. No entry's year text equals "", so
                    // nothing matches.
                    jahr = hv.Beginn_DateTime == null ? string.Empty : (hv.Beginn_DateTime.Value.Year + _zeile + jahrBeginnZuAblaufDifferenz).ToString();
                    monat = string.Empty;
                    if (_termin.Value.Month < 10)
                        monat = "0";
                    monat += _termin.Value.Month;
                }
                else
                {
                    // Otherwise both year and month come from _termin, or from Beginn: Beginn
                    // 2020-07 with _zeile 3 gives "2023", "07".
                    if (_termin == null)
                        _termin = hv.Beginn_DateTime;
                    jahr = _termin == null ? string.Empty : (_termin.Value.Year + _zeile).ToString();
                    monat = _termin == null ? string.Empty : _termin.Value.Month.ToString();
                    if (monat.Length == 1)
                        monat = monat.Insert(0, "0");
                }


                // Takes the first series of the requested kind, also filtered by scenario when one
                // is given.
                BT_Verlauf ver = _szen != null ? _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert && _ver.UeberschussSatzTyp == _szen) : _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert);
                if (ver == null)
                {
                    string inf = (_szen != null 
                        ? _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert && _ver.UeberschussSatzTyp == _szen) 
                        : _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert)) != null 
                            ? "Verlauf zu " + _wert.Wert + " nicht eindeutig"
                            : "Verlauf zu " + _wert.Wert + " nicht gefunden";
                }
                // Accepts any entry of the target year from the target month onward. If more than
                // one such entry exists, the earliest one is taken. An
                // empty jahr or monat makes Int32.Parse throw, which ends in null.
                tmp = ver == null ? null : ver.Verlaufseintrag.Where(_ver => _ver.Termin_DateTime != null && _ver.Termin_DateTime != null && Int32.Parse(_ver.Termin_DateTime.Value.Month.ToString()) >= Int32.Parse(monat) && _ver.Termin_DateTime.Value.Year.ToString() == jahr).OrderBy(_ver => _ver.Termin_DateTime).FirstOrDefault();
                if (tmp == null)
                {
                    string inf = "Kein Termin zu " + _wert.Wert + " fuer das Jahr " + jahr + " vorhanden";
                }
            }
            catch (Exception)
            {
                // Covers a missing main policy, a null Verlauf and the Int32.Parse failure on an
                // empty month.
                return null;
            }

            DateTime? datetime = null;
            try
            {
                // tmp is null when no series or no entry matched; datetime then stays null.
                if (tmp != null)
                {
                    if (tmp.Termin_DateTime != null)
                    {
                        datetime = tmp.Termin_DateTime;
                    }
                    else
                    {
                        string inf = "kein Termin zu " + _wert.Wert;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return datetime;
        }

        /// <summary>
        /// Sucht in dem spezifizierten Produkt den Termin zu dem im gewünschten Jahr angegebenen Betrag.
        /// </summary>
        /// <param name="_prod">Spezifiziertes Produkt</param>
        /// <param name="_zeile">das Jahr der einzelnen Betragswerte</param>
        /// <param name="_wert">Die gewünschte Leistungsart</param>
        public string SucheTerminZuBetrag(BT_Produkt _prod, int _zeile, BT_EnumLeistungsArtVerlaufEintragBasis _wert, BT_ST_Szenario? _szen = null, DateTime? _termin = null)
        {
            // Failure comes back as the literal text "NULL", not as a null string.
            var dt = SucheTerminZuBetragDateTime(_prod, _zeile, _wert, _szen, _termin);
            return dt.HasValue ? dt.Value.ToString("dd.MM.yyyy") : "NULL";
        }

        /// <summary>
        /// Sucht in dem spezifizierten Produkt den Termin zu dem im gewünschten Monat angegebenen Betrag.
        /// </summary>
        /// <param name="_prod">Spezifiziertes Produkt</param>
        /// <param name="_zeile">der Monat der einzelnen Betragswerte</param>
        /// <param name="_wert">Die gewünschte Leistungsart</param>
        public string SucheTerminZuBetragMonatsweise(BT_Produkt _prod, int _zeile, BT_EnumLeistungsArtVerlaufEintragBasis _wert, BT_ST_Szenario? _szen = null, DateTime? _termin = null)
        {
            BT_VerlaufsEintrag tmp = null;

            string monat;
            string jahr;
            string inf = null;
            try
            {
                // Counts _zeile months from _termin or Beginn and rolls overflow into years:
                // Beginn 2020-11 with _zeile 15 gives month 26, then 14, then 2, with year 2022 →
                // "02", "2022".
                if (_termin == null)
                    _termin = _prod.GetHauptVersicherung().Beginn_DateTime;
                jahr = _termin == null ? string.Empty : _termin.Value.Year.ToString();
                monat = _termin == null ? string.Empty : (_termin.Value.Month + _zeile).ToString();
                int month; bool succMonth = Int32.TryParse(monat, out month);
                int year; bool succYear = Int32.TryParse(jahr, out year);
                // Only months above 12 are rolled. A month of 0 or below stays as it is, matches
                // no entry and ends in null.
                if (succMonth && succYear)
                {
                    while (month > 12)
                    {
                        month -= 12;
                        year++;
                    }
                    monat = month.ToString();
                    jahr = year.ToString();
                }
                if (monat.Length == 1)
                    monat = monat.Insert(0, "0");


                // Same choice of series as in the yearly lookup.
                BT_Verlauf ver = _szen != null ? _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert && _ver.UeberschussSatzTyp == _szen) : _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert);
                if (ver == null)
                {
                    inf = (_szen != null ? _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert && _ver.UeberschussSatzTyp == _szen) : _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert)) != null ? "Verlauf zu " + _wert.Wert + " nicht eindeutig" : "Verlauf zu " + _wert.Wert + " nicht gefunden";
                }
                // Needs an exact month match. SingleOrDefault throws when two entries share that
                // month and year, and that lands in the catch below.
                tmp = ver == null ? null : ver.Verlaufseintrag.SingleOrDefault(_ver => _ver.Termin_DateTime != null && Int32.Parse(_ver.Termin_DateTime.Value.Month.ToString()) == Int32.Parse(monat) && _ver.Termin_DateTime.Value.Year.ToString() == jahr);
                if (tmp == null) inf = "Kein Termin zu " + _wert.Wert + " fuer das Jahr " + jahr + " vorhanden";
            }
            catch (Exception)
            {
                // Returns inf when it has already been set; otherwise it returns the fixed marker.
                // Callers therefore see a date text, null or a marker text.
                return inf ?? "sucheg nullref";
            }

            string datetime = null;
            try
            {
                if (tmp != null)
                {
                    if (tmp.Termin_DateTime != null) datetime = tmp.Termin_DateTime.Value.ToString("dd.MM.yyyy");
                    else inf = "kein Termin zu " + _wert.Wert;
                }
            }
            catch (Exception)
            {
                return "sucheTermin nan";
            }

            // Null when nothing matched. The yearly wrapper returns "NULL" for the same case.
            return datetime;
        }

        /// <summary>
        /// Sucht in dem spezifizierten Produkt den Betrag6NK-Wert aus dem gewünschten Jahr.
        /// </summary>
        /// <param name="_prod">Spezifiziertes Produkt</param>
        /// <param name="_zeile">das Jahr der einzelnen Betragswerte</param>
        /// <param name="_wert">Der gewünschte Betrag</param>
        public decimal? SucheBetragMit6NK(BT_Produkt _prod, int _zeile, BT_EnumLeistungsArtVerlaufEintragBasis _wert)
        {
            // Computes the same target year and month as SucheTerminZuBetragDateTime but offers no
            // _termin or scenario, and matches one exact month.
            BT_VerlaufsEintrag tmp = null;

            string analyseMonat;
            string analyseJahr;
            string inf = null;
            try
            {
                BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

                // The same key decides between the Ablauf-month rule and the Beginn-month rule.
                string rbbSchl = BT_RentenbeginnInfo.CreateSchluessel(hv);

                DateTime? termin = null;

                //wenn es sich um keinen ganzjährigen Vertrag handelt oder das Beginndatum nicht am 01. ist wird der Termin standardmäßig ausgeben
                if (rbbSchl != null && rbbSchl != BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
                {
                    // termin starts as null, so in this branch the month always comes from Ablauf.
                    if (termin == null)
                        termin = hv.Ablauf_DateTime;
                    if (termin == null)
                        return null;
                    int jahrBeginnZuAblaufDifferenz = 0;
                    if (hv.Beginn_DateTime != null && hv.Ablauf_DateTime != null && hv.Beginn_DateTime.Value.Month > hv.Ablauf_DateTime.Value.Month)
                        jahrBeginnZuAblaufDifferenz = 1;

                    analyseJahr = hv.Beginn_DateTime == null ? string.Empty : (hv.Beginn_DateTime.Value.Year + _zeile + jahrBeginnZuAblaufDifferenz).ToString();
                    analyseMonat = string.Empty;
                    if (termin.Value.Month < 10)
                        analyseMonat = "0";
                    analyseMonat += termin.Value.Month;
                }
                else
                {
                    if (termin == null)
                        termin = hv.Beginn_DateTime;
                    // Example: Beginn 2019-04, _zeile 10 → "2029", "04".
                    analyseJahr = termin == null ? string.Empty : (termin.Value.Year + _zeile).ToString();
                    analyseMonat = termin == null ? string.Empty : termin.Value.Month.ToString();
                    if (analyseMonat.Length == 1)
                        analyseMonat = analyseMonat.Insert(0, "0");
                }


                // Always the first series of the requested kind; no scenario filter.
                BT_Verlauf ver = _prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert);
                if (ver == null)
                {
                    inf = (_prod.Verlauf.FirstOrDefault(_ver => _ver.ArtID == _wert)) != null ? "Verlauf zu " + _wert.Wert + " nicht eindeutig" : "Verlauf zu " + _wert.Wert + " nicht gefunden";
                }
                // Duplicate entries for the target month throw inside SingleOrDefault and end in
                // null through the catch.
                tmp = ver == null ? null : ver.Verlaufseintrag.SingleOrDefault(_ver => _ver.Termin_DateTime != null && _ver.Termin_DateTime != null && Int32.Parse(_ver.Termin_DateTime.Value.Month.ToString()) == Int32.Parse(analyseMonat) && _ver.Termin_DateTime.Value.Year.ToString() == analyseJahr);
                if (tmp == null)
                {
                    inf = "Kein Termin zu " + _wert.Wert + " fuer das Jahr " + analyseJahr + " vorhanden";
                }
            }
            catch (Exception)
            {
                return null;
            }

            // The amount of the single matching entry, or null when none matched.
            return tmp == null ? null : tmp.Betrag6NK;
        }
    }
}
