/*
 * Provides two groups of helpers for the value-account calculator. The first is a set of
 * predicates that pick payment components (BT_Ansparbaustein) by one-off versus recurring, payment
 * interval and the class's Beitragsart, plus setters that stamp that Beitragsart onto a
 * contribution. The second is the nested static factory, which builds BT_ErfassungsfeldInfo
 * descriptors for person data, employment, health insurance, tariff selection and the per-interval
 * payment inputs, with keys, labels, limits and option lists. Every factory property and method
 * returns a new instance on each call. Callers can therefore add flags or options to a result
 * without affecting later calls, and date limits based on DateTime.Today are worked out again at
 * each access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert;





namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {

        /// <summary>
        /// Only forwards the field info to SetWertProgrammeinstellungen; no other work is done
        /// here.
        /// </summary>
        private void SetzeWertProgrammeinstellungen(BT_ErfassungsfeldInfo x)
        {
            SetWertProgrammeinstellungen(x);
        }


        /// <summary>
        /// True only when a Beitrag exists, is not a one-off payment and carries the class's
        /// Beitragsart. The interval itself is not tested here; that is done by the BT_Einzahlung
        /// predicates below.
        /// </summary>
        private bool IstLaufenderBeitragMonatlich(BT_Ansparbaustein x)
        {
            return x.Beitrag != null &&
                   !istEinmalbeitrag(x.Beitrag) &&
                   x.Beitrag.ArtID == Beitragsart;
        }

        /// <summary>
        /// The `is` test short-circuits, so non-BT_Einzahlung components return false before
        /// Beitrag is read. For a BT_Einzahlung, Beitrag is expected to be set; the MitBeitrag
        /// variants further down test for null instead.
        /// </summary>
        private bool IstMonatlicheEinzahlung(BT_Ansparbaustein x)
        {
            return x is BT_Einzahlung &&
                   x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 &&
                   x.Beitrag.ArtID == Beitragsart;
        }

        /// <summary>
        /// Stamps the class's Beitragsart onto the contribution, which is what the predicates in
        /// this group later compare against.
        /// </summary>
        private void SetzeBeitragsartMonatlich(BT_Beitrag x)
        {
            x.ArtID = Beitragsart;
        }


        /// <summary>
        /// Same three conditions as the monthly check: Beitrag present, not one-off, matching
        /// Beitragsart.
        /// </summary>
        private bool IstLaufenderBeitragViertel(BT_Ansparbaustein x)
        {
            return x.Beitrag != null &&
                    !istEinmalbeitrag(x.Beitrag) &&
                    x.Beitrag.ArtID == Beitragsart;
        }

        /// <summary>
        /// Matches BT_Einzahlung components paid quarterly (Vierteljaehrlich_4) with the class's
        /// Beitragsart, and expects Beitrag to be present.
        /// </summary>
        private bool IstVierteljaehrlicheEinzahlung(BT_Ansparbaustein x)
        {
            return x is BT_Einzahlung &&
                   x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4 &&
                   x.Beitrag.ArtID == Beitragsart;
        }

        private void SetzeBeitragsartViertel(BT_Beitrag x)
        {
            x.ArtID = Beitragsart;
        }


        /// <summary>
        /// Same three conditions as the monthly and quarterly checks above.
        /// </summary>
        private bool IstLaufenderBeitragHalb(BT_Ansparbaustein x)
        {
            return x.Beitrag != null &&
                   !istEinmalbeitrag(x.Beitrag) &&
                   x.Beitrag.ArtID == Beitragsart;
        }

        /// <summary>
        /// Matches semiannual (Halbjaehrlich_2) BT_Einzahlung components of the class's
        /// Beitragsart, and expects Beitrag to be present.
        /// </summary>
        private bool IstHalbjaehrlicheEinzahlung(BT_Ansparbaustein x)
        {
            return x is BT_Einzahlung &&
                   x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2 &&
                   x.Beitrag.ArtID == Beitragsart;
        }

        private void SetzeBeitragsartHalb(BT_Beitrag x)
        {
            x.ArtID = Beitragsart;
        }


        /// <summary>
        /// Unlike the other recurring checks, there is no null test on Beitrag, so the component
        /// must carry a contribution before this is called.
        /// </summary>
        private bool IstLaufenderBeitragJaehrlich(BT_Ansparbaustein x)
        {
            return !istEinmalbeitrag(x.Beitrag) &&
                   x.Beitrag.ArtID == Beitragsart;
        }

        private void SetzeBeitragsartJaehrlich(BT_Beitrag x)
        {
            x.ArtID = Beitragsart;
        }


        /// <summary>
        /// Accepts one-off payments of either the class's Beitragsart or Zuzahlung, so top-up
        /// payments are counted together with regular single payments. Beitrag must be non-null.
        /// </summary>
        private bool IstEinmalbeitragDerArt(BT_Ansparbaustein x)
        {
            return istEinmalbeitrag(x.Beitrag) &&
                   (x.Beitrag.ArtID == Beitragsart ||
                    x.Beitrag.ArtID == BT_EnumBeitragErweitert.Zuzahlung);
        }


        /// <summary>
        /// The null-conditional access makes a missing Beitrag or Zahlungsweise return false
        /// instead of being dereferenced. After the null test, the cast compares the interval value
        /// itself against Monatlich_8.
        /// </summary>
        private bool IstMonatlicheEinzahlungMitBeitrag(BT_Ansparbaustein x)
        {
            return x is BT_Einzahlung &&
                   x.Beitrag?.Zahlungsweise != null &&
                   (BT_ST_Zahlungsweise)x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 &&
                   x.Beitrag.ArtID == Beitragsart;
        }

        /// <summary>
        /// Null-tolerant version of the quarterly check: a missing Beitrag or interval yields
        /// false.
        /// </summary>
        private bool IstVierteljaehrlicheEinzahlungMitBeitrag(BT_Ansparbaustein x)
        {
            return x is BT_Einzahlung &&
                   x.Beitrag?.Zahlungsweise != null &&
                   (BT_ST_Zahlungsweise) x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4 &&
                   x.Beitrag.ArtID == Beitragsart;
        }

        /// <summary>
        /// Null-tolerant version of the semiannual check, built the same way as the monthly one.
        /// </summary>
        private bool IstHalbjaehrlicheEinzahlungMitBeitrag(BT_Ansparbaustein x)
        {
            return x is BT_Einzahlung &&
                   x.Beitrag?.Zahlungsweise != null &&
                   (BT_ST_Zahlungsweise) x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2 &&
                   x.Beitrag.ArtID == Beitragsart;
        }


        #region Konstanten

        /// <summary>
        /// Average weeks per month: 52 / 12 ≈ 4.3333. For example, 40 hours a week × 4.3333 =
        /// 173.332 hours a month.
        /// </summary>
        private const decimal WOCHEN_IM_MONAT = 4.3333m;
        private const decimal ARBEITSTAGE_PRO_WOCHE = 5;

        #endregion


        internal static partial class BT_WertkontoEfiFabrik
        {

            #region Konstanten

            /// <summary>
            /// Field keys published as constants so other code can refer to these entries by name;
            /// each years key is paired with a months key.
            /// </summary>
            internal const string ABGEKUERZTEBZD_JAHRE = "abgekBZDJahre";
            internal const string ABGEKUERZTEBZD_MONATE = "abgekBZDMonate";
            internal const string WERTKONTO_BIS_ALTER_JAHRE = "wertkontoBisAlterJahre";
            internal const string WERTKONTO_BIS_ALTER_MONATE = "wertkontoBisAlterMonate";


            #endregion


            #region VP

            /// <summary>
            /// The length limit is read from the BT_Person model's "Vorname" property, so it
            /// follows the data model rather than a fixed number.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> Vorname => new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Vorname",
                AnzeigeText = "Vorname",
                Max = BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person))
            };


            /// <summary>
            /// The key is "Nachname", but the length limit is looked up under the BT_Person
            /// property "Name".
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> Nachname => new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Nachname",
                AnzeigeText = "Nachname",
                Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person))
            };


            /// <summary>
            /// The range runs from 1 January 1900 up to today, or up to the same day fourteen years
            /// back when mind14JahreAlt is set. Read on a 15 March, that is 15 March fourteen years
            /// earlier; AddYears maps 29 February to 28 February.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<DateTime?> GebDat(bool mind14JahreAlt)
            {
                return new BT_ErfassungsfeldInfo<DateTime?>
                {
                    Schluessel = "GebDatVp",
                    AnzeigeText = "Geburtsdatum",
                    PflichtFeld = true,
                    Min = new DateTime(1900, 1, 1),
                    Max = mind14JahreAlt ? DateTime.Today.AddYears(-14) : DateTime.Today,
                    UpdateNoetig = true
                };
            }

            /// <summary>
            /// Rendered as a selection list over BT_Auswahllisten.Geschlechter; Uid is set in
            /// addition to Schluessel.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> Geschlecht => new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "GeschlechtVp",
                AnzeigeText = "Geschlecht",
                Uid = "geschlecht",
                Typ = BT_Typ.Auswahlliste,
                AuswahlListe = BT_Auswahllisten.Geschlechter
            };

            #endregion



            /// <summary>
            /// Heading entry only, with no value. The two flags are combined bitwise so the heading
            /// also gets a thin top rule.
            /// </summary>
            internal static BT_ErfassungsfeldInfo UeberschriftArbeitsverhaeltnis => new BT_ErfassungsfeldInfo
            {
                Schluessel = "ueberschriftArbeitsverhaeltnis",
                AnzeigeText = "Arbeitsverhältnis",
                Kennzeichen = BT_Kennzeichen.Ueberschrift |
                                  BT_Kennzeichen.KopfDuennerStrich
            };

            internal static BT_ErfassungsfeldInfo<decimal?> AktuellesGehalt
            {
                get
                {
                    // An int literal, converted implicitly to decimal when it is assigned to Max,
                    // which gives an allowed range of 0 to 9,999,999 Euro.
                    var maxEinkommen = 9999999;

                    return new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "aktGehalt",
                        AnzeigeText = "Aktuelles Gehalt",
                        PflichtFeld = true,
                        Min = decimal.Zero,
                        Max = maxEinkommen,
                        Einheit = "Euro"
                    };
                }
            }


            /// <summary>
            /// A bound of 9.9 rejects 10 and above, and a value over the bound shows MaxFehlerText
            /// instead of the default message.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> Gehaltsentwicklung => new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "gehaltsentwicklung",
                AnzeigeText = "Prognostizierte Gehaltsentwicklung",
                Einheit = "%",
                Min = decimal.Zero,
                Max = (decimal)9.9,
                PflichtFeld = true,
                MaxFehlerText = "Bitte geben Sie einen Wert kleiner als 10% ein."
            };


            /// <summary>
            /// Starts at 40 hours and accepts 1 to 48 hours per week, so zero hours cannot be
            /// entered.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> Arbeitszeit => new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "arbeitszeit",
                AnzeigeText = "Vertraglich vereinbarte Arbeitszeit",
                Einheit = "Stunden pro Woche",
                PflichtFeld = true,
                StandardWert = 40,
                Min = decimal.One,
                Max = 48
            };



            // KV
            internal static BT_ErfassungsfeldInfo<string> KvArt => new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "AnalyseKVArt",
                AnzeigeText = "Krankenkasse",
                AuswahlListe = new List<BT_AuswahlEintrag<string>>
                {
                    BT_KVInfo.ZalrorixPflichtItem(BT_KVInfo.BT_KVAuspraegung.BAV).AuswahlEintrag(),
                    BT_KVInfo.ZalrorixFreiwilligItem(BT_KVInfo.BT_KVAuspraegung.BAV).AuswahlEintrag(),
                    BT_KVInfo.PkvItem(BT_KVInfo.BT_KVAuspraegung.BAV).AuswahlEintrag()
                },
                PflichtFeld = true,
                UpdateNoetig = true
            };

            /// <summary>
            /// Required selection over BT_ZalrorixMitZusatzInfo.Liste, flagged UpdateNoetig like
            /// the KvArt field above it.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> ZalrorixListe => new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "AnalyseKrankenKasse",
                AnzeigeText = "Gesetzliche Krankenversicherung",
                AuswahlListe = BT_ZalrorixMitZusatzInfo.Liste,
                PflichtFeld = true,
                UpdateNoetig = true
            };



            /// <summary>
            /// The option list depends on the user, so the result can differ from call to call.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> Tarif(IBT_Benutzer benutzer)

            {
                // The default key is set whether or not it appears in the user's list.
                var result = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "tarif",
                    AnzeigeText = "Tarif",
                    AuswahlListe = BT_TarifAuspraegungInfo.ListeWertkonto(benutzer),
                    StandardWert = BT_TarifAuspraegungInfo.Kxx04Wk.Schluessel,
                    PflichtFeld = true,
                    UpdateNoetig = true
                };

                // Wenn der Benutzer nur einen Vertrag erfassen darf, muss dieser vorausgewählt und gesperrt werden.
                if (result.AuswahlListe.Count == 1)
                    result.AddKennzeichen(BT_Kennzeichen.Deaktiviert);

                return result;
            }



            /// <summary>
            /// Builds one of two option sets, depending on the product's main insurance and on the
            /// user's rights.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> Tarifstufe(BT_Produkt lebenProdukt, IBT_Benutzer benutzer)
            {
                // A null product gives a null main insurance, which falls through to the full
                // option list.
                BT_Elementarprodukt hauptversicherung = lebenProdukt?.GetHauptVersicherung();

                var result = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "tarifstufe",
                    AnzeigeText = "Tarifstufe",
                    PflichtFeld = true
                };

                // When the main insurance is marked _021_NurNebenversicherung, only the
                // Mitarbeiter level is offered and the field is disabled.
                if (hauptversicherung != null &&
                    hauptversicherung.Produktattribut.Contains(BT_ST_Produktattribut._021_NurNebenversicherung))
                {
                    result.AuswahlListe = new List<BT_AuswahlEintrag<string>>
                    {
                        BT_TarifstufeInfo.Mitarbeiter.AuswahlEintrag()
                    };

                    result.AddKennzeichen(BT_Kennzeichen.Deaktiviert);

                    // The early return means the Umwandlung option is never appended in the
                    // restricted case, whatever the user's rights.
                    return result;
                }


                // The default set has four levels: Einzeltarif, K1, K2 and K3.
                result.AuswahlListe = new List<BT_AuswahlEintrag<string>>
                {
                    BT_TarifstufeInfo.Einzeltarif.AuswahlEintrag(),
                    BT_TarifstufeInfo.K1.AuswahlEintrag(),
                    BT_TarifstufeInfo.K2.AuswahlEintrag(),
                    BT_TarifstufeInfo.K3.AuswahlEintrag()
                };


                // A fifth option is added only for a known user with L_UTarifeErlaubt; a null user
                // gets the four base levels.
                if (benutzer != null && benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_UTarifeErlaubt))
                    result.AuswahlListe.Add(BT_TarifstufeInfo.Umwandlung.AuswahlEintrag());

                return result;
            }


            /// <summary>
            /// The option list comes from BT_VorgabeArtInfo.ListeWertkonto(), and Ansparen is the
            /// default.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> VorgabeArt => new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "berechnungsvariante",
                AnzeigeText = "Berechnungsvariante",
                AuswahlListe = BT_VorgabeArtInfo.ListeWertkonto(),
                PflichtFeld = true,
                StandardWert = BT_VorgabeArtInfo.Ansparen.Schluessel,
                UpdateNoetig = true
            };



            internal static BT_ErfassungsfeldInfo<string> Finanzierungsform(BT_Produkt lebenProdukt)
            {
                // The collection initializer calls Add on the list that AuswahlListe already holds
                // rather than assigning a new one, so it relies on a new BT_ErfassungsfeldInfo
                // having a non-null AuswahlListe.
                var result = new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "Finanzierungsform",
                    AnzeigeText = "Finanzierungsform",
                    AuswahlListe =
                    {
                        BT_FinanzierungInfo.Entgeltumwandlung.AuswahlEintrag(),
                        BT_FinanzierungInfo.Arbeitgeberfinanziert.AuswahlEintrag()
                    },
                    UpdateNoetig = true,
                    PflichtFeld = true
                };

                // Mischfinanziert is offered when there is no product or the product has no
                // VorgabeBerechnung of type Entnahme. A product with an Entnahme entry gets two
                // options, otherwise three. A given product must have a non-null
                // VorgabeBerechnung.
                if (lebenProdukt == null ||
                    !lebenProdukt.VorgabeBerechnung.Any(v => v.ArtID == BT_EnumVorgabeBerechnungErweitert.Entnahme))
                {
                    result.AuswahlListe.Add(BT_FinanzierungInfo.Mischfinanziert.AuswahlEintrag());
                }

                return result;
            }



            /// <summary>
            /// The earliest allowed start is the first day of the current month: read on the 17th,
            /// the 1st of that month still passes. No upper limit is set.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<DateTime?> Vertragsbeginn => new BT_ErfassungsfeldInfo<DateTime?>
            {
                Schluessel = "vertragsbeginn",
                AnzeigeText = "Vertragsbeginn",
                PflichtFeld = true,
                Min = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1)
            };



            /// <summary>
            /// Optional amount from 0 to 9,999 EUR per payment.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> Arbeitgeberbeitrag => new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "arbeitgeberBeitrag",
                AnzeigeText = "Arbeitgeber-Beitrag",
                Einheit = "EUR",
                Min = decimal.Zero,
                Max = 9999
            };



            /// <summary>
            /// Heading for the payment-interval block, built like the employment heading.
            /// </summary>
            internal static BT_ErfassungsfeldInfo ZahlweiseUeberschrift => new BT_ErfassungsfeldInfo
            {
                Schluessel = "ZahlweiseUeberschrift",
                AnzeigeText = "Zahlweise",
                Kennzeichen = BT_Kennzeichen.Ueberschrift |
                                  BT_Kennzeichen.KopfDuennerStrich
            };



            /// <summary>
            /// Yes/no toggle, off by default. The paired amount field follows it, and the same
            /// pattern repeats for every interval.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<bool?> EinzahlungMonatlichJaNein => new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ZahlweiseMonatlichJaNein",
                AnzeigeText = "Monatlich",
                StandardWert = false,
                UpdateNoetig = true
            };

            /// <summary>
            /// The monthly minimum is 25. An upper limit is set only for users without
            /// L_BAVErweiterteGrenzen, and only when both the income and a reference date are
            /// known; otherwise Max stays unset.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> EinzahlungMonatlichBetrag(BT_Einkommen einkommen, DateTime? termin, IBT_Benutzer benutzer)
            {
                var result = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "ZahlweiseMonatlich",
                    AnzeigeText = "Mtl. Einzahlung",
                    Min = 25,
                    PflichtFeld = true
                };


                // Prüfung der Grenzen wegen gf-Beschäftigung.
                if (!(benutzer != null && benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen)) && einkommen != null)
                
                {

                    if (einkommen.Bruttomonatseinkommen != null && termin != null)

                    {
                        // Max = gross monthly income − the monthly minor-employment limit at the
                        // reference date − 0.01, so the income left after the payment stays above
                        // that limit. For example, an income of 3,000 with a returned limit of 500
                        // gives a maximum of 2,499.99.
                        result.Max = einkommen.Bruttomonatseinkommen.Value - BT_Steuergroessen.GeringfuegigBeschaeftigtGrenze(termin.Value, BT_ST_Zahlungsweise.Monatlich_8) - (decimal)0.01;
                    }
                }

                return result;
            }


            /// <summary>
            /// Quarterly toggle, off by default.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<bool?> EinzahlungViertelJaNein => new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ZahlweiseViertelJaNein",
                AnzeigeText = "Vierteljährlich",
                StandardWert = false,
                UpdateNoetig = true
            };

            /// <summary>
            /// The minimum of 75 equals three months at the monthly minimum of 25. No income-based
            /// upper limit is applied.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> EinzahlungViertelBetrag => new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "ZahlweiseViertel",
                AnzeigeText = "Vierteljährliche Einzahlung",
                Min = 75,
                PflichtFeld = true
            };


            /// <summary>
            /// Semiannual toggle, off by default.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<bool?> EinzahlungHalbJaNein => new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ZahlweiseHalbJaNein",
                AnzeigeText = "Halbjährlich",
                StandardWert = false,
                UpdateNoetig = true
            };

            /// <summary>
            /// The minimum of 150 equals six months at 25 per month. Like the quarterly amount, it
            /// has no upper limit.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> EinzahlungHalbBetrag => new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "ZahlweiseHalb",
                AnzeigeText = "Halbjährige Einzahlung",
                Min = 150,
                PflichtFeld = true
            };


            internal static BT_ErfassungsfeldInfo<bool?> EinzahlungJaehrlichJaNein => new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ZahlweiseJaehrlichJaNein",
                AnzeigeText = "Jährlich",
                StandardWert = false,
                UpdateNoetig = true
            };

            /// <summary>
            /// Neither required nor bounded, unlike the monthly, quarterly and semiannual amounts.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> EinzahlungBetragJaehrlich => new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "ZahlweiseJaehrlich",
                AnzeigeText = "Jährliche Einzahlung"
            };


            /// <summary>
            /// No limits and not required, like the yearly amount.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> EinzahlungBetragEinmalig => new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "ZahlweiseEinmalig",
                AnzeigeText = "Einmalige Einzahlung"
            };


            /// <summary>
            /// Overtime is entered as hours per year, from 0 to 9,999.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> EinzahlungUeberstundenJaehrlich => new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "ueberstundenJaehrlich",
                AnzeigeText = "Jährliche Überstunden",
                Min = decimal.Zero,
                Max = 9999,
                Einheit = "Std. p.a."
            };

            /// <summary>
            /// Vacation is entered as whole days per year, from 0 to 99.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<decimal?> EinzahlungUrlaubJaehrlich => new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "urlaubstageJaehrlich",
                AnzeigeText = "Jährliche Urlaubstage",
                Min = decimal.Zero,
                Max = 99,
                Einheit = "Tage p.a."
            };

            /// <summary>
            /// Toggle for the one-off payment, off by default like the interval toggles.
            /// </summary>
            internal static BT_ErfassungsfeldInfo<bool?> EinzahlungEinmaligJaNein => new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ZahlweiseEinmaligJaNein",
                AnzeigeText = "Einmalig",
                StandardWert = false,
                UpdateNoetig = true
            };

        }
    }

}
