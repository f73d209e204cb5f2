/*
 * Builds the group of individually printable pages for a health insurance offer. The group comes
 * from a factory and has every field enabled; it is made display-only unless the output scope is
 * Individuell. For the first sales product, expander fields are added for the offer and PC
 * application pages and for the consumer information. Customer information, group insurance
 * attachments and supplementary declarations are then added depending on the first health product.
 * Each page checkbox is created by SeitenAuswahlEfiHinzufuegen under its parent expander, and
 * document requests in Daten decide which entries start checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {

        /// <summary>
        /// Auswahl der einzeln zu druckenden Seiten
        /// </summary>
        protected virtual BT_ErfassungsfeldInfo GruppeIndividuelleSeitenauswahl()
        {
            var gruppe = BT_KrankenEfiFactory.GruppeIndividuelleSeitenauswahl;

            // Enabled is set for all fields first, so the display-only flag added next is layered
            // on top rather than replaced.
            gruppe.SetKennzeichenFuerAlle(BT_Kennzeichen.Enabled);

            if( BT_UmfangDerAusgabeReiterAusgabe.GetUmfangDerAusgabeReiterAusgabe(Daten) != BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
                gruppe.AddKennzeichen(BT_Kennzeichen.NurAnzeige);

            // Without a sales product, the group is returned with its flags but no page fields.
            var kp = Verkaufsproduktlist.FirstOrDefault();
            if( kp == null)
                return gruppe;

            // Only BT_KrankenProdukt entries are kept. If there are none, every FirstOrDefault
            // below yields null.
            var produktliste = kp.Produkt.OfType<BT_KrankenProdukt>().ToList();

            AddAngebotMitPcAntragEfis(gruppe, produktliste);

            AddVerbraucherinformationenEfis(gruppe, produktliste.FirstOrDefault());

            var amaeproduktOderHauptproduktOhneRV = produktliste.FirstOrDefault();

            // Customer information is offered only when the first product is neither full nor
            // supplementary cover. An empty list skips it.
            if (amaeproduktOderHauptproduktOhneRV != null 
                && !amaeproduktOderHauptproduktOhneRV.IstVollversicherung() 
                && !amaeproduktOderHauptproduktOhneRV.IstZusatzversicherung())
            {
                AddKundenInformationenEfis(gruppe, produktliste);
            }

            // Group insurance attachments apply only when the first product's calculation basis is
            // Kopfzahl.
            if (amaeproduktOderHauptproduktOhneRV != null && amaeproduktOderHauptproduktOhneRV.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Kopfzahl)
            {
                AddAnlagenZurGruppenversicherung(gruppe, produktliste.FirstOrDefault());
            }

            // This call also runs with an empty list, in which case it receives null.
            AddZusatzerklaerungen(gruppe, produktliste.FirstOrDefault());
            return gruppe;
        }

        protected void AddAngebotMitPcAntragEfis(BT_ErfassungsfeldInfo gruppe, IEnumerable<BT_KrankenProdukt> produktListe)
        {
            var vkp = Verkaufsproduktlist.FirstOrDefault();
            if (vkp == null)
                return;

            var efiPcAntrag = BT_KrankenEfiFactory.AngebotMitPCAntrag;
            // Assigning Kennzeichen replaces any flags from the factory rather than adding to
            // them.
            efiPcAntrag.Kennzeichen = BT_Kennzeichen.Expander;
            efiPcAntrag.Typ = BT_Typ.Boolean;

            gruppe.Add(efiPcAntrag);

            SeitenAuswahlEfiHinzufuegen(efiPcAntrag, "Inhaltsverzeichnis", BT_SeitenAuswahlInfo.Inhaltsverzeichnis, vkp, false);

            //dienstleister-daten holen
            var efiAnschreiben = BT_KrankenEfiFactory.Anschreiben;
            // Finds a document request that lists the Anschreiben page ID and whose ProduktID
            // matches the sales product; such a request preselects the cover letter.
            var dienstleisterdaten = Daten.Dokumentanforderung.FirstOrDefault(docanf => docanf.DokumentID.Any(str => str.Equals(BT_Enumerationen.SeitenID.Anschreiben.ToString())) && docanf.ProduktID != null && docanf.ProduktID.Equals(vkp.ID));
            if (dienstleisterdaten != null)
            {
                efiAnschreiben.Wert = true;
            }

            SeitenAuswahlEfiHinzufuegen(efiPcAntrag, "Anschreiben", BT_SeitenAuswahlInfo.Anschreiben, vkp, true);

            //individuelles Anschreiben

            var efiIndividuellerAnschreibenText = BT_KrankenEfiFactory.AnschreibenIndividuellText;
            efiIndividuellerAnschreibenText.StandardWert = Properties.Resources.AnschreibenIndividuellStandardText;

            if (dienstleisterdaten != null)
            {
                // A missing Freitext is written back into the request as the standard text, so the
                // request and the field hold the same text.
                if (dienstleisterdaten.Freitext == null)
                    dienstleisterdaten.Freitext = efiIndividuellerAnschreibenText.StandardWert;
                efiIndividuellerAnschreibenText.Wert = dienstleisterdaten.Freitext;
            }

            efiPcAntrag.Add(efiIndividuellerAnschreibenText);

            // A null Wert counts as false, so the custom text stays hidden unless the cover letter
            // is selected. The following condition ties that visibility to Anschreiben being true.
            if (!( efiAnschreiben.Wert ?? false))
                efiIndividuellerAnschreibenText.AddUnsichtbarUndKeinSetter();
            efiPcAntrag.AddBedingung(BT_BedingungFabrik.DelUnsichtbarSetterNichtAufrufen(efiAnschreiben.Schluessel, BT_Vergleich.Gleich, true, efiIndividuellerAnschreibenText.Schluessel));

            // Pairs a null key with the standard text, which is passed to the Wert condition on
            // AnschreibenIndividuellFreitext.
            var freitexte = new[] {new Tuple<string, object>(null, efiIndividuellerAnschreibenText.StandardWert)};
            efiPcAntrag.AddBedingung(BT_BedingungFabrik.Wert("Anschreiben", BT_Vergleich.Gleich, true, "AnschreibenIndividuellFreitext", freitexte));

            SeitenAuswahlEfiHinzufuegen(efiPcAntrag, "Angebot", BT_SeitenAuswahlInfo.Angebot(), vkp, true);
            // The application, service provider list and certificate pages are bound to the sales
            // product's first product instead of the sales product itself.
            SeitenAuswahlEfiHinzufuegen(efiPcAntrag, "Antrag", BT_SeitenAuswahlInfo.Antrag(vkp.Produkt.FirstOrDefault()), vkp.Produkt.FirstOrDefault(), true);
            SeitenAuswahlEfiHinzufuegen(efiPcAntrag, "Dienstleisterliste", BT_SeitenAuswahlInfo.Dienstleisterliste, vkp.Produkt.FirstOrDefault(), false);
            // The transfer value certificate is offered only when the customer has such values.
            if (BescheinigungUebertragungswerteVorhanden(getKunde()))
                SeitenAuswahlEfiHinzufuegen(efiPcAntrag, "UebertragungswertBescheinigung", BT_SeitenAuswahlInfo.UebertragungswertBescheinigung, vkp.Produkt.FirstOrDefault(), false);
            SeitenAuswahlEfiHinzufuegen(efiPcAntrag, "Beratungsbogen", BT_SeitenAuswahlInfo.Beratungsbogen(TAA), vkp, true);
            SeitenAuswahlEfiHinzufuegen(efiPcAntrag, "EinwilligungTelefonEmail", BT_SeitenAuswahlInfo.EinwilligungserklaerungTelefonEmail, vkp, true);
            SeitenAuswahlEfiHinzufuegen(efiPcAntrag, "VerzichtetAufErklaerung", BT_SeitenAuswahlInfo.Verzichtserklaerung, vkp, true);
        }


        /// <summary>
        /// The page fields use the given product, which defaults to null; the expander's
        /// preselection is checked against the sales product's first product instead.
        /// </summary>
        protected void AddVerbraucherinformationenEfis(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt = null)
        {
            var vkp = Verkaufsproduktlist.FirstOrDefault();
            if (vkp == null)
                return;

            var efiInfosVvg = BT_KrankenEfiFactory.VerbraucherinfosGemaessVVG;
            efiInfosVvg.Kennzeichen = BT_Kennzeichen.Expander;

            // The expander starts checked when a KrankenVVG document request exists for that first
            // product.
            if( DokumentAnforderungVorhanden( "KrankenVVG", vkp.Produkt.FirstOrDefault()))
                efiInfosVvg.Wert = true;

            gruppe.Add(efiInfosVvg);

            SeitenAuswahlEfiHinzufuegen(efiInfosVvg, "VVGINhaltsverzeichnis", BT_SeitenAuswahlInfo.VvgInhaltsverzeichnisKranken, produkt, true);

            SeitenAuswahlEfiHinzufuegen(efiInfosVvg, "Produktinformationsblatt", BT_SeitenAuswahlInfo.ProduktinformationsblattKranken, produkt, true);
            SeitenAuswahlEfiHinzufuegen(efiInfosVvg, "AllgemeineUndZusaetzlicheInformationen", BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenKranken, produkt, true);
            SeitenAuswahlEfiHinzufuegen(efiInfosVvg, "VertragsspezifischeInformationen", BT_SeitenAuswahlInfo.VertragsspezifischeInformationen, produkt, true);
            SeitenAuswahlEfiHinzufuegen(efiInfosVvg, "Vertragsbedingungen", BT_SeitenAuswahlInfo.Vertragsbedingungen, produkt, true);
        }
    }
}
