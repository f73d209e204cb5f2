/*
 * Builds the print block descriptions (BT_DruckInfo) for a health-insurance application printout:
 * the long health questionnaire with its dental questions, the question about additional sheets,
 * the header of the application questions, and the cooperation-partner block. Each block pairs a
 * template name with a list of named values, a VariantenNrInReport, a spacing and group flags,
 * where ErsterBausteinInGruppe and LetzterBausteinInGruppe mark the first and last block of a run
 * that is attached together. The static builders return their blocks in print order to the caller.
 * ErzeugeAntragsfragenKopf overwrites the members werteListe, druckInf and varWert as it works,
 * and SchreibeKooperationspartner appends its blocks directly to m_variantenListe instead of
 * returning them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.KrankenDruck.Properties;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : SYRIVO.Net.BL.KrankenBasis.BT_KrankenBasis
    {
        /// <summary>
        /// Returns the questionnaire blocks in print order: a two-block group (BT600T000 followed
        /// by BT031T000 for height and weight), then one BT032T000 row per question. Which
        /// questions appear depends on alter and berufstätig, and the dental questions are appended
        /// at the end through ErzeugeZahnfragenLangAbAlter4.
        /// </summary>
        private static IEnumerable<BT_DruckInfo>
ErzeugeGesundheitsfragenLang(string vpNrText, string nameVp, int alter, Boolean berufstätig)
        {
            // NACHROLLER-NR:$BT050T000$500
            var partnerWerteListe = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                {
                    new BT_DruckVarWert ("Nr", vpNrText),
                    new BT_DruckVarWert ("Name", nameVp)
                };
            // This header block is never added to the list itself; the same instance is set as
            // TabellenKopf on every question row, so all rows share one header object built from
            // the person's number and name.
            var partnerBaustein = new BT_DruckInfo("BT050T000", partnerWerteListe) { VariantenNrInReport = 500 };

            // BT600T000 reuses partnerWerteListe, so it shows the same number and name as the
            // table header and shares that list instance with it.
            var listeBausteine = new List<SYRIVO.Net.DM.Druck.BT_DruckInfo>();
            // NACHROLLER-NR:$BT600T000$6000
            listeBausteine.Add(new BT_DruckInfo("BT600T000", partnerWerteListe)
            {
                VariantenNrInReport = 6000,
                Abstand = BT_BausteinAbstand.Null,
                ErsterBausteinInGruppe = true,
                AnGruppeAnhaengen = true
            });

            // Index 0 is the height/weight block and index 1 is the question-row template;
            // bausteinName is switched from the first to the second, so every Feldname call after
            // the switch uses BT032T000.
            string[] bausteine = {"BT031T000", "BT032T000"};

            string bausteinName = bausteine[0];
            var bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            {
                // The field names are built from the value name, the template name and vpNrText,
                // which keeps the fields distinct when several insured persons appear on one
                // printout.
                bausteinwerte.Add(new BT_DruckVarWert("groesse") { FeldName = Feldname("groesse", bausteinName, vpNrText), });
                bausteinwerte.Add(new BT_DruckVarWert("gewicht") { FeldName = Feldname("gewicht", bausteinName, vpNrText), });
            }
            // Flagged as the last in the group that BT600T000 opens, so these two blocks are
            // attached together with no spacing between them.
            listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 310,
                Abstand = BT_BausteinAbstand.Null,
                LetzterBausteinInGruppe = true,
                AnGruppeAnhaengen = true,
            });
            // From here on bausteinName stays BT032T000 for every remaining row, including the
            // rows inside the age conditions.
            bausteinName = bausteine[1];

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            // Every question row follows the same pattern: a display number, the question text
            // from the resources, and a Nein/Ja checkbox pair that shares one field name such as
            // frage1, so the two boxes belong to the same question.
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "1"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage01));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage1", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage1", bausteinName, vpNrText), Checkbox = true, });
            // Each row gets Groß spacing and carries partnerBaustein as its table header; unlike
            // the first group, the rows are not flagged as part of a group.
            listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = partnerBaustein
            });

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "2"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage02));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage2", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage2", bausteinName, vpNrText), Checkbox = true, });
            listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = partnerBaustein
            });

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "3"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage03));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage3", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage3", bausteinName, vpNrText), Checkbox = true, });
            listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = partnerBaustein
            });

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "4"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage04));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage4", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage4", bausteinName, vpNrText), Checkbox = true, });
            listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = partnerBaustein
            });

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "5"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage05));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage5", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage5", bausteinName, vpNrText), Checkbox = true, });
            listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = partnerBaustein
            });

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "6"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage06));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage6", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage6", bausteinName, vpNrText), Checkbox = true, });
            listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = partnerBaustein
            });

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "7"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage07));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage7", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage7", bausteinName, vpNrText), Checkbox = true, });
            listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = partnerBaustein
            });

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "8"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage08));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage8", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage8", bausteinName, vpNrText), Checkbox = true, });
            listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = partnerBaustein
            });

            // Questions 9 and 10 are only printed from age 16, and question 9 also requires
            // berufstätig. Example: alter 10 gives rows 1–8 and 11 followed by 12–15; alter 20
            // without employment gives 1–8, 10, 11 and 12–15; alter 3 gives only 1–8 and 11.
            if (alter >= 16)
            {
                // Nested inside the age check, so an employed person under 16 still gets no
                // question 9.
                if (berufstätig)
                {
                    // NACHROLLER-NR:$BT032T000$320
                    bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
                    bausteinwerte.Add(new BT_DruckVarWert("Nr", "9"));
                    bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage09));
                    bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage9", bausteinName, vpNrText), Checkbox = true, });
                    bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage9", bausteinName, vpNrText), Checkbox = true, });
                    listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
                    {
                        VariantenNrInReport = 320,
                        Abstand = BT_BausteinAbstand.Groß,
                        TabellenKopf = partnerBaustein
                    });
                }
                // NACHROLLER-NR:$BT032T000$320
                bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
                bausteinwerte.Add(new BT_DruckVarWert("Nr", "10"));
                bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage10));
                bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage10", bausteinName, vpNrText), Checkbox = true, });
                bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage10", bausteinName, vpNrText), Checkbox = true, });
                listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
                {
                    VariantenNrInReport = 320,
                    Abstand = BT_BausteinAbstand.Groß,
                    TabellenKopf = partnerBaustein
                });
            }
            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            // Question 11 sits outside both conditions and is printed for every age, directly
            // after question 8 or 10.
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "11"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollFrage11));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage11", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage11", bausteinName, vpNrText), Checkbox = true, });
            listeBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = partnerBaustein
            });
            // The dental questions 12–15 are only added from age 4 and always come after question
            // 11; they reuse the same header block as the other rows.
            if (alter >= 4)
            {
                listeBausteine.AddRange(ErzeugeZahnfragenLangAbAlter4(vpNrText, partnerBaustein));
            }

            // The list is returned as IEnumerable, but its order is the order of the Add calls
            // above, which is the print order of the rows.
            return listeBausteine;
        }

        /// <summary>
        /// Builds the four dental question rows 12–15 as BT032T000 blocks, each with the given
        /// header block as TabellenKopf. The checkbox field names continue the numbering of the
        /// main questionnaire, so frage12 to frage15 do not collide with frage1 to frage11.
        /// </summary>
        private static IEnumerable<BT_DruckInfo> ErzeugeZahnfragenLangAbAlter4(string vpNrText, BT_DruckInfo kopf)
        {
            var returnBausteine = new List<BT_DruckInfo>();
            // Set to the same template as the main question rows, so these rows print in the same
            // layout and their field names follow the same scheme.
            var bausteinName = "BT032T000";

            // NACHROLLER-NR:$BT032T000$320
            var bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "12"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollZahnFrage12));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage12", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage12", bausteinName, vpNrText), Checkbox = true, });
            returnBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = kopf
            });

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "13"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollZahnFrage13));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage13", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage13", bausteinName, vpNrText), Checkbox = true, });
            returnBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = kopf
            });

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "14"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollZahnFrage14));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage14", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage14", bausteinName, vpNrText), Checkbox = true, });
            returnBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = kopf
            });

            // NACHROLLER-NR:$BT032T000$320
            bausteinwerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            bausteinwerte.Add(new BT_DruckVarWert("Nr", "15"));
            bausteinwerte.Add(new BT_DruckVarWert("Frage", Gesundheitsfragen.VollZahnFrage15));
            bausteinwerte.Add(new BT_DruckVarWert("Nein") { FeldName = Feldname("frage15", bausteinName, vpNrText), Checkbox = true, });
            bausteinwerte.Add(new BT_DruckVarWert("Ja") { FeldName = Feldname("frage15", bausteinName, vpNrText), Checkbox = true, });
            returnBausteine.Add(new BT_DruckInfo(bausteinName, bausteinwerte)
            {
                VariantenNrInReport = 320,
                Abstand = BT_BausteinAbstand.Groß,
                TabellenKopf = kopf
            });
            // Always returns exactly four blocks; the age check is done by the caller.
            return returnBausteine;
        }

        /// <summary>
        /// Returns a single BT033T000 block for the question about additional sheets, with its own
        /// BT050T000 header built from the number and name. A new header instance is created on
        /// each call rather than shared with the questionnaire rows.
        /// </summary>
        private static BT_DruckInfo ErzeugeFrageZusätzlicheBlätter(string vpNrText, string nameVp, Boolean? beiblätterJn)
        {
            // Baustein "BT033T000.xml": Tabelle mit Frage 20 "zusätzliche Blätter"
            int? intValue;
            var werte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
            // The nullable answer is spread over two checkbox values. Null leaves both values
            // null, false gives Nein = 1 and Ja = 0, and true gives Nein = 0 and Ja = 1. Both
            // boxes share the field name frage20.
            intValue = beiblätterJn.HasValue ? (beiblätterJn == false ? 1 : 0) : (int?)null;
            werte.Add(new BT_DruckVarWert("nein_frage17", intValue) { FeldName = Feldname("frage20", "BT033T000", vpNrText), Checkbox = true, });
            intValue = beiblätterJn.HasValue ? (beiblätterJn == true ? 1 : 0) : (int?)null;
            werte.Add(new BT_DruckVarWert("ja_frage17", intValue) { FeldName = Feldname("frage20", "BT033T000", vpNrText), Checkbox = true, });

            // NACHROLLER-NR:$BT033T000$330
            var tabelle = new BT_DruckInfo("BT033T000", werte)
            {
                VariantenNrInReport = 330,
                Abstand = BT_BausteinAbstand.Groß,
            };

            // Baustein "BT050T000.xml": Tabellenkopf mit VP-NR und Name
            werte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>{
                new BT_DruckVarWert ("Nr", vpNrText),
                new BT_DruckVarWert ("Name", nameVp)
            };
            // The header is set after the block is constructed, because werte is reused for the
            // header values and the block already holds the checkbox list.
            tabelle.TabellenKopf = new BT_DruckInfo("BT050T000", werte) { VariantenNrInReport = 500 };
            return tabelle;
        }

        /// <summary>
        /// Builds the two-block head of the application questions: BT012T000 with number and name,
        /// followed by one of four BT013 lead-in templates chosen from the product. The values and
        /// blocks are held in the members werteListe, druckInf and varWert, which this method
        /// overwrites.
        /// </summary>
        private IEnumerable<BT_DruckInfo>
        ErzeugeAntragsfragenKopf(BT_KrankenProdukt krankenProdukt, string vpNrText, string nameVP)
        {
            // Baustein "BT012T000.xml": Kopf der Antragsfragen mit VP-NR und Name
            var returnBausteine = new List<BT_DruckInfo>();
            // BT012T000 and the chosen BT013 block both start from the same number and name
            // values.
            werteListe = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> {
                    new BT_DruckVarWert("Nr", vpNrText),
                    new BT_DruckVarWert("Name", nameVP),
                };
            // NACHROLLER-NR:$BT012T000$120
            druckInf = new SYRIVO.Net.DM.Druck.BT_DruckInfo("BT012T000", werteListe)
            {
                VariantenNrInReport = 120,
                ErsterBausteinInGruppe = true,
                AnGruppeAnhaengen = true,
                Abstand = BT_BausteinAbstand.Mittel
            };
            // The BT012T000 block opens the group; the BT013 block added at the end closes it, so
            // the two print together.
            returnBausteine.Add(druckInf);
            // A new list with the same entries is created here, so the WartezeitNPV and wartezeit
            // values added later go to this new list and not to the list already handed to the
            // BT012T000 block.
            werteListe = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>(werteListe.ToArray());

            // Baustein "BT013T001.xml": Antragsfragen Vorspann,
            //   wenn keine Beihilfe, keine Vollversicherung und Versichertengemeinschaft
            //  (mit eigener Hauptnummer 131)

            // Baustein "BT013T002.xml": Antragsfragen Vorspann
            //   für Tarife ohne Wartezeit, Vollversicherung und Beihilfe
            //   (mit eigener Hauptnummer 132)

            // Baustein "BT013T004.xml": Antragsfragen Vorspann für Pflegeergänzung (TG6)
            //   (mit eigener Hauptnummer 134)

            // Baustein "BT013T000.xml": Antragsfragen Vorspann für ganz normalen KV-Abschluss
            //   (mit eigener Hauptnummer 130)

            var beiBausteinName = string.Empty;

            // The branches are checked in order and the first match wins. The group-contract
            // lead-in applies only to products that are neither full cover nor Beihilfe and only
            // when VN has a Gruppenvertragspartner; a full-cover or Beihilfe product always lands
            // in the second branch, and TG6 is only checked when neither of the first two applies.
            if (!krankenProdukt.IstVollversicherung() && !krankenProdukt.IstBeihilfe() && VN != null && VN.Gruppenvertragspartner != null)
            {
                beiBausteinName = "BT013T001";

                // NACHROLLER-NR:$BT013T001$131
                druckInf = new BT_DruckInfo(beiBausteinName, werteListe)
                {
                    VariantenNrInReport = 131
                };
            }
            else if (IstKrankenversicherungOhneWartezeitTarife(krankenProdukt) ||
                krankenProdukt.IstVollversicherung() || krankenProdukt.IstBeihilfe())
            {
                // Chosen for tariffs without waiting time, for full cover and for Beihilfe, unless
                // the group-contract case above already matched.
                beiBausteinName = "BT013T002";

                // NACHROLLER-NR:$BT013T002$132
                druckInf = new BT_DruckInfo(beiBausteinName, werteListe)
                {
                    VariantenNrInReport = 132
                };
            }
            else if (krankenProdukt.HatTG6())
            {
                // Chosen only when the product has TG6 and no earlier branch matched.
                beiBausteinName = "BT013T004";

                // NACHROLLER-NR:$BT013T004$134
                druckInf = new BT_DruckInfo(beiBausteinName, werteListe)
                {
                    VariantenNrInReport = 134
                };
            }
            else
            {
                // The fallback lead-in for any product that matched none of the conditions above.
                beiBausteinName = "BT013T000";

                // NACHROLLER-NR:$BT013T000$130
                druckInf = new BT_DruckInfo(beiBausteinName, werteListe)
                {
                    VariantenNrInReport = 130
                };
            }
            // Starts empty, so a product without NPV still gets a WartezeitNPV value, just with an
            // empty text.
            String npvZusatztext = String.Empty;
            if (krankenProdukt.HatNPV())
            {
                // Es gibt entweder PTF/PTS plus NPV oder NPV ohne Wartezeit. Das NPV hat immer 5 Jahre 
                // Wartezeit, wenn die anderen mitabgeschlossen wurden entfallen diese. Ansonsten muss der Nutzer auf 
                // die 5 Jahre Wartezeit aufmerksam gemacht werden.

                if (krankenProdukt.HatPTF() || krankenProdukt.HatPTS())
                    npvZusatztext = "\n\nAufgrund des gleichzeitigen Abschlusses der Tarife PTF und/oder PTS entfallen die tariflich festgelegten Wartezeiten von 5 Jahren für den Tarif NPV.";
                else
                    npvZusatztext = "\n\nFür Tarif NPV gelten die bedingungsgemäßen Wartezeiten von 5 Jahren.";
            }
            // Added after the block was constructed, into the list that was passed to the chosen
            // BT013 block.
            werteListe.Add(new BT_DruckVarWert
                ("WartezeitNPV", npvZusatztext));

            // The waiting-time checkbox is always set to 1. Its field name combines the chosen
            // template and vpNrText; for example, BT013T002 with vpNrText "1" gives
            // "BT013T002wartezeit_1".
            varWert = new BT_DruckVarWert("wartezeit", 1)
            {
                FeldName = string.Format("{0}wartezeit_{1}",
                    beiBausteinName,
                    vpNrText),
                Checkbox = true
            };

            werteListe.Add(varWert);
            // The group flags and the Null spacing are set on druckInf after the branch, so they
            // apply to whichever of the four templates was chosen.
            druckInf.LetzterBausteinInGruppe = true;
            druckInf.AnGruppeAnhaengen = true;
            druckInf.Abstand = BT_BausteinAbstand.Null;
            returnBausteine.Add(druckInf);

            return returnBausteine;
        }




        /// <summary>
        /// Appends the cooperation-partner block to m_variantenListe: one BT028T002 header followed
        /// by one BT028T003 row per partner, with at most two rows. The ?? operator replaces a
        /// missing intermediary with a new BT_Vermittler, so GetKooperatoren is always called on an
        /// object.
        /// </summary>
        private void SchreibeKooperationspartner()
        {
            // lies die Kooperatoren des AuK-Verantwortlichen, falls der AuK-Verantwortliche ein Vermittler ist.
            // Wenn der AuK-Verantwortliche kein Vermittler ist, ist die Liste - und auch die Rückgabe von GetKooperatoren - leer.
            List<BT_Partner> kooperatoren = ((AktuellerVermittlerAlsVermittler() ?? new BT_Vermittler())).GetKooperatoren(Daten);

            // ist die Liste leer, soll eine leere Zeile ausgegeben werden.
                // höchstens 2 Kooperationspartner: Baustein "BT028T002" mit Nr 282 und je Partner "BT028T003" mit Nr 283
                if (kooperatoren.Count == 0)
                {
                    // The placeholder partner makes the loop below produce exactly one row, so the
                    // header never ends up alone in the group.
                    kooperatoren.Add(new BT_JuristischePerson());
                }
                // The header has no values of its own and opens the group; the partner rows are
                // attached to it.
                var druckbausteine = new List<BT_DruckInfo>
                                         {
                                             new BT_DruckInfo("BT028T002")
                                                 {
                                                     VariantenNrInReport = 282,
                                                     Abstand = BT_BausteinAbstand.Null,
                                                     ErsterBausteinInGruppe = true,
                                                     AnGruppeAnhaengen = true
                                                 }
                                         };
                // Take(2) ignores any partners after the second, so the group holds two or three
                // blocks.
                foreach (var kooperator in kooperatoren.Take(2))
                {
                    // Each value uses the same field width, and the field names include the
                    // partner's PartnerID, so the rows of two partners get distinct fields.
                    var leereWerteKoop = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>
                    {
                        new BT_DruckVarWert("nameKoop", Feldinhalt(Util.Partnername(kooperator, false))) { FeldBreite = 825, FeldName = Feldname("nameKoop", "BT028T002", kooperator.PartnerID), },
                        new BT_DruckVarWert("strasseKoop",Feldinhalt( kooperator .StrasseMitHausnummer())) { FeldBreite = 825, FeldName = Feldname("strasseKoop",   "BT028T002", kooperator.PartnerID), },
                        new BT_DruckVarWert("plzOrtKoop",Feldinhalt( kooperator .PLZMitOrt())) { FeldBreite = 825, FeldName = Feldname("plzOrtKoop", "BT028T002", kooperator.PartnerID), }
                    };
                    druckbausteine.Add(new BT_DruckInfo("BT028T003", leereWerteKoop)
                                           {
                                               VariantenNrInReport = 283,
                                               Abstand = BT_BausteinAbstand.Null,
                                               AnGruppeAnhaengen = true
                                           });
                }
                // The last block is a partner row in every case. With two partners the count is 3,
                // and only the second row gets Mittel spacing; with one partner (or the
                // placeholder) the count is 2 and the spacing stays Null.
                var letzter = druckbausteine.Last();
                if (druckbausteine.Count > 2)
                {
                    letzter.Abstand = BT_BausteinAbstand.Mittel;
                }
                letzter.LetzterBausteinInGruppe = true;
                // The blocks are added in their built order, so the header always comes before its
                // partner rows in the output list.
                m_variantenListe.AddRange(druckbausteine);
            
        }

    }
}
