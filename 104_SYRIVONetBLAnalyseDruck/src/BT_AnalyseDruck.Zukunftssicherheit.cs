/*
 * Builds the "Zukunftssicherheit" chapter of the printed analysis by appending print blocks to
 * m_variantenListe and, in the same order, one table-of-contents entry per block to
 * m_inhaltsverzeichnis. Both lists are shared members of the partial class, so the order of the
 * Add calls is the print order. Numbering comes from three local counters (chapter, section,
 * subsection), with the chapter set one past the last existing TOC entry. The chapter covers
 * old-age provision today and its gap, then the statutory or civil-servant pension with survivor
 * benefits, optional public-sector supplementary provision, one section per old-age and health
 * recommendation, and finally one section per group of existing savings or other insurance
 * contracts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.SteuerRechner;
    using BT_DMErweiterungen = SYRIVO.Net.BL.SteuerRechner.BT_DMErweiterungen;
    using SYRIVO.Net.BL.VersorgungBasis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Zendelio.Partner;

    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        /// <summary>
        /// Produces every block of the chapter in one pass. Helpers such as Statusampel and the
        /// FuelleDerzeitigeAbsicherung* methods hand back a block and its variable list through out
        /// parameters. This method then adds the "Nummer" variable, attaches the list, creates a
        /// hidden TOC entry carrying the chapter number, and appends both to the shared lists.
        /// </summary>
        private void btAnalyseZukunftssicherheit()
        {
            // Receive the Basis-Rente tax figures from BT_Steuergroessen.BasisSteuerWerteAnno
            // through out parameters in the recommendation loop. Only the Basis-Rente case reads
            // them.
            decimal ibBasisSteuerSatz = 0;
            decimal icBasisMaxMeAn = 0;
            decimal idBasisMaxMeAu = 0;
            decimal ieBasisMaxMeAnAu = 0;
            
            // Continues numbering after whatever chapter was added last. Last() throws
            // InvalidOperationException on an empty list, so at least one TOC entry must exist
            // before this runs. Example: if the last entry has Nummer1 = 4, this chapter is "5."
            // and its first section is "5.1".
            int hauptNr = m_inhaltsverzeichnis.Last().Nummer1 + 1;
            int nebenNr = 0;
            int subNr = 0;

            BT_DruckInfoErweitert dif;
            List<BT_DruckVarWert> variablen;

            // Chapter banner on a new page; its TOC entry is the only one in the method with just
            // Nummer1 set and shown.
            dif = new BT_DruckInfoErweitert("Banner") { VariantenNrInReport = 20, BausteinAufNeuerSeite = true };
            variablen = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Nummer", hauptNr + "."),
                                new BT_DruckVarWert("Text", "Zukunftssicherheit")
                            };
            dif.VariablenListe = variablen;

            dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Inhalt = "Zukunftssicherheit", EintragAnzeigen = true };
            m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
            m_variantenListe.Add(dif);

            BT_AnalysePartnerDaten apdKunde = AnalysePartnerDatenKunde;
            BT_AnalyseDaten ad = AnalyseDaten;

            // Computed once and walked by three later loops: old-age recommendations without a
            // legal form, old-age recommendations with a legal form, and health-insurance
            // recommendations.
            List<BT_Handlungsempfehlung> empfBedarfZukunftssicherheit = ErmittleBedarfZukunftssicherheit();

            // The first section is numbered 1, and its first subsection is 1, before the old-age
            // block is built.
            nebenNr++;
            subNr++;

            BT_DruckInfoErweitert difAlterSic1 = null;
            // The civil-servant check runs first, so a civil servant who also counts as public
            // service gets the AlterSicB variant and never AlterSicÖ.
            if (KundeAlsPerson.IstBeamter())
            {
                difAlterSic1 = new BT_DruckInfoErweitert("AlterSicB") { VariantenNrInReport = 74, Abstand = BT_BausteinAbstand.Absatz };
            }
            else if (KundeAlsPerson.IstOeffentlicherDienst())
            {
                difAlterSic1 = new BT_DruckInfoErweitert("AlterSicÖ") { VariantenNrInReport = 73, Abstand = BT_BausteinAbstand.Absatz };
            }
            else
            {
                difAlterSic1 = new BT_DruckInfoErweitert("AlterSic1") { VariantenNrInReport = 65, Abstand = BT_BausteinAbstand.Absatz };
            }
            // Three numbers for the same block. Example with hauptNr 5: Nummer1 "5.1", Nummer2
            // "5.1.1", and after the increment below, Nummer3 "5.1.2".
            variablen = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Nummer1", hauptNr + "." + nebenNr),
                                new BT_DruckVarWert("Nummer2", hauptNr + "." + nebenNr + "." + subNr)
                            };
            subNr++;

            variablen.Add(new BT_DruckVarWert("Nummer3", hauptNr + "." + nebenNr + "." + subNr));

            decimal einkommen = 0;
            // Reads only the first income entry. When there is no gross value, the template field
            // stays empty and einkommen stays 0, which feeds the gross gap below.
            if (KundeAlsPerson.Einkommen != null && KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen.HasValue)
            {
                variablen.Add(new BT_DruckVarWert("EinkVS", KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen.Value.ToString("N2") + " EUR"));
                einkommen = KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen.Value;
            }
            else
            {
                variablen.Add(new BT_DruckVarWert("EinkVS", ""));
            }

            if (KundeAlsPerson.Einkommen != null && KundeAlsPerson.Einkommen[0].Nettomonatseinkommen.HasValue)
            {
                variablen.Add(new BT_DruckVarWert("EinkNS", KundeAlsPerson.Einkommen[0].Nettomonatseinkommen.Value.ToString("N2") + " EUR"));
            }
            else
            {
                variablen.Add(new BT_DruckVarWert("EinkNS", ""));
            }



            // Desired retirement age as plain text. It is empty when none is set.
            variablen.Add(new BT_DruckVarWert("RenAlt", (apdKunde.GewuenschtesRentenbeginnAlter == null) ? "" : apdKunde.GewuenschtesRentenbeginnAlter.Value.ToString()));

            // Desired monthly old-age provision, formatted with two decimals and " EUR". It is
            // empty when there is no module or no value.
            BT_Versorgungsbaustein vbausteinGewunschteVersorgung = apdKunde.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Alter);
            if (vbausteinGewunschteVersorgung != null && vbausteinGewunschteVersorgung.Wert.HasValue)
            {
                variablen.Add(new BT_DruckVarWert("Wunsch", vbausteinGewunschteVersorgung.Wert.Value.ToString("N2") + " EUR"));
            }
            else
            {
                variablen.Add(new BT_DruckVarWert("Wunsch", ""));
            }


            // nummerGesetzl is the footnote number printed for private and bAV quarterly payments.
            // It starts at 2 and moves to 3 when footnote 2 is taken by the approximation note, so
            // the two markers never share a number.
            BT_GesetzlicherVersorgungsbaustein vbausteinGesetzlVers = apdKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
            int nummerGesetzl = 2;
            if (vbausteinGesetzlVers != null)
            {
                if (vbausteinGesetzlVers.VorgabeArt.HasValue)
                {
                    // An approximated statutory pension gets footnote "2" and the source text
                    // "Näherungsrechnung"; Spartentrenner is treated the same way.
                    if ((vbausteinGesetzlVers.VorgabeArt == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                        || (vbausteinGesetzlVers.VorgabeArt == BT_ST_NaeherungErfassung.Spartentrenner))
                    {
                        variablen.Add(new BT_DruckVarWert("zwei", "2"));
                        variablen.Add(new BT_DruckVarWert("wie", "Näherungsrechnung"));
                        nummerGesetzl++;
                    }
                    else
                    {
                        // For a customer-supplied value, footnote 2 is shown only when the
                        // retirement start is brought forward. nummerGesetzl then stays 2.
                        if (this.KundeAlsPerson.IstRentenbeginnVorgezogen())
                        {
                            variablen.Add(new BT_DruckVarWert("zwei", "2"));
                        }
                        else
                        {
                            variablen.Add(new BT_DruckVarWert("zwei", ""));
                        }

                        variablen.Add(new BT_DruckVarWert("wie", "Kundenvorgabe"));
                    }

                    // Only added when VorgabeArt has a value. For a module whose VorgabeArt is
                    // null, none of zwei, wie or GRenteVS is added.
                    variablen.Add(new BT_DruckVarWert("GRenteVS", vbausteinGesetzlVers.Wert == null ? "" : vbausteinGesetzlVers.Wert.Value.ToString("N2") + " EUR"));
                }
            }
            else
            {
                // Without a statutory module, the three fields are present but empty, so the
                // template has nothing to print there.
                variablen.Add(new BT_DruckVarWert("wie", ""));
                variablen.Add(new BT_DruckVarWert("zwei", ""));
                variablen.Add(new BT_DruckVarWert("GRenteVS", ""));
            }

            // The "VS" column holds the gross monthly amount from apdKunde. The matching "NS"
            // fields are filled with empty strings for each provision type here, and only the
            // totals below carry a net value.
            variablen.Add(new BT_DruckVarWert("ZusatzOedVS", apdKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD).ToString("N2") + " EUR"));
            variablen.Add(new BT_DruckVarWert("ZusatzOedNS", ""));

            variablen.Add(new BT_DruckVarWert("bAVVS", (apdKunde.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Alter)).ToString("N2") + " EUR"));
            variablen.Add(new BT_DruckVarWert("bAVNS", ""));

            variablen.Add(new BT_DruckVarWert("GRenteNS", ""));

            // The private-insurance query passes true as the third argument, while Riester and
            // Basis pass null. The same argument pattern is reused for the net figures in the
            // chart.
            variablen.Add(new BT_DruckVarWert("RVVS", (apdKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.PrivateVersicherung, true)).ToString("N2") + " EUR"));
            variablen.Add(new BT_DruckVarWert("RVNS", ""));

            variablen.Add(new BT_DruckVarWert("RiesterVS", (apdKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZulagenRente, null)).ToString("N2") + " EUR"));
            variablen.Add(new BT_DruckVarWert("RiesterNS", ""));

            variablen.Add(new BT_DruckVarWert("BasisVS", (apdKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.BasisRente, null)).ToString("N2") + " EUR"));
            variablen.Add(new BT_DruckVarWert("BasisNS", ""));

            // Gross and net totals of all old-age provision. The gross total is also subtracted
            // from income in the gross gap.
            variablen.Add(new BT_DruckVarWert("SummeRenteVS", apdKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Alter).ToString("N2") + " EUR"));
            variablen.Add(new BT_DruckVarWert("SummeRenteNS", apdKunde.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Alter).ToString("N2") + " EUR"));

            List<BT_LebenVertrag> privateVert = PrivateVersicherungen(Kunde);
            bool privateVersicherung = false;
            List<BT_LebenVertrag> bavVertraege = BavVersorgungen(Kunde);
            bool bavVersorgung = false;

            // True when any private contract has an old-age benefit paid quarterly. Contracts with
            // no benefit list and benefit entries that are null or have no type are filtered out
            // before the check.
            if (privateVert.Select(_pvertrag => _pvertrag.Leistung).Where(_bStein => _bStein != null).SelectMany(_bStein => _bStein, (_bStein, _bs) => new { _bStein, _bs }).Where(e => e._bs != null && e._bs.ArtID.HasValue).Where(e => e._bs.ArtID.Value == BT_ST_Versorgungsart.Alter).Where(e => e._bs.Auszahlungsweise.HasValue && e._bs.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Vierteljaehrlich_4).Select(e => e._bs).Any())
            {
                privateVersicherung = true;
            }

            // The same filter applied to bAV contracts. The loop body only sets the flag, so any
            // single match is enough.
            foreach (var bs in bavVertraege.Select(_pvertrag => _pvertrag.Leistung).Where(_bStein => _bStein != null).SelectMany(_bStein => _bStein, (_bStein, _bs) => new { _bStein, _bs }).Where(e => e._bs != null && e._bs.ArtID.HasValue).Where(e => e._bs.ArtID.Value == BT_ST_Versorgungsart.Alter).Where(e => e._bs.Auszahlungsweise.HasValue && e._bs.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Vierteljaehrlich_4).Select(e => e._bs))
            {
                bavVersorgung = true;
            }

            // The footnote number appears at the bAV or private line only when a quarterly payout
            // was found. It points to the AlterSic7 note added further down.
            variablen.Add(bavVersorgung ? new BT_DruckVarWert("dreia", nummerGesetzl.ToString()) : new BT_DruckVarWert("dreia", ""));

            variablen.Add(privateVersicherung ? new BT_DruckVarWert("drei", nummerGesetzl.ToString()) : new BT_DruckVarWert("drei", ""));

            difAlterSic1.VariablenListe = variablen;

            // Visible TOC heading for section hauptNr.nebenNr; only the wording differs for civil
            // servants.
            if (KundeAlsPerson.IstBeamter())
            {
                difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = "Pension – Ihr heutiger Anspruch", EintragAnzeigen = true };
            }
            else
            {
                difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = "Altersrente – Ihr heutiger Anspruch", EintragAnzeigen = true };
            }
            m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
            m_variantenListe.Add(difAlterSic1);

            BT_DruckInfoErweitert difAlterSic2 = null;
            BT_DruckInfoErweitert difAlterSic3 = null;
            // Monthly net gap for old age. It decides between the no-gap text (AlterSic3) and the
            // gap figures (AlterSic2).
            decimal luecke = BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(apdKunde, BT_ST_Versorgungsart.Alter, BT_ST_Zahlungsweise.Monatlich_8);
            if (luecke <= 0)
            {
                // Here the variables are added to the list the new block already has, instead of
                // assigning a fresh list.
                difAlterSic3 = new BT_DruckInfoErweitert("AlterSic3") { VariantenNrInReport = 67, Abstand = BT_BausteinAbstand.Ueberschrift };
                if (KundeAlsPerson.IstBeamter())
                {
                    difAlterSic3.VariablenListe.Add(new BT_DruckVarWert("Lueckentext", "Versorgungslücke"));
                }
                else
                {
                    difAlterSic3.VariablenListe.Add(new BT_DruckVarWert("Lueckentext", "Rentenlücke"));
                }
                difAlterSic3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                difAlterSic3.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(difAlterSic3.Inhaltsverzeichnis);
                m_variantenListe.Add(difAlterSic3);
            }
            else
            {
                difAlterSic2 = new BT_DruckInfoErweitert("AlterSic2") { VariantenNrInReport = 66, Abstand = BT_BausteinAbstand.Ueberschrift };
                // LueckeBrutto is income minus the gross total. Example: 4,000 income and 2,500
                // gross provision give "1,500.00 EUR". LueckeNetto repeats the net gap computed
                // above.
                variablen = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("LueckeBrutto", (einkommen - apdKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Alter)).ToString("N2") + " EUR"),
                                    new BT_DruckVarWert("LueckeNetto", (BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(apdKunde, BT_ST_Versorgungsart.Alter, BT_ST_Zahlungsweise.Monatlich_8)).ToString("N2") + " EUR")
                                };
                if (KundeAlsPerson.IstBeamter())
                {
                    variablen.Add(new BT_DruckVarWert("Lueckentext", "Versorgungslücke"));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("Lueckentext", "Rentenlücke"));
                }
                difAlterSic2.VariablenListe = variablen;
                difAlterSic2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                difAlterSic2.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(difAlterSic2.Inhaltsverzeichnis);
                m_variantenListe.Add(difAlterSic2);
            }

            // States the basis of the net-income calculation. Every path through the nested checks
            // adds exactly one "Grundlage" variable.
            BT_DruckInfoErweitert difAlterSic4 = new BT_DruckInfoErweitert("AlterSic4") { VariantenNrInReport = 68, Abstand = BT_BausteinAbstand.KeinAbstand };
            variablen = new List<BT_DruckVarWert>();
            if (KundeAlsPerson != null && KundeAlsPerson.Einkommen != null)
            {
                if (KundeAlsPerson.Einkommen.Count > 0)
                {
                    if (KundeAlsPerson.Einkommen[0].NettoBerechnungsArt != null)
                    {
                        switch (KundeAlsPerson.Einkommen[0].NettoBerechnungsArt)
                        {
                            case BT_ST_NaeherungErfassung.Naeherungsrechnung:
                                // Approximated net income quotes the taxable income from the first
                                // entry of the first net-income history. Missing history, entries
                                // or value fall back to the label without a figure.
                                if (AnalyseDaten.NettoVerlauf.Count > 0 && AnalyseDaten.NettoVerlauf[0].Verlaufseintrag.Count > 0 && AnalyseDaten.NettoVerlauf[0].Verlaufseintrag[0].GetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen) != null)
                                {
                                    if (AnalyseDaten.NettoVerlauf[0].Verlaufseintrag[0].GetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen).Wert != null)
                                    {
                                        // The taxable income is rounded to whole euros (N0) inside
                                        // the sentence.
                                        variablen.Add(new BT_DruckVarWert("Grundlage", string.Format("Grundlage für die Steuerberechnung: zu versteuerndes Einkommen {0} EUR", AnalyseDaten.NettoVerlauf[0].Verlaufseintrag[0].GetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen).Wert.Value.ToString("N0"))));
                                    }
                                    else
                                    {
                                        variablen.Add(new BT_DruckVarWert("Grundlage", "Grundlage für die Steuerberechnung: zu versteuerndes Einkommen"));
                                    }
                                }
                                else
                                {
                                    variablen.Add(new BT_DruckVarWert("Grundlage", "Grundlage für die Steuerberechnung: zu versteuerndes Einkommen"));
                                }

                                break;
                            default:
                                // Any other calculation type, and every missing-data case below,
                                // reports the figures as customer input.
                                variablen.Add(new BT_DruckVarWert("Grundlage", "Eingabe Kunde"));
                                break;
                        }
                    }
                    else
                    {
                        variablen.Add(new BT_DruckVarWert("Grundlage", "Eingabe Kunde"));
                    }
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("Grundlage", "Eingabe Kunde"));
                }
            }
            else
            {
                variablen.Add(new BT_DruckVarWert("Grundlage", "Eingabe Kunde"));
            }
            difAlterSic4.VariablenListe = variablen;
            difAlterSic4.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
            difAlterSic4.Inhaltsverzeichnis.Nummer1 = hauptNr;
            m_inhaltsverzeichnis.Add(difAlterSic4.Inhaltsverzeichnis);
            m_variantenListe.Add(difAlterSic4);

            // Closing note for an approximated statutory pension, stamped with the tax year in
            // "Stand". Civil servants get AltFussB and others AlterSic5. difAlterSic3 is only
            // reused as a variable here.
            if (vbausteinGesetzlVers != null && ((vbausteinGesetzlVers.VorgabeArt == BT_ST_NaeherungErfassung.Naeherungsrechnung) || (vbausteinGesetzlVers.VorgabeArt == BT_ST_NaeherungErfassung.Spartentrenner)))
            {
                if (KundeAlsPerson.IstBeamter())
                {
                    difAlterSic3 = new BT_DruckInfoErweitert("AltFussB") { VariantenNrInReport = 540, Abstand = BT_BausteinAbstand.Ueberschrift };
                }
                else
                {
                    difAlterSic3 = new BT_DruckInfoErweitert("AlterSic5") { VariantenNrInReport = 69, Abstand = BT_BausteinAbstand.Ueberschrift };
                }
                variablen = new List<BT_DruckVarWert>();
                variablen.Add(new BT_DruckVarWert("Stand", SteuerJahr.Year.ToString()));
                difAlterSic3.VariablenListe = variablen;
                difAlterSic3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                difAlterSic3.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(difAlterSic3.Inhaltsverzeichnis);
                m_variantenListe.Add(difAlterSic3);
            }
            else
            {
                // Without approximation, a note on an early retirement start is added only when
                // the statutory module exists, has a VorgabeArt and the start is brought forward.
                if (vbausteinGesetzlVers != null && vbausteinGesetzlVers.VorgabeArt.HasValue && this.KundeAlsPerson.IstRentenbeginnVorgezogen())
                {
                    difAlterSic3 = new BT_DruckInfoErweitert("AlterSic8") { VariantenNrInReport = 72, Abstand = BT_BausteinAbstand.Ueberschrift };
                    difAlterSic3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    difAlterSic3.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(difAlterSic3.Inhaltsverzeichnis);
                    m_variantenListe.Add(difAlterSic3);
                }
            }

            // Explains the quarterly-payout footnote. It repeats nummerGesetzl so the marker
            // matches the one set on the old-age block.
            if (privateVersicherung || bavVersorgung)
            {
                difAlterSic3 = new BT_DruckInfoErweitert("AlterSic7") { VariantenNrInReport = 71, Abstand = BT_BausteinAbstand.Ueberschrift };
                variablen = new List<BT_DruckVarWert>();
                variablen.Add(new BT_DruckVarWert("drei", nummerGesetzl.ToString()));
                decimal rente = 0;
                if (apdKunde.GewuenschterRentenbeginn_DateTime != null)
                {
                    // Monthly annuity for the desired start date, printed in whole euros. It stays
                    // 0 when no start date is set.
                    rente = BT_KapitalRente.MtlRente(KundeAlsPerson, apdKunde.GewuenschterRentenbeginn_DateTime);
                }
                // N0 drops the cents; for example 312.60 prints as "313".
                variablen.Add(new BT_DruckVarWert("Rente", rente.ToString("N0")));
                difAlterSic3.VariablenListe = variablen;
                difAlterSic3.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                difAlterSic3.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(difAlterSic3.Inhaltsverzeichnis);
                m_variantenListe.Add(difAlterSic3);
            }



            // Chart block. Its four Y values are added in this order: statutory net, bAV, the sum
            // of the three private forms (private insurance, Riester, Basis) as net, and the net
            // gap.
            BT_DruckInfoGrafik difAlterSic6 = new BT_DruckInfoGrafik("AlterSic6") { VariantenNrInReport = 70, Abstand = BT_BausteinAbstand.Ueberschrift, ZusatzInfo = BT_BausteinZusatzInfo.LeerzeileNachGrafik, GrafikName = "Grafik_12" };
            variablen = new List<BT_DruckVarWert>();

            difAlterSic6.YWert.Add(apdKunde.GetNettoGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter));
            difAlterSic6.YWert.Add(apdKunde.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Alter));
            difAlterSic6.YWert.Add(apdKunde.GetMonatlicheNettoVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.PrivateVersicherung, true) + apdKunde.GetMonatlicheNettoVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZulagenRente, null) + apdKunde.GetMonatlicheNettoVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.BasisRente, null));
            difAlterSic6.YWert.Add(BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(apdKunde, BT_ST_Versorgungsart.Alter, BT_ST_Zahlungsweise.Monatlich_8));

            difAlterSic6.VariablenListe = variablen;
            difAlterSic6.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
            difAlterSic6.Inhaltsverzeichnis.Nummer1 = hauptNr;
            m_inhaltsverzeichnis.Add(difAlterSic6.Inhaltsverzeichnis);
            m_variantenListe.Add(difAlterSic6);

            // Old-age recommendations without a legal form get a traffic-light block in this
            // section. Those with a legal form are skipped here and handled by the later loop,
            // which gives each one its own section.
            foreach (BT_Handlungsempfehlung empfBedarf in empfBedarfZukunftssicherheit)
            {
                if (empfBedarf.Versorungsart == BT_ST_Versorgungsart.Alter)
                {
                    if (empfBedarf.RechtlicheGestaltung != null)
                    {
                        continue;
                    }

                    Statusampel(
                                out difAlterSic1,
                                out variablen,
                                empfBedarf,
                                0,
                                BT_BausteinAbstand.Ueberschrift);
                    if (difAlterSic1 != null)
                    {
                        // Pre-increment: after the block above, subNr is 2, so the first traffic
                        // light is "x.1.3".
                        variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                        difAlterSic1.VariablenListe = variablen;
                        difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                        difAlterSic1.Inhaltsverzeichnis.Nummer1 = hauptNr;
                        m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
                        m_variantenListe.Add(difAlterSic1);
                    }
                }
            }


            // Second section of the chapter, for statutory pension or civil-servant pension. It
            // starts on a new page with subsection 1 used by the heading.
            nebenNr++;
            subNr = 1;

            if (KundeAlsPerson.IstBeamter())
            {
                dif = new BT_DruckInfoErweitert("Pension") { VariantenNrInReport = 500, BausteinAufNeuerSeite = true };
            }
            else
            {
                dif = new BT_DruckInfoErweitert("GesetzRen") { VariantenNrInReport = 75, BausteinAufNeuerSeite = true };
            }
            variablen = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr),
                                new BT_DruckVarWert("Nummer1", hauptNr + "." + nebenNr + "." + subNr)
                            };
            dif.VariablenListe = variablen;
            if (KundeAlsPerson.IstBeamter())
            {
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = "Beamtenversorgung", EintragAnzeigen = true };
            }
            else
            {
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = "Gesetzliche Rentenversicherung", EintragAnzeigen = true };
            }
            m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
            m_variantenListe.Add(dif);

            // Placed directly after the section heading so the hint prints before the entitlement
            // figures.
            ErzeugeHinweisFürZeitsoldat(BT_BausteinAbstand.EineZeile);


            // The entitlement block below takes subsection 2.
            subNr++;

            StringBuilder sbStern = new StringBuilder();
            StringBuilder sbStern2 = new StringBuilder();
            StringBuilder sbStern2a = new StringBuilder();
            bool zeigeAnwartschaft = false;

            // Footnote markers depend on how the statutory value was captured. Exact customer data
            // (KeineNaeherung) marks only survivor benefits with "*" and shows the accrued
            // entitlement. Approximation marks the old-age value "*", disability "**", and
            // survivor benefits "**", or "***" for civil servants. With no module or no
            // VorgabeArt, all markers stay empty.
            if (vbausteinGesetzlVers != null && vbausteinGesetzlVers.VorgabeArt != null)
            {
                if (vbausteinGesetzlVers.VorgabeArt.Value == BT_ST_NaeherungErfassung.KeineNaeherung)
                {
                    sbStern.Append("");
                    sbStern2.Append("");
                    sbStern2a.Append("*");
                    zeigeAnwartschaft = true;
                }
                else
                {
                    sbStern.Append("*");
                    sbStern2.Append("**");
                    if (KundeAlsPerson.IstBeamter())
                    {
                        sbStern2a.Append("***");
                    }
                    else
                    {
                        sbStern2a.Append("**");
                    }
                }
            }

            // Both variants take the same variable set. Only the non-civil-servant variant carries
            // LeerzeileAktiv.
            if (KundeAlsPerson.IstBeamter())
            {
                difAlterSic1 = new BT_DruckInfoErweitert("AbsGRVB1") { VariantenNrInReport = 550, Abstand = BT_BausteinAbstand.Absatz };
            }
            else
            {
                difAlterSic1 = new BT_DruckInfoErweitert("AbsicGRV1") { VariantenNrInReport = 76, Abstand = BT_BausteinAbstand.Absatz, ZusatzInfo = BT_BausteinZusatzInfo.LeerzeileAktiv };
            }
            variablen = new List<BT_DruckVarWert>
                            {
                                new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + subNr)
                            };
            // Empty here; the public-service section reuses AbsicGRV1 and fills these two to mark
            // the supplementary amount.
            variablen.Add(new BT_DruckVarWert("zusaetzliche", string.Empty));
            variablen.Add(new BT_DruckVarWert("Stern0", string.Empty));
            // Whole-euro formatting with group separators, e.g. 1234.56 prints as "1,235 EUR". The
            // start date is appended only for approximated values.
            if (vbausteinGesetzlVers != null && vbausteinGesetzlVers.Wert != null)
            {
                variablen.Add(new BT_DruckVarWert("KAltRente", vbausteinGesetzlVers.Wert.Value.ToString("#,##0") + " EUR"));
                if (vbausteinGesetzlVers.VorgabeArt != null && vbausteinGesetzlVers.VorgabeArt.Value == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                {
                    variablen.Add(new BT_DruckVarWert("Datum", " ab " + apdKunde.GewuenschterRentenbeginn_Datum));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("Datum", ""));
                }
            }
            else
            {
                variablen.Add(new BT_DruckVarWert("KAltRente", ""));
                variablen.Add(new BT_DruckVarWert("Datum", ""));
            }

            // The accrued entitlement is printed only for non-civil servants with exact statutory
            // data. In all other cases AddDeleteZeile(5, 2) is applied to the block instead of
            // supplying KAnwRente.
            if (!KundeAlsPerson.IstBeamter() && zeigeAnwartschaft && vbausteinGesetzlVers != null && vbausteinGesetzlVers.BisherigeRentenanwartschaft != null)
            {
                variablen.Add(new BT_DruckVarWert("KAnwRente", vbausteinGesetzlVers.BisherigeRentenanwartschaft.Value.ToString("N0") + " EUR"));
            }
            else
            {
                difAlterSic1.AddDeleteZeile(5, 2);
            }
            // Full and half reduced-earning-capacity pensions are read from the statutory modules
            // for Berufsunfaehigkeit and HalbeErwerbsminderungsrente.
            variablen.Add(new BT_DruckVarWert("KVErwRente", apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit).ToString("#,##0") + " EUR"));
            variablen.Add(new BT_DruckVarWert("KHErwRente", apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente).ToString("#,##0") + " EUR"));
            variablen.Add(new BT_DruckVarWert("Stern", sbStern.ToString()));
            variablen.Add(new BT_DruckVarWert("Stern2", sbStern2.ToString()));

            difAlterSic1.VariablenListe = variablen;
            difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
            difAlterSic1.Inhaltsverzeichnis.Nummer1 = hauptNr;
            m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
            m_variantenListe.Add(difAlterSic1);

            decimal grosseWitwenRente;

            // For civil servants the widow amount is the death benefit minus the half-orphan
            // benefit. Example: 1,800 minus 300 gives 1,500. Others use the separately computed
            // large widow pension.
            if (KundeAlsPerson.IstBeamter())
            {
                grosseWitwenRente = apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod) - apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Halbwaisengeld);
            }
            else
            {
                grosseWitwenRente = MtlGesetzlicheGrosseWitwenRenteKunde();
            }

            // The widow block appears only for a positive amount, so zero or negative results
            // print nothing.
            if (grosseWitwenRente > 0)
            {
                if (KundeAlsPerson.IstBeamter())
                {
                    dif = new BT_DruckInfoErweitert("AbsicGRV2") { VariantenNrInReport = 77, Abstand = BT_BausteinAbstand.Ueberschrift };
                }
                else
                {
                    dif = new BT_DruckInfoErweitert("AbsicGRV2") { VariantenNrInReport = 77, Abstand = BT_BausteinAbstand.Ueberschrift };
                }
                variablen = new List<BT_DruckVarWert> { new BT_DruckVarWert("KGWiRente", grosseWitwenRente.ToString("#,##0") + " EUR") };
                // Civil servants take their marker from sbStern2 and others from sbStern2a. Under
                // approximation this gives "**" in both cases, not the "***" held in sbStern2a for
                // civil servants.
                if (KundeAlsPerson.IstBeamter())
                {
                    variablen.Add(new BT_DruckVarWert("Wtext", "Witwenversorgung"));
                    variablen.Add(new BT_DruckVarWert("Stern2a", sbStern2.ToString()));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("Wtext", "Große Witwenrente"));
                    variablen.Add(new BT_DruckVarWert("Stern2a", sbStern2a.ToString()));
                }

                dif.VariablenListe = variablen;
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);
            }

            // Widow pension after remarriage, shown only for non-civil servants with a positive
            // amount.
            if ((apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.WiederverheirateteWitweRenteErsteEhe) > 0) && !KundeAlsPerson.IstBeamter())
            {
                dif = new BT_DruckInfoErweitert("AbsicGRV3") { VariantenNrInReport = 78, Abstand = BT_BausteinAbstand.Ueberschrift };
                List<BT_DruckVarWert> variablen2 = new List<BT_DruckVarWert>();
                variablen2.Add(new BT_DruckVarWert("KKWiRente", apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.WiederverheirateteWitweRenteErsteEhe).ToString("#,##0") + " EUR"));
                variablen2.Add(new BT_DruckVarWert("Stern2a", sbStern2a.ToString()));
                variablen = variablen2;
                dif.VariablenListe = variablen;
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);
            }

            decimal halbWaisenRente = 0;
            // Half-orphan benefit: civil servants read the statutory module directly, others use
            // MtlGesetzlicheHalbWaisenRente. The value is kept for the explanation block further
            // down.
            if (KundeAlsPerson.IstBeamter())
            {
                halbWaisenRente = apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Halbwaisengeld);
                if (halbWaisenRente > 0)
                {
                    dif = new BT_DruckInfoErweitert("AbsicGRV4") { VariantenNrInReport = 79, Abstand = BT_BausteinAbstand.Ueberschrift };
                    variablen = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert("KHWRente", halbWaisenRente.ToString("#,##0") + " EUR"),
                                        new BT_DruckVarWert("Stern2a", sbStern2a.ToString())
                                    };
                    variablen.Add(new BT_DruckVarWert("Htext", "Halbwaisenversorgung"));

                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                }
            }
            else
            {
                halbWaisenRente = MtlGesetzlicheHalbWaisenRente();
                if (halbWaisenRente > 0)
                {
                    dif = new BT_DruckInfoErweitert("AbsicGRV4") { VariantenNrInReport = 79, Abstand = BT_BausteinAbstand.Ueberschrift };
                    variablen = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert("KHWRente", halbWaisenRente.ToString("#,##0") + " EUR"),
                                        new BT_DruckVarWert("Stern2a", sbStern2a.ToString())
                                    };
                    variablen.Add(new BT_DruckVarWert("Htext", "Halbwaisenrente"));

                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                }
            }

            // Civil servants without exact statutory data get the AbsGRVB2 notes. AddDeleteZeile
            // is applied once when there is no orphan benefit and once when there is no death
            // benefit. The TOC entry is added before those calls and the block after them.
            if (KundeAlsPerson.IstBeamter() && !zeigeAnwartschaft)
            {
                dif = new BT_DruckInfoErweitert("AbsGRVB2") { VariantenNrInReport = 551, Abstand = BT_BausteinAbstand.KeinAbstand, ZusatzInfo = BT_BausteinZusatzInfo.Hinweise20 };
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                if (apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Halbwaisengeld) <= 0)
                {
                    dif.AddDeleteZeile(2, 1);
                }

                if (apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod) <= 0)
                {
                    dif.AddDeleteZeile(1, 1);
                }

                m_variantenListe.Add(dif);
            }
            else
            {
                // Outside the civil-servant case, the source note stamped with the tax year is
                // added whenever the data is not exact.
                if (!zeigeAnwartschaft)
                {
                    dif = new BT_DruckInfoErweitert("AbsicGRV5") { VariantenNrInReport = 80, Abstand = BT_BausteinAbstand.KeinAbstand };
                    variablen = new List<BT_DruckVarWert>();
                    variablen.Add(new BT_DruckVarWert("Stand", SteuerJahr.Year.ToString()));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                }
                // The star explanation is added when the disability marker is set, or when the
                // survivor marker is set and a remarriage or half-orphan amount is positive.
                // Example: exact data leaves sbStern2 empty and sbStern2a "*", so it prints only
                // if one of those two amounts exceeds 0.
                if (!string.IsNullOrEmpty(sbStern2.ToString()) || (!string.IsNullOrEmpty(sbStern2a.ToString()) && (apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.WiederverheirateteWitweRenteErsteEhe) > 0 || apdKunde.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Halbwaisengeld) > 0)))
                {
                    // Follows AbsicGRV5 with heading spacing, or sits directly under the figures
                    // when no source note was printed.
                    dif = new BT_DruckInfoErweitert("AbsicGRV6") { VariantenNrInReport = 81, Abstand = (!zeigeAnwartschaft) ? BT_BausteinAbstand.Ueberschrift : BT_BausteinAbstand.KeinAbstand };
                    variablen = new List<BT_DruckVarWert> { new BT_DruckVarWert("Stern2b", sbStern2a.ToString()) };
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                }
            }

            // Explanation text for orphan benefits, added only when a half-orphan amount was shown
            // above. The initializer's TOC reference is replaced on the next line by a fresh
            // hidden entry.
            if (KundeAlsPerson.IstBeamter() && halbWaisenRente > 0)
            {
                dif = new BT_DruckInfoErweitert("EWaisenB") { VariantenNrInReport = 501, Abstand = BT_BausteinAbstand.Absatz, Inhaltsverzeichnis = dif.Inhaltsverzeichnis };
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);
            }
            else if (halbWaisenRente > 0)
            {
                dif = new BT_DruckInfoErweitert("ErlWaisen") { VariantenNrInReport = 83, Abstand = BT_BausteinAbstand.Absatz, Inhaltsverzeichnis = dif.Inhaltsverzeichnis };
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);
            }

            // Public-service customers get an extra section for supplementary provision. It starts
            // on a new page and repeats the statutory block layout.
            if (KundeAlsPerson.IstOeffentlicherDienst())
            {
                nebenNr++;
                subNr = 1;

                dif = new BT_DruckInfoErweitert("ZusatzÖd1") { VariantenNrInReport = 510, BausteinAufNeuerSeite = true };
                variablen = new List<BT_DruckVarWert>
                                {
                                    new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr),
                                    new BT_DruckVarWert("Nummer1", hauptNr + "." + nebenNr + "." + subNr)
                                };
                dif.VariablenListe = variablen;
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = "Zusatzversorgung Öffentlicher Dienst", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);
                subNr++;

                // Reset to empty, so Stern, Stern2 and every Stern2a in this section print without
                // markers. Only Stern0 "*" marks the amount as supplementary.
                sbStern = new StringBuilder();
                BT_VorhandenerVersorgungsbaustein vbausteinVorhandenVersorgung = apdKunde.GetVorhandenVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);

                dif = new BT_DruckInfoErweitert("AbsicGRV1") { VariantenNrInReport = 76, Abstand = BT_BausteinAbstand.Absatz, ZusatzInfo = BT_BausteinZusatzInfo.LeerzeileAktiv };
                variablen = new List<BT_DruckVarWert>();
                variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + subNr));
                variablen.Add(new BT_DruckVarWert("zusaetzliche", " zusätzliche"));
                variablen.Add(new BT_DruckVarWert("Stern0", "*"));
                if (vbausteinVorhandenVersorgung != null && vbausteinVorhandenVersorgung.Wert != null)
                {
                    variablen.Add(new BT_DruckVarWert("KAltRente", vbausteinVorhandenVersorgung.Wert.Value.ToString("#,##0") + " EUR"));
                    // The date is appended whenever an old-age module value exists, without the
                    // approximation check used in the statutory block.
                    variablen.Add(new BT_DruckVarWert("Datum", (" ab " + apdKunde.GewuenschterRentenbeginn_Datum) ?? ""));
                }
                else
                {
                    variablen.Add(new BT_DruckVarWert("KAltRente", ""));
                    variablen.Add(new BT_DruckVarWert("Datum", ""));
                }
                // AddDeleteZeile(5, 2) is applied to the block in every case here; no KAnwRente
                // variable is supplied in this section.
                dif.AddDeleteZeile(5, 2);

                BT_VorhandenerVersorgungsbaustein vbausteinKVErwRente = apdKunde.GetVorhandenVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
                // An empty field when no supplementary module exists, and "0 EUR" when the module
                // exists but has no value.
                variablen.Add(new BT_DruckVarWert("KVErwRente", vbausteinKVErwRente != null ? (vbausteinKVErwRente.Wert ?? 0).ToString("#,##0") + " EUR" : string.Empty));

                BT_VorhandenerVersorgungsbaustein vbausteinKHErwRente = apdKunde.GetVorhandenVersorgung(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
                variablen.Add(new BT_DruckVarWert("KHErwRente", vbausteinKHErwRente != null ? (vbausteinKHErwRente.Wert ?? 0).ToString("#,##0") + " EUR" : string.Empty));

                variablen.Add(new BT_DruckVarWert("Stern", sbStern.ToString()));
                variablen.Add(new BT_DruckVarWert("Stern2", sbStern.ToString()));

                dif.VariablenListe = variablen;
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);

                // MtlZusatzOeDeGrosseWitwenRenteKunde is called twice, once for the check and once
                // for the printed value.
                if (MtlZusatzOeDeGrosseWitwenRenteKunde() > 0)
                {
                    dif = new BT_DruckInfoErweitert("AbsicGRV2") { VariantenNrInReport = 77, Abstand = BT_BausteinAbstand.Ueberschrift };
                    variablen = new List<BT_DruckVarWert>();
                    variablen.Add(new BT_DruckVarWert("KGWiRente", MtlZusatzOeDeGrosseWitwenRenteKunde().ToString("#,##0") + " EUR"));
                    variablen.Add(new BT_DruckVarWert("Wtext", "Große Witwenrente"));
                    variablen.Add(new BT_DruckVarWert("Stern2a", sbStern.ToString()));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                }

                BT_VorhandenerVersorgungsbaustein vbausteinKKWiRente = apdKunde.GetVorhandenVersorgung(BT_ST_Versorgungsart.WiederverheirateteWitweRenteErsteEhe, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
                // A null value counts as 0, so the block needs a module with a positive amount.
                if (vbausteinKKWiRente != null && (vbausteinKKWiRente.Wert ?? 0) > 0)
                {
                    dif = new BT_DruckInfoErweitert("AbsicGRV3") { VariantenNrInReport = 78, Abstand = BT_BausteinAbstand.Ueberschrift };
                    variablen = new List<BT_DruckVarWert>();
                    variablen.Add(new BT_DruckVarWert("KKWiRente", (vbausteinKKWiRente.Wert ?? 0).ToString("#,##0") + " EUR"));
                    variablen.Add(new BT_DruckVarWert("Stern2a", sbStern.ToString()));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                }

                if (MtlZusatzOeDeHalbWaisenRente() > 0)
                {
                    dif = new BT_DruckInfoErweitert("AbsicGRV4") { VariantenNrInReport = 79, Abstand = BT_BausteinAbstand.Ueberschrift };
                    variablen = new List<BT_DruckVarWert>();
                    variablen.Add(new BT_DruckVarWert("KHWRente", MtlZusatzOeDeHalbWaisenRente().ToString("#,##0") + " EUR"));
                    variablen.Add(new BT_DruckVarWert("Stern2a", sbStern.ToString()));
                    variablen.Add(KundeAlsPerson.IstBeamter() ? new BT_DruckVarWert("Htext", "Halbwaisenversorgung") : new BT_DruckVarWert("Htext", "Halbwaisenrente"));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                }

                // Closing block of the public-service section, added in every case.
                dif = new BT_DruckInfoErweitert("AbsicGRV7") { VariantenNrInReport = 84, Abstand = BT_BausteinAbstand.KeinAbstand };
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);
            }

            // Flags that carry the chosen legal-form group from the switch to the contract listing
            // after it. Both are reset once their listing has run.
            bool bAVAnlegen = false;
            bool bPrivaterVersorgungsFallGefunden = false;
            dif = null;

            // Each old-age recommendation with a legal form opens its own section. The switch
            // picks the heading variant, then existing contracts of that form are listed, then its
            // traffic light follows.
            foreach (BT_Handlungsempfehlung empfBedarf in empfBedarfZukunftssicherheit)
            {
                var empfehlungstext = new StringBuilder();
                if (empfBedarf.Versorungsart == BT_ST_Versorgungsart.Alter)
                {
                    if (empfBedarf.RechtlicheGestaltung != null)
                    {
                        switch (empfBedarf.RechtlicheGestaltung.Value)
                        {
                            // All company-pension forms share one bAV section. Civil servants get
                            // no bAV variant from this branch.
                            case BT_ST_RechtlicheGestaltung.Individuell:
                            case BT_ST_RechtlicheGestaltung.Entgeltumwandlung:
                            case BT_ST_RechtlicheGestaltung.Direktversicherung3_63:
                            case BT_ST_RechtlicheGestaltung.UnterstuetzungskasseAnnex:
                            case BT_ST_RechtlicheGestaltung.Unterstuetzungskasse:
                            case BT_ST_RechtlicheGestaltung.Pensionsfonds:
                                if (!KundeAlsPerson.IstBeamter())
                                {
                                    empfehlungstext.Append("Betriebliche Altersversorgung");
                                    dif = new BT_DruckInfoErweitert("bAV") { VariantenNrInReport = 86, Abstand = BT_BausteinAbstand.Absatz };
                                    variablen = new List<BT_DruckVarWert>();
                                    variablen.Add(new BT_DruckVarWert("Stand", SteuerJahr.Year.ToString()));
                                    // Yearly maximum bAV contribution for the tax year, whole
                                    // euros.
                                    variablen.Add(new BT_DruckVarWert("BBG1", BT_Steuergroessen.MaxBavBeitrag(SteuerJahr, BT_ST_Zahlungsweise.Jaehrlich_1).ToString("N0")));
                                    bAVAnlegen = true;
                                }
                                break;
                            case BT_ST_RechtlicheGestaltung.BasisRente:
                                empfehlungstext.Append("Rürup-Rente");
                                dif = new BT_DruckInfoErweitert("Basis") { VariantenNrInReport = 87, Abstand = BT_BausteinAbstand.Absatz };
                                variablen = new List<BT_DruckVarWert>();
                                // The married maximum is taken as twice the single maximum.
                                // Example: 20,000 single gives "Max" 40,000.
                                var maxBasisbeitragSingle = BT_Steuergroessen.MaxBasisBeitragSingle(SteuerJahr.Year, BT_ST_Zahlungsweise.Jaehrlich_1);
                                var maxBasisbeitragMitFamilie = maxBasisbeitragSingle * 2;
                                variablen.Add(new BT_DruckVarWert("Max", maxBasisbeitragMitFamilie.ToString("N0")));
                                variablen.Add(new BT_DruckVarWert("MaxSingle", maxBasisbeitragSingle.ToString("N0")));
                                // Fills the four decimals declared at the top of the method, which
                                // are then printed as whole numbers.
                                BT_Steuergroessen.BasisSteuerWerteAnno(SteuerJahr.Year, out ibBasisSteuerSatz, out icBasisMaxMeAn, out idBasisMaxMeAu, out ieBasisMaxMeAnAu);
                                variablen.Add(new BT_DruckVarWert("BasisJahr", SteuerJahr.Year + ":"));
                                variablen.Add(new BT_DruckVarWert("BasisProz", ibBasisSteuerSatz.ToString("N0")));
                                variablen.Add(new BT_DruckVarWert("MaxBasis1", icBasisMaxMeAn.ToString("N0")));
                                variablen.Add(new BT_DruckVarWert("MaxBasis2", idBasisMaxMeAu.ToString("N0")));
                                variablen.Add(new BT_DruckVarWert("BasisProzRente", ieBasisMaxMeAnAu.ToString("N0")));

                                // Civil servants get a note on the fictitious statutory
                                // contribution; others get the wider deduction note.
                                if (KundeAlsPerson.IstBeamter())
                                {
                                    variablen.Add(
                                        new BT_DruckVarWert(
                                            "Hoechst",
                                            string.Format(
                                                "Höchstbeitrag {0} EUR (Verheiratete {1} EUR), abzüglich des fiktiven Gesamtbeitrags zur Gesetzlichen Rentenversicherung.",
                                                maxBasisbeitragSingle.ToString("N0"),
                                                maxBasisbeitragMitFamilie.ToString("N0"))));
                                }
                                else
                                {
                                    variablen.Add(
                                        new BT_DruckVarWert(
                                            "Hoechst",
                                            string.Format(
                                                "Höchstbeitrag {0} EUR (Verheiratete {1} EUR), abzüglich des Gesamtbeitrags zur GRV, der Beiträge zu Versorungswerken oder zur Alterskasse der Landwirte. Bei Beamten wird der Höchstbeitrag gekürzt.",
                                                maxBasisbeitragSingle.ToString("N0"),
                                                maxBasisbeitragMitFamilie.ToString("N0"))));
                                }
                                break;
                            case BT_ST_RechtlicheGestaltung.ZulagenRente:
                                empfehlungstext.Append("Riester-Rente");
                                dif = new BT_DruckInfoErweitert("Riester") { VariantenNrInReport = 85, Abstand = BT_BausteinAbstand.Absatz };
                                variablen = new List<BT_DruckVarWert>();
                                // Riester section: contract duration and the total allowances over
                                // that duration, with a wording choice for the income basis.
                                variablen.Add(new BT_DruckVarWert("LDauer", GewuenschteLVDauer().ToString()));
                                variablen.Add(new BT_DruckVarWert("Zulagen", MaxZulagenGesamteDauer().ToString("N0")));
                                if (KundeAlsPerson.IstBeamter())
                                {
                                    variablen.Add(new BT_DruckVarWert("GRVPension", "Vorjahresbruttoeinkommens"));
                                }
                                else
                                {
                                    variablen.Add(new BT_DruckVarWert("GRVPension", "GRV-pflichtigen Vorjahreseinkommens"));
                                }
                                break;
                            case BT_ST_RechtlicheGestaltung.PrivateVersicherung:
                                empfehlungstext.Append("Renten- und Kapitalversicherungen");
                                dif = new BT_DruckInfoErweitert("PrivateV") { VariantenNrInReport = 88, Abstand = BT_BausteinAbstand.Absatz };
                                variablen = new List<BT_DruckVarWert>();
                                // Private insurance needs no template variables beyond the
                                // numbering. The flag sends it to the private-contract listing.
                                bPrivaterVersorgungsFallGefunden = true;
                                break;
                            default:
                                dif = null;
                                break;
                        }
                    }

                    // Each chosen recommendation becomes a new visible section "hauptNr.nebenNr".
                    // Subsection 1 is taken by the heading, so the first detail block is ".2".
                    if (dif != null)
                    {
                        nebenNr++;
                        subNr = 1;
                        variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr));
                        variablen.Add(new BT_DruckVarWert("Nummer1", hauptNr + "." + nebenNr + "." + subNr));
                        // Overrides the Absatz spacing set in the switch cases, so every
                        // recommendation heading uses Zwischenueberschrift spacing.
                        dif.Abstand = BT_BausteinAbstand.Zwischenueberschrift;

                        dif.VariablenListe = variablen;
                        dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = empfehlungstext.ToString(), EintragAnzeigen = true };
                        m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                        m_variantenListe.Add(dif);
                        // bAV listing: one block per contract whose filler returns a block. With
                        // no contracts, a single empty current-coverage block for the legal form
                        // is printed instead.
                        if (bAVAnlegen)
                        {
                            List<BT_LebenVertrag> bavVers = BavVersorgungen(Kunde);
                            int bavloop = 0;
                            if (bavVers != null && bavVers.Count > 0)
                            {
                                foreach (BT_LebenVertrag paVertrag in bavVers)
                                {
                                    FuelleDerzeitigeAbsicherungBav(out difAlterSic1, out variablen, paVertrag);
                                    if (difAlterSic1 != null)
                                    {
                                        // Only the first printed contract gets a subsection
                                        // number. Later ones share it and have AddDeleteZeile(0,
                                        // 2) applied, and bavloop counts only blocks that were
                                        // actually added.
                                        if (bavloop > 0)
                                        {
                                            difAlterSic1.AddDeleteZeile(0, 2);
                                        }
                                        else
                                        {
                                            variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                                        }
                                        difAlterSic1.VariablenListe = variablen;
                                        difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                                        difAlterSic1.Inhaltsverzeichnis.Nummer1 = hauptNr;
                                        m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
                                        m_variantenListe.Add(difAlterSic1);
                                        bavloop++;
                                    }
                                }
                            }
                            else
                            {
                                FuelleDerzeitigeAbsicherungAlter(out difAlterSic1, out variablen, null, null, (BT_ST_RechtlicheGestaltung)empfBedarf.RechtlicheGestaltung);
                                if (difAlterSic1 != null)
                                {
                                    variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                                    difAlterSic1.VariablenListe = variablen;
                                    difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                                    difAlterSic1.Inhaltsverzeichnis.Nummer1 = hauptNr;
                                    m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
                                    m_variantenListe.Add(difAlterSic1);

                                }
                            }
                            // Cleared so the next recommendation does not list bAV contracts
                            // again.
                            bAVAnlegen = false;
                        }
                        else
                        {
                            // Private listing follows the same pattern as bAV: number on the first
                            // block, AddDeleteZeile(0, 2) on later ones, and one empty block when
                            // there are no contracts.
                            if (bPrivaterVersorgungsFallGefunden)
                            {
                                List<BT_LebenVertrag> privateVe = PrivateVersicherungen(Kunde);
                                if (privateVe != null && privateVe.Count > 0)
                                {
                                    int privateloop = 0;
                                    foreach (BT_LebenVertrag paVertrag in privateVe)
                                    {
                                        FuelleDerzeitigeAbsicherungPrivat(out difAlterSic1, out variablen, paVertrag);
                                        if (difAlterSic1 != null)
                                        {
                                            if (privateloop > 0)
                                            {
                                                difAlterSic1.AddDeleteZeile(0, 2);
                                            }
                                            else
                                            {
                                                variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                                            }
                                            difAlterSic1.VariablenListe = variablen;
                                            difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                                            difAlterSic1.Inhaltsverzeichnis.Nummer1 = hauptNr;
                                            m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
                                            m_variantenListe.Add(difAlterSic1);
                                            privateloop++;
                                        }
                                    }
                                }
                                else
                                {
                                    FuelleDerzeitigeAbsicherungPrivat(out difAlterSic1, out variablen, null);
                                    if (difAlterSic1 != null)
                                    {
                                        variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                                        difAlterSic1.VariablenListe = variablen;
                                        difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                                        difAlterSic1.Inhaltsverzeichnis.Nummer1 = hauptNr;
                                        m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
                                        m_variantenListe.Add(difAlterSic1);
                                    }
                                }
                                bPrivaterVersorgungsFallGefunden = false;
                            }
                            else if (apdKunde != null)
                            {
                                // Other legal forms, such as Basis and Riester, look up both the
                                // existing provision module and the existing contracts for that
                                // form.
                                BT_VorhandenerVersorgungsbaustein paVb = apdKunde.GetVorhandenVersorgung(BT_ST_Versorgungsart.Alter, (BT_ST_RechtlicheGestaltung)empfBedarf.RechtlicheGestaltung);
                                List<BT_BestehenderVertrag> paBesteVeArt = BT_AnalysePartnerDaten.BestehendeVertraege(apdKunde.GetBestehenderLebenVertrag((BT_ST_RechtlicheGestaltung)empfBedarf.RechtlicheGestaltung));
                                // Fallback order: existing contracts first, one block each; then
                                // the provision module as a single block; then an empty block for
                                // the form.
                                if (paBesteVeArt != null && paBesteVeArt.Count > 0)
                                {
                                    int paVertragLoop = 0;
                                    foreach (BT_BestehenderVertrag paVertrag in paBesteVeArt)
                                    {
                                        BT_BestehenderVertrag paVertragUser = paVertrag;
                                        FuelleDerzeitigeAbsicherungAlter(out difAlterSic1, out variablen, null, paVertragUser, (BT_ST_RechtlicheGestaltung)empfBedarf.RechtlicheGestaltung);
                                        if (difAlterSic1 != null)
                                        {
                                            if (paVertragLoop > 0)
                                            {
                                                difAlterSic1.AddDeleteZeile(0, 2);
                                            }
                                            else
                                            {
                                                variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                                            }
                                            difAlterSic1.VariablenListe = variablen;
                                            difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                                            difAlterSic1.Inhaltsverzeichnis.Nummer1 = hauptNr;
                                            m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
                                            m_variantenListe.Add(difAlterSic1);
                                            paVertragLoop++;
                                        }
                                    }
                                }
                                else if (paVb != null)
                                {
                                    BT_VorhandenerVersorgungsbaustein paPuff = paVb;
                                    FuelleDerzeitigeAbsicherungAlter(out difAlterSic1, out variablen, paPuff, null, (BT_ST_RechtlicheGestaltung)empfBedarf.RechtlicheGestaltung);
                                    if (difAlterSic1 != null)
                                    {
                                        variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                                        difAlterSic1.VariablenListe = variablen;
                                        difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                                        difAlterSic1.Inhaltsverzeichnis.Nummer1 = hauptNr;
                                        m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
                                        m_variantenListe.Add(difAlterSic1);
                                    }
                                }
                                else
                                {
                                    FuelleDerzeitigeAbsicherungAlter(out difAlterSic1, out variablen, null, null, (BT_ST_RechtlicheGestaltung)empfBedarf.RechtlicheGestaltung);
                                    if (difAlterSic1 != null)
                                    {
                                        variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                                        difAlterSic1.VariablenListe = variablen;
                                        difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                                        difAlterSic1.Inhaltsverzeichnis.Nummer1 = hauptNr;
                                        m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
                                        m_variantenListe.Add(difAlterSic1);
                                    }
                                }
                            }
                        }
                        // Traffic light closing the recommendation's section. Spacing here is
                        // Absatz, while the earlier loop used Ueberschrift.
                        Statusampel(
                                    out difAlterSic1,
                                    out variablen,
                                    empfBedarf,
                                    0,
                                    BT_BausteinAbstand.Absatz);
                        if (difAlterSic1 != null)
                        {
                            variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                            difAlterSic1.VariablenListe = variablen;
                            difAlterSic1.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                            difAlterSic1.Inhaltsverzeichnis.Nummer1 = hauptNr;
                            m_inhaltsverzeichnis.Add(difAlterSic1.Inhaltsverzeichnis);
                            m_variantenListe.Add(difAlterSic1);
                        }
                    }
                }
            }

            // Health-insurance recommendations. subNr, dif and the variable list are reset for
            // each one. Recommendations without a KV type are skipped by the continue below.
            foreach (BT_Handlungsempfehlung empfBedarf in empfBedarfZukunftssicherheit)
            {
                var empfehlungstext = new StringBuilder();
                subNr = 0;
                dif = null;
                variablen = new List<BT_DruckVarWert>();

                if (empfBedarf.KVVersicherungart != null)
                {
                    switch (empfBedarf.KVVersicherungart.Value)
                    {
                        case BT_ST_KVVersicherungart.Vollversicherung:
                            if (Kunde != null)
                            {
                                // Full cover chooses between VollNBG and VollFremd by the
                                // contract's BeiEvradorDranetra flag. The heading text differs
                                // accordingly.
                                var paVertrag = KundeAlsPerson.KrankenVollVersicherung();

                                if (paVertrag.BeiEvradorDranetra != null && paVertrag.BeiEvradorDranetra.Value)
                                {
                                    dif = new BT_DruckInfoErweitert("VollNBG") { VariantenNrInReport = 110, Abstand = BT_BausteinAbstand.Zwischenueberschrift };
                                    empfehlungstext.Append("EVRIDEX Krankenvollversicherung");
                                }
                                else
                                {
                                    dif = new BT_DruckInfoErweitert("VollFremd") { VariantenNrInReport = 111, Abstand = BT_BausteinAbstand.Zwischenueberschrift };
                                    empfehlungstext.Append("Sie sind privat krankenversichert und wollen wechseln?");
                                }
                            }

                            break;
                        case BT_ST_KVVersicherungart.Zusatzversicherung:
                            // Supplementary cover maps each product attribute to one heading
                            // variant. Attributes without a case leave dif null, so no heading is
                            // printed for them.
                            if (empfBedarf.KVZusatzProduktattribut != null)
                            {
                                switch (empfBedarf.KVZusatzProduktattribut.Value)
                                {
                                    case BT_ST_KVZusatzProduktattribut.ZalrorixErgaenzung:
                                        dif = new BT_DruckInfoErweitert("ZALRORIXErgaen") { VariantenNrInReport = 112, Abstand = BT_BausteinAbstand.Zwischenueberschrift };
                                        empfehlungstext.Append("ZALRORIX-Ergänzungsversicherung");
                                        break;
                                    case BT_ST_KVZusatzProduktattribut.Zahnersatz:
                                        dif = new BT_DruckInfoErweitert("Zahnersat") { VariantenNrInReport = 113, Abstand = BT_BausteinAbstand.Zwischenueberschrift };
                                        empfehlungstext.Append("Zahnzusatzversicherung");
                                        break;
                                    case BT_ST_KVZusatzProduktattribut.Krankenhaus:
                                        dif = new BT_DruckInfoErweitert("Stationae") { VariantenNrInReport = 114, Abstand = BT_BausteinAbstand.Zwischenueberschrift };
                                        empfehlungstext.Append("Stationäre Zusatzversicherung");
                                        break;
                                    case BT_ST_KVZusatzProduktattribut.vorsorge:
                                        dif = new BT_DruckInfoErweitert("Vorsorge") { VariantenNrInReport = 115, Abstand = BT_BausteinAbstand.Zwischenueberschrift };
                                        empfehlungstext.Append("Vorsorgeuntersuchungen");
                                        break;
                                    case BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld:
                                        dif = new BT_DruckInfoErweitert("KHTG") { VariantenNrInReport = 116, Abstand = BT_BausteinAbstand.Zwischenueberschrift };
                                        empfehlungstext.Append("Krankenhaustagegeld");
                                        break;
                                    case BT_ST_KVZusatzProduktattribut.Auslandsreisekrankenversicherung:
                                        dif = new BT_DruckInfoErweitert("Ausland") { VariantenNrInReport = 119, Abstand = BT_BausteinAbstand.Zwischenueberschrift };
                                        empfehlungstext.Append("Auslandsreise-Krankenversicherung");
                                        break;
                                    case BT_ST_KVZusatzProduktattribut.OptionVollversicherung:
                                        dif = new BT_DruckInfoErweitert("WechselKV") { VariantenNrInReport = 120, Abstand = BT_BausteinAbstand.Zwischenueberschrift };
                                        empfehlungstext.Append("Noch gesetzlich versichert? Jetzt wechseln!");
                                        break;
                                    case BT_ST_KVZusatzProduktattribut.ZalrorixZusatzBeitrag:
                                        dif = new BT_DruckInfoErweitert("ZusatzBtr") { VariantenNrInReport = 121, Abstand = BT_BausteinAbstand.Zwischenueberschrift };
                                        empfehlungstext.Append("Gesetzliche Krankenversicherung");
                                        break;
                                }
                            }

                            break;
                    }
                }
                else
                {
                    continue;
                }

                // The section counter advances for every recommendation with a KV type, before the
                // check on dif.
                nebenNr++;
                // The placeholder "______ EUR," is kept unless a monthly additional contribution
                // is known. Example: 1.70 with unit Prozent_10 becomes "1.70 %," (N2 format); with
                // no unit the suffix is left off entirely.
                StringBuilder sbEmpf = new StringBuilder("______ EUR,");
                if (KundeAlsPerson != null && KundeAlsPerson.GesetzlicheKrankenversicherung != null && KundeAlsPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag != null)
                {
                    sbEmpf = new StringBuilder();
                    sbEmpf.Append(KundeAlsPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.Value.ToString("N2"));

                    if (KundeAlsPerson.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit != null)
                    {
                        sbEmpf.Append(KundeAlsPerson.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit.Value == BT_ST_Berechnungseinheit.Prozent_10 ? " %," : " EUR,");
                    }
                }
                variablen.Add(new BT_DruckVarWert("ZusatzBtrg", sbEmpf.ToString()));

                // Visible section heading "hauptNr.nebenNr" with its first subsection ".1".
                if (dif != null)
                {
                    variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr));
                    variablen.Add(new BT_DruckVarWert("Nummer2", hauptNr + "." + nebenNr + "." + (++subNr)));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = empfehlungstext.ToString(), EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                }

                // For the statutory additional-contribution recommendation, the current statutory
                // cover is shown as the next subsection. Customers who are not statutorily insured
                // get KeinAbsic instead.
                if (dif != null && dif.VariantenId == "ZusatzBtr")
                {
                    variablen = new List<BT_DruckVarWert>();

                    if (KundeAlsPerson != null && KundeAlsPerson.IstGesetzlichKrankenVersichert() == true)
                    {
                        variablen.Add(new BT_DruckVarWert("KKasse", KundeAlsPerson.GesetzlicheKrankenversicherung.ZalrorixName));
                        variablen.Add(new BT_DruckVarWert("KBeitragssatz", KundeAlsPerson.GesetzlicheKrankenversicherung.Beitragssatz == null ? string.Empty : KundeAlsPerson.GesetzlicheKrankenversicherung.Beitragssatz.Value.ToString("N2") + " %"));

                        // Here a missing unit defaults to percent, unlike ZusatzBtrg above, which
                        // omits the unit.
                        BT_ST_Berechnungseinheit zusatzBeitragEinheit = KundeAlsPerson.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit ?? BT_ST_Berechnungseinheit.Prozent_10;

                        variablen.Add(
                            new BT_DruckVarWert(
                                "KZusatzbeitrag",
                                KundeAlsPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag == null
                                    ? string.Empty
                                    : KundeAlsPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag.Value.ToString("N2")
                                      + (zusatzBeitragEinheit == BT_ST_Berechnungseinheit.Prozent_10 ? " %" : " EUR")));

                        // Employee health contribution from the monthly entry of the customer's
                        // tax year, or of the current year when none is set. Missing history or
                        // entry fall back to empty objects, so the value comes from a default
                        // entry.
                        BT_NettoVerlauf nvOhneVersorgung = AnalyseDaten.GetNettoVerlaufOhneVersorgung();
                        if (nvOhneVersorgung == null) nvOhneVersorgung = new BT_NettoVerlauf();
                        BT_Verlaufseintrag vlEinkommen = nvOhneVersorgung.GetVerlaufseintrag(BT_ST_Zahlungsweise.Monatlich_8, BT_DMErweiterungen.GetSteuerJahr(KundeAlsPerson) ?? DateTime.Now.Year) ?? new BT_Verlaufseintrag();

                        variablen.Add(new BT_DruckVarWert("KBeitrag", vlEinkommen.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
                        variablen.Add(new BT_DruckVarWert("KZahlweise", "monatlich"));

                        variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                        // This constructor takes the variable list directly, so no separate
                        // VariablenListe assignment follows.
                        dif = new BT_DruckInfoErweitert("AbsichZALRORIX", variablen) { VariantenNrInReport = 89 };
                        dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                        dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                        m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                        m_variantenListe.Add(dif);
                    }
                    else
                    {
                        variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                        dif = new BT_DruckInfoErweitert("KeinAbsic", variablen) { VariantenNrInReport = 91 };
                        dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                        dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                        m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                        m_variantenListe.Add(dif);
                    }
                }
                else if (empfBedarf.VertragVorhanden != null)
                {
                    // Skips listing existing contracts for the switch-to-full-cover option when
                    // the customer is statutorily insured or marked as not compulsorily insured.
                    bool wechselUeberspringen = (empfBedarf.KVZusatzProduktattribut != null)
                        && empfBedarf.KVZusatzProduktattribut.Value == BT_ST_KVZusatzProduktattribut.OptionVollversicherung && KundeAlsPerson != null && KundeAlsPerson.GesetzlicheKrankenversicherung != null && ((KundeAlsPerson.GesetzlicheKrankenversicherung.GesetzlichVersichert != null && KundeAlsPerson.GesetzlicheKrankenversicherung.GesetzlichVersichert.Value) || (KundeAlsPerson.GesetzlicheKrankenversicherung.Pflichtig != null && KundeAlsPerson.GesetzlicheKrankenversicherung.Pflichtig.Value == false));

                    if (!wechselUeberspringen && empfBedarf.KVVersicherungart != null)
                    {
                        // Existing private health contracts matching the recommendation's type and
                        // attribute.
                        var privateKrankenversicherung = apdKunde.AbfrageBestehendePrivateKrankenVertraege(empfBedarf.KVVersicherungart.Value, empfBedarf.KVZusatzProduktattribut);

                        // WechselLinks also includes company health-insurance contracts.
                        // Enumerable.Union drops duplicates by default equality.
                        if (empfBedarf.KVZusatzProduktattribut == BT_ST_KVZusatzProduktattribut.WechselLinks)
                        {
                            var betriebspri = apdKunde.AbfrageBestehendePrivateKrankenVertraege(BT_ST_KVVersicherungart.BetrieblicheKrankenversicherung, BT_ST_KVZusatzProduktattribut.WechselLinks);
                            privateKrankenversicherung = privateKrankenversicherung.Union(betriebspri);
                        }

                        var alleErste = true;

                        // Count() and the foreach each enumerate the sequence. The first contract
                        // gets the subsection number; later ones share it and have
                        // AddDeleteZeile(0, 2) applied.
                        if (privateKrankenversicherung != null && privateKrankenversicherung.Count() > 0)
                        {
                            foreach (BT_PkvVertrag privKrankVertrag in privateKrankenversicherung)
                            {
                                FuelleDerzeitigeAbsicherungZalrorix(out dif, out variablen, privKrankVertrag, empfBedarf.KVZusatzProduktattribut);
                                if (alleErste)
                                {
                                    variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                                    alleErste = false;
                                }
                                else
                                {
                                    dif.AddDeleteZeile(0, 2);
                                }
                                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                                dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                                dif.VariablenListe = variablen;
                                m_variantenListe.Add(dif);
                            }
                        }
                        else
                        {
                            // No matching contract prints the KeinAbsic block as the section's
                            // first detail subsection.
                            dif = new BT_DruckInfoErweitert("KeinAbsic") { VariantenNrInReport = 91, Abstand = BT_BausteinAbstand.Absatz };
                            variablen = new List<BT_DruckVarWert>();
                            variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                            dif.VariablenListe = variablen;
                            dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                            dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                            m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                            m_variantenListe.Add(dif);
                        }
                    }
                }

                dif = null;
                variablen = null;
                // Every KV recommendation that reaches this point ends with a traffic-light block
                // numbered with the next subsection.
                Statusampel(
                            out dif,
                            out variablen,
                            empfBedarf,
                            0,
                            BT_BausteinAbstand.Absatz);

                variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                dif.VariablenListe = variablen;

                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);
            }

            // Deferred LINQ query over the customer's capital contracts. Count() and the foreach
            // each run it again against BestehenderVertrag.
            var sparverträge = from _p in this.AnalysePartnerDatenKunde.BestehenderVertrag.OfType<BT_KapitalVertrag>() where _p.ArtID == BT_ST_Anlageform.Sparbuch select _p;
            if (sparverträge.Count() != 0)
            {
                // One section per savings type with at least one contract. The heading takes
                // subsection 1 and the contracts follow it.
                dif = new BT_DruckInfoErweitert("Sparbuch") { VariantenNrInReport = 200, Abstand = BT_BausteinAbstand.Zwischenueberschrift };

                nebenNr++;
                subNr = 0;
                variablen = new List<BT_DruckVarWert>();
                variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr));
                variablen.Add(new BT_DruckVarWert("Nummer2", hauptNr + "." + nebenNr + "." + (++subNr)));
                dif.VariablenListe = variablen;
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = "Sparbuch, Tagegeld", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);

                // The filler receives the running index. Only index 0 gets the subsection number
                // ".2"; later contracts print without their own number.
                int ersterEintrag = 0;
                foreach (BT_KapitalVertrag sparvertrag in sparverträge)
                {
                    FuelleDerzeitigeAbsicherungVermoegen(out dif, out variablen, sparvertrag, ersterEintrag);
                    if (ersterEintrag == 0) variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                    ersterEintrag++;
                }
            }

            // Fund savings plans, with the same heading-then-contracts pattern as the passbook
            // savings above.
            sparverträge = from _p in this.AnalysePartnerDatenKunde.BestehenderVertrag.OfType<BT_KapitalVertrag>() where _p.ArtID == BT_ST_Anlageform.Fondssparplan select _p;
            if (sparverträge.Count() != 0)
            {
                dif = new BT_DruckInfoErweitert("Fondsspar") { VariantenNrInReport = 201, Abstand = BT_BausteinAbstand.Zwischenueberschrift };

                nebenNr++;
                subNr = 0;

                variablen = new List<BT_DruckVarWert>();
                variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr));
                variablen.Add(new BT_DruckVarWert("Nummer2", hauptNr + "." + nebenNr + "." + (++subNr)));
                dif.VariablenListe = variablen;
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = "Fondssparplan", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);

                int ersterEintrag = 0;
                foreach (BT_KapitalVertrag sparvertrag in sparverträge)
                {
                    FuelleDerzeitigeAbsicherungVermoegen(out dif, out variablen, sparvertrag, ersterEintrag);
                    if (ersterEintrag == 0) variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                    ersterEintrag++;
                }
            }

            // Bank savings plans, same pattern.
            sparverträge = from _p in this.AnalysePartnerDatenKunde.BestehenderVertrag.OfType<BT_KapitalVertrag>() where _p.ArtID == BT_ST_Anlageform.Banksparplan select _p;
            if (sparverträge.Count() != 0)
            {
                dif = new BT_DruckInfoErweitert("Bankspar") { VariantenNrInReport = 202, Abstand = BT_BausteinAbstand.Zwischenueberschrift };

                nebenNr++;
                subNr = 0;

                variablen = new List<BT_DruckVarWert>();
                variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr));
                variablen.Add(new BT_DruckVarWert("Nummer2", hauptNr + "." + nebenNr + "." + (++subNr)));
                dif.VariablenListe = variablen;
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = "Banksparplan", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);

                int ersterEintrag = 0;
                foreach (BT_KapitalVertrag sparvertrag in sparverträge)
                {
                    FuelleDerzeitigeAbsicherungVermoegen(out dif, out variablen, sparvertrag, ersterEintrag);
                    if (ersterEintrag == 0) variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                    ersterEintrag++;
                }
            }

            // Building-society contracts, same pattern.
            sparverträge = from _p in this.AnalysePartnerDatenKunde.BestehenderVertrag.OfType<BT_KapitalVertrag>() where _p.ArtID == BT_ST_Anlageform.Bausparvertrag select _p;
            if (sparverträge.Count() != 0)
            {
                dif = new BT_DruckInfoErweitert("Bauspar") { VariantenNrInReport = 203, Abstand = BT_BausteinAbstand.Zwischenueberschrift };

                nebenNr++;
                subNr = 0;

                variablen = new List<BT_DruckVarWert>();
                variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr));
                variablen.Add(new BT_DruckVarWert("Nummer2", hauptNr + "." + nebenNr + "." + (++subNr)));
                dif.VariablenListe = variablen;
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = "Bausparvertrag", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);

                int ersterEintrag = 0;
                foreach (BT_KapitalVertrag sparvertrag in sparverträge)
                {
                    FuelleDerzeitigeAbsicherungVermoegen(out dif, out variablen, sparvertrag, ersterEintrag);
                    if (ersterEintrag == 0) variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                    ersterEintrag++;
                }
            }

            // Capital-forming benefits (VWL), same pattern.
            sparverträge = from _p in this.AnalysePartnerDatenKunde.BestehenderVertrag.OfType<BT_KapitalVertrag>() where _p.ArtID == BT_ST_Anlageform.VermoegenswirksameLeistungen_VWL select _p;
            if (sparverträge.Count() != 0)
            {
                dif = new BT_DruckInfoErweitert("VWLspar") { VariantenNrInReport = 204, Abstand = BT_BausteinAbstand.Zwischenueberschrift };

                nebenNr++;
                subNr = 0;

                variablen = new List<BT_DruckVarWert>();
                variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr));
                variablen.Add(new BT_DruckVarWert("Nummer2", hauptNr + "." + nebenNr + "." + (++subNr)));
                dif.VariablenListe = variablen;
                dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = "Vermögenswirksame Leistungen", EintragAnzeigen = true };
                m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                m_variantenListe.Add(dif);

                int ersterEintrag = 0;
                foreach (BT_KapitalVertrag sparvertrag in sparverträge)
                {
                    FuelleDerzeitigeAbsicherungVermoegen(out dif, out variablen, sparvertrag, ersterEintrag);
                    if (ersterEintrag == 0) variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                    ersterEintrag++;
                }
            }

            // Contracts of type Sonstige each get their own section, titled with the contract's
            // Bezeichnung in both the block and the TOC.
            sparverträge = from _p in this.AnalysePartnerDatenKunde.BestehenderVertrag.OfType<BT_KapitalVertrag>() where _p.ArtID == BT_ST_Anlageform.Sonstige select _p;
            if (sparverträge.Count() != 0)
            {
                int ersterEintrag = 0;
                foreach (BT_KapitalVertrag sparvertrag in sparverträge)
                {
                    dif = new BT_DruckInfoErweitert("SoVermoe") { VariantenNrInReport = 211, Abstand = BT_BausteinAbstand.Zwischenueberschrift };

                    nebenNr++;
                    subNr = 0;

                    variablen = new List<BT_DruckVarWert>();
                    variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr));
                    variablen.Add(new BT_DruckVarWert("Nummer2", hauptNr + "." + nebenNr + "." + (++subNr)));
                    variablen.Add(new BT_DruckVarWert("Text", sparvertrag.Bezeichnung));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = sparvertrag.Bezeichnung, EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);

                    // Detail block for this contract, always called with index 0, so each one
                    // carries its own number ".2".
                    FuelleDerzeitigeAbsicherungVermoegen(out dif, out variablen, sparvertrag, 0);
                    variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + "." + (++subNr)));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                    ersterEintrag++;
                }
            }

            // Other insurances from the partner data reuse the same variable. Each one opens its
            // own section, titled with its Bezeichnung.
            sparverträge = this.AnalysePartnerDatenKunde.AbfrageBestehendeSonstigeVersicherungen();

            if (sparverträge.Count() != 0)
            {
                int ersterEintrag = 0;
                foreach (BT_KapitalVertrag sparvertrag in sparverträge)
                {
                    dif = new BT_DruckInfoErweitert("SonstVer2") { VariantenNrInReport = 209, Abstand = BT_BausteinAbstand.Zwischenueberschrift };

                    // Only the section counter moves here; subNr is not used for these blocks.
                    nebenNr++;
                    variablen = new List<BT_DruckVarWert>
                                    {
                                        new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr),
                                        new BT_DruckVarWert("SonstVersText", sparvertrag.Bezeichnung)
                                    };
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { Nummer1 = hauptNr, Nummer2 = nebenNr, Inhalt = sparvertrag.Bezeichnung, EintragAnzeigen = true };
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);

                    FuelleDerzeitigeAbsicherungSonstigeVersicherungen(out dif, out variablen, sparvertrag, 0);
                    // The detail block's number is always ".1" under its own section, because the
                    // heading carries no subsection number.
                    variablen.Add(new BT_DruckVarWert("Nummer", hauptNr + "." + nebenNr + ".1"));
                    dif.VariablenListe = variablen;
                    dif.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false };
                    dif.Inhaltsverzeichnis.Nummer1 = hauptNr;
                    m_inhaltsverzeichnis.Add(dif.Inhaltsverzeichnis);
                    m_variantenListe.Add(dif);
                    ersterEintrag++;
                }
            }
        }
    }
}
