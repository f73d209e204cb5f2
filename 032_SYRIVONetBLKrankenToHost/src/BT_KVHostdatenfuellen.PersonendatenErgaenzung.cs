/*
 * Builds the supplementary person records for the host interface from the application and resolves
 * host tariff numbers. FuellePersonendatenErgaenzung walks the persons for which HatKrankenProdukt
 * holds, maps each to a host partner ID through m_partnerIDListe and keeps only records that carry
 * a Brillengestellnummer. The first GetTarifID finds the tariff matching a check result's
 * application number and risk. It passes that tariff to the second GetTarifID, which builds a
 * lookup key from the tariff ID and the person and reads the number from TarifdatenListe.
 */
using SYRIVO.Net.BL.KrankenBasis;

namespace SYRIVO.Net.BL.KrankenToHost
{
    using BL.Basis;
    using BL.Kranken;
    using DM.Bipro;
    using DM.Bipro.Allgemein;
    using DM.Bipro.Kranken;
    using DM.Bipro.Partner;
    using DM.Bipro.Tarifierung;
    using DM.Zendelio.Kranken;
    using DM.Zendelio.Partner;
    using Hostschnittstelle;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using T = DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;

    /// <summary>
    ///   Klasse zum Ausfüllen von Host-Schnittstelen-Klassen bzw. liefert auch gleich einzelne Datensegmente im String-Format
    /// </summary>
    public partial class BT_KVHostdatenfuellen : BT_Basis
    {
        #region Private Felder
        #endregion

        #region Private Methods
        /// <summary>
        /// Füllt die gegebene Liste mit Personendaten zusätzliche Daten
        /// <param name="_personendatenErgaenzungListe">Liste an anzufüllenden Liste mit Personendaten zusätzliche Daten</param>
        /// <param name="_hostGesundheitspruefung">gibt an, ob ein Host-Gesundheitsprüfung</param>
        /// </summary>
        private void FuellePersonendatenErgaenzung(List<BT_PersonendatenErgaenzung> _personendatenErgaenzungListe, bool _hostGesundheitspruefung = false)
        {
            // Without a list to fill or an application there is nothing to do, and the list is
            // left unchanged.
            if (_personendatenErgaenzungListe == null || Antrag == null)
                return;

            var krankenPersonenListe = Antrag.Partnerliste().OfType<BT_Person>().Where(_pers => _pers.HatKrankenProdukt(Antrag)).ToList();
            // The policyholder is looked up among the persons already selected and, if present,
            // appended once more, so the loop visits that person twice.
            var antragsteller = krankenPersonenListe.FirstOrDefault(_person => _person.PartnerID == Antrag.Versicherungsnehmer.PartnerID);
            if (antragsteller != null && antragsteller.HatKrankenProdukt(Antrag))
                krankenPersonenListe.Add(antragsteller);

            var schonDPEUebergeben = false;
            foreach (var person in krankenPersonenListe)
            {
                var dpe = new BT_PersonendatenErgaenzung("E", _hostGesundheitspruefung);
                // Before any host ID "0" has been met, the first entry for the partner is used;
                // afterwards the last one is used, so a partner listed twice in m_partnerIDListe
                // can resolve to its second ID on a later visit.
                var partner = schonDPEUebergeben ? 
                    m_partnerIDListe.LastOrDefault(_eintrag => _eintrag.Item1 == person.PartnerID): 
                    m_partnerIDListe.FirstOrDefault(_eintrag => _eintrag.Item1 == person.PartnerID);
                // A partner without an entry keeps an empty host ID and still goes on to the
                // record-building branch.
                string hostPartnerID = string.Empty;
                if (partner != null)
                    hostPartnerID = partner.Item2;

                // A host ID of "0" produces no record and only switches later lookups to the last
                // matching entry.
                if (hostPartnerID == "0")
                    schonDPEUebergeben = true;
                else
                {
                    dpe.PersonID = hostPartnerID;
                    // Only the first BT_Partnerdaten among the additional partner data is read.
                    var partnerZusatzdaten = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Count() > 0 ? person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault() : null;
                    if (partnerZusatzdaten != null)
                        dpe.Brillengestellnummer = partnerZusatzdaten.Brillengestellnummer;
                    // Records without a Brillengestellnummer are dropped, so the list may stay
                    // empty.
                    if (!String.IsNullOrEmpty(dpe.Brillengestellnummer))
                        _personendatenErgaenzungListe.Add(dpe);
                }
            }
            // PersonID is compared as text with string.CompareTo, so "10" sorts before "9".
            _personendatenErgaenzungListe.Sort((_item1, _item2) => _item1.PersonID.CompareTo(_item2.PersonID));
        }

