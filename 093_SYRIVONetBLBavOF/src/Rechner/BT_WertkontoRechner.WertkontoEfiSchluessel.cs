/*
 * Holds, in a nested static class of BT_WertkontoRechner, the string keys the calculator uses.
 * They fall into groups: personal data, salary and health insurance, financing and contract start,
 * one group per payment interval, and the payout options with their amounts and ages. Each
 * interval pairs a yes/no key with an amount key, and the yearly and one-time intervals add keys
 * for overtime and holiday days.
 */
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.BavOF.Rechner;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
  public partial class BT_WertkontoRechner : BT_BavOF
  {
    internal static class BT_WertkontoEfiSchluessel
    {
      /// <summary>
      /// Identifiers and values do not always match, as with GebDat, whose value is GebDatVp, so
      /// code must use the constant and not the identifier text.
      /// </summary>
      internal const string Vorname = "Vorname";
      internal const string Nachname = "Nachname";
      internal const string GebDat = "GebDatVp";
      internal const string Geschlecht = "GeschlechtVp";

      internal const string AktuellesGehalt = "aktGehalt";
      internal const string Gehaltsenwicklung = "gehaltsentwicklung";
      internal const string Arbeitszeit = "arbeitszeit";
      internal const string KvArt = "AnalyseKVArt";
      internal const string ZalrorixListe = "AnalyseKrankenKasse";
      internal const string Tarif = "tarif";
      internal const string TarifStufe = "tarifstufe";

      /// <summary>
      /// VorgabeArt maps to berechnungsvariante, and the values mix upper- and lower-case starts,
      /// such as Finanzierungsform next to vertragsbeginn, so each one must be copied exactly.
      /// </summary>
      internal const string VorgabeArt = "berechnungsvariante";
      internal const string Finazierungsform = "Finanzierungsform";
      internal const string Vertragsbeginn = "vertragsbeginn";
      internal const string ArbeitgeberBeitrag = "arbeitgeberBeitrag";

      /// <summary>
      /// Each payment interval pairs a JaNein flag key with an amount key, for example
      /// ZahlweiseMonatlichJaNein with ZahlweiseMonatlich.
      /// </summary>
      internal const string EinzahlungMonatlichJaNein = "ZahlweiseMonatlichJaNein";
      internal const string EinzahlungMonatlichBetrag = "ZahlweiseMonatlich";

      internal const string EinzahlungViertelJaNein = "ZahlweiseViertelJaNein";
      internal const string EinzahlungViertelBetrag = "ZahlweiseViertel";

      internal const string EinzahlungHalbJaNein = "ZahlweiseHalbJaNein";
      internal const string EinzahlungHalbBetrag = "ZahlweiseHalb";

      internal const string EinzahlungJaehrlichJaNein = "ZahlweiseJaehrlichJaNein";
      internal const string EinzahlungBetragJaehrlich = "ZahlweiseJaehrlich";
      /// <summary>
      /// Only the yearly and one-time intervals also carry keys for overtime and holiday days.
      /// </summary>
      internal const string EinzahlungUeberstundenJaehrlich = "ueberstundenJaehrlich";
      internal const string EinzahlungUrlaubJaehrlich = "urlaubstageJaehrlich";

      internal const string EinzahlungEinmaligJaNein = "ZahlweiseEinmaligJaNein";
      internal const string EinzahlungBetragEinmalig = "ZahlweiseEinmalig";
      internal const string EinzahlungUeberstundenEinmalig = "ueberstundenEinmalig";
      internal const string EinzahlungUrlaubEinmalig = "urlaubstageEinmalig";

      internal const string EinzahlungAbgekuerzteBzdJaNein = "abgekBZDJaNein";

      internal const string WertkontoBisAlter = "wertkontoBisAlter";

      /// <summary>
      /// Three payout choices have a JaNein flag key, and endeAktivesArbeitsverhaeltnis stands
      /// beside them without that suffix. The Sabbat keys below use the arbfreieZeit prefix for
      /// start, end and amount.
      /// </summary>
      internal const string AuszahlungVorzeitigerRuhestandJaNein = "vorzRuheJaNein";
      internal const string AuszahlungSabbaticalJaNein = "sabbaticalJaNein";
      internal const string AuszahlungStoerfallJaNein = "stoerfallJaNein";
      internal const string AuszahlungEndeArbeitsverhaeltnis = "endeAktivesArbeitsverhaeltnis";

      internal const string AuszahlungVorzeitigerRuhestandProzent = "vorzRuheEntnahme";
      internal const string AuszahlungVorzeitigerRuhestandArt = "vorzRuheAuswahl";
      internal const string AuszahlungSabbatVon = "arbfreieZeitVon";
      internal const string AuszahlungSabbatBis = "arbfreieZeitBis";
      internal const string AuszahlungSabbatBetrag = "arbfreieZeitEntnahme";
      internal const string AuszahlungRuhestandAlter = "vorzRuheAlter";
      internal const string AuszahlungEinmaligerBetragAlter = "einmaligeEntnahmeAlter";
      internal const string AuszahlungStoerfallKapital = "stoerfallKapital";
    }
  }
}
