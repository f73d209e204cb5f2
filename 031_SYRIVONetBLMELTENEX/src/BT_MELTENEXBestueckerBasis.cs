using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using System.Xml;
using System.Globalization;

using SYRIVO.MELTENEX;
using static SYRIVO.MELTENEX.Enumerationen;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.MELTENEX
{
    /// <summary>
    /// Abstrakte Basisklasse für alle Bestückeraufgaben der MELTENEX-Schnittstelle
    /// </summary>
    abstract public class BT_MELTENEXBestueckerBasis
    {
        /// <summary>
        /// A fixed culture keeps number formatting in derived fillers independent of the thread
        /// culture.
        /// </summary>
        protected CultureInfo culture = new CultureInfo("en-US");

    }

    /// <summary>
    /// Für den Fall, daß beim Bestücken fehlerhafte Daten erkannt werden, wie z.B. die Documentid bezieht sich
    /// auf einen Druck, der in diesem Kontext nicht erzeugt werden kann, z.B. LebenAllgemeinen beim Kranken.
    /// Solche Exceptions müssen erkannt werden, damit ein genauerer ErrorCode ermittelt werden kann  siehe hierzu
    /// MeltenexError.cs
    /// </summary>
    [Serializable]
    public class BT_MELTENEXBestueckerException : Exception
    {
        public BT_MELTENEXBestueckerException()
        {
        }

        public BT_MELTENEXBestueckerException(string _nachricht)
            : base(_nachricht)
        {
        }

        public BT_MELTENEXBestueckerException(string _nachricht, Exception _innerException)
            : base(_nachricht, _innerException)
        {
        }

        /// <summary>
        /// Lets the exception be deserialized, which [Serializable] exceptions need.
        /// </summary>
        public BT_MELTENEXBestueckerException(System.Runtime.Serialization.SerializationInfo info,
           System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

    }

    /// <summary>
    /// Erzeugt für die Bestückeraufgabe die Liste der nötigen Bestückungsobjekte
    /// </summary>
    public static class BT_MELTENEXBestueckerFactory
    {
        /// <summary>
        /// Die Objekte, die die Daten in das EVNENEX-File mit Hilfe der in der XpathMappingDatei angegebenen Pfade einfügen
        /// </summary>
        /// <param name="xpn">Navigator auf das zu bestückende Dokument</param>
        /// <returns>Liste von speziellen Bestückerobjekten</returns>
        public static IEnumerable<IAVBBestuecker> ErzeugeMELTENEXBestuecker(XPathNavigator xpn)
        {
            List<IAVBBestuecker> bList = new List<IAVBBestuecker>();
            // The basic-data filler is always added first. Bestuecke throws if no basic data was
            // filled.
            bList.Add(new BT_MELTENEXGrundDatenBestuecker()); // z.B. Identifier (JobId + prodId)
            if (xpn.Exists(XPathMap.Map["Checker"].Eintrag["IsKranken"]))
            {
                bList.Add(new BT_AVBKVBestuecker());
            }

            // Both life markers lead to the same filler, and the else-if adds it at most once.
            if (xpn.Exists(XPathMap.Map["Checker"].Eintrag["IsLeben"]))
            {
                bList.Add(new BT_AVBLVBestuecker());
            }
            else if (xpn.Exists(XPathMap.Map["Checker"].Eintrag["IsLeben2"]))
            {
                bList.Add(new BT_AVBLVBestuecker());
            }

            if (xpn.Exists(XPathMap.Map["Checker"].Eintrag["IsSHU"]))
            {
                bList.Add(new BT_AVBSHUBestuecker());
            }

            return bList;
        }
    }

    /// <summary>
    /// Bestückeraufgaben das angebotene MELTENEXProduct wird alle Elemente außer das wählte Product mit Hilfe 
    /// eines Xpath-Ausdrucks aus dem XML-Baum entfernt
    /// </summary>
    public class BT_MELTENEXBestueckerProxy : BT_MELTENEXBestueckerBasis
    {
        private XPathNavigator m_xpn;
   
        public BT_MELTENEXBestueckerProxy(string _biProXml, String productId)
        {
            XmlDocument xDoc = new XmlDocument();
            // Without a resolver, external DTDs and entities referenced by the XML are not loaded.
            xDoc.XmlResolver = null;
            xDoc.LoadXml(_biProXml);
            XmlNamespaceManager nspm = BT_XmlNamensraumPraefixMapping.LiefereStandardMapping();
            m_xpn = xDoc.CreateNavigator();
            m_xpn.SetNspm(nspm);
            // The product ID is inserted between double quotes and compared for equality, so
            // only a product whose ID equals productId counts as chosen.
            string restExprssion = string.Format(@"//taa:Produkt [not(allgemein:Erweiterung/nvgtaa:ID=""{0}"")]", productId); 
            string selfExprssion = string.Format(@"//taa:Produkt [(allgemein:Erweiterung/nvgtaa:ID=""{0}"")]", productId); 
            
            XPathNodeIterator proNI = m_xpn.Select(selfExprssion, nspm);
            // Only the first chosen product is read; its xsi:type decides which other products
            // survive.
            proNI.MoveNext();
            string type = proNI.Current.GetWert("@xsi:type");

            XPathNodeIterator restExpn = m_xpn.Select(restExprssion, nspm); // alle die von anderem Typen sind müssen gelöscht werden
            if (restExpn.Count > 0)
            {
                for (int i = 0; i < restExpn.Count; i++)
                {
                    restExpn.MoveNext();
                    // If the chosen product is a kranken:CT_KrankenProdukt, other products of that
                    // same type are kept. In every other case, all other products are deleted.
                    if (!type.Equals("kranken:CT_KrankenProdukt") || (type.Equals("kranken:CT_KrankenProdukt") && !(restExpn.Current.GetWert("@xsi:type")).Equals(type)))
                    {
                        restExpn.Current.DeleteSelf();
                        i = -1;
                        // Deleting changes the tree, so the selection is rebuilt from the start.
                        // Resetting i restarts the count together with the new selection.
                        restExpn = m_xpn.Select(restExprssion, nspm);
                    }
                }
            }
        }

         /// <summary>
        /// die Kernfunktionalität alle Bestückeraufgaben für eine Kundenanforderung, die Methode verwendet alle 
        /// BT_Bestücker-Klassen um an den pro-Dokumente die Kundenanforderungen einzutragen.
        /// </summary>
        /// <param name="_dokumentID">Ids der Dokumente</param>
        /// <param name="isEinzelanforderung">ob zusätzlich Einzelanforderungen erzeugt werden</param>
        /// <returns>die bestückten Anfragedaten</returns>
        public AnfrageDaten Bestuecke(string [] _dokumentID,  bool isEinzelanforderung)
        {
            IEnumerable<IAVBBestuecker> bList = BT_MELTENEXBestueckerFactory.ErzeugeMELTENEXBestuecker(m_xpn);

            // Only one order is filled, so only GrundDatenArray[0] is used below.
            AnfrageDaten anfrage = new AnfrageDaten(1); // bestücke gerade einen Auftrag 
            
            foreach (IAVBBestuecker bst in bList)
            {
                bst.Bestuecke(m_xpn, anfrage);
            }
            // ich bestücke die Anforderungen zu den Gruppe
                DokumentGruppe[] dokGruppen= 
                _dokumentID.Select(dokId => BT_DokumentIDZuDokumentGruppenKonverter.GetDokumentGruppe(dokId)).ToArray();
                
                if (anfrage.GrundDatenArray[0] == null)
                {
                    Log4BT.Warnung(BT_LogBereich.BELEG, Strings.Exception_FehlerBeimBestueckenKeinBestuecker);
                    throw new BT_MELTENEXBestueckerException(Strings.Exception_FehlerBeimBestueckenKeinBestuecker);
                }
                // BEWEGUNG and ABKOMMEN are never requested as print items. Duplicate IDs give
                // duplicate items, and an empty ID array gives an empty request list.
                anfrage.GrundDatenArray[0].Drst_Anforderungen = dokGruppen.Where(dokGruppe => dokGruppe != DokumentGruppe.BEWEGUNG && dokGruppe != DokumentGruppe.ABKOMMEN).Select(dokGruppe => new Druckstueck() { Gruppe = (int)dokGruppe }).ToArray();
                if (isEinzelanforderung)
                {
                    EinzelAnforderungsBuilder builder = new EinzelAnforderungsBuilder() { SourceNavigator = m_xpn, Druckstuecke = anfrage.GrundDatenArray[0].Drst_Anforderungen };
                    // Individual requests come after the group requests. The builder sees the
                    // already filtered list.
                    anfrage.GrundDatenArray[0].Drst_Anforderungen = anfrage.GrundDatenArray[0].Drst_Anforderungen.Concat(builder.Build()).ToArray();
                }
                    
            return anfrage;
        }

       
    }
}
