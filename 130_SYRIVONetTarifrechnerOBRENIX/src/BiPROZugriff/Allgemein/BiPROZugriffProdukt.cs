/*
 * Wraps one BT_Product so the tariff calculation can read product fields, conditions and coverages
 * from it and write discounts, surcharges and premiums back into the same object. Getters for
 * conditions delegate to IstKonditionVorhanden or GetWertEinerKondition with a condition kind, and
 * the setters delegate to SetWertEinerKondition with a kind plus a unit. This means the euro and
 * percent variants of one discount are separate calls, and SetGesamtnachlassInEuro makes both. The
 * static helpers search or update lists of sums or benefits by ArtID, and optionally by ObjektID,
 * returning null when nothing matches. Angebotsdaten must be assigned before GetZahlweg is called,
 * because that method dereferences it without a check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using KompositKondition = SYRIVO.Net.DM.Zendelio.Komposit.BT_EnumKonditionErweitert;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein
{
    internal class BiPROZugriffProdukt : BiPROZugriffProduktbaustein
    {
        #region Klassenvariablen

        public BiPROZugriffProdukt(BT_Produkt produktDaten) : base(produktDaten)
        {
            // Kept here so this class's own methods reach the product directly; the base
            // constructor receives the same reference.
            Produktdaten = produktDaten;
        }

        #endregion Klassenvariablen

        #region Eigenschaften

        /// <summary>
        /// Assigned after construction; GetZahlweg reads the payment method through this property
        /// and throws a NullReferenceException while it is still null.
        /// </summary>
        public BiPROZugriffAngebot Angebotsdaten { get; set; }

        public Rechenweg DetaillierteErgebnisse { get; set; }

        public BT_Produkt Produktdaten { get; }

        #endregion Eigenschaften

        #region Methoden

        /// <summary>
        /// Updates the entry whose ArtID and ObjektID both match, or appends a new one first, so
        /// repeated calls for the same pair never create duplicates. The list must not be null,
        /// because the lookup then returns null and the Add call throws.
        /// </summary>
        internal static void AktualisiereOderErstelleVersicherungssummeOderLeistung(
            IList<BT_VersicherungssummeOderLeistung> leistungen,
            decimal? betrag,
            BT_EnumVersicherungssummeOderLeistungBasis artId,
            string index = null)
        {
            // A null index only matches entries whose ObjektID is also null, so indexed and
            // unindexed entries of one kind are kept apart.
            var zuEditieren = GetVersicherungssummeOderLeistung(leistungen, artId, index);

            if (zuEditieren == null)
            {
                // New entries always start in euro with the currency unit; an existing entry keeps
                // whatever currency and unit it already had.
                zuEditieren = new BT_VersicherungssummeOderLeistung
                {
                    ArtID = artId,
                    ObjektID = index,
                    Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                    Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20
                };
                leistungen.Add(zuEditieren);
            }

            // Only Wert is overwritten, and a null betrag is stored as null rather than removing
            // the entry.
            zuEditieren.Wert = betrag;
        }

        /// <summary>
        /// Matches on ArtID alone and ignores ObjektID, unlike GetVersicherungssummeOderLeistung;
        /// with several entries of one kind, the first in list order is returned.
        /// </summary>
        internal static BT_VersicherungssummeOderLeistung FindeVersicherungssummeOderLeistung(
            BT_Elementarprodukt elementarprodukt,
            BT_EnumVersicherungssummeOderLeistungBasis
                artIdVersicherungssummeOderLeistung)
        {
            // A missing elementary product yields null, so callers can chain without checking it
            // first.
            if (elementarprodukt == null)
            {
                return null;
            }
            foreach (var vL in elementarprodukt.VersicherungssummeOderLeistung)
            {
                if (vL.ArtID == artIdVersicherungssummeOderLeistung)
                {
                    return vL;
                }
            }
            return null;
        }

        internal static BT_VersicherungssummeOderLeistung GetVersicherungssummeOderLeistung(
            IEnumerable<BT_VersicherungssummeOderLeistung> listeDerSummenOderLeistungen,
            BT_EnumVersicherungssummeOderLeistungBasis eigenschaft,
            string index = null)
        {
            // A null list yields null through the null-conditional instead of throwing; with
            // duplicates, FirstOrDefault returns the earliest match.
            return listeDerSummenOderLeistungen?.Where(gesuchtesElement => gesuchtesElement.ArtID == eigenschaft &&
                                                                           gesuchtesElement.ObjektID == index)
                       .FirstOrDefault();
        }

        /// <summary>
        /// Returns null in three cases: the product is null, no entry of that kind exists, or its
        /// Erweiterung is not a BT_VersicherungssummeOderLeistungErweiterung.
        /// </summary>
        internal static decimal? HoleFreibetragAusVersicherungssummeOderLeistung(
            BT_Elementarprodukt elementarprodukt,
            BT_EnumVersicherungssummeOderLeistungBasis
                artIdVersicherungssummeOderLeistung)
        {
            var gesuchtesElement =
                FindeVersicherungssummeOderLeistung(elementarprodukt, artIdVersicherungssummeOderLeistung);
            var erweiterung = gesuchtesElement?.Erweiterung as BT_VersicherungssummeOderLeistungErweiterung;
            return erweiterung?.FreiBetrag;
        }

        internal static decimal? HoleWertAusVersicherungssummeOderLeistung(
            BT_Elementarprodukt elementarprodukt,
            BT_EnumVersicherungssummeOderLeistungBasis
                artIdVersicherungssummeOderLeistung)
        {
            var gesuchtesElement =
                FindeVersicherungssummeOderLeistung(elementarprodukt, artIdVersicherungssummeOderLeistung);
            return gesuchtesElement?.Wert;
        }

        /// <summary>
        /// Stores an intermediate total as a premium of kind Zwischensumme. The numeric index
        /// becomes the text key, formatted with AllgemeinesPrüfungsModul.Kultur, so index 3 is
        /// looked up as "3" together with the payment mode. Yearly is the default payment mode.
        /// </summary>
        internal void FügeZwischensummeHinzu(
            decimal betrag,
            int index,
            BT_ST_Zahlungsweise zahlweise = BT_ST_Zahlungsweise.Jaehrlich_1)
        {
            var beitrag = FindeOderErstelleNeuenBeitragInListe(Produktdaten.Beitrag, zahlweise,
                                                               BT_EnumBeitragErweitert.Zwischensumme, index.ToString(
                                                                   AllgemeinesPrüfungsModul.Kultur));
            // The amount is rounded with the two-decimal commercial mode before it is stored, so
            // the value written can differ from the argument passed in.
            beitrag.Betrag =
                StandardRechenmodul.RundeGemäßRundungsart(betrag, ERundungsart.KaufmännischAufZweiStellenRunden);
        }

        /// <summary>
        /// Reads the Aktion condition in percent; a euro entry of the same kind, as written by
        /// SetAktionsnachlassInEuro, is not returned here.
        /// </summary>
        internal decimal? GetAktionsnachlass() => GetWertEinerKondition(BT_EnumKonditionErweitert.Aktion,
                                                                        BT_ST_Werteinheit.Prozent_10);

        /// <summary>
        /// True exactly when a condition of kind Altersbonus is present.
        /// </summary>
        internal bool GetAktivUndErfahren() => IstKonditionVorhanden(KompositKondition.Altersbonus);

        /// <summary>
        /// Keeps only elementary products that are BT_Deckung instances and then filters them by
        /// ArtID. The result is materialised into a list so callers can read Count. Element order
        /// is preserved, and the result is empty rather than null when nothing matches.
        /// </summary>
        internal ICollection<BT_Deckung> GetAlleDeckungenMitArtId(BT_EnumDeckungBasis gesuchteArtId)
        {
            var deckungen =
                Produktdaten.Elementarprodukt.Where(elementarprodukt => elementarprodukt is BT_Deckung).Cast<BT_Deckung>();
            return
                deckungen.Where(deckung => deckung.ArtID == gesuchteArtId).ToList();
        }

        /// <summary>
        /// Wraps every coverage of kind FreierEinschluss_9999 in its own accessor, in element
        /// order; the list is empty when there are none.
        /// </summary>
        internal ICollection<BiPROZugriffFreierEinschluss> GetAlleFreienEinschlüsse()
        {
            var deckungen = GetAlleDeckungenMitArtId(BT_EnumDeckungErweitert.FreierEinschluss_9999);
            var freieEinschlüsse = new List<BiPROZugriffFreierEinschluss>(deckungen.Count);
            foreach (var deckung in deckungen)
            {
                freieEinschlüsse.Add(new BiPROZugriffFreierEinschluss(deckung));
            }

            return freieEinschlüsse;
        }

        /// <summary>
        /// True exactly when a condition of kind Beruf is present.
        /// </summary>
        internal bool GetBeitragsbefreiungBeiArbeitslosigkeit() => IstKonditionVorhanden(KompositKondition.Beruf);

        /// <summary>
        /// Null when the product has no Dauer object.
        /// </summary>
        internal int? GetDauer() => Produktdaten.Dauer?.LaufzeitJahre;

        internal bool GetDauernachlass() => IstKonditionVorhanden(BT_EnumKonditionErweitert.Dauer);

        /// <summary>
        /// With several coverages of the kind, the first in element order is returned; null if
        /// there is none.
        /// </summary>
        internal BT_Deckung GetDeckungMitArtId(BT_EnumDeckungBasis gesuchteArtId)
        {
            return GetAlleDeckungenMitArtId(gesuchteArtId).FirstOrDefault();
        }

        internal bool GetZentaTornachlass() => IstKonditionVorhanden(BT_EnumKonditionErweitert.ZentaTor);

        internal bool GetKombinachlass() => IstKonditionVorhanden(BT_EnumKonditionErweitert.Kombi);

        internal BT_ST_Konzerngesellschaft? GetKonzerngesellschaft() => Produktdaten.GetKonzernGesellschaft();

        internal BT_EnumPaketBasis GetPaket() => Produktdaten.Paket;

        internal bool GetProvisionsverzicht() => IstKonditionVorhanden(BT_EnumKonditionErweitert.Provisionsverzicht);

        internal decimal? GetRahmenvertragsnachlassInProzent() =>
            GetWertEinerKondition(KompositKondition.Rahmenvertragsnachlass,
                                  BT_ST_Werteinheit.Prozent_10);

        internal decimal? GetSonderZuAbschlagInProzent() =>
            GetWertEinerKondition(BT_EnumKonditionErweitert.SonderZuAbschlag,
                                  BT_ST_Werteinheit.Prozent_10);

        internal BT_ST_Sparte? GetSparte() => Produktdaten.Sparte;

        internal bool GetStarterbonus() => IstKonditionVorhanden(BT_EnumKonditionErweitert.Starter);

        /// <summary>
        /// Always looks up the tax for yearly payment and a null third argument, whatever payment
        /// mode the product requests; the result is null when no such tax entry exists.
        /// </summary>
        internal decimal? GetSteuersatz(BT_ST_Steuerart steuerArt = BT_ST_Steuerart.Versicherungsteuer_1) =>
            GetSteuer(BT_ST_Zahlungsweise.Jaehrlich_1, steuerArt, null)?.Satz;

        internal DateTime? GetTarifgeneration() => Produktdaten.Tarifdatum_DateTime;

        internal int? GetTarifjahr() => Produktdaten.Tarifjahr;

        internal BT_EnumVarianteBasis GetTarifvariante() => Produktdaten.Variante;

        internal bool GetTreuenachlass() => IstKonditionVorhanden(BT_EnumKonditionErweitert.Treue);

        internal BT_ST_WeitereSparte? GetWeitereSparte() => Produktdaten.WeitereSparte;

        internal BT_ST_Zahlungsart? GetZahlweg() => Angebotsdaten.Angebotsdaten.Zahlungsart;

        internal bool GetZahlwegzuschlag() => IstKonditionVorhanden(KompositKondition.Zahlwegzuschlag);

        internal BT_ST_Zahlungsweise? GetZahlweise() => Produktdaten.GewuenschteZahlungsweise;

        internal bool IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis gesuchteArtId)
        {
            return GetDeckungMitArtId(gesuchteArtId) != null;
        }

        internal bool IstFAProdukt() => IstKonditionVorhanden(KompositKondition.FamilienSchutz);

        internal void SetAktionsnachlassInEuro(decimal wert)
        {
            SetWertEinerKondition(wert, BT_EnumKonditionErweitert.Aktion, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
        }

        internal void SetDauernachlassInEuro(decimal wert)
        {
            // Written to the BT_EnumKonditionBasis.Dauer kind, which is the same kind
            // GetDauernachlass tests through BT_EnumKonditionErweitert.Dauer.
            SetWertEinerKondition(wert, BT_EnumKonditionBasis.Dauer, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
        }

        internal void SetDauernachlassInProzent(decimal prozentwert)
        {
            SetWertEinerKondition(prozentwert, BT_EnumKonditionBasis.Dauer, BT_ST_Werteinheit.Prozent_10);
        }

        /// <summary>
        /// Writes the same Gesamtnachlass kind twice, once as a euro amount and once as a
        /// percentage, so both values are recorded together.
        /// </summary>
        internal void SetGesamtnachlassInEuro(decimal betrag, decimal prozentsatz)
        {
            SetWertEinerKondition(betrag, BT_EnumKonditionErweitert.Gesamtnachlass, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
            SetWertEinerKondition(prozentsatz, BT_EnumKonditionErweitert.Gesamtnachlass, BT_ST_Werteinheit.Prozent_10);
        }

        internal void SetKombinachlassInEuro(decimal wert)
        {
            SetWertEinerKondition(wert, BT_EnumKonditionErweitert.Kombi, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
        }

        internal void SetKombinachlassInProzent(decimal wert)
        {
            SetWertEinerKondition(wert, BT_EnumKonditionErweitert.Kombi, BT_ST_Werteinheit.Prozent_10);
        }

        internal void SetProvisionsverzichtInProzent(decimal wert)
        {
            SetWertEinerKondition(wert, BT_EnumKonditionErweitert.Provisionsverzicht, BT_ST_Werteinheit.Prozent_10);
        }

        internal void SetRahmenvertragsnachlassInEuro(decimal wert)
        {
            SetWertEinerKondition(wert, KompositKondition.Rahmenvertragsnachlass, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
        }

        internal void SetSonderZuAbschlagInEuro(decimal wert)
        {
            SetWertEinerKondition(wert, BT_EnumKonditionErweitert.SonderZuAbschlag, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
        }

        internal void SetStarternachlassInProzent(decimal wert)
        {
            SetWertEinerKondition(wert, BT_EnumKonditionErweitert.Starter, BT_ST_Werteinheit.Prozent_10);
        }

        /// <summary>
        /// The base premium is recorded per payment mode, so calling this once for each mode
        /// records one premium for each.
        /// </summary>
        internal void SetTarifgrundbeitrag(decimal betrag, BT_ST_Zahlungsweise zahlweise)
        {
            SetBeitrag(betrag, zahlweise, BT_EnumBeitragErweitert.Tarifgrundbeitrag);
        }

        internal void SetTreuenachlassInEuro(decimal wert)
        {
            SetWertEinerKondition(wert, BT_EnumKonditionErweitert.Treue, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
        }

        internal void SetTreuenachlassInProzent(decimal wert)
        {
            SetWertEinerKondition(wert, BT_EnumKonditionErweitert.Treue, BT_ST_Werteinheit.Prozent_10);
        }

        internal void SetZahlwegzuschlagInEuro(decimal wert) => SetWertEinerKondition(wert, KompositKondition.Zahlwegzuschlag, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);

        internal void SetZahlwegzuschlagInProzent(decimal wert) => SetWertEinerKondition(wert, KompositKondition.Zahlwegzuschlag, BT_ST_Werteinheit.Prozent_10);

        /// <summary>
        /// The payment-frequency surcharge is stored under the Ratenzahlung condition kind.
        /// </summary>
        internal void SetZahlweisezuschlagInEuro(decimal wert) => SetWertEinerKondition(wert, BT_EnumKonditionBasis.Ratenzahlung, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);

        internal void SetZahlweisezuschlagInProzent(decimal prozentwert) => SetWertEinerKondition(prozentwert, BT_EnumKonditionBasis.Ratenzahlung, BT_ST_Werteinheit.Prozent_10);

        /// <summary>
        /// Shortcut for checking whether at least one coverage of kind FreierEinschluss_9999
        /// exists.
        /// </summary>
        internal bool SindFreieEinschlüsseEnthalten() => IstDeckungMitArtIdVorhanden(BT_EnumDeckungErweitert.FreierEinschluss_9999);

        /// <summary>
        /// Searches the product-level list rather than an elementary product's list, matches ArtID
        /// only, and returns the first match's Wert or null.
        /// </summary>
        protected decimal? HoleWertAusVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis
                                                                         artIdVersicherungssummeOderLeistung)
        {
            foreach (var vL in Produktdaten.VersicherungssummeOderLeistung)
            {
                if (vL.ArtID == artIdVersicherungssummeOderLeistung)
                {
                    return vL.Wert;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes a coverage premium with the payment mode fixed to monthly. The premium is set
        /// from the first coverage with the given ArtID.
        /// </summary>
        protected void SchreibeDeckungsbeitragFürFANachBiPRO(
            BT_EnumDeckungBasis artIdDeckung,
            decimal beitrag,
            decimal? beitragssatz = null,
            BT_ST_Berechnungseinheit? berechnungseinheit = null)
        {
            var deckung = GetDeckungMitArtId(artIdDeckung);
            // Called even when no coverage was found, so the null case is left to
            // SetBruttoBeitrag.
            SetBruttoBeitrag(deckung, beitrag, BT_ST_Zahlungsweise.Monatlich_8);
            // Rate and unit are only written when a coverage exists; passing null arguments clears
            // values stored by an earlier call.
            if (deckung != null)
            {
                deckung.Beitragssatz = beitragssatz;
                deckung.Beitragssatzeinheit = berechnungseinheit;
            }
        }
        #endregion Methoden
    }
}
