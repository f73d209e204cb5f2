/*
 * Builds the ordered list of print blocks (BT_DruckInfo and its group variants) and the name of
 * the .elmevex template for an analysis document, based on the first document request of the
 * business transaction passed to the constructor. The constructor sets the tax-year date and
 * immediately picks one branch by DokumentID; that branch sets m_elmevexDateiName and appends
 * blocks to m_variantenListe. Each block carries a VariantenNrInReport and a list of name/value
 * variables for the template. VariantenListeInhaltsverzeichnisBelegen later replaces the list with
 * cover page, foreword and table of contents, reading m_inhaltsverzeichnis, which only the
 * Analyse/AnalyseKopie branch creates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    //Class BT_AnalyseDruck
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {
        /// <summary>
        /// Template file name chosen in variantenListeBelegen; stays null when there is no document
        /// request with an ArtID.
        /// </summary>
        private string m_elmevexDateiName;
        /// <summary>
        /// Print blocks in output order; VariantenListe hands out this same list instance, not a
        /// copy.
        /// </summary>
        private List<BT_DruckInfo> m_variantenListe;
        private readonly NumberFormatInfo _nfi = CultureInfo.GetCultureInfo("de-DE").NumberFormat;
        /// <summary>
        /// January 1 of the customer's recorded tax year, or the current date and time when the
        /// customer, the income-tax data or the year is missing.
        /// </summary>
        private DateTime SteuerJahr { get; set; }
        /// <summary>
        /// Table-of-contents entries; only assigned in the Analyse/AnalyseKopie branch of
        /// variantenListeBelegen and read by btAnalyseInhalt.
        /// </summary>
        private List<BT_Inhaltsverzeichnis> m_inhaltsverzeichnis;

        ///<summary>Konstruktor</summary>
        public BT_AnalyseDruck(BT_Geschaeftsvorgang _daten) : base(_daten)
        {
            m_variantenListe = new List<BT_DruckInfo>();
            // Must run before variantenListeBelegen so the branch builders see the tax year.
            SteuerJahr = (KundeAlsPerson == null || KundeAlsPerson.Einkommenssteuer == null || !KundeAlsPerson.Einkommenssteuer.SteuerJahr.HasValue) ? DateTime.Now : new DateTime(KundeAlsPerson.Einkommenssteuer.SteuerJahr.Value, 01, 01);
            variantenListeBelegen();
        }
        /// <summary>
        /// Discards every block built by the constructor and rebuilds the list with only the front
        /// matter from btAnalyseInhalt; this relies on m_inhaltsverzeichnis having been created by
        /// the Analyse/AnalyseKopie branch.
        /// </summary>
        public void VariantenListeInhaltsverzeichnisBelegen()
        {
            m_variantenListe = new List<BT_DruckInfo>();
            btAnalyseInhalt();
        }
        /// <summary>
        /// Only the first document request is evaluated, and of that only its first ArtID and first
        /// DokumentID. A DokumentID that matches no branch adds no blocks and leaves the template
        /// at "Analyse.elmevex".
        /// </summary>
        private void variantenListeBelegen()
        {
            if (Daten.Dokumentanforderung != null && Daten.Dokumentanforderung[0].ArtID != null)
            {
                // Default template for every Risikoanalyse branch except the versorgung check and
                // the consent form, which overwrite it below.
                m_elmevexDateiName = "Analyse.elmevex";
                if (Daten.Dokumentanforderung[0].ArtID[0] == BT_ST_DokumentartID.Risikoanalyse)
                {
                    if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Berechnungsgrundlagen.ToString()))
                    {
                        m_elmevexDateiName = "VersorgungsCheck.elmevex";
                        btEvradorVersorgungsCheck();
                    }
                    else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Analysevertrag.ToString()))
                    {
                        m_elmevexDateiName = "Analyse.elmevex";
                        VB802();
                    }
                    else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Analyse.ToString()) || Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.AnalyseKopie.ToString()))
                    {
                        // A fresh list per build, so entries from an earlier build never carry
                        // over into the table of contents.
                        m_inhaltsverzeichnis = new List<BT_Inhaltsverzeichnis>();
                        btAnalyseGrunddaten();
                        // The situation overview is needed when either Existenzsicherheit or
                        // Zukunftssicherheit was recorded; the status light and general notes are
                        // added unconditionally.
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit) == true || AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit) == true) { btAnalyseVersorgungssituation(); }
                        btAnalyseStatusampel();
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.RundumSchutzMobil) == true) { btAnalyseRundumSchutz(); }
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit) == true) { btAnalyseExistenzsicherheit(); }
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.HabUndGut) == true) { btAnalyseHabUndGut(); }
                        if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit) == true) { btAnalyseZukunftssicherheit(); }
                        btAnalyseAllgemeineHinweise();
                    }
                    else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.AnalyseZusammenfassung.ToString()))
                    {
                        btAnalyseZusammenfassung();
                    }
                    else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.AnalyseAnschreiben.ToString()))
                    {
                        btAnalyseAnschreibenVermittler();
                    }
                    else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.AnalyseVersorgungsspiegel.ToString()))
                    {
                        btAnalyseVertragsspiegel();
                    }
                    else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.EinwilligungserklaerungTelefonEmail.ToString()))
                    {
                        m_elmevexDateiName = "PW_XDokumente.elmevex";

                        // Unless Analyse is set, vm, VN, telefon and email stay null and are
                        // passed on as null; stnr is always null here.
                        BT_Vermittler vm = null;
                        BT_Partner VN = null;
                        bool? telefon = null;
                        bool? email = null;
                        string stnr = null;
                        DateTime d = DateTime.Now;
                        string rvVertragsNr = null;
                        if (Analyse != null)
                        {
                            // VN is filled from GetVermittler() and vm from the Vermittler
                            // collection, each taking the first entry or null when empty.
                            VN = Analyse.GetVermittler().FirstOrDefault();
                            vm = Analyse.Vermittler.FirstOrDefault();
                            telefon = Analyse.TelefonwerbungErwuenscht;
                            email = Analyse.MailwerbungErwuenscht;
                        }
                        // Read from the member Kunde regardless of whether Analyse is set.
                        rvVertragsNr = BT_Basis.GetVertragsNrEvrador(Kunde);
                        // The consent form blocks are appended as a whole; the date is passed as
                        // text in dd.MM.yyyy form.
                        m_variantenListe.AddRange(AllgemeinDruckFormulare.FormularX130Seite(Kunde, vm, VN, telefon, email, stnr, d.ToString("dd.MM.yyyy"), rvVertragsNr));
                    }
                }
            }
        }
        public List<BT_DruckInfo> VariantenListe { get { return m_variantenListe; } }
        public string ElmevexDateiName { get { return m_elmevexDateiName; } }

        /// <summary>
        /// Builds the cover letter to the intermediary as one group (address block plus variables),
        /// followed by an empty block on a new page and the "AnschRuec" block. sbAnredeVIA grows
        /// into the letter greeting, sbAnrede holds the salutation word for the address, sbName the
        /// intermediary's name line.
        /// </summary>
        private void btAnalyseAnschreibenVermittler()
        {
            StringBuilder sbAnredeVIA = new StringBuilder("Sehr geehrte");
            StringBuilder sbAnrede = new StringBuilder();
            StringBuilder sbName = new StringBuilder();
            BT_DruckInfoGruppen gruppe = new BT_DruckInfoGruppen("Anschreib") { VariantenNrInReport = 15, BausteinAufNeuerSeite = true };
            var vListe = new List<BT_DruckVarWert>();
            var d = DateTime.Now;
            vListe.Add(new BT_DruckVarWert("Datum2", d.ToString("dd.MM.yyyy")));
            vListe.Add(new BT_DruckVarWert("DatumAnalyse", d.ToString("dd.MM.yyyy") + "."));
            // Address block whose lines are dropped through AddDeleteZeile when the matching name
            // addition is empty.
            BT_DruckInfoErweitert adr = new BT_DruckInfoErweitert("BlockAdresse") { ZusatzInfo = BT_BausteinZusatzInfo.Adresse };
            BT_Partner VIAN = Analyse.GetVermittlerAnalyse();
            // This local hides the member Kunde for the rest of the method.
            BT_Person Kunde = Analyse.GetKunde();

            if (VIAN != null)
            {
                BT_Person VIA = null;
                if (VIAN.Anrede != null)
                {
                    sbAnrede.Append(BT_EnumToString.Anrede(VIAN.Anrede.Value));
                }
                // Only a BT_Person gets a personal greeting; any other partner is addressed with
                // "Damen und Herren".
                if (VIAN is BT_Person)
                {
                    VIA = VIAN as BT_Person;
                }

                if (VIA != null)
                {
                    if (VIAN.Anrede != null)
                    {
                        // Worked example for Herr_1 with title "Dr.": the greeting becomes "Sehr
                        // geehrter Herr Dr. <Name>," while sbAnrede becomes "Herrn" for the
                        // address, because the "n" is appended only after sbAnrede was copied into
                        // the greeting.
                        if (VIAN.Anrede.Value == BT_ST_Anredeschluessel.Firma_3)
                        {
                            sbAnredeVIA.Append(" Damen und Herren,");
                        }
                        else
                        {
                            if (VIAN.Anrede.Value == BT_ST_Anredeschluessel.Herr_1) { sbAnredeVIA.Append("r"); }
                            sbAnredeVIA.Append(" ");
                            sbAnredeVIA.Append(sbAnrede.ToString());
                            if (VIAN.Anrede.Value == BT_ST_Anredeschluessel.Herr_1) { sbAnrede.Append("n"); }
                            sbAnredeVIA.Append(" ");
                            if (!string.IsNullOrEmpty(VIA.Titel))
                            {
                                sbAnredeVIA.Append(VIA.Titel);
                                sbAnredeVIA.Append(" ");
                            }
                            sbAnredeVIA.Append(VIAN.Name);
                            sbAnredeVIA.Append(",");
                        }
                    }
                    else
                    {
                        sbAnredeVIA.Append(" Damen und Herren,");
                    }
                    sbName.Append(VIA.NamensString(true));
                    if (!string.IsNullOrEmpty(VIA.Namenszusatz2))
                    {
                        vListe.Add(new BT_DruckVarWert("VIAName3", VIA.Namenszusatz2));
                    }
                    else
                    {
                        adr.AddDeleteZeile(3, 1);
                    }
                    if (!string.IsNullOrEmpty(VIA.Namenszusatz1))
                    {
                        vListe.Add(new BT_DruckVarWert("VIAName2", VIA.Namenszusatz1));
                    }
                    else
                    {
                        adr.AddDeleteZeile(2, 1);
                    }
                }
                else
                {
                    sbAnredeVIA.Append(" Damen und Herren,");
                    sbName.Append(VIAN.Name);
                    if (!string.IsNullOrEmpty(VIAN.Namenszusatz2))
                    {
                        vListe.Add(new BT_DruckVarWert("VIAName3", VIAN.Namenszusatz2));
                    }
                    else
                    {
                        adr.AddDeleteZeile(3, 1);
                    }
                    if (!string.IsNullOrEmpty(VIAN.Namenszusatz1))
                    {
                        vListe.Add(new BT_DruckVarWert("VIAName2", VIAN.Namenszusatz1));
                    }
                    else
                    {
                        adr.AddDeleteZeile(2, 1);
                    }
                }
                vListe.Add(new BT_DruckVarWert("VIAStrasse", VIAN.StrasseMitHausnummer()));
                vListe.Add(new BT_DruckVarWert("VIAOrt", VIAN.PLZMitOrt()));
            }
            else
            {
                // With no intermediary the address variables are emptied, sbAnredeVIA stays "Sehr
                // geehrte" with nothing appended, and no address line is removed.
                vListe.Add(new BT_DruckVarWert("VIAName3", ""));
                vListe.Add(new BT_DruckVarWert("VIAName2", ""));
                vListe.Add(new BT_DruckVarWert("VIAStrasse", ""));
                vListe.Add(new BT_DruckVarWert("VIAOrt", ""));
            }

            vListe.Add(new BT_DruckVarWert("Anrede", sbAnrede.ToString()));
            vListe.Add(new BT_DruckVarWert("VIAName", sbName.ToString()));
            vListe.Add(new BT_DruckVarWert("AnredeVIA", sbAnredeVIA.ToString()));
            // sbAnrede is reused for the customer line "Bestandskunde".
            sbAnrede = new StringBuilder();
            if (Kunde != null)
            {
                // Falls back to a salutation derived from gender when no Anrede is stored.
                sbAnrede.Append((Kunde.Anrede != null) ? BT_EnumToString.Anrede(Kunde.Anrede.Value) : BT_EnumToString.Anrede_anhand_Geschlecht(Kunde.Geschlecht));
                if (!string.IsNullOrEmpty(sbAnrede.ToString()))
                {
                    // Example: "Herr" becomes "Herrn <NamensString>"; any other salutation is
                    // followed by a space only, and an empty salutation adds no space.
                    if (sbAnrede.ToString().Contains("Herr")) { sbAnrede.Append("n"); }

                    sbAnrede.Append(" ");
                }
                sbAnrede.Append(Kunde.NamensString(true));
            }

            vListe.Add(new BT_DruckVarWert("Bestandskunde", sbAnrede.ToString()));
            vListe.Add(new BT_DruckVarWert("Ansprechtext", ""));
            vListe.Add(new BT_DruckVarWert("AnsprechPartner", ""));
            vListe.Add(new BT_DruckVarWert("Telefon", ""));

            // The address block is added to the group before the variables are attached; the group
            // is appended to the list before the two following blocks so they print after it.
            gruppe.AddGruppeelemente(adr);
            gruppe.VariablenListe = vListe;
            m_variantenListe.Add(gruppe);

            BT_DruckInfo info = new BT_DruckInfo("Leer") { VariantenNrInReport = 9999, BausteinAufNeuerSeite = true };
            m_variantenListe.Add(info);

            info = new BT_DruckInfo("AnschRuec") { VariantenNrInReport = 16, Abstand = BT_BausteinAbstand.Mittel };
            m_variantenListe.Add(info);
        }

        /// <summary>
        /// Builds the cover page group, the foreword and the table of contents. The contents part
        /// runs two passes over m_inhaltsverzeichnis: one estimating its height to decide the
        /// starting page number, one appending an entry block per shown entry with its page number.
        /// </summary>
        private void btAnalyseInhalt()
        {
            BT_DruckInfoGruppen deckblatt = new BT_DruckInfoGruppen("Deckblatt") { VariantenNrInReport = 1, BausteinAufNeuerSeite = true, Abstand = BT_BausteinAbstand.Klein, ZusatzInfo = BT_BausteinZusatzInfo.DeckblattAnalyse };

            var vListe = new List<BT_DruckVarWert>();

            var il = Analyse.Dokumentanforderung;

            BT_Dokumentanforderung ia = null;

            if (il != null)
            {
                ia = il[0];
            }
            // BlockUeb_1 with its first line removed is only added for a Risikoanalyse request
            // whose first DokumentID is not AnalyseKopie; the copy gets the cover page without it.
            if (ia != null && ia.ArtID.Count > 0 && ia.ArtID[0] == BT_ST_DokumentartID.Risikoanalyse && ia.DokumentID.Count > 0)
            {
                if (ia.DokumentID[0] != BT_Enumerationen.SeitenID.AnalyseKopie.ToString())
                {
                    BT_DruckInfoErweitert zz = new BT_DruckInfoErweitert("BlockUeb_1") { ZusatzInfo = BT_BausteinZusatzInfo.Adresse };
                    zz.AddDeleteZeile(1, 1);
                    deckblatt.AddGruppeelemente(zz);
                }
            }
            // An empty BT_Person keeps all following property reads working when the customer is
            // not a person; its fields then yield empty text.
            var Person = KundeAlsPerson ?? new BT_Person();
            var sAnrede = BT_EnumToString.Anrede(Person.Anrede);
            if (string.IsNullOrWhiteSpace(sAnrede))
            {
                sAnrede = BT_EnumToString.Anrede_anhand_Geschlecht(Person.Geschlecht);
            }

            // Salutation, title and name are joined by single spaces with blank parts skipped,
            // e.g. "Frau", "Dr." and the name give "Frau Dr. <Name>"; StringBuilder(null) starts
            // empty and Append(null) adds nothing.
            StringBuilder sbAnrede = new StringBuilder(string.IsNullOrWhiteSpace(sAnrede) ? null : sAnrede);

            if (!string.IsNullOrWhiteSpace(Person.Titel))
            {
                sbAnrede.Append(sbAnrede.Length > 0 ? " " : null).Append(Person.Titel);
            }

            if (!string.IsNullOrWhiteSpace(Person.Name))
            {
                sbAnrede.Append(sbAnrede.Length > 0 ? " " : null).Append(Person.Name);
            }
            // Namenszusatz1 and Namenszusatz2 joined the same way into "Zusatz".
            StringBuilder sbNamenszusatz = new StringBuilder(!string.IsNullOrWhiteSpace(Person.Namenszusatz1) ? Person.Namenszusatz1 : null);

            if (!string.IsNullOrWhiteSpace(Person.Namenszusatz2))
            {
                sbNamenszusatz.Append(sbNamenszusatz.Length > 0 ? " " : null).Append(Person.Namenszusatz2);
            }

            vListe.Add(new BT_DruckVarWert("Anrede", sAnrede));
            vListe.Add(new BT_DruckVarWert("VNName", Person.NamensString(true) ?? string.Empty));
            vListe.Add(new BT_DruckVarWert("VNStrasse", Person.StrasseMitHausnummer() ?? string.Empty));
            vListe.Add(new BT_DruckVarWert("VNOrt", Person.PLZMitOrt() ?? string.Empty));
            vListe.Add(new BT_DruckVarWert("Zusatz", sbNamenszusatz.ToString()));
            vListe.Add(new BT_DruckVarWert("VNTelefon", string.Empty));

            BT_Partner VIAN = Analyse.GetVermittlerAnalyse();
            StringBuilder sb = new StringBuilder();
            if (VIAN != null)
            {
                string komma = null;
                // Takes at most the first two non-blank numbers of the private, business and
                // mobile phone types, separated by ", ".
                foreach (var tel in VIAN.GetKommunikationsverbindungen(BT_ST_Kommunikationstyp.TelefonnummerPrivat_10, BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20, BT_ST_Kommunikationstyp.TelefonnummerMobil_30).Where(t => !string.IsNullOrWhiteSpace(t.Kommunikationsadresse)).Take(2))
                {
                    sb.Append(komma);
                    komma = ", ";
                    sb.Append(tel.Kommunikationsadresse);
                }
                // Fax follows the phones with the "Fax " prefix; example with two phones and a
                // fax: "n1, n2, Fax f".
                if (!string.IsNullOrWhiteSpace(VIAN.Fax()))
                {
                    sb.Append(komma).Append("Fax ").Append(VIAN.Fax());
                    komma = ", ";
                }

                // E-mail goes on its own line only when something was written before it; alone it
                // has no line break.
                if (!string.IsNullOrEmpty(VIAN.EMail()))
                {
                    if (komma != null)
                    {
                        sb.Append("\n");
                    }

                    sb.Append(VIAN.EMail());
                }
            }

            // Intermediary name with its name additions, joined by ", ".
            vListe.Add(new BT_DruckVarWert("NLDName", VermittlerName().ToString()));
            vListe.Add(new BT_DruckVarWert("NLDAdr", sb.ToString()));
            vListe.Add(new BT_DruckVarWert("Datum", DateTime.Now.ToString("dd.MM.yyyy")));
            deckblatt.VariablenListe = vListe;
            m_variantenListe.Add(deckblatt);


            BT_DruckInfo info = new BT_DruckInfo("Vorwort") { VariantenNrInReport = 2, BausteinAufNeuerSeite = true, Abstand = BT_BausteinAbstand.Klein };
            // "Sehr geehrter" is chosen when the salutation contains "Herr", otherwise "Sehr
            // geehrte"; the ?. keeps a null salutation on the "Sehr geehrte" path.
            vListe = new List<BT_DruckVarWert>()
            {
                sAnrede?.Contains("Herr") == true ? new BT_DruckVarWert("Anrede", "Sehr geehrter "+sbAnrede+",") : new BT_DruckVarWert("Anrede", "Sehr geehrte "+sbAnrede+",")
            };

            info.VariablenListe = vListe;
            m_variantenListe.Add(info);

            info = new BT_DruckInfo("InhVerz1") { VariantenNrInReport = 3, BausteinAufNeuerSeite = true, Abstand = BT_BausteinAbstand.Klein };
            m_variantenListe.Add(info);

            // Start value for the page numbers; the three blocks above each set
            // BausteinAufNeuerSeite.
            int SeitenzahlGesamt = 4;
            decimal ll = 85;

            // Height estimate: 85 to start, 45 per shown level-3 or level-2 entry, 93 per shown
            // level-1 entry, and 93 more after the loop; shown entries with all three numbers 0
            // add nothing.
            foreach (BT_Inhaltsverzeichnis element in m_inhaltsverzeichnis)
            {
                if (element.EintragAnzeigen)
                {
                    if (element.Nummer3 != 0)
                    {
                        ll += 45;
                    }
                    else if (element.Nummer2 != 0)
                    {
                        ll += 45;
                    }
                    else if (element.Nummer1 != 0)
                    {
                        ll += 93;
                    }
                }
            }

            ll += 93;

            // Example: 28 shown level-1 entries give 85 + 28*93 + 93 = 2782, above 2620, so
            // numbering starts from 5; 20 such entries give 2038 and it stays at 4.
            if (ll > 2620)
            {
                SeitenzahlGesamt += 1;
            }

            // Page numbering: an entry with Seitenzahl > 0 is listed one past the running value,
            // and the running value then moves to that entry's last page. Trace from 4: A (2
            // pages) is listed as 5, running 6; B (0 pages) is listed as 6; C (1 page) is listed
            // as 7, running 7.
            foreach (BT_Inhaltsverzeichnis element in m_inhaltsverzeichnis)
            {
                if (element != null)
                {
                    if (element.Seitenzahl > 0)
                    {
                        SeitenzahlGesamt += 1;
                    }
                    // Hidden entries still advance the page counter, so their pages stay counted
                    // for the entries after them.
                    if (element.EintragAnzeigen)
                    {
                        // The deepest non-zero number picks the level: "1.2.3" uses InhVerz4,
                        // "1.2" InhVerz3; unlike the height pass, the else branch also takes
                        // entries whose numbers are all 0.
                        if (element.Nummer3 != 0)
                        {
                            info = new BT_DruckInfo("InhVerz4") { VariantenNrInReport = 6, Abstand = BT_BausteinAbstand.Gross };
                            vListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Nr", element.Nummer1 + "." + element.Nummer2 + "." + element.Nummer3), new BT_DruckVarWert("von", SeitenzahlGesamt.ToString()), new BT_DruckVarWert("Seitenname", element.Inhalt) };
                            info.VariablenListe = vListe;
                            m_variantenListe.Add(info);
                        }
                        else if (element.Nummer2 != 0)
                        {
                            info = new BT_DruckInfo("InhVerz3") { VariantenNrInReport = 5, Abstand = BT_BausteinAbstand.Gross };
                            vListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Nr", element.Nummer1 + "."  +element.Nummer2), new BT_DruckVarWert("von", SeitenzahlGesamt.ToString()), new BT_DruckVarWert("Seitenname", element.Inhalt) };
                            info.VariablenListe = vListe;
                            m_variantenListe.Add(info);
                        }
                        else
                        {
                            info = new BT_DruckInfo("InhVerz2") { VariantenNrInReport = 4, Abstand = BT_BausteinAbstand.Gross };
                            vListe = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Nr", element.Nummer1.ToString()), new BT_DruckVarWert("von", SeitenzahlGesamt.ToString()), new BT_DruckVarWert("Seitenname", element.Inhalt) };
                            info.VariablenListe = vListe;
                            m_variantenListe.Add(info);
                        }
                    }
                    if (element.Seitenzahl > 0)
                    {
                        SeitenzahlGesamt = SeitenzahlGesamt - 1 + element.Seitenzahl;
                    }
                }
            }
        }

        /// <summary>
        /// Joins NamensString, Namenszusatz1 and Namenszusatz2 of the analysis intermediary with
        /// trenner, skipping blank parts so no leading or doubled separators appear; returns an
        /// empty builder when there is no intermediary.
        /// </summary>
        private StringBuilder VermittlerName(string trenner = ", ")
        {
            BT_Partner vermittler = Analyse.GetVermittlerAnalyse();
            StringBuilder sb = new StringBuilder();
            if (vermittler != null)
            {
                string s = vermittler.NamensString(true);
                if (!string.IsNullOrWhiteSpace(s))
                {
                    sb.Append(s);
                }

                if (!string.IsNullOrWhiteSpace(vermittler.Namenszusatz1))
                {
                    // The separator is written only once something precedes, e.g. an empty name
                    // with Namenszusatz1 "Z1" gives "Z1" rather than ", Z1".
                    sb.Append(sb.Length > 0 ? trenner : null).Append(vermittler.Namenszusatz1);
                }

                if (!string.IsNullOrWhiteSpace(vermittler.Namenszusatz2))
                {
                    sb.Append(sb.Length > 0 ? trenner : null).Append(vermittler.Namenszusatz2);
                }
            }

            return sb;
        }
    }
}
