/*
 * Looks up the current value of one input field for a working-time-account calculation, chosen by
 * the field's key. The value comes from the insured person, the BAV product, the account's savings
 * components and planned withdrawals, the income data, or debug progress lists. Some keys are
 * passed to the helpers GetWertPersonObj, GetWertZusage and GetWertAnalyseEinkommen. Each result
 * is returned boxed as object. Keys ending in "JaNein" give booleans, and unknown keys or missing
 * source data give null.
 */
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {

        /// <summary>
        /// Maps the key of the field info to a value. Any case whose source object is null returns
        /// null instead of a default, and every unmatched key ends at the final return null.
        /// </summary>
        private object GetWert(BT_ErfassungsfeldInfo efi)
        {
            string schluessel = efi.Schluessel;
            switch (schluessel)
            {
                case "Vorname":
                    {
                        BT_Person vp2 = base.VersichertePerson;
                        return vp2?.Vorname;
                    }
                case "Nachname":
                    {
                        BT_Partner vp = base.VersichertePerson;
                        return vp?.Name;
                    }
                // Both person keys share one helper that is handed the insured person and selects
                // the attribute by the key in efi.
                case "GebDatVp":
                case "GeschlechtVp":
                    return GetWertPersonObj(efi, base.VersichertePerson);
                case "Finanzierungsform":
                    return GetWertZusage(efi);
                case "vertragsbeginn":
                    return base.BavProdukt().Beginn_DateTime;
                case "ueberstundenJaehrlich":
                    {
                        BT_Ueberstunden urlaubJ = UeberstundenLaufend;
                        return urlaubJ?.Anzahl;
                    }
                case "ueberstundenEinmalig":
                    {
                        BT_Ueberstunden urlaubE = UeberstundenEinmalig;
                        return urlaubE?.Anzahl;
                    }
                case "urlaubstageJaehrlich":
                    {
                        BT_Urlaub urlaubJ2 = UrlaubLaufend;
                        return urlaubJ2?.Anzahl;
                    }
                case "urlaubstageEinmalig":
                    {
                        BT_Urlaub urlaubE2 = UrlaubEinmalig;
                        return urlaubE2?.Anzahl;
                    }
                case "ZahlweiseMonatlichJaNein":
                    // OfType skips savings components that are not BT_Einzahlung. A match needs a
                    // contribution whose payment mode is monthly and whose ArtID equals
                    // Beitragsart, so an empty component list gives false.
                    return Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().Any((BT_Einzahlung x) => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 && x.Beitrag.ArtID == Beitragsart);
                case "ZahlweiseViertelJaNein":
                    return Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().Any((BT_Einzahlung x) => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4 && x.Beitrag.ArtID == Beitragsart);
                case "ZahlweiseHalbJaNein":
                    return Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().Any((BT_Einzahlung x) => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2 && x.Beitrag.ArtID == Beitragsart);
                case "ZahlweiseJaehrlichJaNein":
                    // The yearly flag only checks whether Jahresbeitrag is set, rather than
                    // scanning the components like the monthly, quarterly and half-yearly flags
                    // do.
                    return Jahresbeitrag != null;
                case "ZahlweiseEinmaligJaNein":
                    // The single-payment flag is returned as stored in Einmalbeitragseingabe, not
                    // derived from Einmalbeitrag.
                    return Einmalbeitragseingabe;
                case "ZahlweiseMonatlich":
                    // First throws InvalidOperationException when no component matches. This
                    // amount is therefore only available when the matching
                    // "ZahlweiseMonatlichJaNein" flag is true, and the same holds for the
                    // quarterly and half-yearly amounts below.
                    return Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().First((BT_Einzahlung x) => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8 && x.Beitrag.ArtID == Beitragsart).Beitrag.Betrag;
                case "ZahlweiseViertel":
                    return Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().First((BT_Einzahlung x) => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4 && x.Beitrag.ArtID == Beitragsart).Beitrag.Betrag;
                case "ZahlweiseHalb":
                    return Wertkonto.Ansparbaustein.OfType<BT_Einzahlung>().First((BT_Einzahlung x) => x.Beitrag != null && x.Beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Halbjaehrlich_2 && x.Beitrag.ArtID == Beitragsart).Beitrag.Betrag;
                case "ZahlweiseJaehrlich":
                    // Dereferences Jahresbeitrag and its Beitrag directly, so it expects the state
                    // in which "ZahlweiseJaehrlichJaNein" is true.
                    return Jahresbeitrag.Beitrag.Betrag;
                case "ZahlweiseEinmalig":
                    {
                        BT_Einzahlung einmalbeitrag = Einmalbeitrag;
                        // Both null-conditionals mean that a missing single payment, or one
                        // without a contribution, yields null rather than an exception.
                        return einmalbeitrag?.Beitrag?.Betrag;
                    }
                case "abgekBZDJaNein":
                    return base.BeitragszahldauerGewuenscht;
                case "abgekBZDJahre":
                    {
                        BT_Dauer beitragszahldauer2 = Beitragszahldauer;
                        return beitragszahldauer2?.LaufzeitJahre;
                    }
                case "abgekBZDMonate":
                    {
                        BT_Dauer beitragszahldauer = Beitragszahldauer;
                        return beitragszahldauer?.LaufzeitMonate;
                    }
                case "aktGehalt":
                    // The three income keys return null together when no Einkommen is present.
                    return Einkommen?.Bruttomonatseinkommen;
                case "gehaltsentwicklung":
                    return Einkommen?.Gehaltsentwicklung;
                case "arbeitszeit":
                    return Einkommen?.Wochenstunden;
                case "AnalyseKVArt":
                // All three analysis keys are resolved by one helper that branches on efi itself.
                case "AnalyseKrankenKasse":
                case "ZalrorixZusatzBeitragListe":
                    return GetWertAnalyseEinkommen(efi);
                case "tarif":
                    {
                        // The tariff variant is derived from the product, together with the list
                        // of variants offered to the current user. If no info is created, the
                        // result is null.
                        BT_TarifAuspraegungInfo tai = BT_TarifAuspraegungInfo.Create(base.BavProdukt(), BT_TarifAuspraegungInfo.ListeWertkonto(base.AktuellerBenutzer));
                        return tai?.Schluessel;
                    }
                case "tarifstufe":
                    {
                        BT_TarifstufeInfo tsi = BT_TarifstufeInfo.Create(base.BavProdukt());
                        return tsi?.Schluessel;
                    }
                case "berechnungsvariante":
                    {
                        BT_VorgabeArtInfo vai = BT_VorgabeArtInfo.Create(base.BavProdukt());
                        return vai?.Schluessel;
                    }
                case "arbeitgeberBeitrag":
                    return EinzahlungArbeitgeber;
                case "endeAktivesArbeitsverhaeltnis":
                    {
                        // The value is taken from the product's main insurance, not from the
                        // product as a whole.
                        BT_RentenbeginnInfo rbi = BT_RentenbeginnInfo.Create(base.BavProdukt().GetHauptVersicherung());
                        return rbi?.Schluessel;
                    }
                case "wertkontoBisAlter":
                // Both keys return the age at the leaving date through AlterBeiDatum. Null comes
                // back when either the person or their employment data is missing.
                case "wertkontoBisAlterJahre":
                    {
                        BT_Person vp8 = base.VersichertePerson;
                        if (vp8 == null || vp8.Berufstaetigkeit == null)
                        {
                            return null;
                        }
                        return AlterBeiDatum(vp8.Berufstaetigkeit.Betriebsaustritt_DateTime);
                    }
                case "wertkontoBisAlterMonate":
                    {
                        BT_Person vp7 = base.VersichertePerson;
                        if (vp7 == null || vp7.Berufstaetigkeit == null)
                        {
                            return null;
                        }
                        // GetAlterPersonBeiDatum returns a triple, and only its second component
                        // is returned for the months key.
                        Tuple<int, int, int> alter = vp7.GetAlterPersonBeiDatum(vp7.Berufstaetigkeit.Betriebsaustritt_DateTime);
                        return alter?.Item2;
                    }
                case "vorzRuheEntnahme":
                    {
                        // Only the first planned withdrawal of the early-retirement kind is used.
                        // Convert.ToInt32 on a decimal rounds to the nearest integer with ties to
                        // even, so 12.5 gives 12 and 13.5 gives 14.
                        BT_GeplanteEntnahme vre2 = Wertkonto.GeplanteEntnahme.FirstOrDefault((BT_GeplanteEntnahme x) => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                        decimal? prozent2 = vre2?.Prozent;
                        if (prozent2.HasValue)
                        {
                            decimal? prozent = vre2?.Prozent;
                            return Convert.ToInt32(prozent.Value);
                        }
                        return null;
                    }
                case "vorzRuheAlter":
                    {
                        BT_GeplanteEntnahme vre = Wertkonto.GeplanteEntnahme.FirstOrDefault((BT_GeplanteEntnahme x) => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                        // A withdrawal without a Zeitraum gives null, the same as no withdrawal at
                        // all.
                        if (vre?.Zeitraum != null)
                        {
                            // The age is computed at the start of the withdrawal period.
                            return AlterBeiDatum(vre.Zeitraum.Von_DateTime);
                        }
                        return null;
                    }
                case "vorzRuheAuswahl":
                    {
                        // The early-retirement selection is derived from the whole account rather
                        // than from a single withdrawal entry.
                        BT_VorzeitigerRuhestandArtInfo vra = BT_VorzeitigerRuhestandArtInfo.Create(Wertkonto);
                        return vra?.Schluessel;
                    }
                case "einmaligeEntnahmeAlter":
                    {
                        // Uses the first withdrawal of the Stoerfall kind, with the same null
                        // handling as the early-retirement age.
                        BT_GeplanteEntnahme vre3 = Wertkonto.GeplanteEntnahme.FirstOrDefault((BT_GeplanteEntnahme x) => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);
                        if (vre3?.Zeitraum != null)
                        {
                            return AlterBeiDatum(vre3.Zeitraum.Von_DateTime);
                        }
                        return null;
                    }
                case "vorzRuheJaNein":
                    // These presence flags use Any over the planned withdrawals, so an empty list
                    // gives false for every kind.
                    return Wertkonto.GeplanteEntnahme.Any((BT_GeplanteEntnahme x) => x.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand);
                case "stoerfallJaNein":
                    return Wertkonto.GeplanteEntnahme.Any((BT_GeplanteEntnahme x) => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);
                case "stoerfallKapital":
                    {
                        BT_GeplanteEntnahme stoerfall = Wertkonto.GeplanteEntnahme.FirstOrDefault((BT_GeplanteEntnahme x) => x.ArtID == BT_ST_EntnahmeArt.Stoerfall);
                        // The Stoerfall capital is returned as the stored amount, or null if no
                        // such withdrawal exists.
                        return stoerfall?.Betrag;
                    }
                case "sabbaticalJaNein":
                    return Wertkonto.GeplanteEntnahme.Any((BT_GeplanteEntnahme x) => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);
                case "arbfreieZeitVon":
                    {
                        // The start and end dates of the work-free period both come from the first
                        // withdrawal of the ArbeitsfreieZeit kind.
                        BT_GeplanteEntnahme affz4 = Wertkonto.GeplanteEntnahme.FirstOrDefault((BT_GeplanteEntnahme x) => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);
                        if (affz4?.Zeitraum != null)
                        {
                            return affz4.Zeitraum.Von_DateTime;
                        }
                        return null;
                    }
                case "arbfreieZeitBis":
                    {
                        BT_GeplanteEntnahme affz3 = Wertkonto.GeplanteEntnahme.FirstOrDefault((BT_GeplanteEntnahme x) => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);
                        if (affz3?.Zeitraum != null)
                        {
                            // Returns the end date of that same period. Von and Bis are read
                            // independently, so each is looked up again.
                            return affz3.Zeitraum.Bis_DateTime;
                        }
                        return null;
                    }
                case "arbfreieZeitEntnahme":
                    {
                        BT_GeplanteEntnahme affz = Wertkonto.GeplanteEntnahme.FirstOrDefault((BT_GeplanteEntnahme x) => x.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit);
                        // The percentage is read once for the test and again for the conversion.
                        // It is rounded to an int the same way as the early-retirement percentage.
                        decimal? prozent3 = affz?.Prozent;
                        if (prozent3.HasValue)
                        {
                            decimal? prozent = affz?.Prozent;
                            return Convert.ToInt32(prozent.Value);
                        }
                        return null;
                    }
                default:
                    {
                        // Keys with the "verlaufsEfi" prefix are split after the prefix. For
                        // example, "verlaufsEfi3" leaves "3" and "verlaufsEfiJaNein" leaves
                        // "JaNein".
                        if (efi.Schluessel.StartsWith("verlaufsEfi"))
                        {
                            string subschluessel = efi.Schluessel.Substring("verlaufsEfi".Length);
                            if (subschluessel == "JaNein")
                            {
                                // Reports whether debug progress lists exist at all.
                                return debugVerlaeufe != null;
                            }
                            if (subschluessel == "hvVerlaeufeAusblenden")
                            {
                                // The three hiding flags are returned directly from fields of the
                                // calculator.
                                return hvVerlaeufeAusblenden;
                            }
                            if (subschluessel == "prod2VerlaeufeAusblenden")
                            {
                                return prod2VerlaeufeAusblenden;
                            }
                            if (subschluessel == "hv2VerlaeufeAusblenden")
                            {
                                return hv2VerlaeufeAusblenden;
                            }
                            int i;
                            // A numeric suffix indexes debugVerlaeufe. This expects the list to
                            // exist, which "verlaufsEfiJaNein" reports, and expects the index to
                            // be within its range.
                            if (int.TryParse(subschluessel, out i))
                            {
                                return debugVerlaeufe[i];
                            }
                            // An unrecognised suffix breaks out of the switch and reaches the
                            // final null.
                            break;
                        }
                        break;
                    }
            }
            // Shared exit for default keys that are not handled: it returns null.
            return null;
        }
    }
}