        private string GetTarifID(BT_PruefergebnisJeTarif _pruefErgebnisJeTarif, BT_Person _person)
        {
            BT_Tarif tarifDaten = null;
            // Both loops stop at the first matching tariff; if none matches, tarifDaten stays null
            // and the lookup below returns an empty string.
            foreach (var verkaufsprodukt in Antrag.Verkaufsprodukt)
            {
                foreach (var krankenProdukt in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().Where(_krankenProdukt => _krankenProdukt.AntragsnummerJeTarif == _pruefErgebnisJeTarif.Antragsnummer))
                {
                    tarifDaten = krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tarif => _tarif.Risiko == _pruefErgebnisJeTarif.Risiko);
                    if (tarifDaten != null)
                        break;
                }
                if (tarifDaten != null)
                    break;
            }
            return GetTarifID(tarifDaten, _person);
        }

        private string GetTarifID(BT_Tarif _tarif, BT_Person _person)
        {
            if (_tarif != null && TarifdatenListe != null)
            {
                // For example, a KVB tariff for a person allowed neither PVN nor PVB gives the key
                // "KVB1". Other tariffs get "U" appended when the tariff is unisex at its start
                // date or is KVV.
                var tarifId = _tarif.TarifID == T.KVB.ToString() || _tarif.TarifID == T.KVZ.ToString()
                    ? _tarif.TarifID + (BT_Kranken.PVNErlaubt(_person) || BT_Kranken.PVBErlaubt(_person) ? "" : "1")
                    : _tarif.TarifID + (BT_Kranken.IstUnisex(BT_KrankenBasis.KV_TarifID(_tarif.TarifID), _tarif.Beginn_DateTime) || _tarif.TarifID == T.KVV.ToString() ? "U" : "");
                // TarifdatenListe is searched with "+" in place of "PLUS".
                if (tarifId.Contains("PLUS"))
                    tarifId = tarifId.Replace("PLUS", "+");
                var tarif = TarifdatenListe.FirstOrDefault(_tarifdaten => _tarifdaten.Tarif == tarifId);
                var tarifNr = tarif != null ? TarifdatenListe.FirstOrDefault(_tarifdaten => _tarifdaten.Tarif == tarifId).TarifNr : string.Empty;
                // If the "AKF" entry exists but has no number, the number is taken from the "AKF"
                // or "AKF1" entry. The choice follows the same PVN/PVB rule as for KVB and KVZ.
                if (String.IsNullOrEmpty(tarifNr) && tarifId == "AKF")
                {
                    var tarifNRI = TarifdatenListe.FirstOrDefault(_tarifdaten => _tarifdaten.Tarif == tarifId) != null ? TarifdatenListe.FirstOrDefault(_tarifdaten => _tarifdaten.Tarif == tarifId + (BT_Kranken.PVNErlaubt(_person) || BT_Kranken.PVBErlaubt(_person) ? "" : "1")).TarifNr : string.Empty;
                    return tarifNRI;
                }
                return tarifNr;
            }
            return string.Empty;
        }
        #endregion
    }
}
