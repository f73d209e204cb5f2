/*
 * Classifies course entries (BT_Verlauf) and cost entries (BT_Kosten) through single-argument
 * boolean tests. Each test compares the entry's ArtID with one fixed enumeration member. The
 * scenario variants also require a matching UeberschussSatzTyp, so an entry of the right type but
 * another scenario is rejected. None of these methods reads or writes shared state, and none
 * depends on call order. Their signature of one parameter returning bool lets them be passed as
 * method-group predicates. Several methods with different suffixes contain the same comparison and
 * therefore always return the same result.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : LebenBasis.BT_LebenBasis
    {
        private sealed partial class BenefitFilters
        {
            /// <summary>
            /// Both conditions must hold. An entry of type 215 with Szenario_0 fails this test and
            /// the Scenario2 test, because only Szenario_1 and Szenario_2 are checked for type 215
            /// here.
            /// </summary>
            internal bool IsRueckkaufswertGesamtZum215Scenario1(BT_Verlauf p)
            {
                // The && short-circuits, so UeberschussSatzTyp is read only after ArtID has
                // already matched.
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_215
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_1;
            }

            /// <summary>
            /// Differs from the Scenario1 test only in the scenario member, so the scenario is what
            /// separates the two sets of entries.
            /// </summary>
            internal bool IsRueckkaufswertGesamtZum215Scenario2(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_215
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_2;
            }

            /// <summary>
            /// Unlike the 215 family, the 214 family also tests Szenario_0, giving three tests for
            /// one ArtID.
            /// </summary>
            internal bool IsRueckkaufswertAusSchluss214Scenario0(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_214
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_0;
            }

            /// <summary>
            /// An entry of type 214 with Szenario_1 passes here but fails the Scenario0 and
            /// Scenario2 tests, which share the ArtID check.
            /// </summary>
            internal bool IsRueckkaufswertAusSchluss214Scenario1(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_214
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_1;
            }

            internal bool IsRueckkaufswertAusSchluss214Scenario2(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_214
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_2;
            }

            /// <summary>
            /// The First, Second and Third variants perform the same ArtID comparison with no
            /// scenario condition. Each of them accepts every 225 entry whatever its
            /// UeberschussSatzTyp, and all three always agree. Editing one body leaves the other
            /// two unchanged.
            /// </summary>
            internal bool IsRenteGarantiertZumVvGFirst(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumVvG_225;
            }

            /// <summary>
            /// Same test as the First variant: any entry of type 225 returns true.
            /// </summary>
            internal bool IsRenteGarantiertZumVvGSecond(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumVvG_225;
            }

            /// <summary>
            /// Same test as the First and Second variants, so the suffix does not change which
            /// entries match.
            /// </summary>
            internal bool IsRenteGarantiertZumVvGThird(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumVvG_225;
            }

            /// <summary>
            /// The 229 family covers Szenario_0 through Szenario_2. A 229 entry with any other
            /// scenario value matches none of the three.
            /// </summary>
            internal bool IsRenteGesamtZumVertragsende229Scenario0(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_0;
            }

            /// <summary>
            /// Passes only entries whose ArtID is 229 and whose scenario is Szenario_1.
            /// </summary>
            internal bool IsRenteGesamtZumVertragsende229Scenario1(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_1;
            }

            internal bool IsRenteGesamtZumVertragsende229Scenario2(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_229
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_2;
            }

            /// <summary>
            /// The 227 family follows the same three-scenario pattern as the 229 and 214 families.
            /// </summary>
            internal bool IsRenteAusSchluss227Scenario0(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_227
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_0;
            }

            internal bool IsRenteAusSchluss227Scenario1(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_227
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_1;
            }

            /// <summary>
            /// Requires both the 227 type and Szenario_2. The &amp;&amp; stops at the first
            /// mismatch.
            /// </summary>
            internal bool IsRenteAusSchluss227Scenario2(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusSchlussueberschuss_227
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_2;
            }

            /// <summary>
            /// The 228 family also checks Szenario_0 through Szenario_2 with identical structure.
            /// Only the ArtID member differs from the 227 family.
            /// </summary>
            internal bool IsRenteAusTeildynamischer228Scenario0(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_228
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_0;
            }

            internal bool IsRenteAusTeildynamischer228Scenario1(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_228
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_1;
            }

            /// <summary>
            /// An entry of type 228 with Szenario_2 matches only this one of the three 228 tests.
            /// </summary>
            internal bool IsRenteAusTeildynamischer228Scenario2(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteAusTeildynamischer_228
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_2;
            }

            /// <summary>
            /// Like the 225 variants, the three 216 tests compare ArtID alone and are identical, so
            /// every 216 entry passes all of them.
            /// </summary>
            internal bool IsRueckkaufswertGarantiert216First(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_216;
            }

            internal bool IsRueckkaufswertGarantiert216Second(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_216;
            }

            internal bool IsRueckkaufswertGarantiert216Third(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGarantiert_216;
            }

            /// <summary>
            /// The 219 family checks scenarios 0 through 2, whereas the 215 family checks only 1
            /// and 2.
            /// </summary>
            internal bool IsRueckkaufswertGesamtZum219Scenario0(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_0;
            }

            internal bool IsRueckkaufswertGesamtZum219Scenario1(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_1;
            }

            /// <summary>
            /// Passes only entries of type 219 with Szenario_2.
            /// </summary>
            internal bool IsRueckkaufswertGesamtZum219Scenario2(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertGesamtZum_219
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_2;
            }

            /// <summary>
            /// The 218 family mirrors the 214 family for a different ArtID, again with three
            /// scenario tests.
            /// </summary>
            internal bool IsRueckkaufswertAusSchluss218Scenario0(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_218
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_0;
            }

            internal bool IsRueckkaufswertAusSchluss218Scenario1(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_218
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_1;
            }

            /// <summary>
            /// A 218 entry with Szenario_0 fails here and passes only the Scenario0 test.
            /// </summary>
            internal bool IsRueckkaufswertAusSchluss218Scenario2(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertAusSchlussueberschuss_218
                    && p.UeberschussSatzTyp == BT_ST_Szenario.Szenario_2;
            }

            /// <summary>
            /// Matches on ArtID alone, so a 204 entry passes whatever its scenario value.
            /// </summary>
            internal bool IsVergleichsdeckungskapital(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.Vergleichsdeckungskapital_204;
            }

            /// <summary>
            /// No scenario condition: every 205 entry returns true.
            /// </summary>
            internal bool IsStornoabzugFuerPolice(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.StornoabzugFuerPolice_205;
            }

            /// <summary>
            /// Checks only for type 203. UeberschussSatzTyp is ignored.
            /// </summary>
            internal bool IsBeitragsfreieRenteBeiFuer(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieRenteBeiFuer_203;
            }

            /// <summary>
            /// Shares its comparison with IsRueckkaufswertFuerPoliceSecond further down; both test
            /// the same 233 member and always agree.
            /// </summary>
            internal bool IsRueckkaufswertFuerPoliceFirst(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertFuerPolice_233;
            }

            /// <summary>
            /// Accepts every entry of type 197 regardless of scenario.
            /// </summary>
            internal bool IsMonatlicheRenteImRentenbezug(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.MonatlicheRenteImRentenbezug_197;
            }

            /// <summary>
            /// Five methods, First through Fifth, compare against BeitragsfreieSummeFuer_193 with
            /// identical bodies. Fifth is declared apart from the other four but behaves the same.
            /// </summary>
            internal bool IsBeitragsfreieSummeFuerFirst(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193;
            }

            internal bool IsBeitragsfreieSummeFuerSecond(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193;
            }

            internal bool IsBeitragsfreieSummeFuerThird(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193;
            }

            internal bool IsBeitragsfreieSummeFuerFourth(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193;
            }

            /// <summary>
            /// Tests only for type 207. Scenario values play no part.
            /// </summary>
            internal bool IsUebertragungswertBeiAVmG(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.UebertragungswertBeiAVmG_207;
            }

            /// <summary>
            /// Same comparison as IsRueckkaufswertFuerPoliceFirst.
            /// </summary>
            internal bool IsRueckkaufswertFuerPoliceSecond(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RueckkaufswertFuerPolice_233;
            }

            /// <summary>
            /// Identical to the First through Fourth variants, so any 193 entry passes.
            /// </summary>
            internal bool IsBeitragsfreieSummeFuerFifth(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BeitragsfreieSummeFuer_193;
            }

            /// <summary>
            /// The 303 and 301 families extend to Szenario_3, a fourth scenario that the 2xx-series
            /// tests never check. Parameter naming switches from p to x, which has no effect on
            /// behaviour.
            /// </summary>
            internal bool IsKapitalGesamtZumVertragsende303Scenario0(BT_Verlauf x)
            {
                return x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalGesamtZumVertragsende_303
                    && x.UeberschussSatzTyp == BT_ST_Szenario.Szenario_0;
            }

            internal bool IsKapitalGesamtZumVertragsende303Scenario1(BT_Verlauf x)
            {
                return x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalGesamtZumVertragsende_303
                    && x.UeberschussSatzTyp == BT_ST_Szenario.Szenario_1;
            }

            internal bool IsKapitalGesamtZumVertragsende303Scenario2(BT_Verlauf x)
            {
                return x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalGesamtZumVertragsende_303
                    && x.UeberschussSatzTyp == BT_ST_Szenario.Szenario_2;
            }

            /// <summary>
            /// The only 303 test that accepts Szenario_3. A 303 entry with that scenario fails the
            /// three tests above.
            /// </summary>
            internal bool IsKapitalGesamtZumVertragsende303Scenario3(BT_Verlauf x)
            {
                return x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalGesamtZumVertragsende_303
                    && x.UeberschussSatzTyp == BT_ST_Szenario.Szenario_3;
            }

            /// <summary>
            /// Same four-scenario structure as the 303 family, applied to type 301.
            /// </summary>
            internal bool IsRenteGesamtZumVertragsende301Scenario0(BT_Verlauf x)
            {
                return x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_301
                    && x.UeberschussSatzTyp == BT_ST_Szenario.Szenario_0;
            }

            internal bool IsRenteGesamtZumVertragsende301Scenario1(BT_Verlauf x)
            {
                return x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_301
                    && x.UeberschussSatzTyp == BT_ST_Szenario.Szenario_1;
            }

            internal bool IsRenteGesamtZumVertragsende301Scenario2(BT_Verlauf x)
            {
                return x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_301
                    && x.UeberschussSatzTyp == BT_ST_Szenario.Szenario_2;
            }

            /// <summary>
            /// Entries of type 301 with Szenario_3 pass only here.
            /// </summary>
            internal bool IsRenteGesamtZumVertragsende301Scenario3(BT_Verlauf x)
            {
                return x.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGesamtZumVertragsende_301
                    && x.UeberschussSatzTyp == BT_ST_Szenario.Szenario_3;
            }

            /// <summary>
            /// Compares ArtID alone, so every 302 entry passes, including those carrying
            /// Szenario_3.
            /// </summary>
            internal bool IsKapitalGarantiertZumFuer(BT_Verlauf ver)
            {
                return ver.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.KapitalGarantiertZumFuer_302;
            }

            /// <summary>
            /// Matches every entry of type 300 with no scenario filter.
            /// </summary>
            internal bool IsRenteGarantiertZumFuerPIB(BT_Verlauf ver)
            {
                return ver.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.RenteGarantiertZumFuerPIB_300;
            }

            /// <summary>
            /// Compares against BT_EnumLeistungsArtVerlaufEintragBasis rather than the extended
            /// enumeration used by every other BT_Verlauf test here.
            /// </summary>
            internal bool IsGesamteTodesfallleistung(BT_Verlauf p)
            {
                return p.ArtID == BT_EnumLeistungsArtVerlaufEintragBasis.GesamteTodesfallleistung_12;
            }

            /// <summary>
            /// Takes BT_Kosten instead of BT_Verlauf, so it cannot be passed where a BT_Verlauf
            /// predicate is expected. It checks the ArtID of a cost entry against one cost type.
            /// </summary>
            internal bool IsKostenartCode68(BT_Kosten p)
            {
                return p.ArtID == BT_ST_Kostenart.Kostenart_68;
            }

            /// <summary>
            /// Same shape as the Kostenart_68 test with a different member, so a single cost entry
            /// can pass at most one of them only if the two members differ.
            /// </summary>
            internal bool IsKostenartCode69(BT_Kosten p)
            {
                return p.ArtID == BT_ST_Kostenart.Kostenart_69;
            }
        }
    }
}
