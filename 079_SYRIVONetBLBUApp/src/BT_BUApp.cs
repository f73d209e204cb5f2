/*
 * Builds a disability-income (BU) offer from key-value entries sent by an app, calculates it and
 * returns the results as new key-value entries. Create first builds the base data in Init: one
 * person, a sales product with a monthly-paid product, and a BU main insurance for that person. It
 * then passes each input entry to SetWert, which writes it onto the person, the main insurance or
 * the product, or keeps it in a field. Rechnen needs an instance from Create. It caps the end age
 * and the monthly rent by the occupation's limits, runs the inherited calculation, and packs the
 * computed values together with any hints and corrected inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BUApp
{
    /// <summary>
    /// Berufsunfähigkeit-Angebot für die App
    /// </summary>
    public class BT_BUApp : BT_Leben
    {
        #region Felder zur Speicherung von Schlüsseln, die nicht direkt auf die Datenstruktur einwirken

        /// <summary>
        /// Filled by SetWert with the app's raw value for the matching key; these keys are stored
        /// here instead of being written onto the person or the product.
        /// </summary>
        string m_taetigkeitKey;
        string m_beruflicheStellungKey;
        string m_berufsausbildungKey;
        /// <summary>
        /// Holds "j" when the app sent true for Nikotinkonsum, and "n" for false or a missing
        /// boolean.
        /// </summary>
        string m_nikotinkonsumKey;

        #endregion Felder zur Speicherung von Schlüsseln, die nicht direkt auf die Datenstruktur einwirken

        #region Schlüssel im BT_DMSchnittstelleApp

        /// <summary>
        /// Geburtsdatum der VP
        /// </summary>
        public const string SchluesselGebDat = "GebDat";

        /// <summary>
        /// Geschlecht der VP
        /// </summary>
        public const string SchluesselGeschlecht = "Geschlecht";

        /// <summary>
        /// Beruf der VP
        /// </summary>
        public const string SchluesselBeruf = "Beruf";

        /// <summary>
        /// Zusatz OED
        /// </summary>
        public const string SchluesselOED = "OED";

        /// <summary>
        /// Monatliche BU-Rente
        /// </summary>
        public const string SchluesselBURente = "BURente";

        /// <summary>
        /// Nettobeitrag
        /// </summary>
        public const string SchluesselNettobeitrag = "Nettobeitrag";

        /// <summary>
        /// Endalter für BU
        /// </summary>
        public const string SchluesselEndalter = "Endalter";

        /// <summary>
        /// Tätigkeit
        /// </summary>
        public const string SchluesselTaetigkeit = "Taetigkeit";

        /// <summary>
        /// Berufliche Stellung
        /// </summary>
        public const string SchluesselBeruflicheStellung = "BeruflicheStellung";

        /// <summary>
        /// Berufsausbildung
        /// </summary>
        public const string SchluesselBerufsausbildung = "Berufsausbildung";

        /// <summary>
        /// Nikotinkonsum
        /// </summary>
        public const string SchluesselNikotinkonsum = "Nikotinkonsum";

        /// <summary>
        /// Versicherte Rente p.a.
        /// </summary>
        public const string SchluesselErgWertAbsicherung = "ErgWertAbsicherung";

        /// <summary>
        /// Tarifstring
        /// </summary>
        public const string SchluesselErgTarifstring = "ErgTarifstring";

        /// <summary>
        /// Ergebnis Berufsgruppe
        /// </summary>
        public const string SchluesselErgBerufsgruppe = "ErgBerufsgruppe";

        /// <summary>
        /// Ergebnis, ob eine Beitragsoptimierung möglich ist
        /// </summary>
        public const string SchluesselErgBeitragoptimierungMoeglich = "ErgBeitragoptimierungMoeglich";

        /// <summary>
        /// Ergebnis Anzahl Monate der Beitragszahlungsdauer
        /// </summary>
        public const string SchluesselErgAnzahlMonateBzd = "ErgAnzahlMonateBzd";

        #endregion Schlüssel im BT_DMSchnittstelleApp

        #region Initialisierung

        /// <summary>
        /// Erstelle ein neues BT_BUApp-Angebot aus den Eingaben der App
        /// </summary>
        /// <param name="_werte">Liste der Eingaben im Format des BT_DMSchnittstelleApp</param>
        public static BT_BUApp Create(IEnumerable<BT_ErfassungsfeldInfoApp> _werte)
        {
            // Init must run before the inputs are applied, because SetWert returns without effect
            // while LebenProdukt, its main insurance or VersichertePerson is null.
            var bu = new BT_BUApp();
            bu.Init();
            // Entries are applied in the order given; a key that appears twice is applied twice
            // (see SetWert for what that means per key).
            foreach (BT_ErfassungsfeldInfoApp efi in _werte)
                bu.SetWert(efi);
            // Passes the end age that may have arrived via the Endalter key back to the inherited
            // update, so the product reflects it before any calculation.
            if (bu.LebenElementarProduktHV != null)
                bu.AktualisiereEndalterDerHV(bu.LebenElementarProduktHV.Endalter, bu.LebenProdukt);

            // Versicherungsbeginn im Produkt aktualisieren
            bu.LebenProdukt.Beginn_DateTime = bu.LebenElementarProduktHV.Beginn_DateTime;

            return bu;
        }

        /// <summary>
        /// Datenbasis initialisieren
        /// Grundwerte setzen, wie sie für die Aufnahme der Angebotswerte notwendig sind
        /// </summary>
        void Init()
        {
            // The offer uses a fresh application object holding exactly one person and one sales
            // product; Daten is only replaced at the end, once the structure is complete.
            var ga = new BT_Antrag();

            var p = ga.NeuePersonErstellenUndHinzufuegen();
            ga.NeuesVerkaufsproduktUndLebenProdukt();
            // New offers are always rated on the current tariff generation.
            ga.Verkaufsprodukt.Last().SetTarifgeneration(LebenBasis.BT_LebenBasis.AktuelleTarifgeneration);
            var prod = ga.Verkaufsprodukt.Last().Produkt.FirstOrDefault() as BT_Produkt;
            // The sales product must contain a product of the Leben BT_Produkt type, otherwise the
            // offer cannot be built.
            if (prod == null)
                throw new Exception("Fehler beim Erstellen von BT_LebenProdukt!");
            prod.SetGewuenschteZahlungsweise(BT_ST_Zahlungsweise.Monatlich_8);

            // The BU main insurance pays a rent, is paid monthly like the product, and uses
            // surplus for premium offsetting; SetWert sets that surplus use again whenever a rent
            // or premium is given.
            var eprod = new BT_ArbeitskraftAbsicherung
            {
                Produktgruppe = BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung,
                IstHauptversicherung = true,
                Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente,
                Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU,
                GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08,
                Tarifgeneration = LebenBasis.BT_LebenBasis.AktuelleTarifgeneration
            };
            eprod.Produktattribut.Add(BT_ST_Produktattribut.Zusatz_USA);
            eprod.Produktattribut.Add(BT_ST_Produktattribut.Gesundheitspruefung_ohneBearbeitung);
            // The start date comes from the inherited default for this elementary product; Create
            // later copies it onto the product.
            eprod.Beginn_DateTime = GetVorbelegungVersicherungsbeginn(eprod);
            prod.Elementarprodukt.Add(eprod);
            var vp = new BT_VersichertePerson { PartnerID = p.PartnerID };
            // Every BU elementary product in the product is tied to the created person's
            // PartnerID, whether it already had an insured person or gets a new one here.
            foreach (var ep in prod.Elementarprodukt)
            {
                var bErwerb = ep as BT_ArbeitskraftAbsicherung;
                if (bErwerb != null && bErwerb.VersichertePerson == null)
                    bErwerb.VersichertePerson = new BT_VersichertePerson { PartnerID = vp.PartnerID };
                else if (bErwerb != null)
                    bErwerb.VersichertePerson.PartnerID = vp.PartnerID;
            }
            Daten = ga;
        }

        /// <summary>
        /// Einen einzelnen Wert der Eingabe auf das interne Datenmodell setzen
        /// </summary>
        /// <param name="_efi">Schlüssel-Wert-Paar der Eingabe im Format für die Schnittstelle mit der App</param>
        void SetWert(BT_ErfassungsfeldInfoApp _efi)
        {
            // Entries without a key are ignored, as are keys not handled by the switch below.
            if (_efi == null || string.IsNullOrWhiteSpace(_efi.Schluessel))
                return;

            var prod = LebenProdukt;
            if (prod == null)
                return;

            var ep = prod.GetHauptVersicherung();
            if (ep == null)
                return;

            var vp = VersichertePerson;
            if (vp == null)
                return;

            // Each case maps one app key; the first three go to the insured person, OED, BURente
            // and Endalter to the main insurance, Nettobeitrag to the product, and the rest to
            // fields.
            switch (_efi.Schluessel)
            {
                case SchluesselGebDat:
                    vp.SetGeburtsdatum(_efi.Wert);
                    break;
                case SchluesselGeschlecht:
                    vp.SetGeschlecht(_efi.Wert);
                    break;
                case SchluesselBeruf:
                    vp.SetBeruf(_efi.Wert);
                    BT_LebenBerufe.GetBerufkriterien(_efi.Wert);
                    break;
                case SchluesselOED:
                    // Only true adds the public-service attribute; false or an unreadable value
                    // leaves existing attributes unchanged.
                    if (_efi.WertBool() == true)
                        ep.ProduktAttributHinzufuegen(BT_ST_Produktattribut.OeffentlicherDienst_49);
                    break;
                case SchluesselBURente:
                    // The rent gets a new GUID as ObjektID so that the calculation preset added
                    // below can point at exactly this entry. Sending the key twice adds a second
                    // rent and a second preset.
                    var rente = new BT_VersicherungssummeOderLeistung
                    {
                        ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                        Wert = _efi.WertDecimal(),
                        Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                        Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                        ObjektID = Guid.NewGuid().ToString()
                    };
                    ep.VersicherungssummeOderLeistung.Add(rente);
                    // The preset marks the guaranteed rent as the given value, so the calculation
                    // works from the rent to the premium.
                    prod.VorgabeBerechnung.Add(new BT_VorgabeBerechnung
                    {
                        ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente,
                        Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
                        ReferenzAufObjektID = rente.ObjektID
                    });
                    ep.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                    break;
                case SchluesselNettobeitrag:
                    // Works like the rent case, but the premium is stored on the product and the
                    // preset uses the product context, so the calculation works from the premium
                    // to the rent.
                    var beitrag = new BT_Beitrag
                    {
                        ArtID = BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02,
                        Betrag = _efi.WertDecimal(),
                        Zahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                        ObjektID = Guid.NewGuid().ToString()
                    };
                    prod.Beitrag.Add(beitrag);
                    prod.VorgabeBerechnung.Add(new BT_VorgabeBerechnung
                    {
                        ArtID = BT_EnumVorgabeBerechnungBasis.Nettobeitrag,
                        Kontext = BT_EnumVorgabeBerechnungKontextBasis.Produkt,
                        ReferenzAufObjektID = beitrag.ObjektID
                    });
                    ep.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08;
                    break;
                case SchluesselEndalter:
                    // Overrides the end age of the main insurance; Create passes it on, and
                    // Rechnen may lower it again.
                    ep.Endalter = _efi.WertZahl();
                    break;
                case SchluesselTaetigkeit:
                    m_taetigkeitKey = _efi.Wert;
                    break;
                case SchluesselBeruflicheStellung:
                    m_beruflicheStellungKey = _efi.Wert;
                    break;
                case SchluesselBerufsausbildung:
                    m_berufsausbildungKey = _efi.Wert;
                    break;
                case SchluesselNikotinkonsum:
                    m_nikotinkonsumKey = _efi.WertBool() == true ? "j" : "n";
                    break;
            }
        }

        #endregion Initialisierung

        #region Rechnen

        /// <summary>
        /// Rechne das Angebot.
        /// Dabei werden nur die erzeugten Werte wieder angeliefert, die Schnittstelle nicht zurückgeschrieben.
        /// Um die eingegebenen Werten zurückzuschreiben, muss die Ergebnisliste mit den Inputwerten verschmolzen werden,
        /// z.B. mit BT_DMSchnittstelleApp.Verschmelzen
        /// </summary>
        public List<BT_ErfassungsfeldInfoApp> Rechnen()
        {
            var result = new List<BT_ErfassungsfeldInfoApp>();
            // The occupation criteria are read before anything else; a null result turns off the
            // rent caps and the premium-optimisation flag below.
            var bkrit = BT_LebenBerufe.GetBerufkriterien(VersichertePerson.GetBeruf());

            Meldungen.Clear();
            // Without a main insurance the result list stays empty and nothing is calculated.
            if (LebenElementarProduktHV == null)
                return result;

            var endalter1 = LebenElementarProduktHV.Endalter;
            // Maximum end age allowed for the insured person's occupation, if any.
            var endalter2 = BT_VersichertBisAlterBuz.BuzCMaxEndalterBeruf(VersichertePerson, null);

            // Zunächst prüfen, parallel zu den UI-Checks, zusätzliche Berufsprüfungen
            if (endalter1.HasValue && endalter2.HasValue && endalter1.Value > endalter2.Value)
            {
                // Example: the app asks for end age 67 and the occupation allows 60; the end age
                // becomes 60, and both a hint and the entry Endalter = "60" go back to the app.
                AktualisiereEndalterDerHV(endalter2, LebenProdukt);
                result.Add(BT_ErfassungsfeldInfoApp.CreateHinweis("Für diesen Beruf beträgt das maximale Endalter " + endalter2.ToString() + " Jahre."));
                result.Add(BT_ErfassungsfeldInfoApp.CreateKeyValue(SchluesselEndalter, endalter2.ToString()));
            }
            var rente = LebenElementarProduktHV.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
            if (rente != null)
            {
                // A missing or zero maximum annual rent means the fixed cap of 5000 EUR monthly
                // applies instead.
                if (bkrit != null && (bkrit.BuzcMaxRente == null || bkrit.BuzcMaxRente == 0))
                {
                    if (rente.Wert > 5000)
                    {   // Berufe mit maximal 5000 Rente und ohne monatliche Mindestrente
                        rente.Wert = 5000;
                        // The amount is formatted with the current culture's separators.
                        result.Add(BT_ErfassungsfeldInfoApp.CreateHinweis("Die maximale mtl. BU-Rente beträgt " + (5000.0M).ToString("#,###.00") + " EUR."));
                        result.Add(BT_ErfassungsfeldInfoApp.CreateNK2mitTausendertrenner(SchluesselBURente, 5000));
                    }
                }
                else if (bkrit != null)
                {
                    // The criteria hold an annual maximum, e.g. 24000 gives 2000 per month; a
                    // requested 2500 is then lowered to 2000 and reported with a hint and the
                    // corrected BURente.
                    decimal renteMax = bkrit.BuzcMaxRente.Value / 12.0M;    // Jahresrente in monatliche umrechnen
                    if (rente.Wert > renteMax)
                    {   // maximal zulässige BU-Monatsrente setzen
                        rente.Wert = renteMax;
                        result.Add(BT_ErfassungsfeldInfoApp.CreateHinweis("Für diesen Beruf beträgt die maximale mtl. BU-Rente " + renteMax.ToString("#,###.00") + " EUR."));
                        result.Add(BT_ErfassungsfeldInfoApp.CreateNK2mitTausendertrenner(SchluesselBURente, renteMax));
                    }
                }
            }

            // Jetzt kann das eigentliche Rechnen angestoßen werden
            AktionenVorRechnung();
            // The rent caps are written into the data before this call, so the calculation already
            // uses the capped rent.
            var meldungen = RechneAngebot();
            // Any error message stops the method; the caller then gets only the hints and
            // corrections collected so far.
            if (meldungen != null && meldungen.Count() > 0 && meldungen.FirstOrDefault(m => m.ArtID == BT_ST_Meldungsart.Fehler) != null)
                return result;      // im Fehlerfall nix weiter tun

            // Read after the calculation, so it shows the rent that was either given or computed
            // from the premium.
            decimal? bruttorente = LebenElementarProduktHV.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
            var absicherung = WertDerAbsicherungFuerEp(LebenElementarProduktHV);
            var beitrag = BeitragNettoGemaessZahlweise(LebenProdukt);
            var beruf = LebenElementarProduktHV.GetBerufsgruppe();
            // This holds the tariff string and is sent under SchluesselErgTarifstring.
            var monate = BT_LebenBasis.ErzeugeTarifstring(LebenProdukt, true, false, PartnerListe);
            // This holds the premium payment term in months and is sent under
            // SchluesselErgAnzahlMonateBzd, e.g. a 30-year term gives "360".
            var tarifstring = (LebenElementarProduktHV.GetBeitragsZahlungsDauerJahre() * 12).ToString();

            // Ergebniswerte zusätzlich verpacken
            if (bruttorente.HasValue)
                result.Add(BT_ErfassungsfeldInfoApp.CreateNK2mitTausendertrenner(SchluesselBURente, bruttorente.Value));
            if (beitrag != null)
                result.Add(BT_ErfassungsfeldInfoApp.CreateKeyValue(SchluesselNettobeitrag, beitrag));
            // The protection value is the only result that is always sent, formatted without
            // decimals.
            result.Add(BT_ErfassungsfeldInfoApp.CreateNK0mitTausendertrenner(SchluesselErgWertAbsicherung, absicherung));
            if (beruf != null)
                result.Add(BT_ErfassungsfeldInfoApp.CreateKeyValue(SchluesselErgBerufsgruppe, beruf));
            if (monate != null)
                result.Add(BT_ErfassungsfeldInfoApp.CreateKeyValue(SchluesselErgTarifstring, monate));
            if (bkrit != null && bkrit.ClusterID != null)
            {
                // Clusters 0, 2, 3 and 4 report that premium optimisation is not possible, every
                // other cluster reports that it is; without a cluster the key is left out.
                if (bkrit.ClusterID == 0 || bkrit.ClusterID == 2 || bkrit.ClusterID == 3 || bkrit.ClusterID == 4)
                    result.Add(BT_ErfassungsfeldInfoApp.CreateKeyValue(SchluesselErgBeitragoptimierungMoeglich, "NO"));
                else
                    result.Add(BT_ErfassungsfeldInfoApp.CreateKeyValue(SchluesselErgBeitragoptimierungMoeglich, "YES"));
            }
            if (tarifstring != null)
                result.Add(BT_ErfassungsfeldInfoApp.CreateKeyValue(SchluesselErgAnzahlMonateBzd, tarifstring));

            return result;
        }

        #endregion Rechnen
    }
}
