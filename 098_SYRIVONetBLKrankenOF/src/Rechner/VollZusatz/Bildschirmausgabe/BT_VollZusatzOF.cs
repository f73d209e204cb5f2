/*
 * Builds the screen output for a full or supplementary health insurance offer as a flat list of
 * output objects. It first runs the calculation and, if any error messages come back, returns only
 * an error block. Otherwise it adds a heading chosen from the first health product's insurance
 * type, the start date, the total monthly premium and a payment frequency line. It then adds one
 * expander per health product and a closing hint block. A second class turns lists of partner,
 * tariff and message entries into XML and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.Bildschirmausgabe
{
    public class BT_VollZusatzOF : BT_KrankenOF
    {
        /// <summary>
        /// erzeugt Ausgabeobjekte für den Bildschirm
        /// </summary>
        /// <returns>Ausgabeobjekte für Bildschirm</returns>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            // The list starts with a blank line, and both return paths keep it.
            List<BT_AusgabeObjekt> lo = new List<BT_AusgabeObjekt>() { BT_BildschirmausgabeFabrik.LeerZeile() };

            // Only messages of type Fehler are kept from the calculation result; warnings and
            // notes are ignored here.
            IEnumerable<IBT_Meldung> le = Berechne(false, false).Where(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler);
            // If there is any error, the output is just the leading blank line plus the error
            // block, with no product data.
            if (le.Count() > 0)
            {
                //Fehlerbaustein
                lo.AddRange(BT_KrankenOF.BausteinFehlerBerechnung(le));

                return lo;
            }
            // Both sorts run before the product lists are read by the loops below.
            SortiereProdukte();
            SortiereTarife();
       
            var LA = Verkaufsproduktlist;

            //Jetzt prüfen, ob es ein Kv-Produkt ist
            var kvp = KrankenProdukte.FirstOrDefault();
            // Only the first health product decides the heading and the start date. An insurance
            // type other than the three listed gets no heading, but the blank line is still added.
            if (kvp != null)
            {
                if (kvp.Versicherungsart != null)
                {
                    if (kvp.Versicherungsart == BT_ST_KVVersicherungart.Zusatzversicherung)
                    {
                        lo.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Krankenzusatzversicherung", null));
                    }
                    else if (kvp.Versicherungsart == BT_ST_KVVersicherungart.Vollversicherung)
                    {
                        lo.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Private Krankheitskostenvollversicherung", null));
                    }
                    else if (kvp.Versicherungsart == BT_ST_KVVersicherungart.Beihilfe)
                    {
                        lo.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Beihilfeversicherung", null));
                    }
                }
                lo.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                if (kvp.Beginn_DateTime != null)
                {
                    // The start date is shown as two-digit day, two-digit month and four-digit
                    // year, separated by dots.
                    lo.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Versicherungsbeginn", String.Format("{0:dd.MM.yyyy}", kvp.Beginn_DateTime),
                        false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false, null));
                }
            }

         
            // List.Contains skips repeats, so a person insured under several products is counted
            // once here.
            List<BT_VersichertePerson> alleVersichertenEindeutig = new List<BT_VersichertePerson>();
            foreach (var eines_produkt_des_Kunden in Verkaufsproduktlist)
            {
                foreach (BT_KrankenProdukt v_kv_produkt in eines_produkt_des_Kunden.Produkt.OfType<BT_KrankenProdukt>())
                {
                    foreach (var vEine_versicherte_of in v_kv_produkt.VersichertePerson)
                    {
                        if (!alleVersichertenEindeutig.Contains(vEine_versicherte_of))
                        {
                            alleVersichertenEindeutig.Add(vEine_versicherte_of);
                        }
                    }
                }
            }

            //Gesamtbeitrag gesamt
            if (alleVersichertenEindeutig.Count > 0 && Verkaufsproduktlist.FirstOrDefault().Beitrag != null && Verkaufsproduktlist.FirstOrDefault().Beitrag.Count > 0)
            {
                if (Verkaufsproduktlist.FirstOrDefault().Beitrag[0].Betrag > 0 && Verkaufsproduktlist != null)
                {
                    lo.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Gesamtbeitrag monatlich", Verkaufsproduktlist.FirstOrDefault().Beitrag[0].Betrag, true));
                }
            }

            if (kvp != null)
            {
                if (kvp.GewuenschteZahlungsweise != null)
                {
                    // A payment frequency line is added only when a frequency is set and it is not
                    // monthly.
                    if (kvp.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
                    {
                        lo.Add(ZahlweisenZeile(kvp));
                    }
                }
            }
            lo.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            //Abschußbilanzierung ausgeben
            int i = 0;
            // Counts child-type insured persons across all products and is never reset. If two
            // products each insure one child of the policyholder, the second label is built with
            // 2.
            int anzkind = 0;
            foreach (var v in LA)
            {
                foreach (BT_KrankenProdukt w in v.Produkt.OfType<BT_KrankenProdukt>())
                {
                    // The label ends up describing the last insured person of the product. With no
                    // insured persons it stays empty and the heading reads just "Angebot für ".
                    String bezeichnung = "";
                    foreach (BT_VersichertePerson p in w.VersichertePerson)
                    {
                        // The partner is cast to BT_Person, so a partner of any other type raises
                        // an InvalidCastException here.
                        BT_Person pers = (BT_Person)HolePartner(p.PartnerID);
                        // A person counts as a child if any of their relations is child, foster
                        // child or stepchild and points to the policyholder VN_ID.
                        if (pers.Partnerbeziehung != null && pers.Partnerbeziehung.Any(_bez => ( _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || _bez.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || _bez.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04) && _bez.PartnerID == this.VN_ID))
                        {
                            anzkind++;
                        }
                        bezeichnung = this.GetKundenbezeichnung(pers, true, anzkind, false);
                    }

                    //Ausgabe für eine Person
                    BT_ExpanderObjekt xp = new BT_ExpanderObjekt { AnzeigeText = "Angebot für " + bezeichnung };
                    xp.KindAusgabeObjekte.AddRange(ErzeugeAusgabeFuerPerson(w, i));
                    lo.Add(xp);
                    i++;
                }

                // If no health product was found earlier, one is looked up from the first distinct
                // insured person who has one. If none is found, the method throws.
                if (kvp==null)
                {
                    foreach (BT_VersichertePerson versichPers in alleVersichertenEindeutig)
                    {
                        kvp = this.HoleKrankenProdukt(versichPers.PartnerID, null);
                        if (kvp != null)
                        {
                            break;
                        }
                    }
                    
                    if (kvp == null)
                    {
                        throw new NotImplementedException("ErzeugeBildschirmausgabe benötigt ein gültiges KrankenProdukt!");
                    }
                }
            }

            bool imVersichertenSindSSNIENVorhanden = false;

            // Checks every person in PartnerListe, not only the insured ones. A single
            // self-employed person or freelancer sets the flag passed to the hint block.
            imVersichertenSindSSNIENVorhanden = PartnerListe.OfType<BT_Person>().Any(_pers =>
                _pers.Berufstaetigkeit != null &&
                (_pers.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04 ||
                _pers.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Freiberufler_05)
            );

            lo.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            lo.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            BausteinHinweisBuergerentlastungsgesetz(lo, Verkaufsprodukt, imVersichertenSindSSNIENVorhanden);
            lo.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            lo.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // The broker info expander is added only when a product exists and its
            // WeitereBerechnungsgrundlage differs from the enum default.
            if (kvp!=null && kvp.WeitereBerechnungsgrundlage != default(BT_ST_WeitereBerechnungsgrundlage))
            {
                ExpanderVermittlerInfo(TAA, lo);
            }

            return lo;
        }
    }

    /// <summary>
    /// Holds one entry of partner ID, tariff and message, which is stored as a list in XML form.
    /// </summary>
    public class BT_KompaktRechnerMeldungsTuple
    {
        public String PartnerID { get; set; }
        public BT_Tarif.KV_TARIFE Tarif { get; set; }
        public String Meldung { get; set; }

        /// <summary>
        /// Reads a list of entries from an XML string. DTD processing is prohibited and no resolver
        /// is set on the reader.
        /// </summary>
        public static List<BT_KompaktRechnerMeldungsTuple> DeserialisiereTypeTupleList(String _xml)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<BT_KompaktRechnerMeldungsTuple>));
            System.IO.StringReader reader = new System.IO.StringReader(_xml);
            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
            object o;
            using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reader, settings))
            {
                o = serializer.Deserialize(xmlReader);
            }
            reader.Close();
            // The as-cast yields null for any other result type, as well as for a null result.
            return o == null ? null : o as List<BT_KompaktRechnerMeldungsTuple>;
        }

        /// <summary>
        /// Writes the list to XML through a StringWriter and returns the text; the result can be
        /// read back with DeserialisiereTypeTupleList.
        /// </summary>
        public static String SerialisiereTypeTupleList(List<BT_KompaktRechnerMeldungsTuple> _liste)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<BT_KompaktRechnerMeldungsTuple>));
            System.IO.StringWriter stringwriter = new System.IO.StringWriter();
            serializer.Serialize(stringwriter, _liste);
            stringwriter.Flush();
            String xml = stringwriter.ToString();
            stringwriter.Close();
            return xml;
        }
    }
}
