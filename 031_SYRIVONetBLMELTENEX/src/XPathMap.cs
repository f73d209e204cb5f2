/*
 * Builds, once per process, a fixed tree of named XPath expressions for documents rooted at
 * allgemein:Geschaeftsvorgang. Each XPathTreeMap node holds a name, a number and a dictionary from
 * value name to expression. The static constructor runs Init_UebersTab before Map is first used.
 * That method creates every node, links it to its parent with AddChild and fills its expressions,
 * then ergaenzeManuelle adds more expressions by walking the finished tree by name. Callers reach
 * an entry as Map["Verkaufsprodukt"]["Produkt"].Eintrag["Produkt_LV"]. The namespace manager used
 * to evaluate it must know every prefix that appears here.
 */
using SYRIVO.Net.DB;

namespace SYRIVO.Net.BL.MELTENEX
{
    public class XPathMap
    {
        /// <summary>
        /// Runs once, before the first access to Map or any other static member.
        /// </summary>
        static XPathMap()
        {
            Init_UebersTab();
        }

        /// <summary>
        /// Replaced as a whole whenever Init_UebersTab runs; a reference taken earlier keeps
        /// pointing at the old tree.
        /// </summary>
        public static XPathTreeMap Map
        {
            get;
            private set;
        }



        /// <summary>
        /// Calling it again rebuilds the full tree with fresh dictionaries, so the entries from
        /// ergaenzeManuelle are added again without clashing with the earlier ones.
        /// </summary>
        public static void Init_UebersTab()
        {
            #region Map aufbauen
            // The root gets key 1 and no name or expressions; every top-level node hangs below it.
            Map = new XPathTreeMap();
            Map.Key = 1;

            XPathTreeMap verkaufsproduktKnoten = new XPathTreeMap();
            verkaufsproduktKnoten = new XPathTreeMap();
            verkaufsproduktKnoten.Bezeichnung = "Verkaufsprodukt";
            verkaufsproduktKnoten.Key = 2;
            // Keys are set by hand and nothing checks them for uniqueness; XPathTreeMap.Suche
            // returns the first node with a key in depth-first order.
            Map.AddChild(verkaufsproduktKnoten);
            verkaufsproduktKnoten.Eintrag = new XPathTreeMapEintrag();
            // Starts with "//", so it finds Verkaufsprodukt elements anywhere in the document,
            // whatever node the navigator is on.
            verkaufsproduktKnoten.Eintrag.XPathes.Add("Verkaufsprodukt", "//taa:Verkaufsprodukt");

            // Several nodes share the name "Werte"; the string indexer looks only at direct
            // children, so Map["Verkaufsprodukt"]["Werte"] and Map["VN"]["Werte"] are different
            // nodes.
            XPathTreeMap verkaufsproduktWerte = new XPathTreeMap();
            verkaufsproduktWerte = new XPathTreeMap();
            verkaufsproduktWerte.Bezeichnung = "Werte";
            verkaufsproduktWerte.Key = 7;
            verkaufsproduktKnoten.AddChild(verkaufsproduktWerte);
            verkaufsproduktWerte.Eintrag = new XPathTreeMapEintrag();
            // A value beginning with a single "/" is an absolute path from the document root when
            // evaluated on its own. Joined to the parent expression "//taa:Verkaufsprodukt", it
            // reads "//taa:Verkaufsprodukt/taa:Beitrag/taa:Betrag".
            verkaufsproduktWerte.Eintrag.XPathes.Add("Beitrag", "/taa:Beitrag/taa:Betrag");
            // Picks the Betrag of the Beitrag whose Zahlungsweise equals the
            // GewuenschteZahlungsweise and whose ArtID, typed daten:STE_BeitragBasis, is '01'.
            // Both sides of the first test are node-sets, so the test holds if any pair of values
            // is equal.
            verkaufsproduktWerte.Eintrag.XPathes.Add("BeitragGemZahlweise", "/allgemein:Geschaeftsvorgang/taa:Verkaufsprodukt/taa:Beitrag[taa:Zahlungsweise=/allgemein:Geschaeftsvorgang/taa:Verkaufsprodukt/taa:GewuenschteZahlungsweise and taa:ArtID[@xsi:type='daten:STE_BeitragBasis']='01']/taa:Betrag");
            verkaufsproduktWerte.Eintrag.XPathes.Add("Beginn","/taa:Beginn");
            // Only a Bezugsrecht with AGAnteil 'true' and Leistungsfall 'Erlebensfall' yields its
            // UnwiderruflichesBezugsrecht; both text comparisons are exact and case-sensitive.
            verkaufsproduktWerte.Eintrag.XPathes.Add("Bezugsrecht", "/taa:Bezugsrecht[allgemein:Erweiterung/nvgtaa:AGAnteil='true' and (taa:Leistungsfall='Erlebensfall')]/taa:UnwiderruflichesBezugsrecht");

            XPathTreeMap produktKnoten = new XPathTreeMap();
            produktKnoten = new XPathTreeMap();
            produktKnoten.Bezeichnung = "Produkt";
            produktKnoten.Key = 9;
            verkaufsproduktKnoten.AddChild(produktKnoten);
            produktKnoten.Eintrag = new XPathTreeMapEintrag();
            produktKnoten.Eintrag.XPathes.Add("Produkt", "/taa:Produkt");
            // The xsi:type test compares the attribute's text, so it depends on the document
            // writing the prefix as "kranken"; a document that binds the same namespace to another
            // prefix does not match.
            produktKnoten.Eintrag.XPathes.Add("Produkt_KV", "//taa:Verkaufsprodukt/taa:Produkt[@xsi:type='kranken:CT_KrankenProdukt']");
            // "{0}" must be filled in before selecting, for example with String.Format and a
            // PartnerID. Left unfilled, it compares against the literal text "{0}".
            produktKnoten.Eintrag.XPathes.Add("Produkt_zumPartnerKV", "//taa:Verkaufsprodukt/taa:Produkt[@xsi:type='kranken:CT_KrankenProdukt' and (kranken:VersichertePerson/partner:PartnerID='{0}')]");
            produktKnoten.Eintrag.XPathes.Add("Produkt_zurPartnerGruppeKV", "//taa:Verkaufsprodukt/taa:Produkt[@xsi:type='kranken:CT_KrankenProdukt' and (allgemein:Erweiterung/nvgkranken:VersichertePersonenGruppe/nvgpartner:PersonengruppenID='{0}')]");
            produktKnoten.Eintrag.XPathes.Add("Produkt_LV", "//taa:Verkaufsprodukt/taa:Produkt[@xsi:type='leben:CT_Produkt']");
            produktKnoten.Eintrag.XPathes.Add("Produkt_zumPartnerLV", "//taa:Verkaufsprodukt/taa:Produkt[@xsi:type='leben:CT_Produkt' and (taa:Elementarprodukt/leben:VersichertePerson/partner:PartnerID='{0}')]");

            XPathTreeMap produktWerteKnoten = new XPathTreeMap();
            produktWerteKnoten = new XPathTreeMap();
            produktWerteKnoten.Bezeichnung = "ProduktWerte";
            produktWerteKnoten.Key = 10;
            produktKnoten.AddChild(produktWerteKnoten);
            produktWerteKnoten.Eintrag = new XPathTreeMapEintrag();
            produktWerteKnoten.Eintrag.XPathes.Add("Beginn", "/taa:Beginn");
            // Paths without a leading slash are relative and match only when the navigator stands
            // on the element that has these children.
            produktWerteKnoten.Eintrag.XPathes.Add("Dauer", "taa:Dauer/taa:LaufzeitJahre");
            produktWerteKnoten.Eintrag.XPathes.Add("Beitrag", "taa:Beitrag/taa:Betrag");
            produktWerteKnoten.Eintrag.XPathes.Add("ProduktBeitragsdepot", "/allgemein:Erweiterung/nvgleben:Beitragsdepot");
            produktWerteKnoten.Eintrag.XPathes.Add("FirmenProduktAttribut", "/allgemein:Erweiterung/nvgleben:FirmenProdukt/nvgleben:FirmenProduktAttribut");
            // Starts with "//", so it finds the BU Staffel in every Elementarprodukt of the
            // document, not just in the current product.
            produktWerteKnoten.Eintrag.XPathes.Add("BUStaffel", "//taa:Elementarprodukt/leben:Staffel[@xsi:type='daten:ST_BUStaffel']");

            XPathTreeMap elementarproduktKnoten = new XPathTreeMap();
            elementarproduktKnoten = new XPathTreeMap();
            elementarproduktKnoten.Bezeichnung = "Elementarprodukt";
            elementarproduktKnoten.Key = 11;
            produktKnoten.AddChild(elementarproduktKnoten);
            elementarproduktKnoten.Eintrag = new XPathTreeMapEintrag();
            elementarproduktKnoten.Eintrag.XPathes.Add("Elementarprodukt", "/taa:Elementarprodukt");
            // The predicate keeps Elementarprodukt elements that have a leben:VersichertePerson
            // child; the next entry does the same for leben:MitversichertePerson.
            elementarproduktKnoten.Eintrag.XPathes.Add("Elementarprodukte_zurVP1", "//taa:Verkaufsprodukt/taa:Produkt[@xsi:type='leben:CT_Produkt']/taa:Elementarprodukt[leben:VersichertePerson]");
            elementarproduktKnoten.Eintrag.XPathes.Add("Elementarprodukte_zurVP2", "//taa:Verkaufsprodukt/taa:Produkt[@xsi:type='leben:CT_Produkt']/taa:Elementarprodukt[leben:MitversichertePerson]");
            elementarproduktKnoten.Eintrag.XPathes.Add("ElementarproduktBUVP1", "//taa:Verkaufsprodukt/taa:Produkt[@xsi:type='leben:CT_Produkt']/taa:Elementarprodukt[leben:VersichertePerson and @xsi:type=\"leben:CT_ZulagenRente\"]");


            // This node gets no Key, so it keeps 0, and Suche(0) from the root returns it.
            XPathTreeMap firmenproduktKnoten = new XPathTreeMap();
            firmenproduktKnoten.Bezeichnung = "Firmenprodukt";
            produktKnoten.AddChild(firmenproduktKnoten);
            firmenproduktKnoten.Eintrag = new XPathTreeMapEintrag();
            firmenproduktKnoten.Eintrag.XPathes.Add("Firmenprodukt", "/allgemein:Erweiterung/nvgleben:FirmenProdukt");


            // All these paths are relative, so they find something only when the navigator stands
            // on an element with these children, such as an Elementarprodukt.
            XPathTreeMap elementarproduktWerteKnoten = new XPathTreeMap();
            elementarproduktWerteKnoten = new XPathTreeMap();
            elementarproduktWerteKnoten.Bezeichnung = "Werte";
            elementarproduktWerteKnoten.Key = 12;
            elementarproduktKnoten.AddChild(elementarproduktWerteKnoten);
            elementarproduktWerteKnoten.Eintrag = new XPathTreeMapEintrag();
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("TarifID_KV", "kranken:TarifID");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Beginn", "taa:Beginn");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("IstHauptVersicherungLV", "leben:IstHauptversicherung");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("BeitragszahlungsDauer", "taa:Beitrag/taa:Dauer/taa:LaufzeitJahre");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("ProduktAttribute", "leben:Produktattribut");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Hochrechnungszins", "leben:Hochrechnungszins");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("PartnerID", "leben:VersichertePerson/partner:PartnerID");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("UeberschussNachLeistung", "leben:UeberschussverwendungNachLeistung");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("UeberschussVorLeistung", "leben:UeberschussverwendungVorLeistung");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("TKZ", "allgemein:Erweiterung/nvgtaa:TKZ");
            // The two GarantierteRente entries differ only in the Auszahlungsweise code they
            // require; text() compares the exact text, so surrounding whitespace in the document
            // prevents a match.
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("GarantierteRenteMtl", "taa:VersicherungssummeOderLeistung[taa:ArtID/text()='GarantierteRente' and taa:Auszahlungsweise/text()='8']/taa:Wert");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("GarantierteRente", "taa:VersicherungssummeOderLeistung[taa:ArtID/text()='GarantierteRente' and taa:Auszahlungsweise/text()='1']/taa:Wert");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Versicherungssumme", "taa:VersicherungssummeOderLeistung[taa:ArtID/text()='Versicherungssumme' and taa:Auszahlungsweise/text()='6']/taa:Wert");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Beitragssumme", "taa:VersicherungssummeOderLeistung[taa:ArtID/text()='Beitragssumme']/taa:Wert");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Bezeichnung", "taa:Bezeichnung");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("DynamikArt", "taa:Dynamik/taa:ArtID");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Dauer", "taa:Dauer/taa:LaufzeitJahre");
            // Ending in text() selects the text node; when the element has a single text child,
            // GetWert returns the same string either way.
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Fondsmanagement", "taa:FondsPortfolio/taa:Portfoliomanagement/text()");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("BUStaffel", "leben:Staffel");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Produktgruppe", "leben:Produktgruppe/text()");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Dienstunfaehigkeit", "allgemein:Erweiterung/nvgleben:Dienstunfaehigkeit/text()");
            // The space before the predicate is allowed in XPath and does not change what matches.
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("BuArt", "leben:Art [@xsi:type='daten:STE_UnfaehigkeitsZusatzArtBasis']/text()");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("FairFirstPolice", "allgemein:Erweiterung/nvgleben:FairFirstPolice/text()");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("KombiKTBU", "allgemein:Erweiterung/nvgleben:KombiKTBU");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Rollstuhlklausel", "allgemein:Erweiterung/nvgleben:Rollstuhlklausel");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Soldatenklausel", "allgemein:Erweiterung/nvgleben:Soldatenklausel");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("TrixiJN", "allgemein:Erweiterung/nvgleben:TrixiJN");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Tarifgeneration", "taa:Tarifgeneration");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("ErweiterungSubstitutiv", "allgemein:Erweiterung/nvgtaa:Substitutiv");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Anwartschaft", "kranken:AnwartschaftID");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("Karenz", "allgemein:Erweiterung/nvgkranken:Karenzzeit/allgemein:Erweiterung/nvgtaa:LaufzeitTage");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("ErstattungssatzAmbulant", "allgemein:Erweiterung/nvgkranken:ErstattungsprozentsatzAmbulant");
            elementarproduktWerteKnoten.Eintrag.XPathes.Add("ErstattungssatzStationaer", "allgemein:Erweiterung/nvgkranken:ErstattungsprozentsatzStationaer");

            XPathTreeMap fondsPortfolioKnoten = new XPathTreeMap();
            fondsPortfolioKnoten = new XPathTreeMap();
            fondsPortfolioKnoten.Bezeichnung = "FondsPortfolio";
            fondsPortfolioKnoten.Key = 17;
            elementarproduktKnoten.AddChild(fondsPortfolioKnoten);
            fondsPortfolioKnoten.Eintrag = new XPathTreeMapEintrag();
            // taa:FondsPortfolio is relative, so it matches only from an element that has a
            // FondsPortfolio child.
            fondsPortfolioKnoten.Eintrag.XPathes.Add("FondsPortfolio", "taa:FondsPortfolio");

            XPathTreeMap fondsPortfolioWerteKnoten = new XPathTreeMap();
            fondsPortfolioWerteKnoten = new XPathTreeMap();
            fondsPortfolioWerteKnoten.Bezeichnung = "FondsPortfolioWerte";
            // Key 18 is also given to PersonenGruppen below. Verkaufsprodukt is the root's first
            // child, so a depth-first Suche(18) from the root reaches this node first.
            fondsPortfolioWerteKnoten.Key = 18;
            fondsPortfolioKnoten.AddChild(fondsPortfolioWerteKnoten);
            fondsPortfolioWerteKnoten.Eintrag = new XPathTreeMapEintrag();
            fondsPortfolioWerteKnoten.Eintrag.XPathes.Add("Fondsnummer", "taa:FondsAnteil/allgemein:Erweiterung/nvgtaa:Fondsnummer");
            fondsPortfolioWerteKnoten.Eintrag.XPathes.Add("Depotnummer", "allgemein:Erweiterung/nvgtaa:Depotnummer");
            fondsPortfolioWerteKnoten.Eintrag.XPathes.Add("FondsBezeichnung", "allgemein:Erweiterung/nvgtaa:Bezeichnung");
            fondsPortfolioWerteKnoten.Eintrag.XPathes.Add("WKN", "taa:FondsAnteil/allgemein:Erweiterung/nvgtaa:WKN");

            XPathTreeMap partnerKnoten = new XPathTreeMap();
            partnerKnoten = new XPathTreeMap();
            partnerKnoten.Bezeichnung = "Partner";
            partnerKnoten.Key = 3;
            Map.AddChild(partnerKnoten);
            partnerKnoten.Eintrag = new XPathTreeMapEintrag();
            partnerKnoten.Eintrag.XPathes.Add("Partner", "//taa:Partner");
            // Node-set comparison is true if this PartnerID equals any VersichertePerson
            // PartnerID. So if two products insure partners A and B, VP_1 returns both partner
            // elements.
            partnerKnoten.Eintrag.XPathes.Add("VP_1", "//taa:Partner[partner:PartnerID=//taa:Verkaufsprodukt/taa:Produkt//leben:VersichertePerson/partner:PartnerID]");
            partnerKnoten.Eintrag.XPathes.Add("VP_2", "//taa:Partner[partner:PartnerID=//taa:Verkaufsprodukt/taa:Produkt//leben:MitversichertePerson/partner:PartnerID]");
            // VN picks the partner whose ID appears under a Versicherungsnehmer; the separate VN
            // node further down selects the Versicherungsnehmer element itself.
            partnerKnoten.Eintrag.XPathes.Add("VN", "//taa:Partner[partner:PartnerID=//taa:Versicherungsnehmer/partner:PartnerID]");

            XPathTreeMap partnerWerteKnoten = new XPathTreeMap();
            partnerWerteKnoten = new XPathTreeMap();
            partnerWerteKnoten.Bezeichnung = "PartnerWerte";
            partnerWerteKnoten.Key = 8;
            partnerKnoten.AddChild(partnerWerteKnoten);
            partnerWerteKnoten.Eintrag = new XPathTreeMapEintrag();
            // These relative paths read children of a taa:Partner element, so the navigator must
            // stand on one, such as a node returned by the VP_1 expression.
            partnerWerteKnoten.Eintrag.XPathes.Add("PartnerID", "partner:PartnerID");
            partnerWerteKnoten.Eintrag.XPathes.Add("Geburtsdatum", "partner:Geburtsdatum");
            partnerWerteKnoten.Eintrag.XPathes.Add("Name", "partner:Name");
            partnerWerteKnoten.Eintrag.XPathes.Add("Vorname", "partner:Vorname");
            partnerWerteKnoten.Eintrag.XPathes.Add("StaatsAngehoerigkeit", "partner:Staatsangehoerigkeit");
            partnerWerteKnoten.Eintrag.XPathes.Add("Berufschluessel", "partner:Berufstaetigkeit/partner:Berufsschluessel");
            partnerWerteKnoten.Eintrag.XPathes.Add("BerufeKlauselSchluessel", "partner:Berufstaetigkeit/allgemein:Erweiterung/nvgpartner:Berufeklausel");


            XPathTreeMap checkerKnoten = new XPathTreeMap();
            checkerKnoten = new XPathTreeMap();
            // Checker expressions serve as tests: a non-empty result, as reported by
            // XPathExtensions.Exists, means the document contains such an element.
            checkerKnoten.Bezeichnung = "Checker";
            checkerKnoten.Key = 6;
            Map.AddChild(checkerKnoten);
            checkerKnoten.Eintrag= new XPathTreeMapEintrag();
            checkerKnoten.Eintrag.XPathes.Add("IsKranken", "//taa:Produkt[starts-with(@xsi:type,\"kranken\")]");
            checkerKnoten.Eintrag.XPathes.Add("IsLeben", "//taa:Produkt[starts-with(@xsi:type,\"leben\")]");
            // Without a prefix, Produkt matches only elements in no namespace, so this finds
            // Produkt elements that IsLeben, which needs the taa namespace, does not.
            checkerKnoten.Eintrag.XPathes.Add("IsLeben2", "//Produkt[starts-with(@xsi:type,\"leben\")]");

            XPathTreeMap vermittlerKnoten = new XPathTreeMap();
            vermittlerKnoten = new XPathTreeMap();
            vermittlerKnoten.Bezeichnung = "Vermittler";
            vermittlerKnoten.Key = 13;
            Map.AddChild(vermittlerKnoten);
            vermittlerKnoten.Eintrag = new XPathTreeMapEintrag();
            vermittlerKnoten.Eintrag.XPathes.Add("Vermittler", "//taa:Vermittler");

            XPathTreeMap vermittlerWerteKnoten = new XPathTreeMap();
            vermittlerWerteKnoten = new XPathTreeMap();
            vermittlerWerteKnoten.Bezeichnung = "Werte";
            vermittlerWerteKnoten.Key = 14;
            vermittlerKnoten.AddChild(vermittlerWerteKnoten);
            vermittlerWerteKnoten.Eintrag = new XPathTreeMapEintrag();
            vermittlerWerteKnoten.Eintrag.XPathes.Add("VermittlernNr", "allgemein:VermittlernummerVU");

            XPathTreeMap versicherungsnehmerKnoten = new XPathTreeMap();
            versicherungsnehmerKnoten = new XPathTreeMap();
            versicherungsnehmerKnoten.Bezeichnung = "VN";
            versicherungsnehmerKnoten.Key = 15;
            Map.AddChild(versicherungsnehmerKnoten);
            versicherungsnehmerKnoten.Eintrag = new XPathTreeMapEintrag();
            versicherungsnehmerKnoten.Eintrag.XPathes.Add("VN", "//taa:Versicherungsnehmer");

            XPathTreeMap vnWerteKnoten = new XPathTreeMap();
            vnWerteKnoten = new XPathTreeMap();
            vnWerteKnoten.Bezeichnung = "Werte";
            vnWerteKnoten.Key = 16;
            versicherungsnehmerKnoten.AddChild(vnWerteKnoten);
            vnWerteKnoten.Eintrag = new XPathTreeMapEintrag();
            vnWerteKnoten.Eintrag.XPathes.Add("PartnerID", "partner:PartnerID");
            vnWerteKnoten.Eintrag.XPathes.Add("Geburtsdatum", "partner:Geburtsdatum");

            XPathTreeMap personenGruppenKnoten = new XPathTreeMap();
            // Map[18] checks only direct children and so returns this node, while Suche(18)
            // returns FondsPortfolioWerte; look this node up by name or with the indexer.
            personenGruppenKnoten.Bezeichnung = "PersonenGruppen";
            personenGruppenKnoten.Key = 18;
            Map.AddChild(personenGruppenKnoten);
            personenGruppenKnoten.Eintrag = new XPathTreeMapEintrag();
            personenGruppenKnoten.Eintrag.XPathes.Add("PersonenGruppen", "//allgemein:Erweiterung/nvgtaa:Personengruppen");

            XPathTreeMap pgWerteKnoten = new XPathTreeMap();
            pgWerteKnoten.Bezeichnung = "Werte";
            pgWerteKnoten.Key = 19;
            personenGruppenKnoten.AddChild(pgWerteKnoten);
            pgWerteKnoten.Eintrag = new XPathTreeMapEintrag();
            pgWerteKnoten.Eintrag.XPathes.Add("PersonenGruppenID", "nvgpartner:PersonengruppenID");

            // Must run last, because it reaches nodes by name through the string indexer, which
            // throws if a named node is not yet in the tree.
            ergaenzeManuelle();
            #endregion
        }

        /// <summary>
        /// Adding a name that a node's dictionary already holds throws ArgumentException, so each
        /// name here must differ from those set in Init_UebersTab for the same node.
        /// </summary>
        private static void ergaenzeManuelle()
        {
            Map["Checker"].Eintrag.XPathes.Add("IsSHU", "//taa:Produkt[contains(@xsi:type,\"komposit:CT_SUHVersicherung\")]");
            // Goes from a life product up to its parent and back down to a health product, so it
            // matches only when both kinds sit under the same parent element.
            Map["Checker"].Eintrag.XPathes.Add("KombiLvKv", "//taa:Produkt[contains(@xsi:type,\"leben:CT_Produkt\")]/../taa:Produkt[contains(@xsi:type,\"kranken:CT_KrankenProdukt\")]");
            Map["Checker"].Eintrag.XPathes.Add("IsBKV", "//allgemein:Geschaeftsvorgang/allgemein:Erweiterung/nvgallg:Modulname[text()='KV_Betriebliche']");
            // text()=01 compares as numbers, so "1", "01" and "1.0" all match, and text that is
            // not a number never does.
            Map["Checker"].Eintrag.XPathes.Add("IsFondsgebunden", "/allgemein:Geschaeftsvorgang/taa:Verkaufsprodukt/taa:Produkt[contains(@xsi:type,\"leben:CT_Produkt\")]/taa:Elementarprodukt/leben:Produktattribut[text()=01]");
            Map["Verkaufsprodukt"]["Produkt"].Eintrag.XPathes.Add("Produkt_SHU", "//taa:Produkt[contains(@xsi:type,\"komposit:CT_SUHVersicherung\")]");
            Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["FondsPortfolio"]["FondsPortfolioWerte"].Eintrag.XPathes.Add("Management", "taa:Portfoliomanagement");
            // [text()>0] is numeric too: non-numeric text becomes NaN and fails, so only a
            // positive number keeps the element.
            Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["FondsPortfolio"]["FondsPortfolioWerte"].Eintrag.XPathes.Add("Hoechststandsicherung", "allgemein:Erweiterung/nvgtaa:Hoechststandsicherung[text()>0]");
            Map["Verkaufsprodukt"]["Produkt"]["Elementarprodukt"]["FondsPortfolio"]["FondsPortfolioWerte"].Eintrag.XPathes.Add("Rebalancing", "allgemein:Erweiterung/nvgtaa:Rebalancing");
            // Starts with "//", so it searches the whole document rather than the current product.
            Map["Verkaufsprodukt"]["Produkt"]["ProduktWerte"].Eintrag.XPathes.Add("Durchführungsweg", "//leben:Durchfuehrungsweg");
            Map["Verkaufsprodukt"]["Produkt"]["ProduktWerte"].Eintrag.XPathes.Add("Finanzierungsform", "//leben:Finanzierungsform");
            Map["Verkaufsprodukt"].Eintrag.XPathes.Add("Erstelldatum", "//allgemein:Erstelldatum");
            Map["Verkaufsprodukt"].Eintrag.XPathes.Add("Kombi_KV", "//nvgleben:Kombi_KV");
        }
    }
}
