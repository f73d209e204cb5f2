/*
 * Builds the selection entries for the printable documents of a health-insurance application
 * screen. Each entry is added to a field-info group that the caller passes in. The
 * customer-information part picks page pairs from the tariffs in the product list and from the
 * user's BKK_GS right. The group-insurance part picks pages from the customer's group contract
 * number. The additional-declarations part turns the attachments needed for a product into
 * pre-checked checkbox entries and sorts them. The class's shared state is read or set along the
 * way: Verkaufsproduktlist, TAA and SortierteDokumente.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AnalyseOF;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBestandsaktion;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using Microsoft.Win32;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace SYRIVO.Net.BL.KrankenOF
    // Anmerkung: Die Benennung dieser Klasse ist Unlogisch.
    // Das OF sollte am Ende stehen. Hier handelt es sich aber um eine Basisklasse für
    // alle Oberflächen.
    // auf die Umbenennung wird verzichtet, da die Branche sonst durch die Qualitätssicherung
    // laufen muss.
{
    /// <summary>
    /// Basisklasse für Krankenantrag-Oberflächen
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Erzeugt die Gruppe mit den Daten für die im Kundengespraech mitgegebenen Kundeninformationen
        /// und zugehörigen Feldern
        /// </summary>
        /// <param name="gruppe">Gruppe mit den Kundeninformationen</param>
        /// <param name="produktListe">Komplette Produktliste</param>
        protected void AddKundenInformationenEfis(BT_ErfassungsfeldInfo gruppe, IEnumerable<BT_KrankenProdukt> produktListe)
        {
            // Every page added below gets this same building block: the first entry of
            // Verkaufsproduktlist, or null if that list is empty. It does not matter which product
            // in produktListe matched the tariff.
            var baustein = Verkaufsproduktlist.FirstOrDefault();

            // The right is read once. For six page families (KV278, KV391_001, KV391, KV454,
            // KV169, KV386) it picks the suffixed page variant over the standard one.
            bool bkkGs = AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.KV_BKKGS);
            // This boolean headline becomes the parent of every page chosen below. It is marked as
            // an unweighted error and typed as a headline.
            var efi = BT_ErfassungsfeldFabrik.InfoBool("Kundeninformationsseiten", "Kundeninformationsseiten");
            efi.Kennzeichen = BT_Kennzeichen.UnbewerteterFehler;
            efi.Typ = BT_Typ.EfiUeberschrift;
            // An existing list is reused as it is, and any other sequence is materialized once.
            // This keeps the many Any checks below from enumerating the source again each time.
            IList<BT_KrankenProdukt> listeProdukte = produktListe as IList<BT_KrankenProdukt> ?? produktListe.ToList();

            // If any product has one of these four tariffs, the risk-analysis and
            // calculation-scheme pages are added first. For example, a product with only
            // KBN_STATIONAR and the BKK_GS right adds KV029, KV079, KV278_008, KV282 and then
            // KV386_008 in the last block.
            if (listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_TZN))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_TZN_LEISTUNG))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KBN_STATIONAR))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KBN_AMBULANT)))
            {
                SeitenAuswahlEfiHinzufuegen(
                    efi,
                    BT_Kundeninformation.SdRiskanalyse.ToString(),
                    BT_SeitenAuswahlInfo.KV029, baustein);
                SeitenAuswahlEfiHinzufuegen(
                    efi,
                    BT_Kundeninformation.SdRechenschema.ToString(),
                    BT_SeitenAuswahlInfo.KV079, baustein);
                // Inside the outer block this repeats the outer condition. So exactly one of the
                // two KB customer-information variants is added whenever the outer block runs.
                if (listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_TZN))
                    || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_TZN_LEISTUNG))
                    || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KBN_STATIONAR))
                    || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KBN_AMBULANT)))
                {
                    if (bkkGs)
                    {
                        SeitenAuswahlEfiHinzufuegen(
                            efi,
                            BT_Kundeninformation.SdKundeninformationKBBKKGS.ToString(),
                            BT_SeitenAuswahlInfo.KV278_008, baustein);
                    }
                    else
                    {
                        SeitenAuswahlEfiHinzufuegen(
                            efi,
                            BT_Kundeninformation.SdKundeninformationKB.ToString(),
                            BT_SeitenAuswahlInfo.KV278, baustein);
                    }
                }
                // The package-combination page depends only on KBN_STATIONAR, not on the other
                // three tariffs of the outer check.
                if (listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KBN_STATIONAR)))
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdPaketkombi.ToString(),
                        BT_SeitenAuswahlInfo.KV282, baustein);
                }
            }
            // Plain ZBK gets its own information page. It is separate from the ambulatory,
            // intensive and inpatient ZBK tariffs handled next.
            if (listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.ZBK)))
            {
                if (bkkGs)
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdZBKInformationenBKKGS.ToString(),
                        BT_SeitenAuswahlInfo.KV391_011, baustein);
                }
                else
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdZBKInformationen.ToString(),
                        BT_SeitenAuswahlInfo.KV391_001, baustein);
                }
            }
            // A product list with both ZBK and a ZBK_* tariff adds both the KV391_001-family page
            // and the KV391-family page.
            if (listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.ZBK_AMBULANT))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.ZBK_INTENSIV))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.ZBK_STATIONAER)))
            {
                if (bkkGs)
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdZBKInformationenAISBKKGS.ToString(),
                        BT_SeitenAuswahlInfo.KV391_008,
                        baustein);
                }
                else
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdZBKInformationenAIS.ToString(),
                        BT_SeitenAuswahlInfo.KV391,
                        baustein);
                }
            }
            // KB_KOMPAKT_DUO appears here and in the next block. For example, a non-BKK_GS Duo
            // product adds KV454, KV169 and KV170 in that order.
            if (listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_KOMPAKT))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_KOMPAKT_LEISTUNG))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_KOMPAKT_DUO)))
            {
                if (bkkGs)
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdZahnzusatzGeruest.ToString(),
                        BT_SeitenAuswahlInfo.KV454_008,
                        baustein);
                }
                else
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdZahnzusatz.ToString(),
                        BT_SeitenAuswahlInfo.KV454,
                        baustein);
                }
            }
            if (listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_KOMPAKT_DUO)))
            {
                if (bkkGs)
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdExtraGeruest.ToString(),
                        BT_SeitenAuswahlInfo.KV169_008,
                        baustein);
                }
                else
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdExtra.ToString(),
                        BT_SeitenAuswahlInfo.KV169,
                        baustein);
                }
                // The contribution page follows the Extra page for every Duo product, whether or
                // not the user has the BKK_GS right.
                SeitenAuswahlEfiHinzufuegen(
                    efi,
                    BT_Kundeninformation.MeDBeitrag.ToString(),
                    BT_SeitenAuswahlInfo.KV170,
                    baustein);
            }
            // The travel health page has no BKK_GS variant and depends only on AUSLAND_1.
            if (listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.AUSLAND_1)))
            {
                SeitenAuswahlEfiHinzufuegen(
                    efi,
                    BT_Kundeninformation.SdInformationenZuAuslandsreisekrankenversicherung.ToString(),
                    BT_SeitenAuswahlInfo.KV052_001,
                    baustein);
            }
            // This list is wider than the KB check above: it also covers KB_TZN_DUO and the two
            // KOMPLETTSCHUTZ tariffs. Those three alone trigger only this page and none of the KB
            // pages.
            if (listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_TZN))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_TZN_LEISTUNG))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_TZN_DUO))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KBN_STATIONAR))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KBN_AMBULANT))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_KOMPLETTSCHUTZ))
                || listeProdukte.Any(p => p.HatTarif(BT_Tarif.KV_TARIFE.KB_KOMPLETTSCHUTZ_KI)))
            {
                if (bkkGs)
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdInformationenZuDiamantspezial.ToString(),
                        BT_SeitenAuswahlInfo.KV386_008,
                        baustein);
                }
                else
                {
                    SeitenAuswahlEfiHinzufuegen(
                        efi,
                        BT_Kundeninformation.SdInformationenZuDiamant.ToString(),
                        BT_SeitenAuswahlInfo.KV386,
                        baustein);
                }
            }
            // The headline goes into the group only when it has at least one child. With no
            // matching tariff, the group gets no customer-information entry at all.
            if (efi.KindInfos.Count > 0)
            {
                gruppe.Add(efi);
            }
        }

        /// <summary>
        /// Erzuegt die Anlagen für die Gruppenversicherung
        /// </summary>
        /// <param name="gruppe">Gruppe für die EFIs</param>
        /// <param name="produkt">Produkt</param>
        protected void AddAnlagenZurGruppenversicherung(
            BT_ErfassungsfeldInfo gruppe,
            BT_KrankenProdukt produkt)
        {
            // The customer may be null. The two group-contract checks below guard against that,
            // and the Verbandsprofil page is still added then.
            BT_Person person = getKunde();
            // The field info comes from the factory property, and its key is used to look up an
            // existing document request for this product.
            BT_ErfassungsfeldInfo<bool?> efi = BT_KrankenEfiFactory.AnlagenZurGruppenversicherung;
            // The checkbox value reflects whether a document request with this key already exists
            // for the given product.
            efi.Wert = DokumentAnforderungVorhanden(efi.Schluessel, produkt);

            // The parent is added to the group before its page entries are attached, so it is
            // present even if no contract number matches.
            gruppe.Add(efi);
            // The contract number is compared as a string. Convert.ToString on the integer gives
            // "139", and a match adds the Ufb/Umu application page.
            if (person != null && person.Gruppenvertragspartner != null
                && person.Gruppenvertragspartner.Gruppenvertragsnummer == Convert.ToString(139))
            {
                SeitenAuswahlEfiHinzufuegen(
                    efi, "AufnahmeantragUfbUmu",
                    BT_SeitenAuswahlInfo.AufnahmeantragUfbUmu, produkt);
            }
            // This is the same null-safe check against "138". A single contract number can match
            // at most one of the two branches.
            if (person != null && person.Gruppenvertragspartner != null
                && person.Gruppenvertragspartner.Gruppenvertragsnummer == Convert.ToString(138))
            {
                SeitenAuswahlEfiHinzufuegen(
                    efi, "AufnahmeantragBaf",
                    BT_SeitenAuswahlInfo.AufnahmeantragBaf,
                    produkt);
            }
            // The association profile is attached in every case, as the last child.
            SeitenAuswahlEfiHinzufuegen(
                efi, "Verbandsprofil", BT_SeitenAuswahlInfo.Verbandsprofil,
                produkt);
        }

        /// <summary>
        /// Erzeugt die ungeordneten und uns unbekannten zusaetzlichen Erklaerungen
        /// </summary>
        /// <param name="gruppe">Gruppe für unseren Dokumentenhai-Datenbestand unbekannten zusätzlichen Erklärungen</param>
        /// <param name="produkt">Produkt.</param>
        protected void AddZusatzerklaerungen(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt)
        {
            // The group field info comes from the factory and is filled only if at least one
            // needed attachment exists.
            BT_ErfassungsfeldInfo efiZusaetzlicheErklaerungen = BT_KrankenEfiFactory.GruppeZusatzerklaerungen;

            // The full list of additional declarations is copied into a List so that entries can
            // be removed from it.
            List<BT_AnlagenZumAntragInfo> alleZusaetzlichenErklaerungen = BT_AnlagenZumAntragInfo.AlleZusaetzlichenErklaerungenKV().ToList();
            // The needed attachments depend on the product and on TAA. This list, not the full
            // one, becomes the checkboxes below.
            List<BT_AnlagenZumAntragInfo> benoetigteAnlagenZumAntrag = GetAlleBenoetigtenAnlagenZumAntrag(produkt, TAA);

            foreach (BT_AnlagenZumAntragInfo benoetigt in benoetigteAnlagenZumAntrag)
            {
                BT_AnlagenZumAntragInfo benoetigt1 = benoetigt;
                // The lambda captures a per-iteration copy. RemoveAll drops every full-list entry
                // whose print number equals the needed one, including duplicates with that number.
                alleZusaetzlichenErklaerungen.RemoveAll(anlage => anlage.DruckstueckNummer == benoetigt1.DruckstueckNummer);
            }

            // SortierteDokumente is shared class state. It is set to an empty list here only if it
            // was still null, and is never replaced once set.
            if (SortierteDokumente == null)
            {
                SortierteDokumente = new List<BT_Dokumentanforderung>();
            }

            // hole Anlagen zum Antrag für Benutzerinformationen
            List<BT_ErfassungsfeldInfo> anlagenZumAntragZusaetzlichErklaerungenEfis =
                benoetigteAnlagenZumAntrag.Select(info => GetEfiAnlageZumAntrag(info, true)).Cast<BT_ErfassungsfeldInfo>().ToList();
            // With no needed attachments, the method returns before the group is added, so the
            // caller's group stays unchanged.
            if (anlagenZumAntragZusaetzlichErklaerungenEfis.Count <= 0)
            {
                return;
            }
            // Each entry's display text already starts with its print number (see
            // GetEfiAnlageZumAntrag), and that text is what the comparison is given.
            anlagenZumAntragZusaetzlichErklaerungenEfis.Sort(BT_ErfassungsfeldInfo.VergleicheAnzeigeText);
            // The sorted checkboxes become children of the declarations group, which is then added
            // to the caller's group once.
            efiZusaetzlicheErklaerungen.KindInfos.AddRange(anlagenZumAntragZusaetzlichErklaerungenEfis);
            gruppe.Add(efiZusaetzlicheErklaerungen);
        }

        /// <summary>
        /// Gibt die EFI für eine Anlage zum Antrag zurück
        /// </summary>
        /// <param name="anlagenZumAntragInfo">Anlage zum Antrag</param>
        /// <param name="vorbelegung">Soll die Efi vorbelegt werden?</param>
        /// <returns>Kennzeichen-Efi der Anlage zum Antrag</returns>
        public BT_ErfassungsfeldInfo<bool?> GetEfiAnlageZumAntrag(BT_AnlagenZumAntragInfo anlagenZumAntragInfo,
            bool vorbelegung = false)
        {
            // A null attachment gives a null result. This is the only early exit in the method.
            if (anlagenZumAntragInfo == null)
            {
                return null;
            }

            // The print number becomes the field key. The vorbelegung flag is passed to the
            // factory, and AddZusatzerklaerungen passes true.
            BT_ErfassungsfeldInfo<bool?> efi = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung(
                anlagenZumAntragInfo.DruckstueckNummer, anlagenZumAntragInfo.AnzeigeText,
                vorbelegung);

            // The display text is rewritten as the key, a space, then the original text. For
            // example, key "A12" and text "Vollmacht" give "A12 Vollmacht".
            efi.AnzeigeText = string.Format(
                "{0} {1}",
                efi.Schluessel,
                efi.AnzeigeText);

            return efi;
        }
    }
}
