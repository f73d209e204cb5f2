/*
 * Builds the print page of guaranteed death benefits for the main contract. It resets surplus
 * data, adds logos and heading blocks, then derives tariff-case flags from the tariff ending. From
 * these it works out how many history entries to show and prints them as a two-column table, one
 * print block per row, followed by a footer whose optional lines depend on the same flags. Every
 * block goes onto the shared m_variantenListe in call order, so the order of the Add calls is the
 * order on the page. Rows come from the first history entry of type TodesfallleistungFuer_191; if
 * there is none, no year rows are printed.
 */
using System;
using System.Linq;

using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        public void seiteTodesfallleistungen()
        {
            // endung and basistarif are the tariff ending read with arguments 2 and 1; they select
            // the tariff-case flags below and several footer lines.
            int? endung = TarifEndung(_elProdHv, 2);
            int? basistarif = TarifEndung(_elProdHv, 1);
            ResetUeberschuesse(_hvProd);
            ResetUeberschuesseZuzahlung(_hvProd);

            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, false, false, true, false);

            BT_DruckInfo diAnrede = new BT_DruckInfo("AV_Kopf");
            diAnrede.VariantenNrInReport = 10;
            diAnrede.Abstand = BT_BausteinAbstand.Bst_20;
            diAnrede.ElmevexName = "BT_Leben_VVG.elmevex";
            diAnrede.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            diAnrede.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            m_variantenListe.Add(diAnrede);

            BT_DruckInfoErweitert diTariftitel = new BT_DruckInfoErweitert("AV_Kopf");
            diTariftitel.VariantenNrInReport = 10;
            diTariftitel.Abstand = BT_BausteinAbstand.Bst_32;
            diTariftitel.ZusatzInfo = BT_BausteinZusatzInfo.Bzi_SeitenZaehler; //um auf der Titelseite der Tabellen keine einzelnen Seitennummern auszugeben
            diTariftitel.VariablenListe.Add(new BT_DruckVarWert("Angebot", Tarifstring(_hvProd)));
            diTariftitel.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            diTariftitel.SchriftsetzenJa = true;
            diTariftitel.Schriftgroesse = 10;
            m_variantenListe.Add(diTariftitel);

            // wertlos needs basistarif 2 and excludes ending 22, so it never coincides with
            // isN22andBasisTarif. isIN can coincide with wertlos (ending 23 with basistarif 2);
            // the date columns then follow the wertlos branch because it is tested first.
            bool wertlos = _elProdHv.IstN() && basistarif == 2 && endung != 22;
            bool isN22andBasisTarif = _elProdHv.IstN() && endung == 22;
            bool isIN = _elProdHv.IstN() && (endung == 23
             || endung == 33);
            bool isNinwgrop = _elProdHv.IstN() && basistarif == 6;
            bool isPflegePlus = _elProdHv.IstPflegeTarif() && _hvProd.IstTTarif();

            // abschnittbeginn counts the years from entry age to age 100, clamped at zero: entry
            // age 40 gives 60, entry age 105 gives 0.
            int abschnittdauer = 0, abschnittbeginn = Math.Max(0, 100 - EintrittsalterVp(_hvProd));
            int dauer = 0;

            SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf verlauf = _hvProd.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.TodesfallleistungFuer_191);

            // dauer is the number of history entries the table shows. For isIN the first
            // abschnittdauer entries are skipped: entry age 40 gives abschnittdauer 61, and a
            // history of 80 entries then gives dauer 19. Without a history dauer stays 0.
            if (isIN)
            {
                abschnittdauer = abschnittbeginn + 1;
                if (verlauf != null)
                    dauer = verlauf.Verlaufseintrag.Count() - abschnittdauer;
            }
            else if (isPflegePlus)
            {
                // The table runs to age 100, less the contribution years unless the premium is
                // single. For example, entry age 40 with 20 contribution years gives 40 entries.
                dauer = 100 - EintrittsalterVp(_hvProd);
                if (_hvProd.GetZahlweise() != SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Einmalig_6)
                    dauer -= _hvProd.GetBeitragszahlungsdauerInJahren() ?? 0;
            }
            else
            {
                // Contract duration minus the call-off phase, floored at zero: 30 years with a
                // 5-year phase gives 25.
                dauer = _elProdHv.DauerInJahren() ?? 0;
                dauer = Math.Max(dauer - (_elProdHv.GetAbrufphaseJahre() ?? 0), 0);
            }

            // schritt is half of dauer rounded up and is the number of printed rows. With dauer 5,
            // schritt is 3 and the rows pair entries 0/3, 1/4 and 2/empty. With dauer 0 no rows
            // are printed.
            int schritt = dauer / 2;
            if (schritt * 2 < dauer)
            {
                schritt = schritt + 1;
            }

            #region Druckbaustein Tod_Kopf (Überschriften)

            BT_DruckInfoGruppen diTodKopf = new BT_DruckInfoGruppen("Tod_Kopf");
            diTodKopf.VariantenNrInReport = 5000;

            if (isPflegePlus)
            {
                // A null contribution period compares as false, so the extra heading text appears
                // only for a positive period.
                if (_elProdHv.GetBeitragszahlungsdauerInJahren() > 0)
                {
                    diTodKopf.VariablenListe.Add(new BT_DruckVarWert("GarTxt",
                        "Garantierte Todesfallleistungen nach Ablauf der Beitragszahlungsdauer"));
                }
            }

            diTodKopf.VariablenListe.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_hvProd)));

            // The cover table inside the heading group has rows removed according to the tariff
            // case; the second column is removed in every case.
            BT_DruckInfoErweitert diDeckblatt = new BT_DruckInfoErweitert("Tabelle");
            diDeckblatt.ZusatzInfo = BT_BausteinZusatzInfo.Bzi_SeitenZaehler; //um auf der Titelseite der Tabellen keine einzelnen Seitennummern auszugeben
            if (isNinwgrop)
            {
                diDeckblatt.AddDeleteZeile(4, 1);
                diDeckblatt.AddDeleteZeile(0, 2);
            }
            else
            {
                diDeckblatt.AddDeleteZeile(2, 3);
                if (isPflegePlus)
                {
                    diDeckblatt.AddDeleteZeile(1, 1);
                }
                else
                {
                    diDeckblatt.AddDeleteZeile(0, 1);
                }
            }
            diDeckblatt.AddDeleteSpalte(1, 1);
            diTodKopf.AddGruppeelemente(diDeckblatt);

            m_variantenListe.Add(diTodKopf);
            #endregion

            #region Druckbaustein Tod_Tab (Titel der Überschussaufstellungen)

            BT_DruckInfo diTab;
            // The isNinwgrop case uses its own title and row blocks (6005/6006); all other cases
            // use 6010/6011.
            if (isNinwgrop)
            {
                diTab = new BT_DruckInfo("Tod_Tab6a") { VariantenNrInReport = 6005 };
            }
            else
            {
                diTab = new BT_DruckInfo("Tod_Taba") { VariantenNrInReport = 6010 };
            }
            m_variantenListe.Add(diTab);
            #endregion

            #region Druckbaustein Tod (Jahreszeilen der Überschussaufstellungen)

            if (verlauf != null)
            {
                // Each pass creates a fresh diTab block, so every printed row carries its own
                // variables.
                for (int i = 0; i < schritt; i++)
                {
                    if (isNinwgrop)
                    {
                        diTab = new BT_DruckInfo("Tod_Tab6b") { VariantenNrInReport = 6006, Abstand = BT_BausteinAbstand.Bst_24 };
                    }
                    else
                    {
                        diTab = new BT_DruckInfo("Tod_Tabb") { VariantenNrInReport = 6011, Abstand = BT_BausteinAbstand.Bst_24 };
                    }
                    // o is the history index of the left column. It is the row index, shifted by
                    // the contribution years for isPflegePlus, by abschnittdauer for isIN, or by
                    // one for isNinwgrop.
                    int o = i;

                    if (isPflegePlus)
                    {
                        o = o + (_elProdHv.GetBeitragszahlungsdauerInJahren() ?? 0);
                    }
                    else if (isIN)
                    {
                        o += abschnittdauer;
                    }
                    else if (isNinwgrop)
                    {
                        o++;
                    }

                    SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag vv = null;
                    // An index past the end of the history leaves vv null, so the left cells get
                    // no values.
                    if (verlauf.Verlaufseintrag.Count() > o)
                    {
                        vv = verlauf.Verlaufseintrag.ElementAt(o);
                    }

                    if (vv != null)
                    {
                        if (vv.Termin_DateTime != null)
                        {
                            // Date pairs per case: for N22 or wertlos, the entry date and one
                            // month later; for isIN, one month earlier and the entry date;
                            // otherwise, the entry date and one year later. Amounts print with two
                            // decimals, and a null amount prints as 0.
                            if (isN22andBasisTarif ||
                                wertlos)
                            {
                                diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr1", vv.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                                diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr1a", vv.Termin_DateTime.Value.AddMonths(1).ToString("dd.MM.yyyy")));
                            }
                            else if (isIN)
                            {
                                diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr1", vv.Termin_DateTime.Value.AddMonths(-1).ToString("dd.MM.yyyy")));
                                diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr1a", vv.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                            }
                            else
                            {
                                diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr1", vv.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                                diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr1a", vv.Termin_DateTime.Value.AddYears(1).ToString("dd.MM.yyyy")));
                            }
                        }
                        diTab.VariablenListe.Add(new BT_DruckVarWert("Anfang1", (vv.Betrag ?? 0).ToString("N2")));
                    }

                    // The right column shows the entry schritt positions further on. Outside
                    // isNinwgrop the test uses the unshifted row index; for isNinwgrop it uses the
                    // shifted index o. With dauer 5 and schritt 3, row i = 2 fails because 5 is
                    // not below 5, and the right cells are blanked.
                    if ((i + schritt) < dauer && isNinwgrop == false
                        || (o + schritt) < dauer && isNinwgrop)
                    {
                        o = o + schritt;

                        if (verlauf.Verlaufseintrag.Count() > o)
                        {
                            vv = verlauf.Verlaufseintrag.ElementAt(o);
                        }

                        if (vv != null)
                        {
                            if (vv.Termin_DateTime != null)
                            {
                                if (isN22andBasisTarif ||
                                     wertlos)
                                {
                                    diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr2", vv.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                                    diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr2a", vv.Termin_DateTime.Value.AddMonths(1).ToString("dd.MM.yyyy")));
                                }
                                else if (isIN)
                                {
                                    diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr2", vv.Termin_DateTime.Value.AddMonths(-1).ToString("dd.MM.yyyy")));
                                    diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr2a", vv.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                                }
                                else
                                {
                                    diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr2", vv.Termin_DateTime.Value.ToString("dd.MM.yyyy")));
                                    diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr2a", vv.Termin_DateTime.Value.AddYears(1).ToString("dd.MM.yyyy")));
                                }
                            }
                            diTab.VariablenListe.Add(new BT_DruckVarWert("Anfang2", (vv.Betrag ?? 0).ToString("N2")));
                        }
                    }
                    else
                    {
                        // The blank right cells and the Strich helper variable are set only when
                        // no right-hand entry is printed.
                        diTab.VariablenListe.Add(new BT_DruckVarWert("Anfang2", ""));
                        diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr2", ""));
                        diTab.VariablenListe.Add(new BT_DruckVarWert("Jahr2a", ""));
                        diTab.VariablenListe.Add(new BT_DruckVarWert("Strich", ""));//Hilfsvariable
                    }
                    #endregion

                    m_variantenListe.Add(diTab);
                }//end for
            }//end if verlauf

            // The footer reuses the diDeckblatt variable with a new block. It has eight optional
            // lines, indexed 0 to 7, which are removed from the highest index down; each removal
            // lowers linienAnzahl.
            diDeckblatt = new BT_DruckInfoErweitert("Tod_Fuss");
            diDeckblatt.VariantenNrInReport = 6020;
            diDeckblatt.ZusatzInfo = BT_BausteinZusatzInfo.Bzi_SeitenZaehler; //um auf der Titelseite der Tabellen keine einzelnen Seitennummern auszugeben
            diDeckblatt.Abstand = BT_BausteinAbstand.Bst_8;

            int linienAnzahl = 8;
            if (!isPflegePlus)
            { diDeckblatt.AddDeleteZeile(7, 1); linienAnzahl--; }
            if (!_elProdHv.HatDynamik())
            { diDeckblatt.AddDeleteZeile(6, 1); linienAnzahl--; }
            if (!isPflegePlus)
            { diDeckblatt.AddDeleteZeile(5, 1); linienAnzahl--; }
            diDeckblatt.AddDeleteZeile(4, 1); linienAnzahl--;
            if (endung == 82 || isPflegePlus)
            { diDeckblatt.AddDeleteZeile(3, 1); linienAnzahl--; }
            if (!isN22andBasisTarif)
            { diDeckblatt.AddDeleteZeile(2, 1); linienAnzahl--; }
            if (!wertlos)
            { diDeckblatt.AddDeleteZeile(1, 1); linienAnzahl--; }
            if (!isIN)
            {
                diDeckblatt.AddDeleteZeile(0, 1); linienAnzahl--;
            }
            else
            {
                // For isIN the first footer line is dated contract start plus abschnittbeginn
                // years; entry age 40 gives start plus 60 years.
                diDeckblatt.VariablenListe.Add(new BT_DruckVarWert("Datum", _elProdHv.Beginn_DateTime.Value.AddYears(abschnittbeginn).ToString("dd.MM.yyyy")));
            }

            diDeckblatt.AddDeleteSpalte(1, 1);

            // The footer is added only if some line is left. A tariff without isPflegePlus or
            // dynamics, with ending 82 and none of the N22, wertlos or isIN flags, loses all eight
            // lines and gets no footer.
            if (linienAnzahl > 0)
            {
                m_variantenListe.Add(diDeckblatt);
            }
        }
    }
}
