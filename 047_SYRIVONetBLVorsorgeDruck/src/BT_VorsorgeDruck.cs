/*
 * Builds the ordered list of print building blocks (BT_DruckInfo) for one of two documents: a
 * two-page provision overview or a life-planning questionnaire. The choice comes from the first
 * document request of the business case. The constructor sets up a German number format and then
 * fills the variant list at once, so VariantenListe and ElmevexDateiName can be read as soon as
 * the object exists. For the provision overview, customer figures from the inherited analysis data
 * are rounded, formatted and attached as named placeholder values. Those figures also pick block
 * variants, decide which rows are removed and set the heights of the comparison bars. For life
 * planning, small static factory methods build the checkbox rows, recommendation rows and the
 * broker's contact block from base-class data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.VorsorgeDruck
{
    /// <summary>
    /// Vorsorgedokument für Makler erstellen
    /// </summary>
    public class BT_VorsorgeDruck : BT_Lebensplaner
    {
        #region Klassen Felder

        /// <summary>
        /// Variable, welche den gesamten Dateinamen einer ELMEVEX-Datei enthält.
        /// </summary>
        private string m_elmevexDateiName;

        /// <summary>
        /// Formatierungsprovider für Zahlen.
        /// </summary>
        private NumberFormatInfo m_nfi;

        /// <summary>
        /// Blocks in the order they are printed. Only variantenListeBelegen fills it, and only
        /// during construction; the VariantenListe property hands out this same list object.
        /// </summary>
        private List<BT_DruckInfo> m_variantenListe;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor der Druckklasse zur Erstellung der Vorsorge-Bausteine.
        /// </summary>
        /// <param name="_daten">Objekt mit dem Informationen des Kunden</param>
        public BT_VorsorgeDruck(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
            // The list must exist before variantenListeBelegen runs, because that method appends
            // to it with AddRange.
            m_variantenListe = new List<BT_DruckInfo>();
            // Must be set before variantenListeBelegen, because the provision builder formats
            // every amount with it. Under de-DE the "N0" format groups thousands with a dot and
            // shows no decimals, so 12345 becomes "12.345".
            m_nfi = (new CultureInfo("de-DE")).NumberFormat;
            // Runs once here, so the block list reflects the business case as it was at
            // construction time; later changes to the data are not picked up.
            variantenListeBelegen();
        }

        #endregion

        /// <summary>
        /// Die Variante beim Erzeugen der Vorsorgedarstellung wird bestimmt
        /// </summary>
        private void variantenListeBelegen()
        {
            // Only a request whose first document type is Beratungsdokumente is looked at. When
            // the document ID matches neither branch, the list stays empty and the file name stays
            // null.
            if (Daten.Dokumentanforderung != null
                && Daten.Dokumentanforderung[0].ArtID != null
                && Daten.Dokumentanforderung[0].ArtID[0] == BT_ST_DokumentartID.Beratungsdokumente)
            {
                //Vorsorgedokument
                if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Vorsorgedokument.ToString()))
                {
                    // This file name is also set as ElmevexName on the first block the provision
                    // builder creates, so the two values agree.
                    m_elmevexDateiName = "Vorsorge.elmevex";

                    // The logo and broker blocks come first, followed by the page-one and page-two
                    // blocks, in the order the builder adds them.
                    m_variantenListe.AddRange(ErzeugjalveNexInfo());
                }
                //Lebensplanung
                else if (Daten.Dokumentanforderung[0].DokumentID[0].Equals(BT_Enumerationen.SeitenID.Lebensplanung.ToString()))
                {
                    // This is the same name the life-planning builder sets on its heading blocks.
                    m_elmevexDateiName = "Lebensplanung.elmevex";

                    m_variantenListe.AddRange(this.ErzeugeLebensplanung());
                }
            }
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, so callers that change it change this
        /// object's result.
        /// </summary>
        public List<BT_DruckInfo> VariantenListe
        {
            get
            {
                return m_variantenListe;
            }
        }

        /// <summary>
        /// Null when the request matched neither document type.
        /// </summary>
        public string ElmevexDateiName
        {
            get
            {
                return m_elmevexDateiName;
            }
        }

        /// <summary>
        /// Assembles the two-page provision overview. Page one shows the customer's key data,
        /// statutory and existing benefits for illness, disability, old age and care (plus
        /// survivors when a partner lives in the household), the monthly shortfall against net
        /// income and a bar chart. Page two is a fixed sequence of text blocks and one survivors
        /// variant. The household flag below is true when the customer lives in a marriage-like
        /// partnership, or whenever AnzahlSteuerlicheKinderKunde is above zero. Because &amp;&amp;
        /// binds tighter than ||, children alone set it even if there is no customer.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugjalveNexInfo()
        {
            #region Variablen

            // Collects the blocks in print order; each block below is appended right after it is
            // configured.
            List<BT_DruckInfo> infos = new List<BT_DruckInfo>();
            //Kunde
            BT_Person kunde = KundeAlsPerson;
            //Status des Kunden
            BT_AnalysePartnerDaten kundeStatus = kunde == null ? null : kunde.GetAnalysePartnerDaten();
            //ob Partner im Haushalt lebt
            bool istPartnerImHaushalt = (kunde != null && kunde.Familienstand == BT_ST_Familienstand.EheaehnlicheGemeinschaft_6
                || AnzahlSteuerlicheKinderKunde() > 0);

            #endregion

            #region Anhang

            //Anhang
            BT_DruckInfo info;

            //Anhängen vom Logo bzw. der Empfehlungsgesellschaft und der BeraterDaten
            AllgemeinDruckFormulare.AnhaengenLogos(null, ref infos, Daten.Vermittler, true, false, false, false);
            #endregion

            #region Aufbau zweiseitiges Vorsorgedokument

            //Seite 1
            //BT001
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT001A000.ToString()) { VariantenNrInReport = 100, Abstand = BT_BausteinAbstand.Mittel, ElmevexName = "Vorsorge.elmevex" };
            infos.Add(info);

            //BT002
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT002A000.ToString()) { VariantenNrInReport = 200, Abstand = BT_BausteinAbstand.Mittel };
            infos.Add(info);

            //BT003
            List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert>();
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT003A000.ToString(), variablen);
            // Stays null unless the customer's first income entry has a net monthly amount. A null
            // here makes the shortfall and chart blocks fall back to empty placeholders.
            decimal? einkommen = null;
            if (kunde != null)
            {
                decimal? einkommenBrutto = kunde.GetEinkommenBruttoMonat();
                // Each placeholder gets an empty string when its source is missing, so the
                // template never receives a null value.
                variablen.Add(new BT_DruckVarWert("BT003A000_Z01", einkommenBrutto == null ? "" : einkommenBrutto.Value.ToString("N0", m_nfi)));
                // In a custom date format the dots are literal characters, so this prints for
                // example "05.03.1980" whatever the current culture is.
                variablen.Add(new BT_DruckVarWert("BT003A000_Z02", kunde.Geburtsdatum_DateTime == null ? "" : kunde.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                // Prints how many entries GetKinderZuPerson returns for this partner, for example
                // "2"; a null result prints as empty.
                variablen.Add(new BT_DruckVarWert("BT003A000_Z03", Daten.GetKinderZuPerson(kunde.PartnerID) == null ? "" : Daten.GetKinderZuPerson(kunde.PartnerID).Count().ToString("N0", m_nfi)));
                // Both the tax record and its tax class can be null; either one leaves the field
                // blank.
                variablen.Add(new BT_DruckVarWert("BT003A000_Z04", kunde.Einkommenssteuer == null || kunde.Einkommenssteuer.Lohnsteuerklasse == null ? "" : kunde.Einkommenssteuer.Lohnsteuerklasse.Value.ToString()));
                variablen.Add(new BT_DruckVarWert("BT003A000_Z05", kunde.Berufstaetigkeit == null || kunde.Berufstaetigkeit.Bundesland == null || BT_EnumToString.Bundesland(kunde.Berufstaetigkeit.Bundesland) == null ? "" : BT_EnumToString.Bundesland(kunde.Berufstaetigkeit.Bundesland)));
                // A null result leaves Z06 empty, so the template can tell "unknown" apart from
                // "nein".
                if (kunde.IstKirchensteuerpflichtig() != null)
                    variablen.Add(new BT_DruckVarWert("BT003A000_Z06", (bool)kunde.IstKirchensteuerpflichtig() ? "ja" : "nein"));
                else
                    variablen.Add(new BT_DruckVarWert("BT003A000_Z06", ""));
                //Bearbeitungsstand (Wid zu 69946, 07.01.2014)
                if (kunde.Einkommen != null && kunde.Einkommen.Any() && kunde.Einkommen[0].Nettomonatseinkommen != null)
                {
                    // Math.Round on a decimal rounds half to even by default, so 2500.5 becomes
                    // 2500 and 2501.5 becomes 2502.
                    einkommen = Math.Round((decimal)kunde.Einkommen[0].Nettomonatseinkommen);
                }
                // For example, a net income of 2345.6 is rounded to 2346 and printed as "2.346".
                variablen.Add(new BT_DruckVarWert("BT003A000_Z07", einkommen == null ? "" : einkommen.Value.ToString("N0", m_nfi)));
            }
            else
            {
                // With no customer, all seven fields are still supplied, as empty strings.
                variablen.Add(new BT_DruckVarWert("BT003A000_Z01", ""));
                variablen.Add(new BT_DruckVarWert("BT003A000_Z02", ""));
                variablen.Add(new BT_DruckVarWert("BT003A000_Z03", ""));
                variablen.Add(new BT_DruckVarWert("BT003A000_Z04", ""));
                variablen.Add(new BT_DruckVarWert("BT003A000_Z05", ""));
                variablen.Add(new BT_DruckVarWert("BT003A000_Z06", ""));
                variablen.Add(new BT_DruckVarWert("BT003A000_Z07", ""));
            }
            // These settings are applied after construction because this block is built through
            // the constructor that takes the variable list.
            info.VariantenNrInReport = 300;
            info.BausteinAufNeuerSeite = false;
            info.Abstand = BT_BausteinAbstand.Klein;
            infos.Add(info);

            //BT003A050
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT003A050.ToString()) { VariantenNrInReport = 350 };
            infos.Add(info);

            //BT003A060
            variablen = new List<BT_DruckVarWert>();

            //Krankheit
            decimal gesetzlichBruttoMonatKV = 0;
            // Every amount starts at 0, so when no analysis data exists the placeholders below
            // still print "0" and the chart and shortfall checks compare against zero.
            decimal bestehendMonatKV = 0;
            decimal nettoSummeKV = 0;
            decimal bruttoSummeKV = 0;

            //Berufsunfähigkeit
            decimal gesetzlichBruttoMonatBU = 0;
            decimal bestehendMonatBU = 0;
            decimal nettoSummeBU = 0;
            decimal bruttoSummeBU = 0;

            //Altersvorsorge
            decimal gesetzlichBruttoMonatRV = 0;
            decimal bestehendMonatRV = 0;
            decimal nettoSummeRV = 0;
            decimal bruttoSummeRV = 0;

            //Pflegjalvenex
            decimal gesetzlichBruttoMonatPV = 0;
            decimal bestehendMonatPV = 0;
            decimal nettoSummePV = 0;
            decimal bruttoSummePV = 0;

            //Hinterbliebenenvorsorge
            decimal gesetzlichBruttoMonatHV = 0;
            decimal bestehendMonatHV = 0;
            decimal nettoSummeHV = 0;
            decimal bruttoSummeHV = 0;

            // Becomes true when any existing private benefit is above zero. It selects the
            // detailed table variant and adds the existing-benefit and gross-sum columns.
            bool datenZeigen = false;

            // Each value is rounded on its own before it is printed or compared, so the
            // differences computed later are differences of whole amounts.
            if (kundeStatus != null)
            {
                //ZALRORIX
                gesetzlichBruttoMonatKV = Math.Round(kundeStatus.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Krankentagegeld, false));
                //PKV / Zusatzversicherungen
                BT_DMErweiterung.BestehendeKrankenLeistungProMonat(kundeStatus, out bestehendMonatKV, out bestehendMonatPV);
                // The helper fills the existing illness and care benefits in one call; the care
                // value is rounded further down, together with the other care figures.
                bestehendMonatKV = Math.Round(bestehendMonatKV);
                nettoSummeKV = Math.Round(kundeStatus.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Krankentagegeld));
                bruttoSummeKV = Math.Round(kundeStatus.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Krankentagegeld));

                //Berufsunfähigkeit
                gesetzlichBruttoMonatBU = Math.Round(kundeStatus.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, false));
                // Disability and old age count existing benefits under legal form Keine, while
                // survivors' benefits below use PrivateVersicherung.
                bestehendMonatBU = Math.Round(kundeStatus.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.Keine, false));
                nettoSummeBU = Math.Round(kundeStatus.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit));
                bruttoSummeBU = Math.Round(kundeStatus.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit));

                //GRV
                gesetzlichBruttoMonatRV = Math.Round(kundeStatus.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter, false));
                bestehendMonatRV = Math.Round(kundeStatus.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.Keine, false));
                nettoSummeRV = Math.Round(kundeStatus.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Alter));
                bruttoSummeRV = Math.Round(kundeStatus.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Alter));

                //Pflegjalvenex
                gesetzlichBruttoMonatPV = Math.Round(kundeStatus.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Pflege, false));
                // Rounds the care benefit that came out of BestehendeKrankenLeistungProMonat
                // earlier on.
                bestehendMonatPV = Math.Round(bestehendMonatPV);
                nettoSummePV = Math.Round(kundeStatus.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Pflege));
                bruttoSummePV = Math.Round(kundeStatus.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Pflege));

                //Bei Partnerschaft
                if (istPartnerImHaushalt)
                {
                    //Hinterbliebenenvorsorge
                    gesetzlichBruttoMonatHV = Math.Round(kundeStatus.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod, false));
                    // Survivors' figures are only computed with a partner in the household;
                    // otherwise they stay 0 and take no part in datenZeigen.
                    bestehendMonatHV = Math.Round(kundeStatus.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.PrivateVersicherung, false));
                    nettoSummeHV = Math.Round(kundeStatus.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Tod));
                    bruttoSummeHV = Math.Round(kundeStatus.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Tod));

                    if (bestehendMonatKV > 0 || bestehendMonatBU > 0 || bestehendMonatRV > 0 || bestehendMonatPV > 0 || bestehendMonatHV > 0)
                    {

                        datenZeigen = true;
                    }
                }

                // For example, an existing disability benefit of 300 with every other existing
                // benefit at 0 is enough to switch to the detailed variant.
                if (bestehendMonatKV > 0 || bestehendMonatBU > 0 || bestehendMonatRV > 0 || bestehendMonatPV > 0 || bestehendMonatHV > 0)
                {
                    datenZeigen = true;
                }
            }

            // datenZeigen picks both the block (BT003A060 or BT003A062) and its report number (360
            // or 362). The placeholders are added to variablen after this object is created.
            BT_DruckInfoErweitert infoErweitert = new BT_DruckInfoErweitert(datenZeigen ? BT_DruckInfo.Bausteine.BT003A060.ToString() : BT_DruckInfo.Bausteine.BT003A062.ToString(), variablen) { ZusatzInfo = BT_BausteinZusatzInfo.Keine, VariantenNrInReport = datenZeigen ? 360 : 362, Abstand = BT_BausteinAbstand.Klein };
            // The (9, 2) deletion is registered only when no partner lives in the household,
            // whereas the (7, 2) deletion below is registered in every case.
            if (!istPartnerImHaushalt)
                infoErweitert.AddDeleteZeile(9, 2);

            infoErweitert.AddDeleteZeile(7, 2);

            // The statutory monthly amounts for the four main areas are always supplied, whichever
            // variant is chosen.
            variablen.Add(new BT_DruckVarWert("BT003A060_Z01", gesetzlichBruttoMonatKV.ToString("N0", m_nfi)));
            variablen.Add(new BT_DruckVarWert("BT003A060_Z02", gesetzlichBruttoMonatBU.ToString("N0", m_nfi)));
            variablen.Add(new BT_DruckVarWert("BT003A060_Z03", gesetzlichBruttoMonatRV.ToString("N0", m_nfi)));
            variablen.Add(new BT_DruckVarWert("BT003A060_Z04", gesetzlichBruttoMonatPV.ToString("N0", m_nfi)));

            // Net sums are supplied only for illness, disability and old age.
            variablen.Add(new BT_DruckVarWert("BT003A060_Z01c", nettoSummeKV.ToString("N0", m_nfi)));
            variablen.Add(new BT_DruckVarWert("BT003A060_Z02c", nettoSummeBU.ToString("N0", m_nfi)));
            variablen.Add(new BT_DruckVarWert("BT003A060_Z03c", nettoSummeRV.ToString("N0", m_nfi)));

            // The "a" (existing) and "b" (gross sum) columns exist only in the detailed variant.
            if (datenZeigen)
            {
                variablen.Add(new BT_DruckVarWert("BT003A060_Z01a", bestehendMonatKV.ToString("N0", m_nfi)));
                variablen.Add(new BT_DruckVarWert("BT003A060_Z02a", bestehendMonatBU.ToString("N0", m_nfi)));
                variablen.Add(new BT_DruckVarWert("BT003A060_Z03a", bestehendMonatRV.ToString("N0", m_nfi)));
                variablen.Add(new BT_DruckVarWert("BT003A060_Z04a", bestehendMonatPV.ToString("N0", m_nfi)));
                variablen.Add(new BT_DruckVarWert("BT003A060_Z01b", bruttoSummeKV.ToString("N0", m_nfi)));
                variablen.Add(new BT_DruckVarWert("BT003A060_Z02b", bruttoSummeBU.ToString("N0", m_nfi)));
                variablen.Add(new BT_DruckVarWert("BT003A060_Z03b", bruttoSummeRV.ToString("N0", m_nfi)));
                variablen.Add(new BT_DruckVarWert("BT003A060_Z04b", bruttoSummePV.ToString("N0", m_nfi)));
            }
            // The survivors' row values are added only with a partner in the household, which
            // matches the row deletion registered above for the other case.
            if (istPartnerImHaushalt)
            {
                variablen.Add(new BT_DruckVarWert("BT003A060_Z05", gesetzlichBruttoMonatHV.ToString("N0", m_nfi)));

                if (datenZeigen)
                {
                    variablen.Add(new BT_DruckVarWert("BT003A060_Z05a", bestehendMonatHV.ToString("N0", m_nfi)));
                    variablen.Add(new BT_DruckVarWert("BT003A060_Z05b", bruttoSummeHV.ToString("N0", m_nfi)));
                }
            }
            infos.Add(infoErweitert);


            //BT004
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT004A000.ToString()) { VariantenNrInReport = 400 };
            infos.Add(info);

            //BT005
            variablen = new List<BT_DruckVarWert>();
            // The (4, 1) deletion is registered only without a partner; the (3, 1) deletion is
            // registered in every case.
            infoErweitert = new BT_DruckInfoErweitert(BT_DruckInfo.Bausteine.BT005A000.ToString(), variablen) { ZusatzInfo = BT_BausteinZusatzInfo.Keine, VariantenNrInReport = 500, Abstand = BT_BausteinAbstand.Klein };
            if (!istPartnerImHaushalt)
                infoErweitert.AddDeleteZeile(4, 1);
            infoErweitert.AddDeleteZeile(3, 1);

            // Shortfalls need both analysis data and a known net income; otherwise empty
            // placeholders are used.
            if (kunde != null && kundeStatus != null && einkommen != null)
            {
                // Shortfall is income minus net provision, or "0" when provision covers it. For
                // example, income 2000 and net sum 500 give "1.500", while a net sum of 2400 gives
                // "0".
                variablen.Add(new BT_DruckVarWert("BT005A000_Z01", nettoSummeKV < einkommen ? (einkommen - nettoSummeKV)?.ToString("N0", m_nfi) : "0"));
                variablen.Add(new BT_DruckVarWert("BT005A000_Z02", nettoSummeBU < einkommen ? (einkommen - nettoSummeBU)?.ToString("N0", m_nfi) : "0"));
                variablen.Add(new BT_DruckVarWert("BT005A000_Z03", nettoSummeRV < einkommen ? (einkommen - nettoSummeRV)?.ToString("N0", m_nfi) : "0"));
                variablen.Add(new BT_DruckVarWert("BT005A000_Z04", nettoSummePV < einkommen ? (einkommen - nettoSummePV)?.ToString("N0", m_nfi) : "0"));
                if (istPartnerImHaushalt)
                {
                    variablen.Add(new BT_DruckVarWert("BT005A000_Z05", nettoSummeHV < einkommen ? (einkommen - nettoSummeHV)?.ToString("N0", m_nfi) : "0"));
                }
            }
            else
            {
                variablen.Add(new BT_DruckVarWert("BT005A000_Z01", ""));
                variablen.Add(new BT_DruckVarWert("BT005A000_Z02", ""));
                variablen.Add(new BT_DruckVarWert("BT005A000_Z03", ""));
                variablen.Add(new BT_DruckVarWert("BT005A000_Z04", ""));
                if (istPartnerImHaushalt)
                {
                    variablen.Add(new BT_DruckVarWert("BT005A000_Z05", ""));
                }
            }

            infos.Add(infoErweitert);

            //BT006
            variablen = new List<BT_DruckVarWert>();
            // The bar-chart block variant depends on the household: BT006AoP0 with a partner,
            // BT006AoP1 without.
            infoErweitert = new BT_DruckInfoErweitert(istPartnerImHaushalt ? BT_DruckInfo.Bausteine.BT006AoP0.ToString() : BT_DruckInfo.Bausteine.BT006AoP1.ToString(), variablen);

            // Requiring a positive income guarantees max is at least that income, so the divisions
            // below never divide by zero.
            if (kunde != null && kundeStatus != null && einkommen != null && einkommen.Value > 0)
            {
                //(Wid zu 69946) angeforderte Änderungen: Ursprünglich vom höchsten berücksichtigten Bedarf abhängig gewesen
                // nun vom maximalen Grössenordnungen in den drei Blöcken
                decimal max = (new List<decimal?>() { einkommen, nettoSummeKV, nettoSummeBU, nettoSummeRV, nettoSummePV, nettoSummeHV }).Max().Value;

                //relatives Mass einer Säule auf hohem Niveau
                if (max / einkommen.Value > 1.5M)
                {
                    //da zieht die Balkendarstellung auf ein erhöhtes Mass
                    max = einkommen.Value * 1.5M;
                }

                // Bars are scaled so that a value equal to max is 500 high. Since max is between
                // income and 1.5 times income, the income bar always lies between 333 and 500.
                // Example: income 2000 with an old-age net sum of 4000 gives max 4000, which is
                // capped to 3000, so the income bar is (int)(500 * 2000 / 3000) = 333.
                int hoeheEinkomen = (int)(500 * Math.Min(einkommen.Value, max) / max);
                string eurEinkommen = einkommen.Value.ToString("N0", m_nfi) + " EUR";
                variablen.Add(new BT_DruckVarWert("BT006A000_Z01", eurEinkommen));
                infoErweitert.AddGruppenObjektHoehe("BT006A000_H01", hoeheEinkomen);

                // A bar lower than the income bar is raised to at least 37 but kept at least 37
                // below the income bar. This is well defined because the income bar is at least
                // 333. In the example, a net sum of 500 gives 83, which stays 83; a net sum of 0
                // gives 0, which becomes 37.
                int hoeheKV = (int)(500 * Math.Min(nettoSummeKV, max) / max);
                //Mindesthöhe des Balkens muss darstellbar sein
                //minium beinhaltet eine korrepondierende Zunahme der Balkengrösse
                if (hoeheKV < hoeheEinkomen)
                    hoeheKV = Math.Min(Math.Max(hoeheKV, 37), hoeheEinkomen - 37);
                // The gap bar fills the space up to the income bar. Continuing the example, 333 −
                // 83 = 250; a bar at or above the income height gets a gap of 0.
                int hoeheLueckeKV = hoeheKV > hoeheEinkomen ? 0 : hoeheEinkomen - hoeheKV;
                // The label shows the real amount, not the drawn height: 2000 − 500 prints as
                // "1.500 EUR". It is empty when the drawn gap is 0, even if the amounts differ
                // slightly.
                string eurLueckeKV = hoeheLueckeKV <= 0 ? string.Empty : (einkommen - nettoSummeKV)?.ToString("N0", m_nfi) + " EUR";
                variablen.Add(new BT_DruckVarWert("BT006A000_Z02", eurLueckeKV));
                infoErweitert.AddGruppenObjektHoehe("BT006A000_H02", hoeheLueckeKV);

                // The illness, disability and old-age amounts carry an asterisk after "EUR"; the
                // care and survivors' amounts below do not.
                variablen.Add(new BT_DruckVarWert("BT006A000_Z03", nettoSummeKV.ToString("N0", m_nfi) + " EUR*"));
                infoErweitert.AddGruppenObjektHoehe("BT006A000_H03", hoeheKV);

                // Same scaling, minimum and gap rules as for illness. In the example, a net sum of
                // 4000 is capped at max, gives 500, is not lowered, and leaves a gap of 0.
                int hoeheBU = (int)(500 * Math.Min(nettoSummeBU, max) / max);
                //Mindesthöhe des Balkens muss darstellbar sein
                //minium beinhaltet eine korrepondierende Zunahme der Balkengrösse
                if (hoeheBU < hoeheEinkomen)
                    hoeheBU = Math.Min(Math.Max(hoeheBU, 37), hoeheEinkomen - 37);
                int hoeheLueckeBU = hoeheBU > hoeheEinkomen ? 0 : hoeheEinkomen - hoeheBU;
                string eurLueckeBU = hoeheLueckeBU <= 0 ? string.Empty : (einkommen - nettoSummeBU)?.ToString("N0", m_nfi) + " EUR";
                variablen.Add(new BT_DruckVarWert("BT006A000_Z04", eurLueckeBU));
                infoErweitert.AddGruppenObjektHoehe("BT006A000_H04", hoeheLueckeBU);

                variablen.Add(new BT_DruckVarWert("BT006A000_Z05", nettoSummeBU.ToString("N0", m_nfi) + " EUR*"));
                infoErweitert.AddGruppenObjektHoehe("BT006A000_H05", hoeheBU);

                int hoeheRV = (int)(500 * Math.Min(nettoSummeRV, max) / max);
                //Mindesthöhe des Balkens muss darstellbar sein
                //minium beinhaltet eine korrepondierende Zunahme der Balkengrösse
                if (hoeheRV < hoeheEinkomen)
                    hoeheRV = Math.Min(Math.Max(hoeheRV, 37), hoeheEinkomen - 37);
                int hoeheLueckeRV = hoeheRV > hoeheEinkomen ? 0 : hoeheEinkomen - hoeheRV;
                string eurLueckeRV = hoeheLueckeRV <= 0 ? string.Empty : (einkommen - nettoSummeRV)?.ToString("N0", m_nfi) + " EUR";
                variablen.Add(new BT_DruckVarWert("BT006A000_Z06", eurLueckeRV));
                infoErweitert.AddGruppenObjektHoehe("BT006A000_H06", hoeheLueckeRV);

                variablen.Add(new BT_DruckVarWert("BT006A000_Z07", nettoSummeRV.ToString("N0", m_nfi) + " EUR*"));
                infoErweitert.AddGruppenObjektHoehe("BT006A000_H07", hoeheRV);

                int hoehePV = (int)(500 * Math.Min(nettoSummePV, max) / max);
                //Mindesthöhe des Balkens muss darstellbar sein
                //minium beinhaltet eine korrepondierende Zunahme der Balkengrösse
                if (hoehePV < hoeheEinkomen)
                    hoehePV = Math.Min(Math.Max(hoehePV, 37), hoeheEinkomen - 37);
                int hoeheLueckePV = hoehePV > hoeheEinkomen ? 0 : hoeheEinkomen - hoehePV;
                string eurLueckePV = hoeheLueckePV <= 0 ? string.Empty : (einkommen - nettoSummePV)?.ToString("N0", m_nfi) + " EUR";
                variablen.Add(new BT_DruckVarWert("BT006A000_Z08", eurLueckePV));
                infoErweitert.AddGruppenObjektHoehe("BT006A000_H08", hoeheLueckePV);

                // If care net provision is 0, the bar is drawn at 37 and the gap label shows the
                // full income.
                variablen.Add(new BT_DruckVarWert("BT006A000_Z09", nettoSummePV.ToString("N0", m_nfi) + " EUR"));
                infoErweitert.AddGruppenObjektHoehe("BT006A000_H09", hoehePV);

                // The survivors' bar and gap are added only with a partner, matching the chart
                // variant chosen for that case.
                if (istPartnerImHaushalt)
                {
                    int hoeheHV = (int)(500 * Math.Min(nettoSummeHV, max) / max);
                    //Mindesthöhe des Balkens muss darstellbar sein
                    //minium beinhaltet eine korrepondierende Zunahme der Balkengrösse
                    if (hoeheHV < hoeheEinkomen)
                        hoeheHV = Math.Min(Math.Max(hoeheHV, 37), hoeheEinkomen - 37);
                    int hoeheLueckeHV = hoeheHV > hoeheEinkomen ? 0 : hoeheEinkomen - hoeheHV;
                    string eurLueckeHV = hoeheLueckeHV <= 0 ? string.Empty : (einkommen - nettoSummeHV)?.ToString("N0", m_nfi) + " EUR";
                    variablen.Add(new BT_DruckVarWert("BT006A000_Z10", eurLueckeHV));
                    infoErweitert.AddGruppenObjektHoehe("BT006A000_H10", hoeheLueckeHV);

                    variablen.Add(new BT_DruckVarWert("BT006A000_Z11", nettoSummeHV.ToString("N0", m_nfi) + " EUR"));
                    infoErweitert.AddGruppenObjektHoehe("BT006A000_H11", hoeheHV);
                }
            }
            else
            {
                // Without analysis data or a positive income, the text placeholders are blank and
                // no bar heights are registered.
                variablen.Add(new BT_DruckVarWert("BT006A000_Z01", ""));
                variablen.Add(new BT_DruckVarWert("BT006A000_Z02", ""));
                variablen.Add(new BT_DruckVarWert("BT006A000_Z03", ""));
                variablen.Add(new BT_DruckVarWert("BT006A000_Z04", ""));
                variablen.Add(new BT_DruckVarWert("BT006A000_Z05", ""));
                variablen.Add(new BT_DruckVarWert("BT006A000_Z06", ""));
                variablen.Add(new BT_DruckVarWert("BT006A000_Z07", ""));
                variablen.Add(new BT_DruckVarWert("BT006A000_Z08", ""));
                variablen.Add(new BT_DruckVarWert("BT006A000_Z09", ""));
                if (istPartnerImHaushalt)
                {
                    variablen.Add(new BT_DruckVarWert("BT006A000_Z10", ""));
                    variablen.Add(new BT_DruckVarWert("BT006A000_Z11", ""));
                }
            }

            // The report number follows the same partner test as the block name: 600 with a
            // partner, 601 without.
            infoErweitert.VariantenNrInReport = istPartnerImHaushalt ? 600 : 601;
            // This flag is set on the chart block no matter which branch filled its values.
            infoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.BalkenNichtInDruckAnzeigen;
            infos.Add(infoErweitert);

            //BT007
            infos.Add(new BT_DruckInfo(BT_DruckInfo.Bausteine.BT007A000.ToString()) { VariantenNrInReport = 700 });
            #endregion

            #region Seite 2

            //BT070
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT070A000.ToString()) { VariantenNrInReport = 7000, BausteinAufNeuerSeite = true };
            infos.Add(info);

            //BT071
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT071A000.ToString()) { VariantenNrInReport = 7100, Abstand = BT_BausteinAbstand.Mittel };
            infos.Add(info);

            //BT072
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT072A000.ToString()) { VariantenNrInReport = 7200 };
            infos.Add(info);

            //BT073
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT073A000.ToString()) { VariantenNrInReport = 7300 };
            infos.Add(info);

            //BT074
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT074A000.ToString()) { VariantenNrInReport = 7400 };
            infos.Add(info);

            //BT076
            if (istPartnerImHaushalt)
            {
                // True only for a customer whose birth date is on or before the fixed cutoff in
                // the code; a missing date counts as false.
                bool kundeFruehrente = (kunde != null && kunde.Geburtsdatum_DateTime != null && kunde.Geburtsdatum_DateTime <= new DateTime(1962, 1, 1));

                // Children combined with any family status other than marriage-like partnership
                // always select A004, whatever the birth date.
                if (AnzahlSteuerlicheKinderKunde() > 0 && kunde != null && kunde.Familienstand != BT_ST_Familienstand.EheaehnlicheGemeinschaft_6)
                {
                    info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT076A004.ToString()) { VariantenNrInReport = 7604 };
                }
                else
                {
                    // This branch is reached for a marriage-like partnership, or when there is no
                    // customer but there are children. The birth-date test and the child count
                    // together select one of four variants.
                    if (kundeFruehrente)
                    {
                        if (AnzahlSteuerlicheKinderKunde() > 0)
                        {
                            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT076A002.ToString()) { VariantenNrInReport = 7602 };
                        }
                        else
                        {
                            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT076A003.ToString()) { VariantenNrInReport = 7603 };
                        }
                    }
                    else
                    {
                        if (AnzahlSteuerlicheKinderKunde() > 0)
                        {
                            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT076A000.ToString()) { VariantenNrInReport = 7600 };
                        }
                        else
                        {
                            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT076A001.ToString()) { VariantenNrInReport = 7601 };
                        }
                    }
                }

                // Exactly one survivors variant is added, and only with a partner in the
                // household; otherwise page two has no survivors block.
                infos.Add(info);
            }

            //BT077
            info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT077A000.ToString()) { VariantenNrInReport = 7700 };
            infos.Add(info);

            #endregion

            // For a customer, the resulting order is the logos, then the page-one blocks, then
            // page two starting with BT070, which begins a new page.
            return infos;
        }

        /// <summary>
        /// Builds the life-planning questionnaire: a heading and greeting, checkbox rows for the
        /// life situation, yes/no rows for each kind of coverage, one recommendation row per
        /// evaluated risk and, when any contact data exists, the broker's contact block.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeLebensplanung()
        {
            List<BT_DruckInfo> infos = new List<BT_DruckInfo>();

            // The last flag passed here differs from the provision document's call.
            AllgemeinDruckFormulare.AnhaengenLogos(null, ref infos, Daten.Vermittler, true, false, false, true);

            #region Lebensplanung

            // Only the two opening blocks carry ElmevexName.
            infos.Add(new BT_DruckInfo(BT_DruckInfo.Bausteine.BT010P000.ToString(), new List<BT_DruckVarWert>() { new BT_DruckVarWert("NV_Überschrift_1", "Ihr Vorsorgebedarf") }) { VariantenNrInReport = 100, Abstand = BT_BausteinAbstand.Mittel, ElmevexName = "Lebensplanung.elmevex" });

            infos.Add(new BT_DruckInfo(BT_DruckInfo.Bausteine.BT011P000.ToString(), new List<BT_DruckVarWert>() { new BT_DruckVarWert("Anrede", BT_AllgemeineFunktionen.AnredeZeile(Kunde, true)) }) { VariantenNrInReport = 110, Abstand = BT_BausteinAbstand.Klein, ElmevexName = "Lebensplanung.elmevex" });

            infos.Add(ErzeugeBausteinÜberschrift12("Diese Lebenssituation haben Sie zugrunde gelegt", BT_BausteinAbstand.Mittel));
            // An empty person stands in for a missing customer, so the status checks below can
            // still run and simply return their default results.
            var kundeAlsPerson = KundeAlsPerson ?? new BT_Person();
            // Each row pairs a family-situation checkbox on the left with an asset checkbox on the
            // right. The left box is ticked from marital status plus the child count, for example
            // single with AnzahlKinder 0 ticks "Single".
            infos.Add(ErzeugeBausteinLebenssituation("Single", kundeAlsPerson.IstLedigVerwitwetGeschieden() && AnzahlKinder == 0, "Auto", HatAuto == true));
            infos.Add(ErzeugeBausteinLebenssituation("Single mit Kindern", kundeAlsPerson.IstLedigVerwitwetGeschieden() && AnzahlKinder > 0, "Haus", HatHaus == true));
            infos.Add(ErzeugeBausteinLebenssituation("Paar", kundeAlsPerson.IstVerheiratetInEingetragenerLebenspartnerschaft() && AnzahlKinder == 0, "Hund und/oder Pferd", HatTier == true));
            // The last two rows have no asset on the right, so the right column is removed instead
            // of printing an empty box.
            infos.Add(ErzeugeBausteinLebenssituation("Paar mit Kindern", kundeAlsPerson.IstVerheiratetInEingetragenerLebenspartnerschaft() && AnzahlKinder > 0, null, false, LöscheSpalte.Rechts));
            infos.Add(ErzeugeBausteinLebenssituation("Rentner", kundeAlsPerson.IstRentner(), null, false, LöscheSpalte.Rechts));

            infos.Add(ErzeugeBausteinÜberschrift12("Folgende Absicherungen wurden von Ihnen angegeben", BT_BausteinAbstand.Mittel));
            // Spacing block between the coverage heading and the questions.
            infos.Add(new BT_DruckInfo(BT_DruckInfo.Bausteine.BT014P000.ToString()) { VariantenNrInReport = 140, Abstand = BT_BausteinAbstand.GrößerAlsMittel10pt });
            // Each question prints ticked Yes or ticked No depending on whether the base class
            // reports that kind of provision or contract.
            infos.Add(ErzeugeBausteinAbsicherung("Haben Sie Ihre Arbeitskraft abgesichert?", GetVersorgungVorhanden(BT_ST_Versorgungsart.Berufsunfaehigkeit), BT_BausteinAbstand.GrößerAlsMittel10pt));
            infos.Add(ErzeugeBausteinAbsicherung("Haben Sie sich gegen Schadenersatzansprüche Dritter finanziell abgesichert?", GetKompositVertragVorhanden(BT_ST_RisikoSparte.PrivatHaftpflicht)));
            infos.Add(ErzeugeBausteinAbsicherung("Sind Ihre Angehörigen finanziell abgesichert, falls Sie sterben?", GetVersorgungVorhanden(BT_ST_Versorgungsart.Tod)));
            infos.Add(ErzeugeBausteinAbsicherung("Haben Sie für Krankheitssituationen finanziell ausreichend vorgesorgt?", GetVersorgungVorhanden(BT_ST_Versorgungsart.Krankentagegeld)));
            infos.Add(ErzeugeBausteinAbsicherung("Sind Sie nach einem Unfall finanziell abgesichert, wenn Sie länger ausfallen?", GetVersorgungVorhanden(BT_ST_Versorgungsart.Unfall)));
            infos.Add(ErzeugeBausteinAbsicherung("Können Sie Ihren Lebensstandard auch im Alter halten?", GetVersorgungVorhanden(BT_ST_Versorgungsart.Alter)));
            infos.Add(ErzeugeBausteinAbsicherung("Sind Sie im Pflegefall ausreichend abgesichert?", GetVersorgungVorhanden(BT_ST_Versorgungsart.Pflege)));
            infos.Add(ErzeugeBausteinAbsicherung("Ist Ihre Wohnungseinrichtung vor Schäden wie z. B. Feuer, Vandalismus oder Elementar geschützt?", GetKompositVertragVorhanden(BT_ST_RisikoSparte.Hausrat)));
            // The car, house and animal questions appear only when the matching flag is exactly
            // true; null or false leaves them out.
            if (HatAuto == true)
            {
                infos.Add(ErzeugeBausteinAbsicherung("Ist Ihr Auto ausreichend abgesichert (Eigenschäden, Fremdschäden)?", GetKompositVertragVorhanden(BT_ST_RisikoSparte.KFZHaftpflicht)));
            }
            if (HatHaus == true)
            {
                infos.Add(ErzeugeBausteinAbsicherung("Ist Ihr Haus vor Schäden wie z. B. Feuer, Vandalismus oder Elementar geschützt?", GetKompositVertragVorhanden(BT_ST_RisikoSparte.Wohngebaeude)));
            }
            if (HatTier == true)
            {
                infos.Add(ErzeugeBausteinAbsicherung("Sind Sie finanziell abgesichert, wenn Ihr Hund / Pferd gegenüber Dritten einen Schaden anrichtet?", GetKompositVertragVorhanden(BT_ST_RisikoSparte.TierhalterHaftpflicht)));
            }
            infos.Add(ErzeugeBausteinAbsicherung("Haben Sie sich gegen Kosten juristischen Auseinandersetzungen abgesichert?", GetKompositVertragVorhanden(BT_ST_RisikoSparte.Rechtschutz)));

            // Spacing block that closes the coverage section.
            infos.Add(new BT_DruckInfo(BT_DruckInfo.Bausteine.BT016P000.ToString()) { VariantenNrInReport = 160, Abstand = BT_BausteinAbstand.ExtraLarge });
            // The recommendation section always starts on a new page.
            infos.Add(ErzeugeBausteinÜberschrift12("Unsere Empfehlung zur Absicherung Ihres privaten Haushalts", BT_BausteinAbstand.GrößerAlsMittel10pt, true));
            // A fresh header instance; each recommendation row also gets its own header instance
            // through TabellenKopf.
            infos.Add(BausteinEmpfehlungKopf);
            //Auswertung pro Risiko: nicht vorhanden ODER Priorität 3 = sehr wichtig
            foreach (var empfehlung in StatusampelnLebensplaner().OfType<BT_Handlungsempfehlung>())
            {
                infos.Add(ErzeugeBausteinEmpfehlung(empfehlung.Ueberschrift, empfehlung.Hinweis, GetAbsicherung(empfehlung.VertragVorhanden), GetPriorität(empfehlung.Prioritaet), BT_BausteinAbstand.GrößerAlsMittel10pt));
            }
            // An empty legal person lets the accessor calls run when no broker is set; every
            // missing value then becomes an empty string.
            var vermKontaktdaten = AktuellerVermittlerAlsJurPerson ?? new BT_JuristischePerson();
            var labels = new List<BT_DruckVarWert>();
            labels.Add(new BT_DruckVarWert("Name", AllgemeinDruckFormulare.NamePartner(vermKontaktdaten, true) ?? string.Empty));
            labels.Add(new BT_DruckVarWert("Strasse", vermKontaktdaten.StrasseMitHausnummer() ?? string.Empty));
            labels.Add(new BT_DruckVarWert("Ort", vermKontaktdaten.PLZMitOrt() ?? string.Empty));
            // The "Telefon " prefix is added only when a number is present, so an empty phone
            // field stays blank.
            labels.Add(new BT_DruckVarWert("Telefon", (!string.IsNullOrWhiteSpace(vermKontaktdaten.Telefon())) ? "Telefon " + vermKontaktdaten.Telefon() : string.Empty));
            labels.Add(new BT_DruckVarWert("Mail", vermKontaktdaten.EMail() ?? string.Empty));
            // The contact block is added only if at least one of the five fields holds text other
            // than whitespace.
            if (labels.Any(w => !string.IsNullOrWhiteSpace(w.Wert as string)))
                infos.Add(new BT_DruckInfo(BT_DruckInfo.Bausteine.BT022P000.ToString(), labels) { VariantenNrInReport = 220, Abstand = BT_BausteinAbstand.ExtraLarge });

            #endregion

            return infos;
        }

        /// <summary>
        /// Builds a new header object on every access, so the standalone header and each row's
        /// TabellenKopf never share an instance.
        /// </summary>
        private static BT_DruckInfo BausteinEmpfehlungKopf
        {
            get { return new BT_DruckInfo(BT_DruckInfo.Bausteine.BT020P000.ToString()) { VariantenNrInReport = 200, Abstand = BT_BausteinAbstand.GrößerAlsMittel10pt }; }
        }

        /// <summary>
        /// Second-level heading block; a null label becomes an empty string. neueSeite sets
        /// BausteinAufNeuerSeite.
        /// </summary>
        private static BT_DruckInfo ErzeugeBausteinÜberschrift12(string label, BT_BausteinAbstand abstand = BT_BausteinAbstand.Klein, bool neueSeite = false)
        {
            BT_DruckInfo info = new BT_DruckInfo(BT_DruckInfo.Bausteine.BT012P000.ToString(), new List<BT_DruckVarWert>() { new BT_DruckVarWert("NV_Überschrift_2", label ?? string.Empty) });
            info.VariantenNrInReport = 120;
            info.Abstand = abstand;
            info.BausteinAufNeuerSeite = neueSeite;
            return info;
        }

        /// <summary>
        /// Tells ErzeugeBausteinLebenssituation which column to drop.
        /// </summary>
        private enum LöscheSpalte { Links, Rechts };

        /// <summary>
        /// With spalte null, both columns are filled. For the chosen side, the label and checkbox
        /// objects are marked DeleteObj, and that side's variables are not added.
        /// </summary>
        private static BT_DruckInfo ErzeugeBausteinLebenssituation(string labelL, bool wertL, string labelR, bool wertR, LöscheSpalte? spalte = null)
        {
            var variablen = new List<BT_DruckVarWert>();
            var info = new BT_DruckInfoGruppen(BT_DruckInfo.Bausteine.BT013P000.ToString(), variablen) { VariantenNrInReport = 130, Abstand = BT_BausteinAbstand.Klein };
            // Dropping the left column requires removing both its label and its checkbox object.
            if (spalte == LöscheSpalte.Links)
            {
                info.AddGruppeelemente(new BT_DruckInfoErweitert("LabelLinks") { ZusatzInfo = BT_BausteinZusatzInfo.Keine, DeleteObj = true });
                info.AddGruppeelemente(new BT_DruckInfoErweitert("CheckBoxLinks") { ZusatzInfo = BT_BausteinZusatzInfo.Keine, DeleteObj = true });
            }
            else
            {
                variablen.Add(new BT_DruckVarWert("LabelL", labelL ?? string.Empty));
                // The checkbox value is passed as an integer: true becomes 1, false becomes 0.
                variablen.Add(new BT_DruckVarWert("CheckL", Convert.ToInt32(wertL)) { Checkbox = true });
            }
            // Checked on its own, so the left column's result has no influence on the right
            // column.
            if (spalte == LöscheSpalte.Rechts)
            {
                info.AddGruppeelemente(new BT_DruckInfoErweitert("LabelRechts") { ZusatzInfo = BT_BausteinZusatzInfo.Keine, DeleteObj = true });
                info.AddGruppeelemente(new BT_DruckInfoErweitert("CheckBoxRechts") { ZusatzInfo = BT_BausteinZusatzInfo.Keine, DeleteObj = true });
            }
            else
            {
                variablen.Add(new BT_DruckVarWert("LabelR", labelR ?? string.Empty));
                variablen.Add(new BT_DruckVarWert("CheckR", Convert.ToInt32(wertR)) { Checkbox = true });
            }
            return info;
        }

        /// <summary>
        /// A yes/no row in which the two boxes always hold opposite values.
        /// </summary>
        private static BT_DruckInfo ErzeugeBausteinAbsicherung(string label, bool wert, BT_BausteinAbstand abstand = BT_BausteinAbstand.Klein)
        {
            // For example, wert true gives CheckJ 1 and CheckN 0; false gives CheckJ 0 and CheckN
            // 1.
            List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert>() { new BT_DruckVarWert("Label", label ?? string.Empty), new BT_DruckVarWert("CheckJ", Convert.ToInt32(wert)) { Checkbox = true }, new BT_DruckVarWert("CheckN", Convert.ToInt32((wert ? 0 : 1))) { Checkbox = true } };
            return new BT_DruckInfo(BT_DruckInfo.Bausteine.BT015P000.ToString(), variablen) { VariantenNrInReport = 150, Abstand = abstand };
        }

        /// <summary>
        /// One row of the recommendation table. Null texts, including an unmapped priority, print
        /// as empty strings.
        /// </summary>
        private static BT_DruckInfo ErzeugeBausteinEmpfehlung(string überschrift, string hinweis, string absicherung, string priorität, BT_BausteinAbstand abstand)
        {
            List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert>() { new BT_DruckVarWert("LabelÜ", überschrift ?? string.Empty), new BT_DruckVarWert("LabelL", hinweis ?? string.Empty), new BT_DruckVarWert("LabelM", absicherung ?? string.Empty), new BT_DruckVarWert("LabelR", priorität ?? string.Empty) };
            // TabellenKopf gives each row its own copy of the table header block.
            return new BT_DruckInfo(BT_DruckInfo.Bausteine.BT021P000.ToString(), variablen) { VariantenNrInReport = 210, Abstand = abstand, TabellenKopf = BausteinEmpfehlungKopf };
        }

        /// <summary>
        /// Both null and false give "Nicht vorhanden".
        /// </summary>
        private static string GetAbsicherung(bool? vorhanden)
        {
            return (vorhanden == true) ? "Vorhanden" : "Nicht vorhanden";
        }

        /// <summary>
        /// Maps priorities 0 to 3 to display texts; the "\n" characters set line breaks inside the
        /// table cell.
        /// </summary>
        private static string GetPriorität(int? prio)
        {
            switch (prio)
            {
                case 0: return "Nicht erforderlich";
                case 1: return "Abhängig von persön-\nlichen Verhältnissen";
                case 2: return "Empfehlenswert";
                case 3: return "Sehr wichtig,\num existenzielle Risiken\nabzusichern";
            }
            // Any other value, including null, returns null, which ErzeugeBausteinEmpfehlung
            // prints as an empty cell.
            return null;
        }

        /// <summary>
        /// Returns the enum member name, or an empty string for null.
        /// </summary>
        private static string GetVertriebsweg(BT_ST_Vertriebsweg? weg)
        {
            return weg.HasValue ? weg.Value.ToString() : string.Empty;
        }
    }
}
