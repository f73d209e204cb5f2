/*
 * Predicate methods that pick matching items out of contract data: contributions, planned
 * withdrawals, value-course records and their dated entries, communication links, yearly analysis
 * entries and partners. Filter holds tests that depend only on their argument, mostly comparisons
 * of a type code against a fixed constant. The other nested classes keep their inputs in public
 * fields, such as withdrawal records, a year, a reference date or a paying person, and their
 * methods read those fields at each call, so the fields must be assigned before the predicate
 * runs. RkwJahrFilter reaches the guaranteed value course through an EntnahmeTermine instance and
 * so shares that object's state.
 */
using System;

using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.BavDruck
{
   public partial class BT_BavDruck : BT_BavBasis
   {
      private sealed partial class Filter
      {
         /// <summary>
         /// The as cast gives null for any Ansparbaustein that is not a BT_Urlaub, so other
         /// building blocks return false instead of throwing. The &amp;&amp; chain then checks
         /// Beitrag for null before reading its ArtID, so a holiday block without a contribution
         /// also returns false.
         /// </summary>
         internal bool IstUrlaubMitZuzahlung(SYRIVO.Net.DM.Zendelio.Leben.BT_Ansparbaustein p)
         {
            SYRIVO.Net.DM.Zendelio.Leben.BT_Urlaub urlaub = p as SYRIVO.Net.DM.Zendelio.Leben.BT_Urlaub;
            return urlaub != null && urlaub.Beitrag != null && urlaub.Beitrag.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Zuzahlung;
         }
         /// <summary>
         /// The non-short-circuit &amp; joins a value test with a presence test. GetValueOrDefault
         /// turns a null ArtID into the enum's default value, which could equal the constant, so
         /// the ArtID != null half is what keeps a missing type from ever matching. The Sabbatical
         /// and Stoerfall tests and their numbered variants use the same pattern.
         /// </summary>
         internal bool IstRuhestandsEntnahme(SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme p)
         {
            return p.ArtID.GetValueOrDefault() == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_EntnahmeArt.VorzeitigerRuhestand & p.ArtID != null;
         }
         /// <summary>
         /// True only for planned withdrawals of type ArbeitsfreieZeit; a null ArtID gives false.
         /// </summary>
         internal bool IstSabbaticalEntnahme(SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme p)
         {
            return p.ArtID.GetValueOrDefault() == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_EntnahmeArt.ArbeitsfreieZeit & p.ArtID != null;
         }
         /// <summary>
         /// True only for withdrawals of type Stoerfall. p must be non-null, as in every predicate
         /// here, because its members are read without a check.
         /// </summary>
         internal bool IstStoerfallEntnahme(SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme p)
         {
            return p.ArtID.GetValueOrDefault() == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_EntnahmeArt.Stoerfall & p.ArtID != null;
         }
         /// <summary>
         /// Compares ArtID against the extended code Arbeitgeberbeitrag with ==, with no null check
         /// on _btrg itself.
         /// </summary>
         internal bool IstArbeitgeberbeitrag(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag _btrg)
         {
            return _btrg.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitgeberbeitrag;
         }
         /// <summary>
         /// Selects Verlauf records of the extended type GarantierteKapitalzahlung_168.
         /// </summary>
         internal bool IstGarantierteKapitalzahlung(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
         {
            return p.ArtID == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteKapitalzahlung_168;
         }
         /// <summary>
         /// Selects Verlauf records with the base code GarantierterRueckkaufswert_7; the numbered
         /// variants 2 to 6 below apply the same test.
         /// </summary>
         internal bool IstGarantierterRueckkaufswert(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
         {
            return p.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7;
         }
         internal bool IstGarantierterRueckkaufswert2(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
         {
            return p.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7;
         }
         /// <summary>
         /// Selects Verlauf records of the extended type SummeDerEinzahlungenDer_151;
         /// IstSummeEinzahlungen2 applies the same test.
         /// </summary>
         internal bool IstSummeEinzahlungen(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
         {
            return p.ArtID == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151;
         }
         internal bool IstGarantierterRueckkaufswert3(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf x)
         {
            return x.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7;
         }
         /// <summary>
         /// Both conditions must hold: the record is GesamterRueckkaufswert_8 and its surplus
         /// scenario is Obere_Ueberschusszahlung_1. A record of the right type with no
         /// UeberschussSatzTyp fails the final null test. Variants 2 to 5 repeat this test.
         /// </summary>
         internal bool IstGesamterRueckkaufswertOben(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf x)
         {
            return x.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp.GetValueOrDefault() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Obere_Ueberschusszahlung_1 && x.UeberschussSatzTyp != null;
         }
         internal bool IstGarantierterRueckkaufswert4(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf x)
         {
            return x.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7;
         }
         internal bool IstGesamterRueckkaufswertOben2(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf x)
         {
            return x.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp.GetValueOrDefault() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Obere_Ueberschusszahlung_1 && x.UeberschussSatzTyp != null;
         }
         /// <summary>
         /// The &amp;&amp; order matters: Dauer is checked for null before Dauer.LaufzeitJahre is
         /// read, so a contribution without Dauer returns false instead of throwing. Folgebeitrag
         /// and Anfangsbeitrag are excluded even when they carry a term, while a Zuzahlung with
         /// LaufzeitJahre set passes. Variants 2 and 3 repeat this test.
         /// </summary>
         internal bool IstBeitragMitLaufzeit(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag _btrg)
         {
            return _btrg.Dauer != null && _btrg.ArtID != SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Folgebeitrag && _btrg.ArtID != SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Anfangsbeitrag && _btrg.Dauer.LaufzeitJahre != null;
         }
         internal bool IstGarantierterRueckkaufswert5(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf x)
         {
            return x.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7;
         }
         internal bool IstGesamterRueckkaufswertOben3(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf x)
         {
            return x.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp.GetValueOrDefault() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Obere_Ueberschusszahlung_1 && x.UeberschussSatzTyp != null;
         }
         internal bool IstGesamterRueckkaufswertOben4(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf x)
         {
            return x.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp.GetValueOrDefault() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Obere_Ueberschusszahlung_1 && x.UeberschussSatzTyp != null;
         }
         internal bool IstBeitragMitLaufzeit2(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag _btrg)
         {
            return _btrg.Dauer != null && _btrg.ArtID != SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Folgebeitrag && _btrg.ArtID != SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Anfangsbeitrag && _btrg.Dauer.LaufzeitJahre != null;
         }
         internal bool IstGarantierterRueckkaufswert6(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf x)
         {
            return x.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GarantierterRueckkaufswert_7;
         }
         internal bool IstGesamterRueckkaufswertOben5(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf x)
         {
            return x.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumLeistungsArtVerlaufEintragBasis.GesamterRueckkaufswert_8 && x.UeberschussSatzTyp.GetValueOrDefault() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Szenario.Obere_Ueberschusszahlung_1 && x.UeberschussSatzTyp != null;
         }
         internal bool IstBeitragMitLaufzeit3(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag _btrg)
         {
            return _btrg.Dauer != null && _btrg.ArtID != SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Folgebeitrag && _btrg.ArtID != SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Anfangsbeitrag && _btrg.Dauer.LaufzeitJahre != null;
         }
         internal bool IstSummeEinzahlungen2(SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf p)
         {
            return p.ArtID == SYRIVO.Net.DM.Zendelio.Leben.BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerEinzahlungenDer_151;
         }
         /// <summary>
         /// Same test as IstRuhestandsEntnahme, and the two methods below match
         /// IstSabbaticalEntnahme and IstStoerfallEntnahme.
         /// </summary>
         internal bool IstRuhestandsEntnahme2(SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme p)
         {
            return p.ArtID.GetValueOrDefault() == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_EntnahmeArt.VorzeitigerRuhestand & p.ArtID != null;
         }
         internal bool IstSabbaticalEntnahme2(SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme p)
         {
            return p.ArtID.GetValueOrDefault() == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_EntnahmeArt.ArbeitsfreieZeit & p.ArtID != null;
         }
         internal bool IstStoerfallEntnahme2(SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme p)
         {
            return p.ArtID.GetValueOrDefault() == SYRIVO.Net.DM.Zendelio.Leben.BT_ST_EntnahmeArt.Stoerfall & p.ArtID != null;
         }
         /// <summary>
         /// Compares against the extended code Arbeitnehmerbeitrag, the counterpart of
         /// IstArbeitgeberbeitrag.
         /// </summary>
         internal bool IstArbeitnehmerbeitrag(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag x)
         {
            return x.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Arbeitnehmerbeitrag;
         }
         /// <summary>
         /// Unlike the employer and employee tests, this compares against the base enum code
         /// GesamtbeitragGemaessInkl_01.
         /// </summary>
         internal bool IstGesamtbeitrag(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag _btrg)
         {
            return _btrg.ArtID == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01;
         }
         /// <summary>
         /// Because &amp; binds tighter than ||, each value test stays paired with its own null
         /// test. The result is true when ArtID is any one of Telefon, Telefax_40,
         /// TelefonnummerMobil_30 or EMail_50, and a link without ArtID gives false.
         /// </summary>
         internal bool IstTelefonFaxOderEmail(SYRIVO.Net.DM.Bipro.Partner.BT_Kommunikationsverbindung k)
         {
            return k.ArtID.GetValueOrDefault() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.Telefon & k.ArtID != null || k.ArtID.GetValueOrDefault() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.Telefax_40 & k.ArtID != null || k.ArtID.GetValueOrDefault() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.TelefonnummerMobil_30 & k.ArtID != null || k.ArtID.GetValueOrDefault() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Kommunikationstyp.EMail_50 & k.ArtID != null;
         }
         /// <summary>
         /// Requires ArtID Zuzahlung and a payment frequency of Vierteljaehrlich_4. A Zuzahlung
         /// whose Zahlungsweise is null fails the trailing null test.
         /// </summary>
         internal bool IstZuzahlungVierteljaehrlich(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag p)
         {
            return p.ArtID == SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert.Zuzahlung && p.Zahlungsweise.GetValueOrDefault() == SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Vierteljaehrlich_4 && p.Zahlungsweise != null;
         }
      }
      /// <summary>
      /// Matches dated Verlauf entries against the start or end of a planned withdrawal period.
      /// Each method dereferences its withdrawal field and its Zeitraum without a null check, so
      /// the matching field must be assigned before the method is used.
      /// </summary>
      private sealed class EntnahmeTermine
      {
         /// <summary>
         /// Not read by the methods here; RkwJahrFilter reads it through its termine field.
         /// </summary>
         public SYRIVO.Net.DM.Bipro.Leben.BT_Verlauf _rkwGar;
         /// <summary>
         /// Each withdrawal field is read only by the methods named after it: Ruhestand for its Von
         /// date, Sabbatical for Von and Bis, Stoerfall for Bis.
         /// </summary>
         public SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme _ruhestand;
         public SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme _sabbatical;
         public SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme _stoerfall;
         /// <summary>
         /// Compares two nullable dates step by step: if only one is present the result is false,
         /// if both are missing it is true, and if both are present the DateTime values are
         /// compared. DateTime == compares ticks, so 2030-01-01 00:00 and 2030-01-01 12:00 do not
         /// match, and only an entry dated exactly at the period start is found.
         /// </summary>
         internal bool IstRuhestandBeginn(SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag x)
         {
            DateTime? termin = x.Termin_DateTime;
            DateTime? von = _ruhestand.Zeitraum.Von_DateTime;
            if (termin.HasValue != von.HasValue)
            {
               return false;
            }
            // Two missing dates count as a match here, unlike the year filters below, where a null
            // Jahr never matches.
            if (!termin.HasValue)
            {
               return true;
            }
            return termin.GetValueOrDefault() == von.GetValueOrDefault();
         }
         /// <summary>
         /// Same comparison as IstRuhestandBeginn, against the same Ruhestand start date.
         /// </summary>
         internal bool IstRuhestandBeginn2(SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag x)
         {
            DateTime? termin = x.Termin_DateTime;
            DateTime? von = _ruhestand.Zeitraum.Von_DateTime;
            if (termin.HasValue != von.HasValue)
            {
               return false;
            }
            if (!termin.HasValue)
            {
               return true;
            }
            return termin.GetValueOrDefault() == von.GetValueOrDefault();
         }
         /// <summary>
         /// Matches entries dated at the start of the Sabbatical period; IstSabbaticalBeginn2 is
         /// the same test.
         /// </summary>
         internal bool IstSabbaticalBeginn(SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag x)
         {
            DateTime? termin = x.Termin_DateTime;
            DateTime? von = _sabbatical.Zeitraum.Von_DateTime;
            if (termin.HasValue != von.HasValue)
            {
               return false;
            }
            if (!termin.HasValue)
            {
               return true;
            }
            return termin.GetValueOrDefault() == von.GetValueOrDefault();
         }
         internal bool IstSabbaticalBeginn2(SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag x)
         {
            DateTime? termin = x.Termin_DateTime;
            DateTime? von = _sabbatical.Zeitraum.Von_DateTime;
            if (termin.HasValue != von.HasValue)
            {
               return false;
            }
            if (!termin.HasValue)
            {
               return true;
            }
            return termin.GetValueOrDefault() == von.GetValueOrDefault();
         }
         /// <summary>
         /// Compares against the end (Bis) of the Stoerfall period, not its start; variants 2 to 4
         /// are the same test.
         /// </summary>
         internal bool IstStoerfallEnde(SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag x)
         {
            DateTime? termin = x.Termin_DateTime;
            DateTime? bis = _stoerfall.Zeitraum.Bis_DateTime;
            if (termin.HasValue != bis.HasValue)
            {
               return false;
            }
            if (!termin.HasValue)
            {
               return true;
            }
            return termin.GetValueOrDefault() == bis.GetValueOrDefault();
         }
         internal bool IstStoerfallEnde2(SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag x)
         {
            DateTime? termin = x.Termin_DateTime;
            DateTime? bis = _stoerfall.Zeitraum.Bis_DateTime;
            if (termin.HasValue != bis.HasValue)
            {
               return false;
            }
            if (!termin.HasValue)
            {
               return true;
            }
            return termin.GetValueOrDefault() == bis.GetValueOrDefault();
         }
         /// <summary>
         /// Matches entries dated at the end (Bis) of the Sabbatical period, with the same null
         /// rules as the start tests.
         /// </summary>
         internal bool IstSabbaticalEnde(SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag x)
         {
            DateTime? termin = x.Termin_DateTime;
            DateTime? bis = _sabbatical.Zeitraum.Bis_DateTime;
            if (termin.HasValue != bis.HasValue)
            {
               return false;
            }
            if (!termin.HasValue)
            {
               return true;
            }
            return termin.GetValueOrDefault() == bis.GetValueOrDefault();
         }
         internal bool IstStoerfallEnde3(SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag x)
         {
            DateTime? termin = x.Termin_DateTime;
            DateTime? bis = _stoerfall.Zeitraum.Bis_DateTime;
            if (termin.HasValue != bis.HasValue)
            {
               return false;
            }
            if (!termin.HasValue)
            {
               return true;
            }
            return termin.GetValueOrDefault() == bis.GetValueOrDefault();
         }
         internal bool IstStoerfallEnde4(SYRIVO.Net.DM.Bipro.Leben.BT_VerlaufsEintrag x)
         {
            DateTime? termin = x.Termin_DateTime;
            DateTime? bis = _stoerfall.Zeitraum.Bis_DateTime;
            if (termin.HasValue != bis.HasValue)
            {
               return false;
            }
            if (!termin.HasValue)
            {
               return true;
            }
            return termin.GetValueOrDefault() == bis.GetValueOrDefault();
         }
      }
      /// <summary>
      /// Matches yearly analysis entries against the year of one entry in the guaranteed value
      /// course, chosen by the index i.
      /// </summary>
      private sealed class RkwJahrFilter
      {
         /// <summary>
         /// Multiplied by 12 to pick an entry: i = 0 reads entry 0, i = 3 reads entry 36.
         /// </summary>
         public int i;
         public BT_BavDruck.EntnahmeTermine termine;
         internal bool IstRkwJahr(SYRIVO.Net.DM.Bipro.Analyse.BT_Verlaufseintrag p)
         {
            int? jahr = p.Jahr;
            // Value throws InvalidOperationException if the chosen entry has no date, and the
            // indexer fails if the list has fewer than i * 12 + 1 entries. termine and its _rkwGar
            // must be set before the call.
            int? x = termine._rkwGar.Verlaufseintrag[i * 12].Termin_DateTime.Value.Year;
            // A null Jahr fails through HasValue. Otherwise Jahr must equal the chosen entry's
            // calendar year, so month and day do not matter.
            return jahr.GetValueOrDefault() == x && jahr.HasValue;
         }
      }
      /// <summary>
      /// Matches analysis entries whose Jahr equals _jahrZumAufsetzen. For example, with a null
      /// Jahr and _jahrZumAufsetzen still 0, GetValueOrDefault gives 0 == 0, but &amp;
      /// jahr.HasValue makes the result false.
      /// </summary>
      private sealed class AufsetzjahrFilter
      {
         /// <summary>
         /// Read at each call, so it can be changed between uses of the same instance.
         /// </summary>
         public int _jahrZumAufsetzen;
         internal bool IstAufsetzjahr(SYRIVO.Net.DM.Bipro.Analyse.BT_Verlaufseintrag p)
         {
            int? jahr = p.Jahr;
            int jahrZumAufsetzen = _jahrZumAufsetzen;
            return jahr.GetValueOrDefault() == jahrZumAufsetzen & jahr.HasValue;
         }
      }
      /// <summary>
      /// Same year test as AufsetzjahrFilter, on its own field.
      /// </summary>
      private sealed class AufsetzjahrFilter2
      {
         public int _jahrZumAufsetzen;
         internal bool IstAufsetzjahr(SYRIVO.Net.DM.Bipro.Analyse.BT_Verlaufseintrag p)
         {
            int? jahr = p.Jahr;
            int jahrZumAufsetzen = _jahrZumAufsetzen;
            return jahr.GetValueOrDefault() == jahrZumAufsetzen & jahr.HasValue;
         }
      }
      /// <summary>
      /// Same year test as AufsetzjahrFilter, on its own field.
      /// </summary>
      private sealed class AufsetzjahrFilter3
      {
         public int _jahrZumAufsetzen;
         internal bool IstAufsetzjahr(SYRIVO.Net.DM.Bipro.Analyse.BT_Verlaufseintrag p)
         {
            int? jahr = p.Jahr;
            int jahrZumAufsetzen = _jahrZumAufsetzen;
            return jahr.GetValueOrDefault() == jahrZumAufsetzen & jahr.HasValue;
         }
      }
      /// <summary>
      /// Matches analysis entries whose Jahr equals the calendar year of _a. With _a = 2024-06-30,
      /// entries with Jahr 2024 match whatever their month. An unassigned _a is default(DateTime),
      /// year 1, so it matches only Jahr 1.
      /// </summary>
      private sealed class StichtagJahrFilter
      {
         public DateTime _a;
         internal bool IstStichtagJahr(SYRIVO.Net.DM.Bipro.Analyse.BT_Verlaufseintrag p)
         {
            int? jahr = p.Jahr;
            int year = _a.Year;
            return jahr.GetValueOrDefault() == year && jahr.HasValue;
         }
      }
      /// <summary>
      /// Same test as StichtagJahrFilter.
      /// </summary>
      private sealed class StichtagJahrFilter2
      {
         public DateTime _a;
         internal bool IstStichtagJahr(SYRIVO.Net.DM.Bipro.Analyse.BT_Verlaufseintrag p)
         {
            int? jahr = p.Jahr;
            int year = _a.Year;
            return jahr.GetValueOrDefault() == year && jahr.HasValue;
         }
      }
      /// <summary>
      /// Same test as StichtagJahrFilter.
      /// </summary>
      private sealed class StichtagJahrFilter3
      {
         public DateTime _a;
         internal bool IstStichtagJahr(SYRIVO.Net.DM.Bipro.Analyse.BT_Verlaufseintrag p)
         {
            int? jahr = p.Jahr;
            int year = _a.Year;
            return jahr.GetValueOrDefault() == year && jahr.HasValue;
         }
      }
      /// <summary>
      /// Matches a partner whose PartnerID equals that of the stored paying person. _zahlendePerson
      /// must be assigned, because its PartnerID is read without a null check.
      /// </summary>
      private sealed class ZahlerFilter
      {
         public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitragszahler _zahlendePerson;
         public Func<SYRIVO.Net.DM.Bipro.Partner.BT_Partner, bool> personFilter;
         internal bool IstZahlendePerson(SYRIVO.Net.DM.Bipro.Partner.BT_Partner _person)
         {
            return _person.PartnerID == _zahlendePerson.PartnerID;
         }
      }
      /// <summary>
      /// Same PartnerID test as ZahlerFilter, with its own fields.
      /// </summary>
      private sealed class ZahlerFilter2
      {
         public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitragszahler _zahlendePerson;
         public Func<SYRIVO.Net.DM.Bipro.Partner.BT_Partner, bool> personFilter;
         internal bool IstZahlendePerson(SYRIVO.Net.DM.Bipro.Partner.BT_Partner _person)
         {
            return _person.PartnerID == _zahlendePerson.PartnerID;
         }
      }
      /// <summary>
      /// Same PartnerID test as ZahlerFilter, with its own fields.
      /// </summary>
      private sealed class ZahlerFilter3
      {
         public SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitragszahler _zahlendePerson;
         public Func<SYRIVO.Net.DM.Bipro.Partner.BT_Partner, bool> personFilter;
         internal bool IstZahlendePerson(SYRIVO.Net.DM.Bipro.Partner.BT_Partner _person)
         {
            return _person.PartnerID == _zahlendePerson.PartnerID;
         }
      }
   }
}
