using System;
using System.Linq;
using System.Runtime.Caching;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Klasse der BL für Versionsberechnung und anschließend angehängte Formeln zum Ermitteln unterschiedlicher Werte
    /// </summary>
    public partial class BT_LebenBasis : SYRIVO.Net.BL.Basis.BT_Basis
    {
        #region Leben

        /// <summary>
        /// Holt für ein gegebenes Produkt die Summe aus dem Zuzahlungsverlauf.
        /// </summary>
        /// <param name="_produkt">Produkt aus dem der Wert geholt werden soll.</param>
        /// <param name="_verlaufsart">Die gesuchte Verlaufsart.</param>
        /// <param name="_szenario">Szenario auf dessen Basis der gesuchte Wert ermittelt werden soll.<br/>WICHTIG: "Unverändert" bitte NICHT übergeben, da NULL entsprechend im Code behandelt wird.</param>
        /// <returns></returns>
        public decimal? GetWertAusZuzahlungsverlauf(BT_Produkt _produkt, BT_EnumLeistungsArtVerlaufEintragBasis _verlaufsart, BT_ST_Szenario? _szenario = null)
        {
            if (_produkt != null && _produkt.VerlaufZuzahlung != null && _produkt.VerlaufZuzahlung.Count > 0)
            {
                BT_Verlauf verlauf = null;
                // Fall 1: bei Unverändert kommt NULL ins Szenario-Feld. Dieses Feld aber verwenden wir, um das zu suchendeVerlauf-Szenario zu filtern.
                //         volle Wertsteigerung MUSS angenommen sein im Zuzahlungsverlauf gibt es auch einen Verlauf MIT Szenario, es darf dann aber KEINEN Verlauf OHNE Szenario geben!
                if (!_szenario.HasValue)
                {
                    // Fall 1 only runs when no scenario is passed. Without a main insurance, or
                    // when the assumed growth is allowed but no projection rate is set, the search
                    // falls through to Fall 3.
                    BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
                    if (hv != null) //Hauptversicherung vorhanden
                    {
                        if (hv.IstAngenommeneWertsteigerungErlaubt())
                        {
                            //HV muss gesuchte Wertsteigerung als angenommen haben!
                            if (hv.Hochrechnungszins.HasValue)
                            {
                                // The course is matched on its growth value equal to the main
                                // insurance's projection rate, not on its scenario field, so a
                                // course that carries a scenario can still be found here.
                                verlauf = _produkt.VerlaufZuzahlung.FirstOrDefault(x => x.ArtID == _verlaufsart && x.Wertsteigerung == hv.Hochrechnungszins); //Verlaufsart (BT_EnumLeistungsArtVerlaufEintrag) und WS
                            }
                        }
                        else
                        {
                            //EP muss mit gesuchte Wertsteigerung als garantiert sein!
                            verlauf = _produkt.VerlaufZuzahlung.FirstOrDefault(x => x.ArtID == _verlaufsart && x.UeberschussSatzTyp == BT_ST_Szenario.Garantie);
                        }
                    }
                }

                // Fall 2 + 3: Suche über das vorgegebene Szenario bzw. ohne Szenario nur über die Verlaufsart.
                if (verlauf == null)
                {
                    // Fall 2: wir geben ein Szenario vor, das Szenario MUSS in diesem Fall stimmen!
                    //         z.B.: Schlussueberschusskapital SSUeberschusskapital_150 inkl. Zuzahlungen, ZZV im KSV muss immer das richtige Szenario haben!
                    BT_Verlauf verlaufMitSzenario = _produkt.VerlaufZuzahlung.FirstOrDefault(_ver => _ver.ArtID == _verlaufsart && _ver.UeberschussSatzTyp == _szenario);

                    // Fall 3: ohne Szenario nehmen wir den ersten ZZV zu unserer Verlaufsart.
                    BT_Verlauf verlaufOhneSzenario = _produkt.VerlaufZuzahlung.FirstOrDefault(_ver => _ver.ArtID == _verlaufsart);

                    // With a scenario given, only a course with exactly that scenario counts, and
                    // there is no fallback to the first course of the type. Without one, the first
                    // course of the type is taken whatever its scenario, which is why Fall 1 must
                    // run first for the unchanged case.
                    verlauf = _szenario.HasValue ? verlaufMitSzenario : verlaufOhneSzenario;
                }

                if (verlauf != null)
                {
                    // Only the first entry of the course is read; a top-up course is treated as
                    // holding a single total amount.
                    BT_VerlaufsEintrag eintrag = verlauf.Verlaufseintrag.FirstOrDefault();
                    if (eintrag != null)
                    {
                        return eintrag.Betrag;
                    }
                }
            }
            // Null covers a missing product, an empty top-up course list, no matching course, and
            // a course without entries.
            return null;
        }

        /// <summary>
        /// Holt die Schlussüberschusskapital aus Zuzahlung (Ausmultipliziertes Ergebnis). Einheit: EUR
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_szenario">Szenario auf dessen Basis der gesuchte Wert ermittelt werden soll.<br/>WICHTIG: "Unverändert" bitte NICHT übergeben, da NULL entsprechend im Code behandelt wird.</param>
        /// <returns></returns>
        public string SchlussUeberschussKapitalAusZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            // A null result becomes whatever KonvertToString gives for null, with 0 decimal
            // places.
            return GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAus_150, _szenario).KonvertToString(0);
        }

        /// <summary>
        /// Holt die Schlussüberschusskapital inklusive Zuzahlung (Ausmultipliziertes Ergebnis). Einheit: EUR
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_szenario">Szenario auf dessen Basis der gesuchte Wert ermittelt werden soll.<br/>WICHTIG: "Unverändert" bitte NICHT übergeben, da NULL entsprechend im Code behandelt wird.</param>
        /// <returns></returns>
        public string SchlussUeberschussKapitalInklZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario)
        {
            return GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.SchlussueberschussAusInkl_185, _szenario).KonvertToString(0);
        }

        /// <summary>
        /// Todesfallleistung
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        public string PoliceTodesfall(BT_Produkt _prod, int _zeile)
        {
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.TodesfallleistungFuer_191).KonvertToString(2);
        }

        /// <summary>
        /// Rückkaufswert
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        public string PoliceRueckkauf(BT_Produkt _prod, int _zeile)
        {
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtvertrag_192).KonvertToString(2);
        }

        /// <summary>
        /// BFR-Summe
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        public string PoliceBfrSumme(BT_Produkt _prod, int _zeile)
        {
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193).KonvertToString(2);
        }

        /// <summary>
        /// Kapitalabfindung im Abrufzeitraum
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        public string PoliceKapitalAbrufzeitraum(BT_Produkt _prod, int _zeile)
        {
                // Here the product and its main insurance are dereferenced without a null check,
                // unlike GetWertAusZuzahlungsverlauf.
                BT_Elementarprodukt ep = _prod.GetHauptVersicherung();
                // The call-off phase sits at the end of the term, so row 0 of this output maps to
                // year (term minus call-off years). A 30-year term with 5 call-off years starts at
                // row 25. Both helpers default to 0 when missing, so the offset may then be 0 or
                // the full term.
                int ende = (ep.DauerInJahren() ?? 0) - (ep.GetAbrufphaseJahre() ?? 0);
                return SucheBetragDecimal(_prod, ende + _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalabfindungInDerFuer_127).KonvertToString(2);
        }

        /// <summary>
        /// nach Formel: =RUNDEN(DAUER*2/3; 0)
        /// </summary>
        /// <param name="_ep">Beispiel Ablauf sollte, wenn möglich, der HAUPT-EP eines NKs sein.</param>
        /// <returns></returns>
        public int IBUBeispielJahr(BT_Elementarprodukt _ep)
        {
            if (_ep != null)
            {
                // Rounds half up: 2/3 of the term plus 0.5, then floored. A 10-year term gives
                // 6.67 + 0.5 = 7.17, so year 7; a 4-year term gives 2.67 + 0.5 = 3.17, so year 3.
                // A missing term counts as 0 and yields 0.
                return (int)Math.Floor((_ep.DauerInJahren() ?? 0) * 2 / 3.0 + 0.5);
            }
            return 0;
        }

        public decimal FondsguthabenBeiVertragsablauf(BT_Produkt _produkt)
        {
            var liste = _produkt.GetVerlaeufe(BT_EnumLeistungsArtVerlaufEintragErweitert.FondsguthabenZBBeiIBU_121);
            var eHV = _produkt.GetHauptVersicherung();
            // For SGU main insurances the total capital payment course replaces the IBU fund
            // balance course; the growth filter below applies to both.
            if (eHV != null && eHV.IstSgu())
            {
                liste = _produkt.GetVerlaeufe(BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6);
            }
            foreach (BT_Verlauf verlauf in liste)
            {
                // Only the course whose growth equals the main insurance's growth counts, and its
                // last entry is taken as the value at maturity. If no course matches, the result
                // is 0.
                if (verlauf.Wertsteigerung != null && verlauf.Wertsteigerung == LebenElementarProduktHV.Wertsteigerung())
                {
                        return verlauf.Verlaufseintrag.LastOrDefault().Betrag ?? 0;
                }
            }
            return 0;
        }

        #region Bruttotarif

        public decimal UeberschuesseAusZVS(BT_Produkt _produkt)
        {
            var liste = _produkt.GetVerlaeufe(BT_EnumLeistungsArtVerlaufEintragErweitert.UeberschussAusZusatzversicherungen_143);
            // bei sgu gibt es 2 werte aber der erste ist immer 0
            if (_produkt.IstSgu() && liste.Count > 1)
            {
                // LastOrDefault is dereferenced directly, so a course without entries is not
                // caught here. A null amount gives 0.
                return liste.ElementAt(1).Verlaufseintrag.LastOrDefault().Betrag ?? 0;
            }
            // im normalfall gibt es nur einen wert
            foreach (BT_Verlauf verlauf in liste)
            {
                if (verlauf.Wertsteigerung != null && verlauf.Wertsteigerung == LebenElementarProduktHV.Wertsteigerung())
                {
                    return verlauf.Verlaufseintrag.LastOrDefault().Betrag ?? 0;
                }
            }
            return 0;
        }

        public decimal BewertungsreservenAusFondsguthaben(BT_Produkt _produkt)
        {
            var liste = _produkt.GetVerlaeufe(BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120);
            // bei sgu gibt es 2 werte aber der erste ist immer 0
            if (_produkt.IstSgu() && liste.Count > 1)
            {
                // Same SGU rule as for the surplus from riders: skip the first course, which is
                // always 0, and take the last amount of the second.
                return liste.ElementAt(1).Verlaufseintrag.LastOrDefault().Betrag ?? 0;
            }
            // im normalfall gibt es nur einen wert
            foreach (BT_Verlauf verlauf in liste)
            {
                if (verlauf.Wertsteigerung != null && verlauf.Wertsteigerung == LebenElementarProduktHV.Wertsteigerung())
                {
                    return verlauf.Verlaufseintrag.LastOrDefault().Betrag ?? 0;
                }
            }
            return 0;
        }

        public decimal MoeglicheAblaufleistung(BT_Produkt _produkt)
        {
            var liste = _produkt.GetVerlaeufe(BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteKapitalabfindung_137);
            // bei sgu gibt es 2 werte aber der erste ist immer 0
            if (_produkt.IstSgu() && liste.Count > 1)
            {
                // Same SGU rule: the second course's last amount, without a growth match.
                return liste.ElementAt(1).Verlaufseintrag.LastOrDefault().Betrag ?? 0;
            }
            // im normalfall gibt es nur einen wert
            foreach (BT_Verlauf verlauf in liste)
            {
                if (verlauf.Wertsteigerung != null && verlauf.Wertsteigerung == LebenElementarProduktHV.Wertsteigerung())
                {
                    return verlauf.Verlaufseintrag.LastOrDefault().Betrag ?? 0;
                }
            }
            return 0;
        }

        #endregion

        #region Bruttotarif + Nettotarif

        public decimal MoeglicheAblaufleistungAusUeberschussbeteiligung(BT_Produkt _produkt)
        {
            var liste = _produkt.GetVerlaeufe(BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7);
            // bei sgu gibt es keine ueberschussbeteiligung
            if (_produkt.IstSgu())
            {
                // SGU has no surplus participation, so the first guaranteed surrender value course
                // is taken without a growth match; without such a course the result is 0.
                return liste.FirstOrDefault()?.Verlaufseintrag.LastOrDefault().Betrag ?? 0;
            }
            foreach (BT_Verlauf verlauf in liste)
            {
                // For all other products, only the course matching the main insurance growth
                // counts; otherwise the result is 0.
                if (verlauf.Wertsteigerung != null && verlauf.Wertsteigerung == LebenElementarProduktHV.Wertsteigerung())
                {
                    return verlauf.Verlaufseintrag.LastOrDefault().Betrag ?? 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Holt die Garantierten BU-Rente monatlich bzw. mit Zulagen(ZRente u bRV)
        /// </summary>
        /// <param name="_produkt"></param>
        /// <returns></returns>
        public decimal? GarantierteBURenteMtl(BT_Produkt _produkt)
        {
            if (_produkt == null) return null;
            // The cast to the Tarifierung product type is required to reach Elementarprodukt. Of
            // the pension-type disability covers, accident-only and dread-disease covers are
            // excluded, and the first remaining one is used.
            BT_ArbeitskraftAbsicherung bu =
                _produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente
                    && x.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                    && x.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD);
            // Null when there is no product or no matching disability cover.
            return bu != null ? (decimal?)GarantierteRenteMonatlich(bu) : null;
        }

        #endregion

        #region Vormerklösung

        /// <summary>
        /// Monatliche BU-Rentenanwartschaft
        /// </summary>
        /// <param name="_prod">Produkt vom Interfase, aber OHNE BO! Sonst kommt nur Leere-String raus!</param>
        /// <param name="_zeile"></param>
        public string MonatlicheBURentenanwartschaft(BT_Produkt _prod, int _zeile)
        {
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheBURentenanwartschaft_201).KonvertToString(2);
        }

        /// <summary>
        /// Wert der BU-Absicherung für das ELEMENTAR-PRODUKT
        /// </summary>
        /// <param name="_ep"></param>
        /// <returns></returns>
        public decimal WertDerAbsicherungFuerEp(BT_Elementarprodukt _ep)
        {
            return _ep.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.WertBUAbsicherung);
        }

        #endregion

        #region Zusatzrente

        /// <summary>
        /// Es werden 3 Zeilen für das Ergebnis, in Abhängihkeit der was übergeben wird, in CSV wie folgt zurückgegeben: 8-10 / 11-13 / 14-16
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_szen"></param>
        /// <param name="_zeile"></param>
        /// <returns></returns>
        public string ZusatzrenteIBU(BT_Produkt _prod, BT_ST_Szenario _szen, int _zeile)
        {
            // The row selects one of the three scenario blocks described above, together with the
            // scenario.
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.BURenteAusFondsguthaben_122, _szen).KonvertToString(2);
        }

        /// <summary>
        /// Fondsguthaben bei Ablauf aus FONDSGUTHABEN AKT. GESAMT (Z+ZB) BEI IBU! Es gibt 3 Zeilen für die einzelne drei Szenarien!
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_szen"></param>
        /// <param name="_zeile"></param>
        /// <returns></returns>
        public string FondsguthabenBeiAblauf(BT_Produkt _prod, BT_ST_Szenario _szen, int _zeile)
        {
            // Fund values are formatted with 0 decimal places, while pension and policy amounts
            // use 2.
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.FondsguthabenBeiAblaufZ_124, _szen).KonvertToString(0);
        }

        /// <summary>
        /// Gesamtes Fondsvermögen zum BU-Ende aus FONDSGUTHABEN AKT. GESAMT (Z+ZB) BEI IBU!
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_szen"></param>
        /// <param name="_zeile"></param>
        /// <returns></returns>
        public string GesamtesFondsvermoegen(BT_Produkt _prod, BT_ST_Szenario _szen, int _zeile)
        {
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.FondsguthabenZBBeiIBU_121, _szen).KonvertToString(0);
        }

        /// <summary>
        /// Wie normale garantierte Rente Monatlich, aber mit dem Unterschied, dass hier Zulagen verrechnet sind
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        /// <returns>Leere-String wenn kein Produkt oder nichts gesucht werden konnte.</returns>
        public string GarantierteRenteMtl(BT_Produkt _prod, int _zeile = 0)
        {
            BT_Elementarprodukt ep = _prod.GetHauptVersicherung();
            bool mitZulagen = false;
            // Allowances are counted in only for an allowance pension whose allowance data does
            // not use the offset model. With the flag set but no BT_ZulagenRente, or with the
            // offset model, the plain guaranteed monthly pension course is read.
            if (ep.IstZulagenRente())
            {
                var zRente = ep as BT_ZulagenRente;
                if (zRente == null) //können wir nicht prüfen, aber Flagge gehört nur zum Z_RENTE.ZULAGE -> sonst auch nur dieser hat das Flagge
                    mitZulagen = false;
                else if (zRente.ZulagenDaten.Verrechnungsmodell == true)
                    mitZulagen = false;
                else
                    mitZulagen = true;
            }
            // The extended enum value is cast to the base enum so both kinds of course can go
            // through the same SucheBetragDecimal overload.
            BT_EnumLeistungsArtVerlaufEintragBasis leistung = mitZulagen
                ? BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatlicheFuer_113
                : BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3;
            return SucheBetragDecimal(_prod, _zeile, leistung).KonvertToString(2);
        }

        /// <summary>
        /// Wie normale garantierte Rente Monatlich, aber mit dem Unterschied, dass hier Zulagen verrechnet sind
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        /// <returns>NULL wenn nichts gesucht werden konnte.</returns>
        public decimal? GarantierteRenteMtlDec(BT_Produkt _prod, int _zeile)
        {
            // Same allowance selection as the string variant, but the raw decimal is returned so
            // callers can tell null apart from a formatted value.
            BT_Elementarprodukt ep = _prod.GetHauptVersicherung();
            bool mitZulagen = false;
            if (ep.IstZulagenRente())
            {
                var zRente = ep as BT_ZulagenRente;
                if (zRente == null) //können wir nicht prüfen, aber Flagge gehört nur zum Z_RENTE.ZULAGE -> sonst auch nur dieser hat das Flagge
                    mitZulagen = false;
                else if (zRente.ZulagenDaten.Verrechnungsmodell == true)
                    mitZulagen = false;
                else
                    mitZulagen = true;
            }
            BT_EnumLeistungsArtVerlaufEintragBasis leistung = mitZulagen
                ? BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatlicheFuer_113
                : BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3;
            return SucheBetragDecimal(_prod, _zeile, leistung);
        }

        /// <summary>
        /// IASS-1574
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        /// <returns></returns>
        public string GarantierteRenteMtlOhneZulagen(BT_Produkt _prod, int _zeile)
        {
            // Always reads the plain guaranteed course, even for allowance pensions.
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3).KonvertToString(2);
        }

        /// <summary>
        /// Mit definierbarer Szenario-Eingabe.
        /// Wird z.B. benutzt, wenn eine Zulagenrente verwendet wird und die automatisch in diese Methode problemlos übernommen werden kann.
        /// 
        /// Wird auch bei explizitem Aufruf aus GarantierteRenteMtlLebenGetText im RuendungsfristbeginnEngine verwendet, damit auch hier Zulagen übernommen werden.
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        /// <param name="_szen"></param> 
        /// <returns>Leere-String wenn kein Produkt und/oder kein Szenario oder nichts gesucht werden konnte.</returns>
        public string GarantierteRenteMtl(BT_Produkt _prod, int _zeile, BT_ST_Szenario? _szen)
        {
            // Same allowance selection as the other variants; the scenario is passed through to
            // the search.
            BT_Elementarprodukt ep = _prod.GetHauptVersicherung();
            bool mitZulagen = false;
            if (ep.IstZulagenRente())
            {
                var zRente = ep as BT_ZulagenRente;
                if (zRente == null) //können wir nicht prüfen, aber Flagge gehört nur zum Z_RENTE.ZULAGE -> sonst auch nur dieser hat das Flagge
                    mitZulagen = false;
                else if (zRente.ZulagenDaten.Verrechnungsmodell == true)
                    mitZulagen = false;
                else
                    mitZulagen = true;
            }
            BT_EnumLeistungsArtVerlaufEintragBasis leistung = mitZulagen
                ? BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatlicheFuer_113
                : BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3;

            return SucheBetragDecimal(_prod, _zeile, leistung, _szen).KonvertToString(2);
        }

        /// <summary>
        /// (BVV-Kinderrente)
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_zeile"></param>
        /// <param name="_termin"></param> 
        /// <returns>Leere-String wenn kein Produkt und/oder kein Szenario oder nichts gesucht werden konnte.</returns>
        public string GarantierteRenteMtl(BT_Elementarprodukt _prod, int _zeile, DateTime? _termin)
        {
            // This overload works on a single elementary product and a date, and never takes
            // allowances into account.
            return SucheBetragElementarprodukt(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3, _termin).KonvertToString(2);
        }
        #endregion
        #endregion

    }
}
