/*
 * Computes, for one person and each year of a range, the taxable income, the income or wage tax,
 * the solidarity surcharge and the church tax, and writes them into the yearly entries of a
 * BT_NettoVerlauf, either in annual (Jaehrlich_1) or monthly (Monatlich_8) mode. CalcSteuer first
 * checks the person's tax data and may return a message, or null with nothing computed, before any
 * entry is touched. It then collects allowance-pension data from the products listed in the
 * history via TAA. For each year it either delegates to CalcSteuerAusSteuersatz, or reduces the
 * gross income by allowances and lump sums, compares variants with allowance-pension contributions
 * and child allowance, and derives surcharge and church tax from the chosen base. In annual mode
 * the church tax is fed back as a deduction and the year is recomputed until it settles, and some
 * results (zvE, monthly gross, church tax rates) are also written back onto the person objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Partner;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.SteuerRechner
{
    public partial class BT_SteuerRechner : BT_Basis
    {

        /// <summary>
        /// Berechnung des steuerpflichtigen Einkommens und der Einkommenssteuer und des Soli in € jährlich / monatlich (Zahlungsweise gibt monatlich vor)
        /// <para>Umfasst nur Basis-Rente / Riester-Produkte</para>
        /// </summary>
        internal IBT_Meldung CalcSteuer(string partnerID, BT_NettoVerlauf nettoVerlauf, int monat, int startJahr, int endJahr, BT_ST_Zahlungsweise zw)
        {
            // The cast yields null for a partner that is not a BT_Person, which is then rejected
            // by the check below.
            BT_Person partnerObj = Daten.GetPartner(partnerID) as BT_Person;
            // The related person (spouse or partner) may be null; it feeds splitting income, joint
            // child count, the second employee allowance and the church tax split.
            BT_Person otherObj = GetPartnerZurPerson(partnerObj);
            if (partnerObj == null)
                throw GetFehler("interner Fehler: CalcSteuer benötigt gültige BiPRO-Person");

            // Only the two modes in the case labels run the calculation; every other payment mode
            // falls through to the exception at the end.
            switch (zw)
            {
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                case BT_ST_Zahlungsweise.Monatlich_8:
                    {
                        // Without any income entry the person can only be processed through one of
                        // the two approximations (by tax rate or by given zvE).
                        if (partnerObj.Einkommen.Any() == false && !partnerObj.NaeherungsrechnungDurchSteuersatz() && !partnerObj.NaeherungsrechnungDurchZve())
                            throw GetFehler("interner Fehler: CalcSteuer benötigt gültiges BiPRO-Einkommen");
                        // Pflich-Check überspringen wenn beliebiges PART. Produkt gefunden werden konnte
                        // oder der Steuerpflichtige nicht als Netto-Gehalt erfasst wurde
                        if (!(nettoVerlauf.ProduktID.Any() && partnerObj.NaeherungsrechnungDurchSteuersatz()))
                        {
                            // When no income is recorded other than as net (Netto_1) and no zvE is
                            // given, the method returns null without writing any year entry; this
                            // check is skipped only when the history lists products and the
                            // tax-rate approximation is active.
                            if (!partnerObj.Einkommen.Any(einkObj => einkObj.NettoBerechnungsArt != BT_ST_NaeherungErfassung.Netto_1) && !partnerObj.NaeherungsrechnungDurchZve())
                                return null;
                        }

                        if (zw == BT_ST_Zahlungsweise.Jaehrlich_1)
                        {
                            // Annual income tax needs either an assessment table
                            // (Grundtabelle/Splittingtabelle) or the tax-rate approximation,
                            // because the per-year loop reads one of the two.
                            if (partnerObj.Einkommenssteuer == null || !((partnerObj.Einkommenssteuer.Veranlagung != null) || (partnerObj.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz == true)))
                                throw GetFehler("interner Fehler: CalcSteuer benötigt gültige BiPRO-Veranlagung (Grundtabelle / Splittingtabelle)");

                            // Alleinerziehend: 'Grundtabelle' - keine Kombination mit 'Splittingtabelle'
                            if (partnerObj.Haushalt != null && partnerObj.Haushalt.Haushaltsart == BT_EnumHaushaltsartBasis.Alleinerziehend_03)
                            {
                                // A single-parent household may only be assessed with the basic
                                // table; combined with splitting this is treated as an internal
                                // error.
                                if (partnerObj.Einkommenssteuer.Veranlagung == BT_ST_Veranlagung.Splittingtabelle)
                                    throw GetFehler("interner Fehler: SteuerRechner.CalcSteuer(..) erlaubt keine Kombination 'Alleinerziehend' und 'Splittingtabelle'");
                            }
                        }

                        if (zw == BT_ST_Zahlungsweise.Monatlich_8)
                        {
                            // Monthly wage tax is driven entirely by the tax class, so a missing
                            // class stops the calculation here.
                            if (partnerObj.Einkommenssteuer == null || partnerObj.Einkommenssteuer.Lohnsteuerklasse == null)
                                throw GetFehler("interner Fehler: Calc Steuer benötigt gültige BiPRO-Lohnsteuerklasse (I - VI)");

                            // A non-null message from the class check (which also sees the related
                            // person) is returned as the result and no year is computed.
                            IBT_Meldung m = LohnsteuerklasseErlaubt(partnerObj, otherObj);
                            if (m != null)
                                return m;
                        }

                        // Products, allowance data and eligibility flag are gathered once before
                        // the year loop and stay the same for every year.
                        List<BT_Produkt> produktList = new List<BT_Produkt>();
                        BT_ZulagenDaten zulagenDaten = null;
                        BT_ST_Foerderungsberechtigung? partnerMaxFF32_39 = null;

                        // Without TAA the product list stays empty, so zulagenDaten and
                        // partnerMaxFF32_39 keep their null defaults.
                        if (TAA != null)
                        {
                            foreach (String nettoVerlaufPerson in nettoVerlauf.ProduktID)
                            {
                                BT_Produkt produkt = TAA.GetProdukt(nettoVerlaufPerson) as BT_Produkt;
                                if (produkt != null)
                                    produktList.Add(produkt);
                            }
                        }

                        // Every BT_ZulagenRente among the elementary products overwrites
                        // zulagenDaten, so the last one found is what later reaches InElternzeit.
                        foreach (BT_Produkt produkt in produktList)
                        {
                            foreach (BT_Elementarprodukt elementarProdukt in produkt.Elementarprodukt)
                            {
                                BT_ZulagenRente zulagen = elementarProdukt as BT_ZulagenRente;
                                if (zulagen != null)
                                {
                                    zulagenDaten = zulagen.ZulagenDaten;
                                    if (zulagenDaten != null)
                                    {
                                        // Once any allowance product marks the partner as only
                                        // indirectly eligible, the flag is set to Grundzulage_1
                                        // and never reset; it changes the contribution cap and how
                                        // contributions are capped below.
                                        if (zulagenDaten.PartnerIstUnmittelbarFoerderberechtigt == false)
                                            partnerMaxFF32_39 = BT_ST_Foerderungsberechtigung.Grundzulage_1;
                                    }
                                }
                            }
                        }

                        // Both ends are inclusive; with startJahr greater than endJahr no entry is
                        // written and null is returned.
                        for (int jahr = startJahr; jahr <= endJahr; ++jahr)
                        {
                            // Reuses the entry of this mode and year if present, otherwise creates
                            // it, so repeated calls overwrite the same entry.
                            BT_Verlaufseintrag verlaufsEintrag = nettoVerlauf.GetVerlaufseintrag(zw, jahr) ?? nettoVerlauf.NeuerVerlaufseintrag(zw, jahr);

                            // Spezialfall ..SteuerSatz : keine Berechnung nötig

                            if (partnerObj.Einkommenssteuer.NaeherungsrechnungDurchSteuersatz == true)
                                CalcSteuerAusSteuersatz(partnerObj, otherObj, verlaufsEintrag);
                            else
                            {
                                decimal zveKunde;
                                // Share of the person's own income in the combined splitting
                                // income; it stays 1 unless splitting with a related person and
                                // positive combined income, and it divides the church tax when the
                                // two rates differ.
                                decimal partnerAufwandsAnteil = 1;

                                decimal sonderAusgabenPauscheKunde = 0;
                                // Set for annual splitting or monthly class III and only passed on
                                // to the solidarity surcharge calculation.
                                bool stKlasseV = false;
                                if (zw == BT_ST_Zahlungsweise.Jaehrlich_1 && partnerObj.Einkommenssteuer.Veranlagung == BT_ST_Veranlagung.Splittingtabelle)
                                {
                                    stKlasseV = true;
                                }
                                else if (zw == BT_ST_Zahlungsweise.Monatlich_8 && partnerObj.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.III)
                                {
                                    stKlasseV = true;
                                }

                                // die Kinderanzahl gilt monatlich ..
                                decimal anzSteuerlicheKinder = GetAnzahlSteuerlicherKinderZuPerson(new DateTime(jahr, monat, 1), partnerObj.PartnerID, false, false);

                                // Under annual splitting the children of both persons are counted
                                // together, since the combined income is taxed.
                                if (stKlasseV && otherObj != null && zw == BT_ST_Zahlungsweise.Jaehrlich_1)
                                    anzSteuerlicheKinder += GetAnzahlSteuerlicherKinderZuPerson(new DateTime(jahr, monat, 1), otherObj.PartnerID, false, false);

                                // With a given zvE the gross-to-zvE derivation below is skipped
                                // entirely; only the Basisrente contribution is deducted.
                                if (partnerObj.NaeherungsrechnungDurchZve()) /// Schritt (2)
                                {
                                    zveKunde = partnerObj.Einkommenssteuer.ZuVersteuerndesEinkommen ?? 0;

                                    decimal aufwandsPauschbetrag = verlaufsEintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.BasisRente);
                                    // Example: given zvE 40000 and Basisrente contribution 3000
                                    // gives 37000; a contribution of 45000 gives 0, so the result
                                    // never goes negative.
                                    if (zveKunde > aufwandsPauschbetrag)
                                        zveKunde -= aufwandsPauschbetrag;
                                    else zveKunde = 0;

                                    // Here the gross shown in the history is the given zvE after
                                    // the Basisrente deduction.
                                    verlaufsEintrag.SetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.SteuerBrutto, zveKunde);
                                }
                                else
                                {
                                    // Schritt (1)
                                    zveKunde = BT_DMErweiterungenAnalysePartnerDaten.CalcSteuerPflichtig(partnerObj, zw, jahr, nettoVerlauf, TAA) * BT_DatenAllgemein.IntZahlweise(zw);

                                    // monatliches steuerlich relevantes Bruttogehalt der ersten Abschätzung setzen
                                    if (BT_DMErweiterungen.GetSteuerBruttoMtlVorgabeArt(partnerObj) != BT_ST_NaeherungErfassung.Netto_1 && jahr == startJahr && !nettoVerlauf.ProduktID.Any())
                                        BT_DMErweiterungen.SetSteuerBruttoMtl(partnerObj, jahr, Math.Round(zveKunde / 12, 2));

                                    // From here zveKunde is handled as an annual amount in both
                                    // modes (it is divided by 12 for the monthly gross and the
                                    // monthly wage tax); extra income is added only in annual
                                    // mode.
                                    if (zw == BT_ST_Zahlungsweise.Jaehrlich_1)
                                    {
                                        decimal? zusatzeinkuenfte = partnerObj.GetZusatzEinkuenfteJahr(jahr);
                                        if (zusatzeinkuenfte != null)
                                            zveKunde += (decimal)zusatzeinkuenfte;
                                    }

                                    if (zw == BT_ST_Zahlungsweise.Jaehrlich_1 && partnerObj.Einkommenssteuer.Veranlagung == BT_ST_Veranlagung.Splittingtabelle && otherObj != null)
                                    {
                                        // The related person's taxable income is derived the same
                                        // way and annualised with the same factor.
                                        decimal zvePartner = BT_DMErweiterungenAnalysePartnerDaten.CalcSteuerPflichtig(otherObj, zw, jahr, nettoVerlauf, TAA) * BT_DatenAllgemein.IntZahlweise(zw);
                                        decimal? zusatzeinkuenfteOther = otherObj.GetZusatzEinkuenfteJahr(jahr);
                                        if (zusatzeinkuenfteOther != null)
                                            zvePartner += (decimal)zusatzeinkuenfteOther;

                                        // Example: own 40000 and partner 20000 give a share of
                                        // 40000 / 60000 = 2/3; if the sum is zero or negative the
                                        // share stays 1.
                                        if (zveKunde + zvePartner > 0)
                                            partnerAufwandsAnteil = zveKunde / (zveKunde + zvePartner);

                                        // Splittingtabelle: gemeinsames Einkommen
                                        zveKunde += zvePartner;
                                    }

                                    // The recorded gross is taken before any allowance, lump sum
                                    // or provision deduction and, under splitting, already
                                    // includes both persons.
                                    verlaufsEintrag.SetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.SteuerBrutto, zveKunde);

                                    // The allowance may push the value below zero; it is clamped
                                    // to 0 only later, when the zvE is floored in the loop.
                                    if (partnerObj.Einkommenssteuer != null && partnerObj.Einkommenssteuer.Freibetrag != null)
                                        zveKunde = zveKunde - (decimal)partnerObj.Einkommenssteuer.Freibetrag;

                                    // AN Pauschbetrag
                                    if ((partnerObj.IstAngestellt() || partnerObj.IstBeamter()) && !BT_DMErweiterungen.IstMiniJob(partnerObj, jahr, nettoVerlauf, TAA))
                                    {
                                        // In monthly mode tax class VI gets no employee lump sum;
                                        // employees in a mini job get none in either mode.
                                        if ((zw == BT_ST_Zahlungsweise.Jaehrlich_1) || (partnerObj.Einkommenssteuer.Lohnsteuerklasse != BT_ST_Lohnsteuerklasse.VI))
                                            zveKunde -= BT_Steuergroessen.AnPauschBetragAnno(partnerObj, monat, jahr, zw);
                                    }

                                    if (zw == BT_ST_Zahlungsweise.Jaehrlich_1 && otherObj != null)
                                    {
                                        // AN Pauschbetrag für Splittingtabelle
                                        if (otherObj.IstAngestellt() || otherObj.IstBeamter())
                                        {
                                            // The related person's employee lump sum is deducted
                                            // only under splitting, because only then is their
                                            // income part of the combined sum.
                                            if (partnerObj.Einkommenssteuer.Veranlagung == BT_ST_Veranlagung.Splittingtabelle)
                                            {
                                                // Mini-Jobs enthalten in Gesamteinkommen -> kein AN Pauschbetrag
                                                if (!BT_DMErweiterungen.IstMiniJob(otherObj, jahr, nettoVerlauf, TAA))
                                                    zveKunde -= BT_Steuergroessen.AnPauschBetragAnno(otherObj, monat, jahr, BT_ST_Zahlungsweise.Jaehrlich_1);
                                            }
                                        }
                                    }

                                    // Annual mode looks the special-expense lump sum up by
                                    // assessment table, monthly mode by tax class.
                                    if (zw == BT_ST_Zahlungsweise.Jaehrlich_1) // Einkommenssteuer
                                        sonderAusgabenPauscheKunde = BT_Steuergroessen.SonderausgabenPauschbetragAnno(null, partnerObj.Einkommenssteuer.Veranlagung, jahr);
                                    else
                                        sonderAusgabenPauscheKunde = BT_Steuergroessen.SonderausgabenPauschbetragAnno(partnerObj.Einkommenssteuer.Lohnsteuerklasse, null, jahr);
                                    // The lump sum is kept in sonderAusgabenPauscheKunde because
                                    // the loop swaps it for the church tax once that is larger.
                                    zveKunde -= sonderAusgabenPauscheKunde;

                                    // "Entlastungsbetrag für Alleinerziehende" 
                                    zveKunde -= BT_Steuergroessen.HaushaltsFreibetragAnno(partnerObj, anzSteuerlicheKinder, jahr, zw);

                                    if (zw == BT_ST_Zahlungsweise.Jaehrlich_1)
                                    {
                                        decimal vorsorgeAufwand;
                                        // Vorsorgeaufwendungen als Sonderausgaben
                                        vorsorgeAufwand = CalcVorsorgeAufwendung(partnerObj, otherObj, nettoVerlauf, verlaufsEintrag, new DateTime(jahr, monat, 1));
                                        // The provision expenses are recorded in the history
                                        // before being deducted, so the entry shows them even if
                                        // the zvE reaches zero.
                                        verlaufsEintrag.SetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.Vorsorgeaufwendung, vorsorgeAufwand);
                                        zveKunde -= vorsorgeAufwand;
                                    }
                                    else if (zw == BT_ST_Zahlungsweise.Monatlich_8)
                                    {
                                        bool opIstEhegatteBzwLebenspartner = false;
                                        BT_Person opPerson = EhegatteBzwLebenspartner;
                                        // The flag is true only when the stored spouse/partner is
                                        // this very person, and it alters the monthly provision
                                        // lump sum.
                                        if (opPerson != null && opPerson.PartnerID == partnerID)
                                            opIstEhegatteBzwLebenspartner = true;

                                        zveKunde -= vorsorgePauschaleAnno(partnerObj, verlaufsEintrag, monat, opIstEhegatteBzwLebenspartner);
                                    }
                                }

                                // beitrag stays 0 in monthly mode, so the favourability check with
                                // allowance contributions runs only for annual income tax.
                                decimal beitrag = 0;
                                decimal kgZulKunde = 0, kgZulPartner = 0;
                                decimal summeZulagen = 0;
                                if (zw == BT_ST_Zahlungsweise.Jaehrlich_1) // Einkommenssteuer
                                {
                                    // The cap depends on the entry's year, or the current year
                                    // when the entry has none, and on the eligibility flag.
                                    decimal zulageMax = BT_ZulagenGroessen.GesBeitragFuerMaxSteuer(verlaufsEintrag.Jahr ?? DateTime.Today.Year, BT_ST_Zahlungsweise.Jaehrlich_1, partnerMaxFF32_39);
                                    kgZulKunde = verlaufsEintrag.GrundUndKinderZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1);
                                    kgZulPartner = verlaufsEintrag.GrundUndKinderZulagePartner(BT_ST_Zahlungsweise.Jaehrlich_1);

                                    // For an indirectly eligible partner (unless InElternzeit
                                    // reports true for the year), contributions plus allowances of
                                    // both persons share one cap.
                                    if (partnerMaxFF32_39 == BT_ST_Foerderungsberechtigung.Grundzulage_1 && !BT_ZulagenRechner.InElternzeit(jahr, otherObj, PartnerListe, zulagenDaten))
                                    {
                                        if (kgZulKunde > 0)
                                            beitrag = verlaufsEintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.ZulagenRente) + kgZulKunde;

                                        if (kgZulPartner > 0)
                                            beitrag += verlaufsEintrag.VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung.ZulagenRente) + kgZulPartner;

                                        // Example with a cap of 2100: own 1800 + 175 and partner
                                        // 300 + 175 give min(2450, 2100) = 2100 here, while the
                                        // separate capping below would give 1975 + 475 = 2450.
                                        beitrag = Math.Min(beitrag, zulageMax);
                                    }
                                    else
                                    {
                                        // Each side counts only if it receives allowances, and
                                        // each side is capped on its own.
                                        if (kgZulKunde > 0)
                                            beitrag = Math.Min(verlaufsEintrag.VersorgungsBeitragAnnoKunde(BT_ST_RechtlicheGestaltung.ZulagenRente) + kgZulKunde, zulageMax);

                                        if (kgZulPartner > 0)
                                            beitrag += Math.Min(verlaufsEintrag.VersorgungsBeitragAnnoPartner(BT_ST_RechtlicheGestaltung.ZulagenRente) + kgZulPartner, zulageMax);
                                    }
                                }

                                // Ausschliessender Verlauf
                                List<decimal> steuerVerlauf = new List<decimal>() { 0 };

                                // The income after deductions is fixed for the year; each pass
                                // only varies the church tax deducted from it.
                                decimal steuerpflichtigesEinkommen = zveKunde;
                                bool runIteration;
                                // Each pass uses the church tax of the previous pass, starting
                                // from the 0 already in the list.
                                do
                                {
                                    // If the last church tax exceeds the special-expense lump sum,
                                    // it replaces the lump sum: income 50000, lump sum 36, church
                                    // tax 500 gives 50000 - 500 + 36 = 49536.
                                    decimal zuVerSteuernd = steuerpflichtigesEinkommen;

                                    // mit sonderAusgabenPauscheKunde (Form gem. BMF-Schreiben)
                                    if (steuerVerlauf.Last() > sonderAusgabenPauscheKunde)
                                        zuVerSteuernd = Math.Max(0, steuerpflichtigesEinkommen - steuerVerlauf.Last() + sonderAusgabenPauscheKunde);

                                    // Floor schneidet alles nach dem Komma ab ..
                                    zveKunde = Math.Max(0, Math.Floor(zuVerSteuernd));

                                    // Recorded first as the plain zvE; the favourability checks
                                    // below may overwrite it with a variant's zvE.
                                    verlaufsEintrag.SetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen, zveKunde);

                                    // um Zyklen bei der Iteration zu verhindern setzen wir das steuerpflichtige Einkommen wenn im Start kein Zulagen-Beitrag berücksichtigt wird
                                    if (jahr == partnerObj.Einkommenssteuer.SteuerTermin().Year && beitrag == 0 && !partnerObj.NaeherungsrechnungDurchZve())
                                        partnerObj.Einkommenssteuer.ZuVersteuerndesEinkommen = zveKunde;

                                    // Cleared every pass; only a church tax that has not yet
                                    // settled sets it again.
                                    runIteration = false;
                                    if (zw == BT_ST_Zahlungsweise.Jaehrlich_1)
                                        verlaufsEintrag.Steuer = BT_Steuergroessen.Steuer(zveKunde, jahr, partnerObj.Einkommenssteuer.Veranlagung, null, null);
                                    else // Zahlweise==5
                                    {
                                        // Classes V and VI pass the annual zvE to Lohnsteuer5Und6,
                                        // while the other classes pass the monthly zvE together
                                        // with the tax class factor.
                                        if (partnerObj.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.V || partnerObj.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.VI)
                                            verlaufsEintrag.Steuer = BT_Steuergroessen.Lohnsteuer5Und6(zveKunde, jahr);
                                        else
                                            verlaufsEintrag.Steuer = BT_Steuergroessen.Steuer(zveKunde / 12, jahr, null, partnerObj.Einkommenssteuer.Lohnsteuerklasse, partnerObj.Einkommenssteuer.LohnsteuerFaktor);
                                    }


                                    // Günstiger Prüfung
                                    decimal? steuerGuenstiger = null, zuVerSteuernR12g = null, kindergeldKunde = null;
                                    decimal steuerMin;
                                    // The variant with the contribution deducted gets the state
                                    // allowances added back to its tax, so it can be compared
                                    // directly with the plain tax.
                                    if (beitrag > 0)
                                    {
                                        zuVerSteuernR12g = Math.Max(0, Math.Floor(zuVerSteuernd - beitrag));

                                        steuerGuenstiger = BT_Steuergroessen.Steuer((decimal)zuVerSteuernR12g, jahr, partnerObj.Einkommenssteuer.Veranlagung, null, null);

                                        decimal summeZulagenZuEinkommen = kgZulKunde + kgZulPartner;
                                        steuerGuenstiger += summeZulagenZuEinkommen;
                                    }

                                    // steuerMin is the base for surcharge and church tax and
                                    // defaults to the tax just computed.
                                    steuerMin = (decimal)verlaufsEintrag.Steuer;
                                    decimal? steuerAlternativ = null, zuVerSteuernAltN = null;

                                    // Anstehendes Kindergeld abziehen
                                    if (anzSteuerlicheKinder > 0 && partnerObj.Einkommenssteuer.NaeherungsrechnungDurchZVE != true)
                                    {
                                        // The child allowance comes from the tax class and year;
                                        // fractional child counts pass into it unchanged.
                                        zuVerSteuernAltN = Math.Max(0, zveKunde - BT_Steuergroessen.KinderFreiBetragAnno(partnerObj.Einkommenssteuer.Lohnsteuerklasse, jahr, anzSteuerlicheKinder, zw));
                                        if (zw == BT_ST_Zahlungsweise.Jaehrlich_1)
                                        {
                                            steuerMin = BT_Steuergroessen.Steuer((decimal)zuVerSteuernAltN, jahr, partnerObj.Einkommenssteuer.Veranlagung, null, null);
                                            // Child benefit is counted per whole child (the count
                                            // is floored) and annualised from the monthly amount
                                            // times 12.
                                            kindergeldKunde = BT_Steuergroessen.Kindergeld((int)Math.Floor(anzSteuerlicheKinder), jahr, BT_ST_Zahlungsweise.Monatlich_8) * 12;
                                            // Tax with child allowance plus child benefit added
                                            // back makes it comparable to the tax without
                                            // allowance; e.g. 7200 + 3000 = 10200 against 10000
                                            // keeps 10000, yet steuerMin stays 7200.
                                            steuerAlternativ = steuerMin + (decimal)kindergeldKunde;
                                            if (steuerGuenstiger != null)
                                            {
                                                // Combined variant: both child allowance and
                                                // allowance-pension contribution deducted, with
                                                // child benefit and allowances added back to its
                                                // tax.
                                                decimal zuVerSteuernR12gAltN = Math.Max(0, Math.Floor((decimal)zuVerSteuernAltN - beitrag));
                                                decimal steuerGuenstigerAlt = BT_Steuergroessen.Steuer(zuVerSteuernR12gAltN, jahr, partnerObj.Einkommenssteuer.Veranlagung, null, null);
                                                summeZulagen = (decimal)kindergeldKunde + kgZulKunde + kgZulPartner;
                                                steuerGuenstigerAlt += summeZulagen;

                                                // The combined variant wins only if strictly below
                                                // all three others; on ties the later branches
                                                // decide, and if none is lower the plain tax stays.
                                                if (steuerGuenstigerAlt < verlaufsEintrag.Steuer && steuerGuenstigerAlt < steuerGuenstiger && steuerGuenstigerAlt < steuerAlternativ)
                                                {
                                                    verlaufsEintrag.Steuer = steuerGuenstigerAlt;
                                                    // Removing child benefit again leaves the combined
                                                    // tax plus allowances as the base for surcharge and
                                                    // church tax.
                                                    steuerMin = steuerGuenstigerAlt - (decimal)kindergeldKunde;
                                                    verlaufsEintrag.SetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen, zuVerSteuernR12gAltN);
                                                }
                                                else if (steuerAlternativ < verlaufsEintrag.Steuer && steuerAlternativ < steuerGuenstiger)
                                                {
                                                    // steuerMin keeps the tax with child allowance
                                                    // computed above.
                                                    verlaufsEintrag.Steuer = steuerAlternativ;
                                                    verlaufsEintrag.SetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen, (decimal)zuVerSteuernAltN);
                                                }
                                                else if (steuerGuenstiger < verlaufsEintrag.Steuer)
                                                {
                                                    // keine Besonderheit der Gunsteer-Variante !
                                                    verlaufsEintrag.Steuer = steuerGuenstiger;
                                                    // Even when the contribution-only variant wins, the
                                                    // base is the lower child-allowance variant minus
                                                    // child benefit.
                                                    steuerMin = Math.Min((decimal)steuerAlternativ, steuerGuenstigerAlt) - (decimal)kindergeldKunde;
                                                    verlaufsEintrag.SetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen, zuVerSteuernR12g ?? 0);
                                                }
                                            }
                                            else
                                            {
                                                // Without contributions only the child-allowance
                                                // variant competes with the plain tax.
                                                if (steuerAlternativ < verlaufsEintrag.Steuer)
                                                {
                                                    verlaufsEintrag.Steuer = steuerAlternativ;
                                                    verlaufsEintrag.SetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen, (decimal)zuVerSteuernAltN);
                                                }
                                            }
                                        }
                                        else if (zw == BT_ST_Zahlungsweise.Monatlich_8)
                                        {
                                            // Monthly mode compares nothing: classes V and VI use
                                            // the plain tax as base, the others the monthly tax on
                                            // the zvE reduced by child allowance, while the
                                            // entry's tax itself is unchanged.
                                            if (partnerObj.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.V || partnerObj.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.VI)
                                                steuerMin = (decimal)verlaufsEintrag.Steuer;
                                            else
                                                steuerMin = BT_Steuergroessen.Steuer(((decimal)zuVerSteuernAltN / 12), jahr, null, partnerObj.Einkommenssteuer.Lohnsteuerklasse, partnerObj.Einkommenssteuer.LohnsteuerFaktor);
                                        }

                                        // Recorded only when children are counted.
                                        verlaufsEintrag.SetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.SteuerMitKinderfreibetrag, steuerMin);
                                    }
                                    else if (steuerGuenstiger != null)
                                    {
                                        // With contributions but no children, the contribution
                                        // variant replaces the plain tax only when strictly lower,
                                        // and its value including allowances becomes the base.
                                        if (steuerGuenstiger < verlaufsEintrag.Steuer)
                                        {
                                            verlaufsEintrag.Steuer = steuerGuenstiger;
                                            steuerMin = (decimal)steuerGuenstiger;
                                            verlaufsEintrag.SetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen, (decimal)zuVerSteuernR12g);
                                        }
                                    }

                                    // The surcharge is derived from steuerMin, not necessarily
                                    // from the tax stored in the entry.
                                    verlaufsEintrag.Solidaritaetszuschlag = BT_Steuergroessen.Soli(steuerMin, stKlasseV, zw);

                                    // OPs ohne Kirchensteuer-Angabe -> NULL;
                                    if ((partnerObj.Einkommenssteuer.Kirchensteuer != null && partnerObj.Einkommenssteuer.Kirchensteuer.Kirchensteuer != null) ||
                                        (otherObj != null && otherObj.Einkommenssteuer != null && otherObj.Einkommenssteuer.Kirchensteuer != null && otherObj.Einkommenssteuer.Kirchensteuer.Kirchensteuer != null))
                                    {
                                        // A person without church tax keeps rate 0; with equal
                                        // rates (including both 0) the single-rate formula below
                                        // applies.
                                        decimal opKirchensteuerSatz = 0;
                                        decimal dpKirchensteuerSatz = 0;

                                        if (partnerObj.Einkommenssteuer.Kirchensteuer != null && partnerObj.Einkommenssteuer.Kirchensteuer.Kirchensteuer == true)
                                        {
                                            // The looked-up rate is also stored on the person's
                                            // church tax data.
                                            opKirchensteuerSatz = BT_Steuergroessen.KirchenSteuersatz(partnerObj);
                                            partnerObj.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz = opKirchensteuerSatz;
                                        }

                                        if (otherObj != null && otherObj.Einkommenssteuer != null && otherObj.Einkommenssteuer.Kirchensteuer != null &&
                                            otherObj.Einkommenssteuer.Kirchensteuer.Kirchensteuer == true)
                                        {
                                            dpKirchensteuerSatz = BT_Steuergroessen.KirchenSteuersatz(otherObj);
                                            otherObj.Einkommenssteuer.Kirchensteuer.Kirchensteuersatz = dpKirchensteuerSatz;
                                        }

                                        if (opKirchensteuerSatz == dpKirchensteuerSatz)
                                        {
                                            // Rates are percentages: steuerMin 9000 at rate 9
                                            // gives 810.00.
                                            verlaufsEintrag.Kirchensteuer = Math.Round(steuerMin * opKirchensteuerSatz / 100, 2);
                                        }
                                        else
                                        {
                                            // Example: steuerMin 9000, share 2/3, rates 9 and 0
                                            // give 540.00 + 0.00 = 540.00.
                                            decimal opBeitrag = Math.Round(steuerMin * partnerAufwandsAnteil * opKirchensteuerSatz / 100, 2);
                                            decimal dpBeitrag = Math.Round(steuerMin * (1 - partnerAufwandsAnteil) * dpKirchensteuerSatz / 100, 2);

                                            verlaufsEintrag.Kirchensteuer = opBeitrag + dpBeitrag;
                                        }

                                        // Only annual mode with derived income iterates; monthly
                                        // mode and the given-zvE approximation run a single pass.
                                        if (zw == BT_ST_Zahlungsweise.Jaehrlich_1 && !partnerObj.NaeherungsrechnungDurchZve())
                                        {
                                            // Prüfe ob gegen Ausschlussbedingung für Iteration gelaufen wir
                                            if (Math.Abs(steuerVerlauf.Last() - (decimal)verlaufsEintrag.Kirchensteuer) >= 1 && steuerVerlauf.Count < 10)
                                                runIteration = true;
                                        }

                                        // Becomes the previous church tax for the next pass's
                                        // special-expense comparison.
                                        steuerVerlauf.Add((decimal)verlaufsEintrag.Kirchensteuer);
                                    }
                                    else
                                    {
                                        // When neither person states church tax at all, the entry
                                        // holds null and no further pass is started.
                                        verlaufsEintrag.Kirchensteuer = null;
                                    }
                                }
                                while (runIteration);
                            }
                        }

                        // null signals success; the results are in the history's entries and on
                        // the person objects.
                        return null;
                    }
                default:
                    // Only yearly income tax (Jaehrlich_1) and monthly wage tax (Monatlich_8) are supported. Any other payment mode
                    // is an error.
                    throw GetFehler("interner Fehler in CalcSteuer: Steuer kann nur monatlich oder jährlich berechnet werden");
            }
        }

    }//Klasse
}//Namespace
