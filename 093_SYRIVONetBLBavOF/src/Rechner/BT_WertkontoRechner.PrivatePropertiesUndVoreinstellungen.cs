/*
 * Holds the derived data and defaults of the value-account calculator. Its properties read or
 * lazily attach records on the employer, the application and the product's value account, and turn
 * payment settings into text or dates. The contribution duration is stored as a "years,months"
 * string in the technical data, and Beitragszahlungsende reads it back to add it to the product
 * start. Both constructors run Init, which makes sure the application, the BAV and value-account
 * objects, the main insurance start and an insured person exist before fresh presets are set.
 * GetWorkFlow lists the pages, and both export methods share one preparation step before writing
 * XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SYRIVO.Net.BL.Basis.Properties;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Enumerationen = SYRIVO.Net.BL.Basis.BT_Enumerationen;
using WorkFlowSchrittDaten = SYRIVO.Net.BL.Basis.WorkFlowSchrittDaten;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {

        /// <summary>
        /// Returns the cached company data. On first access it takes the first BT_Unternehmensdaten
        /// from the employer's additional partner data, or creates one and adds it to the employer,
        /// so later writes go into the transaction data. It stays null while there is no employer.
        /// </summary>
        private BT_Unternehmensdaten Unternehmensdaten
        {
            get
            {
                if (unternehmensdaten == null && Arbeitgeber != null)
                {
                    unternehmensdaten = Arbeitgeber.ZusaetzlichePartnerdaten.OfType<BT_Unternehmensdaten>().FirstOrDefault();
                    if (unternehmensdaten == null)
                    {
                        Arbeitgeber.ZusaetzlichePartnerdaten.Add(unternehmensdaten = new BT_Unternehmensdaten());
                    }
                }

                return unternehmensdaten;
            }
        }

        /// <summary>
        /// Turns the product's requested payment frequency into an adjective for texts. Annual
        /// counts as "jährliche" only while an annual contribution block exists; otherwise it is
        /// shown as one-off. Any frequency not listed gives null.
        /// </summary>
        private string Turnus
        {
            get
            {
                switch (base.BavProdukt().GewuenschteZahlungsweise)
                {
                    case BT_ST_Zahlungsweise.Monatlich_8:
                        return "monatliche";
                    case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                        return "vierteljährliche";
                    case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                        return "halbjährliche";
                    case BT_ST_Zahlungsweise.Jaehrlich_1:
                        if (Jahresbeitrag != null)
                        {
                            return "jährliche";
                        }

                        return "einmalige";
                    case BT_ST_Zahlungsweise.Einmalig_6:
                        return "einmalige";
                }

                return null;
            }
        }

        /// <summary>
        /// Only two start-of-pension keys give a date. For a completed age, the date is the insured
        /// person's leaving date from their employment data. For the statutory pension start, it is
        /// computed from the birth date. Any other key, or missing employment data or birth date,
        /// gives null.
        /// </summary>
        private DateTime? AblaufdatumWertkonto
        {
            get
            {
                BT_RentenbeginnInfo info = BT_RentenbeginnInfo.Create(BavProdukt().GetHauptVersicherung());

                if (info == null)
                {
                    return null;
                }

                if (info.Schluessel == BT_RentenbeginnInfo.VollendetesLebensjahr.Schluessel)
                {
                    BT_Person person = base.VersichertePerson;
                    
                    if (person.Berufstaetigkeit != null)
                    {
                        return person.Berufstaetigkeit.Betriebsaustritt_DateTime;
                    }
                }
                else if (info.Schluessel == BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel && VersichertePerson.Geburtsdatum_DateTime.HasValue)
                {
                    return BT_SozVers.GesetzlicherRentenBeginn(VersichertePerson.Geburtsdatum_DateTime.Value);
                }
                
                return null;
            }
        }

        private BT_Dauer Beitragszahldauer
        {
            get
            {
                // The duration is kept in the technical data under "beitragszahldauer". If there
                // is no entry, the product's own duration is used.
                string werte = TechnischeDaten.GetWertZuSchluessel("beitragszahldauer");

                if (werte == null)
                {
                    return BavProdukt().Dauer;
                }

                // The stored form is "years,months", and either side may be empty: "10," gives 10
                // years with no months, and ",6" gives 6 months with no years.
                string[] parts = werte.Split(',');

                BT_Dauer dauer = new BT_Dauer();

                dauer.LaufzeitJahre = string.IsNullOrWhiteSpace(parts[0]) ? null : Convert.ToInt32(parts[0]);
                dauer.LaufzeitMonate = string.IsNullOrWhiteSpace(parts[1]) ? null : Convert.ToInt32(parts[1]);

                return dauer;
            }
            // Writes the same "years,months" form that the getter parses. For example, 10 years
            // and 6 months is stored as "10,6". A null value removes the entry.
            set
            {
                if (value == null)
                {
                    TechnischeDaten.LoescheEintrag("beitragszahldauer");
                    return;
                }
                
                string wert = string.Empty;

                if (value.LaufzeitJahre.HasValue)
                {
                    wert = value.LaufzeitJahre.Value.ToString();
                }
                wert += ",";

                if (value.LaufzeitMonate.HasValue)
                {
                    wert += value.LaufzeitMonate.Value.ToString();
                }

                // A bare comma means neither part had a value, so the entry is deleted instead of
                // being stored as an empty pair.
                if (wert == ",")
                {
                    TechnischeDaten.LoescheEintrag("beitragszahldauer");
                }
                else
                {
                    TechnischeDaten.SetzeWertZuSchluessel("beitragszahldauer", wert);
                }
            }
        }

        /// <summary>
        /// Adds the contribution duration to the product start, years first and then months. For
        /// example, 2 years and 3 months ends 27 months after the start. The result is null without
        /// a duration or a start date.
        /// </summary>
        private DateTime? Beitragszahlungsende
        {
            get
            {
                BT_Dauer dauer = Beitragszahldauer;
                DateTime? beginn = BavProdukt().Beginn_DateTime;

                if (dauer == null || !beginn.HasValue)
                {
                    return null;
                }

                if (dauer.LaufzeitJahre.HasValue)
                {
                    beginn = beginn.Value.AddYears(dauer.LaufzeitJahre.Value);
                }
                if (dauer.LaufzeitMonate.HasValue)
                {
                    beginn = beginn.Value.AddMonths(dauer.LaufzeitMonate.Value);
                }

                return beginn;
            }
        }

        private List<BT_Ansparbaustein> listeEinmalbeitragZuzahlung = new List<BT_Ansparbaustein>();

        /// <summary>
        /// Lazily finds the employer's value-account consultation record among the application's
        /// additional data. If none exists, it creates one and attaches it, so the same instance is
        /// returned and saved from then on.
        /// </summary>
        private BT_BeratungArbeitgeberWertkonto BeratungsbogenArbeitgeber
        {
            get
            {
                if (beratungsbogenArbeitgeber == null)
                {
                    beratungsbogenArbeitgeber = Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeberWertkonto>().FirstOrDefault();

                    if (beratungsbogenArbeitgeber == null)
                    {
                        Antrag.ZusaetzlicheGeschaeftsvorgangDaten.Add(beratungsbogenArbeitgeber = new BT_BeratungArbeitgeberWertkonto());
                    }
                }

                return beratungsbogenArbeitgeber;
            }
        }

        private BT_Beratung BeratungsbogenArbeitnehmer
        {
            get
            {
                if (beratungsbogenArbeitnehmer == null)
                {
                    // The type check keeps the employer's value-account sheet from being taken as
                    // the employee's sheet, so each side gets its own record.
                    beratungsbogenArbeitnehmer = Antrag.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault(x => !(x is BT_BeratungArbeitgeberWertkonto));

                    if (beratungsbogenArbeitnehmer == null)
                    {
                        Antrag.ZusaetzlicheGeschaeftsvorgangDaten.Add(beratungsbogenArbeitnehmer = new BT_Beratung());
                    }
                }

                return beratungsbogenArbeitnehmer;
            }
        }

        /// <summary>
        /// Searches in two stages. It first looks for a deposit that counts as a single
        /// contribution and has the configured contribution type or the additional-payment type.
        /// </summary>
        private BT_Einzahlung Einmalbeitrag
        {
            get
            {
                //Erste Suche nach Wertpapier oder Beitrag
                BT_Einzahlung eml = Wertkonto.Ansparbaustein
                    .OfType<BT_Einzahlung>()
                    .FirstOrDefault(x => x.Beitrag != null && istEinmalbeitrag(x.Beitrag) && (x.Beitrag.ArtID == Beitragsart || x.Beitrag.ArtID == BT_EnumBeitragErweitert.Zuzahlung));
                
                if (eml != null)  //Wenn gefunden zurückgeben
                {
                    return eml;
                }
                
                // The fallback ignores the single-contribution check and the additional-payment
                // type. It only needs a one-off payment frequency and the configured contribution
                // type, and it returns null if nothing matches.
                return Wertkonto.Ansparbaustein  //Sonst nach Wertpapier oder Beitrag ohne Zahlungsweise schauen
                    .OfType<BT_Einzahlung>()
                    .FirstOrDefault(x => x.Beitrag != null 
                                         && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6
                                         && x.Beitrag.ArtID == Beitragsart);
            }
        }

        /// <summary>
        /// Finds the first deposit that has an annual frequency, is not classified as a single
        /// contribution and has the configured type. Turnus depends on whether such a deposit
        /// exists.
        /// </summary>
        private BT_Einzahlung Jahresbeitrag
        {
            get
            {
                return Wertkonto.Ansparbaustein
                    .OfType<BT_Einzahlung>()
                    .FirstOrDefault(x => x.Beitrag != null 
                                         && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1
                                         && !istEinmalbeitrag(x.Beitrag)
                                         && x.Beitrag.ArtID == Beitragsart);
            }
        }

        /// <summary>
        /// Computed once: true if any building block's contribution counts as a single
        /// contribution. After that the cached value is returned, and only the setter changes it,
        /// so later changes to the blocks are not picked up on their own.
        /// </summary>
        private bool Einmalbeitragseingabe
        {
            get
            {
                if (!einmalbeitragseingabe.HasValue)
                {
                    einmalbeitragseingabe = Wertkonto.Ansparbaustein.Select(x => x.Beitrag).Any(x => istEinmalbeitrag(x));
                }

                return einmalbeitragseingabe.Value;
            }
            set
            {
                einmalbeitragseingabe = value;
            }
        }

        private bool BerechnenGedrueckt { get; set; }
        private bool RechnenVermeiden { get; set; }
        private bool AlleSteuerdatenErfasst { get; set; }

        #region Voreinstellungen

        /// <summary>
        /// Presets for hiding the progression views; all three start switched on.
        /// </summary>
        private bool hvVerlaeufeAusblenden = true;
        private bool prod2VerlaeufeAusblenden = true;
        private bool hv2VerlaeufeAusblenden = true;

        #endregion Voreinstellungen

        /// <summary>
        /// Passes no data to the base class; Init then creates a new BT_Antrag when TAA is null.
        /// </summary>
        public BT_WertkontoRechner()
            : base(null)
        {
            Init();
        }

        public BT_WertkontoRechner(BT_Geschaeftsvorgang daten)
            : base(daten)
        {
            Init();
        }

        internal override BT_BavOF CreateVoreinstellungsBl()
        {
            // dem Voreinstellungsrechner muss das Dateiobjekt nachbearbeitet werden, dazu muss über das
            // Dateiobjekt ein Rechner erstellt werden, ein beliebiges Dateiobjekt reicht, aber die Produktgruppe
            // muss stimmen...
            BT_Antrag antrag = new BT_Antrag();
            BT_WertkontoRechner ofBl = new BT_WertkontoRechner(antrag);

            // Init has just assigned fresh presets, so clearing them here leaves the presets
            // calculator without presets of its own. It still takes over the current user.
            ofBl.Voreinstellungen = null;
            ofBl.AktuellerBenutzer = AktuellerBenutzer;

            return ofBl;
        }

        /// <summary>
        /// Builds the page sequence: settings, value account, tax/social insurance, offer, the
        /// optional consultation sheet, application and closing. Every page is an EFI page and none
        /// is marked as a preset page.
        /// </summary>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            List<WorkFlowSchrittDaten> liste = new List<WorkFlowSchrittDaten>();

            WorkFlowSchrittDaten item = new WorkFlowSchrittDaten
                                        {
                                            WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, 
                                            DisplayName = "Einstellungen", 
                                            IstVoreinstellungsSeite = false, 
                                            EfiName = "Allgemein"
                                        };
            liste.Add(item);

            item = new WorkFlowSchrittDaten
                   {
                       WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, 
                       DisplayName = "Wertkonto", 
                       IstVoreinstellungsSeite = false, 
                       EfiName = "Produkt"
                   };
            liste.Add(item);

            item = new WorkFlowSchrittDaten
                   {
                       WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, 
                       DisplayName = "Steuer/SV", 
                       IstVoreinstellungsSeite = false, 
                       EfiName = "Analyse"
                   };
            liste.Add(item);

            item = new WorkFlowSchrittDaten
                   {
                       WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, 
                       DisplayName = "Angebot", 
                       IstVoreinstellungsSeite = false, 
                       EfiName = "Angebot"
                   };
            liste.Add(item);

            // The consultation sheet page is inserted between offer and application only when the
            // program setting is true.
            if (Programmeinstellung.BeratungsbogenJN == true)
            {
                item = new WorkFlowSchrittDaten
                       {
                           WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, 
                           DisplayName = "Beratungsbogen", 
                           IstVoreinstellungsSeite = false, 
                           EfiName = "Beratung"
                       };
                liste.Add(item);
            }
            item = new WorkFlowSchrittDaten
                   {
                       WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, 
                       DisplayName = "Antrag", 
                       IstVoreinstellungsSeite = false, 
                       EfiName = "Antrag"
                   };
            liste.Add(item);

            item = new WorkFlowSchrittDaten
                   {
                       WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.EfiSeite, 
                       DisplayName = "Abschluss", 
                       IstVoreinstellungsSeite = false, 
                       EfiName = "Abschluss"
                   };
            liste.Add(item);

            return liste;
        }

        protected void Init()
        {
            if (TAA == null)
            {
                // Makes sure there is an application object before anything below reads or writes
                // Daten.
                Daten = new BT_Antrag();
            }

            // Runs after Daten exists, because it writes the module name into it.
            SetModulname();

            BT_Produkt produkt = BavProdukt();

            if (produkt != null)
            {
                if (produkt.BAV == null)
                {
                    produkt.BAV = new BT_BAV();
                }

                if (produkt.BAV.Wertkonto == null)
                {
                    produkt.BAV.Wertkonto = new BT_Wertkonto();
                }

                BT_Elementarprodukt hauptVersicherung = produkt.GetHauptVersicherung();

                // The chained assignment gives the product and its main insurance the same start
                // date, taken from the preset start computed for the main insurance.
                produkt.Beginn_DateTime = hauptVersicherung.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(hauptVersicherung);

                // Surplus before benefit is always set to accumulation for this calculator.
                hauptVersicherung.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;

                if (VersichertePerson == null)
                {
                    VersichertePerson = new BT_Person();
                }

                if (produkt.FirmenProdukt == null)
                {
                    produkt.FirmenProdukt = new BT_FirmenProdukt();
                }
                // Marks the product as a value-account product through its company product
                // attributes.
                produkt.FirmenProdukt.FirmenProduktAttribut.Add(BT_ST_FirmenProduktAttribut.Wertkonto);
            }

            // Presets are replaced at the end of Init, after all product data has been set up.
            Voreinstellungen = new BT_VoreinstellungenOF();
        }

        protected override void SetModulname()
        {
            // The logging application name follows the module name, so log entries are tagged as
            // the value-account module.
            Daten.Modulname = Modul.BAV_Wertkonto.ToString();
            Log4BT.Applikation = Daten.Modulname;
        }

        /// <summary>
        /// True only when the first broker on the application has one fixed broker number. With no
        /// broker, or any other number, it is false.
        /// </summary>
        private bool DebugVerlaeufeAuswaehlen
        {
            get
            {
                var vermittler = Antrag.Vermittler.FirstOrDefault();
                return vermittler != null && vermittler.VermittlernummerVM == "5u9Entwickler4e7";
            }
        }

        #region Export mit/ohne Ergebnisse

        /// <summary>
        /// Prepares the data for export in a fixed order: contributions are filled and
        /// autocorrected first, then saved to a list. LoescheErgebnis runs next, and afterwards the
        /// product's contributions are replaced with the saved ones, so the export keeps the
        /// contributions just built while results are dropped. The social insurance product is
        /// removed and the durations are set last.
        /// </summary>
        private void AktionenFuerDebug()
        {
            List<BT_Beitrag> beitraege = new List<BT_Beitrag>();
            BT_Produkt produkt = base.BavProdukt();

            BeitraegeBestuecken();
            Autokorrekturen();

            beitraege.AddRange(produkt.Beitrag);
            LoescheErgebnis();
            produkt.Beitrag.Clear();
            produkt.Beitrag.AddRange(beitraege);

            SozVersProduktEntfernen();
            BeitragszahldauernSetzen();
        }

        /// <summary>
        /// Writes the prepared data as XML into the temp folder under a new GUID-based name, and
        /// returns only that file name, not the full path. Any serialization failure is rethrown as
        /// a BT_Exception with the serialization error message plus the original message.
        /// </summary>
        public string HoleBiPROohneErgebnisse(string tempPfad)
        {
            AktionenFuerDebug();

            string guid = string.Format("BiPRO_Ohne_Ergebnisse_{0}.xml", Guid.NewGuid());
            try
            {
                XmlSchreiben(Path.Combine(tempPfad, guid));
            }
            catch (Exception ex)
            {
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.ErrorSerialisierung_31, string.Format("{0} {1}", Resource.FehlerSerialisierung, ex.Message)));
            }
            return guid;
        }

        public string HoleBiPROMitErgebnissen(string tempPfad)
        {
            AktionenFuerDebug();

            // The prepared product is cloned before the base export runs. After the base call, the
            // sales product's product list is replaced by this single clone, so the calculator
            // continues with the product as it was before the export.
            BT_Produkt produkt = base.BavProdukt().Clone() as BT_Produkt;
            string guid = base.HoleBiPROMitErgebnissen(tempPfad);
            VerkaufsProdukt.Produkt.Clear();
            VerkaufsProdukt.Produkt.Add(produkt);
            return guid;
        }

        #endregion
    }
}
