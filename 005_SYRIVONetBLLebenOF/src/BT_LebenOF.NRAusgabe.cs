/*
 * Builds the on-screen output for a life product as an ordered list of output objects, where each
 * step appends rows, headings, separators or blank lines to one shared list. ErzeugeNRAusgabe
 * drives this by calling the Baustein and Ausgabe helpers in a fixed order, so the call order is
 * the display order. In the call-off-phase block it fills two parallel 21-slot arrays, a flag per
 * row and an optional text per row, and hands them to TextSchreibenErlebensfallleistung. The
 * private row helpers look up one amount by row index and performance type through
 * SucheBetragDecimal, and each of them appends a table row followed by a horizontal separator. The
 * Kapitalleistung helpers add their row only for certain surplus-use values and report this
 * through an out flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;


using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.DM.Bipro.Leben;

using SYRIVO.Net.BL.Leben;

using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;


using SYRIVO.Net.BL.LebenBasis;

using SYRIVO.Net.DM.Bipro.Tarifierung;

using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;



namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// OF-Erweiterung der SYRIVO-Leben Klasse.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Rente aus Schlussüberschuss 
        /// </summary>
        private void RenteAusSchlussUeberschuss(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, int? zeile)
        {
            // A null list, a null product or a missing row index makes the method return silently
            // without adding anything, so callers never get an exception here.
            if(ausgabeListe == null)
            {
                return;
            }

            if(lebenProdukt == null)
            {
                return;
            }

            if(!zeile.HasValue)
                return;

            // The amount is read from the row given by zeile for entry type 145 and is passed on
            // unchanged, so whatever SucheBetragDecimal returns, null included, becomes the table
            // value next to the fixed label.
            var betrag = this.SucheBetragDecimal(lebenProdukt, zeile.Value, BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_145);
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(TextPflegerenteRenteAusSchlussUeberschuss, betrag));
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
            
            
        }

        /// <summary>
        /// Gesamte monatliche Rente   
        /// </summary>
        private void GesamteMonatlicheRente(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, int? zeile)
        {
            if(ausgabeListe == null)
            {
                return;
            }

            if(lebenProdukt == null)
            {
                return;
            }

            if(!zeile.HasValue)
                return;

            // Uses the same pattern as RenteAusSchlussUeberschuss, but reads entry type 4 and uses
            // its own label; the separator is appended after the row.
            var betrag = this.SucheBetragDecimal(lebenProdukt, zeile.Value, BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4);
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(TextPflegerenteGesamteMonatlicheRente, betrag));
            ausgabeListe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
        }

        /// <summary>
        /// + Einmalige Kapitalleistung aus Überschüssen    bei {0} % {1}) Wertsteigerung          
        /// </summary>
        private void EinmaligeKaptialleistungAusUeberschuessenBeiProzentualerWertsteigerung(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, int? zeile, 
                                                                                            BT_Elementarprodukt elementarProdukt, 
                                                                                            out bool hinzugefuegt)            
        {
            // The flag is assigned before any guard, so every early return reports that nothing
            // was added.
            hinzugefuegt = false;

            if(ausgabeListe == null)
            {
                return;
            }

            if(lebenProdukt == null)
            {
                return;
            }

            if(!zeile.HasValue)
                return;

            if(elementarProdukt == null)
            {
                return;
            }

            // The surplus-use kind comes from the elementary product; only Investmentanlage_12
            // produces a row here, and every other kind leaves the list and the flag untouched.
            var ueberschussInfo = BT_UeberschussInfo.Create(elementarProdukt);

            if(ueberschussInfo.UeberschussVerwd == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
            {
                // The zero start value is replaced by the lookup result two lines below, so it
                // never reaches the output.
                decimal? betrag = new decimal?(0);
                // Placeholder {0} receives Hochrechnungszins, or 0 when it is null, and {1}
                // receives the string KonvertToHochgestelltString returns for 1.
                var text = string.Format(TextPflegerenteEinmaligeKaptialleistungAusUeberschuessenBeiProzentualerWertsteigerung, (elementarProdukt.Hochrechnungszins ?? 0), BT_AllgemeineFunktionen.KonvertToHochgestelltString(1));
                // Entry 136 is also read by EinmaligeKaptialleistungAusUeberschuessen; the two
                // methods differ only in the surplus-use kind that triggers them and in their
                // label text.
                betrag = this.SucheBetragDecimal(lebenProdukt, zeile.Value, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamterUeberschussAus_136);
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(text, betrag));
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                hinzugefuegt = true;
            }
            

        }


        /// <summary>
        /// + Einmalige Kapitalleistung aus Überschüssen    
        /// </summary>
        private void EinmaligeKaptialleistungAusUeberschuessen(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, int? zeile,
                                                               BT_Elementarprodukt elementarProdukt, out bool hinzugefuegt)
        {
            hinzugefuegt = false;

            if(ausgabeListe == null)
            {
                return;
            }

            if(lebenProdukt == null)
            {
                return;
            }

            if(!zeile.HasValue)
                return;

            if(elementarProdukt == null)
            {
                return;
            }

            var ueberschussInfo = BT_UeberschussInfo.Create(elementarProdukt);

            // Only Ansammlung_00 triggers this row. Because the percentage variant requires
            // Investmentanlage_12, at most one of the two methods adds a row for the same
            // elementary product.
            if(ueberschussInfo.UeberschussVerwd == BT_EnumUeberschussverwendungBasis.Ansammlung_00)
            {
                decimal? betrag = new decimal?(0);
                betrag = this.SucheBetragDecimal(lebenProdukt, zeile.Value, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamterUeberschussAus_136);
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(TextPflegerenteEinmaligeKaptialleistungAusUeberschuessen, betrag));
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                hinzugefuegt = true;
            }

        }

        /// <summary>
        /// + Einmalige Kapitalleistung aus Bewertungsreserven    bei {0} % {1}) Wertsteigerung       
        /// </summary>
        private void EinmaligeKaptialleistungAusBewertungsreservenBeiProzentualerWertsteigerung(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, int? zeile,
                                                                                                BT_Elementarprodukt elementarProdukt,
                                                                                                out bool hinzugefuegt)
        {
            hinzugefuegt = false;

            if(ausgabeListe == null)
            {
                return;
            }

            if(lebenProdukt == null)
            {
                return;
            }

            if(!zeile.HasValue)
                return;

            if(elementarProdukt == null)
            {
                return;
            }

            var ueberschussInfo = BT_UeberschussInfo.Create(elementarProdukt);

            // The trigger is the same as in the Überschüsse percentage variant, but the amount
            // comes from entry 120 and the label refers to Bewertungsreserven.
            if(ueberschussInfo.UeberschussVerwd    == BT_EnumUeberschussverwendungBasis.Investmentanlage_12)
            {
                decimal? betrag = new decimal?(0);
                var text = string.Format(TextPflegerenteEinmaligeKaptialleistungAusBewertungsreservenBeiProzentualerWertsteigerung, (elementarProdukt.Hochrechnungszins ?? 0), BT_AllgemeineFunktionen.KonvertToHochgestelltString(1));
                betrag = this.SucheBetragDecimal(lebenProdukt, zeile.Value, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120);
                

                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(text, betrag));

                ausgabeListe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
                
                hinzugefuegt = true;
            }
        


        }

        /// <summary>
        /// + Einmalige Kapitalleistung aus Bewertungsreserven    
        /// </summary>
        private void EinmaligeKaptialleistungAusBewertungsreserven(List<BT_AusgabeObjekt> ausgabeListe, BT_Produkt lebenProdukt, int? zeile,
                                                               BT_Elementarprodukt elementarProdukt, out bool hinzugefuegt)
        {
            hinzugefuegt = false;

            if(ausgabeListe == null)
            {
                return;
            }

            if(lebenProdukt == null)
            {
                return;
            }

            if(!zeile.HasValue)
                return;

            if(elementarProdukt == null)
            {
                return;
            }

            var ueberschussInfo = BT_UeberschussInfo.Create(elementarProdukt);

            // Two surplus-use kinds trigger this row, Ansammlung_00 and Pflegebonus_101. Neither
            // of them is Investmentanlage_12, so this method and its percentage variant never both
            // add a row for one product.
            if(ueberschussInfo.UeberschussVerwd == BT_EnumUeberschussverwendungBasis.Ansammlung_00
                || ueberschussInfo.UeberschussVerwd == BT_EnumUeberschussverwendungErweitert.Pflegebonus_101)
            {
                decimal? betrag = new decimal?(0);
                betrag = this.SucheBetragDecimal(lebenProdukt, zeile.Value, BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalzahlungAusBewertungsreserven_120);
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(TextPflegerenteEinmaligeKaptialleistungAusBewertungsreserven, betrag));
                hinzugefuegt = false;
                ausgabeListe.Add(BT_BildschirmausgabeFabrik.HorizontalTrenner());
               
                // Once the row and the separator have been appended, the flag ends as true.
                hinzugefuegt = true;
            }
            
        }


        /// <summary>
        /// Die Methode erzeugt die Textausgabe für die Notfallrente (NR).
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeNRAusgabe()
        {
            // ret collects all output in display order. eProdukt holds LebenProdukt, and
            // lebenProdukt holds the main elementary product LebenElementarProduktHV; the helpers
            // below take one or the other.
            var ret = new List<BT_AusgabeObjekt>();
            var eProdukt = LebenProdukt;
            var lebenProdukt = LebenElementarProduktHV;
            var vp = VersichertePerson;

            // The pension, deposit, gross premium, net premium and mixed premium blocks come
            // first; their order here fixes their order on screen.
            BausteinJahresrente(ret, lebenProdukt);

            BausteinBeitragsdepoteinzahlung(ret, eProdukt);

            BausteinBruttoBeitragGemaessZahlweise(ret, eProdukt);

            BausteinBeitragNettoGemaessZahlweise(ret, eProdukt);

            // The payment frequency passed in is taken from the elementary product, while the
            // premium data comes from the product.
            BausteinBeitragBavMisch(ret, lebenProdukt.GewuenschteZahlungsweise, eProdukt);

            BausteinZVSBeitrag(ret);

            // The dynamics block gets an empty string and true as fixed arguments.
            BausteinDynamik(ret, lebenProdukt, string.Empty, true);

            if(lebenProdukt.HatAbrufphase())
            {
                if(lebenProdukt.HatAbrufphase())
                {
                    // Both arrays are indexed by output row (0 to 20). A true flag asks
                    // TextSchreibenErlebensfallleistung to write that row, and the string at the
                    // same index supplies its value; slots that are never assigned stay false or
                    // null.
                    var zeileLeistung = new bool[21];
                    var leistung = new string[21];

                    // All four pension figures are computed from the product with argument 0 and
                    // are stored as strings in the text array.
                    var zp = GarantierteRenteAbrufphase(eProdukt, 0);
                    var alleMoeglichenRenten = GesamteRenteAbrufphaseMitBwr(eProdukt, 0);
                    var rentenAusBWR = RenteMtlAusBewertungsreservenAbrufphase(eProdukt, 0);
                    var rentenAusUeb = RenteMtlAusUeberschuessenAbrufphase(eProdukt, 0);

                    // Rows 2 and 4 are always flagged in this block. Row 2 gets no value, and row
                    // 4 carries the guaranteed pension.
                    zeileLeistung[2] = true;
                    zeileLeistung[4] = true;
                    leistung[4] = zp;

                    // For the listed surplus-use kinds the surplus pension goes to row 6,
                    // otherwise to row 7; the value is the same either way, and only the row index
                    // changes.
                    if(lebenProdukt.HatVerzinslicheAnsammlung()
                        || lebenProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10
                        || lebenProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08
                        || lebenProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07
                        || lebenProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107)
                    {
                        zeileLeistung[6] = true;
                        leistung[6] = rentenAusUeb;
                    }
                    else
                    {
                        zeileLeistung[7] = true;
                        leistung[7] = rentenAusUeb;
                    }

                    // Row 9 holds the pension from valuation reserves and row 10 the total
                    // including them.
                    zeileLeistung[9] = true;
                    leistung[9] = rentenAusBWR;
                    zeileLeistung[10] = true;
                    leistung[10] = alleMoeglichenRenten;

                    // Without attribute KonstanterAuszahlungsbetrag_3, row 12 is flagged with no
                    // value. With it, row 13 shows the pension increase formatted by
                    // KonvertToString(1).
                    if(lebenProdukt.Produktattribut.Contains(BT_ST_Produktattribut.KonstanterAuszahlungsbetrag_3) == false)
                    {
                        zeileLeistung[12] = true;
                    }
                    else
                    {
                        zeileLeistung[13] = true;
                        leistung[13] = lebenProdukt.GetRentensteigerung().KonvertToString(1);
                    }

                    // The first call writes the pension rows; the arrays are then rebuilt for the
                    // capital-settlement rows.
                    TextSchreibenErlebensfallleistung(zeileLeistung, leistung, ret, eProdukt);

                    // The capital-settlement block runs only for a positive duration and only when
                    // the product is neither a Zulagen- nor a Basisrente. New arrays ensure that
                    // rows from the first block are not written again.
                    if(lebenProdukt.DauerInJahren() > 0 && !lebenProdukt.IstZulagenRente() && !lebenProdukt.IstBasisRente())
                    {
                        zeileLeistung = new bool[21];
                        leistung = new string[21];

                        zp = GarantierteKapitalabfindungAbrufphase(eProdukt, 0);
                        alleMoeglichenRenten = GesamteKapitalabfindungAbrufphaseMitBwr(eProdukt, 0);
                        rentenAusBWR = KapitalzahlungAusBewertungsreservenAbrufphase(eProdukt, 0);
                        rentenAusUeb = KapitalabfindungAusUeberschuessenAbrufphase(eProdukt, 0);

                        // Row 15 is flagged only when the product lacks the Verrentungsfrei_17
                        // attribute; rows 16, 19 and 20 are always set in this block.
                        if(lebenProdukt.Produktattribut.Contains(BT_ST_Produktattribut.Verrentungsfrei_17) == false)
                        {
                            zeileLeistung[15] = true;
                        }

                        zeileLeistung[16] = true;
                        leistung[16] = zp;

                        // This list extends the one used for the pension block with
                        // ModellKSKapitalanlage_105 and ModellKR_108. For example, a ModellKR_108
                        // product shows its surplus pension in row 7 but its surplus capital in
                        // row 17.
                        if(lebenProdukt.HatVerzinslicheAnsammlung()
                            || lebenProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10
                            || lebenProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08
                            || lebenProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07
                            || lebenProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107
                            || lebenProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKSKapitalanlage_105
                            || lebenProdukt.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKR_108)
                        {
                            zeileLeistung[17] = true;
                            leistung[17] = rentenAusUeb;
                        }
                        else
                        {
                            zeileLeistung[18] = true;
                            leistung[18] = rentenAusUeb;
                        }

                        zeileLeistung[19] = true;
                        leistung[19] = rentenAusBWR;
                        zeileLeistung[20] = true;
                        leistung[20] = alleMoeglichenRenten;

                        TextSchreibenErlebensfallleistung(zeileLeistung, leistung, ret, eProdukt);
                    }

                    // The blank line closes the call-off-phase output whether or not the
                    // capital-settlement block ran.
                    ret.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
            }

            // General survival benefit, care-option pension and survivors' pension follow in this
            // order for every product, including those without a call-off phase.
            AusgabeErlebensfallleistung(ret, eProdukt, false);

            BausteinMtlRenteAusuebungPflegeoption(ret, vp, eProdukt);

            AusgabeHinterbliebenenRente(ret, eProdukt);

            // Only the first matching branch of this death section runs. A product without a
            // survivors' pension that satisfies IstBieneMaja uses BausteinBeiTod, even if it would
            // also match the second condition.
            if(!lebenProdukt.HatHinterbliebenenrente() && lebenProdukt.IstBieneMaja())
            {
                BausteinBeiTod(ret, eProdukt);
            }
            else if(lebenProdukt.HatTodesfallleistung() || (eProdukt.IstBav() && (lebenProdukt.HatBeitragsRueckgewaehr() || lebenProdukt.HatRentengarantiezeit()))
                || (lebenProdukt.HatBeitragsRueckgewaehr() && lebenProdukt.HatLeistungsartRente()) || lebenProdukt.HatPflegeoption())
            {
                BausteinTodesfallleistung(ret, eProdukt, lebenProdukt);
            }
            else if(lebenProdukt.IstKonventionelleRente() && !lebenProdukt.HatTodesfallleistung() && !lebenProdukt.HatRentengarantiezeit() && !lebenProdukt.HatBeitragsRueckgewaehr() && !lebenProdukt.HatPflegeoption())
            {
                // A conventional pension with none of these features gets only the bold heading
                // "bei Tod " after a blank line, with no rows beneath it; products matching no
                // branch get no death section at all.
                ret.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                ret.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod "));
            }

            // The filled list is returned as IEnumerable, so an empty product setup still yields
            // the entries the Baustein calls added.
            return ret;
        }

    }
}
