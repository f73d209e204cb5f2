/*
 * Maps between eight fixed BAV financing options and the payment frequency and company product
 * attributes of a life product, in both directions. Each option is a static instance that pairs a
 * display text and a key with a frequency and up to two attributes. The instances are looked up by
 * key or by that triple, or derived from a product's frequency and attributes. Selection lists are
 * built from them, and a chosen key is written back onto the product's frequency, main insurance
 * and attributes. Writing a key and then deriving from the same product is meant to give the same
 * option back.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BAV.Auswahllisten
{
    /// <summary>
    /// Zahlweise und zwei Bedarfsattribute (s.u.), die als BAV-Finanzierungsarten 
    /// (Vervielfältigung, Laufende Beitragszahlung, Einmalzahlung, Liquidationsversicherung) dargestellt werden können.
    /// </summary>
    public class BT_ZahlweiseFinanzierungsartInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Private, so the static fields below are the only instances. Every Create overload
        /// returns one of these shared objects or null.
        /// </summary>
        private BT_ZahlweiseFinanzierungsartInfo(string text, string schluessel, BT_ST_Zahlungsweise zw, BT_ST_FirmenProduktAttribut? besondererEinmalbeitrag, BT_ST_FirmenProduktAttribut? paragraphVervielfaeltigung)
            : base(text, schluessel)
        {
            ZahlWeise = zw;
            BesondererEinmalbeitrag = besondererEinmalbeitrag;
            ParagraphVervielfaeltigung = paragraphVervielfaeltigung;
        }

        /// <summary>
        /// Zahlweise laut Bipro
        /// </summary>
        public BT_ST_Zahlungsweise ZahlWeise { get; private set; }

        /// <summary>
        /// Bedarfsattribut zur privaten Altersvorsorge ('einmalige Prämienzahlung für eine Pensionsverpflichtung')
        /// </summary>
        public BT_ST_FirmenProduktAttribut? BesondererEinmalbeitrag { get; private set; }

        /// <summary>
        /// Bedarfsattribut zur privaten Altersvorsorge 
        /// (256/2004 U3² "Absetzbarkeit der Beiträge bei Vervielfältigungsregelung" = Paragraphenwahl gemäß 3.63 EStG, 
        /// 256/2004 I "Regelfall" = Paragraphenwahl gemäß 40b a.F. EStG)
        /// </summary>
        public BT_ST_FirmenProduktAttribut? ParagraphVervielfaeltigung { get; private set; }

        /// <summary>
        /// Liste aller Eigenschaften aller BAV-Finanzierungsarten
        /// </summary>
        public static IEnumerable<BT_ZahlweiseFinanzierungsartInfo> Alle()
        {
            // The order here decides which entry FirstOrDefault returns. Keys and (frequency,
            // attribute, attribute) triples are unique, so only the frequency-only lookup in
            // Create(BT_Produkt) depends on the order, and there only the four Laufend entries can
            // match.
            yield return Laufend12;
            yield return Laufend1;
            yield return Laufend2;
            yield return Laufend4;
            yield return Einmalig;
            yield return Vervielfaeltigung363;
            yield return Vervielfaeltigung40b;
            yield return Liquidation;
        }

        /// <summary>
        /// Instanz aller Eigenschaften einer BAV-Finanzierungsart anhand dieser 3 Eigenschaften
        /// </summary>
        public static BT_ZahlweiseFinanzierungsartInfo Create(BT_ST_Zahlungsweise zw, BT_ST_FirmenProduktAttribut? besondererEinmalbeitrag, BT_ST_FirmenProduktAttribut? paragraphVervielfaeltigung)
        {
            // Matching needs all three values, including nulls. For example,
            // (Einmalig_6, null, null) gives Einmalig, while Liquidation is never
            // matched with a null first attribute.
            return Alle().FirstOrDefault(x => x.ZahlWeise == zw && x.BesondererEinmalbeitrag == besondererEinmalbeitrag && x.ParagraphVervielfaeltigung == paragraphVervielfaeltigung);
        }

        /// <summary>
        /// Instanz aller Eigenschaften einer BAV-Finanzierungsart anhand des Schlüssels
        /// </summary>
        public static BT_ZahlweiseFinanzierungsartInfo Create(string text)
        {
            // Compares against the key, not the display text. For example, "Vervielfältigung40b"
            // finds Vervielfaeltigung40b, while "Laufende Beitragszahlung" finds nothing.
            return Alle().FirstOrDefault(x => x.Schluessel == text);
        }

        /// <summary>
        /// BAV-Finanzierungsart wird aus dem lebenProdukt hergeleitet
        /// </summary>
        public static BT_ZahlweiseFinanzierungsartInfo Create(BT_Produkt lebenProdukt)
        {
            if (lebenProdukt == null)
            {
                return null;
            }

            var zw = lebenProdukt.GetZahlweise();

            // Every single-premium variant shares the single-premium frequency Einmalig_6, so
            // product attributes decide which one applies here. Other payment frequencies are
            // looked up directly.
            if (zw == BT_ST_Zahlungsweise.Einmalig_6)
            {
                // FirmenProdukt may be null. In that case this test fails and control goes to the
                // else branch, so a single-premium product without company product data is treated
                // as Einmalig.
                if (lebenProdukt.FirmenProdukt != null && lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.EinmaligePraemienzahlung_fuerPensionsverpflichtung))
                {
                    // This check comes first, so a product that carries both paragraph attributes
                    // yields Vervielfaeltigung363.
                    if (lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Absetzbarkeit_der_Beitraege_bei_Vervielfaeltigungsregelung))
                    {
                        return Vervielfaeltigung363;
                    }
                    // Only reached when the Absetzbarkeit attribute is absent. For example,
                    // {EinmaligePraemienzahlung_fuerPensionsverpflichtung, Regelfall} gives
                    // Vervielfaeltigung40b.
                    if (lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Regelfall))
                        {
                            return Vervielfaeltigung40b;
                        }
                }
                else
                {
                    // The null check is repeated because the failed outer test may have been
                    // caused by a missing FirmenProdukt.
                    if (lebenProdukt.FirmenProdukt != null && lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.EvdenorVersicherungsnachtrag))
                    {
                        return Liquidation;
                    }
                    return Einmalig;
                }
            }
            else
            {
                // Laufend12, Laufend1, Laufend2 and Laufend4 are the only entries with a frequency
                // other than the single-premium frequency Einmalig_6, so this match is unique. Any
                // other frequency yields null.
                return Alle().FirstOrDefault(x => x.ZahlWeise == zw);
            }

            // Reached only when the pension-obligation attribute is present but neither paragraph
            // attribute is, so such a product maps to no option.
            return null;
        }

        /// <summary>
        /// BAV-Finanzierungsarten, die auswählbar sind
        /// </summary>
        /// <param name="lebenProdukt"></param>
        /// <param name="benutzer">aktueller Benutzer (wird derzeit nicht ausgewertet)</param>
        /// <param name="istEinmalbeitragErlaubt">bei BAV-Direktlebensversicherung und Rentenzahlung ist Einmalbeitrag nicht erlaubt, aber bei BAV-Eigenkapitallebensversicherung schon</param>
        public static List<BT_AuswahlEintrag<string>> Liste(BT_Produkt lebenProdukt, IBT_Benutzer benutzer, bool istEinmalbeitragErlaubt)
        {
            // Products that are not Direktversicherung, Pensionskasse, Pensionszusage or
            // Pensionsfonds get this list back empty. lebenProdukt must be non-null, because its
            // methods are called without a check.
            var ret = new List<BT_AuswahlEintrag<string>>();

            if (lebenProdukt.IstDirektversicherung()
                || lebenProdukt.IstPensionskasse()
                || lebenProdukt.IstPensionszusage()
                || lebenProdukt.IstPensionsfonds()
                )
            {
                // A liquidation policy under Direktversicherung is offered the single-premium
                // entry only, whatever istEinmalbeitragErlaubt says.
                if (lebenProdukt.IstDirektversicherung() && lebenProdukt.IstLiquidationsversicherung())
                {
                    ret.Add(Einmalig.AuswahlEintrag());
                }
                else
                {
                    var aktuelleInfo = Create(lebenProdukt);
                    // The first entry is always a regular-premium option. If the product currently
                    // derives to a single-premium variant or to nothing, monthly Laufend12 stands
                    // in. Otherwise the product's own frequency is kept, e.g. quarterly gives
                    // Laufend4.
                    if (aktuelleInfo == null || aktuelleInfo.ZahlWeise == BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        ret.Add(Laufend12.AuswahlEintrag());
                    }
                    else
                    {
                        ret.Add(aktuelleInfo.AuswahlEintrag());
                    }

                    // Worked example: a non-mixed Direktversicherung with quarterly payment and
                    // istEinmalbeitragErlaubt true gives Laufend4, Einmalig, Vervielfaeltigung363,
                    // Vervielfaeltigung40b.
                    if (istEinmalbeitragErlaubt)
                    {
                        ret.Add(Einmalig.AuswahlEintrag());
                    }

                    // Both Vervielfältigung entries are offered only for Direktversicherung
                    // without mixed financing. Pensionskasse, Pensionszusage and Pensionsfonds
                    // never get them.
                    if (lebenProdukt.IstDirektversicherung() && !lebenProdukt.IstMischfinanzierteBav())
                    {
                        ret.Add(Vervielfaeltigung363.AuswahlEintrag());
                        ret.Add(Vervielfaeltigung40b.AuswahlEintrag());
                    }
                }

                
            }

            return ret;
        }

        /// <summary>
        /// Bei mischfinanzierter BAV laufende Beitragszahlung, bei lebenProdukt.IstEntgeltumwandlungBav() 
        /// Einmalige Beitragszahlung
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> ListeNpkMitarbeiter(BT_Produkt lebenProdukt)
        {
            var ret = new List<BT_AuswahlEintrag<string>>();
            // Mixed financing is checked first, so it wins if both checks would be true. If
            // neither applies, the list is empty.
            if (lebenProdukt.IstMischfinanzierteBav())
            {
                ret.Add(Laufend12.AuswahlEintrag());
            }
            else if (lebenProdukt.IstEntgeltumwandlungBav())
            {
                ret.Add(Einmalig.AuswahlEintrag());
            }

            return ret;
        }

        /// <summary>
        /// Four entries share the display text "Laufende Beitragszahlung" and differ only by key
        /// and frequency, so callers must tell them apart by key.
        /// </summary>
        public static readonly BT_ZahlweiseFinanzierungsartInfo Laufend12 = new BT_ZahlweiseFinanzierungsartInfo("Laufende Beitragszahlung", "Laufend12", BT_ST_Zahlungsweise.Monatlich_8, null, null);
        public static readonly BT_ZahlweiseFinanzierungsartInfo Laufend1 = new BT_ZahlweiseFinanzierungsartInfo("Laufende Beitragszahlung", "Laufend1", BT_ST_Zahlungsweise.Jaehrlich_1, null, null);
        public static readonly BT_ZahlweiseFinanzierungsartInfo Laufend2 = new BT_ZahlweiseFinanzierungsartInfo("Laufende Beitragszahlung", "Laufend2", BT_ST_Zahlungsweise.Halbjaehrlich_2, null, null);
        public static readonly BT_ZahlweiseFinanzierungsartInfo Laufend4 = new BT_ZahlweiseFinanzierungsartInfo("Laufende Beitragszahlung", "Laufend4", BT_ST_Zahlungsweise.Vierteljaehrlich_4, null, null);
        /// <summary>
        /// Same frequency as the three entries below, but with both attributes null. This is what
        /// Create(Einmalig_6, null, null) and FuelleBipro rely on to tell plain single payment
        /// apart.
        /// </summary>
        public static readonly BT_ZahlweiseFinanzierungsartInfo Einmalig = new BT_ZahlweiseFinanzierungsartInfo("Einmalige Beitragszahlung", "Einmal", BT_ST_Zahlungsweise.Einmalig_6, null, null);
        /// <summary>
        /// Both Vervielfältigung entries carry the pension-obligation attribute and differ only in
        /// the paragraph attribute. These are the pairs that Create(BT_Produkt) checks and
        /// FuelleBipro writes.
        /// </summary>
        public static readonly BT_ZahlweiseFinanzierungsartInfo Vervielfaeltigung363 = new BT_ZahlweiseFinanzierungsartInfo("Vervielfältigung § 3.63 EStG", "Vervielfältigung363", BT_ST_Zahlungsweise.Einmalig_6, BT_ST_FirmenProduktAttribut.EinmaligePraemienzahlung_fuerPensionsverpflichtung, BT_ST_FirmenProduktAttribut.Absetzbarkeit_der_Beitraege_bei_Vervielfaeltigungsregelung);
        public static readonly BT_ZahlweiseFinanzierungsartInfo Vervielfaeltigung40b = new BT_ZahlweiseFinanzierungsartInfo("Vervielfältigung § 40b a.F. EStG", "Vervielfältigung40b", BT_ST_Zahlungsweise.Einmalig_6, BT_ST_FirmenProduktAttribut.EinmaligePraemienzahlung_fuerPensionsverpflichtung, BT_ST_FirmenProduktAttribut.Regelfall);
        /// <summary>
        /// The attribute is stored in the first slot, but it is not the pension-obligation
        /// attribute. FuelleBipro therefore handles this entry like the plain entries and neither
        /// adds nor removes EvdenorVersicherungsnachtrag.
        /// </summary>
        public static readonly BT_ZahlweiseFinanzierungsartInfo Liquidation = new BT_ZahlweiseFinanzierungsartInfo("Liquidationsversicherung", "Liquidation", BT_ST_Zahlungsweise.Einmalig_6, BT_ST_FirmenProduktAttribut.EvdenorVersicherungsnachtrag, null);

        /// <summary>
        /// Konvertiert die BAV-Finanzierungsart (Schlüssel) in das BiPRO-Leben-Produkt
        /// </summary>
        public static void FuelleBipro(string infoTxt, BT_Produkt lebenProdukt)
        {
            // A key that matches no entry leaves the product untouched. This check runs before the
            // null check below, so an unknown key with a null product does not throw.
            var info = Create(infoTxt);
            if (info == null)
            {
                return;
            }

            if (lebenProdukt == null)
            {
                throw new System.ArgumentNullException("_lebenProdukt", "interner Fehler: ZahlweiseFinanzierungsartInfo.FuelleBipro benötigt gültiges BiPRO-Leben-Produkt");
            }

            // The frequency is written before the attributes. For single premium, this also resets
            // regular-premium tariff attributes on the main insurance.
            SetZahlweise(lebenProdukt, info.ZahlWeise);

            // Only Vervielfaeltigung363 and Vervielfaeltigung40b pass this test.
            if (info.BesondererEinmalbeitrag == BT_ST_FirmenProduktAttribut.EinmaligePraemienzahlung_fuerPensionsverpflichtung)
            {
                if (lebenProdukt.FirmenProdukt == null)
                {
                    lebenProdukt.FirmenProdukt = new BT_FirmenProdukt();
                }
                lebenProdukt.FirmenProdukt.AddFirmenProduktAttribut(BT_ST_FirmenProduktAttribut.EinmaligePraemienzahlung_fuerPensionsverpflichtung);
                if (info.ParagraphVervielfaeltigung == BT_ST_FirmenProduktAttribut.Absetzbarkeit_der_Beitraege_bei_Vervielfaeltigungsregelung)
                {
                    // The two paragraph attributes are kept mutually exclusive. Otherwise
                    // Create(BT_Produkt) would prefer Vervielfaeltigung363 even after 40b was
                    // chosen.
                    lebenProdukt.FirmenProdukt.AddFirmenProduktAttribut(BT_ST_FirmenProduktAttribut.Absetzbarkeit_der_Beitraege_bei_Vervielfaeltigungsregelung);
                    lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Remove(BT_ST_FirmenProduktAttribut.Regelfall);
                }
                else if (info.ParagraphVervielfaeltigung == BT_ST_FirmenProduktAttribut.Regelfall)
                {
                    lebenProdukt.FirmenProdukt.AddFirmenProduktAttribut(BT_ST_FirmenProduktAttribut.Regelfall);
                    lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Remove(BT_ST_FirmenProduktAttribut.Absetzbarkeit_der_Beitraege_bei_Vervielfaeltigungsregelung);
                }

            }
            else if (lebenProdukt.FirmenProdukt != null)
            {
                // Switching to a regular, plain single or liquidation option clears all three
                // attributes. A product without FirmenProdukt has nothing to clear, and none is
                // created.
                lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Remove(BT_ST_FirmenProduktAttribut.EinmaligePraemienzahlung_fuerPensionsverpflichtung);
                lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Remove(BT_ST_FirmenProduktAttribut.Regelfall);
                lebenProdukt.FirmenProdukt.FirmenProduktAttribut.Remove(BT_ST_FirmenProduktAttribut.Absetzbarkeit_der_Beitraege_bei_Vervielfaeltigungsregelung);
            }
        }

        /// <summary>
        /// Setzt die Zahlweise am Produkt und an der Hauptversicherung
        /// </summary>
        public static void SetZahlweise(BT_Produkt lebenProdukt, BT_ST_Zahlungsweise? zahlweise)
        {
            // The frequency is set in three places: on the product itself, as its desired
            // frequency, and as the main insurance's desired frequency. A null value is passed
            // through to all three.
            lebenProdukt.SetZahlweise(zahlweise);

            lebenProdukt.GewuenschteZahlungsweise = zahlweise;

            // GetHauptVersicherung must return an instance, because its members are accessed
            // without a check.
            BT_Elementarprodukt hauptVersicherung = lebenProdukt.GetHauptVersicherung();

            hauptVersicherung.GewuenschteZahlungsweise = zahlweise;

            // With the single-premium frequency, tariff attributes that only fit regular
            // premiums are reset. These are the acquisition-cost-only tariff and guaranteed
            // increases on every sum insured or benefit.
            if (zahlweise == BT_ST_Zahlungsweise.Einmalig_6)
            {
                // RemoveAll removes every occurrence, not just the first one.
                hauptVersicherung.Produktattribut.RemoveAll(x => x == BT_ST_Produktattribut.NurAbschlusskostenTarif);

                foreach (var vl in hauptVersicherung.VersicherungssummeOderLeistung)
                {
                    vl.GarantierteErhoehung.Clear();
                }

                // The pledge/assignment attribute is removed only for conventional main insurances
                // of the 2012 tariff generation. Other insurances keep it under single premium.
                if (hauptVersicherung.IstKonventionell() && hauptVersicherung.Tarifgeneration == BT_EnumTarifgenerationErweitert.Tarifgeneration2012_2012)
                {
                    hauptVersicherung.WeiteresProduktAttribut.Remove(BT_ST_WeiteresProduktAttribut.ZURVERPFAENDUNG_ABGETRETEN);
                }
            }
        }
    }
}
