/*
 * Builds the print blocks (BT_DruckInfo) for a life-insurance printout. These cover disability
 * protection, contribution-free increases, the BU waiting time, the ErnstfallSchutz supplementary
 * insurance and its table of yearly guaranteed amounts. Methods test product and person
 * conditions, return early when a block does not apply, and otherwise pick a variant and fill its
 * print variables. Each emitted block is appended to m_variantenListe with a table-of-contents
 * entry, either in m_inhaltsverzeichnis or in the list passed by ref. Because the lists are shared
 * and appended to, the order in which callers invoke these methods, and the order of appends
 * inside them, is the print order.
 */
#region using

using System;
using System.Linq;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Dynamik = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dynamik;


#endregion

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region BT000
        /// <summary>
        /// D.ZVS<b>1a</b>.2a/.2b/.2c Ausbildungshilfe/Ausbildungsrente
        /// </summary>
        /// <param name="_prod"></param>
        public void LiefereBausteinBT000_BZVS1a(BT_Produkt _prod)
        {
            // Without ErnstfallSchutz coverage none of the three blocks .2a/.2b/.2c is added.
            if (!_prod.HatNESZ()) return;

            var driBT000_5_2_4 = new BT_DruckInfo("BZVS1a.2a") { VariantenNrInReport = 6030 };
            this.m_inhaltsverzeichnis.Add(driBT000_5_2_4.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            m_variantenListe.Add(driBT000_5_2_4);
            // The variable is reused for .2b and .2c, so the .2a block is kept here; it later
            // becomes the table header of .2c.
            var BT000_5_2_4 = driBT000_5_2_4;
            
            driBT000_5_2_4 = new BT_DruckInfo("BZVS1a.2b") { VariantenNrInReport = 6031 };
            this.m_inhaltsverzeichnis.Add(driBT000_5_2_4.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            m_variantenListe.Add(driBT000_5_2_4);

            driBT000_5_2_4 = new BT_DruckInfo("BZVS1a.2c") { VariantenNrInReport = 6032 };
            driBT000_5_2_4.Abstand = BT_BausteinAbstand.Laenge_5;
            driBT000_5_2_4.ZusatzInfo = BT_BausteinZusatzInfo.KeineZeilenumbruechePHATML;
            // .2c starts with its own empty variable list; the loop adds one nested "ZeileN" entry
            // per year.
            driBT000_5_2_4.VariablenListe = new List<BT_DruckVarWert>();

            int dauerBausteinJahre = 0;
            
            // Takes the first main coverage of this kind that is not the care-supplement variant;
            // this may be null.
            BT_SchwereErkrankungAbsicherung NEszAbsicherung = _prod.Elementarprodukt
                .OfType<BT_SchwereErkrankungAbsicherung>()
                .Where(_p => _p.IstHauptversicherung == true && _p.Auspraegung != BT_ST_SchwereErkrankungAuspraegung.PflegeZusatzbausteinInvalidität)
                .FirstOrDefault();

            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();

            DateTime? vSummeBetrag;
            if (hv.HatGebrochenesVersJahr())
            {
                vSummeBetrag = SucheTerminZuBetragDateTime(
                    _prod,
                    0,
                    BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151,
                    0
                                                          );
            }
            else
            {
                vSummeBetrag = SucheTerminZuBetragDateTime(
                    _prod,
                    0,
                    BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1,
                    null
                                                          );
            }

            // Without that coverage or its term, dauerBausteinJahre stays 0 and the loop below
            // never runs, so NEszAbsicherung is non-null whenever the loop body uses it.
            if (NEszAbsicherung != null
                && NEszAbsicherung.Dauer.LaufzeitJahre != null)
            {
                dauerBausteinJahre = NEszAbsicherung.Dauer.LaufzeitJahre.Value;
            }

            // Runs for years 1 to term minus 1. A 5-year term gives rows Zeile1 to Zeile4; a term
            // of 0 or 1 gives an empty table.
            for (var jahre = 1; jahre < dauerBausteinJahre; jahre++)
            {
                // Each row's date is looked up for year offset jahre. A broken insurance year
                // reads the sum-of-payments entry, and a regular one reads the gross contribution
                // entry.
                if (hv.HatGebrochenesVersJahr())
                {
                    vSummeBetrag = SucheTerminZuBetragDateTime(
                        _prod,
                        jahre,
                        BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151,
                        0
                        );
                }
                else
                {
                    vSummeBetrag = SucheTerminZuBetragDateTime(
                        _prod,
                        jahre,
                        BT_EnumLeistungsArtVerlaufEintragBasis.BruttobeitragGemaess_1,
                        null
                        );
                }

                var varW = new List<BT_DruckVarWert>();
                // The lookup is expected to find a date for every year; Value is read without a
                // null check.
                varW.Add(new BT_DruckVarWert("Datum", vSummeBetrag.Value.ToString("dd.MM.yyyy")));
                // An amount is printed only while the contract start year plus jahre is within the
                // coverage's end year. For example, with an end three years after the start, rows
                // 1 to 3 get an amount and later rows stay blank.
                if (hv.Beginn_DateTime.HasValue
                    && NEszAbsicherung.Ablauf_DateTime.HasValue
                    && (hv.Beginn_DateTime.Value.Year + jahre) <= NEszAbsicherung.Ablauf_DateTime.Value.Year)
                {
                    // GarantierteKapitalabfindung returns the string "NULL" when there is no
                    // amount, which is printed as an empty cell.
                    varW.Add(GarantierteKapitalabfindung(NEszAbsicherung, jahre, vSummeBetrag) != "NULL"
                            ? new BT_DruckVarWert("VSumme", GarantierteKapitalabfindung(NEszAbsicherung, jahre, vSummeBetrag))
                            : new BT_DruckVarWert("VSumme", ""));
                }
                else
                {
                    varW.Add(new BT_DruckVarWert("VSumme", ""));
                }

                // Each row is a single variable whose value is the list of that row's Datum and
                // VSumme.
                driBT000_5_2_4.VariablenListe.Add(new BT_DruckVarWert("Zeile" + jahre, varW));
            }

            // Points .2c at the .2a block as its header.
            driBT000_5_2_4.TabellenKopf = BT000_5_2_4;
            
            // Appended after .2a and .2b so the header blocks precede the table in print order.
            this.m_inhaltsverzeichnis.Add(driBT000_5_2_4.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            m_variantenListe.Add(driBT000_5_2_4);
        }
        #endregion

        #region BT005
        /// <summary>
        /// D.BUZ<b>2</b>.1/.2/.4/.5 Beitragsfreie Erhöhung(en) (Bp)
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_mInhaltsverzeichnis"></param>
        public void AnhaengenBausteinDBuz2(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            BT_Person versPerson = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person mitVersPerson = _prod.GetMitVersichertePersonHV(PartnerListe);
            bool istPerson = false;

            // The block applies if either the insured person or, when present, the co-insured
            // person has Bp; otherwise the method returns at the check below.
            if (_prod.BpJn(versPerson))
            {
                istPerson = true;
            }

            if (mitVersPerson != null && _prod.BpJn(mitVersPerson))
            {
                istPerson = true;
            }

            if (!istPerson) return;

            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            BT_Dynamik dB = hv.Dynamik.FirstOrDefault();

            var varW = new List<BT_DruckVarWert>();
            BT_DruckInfo drTuin;
            // Pupil or student BU selects .5/.4, all others .2/.1; within each pair, a Basisrente
            // product gets the lower number.
            if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
            {
                if (!_prod.IstBasisRente())
                {
                    drTuin = new BT_DruckInfo("D.BUZ2.5") { VariantenNrInReport = 5013 };
                }
                else
                {
                    drTuin = new BT_DruckInfo("D.BUZ2.4") { VariantenNrInReport = 5012 };
                }
            }
            else
            {
                if (!_prod.IstBasisRente())
                {
                    drTuin = new BT_DruckInfo("D.BUZ2.2") { VariantenNrInReport = 5011 };
                }
                else
                {
                    drTuin = new BT_DruckInfo("D.BUZ2.1") { VariantenNrInReport = 5010 };
                }
            }

            // Both print values come from the first Dynamik entry of the main insurance, and only
            // when its end date and rate are set.
            if (dB != null
                && dB.Ablauf_DateTime != null
                && dB.Wert != null)
            {
                // Employee-insurance dynamics always print 5 %. Percent or unpriced dynamics also
                // print 5 % when the stored rate is 0 or 5.
                if (hv.HatDynamikAngestelltenversicherung()
                    || ((hv.HatDynamikProzent() || hv.HatDynamikOhneBerechnung())
                    && (dB.Wert.Value == 0M || dB.Wert.Value == 5M)))
                {
                    varW.Add(new BT_DruckVarWert("ErhoeProz", "5 %."));
                }
                else
                {
                    // Any other rate is capped at 10 and shown with one decimal in the current
                    // culture, so 12 prints as 10 and 3 as 3. Each has one decimal place, plus "
                    // %.".
                    varW.Add(new BT_DruckVarWert("ErhoeProz", Math.Min(dB.Wert.Value, 10).ToString("N1") + " %."));
                }
                varW.Add(new BT_DruckVarWert("AblaufHV", dB.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + "."));
            }
            else
            {
                // A missing Dynamik, end date or rate puts a visible error marker into both
                // variables instead of skipping the block.
                varW.Add(new BT_DruckVarWert("AblaufHV", "<Dynamik fehlerhaft>"));
                varW.Add(new BT_DruckVarWert("ErhoeProz", "<Dynamik fehlerhaft>"));
            }

            // This entry is visible and goes to the list passed in, not to m_inhaltsverzeichnis.
            _mInhaltsverzeichnis.Add(drTuin.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Beitragsfreie Erhöhungen (Bp)", EintragAnzeigen = true });
            drTuin.VariablenListe = varW;
            m_variantenListe.Add(drTuin);
        }
        #endregion

        #region BT005
        /// <summary>
        /// D.BUZ<b>1</b>.1 - . 2a/b - D.BUZ<b>1</b>.4 - D.BUZ1.5a/<b>b</b>/<b>c</b> - D.BUZ1.6a<b>b</b> Berufsunfähigkeitsabsicherung
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_mInhaltsverzeichnis"></param>
        public void AnhaengenBausteinDBuz1(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            BT_Elementarprodukt hv = _prod.GetHauptVersicherung();
            IEnumerable<BT_ArbeitskraftAbsicherung> BuzVertragsteil;
            // Premium BU looks only for a main Premium-BU coverage; otherwise any KomfortBU
            // coverage counts, main insurance or not.
            if (hv.IstPremiumBU())
            {
                BuzVertragsteil = _prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU && _ep.IstHauptversicherung == true);
            }
            else
            {
                BuzVertragsteil = _prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_ep => _ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU);
            }
            // No matching coverage, or a pupil or student BU, means no D.BUZ1 blocks at all.
            if (!BuzVertragsteil.Any())
                return;

            if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                return;
            // After the Any() check this is non-null, so the later IstBuzC/IstComfortBU calls have
            // a coverage to test.
            BT_ArbeitskraftAbsicherung BuzBaustein = BuzVertragsteil.FirstOrDefault();

            // The first matching case wins, in this order: Basisrente outside Nbl (1.1),
            // Zulagenrente (1.4), Premium BU with Sbu (1.5a), Nbl DU clause (1.6a), and otherwise
            // 1.2a.
            BT_DruckInfo drBuz1;
            if (_prod.IstBasisRente() && !_prod.IstNbl())
            {
                drBuz1 = new BT_DruckInfo("D.BUZ1.1") { VariantenNrInReport = 5000 };
            }
            else if (_prod.IstZulagenRente())
            {
                drBuz1 = new BT_DruckInfo("D.BUZ1.4") { VariantenNrInReport = 5003 };
            }
            else if (_prod.GetHauptVersicherung().IstPremiumBU() && _prod.IstSbu())
            {
                drBuz1 = new BT_DruckInfo("D.BUZ1.5a") { VariantenNrInReport = 5004 };
            }
            else if (BuzBaustein != null
                    && _prod.IstNblDUKlausel(BuzBaustein))
            {
                drBuz1 = new BT_DruckInfo("D.BUZ1.6a") { VariantenNrInReport = 5008 };
            }
            else
            {
                drBuz1 = new BT_DruckInfo("D.BUZ1.2a") { VariantenNrInReport = 5001 };
            }
            // The opening block carries the text variable BT005_Z5 and a visible heading built
            // from the insured person's Z4 text.
            drBuz1.VariablenListe.Add(new BT_DruckVarWert("BT005_Z5", LiefereTextVariableBt005_Z5(_prod)));
            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            string inh = "Berufsunfähigkeitsabsicherung ("
                         + LiefereTextVariableBt005_Z4(_prod, vp)
                         + ")";
            _mInhaltsverzeichnis.Add(drBuz1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = inh, EintragAnzeigen = true });
            m_variantenListe.Add(drBuz1);
            // Follow-up blocks with spacing Laenge_6 are chosen here independently of the opening
            // choice. Premium BU adds 1.5b and 1.5c, and an Nbl DU clause adds 1.6b. Otherwise
            // only non-Basis, non-Zulagen products add 1.2b.
            if (_prod.GetHauptVersicherung().IstPremiumBU())
            {
                drBuz1 = new BT_DruckInfo("D.BUZ1.5b") { VariantenNrInReport = 5007, Abstand = BT_BausteinAbstand.Laenge_6 };
                _mInhaltsverzeichnis.Add(drBuz1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(drBuz1);

                drBuz1 = new BT_DruckInfo("D.BUZ1.5c") { VariantenNrInReport = 5015, Abstand = BT_BausteinAbstand.Laenge_6 };
                _mInhaltsverzeichnis.Add(drBuz1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(drBuz1);
            }
            else if (BuzBaustein != null
                    && _prod.IstNblDUKlausel(BuzBaustein))
            {
                drBuz1 = new BT_DruckInfo("D.BUZ1.6b") { VariantenNrInReport = 5016, Abstand = BT_BausteinAbstand.Laenge_6 };
                _mInhaltsverzeichnis.Add(drBuz1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(drBuz1);
            }
            else if (!_prod.IstBasisRente()
                && !_prod.IstZulagenRente())
            {
                drBuz1 = new BT_DruckInfo("D.BUZ1.2b") { VariantenNrInReport = 5002, Abstand = BT_BausteinAbstand.Laenge_6 };
                _mInhaltsverzeichnis.Add(drBuz1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(drBuz1);
            }
            // Nbl products with BuzC or ComfortBU coverage add D.BUZ1a.1 after the blocks above.
            if (_prod.IstNbl())
            {
                if (BuzBaustein.IstBuzC() || BuzBaustein.IstComfortBU())
                {
                    drBuz1 = new BT_DruckInfo("D.BUZ1a.1") { VariantenNrInReport = 5005 };
                    _mInhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                    m_variantenListe.Add(drBuz1);
                }
            }
            // An Nbl DU clause also adds D.BUZ1b.1, placed last in this method's output.
            if (BuzBaustein != null
                    && _prod.IstNblDUKlausel(BuzBaustein))
            {
                drBuz1 = new BT_DruckInfo("D.BUZ1b.1") { VariantenNrInReport = 5006 };
                _mInhaltsverzeichnis.Add(new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(drBuz1);
            }
        }
        #endregion
        #region BT005
        /// <summary>
        /// D.<b>BUZ3</b>.1 - . 3a - Muster1 - D.BUZ<b>1</b>.4 - D.BUZ1.5a/<b>b</b>/<b>c</b> - D.BUZ1.6a<b>b</b> Berufsunfähigkeitsabsicherung
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_person"></param>
        /// <param name="_mInhaltsverzeichnis"></param>
        public void AnhaengenBausteinDBuz3(BT_Produkt _prod, BT_Person _person, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // Only Zulagenrente products with BuzC coverage for insuredPerson get the waiting-time
            // block.
            if (!(_prod.HatBuzC(insuredPerson)
                && _prod.IstZulagenRente()))
                return;

            BT_ArbeitskraftAbsicherung unfBA = null;
            // The check runs on _prod, but the coverage used is read from _hvProd for the same
            // person.
            if (_prod.GetBuzRenteRR(_person) != null)
            {
                unfBA = _hvProd.GetBuzRenteRR(_person);
            }

            if (unfBA != null
                && unfBA.Wartezeit != null)
            {
                // A waiting time of at least one year adds D.BUZ3.1 with a visible heading; zero
                // or unset years add nothing.
                if (unfBA.Wartezeit.LaufzeitJahre.HasValue && unfBA.Wartezeit.LaufzeitJahre.Value > 0)
                {
                    BT_DruckInfo driBuz3_1 = new BT_DruckInfo("D.BUZ3.1") { VariantenNrInReport = 5020, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Wartezeit bei der Berufsunfähigkeitsabsicherung", EintragAnzeigen = true } };
                    _mInhaltsverzeichnis.Add(driBuz3_1.Inhaltsverzeichnis);
                    m_variantenListe.Add(driBuz3_1);
                }
            }
        }
        #endregion

        #region BT005
        /// <summary>
        /// D.ZVS<b>1</b>.1/.2 EU Zusatzversicherung/Zusatzversicherung für Dynamik
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_mInhaltsverzeichnis"></param>
        public void AnhaengenBausteinDZvs1(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            bool istPerson = false;

            BT_Person versPerson = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person mitVersPerson = _prod.GetMitVersichertePersonHV(PartnerListe);

            if (_prod.HatEuz(versPerson) || _prod.UBJn(versPerson))
            {
                istPerson = true;
            }

            if (mitVersPerson != null)
            {
                if (_prod.HatEuz(mitVersPerson) || _prod.UBJn(mitVersPerson))
                {
                    istPerson = true;
                }
            }
        }
        #endregion

        #region BT005
        /// <summary>
        /// D.NESZ<b>1</b>.1 - .a/.b/.c/.d/E ErnstfallSchutz-Zusatzversicherung
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_mInhaltsverzeichnis"></param>
        public void AnhaengenBausteinDNESZ1(BT_Produkt _prod, ref List<BT_Inhaltsverzeichnis> _mInhaltsverzeichnis)
        {
            // Without ErnstfallSchutz coverage nothing is appended.
            if (!_prod.HatNESZ())
            {
                return;
            }

            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            // All six blocks are built first. Only 1.1 and .a show a table-of-contents entry, and
            // .b to .E use the short spacing Laenge_1 with hidden entries.
            BT_DruckInfo driNESZ1_1 = new BT_DruckInfo("D.NESZ1.1") { VariantenNrInReport = 5040, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "MUSTER ErnstfallSchutz-Zusatzversicherung", EintragAnzeigen = true } };
            BT_DruckInfo driNESZ1_a = new BT_DruckInfo("D.NESZ1.a") { VariantenNrInReport = 5041, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "Leistungsmerkmale der MUSTER ErnstfallSchutz-Zusatzversicherung", EintragAnzeigen = true } };
            BT_DruckInfo driNESZ1_b = new BT_DruckInfo("D.NESZ1.b") { VariantenNrInReport = 5042, Abstand = BT_BausteinAbstand.Laenge_1, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false } };
            BT_DruckInfo driNESZ1_c = new BT_DruckInfo("D.NESZ1.c") { VariantenNrInReport = 5043, Abstand = BT_BausteinAbstand.Laenge_1, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false } };
            BT_DruckInfo driNESZ1_d = new BT_DruckInfo("D.NESZ1.d") { VariantenNrInReport = 5044, Abstand = BT_BausteinAbstand.Laenge_1, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false } };
            BT_DruckInfo driNESZ1_e = new BT_DruckInfo("D.NESZ1.E") { VariantenNrInReport = 5045, Abstand = BT_BausteinAbstand.Laenge_1, Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Inhalt = "", EintragAnzeigen = false } };

            // The heading block goes to the list passed in, while .a to .E go to
            // m_inhaltsverzeichnis.
            _mInhaltsverzeichnis.Add(driNESZ1_1.Inhaltsverzeichnis);
            m_variantenListe.Add(driNESZ1_1);

            // Called after the heading and before .a, so whatever these methods append to the
            // shared lists prints between them.
            LiefereBausteinBT304_D4();

            LiefereBausteinBT304_D1();

            // .a to .E are appended in fixed order, which is their print order.
            this.m_inhaltsverzeichnis.Add(driNESZ1_a.Inhaltsverzeichnis);
            m_variantenListe.Add(driNESZ1_a);

            this.m_inhaltsverzeichnis.Add(driNESZ1_b.Inhaltsverzeichnis);
            m_variantenListe.Add(driNESZ1_b);

            this.m_inhaltsverzeichnis.Add(driNESZ1_c.Inhaltsverzeichnis);
            m_variantenListe.Add(driNESZ1_c);

            this.m_inhaltsverzeichnis.Add(driNESZ1_d.Inhaltsverzeichnis);
            m_variantenListe.Add(driNESZ1_d);

            this.m_inhaltsverzeichnis.Add(driNESZ1_e.Inhaltsverzeichnis);
            m_variantenListe.Add(driNESZ1_e);
        }
        #endregion
    }
}
