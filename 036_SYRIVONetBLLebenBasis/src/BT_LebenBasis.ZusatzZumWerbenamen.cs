/*
 * Builds display strings for life-insurance products. Small accessors read one amount from a
 * product's value histories or its contribution list and return it as text, or as a decimal.
 * GetWerbename builds the Werbename from an optional fixed prefix, the product's own name and a
 * comma-prefixed addition. GetZusatzZumWerbenamen produces that addition by testing the
 * Hauptversicherung against product families in a fixed order. It fills a local list through
 * private static Zusatz helpers and hands the list to TrennerEinfuegen, or to FormatierungBAV
 * where IstBav holds in some branches. The helpers share nothing but the list they append to, so
 * the order of their calls sets the order of the labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Objekt für Allgemeine Funktionen, das von allen bestätigungsspezifischen Objekten vererbt wird. 
    /// </summary>
    public partial class BT_LebenBasis : BT_Basis
    {
        #region Leben generell

        /// <summary>
        /// Gesamte monatliche Teilrente inkl. Zuzahlungen
        /// </summary>
        /// <param name="_produkt">Aktuelles Produkt</param>
        /// <param name="_szenario">Optionaler Parameter für das Szenario</param>
        /// <returns>Formatierter Betrag</returns>
        public string GesamteMtlTeilrenteInclZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario = null)
        {
            // The history lookup uses key GesamteMonatlicheTeilrente_161 and passes the optional
            // scenario on unchanged. The 2 given to KonvertToString matches most amount getters in
            // this region; the whole-number ones pass 0.
            return GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheTeilrente_161, _szenario).KonvertToString(2);
        }

        /// <summary>
        /// Renten aus den Zuzahlungen vom Schlussueberschuss
        /// </summary>
        /// <param name="_produkt">Aktuelles Produkt</param>
        /// <param name="_szenario">Optionaler Parameter für das Szenario</param>
        /// <returns>Formatierter Betrag</returns>
        public string SchlussUeberschussRenteAusZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario = null)
        {
            // Same lookup as GesamteMtlTeilrenteInclZuzahlungen, differing only in the history key
            // RenteAusSchlussueberschuss_145.
            return GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_145, _szenario).KonvertToString(2);
        }

        /// <summary>
        /// Renten aus den Zuzahlungen inkl. BUZ
        /// </summary>
        /// <param name="_produkt">Aktuelles Produkt</param>
        /// <param name="_szenario">Optionaler Parameter für das Szenario</param>
        /// <returns>Formatierter Betrag</returns>
        public string SchlussUeberschussRenteInklZuzahlungen(BT_Produkt _produkt, BT_ST_Szenario? _szenario = null)
        {
            // Same lookup again; only the key MonatlicheRenteAusInkl_183 differs, and no separate
            // step adds or combines any other amount.
            return GetWertAusZuzahlungsverlauf(_produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteAusInkl_183, _szenario).KonvertToString(2);
        }

        /// <summary>
        /// Gibt den Wert 'Garantierte BR monatlich' zurück
        /// Diese Methode muss in der VI mit aufgerufen werden: GetSteuerlicheKennzeichenProduktKonzept()
        /// </summary>
        /// <param name="_eleProd">HV-Produkt</param>
        /// <returns>inkl. Zuzahlung</returns>
        public decimal GarantierteRenteMonatlich(BT_Elementarprodukt _eleProd)
        {
            // Returns a decimal rather than a string, so callers format it themselves. It asks the
            // given Elementarprodukt for the GarantierteRente value at payment mode Monatlich_8.
            return _eleProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
        }

        /// <summary>
        /// Gibt den Wert 'Garantierte BR jährlich' zurück
        /// Diese Methode muss in der VI mit aufgerufen werden: GetSteuerlicheKennzeichenProduktKonzept()
        /// </summary>
        /// <param name="_eleProd">HV-Produkt</param>
        /// <returns>inkl. Zuzahlung</returns>
        public decimal GarantierteRenteJaehrlich(BT_Elementarprodukt _eleProd)
        {
            // Counterpart of GarantierteRenteMonatlich: the same value kind, read with payment
            // mode Jaehrlich_1 instead.
            return _eleProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1);
        }

        /// <summary>
        /// Gibt den Wert der Pflegerente garantiert zurück
        /// </summary>
        /// <param name="_prod">Lebenprodukt</param>
        /// <param name="_zeile">aktuelle Zeile bzw Aktuelles Jahr</param>
        /// <param name="_stufe">aktuelle Stufe</param>
        /// <returns>Pflegerente</returns>
        public string PflegeRenteMonatlichGarantiert(BT_Produkt _prod, int _zeile, int _stufe)
        {
            // The starting 0 never reaches the result, because the if/else chain below assigns in
            // every case.
            decimal? wert = 0;
            // Stufe 1 maps to key 153 and stufe 2 to key 154. Every other value, including 0,
            // negatives and 3 or more, falls to key 155, so an out-of-range stage reads the third
            // history.
            if (_stufe == 1)
            {
                wert = SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMtlPflegerente_153);
            }
            else if (_stufe == 2)
            {
                wert = SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMtlPflegerente_154);
            }
            else
            {
                wert = SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMtlPflegerente_155);
            }

            return wert.KonvertToString(2);
        }

        /// <summary>
        /// Abrufzeitraum bei der Police-Rente
        /// </summary>
        /// <param name="_prod">Lebenprodukt</param>
        /// <param name="_zeile">Excel Zeile</param>
        /// <returns>Abrufzeitraum</returns>
        public string PoliceRenteAbrufzeitraum(BT_Produkt _prod, int _zeile)
        {
            // The row offset comes from the Hauptversicherung: its total duration minus its
            // Abrufphase gives the first history row of the call-off period.
            BT_Elementarprodukt v = _prod.GetHauptVersicherung();
            // A missing duration or Abrufphase counts as 0. For example, an unknown Abrufphase
            // makes the offset equal to the full duration.
            var vertragsdauer = v.DauerInJahren() ?? 0;
            var abrufPhase = v.GetAbrufphaseJahre() ?? 0;

            // Example: a duration of 30 years and an Abrufphase of 5 give zeileAnfang 25, and
            // _zeile 2 then reads history row 27. _zeile therefore counts from the start of the
            // Abrufphase, not from contract start.
            var zeileAnfang = vertragsdauer - abrufPhase;
            return SucheBetragDecimal(_prod, zeileAnfang + _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteInDerFuer_125).KonvertToString(2);
        }

        /// <summary>
        /// Beitragssumme mit Dynamik
        /// </summary>
        /// <param name="_prod">Aktuelles Produkt</param>
        /// <param name="_zeile">Aktuelle Zeile</param>
        /// <returns>Beitragssumme mit Dynamik</returns>
        public string BeitragssummeMitDynamik(BT_Produkt _prod, int _zeile)
        {
            // The same amount is returned with 2 where IstBieneMaja holds and with 0 otherwise;
            // only the formatting differs.
            var titelerg = SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragssummeSteigtBei_133);
            if (_prod.IstBieneMaja()) return titelerg.KonvertToString(2);
            return titelerg.KonvertToString(0);
        }

        /// <summary>
        /// Garantierte Kapitalabfindung inklusive Dynamik
        /// </summary>
        /// <param name="_prod">Aktuelles Produkt</param>
        /// <param name="_zeile">Aktuelle Zeile</param>
        /// <returns>Garantierte Kapitalabfindung</returns>
        public string GarantierteKapitalabfindungInklDynamik(BT_Produkt _prod, int _zeile)
        {
            // Always formatted with 0, unlike the contribution getters around it, which pass 2.
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteKapitalabfindung_250).KonvertToString(0);
        }

        /// <summary>
        /// Bruttobeitrag
        /// </summary>
        /// <param name="_lebenProdukt">Aktuelles Produkt</param>
        /// <param name="_zeile">Aktuelle Zeile</param>
        /// <returns>Bruttobeitrag</returns>
        public string BeitragBruttoGemaessZahlweise(BT_Produkt _lebenProdukt, int _zeile = 0)
        {
            // A row of 0 or below means the current contribution. The product's contribution list
            // is tried first, and the history serves only as fallback.
            if (_zeile <= 0)
            {
                var zahlw = _lebenProdukt.GetZahlweise();

                // An entry counts only if its Zahlungsweise equals the product's own and its ArtID
                // is GesamtbeitragGemaessInkl_01. If several match, the first one wins.
                BT_Beitrag beitrag = _lebenProdukt.Beitrag.FirstOrDefault(_beitr => _beitr.Zahlungsweise == zahlw && _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

                // An entry without a Betrag is treated like no entry, so control falls through to
                // the history lookup.
                if (beitrag != null && beitrag.Betrag.HasValue)
                {
                    return beitrag.Betrag.KonvertToString(2);
                }
            }

            // Reached either with a positive row or when the contribution list had no usable
            // entry. In the second case the non-positive _zeile is passed to SucheBetragDecimal as
            // it stands.
            return SucheBetragDecimal(_lebenProdukt, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1).KonvertToString(2);
        }

        /// <summary>
        /// Nettobeitrag
        /// </summary>
        /// <param name="_prod">Aktuelles Produkt</param>
        /// <param name="_szenario">Szenario</param>
        /// <param name="_zeile">Aktuelle Zeile</param>
        /// <returns>Nettoberitrag</returns>
        public string BeitragNettoGemaessZahlweise(BT_Produkt _prod, BT_ST_Szenario? _szenario = null, int _zeile = 0)
        {
            // Unlike the gross variant there is no contribution-list shortcut: even row 0 is
            // looked up in the history, together with the optional scenario.
            return SucheBetragDecimal(_prod, _zeile, BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2, _szenario).KonvertToString(2);
        }

        /// <summary>
        /// Werbenamen zusammenbauen.
        /// </summary>
        /// <param name="_lebenProdukt">Aktuelles Produkt</param>
        /// <param name="_mitEvradorPraefix">Soll das Evridex am Anfang eingesetzt werden.</param>
        /// <param name="_mitZusatzZumWerbenamen">Zusatztext.</param>
        /// <returns>Der vollständige Werbename.</returns>
        public string GetWerbename(BT_Produkt _lebenProdukt, bool _mitEvradorPraefix, bool _mitZusatzZumWerbenamen)
        {
            // Both parts default to empty so that the concatenation at the end needs no null
            // checks.
            string zusatz = string.Empty;
            string alnedorPraefix = string.Empty;
            if (_mitEvradorPraefix)
            {
                // The prefix keeps its trailing blank so it joins directly onto the title, giving
                // for example "EVRIDEX " + title.
                alnedorPraefix = "EVRIDEX ";
            }

            // A null product yields an empty title. GetZusatzZumWerbenamen returns null for it as
            // well, so the result is then only the prefix or an empty string.
            var titel = _lebenProdukt == null ? "" : _lebenProdukt.GetWerbename();

            if (_mitZusatzZumWerbenamen)
            {
                var dieZusaetze = GetZusatzZumWerbenamen(_lebenProdukt);
                // IsNullOrWhiteSpace covers both the null returns of GetZusatzZumWerbenamen and an
                // empty joined result, so no dangling ", " is appended.
                if (!string.IsNullOrWhiteSpace(dieZusaetze))
                {
                    zusatz = ", " + dieZusaetze;
                }
            }

            // The ® removal runs over the whole string, labels included. For example, title "X"
            // with label "DAX®-Rente" and the prefix gives "EVRIDEX X, DAX-Rente".
            return (alnedorPraefix + titel + zusatz).Replace("®", "");
        }

        /// <summary>
        /// Ermittelt die Zusätze zum Werbenamen.
        /// </summary>
        /// <param name="_lebenProdukt">Aktuelles Produkt</param>
        /// <returns>Der dynamische Werbenamenszusatz im üblichen Format.</returns>
        public string GetZusatzZumWerbenamen(BT_Produkt _lebenProdukt)
        {
            // Every null return in this method comes before any label is collected, so null means
            // no addition could be derived. An empty list is still passed to TrennerEinfuegen.
            if (_lebenProdukt == null)
            {
                return null;
            }

            BT_Elementarprodukt hauptversicherung = _lebenProdukt.GetHauptVersicherung();
            if (hauptversicherung == null)
            {
                return null;
            }

            // The BU part is read from the whole product, not from the Hauptversicherung, and may
            // be null. Only the BU branch and the BieneMaja branch use it.
            var bu = _lebenProdukt.GetArbeitskraftAbsicherungHV();

            // The insured person is resolved against the inherited PartnerListe. Without one no
            // labels are produced, even for branches that never use the partner.
            var partner = hauptversicherung.GetVersichertePerson(PartnerListe);
            if (partner == null)
            {
                return null;
            }

            List<string> retListe = new List<string>();

            // The family checks below run in a fixed order and nearly all of them return. A
            // Hauptversicherung matching several families therefore gets only the labels of the
            // first one that matches.
            if (bu != null && hauptversicherung.IstBerufsunfaehigkeit() && !hauptversicherung.IstBieneMaja())
            {
                // For SGU the result is null, so GetWerbename shows no addition at all.
                if (bu.IstSgu())
                {
                    return null;
                }

                var garRentensteigerung = BT_RentensteigerungInfo.Create(bu);
                // Whenever Create returns a value, whatever its size, this branch is taken. The
                // result is then only the guaranteed-increase label of the Hauptversicherung,
                // which leaves the list empty if the Hauptversicherung itself reports no
                // guaranteed increase.
                if (garRentensteigerung.HasValue || garRentensteigerung > 0)
                {
                    ZusatzGarantierteRentensteigerung(hauptversicherung, retListe, "(Comfort-Schutz)");
                    return TrennerEinfuegen(retListe);
                }

                // Einsteiger-BU oder IBU
                if (bu.IstEinsteigerBU() || bu.IstIbu())
                {
                    // Only without a guaranteed increase does the variant decide alone. Premium
                    // returns the bare "(Premium-Schutz)", Comfort returns "(Comfort-Schutz)"
                    // except for pupil or student BU, and every other case continues below.
                    if (!bu.HatGarantierteRentensteigerung())
                    {
                        if (bu.IstPremiumvariante())
                        {
                            return "(Premium-Schutz)";
                        }
                        else if (bu.IstKomfortvariante())
                        {
                            // Besonderheit: Schüler-BU im Comfort-Schutz nur ohne 
                            // zusätzlichen Leistungsbegriff pauschalangepasst
                            if (!bu.IstSchuelerOderStudentBU(partner))
                                return "(Comfort-Schutz)";
                        }
                    }
                }

                // When present, the DU clause label always comes first in the list.
                if (_lebenProdukt.IstNblDUKlausel(bu))
                    retListe.Add("mit DU-Klausel");

                // BUZ
                string titelerg = string.Empty;
                // Bonusrente takes precedence over Beitragsabzug, and at most one of the two is
                // added.
                if (bu.HatBonusRente())
                    titelerg = "Bonusrente";
                else if (hauptversicherung.HatBeitragsabzug())
                    titelerg = "Beitragsabzug";

                // The variant suffix is attached to that single label, giving for example
                // "Bonusrente (Premium-Schutz)". A BU with neither feature gets no variant text at
                // all on this path.
                if (!string.IsNullOrEmpty(titelerg))
                {
                    if (bu.IstPremiumvariante())
                    {
                        titelerg += " (Premium-Schutz)";
                    }
                    else if (bu.IstKomfortvariante())
                    {
                        // Besonderheit: Schüler-BU im Comfort-Schutz nur ohne 
                        // zusätzlichen Leistungsbegriff pauschalangepasst
                        if (!bu.IstSchuelerOderStudentBU(partner))
                            titelerg += " (Comfort-Schutz)";
                    }
                    retListe.Add(titelerg);
                }

                // The BU branch returns in every case, so a BU Hauptversicherung outside BieneMaja
                // never reaches the checks for other families.
                return TrennerEinfuegen(retListe);
            }

            if (hauptversicherung.IstBestattungsvorsorge())
            {
                // The variant comes from the BestattungVorsorge sum-or-benefit entry. Without that
                // entry, or without a variant on it, an empty list is joined.
                var bestattungVS = hauptversicherung.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
                if (bestattungVS != null && bestattungVS.BestattungVorsorgeVariante != null)
                {
                    var variante = bestattungVS.BestattungVorsorgeVariante;
                    if (variante != null)
                    {
                        // Each known variant adds its own name as one label; any other value adds
                        // nothing.
                        switch (variante)
                        {
                            case BT_ST_BestattungVorsorgeVariante.Standard:
                                retListe.Add("Standard");
                                break;

                            case BT_ST_BestattungVorsorgeVariante.Classic:
                                retListe.Add("Classic");
                                break;

                            case BT_ST_BestattungVorsorgeVariante.Tradition:
                                retListe.Add("Tradition");
                                break;

                            case BT_ST_BestattungVorsorgeVariante.Plus:
                                retListe.Add("Plus");
                                break;
                            case BT_ST_BestattungVorsorgeVariante.Individuell:
                                retListe.Add("Individuell");
                                break;

                            default:
                                break;
                        }
                    }
                }
                return TrennerEinfuegen(retListe);
            }

            if (hauptversicherung.IstSterbegeld())
            {
                // Sterbegeld products always carry exactly the one label "Kuratorium".
                retListe.Add("Kuratorium");
                return TrennerEinfuegen(retListe);
            }

            if (hauptversicherung.IstPflegeRente())
            {
                // The death-benefit label is added before the simplified-health-questions label.
                ZusatzTodesfallleistung(hauptversicherung, retListe);
                if (hauptversicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.VereinfGesundheitsfragenUndWartezeit_NL))
                {
                    retListe.Add("vereinfachte Gesundheitsfragen und Wartezeit");
                }
                return TrennerEinfuegen(retListe);
            }

            if (hauptversicherung.IstBieneMaja())
            {
                // e.g.: BU Einmalbeitrag
                if (hauptversicherung is BT_ArbeitskraftAbsicherung && bu != null)
                {
                    if (bu.HatBonusRente())
                    {
                        retListe.Add("Selbstständige BU, Bonusrente");
                    }
                    else if (hauptversicherung.HatBeitragsabzug())
                    {
                        retListe.Add("Selbstständige BU, Beitragsabzug");
                    }
                }
                else if (hauptversicherung is BT_Rente) // e.g.: EA, AR
                {
                    // DAX is checked before Einmalbeitrag, so a DAX single-premium product gets
                    // the DAX labels and not "Einmalbeitrag".
                    if (hauptversicherung.IstDaxRente())
                    {
                        retListe.Add("DAX®-Rente");
                        ZusatzBeitragsrueckgewaehrRentengarantiezeit(hauptversicherung, retListe, _lebenProdukt.GetDurchfuehrungsweg());
                        ZusatzGarantierteErlebensfallleistung(_lebenProdukt, retListe);
                        return TrennerEinfuegen(retListe);
                    }

                    if (hauptversicherung.IstEinmalbeitrag())
                    {
                        retListe.Add("Einmalbeitrag");
                        return TrennerEinfuegen(retListe);
                    }

                    // For the remaining BieneMaja annuities the labels follow this order:
                    // Beitragsrückgewähr/Rentengarantiezeit, then Todesfallleistung, then
                    // guaranteed Erlebensfallleistung.
                    ZusatzBeitragsrueckgewaehrRentengarantiezeit(hauptversicherung, retListe, _lebenProdukt.GetDurchfuehrungsweg());
                    ZusatzTodesfallleistung(hauptversicherung, retListe);

                    ZusatzGarantierteErlebensfallleistung(_lebenProdukt, retListe);
                }

                // A BieneMaja Hauptversicherung that is of neither checked type ends here with an
                // empty list.
                return TrennerEinfuegen(retListe);
            }

            if (hauptversicherung.IstZulagenRente())
            {
                // Zulagenrente labels appear in this order. Each helper adds an entry only when
                // its own condition holds, so any subset may result.
                ZusatzBeitragsrueckgewaehrOderVertragswertKapitalleistungTodesfall(_lebenProdukt, hauptversicherung, retListe);
                ZusatzVertragswertUndRentengarantiezeitOderRentengarantiezeit(hauptversicherung, retListe);
                ZusatzBeitragserhaltungsGarantie(_lebenProdukt, retListe);
                ZusatzGarantierteErlebensfallleistung(_lebenProdukt, retListe);
                ZusatzWertsicherung(_lebenProdukt, retListe);
                return TrennerEinfuegen(retListe);
            }

            if (hauptversicherung.IstBasisRente())
            {
                // Konzept tarif is tested before fund-linked, so a fund-linked Konzept tarif gets
                // only these labels.
                if (hauptversicherung.IstKonzeptTarif())
                {
                    ZusatzBeitragsrueckgewaehrRentengarantiezeit(hauptversicherung, retListe, _lebenProdukt.GetDurchfuehrungsweg());
                    ZusatzHinterbliebenenrente(hauptversicherung, retListe);
                    return TrennerEinfuegen(retListe);
                }
                else if (hauptversicherung.IstFondsgebunden())
                {
                    // A fund-linked Basisrente that is neither immediate nor a Vorteilsrente goes
                    // on to the common path below. There it takes the else branch unless
                    // IstKonventionell also holds.
                    if (hauptversicherung.IstSofortbeginnendeRente())
                    {
                        ZusatzInvestmentorientierteRente(hauptversicherung, retListe);
                        return TrennerEinfuegen(retListe);
                    }
                    if (hauptversicherung.IstVorteilsRente())
                    {
                        ZusatzBeitragsrueckgewaehrOderVertragswertKapitalleistungTodesfall(_lebenProdukt, hauptversicherung, retListe);
                        ZusatzBeitragserhaltungsGarantie(_lebenProdukt, retListe);
                        ZusatzWertsicherung(_lebenProdukt, retListe);
                        return TrennerEinfuegen(retListe);
                    }
                }

                // A conventional DAX Basisrente stops after the guaranteed Erlebensfallleistung
                // text and skips the common tail below.
                if (hauptversicherung.IstKonventionell())
                {
                    ZusatzBeitragsrueckgewaehrRentengarantiezeit(hauptversicherung, retListe, _lebenProdukt.GetDurchfuehrungsweg());
                    if (hauptversicherung.IstDaxRente())
                    {
                        retListe.Add("garantierte Erlebensfallleistung");
                        return TrennerEinfuegen(retListe);
                    }
                }
                else
                {
                    ZusatzVertragswertUndRentengarantiezeitOderRentengarantiezeit(hauptversicherung, retListe);
                }

                // Common tail for all remaining Basisrente cases; the Hinterbliebenenrente label
                // always comes last.
                ZusatzBeitragserhaltungsGarantie(_lebenProdukt, retListe);
                ZusatzGarantierteErlebensfallleistung(_lebenProdukt, retListe);
                ZusatzWertsicherung(_lebenProdukt, retListe);
                ZusatzHinterbliebenenrente(hauptversicherung, retListe);
                return TrennerEinfuegen(retListe);
            }

            if (hauptversicherung.IstPrivateRente())
            {
                // In the Private Rente branches, IstBav selects FormatierungBAV instead of
                // TrennerEinfuegen for the same label list.
                if (hauptversicherung.IstKonzeptTarif())
                {
                    ZusatzBeitragsrueckgewaehrRentengarantiezeit(hauptversicherung, retListe, _lebenProdukt.GetDurchfuehrungsweg());
                    ZusatzGarantierteRentensteigerung(hauptversicherung, retListe, "(Comfort-Schutz)");
                    if (_lebenProdukt.IstBav())
                    {
                        return FormatierungBAV(retListe);
                    }
                    return TrennerEinfuegen(retListe);
                }
                else if (hauptversicherung.IstVorteilsRente())
                {
                    ZusatzBeitragsrueckgewaehrOderVertragswertKapitalleistungTodesfall(_lebenProdukt, hauptversicherung, retListe);
                    ZusatzGarantierteErlebensfallleistung(_lebenProdukt, retListe);
                    ZusatzWertsicherung(_lebenProdukt, retListe);
                    if (_lebenProdukt.IstBav())
                    {
                        return FormatierungBAV(retListe);
                    }
                    return TrennerEinfuegen(retListe);
                }
                else if (hauptversicherung.IstKonventionell())
                {
                    // Immediate conventional annuities never go through FormatierungBAV; IstBav
                    // only drops the "(Verfügungsoption)" suffix.
                    if (hauptversicherung.IstSofortbeginnendeRente())
                    {
                        ZusatzVertragswertUndRentengarantiezeitOderRentengarantiezeit(hauptversicherung, retListe);
                        ZusatzHinterbliebenenrenteUndRentengarantiezeit(hauptversicherung, retListe);
                        if (hauptversicherung.HatVerfuegungsoption())
                        {
                            var hatVerfuegungsoption = "Einmalbeitrag abzüglich gezahlter Renten";
                            if (!_lebenProdukt.IstBav())
                            {
                                hatVerfuegungsoption += " (Verfügungsoption)";
                            }

                            retListe.Add(hatVerfuegungsoption);
                        }
                        return TrennerEinfuegen(retListe);
                    }

                    // Anwartschaft kann nur gegen Beitrag mit Kapitalbaustein sein für eine BAV-Rentenzusage
                    if (_lebenProdukt.IstBav() && hauptversicherung.IstHonorartarif())
                    {
                        retListe.Add("Todesfallleistung");
                        retListe.Add("Rentengarantiezeit");
                        return FormatierungBAV(retListe);
                    }


                    // DAX is handled before the general conventional path, so it skips
                    // Todesfallleistung, Hinterbliebenenrente and "verteilte Kosten".
                    if (hauptversicherung.IstDaxRente())
                    {
                        ZusatzBeitragsrueckgewaehrRentengarantiezeit(hauptversicherung, retListe, _lebenProdukt.GetDurchfuehrungsweg());
                        ZusatzGarantierteErlebensfallleistung(_lebenProdukt, retListe);
                        if (_lebenProdukt.IstBav())
                        {
                            return FormatierungBAV(retListe);
                        }
                        return TrennerEinfuegen(retListe);
                    }
                    ZusatzTodesfallleistung(hauptversicherung, retListe);
                    ZusatzHinterbliebenenrente(hauptversicherung, retListe);

                    if (hauptversicherung.IstUngezillmert())
                    {
                        retListe.Add("verteilte Kosten");
                    }



                    // On this path the labels end up in this order: Todesfallleistung,
                    // Hinterbliebenenrente, "verteilte Kosten", then the helper labels in call
                    // order.
                    ZusatzBeitragsrueckgewaehrRentengarantiezeit(hauptversicherung, retListe, _lebenProdukt.GetDurchfuehrungsweg());
                    ZusatzBeitragsrueckgewaehrOderVertragswertKapitalleistungTodesfall(_lebenProdukt, hauptversicherung, retListe);
                    ZusatzGarantierteRentensteigerung(hauptversicherung, retListe, "(Comfort-Schutz)");
                    if (_lebenProdukt.IstBav())
                    {
                        return FormatierungBAV(retListe);
                    }
                    return TrennerEinfuegen(retListe);
                }
                else if (hauptversicherung.IstFondsgebunden())
                {
                    // An immediate fund-linked annuity puts the investment label before the
                    // contract-value label and never goes through FormatierungBAV.
                    if (hauptversicherung.IstSofortbeginnendeRente())
                    {
                        ZusatzInvestmentorientierteRente(hauptversicherung, retListe);
                        ZusatzVertragswertUndRentengarantiezeitOderRentengarantiezeit(hauptversicherung, retListe);
                        return TrennerEinfuegen(retListe);
                    }
                    else
                    {
                        // A deferred fund-linked annuity collects up to six groups of labels in
                        // this call order before the BAV check.
                        ZusatzTodesfallleistung(hauptversicherung, retListe);
                        ZusatzBeitragsrueckgewaehrRentengarantiezeit(hauptversicherung, retListe, _lebenProdukt.GetDurchfuehrungsweg());
                        ZusatzBeitragsrueckgewaehrOderVertragswertKapitalleistungTodesfall(_lebenProdukt, hauptversicherung, retListe);
                        ZusatzBeitragserhaltungsGarantie(_lebenProdukt, retListe);
                        ZusatzGarantierteErlebensfallleistung(_lebenProdukt, retListe);
                        ZusatzWertsicherung(_lebenProdukt, retListe);
                        if (_lebenProdukt.IstBav())
                        {
                            return FormatierungBAV(retListe);
                        }
                        return TrennerEinfuegen(retListe);
                    }
                }
            }

            // A Private Rente that matches none of its sub-branches falls through to here, and
            // from here on to the NES check.
            if (hauptversicherung.IstRisikoKapitalOderVwltarif())
            {
                if (!hauptversicherung.IstVWL())
                {
                    // Outside VWL, Risikoversicherung is checked first. For conventional tariffs
                    // the first matching feature among verbundene Leben, fixed term, lifelong and
                    // 14 tarif supplies the single label.
                    if (hauptversicherung.IstRisikoversicherung())
                    {
                        ZusatzTodesfallleistung(hauptversicherung, retListe);
                        return TrennerEinfuegen(retListe);
                    }
                    else if (hauptversicherung.IstKonventionell())
                    {
                        if (hauptversicherung.HatVerbundeneLeben())
                        {
                            retListe.Add("2 verbundene Leben");
                            return TrennerEinfuegen(retListe);
                        }
                        else if (hauptversicherung.HatFestenAblauftermin())
                        {
                            retListe.Add("fester Auszahlungstermin");
                            return TrennerEinfuegen(retListe);
                        }
                        else if (hauptversicherung.IstLebenslangerTarif())
                        {
                            retListe.Add("verkürzte Beitragszahlungsdauer");
                            return TrennerEinfuegen(retListe);
                        }
                        else if (hauptversicherung.Ist14Tarif())
                        {
                            retListe.Add("ohne Gesundheitsfragen");
                            return TrennerEinfuegen(retListe);
                        }
                        else
                        if (hauptversicherung.IstKapitallebensTarif() && hauptversicherung.IstKonventionell())
                        {
                            // Either a death benefit or the guaranteed-surplus attribute opens
                            // this block. Variable Erlebensfallleistung is tested first, a missing
                            // Tarifstufe second, and otherwise the death-benefit helper decides.
                            if (hauptversicherung.HatTodesfallleistung() || hauptversicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ErlebenSterbensfallVarZusatzabgabeGarantiert))
                            {
                                if (hauptversicherung.HatVariableErlebensfallleistung())
                                {
                                    retListe.Add("unterschiedliche Todes- und Erlebensfallleistung");
                                    return TrennerEinfuegen(retListe);
                                }
                                if (hauptversicherung.Tarifstufe == null)
                                {
                                    retListe.Add("gleich hohe Todes- und Erlebensfallleistung");
                                    return TrennerEinfuegen(retListe);
                                }
                                ZusatzTodesfallleistung(hauptversicherung, retListe);
                                return TrennerEinfuegen(retListe);
                            }
                        }

                        // A conventional tariff with none of the tested features returns an empty
                        // list.
                        return TrennerEinfuegen(retListe);
                    }
                    else if (hauptversicherung.IstFondsgebunden())
                    {
                        // For fund-linked tariffs the 14 tarif check precedes the lifelong check;
                        // otherwise the death-benefit and Beitragserhaltung labels are collected.
                        if (hauptversicherung.Ist14Tarif())
                        {
                            retListe.Add("ohne Gesundheitsfragen");
                            return TrennerEinfuegen(retListe);
                        }
                        else if (hauptversicherung.IstLebenslangerTarif())
                        {
                            retListe.Add("lebenslang");
                            return TrennerEinfuegen(retListe);
                        }
                        else
                        {
                            ZusatzTodesfallleistung(hauptversicherung, retListe);
                            ZusatzBeitragserhaltungsGarantie(_lebenProdukt, retListe);
                            return TrennerEinfuegen(retListe);
                        }
                    }
                }
                //VWL
                else if (hauptversicherung.IstVWL())
                {
                    // Conventional VWL without any of the three features, and fund-linked VWL
                    // after its Wertsicherung label, do not return here. They continue to the NES
                    // check and the final join.
                    if (hauptversicherung.IstKonventionell())
                    {
                        if (hauptversicherung.HatVerbundeneLeben())
                        {
                            retListe.Add("2 verbundene Leben");
                            return TrennerEinfuegen(retListe);
                        }
                        else if (hauptversicherung.HatFestenAblauftermin())
                        {
                            retListe.Add("fester Auszahlungstermin");
                            return TrennerEinfuegen(retListe);
                        }
                        else if (hauptversicherung.IstVWL() && hauptversicherung.IstKonventionell() && hauptversicherung.HatTodesfallleistung())
                        {
                            retListe.Add("gleich hohe Todes- und Erlebensfallleistung");
                            return TrennerEinfuegen(retListe);
                        }
                    }
                    else if (hauptversicherung.IstFondsgebunden())
                    {
                        ZusatzWertsicherung(_lebenProdukt, retListe);
                    }
                }
            }

            if (hauptversicherung.IstNES())
            {
                // The children text ends with a blank so it joins the variant, giving for example
                // "erweiterter Schutz für Kinder (Premium-Schutz)".
                string addtionalText = string.Empty;

                if (hauptversicherung.IstNESK())
                {
                    addtionalText = @"erweiterter Schutz für Kinder ";
                }
                // Premium wins over Comfort. With neither, nothing is added and the children text
                // is dropped.
                if (hauptversicherung.IstNESPremium())
                {
                    retListe.Add(addtionalText + "(Premium-Schutz)");
                }
                else if (hauptversicherung.IstNESComfort())
                {
                    retListe.Add(addtionalText + "(Comfort-Schutz)");
                }
            }

            // Reached by every path that did not return earlier, possibly with an empty list or
            // with the VWL Wertsicherung label.
            return TrennerEinfuegen(retListe);
        }

        /// <summary>
        /// Check for Investmentorientierte Rente.
        /// </summary>
        /// <param name="_hv">HV-Produkt</param>
        /// <param name="_zusatzListe">Aktuelle Liste</param>
        private static void ZusatzInvestmentorientierteRente(BT_Elementarprodukt _hv, List<string> _zusatzListe)
        {
            // Adds its label only for an immediate DoppelInvest annuity; any other
            // Hauptversicherung leaves the list untouched.
            if (_hv.IstDoppelInvestSofortRente())
            {
                _zusatzListe.Add("investmentorientierte Rente");
            }
        }

        /// <summary>
        /// Check for Hinterbliebenenrente
        /// </summary>
        /// <param name="_hv">HV-Produkt</param>
        /// <param name="_zusatzListe">Aktuelle Liste</param>
        private static void ZusatzHinterbliebenenrente(BT_Elementarprodukt _hv, List<string> _zusatzListe)
        {
            // Appends one label when a Hinterbliebenenrente exists and otherwise changes nothing.
            if (_hv.HatHinterbliebenenrente())
            {
                _zusatzListe.Add("Hinterbliebenenrente");
            }
        }

        /// <summary>
        /// Check for Hinterbliebenenrente und Rentengarantiezeit
        /// </summary>
        /// <param name="_hv">HV-Produkt</param>
        /// <param name="_zusatzListe">Aktuelle Liste</param>
        private static void ZusatzHinterbliebenenrenteUndRentengarantiezeit(BT_Elementarprodukt _hv, List<string> _zusatzListe)
        {
            // Both features are required for the single combined label; either one alone adds
            // nothing.
            if (_hv.HatHinterbliebenenrente() && _hv.HatRentengarantiezeit())
            {
                _zusatzListe.Add("Hinterbliebenenrente und Rentengarantiezeit");
            }
        }

        /// <summary>
        /// Check for garantierte Rentensteigerung.
        /// </summary>
        /// <param name="_hv">HV-Produkt</param>
        /// <param name="_zusatzListe">Aktuelle Liste</param>
        /// <param name="_comfortSchutz">Comfort-Schutz</param>
        private static void ZusatzGarantierteRentensteigerung(BT_Elementarprodukt _hv, List<string> _zusatzListe, string _comfortSchutz)
        {
            // The suffix is added only when the Hauptversicherung is a BT_ArbeitskraftAbsicherung
            // in its Komfort variant, giving for example "gar. Rentensteigerung (Comfort-Schutz)".
            // Every other type gets the bare text.
            if (_hv.HatGarantierteRentensteigerung())
            {
                var parBU = _hv as BT_ArbeitskraftAbsicherung;
                if (parBU != null && parBU.IstKomfortvariante())
                {
                    _zusatzListe.Add("gar. Rentensteigerung " + _comfortSchutz);
                }
                else
                {
                    _zusatzListe.Add("gar. Rentensteigerung");
                }
            }
        }

        /// <summary>
        /// Check for Beitragsrückgewähr oder Rentengarantiezeit
        /// </summary>
        /// <param name="_hv">HV-Produkt</param>
        /// <param name="_zusatzListe">Aktuelle Liste</param>
        /// <param name="_bav">Durchfuehrungsweg</param>
        private static void ZusatzBeitragsrueckgewaehrRentengarantiezeit(BT_Elementarprodukt _hv, List<string> _zusatzListe, BT_ST_Durchfuehrungsweg? _bav)
        {
            // With a Durchfuehrungsweg, two separate labels are added whenever a
            // Rentengarantiezeit exists. Without one, a single combined label is added only when
            // both features exist.
            if (_bav != null)
            {
                if (_hv.HatRentengarantiezeit())
                {
                    // Todesfallleistung, nicht bei UCI oder BVI
                    if (_hv.IstUngezillmert() || (_hv.IstFondsgebunden() && (!_hv.IstInvestGarant() || _bav == BT_ST_Durchfuehrungsweg.BVI)))
                    {
                        // "Beitragsrückgewähr" applies to ungezillmert tariffs, and to fund-linked
                        // ones that are not InvestGarant or run under BVI. A fund-linked
                        // InvestGarant outside BVI therefore gets "Todesfallleistung".
                        _zusatzListe.Add("Beitragsrückgewähr");
                    }
                    else
                    {
                        _zusatzListe.Add("Todesfallleistung");
                    }

                    // Rentengarantiezeit
                    _zusatzListe.Add("Rentengarantiezeit");
                }
            }
            else
            {
                // Here the Beitragsrückgewähr must be present on the contract itself, unlike the
                // branch above, where the label follows from tariff properties.
                if (_hv.HatBeitragsRueckgewaehr() && _hv.HatRentengarantiezeit())
                {
                    _zusatzListe.Add("Beitragsrückgewähr und Rentengarantiezeit");
                }
            }
        }

        /// <summary>
        /// Check for Vertragswert &amp; garantierte Erlebensfallleistung im Leben.
        /// </summary>
        /// <param name="_produkt">Aktuelles Produkt</param>
        /// <param name="_hv">HV-Produkt</param>
        /// <param name="_zusatzListe">Aktuelle Liste</param>
        private static void ZusatzBeitragsrueckgewaehrOderVertragswertKapitalleistungTodesfall(BT_Produkt _produkt, BT_Elementarprodukt _hv, List<string> _zusatzListe)
        {
            // Only a Vorteilsrente adds anything. Zulagen- or Basisrente get one combined label,
            // other BAV products get two separate labels, and all remaining products get one
            // combined label.
            if (_hv.IstVorteilsRente())
            {
                if (_hv.IstZulagenRente() || _hv.IstBasisRente())
                {
                    _zusatzListe.Add("Vertragswert, garantierte Erlebensfallleistung");
                }
                else
                {
                    if (_produkt.IstBav())
                    {
                        _zusatzListe.Add("Todesfallleistung");
                        _zusatzListe.Add("Rentenerhöhungsoption");
                    }
                    else
                    {
                        _zusatzListe.Add("Beitragsrückgewähr und Kapitalleistung im Todesfall");
                    }
                }
            }
        }
        #endregion
    }
}
