/*
 * Reads insurance business documents from XML streams and copies partner data from a second
 * document into this object. XmlPartnerLesen parses the stream into a separate BT_Basis instance.
 * It then moves insured persons from that instance's TAA into this TAA. The insured person of the
 * first main-insurance Leben elementary product goes onto every Leben elementary product, and each
 * health product's first insured person goes into the health product at the same position, which
 * is created with defaults if it is missing. GetSerialisierer picks a serializer from the root
 * element name, LeseStream deserializes the whole stream, and GetGeschaeftsvorgang unwraps request
 * or response wrappers to the business document.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung.Partial;

using Leben = SYRIVO.Net.DM.Bipro.Leben;
using Kranken = SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Die Basisklasse für unterschiedliche Businesslogiken
    /// </summary>
    public partial class BT_Basis : IBT_BiproTaaService, IBT_BusinesslogikMethoden
    {
        /// <summary>
        /// Lese die Partnerdaten aus dem Geschaeftsvorgang und fuege Sie ins BT_TAA ein
        /// </summary>
        /// <param name="_stream">Der zu wandelnde <code>getOrder</code> </param>
        /// <param name="technischerParameter">
        /// JSON-Parameterkette mit den technischen Parametern als key/value-Paare.
        /// <ul>
        /// <li><b>Target_VermittlerNr</b> = </li>	
        /// <li><b>Target_SelektionVN</b> = </li>	
        /// <li><b>Target_Selektion Vermittler</b> = </li>	
        /// <li><b>Target_SelektionNeu</b> = </li>
        /// </ul>
        /// </param>
        public virtual Boolean XmlPartnerLesen(Stream _stream, String technischerParameter)
        {
            // A separate instance parses the stream, so its TAA, Daten and partners stay apart
            // from this object; only selected parts are copied over below.
            var qb = new BT_Basis();
            // If reading fails, no state of this object is changed and false is returned.
            if (qb.XmlLesen(_stream))
            {
                // Set only after a successful read, together with the raw parameter string, before
                // any data is copied.
                AufrufFA = true;
                XmlPartnerLesenTechnischerParameter = technischerParameter;

                SetzeKundeAusGeschaeftsvorgang(qb.Daten);

                // Stays null when either TAA is null or no Leben elementary product is flagged as
                // main insurance; the whole block at 73 is then skipped.
                Leben.BT_Elementarprodukt hvElp = null;
                if (qb.TAA != null && TAA != null)
                {
                    // 1. Haupversicherungselementarprodukt einmalig ==> VP
                    foreach (BT_Verkaufsprodukt vp in qb.TAA.Verkaufsprodukt)
                    {
                        // OfType skips products that are not Leben products.
                        foreach (Leben.BT_Produkt prod in vp.Produkt.OfType<Leben.BT_Produkt>())
                        {
                            // "is true" matches only a true flag, so elementary products with
                            // false or no value are passed over.
                            hvElp = prod.Elementarprodukt.OfType<Leben.BT_Elementarprodukt>().FirstOrDefault(elp => elp.IstHauptversicherung is true);
                            if (hvElp != null) break;
                        }

                        // Both breaks stop at the first match across all sale products, so the
                        // first main insurance in document order wins.
                        if (hvElp != null) break;
                    }
                }

                // The partner is looked up in the parsed instance qb by PartnerID; if it is
                // missing or not a BT_Person, the as-cast gives null and nothing is copied.
                if (hvElp != null && hvElp.VersichertePerson != null)
                {
                    // Versicherte Person eines HvElp auf TAA geparsed
                    BT_Person vp = qb.GetPartner(hvElp.VersichertePerson.PartnerID) as BT_Person;
                    if (vp != null)
                    {
                        // Added only when this TAA does not already know the PartnerID, so
                        // repeated calls add no duplicate partners.
                        if (GetPartner(vp.PartnerID) == null)
                            TAA.Partner.Add(vp);

                        // Every Leben elementary product in this TAA, not only the main insurance,
                        // gets a new VersichertePerson for that partner, which replaces any
                        // earlier assignment.
                        foreach (BT_Verkaufsprodukt verkaufsprodukt in TAA.Verkaufsprodukt)
                        {
                            foreach (Leben.BT_Produkt prod in verkaufsprodukt.Produkt.OfType<Leben.BT_Produkt>())
                            {
                                foreach (Leben.BT_Elementarprodukt elp in prod.Elementarprodukt.OfType<Leben.BT_Elementarprodukt>())
                                {
                                    elp.VersichertePerson = new Leben.BT_VersichertePerson() { PartnerID = vp.PartnerID };
                                }
                            }
                        }
                    }
                }

                // Stays null rather than empty when no health product qualifies, which the check
                // at 110 relies on.
                List<BT_KrankenProdukt> kvProducts = null;
                if (qb.TAA != null && TAA != null)
                {
                    foreach (BT_Verkaufsprodukt vp in qb.TAA.Verkaufsprodukt)
                    {
                        // Products without an insured person are left out, so First() at 116
                        // always finds an entry.
                        foreach (var kvProd in vp.Produkt.OfType<BT_KrankenProdukt>().Where(kvProd => kvProd.VersichertePerson.Any()))
                        {
                            if (kvProducts == null)
                                kvProducts = new List<BT_KrankenProdukt> { kvProd };
                            else
                                kvProducts.Add(kvProd);
                        }
                    }
                }

                if (kvProducts != null)
                {
                    // Alle Versicherten Personen eines KvElp auf TAA geparsed
                    UInt32 index = 0;
                    // Position in kvProducts is matched to the health products of this TAA's first
                    // sale product; e.g. the third collected source product (index 2) fills the
                    // third health product there.
                    foreach (var krankenProdukt in kvProducts)
                    {
                        // Only the first insured person of each source health product is taken
                        // over.
                        BT_Person vp = qb.GetPartner(krankenProdukt.VersichertePerson.First().PartnerID) as BT_Person;
                        if (vp != null)
                        {
                            if (GetPartner(vp.PartnerID) == null)
                                TAA.Partner.Add(vp);

                            // First() needs at least one sale product in this TAA and throws
                            // otherwise; ElementAtOrDefault gives null when the index is past the
                            // end of the health products.
                            BT_KrankenProdukt kp = TAA.Verkaufsprodukt.First().Produkt.OfType<BT_KrankenProdukt>().ElementAtOrDefault((Int32)index);
                            // No slot at this position: a new health product is built with the
                            // person, one tariff with a fresh Guid ID, a new product ID, the
                            // health Sparte, a fixed group company and Berechnungsgrundlage
                            // Einzel_0, which is also copied onto the tariff.
                            if (kp == null)
                            {
                                kp = new BT_KrankenProdukt()
                                {
                                    VersichertePerson = { new Kranken.BT_VersichertePerson { PartnerID = vp.PartnerID } }
                                };
                                // Appended at the end of the product list of the first sale
                                // product.
                                TAA.Verkaufsprodukt.First().Produkt.Add(kp);

                                // The cast of Elementarprodukt[0] below relies on this tariff
                                // being the first entry.
                                kp.Elementarprodukt.Add(
                                new BT_Tarif()
                                    {
                                        ID = Guid.NewGuid().ToString()
                                    });
                                kp.ID = Guid.NewGuid().ToString();
                                kp.Sparte = BT_ST_Sparte.Krankenversicherung_020;
                                kp.Versicherungsunternehmen = new BT_Versicherungsunternehmen() { Konzerngesellschaft = BT_ST_Konzerngesellschaft._8__QuadaNor_Lebensversicherung };
                                kp.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                                ((kp.Elementarprodukt[0]) as BT_Tarif).Berechnungsgrundlage = kp.Berechnungsgrundlage;
                            }
                            else if (!kp.VersichertePerson.Any(pers => pers.PartnerID == vp.PartnerID))
                            {
                                // The slot held other persons, so it is reduced to exactly this
                                // one insured person.
                                kp.VersichertePerson.Clear();
                                kp.VersichertePerson.Add(new Kranken.BT_VersichertePerson { PartnerID = vp.PartnerID });

                                // An existing tariff list and product ID are kept; only missing
                                // ones are filled in.
                                if (kp.Elementarprodukt.Count == 0)
                                    kp.Elementarprodukt.Add(
                                    new BT_Tarif()
                                    {
                                        ID = Guid.NewGuid().ToString()
                                    });
                                if (kp.ID == null)
                                    kp.ID = Guid.NewGuid().ToString();
                                // Sparte, group company and Berechnungsgrundlage are overwritten
                                // whatever they held before, and the calculation basis is copied
                                // onto the first tariff.
                                kp.Sparte = BT_ST_Sparte.Krankenversicherung_020;
                                kp.Versicherungsunternehmen = new BT_Versicherungsunternehmen() { Konzerngesellschaft = BT_ST_Konzerngesellschaft._8__QuadaNor_Lebensversicherung };
                                kp.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                                ((kp.Elementarprodukt[0]) as BT_Tarif).Berechnungsgrundlage = kp.Berechnungsgrundlage;
                            }
                            else
                            {
                                // The slot already holds the same person and gets the same defaults
                                // as a slot of someone else above.
                                if (kp.Elementarprodukt.Count == 0)
                                    kp.Elementarprodukt.Add(
                                    new BT_Tarif()
                                    {
                                        ID = Guid.NewGuid().ToString()
                                    });
                                if (kp.ID == null)
                                    kp.ID = Guid.NewGuid().ToString();
                                kp.Sparte = BT_ST_Sparte.Krankenversicherung_020;
                                kp.Versicherungsunternehmen = new BT_Versicherungsunternehmen() { Konzerngesellschaft = BT_ST_Konzerngesellschaft._8__QuadaNor_Lebensversicherung };
                                kp.Berechnungsgrundlage = BT_ST_Berechnungsgrundlage.Einzel_0;
                                ((kp.Elementarprodukt[0]) as BT_Tarif).Berechnungsgrundlage = kp.Berechnungsgrundlage;
                            }
                        }
                        // Advances even when the partner lookup failed, so positions keep matching
                        // kvProducts.
                        index++;
                    }

                    // Only checked when the parsed customer is a person.
                    if (qb.Kunde is BT_Person)
                    {
                        var versicherungsnehmer = qb.KundeAlsPerson;

                        // Also true when this TAA has no health products, since All is true on an
                        // empty set; the policyholder who is insured in none of them has the
                        // Krankentagegeld wish switched off.
                        if (TAA.GetKrankenProdukte().All(_p => _p.VersichertePerson.All(_vp => _vp.PartnerID != versicherungsnehmer.PartnerID)))
                        {
                            versicherungsnehmer.SetAbsicherungGewuenscht(BT_ST_Versorgungsart.Krankentagegeld, false);
                        }
                    }
                }

                //Neue Vermittlerrolle setzen
                foreach (BT_Vermittler vm in qb.Daten.Vermittler)
                {
                    // Intermediaries whose PartnerID has no partner in the parsed Daten are
                    // skipped.
                    BT_Partner partner = qb.Daten.GetPartner(vm.PartnerID);
                    if(partner != null)
                    {
                        SetzeAktuellenVermitter(vm, partner);
                    }
                }
                // True once reading succeeded, whether or not any data was copied.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lesen des Streams und deserialisieren in ein Dokument
        /// </summary>
        public static Object LeseStream(Stream _fs, BT_Serialisierer _serialisierer)
        {
            // Declared outside the try so the catch can pass it to the log; it is still null if
            // the failure came before it was built.
            MemoryStream xmlStream = null;

            // Rewinds so the whole stream is read even after GetSerialisierer has moved the
            // position; the stream must be seekable.
            _fs.Seek(0, SeekOrigin.Begin);
            Object dokument;
            try
            {
                // Capacity comes from the stream length, cast to int.
                var bytes = new List<byte>((int)_fs.Length);
                for (var r = _fs.ReadByte(); r != -1; r = _fs.ReadByte())
                {
                    // Every byte of value 10 is dropped, and all other bytes are copied unchanged
                    // one by one before deserializing.
                    if (r != 10)
                        bytes.Add((Byte)r);
                }

                xmlStream = new MemoryStream(bytes.ToArray());
                dokument = _serialisierer.Deserialisiere(xmlStream);
            }
            catch (Exception ex)
            {
                //FehlerbehandlungProzess01Start
                var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung._31_, String.Format("{0} {1}", SYRIVO.Net.BL.Basis.Properties.Resource.FehlerDeserialisierung, ex.Message));
                // The error is logged together with the filtered buffer, then rethrown as a
                // BT_Exception built from the same message; the original exception survives only
                // as text in that message.
                Log4BT.Fehler(BT_LogBereich.Schnittstelle, new BT_Exception(meldung), null, xmlStream);
                throw new BT_Exception(meldung);
                //FehlerbehandlungProzess01Ende
            }

            return dokument;
        }

        /// <summary>
        /// Liefert das öffentlich bekannte Dokument zurück
        /// </summary>
        public static BT_Geschaeftsvorgang GetGeschaeftsvorgang(Object _geleseneDaten, List<IBT_Meldung> _meldungsliste)
        {
            // Request wrappers return their inner Tarifierung, Angebot or Antrag without touching
            // the message list.
            if (_geleseneDaten is BT_getQuote)
                return (_geleseneDaten as BT_getQuote).Request.Tarifierung;
            if (_geleseneDaten is BT_getOffer)
                return (_geleseneDaten as BT_getOffer).Request.Angebot;
            if (_geleseneDaten is BT_getOrder)
                return (_geleseneDaten as BT_getOrder).Request.Antrag;
            if (_geleseneDaten is BT_setOrder)
                return (_geleseneDaten as BT_setOrder).Request.Antrag;
            if (_geleseneDaten is BT_setOrderResponse)
            {
                var response = (_geleseneDaten as BT_setOrderResponse);
                // For responses, status messages are appended when a list is given; a null list is
                // allowed and simply skips this.
                if (_meldungsliste != null)
                    if (response.Response.Status != null && response.Response.Status.Meldung != null)
                        _meldungsliste.AddRange(response.Response.Status.Meldung);
                return (_geleseneDaten as BT_setOrderResponse).Response.Antrag;
            }
            if (_geleseneDaten is BT_getOrderResponse)
            {
                var response = (_geleseneDaten as BT_getOrderResponse);
                if (_meldungsliste != null)
                    if (response.Response.Status != null && response.Response.Status.Meldung != null)
                        _meldungsliste.AddRange(response.Response.Status.Meldung);
                return (_geleseneDaten as BT_getOrderResponse).Response.Antrag;
            }
            if (_geleseneDaten is BT_getOfferResponse)
            {
                var response = (_geleseneDaten as BT_getOfferResponse);
                if (_meldungsliste != null)
                    if (response.Response.Status != null && response.Response.Status.Meldung != null)
                        _meldungsliste.AddRange(response.Response.Status.Meldung);
                return (_geleseneDaten as BT_getOfferResponse).Response.Angebot;
            }
            // An Analyse is returned as itself; any other object is returned if it is a
            // BT_Geschaeftsvorgang, otherwise null.
            if (_geleseneDaten is BT_Analyse)
                return _geleseneDaten as BT_Analyse;
            return _geleseneDaten as BT_Geschaeftsvorgang;
        }
        /// <summary>
        /// Liefert das BT_getOrder-Dokument zurück
        /// </summary>
        public static BT_getOrder GetOrder(Object _geleseneDaten)
        {
            // Null for any other type, including null input.
            if (_geleseneDaten is BT_getOrder)
                return _geleseneDaten as BT_getOrder;
            return null;
        }
        /// <summary>
        /// Liefert das BT_getOffer-Dokument zurück
        /// </summary>
        public static BT_getOffer GetOffer(Object _geleseneDaten)
        {
            if (_geleseneDaten is BT_getOffer)
                return _geleseneDaten as BT_getOffer;
            return null;
        }

        /// <summary>
        /// Liefert nach dem Root-Element den Serialisierer für die Datei zurück
        /// </summary>
        public static BT_Serialisierer GetSerialisierer(Stream _fs)
        {
            // The reader moves the stream position; LeseStream seeks back to the start, so the
            // same stream can be passed to both.
            var reader = XmlReader.Create(_fs);

            while (reader.Read())
            {
                // Only the first element, the root, decides; names are compared case-sensitively
                // by local name, so a namespace prefix does not matter.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.LocalName.Equals("getQuote"))
                        return new BT_Serialisierer(typeof(BT_getQuote));
                    if (reader.LocalName.Equals("getOffer"))
                        return new BT_Serialisierer(typeof(BT_getOffer));
                    if (reader.LocalName.Equals("getOrder"))
                        return new BT_Serialisierer(typeof(BT_getOrder));
                    if (reader.LocalName.Equals("setOrder"))
                        return new BT_Serialisierer(typeof(BT_setOrder));
                    if (reader.LocalName.Equals("setOrderResponse"))
                        return new BT_Serialisierer(typeof(BT_setOrderResponse));
                    if (reader.LocalName.Equals("getOrderResponse"))
                        return new BT_Serialisierer(typeof(BT_getOrderResponse));
                    if (reader.LocalName.Equals("getOfferResponse"))
                        return new BT_Serialisierer(typeof(BT_getOfferResponse));
                    if (reader.LocalName.Equals("Tarifierung"))
                        return new BT_Serialisierer(typeof(BT_Tarifierung));
                    if (reader.LocalName.Equals("Angebot"))
                        return new BT_Serialisierer(typeof(BT_Angebot));
                    if (reader.LocalName.Equals("Antrag"))
                        return new BT_Serialisierer(typeof(BT_Antrag));
                    if (reader.LocalName.Equals("Analyse"))
                        return new BT_Serialisierer(typeof(BT_Analyse));
                    if (reader.LocalName.Equals("Response"))
                        return new BT_Serialisierer(typeof(BT_Response));

                    // An unknown root name ends the search, and null is returned.
                    break;
                }
            }

            return null;
        }

        #region IBT_Businesslogik Member

        /// <summary>
        /// Eigentliche Methode zum Laden eines Geschäftsvorganges.
        /// </summary>
        /// <returns>null wenn fehlerfrei.</returns>
        /// <example>
        /// <code>
        /// using SYRIVO.Net.DM.Bipro.Allgemein
        /// <see cref="BT_Geschaeftsvorgang"/>
        /// </code>
        /// </example>
        public virtual IBT_Meldung LadeDaten(Stream _stream)
        {
            try
            {
                // Exceptions from loading or from FuegeMeldungenHinzu become error message 76 with
                // a fixed text; the exception details are dropped. Null means success.
                Daten = BT_Geschaeftsvorgang.LadeGeschaeftsvorgang(_stream);
                FuegeMeldungenHinzu();
            }
            catch (Exception)
            {
                return new BT_MeldungsFactory().GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung._76_, SYRIVO.Net.BL.Basis.Properties.Resource.FehlerLaden);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Tauscht Meldungsart Warnung gegen Fehler
        /// </summary>
        /// <param name="_meldung">zu transformierende Meldung</param>
        public static IBT_Meldung MacheHinweisZuFehler(IBT_Meldung _meldung)
        {
            // The passed object is changed in place and the same instance is returned; other
            // message kinds are returned unchanged, and null gives null.
            if (_meldung != null)
            {
                // jede Meldung von Warnung auf Fehler aendern
                if (_meldung.ArtID == BT_ST_Meldungsart.Warnung)
                {
                    _meldung.ArtID = BT_ST_Meldungsart.Fehler;
                }

                return _meldung;
            }
            return null;
        }
    }
}
