/*
 * Builds the BT014 print blocks. Each LiefereBausteinBT014_* method picks one or more BT_DruckInfo
 * variants from the product's Auslagerung setup and the insured person's status. It fills their
 * placeholder values and appends them to the shared m_variantenListe, so the order of the calls is
 * the print order. The group flags (ErsterBausteinInGruppe, LetzterBausteinInGruppe,
 * AnGruppeAnhaengen) tie neighbouring entries together, and A3 closes a group on whatever entry
 * ends up last. Dates print as dd.MM.yyyy and amounts in current-culture N2, and missing data
 * prints as an empty string or a marker text.
 */
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// Adds exactly one 14_A2 variant, chosen by whether TALDAZA is balance-sheet form.
        /// _taldaza picks which transfer checks and which strategy text apply, and _anhaengen goes
        /// straight to AnGruppeAnhaengen so the block can join the preceding group.
        /// </summary>
        public void LiefereBausteinBT014_A2(BT_Produkt _prod, bool _taldaza, bool _anhaengen = false)
        {
            BT_DruckInfo variante;
            var zusage = _prod.BAV.Zusage;

            if (_prod.IstTaldazaBilanzfoermig())
            {
                variante = new BT_DruckInfo("14_A2.1")
                {
                    VariantenNrInReport = 1005,Abstand = BT_BausteinAbstand.Standard
                };
            }
            else
            {
                variante = new BT_DruckInfo("14_A2.2")
                {
                    VariantenNrInReport = 1006,Abstand = BT_BausteinAbstand.Standard
                };
            }

            variante.AnGruppeAnhaengen = _anhaengen;

            var varWerte = new List<BT_DruckVarWert>();

            // A missing main insurance and a missing start date both give an empty VersBeg rather
            // than an exception.
            if (_prod.GetHauptVersicherung() != null && _prod.GetHauptVersicherung().Beginn_DateTime.HasValue)
            {
                varWerte.Add(new BT_DruckVarWert("VersBeg",
                                                 _prod.GetHauptVersicherung().Beginn_DateTime.Value.ToString(
                                                     "dd.MM.yyyy")));
            }
            else
            {
                varWerte.Add(new BT_DruckVarWert("VersBeg",string.Empty));
            }

            varWerte.Add(new BT_DruckVarWert("BT000_100_A15",m_lebenDruck.LiefereVariableBT000_100_A15(_prod)));

            if (!_taldaza)
            {
                varWerte.Add(new BT_DruckVarWert("Kapitalanlagestrategie","Rückdeckungsvariante"));
            }
            else
            {
                varWerte.Add(new BT_DruckVarWert("Kapitalanlagestrategie","Kapitalanlagestrategie"));
            }

            // The description grows to at most three lines in a fixed order: retirement,
            // disability, survivors. A newline goes in only when text already precedes it, and a
            // null Auslagerung or no matching transfer leaves it empty. Example: retirement and
            // survivor transfers, no disability, deferred start gives 'aufgeschobene lebenslange
            // Altersrente\nAnwartschaft auf lebenslange Hinterbliebenenrente'.
            var leistBeschreibung = string.Empty;

            // Each benefit line appears only when a transfer of that risk is present for the
            // chosen funding path: the RALDATOR checks (PS or FS) when _taldaza is false, the TALDAZA check (PS
            // only) when it is true.
            if (zusage.Auslagerung != null && ((zusage.Auslagerung.HatUebertragungPsAlterRaldator() ||
                                                zusage.Auslagerung.HatUebertragungFsAlterRaldator()) && !_taldaza ||
                                               (zusage.Auslagerung.HatUebertragungPsAlterTaldaza()) && _taldaza))
            {
                // Without a main insurance this check is false, so the deferred pension wording is
                // used.
                if (_prod.GetHauptVersicherung() != null && _prod.GetHauptVersicherung().IstSofortbeginnendeRente())
                {
                    leistBeschreibung += "sofortbeginnende lebenslange Altersrente";
                }
                else
                {
                    leistBeschreibung += "aufgeschobene lebenslange Altersrente";
                }
            }

            if (zusage.Auslagerung != null && ((zusage.Auslagerung.HatUebertragungPsInvalidenRaldator() ||
                                                zusage.Auslagerung.HatUebertragungFsInvalidenRaldator()) && !_taldaza ||
                                               (zusage.Auslagerung.HatUebertragungPsInvalidenTaldaza()) && _taldaza))
            {
                // The blank check keeps a leading newline out when the retirement line was not
                // added.
                if (!string.IsNullOrWhiteSpace(leistBeschreibung))
                {
                    leistBeschreibung += "\n";
                }

                // The wording depends only on whether TALDAZA funding exists, not on _taldaza.
                if (zusage.Auslagerung.FinanzierungTaldaza != null)
                {
                    leistBeschreibung += "Anwartschaft auf Invalidenrente";
                }
                else
                {
                    leistBeschreibung += "Anwartschaft auf abgekürzte Berufsunfähigkeitsrente";
                }
            }

            if (zusage.Auslagerung != null && ((zusage.Auslagerung.HatUebertragungPsWitwenRaldator() ||
                                                zusage.Auslagerung.HatUebertragungFsWitwenRaldator()) && !_taldaza ||
                                               (zusage.Auslagerung.HatUebertragungPsWitwenTaldaza()) && _taldaza))
            {
                if (!string.IsNullOrWhiteSpace(leistBeschreibung))
                {
                    leistBeschreibung += "\n";
                }

                leistBeschreibung += "Anwartschaft auf lebenslange Hinterbliebenenrente";
            }

            varWerte.Add(new BT_DruckVarWert("LeistBeschreibung",leistBeschreibung));

            varWerte.Add(new BT_DruckVarWert("BT014_Z5",LiefereVariableBT014_Z5(_prod)));

            // Like the start date above, a missing main insurance prints an empty tariff.
            varWerte.Add(new BT_DruckVarWert("Tarif",
                                             _prod.GetHauptVersicherung() != null
                                                 ? _prod.GetHauptVersicherung().Bezeichnung
                                                 : string.Empty));
            // Z7 gets _taldaza unchanged, while KalkZins below gets its inverse.
            varWerte.Add(new BT_DruckVarWert("BT014_Z7",LiefereVariableBT014_Z7(_prod,_taldaza)));
            // The interest flag is the inverse of _taldaza.
            varWerte.Add(new BT_DruckVarWert("KalkZins",LiefereKalkulationszins(_prod,!_taldaza)));
            variante.VariablenListe = varWerte;
            // The filled list is attached above, so the variant enters m_variantenListe with all
            // its values.
            m_variantenListe.Add(variante);
        }

        /// <summary>
        /// Adds at most one group-opening 14_A3 variant, then calls BT014_Z23 for Rente,
        /// ausgeschieden and aktiv in that order. It then marks the list's last entry as the end of
        /// the group.
        /// </summary>
        public void LiefereBausteinBT014_A3(BT_Produkt _prod,BT_Produkt _raldator)
        {
            BT_DruckInfo variante = null;
            var zusage = _prod.BAV.Zusage;

            var person = _prod.GetVersichertePersonHV(PartnerListe);

            // Rentner status wins first. Only for other persons does past or future service
            // outsourcing matter, and then a variant is made only for the listed Berufsstatus or
            // for a person who IstAusgeschiedener. Anyone else, or anyone without such
            // outsourcing, gets no variant here.
            if (person.HatStatusRentner())
            {
                variante = new BT_DruckInfo("14_A3.2")
                {
                    VariantenNrInReport = 1011,Abstand = BT_BausteinAbstand.Standard
                };
            }
            else if (_prod.BAV.Zusage.Auslagerung != null &&
                     (_prod.BAV.Zusage.Auslagerung.HatAuslagerungPastService() ||
                      _prod.BAV.Zusage.Auslagerung.HatAuslagerungFutureService()))
            {
                if (person.GetBerufsstatus() == BT_ST_Berufsstatus.fgfuehrungskraftohnearbeitnehmer)
                {
                    variante = new BT_DruckInfo("14_A3.3")
                    {
                        VariantenNrInReport = 1012,Abstand = BT_BausteinAbstand.Standard
                    };
                }
                else if (person.IstAusgeschiedener())
                {
                    variante = new BT_DruckInfo("14_A3.1")
                    {
                        VariantenNrInReport = 1010,Abstand = BT_BausteinAbstand.Standard
                    };
                }
            }

            // A chosen variant both opens a new group and is attached to what precedes it.
            if (variante != null)
            {
                variante.ErsterBausteinInGruppe = true;
                variante.AnGruppeAnhaengen = true;
                m_variantenListe.Add(variante);
            }

            LiefereVariableBT014_Z23(_prod,BT_ST_Versorgungsart.Rente,true);
            LiefereVariableBT014_Z23(_prod,BT_ST_Versorgungsart.ausgeschieden,true);
            LiefereVariableBT014_Z23(_prod,BT_ST_Versorgungsart.aktiv,true);

            // Last() takes the current end of the list, whether it was added here, by the Z23
            // calls, or by an earlier block when nothing was added here. The list must hold at
            // least one entry at this point, or Last() throws InvalidOperationException.
            var lastVariante = m_variantenListe.Last();

            if (lastVariante != null)
            {
                lastVariante.LetzterBausteinInGruppe = true;
            }
        }

        /// <summary>
        /// Adds two 14_A4 variants around three BT014_Z22 calls: an 'a' variant before them and a
        /// 'b' variant after. Both are picked by the same rules, so they share a number, e.g. 4.5a
        /// and 4.5b, and only the 'b' variant gets placeholder values.
        /// </summary>
        public void LiefereBausteinBT014_A4(BT_Produkt _prod,BT_Produkt _raldator,bool _anhaengen = false)
        {
            BT_DruckInfo variante;
            var zusage = _prod.BAV.Zusage;

            var person = _prod.GetVersichertePersonHV(PartnerListe);

            // The selection runs in this order. Rentner first, split by TALDAZA funding, then by a
            // RALDATOR Zusageform of beitragsorientiertendgehalt, else 4.2. Then both outsourcings
            // wanted gives 4.7, RALDATOR only gives 4.5, and anything else gives 4.4. For Rentner,
            // zusage.Auslagerung must be set, and without TALDAZA funding _raldator must be set
            // too, since both are dereferenced.
            if (person.HatStatusRentner())
            {
                if (zusage.Auslagerung.FinanzierungTaldaza != null)
                {
                    variante = new BT_DruckInfo("14_A4.1a")
                    {
                        VariantenNrInReport = 1020,Abstand = BT_BausteinAbstand.Standard
                    };
                }
                else if (_raldator.BAV.Zusageform == BT_ST_Zusageform.beitragsorientiertendgehalt)
                {
                    variante = new BT_DruckInfo("14_A4.3a")
                    {
                        VariantenNrInReport = 1022,Abstand = BT_BausteinAbstand.Standard
                    };
                }
                else
                {
                    variante = new BT_DruckInfo("14_A4.2a")
                    {
                        VariantenNrInReport = 1021,Abstand = BT_BausteinAbstand.Standard
                    };
                }
            }
            else if (_prod.IstTaldazaAuslagerungGewuenscht() && _prod.IstRaldatorAuslagerungGewuenscht())
            {
                variante = new BT_DruckInfo("14_A4.7a")
                {
                    VariantenNrInReport = 1026,Abstand = BT_BausteinAbstand.Standard
                };
            }
            else if (_prod.IstRaldatorAuslagerungGewuenscht())
            {
                variante = new BT_DruckInfo("14_A4.5a")
                {
                    VariantenNrInReport = 1024,Abstand = BT_BausteinAbstand.Standard
                };
            }
            else
            {
                variante = new BT_DruckInfo("14_A4.4a")
                {
                    VariantenNrInReport = 1023,Abstand = BT_BausteinAbstand.Standard
                };
            }

            // The same _anhaengen value is set on the 'a' variant, passed to each Z22 call and set
            // again on the 'b' variant.
            variante.AnGruppeAnhaengen = _anhaengen;
            m_variantenListe.Add(variante);

            LiefereVariableBT014_Z22(_prod,_raldator,BT_ST_Versorgungsart.Rente,_anhaengen);
            LiefereVariableBT014_Z22(_prod,_raldator,BT_ST_Versorgungsart.ausgeschieden,_anhaengen);
            LiefereVariableBT014_Z22(_prod,_raldator,BT_ST_Versorgungsart.aktiv,_anhaengen);

            // This repeats the chain above with the 'b' numbers. A change to one chain must be
            // mirrored in the other to keep the pairs matched.
            if (person.HatStatusRentner())
            {
                if (zusage.Auslagerung.FinanzierungTaldaza != null)
                {
                    variante = new BT_DruckInfo("14_A4.1b")
                    {
                        VariantenNrInReport = 1200,Abstand = BT_BausteinAbstand.Standard
                    };
                }
                else if (_raldator.BAV.Zusageform == BT_ST_Zusageform.beitragsorientiertendgehalt)
                {
                    variante = new BT_DruckInfo("14_A4.3b")
                    {
                        VariantenNrInReport = 1202,Abstand = BT_BausteinAbstand.Standard
                    };
                }
                else
                {
                    variante = new BT_DruckInfo("14_A4.2b")
                    {
                        VariantenNrInReport = 1201,Abstand = BT_BausteinAbstand.Standard
                    };
                }
            }
            else if (_prod.IstTaldazaAuslagerungGewuenscht() && _prod.IstRaldatorAuslagerungGewuenscht())
            {
                variante = new BT_DruckInfo("14_A4.7b")
                {
                    VariantenNrInReport = 1206,Abstand = BT_BausteinAbstand.Standard
                };
            }
            else if (_prod.IstRaldatorAuslagerungGewuenscht())
            {
                variante = new BT_DruckInfo("14_A4.5b")
                {
                    VariantenNrInReport = 1204,Abstand = BT_BausteinAbstand.Standard
                };
            }
            else
            {
                variante = new BT_DruckInfo("14_A4.4b")
                {
                    VariantenNrInReport = 1203,Abstand = BT_BausteinAbstand.Standard
                };
            }

            var varWerte = new List<BT_DruckVarWert>();
            variante.VariablenListe = varWerte;

            // The TALDAZA values are added only when TALDAZA outsourcing is wanted. In
            // non-balance-sheet form the main insurance's dates are read, so a main insurance must
            // exist then.
            if (_prod.IstTaldazaAuslagerungGewuenscht())
            {
                var eProd = _prod.GetHauptVersicherung();

                varWerte.Add(new BT_DruckVarWert("BT014_Z8a",LiefereVariableBT014_Z8a(_prod)));

                varWerte.Add(new BT_DruckVarWert("BT014_Z8",LiefereVariableBT014_Z8(_prod)));

                // A null single premium prints '<nicht vorhanden>'. Otherwise N2 uses the current
                // culture, e.g. 1234.5 prints as '1.234,50 EUR' under a German culture.
                var einmalbeitrag = GetEinmalbeitragTaldaza(_prod);

                if (einmalbeitrag.HasValue)
                {
                    varWerte.Add(new BT_DruckVarWert("BeitragTALDAZA",einmalbeitrag.Value.ToString("N2") + " EUR"));
                }
                else
                {
                    varWerte.Add(new BT_DruckVarWert("BeitragTALDAZA","<nicht vorhanden>"));
                }

                // In balance-sheet form both BeginnTALDAZA and RenBegTALDAZA take the transfer
                // date, so they print the same value. Otherwise they use the main insurance's
                // start and end dates.
                var beginnTaldaza = (_prod.IstTaldazaBilanzfoermig())
                    ? zusage.Auslagerung.GetUebertragungstermin()
                    : eProd.Beginn_DateTime;

                if (beginnTaldaza.HasValue)
                {
                    varWerte.Add(new BT_DruckVarWert("BeginnTALDAZA",beginnTaldaza.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    varWerte.Add(new BT_DruckVarWert("BeginnTALDAZA","<nicht vorhanden>"));
                }

                var endeTaldaza = (_prod.IstTaldazaBilanzfoermig())
                    ? zusage.Auslagerung.GetUebertragungstermin()
                    : eProd.Ablauf_DateTime;

                if (endeTaldaza.HasValue)
                {
                    varWerte.Add(new BT_DruckVarWert("RenBegTALDAZA",endeTaldaza.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    varWerte.Add(new BT_DruckVarWert("RenBegTALDAZA","<nicht vorhanden>"));
                }
            }

            // These three placeholders always get a literal '?', whichever branch ran.
            varWerte.Add(new BT_DruckVarWert("BeitragTALDAZA2","?"));
            varWerte.Add(new BT_DruckVarWert("BeginnTALDAZA2","?"));
            varWerte.Add(new BT_DruckVarWert("RenBegTALDAZA2","?"));

            // The RALDATOR values are only added when an RALDATOR product is passed; otherwise the
            // template's RALDATOR placeholders get no value.
            if (_raldator != null)
            {
                // The RALDATOR main insurance is used without a null check, so a passed RALDATOR
                // product must have one.
                var eProdRaldator = _raldator.GetHauptVersicherung();

                varWerte.Add(new BT_DruckVarWert("BeitragRALDATOR",
                                                 _raldator.Get_Bruttobeitrag().ToString("N2") + " EUR"));

                if (eProdRaldator.Beginn_DateTime.HasValue)
                {
                    varWerte.Add(new BT_DruckVarWert("BeginnRALDATOR",
                                                     eProdRaldator.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    varWerte.Add(new BT_DruckVarWert("BeginnRALDATOR","<nicht vorhanden>"));
                }
                if (eProdRaldator.Ablauf_DateTime.HasValue)
                {
                    varWerte.Add(new BT_DruckVarWert("RenBegRALDATOR",
                                                     eProdRaldator.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    varWerte.Add(new BT_DruckVarWert("RenBegRALDATOR","<nicht vorhanden>"));
                }
                varWerte.Add(new BT_DruckVarWert("BT000_Z8",
                                                 BT_EnumToString.Zahlweise(_raldator.GetZahlweise())));
            }

            // The 'b' variant is appended last, after all entries the Z22 calls may have added.
            variante.AnGruppeAnhaengen = _anhaengen;
            m_variantenListe.Add(variante);
        }

        /// <summary>
        /// Adds up to two 14_A5 variants, all with KeinAbstand: a TALDAZA one, picked by investment
        /// strategy, and a RALDATOR one. When neither outsourcing is wanted, nothing is added.
        /// </summary>
        public void LiefereBausteinBT014_A5(BT_Produkt _prod,BT_Produkt _raldator,bool _anhaengen = false)
        {
            BT_DruckInfo variante;
            var zusage = _prod.BAV.Zusage;

            // The TALDAZA and RALDATOR blocks are independent, so both can be added, TALDAZA first.
            if (_prod.IstTaldazaAuslagerungGewuenscht())
            {
                ResetUeberschuesse(_prod);
                // Strategies erweitert and kapitalgarantiert give 14_A5.4, and any other gives
                // 14_A5.1. FinanzierungTaldaza is dereferenced directly, so a product that wants
                // TALDAZA outsourcing must carry it.
                if (zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.erweitert
                    || zusage.Auslagerung.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.kapitalgarantiert)
                {
                    variante = new BT_DruckInfo("14_A5.4")
                    {
                        VariantenNrInReport = 1032,Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                }
                else
                {
                    variante = new BT_DruckInfo("14_A5.1")
                    {
                        VariantenNrInReport = 1030,Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                }

                variante.AnGruppeAnhaengen = _anhaengen;
                variante.VariablenListe.Add(new BT_DruckVarWert("BT014_Z5",LiefereVariableBT014_Z5(_prod)));
                variante.VariablenListe.Add(new BT_DruckVarWert("BT014_Z7",
                                                                LiefereVariableBT014_Z7(_prod,true)));
                // The Z7 flag true and KalkZins flag false match what A2 passes with _taldaza
                // true. A null Gesamtzins prints as zero in N2 form.
                variante.VariablenListe.Add(new BT_DruckVarWert("KalkZins",LiefereKalkulationszins(_prod,false)));
                variante.VariablenListe.Add(new BT_DruckVarWert("GesZins",
                                                                (Gesamtzins(false,false) ?? 0m).ToString("N2")));
                // Balance-sheet form names the main insurance's tariff; otherwise the product's
                // own name is printed.
                if (_prod.IstTaldazaBilanzfoermig())
                {
                    variante.VariablenListe.Add(new BT_DruckVarWert("Tarif",_prod.GetHauptVersicherung().Bezeichnung));
                }
                else
                {
                    variante.VariablenListe.Add(new BT_DruckVarWert("Tarif",_prod.Bezeichnung));
                }
                m_variantenListe.Add(variante);
            }
            if (_prod.IstRaldatorAuslagerungGewuenscht())
            {
                variante = new BT_DruckInfo("14_A5.2")
                {
                    VariantenNrInReport = 1031,Abstand = BT_BausteinAbstand.KeinAbstand
                };

                variante.AnGruppeAnhaengen = _anhaengen;
                // Both values are read from _raldator, so it must be non-null whenever RALDATOR
                // outsourcing is wanted.
                variante.VariablenListe.Add(new BT_DruckVarWert("BT014_Z6",LiefereVariableBT014_Z6(_raldator)));
                variante.VariablenListe.Add(new BT_DruckVarWert("Tarif",_raldator.Bezeichnung));
                m_variantenListe.Add(variante);
            }
        }

        /// <summary>
        /// Adds one 14_A6.2 list variant with a year and a premium column per counted year. Nothing
        /// is added when Auslagerung is null or the count works out to zero. The year columns share
        /// a fixed total width, and the leftover goes to column 0.
        /// </summary>
        public void LiefereBausteinBT014_A6(BT_Produkt _prod)
        {
            var eProd = _prod.GetHauptVersicherung();

            if (_prod.BAV.Zusage.Auslagerung == null)
            {
                return;
            }

            // The count stays 0, which ends the method early, unless a balance-sheet instalment
            // count or a shorter premium period sets it.
            int anzVersicherungsjahre = 0;

            var finanzierung = _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza;

            // Balance-sheet form uses the instalment count, and a null Anzahl counts as 0.
            if (_prod.IstTaldazaBilanzfoermig() && finanzierung.TaldazaBilanzfoermig.Ratenzahlung != null)
            {
                anzVersicherungsjahre = finanzierung.TaldazaBilanzfoermig.Ratenzahlung.Anzahl ?? 0;
            }
            else if (_prod.IstTaldazaVersicherungsfoermig())
            {
                var dauerBeitragszahlung = eProd.GetBeitragszahlungsdauerInJahren();
                var dauerVersicherung = eProd.DauerInJahren();

                // Versicherungsfoermig form counts only when premiums are paid for fewer years
                // than the insurance lasts. Example: payment 5 and duration 12 give 5 columns.
                // Equal durations, or either duration missing (a lifted comparison with null is
                // false), give 0.
                if (dauerBeitragszahlung < dauerVersicherung
                    && dauerBeitragszahlung.HasValue && dauerVersicherung.HasValue)
                {
                    dauerBeitragszahlung = eProd.GetBeitragszahlungsdauerInJahren();
                    anzVersicherungsjahre = dauerBeitragszahlung ?? 0;
                }
            }

            if (anzVersicherungsjahre == 0)
            {
                return;
            }

            var variante = new BT_DruckInfoErweitert("14_A6.2")
            {
                VariantenNrInReport = 1040,
                Abstand = BT_BausteinAbstand.Standard,
                ZusatzInfo = BT_BausteinZusatzInfo.eListe
            };

            // The start is the transfer date in balance-sheet form, else the main insurance's
            // start. MM prints the month with a trailing dot, e.g. '07.'.
            var beginnTaldaza = (_prod.IstTaldazaBilanzfoermig())
                ? _prod.BAV.Zusage.Auslagerung.GetUebertragungstermin()
                : eProd.Beginn_DateTime;

            if (beginnTaldaza.HasValue)
            {
                variante.VariablenListe.Add(new BT_DruckVarWert("MM",beginnTaldaza.Value.ToString("MM") + "."));
            }
            else
            {
                variante.VariablenListe.Add(new BT_DruckVarWert("MM","<nicht vorhanden>"));
            }

            // Column i shows the start year plus i-1 and the premium at index i-1. In
            // balance-sheet form the entry is read with ElementAt, so Bruttobeitrag needs at least
            // as many entries as there are years, and a null entry prints 0 in N0 form.
            for (int i = 1; i <= anzVersicherungsjahre; i++)
            {
                if (beginnTaldaza.HasValue)
                {
                    variante.VariablenListe.Add(new BT_DruckVarWert("Jahr" + i,
                                                                    beginnTaldaza.Value.AddYears(i - 1).ToString("yyyy")));
                }
                else
                {
                    variante.VariablenListe.Add(new BT_DruckVarWert("Jahr" + i,"<Fehler>"));
                }

                if (_prod.IstTaldazaBilanzfoermig())
                {
                    variante.VariablenListe.Add(new BT_DruckVarWert("EBeitrag" + i,
                                                                    (finanzierung.TaldazaBilanzfoermig.TaldazaErgebnis.
                                                                                  Bruttobeitrag.ElementAt(i - 1) ??
                                                                     0m).ToString("N0")));
                }
                else
                {
                    variante.VariablenListe.Add(new BT_DruckVarWert("EBeitrag" + i,
                                                                    BeitragBruttoGemaessZahlweise(_prod,i - 1)));
                }
            }

            // Integer arithmetic, e.g. 3 years: delta = 1400/3 - 140 = 326, so siteWert = 466 and
            // diff = 1400 - 3*466 = 2. Column 0 then gets 302 and each year column 466. For a
            // positive count, diff is the remainder of 1400 divided by the count.
            var siteZusWert = 300;
            var siteWert = 140;

            var delta = 1400/anzVersicherungsjahre - siteWert;
            siteWert += delta;
            var diff = 1400 - siteWert*anzVersicherungsjahre;

            if (diff > 0)
            {
                siteZusWert += diff;
            }
            else
            {
                siteZusWert -= diff;
            }

            variante.AddListSpaltenBreite(0,siteZusWert);
            for (int i = 1; i <= anzVersicherungsjahre; i++)
            {
                variante.AddListSpaltenBreite(i,siteWert);
            }

            variante.SpaltenSetzen = true;
            // Deletes every column above the year count up to 10, e.g. 4 years deletes columns 10
            // down to 5. With 10 or more years nothing is deleted.
            for (int i = 10; i > anzVersicherungsjahre; i--)
            {
                variante.AddDeleteSpalte(i,1);
            }
            m_variantenListe.Add(variante);
        }

        /// <summary>
        /// Adds the 14_A7.2 block carrying the partial initial premium as Rate1. Other TALDAZA
        /// forms return without adding anything.
        /// </summary>
        public void LiefereBausteinBT014_A7(BT_Produkt _prod)
        {
            // Only the balance-sheet TALDAZA form has a partial initial premium.
            if (!_prod.IstTaldazaBilanzfoermig())
            {
                return;
            }

            BT_DruckInfo variante;

            // Null and zero both mean there is no partial payment, so no block is added.
            if (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.TeilzahlungEinloesebeitrag == null
                || _prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.TeilzahlungEinloesebeitrag == 0m)
            {
                return;
            }
            variante = new BT_DruckInfo("14_A7.2")
            {
                VariantenNrInReport = 1050,Abstand = BT_BausteinAbstand.KeinAbstand
            };
            variante.VariablenListe.Add(new BT_DruckVarWert("BT014_Z8b",LiefereVariableBT014_Z8b(_prod)));
            // The partial payment prints in current-culture N2 form, e.g. 500 as '500,00' under a
            // German culture.
            variante.VariablenListe.Add(new BT_DruckVarWert("Rate1",
                                                            (_prod.BAV.Zusage.Auslagerung.FinanzierungTaldaza.
                                                                          TaldazaBilanzfoermig.
                                                                          TeilzahlungEinloesebeitrag ?? 0m).
                                                                ToString("N2")));
            m_variantenListe.Add(variante);
        }
    }
}
