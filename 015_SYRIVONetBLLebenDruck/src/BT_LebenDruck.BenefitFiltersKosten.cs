/*
 * Groups predicates that decide whether one cost, contribution, insured-sum-or-benefit or history
 * entry matches a fixed kind, sometimes narrowed further by value unit or payment mode. Each
 * method reads only properties of its single argument, uses no field of the class and changes
 * nothing, so the methods share no state and can be called in any order. Each has the shape of a
 * one-argument boolean test, so it fits wherever a Predicate<T> or Func<T, bool> over that entry
 * type is accepted. Every method reads its argument's properties straight away, so callers must
 * pass a non-null entry. Numeric kinds and units are compared as cast enum values, not as named
 * members.
 */
using System;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Filter für Kosten, Beiträge, Leistungen und Verlaufseinträge.
        /// </summary>
        private sealed partial class BenefitFilters
        {
            /// <summary>
            /// Matches a cost entry whose ArtID has the underlying value 70 and ignores every other
            /// property, so Werteinheit and amounts play no part in the result.
            /// </summary>
            internal bool IsCostKind70(BT_Kosten _p)
            {
                // Casting the integer literal to BT_ST_Kostenart makes the comparison run on the
                // enum's underlying value, so it matches even if no named member carries that
                // value.
                if (_p.ArtID == (BT_ST_Kostenart)70)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Two-stage test: ArtID must be 71 and Werteinheit must be 3. An entry with kind 71
            /// and unit 1 passes the outer check, fails the inner one and returns false. Any other
            /// kind returns false without Werteinheit being read.
            /// </summary>
            internal bool IsCostKind71WithUnit3(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)71)
                {
                    if (_p.Werteinheit == (BT_ST_Werteinheit)3)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Same kind 71 as the method above but accepts unit 1 instead of 3, so at most one of
            /// the two returns true for an entry; kind 71 with unit 2 matches neither.
            /// </summary>
            internal bool IsCostKind71WithUnit1(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)71)
                {
                    if (_p.Werteinheit == (BT_ST_Werteinheit)1)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Applies exactly the same two conditions as IsCostKind71WithUnit1, kind 71 and unit
            /// 1, so both return the same answer for every entry.
            /// </summary>
            internal bool IsCostKind71WithUnit1Alt(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)71)
                {
                    if (_p.Werteinheit == (BT_ST_Werteinheit)1)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Single-condition test on kind 73; unit and every other property are not consulted.
            /// </summary>
            internal bool IsCostKind73(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)73)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 75 only; returns true whatever the unit.
            /// </summary>
            internal bool IsCostKind75(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)75)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 84 only, any unit.
            /// </summary>
            internal bool IsCostKind84(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)84)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Returns the same result as IsCostKind84 for any entry, since both compare ArtID with
            /// 84 alone.
            /// </summary>
            internal bool IsCostKind84Alt(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)84)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 77 only.
            /// </summary>
            internal bool IsCostKind77(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)77)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Like the kind 71 pair, this requires ArtID 72 and then Werteinheit 3; kind 72 with
            /// unit 1 falls through to the inner false.
            /// </summary>
            internal bool IsCostKind72WithUnit3(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)72)
                {
                    if (_p.Werteinheit == (BT_ST_Werteinheit)3)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Kind 72 with unit 1; together with the previous method it splits kind 72 entries by
            /// unit, and kind 72 entries in any other unit match neither.
            /// </summary>
            internal bool IsCostKind72WithUnit1(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)72)
                {
                    if (_p.Werteinheit == (BT_ST_Werteinheit)1)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Kind 74 only, any unit.
            /// </summary>
            internal bool IsCostKind74(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)74)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 85 only.
            /// </summary>
            internal bool IsCostKind85(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)85)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind76(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)76)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 78 only.
            /// </summary>
            internal bool IsCostKind78(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)78)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Matches entries whose ArtID is the zero value of BT_ST_Kostenart.
            /// </summary>
            internal bool IsCostKind0(BT_Kosten _p)
            {
                // The literal 0 converts implicitly to any enum type, so no cast is needed here;
                // because zero is also the default of an enum, an entry whose ArtID still holds
                // that default matches as well.
                if (_p.ArtID == 0)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 46 only.
            /// </summary>
            internal bool IsCostKind46(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)46)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 42 only.
            /// </summary>
            internal bool IsCostKind42(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)42)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind35(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)35)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind36(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)36)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind43(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)43)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind44(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)44)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Compares ArtID with 44 alone, exactly like IsCostKind44, so the two agree for every
            /// entry.
            /// </summary>
            internal bool IsCostKind44Alt(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)44)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind67(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)67)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 39 only.
            /// </summary>
            internal bool IsCostKind39(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)39)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind63(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)63)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind37(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)37)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind61(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)61)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 45 only.
            /// </summary>
            internal bool IsCostKind45(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)45)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind66(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)66)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind17(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)17)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind41(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)41)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 65 only.
            /// </summary>
            internal bool IsCostKind65(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)65)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind38(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)38)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind62(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)62)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind40(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)40)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind64(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)64)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 33 only.
            /// </summary>
            internal bool IsCostKind33(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)33)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind57(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)57)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind60(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)60)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind58(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)58)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Kind 59 only.
            /// </summary>
            internal bool IsCostKind59(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)59)
                {
                    return true;
                }
                return false;
            }

            internal bool IsCostKind86(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)86)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Third test with the same single condition as IsCostKind44 and IsCostKind44Alt; all
            /// three return the same value for any cost entry.
            /// </summary>
            internal bool IsCostKind44Variant(BT_Kosten _p)
            {
                if (_p.ArtID == (BT_ST_Kostenart)44)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Filtern des Folgebeitrages.
            /// </summary>
            /// <param name="_btrg">Der Eintrag</param>
            /// <returns>ja/nein</returns>
            internal bool IsFolgebeitrag(BT_Beitrag _btrg)
            {
                // Only the kind decides; amount, payment mode and collection period are not
                // examined, so every Folgebeitrag entry matches.
                if (_btrg.ArtID == BT_EnumBeitragErweitert.Folgebeitrag)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Filtern des Anfangsbeitrages.
            /// </summary>
            /// <param name="_btrg">Der Eintrag</param>
            /// <returns>ja/nein</returns>
            internal bool IsAnfangsbeitrag(BT_Beitrag _btrg)
            {
                // Only the kind decides, so an Anfangsbeitrag entry matches whatever its amount or
                // payment mode.
                if (_btrg.ArtID == BT_EnumBeitragErweitert.Anfangsbeitrag)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Matches an additional payment of kind Zuzahlung only when four more facts hold: an
            /// Erhebung object exists, its Von_DateTime is not null, a Betrag is present and
            /// Zahlungsweise has the underlying value 4. A Zuzahlung with Erhebung set but
            /// Von_DateTime null returns false before Betrag is looked at.
            /// </summary>
            internal bool IsZuzahlungWithPaymentMode4(BT_Beitrag _btrg)
            {
                // The && short-circuits, so entries of another kind never have Erhebung read, and
                // the nested check below dereferences Erhebung only after this test has confirmed
                // it is not null.
                if (_btrg.ArtID == BT_EnumBeitragErweitert.Zuzahlung && _btrg.Erhebung != null)
                {
                    if (_btrg.Erhebung.Von_DateTime != null)
                    {
                        // Betrag is checked first, and with && a null Betrag ends the test before
                        // Zahlungsweise is compared; every failing branch falls through to the
                        // single false at the end.
                        if (_btrg.Betrag != null && _btrg.Zahlungsweise == (BT_ST_Zahlungsweise)4)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Filtern des Folgebeitrages.
            /// </summary>
            /// <param name="_btrg">Der Eintrag</param>
            /// <returns>ja/nein</returns>
            internal bool IsFolgebeitragAlt(BT_Beitrag _btrg)
            {
                // Same comparison as IsFolgebeitrag, so both give the same answer for any
                // contribution entry.
                if (_btrg.ArtID == BT_EnumBeitragErweitert.Folgebeitrag)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Filtern des Anfangsbeitrages.
            /// </summary>
            /// <param name="_btrg">Der Eintrag</param>
            /// <returns>ja/nein</returns>
            internal bool IsAnfangsbeitragAlt(BT_Beitrag _btrg)
            {
                // Same comparison as IsAnfangsbeitrag, so the two always agree.
                if (_btrg.ArtID == BT_EnumBeitragErweitert.Anfangsbeitrag)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Requires the benefit kind PoliceHinterbliebenenRente and then an Auszahlungsweise
            /// equal to the zero value of BT_ST_Zahlungsweise; any other kind returns false without
            /// Auszahlungsweise being read.
            /// </summary>
            internal bool IsSurvivorPensionPayoutMode0(BT_VersicherungssummeOderLeistung _p)
            {
                if (_p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente)
                {
                    // The literal 0 converts implicitly to the enum, so this also matches an entry
                    // whose Auszahlungsweise still holds the enum default.
                    if (_p.Auszahlungsweise == 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Same kind as the method above but payout mode 5. One entry has one Auszahlungsweise,
            /// so at most one of the two returns true, and a PoliceHinterbliebenenRente entry with
            /// mode 4 satisfies neither.
            /// </summary>
            internal bool IsSurvivorPensionPayoutMode5(BT_VersicherungssummeOderLeistung _p)
            {
                if (_p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente)
                {
                    if (_p.Auszahlungsweise == (BT_ST_Zahlungsweise)5)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Matches a history entry solely by its ArtID, against the named member
            /// TeilauszahlungenFuer_206.
            /// </summary>
            internal bool IsPartialPayoutEntry206(BT_Verlauf v)
            {
                if (v.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.TeilauszahlungenFuer_206)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Identical test to IsPartialPayoutEntry206, so both return the same value for every
            /// history entry.
            /// </summary>
            internal bool IsPartialPayoutEntry206Alt(BT_Verlauf v)
            {
                if (v.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.TeilauszahlungenFuer_206)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Applies the same two conditions as IsSurvivorPensionPayoutMode0 and therefore
            /// returns the same value.
            /// </summary>
            internal bool IsSurvivorPensionPayoutMode0Alt(BT_VersicherungssummeOderLeistung _p)
            {
                if (_p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente)
                {
                    if (_p.Auszahlungsweise == 0)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Same two conditions as IsSurvivorPensionPayoutMode5, kind PoliceHinterbliebenenRente
            /// and payout mode 5.
            /// </summary>
            internal bool IsSurvivorPensionPayoutMode5Alt(BT_VersicherungssummeOderLeistung _p)
            {
                if (_p.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.PoliceHinterbliebenenRente)
                {
                    if (_p.Auszahlungsweise == (BT_ST_Zahlungsweise)5)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            /// <summary>
            /// Monatsrente um GarantierteRente
            /// </summary>
            /// <param name="_vs"></param>
            /// <returns></returns>
            internal bool IsGuaranteedPensionMode(BT_VersicherungssummeOderLeistung _vs)
            {
                // All three conditions must hold: kind GarantierteRente from the Basis enum, value
                // unit 3 and payout mode 5. Evaluation stops at the first failure, so an entry of
                // that kind with unit 3 and payout mode 4 returns false at the last check, and an
                // entry of another kind never has its unit or mode read.
                if (_vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && _vs.Werteinheit == (BT_ST_Werteinheit)3 && _vs.Auszahlungsweise == (BT_ST_Zahlungsweise)5)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
