/*
 * Reads an actuarial report XML file and writes its present values, provisions and TALDAZA
 * contribution results into a BT_Zusage, adding errors and warnings to a message list supplied by
 * the caller. Each public Belege method first stores the zusage and the loaded XDocument in the
 * Zusage and Dokument properties, and the private reading methods then work on that shared state,
 * so an instance holds only the state of its last call. For present values, every zuordnung is
 * read per variant and its deserialized Ergebnis values are added per date and benefit type. For
 * provisions, BilMoG results are read directly, and the tax-balance figure joins the
 * ertragsteuerbilanz projections up to the last accrual year with the ertragsteuerbilanzextra
 * projections after it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Xml.XPath;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    public class BT_BarwertReader
    {
        /// <summary>
        /// Chooses the branch that BelegeErgebnisse runs: Barwert reads present values per benefit
        /// type, and Rueckstellung reads provisions with their projections.
        /// </summary>
        private enum WertArt {Barwert = 0, Rueckstellung = 1};
        /// <summary>
        /// Splits the semicolon-separated gross contributions held in one npfbeitragbrutto element,
        /// for example "100.5;200" becomes 100.5 and 200.
        /// </summary>
        private const char Separator = ';';
        /// <summary>
        /// Fixed in the constructor; when true, LeseErgebnisBarwert also records the overall
        /// present value and the provision of the first valid result of each variant.
        /// </summary>
        private readonly bool istAuslagerung;
        /// <summary>
        /// Paths starting with /gutachten are evaluated against the whole document; the others are
        /// relative to a zuordnung, variant or result element.
        /// </summary>
        private static class Pfade
        {
            public const string Zuordnung = "/gutachten/personen/person/zuordnungen/zuordnung";
            public const string ZuordnungTaldaza = "/gutachten/personen/person/zuordnungen/zuordnung[kategorien/kategorie[@kategorie='taldaza']]";
            /// <summary>
            /// Restricts the match to category taldaza and variant beitrag, so results of other
            /// TALDAZA variants are not read.
            /// </summary>
            public const string TaldazaErgebnis = "/gutachten/personen/person/zuordnungen/zuordnung/kategorien/kategorie[@kategorie='taldaza']/kvarianten/kvariante[@kvariante='beitrag']/ergebnisse/ergebnis";
            public const string ErgebnisInZuordnung = "kategorien/kategorie/kvarianten/kvariante/ergebnisse/ergebnis";
            public const string ErgebnisInVariante = "ergebnisse/ergebnis";
            public static class Werte
            {
                /// <summary>
                /// Relative to an ergebnis element found through TaldazaErgebnis.
                /// </summary>
                public const string TaldazaBruttobeitrag = "werte/npfbeitragbrutto";
                public const string TaldazaEinlosebetrag = "werte/npfeinloesebetrag";
                public const string TaldazaBewertungssumme = "werte/npfbewertung";
            }
        }

        public BT_BarwertReader(bool istAuslagerung)
        {
            this.istAuslagerung = istAuslagerung;
        }

        #region Eigenschaften

        /// <summary>
        /// Set by every public method before any reading starts; the private methods dereference
        /// both properties without checking them.
        /// </summary>
        private BT_Zusage Zusage { get; set; }
        private XDocument Dokument { get; set; } 
        private bool IstAuslagerung { get { return istAuslagerung; } }

        #endregion

        #region Methoden

        /// <summary>
        /// Loads the report and fills the provision values and projections of the zusage. If
        /// loading throws, the exception reaches the caller even though Zusage has already been
        /// replaced.
        /// </summary>
        public void BelegeRueckstellung(string pfad, List<IBT_Meldung> meldungen, BT_Zusage zusage)
        {
            Zusage = zusage;
            Dokument = LadeDokument(pfad);
            BelegeErgebnisse(meldungen, WertArt.Rueckstellung);
             
        }

        /// <summary>
        /// Loads the report and fills the present values of the zusage per benefit type, together
        /// with provision and overall value when outsourced.
        /// </summary>
        public void BelegeBarwert(string pfad, List<IBT_Meldung> meldungen, BT_Zusage zusage)
        {
            Zusage = zusage;
            Dokument = LadeDokument(pfad);
            BelegeErgebnisse(meldungen, WertArt.Barwert);
        }    
        
        public void BelegeTaldazaBeitrag(string pfad, List<IBT_Meldung> meldungen, BT_Zusage zusage)
        {
        // Without an existing TALDAZA balance-sheet structure the document is not loaded at all and
        // nothing is reported.
        if (zusage == null || zusage.Auslagerung == null || zusage.Auslagerung.FinanzierungTaldaza == null || zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig == null)
        {
            return;
        }

        // Assigned only after the guard, so a skipped call keeps the state of the previous call.
        Zusage = zusage;
        Dokument = LadeDokument(pfad);

        BelegeErgebnisseTaldaza(meldungen);
        }

        /// <summary>
        /// DTD processing is allowed so entities declared inside the file are expanded, while a
        /// null XmlResolver keeps external resources from being fetched and expansion is capped at
        /// 10,000,000 characters; exceeding the cap makes XmlReader throw. The reader is disposed
        /// after loading and the XDocument keeps the content in memory.
        /// </summary>
        private static XDocument LadeDokument(string pfad)
        {
            var einstellungen = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null, MaxCharactersFromEntities = 10000000 };
            using (var reader = XmlReader.Create(pfad, einstellungen))
            {
                return XDocument.Load(reader);
            }
        }


        /// <summary>
        /// Returns null both when the element is missing and when its text is not a number in
        /// invariant format, so callers cannot tell the two apart. For example "1234.50" gives
        /// 1234.50 and "abc" gives null.
        /// </summary>
        private static decimal? LeseWertAusErgebnis(XElement ergebnisKnoten, string xPathExpression)
        {
            decimal? rueckgabe = null;
            var knoten = ergebnisKnoten.XPathSelectElement(xPathExpression);

            decimal wert;
            if (knoten != null && decimal.TryParse(knoten.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out wert))
            {
                rueckgabe = wert;
            }

            return rueckgabe;
        }

        /// <summary>
        /// Never returns null: a missing element gives an empty list. Entries that do not parse are
        /// dropped silently, so positions can shift: "10;x;30" gives [10, 30].
        /// </summary>
        private static BT_List<decimal?> LeseBruttobeitraegeTaldaza(XElement ergebnisKnoten)
        {
            var rueckgabe = new BT_List<decimal?>();
            var knoten = ergebnisKnoten.XPathSelectElement(Pfade.Werte.TaldazaBruttobeitrag);

            if (knoten != null)
            {
                foreach (var stringInvariantInt in knoten.Value.Split(Separator))
                {
                    decimal invariantInt;
                    if (decimal.TryParse(stringInvariantInt, NumberStyles.Number, CultureInfo.InvariantCulture, out invariantInt))
                    {
                        rueckgabe.Add(invariantInt);
                    }
                }
            }
            return rueckgabe;
        }

        /// <summary>
        /// Handles three cases: no result node gives an error, an error list discards the stored
        /// result, and otherwise the three values are overwritten.
        /// </summary>
        private void BelegeErgebnisseTaldaza(List<IBT_Meldung> meldungen)
        {
            // Only the first matching TALDAZA contribution result in the whole document is used.
            var ergebnisknoten = Dokument.XPathSelectElement(Pfade.TaldazaErgebnis);
            if (ergebnisknoten != null)
            {
                // Only a fehlerliste directly under the result element counts; its mere presence
                // takes priority over any values present.
                var fehlerliste = ergebnisknoten.XPathSelectElement("fehlerliste");
                if (fehlerliste != null)
                {
                    // An error list in the report discards any earlier TALDAZA result instead of
                    // keeping stale values; each error becomes a warning.
                    Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.TaldazaErgebnis = null;
                    foreach (var fehler in fehlerliste.XPathSelectElements("fehler"))
                    {
                        // The text of each fehler element becomes its own warning with a fixed
                        // prefix.
                        meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, null, "TALDAZA-Bilanz: " + fehler.Value));
                    }
                }
                else
                {
                    var bruttobeitrag = LeseBruttobeitraegeTaldaza(ergebnisknoten);
                    var einloesebetrag = LeseWertAusErgebnis(ergebnisknoten, Pfade.Werte.TaldazaEinlosebetrag);
                    var gesamtbewertung = LeseWertAusErgebnis(ergebnisknoten, Pfade.Werte.TaldazaBewertungssumme);

                    // An existing result object is reused so its other properties stay; the three
                    // values are always overwritten, with missing values becoming null or an empty
                    // list.
                    var e = Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.TaldazaErgebnis;
                    if (e == null)
                    {
                        e = new BT_TaldazaErgebnis();
                        Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.TaldazaErgebnis = e;
                    }
                    e.Bruttobeitrag = bruttobeitrag;
                    e.Einloesebeitrag = einloesebetrag;
                    e.Gesamtbewertungssumme = gesamtbewertung;
                }

            }
            else
            {
                // Without a result node the stored TALDAZA result is left as it was.
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "In der Gutachten-XML konnten keine Ergebnisknoten gefunden werden."));
            }
        }

        /// <summary>
        /// Belegt die Ergebnisse aller Zuordnungen (BT_Zusage) der BU mit den im Gutachten vorhandenen Ergebnissen
        /// </summary>
        /// <param name="meldungen"></param>
        /// <param name="wertart"></param>
        private void BelegeErgebnisse(List<IBT_Meldung> meldungen, WertArt wertart)
        {          
            // Id of the zusage flagged as overall pension, or null. Its own zuordnung is skipped,
            // and for pension zusagen it supplies the ertragsteuerbilanzextra node.
            string idBolzGesamtrente = GetIdBolzGesamtrente();

            foreach (var zuordnung in Dokument.XPathSelectElements(Pfade.Zuordnung))
            {
                if (MussGelesenWerden(zuordnung, idBolzGesamtrente))
                {
                    if (wertart == WertArt.Barwert)
                    {
                        // Throws when the zusage has no usable or a non-mappable benefit type,
                        // which stops the whole loop for all remaining zuordnungen.
                        List<BT_ST_Versorgungsart?> versorgungsarten = BestimmeVersorgungsart(zuordnung, wertart);
                        // Both variants are read; BestimmeBerechnungsart maps
                        // ertragsteuerbilanzextra to EStB and bilmog to BilMog.
                        foreach (XElement variante in zuordnung.XPathSelectElements("kategorien/kategorie/kvarianten/kvariante[@kvariante='ertragsteuerbilanzextra' or @kvariante='bilmog']"))
                        {
                            LeseErgebnisBarwert(variante, versorgungsarten, meldungen);
                        }
                    }
                    else if (wertart == WertArt.Rueckstellung)
                    {
                        XElement zuordnungAusZusage = zuordnung;
                        // For a zusage of art rente the extra node is taken from the
                        // overall-pension zuordnung; if that zuordnung is not found, the
                        // zuordnung's own node is used.
                        if (MussWerteAusZusageImRentenbezugLesen(zuordnung, idBolzGesamtrente))
                        {
                            var idZusageRente = Dokument.XPathSelectElement("/gutachten/personen/person/zuordnungen/zuordnung[@idzusage='" + idBolzGesamtrente + "']");
                            if (idZusageRente != null)
                            {
                                zuordnungAusZusage = idZusageRente;
                            }
                        }
                        // The EStB and BilMoG nodes always come from the current zuordnung; only
                        // the extra node may come from the overall-pension zuordnung.
                        var knotenEstBilanz = zuordnung.XPathSelectElement("kategorien/kategorie/kvarianten/kvariante[@kvariante='ertragsteuerbilanz']");
                        var knotenEstBilanzExtra = zuordnungAusZusage.XPathSelectElement("kategorien/kategorie/kvarianten/kvariante[@kvariante='ertragsteuerbilanzextra']");
                        var knotenBilMog = zuordnung.XPathSelectElement("kategorien/kategorie/kvarianten/kvariante[@kvariante='bilmog']");

                        // The BilMoG provision is read only when its node exists; without it the
                        // tax-balance nodes are still read.
                        if (knotenBilMog != null)
                        {
                            LeseErgebnisRueckstellung(knotenBilMog, null, meldungen);
                        }

                        // Both nodes are needed; otherwise only the error is reported and no
                        // tax-balance values are written for this zuordnung.
                        if (knotenEstBilanz != null && knotenEstBilanzExtra != null)
                        {
                            LeseErgebnisRueckstellungEstb(knotenEstBilanz, knotenEstBilanzExtra, meldungen);
                        }
                        else
                        {
                            meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null,
                                "Der EStB- und/oder der EstBExtra-Knoten fehlen bei der Rückstellung."));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The relative path is evaluated from the document node, so it reaches the zusage elements
        /// under the root element gutachten. The first zusage with KnotenGesamtrente='true' wins.
        /// </summary>
        private string GetIdBolzGesamtrente()
        {
            string id = null;
            var zusageBolz = Dokument.XPathSelectElement("gutachten/zusagen/zusage[@KnotenGesamtrente='true']");
            if (zusageBolz != null)
            {
                id = zusageBolz.Attribute("id").Value;
            }
            return id;
        }

        /// <summary>
        /// True only when an overall-pension id exists and the zuordnung's zusage has an art
        /// element whose value equals "rente" ignoring case, so "Rente" also matches.
        /// </summary>
        private bool MussWerteAusZusageImRentenbezugLesen(XElement zuordnung, string idRentenbezug)
        {
            if (!string.IsNullOrEmpty(idRentenbezug))
            {
                var idZusage = GetAttributeValue(zuordnung, "idzusage");
                var artDerZusage = Dokument.XPathSelectElement("gutachten/zusagen/zusage[@id='" + idZusage + "']").Element("art");
                if (artDerZusage != null && string.Compare(artDerZusage.Value, "rente", true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A missing attribute yields "Not Found" from GetAttributeValue, which is not empty and so
        /// ends in the default case; only an empty attribute reaches the first exception.
        /// </summary>
        private static BT_ST_TopArt BestimmeBerechnungsart(XElement knotenVariante)
        {
            var kvariante = GetAttributeValue(knotenVariante, "kvariante");
            if (string.IsNullOrEmpty(kvariante))
            {
                throw new Exception("Die Variante der Barwertberechnung ist nicht bestückt.");
            }

            switch (kvariante)
            { 
                case "bilmog":
                    return BT_ST_TopArt.BilMog;
                case "ertragsteuerbilanz":
                case "ertragsteuerbilanzextra":
                    return BT_ST_TopArt.EStB;
                default:
                    throw new Exception("Unbekannte Variante der Barwertberechnung.");
            }
        }

        /// <summary>
        /// Finds or creates the entry for one benefit type; null stands for the overall value.
        /// Because entries are only added here when none matches, at most one exists per type.
        /// </summary>
        private static BT_Barwert GetBarwert(BT_BarwertErgebnis bwe, BT_ST_Versorgungsart? versArt)
        {
            var rueckgabe = bwe.Barwert.SingleOrDefault(x => x.ArtID == versArt);
            if (rueckgabe == null)
            {
                rueckgabe = new BT_Barwert() {ArtID = versArt};
                bwe.Barwert.Add(rueckgabe);
            }

            return rueckgabe;
        }

        private void LeseErgebnisBarwert(XElement knotenVariante, List<BT_ST_Versorgungsart?> versArten, List<IBT_Meldung> meldungen)
        {
            if (knotenVariante == null)
            {
                return;
            }

            // Lets the overall value and the provision be taken from the first valid result of the
            // variant only, even when later dates follow.
            bool barwert = true;
            foreach (var einErgebnisKnoten in knotenVariante.XPathSelectElements(Pfade.ErgebnisInVariante))
            {
                // Each ergebnis element of the variant is one reporting date; invalid ones are
                // skipped after PruefeErgebnis has reported them.
                var ergebnisDeserializiert = Serialisierung.DeserialisiereXml<Ergebnis>(einErgebnisKnoten);
                if (PruefeErgebnis(ergebnisDeserializiert, knotenVariante, meldungen))
                {
                    var berechnungsArt = BestimmeBerechnungsart(knotenVariante);
                    var barwertErgebnis = Zusage.GetBarwertErgebnis(berechnungsArt, true);

                    // Parsed with the current culture, not the invariant one used for amounts.
                    var basisTermin = DateTime.Parse(ergebnisDeserializiert.Termin);
                    if (versArten.Contains(BT_ST_Versorgungsart.Alter))
                    {
                        // The old-age value adds the old-age and the death-during-accrual present
                        // values, counting a missing one as 0: 1000 and null give 1000. A
                        // Berufsunfaehigkeit type in versArten writes no value here.
                        var wert = (ergebnisDeserializiert.Werte.BarwertAltersrente ?? 0) + (ergebnisDeserializiert.Werte.BarwertTodAnwartschaft ?? 0);
                        GetBarwert(barwertErgebnis, BT_ST_Versorgungsart.Alter).Wert.AddWert(basisTermin, wert);
                    }
                    if (versArten.Contains(BT_ST_Versorgungsart.Tod))
                    {
                        GetBarwert(barwertErgebnis, BT_ST_Versorgungsart.Tod).Wert.AddWert(basisTermin, ergebnisDeserializiert.Werte.BarwertTod);
                    }
                    if (IstAuslagerung && barwert)
                    {
                        barwert = false;
                        GetBarwert(barwertErgebnis, null).Wert.AddWert(basisTermin, ergebnisDeserializiert.Werte.Barwert);
                        barwertErgebnis.Rueckstellung.AddWert(basisTermin, ergebnisDeserializiert.Werte.Rueckstellung);
                    }
                }
            }
        }

        /// <summary>
        /// Reads only the first ergebnis element of the variant: provision and PSV base at its
        /// date, then projections up to letztesJahr inclusive, or all when it is null. With
        /// letztesJahr 3, years 0 to 3 are kept and 4 onwards skipped.
        /// </summary>
        private void LeseErgebnisRueckstellung(XElement knotenVariante, int? letztesJahr, List<IBT_Meldung> meldungen)
        {
            var ergebnisDeserializiert = Serialisierung.DeserialisiereXml<Ergebnis>(knotenVariante.XPathSelectElement(Pfade.ErgebnisInVariante));

            if (!PruefeErgebnis(ergebnisDeserializiert, knotenVariante, meldungen))
            {
                return;
            }

            var berechnungsArt = BestimmeBerechnungsart(knotenVariante);
            var barwertErgebnis = Zusage.GetBarwertErgebnis(berechnungsArt, true);
            var basisTermin = DateTime.Parse(ergebnisDeserializiert.Termin);

            // Werte can be null here because PruefeErgebnis still returns true when projections
            // exist.
            if (ergebnisDeserializiert.Werte != null)
            {
                barwertErgebnis.Rueckstellung.AddWert(basisTermin, ergebnisDeserializiert.Werte.Rueckstellung);
                if (ergebnisDeserializiert.Werte.IstPsv == true)
                {
                    barwertErgebnis.PsvGrundlage.AddWert(basisTermin, ergebnisDeserializiert.Werte.PsvBemessungsgrundlage);
                }
            }

            foreach (var hochrechnung in ergebnisDeserializiert.Hochrechnungen)
            {
                if (letztesJahr != null)
                {
                    if (hochrechnung.Hochrechnungsjahr > letztesJahr)
                    {
                        continue;
                    }
                }
                AddErgebnisHochrechnung(barwertErgebnis, hochrechnung, basisTermin, meldungen);
            }
        }

        /// <summary>
        /// Returns true for a usable result; with errors or without values it still returns true
        /// when there are projections, so callers may go on with projections only.
        /// </summary>
        private static bool PruefeErgebnis(Ergebnis ergebnis, XElement knotenVariante, List<IBT_Meldung> meldungen)
        {
            if (ergebnis == null)
            {
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Ergebnisknoten konnte nicht deserialisiert werden."));
                return false;
            }
            if (ergebnis.Fehler.Any())
            {
                string meldungsText = " Variante " + GetAttributeValue(knotenVariante, "kvariante") + ": " + ergebnis.Fehler.First().Text;
                // Existing messages are compared by suffix, which leaves out the date, so the same
                // error from another date or result is reported only once.
                if (!meldungen.Any(x => x.Text.EndsWith(meldungsText)))
                {
                    meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, ergebnis.Termin + meldungsText));
                }
                return ergebnis.Hochrechnungen.Count > 0;
            }
            if (ergebnis.Werte == null)
            {
                string meldungsText = ergebnis.Termin + " Variante " + GetAttributeValue(knotenVariante, "kvariante") + ": Keine Werte im Ergebnisknoten.";
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldungsText));
                return ergebnis.Hochrechnungen.Count > 0;
            }
            return true;
        }

        /// <summary>
        /// Returns the text "Not Found" instead of null, and that text then appears in messages and
        /// XPath filters built from the value.
        /// </summary>
        private static string GetAttributeValue(XElement knoten, string attributname)
        {
            var attribut = knoten.Attribute(attributname);
            if (attribut != null)
            {
                return attribut.Value;
            }
            return "Not Found";
        }

        /// <summary>
        /// A projection with errors is reported once per distinct text and adds no values.
        /// Otherwise its values are placed at the base date plus Hochrechnungsjahr years, so year 5
        /// lands five years after the base date.
        /// </summary>
        private static void AddErgebnisHochrechnung(BT_BarwertErgebnis barwertErgebnis, Hochrechnung hochrechnung, DateTime? basisTermin, List<IBT_Meldung> meldungen)
        {
            if (hochrechnung == null)
            {
                return;
            }
            if (hochrechnung.Fehler.Any())
            {
                string meldungsText = barwertErgebnis.BerechnungsArt + ": " + hochrechnung.Fehler.First().Text;
                if (!meldungen.Any(x => x.Text.EndsWith(meldungsText)))
                {
                   meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Hochrechnungsjahr " + hochrechnung.Hochrechnungsjahr + " " + meldungsText));
                }
                return;
            }

            // basisTermin is expected to be set by every caller; both callers pass a parsed date.
            DateTime termin = basisTermin.Value.AddYears(hochrechnung.Hochrechnungsjahr);
            if (hochrechnung.Werte != null)
            {
                barwertErgebnis.Rueckstellung.AddWert(termin, hochrechnung.Werte.Rueckstellung);
                if (hochrechnung.Werte.IstPsv == true)
                {
                    barwertErgebnis.PsvGrundlage.AddWert(termin, hochrechnung.Werte.PsvBemessungsgrundlage);
                }
            }
        }

        /// <summary>
        /// Joins two sources: the EStB result up to the last accrual year and the extra projections
        /// after it. With letztesJahrAnwartschaft 4, EStB supplies years 0 to 4 and extra supplies
        /// 5 onwards. When it is null, EStB supplies all years and, because the comparison with
        /// null is false, no extra projection is taken.
        /// </summary>
        private void LeseErgebnisRueckstellungEstb(XElement knotenEstb, XElement knotenEstbExtra, List<IBT_Meldung> meldungen)
        {
            DateTime? basisTermin;
            int? letztesJahrAnwartschaft;
            // The same result object that LeseErgebnisRueckstellung resolves for
            // ertragsteuerbilanz, so both sources write into one EStB series.
            var barwertErgebnis = Zusage.GetBarwertErgebnis(BT_ST_TopArt.EStB,true);

            var ergebnisEstBExtra = GetEstbExtraErgebnis(knotenEstbExtra, out basisTermin, out letztesJahrAnwartschaft, meldungen);
            if (ergebnisEstBExtra == null)
            {
                return;
            }

            LeseErgebnisRueckstellung(knotenEstb, letztesJahrAnwartschaft, meldungen);
            foreach (
                var hochrechnungBilanzextra in
                    ergebnisEstBExtra.Hochrechnungen.Where(x => x.Hochrechnungsjahr > letztesJahrAnwartschaft))
            {
                // Extra projections are dated from the extra result's own date, not from the EStB
                // date.
                AddErgebnisHochrechnung(barwertErgebnis, hochrechnungBilanzextra, basisTermin, meldungen);
            }
        }

        /// <summary>
        /// Errors are reported but the result is still returned. The first projection carrying a
        /// warning with Id 43 gives the last accrual year. When base date plus that year plus one
        /// still lies before AltersleistungsBeginn and that projection exists, the year moves
        /// forward by one: a warning at year 6 becomes year 7.
        /// </summary>
        private Ergebnis GetEstbExtraErgebnis(XElement knoten, out DateTime? termin, out int? letztesJahrAnwartschaft, List<IBT_Meldung> meldungen)
        {
            termin = null;
            letztesJahrAnwartschaft = null;
            var ergebnis = Serialisierung.DeserialisiereXml<Ergebnis>(knoten.XPathSelectElement(Pfade.ErgebnisInVariante));

            if (ergebnis == null)
            {
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Der Ergebnisknoten konnte nicht deserialisiert werden."));
                return null;
            }
            if (ergebnis.Fehler.Any())
            {
                // Unlike PruefeErgebnis, this message is added without a duplicate check.
                meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Ergebnis " + knoten.Attribute("kvariante").Value + ": " + ergebnis.Fehler.First().Text));
            }

            termin = DateTime.Parse(ergebnis.Termin);
            
            Hochrechnung letzteHochrechnungVorRente = ergebnis.Hochrechnungen.FirstOrDefault(x => x.Warnungen.Any(y => y.Id == 43));
            if (letzteHochrechnungVorRente != null && termin != null && Zusage.AltersleistungsBeginn != null)
            {
                DateTime erstesRentenbezugsjahr = termin.Value.AddYears(letzteHochrechnungVorRente.Hochrechnungsjahr + 1);
                if (erstesRentenbezugsjahr < Zusage.AltersleistungsBeginn.Termin_DateTime)
                {
                    var hochrechnung = ergebnis.Hochrechnungen.FirstOrDefault(
                        x => x.Hochrechnungsjahr == letzteHochrechnungVorRente.Hochrechnungsjahr + 1);
                    if (hochrechnung != null)
                    {
                        letzteHochrechnungVorRente = hochrechnung;
                    }
                }
            }
            letztesJahrAnwartschaft = letzteHochrechnungVorRente == null ? (int?) null : letzteHochrechnungVorRente.Hochrechnungsjahr;
            return ergebnis;
        }

        /// <summary>
        /// Rueckstellung always gets an empty list. For Barwert, the art attributes of every
        /// versorgungsart element that has a basis or prozentsatz child are collected; Distinct
        /// compares attribute objects, so equal texts are merged later by the Contains check.
        /// </summary>
        private List<BT_ST_Versorgungsart?> BestimmeVersorgungsart(XElement zuordnung, WertArt wertart)
        {
            if (wertart == WertArt.Rueckstellung)
            {
                return new List<BT_ST_Versorgungsart?>();
            }

            string idZusage = GetAttributeValue(zuordnung, "idzusage");
            var versorgungen = Dokument.XPathSelectElement("gutachten/zusagen/zusage[@id='" + idZusage + "']")
                .Descendants("versorgungsart")
                .Where(x => x.Element("basis") != null || x.Element("prozentsatz") != null)
                .Select(x => x.Attribute("art"))                
                .Distinct().ToList();

            // A zusage without any qualifying versorgungsart aborts reading with an exception.
            if (versorgungen.Count == 0)
            {
                throw new Exception(string.Format("Die Versorgungsart der Zusage (ID: {0} ) konnte nicht ermittelt werden.", idZusage));
            }

            var rueckgabe = new List<BT_ST_Versorgungsart?>();
            foreach (XAttribute artSchl in versorgungen)
            {
                var art = BestimmeVersorgungsart(artSchl.Value);
                if (!art.HasValue)
                {
                    throw new Exception(string.Format("Die Zusage (ID: {0}) enthält eine ungültige Versorgungsart.", idZusage));
                }
                if (!rueckgabe.Contains(art))
                {
                    rueckgabe.Add(art);
                }
            }
            return rueckgabe;
        }

        /// <summary>
        /// Unknown keys give null, which makes the caller throw for the whole zusage.
        /// </summary>
        private static BT_ST_Versorgungsart? BestimmeVersorgungsart(string art)
        {
            switch (art)
            {
                case "alter":
                    return BT_ST_Versorgungsart.Alter;
                case "invalide":
                    return BT_ST_Versorgungsart.Berufsunfaehigkeit;
                case "hinterbliebene":
                    return BT_ST_Versorgungsart.Tod;
                default:
                    return null;
            }
        }


        /// <summary>
        /// False only for the zuordnung whose idzusage equals the overall-pension id; with no such
        /// id every zuordnung is read.
        /// </summary>
        private static bool MussGelesenWerden(XElement zuordnung, string ignorierteId)
        {
            if (string.IsNullOrEmpty(ignorierteId))
            {
                return true;
            }

            if (ignorierteId == GetAttributeValue(zuordnung, "idzusage"))
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
