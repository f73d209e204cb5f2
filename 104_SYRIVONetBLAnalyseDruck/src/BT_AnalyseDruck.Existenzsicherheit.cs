/*
 * Builds the "Existenzsicherheit" chapter of an analysis printout by appending print blocks
 * (BT_DruckInfoErweitert) to m_variantenListe and a matching table-of-contents entry for each
 * block to m_inhaltsverzeichnis, so the two lists grow in step. Each recommendation from
 * ErmittleBedarfExistenzsicherheit is handled in list order by the first branch that fits it:
 * liability and other risk lines (RisikoSparte), private health add-ons (KVVersicherungart),
 * occupational disability (Berufsunfaehigkeit) or death (Tod). A branch opens a numbered
 * subsection with a title block, adds blocks for the client's existing contracts and closes with a
 * Statusampel block. Numbers are built from three counters: the chapter, the subsection and a step
 * within the subsection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        /// <summary>
        /// Appends the whole chapter as a side effect and returns nothing. It needs at least one
        /// table-of-contents entry already present, because the chapter number is taken from the
        /// last one. A recommendation that matches none of the four branches adds no block and uses
        /// no number.
        /// </summary>
        private void btAnalyseExistenzsicherheit()
        {
            // Chapter number is one past the last chapter already listed. For example, a last
            // entry with Nummer1 = 4 makes this chapter 5, its subsections "5.1", "5.2", … and
            // their steps "5.1.1", "5.1.2", ….
            int lngNummer = m_inhaltsverzeichnis.Last().Nummer1 + 1;
            // Subsection counter. Each branch increments it before use, so the first subsection
            // printed is "5.1".
            int lngNummer2 = 0;

            // The banner that opens the chapter is forced onto a new page. VariantenNrInReport
            // selects the layout used in the report.
            BT_DruckInfoErweitert druckErw = new BT_DruckInfoErweitert("Banner")
            {
                VariantenNrInReport = 20,
                BausteinAufNeuerSeite = true
            };

            // The banner shows the chapter number with a trailing dot, e.g. "5.".
            druckErw.VariablenListe = new List<BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("Nummer", lngNummer+"."),
                        new BT_DruckVarWert("Text", "Existenzsicherheit"),
                    };

            // Visible chapter-level entry. Only Nummer1 is set, so it has no subsection number.
            druckErw.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
            {
                Nummer1 = lngNummer,
                Inhalt = "Existenzsicherheit",
                EintragAnzeigen = true
            };
            // Every block in this method is added together with its table-of-contents entry, in
            // the same order. Code that consumes the two lists can therefore rely on them staying
            // parallel.
            this.m_inhaltsverzeichnis.Add(druckErw.Inhaltsverzeichnis);
            this.m_variantenListe.Add(druckErw);


            // The order of this list decides the print order and the subsection numbering of the
            // whole chapter.
            List<BT_Handlungsempfehlung> listeHE = ErmittleBedarfExistenzsicherheit();
            // Client analysis data. It is used below for provision amounts, gaps and contract
            // queries.
            BT_AnalysePartnerDaten ap = this.AnalysePartnerDatenKunde;


            BT_DruckInfoErweitert druckInfo;
            List<BT_DruckVarWert> varListe;
            // Risk-line recommendations whose group has already been printed. The group check
            // further down uses this list so that each group of alike traffic lights appears only
            // once.
            List<BT_Handlungsempfehlung> listeGeprueft = new List<BT_Handlungsempfehlung>();

            foreach (BT_Handlungsempfehlung HE in listeHE)
            {
                // Collects the table-of-contents title of the subsection. Branches without a
                // matching case leave it empty, and the entry then has an empty Inhalt.
                StringBuilder sb = new StringBuilder();

                // The risk-line branch always ends in the continue below. A recommendation with a
                // RisikoSparte therefore never reaches the health, disability or death branches,
                // even when it is skipped as already printed.
                if (HE.RisikoSparte.HasValue)
                {
                    // If the helper finds an already printed recommendation that belongs with this
                    // Sparte, the whole subsection is skipped. Its traffic light was already
                    // printed with the first one of its group.
                    if (!BT_AnalyseTools.GleichartigeStatusampeln(listeGeprueft, HE.RisikoSparte.Value).Any())
                    {
                        // Maps the Sparte to its heading text. Sparten without a case, such as the
                        // Rechtsschutz values handled below, get an empty heading.
                        switch (HE.RisikoSparte.Value)
                        {
                            case BT_ST_RisikoSparte.PrivatHaftpflicht:
                                sb.Append("Privat-Haftpflichtversicherung");
                                break;
                            case BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht:
                                sb.Append("Haus- und Grundbesitzer-Haftpflichtversicherung");
                                break;
                            case BT_ST_RisikoSparte.GewaesserschadenHaftpflicht:
                                sb.Append("Öltank-Haftpflichtversicherung (Gewässerschaden-Haftpflichtversicherung)");
                                break;
                            case BT_ST_RisikoSparte.BauherrenHaftpflicht:
                                sb.Append("Bauherren-Haftpflichtversicherung");
                                break;
                            case BT_ST_RisikoSparte.DienstHaftpflicht:
                                sb.Append("Dienst-Haftpflichtversicherung");
                                break;
                            case BT_ST_RisikoSparte.VermoegensschadenHaftpflicht:
                                sb.Append("Vermögensschaden-Haftpflichtversicherung");
                                break;
                            case BT_ST_RisikoSparte.Pferdehalter:
                                sb.Append("Pferdehalter-Haftpflicht");
                                break;
                            case BT_ST_RisikoSparte.TierhalterHaftpflicht:
                                sb.Append("Hundehalter-Haftpflicht");
                                break;
                            case BT_ST_RisikoSparte.JagdHaftpflicht:
                                sb.Append("Jagd-Haftpflichtversicherung");
                                break;
                            case BT_ST_RisikoSparte.WassersportHaftpflicht:
                                sb.Append("Wassersport-Haftpflichtversicherung");
                                break;
                        }

                        // Creates the introductory block for this Sparte through the out
                        // parameter. The variables set next are attached to it.
                        HoleAllgemeineInformation(out druckInfo, HE.RisikoSparte.Value);

                        // New subsection. The step counter restarts at 0 for every subsection, and
                        // each pre-increment below hands out the next step.
                        lngNummer2++;
                        int lngNummer3 = 0;
                        // For subsection 2 of chapter 5, "Nummer" becomes "5.2" and "Nummer2"
                        // becomes "5.2.1", which leaves lngNummer3 at 1.
                        druckInfo.VariablenListe = new List<BT_DruckVarWert>
                        {
                            new BT_DruckVarWert("Nummer", lngNummer+"."+lngNummer2),
                            new BT_DruckVarWert("Nummer2", lngNummer+"."+lngNummer2+"."+(++lngNummer3)),
                        };

                        // This is the only visible entry of the subsection. It carries both
                        // numbers and the heading collected in sb.
                        druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                        {
                            Nummer1 = lngNummer,
                            Nummer2 = lngNummer2,
                            Inhalt = sb.ToString(),
                            EintragAnzeigen = true
                        };
                        this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                        this.m_variantenListe.Add(druckInfo);


                        // All four Rechtsschutz Sparten share one listing of every
                        // legal-protection contract, copied into a new list. Any other Sparte asks
                        // for the composite contracts of exactly that Sparte.
                        List<BT_KompositVertrag> listeKFVertraege = null;

                        switch (HE.RisikoSparte.Value)
                        {
                            case BT_ST_RisikoSparte.RechtsschutzPrivatAktiverVertrag:
                            case BT_ST_RisikoSparte.RechtsschutzPrivatPassiverVertrag:
                            case BT_ST_RisikoSparte.RechtsschutzFirmaAktiverVertrag:
                            case BT_ST_RisikoSparte.RechtsschutzFirmaPassiverVertrag:
                                listeKFVertraege = new List<BT_KompositVertrag>(AnalysePartnerDatenKunde.GetRechtsschutzVertraege());
                                break;
                            default:
                                listeKFVertraege = AnalysePartnerDatenKunde.GetKompositVertraege(HE.RisikoSparte.Value);
                                break;
                        }

                        // With no contracts, the else branch prints a single block for a null
                        // contract, so every subsection still shows its current-cover step.
                        if (listeKFVertraege != null && listeKFVertraege.Count > 0)
                        {
                            int lngZaehler = 0;
                            foreach (BT_KompositVertrag Vertrag in listeKFVertraege)
                            {
                                string strInhalt = "";
                                // Contract headings are numbered only when there is more than one
                                // contract. Two contracts give "1. <Sparte>" and "2. <Sparte>",
                                // while a single contract gets an empty heading.
                                if (listeKFVertraege.Count > 1)
                                {
                                    strInhalt = (lngZaehler + 1) + ". " + BT_EnumToString.RisikoSparte(Vertrag.ArtID);
                                }
                                FuelleDerzeitigeAbsicherungRisiko(out druckInfo, out varListe, Vertrag, lngZaehler, strInhalt);

                                // Only the first contract block gets a step number, e.g. "5.2.2".
                                // Later contracts continue under that same step without a number
                                // of their own.
                                if (lngZaehler == 0)
                                {
                                    varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (++lngNummer3)));
                                }

                                druckInfo.VariablenListe = varListe;
                                // Hidden entry (EintragAnzeigen = false). It is still added so
                                // that the table of contents stays parallel to the block list.
                                druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                {
                                    EintragAnzeigen = false,
                                    Nummer1 = lngNummer
                                };
                                this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                                this.m_variantenListe.Add(druckInfo);
                                lngZaehler++;
                            }
                        }
                        else
                        {
                            // Null contract at index 0 with an empty heading.
                            // FuelleDerzeitigeAbsicherungRisiko then fills the variables for the
                            // no-contract case.
                            FuelleDerzeitigeAbsicherungRisiko(out druckInfo, out varListe, null, 0, "");
                            varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (++lngNummer3)));

                            druckInfo.VariablenListe = varListe;
                            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                            {
                                EintragAnzeigen = false,
                                Nummer1 = lngNummer
                            };
                            this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                            this.m_variantenListe.Add(druckInfo);
                        }


                        //Statusampel
                        IEnumerable<BT_Handlungsempfehlung> gleichartigeStatusampeln = BT_AnalyseTools.GleichartigeStatusampeln(listeHE, HE.RisikoSparte.Value);
                        // The group is looked up in the full recommendation list, not only in the
                        // processed ones. Traffic lights of alike recommendations that come later
                        // in the list are therefore printed here, and those recommendations are
                        // skipped when the loop reaches them.
                        int zaehler = 0;
                        foreach (BT_Handlungsempfehlung he in gleichartigeStatusampeln)
                        {
                            zaehler++;
                            // The first traffic light of the group takes the next step number.
                            // Each further one gets AddDeleteZeile(0, 1), no spacing and no
                            // number, so it follows directly. Three alike entries give one "5.2.3"
                            // block followed by two plain blocks.
                            Statusampel(out druckInfo, out varListe, he, 0, BT_BausteinAbstand.Klein);
                            if (zaehler > 1)
                            {
                                druckInfo.AddDeleteZeile(0, 1);
                                druckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                            }
                            else
                            {
                                varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (++lngNummer3)));
                            }

                            druckInfo.VariablenListe = varListe;
                            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                            {
                                EintragAnzeigen = false,
                                Nummer1 = lngNummer
                            };
                            this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                            this.m_variantenListe.Add(druckInfo);
                        }

                        // Only the recommendation that printed the group is recorded. The check at
                        // the top then finds later members of the group by way of
                        // GleichartigeStatusampeln.
                        listeGeprueft.Add(HE);
                    }
                    continue;
                }
                // Health-insurance branch. Like the risk-line branch, it ends with continue.
                if (HE.KVVersicherungart.HasValue)
                {
                    // Reset so that only the mapped add-on types below create a title block. Any
                    // other combination leaves druckInfo null.
                    druckInfo = null;
                    varListe = new List<BT_DruckVarWert>();

                    // Only Zusatzversicherung with Krankentagegeld or Pflegetagegeld produces a
                    // title block and heading. For other cases sb stays empty and no visible entry
                    // is written.
                    switch (HE.KVVersicherungart.Value)
                    {
                        case BT_ST_KVVersicherungart.Zusatzversicherung:
                            switch (HE.KVZusatzProduktattribut)
                            {
                                case BT_ST_KVZusatzProduktattribut.Krankentagegeld:
                                    //Krankentagegeld
                                    druckInfo = new BT_DruckInfoErweitert("KTG")
                                    {
                                        VariantenNrInReport = 118,
                                        Abstand = BT_BausteinAbstand.Mittel
                                    };

                                    sb.Append("Krankentagegeld");
                                    break;

                                case BT_ST_KVZusatzProduktattribut.Pflegetagegeld:
                                    //Pflegezusatzversicherung
                                    druckInfo = new BT_DruckInfoErweitert("Pflege")
                                    {
                                        VariantenNrInReport = 117,
                                        Abstand = BT_BausteinAbstand.Mittel
                                    };

                                    sb.Append("Pflegeversicherung");

                                    break;
                            }
                            break;
                    }



                    // The subsection counter advances even when no title block follows. The blocks
                    // below then carry the new subsection number in their step numbers without a
                    // heading of their own.
                    lngNummer2++;
                    int lngNummer3 = 0;


                    if (druckInfo != null)
                    {
                        // Daily sickness allowance variables. Without a client person, gross and
                        // net are empty strings. A null gross monthly amount prints as zero.
                        if (druckInfo.VariantenId == "KTG")
                        {
                            if (KundeAlsPerson != null)
                            {
                                varListe.Add(new BT_DruckVarWert("Brutto", ((double)(KundeAlsPerson.GetBruttoMtlOhneVwl() ?? 0)).ToString("N2") + " EUR"));
                                varListe.Add(new BT_DruckVarWert("Netto", ((double)KundeAlsPerson.SummeNettoeinkommen(BT_ST_Zahlungsweise.Monatlich_8)).ToString("N2") + " EUR"));
                            }
                            else
                            {
                                varListe.Add(new BT_DruckVarWert("Brutto", ""));
                                varListe.Add(new BT_DruckVarWert("Netto", ""));
                            }
                            // Statutory net sickness allowance and private daily sickness benefit,
                            // each converted to a per-month amount by the called methods and
                            // formatted with two decimals.
                            varListe.Add(new BT_DruckVarWert("KTG", ((double)ap.GetNettoGesetzlicheVersorgung(BT_ST_Versorgungsart.Krankentagegeld)).ToString("N2") + " EUR"));
                            varListe.Add(new BT_DruckVarWert("PKTG", ((double)ap.GetPrivatKrankenTagegeldProMonat()).ToString("N2") + " EUR"));

                            // A positive gap prints the amount. A gap of zero or less prints the
                            // fixed text "Keine Versorgungslücke vorhanden". The gap is computed
                            // twice, once for the test and once for the value.
                            varListe.Add(ap.GetVersorgungsLuecke(BT_ST_Versorgungsart.Krankentagegeld, BT_ST_Zahlungsweise.Monatlich_8) > 0
                                   ? new BT_DruckVarWert("Luecke", ((double)ap.GetVersorgungsLuecke(BT_ST_Versorgungsart.Krankentagegeld, BT_ST_Zahlungsweise.Monatlich_8)).ToString("N2") + " EUR")
                                   : new BT_DruckVarWert("Luecke", "Keine Versorgungslücke vorhanden"));
                        }

                        // Care variables are formatted without decimals. A missing desired amount
                        // gives an empty PFBrutto.
                        if (druckInfo.VariantenId == "Pflege")
                        {
                            BT_Versorgungsbaustein vb = ap.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Pflege);
                            if (vb != null && vb.Wert.HasValue)
                                varListe.Add(new BT_DruckVarWert("PFBrutto", ((double)vb.Wert.Value).ToString("N0") + " EUR"));
                            else
                                varListe.Add(new BT_DruckVarWert("PFBrutto", ""));

                            decimal dbGesePflegeAPProMonat = ap.GetNettoGesetzlicheVersorgung(BT_ST_Versorgungsart.Pflege);
                            varListe.Add(new BT_DruckVarWert("PFGesetzlich", dbGesePflegeAPProMonat.ToString("N0") + " EUR"));

                            decimal dbPrivatePflegeAPProMonat = ap.GetPrivatPflegeProMonat();
                            varListe.Add(new BT_DruckVarWert("PFPrivat", dbPrivatePflegeAPProMonat.ToString("N0") + " EUR"));

                            // Total = statutory + private per month, e.g. 800 + 500 = 1300.
                            varListe.Add(new BT_DruckVarWert("PFGesamt", (dbGesePflegeAPProMonat + dbPrivatePflegeAPProMonat).ToString("N0") + " EUR"));
                        }

                        // Title numbers follow the same pattern as in the risk-line branch: "5.3"
                        // and "5.3.1", after which lngNummer3 is 1.
                        varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2));
                        varListe.Add(new BT_DruckVarWert("Nummer2", lngNummer + "." + lngNummer2 + "." + (++lngNummer3)));

                        druckInfo.VariablenListe = varListe;
                        druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                        {
                            Nummer1 = lngNummer,
                            Nummer2 = lngNummer2,
                            Inhalt = sb.ToString(),
                            EintragAnzeigen = true
                        };
                        this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                        this.m_variantenListe.Add(druckInfo);

                    }

                    // When the current block is the "ZusatzBtr" variant, statutory
                    // health-insurance data is printed instead of the private contract listing of
                    // the else branch.
                    if (druckInfo != null && druckInfo.VariantenId == "ZusatzBtr")
                    {
                        varListe = new List<BT_DruckVarWert>();

                        // IstGesetzlichKrankenVersichert is compared with true, so a null result
                        // is treated like false and leads to the "KeineAbsic" block.
                        if (KundeAlsPerson != null && KundeAlsPerson.IstGesetzlichKrankenVersichert() == true)
                        {
                            varListe.Add(new BT_DruckVarWert("KKasse", KundeAlsPerson.GesetzlicheKrankenversicherung.ZalrorixName));
                            // A missing contribution rate prints as an empty string instead of a
                            // number.
                            varListe.Add(new BT_DruckVarWert("KBeitragssatz", KundeAlsPerson.GesetzlicheKrankenversicherung.Beitragssatz == null ? string.Empty : ((double)KundeAlsPerson.GesetzlicheKrankenversicherung.Beitragssatz).ToString("N2") + " %"));

                            // A missing unit defaults to Prozent_10. The additional contribution
                            // is then shown with " %", and with " EUR" for any other unit.
                            BT_ST_Berechnungseinheit? zusatzBeitragEinheit = KundeAlsPerson.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit ?? BT_ST_Berechnungseinheit.Prozent_10;

                            varListe.Add(new BT_DruckVarWert("KZusatzbeitrag", KundeAlsPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag == null ? string.Empty : ((double)KundeAlsPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag).ToString("N2") + (zusatzBeitragEinheit == BT_ST_Berechnungseinheit.Prozent_10 ? " %" : " EUR")));

                            // Every lookup here has a fallback: an empty net history, the current
                            // year when no tax year is set, and an empty entry. KBeitrag therefore
                            // always gets a value, even when no entry exists for the year.
                            BT_Verlaufseintrag verlaufseintrag = (AnalyseDaten.GetNettoVerlaufOhneVersorgung() ?? new BT_NettoVerlauf()).GetVerlaufseintrag(BT_ST_Zahlungsweise.Monatlich_8, KundeAlsPerson.GetSteuerJahr() ?? DateTime.Now.Year) ?? new BT_Verlaufseintrag();
                            varListe.Add(new BT_DruckVarWert("KBeitrag", ((double)verlaufseintrag.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.ZALRORIX)).ToString("N2") + " EUR"));
                            varListe.Add(new BT_DruckVarWert("KZahlweise", "monatlich"));

                            varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (++lngNummer3)));

                            // The block is created with the variable list already attached. It
                            // replaces the "ZusatzBtr" block in druckInfo.
                            druckInfo = new BT_DruckInfoErweitert("AbsichZALRORIX", varListe)
                            {
                                VariantenNrInReport = 89
                            };
                            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                            {
                                EintragAnzeigen = false,
                                Nummer1 = lngNummer
                            };
                            this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                            this.m_variantenListe.Add(druckInfo);
                        }
                        else
                        {
                            varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (++lngNummer3)));

                            // Block shown when the client is not in statutory health insurance or
                            // no client person is set.
                            druckInfo = new BT_DruckInfoErweitert("KeineAbsic", varListe)
                            {
                                VariantenNrInReport = 91
                            };
                            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                            {
                                EintragAnzeigen = false,
                                Nummer1 = lngNummer
                            };
                            this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                            this.m_variantenListe.Add(druckInfo);
                        }

                    }
                    else
                    {
                        // Suppresses the contract listing for a Restkostenversicherung
                        // recommendation when the client is statutorily insured or not subject to
                        // compulsory insurance. It applies only when the client and that insurance
                        // data exist.
                        bool blnKeineAuflistung = HE.KVZusatzProduktattribut != null && HE.KVZusatzProduktattribut.Value == BT_ST_KVZusatzProduktattribut.Restkostenversicherung && KundeAlsPerson != null && KundeAlsPerson.GesetzlicheKrankenversicherung != null && (KundeAlsPerson.GesetzlicheKrankenversicherung.GesetzlichVersichert == true || KundeAlsPerson.GesetzlicheKrankenversicherung.Pflichtig == false);

                        // VertragVorhanden only has to carry a value, true or false. A null value
                        // skips the listing and the "no cover" block alike.
                        if (HE.VertragVorhanden.HasValue && !blnKeineAuflistung && HE.KVVersicherungart.HasValue)
                        {
                            // Private health contracts matching this insurance type and add-on
                            // attribute.
                            IEnumerable<BT_PkvVertrag> listeVertraege = ap.AbfrageBestehendePrivateKrankenVertraege(HE.KVVersicherungart.Value, HE.KVZusatzProduktattribut);

                            //Bei Pflege werden zusätzlich die Pflege-Zusatzversicherungen berücksichtigt.
                            if (HE.KVZusatzProduktattribut == BT_ST_KVZusatzProduktattribut.Pflegetagegeld)
                            {
                                // For care-allowance recommendations, care add-on contracts are
                                // also included. Union drops entries that compare equal, so a
                                // contract returned by both queries is listed once.
                                IEnumerable<BT_PkvVertrag> listeVertraege2 =
                                    ap.AbfrageBestehendePrivateKrankenVertraege(BT_ST_KVVersicherungart.Zusatzversicherung, BT_ST_KVZusatzProduktattribut.Pflegetagegeld);

                                listeVertraege = listeVertraege.Union(listeVertraege2);
                            }

                            bool blnErsteAuflistung = true;
                            if (listeVertraege != null && listeVertraege.Count() > 0)
                            {
                                foreach (BT_PkvVertrag Vertrag in listeVertraege)
                                {
                                    // Each contract gets its own block. Only the first one takes
                                    // the next step number. Later ones get AddDeleteZeile(0, 2)
                                    // and carry no number.
                                    FuelleDerzeitigeAbsicherungZalrorix(out druckInfo, out varListe, Vertrag, HE.KVZusatzProduktattribut);
                                    if (blnErsteAuflistung) //Nummer nur bei der ersten Auflistung
                                    {
                                        varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (++lngNummer3)));
                                        blnErsteAuflistung = false;
                                    }
                                    else
                                    {
                                        druckInfo.AddDeleteZeile(0, 2);
                                    }
                                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                    {
                                        EintragAnzeigen = false,
                                        Nummer1 = lngNummer
                                    };
                                    this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                                    druckInfo.VariablenListe = varListe;
                                    this.m_variantenListe.Add(druckInfo);
                                }
                            }
                            else
                            {
                                //Keine Übereinstimmung gefunden
                                druckInfo = new BT_DruckInfoErweitert("KeinAbsic")
                                {
                                    VariantenNrInReport = 91,
                                    Abstand = BT_BausteinAbstand.Klein
                                };

                                varListe = new List<BT_DruckVarWert>();
                                varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (++lngNummer3)));

                                druckInfo.VariablenListe = varListe;
                                druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                                {
                                    EintragAnzeigen = false,
                                    Nummer1 = lngNummer
                                };
                                this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                                this.m_variantenListe.Add(druckInfo);
                            }
                        }
                    }




                    //Statusampel
                    druckInfo = null;
                    varListe = null;

                    // Unlike the risk-line branch, only this recommendation's own traffic light is
                    // printed. Health recommendations are not grouped.
                    Statusampel(out druckInfo, out varListe, HE, 0, BT_BausteinAbstand.Klein);

                    // Takes the next step, e.g. "5.3.3" after the title at "5.3.1" and the
                    // contract listing at "5.3.2".
                    varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (++lngNummer3)));
                    druckInfo.VariablenListe = varListe;

                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false,
                        Nummer1 = lngNummer
                    };
                    this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    this.m_variantenListe.Add(druckInfo);
                    continue;
                }
                // Disability branch. It dereferences KundeAlsPerson without a null check, so a
                // client person must be set. The step counter starts at 1 and is used before it is
                // incremented.
                if (HE.Versorungsart.HasValue && HE.Versorungsart.Value == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                {
                    lngNummer2++;
                    int lngNummer3 = 1;

                    //Titel
                    if (KundeAlsPerson.IstBeamter())
                        druckInfo = new BT_DruckInfoErweitert("BU-EU_B") { VariantenNrInReport = 530, Abstand = BT_BausteinAbstand.Mittel };
                    else if (KundeAlsPerson.IstOeffentlicherDienst())
                        druckInfo = new BT_DruckInfoErweitert("BU-EU_Ö") { VariantenNrInReport = 531, Abstand = BT_BausteinAbstand.Mittel };
                    else
                        druckInfo = new BT_DruckInfoErweitert("BU-EU") { VariantenNrInReport = 101, Abstand = BT_BausteinAbstand.Mittel };

                    // The title variant was chosen above by employment type: civil servant, public
                    // service or other. "Nummer" is "5.4" and "Nummer1" is "5.4.1".
                    varListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Nummer", lngNummer+"."+lngNummer2),
                    new BT_DruckVarWert("Nummer1", lngNummer+"."+lngNummer2+"."+lngNummer3)
                };

                    druckInfo.VariablenListe = varListe;
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        Nummer1 = lngNummer,
                        Nummer2 = lngNummer2,
                        Inhalt = "Einkommenssicherung",
                        EintragAnzeigen = true
                    };
                    this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    this.m_variantenListe.Add(druckInfo);
                    // lngNummer3 is now 2. The current-cover block below uses it as is.
                    lngNummer3++;

                    //Bestehende Absicherung
                    if (KundeAlsPerson.IstBeamter())
                    {
                        // Three layouts of the current-cover block exist, one per employment type.
                        // All of them are tagged with ZusatzInfo Beamte.
                        druckInfo = new BT_DruckInfoErweitert("AbsBUB1")
                        {
                            VariantenNrInReport = 565,
                            Abstand = BT_BausteinAbstand.Klein,
                            ZusatzInfo = BT_BausteinZusatzInfo.Beamte
                        };
                    }
                    else if (KundeAlsPerson.IstOeffentlicherDienst())
                    {
                        druckInfo = new BT_DruckInfoErweitert("AbsBUOed")
                        {
                            VariantenNrInReport = 566,
                            Abstand = BT_BausteinAbstand.Klein,
                            ZusatzInfo = BT_BausteinZusatzInfo.Beamte
                        };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfoErweitert("AbsichBU")
                        {
                            VariantenNrInReport = 94,
                            Abstand = BT_BausteinAbstand.Klein,
                            ZusatzInfo = BT_BausteinZusatzInfo.Beamte
                        };
                    }


                    // The net-side entries start out empty. The printout shows gross provision
                    // amounts only.
                    varListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("GRenteNS", ""),
                    new BT_DruckVarWert("RVNS", ""),
                    new BT_DruckVarWert("BAVNS", "")
                };

                    // Gross monthly income of the first income record, or 0 when there is none. It
                    // is the base for Bruttoluecke below.
                    decimal tmpBruttoGKhamAP = 0;
                    // Only the first income record is read, for gross here and for net below. An
                    // empty or null value prints as an empty string.
                    if (KundeAlsPerson.Einkommen.Count > 0 && KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen != null)
                    {
                        varListe.Add(new BT_DruckVarWert("EinkVS", ((double)KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen).ToString("N2") + " EUR"));
                        tmpBruttoGKhamAP = (decimal)KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen;
                    }
                    else
                        varListe.Add(new BT_DruckVarWert("EinkVS", ""));

                    if (KundeAlsPerson.Einkommen.Count > 0 && KundeAlsPerson.Einkommen[0].Nettomonatseinkommen != null)
                        varListe.Add(new BT_DruckVarWert("EinkNS", ((double)KundeAlsPerson.Einkommen[0].Nettomonatseinkommen).ToString("N2") + " EUR"));
                    else
                        varListe.Add(new BT_DruckVarWert("EinkNS", ""));

                    // Statutory disability provision. A Naeherung value marks the amount as an
                    // approximation. Any other value prints "Kundenvorgabe", and for
                    // non-civil-servants it also calls AddDeleteZeile(16, 2). With no value or no
                    // object, "wie" stays empty.
                    BT_GesetzlicherVersorgungsbaustein gesRente = ap.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                    if (gesRente != null)
                    {
                        if (gesRente.VorgabeArt.HasValue)
                            if (gesRente.VorgabeArt.Value == BT_ST_NaeherungErfassung.Naeherung)
                            {
                                varListe.Add(new BT_DruckVarWert("wie", "Näherungsrechnung*"));
                            }
                            else
                            {
                                varListe.Add(new BT_DruckVarWert("wie", "Kundenvorgabe"));
                                if (!KundeAlsPerson.IstBeamter())
                                    druckInfo.AddDeleteZeile(16, 2);
                            }
                        else
                            varListe.Add(new BT_DruckVarWert("wie", ""));
                    }
                    else
                        varListe.Add(new BT_DruckVarWert("wie", ""));

                    // The AddDeleteZeile argument depends on the layout and on whether a gap
                    // exists. Civil servants use 12 or 13, public service uses 16 or 17, others
                    // use 14 or 15. The lower value is taken when the gap is zero or less, e.g. 14
                    // for an employee with no gap.
                    if (KundeAlsPerson.IstBeamter())
                        druckInfo.AddDeleteZeile(ap.GetVersorgungsLuecke(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_Zahlungsweise.Monatlich_8) <= 0 ? 12 : 13, 1);
                    else if (KundeAlsPerson.IstOeffentlicherDienst())
                        druckInfo.AddDeleteZeile(ap.GetVersorgungsLuecke(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_Zahlungsweise.Monatlich_8) <= 0 ? 16 : 17, 1);
                    else
                        druckInfo.AddDeleteZeile(ap.GetVersorgungsLuecke(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_Zahlungsweise.Monatlich_8) <= 0 ? 14 : 15, 1);

                    if (gesRente != null && gesRente.Wert != null)
                        varListe.Add(new BT_DruckVarWert("GRenteVS", ((double)gesRente.Wert).ToString("N2") + " EUR"));
                    else
                        varListe.Add(new BT_DruckVarWert("GRenteVS", ""));

                    // Public-service supplementary pension for disability. It is shown separately
                    // from the statutory pension.
                    varListe.Add(new BT_DruckVarWert("GRenteVSOed", ((double)ap.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD)).ToString("N2") + " EUR"));
                    varListe.Add(new BT_DruckVarWert("GRenteNSOed", ""));
                    // Pension-insurance total = Altersrente part (called with the extra flag true)
                    // + Unfallrente + Erwerbsminderungsrente, e.g. 900 + 0 + 300 = 1200.
                    varListe.Add(new BT_DruckVarWert("RVVS", ((double)(ap.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.Altersrente, true) + ap.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.Unfallrente) + ap.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.Erwerbsminderungsrente))).ToString("N2") + " EUR"));
                    varListe.Add(new BT_DruckVarWert("RVNS", ""));
                    varListe.Add(new BT_DruckVarWert("BAVVS", ((double)ap.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit)).ToString("N2") + " EUR"));
                    varListe.Add(new BT_DruckVarWert("BAVNS", ""));

                    varListe.Add(new BT_DruckVarWert("SummeVS", ((double)ap.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit)).ToString("N2") + " EUR"));
                    varListe.Add(new BT_DruckVarWert("SummeNS", ((double)ap.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit)).ToString("N2") + " EUR"));
                    // Gross gap = first-record gross income minus gross provision total, e.g. 4000
                    // − 1500 = 2500. Without an income record the result is negative, e.g. 0 −
                    // 1500 = −1500.
                    varListe.Add(new BT_DruckVarWert("Bruttoluecke", ((double)(tmpBruttoGKhamAP - ap.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit))).ToString("N2") + " EUR"));
                    // Unlike the KTG and death branches, the gap is printed as a number even when
                    // it is zero or negative.
                    varListe.Add(new BT_DruckVarWert("Luecke", ((double)ap.GetVersorgungsLuecke(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_Zahlungsweise.Monatlich_8)).ToString("N2") + " EUR"));

                    // Step "5.4.2". lngNummer3 is not incremented here.
                    varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (lngNummer3)));

                    druckInfo.VariablenListe = varListe;
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false,
                        Nummer1 = lngNummer
                    };
                    this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    this.m_variantenListe.Add(druckInfo);

                    // Each existing disability contract gets its own unnumbered block under step
                    // "5.4.2".
                    List<BT_BuVertrag> vertragsliste = GetBuVertaegeKunde();

                    if (vertragsliste != null && vertragsliste.Count > 0)
                    {
                        foreach (BT_BuVertrag va in vertragsliste)
                        {
                            FuelleDerzeitigeAbsicherungBU(out druckInfo, out varListe, va);
                            druckInfo.VariablenListe = varListe;
                            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                            {
                                EintragAnzeigen = false,
                                Nummer1 = lngNummer
                            };
                            this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                            this.m_variantenListe.Add(druckInfo);
                        }
                    }

                    //Statusampel
                    druckInfo = null;
                    varListe = null;

                    Statusampel(out druckInfo, out varListe, HE, 0, BT_BausteinAbstand.Klein);

                    // lngNummer3 goes to 3, so the traffic light is "5.4.3".
                    lngNummer3++;
                    varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (lngNummer3)));
                    druckInfo.VariablenListe = varListe;

                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false,
                        Nummer1 = lngNummer
                    };
                    this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    this.m_variantenListe.Add(druckInfo);
                    continue;
                }
                // Death branch, the last check. It has no continue because the loop ends here
                // anyway. Like the disability branch, it needs a client person.
                if (HE.Versorungsart.HasValue && HE.Versorungsart.Value == BT_ST_Versorgungsart.Tod)
                {
                    lngNummer2++;
                    int lngNummer3 = 1;

                    //Titel
                    if (KundeAlsPerson.IstBeamter())
                        druckInfo = new BT_DruckInfoErweitert("TodBeam") { VariantenNrInReport = 520, Abstand = BT_BausteinAbstand.Mittel };
                    else
                        druckInfo = new BT_DruckInfoErweitert("Tod") { VariantenNrInReport = 100, Abstand = BT_BausteinAbstand.Mittel };

                    // Title numbers "5.5" and "5.5.1". After the title block, lngNummer3 becomes
                    // 2.
                    varListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("Nummer", lngNummer+"."+lngNummer2),
                    new BT_DruckVarWert("Nummer1", lngNummer+"."+lngNummer2+"."+lngNummer3)
                };

                    druckInfo.VariablenListe = varListe;
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        Nummer1 = lngNummer,
                        Nummer2 = lngNummer2,
                        Inhalt = "Witwen-/Witwerabsicherung",
                        EintragAnzeigen = true
                    };
                    this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    this.m_variantenListe.Add(druckInfo);
                    lngNummer3++;

                    //Bestehende Absicherung
                    if (KundeAlsPerson.IstBeamter())
                    {
                        // Current-cover layouts per employment type, as in the disability branch.
                        druckInfo = new BT_DruckInfoErweitert("AbsTodB1")
                        {
                            VariantenNrInReport = 560,
                            Abstand = BT_BausteinAbstand.Klein,
                            ZusatzInfo = BT_BausteinZusatzInfo.Beamte
                        };
                    }
                    else if (KundeAlsPerson.IstOeffentlicherDienst())
                    {
                        druckInfo = new BT_DruckInfoErweitert("AbsTodOed")
                        {
                            VariantenNrInReport = 561,
                            Abstand = BT_BausteinAbstand.Klein,
                            ZusatzInfo = BT_BausteinZusatzInfo.Beamte
                        };
                    }
                    else
                    {
                        druckInfo = new BT_DruckInfoErweitert("AbsichTod")
                        {
                            VariantenNrInReport = 95,
                            Abstand = BT_BausteinAbstand.Klein,
                            ZusatzInfo = BT_BausteinZusatzInfo.Beamte
                        };
                    }


                    varListe = new List<BT_DruckVarWert>();
                    // Desired survivor provision. A missing object or value prints an empty
                    // EinkVS.
                    BT_Versorgungsbaustein vb = ap.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Tod);
                    if (vb != null && vb.Wert != null)
                    {
                        varListe.Add(new BT_DruckVarWert("EinkVS", ((double)vb.Wert).ToString("N2") + " EUR"));
                    }
                    else
                        varListe.Add(new BT_DruckVarWert("EinkVS", ""));

                    // The cast yields null for a missing object or one of another type. In that
                    // case the else branch below is taken.
                    BT_GewuenschterVersorgungsbaustein gewVorg = vb as BT_GewuenschterVersorgungsbaustein;

                    // When the amount was entered by the customer, the proposed value is shown as
                    // EinkVS2. The AddDeleteZeile argument is 17, 21 or 19 by layout, and 18, 22
                    // or 20 in the other case.
                    if (gewVorg != null && gewVorg.VorgabeArt.HasValue && gewVorg.VorgabeArt.Value == BT_ST_NaeherungErfassung.Kundeneingabe)
                    {
                        varListe.Add(new BT_DruckVarWert("EinkVS2", ((double)gewVorg.VorgeschlagenerWert).ToString("N2") + " EUR"));
                        if (KundeAlsPerson.IstBeamter())
                            druckInfo.AddDeleteZeile(17, 1);
                        else if (KundeAlsPerson.IstOeffentlicherDienst())
                            druckInfo.AddDeleteZeile(21, 1);
                        else
                            druckInfo.AddDeleteZeile(19, 1);
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("EinkVS2", ""));
                        varListe.Add(new BT_DruckVarWert("Stern3", ""));
                        if (KundeAlsPerson.IstBeamter())
                            druckInfo.AddDeleteZeile(18, 1);
                        else if (KundeAlsPerson.IstOeffentlicherDienst())
                            druckInfo.AddDeleteZeile(22, 1);
                        else
                            druckInfo.AddDeleteZeile(20, 1);
                    }


                    // Statutory survivor provision. Naeherung and KeineAngabe both give the
                    // star-marked labels. Any other entry gives plain labels, two AddDeleteZeile
                    // calls per layout and sets the flag. Without data, only "bei" keeps its star.
                    BT_GesetzlicherVersorgungsbaustein gesHWR = ap.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);
                    bool blnHWZbeiGroReKeiineWeitereAngabe = false;
                    if (gesHWR != null && gesHWR.VorgabeArt.HasValue)
                    {
                        if (gesHWR.VorgabeArt.Value == BT_ST_NaeherungErfassung.Naeherung || gesHWR.VorgabeArt.Value == BT_ST_NaeherungErfassung.KeineAngabe)
                        {
                            varListe.Add(new BT_DruckVarWert("wie", "Näherungsrechnung*"));
                            varListe.Add(new BT_DruckVarWert("wie2", "Näherungsrechnung**"));
                            varListe.Add(new BT_DruckVarWert("bei", "bei großer Witwenrente*"));
                        }
                        else
                        {
                            varListe.Add(new BT_DruckVarWert("wie", "Näherungerechnung"));
                            varListe.Add(new BT_DruckVarWert("wie2", "Näherungsrechnung"));
                            varListe.Add(new BT_DruckVarWert("bei", "bei großer Witwenrente"));
                            if (KundeAlsPerson.IstBeamter())
                            {
                                druckInfo.AddDeleteZeile(14, 3);
                                druckInfo.AddDeleteZeile(7, 1);
                            }
                            else if (KundeAlsPerson.IstOeffentlicherDienst())
                            {
                                druckInfo.AddDeleteZeile(18, 3);
                                druckInfo.AddDeleteZeile(9, 1);
                            }
                            else
                            {
                                druckInfo.AddDeleteZeile(16, 3);
                                druckInfo.AddDeleteZeile(7, 1);
                            }
                            // The flag records that the calls for a non-approximated entry were
                            // made. The half-orphan step below then skips its own calls.
                            blnHWZbeiGroReKeiineWeitereAngabe = true;
                        }
                    }
                    else
                    {
                        varListe.Add(new BT_DruckVarWert("wie", "Näherungerechnung"));
                        varListe.Add(new BT_DruckVarWert("wie2", "Näherungsrechnung"));
                        varListe.Add(new BT_DruckVarWert("bei", "bei großer Witwenrente*"));
                    }


                    // Civil servants: widow's pension = gross death provision minus gross
                    // half-orphan benefit, both called with false, e.g. 1800 − 300 = 1500. Others
                    // use the base-class statutory figure.
                    decimal grosseWitwenrenteKunde = 0;
                    if (KundeAlsPerson.IstBeamter())
                        grosseWitwenrenteKunde = (ap.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod, false) - ap.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Halbwaisengeld, false));
                    else
                        grosseWitwenrenteKunde = base.MtlGesetzlicheGrosseWitwenRenteKunde();

                    // Half-orphan amount. It comes from the same source split as above: the
                    // benefit for civil servants and the base-class pension for others.
                    decimal HWRA = 0;
                    if (KundeAlsPerson.IstBeamter())
                    {
                        HWRA = ap.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Halbwaisengeld, false);
                    }
                    else
                        HWRA = base.MtlGesetzlicheHalbWaisenRente();

                    // The decimal amounts are formatted directly. The other amounts are converted
                    // to double first, all with two decimals.
                    varListe.Add(new BT_DruckVarWert("GRenteVS", grosseWitwenrenteKunde.ToString("N2") + " EUR"));
                    varListe.Add(new BT_DruckVarWert("GRenteVSOed", ((double)ap.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD)).ToString("N2") + " EUR"));
                    varListe.Add(new BT_DruckVarWert("GRenteVS2", HWRA.ToString("N2") + " EUR"));
                    varListe.Add(new BT_DruckVarWert("RVVS", ((double)(ap.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.Altersrente, true) + ap.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.Unfallrente) + ap.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.Erwerbsminderungsrente))).ToString("N2") + " EUR"));
                    varListe.Add(new BT_DruckVarWert("BAVVS", ((double)ap.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Tod)).ToString("N2") + " EUR"));
                    varListe.Add(new BT_DruckVarWert("SummeVS", ((double)ap.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Tod)).ToString("N2") + " EUR"));
                    // A positive gap prints the amount. Zero or less prints the "no gap" text, as
                    // in the KTG block.
                    varListe.Add(ap.GetVersorgungsLuecke(BT_ST_Versorgungsart.Tod, BT_ST_Zahlungsweise.Monatlich_8) > 0
                           ? new BT_DruckVarWert("Luecke", ((double)ap.GetVersorgungsLuecke(BT_ST_Versorgungsart.Tod, BT_ST_Zahlungsweise.Monatlich_8)).ToString("N2") + " EUR")
                           : new BT_DruckVarWert("Luecke", "Keine Versorgungslücke vorhanden"));

                    // The post-increment prints "5.5.2" and leaves lngNummer3 at 3 for the traffic
                    // light.
                    varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (lngNummer3++)));

                    // Without a half-orphan amount, layout-specific AddDeleteZeile calls follow.
                    // This happens only when the customer-entry branch above did not already make
                    // its calls.
                    if (HWRA == 0 && blnHWZbeiGroReKeiineWeitereAngabe == false)
                    {
                        if (KundeAlsPerson.IstBeamter())
                        {
                            druckInfo.AddDeleteZeile(16, 1);
                            druckInfo.AddDeleteZeile(7, 1);
                        }
                        else if (KundeAlsPerson.IstOeffentlicherDienst())
                        {
                            druckInfo.AddDeleteZeile(20, 1);
                            druckInfo.AddDeleteZeile(9, 1);
                        }
                        else
                        {
                            druckInfo.AddDeleteZeile(18, 1);
                            druckInfo.AddDeleteZeile(7, 1);
                        }
                    }

                    druckInfo.VariablenListe = varListe;
                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false,
                        Nummer1 = lngNummer
                    };
                    this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    this.m_variantenListe.Add(druckInfo);

                    // Each existing term-life contract gets its own unnumbered block under step
                    // "5.5.2".
                    List<BT_RisikoVertrag> vertragsliste = GetRisikoVertaegeKunde();
                    if (vertragsliste != null && vertragsliste.Count > 0)
                    {
                        foreach (BT_RisikoVertrag va in vertragsliste)
                        {
                            FuelleDerzeitigeAbsicherungTod(out druckInfo, out varListe, va);
                            druckInfo.VariablenListe = varListe;
                            druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                            {
                                EintragAnzeigen = false,
                                Nummer1 = lngNummer
                            };
                            this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                            this.m_variantenListe.Add(druckInfo);
                        }
                    }

                    //Statusampel
                    druckInfo = null;
                    varListe = null;

                    Statusampel(out druckInfo, out varListe, HE, 0, BT_BausteinAbstand.Klein);
                    // Step "5.5.3". The post-increment leaves a value that is no longer read.
                    varListe.Add(new BT_DruckVarWert("Nummer", lngNummer + "." + lngNummer2 + "." + (lngNummer3++)));
                    druckInfo.VariablenListe = varListe;

                    druckInfo.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis
                    {
                        EintragAnzeigen = false,
                        Nummer1 = lngNummer
                    };
                    this.m_inhaltsverzeichnis.Add(druckInfo.Inhaltsverzeichnis);
                    this.m_variantenListe.Add(druckInfo);
                }
            }
        }
    }
}
