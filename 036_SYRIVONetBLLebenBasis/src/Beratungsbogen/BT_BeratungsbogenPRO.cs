/*
 * Builds the list of pro-reason entries for one life-insurance offer and writes the customer's
 * answers to them into the advisory record kept with the TAA. The constructor stores the product,
 * its main insurance (LebenHV) and the other inputs, then finds or creates the BT_Beratung record
 * and its first BT_Empfehlung, and finally calls Init. Init resolves the insured person (VP) and
 * runs only the first product-family branch whose check matches, appending one candidate per
 * reason factory to ListeGruendePRO. Each candidate carries an ArtID, a GuiText and a
 * SollZugesteuertWerden flag computed from the product; some factories return null, so the list
 * can hold null entries. Set, GetGrundProZustimmung and BestueckeBiPROMitGruendePRO then map text
 * keys to BT_ST_GrundPro values and add, update or remove BT_GrundPro entries in
 * ErsteEmpfehlung.Grund, using ListeGruendePRO to decide whether a reason applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.Global.Version;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis.Beratungsbogen
{
    /// <summary>
    /// Holds the product, partner list and advisory record for one TAA; every reason factory reads
    /// these properties, so they are all assigned in the constructor before Init is called.
    /// </summary>
    public class BT_BeratungsbogenPRO
    {
        #region Eigenschaften

        /// <summary>
        /// Backing store for ListeGruendePRO; it stays null until the getter first runs, and
        /// assigning null through the setter makes the next read start a new empty list.
        /// </summary>
        private List<BT_BeratungsbogenGruendePROBasis> m_listeGruendePro;
        /// <summary>
        /// Filled by Init from the main insurance and the partner list; most factories pass this
        /// person to product queries or dereference it, so it must be set before any factory runs.
        /// </summary>
        private BT_Person m_vp;

        /// <summary>
        /// Public and settable, but the candidates already built by Init keep the values computed
        /// with the earlier person; changing VP does not recompute them.
        /// </summary>
        public BT_Person VP
        {
            get { return this.m_vp; }
            set { this.m_vp = value; }
        }
        /// <summary>
        /// Source of the advisory data in ZusaetzlicheGeschaeftsvorgangDaten and of the accident,
        /// health and sales-product lookups used by several factories.
        /// </summary>
        private BT_TAA TAA { get; set; }
        /// <summary>
        /// Passed to the Endalter lookups of BT_ZVS_BuzR and BT_ZVS_BuzB and to
        /// HatZvsArbeitskraftAbsicherung; the overload of
        /// DauerArbeitskraftAbsicherungSollKuerzerAlsHvdauerSein that takes a person calls ToList
        /// on it, so that path needs a non-null list.
        /// </summary>
        private List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleBuzAuspraegungen { get; set; }
        /// <summary>
        /// Because the Basis Rente branch in Init tests this flag, a true value sends Init into
        /// that branch unless an earlier product check has already matched.
        /// </summary>
        private Boolean IstRentenkompass { get; set; }
        private IBT_Benutzer aktuellerBenutzer { get; set; }
        private Modul GetModul { get; set; }
        private BT_TarifBegrenzungen tarifBegrenzungen { get; set; }
        /// <summary>
        /// The product whose main insurance and labour-capacity main insurance are resolved once in
        /// the constructor; factories that need other parts query it directly.
        /// </summary>
        private BT_Produkt LebenProdukt { get; set; }
        /// <summary>
        /// Captured once from GetHauptVersicherung; most factories call methods on it without a
        /// null check, so Init relies on the product having a main insurance.
        /// </summary>
        private BT_Elementarprodukt LebenHV { get; set; }
        /// <summary>
        /// May be null when the product has no labour-capacity main insurance;
        /// GarantierteRentensteigerungImBuLeistungsfallGewuenscht tests it before use.
        /// </summary>
        private BT_ArbeitskraftAbsicherung LebenAkaHV { get; set; }
        private List<BT_Partner> PartnerListe { get; set; }
        
        /// <summary>
        /// Target of Set and Loeschen: answered reasons are stored as BT_GrundPro entries in its
        /// Grund list, and GetGrundPro looks them up there.
        /// </summary>
        public BT_Empfehlung ErsteEmpfehlung { get; set; }
        /// <summary>
        /// The BT_Beratung found in or added to the TAA; its Empfehlung list supplies
        /// ErsteEmpfehlung.
        /// </summary>
        private BT_Beratung Beratungsdaten { get; set; }
        /// <summary>
        /// Candidates in the order Init appended them; entries may be null because several
        /// factories return null, so every consumer here filters with a null test before reading
        /// ArtID.
        /// </summary>
        public List<BT_BeratungsbogenGruendePROBasis> ListeGruendePRO
        {
            get
            {
                // Lazy creation means callers never see a null list, even after ListeGruendePRO
                // was set to null.
                if (this.m_listeGruendePro == null) { this.m_listeGruendePro = new List<BT_BeratungsbogenGruendePROBasis>(); }
                return this.m_listeGruendePro;
            }
            set
            {
                this.m_listeGruendePro = value;
            }
        }
        #endregion

        #region Konstruktor
        /// <summary>
        /// Assignment order matters: the product fields must be set before Init, which reads all of
        /// them, and _lebenProdukt is dereferenced at once, so it must not be null; _taa must
        /// supply a ZusaetzlicheGeschaeftsvorgangDaten collection.
        /// </summary>
        public BT_BeratungsbogenPRO(BT_TAA _taa, BT_Produkt _lebenProdukt, List<BT_Partner> _partnerliste, Boolean _istRentenkompass, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuz, IBT_Benutzer aktuellerBenutzer, Modul GetModul, BT_TarifBegrenzungen _tarifBegrenzungen)
        {
            this.LebenProdukt = _lebenProdukt;
            this.LebenHV = _lebenProdukt.GetHauptVersicherung();
            this.LebenAkaHV = _lebenProdukt.GetArbeitskraftAbsicherungHV();
            this.PartnerListe = _partnerliste;
            this.TAA = _taa;
            this.AlleBuzAuspraegungen = _alleBuz;
            this.IstRentenkompass = _istRentenkompass;
            this.aktuellerBenutzer = aktuellerBenutzer;
            this.GetModul = GetModul;
            this.tarifBegrenzungen = _tarifBegrenzungen;

            //BeratungsDaten auslesen bzw. Initialisieren
            Beratungsdaten = _taa.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
            // When the TAA carries no BT_Beratung yet, a new one is created and added to the TAA's
            // own collection, so answers written later by Set end up in data that stays attached
            // to the TAA.
            if (Beratungsdaten == null)
            {
                Beratungsdaten = new BT_Beratung();
                if (Beratungsdaten != null)
                    _taa.ZusaetzlicheGeschaeftsvorgangDaten.Add(Beratungsdaten);
            }

            // Only the first recommendation is used; when the Empfehlung list is empty a new
            // BT_Empfehlung is created and appended, so ErsteEmpfehlung is set once the
            // constructor reaches Init.
            if (Beratungsdaten != null)
                ErsteEmpfehlung = Beratungsdaten.Empfehlung.FirstOrDefault();
            if (ErsteEmpfehlung == null)
            {
                ErsteEmpfehlung = new BT_Empfehlung();
                if (ErsteEmpfehlung != null)
                    Beratungsdaten.Empfehlung.Add(ErsteEmpfehlung);
            }

            new BT_LebenBasis();
            // Init runs inside the constructor, so the candidate list is complete when the object
            // is returned; calling Init again would append a second full set of candidates.
            Init();
        }
        #endregion

        #region INIT

        /// <summary>
        /// VP is resolved first because most factories read it. The branches form an else-if chain,
        /// so only the first matching product check contributes reasons; for example a main
        /// insurance reported as Zulagen-Rente never receives the Basis Rente reasons. Each
        /// factory's result is appended as is, including results with SollZugesteuertWerden false
        /// and null results.
        /// </summary>
        public void Init()
        {
            // Must precede every factory call in the branches below, since they pass VP on or
            // dereference it.
            this.VP = LebenHV.GetVersichertePerson(PartnerListe);

            #region Zulage Rente
            //Zulagen-Rente
            if (LebenHV.IstZulagenRente())
            {
                //Rentenspargrund
                ListeGruendePRO.Add(this.StaatlicheFoerderung());
                //Verwertbarkeit des vorhandenen Vermögens
                ListeGruendePRO.Add(this.UnverwertbarkeitdesVermoegensGewuenscht());
                //Wohn-Riester
                ListeGruendePRO.Add(this.Wohnriester());
                //30% Kapital
                ListeGruendePRO.Add(Kapital30());
                //Wunsch nach BU Schutz
                ListeGruendePRO.Add(BUSchutz());
                //Steuerliche Förderung für BU
                ListeGruendePRO.Add(SteuerlicheFoerderungBU());
                // This branch uses the parameterless Dauer overload, which for its Rente
                // comparison also requires a Zulagen-Rente and a BuzRenteRR for VP and derives the
                // variants from BT_BULeistungsumfangInfo instead of AlleBuzAuspraegungen.
                ListeGruendePRO.Add(TarifMitVereinfachtenGesundheitsfragenUnd3JaehrigerWartezeitGewuenscht());
                // Unlike the other branches, no person argument is passed here, so the
                // parameterless overload runs instead of the one that takes a person.
                ListeGruendePRO.Add(DauerArbeitskraftAbsicherungSollKuerzerAlsHvdauerSein());
            }
            #endregion
            #region Bestattungsvorsorge
            else if (LebenHV.IstBestattungsvorsorge())
            {
                // The two funeral reasons use different checks on the main insurance,
                // IstBestattungsvorsorge here and IstBestattungsversorgung in the next factory, so
                // each can be flagged on its own.
                ListeGruendePRO.Add(KeinjalveNexZurDeckungDerBestattungskosten());
                // Both funeral entries are appended whatever their flags, so the list always holds
                // both for this branch.
                ListeGruendePRO.Add(KeineAusreichendjalveNexZurDeckungDerBestattungskosten());
            }
            #endregion
            #region Basis Rente
            else if (LebenHV.IstBasisRente() || IstRentenkompass)
            {
                // Reached for a Basis Rente, or for any product when IstRentenkompass is true and
                // none of the earlier checks matched.
                ListeGruendePRO.Add(this.BeitragszahlungStaatlichGefoerdert());
                ListeGruendePRO.Add(this.UnverwertbarkeitdesVermoegensGewuenscht());
                // The survivor-pension reason joins this branch only for IstRentenkompass; a plain
                // Basis Rente gets no entry for it at all.
                if (IstRentenkompass) { ListeGruendePRO.Add(RentenleistungZurAbsicherungHinterbliebenenGewuenscht()); }
                ListeGruendePRO.Add(this.AltersrenteMitOptionErhoehterRenteImPflegefallGewuenscht());
                ListeGruendePRO.Add(this.HoehereErtragschancenDurchAnlageDerUeberschuesseInInvestmentfondsGewuenscht());
                ListeGruendePRO.Add(this.HoehereErtragschancenSparanteilInInvestmentfonds());
                ListeGruendePRO.Add(this.DurchSpeziellesAnlagekonzeptChanceAufHoeherenErtragErmoeglichen());

                // Flagged only when the main insurance reports IstDaxRente.
                ListeGruendePRO.Add(this.ProfitierenVonGewinnenDesAktienindex());

                // The GarantierteKapitalauszahlungGewuenscht factory picks the Basis Rente text
                // for this branch when IstBasisRente holds.
                ListeGruendePRO.Add(this.GarantierteKapitalauszahlungGewuenscht());
                ListeGruendePRO.Add(this.AbsicherungArbeitskraftGewuenscht());
                ListeGruendePRO.Add(this.SteuerlicheFoerderungBUGewuenscht());
                ListeGruendePRO.Add(this.AbsicherungKrankentagegeldGewuenscht());
                ListeGruendePRO.Add(this.KarenzzeitBeitragsreduzierungGewuenscht());
                // From here on the labour-capacity reasons receive VP explicitly; each compares
                // the chosen product with limits that depend on that person.
                ListeGruendePRO.Add(this.GarantierteRentensteigerungImBuLeistungsfallGewuenscht(VP)); //wenn in Zusatzprodukt (TAA-für AKA) vorhanden
                ListeGruendePRO.Add(this.FuerAbsicherungArbeitskraftIstGegenueberLeistungsdauerVerkuerzteVersicherungsdauerGewuenscht(VP));
                ListeGruendePRO.Add(this.DauerArbeitskraftAbsicherungSollKuerzerAlsHvdauerSein(VP));
                ListeGruendePRO.Add(this.MaxVersicherbareRenteZurArbeitskraftabsicherungNachZendelioAnnahmerichtlinien(VP));
                ListeGruendePRO.Add(this.BerufsbedingtesMaxVersicherbaresEndalterNachZendelioAnnahmerichtlinien(VP));
            }
            #endregion
            #region Kapitallebens- / VWL-tarife
            else if (LebenHV.IstRisikoKapitalOderVwltarif())
            {
                // VWL products get a short fixed set of four reasons; all other risk, capital and
                // VWL products fall into the else part below.
                if (LebenHV.IstVWL())
                {
                    //vermögenswirksamen
                    ListeGruendePRO.Add(this.AnlageVonVermoegenswirksamenLeistungen());
                    // For VWL the guaranteed-capital reason is flagged through the IstVWL
                    // alternative in that factory.
                    ListeGruendePRO.Add(this.GarantierteKapitalauszahlungGewuenscht());
                    ListeGruendePRO.Add(KapitalauszahlungHinterbliebeneGewuenscht());
                    ListeGruendePRO.Add(this.HoehereErtragschancenSparanteilInInvestmentfonds());
                }
                else
                {
                    // The fund-surplus reason is left out entirely for risk or death-benefit
                    // insurances; other capital tariffs get it, flagged by HatInvestBonus.
                    if (!LebenHV.IstRisikoOderTodesfallversicherung())
                    {
                        ListeGruendePRO.Add(this.HoehereErtragschancenDurchAnlageDerUeberschuesseInInvestmentfondsGewuenscht());
                    }
                    ListeGruendePRO.Add(this.KapitalauszahlungHinterbliebeneGewuenscht());
                    ListeGruendePRO.Add(this.DarlehensabsicherungGewuenscht());
                    ListeGruendePRO.Add(this.DarlehensFinanzierungGewuenscht());
                    ListeGruendePRO.Add(this.GarantierteKapitalauszahlungGewuenscht());
                    ListeGruendePRO.Add(SparzielAuszahlungsterminAbgesichert());
                    ListeGruendePRO.Add(this.HoehereErtragschancenSparanteilInInvestmentfonds());
                    ListeGruendePRO.Add(this.AbsicherungsbedarfFuerTodesfallAendertSichWaehrendVersicherungsdauer());
                    ListeGruendePRO.Add(this.AbsicherungFuerZweiVersichertePersonenGewuenscht());
                    ListeGruendePRO.Add(this.DurchSpeziellesAnlagekonzeptChanceAufHoeherenErtragErmoeglichen());
                    ListeGruendePRO.Add(this.AbsicherungArbeitskraftGewuenscht());
                    // The Dienstunfaehigkeit entry is appended only for risk or death-benefit
                    // insurances; that factory's Beamter check then reads VP.
                    if (LebenHV.IstRisikoOderTodesfallversicherung())
                        ListeGruendePRO.Add(this.AbsicherungDienstunfaehigkeitGewuenscht()); //Mantis 256.282 (Nur für RT/SoTo)
                    // Flagged when the product supplies a SchnellHilfe SH component for VP.
                    ListeGruendePRO.Add(this.SchnellHilfeKapitalGewuenscht());
                    ListeGruendePRO.Add(this.AbsicherungKrankentagegeldGewuenscht());
                    ListeGruendePRO.Add(this.KarenzzeitBeitragsreduzierungGewuenscht());
                    ListeGruendePRO.Add(this.GarantierteRentensteigerungImBuLeistungsfallGewuenscht(VP)); //wenn in Zusatzprodukt (TAA-für AKA) vorhanden
                    ListeGruendePRO.Add(this.FuerAbsicherungArbeitskraftIstGegenueberLeistungsdauerVerkuerzteVersicherungsdauerGewuenscht(VP));
                    ListeGruendePRO.Add(this.DauerArbeitskraftAbsicherungSollKuerzerAlsHvdauerSein(VP));
                    ListeGruendePRO.Add(this.MaxVersicherbareRenteZurArbeitskraftabsicherungNachZendelioAnnahmerichtlinien(VP));
                    ListeGruendePRO.Add(this.BerufsbedingtesMaxVersicherbaresEndalterNachZendelioAnnahmerichtlinien(VP));
                }
            }
            #endregion
            #region Pflege-Rentenversicherung
            else if (LebenHV.IstPflegeRente())
            {
                // Several factories in this branch return null without doing anything else, so the
                // list receives null entries at those positions.
                ListeGruendePRO.Add(this.KundeWuenschtLebenslangenVersicherungsschutz());
                ListeGruendePRO.Add(this.PflegerenteKundeWuenschtAbsicherungAbPflegestufeI());
                ListeGruendePRO.Add(this.PflegerenteKundeWuenschtAbsicherungAbPflegestufeIi());
                ListeGruendePRO.Add(this.PflegerenteKundeWuenschtAbsicherungAbPflegestufeIii());
                // Returns null, like the other placeholder factories of this branch.
                ListeGruendePRO.Add(this.PflegerenteKundeWuenschtReduziertenAnfangsbeitragMitSpaeterErhoehtenFolgebeitrag());
                ListeGruendePRO.Add(this.PflegerenteKundeWuenschtLaufendenBeitragMitZusaetzlichenEinmalbeitrag());
                ListeGruendePRO.Add(this.PflegerenteKundeWuenschtTarifMitVereinfachtenGesundheitsfragenUndWartezeit());
                ListeGruendePRO.Add(this.HoehereErtragschancenDurchAnlageDerUeberschuesseInInvestmentfondsGewuenscht());
                ListeGruendePRO.Add(this.TodesfallschutzZurHinterbliebenenabsicherungGewuenscht());
                ListeGruendePRO.Add(this.KarenzzeitBeitragsreduzierungGewuenscht());

                // The last two reasons compare the age from which care benefits start with the
                // insured person's age at the start of the care insurance: a greater start age
                // flags the deferred reason, an equal one the immediate reason.
                ListeGruendePRO.Add(this.PflegerenteKundeWuenschtAufgeschobenePflegeleistung());
                ListeGruendePRO.Add(this.PflegerenteKundeWuenschtTarifMitSofortBeginnendenPflegeschutz());
            }
            #endregion
            #region BieneMaja
            else if (LebenHV.IstBieneMaja())
            {
                // The child-product branch; most factories here check IstBieneMaja or a school or
                // junior protection letter again themselves.
                ListeGruendePRO.Add(AufbauAltersvorsorgeKindGewuenscht());
                // VP is passed here so IstSchuelerOderStudentBU can judge the insured child; the
                // BU branch below calls the same factory without a person.
                ListeGruendePRO.Add(ArbeitskraftEInsteigerTarifGewuenscht(VP));
                ListeGruendePRO.Add(ArbeitskraftPflegeOhneErneuteGesundheitsfragenGewuenscht());
                ListeGruendePRO.Add(OptionUmtauschInBuVersicherungOhneErneuteGesundheitsfragenGewuenscht());
                ListeGruendePRO.Add(MindesttodesfallleistungGewuenscht());
                ListeGruendePRO.Add(GarantierteKapitalauszahlungGewuenscht());
                ListeGruendePRO.Add(HoehereErtragschancenSparanteilInInvestmentfonds());
                ListeGruendePRO.Add(ProfitierenVonGewinnenDesAktienindex());
                ListeGruendePRO.Add(EinmalbeitragGewuenscht());

                ListeGruendePRO.Add(AltersvorsorgeKindOhneRisikoabsicherungVersorgerGewuenscht());
                ListeGruendePRO.Add(AbsicherungsSparzielBisUebergangsalterBeiTodVersorgerGewuenscht());
                ListeGruendePRO.Add(AbsicherungsSparzielBisUebergangsalterBeiBuVersorgerGewuenscht());
                ListeGruendePRO.Add(KarenzzeitBeitragsreduzierungGewuenscht());
                ListeGruendePRO.Add(KapitalleistungBeiInvaliditaetKindGewuenscht());
                ListeGruendePRO.Add(ErgaenzungMedizinischeVersorgungZurZalrorixKindGewuenscht());
                ListeGruendePRO.Add(FondsguthabenZumAblaufGewuenscht());
                ListeGruendePRO.Add(EntnahmeFondsanteileGewuenscht());
            }
            #endregion
            #region Berufsunfähigkeit
            else if (LebenHV.IstBerufsunfaehigkeit() && !LebenHV.IstSgu())
            {
                // IstSgu is excluded so that such products reach the separate SGU branch, provided
                // no earlier branch matched.
                ListeGruendePRO.Add(FondsguthabenZumAblaufGewuenscht());
                ListeGruendePRO.Add(KapitalauszahlungHinterbliebeneGewuenscht());
                ListeGruendePRO.Add(DarlehensabsicherungGewuenscht());
                ListeGruendePRO.Add(SchnellHilfeKapitalGewuenscht());
                ListeGruendePRO.Add(AbsicherungKrankentagegeldGewuenscht());
                ListeGruendePRO.Add(KarenzzeitBeitragsreduzierungGewuenscht());
                // Both Zendelio acceptance-rule reasons return null unless a limit is actually
                // hit, so they often add null entries.
                ListeGruendePRO.Add(MaxVersicherbareRenteZurArbeitskraftabsicherungNachZendelioAnnahmerichtlinien(VP));
                ListeGruendePRO.Add(BerufsbedingtesMaxVersicherbaresEndalterNachZendelioAnnahmerichtlinien(VP));
                ListeGruendePRO.Add(ArbeitskraftUnfallGewuenscht());
                ListeGruendePRO.Add(GarantierteRentensteigerungImBuLeistungsfallGewuenscht(VP));
                ListeGruendePRO.Add(EinschlussArbeitskraftAbsicherungFuerBuGewuenscht());
                // Called without a person, so the optional _person stays null and
                // IstSchuelerOderStudentBU receives null.
                ListeGruendePRO.Add(ArbeitskraftEInsteigerTarifGewuenscht());
                ListeGruendePRO.Add(AbsicherungDienstunfaehigkeitGewuenscht());
                ListeGruendePRO.Add(PremiumTarifMitLeistungBeiKrankschreibungArbeitsunfaehigkeitGewuenscht());
                ListeGruendePRO.Add(DauerArbeitskraftAbsicherungSollKuerzerAlsHvdauerSein(VP));
                // The header and the four following sub-reasons all test Endalter below 62, so
                // they are flagged together or not at all; the sub-reason texts start with spaces
                // so they read as continuations of the header ending in weil.
                ListeGruendePRO.Add(EndalterDerAbsicherungUnter62JahreGruppe());
                ListeGruendePRO.Add(EndalterAbsicherungUnter62HoehererBeitragsaufwandNichtMoeglich());
                ListeGruendePRO.Add(EndalterAbsicherungUnter62WeiterePersonenZumHaushaltseinkommenBeitragen());
                ListeGruendePRO.Add(EndalterAbsicherungUnter62ZukuenftigFinanzielleVerpflichtungenWegfallen());
                ListeGruendePRO.Add(EndalterAbsicherungUnter62AusgeuebteTaetigkeitNichtLaengerVersicherbar());
            }
            #endregion
            #region Schwere Erkrankung
            else if (LebenHV.IstNES())
            {
                // Every NES reason checks IstNES again itself; the Premium, NESK, Keyman and
                // age-100 reasons add further conditions.
                ListeGruendePRO.Add(KapitalzahlungBeiSchwererErkrankungZurVerwendungBesondererBehandlungsmethodenGewuenscht());
                ListeGruendePRO.Add(AbsicherungLebensstandardBeiSchwererErkrankungGewuenscht());
                ListeGruendePRO.Add(AbsicherungVonAngehoerigenGewuenscht());
                ListeGruendePRO.Add(TodesfallabsicherungFuerHinterbliebeneGewuenscht());
                ListeGruendePRO.Add(ComfortLeistungenGewuenscht());
                ListeGruendePRO.Add(PremiumLeistungenGewuenscht());
                ListeGruendePRO.Add(ZusaetzlicheErkrankungenSollenFuerMitversicherteKinderAbgesichertSein());
                ListeGruendePRO.Add(KundeWuenschtAbsicherungBisAlter100());
                ListeGruendePRO.Add(AbsicherungBisAlter100NichtFinanzierbar());
                ListeGruendePRO.Add(UnternehmenWillSichGegenFinanzielleFolgenEinesAusfallsDerVpAbsichern());
                ListeGruendePRO.Add(BeitragsbefreiungFuerFallEinerBuIstZuEmpfehlen());
            }
            #endregion
            #region Private Rente / Basisrente
            else if (LebenHV.IstPrivateRente() || IstRentenkompass)
            {
                // Reached only when every earlier check failed; since the Basis Rente branch
                // already catches IstRentenkompass, in practice this branch serves private
                // pensions.
                ListeGruendePRO.Add(NiedrigeBesteuerungRentenphaseGewuenscht());
                ListeGruendePRO.Add(WahlmoeglichkeitRentenleistungKapitalabfindungEndeAufschubdauer());
                ListeGruendePRO.Add(RentenleistungZurAbsicherungHinterbliebenenGewuenscht());
                ListeGruendePRO.Add(GarantierteKapitalauszahlungGewuenscht());
                ListeGruendePRO.Add(GarantierteMindesttodesfallsummeZurAbsicherungHinterbliebenerGewuenscht());
                ListeGruendePRO.Add(AbsicherungsbedarfFuerTodesfallAendertSichWaehrendVersicherungsdauer());
                ListeGruendePRO.Add(AltersrenteMitOptionErhoehterRenteImPflegefallGewuenscht());

                ListeGruendePRO.Add(HoehereErtragschancenDurchAnlageDerUeberschuesseInInvestmentfondsGewuenscht());
                ListeGruendePRO.Add(HoehereErtragschancenSparanteilInInvestmentfonds());
                ListeGruendePRO.Add(DurchSpeziellesAnlagekonzeptChanceAufHoeherenErtragErmoeglichen());
                ListeGruendePRO.Add(ProfitierenVonGewinnenDesAktienindex());
                ListeGruendePRO.Add(AbsicherungArbeitskraftGewuenscht());
                ListeGruendePRO.Add(SchnellHilfeKapitalGewuenscht());
                ListeGruendePRO.Add(AbsicherungKrankentagegeldGewuenscht());
                ListeGruendePRO.Add(KarenzzeitBeitragsreduzierungGewuenscht());
                ListeGruendePRO.Add(GarantierteRentensteigerungImBuLeistungsfallGewuenscht(VP));
                ListeGruendePRO.Add(FuerAbsicherungArbeitskraftIstGegenueberLeistungsdauerVerkuerzteVersicherungsdauerGewuenscht(VP));
                ListeGruendePRO.Add(MaxVersicherbareRenteZurArbeitskraftabsicherungNachZendelioAnnahmerichtlinien(VP));
                ListeGruendePRO.Add(DauerArbeitskraftAbsicherungSollKuerzerAlsHvdauerSein(VP));
                ListeGruendePRO.Add(BerufsbedingtesMaxVersicherbaresEndalterNachZendelioAnnahmerichtlinien(VP));
                // Flagged only for a Beamter at the NBL company with a comfort labour-capacity
                // component; see that factory.
                ListeGruendePRO.Add(VerzichtAufAbstrakteVerweisungSowieDienstunfaehigkeitsklauselGewuenscht(VP));
            }
            #endregion
            #region Selbstständige Berufsunfähigkeit
            else if (LebenHV.IstSgu())
            {
                // SGU products get the cheaper labour-capacity reason, accident reasons and the
                // shared Endalter-below-62 group.
                ListeGruendePRO.Add(BeitragsguenstigeAbsicherungArbeitskraftGewuenscht());
                ListeGruendePRO.Add(SchnellHilfeKapitalGewuenscht());
                ListeGruendePRO.Add(MaxVersicherbareRenteZurArbeitskraftabsicherungNachZendelioAnnahmerichtlinien(VP));
                ListeGruendePRO.Add(BerufsbedingtesMaxVersicherbaresEndalterNachZendelioAnnahmerichtlinien(VP));
                ListeGruendePRO.Add(ArbeitskraftUnfallGewuenscht());
                ListeGruendePRO.Add(LeistungInvaliditaetUnfallGewuenscht());
                ListeGruendePRO.Add(EndalterDerAbsicherungUnter62JahreGruppe());
                ListeGruendePRO.Add(EndalterAbsicherungUnter62HoehererBeitragsaufwandNichtMoeglich());
                ListeGruendePRO.Add(EndalterAbsicherungUnter62WeiterePersonenZumHaushaltseinkommenBeitragen());
                ListeGruendePRO.Add(EndalterAbsicherungUnter62ZukuenftigFinanzielleVerpflichtungenWegfallen());
                ListeGruendePRO.Add(EndalterAbsicherungUnter62AusgeuebteTaetigkeitNichtLaengerVersicherbar());
            }
            #endregion
        }
        #endregion

        #region Gründe PRO - Implementierung

        #region Grunde Pro nicht zuordenbar
        /// <summary>
        /// GrundPROA02: Wunsch nach vermögenswirksamen Leistungen
        /// </summary>
        protected BT_BeratungsbogenGruendePROBasis AnlageVonVermoegenswirksamenLeistungen()
        {
            // Flag mirrors IstVWL; Init calls this only after IstVWL returned true, so there the
            // entry is flagged.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AnlageVonVermogenswirksamenLeistungen,
                GuiText = "Anlage von vermögenswirksamen Leistungen",
                SollZugesteuertWerden = LebenHV.IstVWL()
            };

            return _result;
        }

        /// <summary>
        /// GrundPROIA04: Wunsch nach günstiger Besteuerung in der Rentenphase
        /// </summary>
        protected BT_BeratungsbogenGruendePROBasis NiedrigeBesteuerungRentenphaseGewuenscht()
        {
            // Returns null when there is no product; a missing main insurance instead yields an
            // unflagged entry because the flag tests LebenHV for null.
            if (LebenProdukt == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AltersvorsorgeMitPrimabestimmteBesteuerung,
                GuiText = "Niedrige Besteuerung in der Rentenphase",
                SollZugesteuertWerden = LebenHV != null && LebenHV.IstPrivateRente()
            };
            return _result;
        }

        /// <summary>
        /// GrundPROIA05: Garantierte Mindest-Todesfallsumme zur Absicherung Hinterbliebener ist gewünscht.
        /// </summary>
        protected BT_BeratungsbogenGruendePROBasis GarantierteMindesttodesfallsummeZurAbsicherungHinterbliebenerGewuenscht()
        {
            // Both guards return null, which Init stores as a null entry; otherwise the flag
            // depends only on IstComfortRente.
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.RentenversicherungFondsgebundenEinzahlung,
                GuiText = "Garantierte Mindest-Todesfallsumme zur Absicherung Hinterbliebener ist gewünscht.",
                SollZugesteuertWerden = LebenHV.IstComfortRente()
            };
            return _result;
        }

        /// <summary>
        /// GrundPROIA08: Wunsch nach Wahlmöglichkeit zwischen Rentenleistung und Kapitalabfindung am Ende der Aufschubdauer
        /// </summary>
        protected BT_BeratungsbogenGruendePROBasis WahlmoeglichkeitRentenleistungKapitalabfindungEndeAufschubdauer()
        {
            // Flagged for a private pension that is not immediate-start, i.e. has a deferment
            // period at whose end the choice can be made.
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.WahloptionRenteOderKapitalabfindung,
                GuiText = "Wahlmöglichkeit zwischen Rentenleistung und Kapitalabfindung am Ende der Aufschubdauer",
                SollZugesteuertWerden = LebenHV.IstPrivateRente() && !LebenHV.IstSofortbeginnend()
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis AbsicherungVonAngehoerigenGewuenscht()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            // The three explicit defaults leave consent open, not pre-filled and not marked for
            // deletion; the flag is set for any NES main insurance.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AbsicherungVonAngehoerigen,
                GuiText = "Absicherung von Angehörigen gewünscht",
                SollZugesteuertWerden = LebenHV.IstNES(),
                Zustimmung = null,
                SollFestVorbelegtWerden = false,
                SollGeloeschtWerden = false
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis AbsicherungBisAlter100NichtFinanzierbar()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AbsicherungBis100NichtFinanzierbar,
                GuiText = "Eine Absicherung bis zum Alter 100 ist nicht finanzierbar."
                
            };
            // Endalter is compared with the lifted operator, so a null Endalter gives false; for
            // example Endalter 85 flags it and Endalter 100 does not.
            // KundeWuenschtAbsicherungBisAlter100 covers exactly 100, so with a known Endalter of
            // at most 100 exactly one of the two is flagged for NES.
            _result.SollZugesteuertWerden = LebenHV.IstNES() && LebenHV.Endalter<100;
            _result.Zustimmung = null;
            _result.SollFestVorbelegtWerden = false;
            _result.SollGeloeschtWerden = false;
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis UnternehmenWillSichGegenFinanzielleFolgenEinesAusfallsDerVpAbsichern()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.UnternehmenSollBeiAusfallDerVpAbgesichertSein,
                GuiText = "Das Unternehmen will sich gegen die finanziellen Folgen eines Ausfalls der versicherten Person absichern.",
                SollZugesteuertWerden = LebenHV.IstNES() && LebenHV.IstKeymanAbsicherung()
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis AbsicherungDienstunfaehigkeitGewuenscht()
        {
            // The initializer sets the flag for an SBU at NBL with an Einsteiger or Comfort BU;
            // the block below can additionally force it on for risk insurances.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.SchutzBeiDienstunfaehigkeit,
                GuiText = "Es ist die Absicherung der Dienstunfähigkeit gewünscht.",
                SollZugesteuertWerden = LebenHV.IstSbu() && LebenProdukt.IstNbl() && (LebenProdukt.IstEinsteigerBU() || LebenProdukt.IstComfortBU())
            };

            // The conditions short-circuit, so VP is read only when the risk insurance has a Buz
            // at NBL; then VP must be non-null for the Beamter test.
            if (LebenHV.IstRisikoOderTodesfallversicherung() && LebenProdukt.hatBuz() && LebenProdukt.IstNbl() && VP.IstBeamter())
            {
                var pGewLeistungInfo = BT_RisikotarifeGewuenschteLeistung.Create(LebenProdukt);
                if (pGewLeistungInfo != null)
                {
                    // Only a falling or a constant death benefit selection forces the flag on and
                    // resets consent, pre-fill and deletion marks to open values.
                    if (pGewLeistungInfo.AuswahlEintrag().Schluessel == BT_RisikotarifeGewuenschteLeistung.FallendeTodesfallleistung.Schluessel ||
                        pGewLeistungInfo.AuswahlEintrag().Schluessel == BT_RisikotarifeGewuenschteLeistung.KonstanteTodesfallleistung.Schluessel )
                    {
                        _result.SollZugesteuertWerden = true;
                        _result.Zustimmung = null;
                        _result.SollGeloeschtWerden = false;
                        _result.SollFestVorbelegtWerden = false;
                    }
                }
            }

            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis LeistungInvaliditaetUnfallGewuenscht()
        {
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.UnfallZusatzversicherung,
                GuiText = "Leistungen bei Invalidität durch Unfall sind gewünscht.",
                SollZugesteuertWerden = TAA.GetUnfallZusatzProdukt() != null
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis KundeWuenschtAbsicherungBisAlter100()
        {

            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.ABsicherungBis100,
                GuiText = "Der Kunde wünscht eine Absicherung bis zum Alter 100."
            };
            // Only an Endalter of exactly 100 counts; 99 or null leave the entry unflagged.
            _result.SollZugesteuertWerden = LebenHV.IstNES() && LebenHV.Endalter == 100;
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis PremiumLeistungenGewuenscht()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.PremiumLeistungenGewuenscht,
                GuiText = "Premium-Leistungen - z. B. Versicherung einer weiteren schweren Erkrankung, Assistance-Leistungen, Soforthilfe - gewünscht",
                SollZugesteuertWerden = LebenHV.IstNES() && LebenHV.IstNESPremium()
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis ZusaetzlicheErkrankungenSollenFuerMitversicherteKinderAbgesichertSein()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.ZusaetzlichErkrankungenSollFuerKinderAbgesichertSein,
                GuiText = "Zusätzliche Erkrankungen sollen für (mit)versicherte Kinder abgesichert sein.",
                SollZugesteuertWerden = LebenHV.IstNES() && LebenHV.IstNESK()
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis TodesfallabsicherungFuerHinterbliebeneGewuenscht()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.TodesfallAbsicherungFuerHinterbliebene,
                GuiText = "Todesfall-Absicherung für Hinterbliebene gewünscht",
                SollZugesteuertWerden = LebenHV.IstNES(),
                Zustimmung = null,
                SollFestVorbelegtWerden = false,
                SollGeloeschtWerden = false
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis GarantierteRentensteigerungGewuenscht()
        {
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.GarantierteRentensteigerungGewuenscht,
                GuiText = "Es ist eine garantierte Rentensteigerung im Leistungsfall gewünscht."
            };

            // The entry is built first, but a product without a labour-capacity main insurance
            // yields null instead; otherwise the flag reports HatGarantierteRentensteigerung.
            BT_ArbeitskraftAbsicherung AkaHauptVersicherung = LebenProdukt.GetArbeitskraftAbsicherungHV();
            if (AkaHauptVersicherung == null) { return null; }

            _result.SollZugesteuertWerden = AkaHauptVersicherung.HatGarantierteRentensteigerung();
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis EndalterDerAbsicherungUnter62JahreGruppe()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.EndalterDerAbsicherungUnter62Jahre,
                GuiText = "Endalter der Absicherung unter 62 Jahre weil:"
            };
            // Header of the Endalter group, e.g. Endalter 60 flags it, 62 does not, and a null
            // Endalter gives false.
            _result.SollZugesteuertWerden = LebenHV.Endalter < 62;
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis EndalterAbsicherungUnter62HoehererBeitragsaufwandNichtMoeglich()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            // The leading spaces in GuiText indent the sub-reason under the header; its flag
            // repeats the header condition, and the same pattern holds for the next three
            // sub-reasons.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.EndalterUnter62HoehererBeitragsaufwandNichtMoeglich };
            _result.SollZugesteuertWerden = LebenHV.Endalter < 62;
            _result.SollFestVorbelegtWerden = false;
            _result.Zustimmung = null;
            _result.SollGeloeschtWerden = false;
            _result.GuiText = "   höherer Beitragsaufwand nicht möglich ist.";
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis EndalterAbsicherungUnter62WeiterePersonenZumHaushaltseinkommenBeitragen()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.EndalterUnter62WeiterePersonenZumHaushaltseinkommen };
            _result.SollZugesteuertWerden = LebenHV.Endalter < 62;
            _result.SollFestVorbelegtWerden = false;
            _result.Zustimmung = null;
            _result.SollGeloeschtWerden = false;
            _result.GuiText = "   weitere Personen zum Haushalseinkommen beitragen.";
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis EndalterAbsicherungUnter62ZukuenftigFinanzielleVerpflichtungenWegfallen()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.EndalterUnter62FinanzielleVerpflichtungenFallenWeg };
            _result.SollZugesteuertWerden = LebenHV.Endalter < 62;
            _result.SollFestVorbelegtWerden = false;
            _result.Zustimmung = null;
            _result.SollGeloeschtWerden = false;
            _result.GuiText = "   zukünftig finanzielle Verpflichtungen (z. B. Kinder, Finanzierung) wegfallen.";
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis EndalterAbsicherungUnter62AusgeuebteTaetigkeitNichtLaengerVersicherbar()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.EndalterUnter62TaetigkeitNichtLaengerVersicherbar };
            _result.SollZugesteuertWerden = LebenHV.Endalter < 62;
            _result.SollFestVorbelegtWerden = false;
            _result.Zustimmung = null;
            _result.SollGeloeschtWerden = false;
            _result.GuiText = "   die ausgeübte Tätigkeit nicht länger versicherbar ist.";
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis ArbeitskraftUnfallGewuenscht()
        {
            // The product decides via HatUnfallBUZvsUR for VP; only a missing product returns
            // null.
            if (LebenProdukt == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.UnfallBuZusatzleistung,
                GuiText = "Zusätzliche Leistung bei unfallbedingter Berufsunfähigkeit ist gewünscht.",
                SollZugesteuertWerden = LebenProdukt.HatUnfallBUZvsUR(VP)
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis ArbeitskraftEInsteigerTarifGewuenscht(BT_Person _person = null)
        {
            // The text depends on the product kind: a BU that is not BieneMaja gets the
            // BU-Einsteiger text, every other product the child text.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.EinsteigerTarif };
            if (LebenHV.IstBerufsunfaehigkeit() && !LebenHV.IstBieneMaja())
            { _result.GuiText = "Es ist der BU-Einsteigertarif gewünscht."; }
            else
            { _result.GuiText = "Frühzeitiger und günstiger Einstieg in eine Absicherung der Arbeitskraft für das Kind ist gewünscht."; }

            // IstEinsteigerBU alone is enough; otherwise a school or junior protection letter
            // without provider is needed together with one of four variants. With _person null, as
            // in the BU branch, IstSchuelerOderStudentBU receives null.
            _result.SollZugesteuertWerden = LebenHV.IstEinsteigerBU() ||
                    ((LebenHV.IstSchuelerSchutzBrief() || LebenHV.IstJuniorSchutzBriefOhneVersorger()) && (LebenHV.IstSchuelerOderStudentBU(_person)
                    || LebenHV.IstIbuS() || LebenHV.IstSbuS() || (LebenHV.IstFRV() && LebenProdukt.HatBuz())));
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis BeitragsbefreiungFuerFallEinerBuIstZuEmpfehlen()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.BeitragsbefreiungsempfehlungFuerBu,
                GuiText = "Eine Beitragsbefreiung für den Fall einer Berufsunfähigkeit ist zu empfehlen.",
                SollZugesteuertWerden = LebenHV.IstNES() && (LebenProdukt.hatBeitragsbefreiung() || LebenProdukt.HatBuzC())
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis AbsicherungLebensstandardBeiSchwererErkrankungGewuenscht()
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            // Open consent defaults; flagged for any NES main insurance.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AbsichrungLebensstandard,
                GuiText = "Absicherung des Lebensstandards bei schwerer Erkrankung gewünscht",
                SollZugesteuertWerden = LebenHV.IstNES(),
                Zustimmung = null,
                SollFestVorbelegtWerden = false,
                SollGeloeschtWerden = false
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis KapitalzahlungBeiSchwererErkrankungZurVerwendungBesondererBehandlungsmethodenGewuenscht()
        {
            if (LebenProdukt == null) { return null; }

            // Flagged for any NES main insurance, with consent left open.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.KapitalzahlungBeschwererErkrankungZurVerwendungVonBesonderenBehandlungsmethoden,
                GuiText = "Kapitalzahlung bei schwerer Erkrankung zur Verwendung für besondere Behandlungsmethoden gewünscht",
                SollZugesteuertWerden = LebenHV.IstNES(),
                Zustimmung = null,
                SollFestVorbelegtWerden = false,
                SollGeloeschtWerden = false
            };
            if (LebenHV == null) { return null; }

            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis BeitragsguenstigeAbsicherungArbeitskraftGewuenscht()
        {
            if (LebenProdukt == null) { return null; }

            // Reads the main insurance from the product again instead of the cached LebenHV and
            // returns null when none exists; the flag covers Basis BU, a Basis Buz on the product,
            // or SGU.
            BT_Elementarprodukt EpHauptVersicherung = LebenProdukt.GetHauptVersicherung();
            if (EpHauptVersicherung == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.BeitragsguenstigeArbeitskraftAbsicherung,
                GuiText = "Es ist eine beitragsgünstige Absicherung der Arbeitskraft gewünscht.",
                SollZugesteuertWerden = EpHauptVersicherung.IstBasisBU() || LebenProdukt.HatBasisBuz() || EpHauptVersicherung.IstSgu()
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis FondsguthabenZumAblaufGewuenscht()
        {
            // IbuS is tested before Ibu, so a main insurance matching both gets the shorter text;
            // matching neither returns null rather than an unflagged entry.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.FondsguthabenZumAblaufGewuenscht, SollZugesteuertWerden = false };
            if (LebenHV.IstIbuS())
            {
                _result.SollZugesteuertWerden = true;
                _result.GuiText = "Mögliches Fondsguthaben zum Ablauf der Versicherung ist gewünscht.";
                return _result;
            }
            else if (LebenHV.IstIbu())
            {
                _result.SollZugesteuertWerden = true;
                _result.GuiText = "Absicherung der Arbeitskraft mit möglichem Fondsguthaben zum Ablauf der Versicherung ist gewünscht.";
                return _result;
            }
            return null;
        }

        protected BT_BeratungsbogenGruendePROBasis PremiumTarifMitLeistungBeiKrankschreibungArbeitsunfaehigkeitGewuenscht()
        {
            if (LebenProdukt == null) { return null; }

            // Null product or main insurance returns null; otherwise the flag is IstPremiumBU.
            BT_Elementarprodukt EpHauptVersicherung = LebenProdukt.GetHauptVersicherung();
            if (EpHauptVersicherung == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.BueRenteMitPremiumTarifAufschubAourNachversicherungGewuenscht,
                GuiText = "Es ist der Premium-Tarif mit Leistung bei Arbeitsunfähigkeit, ereignisunabhängiger Nachversicherungsmöglichkeit, zusätzlicher lebenslanger Rente bei Pflegebedürftigkeit gewünscht.",
                SollZugesteuertWerden = EpHauptVersicherung.IstPremiumBU()
            };
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis EinschlussArbeitskraftAbsicherungFuerBuGewuenscht()
        {
            // Returns null when the product has no labour-capacity main insurance; the product
            // itself must exist, as it is used without a guard.
            BT_ArbeitskraftAbsicherung AkaHauptVersicherung = LebenProdukt.GetArbeitskraftAbsicherungHV();
            if (AkaHauptVersicherung == null) { return null; }

            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.BuSchutzGewuenscht,
                GuiText = "Option zum späteren Abschluss einer Berufsunfähigkeitsversicherung ist gewünscht."
            };

            // A null Leistungsumfang info counts as not standard, so the flag then stays false; it
            // also requires a non-BieneMaja AKA that is a school or student BU for VP.
            var pLeistungsumfangInfo = BT_BULeistungsumfangInfo.Create(LebenProdukt, VP);
            _result.SollZugesteuertWerden = !AkaHauptVersicherung.IstBieneMaja() &&
                                            (pLeistungsumfangInfo != null && pLeistungsumfangInfo.Schluessel == BT_BULeistungsumfangInfo.Standard.Schluessel) &&
                                            AkaHauptVersicherung.IstSchuelerOderStudentBU(VP);
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis GarantierteRentensteigerungImBuLeistungsfallGewuenscht(BT_Person _person)
        {
            if (LebenProdukt == null) { return null; }
            if (LebenHV == null) { return null; }

            // && binds tighter than ||, so the flag is (AKA main insurance present and with
            // guaranteed increase) or HatBuzRd for the person. Unlike most reasons the entry is
            // marked for fixed pre-filling.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.SchutzVorMittlererZukiftAngestrebt,
                GuiText = "Es ist eine garantierte Rentensteigerung im BU-Leistungsfall gewünscht.",
                SollZugesteuertWerden = LebenAkaHV != null && LebenAkaHV.HatGarantierteRentensteigerung()
                                        || LebenProdukt.HatBuzRd(_person),
                SollFestVorbelegtWerden = true
            };
            return _result;
        }

        /// <summary>
        /// Returns the stored BT_Grund for the given reason from ErsteEmpfehlung, or null when the
        /// value is missing, there is no recommendation, or nothing is stored for it.
        /// </summary>
        public BT_Grund GetGrundPro(BT_ST_GrundPro? _enumGrundPro)
        {
            if (_enumGrundPro.HasValue && this.ErsteEmpfehlung != null)
            {
                BT_Grund gefundenerGrund = this.ErsteEmpfehlung.GetGrundProAusEmpfehlung(_enumGrundPro.Value);
                if (gefundenerGrund != null)
                {
                    return gefundenerGrund;
                }
            }

            return null;
        }

        /// <summary>
        /// Converts the text with GetEnumAusText; when that yields no value the enum overload
        /// returns null.
        /// </summary>
        public BT_Grund GetGrundPro(String _grundProZustimmung)
        {
            BT_ST_GrundPro? wert = BT_DatenAllgemein.GetEnumAusText<BT_ST_GrundPro>(_grundProZustimmung);

            return GetGrundPro(wert);
        }

        /// <summary>
        /// A leading PRO is stripped case-sensitively, e.g. PROKapital30 becomes Kapital30 before
        /// conversion; a null argument throws. A null result means either no stored entry or an
        /// open answer.
        /// </summary>
        public bool? GetGrundProZustimmung(String _grundProZustimmung)
        {
            if (_grundProZustimmung.StartsWith("PRO"))
            {
                _grundProZustimmung = _grundProZustimmung.Substring(3, _grundProZustimmung.Length - 3);
            }

            BT_Grund gefundenerGrund = GetGrundPro(_grundProZustimmung);
            if (gefundenerGrund != null)
            {
                return gefundenerGrund.Zustimmung;
            }

            return null;
        }

        /// <summary>
        /// Strips the PRO prefix, converts the key and stops silently on an unknown key or a
        /// missing recommendation. The candidate list decides the outcome: no candidate means
        /// nothing happens, a flagged candidate gets its answer stored, an unflagged one has any
        /// stored answer removed.
        /// </summary>
        public void Set(bool? _wert, String _grundProZustimmung)
        {
            if (_grundProZustimmung.StartsWith("PRO"))
            {
                _grundProZustimmung = _grundProZustimmung.Substring(3, _grundProZustimmung.Length - 3);
            }
            BT_ST_GrundPro? grundProEnum = BT_DatenAllgemein.GetEnumAusText<BT_ST_GrundPro>(_grundProZustimmung);
            if (!grundProEnum.HasValue) { return; }
            if (this.ErsteEmpfehlung == null) { return; }

            // Lifted equality of the two nullable values; with duplicate ArtIDs in the list only
            // the first candidate is considered.
            BT_BeratungsbogenGruendePROBasis gefundenerGrund = this.ListeGruendePRO.FirstOrDefault(_g => (_g != null && _g.ArtID == grundProEnum));
            if (gefundenerGrund != null)
            {
                if (gefundenerGrund.SollZugesteuertWerden == true)
                {
                    // An existing stored entry is updated in place, so repeated calls do not
                    // create duplicates.
                    BT_Grund gefundenerGrund2 = this.GetGrundPro(gefundenerGrund.ArtID);
                    if (gefundenerGrund2 != null)
                    {
                        gefundenerGrund2.Zustimmung = _wert;
                    }
                    else
                    {
                        // A new BT_GrundPro takes its Beschreibung from the candidate's DruckText,
                        // not from GuiText.
                        this.ErsteEmpfehlung.Grund.Add(new BT_GrundPro()
                        {
                            ArtID = gefundenerGrund.ArtID,
                            Beschreibung = gefundenerGrund.DruckText,
                            Zustimmung = _wert
                        });
                    }
                }
                else
                {
                    // An unflagged reason keeps no answer: whatever _wert was passed, every stored
                    // entry with this ArtID is removed.
                    Loeschen(ErsteEmpfehlung, gefundenerGrund.ArtID);
                }
            }
        }

        /// <summary>
        /// Runs in two passes over the same list: first it removes stored entries of every
        /// candidate marked SollGeloeschtWerden, then it calls Set for candidates that are both
        /// flagged and marked, writing their own Zustimmung back.
        /// </summary>
        public void BestueckeBiPROMitGruendePRO()
        {
            if (this.ErsteEmpfehlung == null) { return; }

            // The null test skips the null entries the factories may have added.
            foreach (BT_BeratungsbogenGruendePROBasis grund in this.ListeGruendePRO.Where(_g => (_g != null && _g.SollGeloeschtWerden == true)))
            {
                Loeschen(this.ErsteEmpfehlung, grund.ArtID);
            }
            foreach (BT_BeratungsbogenGruendePROBasis grund in this.ListeGruendePRO)
            {
                if (grund != null)
                {
                    if (grund.ArtID.HasValue)
                    {
                        if (grund.SollZugesteuertWerden == true && grund.SollGeloeschtWerden == true)
                        {
                            // ArtID has a value here, so ToString gives the enum name, which Set
                            // converts back with GetEnumAusText.
                            this.Set(grund.Zustimmung, grund.ArtID.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every BT_GrundPro with a matching ArtID, duplicates included, and leaves other
        /// BT_Grund kinds alone. Returns true whenever both arguments are usable, even if nothing
        /// matched, and false otherwise; null is never returned.
        /// </summary>
        public static bool? Loeschen(BT_Empfehlung _empfehlung, BT_ST_GrundPro? _grundPro)
        {
            if (_empfehlung != null && _grundPro.HasValue)
            {
                _empfehlung.Grund.RemoveAll(_grund => (_grund is BT_GrundPro && (_grund as BT_GrundPro).ArtID == _grundPro));
                return true;
            }
            return false;
        }

        public BT_BeratungsbogenGruendePROBasis StaatlicheFoerderung()
        {
            // Flag mirrors IstZulagenRente; Init calls it only in the Zulagen-Rente branch.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                GuiText = "Staatliche Förderung in der Ansparphase",
                ArtID = BT_ST_GrundPro.StaatlicheFoerderung,
                SollZugesteuertWerden = LebenHV.IstZulagenRente()
            };
        }
        protected BT_BeratungsbogenGruendePROBasis HoehereErtragschancenSparanteilInInvestmentfonds()
        {
            // Needs one of five product families and a fund-linked main insurance, e.g. a
            // fund-linked BieneMaja flags it while a conventional private pension does not.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.HoehereErtragschancenSparanteilInFonds,
                GuiText = "Höhere Ertragschancen durch Anlage von im Beitrag enthaltenen Sparanteilen in Investmentfonds gewünscht.",
                SollZugesteuertWerden = ((LebenHV.IstVWL() || LebenHV.IstLebensversicherung() || LebenHV.IstPrivateRente() || LebenHV.IstBasisRente() || LebenHV.IstBieneMaja()) && LebenHV.IstFondsgebunden())
            };
        }

        public BT_BeratungsbogenGruendePROBasis Wohnriester()
        {
            // Flag mirrors IstZulagenRente.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                GuiText = "Wohn-Riester-fähiges Produkt",
                ArtID = BT_ST_GrundPro.Wohnriester,
                SollZugesteuertWerden = LebenHV.IstZulagenRente()
            };
        }

        public BT_BeratungsbogenGruendePROBasis Kapital30()
        {
            // Flag mirrors IstZulagenRente.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                GuiText = "Kapitalauszahlung bis 30 % bei Rentenbeginn möglich/gewünscht",
                ArtID = BT_ST_GrundPro.Kapital30,
                SollZugesteuertWerden = LebenHV.IstZulagenRente()
            };
        }
        public BT_BeratungsbogenGruendePROBasis BUSchutz()
        {
            // Needs a Zulagen-Rente main insurance and labour-capacity cover on the product.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                GuiText = "Eine (teilweise) Beitragsfinanzierung der ZulagenRente bei Berufsunfähigkeit ist gewünscht.",
                ArtID = BT_ST_GrundPro.BUSchutz,
                SollZugesteuertWerden = LebenHV.IstZulagenRente() && LebenProdukt.HatArbeitskraftAbsicherung()
            };
        }

        /// <summary>
        /// GrundPROIA09: Unverwertbarkeit des Vermögens gewünscht
        /// </summary>
        protected BT_BeratungsbogenGruendePROBasis UnverwertbarkeitdesVermoegensGewuenscht()
        {
            // Basis Rente is tested before Zulagen-Rente for the text; when neither applies
            // GuiText stays unset and the flag is false.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.UnverwertbarkeitdesvorhandenenVermoegens };
            if (LebenHV.IstBasisRente())
            {
                _result.GuiText = "Unverwertbarkeit des Vermögens bei Arbeitslosengeld II-Bezug";
            }
            else if (LebenHV.IstZulagenRente())
            {
                _result.GuiText = "Unverwertbarkeit des Vermögens bei Arbeitslosengeld II-Bezug / Insolvenz";
            }
            _result.SollZugesteuertWerden = LebenHV.IstZulagenRente() || LebenHV.IstBasisRente();
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis FuerAbsicherungArbeitskraftIstGegenueberLeistungsdauerVerkuerzteVersicherungsdauerGewuenscht(BT_Person _person)
        {
            // RaJn for the person is compared with true, so any other result leaves the entry
            // unflagged even when the product has a Buz.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.MoeglichkeitZurAbsicherungFUrBu,
                SollZugesteuertWerden = LebenProdukt.hatBuz() && LebenProdukt.RaJn(_person) == true,
                GuiText = "Für die Absicherung der Arbeitskraft ist eine gegenüber der Leistungsdauer verkürzte Versicherungsdauer gewünscht."
            };
        }
        public BT_BeratungsbogenGruendePROBasis SteuerlicheFoerderungBU()
        {
            // Shares its ArtID with SteuerlicheFoerderungBUGewuenscht; Init appends only one of
            // the two per branch.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                GuiText = "Steuerliche Förderung der Beiträge zur Berufsunfähigkeitsversicherung in der Ansparphase ist gewünscht.",
                ArtID = BT_ST_GrundPro.SteuerlicheFrderungBuBeitraege,
                SollZugesteuertWerden = LebenHV.IstZulagenRente() && LebenProdukt.HatArbeitskraftAbsicherung()
            };
        }
        public BT_BeratungsbogenGruendePROBasis ComfortLeistungenGewuenscht()
        {
            // Only a BT_SchwereErkrankungAbsicherung main insurance can be flagged; otherwise the
            // entry is returned unflagged.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis();
            _result.GuiText = "Comfort-Leistungen sind aufgrund der Lebenssituation des Kunden ausreichend und gewünscht.";
            _result.ArtID = BT_ST_GrundPro.NesComfortLeistung;

            if (LebenHV is BT_SchwereErkrankungAbsicherung)
            {
                BT_NESLeistungsumfangInfo pLeistungsumfang = BT_NESLeistungsumfangInfo.Create(LebenProdukt);
                // Format g gives the enum member's name, so the stored Schluessel must equal the
                // name Comfort for the flag to be set.
                if (pLeistungsumfang != null &&
                    pLeistungsumfang.Schluessel == BT_ST_SchwereErkrankungAuspraegung.Comfort.ToString("g"))
                {
                    _result.SollZugesteuertWerden = true;
                }
            }
            
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis BeitragszahlungStaatlichGefoerdert()
        {
            // Flag mirrors IstBasisRente.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.BeitragszahlungIstStaatlichGefoerdert,
                SollZugesteuertWerden = LebenHV.IstBasisRente(),
                GuiText = "Beitragszahlung staatlich gefördert"
            };
        }

        public BT_BeratungsbogenGruendePROBasis TarifMitVereinfachtenGesundheitsfragenUnd3JaehrigerWartezeitGewuenscht()
        {
            // Flagged only when the product has a BuzRenteRR for VP, the main insurance is a
            // Zulagen-Rente, and simplified health questions were requested.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() 
            { 
                GuiText = "Es ist eine Berufsunfähigkeits-Zusatzversicherung mit vereinfachten Gesundheitsfragen und 3jähriger Wartezeit gewünscht.", 
                ArtID = BT_ST_GrundPro.BerufsuUnfaehigkeitsZusatzversicherungMWartezeit3Jahre_AplusU
            };
            var sollZugesteuertWerden = (LebenProdukt.GetBuzRenteRR(VP) != null &&
                LebenHV.IstZulagenRente() && LebenProdukt.GetEinfacheGesundheitsfragenGewuenscht());
            _result.SollZugesteuertWerden = sollZugesteuertWerden;
            return _result;
        }

        public BT_BeratungsbogenGruendePROBasis DauerArbeitskraftAbsicherungSollKuerzerAlsHvdauerSein()
        {
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() 
            { 
                GuiText = "Die Dauer der Arbeitskraft-Absicherung soll kürzer als die Hauptversicherungsdauer sein.", 
                ArtID = BT_ST_GrundPro.BeiAkDieDauerDerAbsicherungSollKuerzerAlsHvdauerSein 
            };
            // The BU variants come from BT_BULeistungsumfangInfo.AlleAuspraegungen for the
            // product, not from the AlleBuzAuspraegungen list passed to the constructor.
            var hvVEn = this.LebenHV.Endalter;
            var alleAuspraegungen = BT_BULeistungsumfangInfo.AlleAuspraegungen(this.LebenProdukt).ToList();
            var buzEndalterRente = BT_ZVS_BuzR.GetBuzEndalterRente(this.LebenProdukt, this.VP, alleAuspraegungen);
            var buzEndalterBerfrei = BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(this.LebenProdukt, this.VP, alleAuspraegungen);

            // Example: main Endalter 67 with BUZ rente Endalter 60 flags it when the Zulagen-Rente
            // and BuzRenteRR conditions hold; a premium-waiver Endalter of 65 flags it on its own.
            // Any null Endalter makes its part false.
            var sollZugesteuertWerden =
                   ((this.LebenProdukt.GetBuzRenteRR(this.VP) != null &&
                     this.LebenHV.IstZulagenRente() &&
                     hvVEn.HasValue &&
                     (buzEndalterRente.HasValue) &&
                     (hvVEn > buzEndalterRente))
                    ||
                    (buzEndalterBerfrei.HasValue &&
                     (hvVEn > buzEndalterBerfrei) &&
                     (hvVEn.HasValue)));
            _result.SollZugesteuertWerden = sollZugesteuertWerden;

            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis KeinjalveNexZurDeckungDerBestattungskosten()
        {
            // Flag mirrors IstBestattungsvorsorge; consent defaults are open.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                GuiText = "Es besteht keine Vorsorge zur Deckung der Bestattungskosten.",
                ArtID = BT_ST_GrundPro.KeinjalveNexZurDeckungDerBestattungskosten,
                SollZugesteuertWerden = LebenHV.IstBestattungsvorsorge(),
                SollFestVorbelegtWerden = false,
                Zustimmung = null,
                SollGeloeschtWerden = false
            };
        }

        protected BT_BeratungsbogenGruendePROBasis KeineAusreichendjalveNexZurDeckungDerBestattungskosten()
        {
            // Flag mirrors IstBestattungsversorgung; consent defaults are open.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                GuiText = "Es besteht keine ausreichende Vorsorge zur Deckung der Bestattungskosten.",
                ArtID = BT_ST_GrundPro.KeineAusreichendjalveNexZurDeckungDerBestattungskosten,
                SollZugesteuertWerden = LebenHV.IstBestattungsversorgung(),
                SollFestVorbelegtWerden = false,
                Zustimmung = null,
                SollGeloeschtWerden = false
            };
        }
        #endregion
        #region HV private rente /Basis rente
        protected BT_BeratungsbogenGruendePROBasis RentenleistungZurAbsicherungHinterbliebenenGewuenscht()
        {
            // The text is chosen in two steps: a Basis Rente first gets the anspruchsberechtigt
            // text, which a matching Todesfallschutz key then replaces; with neither, GuiText
            // stays unset.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis();
            if (LebenHV.IstBasisRente())
            {
                _result.GuiText = "Rentenleistung zur Absicherung anspruchsberechtigter Hinterbliebener ist gewünscht.";
            }
            var tdsLeistung = BT_TodesfallschutzInfo.Create(LebenHV);
            if (tdsLeistung != null)
            {
                if (tdsLeistung.Schluessel == BT_TodesfallschutzInfo.Hinterbliebenenrente.Schluessel ||
                    tdsLeistung.Schluessel == BT_TodesfallschutzInfo.HinterbliebenenrenteUndRentengarantiezeit.Schluessel ||
                    tdsLeistung.Schluessel == BT_TodesfallschutzInfo.BeitragsrueckgewaehrUndRentengarantiezeit.Schluessel)
                {
                    _result.GuiText = "Rentenleistung zur Absicherung Hinterbliebener ist gewünscht.";
                }
            }

            _result.ArtID = BT_ST_GrundPro.RenteZurAbsicherungVonHinterbliebeneGewuenscht;

            var pBool = false;
            // Of the three keys that change the text, only
            // HinterbliebenenrenteUndRentengarantiezeit on a conventional, immediate-start main
            // insurance sets the flag.
            var tdsInfo = BT_TodesfallschutzInfo.Create(LebenHV);
            if (tdsInfo != null && tdsInfo.Schluessel == BT_TodesfallschutzInfo.HinterbliebenenrenteUndRentengarantiezeit.Schluessel &&
                this.LebenHV.IstKonventionell() && this.LebenHV.IstSofortbeginnend())
            {
                pBool = true;
            }

            _result.SollZugesteuertWerden = pBool;
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis MaximalerAnlagehorizont5Jahre()
        {
            // Flag mirrors IstLeistungsdepot.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.MaximalenAnlagehorizont5Jahre,
                GuiText = "Maximaler Anlagehorizont 5 Jahre",
                SollZugesteuertWerden = LebenHV.IstLeistungsdepot()
            };
        }
        protected BT_BeratungsbogenGruendePROBasis SicherheitsorientierteGeldanlageGewuenscht()
        {
            // Flag mirrors IstLeistungsdepot.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.SicherheitsorientierteGeldanlageBisEntschfuerAuszahlungOderEinzahlung,
                GuiText = "Sicherheitsorientierte Geldanlage bis zur Entscheidung einer Wiederanlage gewünscht.",
                SollZugesteuertWerden = this.LebenHV.IstLeistungsdepot()
            };
        }
        protected BT_BeratungsbogenGruendePROBasis BerufsbedingtesMaxVersicherbaresEndalterNachZendelioAnnahmerichtlinien(BT_Person _person)
        {
            // Returns null unless a limit is hit. With an additional-insurance AKA the occupation
            // Endalter is compared with the BUZ rente or premium-waiver Endalter, e.g. 60 and 60
            // flags it; otherwise it is compared with the main insurance Endalter.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.BerufsbedingtesMaxVersicherbaresEndalter,
                GuiText = "Berufsbedingtes maximal versicherbares Endalter nach den MUSTERVERSICHERUNG Annahmerichtlinien.",
                SollZugesteuertWerden = false
            };
            if (LebenProdukt.HatArbeitskraftAbsicherung())
            {
                if (LebenProdukt.HatZvsArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person))
                {
                    int? buzEndalterRente = BT_ZVS_BuzR.GetBuzEndalterRente(LebenProdukt, _person, AlleBuzAuspraegungen);
                    int? buzEndalterBeitragsbefreiung = BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(LebenProdukt, _person, AlleBuzAuspraegungen);
                    int? berufsEndalter;
                    berufsEndalter = BT_VersichertBisAlterBuz.BuzMaxEndalterBeruf(_person, LebenProdukt);
                    if (berufsEndalter.HasValue)
                    {
                        // Each comparison runs only when the BUZ Endalter is known, so a null
                        // value on one side cannot match.
                        if ((buzEndalterRente.HasValue && berufsEndalter == buzEndalterRente) ||
                            (buzEndalterBeitragsbefreiung.HasValue && berufsEndalter == buzEndalterBeitragsbefreiung))
                        {
                            _result.SollZugesteuertWerden = true;
                            return _result;
                        }
                    }
                }
                else
                {
                    int? berufsEndalter = BT_VersichertBisAlterBuz.BuzMaxEndalterBeruf(_person, LebenProdukt);
                    // The reason is due only when a known occupation limit equals Endalter. A
                    // missing occupation limit never makes it due.
                    if (berufsEndalter.HasValue && berufsEndalter == this.LebenHV.Endalter)
                    {
                        _result.SollZugesteuertWerden = true;
                        return _result;
                    }
                }
            }
            return null;
        }
        protected BT_BeratungsbogenGruendePROBasis DauerArbeitskraftAbsicherungSollKuerzerAlsHvdauerSein(BT_Person _person)
        {
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.BeiAkDieDauerDerAbsicherungSollKuerzerAlsHvdauerSein,
                GuiText = "Die Dauer der Arbeitskraft-Absicherung soll kürzer als die Hauptversicherungsdauer sein.",
            };
            // Uses strict greater-than, e.g. main Endalter 67 against BU Endalter 65 flags it,
            // equal values 60 and 60 do not, and a null main Endalter gives false.
            int? hvEndalter = LebenHV.Endalter;
            var endaltervonBu = BT_ZVS_BuzR.GetBuzEndalterRente(LebenProdukt, _person, AlleBuzAuspraegungen.ToList());
            int? bEndalterVonBu = BT_ZVS_BuzB.GetBuzEndalterBeitragsbefreiung(LebenProdukt, _person, AlleBuzAuspraegungen.ToList());
            var test = hvEndalter.HasValue &&
                      ((endaltervonBu.HasValue && hvEndalter > endaltervonBu) ||
                       (bEndalterVonBu.HasValue && hvEndalter > bEndalterVonBu));
            _result.SollZugesteuertWerden = test;

            return _result;
        }
        protected BT_BeratungsbogenGruendePROBasis KarenzzeitBeitragsreduzierungGewuenscht()
        {
            // HatBUKarenzzeit is tested before HatBuzmitKarenzzeit and both give the three-month
            // text; with neither the method returns null.
            if (LebenProdukt == null) { return null; }
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.KarenzzeitZurBeitragsreduzierungGewuenscht };

            if (LebenProdukt.HatBUKarenzzeit(VP))
            {
                _result.SollZugesteuertWerden = true;
                _result.GuiText = "Karenzzeit von 3 Monaten zur Beitragsreduzierung gewünscht.";
                return _result;
            }
            else if (LebenProdukt.HatBuzmitKarenzzeit(VP))
            {
                _result.SollZugesteuertWerden = true;
                _result.GuiText = "Karenzzeit von 3 Monaten zur Beitragsreduzierung gewünscht.";
                return _result;
            }
            else if (LebenProdukt.HatBuzmitKarenzzeit(VP))
            {
                if (LebenHV.IstBerufsunfaehigkeit())
                {
                    _result.GuiText = "Karenzzeit von 1 bzw. 2 Jahren zur Beitragsreduzierung gewünscht.";
                }
                else
                {
                    _result.GuiText = "Eine Karenzzeit von 1 bzw. 2 Jahren zur Beitragsreduzierung ist gewünscht.";
                }
                _result.SollZugesteuertWerden = true;
                return _result;
            }
            return null;
        }
        protected BT_BeratungsbogenGruendePROBasis VerzichtAufAbstrakteVerweisungGewuenscht(BT_Person _person)
        {
            // Flagged for a KomfortBU component when the product is not a Zulagen-Rente, the main
            // insurance is not BieneMaja, and a non-Beamter person is insured at a company other
            // than NBL.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.VerzichtAufAbstreakteVerweisung,
                GuiText = "Verzicht der MUSTERVERSICHERUNG auf die abstrakte Verweisung ist gewünscht."
            };

            // OfType keeps only the labour-capacity components; with none, Any gives false.
            var hatKomfortBU = LebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(_ep => (_ep.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU));
            var gesellschaft = BT_GesellschaftInfo.Create(LebenProdukt);
            _result.SollZugesteuertWerden =
                (hatKomfortBU &&
                 (!LebenProdukt.IstZulagenRente() && !LebenHV.IstBieneMaja() && gesellschaft != null && _person != null && _person.IstBeamter() == false && gesellschaft.Schluessel != BT_GesellschaftInfo.NBL.Schluessel));

            return _result;
        }
        protected BT_BeratungsbogenGruendePROBasis MaxVersicherbareRenteZurArbeitskraftabsicherungNachZendelioAnnahmerichtlinien(BT_Person _person)
        {
            // Returns null unless the occupation's maximum rente equals the chosen guaranteed
            // monthly rente; the first path handles additional-insurance AKA components, the
            // second the main insurance.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.MaximalVersicherbareRenteNachAnnahmerichtlinien,
                SollZugesteuertWerden = false,
                GuiText = "Maximal versicherbare Rente zur Arbeitskraftabsicherung nach den MUSTERVERSICHERUNG Annahmerichtlinien."
            };

            if (LebenProdukt.HatArbeitskraftAbsicherung())
            {
                if (LebenProdukt.HatZvsArbeitskraftAbsicherung(AlleBuzAuspraegungen, _person))
                {
                    var elementargrupe_EP = LebenProdukt.RentenElementarProdukt(AlleBuzAuspraegungen, _person);
                    if (elementargrupe_EP != null)
                    {
                        var hatBuzC = LebenProdukt.HatBuzC();
                        // Comparison is lifted equality on decimal?, so a null maximum rente
                        // matches only when the compared value is also null.
                        decimal? rente = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(_person, hatBuzC);
                        var tatsaechlicheRente = elementargrupe_EP.FirstOrDefault().GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);

                        if (rente == tatsaechlicheRente)
                        {
                            _result.SollZugesteuertWerden = true;
                            return _result;
                        }
                    }
                }
                else
                {
                    // Here the comfort marker comes from IstComfortBU on the main insurance
                    // instead of HatBuzC on the product.
                    var hatBuzRdC = LebenHV.IstComfortBU();
                    decimal? rente = BT_BuzRenteEurVorgabe.GetBuzMaxRenteAusBeruf(_person, hatBuzRdC);
                    var gewaehlteRente = LebenHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);

                    if (rente == gewaehlteRente)
                    {
                        _result.SollZugesteuertWerden = true;
                        return _result;
                    }
                }
            }
            return null;
        }
        protected BT_BeratungsbogenGruendePROBasis VerzichtAufAbstrakteVerweisungSowieDienstunfaehigkeitsklauselGewuenscht(BT_Person _person)
        {
            if (LebenProdukt == null) { return null; }

            // The text depends on whether the main insurance is a BU; the flag needs a Beamter at
            // NBL, a comfort component, and one of five main-insurance kinds.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.VerzichtDerGeselleschaftAufDieAbstrakteVerweisungSowieDienstunfaehigkeitsklausel };
            if (LebenHV.IstBerufsunfaehigkeit())
            { _result.GuiText = "Verzicht der MUSTERVERSICHERUNG auf die abstrakte Verweisung sowie die Dienstunfähigkeits-Klausel ist gewünscht."; }
            else { _result.GuiText = "Verzicht auf die abstrakte Verweisung sowie die Dienstunfähigkeitsklausel ist gewünscht."; }

            var gesellschaft = BT_GesellschaftInfo.Create(LebenProdukt);
            _result.SollZugesteuertWerden =
                                            (LebenProdukt != null && gesellschaft != null && _person != null && _person.IstBeamter() && gesellschaft.Schluessel == BT_GesellschaftInfo.NBL.Schluessel
                                                        &&
                                                        (LebenProdukt.HatBuzC() || (LebenHV.IstSbu() && LebenHV.IstComfortBU()))
                                                        &&
                                                        (LebenHV.IstPrivateRente() || LebenHV.IstBasisRente() || LebenHV.IstRisikoOderTodesfallversicherung() || LebenHV.IstKapitallebensTarif() || LebenHV.IstBerufsunfaehigkeit()));

            return _result;
        }
        protected BT_BeratungsbogenGruendePROBasis AbsicherungKrankentagegeldGewuenscht()
        {
            if (LebenProdukt == null) { return null; }

            // Looks only at the last sales product of the TAA; Verkaufsprodukt must not be empty
            // because Last throws on an empty sequence.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.ArLueckenlosenPassenUebergangArUndBu,
                GuiText = "Lückenloser Übergang von Arbeitsunfähigkeitsleistung auf Berufsunfähigkeitsleistung ist gewünscht."
            };

            // True when any health product there insures a person with VP's PartnerID; products
            // without insured persons are skipped.
            var test = TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>().Any(_ep => (_ep.VersichertePerson != null && _ep.VersichertePerson.Any(_vp => _vp.PartnerID == VP.PartnerID)));

            // Also needs a BU main insurance or a Buz on the product.
            _result.SollZugesteuertWerden = (LebenHV.IstBerufsunfaehigkeit() || LebenProdukt.hatBuz()) && test;
            return _result;
        }
        protected BT_BeratungsbogenGruendePROBasis SteuerlicheFoerderungBUGewuenscht()
        {
            // The text follows the main insurance (Zulagen-Rente) or the product (Basis Rente),
            // but only the product-level Basis Rente together with labour-capacity cover sets the
            // flag.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.SteuerlicheFrderungBuBeitraege };
            if (LebenHV.IstZulagenRente())
            {
                _result.GuiText = "Steuerliche Förderung der Beiträge zur Berufsunfähigkeitsversicherung in der Ansparphase ist gewünscht.";
            }
            else if (LebenProdukt.IstBasisRente())
            {
                _result.GuiText = "Steuerliche Förderung der Beiträge zur Berufsunfähigkeitsversicherung ist gewünscht.";
            }

            var hatArbeitskraftaka = LebenProdukt.HatArbeitskraftAbsicherung();

            _result.SollZugesteuertWerden = hatArbeitskraftaka && LebenProdukt.IstBasisRente();
            return _result;
        }
        protected BT_BeratungsbogenGruendePROBasis AbsicherungArbeitskraftGewuenscht()
        {
            // The base condition covers pension and capital tariffs with labour-capacity cover; a
            // risk or death-benefit insurance with a Buz is flagged regardless.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.EinschlussVonAfaArbeitskraftversicherung };
            _result.GuiText = "Eine Absicherung der Arbeitskraft ist gewünscht.";
            _result.SollZugesteuertWerden = (LebenHV.IstBasisRente() || LebenHV.IstPrivateRente() || LebenHV.IstKapitallebensTarif()) && LebenProdukt.HatArbeitskraftAbsicherung();
            if (LebenHV.IstRisikoOderTodesfallversicherung() && LebenProdukt.hatBuz())
            {
                _result.SollZugesteuertWerden = true;
            }
            return _result;
        }
        protected BT_BeratungsbogenGruendePROBasis HoehereErtragschancenDurchAnlageDerUeberschuesseInInvestmentfondsGewuenscht()
        {
            // Flag mirrors HatInvestBonus.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.HoheresErtragschancenMi,
                SollZugesteuertWerden = LebenHV.HatInvestBonus(),
                GuiText = "Höhere Ertragschancen durch Anlage der Überschüsse in Investmentfonds gewünscht"
            };
        }
        protected BT_BeratungsbogenGruendePROBasis GarantierteKapitalauszahlungGewuenscht()
        {
            // The text follows the product family; an NFV main insurance also gets its answer
            // preset to no without fixed pre-filling.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() { ArtID = BT_ST_GrundPro.Kapitalgarantie };
            if (LebenHV.IstRisikoKapitalOderVwltarif() || LebenHV.IstKonzeptTarif() || LebenHV.IstKapitalisierungstarif())
            {
                _result.GuiText = "Garantierte Kapitalauszahlung gewünscht";
                if (LebenHV.IstNFV())
                {
                    _result.SollFestVorbelegtWerden = false;
                    _result.Zustimmung = false;
                }
            }
            else if (LebenHV.IstBasisRente())
            {
                _result.GuiText = "Garantierte Mindestrente ist gewünscht.";
            }
            else
            {
                _result.GuiText = "Garantierte Kapitalauszahlung bzw. garantierte Mindestrente ist gewünscht.";
            }

            // Four alternatives: a deferred pension with a guarantee-carrying variant, certain
            // BieneMaja variants, a non-lifelong conventional capital tariff, or VWL,
            // Kapitalisierung and Konzept tariffs. E.g. an immediate-start private pension fails
            // the first alternative.
            _result.SollZugesteuertWerden =
                (
                    ((LebenHV.IstPrivateRente() || LebenHV.IstBasisRente()) &&
                        LebenHV.IstAufgeschoben() &&
                            (LebenHV.IstKonventionell() || LebenHV.IstDoppelInvestOderInvestGarant() || LebenHV.IstGarantieInvestRente() || LebenHV.IstKonzeptTarif() || LebenHV.IstDaxRente()))
                    || (LebenHV.IstBieneMaja() && (LebenHV.IstDoppelInvestRente() || LebenHV.IstKonventionellEinmalbeitrag() || LebenHV.IstDaxRente()))
                    ||
                    (LebenHV.IstKapitallebensTarif() && LebenHV.IstKonventionell() && !LebenHV.IstLebenslangerTarif())
                    || (LebenHV.IstVWL() || LebenHV.IstKapitalisierungstarif() || LebenHV.IstKonzeptTarif())
                 );
            return _result;
        }
        protected BT_BeratungsbogenGruendePROBasis AltersrenteMitOptionErhoehterRenteImPflegefallGewuenscht()
        {
            // Flag mirrors IstVorteilsRente.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AltersrenteMitOptionAufErhoehteRenteImPflegefall,
                SollZugesteuertWerden = LebenHV.IstVorteilsRente(),
                GuiText = "Altersrente mit Option auf erhöhte Rente im Pflegefall ist gewünscht."
            };
        }
        protected BT_BeratungsbogenGruendePROBasis ProfitierenVonGewinnenDesAktienindex()
        {
            // Flag mirrors IstDaxRente.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.Aktienindex,
                GuiText = "Profitieren von den Gewinnen des Aktienindex.",
                SollZugesteuertWerden = LebenHV.IstDaxRente()
            };
        }
        protected BT_BeratungsbogenGruendePROBasis DurchSpeziellesAnlagekonzeptChanceAufHoeherenErtragErmoeglichen()
        {
            // Flag mirrors IstKonzeptTarif.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.SpezielleErtragschanceInHoheren,
                GuiText = "Durch spezielles Anlagekonzept Chance auf höheren Ertrag ermöglichen",
                SollZugesteuertWerden = LebenHV.IstKonzeptTarif()
            };
        }
        #endregion
        #region Risikoversicherung
        [Obsolete("Kann m.E. gelöscht werden -> Wegfall des Tarifs -> siehe Mantis 0261577")]
        protected BT_BeratungsbogenGruendePROBasis VersicherungsleistungVorAblaufBeiHeiratGewuenscht()
        {
            // Flagged for a capital tariff with a benefit on marriage.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.VersicherungUnabhaengigVomTod,
                SollZugesteuertWerden = LebenHV.IstKapitallebensTarif() && LebenHV.HatLeistungBeiHeirat(),
                GuiText = "Versicherungsleistung bei Heirat bzw. spätestens im Alter 25 des Kindes gewünscht"
            };
        }

        protected BT_BeratungsbogenGruendePROBasis PflegerenteKundeWuenschtTarifMitVereinfachtenGesundheitsfragenUndWartezeit()
        {
            // Returns null, so Init stores a null entry in the care-pension branch.
            return null;
        }

        protected BT_BeratungsbogenGruendePROBasis PflegerenteKundeWuenschtTarifMitSofortBeginnendenPflegeschutz()
        {
            // Returns null unless the age at start of the care insurance equals the age from which
            // care benefits begin, e.g. age 55 at start with benefits from 55 flags it, while
            // benefits from 60 return null here.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.PflegerenteKundeWuenschtTarifMitSofortBeginnendenPflegeschutz,
                GuiText = "Es ist sofort beginnender Pflegeschutz gewünscht. Während einer parallel bestehenden Berufsunfähigkeits-Versicherung kann es zu Doppel-Leistungen kommen.",
                SollZugesteuertWerden = false,
            };

            if (this.VP == null)
            {
                return null;
            }

            var pflegeAbAlter = BT_PflegeRenteProduktLinieInfo.GetPflegeleistungAbAlter(this.LebenProdukt, this.VP);
            if (pflegeAbAlter != null)
            {
                BT_PflegeAbsicherung pflegeAbsicherung = this.LebenProdukt.GetPflegeAbsicherungHV();
                if (this.VP.Geburtsdatum_DateTime != null && pflegeAbsicherung != null)
                {
                    if (pflegeAbsicherung.Beginn_DateTime != null)
                    {
                        int versichertPersonErreichtAlter = BT_AllgemeineFunktionen.Lebensalter(this.VP.Geburtsdatum_DateTime.Value, pflegeAbsicherung.Beginn_DateTime.Value);
                        // An age of zero or below never counts as a match.
                        if (versichertPersonErreichtAlter > 0)
                        {
                            if (pflegeAbAlter.Value == versichertPersonErreichtAlter)
                            {
                                _result.SollZugesteuertWerden = true;
                                return _result;
                            }
                        }
                    }
                }
            }

            return null;
        }

        protected BT_BeratungsbogenGruendePROBasis TodesfallschutzZurHinterbliebenenabsicherungGewuenscht()
        {
            // Returns null; Init appends the null as it is.
            return null;
        }

        protected BT_BeratungsbogenGruendePROBasis PflegerenteKundeWuenschtLaufendenBeitragMitZusaetzlichenEinmalbeitrag()
        {
            // Returns null; Init appends the null as it is.
            return null;
        }

        protected BT_BeratungsbogenGruendePROBasis PflegerenteKundeWuenschtAbsicherungAbPflegestufeI()
        {
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.PflegerenteKundeWuenschtAusschliesslichLeistungenAbPflegestufeI
                , GuiText = "Es ist eine Absicherung bei Pflegestufe I gewünscht."
            };

            // decimal? compared with zero, so a null care-level amount gives false, as does zero.
            decimal? pflegeRenteErhoeht = BT_PflegeRentePflegestufeInfo.CreatePflegeStufe1(this.LebenProdukt);

            _result.SollZugesteuertWerden = this.LebenHV.IstPflegeRente() && pflegeRenteErhoeht > 0;

            return _result;
        }
        protected BT_BeratungsbogenGruendePROBasis PflegerenteKundeWuenschtAbsicherungAbPflegestufeIi()
        {
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.PflegerenteKundeWuenschtAusschliesslichLeistungenAbPflegestufeIi
                , GuiText = "Es ist eine Absicherung bei Pflegestufe II gewünscht."
            };

            // Same rule as care level I, using the level II amount.
            decimal? pflegeRenteErhoeht = BT_PflegeRentePflegestufeInfo.CreatePflegeStufe2(this.LebenProdukt);

            _result.SollZugesteuertWerden = this.LebenHV.IstPflegeRente() && pflegeRenteErhoeht > 0;
            return _result;
        }
        protected BT_BeratungsbogenGruendePROBasis PflegerenteKundeWuenschtAbsicherungAbPflegestufeIii()
        {
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.PflegerenteKundeWuenschtAusschliesslichLeistungenAbPflegestufeIii
                , GuiText = "Es ist eine Absicherung bei Pflegestufe III in Höhe von 100 % der vereinbarten Rente gewünscht."
            };

            // Same rule as care level I, using the level III amount.
            decimal? pflegeRenteErhoeht = BT_PflegeRentePflegestufeInfo.CreatePflegeStufe3(this.LebenProdukt);

            _result.SollZugesteuertWerden = this.LebenHV.IstPflegeRente() && pflegeRenteErhoeht > 0;
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis AbsicherungFuerZweiVersichertePersonenGewuenscht()
        {
            // Needs a risk, death-benefit or capital tariff that is not a Konzept tariff and
            // covers joint lives.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AbsicherungFuerZweiVersichertePersonen,
                GuiText = "Eine Absicherung für 2 versicherte Personen ist gewünscht.",
                SollZugesteuertWerden = (LebenHV.IstRisikoOderTodesfallversicherung() || LebenHV.IstKapitallebensTarif()) && !LebenHV.IstKonzeptTarif() && LebenHV.HatVerbundeneLeben()
            };
        }

        protected BT_BeratungsbogenGruendePROBasis PflegerenteKundeWuenschtReduziertenAnfangsbeitragMitSpaeterErhoehtenFolgebeitrag()
        {
            // Returns null; Init appends the null as it is.
            return null;
        }

        protected BT_BeratungsbogenGruendePROBasis PflegerenteKundeWuenschtAufgeschobenePflegeleistung()
        {
            // Only the standard tariff line qualifies; there a benefit start age above the insured
            // person's age at care-insurance start flags it, e.g. start at 55 with benefits from
            // 60.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.PflegerenteKundeWuenschtAufgeschobenePflegeleistung,
                GuiText = "Es ist eine aufgeschobene Pflegeleistung gewünscht.",
                SollZugesteuertWerden = false,
            };

            if (BT_PflegeRenteProduktLinieInfo.IstStandardTarif(this.LebenProdukt) == true) //wenn Standard Tarif Linie
            {
                if (this.VP == null)
                {
                    return null;
                }

                var pflegeAbAlter = BT_PflegeRenteProduktLinieInfo.GetPflegeleistungAbAlter(this.LebenProdukt, this.VP);
                if (pflegeAbAlter != null)
                {
                    BT_PflegeAbsicherung pflegeAbsicherung = this.LebenProdukt.GetPflegeAbsicherungHV();
                    if (this.VP.Geburtsdatum_DateTime != null && pflegeAbsicherung != null)
                    {
                        if (pflegeAbsicherung.Beginn_DateTime != null)
                        {
                            int versichertPersonErreichtAlter = BT_AllgemeineFunktionen.Lebensalter(this.VP.Geburtsdatum_DateTime.Value, pflegeAbsicherung.Beginn_DateTime.Value);
                            if (versichertPersonErreichtAlter > 0)
                            {
                                if (pflegeAbAlter.Value > versichertPersonErreichtAlter)
                                {
                                    _result.SollZugesteuertWerden = true;
                                    return _result;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        protected BT_BeratungsbogenGruendePROBasis UmstellungsoptionAufTarifMitVerzichtAufAbstrakteVerweisungSowieErhoehungsoptionenIstGewuenscht()
        {
            // Uses the first BU_BU component for VP; none returns null, otherwise VP must be a
            // vocational pupil, pupil or student and the component must allow conversion.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis() 
            { 
                ArtID = BT_ST_GrundPro.UmstellungsoptionAufTarifMitVerzicht, 
                GuiText = "Umstellungsoption auf eine Berufsunfähigkeitsversicherung mit Verzicht der MUSTERVERSICHERUNG auf die abstrakte Verweisung sowie Erhöhungsoptionen ist gewünscht." 
            };

            var ak = LebenProdukt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU, this.VP ).FirstOrDefault();
            if (ak == null) { return null; }

            _result.SollZugesteuertWerden = VP.IstBerufSchuelerStudentSchuelerBu() && ak.BUUmstellungsoption == true;

            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis VorzeitigeKapitalauszahlung()
        {
            return null;
        }

        protected BT_BeratungsbogenGruendePROBasis DarlehensFinanzierungGewuenscht()
        {
            // Flagged for the conventional or fund-linked capital insurance product lines; every
            // other case returns null, which Init stores as a null entry.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.DarlehensFinanzierungGewuenscht,
                GuiText = "Darlehens-Finanzierung gewünscht",
                SollZugesteuertWerden = false
            };

            var kapitalTarif = BT_KapitaltarifeProduktlinieInfo.Create(LebenProdukt);
            if (kapitalTarif != null)
            {
                if (kapitalTarif.Schluessel == BT_KapitaltarifeProduktlinieInfo.KapitalversicherungKonventionell.Schluessel ||
                    kapitalTarif.Schluessel == BT_KapitaltarifeProduktlinieInfo.KapitalversicherungFondsgebunden.Schluessel)
                {
                    _result.SollZugesteuertWerden = true;
                    return _result;
                }
            }

            return null;
        }

        protected BT_BeratungsbogenGruendePROBasis AbsicherungsbedarfFuerTodesfallAendertSichWaehrendVersicherungsdauer()
        {
            // Two independent checks: a falling death benefit (single or two joint lives) on risk,
            // capital or VWL tariffs, or a falling or rising death benefit on a private pension;
            // otherwise null.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AbsicherungsbedarfFuerTodesfallAendertSichWaehrendVersicherungsdauer,
                GuiText = "Der Absicherungsbedarf für den Todesfall ändert sich während der Versicherungsdauer.",
                SollZugesteuertWerden = false
            };

            if (LebenHV.IstRisikoKapitalOderVwltarif())
            {
                var pGewLeistungInfo = BT_RisikotarifeGewuenschteLeistung.Create(LebenProdukt);
                if (pGewLeistungInfo != null)
                {
                    if (pGewLeistungInfo.AuswahlEintrag().Schluessel == BT_RisikotarifeGewuenschteLeistung.FallendeTodesfallleistung.Schluessel ||
                        pGewLeistungInfo.AuswahlEintrag().Schluessel == BT_RisikotarifeGewuenschteLeistung.ZweiVerbundeneLebenFallendeTodesfallleistung.Schluessel)
                    {
                        // The risk-tariff match also clears the pre-fill and deletion marks, which
                        // the pension match does not touch.
                        _result.SollZugesteuertWerden = true;
                        _result.SollFestVorbelegtWerden = false;
                        _result.SollGeloeschtWerden = false;
                        return _result;
                    }
                }
            }

            if (LebenHV.IstPrivateRente())
            {
                var pTdsLeistungInfo = BT_TodesfallLeistungInfo.Create(LebenHV);
                if (pTdsLeistungInfo != null)
                {
                    if (pTdsLeistungInfo.AuswahlEintrag().Schluessel == BT_TodesfallLeistungInfo.Fallend.Schluessel ||
                        pTdsLeistungInfo.AuswahlEintrag().Schluessel == BT_TodesfallLeistungInfo.Steigend.Schluessel )
                    {
                        _result.SollZugesteuertWerden = true;
                        return _result;

                    }
                }
            }

            return null;
        }

        protected BT_BeratungsbogenGruendePROBasis DarlehensabsicherungGewuenscht()
        {
            // A risk insurance is flagged with open consent; other products are flagged for risk,
            // death-benefit or capital tariffs without those resets.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.SichDarlehenGewuenscht,
                GuiText = "Darlehensabsicherung gewünscht"
            };
            if (LebenHV.IstRisikoversicherung())
            {
                _result.SollZugesteuertWerden = true;
                _result.SollFestVorbelegtWerden = false;
                _result.Zustimmung = null;
                _result.SollGeloeschtWerden = false;
                return _result;
            }
            _result.SollZugesteuertWerden = LebenHV.IstRisikoOderTodesfallversicherung() || LebenHV.IstKapitallebensTarif();
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis SparzielAuszahlungsterminAbgesichert()
        {
            // Needs a capital tariff with a fixed maturity date.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AbsicherungDesSparzielesMitAuszahlungstermin,
                GuiText = "Das Sparziel zu einem festen Auszahlungstermin soll abgesichert sein.",
                SollZugesteuertWerden = LebenHV.IstKapitallebensTarif() && LebenHV.HatFestenAblauftermin()
            };
        }

        protected BT_BeratungsbogenGruendePROBasis KapitalauszahlungHinterbliebeneGewuenscht(params BT_Produkt[] _lebenProdukte)
        {
            // VWL gets the Kapitalauszahlung wording, all other products the Kapitalzahlung
            // wording.
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.KapitalzahlungOderAuszahlungNachTod,
                GuiText = LebenHV.IstVWL() ? "Kapitalauszahlung zur Absicherung der Hinterbliebenen gewünscht" : "Kapitalzahlung zur Absicherung der Hinterbliebenen gewünscht"
            };
            // A risk insurance is flagged with consent open and returns here.
            if (LebenHV.IstRisikoversicherung())
            {
                _result.SollFestVorbelegtWerden = false;
                _result.SollZugesteuertWerden = true;
                _result.SollGeloeschtWerden = false;
                _result.Zustimmung = null;
                return _result;
            }

            // Outside risk insurances the answer is preset to no, not fixed, so the user must
            // actively agree.
            _result.SollFestVorbelegtWerden = false;
            _result.Zustimmung = false;
            _result.SollGeloeschtWerden = false;

            _result.SollZugesteuertWerden = LebenHV != null && LebenHV.IstRisikoKapitalOderVwltarif();
            return _result;
        }
        #endregion

        protected BT_BeratungsbogenGruendePROBasis SchnellHilfeKapitalGewuenscht()
        {
            // Flagged when the product supplies a SchnellHilfe SH component for VP.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.Soforthilfe_Gewuenscht,
                SollZugesteuertWerden = LebenProdukt.GetSchnellHilfeSH(VP) != null,
                GuiText = "Kapitalleistung bei bestimmten schweren Krankheiten ist gewünscht."
            };
        }

        protected BT_BeratungsbogenGruendePROBasis SchnellHilfeRenteGewuenscht()
        {
            // Flagged when the product reports a SchnellHilfe rente for VP.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.SofortHilfeRenteGewuenscht,
                SollZugesteuertWerden = LebenProdukt.HatSchnellHilfeRente(VP),
                GuiText = "Rentenzahlung bei bestimmten schweren Krankheiten und Verlust von Grundfähigkeiten ist gewünscht."
            };
        }


        #region Biene Maja
        protected BT_BeratungsbogenGruendePROBasis ErgaenzungMedizinischeVersorgungZurZalrorixKindGewuenscht()
        {
            // Needs a health insurance in the TAA and a BieneMaja main insurance.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.ErgaenzungZrZalrorix,
                GuiText = "Ergänzung der medizinischen Versorgung zur gesetzlichen Krankenversicherung für das Kind ist gewünscht",
                SollZugesteuertWerden = TAA.HatKrankenVersicherung() && LebenHV.IstBieneMaja()
            };
        }

        //PRO - ABSICHERUNG SPARZIEL IM VERSORGERTODESFALL
        protected BT_BeratungsbogenGruendePROBasis AbsicherungsSparzielBisUebergangsalterBeiTodVersorgerGewuenscht()
        {
            // VersorgerMitversichern is compared with true, so a missing value leaves the entry
            // unflagged; missing BieneMajaDaten does the same.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.Todesfall,
                GuiText = "Sparziel bis zum Übergangsalter bei Tod des Versorgers soll abgesichert sein.",
                SollZugesteuertWerden = LebenProdukt.BieneMajaDaten != null &&
                                        LebenProdukt.BieneMajaDaten.VersorgerMitversichern == true
            };
        }

        protected BT_BeratungsbogenGruendePROBasis AbsicherungsSparzielBisUebergangsalterBeiBuVersorgerGewuenscht()
        {
            // Adds a provider premium waiver for BU to the conditions of the death-of-provider
            // reason.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AbsicherungSparzielBeiBuDesVersorgers,
                GuiText = "Sparziel bis zum Übergangsalter bei Berufsunfähigkeit des Versorgers soll abgesichert sein.",
                SollZugesteuertWerden = LebenProdukt.BieneMajaDaten != null &&
                                        LebenProdukt.BieneMajaDaten.VersorgerMitversichern == true &&
                                        LebenProdukt.HatVersorgerBuBeitragsbefreiung()
            };
        }

        protected BT_BeratungsbogenGruendePROBasis AltersvorsorgeKindOhneRisikoabsicherungVersorgerGewuenscht()
        {
            // Flag mirrors IstJuniorSchutzBriefOhneVersorger.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AltersvorsorgeOhneRisikoabsicherungVersorger,
                GuiText = "Altersvorsorge für das Kind ohne Risikoabsicherung eines Versorgers ist gewünscht.",
                SollZugesteuertWerden = LebenHV.IstJuniorSchutzBriefOhneVersorger()
            };
        }

        protected BT_BeratungsbogenGruendePROBasis MindesttodesfallleistungGewuenscht()
        {
            BT_BeratungsbogenGruendePROBasis _result = new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.MindestTodesfallleistung,
                GuiText = "Mindest-Todesfallleistung mit späteren Anpassungsmöglichkeiten wird gewünscht."
            };
            // Needs a fund-linked BieneMaja with a death benefit and a Tarifstufe above zero.
            _result.SollZugesteuertWerden = LebenHV != null && LebenHV.IstBieneMaja() && LebenHV.IstFondsgebunden() && LebenHV.HatTodesfallleistung() && LebenHV.Tarifstufe > 0;
            return _result;
        }

        protected BT_BeratungsbogenGruendePROBasis OptionUmtauschInBuVersicherungOhneErneuteGesundheitsfragenGewuenscht()
        {
            // Flag mirrors IstSchuelerSchutzBrief; a null main insurance gives false.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.OptionUmtauschInBuOhneGesundheitsfragen,
                GuiText = "Option zum späteren Umtausch in eine Berufsunfähigkeitsversicherung ohne erneute Gesundheitsfragen ist gewünscht.",
                SollZugesteuertWerden = LebenHV != null && LebenHV.IstSchuelerSchutzBrief()
            };
        }

        protected BT_BeratungsbogenGruendePROBasis EinmalbeitragGewuenscht()
        {
            // A BieneMaja single-premium contract that is neither a Kapitalisierung tariff nor a
            // care pension.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.Einmalbeitrag,
                GuiText = "Einmalbeitrag-Zahlung ist gewünscht.",
                SollZugesteuertWerden = LebenHV != null && LebenHV.IstBieneMaja() && LebenHV.IstEinmalbeitrag() && !LebenHV.IstKapitalisierungstarif() && !LebenHV.IstPflegeRente()
            };
        }

        protected BT_BeratungsbogenGruendePROBasis EntnahmeFondsanteileGewuenscht()
        {
            // Needs a BieneMaja that is also IbuS.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.EntnahmeFondsanteile,
                GuiText = "Entnahmemöglichkeit von Fondsanteilen bei Zahlungsschwierigkeiten, bei Schul-/Erwerbs- bzw. Berufsunfähigkeit oder Pflegebedürftigkeit ist gewünscht.",
                SollZugesteuertWerden = LebenHV.IstBieneMaja() && LebenHV.IstIbuS()
            };
        }

        protected BT_BeratungsbogenGruendePROBasis ArbeitskraftPflegeOhneErneuteGesundheitsfragenGewuenscht()
        {
            // Flagged for a junior protection letter with one provider or without provider.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.OptionBuPflegeOhneGesundheitsfragen,
                GuiText = "Option zum späteren Abschluss einer Berufsunfähigkeits- und/oder Pflegeversicherung ohne erneute Gesundheitsfragen ist gewünscht.",
                SollZugesteuertWerden = LebenHV != null && (LebenHV.IstJuniorSchutzBriefEinVersorger() || LebenHV.IstJuniorSchutzBriefOhneVersorger())
            };
        }

        //PRO - KAPITALLEISTUNG BEI INVALIDITÄT DES KINDES GEWÜNSCHT
        protected BT_BeratungsbogenGruendePROBasis KapitalleistungBeiInvaliditaetKindGewuenscht()
        {
            // Uses TAA.HatUnfallZusatzVersicherung, a different TAA check from the one in
            // LeistungInvaliditaetUnfallGewuenscht.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.KapLeistungBeiInvaliditaet,
                GuiText = "Kapitalleistung bei Invalidität des Kindes ist gewünscht",
                SollZugesteuertWerden = TAA.HatUnfallZusatzVersicherung() && LebenHV.IstBieneMaja()
            };
        }
        //PRO - LEBENSLANGER VERSICHERUNGSSCHUTZ FÜR DEN FALL VON PFLEGEBEDÜRFTIGKEIT GEWÜNSCHT
        protected BT_BeratungsbogenGruendePROBasis KundeWuenschtLebenslangenVersicherungsschutz()
        {
            // Flag mirrors IstPflegeRente.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.AbsicherungLebenslang,
                GuiText = "Es ist lebenslanger Versicherungsschutz für den Fall von Pflegebedürftigkeit gewünscht.",
                SollZugesteuertWerden = LebenHV.IstPflegeRente()
            };
        }

        protected BT_BeratungsbogenGruendePROBasis AufbauAltersvorsorgeKindGewuenscht()
        {
            // Same condition as the option reason for later BU or care insurance: a junior
            // protection letter with or without provider.
            return new BT_BeratungsbogenGruendePROBasis()
            {
                ArtID = BT_ST_GrundPro.FrueherAufbauAltersvorsorge,
                GuiText = "Frühzeitiger Aufbau einer Altersvorsorge für das Kind wird gewünscht.",
                SollZugesteuertWerden = LebenHV != null && (LebenHV.IstJuniorSchutzBriefEinVersorger() || LebenHV.IstJuniorSchutzBriefOhneVersorger())
            };
        }
        #endregion
        #endregion
    }
}
