/*
 * Builds the print blocks that describe how a life product's surplus is used and appends them, in
 * order, to the shared m_variantenListe. A first block carries the main-insurance text. Rows that
 * don't apply are removed, and anzeigeZaehler counts the rows still shown. Capitalisation tariffs
 * get a fixed pair of blocks and leave early. Otherwise, when riders exist, per-rider
 * bonus-pension blocks may follow, then a closing rider block. Header and footer apply to every
 * block, and the group flags make them print as one group that the first block opens and the
 * closing block ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro;

using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Stellt Methoden zur Verfügung, um einen Angebotsausdruck zu realisieren.
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        // 30.6.2010 von BT_LebenLex hierhin verschoben
        /// <summary>
        /// Ermittelt die Ueberschussverwendung eines Leben-Produktes und setzt dies in einen lesbaren Text 
        /// für den Druck um.
        /// </summary>
        public void btUeberschussverwendung(BT_Produkt _prod, BT_FondsInfo _fondsInfo, BT_DruckInfo _kopf, BT_DruckInfo _fuss)
        {
            //kopie von AV/Math

            BT_Elementarprodukt hvProdukt = _prod.GetHauptVersicherung();
            // The main insured person is always passed to the product's rider checks. The
            // co-insured person may be null, so every use further down is guarded by a null check
            // or by a flag that already proved the co-insured person holds that rider.
            BT_Person vpHV = _prod.GetVersichertePersonHV(this.PartnerListe);
            BT_Person mvpHV = _prod.GetMitVersichertePersonHV(this.PartnerListe);
            // First block of the group. Its VariablenListe is replaced later by _variablenListe,
            // so values for it are collected there and not added to the block directly.
            BT_DruckInfoErweitert _druckInfo = new BT_DruckInfoErweitert("AV_UebA") { VariantenNrInReport = 200, ZusatzInfo = BT_BausteinZusatzInfo.Einleitung_1, Abstand = BT_BausteinAbstand.AbstandNach_20 };
            if (_kopf != null)
            {
                _druckInfo.TabellenKopf = _kopf;
            }
            if (_fuss != null)
            {
                _druckInfo.FussBaustein = _fuss;
            }

            //  IBSng-30128 IBU mit IBU-Versicherung
            if (_prod.GetZusatzVersicherungen().Count > 0 || _prod.IstKapitalisierungsTarif())
            {
                // Only when riders or a capitalisation tariff follow does this block open a group.
                // In both cases a later block with LetzterBausteinInGruppe closes it, so these
                // flags must stay paired with that closing block.
                _druckInfo.AnGruppeAnhaengen = true;
                _druckInfo.ErsterBausteinInGruppe = true;
            }

            List<BT_DruckVarWert> _variablenListe = new List<BT_DruckVarWert>();

            if (_prod.IstKapitalisierungsTarif())
            {
                // Capitalisation tariffs show none of the three text rows from row 1 on. The block
                // is added at once, because the early return skips the visible-row check further
                // down.
                _druckInfo.AddDeleteZeile(1, 3);
                this.m_variantenListe.Add(_druckInfo);
                // For capitalisation, the closing block gets a larger spacing than the closing
                // block on the rider path. It carries only the ZVS text from
                // UeberschussVerwendungVorLeistungAsString, with UebZVS3 left empty.
                _druckInfo = new BT_DruckInfoErweitert("AV_UebC") { VariantenNrInReport = 202, ZusatzInfo = BT_BausteinZusatzInfo.Einleitung_1, Abstand = BT_BausteinAbstand.AbstandNach_33 };
                if (_kopf != null)
                {
                    _druckInfo.TabellenKopf = _kopf;
                }
                if (_fuss != null)
                {
                    _druckInfo.FussBaustein = _fuss;
                }
                _druckInfo.AnGruppeAnhaengen = true;
                _druckInfo.LetzterBausteinInGruppe = true;
                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("UebZVS3", ""));
                _druckInfo.VariablenListe.Add(new BT_DruckVarWert("ZVS", this.UeberschussVerwendungVorLeistungAsString(_prod, hvProdukt, _fondsInfo)));
                this.m_variantenListe.Add(_druckInfo);
                // Ending here skips all pension, main-insurance and rider handling for
                // capitalisation tariffs.
                return;
            }
            // Starts at four shown rows and is lowered in step with each AddDeleteZeile call,
            // always by that call's second argument. Example: a non-pension FLV product goes 4 → 2
            // → 1, and with no riders the first block is then left out.
            int anzeigeZaehler = 4;
            if (hvProdukt.IstRententarif())
            {
                if (!hvProdukt.IstDoppelInvestSofortRente())
                {
                    // Except for the double-invest immediate pension, row 3 is hidden and counted
                    // off.
                    _druckInfo.AddDeleteZeile(3, 1);
                    anzeigeZaehler--;
                }
                // Every branch below assigns this text. It is printed as "UebVor" or "UebNach",
                // depending on the check that follows the branches.
                string _uebVorIII = "";
                if (hvProdukt.IstDoppelInvestSofortRente())
                {
                    _uebVorIII = "Aus dem Einmalbeitrag wird eine garantierte gleichbleibende " +
                        "lebenslange Rente ermittelt (Garantierente). " +
                        "Diese erhöht sich bei Rentenbeginn noch um eine Gewinnrente." +
                        "\nDiese Gewinnrente ist hauptsächlich von den Entwicklungen an den " +
                        "Kapitalmärkten abhängig und kann daher steigen oder fallen. Bei einer " +
                        "schlechten Entwicklung kann die Gewinnrente auch ganz entfallen. " +
                        "Die Höhe der Gewinnrente wird einmal jährlich neu festgelegt und ist immer " +
                        "für ein Jahr gleichbleibend. Sie kann pro Jahr maximal um " + hvProdukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.MaxMinderungAnfangsrente).ToString("N2");
                    // The maximum yearly drop is printed twice: as an amount from
                    // MaxMinderungAnfangsrente, and as a percentage taken from the
                    // Glaettungsfaktor value. Both use the "N2" format, so they get two decimals
                    // in the current culture.
                    _uebVorIII += " EUR (dies entspricht  " + hvProdukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Glaettungsfaktor).ToString("N2");
                    _uebVorIII += " % der Anfangsrente) fallen.\nDer Jahresbetrag der Anfangsrente setzt sich aus der Garantierente " +
                        "und der Gewinnrente des 1. Rentenbezugsjahres zusammen.";

                    //füllt den Wert 
                    _variablenListe.Add(new BT_DruckVarWert("Wert", hvProdukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente, BT_ST_Zahlungsweise.JaehrlichSpeziell).ToString("N2") + " EUR"));
                }
                else if (hvProdukt.IstDynamischeUeberschussrente_H())
                {
                    // Immediate and deferred dynamic surplus pensions differ only in the "nach
                    // Rentenbeginn" prefix.
                    if (hvProdukt.IstSofortbeginnendeRente())
                    {
                        _uebVorIII = "dynamische Überschussrente (jährliche Rentensteigerung)";
                    }
                    else
                    {
                        // Overwrite defaultanzeige, so that this here appears properly
                        _uebVorIII = "nach Rentenbeginn dynamische Überschussrente (jährliche Rentensteigerung)";
                    }
                }
                else if (hvProdukt.IstInvestmentorientierteRente_R())
                {
                    // Overwrite defaultanzeige, so that this here appears properly
                    _uebVorIII = "nach Rentenbeginn dynamische Überschussrente (jährliche Rentensteigerung)"; ;
                }
                else if (hvProdukt.IstSofortbeginnendeRente())
                {
                    // The bonus-pension amount is computed for the good scenario over the years
                    // before the call-off phase. Null durations count as 0, and Math.Max stops
                    // negative spans. Example: a 30-year term with 5 call-off years gives 25. A
                    // call-off phase longer than the term gives 0.
                    _uebVorIII =
                        "teildynamische Bonusrente (Zusatzrente ab Rentenbeginn sowie weitere jährliche Rentensteigerung)" +
                        "\nNach derzeitigem Stand der Überschussbeteiligung errechnet sich für die monatliche Zusatzrente ab Rentenbeginn ein Betrag von " + 
                        this.TeildynamischeBonusrente(_prod, BT_ST_Szenario.SzenarioGut, Math.Max((hvProdukt.DauerInJahren() ?? 0) - (hvProdukt.GetAbrufphaseJahre() ?? 0), 0)) +
                            " EUR. Die Höhe der Überschusssätze wird jährlich neu festgelegt. Die Zusatzrente ändert sich, sobald der hierfür maßgebende Überschussanteilsatz geändert wird. Ggf. kann die Zusatzrente sogar ganz entfallen.";
                }
                else
                {
                    _uebVorIII =
                        "nach Rentenbeginn teildynamische Bonusrente (Zusatzrente ab Rentenbeginn sowie weitere jährliche Rentensteigerung. Die Höhe der Zusatzrente richtet sich nach dem bei Rentenbeginn geltenden " +
                        "Überschussanteilsatz. Die Zusatzrente ändert " +
                        "sich, sobald der hierfür maßgebende Überschussanteilsatz geändert " +
                        "wird. Ggf. kann die Zusatzrente sogar ganz entfallen.)";
                }
                // && binds tighter than ||. Inside this pension branch IstRententarif is already
                // true, so the condition holds for fund-linked or immediate pensions. Only those
                // put the pension text in "UebVor" and drop row 2, while all others keep row 2 and
                // use "UebNach".
                if (hvProdukt.IstFondsgebunden() && hvProdukt.IstRententarif() ||
                    hvProdukt.IstSofortbeginnendeRente())
                {
                    _variablenListe.Add(new BT_DruckVarWert("UebVor", _uebVorIII));
                    _druckInfo.AddDeleteZeile(2, 1);
                    anzeigeZaehler--;
                }
                // 11.5.11 teildynamischeBonusrente bleibt auch bei KonzeptRente stehen wg IBSng-3623
                else
                {
                    _variablenListe.Add(new BT_DruckVarWert("UebNach", _uebVorIII));
                }
            }
            else
            {
                // Non-pension products drop the two pension rows that start at row 2 and lower the
                // counter by the same two.
                _druckInfo.AddDeleteZeile(2, 2);
                anzeigeZaehler -= 2;
            }

            // 16.9.10 IBSng-65
            if ((hvProdukt.IstSofortbeginnendeRente() == false) && !hvProdukt.IstNFR() && !hvProdukt.IstNFCR())
            {
                // This whole part is reached only for products that are not immediate pensions and
                // fail both IstNFR and IstNFCR. FLV, Ibu and non-smoker tariffs get no text, so
                // row 1 goes away. All other products build the "UebVor" text below.
                if (hvProdukt.IstFLV() || hvProdukt.IstIbu() || hvProdukt.IstNichtrauchertarif())
                {
                    // Falls kein Text ausgegeben werden soll -> Zeile löschen
                    _druckInfo.AddDeleteZeile(1, 1);
                    anzeigeZaehler--;
                }
                else
                {
                    string uebVor = "";

                    // The pension prefix is put in front of whichever main surplus text is picked
                    // next.
                    if (hvProdukt.IstRententarif())
                    {
                        uebVor += "vor Rentenbeginn ";
                    }

                    // The checks run in order, so IstDaxRente wins over IstKonzeptTarif, which
                    // wins over the Bonusrente_10 wording. Any other usage takes its text from
                    // UeberschussVerwendungVorLeistungAsString.
                    if (_prod.IstDaxRente())
                    {
                        uebVor += " jährlich mögliche Wahl zwischen Indexpartizipation und sicherer Verzinsung";
                    }
                    else if (hvProdukt.IstKonzeptTarif())
                    {
                        uebVor += "Schlussbonus";
                    }
                    // 20.10.2010 Neuer Defaultwert fuer Bonusrente in der Todesfall...
                    else if (this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    {
                        // SBU and SGU products call this usage "Bonusrente", while every other
                        // product calls it "Rentenbonus". The same split decides further down
                        // which bracket text is added.
                        if (hvProdukt.IstSbu() || hvProdukt.IstSgu())
                        {
                            uebVor += "Bonusrente";
                        }
                        else
                        {
                            uebVor += "Rentenbonus";
                        }
                    }
                    else
                    {
                        uebVor += this.UeberschussVerwendungVorLeistungAsString(_prod, hvProdukt, _fondsInfo);
                    }                    

                    // Death-benefit bonus, combined bonus, and Bonusrente_10 outside SBU/SGU get a
                    // bracket explaining the bonus. Which bracket depends on IstNCR, then IstNR,
                    // then IstRisikoversicherung. Any other product gets the generic bracket.
                    if (((this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05) ||
                        ((this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.Bonusrente_10) && 
                        !hvProdukt.IstSbu() && !hvProdukt.IstSgu()) ||
                        (this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07)))
                    {

                        if (hvProdukt.IstNCR())
                        {
                            uebVor += " (Bildung beitragsfreier Versicherungssummen)";
                        }
                        else if (hvProdukt.IstNR())
                        {
                            uebVor += " (Bildung beitragsfreier Zusatzrenten)";
                        }
                        else if (hvProdukt.IstRisikoversicherung())
                        {
                            // Ist es eine Risikoversicherung?
                            decimal todesfallBonus;
                            // Beginn_DateTime must be set here, because .Value on an empty
                            // nullable throws. Contracts that began before the fixed cutoff tested
                            // on this line get a percentage chosen from the tariff ending. Later
                            // contracts take TodesfallBonus(), and null counts as 0.
                            if (hvProdukt.Beginn_DateTime.Value.Year == 2009 && hvProdukt.Beginn_DateTime.Value.Month == 1 && hvProdukt.Beginn_DateTime.Value.Day < 7 || hvProdukt.Beginn_DateTime.Value.Year < 2009)
                            {
                                // Vor 7.1.2009?

                                switch (this.TarifEndung(hvProdukt, 2))
                                {
                                    // Example: ending 22 gives 100 when the product passes IstNbl
                                    // and 65 otherwise. Ending 21 gives 45, and every other ending
                                    // gives 25.
                                    case 21: // 45%
                                        todesfallBonus = 45;
                                        break;
                                    case 22://AA comfort chance
                                        if (_prod.IstNbl())
                                        {
                                            todesfallBonus = 100;
                                        }
                                        else
                                        {
                                            todesfallBonus = 65; // 65%
                                        }
                                        break;
                                    default:
                                        todesfallBonus = 25; //25%
                                        break;
                                }
                            }
                            else
                            {
                                // Seit 7.1.2009
                                todesfallBonus = TodesfallBonus() ?? 0;
                            }

                            // The percentage is printed only for the two one-digit endings checked
                            // here, with wording that refers to either the insured or the reached
                            // death sum. Other endings add no bracket even though the bonus was
                            // computed.
                            if (this.TarifEndung(hvProdukt, 1) == 1 /*AA*/)
                            {
                                uebVor += " (Höhe derzeit " + todesfallBonus + " % der Todesfallsumme; ohne Garantie für die Zukunft)";
                            }
                            else if (this.TarifEndung(hvProdukt, 1) == 2 /*LH*/)
                            {
                                uebVor += " (Höhe derzeit " + todesfallBonus + " % der erreichten Todesfallsumme; ohne Garantie für die Zukunft)";
                            }
                        }
                        else
                        {
                            // z.B. d7edtl
                            // 14.8.2014 IBSng-30500 defect
                            uebVor += " (Bildung beitragsfreier Versicherungssummen)";
                        }
                    }
                    // This check runs apart from the bracket check above, so a usage can pick up
                    // text from both only if it matches both. The values used make them exclusive.
                    // Bonusrente_10 reaches its bracket here only for SBU/SGU, which the earlier
                    // check left out.
                    if (this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06 ||
                        this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.Barauszahlung_04)
                    {
                        uebVor += " (Bildung beitragsfreier Summen zur gezielten Steigerung der Erlebensfallleistung)";
                    }
                    else if (this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    {
                        if (hvProdukt.IstSbu() || hvProdukt.IstSgu())
                        {
                            if (hvProdukt.IstEinsteigerBU())
                            {
                                // Entry-level BU products show TodesfallBonus() as a percentage of
                                // the guaranteed pension. Other SBU/SGU products show the monthly
                                // bonus-pension amount instead.
                                uebVor += " (Höhe derzeit " + (this.TodesfallBonus() ?? 0) + " % der garantierten Rente; ohne Garantie für die Zukunft)";
                            }
                            else
                            {
                                uebVor += " (Höhe derzeit monatlich " + hvProdukt.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Beitragspflichtige_Bonusrente).ToString("N2");
                                uebVor += " EUR; ohne Garantie für die Zukunft)";
                            }
                        }
                    }

                    // 27.1.11 if weiter aufgesplittet, da sich hier immer wieder änderungen ergeben und die zu unübersichtlich wird...
                    if (this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.BonusTodesfall_05 ||
                        this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.Bonusrente_10 ||
                        this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.BonusTodesUndErlebensfall_07 ||
                        this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.BonusErlebensfall_06 ||
                        this.UeberschussVerwendungVorLeistung(hvProdukt) == BT_EnumUeberschussverwendungBasis.Barauszahlung_04)
                    {
                        // A null call-off phase compares as false, so no suffix is added. The
                        // suffix is also left out for tariff endings 23 and 33 on products passing
                        // IstN.
                        if (hvProdukt.GetAbrufphaseJahre() > 0 && !((this.TarifEndung(hvProdukt, 2) == 23
                           || this.TarifEndung(hvProdukt, 2) == 33)
                           && hvProdukt.IstN()))
                        {
                            uebVor += " bis zum Beginn der Abrufphase, danach verzinsliche Ansammlung";
                        }                        
                    }
                    _variablenListe.Add(new BT_DruckVarWert("UebVor", uebVor));
                }
            }

            // The collected values become the block's list. Whatever the block held before is
            // replaced.
            _druckInfo.VariablenListe = _variablenListe;

            // The first block is skipped only when exactly one row remains and there are no
            // riders. With riders it is always added, because it opens the group that the closing
            // block ends.
            if ((anzeigeZaehler) != 1 || _prod.GetZusatzVersicherungen().Count != 0)
            {
                this.m_variantenListe.Add(_druckInfo);
            }

            // True if the bonus-pension-with-premium-deduction check holds for the main insured
            // person or, when present, for the co-insured person. It later decides whether
            // per-rider bonus blocks are printed and whether the closing block says "Abzug vom
            // Beitrag".
            bool _uebBonUndBeitragsabzug = this.UeberschussBonsurenteBeitragbsabzug(_prod, vpHV) ||
                 (mvpHV != null && this.UeberschussBonsurenteBeitragbsabzug(_prod, mvpHV));

            if (_prod.GetZusatzVersicherungen().Count > 0)
            {
                // Each flag is 0 or 1 and becomes 1 when the named check holds for either insured
                // person. Their sum below tells whether any of these riders exists.
                int zvUrJn = 0;
                if (_prod.BJn(vpHV) || _prod.BpJn(vpHV) ||
                    (mvpHV != null && (_prod.BJn(mvpHV) || _prod.BpJn(mvpHV))))
                {
                    zvUrJn = 1;
                }
                int zvRJn = 0;
                if (_prod.RraRdRrJn(vpHV) || (mvpHV != null && _prod.RraRdRrJn(mvpHV)))
                {
                    zvRJn = 1;
                }
                int zvUJn = 0;
                if (_prod.URJn(vpHV) || (mvpHV != null && _prod.URJn(mvpHV)))
                {
                    zvUJn = 1;
                }
                int zvShrJn = 0;
                if (_prod.SHRJn(vpHV) || (mvpHV != null && _prod.SHRJn(mvpHV)))
                {
                    zvShrJn = 1;
                }
                int zvMJn2 = 0;
                int zvAJn2 = 0;
                int zvUrJn2 = 0;
                int zvShrJn2 = 0;
                if (_prod.SHJn(vpHV) || (mvpHV != null && _prod.SHJn(mvpHV)))
                {
                    zvShrJn2 = 1;
                }

                string _uebZvs = "";  // Zeile 4
                string _uebZvs2 = "";  // Zeile 5

                // Per-rider bonus-pension blocks are printed only under premium deduction, when
                // the main insured person's RR rider uses Bonusrente_10, or when the main insured
                // person's SHR rider does. GetBuzRenteRR is null-checked before its usage is read.
                if (_uebBonUndBeitragsabzug || (_prod.GetBuzRenteRR(vpHV) != null && _prod.GetBuzRenteRR(vpHV).UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10) ||
                    (_prod.SHRJn(vpHV) && _prod.GetSchnellHilfeRenteSHR(vpHV).UeberschussverwendungVorLeistung != null && _prod.GetSchnellHilfeRenteSHR(vpHV).UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10))
                {

                    if (zvUJn == 1)
                    {
                        // Each per-rider block joins the group without opening or closing it. It
                        // prints a short label in "RRa", the bonus-pension amount in "Wert", and a
                        // closing "Strichpunkt".
                        _druckInfo = new BT_DruckInfoErweitert("AV_UebB") { VariantenNrInReport = 201, ZusatzInfo = BT_BausteinZusatzInfo.Einleitung_1, Abstand = BT_BausteinAbstand.AbstandNach_25 };
                        if (_kopf != null)
                        {
                            _druckInfo.TabellenKopf = _kopf;
                        }
                        if (_fuss != null)
                        {
                            _druckInfo.FussBaustein = _fuss;
                        }
                        _druckInfo.AnGruppeAnhaengen = true;

                        _variablenListe = new List<BT_DruckVarWert>();
                        _variablenListe.Add(new BT_DruckVarWert("RRa", "UR:"));
                        // zvUJn is 1, so one of the two persons has the rider. The main insured
                        // person is used when URJn holds for them, and the co-insured person
                        // otherwise.
                        _variablenListe.Add(new BT_DruckVarWert("Wert", _prod.GetUnfallrenteUR(_prod.URJn(vpHV) ? vpHV : mvpHV).GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Beitragspflichtige_Bonusrente).ToString("N2")));
                        _variablenListe.Add(new BT_DruckVarWert("Strichpunkt", " EUR;"));
                        _druckInfo.VariablenListe = _variablenListe;
                        this.m_variantenListe.Add(_druckInfo);
                    }

                    if (zvShrJn == 1)
                    {
                        _druckInfo = new BT_DruckInfoErweitert("AV_UebB") { VariantenNrInReport = 201, ZusatzInfo = BT_BausteinZusatzInfo.Einleitung_1, Abstand = BT_BausteinAbstand.AbstandNach_25 };
                        if (_kopf != null)
                        {
                            _druckInfo.TabellenKopf = _kopf;
                        }
                        if (_fuss != null)
                        {
                            _druckInfo.FussBaustein = _fuss;
                        }
                        _druckInfo.AnGruppeAnhaengen = true;

                        _variablenListe = new List<BT_DruckVarWert>();
                        _variablenListe.Add(new BT_DruckVarWert("RRa", "SHR:"));
                        // Same person choice as for the UR rider, driven by SHRJn.
                        _variablenListe.Add(new BT_DruckVarWert("Wert", _prod.GetSchnellHilfeRenteSHR(_prod.SHRJn(vpHV) ? vpHV : mvpHV).GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Beitragspflichtige_Bonusrente).ToString("N2")));
                        _variablenListe.Add(new BT_DruckVarWert("Strichpunkt", " EUR;"));
                        _druckInfo.VariablenListe = _variablenListe;
                        this.m_variantenListe.Add(_druckInfo);
                    }

                    if (zvRJn == 1)
                    {
                        _druckInfo = new BT_DruckInfoErweitert("AV_UebB") { VariantenNrInReport = 201, ZusatzInfo = BT_BausteinZusatzInfo.Einleitung_1, Abstand = BT_BausteinAbstand.AbstandNach_25 };
                        if (_kopf != null)
                        {
                            _druckInfo.TabellenKopf = _kopf;
                        }
                        if (_fuss != null)
                        {
                            _druckInfo.FussBaustein = _fuss;
                        }
                        _druckInfo.AnGruppeAnhaengen = true;

                        _variablenListe = new List<BT_DruckVarWert>();

                        // The label takes the first rider kind found, in the order R, Ra, Rd, and
                        // falls back to "RR:".
                        if (_prod.RJn(vpHV) || (mvpHV != null && _prod.RJn(mvpHV)))
                        {
                            _variablenListe.Add(new BT_DruckVarWert("RRa", "R:"));
                        }
                        else if (_prod.RaJn(vpHV) || (mvpHV != null && _prod.RaJn(mvpHV)))
                        {
                            _variablenListe.Add(new BT_DruckVarWert("RRa", "Ra:"));
                        }
                        else if (_prod.RdJn(vpHV) || (mvpHV != null && _prod.RdJn(mvpHV)))
                        {
                            _variablenListe.Add(new BT_DruckVarWert("RRa", "Rd:"));
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("RRa", "RR:"));
                        }
                        // When both persons hold such a rider, one value lists both amounts with
                        // their units. For that reason "Strichpunkt" is only ";" here, while the
                        // single-person case adds " EUR;".
                        if (_prod.RraRdRrJn(vpHV) && mvpHV != null && _prod.RraRdRrJn(mvpHV))
                        {
                            BT_ArbeitskraftAbsicherung _buzVp = _prod.GetBuzRenteROderRaOderRd(vpHV);
                            BT_ArbeitskraftAbsicherung _buzMvp = _prod.GetBuzRenteROderRaOderRd(mvpHV);
                            string _wert = "";
                            _wert += _buzVp.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Beitragspflichtige_Bonusrente).ToString("N2");
                            _wert += " EUR für die 1. versicherte Person, bzw. ";
                            _wert += _buzMvp.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Beitragspflichtige_Bonusrente).ToString("N2");
                            _wert += " EUR für die 2. versicherte Person";
                            _variablenListe.Add(new BT_DruckVarWert("Wert", _wert));
                            _variablenListe.Add(new BT_DruckVarWert("Strichpunkt", ";"));
                        }
                        else
                        {
                            // If only the main insured person holds the rider, the RR rider is
                            // used when RrJn holds, and the R/Ra/Rd rider otherwise. Otherwise
                            // only the co-insured person holds it, and their R/Ra/Rd rider is
                            // used.
                            if (_prod.RraRdRrJn(vpHV))
                            {
                                BT_ArbeitskraftAbsicherung _buz = null;
                                if (_prod.RrJn(vpHV))
                                {
                                    _buz = _prod.GetBuzRenteRR(vpHV);
                                }
                                else
                                {
                                    _buz = _prod.GetBuzRenteROderRaOderRd(vpHV);
                                }
                                _variablenListe.Add(new BT_DruckVarWert("Wert", _buz.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Beitragspflichtige_Bonusrente).ToString("N2")));
                            }
                            else
                            {
                                BT_ArbeitskraftAbsicherung _buz = _prod.GetBuzRenteROderRaOderRd(mvpHV);
                                _variablenListe.Add(new BT_DruckVarWert("Wert", _buz.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente, BT_ST_Zahlungsweise.Beitragspflichtige_Bonusrente).ToString("N2")));
                            }
                            _variablenListe.Add(new BT_DruckVarWert("Strichpunkt", " EUR;"));
                        }
                        _druckInfo.VariablenListe = _variablenListe;
                        this.m_variantenListe.Add(_druckInfo);
                    }
                }

                // The closing rider block ends the group opened by the first block. It is always
                // added on this path, even when its table row is removed below.
                _druckInfo = new BT_DruckInfoErweitert("AV_UebC") { VariantenNrInReport = 202, ZusatzInfo = BT_BausteinZusatzInfo.Einleitung_1, Abstand = BT_BausteinAbstand.AbstandNach_25 };
                if (_kopf != null)
                {
                    _druckInfo.TabellenKopf = _kopf;
                }
                if (_fuss != null)
                {
                    _druckInfo.FussBaustein = _fuss;
                }
                _druckInfo.AnGruppeAnhaengen = true;
                _druckInfo.LetzterBausteinInGruppe = true;

                _variablenListe = new List<BT_DruckVarWert>();
                StringBuilder zvs = new StringBuilder();
                // Only riders whose usage is not Bonusrente_10 are counted, since those are shown
                // in the per-rider blocks. Example: three riders with one Bonusrente_10 give 2 and
                // the plural label. A count of 0 leaves the label empty.
                int count = _prod.GetZusatzVersicherungen().Count(z => z.UeberschussverwendungVorLeistung != BT_EnumUeberschussverwendungBasis.Bonusrente_10);
                if (count == 1)
                {
                    zvs.Append("Zusatzversicherung:");
                }
                else if (count > 1)
                {
                    zvs.Append("Zusatzversicherungen:");
                }
                if (_uebBonUndBeitragsabzug && _prod.GetZusatzVersicherungen().Count > 0 && !_prod.RrJn(vpHV))
                {
                    // "sonstige " marks the listed riders as the remaining ones next to the
                    // per-rider bonus blocks. It is not added when the main insured person holds
                    // an RR rider.
                    zvs.Insert(0, "sonstige ");
                }
                _variablenListe.Add(new BT_DruckVarWert("ZVS", zvs.ToString()));
                // 6.1.12 IBSng-3052
                if (zvUrJn2 + zvMJn2 + zvAJn2 + zvUrJn + zvRJn + zvUJn + zvShrJn + zvShrJn2 > 0)
                {
                    if (_uebBonUndBeitragsabzug || (_prod.GetBuzRenteRR(vpHV) != null && _prod.GetBuzRenteRR(vpHV).UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10) ||
                        (_prod.SHRJn(vpHV) && _prod.GetSchnellHilfeRenteSHR(vpHV).UeberschussverwendungVorLeistung != null && _prod.GetSchnellHilfeRenteSHR(vpHV).UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10))
                    {
                        if (_prod.RrJn(vpHV))
                        {
                            _druckInfo.AddDeleteZeile(0, 1);
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("UebZVS3", "Abzug vom Beitrag"));
                        }
                    }
                    else
                    {
                        // Without a bonus-pension condition, the rider text comes from
                        // UeberschussVerwendungVorLeistungZvsAsString with false as its second
                        // argument.
                        _variablenListe.Add(new BT_DruckVarWert("UebZVS3", this.UeberschussVerwendungVorLeistungZvsAsString(_prod, false)));
                    }
                }
                else
                {
                    // Tabelle kommt ganz raus
                    _druckInfo.AddDeleteZeile(0, 1);
                }

                // The last two variables are added on every path through this block, before the
                // list is attached and the block is added.
                _variablenListe.Add(new BT_DruckVarWert("UebZVS", _uebZvs));
                _variablenListe.Add(new BT_DruckVarWert("UebZVS2", _uebZvs2));
                _druckInfo.VariablenListe = _variablenListe;
                this.m_variantenListe.Add(_druckInfo);
            }
        }
    }
}
