/*
 * Handles the exchange with the NormRisk checking system and tidies the application data around
 * it. Requests are serialized to XML, passed as a string to BT_BLNormRisk.Xml_Aufruf, and the
 * reply is deserialized into a Result; Clone copies a request the same way. Questions not marked
 * "neuErzeugt" are dropped from an element list together with their answer outline points and
 * matching substitute entries. Helpers also build slash-separated address strings and
 * comma-separated tariff lists from the current application (TAA).
 */
using SYRIVO.Net.BL.AntragKranken.NormRisk;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Kranken;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.AntragKranken
{
    public partial class BT_BLAntragKranken : SYRIVO.Net.BL.Antrag.BT_BLAntrag
    {
        /// <summary>
        /// Drops each simple question not marked "neuErzeugt", plus the outline points directly
        /// after it, and may remove entries from the "Anlagen zum Antrag" complex or the whole
        /// complex.
        /// </summary>
        private void HerauswerfenVeralteterFragen(ref BT_List<BT_Element> _elementListe, ref List<BT_Fragenkomplex> _fragenKomplexListe)
        {
            // Elements are collected here and removed only after the loop, so the list being
            // enumerated is not changed while it runs.
            List<BT_Element> loeschListe = new List<BT_Element>();
            int indexZaehler = -1;
            foreach (BT_Element element in _elementListe)
            {
                indexZaehler++;

                if (element is BT_EinfacheFrage)
                {
                    if (element.LiefereTechnischeInfo("neuErzeugt") != null)
                    { // Frage von BL neu erzeugt
                        // Clearing the marker means a later run of this method drops this question
                        // unless it is marked again.
                        element.RemoveTechnischeInfo("neuErzeugt");
                        continue;
                    }

                    BT_EinfacheFrage frage = element as BT_EinfacheFrage;
                    loeschListe.Add(frage);

                    // Scans forward only while elements are outline points; the first other
                    // element ends the scan.
                    for (int zaehlerNeuFragen = indexZaehler + 1; zaehlerNeuFragen < _elementListe.Count; zaehlerNeuFragen++)
                    {
                        BT_Element element_neu = _elementListe[zaehlerNeuFragen];
                        if ((element_neu is BT_Gliederungspunkt) == false) break;
                        BT_Gliederungspunkt glnew = element_neu as BT_Gliederungspunkt;
                        // hänge nachfolgende Antworten mit dran, diese haben meistens eine _r id
                        if ((element_neu as BT_Gliederungspunkt).Element.Any(_l => _l.LiefereTechnischeInfo("id") != null && _l.LiefereTechnischeInfo("id").Wert == element.LiefereTechnischeInfo("id").Wert))
                        {
                            // An outline point is queued only when one of its children has the
                            // question's "id" value. The substitute cleanup below runs for every
                            // following outline point, matched or not.
                            loeschListe.Add(element_neu);
                        }

                        // werfe auch die zugehörige Ersatzfrage raus
                        string query = null;
                        string wegen = null;
                        query = glnew.Text;
                        // The text between the first "(" and the next ")" names the substitute
                        // question, e.g. "Befund (F12)" yields "F12"; a "(" without a following
                        // ")" names none.
                        if (query != null && query.Contains("(") == true && query.IndexOf(")", query.IndexOf("(")) >= 0)
                        {
                            // For "Befund (F12) neu" this yields "(F12) neu", then "(F12)".
                            wegen = query.Substring(query.IndexOf("("));
                            wegen = wegen.Substring(0, wegen.IndexOf(")") + 1);
                        }
                        if (wegen != null)
                        {
                            // "(F12)" becomes "F12)" here and "F12" after the next line.
                            wegen = wegen.Remove(wegen.IndexOf("("), 1);
                            wegen = wegen.Remove(wegen.IndexOf(")"));
                            // Only the first complex matching both kind and title is searched.
                            BT_Fragenkomplex fure = _fragenKomplexListe.Where(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _r.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault();
                            if (fure != null)
                            {
                                BT_Element ele = fure.Element.Where(_r => _r.LiefereTechnischeInfo("ersatzFrage") != null && _r.LiefereTechnischeInfo("ersatzFrage").Wert == wegen)
                                    .FirstOrDefault();
                                if (ele != null)
                                {
                                    // Only the first entry whose "ersatzFrage" equals the
                                    // extracted text is removed.
                                    fure.Element.Remove(ele);
                                }
                                // wenn jetzt leer, ganze Fragenkomplex rauswerfen
                                if (fure.Element.Count() == 0)
                                {
                                    // Once removed, later outline points find no complex and skip
                                    // this step. The application's additional-forms flag is also
                                    // reset to null.
                                    _fragenKomplexListe.Remove(fure);
                                    this.Antrag.ZusatzFormulareAusfuellenJN = null;
                                }
                            }
                        }
                    }
                }

            }
            foreach (BT_Element eloe in loeschListe)
            {
                _elementListe.Remove(eloe);
            }
        }

        /// <summary>
        /// Sends the request to NormRisk and returns its parsed Result. Any reply that cannot be
        /// deserialized is logged and raised as a generic technical error.
        /// </summary>
        public Result NormRiskAufruf(Request _request)
        {
            StringBuilder requestXML = new StringBuilder();
            XmlWriterSettings xmlsettings = new XmlWriterSettings();
            // A writer over a StringBuilder would declare UTF-16 encoding, so its declaration is
            // suppressed and a version-only one is prepended below.
            xmlsettings.OmitXmlDeclaration = true;
            XmlWriter xmlWrite = XmlWriter.Create(requestXML, xmlsettings);
            XmlSerializer xmlSerializerR = new XmlSerializer(typeof(Request));
            xmlSerializerR.Serialize(xmlWrite, _request);
            xmlWrite.Flush();
            string ergebnissString = requestXML.ToString();
            ergebnissString = "<?xml version=\"1.0\"?>" + ergebnissString;  // Problem mit NormRisk
            string ergXML = BT_BLNormRisk.Xml_Aufruf(ergebnissString);
            
            XmlSerializer xmlSerializerE = new XmlSerializer(typeof(Result));
            Result erg = null;
            StringReader strr = new StringReader(ergXML);
            try
            {
                // Any exception from deserialization lands in the catch, including an error text
                // that is not valid XML.
                erg = (Result)xmlSerializerE.Deserialize(strr);
            }
            catch (Exception)
            {
                string meldung = ergXML;
                if (ergXML.Contains("NRException: "))
                {
                    // Adding 13, the length of "NRException: ", skips past the marker and its
                    // space. "x NRException: Tarif fehlt. Info" becomes "Tarif fehlt. Info" and
                    // then "Tarif fehlt".
                    meldung = meldung.Remove(0, meldung.IndexOf("NRException:") + 13);
                    if (meldung.Contains("."))
                    {
                        meldung = meldung.Remove(meldung.IndexOf("."));
                    }
                }
                // Only the log receives the extracted reason; the thrown exception carries a fixed
                // message.
                Log4BT.Fehler(BT_LogBereich.SW, meldung);
                throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Technischer_Fehler, null, "Technischer Fehler in der Schnittstelle zum Prüfsystem."));
            }
            return erg;
        }

        /// <summary>
        /// Deep copy by XML round trip, so only members XmlSerializer writes and reads are carried
        /// over.
        /// </summary>
        public Request Clone(Request _request)
        {
            StringBuilder requestXML = new StringBuilder();
            XmlWriterSettings xmlsettings = new XmlWriterSettings();
            xmlsettings.OmitXmlDeclaration = true;
            XmlWriter xmlWrite = XmlWriter.Create(requestXML, xmlsettings);
            XmlSerializer xmlSerializerR = new XmlSerializer(typeof(Request));
            xmlSerializerR.Serialize(xmlWrite, _request);
            xmlWrite.Flush();
            StringReader strr = new StringReader(requestXML.ToString());
            return (Request)xmlSerializerR.Deserialize(strr);
        }

        /// <summary>
        /// Joins the entries as "N=…,I=…,Name=…,NameType=…" parts separated by "/", adding each
        /// optional part only when it is not null.
        /// </summary>
        public string ErmittleFachlicheId(AddressEntry[] _adresse)
        {
            string ausgabe = "";

            // The final entry is never included. For three entries, only the first two are used;
            // an empty or single-entry array gives "".
            for (int zaehler = 0; zaehler < _adresse.Count() - 1; zaehler++)
            {
                AddressEntry einzelAdress = _adresse[zaehler];
                if (ausgabe.Length > 0)
                {
                    // The separator is added before the "/" check below, so a skipped entry still
                    // contributes a "/".
                    ausgabe += "/";
                }
                if (einzelAdress.N == "/") continue;
                ausgabe += "N=" + einzelAdress.N;
                if (einzelAdress.I != null)
                {
                    ausgabe += ",I=" + einzelAdress.I;
                }
                if (einzelAdress.Name != null)
                {
                    ausgabe += ",Name=" + einzelAdress.Name;
                }
                if (einzelAdress.NameType != null)
                {
                    ausgabe += ",NameType=" + einzelAdress.NameType;
                }
            }
            return ausgabe;
        }

        /// <summary>
        /// Lists the converted tariff IDs of every elementary product of the partner's first health
        /// product, joined by ", ".
        /// </summary>
        private string Tarifstring(string _partnerID)
        {
            string erg = "";
            foreach (BT_Elementarprodukt ep in (TAA as BT_Antrag).GetErstesKrankenProdukt(_partnerID).Elementarprodukt)
            {
                erg += BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID((ep as BT_Tarif).TarifID));
                // Compares by reference with the last product, so two tariffs give "A, B" with no
                // trailing separator.
                if (ep != (TAA as BT_Antrag).GetErstesKrankenProdukt(_partnerID).Elementarprodukt.Last())
                {
                    erg += ", ";
                }
            }
            return erg;
        }
    }
}
