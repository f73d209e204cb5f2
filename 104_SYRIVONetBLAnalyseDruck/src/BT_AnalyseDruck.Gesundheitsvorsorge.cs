/*
 * Builds the health-insurance chapter of a printed analysis report. It appends print blocks
 * (BT_DruckInfoErweitert) to the shared m_variantenListe and contents entries to
 * m_inhaltsverzeichnis, both of which it inherits. btAnalyseGesundheitsvorsorge first adds a
 * banner numbered one past the last contents entry. It then walks the recommendations from
 * StatusampelnGesundheit, and for each one it picks a section block by insurance kind and product
 * attribute, fills its variables, may add current-coverage blocks, and always adds a status-light
 * block from Statusampel. Blocks are appended in print order and numbered nummer1.nummer2 for
 * sections and nummer1.nummer2.n below them, so reordering the steps reorders and renumbers the
 * report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        #region Analyse Gesundheitsvorsorge
        #region Ampeln

        /// <summary>
        /// Works only through side effects on m_variantenListe and m_inhaltsverzeichnis. Each
        /// recommendation yields, in this order: an optional section block, optional coverage
        /// blocks, and one status-light block.
        /// </summary>
        private void btAnalyseGesundheitsvorsorge()
        {
            // Last() throws InvalidOperationException on an empty list, so an earlier chapter must
            // already have added a contents entry; for example, a last Nummer1 of 4 makes this
            // chapter 5.
            int nummer1 = m_inhaltsverzeichnis.Last().Nummer1 + 1;
            // Counts recommendations across the whole loop and is raised once per recommendation,
            // even when no section block is made, so such a recommendation still uses up a
            // second-level number.
            int nummer2 = 0;
            BT_DruckInfoErweitert di;
            List<BT_DruckVarWert> varListe;

            //Bannerseite
            di = new BT_DruckInfoErweitert("Banner")
            {
                VariantenNrInReport = 20,
                BausteinAufNeuerSeite = true,
                VariablenListe =
                    new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("Nummer", (nummer1 + ".")),
                    new BT_DruckVarWert("Text", "Gesundheitsanalyse")
                }
            };

            // The banner's contents entry carries only Nummer1, which makes it the chapter heading
            // without a second level.
            di.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis() { Nummer1 = nummer1, Inhalt = "Gesundheitsanalyse" };
            m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis);

            // Added before the loop, so the banner always precedes every block of this chapter.
            m_variantenListe.Add(di);

            // Read once into a local and used below for statutory, private and gap figures for
            // sickness and care benefits.
            BT_AnalysePartnerDaten analysePartnerDatenKunde = AnalysePartnerDatenKunde;

            List<BT_Handlungsempfehlung> handlungsempfehlungen = StatusampelnGesundheit();
            foreach (var he in handlungsempfehlungen)
            {
                // Collects the section heading, which becomes the Inhalt of the section's contents
                // entry.
                StringBuilder sbUeberschrift = new StringBuilder();
                // Restarts at 0 for each recommendation; every sub-block takes the next value with
                // a pre-increment, so the first number handed out is 1.
                int nummer2Versorgung = 0;

                // Stays null when no case below matches; then no section block or contents entry
                // is made, and the status block at the end has no contents link.
                BT_DruckInfoErweitert di2 = null;
                varListe = new List<BT_DruckVarWert>();
                StringBuilder sbZusatzbeitrag;

                // A null or unlisted KVVersicherungart matches no case and leaves di2 null.
                switch (he.KVVersicherungart)
                {
                    case BT_ST_KVVersicherungart.Vollversicherung:
                        // Without a Kunde, a full-insurance recommendation gets no section block.
                        if (Kunde != null)
                        {
                            BT_PkvVertrag pkv = KundeAlsPerson.KrankenVollVersicherung();
                            // The flag on the full-insurance contract selects variant 110 when it
                            // is true and variant 111 otherwise; a null flag counts as false.
                            if (pkv.BeiEvradorDranetra != null && ((bool)pkv.BeiEvradorDranetra))
                            {
                                di2 = new BT_DruckInfoErweitert("VollNBG")
                                {
                                    VariantenNrInReport = 110,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("NÜRNBERGER Krankenvollversicherung");
                            }
                            else
                            {
                                di2 = new BT_DruckInfoErweitert("VollFremd")
                                {
                                    VariantenNrInReport = 111,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("Sie sind privat krankenversichert und wollen wechseln?");
                            }
                        }

                        break;
                    case BT_ST_KVVersicherungart.Zusatzversicherung: //Zusatz
                        // A null attribute, like any attribute not listed below, leaves di2 null.
                        if (he.KVZusatzProduktattribut == null) break;
                        switch (he.KVZusatzProduktattribut)
                        {
                            // Each attribute maps to a fixed variant id, report number (112 to
                            // 121) and heading. Later steps compare VariantenId with "KTG",
                            // "Pflege" and "ZusatzBtr", so changing those ids also changes which
                            // extra variables and blocks are produced.
                            case BT_ST_KVZusatzProduktattribut.ZalrorixErgaenzung:
                                di2 = new BT_DruckInfoErweitert("ZALRORIXErgaen")
                                {
                                    VariantenNrInReport = 112,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("ZALRORIX-Ergänzungsversicherung");
                                break;

                            case BT_ST_KVZusatzProduktattribut.Zahnersatz:
                                di2 = new BT_DruckInfoErweitert("Zahnersat")
                                {
                                    VariantenNrInReport = 113,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("Zahnzusatzversicherung");
                                break;

                            case BT_ST_KVZusatzProduktattribut.Krankenhaus:
                                di2 = new BT_DruckInfoErweitert("Stationae")
                                {
                                    VariantenNrInReport = 114,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("Stationäre Zusatzversicherung");
                                break;

                            case BT_ST_KVZusatzProduktattribut.vorsorge:
                                di2 = new BT_DruckInfoErweitert("Vorsorge")
                                {
                                    VariantenNrInReport = 115,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("Vorsorgeuntersuchungen");
                                break;

                            case BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld:
                                di2 = new BT_DruckInfoErweitert("KHTG")
                                {
                                    VariantenNrInReport = 116,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("Krankenhaustagegeld");
                                break;

                            // Shares variant "Pflege" and number 117 with the Pflegeversicherung
                            // case below, so both routes get the same care variables.
                            case BT_ST_KVZusatzProduktattribut.Pflegetagegeld:
                                di2 = new BT_DruckInfoErweitert("Pflege")
                                {
                                    VariantenNrInReport = 117,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("Pflegeversicherung");
                                break;

                            case BT_ST_KVZusatzProduktattribut.Krankentagegeld:
                                di2 = new BT_DruckInfoErweitert("KTG")
                                {
                                    VariantenNrInReport = 118,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("Krankentagegeld");
                                break;

                            case BT_ST_KVZusatzProduktattribut.Auslandsreisekrankenversicherung:
                                di2 = new BT_DruckInfoErweitert("Ausland")
                                {
                                    VariantenNrInReport = 119,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("Auslandsreise-Krankenversicherung");
                                break;

                            case BT_ST_KVZusatzProduktattribut.OptionVollversicherung:
                                di2 = new BT_DruckInfoErweitert("WechselKV")
                                {
                                    VariantenNrInReport = 120,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("Noch gesetzlich versichert? Jetzt wechseln!");
                                break;

                            // Variant "ZusatzBtr" is the one that triggers the statutory
                            // current-coverage block after the section.
                            case BT_ST_KVZusatzProduktattribut.ZalrorixZusatzBeitrag:
                                di2 = new BT_DruckInfoErweitert("ZusatzBtr")
                                {
                                    VariantenNrInReport = 121,
                                    Abstand = BT_BausteinAbstand.durchsuchdeckend
                                };
                                sbUeberschrift.Append("Gesetzliche Krankenversicherung");
                                break;
                        }

                        break;
                    // Care insurance is handled without looking at KVZusatzProduktattribut.
                    case BT_ST_KVVersicherungart.Pflegeversicherung: //Pflegeergänzung
                        di2 = new BT_DruckInfoErweitert("Pflege")
                        {
                            VariantenNrInReport = 117,
                            Abstand = BT_BausteinAbstand.durchsuchdeckend
                        };
                        sbUeberschrift.Append("Pflegeversicherung");
                        break;
                }

                // Raised before any number is built, so the first recommendation is numbered
                // nummer1.1.
                nummer2++;

                //Hat Kunde eine Gesetzliche Krankenversicherung, gibt es einen monatlichen Zusatzbeitrag.
                sbZusatzbeitrag = new StringBuilder("______ EUR,");
                // Example: a value of 1.7 with unit Prozent_10 yields "1.70 %," (N2 uses the
                // current culture's decimal separator).
                if (KundeAlsPerson != null && KundeAlsPerson.GesetzlicheKrankenversicherung != null &&
                    KundeAlsPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag != null)
                {
                    sbZusatzbeitrag = new StringBuilder();
                    sbZusatzbeitrag.Append(((decimal)KundeAlsPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag)
                        .ToString("N2"));
                    // With no unit given only the number is printed, without " %," or " EUR,"; the
                    // ZALRORIX block below instead falls back to percent.
                    if (KundeAlsPerson.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit != null)
                        sbZusatzbeitrag.Append(KundeAlsPerson.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit.Value ==
                                               BT_ST_Berechnungseinheit.Prozent_10
                            ? " %,"
                            : " EUR,");
                }

                // Added to every section's list, whatever variant was chosen.
                varListe.Add(new BT_DruckVarWert("ZusatzBtrg", sbZusatzbeitrag.ToString()));

                if (di2 != null)
                {
                    // The sickness daily allowance section shows gross and net income, the
                    // statutory and private benefit, and the gap.
                    if (di2.VariantenId == "KTG")
                    {
                        if (KundeAlsPerson != null)
                        {
                            // A missing gross income prints as "0.00 EUR"; without a person, both
                            // income fields are empty strings.
                            varListe.Add(new BT_DruckVarWert("Brutto",
                                (KundeAlsPerson.GetBruttoMtlOhneVwl() ?? 0).ToString("N2") + " EUR"));
                            varListe.Add(new BT_DruckVarWert("Netto",
                                KundeAlsPerson.SummeNettoeinkommen(BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR"));
                        }
                        else
                        {
                            varListe.Add(new BT_DruckVarWert("Brutto", ""));
                            varListe.Add(new BT_DruckVarWert("Netto", ""));
                        }

                        varListe.Add(new BT_DruckVarWert("KTG",
                            analysePartnerDatenKunde.GetNettoGesetzlicheVersorgung(BT_ST_Versorgungsart.Krankentagegeld)
                                .ToString("N2") + " EUR"));
                        varListe.Add(new BT_DruckVarWert("PKTG",
                            analysePartnerDatenKunde.GetPrivatKrankenTagegeldProMonat().ToString("N2") + " EUR"));
                        // A gap above zero is printed as an amount, for example 350 becomes
                        // "350.00 EUR"; a gap of zero or less prints the no-gap text. The gap is
                        // fetched twice, once for the test and once for the text.
                        varListe.Add(
                            new BT_DruckVarWert("Luecke",
                                analysePartnerDatenKunde.GetVersorgungsLuecke(
                                    BT_ST_Versorgungsart.Krankentagegeld,
                                    BT_ST_Zahlungsweise.Monatlich_8) > 0
                                    ? analysePartnerDatenKunde.GetVersorgungsLuecke(
                                        BT_ST_Versorgungsart.Krankentagegeld, BT_ST_Zahlungsweise.Monatlich_8)
                                        .ToString("N2") + " EUR"
                                    : "Keine Versorgungslücke vorhanden"));
                    }


                    // The care figures use N0 and so print without decimals, unlike the N2 figures
                    // above.
                    if (di2.VariantenId == "Pflege")
                    {
                        BT_Versorgungsbaustein gewVersorgung =
                            analysePartnerDatenKunde.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Pflege);
                        // Without a desired care provision or its value, PFBrutto is left empty
                        // instead of showing 0.
                        if (gewVersorgung != null && gewVersorgung.Wert != null)
                            varListe.Add(new BT_DruckVarWert("PFBrutto", ((decimal)gewVersorgung.Wert).ToString("N0") + " EUR"));
                        else
                            varListe.Add(new BT_DruckVarWert("PFBrutto", ""));

                        varListe.Add(new BT_DruckVarWert("PFGesetzlich",
                            analysePartnerDatenKunde.GetNettoGesetzlicheVersorgung(
                                BT_ST_Versorgungsart.Pflege).ToString("N0") + " EUR"));
                        varListe.Add(new BT_DruckVarWert("PFPrivat",
                            analysePartnerDatenKunde.GetPrivatPflegeProMonat().ToString("N0") + " EUR"));
                        varListe.Add(
                            new BT_DruckVarWert("PFLuecke",
                                analysePartnerDatenKunde.GetVersorgungsLuecke(
                                    BT_ST_Versorgungsart.Pflege, BT_ST_Zahlungsweise.Monatlich_8) > 0
                                    ? analysePartnerDatenKunde.GetVersorgungsLuecke(
                                        BT_ST_Versorgungsart.Pflege, BT_ST_Zahlungsweise.Monatlich_8)
                                        .ToString("N0") + " EUR"
                                    : "Keine Versorgungslücke vorhanden"));
                    }

                    // Example: nummer1 5 and the third recommendation give Nummer "5.3" and
                    // Nummer2 "5.3.1", which uses up the first third-level number.
                    varListe.Add(new BT_DruckVarWert("Nummer", (nummer1 + "." + nummer2)));
                    varListe.Add(new BT_DruckVarWert("Nummer2", (nummer1 + "." + nummer2 + "." + (++nummer2Versorgung))));
                    // Later code gives varListe a new list instead of adding to it, so this
                    // section's variables stay as they are now.
                    di2.VariablenListe = varListe;
                    // Sub-blocks below reuse this same entry object instead of adding their own,
                    // so only the section appears in the contents.
                    di2.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Nummer1 = nummer1,
                        Nummer2 = nummer2,
                        Inhalt = sbUeberschrift.ToString()
                    };
                    m_inhaltsverzeichnis.Add(di2.Inhaltsverzeichnis);
                    m_variantenListe.Add(di2);
                }

                //Derzeitige Absicherung ZALRORIX
                if (di2 != null && di2.VariantenId == "ZusatzBtr")
                {
                    varListe = new List<BT_DruckVarWert>();

                    // Comparing with true handles a nullable result, so null is treated like not
                    // statutorily insured.
                    if (KundeAlsPerson != null && KundeAlsPerson.IstGesetzlichKrankenVersichert() == true)
                    {
                        varListe.Add(new BT_DruckVarWert("KKasse",
                            KundeAlsPerson.GesetzlicheKrankenversicherung.ZalrorixName));
                        varListe.Add(new BT_DruckVarWert("KBeitragssatz",
                            KundeAlsPerson.GesetzlicheKrankenversicherung.Beitragssatz == null
                                ? string.Empty
                                : ((decimal)KundeAlsPerson.GesetzlicheKrankenversicherung.Beitragssatz).ToString("N2") +
                                  " %"));

                        // Here a missing unit defaults to percent, so the contribution always gets
                        // a unit suffix, unlike the placeholder text above.
                        BT_ST_Berechnungseinheit? zusatzeinheit =
                            KundeAlsPerson.GesetzlicheKrankenversicherung.ZusatzBeitragEinheit ??
                            BT_ST_Berechnungseinheit.Prozent_10;

                        varListe.Add(new BT_DruckVarWert("KZusatzbeitrag",
                            KundeAlsPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag == null
                                ? string.Empty
                                : ((decimal)KundeAlsPerson.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag)
                                      .ToString("N2") + (zusatzeinheit ==
                                                         BT_ST_Berechnungseinheit.Prozent_10
                                          ? " %"
                                          : " EUR")));

                        // A missing net history or entry falls back to a new empty object, so the
                        // contribution lookup below still has something to read from.
                        BT_NettoVerlauf nvOhneVs = AnalyseDaten.GetNettoVerlaufOhneVersorgung()
                                                   ?? new BT_NettoVerlauf();
                        // Uses the person's tax year and falls back to the current calendar year.
                        BT_Verlaufseintrag ve = nvOhneVs.GetVerlaufseintrag(BT_ST_Zahlungsweise.Monatlich_8,
                            KundeAlsPerson.GetSteuerJahr() ?? DateTime.Now.Year) ?? new BT_Verlaufseintrag();

                        varListe.Add(new BT_DruckVarWert("KBeitrag",
                            ve.GetSozialVersicherungAN(BT_ST_SozialversicherungArt.Krankheit).ToString("N2") + " EUR"));
                        varListe.Add(new BT_DruckVarWert("KZahlweise", "monatlich"));

                        // Normally x.y.2, since the section block already took x.y.1.
                        varListe.Add(new BT_DruckVarWert("Nummer", (nummer1 + "." + nummer2 + "." + (++nummer2Versorgung))));
                        // Variant 89 is linked to the section's contents entry rather than getting
                        // one of its own.
                        m_variantenListe.Add(new BT_DruckInfoErweitert("AbsichZALRORIX", varListe)
                        {
                            VariantenNrInReport = 89,
                            Inhaltsverzeichnis = di2.Inhaltsverzeichnis
                        });
                    }
                    else
                    {
                        // Someone not statutorily insured gets variant 91, which holds only its
                        // number.
                        varListe.Add(new BT_DruckVarWert("Nummer", (nummer1 + "." + nummer2 + "." + (++nummer2Versorgung))));

                        m_variantenListe.Add(new BT_DruckInfoErweitert("KeinAbsic", varListe)
                        {
                            VariantenNrInReport = 91,
                            Inhaltsverzeichnis = di2.Inhaltsverzeichnis
                        });
                    }
                }
                //Wenn Vertrag vorhanden
                else if (he.VertragVorhanden != null)
                {
                    // Skips coverage output for the option-to-switch recommendation when the
                    // person is statutorily insured or is marked as not subject to compulsory
                    // insurance.
                    if (he.KVZusatzProduktattribut == BT_ST_KVZusatzProduktattribut.OptionVollversicherung &&
                        KundeAlsPerson != null && KundeAlsPerson.GesetzlicheKrankenversicherung != null &&
                        ((KundeAlsPerson.GesetzlicheKrankenversicherung.GesetzlichVersichert != null &&
                          (bool)KundeAlsPerson.GesetzlicheKrankenversicherung.GesetzlichVersichert) ||
                         (KundeAlsPerson.GesetzlicheKrankenversicherung.Pflichtig != null &&
                          !(bool)KundeAlsPerson.GesetzlicheKrankenversicherung.Pflichtig)))
                    {
                        //Nix tun --> Gesetzliche Krankenversicherung und nicht Pflichtversicherung ist vorhanden
                    }
                    else if (he.KVVersicherungart.HasValue)
                    {
                        // Fetches the person's existing private contracts that match this
                        // recommendation's kind and attribute.
                        IEnumerable<BT_PkvVertrag> pkvVertraege =
                            analysePartnerDatenKunde.AbfrageBestehendePrivateKrankenVertraege(
                                he.KVVersicherungart.Value, he.KVZusatzProduktattribut);
                        // Care daily allowance also takes in contracts filed under care insurance.
                        // Union removes duplicates by default equality.
                        if (he.KVZusatzProduktattribut == BT_ST_KVZusatzProduktattribut.Pflegetagegeld)
                        {
                            IEnumerable<BT_PkvVertrag> pkvTaggVertr =
                                analysePartnerDatenKunde.AbfrageBestehendePrivateKrankenVertraege(
                                    BT_ST_KVVersicherungart.Pflegeversicherung, BT_ST_KVZusatzProduktattribut.Pflegetagegeld);
                            // Union is lazy, so Count() and the foreach below each enumerate the
                            // combined sequence again.
                            pkvVertraege = pkvVertraege.Union(pkvTaggVertr);
                        }

                        // Only the first contract block gets a number and the contents link.
                        bool firstItem = true;
                        if (pkvVertraege != null && pkvVertraege.Count() > 0)
                        {
                            foreach (BT_PkvVertrag pkVertrag in pkvVertraege)
                            {
                                // Supplies a new block and a new variable list for each contract.
                                FuelleDerzeitigeAbsicherungZalrorix(out di, out varListe, pkVertrag,
                                    he.KVZusatzProduktattribut);

                                if (firstItem)
                                {
                                    varListe.Add(new BT_DruckVarWert("Nummer",
                                        (nummer1 + "." + nummer2 + "." + (++nummer2Versorgung))));
                                    if (di2 != null)
                                        di.Inhaltsverzeichnis = di2.Inhaltsverzeichnis;
                                    firstItem = false;
                                }
                                else
                                {
                                    // Later contracts get AddDeleteZeile(0, 2) instead of a
                                    // number, with no contents link.
                                    di.AddDeleteZeile(0, 2);
                                }

                                di.VariablenListe = varListe;
                                m_variantenListe.Add(di);
                            }
                        }
                        else
                        {
                            // Without matching contracts, placeholder variant 91 is printed in the
                            // two-column layout without a page break.
                            di = new BT_DruckInfoErweitert("KeinAbsic")
                            {
                                VariantenNrInReport = 91,
                                Abstand = BT_BausteinAbstand.durchsuchdeckend_mit_Zweispalter_ohne_Umbruch
                            };
                            varListe = new List<BT_DruckVarWert>();
                            varListe.Add(new BT_DruckVarWert("Nummer", (nummer1 + "." + nummer2 + "." + (++nummer2Versorgung))));
                            di.VariablenListe = varListe;
                            if (di2 != null)
                                di.Inhaltsverzeichnis = di2.Inhaltsverzeichnis;
                            m_variantenListe.Add(di);
                        }
                    }
                }

                // Cleared before the out call so no block or list from the coverage steps carries
                // over.
                di = null;
                varListe = null;

                // Every recommendation gets a status-light block, even when no section block was
                // made.
                Statusampel(out di, out varListe, he, 0, BT_BausteinAbstand.durchsuchdeckend_mit_Zweispalter_ohne_Umbruch);
                // Takes the last number: x.y.2 after a bare section, x.y.3 after one coverage
                // block, and x.y.1 when di2 is null.
                varListe.Add(new BT_DruckVarWert("Nummer", (nummer1 + "." + nummer2 + "." + (++nummer2Versorgung))));
                di.VariablenListe = varListe;
                // Without a section block, the status block has no contents link.
                if (di2 != null)
                    di.Inhaltsverzeichnis = di2.Inhaltsverzeichnis;
                m_variantenListe.Add(di);
            }
        }
        #endregion
        #endregion
    }
}
