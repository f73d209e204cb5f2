/*
 * Builds the print blocks for the consultation and expertise pages of a health-insurance printout:
 * the other participants, the meeting place, the reason for the meeting, the customer's prior
 * knowledge, the needs analysis and whether existing contracts should continue. Each method reads
 * a consultation object, or the analysis data of the policyholder VN_ID, and turns its nullable
 * answers into named print values. Checkboxes get 1, 0 or null, and texts get a string or null.
 * Each list is wrapped in a print block with a block key, a variant number and a spacing. Every
 * method assigns a new list to the shared werteListe member before filling it, so blocks built
 * earlier keep their own values. Some builders leave out later blocks, or mark elements for
 * deletion, depending on earlier answers.
 */
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary>
    /// Druck für Beratung/Sachkunde Blatt 3
    /// </summary>
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        #region Seite3
        /// <summary>
        /// Joins the names of the additional participants into one comma-separated text for the
        /// block BT040B000. With a null consultation it still returns the block, with a null text.
        /// </summary>
        private BT_DruckInfo ErzeugeGesprächsteilnehmerBeratung(BT_Beratung beratung)
        {
            StringBuilder gesprächsteilnehmer = new StringBuilder();

            if (beratung != null)
            {
                // OfType keeps only BT_GespraechsPartner entries, so null entries and entries of
                // other types in the list are skipped.
                foreach (BT_GespraechsPartner gp in beratung.WeitereGespraechsTeilnehmer.OfType<BT_GespraechsPartner>())
                {
                    // A partner that cannot be found, or whose name string is blank, is skipped,
                    // and it leaves no empty slot or stray separator.
                    BT_Partner teilnehmer = HolePartner(gp.PartnerID);
                    string s = string.Empty;
                    if (teilnehmer != null)
                    {
                        s = teilnehmer.NamensString(false);
                    }
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        // The separator is only written once something has been appended. Two
                        // names of "X " and "Y" give "X, Y", because each name is trimmed first.
                        if (gesprächsteilnehmer.Length > 0)
                        {
                            gesprächsteilnehmer.Append(", ");
                        }
                        gesprächsteilnehmer.Append(s.Trim());
                    }
                }
            }


            werteListe = new List<BT_DruckVarWert>();
            // An empty result is passed as null rather than as an empty string, so a consultation
            // with no usable participants is treated like one with no participants at all.
            varWert = new BT_DruckVarWert("teilnehmerVP", String.IsNullOrWhiteSpace(gesprächsteilnehmer.ToString()) ? null : gesprächsteilnehmer.ToString()) { FeldBreite = 1275, FeldName = "BB_teilnehmer" };
            werteListe.Add(varWert);

            return new BT_DruckInfo("BT040B000", werteListe) { VariantenNrInReport = 400 };
        }

        /// <summary>
        /// Maps the chosen meeting-place key to a printable text for the block BT045B000. A free
        /// entry gives the typed text, and the two fixed choices give their list text.
        /// </summary>
        private BT_DruckInfo ErzeugeGesprächsOrt(BT_Beratung beratung)
        {
            werteListe = new List<BT_DruckVarWert>();

            string ortText = null;
            if (beratung != null)
            {
                // Free entry only counts when text was actually typed. A free-entry key with blank
                // text matches none of the branches and leaves ortText null. An unknown key also
                // leaves it null.
                if (beratung.OrtDerBeratungAuswahl == BT_GespraechsortAuswahlInfo.FreieEingabe.Schluessel && !String.IsNullOrWhiteSpace(beratung.OrtDerBeratung))
                {
                    ortText = beratung.OrtDerBeratung;
                }
                else if (beratung.OrtDerBeratungAuswahl == BT_GespraechsortAuswahlInfo.BeimKunden.Schluessel)
                {
                    ortText = BT_GespraechsortAuswahlInfo.BeimKunden.Text;
                }
                else if (beratung.OrtDerBeratungAuswahl == BT_GespraechsortAuswahlInfo.BeimVermittler.Schluessel)
                {
                    ortText = BT_GespraechsortAuswahlInfo.BeimVermittler.Text;
                }
            }

            werteListe.Add(new BT_DruckVarWert("Gesprächsort", ortText) { FeldBreite = 1275, FeldName = "BB_Gesprächsort" });

            return new BT_DruckInfo("BT045B000", werteListe) { VariantenNrInReport = 450, Abstand = BT_BausteinAbstand.Eine_Leerzeile };
        }

        /// <summary>
        /// Fills the "reason for the consultation" block BT050B000: four interest checkboxes, a
        /// free description, an overall customer-request box and a follow-up appointment shown as a
        /// yes/no pair.
        /// </summary>
        private BT_DruckInfo ErzeugeBeratungsanlass(BT_Beratung beratung)
        {
            werteListe = new List<BT_DruckVarWert>();
            // The insurance-check checkbox, its date and its free text are always passed as null.
            // Nothing from the consultation feeds them here.
            varWert = new BT_DruckVarWert("versicherungscheckJN", null) { Checkbox = true, FeldName = "BB_versicherungscheckJN" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("datumCheck", null) { FeldBreite = 220, FeldName = "BB_datumCheck" };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("freitextCheck", null) { FeldBreite = 1595, FeldName = "BB_freitextCheck" };
            werteListe.Add(varWert);


            // sonstiges is reused as the value of each interest checkbox in turn and is reset to
            // null before each one. kundenwunsch becomes 1 as soon as any of the four interests
            // has an answer, whether yes or no.
            int? sonstiges = null;
            int? kundenwunsch = null;

            if (beratung != null)
            {
                if (beratung.InteresseTerminLeben.HasValue)
                {
                    kundenwunsch = 1;
                    // An answered interest maps true to 1 and false to 0. An unanswered one stays
                    // null. For example, InteresseTerminLeben = false gives interesseLebenJN = 0,
                    // and it still sets kundenwunsch to 1.
                    sonstiges = beratung.InteresseTerminLeben == true ? 1 : 0;
                }
            }

            varWert = new BT_DruckVarWert("interesseLebenJN", sonstiges) { Checkbox = true, FeldName = "BB_interesseLebenJN" };
            werteListe.Add(varWert);

            sonstiges = null;
            if (beratung != null)
            {
                if (beratung.InteresseTerminKranken.HasValue)
                {
                    kundenwunsch = 1;
                    sonstiges = beratung.InteresseTerminKranken == true ? 1 : 0;
                }
            }

            varWert = new BT_DruckVarWert("interesseKrankenJN", sonstiges) { Checkbox = true, FeldName = "BB_interesseKrankenJN" };
            werteListe.Add(varWert);

            sonstiges = null;
            if (beratung != null)
            {
                if (beratung.InteresseTerminSchaden.HasValue)
                {
                    kundenwunsch = 1;
                    sonstiges = beratung.InteresseTerminSchaden == true ? 1 : 0;
                }
            }

            varWert = new BT_DruckVarWert("interesseSachJN", sonstiges) { Checkbox = true, FeldName = "BB_interesseSachJN" };
            werteListe.Add(varWert);

            sonstiges = null;
            if (beratung != null)
            {
                if (beratung.InteresseTermin.HasValue)
                {
                    kundenwunsch = 1;
                    sonstiges = beratung.InteresseTermin == true ? 1 : 0;
                }
            }

            varWert = new BT_DruckVarWert("interesseSonstigesJN", sonstiges) { Checkbox = true, FeldName = "BB_interesseSonstigesJN" };
            werteListe.Add(varWert);

            // At this point sonstiges holds the state of the general interest InteresseTermin. If
            // it was answered "no" (0), the text is forced to an empty string. Otherwise it is the
            // description, or null when there is none or no consultation.
            varWert = new BT_DruckVarWert("sonstigesText", sonstiges.HasValue && sonstiges == 0 ? string.Empty : beratung == null || string.IsNullOrWhiteSpace(beratung.InteresseTerminBeschreibung)
                 ? null : beratung.InteresseTerminBeschreibung) { FeldBreite = 1536, FeldName = "BB_sonstigesText" };
            werteListe.Add(varWert);

            // kundenwunsch is either 1 or null, never 0, so this box is only ever ticked or left
            // open.
            varWert = new BT_DruckVarWert("kundenwunschJN", kundenwunsch) { Checkbox = true, FeldName = "BB_kundenwunschJN" };
            werteListe.Add(varWert);

            // A blank follow-up date counts as no follow-up, and the yes/no pair below depends on
            // this.
            string folgetermin = beratung != null && !string.IsNullOrWhiteSpace(beratung.FolgeTermin_Datum) ? beratung.FolgeTermin_Datum : null;
            varWert = new BT_DruckVarWert("folgetermin", folgetermin) { FeldBreite = 220, FeldName = "BB_folgetermin" };
            werteListe.Add(varWert);

            int? folgeterminInteresse = null;
            // With a follow-up date the J box gets 1. Without one, both boxes get null.
            if (folgetermin != null)
            {
                folgeterminInteresse = 1;
            }
            varWert = new BT_DruckVarWert("interesseFolgeterminJ", folgeterminInteresse) { Checkbox = true, FeldName = "BB_interesseFolgeterminJN" };
            werteListe.Add(varWert);
            // With a date, the same variable is switched to 0 for the N box, so the pair reads J =
            // 1 and N = 0. Both boxes share the field name BB_interesseFolgeterminJN.
            if (folgetermin != null)
            {
                folgeterminInteresse = 0;
            }
            varWert = new BT_DruckVarWert("interesseFolgeterminN", folgeterminInteresse) { Checkbox = true, FeldName = "BB_interesseFolgeterminJN" };
            werteListe.Add(varWert);

            return new BT_DruckInfo("BT050B000", werteListe) { VariantenNrInReport = 500, Abstand = BT_BausteinAbstand.Eine_Leerzeile };

        }
        #endregion

        #region Seite4
        /// <summary>
        /// Builds the customer's prior-knowledge section as one to four blocks. The first block is
        /// always added. The remaining blocks are only added when comprehensive advice has not been
        /// confirmed as needed, and the section is then chained into a group.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeSachkunde(BT_Beratung beratung, string beschreibung)
        {
            List<BT_DruckInfo> contentBlaetter = new List<BT_DruckInfo>();
            // With no consultation or no prior-knowledge record, every checkbox below gets null
            // and every text gets null.
            BT_BeratungVorkenntnisKunde vKkunde = beratung == null ? null : beratung.BeratungVorkenntnisKunde;


            werteListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("produkte", beschreibung) };

            int? jn = null;
            if (vKkunde != null)
            {
                if (vKkunde.BenoetigtUmfassendeBeratung.HasValue)
                {
                    // The "Nein" box is inverted: BenoetigtUmfassendeBeratung = false gives 1 and
                    // true gives 0. The "Ja" box below maps the same answer directly.
                    jn = vKkunde.BenoetigtUmfassendeBeratung == false ? 1 : 0;
                }
            }
            varWert = new BT_DruckVarWert("UmfassendeBeratungNein", jn) { Checkbox = true, FeldName = "BB_UmfassendeBeratung" };
            werteListe.Add(varWert);

            jn = null;
            if (vKkunde != null)
            {
                if (vKkunde.BenoetigtUmfassendeBeratung.HasValue)
                {
                    jn = vKkunde.BenoetigtUmfassendeBeratung == true ? 1 : 0;
                }
            }
            varWert = new BT_DruckVarWert("UmfassendeBeratungJa", jn) { Checkbox = true, FeldName = "BB_UmfassendeBeratung" };
            werteListe.Add(varWert);
            contentBlaetter.Add(new BT_DruckInfo("BT055B000", werteListe) { VariantenNrInReport = 550, Abstand = BT_BausteinAbstand.Eine_Leerzeile });

            // jn now holds the "Ja" value: null when unanswered, 0 for no, 1 for yes. Only a
            // confirmed yes (1) stops here, and it returns just the first block, with no group
            // flags set.
            if (jn == null || jn == 0)
            {
                werteListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("produkte", beschreibung) };

                jn = null;
                if (vKkunde != null)
                {
                    if (vKkunde.VertrautAufgrundBeruf.HasValue)
                    {
                        // The same Nein/Ja inversion is used for the professional-familiarity
                        // question and then for the specialist question.
                        jn = vKkunde.VertrautAufgrundBeruf == false ? 1 : 0;
                    }
                }
                varWert = new BT_DruckVarWert("VertrautBerufNein", jn) { Checkbox = true, FeldName = "BB_VertrautBeruf" };
                werteListe.Add(varWert);

                jn = null;
                if (vKkunde != null)
                {
                    if (vKkunde.VertrautAufgrundBeruf.HasValue)
                    {
                        jn = vKkunde.VertrautAufgrundBeruf == true ? 1 : 0;
                    }
                }
                varWert = new BT_DruckVarWert("VertrautBerufJa", jn) { Checkbox = true, FeldName = "BB_VertrautBeruf" };
                werteListe.Add(varWert);

                jn = null;
                if (vKkunde != null)
                {
                    if (vKkunde.DurchSpezialistenAufgeklaert.HasValue)
                    {
                        jn = vKkunde.DurchSpezialistenAufgeklaert == false ? 1 : 0;
                    }
                }
                varWert = new BT_DruckVarWert("VertrautSpeziNein", jn) { Checkbox = true, FeldName = "BB_VertrautSpezi" };
                werteListe.Add(varWert);

                jn = null;
                if (vKkunde != null)
                {
                    if (vKkunde.DurchSpezialistenAufgeklaert.HasValue)
                    {
                        jn = vKkunde.DurchSpezialistenAufgeklaert == true ? 1 : 0;
                    }
                }
                varWert = new BT_DruckVarWert("VertrautSpeziJa", jn) { Checkbox = true, FeldName = "BB_VertrautSpezi" };
                werteListe.Add(varWert);

                // Five blank lines follow this block, as well as the two blocks after it.
                contentBlaetter.Add(new BT_DruckInfo("BT056B000", werteListe) { VariantenNrInReport = 560, Abstand = BT_BausteinAbstand.Fuenf_Leerzeilen });

                // jn is now the "specialist explained: Ja" value. The block for who explained it,
                // and when, is added unless the answer is an explicit no (0). An unanswered
                // question still gets the block, with null texts.
                if (jn == null || jn == 1)
                {
                    werteListe = new List<BT_DruckVarWert>();
                    varWert = new BT_DruckVarWert("AufgeklärtDurch", vKkunde != null && !string.IsNullOrWhiteSpace(vKkunde.AufgeklaertDurch) ? vKkunde.AufgeklaertDurch : null) { FeldBreite = 825, FeldName = "BB_AufgeklärtDurch" };
                    werteListe.Add(varWert);
                    varWert = new BT_DruckVarWert("AufgeklärtAm", vKkunde != null && !string.IsNullOrWhiteSpace(vKkunde.AufgeklaertAm_Datum) ? vKkunde.AufgeklaertAm_Datum : null) { FeldBreite = 180, FeldName = "BB_AufgeklärtAm" };
                    werteListe.Add(varWert);
                    contentBlaetter.Add(new BT_DruckInfo("BT057B000", werteListe)
                    {
                        VariantenNrInReport = 570,
                        Abstand = BT_BausteinAbstand.Fuenf_Leerzeilen
                    });
                }

                werteListe = new List<BT_DruckVarWert>();

                // The information block is a group, so that extra elements can be attached to it
                // depending on whether a text exists.
                BT_DruckInfoGruppen gruppe = new BT_DruckInfoGruppen("BT058B000", werteListe) { VariantenNrInReport = 580, Abstand = BT_BausteinAbstand.Fuenf_Leerzeilen };

                string ubb2 = vKkunde != null && !String.IsNullOrWhiteSpace(vKkunde.VerwendeteInformation) ? vKkunde.VerwendeteInformation : null;
                varWert = new BT_DruckVarWert("InformationenText", ubb2) { FeldBreite = 1670, FeldName = "BB_InformationenText" };
                werteListe.Add(varWert);
                if (ubb2 != null)
                {
                    // When an information text exists, an "Informationen" element with a line
                    // break is added. AddDeleteZeile(3, 6) is then applied to that element.
                    BT_DruckInfoErweitert akt1 = new BT_DruckInfoErweitert("Informationen") { ZusatzInfo = BT_BausteinZusatzInfo.Umbruch };
                    akt1.AddDeleteZeile(3, 6);
                    gruppe.AddGruppeelemente(akt1);
                }
                else
                {
                    // Without a text, the second and third text fields are added as well, and both
                    // carry null, since ubb2 is null on this branch.
                    varWert = new BT_DruckVarWert("InformationenText2", ubb2) { FeldBreite = 1670, FeldName = "BB_InformationenText2" };
                    werteListe.Add(varWert);
                    varWert = new BT_DruckVarWert("InformationenText3", ubb2) { FeldBreite = 1670, FeldName = "BB_InformationenText3" };
                    werteListe.Add(varWert);
                }

                contentBlaetter.Add(gruppe);

                // The flags are set only after the last block is added. The first element starts
                // the group, every element is attached to it, and the last one ends it. With two
                // blocks (BT057B000 left out), the BT056B000 block is not marked as first or last.
                contentBlaetter.First().ErsterBausteinInGruppe = true;
                contentBlaetter.ForEach(s => s.AnGruppeAnhaengen = true);
                contentBlaetter.Last().LetzterBausteinInGruppe = true;
            }
            return contentBlaetter;
        }
        #endregion

        #region Seite5
        /// <summary>
        /// Prints the needs-analysis answers of the policyholder VN_ID as three checkboxes and a
        /// free text in the block BT060B000.
        /// </summary>
        private BT_DruckInfo ErzeugeBedarfsanalyse()
        {
            werteListe = new List<BT_DruckVarWert>();

            BT_AnalysePartnerDaten apa = GetAnalysePartnerDaten(VN_ID);

            bool? nein = null;
            bool? separat = null;
            bool? selbst = null;

            bool vorhanden = false;
            if (apa != null)
            {
                nein = apa.NichtGewuenscht;
                separat = apa.SeparatDurchgefuehrt;
                selbst = apa.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck;
                // The three answers are only printed once at least one of them is known. In that
                // case, each unknown answer is printed as 0 rather than null. For example, nein =
                // true with the other two null gives 1, 0, 0. With no analysis data, or all three
                // null, all three boxes stay null.
                vorhanden = (nein != null || separat != null || selbst != null);

            }


            int? jn = null;
            if (vorhanden)
            {
                jn = nein == true ? 1 : 0;
            }
            varWert = new BT_DruckVarWert("BedarfsanalyseNein", jn) { Checkbox = true, FeldName = "BB_BedarfsanalyseNein" };
            werteListe.Add(varWert);

            jn = null;
            if (vorhanden)
            {
                jn = separat == true ? 1 : 0;
            }
            varWert = new BT_DruckVarWert("BedarfsanalyseSeparat", jn) { Checkbox = true, FeldName = "BB_BedarfsanalyseSeparat" };
            werteListe.Add(varWert);

            jn = null;
            if (vorhanden)
            {
                jn = selbst == true ? 1 : 0;
            }
            varWert = new BT_DruckVarWert("BedarfsanalyseCheck", jn) { Checkbox = true, FeldName = "BB_BedarfsanalyseCheck" };
            werteListe.Add(varWert);

            // The free text does not depend on vorhanden. It is printed whenever the analysis data
            // has a non-blank entry.
            varWert = new BT_DruckVarWert("BedarfsanalyseText", apa != null && !String.IsNullOrWhiteSpace(apa.BedarfsanalyseFreieEingabe) ? apa.BedarfsanalyseFreieEingabe : null) { FeldBreite = 1670, FeldName = "BB_BedarfsanalyseText" };
            werteListe.Add(varWert);


            return new BT_DruckInfo("BT060B000", werteListe) { VariantenNrInReport = 600, Abstand = BT_BausteinAbstand.Eine_Leerzeile };
        }
        #endregion

        #region Seite3 u. 4 Ende
        /// <summary>
        /// Builds the block BT223B000, which asks whether the insured person's existing contracts
        /// should continue and, unless that answer is yes, lists the possible disadvantages of
        /// ending them. vpNrText is appended to every checkbox field name, so each insured person
        /// gets distinct fields.
        /// </summary>
        private BT_DruckInfo ErzeugeBeendigungVersicherungen(BT_Beratung beratung, BT_Person person, string beschreibung, string nameVP, string vpNrText)
        {
            BT_BeratungBeendigungVersicherung bbvers = null;
            if (beratung != null)
            {
                // When a consultation is given, person must not be null, because its PartnerID is
                // read. The policyholder uses the consultation's own record, while other persons
                // are looked up by partner ID.
                if (person.PartnerID == VN_ID)
                {
                    bbvers = beratung.BeratungBeendigungVersicherung;
                }
                else
                {
                    // If several entries share the partner ID, only the first is used. If none
                    // matches, bbvers stays null and all answers print as null.
                    var x = beratung.BeratungBeendigungVersicherungWeiterePersonen.Where(b => b.PartnerID == person.PartnerID).FirstOrDefault();
                    if (x != null)
                    {
                        bbvers = x.BeratungBeendigungVersicherung;
                    }
                }
            }

            werteListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Nr", vpNrText), new BT_DruckVarWert("Name", nameVP), new BT_DruckVarWert("produkte", beschreibung) };

            int? jn = null;
            if (bbvers != null)
            {
                if (bbvers.SollVersicherungWeiterbestehen.HasValue)
                {
                    // The "Nein" box is inverted: SollVersicherungWeiterbestehen = false gives 1.
                    // The "Ja" box below maps it directly.
                    jn = bbvers.SollVersicherungWeiterbestehen == false ? 1 : 0;
                }
            }
            werteListe.Add(new BT_DruckVarWert("AlteVerträgeWeiterNein", jn) { Checkbox = true, FeldName = "BB_AlteVerträgeWeiter_" + vpNrText });

            jn = null;
            if (bbvers != null)
            {
                if (bbvers.SollVersicherungWeiterbestehen.HasValue)
                {
                    jn = bbvers.SollVersicherungWeiterbestehen == true ? 1 : 0;
                }
            }
            werteListe.Add(new BT_DruckVarWert("AlteVerträgeWeiterJa", jn) { Checkbox = true, FeldName = "BB_AlteVerträgeWeiter_" + vpNrText });


            BT_DruckInfoGruppen gruppe = new BT_DruckInfoGruppen("BT223B000", werteListe) { VariantenNrInReport = 2230, Abstand = BT_BausteinAbstand.Kl_Leerzeile_zwei_anfuegen };
            // jn is the "continue: Ja" value. For null (unanswered) or 0 (ending), the list of
            // disadvantages is filled in. For 1 (continuing), the else branch adds the "Nachteile"
            // element with DeleteObj set.
            if (jn == null || jn == 0)
            {
                // jn is only non-null when bbvers exists, which is why bbvers can be read here.
                // The "other reasons" box becomes 1 when a free text was entered, and 0 otherwise.
                if (jn != null)
                {
                    jn = string.IsNullOrWhiteSpace(bbvers.NachteilFreieEingabe) ? 0 : 1;
                }
                werteListe.Add(new BT_DruckVarWert("SonstigeGründe", jn) { Checkbox = true, FeldName = "BB_SonstigeGründe_" + vpNrText });
                // The text follows the box: 1 prints the free text, 0 prints an empty string, and
                // null, when the question was unanswered, prints null.
                werteListe.Add(new BT_DruckVarWert("SonstigeGründeText", jn == 1 ? bbvers.NachteilFreieEingabe : jn == 0 ? string.Empty : null) { FeldBreite = 1350, FeldName = "BB_SonstigeGründeText_" + vpNrText });

                // Each disadvantage below maps its flag in the same way: true gives 1, false gives
                // 0, and an unanswered flag or a missing record gives null.
                jn = null;
                if (bbvers != null)
                {
                    if (bbvers.NeueAbschlusskosten.HasValue)
                    {
                        jn = bbvers.NeueAbschlusskosten == true ? 1 : 0;
                    }
                }
                werteListe.Add(new BT_DruckVarWert("AbschlussNeu", jn) { Checkbox = true, FeldName = "BB_AbschlussNeu_" + vpNrText });

                jn = null;
                if (bbvers != null)
                {
                    if (bbvers.KvVerlustAltersrueckstellung.HasValue)
                    {
                        jn = bbvers.KvVerlustAltersrueckstellung == true ? 1 : 0;
                    }
                }
                werteListe.Add(new BT_DruckVarWert("VerlustRück", jn) { Checkbox = true, FeldName = "BB_VerlustRück_" + vpNrText });

                jn = null;
                if (bbvers != null)
                {
                    if (bbvers.VerlustAnspruchBeitragsrueckerstattung.HasValue)
                    {
                        jn = bbvers.VerlustAnspruchBeitragsrueckerstattung == true ? 1 : 0;
                    }
                }
                werteListe.Add(new BT_DruckVarWert("AnspruchWeg", jn) { Checkbox = true, FeldName = "BB_AnspruchWeg_" + vpNrText });

                jn = null;
                if (bbvers != null)
                {
                    if (bbvers.WegfallVersicherterRisiken.HasValue)
                    {
                        jn = bbvers.WegfallVersicherterRisiken == true ? 1 : 0;
                    }
                }
                werteListe.Add(new BT_DruckVarWert("LeistungNeu", jn) { Checkbox = true, FeldName = "BB_LeistungNeu_" + vpNrText });

                jn = null;
                if (bbvers != null)
                {
                    if (bbvers.NeueGesundheitspruefung.HasValue)
                    {
                        jn = bbvers.NeueGesundheitspruefung == true ? 1 : 0;
                    }
                }
                werteListe.Add(new BT_DruckVarWert("GesundheitNeu", jn) { Checkbox = true, FeldName = "BB_GesundheitNeu_" + vpNrText });

                jn = null;
                if (bbvers != null)
                {
                    if (bbvers.HoehererBeitrag.HasValue)
                    {
                        jn = bbvers.HoehererBeitrag == true ? 1 : 0;
                    }
                }
                werteListe.Add(new BT_DruckVarWert("BeitragNeu", jn) { Checkbox = true, FeldName = "BB_BeitragNeu_" + vpNrText });

                jn = null;
                if (bbvers != null)
                {
                    if (bbvers.SteuerlicheAuswirkung.HasValue)
                    {
                        jn = bbvers.SteuerlicheAuswirkung == true ? 1 : 0;
                    }
                }
                werteListe.Add(new BT_DruckVarWert("SteuerNeu", jn) { Checkbox = true, FeldName = "BB_SteuerNeu_" + vpNrText });
            }
            else
            {
                // When the contracts should continue, the disadvantage fields are not added, and
                // the "Nachteile" element added to the group has DeleteObj set to true.
                BT_DruckInfoErweitert nachteile = new BT_DruckInfoErweitert("Nachteile") { ZusatzInfo = BT_BausteinZusatzInfo.Umbruch, DeleteObj = true };

                gruppe.AddGruppeelemente(nachteile);
            }
            return gruppe;
        }
        #endregion

    }
}
