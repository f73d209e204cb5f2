namespace SYRIVO.Net.BL.Basis
{
	/// <summary>
	/// Holds page, notice, partner and product-line enumerations. Members carry no explicit values,
	/// so inserting or reordering members changes the stored numbers of all later ones.
	/// </summary>
	public class BT_Enumerationen
	{

        /// <summary>
        /// Turns a page id string into a SeitenID, with null when the string is empty or cannot be
        /// parsed.
        /// </summary>
        public static SeitenID? SeitenIDAusString(string _id)
        {
            if (string.IsNullOrEmpty(_id))
                return null;

            SeitenID _u;
            // This resolves to Enum.TryParse, which is case-sensitive here and also accepts
            // numeric strings. A number such as "9999" succeeds even though no member has that
            // value.
            if (SeitenID.TryParse(_id, out _u))
                return _u;

            return null;
        }

        /// <summary>
        /// The member names are matched as text, so renaming a member breaks every lookup by name.
        /// </summary>
        public enum BT_AuslagerungMerkblaetter
        {
            BA725,
            BA726,
            BA727,
            BA728,
            PF846380,
            BA730,
            BA732,
            BA733,
            BA734,
            BA735
        }

        /// <summary>
        /// IS023_001 also exists in SeitenID. The two are separate types and their numeric values
        /// differ.
        /// </summary>
        public enum BT_Hinweisseite
        {
            X880,
            X880_001,
            X880_003,
            X880_007,
            LV000_200,
            IS023_001,
            LV009_510,
            LV009_511,
            LV001_200,
            LV002_200,
            LV002_205,
            LV003_200,
            LV003_205,
            LV009_200,
            LV009_210,
            LV013_200,
            LV005_200,
            LV015_200,
            LV025_200,
            LV006_200,
            LV007_200,
            LV017_200,
            LV008_200,
            LV009_515,
            LV009_513,
            LV009_516,
            LV009_517,
            LV304_200,
            BA472,
            BA472_001,
            BA473,
            BA474,
            BA655,
            BA655_001,
            BA761,
            BA960,
            Bav_Direktversicherung,
            Bav_Direktversicherung_Honorar,
            Bav_Liquidationsversicherung,
            Bav_Pensionsfonds,
            Bav_Pensionskasse,
            Bav_Unterstuetzungskasse,
            Bav_Unterstuetzungskasse_Honorar,
            Bav_Vervielfaeltigung,
            Hinweisseite,
            Text9000,
            Text9001,
            Text9002,
            Text9003,
            Text9003_Honorar,
            Text9004,
            Text9004_Honorar,
            Text9005,
            Text9006,
            Text9007,
            Text9008,
            Text9009,
            Text9009a,
            Text9009b,
            Text9010,
            Text9011,
            Text9013,
            Text9014,
            Text9015,
            Text9016,
            Text9017,
            Text9018,
            Text9019,
            Text9020,
            X910,
            X920,
            X930,
        }

        public enum BT_Krankenkassetyp
        {
            Zalrorix,
            Pkv
        }

        public enum BT_UmfangAusgabe
        {
            Kurzdarstellung,
            AusfuehrlichesAngebot,
            AusfuehrlichesAngebotInklusiveAntrag,
            AusfuehrlichesAngebotInklusiveAntragUndKundeninfos,
            AusfuehrlichesAngebotAntragKundenVVGInfo,
            AntragAusfertigungFuerGD,
            Vollstaendig,
            AntragmitFormularen,
            VollstaendigerAntrag,
            Individuell,
            AusgabeseitenSteuerSVAnalyse,
            VerbraucherinformationenGemaessVVG,
            Aktueller_Berater,
            Beratungsprotokoll,
        }

        public enum BT_UmfangAusgabeBeratung
        {
            Beide,
            Arbeitnehmer,
            Arbeitgeber
        }

        public enum BT_VP
        {
            VP1,
            VP2,
            Kunde,
            Partner,
            // Weitere Namen derselben Werte, wie sie in anderen Modulen verwendet werden
            KUNDE = Kunde,
            EHEGATTE = Partner,
            Ehegatte = Partner,
            Vp1 = VP1,
            Vp2 = VP2,
            Versicherte1 = VP1,
            Versicherte2 = VP2
        }

        public enum BT_WorkFlowSchritt
        {
            EfiSeite,
            RechenErgebnisSeite,
            PruefungErgebnisSeite
        }

        public enum BT_Zusatzinfo
        {
            BA371,
            BA372,
            BA373,
            BA378,
            BA379,
            BA380,
            BA453,
            BA454,
            BA455,
            BA456,
            BA520,
            BA521,
            BA552,
            BA620,
            BA621,
            BA648,
            BA649,
            BA658,
            BA665,
            BA720,
            BA721,
            BA723,
            BA736,
            BA737,
            BA743,
            BA744,
            BA762,
            BA770,
            BA779,
            BA780,
            BA798,
            BA807,
            BA815,
            BA815_001,
            BA821,
            BA821_001,
            BA823,
            BA826,
            BA860,
            BA862,
            BA953,
            BA957,
            BA990
        }

        /// <summary>
        /// Distribution partner ids. The names are kept with their mixed spelling because text
        /// lookups match the exact case.
        /// </summary>
        public enum ConsumerID
        {
            LOTSE,
            SLS,
            QUATALIX,
            welsaza,
            ralritia,
            talnelix,
            FB,
            MM,
            GalviNix,
            jalveNex,
            LANDAREL,
            DorroVio,
            DSL,
            MSC,
            MSC_BankenVertrieb,
            dordetec,
            Ralsaria,
            Brimedor,
            Entgeltumwandler,
            velderix,
            SBL,
            MM_JALRIRIO,
            LOTSE_JALRIRIO,
            AppBu,
            BRASANOR
        }

        /// <summary>
        /// SeitenIDAusString parses into this enum by name, so a page id string must match a member
        /// name exactly.
        /// </summary>
        public enum SeitenID
        {
            BA871,
            BA115,
            BA886,
            Y421,
            VersorgungsverpflichtungArbeitgeber,
            BilanzielleAuswirkungen,
            Analyse,
            AnalyseKopie,
            AnalyseZusammenfassung,
            AnalyseAnschreiben,
            AnalyseVersorgungsspiegel,
            Analysevertrag,
            Inhaltsverzeichnis,
            VVGInhaltsverzeichnis,
            AngebotAbgeltungssteuerrechner,
            AngebotDarlehensRechner,
            Angebot,
            Kurzbeschreibung,
            Berechnungsgrundlagen,
            ErgebnisVersorgungsberechtigter,
            AngebotsblattWiederanlage,
            Verlaufswerte,
            ErlaeuterungenHinweise,
            AufwandsLeistungsrechnung,
            Erlaeuterungen,
            Hinweise,
            Antrag,
            UebertragungswertBescheinigung,
            Dauerzulagenantrag,
            Beratungsbogen,
            Aktionsberatungsbogen,
            Serienangebot_Angebotsliste,
            BeratungsbogenBavArbeitnehmer,
            BeratungsbogenBavArbeitgeber,
            BA835,
            BA845,
            BA853,
            BA854,
            BeratungsprotokollTelviVia,
            Hinweisseiten,
            IS020,
            Verguetungsvereinbarung,
            ZusatzvereinbarungBav,
            ZuzahlungBav,
            BA115_004,
            BA272,
            BA273,
            BA276,
            BA462,
            BA510,
            BA511,
            BA640,
            BA641,
            BA642,
            BA644,
            BA645,
            BA651,
            BA652,
            BA653,
            BA747,
            BA751,
            BA784,
            BA786,
            BA818,
            BA874,
            Information_Pflegeoption,
            Verbraucherinformationen,
            Anschreiben,
            Versorgungsanalyse,
            Produktinformationsblatt,
            Vertragsbedingungen,
            VeraenderungsmeldungGruppenvertrag,
            Mitgliedserklaerung,
            MitgliedserklaerungFreiwVers,
            AngabenFeststellungFamilienvers,
            AllgemeineVertragsdaten,
            Garantiewerte,
            GarantierteTodesfallleistungen,
            ZusatzinformationInvestmentorientierteRentenphase,
            Modellrechnung,
            Effektivkosten,
            AllgemeineUndZusaetzlicheInformationen,
            AllgemeineUndZusaetzlicheInformationenNPK,
            AllgemeineUndZusaetzlicheInformationenKapitalisierungstarife,
            VertragsspezifischeInformationen,
            Kundeninformationsseiten,
            UebersichtVarianten,
            Gehaltsabrechnung,
            ErgebnisseArbeitnehmer,
            ErgebnisseArbeitgeber,
            EinwilligungserklaerungTelefonEmail,
            Verzichtserklaerung,
            VorsorgeInfo,
            Aktionsantrag,
            Aktionsvertragsdatenblatt,
            Aktionsverkaufsunterlagen,
            AktionsWerbebrief,
            VB720_100,
            ProduktinformationsblattUndVertragsbedingungen,
            LV000_800,
            LV000_801,
            LV000_811,
            AusgabeKompassTabelle,
            InterneAngaben,
            IS023_001,
            IS023_002,
            GN193_002,
            HinweiseZurKrankenUndOderUnfallVersicherung,
            HostGesundheitspruefung,
            Vorabanfrage,
            BAVGruppenangebot,
            AntragsbegleitscheinTelviVia,
            Absicherungsvorschlag,
            SonderblattFuerDUKlauselFuerSoldaten,
            AngebotTaldaza,
            AngebotRaldator,
            AuslagerungVersorgungsverpflichtungen,
            VersorgungsvorschlagTaldaza,
            VersorgungsvorschlagRaldator,
            AuslagerungKurzinformation,
            AuslagerungMerkblaetter,
            InformationsseiteAg,
            LV000_545,
            LV001_803,
            DruckausgabeLebensplaner,
            ErgebisseSteuerrechnung,
            BA859,
            BA865,
            BA865_001,
            BA880,
            X881,
            X881_001,
            VorlageGruppenvertrag,
            AntragFamilie,
            BkvLeistungsbeschreibung,
            KV813,
            X950,
            KV661,
            KV814,
            KV038_001,
            ErfassungslisteMitarbeiter,
            KV812,
            KV803,
            KV805,
            KV826,
            KV827,
            KV825,
            X172,
            X174,
            X171,
            X175,
            X176,
            X177,
            X178,
            X173,
            SeitenID13,
            SeitenID69,
            SeitenID70,
            SeitenID81,
            SeitenID84,
            VBAU_KFZ,
            Erstinformation_KFZ,
            Mandat,
            Beitragsmitteilung_KFZ,
            AntragsTeilDatenVs,
            AntragsAllgemein,
            BeratungsTeil,
            ZusatzAllgemein,
            AntragsObjektbezogen,
            Vorsorgedokument,
            Lebensplanung,
            Absicherung,
            Anfragedokument,
            BA874VersorgungsberechtigungImTodesfall,
            FDSUnterlegen,
            Markenrechtbestaetigung,
            Part5_Infstelle,
            Part5_zumAntrag_BU,
            Part5_zumAntrag_BUAbsicherung,
            Part5_zumAntrag_FLV,
            Part5_zumAntrag_KapitalLV,
            Part5_zumAntrag_PV,
            Part5_zumAntrag_Rente,
            Part5_zumAntrag_RentenLV,
            ProdSpez_Basisrentendeckung,
            Sonstiges_MVTZverbSchaeden,
            VumaAntrag,
            ZVAbfrage,
            Beratung_029,
            InhaltVVG_013,
            Inhalt_012,
            LeistungsübersichtBKv_134,
            PflegekompassBKv_102,
            URTGesundheitspruefungBKv_108,
            UebersichtGesundheitspruefungFestangebotNPVBKv_103,
            X130_090,
            BoilerplateQuerformat,
            Abgeltungssteuer,
            AufwandsUndLeistungsrechnung,
            DarlehensRechner,
            DatenschutzInfoKV,
            DokumenteDauerzulage,
            Erlaeuterungsseite,
            InfoPflegeoption,
            Kostenausweis,
            LebenBasisRenteNachmittag,
            LebenFondsgebundeneRentenversicherung,
            OnlineAbschlussCL,
            Produktinformation,
            Serienangebot,
            Sonderseite_FGBeratungsprotokollZusatzinfosAbschlussdokumente,
            Sonderseite_TelviVia,
            SonderseitenNBL,
            Tabellenseite,
            Todesfall,
            VVG_PW000ChancenRisikenHinweisSeite,
            VVG_PW000Seite,
            VVG_PW000TrennungZielmaerkte,
            Vertragsangaben,
            VorabanfrageAbschluss,
            WhVVG,
            WiederanlageRP,
            XDokumente_Leben_BFM,
            XDokumente_VersorgungsL,
            Zusammenfassung,
            ZusatzInfo,
            ZusatzinfoSeite,
            Antrag_Deckblatt,
            Antrag_Folgeseiten,
            Antrag_Schluss,
            Antrag_SchlussGewerbegeschaeft,
            ErlaeuterungenUndHinweiseAttr,
            InhaltsverzeichnisAttr,
            LE_TbrAPoolAkzeptanzKompendium,
            LE_TbrRisikoPrognoseErklaerung,
            Tarifierung_Auszug_BFinV,
            Tarifierung_Gesundheitsmodul,
            Tarifierung_TAA,
            Tarifierung_TAB,
            TbrDeckblatt,
        }

        public enum Sparte
        {
            Leben,
            BAV,
            Kranken,
            Komposit,
            Analyse
        }

        /// <summary>
        /// Order runs from good to bad, so numeric comparisons depend on this order.
        /// </summary>
        public enum Statusampel
        {
            Gruen,
            Gelb,
            Rot
        }

    }
}
