/*
 * Turns a life-insurance product with a company pension promise, its insured person and an
 * optional partner into an expert-report XML file ("gutachten") and merges result files into one
 * document. ErstelleGutachtenXml and ErstelleGutachtenXmlTaldaza each build one document from
 * three parts, in this order: a calculation node, one zusage node per benefit group and a person
 * node with one assignment per zusage. The zusage step records a status text under each zusage id
 * and notes the id of a lone invalidity benefit. The person step then reads both. Merge and
 * AddProgrammOutput work on files that are already saved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BAV.XmlDaten.XmlGenerator;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenBasis;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    public class BT_XmlDaten
    {
        #region Konstanten

        /// <summary>
        /// Category name written into the calculation node and the kategorie element of the
        /// non-TALDAZA report.
        /// </summary>
        private const string KategoriePz = "pensionszusage";
        /// <summary>
        /// The next four constants are written unchanged as the minfinbeg2009, minfinbegneu,
        /// minfinbegalt, rechzins and rechzins2 attributes of every tax-balance variant that
        /// GetVarianteEstb builds.
        /// </summary>
        private const int Minfinbeg2009 = 27;
        private const int Minfinbegneu = 28;
        private const int Minfinbegalt = 30;
        private const int RechenzinsEstb = 6;

        #endregion

        #region Felder

        /// <summary>
        /// Source product. Its BAV part holds the promise, the funding form and the promise date
        /// used throughout.
        /// </summary>
        private readonly BT_Produkt produkt;
        private readonly BT_Person person;
        /// <summary>
        /// May be null. ErstellePersonKnoten then writes no partner data, unless the person is a
        /// widow's pensioner, in which case the person fills the partner fields.
        /// </summary>
        private readonly BT_Person lebensEhePartner;
        /// <summary>
        /// Read once in the constructor from produkt.BAV.Zusage, so produkt and its BAV must be
        /// non-null when the object is created.
        /// </summary>
        private readonly BT_Zusage zusage;
        /// <summary>
        /// Maps each zusage id to its status text. CreateZusageTeilKnoten fills it with
        /// Dictionary.Add, which throws on a duplicate key, so both public builders clear it first.
        /// ErstellePersonenKnoten reads ids 1 to Count, which holds because ids start at 1 and grow
        /// by one per created zusage.
        /// </summary>
        private readonly Dictionary<int, string> status;
        /// <summary>
        /// Fixed at construction from IstAuslagerungPensionszusage. It switches the balance date
        /// source, drops the bilmog variant for present-value runs and stops automatic empty
        /// invalidity nodes.
        /// </summary>
        private readonly bool istAuslagerung;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Stores the inputs and derives the promise and the outsourcing flag. No XML is built
        /// until one of the Erstelle methods is called.
        /// </summary>
        public BT_XmlDaten(BT_Produkt produkt, BT_Person person, BT_Person lebensEhePartner)
        {
            this.produkt = produkt;
            zusage = produkt.BAV.Zusage;
            this.person = person;
            this.lebensEhePartner = lebensEhePartner;
            status = new Dictionary<int, string>();

            if (produkt.IstAuslagerungPensionszusage())
            {
                istAuslagerung = true;
            }
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Set by AddKnotenZusage to the id of a zusage built from exactly one invalidity benefit.
        /// ErstellePersonenKnoten compares it with each assignment index to pick the Bolz
        /// invalidity end date. It is not reset between runs.
        /// </summary>
        private int? InvalidenZusageId { get; set; }

        private bool IstAuslagerung
        {
            get { return istAuslagerung; }
        }

        private BT_Produkt Produkt
        {
            get { return produkt; }
        }

        private BT_Person Person
        {
            get { return person; }
        }

        private BT_Person Partner
        {
            get { return lebensEhePartner; }
        }

        private BT_Zusage Zusage
        {
            get { return zusage; }
        }

        private Dictionary<int, string> Status
        {
            get { return status; }
        }

        #region Außerhalb der Klasse verwendet

        /// <summary>
        /// Loads two saved result files, renames their roots to Barwert and to TALDAZA or
        /// Rückstellung depending on istTaldaza, and saves one combined file. The elapsed time is
        /// formatted with minutes, seconds and hundredths only, so 1 h 2 min 3.456 s becomes
        /// "02:03.45".
        /// </summary>
        public static void Merge(string zielpfad, string xmlBarwert, string xmlRueckstellung, string output, TimeSpan elapsed, bool istTaldaza)
        {
            XDocument document1 = XDocument.Load(xmlBarwert);
            XDocument document2 = XDocument.Load(xmlRueckstellung);
            // Both source roots are renamed and embedded, so the result has one Root with Zeit,
            // Barwert, Rückstellung or TALDAZA, and Meldung in that order.
            document1.Root.Name = "Barwert";
            document2.Root.Name = istTaldaza ? "TALDAZA" : "Rückstellung";

            XDocument document = new XDocument(
                new XElement("Root",
                             new XElement("Zeit", elapsed.ToString(@"mm\:ss\.ff")),
                             document1.Root,
                             document2.Root,
                             new XElement("Meldung", output)));

            document.Save(zielpfad);
        }

        /// <summary>
        /// Loads quellpfad and puts the elapsed time first and the program output last under its
        /// root before saving to zielpfad. The two paths may differ, so the source file can stay
        /// unchanged.
        /// </summary>
        public static void AddProgrammOutput(string zielpfad, string quellpfad, string output, TimeSpan elapsed)
        {
            XDocument document = XDocument.Load(quellpfad);
            document.Root.AddFirst(new XElement("Zeit", elapsed.ToString(@"mm\:ss\.ff")));
            document.Root.Add(new XElement("Meldung", output));
            document.Save(zielpfad);
        }

        /// <summary>
        /// Builds the report for a present-value run (istBarwert true) or a provision run. It
        /// returns without writing a file when the promise or the person is missing. The three
        /// child nodes are created in argument order, left to right, and the person node must come
        /// after the zusage node because it reads Status and InvalidenZusageId, which the zusage
        /// node fills.
        /// </summary>
        public void ErstelleGutachtenXml(string pfad, bool istBarwert)
        {
            Status.Clear();

            if (produkt.BAV == null || produkt.BAV.Zusage == null || person == null)
            {
                return;
            }

            // Child order matters here. ErstelleZusagenKnoten fills Status before
            // ErstellePersonenKnoten iterates it.
            XDocument document = new XDocument(
                new XElement("gutachten",
                             new XAttribute("version", "2.3"),
                             ErstelleBerechnungKnoten(istBarwert),
                             ErstelleZusagenKnoten(false),
                             ErstellePersonenKnoten(false)));

            // Creates the target directory if needed, so Save does not fail because a folder is
            // missing.
            LegeVerzeichnisAn(pfad);
            document.Save(pfad);
        }

        /// <summary>
        /// TALDAZA variant of the report. It uses the same zusage and person builders with the
        /// TALDAZA flag set, which adds the past-service factor and per-assignment category nodes.
        /// It needs Zusage.Auslagerung and its TALDAZA funding data, which the calculation node
        /// reads without null checks.
        /// </summary>
        public void ErstelleGutachtenXmlTaldaza(string pfad)
        {
            Status.Clear();

            if (produkt.BAV == null || produkt.BAV.Zusage == null || person == null)
            {
                return;
            }

            XDocument document = new XDocument(
                new XElement("gutachten",
                             new XAttribute("version", "2.3"),
                             ErstelleBerechnungKnotenTaldaza(),
                             ErstelleZusagenKnoten(true),
                             ErstellePersonenKnoten(true)));

            LegeVerzeichnisAn(pfad);
            document.Save(pfad);
        }
        #endregion

        #region Private

        /// <summary>
        /// Maps an occupational status to a report code. With istZusage true it returns the short
        /// form ("a", "i", "wi", "anwaerter"), otherwise the long form ("rentner", "invalide",
        /// "witwe", "ausgeschieden"). Null or any other status gives "anwaerter" in both forms.
        /// </summary>
        private static string GetBerufsstatus(bool istZusage, BT_ST_Berufsstatus? berufsstatus)
        {
            string status;
            if (berufsstatus == BT_ST_Berufsstatus.Altersrentner)
            {
                status = istZusage ? "a" : "rentner";
            }
            else if (berufsstatus == BT_ST_Berufsstatus.Invalidenrentner)
            {
                status = istZusage ? "i" : "invalide";
            }
            else if (berufsstatus == BT_ST_Berufsstatus.Witwenrentner)
            {
                status = istZusage ? "wi" : "witwe";
            }
            else if (berufsstatus == BT_ST_Berufsstatus.Ausgeschiedener)
            {
                status = istZusage ? "anwaerter" : "ausgeschieden";
            }
            else
            {
                status = "anwaerter";
            }

            return status;
        }

        /// <summary>
        /// Builds the non-TALDAZA calculation node: the kvarianten list as a semicolon-separated
        /// attribute, an optional balance date, one parameter group and one kvariante element per
        /// listed variant. For a present-value run without outsourcing the attribute reads
        /// "ertragsteuerbilanzextra;bilmog".
        /// </summary>
        private XElement ErstelleBerechnungKnoten(bool istBarwert)
        {
            List<string> kvarianten = GetKvarianten(istBarwert);
            XElement berechnung = new XElement("berechnung",
                                               new XAttribute("kategorie", KategoriePz),
                                               new XAttribute("kvarianten", string.Join(";", kvarianten)));

            // The balance date attribute is left out when GetBilanztermin finds no date. That
            // happens only for a provision run without a company balance date.
            DateTime? bilanztermin = GetBilanztermin(Produkt, IstAuslagerung, istBarwert);
            if (bilanztermin != null)
            {
                berechnung.Add(new XAttribute("bilanztermin", bilanztermin.Value.ToString("dd.MM.yyyy")));
            }

            XElement gruppen = new XElement("gruppen");
            berechnung.Add(gruppen);

            // The same parameters feed the group trends and the bilmog interest rate, so the group
            // and the bilmog variant always match.
            HgbParameter parameter = GetHgbParameter(istBarwert);
            XElement gruppe = GetGruppe(1, parameter);
            gruppen.Add(gruppe);

            // The variant elements are added in this fixed order, whatever the order of the list,
            // and only for the names that GetKvarianten put in it.
            XElement varianten = new XElement("kvarianten");
            if (kvarianten.Contains("ertragsteuerbilanz"))
            {
                varianten.Add(GetVarianteEstb("ertragsteuerbilanz"));
            }

            if (kvarianten.Contains("ertragsteuerbilanzextra"))
            {
                varianten.Add(GetVarianteEstb("ertragsteuerbilanzextra"));
            }

            if (kvarianten.Contains("bilmog"))
            {
                varianten.Add(GetVarianteBilmog(parameter.Zins));
            }

            berechnung.Add(new XElement("kategorien",
                                        new XElement("kategorie",
                                                     new XAttribute("kategorie", KategoriePz),
                                                     varianten)));

            return berechnung;
        }

        /// <summary>
        /// Builds the TALDAZA calculation node: one "beitrag" variant holding one strategy and one
        /// tariff. The balance date is a constant string, and the transfer date comes from the
        /// past-service record. It needs Zusage.Auslagerung, its PastService and
        /// FinanzierungTaldaza.TaldazaBilanzfoermig to be set.
        /// </summary>
        private XElement ErstelleBerechnungKnotenTaldaza()
        {
            // die Daten der Auslagerung ermitteln für die die Berechnung erfolgen soll
            BT_PastService future = Zusage.Auslagerung.PastService;
            // When no strategy info can be built, the strategy attribute is written as "FEHLER"
            // instead of failing.
            BT_AnlagestrategieInfo strategie = BT_AnlagestrategieInfo.Create(Zusage.Auslagerung.FinanzierungTaldaza);
            decimal? zins = Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Kalkulationszins;

            // das Datenmodell in die Gutachten-XML umwandeln
            XElement tarife = new XElement("tarife", GetTarifknotenTaldaza());
            // Both interest attributes get the same calculation interest rate from the TALDAZA
            // balance data.
            XElement strategien = new XElement("strategien",
                                               new XElement("strategie",
                                                            new XAttribute("rechnungszins", zins),
                                                            new XAttribute("rechnungszins2", zins),
                                                            new XAttribute("strategie", (strategie != null) ? strategie.GutachtenText : "FEHLER")));

            XElement berechnung = new XElement("berechnung",
                                               new XAttribute("uebertragungstermin", future.AnwartschaftPer_Datum),
                                               new XAttribute("bilanztermin", "31.12.2000"),
                                               new XAttribute("kvarianten", "beitrag"),
                                               new XAttribute("kategorie", "taldaza"),
                                               new XElement("kategorien",
                                                            new XElement("kategorie",
                                                                         new XAttribute("kategorie", "taldaza"),
                                                                         new XElement("kvarianten",
                                                                                      new XElement("kvariante",
                                                                                                   new XAttribute("kvariante", "beitrag"),
                                                                                                   strategien,
                                                                                                   tarife)))));

            return berechnung;
        }

        /// <summary>
        /// Builds the TALDAZA tariff attributes from the main insurance's cost model and the
        /// TALDAZA claim data. Missing cost values from the claim count as 0.
        /// </summary>
        private XElement GetTarifknotenTaldaza()
        {
            BT_Elementarprodukt produkt = Produkt.GetHauptVersicherung();
            BT_TaldazaBilanzfoermig claim = Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig;
            // The cost model is looked up from the main insurance's tariff and variant. A null
            // result leads to the exception below.
            BT_KostenTaldazaBilanz kosten = BT_KostenTaldazaBilanz.Create(BT_TarifTaldazaBilanzInfo.Create(produkt), produkt.Variante);
            // Acquisition costs of the reinsurance, or 0 when there is no reinsurance or no value.
            decimal alphaV = (claim.Rueckdeckungsversicherung != null ? (claim.Rueckdeckungsversicherung.Abschlusskosten ?? 0) : 0);
            decimal alphaE = claim.Abschlusskosten ?? 0;
            // kalphardv is the product of the two acquisition cost values, for example 2 and 3
            // give 6. It is 0 whenever either one is missing.
            decimal alphaGar = alphaE * alphaV;

            if (kosten != null)
            {
                return new XElement("tarif",
                                    new XAttribute("kgammab", claim.Betreuungskosten ?? 0),
                                    new XAttribute("kalphardv", alphaGar),
                                    new XAttribute("kalphae", alphaE),
                                    new XAttribute("kstuecke", kosten.Stueckkosten),
                                    new XAttribute("kgammar", kosten.GammaR),
                                    new XAttribute("kgammae", kosten.GammaE),
                                    new XAttribute("kbetae", kosten.BetaE),
                                    new XAttribute("ratenapsofort", kosten.ProvisionSofort),
                                    kosten.IstEinmalbeitrag ? new XAttribute("beitrageinmal", true) : new XAttribute("beitragraten", true),
                                    new XAttribute("tarif", kosten.GetTarifstring()));
            }

            // Without a cost model for the main insurance's tariff, no TALDAZA file can be built.
            throw new Exception("Fehler beim Erstellen des Tarifknotens für die Gutachten-XML.");
        }

        /// <summary>
        /// Groups the benefits by payout mode into one pension zusage (monthly) and one capital
        /// zusage (yearly). Benefits with any other payout mode are left out. Ids are shared
        /// through ref, so with both groups present the pension gets id 1 and the capital id 2.
        /// </summary>
        private XElement ErstelleZusagenKnoten(bool istTaldazaBilanzfoermig)
        {
            XElement zusagen = new XElement("zusagen");

            int id = 1;
            List<BT_Versorgung> rentenenversorgungen = Zusage.Versorgung.Where(x => x.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8).ToList();
            List<BT_Versorgung> kapitalversorgungen = Zusage.Versorgung.Where(x => x.Auszahlungsweise == BT_ST_Zahlungsweise.Jaehrlich_1).ToList();
            AddKnotenZusage(zusagen, rentenenversorgungen, true, ref id, istTaldazaBilanzfoermig, false);
            AddKnotenZusage(zusagen, kapitalversorgungen, false, ref id, istTaldazaBilanzfoermig, false);
            // For Bolz products that do not start paying at once, the monthly benefits are written
            // a second time as a separate zusage flagged as total pension. It takes the next id,
            // for example 3.
            if (Produkt.HatBolz() && !Produkt.GetHauptVersicherung().IstSofortbeginnendeRente())
            {
                // Bolz hat ein eigenständiges Produkt, welches die Gesamtrente rentenzusage befüllt
                AddKnotenZusage(zusagen, rentenenversorgungen, true, ref id, istTaldazaBilanzfoermig, true);
            }

            return zusagen;
        }

        /// <summary>
        /// Adds one zusage node for a group of benefits, but only if at least one benefit yields a
        /// versorgungsart node. Otherwise no node is added and idZusage is not advanced, so the ids
        /// stay without gaps.
        /// </summary>
        private void AddKnotenZusage(XElement knotenZusagen, List<BT_Versorgung> versorgungen, bool istRente, ref int idZusage, bool istTaldazaBilanzfoermig, bool istBolzGesamtrente)
        {
            if (versorgungen.Count > 0)
            {
                XElement versorgungsarten = new XElement("versorgungsarten");
                foreach (BT_Versorgung versorgung in versorgungen)
                {
                    XElement versorgungsartKnoten = ErstelleVersorgungsartKnoten(versorgung, istRente, istTaldazaBilanzfoermig, istBolzGesamtrente);
                    if (versorgungsartKnoten != null)
                    {
                        versorgungsarten.Add(versorgungsartKnoten);
                    }
                }

                // Zusage-Teilknoten wird nur angelegt, wenn die Versorgungsart auch Wert hat, ansonsten wird er komplett ausgelassen.
                if (versorgungsarten.HasElements)
                {
                    // The invalidity id is recorded only when the group has exactly one benefit
                    // and that benefit is an invalidity benefit.
                    if (versorgungen.Count == 1 && versorgungen.Single() is BT_InvalidenVersorgung)
                    {
                        InvalidenZusageId = idZusage;
                    }

                    // The post-increment hands out the current id and moves the shared counter on.
                    // CreateZusageTeilKnoten also records the status under that id.
                    XElement knotenZusage = CreateZusageTeilKnoten(istRente, idZusage++, istBolzGesamtrente);
                    knotenZusagen.Add(knotenZusage);

                    // GetBestand uses the same group and flag, so "aktiven" here agrees with the
                    // empty invalidity node added below.
                    knotenZusage.Add(new XElement("bestand", GetBestand(versorgungen, istTaldazaBilanzfoermig)));

                    knotenZusage.Add(versorgungsarten);

                    // The placeholder is added after versorgungsarten is attached. This is fine
                    // because the element is attached by reference.
                    if (BrauchtLeerenInvalidenknoten(versorgungen))
                    {
                        versorgungsarten.Add(ErstelleLeerenInvalidenKnoten());
                    }
                }
            }
        }

        /// <summary>
        /// Builds the header of one zusage: id, name, status, kind and payment mode, plus optional
        /// end age or benefit date, cut rule on leaving, funding form and yearly increase. It also
        /// registers the status under the id for ErstellePersonenKnoten.
        /// </summary>
        private XElement CreateZusageTeilKnoten(bool istRente, int idZusage, bool istBolzGesamtrente)
        {
            BT_ST_Berufsstatus? berufsstatus = Person.GetBerufsstatus();
            string status = GetBerufsstatus(false, berufsstatus);
            // Dictionary.Add throws if this id was already registered in the same run.
            Status.Add(idZusage, status);

            XElement knotenZusage = new XElement("zusage");
            knotenZusage.Add(new XAttribute("id", idZusage));
            knotenZusage.Add(new XElement("name", istRente ? "Rentenzusage" : "Kapitalzusage"));
            knotenZusage.Add(new XElement("status", status));
            // Only the extra Bolz zusage carries this flag as an attribute.
            if (istBolzGesamtrente)
                knotenZusage.Add(new XAttribute("KnotenGesamtrente", true));
            if (istRente)
            {
                knotenZusage.Add(new XElement("art", "rente"));
                knotenZusage.Add(new XElement("zahlweise", "monatlich"));
            }
            else
            {
                knotenZusage.Add(new XElement("art", "kapital"));
                knotenZusage.Add(new XElement("zahlweise", "einmalig"));
            }

            // Bei Invalidenrentnern soll das Endalter 75 gehen.
            // Ansonsten soll bei Nicht-Rentnern als Leistung "termin" angegeben werden.
            if (berufsstatus == BT_ST_Berufsstatus.Invalidenrentner)
            {
                XElement endalter = new XElement("endalter", 75);
                knotenZusage.Add(endalter);
            }
            else if (!Person.HatStatusRentner())
            {
                XElement leistung = new XElement("leistung", "termin");
                knotenZusage.Add(leistung);
            }

            String kuerzungVariante = null;
            // The exact formula maps to "dienstzeit" and the simplified one to "zusagezeitvert".
            // Any other cut rule writes no austritt element.
            if (zusage.KuerzungBeiAusscheiden == BT_ST_Zusagekuerzung.ExakteFormel)
            {
                kuerzungVariante = "dienstzeit";
            } else if (zusage.KuerzungBeiAusscheiden == BT_ST_Zusagekuerzung.VereinfachteFormel) {
                kuerzungVariante = "zusagezeitvert";
            }
            if (kuerzungVariante != null)
            {
                XElement austritt = new XElement("austritt", kuerzungVariante);
                knotenZusage.Add(austritt);
            }

            // Funding forms other than employer-funded and salary conversion write no finanzierung
            // element.
            BT_ST_Finanzierungsform? finanzierung = Produkt.BAV.Finanzierungsform;
            if (finanzierung == BT_ST_Finanzierungsform.Arbeitgeberfinanziert)
            {
                knotenZusage.Add(new XElement("finanzierung", "arbeitgeber"));
            }
            else if (finanzierung == BT_ST_Finanzierungsform.Entgeldumwandlung)
            {
                knotenZusage.Add(new XElement("finanzierung", "entgelt"));
            }

            // An increase is written only for pension zusagen with a positive increase, always
            // with period 1.
            if (istRente && Zusage.Leistungssteigerung > 0)
            {
                XElement staffelung = new XElement("stgbetrag", Zusage.Leistungssteigerung);
                knotenZusage.Add(staffelung);
                XElement zusagestaffelperiode = new XElement("stgperiode", 1);
                knotenZusage.Add(zusagestaffelperiode);
            }
            

            return knotenZusage;
        }

        /// <summary>
        /// Builds one versorgungsart node using the generator that the factory picks for the
        /// benefit type. It returns null when there is no generator or no benefit value, and the
        /// caller then skips it. Each optional attribute is added only if the generator allows it.
        /// </summary>
        private XElement ErstelleVersorgungsartKnoten(BT_Versorgung versorgung, bool istRente, bool istTaldazaBilanzfoermig, bool istBolzGesamtrente)
        {
            BT_XmlGeneratorVersorgungsart knotenGenerator = BT_XmlGeneratorVersorgungsartFactory.GetVersorgungsartKnotenGenerator(versorgung, Zusage, istTaldazaBilanzfoermig);
            if (knotenGenerator == null || !knotenGenerator.HatVersorgungswert())
            {
                return null;
            }

            XElement knotenVersorgungsart = new XElement("versorgungsart");
            knotenVersorgungsart.Add(knotenGenerator.ErstelleAttributArt());

            if (knotenGenerator.IstAttributGehaltsabhaengigErlaubt())
            {
                knotenVersorgungsart.Add(knotenGenerator.ErstelleAttributGehaltsabhaengig(Zusage.Gehaltsabhaengig));
            }

            if (knotenGenerator.IstAttributKeineBewertungErlaubt())
            {
                knotenVersorgungsart.Add(knotenGenerator.ErstelleAttributKeineBewertung());
            }

            // The Bolz total-pension zusage writes a fixed amount taken from the main insurance.
            // Regular zusagen let the generator derive the amount from the outsourcing flag and
            // whether the person is an old-age pensioner.
            if (istBolzGesamtrente)
            {
                knotenVersorgungsart.Add(knotenGenerator.ErstelleBetragsknotenFestbetrag(GetGesamtrente(versorgung)));
            }
            else
            {
                knotenVersorgungsart.Add(knotenGenerator.ErstelleBetragsKnoten(IstAuslagerung, Person.IstAltersrentner()));
            }

            knotenVersorgungsart.Add(new XElement("vorgabe", (istRente) ? "monatlich" : "jaehrlich"));

            // Increase details are written only when the benefit has an increase set. The Bolz
            // flag is passed on to the generator.
            if (versorgung.Steigerung != null)
            {
                knotenVersorgungsart.Add(knotenGenerator.ErstelleKnotenSteigerungen(versorgung, Produkt.HatBolz()));
            }

            return knotenVersorgungsart;
        }

        /// <summary>
        /// Reads the total pension from the main insurance for old-age benefits, or the monthly
        /// total survivor pension for widow benefits. Other benefit types, or no main insurance,
        /// give null.
        /// </summary>
        private decimal? GetGesamtrente(BT_Versorgung versorgung)
        {
            Decimal? rente = null;
            BT_Elementarprodukt elProd = Produkt.GetHauptVersicherung();
            if (elProd != null)
            {
                if (versorgung is BT_AltersVersorgung)
                    rente = elProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente);

                else if (versorgung is BT_WitwenVersorgung)
                    rente = elProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.GesamteHinterbliebenenrente, BT_ST_Zahlungsweise.Monatlich_8);
            }
            return rente;
        }

        /// <summary>
        /// Placeholder invalidity node without an amount. The variant is "lebenslang" only when the
        /// promise has an invalidity benefit marked lifelong, otherwise "aufgeschobenmn".
        /// </summary>
        private XElement ErstelleLeerenInvalidenKnoten()
        {
            bool istAnwartschaftOderLebenslang = false;
            
            // Wenn es eine Invalidenrente gibt und diese lebenslang ist, dann nehmen wir die Variante "lebenslang", ansonsten "aufgeschobenmn"
            BT_InvalidenVersorgung invalenVersorgung = Zusage.GetVersorgung<BT_InvalidenVersorgung>(false);
            if (invalenVersorgung != null && invalenVersorgung.Lebenslang == true)
            {
                istAnwartschaftOderLebenslang = true;
            }

            return new XElement("versorgungsart",
                                new XAttribute("art", "invalide"),
                                    new XElement("variante", istAnwartschaftOderLebenslang ? "lebenslang" : "aufgeschobenmn"));
        }

        /// <summary>
        /// Builds the single person node and one assignment per registered zusage, with index i
        /// used both as the zusage id and as the assignment id. It relies on Status being filled by
        /// the earlier zusage step and holding keys 1 to Count.
        /// </summary>
        private XElement ErstellePersonenKnoten(bool istTaldazaBilanzfoermig)
        {
            bool istBolz = BT_ZusageArtInfo.IstBolz(Produkt);
            // Computed once before the loop and used for every assignment except the Bolz
            // invalidity one.
            string altersleistungstermin = GetAltersleistungstermin();

            XElement knotenPersonen = new XElement("personen");
            XElement knotenPerson = ErstellePersonKnoten();
            knotenPersonen.Add(knotenPerson);

            XElement zuordnungen = new XElement("zuordnungen");
            knotenPerson.Add(zuordnungen);
            for (int i = 1; i <= Status.Count; i++)
            {
                XElement zuordnung = new XElement("zuordnung", new XAttribute("idzusage", i), new XAttribute("id", i));
                zuordnungen.Add(zuordnung);

                if (Produkt.BAV.Zusagedatum_Datum != null)
                {
                    zuordnung.Add(new XElement("zusbeginn", Produkt.BAV.Zusagedatum_Datum));
                }

                // For the Bolz invalidity zusage the end date of the first working-capacity
                // insurance is used. If that insurance or its end date is missing, no
                // leistungstermin is written and the age date is not used instead.
                if (istBolz && i == InvalidenZusageId)
                {
                    BT_ArbeitskraftAbsicherung invalidenProdukt =
                        Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x != null);
                    if (invalidenProdukt != null && invalidenProdukt.Ablauf_DateTime != null)
                    {
                        zuordnung.Add(new XElement("leistungstermin", invalidenProdukt.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                }
                else if (!string.IsNullOrEmpty(altersleistungstermin))
                {
                    zuordnung.Add(new XElement("leistungstermin", altersleistungstermin));
                }
                
                // Reads the backing field of Status directly. The key i exists because ids were
                // handed out as 1, 2, 3 and so on.
                zuordnung.Add(new XElement("status", status[i]));

                decimal pastServiceFaktor = 1;
                if (istTaldazaBilanzfoermig)
                {
                    // The past-service factor is only calculated for the TALDAZA file. Otherwise mntel
                    // is always 1.
                    pastServiceFaktor = BT_BavBasis.BerechnePastServiceFaktor(zusage, Produkt, Person);
                }

                zuordnung.Add(new XElement("mntel", pastServiceFaktor));

                // For Bolz the first two yearly contribution values become psventgelt1 and
                // psventgelt2, and only when at least two exist. If the lookup throws, each
                // element not yet written is filled with "fehler", so after a late failure only
                // the second may read "fehler".
                if (istBolz)
                {
                    // PS-VE für BoLZ gesondert
                    try
                    {
                        var x = BT_DMErweiterungenAnalysePartnerDaten.BeitraegeAnno(Produkt, BT_TerminWert.BT_Zeitraum.EinJahr, false);
                        if (x.Count > 1)
                        {
                            zuordnung.Add(new XElement("psventgelt1", x[0].Wert));
                            zuordnung.Add(new XElement("psventgelt2", x[1].Wert));
                        }
                    }
                    catch
                    {
                        if (zuordnung.Element("psventgelt1") == null) zuordnung.Add(new XElement("psventgelt1", "fehler"));
                        if (zuordnung.Element("psventgelt2") == null) zuordnung.Add(new XElement("psventgelt2", "fehler"));
                    }
                }
                // Only the TALDAZA report repeats the category data with the contribution setup in
                // each assignment.
                if (istTaldazaBilanzfoermig)
                {
                    zuordnung.Add(ErstelleKategorienKnoten());
                }
            }

            return knotenPersonen;
        }

        /// <summary>
        /// Builds the person element with group and id 1, the PSV and controlling-shareholder flags
        /// and personal data. For a widow's pensioner the person's own data is written under the
        /// partner elements and the person elements are left out. Former employees get no
        /// betriebseintritt.
        /// </summary>
        private XElement ErstellePersonKnoten()
        {
            BT_ST_Berufsstatus? berufstatus = Person.GetBerufsstatus();

            bool istWitwe = berufstatus == BT_ST_Berufsstatus.Witwenrentner;
            bool istAuschiedenerAnwaerter = berufstatus == BT_ST_Berufsstatus.Ausgeschiedener;

            BT_Person person = istWitwe ? null : Person;
            BT_Person partner = istWitwe ? Person : Partner;

            XElement knotenPerson = new XElement("person",
                                                 new XAttribute("idgruppe", 1),
                                                 new XAttribute("id", 1));

            BT_Berufstaetigkeit berufstaetigkeit = Person.Berufstaetigkeit;
            if (berufstaetigkeit != null)
            {
                // A missing PSV flag is written as false. ggf is true only for the controlling
                // shareholder-manager position.
                knotenPerson.Add(new XAttribute("psv", berufstaetigkeit.PsvPflichtig ?? false));
                knotenPerson.Add(new XAttribute("ggf", berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.BeherrschenderGesellschafterGeschaeftsfuehrer));
            }

            if (person != null)
            {
                knotenPerson.Add(new XElement("name", GetPersonenName(person, "Person")));

                if (person.Geschlecht.HasValue)
                {
                    string geschlecht = (person.Geschlecht.Value == BT_ST_Geschlecht.Maennlich_1) ? "m" : "w";
                    knotenPerson.Add(new XElement("geschlecht", geschlecht));
                }

                if (person.Geburtsdatum_Datum != null)
                {
                    knotenPerson.Add(new XElement("geburtstag", person.Geburtsdatum_Datum));
                }

                if (!istAuschiedenerAnwaerter && person.Berufstaetigkeit != null && person.Berufstaetigkeit.Betriebseintritt_Datum != null)
                {
                    knotenPerson.Add(new XElement("betriebseintritt", person.Berufstaetigkeit.Betriebseintritt_Datum));
                }
            }

            if (partner != null)
            {
                knotenPerson.Add(new XElement("partnername", GetPersonenName(partner, "Partner")));
                if (partner.Geschlecht.HasValue)
                {
                    string geschlecht = (partner.Geschlecht.Value == BT_ST_Geschlecht.Maennlich_1) ? "m" : "w";
                    knotenPerson.Add(new XElement("partnergeschlecht", geschlecht));
                }

                if (partner.Geburtsdatum_Datum != null)
                {
                    // The partner's birthday is written only for widows or when
                    // IstBerechnungIndividuell asks for an individual calculation. Name and gender
                    // are written in any case.
                    if (istWitwe || IstBerechnungIndividuell())
                    {
                        knotenPerson.Add(new XElement("partnergeburtstag", partner.Geburtsdatum_Datum));
                    }
                }
            }

            return knotenPerson;
        }

        /// <summary>
        /// Builds the TALDAZA "beitrag" variant for an assignment: reinsurance value and rate when
        /// there is reinsurance, and the kind of rate setting and the rate list when a rate setting
        /// info can be built.
        /// </summary>
        private XElement ErstelleKategorienKnoten()
        {
            BT_RatenVorgabeArtInfo rat = BT_RatenVorgabeArtInfo.Create(Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig);
            BT_Rueckdeckungsversicherung rdv = Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung;

            XElement variante = new XElement("kvariante", new XAttribute("kvariante", "beitrag"));
            if (rdv != null)
            {
                // rdvzinsanwart is always written as true when there is reinsurance.
                variante.Add(new XElement("rdvwert", rdv.VerlaufsEintrag.Betrag));
                variante.Add(new XElement("rdvzins", rdv.Kalkulationszins));
                variante.Add(new XElement("rdvzinsanwart", true));
            }

            if (rat != null)
            {
                // die Ratenvorgabe-Art (Nach Rdv-Zins, vor Rdv-Zins etc.)
                variante.Add(new XElement("vorgabeart", rat.GutachtenSchluessel));

                // die Beiträge in Prozent (kleiner Teil vor der ersten Zahlung, großer Teil danach)
                variante.Add(new XElement("beitragsvorgabe", GetRatenString(rat)));
            }

            return new XElement("kategorien", new XElement("kategorie", new XAttribute("kategorie", "taldaza"), new XElement("kvarianten", variante)));
        }

        /// <summary>
        /// Benefit start date as text for non-pensioners. The explicit benefit start comes first,
        /// then the tariff optimisation start, then the product end. Pensioners, or no date found,
        /// give an empty string, and then no leistungstermin is written.
        /// </summary>
        private string GetAltersleistungstermin()
        {
            string abLeistung = string.Empty;
            if (!Person.HatStatusRentner())
            {
                if (zusage.AltersleistungsBeginn != null && zusage.AltersleistungsBeginn.Termin_Datum != null)
                {
                    abLeistung = zusage.AltersleistungsBeginn.Termin_Datum;
                }
                else if (zusage.TarifOptimierung != null &&
                         zusage.TarifOptimierung.Beginn_DateTime.HasValue)
                {
                    abLeistung = zusage.TarifOptimierung.Beginn_DateTime.Value.ToString("dd.MM.yyyy");
                }
                else if (Produkt != null && Produkt.Ablauf_DateTime.HasValue)
                {
                    abLeistung = Produkt.Ablauf_DateTime.Value.ToString("dd.MM.yyyy");
                }
            }

            return abLeistung;
        }

        /// <summary>
        /// Builds the semicolon-separated rate list: the first rate, then Anzahl minus 1 equal
        /// follow-up rates. For the percentage kind the follow-ups share the rest to 100, so Anzahl
        /// 4 with a first rate of 10 gives 90 / 3 = 30 and "10;30;30;30". For other kinds each
        /// follow-up is 1, so "10;1;1;1". Values use invariant culture, which makes the decimal
        /// point a dot.
        /// </summary>
        private string GetRatenString(BT_RatenVorgabeArtInfo info)
        {
            BT_Ratenzahlung raty = Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Ratenzahlung;
            int anzahl = raty.Anzahl ?? 0;
            int restAnzahl = anzahl - 1;

            // jede Rate abzüglich der ersten gleich groß, so dass die Summe aller Raten jeweils 100% ergibt
            decimal restRate = raty.Rate[0] ?? 0m;
            decimal rate = 1;
            if (info.VorgabeArt == BT_ST_RatenVorgabeArt.WertProzentTest)
            {
                // A first rate above 100 percent would make the follow-up rates negative, so it is
                // rejected.
                if (restRate > 100)
                {
                    throw new Exception("Die erste Rate kann nicht höher als 100% sein.");
                }

                decimal secondRate = 100 - restRate;
                // wenn nur eine Rate existiert, dann die zweite Rate mit auf die erste setzen.
                rate = anzahl == 1 ? secondRate : Math.Round(secondRate / restAnzahl, 5);
            }

            // String im CSV-Format erstellen
            string text = restRate.ToString(CultureInfo.InvariantCulture);
            for (int i = 0; i < restAnzahl; i++)
            {
                text += ";" + rate.ToString(CultureInfo.InvariantCulture);
            }

            return text;
        }

        /// <summary>
        /// Returns "aktiven" when an empty invalidity node is needed, or when the group holds an
        /// invalidity benefit that is taken into account. Otherwise it returns "gesamt".
        /// </summary>
        private string GetBestand(IEnumerable<BT_Versorgung> versorgungen, bool istTaldazaBilanzfoermig)
        {
            if (BrauchtLeerenInvalidenknoten(versorgungen))
            {
                return "aktiven";
            }

            if (versorgungen.Any(x => x is BT_InvalidenVersorgung) &&
                HatBeachtungInvalidenVersorgung(istTaldazaBilanzfoermig))
            {
                return "aktiven";
            }

            return "gesamt";
        }

        /// <summary>
        /// Decides whether invalidity counts for the stock type. Without full TALDAZA data it
        /// always counts. With it, invalidity does not count if it is excluded from valuation, or,
        /// for the TALDAZA report, if its past service is not transferred.
        /// </summary>
        private bool HatBeachtungInvalidenVersorgung(bool istTaldazaBilanzfoermig)
        {
            if ((Zusage != null) && (Zusage.Auslagerung != null) && (Zusage.Auslagerung.FinanzierungTaldaza != null) && (Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig != null))
            {
                // Invalidity is not considered when it is excluded from valuation in the TALDAZA data.
                // For the TALDAZA file, it is also not considered when the past service for invalidity
                // is not transferred to the TALDAZA. Without TALDAZA data it is always considered.
                if (Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.NichtBewertung.Contains(BT_ST_Versorgungsart.Berufsunfaehigkeit) ||
                    ( (istTaldazaBilanzfoermig) && (!Zusage.Auslagerung.HatUebertragungPsInvalidenTaldaza())))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// An empty invalidity node is needed only without outsourcing and for an employee with an
        /// old-age benefit. The group must hold an old-age benefit and no invalidity benefit with a
        /// non-zero amount or percentage. The product must also be a benefit promise, or a Bolz
        /// product with regular premiums and no premium waiver for working capacity.
        /// </summary>
        private bool BrauchtLeerenInvalidenknoten(IEnumerable<BT_Versorgung> versorgungen)
        {
            // Bei Auslagerungen werden Invalidenknoten nie automatisch angelegt.
            if (IstAuslagerung)
            {
                return false;
            }

            bool hatAltersrente = versorgungen.Any(x => x is BT_AltersVersorgung);

            BT_InvalidenVersorgung invalide = versorgungen.FirstOrDefault(x => x is BT_InvalidenVersorgung) as BT_InvalidenVersorgung;
            // An invalidity benefit whose amount and percentage are both missing or zero counts as
            // absent.
            bool hatKeineInvalide = invalide == null ||
                                  ((invalide.Betrag ?? 0) == 0 && (invalide.Prozentsatz ?? 0) == 0);

            if (Person.GetBerufsstatus() == BT_ST_Berufsstatus.AngestellterMitAltersleistung && 
                hatAltersrente && hatKeineInvalide)
            {
                if (BT_ZusageArtInfo.IstLeistungszusage(Produkt))
                {
                    return true;
                }

                if (BT_ZusageArtInfo.IstBolz(Produkt) && !Produkt.IstEinmalbeitrag())
                {
                    bool invValue = Produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any(
                        x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);

                    if (!invValue)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// For Bolz the calculation is individual whenever the partner's birth date is known.
        /// Otherwise it follows the widow benefit's individual calculation flag, and without a
        /// widow benefit it is false.
        /// </summary>
        private bool IstBerechnungIndividuell()
        {
            if (BT_ZusageArtInfo.IstBolz(Produkt))
            {
                return Partner != null && Partner.Geburtsdatum_DateTime != null;
            }

            BT_WitwenVersorgung witwenVersorgung = Zusage.GetVersorgung<BT_WitwenVersorgung>(false);
            if (witwenVersorgung != null && witwenVersorgung.BerechnungsmethodeIndividuell == true)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Static

        /// <summary>
        /// Only day and month of the balance date matter, so the year is fixed at 2000. For
        /// example, a past-service date of 30 June 2023 becomes 30.06.2000. The source is the
        /// past-service date for outsourcing, the tariff optimisation start or product start for
        /// present-value runs, and the company balance date otherwise.
        /// </summary>
        private static DateTime? GetBilanztermin(BT_Produkt produkt, bool istAuslagerung, bool istBarwert)
        {
            BT_Zusage zusage = produkt.BAV.Zusage;
            DateTime? bilanztermin = null;

            if (istAuslagerung)
            {
                // Bei Auslagerungen ergibt sich der Bilanztermin aus dem Stichtag des Past Service.
                DateTime datum = zusage.Auslagerung.PastService.AnwartschaftPer_DateTime.Value;
                bilanztermin = new DateTime(2000, datum.Month, datum.Day);
            }
            else if (istBarwert)
            {
                // Wenn TOP, dann das Datum vom Tarifoptimierung.Beginn. ansonsten Produkt.Beginn
                DateTime datum = zusage.IstTarifoptimierung() ? zusage.TarifOptimierung.Beginn_DateTime.Value : produkt.Beginn_DateTime.Value;
                bilanztermin = new DateTime(2000, datum.Month, datum.Day);
            }
            else if (zusage.BarwertFirma != null && zusage.BarwertFirma.Bilanzstichtag_DateTime != null)
            {
                DateTime datum = zusage.BarwertFirma.Bilanzstichtag_DateTime.Value;
                bilanztermin = new DateTime(2000, datum.Month, datum.Day);
            }

            return bilanztermin;
        }

        /// <summary>
        /// Collects trends, turnover and interest for the group and the bilmog variant. The
        /// turnover type and value come from the GGF or regular parameter set. For present-value
        /// runs with a company tariff optimisation, the trends and interest come from the company
        /// set instead. With no parameter set everything is 0 and the type is empty.
        /// </summary>
        private HgbParameter GetHgbParameter(bool istBarwert)
        {
            // je nach Stellung im Betrieb die Werte aus BT_BarwertGgf oder BT_Barwert verwenden
            bool istGgf = Person.Berufstaetigkeit != null && Person.Berufstaetigkeit.StellungImBetrieb == BT_StellungImBetriebInfo.BeherrschenderGgf.Stellung;
            BT_BarwertParameter barwertParameter = istGgf ? Zusage.BarwertGgf : Zusage.Barwert;

            decimal dynamikAnwartschaft = 0;
            decimal dynamikRente = 0;
            decimal fluktuation = 0;
            decimal zins = 0;
            string fluktuationstyp = string.Empty;

            if (barwertParameter != null)
            {
                bool fluktuationNachHeubeck = barwertParameter.FluktuationNachHeubeck == true;
                // Controlling shareholder-managers always get the individual-percentage type, even
                // when the Heubeck flag is set. In that case the value is still written as 1.
                fluktuationstyp = istGgf ? "flukprozentind" : (fluktuationNachHeubeck ? "flukheubeck" : "flukprozentind");
                fluktuation = !fluktuationNachHeubeck ? barwertParameter.Fluktuation ?? 0 : 1;
            }

            // bei der Barwertberechnung haben die Parameter einer Tarifoptimierung der Firma Vorrang, um auch Top-HGB-Berechnungen durchführen zu können.
            if (istBarwert)
            {
                BT_TarifOptimierung tarifOptimierung = Zusage.GetTarifOptimierung(false);
                if (tarifOptimierung != null && tarifOptimierung.ArtID == BT_ST_TopArt.Firma)
                {
                    barwertParameter = Zusage.BarwertFirma;
                }
            }

            if (barwertParameter != null)
            {
                dynamikAnwartschaft = barwertParameter.DynamikAnwartschaft ?? 0;
                dynamikRente = barwertParameter.DynamikRente ?? 0;
                zins = barwertParameter.Zins ?? 0;
            }

            // Bolz products replace the pension trend. It is the surplus pension computed from a
            // temporary application holding only this person and product when the main insurance
            // has a dynamic surplus pension, and 0 otherwise.
            if (Produkt.HatBolz())
            {
                BT_Elementarprodukt hauptVs = Produkt.GetHauptVersicherung();
                if (hauptVs != null && hauptVs.IstDynamischeUeberschussrente_H())
                {
                    BT_Antrag antrag = new BT_Antrag();
                    antrag.Partner = new BT_List<BT_Partner>() { Person };
                    antrag.Verkaufsprodukt = new BT_List<BT_Verkaufsprodukt>() { new BT_Verkaufsprodukt() { Produkt = new BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt>() { Produkt } } };
                    BT_LebenBasis lebenBasis = new BT_LebenBasis(antrag);
                    lebenBasis.ResetUeberschuesse(Produkt);
                    dynamikRente = lebenBasis.UeberschussRente() ?? 0;
                }
                else
                {
                    dynamikRente = 0;
                }
            }

            return new HgbParameter(dynamikAnwartschaft, dynamikRente, fluktuationstyp, fluktuation, zins);
        }

        /// <summary>
        /// Present-value runs use the extra tax variant, plus bilmog when there is no outsourcing.
        /// Provision runs always use all three variants.
        /// </summary>
        private List<string> GetKvarianten(bool istBarwert)
        {
            List<string> kvarianten = new List<string>();
            if (istBarwert)
            {
                kvarianten.Add("ertragsteuerbilanzextra");
                if (!IstAuslagerung)
                {
                    kvarianten.Add("bilmog");
                }
            }
            else
            {
                kvarianten.Add("ertragsteuerbilanz");
                kvarianten.Add("ertragsteuerbilanzextra");
                kvarianten.Add("bilmog");
            }

            return kvarianten;
        }

        /// <summary>
        /// Only the two tax-balance variant names are accepted. Any other name throws, because the
        /// attributes below only apply to them.
        /// </summary>
        private static XElement GetVarianteEstb(string variante)
        {
            if (variante != "ertragsteuerbilanz" && variante != "ertragsteuerbilanzextra")
            {
                throw new Exception("Falsche Variante für die Barwertberechnung nach EStB");
            }

            XElement kvariante = new XElement("kvariante",
                                              new XAttribute("kvariante", variante),
                                              new XAttribute("minfinbeg2009", Minfinbeg2009),
                                              new XAttribute("minfinbegneu", Minfinbegneu),
                                              new XAttribute("minfinbegalt", Minfinbegalt),
                                              new XAttribute("rechzins2", RechenzinsEstb),
                                              new XAttribute("rechzins", RechenzinsEstb));
            return kvariante;
        }

        /// <summary>
        /// Writes the given interest as both rechzins and rechzins2 and marks it as not the
        /// standard rate.
        /// </summary>
        private static XElement GetVarianteBilmog(decimal zins)
        {
            XElement kvariante = new XElement("kvariante",
                                              new XAttribute("kvariante", "bilmog"),
                                              new XAttribute("standardrechzins", "false"),
                                              new XAttribute("rechzins", zins),
                                              new XAttribute("rechzins2", zins));
            return kvariante;
        }

        /// <summary>
        /// Group name is "Gruppe" plus the id, for example "Gruppe1". Values are written with the
        /// default string format of decimal.
        /// </summary>
        private static XElement GetGruppe(int id, HgbParameter parameter)
        {
            XElement gruppe = new XElement("gruppe",
                                           new XAttribute("id", id),
                                           new XAttribute("name", "Gruppe" + id),
                                           new XElement("gehaltstrend", parameter.Gehaltstrend),
                                           new XElement("rententrend", parameter.Rententrend),
                                           new XElement("fluktyp", parameter.Fluktuationstyp),
                                           new XElement("flukwert", parameter.Fluktuationswert));

            return gruppe;
        }

        /// <summary>
        /// Prefers the GetNameLang result, a comma and the first name. It falls back to the
        /// GetNameLang result alone, then the first name, then the given default, which is also
        /// used for a null person.
        /// </summary>
        private static string GetPersonenName(BT_Person person, string standard)
        {
            if (person == null)
            {
                return standard;
            }

            if (!string.IsNullOrEmpty(person.Name) && !string.IsNullOrEmpty(person.Vorname))
            {
                return person.GetNameLang() + ", " + person.Vorname;
            }
            
            if (!string.IsNullOrEmpty(person.Name))
            {
                return person.GetNameLang();
            }
            
            if (!string.IsNullOrEmpty(person.Vorname))
            {
                return person.Vorname;
            }

            return standard;
        }

        /// <summary>
        /// Creates the directory part of pfad, including missing parent folders, when it does not
        /// exist yet.
        /// </summary>
        private void LegeVerzeichnisAn(string pfad)
        {
            string verzeichnis = Path.GetDirectoryName(pfad);
            if (!Directory.Exists(verzeichnis))
            {
                Directory.CreateDirectory(verzeichnis);
            }
        }

        #endregion

        #endregion

        #region Struktur

        /// <summary>
        /// Immutable carrier for the values from GetHgbParameter. The trends and turnover go into
        /// the group node, and Zins becomes the bilmog interest rate.
        /// </summary>
        private struct HgbParameter
        {
            private readonly decimal gehaltstrend;
            private readonly decimal rententrend;
            private readonly string fluktyp;
            private readonly decimal flukwert;
            private readonly decimal zins;

            public HgbParameter(decimal gehaltstrend, decimal rententrend, string fluktuationstyp, decimal flukwert, decimal zins)
            {
                this.gehaltstrend = gehaltstrend;
                this.rententrend = rententrend;
                fluktyp = fluktuationstyp;
                this.flukwert = flukwert;
                this.zins = zins;
            }

            public decimal Gehaltstrend
            {
                get { return gehaltstrend; }
            }

            public decimal Rententrend
            {
                get { return rententrend; }
            }

            public string Fluktuationstyp
            {
                get { return fluktyp; }
            }

            public decimal Fluktuationswert
            {
                get { return flukwert; }
            }

            public decimal Zins
            {
                get { return zins; }
            }
        }
    }

    #endregion
}
