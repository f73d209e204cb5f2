/*
 * Builds short tariff codes for a life product's riders and exposes surplus and interest figures
 * as nullable decimals. ZvsTarifStringMitProzent is the shared building block: it appends a
 * rider's base code and either its yearly value or that value as a percentage of a main-contract
 * sum. The BUZ, UBUZ, SH and SHRZ builders pick the riders that apply to one insured person, join
 * their parts with "+", and some add a bracketed suffix of generation year and markers. The
 * surplus accessors read from two lazily built objects, held in m_ueberschuesse and
 * m_ueberschuesseZuzahlung, which the Reset methods clear and rebuild. Most accessors convert one
 * double field to decimal?, returning null when the conversion's exception is caught.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Sach;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Leben.BT_EnumVorgabeBerechnungErweitert;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Tariffassung für VS und Beitrags- oder VS-Summe
        /// </summary>
        /// <param name="_hv">Hauptvertrag optional</param>
        /// <param name="_zvs">Zusatzversicherung Benutzereingabe</param>
        public string ZvsTarifStringMitProzent(BT_Elementarprodukt _hv, BT_Elementarprodukt _zvs, string _trennzeichen = "")
        {
            // The rider's base code comes first; any value or percentage is appended to it with no
            // separator in between.
            string zs = "";
            zs += ZvsTarifString(_zvs);
            // Only the first entry with a value whose kind is guaranteed pension, guaranteed death
            // benefit or immediate benefit is used; any other entries are ignored.
            if (_zvs.VersicherungssummeOderLeistung.Count > 0)
            {
                BT_VersicherungssummeOderLeistung vsol = _zvs.VersicherungssummeOderLeistung.FirstOrDefault(
                _vsol => (_vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente
                || _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung
                || _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung) && _vsol.Wert.HasValue);

                if (vsol != null)
                {
                    // A value already stated per year in contract currency is appended as raw text
                    // and needs no main contract, so no percentage is computed.
                    if (vsol.Werteinheit == BT_ST_Werteinheit.VertragswaehrungProJahr)
                        zs += vsol.Wert.ToString();
                    else
                    {
                        // Without a main contract there is nothing to divide by, so the method
                        // returns an empty string and drops the code already built above.
                        if (_hv == null) return String.Empty;
                        decimal summeZuProzentSchere = 0;

                        // Berechnung 'echte' Beitragssumme für Risiko- oder Kalkulationssumme
                        summeZuProzentSchere = _hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                        // When the main contract has no contribution sum, the fallback is read
                        // from LebenElementarProduktHV. Risk or term-life covers in the provision
                        // product group, and endowment tariffs, use the yearly insured sum; every
                        // other contract uses the guaranteed pension.
                        if (summeZuProzentSchere == 0)
                        {
                            if ((_hv.IstRisikoOderTodesfallversicherung() && _hv.Produktgruppe == BT_ST_Produktgruppe.Vorsorgeprodukt)
                            || _hv.IstKapitallebensTarif())
                                summeZuProzentSchere = LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme, BT_ST_Zahlungsweise.VertragswaehrungProJahr);
                            else
                                summeZuProzentSchere = LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                        }
                        decimal wert = 0;
                        if (vsol.Wert.HasValue)
                            wert = vsol.Wert.Value;
                        // Pension values are turned into yearly amounts so they match the yearly
                        // divisor. Other payout frequencies, or no frequency at all, leave the
                        // value unchanged.
                        if (vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente || vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente)
                        {
                            if (vsol.Auszahlungsweise.HasValue)
                            {
                                switch (vsol.Auszahlungsweise.Value)
                                {
                                    case BT_ST_Zahlungsweise.VertragswaehrungProMonat:
                                        wert = wert * 12;
                                        break;

                                    case BT_ST_Zahlungsweise.VertragswaehrungProVierteljahr:
                                        wert = wert * 4;
                                        break;

                                    case BT_ST_Zahlungsweise.VertragswaehrungProHalbjahr:
                                        wert = wert * 2;
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }
                        // A zero divisor adds nothing, which avoids a division by zero. Example:
                        // 100 per month becomes 1200, and with an insured sum of 60000 the result
                        // is 1200 / 60000 * 100 = 2, formatted with 2 as KonvertToString's second
                        // argument.
                        if (summeZuProzentSchere != 0)
                        {
                            decimal proz = wert / summeZuProzentSchere * 100;
                            zs += BT_AllgemeineFunktionen.KonvertToString(proz, 2);
                        }
                    }
                }
            }
            // The separator is put in front only when something was actually produced, so callers
            // can chain results with "+" without leaving stray separators.
            if (!String.IsNullOrWhiteSpace(zs))
            {
                zs = _trennzeichen + zs;
            }
            return zs;
        }

        /// <summary>
        /// Concatenates the plain codes of all riders on LebenProdukt whose insured person has the
        /// given partner ID, with no separator. Riders without an insured person are skipped.
        /// </summary>
        public string ZvsTarifStringLang(string _partnerId)
        {
            string s = "";
            foreach (BT_Elementarprodukt item in LebenProdukt.GetZusatzVersicherungen())
            {
                if (item.VersichertePerson != null && item.VersichertePerson.PartnerID.Equals(_partnerId))
                    s += ZvsTarifString(item);
            }
            return s;
        }

        /// <summary>
        /// Joins the BUZ, UBUZ and SH parts for one person in that order. Each builder is called
        /// twice, once to test for text and once to append it, so its work runs twice.
        /// </summary>
        public string ZvsTarifStringLang(BT_Produkt _prod, BT_Person _person)
        {
            string s = "";
            {
                if (!String.IsNullOrEmpty(ZvsTarifStringProzentBuz(_prod, _person)))
                    s += ZvsTarifStringProzentBuz(_prod, _person);
                if (!String.IsNullOrEmpty(ZvsTarifStringProzentUBuz(_prod, _person)))
                    s += ZvsTarifStringProzentUBuz(_prod, _person);
                if (!String.IsNullOrEmpty(ZvsTarifStringProzentSH(_prod, _person)))
                    s += ZvsTarifStringProzentSH(_prod, _person);
            }
            return s;
        }

        /// <summary>
        /// Builds the disability-rider part with percentages: "+premium waiver" then "+pension",
        /// followed by a bracketed code suffix. It returns an empty string when the product has no
        /// riders at all.
        /// </summary>
        public string ZvsTarifStringProzentBuz(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            BT_Elementarprodukt hauptProdukt = _lebenProdukt.GetHauptVersicherung();
            string bs = "";
            if (_lebenProdukt.GetZusatzVersicherungen() == null || _lebenProdukt.GetZusatzVersicherungen().Count == 0)
                return bs;
            // Berechnung ergibt als Summe Beitragsanteil 
            BT_ArbeitskraftAbsicherung beitragsbefreiung = null;
            // Waiver variant B takes precedence over Bp, so only one waiver is ever chosen.
            if (_lebenProdukt.BJn(_person) == true)
            {
                beitragsbefreiung = _lebenProdukt.GetBeitragsbefreiungB(_person);
            }
            else if (_lebenProdukt.BpJn(_person) == true)
            {
                beitragsbefreiung = _lebenProdukt.GetBeitragsbefreiungBp(_person);
            }
            if (beitragsbefreiung != null)
                bs += ZvsTarifStringMitProzent(hauptProdukt, beitragsbefreiung, "+");

            BT_ArbeitskraftAbsicherung rente = null;
            // The pension variants are tried in the order R, Ra, Rd, Rr, and the first one flagged
            // for the person wins.
            if (_lebenProdukt.RJn(_person) == true)
            {
                rente = _lebenProdukt.GetBuzRenteR(_person);
            }
            else if (_lebenProdukt.RaJn(_person) == true)
            {
                rente = _lebenProdukt.GetBuzRenteRa(_person);
            }
            else if (_lebenProdukt.RdJn(_person) == true)
            {
                rente = _lebenProdukt.GetBuzRenteRd(_person);
            }
            else if (_lebenProdukt.RrJn(_person) == true)
            {
                rente = _lebenProdukt.GetBuzRenteRR(_person);
            }

            // Both branches do the same thing: the pension part is always preceded by a literal
            // "+", even when no waiver came before it.
            if (rente != null && beitragsbefreiung != null)
            {
                string op = "+";
                bs += string.Format("+{0}", ZvsTarifStringMitProzent(hauptProdukt, rente), op);
            }
            else if (rente != null)
            {
                string op = "+";
                bs += string.Format("+{0}", ZvsTarifStringMitProzent(hauptProdukt, rente), op);
            }

            // The suffix is built only when a waiver or a pension was found.
            if (rente != null || beitragsbefreiung != null)
            {
                bool isInBrackets = false;
                // The year starts as "2015". A non-blank product generation replaces it, and then
                // a non-blank generation from the pension, or from the waiver if there is no
                // pension, overrides that.
                string defaultTarifgen = "2015";
                string tarifGen = _lebenProdukt.TarifgenerationJahrAlsString();
                if (!string.IsNullOrWhiteSpace(tarifGen))
                {
                    defaultTarifgen = tarifGen;
                }
                if (rente != null)
                {
                    tarifGen = rente.TarifgenerationJahrAlsString();
                    if (!string.IsNullOrWhiteSpace(tarifGen))
                    {
                        defaultTarifgen = tarifGen;
                    }
                }
                else if (beitragsbefreiung != null)
                {
                    tarifGen = beitragsbefreiung.TarifgenerationJahrAlsString();
                    if (!string.IsNullOrWhiteSpace(tarifGen))
                    {
                        defaultTarifgen = tarifGen;
                    }
                }
                else if (hauptProdukt != null)
                {
                    tarifGen = hauptProdukt.TarifgenerationJahrAlsString();
                    if (!string.IsNullOrWhiteSpace(tarifGen))
                    {
                        defaultTarifgen = tarifGen;
                    }
                }

                // Only one base code is written, checked in the order BUZ, BUZ with C suffix, then
                // BAZ. Pension-fund products use NPKBUZ in place of BUZ. Each of these opens the
                // bracket.
                if (BuzEingeschlossen(_person, _lebenProdukt) == true)
                {
                    string bcode = _lebenProdukt.IstPensionskasse() ? "NPKBUZ" : "BUZ";
                    bs += string.Format(" ({0}{1}", bcode, defaultTarifgen);
                    isInBrackets = true;
                }
                else if (BuzCEingeschlossen(_person, _lebenProdukt) == true)
                {
                    string bcode = _lebenProdukt.IstPensionskasse() ? "NPKBUZ" : "BUZ";
                    bs += string.Format(" ({0}{1}C", bcode, defaultTarifgen);
                    isInBrackets = true;
                }
                else if (BazEingeschlossen(_person, _lebenProdukt) == true)
                {
                    bs += string.Format(" (BAZ{0}", defaultTarifgen);
                    isInBrackets = true;
                }
                // "A" and "P" are appended directly to the text, so if no base code opened a
                // bracket they land outside any bracket. Example: "AP(Typ1)".
                if (_lebenProdukt.IstBasisRente() || _lebenProdukt.IstZulagenRente())
                {
                    bs += "A";
                }
                if (rente != null && rente.IstPremiumvariante())
                    bs += "P";
                else if (beitragsbefreiung != null && beitragsbefreiung.IstPremiumvariante())
                    bs += "P";

                // Only the first matching calculation setting is written, because each match
                // breaks out of the loop. Typ2 is skipped for base pensions.
                foreach (BT_VorgabeBerechnung voBe in _lebenProdukt.VorgabeBerechnung)
                {
                    if (voBe.ArtID == BT_EnumVorgabeBerechnungErweitert.Beitragsfinanzierung)
                    {
                        if (!isInBrackets)
                        {
                            bs += "(";
                            isInBrackets = true;
                        }
                        else
                        {
                            bs += "/";
                        }
                        bs += "Typ1";
                        break;
                    }
                    else if (voBe.ArtID == BT_EnumVorgabeBerechnungErweitert.MaximaleRente && !_lebenProdukt.IstBasisRente())
                    {
                        if (!isInBrackets)
                        {
                            bs += "(";
                            isInBrackets = true;
                        }
                        else
                        {
                            bs += "/";
                        }
                        bs += "Typ2";
                        break;
                    }
                }
                // A waiting period of more than zero years or more than zero months adds "W".
                // Example: BUZ included, generation 2021, premium variant, Beitragsfinanzierung
                // and a six-month wait give " (BUZ2021P/Typ1/W)".
                if (rente != null && rente.Wartezeit != null)
                {
                    if ((rente.Wartezeit.LaufzeitJahre.HasValue && rente.Wartezeit.LaufzeitJahre.Value > 0)
                        || (rente.Wartezeit.LaufzeitMonate.HasValue && rente.Wartezeit.LaufzeitMonate.Value > 0))
                    {
                        if (!isInBrackets)
                        {
                            bs += "(";
                            isInBrackets = true;
                        }
                        else
                        {
                            bs += "/";
                        }
                        bs += "W";
                    }
                }
                // The bracket is closed only when one was opened here, by a code or by a marker.
                if (isInBrackets)
                {
                    bs += ")";
                }
            }
            return bs;
        }

        /// <summary>
        /// Same rider choice and suffix as ZvsTarifStringProzentBuz, but it uses plain rider codes
        /// with no value or percentage. It also adds "BIV" after the premium marker when the main
        /// contract carries the BioKlausel attribute.
        /// </summary>
        public string ZvsTarifStringOhneProzentBuz(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            BT_Elementarprodukt hauptProdukt = _lebenProdukt.GetHauptVersicherung();
            string bs = "";
            if (_lebenProdukt.GetZusatzVersicherungen() == null || _lebenProdukt.GetZusatzVersicherungen().Count == 0)
                return bs;
            // Berechnung ergibt als Summe Beitragsanteil 
            BT_ArbeitskraftAbsicherung beitragsbefreiung = null;
            if (_lebenProdukt.BJn(_person) == true)
            {
                beitragsbefreiung = _lebenProdukt.GetBeitragsbefreiungB(_person);
            }
            else if (_lebenProdukt.BpJn(_person) == true)
            {
                beitragsbefreiung = _lebenProdukt.GetBeitragsbefreiungBp(_person);
            }
            // The "+" is written before the waiver even if its code turns out empty, unlike the
            // percentage version, which adds the separator only to non-blank text.
            if (beitragsbefreiung != null)
                bs += "+" + ZvsTarifString(beitragsbefreiung);

            BT_ArbeitskraftAbsicherung rente = null;
            if (_lebenProdukt.RJn(_person) == true)
            {
                rente = _lebenProdukt.GetBuzRenteR(_person);
            }
            else if (_lebenProdukt.RaJn(_person) == true)
            {
                rente = _lebenProdukt.GetBuzRenteRa(_person);
            }
            else if (_lebenProdukt.RdJn(_person) == true)
            {
                rente = _lebenProdukt.GetBuzRenteRd(_person);
            }
            else if (_lebenProdukt.RrJn(_person) == true)
            {
                rente = _lebenProdukt.GetBuzRenteRR(_person);
            }

            if (rente != null && beitragsbefreiung != null)
            {
                string op = "+";
                bs += string.Format("+{0}", ZvsTarifString(rente), op);
            }
            else if (rente != null)
            {
                string op = "+";
                bs += string.Format("+{0}", ZvsTarifString(rente), op);
            }

            // The suffix below follows the same steps as in ZvsTarifStringProzentBuz; keep both in
            // step when changing the format.
            if (rente != null || beitragsbefreiung != null)
            {
                bool isInBrackets = false;
                string defaultTarifgen = "2015";
                string tarifGen = _lebenProdukt.TarifgenerationJahrAlsString();
                if (!string.IsNullOrWhiteSpace(tarifGen))
                {
                    defaultTarifgen = tarifGen;
                }
                if (rente != null)
                {
                    tarifGen = rente.TarifgenerationJahrAlsString();
                    if (!string.IsNullOrWhiteSpace(tarifGen))
                    {
                        defaultTarifgen = tarifGen;
                    }
                }
                else if (beitragsbefreiung != null)
                {
                    tarifGen = beitragsbefreiung.TarifgenerationJahrAlsString();
                    if (!string.IsNullOrWhiteSpace(tarifGen))
                    {
                        defaultTarifgen = tarifGen;
                    }
                }
                else if (hauptProdukt != null)
                {
                    tarifGen = hauptProdukt.TarifgenerationJahrAlsString();
                    if (!string.IsNullOrWhiteSpace(tarifGen))
                    {
                        defaultTarifgen = tarifGen;
                    }
                }

                if (BuzEingeschlossen(_person, _lebenProdukt) == true)
                {
                    string bcode = _lebenProdukt.IstPensionskasse() ? "NPKBUZ" : "BUZ";
                    bs += string.Format(" ({0}{1}", bcode, defaultTarifgen);
                    isInBrackets = true;
                }
                else if (BuzCEingeschlossen(_person, _lebenProdukt) == true)
                {
                    string bcode = _lebenProdukt.IstPensionskasse() ? "NPKBUZ" : "BUZ";
                    bs += string.Format(" ({0}{1}C", bcode, defaultTarifgen);
                    isInBrackets = true;
                }
                else if (BazEingeschlossen(_person, _lebenProdukt) == true)
                {
                    bs += string.Format(" (BAZ{0}", defaultTarifgen);
                    isInBrackets = true;
                }
                if (_lebenProdukt.IstBasisRente() || _lebenProdukt.IstZulagenRente())
                {
                    bs += "A";
                }
                if (rente != null && rente.IstPremiumvariante())
                    bs += "P";
                else if (beitragsbefreiung != null && beitragsbefreiung.IstPremiumvariante())
                    bs += "P";
                // BIV goes after A and P but before any Typ or W marker, and stays outside the
                // bracket when none was opened.
                if (hauptProdukt != null && hauptProdukt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BioKlausel))
                {
                    bs += "BIV";
                }
                foreach (BT_VorgabeBerechnung voBe in _lebenProdukt.VorgabeBerechnung)
                {
                    if (voBe.ArtID == BT_EnumVorgabeBerechnungErweitert.Beitragsfinanzierung)
                    {
                        if (!isInBrackets)
                        {
                            bs += "(";
                            isInBrackets = true;
                        }
                        else
                        {
                            bs += "/";
                        }
                        bs += "Typ1";
                        break;
                    }
                    else if (voBe.ArtID == BT_EnumVorgabeBerechnungErweitert.MaximaleRente && !_lebenProdukt.IstBasisRente())
                    {
                        if (!isInBrackets)
                        {
                            bs += "(";
                            isInBrackets = true;
                        }
                        else
                        {
                            bs += "/";
                        }
                        bs += "Typ2";
                        break;
                    }
                }
                if (rente != null && rente.Wartezeit != null)
                {
                    if ((rente.Wartezeit.LaufzeitJahre.HasValue && rente.Wartezeit.LaufzeitJahre.Value > 0)
                        || (rente.Wartezeit.LaufzeitMonate.HasValue && rente.Wartezeit.LaufzeitMonate.Value > 0))
                    {
                        if (!isInBrackets)
                        {
                            bs += "(";
                            isInBrackets = true;
                        }
                        else
                        {
                            bs += "/";
                        }
                        bs += "W";
                    }
                }
                if (isInBrackets)
                {
                    bs += ")";
                }
            }
            return bs;
        }

        /// <summary>
        /// Produces text only when a Schnellhilfe SH or SHR rider exists. An SHB waiver found on
        /// its own yields an empty string. Each part gets a leading "+" when it is not blank.
        /// </summary>
        public string ZvsTarifStringProzentSH(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            BT_ArbeitskraftAbsicherung sh = _lebenProdukt.GetBeitragsbefreiungSHB(_person);
            BT_ArbeitskraftAbsicherung shrz = _lebenProdukt.GetSchnellHilfeSHOderSHR(_person);
            if (shrz != null && sh != null)
                return string.Format("{0}{1}", ZvsTarifStringMitProzent(_lebenProdukt.GetHauptVersicherung(), sh, "+"), ZvsTarifStringMitProzent(_lebenProdukt.GetHauptVersicherung(), shrz, "+"));
            else if (shrz != null)
                return ZvsTarifStringMitProzent(_lebenProdukt.GetHauptVersicherung(), shrz, "+");
            return string.Empty;
        }

        /// <summary>
        /// Always returns an empty string and ignores the product.
        /// </summary>
        public string ZvsTarifStringProzentNESZ(BT_Produkt _lebenProdukt)
        {
            string si = String.Empty;
            return si;
        }

        /// <summary>
        /// Starts from null, so it returns null when neither the SHB nor the SHR rider exists.
        /// Concatenating onto null in C# yields the text alone, so an SHR rider by itself gives
        /// "+code...".
        /// </summary>
        public string ZvsTarifStringProzentSHRZ(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            BT_Elementarprodukt hauptProdukt = _lebenProdukt.GetHauptVersicherung();
            BT_ArbeitskraftAbsicherung shrz = _lebenProdukt.GetSchnellHilfeRenteSHR(_person);
            BT_ArbeitskraftAbsicherung shb = _lebenProdukt.GetSchnellHilfeRenteSHB(_person);
            string bs = null;
            if (shb != null)
                bs = ZvsTarifStringMitProzent(hauptProdukt, shb, "+");
            // The SHR part always gets a literal "+", while the SHB part gets one only when it is
            // not blank.
            if (shrz != null && shb != null)
            {
                string op = "+";
                bs += string.Format("+{0}", ZvsTarifStringMitProzent(hauptProdukt, shrz), op);
            }
            else if (shrz != null)
            {
                string op = "+";
                bs += string.Format("+{0}", ZvsTarifStringMitProzent(hauptProdukt, shrz), op);
            }
            return bs;
        }

        /// <summary>
        /// Accident waiver and accident pension are each prefixed with "+" when not blank. A fixed
        /// " (UBUZ2015)" suffix follows, whatever the generation year. It returns null when neither
        /// rider exists.
        /// </summary>
        public string ZvsTarifStringProzentUBuz(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            BT_Elementarprodukt hauptProdukt = _lebenProdukt.GetHauptVersicherung();
            // Berechnung ergibt als Anteile 
            BT_ArbeitskraftAbsicherung ub = _lebenProdukt.GetUnfallbeitragsbefreiungUB(_person);
            BT_ArbeitskraftAbsicherung ur = _lebenProdukt.GetUnfallrenteUR(_person);
            string bs = null;
            if (ub != null)
                bs = ZvsTarifStringMitProzent(hauptProdukt, ub, "+");

            if (ur != null)
            {
                bs += ZvsTarifStringMitProzent(hauptProdukt, ur, "+");
            }
            if (ub != null || ur != null)
            {
                bs += string.Format(" ({0})", "UBUZ2015");
            }
            return bs;
        }

        /// <summary>
        /// Plain-code variant. The two riders are joined with " + " only when the waiver part was
        /// set, and the result is null when neither rider exists.
        /// </summary>
        public string ZvsTarifStringOhneProzentUBuz(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            BT_Elementarprodukt hauptProdukt = _lebenProdukt.GetHauptVersicherung();
            // Berechnung ergibt als Anteile 
            BT_ArbeitskraftAbsicherung ub = _lebenProdukt.GetUnfallbeitragsbefreiungUB(_person);
            BT_ArbeitskraftAbsicherung ur = _lebenProdukt.GetUnfallrenteUR(_person);
            string bs = null;
            if (ub != null)
                bs = ZvsTarifString(ub);

            if (ur != null)
            {
                if (bs != null)
                    bs += " + ";
                bs += ZvsTarifString(ur);
            }
            if (ub != null || ur != null)
            {
                bs += string.Format(" ({0})", "UBUZ2015");
            }
            return bs;
        }

        /// <summary>
        /// A null product leaves the cached surplus object untouched. Otherwise the cache is
        /// cleared and rebuilt at once from the given product, not from LebenProdukt.
        /// </summary>
        public void ResetUeberschuesse(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;
            m_ueberschuesse = null;
            ErzeugeUeberschuesse(_lebenProdukt);
        }

        /// <summary>
        /// Unlike ResetUeberschuesse, this has no null check and always clears the top-up cache
        /// before rebuilding it.
        /// </summary>
        public void ResetUeberschuesseZuzahlung(BT_Produkt _lebenProdukt)
        {
            m_ueberschuesseZuzahlung = null;
            ErzeugeUeberschuesseZuzahlung(_lebenProdukt);
        }

        /// <summary>
        /// Lazy getter: when the cache is empty it builds it from LebenProdukt and then returns
        /// whatever the field holds. If the build does not set the field, the getter returns null,
        /// and callers that read a member of it would then fail.
        /// </summary>
        public BT_Ueberschuesse Ueberschuesse
        {
            get
            {

                if (m_ueberschuesse == null)
                {
                    ErzeugeUeberschuesse(LebenProdukt);
                }
                return m_ueberschuesse;
            }
        }

        /// <summary>
        /// Lazy getter for the top-up surplus object, built from LebenProdukt on first use in the
        /// same way as Ueberschuesse.
        /// </summary>
        public BT_Ueberschuesse UeberschuesseZuzahlung
        {
            get
            {
                if (m_ueberschuesseZuzahlung == null)
                {
                    ErzeugeUeberschuesseZuzahlung(LebenProdukt);
                }
                return m_ueberschuesseZuzahlung;
            }
        }

        /// <summary>
        /// The two flags are passed straight to the surplus object, which decides the figure. The
        /// result is only converted to decimal.
        /// </summary>
        public decimal? LaufenderUeberschuss(bool _zahlweise, bool _abJahr4)
        {
            double d = Ueberschuesse.LaufenderUeberschuss(_zahlweise, _abJahr4);
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Returns the ZUES_L field of the surplus object as a decimal.
        /// </summary>
        public decimal? UeberschussImLeistungsbezug()
        {
            double d = Ueberschuesse.ZUES_L;
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// A top-up uses the top-up object's GESZINS_E. Otherwise _abJahr4 chooses GESZINS over
        /// GESZINS_E. A zero result always falls back to the main object's GESZINS, even for
        /// top-ups. Example: GESZINS_E 0 and GESZINS 2.5 return 2.5.
        /// </summary>
        public decimal? Gesamtzins(bool _zuzahlung = false, bool _abJahr4 = false)
        {
            double d;
            if (_zuzahlung)
            {
                d = UeberschuesseZuzahlung.GESZINS_E;
            }
            else
            {
                d = _abJahr4 ? Ueberschuesse.GESZINS : Ueberschuesse.GESZINS_E;
            }
            if (d == 0)
            {
                d = Ueberschuesse.GESZINS;
            }
            decimal? dummy;
            // Casting NaN, infinity or a value outside decimal's range throws, and the catch turns
            // that into null.
            try
            {
                dummy = (decimal)d;
            }
            catch (Exception)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Difference between GESZINS and GESZINS_E, clamped at zero. Example: 2.5 and 2.1 give
        /// about 0.4, while 2.1 and 2.5 give 0.
        /// </summary>
        public decimal? GesamtzinsDifferenz()
        {
            double d = Math.Max(0, Ueberschuesse.GESZINS - Ueberschuesse.GESZINS_E);
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (Exception)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Reads VAUES from the top-up object or from the main object; NaN or out-of-range values
        /// become null.
        /// </summary>
        public decimal? Ansammlungszins(bool _zuzahlung = false)
        {
            double d = (_zuzahlung ? UeberschuesseZuzahlung.VAUES : Ueberschuesse.VAUES);
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (Exception)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Returns the er field of the main surplus object; a value that cannot be cast becomes
        /// null.
        /// </summary>
        public decimal? Erlebensfallrisikoueberschussanteil()
        {
            double d = Ueberschuesse.er;
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (Exception)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Returns RechnungsZins from the main surplus object; a value that cannot be cast becomes
        /// null.
        /// </summary>
        public decimal? RechnungsZins()
        {
            double d = Ueberschuesse.RechnungsZins;
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (Exception)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Returns RechnungsZins2 from the main surplus object in the same way as RechnungsZins.
        /// </summary>
        public decimal? RechnungsZins2()
        {
            double d = Ueberschuesse.RechnungsZins2;
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (Exception)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Like Ansammlungszins, but reads VAUES_R.
        /// </summary>
        public decimal? AnsammlungszinsTeildyn(bool _zuzahlung = false)
        {
            double d = (_zuzahlung ? UeberschuesseZuzahlung.VAUES_R : Ueberschuesse.VAUES_R);
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (Exception)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Returns the Zues_f field of the main surplus object as a decimal.
        /// </summary>
        public decimal? LaufenderUeberschussBfr()
        {
            double d = Ueberschuesse.Zues_f;
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }


        /// <summary>
        /// _zahlweise chooses Zues over Zues_E. A top-up overrides that choice with the top-up
        /// object's Zues_E, but the main object is still read first, so its lazy build still runs.
        /// </summary>
        public decimal? ZinsUeberschuss(bool _zahlweise, bool _zuzahlung = false)
        {
            double d = _zahlweise ? Ueberschuesse.Zues : Ueberschuesse.Zues_E;
            if (_zuzahlung)
            {
                d = UeberschuesseZuzahlung.Zues_E;
            }
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Same selection as ZinsUeberschuss, applied to the current-year fields.
        /// </summary>
        public decimal? ZinsUeberschussAktjahr(bool _zahlweise, bool _zuzahlung = false)
        {
            double d = _zahlweise ? Ueberschuesse.ZuesAktjahr : Ueberschuesse.ZuesAktjahr_E;
            if (_zuzahlung)
            {
                d = UeberschuesseZuzahlung.ZuesAktjahr_E;
            }
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Index 0 is used only for Weiblich_2; every other gender value, including unset ones,
        /// reads index 1.
        /// </summary>
        public decimal? RisikoUeberschussBtrg(BT_ST_Geschlecht _ges)
        {
            double d = _ges == BT_ST_Geschlecht.Weiblich_2 ?
                Ueberschuesse.Rues_Btrg[0] : Ueberschuesse.Rues_Btrg[1];
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// _zahlweise chooses BSUES over BSUES_E.
        /// </summary>
        public decimal? BonusAufBonus(bool _zahlweise)
        {
            double d = _zahlweise ? Ueberschuesse.BSUES : Ueberschuesse.BSUES_E;
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Returns Rues_Sum from the main surplus object as a decimal.
        /// </summary>
        public decimal? RisikoUeberschussSumme()
        {
            double d = Ueberschuesse.Rues_Sum;
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Returns Ris_UEB from the main surplus object as a decimal.
        /// </summary>
        public decimal? RisikoUeberschussRente()
        {
            double d = Ueberschuesse.Ris_UEB;
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// A fund-linked main contract whose selected portfolio has depot number 951 or 952 returns
        /// a fixed 0.25 without touching the surplus object.
        /// </summary>
        public decimal? KostenUeberschuss()
        {
            BT_Elementarprodukt hauptVersicherung = LebenElementarProduktHV;
            if (hauptVersicherung != null && hauptVersicherung.IstFondsgebunden())
            {
                BT_FondsPortfolio f = GetFondsAuswahl(hauptVersicherung);
                if (f != null && (f.Depotnummer == 951 || f.Depotnummer == 952))
                {
                    return 0.25M;
                }
            }

            double d = Ueberschuesse.KUES;
            decimal dout;
            // The double is printed and parsed back with the same German culture, so the decimal
            // comma survives the round trip. Text that does not parse gives null instead of an
            // exception.
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.CreateSpecificCulture("de-DE");

            if (decimal.TryParse(d.ToString(provider), System.Globalization.NumberStyles.Float,
                provider, out dout))
                return dout;
            return null;
        }

        /// <summary>
        /// The yearly KUES_G is turned into a monthly figure rounded to two places. Math.Round
        /// rounds halves to even, so 1.5 / 12 = 0.125 becomes 0.12.
        /// </summary>
        public decimal? KostenUeberschussGarantiefonds()
        {
            double d = Math.Round(Ueberschuesse.KUES_G / 12, 2);
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }

        /// <summary>
        /// Same monthly conversion as KostenUeberschussGarantiefonds, applied to KUES_AG.
        /// </summary>
        public decimal? KostenUeberschussGarantiefondsAbrufphase()
        {
            double d = Math.Round(Ueberschuesse.KUES_AG / 12, 2);
            decimal? dummy;
            try
            {
                dummy = (decimal)d;
            }
            catch (FormatException)
            {
                dummy = null;
            }
            return dummy;
        }

    }
}
