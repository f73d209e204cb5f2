/*
 * Exposes one group-calculation table from a BT_TAA, with header keys and one row of string values
 * per insured person, as named properties for the currently selected row. The constructor copies
 * the headers into ueberschriften and each row into werte. Every property resolves its key to a
 * column position through WertZuSchluessel and reads that cell from the row at aktuellerKunde.
 * Callers move between rows with NaechsterKunde and VorherigerKunde and then read properties
 * again. A few properties fall back between columns, choose a column by a scenario cached from the
 * main insurance, or sum over all rows.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.BavBasis
{
    //Hilfsklasse für das Serienangebot
    public class BT_HilfsklasseSerienangebot
    {
        /// <summary>
        /// Public keys looked up like the internal ones below: the first by
        /// GarantierteTodesfallleistung when the main insurance has a survivor's pension, the
        /// second by Alter_Rentenbeginn.
        /// </summary>
        public const string KeyHibliMonatlichGarantiert = "garantierte monatliche Hinterbliebenenrente";
        public const string KeyRentenbeginnalter = "Rentenbeginnalter";

        #region Konstanten -Schlüssel .DLL
        /// <summary>
        /// Each constant must equal a header text in the result exactly, since lookup uses
        /// Array.IndexOf with ordinal string equality. A change in case, spacing or punctuation
        /// makes the matching property return null instead of failing.
        /// </summary>
        internal const string LFD_NR = "Lfd. Nr.";
        internal const string PERSONAL_NR = "Personal-Nr.";
        internal const string NAME_VORNAME_TITEL = "Name, Vorname, Titel";
        internal const string GEBURTSDATUM = "Geburtsdatum";
        internal const string GESCHLECHT = "Geschlecht";
        internal const string BETRIEBSEINTRITT = "Betriebseintritt";
        internal const string EINTRITTSALTER = "Eintrittsalter";
        internal const string LV_DAUER = "LV-Dauer";
        internal const string ZAHLWEISE = "Zahlweise";
        internal const string BEITRAGSZAHLDAUER = "Beitragszahlungsdauer";
        internal const string RENTENBEGINN = "Rentenbeginn";
        internal const string BRUTTOBEITRAG = "Bruttobeitrag";
        internal const string NETTOBEITRAG = "Nettobeitrag";
        internal const string JAHRESRENTE = "Jahresrente";
        internal const string GAR_TODESFALLLEISTUNG_1JAHR = "garantierte Todesfalleistung (1. Jahr)";
        internal const string GAR_KAPITALABFINDUNG = "garantierte Kapitalabfindung";
        internal const string GES_KAPITALABFINDUNG_1 = "gesamte Kapitalabfindung (1)";
        internal const string GES_KAPITALABFINDUNG_2 = "gesamte Kapitalabfindung (2)";
        internal const string GES_KAPITALABFINDUNG_3 = "gesamte Kapitalabfindung (3)";
        internal const string GES_KAPITALABFINDUNG_4 = "gesamte Kapitalabfindung (4)";
        internal const string GAR_RENTE_MTL = "mtl. garantierte Rente";
        internal const string GES_RENTE_MTL_1 = "mtl. Gesamtrente (1)";
        internal const string GES_RENTE_MTL_2 = "mtl. Gesamtrente (2)";
        internal const string GES_RENTE_MTL_3 = "mtl. Gesamtrente (3)";
        /// <summary>
        /// Same text as GEBDAT_MVP below, so both constants find the same column.
        /// </summary>
        internal const string GEBURTSDATUM_MVP = "Geburtsdatum 2.VP";
        internal const string GAR_JAEHRL_HIBLI = "garantierte jährliche Hinterbliebenenrente";
        internal const string BRUTTOBEITRAG_HV = "Bruttobeitrag (Hauptversicherung)";
        internal const string BRUTTOBEITRAG_B = "Bruttobeitrag (B)";
        internal const string ENDALTER = "Endalter";
        internal const string ENDALTER_B_R = "Endalter B/R(0)";
        internal const string GAR_BU_RENTE = "garantierte BU-Rente";
        internal const string GAR_BU_RENTE_MTL = "garantierte BU-Rente (monatlich)";
        internal const string BU_RENTE_AUS_UEBERS = "BU-Rente aus Überschüssen";
        internal const string BERUF = "Beruf (Tätigkeit)";
        internal const string BERUFSGRUPPE = "Berufsgruppe";

        internal const string RENTE_MTL_AUS_FONDS_1 = "mtl. Rente aus Fonds (1)";
        internal const string RENTE_MTL_AUS_FONDS_2 = "mtl. Rente aus Fonds (2)";
        internal const string RENTE_MTL_AUS_FONDS_3 = "mtl. Rente aus Fonds (3)";
        internal const string RENTE_MTL_AUS_FONDS_4 = "mtl. Rente aus Fonds (4)";
        internal const string RENTE_UEBERS_MTL_4 = "mtl. Rente aus Überschüssen (4)";
        internal const string GES_RENTE_MTL_4 = "mtl. Gesamtrente (4)";

        internal const string GES_ERLEBENSFALLLEISTUNG_1 = "gesamte Erlebensfalleistung (1)";
        internal const string GES_ERLEBENSFALLLEISTUNG_2 = "gesamte Erlebensfalleistung (2)";
        internal const string GES_ERLEBENSFALLLEISTUNG_3 = "gesamte Erlebensfalleistung (3)";
        //Bonusrente
        internal const string RENTE_MTL_AUS_UEBERSCHUESSEN = "monatliche Rente aus Überschüssen";
        //gesamte Monatsrente
        internal const string GES_RENTE_MTL = "gesamte monatliche Rente";
        internal const string VERSSUMME = "VersSumme";

        internal const string LAUFENDE_UEBERSCHUESSE_1 = "laufende Überschüsse (1)";
        internal const string LAUFENDE_UEBERSCHUESSE_2 = "laufende Überschüsse (2)";
        internal const string LAUFENDE_UEBERSCHUESSE_3 = "laufende Überschüsse (3)";
        internal const string SCHLUSSUEBERSCHUSS_1 = "Schlussüberschuss (1)";
        internal const string SCHLUSSUEBERSCHUSS_2 = "Schlussüberschuss (2)";
        internal const string SCHLUSSUEBERSCHUSS_3 = "Schlussüberschuss (3)";

        internal const string GAR_ERLEBENSFALLLEISTUNG = "garantierte Erlebensfalleistung";
        internal const string ERLEBENSFALLLEISTUNG_AUS_UEBERS_1 = "Erlebensfalleistung aus Überschüssen (1)";
        internal const string ERLEBENSFALLLEISTUNG_AUS_UEBERS_2 = "Erlebensfalleistung aus Überschüssen (2)";
        internal const string ERLEBENSFALLLEISTUNG_AUS_UEBERS_3 = "Erlebensfalleistung aus Überschüssen (3)";

        internal const string POS = "Pos.";
        internal const string NAME_TITEL = "Nachname, Titel 1.VP";
        internal const string VORNAME = "Vorname 1.VP";
        internal const string STRASSE_HAUSNR = "Straße, Hausnr.";
        internal const string PLZ = "PLZ";
        internal const string WOHNORT = "Wohnort";
        internal const string GEBDAT = "Geburtsdatum 1.VP";
        internal const string BEGINN_ENTGELT = "Entgeltumwandlung: Monat der ersten Umwandlung";
        internal const string GES_BEITRAG = "Gesamtbeitrag gem. Zahlweise in EUR";
        internal const string VERS_BEGINN = "Versicherungsbeginn";
        internal const string ABRUFPHASE = "flexibler Abrufzeitraum/Abrufphase in Jahren";
        internal const string AGANTEIL = "Arbeitgeberanteil in EUR";
        internal const string GARANTIEWERTE_RENTE_BU = "garantierte Jahresrente in EUR";
        internal const string GARANTIEWERTE_LV_RLV = "Versicherungssumme in EUR";
        internal const string NAME_TITEL_MVP = "Nachname, Titel 2.VP";
        internal const string VORNAME_MVP = "Vorname 2.VP";
        internal const string GEBDAT_MVP = "Geburtsdatum 2.VP";
        internal const string GRUPPE = "Gruppe";
        internal const string STATUSKENNZEICHEN = "Status-kennzeichen*)";
        internal const string Geschlecht_MVP = "Geschlecht 2.VP";
        internal const string STATUS = "Status";
        internal const string ZUSAGEDATUM = "Zusage-datum (ursprünglich) TT.MM.JJJJ";
        internal const string BETRIEBSAUSTRITT = "Betriebsaustritt TT.MM.JJJJ";
        internal const string VERTRAGSLAUFZEIT = "Vertragslaufzeit";
        internal const string RENTENBEGINN_TTMMJJJJ = "Rentenbeginn TT.MM.JJJJ";
        internal const string GAR_JAEHRL_LEISTUNG = "garantierte jährliche Leistung";
        internal const string ALTERSVERS_MONATL = "Altersversorgung monatlich (Garantieleistung) (95)";
        internal const string INVALIDENVERS_MONATL = "Invaliden-versorgung monatlich abgek./lebenslang";
        internal const string WITWENVERS_MONATL = "Witwen/r-versorgung monatlich (96)";
        internal const string TARIF_TALDAZA = "TALDAZA Tarif";
        internal const string RENTENGARANTIEZEIT = "Rentengarantiezeit in Jahren";
        internal const string BEITRAG_TALDAZA = "TALDAZA Beitrag gem. Zahlweise in EUR";
        internal const string ADG = "AdG";
        internal const string TARIF_NLV = "NLV Tarif";
        internal const string BEITRAG_NLV = "NLV Beitrag gem. Zahlweise in EUR";
        internal const string BEITRAG_RALDATOR = "RALDATOR Beitrag gem. Zahlweise in EUR";
        internal const string ZUGESAGTE_MTL_RENTE = "zugesagte monatliche Rente";

        #endregion

        /// <summary>
        /// Set once by the constructor and never null afterwards, because a null argument throws.
        /// </summary>
        private BT_TAA taa;
        /// <summary>
        /// Filled on first use by GetProdukt and kept for the object's lifetime.
        /// </summary>
        private BT_Produkt produkt;
        /// <summary>
        /// Filled on first use by GetHauptversicherung. It belongs to the whole TAA, so it does not
        /// change when the selected row changes.
        /// </summary>
        private BT_Elementarprodukt hv;
        /// <summary>
        /// Null means not resolved yet. The Szenario property fills it, and it then applies to
        /// every row.
        /// </summary>
        private BT_ST_Szenario? szenario;


        /// <summary>
        /// Zero-based row index into werte, changed only by NaechsterKunde and VorherigerKunde.
        /// </summary>
        private int aktuellerKunde;
        /// <summary>
        /// Empty arrays rather than null, so lookups return null and AnzahlKunden is 0 when the TAA
        /// has no GruppeBavErgebnis.
        /// </summary>
        private string[] ueberschriften = new string[0];
        private string[][] werte = new string[0][];

        /// <summary>
        /// Checks both preconditions before any parsing: a non-null TAA and a BT_GruppeBav entry
        /// among its additional data. Either failure throws a plain Exception.
        /// </summary>
        public BT_HilfsklasseSerienangebot(BT_TAA taa)
        {
            if (taa == null)
            {
                throw new Exception("Der TAA darf nicht null sein");
            }
            this.taa = taa;
            // OfType skips entries of other types, and only the first BT_GruppeBav found is used.
            var gruppeBavZgd = taa.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_GruppeBav>().FirstOrDefault();
            if (gruppeBavZgd == null)
            {
                throw new Exception("Der TAA enthält nicht die notwendigen Daten");
            }
            //Parser für den GruppeBav-Tag
            if (gruppeBavZgd != null && gruppeBavZgd.GruppeBavErgebnis != null)
            {
                // Header position i matches value position i in every row. This pairing is what
                // WertZuSchluessel depends on.
                this.ueberschriften = gruppeBavZgd.GruppeBavErgebnis.Schluessel.ToArray();
                // One row per single result. Rows are not checked against the header count here;
                // WertZuSchluessel checks the length on each read.
                this.werte = new string[gruppeBavZgd.GruppeBavErgebnis.GruppeBavEinzelErgebnis.Count][];
                for (int i = 0; i < this.werte.Length; i++)
                {
                    this.werte[i] = gruppeBavZgd.GruppeBavErgebnis.GruppeBavEinzelErgebnis[i].Wert.ToArray();
                }
            }
        }

        #region Properties

        public BT_TAA Taa
        {
            get { return taa; }
        }

        /// <summary>
        /// Zero-based index of the row the property getters currently read.
        /// </summary>
        public int AktuellerKunde
        {
            get { return aktuellerKunde; }
        }

        /// <summary>
        /// Number of rows copied in the constructor. It is 0 when the result part is missing.
        /// </summary>
        public int AnzahlKunden
        {
            get { return this.werte.Length; }
        }

        public string AktuellerKunde_LfdNr
        {
            get { return WertZuSchluessel(LFD_NR); }
        }

        public string AktuellerKunde_NameVornameTitel
        {
            get { return WertZuSchluessel(NAME_VORNAME_TITEL); }
        }

        /// <summary>
        /// Returns the text before the first comma, untrimmed. For example, "Beispiel, Dr." gives
        /// "Beispiel", and a cell without a comma is returned whole.
        /// </summary>
        public string AktuellerKunde_Name
        {
            get
            {
                var strings = WertZuSchluessel(NAME_VORNAME_TITEL);
                if (strings != null)
                {
                    return strings.Split(new[] { ',' }).First();
                }
                return null;

            }
        }

        /// <summary>
        /// Returns the last comma-separated part with its leading space. For example, "Beispiel,
        /// Max, Dr." gives " Dr.". Without a comma there is no title, so the result is null.
        /// </summary>
        public string AktuellerKunde_Titel
        {
            get
            {
                var s = WertZuSchluessel(NAME_VORNAME_TITEL);
                if (s != null)
                {
                    var strings = s.Split(new[] { ',' });
                    if (strings.Length > 1)
                    {
                        return strings.Last();
                    }
                    return null;
                }
                return null;
            }
        }

        public string AktuellerKunde_Vorname
        {
            get { return WertZuSchluessel(VORNAME); }
        }

        /// <summary>
        /// Cuts at the first comma, not at a space. A cell such as "Hauptstraße 12" with no comma
        /// is returned whole, house number included.
        /// </summary>
        public string AktuellerKunde_Strasse
        {
            get
            {
                var strings = WertZuSchluessel(STRASSE_HAUSNR);
                if (strings != null)
                {
                    return strings.Split(new[] { ',' }).First();
                }
                return null;

            }
        }

        public string AktuellerKunde_Beruf
        {
            get { return WertZuSchluessel(BERUF); }
        }

        /// <summary>
        /// Maps the one-character status code to the display text of the matching
        /// BT_StellungImBetriebInfo entry. Any other value, including a missing column, gives null.
        /// </summary>
        public string AktuellerKunde_StellungImBetrieb
        {
            get
            {
                var s = WertZuSchluessel(STATUSKENNZEICHEN);
                switch (s)
                {
                    case "1": //Arbeitnehmer
                        return BT_StellungImBetriebInfo.Arbeitnehmer.Text;
                    case "2": //beherrschender Gesellschafter-Geschäftsführer
                        return BT_StellungImBetriebInfo.BeherrschenderGgf.Text;
                    case "3": //nichtbeherrschender GGF-Gesellschafter mit Pflichtversicherung
                        return BT_StellungImBetriebInfo.NichtBeherrschenderGgfPsv.Text;
                    case "4": //nichtbeherrschender GGF-Gesellschafter ohne Pflichtversicherung
                        return BT_StellungImBetriebInfo.NichtBeherrschenderGgfNichtPsv.Text;
                    case "5": //Familienmitglied im Familienbetrieb mit Pflichtversicherung
                        return BT_StellungImBetriebInfo.FamiliePsv.Text;
                    case "6": //Familienmitglied im Familienbetrieb ohne Pflichtversicherung
                        return BT_StellungImBetriebInfo.FamilieNichtPsv.Text;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Three-valued result: codes 3 and 5 give true, and 4 and 6 give false. Codes 1 and 2,
        /// unknown codes and a missing column give null, not false.
        /// </summary>
        public bool? AktuellerKunde_IstPSVpflichtig
        {
            get
            {
                var s = WertZuSchluessel(STATUSKENNZEICHEN);
                switch (s)
                {
                    case "3": //nichtbeherrschender GGF-Gesellschafter mit Pflichtversicherung
                    case "5": //Familienmitglied im Familienbetrieb mit Pflichtversicherung
                        return true;
                    case "4": //nichtbeherrschender GGF-Gesellschafter ohne Pflichtversicherung
                    case "6": //Familienmitglied im Familienbetrieb ohne Pflichtversicherung
                        return false;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Splits on single spaces and takes the last token. "Hauptstraße 12" gives "12", and "Am
        /// Markt 3a" gives "3a". A cell without a space gives null.
        /// </summary>
        public string AktuellerKunde_Hausnummer
        {
            get
            {
                var s = WertZuSchluessel(STRASSE_HAUSNR);
                if (s != null)
                {
                    var strings = s.Split(new[] { ' ' });
                    if (strings.Length > 1)
                    {
                        return strings.Last();
                    }
                    return null;
                }
                return null;
            }
        }

        public string AktuellerKunde_Postleitzahl
        {
            get { return WertZuSchluessel(PLZ); }
        }
        public string AktuellerKunde_Wohnort
        {
            get { return WertZuSchluessel(WOHNORT); }
        }

        public string AktuellerKunde_Geburtsdatum
        {
            get { return WertZuSchluessel(GEBURTSDATUM); }
        }

        public string AktuellerKunde_Geschlecht
        {
            get { return WertZuSchluessel(GESCHLECHT); }
        }

        /// <summary>
        /// Text before the first comma, untrimmed, as with the first insured person's name.
        /// </summary>
        public string MitversichertePerson_Nachname
        {
            get
            {
                var result = WertZuSchluessel(NAME_TITEL_MVP);
                if (result != null)
                {
                    return result.Split(new[] { ',' }).First();
                }
                return null;

            }
        }

        public string MitversichertePerson_Vorname
        {
            get
            {
                return WertZuSchluessel(VORNAME_MVP);
            }
        }

        public string MitversichertePerson_Geburtsdatum
        {
            get { return WertZuSchluessel(GEBURTSDATUM_MVP); }
        }

        public string MitversichertePerson_Geschlecht
        {
            get { return WertZuSchluessel(Geschlecht_MVP); }
        }

        public string Eintrittsalter
        {
            get { return WertZuSchluessel(EINTRITTSALTER); }
        }

        public string Versicherungsbeginn
        {
            get { return WertZuSchluessel(VERS_BEGINN); }
        }

        public string Abrufphase
        {
            get { return WertZuSchluessel(ABRUFPHASE); }
        }

        public string Arbeitgeberanteil
        {
            get { return WertZuSchluessel(AGANTEIL); }
        }

        public string Vertragslaufzeit
        {
            get { return WertZuSchluessel(LV_DAUER); }
        }

        public string Beitragszahlungsdauer
        {
            get { return WertZuSchluessel(BEITRAGSZAHLDAUER); }
        }

        /// <summary>
        /// Falls back to the gross premium column only when the total premium lookup returns null,
        /// which means a missing column or short row. An empty cell is returned as an empty string,
        /// unlike BU_Rente, which also falls back on blank values.
        /// </summary>
        public string Beitrag
        {
            get
            {
                var beitrag = WertZuSchluessel(GES_BEITRAG);
                if (beitrag == null)
                {
                    beitrag = WertZuSchluessel(BRUTTOBEITRAG);
                }
                return beitrag;

            }
        }

        public string ZugesagteMonatlicheRente
        {
            get
            {
                return WertZuSchluessel(ZUGESAGTE_MTL_RENTE);
            }
        }

        public string Zahlweise
        {
            get { return WertZuSchluessel(ZAHLWEISE); }
        }

        /// <summary>
        /// For a main insurance with survivor's pension, the guaranteed monthly survivor's pension
        /// is shown instead of the first-year death benefit. GetHauptversicherung may return null,
        /// in which case the first-year death benefit is shown.
        /// </summary>
        public string GarantierteTodesfallleistung
        {
            get
            {
                BT_Elementarprodukt hv = GetHauptversicherung();
                if (hv != null && hv.HatHinterbliebenenrente())
                {
                    // If the survivor's pension column is absent, this returns null and does not
                    // fall back to the death benefit column.
                    return WertZuSchluessel(KeyHibliMonatlichGarantiert);
                }
                return WertZuSchluessel(GAR_TODESFALLLEISTUNG_1JAHR);
            }
        }

        public string KapitalabfindungGarantiert
        {
            get
            {
                return WertZuSchluessel(GAR_KAPITALABFINDUNG);
            }
        }

        /// <summary>
        /// The scenario of the main insurance selects the numbered column: Szenario1_1 gives (1),
        /// Mittel (2), Szenario3_3 (3) and Szenario4_4 (4). Any other scenario value, or no
        /// scenario at all, gives null.
        /// </summary>
        public string KapitalabfindungGesamt
        {
            get
            {
                if (this.Szenario != null)
                {
                    switch (this.Szenario.Value)
                    {
                        case BT_ST_Szenario.Szenario1_1:
                            return WertZuSchluessel(GES_KAPITALABFINDUNG_1);
                        case BT_ST_Szenario.Mittel:
                            return WertZuSchluessel(GES_KAPITALABFINDUNG_2);
                        case BT_ST_Szenario.Szenario3_3:
                            return WertZuSchluessel(GES_KAPITALABFINDUNG_3);
                        case BT_ST_Szenario.Szenario4_4:
                            return WertZuSchluessel(GES_KAPITALABFINDUNG_4);
                    }
                }
                return null;
            }
        }

        public string GarantierteRenteMonatlich
        {
            get
            {
                return WertZuSchluessel(GAR_RENTE_MTL);
            }
        }

        /// <summary>
        /// Same scenario-to-column mapping as KapitalabfindungGesamt, applied to the monthly total
        /// pension columns (1) to (4).
        /// </summary>
        public string GesamteRenteMonatlich
        {
            get
            {
                if (Szenario != null)
                {
                    switch (Szenario.Value)
                    {
                        case BT_ST_Szenario.Szenario1_1:
                            return WertZuSchluessel(GES_RENTE_MTL_1);
                        case BT_ST_Szenario.Mittel:
                            return WertZuSchluessel(GES_RENTE_MTL_2);
                        case BT_ST_Szenario.Szenario3_3:
                            return WertZuSchluessel(GES_RENTE_MTL_3);
                        case BT_ST_Szenario.Szenario4_4:
                            return WertZuSchluessel(GES_RENTE_MTL_4);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Sums the total premium column over every row, independent of the selected row. Cells
        /// that fail to parse are skipped. If the column is absent, the result is null; with no
        /// rows it is zero formatted as N2.
        /// </summary>
        public string SummeBeitraege
        {
            get
            {
                // Parsing and the N2 format both use the current culture. Under German settings,
                // rows "100,50", "abc" and "49,50" give 150, returned as "150,00".
                decimal totalSum = 0;
                decimal money;
                int index = Array.IndexOf(this.ueberschriften, GES_BEITRAG);
                if (index < 0)
                {
                    return null;
                }
                for (int i = 0; i < this.AnzahlKunden; i++)
                {
                    // A row shorter than the header list is skipped, as in the single-value lookup.
                    if (index < this.werte[i].Length && decimal.TryParse(this.werte[i][index], out money))
                    {
                        totalSum += money;
                    }
                }
                return totalSum.ToString("N2");
            }
        }

        /// <summary>
        /// Falls back to the column without the monthly qualifier when the monthly cell is null,
        /// empty or whitespace. The result therefore comes from whichever of the two columns is
        /// filled.
        /// </summary>
        public string BU_Rente
        {
            get
            {
                var rente = WertZuSchluessel(GAR_BU_RENTE_MTL);
                if (string.IsNullOrWhiteSpace(rente))
                {
                    rente = WertZuSchluessel(GAR_BU_RENTE);
                }
                return rente;
            }
        }

        public string Alter_Rentenbeginn
        {
            get
            {
                return WertZuSchluessel(KeyRentenbeginnalter);
            }
        }

        public string Rentenbeginn_TTMMJJJJ
        {
            get
            {
                return WertZuSchluessel(RENTENBEGINN);
            }
        }

        public string Betriebseintritt
        {
            get
            {
                return WertZuSchluessel(BETRIEBSEINTRITT);
            }
        }

        public string Betriebsaustritt
        {
            get
            {
                return WertZuSchluessel(BETRIEBSAUSTRITT);
            }
        }



        public string Status
        {
            get
            {
                return WertZuSchluessel(STATUS);
            }
        }

        public string Rente_Alter
        {
            get
            {
                return WertZuSchluessel(ALTERSVERS_MONATL);
            }
        }

        public string Rente_Invaliditaet
        {
            get
            {
                return WertZuSchluessel(INVALIDENVERS_MONATL);
            }
        }

        public string Rente_Tod
        {
            get
            {
                return WertZuSchluessel(WITWENVERS_MONATL);
            }
        }

        /// <summary>
        /// Falls back to the guaranteed annual pension column when the annual pension cell is null,
        /// empty or whitespace.
        /// </summary>
        public string Jahresrente
        {
            get
            {
                var s = WertZuSchluessel(JAHRESRENTE);
                if (string.IsNullOrWhiteSpace(s))
                {
                    s = WertZuSchluessel(GARANTIEWERTE_RENTE_BU);
                }
                return s;
            }
        }

        /// <summary>
        /// Only for a product where IstUnterstuetzungskasse is true; otherwise an empty string. The
        /// amounts scale with the row count, not with the selected row.
        /// </summary>
        public string MitgliedsbeitragRALDATOR
        {
            get
            {
                if (GetProdukt().IstUnterstuetzungskasse())
                {
                    // Suffix for "Zusage": empty for exactly one row, "n" for every other count,
                    // including zero.
                    string plural = this.AnzahlKunden == 1 ? String.Empty : "n";
                    // Placeholder {3} is the plural suffix. With 3 rows this yields " 72 EUR (für
                    // 3 Zusagen, 63 EUR bei EEV)", with its leading space. With 1 row it yields "
                    // 24 EUR (für 1 Zusage, 21 EUR bei EEV)".
                    return String.Format(" {0} EUR (für {1} Zusage{3}, {2} EUR bei EEV)", 24 * this.AnzahlKunden, this.AnzahlKunden, 21 * this.AnzahlKunden, plural);
                }
                return String.Empty;
            }
        }

        public string Versicherungssumme
        {
            get { return WertZuSchluessel(VERSSUMME); }
        }



        public string Bonusrente
        {
            get { return WertZuSchluessel(RENTE_MTL_AUS_UEBERSCHUESSEN); }
        }
        #endregion



        #region Helper

        /// <summary>
        /// Resolved lazily from the main insurance. The value is only kept once it is non-null, so
        /// while there is no main insurance or GetSzenario returns null, the lookup repeats on each
        /// access.
        /// </summary>
        private BT_ST_Szenario? Szenario
        {
            get
            {
                if (!szenario.HasValue)
                {
                    BT_Elementarprodukt hv = GetHauptversicherung();
                    if (hv != null)
                    {
                        szenario = hv.GetSzenario();
                    }
                }
                return szenario;
            }
        }

        #endregion

        #region Funktionen

        /// <summary>
        /// Setzt den Zeiger auf den nächsten Kunden. Nach dem letzten Kunden wird wieder der erste selektiert.
        /// </summary>
        public void NaechsterKunde()
        {
            // Wraps to the first row after the last. With 3 rows, index 2 moves to 3, which
            // exceeds 2, so it becomes 0.
            this.aktuellerKunde++;
            if (this.aktuellerKunde > this.werte.Length - 1)
            {
                this.aktuellerKunde = 0;
            }
        }

        /// <summary>
        /// Setzt den Zeiger auf den vorherigen Kunden. Vor dem ersten Kunden wird wieder der letzte selektiert.
        /// </summary>
        public void VorherigerKunde()
        {
            // Wraps to the last row before the first. With 3 rows, index 0 moves to -1 and is set
            // to Length - 1 = 2.
            this.aktuellerKunde--;
            if (this.aktuellerKunde < 0)
            {
                this.aktuellerKunde = this.werte.Length - 1;
            }
        }

        #endregion

        #region Helper
        /// <summary>
        /// Returns the cell at the first header equal to the key, so duplicate headers always
        /// resolve to the first column. It returns null when the key is absent, the row index is
        /// outside werte, or the row is shorter than the header position. Properties treat null as
        /// not available, while an empty cell comes back as an empty string.
        /// </summary>
        private string WertZuSchluessel(string schluessel)
        {
            int index = Array.IndexOf(this.ueberschriften, schluessel);
            if (this.werte.Length > AktuellerKunde && index >= 0 && index < this.werte[this.AktuellerKunde].Length)
            {
                return this.werte[this.AktuellerKunde][index];
            }
            return null;
        }

        /// <summary>
        /// Caches the first life product of the TAA. If that lookup gives null, it is repeated on
        /// the next call.
        /// </summary>
        private BT_Produkt GetProdukt()
        {
            if (produkt == null)
            {
                produkt = Taa.GetErstesLebenProdukt();
            }
            return produkt;
        }

        /// <summary>
        /// Caches the first life main insurance of the TAA. Scenario and survivor-pension checks
        /// use it, so they are the same for every row.
        /// </summary>
        private BT_Elementarprodukt GetHauptversicherung()
        {
            if (hv == null)
            {
                hv = this.Taa.GetErsteLebenHauptversicherung();
            }
            return hv;
        }
        #endregion
    }
}
