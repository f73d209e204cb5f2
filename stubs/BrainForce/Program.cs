// Stand-in for BrainForce (beark.exe), the external civil-servant pension calculator that
// SYRIVO.Net.BL.CytaVio.BT_BrainForceRechner starts. The real program cannot be had; this one
// takes the same command line
//     beark.exe REQUESTFILE="<request.xml>" RESPONSEFILE="<response.xml>"
// reads the BeamtenversorgungRequest written by SYRIVO and writes a BeamtenversorgungResponse
// that SYRIVO reads back. The figures are computed from the request with a simplified reading of
// the civil-servant pension rules (BeamtVG): pension rate 1.79375 % per year of service (max.
// 71.75 %), 0.3 % deduction per month before the age limit (max. 14.4 %, for incapacity 10.8 %
// before 65), two thirds of the years up to 60 added on incapacity, 35 % minimum provision,
// widow's allowance 55 %, half-orphan's allowance 12 %. Pay amounts (basic salary, family
// allowance) come from Berechnungsgrundlagen.xml beside the exe - the same file format SYRIVO
// reads through BrainForceKonfiguration.BerechnungsGrundlagenPfad.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace BrainForce
{
    /// <summary>
    /// Einstieg: liest die Argumente, rechnet und schreibt die Antwortdatei.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string requestFile = null;
            string responseFile = null;

            foreach (string arg in args)
            {
                int pos = arg.IndexOf('=');
                if (pos <= 0)
                {
                    continue;
                }
                string name = arg.Substring(0, pos).Trim().ToUpperInvariant();
                string wert = arg.Substring(pos + 1).Trim().Trim('"');
                if (name == "REQUESTFILE")
                {
                    requestFile = wert;
                }
                else if (name == "RESPONSEFILE")
                {
                    responseFile = wert;
                }
            }

            if (string.IsNullOrEmpty(requestFile) || string.IsNullOrEmpty(responseFile))
            {
                Console.Error.WriteLine("Aufruf: beark.exe REQUESTFILE=\"<Anfrage.xml>\" RESPONSEFILE=\"<Antwort.xml>\"");
                return 2;
            }

            XDocument antwort;
            try
            {
                string grundlagen = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Berechnungsgrundlagen.xml");
                var rechner = new Versorgungsrechner(Besoldungstabellen.Laden(grundlagen), DateTime.Today);
                antwort = rechner.Berechne(XDocument.Load(requestFile));
            }
            catch (Exception ex)
            {
                antwort = Antwort.Fehler(ex.Message);
            }

            var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (XmlWriter writer = XmlWriter.Create(responseFile, settings))
            {
                antwort.Save(writer);
            }
            return 0;
        }
    }

    /// <summary>
    /// Fehler in den Eingabedaten; wird als Quittung mit Berechnungsstatus Fehler beantwortet.
    /// </summary>
    public class EingabeFehler : Exception
    {
        public EingabeFehler(string text) : base(text)
        {
        }
    }

    /// <summary>
    /// Besoldungstabellen aus Berechnungsgrundlagen.xml.
    /// </summary>
    public class Besoldungstabellen
    {
        private readonly List<XElement> m_tabellen;

        private Besoldungstabellen(List<XElement> tabellen)
        {
            m_tabellen = tabellen;
        }

        public static Besoldungstabellen Laden(string datei)
        {
            if (!File.Exists(datei))
            {
                throw new EingabeFehler("Berechnungsgrundlagen nicht gefunden: " + datei);
            }
            return new Besoldungstabellen(XDocument.Load(datei).Root.Elements("Besoldungstabelle").ToList());
        }

        /// <summary>
        /// Die zum Stichtag gültige Tabelle (späteste mit GueltigAb bis Stichtag) des Dienstherrn.
        /// </summary>
        public XElement Tabelle(string bezeichnung, DateTime stichtag)
        {
            XElement tabelle = m_tabellen
                .Where(t => (string)t.Element("BesoldungstabelleBezeichnung") == bezeichnung
                            && Xml.Datum(t.Element("GueltigAb")) <= stichtag)
                .OrderByDescending(t => Xml.Datum(t.Element("GueltigAb")))
                .FirstOrDefault();
            if (tabelle == null)
            {
                throw new EingabeFehler(string.Format("Keine Besoldungstabelle {0} zum {1:dd.MM.yyyy}.", bezeichnung, stichtag));
            }
            return tabelle;
        }

        /// <summary>
        /// Grundgehalt für Besoldungsordnung, Besoldungsgruppe und Erfahrungsstufe; ohne
        /// Erfahrungsstufe gilt die einzige Stufe der Gruppe.
        /// </summary>
        public static decimal Grundgehalt(XElement tabelle, string ordnung, string gruppe, string erfahrungsstufe)
        {
            XElement stufen = tabelle.Elements("Besoldungsgruppe")
                .Where(g => (string)g.Element("BesoldungsgruppeBezeichnung") == ordnung)
                .SelectMany(g => g.Elements("BesoldungsstufeDetails"))
                .FirstOrDefault(s => (string)s.Element("BesoldungsstufeWert") == gruppe);
            if (stufen == null)
            {
                throw new EingabeFehler(string.Format("Besoldungsgruppe {0}{1} nicht in Tabelle {2}.", ordnung, gruppe, (string)tabelle.Element("BesoldungstabelleBezeichnung")));
            }

            List<XElement> details = stufen.Elements("BesoldungDetails").ToList();
            XElement detail = string.IsNullOrEmpty(erfahrungsstufe) && details.Count == 1
                ? details[0]
                : details.FirstOrDefault(d => (string)d.Element("ErfahrungsstufeWert") == erfahrungsstufe);
            if (detail == null)
            {
                throw new EingabeFehler(string.Format("Erfahrungsstufe {0} in Besoldungsgruppe {1}{2} nicht vorhanden.", erfahrungsstufe, ordnung, gruppe));
            }
            return Xml.Dezimal(detail.Element("Grundgehalt"));
        }
    }

    /// <summary>
    /// Rechnet Bezüge, Hochrechnungen, Dienstunfähigkeit und Altersgrenzen aus der Anfrage.
    /// </summary>
    public class Versorgungsrechner
    {
        private const decimal SATZ_JE_JAHR = 1.79375M;
        private const decimal HOECHSTSATZ = 71.75M;
        private const decimal ABSCHLAG_JE_MONAT = 0.3M;
        private const decimal HOECHSTABSCHLAG_ALTER = 14.4M;
        private const decimal HOECHSTABSCHLAG_DU = 10.8M;
        private const decimal MINDESTVERSORGUNG = 35M;
        private const decimal WITWENGELD = 55M;
        private const decimal HALBWAISENGELD = 12M;
        private const int ANTRAGSALTERSGRENZE = 63;
        private const int WARTEZEIT_JAHRE = 5;
        private const double TAGE_JE_JAHR = 365.25;
        private const double HOECHSTE_SONSTIGE_ZEIT_JAHRE = 3;

        private readonly Besoldungstabellen m_tabellen;
        private readonly DateTime m_heute;

        public Versorgungsrechner(Besoldungstabellen tabellen, DateTime heute)
        {
            m_tabellen = tabellen;
            m_heute = heute;
        }

        public XDocument Berechne(XDocument anfrage)
        {
            XElement person = Xml.Pflicht(anfrage.Root, "Personendaten");
            XElement eingabe = Xml.Pflicht(Xml.Pflicht(anfrage.Root, "Eingabedaten"), "BeamteEingabedaten");
            XElement derzeit = Xml.Pflicht(eingabe, "BeamteDerzeitigeSituation");
            XElement pension = Xml.Pflicht(eingabe, "BeamtePensionSituation");
            XElement zeiten = eingabe.Element("BeamteZeiten");

            DateTime geburt = Xml.Datum(Xml.Pflicht(person, "GeburtsdatumKunde"));
            DateTime diensteintritt = Xml.Datum(Xml.Pflicht(person, "Diensteintritt"));
            string familienstand = (string)person.Element("Familienstand");
            bool verheiratet = familienstand == "verheiratet" || familienstand == "EingetrageneLebensgemeinschaft";
            int kinder = Xml.Ganzzahl(person.Element("AnzahlKinderKindergeldberechtigt")) ?? 0;

            var teilzeiten = new List<Teilzeit>();
            var sonstigeZeiten = new List<Tuple<DateTime, DateTime>>();
            if (zeiten != null)
            {
                foreach (XElement tz in zeiten.Elements("BeamteZeitraumTeilzeit"))
                {
                    teilzeiten.Add(new Teilzeit
                    {
                        Von = Xml.Datum(tz.Element("Von")),
                        Bis = Xml.Datum(tz.Element("Bis")),
                        Quote = Xml.Dezimal(tz.Element("Teilzeitquote")),
                        MitTeilzeitbezuegen = (bool?)tz.Element("BerechnungMitTeilzeitbezuegen") ?? false
                    });
                }
                foreach (XElement sz in zeiten.Elements("BeamteZeitraumSonstige"))
                {
                    sonstigeZeiten.Add(Tuple.Create(Xml.Datum(sz.Element("Von")), Xml.Datum(sz.Element("Bis"))));
                }
            }

            // Altersgrenzen
            int regelMonate = RegelaltersgrenzeMonate(geburt.Year);
            int regelJahre = regelMonate / 12;

            // Bezüge heute
            string dienstherr = (string)Xml.Pflicht(derzeit, "BesoldungstabelleBeamte");
            XElement tabelleHeute = m_tabellen.Tabelle(dienstherr, m_heute);
            decimal grundgehaltHeute = Besoldungstabellen.Grundgehalt(tabelleHeute, (string)derzeit.Element("Besoldungsgruppe"),
                (string)derzeit.Element("Besoldungsstufe"), (string)derzeit.Element("Erfahrungsstufe"));
            decimal familienzuschlagHeute = verheiratet ? Xml.Dezimal(tabelleHeute.Element("FamilienzuschlagVerheiratet")) : 0M;
            decimal kinderzuschlagHeute = kinder * Xml.Dezimal(tabelleHeute.Element("FamilienzuschlagJeKind"));
            decimal zulageRuhegehaltsfaehig = Xml.DezimalOderNull(derzeit.Element("StellenzulageRuheghaltsfaehig"));
            decimal zulageSonst = Xml.DezimalOderNull(derzeit.Element("StellenzulageNichtRuheghaltsfaehig"))
                                  + Xml.DezimalOderNull(derzeit.Element("Ueberleitungszulage"))
                                  + Xml.DezimalOderNull(derzeit.Element("Erhoehungsbetrag"));

            Teilzeit teilzeitHeute = teilzeiten.FirstOrDefault(t => t.MitTeilzeitbezuegen && t.Von <= m_heute && m_heute <= t.Bis);
            decimal quoteHeute = teilzeitHeute != null ? teilzeitHeute.Quote : 1M;
            decimal bruttoHeute = Runde((grundgehaltHeute + familienzuschlagHeute + zulageRuhegehaltsfaehig + zulageSonst) * quoteHeute);

            // Ruhegehaltfähige Dienstbezüge im Alter (Endstufe der Pensionssituation)
            DateTime regelBeginn = Pensionsbeginn(geburt, regelMonate);
            XElement tabelleAlter = m_tabellen.Tabelle(dienstherr, regelBeginn);
            decimal grundgehaltAlter = Besoldungstabellen.Grundgehalt(tabelleAlter, (string)pension.Element("Besoldungsgruppe"),
                (string)pension.Element("Besoldungsstufe"), (string)pension.Element("Erfahrungsstufe"));
            decimal familienzuschlagAlter = verheiratet ? Xml.Dezimal(tabelleAlter.Element("FamilienzuschlagVerheiratet")) : 0M;
            decimal dienstbezuegeAlter = grundgehaltAlter + familienzuschlagAlter + zulageRuhegehaltsfaehig;

            // Hochrechnungen je Pensionsalter, vom gewünschten (bzw. heutigen) Alter bis zur Regelaltersgrenze
            int alterHeute = Lebensalter(geburt, m_heute);
            int startAlter = regelJahre;
            XElement vorzeitig = pension.Element("PensionsalterVorzeitig");
            if (vorzeitig != null && vorzeitig.Element("Jahre") != null)
            {
                int wunsch = Xml.Ganzzahl(vorzeitig.Element("Jahre")).Value;
                bool standardBeiFehler = (bool?)vorzeitig.Element("CalcDefaultOnError") ?? false;
                if (wunsch < ANTRAGSALTERSGRENZE || wunsch > regelJahre)
                {
                    if (!standardBeiFehler)
                    {
                        throw new EingabeFehler(string.Format("Pensionsalter {0} liegt nicht zwischen {1} und {2}.", wunsch, ANTRAGSALTERSGRENZE, regelJahre));
                    }
                    wunsch = wunsch < ANTRAGSALTERSGRENZE ? ANTRAGSALTERSGRENZE : regelJahre;
                }
                startAlter = wunsch;
            }
            startAlter = Math.Max(startAlter, alterHeute);
            int endAlter = Math.Max(regelJahre, startAlter);

            var hochrechnungen = new List<XElement>();
            var bruttoHochrechnungen = new List<XElement>();
            for (int alter = startAlter; alter <= endAlter; alter++)
            {
                DateTime beginn = Pensionsbeginn(geburt, alter * 12);
                double dienstjahre = RuhegehaltfaehigeDienstjahre(diensteintritt, beginn, teilzeiten, sonstigeZeiten);
                decimal satz = Ruhegehaltssatz(dienstjahre);
                decimal abschlag = Math.Min(HOECHSTABSCHLAG_ALTER, Math.Max(0, regelMonate - alter * 12) * ABSCHLAG_JE_MONAT);
                decimal ruhegehalt = Ruhegehalt(dienstbezuegeAlter, satz, abschlag, dienstjahre);

                hochrechnungen.Add(new XElement("BeamteHochrechnungen",
                    new XElement("AlterJahre", alter),
                    new XElement("AlterMonate", 0),
                    new XElement("RuhegehaltfDienstbezuegeRuhestand", Xml.Text(dienstbezuegeAlter)),
                    new XElement("Ruhegehaltssatz", Xml.Text(satz)),
                    new XElement("Versorgungsabschlag", Xml.Text(abschlag))));
                bruttoHochrechnungen.Add(new XElement("BeamteVerslueckenBruttoHochrechnung",
                    new XElement("AlterJahre", alter),
                    new XElement("RuhegehaltAlter", Xml.Text(ruhegehalt))));
            }

            // Dienstunfähigkeit heute: Dienstzeit bis heute plus zwei Drittel der Zeit bis 60
            decimal dienstbezuegeHeute = grundgehaltHeute + familienzuschlagHeute + zulageRuhegehaltsfaehig;
            double dienstjahreHeute = RuhegehaltfaehigeDienstjahre(diensteintritt, m_heute, teilzeiten, sonstigeZeiten);
            double zurechnung = Math.Max(0, (geburt.AddYears(60) - m_heute).TotalDays) / TAGE_JE_JAHR * 2.0 / 3.0;
            decimal satzDu = Ruhegehaltssatz(dienstjahreHeute + zurechnung);
            int alterMonateHeute = (m_heute.Year - geburt.Year) * 12 + m_heute.Month - geburt.Month - (m_heute.Day < geburt.Day ? 1 : 0);
            decimal abschlagDu = Math.Min(HOECHSTABSCHLAG_DU, Math.Max(0, 65 * 12 - alterMonateHeute) * ABSCHLAG_JE_MONAT);
            decimal erdientDu = Runde(dienstbezuegeHeute * satzDu / 100M * (1M - abschlagDu / 100M));
            decimal mindestDu = Runde(dienstbezuegeHeute * MINDESTVERSORGUNG / 100M);
            string fall = "ErdientesRuhegehalt";
            decimal ruhegehaltDu = erdientDu;
            if (dienstjahreHeute < WARTEZEIT_JAHRE)
            {
                ruhegehaltDu = 0M;
            }
            else if (mindestDu > erdientDu)
            {
                ruhegehaltDu = mindestDu;
                fall = "AmtsabhaengigeMindestversorgung";
            }
            decimal witwengeldDu = verheiratet ? Runde(ruhegehaltDu * WITWENGELD / 100M) : 0M;
            decimal halbwaisengeldDu = Runde(ruhegehaltDu * HALBWAISENGELD / 100M);

            var heute = new XElement("BeamteBerechnungsgrundlagenHeute",
                new XElement("Rechtsstand", Xml.Text(Xml.Datum(tabelleHeute.Element("GueltigAb")))),
                new XElement("Grundgehalt", Xml.Text(grundgehaltHeute)),
                new XElement("Familienzuschlag", Xml.Text(familienzuschlagHeute)),
                new XElement("Kinderzuschlag", Xml.Text(kinderzuschlagHeute)),
                new XElement("RuhegehaltfaehigeZulagen", Xml.Text(zulageRuhegehaltsfaehig)),
                new XElement("BezuegeBruttoGesamt", Xml.Text(bruttoHeute)));
            if (teilzeitHeute != null)
            {
                heute.Add(new XElement("Teilzeitquote", Xml.Text(quoteHeute)));
            }

            var details = new XElement("BeamteDetailsRuhegehaltDU",
                new XElement("Berechnungsfall", fall),
                new XElement("Ruhegehaltssatz", Xml.Text(satzDu)));
            if (abschlagDu > 0M)
            {
                details.Add(new XElement("Versorgungsabschlag", Xml.Text(abschlagDu)));
            }

            var ergebnis = new XElement("BeamteErgebnisdaten",
                heute,
                new XElement("BeamteBerechnungsgrundlagenAlter",
                    new XElement("Rechtsstand", Xml.Text(Xml.Datum(tabelleAlter.Element("GueltigAb")))),
                    new XElement("Grundgehalt", Xml.Text(grundgehaltAlter)),
                    new XElement("Familienzuschlag", Xml.Text(familienzuschlagAlter)),
                    new XElement("Kinderzuschlag", Xml.Text(0M)),
                    new XElement("RuhegehaltfaehigeZulagen", Xml.Text(zulageRuhegehaltsfaehig)),
                    new XElement("BezuegeBruttoGesamt", Xml.Text(dienstbezuegeAlter))),
                hochrechnungen,
                new XElement("BeamteVersorgungslueckenBrutto",
                    bruttoHochrechnungen,
                    new XElement("BeamteVersorgungslueckenDUBrutto",
                        new XElement("RuhegehaltDU", Xml.Text(ruhegehaltDu)),
                        new XElement("WitwengeldDU", Xml.Text(witwengeldDu)),
                        new XElement("HalbwaisengeldDU", Xml.Text(halbwaisengeldDu)))),
                details);

            return Antwort.Ok(ergebnis, regelJahre, ANTRAGSALTERSGRENZE, Math.Max(ANTRAGSALTERSGRENZE, regelJahre - 1));
        }

        /// <summary>
        /// Regelaltersgrenze in Monaten: 65 Jahre, für die Jahrgänge 1947 bis 1958 je Jahrgang ein
        /// Monat mehr, 1959 bis 1963 je zwei Monate mehr, ab 1964 67 Jahre.
        /// </summary>
        public static int RegelaltersgrenzeMonate(int geburtsjahr)
        {
            if (geburtsjahr <= 1946)
            {
                return 65 * 12;
            }
            if (geburtsjahr <= 1958)
            {
                return 65 * 12 + (geburtsjahr - 1946);
            }
            if (geburtsjahr <= 1963)
            {
                return 65 * 12 + 12 + (geburtsjahr - 1958) * 2;
            }
            return 67 * 12;
        }

        /// <summary>
        /// Beginn des Ruhestands nach Erreichen des Alters (in Monaten): erster Tag des folgenden
        /// Monats, bei Geburt am Monatsersten dieser Tag.
        /// </summary>
        public static DateTime Pensionsbeginn(DateTime geburt, int alterMonate)
        {
            DateTime erreicht = geburt.AddMonths(alterMonate);
            if (geburt.Day == 1)
            {
                return erreicht;
            }
            return new DateTime(erreicht.Year, erreicht.Month, 1).AddMonths(1);
        }

        /// <summary>
        /// Ruhegehaltfähige Dienstjahre von Diensteintritt bis Stichtag: Teilzeit zählt nur anteilig,
        /// sonstige Zeiten zählen bis höchstens drei Jahre dazu.
        /// </summary>
        public static double RuhegehaltfaehigeDienstjahre(DateTime eintritt, DateTime stichtag, IEnumerable<Teilzeit> teilzeiten, IEnumerable<Tuple<DateTime, DateTime>> sonstige)
        {
            double tage = Math.Max(0, (stichtag - eintritt).TotalDays);
            foreach (Teilzeit tz in teilzeiten)
            {
                DateTime von = tz.Von > eintritt ? tz.Von : eintritt;
                DateTime bis = tz.Bis.AddDays(1) < stichtag ? tz.Bis.AddDays(1) : stichtag;
                if (bis > von)
                {
                    tage -= (bis - von).TotalDays * (double)(1M - Math.Min(1M, tz.Quote));
                }
            }

            double sonstigeJahre = sonstige.Sum(z => Math.Max(0, (z.Item2.AddDays(1) - z.Item1).TotalDays)) / TAGE_JE_JAHR;
            return tage / TAGE_JE_JAHR + Math.Min(HOECHSTE_SONSTIGE_ZEIT_JAHRE, sonstigeJahre);
        }

        public static decimal Ruhegehaltssatz(double dienstjahre)
        {
            return Math.Min(HOECHSTSATZ, Math.Round((decimal)dienstjahre * SATZ_JE_JAHR, 2));
        }

        /// <summary>
        /// Ruhegehalt aus Dienstbezügen, Satz und Abschlag; nach erfüllter Wartezeit mindestens die
        /// amtsabhängige Mindestversorgung, vorher 0.
        /// </summary>
        public static decimal Ruhegehalt(decimal dienstbezuege, decimal satz, decimal abschlag, double dienstjahre)
        {
            if (dienstjahre < WARTEZEIT_JAHRE)
            {
                return 0M;
            }
            decimal erdient = Runde(dienstbezuege * satz / 100M * (1M - abschlag / 100M));
            decimal mindest = Runde(dienstbezuege * MINDESTVERSORGUNG / 100M);
            return Math.Max(erdient, mindest);
        }

        public static int Lebensalter(DateTime geburt, DateTime stichtag)
        {
            int alter = stichtag.Year - geburt.Year;
            if (stichtag < geburt.AddYears(alter))
            {
                alter--;
            }
            return alter;
        }

        private static decimal Runde(decimal wert)
        {
            return Math.Round(wert, 2, MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>
    /// Teilzeitzeitraum der Anfrage.
    /// </summary>
    public class Teilzeit
    {
        public DateTime Von;
        public DateTime Bis;
        public decimal Quote;
        public bool MitTeilzeitbezuegen;
    }

    /// <summary>
    /// Baut die Antwortdokumente.
    /// </summary>
    public static class Antwort
    {
        public static XDocument Ok(XElement ergebnisdaten, int regelJahre, int vorzeitigMin, int vorzeitigMax)
        {
            return new XDocument(new XElement("BeamtenversorgungResponse",
                new XElement("Quittung", new XElement("Berechnungsstatus", "Ok")),
                new XElement("Ergebnisdaten", ergebnisdaten),
                new XElement("BeamteAltersgrenzen",
                    Altersgrenze("AltersgrenzeRegulaer", regelJahre, regelJahre),
                    Altersgrenze("AltersgrenzeVorzeitig", vorzeitigMin, vorzeitigMax))));
        }

        public static XDocument Fehler(string text)
        {
            return new XDocument(new XElement("BeamtenversorgungResponse",
                new XElement("Quittung",
                    new XElement("Berechnungsstatus", "Fehler"),
                    new XElement("Fehlertext", text))));
        }

        private static XElement Altersgrenze(string name, int minimum, int maximum)
        {
            return new XElement(name,
                new XElement("Minimum", new XElement("Jahre", minimum)),
                new XElement("Maximum", new XElement("Jahre", maximum)));
        }
    }

    /// <summary>
    /// Lesen und Schreiben der XML-Werte (xs:date, xs:decimal, xs:integer).
    /// </summary>
    public static class Xml
    {
        public static XElement Pflicht(XElement eltern, string name)
        {
            XElement element = eltern == null ? null : eltern.Element(name);
            if (element == null)
            {
                throw new EingabeFehler("Element " + name + " fehlt in der Anfrage.");
            }
            return element;
        }

        public static DateTime Datum(XElement element)
        {
            if (element == null)
            {
                throw new EingabeFehler("Datum fehlt in der Anfrage.");
            }
            return XmlConvert.ToDateTime(element.Value.Trim(), XmlDateTimeSerializationMode.Unspecified).Date;
        }

        public static decimal Dezimal(XElement element)
        {
            if (element == null)
            {
                throw new EingabeFehler("Betrag fehlt.");
            }
            return XmlConvert.ToDecimal(element.Value.Trim());
        }

        public static decimal DezimalOderNull(XElement element)
        {
            return element == null ? 0M : Dezimal(element);
        }

        public static int? Ganzzahl(XElement element)
        {
            if (element == null || string.IsNullOrWhiteSpace(element.Value))
            {
                return null;
            }
            return int.Parse(element.Value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static string Text(decimal wert)
        {
            return XmlConvert.ToString(Math.Round(wert, 4));
        }

        public static string Text(DateTime datum)
        {
            return datum.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
