using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using BT_Zeitraum = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Zeitraum;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Klasse für die Prüfung von Zuzahlungen.
    /// </summary>
    public class BT_Zuzahlungen : BT_LebenPruefung
    {
        /// <summary>
        /// Maximaler Zuzahlungswert, falls keine Obergrenze vorgegeben ist.
        /// </summary>
        private const Decimal maxRechnungswert = 99999999;


        #region Properties

        /// <summary>
        /// Minimaler Zuzahlungswert.
        /// </summary>
        public Decimal? MinWert { get; set; }

        /// <summary>
        /// Maximaler Zuzahlungswert.
        /// </summary>
        public Decimal? MaxWert { get; set; }

        /// <summary>
        /// Minimaler Zuzahlungstermin in Jahren ab VS-Beginn.
        /// </summary>
        public Int32? MinTerminOffset { get; set; }

        /// <summary>
        /// Maximaler Zuzahlungstermin in Jahren ab VS-Beginn.
        /// </summary>
        public Int32? MaxTerminOffset { get; set; }

        #endregion


        #region Konstruktor

        /// <summary>
        /// Erstellt eine Instanz von BT_Zuzahlungen.
        /// </summary>
        /// <param name="_lebenProdukt">Das Produkt für welches die Zuzahlungsprüfung getätigt werden soll.</param>
        /// <param name="_tarifBegrenzungen">Die Tarifbegrenzungen.</param>
        /// <param name="_aktuellerBenutzer">Benutzer, welcher den Vermittlungsvorgang bearbeitet. NULL bedeutet Geschäftsstellenvorgang.</param>
        /// <param name="_partnerListe">Liste der am Produkt beteiligten Partner.</param>
        /// <param name="_modul">Das ausführende Modul.</param>
        public BT_Zuzahlungen(BT_Produkt _lebenProdukt, 
            BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, 
            BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
            // The tariff limits arrive as whole numbers and are held as decimals; a missing limit
            // stays null rather than becoming 0.
            Int32? minTermin, maxTermin;
            TarifBegrenzungen.SucheZuzahlungsbetrag(Lebenprodukt, out minTermin, out maxTermin);
            MinWert = minTermin == null ? (Decimal?)null : Convert.ToDecimal(minTermin.Value);
            MaxWert = maxTermin == null ? (Decimal?)null : Convert.ToDecimal(maxTermin.Value);

            // With only a lower bound given, the upper bound becomes the 99999999 cap, so a
            // minimum alone is enough for MaxWert to be set.
            if (MaxWert == null && MinWert != null) MaxWert = maxRechnungswert;
            // Users holding this right get the cap even when the tariff sets a lower maximum, but
            // only if a minimum exists; without a minimum, MaxWert keeps the tariff value.
            if (_aktuellerBenutzer != null && 
                _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_ZuzahlungenGroesser20000) && 
                MinWert != null) 
                    MaxWert = maxRechnungswert;

            // The date offsets count years from the start of the contract. Missing limits become
            // 0, so both offsets are never null after construction.
            Int32? minZeit, maxZeit;
            TarifBegrenzungen.SucheZuzahlungstermin(Lebenprodukt, out minZeit, out maxZeit);
            minZeit = minZeit ?? 0;
            maxZeit = maxZeit ?? 0;
            MinTerminOffset = minZeit;
            MaxTerminOffset = maxZeit;
        }

        #endregion


        #region Prüfunsfunktionen

        /// <summary>
        /// Prüft die Zulässigkeit von Zuzahlungen.
        /// </summary>
        /// <returns>True, falls Zuzahlungen zulässig sind, sonst False.</returns>
        public bool IstErlaubt()
        {
            // Convenience overload that throws the message away.
            IBT_Meldung dummy;
            return IstErlaubt(out dummy);
        }

        /// <summary>
        /// Prüft die Zulässigkeit von Zuzahlungen.
        /// </summary>
        /// <param name="_meldung">Meldung für den Fall der Unmöglichkeit.</param>
        /// <returns>True, falls Zuzahlungen zulässig sind, sonst False.</returns>
        public bool IstErlaubt(out IBT_Meldung _meldung)
        {
            BT_MeldungsFactory meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

            // The checks run in order and the first one that applies decides the result and the
            // message.
            if (Lebenprodukt == null)
            {
                _meldung = meldungsFactory.GetBT_Meldung(
                    BT_ST_Meldungsart.Hinweis, 
                    BT_ST_Meldung.FehlenderBeratungsbedarf, 
                    "Zuzahlungen sind nicht erlaubt, da kein Lebenprodukt vorhanden ist.");
                return false;
            }

            BT_Elementarprodukt hauptVersicherung = Lebenprodukt.GetHauptVersicherung();
            if (hauptVersicherung == null)
            {
                _meldung = meldungsFactory.GetBT_Meldung(
                    BT_ST_Meldungsart.Hinweis, 
                    BT_ST_Meldung.FehlenderBeratungsbedarf, 
                    "Zuzahlungen sind nicht erlaubt, da kein Lebenelementarprodukt vorhanden ist.");
                return false;
            }

            // All conditions must hold together: a non-subsidy pension, an NBL product, a
            // conventional main insurance carrying all three attributes, and a user who has the
            // named tariff access.
            if (!hauptVersicherung.IstZulagenRente() && 
                Lebenprodukt.IstNbl() && 
                hauptVersicherung.IstKonventionell() &&
                hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.NBLneutraleBuchfuehrung) && 
                hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.KostenfreieFlexibleGestaltung) && 
                hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.FlexibleGestaltung) &&
                AktuellerBenutzer != null && 
                AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_NBRxx01_ZuzahlungenErlaubt))
            {
                _meldung = meldungsFactory.GetBT_Meldung(
                    BT_ST_Meldungsart.Hinweis, 
                    BT_ST_Meldung.FehlenderBeratungsbedarf, 
                    "Zuzahlungen sind bei diesem Tarif nicht erlaubt.");
                return false;
            }

            // This is the only path that returns false with a null message, so callers must allow
            // for a missing message.
            if (AktuellerBenutzer != null && 
                AktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineZuzahlungen))
            {
                _meldung = null;
                return false;
            }

            // Because the constructor sets MaxWert whenever MinWert is set, this applies only when
            // the tariff gave neither an amount minimum nor a maximum.
            if (MinWert == null && MaxWert == null)
            {
                _meldung = meldungsFactory.GetBT_Meldung(
                    BT_ST_Meldungsart.Hinweis, 
                    BT_ST_Meldung.FehlenderBeratungsbedarf, 
                    "Zuzahlungen sind für diesen Tarif nicht vorgesehen.");
                return false;
            }

            // The success path also returns a non-null message, of type Pruefung.
            _meldung = meldungsFactory.GetBT_Meldung(
                BT_ST_Meldungsart.Hinweis, 
                BT_ST_Meldung.Pruefung, 
                "Zuzahlungen sind für diesen Tarif nicht vorgesehen.");
            return true;
        }

        #endregion


        #region Statische Methoden

        /// <summary>
        /// Liefert den Zuzahlungswert anhand von _index.
        /// Vorraussetzung ist eine korrekte Reihenfolge und Vollständigkeit aller Beiträge zu einem Tarif.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt.</param>
        /// <param name="_index">Zuzahlungsindex (0 bis Anzahl-1), welcher den Wert eindeutig kennzeichnet.</param>
        /// <returns>Zuzahlungsbetrag für den angegebenen Index.</returns>
        public static Decimal? GetZuzahlungswert(BT_Produkt _lebenProdukt, Int32 _index)
        {
            // Prüfen auf null
            var beitrag = GetZuzahlungsBeitragsobjekt(_lebenProdukt, _index);
            // The entry may exist while its amount is still null.
            return beitrag == null ? null : beitrag.Betrag;
        }

        /// <summary>
        /// Liefert den Zuzahlungstermin anhand von _index.
        /// Vorraussetzung ist eine korrekte Reihenfolge und Vollständigkeit aller Beiträge zu einem Tarif.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt.</param>
        /// <param name="_index">Zuzahlungsindex (0 bis Anzahl-1), welcher den Wert eindeutig kennzeichnet.</param>
        /// <returns>Zuzahlungstermin für den angegebenen Index.</returns>
        public static DateTime? GetZuzahlungstermin(BT_Produkt _lebenProdukt, Int32 _index)
        {
            // Prüfen auf null
            var beitrag = GetZuzahlungsBeitragsobjekt(_lebenProdukt, _index);
            // Only the start date of the period is read; the end date plays no part.
            return beitrag == null || beitrag.Erhebung == null ? null : beitrag.Erhebung.Von_DateTime;
        }

        /// <summary>
        /// Liefert das Zuzahlungsbeitragsobjekt anhand von _index.
        /// Vorraussetzung ist eine korrekte Reihenfolge und Vollständigkeit aller Beiträge zu einem Tarif.
        /// </summary>
        /// <param name="_lebenProdukt">Lebenprodukt.</param>
        /// <param name="_index">Zuzahlungsindex (0 bis Anzahl-1), welcher den Wert eindeutig kennzeichnet.</param>
        /// <returns>Zuzahlungsbeitragsobjekt.</returns>
        public static BT_Beitrag GetZuzahlungsBeitragsobjekt(BT_Produkt _lebenProdukt, Int32 _index)
        {
            if (_lebenProdukt == null) return null;

            // The index counts positions among the top-up entries, not in the full contribution
            // list. A negative or too large index gives null.
            return _lebenProdukt.GetZuzahlungen().ElementAtOrDefault(_index);
        }

        /// <summary>
        /// Belegt den Zuzahlungswert anhand von _index.
        /// Vorraussetzung ist eine korrekte Reihenfolge und Vollständigkeit aller Beiträge zu einem Tarif.
        /// Existiert ein Zuzahlungsbeitragsobjekt nicht, so wird dieses angelegt. (_index = -1)
        /// Die eingestellte Zeit wird ignoriert. Ein Beitrags-Zeitraum wird beim Zurückschreiben zum Zielsystem "rekonstruiert"!
        /// </summary>
        /// <param name="_wert">Zuzahlungsbetrag.</param>
        /// <param name="_lebenProdukt">Lebenprodukt.</param>
        /// <param name="_index">Zuzahlungsindex (0 bis Anzahl), welcher den Wert eindeutig kennzeichnet.</param>
        public static void SetZuzahlungswert(Decimal? _wert, BT_Produkt _lebenProdukt, Int32 _index)
        {
            if (_lebenProdukt == null) return;

            var beitrag = GetZuzahlungsBeitragsobjekt(_lebenProdukt, _index);
            // A new entry is created only when the index equals the current count; for any other
            // missing index, nothing is written.
            if (beitrag == null) beitrag = LegeNeuesZuzahlungsobjektAn(_lebenProdukt, _index);
            if (beitrag != null)
                beitrag.Betrag = _wert;
        }

        /// <summary>
        /// Belegt den Zuzahlungstermin anhand von _index.
        /// Vorraussetzung ist eine korrekte Reihenfolge und Vollständigkeit aller Beiträge zu einem Tarif.
        /// Existiert ein Zuzahlungsbeitragsobjekt nicht, so wird dieses angelegt. (_index = -1)
        /// Die eingestellte Zeit wird ignoriert. Ein Beitrags-Zeitraum wird beim Zurückschreiben zum Zielsystem "rekonstruiert"!
        /// </summary>
        /// <param name="_datum">Zuzahlungstermin.</param>
        /// <param name="_lebenProdukt">Lebenprodukt.</param>
        /// <param name="_index">Zuzahlungsindex (0 bis Anzahl), welcher den Wert eindeutig kennzeichnet.</param>
        public static void SetZuzahlungstermin(DateTime? _datum, BT_Produkt _lebenProdukt, Int32 _index)
        {
            if (_lebenProdukt == null) return;

            var beitrag = GetZuzahlungsBeitragsobjekt(_lebenProdukt, _index);
            if (beitrag == null) beitrag = LegeNeuesZuzahlungsobjektAn(_lebenProdukt, _index);
            if (beitrag == null) return;

            // Entries can lack a period, so one is created before the date is set.
            if (beitrag.Erhebung == null) beitrag.Erhebung = new BT_Zeitraum();
            beitrag.Erhebung.Von_DateTime = _datum;
        }

        /// <summary>
        /// Erstellt ein neues Zuzahlungsbeitragsobjekt.
        /// </summary>
        /// <param name="_produkt">Produkt.</param>
        /// <param name="_index">Index des neuen Objektes. -1 = Anhängen.</param>
        /// <returns>Das neue Zuzahlungsbeitragsobjekt, sonst Null.</returns>
        private static BT_Beitrag LegeNeuesZuzahlungsobjektAn(BT_Produkt _produkt, Int32 _index)
        {
            var beitraege = _produkt.GetZuzahlungen();
            var anzahl = beitraege.Count();
            // Only appending is possible. With 3 entries, index 3 creates a fourth one; index 5 or
            // -1 returns null.
            if (_index == anzahl)
            {
                var neu = new BT_Beitrag {ArtID = BT_EnumBeitragErweitert.Zuzahlung, 
                    Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6, 
                    Waehrung = BT_ST_Waehrungsschluessel.Code_EUR,
                    Erhebung = new BT_Zeitraum()
                };
                // The new entry goes into the product's full contribution list, next to the
                // contributions of other kinds.
                _produkt.Beitrag.Add(neu);
                return neu;
            }
            return null;
        }

        /// <summary>
        /// Löscht alle Zuzahlungen.
        /// </summary>
        /// <param name="_lebenProdukt">Zu bearbeitendes Produkt.</param>
        public static void Löschen(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) return;

            _lebenProdukt.LoescheAlleZuzahlungen();
        }

        /// <summary>
        /// Löscht das Zuzahlungsbeitragsobjekt bei _index.
        /// </summary>
        /// <param name="_lebenProdukt">Betroffenes Produkt.</param>
        /// <param name="_index">Betroffener Index.</param>
        public static void LoescheZuzahlungsBeitragsobjekt(BT_Produkt _lebenProdukt, Int32 _index)
        {
            if (_lebenProdukt == null) return;

            // The entry is looked up by its top-up position but removed from the full contribution
            // list, so contributions of other kinds keep their places.
            var zuzahlung = _lebenProdukt.GetZuzahlungen().ElementAtOrDefault(_index);
            if (zuzahlung != null)
                _lebenProdukt.Beitrag.Remove(zuzahlung);
        }

        /// <summary>
        /// Korrigiert die Zuzahlungsbeiträge im Produkt.
        /// Einträge, welche keinen Wert und nur ein Zeitraumobjekt ohne Datumswert besitzen, werden entfernt.
        /// </summary>
        /// <param name="_lebenProdukt">Betroffenes Produkt.</param>
        public static void Korrigiere(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) return;

            // The second part of this condition removes any top-up whose period has no start date.
            _lebenProdukt.Beitrag.RemoveAll((_btrg) => _btrg.ArtID == BT_EnumBeitragErweitert.Zuzahlung 
                && (_btrg.Erhebung == null || _btrg.Betrag == null || _btrg.Erhebung.Von_DateTime == null));
            // After both passes, every remaining top-up has both an amount and a start date.
            _lebenProdukt.Beitrag.RemoveAll((_btrg) => _btrg.ArtID == BT_EnumBeitragErweitert.Zuzahlung 
                && ((_btrg.Erhebung == null && _btrg.Betrag != null) 
                || (_btrg.Erhebung != null && _btrg.Erhebung.Von_DateTime == null 
                && _btrg.Betrag != null) 
                || (_btrg.Erhebung != null && _btrg.Erhebung.Von_DateTime != null 
                && _btrg.Betrag == null)));
        }

        /// <summary>
        /// Liefert eine nach den Terminen sortierte und saldierte Zuzahlungsliste.
        /// </summary>
        /// <param name="_lebenProdukt">Zuzahlungsliste des angegebenen Produktes.</param>
        /// <returns>Sortierte und saldierte Zuzahlungsliste.</returns>
        public static List<BT_Beitrag> GetSortierteUndSaldierteZuzahlungen(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null) return null;

            var ergebnis = _lebenProdukt.GetZuzahlungen();
            if (ergebnis != null && ergebnis.Count() > 0)
            {
                // Sortieren der Beiträge nach Termin.
                var ergebnisListe = ergebnis.ToList();
                // Sorting comes before grouping so that the groups, which keep the order in which
                // they first appear, come out in ascending date order.
                ergebnisListe.Sort(VergleicheBeitragsTermin);

                // Gruppieren
                var gruppiert = from z in ergebnisListe group z by (z.Erhebung == null ? null : z.Erhebung.Von_DateTime) into gruppe
                                select new BT_Beitrag {
                                    Erhebung = new BT_Zeitraum {
                                        Von_DateTime = gruppe.Key
                                    },
                                    Betrag = gruppe.Sum(_p => _p.Betrag)
                                };
                // The merged entries carry only the date and the amount; kind, payment mode and
                // currency are not set on them.
                return gruppiert.Count() > 0 ? gruppiert.ToList() : ergebnisListe;
            }

            // A product with no top-ups gives null, not an empty list.
            return null;
        }

        /// <summary>
        /// Vergleicht nur die Termine von Beiträgen.
        /// Prüft die Argumente auf null.
        /// </summary>
        /// <param name="_beitrag1">Beitrag 1.</param>
        /// <param name="_beitrag2">Beitrag 2.</param>
        /// <returns>Vergleichsergebnis der Datumsangaben.</returns>
        public static Int32 VergleicheBeitragsTermin(BT_Beitrag _beitrag1, BT_Beitrag _beitrag2)
        {
             // Any missing date makes the pair compare as equal, so such entries keep no defined
             // place; List.Sort is not stable.
             if (_beitrag1 != null && _beitrag1.Erhebung != null && _beitrag1.Erhebung.Von_DateTime != null
                && _beitrag2 != null && _beitrag2.Erhebung != null && _beitrag2.Erhebung.Von_DateTime != null)
                 return _beitrag1.Erhebung.Von_DateTime.Value.CompareTo(_beitrag2.Erhebung.Von_DateTime.Value);
            
            return 0;
        }

        #endregion
    }
}
