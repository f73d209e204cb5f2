/*
 * Decides whether the add-on "Tagegeld bei Arbeitsunfähigkeit ab der 7. Woche" (TG6) may accompany
 * the life product of a TAA, checks its daily rate, corrects or removes it, and creates or deletes
 * the health product that carries it. The constructor stores the TAA, and Init takes the TAA's
 * KrankenProdukt and fixes both rate bounds, but only when such a product exists.
 * IstKrankentagegeldTG6Erlaubt is the gate for the other steps. PruefeTG6 reports errors and
 * KorrigiereTG6 repairs data; both first ask the gate about the base class's VP and then read the
 * rate through GetKrankentagegeldTG6Wert. The static helpers work on the last Verkaufsprodukt of a
 * TAA and on the tariff whose ID comes from GetTG6TarifID, so callers can use them without an
 * instance.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using SYRIVO.Net.BL.Basis;
  using SYRIVO.Net.BL.Basis.Auswahllisten;
  using SYRIVO.Net.BL.Basis.Plausibilitäten;
  using SYRIVO.Net.BL.Benutzerverwaltung.API;
  using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
  using SYRIVO.Net.DM.Basis;
  using SYRIVO.Net.DM.Bipro.Allgemein;
  using SYRIVO.Net.DM.Bipro.Datentypen;
  using SYRIVO.Net.DM.Bipro.Kranken;
  using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;
  using SYRIVO.Net.DM.Bipro.Leben;
  using SYRIVO.Net.DM.Bipro.Partner;
  using SYRIVO.Net.DM.Bipro.Tarifierung;
  using SYRIVO.Net.DM.Zendelio.Allgemein;
  using SYRIVO.Net.Global;
  using SYRIVO.Net.Global.Meldung;
  using SYRIVO.Net.Global.Version;
  using BT_VersichertePerson = SYRIVO.Net.DM.Bipro.Kranken.BT_VersichertePerson;

  /// <summary>
    /// Prüfungen für Krankentagegeld ab der 7. Woche
    /// </summary>
    public class BT_ZVS_TG6 : BT_LebenPruefung
    {
      /// <summary>
      /// Feldtext für das Krankentagegeld ab der 7. Woche
      /// </summary>
      public static string Feldtext = "Tagegeld bei Arbeitsunfähigkeit ab der 7. Woche";

      /// <summary>
      /// Feldtext für den Tagessatz
      /// </summary>
      public static string TagessatzFeldtext = "Tagessatz";

      /// <summary>
      /// Mindestwert TG6
      /// </summary>
      public int? MinWert { get; set; }

      /// <summary>
      /// Höchstwert TG6
      /// </summary>
      public int? MaxWert { get; set; }

      /// <summary>
      /// Fehlertext zum Höchstwert
      /// </summary>
      public string MaxFehlertext
      {
        get
        {
          // Returns null while MaxWert is unset, which is the case when Init found no
          // KrankenProdukt. Otherwise the resource text gets the maximum, e.g. 15, as its
          // placeholder.
          if (MaxWert.HasValue)
          {
            return string.Format(Properties.Resources.FehlerMaxTG6, MaxWert);
          }

          return null;
        }
      }

      /// <summary>
      /// Fehlertext zum Mindestwert
      /// </summary>
      public string MinFehlertext
      {
        get
        {
          // Returns null while MinWert is unset. Otherwise the minimum, e.g. 15, is formatted into
          // the resource text.
          if (MinWert.HasValue)
          {
            return string.Format(Properties.Resources.FehlerMinTG6, MinWert);
          }

          return null;
        }
      }

      /// <summary>
      /// Das KrankenProdukt
      /// </summary>
      public BT_KrankenProdukt KrankenProdukt { get; set; }

      /// <summary>
      /// Das TAA
      /// </summary>
      public BT_TAA TAA { get; set; }

      /// <summary>
      /// Zustandsobjekt für Prüfung TG6
      /// </summary>
      /// <param name="_taa">Das TAA</param>
      /// <param name="_lebenProdukt">Das Lebenprodukt</param>
      /// <param name="_tarifBegrenzungen">L_TarifBegrenzung</param>
      /// <param name="_aktuellerBenutzer">Der aktuelle Benutzer</param>
      /// <param name="_partnerListe">Alle Partner des SYRIVO</param>
      /// <param name="_modul">Für welches Modul wird gerade gerechnet bzw. erfasst?</param>
      public BT_ZVS_TG6(BT_TAA _taa, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul)
           : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
      {
        // TAA must be assigned before Init runs, because Init reads the health product from it.
        TAA = _taa;

        Init();
      }

      /// <summary>
      /// Initialisierung
      /// </summary>
      private void Init()
      {
        // Without a health product in the TAA, KrankenProdukt, MinWert and MaxWert all stay null,
        // and so do the two error texts.
        if (TAA.GetKrankenProdukt() != null)
        {
          KrankenProdukt = TAA.GetKrankenProdukt();

          // Both bounds are 15, so the only daily rate that passes is 15, the same value
          // Standardwert returns.
          MinWert = 15;
          MaxWert = 15;
        }

      }

      /// <summary>
      /// Das Mindesteintrittsalter für das Krankentagegeld ab der 7. Woche
      /// </summary>
      private static int MinEintrittsalterTG6
      {
        get
        {
          return 16;
        }
      }

      /// <summary>
      /// Der Mindest-BU-Monatswert zum Einschluss des Krankentagegelds ab der 7. Woche
      /// </summary>
      private static decimal MinMtlBURenteTG6(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
      {
        // The minimum depends on the tariff kind and, for entry-level BU, on the end age of the
        // main insurance. For example, an entry-level BU ending at 64 needs 783 a month, so a BU
        // pension of 750 would be refused.
        if (_lebenProdukt != null)
        {
          if (_lebenProdukt.IstEinsteigerBU())
          {
            int? endalter = _lebenProdukt.GetEndalterHV();

            // A missing end age is treated like an end age of 67 or more and needs the highest
            // amount, 900.
            if (endalter >= 67
               || endalter == null)
            {
              return 900;
            }
            else if (endalter == 66)
            {
              return 858;
            }
            else if (endalter == 65)
            {
              return 818;
            }
            else if (endalter == 64)
            {
              return 783;
            }
            else if (endalter == 63)
            {
              return 750;
            }
            else if (endalter == 62)
            {
              return 720;
            }
            else if (endalter == 61)
            {
              return 693;
            }
            else
            {
              // 60 und jünger
              return 667;
            }
          }
          else if (_lebenProdukt.IstPTarif())
          {
            return 650;
          }
        }

        // A null product, or one that is neither entry-level BU nor a P tariff, needs at least 450
        // a month.
        return 450;
      }


      /// <summary>
      /// Das Mindestalter für das Krankentagegeld ab der 7. Woche
      /// </summary>
      /// <returns>Alter</returns>
      public static int MinAlterTG6()
      {
        // Exposes the private entry-age minimum of 16 that the eligibility check compares against.
        return MinEintrittsalterTG6;
      }

      /// <summary>
      /// Der Standardwert 15€ für den TG6-Tagessatz
      /// </summary>
      /// <returns>Tagessatz von 15</returns>
      public static decimal Standardwert()
      {
        return 15;
      }

      /// <summary>
      /// Das Mindestbeginndatum für das Krankentagegeld ab der 7. Woche
      /// </summary>
      /// <returns>Fürhstes Beginndatum</returns>
      public static DateTime MinBeginnTG6()
      {
        // The limit is noon of a fixed day, not midnight. A Beginn in the morning hours of that
        // same day therefore still counts as too early.
        return new DateTime(2014, 4, 1).AddHours(12);
      }

      /// <summary>
      /// Prüft, ob ein Krankentagegeld ab der 7. Woche erlaubt ist.
      /// </summary>
      /// <returns>true / false</returns>
      public bool IstKrankentagegeldTG6Erlaubt()
      {
        // Convenience overload that checks the base class's VP and drops the reason for a refusal.
        BT_Person person = this.VP;
        IBT_Meldung dummyMeldung;
        return this.IstKrankentagegeldTG6Erlaubt(person, out dummyMeldung);
      }

      /// <summary>
      /// Prüft, ob das Krankentagegeld ab der 7. Woche erlaubt ist.
      /// </summary>
      /// <param name="_meldung">Eine Meldung mit dem Grund, wenn es nicht erlaubt ist.</param>
      /// <param name="_person">Person zur ermittlung des Mindesteintrittsalter</param>
      /// <returns>true / false</returns>
      public bool IstKrankentagegeldTG6Erlaubt(BT_Person _person, out IBT_Meldung _meldung)
      {
        // The checks run in a fixed order, and the first one that fails decides both the result
        // and the reason. Later rules are not evaluated, so reordering them changes which message
        // a user sees.
        if (Lebenprodukt == null)
        {
          _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein eines Lebenproduktes"));
          return false;
        }

        BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

        if (_person == null)
        {
          _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein einer Person"));
          return false;
        }

        SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt hauptVersicherung = Lebenprodukt.GetHauptVersicherung();

        if (hauptVersicherung == null)
        {
          _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbErlaubtFunktionen(string.Format(Properties.Resources.FehlerNichtErlaubtBei, Feldtext, "Nichtvorhandensein einer Hauptversicherung"));
          return false;
        }

        // A user tariff excluding sick-pay cover, or the restricted occupation-list right, refuses
        // without any message. Callers then get false together with a null reason.
        if (AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeinKrankentagegeld))
        {
          _meldung = null;
          return false;
        }

        if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_SchulunfaehigkeitTaetigkeitslisteEingeschraenkt))
        {
          _meldung = null;
          return false;
        }

        // BAZ products, and main insurances that are SGU, immediately starting pensions, allowance
        // pensions, IstBieneMaja or SBU-P, all share one tariff hint.
        if (Lebenprodukt.HatBaz() || hauptVersicherung.IstSgu() || hauptVersicherung.IstSofortbeginnendeRente() || hauptVersicherung.IstZulagenRente() || hauptVersicherung.IstBieneMaja() || hauptVersicherung.IstSbuP())
        {
          _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, Properties.Resources.HinweisTG6NichtWegenTarif);
          return false;
        }

        // Fee-based tariffs are refused silently, like the user checks above.
        if (hauptVersicherung.IstHonorartarif())
        {
          _meldung = null;
          return false;
        }

        if (Lebenprodukt.HatSchnellHilfeRente())
        {
          _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, Properties.Resources.HinweisTG6SHR);
          return false;
        }

        // Single-premium payment for the main insurance rules TG6 out.
        if (hauptVersicherung.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
        {
          _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, Properties.Resources.HinweisTG6Zahlweise);
          return false;
        }

        // The life product must contain a BUZ pension, a standalone BU or an SGU. Without any of
        // these TG6 is refused.
        if (!Lebenprodukt.hatBuzRente() && !Lebenprodukt.IstBUSelbstaendig() && !Lebenprodukt.IstSgu())
        {
          _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, Properties.Resources.HinweisTG6OhneBuz);
          return false;
        }

        BT_Person mvp = MVP;

        // The checked person must not be the same partner as MVP. Without an MVP this check is
        // skipped.
        if (mvp != null)
        {
          if (_person.PartnerID == mvp.PartnerID)
          {
            _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, Properties.Resources.HinweisTG6NichtwegenMVP);
            return false;
          }
        }

        // The entry age is checked only when both the birth date and the product start are known.
        // An entry age of 15, for example, is below 16 and is refused.
        if (_person.Geburtsdatum_DateTime != null)
        {
          if (Lebenprodukt.Beginn_DateTime != null && BT_EintrittsalterHV.Eintrittsalter(Lebenprodukt, _person) < MinEintrittsalterTG6)
          {
            _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, string.Format(Properties.Resources.HinweisMindestalterTG6, MinEintrittsalterTG6));
            return false;
          }
        }

        string beruf = _person.GetBeruf();

        if (!string.IsNullOrEmpty(beruf))
        {
          // Pupils are matched exactly against the constant. The other two terms match anywhere in
          // the lower-cased text, so an occupation such as "Werkstudentin" is refused as well.
          if (beruf == BT_PersonBeruf.BerufSchueler || beruf.ToLowerInvariant().Contains("student") || beruf.ToLowerInvariant().Contains("zivildienstleistender"))
          {
            _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, Properties.Resources.HinweisTG6Beruf);
            return false;
          }
        }

        // A person who is neither employed, self-employed nor in public service is refused only
        // when a BerufsstandInfo can be created. Its text, wrapped in quotes, goes into the hint.
        // If Create returns null, the check passes.
        if (!_person.IstAngestellt() && !_person.IstSelbststaendig() && !_person.IstOeffentlicherDienst())
        {
          BT_BerufsstandInfo berufsstandinfo = BT_BerufsstandInfo.Create(_person);

          if (berufsstandinfo != null)
          {
            string berufstext = "\"" + berufsstandinfo.Text + "\"";
            _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, string.Format(Properties.Resources.HinweisTG6StellungBeruf, berufstext));
            return false;
          }
        }

        // Picks the first work-capacity cover that has a guaranteed pension entry, skipping
        // dread-disease and accident-only BU forms. When there is none, the pension minimum is not
        // checked at all.
        BT_ArbeitskraftAbsicherung buv = Lebenprodukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x =>
          x.VersicherungssummeOderLeistung != null
          && x.VersicherungssummeOderLeistung.Any(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente) && x.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD && x.Auspraegung != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU);

        if (buv != null)
        {
          // The monthly amount is tried first. If it comes out as 0, the yearly amount is divided
          // by 12; for example, 9,000 a year gives 750 a month, which passes against a minimum of
          // 750 but fails against 900.
          decimal buvRente = buv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);

          if (buvRente == 0)
          {
            buvRente = buv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1) / 12;
          }

          // A pension that is still 0 after the fallback skips the minimum check instead of
          // refusing.
          if (buvRente > 0)
          {
            decimal buvWert = MinMtlBURenteTG6(Lebenprodukt);

            if (buvRente < buvWert)
            {
              _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, string.Format(Properties.Resources.HinweisTG6BURente, buvWert));
              return false;
            }
          }
        }

        DateTime? beginn = Lebenprodukt.Beginn_DateTime;

        if (beginn != null)
        {
          DateTime minDat = MinBeginnTG6();

          // Any Beginn earlier than the TG6 start moment is refused, and the hint shows that date.
          if (DateTime.Compare(beginn.Value, minDat) < 0)
          {
            _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, string.Format(Properties.Resources.HinweisTG6Beginn, minDat.ToShortDateString()));
            return false;
          }
        }

        // Generell keine KV-Anträge mit Beginndatum vor dem frühesten KV-Versicherungsbeginn!
        DateTime beginndatum = Lebenprodukt.Beginn_DateTime.HasValue ? Lebenprodukt.Beginn_DateTime.Value : BT_AllgemeineFunktionen.NaechsterMonatsErster();
        // Without a product start, the first day of the next month is used instead. Both general
        // KV limits, the earliest and the latest allowed start, are then applied to that date.
        if (beginndatum < BT_Begrenzungen.MinVersicherungsBeginnKVAllgemein())
        {
          _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, string.Format(Properties.Resources.HinweisKVRueckdatierung, BT_Begrenzungen.MinVersicherungsBeginnKVAllgemein().ToShortDateString()));
          return false;
        }
        // Generell keine KV-Anträge nach dem spätesten KV-Versicherungsbeginn
        if (beginndatum > BT_Begrenzungen.MaxVersicherungsBeginnKVAllgemein())
        {
          _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, string.Format(Properties.Resources.HinweisKVVordatierung, BT_Begrenzungen.MaxVersicherungsBeginnKVAllgemein().ToShortDateString()));
          return false;
        }

        // A BU waiting period excludes TG6.
        if (Lebenprodukt.HatBUKarenzzeit())
        {
          _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, Properties.Resources.HinweisTG6NichtWegenKarenzzeit);
          return false;
        }

        // This check is reached only after every other check has passed. HatBU returning true
        // still refuses with the standard-scope hint.
        if (Lebenprodukt.HatBU())
        {
          _meldung = meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Sonstige_Meldung, Properties.Resources.HinweisTG6LeistungsumfangStandard);
          return false;
        }

        // This is the only place that returns true, and the reason is then null.
        _meldung = null;
        return true;
      }

      /// <summary>
      /// Prüft die Angaben des Krankentagegeldes ab der 7. Woche
      /// </summary>
      /// <returns>Eine Fehlermeldung, bzw. null wenn OK.</returns>
      public IBT_Meldung PruefeTG6()
      {
        // The refusal reason is discarded; PruefeTG6 reports only its own errors.
        IBT_Meldung dummyMeldung = null;

        if (IstKrankentagegeldTG6Erlaubt(VP, out dummyMeldung))
        {
          // The rate is validated only when a TG6 tariff is present. A permitted product without
          // TG6 passes with null.
          if (KrankenProdukt != null && KrankenProdukt.HatTG6())
          {
            decimal? wert = GetKrankentagegeldTG6Wert(KrankenProdukt);

            // A TG6 tariff without a daily-rate entry counts as not filled in.
            if (wert == null)
            {
              string fehler = string.Format(Properties.Resources.FehlerDatenklasseNichtBestueckt, Feldtext);
              return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(fehler);
            }

            // With both bounds at 15, a rate of 10 returns the minimum error and a rate of 20
            // returns the maximum error.
            if (wert < MinWert)
            {
              return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(MinFehlertext);
            }

            if (wert > MaxWert)
            {
              return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(MaxFehlertext);
            }
          }
        }
        else
        {
          // A TG6 that is present where it is not allowed is an error, whatever its rate.
          if (KrankenProdukt != null && KrankenProdukt.HatTG6())
          {
            string fehler = string.Format(Properties.Resources.FehlerDatenklasseBestuecktAberNichtErlaubt, Feldtext);
            return BT_Singleton<BT_MeldungsFactory>.Instance.GetMeldungsfehlerFuerPruefeErfassung(fehler);
          }
        }

        return null;
      }

      /// <summary>
      /// Führt die Korrektur auf Prüfung des Krankentagegeldes TG6 durch nachdem die Angaben des Krankentagegeldes ab der 7. Woche nicht richtig bestückt waren.
      /// </summary>
      /// <param name="_meldung">Eine Meldung wird zurückgegeben, wenn etwas korriert wurde</param>
      /// <returns>true bzw. false</returns>
      public bool KorrigiereTG6(out IBT_Meldung _meldung)
      {
        // Unlike PruefeTG6, this method keeps the refusal reason. It can pass the reason out or
        // build it into the deletion text.
        IBT_Meldung meldung = null;

        if (IstKrankentagegeldTG6Erlaubt(VP, out meldung))
        {
          // The allowed branch does not check HatTG6. Without a TG6 tariff the rate reads as null,
          // so the minimum is written, and SetKrankentagegeldVorgabewert must then find or rename
          // a tariff or it throws.
          if (KrankenProdukt != null)
          {
            decimal? wert = GetKrankentagegeldTG6Wert(KrankenProdukt);

            if (wert == null)
            {
              SetKrankentagegeldVorgabewert(MinWert, KrankenProdukt, VP);
              string fehler = string.Format(Properties.Resources.HinweisVorgabewert, Feldtext, MinWert);
              _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(fehler);
              return true;
            }

            // Out-of-range rates are clamped: below the minimum they become MinWert, above the
            // maximum they become MaxWert. Each case returns true with a default-value hint.
            if (wert < MinWert)
            {
              SetKrankentagegeldVorgabewert(MinWert, KrankenProdukt, VP);
              string fehler = string.Format(Properties.Resources.HinweisVorgabewert, Feldtext, MinWert);
              _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(fehler);
              return true;
            }

            if (wert > MaxWert)
            {
              SetKrankentagegeldVorgabewert(MaxWert, KrankenProdukt, VP);
              string fehler = string.Format(Properties.Resources.HinweisVorgabewert, Feldtext, MaxWert);
              _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(fehler);
              return true;
            }
          }
        }
        else
        {
          if (KrankenProdukt != null && KrankenProdukt.HatTG6())
          {
            // TG6 ist nicht erlaubt und das Krankenprodukt hat TG6, dann wird TG6 entfernt.
            LoescheKrankenTagegeldTG6(TAA);
            // Removal goes through the TAA's last Verkaufsprodukt rather than through the
            // KrankenProdukt property, so every health product there that has TG6 is removed.
            string fehler = string.Format(Properties.Resources.HinweisFeldNichtErlaubtDatenklasseZurueckgesetzt, Feldtext);
            // When the refusal produced a reason text, that text replaces the generic reset
            // message.
            if (meldung != null && meldung.Text != null)
            {
              fehler = "Die Zusatzversicherung TG6 musste gelöscht werden. Grund: " + meldung.Text;
            }
            _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(fehler);
            return true;
          }
        }

        // Nothing was changed, so false is returned. The out value is the refusal reason if there
        // was one, otherwise null.
        _meldung = meldung;

        return false;
      }

      /// <summary>
      /// Der Tarif für TG6
      /// </summary>
      /// <returns>TG6</returns>
      public static string GetTG6TarifID()
      {
        // The enum member's name is the ID that all TG6 lookups compare with TarifID.
        return BT_Tarif.KV_TARIFE.TG6.ToString();
      }

      /// <summary>
      /// Der Tagsatz für TG6, wenn das Produkt den Tarif enthält.
      /// </summary>
      /// <param name="_krankenProdukt">Krankenprodukt</param>
      /// <returns>Tagsatz</returns>
      public static decimal? GetKrankentagegeldTG6Wert(BT_KrankenProdukt _krankenProdukt)
      {
        // Returns null when there is no TG6 tariff, when its amount list is null or empty, or when
        // no amount is of type Krankentagegeld. Otherwise it returns the Wert of the first such
        // amount.
        BT_Tarif tarif = GetTG6(_krankenProdukt);

        if (tarif == null)
        {
          return null;
        }

        if (tarif.VersicherungssummeOderLeistung == null || tarif.VersicherungssummeOderLeistung.Count == 0)
        {
          return null;
        }

        BT_VersicherungssummeOderLeistung tagegeld = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vsl => _vsl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld);

        if (tagegeld != null)
        {
          return tagegeld.Wert;
        }

        return null;
      }

      /// <summary>
      /// Gibt den Krankentagegeld Tarif für Krankentagegeld ab der 7. Woche zurück.
      /// </summary>
      /// <param name="_krankenProdukt">Das Krankenprodukt</param>
      /// <returns>Krankentagegeld-Tarif oder null</returns>
      public static BT_Tarif GetTG6(BT_KrankenProdukt _krankenProdukt)
      {
        if (_krankenProdukt == null)
        {
          return null;
        }

        // Only the first tariff with a matching ID is returned; any further matches are ignored.
        return _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_ep => _ep.TarifID == GetTG6TarifID());
      }

      /// <summary>
      /// Setzt den Tagessatz im TG6-Tarif.
      /// </summary>
      /// <param name="_wert">Tagesatz</param>
      /// <param name="_krankenProdukt">Das Krankenprodukt</param>
      /// <param name="_person">Die versicherte Person</param>
      public static void SetKrankentagegeldVorgabewert(decimal? _wert, BT_KrankenProdukt _krankenProdukt, BT_Person _person)
      {
        // Without a product or a person, nothing is changed.
        if (_krankenProdukt == null)
        {
          return;
        }

        if (_person == null)
        {
          return;
        }

        string tarifID = GetTG6TarifID();

        // A non-null rate labels the product with the tariff ID and a description that depends on
        // self-employment. A null rate clears both labels and still writes null into the amount
        // below.
        if (_wert != null)
        {
          _krankenProdukt.Bezeichnung = tarifID;

          if (_person.IstSelbststaendig())
          {
            _krankenProdukt.Kurzbeschreibung = "Selbständige ab der 7. Woche";
          }
          else
          {
            _krankenProdukt.Kurzbeschreibung = "Arbeitnehmer ab der 7. Woche";
          }
        }
        else
        {
          _krankenProdukt.Bezeichnung = null;
          _krankenProdukt.Kurzbeschreibung = null;
        }

        BT_Tarif tarif = _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_ep => _ep.TarifID == tarifID);

        // A missing tariff is first recovered by renaming. For the ID from GetTG6TarifID the TG6
        // case applies, which turns the first TS6 or TA6E tariff into TG6.
        if (tarif == null)
        {
          switch (tarifID)
          {
            case "TA6":
              {
                BT_Tarif alterTarif = _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_ep => _ep.TarifID == BT_Tarif.KV_TARIFE.TA6E.ToString());

                if (alterTarif != null)
                {
                  alterTarif.TarifID = BT_Tarif.KV_TARIFE.TS6.ToString();
                }
              }

              break;
            case "TS6":
              {
                BT_Tarif alterTarif = _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_ep => _ep.TarifID == BT_Tarif.KV_TARIFE.TS6.ToString());

                if (alterTarif != null)
                {
                  alterTarif.TarifID = BT_Tarif.KV_TARIFE.TA6E.ToString();
                }
              }

              break;
            case "TG6":
              {
                BT_Tarif alterTarif = _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_ep => _ep.TarifID == BT_Tarif.KV_TARIFE.TS6.ToString() || _ep.TarifID == BT_Tarif.KV_TARIFE.TA6E.ToString());

                if (alterTarif != null)
                {
                  alterTarif.TarifID = BT_Tarif.KV_TARIFE.TG6.ToString();
                }
              }

              break;
          }

          // The lookup is repeated after renaming. If there is still no match, a
          // NullReferenceException is thrown, so callers must pass a product that holds a matching
          // or renamable tariff.
          tarif = _krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_ep => _ep.TarifID == tarifID);
          if (tarif == null)
          {
            throw new NullReferenceException("Das Setzen des Vorgabewertes für " + tarifID + " erfordert ein KrankenProdukt mit Elementarprodukt");
          }
        }

        BT_VersicherungssummeOderLeistung tagegeld = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vsl => _vsl.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld);

        // A missing daily-rate entry is created with euro as its currency and appended before the
        // value is set, so the write below always has a target.
        if (tagegeld == null)
        {
          tagegeld = new BT_VersicherungssummeOderLeistung
          {
            ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld,
            Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
            Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR
          };

          tarif.VersicherungssummeOderLeistung.Add(tagegeld);
        }

        tagegeld.Wert = _wert;
      }

      /// <summary>
      /// Löscht ein Krankentagegeld TG6 in einem Verkaufsprodukt
      /// </summary>
      /// <param name="_taa">TAA</param>
      public static void LoescheKrankenTagegeldTG6(BT_TAA _taa)
      {
        // Only the last Verkaufsprodukt of the TAA is touched. The health products are first
        // copied into a list, so removing them from the original collection does not disturb the
        // loop.
        List<BT_KrankenProdukt> kvs = _taa.Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>().ToList();

        if (kvs.Count() == 0)
        {
          return;
        }

        foreach (BT_KrankenProdukt v in kvs)
        {
          if (v.HatTG6())
          {
            _taa.Verkaufsprodukt.Last().Produkt.Remove(v);
          }
        }
      }

      /// <summary>
      /// Löscht ein Krankentagegeld TG6, TA6 und TS6  in einem Verkaufsprodukt
      /// </summary>
      /// <param name="_taa">TAA</param>
      public static void LoescheKrankenTagegeld(BT_TAA _taa)
      {
        // Works like LoescheKrankenTagegeldTG6 but also removes products that have TA6 or TS6.
        List<BT_KrankenProdukt> kvs = _taa.Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>().ToList();

        if (kvs.Count() == 0)
        {
          return;
        }

        foreach (BT_KrankenProdukt v in kvs)
        {
          if (v.HatTG6() || v.HatTA6() || v.HatTS6())
          {
            _taa.Verkaufsprodukt.Last().Produkt.Remove(v);
          }
        }
      }

      /// <summary>
      /// Löscht ein Krankentagegeld TG6, TA6 und TS6  in einem Verkaufsprodukt
      /// </summary>
      /// <param name="_taa">TAA</param>
      /// <param name="_person">Die versicherte Person</param>
      public static void LoescheKrankenTagegeld(BT_TAA _taa, BT_Person _person)
      {
        // The person's PartnerID decides which health products may be removed.
        List<BT_KrankenProdukt> kvs = _taa.Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>().ToList();

        if (kvs.Count == 0)
        {
          return;
        }

        foreach (BT_KrankenProdukt kv in kvs)
        {
          // Products without an insured-person list are kept. A product is removed only if it
          // insures the given partner and has one of the three tariffs.
          if (kv.VersichertePerson != null)
          {
            if (kv.VersichertePerson.Any(_vp => _vp.PartnerID == _person.PartnerID))
            {
              if (kv.HatTG6() || kv.HatTA6() || kv.HatTS6())
              {
                _taa.Verkaufsprodukt.Last().Produkt.Remove(kv);
              }
            }
          }
        }
      }

      /// <summary>
      /// Erzeugt ein Krankentagegeld
      /// </summary>
      /// <param name="_taa">TAA</param>
      /// <param name="_tarifID">KV_Tarif-ID</param>
      /// <param name="_versichertePerson">Die versicherte Person</param>
      /// <param name="_beginn">Beginndatum</param>
      /// <param name="_positionInListe">Die Position in der Liste innerhalb des Verkaufsproduktes (-1 vorergst)</param>
      public static void ErzeugeKrankenTagegeld(BT_TAA _taa, string _tarifID, BT_Person _versichertePerson, DateTime? _beginn, int _positionInListe = -1)
      {
        // A missing start defaults to the first day of the next month; the product and its tariff
        // both use it.
        if (_beginn == null)
        {
          _beginn = BT_AllgemeineFunktionen.NaechsterMonatsErster();
        }

        // The last Verkaufsprodukt may hold at most one health product. If one already exists, a
        // NullReferenceException is thrown and nothing is added.
        if (_taa.Verkaufsprodukt.Last().Produkt.OfType<BT_KrankenProdukt>().Any())
        {
          throw new NullReferenceException("Es konnte kein KrankenProdukt für das Krankentagegeld angelegt werden.");
        }

        // The product gets a new GUID as its ID and the tariff ID as its Bezeichnung. Its only
        // tariff carries the same ID, start and name.
        BT_KrankenProdukt krankenTagegeld =
          new BT_KrankenProdukt
          {
            Sparte = BT_ST_Sparte.Krankenversicherung_020,
            ID = Guid.NewGuid().ToString(),
            Bezeichnung = _tarifID,
            Beginn_DateTime = _beginn,
            Versicherungsunternehmen = new BT_Versicherungsunternehmen { Konzerngesellschaft = BT_ST_Konzerngesellschaft.VNA }
          };

        krankenTagegeld.Elementarprodukt.Add(new BT_Tarif { TarifID = _tarifID, Beginn_DateTime = _beginn, Bezeichnung = _tarifID });

        // These two checks make sure there is at least one insured-person entry, so the first
        // entry can receive the partner ID.
        if (krankenTagegeld.VersichertePerson == null)
        {
          krankenTagegeld.VersichertePerson = new BT_List<BT_VersichertePerson> { new BT_VersichertePerson() };
        }

        if (krankenTagegeld.VersichertePerson.Count == 0)
        {
          krankenTagegeld.VersichertePerson.Add(new BT_VersichertePerson());
        }

        krankenTagegeld.VersichertePerson.FirstOrDefault().PartnerID = _versichertePerson.PartnerID;

        // A position of -1 appends the product; any other value inserts it at that index of the
        // last Verkaufsprodukt.
        if (_positionInListe == -1)
        {
          _taa.Verkaufsprodukt.Last().Produkt.Add(krankenTagegeld);
        }
        else
        {
          _taa.Verkaufsprodukt.Last().Produkt.Insert(_positionInListe, krankenTagegeld);
        }
      }
    }
}
