/*
 * Builds the survival-benefit, survivor-pension and death-benefit text blocks for a life product's
 * main insurance and appends them to the caller's output list. Each method sets a bool array with
 * one flag per text line, and for the survival benefit also a parallel string array of formatted
 * amounts. It then hands both to a matching TextSchreiben method that writes the entries. The
 * survival benefit is written twice: first as monthly pension amounts, then as lump-sum amounts.
 * The lump-sum pass is skipped for an immediately starting pension. IstNRxx51 is a standalone
 * predicate that the death-benefit block reuses for two of its flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using Unfall;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Ausgabe Erlebensfallleistung

        /// <summary>
        /// Computes four amounts for the main insurance (guaranteed, total with valuation reserves,
        /// from valuation reserves, from surplus) and sets text-line flags from its surplus usage
        /// and product attributes. It writes a pension block and then, unless the pension starts
        /// immediately, recomputes the amounts as lump sums and writes a second block. _beginnAbruf
        /// only chooses between two heading lines when the product has a drawdown phase.
        /// </summary>
        internal void AusgabeErlebensfallleistung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt, bool _beginnAbruf = false)
        {
            // erzeugen einer Bool-TextZeile
            bool[] textZeile = new bool[21];
            // Parallel to textZeile: texte[i] holds the value for text line i. Entries never
            // assigned stay null, so a line can be flagged without a value.
            String[] texte = new String[21];

            BT_Elementarprodukt cv83_hv = _produkt.GetHauptVersicherung();
            // A missing drawdown length becomes 0, which sends the calculation to the
            // contract-duration branch below instead of the drawdown functions.
            int cv83_abrufphaseLs = cv83_hv.GetAbrufphaseJahre() ?? 0;
            String cv83_garAusPhaseStr;
            String cv83_gesamtAusPhaseStr;
            String cv83_rmAusPhaseStr;
            String cv83_ruAusPhaseStr;

            // With a positive number of drawdown years, all four amounts are computed for that
            // phase, for example 5 years passed to each drawdown function.
            if (cv83_abrufphaseLs > 0)
            {
                cv83_garAusPhaseStr = this.GarantierteRenteAbrufphase(_produkt, cv83_abrufphaseLs);
                cv83_gesamtAusPhaseStr = this.GesamteRenteAbrufphaseMitBwr(_produkt, cv83_abrufphaseLs, null);
                cv83_rmAusPhaseStr = this.RenteMtlAusBewertungsreservenAbrufphase(_produkt, cv83_abrufphaseLs);
                cv83_ruAusPhaseStr = this.RenteMtlAusUeberschuessenAbrufphase(_produkt, cv83_abrufphaseLs);
            }
            else
            {
                // A missing duration is passed on as 0 to the two duration-based functions. The
                // valuation-reserve and surplus functions take only the product.
                int tempVertragsDauerInJahren = cv83_hv.DauerInJahren() ?? 0;
                cv83_garAusPhaseStr = this.GarantierteRenteMtl(_produkt, tempVertragsDauerInJahren);
                cv83_gesamtAusPhaseStr = this.GesamteRenteMtlMitBwr(_produkt, tempVertragsDauerInJahren);
                cv83_rmAusPhaseStr = this.RenteMtlAusBewertungsreserven(_produkt);
                // A conventional Vorteilsrente takes its surplus pension from a separate function,
                // called with 0 as its second argument. All other products use the total-surplus
                // variant.
                if (cv83_hv.IstVorteilsRente() && cv83_hv.IstKonventionell())
                {
                    cv83_ruAusPhaseStr = this.RenteAusUeberschuessen_NRPxx01(_produkt, 0);
                }
                else
                {
                    cv83_ruAusPhaseStr = this.RenteMtlAusGesamtenUeberschuessen(_produkt);
                }

                // Only this branch maps the string "NULL" to "0,00". The drawdown branch assigns
                // the surplus value unchanged.
                if (cv83_ruAusPhaseStr == "NULL")
                {
                    cv83_ruAusPhaseStr = "0,00";
                }
            }

            // Exactly one heading line is flagged: 2 or 3 when HatAbrufphase holds, depending on
            // _beginnAbruf, otherwise 0. This test is separate from the drawdown-years check
            // above.
            if (cv83_hv.HatAbrufphase())
            {
                if (_beginnAbruf)
                {
                    textZeile[2] = true;
                }
                else
                {
                    textZeile[3] = true;
                }
            }
            else
            {
                textZeile[0] = true;
            }

            // The guaranteed pension line is set unconditionally.
            textZeile[4] = true;
            texte[4] = cv83_garAusPhaseStr;

            if (cv83_hv.HatVerzinslicheAnsammlung() ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10 ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07
                ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107 ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKR_108 ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKSKapitalanlage_105
            )
            {
                if (!cv83_hv.Produktattribut.Contains(BT_ST_Produktattribut.Fremdfinanzierung))
                {
                    textZeile[6] = true;
                    texte[6] = cv83_ruAusPhaseStr;
                }
            }
            else if (!cv83_hv.IstSofortbeginnend() &&
                     cv83_hv.UeberschussverwendungNachLeistung !=
                     BT_EnumUeberschussverwendungBasis.Barauszahlung_04)
            {
                textZeile[7] = true;
                texte[7] = cv83_ruAusPhaseStr;
            }

            if (cv83_hv.IstSofortbeginnendeRente() &&
                cv83_hv.UeberschussverwendungNachLeistung ==
                BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15)
            {
                textZeile[8] = true;
                for (int i = 0; i < cv83_hv.VersicherungssummeOderLeistung.Count; i++)
                {
                    if (cv83_hv.VersicherungssummeOderLeistung[i].ArtID ==
                        BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente)
                    {
                        if (cv83_hv.VersicherungssummeOderLeistung[i].Auszahlungsweise ==
                            BT_ST_Zahlungsweise.Einmalig_6)
                        {
                            texte[8] =
                                BT_AllgemeineFunktionen.KonvertToString(
                                    cv83_hv.VersicherungssummeOderLeistung[i].Wert, 2);
                            break;
                        }
                    }
                }
            }

            // The valuation-reserve line is omitted for immediate pensions and whenever the
            // computed string is "NULL".
            if (!cv83_hv.IstSofortbeginnendeRente() && cv83_rmAusPhaseStr != "NULL")
            {
                textZeile[9] = true;
                texte[9] = cv83_rmAusPhaseStr;
            }

            // The total pension including valuation reserves is always shown.
            textZeile[10] = true;
            texte[10] = cv83_gesamtAusPhaseStr;

            if (!cv83_hv.Produktattribut.Contains(BT_ST_Produktattribut.Rentengarantiezeit))
            {
                textZeile[12] = true;
            }
            else
            {
                textZeile[13] = true;
                texte[13] = BT_AllgemeineFunktionen.KonvertToString(cv83_hv.GetRentensteigerung(), 1);
            }

            // The pension block is written before the early return, so an immediate pension
            // produces only this block.
            TextSchreibenErlebensfallleistung(textZeile, texte, _ausgabeListe, _produkt);
            if (cv83_hv.IstSofortbeginnendeRente())
            {
                return;
            }

            // Fresh arrays keep the flags and values of the pension block from carrying into the
            // lump-sum block.
            textZeile = new bool[21];
            texte = new String[21];
            // Same branching as for the pension amounts, now using the lump-sum functions. Here no
            // "NULL" mapping is applied in either branch.
            if (cv83_abrufphaseLs > 0)
            {
                cv83_garAusPhaseStr = this.GarantierteKapitalabfindungAbrufphase(_produkt, cv83_abrufphaseLs);
                cv83_gesamtAusPhaseStr =
                    this.GesamteKapitalabfindungAbrufphaseMitBwr(_produkt, cv83_abrufphaseLs, null);
                cv83_rmAusPhaseStr =
                    this.KapitalzahlungAusBewertungsreservenAbrufphase(_produkt, cv83_abrufphaseLs);
                cv83_ruAusPhaseStr =
                    this.KapitalabfindungAusUeberschuessenAbrufphase(_produkt, cv83_abrufphaseLs);
            }
            else
            {
                int tempVertragsDauerInJahren = cv83_hv.DauerInJahren() ?? 0;
                cv83_garAusPhaseStr = this.GarantierteKapitalabfindung(_produkt, tempVertragsDauerInJahren);
                cv83_gesamtAusPhaseStr =
                    this.GesamteKapitalabfindungMitBwr(_produkt, null, tempVertragsDauerInJahren);
                cv83_rmAusPhaseStr = this.KapitalzahlungAusBewertungsreserven(_produkt);
                cv83_ruAusPhaseStr = this.KapitalabfindungAusUeberschuessen(_produkt);
            }

            if (!cv83_hv.Produktattribut.Contains(BT_ST_Produktattribut.Erlebensfallleistung))
            {
                textZeile[15] = true;
            }

            if (!cv83_hv.Produktattribut.Contains(BT_ST_Produktattribut.Rentengarantiezeit))
            {
                textZeile[16] = true;
                texte[16] = cv83_garAusPhaseStr;
            }

            // Same usage list as in the pension block, without the debt-financing check. The else
            // branch needs no immediate-start check because immediate pensions have already
            // returned.
            if (cv83_hv.HatVerzinslicheAnsammlung() ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10 ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07
                ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.Kapitalbonus_107 ||
                cv83_hv.UeberschussverwendungVorLeistung ==
                BT_EnumUeberschussverwendungErweitert.ModellKSKapitalanlage_105 ||
                cv83_hv.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungErweitert.ModellKR_108
            )
            {
                if (!cv83_hv.Produktattribut.Contains(BT_ST_Produktattribut.Rentengarantiezeit))
                {
                    textZeile[17] = true;
                    texte[17] = cv83_ruAusPhaseStr;
                }
            }
            else if (cv83_hv.UeberschussverwendungVorLeistung !=
                     BT_EnumUeberschussverwendungBasis.Barauszahlung_04)
            {
                textZeile[18] = true;
                texte[18] = cv83_ruAusPhaseStr;
            }

            if (cv83_rmAusPhaseStr != "NULL")
            {
                textZeile[19] = true;
                texte[19] = cv83_rmAusPhaseStr;
            }

            if (!cv83_hv.Produktattribut.Contains(BT_ST_Produktattribut.Rentengarantiezeit))
            {
                textZeile[20] = true;
                texte[20] = cv83_gesamtAusPhaseStr;
            }

            // Second write with the lump-sum flags. Both blocks go into the same _ausgabeListe in
            // call order.
            TextSchreibenErlebensfallleistung(textZeile, texte, _ausgabeListe, _produkt);
        }

        #endregion

        #region Ausgabe Hinterbliebenenrente

        /// <summary>
        /// Adds the survivor-pension text only when a product, its main insurance and a survivor
        /// pension are all present. Otherwise it returns without touching the list.
        /// </summary>
        protected void AusgabeHinterbliebenenRente(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt)
        {
            if (_produkt == null)
            {
                return;
            }

            BT_Elementarprodukt cv103_hv = _produkt.GetHauptVersicherung();
            if (cv103_hv == null)
            {
                return;
            }

            if (!cv103_hv.HatHinterbliebenenrente())
            {
                return;
            }

            // Six flags derived only from conventional, immediate-pension and partly dynamic
            // bonus-pension checks. Flags 2 and 5 use the same condition, as do flags 3 and 4.
            bool[] cv103_textZeile = new bool[6];
            // Zeile 880
            cv103_textZeile[0] = cv103_hv.IstKonventionell() && !cv103_hv.IstSofortbeginnendeRente();
            // Zeile 883
            cv103_textZeile[1] = cv103_hv.IstSofortbeginnendeRente();
            // Zeile 885
            cv103_textZeile[2] = cv103_hv.IstKonventionell();
            // Zeile 887
            cv103_textZeile[3] = cv103_hv.IstKonventionell() && cv103_hv.IstTeildynamischeBonusrente_I();
            // Zeile 888
            cv103_textZeile[4] = cv103_hv.IstKonventionell() && cv103_hv.IstTeildynamischeBonusrente_I();
            // Zeile 889
            cv103_textZeile[5] = cv103_hv.IstKonventionell();

            // The product is passed along so the writer can read amounts for the flagged lines
            // itself.
            TextSchreibenHinterbliebenenrente(_produkt, cv103_textZeile, _ausgabeListe);
        }

        #endregion

        #region IstNRxx51

        /// <summary>
        /// Prüft, ob das Produkt gemäß Vorgabe NRxx51 ist
        /// (Kenzo-Id 3673, Zeile 6200)
        /// </summary>
        public bool IstNRxx51(BT_Produkt _lebenProdukt)
        {
            // All five conditions on the main insurance must hold. The product's own attributes
            // are not consulted.
            BT_Elementarprodukt cv109_HV = _lebenProdukt.GetHauptVersicherung();
            return cv109_HV.IstRenteOhneBasisZulagenRenteBieneMaja() && cv109_HV.IstKonventionell() && !cv109_HV.IstSofortbeginnend()
                   && !cv109_HV.HatVerteilteKosten() && cv109_HV.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.TodesfallleistungVertragsguthaben);
        }

        #endregion

        #region Baustein Todesfallleistung

        /// <summary>
        /// Fills thirteen death-benefit text flags for the given main insurance, with no value
        /// strings, and writes them through TextSchreibenTodesfalleistung.
        /// </summary>
        public void BausteinTodesfallleistung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt, BT_Elementarprodukt _hv)
        {
            bool[] _TextZeile;
            _TextZeile = new bool[13];

            // TextZeile 6420
            _TextZeile[0] = _lebenProdukt.IstBav() && _hv.IstKonventionell() && _hv.HatBeitragsRueckgewaehr()
                            && _hv.HatRentengarantiezeit() && _hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Todesfallleistungskompitalabzeitrente)
                            && _hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Todesfallleistung)
                            || !_hv.IstVorteilsRente() && _hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6
                               && _hv.IstKonventionell() && !_hv.HatTodesfallleistungKonstant()
                            || IstNRxx51(_lebenProdukt)
                            || _hv.IstRenteOhneBasisZulagenRenteBieneMaja() && !_lebenProdukt.IstNbl() &&
                               _hv.IstKonventionell() && !_hv.IstSofortbeginnend() && _hv.HatBeitragsRueckgewaehr() &&
                               _hv.HatRentengarantiezeit() && !_hv.HatHinterbliebenenrente() &&
                               (_hv.WeiteresProduktAttribut == null || _hv.WeiteresProduktAttribut.Count() == 0 ||
                               (_hv.WeiteresProduktAttribut.Count == 1 && _hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.Todesfallleistung))) &&
                               _hv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6
                            || _hv.IstSofortbeginnendeRente() && _hv.HatBeitragsRueckgewaehr() && _hv.IstKonventionell();
            if (_hv.IstComfortRente())
            {
                _TextZeile[0] = false;
            }
            // TextZeile 6377 Dynamik
            _TextZeile[1] = _hv.HatDynamik()
                            && !_hv.Produktattribut.Contains(
                                BT_ST_Produktattribut.TodesfallleistungKonstantDynamischerRentenbeginn)
                     && !IstNRxx51(_lebenProdukt);
            // TextZeile 6380 konstante Todesfallleistung (konven., Nicht-Rürup, Nicht-BaV oder Pflegerente private Vorsorge oder Pflegerententarif)
            var cv104_keineAbrufphase = (_hv.IstKonventionell() && !_hv.IstRententarif() && !_lebenProdukt.IstBav() ||
                                         _hv.IstPrivateRente() && _hv.HatRentengarantiezeit() &&
                                         _hv.HatTodesfallleistungKonstant() && _hv.IstKonventionell() &&
                                         _hv.Produktattribut.Contains(BT_ST_Produktattribut
                                                                             .TodesfallleistungKonstantDynamischerRentenbeginn) ||
                                         _hv.IstComfortRente()
                                        );
            _TextZeile[2] = cv104_keineAbrufphase && !_hv.HatTodesfallleistungVariabel();
            // TextZeile 6383 variierende Todesfallleistung (konven., Nicht-Rürup, Nicht-BaV oder Pflegerente private Vorsorge oder Pflegerententarif)
            _TextZeile[3] = cv104_keineAbrufphase && _hv.HatTodesfallleistungVariabel();
            // TextZeile 6386
            _TextZeile[4] = false;
            // TextZeile 6389
            _TextZeile[5] = _hv.IstKonventionell() &&
                            ((!_hv.IstRententarif() || _hv.IstComfortRente()) && !_lebenProdukt.IstBav())
                            || _hv.HatGruppenvertragskonditionen();
            // Zeile 6392
            _TextZeile[6] = _hv.IstBasisRenteMitBtrgRueck();
            // TextZeile 6395 (Konv, Rentengarantiezeit oder Pflegeoption, keine Einmalzahlung, keine Basisrente)
            _TextZeile[7] = _hv.IstKonventionell() && (_hv.HatRentengarantiezeit() || _hv.HatPflegeoption()) &&
                            _hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6 && !_hv.IstBasisRente();
            // TextZeile 6398
            _TextZeile[8] = _hv.IstKonventionell() && (_hv.HatRentengarantiezeit() || _hv.HatPflegeoption()) &&
                            _hv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6;
            // TextZeile 6401 SofortbeginendeRente - Todesfallleistung bei noch nicht begonnener Auszahlung in den ersten ... Jahren wird die Summer 1 bezahlt
            _TextZeile[9] = _hv.IstSofortbeginnendeRente() && _hv.HatBeitragsRueckgewaehr() && _hv.IstKonventionell();
            // Zeile 6404
            _TextZeile[10] = false;
            // TextZeile 6407 Einmal-Beitragszahlung
            _TextZeile[11] = _lebenProdukt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6;
            // TextZeile 6410
            _TextZeile[12] = _hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.TasPlus);

            // The insured person comes from the class state rather than from the parameters, so it
            // must already be set when this runs.
            TextSchreibenTodesfalleistung(_TextZeile, _ausgabeListe, _lebenProdukt, VersichertePerson);
        }

        #endregion
    }
}
