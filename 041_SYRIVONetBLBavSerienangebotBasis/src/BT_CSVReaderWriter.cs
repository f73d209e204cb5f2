/*
 * Maps one spreadsheet row of column headers and values onto a company-pension application, and
 * maps the application back into a row. The constructor fixes the pension product and its main
 * insurance. CSVStreamsSchreiben then swaps in a fresh insured person and co-insured person for
 * each row, and zeileSchreiben interprets every header, fuzzy-corrects free text through
 * BT_Sammlung.AmAehnlichsten and logs each correction. CSVDatenAusAntragLesen does the reverse
 * through zeileLesen, after first resolving the persons from the partner list. Row-independent
 * settings live as key/value pairs in the application's BT_TechnischeDaten entry and are shared by
 * both directions: the contribution-term switch, the survivor-pension input kind, and the running
 * number, group and personnel number.
 */
namespace SYRIVO.Net.BL.BavSerienangebotBasis
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.BAV;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Basis.Auswahllisten;
    using SYRIVO.Net.BL.BavBasis;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
    using BT_DMErweiterungen = SYRIVO.Net.BL.LebenBasis.BT_DMErweiterungen;
    using BT_BAV = SYRIVO.Net.BL.BAV.BT_BAV;

    /// <summary>
    /// Keeps state across rows. produkt and hv are fixed at construction, while vp and mvp are
    /// replaced for every written row and looked up again for every read. One instance can
    /// therefore serve a whole series of rows against the same application.
    /// </summary>
    public class BT_CSVReaderWriter
    {

        /// <summary>
        /// The application that every row is written into and read from; each person created while
        /// writing is added to its Partner list.
        /// </summary>
        public BT_Antrag Antrag { get; private set; }

        /// <summary>
        /// Header texts for the insured person. The switch statements in zeileLesen and
        /// zeileSchreiben match each constant exactly, including case and spaces.
        /// </summary>
        public const string TITEL_VP1 = "Titel";

        public const string NAME_VP1= "Name";

        public const string VORNAME_VP1 = "Vorname";

        public const string GEBURTSTAG_VP1 = "Geburtsdatum";

        public const string GESCHLECHT_VP1 = "Geschlecht";

        public const string BERUF_VP1 = "Beruf";

        public const string Berufsgruppe = "Berufsgruppe";

        public const string VORGABEWERT = "Vorgabewert";

        /// <summary>
        /// Constants ending in _alt are older header spellings. Both directions accept them as
        /// synonyms of the matching current header and treat each pair identically.
        /// </summary>
        public const string VORGABE_BURENTE_alt = "Vorgabewert BUZ-Rente";

        public const string VORGABE_BURENTE = "BUZ-Rente";

        public const string VORGABE_HIBLI_alt = "Vorgabewert Hinterbliebenenrente";

        public const string VORGABE_HIBLI = "Hinterbliebenenrente";

        public const string BETRIEBSEINTRITT = "Betriebseintritt";

        public const string BETRIEBSAUSTRITT = "Betriebsaustritt";

        public const string STELLUNG_IM_BETRIEB = "Stellung im Betrieb";

        /// <summary>
        /// Reading this header always yields an empty string, and no write case handles it, so a
        /// value in this column has no effect.
        /// </summary>
        public const string STEUERSATZ = "Steuersatz";

        /// <summary>
        /// Co-insured person headers, each also accepted without the space. A non-blank value in
        /// any of them may create the co-insured person, see istVP2Ueberschrift.
        /// </summary>
        public const string TITEL_VP2_alt = "VP2Titel";

        public const string TITEL_VP2 = "VP2 Titel";

        public const string NAME_VP2_alt = "VP2Name";

        public const string NAME_VP2 = "VP2 Name";

        public const string VORNAME_VP2_alt = "VP2Vorname";

        public const string VORNAME_VP2 = "VP2 Vorname";

        public const string GEBURTSTAG_VP2_alt = "VP2Geburtsdatum";

        public const string GEBURTSTAG_VP2 = "VP2 Geburtsdatum";

        public const string GESCHLECHT_VP2_alt = "VP2Geschlecht";

        public const string GESCHLECHT_VP2 = "VP2 Geschlecht";

        public const string STRASSE_VP1 = "Straße";

        public const string HAUSNUMMER_VP1 = "Hausnummer";

        public const string POSTLEITZAHL_VP1 = "Postleitzahl";

        public const string ORT_VP1 = "Ort";

        /// <summary>
        /// Together with "Lfd. Nr." and PERSONAL_NR, this value is stored as part of one
        /// underscore-joined string in the technical data rather than on a person; see
        /// zusaetzlicheDatenSchreiben.
        /// </summary>
        public const string GRUPPE = "Gruppe";

        public const string PERSONAL_NR = "Personal-Nr.";

        public const string STATUS = "Status";
        
        /// <summary>
        /// zeileSchreiben drops both commitment-date headers through WertSetzenVerboten unless the
        /// product is an outsourced pension commitment.
        /// </summary>
        public const string ZUSAGEDATUM_alt = "Zusagedatum (ursprünglich)";
        
        public const string ZUSAGEDATUM = "Zusagedatum";

        public const string AG_Beitrag = "Arbeitgeberbeitrag";

        /// <summary>
        /// Display texts for the position in the company. zeileLesen returns them, and
        /// zeileSchreiben rebuilds the position from their space-separated words; for the two
        /// nicht-beherrschend variants, the fourth word decides the PSV flag.
        /// </summary>
        public const string STELLUNG_ARBEITNEHMER = "Arbeitnehmer";

        public const string STELLUNG_NB_GF = "Nicht beteiligter GF/Vorstand";
        
        public const string STELLUNG_BEH_GGF = "Beherrschender GGF/Vorstand";

        public const string STELLUNG_NBEH_GGF_PSV = "Nicht beherrschender GGF/Vorstand, PSV-pflichtig";

        public const string STELLUNG_NBEH_GGF_NPSV = "Nicht beherrschender GGF/Vorstand, nicht PSV-pflichtig";

        public const string STELLUNG_FAM_PSV = "Familienangehöriger, PSV-pflichtig";

        public const string STELLUNG_FAM_NPSV = "Familienangehöriger, nicht PSV-pflichtig";

        /// <summary>
        /// Tax and social-insurance inputs. They only take effect once the insured person exists,
        /// and their values must match the exact texts expected in zeileSchreiben, such as Roman
        /// numerals or "Ja"/"Nein".
        /// </summary>
        public const string BRUTTOEINKOMMEN = "Bruttoeinkommen";

        public const string STEUERKLASSE = "Steuerklasse";

        public const string KIRCHENSTEUER = "Kirchensteuerpflichtig";

        public const string KINDERLOSENZUSCHLAG = "Kinderlosenzuschlag";

        public const string ZUSATZBEITRAG = "Zusatzbeitrag Krankenkasse";

        /// <summary>
        /// Classification headers. A value must equal the Text of an entry in the matching Alle()
        /// list; an unmatched value is ignored.
        /// </summary>
        public const string Berufsstand = "Berufsstand";

        public const string HoechsteBerufsausbildung = "Höchste Berufsausbildung";

        public const string HoechsterBildungsabschluss = "Höchster Bildungsabschluss";

        public const string AnteilDerBürotätigkeit = "Anteil der Bürotätigkeit";

        public const string Leitungsfunktion = "Leitungsfunktion";

        public const string Nikotinkonsum = "Nikotinkonsum";

        /// <summary>
        /// First BAV product of the first sales product, chosen in the constructor; it is never
        /// null after construction.
        /// </summary>
        private BT_Produkt produkt;

        /// <summary>
        /// Main insurance of produkt. Its insured and co-insured persons are rebound at the end of
        /// every written row.
        /// </summary>
        private BT_Elementarprodukt hv;

        /// <summary>
        /// Insured person of the current row. It is null until a VP1 column with a value creates
        /// it, or until CSVDatenAusAntragLesen looks it up.
        /// </summary>
        private BT_Person vp;

        /// <summary>
        /// Co-insured person. It stays null unless the main insurance carries MitversicherungERVal
        /// and a VP2 column has a value.
        /// </summary>
        private BT_Person mvp;

        /// <summary>
        /// Returns the insured person's first address, creating the list and an empty address on
        /// demand. Reading an address column therefore also adds an empty address to a person that
        /// had none. Requires vp to be set.
        /// </summary>
        private BT_Partneranschrift Adresse
        {
            get
            {
                if (this.vp.Anschrift == null)
                {
                    this.vp.Anschrift = new BT_List<BT_Partneranschrift>();
                }

                if (this.vp.Anschrift.Count == 0)
                {
                    this.vp.Anschrift.Add(new BT_Partneranschrift());
                }

                return this.vp.Anschrift.First();
            }
        }

        /// <summary>
        /// Optional. Without it, HinweisLoggen and FehlerLoggen return at once.
        /// </summary>
        private BT_SerienLogging logger;
        
        /// <summary>
        /// Throws when the application has no sales product, when the first sales product holds no
        /// BAV product, or when that product has no main insurance. As a result, every other method
        /// can use produkt and hv without null checks.
        /// </summary>
        public BT_CSVReaderWriter(BT_Antrag antrag, BT_SerienLogging logger = null)
        {
            this.Antrag = antrag;
            this.logger
                = logger;
            if (antrag.Verkaufsprodukt == null || antrag.Verkaufsprodukt.Count == 0)
                throw new Exception("Verkauftprodukt fehlt");
            // Only the first sales product is searched, and within it the first product for which
            // IstBav holds.
            this.produkt = antrag.Verkaufsprodukt.First().Produkt.OfType<BT_Produkt>().FirstOrDefault(x => x.IstBav());
            if (this.produkt == null)
                throw new Exception("Produkt fehlt");
            this.hv = this.produkt.GetHauptVersicherung();
            if (this.hv == null)
                throw new Exception("Hauptversicherung fehlt");
        }

        /// <summary>
        /// Records a notice, such as an input replaced by its closest allowed value, keyed by the
        /// application's running number and the current insured person's surname and first name. It
        /// reads vp.Name and vp.Vorname, so the person must exist when the logger is set.
        /// </summary>
        private void HinweisLoggen(string hinweis)
        {
            if (logger == null)
            {
                return;
            }

            this.logger.HinweisLoggen(hinweis, BT_Sammlung.GetLaufendeNummer(this.Antrag), this.vp.Name, this.vp.Vorname);
        }

        /// <summary>
        /// Same as HinweisLoggen but logs an error; the profession lookup uses it when a profession
        /// is not found and the tariff depends on it.
        /// </summary>
        private void FehlerLoggen(string fehler)
        {
            if (logger == null)
            {
                return;
            }

            this.logger.FehlerLoggen(fehler, BT_Sammlung.GetLaufendeNummer(this.Antrag), this.vp.Name, this.vp.Vorname);
        }

        /// <summary>
        /// Writes one row. Because vpAnlegen and mvpAnlegen add fresh persons with new IDs, the
        /// persons still bound to the main insurance are first removed from Antrag.Partner by
        /// PartnerID. Without this removal, each row would leave its persons behind in the partner
        /// list.
        /// </summary>
        public void CSVStreamsSchreiben(string[] ueberschriften, string[] werte)
        {
            if (this.hv.VersichertePerson != null)
                this.Antrag.Partner.RemoveAll(x => x.PartnerID == this.hv.VersichertePerson.PartnerID);

            if (this.hv.MitversichertePerson != null)
                this.Antrag.Partner.RemoveAll(x => x.PartnerID == this.hv.MitversichertePerson.PartnerID);

            // Resetting both fields makes the first non-blank person column of this row create new
            // persons instead of overwriting the previous row's objects.
            this.vp = null;
            this.mvp = null;
            this.CSVDatenInAntragSchreiben(ueberschriften, werte);
            // Runs after all columns are processed. When the row created no person, null is passed
            // for that role.
            this.hv.SetVersichertePerson(this.vp);
            this.hv.SetMitVersichertePerson(this.mvp);
        }

        /// <summary>
        /// Processes columns strictly left to right, and the order matters. The first non-blank
        /// person column creates the person, and columns such as Betriebseintritt or Status need it
        /// to exist. The birth-date column recalculates terms from the start date, end age and
        /// contribution settings already on the product.
        /// </summary>
        private void CSVDatenInAntragSchreiben(string[] ueberschrift, string[] csvZeile)
        {
            // The header and value arrays must have the same length. For example, 12 headers with
            // 11 values throws before any column is applied.
            if (ueberschrift.Length != csvZeile.Length)
                throw new Exception("CSV-Daten sind fehlerhaft");

            for (int i = 0; i < ueberschrift.Length; i++)
            {
                this.zeileSchreiben(ueberschrift[i], csvZeile[i]);
            }
        }

        /// <summary>
        /// Daten aus dem Antrag in ein Excel schreiben
        /// Die Reihenfolge der Angaben muss den Spaltenüberschriften spricht ueberschrifften entsprechen
        /// </summary>
        /// <param name="ueberschrift">Spaltenschlüssel: Hier alle Keys die implementiert sind</param>
        public string[] CSVDatenAusAntragLesen(string[] ueberschrift)
        {
            // One output cell per header, in the same order. Headers that zeileLesen does not know
            // give null cells.
            string[] wert = new string[ueberschrift.Length];
            // Finds the insured person by PartnerID in the partner list, which requires
            // hv.VersichertePerson to be set. A partner with that ID that is not a BT_Person
            // yields null.
            this.vp = this.Antrag.Partner.FirstOrDefault(x => x.PartnerID == this.hv.VersichertePerson.PartnerID) as BT_Person;
            // The co-insured person is only looked up when the main insurance has one; otherwise
            // mvp keeps its current value.
            if (this.hv.MitversichertePerson != null)
            {
                this.mvp
                    = this.Antrag.Partner.FirstOrDefault(
                            x => x.PartnerID == this.hv.MitversichertePerson.PartnerID) as BT_Person;
            }

            // Each cell depends only on its own header, so the order of the headers does not
            // affect the values returned.
            for (int i = 0; i < ueberschrift.Length; i++)
            {
                wert[i] = this.zeileLesen(ueberschrift[i]);
            }

            return wert;
        }

        /// <summary>
        /// Returns the cell text for one header. Known headers without data give an empty string or
        /// null depending on the branch; headers not handled here fall to the default and give
        /// null.
        /// </summary>
        private string zeileLesen(string ueberschrift)
        {
            switch (ueberschrift)
            {
                // These three values come from the shared underscore-joined entry in the technical
                // data, not from the person.
                case "Lfd. Nr.":
                case BT_CSVReaderWriter.GRUPPE:
                case BT_CSVReaderWriter.PERSONAL_NR:
                    return zusaetzlicheDatenLesen(this.Antrag, ueberschrift);
                case BT_CSVReaderWriter.TITEL_VP1:
                    return this.vp.Titel;
                case BT_CSVReaderWriter.NAME_VP1:
                    return this.vp.Name;
                case BT_CSVReaderWriter.VORNAME_VP1:
                    return this.vp.Vorname;
                // Profession is not read back here; this header, the BUZ pension headers and the
                // tax rate always yield an empty string.
                case BT_CSVReaderWriter.BERUF_VP1:
                    return string.Empty;
                case BT_CSVReaderWriter.GEBURTSTAG_VP1:
                    return this.vp.Geburtsdatum_Datum;
                case GESCHLECHT_VP1:
                    return this.StringWertGeschlecht(this.vp.Geschlecht);

                // Nullable<decimal>.ToString() returns an empty string when there is no value, so
                // a missing default value reads as an empty cell.
                case BT_CSVReaderWriter.VORGABEWERT:
                    decimal? vorgabeWert = BT_Vorgabewert.GetVorgabeWert(this.produkt, true);
                    return vorgabeWert.ToString();

                case BT_CSVReaderWriter.VORGABE_BURENTE:
                case BT_CSVReaderWriter.VORGABE_BURENTE_alt:
                    return string.Empty;

                case BT_CSVReaderWriter.VORGABE_HIBLI:
                case BT_CSVReaderWriter.VORGABE_HIBLI_alt:
                    // Only a pension main insurance carries survivor benefits. Any other main
                    // insurance type, a missing survivor block or a missing value yields an empty
                    // cell; otherwise the stored number is returned as is.
                    BT_Rente rvers = this.hv as BT_Rente;
                    decimal wert;
                    if (rvers != null && rvers.Hinterbliebenenversorgung != null && rvers.Hinterbliebenenversorgung.VorgabeWert != null)
                        wert = rvers.Hinterbliebenenversorgung.VorgabeWert.Value;
                    else
                        return string.Empty;

                    return wert.ToString();

                case BT_CSVReaderWriter.BETRIEBSEINTRITT:
                    return BT_Sammlung.GetBetriebseintritt(this.vp);

                case BT_CSVReaderWriter.BETRIEBSAUSTRITT:
                    return BT_Sammlung.GetBetriebsaustritt(this.vp);
                                    // Translates the stored position enum back into one of the
                                    // display texts, using the PSV flag to choose between the PSV
                                    // and non-PSV variants. A missing position, or an enum value
                                    // without a text, gives an empty string.
                                    case BT_CSVReaderWriter.STELLUNG_IM_BETRIEB:
                    if (this.vp.Berufstaetigkeit != null && this.vp.Berufstaetigkeit.StellungImBetrieb != null)
                    {
                        switch (this.vp.Berufstaetigkeit.StellungImBetrieb.Value)
                        {
                            case BT_ST_StellungImBetrieb.ArbeitnehmerAngestellter:
                                return BT_CSVReaderWriter.STELLUNG_ARBEITNEHMER;

                            case BT_ST_StellungImBetrieb.Organ:
                                return BT_CSVReaderWriter.STELLUNG_BEH_GGF;

                            case BT_ST_StellungImBetrieb.MehrheitsGesellschafter:
                                return BT_CSVReaderWriter.STELLUNG_NB_GF;

                            case BT_ST_StellungImBetrieb.Freiberufler:
                                // GetValueOrDefault treats an unset PSV flag as false, which
                                // selects the non-PSV text.
                                return !this.vp.Berufstaetigkeit.PsvPflichtig.GetValueOrDefault() ? BT_CSVReaderWriter.STELLUNG_NBEH_GGF_NPSV : BT_CSVReaderWriter.STELLUNG_NBEH_GGF_PSV;
                            case BT_ST_StellungImBetrieb.FamilienangehoerigerAngestellter:
                                // Comparing with true also treats an unset flag as not
                                // PSV-pflichtig.
                                return this.vp.Berufstaetigkeit.PsvPflichtig == true ? BT_CSVReaderWriter.STELLUNG_FAM_PSV : BT_CSVReaderWriter.STELLUNG_FAM_NPSV;
                            default:
                                return string.Empty;
                        }
                    }

                    return string.Empty;

                case BT_CSVReaderWriter.STEUERSATZ:
                    return string.Empty;
                    
                case BT_CSVReaderWriter.Nikotinkonsum:
                    // Smoking status is only read for an incapacity main insurance; for every
                    // other type the cell is empty.
                    if (this.hv is BT_ArbeitskraftAbsicherung)
                    {
                        // The first life risk of the person with a set Nichtraucher flag decides.
                        // Its negation is passed on, so that true means smoker.
                        BT_Risiko risiko = this.vp.GetLebenRisiken().FirstOrDefault(x => x.Nichtraucher != null);
                        if (risiko != null)
                            return this.StringWertRauchverhalten(!risiko.Nichtraucher);
                    }

                    return string.Empty;
                case TITEL_VP2:
                case TITEL_VP2_alt:
                    // Each co-insured cell is empty when there is no co-insured person.
                    if (mvp != null)
                        return mvp.Titel;
                    return string.Empty;

                case NAME_VP2:
                case NAME_VP2_alt:
                    if (mvp != null)
                        return mvp.Name;
                    return string.Empty;

                case VORNAME_VP2:
                case VORNAME_VP2_alt:
                    if (mvp != null)
                        return mvp.Vorname;
                    return string.Empty;

                case GEBURTSTAG_VP2:
                case GEBURTSTAG_VP2_alt:
                    if (mvp != null)
                        return mvp.Geburtsdatum_Datum;
                    return string.Empty;

                case GESCHLECHT_VP2:
                case GESCHLECHT_VP2_alt:
                    if (mvp != null)
                        return this.StringWertGeschlecht(mvp.Geschlecht);
                    return string.Empty;
                // Address cells go through Adresse, so reading them on a person without an address
                // adds an empty one.
                case STRASSE_VP1:
                    return this.Adresse.Strasse;

                case HAUSNUMMER_VP1:
                    return this.Adresse.Hausnummer;

                case POSTLEITZAHL_VP1:
                    return this.Adresse.Postleitzahl;

                case ORT_VP1:
                    return this.Adresse.Ort;
                // Unknown headers give null, unlike known-but-empty fields, which mostly give an
                // empty string.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Applies one cell to the application. Before the switch, a blocked header is dropped and
        /// the persons are created on demand. Every exception thrown inside the switch is caught
        /// and discarded. A failing cell, such as one that reaches vp before any person column had
        /// a value, therefore only skips that cell, and the row continues.
        /// </summary>
        private void zeileSchreiben(string ueberschrift, string wert)
        {
            // Factor applied to an absolute survivor-pension input further below; an input of 150
            // is stored as 1800.
            const int MaxWidthToYear = 12;
            if (this.WertSetzenVerboten(ueberschrift))
            {
                return;
            }

            // The insured person is created lazily by the first non-blank VP1 column. A row whose
            // VP1 columns are all blank produces no insured person at all.
            if (this.vp == null && istVP1Uebrschrift(ueberschrift) && !string.IsNullOrWhiteSpace(wert))
            {
                this.vpAnlegen();
            }

            // A co-insured person is created only when the main insurance carries the co-insurance
            // attribute. Otherwise mvp stays null and every VP2 column is skipped.
            if (this.mvp == null && istVP2Ueberschrift(ueberschrift) && !string.IsNullOrWhiteSpace(wert)
                && this.MVPnoetig())
            {
                this.mvpAnlegen();
            }

            try
            {
                switch (ueberschrift)
                {
                    // Stored through the shared static helper; unlike the person fields, a blank
                    // value is written too and clears that position.
                    case "Lfd. Nr.":
                    case BT_CSVReaderWriter.GRUPPE:
                    case BT_CSVReaderWriter.PERSONAL_NR:
                        zusaetzlicheDatenSchreiben(this.Antrag, ueberschrift, wert);
                        break;
                    case BT_CSVReaderWriter.TITEL_VP1:
                        // Text fields of the insured person are only set from non-blank values; a
                        // blank cell leaves the field unset on the new person.
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.vp.Titel = wert;
                        }

                        break;
                    case BT_CSVReaderWriter.NAME_VP1:
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.vp.Name = wert;
                        }

                        break;

                    case BT_CSVReaderWriter.VORNAME_VP1:
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.vp.Vorname = wert;
                        }

                        break;

                    case BT_CSVReaderWriter.GEBURTSTAG_VP1:
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            // Setting the birth date triggers a recalculation of the term of the
                            // product and main insurance, and of every expiry date that depends on
                            // them.
                            this.vp.Geburtsdatum_Datum = wert;
                            // Everything the recalculation needs is gathered before anything
                            // changes. This includes the retirement-start rule of the main
                            // insurance, the first non-main incapacity rider for premium waiver
                            // and the first for pension, and the contributions of the product and
                            // of the main insurance other than Altbeitrag. The first dynamic
                            // increase of the main insurance is gathered too.
                            var endAlterInfo = BT_RentenbeginnInfo.Create(this.hv);
                            var zusatzArtBeitragsbefreiung = this.produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
                            var zusatzArtRente = this.produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
                            var hauptBeitraege = this.produkt.Beitrag.Where(x => x.Zahlungsweise != BT_ST_Zahlungsweise.Altbeitrag).ToList();
                            var zusatzBeitraege = this.hv.Beitrag.Where(x => x.Zahlungsweise != BT_ST_Zahlungsweise.Altbeitrag).ToList();
                            
                            var hvDynamik = this.hv.Dynamik.FirstOrDefault();

                            // The gaps between the old main-insurance expiry and each rider or
                            // dynamics expiry are measured before the main expiry moves, so that
                            // each dependent can keep the same distance from the new expiry.
                            BT_Dauer differenzFurBeitragsbefreiung = null;
                            BT_Dauer differenzFurRente = null;
                            BT_Dauer differenzFuerDynmikSumme = null;
                            if (zusatzArtBeitragsbefreiung != null)
                                differenzFurBeitragsbefreiung = BT_DMErweiterungen.Differenz(this.hv.Ablauf_DateTime, zusatzArtBeitragsbefreiung.Ablauf_DateTime);
                            if (zusatzArtRente != null)
                                differenzFurRente = BT_DMErweiterungen.Differenz(this.hv.Ablauf_DateTime, zusatzArtRente.Ablauf_DateTime);
                            if (hvDynamik != null)
                                differenzFuerDynmikSumme = BT_DMErweiterungen.Differenz(this.hv.Ablauf_DateTime, hvDynamik.Ablauf_DateTime);
                            // With the FaireBAV attribute, both terms are cleared and none of the
                            // end-age rules or rider adjustments run.
                            if (this.hv.Produktattribut.Contains(BT_ST_Produktattribut.FaireBAV))
                            {
                                this.produkt.Dauer = this.hv.Dauer = null;
                            }
                            else
                            {
                                // Whole-year rule: the main insurance derives its term from the
                                // end age using the partner list. It can do so because vpAnlegen
                                // adds vp to Antrag.Partner before the birth date is written. The
                                // product then copies that term and updates its expiry date.
                                if (endAlterInfo.Schluessel == BT_RentenbeginnInfo.Ganzjaehrig.Schluessel)
                                {
                                    this.hv.SetDauerAusEndalter(this.Antrag.Partner);
                                    this.produkt.Dauer = this.hv.Dauer;
                                    this.produkt.AblaufDatumAktualisieren();
                                }
                                else if (endAlterInfo.Schluessel == BT_RentenbeginnInfo.VollendetesLebensjahr.Schluessel)
                                {
                                    // Completed-year rule: the expiry comes from the birth date
                                    // and the end age, and the term is the difference between the
                                    // start date and that expiry. Both values go to the product
                                    // and the main insurance, which requires Endalter and
                                    // Beginn_DateTime to be set.
                                    var ablaufDatum =
                                        BT_RentenbeginnInfo.BerechneRentenbeginnZumVollendetenLebensjahr(
                                            this.vp.Geburtsdatum_DateTime.Value, this.hv.Endalter.Value);
                                    this.produkt.Ablauf_DateTime = this.hv.Ablauf_DateTime = ablaufDatum;
                                    this.produkt.Dauer = this.hv.Dauer
                                         = BT_DMErweiterungen.Differenz(((DateTime)this.hv.Beginn_DateTime).Date, ablaufDatum.Date);
                                }
                                else if (endAlterInfo.Schluessel == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel)
                                {
                                    // Statutory rule: the expiry is the statutory retirement start
                                    // for the birth date, and the term is computed as in the rule
                                    // above.
                                    var ablaufDatum =
                                        BT_SozVers.GesetzlicherRentenBeginn(this.vp.Geburtsdatum_DateTime.Value);
                                    this.produkt.Ablauf_DateTime = this.hv.Ablauf_DateTime = ablaufDatum;
                                    this.produkt.Dauer = this.hv.Dauer
                                        = BT_DMErweiterungen.Differenz(((DateTime)this.hv.Beginn_DateTime).Date, ablaufDatum.Date);
                                }

                                // Worked example: with a measured gap of 5 years and a new main
                                // term of 32 years, the premium-waiver rider ends 5 years before
                                // the new main expiry and gets a 27-year term. Only whole years of
                                // the gap are used, and a gap without LaufzeitJahre leaves the
                                // rider unchanged.
                                if (differenzFurBeitragsbefreiung != null)
                                {
                                    int? laufzeitDifferenz = differenzFurBeitragsbefreiung.LaufzeitJahre;
                                    if (laufzeitDifferenz != null)
                                    {
                                        zusatzArtBeitragsbefreiung.Ablauf_DateTime = hv.Ablauf_DateTime.Value.AddYears(-1*laufzeitDifferenz.Value);
                                        zusatzArtBeitragsbefreiung.Dauer.LaufzeitJahre = hv.Dauer.LaufzeitJahre.Value - laufzeitDifferenz.Value;
                                    }
                                }

                                
                                // The pension rider is shifted the same way as the premium-waiver
                                // rider.
                                if (differenzFurRente != null)
                                {
                                    int? laufzeitDifferenz = differenzFurRente.LaufzeitJahre;
                                    if (laufzeitDifferenz != null)
                                    {
                                        zusatzArtRente.Ablauf_DateTime = hv.Ablauf_DateTime.Value.AddYears(-1 * laufzeitDifferenz.Value);
                                        zusatzArtRente.Dauer.LaufzeitJahre = hv.Dauer.LaufzeitJahre.Value - laufzeitDifferenz.Value;
                                    }
                                }

                                // Only the expiry of the dynamic increase is shifted; its term is
                                // not touched.
                                if (differenzFuerDynmikSumme != null)
                                {
                                    int? laufzeitDifferenz = differenzFuerDynmikSumme.LaufzeitJahre;
                                    if (laufzeitDifferenz != null)
                                    {
                                        hvDynamik.Ablauf_DateTime = hv.Ablauf_DateTime.Value.AddYears(-1 * laufzeitDifferenz.Value);
                                    }
                                }
                            }

                            //Beitragszahlung als abweichende Dauer
                            if (this.BeitragszahldauerGewuenscht)
                            {
                                // Contribution term taken from the technical data. For example,
                                // with 20 years, each product and main-insurance contribution gets
                                // a 20-year Dauer. The existing Erhebung period of each
                                // contribution then ends 20 years after the product start.
                                int? btzdauer = this.Zahldauer;
                                if (btzdauer.HasValue)
                                {
                                    hauptBeitraege.ForEach(
                                        x =>
                                        x.Dauer = new BT_Dauer()
                                                      {
                                                          LaufzeitJahre = btzdauer
                                                      });
                                    // AddYears keeps the day and month of the product start, so
                                    // the collection period ends on the same calendar day.
                                    hauptBeitraege.ForEach(
                                        x =>
                                        x.Erhebung.Bis_DateTime =
                                        this.produkt.Beginn_DateTime.Value.AddYears(btzdauer.Value));

                                    zusatzBeitraege.ForEach(
                                       x =>
                                       x.Dauer = new BT_Dauer()
                                                     {
                                                         LaufzeitJahre = btzdauer
                                                     });
                                    zusatzBeitraege.ForEach(
                                        x =>
                                        x.Erhebung.Bis_DateTime =
                                        this.produkt.Beginn_DateTime.Value.AddYears(btzdauer.Value));

                                }
                                else
                                {
                                    // A deviating term is requested, but no valid number is
                                    // stored. Contributions then fall back to the product term:
                                    // product contributions end at the product expiry, and
                                    // main-insurance contributions end at the main-insurance
                                    // expiry.
                                    hauptBeitraege.ForEach(
                                        x =>
                                        x.Dauer = new BT_Dauer()
                                                      {
                                                          LaufzeitJahre =
                                                              this.produkt.Dauer.LaufzeitJahre.Value,
                                                          LaufzeitMonate = this.produkt.Dauer.LaufzeitMonate
                                                      });
                                    hauptBeitraege.ForEach(
                                        x =>
                                        x.Erhebung.Bis_DateTime = this.produkt.Ablauf_DateTime);

                                    zusatzBeitraege.ForEach(
                                        x =>
                                        x.Dauer = new BT_Dauer()
                                                      {
                                                          LaufzeitJahre =
                                                              this.produkt.Dauer.LaufzeitJahre.Value,
                                                          LaufzeitMonate = this.produkt.Dauer.LaufzeitMonate
                                                      });
                                    zusatzBeitraege.ForEach(
                                        x =>
                                        x.Erhebung.Bis_DateTime = this.hv.Ablauf_DateTime);

                                }
                            }
                            else
                            {
                                // No deviating term: every contribution takes the product term in
                                // years and months, and the collection ends at the expiry of its
                                // owner.
                                hauptBeitraege.ForEach(
                                    x =>
                                    x.Dauer = new BT_Dauer()
                                               {
                                                   LaufzeitJahre = this.produkt.Dauer.LaufzeitJahre.Value,
                                                   LaufzeitMonate = this.produkt.Dauer.LaufzeitMonate
                                               });
                                // Product contributions without a collection period get an empty
                                // one first, so that the end date below can be set.
                                hauptBeitraege.Where(x => x.Erhebung == null).ToList().ForEach(
                                    x => x.Erhebung = new BT_Zeitraum());
                                hauptBeitraege.ForEach(
                                    x => x.Erhebung.Bis_DateTime = this.produkt.Ablauf_DateTime);

                                zusatzBeitraege.ForEach(
                                    x =>
                                    x.Dauer = new BT_Dauer()
                                              {
                                                  LaufzeitJahre = this.produkt.Dauer.LaufzeitJahre.Value,
                                                  LaufzeitMonate = this.produkt.Dauer.LaufzeitMonate
                                              });
                                zusatzBeitraege.ForEach(
                                    x => x.Erhebung.Bis_DateTime = this.hv.Ablauf_DateTime);
                            }
                        }

                        break;
                    case BT_CSVReaderWriter.GESCHLECHT_VP1:
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            // The input is replaced by whichever of "männlich" or "weiblich"
                            // AmAehnlichsten picks, and a notice is logged when that differs from
                            // the cell text.
                            string vergl = BT_Sammlung.AmAehnlichsten(
                                wert,
                                new List<string>
                                    {
                                        "männlich",
                                        "weiblich"
                                    });
                            if (vergl != wert)
                            {
                                this.HinweisLoggen(
                                    "Das Geschlecht der Versicherten Person wurde von '" + wert + "' auf '" + vergl
                                    + "' geändert");
                            }
                            // EnumWertGeschlecht maps only these two exact texts; any other result
                            // leaves the gender null.
                            this.vp.Geschlecht = EnumWertGeschlecht(vergl);
                        }

                        break;
                    case BT_CSVReaderWriter.BERUF_VP1:
                        // Looks the profession up in three tiers. First, a search result equal to
                        // the input ignoring case (current culture) is taken as is. Failing that,
                        // the first suggestion is stored with " (korrigiert)" appended and a
                        // notice is logged. With no suggestion at all, the text "nicht gefunden"
                        // is stored.
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            if (this.vp.Berufstaetigkeit == null)
                            {
                                this.vp.Berufstaetigkeit = new BT_Berufstaetigkeit();
                            }

                            List<string> berufsListe = BT_LebenBerufe.Berufesuche(wert, false);
                            // An exact match wins over a suggestion that merely comes first in the
                            // result list.
                            var tmp = berufsListe.FirstOrDefault(x => x.Equals(wert, StringComparison.CurrentCultureIgnoreCase));//ok weil FirstOrDefault
                            if (tmp != null)
                            {
                                this.vp.Berufstaetigkeit.Beruf = tmp;
                            }
                            else if (berufsListe.Count > 0)
                            {
                                string temp = berufsListe.First();
                                this.vp.Berufstaetigkeit.Beruf = temp + " (korrigiert)";
                                this.HinweisLoggen("Der Beruf wurde von '" + wert + "' auf '" + temp + "' geändert");
                            }
                            else
                            {
                                // An error is logged only when the product's tariff depends on the
                                // profession; otherwise only a notice is logged.
                                this.vp.Berufstaetigkeit.Beruf = "nicht gefunden";
                                if (BT_BAV.IstBerufTarifierungsrelevant(this.produkt))
                                {
                                    this.FehlerLoggen(
                                        "Der Beruf '" + wert
                                        + "' wurde nicht in der Berufedatenbank gefunden und ist für den gewählten Tarif relevant");
                                }
                                else
                                {
                                    this.HinweisLoggen(
                                        "Der Beruf '" + wert
                                        + "' wurde nicht in der Berufedatenbank gefunden");
                                }
                            }
                        }

                        break;
                    case Berufsgruppe:
                        int intWert;
                        // Only integer group numbers are applied; a non-numeric cell is ignored.
                        if (int.TryParse(wert, out intWert))
                        {
                            BT_BerufsgruppeInfo.FuelleBipro(this.produkt, this.vp, intWert);
                        }

                        break;

                    case BT_CSVReaderWriter.VORGABEWERT:
                        // An unparseable cell becomes null and is still passed to SetVorgabeWert.
                        // decimal.TryParse uses the current culture's number format.
                        decimal? vorgabewert = this.inZahlKonvertieren(wert);
                        BT_Vorgabewert.SetVorgabeWert(vorgabewert, this.produkt);
                        // When the default value is a gross contribution, it is also applied as
                        // the employee contribution for salary conversion. For employer-financed
                        // plans it becomes the employer's euro contribution instead.
                        if (BT_VorgabeArtInfo.VorgabeArtSchluessel(this.produkt) == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
                        {
                            if (this.produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung)
                            {
                                this.produkt.SetAnBeitrag(vorgabewert);
                            }
                            else if (this.produkt.BAV.Finanzierungsform
                                     == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
                            {
                                // Employer contributions stored as a percentage are removed first,
                                // so that only the euro amount set next remains.
                                this.produkt.Beitrag.RemoveAll(
                                    btrg =>
                                    btrg.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag
                                    && btrg.Prozentsatz != null);
                                this.produkt.SetAgBeitragEur(vorgabewert);
                            }
                        }

                        break;
                    case BT_CSVReaderWriter.AG_Beitrag:
                        // This column applies only to salary conversion with an employer subsidy.
                        // The first employer contribution is reused or, if none exists, added. Its
                        // Betrag is set only when the cell parses, while KorrigiereAnBeitrag runs
                        // in either case.
                        if (this.produkt.BAV.Finanzierungsform == BT_ST_Finanzierungsform.Entgeldumwandlung_mit_Zuschuss)
                        {
                            // wenn ein Betrag eingegeben wird, ist es ein absoluter Betrag
                            var agBeitrag =
                                this.produkt.Beitrag.FirstOrDefault(
                                    x => x.ArtID == BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                            // After adding the new contribution, it is fetched back through the
                            // same query so that agBeitrag refers to the stored instance.
                            if (agBeitrag == null)
                            {
                                this.produkt.Beitrag.Add(
                                    new BT_Beitrag
                                        {
                                            ArtID =
                                                BT_EnumBeitragErweitert
                                                .Arbeitgeberbeitrag,
                                        });
                                agBeitrag =
                                    this.produkt.Beitrag.FirstOrDefault(
                                        x =>
                                        x.ArtID
                                        == BT_EnumBeitragErweitert
                                            .Arbeitgeberbeitrag);
                            }
                            if (decimal.TryParse(wert, out decimal agBeitragValue))
                                agBeitrag.Betrag = agBeitragValue;

                            // ANBeitrag wird in der Methode korrigiert
                            this.produkt.KorrigiereAnBeitrag();
                        }

                        break;
                    case BT_CSVReaderWriter.VORGABE_BURENTE:
                    case BT_CSVReaderWriter.VORGABE_BURENTE_alt:
                        // The BUZ pension targets the first non-main incapacity rider of kind
                        // Rente; without such a rider the cell is ignored.
                        BT_ArbeitskraftAbsicherung uvers =
                            this.produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(
                                x =>
                                x.IstHauptversicherung == false
                                && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
                        if (uvers != null)
                        {
                            BT_VersicherungssummeOderLeistung vsL =
                                uvers.VersicherungssummeOderLeistung.FirstOrDefault();
                            if (vsL == null)
                            {
                                // A missing benefit entry is created with monthly payment in euro.
                                // An unparseable cell then sets its value to null.
                                vsL = new BT_VersicherungssummeOderLeistung()
                                    {
                                        Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                                        Werteinheit = BT_ST_Werteinheit.EURO,
                                        Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
                                    };
                                uvers.VersicherungssummeOderLeistung.Add(vsL);
                            }

                            vsL.Wert = this.inZahlKonvertieren(wert);
                        }

                        break;
                    case BT_CSVReaderWriter.VORGABE_HIBLI:
                    case BT_CSVReaderWriter.VORGABE_HIBLI_alt:
                        // Survivor pension applies only to a pension main insurance that has a
                        // survivor block. The input kind comes from the technical data and decides
                        // how the number is converted.
                        BT_Rente rvers = this.hv as BT_Rente;
                        if (rvers == null || rvers.Hinterbliebenenversorgung == null)
                        {
                            break;
                        }

                        // The stored input kind is copied onto the survivor block even when it is
                        // null.
                        var artHiVo = this.HinterbliebenenVorgabeart;
                        rvers.Hinterbliebenenversorgung.VorgabeArt = artHiVo;
                        switch (artHiVo)
                        {
                            case BT_ST_VorgabeArt.Absolut:
                                {
                                    // Absolute inputs are multiplied by 12, so "150" is stored as
                                    // 1800. An unparseable cell gives null, because lifted
                                    // multiplication propagates null.
                                    const int APV = MaxWidthToYear;
                                    rvers.Hinterbliebenenversorgung.VorgabeWert
                                        = this.inZahlKonvertieren(wert) * APV;
                                    break;
                                }

                            // Percentages are stored as entered, so "60" is stored as 60.
                            case BT_ST_VorgabeArt.Prozentsatz:
                                rvers.Hinterbliebenenversorgung.VorgabeWert
                                    = this.inZahlKonvertieren(wert);
                                break;

                            // Without a known input kind, the stored value is cleared.
                            default:
                                rvers.Hinterbliebenenversorgung.VorgabeWert = null;
                                break;
                        }
                        break;

                    case BT_CSVReaderWriter.BETRIEBSEINTRITT:
                        // Requires vp. The date text is stored even when it is blank.
                        if (this.vp.Berufstaetigkeit == null)
                        {
                            this.vp.Berufstaetigkeit = new BT_Berufstaetigkeit();
                        }

                        this.vp.Berufstaetigkeit.Betriebseintritt_Datum = wert;
                        break;

                    case BT_CSVReaderWriter.BETRIEBSAUSTRITT:
                        if (this.vp.Berufstaetigkeit == null)
                        {
                            this.vp.Berufstaetigkeit = new BT_Berufstaetigkeit();
                        }

                        // The cast below expects any existing extension to be a
                        // BT_BerufstaetigkeitErweiterung.
                        if (this.vp.Berufstaetigkeit.Erweiterung == null)
                        {
                            this.vp.Berufstaetigkeit.Erweiterung
                                = new BT_BerufstaetigkeitErweiterung();
                        }

                        ((BT_BerufstaetigkeitErweiterung)this.vp.Berufstaetigkeit.Erweiterung)
                            .Betriebsaustritt_Datum = wert;
                        break;

                    case BT_CSVReaderWriter.STELLUNG_IM_BETRIEB:
                        // Rebuilds the position word by word from the space-separated text.
                        // Requires vp, because Berufstaetigkeit is created on the person.
                        string[] tok = wert.Split(' ');
                        if (tok.Length == 0)
                        {
                            break;
                        }

                        if (this.vp.Berufstaetigkeit == null)
                        {
                            this.vp.Berufstaetigkeit = new BT_Berufstaetigkeit();
                        }

                        // The first word is matched against Arbeitnehmer, Nicht and
                        // Beherrschender.
                        string vergl0 = BT_Sammlung.AmAehnlichsten(tok[0], new List<string> { BT_CSVReaderWriter.STELLUNG_ARBEITNEHMER, "Nicht", "Beherrschender" });
                        switch (vergl0)
                        {
                            case BT_CSVReaderWriter.STELLUNG_ARBEITNEHMER:
                                this.vp.Berufstaetigkeit.StellungImBetrieb
                                    =
                                    BT_ST_StellungImBetrieb
                                        .ArbeitnehmerAngestellter;
                                // A notice is logged whenever the cell differs from the canonical
                                // text, even if only the words after the first differ.
                                if (wert != BT_CSVReaderWriter.STELLUNG_ARBEITNEHMER)
                                {
                                    this.HinweisLoggen(
                                        "Die Stellung im Betrieb wurde von '" + wert + "' auf 'Arbeitnehmer' geändert");
                                }

                                break;
                            case "Nicht":
                                if (tok.Length <= 1)
                                {
                                    break;
                                }

                                // For Nicht, the second word decides between the two nicht-
                                // variants. The result stays in vergl0, which the check after this
                                // switch reads for the beherrschender case.
                                vergl0 = BT_Sammlung.AmAehnlichsten(tok[1], new List<string> { "beteiligter", "beherrschender" });
                                if (vergl0 == "beteiligter")
                                {
                                    this.vp.Berufstaetigkeit.StellungImBetrieb
                                        =
                                        BT_ST_StellungImBetrieb
                                            .Freiberufler;
                                    if (wert != BT_CSVReaderWriter.STELLUNG_NB_GF)
                                    {
                                        this.HinweisLoggen(
                                            "Die Stellung im Betrieb wurde von '" + wert + "' auf '"
                                            + BT_CSVReaderWriter.STELLUNG_NB_GF + "' geändert");
                                    }
                                }

                                break;
                            // A first word matched to Beherrschender sets the Organ position
                            // regardless of the remaining words.
                            case "Beherrschender":
                                this.vp.Berufstaetigkeit.StellungImBetrieb
                                    = BT_ST_StellungImBetrieb.Organ;
                                if (wert != BT_CSVReaderWriter.STELLUNG_BEH_GGF)
                                {
                                    this.HinweisLoggen(
                                        "Die Stellung im Betrieb wurde von '" + wert + "' auf '" + BT_CSVReaderWriter.STELLUNG_BEH_GGF
                                        + "' geändert");
                                }

                                break;
                            // For a family member, the second word decides the PSV flag; a
                            // single-word input sets the position without touching the flag.
                            case "Familienangehöriger":
                                this.vp.Berufstaetigkeit.StellungImBetrieb
                                    = BT_ST_StellungImBetrieb
                                        .FamilienangehoerigerAngestellter;
                                if (tok.Length <= 1)
                                {
                                    break;
                                }

                                // A second word matching neither candidate leaves PsvPflichtig as
                                // it was and logs no notice.
                                vergl0 = BT_Sammlung.AmAehnlichsten(tok[1], new List<string> { "nicht", "PSV-pflichtig" });
                                if (vergl0 == "PSV-pflichtig")
                                {
                                    this.vp.Berufstaetigkeit.PsvPflichtig = true;

                                    if (wert != BT_CSVReaderWriter.STELLUNG_FAM_PSV)
                                    {
                                        this.HinweisLoggen(
                                            "Die Stellung im Betrieb wurde von '" + wert + "' auf '"
                                            + BT_CSVReaderWriter.STELLUNG_FAM_PSV + "' geändert");
                                    }
                                }
                                else if (vergl0 == "nicht")
                                {
                                    this.vp.Berufstaetigkeit.PsvPflichtig = false;
                                    if (wert != BT_CSVReaderWriter.STELLUNG_FAM_NPSV)
                                    {
                                        this.HinweisLoggen(
                                            "Die Stellung im Betrieb wurde von '" + wert + "' auf '"
                                            + BT_CSVReaderWriter.STELLUNG_FAM_NPSV + "' geändert");
                                    }
                                }

                                break;

                            default:
                                break;
                        }

                        // Trace: "Nicht beherrschender GGF/Vorstand, PSV-pflichtig" splits into
                        // four words. The second word matches "beherrschender" and the fourth
                        // "PSV-pflichtig", so PsvPflichtig becomes true. The variant ending in
                        // "nicht PSV-pflichtig" has "nicht" as its fourth word and gives false.
                        // With three words or fewer, the position is left unchanged.
                        if (vergl0 == "beherrschender" && tok.Length > 3)
                        {
                            this.vp.Berufstaetigkeit.StellungImBetrieb
                                = BT_ST_StellungImBetrieb.MehrheitsGesellschafter;
                            vergl0 = BT_Sammlung.AmAehnlichsten(tok[3], new List<string> { "PSV-pflichtig", "nicht" });
                            if (vergl0 == "PSV-pflichtig")
                            {
                                this.vp.Berufstaetigkeit.PsvPflichtig = true;
                                if (wert != BT_CSVReaderWriter.STELLUNG_NBEH_GGF_PSV)
                                {
                                    this.HinweisLoggen(
                                        "Die Stellung im Betrieb wurde von '" + wert + "' auf '"
                                        + BT_CSVReaderWriter.STELLUNG_NBEH_GGF_PSV + "' geändert");
                                }
                            }
                            else if (vergl0 == "nicht")
                            {
                                this.vp.Berufstaetigkeit.PsvPflichtig = false;
                                if (wert != BT_CSVReaderWriter.STELLUNG_NBEH_GGF_NPSV)
                                {
                                    this.HinweisLoggen(
                                        "Die Stellung im Betrieb wurde von '" + wert + "' auf '"
                                        + BT_CSVReaderWriter.STELLUNG_NBEH_GGF_NPSV + "' geändert");
                                }
                            }
                        }

                        break;
                    case TITEL_VP2:
                    case TITEL_VP2_alt:

                        if (this.mvp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.mvp.Titel = wert;
                        }

                        break;
                    case NAME_VP2:
                    case NAME_VP2_alt:

                        if (this.mvp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.mvp.Name = wert;
                        }
                        break;
                    case VORNAME_VP2:
                    case VORNAME_VP2_alt:

                        if (this.mvp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.mvp.Vorname = wert;
                        }
                        break;
                    case GEBURTSTAG_VP2:
                    case GEBURTSTAG_VP2_alt:

                        if (this.mvp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.mvp.Geburtsdatum_Datum = wert;
                        }
                        break;

                    case GESCHLECHT_VP2:
                    case GESCHLECHT_VP2_alt:
                        if (this.mvp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            string vergl = BT_Sammlung.AmAehnlichsten(
                                wert,
                                new List<string>
                                    {
                                        "männlich",
                                        "weiblich"
                                    });
                            if (vergl != wert)
                            {
                                this.HinweisLoggen(
                                    "Das Geschlecht der Mitversicherten Person wurde von '" + wert + "' auf '" + vergl
                                    + "' geändert");
                            }
                            this.mvp.Geschlecht = EnumWertGeschlecht(vergl);
                        }

                        break;
                    // Address fields go through Adresse, which creates the first address on
                    // demand.
                    case BT_CSVReaderWriter.STRASSE_VP1 :
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.Adresse.Strasse = wert;
                        }

                        break;
                    case BT_CSVReaderWriter.HAUSNUMMER_VP1:
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.Adresse.Hausnummer = wert;
                        }
                        break;

                    case BT_CSVReaderWriter.POSTLEITZAHL_VP1:
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.Adresse.Postleitzahl = wert;
                        }
                        break;

                    case BT_CSVReaderWriter.ORT_VP1:
                        
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            this.Adresse.Ort = wert;
                        }
                        break;

                    case BT_CSVReaderWriter.STATUS:
                        // A blank status is skipped. Otherwise the status is mapped to the closest
                        // of four status words and stored as the matching enum, which requires vp.
                        if (string.IsNullOrWhiteSpace(wert))
                        {
                            break;
                        }

                        var statuswerte = new List<string>
                                              {
                                                  "Aktiver",
                                                  "Ausgeschiedener",
                                                  "Hinterbliebener",
                                                  "Rentner"
                                              };
                        // A change of the text by the matching is logged after the enum is set.
                        string vergleich = BT_Sammlung.AmAehnlichsten(wert, statuswerte);
                        if (this.vp.Berufstaetigkeit == null)
                        {
                            this.vp.Berufstaetigkeit = new BT_Berufstaetigkeit();
                        }

                        switch (vergleich)
                        {
                            case "Aktiver":
                                this.vp.Berufstaetigkeit.Berufsstatus = BT_ST_Berufsstatus.AktiverAeR;
                                break;
                            case "Ausgeschiedener":
                                this.vp.Berufstaetigkeit.Berufsstatus = BT_ST_Berufsstatus.Ausgeschiedener;
                                break;
                            case "Hinterbliebener":
                                this.vp.Berufstaetigkeit.Berufsstatus = BT_ST_Berufsstatus.Hinterbliebener;
                                break;
                            case "Rentner":
                                this.vp.Berufstaetigkeit.Berufsstatus = BT_ST_Berufsstatus.Rentner_5;
                                break;
                        }

                        if (vergleich != wert)
                        {
                            this.HinweisLoggen(
                                "Der Status wurde von '" + wert + "' auf '" + vergleich + "' geändert");
                        }

                        break;
                    case "zugesagte monatliche Rente":
                        // Each retirement benefit already in the commitment is removed before
                        // parsing. A blank or unparseable cell therefore leaves the commitment
                        // without one, while a valid amount is added as a new benefit.
                        if (this.produkt.BAV.Zusage == null)
                            this.produkt.BAV.Zusage = new BT_Zusage();

                        this.produkt.BAV.Zusage.Versorgung.RemoveAll(x => x is BT_AltersVersorgung);
                        decimal activeWert;
                        if (!decimal.TryParse(wert, out activeWert))
                            break;

                        var activeVersorgung = new BT_AltersVersorgung();
                        activeVersorgung.RuckzudeckendeLeistung = activeWert;
                        this.produkt.BAV.Zusage.Versorgung.Add(activeVersorgung);
                        break;

                    case "Zusagedatum":
                    case "Zusagedatum (ursprünglich)":
                        // Reached only for outsourced pension commitments; see WertSetzenVerboten.
                        // The text is stored even when blank.
                        this.produkt.BAV.Zusagedatum_Datum = wert;
                        break;

                    case BT_CSVReaderWriter.BRUTTOEINKOMMEN:
                        decimal nettoEink;
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert) && decimal.TryParse(wert, out nettoEink))
                        {
                            // Parsed with the current culture; invalid numbers are ignored.
                            this.vp.SetBruttoMtlOhneVwl(nettoEink);
                        }

                        break;
                    case BT_CSVReaderWriter.STEUERKLASSE:
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            switch (wert)
                            {
                                case "I":
                                    this.vp.SetSteuerklasse(BT_ST_Lohnsteuerklasse.I);
                                    break;
                                case "II":
                                    this.vp.SetSteuerklasse(BT_ST_Lohnsteuerklasse.II);
                                    break;
                                case "III":
                                    this.vp.SetSteuerklasse(BT_ST_Lohnsteuerklasse.III);
                                    break;
                                case "IV":
                                    this.vp.SetSteuerklasse(BT_ST_Lohnsteuerklasse.IV);
                                    break;
                                case "V":
                                    this.vp.SetSteuerklasse(BT_ST_Lohnsteuerklasse.V);
                                    break;
                                case "VI":
                                    this.vp.SetSteuerklasse(BT_ST_Lohnsteuerklasse.VI);
                                    break;
                            }
                        }

                        break;
                    case BT_CSVReaderWriter.KIRCHENSTEUER:
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            // Only exact "Ja" and "Nein" are accepted; other texts change nothing.
                            if (wert == "Ja")
                            {
                                this.vp.SetKiSt(true);
                            }
                            else if (wert == "Nein")
                            {
                                this.vp.SetKiSt(false);
                            }
                        }

                        break;
                    case BT_CSVReaderWriter.KINDERLOSENZUSCHLAG:
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert))
                        {
                            // The flag is inverted: "Ja" sets MitKindernOderUnter23 to false, and
                            // "Nein" sets it to true. Any other text changes nothing.
                            if (wert == "Ja")
                            {
                                this.vp.SetKennzeichenMitKindernOderUnter23(false);
                            }
                            else if (wert == "Nein")
                            {
                                this.vp.SetKennzeichenMitKindernOderUnter23(true);
                            }
                        }

                        break;
                    case BT_CSVReaderWriter.ZUSATZBEITRAG:
                        decimal zusatzbeitragProzent;
                        if (this.vp != null && !string.IsNullOrWhiteSpace(wert) && decimal.TryParse(wert, out zusatzbeitragProzent))
                        {
                            this.vp.SetZalrorixZusatzBeitragProzent(zusatzbeitragProzent);
                        }

                        break;
                    case BT_CSVReaderWriter.Berufsstand:
                        // Exact Text match against all known entries; no match leaves the person
                        // unchanged.
                        var berufsstand = BT_BerufsstandInfo.Alle().FirstOrDefault(x => x.Text == wert);
                        if (berufsstand == null)
                        {
                            break;
                        }

                        BT_BerufsstandInfo.FuelleBipro(berufsstand, this.vp);
                        break;
                    case BT_CSVReaderWriter.HoechsteBerufsausbildung:
                        var ausbildung = BT_BeruflicheAusbildungInfo.Alle().FirstOrDefault(x => x.Text == wert);
                        if (ausbildung == null)
                        {
                            break;
                        }

                        // Passes the person's existing Berufstaetigkeit, which this case does not
                        // create.
                        BT_BeruflicheAusbildungInfo.Set(ausbildung, this.vp.Berufstaetigkeit);
                        break;
                    case BT_CSVReaderWriter.HoechsterBildungsabschluss:
                        var bildung = BT_BildungsabschlussInfo.Alle().FirstOrDefault(x => x.Text == wert);
                        if (bildung == null)
                        {
                            break;
                        }

                        // The education block is created on demand before the degree is set.
                        if (this.vp.Ausbildung == null)
                        {
                            this.vp.Ausbildung = new BT_Ausbildung();
                        }

                        BT_BildungsabschlussInfo.Set(bildung, this.vp.Ausbildung);
                        break;
                    case BT_CSVReaderWriter.AnteilDerBürotätigkeit:
                        var buerotaetigkeit = BT_BuerotaetigkeitInfo.Alle().FirstOrDefault(x => x.Text == wert);
                        if (buerotaetigkeit == null)
                        {
                            break;
                        }

                        BT_BuerotaetigkeitInfo.Set(buerotaetigkeit, this.vp.Berufstaetigkeit);
                        break;
                    case BT_CSVReaderWriter.Leitungsfunktion:
                        var leitungsfunktion = BT_LeitungsfunktionInfo.Alle().FirstOrDefault(x => x.Text == wert);
                        if (leitungsfunktion == null)
                        {
                            break;
                        }

                        BT_LeitungsfunktionInfo.Set(leitungsfunktion, this.vp.Berufstaetigkeit);
                        break;
                    case BT_CSVReaderWriter.Nikotinkonsum:
                        // If AmAehnlichsten gives a blank result, "Nein" is used, so the person
                        // counts as a non-smoker. A corrected input is logged as a notice.
                        var vgl = BT_Sammlung.AmAehnlichsten(wert, new List<string> { "Ja", "Nein" });
                        if (string.IsNullOrWhiteSpace(vgl))
                        {
                            vgl = "Nein";
                        }

                        this.vp.SetNichtraucher(vgl == "Nein");
                        if (wert != vgl)
                        {
                            this.HinweisLoggen("Der Nikotinkonsum wurde von '" + wert + "' auf '" + vgl + "' geändert");
                        }

                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only for the two commitment-date headers, and only when the product is not
        /// an outsourced pension commitment; every other header may be written.
        /// </summary>
        private bool WertSetzenVerboten(string ueberschrift)
        {
            if (!this.produkt.IstAuslagerungPensionszusage())
            {
                if (ueberschrift == BT_CSVReaderWriter.ZUSAGEDATUM || ueberschrift == BT_CSVReaderWriter.ZUSAGEDATUM_alt)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True when the main insurance, fetched again from produkt, carries the
        /// MitversicherungERVal attribute.
        /// </summary>
        private bool MVPnoetig()
        {
            return this.produkt.GetHauptVersicherung().Produktattribut.Contains(BT_ST_Produktattribut.MitversicherungERVal);
        }

        /// <summary>
        /// Only these ten headers can create the insured person: name, title, birth date, gender,
        /// profession and the four address fields. Columns such as Status or Steuerklasse never do,
        /// and they rely on an earlier one having a value.
        /// </summary>
        private static bool istVP1Uebrschrift(string ueberschrift)
        {
            switch (ueberschrift)
            {
                case BT_CSVReaderWriter.TITEL_VP1:
                    return true;
                case BT_CSVReaderWriter.NAME_VP1:
                    return true;
                case BT_CSVReaderWriter.VORNAME_VP1:
                    return true;
                case BT_CSVReaderWriter.GEBURTSTAG_VP1:
                    return true;
                case BT_CSVReaderWriter.GESCHLECHT_VP1:
                    return true;
                case BT_CSVReaderWriter.BERUF_VP1:
                    return true;
                case BT_CSVReaderWriter.STRASSE_VP1:
                    return true;
                case BT_CSVReaderWriter.HAUSNUMMER_VP1:
                    return true;
                case BT_CSVReaderWriter.POSTLEITZAHL_VP1:
                    return true;
                case BT_CSVReaderWriter.ORT_VP1:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The ten co-insured headers: five fields, each in two spellings.
        /// </summary>
        private static bool istVP2Ueberschrift(string ueberschrift)
        {
            switch (ueberschrift)
            {
                case BT_CSVReaderWriter.TITEL_VP2:
                    return true;

                case BT_CSVReaderWriter.NAME_VP2:
                    return true;

                case BT_CSVReaderWriter.VORNAME_VP2:
                    return true;

                case BT_CSVReaderWriter.GEBURTSTAG_VP2:
                    return true;

                case BT_CSVReaderWriter.TITEL_VP2_alt:
                    return true;

                case BT_CSVReaderWriter.NAME_VP2_alt:
                    return true;

                case BT_CSVReaderWriter.VORNAME_VP2_alt:
                    return true;

                case BT_CSVReaderWriter.GEBURTSTAG_VP2_alt:
                    return true;

                case BT_CSVReaderWriter.GESCHLECHT_VP2_alt:
                    return true;
                case BT_CSVReaderWriter.GESCHLECHT_VP2:
                    return true;

                default:
                    return false;

            }
        }

        /// <summary>
        /// Creates the insured person with a new GUID as PartnerID, binds it to every elementary
        /// product of the product, not only hv, and adds it to the partner list. Later lookups by
        /// PartnerID and the end-age calculation can then find it.
        /// </summary>
        private void vpAnlegen()
        {
            this.vp = new BT_Person();
            this.vp.PartnerID = Guid.NewGuid().ToString();
            this.produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().ToList().ForEach(x => x.SetVersichertePerson(this.vp));
            this.Antrag.Partner.Add(this.vp);
        }

        /// <summary>
        /// Unlike vpAnlegen, binds the co-insured person to the main insurance only.
        /// </summary>
        private void mvpAnlegen()
        {
            this.mvp = new BT_Person();
            this.mvp.PartnerID = Guid.NewGuid().ToString();
            this.hv.SetMitVersichertePerson(this.mvp);
            this.Antrag.Partner.Add(this.mvp);
        }

        /// <summary>
        /// Keeps the running number, group and personnel number in one "Zusatzdaten" value, joined
        /// by underscores in that order. Example: a stored "7_A_123" and a group cell "B" give
        /// "7_B_123".
        /// </summary>
        public static void zusaetzlicheDatenSchreiben(BT_Antrag antrag, string ueberschrift, string wert)
        {
            BT_TechnischeDaten technischeDaten = antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
            string str = null;
            if (technischeDaten == null)
            {
                // When no technical-data entry exists, one is created, and the three positions
                // start empty.
                antrag.ZusaetzlicheGeschaeftsvorgangDaten.Add(technischeDaten = new BT_TechnischeDaten());
            }
            else
            {
                str = technischeDaten.GetWertZuSchluessel("Zusatzdaten");
            }

            string[] tok;
            if (str != null)
            {
                tok = str.Split('_');
            }
            else
            {
                // Unset tokens are null and concatenate as empty. With no stored value, a running
                // number "5" therefore gives "5__".
                tok = new string[3];
            }

            switch (ueberschrift)
            {
                case "Lfd. Nr.":

                    tok[0] = wert;
                    break;
                case BT_CSVReaderWriter.GRUPPE:
                    tok[1] = wert;
                    break;
                case BT_CSVReaderWriter.PERSONAL_NR:
                    tok[2] = wert;
                    break;

            }

            str = string.Empty;
            // Joins the tokens with "_" and adds no trailing separator after the last token.
            for (int i = 0; i < tok.Length - 1; i++)
            {
                str += tok[i] + "_";
            }

            str += tok[tok.Length - 1];
            technischeDaten.SetzeWertZuSchluessel("Zusatzdaten", str);
        }

        /// <summary>
        /// Reverse of zusaetzlicheDatenSchreiben: it splits "Zusatzdaten" on underscores and
        /// returns position 0, 1 or 2. A missing entry or key gives an empty string. Example:
        /// "7_B_123" read for PERSONAL_NR gives "123".
        /// </summary>
        public static string zusaetzlicheDatenLesen(BT_Antrag antrag, string ueberschrift)
        {
            BT_TechnischeDaten technischeDaten = antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
            if (technischeDaten == null)
            {
                return string.Empty;
            }

            string str = technischeDaten.GetWertZuSchluessel("Zusatzdaten");
            if (str == null)
            {
                return string.Empty;
            }

            // The positions must match the order used by zusaetzlicheDatenSchreiben: running
            // number, group, personnel number.
            string[] tok = str.Split('_');
            switch (ueberschrift)
            {
                case "Lfd. Nr.":
                    return tok[0];
                case BT_CSVReaderWriter.GRUPPE:
                    return tok[1];
                case BT_CSVReaderWriter.PERSONAL_NR:
                    return tok[2];
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Parses with decimal.TryParse in the current culture. Blank, null or unparseable input
        /// gives null rather than 0.
        /// </summary>
        private decimal? inZahlKonvertieren(string eingabe)
        {
            decimal result;
            if (decimal.TryParse(eingabe, out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Maps the two exact lowercase texts produced by the gender matching; any other text,
        /// including null, gives null.
        /// </summary>
        private static BT_ST_Geschlecht? EnumWertGeschlecht(string wert)
        {
            if (wert == "männlich")
            {
                return BT_ST_Geschlecht.Maennlich_1;
            }

            if (wert == "weiblich")
            {
                return BT_ST_Geschlecht.Weiblich_2;
            }

            return null;
        }

        /// <summary>
        /// Inverse of EnumWertGeschlecht: null or any other enum value gives null.
        /// </summary>
        private string StringWertGeschlecht(BT_ST_Geschlecht? wert)
        {
            if (wert == BT_ST_Geschlecht.Maennlich_1)
            {
                return "männlich";
            }

            if (wert == BT_ST_Geschlecht.Weiblich_2)
            {
                return "weiblich";
            }

            return null;
        }

        /// <summary>
        /// true gives "Raucher" and false gives "Nichtraucher", while null stays null. The caller
        /// passes the negated Nichtraucher flag.
        /// </summary>
        private string StringWertRauchverhalten(bool? wert)
        {
            if (wert == null)
                return null;
            return wert.Value ? "Raucher" : "Nichtraucher";
        }

        /// <summary>
        /// The flag is stored as the text of bool.ToString, so the getter's comparison with "True"
        /// matches what the setter writes. A missing entry or key means false.
        /// </summary>
        private bool BeitragszahldauerGewuenscht
        {
            get
            {
                var technischeDaten = this.Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                return (technischeDaten != null && technischeDaten.GetWertZuSchluessel("btzd_jaNein") == "True");
            }

            set
            {
                var technischeDaten = this.Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                if (technischeDaten == null)
                {
                    this.Antrag.ZusaetzlicheGeschaeftsvorgangDaten.Add(technischeDaten = new BT_TechnischeDaten());
                }

                technischeDaten.SetzeWertZuSchluessel("btzd_jaNein", value.ToString());
            }
        }

        /// <summary>
        /// Contribution term in years, read from key "beitragszahldauer". A missing entry, a
        /// missing key or a non-integer gives null.
        /// </summary>
        private int? Zahldauer
        {
            get
            {
                var technischeDaten = this.Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                if (technischeDaten != null)
                {
                    int dauer = 0;
                    var zeichenkette = technischeDaten.GetWertZuSchluessel("beitragszahldauer");
                    if (zeichenkette != null && int.TryParse(zeichenkette, out dauer))
                    {
                        return dauer;
                    }

                    return null;
                }

                return null;
            }
        }

        /// <summary>
        /// Survivor-pension input kind, read from key "hibliVorgabeart". The text equal to
        /// VORGABE_HIBLI means absolute and "Prozentsatz" means percentage; anything else, or a
        /// missing entry, gives null.
        /// </summary>
        private BT_ST_VorgabeArt? HinterbliebenenVorgabeart
        {
            get
            {
                var technischeDaten = this.Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault();
                if (technischeDaten != null)
                {
                    switch (technischeDaten.GetWertZuSchluessel("hibliVorgabeart"))
                    {
                        case BT_CSVReaderWriter.VORGABE_HIBLI:
                            return BT_ST_VorgabeArt.Absolut;

                        case "Prozentsatz":
                            return BT_ST_VorgabeArt.Prozentsatz;

                        default:
                            return null;
                    }
                }

                return null;
            }
        }
    }
}
