/*
 * Builds the byte stream sent to the health-insurance host from an application. It first corrects
 * job keys and the group company on the application, then has the Fuelle* methods fill the record
 * lists, then serializes each record and joins them with line feeds into HostDaten. A health-check
 * flag narrows the output to person, tariff and risk records. The helpers turn nullable decimals
 * into digit-only number strings through the shared de-DE format object m_nfi, read a numeric
 * length from a string-array dictionary, and pick out the health products of one insured person.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.KrankenToHost.Hostschnittstelle;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenToHost
{
    public partial class BT_KVHostdatenfuellen : BT_Basis
    {
        /// <summary>
        /// Liefert alle Krankenprodukte zur Person
        /// </summary>
        /// <param name="_person"></param>
        private IEnumerable<BT_KrankenProdukt> KrankenProdukteZuPerson(BT_Partner _person)
        {
            // Returns null, not an empty sequence, when there is no data, so callers must check
            // for null before enumerating.
            if (null == TAA || null == TAA.Verkaufsprodukt)
            {
                return null;
            }

            // Only the first sales product is searched; products under any further sales product
            // are ignored.
            BT_Verkaufsprodukt firstOrDefault = TAA.Verkaufsprodukt.FirstOrDefault();

            if (null == firstOrDefault || null == firstOrDefault.Produkt)
            {
                return null;
            }

            // A product matches only when its first insured person has the given PartnerID. The
            // query is lazy, so it reflects the product list at the time it is enumerated.
            return firstOrDefault.Produkt.OfType<BT_KrankenProdukt>()
                .Where(_produkt => _produkt.VersichertePerson != null && (_produkt.VersichertePerson.Count > 0 && (_produkt.VersichertePerson[0].PartnerID == _person.PartnerID)));
        }

        //-----------------------------------------------------------------------------------------
        /// <summary>
        /// Wandelt den Inhalt eines decimalen Eintrags in ein String
        /// </summary> 
        /// <param name="_wert"></param>
        /// <returns></returns> 
        private string KonvertToString(decimal? _wert)
        {
            string eintrag;

            if (null == _wert)
            {
                return "000";
            }

            // The cast picks the format: 12.00 equals (int)12, so 0 digits are used; 12.5 does
            // not, so 2 digits are used. Values outside the int range make the cast throw
            // OverflowException.
            m_nfi.NumberDecimalDigits = ((int)_wert == _wert) ? 0 : 2;
            m_nfi.NumberGroupSeparator = "";
            // The de-DE culture uses a comma as decimal separator, and "N" rounds to the digits
            // set above.
            eintrag = _wert.Value.ToString("N", m_nfi);
            
            if (m_nfi.NumberDecimalDigits == 0)
            {
                // Appending "00" puts whole numbers on the same hundredths scale as fractional
                // ones. For example, 12 gives "12" and then "1200", and 12.5 gives "12,50" and
                // then "1250".
                eintrag = eintrag + "00";
            }
            // Removing the decimal comma leaves only digits and a possible minus sign.
            return eintrag.Replace(",", "");
        }

        /// <summary>
        /// Wandelt den Inhalt eines decimalen Eintrags in ein String ohne Nachkommastellen
        /// </summary> 
        /// <param name="_wert"></param>
        /// <returns></returns> 
        private string KonvertToStringOhneNachkommastellen(decimal? _wert)
        {
            if (null == _wert)
            {
                return "000";
            }

            // No decimals are written, so the value is rounded to a whole number. The group
            // separator is cleared first, so only the comma has to be removed.
            m_nfi.NumberDecimalDigits = 0;
            m_nfi.NumberGroupSeparator = "";
            // For example, 1234.6 gives "1235". Unlike KonvertToString, no "00" is appended, but
            // null still gives "000".
            return _wert.Value.ToString("N", m_nfi).Replace(",", "");
        }

        /// <summary>
        /// Liefert die L√§nge des als String im Dictionary √ºbergebenen Eintrags von _dictionary
        /// </summary>
        /// <param name="_dictionary">Dictionary</param>
        /// <param name="_eintrag">Key Dictionary</param>
        /// <returns></returns>
        public static int GetLaengeEintrag(Dictionary<string, string[]> _dictionary, string _eintrag)
        {
            // The search scans the entries one by one. A missing key yields the default
            // KeyValuePair, whose Value is null, and that case is handled on the next line.
            var eintrag = _dictionary.FirstOrDefault(_item => _item.Key == _eintrag);
            var item = (null != eintrag.Value && eintrag.Value.Count() >= 1) ? eintrag.Value[0] : string.Empty;

            int wert;

            // Only the first array element is read. For example, ["30", ...] gives 30, while a
            // missing key, an empty array or non-numeric text gives -1.
            return !string.IsNullOrEmpty(item) && int.TryParse(item, out wert) ? wert : -1;
        }

        public string KennzeichenKombiAntrag { get; set; }
        
        /// <summary>
        /// The object is writable because it comes from a newly constructed CultureInfo. It is
        /// shared by all instances, and each converter overwrites NumberDecimalDigits and
        /// NumberGroupSeparator, so each one sets both before formatting.
        /// </summary>
        public static NumberFormatInfo m_nfi = new CultureInfo("de-DE").NumberFormat;

        private void Korrekturen(bool _hostGesundheitspruefung)
        {
            var partner = Antrag.Partnerliste();

            if (null != partner && partner.Count > 0)
            {
                foreach (var person in partner.OfType<BT_Person>())
                {
                    // Only persons with a non-empty KV job text get a new job key; for all others
                    // the existing key is left as it is.
                    string clartext = person.GetKVBeruf();

                    if (!string.IsNullOrEmpty(clartext))
                    {
                        person.SetKVBerufsschluessel(BT_Berufkriterien.GetBerufsschluessel(clartext));
                    }
                }
            }

            // Each sales product without a group company gets the enum member's name as text.
            foreach (var vkp in Antrag.Verkaufsprodukt.Where(_vkp => null == _vkp.GetKonzernGesellschaft()))
            {
                // Korrektur der Konzerngesellschaft ablegen falls null, diese wird compliantmaessig vorausgesetzt
                vkp.SetKonzernGesellschaft(BT_ST_Konzerngesellschaft.EVRADORKrankenversicherung_NKV.ToString());
            }
        }

        //-----------------------------------------------------------------------------------------
        /// <summary>
        /// F√ºllt die hosthandelsstruktur
        /// </summary>
        public void FuelleHostdatensatz(string _kennzeichen, bool _hostGesundheitspruefung = false)
        {
            // Standardkorrekturen f√ºr die Weiterverarbeitung im KV-Host
            Korrekturen(_hostGesundheitspruefung);
            // The flag is stored before the Fuelle* calls, so they can read it while filling.
            KennzeichenKombiAntrag = _kennzeichen;
            
            // Korrekturen has already run, so the fill methods see the corrected job keys and
            // group companies.
            if (!_hostGesundheitspruefung)
            {
                FuelleAntragsdaten(Antragsdaten);
                FuelleBankverbindungen(BankverbindungListe);
            }

            FuellePersonendaten(PersonendatenListe, _hostGesundheitspruefung);

            if (!_hostGesundheitspruefung)
            {
                FuellePersonendatenErgaenzung(PersonendatenErgaenzungListe, false);
                FuelleUebertragungswerte(UebertragungswerteListe);
            }

            FuelleTarifdaten(TarifdatenListe, _hostGesundheitspruefung);
            FuelleRisikodaten(RisikodatenListe, _hostGesundheitspruefung);

            if (!_hostGesundheitspruefung)
            {
                FuelleDiagnosedaten(DiagnosedatenListe);
                FuelleMedikamente(MedikamenteListe);
                FuelleArbeitsunfaehigkeit(ArbeitsunfaehigkeitListe);
                FuelleVorversicherung(VorversicherungListe);
            }

            // In health-check mode this list stays the starting point, so the stream begins
            // directly with the first person record.
            List<byte> Hostbytearray = new List<byte>();

            if (!_hostGesundheitspruefung)
            {
                // Each record builds its Daten in FuelleByteArray. Its messages are collected, and
                // its bytes are still appended, so a record with messages does not stop assembly.
                Antragsdaten.FuelleByteArray();

                if (null != Antragsdaten.Meldungen && Antragsdaten.Meldungen.Count > 0)
                {
                    Meldungen.AddRange(Antragsdaten.Meldungen);
                }

                // This replaces the empty list with a copy of the application bytes, which must
                // come first in the stream.
                Hostbytearray = Antragsdaten.Daten.ToList();
                // Every record, the last one included, ends with byte 10, so the stream is a
                // series of newline-terminated lines.
                Hostbytearray.Add(10); //LineFeed

                // Bank records follow the application record, in list order, ahead of all person
                // data.
                foreach (var bank in BankverbindungListe)
                {
                    bank.FuelleByteArray();

                    if (null != bank.Meldungen && bank.Meldungen.Count > 0)
                    {
                        Meldungen.AddRange(bank.Meldungen);
                    }

                    Hostbytearray.AddRange(bank.Daten.ToList());
                    Hostbytearray.Add(10); //LineFeed
                }
            }

            // Each person's dependent records follow directly after that person's own record, so
            // records are grouped by person in PersonendatenListe order.
            foreach (var person in PersonendatenListe)
            {
                person.FuelleByteArray();

                if (null != person.Meldungen && person.Meldungen.Count > 0)
                {
                    Meldungen.AddRange(person.Meldungen);
                }

                Hostbytearray.AddRange(person.Daten.ToList());
                Hostbytearray.Add(10); //LineFeed

                // Persons with PersonID "0" or "B" contribute only their own record and no
                // dependent records.
                if (person.PersonID != "0" && person.PersonID != "B")
                {
                    // The Where lambdas below capture this local and are enumerated right away
                    // within the same iteration.
                    var _person = person;

                    if (!_hostGesundheitspruefung)
                    {
                        // The supplement list is not filtered by PersonID, so the whole list is
                        // serialized again after each qualifying person.
                        foreach (var ergaenzung in PersonendatenErgaenzungListe)
                        {
                            ergaenzung.FuelleByteArray();

                            if (null != ergaenzung.Meldungen && ergaenzung.Meldungen.Count > 0)
                            {
                                Meldungen.AddRange(ergaenzung.Meldungen);
                            }

                            Hostbytearray.AddRange(ergaenzung.Daten.ToList());
                            Hostbytearray.Add(10); //LineFeed
                        }

                        // Transfer values, then tariff, risk, diagnosis, medication, incapacity
                        // and prior-insurance records are each written only for the current
                        // PersonID, in this fixed order.
                        foreach (BT_Uebertragungswerte item in UebertragungswerteListe.Where(_ue => _ue.PersonID == _person.PersonID))
                        {
                            item.FuelleByteArray();

                            if (null != item.Meldungen && item.Meldungen.Count > 0)
                            {
                                Meldungen.AddRange(item.Meldungen);
                            }

                            Hostbytearray.AddRange(item.Daten.ToList());
                            Hostbytearray.Add(10); //LineFeed
                        }
                    }

                    // Tariff and risk records are written in both modes; the dependent records on
                    // either side of them appear only outside health-check mode.
                    foreach (BT_Tarifdaten item in TarifdatenListe.Where(_td => _td.PersonID == _person.PersonID))
                    {
                        item.FuelleByteArray();

                        if (null != item.Meldungen && item.Meldungen.Count > 0)
                        {
                            Meldungen.AddRange(item.Meldungen);
                        }

                        Hostbytearray.AddRange(item.Daten.ToList());
                        Hostbytearray.Add(10); //LineFeed
                    }

                    foreach (BT_Risikodaten item in RisikodatenListe.Where(_rd => _rd.PersonID == _person.PersonID))
                    {
                        item.FuelleByteArray();

                        if (null != item.Meldungen && item.Meldungen.Count > 0)
                        {
                            Meldungen.AddRange(item.Meldungen);
                        }

                        Hostbytearray.AddRange(item.Daten.ToList());
                        Hostbytearray.Add(10); //LineFeed
                    }

                    if (!_hostGesundheitspruefung)
                    {
                        // A record whose PersonID matches no qualifying person never appears in
                        // the stream.
                        foreach (BT_Diagnosedaten item in DiagnosedatenListe.Where(_di => _di.PersonID == _person.PersonID))
                        {
                            item.FuelleByteArray();

                            if (null != item.Meldungen && item.Meldungen.Count > 0)
                            {
                                Meldungen.AddRange(item.Meldungen);
                            }


                            Hostbytearray.AddRange(item.Daten.ToList());
                            Hostbytearray.Add(10); //LineFeed
                        }

                        foreach (BT_Medikamente item in MedikamenteListe.Where(_med => _med.PersonID == _person.PersonID))
                        {
                            item.FuelleByteArray();

                            if (null != item.Meldungen && item.Meldungen.Count > 0)
                            {
                                Meldungen.AddRange(item.Meldungen);
                            }


                            Hostbytearray.AddRange(item.Daten.ToList());
                            Hostbytearray.Add(10); //LineFeed
                        }

                        foreach (BT_Arbeitsunfaehigkeit item in ArbeitsunfaehigkeitListe.Where(_au => _au.PersonID == _person.PersonID))
                        {
                            item.FuelleByteArray();

                            if (null != item.Meldungen && item.Meldungen.Count > 0)
                            {
                                Meldungen.AddRange(item.Meldungen);
                            }

                            Hostbytearray.AddRange(item.Daten.ToList());
                            Hostbytearray.Add(10); //LineFeed
                        }

                        foreach (BT_Vorversicherung item in VorversicherungListe.Where(_vv => _vv.PersonID == _person.PersonID))
                        {
                            item.FuelleByteArray();

                            if (null != item.Meldungen && item.Meldungen.Count > 0)
                            {
                                Meldungen.AddRange(item.Meldungen);
                            }

                            Hostbytearray.AddRange(item.Daten.ToList());
                            Hostbytearray.Add(10); //LineFeed
                        }
                    }
                }
            }

            // HostDaten is set only here, after all records are serialized, and is replaced
            // completely on every call.
            HostDaten = Hostbytearray.ToArray();
        }
    }
}
