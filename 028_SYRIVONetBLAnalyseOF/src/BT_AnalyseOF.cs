/*
 * Builds two kinds of output from the analysis data: a print XML document, stored as a string in
 * the technical data, and per-tab screen output for the surface control interface. SetzeDruckDaten
 * collects each input tab's field-info tree, and TabEfiToDruckXml turns it into a "Tab" element.
 * EfiToDruckXml then walks the tree recursively, hands addresses and the expense table to their
 * own helpers, and drops anything that yields no value. ErzeugeBildschirmausgabe first runs the
 * gap calculation and returns its messages if there are any. Otherwise it builds expanders with
 * gap entries and bar charts for the customer and, if present, the spouse or partner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Tabs are appended in a fixed order. The four optional tabs appear only when their
        /// sub-analysis is reported as captured with the value true.
        /// </summary>
        internal void SetzeDruckDaten()
        {
            // Root of the print document; each TabEfiToDruckXml call appends one "Tab" child to
            // it.
            var dok = new XElement("NVC");
            // Personen
            TabEfiToDruckXml(dok, AddEfisPersoenlicheDaten(false), "Personen");

            // Einkommen
            TabEfiToDruckXml(dok, AddEfisEinnahmenAusgaben(false), "Einkommen");

            // Rente/Pension
            TabEfiToDruckXml(dok, AddEfisGesetzlicheRenten(), "Rente/Pension");

            if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.RundumSchutzMobil) == true)
                TabEfiToDruckXml(dok, AddEfisRundumSchutzMobil(false), "Mobil");

            if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Existenzsicherheit) == true)
                TabEfiToDruckXml(dok, AddEfisExistenzsicherheit(false), "Existenz");

            if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.HabUndGut) == true)
                TabEfiToDruckXml(dok, AddEfisSchutzHabUndGut(false), "Hab und Gut");

            if (AnalyseDaten.GetTeilanalyseErfassung(BT_ST_TeilanalyseArt.Zukunftssicherheit) == true)
                TabEfiToDruckXml(dok, AddEfisZukunft(false), "Zukunft");

            TabEfiToDruckXml(dok, AddEfisAbschluss(), "Ausgabe");

            // The whole tree is serialized with ToString and stored under the key "NVC_Druck".
            TechnischeDaten.SetzeWertZuSchluessel("NVC_Druck", dok.ToString());
        }

        /// <summary>
        /// Writes one tab: a header naming its modules in parentheses, then the printable fields,
        /// then blank rows. For example, "Einkommen" with modules A and B gives "Einkommen (A /
        /// B)".
        /// </summary>
        static void TabEfiToDruckXml(XElement dok, BT_ErfassungsfeldInfo tabEfi, string tabText)
        {
            var zusatzInfo = (string) null;

            // If the tab has an "ExpanderModulUeberschrift" child, that child's children count as
            // the modules; otherwise the tab's own children do.
            tabEfi = tabEfi.KindInfos.FirstOrDefault(efi => efi.Schluessel == "ExpanderModulUeberschrift") ?? tabEfi;

            foreach (var modulInfo in tabEfi.KindInfos)
            {
                // Module die nur Buttons enthalten sollen entfallen
                // Debug-EFIs entfallen
                if (modulInfo.KindInfos.Any() && modulInfo.Schluessel != "GrpAnalyse" && modulInfo.Schluessel != "GruppeButtonZeile")
                {
                    // The first counted module opens the parenthesis and later ones are joined
                    // with " / ". Modules without children, "GrpAnalyse" and "GruppeButtonZeile"
                    // are left out of the header only; the loop below still passes them to
                    // EfiToDruckXml.
                    if (string.IsNullOrWhiteSpace(zusatzInfo))
                        zusatzInfo = " (";
                    else
                        zusatzInfo += " / ";
                    zusatzInfo += modulInfo.AnzeigeText;
                }
            }
            // The closing parenthesis is added only if at least one module was counted, so a tab
            // with none keeps its plain text.
            if (!string.IsNullOrWhiteSpace(zusatzInfo))
                tabText = tabText + zusatzInfo + ")";
            
            // The tab element is added even when none of its fields produce output.
            var xmlTab = new XElement("Tab", tabText);
            dok.Add(xmlTab);

            foreach (var efi in tabEfi.KindInfos)
            {
                EfiToDruckXml(xmlTab, efi);
            }
            AddLeezeile(xmlTab);
        }

        /// <summary>
        /// Walks the children of the given element. Each child that directly holds "Text" elements
        /// gets one empty "Text" with an empty Wert appended at its end. Children holding only
        /// other elements are searched recursively. Text elements directly under the element passed
        /// in get no blank row of their own.
        /// </summary>
        static void AddLeezeile(XElement xmlGruppe)
        {
            foreach (var xmlElement in xmlGruppe.Elements())
            {
                if (xmlElement.Elements("Text").Any())
                    xmlElement.Add(new XElement("Text", "", new XAttribute("Wert", "")));
                else if (xmlElement.Elements().Any())
                    AddLeezeile((xmlElement));
            }
        }

        /// <summary>
        /// Returns true only if something was appended, which lets the calling group drop itself
        /// when empty. The checks run in order: type Nothing, special keys, group, invisible flag,
        /// then value.
        /// </summary>
        static bool EfiToDruckXml(XElement xmlKnoten, BT_ErfassungsfeldInfo efi)
        {
            // Nichts anzeigen, falls nicht in Produktion angezeigt werden soll.
            if (efi.Typ == BT_Typ.Nothing)
                return false;
            var wert = (string) null;
            switch (efi.Schluessel)
            {
                case "LandPlzOrt":
                case "StrasseHausnummer":
                    return AddAnschriftZuKnoten(xmlKnoten, efi);
                case "TabelleAusgaben":
                    return AddTabelleAusgabeZuKnoten(xmlKnoten, efi);
                // The heading expander creates no element of its own; its children are written
                // straight into the current node.
                case "ExpanderModulUeberschrift":
                    var addedAny = false;
                    foreach (var subEfi in efi.KindInfos)
                    {
                        if (EfiToDruckXml(xmlKnoten, subEfi))
                            addedAny = true;
                    }
                    return addedAny;
            }

            // A field counts as a group if any child is not a "Hinweis" or "Fehler". A field whose
            // only children are those is printed as a plain value.
            if (efi.KindInfos.Any(x => x.Schluessel != "Hinweis" && x.Schluessel != "Fehler"))
            {
                var xmlGruppe = new XElement("Gruppe", efi.AnzeigeText);
                var anyEfiAdded = false;
                foreach (var subEfi in efi.KindInfos)
                {
                    if (EfiToDruckXml(xmlGruppe, subEfi))
                        anyEfiAdded = true;
                }
                // The group element is attached only after at least one child was written, so
                // empty groups never reach the document.
                if (anyEfiAdded)
                {
                    xmlKnoten.Add(xmlGruppe);
                    return true;
                }
                return false;
            }

            // This flag is only checked for leaves; a group that has the flag is still printed
            // when its children produce output.
            if (efi.HatKennzeichen(BT_Kennzeichen.Unsichtbar))
                return false;

            // Each cast yields null when the field has a different generic type, and the helpers
            // then return null. The first non-empty value wins, in this order: text, decimal, int,
            // bool, date.
            string strWert = GetWertText(efi as BT_ErfassungsfeldInfo<string>);
            string decWert = GetWertDecimal(efi as BT_ErfassungsfeldInfo<decimal?>);
            int? intWert = efi.WertZahl();
            bool? boolWert = efi.WertBool();
            DateTime? datumWert = efi.WertDatum();
            if (!string.IsNullOrWhiteSpace(strWert))
                wert = strWert;
            else if (!string.IsNullOrWhiteSpace(decWert))
                wert = decWert;
            else if (intWert.HasValue)
            {
                // An int is followed by its unit when one is set; for example, 3 with unit "Jahre"
                // gives "3 Jahre".
                wert = string.Format("{0}", intWert.Value);
                if (!string.IsNullOrWhiteSpace(efi.Einheit))
                    wert = wert + " " + efi.Einheit;
            }
            else if (boolWert.HasValue)
            {
                wert = boolWert.Value ? "Ja" : "Nein";
            }
            else if (datumWert.HasValue)
            {
                // A value with a non-zero hour or minute is printed as a time only, with " Uhr"
                // appended. A midnight value is printed as a short date. Both use the current
                // culture.
                if (datumWert.Value.Hour > 0 || datumWert.Value.Minute > 0)
                    wert = datumWert.Value.ToShortTimeString() + " Uhr";
                else
                    wert = datumWert.Value.ToShortDateString();
            }
            // A field without a value is skipped and returns false, so parent groups that end up
            // empty vanish too.
            if (string.IsNullOrWhiteSpace(wert))
                return false;
            // The element text holds the label and the Wert attribute holds the printed value.
            xmlKnoten.Add(new XElement("Text", efi.AnzeigeText, new XAttribute("Wert", wert)));
            return true;
        }

        /// <summary>
        /// Joins the non-empty text values of the child fields, in child order, into one line
        /// separated by spaces. Children that are not string fields contribute nothing.
        /// </summary>
        private static bool AddAnschriftZuKnoten(XElement xmlKnoten, BT_ErfassungsfeldInfo efi)
        {
            string wert = null;
            foreach (var efiWert in efi.KindInfos)
            {
                var anschrift = GetWertText(efiWert as BT_ErfassungsfeldInfo<string>);
                if (!string.IsNullOrWhiteSpace(anschrift))
                {
                    // Only the part of the country value before the first '-' is kept, trimmed;
                    // for example, "DE - Deutschland" gives "DE".
                    if (efiWert.Schluessel == "Laenderkuerzel")
                        anschrift = anschrift.Split('-')[0].Trim();
                    if (string.IsNullOrWhiteSpace(wert))
                        wert = anschrift;
                    else
                        wert += " " + anschrift;
                }
            }
            if (string.IsNullOrWhiteSpace(wert)) return false;
            var xmlText = new XElement("Text", efi.AnzeigeText, new XAttribute("Wert", wert));
            xmlKnoten.Add(xmlText);
            return true;
        }

        /// <summary>
        /// The first child row is skipped. Each remaining row must have at least three children: a
        /// label, an amount and a payment-frequency text.
        /// </summary>
        private static bool AddTabelleAusgabeZuKnoten(XElement xmlKnoten, BT_ErfassungsfeldInfo efi)
        {
            var anythingAdded = false;
            foreach (var zeile in efi.KindInfos.Skip(1))
            {
                var ausgabeName = zeile.KindInfos[0].AnzeigeText;
                var betrag = zeile.KindInfos[1].WertDezimal();
                var interval = "";
                var zahlweise = BT_ZahlweiseInfo.Create(zeile.KindInfos[2].WertText());
                // The frequency text is turned into an interval name only when
                // BT_ZahlweiseInfo.Create returns an object; otherwise the interval stays empty.
                if (zahlweise != null)
                    interval = BT_EnumToString.Zahlweise(zahlweise.Zahlungsweise);
                if (betrag.HasValue || !string.IsNullOrWhiteSpace(interval))
                {
                    // A null amount becomes an empty string in the concatenation. A row with only
                    // an interval therefore reads " EUR " followed by the interval.
                    var xmlZeile = new XElement("Text", ausgabeName, new XAttribute("Wert", betrag + " EUR " + interval));
                    xmlKnoten.Add(xmlZeile);
                }
                // Set for every row after the first, so the method returns true once such a row
                // exists, whether or not a line was written.
                anythingAdded = true;
            }
            return anythingAdded;
        }

        /// <summary>
        /// For fields with a choice list, the stored value is treated as a key and the matching
        /// entry's Wert is returned. An unknown key gives null, which suppresses the field.
        /// </summary>
        static string GetWertText(BT_ErfassungsfeldInfo<string> textEfi)
        {
            if (textEfi == null)
                return null;
            if (textEfi.AuswahlListe.Any())
            {
                BT_AuswahlEintrag<string> auswahl = textEfi.AuswahlListe.FirstOrDefault(x => x.Schluessel == textEfi.Wert);
                return auswahl != null ? auswahl.Wert : null;
            }
            return textEfi.Wert;
        }

        static string GetWertDecimal(BT_ErfassungsfeldInfo<decimal?> decimalEfi)
        {
            if (decimalEfi == null)
                return null;
            if (decimalEfi.Wert.HasValue)
            {
                // "N" uses the current culture with two decimals; for example, 1234.5 becomes
                // "1.234,50" under German settings and "1,234.50" under the invariant culture.
                var str = String.Format("{0:N}", decimalEfi.Wert.Value);
                if (!string.IsNullOrWhiteSpace(decimalEfi.Einheit))
                    str = str + " " + decimalEfi.Einheit;
                return str;
            }
            return null;
        }

        private List<string> aufzuklappendeExpander = new List<string>();

        List<string> kvArtWurdeFuerPersonMitIDGeaendert = new List<string>();

        private BT_BasisOF blBasisOf;

        #region IBT_Oberflaechensteuerung Member

        /// <summary>
        /// Recalculates on every call. If the calculation returns any messages, they are converted
        /// to field infos and returned with an empty output list instead of charts.
        /// </summary>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string tabSchluessel)
        {
            var meldungen = Rechnen();

            if (meldungen.Any())
            {

                IEnumerable<BT_ErfassungsfeldInfo> efis = BT_BasisOF.Meldungen2Efi(meldungen);

                return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(new List<BT_AusgabeObjekt>(), efis.ToList());
            }

            // Only two tab keys produce output, and the key "Gesundheit" gets the future-provision
            // output.
            switch (tabSchluessel)
            {
                case "Existenzsicherheit":
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(BildschirmAusgabeExistenzsicherheit(), new List<BT_ErfassungsfeldInfo>());
                case "Gesundheit":
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(BildschirmAusgabeZukunftssicherheit(), new List<BT_ErfassungsfeldInfo>());
            }
           
            // Any other key returns null rather than an empty tuple, so callers must check for
            // null.
            return null;
        }

        /// <summary>
        /// An empty list from the gap calculation lets ErzeugeBildschirmausgabe go on to build the
        /// tab output.
        /// </summary>
        private List<IBT_Meldung> Rechnen()
        {
            return VersorgungsLueckenBerechnungAnalyse(null);
        }

        /// <summary>
        /// Always produces a customer expander and adds a second one only when a spouse or partner
        /// exists. Each expander gets its gap entries first and its chart expander last.
        /// </summary>
        private List<BT_AusgabeObjekt> BildschirmAusgabeExistenzsicherheit()
        {
            BT_Person kunde = KundeAlsPerson;
            BT_AnalysePartnerDaten kundendaten = kunde.GetAnalysePartnerDaten();
            BT_Person ehegatte = EhegatteBzwLebenspartner;
            // KundeAlsPerson must be non-null, because it is dereferenced right away. Tax-relevant
            // children are counted per person through PartnerID.
            int anzahlKinder = GetSteuerlicheKinderZuPerson(null, kunde.PartnerID).Count;

            var list = new List<BT_AusgabeObjekt>();
            var expanderKunde = new BT_ExpanderObjekt { AnzeigeText = GetAnzeigenameDerPerson(kunde, "Kunde") };
            // The sick-pay gap is omitted for civil servants.
            if (!kunde.IstBeamter())
                AddBildschirmausgabeLueckeKrankentagegeld(expanderKunde, kundendaten);
            AddBildschirmausgabeLueckeBerufsunfaehigkeit(expanderKunde, kundendaten);
            // The survivors' gap is shown only for family status Ledig_1 or when the person has at
            // least one tax-relevant child.
            if (kunde.Familienstand == BT_ST_Familienstand.Ledig_1 || anzahlKinder > 0)
                AddBildschirmausgabeLueckeHinterbliebenenvorsorge(expanderKunde, kundendaten);
            expanderKunde.KindAusgabeObjekte.AddRange(ErzeugeBalkendiagrammKrankentageBuPflegeTod(kunde));
            list.Add(expanderKunde);

            if (ehegatte != null)
            {
                int anzahlKinderEhepartner = GetSteuerlicheKinderZuPerson(null, ehegatte.PartnerID).Count;
                BT_AnalysePartnerDaten ehegattendaten = ehegatte.GetAnalysePartnerDaten();
                var expanderEhepartner = new BT_ExpanderObjekt { AnzeigeText = GetAnzeigenameDerPerson(ehegatte, "Partner") };
                if (!ehegatte.IstBeamter())
                    AddBildschirmausgabeLueckeKrankentagegeld(expanderEhepartner, ehegattendaten);
                AddBildschirmausgabeLueckeBerufsunfaehigkeit(expanderEhepartner, ehegattendaten);
                if (ehegatte.Familienstand == BT_ST_Familienstand.Ledig_1 || anzahlKinderEhepartner > 0)
                    AddBildschirmausgabeLueckeHinterbliebenenvorsorge(expanderEhepartner, ehegattendaten);
                expanderEhepartner.KindAusgabeObjekte.AddRange(ErzeugeBalkendiagrammKrankentageBuPflegeTod(ehegatte));
                list.Add(expanderEhepartner);
            }

            return list;
        }

        /// <summary>
        /// Same layout as the existence output, but only the retirement gap and the age chart are
        /// included.
        /// </summary>
        private List<BT_AusgabeObjekt> BildschirmAusgabeZukunftssicherheit()
        {
            BT_Person kunde = KundeAlsPerson;
            BT_AnalysePartnerDaten kundendaten = kunde.GetAnalysePartnerDaten();
            BT_Person ehegatte = EhegatteBzwLebenspartner;
            
            var list = new List<BT_AusgabeObjekt>();
            var expanderKunde = new BT_ExpanderObjekt { AnzeigeText = GetAnzeigenameDerPerson(kunde, "Kunde") };
            AddBildschirmausgabeLueckeAltersrente(expanderKunde, kundendaten);
            expanderKunde.KindAusgabeObjekte.AddRange(ErzeugeBalkendiagrammAlter(kunde));
            list.Add(expanderKunde);

            if (ehegatte != null)
            {
                BT_AnalysePartnerDaten ehegattendaten = ehegatte.GetAnalysePartnerDaten();
                var expanderEhepartner = new BT_ExpanderObjekt { AnzeigeText = GetAnzeigenameDerPerson(ehegatte, "Partner") };
                AddBildschirmausgabeLueckeAltersrente(expanderEhepartner, ehegattendaten);
                expanderEhepartner.KindAusgabeObjekte.AddRange(ErzeugeBalkendiagrammAlter(ehegatte));
                list.Add(expanderEhepartner);
            }

            return list;
        }

        /// <summary>
        /// Returns a single expander holding two graphics. The upper one shows health, disability
        /// and care bars, with health and care omitted for civil servants. The lower one shows only
        /// the death benefit.
        /// </summary>
        private List<BT_AusgabeObjekt> ErzeugeBalkendiagrammKrankentageBuPflegeTod(BT_Person person)
        {
            int anzahlKinder = GetSteuerlicheKinderZuPerson(null, person.PartnerID).Count;
            var expander = new BT_ExpanderObjekt { AnzeigeText = "Leistungen - Versorgungslücken" };
            var ausgabeObjekte = new List<BT_AusgabeObjekt>();
            ausgabeObjekte.Add(expander);

            var erstellung = new BT_DiagrammErstellung(person, anzahlKinder, true);

            BT_GraphObjekt obersteGrafik = erstellung.GetObereGrafik(String.Empty);
            expander.KindAusgabeObjekte.Add(obersteGrafik);

            var zuZeigende = new List<BT_DiagrammErstellung.BT_BenoetigteSaeulen>();
            // The order of entries in this list sets the order of bars passed to GetAlleBalken.
            if (!person.IstBeamter()) zuZeigende.Add(BT_DiagrammErstellung.BT_BenoetigteSaeulen.Krankenversicherung);
            zuZeigende.Add(BT_DiagrammErstellung.BT_BenoetigteSaeulen.Erwerbsminderung);
            if (!person.IstBeamter()) zuZeigende.Add(BT_DiagrammErstellung.BT_BenoetigteSaeulen.Pflegeversicherung);
            List<BT_Graph> balken = erstellung.GetAlleBalken(zuZeigende,false);
            obersteGrafik.Graphen.AddRange(balken);
            obersteGrafik.BestueckeMax();

            BT_GraphObjekt untereGrafik = erstellung.GetUntereGrafik();
            expander.KindAusgabeObjekte.Add(untereGrafik);
            var zuZeigende2 = new List<BT_DiagrammErstellung.BT_BenoetigteSaeulen> { BT_DiagrammErstellung.BT_BenoetigteSaeulen.Todesfalleistung };
            List<BT_Graph> balkenUnten = erstellung.GetAlleBalken(zuZeigende2, true);
            untereGrafik.Graphen.AddRange(balkenUnten);
            untereGrafik.BestueckeMax();
            
            return ausgabeObjekte;
        }

        /// <summary>
        /// Same structure as the upper graphic of the existence chart, but with a single age
        /// column. The constructor gets an extra fourth true argument.
        /// </summary>
        private List<BT_AusgabeObjekt> ErzeugeBalkendiagrammAlter(BT_Person person)
        {
            int anzahlKinder = GetSteuerlicheKinderZuPerson(null, person.PartnerID).Count;
            var expander = new BT_ExpanderObjekt { AnzeigeText = "Leistungen - Versorgungslücken" };
            var ausgabeObjekte = new List<BT_AusgabeObjekt>();
            ausgabeObjekte.Add(expander);

            var erstellung = new BT_DiagrammErstellung(person, anzahlKinder, true, true);

            BT_GraphObjekt obersteGrafik = erstellung.GetObereGrafik(String.Empty);
            expander.KindAusgabeObjekte.Add(obersteGrafik);

            var zuZeigende = new List<BT_DiagrammErstellung.BT_BenoetigteSaeulen> { BT_DiagrammErstellung.BT_BenoetigteSaeulen.Alter};
            List<BT_Graph> balken = erstellung.GetAlleBalken(zuZeigende, true);
            obersteGrafik.Graphen.AddRange(balken);
            obersteGrafik.BestueckeMax();

            return ausgabeObjekte;
        }

        #endregion
    }
}
