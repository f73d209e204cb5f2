/*
 * Computes the gross, net, payout and contribution figures that compare an employee's situation in
 * three states: the current state (Ist), a salary top-up (Gehalt+), and a new company pension
 * (BAV) for a chosen variant. Init gathers the insured person, the partner analysis data, the
 * income for the tax year, the desired contract with its life product, and three net histories
 * with their entries for the tax year and payment mode. Each lazily loaded property runs Init on
 * its first read, so the other methods all work from this one cached snapshot. The Get methods
 * build on each other: contribution and VWL helpers feed the gross and net figures, which in turn
 * feed the payout, subsidy quota and saving calculations.
 */
using System;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.SteuerRechner;


namespace SYRIVO.Net.BL.BavBasis
{
    //---------------------------------------------------------------------------------
    // Die Helferklasse für den Analyse Assi. 
    //---------------------------------------------------------------------------------
    public class BT_BavAnalyseHelper : BT_BavBasis
    {
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Neue Instanz
        /// </summary>
        //---------------------------------------------------------------------------------
        public BT_BavAnalyseHelper (BT_Geschaeftsvorgang daten, int? bavVariante = null) : base (daten)
        {
            // Starts uninitialized, so nothing is loaded in the constructor; the first read of any
            // data property triggers Init.
            InitErfolgt = false;
            // The variant, which may be null, is handed unchanged to GetGewuenschterBavVertrag in
            // Init, which then picks the desired contract.
            BavVariante = bavVariante;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Init
        /// </summary>
        //---------------------------------------------------------------------------------
        private bool InitErfolgt
        {
            // Set to true at the start of Init and never reset in this class. After the first load
            // the properties keep returning the cached values until Init is called again
            // explicitly.
            get;
            set;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Variante der gewünschten BAV
        /// </summary>
        //---------------------------------------------------------------------------------
        private int? BavVariante
        {
            // Read only by Init; the setter is private and used only in the constructor, so the
            // variant is fixed for the lifetime of the instance.
            get;
            set;
        }

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Versicherte Person (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_Person m_person;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Einkommen der Person im Steuerjahr (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_Einkommen m_einkommen;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Analysedaten des Partners (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_AnalysePartnerDaten m_analysePartnerDaten;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Nettoverlauf ohne Versorgung (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_NettoVerlauf m_nettoVerlaufIst;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Nettoverlauf mit Gehalt+ (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_NettoVerlauf m_nettoVerlaufGehaltPlus;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Nettoverlauf mit neuer BAV (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_NettoVerlauf m_nettoVerlaufNeueBav;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Netto-Eintrag ohne Versorgung (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_Verlaufseintrag m_nettoIst;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Netto-Eintrag mit Gehalt+ (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_Verlaufseintrag m_nettoGehaltPlus;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Netto-Eintrag mit neuer BAV (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_Verlaufseintrag m_nettoNeueBav;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Gewünschter BAV-Vertrag (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_GewuenschterBavVertrag m_neueBav;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Leben-Produkt der neuen BAV (Initialisierung wenn nötig)
        /// </summary>
        //---------------------------------------------------------------------------------
        private BT_Produkt m_neuesLebenProdukt;
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_AnalysePartnerDaten AnalysePartnerDaten
        {
            get
            {
                // This is the lazy loading shared by all data properties. The first read runs
                // Init, which fills the backing fields in one pass. After that the field is
                // returned as it is, including null when Init stopped early before reaching it.
                if (!InitErfolgt)
                {
                    Init();
                } return m_analysePartnerDaten;
            }
            // The private setters write straight to the backing field without the Init check. This
            // lets Init store its results while it is still running.
            private set
            {
                m_analysePartnerDaten = value;
            }
        }
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_Person Person
        {
            get
            {
                if (!InitErfolgt)
                {
                    Init();
                } return m_person;
            }
            private set
            {
                m_person = value;
            }
        }
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_Einkommen Einkommen
        {
            get
            {
                if (!InitErfolgt)
                {
                    Init();
                } return m_einkommen;
            }
            private set
            {
                m_einkommen = value;
            }
        }
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_NettoVerlauf NettoVerlaufIst
        {
            get
            {
                if (!InitErfolgt)
                {
                    Init();
                } return m_nettoVerlaufIst;
            }
            private set
            {
                m_nettoVerlaufIst = value;
            }
        }
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_NettoVerlauf NettoVerlaufGehaltPlus
        {
            get
            {
                if (!InitErfolgt)
                {
                    Init();
                } return m_nettoVerlaufGehaltPlus;
            }
            private set
            {
                m_nettoVerlaufGehaltPlus = value;
            }
        }
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_NettoVerlauf NettoVerlaufNeueBav
        {
            get
            {
                if (!InitErfolgt)
                {
                    Init();
                } return m_nettoVerlaufNeueBav;
            }
            private set
            {
                m_nettoVerlaufNeueBav = value;
            }
        }
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_Verlaufseintrag NettoIst
        {
            get
            {
                if (!InitErfolgt)
                {
                    Init();
                } return m_nettoIst;
            }
            private set
            {
                m_nettoIst = value;
            }
        }
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_Verlaufseintrag NettoGehaltPlus
        {
            get
            {
                if (!InitErfolgt)
                {
                    Init();
                } return m_nettoGehaltPlus;
            }
            private set
            {
                m_nettoGehaltPlus = value;
            }
        }
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_Verlaufseintrag NettoNeueBav
        {
            get
            {
                if (!InitErfolgt)
                {
                    Init();
                } return m_nettoNeueBav;
            }
            private set
            {
                m_nettoNeueBav = value;
            }
        }
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_GewuenschterBavVertrag NeueBav
        {
            get
            {
                if (!InitErfolgt)
                {
                    Init();
                } return m_neueBav;
            }
            private set
            {
                m_neueBav = value;
            }
        }
        //---------------------------------------------------------------------------------
        // Lese Properties
        //---------------------------------------------------------------------------------
        public BT_Produkt NeuesLebenProdukt
        {
            get
            {
                if (!InitErfolgt)
                {
                    Init();
                } return m_neuesLebenProdukt;
            }
            private set
            {
                m_neuesLebenProdukt = value;
            }
        }
        //--------------------------------------------------------------------------------
        /// <summary>
        /// Setzt alle Felder neu!
        /// </summary>
        //--------------------------------------------------------------------------------
        public void Init()
        {
            // The flag must be set before anything else. Init reads Person, AnalysePartnerDaten,
            // NeueBav and other properties through their getters, and with the flag still false
            // each of those reads would call Init again and recurse without end.
            InitErfolgt = true;
            // All results are cleared first, so a repeated call never mixes values from an earlier
            // load with the new one. Any early return below leaves the remaining fields null.
            Person = null;
            AnalysePartnerDaten = null;
            Einkommen = null;
            NettoVerlaufIst = null;
            NettoVerlaufGehaltPlus = null;
            NettoVerlaufNeueBav = null;
            NettoIst = null;
            NettoGehaltPlus = null;
            NettoNeueBav = null;
            NeueBav = null;
            NeuesLebenProdukt = null;

            // The person comes from VP1 applied to BavElementarProdukt(). Without a person nothing
            // else can be derived, so all other properties stay null.
            Person = VP1(BavElementarProdukt ());

            if (Person == null)
            {
                return;
            }

            // The partner analysis data may be null; the contract lookup below and the
            // existing-contract sums further down check for that.
            AnalysePartnerDaten = Person.GetAnalysePartnerDaten ();

            // The tax year selects both the income record and the entry inside each net history.
            // Without it Init stops, leaving income, contract, product and all net values null.
            int? steuerJahr = Person.GetSteuerJahr ();
            if (!steuerJahr.HasValue)
            {
                return;
            }
            // Only the first income object for the tax year is kept. An empty result leaves
            // Einkommen null, which is checked before any net entry is built.
            Einkommen = Person.AbfrageEinkommenObjekte (steuerJahr, true).FirstOrDefault();

            BT_ST_VorgabeAnalyse? vorgabeArt = null;
            if (AnalysePartnerDaten != null)
            {
                // The desired contract for the chosen variant is looked up only when partner data
                // exist; otherwise NeueBav stays null until the fallback at the end of Init.
                NeueBav = AnalysePartnerDaten.GetGewuenschterBavVertrag(BavVariante);
            }
            string lebensProduktId = null;
            // When there is no contract, or the contract has no sales product, the life product is
            // taken from the inherited LebenProdukt instead. The product ID stays null if that is
            // null as well.
            if (NeueBav == null || NeueBav.Verkaufprodukt.FirstOrDefault() == null)
            {
                NeuesLebenProdukt = LebenProdukt;
                if (NeuesLebenProdukt != null)
                {
                    lebensProduktId = NeuesLebenProdukt.ID;
                }
            }
            else 
            {
                // Otherwise the first life product of the contract is used, and its ID selects the
                // net history of the new BAV further down.
                NeuesLebenProdukt = NeueBav.AbfrageLebenProdukt().First();
                lebensProduktId = NeuesLebenProdukt.ID;
            }
            // The payment mode of the tax view, together with the tax year, addresses a single
            // entry inside each net history; without it no net values are built.
            BT_ST_Zahlungsweise? zahlungsweise = Person.GetSteuerBetrachtungsweise();
            if (!zahlungsweise.HasValue)
            {
                return;
            }
            // The history without pension is the baseline. If it or the income is missing, no net
            // entries are built at all.
            NettoVerlaufIst = AnalyseDaten.GetNettoVerlaufOhneVersorgung();
            if (Einkommen == null || NettoVerlaufIst == null)
            {
                return;
            }

            // The Ist entry is the reference for every before/after comparison; without it neither
            // the Gehalt+ values nor the new-BAV values are computed.
            NettoIst = NettoVerlaufIst.GetVerlaufseintrag(zahlungsweise.Value, steuerJahr.Value);
            if (NettoIst == null)
            {
                return;
            }

            // Gehalt+ is optional. A missing history just leaves NettoGehaltPlus null, and many
            // methods below switch their formula on that null.
            NettoVerlaufGehaltPlus = AnalyseDaten.GetNettoVerlaufGehaltPlus();
            if (NettoVerlaufGehaltPlus != null)
            {
                NettoGehaltPlus = NettoVerlaufGehaltPlus.GetVerlaufseintrag(zahlungsweise.Value, steuerJahr.Value);
            }

            // Without a life product ID there is no history for the new BAV, so Init stops here
            // with NettoVerlaufNeueBav and NettoNeueBav null.
            if (String.IsNullOrWhiteSpace(lebensProduktId))
            {
                return;
            }
            // The new-BAV history is requested with the GehaltPlus attribute only when a Gehalt+
            // entry was found, so in that case the new BAV is calculated on top of the top-up.
            // Otherwise a null attribute is passed.
            BT_ST_NettoVerlaufAttribut? attribut = null;
            if (NettoGehaltPlus != null)
            {
                attribut = BT_ST_NettoVerlaufAttribut.GehaltPlus;
            }
            NettoVerlaufNeueBav = AnalyseDaten.GetNettoVerlauf(lebensProduktId, attribut);
            if (NettoVerlaufNeueBav != null)
            {
                NettoNeueBav = NettoVerlaufNeueBav.GetVerlaufseintrag(zahlungsweise.Value, steuerJahr.Value);
            }

            // When no desired contract existed but a net entry for the new BAV could still be
            // computed, a contract is created from TAA.Verkaufsprodukt so that the contribution
            // methods have a NeueBav to read. vorgabeArt is still null at this point.
            if (NeueBav == null && NettoNeueBav != null)
            {
                NeueBav = new BT_GewuenschterBavVertrag{Verkaufprodukt = TAA.Verkaufsprodukt, VorgabeArt = vorgabeArt};
                // If the life product carries an employer VWL contribution, the created contract
                // is set to use the contribution including VWL. While the contract has no AVWL
                // contribution, this also meets the contract branch of the checks in
                // GetVwlAgUmgewandelt and GetVwlUmgewandelt.
                if (NeuesLebenProdukt != null && NeuesLebenProdukt.GetBavVwlAg() > 0)
                {
                    NeueBav.VwlVerwenden = BT_ST_VwlVerwenden.BeitragInklVwl;
                }
            }
        }

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Die Abfrage ist Steuerrechner unabhängig, da hier die grundsätzliche Entscheidung 
        /// im NetAssi getroffen wird.
        /// Und zwar PK vs. PF und Direktversicherung.
        /// </summary>
        //---------------------------------------------------------------------------------
        public BT_ST_Durchfuehrungsweg? GetDurchfuehrungsweg()
        {
            BT_ST_Durchfuehrungsweg? dfw = null;
            // The contract's own implementation path wins whenever it has a value. Only then is
            // the life product asked, and the result is null when neither of them provides one.
            if (NeueBav != null)
            {
                dfw = NeueBav.GetDurchfuehrungsweg();
                if (dfw.HasValue)
                {
                    return dfw;
                }
            }
            if (NeuesLebenProdukt != null)
            {
                dfw = NeuesLebenProdukt.GetDurchfuehrungsweg();
            }
            return dfw;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Durchführungsweg Textausgabe
        /// </summary>
        //---------------------------------------------------------------------------------
        public string GetDurchfuehrungswegTxt()
        {
            BT_ST_Durchfuehrungsweg? dfw = GetDurchfuehrungsweg();
            // Only Unterstuetzungskasse gets a spelled-out label; any other value is shown by its
            // enum name. Null stays null, so callers can tell that no path is known.
            if (dfw == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse)
            {
                return "Unterstützungskasse";
            }
            if (dfw.HasValue)
            {
                return dfw.Value.ToString();
            }
            return null;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Die Abfrage ist Steuerrechner unabhängig, da hier die grundsätzliche Entscheidung 
        /// im NetAssi getroffen wird.
        /// Und zwar Standard vs. Optimiert.
        /// </summary>
        //---------------------------------------------------------------------------------
        public BT_ST_Finanzierungsform? GetFinanzierungsform()
        {
            BT_ST_Finanzierungsform? ff = null;
            // Uses the same precedence as GetDurchfuehrungsweg: first the contract's financing
            // form, then the BAV data of the life product, otherwise null.
            if (NeueBav != null)
            {
                ff = NeueBav.GetFinanzierungsform();
                if (ff.HasValue)
                {
                    return ff;
                }
            }
            if (NeuesLebenProdukt != null && NeuesLebenProdukt.BAV != null)
            {
                ff = NeuesLebenProdukt.BAV.Finanzierungsform;
            }
            return ff;
        }



        //---------------------------------------------------------------------------------
        /// <summary>
        /// Betrachtungszeitpunkt: Ist, mit Gehalt+ oder mit neuer BAV.
        /// </summary>
        //---------------------------------------------------------------------------------
        public enum BT_VorNach
        {
            /// <summary>
            /// GetNettoObjekt and GetNettoVerlauf map only Ist, GehaltPlus and Bav; GeaenderterBav
            /// and OhneBav fall to the default and give null there, so the net-based methods return
            /// 0 for them. Contribution methods that test only for Ist treat them like Bav, while
            /// those that test for Bav treat them like Ist.
            /// </summary>
            Ist, GehaltPlus, Bav,
            GeaenderterBav,
            OhneBav,
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Mit oder ohne bestehende BAV.
        /// </summary>
        //---------------------------------------------------------------------------------
        public enum BT_BestehendeBav
        {
            /// <summary>
            /// Chooses whether the contributions of existing BAV contracts from the partner
            /// analysis data are added to those of the new contract.
            /// </summary>
            MitBestehendeBav, OhneBestehendeBav
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Wandelt enum in Instanz und umgekehrt um.
        /// </summary>
        //---------------------------------------------------------------------------------
        public BT_Verlaufseintrag GetNettoObjekt (BT_VorNach vorNach)
        {
            // Maps a comparison state to the cached net entry of the tax year. A mapped state can
            // still give null when Init did not get that far.
            switch (vorNach)
            {
                case BT_VorNach.Ist:
                    return NettoIst;
                case BT_VorNach.Bav:
                    return NettoNeueBav;
                case BT_VorNach.GehaltPlus:
                    return NettoGehaltPlus;
                default:
                    return null;
            }
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Wandelt enum in Instanz und umgekehrt um.
        /// </summary>
        //---------------------------------------------------------------------------------
        public BT_NettoVerlauf GetNettoVerlauf (BT_VorNach vorNach)
        {
            // Uses the same mapping as GetNettoObjekt, but returns the whole net history, which
            // GetNettoPlusBavAn passes to the entry's net income calculation.
            switch (vorNach)
            {
                case BT_VorNach.Ist:
                    return NettoVerlaufIst;
                case BT_VorNach.Bav:
                    return NettoVerlaufNeueBav;
                case BT_VorNach.GehaltPlus:
                    return NettoVerlaufGehaltPlus;
                default:
                    return null;
            }
        }

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Das gesamte Brutto-Monatseinkommen vor/nach Gehalt+
        /// und vor/nach BAV ohne VWL
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBruttoOhneVwl(BT_VorNach vorNach)
        {
            // Without a Gehalt+ entry there is no Gehalt+ state, so that case gives 0 instead of
            // the plain salary.
            if (NettoGehaltPlus == null && vorNach == BT_VorNach.GehaltPlus)
            {
                return 0;
            }
            // Requires Einkommen to be loaded by Init; a missing monthly gross counts as 0.
            decimal brutto = Einkommen.Bruttomonatseinkommen ?? 0;

            // The new contract's employee share without VWL is added in the Gehalt+ state, and in
            // the Bav state when Gehalt+ exists, because there the gross is raised by the top-up.
            // Example: a gross of 3000 and an employee share of 150 give 3150; without Gehalt+ the
            // Bav state stays at 3000.
            if (vorNach == BT_VorNach.GehaltPlus
                || (NettoGehaltPlus != null
                    && vorNach == BT_VorNach.Bav))
            {
                decimal bavAnAgOhneVwl = GetBavAnOhneVwl(BT_BestehendeBav.OhneBestehendeBav, BT_VorNach.Bav);
                brutto += bavAnAgOhneVwl;
            }
            return brutto;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Das gesamte Brutto-Monatseinkommen vor/nach Gehalt+
        /// und vor/nach BAV mit VWL
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBruttoMitVwl(BT_VorNach vorNach)
        {
            decimal brutto = GetBruttoOhneVwl(vorNach);
            // The employer VWL share is added for every state except Ist with the VWL flagged as
            // newly granted, since in that case it does not exist yet before the change. A null
            // flag counts as not new. Example: 3000 plus 26.59 gives 3026.59.
            var vwl = Einkommen.VermoegenswirksameLeistung;
            if (vwl != null)
            {
                if (vwl.Arbeitgeberanteil.HasValue)
                {
                    if (vorNach != BT_VorNach.Ist || vwl.NeuGewaehrt != true)
                    {
                        brutto += vwl.Arbeitgeberanteil.Value;
                    }
                }
            }
            return brutto;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Das Brutto-Monatseinkommen ohne VWL zuzüglich
        /// des AG-Beitrags zur BAV inkl. VWL
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBruttoMitVwlUndAg(BT_VorNach vorNach)
        {
            // Unlike GetBruttoMitVwl, this adds the employer BAV contribution including converted
            // VWL and AVWL instead of the plain employer VWL share. For Ist only the existing
            // employer contributions are added.
            decimal brutto = GetBruttoOhneVwl(vorNach);
            decimal agBav = GetBavAgInklVwl(vorNach);
            return brutto + agBav;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Das gesamte Brutto-Monatseinkommen vor/nach BAV
        /// aus Abrechnungssicht
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetGesBruttoAbrechnung(BT_VorNach vorNach)
        {
            // In diesem Fall gibt es alle VWL zusätzlich zum Bruttogehalt.
            decimal vwlUmgewandelt = GetVwlAgUmgewandelt();
            decimal avwl = GetAvwl();

            // In the Bav state, any converted employer VWL or AVWL contribution means the VWL goes
            // into the contract, so the gross is taken without VWL. All other cases use the gross
            // including the employer VWL share.
            if (vorNach == BT_VorNach.Bav
                && (vwlUmgewandelt > 0 || avwl > 0))
            {
                return GetBruttoOhneVwl(BT_VorNach.Bav);
            }
            return GetBruttoMitVwl(vorNach);
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Das gesamte Netto-Monatseinkommen vor/nach BAV
        /// aus Abrechnungssicht
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetNettoAbrechnung(BT_VorNach vorNach)
        {
            // Only in the Bav state is the converted employer VWL deducted from the net plus
            // top-up. Example: a net of 2100 with 26 converted gives 2074; other states return the
            // net unchanged.
            decimal netto = GetNettoPlusBavAn(vorNach);
            decimal vwlAg = 0;
            if (vorNach == BT_VorNach.Bav)
            {
                vwlAg = GetVwlAgUmgewandelt();
            }
            return netto - vwlAg;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Diese Methode berechnet zunächst Das Nettoeinkommen 
        /// (auf Basis von Nettoeinkommen ohne Versorgung), muss also
        /// immer aus dem NAD-Algo aufgerufen werden.
        /// Wenn es neben dem Das Nettoeinkommen mit Versorgung
        /// auch ein Nettoeinkommen mit Gehalt+ gibt, dann addiert sich 
        /// der neue BAV-An-Beitrag zu Das Nettoeinkommen mit Gehalt+
        /// um den auszuzahlenden netto Betrag zu erhalten.
        /// Ist kein Gehalt+ vorhanden, so wird der an Versorgungsbeitrag
        /// zu Das Nettoeinkommen (ohne Versorgung) hinzuaddiert
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetNettoPlusBavAn(BT_VorNach vorNach)
        {
            // GeaenderterBav, OhneBav and any state whose entry was not built give 0 here rather
            // than failing.
            BT_Verlaufseintrag nettoObjekt = GetNettoObjekt(vorNach);
            if (nettoObjekt == null)
            {
                return 0;
            }
            // The entry computes the net income from its own history, the person and TAA; a null
            // result counts as 0.
            decimal netto = nettoObjekt.GetNettoeinkommen(
                GetNettoVerlauf(vorNach), 
                Person, 
                TAA) ?? 0;

            // The top-up is added so that the Gehalt+ state, and the Bav state built on it,
            // include the salary increase. Example: a net of 1800 and a new BAV total of 200 give
            // 2000.
            decimal gehaltPlus = GetGehaltPlus(vorNach);
            return netto + gehaltPlus;
        }

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Das Nettoeinkommen vor/nach BAV abzüglich
        /// der AN-Beiträge zur BAV inkl. VWL
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetNettoOhneBav(BT_VorNach vorNach)
        {
            decimal netto = GetNettoPlusBavAn(vorNach);
            // Subtracts the employee contributions including VWL, with existing contracts
            // included. In the Ist and GehaltPlus states only the existing contracts count,
            // because GetBavAnMitVwl adds the new contract only for Bav.
            decimal bavAnMitVwl = GetBavAnMitVwl(BT_BestehendeBav.MitBestehendeBav, vorNach);

            return netto - bavAnMitVwl;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Der Gehalt+ Betrag vor/nach BAV
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetGehaltPlus(BT_VorNach vorNach)
        {
            // The top-up equals the full new BAV contribution from GetBavNeu. It applies to the
            // Gehalt+ state, and to Bav only when a Gehalt+ entry exists; every other case gives
            // 0.
            if (vorNach == BT_VorNach.GehaltPlus
                ||(vorNach == BT_VorNach.Bav 
                    && NettoGehaltPlus != null))
            {
                return GetBavNeu();
            }
            return 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Der Auszahlungsbetrag vor/nach BAV
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetAuszahlung(BT_VorNach vorNach)
        {
            // The payout is the net after employee BAV contributions minus the VWL amount paid out
            // into savings. In the Bav state with VWL conversion that VWL amount is 0.
            decimal nettoOhneBav = GetNettoOhneBav(vorNach);
            decimal vwlAus = GetVwlAusgezahlt(vorNach);

            return nettoOhneBav - vwlAus;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Auszahlungsdifferenz gem. BMF
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetFoerderQuote(out decimal effektiverAnBeitrag,
            out decimal vwlAnUmwandlung)
        {
            decimal avBeitrag = GetBavNeu();
            decimal auszahlenVorher = GetAuszahlung(BT_VorNach.Ist);
            decimal auszahlenNachher = GetAuszahlung(BT_VorNach.Bav);

            // Both out values stay 0 unless there is a positive new contribution, and that same
            // check keeps the division below away from zero.
            effektiverAnBeitrag = 0;
            vwlAnUmwandlung = 0;
            if (avBeitrag > 0)
            {
                // The effective employee burden is the drop in payout caused by the BAV. With
                // Gehalt+ it is measured from the Gehalt+ payout instead of the Ist payout,
                // because the top-up raised the payout first.
                if (NettoGehaltPlus == null)
                {
                    effektiverAnBeitrag = auszahlenVorher - auszahlenNachher;
                }
                else
                {
                    decimal auszahlenGehaltPlus = GetAuszahlung(BT_VorNach.GehaltPlus);
                    effektiverAnBeitrag = auszahlenGehaltPlus - auszahlenNachher;
                }

                // A positive difference between the new contract's employee contributions with and
                // without VWL is employee VWL placed into the contract, and it is counted as
                // converted VWL.
                decimal agMitVwl = GetBavAnMitVwl(BT_BestehendeBav.OhneBestehendeBav, BT_VorNach.Bav);
                decimal agOhneVwl = GetBavAnOhneVwl(BT_BestehendeBav.OhneBestehendeBav, BT_VorNach.Bav);

                // Hier muss getestet werden, ob es VWL Umwandlung von AN in den Vertrag gibt
                if (agMitVwl - agOhneVwl > 0)
                {
                    vwlAnUmwandlung = agMitVwl - agOhneVwl;
                }
                // Oder ob es eine VWL VN Umwandlung gibt
                if (GetAvwl() > 0)
                {
                    // With an AVWL contribution the employee VWL share is 0 in the Bav state and
                    // unchanged in Ist, so the difference is minus that share and is flipped to
                    // positive; a non-negative difference gives 0. This overwrites the value from
                    // the previous check. Example: a share of 13.29 gives -13.29, stored as 13.29.
                    vwlAnUmwandlung = GetVwlAn(BT_VorNach.Bav)
                        - GetVwlAn(BT_VorNach.Ist);
                    if (vwlAnUmwandlung < 0)
                    {
                        vwlAnUmwandlung = vwlAnUmwandlung * -1;
                    }
                    else
                    {
                        vwlAnUmwandlung = 0;
                    }
                }
                // The quota is 100 minus the employee's part of the contribution in percent,
                // rounded to a whole number with decimal's default midpoint-to-even rounding.
                // Example: contribution 200, burden 90, no VWL gives 100 - 45 = 55; a burden of 91
                // gives 54.5, which rounds to 54.
                return Math.Round (100 - ((effektiverAnBeitrag + vwlAnUmwandlung)
                    / avBeitrag) * 100, 0);
            }
            else
            {
                return 0;
            }
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Netto-Anteil des AN am neuen BAV-Beitrag
        /// </summary>
        //---------------------------------------------------------------------------------
        public class BT_BavAnNettoBeitrag
        {
            //---------------------------------------------------------------------------------
            /// <summary>
            /// Anteil in Prozent
            /// </summary>
            //---------------------------------------------------------------------------------
            public decimal Prozent { get; internal set; }
            //---------------------------------------------------------------------------------
            /// <summary>
            /// Anteil in Euro
            /// </summary>
            //---------------------------------------------------------------------------------
            public decimal Euro { get; internal set; }
            //---------------------------------------------------------------------------------
            /// <summary>
            /// Umgewandelter VWL-Anteil des AN
            /// </summary>
            //---------------------------------------------------------------------------------
            public decimal Vwl { get; internal set; }
            //---------------------------------------------------------------------------------
            /// <summary>
            /// Anteil in Euro zuzüglich VWL-Anteil
            /// </summary>
            //---------------------------------------------------------------------------------
            public decimal EuroUndVwlAn
            {
                get
                {
                    // The employee cost in euros including the converted employee VWL, for example
                    // 90 + 13.29 = 103.29.
                    return Euro + Vwl;
                }
            }
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Neue BAV-Beitragsanteile (Auszahlung vs. BAV)
        /// </summary>
        //---------------------------------------------------------------------------------
        public BT_BavAnNettoBeitrag GetAnAnteil()
        {
            decimal effAnBeitrag;
            decimal vwlAnUmwandlung;
            // The percent is the complement of the subsidy quota: a quota of 55 gives an employee
            // share of 45. The euro amounts come straight from the out parameters.
            var qouteProz = GetFoerderQuote(out effAnBeitrag, out vwlAnUmwandlung);
            return new BT_BavAnNettoBeitrag
            {
                Prozent = 100 - qouteProz,
                Euro = effAnBeitrag,
                Vwl = vwlAnUmwandlung
            };
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Vorher/Nachher VWL Arbeitgeberanteil
        /// </summary>
        /// <param name="vorNach">Vorher/Nachher-Enum</param>
        /// <returns>Den AG-Anteil, der VWL-Anteil</returns>
        //---------------------------------------------------------------------------------
        public decimal GetVwlAg(BT_VorNach vorNach)
        {
            // Without income or VWL data there is no employer VWL share in any state.
            if (Einkommen != null && Einkommen.VermoegenswirksameLeistung != null)
            {
                // With conversion (converted employer VWL or AVWL), the employer share is 0 in the
                // Bav state, and also in the other states when the VWL is newly granted. Without
                // conversion the stored share is returned for every state, with null counted as 0.
                if (GetVwlAgUmgewandelt() + GetAvwl() > 0
                    && (vorNach == BT_VorNach.Bav
                        || Einkommen.VermoegenswirksameLeistung.NeuGewaehrt == true))
                {
                    return 0;
                }
                return Einkommen.VermoegenswirksameLeistung.Arbeitgeberanteil ?? 0;
            }
            return 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Vorher/Nachher VWL Arbeitnehmeranteil
        /// </summary>
        /// <param name="vorNach">Vorher/Nachher-Enum</param>
        /// <returns>Den AN-Anteil, der VWL-Anteil</returns>
        //---------------------------------------------------------------------------------
        public decimal GetVwlAn(BT_VorNach vorNach)
        {
            if (Einkommen != null && Einkommen.VermoegenswirksameLeistung != null)
            {
                // With conversion the employee VWL share exists only outside the Bav state;
                // without conversion it is the same in every state. GetFoerderQuote relies on this
                // difference.
                if (GetVwlAgUmgewandelt() + GetAvwl() > 0)
                {
                    if (vorNach != BT_VorNach.Bav)
                    {
                        return Einkommen.VermoegenswirksameLeistung.Arbeitnehmeranteil ?? 0;
                    }
                    return 0;
                }
                return Einkommen.VermoegenswirksameLeistung.Arbeitnehmeranteil ?? 0;
            }
            return 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Die Berechnung der Summe der VWL-AG-Anteile, die umgwandelt werden.
        /// Dazu gibt es eine kleine technische Anforderung. Man muss prüfen, ob eine VWL
        /// umgewandelt ist oder nicht. Falls der vermoegenswirksameLeistung = true ist.
        /// Wenn ja, dann kann der AG-Anteil verwendet werden. Wenn nicht geht das nicht.
        /// In der Bestandsberechnung wird das durch die Summe aktiveVLAnsparphasen abgebildet. 
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetVwlAgUmgewandelt()
        {
            if (Einkommen == null)
            {
                return 0;
            }
            // The VWL counts as converted when the contract sets a VWL usage and has no AVWL
            // contribution of its own, or when the life product has an employer VWL contribution.
            // Only then is a positive employer share returned; every other case gives 0.
            if ((NeueBav != null
                    && NeueBav.VwlVerwenden != null
                    && NeueBav.GetAvwlBeitrag() == 0)
                || (NeuesLebenProdukt != null
                    && NeuesLebenProdukt.GetBavVwlAg() > 0))
            {
                if (Einkommen.VermoegenswirksameLeistung != null)
                {
                    if ((Einkommen.VermoegenswirksameLeistung.Arbeitgeberanteil ?? 0) > 0)
                    {
                        return Einkommen.VermoegenswirksameLeistung.Arbeitgeberanteil.Value;
                    }
                }
                return 0;
            }
            return 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Der AVWL-Beitrag der neuen BAV, ersatzweise aus dem Leben-Produkt.
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetAvwl()
        {
            // The contract's AVWL contribution is used unless it is 0, in which case the life
            // product's is tried. A contract value of 0 therefore never hides a product value.
            decimal avBeitrag = 0;
            if (NeueBav != null)
            {
                avBeitrag = NeueBav.GetAvwlBeitrag();
            }
            if (avBeitrag == 0 && NeuesLebenProdukt != null)
            {
                avBeitrag = NeuesLebenProdukt.GetAvwlBeitrag();
            }
            return avBeitrag;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Die Berechnung der Summe der VWL-AN-Anteile, die umgwandelt werden.
        /// Dazu gibt es eine kleine technische Anforderung. Man muss prüfen, ob eine VWL
        /// umgewandelt ist oder nicht. Falls der vermoegenswirksameLeistung = true ist.
        /// Wenn ja, dann kann der AN-Anteil verwendet werden. Wenn nicht geht das nicht.
        /// In der Bestandsberechnung wird das durch die Summe aktiveVLAnsparphasen abgebildet. 
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetVwlUmgewandelt()
        {
            if (Einkommen == null)
            {
                return 0;
            }
            // Uses the same conversion test as GetVwlAgUmgewandelt, widened by the product's
            // employee VWL. The result is the sum of the employee and employer shares, with null
            // counted as 0. Example: 13.29 + 26.59 = 39.88.
            if ((NeueBav != null
                    && NeueBav.VwlVerwenden != null
                    && NeueBav.GetAvwlBeitrag() == 0)
                || (NeuesLebenProdukt != null
                    && (NeuesLebenProdukt.GetBavVwlAg() > 0
                        || NeuesLebenProdukt.GetBavVwlAn() > 0)))
            {
                if (Einkommen.VermoegenswirksameLeistung != null)
                {
                    return (Einkommen.VermoegenswirksameLeistung.Arbeitnehmeranteil ?? 0)
                        + (Einkommen.VermoegenswirksameLeistung.Arbeitgeberanteil ?? 0);
                }
                return 0;
            }
            return 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Die Berechnung der Summe der VWL-AN-Anteile, die ausgezahlt werden sollen.
        /// in der Bestandsberechnung wird diese Summe aus den Vemögenswirksame gebildet.
        /// In der NetAssi Analyse ist es die Summe aller VWL, sofern keine VWL umgewandelt wird.
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetVwlAusgezahlt(BT_VorNach vorNach)
        {
            if (Einkommen == null)
            {
                return 0;
            }
            // In the Bav state nothing is paid out when VWL is converted or the contract itself
            // has an AVWL contribution. Unlike GetAvwl, an AVWL contribution that comes only from
            // the product is not considered here.
            if (vorNach == BT_VorNach.Bav)
            {
                decimal vwlUmgewandelt = GetVwlUmgewandelt();
                decimal avwl = NeueBav == null ? 0 : NeueBav.GetAvwlBeitrag();
                if (vwlUmgewandelt > 0
                    || avwl > 0)
                {
                    return 0;
                }
            }
            decimal netto = 0;
            if (Einkommen.VermoegenswirksameLeistung != null)
            {
                // Newly granted VWL is not paid out in any state; otherwise both shares are paid
                // out. Example: 13.29 from the employee plus 26.59 from the employer gives 39.88.
                if (Einkommen.VermoegenswirksameLeistung.NeuGewaehrt != true)
                {
                    netto = (Einkommen.VermoegenswirksameLeistung.Arbeitnehmeranteil ?? 0)
                        + (Einkommen.VermoegenswirksameLeistung.Arbeitgeberanteil ?? 0);
                }
            }
            return netto;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Beitrag an AG inkl. VWL- AG
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAgInklVwl(BT_VorNach vorNach)
        {
            // Existing employer contributions are requested as well, and for Ist they are the
            // whole result.
            decimal bavAgOhneVwl = GetBavAgOhneVwl(BT_BestehendeBav.MitBestehendeBav, vorNach);

            if (vorNach == BT_VorNach.Ist)
            {
                return bavAgOhneVwl;
            }

            // For any state other than Ist, the converted employer VWL and the AVWL contribution
            // are added. Example: an employer contribution of 80, 26.59 converted and 0 AVWL give
            // 106.59.
            decimal vwlUmg = GetVwlAgUmgewandelt();
            decimal avw = GetAvwl();
            return bavAgOhneVwl + vwlUmg + avw;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Beitrag an AG ohne VWL- AG inkl. best. BAV
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAgOhneVwl(
            BT_BestehendeBav mitOhneBestehenderBav,
            BT_VorNach vorNach)
        {
            decimal bestHalbBavAg = 0;

            // Existing employer contributions are the sum of three kinds of existing contracts
            // from the partner analysis data. They are counted only when requested and when the
            // data exist.
            if (mitOhneBestehenderBav == BT_BestehendeBav.MitBestehendeBav
                && AnalysePartnerDaten != null)
            {
                bestHalbBavAg = AnalysePartnerDaten.GetBestehendenDv40bBeitragAG();
                bestHalbBavAg += AnalysePartnerDaten.GetBestehendenDvPkPfBeitragAG();
                bestHalbBavAg += AnalysePartnerDaten.GetBestehendenPzuUkBeitragAG();
            }

            // Ist ends here; every other state, including GehaltPlus, GeaenderterBav and OhneBav,
            // adds the new contract.
            if (vorNach == BT_VorNach.Ist)
            {
                return bestHalbBavAg;
            }

            decimal neuBavAgOhneVwl = 0;

            // The contract's gross employer contribution is used only when the contract has a life
            // product and its AgSvErsparnisErhoehtBeitrag flag is not true. Otherwise the
            // product's employer contribution is taken, with null counted as 0.
            if (NeueBav != null && NeueBav.AbfrageLebenProdukt().Any()
                && NeueBav.AgSvErsparnisErhoehtBeitrag != true)
            {
                neuBavAgOhneVwl = NeueBav.GetBruttoBeitragAg() ?? 0;
            }
            else if (NeuesLebenProdukt != null)
            {
                neuBavAgOhneVwl = NeuesLebenProdukt.GetAgBeitrag() ?? 0;
            }
            return bestHalbBavAg + neuBavAgOhneVwl;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Beitrag AG ohne VWL des Neu-BAV-Vertrages (ohne bestehende BAV)
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAgOhneVwl()
        {
            // Shortcut for the new contract alone in the Bav state, without existing contracts.
            return GetBavAgOhneVwl(BT_BestehendeBav.OhneBestehendeBav, BT_VorNach.Bav);
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Beitrag an AN inkl. best. BAV und incl. VWL
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAnMitVwl(
            BT_BestehendeBav mitOhneBestehenderBav,
            BT_VorNach vorNach)
        {
            decimal bestHalbBavAn = 0;

            // Unlike GetBavAnOhneVwl, the existing employee contributions here also include
            // GetBestehendenWertkontoBeitragAN as a fourth source.
            if (mitOhneBestehenderBav == BT_BestehendeBav.MitBestehendeBav
                && AnalysePartnerDaten != null)
            {
                bestHalbBavAn = AnalysePartnerDaten.GetBestehendenDv40bBeitragAN();
                bestHalbBavAn += AnalysePartnerDaten.GetBestehendenDvPkPfBeitragAN();
                bestHalbBavAn += AnalysePartnerDaten.GetBestehendenPzuUkBeitragAN();
                bestHalbBavAn += AnalysePartnerDaten.GetBestehendenWertkontoBeitragAN();
            }

            // The new contract is added only in the Bav state, so GehaltPlus returns existing
            // contracts only. GetBavAnOhneVwl, in contrast, adds the new contract for everything
            // except Ist.
            if (vorNach != BT_VorNach.Bav)
            {
                return bestHalbBavAn;
            }

            decimal neuBav = 0;

            // With a contract that has a life product, its gross employee contribution including
            // employee VWL is used. Otherwise the product's employee contribution is used, plus
            // the sum of its VwlAn contributions when that sum is positive.
            if (NeueBav != null && NeueBav.AbfrageLebenProdukt().Any())
            {
                neuBav = NeueBav.GetBruttoBeitragAnMitVwlAn();
            }
            else if (NeuesLebenProdukt != null)
            {
                neuBav = NeuesLebenProdukt.GetANBeitrag() ?? 0;
                
                decimal alleVwlAnNeuBav = NeuesLebenProdukt.GetBeitrag(
                    BT_EnumBeitragErweitert.VwlAn).Sum();
                if (alleVwlAnNeuBav > 0)
                {
                    neuBav += alleVwlAnNeuBav;
                }
            }

            return bestHalbBavAn + neuBav;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Beitrag an AN ohne best VWL
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAnOhneVwl(
            BT_BestehendeBav mitOhneBestehenderBav,
            BT_VorNach vorNach)
        {
            decimal bestHalbBavAn = 0;

            // Three sources of existing employee contributions, without
            // GetBestehendenWertkontoBeitragAN.
            if (mitOhneBestehenderBav == BT_BestehendeBav.MitBestehendeBav
                && AnalysePartnerDaten != null)
            {
                bestHalbBavAn = AnalysePartnerDaten.GetBestehendenDv40bBeitragAN();
                bestHalbBavAn += AnalysePartnerDaten.GetBestehendenDvPkPfBeitragAN();
                bestHalbBavAn += AnalysePartnerDaten.GetBestehendenPzuUkBeitragAN();
            }

            if (vorNach == BT_VorNach.Ist)
            {
                return bestHalbBavAn;
            }

            decimal neuBav = 0;

            // Same source choice as GetBavAnMitVwl, but takes the contract's employee contribution
            // without VWL, and on the product path no VWL is added.
            if (NeueBav != null && NeueBav.AbfrageLebenProdukt().Any())
            {
                neuBav = NeueBav.GetBruttoBeitragAnOhneVwl();
            }
            else if (NeuesLebenProdukt != null)
            {
                neuBav = NeuesLebenProdukt.GetANBeitrag() ?? 0;
            }

            return bestHalbBavAn + neuBav;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Der Beitrag gesamt aller BAV-Verträge (AN ohne VWL, AG inkl. VWL)
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetGesBav(BT_VorNach vorNach)
        {
            // Total across all contracts: the employee part without VWL plus the employer part
            // with converted VWL and AVWL. For Ist only existing contracts count on both sides.
            decimal anOhneVwl = GetBavAnOhneVwl(
                    BT_BestehendeBav.MitBestehendeBav, vorNach);
            decimal agZzgVwl = GetBavAgInklVwl(vorNach);
            return anOhneVwl + agZzgVwl;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Den Beitrag gesamt des Neu-BAV-Vertrages
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavNeu()
        {
            // The contract's gross contribution is taken even when it is 0. The product's summed
            // total contribution is used only when the contract gives no value, and the result is
            // 0 when neither exists.
            decimal? neuBav = null;
            if (NeueBav != null)
            {
                neuBav = NeueBav.GetBruttoBeitrag();
            }
            if (!neuBav.HasValue && NeuesLebenProdukt != null)
            {
                neuBav = NeuesLebenProdukt.GetBeitrag(
                    BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).Sum();
            }
            return neuBav ?? 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Den Beitrag gesamt des Neu-BAV-Vertrages
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavNeu(BT_VorNach vorNach)
        {
            // State-filtered form: the new contribution exists only in the Bav state.
            if (vorNach == BT_VorNach.Bav)
            {
                return GetBavNeu();
            }
            return 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Mtl Beitrag
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAnNeuMitGesVwl()
        {
            decimal anBeitrag = 0;

            // With a contract that has a life product, its employee contribution including VWL is
            // used. Otherwise the product's employee contribution is used plus both its employee
            // and employer VWL contributions. Example: 150 + 13.29 + 26.59 = 189.88.
            if (NeueBav != null && NeueBav.AbfrageLebenProdukt().Any())
            {
                anBeitrag = NeueBav.GetBruttoBeitragAnMitVwl();
            }
            else if (NeuesLebenProdukt != null)
            {
                decimal anZzlVwl, agZzlVwl;

                decimal anVorVwl = NeuesLebenProdukt.GetANBeitrag() ?? 0;
                anZzlVwl = NeuesLebenProdukt.GetBavVwlAn();
                agZzlVwl = NeuesLebenProdukt.GetBavVwlAg();
                anBeitrag = anVorVwl + anZzlVwl + agZzlVwl;
            }

            return anBeitrag;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Mtl Beitrag
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAnNeuMitGesVwl(BT_VorNach vorNach)
        {
            // State-filtered form: gives the employee contribution with all VWL only in the Bav
            // state.
            if (vorNach == BT_VorNach.Bav)
            {
                return GetBavAnNeuMitGesVwl();
            }
            return 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Tatsächlicher AG-Anteil inkl. VWL
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavGesAgNeu()
        {
            // The employer part is whatever of the total the employee does not bear, including all
            // VWL. Example: a total of 300 and an employee part of 189.88 give 110.12.
            decimal beitrag = GetBavNeu();
            return beitrag - GetBavAnNeuMitGesVwl();
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Fester AG-Beitrag der neuen BAV
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAgNeuFest()
        {
            decimal agBeitrag;
            // The fixed employer contribution comes from the contract's own contribution list when
            // it has entries, else from the contract's first life product, else it is the whole
            // employer part from GetBavGesAgNeu. With no contract that last fallback is used
            // directly.
            if (NeueBav != null && NeueBav.Beitrag.Any())
            {
                agBeitrag = NeueBav.GetBeitrag(BT_EnumBeitragErweitert.Arbeitgeberbeitrag) ?? 0;
            }
            else
            {
                BT_Produkt produkt = null;
                if (NeueBav != null)
                {
                    produkt = NeueBav.AbfrageLebenProdukt().FirstOrDefault();
                }
                if (produkt != null)
                {
                    agBeitrag = produkt.GetBeitrag(BT_EnumBeitragErweitert.Arbeitgeberbeitrag).Sum();
                }
                else
                {
                    agBeitrag = GetBavGesAgNeu();
                }
            }
            return agBeitrag;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Prozentualer AG-Zuschuss in Euro
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAgNeuProzentInEur()
        {
            BT_GewuenschterBavVertrag gbV = NeueBav;
            decimal agNeuProzent = 0;
            if (gbV != null)
            {
                agNeuProzent = gbV.GetAGBeitragProzent() ?? 0;
            }
                
            // A missing percentage counts as 0 and gives no amount. The percentage applies to the
            // employee contribution including all VWL and is rounded to cents. Example: 189.88 at
            // 15 gives 28.482, which rounds to 28.48.
            if (agNeuProzent > 0)
            {
                return Math.Round(GetBavAnNeuMitGesVwl()
                    * agNeuProzent * 0.01M, 2);
            }
            return 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Mehrbeitrag des AG aus VWL
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAgMehrbeitrag()
        {
            var gbV = NeueBav;

            decimal vwlAg = GetVwlAg(BT_VorNach.Ist);
            decimal vwlAgUmg = GetVwlAgUmgewandelt();
            decimal avw = GetAvwl();

            decimal mehr;
            // When VWL data exist and are explicitly not new, the extra amount is the AVWL
            // contribution above the current employer VWL share. Otherwise it is the larger of
            // converted employer VWL and AVWL. Negative results are clamped to 0. Example: AVWL 40
            // and an employer share of 26.59 give 13.41.
            if (Einkommen != null && Einkommen.VermoegenswirksameLeistung != null
                && Einkommen.VermoegenswirksameLeistung.NeuGewaehrt == false)
            {
                mehr = (avw - vwlAg);
            }
            else
            {
                mehr = Math.Max(vwlAgUmg, avw);
            }
            return Math.Max(mehr, 0);
        }

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Ersparnis AG auf SV-Beiträge
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavAgNeuSvSpar()
        {
            decimal agGesamt = GetBavGesAgNeu();
            decimal agFest = GetBavAgNeuFest();

            decimal agProzent = GetBavAgNeuProzentInEur();

            decimal avwlBeitrag = NeueBav == null ? 0 : NeueBav.GetAvwlBeitrag();
            decimal agMehrbeitrag = GetBavAgMehrbeitrag();
            
            // The SV saving passed on is what remains of the employer part after the fixed,
            // percentage, AVWL and extra parts, and it is never negative. Example: 110.12 minus
            // 50, 28.48, 0 and 13.41 gives 18.23.
            if (agGesamt > agFest + agProzent + avwlBeitrag + agMehrbeitrag)
            {
                return agGesamt - agFest - agProzent - avwlBeitrag - agMehrbeitrag;
            }

            return 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Tatsächlicher AG-Anteil inkl. VWL nach BAV
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavGesAgNeu(BT_VorNach vorNach)
        {
            if (vorNach == BT_VorNach.Bav)
            {
                return GetBavGesAgNeu();
            }
            return 0;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Agersparnis vor Unternehmensbesteuerung
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetBavErsparnisAgVorUnternehmenssteuer()
        {
            // Without both net entries there is nothing to compare, so the saving is 0, as in
            // GetSozVersSparAg.
            if (NettoIst == null || NettoNeueBav == null)
            {
                return 0;
            }
            // Starts from the employer SV saving and deducts each employer amount already passed
            // into the contract, including the SV saving passed on from GetBavAgNeuSvSpar.
            // Example: a saving of 60 minus 20, 15, 5 and 10 leaves 10, and the result can be
            // negative.
            var sozVersSpar = GetSozVersSparAg();
            decimal agFest = GetBavAgNeuFest();
            decimal agProzent = GetBavAgNeuProzentInEur();
            decimal agMehrbeitrag = GetBavAgMehrbeitrag();
            decimal avwlBeitrag = GetBavAgNeuSvSpar();

            return sozVersSpar - agFest - agProzent - agMehrbeitrag - avwlBeitrag;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// SV Ersparnis AG
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetSozVersSparAg()
        {
            // Each entry is read once into a local, so its getter runs only once. A positive
            // result means the employer pays less social insurance after the new BAV. Example: 620
            // before and 580 after give 40.
            var nettoIst = NettoIst;
            var nettoNeueBav = NettoNeueBav;
            if (nettoIst == null || nettoNeueBav == null)
            {
                return 0;
            }

            var ag = nettoIst.SozialVersicherungAG();
            var agNeu = nettoNeueBav.SozialVersicherungAG();
            return ag - agNeu;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// SV Ersparnis AN
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetSozVersSparAn()
        {
            // Same comparison for the employee's social insurance share. Example: 610 before and
            // 570 after give a saving of 40; a rise after the BAV would give a negative value.
            var nettoIst = NettoIst;
            var nettoNeueBav = NettoNeueBav;
            if (nettoIst == null || nettoNeueBav == null)
            {
                return 0;
            }

            var an = nettoIst.SozialVersicherungAN();
            var anNeu = nettoNeueBav.SozialVersicherungAN();
            return an - anNeu;
        }
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Steuerersparnis AN
        /// </summary>
        //---------------------------------------------------------------------------------
        public decimal GetSteuerSparAn()
        {
            // Compares the total tax of the Ist entry with that of the new-BAV entry. Example: 450
            // before and 390 after give a saving of 60; without both entries the result is 0.
            var nettoIst = NettoIst;
            var nettoNeueBav = NettoNeueBav;
            if (nettoIst == null || nettoNeueBav == null)
            {
                return 0;
            }

            var ges = nettoIst.GesamteSteuer();
            var gesNeu = nettoNeueBav.GesamteSteuer();
            return ges - gesNeu;
        }
    }
}
