/*
 * Builds one binary host record for a life-insurance application. A constructor obtains the
 * business transaction from an XML file, an XML stream or an application object, and
 * Initialisierung creates empty segment objects. fuellenHostdatensatz then runs
 * pruefenGueltigkeit, which resolves the application, product, main insurance, parties and
 * beneficiary rights into private fields that the fill methods read. Each segment is filled, some
 * only when a condition holds, then serialized with FuelleByteArray and concatenated in a fixed
 * order into Daten. The segment properties expose the objects so callers can inspect them after
 * the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using System.IO;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;

namespace BT_LebenToHost
{
    /// <summary>
    /// Generiert binäre Daten eines Host-Datensatzes
    /// basierend auf der Produktdatenschnittstelle (Haben)
    /// </summary>
    public partial class BT_Hostdatenfuellen
    {

        #region Member

        /// <summary>
        /// These context fields stay null until pruefenGueltigkeit sets them; only gv is assigned
        /// in a constructor. Any fill method that dereferences them must therefore run after the
        /// validation step.
        /// </summary>
        private BT_Geschaeftsvorgang gv;
        private BT_Antrag antrag;
        private BT_Verkaufsprodukt verkaufsprodukt;
        private BT_Produkt produkt;
        private BT_Elementarprodukt hauptversicherung;
        private BT_Partner versicherungsnehmer;
        private BT_Person versicherteperson;
        private BT_Vermittler vermittler;
        private BT_Partner beitragszahler;
        private BT_Bezugsrecht erlebensbezugsrecht;
        private BT_Bezugsrecht todesbezugsrecht;

        /// <summary>
        /// Segment objects backing the public properties. Calling Initialisierung again replaces
        /// every one of them with a new empty instance and discards earlier content.
        /// </summary>
        private BT_Steuerungssegment m_steuerungssegment;
        private BT_Grunddaten m_grunddaten;
        private BT_Antragspool m_antragspool;
        private BT_Stammsegment m_stammsegment;
        private List<BT_Adressdatensegment> m_adressdatensegments;
        private List<BT_Zusatzversicherungen> m_zusatzversicherungen;
        private List<BT_XPzus_Segment> m_xpzussegment;
        private BT_Vereinbarungen m_vereinbarungen;
        private BT_Beguenstigungstexte m_beguenstigungstexte;
        private BT_Informationen_Nota m_informationenNota;
        private BT_PIB_segment m_pib_segment;
        private BT_BETRA_Daten m_betraDaten;
        private BT_ZBS_Daten m_zbsDaten;

        /// <summary>
        /// Concatenated host record produced by fuellenHostdatensatz; it stays null until that
        /// method has completed a run.
        /// </summary>
        private byte[] m_daten;

        private int auslaenderVn;
        private int auslaenderVp;
        private int auslaenderMvp;

        /// <summary>
        /// Only the application-object constructor stores this value; the file and stream
        /// constructors leave it null.
        /// </summary>
        string m_kombiproduktKennzeichen;
        
        bool nameverkuerzt = false;
        bool strasseverkuerzt = false;
        bool mehrerleistungabweichung = false;

        /// <summary>
        /// Initialisierung resets this to false, and nothing in this part sets it to true.
        /// </summary>
        private bool isUnitTest = false;
        UnitTestKonfigurationHostdatenfuellen unitTestKonfigurationHostdatenfuellen = null;

        bool berufesuchehatmehrertreffer = false;
        

        #endregion

        #region Propertys

        public BT_Steuerungssegment Steuerungssegment
        {
            get { return m_steuerungssegment; }
            set { m_steuerungssegment = value; }
        }

        public BT_Grunddaten Grunddaten
        {
            get { return m_grunddaten; }
            set { m_grunddaten = value; }
        }

        public BT_Antragspool Antragspool
        {
            get { return m_antragspool; }
            set { m_antragspool = value; }
        }

        public BT_Stammsegment Stammsegment
        {
            get { return m_stammsegment; }
            set { m_stammsegment = value; }
        }

        /// <summary>
        /// The three list getters return a fresh empty list when the field is null, so an Add
        /// through the property on a null field is not kept. Initialisierung sets all three fields,
        /// which is what lets fuellenHostdatensatz add segments through the properties.
        /// </summary>
        public List<BT_Adressdatensegment> Adressdatensegments
        {
            get { return m_adressdatensegments??new List<BT_Adressdatensegment>(); }
            set { m_adressdatensegments = value; }
        }

        public List<BT_Zusatzversicherungen> Zusatzversicherungen
        {
            get { return m_zusatzversicherungen ?? new List<BT_Zusatzversicherungen>(); }
            set { m_zusatzversicherungen = value; }
        }

        public List<BT_XPzus_Segment> XPzus_Segment
        {
            get { return  m_xpzussegment ?? new List<BT_XPzus_Segment>(); }
            set { m_xpzussegment = value; }
        }

        public BT_Vereinbarungen Vereinbarungen
        {
            get { return m_vereinbarungen; }
            set { m_vereinbarungen = value; }
        }

        public BT_Beguenstigungstexte Beguenstigungstexte
        {
            get { return m_beguenstigungstexte; }
            set { m_beguenstigungstexte = value; }
        }

        public BT_Informationen_Nota Informationen_Nota
        {
            get { return m_informationenNota; }
            set { m_informationenNota = value; }
        }

        public BT_PIB_segment PIB_Segment
        {
            get { return m_pib_segment; }
            set { m_pib_segment = value; }
        }

        public BT_BETRA_Daten BETRA_Daten
        {
            get { return m_betraDaten; }
            set { m_betraDaten = value; }
        }

        public BT_ZBS_Daten ZBS_Daten
        {
            get { return m_zbsDaten; }
            set { m_zbsDaten = value; }
        }

        /// <summary>
        /// Settable from outside, but fuellenHostdatensatz overwrites it with the new concatenation
        /// at the end of a successful run.
        /// </summary>
        public byte[] Daten
        {
            get { return m_daten; }
            set { m_daten = value; }
        }
        #endregion


        #region Konstruktoren
        /// <summary>
        /// Konstruktor für die normale Ansteuerung 
        /// </summary>
        /// <param name="_xmlDatei">XML(BT_Antrag) Datei</param>
        public BT_Hostdatenfuellen(String _xmlDatei)
        {
            // A missing file is not an error here: gv stays null, and the failure surfaces later
            // when pruefenGueltigkeit throws for the missing transaction.
            if (File.Exists(_xmlDatei))
            {
                gv = BT_AllgemeineFunktionen.XmlLesen(_xmlDatei);
                // Deserialization returning null is treated as an error at once, and the message
                // includes the file path.
                if (gv == null)
                {
                    const string _errorMessage = "Aus eingegebene XML-Datei kann Geschäftsvorgang nicht erstellt! Fehler bei Deserialisierung!";
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                            _errorMessage + "Eingegebene XML-Datei: " + _xmlDatei));
                }
            }
            Initialisierung();
        }

        /// <summary>
        /// Konstruktor für die normale Ansteuerung 
        /// </summary>
        /// <param name="_xmlStream">XML(BT_Antrag) Datenstrom</param>
        public BT_Hostdatenfuellen(Stream _xmlStream)
        {
            // Unlike the file constructor, this one rejects a null stream immediately instead of
            // deferring the failure to pruefenGueltigkeit.
            if (_xmlStream != null)
            {
                gv = BT_AllgemeineFunktionen.XmlLesen(_xmlStream);
                if (gv == null)
                {
                    const string _errorMessage = "Aus eingegebene XML-Datei kann Geschäftsvorgang nicht erstellt! Fehler bei Deserialisierung!";
                    throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                            _errorMessage));
                }
                
            }
            else
            {
                string _errorMessage = "LebenToHost benötigt Stream";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                        _errorMessage));
            }           
            Initialisierung();
        }


        /// <summary>
        /// Konstruktor für die normale Ansteuerung vom Portal
        /// </summary>
        /// <param name="_antrag">Antrag</param>
        /// <param name="_kombiproduktKennzeichen">Kennzeichen des Kombiprodukts</param>
        public BT_Hostdatenfuellen(BT_Antrag _antrag, string _kombiproduktKennzeichen)
        {
            // The application is stored as the generic transaction; pruefenGueltigkeit casts it
            // back to BT_Antrag later.
            gv = _antrag;
            if (gv == null)
            {
                const string _errorMessage = "LebenToHost benötigt BT_Antrag!";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }

            // A missing combination-product flag is only logged, not thrown, so the object is
            // still built. If the application has both health and property parts and the flag is
            // empty, only the health message is written because of the else-if.
            if (_antrag.HatKranken() && string.IsNullOrEmpty(_kombiproduktKennzeichen))
            {
                Log4BT.Fehler(BT_LogBereich.Hostdatenuebernahme, "KombiproduktKennzeichen ist Null oder Leer (KV)");
            }
            else if (_antrag.HatKomposit() && string.IsNullOrEmpty(_kombiproduktKennzeichen))
            {
                Log4BT.Fehler(BT_LogBereich.Hostdatenuebernahme, "KombiproduktKennzeichen ist Null oder Leer (SHU)");
            }

            // Stored even when null or empty, after the log checks above.
            m_kombiproduktKennzeichen = _kombiproduktKennzeichen;
            Initialisierung();
        }

        #endregion


        #region Methoden

        /// <summary>
        /// Initialisiere Hostdatensatzsegmente
        /// </summary>
        protected void Initialisierung()
        {
            // Every segment is created with the size argument 500, except Antragspool, which is
            // built from the Grunddaten segment's Daten array; Grunddaten must therefore be
            // created first.
            m_steuerungssegment = new BT_Steuerungssegment(500);
            m_grunddaten = new BT_Grunddaten(500);
            m_antragspool = new BT_Antragspool(m_grunddaten.Daten);
            m_stammsegment = new BT_Stammsegment(500);
            m_adressdatensegments = new List<BT_Adressdatensegment>();
            m_zusatzversicherungen = new List<BT_Zusatzversicherungen>();
            m_xpzussegment = new List<BT_XPzus_Segment>();
            m_pib_segment = new BT_PIB_segment(500);
            m_vereinbarungen = new BT_Vereinbarungen(500);
            m_beguenstigungstexte = new BT_Beguenstigungstexte(500);
            m_informationenNota = new BT_Informationen_Nota(500);
            m_betraDaten = new BT_BETRA_Daten(500);
            m_zbsDaten = new BT_ZBS_Daten(500);

            //Unittestflag auf false
            isUnitTest = false;
        }

        //Zeichen die bei Namesaufbereitung behalten werden sollen
        string sonderzeichenfuerName = ".,:!&";
        /// <summary>
        /// Same set as sonderzeichenfuerName but without the ampersand.
        /// </summary>
        string sonderzeichenallgemein = ".,:!";

        /// <summary>
        /// Host-Datensatz befüllen
        /// </summary>
        public void fuellenHostdatensatz()
        {
            // pruefenGueltigkeit either throws BT_Exception or returns true, so a failed check
            // ends the call with an exception and leaves Daten unchanged.
            if (pruefenGueltigkeit())
            {
                // The control, basic data, Antragspool and master segments are filled before any
                // conditional segment; Antragspool follows Grunddaten, whose array it was built
                // from.
                fuellenSteuerungssegment(this.Steuerungssegment);
                fuellenGrunddaten(this.Grunddaten);
                fuellenAntragspool(this.Antragspool);
                fuellenStamm(this.Stammsegment);

                // Beneficiary texts are only filled when either the survival or the death
                // beneficiary right names a single person. The same condition is tested again at
                // assembly time, so the two checks must stay identical.
                if ((erlebensbezugsrecht != null && erlebensbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.NamentlichAlsEinzelperson) || (todesbezugsrecht != null && todesbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.NamentlichAlsEinzelperson))
                {
                    fuellenBeguenstigungstexte(this.Beguenstigungstexte);
                }
                fuellenVereinbarungen(this.Vereinbarungen);
                fuellenBetra_Daten(this.BETRA_Daten);

                // Address segment 01 always describes the insured person of the main insurance.
                // Its segment number is assigned after filling, whereas the supplementary segment
                // below gets its number before filling.
                BT_Adressdatensegment adressdatensegment01 = new BT_Adressdatensegment(500);
                fuellenAdressdaten(antrag.GetPartner(hauptversicherung.VersichertePerson), adressdatensegment01);
                adressdatensegment01.Segmentnummer = "01";
                Adressdatensegments.Add(adressdatensegment01);
                // Supplementary segment 01 uses the versicherteperson field resolved during
                // validation rather than a new GetPartner lookup.
                BT_Zusatzversicherungen zusatzversicherungen01 = new BT_Zusatzversicherungen(500);
                zusatzversicherungen01.Segmentnummer = "01";
                fuellenZusatzversicherungen(versicherteperson, zusatzversicherungen01);
                Zusatzversicherungen.Add(zusatzversicherungen01);

                // RisikoOK is read after fuellenAdressdaten has run, so this check depends on the
                // value the segment holds at that point; "N" adds XPzus segment 01 for the insured
                // person.
                if (adressdatensegment01.RisikoOK == "N")
                {
                    BT_XPzus_Segment _xPzus_Segment = new BT_XPzus_Segment(500);
                    _xPzus_Segment.Segmentnummer = "01";
                    fuellenXPZus_Segment(antrag.GetPartner(hauptversicherung.VersichertePerson) as BT_Person, _xPzus_Segment);
                    XPzus_Segment.Add(_xPzus_Segment);
                }

                // A separate address segment 02 for the policyholder is produced only when the
                // policyholder's PartnerID differs from the insured person's; when they match,
                // segment 01 covers both.
                if (antrag.Versicherungsnehmer.PartnerID != hauptversicherung.VersichertePerson.PartnerID)
                {
                    BT_Adressdatensegment adressdatensegment02 = new BT_Adressdatensegment(500);
                    fuellenAdressdaten(versicherungsnehmer, adressdatensegment02);
                    adressdatensegment02.Segmentnummer = "02";
                    Adressdatensegments.Add(adressdatensegment02);
                }

                // A co-insured person yields address segment 03, supplementary segment 02 and, if
                // its RisikoOK is "N", XPzus segment 03. The XPzus number follows the address
                // segment number, not the supplementary one.
                if (hauptversicherung.MitversichertePerson != null)
                {
                    BT_Adressdatensegment adressdatensegment03 = new BT_Adressdatensegment(500);
                    fuellenAdressdaten(antrag.GetPartner(hauptversicherung.MitversichertePerson), adressdatensegment03);
                    adressdatensegment03.Segmentnummer = "03";
                    Adressdatensegments.Add(adressdatensegment03);
                    BT_Zusatzversicherungen zusatzversicherungen02 = new BT_Zusatzversicherungen(500);
                    zusatzversicherungen02.Segmentnummer = "02";
                    fuellenZusatzversicherungen(antrag.GetPartner(hauptversicherung.MitversichertePerson) as BT_Person, zusatzversicherungen02);
                    Zusatzversicherungen.Add(zusatzversicherungen02);

                    if (adressdatensegment03.RisikoOK == "N")
                    {
                        BT_XPzus_Segment _xPzus_Segment = new BT_XPzus_Segment(500);
                        _xPzus_Segment.Segmentnummer = "03";
                        fuellenXPZus_Segment(antrag.GetPartner(hauptversicherung.MitversichertePerson) as BT_Person, _xPzus_Segment);
                        XPzus_Segment.Add(_xPzus_Segment);
                    }
                }

                // The Nota segment requires both the Grunddaten payment route value "0418", which
                // fuellenGrunddaten has to have set earlier, and the direct-debit payment type.
                if (Grunddaten.Zahlweg == "0418" && antrag.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
                {
                    fuellenInformationen_Nota(this.Informationen_Nota);
                }

                // The PIB segment is filled only when IstBasisRente is true for the main
                // insurance.
                if (hauptversicherung.IstBasisRente())
                {
                    fuellenPIB_Segment(this.PIB_Segment);
                }

                // When the payer differs from the policyholder, address segment 08 is added and
                // bank data is taken from the payer; otherwise it is taken from the policyholder.
                // For example, with policyholder A, insured person B, payer A and no co-insured
                // person, the record gets address segments 01 (B) and 02 (A), supplementary
                // segment 01, and bank data from A.
                if (antrag.Versicherungsnehmer.PartnerID != antrag.Beitragszahler.PartnerID)
                {
                    BT_Adressdatensegment adressdatensegment08 = new BT_Adressdatensegment(500);
                    fuellenAdressdaten(antrag.GetPartner(antrag.Beitragszahler), adressdatensegment08);
                    adressdatensegment08.Segmentnummer = "08";
                    Adressdatensegments.Add(adressdatensegment08);

                    // ZBS is filled in either branch only when BankverbindungSollVorhanden returns
                    // true.
                    if (BankverbindungSollVorhanden())
                    {
                        fuellenZBS_Daten(antrag.GetPartner(antrag.Beitragszahler).GetBankverbindung(), this.ZBS_Daten);   
                    }
                }
                else if (BankverbindungSollVorhanden())
                {
                    fuellenZBS_Daten(antrag.GetPartner(antrag.Versicherungsnehmer).GetBankverbindung(), this.ZBS_Daten);
                }
                
                // The communication segment is a local object, not exposed through a property, and
                // its bytes are always appended last.
                BT_Kommunikationssegment kommunikationsSegment = new BT_Kommunikationssegment(500);
                fuellenKommunikationssegment(kommunikationsSegment);

                // All segments are serialized before concatenation. Beguenstigungstexte,
                // Informationen_Nota and PIB_Segment are serialized even when they were not
                // filled, but their bytes are appended only under the conditions above.
                this.Steuerungssegment.FuelleByteArray();
                this.Grunddaten.FuelleByteArray();
                // Antragspool is serialized after Grunddaten, but its own Daten is never appended
                // to datenliste.
                this.Antragspool.FuelleByteArray();
                this.Stammsegment.FuelleByteArray();
                this.Vereinbarungen.FuelleByteArray();
                this.Beguenstigungstexte.FuelleByteArray();
                this.Informationen_Nota.FuelleByteArray();
                this.PIB_Segment.FuelleByteArray();
                this.BETRA_Daten.FuelleByteArray();
                // BankverbindungSollVorhanden is evaluated up to three times in one run. Filling,
                // serializing and appending ZBS all rely on it giving the same answer each time.
                if (BankverbindungSollVorhanden())
                {
                    this.ZBS_Daten.FuelleByteArray();    
                }

                foreach (BT_Adressdatensegment _adressDatensegment in Adressdatensegments)
                {
                    _adressDatensegment.FuelleByteArray();
                }
                foreach (BT_Zusatzversicherungen _zusatzversicherungen in Zusatzversicherungen)
                {
                    _zusatzversicherungen.FuelleByteArray();
                }
                foreach (BT_XPzus_Segment _xpZusSegment in XPzus_Segment)
                {
                    _xpZusSegment.FuelleByteArray();
                }


                kommunikationsSegment.FuelleByteArray();

                // The record order is: control, basic data, master, all address segments in
                // insertion order (01, 02, 03, 08 as present), supplementary segments, XPzus
                // segments, agreements, optional beneficiary texts, optional Nota, optional PIB,
                // BETRA, optional ZBS, and finally communication.
                List<byte> datenliste = new List<byte>();
                // ToList replaces the empty list from the previous line with a new list holding
                // the control segment bytes, which form the start of the record.
                datenliste = this.m_steuerungssegment.Daten.ToList();
                datenliste.AddRange(this.m_grunddaten.Daten);
                datenliste.AddRange(this.m_stammsegment.Daten);
                foreach (BT_Adressdatensegment _adressDatensegment in Adressdatensegments)
                {
                    datenliste.AddRange(_adressDatensegment.Daten);
                }
                foreach (BT_Zusatzversicherungen _zusatzversicherungen in Zusatzversicherungen)
                {
                    datenliste.AddRange(_zusatzversicherungen.Daten);
                }
                foreach (BT_XPzus_Segment _xpZusSegment in XPzus_Segment)
                {
                    datenliste.AddRange(_xpZusSegment.Daten);
                }
                datenliste.AddRange(this.m_vereinbarungen.Daten);
                // Must match the condition used when filling the beneficiary texts; otherwise
                // unfilled or missing text bytes would change the record layout.
                if ((erlebensbezugsrecht != null && erlebensbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.NamentlichAlsEinzelperson) || (todesbezugsrecht != null && todesbezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.NamentlichAlsEinzelperson))
                {
                    datenliste.AddRange(this.m_beguenstigungstexte.Daten);
                }
                if (Grunddaten.Zahlweg == "0418" && antrag.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1)
                {
                    datenliste.AddRange(this.m_informationenNota.Daten);
                }
                if (hauptversicherung.IstBasisRente())
                {
                    datenliste.AddRange(this.m_pib_segment.Daten);
                }
                // The BETRA segment is always appended, regardless of product or parties.
                datenliste.AddRange(this.m_betraDaten.Daten);
                if (BankverbindungSollVorhanden())
                {
                    datenliste.AddRange(this.m_zbsDaten.Daten);    
                }
                
                datenliste.AddRange(kommunikationsSegment.Daten);

                // Daten is only assigned here, at the very end, so an exception anywhere during
                // filling leaves the previous value in place.
                this.Daten = datenliste.ToArray();
            }
        }

     
        #region Pflichtprüfung

        /// <summary>
        /// Prüfung auf das Vorhandensein des Geschäftsvorgangs
        /// </summary>
        /// <returns></returns>
        private bool pruefenGueltigkeit()
        {
            string _errorMessage;

            // gv is null here when the file constructor was given a path that does not exist.
            if (gv == null)
            {
                _errorMessage = "LebenToHost benötigt BT_Geschäftsvorgang";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }

            // A transaction that is not an application fails here, so every later step can rely on
            // antrag being set.
            antrag = gv as BT_Antrag;
            if (antrag == null)
            {
                _errorMessage = "LebenToHost benötigt BT_Antrag";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }

            // Only the first sales product is used; any further ones are ignored.
            verkaufsprodukt = antrag.Verkaufsprodukt.FirstOrDefault();
            if (verkaufsprodukt == null)
            {
                _errorMessage = "LebenToHost benötigt Verkauftsprodukt";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }

            if (!verkaufsprodukt.HatLebenProdukt())
            {
                _errorMessage = "LebenToHost benötigt LebenProdukt";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }
            
            // The product comes from GetErstesLebenProdultVonTAA, not from the sales product
            // checked above, so both checks must pass.
            produkt = antrag.GetErstesLebenProdultVonTAA();
            if (produkt == null)
            {
                _errorMessage = "LebenToHost benötigt LebenProdukt";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }

            hauptversicherung = produkt.GetHauptVersicherung();
            if (hauptversicherung == null)
            {
                _errorMessage = "LebenToHost benötigt Hauptversicherung";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }
            
            // The policyholder is resolved by PartnerID through gv, the insured person by
            // PartnerID with a cast to BT_Person, and the payer through GetBeitragszahler. A
            // partner of another type yields null from the cast, so the insured person must be a
            // BT_Person or this method throws.
            versicherungsnehmer = gv.GetPartner(antrag.Versicherungsnehmer.PartnerID);
            if (versicherungsnehmer == null)
            {
                _errorMessage = "LebenToHost benötigt Versicherungsnehmer";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }
            
            versicherteperson = gv.GetPartner(hauptversicherung.VersichertePerson.PartnerID) as BT_Person;
            if (versicherteperson == null)
            {
                _errorMessage = "LebenToHost benötigt VersichertePerson";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }
            
            // Only the first intermediary is used.
            vermittler = gv.Vermittler.FirstOrDefault();
            if (vermittler == null)
            {
                _errorMessage = "LebenToHost benötigt Vermittler";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }
            
            beitragszahler = antrag.GetBeitragszahler();
            if (beitragszahler == null)
            {
                _errorMessage = "LebenToHost benötigt Beitragzahler";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }

            // The survival-case right may be absent only when IstBestattungsvorsorge or
            // IstSterbegeld is true for the main insurance; every other product throws without it.
            erlebensbezugsrecht = verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.Erlebensfall);
            if (erlebensbezugsrecht == null && !hauptversicherung.IstBestattungsvorsorge() && !hauptversicherung.IstSterbegeld())
            {
                _errorMessage = "LebenToHost benötigt Bezugsrecht im Erlebensfall";
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                       _errorMessage));
            }

            // The death-case right is optional and may stay null, which is why the conditions in
            // fuellenHostdatensatz test it for null.
            todesbezugsrecht = verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.Tod_des_Versicherten);

            // When IstBieneMaja is true, an accidental-death right naming a single person replaces
            // the death-case right, even if a death-case right exists. If the accidental-death
            // right is absent or of another kind, the death-case value is kept.
            if (hauptversicherung.IstBieneMaja())
            {
                BT_Bezugsrecht todesfallBezugsrecht = verkaufsprodukt.GetBezugsrecht(BT_ST_Leistungsfall.Unfalltod);
                if (todesfallBezugsrecht != null && todesfallBezugsrecht.IndexBerechtigter == BT_ST_Bezugsrecht.NamentlichAlsEinzelperson)
                    todesbezugsrecht = todesfallBezugsrecht;
            }


            // Reaching this line means every required object was found, because any failure throws
            // instead of returning false.
            return true;
        }


        #endregion validieren


        #region Segmente befüllen

        /// <summary>
        /// Initialisiere Steuerungszeichenblock
        /// </summary>
        public void fuellenSteuerungssegment(BT_Steuerungssegment steuerungssegment)
        {
            
                // After pruefenGueltigkeit gv is never null, so this check only matters when the
                // public method is called on its own. vermittler is dereferenced inside, and only
                // pruefenGueltigkeit sets it.
                if (gv != null)
                {
                    // Spaces are stripped from the intermediary number, so "12 345" becomes
                    // "12345"; a null or empty number leaves Agentur untouched.
                    if (!String.IsNullOrEmpty(vermittler.VermittlernummerVU))
                    {
                        steuerungssegment.Agentur = vermittler.VermittlernummerVU.Replace(" ", "");
                    }
                    // These three values are the same for every record produced here.
                    steuerungssegment.Bestandsart = "02";
                    steuerungssegment.Konzerngesellschaft = "01";
                    steuerungssegment.Verarbeitungsart = "1000";
                }
            
        }

        #endregion
        #endregion
    }
}
