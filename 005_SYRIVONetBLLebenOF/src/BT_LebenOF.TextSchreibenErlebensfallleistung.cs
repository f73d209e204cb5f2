/*
 * Builds screen-output rows for a life insurance product's survival benefit, its top-up payments
 * and its BUZ/SH/KTG blocks, all made by BT_BildschirmausgabeFabrik and appended to
 * caller-supplied lists. The survival rows come from two parallel arrays: a Boolean per slot
 * saying whether the row is shown, and a string holding that slot's value at the same index.
 * TextSchreibenErlebensfallleistung handles BAV, Basis and Zulagen products itself and hands every
 * other product to the Schicht3 variant, which reads a subset of the same slots in a different
 * order. BausteinBeiErlebenMitWertsteigerung supplies the header used both by the survival rows
 * and by the top-up block. None of these methods clear the list they receive, so rows land after
 * whatever the caller added before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Unfall;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;




namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {

        #region Erlebensfallleistung

        /// <summary>
        /// Slot i of _zeile switches a row on and _werte[i] holds its value. _zeile is read up to
        /// index 20, so it needs at least 21 entries. _werte is read only at slots whose flag is
        /// set, namely 4, 6 to 11, 13, 14 and 16 to 20. Rows are appended in ascending slot order.
        /// </summary>
        internal void TextSchreibenErlebensfallleistung(Boolean[] _zeile, String[] _werte, List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            // Without a product or a main insurance there is nothing to show, so nothing is
            // appended and no array is read.
            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            // Only BAV, Basis and Zulagen products stay on this path. Any other product uses the
            // Schicht3 layout, and the return keeps this method's rows from being appended as
            // well.
            if (!_lebenProdukt.IstBav() && !_lebenProdukt.IstBasisRenteOderZulagenRente())
            {
                TextSchreibenErlebensfallleistungSchicht3(_zeile, _werte, _ausgabeListe, _lebenProdukt);
                return;
            }

            // Slots 0 to 3 are alternative section headings. Each one adds a blank line first, so
            // any combination that is set produces several separated headings.
            if (_zeile[0])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Erleben"));
            }

            if (_zeile[1])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                // With a call-off phase, the rate is joined in as the raw nullable decimal rather
                // than through KonvertToString. Without one, the shared header method is used with
                // footnote 1.
                if (hv.HatAbrufphase())
                {
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben ",
                                                                          "zum Ende der Abrufphase bei Wertsteigerung " +
                                                                          hv.Hochrechnungszins + " % " +
                                                                          BT_AllgemeineFunktionen.
                                                                              KonvertToHochgestelltString(1) + ")"));
                }
                else
                {
                    BausteinBeiErlebenMitWertsteigerung(_ausgabeListe, hv, 1);
                }
            }

            if (_zeile[2])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben ", "zum Beginn der Abrufphase"));
            }

            if (_zeile[3])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben ", "zum Ende der Abrufphase"));
            }

            if (_zeile[4])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Rente monatlich garantiert", _werte[4], true));
            }

            if (_zeile[5])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Rente monatlich"));
            }

            if (_zeile[6])
            {
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Rente aus Überschuss", _werte[6], true));
            }

            if (_zeile[7])
            {
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Rente aus Überschuss bei " +
                                                              BT_AllgemeineFunktionen.KonvertToString(
                                                                  hv.Hochrechnungszins.HasValue
                                                                      ? hv.Hochrechnungszins.Value
                                                                      : 0m) + " % " +
                                                              BT_AllgemeineFunktionen.
                                                                  KonvertToHochgestelltString(1) + ")",
                                                              _werte[7], true));
            }

            if (_zeile[8])
            {
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("+ teildynamische Bonusrente", _werte[8], true));
            }

            if (_zeile[9])
            {
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Rente aus Bewertungsreserven", _werte[9], true));
            }

            // The label for the total pension comes from GetGesamteRenteText, so it can vary with
            // the main insurance.
            if (_zeile[10])
            {
                string zeilentextRente = GetGesamteRenteText(hv);
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(zeilentextRente, _werte[10], true));
            }

            if (_zeile[11])
            {
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("Ges. mtl. Rente inkl. Zulagen", _werte[11], true));
            }

            if (_zeile[12])
            {
                // Whatever text GetErhoehungJeweilsGueltigenUeberschusssatzText returns is wrapped
                // in parentheses, so "abc" becomes "(abc)".
                string erhoehungsText = string.Format("({0})", GetErhoehungJeweilsGueltigenUeberschusssatzText(hv));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(erhoehungsText));
            }

            if (_zeile[13])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(
                    "(erhöht sich jährlich um den jeweils gültigen Überschusssatz sowie um den gar. Rentensteigerungssatz von " +
                    _werte[13] + " %)"));
            }

            if (_zeile[14])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("sowie um den gar. Rentensteigerungssatz von " +
                                                                          _werte[14] + " % "));
            }

            // Slot 15 only separates the pension block from the lump-sum block. Callers decide
            // whether both blocks appear.
            if (_zeile[15])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("o d e r"));
            }

            if (_zeile[16])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Kapitalabfindung garantiert", _werte[16], true));
            }

            if (_zeile[17])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Überschuss", _werte[17], true));
            }

            if (_zeile[18])
            {
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Überschuss bei " +
                                                              BT_AllgemeineFunktionen.KonvertToString(
                                                                  hv.Hochrechnungszins.HasValue
                                                                      ? hv.Hochrechnungszins.Value
                                                                      : 0m) + " % " +
                                                              BT_AllgemeineFunktionen.
                                                                  KonvertToHochgestelltString(1) + ")",
                                                              _werte[18], true));
            }

            if (_zeile[19])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Bewertungsreserven", _werte[19], true));
            }

            if (_zeile[20])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("gesamte Kapitalabfindung", _werte[20],
                                                                            true));
            }
        }

        /// <summary>
        /// Virtual, so a derived class can replace the header used here and in the top-up block.
        /// _fussnote picks the superscript number, which defaults to 1.
        /// </summary>
        public virtual void BausteinBeiErlebenMitWertsteigerung(List<BT_AusgabeObjekt> _ausgabeListe,
                                                                BT_Elementarprodukt _hv, int _fussnote = 1)
        {
            // A null main insurance or a missing projection rate yields "bei Erleben" with an
            // empty normal part and no trailing space. Only in this case is the rate text left
            // out.
            if (_hv == null || !_hv.Hochrechnungszins.HasValue)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben", ""));
            }
            else
            {
                // The rate is formatted as the full decimal, as in the survival rows.
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben ",
                                                                      "mit Wertsteigerung " +
                                                                      BT_AllgemeineFunktionen.KonvertToString(
                                                                          _hv.Hochrechnungszins.Value) +
                                                                      " % " +
                                                                      BT_AllgemeineFunktionen.
                                                                          KonvertToHochgestelltString(_fussnote) + ")"));
            }
        }

        /// <summary>
        /// Shares the slot numbering with TextSchreibenErlebensfallleistung but never reads slots 5
        /// to 8, 11, 17 or 18, so flags set there have no effect. Slot 10 is written before slot 9
        /// and slot 20 before slot 19, putting the totals above their "davon" breakdowns.
        /// </summary>
        internal void TextSchreibenErlebensfallleistungSchicht3(Boolean[] _zeile, String[] _werte,
                                                                List<BT_AusgabeObjekt> _ausgabeListe,
                                                                BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            // Slots 0 to 4 behave as in the BAV/Basis path, except slot 1 without a call-off
            // phase. That header is built inline with the raw rate and footnote 1 rather than
            // through BausteinBeiErlebenMitWertsteigerung.
            if (_zeile[0])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Erleben"));
            }

            if (_zeile[1])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                if (hv.HatAbrufphase())
                {
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben ",
                                                                          "zum Ende der Abrufphase bei Wertsteigerung " +
                                                                          hv.Hochrechnungszins + " % " +
                                                                          BT_AllgemeineFunktionen.
                                                                              KonvertToHochgestelltString(1) + ")"));
                }
                else
                {
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben ",
                                                                          "mit Wertsteigerung " + hv.Hochrechnungszins +
                                                                          " % " +
                                                                          BT_AllgemeineFunktionen.
                                                                              KonvertToHochgestelltString(1) + ")"));
                }
            }

            if (_zeile[2])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben ", "zum Beginn der Abrufphase"));
            }

            if (_zeile[3])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Erleben ", "zum Ende der Abrufphase"));
            }

            if (_zeile[4])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Rente monatlich garantiert", _werte[4], true));
            }

            // The label gains a rate suffix only when the main insurance has an invest bonus. For
            // example, a rate of 2 gives "mögliche gesamte Rente monatlich bei " +
            // KonvertToString(2) + " % " + superscript 1 + ")". A missing rate shows as 0m.
            if (_zeile[10])
            {
                string zeilentextRente = "mögliche gesamte Rente monatlich";

                if (hv.HatInvestBonus())
                {
                    zeilentextRente = zeilentextRente + " bei ";
                    zeilentextRente = zeilentextRente + BT_AllgemeineFunktionen.KonvertToString(
                        hv.Hochrechnungszins.HasValue ? hv.Hochrechnungszins.Value : 0m) + " % " +
                           BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
                }

                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(zeilentextRente, _werte[10], true));
            }

            // Slot 9 is shown as a breakdown of the total. It adds a "davon" heading plus a row
            // indented by three spaces, and it depends on slot 10 having come before it.
            if (_zeile[9])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("davon"));

                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("   Rente aus Bewertungsreserven", _werte[9], true));
            }

            if (_zeile[12])
            {
                string erhoehungsText = string.Format("({0})", GetErhoehungJeweilsGueltigenUeberschusssatzText(hv));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(erhoehungsText));
            }

            if (_zeile[13])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(
                    "(erhöht sich jährlich um den jeweils gültigen Überschusssatz sowie um den gar. " +
                    "Rentensteigerungssatz von " + _werte[13] + " %)"));
            }

            if (_zeile[14])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("sowie um den gar. Rentensteigerungssatz von " +
                                                                          _werte[14] + " % "));
            }

            if (_zeile[15])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("o d e r"));
            }

            if (_zeile[16])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Kapitalabfindung garantiert", _werte[16], true));
            }

            // Same invest-bonus suffix rule as slot 10, applied to the lump-sum total.
            if (_zeile[20])
            {
                string zeilentextKapital = "gesamte Kapitalabfindung";

                if (hv.HatInvestBonus())
                {
                    zeilentextKapital = zeilentextKapital + " bei ";
                    zeilentextKapital = zeilentextKapital + BT_AllgemeineFunktionen.KonvertToString(
                        hv.Hochrechnungszins.HasValue ? hv.Hochrechnungszins.Value : 0m) + " % " +
                           BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ")";
                }

                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(zeilentextKapital, _werte[20], true));
            }

            // Like slot 9, this puts a "davon" breakdown under the slot 20 total.
            if (_zeile[19])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("davon"));

                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("   Bewertungsreserven", _werte[19], true));
            }
        }

        #endregion //Erlebensfallleistung

        #region BausteinZuzahlungen

        /// <summary>
        /// Adds nothing unless the product has top-ups. BAV products use
        /// ErzeugeZuzahlungenAusgabeBAV, and every other product uses ErzeugeZuzahlungenAusgabe.
        /// The rows are appended to the end of _kurzAusgabe.
        /// </summary>
        public void BausteinZuzahlungen(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            if (_lebenProdukt.HatZuzahlungen())
            {
                if (_lebenProdukt.IstBav())
                {
                    _kurzAusgabe.AddRange(ErzeugeZuzahlungenAusgabeBAV(_lebenProdukt));
                }
                else
                {
                    _kurzAusgabe.AddRange(ErzeugeZuzahlungenAusgabe(_lebenProdukt));
                }
            }
        }


        /// <summary>
        /// Returns a new list rather than writing into the caller's, so BausteinZuzahlungen can
        /// append it in one AddRange.
        /// </summary>
        protected IEnumerable<BT_AusgabeObjekt> ErzeugeZuzahlungenAusgabe(BT_Produkt _lebenProdukt)
        {
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            List<BT_AusgabeObjekt> ausgabeListe = new List<BT_AusgabeObjekt>
            {
                BT_BildschirmausgabeFabrik.LeerZeile(),
                BT_BildschirmausgabeFabrik.UeberschriftFettNormal("Zuzahlungen:", "")
            };


            // The top-ups come from BT_Zuzahlungen.GetSortierteUndSaldierteZuzahlungen. A null or
            // empty result leaves only the heading rows before the benefit part.
            List<BT_Beitrag> zuzahlungen = BT_Zuzahlungen.GetSortierteUndSaldierteZuzahlungen(_lebenProdukt);

            if (zuzahlungen != null)
            {
                if (zuzahlungen.Count > 0)
                {
                    // Entries without an Erhebung or without an amount are skipped. Each remaining
                    // one becomes a row labelled with its Erhebung.Von_Datum.
                    foreach (BT_Beitrag beitrag in
                        zuzahlungen.Where(_beitrag => _beitrag.Erhebung != null && _beitrag.Betrag.HasValue))
                    {
                        ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1(beitrag.Erhebung.Von_Datum, beitrag.Betrag, true));
                    }
                }
            }

            // The benefit part starts with the same header as the survival block, here always with
            // footnote 1.
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            BausteinBeiErlebenMitWertsteigerung(ausgabeListe, hv);

            // The total that includes valuation reserves is preferred. The plain total is used
            // only when that one is null, and if both are null the row is still added with a null
            // value.
            decimal? rente = GesamteRenteMtlMitBwrAusZuzahlungenDecimal(_lebenProdukt);
            if (rente == null)
            {
                rente = GesamteRenteAusZuzahlungenDecimal(_lebenProdukt);
            }

            ausgabeListe.Add(
                BT_BildschirmausgabeFabrik.Tabelle1Normal("Rente mtl. gesamt aus Zuzahlungen",
                                                          rente));

            // The lump sum arrives as text. It is parsed only to decide whether to show it, and
            // the original string is what gets displayed.
            string kapital = KapitalabfindungGesamtInklBwrAusZuzahlungen(_lebenProdukt);
            decimal kapitalZahl;
            // decimal.TryParse uses the current culture. On failure kapitalZahl is 0, so a
            // non-numeric text leaves the lump-sum rows out.
            decimal.TryParse(kapital, out kapitalZahl);

            // The "o d e r" separator and the lump sum appear only for a positive amount, and
            // never for Zulagen or Basis pensions.
            if (kapitalZahl > 0 && !hv.IstZulagenRente() && !hv.IstBasisRente())
            {
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("o d e r"));


                ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Normal("Kapitalabfindung aus Zuzahlungen", kapital, true));
            }

            return ausgabeListe;
        }

        #endregion //BausteinZuzahlungen

        #region BausteinBuzShKtg

        /// <summary>
        /// Appends the BUZ/SH/KTG block through BausteinBuzShTg6, once per insured person it
        /// labels. Nothing is added for a missing product, a missing main insurance or a Zulagen
        /// pension.
        /// </summary>
        public void BausteinBuzShKtg(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _ausgabeListe)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return;
            }

            if (hv.IstZulagenRente())
            {
                return;
            }

            // Both persons are resolved against PartnerListe. The co-insured person may be null,
            // and the branches below handle that case.
            BT_Person vp = hv.GetVersichertePerson(PartnerListe);
            BT_Person mitVP = hv.GetMitVersichertePerson(PartnerListe);

            // This check comes first, so a junior protection letter with one provider gets a
            // single block labelled "des Versorgers" even when joint lives exist.
            if (hv.IstJuniorSchutzBriefEinVersorger())
            {
                BausteinBuzShTg6(_ausgabeListe, _lebenProdukt, vp, "des Versorgers");
            }
            else if (hv.HatVerbundeneLeben() == false || (mitVP == null))
            {
                // Without joint lives, or with no co-insured person found, there is one block with
                // an empty label.
                BausteinBuzShTg6(_ausgabeListe, _lebenProdukt, vp, "");
            }
            else
            {
                // With joint lives and a co-insured person, the first insured person's block is
                // labelled "(1. VP)" and comes before the block for the second.
                BausteinBuzShTg6(_ausgabeListe, _lebenProdukt, vp, "(1. VP)");

                if (hv.HatVerbundeneLeben())
                {
                    BausteinBuzShTg6(_ausgabeListe, _lebenProdukt, mitVP, "(2. VP)");
                }
            }
        }

        #endregion

    } //class
} //namespace
