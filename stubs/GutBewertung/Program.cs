// Stand-in for GutBewertung.exe, the insurer's outside actuarial valuation program of the pension
// promises, which the bAV calculators start from the folder BavKonfiguration/GutachtenPfad
// (093 BT_AuslagerungRechner.AufrufGutachten, BT_PensionszusageRechner.AufrufGutachten, through 122
// BT_BavBasis.BerechneBarwerte). The real program cannot be had; this one takes the same call
//     GutBewertung.exe /c <gutachten.xml> <dd.MM.yyyy> [-rb] [-<N> h]
// reads the valuation XML that 073 BT_XmlDaten.ErstelleGutachtenXml / ErstelleGutachtenXmlTaldaza write,
// and writes its results into the same file (the caller waits for the file's write time to change and
// then reads it with 073 BT_BarwertReader), exit code 0. On an error it prints the reason and ends with 1.
//
// Written into the document:
// - category pensionszusage: every zuordnung of /gutachten/personen/person gets
//   kategorien/kategorie[@kategorie='pensionszusage']/kvarianten/kvariante[@kvariante=v]/ergebnisse/ergebnis
//   for each variant v of berechnung/@kvarianten, with @termin (the date argument, yyyy-MM-dd) and werte:
//   status, barwert, rueckstellung, lstgbarwertar, lstgbarwerttod, anwbarwertwr, psv, psvbbgl; with "-<N> h" also
//   hochrechnungen/hochrechnung[@hochrjahr=1..N] (the same values one to N years after the date), the last
//   year before the old-age benefit date marked with warnung id 43; a missing birth date, sex or benefit date
//   gives a fehlerliste instead of werte;
// - category taldaza (berechnung/@kategorie='taldaza'): each zuordnung's kvariante 'beitrag' gets
//   ergebnisse/ergebnis/werte with npfbewertung, npfeinloesebetrag and npfbeitragbrutto.
//
// Actuarial rule (sample bases, not the insurer's):
// - mortality q(x) = min(1, 0.0006 + 0.00003·e^(0.095·x)) for men; women are rated 5 years younger;
//   disability incidence i(x) = 0.0002 + 0.000002·e^(0.16·x); everybody is dead at 120;
// - interest: the variant's @rechzins in % (pensionszusage), the strategy's @rechnungszins (taldaza), v = 1/(1+i);
// - age x = whole years between birth date and valuation date, six months or more rounded up; deferral n =
//   whole years from the valuation date to the benefit date (zuordnung/leistungstermin, else age 67), rounded;
// - amount of a versorgungsart: basis·prozentsatz/100, or prozentsatz % of the amount of its bezug (alter,
//   invalide); vorgabe monatlich = monthly, jaehrlich = yearly; a versorgungsart marked keinebewertung counts 0;
// - old age (alter): pension promise 12R·v^n·npx·ä12(x+n), ä12(y) = Σ v^k·kpy − 11/24; capital promise K·v^n·npx;
// - survivors (hinterbliebene): a partner of the other sex, 3 years younger for a man, 3 years older for a
//   woman, is assumed; on death in year k the partner's pension 12W·ä12(partner age) (capital: W) is due:
//   Σ v^(k+1)·kpx·q(x+k)·value; deaths before the benefit date give anwbarwertwr, later ones lstgbarwerttod;
// - disability (invalide, with an amount): Σ k<n v^(k+1)·kpx·i(x+k)·12R·a(n−k−1 years certain, in advance);
// - barwert = old age + survivors + disability; lstgbarwertar = old age;
// - rueckstellung (and psvbbgl when the person is psv) = barwert · mntel · m/n, m/n the part of the time from the
//   promise (zusbeginn, else betriebseintritt) to the benefit date that has passed at the valuation date (1 without);
// - taldaza: npfbewertung = the present value as above at the strategy's interest on the transfer date
//   (berechnung/@uebertragungstermin) times mntel; npfeinloesebetrag = npfbewertung·(1 + kalphae) + kstuecke of the
//   first tarif (kalphae in %, as 093's list of Abschlusskosten keys 0.25 to 6), less the existing reinsurance's value
//   (kvariante/rdvwert, 093 BetragRdv), not below 0; npfbeitragbrutto = the shares of beitragsvorgabe ("a;b" in %) of it, else it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GutBewertung
{
    public static class Program
    {
        static readonly CultureInfo De = new CultureInfo("de-DE");
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static int Main(string[] args)
        {
            try
            {
                int c = Array.IndexOf(args, "/c");
                if (c < 0 || args.Length < c + 3)
                {
                    Console.Error.WriteLine("Aufruf: GutBewertung.exe /c <gutachten.xml> <dd.MM.yyyy> [-rb] [-<Jahre> h]");
                    return 1;
                }
                string pfad = args[c + 1];
                DateTime stichtag = Datum(args[c + 2]) ?? throw new ArgumentException("Ungültiger Stichtag: " + args[c + 2]);
                int jahre = 0;
                if (args.Contains("h"))
                {
                    string j = args.FirstOrDefault(a => a.Length > 1 && a[0] == '-' && char.IsDigit(a[1]));
                    if (j != null) jahre = int.Parse(j.Substring(1), Inv);
                }

                DateTime alt = File.GetLastWriteTime(pfad);
                XDocument doc = XDocument.Load(pfad);
                Console.WriteLine("Berechnung Nr. 1");
                XElement berechnung = doc.Root.Element("berechnung");
                if ((string)berechnung.Attribute("kategorie") == "taldaza")
                    BewerteTaldaza(doc, berechnung);
                else
                    BewertePensionszusage(doc, berechnung, stichtag, jahre);
                doc.Save(pfad);
                if (File.GetLastWriteTime(pfad) == alt) File.SetLastWriteTime(pfad, alt.AddSeconds(1));
                Console.WriteLine("READY");
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        static DateTime? Datum(string s)
        {
            DateTime d;
            if (string.IsNullOrEmpty(s)) return null;
            if (DateTime.TryParseExact(s.Trim(), new[] { "dd.MM.yyyy", "d.M.yyyy", "dd.MM.yyyy HH:mm:ss", "yyyy-MM-dd" }, Inv, DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(s, De, DateTimeStyles.None, out d)) return d;
            return null;
        }

        static double Zahl(XElement e, double standard = 0)
        {
            double d;
            return e != null && double.TryParse(e.Value, NumberStyles.Float, Inv, out d) ? d : standard;
        }

        static double Zahl(XAttribute a, double standard = 0)
        {
            double d;
            return a != null && double.TryParse(a.Value, NumberStyles.Float, Inv, out d) ? d : standard;
        }

        // ---- sample bases ----

        static double Q(double x, bool mann)
        {
            double a = mann ? x : x - 5;
            return x >= 120 ? 1 : Math.Min(1, 0.0006 + 0.00003 * Math.Exp(0.095 * a));
        }

        static double Inz(double x) { return 0.0002 + 0.000002 * Math.Exp(0.16 * x); }

        static double Kpx(int x, int k, bool mann)
        {
            double p = 1;
            for (int j = 0; j < k; j++) p *= 1 - Q(x + j, mann);
            return p;
        }

        static double Ae12(int y, bool mann, double v)
        {
            double s = 0, p = 1, vk = 1;
            for (int k = 0; y + k < 120 && p > 0; k++)
            {
                s += vk * p;
                p *= 1 - Q(y + k, mann);
                vk *= v;
            }
            return Math.Max(0, s - 11.0 / 24);
        }

        static int Jahre(DateTime von, DateTime bis)
        {
            int j = bis.Year - von.Year;
            if (bis < von.AddYears(j)) j--;
            if (bis >= von.AddYears(j).AddMonths(6)) j++;
            return j;
        }

        // ---- category pensionszusage ----

        sealed class Werte
        {
            public double Alter, TodAnw, TodLstg, Invalide, Rueckstellung;
            public double Barwert { get { return Alter + TodAnw + TodLstg + Invalide; } }
        }

        static void BewertePensionszusage(XDocument doc, XElement berechnung, DateTime stichtag, int jahre)
        {
            var varianten = ((string)berechnung.Attribute("kvarianten") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var knotenVarianten = berechnung.Descendants("kvariante").ToList();
            foreach (XElement person in doc.Root.Element("personen").Elements("person"))
            {
                bool psv = (string)person.Attribute("psv") == "true";
                foreach (XElement zuordnung in person.Element("zuordnungen").Elements("zuordnung"))
                {
                    XElement zusage = doc.Root.Element("zusagen").Elements("zusage").FirstOrDefault(z => (string)z.Attribute("id") == (string)zuordnung.Attribute("idzusage"));
                    XElement kvarianten = new XElement("kvarianten");
                    foreach (string variante in varianten)
                    {
                        XElement kv = knotenVarianten.FirstOrDefault(k => (string)k.Attribute("kvariante") == variante);
                        double zins = Zahl(kv == null ? null : kv.Attribute("rechzins"));
                        XElement ergebnis = new XElement("ergebnis", new XAttribute("termin", stichtag.ToString("yyyy-MM-dd", Inv)));
                        string fehler;
                        Werte w = Bewerte(person, zuordnung, zusage, stichtag, zins, out fehler);
                        if (w == null)
                        {
                            ergebnis.Add(new XElement("fehlerliste", new XElement("fehler", new XAttribute("id", 1), fehler)));
                        }
                        else
                        {
                            ergebnis.Add(WerteKnoten(zuordnung, w, psv));
                            if (jahre > 0)
                            {
                                DateTime? leistung = Leistungstermin(person, zuordnung);
                                var hochrechnungen = new XElement("hochrechnungen");
                                for (int h = 1; h <= jahre; h++)
                                {
                                    DateTime termin = stichtag.AddYears(h);
                                    Werte wh = Bewerte(person, zuordnung, zusage, termin, zins, out fehler);
                                    var hr = new XElement("hochrechnung", new XAttribute("hochrjahr", h), WerteKnoten(zuordnung, wh, psv));
                                    if (leistung != null && termin < leistung && termin.AddYears(1) >= leistung)
                                        hr.Add(new XElement("warnungen", new XElement("warnung", new XAttribute("id", 43), "Letztes Jahr der Anwartschaft")));
                                    hochrechnungen.Add(hr);
                                }
                                ergebnis.Add(hochrechnungen);
                            }
                        }
                        kvarianten.Add(new XElement("kvariante", new XAttribute("kvariante", variante), new XElement("ergebnisse", ergebnis)));
                    }
                    zuordnung.Add(new XElement("kategorien", new XElement("kategorie", new XAttribute("kategorie", "pensionszusage"), kvarianten)));
                }
            }
        }

        static XElement WerteKnoten(XElement zuordnung, Werte w, bool psv)
        {
            var werte = new XElement("werte",
                new XElement("status", (string)zuordnung.Element("status") ?? "anwaerter"),
                new XElement("rueckstellung", Betrag(w.Rueckstellung)),
                new XElement("barwert", Betrag(w.Barwert)),
                new XElement("lstgbarwertar", Betrag(w.Alter)),
                new XElement("lstgbarwerttod", Betrag(w.TodLstg)),
                new XElement("anwbarwertwr", Betrag(w.TodAnw)),
                new XElement("psv", psv ? "true" : "false"));
            if (psv) werte.Add(new XElement("psvbbgl", Betrag(w.Rueckstellung)));
            return werte;
        }

        static string Betrag(double d) { return Math.Round(d, 2).ToString("0.00", Inv); }

        static DateTime? Leistungstermin(XElement person, XElement zuordnung)
        {
            DateTime? termin = Datum((string)zuordnung.Element("leistungstermin"));
            DateTime? geburt = Datum((string)person.Element("geburtstag") ?? (string)person.Element("partnergeburtstag"));
            return termin ?? (geburt == null ? (DateTime?)null : geburt.Value.AddYears(67));
        }

        static Werte Bewerte(XElement person, XElement zuordnung, XElement zusage, DateTime stichtag, double zinsProzent, out string fehler)
        {
            fehler = null;
            // a widow in payment is written as the partner (073 ErstellePersonKnoten)
            bool witwe = person.Element("geburtstag") == null && person.Element("partnergeburtstag") != null;
            DateTime? geburt = Datum((string)person.Element(witwe ? "partnergeburtstag" : "geburtstag"));
            string geschlecht = (string)person.Element(witwe ? "partnergeschlecht" : "geschlecht");
            if (geburt == null) { fehler = "Das Geburtsdatum der Person fehlt."; return null; }
            if (geschlecht != "m" && geschlecht != "w") { fehler = "Das Geschlecht der Person fehlt."; return null; }
            if (zusage == null) { fehler = "Zur Zuordnung gibt es keine Zusage."; return null; }
            bool mann = geschlecht == "m";
            DateTime leistung = Leistungstermin(person, zuordnung).Value;
            double v = 1 / (1 + zinsProzent / 100);
            int x = Jahre(geburt.Value, stichtag);
            int n = Math.Max(0, Jahre(stichtag, leistung));
            bool rente = (string)zusage.Element("art") != "kapital";

            var arten = zusage.Descendants("versorgungsart").ToList();
            Func<string, double> betrag = null;
            betrag = art =>
            {
                XElement va = arten.FirstOrDefault(a => (string)a.Attribute("art") == art);
                if (va == null || (string)va.Attribute("keinebewertung") == "true") return 0;
                double prozent = Zahl(va.Element("prozentsatz"), 100);
                double b = va.Element("basis") != null ? Zahl(va.Element("basis")) * prozent / 100
                    : va.Element("bezug") != null && (string)va.Element("bezug") != art ? betrag(((string)va.Element("bezug")).StartsWith("invali") ? "invalide" : "alter") * prozent / 100 : 0;
                // a pension is valued as a monthly amount
                return rente && (string)va.Element("vorgabe") == "jaehrlich" ? b / 12 : b;
            };

            var w = new Werte();
            double alter = betrag("alter");
            double npx = Kpx(x, n, mann);
            w.Alter = rente ? 12 * alter * Math.Pow(v, n) * npx * Ae12(x + n, mann, v) : alter * Math.Pow(v, n) * npx;

            double witwen = witwe ? 0 : betrag("hinterbliebene");
            if (witwe)
            {
                // the widow's own pension in payment
                w.TodLstg = 12 * betrag("hinterbliebene") * Ae12(x, mann, v);
            }
            else if (witwen > 0)
            {
                int abstand = mann ? -3 : 3;
                double p = 1, vk = v;
                for (int k = 0; x + k < 120; k++, vk *= v)
                {
                    double wert = rente ? 12 * witwen * Ae12(x + k + 1 + abstand, !mann, v) : witwen;
                    double t = vk * p * Q(x + k, mann) * wert;
                    if (k < n) w.TodAnw += t; else if (rente) w.TodLstg += t;
                    p *= 1 - Q(x + k, mann);
                }
            }

            double invalide = betrag("invalide");
            if (invalide > 0)
            {
                double p = 1, vk = v;
                for (int k = 0; k < n; k++, vk *= v)
                {
                    double rest = 0;
                    for (int j = 0; j < n - k - 1; j++) rest += Math.Pow(v, j);
                    w.Invalide += vk * p * Inz(x + k) * 12 * invalide * rest;
                    p *= 1 - Q(x + k, mann);
                }
            }

            DateTime? beginn = Datum((string)zuordnung.Element("zusbeginn")) ?? Datum((string)person.Element("betriebseintritt"));
            double anteil = 1;
            if (beginn != null && leistung > beginn.Value)
                anteil = Math.Max(0, Math.Min(1, (stichtag - beginn.Value).TotalDays / (leistung - beginn.Value).TotalDays));
            w.Rueckstellung = w.Barwert * Zahl(zuordnung.Element("mntel"), 1) * anteil;
            return w;
        }

        // ---- category taldaza ----

        static void BewerteTaldaza(XDocument doc, XElement berechnung)
        {
            DateTime stichtag = Datum((string)berechnung.Attribute("uebertragungstermin")) ?? DateTime.Today;
            XElement strategie = berechnung.Descendants("strategie").FirstOrDefault();
            XElement tarif = berechnung.Descendants("tarif").FirstOrDefault();
            double zins = Zahl(strategie == null ? null : strategie.Attribute("rechnungszins"));
            Func<string, double> kosten = name => Zahl(tarif == null ? null : tarif.Attribute(name)) / 100;
            foreach (XElement person in doc.Root.Element("personen").Elements("person"))
            {
                foreach (XElement zuordnung in person.Element("zuordnungen").Elements("zuordnung"))
                {
                    XElement zusage = doc.Root.Element("zusagen").Elements("zusage").FirstOrDefault(z => (string)z.Attribute("id") == (string)zuordnung.Attribute("idzusage"));
                    XElement kvariante = zuordnung.Descendants("kvariante").FirstOrDefault(k => (string)k.Attribute("kvariante") == "beitrag");
                    if (kvariante == null) continue;
                    XElement ergebnis = new XElement("ergebnis", new XAttribute("termin", stichtag.ToString("yyyy-MM-dd", Inv)));
                    string fehler;
                    Werte w = Bewerte(person, zuordnung, zusage, stichtag, zins, out fehler);
                    if (w == null)
                    {
                        ergebnis.Add(new XElement("fehlerliste", new XElement("fehler", new XAttribute("id", 1), fehler)));
                    }
                    else
                    {
                        double bewertung = w.Barwert * Zahl(zuordnung.Element("mntel"), 1);
                        double einloese = Math.Max(0, bewertung * (1 + kosten("kalphae")) + Zahl(tarif == null ? null : tarif.Attribute("kstuecke")) - Zahl(kvariante.Element("rdvwert")));
                        var anteile = ((string)kvariante.Element("beitragsvorgabe") ?? "").Split(';')
                            .Select(s => { double d; return double.TryParse(s, NumberStyles.Float, Inv, out d) ? d : -1; }).Where(d => d >= 0).ToList();
                        string brutto = anteile.Count == 0 ? Betrag(einloese) : string.Join(";", anteile.Select(a => Betrag(einloese * a / 100)));
                        ergebnis.Add(new XElement("werte",
                            new XElement("npfbewertung", Betrag(bewertung)),
                            new XElement("npfeinloesebetrag", Betrag(einloese)),
                            new XElement("npfbeitragbrutto", brutto)));
                    }
                    kvariante.Add(new XElement("ergebnisse", ergebnis));
                }
            }
        }
    }
}
