/*
 * Builds the input-field descriptors (BT_ErfassungsfeldInfo<T>) for the capture screens of a
 * company pension calculation. Each public static method returns one descriptor with key, label,
 * bounds, unit, mandatory flag, choice list and default, or returns null where the field does not
 * apply to the given product. Most methods are plain constructors with fixed values. Others derive
 * bounds, lists and defaults from the insured person, the product, a contract (BT_Zusage) or the
 * user's rights and tariff access through IBT_Benutzer. Choice lists come from the various Info
 * classes, and several overloads accept a ready-made list and fall back to an empty one when given
 * null. Apart from the returned descriptors, code here also writes company data into the product
 * in Gesellschaft and an entry into the caller's list in Tarifauspraegung.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.Auslagerung;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.BL.Bav.Auswahllisten;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Version;
using System;
using System.Collections.Generic;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using Resource = SYRIVO.Net.BL.BAV.Resource;

namespace SYRIVO.Net.BL.BavOF
{
   /// <summary>
   /// Has no fields, so calls do not depend on each other. Descriptors built with new are created
   /// on each call. Gesellschaft and BeitragszahlungsdauerJahre instead start from a descriptor
   /// supplied by BT_LebenEfiFactory and change it before returning it.
   /// </summary>
   public static class BT_BavEFIs
   {
      /// <summary>
      /// Birth-date field whose key comes from the caller. The upper bound is the first day of the
      /// month after the current month, 14 years back. If today is any day in May of year Y, Max is
      /// new DateTime(Y-14, 5, 1).AddMonths(1), which is 1 June of Y-14. Starting from day 1 keeps
      /// the constructor valid for every month. In December, AddMonths(1) rolls over to 1 January
      /// of Y-13. The bound moves with the system date, so the same birth date can pass one month
      /// and fail the next.
      /// </summary>
      public static BT_ErfassungsfeldInfo<DateTime?> GebDat(string schluessel)
      {
         return new BT_ErfassungsfeldInfo<DateTime?>
         {
            Schluessel = schluessel,
            AnzeigeText = "Geburtsdatum",
            Min = new DateTime(1900, 1, 1),
            Max = new DateTime(DateTime.Today.Year - 14, DateTime.Today.Month, 1).AddMonths(1),
            MaxFehlerText = Resource.FehlerGebDatMax,
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Checkbox descriptor with the key alleAuswaehlen. Unlike most fields here it sets Typ
      /// explicitly. It has no default and no mandatory flag.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> AlleAnzeigen()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "alleAuswaehlen",
            AnzeigeText = "Alle auswählen",
            Typ = BT_Typ.CheckBox
         };
      }

      /// <summary>
      /// Gender choice whose key comes from the caller, while Uid is fixed to geschlecht.
      /// StandardWert is explicitly null, so no gender is preselected even though the field is
      /// mandatory.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> GetGeschlechtEfi(
         string schluessel)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = schluessel,
            AnzeigeText = "Geschlecht",
            Uid = "geschlecht",
            AuswahlListe = BT_Auswahllisten.Geschlechter,
            Typ = BT_Typ.Auswahlliste,
            StandardWert = null,
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Returns the job-position field only for products on the Direktversicherung, Pensionszusage
      /// or Unterstuetzungskasse path, or products for which IstPensionskasseMitarbeiter or
      /// IstAuslagerungPensionszusage holds. Every other product gets null, so callers must handle
      /// a missing field. The product is dereferenced at once, so it must be given.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> StellungImBetrieb(
         BT_Produkt produkt, BT_Person an)
      {
         if (produkt.GetDurchfuehrungsweg() == BT_ST_Durchfuehrungsweg.Direktversicherung
            || produkt.GetDurchfuehrungsweg() == BT_ST_Durchfuehrungsweg.Pensionszusage
            || produkt.GetDurchfuehrungsweg() == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse
            || produkt.IstPensionskasseMitarbeiter() || produkt.IstAuslagerungPensionszusage())
         {
            var liste = new List<BT_AuswahlEintrag<string>>();
            // This check runs before the path-based list. For IstPensionskasseMitarbeiter products
            // the list therefore holds the Arbeitnehmer entry alone, whatever Durchfuehrungsweg
            // the product reports.
            if (produkt.IstPensionskasseMitarbeiter())
            {
               liste.Add(BT_StellungImBetriebInfo.Arbeitnehmer.AuswahlEintrag());
            }
            else
            {
               // For all other qualifying products the entries depend on the Durchfuehrungsweg and
               // on the person an. ToList copies the returned sequence into a new list, which
               // replaces the empty one created above.
               liste = BT_StellungImBetriebInfo.AuswahlEintraege(produkt.GetDurchfuehrungsweg(), an).ToList();
            }
            var efi = new BT_ErfassungsfeldInfo<string>
            {
               Schluessel = "Status",
               AnzeigeText = "Stellung im Betrieb",
               AuswahlListe = liste,
               PflichtFeld = true,
               UpdateNoetig = true,
            };
            // Arbeitnehmer is preselected for Direktversicherung, Unterstuetzungskasse and
            // IstPensionskasseMitarbeiter products. Pensionszusage products, and
            // IstAuslagerungPensionszusage products on none of these paths, get no default, so the
            // user must choose a value in the mandatory field.
            if (produkt.GetDurchfuehrungsweg() == BT_ST_Durchfuehrungsweg.Direktversicherung
               || produkt.GetDurchfuehrungsweg() == BT_ST_Durchfuehrungsweg.Unterstuetzungskasse
               || produkt.IstPensionskasseMitarbeiter())
            {
               efi.StandardWert = BT_StellungImBetriebInfo.Arbeitnehmer.Schluessel;
            }
            return efi;
         }
         return null;
      }

      /// <summary>
      /// Company-entry date field. Its lower bound follows the person's birth date, and its upper
      /// bound depends on the product kind. It is mandatory except for IstPensionskasseMitarbeiter
      /// products, and UpdateNoetig is always on.
      /// </summary>
      public static BT_ErfassungsfeldInfo<DateTime?> Betriebseintritt(
         BT_Person person, BT_Produkt produkt)
      {
         var efi = new BT_ErfassungsfeldInfo<DateTime?>
         {
            Schluessel = "BetriebsEintritt",
            AnzeigeText = "Betriebseintritt",
            PflichtFeld = true,
            UpdateNoetig = true,
         };

         if (person != null)
         {
            if (person.Geburtsdatum_DateTime.HasValue)
            {
               // Entry is allowed from the 14th birthday on. A birth date of 10 March of year Y
               // gives Min 10 March of Y+14. AddYears maps 29 February to 28 February when the
               // target year is not a leap year. Without a person or birth date, no Min and no
               // message are set.
               efi.Min = person.Geburtsdatum_DateTime.Value.AddYears(14);
               efi.MinFehlerText = Resource.FehlerBetriebseintrittMin;
            }
         }

         // Pensionszusage products ignore the product start date and allow entry up to three years
         // from the current moment. The message embeds that limit, formatted by ToShortDateString,
         // which follows the current culture. Because DateTime.Now is used, Max also carries the
         // current time of day.
         if (produkt.IstPensionszusage())
         {
            efi.Max = DateTime.Now.AddYears(3);
            efi.MaxFehlerText = "Der Betriebseintritt darf nicht nach dem " + efi.Max.Value.ToShortDateString() + " liegen";
         }
         else if (produkt != null)
         {
            // Other products cap the entry date at the product start date when one is set. Without
            // a start date, no Max is set and the field is bounded only from below.
            if (produkt.Beginn_DateTime.HasValue)
            {
               efi.Max = produkt.Beginn_DateTime;
               efi.MaxFehlerText = Resource.FehlerBetriebseintrittMax;
            }
         }

         // This runs after the bounds are set, so IstPensionskasseMitarbeiter products keep their
         // Min and Max but may leave the field empty.
         if (produkt.IstPensionskasseMitarbeiter())
         {
            efi.PflichtFeld = false;
         }
         return efi;
      }

      /// <summary>
      /// Company-exit date field. Bounds and UpdateNoetig apply only to IstVervielfaeltigung
      /// products. For all other products it is a mandatory date without limits, and person and
      /// benutzer are not read.
      /// </summary>
      public static BT_ErfassungsfeldInfo<DateTime?> Betriebsaustritt(
         BT_Produkt produkt, BT_Person person, IBT_Benutzer benutzer)
      {
         var efi = new BT_ErfassungsfeldInfo<DateTime?>
         {
            Schluessel = "BetriebsAustritt",
            AnzeigeText = "Betriebsaustritt",
            PflichtFeld = true,
         };

         if (produkt.IstVervielfaeltigung())
         {
            efi.UpdateNoetig = true;
            // Fehler 498 (2022.01.13)
            // Das Datum sollte nicht kleiner sein als der Betriebseintritt.
            if (person != null && person.Berufstaetigkeit != null && person.Berufstaetigkeit.Betriebseintritt_DateTime.HasValue)
            {
               // Set only when person, its Berufstaetigkeit and the entry date are all present.
               // Otherwise the exit date has no lower bound.
               efi.Min = person.Berufstaetigkeit.Betriebseintritt_DateTime;
            }


            // Ohne erweiterte Grenzen ist als Betriebsaustritt höchstens das Ende des Monats zugelassen, der 6 Monate nach dem aktuellen Monat liegt.
            var datum = DateTime.Today.AddMonths(6);
            // DaysInMonth gives the last day of the target month. Today in March gives a datum in
            // September, with 30 days. AddMonths clamps the day, so from 31 August the target is
            // February, with 28 or 29 days depending on the year.
            var datum_tage_im_monat = DateTime.DaysInMonth(datum.Year, datum.Month);
            // Either right alone lifts the limit. benutzer is dereferenced here, so for
            // IstVervielfaeltigung products it must be given.
            if (!benutzer.IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen) 
               && !benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAVErweiterteGrenzen))
            {
               // Max is the last calendar day of the month six months ahead, at midnight. An exit
               // on that very day is still allowed.
               efi.Max = new DateTime(datum.Year, datum.Month, datum_tage_im_monat);
            }
         }
         return efi;
      }

      /// <summary>
      /// Tax-table choice built from BT_VeranlagungInfo.Liste, called with false as its second
      /// argument. An empty list yields null instead of a field, so callers must expect no
      /// descriptor.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Steuertabelle(
         BT_Person person, bool updateNoetig)
      {
         var liste = BT_VeranlagungInfo.Liste(person, false);
         if (liste.Any())
         {
            // The first list entry becomes the default, so the order produced by
            // BT_VeranlagungInfo.Liste decides the preselection.
            return new BT_ErfassungsfeldInfo<string>
            {
               Schluessel = "AnalyseSteuerTabelle",
               AnzeigeText = "Steuertabelle",
               PflichtFeld = true,
               UpdateNoetig = updateNoetig,
               AuswahlListe = liste,
               StandardWert = liste[0].Schluessel
            };
         }
         return null;
      }

      /// <summary>
      /// Taxable annual income in EUR, mandatory, capped at 9,999,999. The int value converts
      /// implicitly to the decimal? bound. No Min is set, so zero and negative values are not
      /// rejected by this descriptor.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> ZuVersteuerndesEinkommen()
      {
         var max = 9999999;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "EinkommenZuVersteuernd",
            AnzeigeText = "Zu versteuerndes Jahreseinkommen",
            Max = max,
            Einheit = "EUR",
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Mandatory choice whose list and preselected entry both come from
      /// BT_ZalrorixZusatzBeitragssatzInfo, so changing the default there changes it here.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> ZalrorixZusatzBeitrag()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "ZalrorixZusatzBeitragListe",
            AnzeigeText = "Zusatzbeitrag",
            StandardWert = BT_ZalrorixZusatzBeitragssatzInfo.Default.Schluessel,
            AuswahlListe = BT_ZalrorixZusatzBeitragssatzInfo.Liste,
            PflichtFeld = true
         };
      }


      /// <summary>
      /// Company field for Direktversicherung, Unterstuetzungskasse and Pensionszusage products. It
      /// is taken from BT_LebenEfiFactory.Gesellschaft and, for certain tariffs, made display-only.
      /// For any other product it writes the NLV company into the product and returns null.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Gesellschaft(
         BT_Produkt produkt, BT_Person versichertePerson,
         IBT_Benutzer benutzer,
         bool istProduktBl, bool IstGan)
      {
         if (produkt.IstDirektversicherung() || produkt.IstUnterstuetzungskasse() || produkt.IstPensionszusage())
         {
            var efi = BT_LebenEfiFactory.Gesellschaft(produkt, versichertePerson, benutzer, null, false);
            var hauptVersicherung = produkt.GetHauptVersicherung();
            var istBluemchenTarif = false;
            // partnerDaten and gewuenschterBavVertrag stay null when there is no insured person or
            // no partner data. The ?. on Stufe below then treats the desired contract as absent
            // instead of throwing.
            var partnerDaten = versichertePerson?.GetAnalysePartnerDaten();
            BT_GewuenschterBavVertrag gewuenschterBavVertrag = null;
            if (partnerDaten != null)
            {
               gewuenschterBavVertrag = partnerDaten.GetGewuenschterBavVertrag();
            }
            // Every branch of this else-if chain sets the same flag, so the first matching
            // condition only decides how many checks are evaluated. The tariff-type tests on the
            // main insurance are skipped when istProduktBl is true, but the later conditions still
            // apply to such products.
            if (!istProduktBl && (hauptVersicherung.IstKonzeptTarif()
               || hauptVersicherung.IstVorteilsRente()
               || hauptVersicherung.IstDaxRente()
               || hauptVersicherung.IstDoppelInvestRente()))
            {
               istBluemchenTarif = true;
            }
            else if (produkt.HatBzml())
            {
               istBluemchenTarif = true;
            }
            else if (produkt.IstLiquidationsversicherung())
            {
               istBluemchenTarif = true;
            }
            else if (hauptVersicherung.HatHinterbliebenenrente())
            {
               istBluemchenTarif = true;
            }
            else if (IstGan && produkt.IstAuslagerungPensionszusage() && produkt.IstUnterstuetzungskasse())
            {
               istBluemchenTarif = true;
            }
            else if (produkt.IstUnterstuetzungskasse() && gewuenschterBavVertrag?.Stufe != null)
            {
               istBluemchenTarif = true;
            }
            // For a fixed tariff, FuelleBipro writes the NLV company into the product and the
            // descriptor gets the NurAnzeige mark added. Otherwise the descriptor from the factory
            // is returned unchanged and the product is not touched here.
            if (istBluemchenTarif)
            {
               BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.NLV, produkt);
               efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            return efi;
         }
         // Products outside the three paths always get NLV written into them, and no field is
         // returned.
         BT_GesellschaftInfo.FuelleBipro(BT_GesellschaftInfo.NLV, produkt);
         return null;
      }

      /// <summary>
      /// Employee-tariff yes/no field. It returns null for Pensionsfonds, Pensionskasse and Nbl
      /// products, and for users without bAV_MitarbeitertarifeErlaubt. The checks are ORed, so any
      /// one of them suppresses the field. It has no StandardWert.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> MitarbeiterTarif(
         BT_Produkt produkt, IBT_Benutzer benutzer)
      {
         if(produkt.IstPensionsfonds()
            || produkt.IstPensionskasse()
            || !benutzer.IstRechtVorhanden(BT_Rechtezugriff.bAV_MitarbeitertarifeErlaubt)
            || produkt.IstNbl())
         {
            return null;
         }

         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "MitarbeiterTarif",
            AnzeigeText = "Mitarbeiter-Tarif",
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Employer contribution in EUR, optional, capped at 9,999, with no lower bound.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> AgBeitragEur()
      {
         var max = 9999;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "AnalyseNeuAGBeitragBavEur",
            AnzeigeText = "Arbeitgeberbeitrag",
            Einheit = "EUR",
            Max = max
         };
      }

      /// <summary>
      /// Employer contribution as a percentage of the employee contribution. It is optional and
      /// capped at 999, and it has no Einheit, so no percent unit is attached even though the label
      /// speaks of percent.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> AgBeitragProzent()
      {
         var max = 999;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "AnalyseNeuAGBeitragProzent",
            AnzeigeText = "Arbeitgeberbeitrag in % des Arbeitnehmerbeitrags ggfs. inkl. VWL",
            Max = max
         };
      }

      /// <summary>
      /// Mandatory yes/no switch for shortened contribution payment, false by default and marked
      /// UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> BeitragszahlungsdauerJaNein()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "BeitragDauerJaNein",
            AnzeigeText = "Abgekürzte Beitragszahlung",
            PflichtFeld = true,
            StandardWert = false,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Years of contribution payment, built on BT_LebenEfiFactory.BeitragszahlungsDauerJahreEfi
      /// and narrowed by the contract. It returns null without a contract or without
      /// TarifOptimierung. It also returns null without AltersleistungsBeginn, but that check comes
      /// after the factory descriptor has already been adjusted.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> BeitragszahlungsdauerJahre(
         BT_Zusage zusage)
      {
         if (zusage == null || zusage.TarifOptimierung == null)
         {
            return null;
         }
         var efi = BT_LebenEfiFactory.BeitragszahlungsDauerJahreEfi;
         efi.UpdateNoetig = true;
         efi.MaxFehlerText = "Die Beitragszahlungsdauer ist zu hoch.";
         // The bounds of 5 to 99 years and the too-high message remain in force when either the
         // benefit start date or the contract start date is missing.
         efi.Max = 99;
         efi.Min = 5;
         var altersleistungsBeginn = zusage.AltersleistungsBeginn;
         if (altersleistungsBeginn == null)
         {
            return null;
         }
         var abDatum = altersleistungsBeginn.Termin_DateTime;
         var beginnDatumZusage = zusage.TarifOptimierung.Beginn_DateTime;
         if (abDatum.HasValue && beginnDatumZusage.HasValue)
         {
            // The span from the contract start to the benefit start sets Max, default and current
            // value at once, and the fixed message is cleared. A start 12 years before the benefit
            // start gives 12 for all three, while Min stays 5.
            var dauer = abDatum.Differenz(beginnDatumZusage);
            efi.Max = efi.StandardWert = efi.Wert = dauer.LaufzeitJahre;
            efi.MaxFehlerText = null;
            // When the span is positive but shorter than 5, Min drops to it so that Min and Max
            // meet. A 3-year span gives Min = Max = 3. A span of 0 or less leaves Min at 5.
            if (efi.Max < efi.Min && efi.Max > 0)
            {
               efi.Min = efi.Max;
            }
         }
         return efi;
      }

      /// <summary>
      /// Contribution duration for the versicherungsfoermig TALDAZA variant. It is at least 2 years
      /// and mandatory, and Max comes from BerechneMaxBeitragszahldauer on the given object, which
      /// is dereferenced and so must be given.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> BeitragszahlungsdauerTaldazaVersicherungsfoermig(
         BT_BeitragszahlungTaldaza beitragszahlungTaldaza)
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "BeitragDauer",
            AnzeigeText = "Beitragszahlungsdauer",
            Min = 2,
            Max = beitragszahlungTaldaza.BerechneMaxBeitragszahldauer(),
            PflichtFeld = true
         };
      }

      /// <summary>
      /// VWL share of the gross contribution, optional, capped at 999, with no Min and no unit.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> VwlAnteil()
      {
         var max = 999;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "VwlAnteil",
            AnzeigeText = "VWL-Anteil vom Bruttobeitrag",
            Max = max
         };
      }

      /// <summary>
      /// AVWL contribution in EUR between 0 and 999, optional.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> AvwlBeitrag()
      {
         var max = 999;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "AvwlAnteil",
            AnzeigeText = "AVWL-Beitrag",
            Min = 0,
            Max = max,
            Einheit = "EUR"
         };
      }

      /// <summary>
      /// Agreement-type choice over a caller-supplied list. A null list becomes an empty one, so
      /// AuswahlListe is never null, though the field may then offer no entries.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> ZusageArt(
         List<BT_AuswahlEintrag<string>> auswahlliste = null)
      {
         if (auswahlliste == null)
         {
            auswahlliste = new List<BT_AuswahlEintrag<string>>();
         }

         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "ZusageArt",
            AnzeigeText = "Zusageart",
            AuswahlListe = auswahlliste,
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Picks the list for the agreement type and passes it to the list overload. The serial-offer
      /// list is used only when istSerienangebot holds and the product's BAV.Durchfuehrungsweg is
      /// KapDeckVersicherung. All other serial offers go through the general list, which receives
      /// istSerienangebot itself.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> ZusageArt(
         BT_Produkt lebenProdukt, BT_Person person, IBT_Benutzer benutzer, bool istProduktBl, bool istSerienangebot,
         bool istAnalyseRechner)
      {
         List<BT_AuswahlEintrag<string>> itemsListe;

         if (istSerienangebot && lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.KapDeckVersicherung)
         {
            itemsListe = BT_ZusageArtInfo.AuswahllisteSerienangebot(lebenProdukt, person, benutzer);
         }
         else
         {
            itemsListe = BT_ZusageArtInfo.Auswahlliste(lebenProdukt, person, benutzer, istProduktBl, istAnalyseRechner,
               istSerienangebot);
         }
         return ZusageArt(itemsListe);
      }

      /// <summary>
      /// Mandatory financing-form choice with UpdateNoetig and no default. The list depends on the
      /// kind of offer and product.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Finanzierungsform(
         BT_Produkt produkt, BT_Person person, bool istSerienangebot, bool istAuslagerung)
      {
         var istLiquidationsversicherung = produkt.IstLiquidationsversicherung();
         var list = new List<BT_AuswahlEintrag<string>>();
         BT_ST_Durchfuehrungsweg? durchfuehrungsweg = produkt.GetDurchfuehrungsweg();
         // The first matching case decides the list. Serial offers use ListeSerienangebot, which
         // also receives istAuslagerung.
         if (istSerienangebot)
         {
            list = BT_FinanzierungInfo.ListeSerienangebot(durchfuehrungsweg, person, istAuslagerung);
         }
         else if (istAuslagerung || istLiquidationsversicherung)
         {
            // Outsourcing or IstLiquidationsversicherung products get the Arbeitgeberfinanziert
            // entry alone, unless they are serial offers. IstPensionskasseMitarbeiter products get
            // ListeNpkMitarbeiter, and all others get the list built from path and person.
            list.Add(BT_FinanzierungInfo.Arbeitgeberfinanziert.AuswahlEintrag());
         }
         else if (produkt.IstPensionskasseMitarbeiter())
         {
            list = BT_FinanzierungInfo.ListeNpkMitarbeiter();
         }
         else
         {
            list = BT_FinanzierungInfo.Liste(durchfuehrungsweg, person);
         }
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Finanzierungsform",
            AnzeigeText = "Finanzierungsform",
            PflichtFeld = true,
            UpdateNoetig = true,
            AuswahlListe = list
         };
      }

      /// <summary>
      /// Financing-kind choice. It is not mandatory, and it has no default.
      /// IstPensionskasseMitarbeiter products get their own list. For all other products, the
      /// general list is built with a flag that says whether a contribution may be spread.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Finanzierungsart(
         BT_Produkt produkt, BT_Person vp, IBT_Benutzer benutzer, bool istAnalyseRechner)
      {
         var list = new List<BT_AuswahlEintrag<string>>();
         if (produkt.IstPensionskasseMitarbeiter())
         {
            list = BT_ZahlweiseFinanzierungsartInfo.ListeNpkMitarbeiter(produkt);
         }
         else
         {
            var serienverteilbar = true;
            // Spreading is disallowed in the analysis calculator, for Bzml products without
            // L_NFR2510EinmalBtrgFuerDirektversicherung, and for Pensionskasse products without
            // the bAV_PK_konventionell tariff. Any one of these conditions is enough.
            if (istAnalyseRechner || (produkt.HatBzml() && !benutzer.IstRechtVorhanden(BT_Rechtezugriff.L_NFR2510EinmalBtrgFuerDirektversicherung))
               || (produkt.IstPensionskasse() && !benutzer.IstTarifVorhanden(BT_Tarifezugriff.bAV_PK_konventionell)))
            {
               serienverteilbar = false;
            }
            list = BT_ZahlweiseFinanzierungsartInfo.Liste(produkt, benutzer, serienverteilbar);
         }

         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Finanzierungsart",
            AnzeigeText = "Finanzierungsart",
            UpdateNoetig = true,
            AuswahlListe = list
         };
      }

      /// <summary>
      /// Mandatory benefit-start choice from AuswahlEinträgeZusage, with UpdateNoetig and no
      /// default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> RentenbeginnZusage()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Rentenbeginn",
            AnzeigeText = "Altersleistungsbeginn ab",
            AuswahlListe = BT_RentenbeginnInfo.AuswahlEinträgeZusage(),
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Optional yes/no for a salary-linked agreement, false by default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> GehaltsabhaengigJaNein()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "GehaltsabhaengigJaNein",
            AnzeigeText = "Gehaltsabhängigkeit der Zusage",
            PflichtFeld = false,
            StandardWert = false
         };
      }

      /// <summary>
      /// Annual increase of running benefits in percent. It is 0 by default, capped at 5, optional,
      /// and has no Min.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> SteigerungLeistung()
      {
         var max = 5;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "SteigerungLeistung",
            AnzeigeText = "Steigerung der laufenden Leistungen pro Jahr",
            Einheit = "%",
            PflichtFeld = false,
            StandardWert = 0,
            Max = max
         };
      }

      /// <summary>
      /// Reduction-on-early-exit choice. List and default both come from BT_KuerzungZusageInfo and
      /// depend on the person and the product.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> KuerzungBeiAusscheiden(
         BT_Person vp, BT_Produkt produkt, IBT_Benutzer benutzer)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "KuerzungBeiAusscheiden",
            AnzeigeText = "Kürzung bei vorzeitigem Ausscheiden",
            AuswahlListe = BT_KuerzungZusageInfo.Auswahlliste(vp, produkt, benutzer),
            StandardWert = BT_KuerzungZusageInfo.GetStandardWert(vp, produkt)
         };
      }


      /// <summary>
      /// Outsourcing variant of the reduction choice, with the same key. IstBeherrschenderGgf
      /// persons get Zusagedauerabhaengig as default, and all other persons get
      /// Dienstzeitabhaengig. vp is dereferenced here, so it must be given.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> KuerzungBeiAusscheidenAuslagerung(BT_Person vp, IBT_Benutzer benutzer)
      {
         var efi = new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "KuerzungBeiAusscheiden",
            AnzeigeText = "Kürzung bei vorzeitigem Ausscheiden",
            AuswahlListe = BT_KuerzungZusageInfo.AuswahllisteAuslagerung(vp, benutzer)
         };
         if (vp.IstBeherrschenderGgf())
         {
            efi.StandardWert = BT_KuerzungZusageInfo.Zusagedauerabhaengig.Schluessel;
         }
         else
         {
            efi.StandardWert = BT_KuerzungZusageInfo.Dienstzeitabhaengig.Schluessel;
         }
         return efi;
      }

      /// <summary>
      /// Retirement-benefit choice. For Leistungszusage the label notes that possible increases are
      /// included. The list depends on art and on the optional Berufsstatus.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Altersleistung(BT_ZahlungsweiseZugesagtLeistungInfo.Art art,
         BT_ST_Berufsstatus? status)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Altersleistung",
            AnzeigeText =
               art == BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage
                  ? "Altersleistung (inkl. evtl. Steigerungen)"
                  : "Altersleistung",
            AuswahlListe = BT_ZahlungsweiseZugesagtLeistungInfo.GetAuswahllisteAlter(art, status),
            UpdateNoetig = true,
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Outsourcing variant with the same key Altersleistung. The list comes from the outsourcing
      /// and the side flag. Unlike Altersleistung, it has no UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> AltersleistungAuslagerung(BT_Auslagerung auslagerung,
         bool istVersorgungsseite)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Altersleistung",
            AnzeigeText = "Altersleistung",
            AuswahlListe = BT_ZahlungsweiseZugesagtLeistungInfo.GetAuswahllisteAlterAuslagerung(auslagerung,
               istVersorgungsseite),
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Fixed amount for the retirement benefit. It must be at least 0.01, so 0 fails with the
      /// given message. The cap is 1,000,000 for a pension and 100,000,000 otherwise.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> AltersleistungBetrag(bool istRente)
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "AlterVorgabe",
            AnzeigeText = "Festbetrag",
            PflichtFeld = true,
            Min = 0.01M,
            MinFehlerText = "Der Wert muss größer als 0 sein.",
            Max = istRente ? 1000000M : 100000000M
         };
      }

      /// <summary>
      /// Main-benefit choice that reuses the Altersleistung key with the Leistungszusage list.
      /// GetAuswahllisteAlter is called here without a Berufsstatus.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Hauptleistung()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Altersleistung",
            AnzeigeText = "(Haupt-)Leistung",
            AuswahlListe = BT_ZahlungsweiseZugesagtLeistungInfo.GetAuswahllisteAlter(BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage),
            PflichtFeld = true
         };
      }


      /// <summary>
      /// Mandatory disability-benefit choice whose list depends on istAuslagerung. No default is
      /// set.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Invaliditaetsleistung(bool istAuslagerung)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Invalidenleistung",
            AnzeigeText = "Invaliditätsleistung",
            AuswahlListe = BT_ZahlungsweiseZugesagtLeistungInfo.GetAuswahllisteInvaliditaet(istAuslagerung),
            UpdateNoetig = true,
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Survivor-benefit choice. For Leistungszusage the label reads Witwen-/Witwerleistung and
      /// Ablaufrente is preselected. For other kinds there is no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Hinterbliebenenleistung(BT_ZahlungsweiseZugesagtLeistungInfo.Art art,
         BT_ST_Berufsstatus? status)
      {
         var result = new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Hinterbliebenen",
            AnzeigeText = art == BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage ? "Witwen-/Witwerleistung" : "Hinterbliebenenleistung",
            AuswahlListe = BT_ZahlungsweiseZugesagtLeistungInfo.GetAuswahllisteHinterbliebenen(art, status),
            UpdateNoetig = true,
            PflichtFeld = true
         };
         if (art == BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage)
         {
            result.StandardWert = BT_ZahlungsweiseZugesagtLeistungInfo.Ablaufrente.Schluessel;
         }
         return result;
      }

      /// <summary>
      /// Outsourcing variant with the same key Hinterbliebenen. It is optional and has no
      /// UpdateNoetig, and status defaults to null.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> HinterbliebenenleistungAuslagerung(BT_Zusage zusage,
         BT_ST_Berufsstatus? status = null)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Hinterbliebenen",
            AnzeigeText = "Witwen-/Witwerleistung",
            AuswahlListe = BT_ZahlungsweiseZugesagtLeistungInfo.GetAuswahllisteHinterbliebenenAuslagerung(zusage,
               status)
         };
      }


      /// <summary>
      /// Calculation interest in percent, between 0 and 10, mandatory.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> KalkulatorischeVerzinsung()
      {
         var max = 10;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "KalkVersinzung",
            AnzeigeText = "Kalkulatorische Verzinsung",
            Min = 0,
            Max = max,
            Einheit = "%",
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Dynamic rate in the accrual phase, 0 to 10 percent, mandatory.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> DynamischeAnwartschaftsphase()
      {
         var max = 10;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "DynAnwartschaftsphase",
            AnzeigeText = "Dynamik in der Anwartschaftsphase",
            Min = 0,
            Max = max,
            Einheit = "%",
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Pension dynamic rate, 0 to 5 percent, mandatory.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Rentendynamik()
      {
         var max = 5;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Rentendyn",
            AnzeigeText = "Rentendynamik",
            Min = 0,
            Max = max,
            Einheit = "%",
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Funding degree of the retirement benefit in percent. It runs from 0 to 100, defaults to
      /// 100, and is shown with two decimals. Its key is the same as that of the Altersleistung
      /// choice.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> AusfinanzierungsgradAlter()
      {
         var max = 100;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Altersleistung",
            AnzeigeText = "Altersleistung",
            PflichtFeld = true,
            Min = 0,
            Max = max,
            StandardWert = max,
            AnzeigeFormat = "#,##0.00",
            MaxFehlerText = "Der Ausfinanzierungsgrad darf nicht größer als 100 % sein."
         };
      }

      /// <summary>
      /// Same shape for the disability benefit, keyed Invalidenleistung like the disability choice.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> AusfinanzierungsgradInvaliditaet()
      {
         var max = 100;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Invalidenleistung",
            AnzeigeText = "Invalidenleistung",
            PflichtFeld = true,
            Min = 0,
            Max = max,
            StandardWert = max,
            AnzeigeFormat = "#,##0.00",
            MaxFehlerText = "Der Ausfinanzierungsgrad darf nicht größer als 100 % sein."
         };
      }

      /// <summary>
      /// Same shape for survivors. Its key Hinterbliebenenleistung differs from the key
      /// Hinterbliebenen used by the survivor choice.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> AusfinanzierungsgradHinterbliebenen()
      {
         var max = 100;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Hinterbliebenenleistung",
            AnzeigeText = "Hinterbliebenenleistung",
            PflichtFeld = true,
            Min = 0,
            Max = max,
            StandardWert = max,
            AnzeigeFormat = "#,##0.00",
            MaxFehlerText = "Der Ausfinanzierungsgrad darf nicht größer als 100 % sein."
         };
      }

      /// <summary>
      /// Mandatory yes/no for an existing reinsurance, with UpdateNoetig and no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> BisherigeRueckdeckungVorhanden()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "BisherigeRueckdeckungVorhanden",
            AnzeigeText = "Bisherige Rückdeckung vorhanden?",
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Amount of the existing reinsurance under a key supplied by the caller. It must be at least
      /// 0.01 and has no Max.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> VorgabewertBisherigeRueckdeckung(string schluessel)
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = schluessel,
            AnzeigeText = "Vorgabe",
            PflichtFeld = true,
            Min = 0.01M,
            MinFehlerText = "Der Wert muss größer als 0 sein."
         };
      }


      /// <summary>
      /// End age for the existing reinsurance, capped at 85, with no Min. The label reads Fällig
      /// zum Alter for an Einmalig_6 payout and Fällig ab Alter otherwise. bisherigeVersorgung is
      /// dereferenced, so it must be given.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> EndalterBisherigeRueckdeckung(
         BT_Versorgung bisherigeVersorgung)
      {
         var prefix = bisherigeVersorgung.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6
            ? "Fällig zum Alter" : "Fällig ab Alter";
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "EndalterBisherigeRueckdeckung",
            AnzeigeText = prefix,
            PflichtFeld = true,
            Max = 85,
         };
      }

      /// <summary>
      /// Optional yes/no for consideration in the balance sheet, with UpdateNoetig and no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> BisherigeRueckdeckungBilanz()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "BisherigeRueckdeckungBilanz",
            AnzeigeText = "Berücksichtigung in der bilanziellen Darstellung",
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Mandatory EUR amount without bounds. Ablaufleistung and Jahresbeitrag below follow the
      /// same shape, with different keys and labels.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Aktivwert()
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Aktivwert",
            AnzeigeText = "Aktivwert zum letzten Bilanzstichtag",
            Einheit = "EUR",
            PflichtFeld = true
         };
      }

      public static BT_ErfassungsfeldInfo<decimal?> Ablaufleistung()
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Ablaufleistung",
            AnzeigeText = "Ablaufleistung",
            Einheit = "EUR",
            PflichtFeld = true
         };
      }

      public static BT_ErfassungsfeldInfo<decimal?> Jahresbeitrag()
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Jahresbeitrag",
            AnzeigeText = "Jahresbeitrag",
            Einheit = "EUR",
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Date until which payments are due. When the person and birth date are known, Min is the
      /// birth date with its time part removed by Date. Otherwise there is no bound.
      /// </summary>
      public static BT_ErfassungsfeldInfo<DateTime?> Beitragsende(BT_Person vp)
      {
         var efi = new BT_ErfassungsfeldInfo<DateTime?>
         {
            Schluessel = "Beitragsende",
            AnzeigeText = "Fällig bis",
            PflichtFeld = true,
         };
         if (vp != null)
         {
            if (vp.Geburtsdatum_DateTime.HasValue)
            {
               efi.Min = vp.Geburtsdatum_DateTime.Value.Date;
            }
         }
         return efi;
      }

      /// <summary>
      /// Desired-reinsurance choice whose list is built from topAnbieten. It is mandatory, has
      /// UpdateNoetig and has no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> GewuenschteRueckdeckung(bool topAnbieten)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "GewuenschteRueckdeckung",
            AnzeigeText = "Gewünschte Rückdeckung",
            AuswahlListe = BT_RueckdeckungsartInfo.GetAuswahllisteRueckdeckungsart(topAnbieten),
            UpdateNoetig = true,
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Default-value choice for fixed or increasing agreements. The list depends on istPz,
      /// istLaufendeRente and the user.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> FestbetragsSteigerungsZusage(bool istPz, bool istLaufendeRente, IBT_Benutzer benutzer)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "FestbetragsSteigerungsZusage",
            AnzeigeText = "Vorgabe",
            AuswahlListe = BT_FestbetragSteigerungZusageInfo.GetAuswahlliste(istPz, istLaufendeRente, benutzer),
            UpdateNoetig = true,
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Payout duration of the disability benefit. The list comes from gleicherBetrag and the
      /// person. The field is optional and has no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> ZahldauerLebenslaenglich(
         bool gleicherBetrag, BT_Person person)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "ZahldauerInvalidenleistung",
            AnzeigeText = "Leistungsdauer",
            AuswahlListe = BT_ZahlungsdauerInvalidenleistungInfo.GetAuswahlliste(gleicherBetrag, person)
         };
      }

      /// <summary>
      /// Calculation method for survivor benefits, with Individuell preselected.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Berechnungsmethode()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Berechnungsmethode",
            AnzeigeText = "Berechnungsmethode",
            AuswahlListe = BT_BerechnungHinterbliebenenleistungInfo.GetAuswahlliste(),
            StandardWert = BT_BerechnungHinterbliebenenleistungInfo.Individuell.Schluessel
         };
      }

      /// <summary>
      /// Technical interest rate, 0 to 6 percent, mandatory.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Zins()
      {
         var max = 6;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Rechnungszins",
            AnzeigeText = "Rechnungszins",
            Min = 0,
            Max = max,
            Einheit = "%",
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Optional salary trend, 0 to 5 percent, for the Sonstige group.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Gehaltstrend()
      {
         var max = 5;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Gehaltstrend",
            AnzeigeText = "Gehaltstrend (Sonstige)",
            Min = 0,
            Max = max,
            Einheit = "%"
         };
      }

      /// <summary>
      /// Copy of Gehaltstrend with only key and label changed, so it keeps Min 0, Max 5 and the
      /// percent unit. A change to Gehaltstrend's bounds carries over here.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> GehaltstrendGgf()
      {
         var result = Gehaltstrend();
         result.Schluessel = "GehaltstrendGgf";
         result.AnzeigeText = "Gehaltstrend beh. GGF";
         return result;
      }

      /// <summary>
      /// Optional pension trend, 0 to 5 percent, for the Sonstige group.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Rententrend()
      {
         var max = 5;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Rententrend",
            AnzeigeText = "Rententrend (Sonstige)",
            Min = 0,
            Max = max,
            Einheit = "%"
         };
      }

      /// <summary>
      /// Built separately rather than from Rententrend, so changing the bounds of one does not
      /// change the other.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> RententrendGgf()
      {
         var max = 5;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "RententrendGgf",
            AnzeigeText = "Rententrend beh. GGF",
            Min = 0,
            Max = max,
            Einheit = "%"
         };
      }

      /// <summary>
      /// Optional fluctuation rate, 0 to 10 percent, for the Sonstige group. FluktuationGgf repeats
      /// these bounds in its own literal.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Fluktuation()
      {
         var max = 10;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Fluktuation",
            AnzeigeText = "Fluktuation (Sonstige)",
            Min = 0,
            Max = max,
            Einheit = "%"
         };
      }

      public static BT_ErfassungsfeldInfo<decimal?> FluktuationGgf()
      {
         var max = 10;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "FluktuationGgf",
            AnzeigeText = "Fluktuation beh. GGF",
            Min = 0,
            Max = max,
            Einheit = "%"
         };
      }

      /// <summary>
      /// Optional yes/no switch with UpdateNoetig and no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> FluktuationHeubeck()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "FluktuationHeubeck",
            AnzeigeText = "Fluktuation (Sonstige) nach Heubeck",
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Value growth for the Konzept tariff, as a whole percent between 3 and 7, with 5 as
      /// default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> WertsteigerungKonzepttarif()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "KonzeptWertsteigerung",
            AnzeigeText = "Wertsteigerung Konzept-Tarif",
            Min = 3,
            Max = 7,
            PflichtFeld = true,
            StandardWert = 5,
            Einheit = "%"
         };
      }

      public static BT_ErfassungsfeldInfo<int?> WertsteigerungIndexRente()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            // Standart-Wert: 6
            // Min: 4
            // Max: 7
            Schluessel = "DaxWertsteigerung",
            AnzeigeText = "Wertsteigerung DAX®-Rente",
            Min = 4,
            Max = 7,
            PflichtFeld = true,
            StandardWert = 6,
            Einheit = "%"
         };
      }

      /// <summary>
      /// Mandatory yes/no, true by default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> InvestJaNein()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "Invest",
            AnzeigeText = "Berücksichtigung",
            PflichtFeld = true,
            StandardWert = true
         };
      }

      /// <summary>
      /// Invest-bonus growth, 3 to 8 percent, with 6 as default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> WertsteigerungInvest()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "InvestWertsteigerung",
            AnzeigeText = "Wertsteigerung Invest-Bonus",
            Min = 3,
            Max = 8,
            PflichtFeld = true,
            StandardWert = 6,
            Einheit = "%"
         };
      }

      /// <summary>
      /// Investment growth, 3 to 9 percent, with 6 as default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> WertsteigerungFonds()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "FondsWertsteigerung",
            AnzeigeText = "Wertsteigerung Investmentanlage",
            Min = 3,
            Max = 9,
            PflichtFeld = true,
            StandardWert = 6,
            Einheit = "%"
         };
      }

      /// <summary>
      /// Surplus-participation switch, true by default, marked UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> UeberschussJaNein()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "UeberschuesseJaNein",
            AnzeigeText = "Berücksichtigung Überschussbeteiligung",
            StandardWert = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Mandatory choice of surplus use during pension payment, with the list from
      /// UeberschussListeNachRentenbeginnPensionszusage and no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Ueberschussverwendung()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Ueberschussverwendung",
            AnzeigeText = "Überschussverwendung im Rentenbezug",
            AuswahlListe = BT_UeberschussInfo.UeberschussListeNachRentenbeginnPensionszusage(),
            UpdateNoetig = true,
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Optimisation choice with two fixed string keys, EinJahr and AlleJahre. The default
      /// AlleJahre must match the second entry's key for the preselection to find an entry.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> TodesfallleistungAlleJahre()
      {
         var efi = new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "TopTodesfallleistung",
            AnzeigeText = "Optimierung",
            StandardWert = "AlleJahre"
         };
         var liste = new List<BT_AuswahlEintrag<string>>();
         liste.Add(new BT_AuswahlEintrag<string>("EinJahr", "Nur 1. Jahr"));
         liste.Add(new BT_AuswahlEintrag<string>("AlleJahre", "Alle Jahre"));
         efi.AuswahlListe = liste;
         return efi;
      }

      /// <summary>
      /// Guarantee-fund choice typed int?, optional and without default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> EinstellungenTopGarantiefonds()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "TopGarantiefonds",
            AnzeigeText = "Garantiefonds für InvestGarant",
            AuswahlListe = BT_GarantiefondsInfo.AuswahllisteGarantiefonds()
         };
      }

      /// <summary>
      /// Value-protection choice. The sequence from BT_WertsicherungInfo.Liste is copied into a
      /// list by ToList, and Keine is preselected.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> WertsicherungInvestGarant()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            AnzeigeText = "InvestGarant",
            Schluessel = "WertsicherungInvestGarant",
            AuswahlListe = BT_WertsicherungInfo.Liste().ToList(),
            StandardWert = BT_WertsicherungInfo.Keine.Schluessel,
            Einheit = "%",
            PflichtFeld = false
         };
      }

      /// <summary>
      /// Guarantee-level choice. int.MinValue and int.MaxValue are the keys of the entries Minimal
      /// and Maximal, so they cannot clash with the percentages 75 to 100 in steps of 5. No default
      /// is set.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> BeitragsgarantiestufeTop()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            AnzeigeText = "Garantierte Erlebensfallleistung in % der Beitragssumme",
            Schluessel = "BeitragsgarantieStufe",
            AuswahlListe = new List<BT_AuswahlEintrag<int?>>
            {
               new BT_AuswahlEintrag<int?>(int.MinValue, "Minimal"),
               new BT_AuswahlEintrag<int?>(int.MaxValue, "Maximal"),
               new BT_AuswahlEintrag<int?>(75, "75"),
               new BT_AuswahlEintrag<int?>(80, "80"),
               new BT_AuswahlEintrag<int?>(85, "85"),
               new BT_AuswahlEintrag<int?>(90, "90"),
               new BT_AuswahlEintrag<int?>(95, "95"),
               new BT_AuswahlEintrag<int?>(100, "100")
            }
         };
      }

      /// <summary>
      /// BU-conditions choice whose list is copied by ToList, with Auswahl50 preselected.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> BuBedingungenTop()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            AnzeigeText = "BU-Bedingungen",
            Schluessel = "BuBedingungen",
            AuswahlListe = BT_BUBedingungen.ListeBuBedingungen().ToList(),
            StandardWert = BT_BUBedingungen.Auswahl50.Schluessel
         };
      }

      /// <summary>
      /// Switch for the maximum BU end age, true by default, marked UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> MaxEndalterBuJaNein()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "MaxEndalterBuJaNein",
            AnzeigeText = "Maximales Endalter Berufsunfähigkeit",
            StandardWert = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Mandatory BU end age, without bounds.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> MaxEndalterBu()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "MaxEndalterBu",
            AnzeigeText = "Endalter Berufsunfähigkeit",
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Premium-waiver switch, true by default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> BeitragsbefreiungJaNein()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "BeitragsbefreiungJaNein",
            AnzeigeText = "Einschluss der Beitragsbefreiung bei BU",
            StandardWert = true
         };
      }

      /// <summary>
      /// Switch, true by default, for counting the bonus pension when capital is turned into a
      /// pension.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> VerrentungTeildynamischeBonusrente()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "TopVerrentungTeildynamischeBonusrente",
            AnzeigeText = "Berücksichtigung teildynamische Bonusrente bei Verrentung von Kapitalleistungen",
            StandardWert = true
         };
      }
      /// <summary>
      /// Unit choice for a base or fixed amount. With hatSteigerung the label reads Grundbetrag and
      /// UpdateNoetig is on; otherwise it reads Festbetrag without update. Euro is preselected, and
      /// the list depends on the benefit kind, the provisions, the person and outsourcing.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> BetragEinheit(
         bool istInvalidenleistung, List<BT_Versorgung> versorgung, BT_Person vp, bool istAuslagerung, bool hatSteigerung)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "GrundbetragArt",
            AnzeigeText = hatSteigerung ? "Grundbetrag" : "Festbetrag",
            AuswahlListe = BT_AngabeEuroProzentInfo.ListePensionszusage(
               istInvalidenleistung, versorgung, vp, istAuslagerung),
            StandardWert = BT_AngabeEuroProzentInfo.Euro.Schluessel,
            UpdateNoetig = hatSteigerung
         };
      }

      /// <summary>
      /// Mandatory amount of at least 0.01. The caller decides its UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> BetragWert(bool updateNoetig)
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "GrundbetragWert",
            AnzeigeText = "Eingabe",
            PflichtFeld = true,
            UpdateNoetig = updateNoetig,
            Min = 0.01M,
            MinFehlerText = "Der Wert muss größer als 0 sein."
         };
      }

      /// <summary>
      /// Increase-kind choice whose list depends on istHinterbliebenen.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> SteigerungArt(bool istHinterbliebenen)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "SteigerungArt",
            AnzeigeText = "Steigerungsbetrag p. a.",
            AuswahlListe = BT_SteigerungArtInfo.GetAuswahllisteSteigerungArt(istHinterbliebenen),
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Increase value with default 0 and no bounds.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> SteigerungWert()
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "SteigerungWert",
            AnzeigeText = "Eingabe",
            StandardWert = 0,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Start of increases. Min and default come from the company entry date when it is known, and
      /// the field always has UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<DateTime?> SteigerungBeginn(
         BT_Person person, BT_Zusage zusage, BT_Versorgung versorgung)
      {
         var efi = new BT_ErfassungsfeldInfo<DateTime?>
         {
            Schluessel = "SteigerungBeginn",
            AnzeigeText = "Steigerung ab",
            UpdateNoetig = true
         };

         if (person != null && person.Berufstaetigkeit != null)
         {
            if (person.Berufstaetigkeit.Betriebseintritt_DateTime.HasValue)
            {
               // Increases start one year after entry: an entry on 1 April of year Y gives Min and
               // default 1 April of Y+1.
               efi.Min = person.Berufstaetigkeit.Betriebseintritt_DateTime.Value.AddYears(1);
               efi.StandardWert = efi.Min;
            }
         }
         // Only BT_InvalidenVersorgung with a known Min and a contract gets a Max. All other
         // provision kinds stay open upwards.
         if (versorgung is BT_InvalidenVersorgung)
         {
            if (efi.Min.HasValue && zusage != null)
            {
               var anzahlSteigerungenBisAltersLeistungsBeginn = versorgung.GetAnzahlSteigerungenBisAltersLeistungsBeginn(
                  zusage.AltersleistungsBeginn, efi.Min.Value);
               // Max is the date of the last increase before the benefit start. With 5 increases
               // counted from Min, Max is Min plus 4 years, which in the example above is 1 April
               // of Y+5.
               efi.Max = efi.Min.Value.AddYears(anzahlSteigerungenBisAltersLeistungsBeginn - 1);
            }
         }
         return efi;
      }

      /// <summary>
      /// Switch, true by default, marked UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> SteigerungBisAltersleistungsbeginn()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "SteigerungBisAltersleistungsbeginn",
            AnzeigeText = "Steigerungen bis Altersleistungsbeginn",
            StandardWert = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Number of increases, with UpdateNoetig and without bounds.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> SteigerungAnzahl()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "SteigerungAnzahl",
            AnzeigeText = "Anzahl Steigerung",
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Display-only result field without bounds.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> ErreichbarerAnspruch()
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "ErreichbarerAnspruch",
            AnzeigeText = "Erreichbarer Anspruch bis Altersleistungsbeginn",
            Kennzeichen = BT_Kennzeichen.NurAnzeige
         };
      }

      /// <summary>
      /// Orphan-pension switch, false by default, marked UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> WaisenrenteJaNein()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "WaisenrenteJaNein",
            AnzeigeText = "Mtl. Waisenrente",
            StandardWert = false,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// End age of the orphan pension, between 18 and 27, with no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> WaisenrenteEndalter()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "WaisenrenteEndalter",
            AnzeigeText = "Endalter Waisenrente",
            Min = 18,
            Max = 27
         };
      }

      /// <summary>
      /// Unit choice for the orphan-pension amount. The list is built with false as the disability
      /// flag, and Euro is preselected.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> WaisenrenteHoehe(
         List<BT_Versorgung> versorgung, BT_Person vp, bool istAuslagerung)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "WaisenrenteHoehe",
            AnzeigeText = "Höhe der Waisenrente",
            AuswahlListe = BT_AngabeEuroProzentInfo.ListePensionszusage(
               false, versorgung, vp, istAuslagerung),
            StandardWert = BT_AngabeEuroProzentInfo.Euro.Schluessel,
         };
      }

      /// <summary>
      /// Optional orphan-pension amount of at least 0.01, with default 0.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> WaisenrenteWert()
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "WaisenrenteWert",
            AnzeigeText = "Eingabe",
            StandardWert = 0,
            Min = 0.01M,
            MinFehlerText = "Der Wert muss größer als 0 sein."
         };
      }

      /// <summary>
      /// Mandatory payment-mode choice over a caller list. A null list becomes an empty one.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Zahlweise(
         List<BT_AuswahlEintrag<string>> auswahlliste = null)
      {
         if (auswahlliste == null)
         {
            auswahlliste = new List<BT_AuswahlEintrag<string>>();
         }
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Zahlweise",
            AnzeigeText = "Zahlweise",
            AuswahlListe = auswahlliste,
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Retirees get Einmalig preselected and no UpdateNoetig. Everyone else gets Jaehrlich with
      /// UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> ZahlweisePensionszusageTop(bool istRentner)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Zahlweise",
            AnzeigeText = "Zahlweise",
            AuswahlListe = BT_ZahlweiseInfo.ListePensionszusageTop(istRentner),
            UpdateNoetig = istRentner ? false : true,
            StandardWert = istRentner ?
               BT_ZahlweiseInfo.Einmalig.Schluessel : BT_ZahlweiseInfo.Jaehrlich.Schluessel
         };
      }

      /// <summary>
      /// Mandatory default-kind choice, with the same null handling as Zahlweise.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> VorgabeArt(
         List<BT_AuswahlEintrag<string>> auswahlliste = null)
      {
         if (auswahlliste == null)
         {
            auswahlliste = new List<BT_AuswahlEintrag<string>>();
         }
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "VorgabeArt",
            AnzeigeText = "Vorgabe",
            AuswahlListe = auswahlliste,
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Base descriptor for the default value: EUR, Min 0, no Max, two decimals shown and Uid
      /// vorgabewert. VorgabewertMitGrenzen builds on it.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Vorgabewert()
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "VorgabeWert",
            AnzeigeText = "Vorgabewert",
            Min = 0,
            PflichtFeld = true,
            UpdateNoetig = true,
            Uid = "vorgabewert",
            Einheit = "EUR",
            AnzeigeFormat = "#,##0.00"
         };
      }

      /// <summary>
      /// Replaces Min and Max with those computed by BT_Vorgabewert from the product, the tariff
      /// limits, the user, the partners and the module.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> VorgabewertMitGrenzen(
         BT_Produkt produkt, BT_TarifBegrenzungen tarifbegrenzung, IBT_Benutzer benutzer, BT_List<BT_Partner> partnerliste, Modul modul)
      {
         var result = Vorgabewert();
         var vorgabewert = new BT_Vorgabewert(produkt, tarifbegrenzung, benutzer, partnerliste, modul);
         result.Min = vorgabewert.MinWert;
         result.Max = vorgabewert.MaxWert;
         var elp = produkt.GetHauptVersicherung();
         // A single-premium main insurance starts at the computed minimum. Otherwise, and when
         // there is no main insurance, the default is 100 regardless of the computed bounds.
         if (elp != null && elp.IstEinmalbeitrag())
         {
            result.StandardWert = vorgabewert.MinWert;
         }
         else
         {
            result.StandardWert = 100M;
         }
         return result;
      }

      /// <summary>
      /// Survivor-pension kind choice. A null list becomes an empty one. Unlike VorgabeArt, it has
      /// no UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> HinterbliebenenVorgabeArt(
         List<BT_AuswahlEintrag<string>> auswahlliste = null)
      {
         if (auswahlliste == null)
         {
            auswahlliste = new List<BT_AuswahlEintrag<string>>();
         }
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "HinterbliebenenRenteArt",
            AnzeigeText = "Hinterbliebenenrente",
            AuswahlListe = auswahlliste,
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Mandatory guarantee period in Jahren, without bounds.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> Rentengarantiezeit()
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "Rentengarantiezeit",
            AnzeigeText = "Rentengarantiezeit",
            PflichtFeld = true,
            Einheit = "Jahren"
         };
      }

      /// <summary>
      /// Tariff-variant choice. A null list becomes a new list. An empty list, whether passed in or
      /// new, receives one default-constructed entry. That entry is added to the caller's own list
      /// object, so the field never has zero entries.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Tarifauspraegung(List<BT_AuswahlEintrag<string>> auswahlliste)
      {
         if (auswahlliste == null)
         {
            auswahlliste = new List<BT_AuswahlEintrag<string>>();
         }
         if (!auswahlliste.Any()) // kuriose Situation: es muss immer eine Ausprägung geben!
         {
            auswahlliste.Add(new BT_AuswahlEintrag<string>());
         }
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "TarifAuspraegung",
            AnzeigeText = "Tarifausprägung",
            AuswahlListe = auswahlliste,
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Mandatory switch with UpdateNoetig and no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> BuzJaNein()
      {
         return new BT_ErfassungsfeldInfo<bool?>
         {
            Schluessel = "BuZusatzversicherung",
            AnzeigeText = "Arbeitskraft absichern",
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Mandatory tariff-kind choice from AuswahlPensionszusageTop.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> TarifartTop(
         BT_Produkt produkt, BT_Person vp)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "TarifArt",
            AnzeigeText = "Tarifart",
            AuswahlListe = BT_TarifArtInfo.AuswahlPensionszusageTop(
               produkt, vp),
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Mandatory surplus-investment choice with no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> UeberschuesseBuz(BT_Produkt produkt, IBT_Benutzer benutzer, bool istSerienangebotBav = false)
      {
         var efi = new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "UeberschussAusBuz",
            AnzeigeText = "Anlage Überschüsse",
            PflichtFeld = true,
         };

         // The fixed three-entry list applies only when both conditions hold. Any other product,
         // whether in a serial offer or not, gets ListeBavZvs.
         if (produkt.IstPensionsfonds() && istSerienangebotBav)
         {
            //bei Serienangebot bav in NVG muss der Überschuss im Volumenmodell sein, nur der Barwert stimmt nicht.
            efi.AuswahlListe = new List<BT_AuswahlEintrag<string>> 
            { 
               BT_UeberschussInfo.Barwertauszahlung.AuswahlEintrag(),
               BT_UeberschussInfo.VerzinslicheAnsammlung.AuswahlEintrag(),
               BT_UeberschussInfo.Investbonus.AuswahlEintrag()
            };
         }
         else
         {
            efi.AuswahlListe = BT_UeberschussInfo.ListeBavZvs(produkt, benutzer);
         }

         return efi;
      }

      /// <summary>
      /// Mandatory date without bounds.
      /// </summary>
      public static BT_ErfassungsfeldInfo<DateTime?> Zusagedatum()
      {
         return new BT_ErfassungsfeldInfo<DateTime?>
         {
            Schluessel = "ZusageBeginn",
            AnzeigeText = "Zusagedatum",
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Optional balance-sheet date choice with Dezember preselected and explicitly no
      /// UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Bilanzstichtag()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Bilanzstichtag",
            AnzeigeText = "Bilanzstichtag",
            AuswahlListe = BT_BilanzstichtagInfo.Auswahlliste(),
            StandardWert = BT_BilanzstichtagInfo.Dezember.Schluessel,
            PflichtFeld = false,
            UpdateNoetig = false
         };
      }

      /// <summary>
      /// Mandatory transfer date, explicitly typed as Datum.
      /// </summary>
      public static BT_ErfassungsfeldInfo<DateTime?> AnwartschaftPer(
         BT_Person vp,
         BT_Produkt produkt)
      {
         var efi = new BT_ErfassungsfeldInfo<DateTime?>
         {
            Schluessel = "AnwartschaftPer",
            AnzeigeText = "Übertragung / Anwartschaft per",
            PflichtFeld = true,
            Typ = BT_Typ.Datum
         };
         // For an Altersrentner with a known birth date, Min is the 60th birthday. A birth on 5
         // July of year Y gives 5 July of Y+60, and 60 is also filled into the resource message.
         // vp is dereferenced, so it must be given.
         if (vp.Geburtsdatum_DateTime.HasValue && vp.GetBerufsstatus() == BT_ST_Berufsstatus.Altersrentner)
         {
            efi.Min = vp.Geburtsdatum_DateTime.Value.Date.AddYears(60);
            efi.MinFehlerText = string.Format(Resource.FehlerMinAuslagerungsdatumAltersrentner, 60);
         }
         // Only a Laufend payment mode on the product marks the field with UpdateNoetig.
         if(produkt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Laufend)
         {
            efi.UpdateNoetig = true;
         }
         return efi;
      }

      /// <summary>
      /// Procedure for the earned expectancy, with Ratierlich preselected. The list depends on the
      /// user.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> VerfahrenErdienteAnwartschaft(IBT_Benutzer benutzer)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Verfahren",
            AnzeigeText = "Ermittlung der erdienten Anwartschaft durch",
            AuswahlListe = BT_VerfahrenInfo.Auswahlliste(benutzer),
            StandardWert = BT_VerfahrenInfo.Ratierlich.Schluessel,
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Past-service calculation method with Automatisch preselected and explicitly no
      /// UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> BerechnungsmethodePastService()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "BerechnungsmethodePastService",
            AnzeigeText = "Berechnungsmethode",
            AuswahlListe = BT_BerechnungsmethodeInfo.Auswahlliste(),
            UpdateNoetig = false,
            PflichtFeld = true,
            StandardWert = BT_BerechnungsmethodeInfo.Automatisch.Schluessel
         };
      }

      /// <summary>
      /// Mandatory transfer-option choice whose list depends on person, past service and user.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> Uebertragungsvariante(
         BT_Person vp, BT_PastService pastService, IBT_Benutzer benutzer)
      {
         var efi = new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Uebertragungsvariante",
            AnzeigeText = "Übertragungsmöglichkeit",
            AuswahlListe = BT_UebertragungsvarianteInfo.GetAuswahlliste(
               vp, pastService, benutzer),
            UpdateNoetig = true,
            PflichtFeld = true,
         };
         var standardwert = BT_UebertragungsvarianteInfo.Vollauslagerung.Schluessel;
         // Vollauslagerung is preselected only when the computed list contains its key. Otherwise
         // no default is set and the user must choose.
         if (efi.AuswahlListe.Any(x => x.Schluessel == standardwert))
         {
            efi.StandardWert = standardwert;
         }
         return efi;
      }

      /// <summary>
      /// For benefit kinds other than the three handled ones, the key and the label stay empty. The
      /// preset is TALDAZA for past service and RALDATOR otherwise.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> UebertragungIndividuell(
         BT_Person vp, BT_ST_Versorgungsart art, BT_Auslagerung auslagerung,
         bool isPastService, IBT_Benutzer benutzer)
      {
         var anzeigeText = "";
         var schluessel = "";
         if (art == BT_ST_Versorgungsart.Alter)
         {
            anzeigeText = "Altersleistung";
            schluessel = "UebertragungIndividuellAlter";
         }
         else if (art == BT_ST_Versorgungsart.Berufsunfaehigkeit)
         {
            anzeigeText = "Invalidenleistung";
            schluessel = "UebertragungIndividuellInvaliden";
         }
         else if (art == BT_ST_Versorgungsart.Tod)
         {
            anzeigeText = "Witwenleistung";
            schluessel = "UebertragungIndividuellWitwen";
         }
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = schluessel,
            AnzeigeText = anzeigeText,
            AuswahlListe = BT_UebertragungIndividuellInfo.GetAuswahlliste(
               vp, art, auslagerung, isPastService, benutzer),
            UpdateNoetig = true,
            PflichtFeld = true,
            StandardWert = isPastService
               ? BT_UebertragungIndividuellInfo.AufTaldaza.Schluessel
               : BT_UebertragungIndividuellInfo.AufRaldator.Schluessel
         };
      }

      /// <summary>
      /// Monthly pension amount in EUR, keyed by the enum name, so Alter gives MtlRenteAlter. Kinds
      /// other than Alter, Berufsunfaehigkeit and Tod keep no label.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> MtlRente(
         BT_ST_Versorgungsart versorgungsart)
      {
         var efi = new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "MtlRente" + versorgungsart.ToString(),
            Einheit = "EUR",
            UpdateNoetig = true
         };
         if (versorgungsart == BT_ST_Versorgungsart.Alter)
         {
            efi.AnzeigeText = "Mtl. Altersrente";
         }
         else if (versorgungsart == BT_ST_Versorgungsart.Berufsunfaehigkeit)
         {
            efi.AnzeigeText = "Mtl. Invalidenrente";
         }
         else if (versorgungsart == BT_ST_Versorgungsart.Tod)
         {
            efi.AnzeigeText = "Mtl. Hinterbliebenenrente";
         }
         return efi;
      }

      /// <summary>
      /// Choice of outsourcing to TALDAZA, with Versicherungsfoermig preselected.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> AuslagerungTaldaza(
         BT_Auslagerung auslagerung, IBT_Benutzer benutzer)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "AuslagerungTaldaza",
            AnzeigeText = "Auslagerung auf den TALDAZA",
            AuswahlListe = BT_FinanzierungTaldazaInfo.Auswahlliste(auslagerung, benutzer),
            StandardWert = BT_FinanzierungTaldazaInfo.Versicherungsfoermig.Schluessel,
            PflichtFeld = true,
            UpdateNoetig = true,
         };
      }

      /// <summary>
      /// Past-service funding choice with Vollstaendig preselected. The list depends on the
      /// contract.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> FinanzierungPastService(
         BT_Zusage zusage)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "FinanzierungPastService",
            AnzeigeText = "Einmalbeitrag zur Finanzierung des \"Past Services\"",
            AuswahlListe = BT_FinanzierungPastServiceInfo.Auswahlliste(zusage),
            StandardWert = BT_FinanzierungPastServiceInfo.Vollstaendig.Schluessel,
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Mandatory choice for running contributions, without default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> FinanzierungLfdZuwendung(
         BT_Auslagerung auslagerung)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "FinanzierungLfdZuwendung",
            AnzeigeText = "Laufende Zuwendungen zur Finanzierung",
            AuswahlListe = BT_FinanzierungLaufendeZuwendungenInfo.Auswahlliste(
               auslagerung),
            PflichtFeld = true,
            UpdateNoetig = true,
         };
      }

      /// <summary>
      /// Acquisition-cost choice of 13 fixed rates from 0.25 to 6.00, labelled with a German
      /// decimal comma, with 4 preselected. The keys are decimal values, so a stored 4 matches the
      /// entry labelled 4,00.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Abschlusskosten()
      {
         var zweiprozent = 2;
         var vierprozent = 4;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Abschlusskosten",
            AnzeigeText = "Abschlusskosten",
            AuswahlListe = new List<BT_AuswahlEintrag<decimal?>>
            {
               new BT_AuswahlEintrag<decimal?>(0.25M, "0,25"),
               new BT_AuswahlEintrag<decimal?>(0.50M, "0,50"),
               new BT_AuswahlEintrag<decimal?>(1, "1,00"),
               new BT_AuswahlEintrag<decimal?>(1.50M, "1,50"),
               new BT_AuswahlEintrag<decimal?>(zweiprozent, "2,00"),
               new BT_AuswahlEintrag<decimal?>(2.50M, "2,50"),
               new BT_AuswahlEintrag<decimal?>(3, "3,00"),
               new BT_AuswahlEintrag<decimal?>(3.50M, "3,50"),
               new BT_AuswahlEintrag<decimal?>(vierprozent, "4,00"),
               new BT_AuswahlEintrag<decimal?>(4.50M, "4,50"),
               new BT_AuswahlEintrag<decimal?>(5, "5,00"),
               new BT_AuswahlEintrag<decimal?>(5.50M, "5,50"),
               new BT_AuswahlEintrag<decimal?>(6, "6,00"),
            },
            StandardWert = vierprozent
         };
      }

      /// <summary>
      /// Service-cost choice. 0.2 is always present and preselected. Each other rate is added only
      /// with its own right, and entries are added in ascending order.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Betreuungskosten(IBT_Benutzer benutzer)
      {
         var efi = new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Betreuungskosten",
            AnzeigeText = "Betreuungskosten",
            StandardWert = 0.2M,
            AuswahlListe = new List<BT_AuswahlEintrag<decimal?>>()
         };
         var istNullProzentBetreuungErlaubt = benutzer.IstRechtVorhanden(
            BT_Rechtezugriff.bAV_Betreuungskosten00);
         var istFuenfProzentBetreuungErlaubt = benutzer.IstRechtVorhanden(
            BT_Rechtezugriff.bAV_Betreuungskosten05);
         var istNeunProzentBetreuungErlaubt = benutzer.IstRechtVorhanden(
            BT_Rechtezugriff.bAV_Betreuungskosten09);
         var istZehnProzentBetreuungErlaubt = benutzer.IstRechtVorhanden(
            BT_Rechtezugriff.bAV_Betreuungskosten10);
         var istZwoelfProzentBetreuungErlaubt = benutzer.IstRechtVorhanden(
            BT_Rechtezugriff.bAV_Betreuungskosten12);
         if (istNullProzentBetreuungErlaubt)
         {
            efi.AuswahlListe.Add(new BT_AuswahlEintrag<decimal?>(0, "0,0"));
         }
         efi.AuswahlListe.Add(new BT_AuswahlEintrag<decimal?>(0.2M, "0,2"));
         if (istFuenfProzentBetreuungErlaubt)
         {
            efi.AuswahlListe.Add(new BT_AuswahlEintrag<decimal?>(0.5M, "0,5"));
         }
         if (istNeunProzentBetreuungErlaubt)
         {
            efi.AuswahlListe.Add(new BT_AuswahlEintrag<decimal?>(0.9M, "0,9"));
         }
         if (istZehnProzentBetreuungErlaubt)
         {
            efi.AuswahlListe.Add(new BT_AuswahlEintrag<decimal?>(1, "1,00"));
         }
         if (istZwoelfProzentBetreuungErlaubt)
         {
            efi.AuswahlListe.Add(new BT_AuswahlEintrag<decimal?>(1.20M, "1,20"));
         }
         // With none of the five rights, only 0.2 remains and the field gets the Unsichtbar mark.
         // With the rights for 0 and 1.00, for example, the list holds 0, 0.2 and 1 and stays
         // visible.
         if (efi.AuswahlListe.Count == 1)
         {
            efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
         }
         return efi;
      }

      /// <summary>
      /// Tariff kind for outsourcing, with KlassischeRente preselected.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> TarifartAuslagerung(BT_Produkt produkt)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "TarifArt",
            AnzeigeText = "Tarifart",
            AuswahlListe = BT_TarifArtInfo.AuswahlAuslagerung(produkt),
            StandardWert = BT_TarifArtInfo.KlassischeRente.Schluessel,
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// TALDAZA investment strategy with Rendite preselected. The list depends on the user.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> AnlagestrategieTaldaza(IBT_Benutzer benutzer)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Anlagestrategie",
            AnzeigeText = "Anlagestrategie",
            AuswahlListe = BT_AnlagestrategieInfo.ListeTaldazaBilanz(benutzer),
            StandardWert = BT_AnlagestrategieInfo.Rendite.Schluessel
         };
      }

      /// <summary>
      /// Uses the key TarifArt, but the list and default come from BT_ZahlweiseInfo, with Einmalig
      /// preselected.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> TarifArtTaldazaBilanz(BT_Person vp, IBT_Benutzer benutzer)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "TarifArt",
            AnzeigeText = "Tarifart",
            AuswahlListe = BT_ZahlweiseInfo.ListeTaldazaBilanz(vp, benutzer),
            StandardWert = BT_ZahlweiseInfo.Einmalig.Schluessel,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Optional tariff variant for the TALDAZA balance, with no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> TarifAuspraegungTaldazaBilanz(BT_Produkt produkt, IBT_Benutzer benutzer)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "TarifAuspraegung",
            AnzeigeText = "Tarifausprägung",
            AuswahlListe = BT_TarifTaldazaBilanzInfo.Liste(produkt, benutzer),
         };
      }



      /// <summary>
      /// Optional valuation choice with no default.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> NichtBewertung()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Bewertung",
            AnzeigeText = "Bewertung von zu übernehmenden Versorgungsleistungen",
            AuswahlListe = BT_BewertungInfo.Auswahlliste(),
         };
      }

      /// <summary>
      /// Mandatory number of instalments, at least 2. A null maxAnzahlRaten leaves Max unset.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> VerteilungEinmalbeitrag(
         int? maxAnzahlRaten)
      {
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "VerteilungEinmalbeitrag",
            AnzeigeText = "Anzahl der Raten",
            PflichtFeld = true,
            Min = 2,
            Max = maxAnzahlRaten,
         };
      }

      /// <summary>
      /// Mandatory choice of the unit for instalments.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> RatenVorgabeArt()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "RatenVorgabeArt",
            AnzeigeText = "Angabe der Raten in",
            AuswahlListe = BT_RatenVorgabeArtInfo.Liste(),
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Mandatory amount of the first instalment, without bounds.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> BetragRate1()
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "BetragRate1",
            AnzeigeText = "1. Rate",
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Partial payment in EUR, with a person-dependent list keyed by decimal values.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Teilzahlung(BT_Person vp)
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Teilzahlung",
            AnzeigeText = "Teilzahlung des Einlösebeitrags",
            AuswahlListe = BT_TeilzahlungEinloesebeitragInfo.Auswahlliste(vp),
            Einheit = "EUR"
         };
      }

      /// <summary>
      /// Mandatory choice of the creditable value.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> AnrechenbarerWert()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "AnrechenbarerWert",
            AnzeigeText = "Anrechenbarer Wert der Rückdeckungsversicherung",
            AuswahlListe = BT_AnrechenbarerWertInfo.Auswahlliste(),
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Reinsurance amount. Without the bAV_ErweiterteGrenzenRdvAnrechnung right, Min is 24 times
      /// the retirement Betrag from the past service. With the right, without past service or
      /// without a retirement provision, Min is 0.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> BetragRdv(
         BT_PastService pastService, IBT_Benutzer benutzer)
      {
         decimal minPensionszusageAltersleistung = 0;
         if (pastService != null && !benutzer.IstRechtVorhanden(BT_Rechtezugriff.bAV_ErweiterteGrenzenRdvAnrechnung))
         {
            var altersVersorgung = pastService.GetVersorgung<BT_AltersVersorgung>(false);
            if (altersVersorgung != null)
            {
               // A Betrag of 500 gives 500 × 12 × 2 = 12,000. A null Betrag counts as 0.
               minPensionszusageAltersleistung =
                  (altersVersorgung.Betrag ?? 0) * 12M * 2M;
            }
         }
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "BetragRdv",
            AnzeigeText = "Betrag",
            PflichtFeld = true,
            Min = minPensionszusageAltersleistung
         };
      }

      /// <summary>
      /// Optional date without bounds.
      /// </summary>
      public static BT_ErfassungsfeldInfo<DateTime?> StandRdv()
      {
         return new BT_ErfassungsfeldInfo<DateTime?>
         {
            Schluessel = "StandRdv",
            AnzeigeText = "Zum Stand"
         };
      }

      /// <summary>
      /// Total interest of the reinsurance, 0 to 10 percent, mandatory.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> KalkulationszinsRdv()
      {
         var max = 10;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "ZinsRdv",
            AnzeigeText = "Gesamtverzinsung  p. a. der Rückdeckungsversicherung",
            Min = 0,
            Max = max,
            Einheit = "%",
            PflichtFeld = true
         };
      }

      /// <summary>
      /// Factor choice from 0 to 1.0 in steps of 0.1, eleven entries, with 0 preselected. max is
      /// used only as the key of the last entry.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> AbschlusskostenRdv()
      {
         var max = 1;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "AbschlusskostenRdv",
            AnzeigeText = "Faktor Abschlusskosten der Rückdeckungsversicherung",
            AuswahlListe = new List<BT_AuswahlEintrag<decimal?>>
            {
               new BT_AuswahlEintrag<decimal?>(0, "0,0"),
               new BT_AuswahlEintrag<decimal?>(0.1M, "0,1"),
               new BT_AuswahlEintrag<decimal?>(0.2M, "0,2"),
               new BT_AuswahlEintrag<decimal?>(0.3M, "0,3"),
               new BT_AuswahlEintrag<decimal?>(0.4M, "0,4"),
               new BT_AuswahlEintrag<decimal?>(0.5M, "0,5"),
               new BT_AuswahlEintrag<decimal?>(0.6M, "0,6"),
               new BT_AuswahlEintrag<decimal?>(0.7M, "0,7"),
               new BT_AuswahlEintrag<decimal?>(0.8M, "0,8"),
               new BT_AuswahlEintrag<decimal?>(0.9M, "0,9"),
               new BT_AuswahlEintrag<decimal?>(max, "1,0"),
            },
            StandardWert = 0
         };
      }

      /// <summary>
      /// Mandatory tariff-level choice over the caller's list, taken as given, with no null
      /// handling.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> TarifstufeAuslagerung(
         List<BT_AuswahlEintrag<string>> auswahlliste)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "TarifStufe",
            AnzeigeText = "Tarifstufe",
            AuswahlListe = auswahlliste,
            PflichtFeld = true,
            UpdateNoetig = true
         };
      }

      /// <summary>
      /// Mandatory choice of single-premium outsourcing for benefit recipients. The list depends on
      /// the outsourcing.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> AuslagerungLeistungsempfaenger(BT_Auslagerung auslagerung)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "AuslagerungLeistungsempfaenger",
            AnzeigeText = "Auslagerung gegen Einmalbeitrag",
            AuswahlListe = BT_FinanzierungTaldazaInfo.AuswahllisteLeistungsempfaenger(auslagerung),
            PflichtFeld = true,
            UpdateNoetig = true,
         };
      }

      /// <summary>
      /// RALDATOR variant with Sicherheit preselected. The list depends on product, person and
      /// user.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> AnlagestrategieRaldator(
         BT_Produkt produkt, BT_Person vp, IBT_Benutzer benutzer)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Anlagestrategie",
            AnzeigeText = "Rückdeckungsvariante der RALDATOR",
            AuswahlListe = BT_AnlagestrategieInfo.ListeRaldator(produkt, vp, benutzer),
            UpdateNoetig = true,
            PflichtFeld = true,
            StandardWert = BT_AnlagestrategieInfo.Sicherheit.Schluessel
         };
      }

      /// <summary>
      /// TALDAZA strategy, also with Sicherheit preselected. Its list depends only on the person.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> AnlagestrategieTaldazaVers(BT_Person vp)
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "Anlagestrategie",
            AnzeigeText = "Kapitalanlagestrategie TALDAZA",
            AuswahlListe = BT_AnlagestrategieInfo.ListeTaldazaVers(vp),
            UpdateNoetig = true,
            PflichtFeld = true,
            StandardWert = BT_AnlagestrategieInfo.Sicherheit.Schluessel
         };
      }

      /// <summary>
      /// Pension-increase option switch with the key Pflegeoption. Nbl and Bzml products never get
      /// it, and the method then returns null.
      /// </summary>
      public static BT_ErfassungsfeldInfo<bool?> Rentenerhoehungsoption(
         BT_Produkt produkt, IBT_Benutzer benutzer)
      {
         var hauptVersicherung = produkt.GetHauptVersicherung();
         var nbl = produkt.IstNbl();
         var hatHinterbliebenenrente = hauptVersicherung != null
            && hauptVersicherung.HatHinterbliebenenrente();
         var mitRentenoption = false;
         if (!nbl && !produkt.HatBzml())
         {
            // Order matters here. A survivor pension blocks the option unless the product is a
            // Pensionszusage; such products fall through to the next branch. Unterstuetzungskasse
            // products without a survivor pension, and every Pensionszusage, get the option.
            if (hatHinterbliebenenrente && !produkt.IstPensionszusage())
            {
               mitRentenoption = false;
            }
            else if (produkt.IstUnterstuetzungskasse()
               || produkt.IstPensionszusage())
            {
               mitRentenoption = true;
            }
            else if (produkt.IstDirektversicherung())
            {
               // Direktversicherung gets the option unless the user has
               // Bav_DirektversicherungKeineVorteilsrente. A null user counts as not having the
               // right. Paths such as Pensionskasse or Pensionsfonds keep false.
               if (benutzer == null || !benutzer.IstRechtVorhanden(
                  BT_Rechtezugriff.Bav_DirektversicherungKeineVorteilsrente))
               {
                  mitRentenoption = true;
               }
            }
         }
         // The field is mandatory with default false. When no case applies, null is returned
         // instead.
         if (mitRentenoption)
         {
            return new BT_ErfassungsfeldInfo<bool?>
            {
               Schluessel = "Pflegeoption",
               AnzeigeText = "Mit Rentenerhöhungsoption (VorteilsRente)",
               UpdateNoetig = true,
               PflichtFeld = true,
               StandardWert = false
            };
         }
         return null;
      }

      /// <summary>
      /// Severance amount in EUR, from 0 to 9,999,999, mandatory.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> Abfindungsbetrag()
      {
         var max = 9999999;
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "Abfindung",
            AnzeigeText = "Abfindungsbetrag",
            UpdateNoetig = true,
            PflichtFeld = true,
            Min = 0,
            Max = max,
            Einheit = "EUR"
         };
      }

      /// <summary>
      /// Years of service, display-only, with Max 99. The label adds (ab 2005) for
      /// IstVervielfaeltigung363 and (ab Betriebseintritt) for IstVervielfaeltigung40b, with the
      /// 363 check taking precedence.
      /// </summary>
      public static BT_ErfassungsfeldInfo<int?> AnzahlDienstjahre(BT_Produkt produkt)
      {
         var anzeigeText = "Anzahl der Dienstjahre";
         if (produkt.IstVervielfaeltigung363())
         {
            anzeigeText += " (ab 2005)";
         }
         else if (produkt.IstVervielfaeltigung40b())
         {
            anzeigeText += " (ab Betriebseintritt)";
         }
         return new BT_ErfassungsfeldInfo<int?>
         {
            Schluessel = "AnzahlDienstjahre",
            AnzeigeText = anzeigeText,
            Max = 99,
            Kennzeichen = BT_Kennzeichen.NurAnzeige
         };
      }


      /// <summary>
      /// Bold group heading. For IstVervielfaeltigung363 it reads Summe der geleisteten Beiträge
      /// nach § 3 Nr. 63 EStG in EUR. The 363 check is made before 40b.
      /// </summary>
      public static BT_ErfassungsfeldInfo UeberschriftGeleisteterBeitragBav(
         BT_Produkt produkt)
      {
         var ueberschrift = "Summe der geleisteten Beiträge nach ";
         if (produkt.IstVervielfaeltigung363())
         {
            ueberschrift += "§ 3 Nr. 63 EStG ";
         }
         else if (produkt.IstVervielfaeltigung40b())
         {
            ueberschrift += "§ 40b a.F. EStG ";
         }
         ueberschrift += "in EUR";
         return BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe(
            "UeberschriftGeleisteteBeitraege", ueberschrift);
      }

      /// <summary>
      /// The field for year offset jahr before the exit year is keyed by that offset. For example,
      /// an exit in 2024 with jahr = 2 shows "Im Jahr 2022". Without an exit date, the label
      /// shows no year and no maximum is set.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> GeleisteterBeitragBav(
         BT_Produkt produkt, DateTime? betriebsaustritt, int jahr)
      {
         // The key suffix is jahr itself, so jahr 0 and jahr 2 give GeleisteterBeitragBav0 and
         // GeleisteterBeitragBav2. Each year's field therefore needs its own offset.
         var efi = new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "GeleisteterBeitragBav" + jahr,
            AnzeigeText = "Im Jahr " + (betriebsaustritt?.Year - jahr),
            UpdateNoetig = true,
            PflichtFeld = true,
            StandardWert = 0
         };
         if (betriebsaustritt.HasValue)
         {
            // For IstVervielfaeltigung363 products, Max is MaxBavBeitragMitSonderbeitrag for 1
            // January of the shown year, so each year gets its own limit. 40b products get one cap
            // independent of the year. Other products get no Max.
            if (produkt.IstVervielfaeltigung363())
            {
               efi.Max = BT_Steuergroessen.MaxBavBeitragMitSonderbeitrag(
                  new DateTime(betriebsaustritt.Value.Year - jahr, 1, 1),
                  BT_ST_Zahlungsweise.Laufend);
            }
            else if (produkt.IstVervielfaeltigung40b())
            {
               efi.Max = BT_Steuergroessen.MaxBeitrag40bMitRahmen(
                  BT_ST_Zahlungsweise.Laufend);
            }
         }
         return efi;
      }

      /// <summary>
      /// Display-only result without bounds.
      /// </summary>
      public static BT_ErfassungsfeldInfo<decimal?> MaxVervielfaeltigungsbeitrag()
      {
         return new BT_ErfassungsfeldInfo<decimal?>
         {
            Schluessel = "MaxVervielfaeltigungsbeitrag",
            AnzeigeText = "Maximaler Vervielfältigungsbeitrag",
            Kennzeichen = BT_Kennzeichen.NurAnzeige
         };
      }

      /// <summary>
      /// Extent of the employer documentation, with NichtVorhandenOderErneuern preselected and the
      /// Information mark.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> BeratungAgVorhanden(BT_Produkt produkt)
      {
         var efi = new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "BbAgVorhanden",
            AnzeigeText = "Umfang der Dokumentation Arbeitgeber (AG)",
            AuswahlListe = BT_AgVorhandenInfo.GetAuswahlliste(),
            StandardWert = BT_AgVorhandenInfo.NichtVorhandenOderErneuern.Schluessel,
            UpdateNoetig = true,
            Kennzeichen = BT_Kennzeichen.Information
         };

         // For employee-tariff products, both default and current value become Vorhanden and the
         // Unsichtbar mark is added, so the field carries a value while hidden.
         if (produkt.IstMitarbeiterTarif())
         {
            efi.StandardWert = BT_AgVorhandenInfo.Vorhanden.Schluessel;
            efi.Wert = BT_AgVorhandenInfo.Vorhanden.Schluessel;
            efi.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
         }

         return efi;
      }

      /// <summary>
      /// Extent of the employee documentation, with Anzeigen preselected and UpdateNoetig.
      /// </summary>
      public static BT_ErfassungsfeldInfo<string> BeratungAnVorhanden()
      {
         return new BT_ErfassungsfeldInfo<string>
         {
            Schluessel = "BbAnVorhanden",
            AnzeigeText = "Umfang der Dokumentation Arbeitnehmer (AN)",
            AuswahlListe = BT_AnVorhandenInfo.GetAuswahlliste(),
            StandardWert = BT_AnVorhandenInfo.Anzeigen.Schluessel,
            UpdateNoetig = true
         };
      }
   }
}
