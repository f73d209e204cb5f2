/*
 * Picks the input-form PDF documents for a pressed PDF button and prints them, and also builds a
 * summed premium output row, a reimbursement label suffix and two debug buttons.
 * ErzeugeAusgabePDFButton maps a field key to document names and passes them to DruckePDFDatei or
 * LoeschDukumentanforderungenUndDruckePDFDatei. Both turn each name into a request for the first
 * sales product with BT_Basis.ErzeugeKundenInfoDokAnfFuerProdukt, hand the requests to
 * DokAnfListeDruckenOderLoeschen and print with DruckeMitMeldungen. If errors or warnings remain,
 * both convert them into field infos and clear Meldungen; otherwise they return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BL.Kranken.BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {

        /// <summary>
        /// Returns the reimbursement suffix for the first element tariff whose ID matches one of
        /// five tariff pairs and that the product also holds; elements with a null TarifID are
        /// skipped, and " Erstattung)" comes back if nothing matches or the list is empty. Example:
        /// an element with TarifID "_3MRT20" that HatTarif confirms gives "/20% Erstattung)".
        /// </summary>
        protected string ErstattungStationaer(BT_KrankenProdukt pro)
        {
            foreach (BT_Tarif tar in pro.Elementarprodukt)
            {
                if (tar.TarifID != null)
                {
                    // && binds tighter than ||, so each test accepts either of two tariff IDs,
                    // each only if HatTarif also finds it on the product.
                    if (tar.TarifID == DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.MRT15_100_20.ToString() && pro.HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.MRT15_100_20) || tar.TarifID == DM.Bipro.Kranken.BT_Tarif.KV_TARIFE._2MRT15.ToString() && pro.HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE._2MRT15))
                        return "/15% Erstattung)";
                    if (tar.TarifID == DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.MRT20_200_20.ToString() && pro.HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.MRT20_200_20) || tar.TarifID == DM.Bipro.Kranken.BT_Tarif.KV_TARIFE._3MRT20.ToString() && pro.HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE._3MRT20))
                        return "/20% Erstattung)";
                    if (tar.TarifID == DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.MRT25_200_20.ToString() && pro.HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.MRT25_200_20) || tar.TarifID == DM.Bipro.Kranken.BT_Tarif.KV_TARIFE._4MRT25.ToString() && pro.HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE._4MRT25))
                        return "/25% Erstattung)";
                    if (tar.TarifID == DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.MRT30_200_20.ToString() && pro.HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.MRT30_200_20) || tar.TarifID == DM.Bipro.Kranken.BT_Tarif.KV_TARIFE._5MRT30.ToString() && pro.HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE._5MRT30))
                        return "/30% Erstattung)";
                    if (tar.TarifID == DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.MRT35_200_20.ToString() && pro.HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE.MRT35_200_20) || tar.TarifID == DM.Bipro.Kranken.BT_Tarif.KV_TARIFE._6MRT35.ToString() && pro.HatTarif(DM.Bipro.Kranken.BT_Tarif.KV_TARIFE._6MRT35))
                        return "/35% Erstattung)";
                }
            }
            return " Erstattung)";
        }
        /// <summary>
        /// Only the payment frequency comes from kprodukt; the premium is summed over every health
        /// product of every sales product in Verkaufsproduktlist. Example: two products with 40.10
        /// and 12.50 for that frequency give a bold row with 52.60.
        /// </summary>
        protected BT_AusgabeObjekt ZahlweisenZeile(BT_KrankenProdukt kprodukt)
        {
            BT_ST_Zahlungsweise zw = kprodukt.GewuenschteZahlungsweise.Value;
            Decimal beitrag = 0;
            foreach (BT_Verkaufsprodukt v in Verkaufsproduktlist)
            { 
                foreach (BT_KrankenProdukt kp in v.Produkt.OfType<BT_KrankenProdukt>())
                {
                    // FirstOrDefault adds 0 for a product whose GetBeitrag yields no value.
                    var bt = kp.GetBeitrag(zw, BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();
                    beitrag = beitrag + bt;
                }
            }
            return BT_BildschirmausgabeFabrik.Tabelle1Fett(Basis.BT_EnumToString.Zahlweise(zw) + " zu zahlender Beitrag", beitrag);
        }

        /// <summary>
        /// Each group of field keys shares one fixed document list; a key not listed returns null,
        /// the same result as a print without errors or warnings.
        /// </summary>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(BT_ErfassungsfeldInfo _efi, string _zielPDF)
        {
            var liste = new List<string>();
            switch (_efi.Schluessel)
            {
                // These four keys all print the same three nursing-care documents.
                case "Variante":
                case "PflegeVersicherungAbschliessenJN":
                case "TextNPVUeberschrift":
                case "GruppePflegeversicherung":
                    {
                        liste.Add("KV143_004.pdf");
                        liste.Add("KV143_005.pdf");
                        liste.Add("KV880.pdf");
                        return DruckePDFDatei(liste, _zielPDF);
                    }
                case "TagegeldTaAktiv":
                case "KrankenTagegeldSelbststaendigeJN":
                case "GruppeKrankenTagegeld":
                    {
                        liste.Add("KV386.pdf");
                        liste.Add("KV881.pdf");
                        return DruckePDFDatei(liste, _zielPDF);
                    }
                case "ZahnTarif":
                case "GruppeZahnZusatz":
                    {
                        liste.Add("KV143_003.pdf");
                        liste.Add("KV878.pdf");
                        return DruckePDFDatei(liste, _zielPDF);
                    }
                case "StationaerTarif":
                case "GruppeStationaer":
                    {
                        liste.Add("KV143_002.pdf");
                        liste.Add("KV882.pdf");
                        return DruckePDFDatei(liste, _zielPDF);
                    }
                // The outpatient group is the only one that prints four documents.
                case "AmbulantTarif":
                case "GruppeAmbulant":
                    {
                        liste.Add("KV143_006.pdf");
                        liste.Add("KV143_001.pdf");
                        liste.Add("KV887.pdf");
                        liste.Add("KV879.pdf");
                        return DruckePDFDatei(liste, _zielPDF);
                    }
                case "VollversicherungTarif":
                    {
                        liste.Add("KV875.pdf");
                        return DruckePDFDatei(liste, _zielPDF);
                    }
                case "BeihilfeTarif":
                    {
                        liste.Add("KV876.pdf");
                        return DruckePDFDatei(liste, _zielPDF);
                    }
                case "ZahnTarifBeihilfe":
                    {
                        liste.Add("KV888.pdf");
                        return DruckePDFDatei(liste, _zielPDF);
                    }
                // Both spellings of the key lead to the same data-protection consent choice.
                case "NeseeEinwilligungserklaerungDatenschutz":
                case "NseeEinwilligungserklaerungDatenschutz":
                    {
                        // Glasses insurance gets KV534; otherwise KV536 if the first sales product
                        // has a health product and its first one is a foreign-travel product, and
                        // KV535 in every other case. The Count check keeps FirstOrDefault from
                        // returning null before IstAuslandsreise is called.
                        if (TAA.IstBrilleVersicherung())
                            return LoeschDukumentanforderungenUndDruckePDFDatei("KV534", _zielPDF);
                        else
                            if (TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().Count() > 0 && TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().IstAuslandsreise())
                            return LoeschDukumentanforderungenUndDruckePDFDatei("KV536", _zielPDF);
                        else    
                         return LoeschDukumentanforderungenUndDruckePDFDatei("KV535", _zielPDF);
                    }
                case "EinwilligungInformationsanfrage":
                    {
                       
                        return LoeschDukumentanforderungenUndDruckePDFDatei("X130", _zielPDF);
                    }
                case "EinwilligungDatenuebermittlung":
                    {
                        return LoeschDukumentanforderungenUndDruckePDFDatei("KV527", _zielPDF);
                    }
                case "ZulageberechtigungPflegetarif":
                    {
                        return LoeschDukumentanforderungenUndDruckePDFDatei("BT002", _zielPDF);
                    }
                case "BeitragsfreieBeiPpvFuerSchueler":
                    {
                        return LoeschDukumentanforderungenUndDruckePDFDatei("Erklärung PPV", _zielPDF);
                    }
                case "HinweistextVVGBrennInformationen":
                    {
                        // This name is passed without the ".pdf" ending the other list entries
                        // carry.
                        liste.Add("BT001");
                        return DruckePDFDatei(liste, _zielPDF);
                    }
                default:
                    return null;
            }

        }

        public IEnumerable<BT_ErfassungsfeldInfo> DruckePDFDatei(List<string> _dateiNamen, string _zielPDF)
        {
            // The request list is swapped out so only the PDFs requested here are printed; the
            // saved list is restored afterwards, also when printing throws.
            var save_liste = TAA.Dokumentanforderung;
            TAA.Dokumentanforderung = new BT_List<BT_Dokumentanforderung>();
            try
            {
                var uebergabelisteAnfoderungen = new List<BT_Dokumentanforderung>();
                foreach (var _dateiName in _dateiNamen)
                {
                    // Every request is built for the first sales product, whichever document name
                    // is given.
                    uebergabelisteAnfoderungen.Add(BT_Basis.ErzeugeKundenInfoDokAnfFuerProdukt(_dateiName, Verkaufsproduktlist.FirstOrDefault()));
                }
                DokAnfListeDruckenOderLoeschen(TAA, uebergabelisteAnfoderungen);
                var verbleibendeMeldungen = DruckeMitMeldungen(_zielPDF, false);
                // Only errors and warnings make the method return messages; null entries and other
                // message kinds are ignored.
                if (verbleibendeMeldungen.Any(_meldung => _meldung != null && (_meldung.ArtID == BT_ST_Meldungsart.Fehler || _meldung.ArtID == BT_ST_Meldungsart.Warnung)))
                {
                    var fehlerefi = BT_BasisOF.MeldungInEfi(verbleibendeMeldungen);
                    // Meldungen is cleared once its contents are in the returned field infos.
                    Meldungen.Clear();
                    return fehlerefi;
                }
                // Null tells the caller that printing left no error or warning.
                return null;
            }
            finally
            {
                TAA.Dokumentanforderung = save_liste;
            }
        }



        /// <summary>
        /// Prints a single document; unlike DruckePDFDatei, it saves and restores nothing, and it
        /// passes true instead of false to DruckeMitMeldungen.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> LoeschDukumentanforderungenUndDruckePDFDatei(string _dateiName, string _zielPDF)
        {
            var uebergabeliste = new List<BT_Dokumentanforderung>();
            uebergabeliste.Add(BT_Basis.ErzeugeKundenInfoDokAnfFuerProdukt(_dateiName, Verkaufsproduktlist.FirstOrDefault()));
            // Clears Daten's request list for good before the new request goes to
            // DokAnfListeDruckenOderLoeschen.
            Daten.Dokumentanforderung.Clear();
            DokAnfListeDruckenOderLoeschen(TAA, uebergabeliste);
            var verbleibendeMeldungen = DruckeMitMeldungen(_zielPDF, true);
            // Same error and warning filter as in DruckePDFDatei.
            if (verbleibendeMeldungen.Any(_meldung => _meldung != null && (_meldung.ArtID == BT_ST_Meldungsart.Fehler || _meldung.ArtID == BT_ST_Meldungsart.Warnung)))
            {
                var fehlerefi = BT_BasisOF.MeldungInEfi(verbleibendeMeldungen);
                Meldungen.Clear();
                return fehlerefi;
            }
            return null;
        }

        /// <summary>
        /// Appends two debug buttons to the given group, first "without results" and then "with
        /// results". Each is a bool field set to false, with one data pair holding an empty value.
        /// </summary>
        public void getDebugButtonsOhneMitErgebnissen(BT_ErfassungsfeldInfo _gruppe) 
        {
            var biproOhne = BT_ErfassungsfeldFabrik.InfoBool( "ButtonBiPROOhneErgebnisse", "BiPRO ohne Ergebnisse");
            biproOhne.Typ = BT_Typ.DebugButton;
            biproOhne.Wert = false;
            biproOhne.AddDatenPaar("BiproOhneErgebnisse", ""); 
            _gruppe.Add(biproOhne); 
            var biproMit = BT_ErfassungsfeldFabrik.InfoBool("ButtonBiPROMitErgebnissen", "BiPRO mit Ergebnissen");
            biproMit.Typ = BT_Typ.DebugButton;
            biproMit.Wert = false;
            biproMit.AddDatenPaar("BiproMitErgebnissen", ""); 
            _gruppe.Add(biproMit); 
        }      
    }          
}
