namespace SYRIVO.Net.BL.MELTENEX.Konverter
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.XPath;
    using SYRIVO.MELTENEX;

    /// <summary>
    /// Konvertiert die Beitragsentwicklung (nvgkranken:Beitragsentwicklung) und die Kosten
    /// (taa:Kondition) eines Krankenprodukts einer versicherten Person in die MELTENEX-Strukturen.
    /// </summary>
    public class KvBeitragsEntwicklungsKonverter
    {
        private readonly C_Person m_person;
        private readonly int m_personIndex;

        /// <param name="_person">die versicherte Person</param>
        /// <param name="_personIndex">Nummer der versicherten Person (ab 1)</param>
        /// <param name="_beitragsEntwicklungsIterator">die Knoten nvgkranken:Beitragsentwicklung des Produkts</param>
        public KvBeitragsEntwicklungsKonverter(C_Person _person, int _personIndex, XPathNodeIterator _beitragsEntwicklungsIterator)
        {
            m_person = _person;
            m_personIndex = _personIndex;
            beitragsEntwicklungsIterator = _beitragsEntwicklungsIterator;
        }

        /// <summary>
        /// Die Knoten, die konvertiert werden: Beitragsentwicklungen für KonvertiereBeitragsEntw,
        /// Konditionen für KonvertiereKostenEntw.
        /// </summary>
        public XPathNodeIterator beitragsEntwicklungsIterator { get; set; }

        /// <summary>
        /// Beitragsentwicklungen mit Referenztarifentwicklung = true bilden die Referenztabelle, alle
        /// anderen die Tariftabelle. Je Jahr (taa:Dauer/taa:LaufzeitJahre) entsteht eine Zeile mit den
        /// Beträgen aller Beiträge dieses Jahres. Ohne Beitragsentwicklung wird null geliefert.
        /// </summary>
        public BeitragsentwicklungDaten KonvertiereBeitragsEntw()
        {
            var tarif = new List<XPathNavigator>();
            var referenz = new List<XPathNavigator>();
            XPathNodeIterator it = beitragsEntwicklungsIterator.Clone();
            while (it.MoveNext())
            {
                XPathNavigator entwicklung = it.Current.Clone();
                if (entwicklung.GetWertAlsBool("nvgkranken:Referenztarifentwicklung"))
                    referenz.Add(entwicklung);
                else
                    tarif.Add(entwicklung);
            }

            if (tarif.Count + referenz.Count == 0)
                return null;

            return new BeitragsentwicklungDaten
                       {
                           VersichertePerson = m_person.Name_Gesamt,
                           ZurPersonID = m_personIndex,
                           Tariftabelle = erzeugeTabelle(tarif),
                           Referenztabelle = erzeugeTabelle(referenz)
                       };
        }

        /// <summary>
        /// Summiert die Werte der Konditionen EinmaligeKosten, LaufendeKosten und Verwaltungskosten.
        /// </summary>
        public KostenentwicklungDaten KonvertiereKostenEntw()
        {
            var daten = new KostenentwicklungDaten { VersichertePerson = m_person.Name_Gesamt, ZurPersonID = m_personIndex };
            XPathNodeIterator it = beitragsEntwicklungsIterator.Clone();
            while (it.MoveNext())
            {
                decimal wert = liesBetrag(it.Current, "taa:Wert");
                switch (it.Current.GetWert("taa:ArtID"))
                {
                    case "EinmaligeKosten":
                        daten.Einmalig += wert;
                        break;
                    case "LaufendeKosten":
                        daten.Laufend += wert;
                        break;
                    case "Verwaltungskosten":
                        daten.Verwaltung += wert;
                        break;
                }
            }

            return daten;
        }

        private static BeitragsentwicklungTabelle erzeugeTabelle(List<XPathNavigator> _entwicklungen)
        {
            var jahre = new List<int>();
            var beitraege = new Dictionary<int, List<decimal>>();
            foreach (XPathNavigator entwicklung in _entwicklungen)
            {
                XPathNodeIterator beitragIt = entwicklung.GetNodes("nvgkranken:Beitrag");
                while (beitragIt.MoveNext())
                {
                    int jahr;
                    int.TryParse(beitragIt.Current.GetWert("taa:Dauer/taa:LaufzeitJahre"), NumberStyles.Integer, CultureInfo.InvariantCulture, out jahr);
                    if (!beitraege.ContainsKey(jahr))
                    {
                        jahre.Add(jahr);
                        beitraege[jahr] = new List<decimal>();
                    }

                    beitraege[jahr].Add(liesBetrag(beitragIt.Current, "taa:Betrag"));
                }
            }

            return new BeitragsentwicklungTabelle
                       {
                           Tarifkombination = string.Join(", ", _entwicklungen.Select(e => e.GetWert("nvgkranken:Tarifstring")).Where(s => s != string.Empty).Distinct()),
                           BeitragsJahr = jahre.Select(j => new BeitragsentwicklungTabelleBaustein { Jahr = j, Beitrag = beitraege[j].ToArray() }).ToArray()
                       };
        }

        private static decimal liesBetrag(XPathNavigator _navi, string _pfad)
        {
            decimal betrag;
            decimal.TryParse(_navi.GetWert(_pfad), NumberStyles.Number, CultureInfo.InvariantCulture, out betrag);
            return betrag;
        }
    }
}
