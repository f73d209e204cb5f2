using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Serialization;
using System.ServiceModel.Activation;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.IO.Compression;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
    public partial class Service_SplitService : IService_SplitService
    {
        private static bool prueftVersionsnummer(BT_InfoVersion _infoversion, out string _fehlermeldung)
        {
            if (_infoversion == null)
            {
                _fehlermeldung = "Versionsinformation ist nicht vorhanden!";
                return false;
            }
            string sHauptversion = _infoversion.Hauptversion;
            if (string.IsNullOrEmpty(sHauptversion))
            {
                _fehlermeldung = "Versionsnummer ist nicht vorhanden!";
                return false;
            }
            // Only the last dot-separated segment is checked, so "5.3.2018" is judged by "2018"
            // alone.
            string sVersion = sHauptversion.Split('.').LastOrDefault();
            // The comparison is ordinal on strings, so it works only while the last segment has
            // four digits; for example "1.2017" passes and "1.2016" fails, but "1.999" would pass
            // because "9" sorts after "2".
            if (sVersion.CompareTo("2017") < 0)
            {
                _fehlermeldung = string.Format("Der Antrag, der von alter Version (Version: {0}) angelegt wurde, kann nicht automatisch bearbeitet werden.", sHauptversion);
                return false;
            }
            _fehlermeldung = string.Empty;
            return true;
        }

        private static void SplitteLebenProdukte(BT_Antrag _antrag, ref SplitResponse _resp, List<KeyValuePair<string, string>> _verbundNrListeKranken)
        {
            //Lebenprodukte anhand der Varsicherten Personen prüfen
            foreach (BT_Verkaufsprodukt hvVerkaufsprodukt in _antrag.Verkaufsprodukt
                .Where(_vkp => _vkp.HatLebenProdukt()))
            {
                SchreibeProdukte(hvVerkaufsprodukt.Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>(), ref _resp);
            }

            // Linked numbers are set only when the application has life products and at least one
            // health part supplied a number.
            if (_antrag.HatLeben() && _verbundNrListeKranken != null && _verbundNrListeKranken.Count > 0)
            {
                SetVerbundNr(_antrag, _verbundNrListeKranken);
            }

            // This runs after the numbers are set, for every application, with or without linked
            // health parts.
            SetzeVNInRelatedPartnerID(_antrag, _resp);
        }

        private static BT_Antrag GetAntragClone(BT_Antrag _antrag)
        {
            BT_Antrag antrag = _antrag.Clone() as BT_Antrag;
            if (antrag == null)
                throw new Exception("Fehler in SplitteLebenProdukte: Antrag konnte nicht geklont werden.");

            // Files are dropped from the clone; only the identity document file is added back, so
            // each split part carries at most that one file.
            antrag.Datei = null;

            // The identity document request is looked up on the source application, since the
            // clone has already lost its files.
            BT_Dokumentanforderung dokanf = _antrag.Dokumentanforderung.FirstOrDefault(_da => _da.ArtID.Contains(BT_ST_DokumentartID.Item1_6_0_Ausweisdokument_zur_Identifikation));
            if (dokanf != null)
            {
                BT_Datei datei = _antrag.Datei.FirstOrDefault(_dat => _dat.DateiID == dokanf.DateiID);
                //Prüfen, ob kopieren von BT_Dateierweiterung notwendig ist
                if (datei != null && datei.Erweiterung is BT_DateiErweiterung)
                {
                    // The file is copied only when its extension holds at least one print item.
                    if ((datei.Erweiterung as BT_DateiErweiterung).DokumentInfo != null && (datei.Erweiterung as BT_DateiErweiterung).DokumentInfo.Druckstueck.Count > 0)
                    {
                        antrag.Datei = new BT_List<BT_Datei>();
                        antrag.Datei.Add(datei);
                    }
                }
                else if (datei != null
                    && datei.DokumentartID != null)
                {
                    // Without a known extension, the file is kept only if its own document types
                    // mark it as the identity document.
                    if (datei.DokumentartID.Any(_eintrag => _eintrag == BT_ST_DokumentartID.Item1_6_0_Ausweisdokument_zur_Identifikation))
                    {
                        antrag.Datei = new BT_List<BT_Datei>();
                        antrag.Datei.Add(datei);
                    }
                }
            }
            return antrag;
        }

        /// <summary>
        /// Aus der Personenliste und jedem Unterkapitel und Unterlementarprodukt werden die Personen-IDs herausgefiltert.
        /// Wenn die Person nicht über die Personen-IDs gefunden wurde, dann wird sie gelöscht, weil wird nur die neu erfassten abgespeichert.
        /// </summary>
        /// <param name="_antrag"></param>
        private static void BereinigePersonenliste(BT_Antrag _antrag)
        {
            var personenIDListe = new List<string>();
            //**Wenn eine Kontoverbindung vorhanden ist, dann wird diese Person in die Liste übernommen falls sie vorhanden ist
            BT_Partner personMitBank = _antrag.Partner.FirstOrDefault(_pers => _pers.Bankverbindung.Count > 0);
            if (personMitBank != null)
            {
                personenIDListe.Add(personMitBank.PartnerID);
            }
            //*Die Personen-IDs kommen aus den Deckungen wo sie eingetragen sind und wenn sie nicht schon hinzugefügt sind
            foreach(BT_Verkaufsprodukt hvVerkaufsprodukt in _antrag.Verkaufsprodukt)
            {
                foreach (SYRIVO.Net.DM.Bipro.Leben.BT_Produkt hvProdukt in hvVerkaufsprodukt.Produkt.OfType<SYRIVO.Net.DM.Bipro.Leben.BT_Produkt>())
                {
                    SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hauptElement = hvProdukt.GetHauptVersicherung();
                    // Duplicates are skipped so each partner ID appears once in the list.
                    if (!personenIDListe.Any(_id => _id == hauptElement.VersichertePerson.PartnerID))
                    {
                        personenIDListe.Add(hauptElement.VersichertePerson.PartnerID);
                    }
                    if (hauptElement.MitversichertePerson != null
                        && !personenIDListe.Any(_id => _id == hauptElement.MitversichertePerson.PartnerID))
                    {
                        personenIDListe.Add(hauptElement.MitversichertePerson.PartnerID);
                    }
                }
                foreach (BT_KrankenProdukt hvKrankenProdukt in hvVerkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
                {
                    foreach (BT_VersichertePerson versichertePerson in hvKrankenProdukt.VersichertePerson)
                    {
                        if (!personenIDListe.Any(_id => _id == versichertePerson.PartnerID))
                        {
                            personenIDListe.Add(versichertePerson.PartnerID);
                        }
                    }
                }
            }

            // The capturing insurer partner is kept so the split part still names who entered it.
            if (_antrag.ErfasserVU != null && !string.IsNullOrEmpty(_antrag.ErfasserVU.PartnerID))
            {
                personenIDListe.Add(_antrag.ErfasserVU.PartnerID);
            }
            // A person is removed only if it is a BT_Person, its ID was not collected, it is not
            // the policyholder, and it is not the payer; when Beitragszahler is null,
            // only the payer check is skipped.
            _antrag.Partner.RemoveAll(_person =>
                _person is BT_Person &&
                !personenIDListe.Any(_id => _id == _person.PartnerID) &&
                _antrag.Versicherungsnehmer.PartnerID != _person.PartnerID &&
                (_antrag.Beitragszahler == null || _antrag.Beitragszahler.PartnerID != _person.PartnerID));
        }

        /// <summary>
        /// Die Gesamtbeiträge werden bei allen Unterkapiteln und Elementarprodukte weg kopiert und aufsummiert.
        /// Sonderlocken in der NPV-Lösung: 5 Euro in den Gesamtbeitrag dazu rechnen
        /// In der Gesamtbeitragssumme muss alles summiert werden, wenn es nicht die JaehrlicheBeitragssumme ist
        /// </summary>
        /// <param name="_antrag"></param>
        private static void BerechneGesamtbeitrag(BT_Antrag _antrag)
        {

            //Sonderlocken für NPV: 5 Euro Grundbetrag
            int nBasisbetragNPV = 5;
            foreach (BT_Verkaufsprodukt hvVkp in _antrag.Verkaufsprodukt)
            {
                //Alle NICHT Jährliche Gesamtbeitragssummen
                foreach (BT_Beitrag beitragVkp in hvVkp.Beitrag.Where(_beitrag => _beitrag.ArtID != BT_EnumBeitragErweitert.JaehrlicheBeitragssumme))
                {
                    // Each non-yearly total is reset before summing, so repeated calls do not
                    // double the amounts; yearly totals keep their old value untouched.
                    beitragVkp.Betrag = 0;
                    foreach (BT_Produkt hvProdukt in hvVkp.Produkt)
                    {
                        hvVkp.GetBeitrag(BT_ST_Zahlungsweise.Monatlich_8, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);

                        //Der Beitrag eines unkapitels wird auf dem höchsten elementar aufsummiert
                        foreach (BT_Beitrag beitragProdukt in hvProdukt.Beitrag
                            .Where(_beitrag => _beitrag.ArtID == beitragVkp.ArtID))
                        {
                            // Product totals are rebuilt from their elementary products, so any
                            // amount set on the product before is discarded.
                            beitragProdukt.Betrag = 0;
                            foreach (BT_Elementarprodukt hvElementar in hvProdukt.Elementarprodukt)
                            {
                                foreach (BT_Beitrag beitrag in hvElementar.Beitrag
                                    .Where(_beitrag => _beitrag.ArtID == beitragProdukt.ArtID))
                                {
                                    beitragProdukt.Betrag += beitrag.Betrag;
                                    //In der NPV-Lösung werden 5 Euro zum Gesamtbeitrag dazu gerechnet
                                    if (hvElementar is BT_Tarif && (hvElementar as BT_Tarif).TarifID == "NPV")
                                    {
                                        // The flat amount of 5 is added once per matching
                                        // contribution entry of an NPV tariff, not once per
                                        // product, so two matching entries on one NPV tariff add
                                        // 10.
                                        beitragProdukt.Betrag += nBasisbetragNPV;
                                    }
                                }
                            }
                            // The sale product total is the sum of the recalculated product totals
                            // of the same type; for example products of 20 and 35 give 55.
                            beitragVkp.Betrag += beitragProdukt.Betrag;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Die Dokumentanforderungen werden mit den Ids abgeglichen. Die DokumentIds die nicht im neuen Antrag existieren werden anhand der IDs den VKPs zugeordnet
        /// </summary>
        /// <param name="_antrag"></param>
        private static void BearbeiteDokumentanforderungen(BT_Antrag _antrag)
        {
            if (_antrag == null || _antrag.Dokumentanforderung == null || _antrag.Dokumentanforderung.Count == 0)
            {
                return;
            }
            List<string> vorhandendeIdListe = new List<string>();
            //in der Liste der vorhandenen IDs werden die IDs für die VKPs und die unterliegenden Verträge gespeichert
            foreach (BT_Verkaufsprodukt vkp in _antrag.Verkaufsprodukt)
            {
                if (!vorhandendeIdListe.Any(_vorhandendID => _vorhandendID == vkp.ID))
                {
                    vorhandendeIdListe.Add(vkp.ID);
                }
                foreach (BT_Produkt produkt in vkp.Produkt)
                {
                    if (!vorhandendeIdListe.Any(_vorhandendID => _vorhandendID == produkt.ID))
                    {
                        vorhandendeIdListe.Add(produkt.ID);
                    }
                }
            }
            //Die Dokumentanforderungen, deren VKP-ID nicht zu den vorhandenen IDs passt, werden dem ersten VKP zugeordnet
            foreach (BT_Dokumentanforderung dokAnf in _antrag.Dokumentanforderung.ToList())
            {
                // A request matches if its ProduktID equals the ID of either a sale product or a
                // product inside it.
                if (!vorhandendeIdListe.Any(_vorhandeneID => _vorhandeneID == dokAnf.ProduktID))
                {
                    // Unmatched requests are attached to the first sale product; this assumes the
                    // application has at least one sale product.
                    dokAnf.ProduktID = _antrag.Verkaufsprodukt.FirstOrDefault().ID;
                }
            }
        }
        /// <summary>
        /// Der neue Antrag wird mit Bereinigung und Corporate-ID in den SplitResponse geschrieben.
        /// </summary>
        /// <param name="_neuerAntrag"></param>
        /// <param name="_splitResponse"></param>
        /// <param name="_category"></param>
        /// <param name="_verbundNrListeKranken"></param>
        private void SchreibeNeuenAntragInResponse(BT_Antrag _neuerAntrag, ref SplitResponse _splitResponse, Category _category, List<KeyValuePair<string, string>> _verbundNrListeKranken = null)
        {
            //**Die Personen-Liste wird bereinigt. Alle Personen, die nicht zu einem Vertrag gehören, werden entfernt.
            BereinigePersonenliste(_neuerAntrag);
            //**Der Gesamtbeitrag muss aufsummiert werden, da wir so viele einzelne Schichten die Beiträge getrennt haben
            BerechneGesamtbeitrag(_neuerAntrag);
            //**Dokumentanforderungen, die Produkten zugeordnet sind, werden überprüft, ob die IDs noch zu den Produkten passen (Alle hängen am ersten)
            //**Ansonsten wird die ID angepasst, sodass sie zu dem richtigen Produkt passt (Das erste in der Liste)
            BearbeiteDokumentanforderungen(_neuerAntrag);

            // Person cleanup, totals and request reassignment must run first so the serialized
            // form reflects the split part.
            var insuranceApplicationItem = new InsuranceApplicationItem
            {
                // Registrierung der Splits im BiPro-Format (ggf. mit SParte versetzen)
                SplitBipro = AntragToXElement(_neuerAntrag),
                Category = _category
            };

            // All company, inventory and number fields are taken from the first sale product and
            // its first product; the part is assumed to hold one product line.
            BT_Verkaufsprodukt vkp = _neuerAntrag.Verkaufsprodukt.FirstOrDefault();

            //Schreibt nur im Leben Corporate-Versicherer-ID raus
            SchreibeCompanyID(vkp.Produkt.FirstOrDefault(), ref insuranceApplicationItem);

            SchreibeInventoryID(vkp.Produkt.FirstOrDefault(), ref insuranceApplicationItem);

            // The response is created lazily, so the first split part initialises it for the
            // caller through the ref parameter.
            if (_splitResponse == null)
            {
                _splitResponse = new SplitResponse();
            }

            if (_splitResponse.InsuraceApplicationItems == null)
            {
                _splitResponse.InsuraceApplicationItems = new List<InsuranceApplicationItem>();
            }
            // Only a health product gets an application number, and only that number can be passed
            // on to life parts.
            BT_KrankenProdukt krankenProdukt = vkp.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
            if (krankenProdukt != null)
            {
                SchreibeAntragsnummer(_neuerAntrag, ref insuranceApplicationItem);
                // Health parts without TG6 are not registered for linking, so life parts get no
                // number from them.
                if (_verbundNrListeKranken != null
                    && krankenProdukt.HatTG6())
                {
                    // Verbindungsliste zur späteren Befüllung der VerbundNr. bei Leben erstellen
                    _verbundNrListeKranken.Add(new KeyValuePair<string, string>(krankenProdukt.ID, insuranceApplicationItem.ApplicationNumber));
                }
            }

            // This is set last, after the item was built from the cleaned application, and before
            // the item is added.
            insuranceApplicationItem.SplitZentatorBipro = GetBiproZentator(_neuerAntrag);

            _splitResponse.InsuraceApplicationItems.Add(insuranceApplicationItem);
        }
    }
}
