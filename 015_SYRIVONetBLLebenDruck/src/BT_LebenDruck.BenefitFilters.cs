/*
 * Boolean predicates that pick out single items of life-insurance print data. They test
 * progression entries by kind and surplus scenario, tariffs by their ID string, sums or benefits
 * by kind, value and unit, and contributions, conditions, supply modules, GrundPro records, fund
 * portfolios and dynamics. Each method takes one object and returns a bool, so it fits a Func<T,
 * bool> delegate. The class holds no fields besides the static Instance, so the result depends
 * only on the argument and the methods can be called in any order. Several methods under different
 * names run the same test, and a change to one does not change the others.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        [Serializable]
        private sealed partial class BenefitFilters
        {
            /// <summary>
            /// Shared instance created once when the class is first used. Since there is no
            /// instance state, every caller can use this object, but the public constructor still
            /// allows separate instances that behave the same.
            /// </summary>
            public static readonly BenefitFilters Instance = new BenefitFilters();

            /// <summary>
            /// Empty constructor: there are no fields to set up, so any new instance is
            /// interchangeable with Instance.
            /// </summary>
            public BenefitFilters()
            {
            }

            /// <summary>
            /// Both conditions must hold: the entry kind must be the one-time capital payment kind
            /// and the scenario must be Aktuell. The same kind under Garantie or Reduziert yields
            /// false. IsOneTimeCapitalEntry runs the same test.
            /// </summary>
            internal bool IsPossibleOneTimeCapitalScenarioOne(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheEinmaligeKapitalzahlung_141
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Aktuell;
            }

            /// <summary>
            /// Matches on entry kind alone, so guaranteed monthly entries from every surplus
            /// scenario pass. IsGuaranteedMonthlyRecord and IsGuaranteedMonthlyFlag run the same
            /// test.
            /// </summary>
            internal bool IsGuaranteedMonthlyEntry(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_111;
            }

            /// <summary>
            /// This method and the two that follow split the partial-payout kind by scenario:
            /// Garantie, Aktuell and Reduziert. For one entry at most one of the three returns
            /// true, and an entry with another scenario matches none of them.
            /// </summary>
            internal bool IsPartialTotalPayoutScenarioZero(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilauszahlung_149
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Garantie;
            }

            internal bool IsPartialTotalPayoutScenarioOne(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilauszahlung_149
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Aktuell;
            }

            internal bool IsPartialTotalPayoutScenarioTwo(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTeilauszahlung_149
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Reduziert;
            }

            /// <summary>
            /// The string comparison is ordinal and case-sensitive, so "tg6" or an ID padded with
            /// spaces does not match. A null TarifID simply gives false, but a null tariff object
            /// throws a NullReferenceException.
            /// </summary>
            internal bool IsKrankenTariffInGroupA(BT_Tarif p)
            {
                return p.TarifID == "TG6" || p.TarifID == "PEG" || p.TarifID == "SG1";
            }

            /// <summary>
            /// Requires all three conditions: the Bonusrente kind, a Wert that is present, and the
            /// currency unit. A Bonusrente with a null Wert or another unit is rejected, so callers
            /// can read Wert.Value after this returns true. The five methods that follow, and
            /// IsBonusrenteUnitFlagged, carry exactly this test.
            /// </summary>
            internal bool IsBonusrenteWithUnitOne(BT_VersicherungssummeOderLeistung p)
            {
                return p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente
                    && p.Wert.HasValue
                    && p.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
            }

            internal bool IsBonusrenteUnitValid(BT_VersicherungssummeOderLeistung p)
            {
                return p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente
                    && p.Wert.HasValue
                    && p.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
            }

            internal bool IsBonusrenteUnitCheck(BT_VersicherungssummeOderLeistung p)
            {
                return p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente
                    && p.Wert.HasValue
                    && p.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
            }

            internal bool IsBonusrenteUnitMatch(BT_VersicherungssummeOderLeistung p)
            {
                return p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente
                    && p.Wert.HasValue
                    && p.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
            }

            internal bool IsBonusrenteUnitLinked(BT_VersicherungssummeOderLeistung p)
            {
                return p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente
                    && p.Wert.HasValue
                    && p.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
            }

            internal bool IsBonusrenteUnitConfirmed(BT_VersicherungssummeOderLeistung p)
            {
                return p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente
                    && p.Wert.HasValue
                    && p.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
            }

            /// <summary>
            /// True only when the coverage is not flagged as main insurance and its level is Basis.
            /// Writing == false, rather than using !, also handles a nullable flag, where null
            /// fails the test. IsSevereIllnessMainCoverageZeroAlt is the same check.
            /// </summary>
            internal bool IsSevereIllnessMainCoverageTypeZero(BT_SchwereErkrankungAbsicherung _p)
            {
                return _p.IstHauptversicherung == false
                    && _p.Auspraegung == BT_ST_SchwereErkrankungAuspraegung.Basis;
            }

            /// <summary>
            /// The single-ID tariff checks below all compare TarifID with one literal. Several
            /// names share a literal: TA6 appears in five methods, while TG6, PEG and SG1 each
            /// appear in four. Changing the ID in one method leaves the others as they are.
            /// </summary>
            internal bool IsTg6Selected(BT_Tarif p)
            {
                return p.TarifID == "TG6";
            }

            internal bool IsTa6Selected(BT_Tarif p)
            {
                return p.TarifID == "TA6";
            }

            internal bool IsTa6Chosen(BT_Tarif p)
            {
                return p.TarifID == "TA6";
            }

            internal bool IsPegSelected(BT_Tarif p)
            {
                return p.TarifID == "PEG";
            }

            internal bool IsSg1Selected(BT_Tarif p)
            {
                return p.TarifID == "SG1";
            }

            /// <summary>
            /// The presence of Wert and its unit are tested before the kind. Because &amp;&amp;
            /// short-circuits, the kind is not checked when Wert is missing. The result is the same
            /// as checking the kind first. The Stufe2 variant differs only in the kind it compares.
            /// </summary>
            internal bool IsPflegerenteStufe1Amount(BT_VersicherungssummeOderLeistung p)
            {
                return p.Wert.HasValue
                    && p.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20
                    && p.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1;
            }

            internal bool IsPflegerenteStufe2Amount(BT_VersicherungssummeOderLeistung p)
            {
                return p.Wert.HasValue
                    && p.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20
                    && p.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2;
            }

            /// <summary>
            /// Compares only the contribution kind. Payment mode and amount are ignored.
            /// </summary>
            internal bool IsFolgebeitragType(BT_Beitrag _btrg)
            {
                return _btrg.ArtID == BT_EnumBeitragErweitert.Folgebeitrag;
            }

            internal bool IsAnfangsbeitragType(BT_Beitrag _btrg)
            {
                return _btrg.ArtID == BT_EnumBeitragErweitert.Anfangsbeitrag;
            }

            /// <summary>
            /// Same test as IsAnfangsbeitragType, under an English name.
            /// </summary>
            internal bool IsInitialPremiumType(BT_Beitrag _btrg)
            {
                return _btrg.ArtID == BT_EnumBeitragErweitert.Anfangsbeitrag;
            }

            /// <summary>
            /// Uses the basic entry-kind enumeration, unlike the extended one used by most of the
            /// progression-entry checks here.
            /// </summary>
            internal bool IsNettobeitragGemaessEntry(BT_Verlauf _verlauf)
            {
                return _verlauf.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2;
            }

            internal bool IsTa6Plan(BT_Tarif p)
            {
                return p.TarifID == "TA6";
            }

            internal bool IsTs6Plan(BT_Tarif p)
            {
                return p.TarifID == "TS6";
            }

            internal bool IsTg6Plan(BT_Tarif p)
            {
                return p.TarifID == "TG6";
            }

            internal bool IsPegPlan(BT_Tarif p)
            {
                return p.TarifID == "PEG";
            }

            internal bool IsSg1Plan(BT_Tarif p)
            {
                return p.TarifID == "SG1";
            }

            /// <summary>
            /// A condition passes only when its kind is RisikoZuAbschlag and its category is
            /// Zuschlag. The same kind in any other category yields false. The four methods that
            /// follow carry the identical test.
            /// </summary>
            internal bool IsRisikoZuschlagCondition(BT_Kondition _p)
            {
                return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                    && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag;
            }

            internal bool IsRisikoSurchargeCondition(BT_Kondition _p)
            {
                return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                    && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag;
            }

            internal bool IsRiskSurchargeRule(BT_Kondition _p)
            {
                return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                    && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag;
            }

            internal bool IsRiskLoadingCondition(BT_Kondition _p)
            {
                return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                    && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag;
            }

            internal bool IsRiskAdditionCondition(BT_Kondition _p)
            {
                return _p.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag
                    && _p.KategorieID == BT_EnumKategorieIDBasis.Zuschlag;
            }

            internal bool IsTa6Tarif(BT_Tarif p)
            {
                return p.TarifID == "TA6";
            }

            internal bool IsTs6Tarif(BT_Tarif p)
            {
                return p.TarifID == "TS6";
            }

            internal bool IsTg6Tarif(BT_Tarif p)
            {
                return p.TarifID == "TG6";
            }

            internal bool IsPegTarif(BT_Tarif p)
            {
                return p.TarifID == "PEG";
            }

            internal bool IsSg1Tarif(BT_Tarif p)
            {
                return p.TarifID == "SG1";
            }

            /// <summary>
            /// Matches only the Betrieblich supply type. IsSupplyModuleTypeTwoCheck below is
            /// identical.
            /// </summary>
            internal bool IsSupplyModuleTypeTwo(BT_Versorgungsbaustein p)
            {
                return p.ArtID == BT_ST_Versorgungsart.Betrieblich;
            }

            internal bool IsSupplyModuleTypeTwoCheck(BT_Versorgungsbaustein p)
            {
                return p.ArtID == BT_ST_Versorgungsart.Betrieblich;
            }

            /// <summary>
            /// True when the product's GetHauptVersicherung call returns any non-null object. The
            /// returned value is not inspected further. HasMainCoverProductAlt repeats this test.
            /// </summary>
            internal bool HasMainCoverProduct(BT_Produkt prod)
            {
                return prod.GetHauptVersicherung() != null;
            }

            /// <summary>
            /// These four checks each compare ArtID with one enum member. A GrundPro record
            /// therefore matches at most one of them, and a record of another kind matches none.
            /// </summary>
            internal bool IsBasicProRuleNinetyNine(BT_GrundPro p)
            {
                return p.ArtID == BT_ST_GrundPro.Grund_99;
            }

            internal bool IsBasicProRuleHundred(BT_GrundPro p)
            {
                return p.ArtID == BT_ST_GrundPro.Grund_100;
            }

            internal bool IsBasicProRuleHundredOne(BT_GrundPro p)
            {
                return p.ArtID == BT_ST_GrundPro.Grund_101;
            }

            internal bool IsBasicProRuleHundredTwo(BT_GrundPro p)
            {
                return p.ArtID == BT_ST_GrundPro.Grund_102;
            }

            /// <summary>
            /// Consent counts only when Zustimmung equals true. With a nullable flag, a missing
            /// value counts as not granted.
            /// </summary>
            internal bool IsGrundConsentGranted(BT_GrundPro p)
            {
                return p.Zustimmung == true;
            }

            internal bool IsPegChoice(BT_Tarif p)
            {
                return p.TarifID == "PEG";
            }

            internal bool IsGuaranteedMonthlyRecord(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_111;
            }

            /// <summary>
            /// Requires the total death-benefit kind and the Aktuell scenario. Entries of that kind
            /// for the other scenarios are excluded.
            /// </summary>
            internal bool IsTotalDeathBenefitScenarioOne(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteTodesfallleistung_187
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Aktuell;
            }

            internal bool IsOneTimeCapitalEntry(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MoeglicheEinmaligeKapitalzahlung_141
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Aktuell;
            }

            /// <summary>
            /// Matches on kind alone, without any scenario condition, as do the kind-only
            /// progression-entry checks that follow.
            /// </summary>
            internal bool IsPastRkwDevelopment(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.VergangenheitsentwicklungRKW_194;
            }

            internal bool IsNetContributionSum(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerNettobeitraege_195;
            }

            /// <summary>
            /// Same kind test as IsNetContributionSum.
            /// </summary>
            internal bool IsNetContributionSumEntry(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.SummeDerNettobeitraege_195;
            }

            /// <summary>
            /// Same test as IsGuaranteedCapitalBasic, both using the basic enumeration.
            /// </summary>
            internal bool IsGuaranteedCapitalPayoutEntry(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5;
            }

            /// <summary>
            /// True as soon as one fund share has a Garantiefonds value set. The value itself is
            /// not examined. An empty FondsAnteil gives false, and a null FondsAnteil makes Any
            /// throw an ArgumentNullException.
            /// </summary>
            internal bool HasGuaranteedFund(BT_FondsPortfolio _fp)
            {
                return _fp.FondsAnteil.Any(_fa => _fa.Garantiefonds.HasValue);
            }

            internal bool IsContributionSumRising(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragssummeSteigtBei_133;
            }

            internal bool IsDeferredTotalPension(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteRenteBeiAufgeschobenen_241;
            }

            /// <summary>
            /// Identical to the Bonusrente checks above: kind, a present Wert, and the currency
            /// unit.
            /// </summary>
            internal bool IsBonusrenteUnitFlagged(BT_VersicherungssummeOderLeistung p)
            {
                return p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.Bonusrente
                    && p.Wert.HasValue
                    && p.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20;
            }

            internal bool IsGuaranteedMonthlyFlag(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.GarantierteMonatliche_111;
            }

            /// <summary>
            /// Same test as IsSevereIllnessMainCoverageTypeZero.
            /// </summary>
            internal bool IsSevereIllnessMainCoverageZeroAlt(BT_SchwereErkrankungAbsicherung _p)
            {
                return _p.IstHauptversicherung == false
                    && _p.Auspraegung == BT_ST_SchwereErkrankungAuspraegung.Basis;
            }

            /// <summary>
            /// Both the Zuzahlung kind and the quarterly payment mode are required. A Zuzahlung
            /// with monthly or yearly payment yields false.
            /// </summary>
            internal bool IsZuzahlungPaymentFour(BT_Beitrag p)
            {
                return p.ArtID == BT_EnumBeitragErweitert.Zuzahlung
                    && p.Zahlungsweise == BT_ST_Zahlungsweise.Vierteljaehrlich_4;
            }

            /// <summary>
            /// This check and the next three use the basic entry-kind enumeration, one kind each,
            /// with no scenario condition.
            /// </summary>
            internal bool IsGuaranteedMonthlyBasic(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteMonatliche_3;
            }

            internal bool IsTotalMonthlyPension(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamteMonatlicheRente_4;
            }

            internal bool IsGuaranteedCapitalBasic(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GarantierteKapitalzahlung_5;
            }

            internal bool IsTotalCapitalPayoutAt(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamteKapitalzahlungBei_6;
            }

            /// <summary>
            /// Same test as HasMainCoverProduct.
            /// </summary>
            internal bool HasMainCoverProductAlt(BT_Produkt prod)
            {
                return prod.GetHauptVersicherung() != null;
            }

            /// <summary>
            /// Prüft, ob eine Dynamik mit positivem Wert vorliegt
            /// </summary>
            internal bool IsDynamikPositive(BT_Dynamik d)
            {
                // This is the only predicate here that accepts null, returning false instead of
                // throwing.
                if (d == null) return false;
                // The value must be present and strictly above zero. For example, 2.5 gives true,
                // while 0 or a negative rate gives false, and so does a missing value.
                return d.Wert.HasValue && d.Wert.Value > 0M;
            }
        }
    }
}
