/*
 * Derives print facts for a life insurance product from its main insurance, taken via
 * GetHauptVersicherung, and from its riders. One method decides whether the tariff can receive
 * valuation reserves by looking up a KapitalzahlungAusBewertungsreserven_120 amount at the end of
 * the term. Two methods build one insured person's risk surcharge text, in a short or a long
 * wording: one for RisikoZuAbschlag conditions, one for BerufsZuschlagAbschlag conditions. Both
 * walk the same path: main insurance first, then the first BU-type rider found, then accident,
 * SchnellHilfe and SchnellHilfe-Rente riders, joined by commas. The last method classifies the
 * tariff by product kind and TarifEndung values. None of the methods assigns a field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region AnspruchAufBewertungsreservenJn
        /// <summary>
        /// Testet, ob der verwendete Tarif prinzipiell Bewertungsreserven erhalten 
        /// kann (diese hier müssen aber nicht zwingend aktuell anfallen).
        /// </summary>
        /// <param name="_prod">
        /// Zu testendes Produkt.
        /// </param>
        /// <returns>
        /// true, wenn der verwendete Tarif Bewertungsreserven bekommen kann.
        /// </returns>
        public bool AnspruchAufBewertungsreservenJn(BT_Produkt _prod)
        {
            // Starts as true and is cleared only when the lookup yields no amount or an amount of
            // zero, so a negative amount keeps the answer true.
            bool erg = true;
            decimal? wert = null;

            // All three branches below read the main insurance, and none checks it for null, so
            // the product must have one.
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            {
                // Capitalisation tariffs with TarifEndung(hv, 1) equal to 4 are looked up month by
                // month. A term with extra months beyond whole years is then matched exactly
                // instead of being cut to years.
                if (_prod.IstKapitalisierungsTarif() && TarifEndung(hv, 1) == 4)
                {
                    // Total term in months, where a missing year or month part counts as 0; e.g.
                    // 10 years and 6 months give 10 * 12 + 6 = 126.
                    int m = (hv.Dauer.LaufzeitJahre ?? 0) * 12 +
                        (hv.Dauer.LaufzeitMonate ?? 0);
                    // Same leistungsart and scenario as the other two branches; only the time
                    // index differs: months here and in the lifelong case, whole years in the last
                    // case.
                    wert = SucheBetragDecimalMonatsweise(_prod, m,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120,
                        GetSzenario());
                }
                else if (hv.IstLebenslangerTarif())
                {
                    // The insured person of the main insurance, resolved through PartnerListe, is
                    // needed only for the entry age below.
                    BT_Person v = _prod.GetVersichertePersonHV(PartnerListe);
                    // Fixed at 85 minus the entry age, for example 85 - 40 = 45. These years are
                    // converted to months for the monthly lookup. An entry age above 85 gives a
                    // negative value.
                    int m = (85 - BT_EintrittsalterHV.Eintrittsalter(_prod, v)) * 12;
                    // Lifelong tariffs have no term of their own, so they are looked up at the
                    // month count just derived, e.g. 45 * 12 = 540 for entry age 40.
                    wert = SucheBetragDecimalMonatsweise(_prod, m,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120,
                        GetSzenario());
                }
                else
                {
                    // All other tariffs are looked up by whole years of the main insurance's term.
                    // A missing term falls back to year 0.
                    wert = SucheBetragDecimal(_prod, _prod.GetHauptVersicherung().DauerInJahren() ?? 0,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120,
                        GetSzenario());
                }
                // Both tests are needed: in C# a null decimal? compared with 0 gives false, so the
                // zero test alone would leave a missing amount counted as true.
                if (wert == null)
                {
                    erg = false;
                }
                if (wert == 0)
                {
                    erg = false;
                }
            }
            // True only when a non-zero amount was found for the end point chosen above.
            return erg;
        }
        #endregion

        #region MedizinZuschlagsString
        /// <summary>
        /// Builds the RisikoZuAbschlag text for _person. For values printing as 50 and 25, on a
        /// main insurance that is not BU-type, a BUZ rider gives "HV=50 ‰, BUZ=25 %" with _kurz and
        /// "50 Promille für HV, 25 Prozent für BUZ" without it. Returns an empty string, never
        /// null, when there is no person or no surcharge with a value.
        /// </summary>
        public string MedizinZuschlagsString(BT_Produkt _prod, BT_Person _person, bool _kurz)
        {
            if (_person == null)
                return "";
            // Starts null. C# concatenation treats null as empty, so the first += works, and
            // String.IsNullOrEmpty(r) later tells whether any part has been written yet.
            string r = null;

            {
                // Main insurance; if it is null the main-insurance part is skipped and only the
                // riders are examined.
                BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
                {
                    // Holds whichever rider is being examined; it is reused for the BU, accident
                    // and SchnellHilfe groups in turn.
                    BT_ArbeitskraftAbsicherung buio_p = null;

                    // Empty default, so the Count() test below is false when there is no main
                    // insurance and hv is never dereferenced in that case.
                    IEnumerable<BT_Kondition> zuschläge = new BT_List<BT_Kondition>();
                    if (hv != null)
                    {
                        // A condition matches when it is a RisikoZuAbschlag of category Zuschlag
                        // for the same PartnerID as _person; every rider below uses the same test.
                        // The Where query is lazy, so Count() and each First() run the filter over
                        // hv.Kondition again.
                        zuschläge = hv.Kondition
                            .Where<BT_Kondition>(delegate(BT_Kondition _p)
                            {
                                return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                                    _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                    _p.EntsprechendePerson.PartnerID == _person.PartnerID;
                            });
                    }
                    // Only the first matching condition is used. Further matches for the same
                    // person are ignored, and a first match without Wert yields no text even if a
                    // later match has one.
                    if (zuschläge.Count() > 0)
                    {
                        if (zuschläge.First().Wert != null)
                        {
                            if (_kurz)
                            {
                                // Short form: the value carries % for Ibu, NP, Sbu, Sgu and NES
                                // main insurances and ‰ for every other main insurance.
                                r += "HV=";
                                r += zuschläge.First().Wert.Value;
                                if (hv.IstIbu() || hv.IstNP() || hv.IstSbu() || hv.IstSgu() || hv.IstNES())
                                {
                                    r += " %";
                                }
                                else
                                {
                                    r += " ‰";
                                }
                            }
                            else
                            {
                                // Long form: Ibu, Sbu and Sgu say "Prozent für BU", NP and NES say
                                // "Prozent für HV", and all other main insurances say "Promille
                                // für HV".
                                r += zuschläge.First().Wert.Value;
                                if (hv.IstIbu() || hv.IstSbu() || hv.IstSgu())
                                {
                                    r += " Prozent für BU";
                                }
                                else if (hv.IstNP() || hv.IstNES())
                                {
                                    r += " Prozent für HV";
                                }
                                else
                                {
                                    r += " Promille für HV";
                                }
                            }
                        }
                    }
                    // The BU rider is the first one found in the order B, Bp, R, Ra, Rd, RR. Once
                    // one is found the later kinds are not examined, so this group prints at most
                    // one surcharge.
                    buio_p = _prod.GetBeitragsbefreiungB(_person);
                    if (buio_p == null)
                    {
                        buio_p = _prod.GetBeitragsbefreiungBp(_person);
                    }
                    if (buio_p == null)
                    {
                        buio_p = _prod.GetBuzRenteR(_person);
                    }
                    if (buio_p == null)
                    {
                        buio_p = _prod.GetBuzRenteRa(_person);
                    }
                    if (buio_p == null)
                    {
                        buio_p = _prod.GetBuzRenteRd(_person);
                    }
                    if (buio_p == null)
                    {
                        buio_p = _prod.GetBuzRenteRR(_person);
                    }
                    {
                    // Rider surcharges are always written in percent, unlike the main insurance,
                    // whose unit depends on its kind.
                    if (buio_p != null)
                    {
                        zuschläge = buio_p.Kondition.Where<BT_Kondition>(delegate(BT_Kondition _p)
                        {
                            return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                                _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                _p.EntsprechendePerson.PartnerID == _person.PartnerID;
                        });
                        if (zuschläge.Count() > 0)
                        {
                            if (zuschläge.First().Wert != null)
                            {
                                // The separator is written only after an earlier part produced
                                // text, so the result never starts with a comma.
                                if (!String.IsNullOrEmpty(r))
                                {
                                    r += ", ";
                                }
                                if (_kurz)
                                {
                                    // The short form tells only BAZ apart. EUZ and BUZC riders
                                    // print as BUZ here.
                                    if (_prod.HatBaz(_person))
                                    {
                                        r += "BAZ=";
                                    }
                                    else
                                    {
                                        r += "BUZ=";
                                    }
                                    r += zuschläge.First().Wert.Value;
                                    r += " %";
                                }
                                else
                                {
                                    r += zuschläge.First().Wert.Value;
                                    // Long-form label priority: EUZ before BUZC, BUZC before BAZ,
                                    // and BUZ as fallback. These tests ask the product about the
                                    // person, not the rider found above.
                                    if (_prod.HatEuz(_person))
                                    {
                                        r += " Prozent für EUZ";
                                    }
                                    else if (_prod.HatBuzC(_person))
                                    {
                                        r += " Prozent für BUZC";
                                    }
                                    else if (_prod.HatBaz(_person))
                                    {
                                        r += " Prozent für BAZ";
                                    }
                                    else
                                    {
                                        r += " Prozent für BUZ";
                                    }
                                }
                            }
                        } // if (zuschläge.Count() > 0)
                        buio_p = null;
                    } // if (buio_p != null)
                        // The surrounding bare braces do not depend on the BU rider, so this runs
                        // in every case. The accident rider is UB if present, otherwise UR.
                        buio_p= _prod.GetUnfallbeitragsbefreiungUB(_person);
                    }
                    if (buio_p == null)
                    {
                        buio_p = _prod.GetUnfallrenteUR(_person);
                    }
                    {
                    // Accident surcharges are labelled UBUZ in both forms, whether a UB or a UR
                    // rider was found.
                    if (buio_p != null)
                    {
                        zuschläge = buio_p.Kondition.Where<BT_Kondition>(delegate(BT_Kondition _p)
                        {
                            return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                                _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                _p.EntsprechendePerson.PartnerID == _person.PartnerID;
                        });
                        if (zuschläge.Count() > 0)
                        {
                            if (zuschläge.First().Wert != null)
                            {
                                if (!String.IsNullOrEmpty(r))
                                {
                                    r += ", ";
                                }
                                if (_kurz)
                                {
                                    r += "UBUZ=";
                                    r += zuschläge.First().Wert.Value;
                                    r += " %";
                                }
                                else
                                {
                                    r += zuschläge.First().Wert.Value;
                                    r += " Prozent für UBUZ";
                                }
                            }
                        } // if (zuschläge.Count() > 0)
                        buio_p = null;
                    } // if (buio_p != null)
                        // Runs in every case, like the accident lookup. The rider from
                        // GetSchnellHilfeSHOderSHR is labelled SH; the rider from
                        // GetSchnellHilfeRenteSHR is then examined on its own and labelled SHR, so
                        // both parts can appear.
                        buio_p = _prod.GetSchnellHilfeSHOderSHR(_person);
                    }
                    if (buio_p != null)
                    {
                        zuschläge = buio_p.Kondition.Where<BT_Kondition>(delegate(BT_Kondition _p)
                        {
                            return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                                _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                _p.EntsprechendePerson.PartnerID == _person.PartnerID;
                        });
                        if (zuschläge.Count() > 0)
                        {
                            if (zuschläge.First().Wert != null)
                            {
                                if (!String.IsNullOrEmpty(r))
                                {
                                    r += ", ";
                                }
                                if (_kurz)
                                {
                                    r += "SH=";
                                    r += zuschläge.First().Wert.Value;
                                    r += " %";
                                }
                                else
                                {
                                    r += zuschläge.First().Wert.Value;
                                    r += " Prozent für SH";
                                }
                            }
                        } // if (zuschläge.Count() > 0)
                        buio_p = null;
                    } // if (buio_p != null)
                    // This lookup has no fallback chain; it simply replaces buio_p.
                    buio_p = _prod.GetSchnellHilfeRenteSHR(_person);
                    if (buio_p != null)
                    {
                        zuschläge = buio_p.Kondition.Where<BT_Kondition>(delegate(BT_Kondition _p)
                        {
                            return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                                _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                _p.EntsprechendePerson.PartnerID == _person.PartnerID;
                        });
                        if (zuschläge.Count() > 0)
                        {
                            if (zuschläge.First().Wert != null)
                            {
                                if (!String.IsNullOrEmpty(r))
                                {
                                    r += ", ";
                                }
                                if (_kurz)
                                {
                                    r += "SHR=";
                                    r += zuschläge.First().Wert.Value;
                                    r += " %";
                                }
                                else
                                {
                                    r += zuschläge.First().Wert.Value;
                                    r += " Prozent für SHR";
                                }
                            }
                        } // if (zuschläge.Count() > 0)
                        buio_p = null;
                    } // if (buio_p != null)
                }
            }
            {
                // Turns a null r, meaning no part was written, into an empty string for the
                // caller.
                if (!String.IsNullOrEmpty(r))
                {
                    return r;
                }
            }
            return "";
        }
        #endregion

        #region BerufsZuschlagsString
        /// <summary>
        /// Same layout and wording as MedizinZuschlagsString, with three differences. It matches
        /// ArtID BerufsZuschlagAbschlag from BT_EnumKonditionErweitert, has no early exit for a
        /// null _person, and reads the BU rider from _hvProd.
        /// </summary>
        public string BerufsZuschlagsString(BT_Produkt _prod, BT_Person _person, bool _kurz)
        {
            string r = null;

            {
                BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
                {
                    BT_ArbeitskraftAbsicherung buio_p = null;

                    IEnumerable<BT_Kondition> zuschläge = new BT_List<BT_Kondition>();
                    if (hv != null)
                    {
                        // Only the main insurance's conditions are filtered here. The filter runs
                        // lazily when Count() is evaluated below, not at this assignment.
                        zuschläge = hv.Kondition
                            .Where<BT_Kondition>(delegate(BT_Kondition _p)
                            {
                                return _p.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag &&
                                    _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                    _p.EntsprechendePerson.PartnerID == _person.PartnerID;
                            });
                    }
                    // _person is tested before Count(). Because && short-circuits, the filter that
                    // reads _person.PartnerID runs only with a person, and only this
                    // main-insurance part has that test.
                    if (_person != null &&
                        zuschläge.Count() > 0)
                    {
                        if (zuschläge.First().Wert != null)
                        {
                            if (_kurz)
                            {
                                r += "HV=";
                                r += zuschläge.First().Wert.Value;
                                // NES is not in this percent list. An NES main insurance therefore
                                // prints ‰ in the short form and, since the long form names only
                                // NP for HV, "Promille für HV" in the long form.
                                if (hv.IstIbu() || hv.IstNP() || hv.IstSbu() || hv.IstSgu())
                                {
                                    r += " %";
                                }
                                else
                                {
                                    r += " ‰";
                                }
                            }
                            else
                            {
                                r += zuschläge.First().Wert.Value;
                                if (hv.IstIbu() || hv.IstSbu() || hv.IstSgu())
                                {
                                    r += " Prozent für BU";
                                }
                                else if (hv.IstNP())
                                {
                                    r += " Prozent für HV";
                                }
                                else
                                {
                                    r += " Promille für HV";
                                }
                            }
                        }
                    }
                    // The BU rider is taken from the field _hvProd, not from the _prod argument,
                    // in the same order B, Bp, R, Ra, Rd, RR. The HatBaz, HatEuz and HatBuzC tests
                    // below still ask _prod.
                    buio_p = _hvProd.GetBeitragsbefreiungB(_person);
                    if (buio_p == null)
                    {
                        buio_p = _hvProd.GetBeitragsbefreiungBp(_person);
                    }
                    if (buio_p == null)
                    {
                        buio_p = _hvProd.GetBuzRenteR(_person);
                    }
                    if (buio_p == null)
                    {
                        buio_p = _hvProd.GetBuzRenteRa(_person);
                    }
                    if (buio_p == null)
                    {
                        buio_p = _hvProd.GetBuzRenteRd(_person);
                    }
                    if (buio_p == null)
                    {
                        buio_p = _hvProd.GetBuzRenteRR(_person);
                    }
                    {
                    // As in the medical text, the rider's first matching surcharge is appended in
                    // percent, after a comma when text already exists.
                    if (buio_p != null)
                    {
                        zuschläge = buio_p.Kondition.Where<BT_Kondition>(delegate(BT_Kondition _p)
                        {
                            return _p.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag &&
                                _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                _p.EntsprechendePerson.PartnerID == _person.PartnerID;
                        });
                        if (zuschläge.Count() > 0)
                        {
                            if (zuschläge.First().Wert != null)
                            {
                                if (!String.IsNullOrEmpty(r))
                                {
                                    r += ", ";
                                }
                                if (_kurz)
                                {
                                    // Short label: BAZ if _prod has one for this person, otherwise
                                    // BUZ, so EUZ and BUZC print as BUZ.
                                    if (_prod.HatBaz(_person))
                                    {
                                        r += "BAZ=";
                                    }
                                    else
                                    {
                                        r += "BUZ=";
                                    }
                                    r += zuschläge.First().Wert.Value;
                                    r += " %";
                                }
                                else
                                {
                                    r += zuschläge.First().Wert.Value;
                                    // Same long-form priority as the medical text: EUZ, then BUZC,
                                    // then BAZ, then BUZ.
                                    if (_prod.HatEuz(_person))
                                    {
                                        r += " Prozent für EUZ";
                                    }
                                    else if (_prod.HatBuzC(_person))
                                    {
                                        r += " Prozent für BUZC";
                                    }
                                    else if (_prod.HatBaz(_person))
                                    {
                                        r += " Prozent für BAZ";
                                    }
                                    else
                                    {
                                        r += " Prozent für BUZ";
                                    }
                                }
                            }
                        } // if (zuschläge.Count() > 0)
                        buio_p = null;
                    } // if (buio_p != null)

                        // Runs whether or not a BU rider was found, because only bare braces
                        // enclose the block above. The accident rider comes from _prod again, UB
                        // first and UR as fallback.
                        buio_p = _prod.GetUnfallbeitragsbefreiungUB(_person);
                    }
                    if (buio_p == null)
                    {
                        buio_p = _prod.GetUnfallrenteUR(_person);
                    }
                    {
                    if (buio_p != null)
                    {
                        // Accident surcharges are labelled UBUZ in both forms.
                        zuschläge = buio_p.Kondition.Where<BT_Kondition>(delegate(BT_Kondition _p)
                        {
                            return _p.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag &&
                                _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                _p.EntsprechendePerson.PartnerID == _person.PartnerID;
                        });
                        if (zuschläge.Count() > 0)
                        {
                            if (zuschläge.First().Wert != null)
                            {
                                if (!String.IsNullOrEmpty(r))
                                {
                                    r += ", ";
                                }
                                if (_kurz)
                                {
                                    r += "UBUZ=";
                                    r += zuschläge.First().Wert.Value;
                                    r += " %";
                                }
                                else
                                {
                                    r += zuschläge.First().Wert.Value;
                                    r += " Prozent für UBUZ";
                                }
                            }
                        } // if (zuschläge.Count() > 0)
                        buio_p = null;
                    } // if (buio_p != null)
                        // Runs in every case. SH and SHR are examined separately, as in the
                        // medical text, so both can appear.
                        buio_p = _prod.GetSchnellHilfeSHOderSHR(_person);
                    }
                    if (buio_p != null)
                    {
                        zuschläge = buio_p.Kondition.Where<BT_Kondition>(delegate(BT_Kondition _p)
                        {
                            return _p.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag &&
                                _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                _p.EntsprechendePerson.PartnerID == _person.PartnerID;
                        });
                        if (zuschläge.Count() > 0)
                        {
                            if (zuschläge.First().Wert != null)
                            {
                                if (!String.IsNullOrEmpty(r))
                                {
                                    r += ", ";
                                }
                                if (_kurz)
                                {
                                    r += "SH=";
                                    r += zuschläge.First().Wert.Value;
                                    r += " %";
                                }
                                else
                                {
                                    r += zuschläge.First().Wert.Value;
                                    r += " Prozent für SH";
                                }
                            }
                        } // if (zuschläge.Count() > 0)
                        buio_p = null;
                    } // if (buio_p != null)
                    // Replaces buio_p directly, without a fallback chain.
                    buio_p = _prod.GetSchnellHilfeRenteSHR(_person);
                    if (buio_p != null)
                    {
                        zuschläge = buio_p.Kondition.Where<BT_Kondition>(delegate(BT_Kondition _p)
                        {
                            return _p.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag &&
                                _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag &&
                                _p.EntsprechendePerson.PartnerID == _person.PartnerID;
                        });
                        if (zuschläge.Count() > 0)
                        {
                            if (zuschläge.First().Wert != null)
                            {
                                if (!String.IsNullOrEmpty(r))
                                {
                                    r += ", ";
                                }
                                if (_kurz)
                                {
                                    r += "SHR=";
                                    r += zuschläge.First().Wert.Value;
                                    r += " %";
                                }
                                else
                                {
                                    r += zuschläge.First().Wert.Value;
                                    r += " Prozent für SHR";
                                }
                            }
                        } // if (zuschläge.Count() > 0)
                        buio_p = null;
                    } // if (buio_p != null)
                }
            }
            {
                // Turns a null r into an empty string, so callers never receive null.
                if (!String.IsNullOrEmpty(r))
                {
                    return r;
                }
            }
            return "";
        }
        #endregion

        #region IstSuperMELTENEXTarif
        /// <summary>
        /// Returns true or false in a fixed order: first by product kind alone, then by
        /// main-insurance kind and TarifEndung values.
        /// </summary>
        public bool IstSuperMELTENEXTarif(BT_Produkt _prod)
        {
            // Read only by the checks after the four early returns.
            BT_Elementarprodukt hvUj = _prod.GetHauptVersicherung();
            // DaxRente and NES return true before ZulagenRente and BasisRente can return false. A
            // product that matches one of the first two and one of the last two therefore counts
            // as true.
            if (_prod.IstDaxRente())
            {
                return true;
            }
            if (_prod.IstNES())
            {
                return true;
            }
            if (_prod.IstZulagenRente())
            {
                return false;
            }
            if (_prod.IstBasisRente())
            {
                return false;
            }
            // Conventional, deferred pension tariffs outside a Pensionskasse need
            // TarifEndung(hvUj, 4) of at least 2800 to enter here. Once inside, the result is
            // decided here and the Sbu and Ibu tests below are never reached.
            if ((_prod.IstRententarif() &&
                hvUj.IstKonventionell() &&
                !hvUj.IstSofortbeginnendeRente() &&
                !_prod.IstPensionskasse()) &&
                TarifEndung(hvUj, 4) >= 2800)
            {
                // Only three cases qualify: TarifEndung(hvUj, 1) equal to 1 or 5, or
                // TarifEndung(hvUj, 2) equal to 2. Any other pension tariff that entered this
                // block returns false.
                if (TarifEndung(hvUj, 1) == 1)
                {
                    return true;
                }
                else if (TarifEndung(hvUj, 2) == 2)
                {
                    return true;
                }
                else if (TarifEndung(hvUj, 1) == 5)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (_prod.IstSbu() &&
                !_prod.IstSgu() &&
                TarifEndung(hvUj, 4) >= 2900)
            {
                // Sbu products that are not also Sgu qualify from TarifEndung(hvUj, 4) of 2900
                // upward, a higher threshold than the 2800 for pension tariffs.
                return true;
            }
            else if (_prod.IstIbu() &&
                TarifEndung(hvUj, 4) >= 2900)
            {
                // Ibu products qualify with the same 2900 threshold, without any Sgu exclusion.
                return true;
            }
            // Every product not accepted above, including pension tariffs below 2800 that are
            // neither Sbu nor Ibu, ends here as false.
            return false;
        }
        #endregion
    }
}
