/*
 * Maps a life product to a short tariff-variant code string, chosen by the case-insensitive _werk
 * key and by the attributes of the product's main insurance. The method reads only the product's
 * main elementary product, its optional Arbeitskraft cover and a few product-level flags such as
 * BAV and variant, and changes none of them. Within each _werk branch the checks are tested in
 * order and the first match returns, so a product with several attributes gets the code of the
 * earliest matching test. Several branches build a base code and pass it to BivErgaenzen before
 * returning, and an unknown _werk ends in a BT_Exception.
 */
namespace SYRIVO.Net.BL.LebenBasis {
    using System;

    using System.Linq;
    using System.Xml.Xsl;

    
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.DM.Zendelio;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Schnittstelle;

    using SYRIVO.Net.BL.Benutzerverwaltung; 
    using SYRIVO.Net.BL.Basis; 
using SYRIVO.Net.BL.SteuerRechner;
using BerufsgruppenScoring;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

    
	public partial class BT_LebenBasis : BT_Basis {
        /// <summary>
        /// Static and without shared state, so it can be called from anywhere with any product. A
        /// product or main insurance that cannot be found yields an empty string rather than an
        /// exception, while a non-empty product with an unknown _werk throws; callers have to
        /// handle both outcomes.
        /// </summary>
        public static string BestimmeTarifAuspraegung(string _werk, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt) {
            if (_lebenProdukt == null) {
                return string.Empty;
            }
            // Almost every decision below reads the attribute lists of this main elementary
            // product, so without it no code can be chosen.
            BT_Elementarprodukt _haupt = _lebenProdukt.GetHauptVersicherung();
            if (_haupt == null) {
                return string.Empty;
            }
            // May be null when the product has no Arbeitskraft cover on the main insurance. Only
            // IBU and SBU read it, and both check for null before calling IstKomfortvariante.
            BT_ArbeitskraftAbsicherung _aka = _lebenProdukt.GetArbeitskraftAbsicherungHV();
            
            // string.Compare with true ignores case, so "ibu" and "IBU" select the same branch. A
            // null _werk compares as less than every key, matches none of them and ends in the
            // exception at the end of the method.
            if (string.Compare(_werk, "IBU", true) == 0) {
                // All three conditions must hold for "00D": an Arbeitskraft cover exists, it is
                // the comfort variant, and the main insurance carries Aufschubzeit. A comfort
                // cover without Aufschubzeit still gives "00".
                if ((_aka != null) && _aka.IstKomfortvariante() && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.Aufschubzeit)) {
                    return "00D";
                } else {
                    return "00";
                }
            } else if (string.Compare(_werk, "IBA", true) == 0) {
                return "00";
            } else if (string.Compare(_werk, "NES", true) == 0) {
                // IstNESK is evaluated on the main insurance only; it decides between the suffix
                // "K" and the plain "00".
                if (_haupt.IstNESK()) {
                    return "00K";
                } else {
                    return "00";
                }
            } else if (string.Compare(_werk, "SGU", true) == 0) {
                return "00";
            } else if (string.Compare(_werk, "SBU", true) == 0) {
                // The reduced-premium start is tested before the comfort and deferral case, so a
                // product carrying both sets of attributes returns "00F", not "00D". BSBU below
                // shares the "00F" rule but has no "00D" case.
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BUStartmitreduzienterBeitragszahlung)) {
                    return "00F";
                } else if ((_aka != null) && _aka.IstKomfortvariante() && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.Aufschubzeit)) {
                    return "00D";
                } else {
                    return "00";
                }
            } else if (string.Compare(_werk, "BSBU", true) == 0) {
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BUStartmitreduzienterBeitragszahlung)) {
                    return "00F";
                } else {
                    return "00";
                } 
            } else if (string.Compare(_werk, "NBF", true) == 0) {
                // "76" needs both KomfortRSG and a co-insured person on the main insurance;
                // KomfortRSG alone falls back to "10".
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.KomfortRSG) && (_haupt.MitversichertePerson != null)) {
                    return "76";
                } else {
                    return "10";
                }
            } else if (string.Compare(_werk, "NP", true) == 0) {
                // The three WeiteresProduktAttribut checks come before the Produktattribut check,
                // so a product with one of them never gets "10T" even if it also carries
                // BerufsunfaehigkeitsTodesfallzusatzvers.
                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.OhnePruefungderPolizzeoderInternerRuecklaufverwaltung)) {
                    return "11";
                } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PolicenModellohnepruefungderPolizze)) {
                    return "12";
                } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PolicenUndEinzahlungsmodellOhnePruefungDerPolizzeUndDerEinzahlungen)) {
                    return "14";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsTodesfallzusatzvers)) {
                    return "10T";
                } else {
                    return "10";
                }
            } else if (string.Compare(_werk, "NFV", true) == 0) {
                return "10";
            } else if (string.Compare(_werk, "NBP", true) == 0) {
                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.OhnePruefungderPolizzeoderInternerRuecklaufverwaltung)) {
                    return "11";
                } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PolicenModellohnepruefungderPolizze)) {
                    return "12";
                } else {
                    return "10";
                }
            } else if (string.Compare(_werk, "NPFR", true) == 0) {
                // Starts as an empty string but every path below assigns a two-digit code before
                // BivErgaenzen sees it.
                string result = "";
                // Survivor pension dominates: with it the start type picks "06" (immediate) or
                // "05". Without it, an immediate start gives "03" even when a guarantee period
                // exists, because HatRentengarantiezeit is only asked afterwards.
                if (_haupt.HatHinterbliebenenrente()) {
                    if (_haupt.IstSofortbeginnend()) {
                        result = "06";
                    } else {
                        result = "05";
                    }
                } else if (_haupt.IstSofortbeginnend()) {
                    result = "03";
                } else if (_haupt.HatRentengarantiezeit()) {
                    result = "01";
                } else {
                    result = "02";
                }
                // The code goes in by reference, so whatever BivErgaenzen leaves in result is what
                // the caller receives; the same pattern recurs in several branches below.
                BivErgaenzen(_haupt, ref result);
                return result;
            } else if (string.Compare(_werk, "NR", true) == 0) {
                // The NR branch splits first on IstBav at product level and then, for BAV, on FLVR
                // of the main insurance; the non-BAV side splits on IstBasisRente.
                if (_lebenProdukt.IstBav()) {
                    if (!_haupt.Produktattribut.Contains(BT_ST_Produktattribut.FLVR)) {
                        if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineBetriebsrente)) {
                            if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                                // Inside the pure company-pension case MitKapitalwahlrecht wins
                                // over Aufschubzeit, so a product with both returns "65V". Only
                                // the plain "61" is passed to BivErgaenzen; "65V" and "61DV" are
                                // returned as they stand.
                                return "65V";
                            } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Aufschubzeit)) {
                                return "61DV";
                            } else {
                                string result = "61";
                                BivErgaenzen(_haupt, ref result);
                                return result;
                            }
                        } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                            string _result = "05";
                            BivErgaenzen(_haupt, ref _result);
                            return _result;
                        } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                            // The base code is chosen once and then suffixes are appended in a
                            // fixed order "D", "BI", "V". Example: MitBeiFall, Aufschubzeit and
                            // BedarfsdeckungInvalide give "41", then "41D", then "41DBI". Excluded
                            // health questions take precedence over MitBeiFall for the base.
                            string _result = "";
                            if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.AusschlussDerGesundheitsfragenOhneAntragsteller)) {
                                _result = "51";
                            } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                                _result = "41";
                            } else {
                                _result = "01";
                            }
                            if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Aufschubzeit)) {
                                _result += "D";
                            }
                            if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.BedarfsdeckungInvalide)) {
                                _result += "BI";
                            }
                            if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.NurRentenDynpossPunkt1fwd)) {
                                _result += "V";
                            }
                            return _result;
                        } else {
                            string result = "02";
                            BivErgaenzen(_haupt, ref result);
                            return result;
                        }
                    } else {
                        // FLVR products under BAV: only the "06" and "03" results go through
                        // BivErgaenzen; "04" is returned unchanged.
                        if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                            string _result = "06";
                            BivErgaenzen(_haupt, ref _result);
                            return _result;
                        } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                            string _result = "03";
                            BivErgaenzen(_haupt, ref _result);
                            return _result;
                        } else {
                            return "04";
                        }
                    }
                } else {
                    // Nicht-BAV
                    if (_haupt.IstBasisRente()) {
                        // For a basis pension the checks on the pure company pension come first;
                        // there "69" beats "68T", and "68T" requires both
                        // BerufsunfaehigkeitOhneValdumLebensVers and
                        // BerufsunfaehigkeitsZusatzvers.
                        if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineBetriebsrente)) {
                            if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                                return "69";
                            } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitOhneValdumLebensVers) && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                                return "68T";
                            } else {
                                return "68";
                            }
                        } else {
                            // MitBeiFall is tested before FLVR, so a basis pension with both
                            // attributes gets a code from the 4x group ("49", "48T" or "48"),
                            // never "11" or "10".
                            if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                                    return "49";
                                } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitOhneValdumLebensVers) && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                                    return "48T";
                                } else {
                                    return "48";
                                }
                            } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.FLVR)) {
                                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                                    return "11";
                                } else {
                                    return "10";
                                }
                            } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                                return "09";
                            } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitOhneValdumLebensVers) && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                                return "08T";
                            } else {
                                return "08";
                            }
                        }
                    } else {
                        // Each branch of this else-if chain returns, except when none of its
                        // conditions matches; only then are the later checks from Ausschluss der
                        // Gesundheitsfragen down to the final "02" reached.
                        if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineFondspolice)) {
                            if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                                return "47";
                            } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.OhneBeiFall)) {
                                return "37";
                            } else {
                                return "07";
                            }
                        } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineBetriebsrente)) {
                            if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Aufschubzeit)) {
                                return "61D";
                            } else {
                                return "61";
                            }
                        } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.FLVR)) {
                            if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                                    return "46";
                                } else {
                                    return "06";
                                }
                            } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                                    return "43";
                                } else {
                                    return "03";
                                }
                            } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                                return "44";
                            } else {
                                return "04";
                            }
                        } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.TodesfallRisiko) && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitOhneValdumLebensVers) && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                            return "41";
                        }

                        // Checked before the capital-option and BU tests, so excluded health
                        // questions return "51" regardless of those attributes.
                        if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.AusschlussDerGesundheitsfragenOhneAntragsteller)) {
                            return "51";
                        }
                        // For both the capital-option and the BU case, OhneBeiFall is tested
                        // before MitBeiFall; a product listing both gets the 3x code ("35" or
                        // "31").
                        if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                            if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.OhneBeiFall)) {
                                return "35";
                            } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                                return "45";
                            } else {
                                return "05";
                            }
                        } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitOhneValdumLebensVers) && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                            // NurRentenDynpossPunkt1fwd overrides the BeiFall attributes and
                            // returns "51" even when OhneBeiFall or MitBeiFall is present.
                            if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.NurRentenDynpossPunkt1fwd)) {
                                return "51";
                            }
                            if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.OhneBeiFall)) {
                                return "31";
                            } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                                return "41";
                            } else {
                                return "01";
                            }
                        }
                        return "02";
                    }
                }
            } else if (string.Compare(_werk, "NIR", true) == 0) {
                // Only non-basis pensions go through BivErgaenzen here, starting from "01".
                if (_haupt.IstBasisRente()) {
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitOhneValdumLebensVers) && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                        return "08T";
                    }
                } else {
                    string result = "01";
                    BivErgaenzen(_haupt, ref result);
                    return result;
                }
            } else if (string.Compare(_werk, "NRP", StringComparison.OrdinalIgnoreCase) == 0) {
                if (_lebenProdukt.IstBav() && _haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.NurRentenDynpossPunkt1fwd)) {
                    return "01V";
                } else {
                    return "01";
                }
            } else if (string.Compare(_werk, "NIRP", true) == 0) {
                // The same "01" start as NIR, but BivErgaenzen runs only for BAV products;
                // otherwise "01" is returned unchanged.
                string result = "01";
                if (_lebenProdukt.IstBav()) {
                    BivErgaenzen(_haupt, ref result);
                }
                return result;
            }
            // A separate if continues the key list; the keys from NV onward are matched here in
            // the same case-insensitive way.
            if (string.Compare(_werk, "NV", true) == 0) {
                // Priority order is Einmalbeitrag, then fictitious withholding-tax takeover, then
                // Unfallversicherung_Dynamik_m_Rechnungsmodell, with "04" when none applies; a
                // single-premium product returns "10" whatever else it carries.
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Einmalbeitrag)) {
                    return "10";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.FingierteAbgeltungsteueruebernahme)) {
                    return "05";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Unfallversicherung_Dynamik_m_Rechnungsmodell)) {
                    return "06";
                }
                return "04";
            } else if (string.Compare(_werk, "NPKR", true) == 0) {
                // Every NPKR result carries the suffix "V"; the capital option outranks the BU
                // supplement.
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                    return "05V";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                    return "01V";
                }
                return "02V";
            } else if (string.Compare(_werk, "NPKFR", true) == 0) {
                // PlanAktivAPK is tested before ZuschussRVzurKostenbegrenzung, so a product
                // carrying both returns "70V".
                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PlanAktivAPK)) {
                    return "70V";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ZuschussRVzurKostenbegrenzung)) {
                    return "52";
                }
                return "10";
            } else if (string.Compare(_werk, "NBR", true) == 0) {
                // FLVR is tested before ReineFondspolice and Fondsrentenversicherung, so an FLVR
                // product returns "04" even if it is also fund-based.
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.FLVR)) {
                    return "04";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineFondspolice)) {
                    return "07";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Fondsrentenversicherung)) {
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitKapitalwahlrecht)) {
                        return "09";
                    }
                    return "08";
                }
                // Only the fallback "01" goes through BivErgaenzen; the fund and FLVR codes above
                // are returned unchanged.
                string result = "01";
                BivErgaenzen(_haupt, ref result);
                return result;
            } else if (string.Compare(_werk, "NBFR", true) == 0) {
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineFondspolice)) {
                    return "07";
                }
                // Inside a fund pension FLVR gives "02" ahead of the BU "08T"; an FLVR product
                // without a fund pension reaches the separate check below and gets "03".
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Fondsrentenversicherung)) {
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.FLVR)) {
                        return "02";
                    }
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                        return "08T";
                    }
                    return "08";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.FLVR)) {
                    return "03";
                }
                // Basis or MitBeiFall gives "01" before Umsatzbeteiligung is considered, so a
                // product with MitBeiFall and Umsatzbeteiligung returns "01", not "52".
                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Basis) || _haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                    return "01";
                }
                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Umsatzbeteiligung)) {
                    return "52";
                }
                return "70";
            } else if (string.Compare(_werk, "NB", true) == 0) {
                // BU supplement outranks the BU-with-death supplement; "22" is returned either for
                // a capital-forming death cover or for a term product whose group is
                // Risikoversicherung and which has a probation period.
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                    return "04";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsTodesfallzusatzvers)) {
                    return "02";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.TodesfallKapitalbildendeVersicherung)) {
                    return "22";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Risikoversicherung) && _haupt.Produktgruppe == BT_ST_Produktgruppe.Risikoversicherung && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitPruefungszeit)) {
                    return "22";
                }
                return "01";
            } else if (string.Compare(_werk, "NF", true) == 0) {
                // OModell comes first and returns "11"; MitPruefungszeit, tested next, returns
                // "14" before KomfortRSG is looked at.
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.OModell)) {
                    return "11";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitPruefungszeit)) {
                    return "14";
                }
                // With KomfortRSG, the junior single-provider case returns "76" or "16" and never
                // falls further. Other KomfortRSG products return "70" only with PlanAktivAPK;
                // otherwise they continue to the BeiFall checks and the final "10".
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.KomfortRSG)) {
                    if (_haupt.IstJuniorSchutzBriefEinVersorger()) {
                        if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PlanAktivAPK)) {
                            return "76";
                        }
                        return "16";
                    }
                    if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PlanAktivAPK)) {
                        return "70";
                    }
                }
                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.OhneBeiFall)) {
                    return "30";
                }
                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                    return "40";
                }
                return "10";
            } else if (string.Compare(_werk, "N", true) == 0) {
                // The N branch splits on the runtime type of the main insurance: capital-forming
                // insurance takes this block, every other type the else block.
                if (_haupt is BT_KapitalbildendeVersicherung) {
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineBetriebsrente)) {
                        return "68";
                    }
                    // The two OModell checks are complementary, so every OModell product returns
                    // here, "33" with UNierfolg10Prozent and "23" without; the checks below only
                    // see products without OModell.
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.OModell)) {
                        if (_haupt.WeiteresProduktAttribut.AsEnumerable().Any(pa => pa.Equals(BT_ST_WeiteresProduktAttribut.UNierfolg10Prozent))) {
                            return "33";
                        }
                    }
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.OModell)) {
                        if (!_haupt.WeiteresProduktAttribut.AsEnumerable().Any(pa => pa.Equals(BT_ST_WeiteresProduktAttribut.UNierfolg10Prozent))) {
                            return "23";
                        }
                    }
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitPruefungszeit)) {
                        return "14";
                    }
                    // The fictitious withholding-tax takeover yields "05" only without a marriage
                    // benefit; with a marriage benefit the flow continues and normally ends in
                    // "07" further down, unless an earlier check matches.
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.FingierteAbgeltungsteueruebernahme) && !_haupt.HatLeistungBeiHeirat()) {
                        return "05";
                    }
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Unfallversicherung_Dynamik_m_Rechnungsmodell)) {
                        return "06";
                    }
                    // A variable survival benefit always returns, "49" with reduced costs 40 and
                    // "09" otherwise, so later checks never see such products.
                    if (_haupt.HatVariableErlebensfallleistung()) {
                        if (_haupt.HatReduzierteKosten40()) {
                            return "49";
                        } else {
                            return "09";
                        }
                    } else if (_haupt.HatTodesfallleistung()) {
                        // Looks at every capital-forming elementary product of the whole product,
                        // not just the main insurance. If none has a Tarifstufe, no code is
                        // returned here and the flow continues with Einmalbeitrag and the later
                        // checks.
                        if (_lebenProdukt.Elementarprodukt.OfType<BT_KapitalbildendeVersicherung>().Any(_ep => _ep.Tarifstufe != null)) {
                            if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                                return "48";
                            } else {
                                return "08";
                            }
                        }
                    }
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Einmalbeitrag)) {
                        return "10";
                    }
                    if (_haupt.HatLeistungBeiHeirat()) {
                        return "07";
                    }
                    if (_haupt.HatReduzierteKosten40()) {
                        return "44";
                    }
                    if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.DeklarationContribConfermata)) {
                        return "94";
                    }
                    return "04";
                } else {
                    // Death-risk products always return here: "49" if either an existing or a new
                    // loan or building finance is flagged, "44" otherwise.
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.TodesfallRisiko)) {
                        if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BestehendesDarlehensbzwBaufinanzierung) || _haupt.Produktattribut.Contains(BT_ST_Produktattribut.NeuesDarlehensbzwBaufinanzierung)) {
                            return "49";
                        }
                        return "44";
                    } else if ((_lebenProdukt.BAV != null) && (_lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse) && (_lebenProdukt.Variante == BT_EnumVarianteErweitert.RabattierterTarif_K3)) {
                        if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                            return "94";
                        }
                    }
                    // With the fictitious withholding-tax takeover, the BU-with-death supplement
                    // picks "12" over "11".
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.FingierteAbgeltungsteueruebernahme)) {
                        if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsTodesfallzusatzvers)) {
                            return "12";
                        }
                        return "11";
                    }
                    // Both JahresbeitragsberechnungBeiBU and the BU supplement must be present;
                    // inside, pure company pension, then Risikoversicherung, then the "08"
                    // fallback decide.
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.JahresbeitragsberechnungBeiBU) && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                        if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineBetriebsrente)) {
                            return "68";
                        } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Risikoversicherung)) {
                            // A missing or zero Tarifstufe returns "44" only when reduced costs 40
                            // and the K3 discount both apply; otherwise it drops to the 100 test
                            // below and, being neither 100 nor caught here, returns "09".
                            if (_haupt.Tarifstufe == null || _haupt.Tarifstufe == 0) {
                                if (_haupt.HatReduzierteKosten40() && _lebenProdukt.IstRabattierterTarifK3()) {
                                    return "44";
                                }
                            }
                            // Example: Tarifstufe 100 gives "44" with reduced costs 40 and "04"
                            // without; Tarifstufe 50 gives "09".
                            if (_haupt.Tarifstufe == 100) {
                                if (_haupt.HatReduzierteKosten40()) {
                                    return "44";
                                } else {
                                    return "04";
                                }
                            } else {
                                return "09";
                            }
                        } else {
                            return "08";
                        }
                    }
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsTodesfallzusatzvers)) {
                        return "02";
                    }
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.TodesfallKapitalbildendeVersicherung)) {
                        return "22";
                    }
                    // Whatever these checks find, the result is "01" unless the product is a term
                    // product in group Risikoversicherung with a probation period, which gives
                    // "22".
                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Risikoversicherung)) {
                        if (_haupt.Produktgruppe == BT_ST_Produktgruppe.Risikoversicherung) {
                            if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.MitPruefungszeit)) {
                                return "22";
                            } else {
                                return "01";
                            }
                        }
                    }
                    return "01";
                }
            } else if (string.Compare(_werk, "NFR", true) == 0) {
                // Any product with a BAV part is decided here from three codes. Only "70" goes
                // through BivErgaenzen; "52" and "10" are returned as they stand.
                if (_lebenProdukt.BAV != null) {
                    if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PlanAktivAPK)) {
                        string result = "70";
                        BivErgaenzen(_haupt, ref result);
                        return result;
                    } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Umsatzbeteiligung)) {
                        return "52";
                    } else {
                        return "10";
                    }
                }
                // Both ZuschussRVzurKostenbegrenzung and FLVR are needed; a fund pension then
                // gives "02", anything else "03".
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ZuschussRVzurKostenbegrenzung) && _haupt.Produktattribut.Contains(BT_ST_Produktattribut.FLVR)) {

                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Fondsrentenversicherung)) {
                        return "02";
                    } else {
                        return "03";
                    }
                } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineFondspolice)) {
                    // PlanAktivAPK outranks MitBeiFall, which outranks OhneBeiFall; a pure fund
                    // policy with none of them gives "07".
                    if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PlanAktivAPK)) {
                        return "77";
                    }
                    if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                        return "47";
                    }
                    if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.OhneBeiFall)) {
                        return "37";
                    }
                    return "07";
                } else if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Fondsrentenversicherung)) {

                    // The base code starts at "08" and is replaced by at most one of "78", "48" or
                    // "38"; a BU supplement then appends "T". Example: MitBeiFall with a BU
                    // supplement gives "48T".
                    var _res = "08";
                    if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PlanAktivAPK)) {
                        _res = "78";
                    } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall)) {
                        _res = "48";
                    } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.OhneBeiFall)) {
                        _res = "38";
                    }

                    if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsZusatzvers)) {
                        return _res + "T";
                    }
                    return _res;
                } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.MitBeiFall) || _haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Basis)) {
                    return "01";
                } else if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PlanAktivAPK)) {
                    return "70";
                }
                return "10";
            } else if (string.Compare(_werk, "NFRP", true) == 0) {
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineFondspolice)) {
                    return "07";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Fondsrentenversicherung)) {
                    return "78T";
                }
                // The combined PlanAktivAPK and NurRentenDynpossPunkt1fwd case must come before
                // the plain PlanAktivAPK check, or every such product would get "70" instead of
                // "70V".
                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PlanAktivAPK) && _haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.NurRentenDynpossPunkt1fwd)) {
                    return "70V";
                }
                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PlanAktivAPK)) {
                    return "70";
                }
                return "10";
            } else if (string.Compare(_werk, "NBFRP", true) == 0) {
                // Same order as NFRP without the "V" case: pure fund policy, then fund pension
                // with fixed "08T", then PlanAktivAPK.
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.ReineFondspolice)) {
                    return "07";
                }
                if (_haupt.Produktattribut.Contains(BT_ST_Produktattribut.Fondsrentenversicherung)) {
                    return "08T";
                }
                if (_haupt.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.PlanAktivAPK)) {
                    return "70";
                }
                return "10";
            } else if (string.Compare(_werk, "K", true) == 0) {
                return "04";
            } else if (string.Compare(_werk, "KB", true) == 0) {
                return "01";
            } else {
                // Reached for any _werk that matched no key in either chain, including a null
                // _werk; the BT_Exception carries a Hinweis message with
                // BT_ST_Meldung.TarifNichtVerfuegbar.
                throw new BT_Exception(new BT_MeldungsFactory().GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.TarifNichtVerfuegbar, "Kein passender Tarif gefunden"));
            }
        }


    }
}
