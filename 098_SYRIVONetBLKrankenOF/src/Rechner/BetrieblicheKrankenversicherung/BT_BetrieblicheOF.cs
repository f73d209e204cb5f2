/*
 * Builds the offer-output group of input fields for the company health insurance calculator and
 * converts the financing type of the contract's financing shares to and from text.
 * GetSeitenAuswahlErfassungsfelder assembles a heading group with the output-scope selector. It
 * then nests GruppeIndividuelleSeitenauswahl, which fills four sections in a fixed order: offer,
 * application documents, VVG consumer information and customer information. Each section reads the
 * first entry of Verkaufsproduktlist and the document requests in Daten. The financing helpers
 * address TAA.Finanzierung with a 1-based share number, so share 1 is the list's first entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung
{
    public sealed partial class BT_BetrieblicheOF : BT_KrankenOF
    {
        private BT_JuristischePerson _firma;
        private string _beitragsberechnung;
        private BT_EnumBerufsBrancheBasis _branche;
        /// <summary>
        /// Methode erzeugt ein Type mit allen Seiten die ausgedruckt werden koennen und die
        /// Seiten die zusaetzlich individuell eingetragen wurden.
        /// </summary>            
        public override BT_ErfassungsfeldInfo GetSeitenAuswahlErfassungsfelder(bool istabschluss = false)
        {
            // The outer container is flagged as a heading; the scope field and the nested page
            // selection are added to it below.
            var gruppeAngebotsausgabe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAngebotsausgabe", "Angebotsausgabe");
            gruppeAngebotsausgabe.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
            // The closing variant of the scope field is used when istabschluss is true. The
            // options are then narrowed to the BKV list.
            var efiUmfang = istabschluss ? BT_BasisEfiFactory.UmfangAusgabeAbschlussEfi : BT_BasisEfiFactory.UmfangAusgabeEfi;
            efiUmfang.AuswahlListe = BT_UmfangDerAusgabeReiterAusgabe.ListeFuerAusgabeReiterBKV().ToList();
            efiUmfang.StandardWert = BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.Schluessel;
            var umfangreiterausgabe = BT_UmfangDerAusgabeReiterAusgabe.Create(this.Daten);
            // Create reads the scope already stored in Daten. When nothing is stored it returns
            // null, and the field shows the default, the detailed offer with application, customer
            // and VVG information.
            efiUmfang.Wert = (umfangreiterausgabe != null) ? umfangreiterausgabe.Schluessel : efiUmfang.StandardWert;
            // The field is bound to Daten through the getter and setter passed here, so a changed
            // scope is written back into the data.
            efiUmfang.AddTo(gruppeAngebotsausgabe, this.Daten, GetWertFuerAngebotsausgabeObj, SetWertAngebotObj);
            gruppeAngebotsausgabe.Add(GruppeIndividuelleSeitenauswahl());

            // Both condition builders run only after the scope field and the nested page selection
            // are in the group, so they act on the complete group.
            BT_BasisOF.FuegeBedingungenFuerSeitenauswahlHinzu(gruppeAngebotsausgabe);
            BT_BasisOF.FuegeBedingungenFuerUmfangDesAngebotsHinzu(gruppeAngebotsausgabe, Daten);
            // The error notice is appended last, after the conditions, and only while
            // m_druckFehler is set.
            if (m_druckFehler)
            {
                BT_ErfassungsfeldInfo<string> infoFehler = BT_ErfassungsfeldFabrik.InfoFehler("Keine zu versichernde Person erfasst");
                gruppeAngebotsausgabe.Add(infoFehler);
            }
            return gruppeAngebotsausgabe;
        }

        #region ----------------------------- GruppeIndividuelleSeitenauswahl ------------------------------

        /// <summary>
        /// Every entry is shown in an expander. The whole group becomes display-only unless the
        /// stored scope is Individuell, so pages can be ticked one by one only in that mode.
        /// Without a sales product the group is returned without any sections. Otherwise the
        /// sections are added in the order offer, application documents, VVG information, customer
        /// information.
        /// </summary>
        protected override BT_ErfassungsfeldInfo GruppeIndividuelleSeitenauswahl()
        {
            BT_ErfassungsfeldInfo gruppe = BT_KrankenEfiFactory.GruppeIndividuelleSeitenauswahl;
            gruppe.SetKennzeichenFuerAlle(BT_Kennzeichen.Expander);

            var umfang =  BT_UmfangDerAusgabeReiterAusgabe.GetUmfangDerAusgabeReiterAusgabe(Daten);
			if (umfang != BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
				gruppe.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            var produkt = Verkaufsproduktlist.FirstOrDefault();
            if (produkt == null) return gruppe;

            AddBkvAngebot(gruppe);
            AddBkvAntragsunterlagen(gruppe);
            AddBkvVvgInfo(gruppe);
            AddBkvKundenInfo(gruppe);

            return gruppe;
        }

        private void AddBkvAngebot(BT_ErfassungsfeldInfo gruppe)
        {
            // Like the other section builders, this reads only the first sales product; any
            // further products in the list get no page entries.
            var vkp = Verkaufsproduktlist.FirstOrDefault();
            if (vkp == null) return;
            // The factory's PC-application field is reused as the section heading and retitled
            // "Angebot".
            BT_ErfassungsfeldInfo<bool?> efi = BT_KrankenEfiFactory.AngebotMitPCAntrag;
            efi.AnzeigeText = "Angebot";
            efi.Kennzeichen = BT_Kennzeichen.Ueberschrift;
            efi.Typ = BT_Typ.Bool;
            gruppe.Add(efi);

            SeitenAuswahlEfiHinzufuegen(efi, "Inhaltsverzeichnis", BT_SeitenAuswahlInfo.Inhaltsverzeichnis, vkp);

            // The cover-letter field is set to true when a document request for this sales
            // product, matched on vkp.ID, already lists the PC questionnaire page for BKV.
            var efiAntrag = BT_KrankenEfiFactory.Anschreiben;
            if (Daten.Dokumentanforderung.FirstOrDefault(docanf => docanf.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.KV_813_02_FragebogenAntragPCFuerBKV.ToString())) &&
                docanf.ProduktID != null && docanf.ProduktID.Equals(vkp.ID)) != null)
                efiAntrag.Wert = true;

            BT_SeitenAuswahlInfo seitenAuswahlInfo = BT_SeitenAuswahlInfo.Anschreiben;
            seitenAuswahlInfo.GuiText = "Anschreiben";
            SeitenAuswahlEfiHinzufuegen(efi, "Anschreiben", seitenAuswahlInfo, vkp, true);
            SeitenAuswahlEfiHinzufuegen(efi, "Angebot", BT_SeitenAuswahlInfo.Angebot(null, null), vkp, true);
        }

        /// <summary>
        /// Adds the application-documents heading even when the sales product has no product, in
        /// which case the heading stays without entries.
        /// </summary>
        private void AddBkvAntragsunterlagen(BT_ErfassungsfeldInfo gruppe)
        {
            var vkp = Verkaufsproduktlist.FirstOrDefault();
            if (vkp == null) return;
            var efi = BT_KrankenEfiFactory.Antrag;
            efi.AnzeigeText = "Antragsunterlagen";
            efi.Kennzeichen = BT_Kennzeichen.Ueberschrift;
            efi.Typ = BT_Typ.Bool;
            gruppe.Add(efi);

            // From here on, document requests are matched against the ID of the sales product's
            // first product, not against the sales product's own ID as in the offer section.
            var produkt = vkp.Produkt.FirstOrDefault();
            if (produkt == null) return;
            // Each row pairs a field key, the page ID used to search the document requests, and
            // the selection info that supplies the display text. The pages are added in this row
            // order.
            var elementeAntrag = new[] {
                new {Key="BkvErfassungsbogen",          Seite= BT_Enumerationen.SeitenID.KV_813_01_ErfassungsbogenBKV,       Info = BT_SeitenAuswahlInfo.KV813},
                new {Key="SepaLastschriftmandat",       Seite= BT_Enumerationen.SeitenID.KV_950_SepaLastschriftmandat,       Info = BT_SeitenAuswahlInfo.X950},
                new {Key="Datenschutzerklaerung",       Seite = BT_Enumerationen.SeitenID.KV_661_ErklaerungZurVerwendungVonGesundheitsdaten,       Info = BT_SeitenAuswahlInfo.KV661},
                new {Key="VereinbarungGehaltsumwandlung",Seite= BT_Enumerationen.SeitenID.KV_814_VereinbarungZurGehaltsumwandlungGemaessBetriebsrentengesetz,       Info = BT_SeitenAuswahlInfo.KV814},
                new {Key="AntragFamilienangehoerige" ,  Seite = BT_Enumerationen.SeitenID.KV_038_001_AntragAufVersicherungFamilienangehoerige,       Info = BT_SeitenAuswahlInfo.KV038_001},
                new {Key="DatenmeldeblattMitarbeiter" , Seite = BT_Enumerationen.SeitenID.KV_DatenmeldeblattMitarbeiter,       Info = BT_SeitenAuswahlInfo.ErfassungslisteMitarbeiter},
                new {Key="PolicierungsCheckliste", Seite = BT_Enumerationen.SeitenID.KV_812_CheckListePolicierungBKV,       Info = BT_SeitenAuswahlInfo.KV812}
            };
            foreach (var item in elementeAntrag)
            {
                var efiAntragsunterlage = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = item.Key,
                    AnzeigeText = item.Info.GuiText,
                    Wert = false,
                    Typ = BT_Typ.CheckBox
                };
                if (Daten.Dokumentanforderung.FirstOrDefault(docanf => docanf.DokumentID.Any(str => str.Equals(item.Seite.ToString())) && 
                    docanf.ProduktID != null && docanf.ProduktID.Equals(produkt.ID)) != null)
                    efiAntragsunterlage.Wert = true;
                
                // The page entry is attached under the section heading, keyed by the row's key.
                SeitenAuswahlEfiHinzufuegen(efi, item.Key, item.Info, produkt, true);
            }
        }

        /// <summary>
        /// Builds the VVG consumer-information section in the same way: a heading first, then one
        /// page entry per row for the sales product's first product.
        /// </summary>
        private void AddBkvVvgInfo(BT_ErfassungsfeldInfo gruppe)
        {
            var vkp = Verkaufsproduktlist.FirstOrDefault();
            if (vkp == null) return;

            var efi = BT_KrankenEfiFactory.VerbraucherinfosGemaessVVG;
            efi.Kennzeichen = BT_Kennzeichen.Ueberschrift;
            efi.Typ = BT_Typ.Bool;
            gruppe.Add(efi);

            var produkt = vkp.Produkt.FirstOrDefault();
            if (produkt == null) return;
            var elementeVVGInfo = new[] {
                new {Key="VVGINhaltsverzeichnis",       Seite= BT_Enumerationen.SeitenID.INVZ_0624_InhaltsverzeichnisVVGInformation, Info = BT_SeitenAuswahlInfo.VvgInhaltsverzeichnisKranken},
                new {Key="Produktinformationsblatt",    Seite= BT_Enumerationen.SeitenID.KV_804_Produktinformationsblatt, Info = BT_SeitenAuswahlInfo.Produktinformationsblatt},
                new {Key="AllgemeineUndZusaetzlicheInformationen",       Seite = BT_Enumerationen.SeitenID.KV_806_760_ZusaetzlicheUndAllgemeineInformationen,       Info = BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenKranken},
                new {Key="VertragsspezifischeInformationen",       Seite = BT_Enumerationen.SeitenID.KV_423_KrankenversicherungSkizzeVertragsspezifischeInformationen,       Info = BT_SeitenAuswahlInfo.VertragsspezifischeInformationen},
                new {Key="Vertragsbedingungen" , Seite = BT_Enumerationen.SeitenID.KV_424_430_GeltendeVertragsbedingungenDerKrankenversicherung,       Info = BT_SeitenAuswahlInfo.Vertragsbedingungen}
            };
            foreach (var item in elementeVVGInfo)
            {
                var efiInfo = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = item.Key,
                    AnzeigeText = item.Info.GuiText,
                    Wert = false,
                    Typ = BT_Typ.CheckBox
                };
                if (Daten.Dokumentanforderung.FirstOrDefault(docanf => docanf.DokumentID.Any(str => str.Equals(item.Seite.ToString())) &&
                    docanf.ProduktID != null && docanf.ProduktID.Equals(produkt.ID)) != null)
                    efiInfo.Wert = true;
    
                SeitenAuswahlEfiHinzufuegen(efi, item.Key, item.Info, produkt, true);
            }
        }

        /// <summary>
        /// Builds the customer-information section. Unlike the other headings, this one keeps the
        /// field type the factory gave it.
        /// </summary>
        private void AddBkvKundenInfo(BT_ErfassungsfeldInfo gruppe)
        {
            var vkp = Verkaufsproduktlist.FirstOrDefault();
            if (vkp == null) return;

            var efi = BT_KrankenEfiFactory.Kundeninformationsseiten;
            efi.Kennzeichen = BT_Kennzeichen.Ueberschrift;
            gruppe.Add(efi);

            var produkt = vkp.Produkt.FirstOrDefault();
            if (produkt == null) return;
            var elementeKI = new[] {
                new {Key="ProspektBKV", Seite= BT_Enumerationen.SeitenID.KV_803_ProspektBKV, Info = BT_SeitenAuswahlInfo.KV803},
                new {Key="KundeninfoBKV", Seite= BT_Enumerationen.SeitenID.KV_805_KundeninformationBKV, Info = BT_SeitenAuswahlInfo.KV805},
                new {Key="KV825", Seite= BT_Enumerationen.SeitenID.KV_825_KundeninformationKV, Info = BT_SeitenAuswahlInfo.KV825},
                new {Key="KV826", Seite= BT_Enumerationen.SeitenID.KV_826_PraxisgebuehrenABC, Info = BT_SeitenAuswahlInfo.KV826},
                new {Key="KV827", Seite= BT_Enumerationen.SeitenID.KV_827_ImmerDaBeiPflegebeduerftigkeit, Info = BT_SeitenAuswahlInfo.KV827}
            };

            // Collects the elementary products other than the KVZ7, KVZ6 and PTV tariffs. Example:
            // a product holding only KVZ6 and PTV yields an empty list, so the KV825 page is
            // skipped below.
            List<BT_Elementarprodukt> elementarprodukte = produkt.Elementarprodukt.Where(item => item.Bezeichnung != BT_Tarif.KV_TARIFE.KVZ7.ToString() &&
                                                       item.Bezeichnung != BT_Tarif.KV_TARIFE.KVZ6.ToString() && item.Bezeichnung != BT_Tarif.KV_TARIFE.PTV.ToString()).ToList();
            // This cast throws if the first product is not a BT_KrankenProdukt.
            var krankenprodukt = (BT_KrankenProdukt)produkt;

            foreach (var item in elementeKI)
            {
                
                // KV825 is offered only when at least one elementary product remains after the
                // filter.
                if (item.Key == "KV825" && !elementarprodukte.Any())
                    continue;

                // KV826 needs a KOMP or KOMPZ tariff, and KV827 needs a Care tariff. The brochure
                // and the customer information are always offered.
                if (item.Key == "KV826" && !krankenprodukt.HatKOMP() && !krankenprodukt.HatKOMPZ())
                    continue;

                if (item.Key == "KV827" && !krankenprodukt.HatCare())
                    continue;
                
                var efiKunde = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = item.Key,
                    AnzeigeText = item.Info.GuiText,
                    Wert = false,
                    Typ = BT_Typ.CheckBox
                };
                if (Daten.Dokumentanforderung.FirstOrDefault(docanf => docanf.DokumentID.Any(str => str.Equals(item.Seite.ToString())) &&
                    docanf.ProduktID != null && docanf.ProduktID.Equals(produkt.ID)) != null)
                    efiKunde.Wert = true;
                SeitenAuswahlEfiHinzufuegen(efi, item.Key, item.Info, produkt, true);
            }
        }
        #endregion

        /// <summary>
        /// True when TAA has at least fnum financing shares. Example: with two shares, fnum 2 gives
        /// true and fnum 3 gives false. With fnum 0 the result is true whenever the list exists.
        /// </summary>
        private bool HatWeitereFinanzierung(int fnum)
        {
            return TAA != null && TAA.Finanzierung != null && (TAA.Finanzierung.Count >= fnum);
        }

        /// <summary>
        /// Sets the financing form of share fnum, which sits at list index fnum − 1. The call does
        /// nothing when TAA, its list or that entry is missing.
        /// </summary>
        private void SetFinanzierungArt(int fnum, string text)
        {
            if ((TAA == null) || (TAA.Finanzierung == null) || (TAA.Finanzierung.Count < fnum)) return;
            var fin = TAA.Finanzierung[fnum - 1];
            if (fin == null) return;
            if (text == "arbeitgeberfinanziert")
            {
                // If the share already has this form, the method returns before anything is
                // written, so an existing mixed preset is also left as it is.
                if (HatBereits(fnum, BT_ST_Finanzierungsform.Arbeitgeberfinanziert)) return;
                fin.FinanzierungArt = BT_ST_Finanzierungsform.Arbeitgeberfinanziert;
                // Choosing a single payer removes any mixed-financing preset.
                fin.VorgabeMischfinanzierung = null;
            }
            else if (text == "arbeitnehmerfinanziert")
            {
                if (HatBereits(fnum, BT_ST_Finanzierungsform.BAV_arbeitnehmerfinanziert)) return;
                fin.FinanzierungArt = BT_ST_Finanzierungsform.BAV_arbeitnehmerfinanziert;
                fin.VorgabeMischfinanzierung = null;
            }
            else
            {
                // Any text other than the two fixed values, including an empty or unknown string,
                // selects mixed financing. A share that is already mixed keeps its preset; otherwise
                // the preset share is set to 50 percent.
                if (HatBereits(fnum, BT_ST_Finanzierungsform.BeteiligtFinanziert)) return;
                fin.FinanzierungArt = BT_ST_Finanzierungsform.BeteiligtFinanziert;
                fin.VorgabeMischfinanzierung = new BT_Beitrag()
                {
                    Prozentsatz = 50.0m
                };
            }
        }

        /// <summary>
        /// Turns the form of share fnum back into the text that SetFinanzierungArt accepts:
        /// "arbeitgeberfinanziert", "arbeitnehmerfinanziert" or "mischfinanziert". Passing that
        /// text back to the setter selects the same form again. A missing share or any other form
        /// gives an empty string.
        /// </summary>
        private string GetFinanzierungArtAsString(int fnum)
        {
            if ((TAA == null) || (TAA.Finanzierung == null) || (TAA.Finanzierung.Count < fnum)) return "";
            var fin = TAA.Finanzierung[fnum - 1];
            if (fin == null) return "";
            switch (fin.FinanzierungArt)
            {
                case BT_ST_Finanzierungsform.Arbeitgeberfinanziert: return "arbeitgeberfinanziert";
                case BT_ST_Finanzierungsform.BAV_arbeitnehmerfinanziert: return "arbeitnehmerfinanziert";
                case BT_ST_Finanzierungsform.BeteiligtFinanziert: return "mischfinanziert";
                default: return "";
            }
        }
    }
}
