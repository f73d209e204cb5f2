// Stand-in for btLVS210.exe, the insurer's life calculation engine that
// SYRIVO.Net.BL.Leben.BT_Leben.AufrufRechnung (055 BT_Leben.AufrufRechnung.cs) starts from the folder named by
// LebenKonfiguration/BtPlusPfad. The real program cannot be had; this one takes the same call
//     btLVS210.exe "<LvWandlerIn_….xml>" "<LvWandlerOut_….xml>" ["-P <ids>"]
// reads the BiPRO getOrder (or getOffer) document, computes a premium for every tariff of every
// product and writes the same document back with the premiums filled in; its last output line is
// READY. On an error it prints the reason and ends with exit code 1.
//
// Written into the document (where BT_LebenBasis reads it back):
// - each Elementarprodukt: tarif:Beitrag ArtID 01 (Betrag = instalment for the payment mode), ArtID 02 (the net
//   instalment to pay, Nettobeitrag_ZuZahlender_02; a new one with the Dauer of the request's Beitrag without ArtID) and the
//   tariff's properties as lv:Produktattribut (KlassischNichtFondsgebunden_50 unless it is Fondsgebunden_01, AuspraegungBerufsunfaehigkeit_30,
//   for the product group Sterbegeldversicherung 07 = Bestattungsversorgung and WeiteresProduktAttribut Sterbegeld);
// - each Produkt: tarif:Beitrag ArtID 01 and 02 (sums of its tariffs) and lv:Verlauf ArtID 1
//   (BruttobeitragGemaess_1) and 2 (NettobeitragGemaess_2), one entry per payment year from Beginn;
// - a product with a disability tariff but B (below): lv:Verlauf ArtID 201 of the extended kinds (MonatlicheBURentenanwartschaft_201,
//   the monthly BU pension entitlement that the print reads per insurance year), one entry per year of that
//   tariff's term from Beginn, each the tariff's guaranteed monthly pension R (constant, no surplus), typed in
//   the namespace of the request's extended life kinds (that of its STE_TarifgenerationErweitert); without a pension
//   tariff also lv:Verlauf ArtID 3 (GarantierteMonatliche_3) with the same entries, which the screen output and the
//   print read as the disability product's guaranteed monthly pension, and lv:Verlauf 2 once more with UeberschussSatzTyp
//   HochrechnungszinsSatz, for each surplus scenario 1-4 and for Antrag, Planung and _0_garantierterUeberschussanteil
//   (036 SucheBetragDecimal reads the one of the scenario asked: the print's yearly net premiums, the product information
//   sheet's, the signing page's and the premium breakdown's net premium);
// - each disability tariff but B: its guaranteed monthly pension R as tarif:VersicherungssummeOderLeistung GarantierteRente in
//   EUR (Werteinheit 20, Auszahlungsweise 8), the entry the provision analysis reads (036 GarantierteBURenteMtl);
// - a product with a pension tariff: lv:Verlauf ArtID 3 (GarantierteMonatliche_3, the guaranteed monthly pension R; with a
//   guaranteed capital K as the benefit, GarantierteAblaufleistung, the pension it buys at the end of deferral, K / (12·ä(x+n))),
//   137 (GesamteKapitalabfindung_137, the capital) and 134 (GesamteRenteMitBewertungsreserven_134, the monthly lifelong
//   pension), 137/134 typed like 201, one entry per year k = 0..n of the deferral from Beginn; 137 and 134 once with
//   UeberschussSatzTyp HochrechnungszinsSatz and once for each surplus scenario 1-4 (036 SucheBetragDecimal reads the one
//   of the scenario asked; the sample rule has no surplus, so each scenario has the same course);
// - a pension main tariff: its yearly guaranteed pension 12R as its first tarif:VersicherungssummeOderLeistung GarantierteRente
//   with a value (in EUR, Werteinheit 20, Auszahlungsweise 1, no Waehrung), which the screen's "Jahresrente" and the print's
//   offer line (015 GarantierteJahresrente, EUR only) read, unless it has one (written for a premium target, below, or the
//   target itself); a switch to a monthly pension target takes that entry with its value and marks it monthly (036
//   BT_VorgabeArtInfo.FuelleBipro), while an entered value also gets Waehrung EUR (036 BT_Vorgabewert): a monthly
//   GarantierteRente target without a Waehrung is read as that yearly pension, and gets its monthly R written; after it its
//   total monthly pension as GesamteRente (EUR, Auszahlungsweise 8, that of course 134 at the end of deferral), which the
//   basis pension's print reads (015 BT_LebenDruck.AufwandsUndLeistungsrechnungBasisRente.cs), unless the request names one with a value (a target; BURente's empty one is filled);
// - a product with a care tariff: lv:Verlauf ArtID 3 (GarantierteMonatliche_3) and 4 (GesamteMonatlicheRente_4), the monthly
//   care pension R (no surplus) in each year k = 0..n of its term from Beginn, which the screen reads at its example ages;
// - each tariff with a premium: tarif:VersicherungssummeOderLeistung Beitragssumme (the gross premiums over the payment
//   years), a pension tariff also Rentengarantiefaktor (the yearly pension per 1.000 EUR capital at the end of
//   deferral, 1000 / ä(x+n)), both of the extended kinds (STE_VersicherungssummeOderLeistungErweitert); of the basic
//   kinds GarantierteTodesfallleistung (what the rule below pays on death: term life and capital S, dread disease S times
//   its death cover in %, the tariff stage Tarifstufe, a GarantierteAblaufleistung the civil-servant loan's S, a pension
//   with premium refund (product attribute KapitalleistunginHoehedesBeitrags) its Beitragssumme, not priced, else 0) and
//   GarantierteAblaufleistung (a capital tariff's S at the end); a term life or capital main tariff whose target is another
//   benefit (a death or maturity benefit) also its S as Versicherungssumme, which the screen shows;
// - a product with a pension tariff also lv:Verlauf ArtID 5 (GarantierteKapitalzahlung_5), the guaranteed capital K(k)
//   of each year k = 0..n from Beginn (at the end of deferral the capital a loan's repayment reads); a product with a
//   capital tariff lv:Verlauf 5 with one entry, its S at the end of the term;
// - for the print's value tables (015 Verlaufswerte), a product with a pension tariff also, per year k = 0..n from Beginn,
//   lv:Verlauf 7 (GarantierterRueckkaufswert_7) and 8 (GesamterRueckkaufswert_8) the capital K(k), 9 (GarantierteBeitragsfreie_9)
//   and 10 (GesamteBeitragsfreieNach_10) the monthly pension bought at the end of deferral by the premiums of the first k
//   years alone (0 where that capital is not positive), 13 (GarantierteBeitragsfreie_13) its yearly amount, of the extended
//   kinds 111 (GarantierteMonatliche_111) the same monthly pension, 112 (GesamteMonatlicheBetragsfreie_112) and 148
//   (GesamteBeitragsfreie_148) it monthly and yearly (the paid-up tables), and per year j = 0.. of payment from the end of
//   deferral to age 100 (by the exact age, a year more than the insurance age may give), 109 (GarantierteMonatlicheIm_109)
//   and 110 (GesamteMonatlicheRenteIm_110) the pension R and 237 (GesamteAusgezahlteRenten_237) the pensions paid by the
//   end of that year, 12R·(j+1); 8, 10, 110, 112, 148 and 237 like 137/134
//   (HochrechnungszinsSatz and scenarios 1-4, the same course); a term life main tariff lv:Verlauf 7 and 8 (8 with HochrechnungszinsSatz
//   and with scenarios 1-4), its reserve S·(A(x+k, n-k) - P·ä(x+k, m-k)) in each year k = 0..n, 0 at the end, and its
//   paid-up sum, that reserve as the single premium of the rest of the cover, as 13 and (scenarios 1-4) 148;
// - a disability main tariff whose surpluses accumulate with interest (lv:UeberschussverwendungVorLeistung 00):
//   lv:Verlauf ArtID 7 (GarantierterRueckkaufswert_7), its reserve (the single premium of the rest of the cover less the
//   net premiums still due) in each year k = 0..n from Beginn, 0 at the end, which an SGU's screen output reads as the
//   maturity benefit from surpluses;
// - a product with a term life tariff: lv:Verlauf ArtID 11 (GarantierteTodesfallleistung_11), its S for death in each month
//   m of the term, dated Beginn + m months;
// - when the premium is the target (VorgabeBerechnung ArtID …Beitrag…) the premium stays as entered, as the product's total:
//   the riders are priced first (a disability rider in percent right after the main tariff, below), and the benefit the rest
//   buys for the main tariff (rounded down to whole euros) is written
//   into the main tariff's VersicherungssummeOderLeistung/Wert (a tariff without one
//   gets it: a pension GarantierteRente as a yearly amount in EUR, Werteinheit 20, Auszahlungsweise 1; a care tariff its monthly GarantierteRente in
//   EUR, Werteinheit 20, Auszahlungsweise 8, its care levels' percentages kept; a capital, term life or dread disease tariff
//   Versicherungssumme; a disability tariff its monthly GarantierteRente, as above); the premium is the tarif:Beitrag the target names, of the
//   main tariff (the riders then on top) or else the product: ArtID 01 for Bruttobeitrag (HVBeitrag: the main tariff's),
//   02 for Nettobeitrag and NettoGesamtBeitrag (a net instalment, priced without the costs), 05 for Fondsbeitrag
//   (BeitragHaupttarif, the main tariff's); a Beitragssumme (the product's VersicherungssummeOderLeistung) is paid in
//   equal instalments over the payment years; a target that buys the main tariff nothing (at or below what the riders and B
//   take) is an error; so is a main tariff with neither a benefit nor a premium target;
// - with BURente as target (BA, a basic pension sized from its disability pension) the main tariff comes after the riders and
//   takes the gross instalment of the disability cover (the riders' and B's), the most that cover may have of the total;
// - a tariff without product attributes gets KlassischNichtFondsgebunden_50 as its first, except a capitalisation
//   tariff (product group Kapitalisierungsprodukt), where that attribute would make the value account a benefit deposit;
// - a capitalisation tariff: lv:Verlauf ArtID 5 (GarantierteKapitalzahlung_5), the guaranteed capital at the end of
//   each year, the net yearly premiums paid so far with interest (the last entry is the sum S).
//
// Actuarial rule (sample bases, not the insurer's):
// - mortality q(x) = min(1, 0.0006 + 0.00003·e^(0.095·x)) for men; women are rated 5 years younger;
// - interest: the tariff's lv:Rechnungszins in % (0.9 % when missing), v = 1/(1+i);
// - insurance age x = years between birth date and start, six months or more rounded up; the insured person is the
//   tariff's lv:VersichertePerson, for a child's pension (Kinderversorgung_06) with a provider its lv:MitversichertePerson;
// - term life (CT_TodesfallAbsicherung): A = Σ k<n v^(k+1)·kpx·q(x+k), sum S paid on death within n years (default 20);
//   on two joint lives (VerbundeneLeben_09 with an lv:MitversichertePerson) S is paid on the first death, each person at his
//   own age and sex: q = 1-(1-q1(x+k))(1-q2(y+k)) per year, also in the premium's annuity;
// - funeral / capital (CT_KapitalbildendeVersicherung): death benefit S up to age 100 (or within the
//   term n when one is given, then S also on survival to n); a term the request lacks is written back (not the
//   lifelong one); a cover marked lifelong (Lebenslang_16) runs to its end age (lv:Endalter, else 100) from the
//   person's own age, and its term and end (Ablauf) are written back;
// - disability (CT_ArbeitskraftAbsicherung): incidence i(x) = 0.0002 + 0.000002·e^(0.16·x); a monthly
//   pension R paid from disability to the end age (term, default 67) is worth 12R·ä(remaining years) certain;
//   a rider's pension given in percent (Werteinheit 10) is that share of the main tariff's yearly benefit: a pension's
//   guaranteed yearly pension, a capital or term life tariff's sum, else its premium sum (as the request gives it), paid as
//   a yearly pension (R = share / 12); with a premium as target such a rider of a pension, capital or term life tariff comes
//   right after the main tariff and shares its part of the premium (with B the m below): both net premiums are proportional
//   to the main tariff's benefit L, so L = (that part's net premium - the rider's costs) / (the main tariff's and the rider's
//   net premium per unit of L), rounded down (lower still where the rider's premium rounded to the cent leaves too little);
//   the rider is priced for L and the main tariff gets what it leaves;
// - premium waiver B (a disability rider whose lv:Art is Beitragsbefreiung, 111 BT_ArbeitskraftAbsicherung.IstBuzB; the
//   request carries no benefit for it): priced last, as a disability cover over its own term whose monthly pension R is the
//   gross premium of the product's other tariffs (their instalments × payments a year / 12; none with a single premium); it
//   is a waiver, not a pension: it gets no GarantierteRente and gives no course 201 or 3 (those stay the other disability tariff's).
//   With the product's premium as target (01, 02, Beitragssumme) the main tariff's instalment m is solved from
//   m + B(m + S) = the entered total (S the other riders' gross instalments; B's premium is affine in its benefit; for a net
//   target m is net and B's benefit the gross 1.08·m + costs) and B gets what m leaves, so the total stays as entered; with
//   the main tariff's own premium as target (HVBeitrag, 05) B comes on top, as the riders do;
// - dread disease (CT_SchwereErkrankungAbsicherung): incidence of a severe illness e(x) = 0.0004 + 0.00002·e^(0.09·x);
//   the sum S is paid on the first diagnosis, and its death cover (Tarifstufe %, default 100) on death within the term n
//   (default to age 67);
// - care (CT_PflegeAbsicherung): incidence 0.000005·e^(0.11·x), the care pension worth 12R·ä(5) certain, lifelong cover
//   (no term written back); each care level given as a percentage (GarantiertePflegerenteStufe1-3) gets its yearly amount;
// - pension (CT_Rente, CT_ZulagenRente, …): monthly pension R from the end of deferral n (default to age 67),
//   lifelong: 12R·v^n·npx·ä(x+n); its capital after k years is the net yearly premium P of the first m payment
//   years accumulated at the interest rate among the survivors (the reserve), K(k) = Σ j<min(k,m) P·(1+i)^(k-j)·jpx/kpx,
//   and the monthly pension bought by it K(k) / (12·ä(x+k)), which at the end of deferral is the guaranteed R; a death
//   benefit D within the deferral is paid out of it: K(k) = Σ j<k (P·[j<m]·(1+i) - D·q(x+j))·(1+i)^(k-j-1)·jpx/kpx;
// - capitalisation (capital tariff of the module LV_Kapitalisierung): S after n years (default 12) without mortality;
// - saving (VorgabeBerechnung Ansparen, the value account): no benefit is priced; the product's premiums (ArtID 01) as
//   paid, each at its dates, with interest give the credit on the first of each month over the tariff's term to its end (Ablauf), written as
//   lv:Verlauf 7 (GarantierterRueckkaufswert_7) and 8 (GesamterRueckkaufswert_8, UeberschussSatzTyp Experte);
// - withdrawals (VorgabeBerechnung Entnahme, the value account's planned withdrawals BAV/Wertkonto/GeplanteEntnahme): each
//   is paid on the first of each month from its Zeitraum Von to its Bis (else the tariff's end, its Ablauf), its Betrag or else its Prozent
//   of the insured person's Bruttomonatseinkommen, grown by her Gehaltsentwicklung % a full year from Beginn to Von; the
//   premium (ArtID 01, product and main tariff, and the deposit Ansparbaustein Einzahlung, rounded up to the cent), paid as the request dates it but only before the
//   first withdrawal, is the one whose value at Beginn, with the saving's interest, is that of the withdrawals; the credit
//   (7, 8 as above, at least to the month after the last withdrawal) is the premiums less the withdrawals, a withdrawal counted after the first of its month;
// - a benefit given as GarantierteAblaufleistung (a capital S paid on survival to the end of the term n, e.g. the
//   civil-servant loan's repayment through a pension tariff), or a pension tariff's GesamteAblaufleistung
//   (KapitalzahlungGesamt), is worth S·v^n·npx; the civil-servant loan's tariff (further
//   attribute Beamtendarlehen, the line "Konventionelle PrivatRente, Todesfallleistung, …") pays S also on death within
//   n, as a capital tariff, and is worth S·(A + v^n·npx);
// - net yearly premium P = single premium / ä(x, m) over the payment years m (Beitrag/Dauer, else the
//   term, for lifelong cover 25 years up to entry age 60, else to age 85); gross = 1.08·P + 10 EUR;
//   instalment = gross·(1+z)/k with k payments a year and z = 5 % monthly, 3 % quarterly, 2 % half-yearly;
//   a single premium (payment mode 6) is 1.08 × the single premium.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BtLvs210
{
    public static class Program
    {
        static readonly XNamespace Tarif = "http://www.bipro.net/namespace/tarifierung";
        static readonly XNamespace Lv = "http://www.bipro.net/namespace/leben";
        static readonly XNamespace Pa = "http://www.bipro.net/namespace/partner";
        static readonly XNamespace Dt = "http://www.bipro.net/namespace/datentypen";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace ZendelioAllgemein = "http://services.insurer.example/bipro/zendelio-allgemein";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        const int Hoechstalter = 100;

        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Aufruf: btLVS210.exe <Eingabe.xml> <Ausgabe.xml>");
                return -1;
            }
            try
            {
                var dok = XDocument.Load(args[0]);
                foreach (var produkt in dok.Descendants(Tarif + "Produkt").ToList())
                    RechneProdukt(dok, produkt);
                dok.Save(args[1]);
                Console.WriteLine("READY");
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
        }

        static void RechneProdukt(XDocument dok, XElement produkt)
        {
            var verkaufsprodukt = produkt.Parent;
            DateTime beginn = Datum(Kind(produkt, Tarif + "Beginn")) ?? Datum(Kind(verkaufsprodukt, Tarif + "Beginn")) ?? new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1);
            int zahlweise = Zahl(Kind(produkt, Tarif + "GewuenschteZahlungsweise")) ?? Zahl(Kind(verkaufsprodukt, Tarif + "GewuenschteZahlungsweise"))
                ?? Zahl(produkt.Elements(Tarif + "Beitrag").Select(b => Kind(b, Tarif + "Zahlungsweise")).FirstOrDefault(z => z != null)) ?? 8;
            // The premium target (VorgabeBerechnung ArtID …Beitrag…), and the premium entry it names (111 BT_VorgabeBerechnung.GetEnumListeBeitragArt):
            // 05 for Fondsbeitrag (BeitragHaupttarif), 02 for a net premium (Nettobeitrag, NettoGesamtBeitrag), else 01.
            string vorgabeArt = produkt.Elements(Lv + "VorgabeBerechnung").Select(v => (string)Kind(v, Lv + "ArtID") ?? "").FirstOrDefault(a => a.IndexOf("beitrag", StringComparison.OrdinalIgnoreCase) >= 0);
            bool beitragVorgabe = vorgabeArt != null;
            string beitragArt = vorgabeArt == "Fondsbeitrag" ? "05" : vorgabeArt?.StartsWith("Netto") == true ? "02" : "01";
            bool ansparen = produkt.Elements(Lv + "VorgabeBerechnung").Any(v => (string)Kind(v, Lv + "ArtID") == "Ansparen");
            bool entnahme = produkt.Elements(Lv + "VorgabeBerechnung").Any(v => (string)Kind(v, Lv + "ArtID") == "Entnahme");
            bool buRenteVorgabe = produkt.Elements(Lv + "VorgabeBerechnung").Any(v => (string)Kind(v, Lv + "ArtID") == "BURente");

            decimal summeBrutto = 0, summeNetto = 0, buRente = 0;
            decimal? befreiungVorgabe = null;
            Tarifwerte rente = null, risiko = null;
            double renteNetto = 0, renteMonatlich = 0;
            int laengsteZahldauer = 0, buDauer = 0;
            XElement kapital = null, todesfall = null, ansammlung = null;
            List<XElement> pflege = null, rueckkauf = null;
            Func<XElement, bool> istHaupt = e => e.Element(Lv + "IstHauptversicherung")?.Value == "true";
            // The premium waiver B: a rider whose lv:Art is Beitragsbefreiung (111 BT_ArbeitskraftAbsicherung.IstBuzB).
            Func<XElement, bool> istBefreiung = e => !istHaupt(e) && (string)e.Element(Lv + "Art") == "Beitragsbefreiung";
            var befreiungEp = produkt.Elements(Tarif + "Elementarprodukt").FirstOrDefault(istBefreiung);
            // B's net premium per month for a monthly benefit of 1, with the payment mode's loading.
            Func<double> befreiungJeEinheit = () => Tarifwerte.Lies(dok, befreiungEp, produkt, beginn).JahresNettobeitragJeEinheit() * (1 + Zuschlag(zahlweise)) / 12;
            // An entered instalment as the yearly net premium: a net premium (02) is the net instalment itself, without the gross loading.
            Func<decimal, double> vorgabeNettoJahr = rate => beitragArt == "02" ? RateZuJahr((double)rate, zahlweise) : (RateZuJahr((double)rate, zahlweise) - (zahlweise == 6 ? 0 : 10)) / 1.08;
            // A disability rider in percent (Werteinheit 10) of a pension's, capital or term life main tariff's benefit (Prozentbasis): with
            // the premium as target it comes right after the main tariff, whose benefit it takes and whose part of the premium it shares (below).
            var prozentRente = beitragVorgabe ? produkt.Elements(Tarif + "Elementarprodukt").Where(e => !istHaupt(e)).SelectMany(e => e.Elements(Tarif + "VersicherungssummeOderLeistung"))
                .FirstOrDefault(v => (string)Kind(v, Tarif + "ArtID") == "GarantierteRente" && (string)Kind(v, Tarif + "Werteinheit") == "10" && Dezimal(Kind(v, Tarif + "Wert")) > 0) : null;
            if (prozentRente != null && !new[] { "Rente", "Kapital", "Risiko" }.Contains(Haupttarif(produkt) == null ? null : Tarifwerte.Lies(dok, Haupttarif(produkt), produkt, beginn)?.Art))
                prozentRente = null;
            // With the premium as target the main tariff comes last but B (and the rider in percent): it gets what the riders leave of the entered premium.
            // B always comes last: its benefit is the premium of the others.
            foreach (var ep in produkt.Elements(Tarif + "Elementarprodukt").OrderBy(e => istBefreiung(e) ? 3 : e == prozentRente?.Parent ? 2 : (beitragVorgabe || buRenteVorgabe) && istHaupt(e) ? 1 : 0))
            {
                Merkmale(ep);
                var tarif = Tarifwerte.Lies(dok, ep, produkt, beginn);
                if (tarif == null)
                    continue;
                bool haupt = istHaupt(ep);
                if ((ansparen || entnahme) && haupt)
                {
                    // Saving (value account): the product's premiums as paid give the credit, no benefit to price; for the planned
                    // withdrawals (Entnahme) the premium that pays them is written first, and the withdrawals are taken off the credit.
                    var entnahmen = entnahme ? Entnahmen(dok, ep, produkt, beginn, tarif) : null;
                    if (entnahme)
                    {
                        double barwert = entnahmen.Sum(z => z.Item2 * Math.Pow(tarif.V, Monate(beginn, z.Item1) / 12.0));
                        double einheit = Zahlungen(produkt, beginn, tarif, 1, entnahmen).Sum(z => Math.Pow(tarif.V, Monate(beginn, z.Item1) / 12.0));
                        string rate = (einheit > 0 ? Math.Ceiling(barwert / einheit * 100) / 100 : 0).ToString("0.00", Inv);
                        // The deposit (the value account's Ansparbaustein of the kind Einzahlung) is what the screen shows.
                        var einzahlung = produkt.Descendants().Where(e => e.Name.LocalName == "Ansparbaustein" && ((string)e.Attribute(Xsi + "type") ?? "").EndsWith("Einzahlung"))
                            .SelectMany(e => e.Elements().Where(b => b.Name.LocalName == "Beitrag"));
                        foreach (var b in new[] { produkt, ep }.SelectMany(x => x.Elements(Tarif + "Beitrag")).Where(x => (string)x.Element(Tarif + "ArtID") == "01").Concat(einzahlung))
                            SetzeKind(b, Tarif + "Betrag", rate, Tarif + "ArtID");
                    }
                    produkt.Elements(Lv + "Verlauf").Remove();
                    produkt.Elements(Tarif + "Elementarprodukt").Last().AddAfterSelf(Guthabenverlauf("7", produkt, beginn, tarif, null, entnahmen),
                        Guthabenverlauf("8", produkt, beginn, tarif, "Experte", entnahmen));
                    return;
                }
                // Only a target (VorgabeBerechnung) of that kind, not the maturity benefit written back by an earlier calculation;
                // a pension's total capital payment (GesamteAblaufleistung, KapitalzahlungGesamt) is priced as the guaranteed one.
                Func<string, bool> ablauf = a => a == "GarantierteAblaufleistung" || a == "GesamteAblaufleistung" && tarif.Art == "Rente";
                tarif.Ablaufleistung = produkt.Elements(Lv + "VorgabeBerechnung").Any(v => ablauf((string)Kind(v, Lv + "ArtID")))
                    && ep.Elements(Tarif + "VersicherungssummeOderLeistung").Any(v => ablauf((string)v.Element(Tarif + "ArtID")) && Kind(v, Tarif + "Wert") != null);
                if (tarif.Ablaufleistung)
                    tarif.Todesfallanteil = ep.Descendants().Any(e => e.Name.LocalName == "WeiteresProduktAttribut" && e.Value == "Beamtendarlehen") ? 1 : 0;
                if (zahlweise == 6)
                    tarif.Zahldauer = 1;
                double einheitsBeitrag = tarif.JahresNettobeitragJeEinheit();
                // A care level (GarantiertePflegerenteStufe1-3: its share of the pension in %, or its yearly amount) is not the benefit, nor with BURente the total pension.
                var vsol = ep.Elements(Tarif + "VersicherungssummeOderLeistung").FirstOrDefault(v => Kind(v, Tarif + "Wert") != null && !((string)v.Element(Tarif + "ArtID") ?? "").StartsWith("GarantiertePflegerenteStufe")
                    && !new[] { "Beitragssumme", "Rentengarantiefaktor", "GarantierteTodesfallleistung", tarif.Ablaufleistung ? "" : "GarantierteAblaufleistung", buRenteVorgabe ? "GesamteRente" : "" }.Contains((string)v.Element(Tarif + "ArtID")));
                // A benefit given as a yearly amount (Auszahlungsweise 1), of any tariff, counts here per month; so does the yearly pension written
                // below that a switch to a monthly target took (036 BT_VorgabeArtInfo.FuelleBipro), without the Waehrung of an entered value.
                bool umgestellt = tarif.Art == "Rente" && haupt && (string)Kind(vsol, Tarif + "ArtID") == "GarantierteRente" && (string)Kind(vsol, Tarif + "Auszahlungsweise") == "8" && Kind(vsol, Tarif + "Waehrung") == null;
                bool jaehrlich = (string)Kind(vsol, Tarif + "Auszahlungsweise") == "1" || umgestellt;
                double leistung = vsol != null ? (double)(Dezimal(Kind(vsol, Tarif + "Wert")) ?? 0m) / (jaehrlich ? 12 : 1) : 0, vorgabeNetto = 0;
                // A disability rider given in percent (Werteinheit 10, 036 BT_BUEinheitRenteInfo) gets that share of the main tariff's
                // yearly benefit that the choice's label names by its kind, as a yearly pension.
                if (!haupt && tarif.Art == "BU" && (string)Kind(vsol, Tarif + "Werteinheit") == "10")
                    leistung = Prozentbasis(dok, produkt, beginn) * (double)(Dezimal(Kind(vsol, Tarif + "Wert")) ?? 0m) / 100 / 12;
                if (beitragVorgabe && haupt)
                {
                    // Premium as target: the entered instalment less the riders' (priced before) gives the benefit. A pension tariff without
                    // a benefit entry gets its guaranteed yearly pension (GarantierteRente) written, a care tariff its monthly one in EUR
                    // (beside its care levels' percentages), a capital, term life or dread disease tariff its sum.
                    // The instalment is the premium entry the target names; a Beitragssumme (the product's benefit entry) is paid in
                    // equal instalments over the payment years.
                    decimal? eigenerBeitrag = BeitragBetrag(ep, beitragArt);
                    decimal? vorgabe = eigenerBeitrag ?? BeitragBetrag(produkt, beitragArt) - (beitragArt == "02" ? summeNetto : beitragArt == "01" ? summeBrutto : 0);
                    if (vorgabeArt == "Beitragssumme")
                        vorgabe = Dezimal(Kind(produkt.Elements(Tarif + "VersicherungssummeOderLeistung").FirstOrDefault(v => (string)Kind(v, Tarif + "ArtID") == vorgabeArt), Tarif + "Wert")) / (Raten(zahlweise) * tarif.Zahldauer) - summeBrutto;
                    // With B (priced last) a product's total is shared with B: the main tariff's instalment m leaves B its premium for the
                    // benefit m + S (S the riders' gross instalments); B's premium is affine in its benefit, so m + B(m + S) = vorgabe is
                    // solved for m (net: the main tariff's gross is 1.08·m + its costs).
                    if (befreiungEp != null && beitragArt != "05" && eigenerBeitrag == null && zahlweise != 6 && vorgabe > 0)
                    {
                        double c = befreiungJeEinheit(), f = (1 + Zuschlag(zahlweise)) / Raten(zahlweise);
                        decimal anteil = Math.Round((decimal)(((double)vorgabe.Value - c * (beitragArt == "02" ? 1 : 1.08) * (double)summeBrutto - 10 * f * (beitragArt == "02" ? c : 1)) / (1 + 1.08 * c)), 2);
                        befreiungVorgabe = anteil > 0 ? vorgabe - anteil : null;
                        vorgabe = anteil;
                    }
                    if (vsol == null && (tarif.Art == "Rente" || tarif.Art == "Pflege" || tarif.Art == "Kapital" || tarif.Art == "Kapitalisierung" || tarif.Art == "Risiko" || tarif.Art == "Erkrankung"))
                    {
                        vsol = new XElement(Tarif + "VersicherungssummeOderLeistung",
                            new XElement(Tarif + "ArtID", Typ("STE_VersicherungssummeOderLeistungBasis"), tarif.Art == "Rente" || tarif.Art == "Pflege" ? "GarantierteRente" : "Versicherungssumme"));
                        if (tarif.Art == "Pflege")
                            vsol.Add(new XElement(Tarif + "Werteinheit", Typ("ST_Werteinheit"), "20"), new XElement(Tarif + "Auszahlungsweise", Typ("ST_Zahlungsweise"), "8"));
                        if (tarif.Art == "Rente")
                            vsol.Add(new XElement(Tarif + "Werteinheit", Typ("ST_Werteinheit"), "20"), new XElement(Tarif + "Auszahlungsweise", Typ("ST_Zahlungsweise"), "1"));
                        var vor = ep.Elements(Tarif + "Beitrag").LastOrDefault();
                        if (vor != null) vor.AddAfterSelf(vsol); else ep.AddFirst(vsol);
                        jaehrlich = tarif.Art == "Rente";
                    }
                    // A disability tariff gets its monthly pension written by BURente below.
                    if (vorgabe > 0 && (vsol != null || tarif.Art == "BU") && einheitsBeitrag > 0)
                    {
                        vorgabeNetto = vorgabeNettoJahr(vorgabe.Value);
                        leistung = Math.Max(0, Math.Floor(vorgabeNetto / einheitsBeitrag));
                        // The rider in percent (priced next) takes its share of this benefit (a pension's yearly one) as a yearly pension; its net
                        // premium is proportional to this benefit, so the benefit is solved from both net premiums and the rider's costs, and
                        // this tariff gets what the rider leaves; with this tariff's own premium as target (05, HVBeitrag) the rider comes on top.
                        if (prozentRente != null && eigenerBeitrag == null && beitragArt != "05")
                        {
                            var zusatz = Tarifwerte.Lies(dok, prozentRente.Parent, produkt, beginn);
                            if (zahlweise == 6)
                                zusatz.Zahldauer = 1;
                            Func<double, double> zusatzNetto = l => (tarif.Art == "Rente" ? 12 * l : l) * (double)Dezimal(Kind(prozentRente, Tarif + "Wert")).Value / 100 / 12 * zusatz.JahresNettobeitragJeEinheit();
                            Func<double, decimal> zusatzRate = l => Rate(zusatzNetto(l), zahlweise, beitragArt != "02");
                            leistung = Math.Max(0, Math.Floor((vorgabeNetto - (beitragArt == "02" || zahlweise == 6 ? 0 : 10 / 1.08)) / (einheitsBeitrag + zusatzNetto(1))));
                            // Beside the rider's premium rounded to the cent, what is left still buys this benefit.
                            leistung = Math.Min(leistung, Math.Floor(vorgabeNettoJahr(vorgabe.Value - zusatzRate(leistung)) / einheitsBeitrag));
                            vorgabe -= zusatzRate(leistung);
                            vorgabeNetto = vorgabeNettoJahr(vorgabe.Value);
                        }
                        if (vsol != null) SetzeKind(vsol, Tarif + "Wert", (leistung * (jaehrlich ? 12 : 1)).ToString("0", Inv), Tarif + "ArtID");
                    }
                    // A target at or below what the riders and B take leaves the main tariff nothing to buy: an error, not a product of riders alone.
                    if (vorgabe != null && (vorgabe <= 0 || leistung <= 0))
                        throw new InvalidOperationException("Der vorgegebene Beitrag reicht nicht für den Tarif " + ((string)Kind(ep, Tarif + "Bezeichnung") ?? (string)Kind(produkt, Tarif + "Bezeichnung"))
                            + ": nach den Zusatztarifen bleiben ihm " + vorgabe.Value.ToString("0.00", CultureInfo.GetCultureInfo("de-DE")) + " EUR.");
                }
                // B, priced last, is a disability cover whose monthly benefit is the gross premium of the others (per month); with a single
                // premium there is none to waive. Its premium is what the main tariff left it of a product's total (above).
                bool befreiung = istBefreiung(ep);
                if (befreiung)
                {
                    leistung = zahlweise == 6 ? 0 : (double)summeBrutto * Raten(zahlweise) / 12;
                    if (befreiungVorgabe > 0)
                        vorgabeNetto = vorgabeNettoJahr(befreiungVorgabe.Value);
                }
                // BURente (a basic pension sized from its disability pension, optimisation "Maximale BU-Rente"): the main tariff's gross instalment m
                // is that of the disability cover, the riders' S and B's, the most the disability cover may take of the total: m = S + B(m + S).
                if (buRenteVorgabe && haupt && leistung <= 0 && einheitsBeitrag > 0)
                {
                    double c = zahlweise == 6 || befreiungEp == null ? 0 : 1.08 * befreiungJeEinheit();
                    vorgabeNetto = vorgabeNettoJahr(Math.Round((decimal)(((double)summeBrutto * (1 + c) + (c > 0 ? 10 * (1 + Zuschlag(zahlweise)) / Raten(zahlweise) : 0)) / (1 - c)), 2));
                    leistung = Math.Floor(vorgabeNetto / einheitsBeitrag);
                }
                // A main tariff with neither a benefit nor a premium to price from cannot be computed.
                if (leistung <= 0 && haupt)
                    throw new InvalidOperationException("Der Tarif " + ((string)Kind(ep, Tarif + "Bezeichnung") ?? (string)Kind(produkt, Tarif + "Bezeichnung")) + " hat weder eine Leistung noch einen Beitrag, aus dem er sich rechnen ließe (Vorgabe " + (string)Kind(produkt.Element(Lv + "VorgabeBerechnung"), Lv + "ArtID") + ").");
                if (leistung <= 0)
                    continue;
                if (tarif.Art == "Pflege")
                    Pflegestufen(ep, leistung);
                if (tarif.Art == "Pflege" && pflege == null)
                    pflege = new[] { "3", "4" }.Select(art => Verlauf(art, beginn, tarif.Dauer + 1, (decimal)leistung)).ToList();
                if (umgestellt)
                    SetzeKind(vsol, Tarif + "Wert", leistung.ToString("0.00", Inv), Tarif + "ArtID");
                // B is a waiver, not a pension: no GarantierteRente and no BU courses (201/3), which stay R's.
                if (tarif.Art == "BU" && !befreiung)
                    BURente(ep, leistung);
                if ((tarif.Art == "Kapitalisierung" || tarif.Art == "Kapital") && kapital == null)
                    kapital = tarif.Art == "Kapital" ? Verlauf("5", beginn.AddYears(tarif.Dauer), 1, (decimal)leistung) : tarif.Kapitalverlauf(beginn, leistung);
                // A term life main tariff: its surrender value, the reserve, guaranteed (7) and total (8, no surplus).
                if (tarif.Art == "Risiko" && haupt)
                {
                    rueckkauf = new[] { null, "HochrechnungszinsSatz", "1", "2", "3", "4" }.Select((szenario, i) => Szenario(Verlauf(i == 0 ? "7" : "8", beginn, tarif.Dauer + 1, k => Math.Round((decimal)(leistung * tarif.Deckungskapital(k)), 2)), szenario)).ToList();
                    // Its guaranteed paid-up sum (13), the reserve as the single premium of the rest of the cover; 148 below.
                    risiko = tarif;
                    risiko.Summe = leistung;
                    rueckkauf.Add(Verlauf("13", beginn, tarif.Dauer + 1, k => (decimal)risiko.BeitragsfreieSumme(k)));
                }
                if (tarif.Art == "Risiko" && todesfall == null)
                    todesfall = new XElement(Lv + "Verlauf", new XElement(Lv + "ArtID", Typ("STE_LeistungsArtVerlaufEintragBasis"), "11"), Enumerable.Range(1, 12 * tarif.Dauer).Select(m =>
                        new XElement(Lv + "Verlaufseintrag", new XElement(Lv + "Termin", beginn.AddMonths(m).ToString("yyyy-MM-dd", Inv)), new XElement(Lv + "Betrag", leistung.ToString("0.00", Inv)))));
                if (tarif.Ablaufleistung)
                    tarif.Todesfallsumme = leistung * tarif.Todesfallanteil;
                if (tarif.Art == "BU" && !befreiung && (buDauer == 0 || haupt))
                {
                    buRente = (decimal)leistung;
                    buDauer = tarif.Dauer;
                    // A main tariff whose surpluses accumulate with interest (00): its guaranteed surrender value, the reserve.
                    if (haupt && (string)ep.Element(Lv + "UeberschussverwendungVorLeistung") == "00")
                        ansammlung = Verlauf("7", beginn, tarif.Dauer + 1, k => Math.Round((decimal)(leistung * tarif.Deckungskapital(k)), 2));
                    // Its total monthly pension (no surplus: the guaranteed one), which BU's print reads (015 BT_LebenDruck.BausteineBT005_A3.cs).
                    if (haupt)
                        GesamteRente(ep, leistung);
                }
                // An entered premium stays as entered: the net premium is the one it gives, not that of the rounded benefit.
                double netto = vorgabeNetto > 0 ? vorgabeNetto : leistung * einheitsBeitrag;
                if (tarif.Art == "Rente" && rente == null)
                {
                    rente = tarif;
                    renteNetto = netto;
                    // A guaranteed capital as the benefit (GarantierteAblaufleistung) buys at the end of deferral the pension K / (12·ä(x+n)).
                    renteMonatlich = tarif.Ablaufleistung ? leistung / tarif.Rentenfaktor(tarif.Dauer) : leistung;
                    // The main tariff's yearly pension as its first GarantierteRente with a value (Auszahlungsweise 1), unless it has one.
                    if (haupt && !ep.Elements(Tarif + "VersicherungssummeOderLeistung").Any(v => (string)Kind(v, Tarif + "ArtID") == "GarantierteRente" && (string)Kind(v, Tarif + "Auszahlungsweise") == "1"))
                        ep.Elements(Tarif + "VersicherungssummeOderLeistung").FirstOrDefault()?.AddBeforeSelf(new XElement(Tarif + "VersicherungssummeOderLeistung", new XElement(Tarif + "ArtID", Typ("STE_VersicherungssummeOderLeistungBasis"), "GarantierteRente"),
                            new XElement(Tarif + "Wert", (12 * renteMonatlich).ToString("0.00", Inv)), new XElement(Tarif + "Werteinheit", Typ("ST_Werteinheit"), "20"), new XElement(Tarif + "Auszahlungsweise", Typ("ST_Zahlungsweise"), "1")));
                    // Its total monthly pension, that of course 134 at the end of deferral (no surplus), as the screen's "gesamte Rente".
                    if (haupt)
                        GesamteRente(ep, tarif.Kapital(netto, tarif.Dauer) / tarif.Rentenfaktor(tarif.Dauer));
                }
                decimal nettoRate = Rate(netto, zahlweise, false), bruttoRate = Rate(netto, zahlweise, true);
                SchreibeBeitrag(ep, bruttoRate, zahlweise);
                SchreibeBeitrag(ep, nettoRate, zahlweise, "02");
                decimal beitragssumme = zahlweise == 6 ? bruttoRate : bruttoRate * Raten(zahlweise) * tarif.Zahldauer;
                SchreibeLeistung(ep, "Beitragssumme", beitragssumme);
                // A pension with premium refund (KapitalleistunginHoehedesBeitrags, 036 BT_TodesfallschutzInfo) pays on death the premiums paid.
                if (tarif.Art == "Rente" && ep.Elements(Lv + "Produktattribut").Any(a => a.Value == "KapitalleistunginHoehedesBeitrags"))
                    SchreibeLeistung(ep, "GarantierteTodesfallleistung", beitragssumme, true);
                if (tarif.Art == "Rente")
                    SchreibeLeistung(ep, "Rentengarantiefaktor", Math.Round((decimal)(12000 / tarif.Rentenfaktor(tarif.Dauer)), 6));
                if (tarif.Art == "Risiko" || tarif.Art == "Kapital" || tarif.Art == "Erkrankung" || tarif.Ablaufleistung)
                    SchreibeLeistung(ep, "GarantierteTodesfallleistung", Math.Round((decimal)(leistung * tarif.Todesfallanteil), 2), true);
                if ((tarif.Art == "Kapital" || tarif.Art == "Kapitalisierung") && !tarif.Ablaufleistung)
                    SchreibeLeistung(ep, "GarantierteAblaufleistung", (decimal)leistung, true);
                // The main tariff's sum, which the screen shows, also with a death or maturity benefit as target.
                if (haupt && (tarif.Art == "Risiko" || tarif.Art == "Kapital") && (string)vsol?.Element(Tarif + "ArtID") != "Versicherungssumme")
                    SchreibeLeistung(ep, "Versicherungssumme", (decimal)leistung, true);
                summeBrutto += bruttoRate;
                summeNetto += nettoRate;
                laengsteZahldauer = Math.Max(laengsteZahldauer, zahlweise == 6 ? 1 : tarif.Zahldauer);
            }
            if (laengsteZahldauer == 0)
                return;
            SchreibeBeitrag(produkt, summeBrutto, zahlweise);
            SchreibeBeitrag(produkt, summeNetto, zahlweise, "02");
            produkt.Elements(Lv + "Verlauf").Remove();
            var nach = produkt.Elements(Tarif + "Elementarprodukt").LastOrDefault() ?? produkt.Elements().Last();
            var nettoVerlauf = Verlauf("2", beginn, laengsteZahldauer, summeNetto);
            nach.AddAfterSelf(Verlauf("1", beginn, laengsteZahldauer, summeBrutto), nettoVerlauf, kapital, todesfall, ansammlung, pflege, rueckkauf);
            // The extended kinds share the XML namespace of the extended life enumerations that the request
            // types the tariff generation with (111 BT_STE_TarifgenerationErweitert, BT_STE_LeistungsArtVerlaufEintragErweitert).
            var generation = dok.Descendants().Attributes(Xsi + "type").FirstOrDefault(a => a.Value.EndsWith(":STE_TarifgenerationErweitert"));
            if (generation == null)
                return;
            Func<object[]> erweitert = () => new object[] {
                new XAttribute(XNamespace.Xmlns + "erw", generation.Parent.GetNamespaceOfPrefix(generation.Value.Split(':')[0])),
                new XAttribute(Xsi + "type", "erw:STE_LeistungsArtVerlaufEintragErweitert") };
            if (buDauer > 0)
                produkt.Elements(Lv + "Verlauf").Last().AddAfterSelf(Verlauf("201", beginn, buDauer, buRente, erweitert()));
            if (buDauer > 0 && rente == null)
                produkt.Elements(Lv + "Verlauf").Last().AddAfterSelf(Verlauf("3", beginn, buDauer, buRente), new[] { "HochrechnungszinsSatz", "1", "2", "3", "4", "Antrag", "Planung", "_0_garantierterUeberschussanteil" }.Select(szenario => Szenario(new XElement(nettoVerlauf), szenario)));
            if (rente != null)
            {
                // The payout table runs to age 100 inclusive from the exact age at the end of deferral, which the insurance age may pass by a year.
                int bezug = Hoechstalter - rente.Alter - rente.Dauer + 2;
                produkt.Elements(Lv + "Verlauf").Last().AddAfterSelf(Verlauf("3", beginn, rente.Dauer + 1, (decimal)renteMonatlich),
                    Verlauf("5", beginn, rente.Dauer + 1, k => (decimal)rente.Kapital(renteNetto, k)),
                    Verlauf("7", beginn, rente.Dauer + 1, k => (decimal)rente.Kapital(renteNetto, k)),
                    Verlauf("9", beginn, rente.Dauer + 1, k => (decimal)rente.BeitragsfreieRente(renteNetto, k)),
                    Verlauf("13", beginn, rente.Dauer + 1, k => (decimal)(12 * rente.BeitragsfreieRente(renteNetto, k))),
                    Verlauf("111", beginn, rente.Dauer + 1, k => (decimal)rente.BeitragsfreieRente(renteNetto, k), erweitert()),
                    Verlauf("109", beginn.AddYears(rente.Dauer), bezug, (decimal)renteMonatlich, erweitert()));
                var gesamtkapital = Verlauf("137", beginn, rente.Dauer + 1, k => (decimal)rente.Kapital(renteNetto, k), erweitert());
                var monatsrente = Verlauf("134", beginn, rente.Dauer + 1, k => (decimal)(rente.Kapital(renteNetto, k) / rente.Rentenfaktor(k)), erweitert());
                var rueckkaufswert = Verlauf("8", beginn, rente.Dauer + 1, k => (decimal)rente.Kapital(renteNetto, k));
                var beitragsfrei = Verlauf("10", beginn, rente.Dauer + 1, k => (decimal)rente.BeitragsfreieRente(renteNetto, k));
                var rentenbezug = Verlauf("110", beginn.AddYears(rente.Dauer), bezug, (decimal)renteMonatlich, erweitert());
                var freieRente = Verlauf("112", beginn, rente.Dauer + 1, k => (decimal)rente.BeitragsfreieRente(renteNetto, k), erweitert());
                var freieJahresrente = Verlauf("148", beginn, rente.Dauer + 1, k => (decimal)(12 * rente.BeitragsfreieRente(renteNetto, k)), erweitert());
                var ausgezahlt = Verlauf("237", beginn.AddYears(rente.Dauer), bezug, k => (decimal)(12 * renteMonatlich * (k + 1)), erweitert());
                foreach (var szenario in new[] { "HochrechnungszinsSatz", "1", "2", "3", "4" })
                    foreach (var muster in new[] { gesamtkapital, monatsrente, rueckkaufswert, beitragsfrei, rentenbezug, ausgezahlt, freieRente, freieJahresrente })
                        produkt.Elements(Lv + "Verlauf").Last().AddAfterSelf(Szenario(new XElement(muster), szenario));
            }
            else if (risiko != null)
                foreach (var szenario in new[] { "1", "2", "3", "4" })
                    produkt.Elements(Lv + "Verlauf").Last().AddAfterSelf(Szenario(Verlauf("148", beginn, risiko.Dauer + 1, k => (decimal)risiko.BeitragsfreieSumme(k), erweitert()), szenario));
        }

        /// <summary>
        /// Die Eigenschaften des Tarifs als Produktattribute der Antwort, nach denen die Bildschirmausgabe ihre
        /// Tarifzeilen wählt (005 TarifpaletteHinzufuegen): ein nicht fondsgebundener Tarif ist klassisch
        /// (KlassischNichtFondsgebunden_50), eine Arbeitskraftabsicherung deckt Berufsunfähigkeit
        /// (AuspraegungBerufsunfaehigkeit_30), eine Sterbegeldversicherung ist eine Bestattungsversorgung
        /// (Bestattungsversorgung_07, weiteres Attribut Sterbegeld).
        /// </summary>
        static void Merkmale(XElement ep)
        {
            if (ep.Elements(Lv + "Produktgruppe").Any(g => g.Value == "Kapitalisierungsprodukt"))
                return;
            var attribute = ep.Elements(Lv + "Produktattribut").ToList();
            if (attribute.Count == 0)
            {
                // A tariff without attributes gets its first one before the product group (or at the end).
                var erstes = new XElement(Lv + "Produktattribut", Typ("ST_Produktattribut"), "KlassischNichtFondsgebunden_50");
                var vor = ep.Element(Lv + "Produktgruppe");
                if (vor != null) vor.AddBeforeSelf(erstes); else ep.Add(erstes);
                attribute.Add(erstes);
            }
            var neue = new List<string>();
            if (!attribute.Any(a => a.Value == "01" || a.Value == "50" || a.Value == "Fondsgebunden_01" || a.Value == "KlassischNichtFondsgebunden_50"))
                neue.Add("KlassischNichtFondsgebunden_50");
            if (((string)ep.Attribute(Xsi + "type") ?? "").EndsWith("ArbeitskraftAbsicherung") && !attribute.Any(a => a.Value.StartsWith("Auspraegung") || a.Value == "29" || a.Value == "30" || a.Value == "31"))
                neue.Add("AuspraegungBerufsunfaehigkeit_30");
            // Sterbegeld ist eine Bestattungsversorgung (07) mit dem weiteren Attribut Sterbegeld.
            bool sterbegeld = ep.Elements().Any(e => e.Name.LocalName == "Produktgruppe" && e.Value == "Sterbegeldversicherung");
            if (sterbegeld && !attribute.Any(a => a.Value == "07"))
                neue.Add("07");
            foreach (var name in neue)
                attribute.Last().AddAfterSelf(new XElement(Lv + "Produktattribut", new XAttribute(Xsi + "type", (string)attribute.Last().Attribute(Xsi + "type") ?? "daten:ST_Produktattribut"), name));
            var weitere = ep.Elements().Where(e => e.Name.LocalName == "Erweiterung").Elements().Where(e => e.Name.LocalName == "WeiteresProduktAttribut").ToList();
            if (sterbegeld && weitere.Count > 0 && !weitere.Any(w => w.Value == "Sterbegeld"))
                weitere.Last().AddAfterSelf(new XElement(weitere.Last().Name, weitere.Last().Attributes().Where(a => a.IsNamespaceDeclaration || a.Name == Xsi + "type"), "Sterbegeld"));
        }

        /// <summary>Die Rechengrößen eines Tarifs (Elementarprodukts) und die Regeln oben.</summary>
        sealed class Tarifwerte
        {
            public string Art;
            public int Alter, Dauer, Zahldauer, Alter2 = -1;
            public bool Weiblich, Weiblich2, Ablaufleistung;
            public DateTime? Ablauf;
            public double V, Todesfallanteil = 1, Todesfallsumme, Summe;

            public static Tarifwerte Lies(XDocument dok, XElement ep, XElement produkt, DateTime beginn)
            {
                string typ = ((string)ep.Attribute(Xsi + "type") ?? "");
                typ = typ.Substring(typ.IndexOf(':') + 1);
                string art = typ.Contains("Todesfall") ? "Risiko" : typ.Contains("SchwereErkrankung") ? "Erkrankung" : typ.Contains("Kapitalisierung") ? "Kapitalisierung"
                    : typ.Contains("Kapitalbildend") ? "Kapital" : typ.Contains("Arbeitskraft") ? "BU"
                    : typ.Contains("Pflege") ? "Pflege" : typ.Contains("Rente") ? "Rente" : null;
                // A capitalisation tariff is a capital product of the module LV_Kapitalisierung.
                if (art == "Kapital" && ((string)dok.Descendants().FirstOrDefault(e => e.Name.LocalName == "Modulname") ?? "").Contains("Kapitalisierung"))
                    art = "Kapitalisierung";
                if (art == null)
                    return null;

                string partnerId = (string)ep.Element(Lv + "VersichertePerson")?.Element(Pa + "PartnerID")
                    ?? (string)dok.Descendants(Tarif + "Versicherungsnehmer").Elements(Pa + "PartnerID").FirstOrDefault();
                // The junior letter with a provider (a child's pension, Kinderversorgung_06, with a co-insured person)
                // insures the co-insured child: its term and end age are the child's (111 BT_Elementarprodukt.SetEndalterAusDauer).
                if (art == "Rente" && ep.Elements(Lv + "Produktattribut").Any(a => a.Value == "06" || a.Value == "Kinderversorgung_06"))
                    partnerId = (string)ep.Element(Lv + "MitversichertePerson")?.Element(Pa + "PartnerID") ?? partnerId;
                // A person of the request by its PartnerID (the entry with a birth date), and the insurance age at the start.
                Func<string, XElement> personZu = id => dok.Descendants().FirstOrDefault(p => p.Element(Pa + "Geburtsdatum") != null && (string)p.Element(Pa + "PartnerID") == id);
                Func<DateTime, int> alterZu = g =>
                {
                    int monate = (beginn.Year - g.Year) * 12 + beginn.Month - g.Month - (beginn.Day < g.Day ? 1 : 0);
                    return monate / 12 + (monate % 12 >= 6 ? 1 : 0);
                };
                var person = personZu(partnerId);
                DateTime? geburt = person != null ? Datum(person.Element(Pa + "Geburtsdatum")) : null;
                if (geburt == null && art == "Kapitalisierung")
                    geburt = beginn;
                if (geburt == null)
                    throw new InvalidOperationException("Zum Tarif " + ((string)Kind(ep, Tarif + "Bezeichnung") ?? (string)Kind(produkt, Tarif + "Bezeichnung")) + " fehlt das Geburtsdatum der versicherten Person.");

                var t = new Tarifwerte { Art = art, Weiblich = (string)person?.Element(Pa + "Geschlecht") == "2" };
                // Dread disease: its tariff stage is the death cover in % of the sum (036 BT_TodesfallschutzNES).
                if (art == "Erkrankung")
                    t.Todesfallanteil = (double)(Dezimal(ep.Elements().Where(e => e.Name.LocalName == "Erweiterung").Elements().FirstOrDefault(e => e.Name.LocalName == "Tarifstufe")) ?? 100m) / 100;
                t.Alter = alterZu(geburt.Value);
                if (t.Alter < 0 || t.Alter >= Hoechstalter)
                    throw new InvalidOperationException("Das Eintrittsalter " + t.Alter + " liegt außerhalb der Rechnungsgrundlagen.");
                // Two joint lives (VerbundeneLeben_09) of a term cover: its co-insured person (lv:MitversichertePerson) at his
                // own age and sex beside the insured one, the sum paid on the first death.
                string zweiteId = art == "Risiko" && ep.Elements(Lv + "Produktattribut").Any(a => a.Value == "09" || a.Value == "VerbundeneLeben_09")
                    ? (string)ep.Element(Lv + "MitversichertePerson")?.Element(Pa + "PartnerID") : null;
                var zweite = zweiteId == null ? null : personZu(zweiteId);
                DateTime? geburt2 = zweite != null ? Datum(zweite.Element(Pa + "Geburtsdatum")) : null;
                if (geburt2 != null)
                {
                    t.Alter2 = alterZu(geburt2.Value);
                    t.Weiblich2 = (string)zweite.Element(Pa + "Geschlecht") == "2";
                }

                double zins = (double)(Dezimal(ep.Element(Lv + "Rechnungszins")) ?? 0.9m);
                t.V = 1 / (1 + zins / 100);

                // A cover the program marks lifelong (Lebenslang_16, e.g. the funeral cover) runs to its end age (lv:Endalter,
                // else 100) from the insured person's own age, whatever term a copied offer still carries.
                bool markiert = ep.Elements(Lv + "Produktattribut").Any(a => a.Value == "16" || a.Value == "Lebenslang_16"), lebenslang = markiert;
                int? endalter = Zahl(ep.Element(Lv + "Endalter"));
                int? dauer = markiert ? (endalter > t.Alter ? endalter : Hoechstalter) - t.Alter : Zahl(Kind(Kind(ep, Tarif + "Dauer"), Tarif + "LaufzeitJahre"));
                DateTime? ablauf = t.Ablauf = markiert ? null : Datum(Kind(ep, Tarif + "Ablauf")) ?? Datum(Kind(produkt, Tarif + "Ablauf"));
                if ((dauer ?? 0) <= 0 && ablauf > beginn)
                    dauer = (int)Math.Round((ablauf.Value - beginn).TotalDays / 365.25);
                if ((dauer ?? 0) <= 0)
                {
                    switch (art)
                    {
                        case "Risiko": dauer = 20; break;
                        case "BU": case "Rente": case "Erkrankung": dauer = Math.Max(1, 67 - t.Alter); break;
                        case "Kapitalisierung": dauer = 12; break;
                        default: lebenslang = true; dauer = Hoechstalter - t.Alter; break;
                    }
                }
                t.Dauer = Math.Max(1, Math.Min(dauer.Value, Hoechstalter - t.Alter));
                if (art == "Pflege")
                    t.Dauer = Hoechstalter - t.Alter;

                int? zahldauer = Zahl(Kind(Kind(ep.Elements(Tarif + "Beitrag").FirstOrDefault(), Tarif + "Dauer"), Tarif + "LaufzeitJahre"))
                    ?? Zahl(Kind(Kind(produkt.Elements(Tarif + "Beitrag").FirstOrDefault(), Tarif + "Dauer"), Tarif + "LaufzeitJahre"));
                if ((zahldauer ?? 0) <= 0)
                    zahldauer = lebenslang || art == "Pflege" ? (t.Alter <= 60 ? 25 : 85 - t.Alter) : t.Dauer;
                t.Zahldauer = Math.Max(1, Math.Min(zahldauer.Value, t.Dauer));
                // The term used is written back when the request had none, so the offer shows it; a cover marked lifelong
                // gets its own term and end (Ablauf, which the print names) each time; an unmarked cover priced lifelong
                // keeps none, so a copy of the offer for an older person is again lifelong, and a care cover is lifelong
                // and shows none (its tariff shares the limits of the disability tariff N2901EN).
                if (markiert && art != "Pflege")
                {
                    SetzeKind(ep, Tarif + "Dauer", "", Tarif + "Beginn").ReplaceNodes(new XElement(Tarif + "LaufzeitJahre", t.Dauer.ToString(Inv)));
                    SetzeKind(ep, Tarif + "Ablauf", beginn.AddYears(t.Dauer).ToString("yyyy-MM-dd", Inv) + "T12:00", Tarif + "Beginn");
                }
                else if (!lebenslang && art != "Pflege" && (Zahl(Kind(Kind(ep, Tarif + "Dauer"), Tarif + "LaufzeitJahre")) ?? 0) <= 0 && Kind(ep, Tarif + "Ablauf") == null)
                {
                    ep.Elements(Tarif + "Dauer").Remove();
                    ep.Add(new XElement(Tarif + "Dauer", new XElement(Tarif + "LaufzeitJahre", t.Dauer.ToString(Inv))));
                }
                return t;
            }

            double Q(int x)
            {
                double q = Sterblichkeit(x, Weiblich);
                // Two joint lives end with the first death: q = 1-(1-q1)(1-q2), the co-insured person x - Alter years on.
                return Alter2 < 0 ? q : 1 - (1 - q) * (1 - Sterblichkeit(Alter2 + x - Alter, Weiblich2));
            }

            static double Sterblichkeit(int x, bool weiblich)
            {
                int alter = weiblich ? x - 5 : x;
                return x >= Hoechstalter ? 1 : Math.Min(1, 0.0006 + 0.00003 * Math.Exp(0.095 * alter));
            }

            double Ueberleben(int jahre)
            {
                double p = 1;
                for (int k = 0; k < jahre; k++)
                    p *= 1 - Q(Alter + k);
                return p;
            }

            double RenteVorschuessig(int ab, int jahre, bool mitSterblichkeit)
            {
                double summe = 0, p = 1;
                for (int k = 0; k < jahre && ab + k < Hoechstalter; k++)
                {
                    summe += Math.Pow(V, k) * (mitSterblichkeit ? p : 1);
                    p *= 1 - Q(ab + k);
                }
                return summe;
            }

            /// <summary>Einmalbeitrag je Einheit der Leistung (1 EUR Summe oder 1 EUR Monatsrente).</summary>
            double EinmalbeitragJeEinheit()
            {
                double a = 0, p = 1;
                switch (Ablaufleistung ? "Kapital" : Art)
                {
                    case "Risiko":
                    case "Kapital":
                        for (int k = 0; k < Dauer; k++)
                        {
                            a += Math.Pow(V, k + 1) * p * Q(Alter + k) * Todesfallanteil;
                            p *= 1 - Q(Alter + k);
                        }
                        return Art == "Kapital" || Ablaufleistung ? a + Math.Pow(V, Dauer) * p : a;
                    case "Erkrankung":
                        for (int k = 0; k < Dauer; k++)
                        {
                            double erkrankung = 0.0004 + 0.00002 * Math.Exp(0.09 * (Alter + k));
                            a += Math.Pow(V, k + 1) * p * (Q(Alter + k) * Todesfallanteil + erkrankung);
                            p *= 1 - Q(Alter + k) - erkrankung;
                        }
                        return a;
                    case "BU":
                    case "Pflege":
                        for (int k = 0; k < Dauer; k++)
                        {
                            int x = Alter + k;
                            double eintritt = Art == "BU" ? 0.0002 + 0.000002 * Math.Exp(0.16 * x) : 0.000005 * Math.Exp(0.11 * x);
                            double leistungsjahre = Art == "BU" ? Dauer - k - 1 : 5;
                            a += Math.Pow(V, k + 1) * p * eintritt * 12 * RenteVorschuessig(0, (int)leistungsjahre, false);
                            p *= 1 - Q(x) - eintritt;
                        }
                        return a;
                    case "Rente":
                        return 12 * Math.Pow(V, Dauer) * Ueberleben(Dauer) * RenteVorschuessig(Alter + Dauer, Hoechstalter, true);
                    default:
                        return Math.Pow(V, Dauer);
                }
            }

            /// <summary>Garantiertes Kapital am Ende jedes Jahres: die bis dahin gezahlten Jahresnettobeiträge mit Zins.</summary>
            public XElement Kapitalverlauf(DateTime beginn, double leistung)
            {
                double beitrag = leistung * JahresNettobeitragJeEinheit();
                return Verlauf("5", beginn.AddYears(1), Dauer, k => (decimal)Kapital(beitrag, k + 1));
            }

            /// <summary>
            /// Kapital nach k Jahren aus dem Jahresnettobeitrag der Zahljahre, verzinst, bei einer Rente unter den
            /// Überlebenden (Deckungskapital, abzüglich einer Todesfallsumme der Gestorbenen), beim Kapitalisierungstarif
            /// ohne Sterblichkeit.
            /// </summary>
            public double Kapital(double jahresNetto, int k)
            {
                double summe = 0;
                for (int j = 0; j < k; j++)
                    summe += ((j < Zahldauer ? jahresNetto / V : 0) - Todesfallsumme * Q(Alter + j)) * Math.Pow(1 / V, k - j - 1) * (Art == "Kapitalisierung" ? 1 : Ueberleben(j) / Ueberleben(k));
                return summe;
            }

            /// <summary>Beitragsfreie Monatsrente nach k Jahren: das Kapital der ersten k Zahljahre bis zum Rentenbeginn ohne weitere Beiträge, verrentet.</summary>
            public double BeitragsfreieRente(double jahresNetto, int k)
            {
                var frei = (Tarifwerte)MemberwiseClone();
                frei.Zahldauer = Math.Min(k, Zahldauer);
                return Math.Max(0, frei.Kapital(jahresNetto, Dauer) / Rentenfaktor(Dauer));
            }

            /// <summary>Barwert einer lebenslangen Monatsrente von 1 EUR ab Alter x+k: 12·ä(x+k).</summary>
            public double Rentenfaktor(int k)
            {
                return 12 * RenteVorschuessig(Alter + k, Hoechstalter, true);
            }

            /// <summary>Beitragsfreie Summe nach k Jahren: das Deckungskapital der Summe als Einmalbeitrag der restlichen Deckung (0 am Ende).</summary>
            public double BeitragsfreieSumme(int k)
            {
                var rest = (Tarifwerte)MemberwiseClone();
                rest.Alter += k;
                rest.Dauer -= k;
                double einmal = k < Dauer ? rest.EinmalbeitragJeEinheit() : 0;
                return einmal > 0 ? Math.Round(Summe * Deckungskapital(k) / einmal, 2) : 0;
            }

            /// <summary>Deckungskapital je Einheit nach k Jahren: Einmalbeitrag der restlichen Deckung weniger der restlichen Nettobeiträge.</summary>
            public double Deckungskapital(int k)
            {
                var rest = (Tarifwerte)MemberwiseClone();
                rest.Alter += k;
                rest.Dauer -= k;
                return rest.EinmalbeitragJeEinheit() - JahresNettobeitragJeEinheit() * RenteVorschuessig(Alter + k, Math.Max(0, Zahldauer - k), true);
            }

            public double JahresNettobeitragJeEinheit()
            {
                return EinmalbeitragJeEinheit() / RenteVorschuessig(Alter, Zahldauer, Art != "Kapitalisierung");
            }
        }

        /// <summary>
        /// Pflege: jede Pflegestufe, die als Prozentsatz der Rente vorgegeben ist (GarantiertePflegerenteStufe1-3,
        /// Werteinheit 10), bekommt daneben ihren Jahresbetrag in EUR (Werteinheit 20, Auszahlungsweise 1):
        /// Prozentsatz × 12 × garantierte Monatsrente.
        /// </summary>
        static void Pflegestufen(XElement ep, double monatsrente)
        {
            foreach (var prozent in ep.Elements(Tarif + "VersicherungssummeOderLeistung").ToList())
            {
                string art = (string)Kind(prozent, Tarif + "ArtID") ?? "";
                if (!art.StartsWith("GarantiertePflegerenteStufe") || (string)Kind(prozent, Tarif + "Werteinheit") != "10")
                    continue;
                ep.Elements(Tarif + "VersicherungssummeOderLeistung").Where(v => (string)Kind(v, Tarif + "ArtID") == art && (string)Kind(v, Tarif + "Werteinheit") == "20").Remove();
                decimal betrag = Math.Round((Dezimal(Kind(prozent, Tarif + "Wert")) ?? 0m) / 100m * 12m * (decimal)monatsrente, 2);
                prozent.AddAfterSelf(new XElement(Tarif + "VersicherungssummeOderLeistung",
                    new XElement(Tarif + "ArtID", Typ("STE_VersicherungssummeOderLeistungBasis"), art),
                    new XElement(Tarif + "Wert", betrag.ToString("0.00", Inv)),
                    new XElement(Tarif + "Werteinheit", Typ("ST_Werteinheit"), "20"),
                    new XElement(Tarif + "Auszahlungsweise", Typ("ST_Zahlungsweise"), "1")));
            }
        }

        /// <summary>
        /// Die Jahresleistung des Haupttarifs, auf die sich eine BU-Rente in Prozent bezieht (036 BT_BUEinheitRenteInfo.Auswahlliste):
        /// bei einer Rente die garantierte Jahresrente, bei einem Kapital- oder Risikotarif die Versicherungssumme, sonst die
        /// Beitragssumme; wie die Anfrage sie nennt, mit einem Beitrag als Vorgabe die, die eine Rente, ein Kapital- oder Risikotarif in
        /// derselben Rechnung vor dem Zusatztarif bekommt.
        /// </summary>
        static double Prozentbasis(XDocument dok, XElement produkt, DateTime beginn)
        {
            var haupt = Haupttarif(produkt);
            string art = haupt == null ? null : Tarifwerte.Lies(dok, haupt, produkt, beginn)?.Art;
            string leistungsart = art == "Rente" ? "GarantierteRente" : art == "Kapital" || art == "Risiko" ? "Versicherungssumme" : "Beitragssumme";
            var vsol = haupt?.Elements(Tarif + "VersicherungssummeOderLeistung").FirstOrDefault(v => (string)Kind(v, Tarif + "ArtID") == leistungsart && Kind(v, Tarif + "Wert") != null);
            double wert = (double)(Dezimal(Kind(vsol, Tarif + "Wert")) ?? 0m);
            return art == "Rente" && (string)Kind(vsol, Tarif + "Auszahlungsweise") != "1" ? 12 * wert : wert;
        }

        /// <summary>
        /// Die gesamte Monatsrente eines Haupttarifs als GesamteRente in EUR (Werteinheit 20, Auszahlungsweise 8), die die Drucke
        /// lesen (015 BT_LebenDruck.AufwandsUndLeistungsrechnungBasisRente.cs, .BausteineBT005_A3.cs); nicht, wenn die Anfrage eine mit Wert nennt (eine Vorgabe); eine leere (die von BURente) füllt sie.
        /// </summary>
        static void GesamteRente(XElement ep, double monatsrente)
        {
            var vsol = ep.Elements(Tarif + "VersicherungssummeOderLeistung").FirstOrDefault(v => (string)Kind(v, Tarif + "ArtID") == "GesamteRente");
            string wert = monatsrente.ToString("0.00", Inv);
            if (vsol == null)
                ep.Elements(Tarif + "VersicherungssummeOderLeistung").LastOrDefault()?.AddAfterSelf(new XElement(Tarif + "VersicherungssummeOderLeistung",
                    new XElement(Tarif + "ArtID", Typ("STE_VersicherungssummeOderLeistungBasis"), "GesamteRente"), new XElement(Tarif + "Wert", wert),
                    new XElement(Tarif + "Werteinheit", Typ("ST_Werteinheit"), "20"), new XElement(Tarif + "Auszahlungsweise", Typ("ST_Zahlungsweise"), "8")));
            else if (Kind(vsol, Tarif + "Wert") == null)
                SetzeKind(vsol, Tarif + "Wert", wert, Tarif + "ArtID");
        }

        /// <summary>
        /// Die garantierte Monatsrente eines BU-Tarifs als GarantierteRente in EUR (Werteinheit 20, Auszahlungsweise 8), die
        /// 036 GarantierteRenteMonatlich liest; der Eintrag mit den Höchstwerten des Berufs bekommt sie, sonst ein neuer.
        /// </summary>
        static void BURente(XElement ep, double monatsrente)
        {
            var vsol = ep.Elements(Tarif + "VersicherungssummeOderLeistung").FirstOrDefault(v => (string)Kind(v, Tarif + "ArtID") == "GarantierteRente"
                && (string)Kind(v, Tarif + "Werteinheit") == "20" && (string)Kind(v, Tarif + "Auszahlungsweise") == "8");
            if (vsol == null)
                ep.Elements(Tarif + "VersicherungssummeOderLeistung").Last().AddAfterSelf(vsol = new XElement(Tarif + "VersicherungssummeOderLeistung",
                    new XElement(Tarif + "ArtID", Typ("STE_VersicherungssummeOderLeistungBasis"), "GarantierteRente"),
                    new XElement(Tarif + "Werteinheit", Typ("ST_Werteinheit"), "20"),
                    new XElement(Tarif + "Auszahlungsweise", Typ("ST_Zahlungsweise"), "8")));
            SetzeKind(vsol, Tarif + "Wert", monatsrente.ToString("0.00", Inv), Tarif + "ArtID");
        }

        /// <summary>Rate der Zahlweise aus dem Jahresnettobeitrag (brutto: mit Kosten).</summary>
        static decimal Rate(double jahresNetto, int zahlweise, bool brutto)
        {
            if (zahlweise == 6)
                return Math.Round((decimal)(brutto ? 1.08 * jahresNetto : jahresNetto), 2);
            double jahr = brutto ? 1.08 * jahresNetto + 10 : jahresNetto;
            return Math.Round((decimal)(jahr * (1 + Zuschlag(zahlweise)) / Raten(zahlweise)), 2);
        }

        static double RateZuJahr(double rate, int zahlweise)
        {
            return zahlweise == 6 ? rate : rate * Raten(zahlweise) / (1 + Zuschlag(zahlweise));
        }

        static int Raten(int zahlweise) { return zahlweise == 8 ? 12 : zahlweise == 4 ? 4 : zahlweise == 2 ? 2 : 1; }

        static double Zuschlag(int zahlweise) { return zahlweise == 8 ? 0.05 : zahlweise == 4 ? 0.03 : zahlweise == 2 ? 0.02 : 0; }

        static decimal? BeitragBetrag(XElement e, string artId)
        {
            var b = e.Elements(Tarif + "Beitrag").FirstOrDefault(x => (string)x.Element(Tarif + "ArtID") == artId);
            return b != null ? Dezimal(b.Element(Tarif + "Betrag")) : null;
        }

        /// <summary>Setzt Betrag und Zahlungsweise am Beitrag mit ArtID artId (01 brutto, 02 zu zahlen; legt ihn an, wenn er fehlt).</summary>
        static void SchreibeBeitrag(XElement e, decimal betrag, int zahlweise, string artId = "01")
        {
            var b = e.Elements(Tarif + "Beitrag").FirstOrDefault(x => (string)x.Element(Tarif + "ArtID") == artId);
            if (b == null)
            {
                b = new XElement(Tarif + "Beitrag", new XElement(Tarif + "ArtID", Typ("STE_BeitragBasis"), artId));
                // It carries the term (Dauer) of the request's premium entry without a kind, which the outputs read from it.
                var dauer = e.Elements(Tarif + "Beitrag").Where(x => x.Element(Tarif + "ArtID") == null).Select(x => x.Element(Tarif + "Dauer")).FirstOrDefault(x => x != null);
                if (dauer != null) b.Add(new XElement(dauer));
                var vor = e.Elements().FirstOrDefault(x => x.Name == Tarif + "VersicherungssummeOderLeistung" || x.Name == Tarif + "Sparte" || x.Name == Tarif + "Elementarprodukt" || x.Name.Namespace != Tarif && x.Name.LocalName != "Erweiterung");
                if (vor != null) vor.AddBeforeSelf(b); else e.Add(b);
            }
            SetzeKind(b, Tarif + "Betrag", betrag.ToString("0.00", Inv), Tarif + "ArtID");
            // The premium is read back for the product's payment mode, so the Beitrag carries the one used.
            if (b.Element(Tarif + "Zahlungsweise") == null)
                SetzeKind(b, Tarif + "Zahlungsweise", zahlweise.ToString(Inv), b.Element(Tarif + "Waehrung") != null ? Tarif + "Waehrung" : Tarif + "Betrag")
                    .Add(Typ("ST_Zahlungsweise"));
            else
                b.Element(Tarif + "Zahlungsweise").Value = zahlweise.ToString(Inv);
        }

        /// <summary>
        /// Setzt eine Leistung der erweiterten Arten (Beitragssumme, Rentengarantiefaktor) oder, mit basis, der
        /// BiPRO-Basisarten (GarantierteTodesfallleistung, GarantierteAblaufleistung) am Tarif: den Wert einer
        /// vorhandenen Angabe dieser Art, sonst eine neue hinter den übrigen Leistungen.
        /// </summary>
        static void SchreibeLeistung(XElement ep, string art, decimal wert, bool basis = false)
        {
            var vsol = ep.Elements(Tarif + "VersicherungssummeOderLeistung").FirstOrDefault(v => (string)v.Element(Tarif + "ArtID") == art);
            if (vsol == null)
            {
                vsol = new XElement(Tarif + "VersicherungssummeOderLeistung", new XElement(Tarif + "ArtID", basis ? Typ("STE_VersicherungssummeOderLeistungBasis")
                    : new object[] { new XAttribute(XNamespace.Xmlns + "erwallg", ZendelioAllgemein), new XAttribute(Xsi + "type", "erwallg:STE_VersicherungssummeOderLeistungErweitert") }, art));
                var vor = ep.Elements(Tarif + "VersicherungssummeOderLeistung").LastOrDefault() ?? ep.Elements(Tarif + "FondsPortfolio").LastOrDefault()
                    ?? ep.Elements(Tarif + "Dauer").LastOrDefault() ?? ep.Elements(Tarif + "Beitrag").LastOrDefault();
                if (vor != null) vor.AddAfterSelf(vsol); else ep.AddFirst(vsol);
            }
            SetzeKind(vsol, Tarif + "Wert", wert.ToString(Inv), Tarif + "ArtID");
        }

        static XElement Verlauf(string artId, DateTime beginn, int jahre, decimal betrag, params object[] typ)
        {
            return Verlauf(artId, beginn, jahre, k => betrag, typ);
        }

        /// <summary>
        /// Guthaben eines Ansparprodukts am Ersten jedes Monats ab Beginn über die Dauer des Tarifs bis zu seinem Ablauf (mindestens bis nach der letzten Entnahme): die Beiträge des
        /// Produkts (ArtID 01) zu ihren Terminen (Erhebung Von bis Bis in der Zahlweise, einmalig am Von), verzinst mit
        /// dem Rechnungszins; als Verlauf artId, mit UeberschussSatzTyp szenario, wenn angegeben.
        /// </summary>
        static XElement Guthabenverlauf(string artId, XElement produkt, DateTime beginn, Tarifwerte tarif, string szenario, List<Tuple<DateTime, double>> entnahmen = null)
        {
            var zahlungen = Zahlungen(produkt, beginn, tarif, null, entnahmen);
            if (entnahmen != null)
                zahlungen.AddRange(entnahmen.Select(z => Tuple.Create(z.Item1, -z.Item2)));
            var v = new XElement(Lv + "Verlauf", new XElement(Lv + "ArtID", Typ("STE_LeistungsArtVerlaufEintragBasis"), artId));
            if (szenario != null)
                v.Add(new XElement(Lv + "UeberschussSatzTyp", szenario));
            DateTime ende = entnahmen?.Count > 0 ? entnahmen.Max(z => z.Item1).AddMonths(1) : beginn;
            if (tarif.Ablauf > ende)
                ende = tarif.Ablauf.Value;
            for (int m = 0; m <= tarif.Dauer * 12 || beginn.AddMonths(m) <= ende; m++)
            {
                DateTime termin = beginn.AddMonths(m);
                double guthaben = zahlungen.Where(z => z.Item1 < termin || z.Item1 == termin && z.Item2 >= 0).Sum(z => z.Item2 * Math.Pow(1 / tarif.V, Monate(z.Item1, termin) / 12.0));
                v.Add(new XElement(Lv + "Verlaufseintrag", new XElement(Lv + "Termin", termin.ToString("yyyy-MM-dd", Inv)), new XElement(Lv + "Betrag", guthaben.ToString("0.00", Inv))));
            }
            return v;
        }

        /// <summary>
        /// Die Beiträge des Produkts (ArtID 01) zu ihren Terminen (Erhebung Von bis Bis in der Zahlweise, einmalig am Von), je
        /// betrag oder wie angegeben; mit geplanten Entnahmen nur die vor der ersten Entnahme.
        /// </summary>
        static List<Tuple<DateTime, double>> Zahlungen(XElement produkt, DateTime beginn, Tarifwerte tarif, double? betrag, List<Tuple<DateTime, double>> entnahmen)
        {
            var zahlungen = new List<Tuple<DateTime, double>>();
            DateTime ende = entnahmen?.Count > 0 ? entnahmen.Min(z => z.Item1) : DateTime.MaxValue;
            foreach (var b in produkt.Elements(Tarif + "Beitrag").Where(x => (string)x.Element(Tarif + "ArtID") == "01"))
            {
                int zw = Zahl(b.Element(Tarif + "Zahlungsweise")) ?? 6;
                DateTime von = Datum(Kind(b.Element(Tarif + "Erhebung"), Tarif + "Von")) ?? beginn;
                DateTime bis = Datum(Kind(b.Element(Tarif + "Erhebung"), Tarif + "Bis")) ?? beginn.AddYears(tarif.Dauer);
                for (DateTime t = von; (t < bis || t == von) && t < ende; t = t.AddMonths(12 / Raten(zw)))
                {
                    zahlungen.Add(Tuple.Create(t, betrag ?? (double)(Dezimal(b.Element(Tarif + "Betrag")) ?? 0)));
                    if (zw == 6) break;
                }
            }
            return zahlungen;
        }

        /// <summary>
        /// Die geplanten Entnahmen eines Wertkontos (BAV/Wertkonto/GeplanteEntnahme): am Ersten jedes Monats von Zeitraum Von bis
        /// Bis (ohne Bis bis zum Ende des Tarifs, seinem Ablauf) der Betrag, sonst Prozent des Bruttomonatseinkommens der versicherten Person,
        /// fortgeschrieben mit ihrer Gehaltsentwicklung in % je vollem Jahr ab Beginn bis zum Von.
        /// </summary>
        static List<Tuple<DateTime, double>> Entnahmen(XDocument dok, XElement ep, XElement produkt, DateTime beginn, Tarifwerte tarif)
        {
            string id = (string)ep.Element(Lv + "VersichertePerson")?.Element(Pa + "PartnerID");
            var person = dok.Descendants().FirstOrDefault(p => p.Element(Pa + "Geburtsdatum") != null && (id == null || (string)p.Element(Pa + "PartnerID") == id));
            double gehalt = (double)(Dezimal(person?.Descendants(Pa + "Bruttomonatseinkommen").FirstOrDefault()) ?? 0);
            double entwicklung = (double)(Dezimal(person?.Descendants().FirstOrDefault(e => e.Name.LocalName == "Gehaltsentwicklung")) ?? 0);
            var entnahmen = new List<Tuple<DateTime, double>>();
            foreach (var g in produkt.Descendants().Where(e => e.Name.LocalName == "GeplanteEntnahme"))
            {
                Func<string, XElement> feld = n => g.Elements().FirstOrDefault(e => e.Name.LocalName == n);
                DateTime? von = Datum(Kind(feld("Zeitraum"), Tarif + "Von"));
                if (von == null)
                    continue;
                DateTime bis = Datum(Kind(feld("Zeitraum"), Tarif + "Bis")) ?? Datum(Kind(ep, Tarif + "Ablauf")) ?? Datum(Kind(produkt, Tarif + "Ablauf")) ?? beginn.AddYears(tarif.Dauer);
                double betrag = (double)(Dezimal(feld("Betrag")) ?? 0);
                if (betrag <= 0)
                    betrag = (double)(Dezimal(feld("Prozent")) ?? 0) / 100 * gehalt * Math.Pow(1 + entwicklung / 100, Monate(beginn, von.Value) / 12);
                for (DateTime t = von.Value; t < bis || t == von; t = t.AddMonths(1))
                    entnahmen.Add(Tuple.Create(t, Math.Round(betrag, 2)));
            }
            return entnahmen;
        }

        /// <summary>Der Haupttarif eines Produkts (lv:IstHauptversicherung).</summary>
        static XElement Haupttarif(XElement produkt) { return produkt.Elements(Tarif + "Elementarprodukt").FirstOrDefault(e => e.Element(Lv + "IstHauptversicherung")?.Value == "true"); }

        /// <summary>Volle Monate von a bis b.</summary>
        static int Monate(DateTime a, DateTime b) { return (b.Year - a.Year) * 12 + b.Month - a.Month; }

        /// <summary>Der Verlauf v mit UeberschussSatzTyp szenario nach seiner ArtID (ohne szenario unverändert).</summary>
        static XElement Szenario(XElement v, string szenario)
        {
            if (szenario != null)
                v.Element(Lv + "ArtID").AddAfterSelf(new XElement(Lv + "UeberschussSatzTyp", szenario));
            return v;
        }

        /// <summary>Ein Verlauf mit einem Eintrag je Jahr k ab Beginn, Betrag betrag(k).</summary>
        static XElement Verlauf(string artId, DateTime beginn, int jahre, Func<int, decimal> betrag, params object[] typ)
        {
            var v = new XElement(Lv + "Verlauf", new XElement(Lv + "ArtID", typ.Length > 0 ? typ : Typ("STE_LeistungsArtVerlaufEintragBasis"), artId));
            for (int k = 0; k < jahre; k++)
                v.Add(new XElement(Lv + "Verlaufseintrag", new XElement(Lv + "Termin", beginn.AddYears(k).ToString("yyyy-MM-dd", Inv)), new XElement(Lv + "Betrag", betrag(k).ToString("0.00", Inv))));
            return v;
        }

        /// <summary>Setzt den Text des Kindelements (legt es hinter dem Element nach an, wenn es fehlt).</summary>
        static XElement SetzeKind(XElement e, XName name, string wert, XName nach)
        {
            var k = e.Element(name);
            if (k == null)
            {
                k = new XElement(name);
                var n = e.Element(nach);
                if (n != null) n.AddAfterSelf(k); else e.Add(k);
            }
            k.Value = wert;
            return k;
        }

        /// <summary>xsi:type eines BiPRO-Datentyps, mit eigener Präfixbindung.</summary>
        static object[] Typ(string datentyp)
        {
            return new object[] { new XAttribute(XNamespace.Xmlns + "vdt", Dt), new XAttribute(Xsi + "type", "vdt:" + datentyp) };
        }

        static XElement Kind(XElement e, XName name) { return e?.Element(name); }

        static DateTime? Datum(XElement e)
        {
            DateTime d;
            string s = e?.Value;
            if (string.IsNullOrWhiteSpace(s) || !DateTime.TryParse(s.Length >= 10 ? s.Substring(0, 10) : s, Inv, DateTimeStyles.None, out d))
                return null;
            return d;
        }

        static int? Zahl(XElement e)
        {
            int z;
            return e != null && int.TryParse(e.Value.Trim(), NumberStyles.Integer, Inv, out z) ? z : (int?)null;
        }

        static decimal? Dezimal(XElement e)
        {
            decimal d;
            return e != null && decimal.TryParse(e.Value.Trim(), NumberStyles.Number, Inv, out d) ? d : (decimal?)null;
        }
    }
}
